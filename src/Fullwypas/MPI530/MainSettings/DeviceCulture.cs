/*
 * Works out a .NET culture name from the device's language setting. GetName scans the settings
 * records for the language ID with type ul, reads the value's four bytes as ASCII, strips trailing
 * zero bytes and maps the resulting three-letter code to a culture such as "en-GB". The result is
 * null when the input is null or when no record matches.
 */
namespace FentaTro.Fullwypas.MPI530.MainSettings
{
    using System;

    public class DeviceCulture
    {
        /// <summary>
        /// Member names must equal the stored codes exactly, because they are matched by a
        /// case-sensitive Enum.Parse.
        /// </summary>
        private enum Language
        {
            pol, eng, ger, rus, dut, swe, tur, spa, cze, gre, rom
        }

        // setting ID of Language setting
        private const UInt16 m_LanguageSettingID = 0x476F;

        public static string GetName(Telbetor.Common.ITreeNode[] iSettingsTreeNodes)
        {
            string cultureName = null;
            if (iSettingsTreeNodes == null)
            {
                return cultureName;
            }
            foreach (Telbetor.Common.ITreeNode iNode in iSettingsTreeNodes)
            {
                // Every node must be an ArchiveSETGRecord; any other node type makes this cast
                // throw InvalidCastException.
                ArchiveSETGRecord record = (ArchiveSETGRecord)iNode;
                if (record.ID == m_LanguageSettingID && record.Type == ArchiveSETGRecord.SETGRecordType.ul)
                {
                    // BitConverter emits the value in machine byte order, so on little-endian
                    // hardware a value whose low three bytes are 'e','n','g' and whose top byte is
                    // zero decodes to "eng\0".
                    string languageName = System.Text.Encoding.ASCII.GetString(BitConverter.GetBytes(record.Value));
                    string trimmedLanguageName = languageName.TrimEnd('\0');
                    try
                    {
                        // An unknown code throws here and is swallowed, leaving cultureName as it
                        // was. When several language records match, the last one that maps wins.
                        Language language = (Language)Enum.Parse(typeof(Language), trimmedLanguageName);
                        switch (language)
                        {
                            case Language.cze:
                                cultureName = "cs-CZ";
                                break;
                            case Language.dut:
                                cultureName = "nl-NL";
                                break;
                            case Language.eng:
                                cultureName = "en-GB";
                                break;
                            case Language.ger:
                                cultureName = "de-DE";
                                break;
                            case Language.gre:
                                cultureName = "el-GR";
                                break;
                            case Language.pol:
                                cultureName = "pl-PL";
                                break;
                            case Language.rom:
                                cultureName = "ro-RO";
                                break;
                            case Language.rus:
                                cultureName = "ru-RU";
                                break;
                            case Language.spa:
                                cultureName = "es-ES";
                                break;
                            case Language.swe:
                                cultureName = "sv-SE";
                                break;
                            case Language.tur:
                                cultureName = "tr-TR";
                                break;
                            default:
                                break;
                        }
                    }
                    catch (Exception) { }
                }
            }
            return cultureName;
        }
    }
}
