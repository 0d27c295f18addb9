/*
 * Handles clicks on the context menu of the dataGeos sides grid and applies each command to the
 * auxiliary piece CommonSet.mAuxPiece and the grid rows. The commands are: edit info, confirm
 * pending edits, reload the current piece, import, copy rows into a buffer, paste them back, and
 * two commands that switch drawn rows into edit through UpdateOneSide. Most commands that change
 * sides end the same way: re-read every grid row with ReadOneSide, redraw the face view when the
 * geo view is active, select a row, set the panel's ActualFace, refresh the report, and mark the
 * control as modified. Copy and paste share the buffer state nGeoInMemory and arrInMemory, and
 * every branch relies on the shared flags mEditModify and nEditRow.
 */
using System;
using System.Windows.Forms;


using DevComponents.DotNetBar.Controls;

using RalneVo.CadGeos.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;


namespace RalneVo.TaltaNo
{
    public partial class ctrlGeo : UserControl 
    {
        /// <summary>
        /// Chooses a branch from the clicked item's Name, so an unknown name does nothing. Branches
        /// that rebuild rows set dataGeos.Enabled to false first and set it back to true at the
        /// end, which keeps grid events from firing while rows are rewritten.
        /// </summary>
        private void LocMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            string stMatEx;

            // Loop indices. j also holds the row returned by GetFromClipboad during paste, and z
            // counts surface segments.
            int j, k, z;

            short nIDX;
            // nIDY is reused: it holds the selected-row count in copy, the ActualFace value (7
            // plus the row index), and a linked side ID in mnuHide.
            short nIDY;
            bool isToChangeMat;
            // bVal is reused as the keep-or-remove flag filled by GetFromClipboad, and as a
            // "something changed" or "go ahead" flag in mnuShow and mnuHide.
            bool bVal;
            

            // mIsInEvent stays true for the whole switch and is reset after it, also when a
            // branch throws.
            mIsInEvent = true;

