/*
 * Converts an XML-model set named Meter configuration into a SettingSetPAT80XMeterConfig. Logical
 * settings are read first, then numeric ones. Each recognised name sets one property, and any
 * unknown name throws and abandons the conversion. A null or differently named input returns null.
 */
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
using System;
using System.Linq;

namespace FentaTro.PAT80X.MeterConfig
{
    public class SettingXmlModelToPAT80XMeterConfigConverter
    {
        public static SettingSetPAT80XMeterConfig Convert(SettingSet settingSet)
        {
            // from Xml model to configuration setting set instance
            if (settingSet != null && settingSet.Name == "Meter configuration")
            {
                // Settings absent from the XML keep the constructor defaults of 0.2, 220, false
                // and false.
                SettingSetPAT80XMeterConfig l_settingSetPAT80XMeterConfig = new SettingSetPAT80XMeterConfig();

                foreach (LogicalSetting ls in settingSet.LogicalSettings)
                {
                    switch (ls.Name)
                    {
                        // The string comparison is exact and case-sensitive, so any value other
                        // than Enabled, including enabled, turns the printer off.
                        case "Printer": l_settingSetPAT80XMeterConfig.PrinterEnabled = (ls.Value == "Enabled"); break;
                        // Likewise, only the exact value Required sets the flag, and anything else
                        // clears it.
                        case "Barcode reader": l_settingSetPAT80XMeterConfig.BarCodeRequired = (ls.Value == "Required"); break;

                        default: throw new ArgumentOutOfRangeException("Bad meter configuration logical setting name! -> " + ls.Name);
                    }
                }
                foreach (NumericSetting ns in settingSet.NumericSettings)
                {
                    switch (ns.Name)
                    {
                        // These values go through the validating setters, so an IEC current of 5
                        // or a Un of 210 throws ArgumentOutOfRangeException from the setting set,
                        // not from this switch.
                        case "IEC Test current": l_settingSetPAT80XMeterConfig.IECTestCurrent = ns.BaseValue; break;
                        case "Un": l_settingSetPAT80XMeterConfig.Un = ns.BaseValue; break;

                        default: throw new ArgumentOutOfRangeException("Bad meter configuration numeric setting name! -> " + ns.Name);
                    }
                }

                return l_settingSetPAT80XMeterConfig;
            }

            return null;
        }
    }
}
