/*
 * A parentless tree node named "RLN" that holds no settings of its own.
 */
using Telbetor.Common;

namespace FentaTro.PAT80X.AutoTest.RLN
{
    public class SettingSetPAT80XRLN : ActivableTreeNode
    {
        public SettingSetPAT80XRLN()
            : base(null, "RLN")
        {
        }
    }
}
