/*
 * Reads and writes one IEC test element: a 16-bit limit scaled by a per-element multiplier, and a
 * one-byte time. Both sit at offsets given by the caller, so one class can serve each element of a
 * shared buffer.
 */
using System;
using System.Collections.Generic;

namespace FentaTro.PAT80X.Manual.IECTEST
{
    class SettingSetSerializerPAT80XIECTESTElement : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        protected int m_LimitOffset;
        protected int m_TimeOffset;

        public SettingSetSerializerPAT80XIECTESTElement(SettingSetPAT80XIECTESTElement settingSet, float limitMultiplier, int limitOffset, int timeOffset)
            : base(settingSet)
        {
            m_LimitSerializationMultiplier = limitMultiplier;
            // The default limit is LimitMin as it stands at construction; a later Init with new
            // ranges does not update it.
            m_LimitDefaultValue = settingSet.LimitMin;
            m_LimitOffset = limitOffset;
            m_TimeOffset = timeOffset;
        }

        #region IByteSerializer Members

        public bool Deserialize(byte[] data)
        {
            if (data == null) return false;

            // BitConverter reads in machine byte order, and an offset past the end of data throws
            // rather than returning false.
            DeserializeLimit(BitConverter.ToUInt16(data, m_LimitOffset));
            DeserializeTime((Byte)data[m_TimeOffset]);
            
            return true;
        }

        public byte[] Serialize()
        {
            List<byte> serializedData = new List<byte>();

            serializedData.AddRange(SerializeLimit());
            serializedData.AddRange(SerializeTime());
            
            // One zero pad byte closes the record, making it the same length as the element stride
            // the parent serializer uses.
            serializedData.AddRange(new byte[1]);

            return serializedData.ToArray();
        }
        #endregion
    }

}
