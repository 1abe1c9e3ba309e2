/*
 * Writes a whole settings tree back to the device through four sub-storers that share one serial
 * port and query delegate. The tree is accepted only when its root is named Meter settings, and
 * its children are read by position in the layout that SettingFetcherPAT80X produces. Groups are
 * stored one after another, and the first failure stops the rest.
 */
using Telbetor.Common;
using FentaTro.PAT80X.Manual;
using FentaTro.PAT80X.MeterConfig;
using FentaTro.PAT80X.PrinterConfig;
using FentaTro.PAT80X.AutoTest;

namespace FentaTro.PAT80X
{
    public class SettingStorerPAT80X : ISettingStorer
    {
        private SettingFetcherStorerPAT80XPrinterConfig m_PrinterConfigSettingStorer;
        private SettingStorerPAT80XMeterConfig m_MeterConfigSettingStorer;
        private SettingFetcherStorerPAT80XManual m_ManualSettingStorer;
        private SettingFetcherStorerPAT80XAutoTest m_AutoTestSettingStorer;

        /// <summary>
        /// devicePAT806 goes only to the manual and auto-test storers.
        /// </summary>
        public SettingStorerPAT80X(ISerialPort serialPort, Query.SimpleQueryDelegate query, bool devicePAT806)
        {
            this.m_PrinterConfigSettingStorer = new SettingFetcherStorerPAT80XPrinterConfig(serialPort, query);
            this.m_MeterConfigSettingStorer = new SettingStorerPAT80XMeterConfig(serialPort, query);
            this.m_ManualSettingStorer = new SettingFetcherStorerPAT80XManual(serialPort, query, devicePAT806);
            this.m_AutoTestSettingStorer = new SettingFetcherStorerPAT80XAutoTest(serialPort, query, devicePAT806);
        }

        #region ISettingStorer members

        public bool StoreSettings(ITreeNode tree)
        {
            // The cast requires the root to be a TreeNode. Another ITreeNode type throws
            // InvalidCastException instead of returning false.
            if (((TreeNode)tree).Name == "Meter settings")
            {
                // The two configuration groups are unwrapped one level to reach the set inside,
                // while the manual and auto-test groups are passed whole.
                if (this.m_PrinterConfigSettingStorer.StoreSettings(tree.ChildNodes[0].ChildNodes[0]))
                {
                    // If an earlier store fails, nothing after it is attempted, and no earlier
                    // write is undone.
                    if (this.m_MeterConfigSettingStorer.StoreSettings(tree.ChildNodes[1].ChildNodes[0]))
                    {
                        if (this.m_ManualSettingStorer.StoreSettings(tree.ChildNodes[2]))
                        {
                            if (this.m_AutoTestSettingStorer.StoreSettings(tree.ChildNodes[3]))
                            {
                                // True only when all four stores succeed, in order.
                                return true;
                            }
                        }
                    }
                }
            }
            // A wrong root name or any failed store gives false, with no indication of which step
            // failed.
            return false;
        }

        #endregion
    }
}
