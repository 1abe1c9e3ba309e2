/*
 * Builds a manual ISUB setting set from an XML-model set named ISUB, copying Limit and Time, with
 * Time also setting the unlimited flag. An unknown numeric name throws, and a null or differently
 * named input returns null.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.ISUB
{
    class SettingXmlModelToPAT80XManualISUBConverter
    {
        public static ITreeNode ConvertXmlModelToManualISUBSettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "ISUB")
            {
                // Any setting absent from the XML keeps the new instance's starting value.
                SettingSetPAT80XISUB l_SettingSetPAT80XISUB = new SettingSetPAT80XISUB();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit": l_SettingSetPAT80XISUB.Limit = ns.BaseValue; break;
                        // Time is truncated to a byte, so 2.9 becomes 2. TimeUnlimited compares
                        // the flag's Value with its TrueValue, and Flag must not be null here.
                        case "Time": l_SettingSetPAT80XISUB.Time = (byte)ns.BaseValue; l_SettingSetPAT80XISUB.TimeUnlimited = (ns.Flag.Value == ns.Flag.TrueValue); break;

                        // Any other name aborts the whole conversion.
                        default: throw new ArgumentOutOfRangeException("Bad manual ISUB numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XISUB;
            }

            return null;
        }
    }
}
