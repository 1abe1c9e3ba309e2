using System;
using System.Collections.Generic;
using Telbetor.Common;
using Telbetor.Common.Fullwypas.ArchiveSystem;
using Telbetor.Common.FileSystem;
using Telbetor.Common.Progress;
using System.IO;

namespace FentaTro.Fullwypas.MPI530
{
    /// <summary>
	/// Klasa do pobierania wartości ustawień z pliku desc.arch i desc_XXX.arch
	/// </summary>
    internal class ArchiveReaderDESC
    {
        #region stałe dostępu do danych

        const int DataOffsetHeader = 0;
        const int DataSizeHeader = 16;
        const int MaxDescriptionsCount = 99;
        const int MaxDescriptionLength = 38;

        #endregion
        
        /// <summary>
        /// Reads the record list from path + ".metadata" and the texts from path + "desc.arch", and
        /// returns the records in version 1.04 numbering. A metadata file that cannot be read gives
        /// null. A header revision that does not fit the software version throws IOException.
        /// </summary>
        public static ITreeNode[] FetchDescritpions(string softwareVersion, string path, string[] defaultNames, IFile file, ProgressCallback progressUpdater)
        {
        	byte[] fileData = null;
        	string metadataPath = path + ".metadata";

            try
            {
                // Any read error, including a missing file, ends here with null rather than an
                // exception.
                fileData = file.ReadAllBytes(metadataPath);
            }
            catch (System.Exception)
            {
                return null;
            }

            List<ArchiveDESCRecord> descriptionsList = new List<ArchiveDESCRecord>();

            //input stream
            BinaryReader inputStream = new BinaryReader(new MemoryStream(fileData));

            //odczyt nagłówka
            ArchiveHeader header = new ArchiveHeader(inputStream.ReadBytes(DataSizeHeader));

            //dane właściwe są wyendiowane little endianem	
            if (header.Type == ArchiveType.DESC)
            {
                //popiernie odczytaj wszystkie opisy obiektów lub punktów i zapisz do listy
                for (UInt16 usRecordID = 0; usRecordID < MaxDescriptionsCount; usRecordID++)
                {
                    // Each record is one little-endian UInt16. Reading stops at the first ListEnd
                    // record or after 99 records. A file that ends before either throws
                    // EndOfStreamException.
                    ArchiveDESCRecord record = new ArchiveDESCRecord(inputStream.ReadUInt16());
                    if (record.Type == ArchiveDESCRecord.DESCRecordType.ListEnd)
                        break;
                    else
                        descriptionsList.Add(record);
                }
                //foreach	  
            }//header

            //zamknij strumień
            inputStream.Close();

            // The type must be worked out the same way as in StoreDescriptions, since ConvertTo is
            // given it in both directions.
            ArchiveDESC.Description eType = ArchiveDESC.Description.Object;
            // The match ignores case, so any casing of descmeaspt in the path selects points.
            if (path.ToLower().Contains("descmeaspt"))
            {
                eType = ArchiveDESC.Description.Point;
            }

            ArchiveDESC.Version deviceVersion = GetArchiveDESCVersion(softwareVersion);
            // The revision is checked even when the header type was not DESC and no records were
            // read.
            if (false == ValidateArchiveDESCHeaderRevision(deviceVersion, header.Revision))
                throw new IOException("[ArchiveReaderDESC]->FetchDescritpions : The header revision = " + header.Revision.ToString() + " does not match the archive version = " + deviceVersion);
            // After this the list is always in 1.04 numbering, which is the numbering
            // StoreDescriptions converts from.
            if (ArchiveDESC.Version.Version_1_04 != deviceVersion)
                ArchiveDESC.ConvertTo(descriptionsList, eType, deviceVersion, ArchiveDESC.Version.Version_1_04);

            //pobierz teksty opisów
            FetchDescriptions(softwareVersion, descriptionsList, defaultNames, path, file, progressUpdater);

            return descriptionsList.ToArray();
        }//FetchDescritpions

