// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
using System;
using System.Text;

namespace Telbetor.Common.Fullwypas.CharacterConversion
{
    /// <summary>
    /// First character table of the meters: codes up to 0xFF (in this stand-in a code is the character's Unicode value)
    /// </summary>
    public enum Character9bit_v1
    {
        First = 0x01,
        Last = 0xFF
    }

    /// <summary>
    /// Second character table of the meters: codes up to 0x1FF
    /// </summary>
    public enum Character9bit_v2
    {
        First = 0x01,
        Last = 0x1FF
    }

    /// <summary>
    /// Converts texts to and from the meter's fields: 9-bit codes packed from the lowest bit on, ended by a 0 code
    /// </summary>
    public class SOSStringConverter
    {
        private const int m_CodeBits = 9;

        protected Type m_EnumType = typeof(Character9bit_v2);

        public SOSStringConverter()
        {
        }

        public string ToString(byte[] field)
        {
            StringBuilder text = new StringBuilder();
            int codesCount = (field.Length * 8) / m_CodeBits;
            for (int i = 0; i < codesCount; i++)
            {
                int code = 0;
                for (int bit = 0; bit < m_CodeBits; bit++)
                {
                    int position = i * m_CodeBits + bit;
                    if ((field[position / 8] & (1 << (position % 8))) != 0)
                    {
                        code |= 1 << bit;
                    }
                }
                if (code == 0)
                {
                    break;
                }
                text.Append((char)code);
            }
            return text.ToString();
        }

        public byte[] GetSOSStringBytes(string text, int length)
        {
            byte[] field = new byte[length];
            if (text == null)
            {
                return field;
            }
            int first = Convert.ToInt32(Enum.Parse(m_EnumType, "First"));
            int last = Convert.ToInt32(Enum.Parse(m_EnumType, "Last"));
            int maxLength = Math.Min(text.Length, (length * 8) / m_CodeBits - 1);
            for (int i = 0; i < maxLength; i++)
            {
                int code = text[i];
                if (code < first || code > last)
                {
                    code = '?';
                }
                for (int bit = 0; bit < m_CodeBits; bit++)
                {
                    int position = i * m_CodeBits + bit;
                    if ((code & (1 << bit)) != 0)
                    {
                        field[position / 8] |= (byte)(1 << (position % 8));
                    }
                }
            }
            return field;
        }
    }
}
