/*
 * Converts an XML-model setting set named POWER into an auto-test POWER setting set, and returns
 * null for a null input or any other name. POWER has no limit, so Time is the only accepted name,
 * and even a setting named Limit throws.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.POWER;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.POWER
{
    class SettingXmlModelToPAT80XAutoTestPOWERConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestPOWERSettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "POWER")
				return null;
            
            SettingSetPAT80XPOWER result = new SettingSetPAT80XPOWER();

            foreach (NumericSetting nset in settingSet.NumericSettings)
            {
                switch (nset.Name)
				{
				case "Time":
                    // Without a Time entry the value stays at the base Init minimum.
                    result.Time = (byte)nset.BaseValue;
					break;
				default:
                    throw new ArgumentOutOfRangeException("Bad manual POWER numeric setting name! -> " + nset.Name);
                }
            }

            return result;
        }
    }
}
