/*
 * Holds one limit/time element of the manual RISO3x set. The constructor gives the name to the
 * base, stores it again in m_Name, then sets the range tables and unlimited-time support through
 * Init.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.RISO3x
{
    public class SettingSetPAT80XRISO3xElement : SettingSetPAT80XLimited
    {

        public SettingSetPAT80XRISO3xElement(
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
            // A second Init call replaces only these three fields, so current limit and time
            // values stay as they were.
            m_SupportsTimeUnlimited = supportsUnlimitedTime;
        }
    }
}
