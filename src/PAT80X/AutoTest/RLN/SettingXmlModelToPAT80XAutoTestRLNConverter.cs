/*
 * Builds an RLN node from an XML setting set named exactly "RLN", without reading any of its
 * contents. A null set or any other name yields null.
 */
using Telbetor.Common;
using FentaTro.SettingsXmlModel;

namespace FentaTro.PAT80X.AutoTest.RLN
{
    internal class SettingXmlModelToPAT80XAutoTestRLNConverter
    {
        public static ITreeNode ConvertXmlModelToAutoTestRLNSettings(SettingSet settingSet)
        {
            if (settingSet != null && settingSet.Name == "RLN")
            {
                SettingSetPAT80XRLN RLNSettings = new SettingSetPAT80XRLN();                

                return RLNSettings;
            }
            return null;
        }
    }
}
