/*
 * Adds a limit stored as a UInt16 count of m_LimitSerializationMultiplier steps; derived classes
 * set the multiplier and the default value.
 */
namespace FentaTro.PAT80X
{
    using System;

    internal class SettingSetSerializerPAT80XLimited : SettingSetSerializerPAT80X
    {
        protected float m_LimitSerializationMultiplier;
        protected float m_LimitDefaultValue;

        public SettingSetSerializerPAT80XLimited(SettingSetPAT80XLimited settingSet) : base(settingSet)
        {
        }

        protected void DeserializeLimit(UInt16 limit)
        {
            float qlimit = m_LimitSerializationMultiplier * limit;
            // A raw value whose scaled result fails ValidateLimit falls back to
            // m_LimitDefaultValue.
            if (((SettingSetPAT80XLimited)m_SettingSet).ValidateLimit(qlimit))
            {
                ((SettingSetPAT80XLimited)m_SettingSet).Limit = qlimit;
            }
            else
            {
                ((SettingSetPAT80XLimited)m_SettingSet).Limit = m_LimitDefaultValue;
            }
        }

        protected byte[] SerializeLimit()
        {
            float qlimit = ((SettingSetPAT80XLimited)m_SettingSet).Limit / m_LimitSerializationMultiplier;
            // Convert.ToUInt16 rounds to the nearest integer, ties to even, and throws
            // OverflowException for results outside 0 to 65535.
            UInt16 ulimit = Convert.ToUInt16(qlimit);
            return BitConverter.GetBytes(ulimit);
        }
    }
}
