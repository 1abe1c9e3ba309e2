/*
 * Gathers every setting group of the device into one tree. It creates four sub-fetchers, for
 * printer configuration, meter configuration, manual tests and automatic tests, all sharing one
 * serial port and query delegate. FetchSettings calls them in that order and places their results
 * under a root node named Meter settings. SettingStorerPAT80X relies on this child order when it
 * stores the tree.
 */
using Telbetor.Common;
using FentaTro.PAT80X.AutoTest;
using FentaTro.PAT80X.Manual;
using FentaTro.PAT80X.MeterConfig;
using FentaTro.PAT80X.PrinterConfig;

namespace FentaTro.PAT80X
{
    public class SettingFetcherPAT80X : ISettingFetcher
    {
        private SettingFetcherStorerPAT80XPrinterConfig m_PrinterConfigSettingFetcher;
        private SettingFetcherPAT80XMeterConfig m_MeterConfigSettingFetcher;
        private SettingFetcherStorerPAT80XManual m_ManualSettingFetcher;
        private SettingFetcherStorerPAT80XAutoTest m_AutoTestSettingFetcher;
 
        /// <summary>
        /// devicePAT806 goes only to the manual and auto-test fetchers; the two configuration
        /// fetchers do not take it.
        /// </summary>
        public SettingFetcherPAT80X(ISerialPort serialPort, Query.SimpleQueryDelegate query, bool devicePAT806)
        {
            this.m_PrinterConfigSettingFetcher = new SettingFetcherStorerPAT80XPrinterConfig(serialPort, query);
            this.m_MeterConfigSettingFetcher = new SettingFetcherPAT80XMeterConfig(serialPort, query);
            this.m_ManualSettingFetcher = new SettingFetcherStorerPAT80XManual(serialPort, query, devicePAT806);
            this.m_AutoTestSettingFetcher = new SettingFetcherStorerPAT80XAutoTest(serialPort, query, devicePAT806);
        }

        #region ISettingFetcher members

        public ITreeNode FetchSettings()
        {
            // Each result is cast to TreeNode. A null result passes through the cast, but a node
            // of another ITreeNode type throws InvalidCastException.
            TreeNode l_printerConfigSettingNode = (TreeNode)m_PrinterConfigSettingFetcher.FetchSettings();
            TreeNode l_meterConfigSettingNode = (TreeNode)m_MeterConfigSettingFetcher.FetchSettings();
            TreeNode l_manualSettingNode = (TreeNode)m_ManualSettingFetcher.FetchSettings();
            // The four fetches run one after another on the same port, and a failing fetch leaves
            // a null child in its position.
            TreeNode l_autoTestSettingNode = (TreeNode)m_AutoTestSettingFetcher.FetchSettings();

            // Children are placed at fixed indices: 0 printer, 1 meter configuration, 2 manual, 3
            // auto test.
            return new TreeNode(
                new ITreeNode[]{
                    l_printerConfigSettingNode, 
                    l_meterConfigSettingNode,
                    l_manualSettingNode, 
                    l_autoTestSettingNode
                }, "Meter settings");
        }

        #endregion
    }
}