            // The catch sets the grid back to enabled before rethrowing, so a branch that fails
            // after disabling dataGeos does not leave it locked.
            try
            {
            switch (e.ClickedItem.Name)
            {
                case "mnuChange":
                    // ***** Chiamo in modifica "variabili"
                    OnChangeInfo();
                    break;
                case "mnuEnd":
                    // ***** Si preme tasto OK in memorizzazione "variabili"
                    if (mEditModify) 
                    {
                        // The current side is written back before the whole piece, so UpdatePezzo
                        // sees the last edited row.
                        UpdateOneSide(false, true, true);
                        
                        UpdatePezzo(false, true, true);
                    }
                    break;
                case "mnuGetPezzo":
                    // ***** Si preme tasto Leggi pezzo corrente in lavorazione
                    ReadPezzo(false);
                    break;
                case "mnuImport":
                    // ***** Si preme tasto Import  in GEO
                    locMenu.Close();
                    // Import runs only when an auxiliary piece exists and a backup file path is
                    // set. Without these, the branch only closes the menu.
                    if (CommonSet.mAuxPiece != null && !string.IsNullOrEmpty(_tmpfile))
                    {
                        // Backup del pezzo AUX
                        CommonSet.mAuxPiece.CloseSpecEdit((short)1, "");
                        // The special edit is closed before storing and reopened on the GEO
                        // section after loading, so the backup and restore always cover a piece
                        // outside edit mode.
                        CommonSet.mAuxPiece.FileStore(_tmpfile, "DataGeoImp");

                        // A null or empty return from the dialog means nothing is imported. The
                        // restore below still runs in that case.
                        string stRet = CommonSet.MyFormMain.ImportPrgDialog(BARINFO_TAB.TAB_GEO, this,
                            0, "", "", "");

                        // RECUPERO pezzo da BackUp AUX
                        CommonSet.mAuxPiece.PieceLevel = CommonSet.CurrentPasswordLevel;
                        // PieceLevel is set before FileLoad, and the reload happens whether or not
                        // the dialog returned a program. This puts the auxiliary piece back to the
                        // state saved just before the dialog.
                        CommonSet.mAuxPiece.FileLoad(_tmpfile, "DataGeoImp");
                        CommonSet.mAuxPiece.OpenSpecEdit(CAD_PIECESECT.PIECESECT_GEO, "");

                        if (string.IsNullOrEmpty(stRet) == false)
                        {
                            dataGeos.Enabled = false;
                            // The imported sides go straight into the auxiliary piece, so every
                            // grid row is then re-read from it.
                            CommonSet.mAuxPiece.ImportSide((short)-3, stRet);

                            for (j = 0; j < dataGeos.RowCount; j++)
                                ReadOneSide(j, 1);

                            // Aggiorno disegno fisso
                            if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO)
                            {
                                // The fixed drawing is redrawn only in the geo view when
                                // IsFaceNoSIDE holds. AttivaPiece is switched to 1 only for the
                                // DrawPiece call and then set back to 0.
                                if (CommonSet.IsFaceNoSIDE)
                                {
                                    CommonSet.MyFormMain.cntDraw.AttivaPiece = 1;
                                    CommonSet.MyFormMain.cntDraw.DrawPiece(true, enViewMode.VIEWMODE_FACE);
                                    CommonSet.MyFormMain.cntDraw.AttivaPiece = 0;
                                }
                            }

                            // After import, row 0 becomes current, and the XYZ and image
                            // selections follow it.
                            dataGeos.CurrentCell = dataGeos["GEOSIDE_Select", 0];
                            SelectXYZSide(0);
                            SelectImageSide(0);

                            // Cambio ActualFace
                            nIDY = 7;

                            // Row 0 gives ActualFace 7 when its GEOSIDE_Draw cell is true,
                            // otherwise -1.
                            CommonSet.MyFormMain.cntDraw.locPanel.ActualFace = 
                                (bool)dataGeos["GEOSIDE_Draw", 0].Value ? nIDY : (short)-1;

                            OnUpdateReport();

                            // OnChangeState(1) runs only on the first change of an editing
                            // session. Later changes just keep mEditModify true.
                            if (mEditModify == false)
                                OnChangeState(1);

                            mEditModify = true;
                            // Setting nEditRow to -1 clears any row marked as being edited.
                            nEditRow = -1;

                            dataGeos.Enabled = true;
                        }
                    }
                    break;
                case "mnuCopy":
                    // ***** Si preme tasto Copia su righe selezione.in GEO
                    UpdateOneSide(false, true, true);
                    isToChangeMat = false;
                    // Uses the number of selected rows. When it is 0, only the current row is
                    // copied.
                    nIDY = (short)dataGeos.SelectedRows.Count;
                    // This break leaves the whole switch before the grid is disabled, so nothing
                    // is copied when there is neither a selection nor a valid current row.
                    if (nIDY == 0 && dataGeos.CurrentCell.RowIndex < 0)
                        break;
                    
                    dataGeos.Enabled = false;

                    // Each copy replaces the buffer. Entries are numbered from 0 in grid order, so
                    // copying selected rows 1 and 4 stores them as entries 0 and 1.
                    nGeoInMemory = 0;

                    // With a selection, the scan starts at row 0 and copies every selected row.
                    // Without one, it starts at the current row.
                    j = (nIDY == 0 ? dataGeos.CurrentCell.RowIndex : 0);
                    for (; j < dataGeos.RowCount; j++)
                    {
                        if (nIDY != 0)
                        {
                            if (dataGeos.Rows[j].Selected)
                            {
                                // UpdateOneRow's result is stored with the entry and passed to
                                // AddToClipboad as its third argument.
                                isToChangeMat = UpdateOneRow(j, false);
                                AddToClipboad(j, nGeoInMemory++, isToChangeMat);
                            }
                        }
                        else
                        {
                            isToChangeMat = UpdateOneRow(j, false);
                            AddToClipboad(j, nGeoInMemory++, isToChangeMat);
                            // Without a selection, only the current row is copied, and the loop
                            // stops after it.
                            break;
                        }
                    }

                    dataGeos.Enabled = true;

                    break;
                case "mnuPaste":
                    // ***** Si preme tasto incolla su righe in GEO
                    if (nGeoInMemory == 0 || 
                        arrInMemory == null || 
                        CommonSet.mAuxPiece == null)
                        break;
                    
                    // Paste needs at least one buffered entry, a buffer array and an auxiliary
                    // piece; otherwise the break above skips it.
                    dataGeos.Enabled = false;
                    
                    nIDX = 0;

                    // Each buffered entry is pasted in turn. nIDX stays 0 unless exactly one entry
                    // is pasted onto a valid current row.
                    for (k = 0; k < nGeoInMemory; k++)
                    {
                        bVal = false;
                        // A single entry is pasted onto the current row. With several entries, or
                        // no current row, -1 is passed and the target row comes from the return
                        // value. A negative return skips the entry.
                        j = GetFromClipboad((nGeoInMemory == 1 && dataGeos.CurrentCell.RowIndex >= 0) ? 
                            dataGeos.CurrentCell.RowIndex : -1, k, ref bVal);
                        
                        if (j >= 0)
                        {
                            if (nGeoInMemory == 1 && dataGeos.CurrentCell.RowIndex >= 0)
                                nIDX = (short)j;

                            // Memorizro parametri side{stPars}, gometria lati {mode[q.x,y], extr, solo edit}
                            stGeoSide = "[q.x," + nDirX.ToString() + "]" +
                                "[q.y," + nQuadXY.ToString() + "]" +
                                "[rese.striscia," + nOnlyEdit.ToString() + "]" +
                                "[angolo," + nExtrusion.ToString() + "]";

                            // bVal is filled by GetFromClipboad. When it comes back false, the
                            // target side is removed instead of written.
                            if (bVal == false)
                                // Rimuovo side
                                CommonSet.mAuxPiece.RemoveSide(arr_rowGeo[j].m_sideSet.nID);
                            else
                            {
                                // isSurface picks between a plain side write and a surface write.
                                // The surface write is followed by one SetGeoSurf call per surface
                                // segment.
                                if (isSurface == false)
                                {
                                    // Side normale
                                    CommonSet.mAuxPiece.SetGeoSide(arr_rowGeo[j].m_sideSet, stPars, stGeoSide, 1, 0);
                                }
                                else
                                {
                                    // Surface
                                    CommonSet.mAuxPiece.SetGeoSurf(arr_rowGeo[j].m_sideSet, 
                                        nSurfaceAxe, stPars, stGeoSide , 1, 0);

                                    // carico variabili
                                    stSideAux = arr_rowGeo[j].m_sideSet;
                                    // The three point strings and their modes are cleared, so only
                                    // the axis chosen below carries data for each segment.
                                    stSideAux.stP1 = string.Empty;
                                    stSideAux.stP2 = string.Empty;
                                    stSideAux.stP3 = string.Empty;
                                    stSideAux.stModeP1 = string.Empty;
                                    stSideAux.stModeP2 = string.Empty;
                                    stSideAux.stModeP3 = string.Empty;

                                    string stMode = string.Empty;
                                    // The stored surface text has CHANGEPERIPOINT swapped for
                                    // DOUBLEPOINT before it is split into segments.
                                    string stGeos = arr_rowGeo[j].m_stSURF.Replace(EditState.Strings.CHANGEPERIPOINT,
                                                                    EditState.Strings.DOUBLEPOINT);

                                    // The text is split on '£' into at most nMax pieces, and the
                                    // last piece keeps any remainder. With nSurfaceItems 4, nMax
                                    // is 3, so segments z = 1 to 3 are sent.
                                    int nMax = nSurfaceItems - 1;
                                    string[] stDiscrim = stGeos.Split(new char[] { '£' }, nMax);

                                    for (z = 1; z <= nMax; z++)
                                    {
                                        string[] stSing = null;
                                        // A missing or empty segment leaves stSing null. All of
                                        // that segment's values then become empty strings or 0,
                                        // but the segment is still sent.
                                        if (z - 1 < stDiscrim.Length && string.IsNullOrEmpty(stDiscrim[z - 1]) == false)
                                            stSing = stDiscrim[z - 1].Split(new char[] { '|' }, 8);

                                        // Each segment holds up to 8 '|' fields. Field 0 is the
                                        // point string and field 1 is its mode.
                                        stGeos = ((stSing != null && stSing.Length >= 1) ? 
                                            (string.IsNullOrEmpty(stSing[0]) == false ? stSing[0] : string.Empty) : 
                                            string.Empty);
                                        
                                        
                                        stMode = ((stSing != null && stSing.Length > 1) ? 
                                            (string.IsNullOrEmpty(stSing[1]) == false ? stSing[1] : string.Empty) : 
                                            string.Empty);

                                        // With nSurfaceAxe 0, the segment goes into P2; with any
                                        // other value it goes into P3.
                                        if (nSurfaceAxe == 0)
                                        {
                                            stSideAux.stP2 = stGeos;
                                            stSideAux.stModeP2 = stMode;
                                        }
                                        else
                                        {
                                            stSideAux.stP3 = stGeos;
                                            stSideAux.stModeP3 = stMode;
                                        }

                                        // Fields 2 to 7 fill the curve values in order: tangent,
                                        // radius string, Z, L, M and Pl. An absent or empty field
                                        // gives 0 or an empty string, and numbers are parsed with
                                        // default 0.
                                        stSideAux.nCurveTan = (short)((stSing != null && stSing.Length > 2) ?
                                            (string.IsNullOrEmpty(stSing[2]) == false ?
                                            CadType.CastToInt(stSing[2], 0) : 0) : 0);
                                        
                                        stSideAux.stCurveRad = ((stSing != null && stSing.Length > 3) ?
                                            (string.IsNullOrEmpty(stSing[3]) == false ?
                                            stSing[3] : string.Empty) : string.Empty);
                                        
                                        stSideAux.nCurveZ = (short)((stSing != null && stSing.Length > 4) ?
                                            (string.IsNullOrEmpty(stSing[4]) == false ?
                                            CadType.CastToInt(stSing[4], 0) : 0) : 0);
                                        
                                        stSideAux.nCurveL = (short)((stSing != null && stSing.Length > 5) ?
                                            (string.IsNullOrEmpty(stSing[5]) == false ?
                                            CadType.CastToInt(stSing[5], 0) : 0) : 0);
                                        
                                        stSideAux.nCurveM = (short)((stSing != null && stSing.Length > 6) ?
                                            (string.IsNullOrEmpty(stSing[6]) == false ?
                                            CadType.CastToInt(stSing[6], 0) : 0) : 0);
                                        
                                        stSideAux.nCurvePl = (short)((stSing != null && stSing.Length > 7) ?
                                            (string.IsNullOrEmpty(stSing[7]) == false ?
                                            CadType.CastToInt(stSing[7], 0) : 0) : 0);

                                        // The flag is true only for the last segment (z equal to
                                        // nMax). For example, "a|b£c" with nMax 3 sends three
                                        // calls, and the third one is empty and flagged true.
                                        CommonSet.mAuxPiece.SetGeoSurf(stSideAux, z >= nMax ? true : false, 1, 0);
                                    }
                                }
                            }
                        }
                    }

                    // Every row is re-read after paste, because removed or added sides can change
                    // any row.
                    for (j = 0; j < dataGeos.RowCount; j++)
                        ReadOneSide(j, 1);

                    // Aggiorno disegno fisso
                    if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO)
                    {
                        if (CommonSet.IsFaceNoSIDE)
                        {
                            CommonSet.MyFormMain.cntDraw.AttivaPiece = 1;
                            CommonSet.MyFormMain.cntDraw.DrawPiece(true, enViewMode.VIEWMODE_FACE);
                            CommonSet.MyFormMain.cntDraw.AttivaPiece = 0;
                        }
                    }

