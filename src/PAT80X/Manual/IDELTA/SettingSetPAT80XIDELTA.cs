/*
 * Manual IDELTA settings using PAT80XILimitRanges and a 4–60 s time with unlimited allowed. The
 * public Init can also be called to reset the limit and time to their minimums.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.IDELTA
{
    public class SettingSetPAT80XIDELTA : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XIDELTA()
            : base("IDELTA")
        {
            Init();
        }

        public void Init()
        {
            m_LimitRanges = PAT80XRanges.PAT80XILimitRanges;
            m_Limit = LimitMin;
            m_TimeRanges = PAT80XRanges.PAT80XTIME4_60Ranges;
            m_SupportsTimeUnlimited = true;
            m_Time = TimeMin;
        }
    }
}
