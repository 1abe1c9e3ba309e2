/*
 * Holds one numeric setting read from file and turns a raw value into display text using a table
 * of ranges. The public Format overloads chain downward. The named overload builds a new
 * NumericSetting from the unit-and-multiplicity overload. That overload in turn uses the
 * range-index overload, which does the actual lookup and number formatting. Non-finite or
 * out-of-span values give false or null rather than an exception.
 */
using System.Globalization;

namespace FentaTro.SettingsXmlModel
{
    public class NumericSetting
    {
        protected string m_Name;
        protected float m_BaseValue;
        protected string m_BaseUnit;
        protected string m_Value;
        protected string m_Unit;
        protected float m_BaseUnitMultiplicity;
        protected int m_ID;
        protected LogicalSetting m_Flag;

        public NumericSetting()
        {
            m_Name = "";
            m_BaseValue = 0;
            m_BaseUnit = "";
            m_Value = "";
            m_Unit = "";
            m_BaseUnitMultiplicity = 0;
            m_ID = 0;
            m_Flag = null;
        }
		
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		
		public float BaseValue
		{
			get { return m_BaseValue; }
			set { m_BaseValue = value; }
		}
		
		public string BaseUnit
		{
			get { return m_BaseUnit; }
			set { m_BaseUnit = value; }
		}
		
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		
		public string Unit
		{
			get { return m_Unit; }
			set { m_Unit = value; }
		}
		
		public float BaseUnitMultiplicity
		{
			get { return m_BaseUnitMultiplicity; }
			set { m_BaseUnitMultiplicity = value; }
		}
		
		public int ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}

        public LogicalSetting Flag
        {
            get { return m_Flag; }
            set { m_Flag = value; }
        }

        /// <summary>
        /// Returns null when the value cannot be formatted. On success, BaseValue keeps the
        /// unscaled input, while Value and Unit hold the scaled text and the unit of its range; ID
        /// stays 0 and Flag stays null.
        /// </summary>
        public static NumericSetting Format(string name, NumericSettingRangeFormat[] ranges, float value)
        {
            NumericSetting output = null;
            string tempValue;
            string tempUnit;
            float tempUnitMultiplicity;
            if (NumericSetting.Format(ranges, value, out tempValue, out tempUnit, out tempUnitMultiplicity))
            {
                output = new NumericSetting();
                output.Name = name;
                output.BaseValue = value;
                output.Value = tempValue;
                output.Unit = tempUnit;
                output.BaseUnitMultiplicity = tempUnitMultiplicity;
            }
            return output;
        }

        /// <summary>
        /// On failure, unit is "unknown" and the multiplicity is 0, alongside the "error" text set
        /// by the overload below.
        /// </summary>
        public static bool Format(NumericSettingRangeFormat[] ranges, float value, out string formatedValue, out string unit, out float baseUnitMultiplicity)
        {
            unit = "unknown";
            baseUnitMultiplicity = 0;
            int rangeIndex;
            if (NumericSetting.Format(ranges, value, out formatedValue, out rangeIndex))
            {
                unit = ranges[rangeIndex].Unit;
                baseUnitMultiplicity = ranges[rangeIndex].Multiplicity;
                return true;
            }
            return false;
        }

        public static bool Format(NumericSettingRangeFormat[] ranges, float value, out string formatedValue, out int rangeIndex)
        {
            formatedValue = "error";
            rangeIndex = 0;
            if (float.IsInfinity(value) || float.IsNaN(value)) return false;
            // Only the first range's minimum and the last range's maximum bound this check, so the
            // table is expected in ascending order, and ranges must hold at least one entry.
            float tempMinValue = ranges[0].MinValue;
            float tempMaxValue = ranges[ranges.Length - 1].MaxValue;
            if (value < tempMinValue || value > tempMaxValue) return false;
            // The first range whose closed interval contains the value wins, so a value on a
            // shared boundary uses the earlier range.
            for (rangeIndex = 0; rangeIndex < ranges.Length; rangeIndex++)
            {
                if (ranges[rangeIndex].MinValue <= value && value <= ranges[rangeIndex].MaxValue)
                {
                    break;
                }
            }
            // A fixed decimal point and no group separator keep the text independent of the
            // machine's culture: 1234.5 with resolution 2 shows as 1234.50, not 1,234.50.
            CultureInfo cultureInfo = new CultureInfo("en-US");
            cultureInfo.NumberFormat.NumberDecimalSeparator = ".";
            cultureInfo.NumberFormat.NumberGroupSeparator = "";
            // The value is divided by the range's multiplicity and rounded to Resolution decimals:
            // 1500 in a range with multiplicity 1000 and resolution 2 gives 1.50.
            formatedValue = (value / ranges[rangeIndex].Multiplicity).ToString("N" + ranges[rangeIndex].Resolution, cultureInfo);
            return true;
        }

        /// <summary>
        /// Returns 0 when no table is given; otherwise the first range's minimum, the same lower
        /// bound that Format checks.
        /// </summary>
        protected float GetMin(NumericSettingRangeFormat[] ranges)
        {
            if (ranges != null)
            {
                return ranges[0].MinValue;
            }
            return 0.0f;
        }

        /// <summary>
        /// Returns 0 when no table is given; otherwise the last range's maximum, the same upper
        /// bound that Format checks.
        /// </summary>
        protected float GetMax(NumericSettingRangeFormat[] ranges)
        {
            if (ranges != null)
            {
                return ranges[ranges.Length - 1].MaxValue;
            }
            return 0.0f;
        }
    }
}
