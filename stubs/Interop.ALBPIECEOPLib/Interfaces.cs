// Stand-in for the piece engine COM type library ALBPIECEOPLib (coclass CAlbPiece and its interfaces):
// only the members that RalneVo.CadPiece.v2 calls, with the parameter lists of its calls.
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;

namespace ALBPIECEOPLib
{
    public enum CAD_PIECEINST : short { INSTPIECE_UNDEFINED = -1 }

    public interface ICAlbPiece
    {
        short ActiveExpLav(short p0, out string stExpProg);
        short AsciiFromLav(short bMode, out string stCode, out string stParam, out string stVars);
        short AssignGeoLav(short bCrf, short p1, int numProg, int numKey);
        short DataFromLav(short bType, out string stParam, out string stProps);
        short GeoArcCenterLav(short nMode, out double x, out double y, out double z);
        short GeoArcInfoLav(short nMode, out short bCircle, out short bPlane, out short bRot, out double dRad, out double dAngle);
        short GeoArcPmidLav(short nMode, out double x, out double y, out double z);
        object GeoArcXyzLav(short nMode, short modeRed3d, double dlRed3d);
        short GeoConicaInfoLav(out short bConica, out double dAxe1, out double dAxe2, out double dAngX2, out double dx1, out double dy1, out double dx2, out double dy2);
        object GeoConicaLav();
        short GeoCrfArcCenterLav(short nMode, out double x, out double y, out double z);
        short GeoCrfArcInfoLav(short nMode, out short bCircle, out short bPlane, out short bRot, out double dRad, out double dAngle);
        short GeoCrfArcPmidLav(short nMode, out double x, out double y, out double z);
        object GeoCrfArcXyzLav(short nMode, short modeRed3d, double dlRed3d);
        object GeoCrfConicaLav();
        short GeoCrfPcornerLav(out double x, out double y, out double z);
        short GeoCrfPendLav(short nMode, out double x, out double y, out double z);
        short GeoCrfPiniLav(short nMode, out double x, out double y, out double z);
        short GeoFaceInfoLav(out short nSide, out short nOnlyEdit, out short bDirectivLav);
        short GeoPappLav(out double x, out double y, out double z);
        short GeoPcornerLav(out double x, out double y, out double z);
        short GeoPendLav(short nMode, out double x, out double y, out double z);
        short GeoPiniLav(short nMode, out double x, out double y, out double z);
        short GeoSplineInfoLav(out double dangIni, out double dangEnd, out double dStep);
        short GetDescrLav(out string stDescr, int numProg, int numKey);
        short GetDescrNameLav(out string fieldN, int numProg, int numKey);
        short GetFacesAuto(out short returnSide, string nSideName, byte p2, int p3, out string bsFaceAutoPnts, out string bsMsg, out string stAuxRad, int nProg, int nKey);
        short GetGeosLav(out short bPlane, out string stAngIni, out string stAngEnd, out string stLl, short p4, int numProg, int numKey);
        short GetInfoLav(out short nCode, out short nAux0, out int numProg, out int numKey, int p4, int numProg5, int numKey6);
        short GetLinkLav(out int pProgSlave, out short pTipoLinkAux, out int pProgMaster, out int pKeyMaster);
        short GetLinkedLav(short nSideSlave, int pProgFrom, out int pProgSlave, out int pKeySlave, out string bsGeosSlave);
        short GetLinkedSides(out string bsSides);
        short GetListRLav(out string bsSubPath, out string bsVars, out string bsVarsDescr, out string bsVarsName);
        short GetNamesLav(byte p0, short nCode, short bType, short nSide0, string nameSide, ref string bsNames, int nProg, int nKey);
        short GetParLav(int Id, out int nAux, out short nTipo, out string stData, out string stValue, out double numValue, out short nWrite, out int nAux2, short p8, int numProg, int numKey);
        short GetRectLavs(string stSetting, string stLines, out double xl_out, out double zl_out, out double yl_out, out double zl_dim, out double xl_dim, out double yl_dim, out string bsUpdProg, out string bsUpdKey);
        short GetStatesLav(out int nAux, out short stateOk, out short stateExe, out short stateSel, out short stateCond, short p5, int numProg, int numKey);
        int GetTabLav(int nProg, int nKey, out short nCode, out short bisCommented);
        short GetTcOrientedLav(out int bIsTgHook, out int bDirVert, out int bAxe4_5, out int bAxeRel, out double qAxeBeta, out double qAxeAlfa, int p6, int numProg, int numKey);
        short GetToolLav(out int nModeTool, out int nMac, out int nGroup, out int nSubGr, out int nTool, out double qFiTool, out double qFiToolBeta, int p7, int numProg, int numKey);
        short GetVarsJ(ref string bsVars, byte p1, int nProg, int nKey);
        short GetVarsLav(out short nIsVarsDyn, out short nJ, out string bsVars);
        int InitComputeRun(string stSetting);
        short InitEnviron(string stComando, CadDBModel outerCadWorks, CadTecno outerCadTecno);
        int InitGeneral(string stSetting);
        int InitHWCad(string stSetting);
        int InitHighCad(string stSetting);
        short InitPathSystem(string p0, string p1, string p2, string p3);
        int InitSector(string stSetting);
        int InitSideCust(string p0);
        int InitSpec(string stSetting);
        int InitWField(string stCommand);
        short IsHookLav(out short nAux2, short p1, int numProg, int numKey);
        short IsInLinkedList(byte p0, out string bsAct, out string bsSetup, out string bsEnd, out string bsFlags, int nProg, int nKey);
        short PrBuild(string stSetting, string stPlane, string stDefPars, ref string bsUndo);
        short PrTool(short p0, string stSetting, string stLines, string stPlane, ref string bsUndo);
        short PrTrim(string stSetting, string stPlane, ref string bsUndo);
        short SetupMult(string stSetting, string stLines, ref object listSetup, ref string bsUndo);
        short Tool(short p0, string stSetting, string stLines, string stPlane, ref string bsUndo);
        short ActiveSide { get; set; }
        short ActiveSideEx(short nSide, short bValidate);
        short Compute(int p0, int p1, string stSetting);
        short ComputeNoSide(string stSetting);
        short ComputeRun(string stSetting, out int actExe);
        short DebugInsertModify { get; set; }
        string DebugPathName { get; set; }
        short ErrorCount { get; }
        short ErrorMask { get; }
        short ErrorRead(short nId, out short numError, out short nFnz, out short nSide, out short nSideSlave, out int AuxValue, out string AuxText, out short bWarning);
        short ErrorState(out short b_isError, out short b_isWarning, out short b_isAdvise);
        short FileClose(int p0);
        short FileLoad(string pszPathName, string p1, out string stSettingOut);
        short FileLoadNesting(string pszPathName, string p1, string stVars, string stPlane, string stPathStorage, string stPathStorageCsv, out string stSettingOut);
        short FileNew(string p0);
        short FileNoemptySides(string pszPathName, out string stSettingOut);
        short FileOpen(string pszPathName, string p1, out string stSettingOut);
        short FileStore(string pszPathName, string stSetting, out string stSettingOut);
        short FileType(string pszPathName, string stSetting, out string stSettingOut);
        short GetAttribute(string stSetting);
        short GetDims(out short unit, out double dimL, out double dimH, out double dimS, out string stSetting);
        short GetGeosWorks(short nSide, out short bIsPrOpen, out short bIsSetupGeo, out short bIsPntGeo, out string szStDescr);
        short GetGlobal(string stName, out double dValue);
        long GetLavsComputed(short nSide, short nList, short nLinked, int p3);
        short GetMasterFromSlave(short nSideSlave, int nProgSlave, int nKeySlave, out short pSideSlaveIn0, out int pProgMaster, out int pKeyMaster, out string szMessErr);
        short GetPieceEsclude(out string stEsclude);
        short GetPieceExecute(out string stSettingOut);
        short GetPieceWrap(out string stSettingOut);
        long GetRelCompute(short nSide);
        short InfoUnicode(int p0);
        short IsActiveLogic { get; }
        short IsActiveRf { get; }
        short IsErrorType(short p0, short p1);
        short IsFrozen { get; }
        short IsInvalidAll { get; }
        short IsPiece { get; }
        short PieceCode { get; set; }
        short PieceCrypted(out short nBit, out string stName);
        string PieceDescr { get; set; }
        short PieceEsclude(short bMode, string stEsclude);
        short PieceExecute(string stSetting, string pszPathName, short bValidate);
        short PieceFunction(short p0, string stSetting, short bValidate, short bModeUndo, ref string bsUndo);
        short PieceLevel { get; set; }
        short PieceMode { get; }
        short PieceModified { get; set; }
        short PieceModifiedTime { get; set; }
        string PieceName { get; set; }
        short PiecePassR { get; set; }
        short PiecePassW { get; set; }
        short PieceProgDB { get; }
        int PieceRelStore { get; set; }
        short PieceRelease { get; }
        short PieceRunVars(short p0, string BSVARS, short bReset, short bValidate, short bOnlyNum);
        short PieceSides(string stSetting, string pszPathName, short bValidate, short bModeUndo, ref string bsUndo);
        short PieceTest(int p0);
        short PieceType { get; }
        short PieceWrap(string stSetting, short bValidate);
        short ResetUndo { get; set; }
        short SetAttribute(string stSetting, short p1);
        short SetDims(short unit, double dimL, double dimH, double dimS, string stSetting);
        short SetGlobal(string stSetting);
        short SetPieceEdit();
        short SetPieceType(short nMode, short p1, string stSetting);
    }

