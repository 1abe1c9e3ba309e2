/*
 * Turns an XML setting set named "UP" into auto-test UP settings by copying its Limit and Time
 * numeric values. A null set or any other name yields null.
 */
using System;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.AutoTest.UP
{
    internal class SettingXmlModelToPAT80XAutoTestUPConverter
    {
        public static ITreeNode ConvertXmlModelToAutoTestUPSettings(SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "UP")
            {
                SettingSetPAT80XUP UPSettings = new SettingSetPAT80XUP();

                // Entries are applied in order, so a repeated name keeps the last value. An empty
                // list leaves the constructor defaults.
                foreach (NumericSetting numSetting in settingSet.NumericSettings)
                {
                    switch (numSetting.Name)
                    {
                        //Задание предела
                        case "Limit":
                            UPSettings.Limit = numSetting.BaseValue;
                            break;
                        case "Time":
                            // Narrowed to a byte with a cast, so only values from 0 to 255 carry
                            // over unchanged.
                            UPSettings.Time = (byte)numSetting.BaseValue;
                            break;
                        // Any other entry name aborts the whole conversion.
                        default:
                            throw new ArgumentOutOfRangeException(
                                "Bad manual UP numeric setting name! -> "
                                + numSetting.Name);
                    }
                }

                return UPSettings;
            }

            return null;
        }
    }
}
