/*
 * Converts the XML settings model into the AutoTest tree that
 * SettingFetcherStorerPAT80XAutoTest.StoreSettings writes, with a root named "AutoTest settings"
 * holding sequences, their classes and the classes' setting sets. Sequences and classes take their
 * positions from their order in the model. Each set is placed by its name at the slot the device's
 * set tables use, and the set-specific converters do the per-set conversion. A null input or any
 * other root name gives null.
 */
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
				int sequenceIndex = 0;
				TreeNode autoTestSettings = new TreeNode(null, "AutoTest settings");
				// sequenceIndex advances for every sequence, even one without classes, so
				// positions follow the XML order.
				foreach (SettingSequence settingSequence in settingSequenceSet.SettingSequences)
				{
					TreeNode sequenceNode = new TreeNode(null, settingSequence.Name);
					if (settingSequence.SettingClasses != null)
					{
						int classIndex = 0;
						foreach (SettingClass settingClass in settingSequence.SettingClasses)
						{
							// Skipped classes do not advance classIndex, so later classes move up
							// into the freed slot.
							if (settingClass == null || settingClass.SettingSets == null)
							{
								continue;
							}
							TreeNode classNode = new TreeNode(null, settingClass.Name);
							int settingSetIndex = 0;
							foreach (SettingSet settingSet in settingClass.SettingSets)
							{
								if (settingSet == null)
								{
									continue;
								}
								ActivableTreeNode activableTreeNode = null;
								// The name picks both the converter and the fixed slot, from RLN
								// at 0 to POWER at 12. An unrecognised name leaves the node null,
								// so the set is dropped.
								switch (settingSet.Name)
								{
								case "RLN":
									activableTreeNode = (ActivableTreeNode)RLN.SettingXmlModelToPAT80XAutoTestRLNConverter.ConvertXmlModelToAutoTestRLNSettings(settingSet);
									settingSetIndex = 0;
									break;
								case "RPE":
									activableTreeNode = (ActivableTreeNode)RPE.SettingXmlModelToPAT80XAutoTestRPEConverter.ConvertXmlModelToAutoTestRPESettings(settingSet);
									settingSetIndex = 1;
									break;
								case "RISO":
									activableTreeNode = (ActivableTreeNode)RISO.SettingXmlModelToPAT80XAutoTestRISOConverter.ConvertXmlModelToAutoTestRISOSettings(settingSet);
									settingSetIndex = 2;
									break;
								case "RISO3x":
									activableTreeNode = (ActivableTreeNode)RISO3x.SettingXmlModelToPAT80XAutoTestRISO3xConverter.ConvertXmlModelToAutoTestRISO3xSettings(settingSet);
									settingSetIndex = 3;
									break;
								case "ISUB":
									activableTreeNode = (ActivableTreeNode)ISUB.SettingXmlModelToPAT80XAutoTestISUBConverter.ConvertXmlModelToAutoTestISUBSettings(settingSet);
									settingSetIndex = 4;
									break;
								case "IPE":
									activableTreeNode = (ActivableTreeNode)IPE.SettingXmlModelToPAT80XAutoTestIPEConverter.ConvertXmlModelToAutoTestIPESettings(settingSet);
									settingSetIndex = 5;
									break;
								case "IDELTA":
									activableTreeNode = (ActivableTreeNode)IDELTA.SettingXmlModelToPAT80XAutoTestIDELTAConverter.ConvertXmlModelToAutoTestIDELTASettings(settingSet);
									settingSetIndex = 6;
									break;
								case "IT":
									activableTreeNode = (ActivableTreeNode)IT.SettingXmlModelToPAT80XAutoTestITConverter.ConvertXmlModelToAutoTestITSettings(settingSet);
									settingSetIndex = 7;
									break;
								case "IL":
									activableTreeNode = (ActivableTreeNode)IL.SettingXmlModelToPAT80XAutoTestILConverter.ConvertXmlModelToAutoTestILSettings(settingSet);
									settingSetIndex = 8;
									break;
								case "IP":
									activableTreeNode = (ActivableTreeNode)IP.SettingXmlModelToPAT80XAutoTestIPConverter.ConvertXmlModelToAutoTestIPSettings(settingSet);
									settingSetIndex = 9;
									break;
								case "UR":
									activableTreeNode = (ActivableTreeNode)UR.SettingXmlModelToPAT80XAutoTestURConverter.ConvertXmlModelToAutoTestURSettings(settingSet);
									settingSetIndex = 10;
									break;
								case "UP":
									activableTreeNode = (ActivableTreeNode)UP.SettingXmlModelToPAT80XAutoTestUPConverter.ConvertXmlModelToAutoTestUPSettings(settingSet);
									settingSetIndex = 11;
									break;
								case "POWER":
									activableTreeNode = (ActivableTreeNode)POWER.SettingXmlModelToPAT80XAutoTestPOWERConverter.ConvertXmlModelToAutoTestPOWERSettings(settingSet);
									settingSetIndex = 12;
									break;
								}
								if (activableTreeNode != null)
								{
									// Without a flag the converter's own Active value stays; with
									// one, the set is active only when Value equals TrueValue.
									if (settingSet.Flag != null)
									{
										activableTreeNode.Active = settingSet.Flag.Value == settingSet.Flag.TrueValue;
									}
									classNode.SetChild(settingSetIndex, activableTreeNode);
								}
							}
							// A class is attached even when none of its sets converted.
							sequenceNode.SetChild(classIndex, classNode);
							classIndex++;
						}
					}
					autoTestSettings.SetChild(sequenceIndex, sequenceNode);
					sequenceIndex++;
				}
				return autoTestSettings;
			}
			return null;
		}
	}
}
