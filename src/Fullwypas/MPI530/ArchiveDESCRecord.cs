using System;
using System.Collections.Generic;
using FentaTro.SettingsXmlModel;
using Telbetor.Common;
using System.Runtime.InteropServices;

namespace FentaTro.Fullwypas.MPI530
{
	#region record

	/// <summary>
	/// Klasa pomocnicza przechowująca dane w ramach listy rekordów
	/// </summary>
    public class ArchiveDESCRecord : ITreeNode
    {
        #region rodzaj rekordu

        /// <summary>
        /// Values must fit in 2 bits, because they are stored in bits 15-14 of the record word.
        /// </summary>
        public enum DESCRecordType
        {
            NotUsed = 0,    //nieużywany rekord listy
            Locale = 1,     //rekord typu locale
            File = 2,       //rekord typu plik
            ListEnd = 3     //znacznik końca listy
        }//enum

        #endregion

        #region pola

        //maksymalna długość tekstu w ramach opisu
        const int m_TextMaxLenght = 32;

        DESCRecordType m_RecordType;    //rodzaj rekordu
        UInt16 m_RecordID;              //numer rekordu
        string m_Text = "";             //tekst do wyświetlenia

        #endregion

        #region konstruktor i właściwości

        //buduj ustawienia DEVICE na podstawie danego rekordy listy
        public ArchiveDESCRecord(System.UInt16 data)
        {
            // Bits 15-14 hold the type and bits 13-0 the ID. For example, 0x8005 is File with ID
            // 5, and 0xC000 is ListEnd.
            m_RecordType = (DESCRecordType)((data & 0xC000) >> 14);
            m_RecordID = (ushort)(data & 0x3FFF);
        }

        public ArchiveDESCRecord(DESCRecordType recordType, UInt16 recordID)
        {
            this.m_RecordType = recordType;
            // The ID is cut to 14 bits, so its range is 0..16383. For example, 0x4001 becomes 1.
            this.m_RecordID = (UInt16)(recordID & 0x3FFF);
        }

        public DESCRecordType Type
        {
            get
            {
                return m_RecordType;
            }
        }

        public UInt16 ID
        {
            get
            {
                return m_RecordID;
            }
            set
            {
                // This setter does not mask, and ToUInt16 ORs the ID with the type bits, so
                // assigned IDs must stay within 0x3FFF.
                m_RecordID = value;
            }
        }

        public UInt16 ToUInt16()
        {
            // Inverse of the word constructor. For example, File with ID 5 gives 0x8005.
            return (UInt16)(m_RecordID | ((UInt16)m_RecordType << 14));
        }

        public string Text
        {
            set
            {
                m_Text = value;
            }
            get
            {
                return m_Text;
            }
        }

        public static int TextMaxLenght
        {
            get
            {
                return m_TextMaxLenght;
            }
        }

        /// <summary>
        /// Records are leaves with no children.
        /// </summary>
        public ITreeNode[] ChildNodes
        {
            get
            {
                return null;
            }
        }

        #endregion

    }//class ArchiveDESCRecord

	#endregion

	#region converter

	/// <summary>
	/// Konwerter umożliwiający start i odczyt listy ustawnień w postaci SettingSet
	/// </summary>
    [ComVisible(false)]
    public class ArchiveDESCRecordConverter
    {
        #region SettingSet->ArchiveDESCRecord[]

        /// <summary>
        /// Konwertuje text settings SettingSet-a na tablicę rekordów ArchiveDESC
        /// </summary>
        public static ArchiveDESCRecord[] ConvertToRecords(SettingsXmlModel.SettingSet settingSet)
        {
            // Always ends with a ListEnd record, so even a null or empty set gives a one-element
            // array.
            List<ArchiveDESCRecord> recordsList = new List<ArchiveDESCRecord>();

            //jest co konwertować
            if ((null != settingSet) &&
                (null != settingSet.TextSettings) &&
                (settingSet.TextSettings.Length > 0))
            {
                // IDs come from TextSetting.ID, cast to 16 bits and then cut to 14 bits by the
                // constructor. Every record becomes a File record.
                foreach (SettingsXmlModel.TextSetting text in settingSet.TextSettings)
                {
                    //BUGTRACKER 793 nie numeruj od zera
                    ArchiveDESCRecord record = new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.File, (UInt16)text.ID);
                    record.Text = text.Text;

                    recordsList.Add(record);
                }//foreach
            }//if

