/*
 * Converts manual RPE settings to and from bytes. Deserialize reads the limit from offset 2, the
 * time at 4 and the Inom code at 6. Serialize writes two zero bytes, the limit, the time, a zero,
 * the Inom code and a closing zero. Inom is stored as the byte value of an InomAndMethod member,
 * and the setting set checks it on the way in.
 */
using System;
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
using FentaTro.PAT80X.Common.RPE;

namespace FentaTro.PAT80X.Manual.RPE
{
    internal class SettingSetSerializerPAT80XRPE : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XRPE(SettingSetPAT80XRPE settingSet)
            : base(settingSet)
        {
            // Sets the inherited limit fields: a multiplier of 1/100, and the set's minimum limit
            // as the default.
            m_LimitSerializationMultiplier = 1F/100;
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
            (m_SettingSet as SettingSetPAT80XRPE).Inom = DeserializeInom(data[6]);

            return true;
        }

        public virtual byte[] Serialize()
        {
            List<byte> output = new List<byte>();

            output.AddRange(new byte[2]);
            output.AddRange(SerializeLimit());
            output.AddRange(SerializeTime());
            output.AddRange(new byte[1]);
            output.Add(SerializeInom(
                (m_SettingSet as SettingSetPAT80XRPE).Inom));
            output.AddRange(new byte[1]);

            return output.ToArray();
        }

        #endregion

        /// <summary>
        /// A byte that the set's ValidateInom rejects becomes I_10A_3p rather than an unchecked
        /// enum value.
        /// </summary>
        protected InomAndMethod DeserializeInom(byte data)
        {
            if ((m_SettingSet as SettingSetPAT80XRPE).ValidateInom(data))
            {
                return (InomAndMethod)data;
            }
            return InomAndMethod.I_10A_3p;
        }

        /// <summary>
        /// The enum's numeric value is written as it is, so it has to fit in one byte for
        /// DeserializeInom to read it back.
        /// </summary>
        protected byte SerializeInom(InomAndMethod inom)
        {
            return (byte)inom;
        }
    }
}