        /// <summary>
        /// Pobiera wersję obsługi pliku desc.arch
        /// Wersje oprogramowania:
        /// V1.00 - > ArchiveDESCVersion_1_00: wersja początkowa
        /// V1.01 - V1.03 -> ArchiveDESCVersion_1_01: Pomyłka opisów ustawień
        /// V1.04 - V1.xx -> ArchiveDESCVersion_1_04: Poprawka pomyłki, brak zmian w obsłudze pliku
        /// </summary>
        /// <param name="softwareVersion">Wersja oprogramowania z której tworzony jest MPI</param>
        /// <returns>Wersja obsługi pliku desc.arch</returns>
        protected static ArchiveDESC.Version GetArchiveDESCVersion(string softwareVersion)
        {
            // Versions are compared as strings, not numbers: "1.02" maps to Version_1_01 and
            // "2.00" to Version_1_04. Anything below "1.01" other than "1.00" keeps the
            // Version_1_00 default. A null version throws at the first CompareTo.
            ArchiveDESC.Version deviceVersion = ArchiveDESC.Version.Version_1_00;
            if (softwareVersion == "1.00")
            {
                deviceVersion = ArchiveDESC.Version.Version_1_00;
            }
            else if ((softwareVersion.CompareTo("1.01") >= 0) && (softwareVersion.CompareTo("1.03") <= 0))
            {
                deviceVersion = ArchiveDESC.Version.Version_1_01;
            }
            else if (softwareVersion.CompareTo("1.04") >= 0)
            {
                deviceVersion = ArchiveDESC.Version.Version_1_04;
            }
            return deviceVersion;
        }

        /// <summary>
        /// Revision 0 belongs to 1.00 and 1.01, and revision 1 to 1.04. StoreDescriptions writes
        /// the header by the same rule, so the two must change together.
        /// </summary>
        protected static bool ValidateArchiveDESCHeaderRevision(ArchiveDESC.Version archiveVersion, UInt16 headerRevision)
        {
            switch (archiveVersion)
            {
                case ArchiveDESC.Version.Version_1_00: return (0 == headerRevision);
                case ArchiveDESC.Version.Version_1_01: return (0 == headerRevision);
                case ArchiveDESC.Version.Version_1_04: return (1 == headerRevision);
            }
            return false;
        }

        /// <summary>
        /// Fills the Text of each record from desc.arch, or from defaultNames for Locale records. A
        /// null list does nothing.
        /// </summary>
        protected static void FetchDescriptions(string softwareVersion, List<ArchiveDESCRecord> descriptionsList, string[] defaultNames, string path, IFile file, ProgressCallback progressUpdater)
        {
            if (null != descriptionsList)
            {
                //zmienne tymczasowe
                string[] descriptionsTexts = new string[MaxDescriptionsCount];


                //sprawdź czy posiadamy co skanować
                byte[] fileData = null;

                // Appended straight to path, like ".metadata" in the caller, so both files share
                // the same prefix.
                string metadataPath = path + "desc.arch";

                try
                {
                    fileData = file.ReadAllBytes(metadataPath);
                }
                catch (System.Exception)
                {
                    // Unlike the metadata read, a failure here reaches the caller as an exception.
                    throw;
                }

                //input stream
                MemoryStream byteStream = new MemoryStream(fileData);
                BinaryReader inputStream = new BinaryReader(byteStream);

                //odczyt nagłówka
                ArchiveHeader header = new ArchiveHeader(inputStream.ReadBytes(DataSizeHeader));

                //dane właściwe są wyendiowane little endianem	
                if (header.Type == ArchiveType.DESCen)
                {

                    //popiernie odczytaj wszystkie opisy obiektów lub punktów i zapisz do listy
                    MPI530SOSStringConverter converter = new MPI530SOSStringConverter(softwareVersion);
                    // Always reads 99 slots of 38 bytes, 16 + 99 * 38 = 3778 bytes in all. Past
                    // the end, ReadBytes returns a shorter or empty array instead of throwing.
                    // When the header type is not DESCen, every slot stays null.
                    for (int usRecordID = 0; usRecordID < MaxDescriptionsCount; usRecordID++)
                    {
                        //odczytaj wpis
                        descriptionsTexts[usRecordID] = converter.ToString(inputStream.ReadBytes(MaxDescriptionLength));
                    }//foreach

                }//header

                //zamknij strumień
                inputStream.Close();

                //nadpisz opisami standardowymi teksty wczytane z pliku
                //przepisz teksty do tablicy właściwej aby porównywanie przez GetChangedSettings uwzględniło
                //sytuację domyślnego ustawienia opisu na przykład pl-PL oraz fabrycznie zdublowanych nazw opisów poprzez urządzenie
                for (int i = 0; i < descriptionsList.Count; i++)
                {
                    try
                    {
                        // The record ID, not its position in the list, picks the text. A null
                        // defaultNames or an ID outside either array throws, and the empty catch
                        // below then leaves that record's Text unchanged.
                        if (descriptionsList[i].Type == ArchiveDESCRecord.DESCRecordType.Locale)
                            //odczytaj opis standardowy
                            descriptionsList[i].Text = defaultNames[descriptionsList[i].ID];
                        else
                            //przepisz wartość z pliku pod odpowiedni indeks (tak, niekoniecznie identyczny z indeksem na liście,
                            //MPI530 tworzy dowolną strukturę opisów dlatego dodatkowo trzeba stosować wskazania z pliku metadata)
                            descriptionsList[i].Text = descriptionsTexts[descriptionsList[i].ID];
                    }
                    catch (System.Exception)
                    {
                    }

                }//foreach

            }//if


        }//FetchDescriptions

