/*
 * Populates the point-definition form from the side settings in stSideSet or, when a surface item
 * is selected, from that item's stored data. It also rebuilds the parameter string m_szPparCOP
 * alongside the controls. SistemaForm first shows or hides panels according to CommonSet options
 * and the surface state, then resets the three point pages to their default option. It then walks
 * the three points in turn, choosing a page for each from its mode string and filling coordinate
 * boxes and axis lists. isLoad is held false while this runs and restored at the end, before
 * UpdateGrafica(true) refreshes the view.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPiece.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDataWork.v2;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class frmGeoPnt : Form 
	{
		/// <summary>
		/// Reads stSideSet, nItemSurface, nAxeSurface, isSideSurface and bFromWork, so these must
		/// be set before the call; each call clears and refills the lists it later selects from.
		/// </summary>
		private void SistemaForm() 
		{
			bool	bPrec;
			string	szPar;
			// szPoint and szMode hold the current point's coordinate and mode strings; szPrevPoint
			// and szPrevMode receive the ones split out of the surface item.
			string	szPoint, szPrev, szPrevPoint, szMode, szPrevMode ;
			short	nActTab;
			short	nIniTan, nIniTanCurve, nCurveZ, nCurveL, nCurveM, nCurveCentered ;
			// nCopOff is the first of three consecutive parameter codes used for a point's X, Y
			// and Z.
			int		nCopOff ;
			bool	bExit;

			// non eseguo eventi
			if(!isLoad)
			{
				// Evidenzio il tasto scelta su modelli
				cmdModel.Visible = bPickModel;
				cmdModel.Enabled = bPickModel;
				cmdModel.Checked = false;

				// senza set fasi non ho le fasi
				if(CommonSet.mGeoSf == 0)
				{
					grpSf.Visible = false;
				}

				// bottoni inizio e fine curva
				if(CommonSet.mGeoTan == 0)
				{
					btnIni.Visible = false;
					btnOut.Visible = false;
					btnItemIni.Visible = false;
				}

				// Se non sono in edit curve
				if(!CommonSet.IsActiveGeoCurve(false) || (bFromWork && !WorkCurve))
				{
					// nascondo il pannello curva
					grpPanelR.Visible = false;

					// sposto i pannelli 
					grpSf.Top = grpPanelR.Top ;
					// With the curve panel hidden, the phase group moves up into its place and the
					// Z group sits 4 pixels below it, right-aligned with the hidden panel.
					grpZeta.Top = grpPanelR.Top + grpSf.Height + 4 ;
					grpZeta.Left = grpPanelR.Right - grpZeta.Width ;

					btnIni.Visible = false;
					btnOut.Visible = false;
					btnItemIni.Visible = false;
				}

				// nascondo elementi della superficie
				if(!bSurface)
				{
					btnSurf.Visible = false;
					btnSurfX.Visible = false;
					btnSurfClose.Visible = false;
					btnSurfU.Visible = false;
					btnSurfD.Visible = false;
					btnSurfF.Visible = false;
					btnSurfL.Visible = false;
					btnSurfAdd.Visible = false;
					btnSurfDel.Visible = false;
					lblSurfID.Visible = false;
					btnItemIni.Visible = false;
				}

				// se non attiva gestione facce
				if(!CommonSet.mGeoSideR)
				{
					lblFace.Visible = false;
					lstFaces.Visible = false;
					cmdFace.Visible = false;
				}

				// mostro le facce presenti
				LoadListSides();

				// inizializzo le liste degli assi
				lblX01.Items.Clear();
				// Default axis choices for the first tab of each point's second page; each list
				// has three entries, matching the indices 0 to 2 selected later.
				lblX01.Items.AddRange(new object[] { "XO", "XA", "XR" });
				lblY01.Items.Clear();
				lblY01.Items.AddRange(new object[] { "YA", "YO", "YR" });
				lblZ01.Items.Clear();
				lblZ01.Items.AddRange(new object[] { "ZR", "ZO", "ZA" });

				lblX11.Items.Clear();
				lblX11.Items.AddRange(new object[] { "XO", "XA", "XR" });
				lblY11.Items.Clear();
				lblY11.Items.AddRange(new object[] { "YA", "YO", "YR" });
				lblZ11.Items.Clear();
				lblZ11.Items.AddRange(new object[] { "ZR", "ZO", "ZA" });

				lblX21.Items.Clear();
				lblX21.Items.AddRange(new object[] { "XO", "XA", "XR" });
				lblY21.Items.Clear();
				lblY21.Items.AddRange(new object[] { "YA", "YO", "YR" });
				lblZ21.Items.Clear();
				lblZ21.Items.AddRange(new object[] { "ZR", "ZO", "ZA" });

				lblX22.Items.Clear();
				// This list is replaced again further down on every call, according to whether the
				// side is related.
				lblX22.Items.AddRange(new object[] { "XO", "XA", "XY", "XO+XA", "XO+XR", "XA+XR" });
				lblY22.Items.Clear();
				lblY22.Items.AddRange(new object[] { "YA", "YO+YA", "YO+YR", "YA+YR" });
			}
			// recupero la modalità isLoad
			bPrec = isLoad ;

			// inizializzo le variabili
			isLoad = false;
			// isLoad was saved and forced false just above and stays false until restored at the
			// end, so the setup block above runs only when isLoad was false on entry.
			szPar = string.Empty ;
			szPoint = string.Empty;
			szPrev = string.Empty;
			szPrevPoint = string.Empty;
			szMode = string.Empty;
			szPrevMode = string.Empty;
			nActTab = 0 ;
			nIniTan = 0 ;
			nIniTanCurve = 0 ;
			nCurveZ = 0 ;
			nCurveL = 0 ;
			nCurveM = 0 ;
			nCurveCentered = 0 ;
			m_szPparCOP = string.Empty ;
			// The face button is disabled for an unrelated side (nIDRel -1) and whenever a surface
			// item is selected.
			cmdFace.Enabled = ((stSideSet.nIDRel == -1 || nItemSurface > 0) ? false : true );
			if(bFromWork)
			{
				// se scanalatura posso cambiare LC o sx
				if(stSideSet.nIDRel == 98)
				{
					// Side relation 98 writes a fixed 1 in place of its own ID.
					m_szPparCOP += "," + (8090).ToString() + "," + (8097).ToString() + ",1" ;
				}
				else
				{
					// For nIDRel 5 this appends ",8090,8097,5,1"; for -1 the value is left empty,
					// giving ",8090,8097,,1".
					m_szPparCOP += "," + (8090).ToString() + "," + (8097).ToString() + "," + ((stSideSet.nIDRel > -1) ? stSideSet.nIDRel.ToString() + ",1" : ",1") ;
				}
			}

			// definisco SF e Zeta
            txtSf.Value = stSideSet.stDimS;
            optZeta.Checked = ((stSideSet.nOrZ == 0) ? false : true);
			// With nOrZ 1 and stDimS "5" this appends ",34,1,8017,5,1".
			m_szPparCOP += "," + (34).ToString() + "," + stSideSet.nOrZ.ToString() + "," + (8017).ToString() + "," + stSideSet.stDimS + ",1" ;

			// tg iniziale e finale
			btnIni.Checked = (stSideSet.nIniTan > 0);
			btnOut.Checked = (stSideSet.nOutTan > 0);
			
			// inizializzo i valori
			txtRad.Value = string.Empty ;
			chkRad.Checked = false;
			btnItemIni.Checked = false;
			chkRadM.Enabled = !isSideSurface ;
			// Without a selected surface item, the radius and curve flags come from the side
			// itself; otherwise they come from the surface item.
			if(!isSideSurface || nItemSurface == 0)
			{
				btnItemIni.Enabled = false;
				// A radius stored behind the CONN_CON prefix is read from that tagged field with
				// "," as separator; otherwise the whole string is the radius.
				if(!string.IsNullOrEmpty(stSideSet.stCurveRad))
				{
					// verifico se raggio connesso
					if(stSideSet.stCurveRad.StartsWith(CONN_CON.ToString()))
					{
						// leggo il semplice raggio
						CadStr.SbufToOneField(stSideSet.stCurveRad, CONN_CON.ToString(), ",", ref szPar);
					}
					else
					{
						// leggo il semplice raggio
						szPar = stSideSet.stCurveRad;
					}

					// se ho il raggieo
					if(!string.IsNullOrEmpty(szPar))
					{
						// A plain value checks chkRad; an "F:" prefix leaves it unchecked and
						// shows only what follows. So "12" gives "12" checked, "F:12" gives "12"
						// unchecked, and a bare "F:" leaves the box empty.
						if(!szPar.StartsWith("F:"))
						{
							chkRad.Checked = true;
							txtRad.Value = szPar ;
						}
						else if(szPar.Length > 2)
						{
							txtRad.Value = szPar.Substring(2) ;
						}
					}
				}

				// se contorno superficie
				if(isSideSurface)
				{
					// A surface contour takes its plane flag from the surface axis, and chkRadPl
					// is then locked.
					stSideSet.nCurvePl = nAxeSurface;
				}

				chkRadPl.Checked = (stSideSet.nCurvePl > 0);
				chkRadPl.Enabled = !isSideSurface;
				chkRadZ.Checked = (stSideSet.nCurveZ > 0);
				chkRadL.Checked = (stSideSet.nCurveL > 0);
				chkRadM.Checked = (stSideSet.nCurveM > 0);
			}
			else
			{
				// se ha una caratteristica curva eventuale
				if(!string.IsNullOrEmpty(stItemSurface[nItemSurface - 1]))
				{
					// divido gli attributi
					SplitItemSurface(stItemSurface[nItemSurface - 1], ref szPrevPoint, ref szPrevMode, ref nIniTan, ref szPrev, ref nCurveZ, ref nCurveL, ref nCurveM, ref nCurveCentered);
					// nItemSurface is at least 1 in this branch, so index nItemSurface - 1 is in
					// range from zero; the item string is split into point, mode, tangent flag,
					// radius and curve flags, and the point loop later uses szPrevPoint and
					// szPrevMode.
					btnItemIni.Checked = (nIniTan > 0);

					// se ho il raggieo
					if(!string.IsNullOrEmpty(szPrev))
					{
						if(!szPrev.StartsWith("F:"))
						{
							chkRad.Checked = true;
							txtRad.Value = szPrev ;
						}
						else if(szPrev.Length > 2)
						{
							txtRad.Value = szPrev.Substring(2) ;
						}
					}

					chkRadZ.Checked = (nCurveZ > 0);
					chkRadL.Checked = (nCurveL > 0);
					chkRadM.Checked = (nCurveM > 0);
					// The centred flag read from the item is overridden by the surface axis.
					nCurveCentered = nAxeSurface ;
					chkRadPl.Checked = (nCurveCentered > 0);
				}

				// abilito
				btnItemIni.Enabled = true;
				chkRadPl.Enabled = false ;

				// se non in lavoro devo fare il riporto
				if(!bFromWork)
				{
					// recupero le misure
					CommonSet.mAuxPiece.GetPoliSide(stSideSet.nID, (short)(nItemSurface - 1), ref strP0, ref strPX, ref strPXY, ref strPY, ref strPZ, ref nOnlyEdit);
					// The reference points are loaded only outside work mode; strP0 becomes the X
					// or Y point depending on the surface axis, and the loop copies strP0 and
					// strPXY into the points it does not take from the item.
					strP0 = (nAxeSurface == 0 ? strPX : strPY);

					// se faccia relazionata
					if(stSideSet.nIDRel > -1)
					{
						// For a related side, both reference points are converted with
						// GetPntToSide, each passed as input and output.
						CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, (short)1, strP0, ref strP0);
						CommonSet.mAuxPiece.GetPntToSide(stSideSet.nIDRel, (short)1, strPXY, ref strPXY);
					}
				}
			}
			
			// gestisco le connessioni curve
			lblX22.Items.Clear();
			// A related side gets two localised messages (566, 567) as its first entries instead
			// of "XO" and "XA"; there are six entries in both cases, matching the indices 0 to 5
			// chosen below.
			if(stSideSet.nIDRel > -1)
			{
				lblX22.Items.AddRange(new object[] { CommonSet.LeggiMessaggio(566, false), CommonSet.LeggiMessaggio(567, false), "X0.5", "X1", "X2", "X4" });
			}
			else
			{
				lblX22.Items.AddRange(new object[] { "XO", "XA", "X0.5", "X1", "X2", "X4" });
			}

			// organizzo la pagina
			opzP00.Checked = true;
			// Default state of all three point pages: first option, first tab only, index 0
			// selections; the loop switches a page only when its point has a mode.
			opzP01.Checked = false;
			tabP0.Tabs[0].Visible = true ;
			tabP0.Tabs[1].Visible = false;
			lblX01.SelectedIndex = 0;
			lblY01.SelectedIndex = 0;
			lblZ01.SelectedIndex = 0;
			
			// organizzo la pagina
			opzP10.Checked = true;
			opzP11.Checked = false;
			tabP1.Tabs[0].Visible = true ;
			tabP1.Tabs[1].Visible = false;
			lblX11.SelectedIndex = 0;
			lblY11.SelectedIndex = 0;
			lblZ11.SelectedIndex = 0;
			
			// organizzo la pagina
			opzP20.Checked = true;
			opzP21.Checked = false;
			opzP22.Checked = false;
			tabP2.Tabs[0].Visible = true ;
			tabP2.Tabs[1].Visible = false;
			tabP2.Tabs[2].Visible = false;
			lblX21.SelectedIndex = 0;
			lblY21.SelectedIndex = 0;
			lblZ21.SelectedIndex = 0;
			lblX22.SelectedIndex = 0;
			lblY22.SelectedIndex = 0;

			// riempio la pagina
			nCopOff = 0 ;
			// Points 1 to 3 map to stP1..stP3, their mode strings and code bases 8020, 8023 and
			// 8026, three codes each for X, Y and Z.
			for(short nP = 0 ; nP < 3 ; nP++)
			{
				// recupero le misure
				szPoint = (nP == 0 ? stSideSet.stP1 : (nP == 1 ? stSideSet.stP2 : stSideSet.stP3));
				szMode = (nP == 0 ? stSideSet.stModeP1 : (nP == 1 ? stSideSet.stModeP2 : stSideSet.stModeP3));
				nCopOff = (nP == 0 ? 8020 : (nP == 1 ? 8023 : 8026));

				// se in superficie
				if(isSideSurface && nItemSurface > 0)
				{
					// se ho smistamento
					if(nP == 0)
					{
						// With a surface item, the boxes are cleared first, so a skipped point
						// shows nothing.
						txtX00.Value = string.Empty;
						txtY00.Value = string.Empty;
						txtZ00.Value = string.Empty;
					}
					else if(nP == 1)
					{
						txtX10.Value = string.Empty;
						txtY10.Value = string.Empty;
						txtZ10.Value = string.Empty;
					}
					else
					{
						txtX20.Value = string.Empty;
						txtY20.Value = string.Empty;
						txtZ20.Value = string.Empty;
					}

					// se scartare dati
					if(nAxeSurface == 0 && nP != 1 || 
						nAxeSurface > 0 && nP != 2)
					{
						// se lavoro non carico per il curve
						if(bFromWork)
						{
							// && binds tighter than ||: with nAxeSurface 0 only point 2 (nP 1) is
							// taken from the item, with nAxeSurface above 0 only point 3 (nP 2).
							// In work mode the other points stay empty and add nothing to
							// m_szPparCOP.
							continue ;
						}

						// forzo la N0
						if(nP == 0)
						{
							// Outside work mode, skipped points get the reference points formatted
							// to iDec decimals: point 1 from strP0, points 2 and 3 from strPXY.
							// They add nothing to m_szPparCOP either.
							txtX00.Value = CommonSet.FormattaQuota(strP0.x, iDec, false);
							txtY00.Value = CommonSet.FormattaQuota(strP0.y, iDec, false);
							txtZ00.Value = CommonSet.FormattaQuota(strP0.z, iDec, false);
						}
						else if(nP == 1)
						{
							txtX10.Value = CommonSet.FormattaQuota(strPXY.x, iDec, false);
							txtY10.Value = CommonSet.FormattaQuota(strPXY.y, iDec, false);
							txtZ10.Value = CommonSet.FormattaQuota(strPXY.z, iDec, false);
						}
						else
						{
							txtX20.Value = CommonSet.FormattaQuota(strPXY.x, iDec, false);
							txtY20.Value = CommonSet.FormattaQuota(strPXY.y, iDec, false);
							txtZ20.Value = CommonSet.FormattaQuota(strPXY.z, iDec, false);
						}

						continue ;
					}

					// assegno le variabili
					szPoint = szPrevPoint ;
					// The kept point uses the item's point and mode, so an item with no data falls
					// into the defaults below.
					szMode = szPrevMode ;
				}

				// elaboro la stringa
				szPar = string.Empty;
				string szSet = string.Empty;
				string szTps = string.Empty;
				if(string.IsNullOrEmpty(szPoint))
				{
					// An empty point clears its mode, so it always ends on the first tab with
					// placeholder values: "N0" everywhere except "@NA" in X of point 2 and "@NXY"
					// in Y of point 3.
					szMode = string.Empty;
					if(nP == 0)
					{
						szPar = "N0";
						szSet = "N0";
						szTps = "N0";
					}
					else if(nP == 1)
					{
						szPar = "@NA";
						szSet = "N0";
						szTps = "N0";
					}
					else
					{
						szPar = "N0";
						szSet = "@NXY";
						szTps = "N0";
					}
				}
				else
				{
					// recupero i valori
					CadStr.SbufToOneField(szPoint, "X:", ",", ref szPar);
					// Otherwise the fields tagged X:, Y: and Z: are read from the point string
					// with "," as separator.
					CadStr.SbufToOneField(szPoint, "Y:", ",", ref szSet);
					CadStr.SbufToOneField(szPoint, "Z:", ",", ref szTps);
				}

				// scrivo in testo
				m_szPparCOP += "," + nCopOff.ToString() + "," + szPar + "," + (nCopOff + 1).ToString() + "," + szSet + "," + (nCopOff + 2).ToString() + "," + szTps + ",1" ;

				// se modalità vuota
				if(string.IsNullOrEmpty(szMode))
				{
					// For point 1 with values 10, 20 and 0, the append above gives
					// ",8020,10,8021,20,8022,0,1". This flag code is 8054, 8055 or 8056 by point,
					// and the mode branch appends the same code.
					m_szPparCOP += "," + (8054 + nP).ToString() + ",1";

					// carico i valori
					if(nP == 0)
					{
						txtX00.Value = szPar;
						txtY00.Value = szSet;
						txtZ00.Value = szTps;
					}
					else if(nP == 1)
					{
						txtX10.Value = szPar;
						txtY10.Value = szSet;
						txtZ10.Value = szTps;
					}
					else
					{
						txtX20.Value = szPar;
						txtY20.Value = szSet;
						txtZ20.Value = szTps;
					}
					// With no mode, the values go on the first tab and the point is done.
					continue ;
				}

				// disabilito le opzioni
				if(nP == 0)
				{
					// A mode switches the page to its second option and hides its tabs; the chosen
					// tab is shown again below.
					opzP00.Checked = false;
					opzP01.Checked = true;
					tabP0.Tabs[0].Visible = false ;
					tabP0.Tabs[1].Visible = false;
				}
				else if(nP == 1)
				{
					opzP10.Checked = false;
					opzP11.Checked = true;
					tabP1.Tabs[0].Visible = false ;
					tabP1.Tabs[1].Visible = false;
				}
				else
				{
					opzP20.Checked = false;
					opzP21.Checked = true;
					opzP22.Checked = false;
					tabP2.Tabs[0].Visible = false ;
					tabP2.Tabs[1].Visible = false;
					tabP2.Tabs[2].Visible = false;
				}

				// modifico i dati
				m_szPparCOP += "," + (8054 + nP).ToString() + ",1" ;
				nActTab = 0 ;
				nIniTan = 0 ;
				nIniTanCurve = 0 ;

				// elaboro la stringa
				// una unica stringa di modalità (separatore)
				bExit = true;
				// The mode is a ';'-separated list. Its first token picks the reference: ORF_OGG,
				// ORF_INX and ORF_INY give 0, 1 and 2, and any other non-empty token clears bExit.
				// An empty first token keeps bExit true with index 0.
				string[] aszList = szMode.Split(';') ;
				if(aszList.GetLength(0) > 0 && !string.IsNullOrEmpty(aszList[0]))
				{
					bExit = true;
					if(aszList[0] == ORF_OGG.ToString())
					{
						nActTab = 0 ;
					}
					else if(aszList[0] == ORF_INX.ToString())
					{
						nActTab = 1 ;
					}
					else if(aszList[0] == ORF_INY.ToString())
					{
						nActTab = 2 ;
					}
					else
					{
						bExit = false;
					}
				}
				m_szPparCOP += "," + (8920 + nP).ToString() + "," + nActTab.ToString() + ",1" ;
				// An unrecognised first token reaches the third page only for point 3; points 1
				// and 2 fall back to the second tab with index 0.
				if(bExit || nP < 2)
				{
					// organizzo la pagina
					if(nP == 0)
					{
						lblX01.SelectedIndex = nActTab ;
						tabP0.Tabs[1].Visible = true ;
						// For a non-zero reference the Y and Z lists are replaced. For example,
						// nActTab 1 gives Y {"YA","YO","ZR"} and Z {"ZO","XO+ZO","XA+ZO"}, while
						// nActTab 2 gives "YR" and the YO-based set. With 0 the lists are left as
						// they are.
						if(nActTab > 0)
						{
							lblY01.Items.Clear();
							lblY01.Items.AddRange(new object[] { "YA", (nActTab == 1 ? "YO" : "YR"), "ZR" });
							lblZ01.Items.Clear();
							if(nActTab == 1)
							{
								lblZ01.Items.AddRange(new object[] { "ZO", "XO+ZO", "XA+ZO" });
							}
							else
							{
						        lblZ01.Items.AddRange(new object[] { "YO", "XO+YO", "XA+YO" });
							}
						}
					}
					else if(nP == 1)
					{
						lblX11.SelectedIndex = nActTab ;
						tabP1.Tabs[1].Visible = true ;
						if(nActTab > 0)
						{
							lblY11.Items.Clear();
							lblY11.Items.AddRange(new object[] { "YA", (nActTab == 1 ? "YO" : "YR"), "ZR" });
							lblZ11.Items.Clear();
							if(nActTab == 1)
							{
								lblZ11.Items.AddRange(new object[] { "ZO", "XO+ZO", "XA+ZO" });
							}
							else
							{
								lblZ11.Items.AddRange(new object[] { "YO", "XO+YO", "XA+YO" });
							}
						}
					}
					else if(nP == 2)
					{
						lblX21.SelectedIndex = nActTab ;
						tabP2.Tabs[1].Visible = true ;
						if(nActTab > 0)
						{
							lblY21.Items.Clear();
							lblY21.Items.AddRange(new object[] { "YA", (nActTab == 1 ? "YO" : "YR"), "ZR" });
							lblZ21.Items.Clear();
							if(nActTab == 1)
							{
								lblZ21.Items.AddRange(new object[] { "ZO", "XO+ZO", "XA+ZO" });
							}
							else
							{
								lblZ21.Items.AddRange(new object[] { "YO", "XO+YO", "XA+YO" });
							}
						}
					}
					// Second token: ORF_X gives 1, ORF_XY gives 2, else 0. Third token: ORF_Y
					// gives 1, ORF_Z gives 2, else 0. Both stay within the three-entry Y and Z
					// lists.
					if(aszList.GetLength(0) > 1 && !string.IsNullOrEmpty(aszList[1]))
					{
						if(aszList[1] == ORF_X.ToString())
						{
							nIniTan = 1 ;
						}
						else if(aszList[1] == ORF_XY.ToString())
						{
							nIniTan = 2 ;
						}
					}
					m_szPparCOP += "," + (8900 + nP).ToString() + "," + nIniTan.ToString() + ",1" ;
					if(aszList.GetLength(0) > 2 && !string.IsNullOrEmpty(aszList[2]))
					{
						if(aszList[2] == ORF_Y.ToString())
						{
							nIniTanCurve = 1 ;
						}
						else if(aszList[2] == ORF_Z.ToString())
						{
							nIniTanCurve = 2 ;
						}
					}
					m_szPparCOP += "," + (8940 + nP).ToString() + "," + nIniTanCurve.ToString() + ",1" ;
					if(nP == 0)
					{
						lblY01.SelectedIndex = nIniTan ;
						lblZ01.SelectedIndex = nIniTanCurve ;
					}
					else if(nP == 1)
					{
						lblY11.SelectedIndex = nIniTan ;
						lblZ11.SelectedIndex = nIniTanCurve ;
					}
					else
					{
						lblY21.SelectedIndex = nIniTan ;
						lblZ21.SelectedIndex = nIniTanCurve ;
					}

					// recupero le coordinate
					CadStr.SbufToOneField(szPoint, "X:", ",", ref szPar);
					CadStr.SbufToOneField(szPoint, "Y:", ",", ref szSet);
					CadStr.SbufToOneField(szPoint, "Z:", ",", ref szTps);
					if(nP == 0)
					{
						txtX01.Value = szPar;
						txtY01.Value = szSet;
						txtZ01.Value = szTps;
					}
					else if(nP == 1)
					{
						txtX11.Value = szPar;
						txtY11.Value = szSet;
						txtZ11.Value = szTps;
					}
					else
					{
						txtX21.Value = szPar;
						txtY21.Value = szSet;
						txtZ21.Value = szTps;
					}
				}
				else
				{
					// Third page of point 3: flag 8133 is added, and ORF_XX..ORF_ZZ in the first
					// token map to 1..5 of the six-entry lblX22, else 0. Its code is 8920 + nP +
					// 1, that is 8923, after the 8922 already written with value 0.
					m_szPparCOP += "," + (8133).ToString() + ",1" ;
					opzP21.Checked = false;
					opzP22.Checked = true;
					tabP2.Tabs[2].Visible = true ;
					nIniTan = 0 ;
					if(aszList[0] == ORF_XX.ToString())
					{
						nIniTan = 1 ;
					}
					else if(aszList[0] == ORF_XZ.ToString())
					{
						nIniTan = 2 ;
					}
					else if(aszList[0] == ORF_YY.ToString())
					{
						nIniTan = 3 ;
					}
					else if(aszList[0] == ORF_YZ.ToString())
					{
						nIniTan = 4 ;
					}
					else if(aszList[0] == ORF_ZZ.ToString())
					{
						nIniTan = 5 ;
					}
					lblX22.SelectedIndex = nIniTan ;
					m_szPparCOP += "," + (8920 + nP + 1).ToString() + "," + nIniTan.ToString() + ",1" ;
										
					// organizzo la pagina
					nIniTan = 0 ;
					// The second token now maps ORF_OGG, ORF_INX and ORF_INY to 1..3 in the
					// four-entry lblY22, written under code 8903.
					if(aszList.GetLength(0) > 1 && !string.IsNullOrEmpty(aszList[1]))
					{
						if(aszList[1] == ORF_OGG.ToString())
						{
							nIniTan = 1 ;
						}
						else if(aszList[1] == ORF_INX.ToString())
						{
							nIniTan = 2 ;
						}
						else if(aszList[1] == ORF_INY.ToString())
						{
							nIniTan = 3 ;
						}
					}
					lblY22.SelectedIndex = nIniTan ;
					m_szPparCOP += "," + (8900 + nP + 1).ToString() + "," + nIniTan.ToString() + ",1" ;
					CadStr.SbufToOneField(szPoint, "X:", ",", ref szPar);
					txtX22.Value = szPar ;

					// organizzo la pagina
					CadStr.SbufToOneField(szPoint, "Y:", ",", ref szPar);
					txtY22.Value = szPar ;
					// Z is shown only when a reference was chosen; with 0 the box is cleared.
					if(nIniTan == 0)
					{
						txtZ22.Value = string.Empty ;
					}
					else
					{
						CadStr.SbufToOneField(szPoint, "Z:", ",", ref szPar);
						txtZ22.Value = szPar ;
					}
				}
			}

			// isLoad returns to its value on entry before the graphics are refreshed.
			isLoad = bPrec;

			// carico il quadro
			UpdateGrafica(true);
		}
	}
}
