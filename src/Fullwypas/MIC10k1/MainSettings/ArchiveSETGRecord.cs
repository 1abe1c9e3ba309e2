/*
 * Wraps one 8-byte main-settings record and keeps the passed array itself rather than a copy.
 * Bytes 0-1 hold the ID, bytes 2-3 a two-letter type code stored in reverse order, and bytes 4-7
 * the value.
 */
using System;
using System.Text;
using Telbetor.Common;

namespace FentaTro.Fullwypas.MIC10k1.MainSettings
{
    public class ArchiveSETGRecord : ITreeNode
    {
        private byte[] m_Data;

        public ArchiveSETGRecord(byte[] data)
        {
            m_Data = data;
        }

        public ushort ID
        {
            get
            {
                byte[] data = new byte[2];
                Array.Copy(m_Data, 0, data, 0, 2);
                return BitConverter.ToUInt16(data, 0);
            }
        }

        /// <summary>
        /// Reverses the two type bytes and parses them as an enum name, so stored bytes 'l','u'
        /// give ul; any name not in the enum yields UNKNOWN.
        /// </summary>
        public SETGRecordType Type
        {
            get
            {
                byte[] data = new byte[2];
                Array.Copy(m_Data, 2, data, 0, 2);
                Array.Reverse(data);
                try
                {
                    return (SETGRecordType)Enum.Parse(typeof(SETGRecordType), Encoding.ASCII.GetString(data));
                }
                catch (Exception)
                { }
                return SETGRecordType.UNKNOWN;
            }
        }

        public uint Value
        {
            get
            {
                return BitConverter.ToUInt32(m_Data, 4);
            }

            // Writes into the wrapped array in BitConverter byte order, so later GetBytes calls
            // include the change.
            set
            {
                Array.Copy(BitConverter.GetBytes(value), 0, m_Data, 4, 4);
            }
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the record's bytes through it.
        /// </summary>
        public byte[] GetBytes()
        {
            return (byte[])m_Data.Clone();
        }

        public enum SETGRecordType {
            b_ ,    sc,     uc,     si,     ui,
            ss,     us,     sl,     ul,     f_,
            e_,     dh,     dl,     d0,     d1,
            d2,     d3,     lh,     ll,     oh,
            ol,     UNKNOWN
        };

        public ITreeNode[] ChildNodes
        {
            get { return null; }
        }
    }
}
