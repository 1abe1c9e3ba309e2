using System;
using Telbetor.Common;
using Telbetor.Common.FileSystem;
using Telbetor.Common.Progress;
using FentaTro.Fullwypas.MIC10k1.MainSettings;

namespace FentaTro.Fullwypas.MIC10k1
{
    /// <summary>
    /// Wykonuje operacje odczytu nastawy z urządzania
    /// </summary>
    public class SettingFetcherMIC10k1 : ISettingFetcher, Telbetor.Common.IDataFetcher
    {
        private string               m_SoftwareVersion         = null;
        private string               m_DeviceCultureName       = null;
        private string               m_Path                    = null;
        private IFile                m_File                    = null;
        private ProgressCallback     m_ProgressUpdater         = null;

        /// <summary>
        /// Nazwa drzewa nastaw (opisy obiektów)
        /// </summary>
        public static readonly string ObjectsDescSettingSetName = "Objects descriptions";
        /// <summary>
        /// Ścierzka do katalogu z opisami obiektów
        /// </summary>
        public static readonly string ObjectsDescPath = "DescObj";
        /// <summary>
        /// Nazwa drzewa nastaw (opisy punktów pomiarowych)
        /// </summary>
        public static readonly string MeasurementPointsDescSettingSetName = "Measurement points descriptions";
        /// <summary>
        /// Ścierzka do katalogu z opisami punktów pomiarowych
        /// </summary>
        public static readonly string MeasurementPointsDescPath = "DescMeasPt";


        /// <summary>
        /// Konstruktor klasy odczytującej zapisane w urządzeniu nastawy
        /// </summary>
        /// <param name="softwareVersion">Wersja oprogramowania urządzenia</param>
        /// <param name="path">Katalog z plikami urządzenia</param>
        /// <param name="file">Implementacja odczytu/zapisu plików</param>
        /// <param name="progressUpdater">Implementacja wskaźnika postępu operacji</param>
        public SettingFetcherMIC10k1(string softwareVersion, string path, IFile file, ProgressCallback progressUpdater)
        {
            m_SoftwareVersion = softwareVersion;
            m_Path            = path;
            m_File            = file;
            m_ProgressUpdater = progressUpdater;

            // The main settings archive is read here only to learn the device culture. That
            // culture chooses the default names that Locale records show.
            ITreeNode[] mainSettings = ArchiveReaderSETG.FetchSettings(softwareVersion, path + "Settings.arch", file, progressUpdater);
            // The culture is fixed when the object is built, and later calls to FetchSettings
            // reuse it.
            m_DeviceCultureName      = DeviceCulture.GetName(mainSettings);
        }

        /// <summary>
        /// Główna metoda odczytująca ustawienia
        /// </summary>
        /// <returns>Zawiera wszystkie nastawy urządzenia</returns>
        public ITreeNode FetchSettings()
        {
            // The directory path must end with the separator, because the reader appends
            // ".metadata" and "desc.arch" to it directly. If the metadata file is missing, this
            // node has no records and no setting set is generated for it.
            ITreeNode objectDescriptions = new TreeNode(ArchiveReaderDESC.FetchDescritpions(m_SoftwareVersion, m_Path + ObjectsDescPath + m_File.DirectoryPathSeparator, ArchiveDESC.DefaultNames(ArchiveDESC.Description.Object, m_DeviceCultureName), m_File, m_ProgressUpdater),
                ObjectsDescSettingSetName);

            ITreeNode measurementPointDescriptions = new TreeNode(ArchiveReaderDESC.FetchDescritpions(m_SoftwareVersion, m_Path + MeasurementPointsDescPath + m_File.DirectoryPathSeparator, ArchiveDESC.DefaultNames(ArchiveDESC.Description.Point, m_DeviceCultureName), m_File, m_ProgressUpdater),
                MeasurementPointsDescSettingSetName);

            // The order of the children matters: objects at index 0, measurement points at index
            // 1. SettingsXmlGeneratorMIC10k1 reads them by these positions.
            return new TreeNode(new ITreeNode[] { objectDescriptions, measurementPointDescriptions }, "MIC-10k1 settings");
        }
    }
}
