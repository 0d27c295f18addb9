/*
 * Draws the works of one face of the current piece into locPanel, reading them one by one from
 * myPiece and filtering them by view mode, nesting options, visibility states, levels and extra
 * fields. Simple works go straight to DrawOneLav; complex works are walked item by item through
 * ActualExpLav, tracking nesting depth so that a hidden parent also hides its children. Many
 * ctrlDraw fields (stcLav, stcAddrLav, strOnePar, the setup and nesting flags) are reset at the
 * start and then reused for every work. ActiveSideEx and PushActualLav run before the loop, and
 * the saved position is restored at the end when AttivaPiece is 0. When nesting labels are being
 * created, the work loop can run twice: once to fill the whole-piece image, then again for the
 * labels.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.ClsSquare;

namespace RalneVo
{
    namespace TaltaNo {

        public partial class ctrlDraw : UserControl
        {
        // ---------------------------------------------------------------------------
        // disegna geometrie di un lato
        // ---------------------------------------------------------------------------
        internal void DrawSide ( short nSide, bool bOnlySlave, bool bInsertActual, 
            bool bKeepWorks = false )
        {
          // se attiva nesting e lato <> faccia 1
          if ( CommonSet.mViewNesting && (nSide != 1) ) {
            // per facce successive la 1 se active solo box della fustella --> non 
            // visualizza opa e quindi esce da procedura
            if ( CommonSet.mNest_ViewBox ) return;
            // visualizza solo lato 2 in caso RIFLESSO, altrimenti esce
            if ( nSide != 2 || !CommonSet.IsActiveNestingFlip(false, true, false) ) return;
            // attiva creazione etichetta per lato2 e non bSide2Lbl --> no draw OPA quindi esce
            if ( CommonSet.mNest_CreateLabel && !CommonSet.bNest_Side2Lbl ) return;
          }

          // i is the work index; j and k are filled by LavsCount: j is the last work of the
          // sequence part (works up to j are skipped in slave mode), and k tells whether any slave
          // works exist.
          int                        i = 0, j = 0, k = 0;
          // Outputs of IsValidSide; only nr is tested, and nonzero means the side is visible.
          short                      n0 = 0, nr = 0;
          // Inclusive bounds of the work loop; nStart is 1 for a full draw or j + 1 in slave mode.
          int                        nStart, nCount;
          //
          bool                       bColRf, bShowSetup;
          // Result of the last DrawOneLav; checked at the top of each step, so a big error stops
          // the next step rather than the current one.
          enError                    ticket = default(enError);
          // Reused both as the prototype label index and as the cut type read from parameter 50.
          int                        n1 = 0;
          // Holds a label format string, then the formatted text written into the label prototype.
          string                     stData1;

          // su cambio faccia resetta eventuali faccie mancanti tra opa e facce
          if ( !CommonSet.mViewNesting || !CommonSet.mNest_CreateLabel ) {
            // Only a full redraw of the face, neither slave-only nor insertion of the current
            // work, clears what the panel already shows.
            if ( !bOnlySlave && !bInsertActual ) {
              // Batches panel changes; the EndUpdate below closes it on every path through this
              // block.
              locPanel.BeginUpdate();                   // per evitare ridisegni
              // toglie work inseriti come copia di lato Opa 
              if ( !bKeepWorks ) {
                // Side 0 is mapped to the panel's FACE_SIDE0 identifier, so works of the main face
                // are removed under the panel's own key.
                locPanel.RemoveWorkByFace(nSide != 0 ? nSide : CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0);
              }
              // toglie "gruppi" di tutti i lati (risolve problemi doping "rapidi" 
              // view opa)
              if ( nSide == 0 && AttivaVista == MODE_DRAW.DRAW_OPT ) {
                // The face range 101..500 is removed as a text list built from both bounds and the
                // string returned by U43RJ2rilf(5310).
                short p1 = 101, p2 = 500;
                string sDims = p1.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5310) + p2.ToString();
                locPanel.RemoveFaceList(sDims);
                // Both are zeroed before the ref call, so an output SidesNumbers does not set
                // reads as 0 and the loop below is skipped.
                p1 = 0;
                p2 = 0;
                // p2 receives the upper free side number; p1 is then reused as the loop counter.
                myPiece.SidesNumbers(ref p1, ref p2);   // lati liberi
                // With p2 below 101 the loop does not run, so no free face is re-added after the
                // removal above.
                if ( p2 > 0 ) {
                  // Each free side from 101 to p2 is re-added only if IsValidSide succeeds and
                  // reports it visible (nr nonzero).
                  for ( p1 = 101; p1 <= p2; p1++ ) {
                    // se valido e visibile aggiunge faccia
                    if ( myPiece.IsValidSide(p1, ref nr, ref n0) && nr != 0 ) AddFace(p1, true, 0);
                  }
                }
              }
              // Closes the batch opened above, before any early return below.
              locPanel.EndUpdate();
            }
          }
          // se vista avanzamento esce
          if ( AttivaVista == MODE_DRAW.DRAW_SEQ && nSide == 0 && !CommonSet.mViewSeqAll ) {
            // Main face in sequence view without "view all" draws nothing; the panel cleanup above
            // has already run.
            return;
          }

          // conta geometrie nel lato e posizione
          nCount = myPiece.LavsCount(nSide, ref j, ref k);
          // Nothing to draw, or slave-only with no slave works; returning here happens before
          // PushActualLav, so there is no position to restore.
          if ( nCount == 0 || (bOnlySlave && k == 0) ) return;

          // In sequence view only works up to the sequence mark j are shown; for example, j = 4 of
          // 10 draws works 1 to 4.
          if ( (AttivaVista == MODE_DRAW.DRAW_SEQ) && !CommonSet.mViewSeqAll ) {
            // set a ultima lavorazione di sequenza
            nCount = j;
            // j = 0 means no work has been reached in the sequence yet.
            if ( nCount == 0 ) return;               // nessuna lavorazione per avanzamento
          }

          // set origine verso composizione
          if ( !bOnlySlave ) nStart = 1;
          else nStart = j + 1;

          // set faccia attiva geometrie
          myPiece.ActiveSideEx(nSide, (short)0);
          // salva posizione attuale di ciclo lavorazioni
          int nSeqActual = myPiece.PushActualLav();

          //
          pKeySeqMaster = 0;
          //
          bSeqViewAll = false;
          // Per-side state is cleared so that values set while drawing a previous face do not
          // carry over into this one.
          qFiTool = 0;
          bPrEmpty  = false;
          bPrGeo    = false;
          bPrCornerHi = false;
          bSetupAngCurve = false;
          bSetupAng = false;
          bSetupHide = false;
          bDrawSetup = false;
          // Emptying the work address here, and again before each work, keeps stale list and key
          // values out of GetParLav and AssignGeoLav.
          stcAddrLav.Initialize();
          //
          mFaceMaster = false;                          // no check faccia doppi pezzi
          // True only in OPT view with mViewRf set and the piece's Rf active; it later selects
          // transform 1 in AssignGeoLav and is passed to StateViewFieldV.
          mIsSideRf = ((AttivaVista != MODE_DRAW.DRAW_OPT) || !CommonSet.mViewRf || !myPiece.IsActiveRf) ? false : true;
          // When true, works whose execution state is not 1 are hidden in OPT view.
          mIsSideIf = ((AttivaVista != MODE_DRAW.DRAW_OPT) || !CommonSet.mViewIf || !myPiece.IsActiveLogic) ? false : true;
          // Extra-field filtering for non-OPA pieces applies only to a typical piece with a
          // positive maximum field value.
          bColRf = ((prgTipo == CAD_PIECETYPE.PEZZOTIPICO) && (CommonSet.mFieldV.nValMax > 0));

          // In setup mode only the work returned by GetInfoLav is drawn, and the loop stops after
          // the first index.
          bShowSetup = (AttivaVista == MODE_DRAW.DRAW_OPT && !bOnlySlave) && bInsertActual;
          ticket = default(enError);
          n1 = 0;
          stData1 = string.Empty;
          // Default for every side; only special outer sides (above 6) can set it to true below.
          bSideIsCurve = false;                              // di base
          nFaceInSide0 = 0;                                  // di base
          // Side 0 has no side geometry read here.
          if ( nSide != 0 ) {
            // Last argument 0 is the transform variant; stSideGet receives the face geometry.
            myPiece.GetGeoSide(nSide, ref stSideGet, (short)0);         //( faccia, , transf_var )
            // Sides 1 to 6 never mark the side as curved; only higher numbers are checked for
            // curve or surface.
            if ( nSide > 6 ) {     // Lati Esterni Speciali
              if ( myPiece.IsCurvedSide(nSide) || myPiece.IsSurfaceSide(nSide) ) {
                bSideIsCurve = true;
              }
            }
            // strP0 receives the side dimensions as x, y and z.
            myPiece.GetDimsSide(nSide, ref strP0.x, ref strP0.y, ref strP0.z);
          }

          // Any label or piece image left open from a previous draw is closed before new images
          // are created.
          CloseImageForLabel(true);     // chiusura memoria di imagine corrente solo se def

          // Closes the piece image so that CreateImageForPiece below starts from a fresh one.
          CloseImageForPiece();         // chiusura memoria di imagine pezzo corrente
          // set flag per inserimento works 
          bDraw_addWorks = (CommonSet.mViewNesting && CommonSet.mNest_CreateLabel) ? false : true;

          // set inizializzazione per copia SUBNESTING
          isCopSUBNEST = false;

          // se attiva mode visualizzazione End SUBNESTING
          if ( CommonSet.mViewNesting && CommonSet.mNest_CreateLabel ) {
            // Searches the label prototypes for the entry with IdInfo 10028; when none matches,
            // nNest_PieceImageLabel keeps the value it already had.
            for ( i = 0; i < CommonSet.mNest_ProtoLabel.Count; i++ ) {
              if ( CommonSet.mNest_ProtoLabel[i].IdInfo == 10028 ) {
                // The first match wins, because the loop breaks.
                nNest_PieceImageLabel = i;            // id prototipo attivo
                break;
              }
            }
            // creo e ciclo immagine pezzo per label
            if ( (nNest_PieceImageLabel >= 0) && CreateImageForPiece(false) ) bNest_IsLabelAll = true;
          }
          // Skipped in label-creation mode, where no works are added to the panel; the matching
          // EndUpdate is guarded by the same flag.
          if ( bDraw_addWorks ) locPanel.BeginUpdate();
          // Outside nesting, ActualLav is asked to check the no-graphics condition.
          bool bCkNoGraf = !CommonSet.mViewNesting;
          // Runs once, or twice when bNest_IsLabelAll is set: the first pass only feeds subnesting
          // copies to the piece image, the second draws the labels.
          do {
            // Inclusive range: nStart..nCount.
            for ( i = nStart; i <= nCount; i++ ) {
              // fine su errore ticket
              if ( !IsGLError && IsBigError(ticket) ) IsGLError = true;
              // An error ends this pass; if a second pass is pending, it also stops at its first
              // step because IsGLError stays set.
              if ( IsGLError ) break; // esci da for lavorazioni

              if ( !bShowSetup ) {
                if ( !bOnlySlave ) {
                  // The first index positions at the first work, and later indexes advance from
                  // the current one.
                  myPiece.ActualLav(((i == 1) ? CAD_POSLAV.PRIMA : CAD_POSLAV.CORRENTE), i, bCkNoGraf, ref stcLav);
                } else {
                  // In slave mode the first work is reached by index (nStart = j + 1), then
                  // reading continues from the current one.
                  myPiece.ActualLav(((i == nStart) ? CAD_POSLAV.INDICE : CAD_POSLAV.CORRENTE), i, bCkNoGraf, ref stcLav);
                }
              }
              else {
                // Setup mode draws a single work, so any later index leaves the loop.
                if ( i > 1 ) break;                   // esci for e here profile
                myPiece.GetInfoLav(ref stcLav);
              }

              // A positive fieldC marks the work for deletion, so it is never drawn.
              if ( stcLav.fieldC > 0 ) continue;    // lav con pref cancellazione

              // se slave e geo di fittizia NO prosegue e passa nella gestione fittizie
              if ( bOnlySlave && i <= j ) continue;       // no view fittizie

              // si posiziona su lavorazione vista
              myPiece.GetStatesLav(ref stateOk, ref stateExe, ref stateSel, ref stateCond, ref stateHook);

              // Outputs of GetLinkLav; nProgSeq and nProgLink are used only for works past j.
              int nProgMaster = 0;
              //
              int nProgSeq = 0;
              //
              int nProgLink = 0;
              // mLinkFace above 0 names a linked face of a double piece, and -4 marks the face
              // check.
              mLinkFace = myPiece.GetLinkLav(ref nProgMaster, ref nProgSeq, ref nProgLink);
              // gestione faccia doppio pezzo --> propaga su iniziale riferimento a geo
              if ( i > j && mLinkFace > 0 ) {
                // The linked work takes the sequence key, so its drawn items refer back to the
                // original geometry.
                stcLav.numKey = nProgSeq;
                // On the main face the link is shifted by 1000, so values of 1000 or more index
                // mLocCompute at slot 0.
                if ( nSide == 0 ) mLinkFace = (short)(mLinkFace + 1000);
                // Slave mode keeps a linked work only when its face, or face 0 for shifted values,
                // is marked in mLocCompute; for example, mLinkFace 3 needs mLocCompute[3] != 0.
                if ( !bOnlySlave ||
                    (mLinkFace >= 1000 && mLocCompute[(short)0] != 0) || (mLinkFace < 1000 &&
                    mLocCompute[(int)mLinkFace] != 0) ) {
                } else continue;
              } else if ( mLinkFace == -4 ) {       // check faccia
                // The check value -4 is turned into -1, and mFaceMaster flags that this face holds
                // the double-piece check.
                mLinkFace = -1;
                mFaceMaster = true;
              }

              // Outside sequence view every work passes; in sequence view GetGrafForSeq decides
              // from the hook state.
              if ( AttivaVista != MODE_DRAW.DRAW_SEQ || GetGrafForSeq(stateHook, false) ) {

                // A hook state of 0 ends any setup block hidden earlier.
                if ( stateHook == 0 ) bSetupHide = false;


                // Kept so that expanded items can test whether they belong to a subnesting copy.
                nCodeMain = stcLav.nCode;

                // scelta copia subnesting
                isCopSUBNEST = false;
                //
                // pulizia icone valori strutture se definite
                stcAddrLav.Initialize();

                // In nesting view only subnesting copies are processed in full; other works are
                // drawn only in cut view.
                if ( CommonSet.mViewNesting ) {

                  // chiusura memoria di imagine corrente label-rule x campiture con >1 lav
                  if ( (CommonSet.mNest_CreateLabel) && bNest_IsPicLabel ) {
                    CloseImageForLabel(false);
                  } else
                    CloseImageForLabel(true);

                  // Subnesting copy: its name, identifiers, dimensions, origin, angle and mirror
                  // are read into the nesting fields before drawing.
                  if ( stcLav.nCode == CommonSet.mCopSUBNEST ) {     // copia SUBNESTING

                    // update name 
                    mNest_NameLabel = "";
                    // Parameter 8196 gives the name; stValue is used when present, otherwise
                    // stData.
                    strOnePar.nID = 8196;               // nome incisione
                    if ( myPiece.GetParLav(stcAddrLav, ref strOnePar) == 0 ) {
                      mNest_NameLabel = (string.IsNullOrEmpty(strOnePar.stValue)) ? strOnePar.stData : strOnePar.stValue;
                    }
                    if ( CommonSet.mNest_CreateLabel ) {
                      // With LabelOptimize, a name already in mNest_NameAll between '#' marks is
                      // skipped; for example, "#A12#" there skips a label named "a12", because
                      // case is ignored.
                      if ( string.IsNullOrEmpty(mNest_NameLabel) || (CommonSet.bNest_Label.LabelOptimize && (mNest_NameAll.IndexOf("#" + mNest_NameLabel + "#", System.StringComparison.InvariantCultureIgnoreCase) >= 0)) )
                        continue; // no duplice
                    }

                    // update Rect_id, Rect_item, Panel_item, Panel_color
                    if ( !string.IsNullOrEmpty(stcLav.stDescr) ) {
                      // stDescr is read without cStrID0 and split on ';', with empty tokens
                      // dropped.
                      string[] stSplit9 = stcLav.stDescr.Replace(CommonSet.cStrID0, "").Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
                      foreach ( string stS in stSplit9 ) {
                        // Identifier tokens carry a two-character prefix before the number, and
                        // the color token a three-character prefix before an OLE color value;
                        // tokens that are only a prefix are ignored.
                        if ( stS.StartsWith(CommonSet.cStrIDr) && stS.Length > 2 )
                          mNest_RectID = CadType.CastToInt(stS.Substring(2), 0);
                        else if ( stS.StartsWith(CommonSet.cStrIDi) && stS.Length > 2 )
                          mNest_RectItem = CadType.CastToInt(stS.Substring(2), 0);
                        else if ( stS.StartsWith(CommonSet.cStrIDp) && stS.Length > 2 )
                          mNest_PanelItem = CadType.CastToInt(stS.Substring(2), 0);
                        else if ( stS.StartsWith(CommonSet.cStrIDc) && stS.Length > 3 )
                          mNest_Color = ColorTranslator.FromOle(CadType.CastToInt(stS.Substring(3), 0));
                      }
                    }
                    // The rectangle type comes from the nesting square row; if the row is not
                    // found, TN_RECT is used. nItemRow is also read below for the master
                    // rectangle.
                    mNest_RectType = CommonSet.m_CadNesting.Square.GetRow(mNest_RectID, ref nItemRow) ? nItemRow.rowTipo : ClassSquare.TYPE_ROW_NEST.TN_RECT;
                    //

                    // update dims From Cut_Keyrect  geometria dx,dy; geometria LX,LY
                    strOnePar.nID = 8192;         // dx
                    // Dimensions come from parameters 8192, 8193 and 8194, and the origin from
                    // 8020 and 8021.
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_DimItem.x = strOnePar.numValue;
                    //
                    strOnePar.nID = 8193;         // dy
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_DimItem.y = strOnePar.numValue;
                    //
                    strOnePar.nID = 8194;         // dz
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_DimItem.z = strOnePar.numValue;
                    //
                    strOnePar.nID = 8020;         // LX
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_ZeroItem.x = strOnePar.numValue;
                    //
                    strOnePar.nID = 8021;         // LY
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_ZeroItem.y = strOnePar.numValue;

                    // update ZeroMaster e angolo da _SQUARE_
                    strOnePar.nID = 8121;         // LX master
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_ZeroMasterItem.x = strOnePar.numValue;
                    //
                    strOnePar.nID = 8122;         // LY master
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    mNest_ZeroMasterItem.y = strOnePar.numValue;
                    //
                    strOnePar.nID = 8044;         // angolo
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    bNest_AngleItem = strOnePar.numValue;
                    // The item counts as rotated when IntValue of the absolute angle exceeds 0.01.
                    bNest_RotateItem = (CommonSet.IntValue(System.Math.Abs(bNest_AngleItem)) > 0.01);
                    strOnePar.nID = 8103;         // specchio
                    myPiece.GetParLav(stcAddrLav, ref strOnePar);
                    // Mirroring is on for any positive IntValue of parameter 8103.
                    bNest_MirrorItem = (CommonSet.IntValue(strOnePar.numValue) > 0);

                    // check corretto x lav Rectangle base
                    if ( mNest_RectType == ClassSquare.TYPE_ROW_NEST.TN_RECTBASE ||
                        mNest_RectType == ClassSquare.TYPE_ROW_NEST.TN_RECT ) {
                      // A rotated rectangle swaps its width and height.
                      if ( bNest_RotateItem ) CommonSet.Swap(ref mNest_DimItem.x, ref mNest_DimItem.y);
                      // Exactly one of rotate and mirror moves the origin left by the width; for
                      // example, rotated only, with x 100 and width 50 after the swap, gives x 50,
                      // while both together leave x unchanged.
                      if ( (bNest_RotateItem || bNest_MirrorItem) && (!bNest_RotateItem || !bNest_MirrorItem) )
                        mNest_ZeroItem.x -= mNest_DimItem.x;
                    } else {      // x cutshape valore da geometria/dims
                      // Cut shapes take their box from the geometry, not from the parameters.
                      CAD_RECT3D     stRect3D = new CAD_RECT3D();
                      CAD_RECT2D      stRectRot = new CAD_RECT2D();

                      if ( stcLav.numExp > 0 ) {
                        // Expanded shapes use the bounding rectangle from GetRectLavs for both
                        // origin and size.
                        myPiece.GetRectLavs("", "", ref stRect3D);     // rect saving in stRect3D
                        mNest_ZeroItem.PntSet(stRect3D.LX, stRect3D.LY);
                        mNest_DimItem.PntSet(stRect3D.DIMX, stRect3D.DIMY);
                      } else {
                        // recupero  in x,y rect rotato
                        CadRect.RectRotate(CAD_ANGLE.RAD_0, nItemRow.rctMaster, nItemRow.rctMaster.LC, bNest_AngleItem, ref stRectRot);
                        // Otherwise the master rectangle is rotated by the item angle, and its
                        // corner offsets the origin read from 8020 and 8021.
                        mNest_ZeroItem.x += stRectRot.LX;
                        mNest_ZeroItem.y += stRectRot.LY;
                        mNest_DimItem.PntSet(stRectRot.DIMX, stRectRot.DIMY);
                      }
                    }

                    // Marks the current work as a subnesting copy for the drawing below.
                    isCopSUBNEST = true;
                    //
                    if ( CommonSet.mNest_CreateLabel ) {
                      // First label pass: the copy goes only into the whole-piece image, and
                      // drawing is left to the second pass.
                      if ( bNest_IsLabelAll ) {
                        CreateImageForPiece(true);
                        continue;
                      }
                      // Second pass, or no piece image: a label image is opened, and the work then
                      // goes through the normal drawing below.
                      CreateImageForLabel();
                    } else if ( CommonSet.mNest_ViewBox ) {
                      // update valori per label e cerca lav x bordo taglio
                      ticket = DrawOneLav(0, nSide, 0);
                      // rettangoli: solo box
                      if ( mNest_RectType == ClassSquare.TYPE_ROW_NEST.TN_RECT || mNest_RectType == ClassSquare.TYPE_ROW_NEST.TN_RECTBASE )
                        continue;
                    } else {
                      // Plain nesting view draws the copy, then continues through the checks
                      // below, which may draw it again.
                      ticket = DrawOneLav(0, nSide, 0);
                    }
                  } else if ( CommonSet.mNest_CreateLabel || CommonSet.mNest_ViewBox || !CommonSet.mNest_ViewCut ) {
                    // altre lavorazioni solo in vista tagli
                    continue;
                  }
                }

                // fine setup siamo in production mode entro + da lav in seq
                if ( stcLav.nTipo != enTipoLav.T_CAV || stcLav.numExp != 0 ) {
                  // skip setup-info & setup-cut-shape from last prev piece
                  if ( (stcLav.nTipo != enTipoLav.T_PRE || CommonSet.IsInRange(stcLav.nCode, 1, 1000, true, true)) || (nSide != 0 && stcLav.nCode == 2020) ) {

                    // Output of StateViewWorkAbs; it is not read afterwards.
                    bool bThis = true;  // inz anche per opt es. nascondi vite
                    if ( AttivaVista == MODE_DRAW.DRAW_OPT ) {
                      // Inside a hidden setup block only T_CAV works are shown.
                      if ( bSetupHide && stcLav.nTipo != enTipoLav.T_CAV ) continue;
                      // A hidden work that is not a point or pre-work opens a hidden setup block
                      // for the works after it; points and pre-works are only skipped.
                      if ( stateHook == 0 && stcLav.nTipo != enTipoLav.T_ARCO && stcLav.nTipo != enTipoLav.T_CARC && (!CommonSet.StateViewWorkAbs(0, stcLav.numProg, stcLav.nCode, stcLav.nTipo, ref bThis)) ) {
                        // x graf passa anche set su lav iniziale dopo
                        if (stcLav.nTipo == enTipoLav.T_PUNTO || stcLav.nTipo == enTipoLav.T_PRE)
                        continue;
                        bSetupHide = true;
                        continue;
                      }
                      // Works are skipped when the if-logic filter or the property filter on
                      // level, build and other fields rejects them.
                      if ( (mIsSideIf && stateExe != 1) || !CommonSet.StateViewProps(stcLav.fieldL, stcLav.fieldB, stcLav.fieldO, stcLav.fieldK, stcLav.fieldH, stcLav.fieldJ, false) ) continue;
                      //
                    }
                    // skip view level & build
                    if ( (CommonSet.mLevelNoGraf > 0 && stcLav.fieldL == CommonSet.mLevelNoGraf && CommonSet.bApplyLNoGraf) ||
                        (CommonSet.mBuildNoGraf > 0 && stcLav.fieldB == CommonSet.mBuildNoGraf && CommonSet.bApplyBNoGraf) ) continue;
                    //
                    // controlla visualizzazione per campi (Extra fields#) per NO OPA
                    if ( bColRf && CommonSet.mViewFieldV ) {
                      // Works whose extra field is not enabled for this view are skipped.
                      if ( !CommonSet.StateViewFieldV(stcLav.fieldV, ((short)AttivaVista == 0), true, false, mIsSideRf) ) {
                        continue;
                      }
                    }
                    // colori di default o speciali per nesting
                    if ( CommonSet.mViewNesting && stcLav.nCode != CommonSet.mCopSUBNEST ) {
                      // Lines and cut rectangles use the nesting colors: scrap color when stDescr
                      // contains the U43RJ2rilf(5310) string followed by "30002", otherwise cut
                      // color.
                      if ( stcLav.nTipo == enTipoLav.T_LINE || (CommonSet.mCopCUTRECT > 0 && stcLav.nCode == CommonSet.mCopCUTRECT) ) {
                        arrSpecColor[0] = bColorSpec = true;
                        arrExpColor[0] = stcLav.stDescr.IndexOf(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5310) + "30002", System.StringComparison.InvariantCultureIgnoreCase) >= 0 ? CommonSet.mNest_ClrScrap : CommonSet.mNest_ClrCut;
                      }
                    } else if ( CommonSet.mViewNesting && stcLav.nCode == CommonSet.mCopSUBNEST && CommonSet.mNest_ViewBox ) {
                      // Boxes of subnesting copies use the item color shifted by -0.25 through
                      // CambiaColore.
                      arrSpecColor[0] = bColorSpec = true;
                      arrExpColor[0] = CommonSet.CambiaColore(mNest_Color, -0.25);
                    } else {
                      bColorSpec = false;
                      // Normal colors, possibly replaced by the special ones for the work code and
                      // type.
                      ColoreLav(0, stcLav.nCode, stcLav.nTipo);   // se spec norm cambia
                    }
                    // Transform 1 is used only when the view value is 0 and the Rf side is active.
                    myPiece.AssignGeoLav(stcAddrLav, ((short)AttivaVista == 0) && mIsSideRf ? (short)1 : (short)0);
                    myPiece.GeoInfoLav(ref pType, ref pTypePre, ref pTypePost, ref nTypePre, ref nTypePost);
                    // gestione viste e disegno lav in base ad attribui
                    // singola
                    short nCode = 0;
                    // Outputs of GeoConicaInfoLav; here only its return value matters.
                    double dblValue = 0,
                    Centro_X = 0,
                    Centro_Y = 0,
                    R = 0,
                    V0 = 0,
                    V1 = 0,
                    V2 = 0,
                    V3 = 0;
                    // Drawn in one call when the work has no expansion, is a T_CARC with code
                    // 2224, or is a T_ARCO whose conic info returns 0; conic info is read only for
                    // T_ARCO.
                    if ( stcLav.numExp == 0 ||       // x disegno grafica standard
                        (pType == enTipoLav.T_CARC && stcLav.nCode == 2224) ||     // ## sub-label x A_ANGLE
                        (pType == enTipoLav.T_ARCO && myPiece.GeoConicaInfoLav(ref nCode, ref Centro_X, ref Centro_Y, ref R, ref V0, ref V1, ref V2, ref V3) == 0) ) {
                      ticket = DrawOneLav(0, nSide, 0);
                    } else {                      // ciclo gestione geometria complessa
                      // The address is reset to the first list, so ActualExpLav walks the
                      // expansion from its start.
                      stcAddrLav.nList = 1;
                      stcAddrLav.numProg = 0;
                      stcAddrLav.numKey = 0;
                      // The first read positions at the first expanded item; later reads advance
                      // from the current one.
                      CAD_POSLAV stPosLav = CAD_POSLAV.PRIMA;
                      // Number of following expanded items to skip, because they belong to an item
                      // already drawn in one call.
                      int nExp = 0;
                      //
                      int n2 = 0;
                      // For a linked copy, item numbers start from nProgLink * 10000; for example,
                      // link 2 gives 20001 for the first item, because n2 is incremented before
                      // drawing.
                      if ( i > j && nProgLink > 0 ) {
                        // gestione faccia doppio pezzo --> duplica copia
                        n2 = nProgLink * 10000;
                      }
                      // gestione etichetta s.u.
                      bool bSetupShow = false;
                      // Receives the path of the current item; its ';' count gives the nesting
                      // depth.
                      string stOld = string.Empty;
                      short nOldInc = 0;
                      // Visibility per depth: an item is shown only if the item at the depth above
                      // it is shown; depths 0 to 9 fit the ten slots.
                      bool[] mbLabelInc = new bool[10];
                      for ( nOldInc = 0; nOldInc < 10; nOldInc++ ) {
                        mbLabelInc[nOldInc] = true;
                      }
                      nOldInc = 0;
                      // Counts accepted profile items, so that the group count grows once per
                      // complex work.
                      int nCntExp = 0;
                      short nGiu = 0;
                      bool bExpLastProfile = false;
                      // Last cut type accepted for the box profile; it carries over across items
                      // whose hook state is not 0.
                      mNest_Profile = 0;
                      // Runs while ActualExpLav returns 0; any other return ends the expansion.
                      while ( myPiece.ActualExpLav(stPosLav, ref stcLav, ref stOld) == 0 ) {

                        // fine su errore ticket
                        if ( !IsGLError && IsBigError(ticket) ) IsGLError = true;
                        // Stops the expansion on the same error check as the outer loop.
                        if ( IsGLError ) break; // esci da while lav complesse

                        // obbligo new lav
                        n2++;

                        // After the first read every item is taken from the current position.
                        stPosLav = CAD_POSLAV.CORRENTE;

                        // n2 has already been increased, so skipped items still use up item
                        // numbers.
                        if ( nExp > 0 ) {
                          nExp--;
                          continue;     // ciclo espansione a singola
                        }

                        // gestione faccia doppio pezzo
                        if ( i > j ) stcLav.numKey = nProgSeq;

                        // riporta ; 
                        stOld = stOld.TrimEnd(new Char[] { ';' });
                        // conta doppie per exp complesse
                        nGiu = (short)RalneVo.CadGeos.v2.CadStr.NumCharInString(stOld, ';');
                        // Depth from the path: for example, "a;b;c;" is trimmed to "a;b;c", which
                        // gives depth 2 and the color for that depth.
                        ColoreLav(nGiu, stcLav.nCode, stcLav.nTipo);       // colore se espansione

                        // Label C_LABELSUB
                        if ( CommonSet.mViewNesting && CommonSet.mNest_CreateLabel ) {
                          // A label item records its depth, so items deeper than it are skipped
                          // until an item at its depth or above resets nOldInc.
                          if ( stcLav.nCode == CommonSet.mCopLABEL ) {       // skip label --> fine raggruppam.copia subnesting
                            nOldInc = nGiu;

                            // se flag non attivo skip force --> dovrebbe mai essere
                            if ( !bNest_IsPicLabel ) continue;

                            // aggiorna dati per label
                            for ( n1 = 0; n1 < CommonSet.mNest_ProtoLabel.Count; n1++ ) {
                              // Known items, the angle (8044) and the mirror (8103) are not
                              // refilled from the work parameters.
                              if ( CommonSet.mNest_ProtoLabel.IsItemKnow(CommonSet.mNest_ProtoLabel[n1].IdInfo) || CommonSet.mNest_ProtoLabel[n1].IdInfo == 8044 || CommonSet.mNest_ProtoLabel[n1].IdInfo == 8103 ) continue;
                              strOnePar.nID = CommonSet.mNest_ProtoLabel[n1].IdInfo;
                              // check formato
                              stData1 = CommonSet.mNest_ProtoLabel[n1].StFormatSpec;
                              // A raw format keeps only the text after its prefix, in upper case;
                              // a quoted format is dropped, so the default formatting applies.
                              if ( !string.IsNullOrEmpty(stData1) && stData1.StartsWith(CommonSet.cFormatRaw) ) stData1 = (stData1.Length > CommonSet.cFormatRaw.Length) ? stData1.Substring(CommonSet.cFormatRaw.Length).ToUpperInvariant() : "";
                              if ( !string.IsNullOrEmpty(stData1) && stData1.StartsWith(CommonSet.cFormatCit) ) stData1 = "";
                              // check se lavorazione attiva
                              if ( CommonSet.mNest_ProtoLabel[n1].IdInfo > 0 && myPiece.GetParLav(stcAddrLav, ref strOnePar) == 0 ) {
                                // A format is applied only when the parameter exists and the
                                // prototype id is positive; otherwise DefValue is written.
                                if ( !string.IsNullOrEmpty(stData1) ) {
                                  // con formato
                                  if ( strOnePar.nTipo == 1 ) {
                                    try {
                                      // Integer parameters are truncated and formatted with the
                                      // given format; if that fails, the value is written with 0
                                      // decimals.
                                      int nNum = (int)strOnePar.numValue;
                                      stData1 = nNum.ToString(stData1);
                                      CommonSet.mNest_ProtoLabel.WriteValue(n1, stData1);
                                    } catch {
                                      CommonSet.mNest_ProtoLabel.WriteValue(n1, CadType.FormattaQuota(strOnePar.numValue, 0, '.'));
                                    }
                                  } else if ( strOnePar.nTipo == 2 ) {
                                    // stringhe
                                    int nLen = CadType.CastToInt(stData1, 0);
                                    // For string parameters the format is read as a maximum
                                    // length; for example, "5" cuts "PANEL01" to "PANEL", while 0
                                    // or non-numeric text keeps the whole string.
                                    stData1 = (string.IsNullOrEmpty(strOnePar.stValue)) ? strOnePar.stData : strOnePar.stValue;
                                    if ( nLen > 0 && stData1.Length > nLen ) stData1 = stData1.Substring(0, nLen);
                                    CommonSet.mNest_ProtoLabel.WriteValue(n1, stData1);
                                  } else {
                                    try {
                                      // Other values use the format as a numeric format; if that
                                      // fails, the value is written with 2 decimals.
                                      stData1 = strOnePar.numValue.ToString(stData1);
                                      CommonSet.mNest_ProtoLabel.WriteValue(n1, stData1);
                                    } catch {
                                      CommonSet.mNest_ProtoLabel.WriteValue(n1, CadType.FormattaQuota(strOnePar.numValue, 2, '.'));
                                    }
                                  }
                                } else if ( strOnePar.nTipo == 1 )
                                  CommonSet.mNest_ProtoLabel.WriteValue(n1, CadType.FormattaQuota(strOnePar.numValue, 0, '.'));
                                else if ( strOnePar.nTipo == 2 )
                                  CommonSet.mNest_ProtoLabel.WriteValue(n1, (string.IsNullOrEmpty(strOnePar.stValue)) ? strOnePar.stData : strOnePar.stValue);
                                else
                                  CommonSet.mNest_ProtoLabel.WriteValue(n1, CadType.FormattaQuota(strOnePar.numValue, 2, '.'));
                              } else {
                                // x null
                                CommonSet.mNest_ProtoLabel.WriteValue(n1, CommonSet.mNest_ProtoLabel[n1].DefValue);
                              }
                            }
                            // fine label s.u.
                            continue;   // no seguente var...
                          } else if ( nOldInc > 0 && nGiu > nOldInc ) continue;   // se label attiva skip exp
                          // An item at the label depth or above ends the skipped label subtree.
                          nOldInc = 0;
                        } else if ( CommonSet.mViewNesting ) {
                          // Without label view, a label item and all deeper items are hidden.
                          if ( stcLav.nCode == CommonSet.mCopLABEL && !CommonSet.mNest_ViewLabel ) {
                            nOldInc = nGiu;
                            continue;
                          } else if ( nOldInc > 0 && nGiu > nOldInc ) continue;   // se label attiva skip exp
                          nOldInc = 0;
                        }
                        // fine test copia x label
                        #region gestione expansion semplici
                        // case lav vista
                        short stStateOk = stateOk, stStateExe = stateExe, stStateSel = stateSel, stStateCond = stateCond, stStateHook = stateHook;
                        // The work's states seed the item states, which GetStatesLav then reads
                        // for this item.
                        myPiece.GetStatesLav(stcAddrLav, ref stStateOk, ref stStateExe, ref stStateSel, ref stStateCond, ref stStateHook);

                        // Each filter below can only clear bAdd; the item keeps its place in the
                        // walk even when it is not drawn.
                        bool bAdd = true;
                        // x test setup hide-show
                        if ( AttivaVista == MODE_DRAW.DRAW_SEQ && !GetGrafForSeq(stStateHook, true) ) bAdd = false;
                        // skip icone base con tilde + trattazione speciale acut
                        if ( (stcLav.nTipo == enTipoLav.T_PRE && !CommonSet.IsInRange(stcLav.nCode, 1, 1000, true, true))
                            || (nSide != 0 && stcLav.nCode == 2020) )
                          bAdd = false;

                        // As in the outer loop, hook state 0 ends a hidden setup block.
                        if ( stStateHook == 0 ) bSetupHide = false;

                        // Setup hiding and property filters apply only when the view value is 0.
                        if ( bAdd && (short)AttivaVista == 0 ) {
                          if ( bSetupHide && stcLav.nTipo != enTipoLav.T_CAV ) bAdd = false;
                          else {
                            if ( stcLav.nTipo == enTipoLav.T_CAV ) {
                              // T_CAV items decide bSetupShow, which is otherwise unused here.
                              if ( bSetupHide )
                                bSetupShow = false;
                              else {
                                CommonSet.StateViewWorkAbs(1, 0, stcLav.nCode, stcLav.nTipo, ref bSetupShow);
                              }
                            } else if ( stStateHook == 0 && stcLav.nTipo != enTipoLav.T_ARCO && stcLav.nTipo != enTipoLav.T_CARC && (!CommonSet.StateViewWork((short)1, 0, stcLav.nCode, stcLav.nTipo)) ) {
                              // x graf passa anche set su lav iniziale dopo
                              if (stcLav.nTipo != enTipoLav.T_PUNTO && stcLav.nTipo != enTipoLav.T_PRE)
                              bSetupHide = true;
                              // A hidden item other than a point or pre-work opens a hidden setup
                              // block; in every case this item is not drawn.
                              bAdd = false;
                            }
                            // Same if-logic and property filter as for whole works.
                            if ( (mIsSideIf && stStateExe != 1) || !CommonSet.StateViewProps(stcLav.fieldL, stcLav.fieldB, stcLav.fieldO, stcLav.fieldK, stcLav.fieldH, stcLav.fieldJ, false) ) bAdd = false;
                          }
                        }
                        // Level and build exclusions apply to every view.
                        if ( (CommonSet.mLevelNoGraf > 0 && stcLav.fieldL == CommonSet.mLevelNoGraf && CommonSet.bApplyLNoGraf) ||
                            (CommonSet.mBuildNoGraf > 0 && stcLav.fieldB == CommonSet.mBuildNoGraf && CommonSet.bApplyBNoGraf) ) bAdd = false;

                        // The slot is reset first, so a value left by a previous item at this
                        // depth does not count.
                        mbLabelInc[nGiu] = true;
                        // A child of a hidden item stays hidden without its own field checks.
                        if ( nGiu > 0 && !mbLabelInc[nGiu - 1] ) mbLabelInc[nGiu] = false;
                        else {

                          // controlla visualizzazione per campi (Extra fields#) per NO OPA
                          if ( bColRf && CommonSet.mViewFieldV && !CommonSet.StateViewFieldV(stcLav.fieldV, ((short)AttivaVista == 0), true, false, mIsSideRf) ) {
                            // Typical pieces use the extra-field filter only when enabled, while
                            // other pieces always check it.
                            mbLabelInc[nGiu] = false;
                          }
                          // controlla visualizzazione extra fields# per OPA
                          else if ( (prgTipo != CAD_PIECETYPE.PEZZOTIPICO) && !CommonSet.StateViewFieldV(stcLav.fieldV, ((short)AttivaVista == 0), true, false, mIsSideRf) ) mbLabelInc[nGiu] = false;
                        }
                        // A hidden depth also stops drawing of this item.
                        if ( !mbLabelInc[nGiu] ) bAdd = false;

                        // In nesting box view a subnesting copy shows only its profile lines.
                        if ( nCodeMain == CommonSet.mCopSUBNEST && CommonSet.mViewNesting && !CommonSet.mNest_CreateLabel && CommonSet.mNest_ViewBox ) {
                          if ( stStateHook == 0 ) {
                            mNest_Profile = 0;
                            if ( stcLav.nTipo == enTipoLav.T_LINE ) {
                              // Parameter 50 gives the cut type; only types 1 and 2 are kept.
                              strOnePar.nID = 50;               // tipo taglio
                              myPiece.GetParLav(stcAddrLav, ref strOnePar);
                              n1 = CommonSet.IntValue(strOnePar.numValue);
                              if ( n1 > 0 && n1 <= 2 ) {
                                // A second full profile (type 1) is dropped once one has been
                                // accepted in this expansion.
                                if ( n1 == 1 && bExpLastProfile ) {
                                  // esclusione profilo totale in presenza di tagli = lato
                                  n1 = 0;
                                } else {
                                  // A positive parameter 57 also drops the profile.
                                  strOnePar.nID = 57;          // come label if 1 --> se 1 esclude draw
                                  myPiece.GetParLav(stcAddrLav, ref strOnePar);
                                  if ( CommonSet.IntValue(strOnePar.numValue) > 0 ) {
                                    // esclusione profilo in presenza di "spazio"
                                    n1 = 0;
                                  }
                                }
                                // Kept until the next hook-0 item, so the following items share
                                // this decision.
                                mNest_Profile = (short)n1;         // x cda
                                if ( mNest_Profile == 1 ) bExpLastProfile = true;
                              }
                            }
                          }
                          // Items without an accepted profile are not drawn.
                          if ( mNest_Profile == 0 ) { // lav no ok x copia dime single piece
                            bAdd = false;
                          } else {        // lav ok
                            nCntExp++;
                            // The group count grows only for the first accepted item of each
                            // complex work.
                            if ( nCntExp == 1 ) drawSettings.numGroups++;           // incr conteggio expanzions
                          }
                        }

                        // Geometry is assigned for every item, including those not drawn.
                        myPiece.AssignGeoLav(stcAddrLav, ((short)AttivaVista == 0) && mIsSideRf ? (short)1 : (short)0);
                        myPiece.GeoInfoLav(ref pType, ref pTypePre, ref pTypePost, ref nTypePre, ref nTypePost);
                        // gestione viste e disegno lav in base ad attribui
                        // singola
                        nCode = 0;
                        // skip label con front 
                        nExp = 0;
                        // Standard items are drawn in one call, and their own sub-items are then
                        // skipped through nExp; T_CAV items with no expansion are not drawn here.
                        if ( (stcLav.numExp == 0 && stcLav.nTipo != enTipoLav.T_CAV) ||       // x disegno grafica standard
                            (pType == enTipoLav.T_CARC && stcLav.nCode == 2224) ||     // ## sub-label x A_ANGLE
                            (pType == enTipoLav.T_ARCO && myPiece.GeoConicaInfoLav(ref nCode, ref Centro_X, ref Centro_Y, ref R, ref V0, ref V1, ref V2, ref V3) == 0) ) {
                          nExp = stcLav.numExp;
                          // Items that fail the filters are not drawn, but their skip count is
                          // still set.
                          if ( bAdd ) ticket = DrawOneLav(nGiu, nSide, (short)n2);
                        }
                        #endregion fine gestione expansion semplici
                      }
                    }
                  }
                }
              }
            }
            // Without the whole-piece label pass pending the loop ends; otherwise the flag is
            // cleared and the works are walked once more for the labels.
            if ( !bNest_IsLabelAll ) break;
            // ripete ciclo per immagine totale pezzo
            bNest_IsLabelAll = false;
          } while ( true );

          // In label mode the label image, if open, and the piece image are closed; after an error
          // the face's works are then removed from the panel.
          if ( CommonSet.mViewNesting && CommonSet.mNest_CreateLabel ) {
            // chiusura memoria di imagine corrente label-rule x campiture con >1 lav
            if ( bNest_IsPicLabel )
              CloseImageForLabel(false);
            // chiusura memoria dell'immagine del pezzo
            CloseImageForPiece();
          }


          // pulizia faccia se errore CAD
          if ( IsGLError ) locPanel.RemoveWorkByFace(nSide != 0 ? nSide : CadPanelDraw.v2.CadPanelDraw.FACE_SIDE0);

          // ripristina attuale se modo OPA
          if ( AttivaPiece == 0 ) {
            // Back to the work saved by PushActualLav, or to the first one when none was saved;
            // afterwards the panel batch is closed and bDraw_addWorks returns to its default true.
            myPiece.ActualLav(CAD_POSLAV.INDICE, nSeqActual > 0 ? nSeqActual : 1);
          }
          // updt se inserimento works
          if ( bDraw_addWorks ) locPanel.EndUpdate();
          // riset flag
          bDraw_addWorks = true;
        }

        }
    }
}
