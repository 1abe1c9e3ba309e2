/*
 * Reads and writes the main settings archive: a 16-byte ArchiveHeader of type Settings followed by
 * 8-byte records, each wrapped in an ArchiveSETGRecord. Here path names the file itself, not a
 * directory.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Telbetor.Common;
using Telbetor.Common.FileSystem;
using Telbetor.Common.Fullwypas.ArchiveSystem;
using Telbetor.Common.Progress;

namespace FentaTro.Fullwypas.MIC10k1.MainSettings
{
    public class ArchiveReaderSETG
    {
        private const int DataOffsetHeader = 0x00;
        private const int DataSizeHeader = 0x10;
        private const int DataSizeRecord = 0x08;

        /// <summary>
        /// Returns null when the file cannot be read, when the header type differs, or when no
        /// whole record follows the header.
        /// </summary>
        public static ITreeNode[] FetchSettings(string softwareVersion, string path, IFile file, ProgressCallback progressUpdater)
        {
            byte[] fileBytes = null;
            try
            {
                fileBytes = file.ReadAllBytes(path);
            }
            catch (Exception)
            {
                return null;
            }

            List<ArchiveSETGRecord> settingsList = new List<ArchiveSETGRecord>();
            BinaryReader reader = new BinaryReader(new MemoryStream(fileBytes));

            ArchiveHeader header = new ArchiveHeader(reader.ReadBytes(DataSizeHeader));
            // A trailing partial record is ignored, so a 45-byte file gives (45 - 16) / 8 = 3
            // records.
            int count = ((fileBytes.Length - DataSizeHeader) / DataSizeRecord);
            if (header.Type == ArchiveType.Settings)
            {
                ArchiveSETGRecord settingsRecord;
                for (ushort i = 0; i < count; i++)
                {
                    settingsRecord = new ArchiveSETGRecord(reader.ReadBytes(DataSizeRecord));
                    settingsList.Add(settingsRecord);
                }
            }
            reader.Close();

            if (settingsList.Count > 0)
            {
                return settingsList.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Every element must be an ArchiveSETGRecord, since the foreach casts each one. Returns
        /// false for null or empty input or when the write throws, and true otherwise.
        /// </summary>
        public static bool StoreSettings(string softwareVersion, ITreeNode[] settings, string path, IFile file)
        {
            if ((settings != null) && (settings.Length > 0))
            {
                MemoryStream stream = new MemoryStream();
                BinaryWriter writer = new BinaryWriter(stream);

                ArchiveHeader header = new ArchiveHeader(ArchiveType.Settings, 1, 0, "MIC10k1");
                writer.Write(header.GetBytes());

                foreach (ArchiveSETGRecord record in settings)
                {
                    writer.Write(record.GetBytes());
                }
                // MemoryStream.ToArray still returns the written bytes after the writer closes the
                // stream.
                writer.Close();

                try
                {
                    file.WriteBytes(path, stream.ToArray(), 0u);
                    return true;
                }
                catch (Exception)
                { }
            }
            return false;
        }
    }
}