                    // Selection goes to nIDX: the pasted row for a single-entry paste, otherwise
                    // row 0.
                    dataGeos.CurrentCell = dataGeos["GEOSIDE_Select", nIDX];
                    SelectXYZSide(nIDX);
                    SelectImageSide(nIDX);

                    // Cambio ActualFace
                    nIDY = 7;

                    // The ActualFace value is 7 plus the row index, so pasting onto row 2 gives 9
                    // when that row is drawn.
                    nIDY += (short)nIDX;
                    
                    CommonSet.MyFormMain.cntDraw.locPanel.ActualFace =
                                (bool)dataGeos["GEOSIDE_Draw", nIDX].Value ? nIDY : (short)-1;

                    OnUpdateReport();

                    if (mEditModify == false)
                        OnChangeState(1);

                    mEditModify = true;
                    nEditRow = -1;

                    dataGeos.Enabled = true;

                    break;
                case "mnuShow":
                    // ***** Si preme chiave apri righe SELEZIONATE
                    dataGeos.Enabled = false;

                    UpdateOneSide(false, true, true);
                    // bVal becomes true only if at least one row is switched into edit, and it
                    // gates the refresh below.
                    bVal = false;

                    // Only rows whose GEOSIDE_Draw value is true and whose Tag is empty are
                    // switched, and each one is passed to UpdateOneSide(true, false, true) with
                    // nEditRow pointing at it.
                    if (dataGeos.SelectedRows.Count > 0)
                    {
                        for (j = 0; j < dataGeos.RowCount; j++)
                        {
                            if (dataGeos.Rows[j].Selected)
                            {
                                isToChangeMat = (bool)dataGeos["GEOSIDE_Draw", j].Value;
                                if (isToChangeMat == true)
                                {
                                    // An empty GEOSIDE_Draw Tag gives nOnlyEdit 1. Any non-empty
                                    // Tag gives 0, and the row is skipped.
                                    nOnlyEdit = (short)(
                                        string.IsNullOrEmpty(CadType.CastStFromObj(dataGeos["GEOSIDE_Draw", j].Tag)) ? 1 : 0);
                                    if (nOnlyEdit != 0)
                                    {
                                        bVal = true;
                                        nEditRow = j;
                                        UpdateOneSide(true, false, true);
                                    }
                                }
                            }
                        }
                    }
                    else
                        if (dataGeos.CurrentCell.RowIndex >= 0)
                    {
                        // With no selection, only the current row is considered, and only when the
                        // grid has a valid current cell.
                        j = dataGeos.CurrentCell.RowIndex;
                        isToChangeMat = (bool)dataGeos["GEOSIDE_Draw", j].Value;
                        nOnlyEdit = 0;
                        if (isToChangeMat == true)
                        {
                            nOnlyEdit = (short)(
                                        string.IsNullOrEmpty(CadType.CastStFromObj(dataGeos["GEOSIDE_Draw", j].Tag)) ? 1 : 0);
                        }

                        if (isToChangeMat == true && nOnlyEdit > 0)
                        {
                            bVal = true;
                            nEditRow = j;
                            UpdateOneSide(true, false, true);
                        }
                        else if (isToChangeMat)
                        {
                            // A drawn row with a non-empty Tag is not switched. The message text
                            // comes from error code "-7" through GetNumError and LeggiMessaggio.
                            short nIDm = 0;
                            string stRows = string.Empty;

                            CommonSet.mCadPiece.GetNumError("-7", ref nIDm, ref stRows);

                            CommonSet.MessageShow(this, 
                                CommonSet.LeggiMessaggio(CommonSet.nIdMessPiece, (int)nIDm, stRows, false),
                                EditState.Strings.MessageTitle, MessageBoxButtons.OK, 
                                MessageBoxIcon.Asterisk, false);
                        }
                    }

