/*
 * Shared table of numeric ranges that the PAT80X setting sets assign in their Init methods,
 * covering time, Inom, Unom, resistance limits and current or voltage limits. The fields are
 * public static and not readonly, and Init stores references to these arrays. Every instance of a
 * setting kind therefore shares the same array, and a change to an element is seen by all of them.
 * Most tables hold a single entry; the Inom and PAT80XILimitRanges tables are split into two.
 */
namespace FentaTro.PAT80X
{
    public class PAT80XRanges
    {
        #region PAT80X Numeric Setting Ranges
        /// <summary>
        /// Used by RPE: time from 1 to 60 in unit s with Resolution 0.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XTIME1_60Ranges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(1, 60, "s", 1.0f, 0) };
        public static NumericSettingRangeFormat[] PAT80XTIME3_60Ranges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(3, 60, "s", 1.0f, 0) };
        /// <summary>
        /// Used by IDELTA, IPE, ISUB, IT and POWER.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XTIME4_60Ranges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(4, 60, "s", 1.0f, 0) };
        public static NumericSettingRangeFormat[] PAT80XTIME6_60Ranges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(6, 60, "s", 1.0f, 0) };
        /// <summary>
        /// Used by RISO, which allows up to 180 rather than 60.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XTIME4_180Ranges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(4, 180, "s", 1.0f, 0) };
        /// <summary>
        /// Two adjacent entries share the boundary 0.2005. The first runs from 0.2 to 0.2005 with
        /// unit mA and Multiplicity 0.001, and the second runs from there to 25 with unit A and
        /// Multiplicity 1.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XINOMRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(0.2f, 0.2005f, "mA", 0.001f, 0), 
                                                                                                       new NumericSettingRangeFormat(0.2005f,    25, "A", 1.0f,   0) };
        public static NumericSettingRangeFormat[] PAT80XUNOMRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(100,  500, "V", 1.0f, 0) };
        public static NumericSettingRangeFormat[] PAT80XLowRLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(0.01f, 1.99f,  "Ω", 1.0f, 2) };
        /// <summary>
        /// Used by RISO: one entry from 90000 to 9900000 with unit MΩ, Multiplicity 1000000 and
        /// Resolution 1.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XHighRLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(90000f, 9900000f, "MΩ", 1000000f, 1) };
        /// <summary>
        /// Split at 0.00399, which both entries share: the lower entry uses Resolution 2 and the
        /// upper one Resolution 1, both with unit mA and Multiplicity 0.001.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XILimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(0.000009f,0.00399f,  "mA", 0.001f, 2),
																											  new NumericSettingRangeFormat(0.00399f, 0.0099f, "mA", 0.001f, 1) };
        /// <summary>
        /// Used by IT: a single entry ending at 0.00199 with Resolution 2.
        /// </summary>
        public static NumericSettingRangeFormat[] PAT80XItLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(0.000009f, 0.00199f, "mA", 0.001f, 2) };
        public static NumericSettingRangeFormat[] PAT80XILLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(0.00009f, 0.014909f, "mA", 0.001f, 1) };
        public static NumericSettingRangeFormat[] PAT80XIPLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(0.00009f, 0.014909f, "mA", 0.001f, 1) };
        public static NumericSettingRangeFormat[] PAT80XURLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(5, 170, "V", 1f, 0) };
        public static NumericSettingRangeFormat[] PAT80XUPLimitRanges = new NumericSettingRangeFormat[] { new NumericSettingRangeFormat(5, 240, "V", 1f, 0) };
        #endregion
    }
}
