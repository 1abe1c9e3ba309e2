/*
 * Holds one two-state setting read from the XML file: its name, current value, the texts that
 * stand for true, false and nil, and a numeric ID.
 */
namespace FentaTro.SettingsXmlModel
{
    public class LogicalSetting
    {
        protected string m_Name;
        protected string m_Value;
        protected string m_TrueValue;
        protected string m_FalseValue;
        protected string m_NilValue;
        protected int m_ID;
		
		/// <summary>
		/// These defaults stay in place for any child element the file leaves out. The true and
		/// false texts start as TRUE and FALSE, the others as empty strings, and ID as 0.
		/// </summary>
		public LogicalSetting()
		{
            m_Name = "";
            m_Value = "";
            m_TrueValue = "TRUE";
            m_FalseValue = "FALSE";
            m_NilValue = "";
            m_ID = 0;
		}
		
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		
		public string TrueValue
		{
			get { return m_TrueValue; }
			set { m_TrueValue = value; }
		}
		
		public string FalseValue
		{
			get { return m_FalseValue; }
			set { m_FalseValue = value; }
		}
		
		public string NilValue
		{
			get { return m_NilValue; }
			set { m_NilValue = value; }
		}
		
		public int ID
		{
			get { return m_ID; }
			set { m_ID = value; }
		}
    }
}
