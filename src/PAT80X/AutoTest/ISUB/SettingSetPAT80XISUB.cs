/*
 * Manual ISUB settings, with unlimited time switched off after the base constructor's Init has
 * enabled it.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.ISUB
{
    public class SettingSetPAT80XISUB : Manual.ISUB.SettingSetPAT80XISUB
    {
        public SettingSetPAT80XISUB()
        {
            m_SupportsTimeUnlimited = false;
        }
    }
}
