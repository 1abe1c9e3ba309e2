/*
 * Converts an XML-model setting set named IT into an auto-test IT setting set, and returns null
 * for a null input or any other name. Limit and Time are applied in order by name. Names missing
 * from the model keep the base Init defaults.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.IT;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.IT
{
    class SettingXmlModelToPAT80XAutoTestITConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestITSettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "IT")
				return null;

            SettingSetPAT80XIT result = new SettingSetPAT80XIT();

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
					// Any other name aborts the conversion.
					throw new ArgumentOutOfRangeException("Bad manual IT numeric setting name! -> " + nset.Name);
				}
            }

            return result;
        }
    }
}
