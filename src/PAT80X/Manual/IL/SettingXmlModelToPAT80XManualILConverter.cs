/*
 * Builds a manual IL setting set from an XML model set named "IL". Limit is copied as is, while
 * Time sets both a byte value and an unlimited flag taken from the setting's Flag. Null input or
 * another name yields null, and an unknown numeric name throws ArgumentOutOfRangeException.
 */
using System;

using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.IL
{
    class SettingXmlModelToPAT80XManualILConverter
    {
        public static ITreeNode ConvertXmlModelToManualILSettings(FentaTro.SettingsXmlModel.SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "IL")
            {
                SettingSetPAT80XIL settingSetPAT80X = new SettingSetPAT80XIL();

                // A name given twice keeps its last value, and a missing one keeps the default of
                // the new set.
                foreach (FentaTro.SettingsXmlModel.NumericSetting numericSetting in settingSet.NumericSettings)
                {
                    switch (numericSetting.Name)
                    {
                        case "Limit":
                            settingSetPAT80X.Limit = numericSetting.BaseValue;
                            break;

                        case "Time":
                            // The cast keeps BaseValue only while it lies in 0–255.
                            settingSetPAT80X.Time = (Byte)numericSetting.BaseValue;
                            // TimeUnlimited is true only when Flag.Value equals Flag.TrueValue,
                            // and it is touched only by a Time entry.
                            settingSetPAT80X.TimeUnlimited = numericSetting.Flag.Value == numericSetting.Flag.TrueValue;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("Bad manual IL numeric setting name! -> " + numericSetting.Name);
                    }
                }

                return settingSetPAT80X;
            }

            return null;
        }
    }
}