    public interface IPieceSect
    {
        short AddOneSeq(short nSide, int nProg, short bOpti);
        short CloseSpecEdit(short nMode, string stSetting);
        short ExportDims(string pszPathOut, out short nSide, out short nIn0, out int pLines);
        short FieldCstSector(short p0, string stField, out string stData, out double dNum, out short nError);
        short GetDimsSide(short nSide, int nItem, out double dimL, out double dimH, out double dimS, out string stVars, out short nError);
        short GetGeoSide(short nSide, short nItem, out string stName, out short nDummy, out short nState, out short ZOrder, out double x, out double y, out double z, out double x9, out double y10, out double z11, out double x12, out double y13, out double z14, int p15);
        short GetGeoSideRel(short nSide, out short RelatedId);
        short GetGrafSide(short nSide, out short nDirX, out short nQuadXY, out short nOnlyEdit, out short nExtrusion, out string tgGraf);
        short GetLineAbsolute(short nSide, short b_dirZ, string stSetup, string str, out double x, out double y, out double z, out double x7, out double y8, out double z9, out double qBeta, out double qAlfa, out string stResult);
        short GetLineCstSector(short p0, short bModo, string stField, out string stData);
        short GetOneDims(int nID, out short nWhat, out short nIsComment, out short nInner, out string stOneDim, out string stOneValue, out short nErr);
        short GetOneSeq(int nID, out short nError, out short nCode, out short lTipoLav, out int numProg, out int numKey, out short fieldSO, out string stDescr, out string strPnt, out string strTecno);
        short GetParamSide(short nSide, out string stValuePars, out string stPars, out string stErrorPars);
        short GetPntAbsolute(short nSide, short b_dirZ, double x, double y, double z, out double x5, out double y6, out double z7, out double qBeta, out double qAlfa);
        short GetPntSide(short nSide, short nItem, int i, out short nCurveError, out double p1x, out double p1y, out double p1z, out string mode, out string params1, out string step, out string stVars);
        short GetPntToSide(short nSide, int nMode, int p2, double x, double y, double z, out double x6, out double y7, out double z8);
        short GetPoliSide(short nSide, short nItem, out string text_info2, out string text_info3, out string text_info4, out string text_info5, out string text_info6, out short bValidSide);
        short GetSideCstName(short nSide);
        string GetSideName(short nSide);
        short GetSideRealName(short nSide);
        short GetSideSimil(short nSide, short nMode);
        short GetSurfError(short nSide, short nItem, out short nError, out short nCurveError, out short nDimsError);
        short GetVars(short p0, short Id, string p2, out short nTipo, out short nWrite, out string stData, out string stDescr, out string stName, out short nFormat, out double numValue, out string stValue, out short nIsParam, out short nErrore);
        short ImportCstSector(short p0, string pszPathName);
        short ImportDims(string pszPathName);
        short ImportSide(short nSide, string pszPathName);
        short ImportVars(short p0, string pszPathName);
        short IniGeoSurf(short Id, string stName, short RelatedId, short nAxe, short ZOrder, string DimensionSpec, short nIniTan, short nOutTan, string stPars, string stGrafSide, short bForce, short bValidate);
        short InitSideSeq(short nSide);
        short IsCurvedSide(short nSide);
        short IsSpecEdit { get; }
        short IsSurfaceSide(short nSide, out short nAxe, out short nClose, out short nItems, out short nValids);
        short IsValidSide(short nSide, out short bEditSide, out short nExtrusion, out short numError);
        short NumCstSector(short p0);
        int NumDims(short bValidate, short bOnlyExecute, out short nSide, out short nRule, out short nErr);
        int NumSeq { get; }
        short NumVars(short p0);
        short OpenSpecEdit(short p0, string stSetting);
        short RemoveSide(short nSide);
        short ResetCstSector(short p0);
        short ResetDims(short nSide, short nRule);
        short ResetSeq();
        short ResetVars(short p0);
        short SetFieldCstSector(short p0, string stField, string stData, short bValidate, out short nError);
        short SetGeoSide(short Id, string stName, short RelatedId, short ZOrder, string Point1Expr, string Point2Expr, string Point3Expr, string stCurveRad, string DimensionSpec, string stModeP1, string stModeP2, string stModeP3, string stPars, string stGrafSide, short bForce, short bValidate);
        short SetGeoSurf(short Id, short p1, short nCurveTan, string Point1Expr, string Point2Expr, string Point3Expr, string stCurveRad, string stModeP1, string stModeP2, string stModeP3, short bForce, short bValidate);
        short SetGrafSide(short nSide, short nDirX, short nQuadXY, short nOnlyEdit, short nExtrusion, string stGraf);
        short SetLineCstSector(short p0, string stData, short bValidate);
        short SetOneDims(int p0, int nID, short p2, short p3, short p4, string stOneDim);
        short SetParamSide(short nSide, string stPars);
        short SetSideName(short nSide, string stName);
        short SetVars(short p0, short Id, short nTipo, short nWrite, string stData, string stDescr, string stName, out double numValue, out string stValue, short bForce, short bValidate);
        short SidesAuto { get; }
        short SidesCount(out short bReal, out short bFittive);
        short SidesModel { get; }
        short SidesNumbers(out short bFittive, out short bAuto);
        short StateExeSide(short nSide);
    }

