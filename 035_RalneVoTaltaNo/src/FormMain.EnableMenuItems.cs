/*
 * Sets the visibility, shortcuts and state of the main ribbon's menu items from the flags held in
 * CommonSet, so the same form can run at several license levels and in offline, demo or
 * stand-alone modes. Each ribbon panel is processed in turn: nBarHeight starts at the panel's
 * control count and drops by one for every bar hidden or whose ApplyDirectsToItems directive
 * returns false, and the panel is hidden once the count reaches zero. Many hide rules run after a
 * directive has been applied, so they narrow whatever the directive left visible. The language
 * menu is rebuilt from the resources found on disk. On the first call during window loading, the
 * ribbon is also fixed to the height of its tallest visible panel.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.ClsSquare;
using RalneVo.CadTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
{
    //================================================
    /// <summary>
    /// Abilita le voci del menu
    /// </summary>
    /// <param name="bAppLoad">
    /// True  = eseguita durante l'apertura della finestra
    /// </param>
    //================================================
    private void EnableMenuItems(bool bAppLoad)
    {
        // nHeight is reused for several jobs: export loop index, count of items left on the Set
        // and advanced bars, ref argument to PieceTool, match position in the language string, and
        // finally a pixel height. b and bx are scratch flags that are reassigned in each section.
        short nHeight = 0;
        bool b = false, bx = false;

        // Layout is suspended while dozens of Visible flags change, so the ribbon lays out once at
        // ResumeLayout and Refresh at the end rather than after every change.
        menuMain.SuspendLayout();

        // Scelte Predefinite Vista
        //==========================
        idView3D.Shortcuts.Clear();
        // Every view item loses its shortcut and tooltip first, so repeated calls do not stack
        // shortcuts. Only items whose configured key is above zero get one back below.
        idView3D.Tooltip = "";
        idViewBox.Shortcuts.Clear();
        idViewBox.Tooltip = "";
        idView2D.Shortcuts.Clear();
        idView2D.Tooltip = "";
        idViewFaceXY.Shortcuts.Clear();
        idViewFaceXY.Tooltip = "";
        idViewDraw.Shortcuts.Clear();
        idViewDraw.Tooltip = "";
        idViewRf.Shortcuts.Clear();
        idViewRf.Tooltip = "";
        idViewIf.Shortcuts.Clear();
        idViewIf.Tooltip = "";
        // A configured key of zero or less means no shortcut. For example, a value of eShortcut.F5
        // adds F5 to the item and sets the tooltip to "Shortcut F5.", because the enum's ToString
        // gives its name.
        if (CommonSet.mFkey_idView3D > 0) {idView3D.Shortcuts.Add(CommonSet.mFkey_idView3D);
        idView3D.Tooltip = "Shortcut " + CommonSet.mFkey_idView3D.ToString() + ".";}
        if (CommonSet.mFkey_idViewBox > 0) {idViewBox.Shortcuts.Add(CommonSet.mFkey_idViewBox);
        idViewBox.Tooltip = "Shortcut " + CommonSet.mFkey_idViewBox.ToString() + ".";}
        if (CommonSet.mFkey_idView2D > 0) {idView2D.Shortcuts.Add(CommonSet.mFkey_idView2D);
        idView2D.Tooltip = "Shortcut " + CommonSet.mFkey_idView2D.ToString() + ".";}
        if (CommonSet.mFkey_idViewDraw > 0) {idViewDraw.Shortcuts.Add(CommonSet.mFkey_idViewDraw);
        idViewDraw.Tooltip = "Shortcut " + CommonSet.mFkey_idViewDraw.ToString() + ".";}
        if (CommonSet.mFkey_idViewRf > 0) {idViewRf.Shortcuts.Add(CommonSet.mFkey_idViewRf);
        idViewRf.Tooltip = "Shortcut " + CommonSet.mFkey_idViewRf.ToString() + ".";}
        if (CommonSet.mFkey_idViewIf > 0) {idViewIf.Shortcuts.Add(CommonSet.mFkey_idViewIf);
        idViewIf.Tooltip = "Shortcut " + CommonSet.mFkey_idViewIf.ToString() + ".";}

        // Toolbar Stampa
        //================
        idFilePrintTx.Visible = false;
        // The Tx print entry is hidden in both the ribbon and its q-prefixed twin, whatever the
        // settings.
        qidFilePrintTx.Visible = false;
        // Label printing needs both bEnable and bIsCommand, and the ribbon item and its q-prefixed
        // twin follow the same test.
        idFilePrintLabel.Visible = CommonSet.mClsLabel.bEnable && CommonSet.mClsLabel.bIsCommand;
        qidFilePrintLabel.Visible = CommonSet.mClsLabel.bEnable && CommonSet.mClsLabel.bIsCommand;

        // Toolbar Export/Import
        //========================
        idFileOpti.Visible = (CommonSet.mClsOptimize.bIsCommand && CommonSet.mClsOptimize.bEnable);
        qidFileOpti.Visible = (CommonSet.mClsOptimize.bIsCommand && CommonSet.mClsOptimize.bEnable);
        // The export menu is considered only with export enabled, professional level and online
        // mode. Otherwise b stays false and the whole export button is hidden.
        if (CommonSet.mEnMenuExport > 0 && CommonSet.IsLevelProfessional() && !CommonSet.mEnOFFLine) {
            b = false;
            // The loop runs from 1 because the sub-items are named idFileExp1 to idFileExp8, while
            // the array is zero-based. For example, nHeight 3 drives idFileExp3 from
            // mArrExport[2].
            for (nHeight = 1; nHeight <= 8; nHeight++) {
                // A slot shows only when its entry has bEnable, bIsCommand and mOnExport all true.
                bx = CommonSet.mArrExport[nHeight - 1].bEnable && CommonSet.mArrExport[nHeight - 1].bIsCommand && CommonSet.mArrExport[nHeight - 1].mOnExport;
                idFileExport.SubItems["idFileExp" + nHeight.ToString()].Visible = bx;
                if (bx) {
                    // A visible slot gets its caption from LeggiMessaggio, using the entry's menu
                    // id and menu string.
                    idFileExport.SubItems["idFileExp" + nHeight.ToString()].Text = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, CommonSet.mArrExport[nHeight - 1].nIdMenu, CommonSet.mArrExport[nHeight - 1].stMenu);
                    // b records that at least one slot is visible. If all eight are disabled, the
                    // parent export button is hidden instead of showing an empty menu.
                    b = true;
                }
            }
        } else {
            b = false;
        }
        idFileExport.Visible = b;

        // In offline mode, multi-open is hidden. Multi-optimize additionally needs the optimizer
        // command to be both a command and enabled.
        b = !CommonSet.mEnOFFLine;
        idFileOpenMulti.Visible = b;
        idFileOptiMulti.Visible = (b && CommonSet.mClsOptimize.bIsCommand && CommonSet.mClsOptimize.bEnable);
        
        // Toobar Protocollo
        //===================
        if (CommonSet.mEnOFFLine) {
            // In offline mode, the protocol button simply stops showing sub-items, and the
            // per-item visibility in the other branch is left as it was.
            idFileProto.ShowSubItems = false;
        } else {
            // Online, the sub-menu is shown. Nesting protocol follows the nesting activation, Sub
            // is always shown, and Mcr is hidden at essential level.
            idFileProto.ShowSubItems = true;
            idFileProtoNest.Visible = CommonSet.IsActiveNesting();
            idFileProtoSub.Visible = true;
            idFileProtoMcr.Visible = !CommonSet.IsLevelEssential();
        }

        // Dtabase TECNO
        //================
        qidTecno.Visible = (CommonSet.mCadTecno != null && CommonSet.mEnToolsWork);

        // Impostazioni SUButtons
        //========================
        idSetSubs.Visible = (!CommonSet.mWatcherCommand && !CommonSet.mEnOFFLine && CommonSet.mEnMenuWork > 0 && !CommonSet.mDemoTest && (CommonSet.mEnClient > 0));
        // Each settings button is hidden while mWatcherCommand is true, and each then adds its own
        // level and enable-flag condition.
        idSetFnz.Visible = (!CommonSet.mWatcherCommand && CommonSet.IsLevelProfessional(false) && (CommonSet.mEnFunz > 0));
        idSetGlb.Visible = (!CommonSet.mWatcherCommand && !CommonSet.IsLevelEssential() && (CommonSet.mEnGlobal > 0));
        idSetMac.Visible = (!CommonSet.mWatcherCommand && CommonSet.mSettingMachine > 0 && CommonSet.mRequiredCode && !CommonSet.IsLevelEssential());
        // Layout requires that the configuration can be changed, config setting enabled,
        // mLevelConfig exactly 0 and mRequiredCode set.
        idLayout.Visible = (CommonSet.CanChangeConfig() && CommonSet.mSettingConfig > 0 && CommonSet.mLevelConfig == 0 && CommonSet.mRequiredCode);
        idSetLic.Visible = CommonSet.mDemoTest;
        idSetDemo.Visible = CommonSet.mDemoTest;
        idSetAssist.Visible = CommonSet.mSetAssistance;
        idSetAccount.Shortcuts.Clear();
        // The account shortcut Ctrl+Shift+D exists only outside stand-alone mode. The list was
        // cleared above, so it is never added twice.
        if (!CommonSet.mStandAlone) {
            idSetAccount.Shortcuts.Add(eShortcut.CtrlShiftD);
        }
        qidSysWatcher.Visible = (CommonSet.mWatcher != null);
        qidSysUpdate.Visible = false;
        // EnableMenuGlobal runs before the per-bar directive strings below are applied.
        EnableMenuGlobal();

        // Barra EDIT
        //===========
        CommonSet.ApplyDirectsToItems(barEdit, "Edit.");
        // Barra EDITWRK
        //===============
        CommonSet.ApplyDirectsToItems(barEditWork, "Edit.");
        // Barra APPLY
        //=============
        CommonSet.ApplyDirectsToItems(barApply, "Edit.");
        // Barra IMMAGINI
        //================
        CommonSet.ApplyDirectsToItems(barDraw, "Edit.");
        // Barra TOOLADV
        //===============
        CommonSet.ApplyDirectsToItems(barToolAdv, "Edit.");
        // Barra TOOLGEN
        //===============
        CommonSet.ApplyDirectsToItems(barToolGen, "Edit.");
        // Barra TOOLPR
        //==============
        CommonSet.ApplyDirectsToItems(barToolPr, "Edit.");
        // Barra BUILDFGEO
        //=================
        CommonSet.ApplyDirectsToItems(barToolBuild, "Edit.");
        // Barra NESTING
        //===============
        CommonSet.ApplyDirectsToItems(barToolNest, "Edit.");
        // Barra ZOOM
        //============
        CommonSet.ApplyDirectsToItems(barZoom, "Edit.");
        // Barra VIEWAXIS
        //================
        CommonSet.ApplyDirectsToItems(barViste, "Edit.");
        // Barra VIEWCAD
        //===============
        CommonSet.ApplyDirectsToItems(barViewCst, "Edit.");
        // Barra VIEWRF
        //==============
        CommonSet.ApplyDirectsToItems(barViewRf, "Edit.");
        // Barra VIEWGEO
        //===============
        CommonSet.ApplyDirectsToItems(barViewGeo, "Edit.");

        #region CAD EDIT
        //-----------
        short nType;

        // nBarHeight counts the bars still visible in the current panel. It starts at the panel's
        // control count, and the panel is shown only while it stays above zero. For example, a
        // panel with 6 bars whose Props and Setting bars are hidden ends at 4 and stays visible.
        int nBarHeight = 0;

        nBarHeight = cadEdit.Panel.Controls.Count;

        //==================
        // Scelte Predefinite
        //==================
        cadEdit.Checked = true;

        // Scorciatoie
        //=============
        idSetShortCut.Shortcuts.Clear();
        // Each settings item copies the first shortcut of the matching Edit item. Shortcuts[0]
        // requires that Cut, Copy and Paste each already have at least one shortcut.
        idSetShortCut.Shortcuts.Add(idEditCut.Shortcuts[0]);
        idSetShortCopy.Shortcuts.Clear();
        idSetShortCopy.Shortcuts.Add(idEditCopy.Shortcuts[0]);
        idSetShortPaste.Shortcuts.Clear();
        idSetShortPaste.Shortcuts.Add(idEditPaste.Shortcuts[0]);

        // Toolbar EDIT
        //==============
        idEditFind.Visible = (CommonSet.mEnFindReplace > 0);   // abilita "Cerca, sostituisci,"
        // Find, replace, select and group all depend on the single mEnFindReplace flag.
        idEditRepParam.Visible = (CommonSet.mEnFindReplace > 0);   // abilita "Sostituisci,"
        idEditRepVar.Visible = (CommonSet.mEnFindReplace > 0);   // abilita "Trova e sostituisci,"
        idEditSel.Visible = (CommonSet.mEnFindReplace > 0);   // abilita "Seleziona,"
        qidEditFind.Visible = (CommonSet.mEnFindReplace > 0);
        // Resolve additionally needs a level above essential.
        idEditResolve.Visible = (!CommonSet.IsLevelEssential() && CommonSet.mEnFindReplace > 0);
        idEditGroup.Visible = (CommonSet.mEnFindReplace > 0);
        // The configured edit directive is applied only with find/replace on and a non-empty
        // string. A false return counts as one bar fewer in this panel.
        if (CommonSet.mEnFindReplace > 0 && !string.IsNullOrEmpty(CommonSet.mEdit_barEdit) && !CommonSet.ApplyDirectsToItems(barEdit, CommonSet.mEdit_barEdit))
            nBarHeight -= 1;
        // The Pr work start and end items follow the Pr view menu flag.
        idWorkIniPr.Visible = (CommonSet.mEnMenuViewPr > 0);
        idWorkEndPr.Visible = (CommonSet.mEnMenuViewPr > 0);
        // This directive is applied even when the string is empty, so its result alone decides
        // whether barEditWork counts.
        if (!CommonSet.ApplyDirectsToItems(barEditWork, CommonSet.mEdit_barEditWork))
            nBarHeight -= 1;

        // Toolbar Proprieta'
        //====================
        if (CommonSet.mEnEditProps > 0 && !CommonSet.mEnOFFLine) {
            // The properties bar exists only with property editing on and online. Each field
            // button shows when its field's nValMax is above zero.
            barProps.Visible = true;
            idFieldC.Visible = (CommonSet.mFieldC.nValMax > 0);
            idFieldL.Visible = (CommonSet.mFieldL.nValMax > 0);
            idFieldB.Visible = (CommonSet.mFieldB.nValMax > 0);
            idFieldO.Visible = (CommonSet.mFieldO.nValMax > 0);
            idFieldM.Visible = (CommonSet.mFieldM.nValMax > 0);
            idFieldK.Visible = (CommonSet.mFieldK.nValMax > 0);
            // The H and J buttons are driven by fields K1 and K2, not by fields with matching
            // letters.
            idFieldH.Visible = (CommonSet.mFieldK1.nValMax > 0);
            idFieldJ.Visible = (CommonSet.mFieldK2.nValMax > 0);
            idFieldN.Visible = (CommonSet.mFieldN.nValMax > 0);
            // F follows the secondary side-0 flag instead of a field maximum, and V is always
            // hidden.
            idFieldF.Visible = CommonSet.mEnSecSide0;
            idFieldV.Visible = false;
            idFieldE.Visible = (CommonSet.mFieldE.nValMax > 0);
        } else {
            // A hidden properties bar is subtracted from the panel count.
            barProps.Visible = false;
            nBarHeight -= 1;
        }

        // Toolbar Set
        //=============
        nHeight = (short)(CommonSet.mEnEditSet > 0 ? 3 : 0);

        b = false;
        // Exclusion is shown when any of the L, K, K1 or K2 fields exists with its exclusion flag
        // on. The else-if chain stops at the first match.
        if (CommonSet.mEnEditSet > 0 && !CommonSet.IsLevelEssential() && !CommonSet.mEnOFFLine) {
            if (CommonSet.mFieldL.nValMax > 0 && CommonSet.mEnEsclL > 0)
                b = true;
            else if (CommonSet.mFieldK.nValMax > 0 && CommonSet.mEnEsclK > 0)
                b = true;
            else if (CommonSet.mFieldK1.nValMax > 0 && CommonSet.mEnEsclK1 > 0)
                b = true;
            else if (CommonSet.mFieldK2.nValMax > 0 && CommonSet.mEnEsclK2 > 0)
                b = true;
        }
        idSetExcl.Visible = b;
        if (!b && nHeight > 0)
            nHeight -= 1;

        // Layers needs the L field and Set enabled, with no level or offline condition.
        b = (CommonSet.mFieldL.nValMax > 0 && CommonSet.mEnEditSet > 0);
        idSetLayers.Visible = b;
        if (!b && nHeight > 0)
            nHeight -= 1;

        // Spec starts true when the Set and filter-spec flags allow it, and the nested tests turn
        // it off only when every filter is unusable.
        b = (CommonSet.mEnEditSet > 0 && CommonSet.mEnFilterSpec > 0 && !CommonSet.IsLevelEssential() && !CommonSet.mEnOFFLine);
        if (b) {
            // A filter is unusable when its field maximum is 0 or its filter flag is off, and O
            // also counts as unusable when nEnProfilo > 0. All filters, plus the tecno filter,
            // must be unusable. For example, mFieldB.nValMax 5 with mEnFilterB 1 fails the first
            // test, so b stays true.
            if (CommonSet.mFieldB.nValMax == 0 || CommonSet.mEnFilterB == 0)
                if (CommonSet.mFieldO.nValMax == 0 || CommonSet.mEnFilterO == 0 || CommonSet.mFieldO.nEnProfilo > 0)
                    if (CommonSet.mFieldK.nValMax == 0 || CommonSet.mEnFilterK == 0)
                        if (CommonSet.mFieldK1.nValMax == 0 || CommonSet.mEnFilterK1 == 0)
                            if (CommonSet.mFieldK2.nValMax == 0 || CommonSet.mEnFilterK2 == 0)
                                if (CommonSet.mEnFilterTec == 0)
                                    b = false;
        }
        if (!b && nHeight > 0)
            nHeight -= 1;
        idSetSpec.Visible = b;
        idViewSpec.Visible = b;

        // The Setting bar stays while at least one of the three items remains. For example,
        // Exclusion hidden, Layers shown and Spec hidden gives 3 - 1 - 1 = 1.
        barSetting.Visible = nHeight > 0;
        if (nHeight <= 0)
            nBarHeight -= 1;

        // The bars are relaid out so their size matches the items left visible.
        barClip.RecalcLayout();
        barEdit.RecalcLayout();
        barEditWork.RecalcLayout();
        barApply.RecalcLayout();
        barProps.RecalcLayout();
        barSetting.RecalcLayout();

        cadEdit.Visible = (nBarHeight > 0);
        #endregion

        #region CAD APPLICA
        //-------------
        if (CommonSet.mEnOFFLine) {
            // Off_line
            nBarHeight = 0;
        } else {
            // Offline forces the count to zero, so Applica is hidden. Online, counting restarts
            // from this panel's own control count.
            nBarHeight = cadApplica.Panel.Controls.Count;

            //========
            // Singolo pezzo per ogni lato a scelta
            //========
            if (CommonSet.mEnApplyPiece > 0 && CommonSet.ApplyDirectsToItems(barApply, CommonSet.mApplica_barApply)) {
                // Rotate, mirror and turn need professional level. Otherwise, each item still
                // visible is probed with PieceTool, and any non-zero return hides it. nHeight is
                // passed by ref here, so it may be overwritten, and it is reassigned before its
                // next use as a counter.
                if (!CommonSet.IsLevelProfessional()) {
                    idInsertRotate.Visible = false;
                    idInsertMirror.Visible = false;
                    idInsertTurn.Visible = false;
                } else {
                    if (idInsertRotate.Visible && CommonSet.mCadPiece.PieceTool(CAD_PIECE_TOOL.ROTATE, true, ref nHeight) != 0)
                        idInsertRotate.Visible = false;
                    if (idInsertMirror.Visible && CommonSet.mCadPiece.PieceTool(CAD_PIECE_TOOL.MIRROR, true, ref nHeight) != 0)
                        idInsertMirror.Visible = false;
                    if (idInsertTurn.Visible && CommonSet.mCadPiece.PieceTool(CAD_PIECE_TOOL.TURN, true, ref nHeight) != 0)
                        idInsertTurn.Visible = false;
                }
            } else {
                barApply.Visible = false;
                nBarHeight -= 1;
            }

            //
            //======================================= Immagini
            if (CommonSet.mEnMenuDraw > 0 && CommonSet.ApplyDirectsToItems(barDraw, CommonSet.mApplica_barDraw)) {
                // The draw bar applies its directive first, then hides single tools. The common
                // test (ReadAuxNWork(5) & 3) != 3 hides a tool unless both low bits are set. For
                // example, 7 & 3 = 3 keeps it, while 5 & 3 = 1 hides it.
                if (CommonSet.mCopPointSide[0].nCode <= 0)
                    idDrawPoint.Visible = false;
                if (!CommonSet.IsValidWork((short)2201))
                    idDrawPoliLine.Visible = false;
                // Trace also needs professional level and a positive plotter flag in addition to
                // its work code and bit test.
                if (!CommonSet.IsLevelProfessional() || CommonSet.mEnPlotter <= 0 ||
                    !CommonSet.IsValidWork((short)2224) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawTraccia.Visible = false;
                if (!CommonSet.IsValidWork((short)2201))
                    idDrawLine.Visible = false;
                if (!CommonSet.IsValidWork((short)2101) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawArc.Visible = false;
                if (!CommonSet.IsValidWork((short)2104))
                    idDrawArc3p.Visible = false;
                if (!CommonSet.IsValidWork((short)2111) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawArcR.Visible = false;
                if (!CommonSet.IsValidWork((short)2145) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawCircle.Visible = false;
                // One test drives both the two-point and three-point circle tools.
                b = (CommonSet.IsValidWork((short)2146) && (CommonSet.mCadWork.ReadAuxNWork(5) & 3) == 3);
                if (!b) {
                    idDrawCircle2p.Visible = false;
                    idDrawCircle3p.Visible = false;
                }
                b = (CommonSet.IsValidWork((short)2142) && (CommonSet.mCadWork.ReadAuxNWork(5) & 3) == 3);
                if (!b) {
                    // Inside this branch b is false, so both ellipse tools are hidden.
                    idDrawEllipse.Visible = b;
                    idDrawEll3p.Visible = b;
                }
                if (!CommonSet.IsValidWork((short)2143) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawEllArc.Visible = false;
                // The three rectangle variants share one work code and bit test.
                if (!CommonSet.IsValidWork((short)2216) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3) {
                    idDrawRect.Visible = false;
                    idDrawRectCp.Visible = false;
                    idDrawRect3p.Visible = false;
                }
                if (!CommonSet.IsValidWork((short)2148) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawElica.Visible = false;
                if (!CommonSet.IsValidWork((short)2149) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawSpirale.Visible = false;
                if (!CommonSet.IsValidWork((short)2217) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawPoli.Visible = false;
                if (!CommonSet.IsValidWork((short)2225) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3)
                    idDrawStar.Visible = false;
            } else {
                barDraw.Visible = false;
                nBarHeight -= 1;
            }
            // barDraw is relaid out whether or not it was hidden above.
            barDraw.RecalcLayout();

            //========
            // BLOCK
            //========
            barBlock.Visible = (CommonSet.mEnApplyBlock > 0 ? true : false);  // abilita
            // The block bar follows its enable flag, and a hidden block bar lowers the count.
            if (CommonSet.mEnApplyBlock <= 0)
                nBarHeight -= 1;

            //======================================= Tool Avanzati
            nHeight = (short)(CommonSet.mEnApplyAdv > 0 ? 4 : 0);
            if (nHeight > 0 && !CommonSet.ApplyDirectsToItems(barToolAdv, CommonSet.mApplica_barToolAdv))
                nHeight = 0;

            if (nHeight > 0) {
                b = CommonSet.mEnSecGeo && CommonSet.mGeoSideR;
                idBuildFace.Visible = b;
                if (!b)
                    nHeight -= 1;

                // Surface reuses Face's b, so it can never be shown without Face.
                b = (b && CommonSet.IsActiveGeoSurf(false));
                idBuildSurface.Visible = b;
                if (!b)
                    nHeight -= 1;

                b = CommonSet.IsActiveModel(false, true);
                idBuildModel.Visible = b;
                if (!b)
                    nHeight -= 1;

                // Font needs professional level and both glyph flags.
                b = CommonSet.IsLevelProfessional() && CommonSet.mEnGlyph > 0 && CommonSet.mEnGlyphCst > 0;
                idBuildFont.Visible = b;
                if (!b)
                    nHeight -= 1;
            }

            // For example, with Face and Surface hidden, Model shown and Font hidden, the count is
            // 4 - 3 = 1, so the bar stays.
            barToolAdv.Visible = nHeight > 0;
            barToolAdv.RecalcLayout();
            if (nHeight <= 0)
                nBarHeight -= 1;

            //======================================= Misura
            barToolMisura.Visible = (CommonSet.mEnApplyMisura > 0 ? true : false);
            // The measure state is reset on every call: value cleared, unit text copied from the
            // XYZ item, XYZ checked as the only mode, and all mode tags emptied.
            idMisuraV.Text = "";
            idMisuraUnit.Text = idMisuraXYZ.Text;
            idMisuraXYZ.Checked = true;
            idMisuraX.Checked = false;
            idMisuraY.Checked = false;
            idMisuraZ.Checked = false;
            idMisuraXYZ.Tag = "";
            idMisuraX.Tag = "";
            idMisuraY.Tag = "";
            idMisuraZ.Tag = "";
            if (CommonSet.mEnApplyMisura <= 0)
                nBarHeight -= 1;

            //======================================= Quota
            b = (CommonSet.IsLevelProfessional() && CommonSet.mEnQuota > 0 && CommonSet.mEnApplyQuota > 0);
            barToolQuota.Visible = b;
            if (!b)
                nBarHeight -= 1;

            barToolMisura.RecalcLayout();
            barToolQuota.RecalcLayout();
        }
        // Applica is shown only if some bar survived. Offline, the count was forced to 0.
        cadApplica.Visible = (nBarHeight > 0);
        #endregion

        #region CAD TOOLS
        //===========
        if (CommonSet.mEnOFFLine) {
            // Off_line
            nBarHeight = 0;
        } else {
            // Tools follows the same pattern: offline forces 0, otherwise counting starts from the
            // panel's controls.
            nBarHeight = cadTools.Panel.Controls.Count;

            //================================================= Toolbar GEN
            b = (CommonSet.mEnMenuToolGen > 0);
            barToolGen.Visible = b;

            // These three are hidden at essential level again after the directive, so that
            // restriction holds whatever the directive call set in between.
            idToolMirGen.Visible = !CommonSet.IsLevelEssential();
            idToolExplode.Visible = !CommonSet.IsLevelEssential();
            idToolSeriePr.Visible = !CommonSet.IsLevelEssential();

            // The bar counts as gone if disabled, or if a non-empty directive returns false. An
            // empty directive string leaves the count unchanged.
            if (!b)
                nBarHeight -= 1;
            else if (!string.IsNullOrEmpty(CommonSet.mTools_barToolGen) && !CommonSet.ApplyDirectsToItems(barToolGen, CommonSet.mTools_barToolGen))
                nBarHeight -= 1;

            if (CommonSet.IsLevelEssential()) {
                idToolMirGen.Visible = false;
                idToolExplode.Visible = false;
                idToolSeriePr.Visible = false;
            }

            //================================================= Toolbar PR
            b = (CommonSet.mEnMenuToolPr > 0);
            barToolPr.Visible = b;

            if (!b)
                nBarHeight -= 1;
            else if (!string.IsNullOrEmpty(CommonSet.mTools_barToolPr) && !CommonSet.ApplyDirectsToItems(barToolPr, CommonSet.mTools_barToolPr))
                nBarHeight -= 1;

            // Pull and Extend are hidden at essential level after the Pr directive has been
            // applied.
            if (CommonSet.IsLevelEssential()) {
                idToolPrPull.Visible = false;
                idToolExtend.Visible = false;
            }

            // The same plotter, work code and bit test as the draw Trace tool governs the tools
            // Trace item.
            if (!CommonSet.IsLevelProfessional() || CommonSet.mEnPlotter <= 0 ||
                !CommonSet.IsValidWork((short)2224) || (CommonSet.mCadWork.ReadAuxNWork(5) & 3) != 3) {
                idToolTraccia.Visible = false;
            }

            //================================================= Toolbar BUILD
            if (CommonSet.mEnMenuBuild > 0) {
                barToolBuild.Visible = true;

                // A failed directive lowers the count, while barToolBuild stays marked visible.
                if (!string.IsNullOrEmpty(CommonSet.mTools_barToolBuild) && !CommonSet.ApplyDirectsToItems(barToolBuild, CommonSet.mTools_barToolBuild))
                    nBarHeight -= 1;

                if (CommonSet.IsLevelEssential()) {
                    idBuildPlane.Visible = false;
                    idBuildReplay.Visible = false;
                }

                // Plane is also hidden when mEnPlane is 0, independent of level.
                if (CommonSet.mEnPlane == 0)
                    idBuildPlane.Visible = false;
                // Trim and Break share one condition, and each build feature needs professional
                // level plus its own positive flag.
                if (!CommonSet.IsLevelProfessional() || CommonSet.mEnTrim <= 0) {
                    idBuildTrim.Visible = false;
                    idBuildBreak.Visible = false;
                }
                if (!CommonSet.IsLevelProfessional() || CommonSet.mEnBuild <= 0) {
                    idBuildBuild.Visible = false;
                }
                if (!CommonSet.IsLevelProfessional() || CommonSet.mEnSpline <= 0) {
                    idBuildSpline.Visible = false;
                }
                if (!CommonSet.IsLevelProfessional() || CommonSet.mEnGlyph <= 0) {
                    idBuildText.Visible = false;
                }
                if (!CommonSet.IsLevelProfessional() || CommonSet.mEnEmpty <= 0) {
                    idBuildEmpty.Visible = false;
                }
            } else {
                barToolBuild.Visible = false;
                nBarHeight -= 1;
            }

            //================================================= Toolbar NEST
            b = (CommonSet.IsLevelProfessional() && CommonSet.IsActiveNesting(true, true));
            barToolNest.Visible = b;
            if (b) {
                if (!string.IsNullOrEmpty(CommonSet.mTools_barToolNest) && !CommonSet.ApplyDirectsToItems(barToolNest, CommonSet.mTools_barToolNest))
                    nBarHeight -= 1;
            } else {
                nBarHeight -= 1;
            }

            // Refresh Toolbars TOOLS
            barToolGen.RecalcLayout();
            // All four tool bars are relaid out after their items changed.
            barToolPr.RecalcLayout();
            barToolBuild.RecalcLayout();
            barToolNest.RecalcLayout();
        }

        cadTools.Visible = (nBarHeight > 0);
        #endregion

        //===========
        cadWorks.Visible = CommonSet.mEnMenuWork > 0 && CommonSet.mEnMenuUnic == 0;
        // Works and WorksO are mutually exclusive: mEnMenuUnic chooses which one appears when the
        // works menu is enabled.
        cadWorksO.Visible = CommonSet.mEnMenuWork > 0 && CommonSet.mEnMenuUnic > 0;

        qidAdded.Visible = CommonSet.mEnMenuAdded > 0;

        #region CAD VIEW
        //----------
        nBarHeight = cadView.Panel.Controls.Count;

        // Immagine Draw
        //===============
        if (!CommonSet.ApplyDirectsToItems(barZoom, CommonSet.mView_barZoom)) nBarHeight--;
        // A failed zoom or axis-view directive each removes one from the View panel count.
        if (!CommonSet.ApplyDirectsToItems(barViste, CommonSet.mView_barViste)) nBarHeight--;

        if (CommonSet.mEnMenuViewPr == 0)
            idViewRf.Visible = false;
        if (CommonSet.mEnEditSet <= 0 || CommonSet.mFieldL.nValMax <= 0)
            idViewLayer.Visible = false;
        // FieldV is always hidden in the view bar.
        idViewFieldV.Visible = false;
        b = true;
        // b records whether the custom-view directive succeeded.
        if (!CommonSet.ApplyDirectsToItems(barViewCst, CommonSet.mView_barViewCst)) {
            nBarHeight -= 1;
            b = false;
        }
        // When that directive failed or Pr view is off, the profile-related view toggles are
        // hidden, and their CommonSet flags are cleared so no hidden option stays in effect.
        if (!b || CommonSet.mEnMenuViewPr == 0) {
            idViewArrow.Visible = false;
            CommonSet.mViewArrowProfile = false;
            idViewPoint.Visible = false;
            CommonSet.mViewPointProfile = false;
            idViewQuote.Visible = false;
            CommonSet.mViewQuoteWork = false;
            idViewInOut.Visible = false;
            CommonSet.mViewInOut = false;
            idViewTrim3d.Visible = false;
            itemTrim.Visible = false;
            idViewTrimF.Visible = false;
            idViewTrimP.Visible = false;
            idViewTrimL.Visible = false;

            CommonSet.mEnableTrim3d = false;
            // The 3D trim mode is reset to NOTrim along with disabling trim.
            CommonSet.mViewTrim3d = CadPanelDraw.v2.enTrim.NOTrim;
        }

        // Pyy and Sides are hidden only when secondary geometry is off and the side-0 automatic
        // conditions also fail.
        if (!CommonSet.mEnSecGeo) {
            if (!CommonSet.mEnSecSide0 || CommonSet.mEnF0_Auto <= 0 || !CommonSet.IsLevelProfessional()) {
                idViewPyy.Visible = false;
                idViewSides.Visible = false;
            }
        }

        // The model view items need the model or the model geometry to be active.
        if (!CommonSet.IsActiveModel(false) && !CommonSet.IsActiveModelGeo()) {
            idViewModel.Visible = false;
            idViewModelS.Visible = false;
        }
        // The three-argument form checks a key against the configured custom-view string. A false
        // result, or a hidden view show flag, hides Hide.
        if (!CommonSet.mIsViewShow || !CommonSet.ApplyDirectsToItems("Fzior.hide.", CommonSet.mView_barViewCst, false)) {
            idViewHide.Visible = false;
        }
        // The origin item stays only when O's maximum is 1 to 4. For example, 5 hides it and
        // clears mViewOrigineLav.
        if (CommonSet.mFieldO.nValMax == 0 || CommonSet.mFieldO.nValMax > 4) {
            idViewRif.Visible = false;
            CommonSet.mViewOrigineLav = false;
        }

        // The snap-grid view needs the grid enabled with at least one item, otherwise its flag is
        // cleared.
        if (!CommonSet.mGrigliaPnt.mIsGridPnt || (CommonSet.mGrigliaPnt.mItemGridPnt <= 0)) {
            idViewGridS.Visible = false;
            CommonSet.mViewGridS = false;
        }

        // Short-circuit evaluation means the Rf directive is not applied when Pr view is off.
        if (CommonSet.mEnMenuViewPr == 0 || !CommonSet.ApplyDirectsToItems(barViewRf, CommonSet.mView_barViewRf)) {
            barViewRf.Visible = false;
            nBarHeight--;
        }

        // Length and area counters follow their keys in the geo-view directive string, and Mod
        // follows the model-side activation.
        if (CommonSet.mEnMenuViewPr > 0) {
            barViewGeo.Visible = true;
            itemCntLenght.Visible = (CommonSet.ApplyDirectsToItems("Fzior.length.", CommonSet.mView_barViewGeo, false));
            itemCntArea.Visible = (CommonSet.ApplyDirectsToItems("Fzior.area.", CommonSet.mView_barViewGeo, false));
            idViewMod.Visible = CommonSet.IsActiveModelSide();
        } else {
            barViewGeo.Visible = false;
            nBarHeight--;
        }

        // Preview needs non-demo mode and the preview command both enabled and registered as a
        // command.
        b = (!CommonSet.mDemoTest && CommonSet.mClsPreview.bEnable && CommonSet.mClsPreview.bIsCommand);
        idPrevOpen.Visible = b;
        barViewAdv.Visible = b;
        if (!b)
            nBarHeight -= 1;

        // Refresh Toolbars
        barZoom.RecalcLayout();
        barViste.RecalcLayout();
        barViewCst.RecalcLayout();
        barViewRf.RecalcLayout();
        barViewGeo.RecalcLayout();
        barViewAdv.RecalcLayout();

        // View is hidden once every counted bar has gone.
        cadView.Visible = (nBarHeight > 0);
        #endregion

        //======================
        //      NESTING
        //======================
        b = CommonSet.IsActiveNesting();
        // b holds the plain nesting activation, and the nest tab follows it.
        cadNesting.Visible = b;

        // The range 0 to 3 is set before Value, so bNest_Compute must lie within it.
        idNestLevel.Maximum = 3;
        idNestLevel.Minimum = 0;
        idNestLevel.Value = CommonSet.bNest_Compute;

        // WSC and CRM use the activation check with false, plus their save flags.
        idNestWSC.Visible = (CommonSet.IsActiveNesting(false) && CommonSet.bNest_SaveWsc);
        idNestCRM.Visible = (CommonSet.IsActiveNesting(false) && CommonSet.bNest_SaveReport);

        if (b) {
            // Only the FPR nesting type shows the type, isle, pair, grid, restart and up/down
            // controls, while Pause is always shown.
            b = (CommonSet.GetActiveTypeNest() == ClassSquare.TYPE_NEST.FPR);
            barNestTyp.Visible = b;
            barNestIsle.Visible = b;
            idNestPair.Visible = b;
            idNestGrid.Visible = b;
            idNestPause.Visible = true;
            idNestRestart.Visible = b;
            barNestUpD.Visible = b;
            UpdateNestChart();

            if (!b) {
                // Any other type forces compute level 3 in CommonSet, mirrors it to the control,
                // and shows the level bar instead.
                CommonSet.bNest_Compute = 3;
                idNestLevel.Value = CommonSet.bNest_Compute;
            }
            barNestLevel.Visible = !b;

            b = (CommonSet.IsActiveLabelNesting() ? true : false);
            // The print bar appears if label nesting or report saving is active. The report button
            // and the two print buttons then follow their own flag.
            if (!(b || CommonSet.bNest_SaveReport)) {
                barNestPrint.Visible = false;
            } else {
                barNestPrint.Visible = true;
                idNestReport.Visible = CommonSet.bNest_SaveReport;
                idNestPrintOne.Visible = b;
                idNestPrintSheet.Visible = b;
            }
        } else {
            barNestPrint.Visible = false;
        }

        //======================
        //      HELP
        //======================
        b = !CommonSet.mEnOFFLine;
        // Each help entry needs online mode, the matching feature active, and its help file
        // present on disk.
        idHelpModella.Visible = (b && (CommonSet.IsActiveModel(false) || CommonSet.IsActiveModelGeo() || CommonSet.IsActiveGeoCurve(false) || CommonSet.IsActiveGeoSurf(false))   && File.Exists(CommonSet.sz_LanleRioMdHelp)); // aiuto Modella
        idHelpNesting.Visible = (b && (CommonSet.IsActiveNesting()) && File.Exists(CommonSet.sz_LanleRioNtHelp)); // aiuto Nesting
        // Nesting help starts a new group only when Modella help is hidden, so the separator is
        // never doubled.
        idHelpNesting.BeginGroup = (!idHelpModella.Visible);

        //=========================
        // SNAP SIDE
        //=========================
        qidSnapSide.Visible = false;
        // Snap side is hidden, unchecked and disabled on every call.
        qidSnapSide.Checked = false;
        qidSnapSide.Enabled = false;

        // View is hidden and disabled at essential level or offline, and always left unchecked.
        qidView.Visible = (CommonSet.IsLevelEssential() || CommonSet.mEnOFFLine ? false : true);
        qidView.Enabled = (CommonSet.IsLevelEssential() || CommonSet.mEnOFFLine ? false : true);
        qidView.Checked = false;
        qidFinder.Visible = (CommonSet.mEnSnapSide > 0 && CommonSet.IsLevelProfessional() && !CommonSet.mEnOFFLine);

        // Slave is shown when this is not the master CAD instance.
        qidSlave.Visible = !CommonSet.MasterInstanceCAD();

        //========================
        // Lista Lingue
        //========================
        //========================
        qidLng.Visible = CommonSet.mStandAlone;
        // The language menu is visible in stand-alone mode and usable only when a language object
        // exists.
        qidLng.Enabled = (CommonSet.mStandAlone && CommonSet.mCadLng != null);
        if (CommonSet.mCadSystem != null && CommonSet.mCadLng != null) {
            // Carico le lingue in un Array
            //================================
            string szLngFrm = "";
            string szLngTmp = "";
            CultureInfo ci = null;
            string szLang = CommonSet.mCadLng.GetLanguage();
            // szLngFrm receives the form of the current language produced by MatchLangWin.
            CadIni.MatchLangWin(szLang, ref szLngFrm);

            // szLngWin is searched as a '|'-delimited list of available resource languages.
            // Matches are removed from it, so what remains afterwards has no predefined menu item.
            string szLngWin = CommonSet.mCadSystem.FindAllLanguages("LanleRio.resources");
            // The dynamic sub-menu of the fallback item is emptied so it is rebuilt on each call.
            qidLng.SubItems["QidLng_X000"].SubItems.Clear();
            b = false;
            bx = false;
            // Items whose Tag contains '*' are language entries, and the language code is the item
            // name from index 3 on. The Tag is then set to "#", while other items get "//" and are
            // hidden.
            foreach (ButtonItem itm in qidLng.SubItems) {
                itm.Checked = false;
                if (CadType.CastStFromObj(itm.Tag).IndexOf('*') >= 0) {
                    itm.Tag = "#";
                    szLngTmp = itm.Name.Substring(3);
                    // nHeight holds the match position. Remove drops the '|' and the code there.
                    // For example, in "|AAA|BBB|", "|BBB|" is found at 4 and Remove(4, 4) leaves
                    // "|AAA|".
                    if ((nHeight = (short)szLngWin.IndexOf("|" + szLngTmp + "|", System.StringComparison.InvariantCultureIgnoreCase)) >= 0) {
                        itm.Visible = true;
                        szLngWin = szLngWin.Remove(nHeight, 1 + szLngTmp.Length);
                    } else {
                        itm.Visible = false;
                    }
                    // The first item matching the current language is shown and checked even if no
                    // resource was found for it. The ribbon caption takes the first two characters
                    // of its text.
                    if (!b && string.Compare(szLngTmp, szLang, System.StringComparison.InvariantCultureIgnoreCase) == 0) {
                        itm.Visible = true;
                        itm.Checked = true;
                        b = true;
                        qidLng.Text = itm.Text.Substring(0, 2);
                    }
                } else {
                    itm.Tag = "//";
                    itm.Visible = false;
                }
            }

            // When no predefined item matched, the fallback item shows the current language
            // instead. bx marks that the fallback is in use.
            if (!b) {
                //--- utilizzo linguaggio guida
                ButtonItem idLng = (ButtonItem)qidLng.SubItems["QidLng_X000"];
                idLng.Text = szLngFrm + "-Dialog";
                if (CadIni.MatchLangWin(CommonSet.mCadLng.GetLanguage(), ref ci))
                    idLng.Text = idLng.Text + ci.NativeName;
                else
                    idLng.Text = idLng.Text + " *****-Did not find the language on the displays-";
                idLng.Visible = true;
                idLng.Checked = true;
                qidLng.Text = szLngFrm;
                b = true;
                bx = true;
            }
            if (b) {
                qidLng.Visible = true;
                // Each remaining resource language that MatchLangWin resolves becomes a button
                // under the fallback item. szLngTmp now collects three-letter Windows names so two
                // codes mapping to the same culture add only one button, and nType counts the
                // buttons added.
                if (qidLng.Enabled && !string.IsNullOrEmpty(szLngWin)) {
                    nType = 0;
                    szLngTmp = "|";
                    foreach (string st in szLngWin.Split(new[]{'|'}, System.StringSplitOptions.RemoveEmptyEntries)) {
                        if (!CadIni.MatchLangWin(st, ref ci))
                            continue;
                        szLang = ci.ThreeLetterWindowsLanguageName.ToUpperInvariant();
                        if (szLngTmp.IndexOf("|" + szLang + "|") < 0) {
                            szLngTmp = szLngTmp + szLang + "|";
                            szLngFrm = ci.TwoLetterISOLanguageName.ToUpperInvariant();
                            ButtonItem idLng = new ButtonItem("Button33" + st.ToUpperInvariant());
                            idLng.Text = szLngFrm + "-Dialog" + ci.NativeName;
                            idLng.Tag = szLngFrm;
                            qidLng.SubItems["QidLng_X000"].SubItems.Add(idLng);
                            nType = (short)(nType + 1);
                        }
                    }
                    // && binds tighter than ||. The fallback item is shown when more than one
                    // button was added, or at least one was added while it is not already serving
                    // as the current-language fallback.
                    if (nType > 1 || nType > 0 && !bx)
                        qidLng.SubItems["QidLng_X000"].Visible = true;
                }
            }
        }
        // Sub-items open only when the language menu is enabled.
        qidLng.ShowSubItems = qidLng.Enabled;

        // Only during window load is the ribbon height fixed to the tallest visible panel. Only
        // one of Works or WorksO is considered, the current menu height is kept as a minimum, and
        // AutoSize is turned off so the height stays.
        if (bAppLoad) {
            nHeight = (short)Math.Max(cadEdit.Panel.Size.Height, cadApplica.Panel.Size.Height);
            nHeight = (short)Math.Max(nHeight, cadTools.Panel.Size.Height);
            nHeight = (short)Math.Max(nHeight, cadView.Panel.Size.Height);
            if (cadWorks.Visible) {
                nHeight = (short)Math.Max(nHeight, cadWorks.Panel.Size.Height);
            } else if (cadWorksO.Visible) {
                nHeight = (short)Math.Max(nHeight, cadWorksO.Panel.Size.Height);
            }
            if (cadNesting.Visible) {
                nHeight = (short)Math.Max(nHeight, cadNesting.Panel.Size.Height);
            }
            nHeight = (short)Math.Max(menuMain.Size.Height, nHeight);

            menuMain.AutoSize = false;
            menuMain.Size = new Size(menuMain.Size.Width, nHeight);
        }

        // The Edit tab is checked again after all changes so it is the selected panel.
        cadEdit.Checked = true;

        // ResumeLayout(false) skips an immediate layout pass, and Refresh repaints the ribbon with
        // the new visibility.
        menuMain.ResumeLayout(false);
        menuMain.Refresh();
    }
}
}
