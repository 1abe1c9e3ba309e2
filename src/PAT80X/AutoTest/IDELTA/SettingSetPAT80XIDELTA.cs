/*
 * Manual IDELTA settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.IDELTA
{
    public class SettingSetPAT80XIDELTA : Manual.IDELTA.SettingSetPAT80XIDELTA
    {
        public SettingSetPAT80XIDELTA()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
