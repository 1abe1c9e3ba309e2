/*
 * Reads and writes one group of descriptions stored as two files in a directory. One is a metadata
 * file listing up to 99 packed record words; the other is a text archive of 99 fixed slots of 38
 * encoded bytes, each file starting with a 16-byte ArchiveHeader whose type is checked on read.
 * Reading loads the record words first, then fills each record's Text from the text archive or
 * from the supplied default names. Writing builds the text archive first and writes the metadata
 * file only if that succeeded.
 */
namespace FentaTro.Fullwypas.MIC10k1
{
    using Telbetor.Common;
    using Telbetor.Common.FileSystem;
    using Telbetor.Common.Fullwypas.ArchiveSystem;
    using Telbetor.Common.Progress;
    using System;
    using System.Collections.Generic;
    using System.IO;

    internal class ArchiveReaderDESC
    {
        private const int DataOffsetHeader = 0x00;
        private const int DataSizeHeader = 0x10;
        private const int MaxDescriptionsCount = 99;
        private const int MaxDescriptionLength = 38;

        /// <summary>
        /// path is expected to end with a directory separator, so the record list lives in a file
        /// named ".metadata" inside it. Returns null if that file cannot be read; otherwise returns
        /// the records before the first ListEnd, at most 99, NotUsed records included.
        /// </summary>
        public static ITreeNode[] FetchDescritpions(string softwareVersion, string path, string[] defaultNames, IFile file, ProgressCallback progressUpdater)
        {
            byte[] fileBytes = null;
            string fullFilePath = path + ".metadata";
            try
            {
                fileBytes = file.ReadAllBytes(fullFilePath);
            }
            catch (Exception)
            {
                return null;
            }

            List<ArchiveDESCRecord> descriptionsList = new List<ArchiveDESCRecord>();
            BinaryReader reader = new BinaryReader(new MemoryStream(fileBytes));

            ArchiveHeader header = new ArchiveHeader(reader.ReadBytes(DataSizeHeader));
            // A header of another type leaves the list empty, but the text file is still read
            // below.
            if (header.Type == ArchiveType.Descriptions)
            {
                ArchiveDESCRecord descriptionRecord;
                for (ushort i = 0; i < MaxDescriptionsCount; i++)
                {
                    // ReadUInt16 throws EndOfStreamException if the data ends before a ListEnd
                    // word or the 99th word, and that exception is not caught here.
                    descriptionRecord = new ArchiveDESCRecord(reader.ReadUInt16());
                    if (descriptionRecord.Type == ArchiveDESCRecord.DESCRecordType.ListEnd)
                    {
                        break;
                    }
                    else
                    {
                        descriptionsList.Add(descriptionRecord);
                    }
                }
            }
            reader.Close();

            FetchDescriptions(softwareVersion, descriptionsList, defaultNames, path, file, progressUpdater);
            return descriptionsList.ToArray();
        }

        /// <summary>
        /// Fills Text in place on each listed record; an error reading desc.arch reaches the
        /// caller.
        /// </summary>
        protected static void FetchDescriptions(string softwareVersion, List<ArchiveDESCRecord> descriptionsList, string[] defaultNames, string path, IFile file, ProgressCallback progressUpdater)
        {
            if (descriptionsList != null)
            {
                byte[] fileBytes = null;

                string fullFilePath = path + "desc.arch";
                try
                {
                    fileBytes = file.ReadAllBytes(fullFilePath);
                }
                catch (Exception)
                {
                    throw;
                }
                BinaryReader reader = new BinaryReader(new MemoryStream(fileBytes));

                ArchiveHeader header = new ArchiveHeader(reader.ReadBytes(DataSizeHeader));

                // Slots stay null when the header type does not match, so File records then get
                // null Text.
                string[] recordsTexts = new string[MaxDescriptionsCount];
                if (header.Type == ArchiveType.DescriptionTexts)
                {
                    MIC10k1SOSStringConverter descriptionsStringsConverter = new MIC10k1SOSStringConverter();
                    for (int i = 0; i < MaxDescriptionsCount; i++)
                    {
                        recordsTexts[i] = descriptionsStringsConverter.ToString(reader.ReadBytes(MaxDescriptionLength));
                    }
                }
                reader.Close();

                for (int i = 0; i < descriptionsList.Count; i++)
                {
                    try
                    {
                        // Locale records take their text from the default name list at index ID,
                        // and every other type takes it from the text slot at index ID; a File
                        // record with ID 3 gets the fourth slot. An ID beyond either array throws,
                        // the exception is swallowed, and the record keeps its previous Text.
                        if (descriptionsList[i].Type == ArchiveDESCRecord.DESCRecordType.Locale)
                        {
                            descriptionsList[i].Text = defaultNames[descriptionsList[i].ID];
                        }
                        else
                        {
                            descriptionsList[i].Text = recordsTexts[descriptionsList[i].ID];
                        }
                    }
                    catch (Exception)
                    { }
                }
            }
        }