        /// <summary>
        /// Writes the texts first and the metadata only if that succeeded, so a failed metadata
        /// write can leave a new desc.arch beside the old metadata. Returns false for null
        /// descriptions or any failure.
        /// </summary>
        public static bool StoreDescriptions(string softwareVersion, ArchiveDESCRecord[] descriptions, string path, IFile file, string deviceCultureName)
        {
        	if (null != descriptions)
            {
            	//przygotuj dane wyjściowe
                MemoryStream byteStream = new MemoryStream();
                BinaryWriter outputStream = new BinaryWriter(byteStream);

                //przygotuj nagłówek
                ArchiveDESC.Version archDESCVersion = GetArchiveDESCVersion(softwareVersion);
                // Revision 1 for 1.04 and 0 otherwise, as ValidateArchiveDESCHeaderRevision
                // expects on reading.
                ArchiveHeader archHeader = new ArchiveHeader(ArchiveType.DESC, (ushort)1, (archDESCVersion == ArchiveDESC.Version.Version_1_04) ? (ushort)1 : (ushort)0, "MPI530");
                //wyślij nagłówek do wyjścia
                outputStream.Write(archHeader.GetBytes());

                ArchiveDESCRecord[] expandedDescriptions = null;
                // For older firmware, File records whose text equals a default name for the device
                // culture become Locale records, and the list is then converted back from 1.04
                // numbering. Replacements go into a copy, so the caller's array keeps its records.
                if (archDESCVersion != ArchiveDESC.Version.Version_1_04)
                {
                    // if file descriptions match default names save Locale indexes in place of static file names
                    ArchiveDESC.Description eType = ArchiveDESC.Description.Object;
                    if (path.ToLower().Contains("descmeaspt"))
                    {
                        eType = ArchiveDESC.Description.Point;
                    }
                    // internal copy for local settings
                    List<ArchiveDESCRecord> destinationList = new List<ArchiveDESCRecord>(descriptions);
                    // create local name list
                    List<String> sourceList = new List<String>(ArchiveDESC.DefaultNames(eType, deviceCultureName)); // local default names
                    for (int i = 0; i < destinationList.Count; i++)
                    { // search default name indexes
                        ArchiveDESCRecord desc = destinationList[i];
                        if (desc.Type == ArchiveDESCRecord.DESCRecordType.File)
                        {
                            // Exact, case-sensitive match, and the found position becomes the
                            // Locale ID.
                            int locale = sourceList.IndexOf(desc.Text);
                            if (locale != -1)
                            { // if local convert to internal
                                desc = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.Locale, (UInt16)locale);
                                destinationList[i] = desc;
                            }
                        }
                    }
                    // save in old format
                    ArchiveDESC.ConvertTo(destinationList, eType, ArchiveDESC.Version.Version_1_04, archDESCVersion );
                    expandedDescriptions = destinationList.ToArray();
                }
                else
                {
                    expandedDescriptions = descriptions;
                }
                
                //kontenery na dane właściwe
                //zapisz opisy
                foreach (ArchiveDESCRecord desc in expandedDescriptions)
                {
                    // Each record is one little-endian UInt16, as FetchDescritpions reads it.
                    outputStream.Write(desc.ToUInt16());
                }//foreach

                //jeżeli mamy wolne miejsca na kolejne opisy dodaj znacznik końca listy opisów
                if (expandedDescriptions.Length < MaxDescriptionsCount)
                {
                    // With fewer than 99 records, an end marker follows them and zeros fill the
                    // rest. For example, 5 records, the marker and 93 zeros always make 99 slots,
                    // 16 + 198 = 214 bytes. With exactly 99 records there is no marker and the
                    // reader stops at its count limit.
                    ArchiveDESCRecord endRecord = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.ListEnd, 0);
                    outputStream.Write(endRecord.ToUInt16());
                }//if

