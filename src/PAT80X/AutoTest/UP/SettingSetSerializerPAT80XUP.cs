/*
 * Auto-test version of the manual UP serializer. It stores a time byte, which the manual layout
 * lacks, and drops the two-byte lead. Deserialize reads the limit from offset 0 and the time at 2.
 * Serialize writes the limit, the time and one zero.
 */
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.UP
{
    internal class SettingSetSerializerPAT80XUP : Manual.UP.SettingSetSerializerPAT80XUP
    {
        public SettingSetSerializerPAT80XUP(SettingSetPAT80XUP settingSet)
            : base(settingSet)
        {
        }

        #region IByteSerializer Members

        public override bool Deserialize(byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            // Only null is rejected; the array must hold at least three bytes.
            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            DeserializeTime(data[2]);
            return true;
        }

        public override byte[] Serialize()
        {
            List<byte> output = new List<byte>();

            output.AddRange(SerializeLimit());
            output.AddRange(SerializeTime());
            output.Add(0);

            return output.ToArray();
        }

        #endregion
    }
}
