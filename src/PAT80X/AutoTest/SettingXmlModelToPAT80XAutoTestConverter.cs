using System;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;
namespace FentaTro.PAT80X.AutoTest
{
	public class SettingXmlModelToPAT80XAutoTestConverter
	{
		public static TreeNode Convert(SettingSequenceSet settingSequenceSet)
		{
			if (settingSequenceSet != null && settingSequenceSet.Name == "AutoTest settings")
			{
				int num = 0;
				TreeNode treeNode = new TreeNode(null, "AutoTest settings");
				SettingSequence[] settingSequences = settingSequenceSet.SettingSequences;
				foreach (SettingSequence settingSequence in settingSequences)
				{
					TreeNode treeNode2 = new TreeNode(null, settingSequence.Name);
					if (settingSequence.SettingClasses != null)
					{
						int num2 = 0;
						SettingClass[] settingClasses = settingSequence.SettingClasses;
						foreach (SettingClass settingClass in settingClasses)
						{
							if (settingClass == null || settingClass.SettingSets == null)
							{
								continue;
							}
							TreeNode treeNode3 = new TreeNode(null, settingClass.Name);
							int num3 = 0;
							SettingSet[] settingSets = settingClass.SettingSets;
							foreach (SettingSet settingSet in settingSets)
							{
								if (settingSet == null)
								{
									continue;
								}
								ActivableTreeNode activableTreeNode = null;
								string name;
								switch (name = settingSet.Name)
								{
								case "RLN":
									activableTreeNode = (ActivableTreeNode)(object)RLN.SettingXmlModelToPAT80XAutoTestRLNConverter.ConvertXmlModelToAutoTestRLNSettings(settingSet);
									num3 = 0;
									break;
								case "RPE":
									activableTreeNode = (ActivableTreeNode)(object)RPE.SettingXmlModelToPAT80XAutoTestRPEConverter.ConvertXmlModelToAutoTestRPESettings(settingSet);
									num3 = 1;
									break;
								case "RISO":
									activableTreeNode = (ActivableTreeNode)(object)RISO.SettingXmlModelToPAT80XAutoTestRISOConverter.ConvertXmlModelToAutoTestRISOSettings(settingSet);
									num3 = 2;
									break;
								case "RISO3x":
									activableTreeNode = (ActivableTreeNode)(object)RISO3x.SettingXmlModelToPAT80XAutoTestRISO3xConverter.ConvertXmlModelToAutoTestRISO3xSettings(settingSet);
									num3 = 3;
									break;
								case "ISUB":
									activableTreeNode = (ActivableTreeNode)(object)ISUB.SettingXmlModelToPAT80XAutoTestISUBConverter.ConvertXmlModelToAutoTestISUBSettings(settingSet);
									num3 = 4;
									break;
								case "IPE":
									activableTreeNode = (ActivableTreeNode)(object)IPE.SettingXmlModelToPAT80XAutoTestIPEConverter.ConvertXmlModelToAutoTestIPESettings(settingSet);
									num3 = 5;
									break;
								case "IDELTA":
									activableTreeNode = (ActivableTreeNode)(object)IDELTA.SettingXmlModelToPAT80XAutoTestIDELTAConverter.ConvertXmlModelToAutoTestIDELTASettings(settingSet);
									num3 = 6;
									break;
								case "IT":
									activableTreeNode = (ActivableTreeNode)(object)IT.SettingXmlModelToPAT80XAutoTestITConverter.ConvertXmlModelToAutoTestITSettings(settingSet);
									num3 = 7;
									break;
								case "IL":
									activableTreeNode = (ActivableTreeNode)(object)IL.SettingXmlModelToPAT80XAutoTestILConverter.ConvertXmlModelToAutoTestILSettings(settingSet);
									num3 = 8;
									break;
								case "IP":
									activableTreeNode = (ActivableTreeNode)(object)IP.SettingXmlModelToPAT80XAutoTestIPConverter.ConvertXmlModelToAutoTestIPSettings(settingSet);
									num3 = 9;
									break;
								case "UR":
									activableTreeNode = (ActivableTreeNode)(object)UR.SettingXmlModelToPAT80XAutoTestURConverter.ConvertXmlModelToAutoTestURSettings(settingSet);
									num3 = 10;
									break;
								case "UP":
									activableTreeNode = (ActivableTreeNode)(object)UP.SettingXmlModelToPAT80XAutoTestUPConverter.ConvertXmlModelToAutoTestUPSettings(settingSet);
									num3 = 11;
									break;
								case "POWER":
									activableTreeNode = (ActivableTreeNode)(object)POWER.SettingXmlModelToPAT80XAutoTestPOWERConverter.ConvertXmlModelToAutoTestPOWERSettings(settingSet);
									num3 = 12;
									break;
								}
								if (activableTreeNode != null)
								{
									if (settingSet.Flag != null)
									{
										activableTreeNode.Active = settingSet.Flag.Value == settingSet.Flag.TrueValue;
									}
									treeNode3.SetChild(num3, activableTreeNode);
								}
							}
							treeNode2.SetChild(num2, treeNode3);
							num2++;
						}
					}
					treeNode.SetChild(num, treeNode2);
					num++;
				}
				return treeNode;
			}
			return null;
		}
	}
}
