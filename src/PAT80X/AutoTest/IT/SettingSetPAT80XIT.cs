/*
 * Manual IT settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.IT
{
    public class SettingSetPAT80XIT : Manual.IT.SettingSetPAT80XIT
    {
        public SettingSetPAT80XIT()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
