/*
 * Writes an MPI-530 settings tree back as description files, mirroring SettingFetcherMPI530. The
 * constructor derives the device culture from Settings.arch in the same way, and StoreSettings
 * expects the fetcher's tree shape, with objects at child 0 and measurement points at child 1. It
 * returns true only when both branches convert and store.
 */
namespace FentaTro.Fullwypas.MPI530
{
    using Telbetor.Common;
    using Telbetor.Common.FileSystem;
    using Telbetor.Common.Progress;
    using FentaTro.Fullwypas.MPI530.MainSettings;

    public class SettingStorerMPI530 : ISettingStorer
    {
        string m_SoftwareVersion;
        string m_DeviceCultureName;
        string m_Path;
        IFile m_File;
        ProgressCallback m_ProgressUpdater;
        public SettingStorerMPI530(string softwareVersion, string path, IFile file, ProgressCallback progressUpdater)
        {
            m_SoftwareVersion = softwareVersion;
            m_Path = path;
            m_File = file;
            m_ProgressUpdater = progressUpdater;
            ITreeNode[] MainSettings = ArchiveReaderSETG.FetchSettings(softwareVersion, m_Path + "Settings.arch", file, progressUpdater);
            m_DeviceCultureName = DeviceCulture.GetName(MainSettings);
        }

        #region ISettingStorer Members

        public bool StoreSettings(ITreeNode tree)
        {
            // A root that is not a TreeNode throws InvalidCastException here; a root with any
            // other name returns false without writing anything.
            if (((TreeNode)tree).Name == "MPI-530 settings")
            {
                ArchiveDESCRecord[] records = ArchiveDESCRecordConverter.ConvertToRecords(tree.ChildNodes[0]);
                if (records != null)
                {
                    if (ArchiveReaderDESC.StoreDescriptions(m_SoftwareVersion, records, m_Path + SettingFetcherMPI530.ObjectsDescPath + m_File.DirectoryPathSeparator, m_File, m_DeviceCultureName))
                    {
                        // Points are stored only after the objects succeed; if the points then
                        // fail, the object files already written stay as they are.
                        records = ArchiveDESCRecordConverter.ConvertToRecords(tree.ChildNodes[1]);
                        if (records != null)
                        {
                            if (ArchiveReaderDESC.StoreDescriptions(m_SoftwareVersion, records, m_Path + SettingFetcherMPI530.MeasurementPointsDescPath + m_File.DirectoryPathSeparator, m_File, m_DeviceCultureName))
                               return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }
}
