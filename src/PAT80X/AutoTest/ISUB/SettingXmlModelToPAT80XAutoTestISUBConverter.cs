/*
 * Converts an XML-model setting set named ISUB into an auto-test ISUB setting set, and returns
 * null for a null input or any other name. Only Limit and Time are accepted. A repeated name keeps
 * its last value, and a missing one keeps the base Init default.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.ISUB;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.ISUB
{
    class SettingXmlModelToPAT80XAutoTestISUBConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestISUBSettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "ISUB")
				return null;

            SettingSetPAT80XISUB result = new SettingSetPAT80XISUB();

            foreach (NumericSetting nset in settingSet.NumericSettings)
            {
                switch (nset.Name)
				{
				case "Limit":
                    result.Limit = (float)nset.BaseValue;
					break;
				case "Time":
                    // The cast to byte drops any fractional part, so 4.9 seconds becomes 4.
                    result.Time = (byte)nset.BaseValue;
					break;
				default:
                    throw new ArgumentOutOfRangeException("Bad manual ISUB numeric setting name! -> " + nset.Name);
                }
            }

            return result;
        }
    }
}
