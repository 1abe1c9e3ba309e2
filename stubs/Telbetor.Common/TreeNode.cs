// Stand-in for the maker's library Telbetor.Common (not available): only what FentaTro uses.
using System;

namespace Telbetor.Common
{
    /// <summary>
    /// Named node of a settings tree
    /// </summary>
    public class TreeNode : ITreeNode
    {
        protected string m_Name;
        protected ITreeNode[] m_ChildNodes;

        public TreeNode(ITreeNode[] childNodes, string name)
        {
            m_ChildNodes = childNodes;
            m_Name = name;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public ITreeNode[] ChildNodes
        {
            get { return m_ChildNodes; }
        }

        /// <summary>
        /// Sets the child at the index, growing the children array when needed (gaps stay null)
        /// </summary>
        public void SetChild(int index, ITreeNode child)
        {
            if (m_ChildNodes == null)
            {
                m_ChildNodes = new ITreeNode[index + 1];
            }
            else if (m_ChildNodes.Length <= index)
            {
                Array.Resize(ref m_ChildNodes, index + 1);
            }
            m_ChildNodes[index] = child;
        }
    }

    /// <summary>
    /// Node that can be switched on and off
    /// </summary>
    public class ActivableTreeNode : TreeNode
    {
        protected bool m_Active;

        public ActivableTreeNode(ITreeNode[] childNodes, string name)
            : base(childNodes, name)
        {
        }

        public bool Active
        {
            get { return m_Active; }
            set { m_Active = value; }
        }
    }
}