        /// <summary>
        /// Records are written as given, so arrays from ArchiveDESCRecordConverter already end in a
        /// ListEnd record, and the reader stops at that first one.
        /// </summary>
        public static bool StoreDescriptions(string softwareVersion, ArchiveDESCRecord[] descriptions, string path, IFile file, string deviceCultureName)
        {
            if (descriptions != null)
            {
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);

                ArchiveHeader header = new ArchiveHeader(ArchiveType.Descriptions, 1, 0, "MIC10k1");
                writer.Write(header.GetBytes());

                foreach (ArchiveDESCRecord description in descriptions)
                {
                    writer.Write(description.ToUInt16());
                }
                // With fewer than 99 records, a ListEnd word follows them and zero words pad the
                // table. For example, 7 records give 7 words, one ListEnd and 91 zeros, 99 words
                // in all.
                if (descriptions.Length < MaxDescriptionsCount)
                {
                    ArchiveDESCRecord record = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.ListEnd, 0);
                    writer.Write(record.ToUInt16());
                }

                for (int i = (descriptions.Length + 1); i < MaxDescriptionsCount; i++)
                {
                    writer.Write(((UInt16)0));
                }

                // Builds the text list so that index ID holds the text of the File record with
                // that ID, filling gaps with empty strings. File IDs 0 and 3 with texts a and d
                // give [a, "", "", d], and other record types add no text.
                List<string> descriptionsTexts = new List<string>();
                foreach (ArchiveDESCRecord description in descriptions)
                {
                    if (description.Type == ArchiveDESCRecord.DESCRecordType.File)
                    {
                        if (descriptionsTexts.Count <= description.ID)
                        {
                            for (int i = descriptionsTexts.Count; i < description.ID; i++)
                            {
                                descriptionsTexts.Add("");
                            }
                            descriptionsTexts.Add(description.Text);
                        }
                        descriptionsTexts[description.ID] = description.Text;
                    }
                }

                // The text archive is written first; if that fails, the metadata file is left
                // untouched and false is returned.
                if (StoreDescriptionsTexts(softwareVersion, descriptionsTexts.ToArray(), path, file))
                {
                    string fullFilePath = path + ".metadata";
                    try
                    {
                        return file.WriteAllBytes(fullFilePath, stream.ToArray());
                    }
                    catch (Exception)
                    { }
                }
            }
            return false;
        }

        /// <summary>
        /// Encodes each text into a 38-byte slot, then pads with empty slots up to 99. Returns the
        /// result of WriteAllBytes, or false on null input or a write exception.
        /// </summary>
        protected static bool StoreDescriptionsTexts(string softwareVersion, string[] descriptionsTexts, string path, IFile file)
        {
            if (descriptionsTexts != null)
            {
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);

                ArchiveHeader header = new ArchiveHeader(ArchiveType.DescriptionTexts, 1, 0, "MIC10k1");
                writer.Write(header.GetBytes());

                foreach (string descriptionText in descriptionsTexts)
                {
                    MIC10k1SOSStringConverter descriptionsStringsConverter = new MIC10k1SOSStringConverter();
                    writer.Write(descriptionsStringsConverter.GetSOSStringBytes(descriptionText, MaxDescriptionLength));
                }
                for (int i = descriptionsTexts.Length; i < MaxDescriptionsCount; i++)
                {
                    writer.Write(new byte[MaxDescriptionLength]);
                }

                string fullFilePath = path + "desc.arch";
                try
                {
                    return file.WriteAllBytes(fullFilePath, stream.ToArray());
                }
                catch (Exception)
                { }
            }
            return false;
        }
    }
}