    public interface IPieceEdit
    {
        short CanInsertLav(byte p0, short nCode, out string stProps, out string stPrev);
        short CanModifyLav(out string stProps, out string stToolsOff, out string stToolsAdv);
        short CanPasteLavs();
        short CanRedoLavs(int p0, out short nCount, out string stUndo);
        short CanUndoLavs(int p0, out short nCount, out string stUndo);
        short ConvTecnoCode(short nCode, string stDefPars, short nSide, short unitTo, out string bsOutPars);
        short CopyLavs(int p0, int numProg, string bsLines, byte p3, out int numLines);
        short CopyLavsFromThru(int numProgIni, int numProgEnd, out int numLines);
        short CutLavs(int p0, int numProg, string bsLines, byte p3, byte p4, byte p5, out int numLines, ref string stUndo);
        short CutLavsFromThru(int numProgIni, int numProgEnd, byte p2, byte p3, out int numLines, ref string stUndo);
        short FindLav(string p0, byte p1, int actProg, byte p3, int p4, out int numProg, out int numKey, out string bsLines);
        short GetListRSub(string stName, byte p1, string bsActVars, out string bsActCombo, out string bsActComboImage, out string bsAllVars, out string bsDescrVars, out string bsNameVars);
        short GetModeInsCode(short nCode, short p1, short nSide, short nIsSide0, int p4, out string bsProps, out string bsToolsOff);
        short GetToolCode(short nCode, string stDefPars, short nType, short nSide, out int nModeTool, out int nMac, out int nGroup, out int nSubGr, out int nTool, out double qFiTool);
        short InsertLav(byte p0, short nCode, int numProgClose, string stPars, string stProps, string stDescr, string stVars, int bConvTecno, short bforce, ref string stUndo);
        short IsMatchLav(byte p0, string bsPropsAct, short nList, int numProg, int numKey);
        int IsSelOnSide(short nSide0, int p1, out int nProgIni, out int nProgEnd, out string bsUpdProg, out string bsUpdKey, int p6);
        short MatchLav(object p0, double x, double y, double z, byte p4, out int numProg, out int numKey, out string stGeoMain, out string stGeoLav, out string stPntMatch);
        short ModifyLav(short nCode, string stPars, string stProps, string stDescr, string stVars, short bforce, short bActNext, ref string stUndo);
        short ModifyPropsLav(string stProps, short bMode, ref string stUndo);
        short MoveLavs(string stSetting, byte p1, byte p2, byte p3, byte p4, ref string stUndo);
        short PasteLavs(byte p0, byte p1, byte p2, byte p3, short nSide0, out int numLines, ref string stUndo);
        short ReadSelOnSide(short nSide0);
        short RedoLavs(out string stCommand);
        short ReplaceLavs(string p0, int p1, int numProg, string bsLines, short newCode, ref string stUndo);
        short ReplaceParLavs(string p0, int p1, int numProg, string bsLines, string bsParAct, string bsParNew, ref string stUndo);
        short ReplaceParamLavs(string p0, int p1, int numProg, string bsLines, byte p4, string bsParAct, string bsParNew, byte p7, ref string stUndo);
        short ReplacePropLavs(string p0, int p1, int numProg, string bsLines, string bsPropsAct, string bsPropsNew, ref string stUndo);
        object ResolGeoLav(byte p0, short nCode, string stPars, short nOption, short nMode, short nList, short nGroup, double qRot, out short nRet);
        short SelectLav(short bSelState, int numProg, int numKey, byte p3, byte p4, out string bsUpdProg, out string bsUpdKey, byte p7);
        short SelectLavsFromThru(short bSelState, int numProgIni, int numProgEnd);
        short SelectListLav(short bSelState, string bsLines, byte p2, byte p3, out string bsUpdProg, out string bsUpdKey, byte p6);
        short SelectOnArea(short bSelState, double LX, double LY, double UX, double UY, byte p5, byte p6, out string bsUpdProg, out string bsUpdKey, byte p9);
        short SetDescrLav(string stDescr);
        short SetFilterMatch(string filterWork, string filterState, string filterProps, string filterPars, string filterList);
        short UndoLavs(out string stCommand);
        short WriteWork(string sLavData, string p1, string p2, short p3);
    }