                //wypełnij wolne miejsca samymi zerami
                for (int i = expandedDescriptions.Length + 1; i < MaxDescriptionsCount; i++)
                    outputStream.Write((UInt16)0);

                //utwórz sparsowaną listę ustawień z przypisanymi im opisami
                List<string> expandedArray = new List<string>();
                
                // Builds the text list indexed by record ID from File records only, with gaps
                // filled by "". IDs 0 and 2 give ["text0", "", "text2"]. Locale records contribute
                // no text.
                foreach (ArchiveDESCRecord desc in expandedDescriptions)
                {
                    if (desc.Type == ArchiveDESCRecord.DESCRecordType.File)
                    {

                        //upewnij się że mamy właściwą wielkość array'a
                        if (expandedArray.Count <= desc.ID)
                        {
                            for (int i = expandedArray.Count; i < desc.ID; i++)
                                expandedArray.Add("");

                            //teraz wpisz właściwą wartość
                            expandedArray.Add(desc.Text);
                        }//if

                        //przypisz właściwą wartość
                        expandedArray[desc.ID] = desc.Text;
                    }//opisuj pliki

                }//foreach

                //zapisz pliki

                if (StoreDescriptionsTexts(softwareVersion, expandedArray.ToArray(), path, file))
                {
                    //teraz zapisz na dysk
                    string metadataPath = path + ".metadata";
                    try
                    {
                        // Returns whatever WriteAllBytes reports, and an exception falls through
                        // to false.
                        return file.WriteAllBytes(metadataPath, byteStream.ToArray());
                    }
                    catch (System.Exception)
                    {
                    }
                }//if
            }//if

            return false;

        }//StoreDescriptions

        /// <summary>
        /// Writes a DESCen header and each text through GetSOSStringBytes with length 38, then pads
        /// with zeroed 38-byte slots up to 99, the layout FetchDescriptions reads. Null texts give
        /// false without writing anything.
        /// </summary>
        protected static bool StoreDescriptionsTexts(string softwareVersion, string[] descriptionsTexts, string path, IFile file)
        {
        	if (null != descriptionsTexts)
            {
            	//przygotuj dane wyjściowe
                MemoryStream byteStream = new MemoryStream();
                BinaryWriter outputStream = new BinaryWriter(byteStream);

                //przygotuj nagłówek
                ArchiveHeader archHeader = new ArchiveHeader(ArchiveType.DESCen, 1, 0, "MPI530");

                //wyślij nagłówek do wyjścia
                outputStream.Write(archHeader.GetBytes());

                //zapisz opisy
                foreach (string desc in descriptionsTexts)
                {
                    //przygotuj zawartość opisu
                    MPI530SOSStringConverter converter = new MPI530SOSStringConverter(softwareVersion);
                    outputStream.Write(converter.GetSOSStringBytes(desc, MaxDescriptionLength));
                }//foreach


                //dopisz puste opisy których użytkownik nie zdefiniował
                for (int i = descriptionsTexts.Length; i < MaxDescriptionsCount; i++)
                {
                    outputStream.Write(new byte[MaxDescriptionLength]);
                }//for

                //teraz zapisz na dysk
                string metadataPath = path + "desc.arch";
                try
                {
                    return file.WriteAllBytes(metadataPath, byteStream.ToArray());
                }
                catch (System.Exception)
                {
                }

            }//if

            return false;

        }//StoreDescriptionsTexts

    }//class ArchiveReaderDESC
}//namespace FentaTro.Fullwypas.MPI530
