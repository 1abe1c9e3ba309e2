using System;
using System.Collections.Generic;
using Telbetor.Common;
using Telbetor.Common.Fullwypas.ArchiveSystem;
using Telbetor.Common.FileSystem;
using Telbetor.Common.Progress;

namespace FentaTro.Fullwypas.MPI530.MainSettings
{
	/// <summary>
	/// Klasa do pobierania wartości ustawień z plików xxx.arch
	/// </summary>
    public class ArchiveReaderSETG
    {
        #region stałe dostępu do danych

        const int DataOffsetHeader = 0;
        const int DataSizeHeader = 16;
        const int DataSizeRecord = 8;

        #endregion
         
        /// <summary>
        /// Reads a 16-byte header followed by fixed 8-byte records from path. Returns null when the
        /// file cannot be read, when the header type is not SETG, or when no whole record fits.
        /// </summary>
        public static ITreeNode[] FetchSettings(string softwareVersion, string path, IFile file, ProgressCallback progressUpdater)
        {
        	byte[] fileData = null;
            
            try
            {
                fileData = file.ReadAllBytes(path);
            }
            catch (System.Exception)
            {
                return null;
            }

            List<ArchiveSETGRecord> rcd = new List<ArchiveSETGRecord>();


            //input stream
            System.IO.BinaryReader inputStream = new System.IO.BinaryReader(new System.IO.MemoryStream(fileData));

            //odczyt nagłówka
            ArchiveHeader header = new ArchiveHeader(inputStream.ReadBytes(DataSizeHeader));

            //policz ile zawiera rekordów
            int recordCounter = (fileData.Length - DataSizeHeader) / DataSizeRecord;

            //dane właściwe są wyendiowane little endianem	
            if (header.Type == ArchiveType.SETG)
            {
                //popiernie odczytaj wszystkie ustawienia i zapisz do listy
                for (UInt16 usRecordID = 0; usRecordID < recordCounter; usRecordID++)
                {
                    // The record count is (length - 16) / 8 by integer division, so a 99-byte file
                    // gives 10 records and ignores 3 trailing bytes. Files under 24 bytes give no
                    // records.
                    ArchiveSETGRecord record = new ArchiveSETGRecord(inputStream.ReadBytes(DataSizeRecord));
                    rcd.Add(record);
                }//foreach	  
            }//header

            //zamknij strumień
            inputStream.Close();

            if (rcd.Count > 0)
                return rcd.ToArray();
            else
                return null;//wróć nic

        }//FetchSettings

        /// <summary>
        /// Every node must be an ArchiveSETGRecord, and another type throws InvalidCastException
        /// before anything is written. Null or empty settings return false.
        /// </summary>
        public static bool StoreSettings(string softwareVersion, ITreeNode[] settings, string path, IFile file)
        {
            //sprawdź czy użytkownik zdefiniował ustawienia
            if (null != settings && settings.Length > 0)
            {
                //przygotuj dane wyjściowe
                System.IO.MemoryStream byteStream = new System.IO.MemoryStream();
                System.IO.BinaryWriter outputStream = new System.IO.BinaryWriter(byteStream);

                //przygotuj nagłówek
                ArchiveHeader archHeader = new ArchiveHeader(ArchiveType.SETG, (ushort)1, (ushort)0, "MPI530");
                //wyślij nagłówek do wyjścia
                outputStream.Write(archHeader.GetBytes());

                //kontenery na dane właściwe
                //zapisz ustawienia
                foreach (ArchiveSETGRecord records in settings)
                {
                    outputStream.Write(records.GetBytes());
                }//foreach


                //zamknij strumień
                outputStream.Close();

                //teraz zapisz na dysk
                try
                {
                    // ToArray still works after the writer has closed the MemoryStream. Success is
                    // assumed whenever no exception is thrown.
                    file.WriteBytes(path, byteStream.ToArray(), 0);
                    return true;
                }
                catch (System.Exception)
                {
                }
            }//if

            return false;

        }//StoreSettings

    }//class ArchiveReaderSETG

}//namespace FentaTro.Fullwypas.MPI530.MainSettings
