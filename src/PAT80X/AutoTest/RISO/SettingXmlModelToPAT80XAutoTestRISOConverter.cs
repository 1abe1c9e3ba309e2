/*
 * Converts an XML-model setting set named RISO into an auto-test RISO setting set, and returns
 * null for a null input or any other name. Limit, Time and Unom are applied in order by name, and
 * any other name throws.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.RISO;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.RISO
{
    class SettingXmlModelToPAT80XAutoTestRISOConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestRISOSettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "RISO")
				return null;
            
            SettingSetPAT80XRISO result = new SettingSetPAT80XRISO();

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
				case "Unom":
                    // Goes through the Unom setter, which stores 100 for anything except 100, 250
                    // or 500. For example, 300 becomes 100 without an error.
                    result.Unom = (float)nset.BaseValue;
					break;
				default:
                    throw new ArgumentOutOfRangeException("Bad manual RISO numeric setting name! -> " + nset.Name);
                }
            }

            return result;
        }
    }
}
