/*
 * Holds one limit/time element of the manual IEC test. The constructor passes the name to the
 * base, stores it again in m_Name, and hands the range tables and unlimited-time support to Init,
 * which can also be called later.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.IECTEST
{
    public class SettingSetPAT80XIECTESTElement : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XIECTESTElement(
            string name,
            NumericSettingRangeFormat[] limitRanges,
            NumericSettingRangeFormat[] timeRanges,
            bool supportsUnlimitedTime
            )
            : base(name)
        {
            m_Name = name;

            Init(limitRanges, timeRanges, supportsUnlimitedTime);
        }

        public void Init(
            NumericSettingRangeFormat[] limitRanges,
            NumericSettingRangeFormat[] timeRanges,
            bool supportsUnlimitedTime
            )
        {
            m_LimitRanges = limitRanges;
            m_TimeRanges = timeRanges;
            // Init replaces only these three fields, so current limit and time values are left as
            // they were.
            m_SupportsTimeUnlimited = supportsUnlimitedTime;
        }
    }
}
