/*
 * Builds a manual UR setting set from an XML model set named "UR", accepting only a Limit numeric
 * setting. Null or differently named input yields null, and any other name throws
 * ArgumentOutOfRangeException.
 */
using System;

using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.UR
{
    class SettingXmlModelToPAT80XManualURConverter
    {
        public static ITreeNode ConvertXmlModelToManualURSettings(FentaTro.SettingsXmlModel.SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "UR")
            {
                SettingSetPAT80XUR settingSetPAT80X = new SettingSetPAT80XUR();

                // Unlike the auto-test UR converter, a Time entry here is rejected by the default
                // branch. A missing Limit leaves the constructor default.
                foreach (FentaTro.SettingsXmlModel.NumericSetting numericSetting in settingSet.NumericSettings)
                {
                    switch (numericSetting.Name)
                    {
                        case "Limit":
                            settingSetPAT80X.Limit = numericSetting.BaseValue;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("Bad manual UR numeric setting name! -> " + numericSetting.Name);
                    }
                }

                return settingSetPAT80X;
            }

            return null;
        }
    }
}
