/*
 * Manual UP setting set named "UP". Init, run by the constructor, loads the UP limit ranges and
 * only then sets the limit to LimitMin.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.UP
{
    public class SettingSetPAT80XUP : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XUP()
            : base("UP")
        {
            Init();
        }

        public void Init()
        {
            m_LimitRanges = PAT80XRanges.PAT80XUPLimitRanges;
            m_Limit = LimitMin;
        }
    }
}
