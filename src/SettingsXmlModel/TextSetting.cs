/*
 * Holds one named text setting of the XML settings model: its text, a minimum and maximum length,
 * and an ID. The constructor starts every field at empty or zero except MaxLength, which defaults
 * to 100.
 */
using System;
using System.Xml.Serialization;

namespace FentaTro.SettingsXmlModel
{
    public class TextSetting
    {
        protected String m_Name;
        protected Int32 m_MinLength;
        protected Int32 m_MaxLength;
        protected String m_Text;
        protected Int32 m_ID;

        public TextSetting()
        {
            m_Name = "";
            m_MinLength = 0;
            m_MaxLength = 100;
            m_Text = "";
            m_ID = 0;
        }

        public String Name { get { return m_Name; } set { m_Name = value; } }
        public Int32 MinLength { get { return m_MinLength; } set { m_MinLength = value; } }
        /// <summary>
        /// No code here ties Text to MinLength or MaxLength; the bounds are only stored.
        /// </summary>
        public Int32 MaxLength { get { return m_MaxLength; } set { m_MaxLength = value; } }
        public String Text { get { return m_Text; } set { m_Text = value; } }
        public Int32 ID { get { return m_ID; } set { m_ID = value; } }
    }
}
