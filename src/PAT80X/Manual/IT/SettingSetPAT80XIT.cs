/*
 * Manual IT settings using PAT80XItLimitRanges and a 4–60 s time with unlimited allowed. The
 * public Init can also reset the limit and time to their minimums.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.IT
{
    public class SettingSetPAT80XIT : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XIT()
            : base("IT")
        {
            Init();
        }

        public void Init()
        {
            m_LimitRanges = PAT80XRanges.PAT80XItLimitRanges;
            m_Limit = LimitMin;
            m_TimeRanges = PAT80XRanges.PAT80XTIME4_60Ranges;
            m_SupportsTimeUnlimited = true;
            m_Time = TimeMin;
        }
    }
}
