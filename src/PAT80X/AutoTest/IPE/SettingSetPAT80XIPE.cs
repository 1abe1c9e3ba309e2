/*
 * Manual IPE settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.IPE
{
    public class SettingSetPAT80XIPE : Manual.IPE.SettingSetPAT80XIPE
    {
        public SettingSetPAT80XIPE()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
