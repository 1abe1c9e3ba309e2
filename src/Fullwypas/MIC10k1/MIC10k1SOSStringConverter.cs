/*
 * Sets the SOS string converter to use the Character9bit_v2 enumeration as its character type.
 */
using Telbetor.Common;
using Telbetor.Common.Fullwypas.CharacterConversion;


namespace FentaTro.Fullwypas.MIC10k1
{
    public class MIC10k1SOSStringConverter : SOSStringConverter
    {
        public MIC10k1SOSStringConverter()
        {
            m_EnumType = typeof(Character9bit_v2);
        }
    }
}
