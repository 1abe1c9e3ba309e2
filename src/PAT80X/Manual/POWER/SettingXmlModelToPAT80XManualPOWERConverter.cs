/*
 * Builds a manual POWER setting set from an XML-model set named POWER. Only a Time setting is
 * accepted, and it sets both the time and the unlimited flag. Any other numeric name throws, and a
 * null or differently named input returns null.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.POWER
{
    class SettingXmlModelToPAT80XManualPOWERConverter
    {
        public static ITreeNode ConvertXmlModelToManualPOWERSettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "POWER")
            {
                SettingSetPAT80XPOWER l_SettingSetPAT80XPOWER = new SettingSetPAT80XPOWER();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        // The byte cast drops the fraction. The unlimited flag compares the flag's
                        // Value with its TrueValue, so Flag must be present.
                        case "Time": l_SettingSetPAT80XPOWER.Time = (byte)ns.BaseValue; l_SettingSetPAT80XPOWER.TimeUnlimited = (ns.Flag.Value == ns.Flag.TrueValue); break;

                        // A Limit setting, which other tests accept, is rejected here like any
                        // other name.
                        default: throw new ArgumentOutOfRangeException("Bad manual POWER numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XPOWER;
            }

            return null;
        }
    }
}
