/*
 * Turns an XML setting set named "IP" into manual IP settings, taking Limit, Time and the Time
 * entry's unlimited flag. A null set or another name yields null, and an unknown entry name
 * throws. Entries are applied in order, so a repeated name overwrites the earlier value.
 */
using System;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual.IP
{
    internal class SettingXmlModelToPAT80XManualIPConverter
    {
        public static ITreeNode ConvertXmlModelToManualIPSettings(SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "IP")
            {
                SettingSetPAT80XIP IPSettings = new SettingSetPAT80XIP();

                foreach (NumericSetting numSetting in settingSet.NumericSettings)
                {
                    switch (numSetting.Name)
                    {
                        //Задание предела
                        case "Limit":
                            IPSettings.Limit = numSetting.BaseValue;
                            break;
                        //Задание времени работы
                        case "Time":
                            IPSettings.Time = (byte)numSetting.BaseValue;
                            // TimeUnlimited is true only when the flag's current Value equals its
                            // TrueValue. A Time entry must carry a Flag, since it is dereferenced
                            // here.
                            IPSettings.TimeUnlimited =
                                (numSetting.Flag.Value == numSetting.Flag.TrueValue);
                            break;
                        default:
                            throw new ArgumentOutOfRangeException(
                                "Bad manual IP numeric setting name! -> "
                                + numSetting.Name);
                    }
                }

                return IPSettings;
            }
            return null;
        }
    }
}
