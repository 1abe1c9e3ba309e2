/*
 * Reads and writes the manual UR record: an unscaled 16-bit limit (multiplier 1) framed by two
 * zero bytes on each side. Deserialize reads the limit at offset 2. Both methods are virtual, and
 * the auto-test subclass overrides them with its own layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaTro.PAT80X.Manual.UR
{
    class SettingSetSerializerPAT80XUR : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XUR(SettingSetPAT80XUR settingSet) : base(settingSet)
        {
            m_LimitSerializationMultiplier = 1f;
            m_LimitDefaultValue = settingSet.LimitMin;
        }

        #region IByteSerializer Members

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null) return false;

            // Offset 2 skips the two leading zero bytes that Serialize writes.
            DeserializeLimit(BitConverter.ToUInt16(data, 2)); 

            return true;
        }

        public virtual byte[] Serialize()
        {
            List<byte> serializedData = new List<byte>();
            serializedData.AddRange(new byte[2]);
            serializedData.AddRange(SerializeLimit());
            // Trailing pad after the limit; Deserialize never reads it.
            serializedData.AddRange(new byte[2]);

            return serializedData.ToArray();
        }
        #endregion
    }
}
