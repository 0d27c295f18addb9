/*
 * Handles the browse button of one parameter in the work-data grid. It refuses re-entrant or
 * invalid calls, positions the shared work model on the parameter, builds a caption from the
 * parameter name, and may redirect piece parameters to the face-list case. It then dispatches on
 * the parameter id to a picker: list forms, a geometry form, point acquisition in the main view, a
 * program-file dialog, a font or glyph list, a five-field form, or tool selection. The pick
 * returns through sDataOut, or Cancel is set, while companion parameters are written directly
 * through cadWork. IsInEvent and CommonSet.m_isInCommand are set around the dispatch and reset
 * when it ends.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.IO;
using System.Security;

using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadViewTecno.v2;

namespace RalneVo.TaltaNo
{
    using IntStr = String;
    /// <summary>
    /// Classe di gestione form per UserControl dati disegno
    /// </summary>
    public partial class ctrlData: UserControl
    {
        /// <summary>
        /// sDataIn is the parameter's current text and IdParametro its id. The pick is returned in
        /// sDataOut, and Cancel is set when nothing is chosen or a precondition fails. AutoConfirm
        /// is raised only by point acquisition and tool selection. nBtn equal to 1 only disables
        /// the redirect to the face list.
        /// </summary>
        private void CadWork_BrowseSpec(string sDataIn, int IdParametro, int nBtn, ref string sDataOut, ref bool Cancel, ref bool AutoConfirm)
        {
            // While a non-zero mode is active and mLocWork is set, browsing is refused before any
            // state is touched.
            if (mActualMode > 0 && mLocWork)
            {
                Cancel = true; return;
            }
            // The checks short-circuit, so SetParameter runs only when the earlier ones pass. Its
            // success leaves mCadWork positioned on this parameter, and the reads of
            // NomeParameter, DescrAuxParameter and FormatParameter below depend on that. IsInEvent
            // rejects a second browse raised while this one is still showing a modal form.
            if (IsInEvent || IdParametro == 0 || !CommonSet.IsValidWork(Codice) || !CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, IdParametro))
            {
                Cancel = true; return;
            }

            // Set only after the guards pass, so the early returns above leave it untouched.
            IsInEvent = true;
            // Defaults to false; only the point-acquisition and tool-selection paths may raise it.
            AutoConfirm = false;

            string stmp = String.Empty;
            string sradd = String.Empty; string sFormat = String.Empty; string srvet = String.Empty;
            // nInd, nGlyph, sradd, stmp and the nIdLnk_ variables take different roles in each
            // case, so read each case's own assignments rather than the names.
            int nInd = 0, nGlyph = 0, nIdCad = 0;
            int nIdLnk_Ext = 0; int nIdLnk_Int = 0;  int nIdLnk_Mir = 0; 
            int nIdLnk_Tmp = 0; int nIdLnk_Ver = 0; int nIdLnk_Tmp2 = 0; 
            short nSide = 0; short nSideAux = 0;
            bool bOK = false;
            Form frmAct = null; int nWf = 0; int nHf = 0; string[] arrSplitted = null;

            // nGlyph first holds the message id found from the parameter name. sFormat is built
            // from it and is the caption of every form and message box here, so later reuse of
            // nGlyph does not change the caption.
            nGlyph = CommonSet.WorkIdMess(CommonSet.mCadWork.NomeParameter);
            sFormat = CommonSet.LeggiMessaggio(nGlyph, CommonSet.mCadWork.NomeParameter);
            // _IdParametro selects the switch case and may be redirected below. IdParametro keeps
            // the real parameter id, used for highlighting, for the final result and for matching
            // companion fields.
            int _IdParametro = IdParametro;

            stmp = CommonSet.mCadWork.DescrAuxParameter.ToLowerInvariant();
            // The redirect to the face list happens only when all of these hold: an enum-formatted
            // parameter, mode 0, a loaded piece, a tylPezzo work, and a button other than 1.
            if (CommonSet.mCadWork.FormatParameter == enEdiVariable.edEnum && mActualMode == 0 &&
                CommonSet.mCadPiece != null && CommonSet.mCadPiece.IsPiece && CommonSet.mCadWork.Tipo == enTipoLav.tylPezzo && nBtn != 1)
            {
                switch (IdParametro)
                {
                    // Under these conditions the two setup parameters always redirect, so their
                    // own case below is reached only when this block does not apply.
                    case (int)SpecBrowseBIDX.IDX_SETUPA_M:
                    case (int)SpecBrowseBIDX.IDX_SETUPB_M:
                        _IdParametro = (int)SpecBrowseBIDX.IDX_FACCE; break;
                    default:
                        // Other ids in the ID_PMIN..ID_PMINLATO range redirect only when their
                        // auxiliary description carries a positive FMT_CAD_BASE field, read into
                        // nGlyph.
                        if (CommonSet.IsInRange(IdParametro, (int)ParamCadPieceRange.ID_PMIN, (int)ParamCadPieceRange.ID_PMINLATO, true, true) && !String.IsNullOrEmpty(stmp))
                        {
                            CadStr.SbufToOneField(stmp, Const.FMT_CAD_BASE, CommonSet.SEP_GRP, ref nGlyph);
                            if (nGlyph > 0)
                                _IdParametro = (int)SpecBrowseBIDX.IDX_FACCE;
                        }
                        break;
                }
            }

            // The previous command flag is kept and put back after the switch, so the flag's outer
            // value survives this handler.
            bool bCM = CommonSet.m_isInCommand;
            CommonSet.m_isInCommand = true;

            // ad is initialized here and again before the parameter lookups of the XY acquisition.
            // vpr.nID is set for each lookup.
            PieceAddressLav ad = default(PieceAddressLav); ad.Initialize(); PieceOnePar vpr = default(PieceOnePar); vpr.Initialize();

            switch (_IdParametro)
            {
                case (int)SpecBrowseBIDX.IDX_MACRO:
                    // The default-message state for nIdMessCstaux is switched off while the list
                    // is open and switched back on afterwards, on both the OK and cancel paths.
                    CommonSet.mCadLng.StateUseDefault(CommonSet.nIdMessCstaux, false);
                    // The parameter stays highlighted in the grid while its form is open, and each
                    // case turns the highlight off after disposing its form.
                    cadWork.SetHighLightParameter(IdParametro, true);

                    // The current value, as an integer, is handed to the list and also feeds the
                    // range test of the second flag.
                    nInd = CadType.CastToInt(sDataIn, 1, 1);
                    frmAct = new frmSetList();
                    frmAct.Text = sFormat;
                    // The list gets three flags. The first is whether nIdMessCstaux is positive.
                    // The second is whether the current id is in 501..1000 as IsInRange tests it,
                    // the account check passes, or the program type is the macro type. The third
                    // is whether the password level reaches CadPezzo.MinLevelMacro.
                    frmAct.Location = AdjustLocation(frmAct.Bounds);
                    (frmAct as frmSetList).SistemaLista(CommonSet.nIdMessCstaux > 0 ? true : false, CommonSet.IsInRange(nInd, 501, 1000)||CommonSet.IsAccountPrinefen(false) ||
                        CommonSet.mPrgTipo == CAD_PIECETYPE.pietypePRINEFENMacro, CommonSet.CurrentPasswordLevel >= CadPezzo.MinLevelMacro, nInd);
                    if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The chosen id is returned as decimal text.
                        nInd = (frmAct as frmSetList).IdSel;
                        sDataOut = nInd.ToString();
                    }
                    else
                        Cancel = true;
                    // Errors while disposing are swallowed, so the highlight and message state
                    // below are restored in every case.
                    try { frmAct.Dispose(); frmAct = null; }
                    catch { }
                    cadWork.SetHighLightParameter(IdParametro, false);
                    CommonSet.mCadLng.StateUseDefault(CommonSet.nIdMessCstaux, true);
                    break;
                case (int)SpecBrowseBIDX.IDX_SETUPA_M:
                case (int)SpecBrowseBIDX.IDX_SETUPB_M:
                    // SETUPB_M lists mSetupWorks, and SETUPA_M lists mPointWorks.
                    stmp = IdParametro == (int)SpecBrowseBIDX.IDX_SETUPB_M ? CommonSet.mSetupWorks : CommonSet.mPointWorks;
                    // An empty list cancels only when the parameter is not enum-formatted. This
                    // break comes before any highlight is set, so there is nothing to undo.
                    if (CommonSet.mCadWork.FormatParameter != enEdiVariable.edEnum && String.IsNullOrEmpty(stmp))
                    {
                        Cancel = true; break;
                    }
                    cadWork.SetHighLightParameter(IdParametro, true);
                    frmAct = new frmPropList();
                    frmAct.Text = sFormat;
                    frmAct.Location = AdjustLocation(frmAct.Bounds);
                    (frmAct as frmPropList).SistemaForm((int)SpecFldType.OnlyProp, sDataIn, stmp);
                    // On OK the selected number is returned, not the entry text.
                    if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        sDataOut = (frmAct as frmPropList).NumSel.ToString();
                    else
                        Cancel = true;
                    try { frmAct.Dispose(); frmAct = null; }
                    catch { }
                    cadWork.SetHighLightParameter(IdParametro, false);
                    break;
                case (int)SpecBrowseBIDX.IDX_DECENTRATURA:
                    // Valid only in mode 0, on a loaded piece, for the TaskAngoloVar work.
                    if (mActualMode > 0 || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || Codice != (int)IdTask.TaskAngoloVar)
                    {
                        Cancel = true; break;
                    }

                    nInd = CadType.CastToInt(sDataIn);
                    nIdLnk_Ext = CadType.CastToInt(cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_LATO)); //mirroring direction
                    // Any LATO value other than 0 or 1 falls back to 0; for example, a stored 2 or
                    // -1 becomes 0.
                    if (nIdLnk_Ext < 0 || nIdLnk_Ext > 1)
                        nIdLnk_Ext = 0;

                    // Both the browsed field and LATO are highlighted, because the form edits
                    // both.
                    cadWork.SetHighLightParameter(IdParametro, true);
                    cadWork.SetHighLightParameter((int)SpecBrowseBIDX.IDX_LATO, true);

                    frmAct = new frmGeoAdd();
                    frmAct.Text = sFormat;
                    // A manual start position lets the Location computed next take effect.
                    frmAct.StartPosition = FormStartPosition.Manual;
                    frmAct.Location = AdjustLocation(frmAct.Bounds);
                    (frmAct as frmGeoAdd).SistemaForm((short)nIdLnk_Ext, (short)nInd);
                    if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // QuadXY is returned as this parameter's value, and DirX is written
                        // straight into LATO, so the two fields change together.
                        sDataOut = ((frmAct as frmGeoAdd).QuadXY).ToString();
                        nIdLnk_Ext = (frmAct as frmGeoAdd).DirX;
                        cadWork.SetDataParameter((int)SpecBrowseBIDX.IDX_LATO, nIdLnk_Ext.ToString());
                    }
                    else
                        Cancel = true;
                    try { frmAct.Dispose(); frmAct = null; }
                    catch { }
                    cadWork.SetHighLightParameter(IdParametro, false);
                    cadWork.SetHighLightParameter((int)SpecBrowseBIDX.IDX_LATO, false);
                    break;
                case (int)SpecBrowseBIDX.IDX_FACCE:
                    // Failing these checks sets Cancel without breaking, so control still reaches
                    // the message box below.
                    if (mActualMode > 0 || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece || CommonSet.mCadWork.Tipo != enTipoLav.tylPezzo)
                    {
                        Cancel = true;
                    }
                    // && binds tighter than ||. The list is refused when no free face is
                    // available, or when the current line has numProg 1 and either no insertion is
                    // in progress or insertion mode is 1.
                    if (CommonSet.nLavActFace_Free == 0 || (!mbInInsertLav && CommonSet.stcActualLine.numProg == 1 || mbInInsertLav && CommonSet.stcActualLine.numProg == 1 && CommonSet.mInsertMode == 1))
                    {
                        Cancel = true;
                    }

                    stmp = String.Empty;
                    if (!Cancel)
                    {
                        // nSide stays -2 when IsFaceSIDE0 is off, and becomes -1 when the stored
                        // property has no side prefix. Either way the value is passed to
                        // GetNamesLav.
                        nSide = -2; sradd = String.Empty;
                        if (CommonSet.IsFaceSIDE0)
                        {
                            sradd = cadWork.GetDataProperty('F');  //preventivamente retrieve storicizzato
                            if (!String.IsNullOrEmpty(sradd))
                            {
                                sradd = sradd.ToLowerInvariant();
                                nSideAux = 0;
                                // A property equal to attrStrFind asks for an automatic side.
                                // nSide starts at 100, and GetSideAuto must raise it above 100 or
                                // the browse is cancelled.
                                if (String.Compare(sradd, CommonSet.attrStrFind, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    nSide = 100;
                                    // The first argument is 0 while inserting in insert mode 0 and
                                    // 1 otherwise. The other GetSideAuto and GetNamesLav calls use
                                    // the same rule.
                                    CommonSet.mCadPiece.GetSideAuto((short)(mbInInsertLav && CommonSet.mInsertMode == 0 ? 0 : 1), "", ref nSide, ref nSideAux);
                                    if (nSide <= 100)
                                        Cancel = true;
                                    sradd = String.Empty;
                                }
                                else
                                {
                                    nIdLnk_Ext = 0;
                                    // IndexOf must be above 0, so a colon in first position is
                                    // treated like no colon. For a property such as 3:abc, the
                                    // text before the colon gives 3. A value not above SIDEF is
                                    // mapped through GetSideRealName, and the final side must be
                                    // positive.
                                    if (sradd.IndexOf(':') > 0)
                                    {
                                        nIdLnk_Ext = sradd.IndexOf(':'); sradd = sradd.Substring(0, nIdLnk_Ext);
                                        nIdLnk_Ext = (Int16)CadType.CastToInt(sradd);
                                        if (nIdLnk_Ext <= (int)enAngSpecCommon.SIDEF)
                                            nIdLnk_Ext = CommonSet.mCadPiece.GetSideRealName((short)nIdLnk_Ext);
                                        if (nIdLnk_Ext > 0)
                                            nSide = (Int16)nIdLnk_Ext;
                                        else
                                            Cancel = true;
                                        sradd = String.Empty;
                                    }
                                    else
                                        nSide = -1;
                                }
                            }
                        }

                        // This break leaves the whole switch, so failures found in this block
                        // cancel without the message box shown further down.
                        if (Cancel)
                            break;
                        stmp = String.Empty;
                        // stmp receives the list text. The lowercased property is passed as filter
                        // only when it had no colon, because the other branches empty sradd.
                        CommonSet.mCadPiece.GetNamesLav((short)(mbInInsertLav && CommonSet.mInsertMode == 0 ? 0 : 1), (int)enInsMode.in2D, -1, nSide, sradd, ref stmp, 0, 0);
                        if (String.IsNullOrEmpty(stmp))
                            Cancel = true;
                    }

                    // The message text depends on IsFaceSIDE0; the caption is the parameter's own.
                    if (Cancel)
                    {
                        nIdLnk_Ext = CommonSet.IsFaceSIDE0 ? (int)MessEvent.DW_NO_FACCE_SIDE0 : (int)MessEvent.DW_NO_FACCE_SIDE;
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(nIdLnk_Ext), sFormat, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        cadWork.SetHighLightParameter(IdParametro, true);
                        frmAct = new frmSetList();
                        frmAct.Text = sFormat;
                        frmAct.Location = AdjustLocation(frmAct.Bounds);
                        // nWf takes the height and nHf half the width, so the form keeps its
                        // height at half width. For example, 400 wide and 300 high becomes 200
                        // wide and 300 high.
                        nWf = frmAct.Size.Height; nHf = frmAct.Size.Width / 2;
                        frmAct.Size = new System.Drawing.Size(nHf, nWf);
                        (frmAct as frmSetList).SistemaLista(stmp, true, true, true, false, sDataIn);
                        if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                        {
                            sDataOut = (frmAct as frmSetList).StringSel;
                            // The chosen text is cut to CadPezzo.MaxFormatStr characters.
                            if (sDataOut.Length > CadPezzo.MaxFormatStr)
                                sDataOut = sDataOut.Substring(0, CadPezzo.MaxFormatStr);
                        }
                        else
                            Cancel = true;
                        try { frmAct.Dispose(); frmAct = null; }
                        catch { }
                        cadWork.SetHighLightParameter(IdParametro, false);
                    }

                    break;

                default:
                    // Parameters here are handled by their rules. A RUL_SPEC tag or the parameter
                    // id can pick point acquisition (edLato) or angle acquisition (edClock).
                    // Otherwise the auxiliary description picks a file, font, five-field or tool
                    // picker.
                    nInd = 0; sradd = String.Empty;
                    stmp = CommonSet.mCadWork.RulesParameter.ToLowerInvariant();
                    if (!String.IsNullOrEmpty(stmp))
                        CadStr.SbufToOneField(stmp, Const.RUL_SPEC, CommonSet.SEP_GRP, ref sradd);
                    // A tag beginning with attrStrLato or attrStrLdk makes any parameter a
                    // coordinate shortcut, whatever its id.
                    if (!String.IsNullOrEmpty(sradd) && (sradd.StartsWith(CommonSet.attrStrLato) || sradd.StartsWith(CommonSet.attrStrLdk)))
                        nInd = (int)enTypeShortcut.edLato;
                    else
                    {
                        // Without such a tag, fixed ids become coordinate shortcuts. XINI/YINI do
                        // so except for tylPezzo and tylMacro works, EXTINTER/INTINTER always do,
                        // and STARTXINT/STARTYINT only for tylTaglio and tylAss works.
                        switch (IdParametro)
                        {
                            case (int)SpecBrowseBIDX.IDX_XINI:
                            case (int)SpecBrowseBIDX.IDX_YINI:
                                if (CommonSet.mCadWork.Tipo != enTipoLav.tylPezzo && CommonSet.mCadWork.Tipo != enTipoLav.tylMacro) nInd = (int)enTypeShortcut.edLato;
                                break;
                            case (int)SpecBrowseBIDX.IDX_EXTINTER:
                            case (int)SpecBrowseBIDX.IDX_INTINTER:
                                nInd = (int)enTypeShortcut.edLato;
                                break;
                            case (int)SpecBrowseBIDX.IDX_STARTXINT:
                            case (int)SpecBrowseBIDX.IDX_STARTYINT:
                                if (CommonSet.mCadWork.Tipo == enTipoLav.tylTaglio || CommonSet.mCadWork.Tipo == enTipoLav.tylAss)
                                    nInd = (int)enTypeShortcut.edLato;
                                break;
                        }
                        // The clock tag is considered only when no coordinate shortcut was chosen.
                        if (nInd == 0 && !String.IsNullOrEmpty(sradd) && sradd.StartsWith(CommonSet.attrStrClk))
                            nInd = (int)enTypeShortcut.edClock;
                    }

                    if (nInd != 0)
                    {
                        // Acquisition needs mode 0, a level that is not essential, a loaded piece,
                        // mouse entry enabled and an active view.
                        if (mActualMode > 0 || CommonSet.IsLevelEssential(true) || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece ||
                            !CommonSet.mbLavEntryMouse || !CommonSet.mViewActive)
                        {
                            Cancel = true; break;
                        }

                        string srSel = string.Empty, srfld = string.Empty, sghf = string.Empty;
                        int nIdLat = 0, nIdGhi = 0, nIdQ = 0, nFld = 0, nIdx = 0; Boolean bShortcutAng = false;

                        if (nInd == (int)enTypeShortcut.edClock)
                        {
                            // Clock acquisition only applies to TaskRolleggDm works. Setting both
                            // link ids to the parameter selects the angle branch further down.
                            if (CommonSet.mCadWork.Codice != (int)IdTask.TaskRolleggDm)
                            {
                                Cancel = true; break;
                            }
                            nIdLnk_Tmp = nIdLnk_Mir = _IdParametro;
                        }
                        else if (String.IsNullOrEmpty(sradd))
                        {
                            // Without a tag, the pair comes from the id. XINI, EXTINTER and
                            // STARTXINT are the first field (nFld 0), and all others the second.
                            switch (IdParametro)
                            {
                                case (int)SpecBrowseBIDX.IDX_XINI:
                                case (int)SpecBrowseBIDX.IDX_EXTINTER:
                                case (int)SpecBrowseBIDX.IDX_STARTXINT: nFld = 0; break;
                                default: nFld = 1; break;
                            }

                            // XINI/YINI with END_TXT is the default triple; the two other pairs
                            // bring their own third field.
                            nIdLnk_Tmp = (int)SpecBrowseBIDX.IDX_XINI; nIdLnk_Mir = (int)SpecBrowseBIDX.IDX_YINI; nIdQ = (int)SpecBrowseBIDX.IDX_END_TXT;
                            if (IdParametro == (int)SpecBrowseBIDX.IDX_EXTINTER || IdParametro == (int)SpecBrowseBIDX.IDX_INTINTER)
                            {
                                nIdLnk_Tmp = (int)SpecBrowseBIDX.IDX_EXTINTER; nIdLnk_Mir = (int)SpecBrowseBIDX.IDX_INTINTER; nIdQ = (int)SpecBrowseBIDX.IDX_END_TIN;
                            }
                            else if (IdParametro == (int)SpecBrowseBIDX.IDX_STARTXINT || IdParametro == (int)SpecBrowseBIDX.IDX_STARTYINT)
                            {
                                nIdLnk_Tmp = (int)SpecBrowseBIDX.IDX_STARTXINT; nIdLnk_Mir = (int)SpecBrowseBIDX.IDX_STARTYINT; nIdQ = (int)SpecBrowseBIDX.IDX_END_TSI;
                            }
                            // nInd now holds the partner field's id. For XINI, nFld is 0 and the
                            // partner checked is YINI. If YINI cannot be positioned or is not
                            // editable, nIdLnk_Mir becomes 0 and acquisition fills X only.
                            nInd = nFld == 0 ? nIdLnk_Mir : nIdLnk_Tmp;

                            if (!CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nInd) || CommonSet.mCadWork.ViewParameter != enViewMode.vwEditable)
                            {
                                if (nFld == 0) nIdLnk_Mir = 0; else nIdLnk_Tmp = 0;
                            }
                            // The third field is dropped in the same way when it is missing or not
                            // editable.
                            if (!CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nIdQ) || CommonSet.mCadWork.ViewParameter != enViewMode.vwEditable)
                                nIdQ = 0;
                        }
                        else
                        {
                            nIdLnk_Ext = 0;
                            // The number after the tag is read from the text after its first
                            // character. If that text itself starts with attrStrClk, the number
                            // starts one character later and the shortcut becomes an angle
                            // shortcut.
                            if (sradd.Length > 1)
                            {
                                if (sradd.Substring(1).StartsWith(CommonSet.attrStrClk))
                                {
                                    nIdLnk_Ext = CadType.CastToInt(sradd.Substring(2)); bShortcutAng = true;
                                }
                                else
                                    nIdLnk_Ext = CadType.CastToInt(sradd.Substring(1));
                            }

                            // nFld 0 means this parameter holds the attrStrLato side, so its
                            // partner is searched under attrStrLdk; the reverse holds for nFld 1.
                            nFld = sradd.StartsWith(CommonSet.attrStrLato) ? 0 : 1;
                            nGlyph = -1;
                            stmp = (nFld == 0 ? CommonSet.attrStrLdk : CommonSet.attrStrLato) + nIdLnk_Ext.ToString();
                            // The partner tag keeps the clock marker and the number. For example,
                            // with number 2 and nFld 0 the tag searched is attrStrLdk followed by
                            // 2, or attrStrLdk, attrStrClk and 2 for an angle shortcut. A number
                            // of 0 adds no digits.
                            stmp = (nFld == 0 ? CommonSet.attrStrLdk : CommonSet.attrStrLato) + (bShortcutAng ? CommonSet.attrStrClk : String.Empty) +
                                (nIdLnk_Ext > 0 ? nIdLnk_Ext.ToString() : String.Empty);

                            // nGlyph takes the number only when the matched partner is editable.
                            // Otherwise it stays -1, the equality test below fails, and the
                            // partner slot is left at 0.
                            if ((nIdLat = CommonSet.mCadWork.SetParameterMatchRules(enEdiPosition.edLineFirst, Const.RUL_SPEC, stmp, ref sradd)) > 0)
                            {
                                if (CommonSet.mCadWork.ViewParameter == enViewMode.vwEditable)
                                    nGlyph = nIdLnk_Ext;
                            }

                            // This parameter fills its own slot, and the matched partner fills the
                            // other.
                            if (nFld == 0)
                            {
                                nIdLnk_Tmp = _IdParametro;
                                if (nIdLnk_Ext == nGlyph)
                                    nIdLnk_Mir = nIdLat;
                            }
                            else
                            {
                                nIdLnk_Mir = _IdParametro;
                                if (nIdLnk_Ext == nGlyph)
                                    nIdLnk_Tmp = nIdLat;
                            }

                            // The third field is the parameter tagged attrStrQuota with the same
                            // number, used only if editable.
                            stmp = CommonSet.attrStrQuota + (nIdLnk_Ext > 0 ? nIdLnk_Ext.ToString() : String.Empty);
                            if ((nIdGhi = CommonSet.mCadWork.SetParameterMatchRules(enEdiPosition.edLineFirst, Const.RUL_SPEC, stmp, ref sradd)) > 0)
                            {
                                if (CommonSet.mCadWork.ViewParameter == enViewMode.vwEditable) nIdQ = nIdGhi;
                            }
                        }

                        bool bFaceSel = false;
                        // With IsFaceSIDE0 a face must be resolved before acquisition. The result
                        // is stored in mFaceF0_View, and bFaceSel is passed to the acquisition
                        // call.
                        if (CommonSet.IsFaceSIDE0)
                        {
                            nSideAux = 0;
                            nSide = -1;
                            // LeggiPropertySide returns a side name and sets nSide. 100 asks for
                            // an automatic choice; a negative side with a name asks for that name
                            // to be resolved.
                            string sSide = LeggiPropertySide(ref nSide);
                            if (nSide <= 0 && String.IsNullOrEmpty(sSide))
                            {
                                Cancel = true; break;
                            }
                            // Automatic or named sides are resolved by GetSideAuto, which must
                            // return a side above 100 with no auxiliary side, or the browse is
                            // cancelled.
                            if (nSide == 100)
                            {
                                CommonSet.mCadPiece.GetSideAuto((short)(mbInInsertLav && CommonSet.mInsertMode == 0 ? 0 : 1), "", ref nSide, ref nSideAux);
                                if (nSide <= 100 || nSideAux > 0)
                                {
                                    Cancel = true; break;
                                }
                            }
                            else if (nSide < 0 && !String.IsNullOrEmpty(sSide))
                            {
                                CommonSet.mCadPiece.GetSideAuto((short)(mbInInsertLav && CommonSet.mInsertMode == 0 ? 0 : 1), sSide, ref nSide, ref nSideAux);
                                if (nSide <= 100 || nSideAux > 0)
                                {
                                    Cancel = true; break;
                                }
                            }
                            else if (nSide <= 0)
                            {
                                // A non-positive side with no name to resolve cancels.
                                Cancel = true; break;
                            }
                            CommonSet.mFaceF0_View = nSide;
                            bFaceSel = true;
                        }

                        // Equal link ids mean angle acquisition: the clock case sets them equal,
                        // and srSel selects the angle form.
                        if (nIdLnk_Tmp > 0 && nIdLnk_Mir == nIdLnk_Tmp)
                        {
                            srSel = CommonSet.strFormAng;
                            cadWork.SetHighLightParameter(nIdLnk_Tmp, true);
                            // For TaskRolleggDm, rows 1 and 2 of mquoteBuildXY hold the start and
                            // end points in columns 0 and 1. The flag at m_idAdd marks which row
                            // the browsed angle belongs to, and each row's angle sits at
                            // m_idAdd+1. Row 0 gets flag 0 and receives the active angle.
                            if (CommonSet.mCadWork.Codice == (int)IdTask.TaskRolleggDm)
                            {
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = 0d;
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd + 1] = 0d;
                                // The start defaults to actPini when editing or actPapp when
                                // inserting, and the end to actPapp. Numeric values in
                                // STARTXINT/STARTYINT and XINI/YINI replace those defaults.
                                CommonSet.mquoteBuildXY[1, 0] = !mbInInsertLav ? CommonSet.actPini.x : CommonSet.actPapp.x;
                                CommonSet.mquoteBuildXY[1, 1] = !mbInInsertLav ? CommonSet.actPini.y : CommonSet.actPapp.y;
                                // ANGINI marks row 1 as the active point, and any other angle id
                                // marks row 2.
                                CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd] = nIdLnk_Tmp == (int)SpecBrowseBIDX.IDX_ANGINI ? 1 : 0;
                                CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd + 1] = !mbInInsertLav ? CommonSet.actSplIni : 0d;
                                CommonSet.mquoteBuildXY[2, 0] = CommonSet.actPapp.x;
                                CommonSet.mquoteBuildXY[2, 1] = CommonSet.actPapp.y;
                                CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd] = nIdLnk_Tmp == (int)SpecBrowseBIDX.IDX_ANGINI ? 0 : 1;
                                CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd + 1] = !mbInInsertLav ? CommonSet.actSplEnd : 0d;

                                stmp = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_STARTXINT);
                                sghf = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_STARTYINT);
                                if (!String.IsNullOrEmpty(stmp) && CadType.IsNumeric(stmp, false))
                                    CommonSet.mquoteBuildXY[1, 0] = CadType.CastToDbl(stmp, CommonSet.mquoteBuildXY[1, 0]);
                                if (!String.IsNullOrEmpty(sghf) && CadType.IsNumeric(sghf, false))
                                    CommonSet.mquoteBuildXY[1, 1] = CadType.CastToDbl(sghf, CommonSet.mquoteBuildXY[1, 1]);

                                stmp = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_XINI);
                                sghf = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_YINI);
                                if (!String.IsNullOrEmpty(stmp) && CadType.IsNumeric(stmp, false))
                                    CommonSet.mquoteBuildXY[2, 0] = CadType.CastToDbl(stmp, CommonSet.mquoteBuildXY[2, 0]);
                                if (!String.IsNullOrEmpty(sghf) && CadType.IsNumeric(sghf, false))
                                    CommonSet.mquoteBuildXY[2, 1] = CadType.CastToDbl(sghf, CommonSet.mquoteBuildXY[2, 1]);

                                double dAng = 0d;
                                // dAng is the absolute direction from start to end. When
                                // inserting, it is used for an angle field that is empty or not
                                // numeric.
                                CadGeo.GeoAngleTwoPnt(CAD_ANGLE.ANG_ASSOLUTO,
                                    new CAD_PNT2D(CommonSet.mquoteBuildXY[1, 0], CommonSet.mquoteBuildXY[1, 1]),
                                    new CAD_PNT2D(CommonSet.mquoteBuildXY[2, 0], CommonSet.mquoteBuildXY[2, 1]),
                                    ref dAng);

                                stmp = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_ANGINI);
                                sghf = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_ANGFIN);
                                CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd + 1] = CommonSet.CastToDouble(stmp, false, CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd + 1]);
                                if (!String.IsNullOrEmpty(stmp) && CadType.IsNumeric(stmp, false))
                                    CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd + 1] = CadType.CastToDbl(stmp, CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd + 1]);
                                else if (mbInInsertLav)
                                    CommonSet.mquoteBuildXY[1, CommonSet.m_idAdd + 1] = dAng;
                                if (!String.IsNullOrEmpty(sghf) && CadType.IsNumeric(sghf, false))
                                    CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd + 1] = CadType.CastToDbl(sghf, CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd + 1]);
                                else if (mbInInsertLav)
                                    CommonSet.mquoteBuildXY[2, CommonSet.m_idAdd + 1] = dAng;

                                // The lock point is the active row's point, and that row's angle
                                // is copied into row 0.
                                nIdx = nIdLnk_Tmp == (int)SpecBrowseBIDX.IDX_ANGINI ? 1 : 2;
                                CommonSet.mQuoteLockXY.PntSet(CommonSet.mquoteBuildXY[nIdx, 0], CommonSet.mquoteBuildXY[nIdx, 1]);
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd + 1] = CommonSet.mquoteBuildXY[nIdx, CommonSet.m_idAdd + 1];
                            }
                            else
                            {
                                // Other angle works lock on actPapp, set flag -1, and take the
                                // starting angle from the field's current value.
                                CommonSet.mQuoteLockXY = CommonSet.actPapp;
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = -1d;
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd + 1] = 0d;
                                stmp = cadWork.GetDataParameter(nIdLnk_Tmp);
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd + 1] = CommonSet.CastToDouble(stmp, false, CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd + 1]);
                            }
                        }
                        else
                        {
                            // srSel is built from strFormXY. strFormAddZ is added when a third
                            // field is linked. Then strFormAddXY is added when both coordinates
                            // are linked, attrStrLato when only the second is, or attrStrLdk when
                            // only the first is.
                            srSel = CommonSet.strFormXY;
                            if (nIdQ > 0)
                                srSel += CommonSet.strFormAddZ;
                            if (nIdLnk_Tmp > 0 && nIdLnk_Mir > 0)
                                srSel += CommonSet.strFormAddXY;
                            else if (nIdLnk_Tmp == 0)
                                srSel += CommonSet.attrStrLato;
                            else
                                srSel += CommonSet.attrStrLdk;

                            if (nIdLnk_Tmp > 0) cadWork.SetHighLightParameter(nIdLnk_Tmp, true);
                            if (nIdLnk_Mir > 0 && nIdLnk_Mir != nIdLnk_Tmp) cadWork.SetHighLightParameter(nIdLnk_Mir, true);
                            if (nIdQ > 0) cadWork.SetHighLightParameter(nIdQ, true);

                            // The lock point starts at actPapp. Insert mode 1 reads it from
                            // mInsert_Prev. Insert mode 0 on tylTaglio and tylAss works uses
                            // actPend, and editing with an angle shortcut on those works uses
                            // actPini.
                            CommonSet.mQuoteLockXY = CommonSet.actPapp;
                            // mquoteBuildXY[0, m_idAdd] becomes a bit mask of linked coordinates:
                            // 1 for X, 2 for Y, 4 for Z. With X and Y linked and no third field it
                            // ends at 3.
                            CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] = 0d;
                            CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd + 1] = 0d;
                            if (mbInInsertLav && CommonSet.mInsertMode == 1)
                                CadStr.SbufToPnt3d(CommonSet.mInsert_Prev, Const.P_XYZ, CommonSet.SEP_GRP, ref CommonSet.mQuoteLockXY);
                            else if (mbInInsertLav && CommonSet.mInsertMode == 0 && (CommonSet.mCadWork.Tipo == enTipoLav.tylTaglio || CommonSet.mCadWork.Tipo == enTipoLav.tylAss))
                                CommonSet.mQuoteLockXY = CommonSet.actPend;
                            else if (!mbInInsertLav && bShortcutAng && (CommonSet.mCadWork.Tipo == enTipoLav.tylTaglio || CommonSet.mCadWork.Tipo == enTipoLav.tylAss))
                                CommonSet.mQuoteLockXY = CommonSet.actPini;

                            stmp = cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_INCREM);
                            // nIdx is the IDX_INCREM value as an integer. When it is non-zero, or
                            // for an angle shortcut, the grid text is not used: an empty text is
                            // passed with the current coordinate as fallback.
                            nIdx = CommonSet.IntValue(CadType.CastToDbl(stmp, 0d));
                            ad.Initialize();
                            if (nIdLnk_Tmp > 0)
                            {
                                // When editing, a value stored for the line in the piece replaces
                                // the lock coordinate if GetParLav returns 0. The grid text, when
                                // used, then overrides it.
                                if (!mbInInsertLav)
                                {
                                    vpr.nID = nIdLnk_Tmp;
                                    if (CommonSet.mCadPiece.GetParLav(ad, ref vpr) == 0)
                                        CommonSet.mQuoteLockXY.x = vpr.numValue;
                                }
                                stmp = nIdx == 0 && !bShortcutAng ? cadWork.GetDataParameter(nIdLnk_Tmp) : String.Empty;
                                CommonSet.mQuoteLockXY.x = CommonSet.CastToDouble(stmp, true, CommonSet.mQuoteLockXY.x);
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] += 1d;
                            }
                            if (nIdLnk_Mir > 0)
                            {
                                if (!mbInInsertLav)
                                {
                                    vpr.nID = nIdLnk_Mir;
                                    if (CommonSet.mCadPiece.GetParLav(ad, ref vpr) == 0)
                                        CommonSet.mQuoteLockXY.y = vpr.numValue;
                                }
                                sghf = nIdx == 0 && !bShortcutAng ? cadWork.GetDataParameter(nIdLnk_Mir) : String.Empty;
                                CommonSet.mQuoteLockXY.y = CommonSet.CastToDouble(sghf, true, CommonSet.mQuoteLockXY.y);
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] += 2d;
                            }
                            if (nIdQ > 0)
                            {
                                if (!mbInInsertLav)
                                {
                                    vpr.nID = nIdQ;
                                    if (CommonSet.mCadPiece.GetParLav(ad, ref vpr) == 0)
                                        CommonSet.mQuoteLockXY.z = vpr.numValue;
                                }
                                srfld = nIdx == 0 && !bShortcutAng ? cadWork.GetDataParameter(nIdQ) : String.Empty;
                                CommonSet.mQuoteLockXY.z = CommonSet.CastToDouble(srfld, true, CommonSet.mQuoteLockXY.z);
                                CommonSet.mquoteBuildXY[0, CommonSet.m_idAdd] += 4d;
                            }
                        }

                        // Companion states are read before acquisition. A companion field is
                        // written afterwards only when its state is set.
                        bool bChkGra = nIdLnk_Tmp > 0 ? cadWork.GetStateParameter(nIdLnk_Tmp) : false;
                        bool bChkLat = nIdLnk_Mir > 0 ? cadWork.GetStateParameter(nIdLnk_Mir) : false;
                        bool bChkQ = nIdQ > 0 ? cadWork.GetStateParameter(nIdQ) : false;

                        // m_KeyTool is swapped for attrStrIni during acquisition and restored
                        // after it, whatever the outcome.
                        IntStr pSLnk_Tool = CommonSet.m_KeyTool; CommonSet.m_KeyTool = CommonSet.attrStrIni;
                        // XYZ learning is enabled when 3D learning is on, or when markers are
                        // enabled and some are present.
                        CommonSet.mbApprendiXYZ = CommonSet.mEnApprendi3D > 0 || (CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0);
                        CommonSet.InitializeForXYForm(true, false, true, false);
                        // On success the picked point comes back in sradd, and its P_X, P_Y and
                        // P_Z fields are split out.
                        if (CommonSet.MyFormMain.ApprendiOnCommand(true, 0, (short)0, srSel, CommonSet.strFormPost, false, true, bFaceSel, ref sradd))
                        {
                            CadStr.SbufToOneField(sradd, Const.P_X, CommonSet.SEP_GRP, ref stmp);
                            CadStr.SbufToOneField(sradd, Const.P_Y, CommonSet.SEP_GRP, ref sghf);
                            CadStr.SbufToOneField(sradd, Const.P_Z, CommonSet.SEP_GRP, ref srfld);

                            // sDataIn is the fallback result, kept when the needed coordinate is
                            // empty.
                            sDataOut = sDataIn;
                            if (nIdLnk_Tmp > 0 && nIdLnk_Mir == nIdLnk_Tmp)
                            {
                                // In angle mode the result is the absolute angle from the lock
                                // point to the picked point. The lock coordinate is passed as the
                                // fallback for each picked coordinate.
                                double dxa = 0;
                                CadGeo.GeoAngleTwoPnt(CAD_ANGLE.ANG_ASSOLUTO,
                                    new CAD_PNT2D(CommonSet.mQuoteLockXY.x, CommonSet.mQuoteLockXY.y),
                                    new CAD_PNT2D(CadType.CastToDbl(stmp, CommonSet.mQuoteLockXY.x), CadType.CastToDbl(sghf, CommonSet.mQuoteLockXY.y)),
                                    ref dxa);
                                stmp = CommonSet.FormattaQuota(dxa);
                                sDataOut = stmp;
                            }
                            else
                            {
                                // nFld decides which coordinate becomes this field's result; the
                                // other goes to the partner. With an angle shortcut, every written
                                // value is prefixed by attrStrLatoKo.
                                if (nFld == 0)
                                {
                                    if (!String.IsNullOrEmpty(stmp))
                                        sDataOut = bShortcutAng ? CommonSet.attrStrLatoKo + stmp : stmp;
                                    if (nIdLnk_Mir > 0 & bChkLat && !String.IsNullOrEmpty(sghf))
                                        cadWork.SetDataParameter(nIdLnk_Mir, bShortcutAng ? CommonSet.attrStrLatoKo + sghf : sghf);
                                }
                                else
                                {
                                    if (!String.IsNullOrEmpty(sghf))
                                        sDataOut = bShortcutAng ? CommonSet.attrStrLatoKo + sghf : sghf;
                                    if (nIdLnk_Tmp > 0 & bChkGra && !String.IsNullOrEmpty(stmp))
                                        cadWork.SetDataParameter(nIdLnk_Tmp, bShortcutAng ? CommonSet.attrStrLatoKo + stmp : stmp);
                                }
                                // The third coordinate is written to its field under the same
                                // state rule.
                                if (nIdQ > 0 & bChkQ && !String.IsNullOrEmpty(srfld))
                                    cadWork.SetDataParameter(nIdQ, bShortcutAng ? CommonSet.attrStrLatoKo + srfld : srfld);
                            }
                        }
                        else
                            Cancel = true;

                        CommonSet.m_KeyTool = pSLnk_Tool;
                        // On both success and cancel, the XY panel is closed and every highlight
                        // set above is removed.
                        CommonSet.ClosePanelXY(CommonSet.mResetSnap, false);
                        if (nIdLnk_Tmp > 0) cadWork.SetHighLightParameter(nIdLnk_Tmp, false);
                        if (nIdLnk_Mir > 0 && nIdLnk_Mir != nIdLnk_Tmp) cadWork.SetHighLightParameter(nIdLnk_Mir, false);
                        if (nIdQ > 0) cadWork.SetHighLightParameter(nIdQ, false);

                        // Holding Shift inverts mbLavEntryMouseAUTO. With the option on,
                        // AutoConfirm is set unless Shift is held; with it off, only when Shift is
                        // held. It never applies outside mode 0 or after a cancel.
                        nInd = (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift ? 1 : 0;
                        if (!Cancel && mActualMode == 0 && (CommonSet.mbLavEntryMouseAUTO && nInd == 0 || !CommonSet.mbLavEntryMouseAUTO && nInd > 0))
                            AutoConfirm = true;
                    }
                    else
                    {
                        // Other parameters are classified by the first comma-separated item of the
                        // DATS_SPEC field in the auxiliary description. stmp keeps the lowercased
                        // description for the font and list checks below.
                        stmp = CommonSet.mCadWork.DescrAuxParameter.ToLowerInvariant(); srvet = String.Empty;
                        if (!String.IsNullOrEmpty(stmp))
                        {
                            CadStr.SbufToOneField(stmp, Const.DATS_SPEC, CommonSet.SEP_GRP, ref srvet);
                            if (!String.IsNullOrEmpty(srvet))
                            {
                                arrSplitted = srvet.Split(new char[] { ',' });
                                srvet = arrSplitted[0];
                            }
                        }

                        // PRG_FILE opens the program import dialog, which requires mode 0 and a
                        // loaded piece.
                        if (CadType.CastToInt(srvet) == (int)enSpecDataType.PRG_FILE)
                        {
                            if (mActualMode > 0 || CommonSet.mCadPiece == null || !CommonSet.mCadPiece.IsPiece)
                            {
                                Cancel = true; break;
                            }

                            cadWork.SetHighLightParameter(IdParametro, true);
                            // The dialog mode is 2 when the MACRODEF default contains
                            // strMacroPanZ, otherwise 1, and becomes 3 when the FILES_TF default
                            // is positive. These SetParameter calls move mCadWork's position away
                            // from the browsed parameter.
                            stmp = CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, (int)SpecBrowseBIDX.IDX_MACRODEF) ? CommonSet.mCadWork.DefaultParameter.ToUpperInvariant() : String.Empty;
                            nInd = !String.IsNullOrEmpty(stmp) && stmp.IndexOf(CommonSet.strMacroPanZ) >= 0 ? 2 : 1;
                            stmp = String.Empty; sradd = String.Empty;
                            if (nInd == 1)
                            {
                                string srfld = String.Empty;
                                // In mode 1 the start folder comes from the FLDDIRS default plus
                                // DEF_FILEPRG_FOLDER. If the path does not resolve or its folder
                                // does not exist, an empty folder is passed.
                                stmp = CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, (int)SpecBrowseBIDX.IDX_FLDDIRS) ? CommonSet.mCadWork.DefaultParameter.ToUpperInvariant() : String.Empty;
                                if (!String.IsNullOrEmpty(stmp) && CommonSet.mCadPiece.ResolStrPath(stmp + CADDEVFILE.DEF_FILEPRG_FOLDER, ref srfld, ref sradd, true, 0, 0) == 0)
                                {
                                    stmp = Path.GetDirectoryName(sradd);
                                    if (!Directory.Exists(stmp))
                                        stmp = String.Empty;
                                }
                                else
                                    stmp = String.Empty;
                                sradd = CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, (int)SpecBrowseBIDX.IDX_FILES_TF) ? CommonSet.mCadWork.DefaultParameter.ToUpperInvariant() : String.Empty;
                                if (CadType.CastToInt(sradd) > 0)
                                    nInd = 3;
                                sradd = String.Empty;
                            }
                            else if (!String.IsNullOrEmpty(sDataIn))
                            {
                                // In mode 2 the current value is resolved to a full path, and if
                                // that file exists its folder and name seed the dialog.
                                CommonSet.mCadPiece.ResolStrPath(sDataIn, ref stmp);
                                if (!String.IsNullOrEmpty(stmp) && File.Exists(stmp))
                                {
                                    sradd = Path.GetFileName(stmp); stmp = Path.GetDirectoryName(stmp);
                                }
                            }

                            // An empty return means cancel. Otherwise the path is reduced with
                            // RiduceStrPath before being returned.
                            sradd = CommonSet.MyFormMain.ImportPrgDialog(BARINFO_TAB.TAB_WORK, this, nInd, stmp, sradd, CommonSet.strFltPrg);
                            if (String.IsNullOrEmpty(sradd))
                            {
                                Cancel = true;
                            }
                            else
                                CommonSet.mCadPiece.RiduceStrPath(sradd, ref sDataOut);

                            cadWork.SetHighLightParameter(IdParametro, false);
                        }
                        else
                        {
                            // A RUL_XYLIM field equal to attrStrLim opens a list of font or glyph
                            // names.
                            sradd = String.Empty;
                            if (!String.IsNullOrEmpty(stmp))
                                CadStr.SbufToOneField(stmp, Const.RUL_XYLIM, CommonSet.SEP_GRP, ref sradd);
                            if (String.Compare(sradd, CommonSet.attrStrLim, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                cadWork.SetHighLightParameter(IdParametro, true);
                                Cursor.Current = Cursors.WaitCursor;
                                CadStr.SbufToOneField(stmp, Const.RUL_FONTLST, CommonSet.SEP_GRP, ref sradd);
                                nInd = 0; FontStyle thisFontFace = FontStyle.Regular;
                                // A RUL_FONTLST value not above 0 lists installed font families.
                                // Otherwise glyph files are listed when mEnGlyphCst is positive,
                                // and the browse is cancelled when it is not.
                                if (CadType.CastToInt(sradd) <= 0)
                                {
                                    // When the MACRODEF default contains strMacroTrueType, a
                                    // positive TYPE1 adds Italic and a positive TYPE2 adds Bold to
                                    // the list style, so both give Bold | Italic.
                                    sradd = CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, (int)SpecBrowseBIDX.IDX_MACRODEF) ? CommonSet.mCadWork.DefaultParameter.ToUpperInvariant() : String.Empty;
                                    if (!String.IsNullOrEmpty(sradd) && sradd.IndexOf(CommonSet.strMacroTrueType) >= 0)
                                    {
                                        if (CadType.CastToInt(cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_TYPE1)) > 0)
                                        {
                                            thisFontFace = FontStyle.Italic;
                                        }
                                        if (CadType.CastToInt(cadWork.GetDataParameter((int)SpecBrowseBIDX.IDX_TYPE2)) > 0)
                                        {
                                            thisFontFace |= FontStyle.Bold;
                                        }
                                    }
                                    sradd = String.Empty;
                                    System.Drawing.Text.InstalledFontCollection collection = new System.Drawing.Text.InstalledFontCollection();
                                    foreach (FontFamily thisFontFamily in collection.Families)
                                    {
                                        // A family is listed if any of the four style combinations
                                        // is available; names are joined with PATH_SEP.
                                        if (thisFontFamily.IsStyleAvailable(FontStyle.Regular) || thisFontFamily.IsStyleAvailable(FontStyle.Bold) || thisFontFamily.IsStyleAvailable(FontStyle.Italic) || thisFontFamily.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic))
                                        {
                                            sradd = sradd + thisFontFamily.Name + CommonSet.PATH_SEP;
                                        }
                                    }
                                    collection.Dispose(); collection = null;
                                }
                                else if (CommonSet.mEnGlyphCst > 0)
                                {
                                    // nInd 1 marks the glyph list, which flips the last two flags
                                    // given to SistemaLista.
                                    nInd = 1; sradd = String.Empty;
                                    stmp = CommonSet.mCadSystem.GetDirCadCstConfig() + CADDEVDIRS.DEF_GLYPH_DIR;
                                    try
                                    {
                                        foreach (string FilePdfPath in Directory.GetFiles(stmp, CADDEVFILE.DEF_GLYPH + CADDEVDATA.EXT_SYMB_LISTA_PRZ))
                                        {
                                            stmp = Path.GetFileNameWithoutExtension(FilePdfPath);
                                            // Glyph names are file names without extension, first
                                            // letter upper case and the rest lower case; for
                                            // example, ABCDE becomes Abcde.
                                            if (stmp.Length > 1)
                                                sradd = sradd + stmp.Substring(0, 1).ToUpperInvariant() + stmp.Substring(1).ToLowerInvariant() + CommonSet.PATH_SEP;
                                            else
                                                sradd = sradd + stmp.ToUpperInvariant() + CommonSet.PATH_SEP;
                                        }
                                    }
                                    catch
                                    {
                                        // Any error while listing the folder empties the list,
                                        // which then cancels below.
                                        sradd = String.Empty;
                                    }
                                }
                                else
                                {
                                    Cancel = true; break;
                                }

                                if (String.IsNullOrEmpty(sradd))
                                {
                                    Cancel = true;
                                }
                                else
                                {
                                    Cursor.Current = Cursors.Default;
                                    frmAct = new frmSetList();
                                    frmAct.Text = sFormat;
                                    frmAct.Location = AdjustLocation(frmAct.Bounds);
                                    (frmAct as frmSetList).m_ft = thisFontFace;
                                    (frmAct as frmSetList).SistemaLista(sradd, true, false, nInd == 0 ? false : true,
                                        nInd > 0 ? false : true, sDataIn.Replace(CadPezzo.CharBis, ' '));
                                    // The value is shown with CadPezzo.CharBis turned into spaces,
                                    // and the pick is turned back on OK, so a family name with
                                    // spaces round-trips.
                                    if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                        sDataOut = (frmAct as frmSetList).StringSel.Replace(' ', CadPezzo.CharBis);
                                    else
                                        Cancel = true;
                                    try { frmAct.Dispose(); frmAct = null; }
                                    catch { }
                                    cadWork.SetHighLightParameter(IdParametro, false);
                                }
                            }
                            else
                            {
                                // Otherwise a RUL_ASCLIST field links five parameters that are
                                // edited together in one form.
                                sradd = String.Empty;
                                if (!String.IsNullOrEmpty(stmp))
                                    CadStr.SbufToOneField(stmp, Const.RUL_ASCLIST, CommonSet.SEP_GRP, ref sradd);
                                if (!String.IsNullOrEmpty(sradd))
                                {
                                    nIdLnk_Tmp2 = nIdLnk_Tmp = nIdLnk_Mir = nIdLnk_Ver = nIdLnk_Int = 0;
                                    // Colons become separators and CTR_ACAPO becomes PATH_SEP
                                    // before splitting on semicolons, with empty items dropped.
                                    sradd = sradd.ToLowerInvariant().Replace(':', ';');
                                    sradd = sradd.Replace(CommonSet.CTR_ACAPO, CommonSet.PATH_SEP);
                                    arrSplitted = sradd.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                                    // At least enAsciiCADPar.FINE items are required. Each item of
                                    // five or more characters is matched by prefix, and its number
                                    // is read from the second character on, with 0 and
                                    // MAXPROG_LIST as limits. The first item for each prefix wins.
                                    if (arrSplitted != null && arrSplitted.GetLength(0) >= (int)enAsciiCADPar.FINE)
                                    {
                                        for (nInd = 0; nInd < arrSplitted.GetLength(0); nInd++)
                                        {
                                            if (!String.IsNullOrEmpty(arrSplitted[nInd]) && arrSplitted[nInd].Length >= 5)
                                            {
                                                nIdCad = CadType.CastToInt(arrSplitted[nInd].Substring(1), 0, 0, CommonSet.MAXPROG_LIST);
                                                if (arrSplitted[nInd].StartsWith(CommonSet.attrStrQuota) && nIdLnk_Tmp2 == 0)
                                                    nIdLnk_Tmp2 = nIdCad;
                                                else if (arrSplitted[nInd].StartsWith(CommonSet.attrStrLato) && nIdLnk_Tmp == 0)
                                                    nIdLnk_Tmp = nIdCad;
                                                else if (arrSplitted[nInd].StartsWith(Const.P_M) && nIdLnk_Ver == 0)
                                                    nIdLnk_Ver = nIdCad;
                                                else if (arrSplitted[nInd].StartsWith(Const.P_E) && nIdLnk_Mir == 0)
                                                    nIdLnk_Mir = nIdCad;
                                                else if (arrSplitted[nInd].StartsWith(Const.P_I) && nIdLnk_Int == 0)
                                                    nIdLnk_Int = nIdCad;
                                            }
                                        }
                                    }

                                    sradd = String.Empty;
                                    // With bViewAsciiPar, the ASCII text of each linked parameter
                                    // is collected for the form. A link that cannot be positioned
                                    // is cleared, which then blocks the form.
                                    if (bViewAsciiPar && nIdLnk_Tmp2 > 0 && nIdLnk_Tmp > 0 && nIdLnk_Ver > 0 && nIdLnk_Mir > 0 && nIdLnk_Int > 0)
                                    {
                                        if (CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nIdLnk_Tmp2))
                                            sradd = sradd + CommonSet.mCadWork.AsciiParameter + CommonSet.PATH_SEP;
                                        else
                                            nIdLnk_Tmp2 = 0;
                                        if (CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nIdLnk_Tmp))
                                            sradd = sradd + CommonSet.mCadWork.AsciiParameter + CommonSet.PATH_SEP;
                                        else
                                            nIdLnk_Tmp = 0;
                                        if (CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nIdLnk_Ver))
                                            sradd = sradd + CommonSet.mCadWork.AsciiParameter + CommonSet.PATH_SEP;
                                        else
                                            nIdLnk_Ver = 0;
                                        if (CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nIdLnk_Mir))
                                            sradd = sradd + CommonSet.mCadWork.AsciiParameter + CommonSet.PATH_SEP;
                                        else
                                            nIdLnk_Mir = 0;
                                        if (CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nIdLnk_Int))
                                            sradd = sradd + CommonSet.mCadWork.AsciiParameter + CommonSet.PATH_SEP;
                                        else
                                            nIdLnk_Int = 0;
                                    }

                                    // The form opens only if all five links are set, the browsed
                                    // parameter is one of them, and all five ids differ.
                                    if (nIdLnk_Tmp2 > 0 && nIdLnk_Tmp > 0 && nIdLnk_Ver > 0 && nIdLnk_Mir > 0 && nIdLnk_Int > 0)
                                    {
                                        if (IdParametro == nIdLnk_Tmp2 || IdParametro == nIdLnk_Tmp || IdParametro == nIdLnk_Ver || IdParametro == nIdLnk_Mir || IdParametro == nIdLnk_Int)
                                        {
                                            if (nIdLnk_Tmp2 != nIdLnk_Tmp && nIdLnk_Tmp2 != nIdLnk_Ver && nIdLnk_Tmp2 != nIdLnk_Mir && nIdLnk_Tmp2 != nIdLnk_Int &&
                                                nIdLnk_Tmp != nIdLnk_Ver && nIdLnk_Tmp != nIdLnk_Mir && nIdLnk_Tmp != nIdLnk_Int &&
                                                nIdLnk_Ver != nIdLnk_Mir && nIdLnk_Ver != nIdLnk_Int &&
                                                nIdLnk_Mir != nIdLnk_Int)
                                            {
                                                cadWork.SetHighLightParameter(IdParametro, true);
                                                Cursor.Current = Cursors.WaitCursor;

                                                string smx = cadWork.GetDataParameter(nIdLnk_Tmp2);
                                                string smy = cadWork.GetDataParameter(nIdLnk_Tmp);
                                                string smz = cadWork.GetDataParameter(nIdLnk_Mir);
                                                string sqw = cadWork.GetDataParameter(nIdLnk_Int);
                                                // The nIdLnk_Ver value is read with 0 and 1 as
                                                // limits and passed as a flag.
                                                nInd = CadType.CastToInt(cadWork.GetDataParameter(nIdLnk_Ver), 0, 0, 1);
                                                frmAct = new frmL24();
                                                frmAct.Text = sFormat;
                                                frmAct.Location = AdjustLocation(frmAct.Bounds);
                                                (frmAct as frmL24).SistemaForm(smx, smy, nInd > 0, smz, sqw, sradd);
                                                if (frmAct.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                                                {
                                                    (frmAct as frmL24).RetreiveForm(ref smx, ref smy, ref bOK, ref smz, ref sqw);
                                                    nInd = bOK ? 1 : 0;
                                                    // The browsed field gets its value through sDataOut,
                                                    // and the other four are written directly; sDataIn
                                                    // is kept if no link matches.
                                                    sDataOut = sDataIn;
                                                    if (IdParametro == nIdLnk_Ver)
                                                        sDataOut = nInd.ToString();
                                                    else if (IdParametro == nIdLnk_Tmp2)
                                                        sDataOut = smx;
                                                    else if (IdParametro == nIdLnk_Tmp)
                                                        sDataOut = smy;
                                                    else if (IdParametro == nIdLnk_Mir)
                                                        sDataOut = smz;
                                                    else if (IdParametro == nIdLnk_Int)
                                                        sDataOut = sqw;

                                                    if (IdParametro != nIdLnk_Ver) cadWork.SetDataParameter(nIdLnk_Ver, nInd.ToString());
                                                    if (IdParametro != nIdLnk_Tmp2) cadWork.SetDataParameter(nIdLnk_Tmp2, smx);
                                                    if (IdParametro != nIdLnk_Tmp) cadWork.SetDataParameter(nIdLnk_Tmp, smy);
                                                    if (IdParametro != nIdLnk_Mir) cadWork.SetDataParameter(nIdLnk_Mir, smz);
                                                    if (IdParametro != nIdLnk_Int) cadWork.SetDataParameter(nIdLnk_Int, sqw);
                                                }
                                                else
                                                    Cancel = true;

                                                try { frmAct.Dispose(); frmAct = null; }
                                                catch { }
                                                cadWork.SetHighLightParameter(IdParametro, false);
                                                // This break leaves the switch, so a five-field edit
                                                // skips the tool check below. When the form's
                                                // conditions fail, control falls through to that
                                                // check.
                                                break;
                                            }
                                        }
                                    }
                                }

                                // A RUL_TUTYPE of attrStrUk or attrStrLk selects a tool through
                                // the technology data; any other value cancels.
                                stmp = CommonSet.mCadWork.RulesParameter.ToLowerInvariant(); sradd = String.Empty;
                                if (!String.IsNullOrEmpty(stmp))
                                    CadStr.SbufToOneField(stmp, Const.RUL_TUTYPE, CommonSet.SEP_GRP, ref sradd);

                                if (String.Compare(sradd, CommonSet.attrStrUk, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                                    String.Compare(sradd, CommonSet.attrStrLk, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    // Tool selection needs technology data with StatePar true,
                                    // tools enabled for works, a piece, and the auxiliary piece
                                    // when mActualPiece is non-zero.
                                    if (CommonSet.mCadTecno == null || !CommonSet.mCadTecno.StatePar || !CommonSet.mEnToolsWork || CommonSet.mCadPiece == null ||
                                        (mActualPiece > 0 && CommonSet.mAuxPiece == null))
                                    {
                                        Cancel = true;
                                    }
                                    else
                                    {
                                        bool bPz = (mActualPiece == 0 ? CommonSet.mCadPiece.IsPiece : CommonSet.mAuxPiece.IsPiece);
                                        // The RUL_TOPTR field, read with 0 and DEF_SCAN2D as
                                        // limits, is passed to ParsTecnoLav, which replaces stmp
                                        // with a semicolon list of parameter ids.
                                        CadStr.SbufToOneField(stmp, Const.RUL_TOPTR, CommonSet.SEP_GRP, ref srvet); nGlyph = CadType.CastToInt(srvet, 0, 0, (int)IdTecnoProp.DEF_SCAN2D);
                                        stmp = CommonSet.strTecnoIdPar;

                                        CommonSet.ParsTecnoLav(Codice, ref stmp, -2, (short)nGlyph);

                                        // Ids absent from that list stay MISSING_INT. The items
                                        // fill base, inner side, outer side and end side, and a
                                        // fifth only with bCustomC.
                                        int nIdLatInner = (int)ConstMissing.MISSING_INT;
                                        int nIdLatOuter = (int)ConstMissing.MISSING_INT;
                                        int nIdLatEnd = (int)ConstMissing.MISSING_INT;
                                        int nIdCompBase = (int)ConstMissing.MISSING_INT;
                                        int nIdCompNotExt = (int)ConstMissing.MISSING_INT;
                                        int nIdCompBaseVal = 0;
                                        int nIdLatInnerVal = 0;
                                        int nIdLatOuterVal = 0;
                                        int nIdLatEndVal = 0;
                                        int nIdCompNotExtVal = 0;

                                        if (!String.IsNullOrEmpty(stmp))
                                        {
                                            arrSplitted = stmp.Split(new char[] { ';' });
                                            if (arrSplitted.GetLength(0) >= 1)
                                                nIdCompBase = CadType.CastToInt(arrSplitted[0], nIdCompBase);
                                            if (arrSplitted.GetLength(0) >= 2)
                                                nIdLatInner = CadType.CastToInt(arrSplitted[1], nIdLatInner);
                                            if (arrSplitted.GetLength(0) >= 3)
                                                nIdLatOuter = CadType.CastToInt(arrSplitted[2], nIdLatOuter);
                                            if (arrSplitted.GetLength(0) >= 4)
                                                nIdLatEnd = CadType.CastToInt(arrSplitted[3], nIdLatEnd);
                                            if (CommonSet.mCtrlTecno.bCustomC && arrSplitted.GetLength(0) >= 5)
                                                nIdCompNotExt = CadType.CastToInt(arrSplitted[4], nIdCompNotExt);
                                        }

                                        // The browsed parameter takes the end slot for attrStrUk
                                        // and the outer slot for attrStrLk, overriding the list.
                                        if (String.Compare(sradd, CommonSet.attrStrUk, StringComparison.InvariantCultureIgnoreCase) == 0)
                                            nIdLatEnd = _IdParametro;
                                        else
                                            nIdLatOuter = _IdParametro;

                                        // Current values are read at the absolute id. A negative
                                        // id still supplies its value, but it is passed to
                                        // SelectTecno as a false flag and never written back.
                                        if (nIdCompBase != 0)
                                            nIdCompBaseVal = CadType.CastToInt(cadWork.GetDataParameter(Math.Abs(nIdCompBase)), nIdCompBaseVal);
                                        if (nIdLatInner != 0)
                                            nIdLatInnerVal = CadType.CastToInt(cadWork.GetDataParameter(Math.Abs(nIdLatInner)), nIdLatInnerVal); //lato interno
                                        if (nIdLatOuter != 0)
                                            nIdLatOuterVal = CadType.CastToInt(cadWork.GetDataParameter(Math.Abs(nIdLatOuter)), nIdLatOuterVal); //lato esterno
                                        if (nIdLatEnd != 0)
                                            nIdLatEndVal = CadType.CastToInt(cadWork.GetDataParameter(Math.Abs(nIdLatEnd)), nIdLatEndVal);
                                        if (nIdCompNotExt != 0)
                                            nIdCompNotExtVal = CadType.CastToInt(cadWork.GetDataParameter(Math.Abs(nIdCompNotExt)), nIdCompNotExtVal);

                                        cadWork.SetHighLightParameter(IdParametro, true);
                                        // The side is -1 unless the current or auxiliary piece is
                                        // a piece; then it is mActualFace or the auxiliary
                                        // ActiveSide.
                                        nSide = -1;
                                        if (bPz)
                                            nSide = mActualPiece == 0 ? CommonSet.mActualFace : CommonSet.mAuxPiece.ActiveSide;

                                        RalneVo.CadModel.v2.enTipoLav tLav = CommonSet.mCadWork.Tipo;
                                        // tylPezzo works map to tylFresa for the WMAC_TAGLIO and
                                        // WMAC_WINGTEMPLATE subtypes, and to tylForo otherwise.
                                        if (CommonSet.mCadWork.Tipo == enTipoLav.tylPezzo)
                                        {
                                            if (CommonSet.mCadWork.SottoTipo == (int)enWorkMacro.WMAC_TAGLIO || CommonSet.mCadWork.SottoTipo == (int)enWorkMacro.WMAC_WINGTEMPLATE)
                                                tLav = enTipoLav.tylFresa;
                                            else
                                                tLav = enTipoLav.tylForo;
                                        }

                                        stmp = CommonSet.mCadWork.RulesParameter.ToLowerInvariant(); srvet = String.Empty;
                                        if (!String.IsNullOrEmpty(stmp))
                                            CadStr.SbufToOneField(stmp, Const.RUL_IDTECNO, CommonSet.SEP_GRP, ref srvet);
                                        // Without a RUL_IDTECNO field on the browsed parameter,
                                        // the field is read from the other slot's parameter: the
                                        // outer slot for attrStrUk, the end slot for attrStrLk.
                                        if (String.IsNullOrEmpty(srvet))
                                        {
                                            nInd = Math.Abs(String.Compare(sradd, CommonSet.attrStrUk, StringComparison.InvariantCultureIgnoreCase) == 0 ? nIdLatOuter : nIdLatEnd);
                                            if (nInd > 0 && CommonSet.mCadWork.SetParameter(enEdiPosition.edLineBrowse, nInd))
                                            {
                                                stmp = CommonSet.mCadWork.RulesParameter.ToLowerInvariant();
                                                if (!String.IsNullOrEmpty(stmp))
                                                    CadStr.SbufToOneField(stmp, Const.RUL_IDTECNO, CommonSet.SEP_GRP, ref srvet);
                                            }
                                        }

                                        // On success every positive slot is written back, except
                                        // the browsed one, which returns through sDataOut.
                                        if (CommonSet.SelectTecno(this, ref nIdCompBaseVal, ref nIdLatInnerVal, ref nIdLatOuterVal, ref nIdLatEndVal,
                                            ref nIdCompNotExtVal, nIdCompBase > 0, nIdLatInner > 0, nIdLatOuter > 0, nIdLatEnd > 0,
                                            nIdCompNotExt > 0, nSide, Codice, (short)tLav, srvet))
                                        {
                                            if (nIdCompBase > 0)
                                                cadWork.SetDataParameter(nIdCompBase, nIdCompBaseVal.ToString());
                                            if (nIdLatInner > 0)
                                                cadWork.SetDataParameter(nIdLatInner, nIdLatInnerVal.ToString());
                                            if (nIdLatOuter > 0)
                                            {
                                                if (String.Compare(sradd, CommonSet.attrStrLk, StringComparison.InvariantCultureIgnoreCase) == 0)
                                                    sDataOut = nIdLatOuterVal.ToString();
                                                else
                                                    cadWork.SetDataParameter(nIdLatOuter, nIdLatOuterVal.ToString());
                                            }
                                            if (nIdLatEnd > 0)
                                            {
                                                if (String.Compare(sradd, CommonSet.attrStrUk, StringComparison.InvariantCultureIgnoreCase) == 0)
                                                    sDataOut = nIdLatEndVal.ToString();
                                                else
                                                    cadWork.SetDataParameter(nIdLatEnd, nIdLatEndVal.ToString());
                                            }
                                            if (nIdCompNotExt > 0)
                                                cadWork.SetDataParameter(nIdCompNotExt, nIdCompNotExtVal.ToString());
                                            // Cancel is reset explicitly on success.
                                            Cancel = false;
                                        }
                                        else
                                            Cancel = true;
                                        cadWork.SetHighLightParameter(IdParametro, false);

                                        // mbLavEntryDialogAUTO makes a successful tool choice
                                        // confirm automatically in mode 0.
                                        if (!Cancel && CommonSet.mbLavEntryDialogAUTO && mActualMode == 0)
                                            AutoConfirm = true;
                                    }
                                }
                                else
                                    Cancel = true;
                            }
                        }
                    }
                    break;
            }
            // Every case ends here through break, so both flags set before the switch are
            // restored.
            IsInEvent = false;
            CommonSet.m_isInCommand = bCM;
        }
    }
}
