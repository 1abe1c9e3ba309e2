/*
 * A named group of setting sets, kept in the order they are added; the parser adds each set when
 * it reaches that set's end tag.
 */
using System.Collections.Generic;

namespace FentaTro.SettingsXmlModel
{
    public class SettingClass
    {
        protected string m_Name;
        protected List<SettingSet> m_SettingSetList = new List<SettingSet>();

		public SettingClass()
		{
            m_Name = "";
		}
				
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		
		/// <summary>
		/// Returns null, not an empty array, when no set has been added; otherwise each call
		/// returns a fresh array copy.
		/// </summary>
		public SettingSet[] SettingSets
		{
			get
			{
				if (m_SettingSetList.Count == 0)
				{
					return null;
				}
				return m_SettingSetList.ToArray();
			}
		}

        public void AddSettingSet(SettingSet settingSet)
        {
            m_SettingSetList.Add(settingSet);
        }
    }
}
