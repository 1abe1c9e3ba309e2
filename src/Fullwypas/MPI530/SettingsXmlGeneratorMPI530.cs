/*
 * Adds MPI-530 description settings to a SettingXmlDocument, one setting set per branch and one
 * text setting per description. Given a fetched tree, it uses child 0 for objects and child 1 for
 * points; given null, it builds both branches from the Polish name lists, with twelve entries
 * each. Each branch is converted to a SettingSet and written as its name followed by its text
 * settings.
 */
namespace FentaTro.Fullwypas.MPI530
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Telbetor.Common;
    using FentaTro.Fullwypas.MPI530.MainSettings;
    using FentaTro.SettingsXmlModel;

    public class SettingsXmlGeneratorMPI530
    {
        public static void GenerateSettings_MPI530(SettingXmlDocument xmlDocument, ITreeNode meterSettings)
        {
            if (meterSettings != null)
            {
                GenerateDescriptions((TreeNode)meterSettings.ChildNodes[0], xmlDocument);
                GenerateDescriptions((TreeNode)meterSettings.ChildNodes[1], xmlDocument);
            }
            else
            {
                GenerateDescriptions(CreateDefaultObjectDescriptions(), xmlDocument);
                GenerateDescriptions(CreateDefaultMeasurementPointDescriptions(), xmlDocument);
            }
        }

        protected static void GenerateDescriptions(TreeNode descriptions, SettingXmlDocument xmlDocument)
        {
            // The node's own name becomes the set name, which the XML parser later matches on; a
            // null result writes nothing for this branch.
            SettingSet ss = ArchiveDESCRecordConverter.ConvertToSettingSet(descriptions, descriptions.Name);
            if (ss != null)
            {
                GenerateSettingSet(ss, xmlDocument);
            }
        }

        protected static void GenerateSettingSet(SettingSet set, SettingXmlDocument xmlDocument)
        {
            // The set is added before its text settings, which are then written in TextSettings
            // order.
            xmlDocument.AddSettingSet(new TextWithSubscripts(set.Name, null));
            foreach (TextSetting textSetting in set.TextSettings)
            {
                GenerateTextSetting(textSetting, xmlDocument);
            }
        }

        protected static void GenerateTextSetting(TextSetting text, SettingXmlDocument xmlDocument)
        {
            xmlDocument.AddTextSetting(new TextWithSubscripts(text.Name, null), text.MinLength, text.MaxLength, text.Text, text.ID);
        }

        private const int m_DefaultDescriptionsCount = 99;

        protected static TreeNode CreateDefaultObjectDescriptions()
        {
            return CreateDefaultDescriptions(NamesList.PolishObject, SettingFetcherMPI530.ObjectsDescSettingSetName);
        }

        protected static TreeNode CreateDefaultMeasurementPointDescriptions()
        {
            return CreateDefaultDescriptions(NamesList.PolishPoint, SettingFetcherMPI530.MeasurementPointsDescSettingSetName);
        }

        protected static TreeNode CreateDefaultDescriptions(string[] defaultDescriptions, string treeNodeName)
        {
            List<ArchiveDESCRecord> records = new List<ArchiveDESCRecord>();
            for (UInt16 i = 0; i < defaultDescriptions.Length; i++)
            {
                // i is also the array index, so "Pokój" is built with 0 and the twelfth name with
                // 11.
                ArchiveDESCRecord adr = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.File, i);
                adr.Text = defaultDescriptions[i];
                records.Add(adr);
            }
            return new TreeNode(records.ToArray(), treeNodeName);
        }
    }
}
