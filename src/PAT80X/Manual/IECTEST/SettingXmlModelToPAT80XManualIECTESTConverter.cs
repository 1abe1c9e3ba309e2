/*
 * Builds a manual IECTEST setting set from an XML-model setting set by copying each named numeric
 * setting into the matching property. Returns null when the input is null or has a name other than
 * IECTEST, so a null result means the set did not match and is not a conversion error.
 */
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.IECTEST
{
    class SettingXmlModelToPAT80XManualIECTESTConverter
    {
        public static ITreeNode ConvertXmlModelToManualIECTESTSettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "IECTEST")
            {
                // Settings that do not appear in the XML keep whatever value a new instance starts
                // with.
                SettingSetPAT80XIECTEST l_SettingSetPAT80XIECTEST = new SettingSetPAT80XIECTEST();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit1": l_SettingSetPAT80XIECTEST.Limit1 = ns.BaseValue; break;
                        // The byte cast drops the fractional part, so a base value of 2.9 is
                        // stored as 2.
                        case "Time1": l_SettingSetPAT80XIECTEST.Time1 = (byte)ns.BaseValue; break;
                        case "Limit2": l_SettingSetPAT80XIECTEST.Limit2 = ns.BaseValue; break;
                        case "Time2": l_SettingSetPAT80XIECTEST.Time2 = (byte)ns.BaseValue; break;

                        // Any name outside the four listed throws, so one unknown setting aborts
                        // the whole conversion and no partly filled set is returned.
                        default: throw new ArgumentOutOfRangeException("Bad manual IECTEST numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XIECTEST;
            }

            return null;
        }
    }
}
