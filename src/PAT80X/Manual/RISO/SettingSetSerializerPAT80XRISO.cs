/*
 * Converts manual RISO settings to and from bytes. Deserialize reads the limit from offset 2, the
 * time at 4 and the Unom code at 6. Serialize writes two zero bytes, the limit, the time, a zero,
 * the Unom code and a closing zero. Unom is mapped here between the values 100, 250 and 500 and
 * the codes 1 to 3.
 */
using System;
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.RISO
{
    internal class SettingSetSerializerPAT80XRISO : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XRISO(SettingSetPAT80XRISO settingSet)
            : base(settingSet)
        {
            // Sets the inherited limit fields: a multiplier of 100000, and the set's minimum limit
            // as the default.
            m_LimitSerializationMultiplier = 100000f;
            m_LimitDefaultValue = settingSet.LimitMin;
        }

        #region IByteSerializer Members

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            DeserializeLimit(BitConverter.ToUInt16(data, 2));
            DeserializeTime(data[4]);
            (m_SettingSet as SettingSetPAT80XRISO).Unom = DeserializeUnom(data[6]);

            return true;
        }

        public virtual byte[] Serialize()
        {
            List<byte> output = new List<byte>();

            output.AddRange(new byte[2]);
            output.AddRange(SerializeLimit());
            output.AddRange(SerializeTime());
            output.AddRange(new byte[1]);
            output.Add(SerializeUnom(
                (m_SettingSet as SettingSetPAT80XRISO).Unom));
            output.AddRange(new byte[1]);
            
            return output.ToArray();
        }

        #endregion

        /// <summary>
        /// Compares exactly, so only 100, 250 and 500 map to 1, 2 and 3. Any other value, say 99.9,
        /// is sent as 1.
        /// </summary>
        protected byte SerializeUnom(float unom)
        {
            if (unom == 100)
            {
                return 1;
            }
            else if (unom == 250)
            {
                return 2;
            }
            else if (unom == 500)
            {
                return 3;
            }
            return 1;
        }

        /// <summary>
        /// Any code other than 2 or 3, including 0, reads back as 100.
        /// </summary>
        protected float DeserializeUnom(byte Unom)
        {
            switch (Unom)
            {
                case 1: return 100;
                case 2: return 250;
                case 3: return 500;
                default: return 100;
            }
        }
    }
}
