/*
 * Makes one work entry of the active face the current one and publishes its data through the
 * shared static fields of CommonSet, which the status bar, grid, draw panel, work panel and side
 * controls then read. ActiveCurLav first counts the face's free entries and, if there are none,
 * clears the current entry and returns. Otherwise it selects the entry on mCadPiece and then calls
 * the getters that read that entry: state, link, technology, linked-list, geometry and
 * nesting-label data. It can return early after loading the data, before any control changes.
 * Otherwise it updates the title, grid row, cursor, status text, icons and link flags.
 */
using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadViewTecno.v2;


using Tao.Platform.Windows;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
		#region ########## PROPRIETA'-METODI ==> ActiveCurLav ##########
		/// <summary>
		/// nProg is a 1-based index among the face's free entries. A value of 0, or one above the
		/// free count, falls back to the entry mCadPiece reports as current. bForceUpd reloads an
		/// entry that is already current. bFromAscii leaves the grid row alone. bOnlyUpdate
		/// refreshes the CommonSet data and returns before any control is touched.
		/// </summary>
		internal void ActiveCurLav(int nProg, bool bForceUpd = false, bool bFromAscii = false, bool bOnlyUpdate = false)
		{
			// local variables ...
			CommonSet.StartTime();
			// The same address object goes to the state, geometry, technology and parameter
			// getters below. Only the fallback branch calls Initialize on it before GetInfoLav.
			PieceAddressLav stAddress = new PieceAddressLav();

			// ++ LAVORAZIONE ATTIVA ++
			CommonSet.nLavActFace = CommonSet.mCadPiece.LavsCount(CommonSet.mActualFace, ref CommonSet.nLavActFace_Free, ref CommonSet.nLavActFace_Slave);
			// With no free entries there is nothing to select. The current entry, its ASCII name
			// and its approach point are cleared, and the face becomes both the actual and the
			// viewed face.
			if (CommonSet.nLavActFace_Free == 0)
			{
				CommonSet.stcActualLine.Initialize();
				CommonSet.actNameASCII = string.Empty;
				CommonSet.actPapp.PntReset();

				// imposta la faccia da visualizzare ...
				CommonSet.mFaceF0_Actual = CommonSet.mFaceF0_View = CommonSet.mActualFace;
				// On face 0, the viewed face comes from the first character of mStrFaces. It
				// defaults to 1, and stays 1 when that character is not a digit.
				if (CommonSet.IsFaceSIDE0 && !string.IsNullOrEmpty(CommonSet.mStrFaces))
				{
					CommonSet.mFaceF0_View = 1;
					// Substring(0, 1) cannot throw here because mStrFaces was checked as
					// non-empty. "3..." gives 3, while "A..." keeps 1.
					if (short.TryParse(CommonSet.mStrFaces.Substring(0, 1), out short nFaceView)) CommonSet.mFaceF0_View = nFaceView;
				}

				// legge eventuali vincoli per la vista solo in faccia 0 ...
				CommonSet.ReadGeoViewInFace0();

				// Under bOnlyUpdate, only the CommonSet reset above is applied and the controls
				// keep their content.
				if (!bOnlyUpdate)
				{
					// Row 0 leaves the grid with no current line, matching the cleared entry.
					cntAscii.CurrentLine(0, false);
					dockContainerWork.Text = string.Empty;
					cntWork.ClosePezzo();

					cntDraw.CursorAtActualLav(CommonSet.mActualFace);
					short nIco = CommonSet.mActualFace;
					// Faces 1 to 6 are shown through GetSideCstName; any other face shows its own
					// number. The bracket text is empty when the result is 0 or negative.
					short nFaccia = nIco > 0 && nIco <= 6 ? CommonSet.mCadPiece.GetSideCstName(nIco) : nIco;
					CommonSet.stBar = nFaccia > 0 ? "[ Faccia " + nFaccia.ToString() + " ] " : string.Empty;
					qidXYZ.Text = CommonSet.stBar;
					// Icon choice: 0 or below gives Face_99, 1 to 6 give Face_1 to Face_6, and
					// higher faces give Cranio, Curve or Slave depending on the side kind.
					if (nIco <= 0) qidXYZ.Image = imageFaces.Images["Face_99"];
					else if (nIco <= 6) qidXYZ.Image = imageFaces.Images["Face_" + nIco.ToString()];
					else if (CommonSet.mCadPiece.IsSurfaceSide(nIco)) qidXYZ.Image = imageFaces.Images["Cranio"];
					else if (CommonSet.mCadPiece.IsCurvedSide(nIco)) qidXYZ.Image = imageFaces.Images["Curve"];
					else qidXYZ.Image = imageFaces.Images["Slave"];
					qidLines.Text = string.Empty;

					idViewLenght.Checked = false;
					txLenghtText.Text = string.Empty;
					idViewArea.Checked = false;
					txAreaText.Text = string.Empty;

					ResetViewInfo();
				}
				return;
			}

			// ultima lavorazione attiva ...
			if (!bOnlyUpdate && nProg > 0 && CommonSet.stcActualLine.numProg == nProg && !bForceUpd)
				return;

			// One parameter record is reused for several GetParLav calls, so nID is set again
			// before each call.
			PieceOnePar stParI = new PieceOnePar();
			bool bUpdateWRs = true;

			// A requested index within range is activated directly as a free entry.
			if (nProg > 0 && nProg <= CommonSet.nLavActFace_Free)
				CommonSet.mCadPiece.ActualLav(CAD_POSLAV.CAD_POSLAV_FREE, nProg, false, ref CommonSet.stcActualLine);
			else
			{
				stAddress.Initialize();
				// The reported current entry is clamped into 1 to the free count. With 5 free
				// entries, a reported 8 activates 5, and a reported 0 activates 1.
				CommonSet.mCadPiece.GetInfoLav(stAddress, ref CommonSet.stcActualLine);
				if (CommonSet.stcActualLine.numProg < 1)
					CommonSet.mCadPiece.ActualLav(CAD_POSLAV.CAD_POSLAV_FREE, 1, false, ref CommonSet.stcActualLine);
				else if (CommonSet.stcActualLine.numProg > CommonSet.nLavActFace_Free)
					CommonSet.mCadPiece.ActualLav(CAD_POSLAV.CAD_POSLAV_FREE, CommonSet.nLavActFace_Free, false, ref CommonSet.stcActualLine);

				if (CommonSet.stcActualLine.fieldC == 0 && CommonSet.IsFaceSIDE0 && nProg > 0 && cntDraw.locPanel.ViewMode != enViewMode.T3D &&
					 CommonSet.mFaceF0_View != CommonSet.stcActualLine.numSide) bUpdateWRs = false;
			}

			// stati ...
			CommonSet.mCadPiece.GetStatesLav(stAddress, ref CommonSet.actStateOk, ref CommonSet.actStateExe, ref CommonSet.actStateSel, ref CommonSet.actStateCond, ref CommonSet.actStateHook);
			// linked faces ...
			CommonSet.mLinkFace = CommonSet.mCadPiece.GetLinkLav(ref CommonSet.numLinkProg, ref CommonSet.numLinkKey, ref CommonSet.pTipoLink);
			CommonSet.mLinkedFaces = string.Empty;
			// A link face of -4 means the entry has linked sides. Their list loses leading and
			// trailing semicolons, so ";2;3;" becomes "2;3".
			if (CommonSet.mLinkFace == -4)
			{
				CommonSet.mCadPiece.GetLinkedSides(ref CommonSet.mLinkedFaces);
				if (!string.IsNullOrEmpty(CommonSet.mLinkedFaces))
					CommonSet.mLinkedFaces = CommonSet.mLinkedFaces.Trim(new char[] { ';' });
			}
			// parametri geometrici locali ...
			CommonSet.mCadPiece.AssignGeoLav(stAddress, (short)(CommonSet.mViewRf ? 1 : 0));

			// recupero err 141 ...
			// ==> se faccia senza check tecnologico ==> tavola con check !!!!!
			// ==> se faccia           con check tecnologico ==> cerca in stringa linkedface 1,2,3,...
			// ==> se lavorazione fuori piano ==> cerca comunque in stringa linkedface 2,3,4,...

			short nRef = 0;
			// On face 0, the viewed face follows the side of the entry.
			if (CommonSet.stcActualLine.fieldC == 0 && CommonSet.IsFaceSIDE0 && bUpdateWRs)
			{
				short sides = (short)CommonSet.stcActualLine.numSide, offset = 0;
				// For code 2020, GeoFaceInfoLav may replace the side and offset.
				if (CommonSet.stcActualLine.nCode == 2020)
					_ = CommonSet.mCadPiece.GeoFaceInfoLav(ref sides, ref offset);
				// Sides of 0 or below, and side 100, both collapse to 0.
				if (sides <= 0 || sides == 100) sides = 0;

				CommonSet.mFaceF0_Actual = CommonSet.mFaceF0_View = sides;
				CommonSet.ReadGeoViewInFace0();

				// For lavPuntoEnd, nRef picks a face to return to after the cursor moves, and 0
				// means none. Both GetSideAuto calls count as found only when they return 0.
				if (CommonSet.stcActualLine.nTipo == enTipoLav.lavPuntoEnd)
				{
					if (CommonSet.mCadPiece.GetSideAuto(0, "", ref sides, ref offset, CommonSet.stcActualLine.numProg, 0) == 0 && sides > 100)
					{
						// If the second lookup returns the same side, there is no separate face to
						// return to. Otherwise the side is used when the linked list is empty, or
						// has no semicolon after its first character and contains the side's
						// digits. For side 101, the list "101" gives 101, while "101;102" gives 0.
						if (CommonSet.mCadPiece.GetSideAuto(1, "", ref nRef, ref offset, CommonSet.stcActualLine.numProg, 0) == 0 && nRef == sides)
							nRef = 0;
						else if (string.IsNullOrEmpty(CommonSet.mLinkedFaces) ||
							(CommonSet.mLinkedFaces.IndexOf(';') <= 0 && CommonSet.mLinkedFaces.IndexOf(sides.ToString()) >= 0))
							nRef = sides;
						else nRef = 0;
					}
					else nRef = 0;
				}
			}

			// ********** lavorazione trasparente - controllo tecno/macchina ***********
			CommonSet.actIsTecno = 0;
			// Technology data is read only for fieldC 0 entries of three kinds: lavPunto,
			// Iso20Line with no hook, or lavMacro with a code that IsInRange accepts between 1 and
			// 1000.
			if (CommonSet.stcActualLine.fieldC == 0 &&
				 (CommonSet.stcActualLine.nTipo == enTipoLav.lavPunto ||
				  (CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Line && CommonSet.actStateHook == 0) ||
				  (CommonSet.stcActualLine.nTipo == enTipoLav.lavMacro && CommonSet.IsInRange(CommonSet.stcActualLine.nCode, 1, 1000, true, true))))
			{
				CommonSet.actIsTecno = CommonSet.mCadPiece.GetTecnoLav(stAddress, ref CommonSet.actTecnoMode,
					ref CommonSet.actTecnoMac, ref CommonSet.actTecnoGroup, ref CommonSet.actTecnoSubGr, ref CommonSet.actTecnoTool, ref CommonSet.actTecnoFi, ref CommonSet.actTecnoFiBeta);
				stParI.nID = (int)cadFuncExtPar.CAD_LAV_TECNO_PRIORITY;
				_ = CommonSet.mCadPiece.GetParLav(stAddress, ref stParI);
				CommonSet.actTecnoPriority = CommonSet.IntValue(stParI.numValue);
				// Without its own beta value, the beta angle takes the main angle.
				if (CommonSet.IsMisuraNull(CommonSet.actTecnoFiBeta)) CommonSet.actTecnoFiBeta = CommonSet.actTecnoFi;
				// The getter's return is inverted: a 0 return gives actIsTecno 1, and any other
				// return gives 0.
				CommonSet.actIsTecno = (short)(CommonSet.actIsTecno != 0 ? 0 : 1);
			}

			// ********** informazioni lavorazioni collegate ********************************
			CommonSet.prog_Setup = CommonSet.stcActualLine.numProg;
			// Setup and end default to the entry itself and every link flag to 0. An entry outside
			// a linked list keeps these values.
			CommonSet.prog_End = CommonSet.stcActualLine.numProg;
			CommonSet.type_Setup = CommonSet.stcActualLine.nTipo;
			CommonSet.type_End = CommonSet.stcActualLine.nTipo;
			CommonSet.code_Setup = CommonSet.stcActualLine.nCode;
			CommonSet.actEndLink = CommonSet.actIniLink = CommonSet.actEndMode = CommonSet.actIniMode = CommonSet.actIsMultiSetup = CommonSet.actArcLineMode =
				CommonSet.actIsLogic = CommonSet.actIsCom = CommonSet.actIsExt = CommonSet.actIsEmpty = 0;
			CommonSet.actToolMove = 0;
			CommonSet.actProfileLL = CommonSet.actProfileArea = 0;
			CommonSet.actIsIN = CommonSet.actIsOUT = 0;
			CommonSet.actClosed = false;
			string strTipo = string.Empty;
			string strRaw = string.Empty;
			// A nonzero result means the entry belongs to a linked list. The setup, end and raw
			// outputs are key=value buffers that the calls below parse by key.
			CommonSet.actLinkedList = CommonSet.mCadPiece.IsInLinkedList(1, ref strTipo, ref CommonSet.actInfoSetup, ref CommonSet.actInfoEnd, ref strRaw, 0, 0);
			if (CommonSet.actLinkedList != 0)
			{
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "Prog", "=", ref CommonSet.prog_Setup);
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "Code", "=", ref CommonSet.code_Setup);
				short sTemp = 0;
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "Tipo", "=", ref sTemp);
				CommonSet.type_Setup = (enTipoLav)sTemp;
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "IsLinkIni", "=", ref CommonSet.actIniLink);
				// The link flags are reduced to 0 or 1.
				CommonSet.actIniLink = (short)(CommonSet.actIniLink > 0 ? 1 : 0);
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "ProfileLink", "=", ref CommonSet.actProfileLL);
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "ProfileArea", "=", ref CommonSet.actProfileArea);
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "IsMulti", "=", ref CommonSet.actIsMultiSetup);
				CadStr.SbufToOneField(CommonSet.actInfoSetup, "IsIn", "=", ref CommonSet.actIsIN);
				CadStr.SbufToOneField(CommonSet.actInfoEnd, "Prog", "=", ref CommonSet.prog_End);
				CadStr.SbufToOneField(CommonSet.actInfoEnd, "Tipo", "=", ref sTemp);
				CommonSet.type_End = (enTipoLav)sTemp;
				CadStr.SbufToOneField(CommonSet.actInfoEnd, "IsLinkEnd", "=", ref CommonSet.actEndLink);
				CommonSet.actEndLink = (short)(CommonSet.actEndLink > 0 ? 1 : 0);
				CadStr.SbufToOneField(CommonSet.actInfoEnd, "IsOut", "=", ref CommonSet.actIsOUT);

				// The start or end mode becomes 1 when the setup or end entry is an Iso20 line,
				// circle or spline.
				if (CommonSet.type_Setup == enTipoLav.Iso20Line || CommonSet.type_Setup == enTipoLav.Iso20Circle || CommonSet.type_Setup == enTipoLav.Iso20Spline)
					CommonSet.actIniMode = 1;
				if (CommonSet.type_End == enTipoLav.Iso20Line || CommonSet.type_End == enTipoLav.Iso20Circle || CommonSet.type_End == enTipoLav.Iso20Spline)
					CommonSet.actEndMode = 1;

				// The raw buffer uses other keys for these flags: IsOut fills actIsExt, Code fills
				// actIsCom, IsLinkEnd fills actIsLogic and HowToStart fills actArcLineMode.
				CadStr.SbufToOneField(strRaw, "IsEmpty", "=", ref CommonSet.actIsEmpty);
				CadStr.SbufToOneField(strRaw, "IsOut", "=", ref CommonSet.actIsExt);
				CadStr.SbufToOneField(strRaw, "Code", "=", ref CommonSet.actIsCom);
				CadStr.SbufToOneField(strRaw, "IsLinkEnd", "=", ref CommonSet.actIsLogic);
				CadStr.SbufToOneField(strRaw, "HowToStart", "=", ref CommonSet.actArcLineMode);
				CommonSet.actIsEmpty = (short)(CommonSet.actIsEmpty > 0 ? 1 : 0);
				CommonSet.actIsExt = (short)(CommonSet.actIsExt > 0 ? 1 : 0);
				CommonSet.actIsCom = (short)(CommonSet.actIsCom > 0 ? 1 : 0);
				CommonSet.actIsLogic = (short)(CommonSet.actIsLogic > 0 ? 1 : 0);
				CommonSet.actArcLineMode = (short)(CommonSet.actArcLineMode > 0 ? 1 : 0);

				CadStr.SbufToPnt3d(CommonSet.actInfoSetup, "Pini", "=", ref CommonSet.actPini);
				CadStr.SbufToPnt3d(CommonSet.actInfoEnd, "Pini", "=", ref CommonSet.actPend);
				CommonSet.actClosed = CommonSet.actPini.PntEQPnt(CommonSet.actPend, CommonSet.EpsilonQuota());

				CommonSet.actToolMove = 7;
				if (CommonSet.stcActualLine.numProg > CommonSet.prog_Setup) CommonSet.actToolMove--;
				else if (CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Line) CommonSet.actToolMove -= 2;
				if (CommonSet.stcActualLine.numProg < CommonSet.prog_End) CommonSet.actToolMove -= 4;
				else if (CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Line) CommonSet.actToolMove -= 2;

				// correzione per vincolo di movimento utensile (SOLO SPIANATURA) ...
				if (CommonSet.actIsMultiSetup > 0 && CommonSet.stcActualLine.numProg > CommonSet.prog_Setup && CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Line)
				{
					// For multi-setup line entries after the setup, a positive CAD_LAV_TREFOLI
					// value narrows the mask to 1.
					stParI.nID = (int)cadFuncExtPar.CAD_LAV_TREFOLI;
					if (CommonSet.mCadPiece.GetParLav(ref stParI) == 0 && CommonSet.IntValue(stParI.numValue) > 0)
						CommonSet.actToolMove = 1;
				}
			}
			else
			{
				// Outside a linked list, lavPunto and Iso20Line get 5 (S and M), circles and
				// splines get 7, and other kinds keep 0.
				CommonSet.actInfoSetup = string.Empty;
				CommonSet.actInfoEnd = string.Empty;

				if (CommonSet.stcActualLine.nTipo == enTipoLav.lavPunto || CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Line)
					CommonSet.actToolMove = 5;
				else if (CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Circle || CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Spline)
					CommonSet.actToolMove = 7;
			}

			// ********** informazioni geometriche lavorazione continua ********************************

			CommonSet.mCadPiece.GeoCrfInfoLav(ref CommonSet.actCor, ref CommonSet.actFiCrf, ref CommonSet.actPlavCrf, ref CommonSet.actRacCrf);
			CommonSet.mCadPiece.GeoInfoLav(ref CommonSet.actType, ref CommonSet.actTypePre, ref CommonSet.actTypePost, ref CommonSet.numTypePre, ref CommonSet.numTypePost);
			CommonSet.mCadPiece.GeoPappLav(ref CommonSet.actPapp);
			// These getters overwrite the link-derived start and end points with the entry's own
			// geometry.
			CommonSet.mCadPiece.GeoPiniLav(0, 0, ref CommonSet.actPini);
			CommonSet.mCadPiece.GeoPendLav(0, 0, ref CommonSet.actPend);


			// ********** informazioni geometriche spline, arco o conica ********************************
			CommonSet.actSpline = CommonSet.actConica = CommonSet.actPoligono = CommonSet.actTwist = 0;
			if (CommonSet.stcActualLine.nTipo == enTipoLav.Iso20Circle)
			{
				// Arc entries fill circle, plane, rotation and radius, then the conic, centre and
				// midpoint.
				CommonSet.mCadPiece.GeoArcInfoLav(0, 0, ref CommonSet.actCircle, ref CommonSet.actPlane, ref CommonSet.actRot, ref CommonSet.actRad);
				// The conic call fills both points, actPx1/actPy1 and actPx2/actPy2.
				CommonSet.mCadPiece.GeoConicaInfoLav(ref CommonSet.actConica, ref CommonSet.actAxe1, ref CommonSet.actAxe2, ref CommonSet.actAngX2, ref CommonSet.actPx1, ref CommonSet.actPy1, ref CommonSet.actPx2, ref CommonSet.actPy2);
				CommonSet.mCadPiece.GeoArcCenterLav(0, 0, ref CommonSet.actPctr);
				CommonSet.mCadPiece.GeoArcPmidLav(0, 0, ref CommonSet.actPmid);

				// Only the two TR codes set actTwist.
				if (CommonSet.stcActualLine.nCode == (int)cncCodeIso20.codeConicaTR || CommonSet.stcActualLine.nCode == (int)cncCodeIso20.codeRetta3DTR) CommonSet.actTwist = 1;
			}
			else
			{
				// ########## DEFAULT DEGLI ARCHI ##########
				CommonSet.actCircle = 0;
				// Non-arc entries clear the arc data. Polygon codes reload it below.
				CommonSet.actPlane = 0;
				CommonSet.actRot = 0;
				CommonSet.actRad = 0;

				// A 0 return from the spline getter marks a spline, and the polygon codes are then
				// not checked.
				if (CommonSet.mCadPiece.GeoSplineInfoLav(ref CommonSet.actSplIni, ref CommonSet.actSplEnd, ref CommonSet.actSplStep) == 0)
					CommonSet.actSpline = 1;
				else if (CommonSet.stcActualLine.nCode == (int)cncCodeIso20.codePoly || CommonSet.stcActualLine.nCode == (int)cncCodeIso20.codePolyRot
					|| CommonSet.stcActualLine.nCode == (int)cncCodeIso20.codeExaPoly)
				{
					CommonSet.actPoligono = 1;
					CommonSet.mCadPiece.GeoArcInfoLav(0, 0, ref CommonSet.actCircle, ref CommonSet.actPlane, ref CommonSet.actRot, ref CommonSet.actRad);
					// ---> poligono regolare <---
					if (CommonSet.stcActualLine.nCode == (int)cncCodeIso20.codePoly)
					{
						// For a regular polygon, actAxe1 and actAxe2 are reused. The first holds
						// the XY distance from start to end point, and the second the
						// CAD_LAV_LUNGHEZZA_TRATTO parameter.
						CommonSet.actAxe1 = CadGeo.GeoDistancePntToPnt(CAD_PLANE.CAD_PLANE_XY, CommonSet.actPini, CommonSet.actPend);
						stParI.nID = (int)cadFuncExtPar.CAD_LAV_LUNGHEZZA_TRATTO;
						CommonSet.mCadPiece.GetParLav(stAddress, ref stParI);
						CommonSet.actAxe2 = stParI.numValue;
					}
				}
			}

			// ********** informazioni opzionali ********************************
			CommonSet.mNest_PathnameLabel = string.Empty;
			CommonSet.mNest_RotateLabel = false;
			// The nesting label path is filled only when nesting view and label writing are both
			// on and the entry's code equals mCopSUBNEST.
			if (CommonSet.mViewNesting && CommonSet.mLabelWrNesting && CommonSet.stcActualLine.nCode == CommonSet.mCopSUBNEST)
			{
				stParI.nID = (int)cadNestingData.CAD_NESTING_PATHNAME;
				if (CommonSet.mCadPiece.GetParLav(ref stParI) == 0)
				{
					// stValue is preferred. stData is used when stValue is empty.
					strRaw = string.IsNullOrEmpty(stParI.stValue) ? stParI.stData : stParI.stValue;
					if (!string.IsNullOrEmpty(strRaw))
					{
						// A positive CAD_LAV_ANGOLO_1 value marks the label as rotated.
						CommonSet.mNest_PathnameLabel = CommonSet.BuildPathForLabel(true) + "\\" + strRaw;
						stParI.nID = (int)cadFuncExtPar.CAD_LAV_ANGOLO_1;
						if (CommonSet.mCadPiece.GetParLav(ref stParI) == 0 && CommonSet.IntValue(stParI.numValue) > 0)
							CommonSet.mNest_RotateLabel = true;
					}
				}
			}

			// This exit loads only the tangents and lengths from key=value buffers and leaves
			// every control as it was. If the getter fails, they are all cleared to empty or 0.
			if (bOnlyUpdate || !bUpdateWRs)
			{
				if (CommonSet.mCadPiece.GetGeosLav(ref CommonSet.actPlane, ref CommonSet.actGeoAngIni, ref CommonSet.actGeoAngEnd, ref CommonSet.actGeoLl) == 0)
				{
					CadStr.SbufToOneField(CommonSet.actGeoAngIni, "Tg", "=", ref CommonSet.actIniTg);
					CadStr.SbufToOneField(CommonSet.actGeoAngEnd, "Tg", "=", ref CommonSet.actEndTg);
					CadStr.SbufToOneField(CommonSet.actGeoLl, "Est", "=", ref CommonSet.actLang);
					CadStr.SbufToOneField(CommonSet.actGeoLl, "L2D", "=", ref CommonSet.actL2d);
					CadStr.SbufToOneField(CommonSet.actGeoLl, "L3D", "=", ref CommonSet.actL3d);
				}
				else
				{
					CommonSet.actGeoAngIni = CommonSet.actGeoAngEnd = CommonSet.actGeoLl = string.Empty;
					CommonSet.actIniTg = CommonSet.actEndTg = CommonSet.actL2d = CommonSet.actL3d = CommonSet.actLang = 0;
				}
				return;
			}

			// An unknown code still gets a title, showing "Non definita" and the code.
			bUpdateWRs = CommonSet.IsValidWork(CommonSet.stcActualLine.nCode, false);
			if (bUpdateWRs)
			{
				CommonSet.actNameASCII = CommonSet.mCadWork.FormatoAscii;
				dockContainerWork.Text = CommonSet.stcActualLine.numProg + ": " + CommonSet.mCadWork.FormatoAscii + " - " + CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione), CommonSet.mCadWork.NomeLavorazione);
			}
			else
			{
				CommonSet.actNameASCII = "Non definita " + CommonSet.stcActualLine.nCode.ToString();
				dockContainerWork.Text = CommonSet.stcActualLine.numProg + ": " + CommonSet.actNameASCII + " visualizzabile in DataWork";
			}

			// ########## AGGIORNAMENTO AL GRID ... ################################
			if (!bFromAscii)
				cntAscii.CurrentLine(CommonSet.stcActualLine.numProg, false);

			// ---> ripristino faccia cursore ... <---
			if (nRef > 0) cntDraw.locPanel.BeginUpdate();
			cntDraw.CursorAtActualLav(CommonSet.mActualFace, ref strRaw);

			double time = CommonSet.StopTime();
			// The position is shown as "current/free", for example "3/12".
			qidLines.Text = CommonSet.stcActualLine.numProg.ToString() + "/" + CommonSet.nLavActFace_Free.ToString();
			short nFace = (short)CommonSet.stcActualLine.numSide;
			// On face 0 the status shows the actual face instead of the entry's side whenever that
			// face is positive.
			if (CommonSet.IsFaceSIDE0 && CommonSet.mFaceF0_Actual > 0) nFace = CommonSet.mFaceF0_Actual;
			short nIcoImg = nFace > 0 && nFace <= 6 ? CommonSet.mCadPiece.GetSideCstName(nFace) : nFace;
			qidXYZ.Text = "";
			CommonSet.stBar = nIcoImg > 0 ? "[ Faccia " + nIcoImg.ToString() + " ] " : string.Empty;
			if (bUpdateWRs)
			{
				// Coordinates follow the face text. In debug mode for that account, the raw cursor
				// buffer is appended as well.
				CommonSet.stBar += CommonSet.OttieneTestoQuote(0, CommonSet.mViewRf && CommonSet.mStatusbarXY, false, !CommonSet.mViewRf || !CommonSet.mStatusbarXY);
				if (CommonSet.IsAccountPrinefen(false) && CommonSet.mDebugSw && !string.IsNullOrEmpty(strRaw))
					CommonSet.stBar += " - strRaw: " + strRaw;
			}
			else CommonSet.stBar += "Lavorazione senza tracciato ---> Cod.: " + CommonSet.stcActualLine.nCode.ToString() + " <---";

			// ---> ripulisce e calcola testo da visualizzare in bottone ...
			string strClear = CommonSet.stBar.Replace("[ Faccia ", "");
			// The bracket markers are stripped, so "[ Faccia 3 ] abc" becomes "3abc". The stripped
			// text is measured, and the full text is used only if that width fits the button minus
			// 18 pixels.
			strClear = strClear.Replace(" ] ", "");
			SizeF stMis;
			using (Graphics gMis = Graphics.FromHwnd(statusBar.Handle)) stMis = gMis.MeasureString(strClear, statusBar.Font);
			qidXYZ.Text = stMis.Width <= (qidXYZ.Size.Width - 18) ? CommonSet.stBar : strClear;

			// The same icon rules as the empty-face branch, now applied to nFace.
			if (nFace <= 0) qidXYZ.Image = imageFaces.Images["Face_99"];
			else if (nFace <= 6) qidXYZ.Image = imageFaces.Images["Face_" + nFace.ToString()];
			else if (CommonSet.mCadPiece.IsSurfaceSide(nFace)) qidXYZ.Image = imageFaces.Images["Cranio"];
			else if (CommonSet.mCadPiece.IsCurvedSide(nFace)) qidXYZ.Image = imageFaces.Images["Curve"];
			else qidXYZ.Image = imageFaces.Images["Slave"];

			// ---> vista vincoli ...
			ResetViewInfo();
			// The link panel shows only for a non-empty linked entry that is either not external
			// or has arc/line start mode.
			bUpdateWRs = CommonSet.actLinkedList != 0 && CommonSet.actIsEmpty == 0 && (CommonSet.actIsExt == 0 || CommonSet.actArcLineMode > 0);
			if (bUpdateWRs)
			{
				idViewLenght.Checked = bUpdateWRs;
				txLenghtText.Text = CommonSet.actProfileLL.ToString("0.00");
				idViewArea.Checked = CommonSet.actClosed;
				// The area is shown as an absolute value and only for closed profiles.
				txAreaText.Text = CommonSet.actClosed ? Math.Abs(CommonSet.actProfileArea).ToString("0.00") : "";
				idViewTools.Checked = CommonSet.actIsMultiSetup > 0;
				idViewClose.Checked = CommonSet.actClosed;
				idViewIn.Checked = CommonSet.actIsIN > 0;
				idViewOut.Checked = CommonSet.actIsOUT > 0;
				// The model flag needs a line setup, a face model for the shown face and a
				// positive fieldE.
				if (CommonSet.type_Setup == enTipoLav.Iso20Line && CommonSet.mModelPrg[0].IsFaceModel(CommonSet.IsFaceSIDE0 ? CommonSet.mFaceF0_Actual : CommonSet.mActualFace, CommonSet.IsFaceSIDE0) && CommonSet.stcActualLine.fieldE > 0)
					idViewMod.Checked = true;
			}
			if (CommonSet.actToolMove != 0)
			{
				// The mask is spelled as letters in S, E, M order, so mask 5 selects image
				// mTool_SM_0.
				string tc = "mTool_" + ((CommonSet.actToolMove & 1) > 0 ? "S" : "") + ((CommonSet.actToolMove & 2) > 0 ? "E" : "") + ((CommonSet.actToolMove & 4) > 0 ? "M" : "") + "_0";
				idViewTool.Image = imageTool.Images[tc];
				tc = ((CommonSet.actToolMove & 1) > 0 ? "S" : "") + ((CommonSet.actToolMove & 2) > 0 ? "E" : "") + ((CommonSet.actToolMove & 4) > 0 ? "M" : "");
				int nMess = 0;
				// The letter key is looked up in the fixed buffer with SbufToOneField, and the
				// number found is passed to LeggiMessaggio as a message id.
				_ = CadStr.SbufToOneField("mEx_TME=0:Nessun movimento;1:Inizio;2:Fine;4:Inizio e Fine", tc, "=", ref nMess);
				idViewTool.Tooltip = CommonSet.LeggiMessaggio(nMess, false);
			}

			// ############## aggiorna bottoncini ... ###################
			CommonSet.StartTime();
			// The work panel is refreshed only outside nesting view. The sheet control gets the
			// label path when labels are written, and an empty path otherwise.
			if (!CommonSet.mViewNesting)
				cntWork.ActiveCurLav(bFromAscii);
			CommonSet.StopTime();

			if (CommonSet.mViewNesting)
			{
				if (CommonSet.mLabelWrNesting)
					cntSheet.ActiveCurLav(CommonSet.mNest_PathnameLabel);
				else cntSheet.ActiveCurLav("");
			}
			// The viewed face is restored to nRef, and the panel receives it offset by 1000, so
			// 101 becomes 1101.
			if (nRef > 0)
			{
				CommonSet.mFaceF0_View = nRef;
				CommonSet.ReadGeoViewInFace0();
				cntDraw.locPanel.ActualFace = (short)(nRef + 1000);
				cntDraw.locPanel.EndUpdate();
			}

			// Only the open report page re-reads the piece.
			if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_VARJ) cntJset.ReadPezzo();
			else if (CommonSet.mainReportPage == BARREPORT_TAB.TAB_DEBUG) cntDebug.ReadPezzo();
			// Debug output reports two timings with three decimals.
			if (CommonSet.IsAccountPrinefen(false) && CommonSet.mDebugEdit)
				cntCommand.ReportCommand("%ActiveCurLav-" + time.ToString("F3") + "-" + CommonSet.LoadTime().ToString("F3") + "%", false, false, false);
		}
		#endregion
	}
}
