/*
 * Builds the manual-settings tree from the XML class named "Manual settings". Each setting set
 * goes to the converter for its name, and the result is placed at a fixed child index under one
 * root node. The switch gives each kind its own slot, from 0 for RPE to 12 for IECTEST, whatever
 * order the sets have in the XML. A null class or any other class name returns null.
 */
using System;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.Manual
{
    public class SettingXmlModelToPAT80XManualConverter
    {
        public static TreeNode Convert(SettingClass settingClass)
        {
            // The class name must match exactly, including case.
            if (settingClass != null && settingClass.Name == "Manual settings")
            {
                // The root has no parent and takes the class name as its own.
                TreeNode manualSettings = new TreeNode(null, settingClass.Name);
                //Обход SettingSet'ов в settingClass'е
                foreach (SettingSet settingSet in settingClass.SettingSets)
                {
                    // Names without a case fall through, since there is no default, so unknown
                    // sets are skipped rather than rejected.
                    switch (settingSet.Name)
                    {
                        // Each case passes the set on unchanged. The sub-converter checks the name
                        // again, and whatever it returns, null included, goes to SetChild.
                        case "RPE":
                            manualSettings.SetChild(0,
                                RPE.SettingXmlModelToPAT80XManualRPEConverter.
                                ConvertXmlModelToManualRPESettings(settingSet));
                            break;
                        case "RISO":
                            manualSettings.SetChild(1,
                                RISO.SettingXmlModelToPAT80XManualRISOConverter.
                                ConvertXmlModelToManualRISOSettings(settingSet));
                            break;
                        case "RISO3x":
                            manualSettings.SetChild(2,
                                RISO3x.SettingXmlModelToPAT80XManualRISO3xConverter.
                                ConvertXmlModelToManualRISO3xSettings(settingSet));
                            break;
                        case "ISUB":
                            manualSettings.SetChild(3,
                                ISUB.SettingXmlModelToPAT80XManualISUBConverter.
                                ConvertXmlModelToManualISUBSettings(settingSet));
                            break;
                        case "IPE":
                            manualSettings.SetChild(4,
                                IPE.SettingXmlModelToPAT80XManualIPEConverter.
                                ConvertXmlModelToManualIPESettings(settingSet));
                            break;
                        case "IDELTA":
                            manualSettings.SetChild(5,
                                IDELTA.SettingXmlModelToPAT80XManualIDELTAConverter.
                                ConvertXmlModelToManualIDELTASettings(settingSet));
                            break;
                        case "IT":
                            manualSettings.SetChild(6,
                                IT.SettingXmlModelToPAT80XManualITConverter.
                                ConvertXmlModelToManualITSettings(settingSet));
                            break;
                        case "IL":
                            manualSettings.SetChild(7,
                                IL.SettingXmlModelToPAT80XManualILConverter.
                                ConvertXmlModelToManualILSettings(settingSet));
                            break;
                        // IP goes to slot 8. Its converter throws on an unknown numeric entry
                        // name, which aborts this whole conversion.
                        case "IP":
                            manualSettings.SetChild(8,
                                IP.SettingXmlModelToPAT80XManualIPConverter.
                                ConvertXmlModelToManualIPSettings(settingSet));
                            break;
                        case "UR":
                            manualSettings.SetChild(9,
                                UR.SettingXmlModelToPAT80XManualURConverter.
                                ConvertXmlModelToManualURSettings(settingSet));
                            break;
                        case "UP":
                            manualSettings.SetChild(10,
                                UP.SettingXmlModelToPAT80XManualUPConverter.
                                ConvertXmlModelToManualUPSettings(settingSet));
                            break;
                        // A new kind of set needs its own case here, or it is skipped.
                        case "POWER":
                            manualSettings.SetChild(11,
                               POWER.SettingXmlModelToPAT80XManualPOWERConverter.
                               ConvertXmlModelToManualPOWERSettings(settingSet));
                            break;
                        case "IECTEST":
                            manualSettings.SetChild(12,
                                IECTEST.SettingXmlModelToPAT80XManualIECTESTConverter.
                                ConvertXmlModelToManualIECTESTSettings(settingSet));
                            break;

                    }
                }
                // Returned even when no set matched, in which case SetChild was never called.
                return manualSettings;
            }
            return null;
        }
    }
}
