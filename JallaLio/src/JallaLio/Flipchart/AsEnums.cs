namespace JallaLio.Flipchart
{
    /// <summary>
    /// Tag bytes of the node file: 'N' opens a node, 'n' closes it, 'S' opens a soft child and 's'
    /// closes the soft child.
    /// </summary>
    public enum AsNodeStartEndCode : byte
    {
        Node_StartCode = 0x4E,
        Node_EndCode = 0x6E,
        SoftNode_StartCode = 0x53,
        NodeBinary_EndCode = 0x73
    }

    public enum AsFileType
    {
        AsUnknown,
        AsNode,
        AsObject,
        AsResource,
        AsFlipchart
    }

    public enum AsMediaFileType
    {
        Unknown,
        Image,
        Video,
        Audio,
        Flash
    }

    /// <summary>
    /// Object type ids, stored as 16 bits. AsObject has no id in the format; 503 is the first
    /// id the format leaves free.
    /// </summary>
    public enum AsObjectTypeId : short
    {
        AsFlipchart = 1,
        AsPage = 2,
        AsAnnotation = 3,
        AsAnnotationRes = 4,
        AsLine = 5,
        AsLineRes = 6,
        AsShape = 7,
        AsShapeRes = 8,
        AsImage = 9,
        AsImageRes = 10,
        AsText = 11,
        AsTextRes = 12,
        AsGrid = 13,
        AsGridStyle = 14,
        AsTransform = 15,
        AsResourceRegister = 16,
        AsApp = 17,
        AsRenderableGroup = 18,
        AsInk = 20,
        AsOrigin = 21,
        AsActionSelectTool = 22,
        AsActionNavigate = 23,
        AsActionMove = 24,
        AsActionApp = 25,
        AsActionOpenExternal = 26,
        AsMotion = 27,
        AsActionOnObject = 28,
        AsBackground = 29,
        AsMediaFileRes = 30,
        AsTextRun = 31,
        AsUndoStep = 32,
        AsUndoNewPage = 33,
        AsUndoReorderPages = 34,
        AsUndoDeletePage = 35,
        AsUndoResetPage = 36,
        AsUndoClearPage = 37,
        AsUndoNewObject = 40,
        AsUndoEditObject = 41,
        AsUndoDeleteObject = 42,
        AsCategory = 47,
        AsMetaProperty = 48,
        AsMetaResourceFolder = 49,
        AsActionOnText = 50,
        AsTempResIndex = 51,
        AsConnector = 52,
        AsLabel = 53,
        AsQuestion = 54,
        AsTest = 55,
        AsContainerToolStore = 59,
        AsContainerToolSet = 60,
        AsToolSelect = 62,
        AsToolPen = 63,
        AsToolHighlighter = 64,
        AsToolEraser = 65,
        AsToolText = 66,
        AsToolHandwriting = 67,
        AsToolConnector = 68,
        AsToolFloodFill = 114,
        AsAS4 = 124,
        AsSetting = 149,
        AsToolShape = 167,
        AsToolMagicInk = 168,
        AsToolPageZoom = 221,
        AsMediaContainer = 253,
        AsUndoReplaceAnnotations = 254,
        AsToolShapeRecognition = 255,
        AsUserDefinedButtonItem = 354,
        AsToolRubberStamp = 356,
        AsGradebookStudent = 372,
        AsGradebookClass = 373,
        AsGradebookDatabase = 374,
        AsGradebookStudents = 375,
        AsGradebookClasses = 376,
        AsResponses = 377,
        AsResponse = 378,
        AsMOUManager = 381,
        AsUndoSimpleEdit = 407,
        AsUndoDeleteResource = 408,
        AsUndoNewResource = 410,
        AsVirtualFolderIndex = 422,
        AsAsyncTest = 423,
        AsToolPenModifier = 434,
        AsMathML = 460,
        AsToolEquation = 461,
        AsActionLaunchMiniApp = 463,
        AsUndoExtendPage = 468,
        AsVerText = 469,
        AsToolVerText = 470,
        AsObject = 503
    }

    /// <summary>
    /// Pen cap styles, with the values of Qt's pen cap styles.
    /// </summary>
    public enum AsPenCapStyle
    {
        Flat = 0,
        Square = 16,
        Round = 32
    }

    /// <summary>
    /// Pen join styles, with the values of Qt's pen join styles.
    /// </summary>
    public enum AsPenJoinStyle
    {
        Miter = 0,
        Bevel = 64,
        Round = 128
    }

    /// <summary>
    /// Property ids of AsFlipchart, stored as 16 bits after each property tag.
    /// The format's numbering is not known beyond asDateTimeCreated = 1, so the rest follow in order.
    /// </summary>
    public enum AsFlipchartPropertyId
    {
        asDateTimeCreated = 1,
        asName = 2,
        asVersion = 3,
        asPublisherDetails = 4,
        asRestrictions = 5,
        asCurrentPageID = 6,
        asResourceRegister = 7,
        asFactoryIDAcc = 8,
        asGuid = 9,
        asScreenUnit = 10,
        asTestID = 11,
        asTitle = 12,
        asDescription = 13,
        asKeywords = 14,
        asKeystage = 15,
        asNextPageNumber = 16,
        asIsFlipchartPublished = 17,
        asDefaultPageSize = 18
    }

    /// <summary>
    /// Property ids of AsPage, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsPagePropertyId
    {
        asDateTimeCreated = 1,
        asName = 2,
        asDescription = 3,
        asKeywords = 4,
        asTeacherNotes = 5,
        asPageSize = 6,
        asPageFrameSize = 7,
        asBackground = 11,
        asRevealerMode = 12,
        asRevealedDistance = 13,
        asGridPointer = 14,
        asQuestionID = 15,
        asSpotlightMode = 16,
        asGridVisible = 17,
        asSpotlightBounds = 18,
        asNextAnnotationNumber = 19,
        asNextImageNumber = 20,
        asNextTextNumber = 21,
        asNextConnectorNumber = 22,
        asNextMediaContainerNumber = 23,
        asNextShapeNumber = 24,
        asNextGroupNumber = 25,
        asOverlayBackground = 26,
        asPageToolMode = 27,
        asAsyncTestID = 28,
        asXYOrigin = 29,
        asPerPageTransition = 30
    }

    /// <summary>
    /// Property ids of AsBackground, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsBackgroundPropertyId
    {
        asDateTimeCreated = 1,
        asBackgroundType = 2,
        asBackgroundInk = 3,
        asBackgroundImage = 4
    }

    /// <summary>
    /// Property ids of AsGrid, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsGridPropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asThumbNailScale = 13,
        asDefaultScale = 14,
        asScaleStep = 15,
        asAllowSnap = 16,
        asOnTop = 17,
        asLevelEditor = 18
    }

    /// <summary>
    /// Property ids of AsGridStyle, stored as 16 bits after each property tag.
    /// The format's numbering is not known beyond asDateTimeCreated = 1, so the rest follow in order.
    /// </summary>
    public enum AsGridStylePropertyId
    {
        asDateTimeCreated = 1,
        asLineStyle = 2,
        asGridStyle = 3,
        asForeColor = 4,
        asGridStyleVisible = 5,
        asStartPos = 6,
        asStepX = 7,
        asStepY = 8,
        asAngleX = 9,
        asAngleY = 10,
        asDrawX = 11,
        asDrawY = 12,
        asSnap = 13
    }

    /// <summary>
    /// Property ids of AsShape, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsShapePropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asCanMove = 13,
        asCanSize = 14,
        asCanRotate = 15,
        asCanBlock = 16,
        asCanSnap = 17,
        asLocked = 18,
        asSnapback = 19,
        asPathPointer = 20,
        asRotateAboutPointer = 21,
        asRotatePoint = 22,
        asRotateAbout = 23,
        asRotateStep = 24,
        asSnapToPointer = 25,
        asSnapPoint = 26,
        asSnapTo = 27,
        asCanContain = 28,
        asContainPointer = 29,
        asContainWords = 30,
        asContainRule = 31,
        asV2Type = 32,
        asConnectorList = 33,
        asLabel = 34,
        asQuestionItem = 35,
        asQuestionItemID = 36,
        asAllowSnapback = 37,
        asResource = 38,
        asFillMode = 39,
        asDragACopy = 40,
        asIntelligent = 41,
        asIsOpen = 42,
        asNumShapePoints = 43,
        asInnerDiam = 44,
        asIsStar = 45,
        asShapetype = 47,
        asShapeInstructs = 48,
        asLocalPoints = 49,
        asEndA = 50,
        asEndB = 51,
        asEndAIndex = 52,
        asEndBIndex = 53,
        asEndCapB = 62,
        asIsConnector = 54,
        asQuestionTag = 55,
        asEndAPos = 57,
        asEndBPos = 58,
        asRewardSound = 59,
        asRewardSoundLocation = 60,
        asEndCapA = 61,
        asAsyncTestTag = 63,
        asInteractMode = 64,
        asEndAShapeCenterDiff = 65,
        asEndBShapeCenterDiff = 66
    }

    /// <summary>
    /// Property ids of AsShapeRes, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsShapeResPropertyId
    {
        asDateTimeCreated = 1,
        asOriginalType = 2,
        asOriginalFilename = 3,
        asShapes = 4
    }

    /// <summary>
    /// Property ids of AsTransform, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsTransformPropertyId
    {
        asDateTimeCreated = 1,
        asTranslate = 2,
        asAngle = 3,
        asScaleFactor = 4,
        asReflected = 5,
        asInverted = 6
    }

    /// <summary>
    /// Property ids of AsInk, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsInkPropertyId
    {
        asDateTimeCreated = 1,
        asInkType = 2,
        asPenWidth = 3,
        asPenStyle = 4,
        asPenCapStyle = 5,
        asPenJoinStyle = 6,
        asPenColor = 7,
        asBrushStyle = 8,
        asBrushColor = 9,
        asBrushColor2 = 13,
        asBrushGradientType = 14,
        asBackgroundMode = 10,
        asBackgroundColor = 11
    }

    /// <summary>
    /// Property ids of AsTextRes, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsTextResPropertyId
    {
        asDateTimeCreated = 1,
        asOriginalType = 2,
        asOriginalFilename = 3,
        asTextRuns = 4,
        asText = 5,
        asTextType = 6,
        asOriginalText = 7,
        asOriginalTextType = 8,
        asDPIX = 9,
        asDPIY = 10,
        asConversionOffset = 11
    }

    /// <summary>
    /// Property ids of AsText, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsTextPropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asCanMove = 13,
        asCanSize = 14,
        asCanRotate = 15,
        asCanBlock = 16,
        asCanSnap = 17,
        asLocked = 18,
        asSnapback = 19,
        asPathPointer = 20,
        asRotateAboutPointer = 21,
        asRotatePoint = 22,
        asRotateAbout = 23,
        asRotateStep = 24,
        asSnapToPointer = 25,
        asSnapPoint = 26,
        asSnapTo = 27,
        asCanContain = 28,
        asContainPointer = 29,
        asContainWords = 30,
        asContainRule = 31,
        asV2Type = 32,
        asConnectorList = 33,
        asLabel = 34,
        asQuestionItem = 35,
        asQuestionItemID = 36,
        asAllowSnapback = 37,
        asResource = 38,
        asQA = 39,
        asQuestionTag = 41,
        asDragACopy = 42,
        asAsyncTestTag = 43,
        asInteractMode = 44
    }

    /// <summary>
    /// Property ids of AsTextRun, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsTextRunPropertyId
    {
        asDateTimeCreated = 1,
        asBoundingRect = 2,
        asTextPos = 3,
        asTextColor = 5,
        asText = 6,
        asFontFamily = 7,
        asFontSize = 8,
        asFontWeight = 9,
        asFontItalic = 10,
        asFontUnderline = 11,
        asFontStrikeout = 12,
        asPolygonList = 13,
        asBulletType = 14,
        asBulletPosition = 15,
        asBulletText = 16,
        asMisspelltWord = 17
    }

    /// <summary>
    /// Property ids of AsImageRes, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsImageResPropertyId
    {
        asDateTimeCreated = 1,
        asOriginalType = 2,
        asOriginalFilename = 3,
        asBitDepth = 4,
        asImageSize = 5,
        asFrameCount = 6
    }

    /// <summary>
    /// Property ids of AsImage, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsImagePropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asCanMove = 13,
        asCanSize = 14,
        asCanRotate = 15,
        asCanBlock = 16,
        asCanSnap = 17,
        asLocked = 18,
        asSnapback = 19,
        asPathPointer = 20,
        asRotateAboutPointer = 21,
        asRotatePoint = 22,
        asRotateAbout = 23,
        asRotateStep = 24,
        asSnapToPointer = 25,
        asSnapPoint = 26,
        asSnapTo = 27,
        asCanContain = 28,
        asContainPointer = 29,
        asContainWords = 30,
        asContainRule = 31,
        asV2Type = 32,
        asConnectorList = 33,
        asLabel = 34,
        asQuestionItem = 35,
        asQuestionItemID = 36,
        asAllowSnapback = 37,
        asResource = 38,
        asTransparent = 39,
        asTransparentColor = 40,
        asTiled = 41,
        asTileFit = 42,
        asTileArea = 43,
        asPickThrough = 44,
        asAlternativePalette = 45,
        asDragACopy = 46,
        asQuestionTag = 47,
        asRewardSound = 48,
        asRewardSoundLocation = 49,
        asAsyncTestTag = 50,
        asInteractMode = 51
    }

    /// <summary>
    /// Property ids of AsLabel, stored as 16 bits after each property tag.
    /// The format's numbering is not known beyond asDateTimeCreated = 1, so the rest follow in order.
    /// </summary>
    public enum AsLabelPropertyId
    {
        asDateTimeCreated = 1,
        asCaption = 2,
        asFontFamily = 3,
        asPointSize = 4,
        asInk = 5,
        asRelativePos = 6,
        asBehaviour = 7,
        asRolloverDisplayDelay = 8
    }

    /// <summary>
    /// Property ids of AsOrigin, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsOriginPropertyId
    {
        asDateTimeCreated = 1,
        asOrigin = 2
    }

    /// <summary>
    /// Property ids of AsAnnotation, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsAnnotationPropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asCanMove = 13,
        asCanSize = 14,
        asCanRotate = 15,
        asCanBlock = 16,
        asCanSnap = 17,
        asLocked = 18,
        asSnapback = 19,
        asPathPointer = 20,
        asRotateAboutPointer = 21,
        asRotatePoint = 22,
        asRotateAbout = 23,
        asRotateStep = 24,
        asSnapToPointer = 25,
        asSnapPoint = 26,
        asSnapTo = 27,
        asCanContain = 28,
        asContainPointer = 29,
        asContainWords = 30,
        asContainRule = 31,
        asV2Type = 32,
        asConnectorList = 33,
        asLabel = 34,
        asQuestionItem = 35,
        asQuestionItemID = 36,
        asAllowSnapback = 37,
        asTranslucency = 38,
        asResource = 39,
        asDragACopy = 42,
        asQuestionTag = 43,
        asRewardSound = 44,
        asRewardSoundLocation = 45,
        asAsyncTestTag = 46,
        asEndCapA = 47,
        asEndCapB = 48,
        asInteractMode = 49
    }

    /// <summary>
    /// Property ids of AsAnnotationRes, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsAnnotationResPropertyId
    {
        asDateTimeCreated = 1,
        asOriginalType = 2,
        asOriginalFilename = 3,
        asPoints = 4
    }

    /// <summary>
    /// Property ids of AsMediaContainer, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsMediaContainerPropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asCanMove = 13,
        asCanSize = 14,
        asCanRotate = 15,
        asCanBlock = 16,
        asCanSnap = 17,
        asLocked = 18,
        asSnapback = 19,
        asPathPointer = 20,
        asRotateAboutPointer = 21,
        asRotatePoint = 22,
        asRotateAbout = 23,
        asRotateStep = 24,
        asSnapToPointer = 25,
        asSnapPoint = 26,
        asSnapTo = 27,
        asCanContain = 28,
        asContainPointer = 29,
        asContainWords = 30,
        asContainRule = 31,
        asV2Type = 32,
        asConnectorList = 33,
        asLabel = 34,
        asQuestionItem = 35,
        asQuestionItemID = 36,
        asAllowSnapback = 37,
        asPlaceHolderResource = 38,
        asForceOverLay = 39,
        asDragACopy = 40,
        asAutoPlay = 41,
        asLoop = 42,
        asHideControls = 43,
        asForceAspect = 44,
        asMediaFileResource = 45,
        asQuestionTag = 46,
        asTransparentBackground = 47,
        asAsyncTestTag = 48,
        asInteractMode = 49
    }

    /// <summary>
    /// Property ids of AsMediaFileRes, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsMediaFileResPropertyId
    {
        asDateTimeCreated = 1,
        asOriginalType = 2,
        asOriginalFilename = 3,
        asMimeType = 4,
        asInternal = 5
    }

    /// <summary>
    /// Property ids of AsRenderableGroup, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsRenderableGroupPropertyId
    {
        asDateTimeCreated = 1,
        asTransform = 2,
        asTwips = 3,
        asName = 4,
        asKeywords = 5,
        asVisible = 6,
        asBoundingRect = 7,
        asLayer = 8,
        asZ = 9,
        asInk = 10,
        asScaleOrigin = 11,
        asRotateOrigin = 12,
        asCanMove = 13,
        asCanSize = 14,
        asCanRotate = 15,
        asCanBlock = 16,
        asCanSnap = 17,
        asLocked = 18,
        asSnapback = 19,
        asPathPointer = 20,
        asRotateAboutPointer = 21,
        asRotatePoint = 22,
        asRotateAbout = 23,
        asRotateStep = 24,
        asSnapToPointer = 25,
        asSnapPoint = 26,
        asSnapTo = 27,
        asCanContain = 28,
        asContainPointer = 29,
        asContainWords = 30,
        asContainRule = 31,
        asV2Type = 32,
        asConnectorList = 33,
        asLabel = 34,
        asAllowSnapback = 37,
        asNode = 38,
        asV2Group = 39,
        asQuestionTag = 40,
        asAsyncTestTag = 41,
        asInteractMode = 42
    }

    /// <summary>
    /// Property ids of AsActionOpenExternal, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsActionOpenExternalPropertyId
    {
        asDateTimeCreated = 1,
        asResource = 2,
        asInPlace = 3,
        asInPlaceNode = 4,
        asAutoStart = 5,
        asCommandLineParameters = 6,
        asLoop = 7,
        asKeepAspect = 8,
        asShowController = 9,
        asActionFeatureType = 10
    }

    /// <summary>
    /// Property ids of AsResourceRegister, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsResourceRegisterPropertyId
    {
        asDateTimeCreated = 1,
        asAnnotationResources = 5,
        asImageResources = 6,
        asLineResources = 7,
        asShapeResources = 8,
        asTextResources = 9,
        asMotionResources = 10,
        asMediaFileResources = 11
    }

    /// <summary>
    /// Property ids of AsActionNavigate, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsActionNavigatePropertyId
    {
        asDateTimeCreated = 1,
        asNavigateType = 2,
        asDestinationPage = 3,
        asActionFeatureType = 4
    }

    /// <summary>
    /// Property ids of AsActionSelectTool, stored as 16 bits after each property tag.
    /// The format's numbering is not known beyond asDateTimeCreated = 1, so the rest follow in order.
    /// </summary>
    public enum AsActionSelectToolPropertyId
    {
        asDateTimeCreated = 1,
        asToolType = 2,
        asActionFeatureType = 3
    }

    /// <summary>
    /// Property ids of AsActionApp, stored as 16 bits after each property tag.
    /// </summary>
    public enum AsActionAppPropertyId
    {
        asDateTimeCreated = 1,
        asActionAppType = 2,
        asClockCount = 3,
        asActionFeatureType = 4
    }
}
