/*
 * Forwards piece-editing operations to a COM piece object. Each public method casts the `pezzo`
 * field to IPieceEdit and calls the matching method, narrowing Int16 flags to byte and bool flags
 * to 0/1. Out strings that come back null are replaced with empty strings. Edits that change the
 * piece pass the caller's undo command by ref and return the resulting string through bsUpdate, as
 * "" when it is null or empty. Many operations come in three forms: a CAD_SELLAV mode with a
 * program number, a from-thru program range, or a lines string sent with the fixed mode 3 and
 * number 0. Every method needs `pezzo` to be non-null, and none of them checks it.
 */
using System;
using ALBPIECEOPLib;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadPiece.v2
{
public partial class CadPezzo : IDisposable
	{
	private bool disposed;
	/// <summary>
	/// COM piece object that every method in this part casts to IPieceEdit before calling.
	/// </summary>
	private ALBPIECEOPLib.CAlbPiece pezzo;
	private ALBPIECEOPLib.ICAlbPiece initPezzo;
	private CAD_PIECEINST numInstPezzo;
	private bool m_isAdvConfig;
	private bool m_isInit;
	private string cadCustomIniFile;
	private RalneVo.CadLibrary.v2.CadIni outerCadIni;
	private RalneVo.CadModel.v2.CadDBModel outerCadWorks;
	private RalneVo.CadTecno.v2.CadTecno outerCadTecno;
	private RalneVo.CadLibrary.v2.CadIniFile _IniFile;
	private bool m_isFunzCustom;
	private bool m_dbWorksWr;
	private string stInitHighCad;
	private string stInitHWCad;
	private string stInitHWCadDirect;
	private string stInitGeneral;
	private string stInitSector;
	private string stInitSpec;
	private string[] stInitSideCust;
	private short m_CodeInidef;
	private string m_stInidefPoint;
	private string m_stInidefSetup;
	private string cachedLabel;
	private string cachedMessage;

	/// <summary>
	/// Full form passes 3 as the fifth argument and returns the two strings. The shorter overload
	/// below passes 0 and discards them. The incoming values of bsProps and bsToolsOff are
	/// overwritten by the out call, not read.
	/// </summary>
	public Int16 GetModeInsCode(Int16 nCode, CAD_PIECETYPE nPieceType, Int16 nSide, Int16 nIsSide0, ref string bsProps, ref string bsToolsOff)
		{
		Int16 nRet = ((IPieceEdit)pezzo).GetModeInsCode(nCode, (short)nPieceType, nSide, nIsSide0, 3, out bsProps, out bsToolsOff);
		if (bsProps == null) bsProps = "";
		if (bsToolsOff == null) bsToolsOff = "";
		return nRet;
		}

	/// <summary>
	/// Passes 0 where the full overload passes 3. The property and tools-off strings are thrown
	/// away, so only the return code reaches the caller.
	/// </summary>
	public Int16 GetModeInsCode(Int16 nCode, CAD_PIECETYPE nPieceType, Int16 nSide, Int16 nIsSide0)
		{
		string stProps = string.Empty;
		string stToolsOff = string.Empty;
		return ((IPieceEdit)pezzo).GetModeInsCode(nCode, (short)nPieceType, nSide, nIsSide0, 0, out stProps, out stToolsOff);
		}

	/// <summary>
	/// Forwards to GetToolCode, not to a method named after tecno codes. The ref arguments are
	/// filled through out parameters, so their incoming values are ignored.
	/// </summary>
	public Int16 GetTecnoCode(Int16 nCode, string stDefPars, Int16 nType, Int16 nSide, ref int nModeTool, ref int nMac, ref int nGroup, ref int nSubGr, ref int nTool, ref double qFiTool)
		{
		return ((IPieceEdit)pezzo).GetToolCode(nCode, stDefPars, nType, nSide, out nModeTool, out nMac, out nGroup, out nSubGr, out nTool, out qFiTool);
		}

	public Int16 ConvTecnoCode(Int16 nCode, string stDefPars, Int16 nSide, Int16 unitTo, ref string bsOutPars)
		{
		Int16 nRet = ((IPieceEdit)pezzo).ConvTecnoCode(nCode, stDefPars, nSide, unitTo, out bsOutPars);
		if (bsOutPars == null) bsOutPars = "";
		return nRet;
		}

	/// <summary>
	/// bMatch is narrowed to byte without a range check. For example, 256 becomes 0, and 257
	/// becomes 1. The two combo strings returned by the COM call are discarded.
	/// </summary>
	public Int16 GetListRSub(string stName, Int16 bMatch, string bsActVars, ref string bsAllVars, ref string bsDescrVars, ref string bsNameVars)
		{
		string bsActCombo = string.Empty;
		string bsActComboImage = string.Empty;
		Int16 nRet = ((IPieceEdit)pezzo).GetListRSub(stName, (byte)bMatch, bsActVars, out bsActCombo, out bsActComboImage, out bsAllVars, out bsDescrVars, out bsNameVars);

		if (bsAllVars == null) bsAllVars = "";
		if (bsDescrVars == null) bsDescrVars = "";
		if (bsNameVars == null) bsNameVars = "";

		return nRet;
		}
	
	/// <summary>
	/// Parses a key=value setting string into the arguments for ResolGeoLav. The defaults are type
	/// 2, option 0, mode 1, list 0, group -1 and rotation 0. For example, "type=3;rotang=90" gives
	/// type 3 and rotation 90, with the rest left at their defaults. Unknown keys are ignored, and
	/// a repeated key keeps its last value.
	/// </summary>
	public Int16 ResolGeoIns(string stSetting, Int16 nCode, string stPars, out object arrMatrix)
		{
		Int16 nType = 2;
		Int16 nOption = 0;
		Int16 nMode = 1;
		Int16 nList = 0;
		Int16 nGroup = -1;
		double qRot = 0;
		Int16 nRet = 0;

		if (!string.IsNullOrEmpty(stSetting))
			{
			// The separator constant is swapped for the line-break constant, and the text is
			// lowercased, before splitting on ';'. Because of the lowercasing, "Type=3" matches
			// the "type" key.
			string stPar = stSetting.Replace(CAD_CONST.DIALOG_SETTING_SEP, CAD_CONST.DIALOG_LINEBREAK);
			stPar = stPar.ToLowerInvariant();
			string[] arrPar = stPar.Split(';');
			for (int i = 0; i <= arrPar.GetUpperBound(0); i++)
				{
				stPar = arrPar[i].Trim();
				if (stPar.Length > 0)
					{
					string[] stP = stPar.Split('=');
					// Only entries with exactly one '=' are used. An entry such as "a=b=c" or a
					// bare word is skipped.
					if (stP.GetUpperBound(0) == 1)
						{
						// Int16.TryParse sets its result to 0 when parsing fails. So "group=x"
						// changes group from -1 to 0 instead of keeping the default.
						if (stP[0] == "type")
							Int16.TryParse(stP[1], out nType);
						else if (stP[0] == "option")
							Int16.TryParse(stP[1], out nOption);
						else if (stP[0] == "mode")
							Int16.TryParse(stP[1], out nMode);
						else if (stP[0] == "list")
							Int16.TryParse(stP[1], out nList);
						else if (stP[0] == "group")
							Int16.TryParse(stP[1], out nGroup);
						else if (stP[0] == "rotang")
							qRot = CadType.CastToDbl(stP[1], qRot);
						}
					}
				}
			}

		// The return code comes from the out argument of ResolGeoLav. The matrix object is the
		// call's return value.
		nRet = 0;

		arrMatrix = ((IPieceEdit)pezzo).ResolGeoLav((byte)nType, nCode, stPars, nOption, nMode, nList, nGroup, qRot, out nRet);

		return nRet;
		}

	public Int16 CanInsertLav(Int16 bMode, Int16 nCode, ref string stProps, ref string stPrev)
		{
		Int16 nRet = ((IPieceEdit)pezzo).CanInsertLav((byte)bMode, nCode, out stProps, out stPrev);
		if (stProps == null) stProps = "";
		if (stPrev == null) stPrev = "";
		return nRet;
		}

	/// <summary>
	/// Passes 0 as the program-number argument. The close-by-number overload below fills that slot
	/// instead.
	/// </summary>
	public Int16 InsertLav(Int16 bMode, Int16 nCode, string stPars, string stProps, string stDescr, string stVars, Int16 bConvTecno, Int16 bforce, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).InsertLav((byte)bMode, nCode, 0, stPars, stProps, stDescr, stVars, bConvTecno, bforce, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// The code is always sent negative. Both 12 and -12 become -12. Math.Abs throws
	/// OverflowException for Int16.MinValue. Parameter, property, description and variable strings
	/// are sent empty, and the conversion flag is sent as 0.
	/// </summary>
	public Int16 InsertLav(Int16 bMode, Int16 nCode, Int32 numProgClose, Int16 bforce, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nCodeT = Math.Abs(nCode);
		Int16 nRet = ((IPieceEdit)pezzo).InsertLav((byte)bMode, (Int16)(-nCodeT), numProgClose, "", "", "", "", 0, bforce, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	public Int16 CanModifyLav(ref string stProps, ref string stToolsOff, ref string stToolsAdv)
		{
		Int16 nRet = ((IPieceEdit)pezzo).CanModifyLav(out stProps, out stToolsOff, out stToolsAdv);
		if (stProps == null) stProps = "";
		if (stToolsOff == null) stToolsOff = "";
		if (stToolsAdv == null) stToolsAdv = "";
		return nRet;
		}

	/// <summary>
	/// Same undo round trip as InsertLav: stCommandUndo goes in by ref, and whatever comes back is
	/// returned through bsUpdate.
	/// </summary>
	public Int16 ModifyLav(Int16 nCode, string stPars, string stProps, string stDescr, string stVars, Int16 bforce, Int16 bActNext, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ModifyLav(nCode, stPars, stProps, stDescr, stVars, bforce, bActNext, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	public Int16 ModifyPropsLav(string stProps, Int16 bMode, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ModifyPropsLav(stProps, bMode, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Calls SetDescrLav and involves no undo string.
	/// </summary>
	public Int16 ModifyDescrLav(string stDescr)
		{
		return ((IPieceEdit)pezzo).SetDescrLav(stDescr);
		}

	public Int16 SetFilterMatch(string filterWork, string filterState, string filterProps, string filterPars, string filterList)
		{
		return ((IPieceEdit)pezzo).SetFilterMatch(filterWork, filterState, filterProps, filterPars, filterList);
		}

	/// <summary>
	/// Clears matching by sending all five filters as empty strings.
	/// </summary>
	public Int16 SetFilterMatch()
		{
		return ((IPieceEdit)pezzo).SetFilterMatch("", "", "", "", "");
		}

	/// <summary>
	/// Checks one work, located by the list, program and key fields of the address, against
	/// bsPropsAct.
	/// </summary>
	public Int16 MatchLav(PieceAddressLav stcAddrLav, string bsPropsAct, Int16 bActMatch)
		{
		return ((IPieceEdit)pezzo).IsMatchLav((byte)bActMatch, bsPropsAct, stcAddrLav.nList, stcAddrLav.numProg, stcAddrLav.numKey);
		}

	public Int16 MatchLav(string stSetting, CadGeos.v2.CAD_PNT3D pntMatch, Int16 bActMatch, ref Int32 numProg, ref Int32 numKey, ref string stGeoMain, ref string stGeoLav, ref string stPntMatch)
		{
		// Appends the line-break constant to the setting and returns the geometry and match-point
		// strings.
		Int16 nRet = ((IPieceEdit)pezzo).MatchLav(stSetting + CAD_CONST.DIALOG_LINEBREAK, pntMatch.x, pntMatch.y, pntMatch.z, (byte)bActMatch, out numProg, out numKey, out stGeoMain, out stGeoLav, out stPntMatch);
		if (stGeoMain == null) stGeoMain = "";
		if (stGeoLav == null) stGeoLav = "";
		if (stPntMatch == null) stPntMatch = "";
		return nRet;
		}

	public Int16 MatchLav(string stSetting, CadGeos.v2.CAD_PNT3D pntMatch, Int16 bActMatch, ref Int32 numProg, ref Int32 numKey)
		{
		string stGeoMain = string.Empty;
		string stGeoLav = string.Empty;
		string stPntMatch = string.Empty;
		// Appends the separator constant and "intersections=0" to the setting, unlike the overload
		// above. The geometry and point strings are discarded.
		return ((IPieceEdit)pezzo).MatchLav(stSetting + CAD_CONST.DIALOG_SETTING_SEP + "intersections=0", pntMatch.x, pntMatch.y, pntMatch.z, (byte)bActMatch, out numProg, out numKey, out stGeoMain, out stGeoLav, out stPntMatch);
		}

	/// <summary>
	/// Selects by the program and key of an address. Which update strings are filled is controlled
	/// by maskBsUpd, narrowed to byte.
	/// </summary>
	public Int16 SelectLav(PieceAddressLav stcAddrLav, Int16 bSelState, Int16 bProfile, Int16 bMode, Int16 maskBsUpd, ref string bsUpdProg, ref string bsUpdKey)
		{
		Int16 nRet = ((IPieceEdit)pezzo).SelectLav(bSelState, stcAddrLav.numProg, stcAddrLav.numKey, (byte)bProfile, (byte)bMode, out bsUpdProg, out bsUpdKey, (byte)maskBsUpd);

		if (bsUpdProg == null) bsUpdProg = "";
		if (bsUpdKey == null) bsUpdKey = "";

		return nRet;
		}

	/// <summary>
	/// Selects by area, using the rectangle's LX, LY, UX and UY values as corners.
	/// </summary>
	public Int16 SelectLav(CadGeos.v2.CAD_RECT2D rctArea, Int16 bSelState, Int16 bProfile, Int16 bMode, Int16 maskBsUpd, ref string bsUpdProg, ref string bsUpdKey)
		{
		Int16 nRet = ((IPieceEdit)pezzo).SelectOnArea(bSelState, rctArea.LX, rctArea.LY, rctArea.UX, rctArea.UY, (byte)bProfile, (byte)bMode, out bsUpdProg, out bsUpdKey, (byte)maskBsUpd);

		if (bsUpdProg == null) bsUpdProg = "";
		if (bsUpdKey == null) bsUpdKey = "";

		return nRet;
		}

	/// <summary>
	/// Passes 0 for both range ends, with selection state 0 unless one is given.
	/// </summary>
	public Int16 SelectLav(Int16 bSelState = 0)
		{
		return ((IPieceEdit)pezzo).SelectLavsFromThru(bSelState, 0, 0);
		}

	public Int16 SelectLav(Int16 bSelState, Int32 numProgIni, Int32 numProgEnd)
		{
		return ((IPieceEdit)pezzo).SelectLavsFromThru(bSelState, numProgIni, numProgEnd);
		}

	/// <summary>
	/// Selects the works listed in bsLines, with the same update-string handling as the other
	/// selection forms.
	/// </summary>
	public Int16 SelectLav(string bsLines, Int16 bSelState, Int16 bProfile, Int16 bMode, Int16 maskBsUpd, ref string bsUpdProg, ref string bsUpdKey)
		{
		Int16 nRet = ((IPieceEdit)pezzo).SelectListLav(bSelState, bsLines, (byte)bProfile, (byte)bMode, out bsUpdProg, out bsUpdKey, (byte)maskBsUpd);

		if (bsUpdProg == null) bsUpdProg = "";
		if (bsUpdKey == null) bsUpdKey = "";

		return nRet;
		}

	/// <summary>
	/// Collapses any non-zero result of ReadSelOnSide to 1.
	/// </summary>
	public Int16 IsSelectedLav(Int16 nSide0)
		{
		return (Int16)(((IPieceEdit)pezzo).ReadSelOnSide(nSide0) == 0 ? 0 : 1);
		}

	/// <summary>
	/// Asks IsSelOnSide with mode 1 and mask 0, and discards the update strings. The result is 0
	/// when nothing is selected, 1 when the first and last program match, and 2 otherwise. nProgIni
	/// and nProgEnd are overwritten by the out call. bGroup must be reset here because the call
	/// does not assign it.
	/// </summary>
	public Int16 IsSelectedLav(Int16 nSide0, ref bool bGroup, ref Int32 nProgIni, ref Int32 nProgEnd)
		{
		bGroup = false;
		nProgIni = 0;
		nProgEnd = 0;
		string bsUpdateT = "";
		string bsUpdtKey = "";
		Int16 nRet = 0;
		Int32 numTot = ((IPieceEdit)pezzo).IsSelOnSide(nSide0, 1, out nProgIni, out nProgEnd, out bsUpdateT, out bsUpdtKey, 0);
		if (numTot > 0)
			{
			nRet = (Int16)(nProgEnd == nProgIni ? 1 : 2);
			// Group means a contiguous selection. With first 5 and last 8, a count of 4 equals
			// 8-5+1, so bGroup is true. A count of 3 means a gap, so bGroup stays false.
			if ((nRet == 1) || (numTot == (nProgEnd - nProgIni + 1)))
				bGroup = true;
			}

		return nRet;
		}

	/// <summary>
	/// Uses mode 0 and maps a positive count to 1 or 2, as the overload above does. Zero or
	/// negative results pass through unchanged, and no group test is made.
	/// </summary>
	public Int16 IsSelectedLav(Int16 nSide0, Int16 maskBsUpd, ref string bsUpdProg, ref string bsUpdKey)
		{
		Int32 nProgIni = 0;
		Int32 nProgEnd = 0;

		Int32 res = ((IPieceEdit)pezzo).IsSelOnSide(nSide0, 0, out nProgIni, out nProgEnd, out bsUpdProg, out bsUpdKey, (byte)maskBsUpd);

		if (res > 0)
			res = (nProgEnd == nProgIni) ? 1 : 2;

		if (bsUpdProg == null) bsUpdProg = "";
		if (bsUpdKey == null) bsUpdKey = "";

		return (Int16)res;
		}

	/// <summary>
	/// Same as the previous overload, but also hands back the first and last selected program
	/// numbers.
	/// </summary>
	public Int16 IsSelectedLav(Int16 nSide0, ref Int32 nProgIni, ref Int32 nProgEnd, Int16 maskBsUpd, ref string bsUpdProg, ref string bsUpdKey)
		{
		nProgIni = 0;
		nProgEnd = 0;

		Int32 res = ((IPieceEdit)pezzo).IsSelOnSide(nSide0, 0, out nProgIni, out nProgEnd, out bsUpdProg, out bsUpdKey, (byte)maskBsUpd);

		if (res > 0)
			res = (nProgEnd == nProgIni) ? 1 : 2;

		if (bsUpdProg == null) bsUpdProg = "";
		if (bsUpdKey == null) bsUpdKey = "";

		return (Int16)res;
		}

	/// <summary>
	/// The mode form sends an empty lines string. The undo and clip flags become 0/1 bytes.
	/// </summary>
	public Int16 CutLavs(CAD_SELLAV bMode, Int32 numProg, Int16 bProfile, bool bUndo, bool bClip, ref Int32 numLines, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).CutLavs((byte)bMode, numProg, "", (byte)bProfile, (byte)(bUndo ? 1 : 0), (byte)(bClip ? 1 : 0), out numLines, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Cuts the program range through CutLavsFromThru, with the same undo round trip.
	/// </summary>
	public Int16 CutLavs(Int32 numProgIni, Int32 numProgEnd, bool bUndo, bool bClip, ref Int32 numLines, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).CutLavsFromThru(numProgIni, numProgEnd, (byte)(bUndo ? 1 : 0), (byte)(bClip ? 1 : 0), out numLines, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// The list form sends fixed mode 3 and number 0 together with bsLines.
	/// </summary>
	public Int16 CutLavs(string bsLines, Int16 bProfile, bool bUndo, bool bClip, ref Int32 numLines, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).CutLavs(3, 0, bsLines, (byte)bProfile, (byte)(bUndo ? 1 : 0), (byte)(bClip ? 1 : 0), out numLines, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Copy forms take no undo string. Only the number of lines comes back.
	/// </summary>
	public Int16 CopyLavs(CAD_SELLAV bMode, Int32 numProg, Int16 bProfile, ref Int32 numLines)
		{
		Int16 nRet = ((IPieceEdit)pezzo).CopyLavs((byte)bMode, numProg, "", (byte)bProfile, out numLines);

		return nRet;
		}

	public Int16 CopyLavs(Int32 numProgIni, Int32 numProgEnd, ref Int32 numLines)
		{
		return ((IPieceEdit)pezzo).CopyLavsFromThru(numProgIni, numProgEnd, out numLines);

		}

	/// <summary>
	/// The list form uses the same fixed mode 3 and number 0 as CutLavs.
	/// </summary>
	public Int16 CopyLavs(string bsLines, Int16 bProfile, ref Int32 numLines)
		{
		Int16 nRet = ((IPieceEdit)pezzo).CopyLavs(3, 0, bsLines, (byte)bProfile, out numLines);

		return nRet;
		}

	public Int16 CanPasteLavs()
		{
		Int16 nRet = ((IPieceEdit)pezzo).CanPasteLavs();

		return nRet;
		}

	/// <summary>
	/// Shorthand that pastes with undo on and selection off.
	/// </summary>
	public Int16 PasteLavs(Int16 bMode, Int16 bProfile, Int16 nSide0, ref Int32 numLines, string stCommandUndo, ref string bsUpdate)
		{
		return PasteLavs(bMode, bProfile, true, false, nSide0, ref numLines, stCommandUndo, ref bsUpdate);
		}

	public Int16 PasteLavs(Int16 bMode, Int16 bProfile, bool bUndo, bool bSelect, Int16 nSide0, ref Int32 numLines, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).PasteLavs((byte)bMode, (byte)bProfile, (byte)(bUndo ? 1 : 0), (byte)(bSelect ? 1 : 0), nSide0, out numLines, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Passes the setting string through unchanged. Flags are narrowed to byte.
	/// </summary>
	public Int16 MoveLavs(string stSetting, Int16 bMode, Int16 bHeadTail, Int16 bActProfile, Int16 bProfile, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).MoveLavs(stSetting, (byte)bMode, (byte)bHeadTail, (byte)bActProfile, (byte)bProfile, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Sends -2 as the first argument. stCommandUndo is cleared first, so it stays "" when the COM
	/// call returns nothing.
	/// </summary>
	public Int16 CanUndoLavs(ref Int16 nCount, ref string stCommandUndo)
		{
		stCommandUndo = "";
		string stUndo = string.Empty;
		Int16 nRet = ((IPieceEdit)pezzo).CanUndoLavs(-2, out nCount, out stUndo);

		if (!string.IsNullOrEmpty(stUndo))
			stCommandUndo = stUndo;

		return nRet;
		}

	/// <summary>
	/// bsUpdate is cleared before the call, so a null or empty command gives "".
	/// </summary>
	public Int16 UndoLavs(ref string bsUpdate)
		{
		bsUpdate = "";
		string stCommand = string.Empty;
		Int16 nRet = ((IPieceEdit)pezzo).UndoLavs(out stCommand);

		if (!string.IsNullOrEmpty(stCommand))
			bsUpdate = stCommand;

		return nRet;
		}

	/// <summary>
	/// Mirror of CanUndoLavs for redo, also sending -2.
	/// </summary>
	public Int16 CanRedoLavs(ref Int16 nCount, ref string stCommandUndo)
		{
		stCommandUndo = "";
		string stUndo = string.Empty;
		Int16 nRet = ((IPieceEdit)pezzo).CanRedoLavs(-2, out nCount, out stUndo);

		if (!string.IsNullOrEmpty(stUndo))
			stCommandUndo = stUndo;

		return nRet;
		}

	public Int16 RedoLavs(ref string bsUpdate)
		{
		bsUpdate = "";
		string stCommand = string.Empty;
		Int16 nRet = ((IPieceEdit)pezzo).RedoLavs(out stCommand);

		if (!string.IsNullOrEmpty(stCommand))
			bsUpdate = stCommand;

		return nRet;
		}

	/// <summary>
	/// Sends an empty first argument and 1 as the fifth, and returns the lines string. The overload
	/// below sends 0 and discards it.
	/// </summary>
	public Int16 FindLav(Int16 bDir, Int32 actProg, Int16 bActMatch, ref Int32 numProg, ref Int32 numKey, ref string bsLines)
		{
		Int16 nRet = ((IPieceEdit)pezzo).FindLav("", (byte)bDir, actProg, (byte)bActMatch, 1, out numProg, out numKey, out bsLines);

		if (bsLines == null) bsLines = "";

		return nRet;
		}

	public Int16 FindLav(Int16 bDir, Int32 actProg, Int16 bActMatch, ref Int32 numProg, ref Int32 numKey)
		{
		string bsLines = string.Empty;
		return ((IPieceEdit)pezzo).FindLav("", (byte)bDir, actProg, (byte)bActMatch, 0, out numProg, out numKey, out bsLines);
		}

	/// <summary>
	/// Mode form: the lines argument is sent empty, and newCode replaces the code of the chosen
	/// works.
	/// </summary>
	public Int16 ReplaceLavs(CAD_SELLAV bMode, Int32 numProg, Int16 newCode, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplaceLavs("", (byte)bMode, numProg, "", newCode, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// List form: fixed mode 3 and number 0, with the target works given by bsLines.
	/// </summary>
	public Int16 ReplaceLavs(string bsLines, Int16 newCode, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplaceLavs("", 3, 0, bsLines, newCode, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Replaces property text bsPropsAct with bsPropsNew. The first argument is always sent empty.
	/// </summary>
	public Int16 ReplacePropLavs(CAD_SELLAV bMode, Int32 numProg, string bsPropsAct, string bsPropsNew, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplacePropLavs("", (byte)bMode, numProg, "", bsPropsAct, bsPropsNew, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	public Int16 ReplacePropLavs(string bsLines, string bsPropsAct, string bsPropsNew, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplacePropLavs("", 3, 0, bsLines, bsPropsAct, bsPropsNew, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Replaces parameter text. It follows the same mode and list pattern as ReplacePropLavs.
	/// </summary>
	public Int16 ReplaceParLavs(CAD_SELLAV bMode, Int32 numProg, string bsParAct, string bsParNew, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplaceParLavs("", (byte)bMode, numProg, "", bsParAct, bsParNew, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	public Int16 ReplaceParLavs(string bsLines, string bsParAct, string bsParNew, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplaceParLavs("", 3, 0, bsLines, bsParAct, bsParNew, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// Adds a parameter mode and a test flag, both narrowed to byte, to the parameter replacement.
	/// </summary>
	public Int16 ReplaceParamLavs(CAD_SELLAV bMode, Int32 numProg, Int16 bModeParam, string bsParAct, string bsParNew, Int16 bTest, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplaceParamLavs("", (byte)bMode, numProg, "", (byte)bModeParam, bsParAct, bsParNew, (byte)bTest, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}

	/// <summary>
	/// List form of ReplaceParamLavs, using fixed mode 3 and number 0.
	/// </summary>
	public Int16 ReplaceParamLavs(string bsLines, Int16 bModeParam, string bsParAct, string bsParNew, Int16 bTest, string stCommandUndo, ref string bsUpdate)
		{
		string stUndo = stCommandUndo;
		Int16 nRet = ((IPieceEdit)pezzo).ReplaceParamLavs("", 3, 0, bsLines, (byte)bModeParam, bsParAct, bsParNew, (byte)bTest, ref stUndo);

		bsUpdate = string.IsNullOrEmpty(stUndo) ? "" : stUndo;

		return nRet;
		}
	}
}