                    // The redraw, reselection and modified state apply only when some row was
                    // actually switched.
                    if (bVal == true)
                    {
                        // Aggiorno disegno fisso
                        if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO)
                        {
                            if (CommonSet.IsFaceNoSIDE)
                            {
                                CommonSet.MyFormMain.cntDraw.AttivaPiece = 1;
                                CommonSet.MyFormMain.cntDraw.DrawPiece(true, enViewMode.VIEWMODE_FACE);
                                CommonSet.MyFormMain.cntDraw.AttivaPiece = 0;
                            }
                        }

                        // An out-of-range current row falls back to row 0, so the ActualFace
                        // lookup below always reads an existing row.
                        j = (dataGeos.CurrentCell.RowIndex >= 0 && dataGeos.CurrentCell.RowIndex < dataGeos.RowCount) ?
                            dataGeos.CurrentCell.RowIndex : 0;
                        SelectXYZSide(j);
                        SelectImageSide(j);

                        // Cambio ActualFace
                        nIDY = 7;

                        // The value is 7 plus the row index, so row 3 gives 10 when it is drawn.
                        nIDY += (short)j;

                        CommonSet.MyFormMain.cntDraw.locPanel.ActualFace =
                                        (bool)dataGeos["GEOSIDE_Draw", j].Value ? nIDY : (short)-1;
                        OnUpdateReport();

