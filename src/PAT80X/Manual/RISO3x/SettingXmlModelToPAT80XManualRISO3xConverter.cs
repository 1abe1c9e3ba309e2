/*
 * Builds a manual RISO3x setting set from an XML model set named "RISO3x", which carries three
 * limit/time pairs (LnPe, LnS and PeS) plus Unom. Each limit and Unom are copied straight from
 * BaseValue. Each time is cast to a byte and also takes its unlimited flag from the setting's
 * Flag. Null input or another name yields null, and an unknown numeric name throws.
 */
using System;

using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.RISO3x
{
    class SettingXmlModelToPAT80XManualRISO3xConverter
    {
        public static ITreeNode ConvertXmlModelToManualRISO3xSettings(FentaTro.SettingsXmlModel.SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "RISO3x")
            {
                SettingSetPAT80XRISO3x settingSetPAT80X = new SettingSetPAT80XRISO3x();

                // Names may come in any order; a missing name leaves the new set's default, and a
                // repeated one keeps its last value.
                foreach (FentaTro.SettingsXmlModel.NumericSetting numericSetting in settingSet.NumericSettings)
                {
                    switch (numericSetting.Name)
                    {
                        case "LimitLnPe":
                            settingSetPAT80X.LimitLnPe = numericSetting.BaseValue;
                            break;

                        case "TimeLnPe":
                            // Each time fits one byte, so BaseValue must lie in 0–255 for the cast
                            // to preserve it. The same rule holds for TimeLnS and TimePeS below.
                            settingSetPAT80X.TimeLnPe = (Byte)numericSetting.BaseValue;
                            // Unlimited only when Flag.Value equals Flag.TrueValue; each pair's
                            // flag is set only by its own time entry.
                            settingSetPAT80X.TimeLnPeUnlimited = numericSetting.Flag.Value == numericSetting.Flag.TrueValue;
                            break;

                        case "LimitLnS":
                            settingSetPAT80X.LimitLnS = numericSetting.BaseValue;
                            break;

                        case "TimeLnS":
                            settingSetPAT80X.TimeLnS = (Byte)numericSetting.BaseValue;
                            settingSetPAT80X.TimeLnSUnlimited = numericSetting.Flag.Value == numericSetting.Flag.TrueValue;
                            break;

                        case "LimitPeS":
                            settingSetPAT80X.LimitPeS = numericSetting.BaseValue;
                            break;

                        case "TimePeS":
                            settingSetPAT80X.TimePeS = (Byte)numericSetting.BaseValue;
                            settingSetPAT80X.TimePeSUnlimited = numericSetting.Flag.Value == numericSetting.Flag.TrueValue;
                            break;

                        // Unom has no time or flag; only its value is copied.
                        case "Unom":
                            settingSetPAT80X.Unom = numericSetting.BaseValue;
                            break;

                        default:
                            // One unrecognised name aborts the whole conversion, so no partly
                            // filled set is returned.
                            throw new ArgumentOutOfRangeException("Bad manual RISO3x numeric setting name! -> " + numericSetting.Name);
                    }
                }

                return settingSetPAT80X;
            }

            // Null here means the input was null or named something other than RISO3x.
            return null;
        }
    }
}
