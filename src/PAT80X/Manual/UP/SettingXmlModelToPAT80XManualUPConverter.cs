/*
 * Builds a manual UP setting set from an XML model set named "UP", whose only accepted numeric
 * setting is Limit. Any other name throws ArgumentOutOfRangeException, and null or differently
 * named input yields null.
 */
using System;

using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.UP
{
    class SettingXmlModelToPAT80XManualUPConverter
    {
        public static ITreeNode ConvertXmlModelToManualUPSettings(FentaTro.SettingsXmlModel.SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "UP")
            {
                SettingSetPAT80XUP settingSetPAT80X = new SettingSetPAT80XUP();

                // An empty NumericSettings list still returns a set, with Limit at its constructor
                // default; a repeated Limit keeps its last value.
                foreach (FentaTro.SettingsXmlModel.NumericSetting numericSetting in settingSet.NumericSettings)
                {
                    switch (numericSetting.Name)
                    {
                        case "Limit":
                            settingSetPAT80X.Limit = numericSetting.BaseValue;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("Bad manual UP numeric setting name! -> " + numericSetting.Name);
                    }
                }

                return settingSetPAT80X;
            }

            return null;
        }
    }
}
