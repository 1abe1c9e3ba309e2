/*
 * Manual RPE settings using PAT80XLowRLimitRanges and a 1–60 s time with unlimited allowed. The
 * limit and time start at their minimums, and Inom defaults to I_10A_3p.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;

namespace FentaTro.PAT80X.Manual.RPE
{
    public class SettingSetPAT80XRPE : SettingSetPAT80XLimited
    {
        protected InomAndMethod m_Inom;
        protected NumericSettingRangeFormat[] m_InomRanges = PAT80XRanges.PAT80XINOMRanges;

        public SettingSetPAT80XRPE()
            : base("RPE")
        {
            Init();
        }

        public InomAndMethod Inom
        {
			get { return m_Inom; }
            // Stores any InomAndMethod value as given, because ValidateInom is a separate method.
            set { m_Inom = value; }
        }

        /// <summary>
        /// Accepts byte values 0 to 6, so 6 passes and 7 fails.
        /// </summary>
        public bool ValidateInom(byte inom)
        {
            return (inom < 7);
        }

        public NumericSettingRangeFormat[] InomRanges
        {
            get { return m_InomRanges; }
        }

        protected void Init()
        {
            m_TimeRanges = PAT80XRanges.PAT80XTIME1_60Ranges;
            m_SupportsTimeUnlimited = true;
            m_Time = TimeMin;

            m_LimitRanges = PAT80XRanges.PAT80XLowRLimitRanges;
            m_Limit = LimitMin;

            m_Inom = InomAndMethod.I_10A_3p;
        }
    }
}
