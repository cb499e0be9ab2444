/*
 * Turns the As object model into readable text: a node tree becomes indented XML-like markup, an
 * object becomes a property-by-property dump, and numeric type and property ids become their
 * names. The tree and dump printers call themselves recursively and call the name lookups. The
 * two-argument lookup picks a per-type property table from an object's type id and casts the
 * integer into that table's enum. Every id-to-name lookup returns "unknown" for a value it does
 * not list rather than throwing. Two smaller helpers map pen cap and join styles to lowercase
 * words and report which object types have a locked property; no state is kept and every method is
 * static.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JallaLio.Flipchart
{
    /// <summary>
    /// Common functions used in As model
    /// </summary>
    public class AsCommon
    {
        // get string for the given node tree
        public static string ToString(AsNode node, Dictionary<int, short> nodeMap, int level)
        {
            string result = "";
            // One space is written per level of depth, before both the opening tag and the
            // matching closing tag further down, so a node at level 2 starts with two spaces and
            // its closing tag lines up under its opening tag. Callers normally start at level 0; a
            // negative level skips the loop and gives no indent.
            for (int i = 0; i < level; i++) result += " ";
            // A soft node has no type of its own in this output. Its m_NodeId is written as
            // linkNodeId and used as a key into nodeMap, whose short value is cast to
            // AsObjectTypeId to get the type name. The Dictionary indexer throws
            // KeyNotFoundException when the key is absent, so nodeMap must hold an entry for every
            // soft node id reachable from the starting node. A mapped value that the type lookup
            // does not list prints as type="unknown".
            if (node.m_IsSoftNode)
            {
                result += string.Format("<node softnode=\"1\" linkNodeId=\"{0}\" " +
                    "type=\"{1}\">\n", node.m_NodeId,
                    ToString((AsObjectTypeId)nodeMap[node.m_NodeId]));
            }
            else
            {
                // A regular node writes its type id twice, once as the raw number in typeId and
                // once as its name in type, plus its file id. nodeMap is not read on this branch,
                // so only soft nodes need entries in the map. The attribute values are numbers or
                // names from the fixed lookup tables, so they hold only digits and identifier
                // characters.
                result += string.Format("<node softnode=\"0\" nodeId=\"{0}\" " +
                    "typeId=\"{1}\" type=\"{2}\" fileId=\"{3}\">\n",
                    node.m_NodeId, node.m_TypeId, ToString((AsObjectTypeId)node.m_TypeId),
                    node.m_FileId);
            }
            // Hard children are all emitted before soft children, each one level deeper. So a
            // node's output lists every entry of m_ChildNodes and then every entry of
            // m_ChildSoftNodes, whatever order they might have elsewhere. A null list is skipped
            // and an empty list adds nothing, so a leaf produces just its opening and closing tag
            // lines. Recursion depth equals the depth of the tree being printed.
            if (node.m_ChildNodes != null)
            {
                foreach (AsNode childNode in node.m_ChildNodes)
                    result += ToString(childNode, nodeMap, level + 1);
            }
            if (node.m_ChildSoftNodes != null)
            {
                foreach (AsNode childNode in node.m_ChildSoftNodes)
                    result += ToString(childNode, nodeMap, level + 1);
            }
            // For a root at level 0 with one hard child and nothing else, the result is four
            // lines: the root's opening tag, the child's opening tag after one space, the child's
            // closing tag after one space, then the root's closing tag. Every line, including the
            // last, ends with a newline, so results of sibling calls can be joined directly.
            for (int i = 0; i < level; i++) result += " ";
            result += "</node>\n";
            return result;
        }
        // get string for the given object
        public static string ToString(AsObject asObject, string prefix)
        {
            // The header line gets no prefix; only property lines and the connection line are
            // prefixed. A caller that wants the header indented must write that indent itself. In
            // a nested dump, the header starts straight after the opening Value[" of the parent's
            // property line.
            string result = "";
            result += "Id[" + asObject.m_ObjectId.ToString() + "] ";
            // m_TypeId is cast to AsObjectTypeId and named by the type lookup. The same cast is
            // used again when each property name is looked up, so the header's Type[...] and the
            // property names always come from the same type value.
            result += "Type[" + ToString((AsObjectTypeId)asObject.m_TypeId) + "] ";
            // An object without a reference leaves out the Reference[...] field altogether. One
            // that has a reference shows the referenced node's m_NodeId, the same id the node-tree
            // printer writes as nodeId or linkNodeId.
            if (asObject.m_Reference != null)
                result += "Reference[" + asObject.m_Reference.m_NodeId.ToString() + "] ";
            result += "PropertyCount[" + asObject.m_PropertyArray.Count().ToString() + "] ";
            // Only an object with at least one property gets the extra " [" marker before the
            // newline. An empty object's header ends straight after PropertyCount[0] followed by a
            // space and a newline, and no property lines follow.
            if (asObject.m_PropertyArray.Count() > 0) result += " [";
            result += "\n";
            // Property[i] is the entry's position in m_PropertyArray, while Index[...] is the
            // property id stored in that entry. The two generally differ: for example, the third
            // entry holding id 5 prints Property[2] Index[5]. Count() is the LINQ extension and is
            // evaluated on every pass of the loop.
            for (int i = 0; i < asObject.m_PropertyArray.Count(); i++)
            {
                result += prefix;
                result += "  Property[" + i.ToString() + "] ";
                result += "Index[" + asObject.m_PropertyArray[i].m_Id.ToString() + "] ";
                // The property name is looked up against the owning object's type, not the value's
                // type. Many property enums reuse the same names at different positions, so an
                // integer m_Id only has meaning together with its type. The same number can name
                // asLocked in one table, something else in another, or print unknown when the type
                // has no table in the dispatcher.
                result += "Name[" + ToString(
                    (AsObjectTypeId)asObject.m_TypeId,
                    asObject.m_PropertyArray[i].m_Id) + "] ";
                // m_Object is expected to be non-null. GetType() is called on it directly, so a
                // variant holding null throws NullReferenceException before anything else of that
                // property is written. ValueType shows the full runtime type name, for example
                // System.String or System.Int32.
                AsVariant asVariant = asObject.m_PropertyArray[i].m_Variant;
                result += "ValueType[" + asVariant.m_Object.GetType().ToString() + "] ";
                // The five type tests use == on Type, which is an exact match. Only values whose
                // runtime type is exactly AsResourceRegister, AsInk, AsOrigin, AsTransform or
                // AsLabel are expanded recursively. An instance of a subclass of one of them falls
                // through to the last branch and prints its own ToString(). The cast to AsObject
                // succeeds only when the value is an AsObject at run time; otherwise it throws
                // InvalidCastException.
                if (asVariant.m_Object.GetType() == typeof(AsResourceRegister))
                {
                    // The nested dump gets the prefix plus two spaces, so each level of nesting
                    // indents its property and connection lines two more spaces. The nested
                    // object's whole multi-line text, including its trailing newline characters,
                    // is placed between the quotes of Value["..."]. The parent line therefore
                    // spans several lines of output, and its closing quote and bracket come after
                    // the nested dump's last newline.
                    result += "Value[\"" + ToString((AsObject)asVariant.m_Object,
                        prefix + "  ") + "\"] ";
                }
                else if (asVariant.m_Object.GetType() == typeof(AsInk))
                {
                    // The nested object's property names come from its own m_TypeId, not from the
                    // parent's type. So an ink value whose m_TypeId is AsInk has its entries named
                    // by the AsInkPropertyId table, while the parent's entry that holds it is
                    // named from the parent's table.
                    result += "Value[\"" + ToString((AsObject)asVariant.m_Object,
                        prefix + "  ") + "\"] ";
                }
                else if (asVariant.m_Object.GetType() == typeof(AsOrigin))
                {
                    // An origin value is expanded the same way. Its property lines use the
                    // AsOriginPropertyId table, which names only two ids, so any other id stored
                    // in it prints Name[unknown].
                    result += "Value[\"" + ToString((AsObject)asVariant.m_Object,
                        prefix + "  ") + "\"] ";
                }
                else if (asVariant.m_Object.GetType() == typeof(AsTransform))
                {
                    // A transform value is expanded the same way, and its entries are named
                    // through the AsTransformPropertyId table. This branch and the other four
                    // recursive branches build identical text; they differ only in which runtime
                    // type they match.
                    result += "Value[\"" + ToString((AsObject)asVariant.m_Object,
                        prefix + "  ") + "\"] ";
                }
                else if (asVariant.m_Object.GetType() == typeof(AsLabel))
                {
                    result += "Value[\"" + ToString((AsObject)asVariant.m_Object,
                        prefix + "  ") + "\"] ";
                }
                else
                {
                    // Everything not matched above, such as numbers, strings, booleans or other
                    // model types, is printed through its own ToString(). Its format therefore
                    // follows that type's override, and for a type without one it is the type's
                    // full name. Strings are written as they are, without escaping, so quotes or
                    // newlines inside a value appear unchanged between the surrounding quotes.
                    result += "Value[\"" + asVariant.m_Object.ToString() + "\"] ";
                }
                // Each property ends its own line. For a nested value this newline comes after the
                // nested dump's own final newline, which leaves a line holding only the closing
                // quote, bracket and space.
                result += "\n";
            }
            // Both conditions must hold before anything is written. A connection object that
            // exists but has m_HasConnectionObject false prints nothing, and a null m_Connection
            // is skipped before its flag is read. When printed, the line carries the prefix and
            // gives the connected object's id and type name.
            if (asObject.m_Connection != null && asObject.m_Connection.m_HasConnectionObject)
            {
                result += prefix;
                result += "Connection[ObjectID:" + asObject.m_Connection.m_ObjectId +
                    ", Type:" + ToString((AsObjectTypeId)
                    asObject.m_Connection.m_ObjectTypeId) +
                    "]\n";
            }
            // For example, take an AsPage object with id 7, no reference, no connection and one
            // string property named asName holding Page 1, printed with an empty prefix. The
            // result is "Id[7] Type[AsPage] PropertyCount[1]  [" and a newline, then "
            // Property[0] Index[k] Name[asName] ValueType[System.String] Value["Page 1"] " and a
            // newline, where k is that entry's stored id.
            return result;
        }
        // get string for the property represented by the given value pair
        public static string ToString(AsObjectTypeId typeId, int propertyId)
        {
            // Each case casts the integer into the property enum of its type and defers to that
            // enum's overload. Casting an int to an enum never throws in C#, even for values the
            // enum does not define, so an out-of-range id reaches the table's default and comes
            // back as unknown.
            switch (typeId)
            {
                case AsObjectTypeId.AsFlipchart:
                    return ToString((AsFlipchartPropertyId)propertyId);
                case AsObjectTypeId.AsPage:
                    return ToString((AsPagePropertyId)propertyId);
                case AsObjectTypeId.AsBackground:
                    return ToString((AsBackgroundPropertyId)propertyId);
                case AsObjectTypeId.AsGrid:
                    return ToString((AsGridPropertyId)propertyId);
                case AsObjectTypeId.AsGridStyle:
                    return ToString((AsGridStylePropertyId)propertyId);
                case AsObjectTypeId.AsShape:
                    return ToString((AsShapePropertyId)propertyId);
                case AsObjectTypeId.AsShapeRes:
                    return ToString((AsShapeResPropertyId)propertyId);
                case AsObjectTypeId.AsTransform:
                    return ToString((AsTransformPropertyId)propertyId);
                case AsObjectTypeId.AsInk:
                    return ToString((AsInkPropertyId)propertyId);
                case AsObjectTypeId.AsTextRes:
                    return ToString((AsTextResPropertyId)propertyId);
                case AsObjectTypeId.AsText:
                    return ToString((AsTextPropertyId)propertyId);
                case AsObjectTypeId.AsTextRun:
                    return ToString((AsTextRunPropertyId)propertyId);
                case AsObjectTypeId.AsImageRes:
                    return ToString((AsImageResPropertyId)propertyId);
                case AsObjectTypeId.AsImage:
                    return ToString((AsImagePropertyId)propertyId);
                case AsObjectTypeId.AsLabel:
                    return ToString((AsLabelPropertyId)propertyId);
                case AsObjectTypeId.AsOrigin:
                    return ToString((AsOriginPropertyId)propertyId);
                case AsObjectTypeId.AsAnnotation:
                    return ToString((AsAnnotationPropertyId)propertyId);
                case AsObjectTypeId.AsAnnotationRes:
                    return ToString((AsAnnotationResPropertyId)propertyId);
                case AsObjectTypeId.AsMediaContainer:
                    return ToString((AsMediaContainerPropertyId)propertyId);
                case AsObjectTypeId.AsMediaFileRes:
                    return ToString((AsMediaFileResPropertyId)propertyId);
                case AsObjectTypeId.AsRenderableGroup:
                    return ToString((AsRenderableGroupPropertyId)propertyId);
                case AsObjectTypeId.AsActionOpenExternal:
                    return ToString((AsActionOpenExternalPropertyId)propertyId);
                case AsObjectTypeId.AsResourceRegister:
                    return ToString((AsResourceRegisterPropertyId)propertyId);
                case AsObjectTypeId.AsActionNavigate:
                    return ToString((AsActionNavigatePropertyId)propertyId);
                case AsObjectTypeId.AsActionSelectTool:
                    return ToString((AsActionSelectToolPropertyId)propertyId);
                case AsObjectTypeId.AsActionApp:
                    return ToString((AsActionAppPropertyId)propertyId);
                // These six types have no property table; their case labels only break out of the
                // switch. The result is the same as if they were not listed, because every type
                // that does not return inside the switch reaches the final return.
                case AsObjectTypeId.AsLine:
                case AsObjectTypeId.AsLineRes:
                case AsObjectTypeId.AsApp:
                case AsObjectTypeId.AsActionMove:
                case AsObjectTypeId.AsMotion:
                case AsObjectTypeId.AsActionOnObject:
                    break;
            }
            // unknown is returned both for a type without a table and, through each table's
            // default, for an id that a known type's table lacks. The caller cannot tell the two
            // cases apart from the returned text alone.
            return "unknown";
        }
        // get string for the type of given object
        public static string ToString(AsObjectTypeId id)
        {
            // The returned strings are literals that match the enum member names. Renaming a
            // member therefore does not change the output until its case string is edited too. The
            // compiler rejects duplicate case labels, so every member listed here has its own
            // numeric value and each value maps to exactly one name.
            switch (id)
            {
                case AsObjectTypeId.AsFlipchart:
                    return "AsFlipchart";
                case AsObjectTypeId.AsPage:
                    return "AsPage";
                case AsObjectTypeId.AsAnnotation:
                    return "AsAnnotation";
                case AsObjectTypeId.AsAnnotationRes:
                    return "AsAnnotationRes";
                case AsObjectTypeId.AsLine:
                    return "AsLine";
                case AsObjectTypeId.AsLineRes:
                    return "AsLineRes";
                case AsObjectTypeId.AsShape:
                    return "AsShape";
                case AsObjectTypeId.AsShapeRes:
                    return "AsShapeRes";
                case AsObjectTypeId.AsImage:
                    return "AsImage";
                case AsObjectTypeId.AsImageRes:
                    return "AsImageRes";
                case AsObjectTypeId.AsText:
                    return "AsText";
                case AsObjectTypeId.AsTextRes:
                    return "AsTextRes";
                case AsObjectTypeId.AsGrid:
                    return "AsGrid";
                case AsObjectTypeId.AsGridStyle:
                    return "AsGridStyle";
                case AsObjectTypeId.AsTransform:
                    return "AsTransform";
                case AsObjectTypeId.AsResourceRegister:
                    return "AsResourceRegister";
                case AsObjectTypeId.AsApp:
                    return "AsApp";
                case AsObjectTypeId.AsRenderableGroup:
                    return "AsRenderableGroup";
                case AsObjectTypeId.AsInk:
                    return "AsInk";
                case AsObjectTypeId.AsOrigin:
                    return "AsOrigin";
                case AsObjectTypeId.AsActionSelectTool:
                    return "AsActionSelectTool";
                case AsObjectTypeId.AsActionNavigate:
                    return "AsActionNavigate";
                case AsObjectTypeId.AsActionMove:
                    return "AsActionMove";
                case AsObjectTypeId.AsActionApp:
                    return "AsActionApp";
                case AsObjectTypeId.AsActionOpenExternal:
                    return "AsActionOpenExternal";
                case AsObjectTypeId.AsMotion:
                    return "AsMotion";
                case AsObjectTypeId.AsActionOnObject:
                    return "AsActionOnObject";
                case AsObjectTypeId.AsBackground:
                    return "AsBackground";
                case AsObjectTypeId.AsMediaFileRes:
                    return "AsMediaFileRes";
                case AsObjectTypeId.AsTextRun:
                    return "AsTextRun";
                // The undo-step, tool, gradebook and similar types from here down have names here
                // but no entry in the property dispatcher above. A dump of such an object shows
                // its type name, but every property line shows Name[unknown].
                case AsObjectTypeId.AsUndoStep:
                    return "AsUndoStep";
                case AsObjectTypeId.AsUndoNewPage:
                    return "AsUndoNewPage";
                case AsObjectTypeId.AsUndoReorderPages:
                    return "AsUndoReorderPages";
                case AsObjectTypeId.AsUndoDeletePage:
                    return "AsUndoDeletePage";
                case AsObjectTypeId.AsUndoResetPage:
                    return "AsUndoResetPage";
                case AsObjectTypeId.AsUndoClearPage:
                    return "AsUndoClearPage";
                case AsObjectTypeId.AsUndoNewObject:
                    return "AsUndoNewObject";
                case AsObjectTypeId.AsUndoEditObject:
                    return "AsUndoEditObject";
                case AsObjectTypeId.AsUndoDeleteObject:
                    return "AsUndoDeleteObject";
                case AsObjectTypeId.AsCategory:
                    return "AsCategory";
                case AsObjectTypeId.AsMetaProperty:
                    return "AsMetaProperty";
                case AsObjectTypeId.AsMetaResourceFolder:
                    return "AsMetaResourceFolder";
                case AsObjectTypeId.AsActionOnText:
                    return "AsActionOnText";
                case AsObjectTypeId.AsTempResIndex:
                    return "AsTempResIndex";
                case AsObjectTypeId.AsConnector:
                    return "AsConnector";
                case AsObjectTypeId.AsLabel:
                    return "AsLabel";
                case AsObjectTypeId.AsQuestion:
                    return "AsQuestion";
                case AsObjectTypeId.AsTest:
                    return "AsTest";
                case AsObjectTypeId.AsContainerToolStore:
                    return "AsContainerToolStore";
                case AsObjectTypeId.AsContainerToolSet:
                    return "AsContainerToolSet";
                case AsObjectTypeId.AsToolSelect:
                    return "AsToolSelect";
                case AsObjectTypeId.AsToolPen:
                    return "AsToolPen";
                case AsObjectTypeId.AsToolHighlighter:
                    return "AsToolHighlighter";
                case AsObjectTypeId.AsToolEraser:
                    return "AsToolEraser";
                case AsObjectTypeId.AsToolText:
                    return "AsToolText";
                case AsObjectTypeId.AsToolHandwriting:
                    return "AsToolHandwriting";
                case AsObjectTypeId.AsToolConnector:
                    return "AsToolConnector";
                case AsObjectTypeId.AsObject:
                    return "AsObject";
                case AsObjectTypeId.AsToolFloodFill:
                    return "AsToolFloodFill";
                case AsObjectTypeId.AsAS4:
                    return "AsAS4";
                case AsObjectTypeId.AsSetting:
                    return "AsSetting";
                case AsObjectTypeId.AsToolShape:
                    return "AsToolShape";
                case AsObjectTypeId.AsToolMagicInk:
                    return "AsToolMagicInk";
                case AsObjectTypeId.AsToolPageZoom:
                    return "AsToolPageZoom";
                case AsObjectTypeId.AsMediaContainer:
                    return "AsMediaContainer";
                case AsObjectTypeId.AsUndoReplaceAnnotations:
                    return "AsUndoReplaceAnnotations";
                case AsObjectTypeId.AsToolShapeRecognition:
                    return "AsToolShapeRecognition";
                case AsObjectTypeId.AsUserDefinedButtonItem:
                    return "AsUserDefinedButtonItem";
                case AsObjectTypeId.AsToolRubberStamp:
                    return "AsToolRubberStamp";
                case AsObjectTypeId.AsGradebookStudent:
                    return "AsGradebookStudent";
                case AsObjectTypeId.AsGradebookClass:
                    return "AsGradebookClass";
                case AsObjectTypeId.AsGradebookDatabase:
                    return "AsGradebookDatabase";
                case AsObjectTypeId.AsGradebookStudents:
                    return "AsGradebookStudents";
                case AsObjectTypeId.AsGradebookClasses:
                    return "AsGradebookClasses";
                case AsObjectTypeId.AsResponses:
                    return "AsResponses";
                case AsObjectTypeId.AsResponse:
                    return "AsResponse";
                case AsObjectTypeId.AsMOUManager:
                    return "AsMOUManager";
                case AsObjectTypeId.AsUndoSimpleEdit:
                    return "AsUndoSimpleEdit";
                case AsObjectTypeId.AsUndoDeleteResource:
                    return "AsUndoDeleteResource";
                case AsObjectTypeId.AsUndoNewResource:
                    return "AsUndoNewResource";
                case AsObjectTypeId.AsVirtualFolderIndex:
                    return "AsVirtualFolderIndex";
                case AsObjectTypeId.AsAsyncTest:
                    return "AsAsyncTest";
                case AsObjectTypeId.AsToolPenModifier:
                    return "AsToolPenModifier";
                case AsObjectTypeId.AsMathML:
                    return "AsMathML";
                case AsObjectTypeId.AsToolEquation:
                    return "AsToolEquation";
                case AsObjectTypeId.AsActionLaunchMiniApp:
                    return "AsActionLaunchMiniApp";
                case AsObjectTypeId.AsUndoExtendPage:
                    return "AsUndoExtendPage";
                case AsObjectTypeId.AsVerText:
                    return "AsVerText";
                case AsObjectTypeId.AsToolVerText:
                    return "AsToolVerText";
                // Any value not listed prints unknown rather than its number. This includes a
                // member added to the enum later without a case here, and an integer cast from
                // stored data. In the node-tree and object dumps, the raw number still appears
                // next to it only where typeId or ObjectID is also written.
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsFlipchartPropertyId
        public static string ToString(AsFlipchartPropertyId id)
        {
            // Used by the dispatcher for objects typed AsFlipchart. If the value stored under
            // asResourceRegister is an AsResourceRegister object, the object dump expands it and
            // names its entries through the AsResourceRegisterPropertyId table. Otherwise the
            // value is printed through its own ToString().
            switch (id)
            {
                case AsFlipchartPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsFlipchartPropertyId.asName:
                    return "asName";
                case AsFlipchartPropertyId.asVersion:
                    return "asVersion";
                case AsFlipchartPropertyId.asPublisherDetails:
                    return "asPublisherDetails";
                case AsFlipchartPropertyId.asRestrictions:
                    return "asRestrictions";
                case AsFlipchartPropertyId.asCurrentPageID:
                    return "asCurrentPageID";
                case AsFlipchartPropertyId.asResourceRegister:
                    return "asResourceRegister";
                case AsFlipchartPropertyId.asFactoryIDAcc:
                    return "asFactoryIDAcc";
                case AsFlipchartPropertyId.asGuid:
                    return "asGuid";
                case AsFlipchartPropertyId.asScreenUnit:
                    return "asScreenUnit";
                case AsFlipchartPropertyId.asTestID:
                    return "asTestID";
                case AsFlipchartPropertyId.asTitle:
                    return "asTitle";
                case AsFlipchartPropertyId.asDescription:
                    return "asDescription";
                case AsFlipchartPropertyId.asKeywords:
                    return "asKeywords";
                case AsFlipchartPropertyId.asKeystage:
                    return "asKeystage";
                case AsFlipchartPropertyId.asNextPageNumber:
                    return "asNextPageNumber";
                case AsFlipchartPropertyId.asIsFlipchartPublished:
                    return "asIsFlipchartPublished";
                case AsFlipchartPropertyId.asDefaultPageSize:
                    return "asDefaultPageSize";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsPagePropertyId
        public static string ToString(AsPagePropertyId id)
        {
            // Used for objects typed AsPage. This gives names only; the values, such as the
            // asNext...Number counters or the background reference, appear in the Value field that
            // the object dump writes beside each name.
            switch (id)
            {
                case AsPagePropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsPagePropertyId.asName:
                    return "asName";
                case AsPagePropertyId.asDescription:
                    return "asDescription";
                case AsPagePropertyId.asKeywords:
                    return "asKeywords";
                case AsPagePropertyId.asTeacherNotes:
                    return "asTeacherNotes";
                case AsPagePropertyId.asPageSize:
                    return "asPageSize";
                case AsPagePropertyId.asPageFrameSize:
                    return "asPageFrameSize";
                case AsPagePropertyId.asBackground:
                    return "asBackground";
                case AsPagePropertyId.asRevealerMode:
                    return "asRevealerMode";
                case AsPagePropertyId.asRevealedDistance:
                    return "asRevealedDistance";
                case AsPagePropertyId.asGridPointer:
                    return "asGridPointer";
                case AsPagePropertyId.asQuestionID:
                    return "asQuestionID";
                case AsPagePropertyId.asSpotlightMode:
                    return "asSpotlightMode";
                case AsPagePropertyId.asGridVisible:
                    return "asGridVisible";
                case AsPagePropertyId.asSpotlightBounds:
                    return "asSpotlightBounds";
                case AsPagePropertyId.asNextAnnotationNumber:
                    return "asNextAnnotationNumber";
                case AsPagePropertyId.asNextImageNumber:
                    return "asNextImageNumber";
                case AsPagePropertyId.asNextTextNumber:
                    return "asNextTextNumber";
                case AsPagePropertyId.asNextConnectorNumber:
                    return "asNextConnectorNumber";
                case AsPagePropertyId.asNextMediaContainerNumber:
                    return "asNextMediaContainerNumber";
                case AsPagePropertyId.asNextShapeNumber:
                    return "asNextShapeNumber";
                case AsPagePropertyId.asNextGroupNumber:
                    return "asNextGroupNumber";
                case AsPagePropertyId.asOverlayBackground:
                    return "asOverlayBackground";
                case AsPagePropertyId.asPageToolMode:
                    return "asPageToolMode";
                case AsPagePropertyId.asAsyncTestID:
                    return "asAsyncTestID";
                case AsPagePropertyId.asXYOrigin:
                    return "asXYOrigin";
                case AsPagePropertyId.asPerPageTransition:
                    return "asPerPageTransition";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsBackgroundPropertyId
        public static string ToString(AsBackgroundPropertyId id)
        {
            // Used for AsBackground objects. Its table is small, so an id outside these four
            // entries, for example one belonging to the page table, prints unknown even if the
            // page table knows it.
            switch (id)
            {
                case AsBackgroundPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsBackgroundPropertyId.asBackgroundType:
                    return "asBackgroundType";
                case AsBackgroundPropertyId.asBackgroundInk:
                    return "asBackgroundInk";
                case AsBackgroundPropertyId.asBackgroundImage:
                    return "asBackgroundImage";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsGridPropertyId
        public static string ToString(AsGridPropertyId id)
        {
            // Used for AsGrid objects. Its first twelve names, from asDateTimeCreated to
            // asRotateOrigin, are the same as the opening block of the shape, text, image,
            // annotation, media container and group tables. It has no asLocked, which is why
            // GetAsLockedPropertyId reports false for AsGrid.
            switch (id)
            {
                case AsGridPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsGridPropertyId.asTransform:
                    return "asTransform";
                case AsGridPropertyId.asTwips:
                    return "asTwips";
                case AsGridPropertyId.asName:
                    return "asName";
                case AsGridPropertyId.asKeywords:
                    return "asKeywords";
                case AsGridPropertyId.asVisible:
                    return "asVisible";
                case AsGridPropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsGridPropertyId.asLayer:
                    return "asLayer";
                case AsGridPropertyId.asZ:
                    return "asZ";
                case AsGridPropertyId.asInk:
                    return "asInk";
                case AsGridPropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsGridPropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsGridPropertyId.asThumbNailScale:
                    return "asThumbNailScale";
                case AsGridPropertyId.asDefaultScale:
                    return "asDefaultScale";
                case AsGridPropertyId.asScaleStep:
                    return "asScaleStep";
                case AsGridPropertyId.asAllowSnap:
                    return "asAllowSnap";
                case AsGridPropertyId.asOnTop:
                    return "asOnTop";
                case AsGridPropertyId.asLevelEditor:
                    return "asLevelEditor";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsGridStylePropertyId
        public static string ToString(AsGridStylePropertyId id)
        {
            // Used for AsGridStyle objects. The names are looked up by the style object's own type
            // id, so a grid and its style each print their entries through separate tables even
            // when the numeric ids overlap.
            switch (id)
            {
                case AsGridStylePropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsGridStylePropertyId.asLineStyle:
                    return "asLineStyle";
                case AsGridStylePropertyId.asGridStyle:
                    return "asGridStyle";
                case AsGridStylePropertyId.asForeColor:
                    return "asForeColor";
                case AsGridStylePropertyId.asGridStyleVisible:
                    return "asGridStyleVisible";
                case AsGridStylePropertyId.asStartPos:
                    return "asStartPos";
                case AsGridStylePropertyId.asStepX:
                    return "asStepX";
                case AsGridStylePropertyId.asStepY:
                    return "asStepY";
                case AsGridStylePropertyId.asAngleX:
                    return "asAngleX";
                case AsGridStylePropertyId.asAngleY:
                    return "asAngleY";
                case AsGridStylePropertyId.asDrawX:
                    return "asDrawX";
                case AsGridStylePropertyId.asDrawY:
                    return "asDrawY";
                case AsGridStylePropertyId.asSnap:
                    return "asSnap";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsShapePropertyId
        public static string ToString(AsShapePropertyId id)
        {
            // Used for AsShape objects, and the longest of the tables. The common block runs
            // through asAllowSnapback and is shared with the text, image, annotation and media
            // container tables. It is followed by shape-only entries such as the point counts, the
            // connector ends asEndA/asEndB with their indices, positions and caps, and the center
            // differences.
            switch (id)
            {
                case AsShapePropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsShapePropertyId.asTransform:
                    return "asTransform";
                case AsShapePropertyId.asTwips:
                    return "asTwips";
                case AsShapePropertyId.asName:
                    return "asName";
                case AsShapePropertyId.asKeywords:
                    return "asKeywords";
                case AsShapePropertyId.asVisible:
                    return "asVisible";
                case AsShapePropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsShapePropertyId.asLayer:
                    return "asLayer";
                case AsShapePropertyId.asZ:
                    return "asZ";
                case AsShapePropertyId.asInk:
                    return "asInk";
                case AsShapePropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsShapePropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsShapePropertyId.asCanMove:
                    return "asCanMove";
                case AsShapePropertyId.asCanSize:
                    return "asCanSize";
                case AsShapePropertyId.asCanRotate:
                    return "asCanRotate";
                case AsShapePropertyId.asCanBlock:
                    return "asCanBlock";
                case AsShapePropertyId.asCanSnap:
                    return "asCanSnap";
                case AsShapePropertyId.asLocked:
                    return "asLocked";
                case AsShapePropertyId.asSnapback:
                    return "asSnapback";
                case AsShapePropertyId.asPathPointer:
                    return "asPathPointer";
                case AsShapePropertyId.asRotateAboutPointer:
                    return "asRotateAboutPointer";
                case AsShapePropertyId.asRotatePoint:
                    return "asRotatePoint";
                case AsShapePropertyId.asRotateAbout:
                    return "asRotateAbout";
                case AsShapePropertyId.asRotateStep:
                    return "asRotateStep";
                case AsShapePropertyId.asSnapToPointer:
                    return "asSnapToPointer";
                case AsShapePropertyId.asSnapPoint:
                    return "asSnapPoint";
                case AsShapePropertyId.asSnapTo:
                    return "asSnapTo";
                case AsShapePropertyId.asCanContain:
                    return "asCanContain";
                case AsShapePropertyId.asContainPointer:
                    return "asContainPointer";
                case AsShapePropertyId.asContainWords:
                    return "asContainWords";
                case AsShapePropertyId.asContainRule:
                    return "asContainRule";
                case AsShapePropertyId.asV2Type:
                    return "asV2Type";
                case AsShapePropertyId.asConnectorList:
                    return "asConnectorList";
                case AsShapePropertyId.asLabel:
                    return "asLabel";
                case AsShapePropertyId.asQuestionItem:
                    return "asQuestionItem";
                case AsShapePropertyId.asQuestionItemID:
                    return "asQuestionItemID";
                case AsShapePropertyId.asAllowSnapback:
                    return "asAllowSnapback";
                case AsShapePropertyId.asResource:
                    return "asResource";
                case AsShapePropertyId.asFillMode:
                    return "asFillMode";
                case AsShapePropertyId.asDragACopy:
                    return "asDragACopy";
                case AsShapePropertyId.asIntelligent:
                    return "asIntelligent";
                case AsShapePropertyId.asIsOpen:
                    return "asIsOpen";
                case AsShapePropertyId.asNumShapePoints:
                    return "asNumShapePoints";
                case AsShapePropertyId.asInnerDiam:
                    return "asInnerDiam";
                case AsShapePropertyId.asIsStar:
                    return "asIsStar";
                case AsShapePropertyId.asShapetype:
                    return "asShapetype";
                case AsShapePropertyId.asShapeInstructs:
                    return "asShapeInstructs";
                case AsShapePropertyId.asLocalPoints:
                    return "asLocalPoints";
                case AsShapePropertyId.asEndA:
                    return "asEndA";
                case AsShapePropertyId.asEndB:
                    return "asEndB";
                case AsShapePropertyId.asEndAIndex:
                    return "asEndAIndex";
                case AsShapePropertyId.asEndBIndex:
                    return "asEndBIndex";
                case AsShapePropertyId.asEndCapB:
                    return "asEndCapB";
                case AsShapePropertyId.asIsConnector:
                    return "asIsConnector";
                case AsShapePropertyId.asQuestionTag:
                    return "asQuestionTag";
                case AsShapePropertyId.asEndAPos:
                    return "asEndAPos";
                case AsShapePropertyId.asEndBPos:
                    return "asEndBPos";
                case AsShapePropertyId.asRewardSound:
                    return "asRewardSound";
                case AsShapePropertyId.asRewardSoundLocation:
                    return "asRewardSoundLocation";
                case AsShapePropertyId.asEndCapA:
                    return "asEndCapA";
                case AsShapePropertyId.asAsyncTestTag:
                    return "asAsyncTestTag";
                case AsShapePropertyId.asInteractMode:
                    return "asInteractMode";
                case AsShapePropertyId.asEndAShapeCenterDiff:
                    return "asEndAShapeCenterDiff";
                case AsShapePropertyId.asEndBShapeCenterDiff:
                    return "asEndBShapeCenterDiff";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsShapeResPropertyId
        public static string ToString(AsShapeResPropertyId id)
        {
            // Used for AsShapeRes objects. The first three names, asDateTimeCreated,
            // asOriginalType and asOriginalFilename, recur in the text, image, annotation and
            // media file resource tables. The numbers behind them are members of different enums,
            // so they are not assumed to be equal.
            switch (id)
            {
                case AsShapeResPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsShapeResPropertyId.asOriginalType:
                    return "asOriginalType";
                case AsShapeResPropertyId.asOriginalFilename:
                    return "asOriginalFilename";
                case AsShapeResPropertyId.asShapes:
                    return "asShapes";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsTransformPropertyId
        public static string ToString(AsTransformPropertyId id)
        {
            // Used for AsTransform objects, including transform values that the object dump
            // expands recursively. Each such nested dump names its entries here, while the
            // parent's entry that holds it is named by the parent's table, for example as
            // asTransform.
            switch (id)
            {
                case AsTransformPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsTransformPropertyId.asTranslate:
                    return "asTranslate";
                case AsTransformPropertyId.asAngle:
                    return "asAngle";
                case AsTransformPropertyId.asScaleFactor:
                    return "asScaleFactor";
                case AsTransformPropertyId.asReflected:
                    return "asReflected";
                case AsTransformPropertyId.asInverted:
                    return "asInverted";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsInkPropertyId
        public static string ToString(AsInkPropertyId id)
        {
            // Used for AsInk objects, including ink values that the object dump expands
            // recursively. The pen cap and join entries here are property names only; turning a
            // cap or join style value into an output word is done separately by the ToIWBString
            // overloads.
            switch (id)
            {
                case AsInkPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsInkPropertyId.asInkType:
                    return "asInkType";
                case AsInkPropertyId.asPenWidth:
                    return "asPenWidth";
                case AsInkPropertyId.asPenStyle:
                    return "asPenStyle";
                case AsInkPropertyId.asPenCapStyle:
                    return "asPenCapStyle";
                case AsInkPropertyId.asPenJoinStyle:
                    return "asPenJoinStyle";
                case AsInkPropertyId.asPenColor:
                    return "asPenColor";
                case AsInkPropertyId.asBrushStyle:
                    return "asBrushStyle";
                case AsInkPropertyId.asBrushColor:
                    return "asBrushColor";
                case AsInkPropertyId.asBrushColor2:
                    return "asBrushColor2";
                case AsInkPropertyId.asBrushGradientType:
                    return "asBrushGradientType";
                case AsInkPropertyId.asBackgroundMode:
                    return "asBackgroundMode";
                case AsInkPropertyId.asBackgroundColor:
                    return "asBackgroundColor";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsTextResPropertyId
        public static string ToString(AsTextResPropertyId id)
        {
            // Used for AsTextRes objects. Besides the shared resource entries, it names the text,
            // text type, their original forms, the two DPI values and a conversion offset.
            switch (id)
            {
                case AsTextResPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsTextResPropertyId.asOriginalType:
                    return "asOriginalType";
                case AsTextResPropertyId.asOriginalFilename:
                    return "asOriginalFilename";
                case AsTextResPropertyId.asTextRuns:
                    return "asTextRuns";
                case AsTextResPropertyId.asText:
                    return "asText";
                case AsTextResPropertyId.asTextType:
                    return "asTextType";
                case AsTextResPropertyId.asOriginalText:
                    return "asOriginalText";
                case AsTextResPropertyId.asOriginalTextType:
                    return "asOriginalTextType";
                case AsTextResPropertyId.asDPIX:
                    return "asDPIX";
                case AsTextResPropertyId.asDPIY:
                    return "asDPIY";
                case AsTextResPropertyId.asConversionOffset:
                    return "asConversionOffset";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsTextPropertyId
        public static string ToString(AsTextPropertyId id)
        {
            // Used for AsText objects. It shares the common renderable block through
            // asAllowSnapback and asResource, and adds asQA. It lacks shape-only entries such as
            // asFillMode, so those ids print unknown on a text object.
            switch (id)
            {
                case AsTextPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsTextPropertyId.asTransform:
                    return "asTransform";
                case AsTextPropertyId.asTwips:
                    return "asTwips";
                case AsTextPropertyId.asName:
                    return "asName";
                case AsTextPropertyId.asKeywords:
                    return "asKeywords";
                case AsTextPropertyId.asVisible:
                    return "asVisible";
                case AsTextPropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsTextPropertyId.asLayer:
                    return "asLayer";
                case AsTextPropertyId.asZ:
                    return "asZ";
                case AsTextPropertyId.asInk:
                    return "asInk";
                case AsTextPropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsTextPropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsTextPropertyId.asCanMove:
                    return "asCanMove";
                case AsTextPropertyId.asCanSize:
                    return "asCanSize";
                case AsTextPropertyId.asCanRotate:
                    return "asCanRotate";
                case AsTextPropertyId.asCanBlock:
                    return "asCanBlock";
                case AsTextPropertyId.asCanSnap:
                    return "asCanSnap";
                case AsTextPropertyId.asLocked:
                    return "asLocked";
                case AsTextPropertyId.asSnapback:
                    return "asSnapback";
                case AsTextPropertyId.asPathPointer:
                    return "asPathPointer";
                case AsTextPropertyId.asRotateAboutPointer:
                    return "asRotateAboutPointer";
                case AsTextPropertyId.asRotatePoint:
                    return "asRotatePoint";
                case AsTextPropertyId.asRotateAbout:
                    return "asRotateAbout";
                case AsTextPropertyId.asRotateStep:
                    return "asRotateStep";
                case AsTextPropertyId.asSnapToPointer:
                    return "asSnapToPointer";
                case AsTextPropertyId.asSnapPoint:
                    return "asSnapPoint";
                case AsTextPropertyId.asSnapTo:
                    return "asSnapTo";
                case AsTextPropertyId.asCanContain:
                    return "asCanContain";
                case AsTextPropertyId.asContainPointer:
                    return "asContainPointer";
                case AsTextPropertyId.asContainWords:
                    return "asContainWords";
                case AsTextPropertyId.asContainRule:
                    return "asContainRule";
                case AsTextPropertyId.asV2Type:
                    return "asV2Type";
                case AsTextPropertyId.asConnectorList:
                    return "asConnectorList";
                case AsTextPropertyId.asLabel:
                    return "asLabel";
                case AsTextPropertyId.asQuestionItem:
                    return "asQuestionItem";
                case AsTextPropertyId.asQuestionItemID:
                    return "asQuestionItemID";
                case AsTextPropertyId.asAllowSnapback:
                    return "asAllowSnapback";
                case AsTextPropertyId.asResource:
                    return "asResource";
                case AsTextPropertyId.asQA:
                    return "asQA";
                case AsTextPropertyId.asQuestionTag:
                    return "asQuestionTag";
                case AsTextPropertyId.asDragACopy:
                    return "asDragACopy";
                case AsTextPropertyId.asAsyncTestTag:
                    return "asAsyncTestTag";
                case AsTextPropertyId.asInteractMode:
                    return "asInteractMode";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsTextRunPropertyId
        public static string ToString(AsTextRunPropertyId id)
        {
            // Used when an object's own m_TypeId is AsTextRun. The case strings match the enum
            // member names exactly as they are written, so a search for a name seen in a dump
            // finds the member directly.
            switch (id)
            {
                case AsTextRunPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsTextRunPropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsTextRunPropertyId.asTextPos:
                    return "asTextPos";
                case AsTextRunPropertyId.asTextColor:
                    return "asTextColor";
                case AsTextRunPropertyId.asText:
                    return "asText";
                case AsTextRunPropertyId.asFontFamily:
                    return "asFontFamily";
                case AsTextRunPropertyId.asFontSize:
                    return "asFontSize";
                case AsTextRunPropertyId.asFontWeight:
                    return "asFontWeight";
                case AsTextRunPropertyId.asFontItalic:
                    return "asFontItalic";
                case AsTextRunPropertyId.asFontUnderline:
                    return "asFontUnderline";
                case AsTextRunPropertyId.asFontStrikeout:
                    return "asFontStrikeout";
                case AsTextRunPropertyId.asPolygonList:
                    return "asPolygonList";
                case AsTextRunPropertyId.asBulletType:
                    return "asBulletType";
                case AsTextRunPropertyId.asBulletPosition:
                    return "asBulletPosition";
                case AsTextRunPropertyId.asBulletText:
                    return "asBulletText";
                case AsTextRunPropertyId.asMisspelltWord:
                    return "asMisspelltWord";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsImageResPropertyId
        public static string ToString(AsImageResPropertyId id)
        {
            // Used for AsImageRes objects. It adds bit depth, image size and frame count to the
            // three resource entries shared with the other resource tables.
            switch (id)
            {
                case AsImageResPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsImageResPropertyId.asOriginalType:
                    return "asOriginalType";
                case AsImageResPropertyId.asOriginalFilename:
                    return "asOriginalFilename";
                case AsImageResPropertyId.asBitDepth:
                    return "asBitDepth";
                case AsImageResPropertyId.asImageSize:
                    return "asImageSize";
                case AsImageResPropertyId.asFrameCount:
                    return "asFrameCount";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsImagePropertyId
        public static string ToString(AsImagePropertyId id)
        {
            // Used for AsImage objects. After the common renderable block it adds transparency,
            // tiling, pick-through and palette entries, then the question, reward sound, test and
            // interaction entries that it shares with several other tables.
            switch (id)
            {
                case AsImagePropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsImagePropertyId.asTransform:
                    return "asTransform";
                case AsImagePropertyId.asTwips:
                    return "asTwips";
                case AsImagePropertyId.asName:
                    return "asName";
                case AsImagePropertyId.asKeywords:
                    return "asKeywords";
                case AsImagePropertyId.asVisible:
                    return "asVisible";
                case AsImagePropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsImagePropertyId.asLayer:
                    return "asLayer";
                case AsImagePropertyId.asZ:
                    return "asZ";
                case AsImagePropertyId.asInk:
                    return "asInk";
                case AsImagePropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsImagePropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsImagePropertyId.asCanMove:
                    return "asCanMove";
                case AsImagePropertyId.asCanSize:
                    return "asCanSize";
                case AsImagePropertyId.asCanRotate:
                    return "asCanRotate";
                case AsImagePropertyId.asCanBlock:
                    return "asCanBlock";
                case AsImagePropertyId.asCanSnap:
                    return "asCanSnap";
                case AsImagePropertyId.asLocked:
                    return "asLocked";
                case AsImagePropertyId.asSnapback:
                    return "asSnapback";
                case AsImagePropertyId.asPathPointer:
                    return "asPathPointer";
                case AsImagePropertyId.asRotateAboutPointer:
                    return "asRotateAboutPointer";
                case AsImagePropertyId.asRotatePoint:
                    return "asRotatePoint";
                case AsImagePropertyId.asRotateAbout:
                    return "asRotateAbout";
                case AsImagePropertyId.asRotateStep:
                    return "asRotateStep";
                case AsImagePropertyId.asSnapToPointer:
                    return "asSnapToPointer";
                case AsImagePropertyId.asSnapPoint:
                    return "asSnapPoint";
                case AsImagePropertyId.asSnapTo:
                    return "asSnapTo";
                case AsImagePropertyId.asCanContain:
                    return "asCanContain";
                case AsImagePropertyId.asContainPointer:
                    return "asContainPointer";
                case AsImagePropertyId.asContainWords:
                    return "asContainWords";
                case AsImagePropertyId.asContainRule:
                    return "asContainRule";
                case AsImagePropertyId.asV2Type:
                    return "asV2Type";
                case AsImagePropertyId.asConnectorList:
                    return "asConnectorList";
                case AsImagePropertyId.asLabel:
                    return "asLabel";
                case AsImagePropertyId.asQuestionItem:
                    return "asQuestionItem";
                case AsImagePropertyId.asQuestionItemID:
                    return "asQuestionItemID";
                case AsImagePropertyId.asAllowSnapback:
                    return "asAllowSnapback";
                case AsImagePropertyId.asResource:
                    return "asResource";
                case AsImagePropertyId.asTransparent:
                    return "asTransparent";
                case AsImagePropertyId.asTransparentColor:
                    return "asTransparentColor";
                case AsImagePropertyId.asTiled:
                    return "asTiled";
                case AsImagePropertyId.asTileFit:
                    return "asTileFit";
                case AsImagePropertyId.asTileArea:
                    return "asTileArea";
                case AsImagePropertyId.asPickThrough:
                    return "asPickThrough";
                case AsImagePropertyId.asAlternativePalette:
                    return "asAlternativePalette";
                case AsImagePropertyId.asDragACopy:
                    return "asDragACopy";
                case AsImagePropertyId.asQuestionTag:
                    return "asQuestionTag";
                case AsImagePropertyId.asRewardSound:
                    return "asRewardSound";
                case AsImagePropertyId.asRewardSoundLocation:
                    return "asRewardSoundLocation";
                case AsImagePropertyId.asAsyncTestTag:
                    return "asAsyncTestTag";
                case AsImagePropertyId.asInteractMode:
                    return "asInteractMode";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsLabelPropertyId
        public static string ToString(AsLabelPropertyId id)
        {
            // Used for AsLabel objects, including label values that the object dump expands
            // recursively. Its asInk names a property of the label, which is distinct from the
            // nested AsInk object dumps that the AsInkPropertyId table names.
            switch (id)
            {
                case AsLabelPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsLabelPropertyId.asCaption:
                    return "asCaption";
                case AsLabelPropertyId.asFontFamily:
                    return "asFontFamily";
                case AsLabelPropertyId.asPointSize:
                    return "asPointSize";
                case AsLabelPropertyId.asInk:
                    return "asInk";
                case AsLabelPropertyId.asRelativePos:
                    return "asRelativePos";
                case AsLabelPropertyId.asBehaviour:
                    return "asBehaviour";
                case AsLabelPropertyId.asRolloverDisplayDelay:
                    return "asRolloverDisplayDelay";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsOriginPropertyId
        public static string ToString(AsOriginPropertyId id)
        {
            // Used for AsOrigin objects, including origin values that the object dump expands
            // recursively. With only two entries, almost any other id stored in an origin object
            // prints unknown.
            switch (id)
            {
                case AsOriginPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsOriginPropertyId.asOrigin:
                    return "asOrigin";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsAnnotationPropertyId
        public static string ToString(AsAnnotationPropertyId id)
        {
            // Used for AsAnnotation objects. It shares the common renderable block and adds
            // asTranslucency and the two end caps asEndCapA and asEndCapB. Those cap names also
            // appear in the shape table, where they belong to a different enum.
            switch (id)
            {
                case AsAnnotationPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsAnnotationPropertyId.asTransform:
                    return "asTransform";
                case AsAnnotationPropertyId.asTwips:
                    return "asTwips";
                case AsAnnotationPropertyId.asName:
                    return "asName";
                case AsAnnotationPropertyId.asKeywords:
                    return "asKeywords";
                case AsAnnotationPropertyId.asVisible:
                    return "asVisible";
                case AsAnnotationPropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsAnnotationPropertyId.asLayer:
                    return "asLayer";
                case AsAnnotationPropertyId.asZ:
                    return "asZ";
                case AsAnnotationPropertyId.asInk:
                    return "asInk";
                case AsAnnotationPropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsAnnotationPropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsAnnotationPropertyId.asCanMove:
                    return "asCanMove";
                case AsAnnotationPropertyId.asCanSize:
                    return "asCanSize";
                case AsAnnotationPropertyId.asCanRotate:
                    return "asCanRotate";
                case AsAnnotationPropertyId.asCanBlock:
                    return "asCanBlock";
                case AsAnnotationPropertyId.asCanSnap:
                    return "asCanSnap";
                case AsAnnotationPropertyId.asLocked:
                    return "asLocked";
                case AsAnnotationPropertyId.asSnapback:
                    return "asSnapback";
                case AsAnnotationPropertyId.asPathPointer:
                    return "asPathPointer";
                case AsAnnotationPropertyId.asRotateAboutPointer:
                    return "asRotateAboutPointer";
                case AsAnnotationPropertyId.asRotatePoint:
                    return "asRotatePoint";
                case AsAnnotationPropertyId.asRotateAbout:
                    return "asRotateAbout";
                case AsAnnotationPropertyId.asRotateStep:
                    return "asRotateStep";
                case AsAnnotationPropertyId.asSnapToPointer:
                    return "asSnapToPointer";
                case AsAnnotationPropertyId.asSnapPoint:
                    return "asSnapPoint";
                case AsAnnotationPropertyId.asSnapTo:
                    return "asSnapTo";
                case AsAnnotationPropertyId.asCanContain:
                    return "asCanContain";
                case AsAnnotationPropertyId.asContainPointer:
                    return "asContainPointer";
                case AsAnnotationPropertyId.asContainWords:
                    return "asContainWords";
                case AsAnnotationPropertyId.asContainRule:
                    return "asContainRule";
                case AsAnnotationPropertyId.asV2Type:
                    return "asV2Type";
                case AsAnnotationPropertyId.asConnectorList:
                    return "asConnectorList";
                case AsAnnotationPropertyId.asLabel:
                    return "asLabel";
                case AsAnnotationPropertyId.asQuestionItem:
                    return "asQuestionItem";
                case AsAnnotationPropertyId.asQuestionItemID:
                    return "asQuestionItemID";
                case AsAnnotationPropertyId.asAllowSnapback:
                    return "asAllowSnapback";
                case AsAnnotationPropertyId.asTranslucency:
                    return "asTranslucency";
                case AsAnnotationPropertyId.asResource:
                    return "asResource";
                case AsAnnotationPropertyId.asDragACopy:
                    return "asDragACopy";
                case AsAnnotationPropertyId.asQuestionTag:
                    return "asQuestionTag";
                case AsAnnotationPropertyId.asRewardSound:
                    return "asRewardSound";
                case AsAnnotationPropertyId.asRewardSoundLocation:
                    return "asRewardSoundLocation";
                case AsAnnotationPropertyId.asAsyncTestTag:
                    return "asAsyncTestTag";
                case AsAnnotationPropertyId.asEndCapA:
                    return "asEndCapA";
                case AsAnnotationPropertyId.asEndCapB:
                    return "asEndCapB";
                case AsAnnotationPropertyId.asInteractMode:
                    return "asInteractMode";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsAnnotationResPropertyId
        public static string ToString(AsAnnotationResPropertyId id)
        {
            // Used for AsAnnotationRes objects. Apart from the three shared resource entries, the
            // only name is asPoints.
            switch (id)
            {
                case AsAnnotationResPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsAnnotationResPropertyId.asOriginalType:
                    return "asOriginalType";
                case AsAnnotationResPropertyId.asOriginalFilename:
                    return "asOriginalFilename";
                case AsAnnotationResPropertyId.asPoints:
                    return "asPoints";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsMediaContainerPropertyId
        public static string ToString(AsMediaContainerPropertyId id)
        {
            // Used for AsMediaContainer objects. After the common block it adds playback and
            // display entries such as asAutoPlay, asLoop, asHideControls and asForceAspect, and a
            // link to the media file resource whose own entries use the AsMediaFileResPropertyId
            // table.
            switch (id)
            {
                case AsMediaContainerPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsMediaContainerPropertyId.asTransform:
                    return "asTransform";
                case AsMediaContainerPropertyId.asTwips:
                    return "asTwips";
                case AsMediaContainerPropertyId.asName:
                    return "asName";
                case AsMediaContainerPropertyId.asKeywords:
                    return "asKeywords";
                case AsMediaContainerPropertyId.asVisible:
                    return "asVisible";
                case AsMediaContainerPropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsMediaContainerPropertyId.asLayer:
                    return "asLayer";
                case AsMediaContainerPropertyId.asZ:
                    return "asZ";
                case AsMediaContainerPropertyId.asInk:
                    return "asInk";
                case AsMediaContainerPropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsMediaContainerPropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsMediaContainerPropertyId.asCanMove:
                    return "asCanMove";
                case AsMediaContainerPropertyId.asCanSize:
                    return "asCanSize";
                case AsMediaContainerPropertyId.asCanRotate:
                    return "asCanRotate";
                case AsMediaContainerPropertyId.asCanBlock:
                    return "asCanBlock";
                case AsMediaContainerPropertyId.asCanSnap:
                    return "asCanSnap";
                case AsMediaContainerPropertyId.asLocked:
                    return "asLocked";
                case AsMediaContainerPropertyId.asSnapback:
                    return "asSnapback";
                case AsMediaContainerPropertyId.asPathPointer:
                    return "asPathPointer";
                case AsMediaContainerPropertyId.asRotateAboutPointer:
                    return "asRotateAboutPointer";
                case AsMediaContainerPropertyId.asRotatePoint:
                    return "asRotatePoint";
                case AsMediaContainerPropertyId.asRotateAbout:
                    return "asRotateAbout";
                case AsMediaContainerPropertyId.asRotateStep:
                    return "asRotateStep";
                case AsMediaContainerPropertyId.asSnapToPointer:
                    return "asSnapToPointer";
                case AsMediaContainerPropertyId.asSnapPoint:
                    return "asSnapPoint";
                case AsMediaContainerPropertyId.asSnapTo:
                    return "asSnapTo";
                case AsMediaContainerPropertyId.asCanContain:
                    return "asCanContain";
                case AsMediaContainerPropertyId.asContainPointer:
                    return "asContainPointer";
                case AsMediaContainerPropertyId.asContainWords:
                    return "asContainWords";
                case AsMediaContainerPropertyId.asContainRule:
                    return "asContainRule";
                case AsMediaContainerPropertyId.asV2Type:
                    return "asV2Type";
                case AsMediaContainerPropertyId.asConnectorList:
                    return "asConnectorList";
                case AsMediaContainerPropertyId.asLabel:
                    return "asLabel";
                case AsMediaContainerPropertyId.asQuestionItem:
                    return "asQuestionItem";
                case AsMediaContainerPropertyId.asQuestionItemID:
                    return "asQuestionItemID";
                case AsMediaContainerPropertyId.asAllowSnapback:
                    return "asAllowSnapback";
                case AsMediaContainerPropertyId.asPlaceHolderResource:
                    return "asPlaceHolderResource";
                case AsMediaContainerPropertyId.asForceOverLay:
                    return "asForceOverLay";
                case AsMediaContainerPropertyId.asDragACopy:
                    return "asDragACopy";
                case AsMediaContainerPropertyId.asAutoPlay:
                    return "asAutoPlay";
                case AsMediaContainerPropertyId.asLoop:
                    return "asLoop";
                case AsMediaContainerPropertyId.asHideControls:
                    return "asHideControls";
                case AsMediaContainerPropertyId.asForceAspect:
                    return "asForceAspect";
                case AsMediaContainerPropertyId.asMediaFileResource:
                    return "asMediaFileResource";
                case AsMediaContainerPropertyId.asQuestionTag:
                    return "asQuestionTag";
                case AsMediaContainerPropertyId.asTransparentBackground:
                    return "asTransparentBackground";
                case AsMediaContainerPropertyId.asAsyncTestTag:
                    return "asAsyncTestTag";
                case AsMediaContainerPropertyId.asInteractMode:
                    return "asInteractMode";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsMediaFileResPropertyId
        public static string ToString(AsMediaFileResPropertyId id)
        {
            // Used for AsMediaFileRes objects. It adds asMimeType and asInternal to the shared
            // resource entries.
            switch (id)
            {
                case AsMediaFileResPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsMediaFileResPropertyId.asOriginalType:
                    return "asOriginalType";
                case AsMediaFileResPropertyId.asOriginalFilename:
                    return "asOriginalFilename";
                case AsMediaFileResPropertyId.asMimeType:
                    return "asMimeType";
                case AsMediaFileResPropertyId.asInternal:
                    return "asInternal";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsRenderableGroupPropertyId
        public static string ToString(AsRenderableGroupPropertyId id)
        {
            // Used for AsRenderableGroup objects. It shares the common block through asLabel and
            // asAllowSnapback but has no asQuestionItem, asQuestionItemID or asResource, so those
            // entries are not named for groups. It adds asNode and asV2Group.
            switch (id)
            {
                case AsRenderableGroupPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsRenderableGroupPropertyId.asTransform:
                    return "asTransform";
                case AsRenderableGroupPropertyId.asTwips:
                    return "asTwips";
                case AsRenderableGroupPropertyId.asName:
                    return "asName";
                case AsRenderableGroupPropertyId.asKeywords:
                    return "asKeywords";
                case AsRenderableGroupPropertyId.asVisible:
                    return "asVisible";
                case AsRenderableGroupPropertyId.asBoundingRect:
                    return "asBoundingRect";
                case AsRenderableGroupPropertyId.asLayer:
                    return "asLayer";
                case AsRenderableGroupPropertyId.asZ:
                    return "asZ";
                case AsRenderableGroupPropertyId.asInk:
                    return "asInk";
                case AsRenderableGroupPropertyId.asScaleOrigin:
                    return "asScaleOrigin";
                case AsRenderableGroupPropertyId.asRotateOrigin:
                    return "asRotateOrigin";
                case AsRenderableGroupPropertyId.asCanMove:
                    return "asCanMove";
                case AsRenderableGroupPropertyId.asCanSize:
                    return "asCanSize";
                case AsRenderableGroupPropertyId.asCanRotate:
                    return "asCanRotate";
                case AsRenderableGroupPropertyId.asCanBlock:
                    return "asCanBlock";
                case AsRenderableGroupPropertyId.asCanSnap:
                    return "asCanSnap";
                case AsRenderableGroupPropertyId.asLocked:
                    return "asLocked";
                case AsRenderableGroupPropertyId.asSnapback:
                    return "asSnapback";
                case AsRenderableGroupPropertyId.asPathPointer:
                    return "asPathPointer";
                case AsRenderableGroupPropertyId.asRotateAboutPointer:
                    return "asRotateAboutPointer";
                case AsRenderableGroupPropertyId.asRotatePoint:
                    return "asRotatePoint";
                case AsRenderableGroupPropertyId.asRotateAbout:
                    return "asRotateAbout";
                case AsRenderableGroupPropertyId.asRotateStep:
                    return "asRotateStep";
                case AsRenderableGroupPropertyId.asSnapToPointer:
                    return "asSnapToPointer";
                case AsRenderableGroupPropertyId.asSnapPoint:
                    return "asSnapPoint";
                case AsRenderableGroupPropertyId.asSnapTo:
                    return "asSnapTo";
                case AsRenderableGroupPropertyId.asCanContain:
                    return "asCanContain";
                case AsRenderableGroupPropertyId.asContainPointer:
                    return "asContainPointer";
                case AsRenderableGroupPropertyId.asContainWords:
                    return "asContainWords";
                case AsRenderableGroupPropertyId.asContainRule:
                    return "asContainRule";
                case AsRenderableGroupPropertyId.asV2Type:
                    return "asV2Type";
                case AsRenderableGroupPropertyId.asConnectorList:
                    return "asConnectorList";
                case AsRenderableGroupPropertyId.asLabel:
                    return "asLabel";
                case AsRenderableGroupPropertyId.asAllowSnapback:
                    return "asAllowSnapback";
                case AsRenderableGroupPropertyId.asNode:
                    return "asNode";
                case AsRenderableGroupPropertyId.asV2Group:
                    return "asV2Group";
                case AsRenderableGroupPropertyId.asQuestionTag:
                    return "asQuestionTag";
                case AsRenderableGroupPropertyId.asAsyncTestTag:
                    return "asAsyncTestTag";
                case AsRenderableGroupPropertyId.asInteractMode:
                    return "asInteractMode";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsActionOpenExternalPropertyId
        public static string ToString(AsActionOpenExternalPropertyId id)
        {
            // Used for AsActionOpenExternal objects. Each of the four action tables names
            // asDateTimeCreated and asActionFeatureType; beyond those, this one covers resource,
            // in-place, start, parameter, looping, aspect and controller entries.
            switch (id)
            {
                case AsActionOpenExternalPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsActionOpenExternalPropertyId.asResource:
                    return "asResource";
                case AsActionOpenExternalPropertyId.asInPlace:
                    return "asInPlace";
                case AsActionOpenExternalPropertyId.asInPlaceNode:
                    return "asInPlaceNode";
                case AsActionOpenExternalPropertyId.asAutoStart:
                    return "asAutoStart";
                case AsActionOpenExternalPropertyId.asCommandLineParameters:
                    return "asCommandLineParameters";
                case AsActionOpenExternalPropertyId.asLoop:
                    return "asLoop";
                case AsActionOpenExternalPropertyId.asKeepAspect:
                    return "asKeepAspect";
                case AsActionOpenExternalPropertyId.asShowController:
                    return "asShowController";
                case AsActionOpenExternalPropertyId.asActionFeatureType:
                    return "asActionFeatureType";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsResourceRegisterPropertyId
        public static string ToString(AsResourceRegisterPropertyId id)
        {
            // Used for AsResourceRegister objects, including register values that the object dump
            // expands recursively. It names line and motion resource lists even though AsLine and
            // AsMotion objects have no property table of their own in the dispatcher.
            switch (id)
            {
                case AsResourceRegisterPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsResourceRegisterPropertyId.asAnnotationResources:
                    return "asAnnotationResources";
                case AsResourceRegisterPropertyId.asImageResources:
                    return "asImageResources";
                case AsResourceRegisterPropertyId.asLineResources:
                    return "asLineResources";
                case AsResourceRegisterPropertyId.asShapeResources:
                    return "asShapeResources";
                case AsResourceRegisterPropertyId.asTextResources:
                    return "asTextResources";
                case AsResourceRegisterPropertyId.asMotionResources:
                    return "asMotionResources";
                case AsResourceRegisterPropertyId.asMediaFileResources:
                    return "asMediaFileResources";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsActionNavigatePropertyId
        public static string ToString(AsActionNavigatePropertyId id)
        {
            // Used for AsActionNavigate objects. Only the navigation kind and the destination page
            // are named beyond the two entries shared by the action tables.
            switch (id)
            {
                case AsActionNavigatePropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsActionNavigatePropertyId.asNavigateType:
                    return "asNavigateType";
                case AsActionNavigatePropertyId.asDestinationPage:
                    return "asDestinationPage";
                case AsActionNavigatePropertyId.asActionFeatureType:
                    return "asActionFeatureType";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsActionSelectToolPropertyId
        public static string ToString(AsActionSelectToolPropertyId id)
        {
            // Used for AsActionSelectTool objects. Besides the two shared action entries, it names
            // only asToolType.
            switch (id)
            {
                case AsActionSelectToolPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsActionSelectToolPropertyId.asToolType:
                    return "asToolType";
                case AsActionSelectToolPropertyId.asActionFeatureType:
                    return "asActionFeatureType";
                default:
                    return "unknown";
            }
        }
        // get string for a value of AsActionAppPropertyId
        public static string ToString(AsActionAppPropertyId id)
        {
            // Used for AsActionApp objects. Besides the two shared action entries, it names
            // asActionAppType and asClockCount.
            switch (id)
            {
                case AsActionAppPropertyId.asDateTimeCreated:
                    return "asDateTimeCreated";
                case AsActionAppPropertyId.asActionAppType:
                    return "asActionAppType";
                case AsActionAppPropertyId.asClockCount:
                    return "asClockCount";
                case AsActionAppPropertyId.asActionFeatureType:
                    return "asActionFeatureType";
                default:
                    return "unknown";
            }
        }
        // get IWB string for the given pen endcap style
        public static string ToIWBString(AsPenCapStyle style)
        {
            // Only Square and Round have words. Any other value, including one cast from stored
            // data, returns unknown; callers that write this into output get that literal.
            switch (style)
            {
                case AsPenCapStyle.Square:
                    return "square";
                case AsPenCapStyle.Round:
                    return "round";
                default:
                    return "unknown";
            }
        }
        // get IWB string for the given pen join style
        public static string ToIWBString(AsPenJoinStyle style)
        {
            switch (style)
            {
                case AsPenJoinStyle.Miter:
                    return "miter";
                case AsPenJoinStyle.Bevel:
                    return "bevel";
                case AsPenJoinStyle.Round:
                    return "round";
                default:
                    // Values not matched above are split by sign. For example, an undefined value
                    // 7 gives "butt", while 0 or -1 gives "miter", unless 0 is itself one of the
                    // three members above, in which case its case branch handles it first.
                    return (int)style > 0 ? "butt" : "miter";
            }
        }
        // get AsLockedPropertyId for the given type if it has 
        public static bool GetAsLockedPropertyId(AsObjectTypeId typeId,
            out int propertyId)
        {
            // The six types that return true are exactly those whose property tables above contain
            // asLocked. AsGrid, AsLine, tools and every other type report false. The id is
            // returned in int form, the same form the two-argument ToString overload takes, so it
            // can be matched against the property ids stored in an object's entries.
            switch (typeId)
            {
                case AsObjectTypeId.AsShape:
                    propertyId = (int)AsShapePropertyId.asLocked;
                    return true;
                case AsObjectTypeId.AsText:
                    propertyId = (int)AsTextPropertyId.asLocked;
                    return true;
                case AsObjectTypeId.AsImage:
                    propertyId = (int)AsImagePropertyId.asLocked;
                    return true;
                case AsObjectTypeId.AsAnnotation:
                    propertyId = (int)AsAnnotationPropertyId.asLocked;
                    return true;
                case AsObjectTypeId.AsMediaContainer:
                    propertyId = (int)AsMediaContainerPropertyId.asLocked;
                    return true;
                case AsObjectTypeId.AsRenderableGroup:
                    propertyId = (int)AsRenderableGroupPropertyId.asLocked;
                    return true;
                default:
                    // C# requires an out parameter to be assigned on every return path, so this
                    // branch sets it to 0. Callers should rely on the bool result to decide
                    // whether the type has a lock property, not on the value of propertyId.
                    propertyId = 0;
                    return false;
            }
        }
    }
}
