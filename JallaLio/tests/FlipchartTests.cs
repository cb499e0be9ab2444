/*
 * Tests the flipchart reader and its text helpers. NodeFile writes a small node file by hand, and
 * AsNodeParser turns it into an AsNode tree plus a map from node id to type id. AsCommon.ToString
 * renders that tree and that map as indented XML-like text. Other tests check how properties and
 * nested objects are printed, the name lookups, the IWB strings, the locked-property ids and the
 * file types AsFileUtil assigns by extension.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using JallaLio.Flipchart;
using Xunit;

namespace JallaLio.Tests
{
    public class FlipchartTests
    {
        /// <summary>
        /// A node file made by hand: flipchart 1 holds page 2 (with shape 3 and a soft link to 3),
        /// resource register 4 and a soft link to page 2.
        /// </summary>
        public static byte[] NodeFile()
        {
            MemoryStream pStream = new MemoryStream();
            BinaryWriter pWriter = new BinaryWriter(pStream);
            // An 8-byte header value and two shorts are written ahead of the node records.
            pWriter.Write(0x23206D6C75632023L);
            pWriter.Write((short)1);
            pWriter.Write((short)9);
            // An 'N' record is the letter, an int id, a short type and an int file id. Every
            // record that follows belongs to that node until its closing 'n'.
            void Node(int id, short type, int file) { pWriter.Write((byte)'N'); pWriter.Write(id); pWriter.Write(type); pWriter.Write(file); }
            // A soft link is 'S', the linked node id and a closing 's'. It takes no End.
            void Soft(int id) { pWriter.Write((byte)'S'); pWriter.Write(id); pWriter.Write((byte)'s'); }
            void End() { pWriter.Write((byte)'n'); }
            Node(1, 1, 100);
            Node(2, 2, 101);
            // Node 3 is opened and closed at once, so it becomes a leaf under page 2. Soft(3) then
            // still belongs to page 2, and the next End closes page 2.
            Node(3, 7, 102); End();
            Soft(3);
            End();
            // Node 4 and Soft(2) sit directly under node 1, and the final End closes node 1.
            Node(4, 16, 103); End();
            Soft(2);
            End();
            return pStream.ToArray();
        }

        [Fact]
        public void Parse_BuildsTheTreeTheMapAndItsText()
        {
            AsNodeParser pParser = AsNodeParser.Parse(new MemoryStream(NodeFile()));

            AsNode pRoot = pParser.AsNode;
            Assert.Equal(new[] { 1, 1, 100 }, new[] { pRoot.m_NodeId, pRoot.m_TypeId, pRoot.m_FileId });
            Assert.Null(pRoot.m_ParentNode);
            AsNode pPage = pRoot.m_ChildNodes[0];
            AsNode pShape = pPage.m_ChildNodes[0];
            Assert.Equal(new[] { 3, 7, 102 }, new[] { pShape.m_NodeId, pShape.m_TypeId, pShape.m_FileId });
            Assert.Same(pPage, pShape.m_ParentNode);
            // A leaf's child list is null, not empty.
            Assert.Null(pShape.m_ChildNodes);
            // Soft links go into m_ChildSoftNodes, apart from the hard children, and their parent
            // is set as well.
            Assert.True(pPage.m_ChildSoftNodes[0].m_IsSoftNode);
            Assert.Equal(3, pPage.m_ChildSoftNodes[0].m_NodeId);
            Assert.Same(pPage, pPage.m_ChildSoftNodes[0].m_ParentNode);
            Assert.Equal(4, pRoot.m_ChildNodes[1].m_NodeId);
            Assert.Equal(2, pRoot.m_ChildSoftNodes[0].m_NodeId);
            // The map holds every hard node except the root (1). Soft links add no entries.
            Assert.Equal(new Dictionary<int, short> { { 2, 2 }, { 3, 7 }, { 4, 16 } }, pParser.NodeIdToTypeIdMap);

            // Each level indents one more space, and hard children come before soft ones. A soft
            // node's type is looked up through the map, e.g. linkNodeId 3 → type 7 → AsShape.
            Assert.Equal(
                "<node softnode=\"0\" nodeId=\"1\" typeId=\"1\" type=\"AsFlipchart\" fileId=\"100\">\n" +
                " <node softnode=\"0\" nodeId=\"2\" typeId=\"2\" type=\"AsPage\" fileId=\"101\">\n" +
                "  <node softnode=\"0\" nodeId=\"3\" typeId=\"7\" type=\"AsShape\" fileId=\"102\">\n" +
                "  </node>\n" +
                "  <node softnode=\"1\" linkNodeId=\"3\" type=\"AsShape\">\n" +
                "  </node>\n" +
                " </node>\n" +
                " <node softnode=\"0\" nodeId=\"4\" typeId=\"16\" type=\"AsResourceRegister\" fileId=\"103\">\n" +
                " </node>\n" +
                " <node softnode=\"1\" linkNodeId=\"2\" type=\"AsPage\">\n" +
                " </node>\n" +
                "</node>\n",
                AsCommon.ToString(pRoot, pParser.NodeIdToTypeIdMap, 0));
        }

        [Fact]
        public void ParsePath_ReadsAReadOnlyNodeFile()
        {
            string sPath = Path.GetTempFileName();
            File.WriteAllBytes(sPath, NodeFile());
            // The read-only flag proves Parse opens the file for reading only.
            File.SetAttributes(sPath, FileAttributes.ReadOnly);
            // Root may still write a read-only file; the immutable flag stops that too.
            Chattr("+i", sPath);
            try
            {
                // The two hard children are pages 2 and 4. The soft link is not counted.
                Assert.Equal(2, AsNodeParser.Parse(sPath).AsNode.m_ChildNodes.Count);
            }
            finally
            {
                Chattr("-i", sPath);
                File.SetAttributes(sPath, FileAttributes.Normal);
                File.Delete(sPath);
            }
        }

        private static void Chattr(string p_sFlag, string p_sPath)
        {
            try
            {
                // chattr's exit code is never checked, so if the flag cannot be set the test goes
                // on without it. UseShellExecute false starts the program directly from PATH.
                using (Process pProcess = Process.Start(new ProcessStartInfo("chattr", p_sFlag + " \"" + p_sPath + "\"") { UseShellExecute = false }))
                    pProcess.WaitForExit();
            }
            catch (Win32Exception)
            {
                // No chattr here: the read-only attribute alone has to do.
            }
        }

        private static AsProperty Property(short id, object value)
        {
            // Wraps a value in an AsVariant, so any object, including a nested AsObject, can be a
            // property value.
            return new AsProperty { m_Id = id, m_Variant = new AsVariant { m_Object = value } };
        }

        [Fact]
        public void ObjectToString_NamesPropertiesByTypeAndExpandsNestedObjects()
        {
            AsInk pInk = new AsInk { m_ObjectId = 6, m_TypeId = (short)AsObjectTypeId.AsInk };
            pInk.m_PropertyArray.Add(Property((short)AsInkPropertyId.asPenWidth, 2));
            AsObject pShape = new AsObject
            {
                m_ObjectId = 5,
                m_TypeId = (short)AsObjectTypeId.AsShape,
                m_Reference = new AsNode { m_NodeId = 3 },
                m_Connection = new AsConnection { m_ObjectId = 9, m_ObjectTypeId = (short)AsObjectTypeId.AsPage }
            };
            pShape.m_PropertyArray.Add(Property((short)AsShapePropertyId.asName, "Box"));
            pShape.m_PropertyArray.Add(Property((short)AsShapePropertyId.asInk, pInk));

            // Each property line shows its position, its numeric id as Index, its name, the CLR
            // type of its value and the value in quotes. A nested object is expanded inside that
            // value, two spaces deeper. Reference prints the node id, and only objects that have
            // one show it.
            string sText =
                "Id[5] Type[AsShape] Reference[3] PropertyCount[2]  [\n" +
                "  Property[0] Index[4] Name[asName] ValueType[System.String] Value[\"Box\"] \n" +
                "  Property[1] Index[10] Name[asInk] ValueType[JallaLio.Flipchart.AsInk] Value[\"Id[6] Type[AsInk] PropertyCount[1]  [\n" +
                "    Property[0] Index[3] Name[asPenWidth] ValueType[System.Int32] Value[\"2\"] \n" +
                "\"] \n";
            Assert.Equal(sText, AsCommon.ToString(pShape, ""));

            pShape.m_Connection.m_HasConnectionObject = true;
            // The Connection line appears only while m_HasConnectionObject is set.
            Assert.Equal(sText + "Connection[ObjectID:9, Type:AsPage]\n", AsCommon.ToString(pShape, ""));
            // With no properties the text stops after PropertyCount, with no bracket block.
            Assert.Equal("Id[6] Type[AsInk] PropertyCount[0] \n", AsCommon.ToString(new AsInk { m_ObjectId = 6, m_TypeId = 20 }, ""));
        }

        [Fact]
        public void Names_UnknownIdsAndTypesGiveUnknownAndEveryListedMemberItsOwnName()
        {
            Assert.Equal("unknown", AsCommon.ToString(AsObjectTypeId.AsShape, 999));
            // Property ids are looked up per object type, so a shape's id asked for a line gives
            // "unknown".
            Assert.Equal("unknown", AsCommon.ToString(AsObjectTypeId.AsLine, (int)AsShapePropertyId.asName));
            Assert.Equal("unknown", AsCommon.ToString((AsObjectTypeId)999));
            // The raw id 9 resolves to asZ when the type is AsShape.
            Assert.Equal("asZ", AsCommon.ToString(AsObjectTypeId.AsShape, 9));
            Assert.Equal("asEndAPos", AsCommon.ToString(AsShapePropertyId.asEndAPos));
            Assert.Equal("asEndBPos", AsCommon.ToString(AsShapePropertyId.asEndBPos));
        }

        [Fact]
        public void IWBStringsAndLockedIds()
        {
            Assert.Equal("square", AsCommon.ToIWBString(AsPenCapStyle.Square));
            Assert.Equal("round", AsCommon.ToIWBString(AsPenCapStyle.Round));
            // Flat has no IWB string.
            Assert.Equal("unknown", AsCommon.ToIWBString(AsPenCapStyle.Flat));
            Assert.Equal("bevel", AsCommon.ToIWBString(AsPenJoinStyle.Bevel));
            Assert.Equal("round", AsCommon.ToIWBString(AsPenJoinStyle.Round));
            Assert.Equal("miter", AsCommon.ToIWBString(AsPenJoinStyle.Miter));
            Assert.Equal("butt", AsCommon.ToIWBString((AsPenJoinStyle)256));
            // Join styles outside the named ones map to "butt" for 256 and to "miter" for -1.
            Assert.Equal("miter", AsCommon.ToIWBString((AsPenJoinStyle)(-1)));

            Assert.True(AsCommon.GetAsLockedPropertyId(AsObjectTypeId.AsImage, out int nLocked));
            Assert.Equal(18, nLocked);
            Assert.False(AsCommon.GetAsLockedPropertyId(AsObjectTypeId.AsPage, out nLocked));
            // Types with no locked property return false and set the out value to 0.
            Assert.Equal(0, nLocked);
        }

        [Fact]
        public void FileUtil_TypesByExtension()
        {
            Assert.Equal(AsFileType.AsNode, AsFileUtil.GetAsFileType("a.in"));
            Assert.Equal(AsFileType.AsObject, AsFileUtil.GetAsFileType("a.io"));
            Assert.Equal(AsFileType.AsResource, AsFileUtil.GetAsFileType("a.ir"));
            Assert.Equal(AsFileType.AsFlipchart, AsFileUtil.GetAsFileType("a.fpg"));
            // Node-file extensions match case-sensitively, so ".FPG" is unknown. The media checks
            // below ignore case.
            Assert.Equal(AsFileType.AsUnknown, AsFileUtil.GetAsFileType("a.FPG"));

            Assert.Equal(AsMediaFileType.Image, AsFileUtil.GetAsMediaFileType("a.JPG"));
            Assert.Equal(AsMediaFileType.Video, AsFileUtil.GetAsMediaFileType("a.m4v"));
            Assert.Equal(AsMediaFileType.Audio, AsFileUtil.GetAsMediaFileType("a.Mp3"));
            Assert.Equal(AsMediaFileType.Flash, AsFileUtil.GetAsMediaFileType("a.swf"));
            // A name without an extension gives Unknown.
            Assert.Equal(AsMediaFileType.Unknown, AsFileUtil.GetAsMediaFileType("a"));
            Assert.True(AsFileUtil.IsBMPFile("a.BMP"));
        }
    }
}
