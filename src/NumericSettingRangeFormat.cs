/*
 * Value type holding one numeric range for a setting: a minimum, a maximum, a unit label, a
 * Multiplicity and a Resolution, each copied into its field by the constructor without checks.
 */
namespace FentaTro
{
    public struct NumericSettingRangeFormat
    {
        public float MinValue;
        public float MaxValue;
        public string Unit;
        public float Multiplicity;
        public int Resolution;

        public NumericSettingRangeFormat(float MinValue, float MaxValue, string Unit, float Multiplicity, int Resolution)
        {
            this.MinValue = MinValue;
            this.MaxValue = MaxValue;
            this.Unit = Unit;
            this.Multiplicity = Multiplicity;
            this.Resolution = Resolution;
        }
    }
}
