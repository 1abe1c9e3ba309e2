/*
 * Converts auto-test RPE settings to and from bytes, in the manual RPE layout without its two
 * leading zero bytes. Deserialize reads the limit from offset 0, the time at 2 and the Inom code
 * at 4. Serialize writes the limit, the time, a zero, the Inom code and a closing zero. Inom goes
 * through the inherited DeserializeInom, which falls back to a default when the set rejects the
 * byte.
 */
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.RPE
{
    internal class SettingSetSerializerPAT80XRPE : Manual.RPE.SettingSetSerializerPAT80XRPE
    {
        public SettingSetSerializerPAT80XRPE(SettingSetPAT80XRPE settingSet)
            : base(settingSet)
        {
        }

        #region IByteSerializer Members

        /// <summary>
        /// Only null returns false; an array shorter than five bytes throws.
        /// </summary>
        public override bool Deserialize(byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            DeserializeTime(data[2]);
            (m_SettingSet as SettingSetPAT80XRPE).Inom = DeserializeInom(data[4]);

            return true;
        }

        public override byte[] Serialize()
        {
            List<byte> output = new List<byte>();

            output.AddRange(SerializeLimit());
            output.AddRange(SerializeTime());
            output.Add(0);
            output.Add(SerializeInom(
                (m_SettingSet as SettingSetPAT80XRPE).Inom));
            output.Add(0);

            return output.ToArray();
        }

        #endregion
    }
}
