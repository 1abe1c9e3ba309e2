/*
 * Converts an XML-model setting set named IDELTA into an auto-test IDELTA setting set, and returns
 * null for a null input or any other name. Numeric settings are applied in order, so a repeated
 * name keeps its last value, and an absent one keeps the default from the base Init.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest.IDELTA;
using FentaTro.SettingsXmlModel;
using System;

namespace FentaTro.PAT80X.AutoTest.IDELTA
{
    class SettingXmlModelToPAT80XAutoTestIDELTAConverter
    {
        static public ITreeNode ConvertXmlModelToAutoTestIDELTASettings(SettingSet settingSet)
        {
            if (settingSet == null)
                return null;
			if(settingSet.Name != "IDELTA")
				return null;

            SettingSetPAT80XIDELTA result = new SettingSetPAT80XIDELTA();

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
					// Any other name aborts the whole conversion, so no partly filled set is
					// returned.
					throw new ArgumentOutOfRangeException("Bad manual IDELTA numeric setting name! -> " + nset.Name);
				}
            }

            return result;
        }
    }
}
