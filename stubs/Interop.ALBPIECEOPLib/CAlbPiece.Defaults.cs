// Stand-in for the piece engine ALBPIECEOPLib.CAlbPiece: members of the interfaces that the engine
// stand-in does not model. Queries answer 0 or empty; the piece tools, side, import and run
// commands answer -1 (not done) and leave the piece as it is.
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;

namespace ALBPIECEOPLib
{
    public partial class CAlbPiece
    {
        public short ActiveExpLav(short p0, out string stExpProg) { stExpProg = default(string); return default(short); }
        public short AsciiFromLav(short bMode, out string stCode, out string stParam, out string stVars) { stCode = default(string); stParam = default(string); stVars = default(string); return default(short); }
        public short AssignGeoLav(short bCrf, short p1, int numProg, int numKey) { return default(short); }
        public short DataFromLav(short bType, out string stParam, out string stProps) { stParam = default(string); stProps = default(string); return default(short); }
        public short GeoArcInfoLav(short nMode, out short bCircle, out short bPlane, out short bRot, out double dRad, out double dAngle) { bCircle = default(short); bPlane = default(short); bRot = default(short); dRad = default(double); dAngle = default(double); return default(short); }
        public short GeoArcPmidLav(short nMode, out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public object GeoArcXyzLav(short nMode, short modeRed3d, double dlRed3d) { return default(object); }
        public short GeoConicaInfoLav(out short bConica, out double dAxe1, out double dAxe2, out double dAngX2, out double dx1, out double dy1, out double dx2, out double dy2) { bConica = default(short); dAxe1 = default(double); dAxe2 = default(double); dAngX2 = default(double); dx1 = default(double); dy1 = default(double); dx2 = default(double); dy2 = default(double); return default(short); }
        public object GeoConicaLav() { return default(object); }
        public short GeoCrfArcCenterLav(short nMode, out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public short GeoCrfArcInfoLav(short nMode, out short bCircle, out short bPlane, out short bRot, out double dRad, out double dAngle) { bCircle = default(short); bPlane = default(short); bRot = default(short); dRad = default(double); dAngle = default(double); return default(short); }
        public short GeoCrfArcPmidLav(short nMode, out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public object GeoCrfArcXyzLav(short nMode, short modeRed3d, double dlRed3d) { return default(object); }
        public object GeoCrfConicaLav() { return default(object); }
        public short GeoCrfPcornerLav(out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public short GeoCrfPendLav(short nMode, out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public short GeoCrfPiniLav(short nMode, out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public short GeoFaceInfoLav(out short nSide, out short nOnlyEdit, out short bDirectivLav) { nSide = default(short); nOnlyEdit = default(short); bDirectivLav = default(short); return default(short); }
        public short GeoPappLav(out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public short GeoPcornerLav(out double x, out double y, out double z) { x = default(double); y = default(double); z = default(double); return default(short); }
        public short GeoSplineInfoLav(out double dangIni, out double dangEnd, out double dStep) { dangIni = default(double); dangEnd = default(double); dStep = default(double); return default(short); }
        public short GetDescrNameLav(out string fieldN, int numProg, int numKey) { fieldN = default(string); return default(short); }
        public short GetFacesAuto(out short returnSide, string nSideName, byte p2, int p3, out string bsFaceAutoPnts, out string bsMsg, out string stAuxRad, int nProg, int nKey) { returnSide = default(short); bsFaceAutoPnts = default(string); bsMsg = default(string); stAuxRad = default(string); return default(short); }
        public short GetLinkLav(out int pProgSlave, out short pTipoLinkAux, out int pProgMaster, out int pKeyMaster) { pProgSlave = default(int); pTipoLinkAux = default(short); pProgMaster = default(int); pKeyMaster = default(int); return default(short); }
        public short GetLinkedLav(short nSideSlave, int pProgFrom, out int pProgSlave, out int pKeySlave, out string bsGeosSlave) { pProgSlave = default(int); pKeySlave = default(int); bsGeosSlave = default(string); return default(short); }
        public short GetLinkedSides(out string bsSides) { bsSides = default(string); return default(short); }
        public short GetListRLav(out string bsSubPath, out string bsVars, out string bsVarsDescr, out string bsVarsName) { bsSubPath = default(string); bsVars = default(string); bsVarsDescr = default(string); bsVarsName = default(string); return default(short); }
        public short GetNamesLav(byte p0, short nCode, short bType, short nSide0, string nameSide, ref string bsNames, int nProg, int nKey) { return default(short); }
        public short GetPropLav(byte p0, out string fieldF, out int numSide, out short fieldSO, int p4, int numProg, int numKey) { fieldF = default(string); numSide = default(int); fieldSO = default(short); return default(short); }
        public short GetPropsLav(int p0, out short fieldC, out short fieldB, out short fieldL, out short fieldO, out int fieldM, out int fieldK, out short fieldH, out short fieldJ, out string stPropsPar, out string stPropsState, int p11, int numProg, int numKey) { fieldC = default(short); fieldB = default(short); fieldL = default(short); fieldO = default(short); fieldM = default(int); fieldK = default(int); fieldH = default(short); fieldJ = default(short); stPropsPar = default(string); stPropsState = default(string); return default(short); }
        public short GetRectLavs(string stSetting, string stLines, out double xl_out, out double zl_out, out double yl_out, out double zl_dim, out double xl_dim, out double yl_dim, out string bsUpdProg, out string bsUpdKey) { xl_out = default(double); zl_out = default(double); yl_out = default(double); zl_dim = default(double); xl_dim = default(double); yl_dim = default(double); bsUpdProg = default(string); bsUpdKey = default(string); return default(short); }
        public short GetStatesLav(out int nAux, out short stateOk, out short stateExe, out short stateSel, out short stateCond, short p5, int numProg, int numKey) { nAux = default(int); stateOk = default(short); stateExe = default(short); stateSel = default(short); stateCond = default(short); return default(short); }
        public int GetTabLav(int nProg, int nKey, out short nCode, out short bisCommented) { nCode = default(short); bisCommented = default(short); return default(int); }
        public short GetTcOrientedLav(out int bIsTgHook, out int bDirVert, out int bAxe4_5, out int bAxeRel, out double qAxeBeta, out double qAxeAlfa, int p6, int numProg, int numKey) { bIsTgHook = default(int); bDirVert = default(int); bAxe4_5 = default(int); bAxeRel = default(int); qAxeBeta = default(double); qAxeAlfa = default(double); return default(short); }
        public short GetToolLav(out int nModeTool, out int nMac, out int nGroup, out int nSubGr, out int nTool, out double qFiTool, out double qFiToolBeta, int p7, int numProg, int numKey) { nModeTool = default(int); nMac = default(int); nGroup = default(int); nSubGr = default(int); nTool = default(int); qFiTool = default(double); qFiToolBeta = default(double); return default(short); }
        public short GetVarsJ(ref string bsVars, byte p1, int nProg, int nKey) { return default(short); }
        public short GetVarsLav(out short nIsVarsDyn, out short nJ, out string bsVars) { nIsVarsDyn = default(short); nJ = default(short); bsVars = default(string); return default(short); }
        public int InitComputeRun(string stSetting) { return default(int); }
        public int InitCstSector(string stValue, string stKey, string stL) { return default(int); }
        public int InitFunCust(byte p0, int p1, string stValue, string stKey, out string stRif, out string stCodFun, out string stCodDB) { stRif = default(string); stCodFun = default(string); stCodDB = default(string); return default(int); }
        public int InitGeneral(string stSetting) { return default(int); }
        public int InitGlobal(byte p0, string stValue, out short i) { i = default(short); return default(int); }
        public int InitHWCad(string stSetting) { return default(int); }
        public int InitHighCad(string stSetting) { return default(int); }
        public int InitNestDB(string stValue, string stL) { return default(int); }
        public int InitPointSide(int x, short nFunCust, string stDefPars, string stDefProps, int bTest) { return default(int); }
        public int InitSector(string stSetting) { return default(int); }
        public int InitSetupGlobal(short i, short nFunCust, string stL, string stDefPars, string stDefProps, int bTest) { return default(int); }
        public int InitSetupSide(int x, short nFunCust, string stDefPars, string stDefProps, int bTest) { return default(int); }
        public int InitSideCust(string p0) { return default(int); }
        public int InitSpec(string stSetting) { return default(int); }
        public int InitWField(string stCommand) { return default(int); }
        public short IsHookLav(out short nAux2, short p1, int numProg, int numKey) { nAux2 = default(short); return default(short); }
        public short IsInLinkedList(byte p0, out string bsAct, out string bsSetup, out string bsEnd, out string bsFlags, int nProg, int nKey) { bsAct = default(string); bsSetup = default(string); bsEnd = default(string); bsFlags = default(string); return default(short); }
        public short PrBuild(string stSetting, string stPlane, string stDefPars, ref string bsUndo) { return -1; }
        public short PrTool(short p0, string stSetting, string stLines, string stPlane, ref string bsUndo) { return -1; }
        public short PrTrim(string stSetting, string stPlane, ref string bsUndo) { return -1; }
        public short SetupMult(string stSetting, string stLines, ref object listSetup, ref string bsUndo) { return -1; }
        public int StateExpLav(int p0, int numProg, int numKey) { return default(int); }
        public short Tool(short p0, string stSetting, string stLines, string stPlane, ref string bsUndo) { return -1; }
        public short ActiveSideEx(short nSide, short bValidate) { return default(short); }
        public short ComputeNoSide(string stSetting) { return -1; }
        public short ComputeRun(string stSetting, out int actExe) { actExe = default(int); return -1; }
        public short DebugInsertModify { get; set; }
        public short ErrorMask { get; }
        public short FileLoadNesting(string pszPathName, string p1, string stVars, string stPlane, string stPathStorage, string stPathStorageCsv, out string stSettingOut) { stSettingOut = default(string); return -1; }
        public short FileNoemptySides(string pszPathName, out string stSettingOut) { stSettingOut = default(string); return -1; }
        public short GetGeosWorks(short nSide, out short bIsPrOpen, out short bIsSetupGeo, out short bIsPntGeo, out string szStDescr) { bIsPrOpen = default(short); bIsSetupGeo = default(short); bIsPntGeo = default(short); szStDescr = default(string); return default(short); }
        public short GetGlobal(string stName, out double dValue) { dValue = default(double); return default(short); }
        public long GetLavsComputed(short nSide, short nList, short nLinked, int p3) { return default(long); }
        public short GetMasterFromSlave(short nSideSlave, int nProgSlave, int nKeySlave, out short pSideSlaveIn0, out int pProgMaster, out int pKeyMaster, out string szMessErr) { pSideSlaveIn0 = default(short); pProgMaster = default(int); pKeyMaster = default(int); szMessErr = default(string); return default(short); }
        public short GetPieceEsclude(out string stEsclude) { stEsclude = default(string); return default(short); }
        public short GetPieceExecute(out string stSettingOut) { stSettingOut = default(string); return default(short); }
        public short GetPieceWrap(out string stSettingOut) { stSettingOut = default(string); return default(short); }
        public long GetRelCompute(short nSide) { return default(long); }
        public short InfoUnicode(int p0) { return default(short); }
        public short IsActiveLogic { get; }
        public short IsActiveRf { get; }
        public short IsErrorType(short p0, short p1) { return default(short); }
        public short IsFrozen { get; }
        public short IsInvalidAll { get; }
        public short PieceCrypted(out short nBit, out string stName) { nBit = default(short); stName = default(string); return default(short); }
        public short PieceEsclude(short bMode, string stEsclude) { return default(short); }
        public short PieceExecute(string stSetting, string pszPathName, short bValidate) { return -1; }
        public short PieceFunction(short p0, string stSetting, short bValidate, short bModeUndo, ref string bsUndo) { return -1; }
        public short PieceLevel { get; set; }
        public short PieceMode { get; }
        public short PiecePassR { get; set; }
        public short PiecePassW { get; set; }
        public short PieceProgDB { get; }
        public int PieceRelStore { get; set; }
        public short PieceRelease { get; }
        public short PieceRunVars(short p0, string BSVARS, short bReset, short bValidate, short bOnlyNum) { return -1; }
        public short PieceSides(string stSetting, string pszPathName, short bValidate, short bModeUndo, ref string bsUndo) { return -1; }
        public short PieceTest(int p0) { return default(short); }
        public short PieceType { get; }
        public short PieceWrap(string stSetting, short bValidate) { return -1; }
        public short SetGlobal(string stSetting) { return default(short); }
        public short SetPieceEdit() { return default(short); }
        public short SetPieceType(short nMode, short p1, string stSetting) { return default(short); }
        public short CanInsertLav(byte p0, short nCode, out string stProps, out string stPrev) { stProps = default(string); stPrev = default(string); return default(short); }
        public short CanModifyLav(out string stProps, out string stToolsOff, out string stToolsAdv) { stProps = default(string); stToolsOff = default(string); stToolsAdv = default(string); return default(short); }
        public short ConvTecnoCode(short nCode, string stDefPars, short nSide, short unitTo, out string bsOutPars) { bsOutPars = default(string); return default(short); }
        public short FindLav(string p0, byte p1, int actProg, byte p3, int p4, out int numProg, out int numKey, out string bsLines) { numProg = default(int); numKey = default(int); bsLines = default(string); return default(short); }
        public short GetListRSub(string stName, byte p1, string bsActVars, out string bsActCombo, out string bsActComboImage, out string bsAllVars, out string bsDescrVars, out string bsNameVars) { bsActCombo = default(string); bsActComboImage = default(string); bsAllVars = default(string); bsDescrVars = default(string); bsNameVars = default(string); return default(short); }
        public short GetModeInsCode(short nCode, short p1, short nSide, short nIsSide0, int p4, out string bsProps, out string bsToolsOff) { bsProps = default(string); bsToolsOff = default(string); return default(short); }
        public short GetToolCode(short nCode, string stDefPars, short nType, short nSide, out int nModeTool, out int nMac, out int nGroup, out int nSubGr, out int nTool, out double qFiTool) { nModeTool = default(int); nMac = default(int); nGroup = default(int); nSubGr = default(int); nTool = default(int); qFiTool = default(double); return default(short); }
        public short IsMatchLav(byte p0, string bsPropsAct, short nList, int numProg, int numKey) { return default(short); }
        public int IsSelOnSide(short nSide0, int p1, out int nProgIni, out int nProgEnd, out string bsUpdProg, out string bsUpdKey, int p6) { nProgIni = default(int); nProgEnd = default(int); bsUpdProg = default(string); bsUpdKey = default(string); return default(int); }
        public short MatchLav(object p0, double x, double y, double z, byte p4, out int numProg, out int numKey, out string stGeoMain, out string stGeoLav, out string stPntMatch) { numProg = default(int); numKey = default(int); stGeoMain = default(string); stGeoLav = default(string); stPntMatch = default(string); return default(short); }
        public short ModifyPropsLav(string stProps, short bMode, ref string stUndo) { return -1; }
        public short MoveLavs(string stSetting, byte p1, byte p2, byte p3, byte p4, ref string stUndo) { return -1; }
        public short ReadSelOnSide(short nSide0) { return default(short); }
        public short ReplaceLavs(string p0, int p1, int numProg, string bsLines, short newCode, ref string stUndo) { return -1; }
        public short ReplaceParLavs(string p0, int p1, int numProg, string bsLines, string bsParAct, string bsParNew, ref string stUndo) { return -1; }
        public short ReplaceParamLavs(string p0, int p1, int numProg, string bsLines, byte p4, string bsParAct, string bsParNew, byte p7, ref string stUndo) { return -1; }
        public short ReplacePropLavs(string p0, int p1, int numProg, string bsLines, string bsPropsAct, string bsPropsNew, ref string stUndo) { return -1; }
        public object ResolGeoLav(byte p0, short nCode, string stPars, short nOption, short nMode, short nList, short nGroup, double qRot, out short nRet) { nRet = default(short); return default(object); }
        public short SelectListLav(short bSelState, string bsLines, byte p2, byte p3, out string bsUpdProg, out string bsUpdKey, byte p6) { bsUpdProg = default(string); bsUpdKey = default(string); return default(short); }
        public short SelectOnArea(short bSelState, double LX, double LY, double UX, double UY, byte p5, byte p6, out string bsUpdProg, out string bsUpdKey, byte p9) { bsUpdProg = default(string); bsUpdKey = default(string); return default(short); }
        public short SetFilterMatch(string filterWork, string filterState, string filterProps, string filterPars, string filterList) { return default(short); }
        public short WriteWork(string sLavData, string p1, string p2, short p3) { return default(short); }
        public short CloseInitTecno(string stValSec, string stValPars, string stValGeo, string stValprs) { return default(short); }
        public int ReadOneFunCust(short numFun, out string stFunName, out short nLines, out short bView, out string stNameArgs, out string stNameRes, out string stNameRet) { stFunName = default(string); nLines = default(short); bView = default(short); stNameArgs = default(string); stNameRes = default(string); stNameRet = default(string); return default(int); }
        public short StoreMatrixCstPiece(string pszPathName, string stSetting) { return default(short); }
        public short ResolOneFun(short bMode, short numFun, string bsPathnameFun, string bsArgs, string bsNameDebug, out double funValue) { funValue = default(double); return default(short); }
        public short ResolStrFun(string bsData, short nLine, string bsNameArgs, string bsNameRes, string bsNameRet) { return default(short); }
        public short ResolStrPath(string bsData, out string bsVal, out string bsPath, int p3, int nCode, int nSide) { bsVal = default(string); bsPath = default(string); return default(short); }
        public short ResolStrPn(string bsData, out double pVal) { pVal = default(double); return default(short); }
        public short RiduceStrPath(string bsPath, out string bsPathMin) { bsPathMin = default(string); return default(short); }
        public short CloseSpecEdit(short nMode, string stSetting) { return default(short); }
        public short ExportDims(string pszPathOut, out short nSide, out short nIn0, out int pLines) { nSide = default(short); nIn0 = default(short); pLines = default(int); return -1; }
        public short GetDimsSide(short nSide, int nItem, out double dimL, out double dimH, out double dimS, out string stVars, out short nError) { dimL = default(double); dimH = default(double); dimS = default(double); stVars = default(string); nError = default(short); return default(short); }
        public short GetGeoSide(short nSide, short nItem, out string stName, out short nDummy, out short nState, out short ZOrder, out double x, out double y, out double z, out double x9, out double y10, out double z11, out double x12, out double y13, out double z14, int p15) { stName = default(string); nDummy = default(short); nState = default(short); ZOrder = default(short); x = default(double); y = default(double); z = default(double); x9 = default(double); y10 = default(double); z11 = default(double); x12 = default(double); y13 = default(double); z14 = default(double); return default(short); }
        public short GetGeoSideRel(short nSide, out short RelatedId) { RelatedId = default(short); return default(short); }
        public short GetGrafSide(short nSide, out short nDirX, out short nQuadXY, out short nOnlyEdit, out short nExtrusion, out string tgGraf) { nDirX = default(short); nQuadXY = default(short); nOnlyEdit = default(short); nExtrusion = default(short); tgGraf = default(string); return default(short); }
        public short GetLineAbsolute(short nSide, short b_dirZ, string stSetup, string str, out double x, out double y, out double z, out double x7, out double y8, out double z9, out double qBeta, out double qAlfa, out string stResult) { x = default(double); y = default(double); z = default(double); x7 = default(double); y8 = default(double); z9 = default(double); qBeta = default(double); qAlfa = default(double); stResult = default(string); return default(short); }
        public short GetOneDims(int nID, out short nWhat, out short nIsComment, out short nInner, out string stOneDim, out string stOneValue, out short nErr) { nWhat = default(short); nIsComment = default(short); nInner = default(short); stOneDim = default(string); stOneValue = default(string); nErr = default(short); return default(short); }
        public short GetParamSide(short nSide, out string stValuePars, out string stPars, out string stErrorPars) { stValuePars = default(string); stPars = default(string); stErrorPars = default(string); return default(short); }
        public short GetPntAbsolute(short nSide, short b_dirZ, double x, double y, double z, out double x5, out double y6, out double z7, out double qBeta, out double qAlfa) { x5 = default(double); y6 = default(double); z7 = default(double); qBeta = default(double); qAlfa = default(double); return default(short); }
        public short GetPntSide(short nSide, short nItem, int i, out short nCurveError, out double p1x, out double p1y, out double p1z, out string mode, out string params1, out string step, out string stVars) { nCurveError = default(short); p1x = default(double); p1y = default(double); p1z = default(double); mode = default(string); params1 = default(string); step = default(string); stVars = default(string); return default(short); }
        public short GetPntToSide(short nSide, int nMode, int p2, double x, double y, double z, out double x6, out double y7, out double z8) { x6 = default(double); y7 = default(double); z8 = default(double); return default(short); }
        public short GetPoliSide(short nSide, short nItem, out string text_info2, out string text_info3, out string text_info4, out string text_info5, out string text_info6, out short bValidSide) { text_info2 = default(string); text_info3 = default(string); text_info4 = default(string); text_info5 = default(string); text_info6 = default(string); bValidSide = default(short); return default(short); }
        public short GetSideCstName(short nSide) { return default(short); }
        public short GetSideRealName(short nSide) { return default(short); }
        public short GetSideSimil(short nSide, short nMode) { return default(short); }
        public short GetSurfError(short nSide, short nItem, out short nError, out short nCurveError, out short nDimsError) { nError = default(short); nCurveError = default(short); nDimsError = default(short); return default(short); }
        public short ImportCstSector(short p0, string pszPathName) { return -1; }
        public short ImportDims(string pszPathName) { return -1; }
        public short ImportSide(short nSide, string pszPathName) { return -1; }
        public short ImportVars(short p0, string pszPathName) { return -1; }
        public short IniGeoSurf(short Id, string stName, short RelatedId, short nAxe, short ZOrder, string DimensionSpec, short nIniTan, short nOutTan, string stPars, string stGrafSide, short bForce, short bValidate) { return -1; }
        public short IsCurvedSide(short nSide) { return default(short); }
        public short IsSpecEdit { get; }
        public short IsSurfaceSide(short nSide, out short nAxe, out short nClose, out short nItems, out short nValids) { nAxe = default(short); nClose = default(short); nItems = default(short); nValids = default(short); return default(short); }
        public short IsValidSide(short nSide, out short bEditSide, out short nExtrusion, out short numError) { bEditSide = default(short); nExtrusion = default(short); numError = default(short); return default(short); }
        public int NumDims(short bValidate, short bOnlyExecute, out short nSide, out short nRule, out short nErr) { nSide = default(short); nRule = default(short); nErr = default(short); return default(int); }
        public short OpenSpecEdit(short p0, string stSetting) { return default(short); }
        public short RemoveSide(short nSide) { return -1; }
        public short ResetDims(short nSide, short nRule) { return default(short); }
        public short SetGeoSide(short Id, string stName, short RelatedId, short ZOrder, string Point1Expr, string Point2Expr, string Point3Expr, string stCurveRad, string DimensionSpec, string stModeP1, string stModeP2, string stModeP3, string stPars, string stGrafSide, short bForce, short bValidate) { return -1; }
        public short SetGeoSurf(short Id, short p1, short nCurveTan, string Point1Expr, string Point2Expr, string Point3Expr, string stCurveRad, string stModeP1, string stModeP2, string stModeP3, short bForce, short bValidate) { return -1; }
        public short SetGrafSide(short nSide, short nDirX, short nQuadXY, short nOnlyEdit, short nExtrusion, string stGraf) { return -1; }
        public short SetOneDims(int p0, int nID, short p2, short p3, short p4, string stOneDim) { return default(short); }
        public short SetParamSide(short nSide, string stPars) { return -1; }
        public short SidesAuto { get; }
        public short SidesCount(out short bReal, out short bFittive) { bReal = default(short); bFittive = default(short); return default(short); }
        public short SidesModel { get; }
        public short SidesNumbers(out short bFittive, out short bAuto) { bFittive = default(short); bAuto = default(short); return default(short); }
        public short StateExeSide(short nSide) { return default(short); }
        public short ActiveLavEx(short p0, int nValue, short nSide0, byte p3, out short nCode, out short numTipo, out int numProg, out int numKey, out string stDescr, out string fieldN) { nCode = default(short); numTipo = default(short); numProg = default(int); numKey = default(int); stDescr = default(string); fieldN = default(string); return default(short); }
        public short IsSubMcrName(out short nCh, out short nCi, out short nCj) { nCh = default(short); nCi = default(short); nCj = default(short); return default(short); }
        public string ListKeyFromLav(short nSide, string stProgs) { return default(string); }
        public string ListLavFromKey(short nSide, string stKeys) { return default(string); }
        public int ListLavsSides(out string sLav1, out string sLav2) { sLav1 = default(string); sLav2 = default(string); return default(int); }
        public int PopActiveLav(int nProg) { return default(int); }
        public int PushActiveLav() { return default(int); }
        public short PrEmpty(string stSetting, string bsLines, string stPlane, string stDefPars, string stDefPars1, ref string stUndo) { return -1; }
        public short PrNest(string stSetting, string stDefPars, string stPlane, string stPathStorage, ref string stUndo) { return -1; }
        public short PrText(string stSetting, string stText, string stFont, string stPlane, string stDefPars, ref string stUndo) { return -1; }
    }
}
