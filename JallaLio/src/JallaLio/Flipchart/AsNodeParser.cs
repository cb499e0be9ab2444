/*
 * Reads a binary node tree from a stream: a fixed header, then a root node followed by a flat run
 * of start and end marker bytes that the parser folds into parent/child links. Open must run
 * before Parse, and the static Parse overloads do both. While walking the markers, each hard
 * child's id is recorded in NodeIdToTypeIdMap, and the finished root is exposed through AsNode.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace JallaLio.Flipchart
{
    public class AsNodeParser : IDisposable
    {
        public AsNode AsNode { get; private set; }
        /// <summary>
        /// ReadNode fills this map with hard child nodes only; the root and soft nodes are not
        /// added, and a repeated node id keeps the last type id.
        /// </summary>
        public Dictionary<int, short> NodeIdToTypeIdMap { get; }

        private BinaryReader m_BinaryReader;

        private AsNodeHeader m_AsNodeHeader;

        public AsNodeParser()
        {
            NodeIdToTypeIdMap = new Dictionary<int, short>();
        }

        public void Dispose()
        {
            m_BinaryReader.Dispose();
        }

        public void Open(Stream stream)
        {
            m_BinaryReader = new BinaryReader(stream);
        }

        public bool Parse()
        {
            // The header must be consumed first so the reader sits at the root's start code; its
            // fields are stored but not checked.
            m_AsNodeHeader = ReadHeader();
            AsNode = ReadNode();

            return true;
        }

        public static AsNodeParser Parse(string path)
        {
            using (FileStream fs = System.IO.File.Open(path, FileMode.Open, FileAccess.Read))
            {
                return Parse(fs);
            }
        }

        public static AsNodeParser Parse(Stream stream)
        {
            AsNodeParser parser = new AsNodeParser();
            parser.Open(stream);
            parser.Parse();
            return parser;
        }

        AsNodeHeader ReadHeader()
        {
            AsNodeHeader nodeHeader = new AsNodeHeader();

            // BinaryReader reads little-endian: 8 bytes of magic followed by two 2-byte version
            // fields, 12 bytes in all.
            nodeHeader.m_Magic = m_BinaryReader.ReadInt64();
            nodeHeader.m_Version1 = m_BinaryReader.ReadInt16();
            nodeHeader.m_Version2 = m_BinaryReader.ReadInt16();

            return nodeHeader;
        }

        AsNode ReadNode()
        {
            AsNode node = new AsNode();
            // The check result is ignored, so a wrong leading byte is only logged and parsing
            // continues.
            CheckStartEndCode(m_BinaryReader.ReadByte(), AsNodeStartEndCode.Node_StartCode);

            node.m_NodeId = m_BinaryReader.ReadInt32();
            node.m_TypeId = m_BinaryReader.ReadInt16();
            node.m_FileId = m_BinaryReader.ReadInt32();

            AsNode curNode = node;
            // Counts open markers, starting at 1 for the root. Example: root start, child start
            // (2), child Node_EndCode (1, current back to root), root end (0, consumed, loop
            // stops).
            int nNesting = 1;
            do
            {
                // Peeking without consuming lets an end code be recognised before it is read;
                // PeekChar returns -1 at the end of the stream.
                long nextCode = m_BinaryReader.PeekChar();
                byte code;
                if (nextCode == (byte)AsNodeStartEndCode.Node_EndCode ||
                    nextCode == (byte)AsNodeStartEndCode.NodeBinary_EndCode)
                {
                    nNesting--;
                    if (nNesting <= 0)
                    {
                        // EOF
                        m_BinaryReader.ReadByte();
                        if (!IsEOF())
                            Log4NetHelper.Instance.ErrorLog(typeof(AsNodeParser), "should be the end of file");

                        break;
                    }

                    // Only Node_EndCode moves the current node up to its parent;
                    // NodeBinary_EndCode lowers the count but leaves the current node unchanged.
                    byte b = m_BinaryReader.ReadByte();
                    if (b == (byte)AsNodeStartEndCode.Node_EndCode)
                        curNode = curNode.m_ParentNode;
                }
                else
                {
                    code = m_BinaryReader.ReadByte();
                    if (code == (byte)AsNodeStartEndCode.Node_StartCode)
                    {
                        AsNode subNode = new AsNode();
                        subNode.m_IsSoftNode = false;
                        subNode.m_NodeId = m_BinaryReader.ReadInt32();
                        subNode.m_TypeId = m_BinaryReader.ReadInt16();
                        subNode.m_FileId = m_BinaryReader.ReadInt32();

                        subNode.m_ParentNode = curNode;
                        NodeIdToTypeIdMap[subNode.m_NodeId] = subNode.m_TypeId;

                        if (curNode.m_ChildNodes == null)
                            curNode.m_ChildNodes = new List<AsNode>();
                        curNode.m_ChildNodes.Add(subNode);
                        curNode = subNode;
                    }
                    else if (code == (byte)AsNodeStartEndCode.SoftNode_StartCode)
                    {
                        // Soft nodes carry just an id and sit in a separate list. They never
                        // become the current node, yet they still raise the nesting count, so each
                        // one needs its own end code to balance it.
                        AsNode subNode = new AsNode();
                        subNode.m_IsSoftNode = true;
                        subNode.m_NodeId = m_BinaryReader.ReadInt32();
                        subNode.m_ParentNode = curNode;

                        if (curNode.m_ChildSoftNodes == null)
                            curNode.m_ChildSoftNodes = new List<AsNode>();
                        curNode.m_ChildSoftNodes.Add(subNode);
                    }

                    // This runs for any consumed byte that is not an end code, including a byte
                    // that is neither start code.
                    nNesting++;
                }
            } while(!IsEOF());

            return node;
        }

        bool CheckStartEndCode(byte b, AsNodeStartEndCode code)
        {
            if (b == (int)code)
                return true;

            Log4NetHelper.Instance.ErrorLog(typeof(AsNodeParser), string.Format("incorrect start or end code.  Pos[{0:X}]", m_BinaryReader.BaseStream.Position));
            return false;
        }

        bool IsEOF()
        {
            // Requires a stream that reports Length, and ends the loop even when end codes are
            // still owed.
            return (m_BinaryReader.BaseStream.Position == m_BinaryReader.BaseStream.Length);
        }
    }
}
