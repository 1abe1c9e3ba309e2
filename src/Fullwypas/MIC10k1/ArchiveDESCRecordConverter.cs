/*
 * Translates description records to and from the SettingSet model used for XML settings. Both
 * ConvertToRecords overloads return an array ending in a ListEnd record, ready for
 * ArchiveReaderDESC.StoreDescriptions. Both ConvertToSettingSet overloads drop ListEnd records and
 * number the remaining ones by position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Telbetor.Common;
using FentaTro.SettingsXmlModel;


namespace FentaTro.Fullwypas.MIC10k1
{
    [ComVisible(false)]
    public class ArchiveDESCRecordConverter
    {
        /// <summary>
        /// Each text setting becomes a File record whose ID is the setting ID cut to its low 14
        /// bits. A null or empty set yields just the ListEnd record, never null.
        /// </summary>
        public static ArchiveDESCRecord[] ConvertToRecords(SettingSet settingSet)
        {
            List<ArchiveDESCRecord> records = new List<ArchiveDESCRecord>();

            if ((settingSet != null) && (settingSet.TextSettings != null) && (settingSet.TextSettings.Length > 0))
            {
                foreach (TextSetting setting in settingSet.TextSettings)
                {
                    ArchiveDESCRecord record = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.File, (ushort)setting.ID);
                    record.Text = setting.Text;
                    records.Add(record);
                }
            }
            records.Add(new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.ListEnd, 0));
            return records.ToArray();
        }

        /// <summary>
        /// Children that are not ArchiveDESCRecord are skipped, and kept records are the same
        /// instances in tree order.
        /// </summary>
        public static ArchiveDESCRecord[] ConvertToRecords(ITreeNode treeNode)
        {
            List<ArchiveDESCRecord> records = new List<ArchiveDESCRecord>();

            if ((treeNode != null) && (treeNode.ChildNodes != null) && (treeNode.ChildNodes.Length > 0))
            {
                foreach (ITreeNode node in treeNode.ChildNodes)
                {
                    if (node is ArchiveDESCRecord)
                    {
                        records.Add((ArchiveDESCRecord)node);
                    }
                }
            }
            records.Add(new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.ListEnd, 0));
            return records.ToArray();
        }

        /// <summary>
        /// Null input gives null, but an array holding only ListEnd gives an empty set.
        /// </summary>
        public static SettingSet ConvertToSettingSet(ArchiveDESCRecord[] records, string settingSetName)
        {
            SettingSet settingSet = null;

            if (records != null)
            {
                settingSet = new SettingSet();
                settingSet.Name = settingSetName;
                for (int i = 0; i < records.Length; i++)
                {
                    if (records[i].Type != ArchiveDESCRecord.DESCRecordType.ListEnd)
                    {
                        TextSetting setting = new TextSetting();
                        // ID and Name come from the array position, not the record ID, so records
                        // [File ID 4, Locale ID 1] become settings 0 and 1 named "0" and "1".
                        setting.ID = i;
                        setting.Name = i.ToString();
                        setting.Text = records[i].Text;
                        setting.MinLength = 0;
                        // MaxLength uses the record text limit of 32.
                        setting.MaxLength = ArchiveDESCRecord.TextMaxLenght;
                        settingSet.AddTextSetting(setting);
                    }
                }
            }
            return settingSet;
        }

        /// <summary>
        /// Returns null when the node is null, has no children or holds no ArchiveDESCRecord
        /// children.
        /// </summary>
        public static SettingSet ConvertToSettingSet(TreeNode recordsNode, string settingSetName)
        {
            List<ArchiveDESCRecord> records = new List<ArchiveDESCRecord>();

            if ((recordsNode != null) && (recordsNode.ChildNodes != null))
            {
                ArchiveDESCRecord idRecord;
                foreach (ITreeNode node in recordsNode.ChildNodes)
                {
                    idRecord = (node as ArchiveDESCRecord);
                    if (idRecord != null)
                    {
                        records.Add(idRecord);
                    }
                }
                if (records.Count > 0)
                {
                    return ConvertToSettingSet(records.ToArray(), settingSetName);
                }
            }
            return null;
        }
    }
}