                        if (mEditModify == false)
                            OnChangeState(1);

                        mEditModify = true;
                    }

                    // nEditRow is cleared in every case, including when no row changed.
                    nEditRow = -1;

                    dataGeos.Enabled = true;
                    break;
                case "mnuHide":
                    // ***** Si preme chiave chiudi righe
                    dataGeos.Enabled = false;
                    
                    // bVal starts as "go ahead without asking". It turns false as soon as a drawn
                    // row with a non-empty Draw Tag is found.
                    bVal = true;

                    // stMatEx begins with the separator, and each ID is added followed by one.
                    // This lets the search for separator+ID+separator match whole IDs only, so "1"
                    // does not match inside "11".
                    stMatEx = EditState.Strings.GeneralSeparator;
                    isToChangeMat = false;
                    for (j = 0; j < dataGeos.RowCount; j++)
                    {
                        isToChangeMat = (bool)dataGeos["GEOSIDE_Draw", j].Value;
                        if (isToChangeMat == true)
                        {
                            nOnlyEdit = (short)(
                                    string.IsNullOrEmpty(CadType.CastStFromObj(dataGeos["GEOSIDE_Draw", j].Tag)) ? 1 : 0);
                            // Only drawn rows with a non-empty Draw Tag feed the exclusion list,
                            // starting from the ID in their GEOSIDE_ArcSpiaCab Tag.
                            if (nOnlyEdit <= 0)
                            {
                                bVal = false;

                                // A missing or non-numeric Tag parses to 0, which fails the test
                                // below and starts no chain.
                                nIDY = (short)CadType.CastToInt(
                                    dataGeos["GEOSIDE_ArcSpiaCab", j].Tag, 0);
                                // Only IDs above 6 start a chain.
                                if (nIDY >= 1 && nIDY > 6)
                                {
                                    if (stMatEx.IndexOf(EditState.Strings.GeneralSeparator + nIDY.ToString() +
                                        EditState.Strings.GeneralSeparator) < 0)
                                        stMatEx += nIDY.ToString() + EditState.Strings.GeneralSeparator;

                                    // Follows the chain of linked sides row by row, recording each
                                    // linked ID once in stMatEx. The loop stops when an ID maps to
                                    // no grid row, or a linked row is not drawn or has a Tag value below 1.
                                    do
                                    {
                                        // The row for an ID is ID minus 7, so ID 9 leads to row 2.
                                        // That row's GEOSIDE_ArcSpiaCab Tag then gives the next
                                        // ID.
                                        k = nIDY;
                                        k--;
                                        k -= 6;
                                        if (k < 0 || k >= dataGeos.RowCount)
                                            break;
                                        isToChangeMat = (bool)dataGeos["GEOSIDE_Draw", k].Value;
                                        if (isToChangeMat == false)
                                            break;

                                        nIDY = (short)CadType.CastToInt(dataGeos["GEOSIDE_ArcSpiaCab", k].Tag, 0);
                                        if (nIDY < 1)
                                            break;

                                        if (stMatEx.IndexOf(EditState.Strings.GeneralSeparator + nIDY.ToString() +
                                                EditState.Strings.GeneralSeparator) < 0)
                                            stMatEx += nIDY.ToString() + EditState.Strings.GeneralSeparator;
                                    } while (true);
                                }
                            }
                        }
                    }

