/*
 * Wraps one raw settings record and decodes its fields on demand: bytes 0-1 hold the ID, bytes 2-3
 * a two-letter type code, and bytes 4-7 a 32-bit value. It is a leaf in the settings tree, and
 * DeviceCulture reads its ID, Type and Value to find the device language.
 */
namespace FentaTro.Fullwypas.MPI530.MainSettings
{
    using System;
    using System.Linq;
    using System.Text;
    using Telbetor.Common;

    public class ArchiveSETGRecord : ITreeNode
    {
        // Types of SETG records
        public enum SETGRecordType
        {
            b_ = 0, sc = 1, uc = 2, si = 3, ui = 4, ss = 5, us = 6,
            sl = 7, ul = 8, f_ = 9, e_ = 10, dh = 11, dl = 12,
            d0 = 13, d1 = 14, d2 = 15, d3 = 16, lh = 17, ll = 18, oh = 19, ol = 20,
            UNKNOWN = 21
        }

        // ID, Type, Value of settings item
        private byte[] m_Data;
        public ArchiveSETGRecord(byte[] data)
        {
            // The array is kept, not copied, so the Value setter writes into the caller's buffer;
            // it needs at least 8 bytes or Value throws.
            m_Data = data;
        }

        public UInt16 ID
        {
            get
            {
                byte[] temp = new byte[2];
                Array.Copy(m_Data, 0, temp, 0, 2);
                return BitConverter.ToUInt16(temp, 0);
            }
        }
        
        public SETGRecordType Type
        {
            get
            {
                byte[] temp = new byte[2];
                Array.Copy(m_Data, 2, temp, 0, 2);
                // The code is stored with its letters swapped, so bytes 'l','u' reverse to "ul".
                // Names are matched case-sensitively, and any parse failure yields UNKNOWN.
                Array.Reverse(temp);
                try
                {
                    SETGRecordType type = (SETGRecordType)Enum.Parse(typeof(SETGRecordType), Encoding.ASCII.GetString(temp));
                    return type;
                }
                catch (Exception) { }
                return SETGRecordType.UNKNOWN;
            }
        }

        public UInt32 Value
        {
            get
            {
                return BitConverter.ToUInt32(m_Data, 4);
            }
            set
            {
                Array.Copy(BitConverter.GetBytes(value), 0, m_Data, 4, 4);
            }
        }
        public byte[] GetBytes()
        {
            // Returns a copy, so callers cannot change this record through the returned array.
            return (byte[])m_Data.Clone();
        }

        #region ITreeNode Members

        public ITreeNode[] ChildNodes
        {
            // Null marks the record as a leaf.
            get { return null; }
        }

        #endregion
    }

}
