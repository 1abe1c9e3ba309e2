/*
 * Builds a manual IT setting set from an XML-model set named IT, copying Limit and Time, with Time
 * also setting the unlimited flag. An unknown numeric name throws, and a null or differently named
 * input returns null.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.IT
{
    class SettingXmlModelToPAT80XManualITConverter
    {
        public static ITreeNode ConvertXmlModelToManualITSettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "IT")
            {
                // Any setting absent from the XML keeps the new instance's starting value.
                SettingSetPAT80XIT l_SettingSetPAT80XIT = new SettingSetPAT80XIT();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit": l_SettingSetPAT80XIT.Limit = ns.BaseValue; break;
                        // Time is truncated to a byte. TimeUnlimited is true only when Flag.Value
                        // equals Flag.TrueValue, and a missing Flag throws NullReferenceException.
                        case "Time": l_SettingSetPAT80XIT.Time = (byte)ns.BaseValue; l_SettingSetPAT80XIT.TimeUnlimited = (ns.Flag.Value == ns.Flag.TrueValue); break;

                        // Any name other than Limit or Time aborts the conversion.
                        default: throw new ArgumentOutOfRangeException("Bad manual IT numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XIT;
            }

            return null;
        }
    }
}
