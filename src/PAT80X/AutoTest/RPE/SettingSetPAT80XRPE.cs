/*
 * Manual RPE settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.RPE
{
    public class SettingSetPAT80XRPE : Manual.RPE.SettingSetPAT80XRPE
    {
        public SettingSetPAT80XRPE()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
