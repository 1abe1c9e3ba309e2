/*
 * Builds printer settings from an XML model set named "Printer configuration". Six logical
 * settings become the print flags and three text settings become the label strings, each matched
 * by exact display name. Null input or another name yields null. An unrecognised name in either
 * list throws ArgumentOutOfRangeException, so no partial set is returned.
 */
using System;

using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.PrinterConfig
{
    public class SettingXmlModelToPAT80XPrinterConfigConverter
    {
        public static SettingSetPAT80XPrinterConfig Convert(FentaTro.SettingsXmlModel.SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "Printer configuration")
            {
                SettingSetPAT80XPrinterConfig settingSetPAT80X = new SettingSetPAT80XPrinterConfig();

                // Settings absent from the model keep the new object's defaults: flags false and
                // labels a single space. A repeated name keeps its last value.
                foreach (LogicalSetting logicalSetting in settingSet.LogicalSettings)
                {
                    switch (logicalSetting.Name)
                    {
                        case "Print global result":
                            // Only the exact string "YES" turns a flag on; "yes", "Yes" or any
                            // other value gives false. The same rule applies to the five flags
                            // below.
                            settingSetPAT80X.PrintGlobalResult = (logicalSetting.Value == "YES");
                            break;

                        case "Print company name":
                            settingSetPAT80X.PrintCompanyName = (logicalSetting.Value == "YES");
                            break;

                        case "Print tel no":
                            settingSetPAT80X.PrintTelNo = (logicalSetting.Value == "YES");
                            break;

                        case "Print test date":
                            settingSetPAT80X.PrintTestDate = (logicalSetting.Value == "YES");
                            break;

                        case "Print barcode":
                            settingSetPAT80X.PrintBarCode = (logicalSetting.Value == "YES");
                            break;

                        case "Print PAT serial number":
                            settingSetPAT80X.PrintPATSerialNumber = (logicalSetting.Value == "YES");
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("Bad meter configuration logical setting name! -> " + logicalSetting.Name);
                    }
                }

                // Text settings are handled after all logical ones, but the two lists are
                // independent, so the order has no effect.
                foreach (TextSetting textSetting in settingSet.TextSettings)
                {
                    switch (textSetting.Name)
                    {
                        case "Company name line 1":
                            // The text is copied as is; the text setting's min and max lengths
                            // aren't applied here.
                            settingSetPAT80X.LabelCompanyName_Line_1 = textSetting.Text;
                            break;

                        case "Company name line 2":
                            settingSetPAT80X.LabelCompanyName_Line_2 = textSetting.Text;
                            break;

                        case "Tel no": 
                            settingSetPAT80X.LabelTelNo = textSetting.Text;
                            break;

                        default:
                            throw new ArgumentOutOfRangeException("Bad meter configuration text setting name! -> " + textSetting.Name);
                    }
                }

                return settingSetPAT80X;
            }

            return null;
        }
    }
}
