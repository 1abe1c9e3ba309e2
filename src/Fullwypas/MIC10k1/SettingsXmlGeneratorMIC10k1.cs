/*
 * Fills a SettingXmlDocument with one setting set per description group, each holding one text
 * setting per description. The data comes from a fetched settings tree, or, when none is given,
 * from Polish default names built into File records.
 */
using System.Collections.Generic;
using Telbetor.Common;
using FentaTro.Fullwypas.MIC10k1.MainSettings;
using FentaTro.SettingsXmlModel;

namespace FentaTro.Fullwypas.MIC10k1
{
    public class SettingsXmlGeneratorMIC10k1
    {
        private const int m_DefaultDescriptionsCount = 99;


        public static void GenerateSettings_MIC10k1(SettingXmlDocument xmlDocument, ITreeNode meterSettings)
        {
            if (meterSettings != null)
            {
                // Children are expected in the fetcher's order: objects first, measurement points
                // second.
                GenerateDescriptions((TreeNode)meterSettings.ChildNodes[0], xmlDocument);        // opisy obiektów
                GenerateDescriptions((TreeNode)meterSettings.ChildNodes[1], xmlDocument);        // opisy punktów pomiarowych
            }
            else // Generowanie nastaw zawierających domyślny zestaw nastaw.
            {
                GenerateDescriptions(CreateDefaultObjectDescriptions(), xmlDocument);        // opisy obiektów
                GenerateDescriptions(CreateDefaultMeasurementPointDescriptions(), xmlDocument);        // opisy punktów pomiarowych
            }
        }

        /// <summary>
        /// A node with no description records yields a null set and adds nothing to the document.
        /// </summary>
        protected static void GenerateDescriptions(TreeNode descriptions, SettingXmlDocument xmlDocument)
        {
            SettingSet set = ArchiveDESCRecordConverter.ConvertToSettingSet(descriptions, descriptions.Name);
            if (set != null)
            {
                GenerateSettingSet(set, xmlDocument);
            }
        }

        protected static void GenerateSettingSet(SettingSet set, SettingXmlDocument xmlDocument)
        {
            // Adds the set name as a heading, then each text setting in order.
            xmlDocument.AddSettingSet(new TextWithSubscripts(set.Name, null));
            foreach (TextSetting setting in set.TextSettings)
            {
                GenerateTextSetting(setting, xmlDocument);
            }
        }

        protected static void GenerateTextSetting(TextSetting text, SettingXmlDocument xmlDocument)
        {
            // Passes the setting's length limits, text and position-based ID through unchanged.
            xmlDocument.AddTextSetting(new TextWithSubscripts(text.Name, null), text.MinLength, text.MaxLength, text.Text, text.ID);
        }

        protected static TreeNode CreateDefaultObjectDescriptions()
        {
            // The defaults are Polish whatever the device culture.
            return CreateDefaultDescriptions(NamesList.PolishObject, SettingFetcherMIC10k1.ObjectsDescSettingSetName);
        }
        protected static TreeNode CreateDefaultMeasurementPointDescriptions()
        {
            return CreateDefaultDescriptions(NamesList.PolishPoint, SettingFetcherMIC10k1.MeasurementPointsDescSettingSetName);
        }
        /// <summary>
        /// Entry i becomes a File record with ID i and that text, so six object names give IDs 0 to
        /// 5; no ListEnd record is added.
        /// </summary>
        protected static TreeNode CreateDefaultDescriptions(string[] defaultDescriptions, string treeNodeName)
        {
            List<ArchiveDESCRecord> records = new List<ArchiveDESCRecord>();
            for (ushort i = 0; i < defaultDescriptions.Length; i++)
            {
                ArchiveDESCRecord record = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.File, i);
                record.Text = defaultDescriptions[i];
                records.Add(record);
            }
            return new TreeNode(records.ToArray(), treeNodeName);
        }

    }
}
