/*
 * Manual POWER settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.POWER
{
    public class SettingSetPAT80XPOWER : Manual.POWER.SettingSetPAT80XPOWER
    {
        public SettingSetPAT80XPOWER()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
