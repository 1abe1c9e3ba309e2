/*
 * Builds a manual IPE setting set from an XML-model set named IPE, copying Limit and Time, with
 * Time also setting the unlimited flag. Unknown numeric names throw, and a null or differently
 * named input returns null.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.IPE
{
    class SettingXmlModelToPAT80XManualIPEConverter
    {
        public static ITreeNode ConvertXmlModelToManualIPESettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "IPE")
            {
                // Settings missing from the XML keep the new instance's starting values.
                SettingSetPAT80XIPE l_SettingSetPAT80XIPE = new SettingSetPAT80XIPE();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit": l_SettingSetPAT80XIPE.Limit = ns.BaseValue; break;
                        // The byte cast drops any fraction, and TimeUnlimited is true only when
                        // the flag's Value string equals its TrueValue. Flag is read without a
                        // null check, so a Time setting with no flag throws
                        // NullReferenceException.
                        case "Time": l_SettingSetPAT80XIPE.Time = (byte)ns.BaseValue; l_SettingSetPAT80XIPE.TimeUnlimited = (ns.Flag.Value == ns.Flag.TrueValue); break;

                        // Any name other than Limit or Time aborts the conversion.
                        default: throw new ArgumentOutOfRangeException("Bad manual IPE numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XIPE;
            }

            return null;
        }
    }
}
