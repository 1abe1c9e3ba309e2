/*
 * Finds the device language among the main settings records and turns it into a culture name,
 * which ArchiveDESC.DefaultNames uses to choose default description names.
 */
using System;

namespace FentaTro.Fullwypas.MIC10k1.MainSettings
{
    public class DeviceCulture
    {
        private const ushort m_LanguageSettingID = 18287;
        private enum Language
        {
            pol = 0,
            eng = 1,
            ger = 2,
            rus = 3
        }

        /// <summary>
        /// Every node must be an ArchiveSETGRecord, because each one is cast. Returns null for null
        /// input or when no record with the language ID and type ul holds a known code; if several
        /// records match, the last one wins.
        /// </summary>
        public static string GetName(Telbetor.Common.ITreeNode[] iSettingsTreeNodes)
        {
            string cultureName = null;
            ArchiveSETGRecord record;
            string text;
            Language language;
            if (iSettingsTreeNodes == null)
            {
                return cultureName;
            }
            foreach (Telbetor.Common.ITreeNode node in iSettingsTreeNodes)
            {
                record = (ArchiveSETGRecord)node;
                if ((record.ID == m_LanguageSettingID) && (record.Type == ArchiveSETGRecord.SETGRecordType.ul))
                {
                    // The 32-bit value is turned back into its four bytes and read as ASCII with
                    // trailing zeros removed. For example, bytes 'e','n','g',0 give "eng", which
                    // maps to en-GB.
                    text = (System.Text.Encoding.ASCII.GetString(BitConverter.GetBytes(record.Value)).TrimEnd('\0'));
                    try
                    {
                        language = (Language)Enum.Parse(typeof(Language), text);
                        switch (language)
                        {
                            case Language.eng:
                                cultureName = "en-GB";
                                break;
                            case Language.ger:
                                cultureName = "de-DE";
                                break;
                            case Language.pol:
                                cultureName = "pl-PL";
                                break;
                            case Language.rus:
                                cultureName = "ru-RU";
                                break;
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
            return cultureName;
        }
    }
}
