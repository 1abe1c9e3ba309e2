/*
 * Replaces the manual UR record layout for auto-test. Deserialize reads a 16-bit limit from bytes
 * 0–1 and a one-byte time from byte 2. Serialize writes the limit bytes, then the time bytes, then
 * one zero byte.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace FentaTro.PAT80X.AutoTest.UR
{
    class SettingSetSerializerPAT80XUR : Manual.UR.SettingSetSerializerPAT80XUR
    {

        public SettingSetSerializerPAT80XUR(SettingSetPAT80XUR settingSet)
            : base(settingSet)
        {
        }

        public override bool Deserialize(byte[] data)
        {
            if (data == null) return false;

            // Only null is rejected; data shorter than three bytes throws here or on the next line
            // instead of returning false.
            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            DeserializeTime(data[2]);

            return true;
        }

        public override byte[] Serialize()
        {
            List<byte> serializedData = new List<byte>();

            serializedData.AddRange(SerializeLimit());
            serializedData.AddRange(SerializeTime());
            
            serializedData.Add(0); //Reserved byte

            return serializedData.ToArray();
        }
   }
}