    public interface IPieceSide
    {
        short GetPropLav(byte p0, out string fieldF, out int numSide, out short fieldSO, int p4, int numProg, int numKey);
        short GetPropsLav(int p0, out short fieldC, out short fieldB, out short fieldL, out short fieldO, out int fieldM, out int fieldK, out short fieldH, out short fieldJ, out string stPropsPar, out string stPropsState, int p11, int numProg, int numKey);
        int StateExpLav(int p0, int numProg, int numKey);
        short ActiveLav(short p0, int nProg, out short nCode, out short numTipo, out int numProg, out int numKey, out string stDescr, out string fieldN);
        short ActiveLavEx(short p0, int nValue, short nSide0, byte p3, out short nCode, out short numTipo, out int numProg, out int numKey, out string stDescr, out string fieldN);
        short IsSubMcrName(out short nCh, out short nCi, out short nCj);
        int KeyFromLav(short nSide, int numProg);
        int LavFromKey(short nSide, int numKey);
        int LavsCount(short nSide, out int nFree, out int nLinked);
        string ListKeyFromLav(short nSide, string stProgs);
        string ListLavFromKey(short nSide, string stKeys);
        int ListLavsSides(out string sLav1, out string sLav2);
        int PopActiveLav(int nProg);
        int PushActiveLav();
    }

