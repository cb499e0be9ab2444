using System.Collections.Generic;

namespace JallaLio.Flipchart
{
    /// <summary>
    /// The 12-byte head of a node file: an 8-byte magic value and two 16-bit versions.
    /// </summary>
    public class AsNodeHeader
    {
        public long m_Magic;
        public short m_Version1;
        public short m_Version2;
    }

    /// <summary>
    /// One node of the node tree. A soft node only links to the node with its id; it has no type,
    /// file id or children of its own.
    /// </summary>
    public class AsNode
    {
        public int m_NodeId;
        public short m_TypeId;
        public int m_FileId;
        public bool m_IsSoftNode;
        public AsNode m_ParentNode;
        public List<AsNode> m_ChildNodes;
        public List<AsNode> m_ChildSoftNodes;
    }
}
