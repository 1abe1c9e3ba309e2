/*
 * The root of the sequence tree: a named list of setting sequences, kept in the order they are
 * added.
 */
using System.Collections.Generic;

namespace FentaTro.SettingsXmlModel
{
    public class SettingSequenceSet
    {
        protected string m_Name;
        protected List<SettingSequence> m_SettingSequenceList = new List<SettingSequence>();

        public SettingSequenceSet()
		{
            m_Name = "";
		}
				
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

        /// <summary>
        /// Duplicates and null entries are stored as given; no check is made.
        /// </summary>
        public void AddSettingSequence(SettingSequence settingSequence)
        {
            m_SettingSequenceList.Add(settingSequence);
        }

		/// <summary>
		/// Returns null for an empty list, otherwise a new array.
		/// </summary>
		public SettingSequence[] SettingSequences
		{
			get
			{
				if (m_SettingSequenceList.Count == 0)
				{
					return null;
				}
				return m_SettingSequenceList.ToArray();
			}
		}
    }
}
