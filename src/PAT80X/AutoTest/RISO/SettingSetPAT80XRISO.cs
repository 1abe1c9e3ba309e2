/*
 * Manual RISO settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.RISO
{
    public class SettingSetPAT80XRISO : Manual.RISO.SettingSetPAT80XRISO
    {
        public SettingSetPAT80XRISO()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
