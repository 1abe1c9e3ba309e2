/*
 * Converts an IDELTA setting set to and from a 6-byte block: two zero bytes, the limit as a UInt16
 * at bytes 2-3, the time at byte 4 and a trailing zero byte. Deserialize ignores bytes 0-1 and 5.
 */
namespace FentaTro.PAT80X.Manual.IDELTA
{
    using System;
    using System.Collections.Generic;

    internal class SettingSetSerializerPAT80XIDELTA : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XIDELTA(SettingSetPAT80XIDELTA settingSet)
            : base(settingSet)
        {
            // One raw step is 0.00001, so raw 50000 means 0.5 and the largest raw value, 65535,
            // means 0.65535.
            m_LimitSerializationMultiplier = 0.00001f;
            m_LimitDefaultValue = ((SettingSetPAT80XLimited)m_SettingSet).LimitMin;
        }

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
                return false;

            DeserializeLimit(BitConverter.ToUInt16(data, 2));
            DeserializeTime(data[4]);
            return true;
        }

        public virtual byte[] Serialize()
        {
            List<byte> data = new List<byte>();
            data.AddRange(new byte[2]);
            data.AddRange(SerializeLimit());
            data.AddRange(SerializeTime());
            data.AddRange(new byte[1]);
            return data.ToArray();
        }
    }
}