            //zakończ listę rekordem ListEnd
            recordsList.Add(new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.ListEnd, (UInt16)0));

            return recordsList.ToArray();
        }//ConvertToRecords

        /// <summary>
        /// Konwertuje text settings ITreeNode-a na tablicę rekordów ArchiveDESC
        /// </summary>
        public static ArchiveDESCRecord[] ConvertToRecords(ITreeNode treeNode)
        {
            List<ArchiveDESCRecord> recordsList = new List<ArchiveDESCRecord>();

            //jest co konwertować
            if ((null != treeNode) &&
                (null != treeNode.ChildNodes) &&
                (treeNode.ChildNodes.Length > 0))
            {
                // Children that are not ArchiveDESCRecord are skipped.
                foreach (ITreeNode child in treeNode.ChildNodes)
                {
                    if (child is ArchiveDESCRecord)
                        recordsList.Add((ArchiveDESCRecord)child);
                }//foreach
            }//if

            //zakończ listę rekordem ListEnd
            recordsList.Add(new ArchiveDESCRecord(ArchiveDESCRecord.DESCRecordType.ListEnd, (UInt16)0));

            return recordsList.ToArray();
        }//ConvertToRecords


        #endregion

        #region ArchiveDESCRecord[]->SettingSet


        /// <summary>
        /// Konwertuje listę ArchiveDESCRecord[] na SettingSet
        /// </summary>
        /// <param name="records">Lista dat settingsów do konwersji</param>
        /// <param name="settingSetName">Nazwa grupy settingsów</param>
        /// <returns>Konwersja ustawień na SettingsSet</returns>
        public static SettingsXmlModel.SettingSet ConvertToSettingSet(ArchiveDESCRecord[] records, string settingSetName)
        {
            SettingSet settingSetResult = null;

            if (null != records)
            {
                settingSetResult = new SettingSet();

                settingSetResult.Name = settingSetName;

                // Setting ID and Name are the array position, not the record ID. ListEnd entries
                // are skipped but still use up a position. For example, [File 4, ListEnd, File 9]
                // gives settings 0 and 2.
                for (int iNumber = 0; iNumber < records.Length; iNumber++)
                {
                    if (records[iNumber].Type != ArchiveDESCRecord.DESCRecordType.ListEnd)
                    {
                        TextSetting ts = new TextSetting();

                        ts.ID = iNumber;
                        ts.Name = iNumber.ToString();
                        ts.Text = records[iNumber].Text;
                        //zapisywane są tylko ustawienia o określonej pozycji, nie przyjmują one zatem min i max długości tekstu
                        ts.MinLength = 0;
                        ts.MaxLength = ArchiveDESCRecord.TextMaxLenght;

                        settingSetResult.AddTextSetting(ts);
                    }
                }//foreach

            }//if

            return settingSetResult;

        }//ConvertToSettingSet

        /// <summary>
        /// Konwertuje listę ArchiveDESCRecord[] w ramach treeNode na SettingSet
        /// </summary>
        /// <param name="recordsNode">Lista dat settingsów do konwersji</param>
        /// <param name="settingSetName">Nazwa grupy settingsów</param>
        /// <returns>Konwersja ustawień na SettingsSet</returns>
        public static SettingsXmlModel.SettingSet ConvertToSettingSet(TreeNode recordsNode, string settingSetName)
        {
            //zmienne tymczasowe
            List<ArchiveDESCRecord> recordsList = new List<ArchiveDESCRecord>();

            if (null != recordsNode)
            {
                if (null != recordsNode.ChildNodes)
                {
                    //przepisz rekordy do listy
                    ArchiveDESCRecord tmpRecord;
                    foreach (ITreeNode childNode in recordsNode.ChildNodes)
                    {
                        tmpRecord = (childNode as ArchiveDESCRecord);
                        if (null != tmpRecord)
                            recordsList.Add(tmpRecord);
                    }//foreach

                    // With no records the result is null, and the generator leaves the group out.
                    if (recordsList.Count > 0)
                    {
                        return ConvertToSettingSet(recordsList.ToArray(), settingSetName);
                    }
                }//childNodes		
            }//if	

            return null;

        }//ConvertToSettingSet


        #endregion


    }//class ArchiveDESCRecordConverter

	#endregion
}//namespace FentaTro.Fullwypas.MPI530
