// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
namespace Telbetor.Common
{
    /// <summary>
    /// Text with an optional subscript, read part by part: first the text, then the subscript
    /// </summary>
    public class TextWithSubscripts
    {
        private string[] m_Parts;
        private int m_Position = -1;

        public TextWithSubscripts(string text, string subscript)
        {
            m_Parts = (subscript == null) ? new string[] { text } : new string[] { text, subscript };
        }

        public bool MoveNext()
        {
            m_Position++;
            return m_Position < m_Parts.Length;
        }

        public string Current
        {
            get { return m_Parts[m_Position]; }
        }

        public bool Subscript
        {
            get { return m_Position > 0; }
        }
    }
}
