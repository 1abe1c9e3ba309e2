/*
 * Builds a manual RISO setting set from an XML-model set named RISO, copying Limit, Unom, and Time
 * with its unlimited flag. An unknown numeric name throws, and a null or differently named input
 * returns null.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Common.RPE;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.Manual.RISO
{
    class SettingXmlModelToPAT80XManualRISOConverter
    {
        public static ITreeNode ConvertXmlModelToManualRISOSettings(SettingSet settingSet)
        {
            // from Xml model to Manual setting set instance
            if (settingSet != null && settingSet.Name == "RISO")
            {
                // Settings absent from the XML keep the new instance's starting values.
                SettingSetPAT80XRISO l_SettingSetPAT80XRISO = new SettingSetPAT80XRISO();

                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        case "Limit": l_SettingSetPAT80XRISO.Limit = ns.BaseValue; break;
                        // Time is truncated to a byte, so 2.9 becomes 2. TimeUnlimited needs a
                        // non-null Flag whose Value equals its TrueValue.
                        case "Time": l_SettingSetPAT80XRISO.Time = (byte)ns.BaseValue; l_SettingSetPAT80XRISO.TimeUnlimited = (ns.Flag.Value == ns.Flag.TrueValue); break;
                        // Unom is copied as a float without a range check here.
                        case "Unom": l_SettingSetPAT80XRISO.Unom = ns.BaseValue; break;

                        default: throw new ArgumentOutOfRangeException("Bad manual RISO numeric setting name! -> " + ns.Name);
                    }
                }

                return l_SettingSetPAT80XRISO;
            }

            return null;
        }
    }
}
