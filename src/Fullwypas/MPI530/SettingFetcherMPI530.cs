/*
 * Reads MPI-530 description settings from files under a base path and builds them into a
 * two-branch tree. The constructor first reads Settings.arch to learn the device culture, which
 * later selects the default names handed to the description reader. FetchSettings then reads the
 * object and measurement point description directories and returns a root named "MPI-530
 * settings", with objects at child 0 and points at child 1. SettingStorerMPI530 and
 * SettingsXmlGeneratorMPI530 both index into this layout.
 */
namespace FentaTro.Fullwypas.MPI530
{
    using System;
    using Telbetor.Common;
    using Telbetor.Common.Fullwypas.CharacterConversion;
    using Telbetor.Common.FileSystem;
    using Telbetor.Common.Progress;
    using FentaTro.Fullwypas.MPI530.MainSettings;

    public class SettingFetcherMPI530 : ISettingFetcher
    {
        // names of subdirectories containing descriptions of objects and measurement points
        public static readonly string ObjectsDescSettingSetName = "Objects descriptions";
        public static readonly string ObjectsDescPath = "DescObj";
        /// <summary>
        /// The set names also name the tree nodes, and SettingsXmlParserMPI530 compares a
        /// settingSet's name against them, so changing them breaks that match.
        /// </summary>
        public static readonly string MeasurementPointsDescSettingSetName = "Measurement points descriptions";
        public static readonly string MeasurementPointsDescPath = "DescMeasPt";

        string m_SoftwareVersion;
        string m_DeviceCultureName;
        string m_Path;
        IFile m_File;
        ProgressCallback m_ProgressUpdater;
        public SettingFetcherMPI530(string softwareVersion, string path, IFile file, ProgressCallback progressUpdater)
        {
            m_SoftwareVersion = softwareVersion;
            m_Path = path;
            m_File = file;
            m_ProgressUpdater = progressUpdater;
            // m_Path is joined without a separator, so it must already end with one; for example,
            // "dir/" gives "dir/Settings.arch".
            ITreeNode[] MainSettings = ArchiveReaderSETG.FetchSettings(softwareVersion, m_Path + "Settings.arch", file, progressUpdater);
            m_DeviceCultureName = DeviceCulture.GetName(MainSettings);
        }
        #region ISettingFetcher Members

        ITreeNode ISettingFetcher.FetchSettings()
        {
            TreeNode subtreeObjects = new TreeNode(ArchiveReaderDESC.FetchDescritpions(m_SoftwareVersion, m_Path + ObjectsDescPath + m_File.DirectoryPathSeparator,
                                                    ArchiveDESC.DefaultNames(ArchiveDESC.Description.Object, m_DeviceCultureName), m_File, m_ProgressUpdater), ObjectsDescSettingSetName);
            TreeNode subtreeMeasurementPoints = new TreeNode(ArchiveReaderDESC.FetchDescritpions(m_SoftwareVersion, m_Path + MeasurementPointsDescPath + m_File.DirectoryPathSeparator,
                                                    ArchiveDESC.DefaultNames(ArchiveDESC.Description.Point, m_DeviceCultureName), m_File, m_ProgressUpdater), MeasurementPointsDescSettingSetName);
            // root subtree
            ITreeNode[] nodes = new ITreeNode[] { subtreeObjects, subtreeMeasurementPoints };
            return new TreeNode(nodes, "MPI-530 settings");
        }

        #endregion

    }
}
