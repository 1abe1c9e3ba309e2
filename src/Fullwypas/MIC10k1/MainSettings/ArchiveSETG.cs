/*
 * A TreeNode with a name and children that adds no behaviour of its own.
 */
using Telbetor.Common;

namespace FentaTro.Fullwypas.MIC10k1.MainSettings
{
    class ArchiveSETG : TreeNode
    {
        public ArchiveSETG(ITreeNode[] childNodes, string nodeName)
            : base(childNodes, nodeName)
        { }
    }
}
