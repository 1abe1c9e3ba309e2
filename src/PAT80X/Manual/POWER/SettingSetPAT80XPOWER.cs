/*
 * Manual POWER settings, which have no limit: only a 4–60 s time, with unlimited allowed, starting
 * at its minimum.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.POWER
{
    public class SettingSetPAT80XPOWER : SettingSetPAT80X
    {
        public SettingSetPAT80XPOWER()
            : base("POWER")
        {
            Init();
        }

        protected void Init()
        {
            m_TimeRanges = PAT80XRanges.PAT80XTIME4_60Ranges;
            m_SupportsTimeUnlimited = true;
            m_Time = TimeMin;
        }
    }
}
