/*
 * Picks the 9-bit character enum that the base converter uses, based on the software version
 * string.
 */
namespace FentaTro.Fullwypas.MPI530
{
    using System;
    using Telbetor.Common.Fullwypas.CharacterConversion;

    public class MPI530SOSStringConverter : SOSStringConverter
    {
        public MPI530SOSStringConverter(string softwareVersion)
        {
            // This is a culture-aware string comparison, not a numeric one: "1.00", and any string
            // that sorts before it, selects v1, while "1.01" selects v2.
            if (softwareVersion.CompareTo("1.00") <= 0)
                m_EnumType = typeof(Character9bit_v1);
            else
                m_EnumType = typeof(Character9bit_v2);
        }
    }
}