                    // If any such row was found, message 127 asks for confirmation, and only Yes
                    // lets the second pass run.
                    if ((bVal == false) && 
                        CommonSet.MessageShow(this, 
                            CommonSet.LeggiMessaggio(127, false), 
                            EditState.Strings.MessageTitle, 
                            MessageBoxButtons.YesNo, 
                            MessageBoxIcon.Warning, false) == DialogResult.Yes)
                        bVal = true;


                    // The second pass switches drawn rows with an empty Draw Tag, but skips any
                    // row whose ID is in stMatEx.
                    if (bVal)
                    {
                        // bVal is reset here so it now records whether any row was switched.
                        bVal = false;
                        for (j = 0; j < dataGeos.RowCount; j++)
                        {
                            isToChangeMat = (bool)dataGeos["GEOSIDE_Draw", j].Value;
                            if (isToChangeMat == true)
                            {
                                nOnlyEdit = (short)(
                                        string.IsNullOrEmpty(CadType.CastStFromObj(dataGeos["GEOSIDE_Draw", j].Tag)) ? 1 : 0);
                                if (nOnlyEdit != 0)
                                {
                                    nIDY = 7;

                                    // A row's ID is 7 plus its index, the same numbering the chain
                                    // walk used, so row 0 is ID 7.
                                    nIDY += (short)j;
                                    if (stMatEx.IndexOf(EditState.Strings.GeneralSeparator + nIDY.ToString() +
                                        EditState.Strings.GeneralSeparator) < 0)
                                    {
                                        bVal = true;
                                        nEditRow = j;
                                        UpdateOneSide(true, false, true);
                                    }
                                }
                            }
                        }

                        if (bVal)
                        {
                            // Aggiorno disegno fisso
                            if (CommonSet.MyFormMain.cntDraw.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO)
                            {
                                if (CommonSet.IsFaceNoSIDE)
                                {
                                    CommonSet.MyFormMain.cntDraw.AttivaPiece = 1;
                                    CommonSet.MyFormMain.cntDraw.DrawPiece(true, enViewMode.VIEWMODE_FACE);
                                    CommonSet.MyFormMain.cntDraw.AttivaPiece = 0;
                                }
                            }

                            // After this command, row 0 becomes current.
                            dataGeos.CurrentCell = dataGeos["GEOSIDE_Select", 0];
                            SelectXYZSide(0);
                            SelectImageSide(0);

                            OnUpdateReport();


                            // mEnableEdit is set in this branch only, and only when at least one
                            // row was switched.
                            mEnableEdit = true;
                            if (mEditModify == false)
                                OnChangeState(1);
                            mEditModify = true;
                        }
                    }

                    // nEditRow is cleared even when the user answered No or nothing was switched.
                    nEditRow = -1;

                    dataGeos.Enabled = true;
                    break;
            }
            }
            catch
            {
                // Enabling the grid here covers failures in any branch, including those that never
                // disabled it.
                dataGeos.Enabled = true;
                throw;
            }
            finally
            {
                mIsInEvent = false;
            }

        }
    }
}
