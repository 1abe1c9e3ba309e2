/*
 * Writes an edited settings tree back to the device directory as two description archives. The
 * constructor reads Settings.arch once to learn the device culture. StoreSettings then stores the
 * object descriptions and, only if that succeeds, the measurement point descriptions.
 */
using Telbetor.Common;
using Telbetor.Common.FileSystem;
using Telbetor.Common.Progress;
using FentaTro.SettingsXmlModel;
using FentaTro.Fullwypas.MIC10k1.MainSettings;


namespace FentaTro.Fullwypas.MIC10k1
{
    public class SettingStorerMIC10k1 : ISettingStorer, Telbetor.Common.IDataStorer
    {
        private string m_SoftwareVersion     = null;
        private string m_DeviceCultureName   = null;
        private string m_Path                = null;
        private IFile m_File                 = null;
        private ProgressCallback m_ProgressUpdater = null;

        public SettingStorerMIC10k1(string softwareVersion, string path, IFile file, ProgressCallback progressUpdater)
        {
            m_SoftwareVersion = softwareVersion;
            m_Path            = path;
            m_File            = file;
            m_ProgressUpdater = progressUpdater;

            // Settings.arch sits directly in path; if the file is missing, the culture stays null.
            ITreeNode[] mainSettings = ArchiveReaderSETG.FetchSettings(softwareVersion, path + "Settings.arch", file, progressUpdater);
            m_DeviceCultureName      = DeviceCulture.GetName(mainSettings);
        }

        public bool StoreSettings(ITreeNode tree)
        {
            // The tree must be a TreeNode named "MIC-10k1 settings", shaped like the one
            // SettingFetcherMIC10k1.FetchSettings builds: child 0 holds objects and child 1 holds
            // measurement points.
            if (((TreeNode)tree).Name == "MIC-10k1 settings")
            {
                // ConvertToRecords appends a ListEnd record after the children's records.
                ArchiveDESCRecord[] records = ArchiveDESCRecordConverter.ConvertToRecords(tree.ChildNodes[0]);
                if (records != null)
                {
                    if (ArchiveReaderDESC.StoreDescriptions(m_SoftwareVersion, records, m_Path + SettingFetcherMIC10k1.ObjectsDescPath + m_File.DirectoryPathSeparator, m_File, m_DeviceCultureName))
                    {
                        records = ArchiveDESCRecordConverter.ConvertToRecords(tree.ChildNodes[1]);
                        if (records != null)
                        {
                            // A failure here returns false but does not undo the object
                            // descriptions already written.
                            if (ArchiveReaderDESC.StoreDescriptions(m_SoftwareVersion, records, m_Path + SettingFetcherMIC10k1.MeasurementPointsDescPath + m_File.DirectoryPathSeparator, m_File, m_DeviceCultureName))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
    }
}
