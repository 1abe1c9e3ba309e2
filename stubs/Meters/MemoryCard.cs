// Stand-in for the memory card of a MIC-10k1 / MPI-530 meter (the device itself is not available):
// an IFile over a folder of this machine, the paths taken from that folder on.
using System.IO;
using Telbetor.Common.FileSystem;

namespace Meters
{
    public class MemoryCard : IFile
    {
        private string m_Folder;

        public MemoryCard(string folder)
        {
            m_Folder = folder;
        }

        public string DirectoryPathSeparator
        {
            get { return Path.DirectorySeparatorChar.ToString(); }
        }

        public byte[] ReadAllBytes(string path)
        {
            return File.ReadAllBytes(Path.Combine(m_Folder, path));
        }

        public bool WriteAllBytes(string path, byte[] data)
        {
            string fullPath = Path.Combine(m_Folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            File.WriteAllBytes(fullPath, data);
            return true;
        }

        public void WriteBytes(string path, byte[] data, uint offset)
        {
            string fullPath = Path.Combine(m_Folder, path);
            Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
            using (FileStream stream = new FileStream(fullPath, FileMode.OpenOrCreate, FileAccess.Write))
            {
                stream.Seek(offset, SeekOrigin.Begin);
                stream.Write(data, 0, data.Length);
            }
        }
    }
}
