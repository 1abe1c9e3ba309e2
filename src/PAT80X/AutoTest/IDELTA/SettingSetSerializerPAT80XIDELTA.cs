/*
 * Converts the automatic-test form of this setting set to and from a byte frame. The frame holds
 * the limit, then the time, then one zero byte, with no reserved bytes in front.
 */
using System;
using System.Collections.Generic;
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.IDELTA
{
    internal class SettingSetSerializerPAT80XIDELTA : Manual.IDELTA.SettingSetSerializerPAT80XIDELTA
    {
        public SettingSetSerializerPAT80XIDELTA(SettingSetPAT80XIDELTA settingSet) : base(settingSet) { }

        public override bool Deserialize(byte[] data)
        {
            if (data == null) return false;

            // The limit is read from bytes 0–1 in platform byte order and the time from byte 2,
            // which matches the order Serialize writes them in.
            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            
            DeserializeTime(data[2]);

            return true;
        }
        public override byte[] Serialize()
        {
            List<byte> list = new List<byte>();

            list.AddRange(SerializeLimit());
            list.AddRange(SerializeTime());

            list.Add(0);

            return list.ToArray();
        }
    }

}
