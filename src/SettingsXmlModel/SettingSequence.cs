/*
 * A named, ordered list of setting classes that forms one entry of a setting sequence set.
 */
using System.Collections.Generic;

namespace FentaTro.SettingsXmlModel
{
    public class SettingSequence
    {
        protected string m_Name;
        protected List<SettingClass> m_SettingClassList = new List<SettingClass>();

		public SettingSequence()
		{
            m_Name = "";
		}
				
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

        public void AddSettingCass(SettingClass settingClass)
        {
            m_SettingClassList.Add(settingClass);
        }

		/// <summary>
		/// Returns null when the list is empty, so callers must check before iterating; a non-empty
		/// list gives a new array copy on each call.
		/// </summary>
		public SettingClass[] SettingClasses
		{
			get
			{
				if (m_SettingClassList.Count == 0)
				{
					return null;
				}
				return m_SettingClassList.ToArray();
			}
		}
    }
}
