/*
 * Adds nothing to TreeNode; the constructor passes the child nodes and name straight to the base.
 */
using Telbetor.Common;

namespace FentaTro.Fullwypas.MPI530.MainSettings
{
    class ArchiveSETG : TreeNode
    {
        public ArchiveSETG(ITreeNode[] childNodes, string nodeName)
            : base(childNodes, nodeName)
        { }
        
    }
}
