/*
 * Represents one description entry packed into a 16-bit word, with the top two bits holding the
 * record type and the low 14 bits the ID. The display text is kept outside the word.
 */
using System;
using Telbetor.Common;

namespace FentaTro.Fullwypas.MIC10k1
{
    public class ArchiveDESCRecord : ITreeNode
    {
        private const int m_TextMaxLenght = 32;

        private DESCRecordType m_RecordType;
        private ushort m_RecordID;
        private string m_Text = "";

        /// <summary>
        /// Unpacks a stored word; for example 0x8005 gives type 2 (File) and ID 5.
        /// </summary>
        public ArchiveDESCRecord(ushort data)
        {
            m_RecordType = (DESCRecordType)((data & 0xC000) >> 14);
            m_RecordID = (ushort)(((data)& 0x3FFF));
        }

        public ArchiveDESCRecord(DESCRecordType recordType, ushort recordID)
        {
            m_RecordType = recordType;
            m_RecordID = (ushort)(recordID&0x3FFF);
        }

        public DESCRecordType Type
        {
            get { return m_RecordType; }
        }

        public ushort ID
        {
            get { return m_RecordID; }
            set { m_RecordID = value; }
        }

        /// <summary>
        /// Packs type and ID back into the same word layout the ushort constructor reads.
        /// </summary>
        public ushort ToUInt16()
        {
            return (ushort)(m_RecordID | ((ushort)m_RecordType << 14));
        }

        public string Text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }

        public static int TextMaxLenght
        {
            get { return m_TextMaxLenght; }
        }

        public enum DESCRecordType { NotUsed = 0, Locale = 1, File = 2, ListEnd = 3 };

        /// <summary>
        /// Null marks the record as a leaf in the settings tree.
        /// </summary>
        public ITreeNode[] ChildNodes
        {
            get { return null; }
        }
    }
}
