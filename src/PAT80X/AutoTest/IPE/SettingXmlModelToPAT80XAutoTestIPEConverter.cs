/*
 * Converts an XML-model setting set named IPE into an auto-test IPE setting set, and returns null
 * for a null input or any other name. Limit is copied as a float and Time as a byte. A repeated
 * name keeps its last value, and a missing one keeps the base Init default.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.IPE;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.IPE
{
    class SettingXmlModelToPAT80XAutoTestIPEConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestIPESettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "IPE")
				return null;

            SettingSetPAT80XIPE result = new SettingSetPAT80XIPE();

            foreach (NumericSetting nset in settingSet.NumericSettings)
            {
                switch (nset.Name)
				{
				case "Limit":
                    result.Limit = (float)nset.BaseValue;
					break;
				case "Time":
                    result.Time = (byte)nset.BaseValue;
					break;
				default:
                    // An unknown name throws instead of being skipped.
                    throw new ArgumentOutOfRangeException("Bad manual IPE numeric setting name! -> " + nset.Name);
                }
            }

            return result;
        }
    }
}
