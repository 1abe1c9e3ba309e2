/*
 * Auto-test UP settings: the manual UP settings with the unlimited-time option turned off.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.UP
{
    public class SettingSetPAT80XUP : Manual.UP.SettingSetPAT80XUP
    {
        public SettingSetPAT80XUP()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
