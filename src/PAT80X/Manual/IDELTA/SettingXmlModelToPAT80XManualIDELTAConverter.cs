/*
 * Builds a manual IDELTA setting set from an XML setting set named "IDELTA". It copies Limit and
 * Time, with Time cast to byte and Time's flag deciding TimeUnlimited. Any other numeric setting
 * name throws, and a null or differently named set gives null.
 */
using System;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
namespace FentaTro.PAT80X.Manual.IDELTA
{
	internal class SettingXmlModelToPAT80XManualIDELTAConverter
	{
		public static ITreeNode ConvertXmlModelToManualIDELTASettings(SettingSet settingSet)
		{
			if (settingSet != null && settingSet.Name == "IDELTA")
			{
				SettingSetPAT80XIDELTA settingSetPAT80XIDELTA = new SettingSetPAT80XIDELTA();
				foreach (NumericSetting numericSetting in settingSet.NumericSettings)
				{
					switch (numericSetting.Name)
					{
					case "Limit":
						settingSetPAT80XIDELTA.Limit = numericSetting.BaseValue;
						continue;
					case "Time":
						settingSetPAT80XIDELTA.Time = (byte)numericSetting.BaseValue;
						settingSetPAT80XIDELTA.TimeUnlimited = numericSetting.Flag.Value == numericSetting.Flag.TrueValue;
						continue;
					}
					throw new ArgumentOutOfRangeException("Bad manual IDELTA numeric setting name! -> " + numericSetting.Name);
				}
				return settingSetPAT80XIDELTA;
			}
			return null;
		}
	}
}
