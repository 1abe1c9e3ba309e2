/*
 * A named container of logical, numeric and text settings, each kind kept in its own list in the
 * order added. It also has an optional flag, which the parser fills when a flag comes before any
 * numeric setting in the set.
 */
using System.Collections.Generic;

namespace FentaTro.SettingsXmlModel
{
    public class SettingSet
    {
        protected string m_Name;
        /// <summary>
        /// Stays null unless a flag is assigned.
        /// </summary>
        protected LogicalSetting m_Flag;
        protected List<LogicalSetting> m_LogicalSettingList = new List<LogicalSetting>();
        protected List<NumericSetting> m_NumericSettingList = new List<NumericSetting>();
        protected List<TextSetting> m_TextSettingList = new List<TextSetting>();

        public SettingSet()
        {
            m_Name = "";
        }

        public void AddLogicalSetting(LogicalSetting setting)
        {
            m_LogicalSettingList.Add(setting);
        }

        public void AddNumericSetting(NumericSetting setting)
        {
            m_NumericSettingList.Add(setting);
        }

        public void AddTextSetting(TextSetting setting)
        {
            m_TextSettingList.Add(setting);
        }

		
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

        public LogicalSetting Flag
        {
            get { return m_Flag; }
            set { m_Flag = value; }
        }
		
		/// <summary>
		/// Each of these getters returns null when its list is empty and a new array copy
		/// otherwise, so settings added later do not change an array already handed out.
		/// </summary>
		public LogicalSetting[] LogicalSettings
		{
			get
			{
				if (m_LogicalSettingList.Count == 0)
				{
					return null;
				}
				return m_LogicalSettingList.ToArray();
			}
		}
		
		public NumericSetting[] NumericSettings
		{
			get
			{
				if (m_NumericSettingList.Count == 0)
				{
					return null;
				}
				return m_NumericSettingList.ToArray();
			}
		}
		
		public TextSetting[] TextSettings
		{
			get
			{
				if (m_TextSettingList.Count == 0)
				{
					return null;
				}
				return m_TextSettingList.ToArray();
			}
		}
    }
}
