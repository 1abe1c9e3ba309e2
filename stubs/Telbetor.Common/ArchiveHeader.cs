// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
using System;
using System.Text;

namespace Telbetor.Common.Fullwypas.ArchiveSystem
{
    /// <summary>
    /// Kinds of archive files; the MIC-10k1 and MPI-530 names of the same kind share a value
    /// </summary>
    public enum ArchiveType : ushort
    {
        SETG = 1,
        DESC = 2,
        DESCen = 3,
        Settings = SETG,
        Descriptions = DESC,
        DescriptionTexts = DESCen
    }

    /// <summary>
    /// 16-byte header of an archive file: type, version, revision (UInt16 LE each) and the device name (10 ASCII bytes)
    /// </summary>
    public class ArchiveHeader
    {
        private const int m_Size = 16;
        private const int m_DeviceNameSize = 10;

        private ArchiveType m_Type;
        private ushort m_Version;
        private ushort m_Revision;
        private string m_DeviceName;

        public ArchiveHeader(byte[] header)
        {
            m_Type = (ArchiveType)BitConverter.ToUInt16(header, 0);
            m_Version = BitConverter.ToUInt16(header, 2);
            m_Revision = BitConverter.ToUInt16(header, 4);
            m_DeviceName = Encoding.ASCII.GetString(header, 6, m_DeviceNameSize).TrimEnd('\0');
        }

        public ArchiveHeader(ArchiveType type, ushort version, ushort revision, string deviceName)
        {
            m_Type = type;
            m_Version = version;
            m_Revision = revision;
            m_DeviceName = deviceName;
        }

        public ArchiveType Type
        {
            get { return m_Type; }
        }

        public ushort Revision
        {
            get { return m_Revision; }
        }

        public byte[] GetBytes()
        {
            byte[] bytes = new byte[m_Size];
            BitConverter.GetBytes((ushort)m_Type).CopyTo(bytes, 0);
            BitConverter.GetBytes(m_Version).CopyTo(bytes, 2);
            BitConverter.GetBytes(m_Revision).CopyTo(bytes, 4);
            byte[] name = Encoding.ASCII.GetBytes(m_DeviceName);
            Array.Copy(name, 0, bytes, 6, Math.Min(name.Length, m_DeviceNameSize));
            return bytes;
        }
    }
}
