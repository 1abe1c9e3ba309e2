// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
namespace Telbetor.Common
{
    /// <summary>
    /// Node of a settings tree
    /// </summary>
    public interface ITreeNode
    {
        ITreeNode[] ChildNodes { get; }
    }
}
