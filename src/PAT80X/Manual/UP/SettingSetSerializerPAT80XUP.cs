/*
 * Converts manual UP settings to and from bytes; unlike the other serializers, it stores no time.
 * Deserialize reads only the limit at offset 2. Serialize writes two zero bytes, the limit and two
 * more zeros. The limit multiplier is 1, and the default is the set's minimum.
 */
using System;
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.UP
{
    internal class SettingSetSerializerPAT80XUP : SettingSetSerializerPAT80XLimited, IByteSerializer
    {
        public SettingSetSerializerPAT80XUP(SettingSetPAT80XUP settingSet)
            : base(settingSet)
        {
            m_LimitSerializationMultiplier = 1;
            m_LimitDefaultValue = settingSet.LimitMin;
        }

        #region IByteSerializer Members

        public virtual bool Deserialize(byte[] data)
        {
            if (data == null)
            {
                return false;
            }

            // Only null returns false. Bytes outside offsets 2 and 3 are ignored, and fewer than
            // four bytes throws.
            DeserializeLimit(BitConverter.ToUInt16(data, 2));
            return true;
        }

        public virtual byte[] Serialize()
        {
            List<byte> output = new List<byte>();

            output.AddRange(new byte[2]);
            output.AddRange(SerializeLimit());
            output.AddRange(new byte[2]);

            return output.ToArray();
        }

        #endregion
    }
}