    public interface IPieceInit
    {
        int InitCstSector(string stValue, string stKey, string stL);
        int InitFunCust(byte p0, int p1, string stValue, string stKey, out string stRif, out string stCodFun, out string stCodDB);
        int InitGlobal(byte p0, string stValue, out short i);
        int InitNestDB(string stValue, string stL);
        int InitPointSide(int x, short nFunCust, string stDefPars, string stDefProps, int bTest);
        int InitSetupGlobal(short i, short nFunCust, string stL, string stDefPars, string stDefProps, int bTest);
        int InitSetupSide(int x, short nFunCust, string stDefPars, string stDefProps, int bTest);
        short CloseInitTecno(string stValSec, string stValPars, string stValGeo, string stValprs);
        int ReadOneFunCust(short numFun, out string stFunName, out short nLines, out short bView, out string stNameArgs, out string stNameRes, out string stNameRet);
        short RemoveAllContents();
    }

    public interface IPieceResol
    {
        short ResolNumPar(string bsData, out double pVal, int p2, short nCode, short nSide);
        short ResolOneFun(short bMode, short numFun, string bsPathnameFun, string bsArgs, string bsNameDebug, out double funValue);
        short ResolStrFun(string bsData, short nLine, string bsNameArgs, string bsNameRes, string bsNameRet);
        short ResolStrPar(string bsData, out string bsVal, short nCode, short nSide);
        short ResolStrPath(string bsData, out string bsVal, out string bsPath, int p3, int nCode, int nSide);
        short ResolStrPn(string bsData, out double pVal);
        short RiduceStrPath(string bsPath, out string bsPathMin);
    }

    public interface IPieceOpti
    {
        object GetMatrixPiece(string stSetting);
        long InitSideMatrixPiece(short nSide);
        object NextSideMatrixPiece(short nSide, out short nErr);
        short StoreMatrixBinPiece(string pszPathName, string stSetting);
        short StoreMatrixCstPiece(string pszPathName, string stSetting);
        short StoreMatrixPiece(string pszPathName, string stSetting);
    }

    public interface IPieceTools
    {
        short PrEmpty(string stSetting, string bsLines, string stPlane, string stDefPars, string stDefPars1, ref string stUndo);
        short PrNest(string stSetting, string stDefPars, string stPlane, string stPathStorage, ref string stUndo);
        short PrText(string stSetting, string stText, string stFont, string stPlane, string stDefPars, ref string stUndo);
    }

}
