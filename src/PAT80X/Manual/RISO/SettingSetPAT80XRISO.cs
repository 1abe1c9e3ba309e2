/*
 * Manual RISO settings using PAT80XHighRLimitRanges and a 4–180 s time with unlimited allowed. The
 * limit and time start at their minimums, and Unom starts at 100.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.Manual.RISO
{
    public class SettingSetPAT80XRISO : SettingSetPAT80XLimited
    {
        protected float m_Unom;
        protected NumericSettingRangeFormat[] m_UnomRanges = PAT80XRanges.PAT80XUNOMRanges;

        public SettingSetPAT80XRISO()
            : base("RISO")
        {
            Init();
        }

        public float Unom
        {
			get { return m_Unom; }
            // An invalid value is replaced by 100 instead of being rejected, so setting 300 stores
            // 100.
            set { if (ValidateUnom(value)) m_Unom = value; else m_Unom = 100; }
        }

        public bool ValidateUnom(float unom)
        {
            // Only exact float matches pass. UnomRanges spans 100 to 500, but 400 still fails this
            // check.
            return (unom == 100 || unom == 250 || unom == 500);
        }

        public NumericSettingRangeFormat[] UnomRanges
        {
            get { return m_UnomRanges; }
        }

        protected void Init()
        {
            m_TimeRanges = PAT80XRanges.PAT80XTIME4_180Ranges;
            m_SupportsTimeUnlimited = true;
            m_Time = TimeMin;

            m_LimitRanges = PAT80XRanges.PAT80XHighRLimitRanges;
            m_Limit = LimitMin;

            m_Unom = 100;
        }
    }
}
