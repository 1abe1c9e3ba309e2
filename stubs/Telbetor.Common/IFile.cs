// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
namespace Telbetor.Common.FileSystem
{
    /// <summary>
    /// Access to the files of a device
    /// </summary>
    public interface IFile
    {
        string DirectoryPathSeparator { get; }

        /// <summary>
        /// Reads a whole file; throws when the file is missing
        /// </summary>
        byte[] ReadAllBytes(string path);

        bool WriteAllBytes(string path, byte[] data);

        /// <summary>
        /// Writes the bytes into the file from the offset on
        /// </summary>
        void WriteBytes(string path, byte[] data, uint offset);
    }
}
