/*
 * Reads and writes the printer configuration over a serial port as eight 256-byte pages starting
 * at page 4. Fetching joins the pages into one 2048-byte image and deserializes it into a new
 * settings object wrapped in a tree node. Storing reads that image again, lets the serializer
 * patch its fields in place, and writes the pages back one by one, so bytes the serializer doesn't
 * touch keep the device's values. Each request goes through the query delegate as a command byte
 * and page number with a CRC added.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Telbetor.Common;

using System.IO;

namespace FentaTro.PAT80X.PrinterConfig
{
    class SettingFetcherStorerPAT80XPrinterConfig : ISettingFetcher
    {
        /// <summary>
        /// The image covers device pages 4 to 11, which is 8 × 256 = 2048 bytes.
        /// </summary>
        const int m_FirstPageOffset = 4;
        const int m_PagesCount = 8;
        const int m_PageSize = 256;

        ISerialPort m_SerialPort;
        Query.SimpleQueryDelegate m_Query;

        public SettingFetcherStorerPAT80XPrinterConfig(ISerialPort serialPort, Query.SimpleQueryDelegate query)
        {
            m_SerialPort = serialPort;
            m_Query = query;
        }

        #region ISettingFetcher Members

        public ITreeNode FetchSettings()
        {
            Byte[] settingsData = FetchSettingsData();
            if (settingsData != null)
            {
                SettingSetPAT80XPrinterConfig settingSet = new SettingSetPAT80XPrinterConfig();
                SettingSetSerializerPAT80XPrinterConfig serializer = new SettingSetSerializerPAT80XPrinterConfig(settingSet);

                serializer.Deserialize(settingsData);

                // The set is returned as the only child of a tree node with the same display name.
                return new TreeNode(new ITreeNode[] { settingSet }, "Printer configuration");
            }

            return null;
        }

        byte[] FetchSettingsData()
        {
            // The image is accepted only if the pages add up to exactly 2048 bytes. A null page
            // adds nothing, so a single failed read makes the whole fetch return null.
            List<Byte> settings = new List<Byte>(m_PageSize * 8);

            for (int i = 0; i < 8; ++i)
                settings.AddRange(ReadPage((UInt16)(m_FirstPageOffset + i)) ?? new Byte[0]);

            if (settings.Count == (m_PageSize * 8))
                return settings.ToArray();

            return null;
        }

        public bool StoreSettings(ITreeNode settingNode)
        {
            SettingSetPAT80XPrinterConfig ps = settingNode as SettingSetPAT80XPrinterConfig;

            if (ps != null)
            {
                SettingSetSerializerPAT80XPrinterConfig serializer = new SettingSetSerializerPAT80XPrinterConfig(ps);
                // The current device image is read first so that only the serializer's fields
                // change and the rest of each page goes back as it was.
                Byte[] settingsData = FetchSettingsData();

                if (settingsData != null)
                {
                    // Serialize patches settingsData in place and returns that same array.
                    Byte[] updatedSettingsData = serializer.Serialize(settingsData);

                    for (int i = 0; i < 8; ++i)
                    {
                        Byte[] pageData = new Byte[m_PageSize];

                        // Page i takes image bytes i × 256 to i × 256 + 255; for example, i = 2
                        // copies bytes 512–767 to device page 6.
                        Array.Copy(updatedSettingsData, (i * m_PageSize), pageData, 0, m_PageSize);

                        Byte[] answer = WritePage(pageData, (UInt16)(m_FirstPageOffset + i));
                        // A missing reply, or a reply whose first byte is 33, stops the loop with
                        // false. Pages already written stay written.
                        if (answer == null || answer[0] == 33)
                            return false;
                    }

                    return true; //Write all pages
                }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// The request is the byte 'R' followed by the page number, which BinaryWriter writes as
        /// two little-endian bytes. Crc.Add is applied to it, and the query is told to expect a
        /// 258-byte reply.
        /// </summary>
        protected byte[] ReadPage(UInt16 page)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter streamWriter = new BinaryWriter(ms);

            streamWriter.Write((Byte)'R');
            streamWriter.Write(page);

            return m_Query(m_SerialPort, Crc.Add(ms.ToArray()), new int[]{ 258 }, true);
        }
        /// <summary>
        /// Same framing with 'c', the page number and the 256 data bytes; the expected reply length
        /// here is 3.
        /// </summary>
        protected byte[] WritePage(byte[] data, UInt16 page)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter streamWriter = new BinaryWriter(ms);

            streamWriter.Write((Byte)'c');
            streamWriter.Write(page);
            streamWriter.Write(data);

            return m_Query(m_SerialPort, Crc.Add(ms.ToArray()), new int[] { 3 }, true);
        }
    }
}
