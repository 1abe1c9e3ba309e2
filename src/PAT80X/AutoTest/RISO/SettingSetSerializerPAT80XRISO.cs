/*
 * Converts auto-test RISO settings to and from bytes, in the manual RISO layout without its two
 * leading zero bytes. Deserialize reads the limit from offset 0, the time at 2 and the Unom code
 * at 4. Serialize writes the limit, the time, a zero byte, the Unom code and a closing zero. It
 * uses the inherited limit, time and Unom helpers and only moves the offsets.
 */
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.RISO
{
    internal class SettingSetSerializerPAT80XRISO : Manual.RISO.SettingSetSerializerPAT80XRISO
    {
        public SettingSetSerializerPAT80XRISO(SettingSetPAT80XRISO settingSet)
            : base(settingSet)
        {
        }
        
        #region IByteSerializer Members

        /// <summary>
        /// Only null returns false. A non-null array shorter than five bytes throws from
        /// BitConverter or the indexer instead.
        /// </summary>
        public override bool Deserialize(byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            DeserializeLimit(BitConverter.ToUInt16(data, 0));
            DeserializeTime(data[2]);
            (m_SettingSet as SettingSetPAT80XRISO).Unom = DeserializeUnom(data[4]);

            return true;
        }

        public override byte[] Serialize()
        {
            List<byte> output = new List<byte>();

            output.AddRange(SerializeLimit());
            output.AddRange(SerializeTime());
            output.Add(0);
            output.Add(SerializeUnom(
                (m_SettingSet as SettingSetPAT80XRISO).Unom));
            output.Add(0);

            return output.ToArray();
        }

        #endregion
    }
}
