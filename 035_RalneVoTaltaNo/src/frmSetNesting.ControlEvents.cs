/*
 * Handles the controls of the nesting settings form: two grids whose rows grow and shrink inside a
 * fixed set of hidden rows (at most 50 entries each), pickers for images and report table files,
 * normalization of a typed code, and a context menu that fills a CSV grid cell. Most handlers
 * first check isLoad, mIsInEvent and bCanWrite, and set mIsInEvent while they change values, so
 * events raised by those changes are ignored. locNumEdges and locNumPanels track how many rows are
 * in use; the other rows stay in the grids but are hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadSquare;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetNesting: System.Windows.Forms.Form {

        private void cmdCancel_Click(object sender, System.EventArgs e) {
            Close();
        }

        /// <summary>
        /// Adds an edge entry. With nothing selected, or the current row being the last used one,
        /// it shows the next hidden row. Otherwise it inserts a blank entry below the current row.
        /// Example: 3 edges and row 0 current, so rows 2 and 1 move to 3 and 2, row 1 is blanked,
        /// row 3 is shown, and the count becomes 4.
        /// </summary>
        private void btnEdgeAdd_Click(object sender, System.EventArgs e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            //
            if (!bCanWrite || locNumEdges == 50) {
                return;
            }
            //
		    int t;
		    // Appending reveals row locNumEdges as it is; btnEdgeDel blanks a row before hiding
		    // it, so the revealed row is normally empty.
		    if (dataEdge.CurrentCell == null || locNumEdges == 0) {
                dataEdge.Rows[locNumEdges].Visible = true;
                dataEdge.CurrentCell = dataEdge[0, locNumEdges];
            } else {
                if (dataEdge.CurrentCell.RowIndex == locNumEdges - 1) {
                    dataEdge.Rows[locNumEdges].Visible = true;
                    dataEdge.CurrentCell = dataEdge[0, locNumEdges];
                } else {
                    t = dataEdge.CurrentCell.RowIndex;
                    // Copies from the bottom up so each value is moved before the row above
                    // overwrites it.
                    for (int i = locNumEdges - 1; i > t; i--) {
                        dataEdge[0, i + 1].Value = dataEdge[0, i].Value;
                    }
                    dataEdge[0, t + 1].Value = "";
                    dataEdge.Rows[locNumEdges].Visible = true;
                }
            }
            //
            locNumEdges++;
            // Keeps both buttons consistent with the 0..50 range checked by the guards above.
            btnEdgeAdd.Enabled = locNumEdges < 50;
            btnEdgeDel.Enabled = locNumEdges > 0;
        }

        /// <summary>
        /// Removes the current edge entry by moving each later value up one row, then blanks and
        /// hides the last used row. Example: 4 edges and row 1 current, so rows 2 and 3 move to 1
        /// and 2, row 3 is cleared and hidden, and the count becomes 3.
        /// </summary>
        private void btnEdgeDel_Click(object sender, System.EventArgs e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            //
            if (!bCanWrite || locNumEdges == 0) {
                return;
            }
            //
            if (dataEdge.CurrentCell == null) {
                return;
            }
            for (int i = dataEdge.CurrentCell.RowIndex + 1; i <= locNumEdges-1; i++) {
                dataEdge[0, i - 1].Value = dataEdge[0, i].Value;
            }
            // The pre-decrement makes locNumEdges the index of the last used row, which is the row
            // to clear and hide.
            dataEdge[0, --locNumEdges].Value = "";
            dataEdge.Rows[locNumEdges].Visible= false;

            btnEdgeAdd.Enabled = locNumEdges < 50;
            btnEdgeDel.Enabled = locNumEdges > 0;
        }

        /// <summary>
        /// Opens an image chooser for the current cell of the slab type grid and writes the chosen
        /// path into it. Rows up to locNumPanels are accepted because panel rows start at index 1
        /// (see btnTipoAdd).
        /// </summary>
        private void DataSTypeP_ButtonCustomClick(object sender, System.EventArgs e) {
            if (DesignMode) {
                return;
            }
            //
            if (!isLoad || mIsInEvent) {
                return;
            }
            if (!bCanWrite) {
                return;
            }
            if (dataSType.CurrentCell == null) {
                return;
            }
            if (dataSType.CurrentCell.RowIndex > locNumPanels) {
                return;
            }
            // Both flags are changed so the grid events raised by writing the cell and by EndEdit
            // return early. The flags are restored in reverse order afterwards.
            isLoad = false;
            mIsInEvent = true;

            string locSt = RalneVo.CadGeos.v2.CadType.CastStFromObj(dataSType.CurrentCell.Value);
            string locIniDir = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\image";
            string locSelSt = CommonSet.OpenImageDialog(this, "", locSt, locIniDir, true );
            // An empty result, such as a cancelled dialog, leaves the cell unchanged.
            if (!string.IsNullOrEmpty(locSelSt)) {
                dataSType[dataSType.CurrentCell.ColumnIndex, dataSType.CurrentCell.RowIndex].Value = locSelSt;
                dataSType.EndEdit();
            }

            mIsInEvent = false;
            isLoad = true;
        }

        /// <summary>
        /// Appends a panel type at the end only. The count is raised before it is used as the row
        /// index, so the first added panel goes to row 1. Its name is message 523 followed by the
        /// two-digit count, for example 3 gives "03".
        /// </summary>
        private void btnTipoAdd_Click(object sender, System.EventArgs e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            //
            if (!bCanWrite || locNumPanels == 50) {
                return;
            }
            //
            locNumPanels++;
            dataSType[0, locNumPanels].Value = CommonSet.LeggiMessaggio(523, false) + locNumPanels.ToString("00");
            dataSType[1, locNumPanels].Value = string.Empty;
            dataSType.Rows[locNumPanels].Visible = true;
            dataSType.CurrentCell = dataSType[0, locNumPanels];

            btnTipoAdd.Enabled = locNumPanels < 50;
            btnTipoDel.Enabled = locNumPanels > 0;
        }

        /// <summary>
        /// Removes only the last panel type, whatever cell is selected. Selection then moves to the
        /// new last row, which is row 0 when none are left.
        /// </summary>
        private void btnTipoDel_Click(object sender, System.EventArgs e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            //
            if (!bCanWrite || locNumPanels == 0) {
                return;
            }
            //
            dataSType.Rows[locNumPanels].Visible = false;
            dataSType[0, locNumPanels].Value = string.Empty;
            dataSType[1, locNumPanels].Value = string.Empty;
            locNumPanels--;
            dataSType.CurrentCell = dataSType[0, locNumPanels];

            btnTipoAdd.Enabled = locNumPanels < 50;
            btnTipoDel.Enabled = locNumPanels > 0;
        }

        /// <summary>
        /// Trims the typed code and passes it to SistemaStringPar with the system's allowed basic
        /// characters. Writing the result into e.NewValue makes the control keep the normalized
        /// text instead of what was typed.
        /// </summary>
        private void txtCode_opz2_ValueChanged(object sender, CadEditControl.v2.ValueEventArgs e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            //
            if (!bCanWrite) {
                return;
            }
            mIsInEvent = true;

            string locSt = RalneVo.CadGeos.v2.CadType.CastStFromObj(e.NewValue).Trim();
            locSt = CommonSet.SistemaStringPar(locSt, true, false, true, CommonSet.mCadSystem.GetBasicCharForCode());
            e.NewValue = locSt;

            mIsInEvent = false;
        }

        /// <summary>
        /// Reacts to a changed cutting property by its Id.
        /// </summary>
        private void propCut_Changed(object sender, CadEditControl.v2.ValueEventArgs e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            CadEditControl.v2.Property locProp = (CadEditControl.v2.Property)sender;
            if (locProp == null) {
                return;
            }
            // Properties 19 and 20 show the chosen color as their own background; the cast assumes
            // NewValue is a Color and throws otherwise.
            if (locProp.Id == 19 || locProp.Id == 20) {
                locProp.BackColor = (System.Drawing.Color)e.NewValue;
            } else if (locProp.Id == 10 || locProp.Id == 3 || locProp.Id == 21 || locProp.Id == 30) {
                RalneVo.CadGeos.v2.CadType.CastToBool(e.NewValue, true);
            }
        }

        /// <summary>
        /// Supplies the new value of a report property through e.FillWidth. That value starts as
        /// the current one, so every early return or cancel keeps it. Property 23 opens the label
        /// editor. With write permission, other properties open a file dialog under the config
        /// "table" folder and store the result relative to that folder.
        /// </summary>
        private void propReport_Browse(object sender, CadEditControl.v2.BrowserEventArg e) {
            if (!isLoad || mIsInEvent) {
                return;
            }
            CadEditControl.v2.Property locProp = (CadEditControl.v2.Property)sender;
            if (locProp == null) {
                return;
            }
            string locStF = RalneVo.CadGeos.v2.CadType.CastStFromObj(((CadEditControl.v2.CadEditBox)locProp).Value);
            e.FillWidth = locStF;
            // The label editor needs the file named in property 21; without it nothing opens.
            if (locProp.Id == 23) { //Armatura tabella sfridi
                locStF = RalneVo.CadGeos.v2.CadType.CastStFromObj(((CadEditControl.v2.CadEditBox)propReport.Properties[21]).Value);
                if (string.IsNullOrEmpty(locStF)) {
                    return;
                }
            }

            string locIniDir = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\table";
            string locIniFile = string.Empty;
            mIsInEvent = true;
            if (locProp.Id != 23 && bCanWrite) { //No Armatura tabella sfridi
                if (!string.IsNullOrEmpty(locStF)) {
                    // The stored value is relative to the table folder. If the combined path
                    // cannot be split, the dialog starts at the table root with no file name.
                    locIniFile = locIniDir + @"\" + locStF;
                    try {
                        locIniDir = System.IO.Path.GetDirectoryName(locIniFile);
                        locStF = System.IO.Path.GetFileName(locIniFile);
                    } catch {
                        locIniDir = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\table";
                        locStF = string.Empty;
                    }
                }
                OpenFileDialog locDialog = new OpenFileDialog();
                locDialog.Reset();
                locDialog.Title = locProp.Label;
                locDialog.ShowHelp = false;
                locDialog.ShowReadOnly = false;
                locDialog.Multiselect = false;
                locDialog.CheckPathExists= true;
                // Property 21 may name a new Excel file, so its existence is not checked; the
                // others must be existing .cst files.
                if (locProp.Id == 21) {
                    locDialog.CheckFileExists = false;
                    locDialog.Filter = "Excel files (*.xls)|*.xls|All files (*.*)|*.*";
                } else {
                    locDialog.CheckFileExists= true;
                    locDialog.Filter = CommonSet.LeggiMessaggio(1629, false) + "|*.cst|All files (*.*)|*.*";
                }
                locDialog.InitialDirectory = locIniDir;
                locDialog.FileName =locStF;
                bool bExit = true;
                if (locDialog.ShowDialog(this) == DialogResult.OK) {
                    //
                    if (!string.IsNullOrEmpty(locDialog.FileName)) {
                        locIniDir = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\table";
                        // Both paths go through ExamePathSimb before the prefix test, so the
                        // stored value is what follows the table folder. Example: folder ...\table
                        // and chosen ...\table\sub\a.cst leave "sub\a.cst".
                        locIniFile = CommonSet.ExamePathSimb(locIniDir, true, true);
                        locIniDir = CommonSet.ExamePathSimb(locDialog.FileName, true, false);
                        if(locIniDir.StartsWith(locIniFile,StringComparison.OrdinalIgnoreCase)) {
                            locIniFile = locIniDir.Substring(locIniFile.Length);
                            if (!string.IsNullOrEmpty(locIniFile)) {
                                locIniFile = locIniFile.TrimStart('\\');
                            }
                            try {
                                locStF = System.IO.Path.GetFileName(locDialog.FileName);
                                bExit = false;
                            } catch {
                                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false), "TaltaNo",
                                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                        } else {
                            // A file outside the table folder is rejected with a message and the
                            // old value stays.
                            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false), "TaltaNo",
                                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    } else {
                        // An OK with no file name means clearing the value; the prompt below asks
                        // for confirmation, and answering No keeps the old value.
                        locIniDir = string.Empty;
                        locStF = string.Empty;
                        locIniFile = string.Empty;
                        bExit = false;
                    }
                    //
                    if (!bExit) {
                        if (string.IsNullOrEmpty(locStF)) {
                            if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1499, false) + "\r\n" +
                                                            CommonSet.LeggiMessaggio(169, false),"TaltaNo",
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) {
                                bExit = true;
                            }
                        } else {
                            locIniDir = locDialog.FileName;
                        }
                        if (!bExit) {
                            // locIniFile here is either the relative path or empty, which clears
                            // the property.
                            e.FillWidth = locIniFile;
                        }
                    }
                }
                locDialog.Dispose();
                locDialog = null;
            } else if (locProp.Id == 23) { //Armatura tabella sfridi
                // locIniFile is the label file from property 21 under the table folder. The second
                // file from property 22 is passed only if it exists, otherwise empty.
                locIniFile = locIniDir + @"\" + locStF;
                string locTst = string.Empty;
                locStF = RalneVo.CadGeos.v2.CadType.CastStFromObj(((CadEditControl.v2.CadEditBox)propReport.Properties[22]).Value);
                if (!string.IsNullOrEmpty(locStF)) {
                    locTst = locIniDir + @"\" + locStF;
                    if (!System.IO.File.Exists(locTst)) {
                        locTst = string.Empty;
                    }
                }
                frmSetLabel locFr = new frmSetLabel();
                locFr.CanWrite = bCanWrite;
                locFr.TypeLabel = 0;
                locFr.FontSizeToFit = RalneVo.CadGeos.v2.CadType.CastToBool(((CadEditControl.v2.CadEditBox)propReport.Properties[27]).Value, false);
                locFr.Initialize(locIniFile, locTst);
                locFr.Text = locProp.Label;
                if (locFr.ShowDialog(this) == DialogResult.OK) {
                    if (bCanWrite) {
                        // After the editor returns OK with write permission, optimization is
                        // allowed unless a prototype label has IdInfo 10016, 10017 or 10028.
                        // Property 25 is shown and enabled only when it is allowed.
                        isWizardChanged = true;
                        CommonSet.bNest_Label.bCanOptimize = true;
                        for (int i = 0; i < CommonSet.mNest_ProtoLabel.Count; i++) {
                            if (CommonSet.mNest_ProtoLabel[i].IdInfo == 10016 ||
                                CommonSet.mNest_ProtoLabel[i].IdInfo == 10017 ||
                                CommonSet.mNest_ProtoLabel[i].IdInfo == 10028) {
                                CommonSet.bNest_Label.bCanOptimize = false;
                            }
                        }
                        propReport.Properties[25].Visible = propReport.Properties[25].Enabled = CommonSet.bNest_Label.bCanOptimize;
                    }
                }
                // Any exception from disposing the label form is swallowed, so mIsInEvent is still
                // reset below.
                try {
                    locFr.Dispose();
                    locFr = null;
                } catch {
                }
            }
            //
            mIsInEvent = false;
        }

        /// <summary>
        /// Gives the CSV grid's text editing control the custom column menu in place of its default
        /// text menu.
        /// </summary>
        private void DataPcsv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (DesignMode) {
                return;
            }
            //
            if (dataPcsv.CurrentCell == null) {
                return;
            }
            
            DataGridViewCell locCell = dataPcsv.CurrentCell;
            if (locCell.ColumnIndex < 0 || locCell.RowIndex < 0) {
                return;
            }
            
            try {
                TextBox txtBox;
                txtBox = e.Control as TextBox;
                if (txtBox != null) {
                    txtBox.ContextMenuStrip = locMenuCSV;
                }
            } catch {
            }
        }

        /// <summary>
        /// Shows the column menu only while a CSV cell is being edited; e.Cancel stays true on
        /// every early return. All items are made visible first, then the ones that do not apply
        /// are hidden, so earlier openings leave no trace.
        /// </summary>
        private void LocMenuCSV_Opening(object sender, CancelEventArgs e) {
            e.Cancel = true;
            if (dataPcsv.CurrentCell == null || !dataPcsv.CurrentCell.IsInEditMode) {
                return;
            }
            foreach (ToolStripItem locI in locMenuCSV.Items) {
                locI.Visible = true;
            }
            int i = 0;
            // Edge code and rotation items need edges enabled; Colonna needs ordering enabled;
            // Slab needs at least one panel type.
            if (!cntPEdge.Checked) {
                locMenuCSV.Items["Cod_C0"].Visible = false;
                locMenuCSV.Items["Rot_C0"].Visible = false;
                locMenuCSV.Items["Cod_C1"].Visible = false;
                locMenuCSV.Items["Rot_C1"].Visible = false;
            }
            if (!cntPOrder.Checked) {
                locMenuCSV.Items["Colonna"].Visible = false;
            }

            if (locNumPanels == 0) {
                locMenuCSV.Items["Slab"].Visible = false;
            }

            // Hides the info items above the configured count. Example: a count of 3 hides Info4
            // through Info10; a count of 10 hides none.
            i = RalneVo.CadGeos.v2.CadType.CastToInt(cntPinfo.Value, 0, 0, 10);
            if (i < 10) {
                i++;
                while (i <= 10) {
                    locMenuCSV.Items["Info" + i.ToString()].Visible = false;
                    i++;
                }
            }

            // Hides the "M" plus key item for each key already typed in row 0 of any column, so
            // one key cannot be picked for two columns.
            i = 0;
            while (i < dataPcsv.ColumnCount) {
                string locSt = RalneVo.CadGeos.v2.CadType.CastStFromObj(dataPcsv[i, 0].Value).Trim();
                if (!string.IsNullOrEmpty(locSt)) {
                    int locIdx = locMenuCSV.Items.IndexOfKey("M" + locSt);
                    if (locIdx >= 0) {
                        locMenuCSV.Items[locIdx].Visible = false;
                    }
                }
                i++;
            }
            e.Cancel = false;

        }

        /// <summary>
        /// Replaces the whole text being edited with the clicked item's name minus its first
        /// character; nothing is inserted at the caret.
        /// </summary>
        private void LocMenuCSV_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            if (dataPcsv.CurrentCell == null || !dataPcsv.CurrentCell.IsInEditMode) {
                return;
            }
            TextBox txtBox = dataPcsv.EditingControl as TextBox;
            if (txtBox == null) {
                return;
            }
            txtBox.Text = e.ClickedItem.Name.Substring(1);
        }

        /// <summary>
        /// Releases the designer's component container only on explicit disposal, then lets the
        /// base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
