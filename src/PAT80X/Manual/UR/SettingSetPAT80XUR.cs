/*
 * Manual UR settings named "UR". Init loads the UR limit ranges first, then resets the limit to
 * LimitMin.
 */
namespace FentaTro.PAT80X.Manual.UR
{
    public class SettingSetPAT80XUR : SettingSetPAT80XLimited
    {
        public SettingSetPAT80XUR()
            : base("UR")
        {
            Init();
        }

        public void Init()
        {
            m_LimitRanges = PAT80XRanges.PAT80XURLimitRanges;

            m_Limit = LimitMin;
        }
    }
}
