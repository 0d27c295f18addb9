/*
 * Event handlers for the main form of a servo-drive parameter tool, which reads, edits and sends
 * the parameters of a list of servo drives. On load it restores column-width fractions from the
 * registry. In OLE mode it then creates the Albatros application and the access-level object, and
 * in TCP mode it hides the Albatros controls instead. Selecting a servo rebuilds the grid from
 * that servo's parameters. Cell edits, whether typed or sent back from the fHex and fInt editor
 * forms, go through parList_CellEndEdit, which parses the text and updates the stored parameter. A
 * per-cell context menu sends one parameter to the drive, by OLE command 6 or over the IPC links;
 * _CellRowIndex, set by cell clicks, ties these handlers together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using RalneVo;
using RalneVo.ClassLibraries;
using RalneVo.SplashAbout.v2;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;

namespace RalneVo.DrariRex {
    public partial class fMain : Form {        
        #region enum
        /// <summary>
        /// The handlers use AlbatrosOLE and TcpClient. OLE and IPC are the same two values under the
        /// names the config file holds: ConfigFileCreation writes them as text and the reader matches
        /// them back by name, any other text falling back to OLE. RemoteOle and RemoteIpc are their
        /// names in fMain.cs.
        /// </summary>
        private enum CommType { AlbatrosOLE = 0, TcpClient = 1, OLE = AlbatrosOLE, IPC = TcpClient, RemoteOle = AlbatrosOLE, RemoteIpc = TcpClient };
        #endregion

        #region gui event hadler
        /// <summary>
        /// Loads the column widths before any communication set-up, so a registry failure still
        /// leaves usable defaults. An exception from InstantiateSupportApps is raised outside the
        /// try block, so it is not turned into the registry message.
        /// </summary>
        private void fMain_Load(object sender, EventArgs e) {
            // load user setting            
            try {
                // Opens Software\PRINEFEN\DrariRex under the current user one level at a time. Any
                // missing level falls back to the defaults, and each key that was opened is
                // closed.
                RegistryKey myReg = Registry.CurrentUser;
                RegistryKey subReg = myReg.OpenSubKey("Software");
                if(subReg != null) {
                    RegistryKey subReg1 = subReg.OpenSubKey("PRINEFEN");
                    if(subReg1 != null) {
                        RegistryKey subReg2 = subReg1.OpenSubKey("DrariRex");
                        if(subReg2 != null) {
                            _ColWidth0 = Convert.ToDouble(subReg2.GetValue("Col0"));
                            _ColWidth1 = Convert.ToDouble(subReg2.GetValue("Col1"));
                            _ColWidth2 = Convert.ToDouble(subReg2.GetValue("Col2"));
                            _ColWidth3 = Convert.ToDouble(subReg2.GetValue("Col3"));
                            _ColWidth4 = Convert.ToDouble(subReg2.GetValue("Col4"));
                            _ReadOnlyColWidth0 = Convert.ToDouble(subReg2.GetValue("ReadCol0"));
                            _ReadOnlyColWidth1 = Convert.ToDouble(subReg2.GetValue("ReadCol1"));
                            _ReadOnlyColWidth4 = Convert.ToDouble(subReg2.GetValue("ReadCol4"));
                            subReg2.Close();
                        } else {
                            // The defaults share the width out evenly: 5 × 0.2 = 1.0 for the
                            // editable table, and 3 × 0.3333 for the three columns that stay
                            // visible in the read-only table.
                            _ColWidth0 = 0.2;
                            _ColWidth1 = 0.2;
                            _ColWidth2 = 0.2;
                            _ColWidth3 = 0.2;
                            _ColWidth4 = 0.2;
                            _ReadOnlyColWidth0 = 0.3333;
                            _ReadOnlyColWidth1 = 0.3333;
                            _ReadOnlyColWidth4 = 0.3333;
                        }
                        subReg1.Close();
                    } else {
                        _ColWidth0 = 0.2;
                        _ColWidth1 = 0.2;
                        _ColWidth2 = 0.2;
                        _ColWidth3 = 0.2;
                        _ColWidth4 = 0.2;
                        _ReadOnlyColWidth0 = 0.3333;
                        _ReadOnlyColWidth1 = 0.3333;
                        _ReadOnlyColWidth4 = 0.3333;
                    }
                    subReg.Close();
                } else {
                    _ColWidth0 = 0.2;
                    _ColWidth1 = 0.2;
                    _ColWidth2 = 0.2;
                    _ColWidth3 = 0.2;
                    _ColWidth4 = 0.2;
                    _ReadOnlyColWidth0 = 0.3333;
                    _ReadOnlyColWidth1 = 0.3333;
                    _ReadOnlyColWidth4 = 0.3333;
                }
                myReg.Close();
            } catch(Exception ex) {
                // Any registry error, such as denied access or a value that is not a number, also
                // resets every width to the defaults before the message is shown.
                _ColWidth0 = 0.2;
                _ColWidth1 = 0.2;
                _ColWidth2 = 0.2;
                _ColWidth3 = 0.2;
                _ColWidth4 = 0.2;
                _ReadOnlyColWidth0 = 0.3333;
                _ReadOnlyColWidth1 = 0.3333;
                _ReadOnlyColWidth4 = 0.3333;
                MessageBox.Show("A problem occured in reading user settings data from registry: " + ex.Message);
            }
            // The OLE mode creates the support apps and syncs the show-window toggles with the
            // Albatros window. In TCP mode those controls are hidden instead, the menu's shortcut off.
            if(_gplComm == CommType.AlbatrosOLE) {
                _LoadingMessage.Text = "Loading...";
                _LoadingMessage.Show();
                InstantiateSupportApps();
                // Starts the toolbar button and the menu item in the same checked state as the
                // Albatros window's actual visibility.
                if(albatros.AppWindow.Visible) {
                    menuAlbatros.Checked = true;
                    cmdAlbatros.Checked = true;
                } else {
                    menuAlbatros.Checked = false;
                    cmdAlbatros.Checked = false;
                }
                // Enabling and then stopping leaves the timer idle. SendParToolStripTextBox_Click
                // starts it once it issues an OLE command.
                timerOLE.Enabled = true;
                timerOLE.Stop();
                _LoadingMessage.Close();
            } else {
                // Without OLE there is no Albatros window to toggle, so the separator, menu item
                // and toolbar button are hidden and the menu item is disabled.
                menuSepAlbatros.Visible = false;
                menuAlbatros.Visible = false;
                menuAlbatros.Enabled = false;
                cmdAlbatros.Visible = false;
                sepAlbatros.Visible = false;
            }
        }

        /// <summary>
        /// Runs three steps in order: create Albatros, check it has modules, then create the
        /// access-level object. The first failure throws an Exception carrying that step's message,
        /// and true is returned only when all three succeed.
        /// </summary>
        private bool InstantiateSupportApps() {
            string strError = "";
            if(InstantiateAlbatros(ref strError) == false) {
                throw new Exception(strError);
            }
            if(VerifyAlbatrosBasicProperties(ref strError) == false) {
                throw new Exception(strError);
            }
            if(IstantiatePrinefenPass(ref strError) == false) {
                throw new Exception(strError);
            }
            return true;
        }

        /// <summary>
        /// A missing file gives a message that includes the exception text. Any other failure gives
        /// a generic message, and in both cases false is returned.
        /// </summary>
        private bool InstantiateAlbatros(ref string error) {
            try {
                albatros = new AlbyApplication();
            } catch(System.IO.FileNotFoundException FNFe) {
                error = "Albatros not found. " + FNFe.Message;
                return false;
            } catch {
                error = "Albatros not initialized";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Requires albatros to be set already, so it must follow a successful InstantiateAlbatros.
        /// A configuration with zero modules counts as a failed start-up.
        /// </summary>
        private bool VerifyAlbatrosBasicProperties(ref string error) {
            if(albatros.Configuration.Modules.Count == 0) {
                error = "Albatros Error";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows or hides the Albatros window to match the toolbar button's checked state.
        /// </summary>
        private void cmdAlbatros_Click(object sender, EventArgs e) {
            if(cmdAlbatros.Checked) {
                albatros.AppWindow.Visible = true;
            } else {
                albatros.AppWindow.Visible = false;
            }
        }
        #region Access Level Management

        /// <summary>
        /// The AccessLevelChanged handler is attached only after the object is built. A failed
        /// construction returns false before subscribing.
        /// </summary>
        private bool IstantiatePrinefenPass(ref string error) {
            try {
                prinefenPass = new RalneVo.Base.AccessLevelManagement.TpaPass();
            } catch(System.IO.FileNotFoundException FNFe) {
                error = "PrinefenPass - file not found exception. " + FNFe.Message;
                return false;
            } catch {
                error = "PrinefenPass Error";
                return false;
            }
            prinefenPass.AccessLevelChanged += new RalneVo.Base.AccessLevelManagement.TpaPass.AccessLevelChangeEventHandler(prinefenPass_AccessLevelChanged);

            return true;
        }

        /// <summary>
        /// The access-level change event is subscribed but currently handled with no action.
        /// </summary>
        private void prinefenPass_AccessLevelChanged(object sender, RalneVo.Base.AccessLevelManagement.TpaPass.AccessLevelChangeEventArgs alcEA) {
        }

        #endregion Access Level Management

        private void cmdViewFile_Click(object sender, EventArgs e) { ViewParameters(); }

        private void cmdConnect_Click(object sender, EventArgs e) { Connect(); }

        /// <summary>
        /// Rebuilds the grid for the newly selected servo: clears and recreates the columns,
        /// applies the saved widths, then adds one row per parameter. Row index and parameter list
        /// index stay equal, which CellEndEdit and the send handler rely on.
        /// </summary>
        private void cmbServoNumber_SelectedIndexChanged(object sender, EventArgs e) {
            txtServoType.Text = _ServoList[cmbServoNumber.SelectedIndex].ServoType.ToString();
            InitializeTable();

            LoadColumnsWidth(false);
            System.Collections.Generic.List<Parameter> pars = _ServoList[cmbServoNumber.SelectedIndex].GetParameters();
            string parName;
            foreach(Parameter par in pars) {
                string tmp0 = "Pn";
                // The parameter name is shown as "Pn" plus its number in hex; for example, Name
                // 0x100 gives "Pn100".
                parName = tmp0 + par.Name.ToString("X");
                // The flag is held true while the row is added and styled, and cleared afterwards.
                _ColWidthChangeBlocked = true;
                parList.Rows.Add(parName,
                                 par.ParameterFormat == Parameter.FormatEnum.Hex ? _ServoList[cmbServoNumber.SelectedIndex].ServoType == ServoDrive.ServoTypeEnum.OmronG5 ? Create6DigitHexParameter(String.Format("{0:X}", par.Value)) : Create4DigitHexParameter(String.Format("{0:X}", par.Value)) : par.Value.ToString(),
                                 par.EnableType.ToString(),
                                 par.Size.ToString(),
                                 par.Description);
                // Hex cells are bold and get an "H" suffix, so "001A" is shown as "001AH". Later
                // handlers strip or re-add that suffix.
                if(par.ParameterFormat == Parameter.FormatEnum.Hex) {
                    parList[1, parList.Rows.Count - 1].Style.Font = new Font("TimesNewRoman", 8, FontStyle.Bold);
                    parList[1, parList.Rows.Count - 1].Value = parList[1, parList.Rows.Count - 1].Value.ToString() + "H";
                } else {
                    parList[1, parList.Rows.Count - 1].Style.Font = new Font("TimesNewRoman", 8, FontStyle.Regular);
                }
                _ColWidthChangeBlocked = false;
                // Each Value cell gets its own context menu whose Text and single item both begin
                // with the row index followed by "||". The Opened handler parses that index back
                // out to select the cell, and the item's click sends the parameter.
                parList[1, parList.Rows.Count - 1].ContextMenuStrip = new ContextMenuStrip();
                parList[1, parList.Rows.Count - 1].ContextMenuStrip.Text = (parList.Rows.Count - 1).ToString() + "||" + " Send Parameter to ServoDrive";
                parList[1, parList.Rows.Count - 1].ContextMenuStrip.Opened += new EventHandler(parListCellContextMenuStrip_Click);
                parList[1, parList.Rows.Count - 1].ContextMenuStrip.Items.Add((parList.Rows.Count - 1).ToString() + "||" + " Send Parameter to ServoDrive");
                parList[1, parList.Rows.Count - 1].ContextMenuStrip.Items[0].Click += new EventHandler(SendParToolStripTextBox_Click);
                // Parameters already marked modified keep the modified colour when the grid is
                // rebuilt.
                if(par.Modified) {
                    parList[1, parList.RowCount - 1].Style.BackColor = _ParModifiedColor;
                } else {
                    parList[1, parList.RowCount - 1].Style.BackColor = Color.White;
                }
            }
            // Copying is enabled only when file reading is also enabled.
            if(cmdReadFile.Enabled) {
                cmdCopyPar.Enabled = true;
            }
        }

        private void cmdGetParam_Click(object sender, EventArgs e) { GetParameters(); }

        /// <summary>
        /// Lets the user pick one servo, stores the choice in _ServoSelectedForSendOrReceive, and
        /// reads that servo's parameters. A cancelled dialog does nothing.
        /// </summary>
        private void cmdGetSingleAxeParam_Click(object sender, EventArgs e) {
            fServoSelect fSelect = new fServoSelect(_ServoList);
            if(DialogResult.OK == fSelect.ShowDialog()) {
                _ServoSelectedForSendOrReceive = fSelect.Selected;
                GetSingleAxeParameters(_ServoSelectedForSendOrReceive);
            }
        }
        private void cmdSetParam_Click(object sender, EventArgs e) { SetParameters(); }

        /// <summary>
        /// After a servo is chosen, OLE mode calls SetSingleAxeParameters directly. TCP mode sends
        /// command 5 on the uplink and records it in _Command and _LastCommand, and sends nothing
        /// when the uplink is null.
        /// </summary>
        private void cmdSetSingleAxeParam_Click(object sender, EventArgs e) {
            fServoSelect fSelect = new fServoSelect(_ServoList);
            if(DialogResult.OK == fSelect.ShowDialog()) {
                _ServoSelectedForSendOrReceive = fSelect.Selected;
                switch(_gplComm) {
                    case CommType.AlbatrosOLE:
                        SetSingleAxeParameters(_ServoSelectedForSendOrReceive);
                        break;
                    case CommType.TcpClient:
                        if(_UpLinkGplIpc != null) {
                            _Command = new short[2] { 5, 0 };
                            _UpLinkGplIpc.Send(0, 5);
                            _LastCommand = 5;
                        }
                        break;
                }
            }
        }

        private void cmdSaveFile_Click(object sender, EventArgs e) { SaveParameters(); }

        private void cmdReadFile_Click(object sender, EventArgs e) { ReadParameters(); }

        private void cmdCopyPar_Click(object sender, EventArgs e) { CopyParameters(); }
        #endregion

        #region helper function

        /// <summary>
        /// Builds the editable layout, in which only column 1 (Value) accepts edits. Column
        /// positions 0 to 4 are fixed because other handlers index cells by number.
        /// </summary>
        private void InitializeTable() {
            _ColWidthChangeBlocked = true;
            parList.Rows.Clear();
            parList.Columns.Clear();
            parList.Columns.Add("Parameter", "Parameter"); //col index 0
            parList.Columns[0].ReadOnly = true;
            parList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns.Add("Value", "Value"); //col index 1
            parList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns.Add("Enable", "Enable"); //col index 2
            parList.Columns[2].ReadOnly = true;
            parList.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns.Add("Size", "Size"); //col index 3
            parList.Columns[3].ReadOnly = true;
            parList.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns.Add("Description", "Description"); //col index 4
            parList.Columns[4].ReadOnly = true;
            parList.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            _ColWidthChangeBlocked = false;
        }

        /// <summary>
        /// Same layout as InitializeTable, but every column is read-only and columns 2 (Enable) and
        /// 3 (Size) are hidden. CellDoubleClick treats a hidden Enable column as view-only mode.
        /// </summary>
        private void InitializeTableReadOnly() {
            _ColWidthChangeBlocked = true;
            parList.Rows.Clear();
            parList.Columns.Clear();
            parList.Columns.Add("Parameter", "Parameter"); //col index 0
            parList.Columns[0].ReadOnly = true;
            parList.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns.Add("Value", "Value"); //col index 1
            parList.Columns[1].ReadOnly = true;
            parList.Columns[1].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns.Add("Enable", "Enable"); //col index 2
            parList.Columns[2].ReadOnly = true;
            parList.Columns[2].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns[2].Visible = false;
            parList.Columns.Add("Size", "Size"); //col index 3
            parList.Columns[3].ReadOnly = true;
            parList.Columns[3].SortMode = DataGridViewColumnSortMode.NotSortable;
            parList.Columns[3].Visible = false;
            parList.Columns.Add("Description", "Description"); //col index 4
            parList.Columns[4].ReadOnly = true;
            parList.Columns[4].SortMode = DataGridViewColumnSortMode.NotSortable;
            _ColWidthChangeBlocked = false;
        }

        /// <summary>
        /// Left-pads with zeros to four characters; longer text is returned unchanged. The loop
        /// bound uses the original length, so "7" gets three zeros and becomes "0007".
        /// </summary>
        private string Create4DigitHexParameter(string hexPar) {
            if(hexPar.Length >= 4) return hexPar;
            string res = hexPar;
            for(int i = 0; i < 4 - hexPar.Length; i++) {
                res = "0" + res;
            }
            return res;
        }

        /// <summary>
        /// Left-pads with zeros to six characters; for example "1A" becomes "00001A". Text of six
        /// or more characters is returned as is.
        /// </summary>
        private string Create6DigitHexParameter(string hexPar) {
            if(hexPar.Length >= 6) return hexPar;
            string res = hexPar;
            for(int i = 0; i < 6 - hexPar.Length; i++) {
                res = "0" + res;
            }
            return res;
        }

        /// <summary>
        /// Parses the edited Value cell and stores it in the selected servo's parameter at the same
        /// row index. If parsing or updating throws, the catch block restores the cell from the
        /// stored value. It is also called directly by the fHex and fInt modification handlers.
        /// </summary>
        private void parList_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            int curRowIndex = e.RowIndex;
            string parTxt;
            try {
                parTxt = parList[e.ColumnIndex, e.RowIndex].Value.ToString();
                int parValue;
                Parameter.FormatEnum curParFormat = _ServoList[cmbServoNumber.SelectedIndex].GetParameters()[curRowIndex].ParameterFormat;
                if(curParFormat == Parameter.FormatEnum.Hex) {
                    String s = parTxt;
                    // A trailing "H" is removed before parsing, so "01FFH" is parsed as hex
                    // "01FF", which is 511.
                    if(s[s.Length - 1] == 'H') {
                        s = parTxt.Substring(0, parList[e.ColumnIndex, e.RowIndex].Value.ToString().Length - 1);
                        parList[e.ColumnIndex, e.RowIndex].Value = s;
                    }
                    parValue = int.Parse(s, System.Globalization.NumberStyles.HexNumber);
                } else {
                    parValue = int.Parse(parTxt);
                }
                // The cell is coloured as modified only when UpdateParameter returns true.
                if(_ServoList[cmbServoNumber.SelectedIndex].UpdateParameter(curRowIndex, parValue)) {
                    parList[e.ColumnIndex, e.RowIndex].Style.BackColor = _ParModifiedColor;
                }
                parList[e.ColumnIndex, e.RowIndex].Value = parList[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper();
                // Hex text without its suffix is padded and given "H" again. Formatting a string
                // with {0:X} leaves it unchanged, so the cell text itself is padded; for example
                // "ff" becomes "FF", then "00FFH" on a non-G5 drive.
                if(curParFormat == Parameter.FormatEnum.Hex && parList[e.ColumnIndex, e.RowIndex].Value.ToString()[parList[e.ColumnIndex, e.RowIndex].Value.ToString().Length - 1] != 'H') {
                    parList[e.ColumnIndex, e.RowIndex].Value = _ServoList[cmbServoNumber.SelectedIndex].ServoType == ServoDrive.ServoTypeEnum.OmronG5 ? Create6DigitHexParameter(String.Format("{0:X}", parList[e.ColumnIndex, e.RowIndex].Value.ToString())) : Create4DigitHexParameter(String.Format("{0:X}", parList[e.ColumnIndex, e.RowIndex].Value.ToString()));
                    parList[e.ColumnIndex, e.RowIndex].Value = parList[e.ColumnIndex, e.RowIndex].Value + "H";
                }
            } catch {
                // Recovery path: the cell is rewritten from the parameter's stored value, in hex
                // with padding and "H" or as a decimal integer, so invalid input is discarded.
                int tmpValue = _ServoList[cmbServoNumber.SelectedIndex].GetParameters()[curRowIndex].Value;
                parTxt = tmpValue.ToString();
                Parameter.FormatEnum curParFormat = _ServoList[cmbServoNumber.SelectedIndex].GetParameters()[curRowIndex].ParameterFormat;
                if(curParFormat == Parameter.FormatEnum.Hex) {
                    parTxt = int.Parse(parTxt).ToString("X");
                    parList[e.ColumnIndex, e.RowIndex].Value = _ServoList[cmbServoNumber.SelectedIndex].ServoType == ServoDrive.ServoTypeEnum.OmronG5 ? Create6DigitHexParameter(String.Format("{0:X}", parTxt)) : Create4DigitHexParameter(String.Format("{0:X}", parTxt));
                } else {
                    parList[e.ColumnIndex, e.RowIndex].Value = int.Parse(parTxt);
                }
                parList[e.ColumnIndex, e.RowIndex].Value = parList[e.ColumnIndex, e.RowIndex].Value.ToString().ToUpper();
                if(curParFormat == Parameter.FormatEnum.Hex && parList[e.ColumnIndex, e.RowIndex].Value.ToString()[parList[e.ColumnIndex, e.RowIndex].Value.ToString().Length - 1] != 'H') {
                    parList[e.ColumnIndex, e.RowIndex].Value = parList[e.ColumnIndex, e.RowIndex].Value + "H";
                }

                // Any open hex or integer editor is unhooked from its events and disposed, so it
                // stops writing into the grid after a failed edit.
                if(_hexForm != null) {
                    _hexForm.HexValueValidated -= new fHex.HexValueValidatedEventHandler(_hexForm_HexValueValidated);
                    _hexForm.HexValueModification -= new fHex.HexValueModifiedEventHandler(_hexForm_HexValueModification);
                    _hexForm.Dispose();
                }
                if(_intForm != null) {
                    _intForm.IntValueModification -= new fInt.IntValueModifiedEventHandler(_intForm_IntValueModification);
                    _intForm.IntValueValidated -= new fInt.IntValueValidatedEventHandler(_intForm_IntValueValidated);
                    _intForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Opens an editor only for a real cell in the column headed "Value". The parameter
        /// descriptions are looked up by the shown servo type, using _viewOnlyServoType when no
        /// servo is selected in the combo box. No matching type opens nothing.
        /// </summary>
        private void parList_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
            if(e.ColumnIndex >= 0 && parList.Columns[e.ColumnIndex].HeaderText == "Value" && e.RowIndex >= 0) {
                ServoDrive.ServoTypeEnum shownServoType = ServoDrive.ServoTypeEnum.NoServoDrive;
                if(cmbServoNumber.SelectedIndex < 0) {
                    shownServoType = _viewOnlyServoType;
                } else {
                    shownServoType = _ServoList[cmbServoNumber.SelectedIndex].ServoType;
                }
                int listIndex = -1;
                for(int i = 0; i < _ServoTypesParametersDescription.Count; i++) {
                    if(_ServoTypesParametersDescription[i].ServoType == shownServoType) {
                        listIndex = i;
                        break;
                    }
                }
                if(listIndex >= 0) {
                    System.Collections.Generic.List<Parameter> pars = _ServoTypesParametersDescription[listIndex].GetParameters();
                    // Any previous hex editor is unhooked and disposed first, so at most one is
                    // live and stale handlers do not write into the grid.
                    if(pars[e.RowIndex].ParameterFormat == Parameter.FormatEnum.Hex) {
                        if(_hexForm != null) {
                            _hexForm.HexValueValidated -= new fHex.HexValueValidatedEventHandler(_hexForm_HexValueValidated);
                            _hexForm.HexValueModification -= new fHex.HexValueModifiedEventHandler(_hexForm_HexValueModification);
                            _hexForm.Dispose();
                        }

                        // Drops the last character, which is expected to be the "H" suffix. Values
                        // longer than four digits, such as six-digit ones, open no editor.
                        string tmpValue = parList[e.ColumnIndex, e.RowIndex].Value.ToString().Substring(0, parList[e.ColumnIndex, e.RowIndex].Value.ToString().Length - 1);
                        if(tmpValue.Length <= 4) {
                            bool isViewOnlyMode = this.parList.Columns[2].Visible ? false : true;
                            _hexForm = new fHex("Pn" + String.Format("{0:X}", pars[e.RowIndex].Name) + " - " + pars[e.RowIndex].Description, tmpValue, pars[e.RowIndex].HexDescription, isViewOnlyMode);
                            // Places the editor 10 pixels from the right edge and centred
                            // vertically; for example, a 300×200 form on a 1920×1080 screen goes
                            // to (1610, 440).
                            _hexForm.Location = new Point(Screen.PrimaryScreen.Bounds.Width - _hexForm.Width - 10, (Screen.PrimaryScreen.Bounds.Height - _hexForm.Height) / 2);
                            _hexForm.HexValueModification += new fHex.HexValueModifiedEventHandler(_hexForm_HexValueModification);
                            _hexForm.HexValueValidated += new fHex.HexValueValidatedEventHandler(_hexForm_HexValueValidated);
                            _hexForm.Show();
                        }
                    } else {
                        // Integer parameters with a description get the fInt editor, built in the
                        // same way as the hex one. The cell value is converted with
                        // Convert.ToInt32, so it must be plain decimal text.
                        if(pars[e.RowIndex].ParameterFormat == Parameter.FormatEnum.IntDescribed) {
                            if(_intForm != null) {
                                _intForm.IntValueModification -= new fInt.IntValueModifiedEventHandler(_intForm_IntValueModification);
                                _intForm.IntValueValidated -= new fInt.IntValueValidatedEventHandler(_intForm_IntValueValidated);
                                _intForm.Dispose();
                            }
                            bool isViewOnlyMode = this.parList.Columns[2].Visible ? false : true;
                            _intForm = new fInt("Pn" + String.Format("{0:X}", pars[e.RowIndex].Name) + " - " + pars[e.RowIndex].Description, Convert.ToInt32(parList[e.ColumnIndex, e.RowIndex].Value), pars[e.RowIndex].HexDescription, isViewOnlyMode);
                            _intForm.Location = new Point(Screen.PrimaryScreen.Bounds.Width - _intForm.Width - 10, (Screen.PrimaryScreen.Bounds.Height - _intForm.Height) / 2);
                            _intForm.IntValueModification += new fInt.IntValueModifiedEventHandler(_intForm_IntValueModification);
                            _intForm.IntValueValidated += new fInt.IntValueValidatedEventHandler(_intForm_IntValueValidated);
                            _intForm.Show();
                        } else {
                            // For any other format, both editors are closed so that neither stays
                            // linked to a different row.
                            if(_hexForm != null) {
                                _hexForm.HexValueValidated -= new fHex.HexValueValidatedEventHandler(_hexForm_HexValueValidated);
                                _hexForm.HexValueModification -= new fHex.HexValueModifiedEventHandler(_hexForm_HexValueModification);
                                _hexForm.Dispose();
                            }
                            if(_intForm != null) {
                                _intForm.IntValueModification -= new fInt.IntValueModifiedEventHandler(_intForm_IntValueModification);
                                _intForm.IntValueValidated -= new fInt.IntValueValidatedEventHandler(_intForm_IntValueValidated);
                                _intForm.Dispose();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// When the editor confirms its value, the grid leaves edit mode.
        /// </summary>
        private void _intForm_IntValueValidated(object sender, fInt.IntValueValidatedEventArgs ivvEA) {
            parList.EndEdit();
        }

        /// <summary>
        /// Writes the editor's new value into the cell last recorded by parList_CellClick, then
        /// runs the end-edit logic to parse and store it. The recorded indices must still point at
        /// the cell the editor was opened for.
        /// </summary>
        private void _intForm_IntValueModification(object sender, fInt.IntValueModificationEventArgs ivmEA) {
            parList[_CellColIndex, _CellRowIndex].Value = ivmEA.NewValue;
            DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(_CellColIndex, _CellRowIndex);
            parList_CellEndEdit(sender, e);
        }

        private void _hexForm_HexValueValidated(object sender, fHex.HexValueValidatedEventArgs hvvEA) {
            parList.EndEdit();
        }

        /// <summary>
        /// Same path as the integer editor: write the new value to the recorded cell, then parse
        /// and store it through parList_CellEndEdit.
        /// </summary>
        private void _hexForm_HexValueModification(object sender, fHex.HexValueModificationEventArgs hvmEA) {
            parList[_CellColIndex, _CellRowIndex].Value = hvmEA.NewValue;
            DataGridViewCellEventArgs e = new DataGridViewCellEventArgs(_CellColIndex, _CellRowIndex);
            parList_CellEndEdit(sender, e);
        }

        /// <summary>
        /// Keeps a single selected cell and records its column and row in _CellColIndex and
        /// _CellRowIndex, which the editor and send handlers read. Header clicks (index -1) clear
        /// the selection without changing the recorded cell.
        /// </summary>
        private void parList_CellClick(object sender, DataGridViewCellEventArgs e) {
            if(parList.SelectedCells.Count > 0) {
                parList[parList.SelectedCells[0].ColumnIndex, parList.SelectedCells[0].RowIndex].Selected = false;
            }
            if(e.RowIndex >= 0 && e.ColumnIndex >= 0) {
                parList[e.ColumnIndex, e.RowIndex].Selected = true;
                _CellColIndex = e.ColumnIndex;
                _CellRowIndex = e.RowIndex;
            }
        }

        private void parListCellContextMenuStrip_Click(object sender, EventArgs e) {
            ContextMenuStrip cms = (ContextMenuStrip)sender;
            _CellColIndex = 1;
            // Splitting on '|' turns "3|| Send Parameter to ServoDrive" into "3", "", " Send…", so
            // element 0 is the row index. The column is fixed to 1, the Value column.
            _CellRowIndex = Convert.ToInt32(cms.Text.Split(new char[] { '|', '|' })[0]);
            DataGridViewCellEventArgs eda = new DataGridViewCellEventArgs(_CellColIndex, _CellRowIndex);
            parList_CellClick(sender, eda);
        }

        /// <summary>
        /// Sends the parameter in row _CellRowIndex of the selected servo. In both modes the
        /// "Sending Parameter..." message is shown at the end.
        /// </summary>
        private void SendParToolStripTextBox_Click(object sender, EventArgs e) {
            switch(_gplComm) {
                case CommType.AlbatrosOLE:
                    System.Collections.Generic.List<Parameter> lp = _ServoList[cmbServoNumber.SelectedIndex].GetParameters();
                    // The five OLE slots hold the 1-based servo number, name, size, enable type
                    // and value. They are filled before _OLECommand is set to 6, so the values are
                    // in place when the command appears. The buttons are disabled and the timer
                    // started beforehand.
                    _OLEParToUpdate[0].Value = cmbServoNumber.SelectedIndex + 1;
                    _OLEParToUpdate[1].Value = lp[_CellRowIndex].Name;
                    _OLEParToUpdate[2].Value = lp[_CellRowIndex].Size;
                    _OLEParToUpdate[3].Value = (int)lp[_CellRowIndex].EnableType;
                    _OLEParToUpdate[4].Value = lp[_CellRowIndex].Value;
                    _LastCommand = 6;
                    DisableAllCommandButtons();
                    timerOLE.Start();
                    _OLECommand.Value = 6;
                    break;
                case CommType.TcpClient:
                    if(_UpLinkGplIpc != null) {
                        // TCP mode first sends command 6 on the uplink, then the parameter data on
                        // a second link. Each step is skipped when its link is null.
                        _Command = new short[2] { 6, 0 };
                        _UpLinkGplIpc.Send(0, 6);
                        _LastCommand = 6;
                    }
                    if(_UpDataSingleParGplIpc != null) {
                        System.Collections.Generic.List<Parameter> ps = _ServoList[cmbServoNumber.SelectedIndex].GetParameters();

                        MemoryStream lMStream;
                        // Builds a block of 16-bit words: pairs 0–1 hold the servo number, 2–3 the
                        // name, 4–5 the size, 6–7 the enable type and 8–9 the value.
                        _SingleParUpdate = new short[_SingleParUpdateSize];
                        short ltmp0, ltmp1;

                        // servo number
                        lMStream = new MemoryStream();
                        // Each field is written with BinaryWriter, which is little-endian, and
                        // read back as two Int16 words, low word first. For example, servo 3 gives
                        // 3 and 0, and value 70000 (0x00011170) gives 4464 and 1.
                        BinaryWriter lWriter0 = new BinaryWriter(lMStream);
                        lWriter0.Write((int)(cmbServoNumber.SelectedIndex + 1));
                        lWriter0.Seek(0, SeekOrigin.Begin);
                        BinaryReader lReader0 = new BinaryReader(lMStream);
                        ltmp0 = lReader0.ReadInt16();
                        ltmp1 = lReader0.ReadInt16();
                        _SingleParUpdate[0] = ltmp0;
                        _SingleParUpdate[1] = ltmp1;

                        //parameter name
                        lMStream = new MemoryStream();
                        BinaryWriter lWriter1 = new BinaryWriter(lMStream);
                        lWriter1.Write(ps[_CellRowIndex].Name);
                        lWriter1.Seek(0, SeekOrigin.Begin);
                        BinaryReader lReader1 = new BinaryReader(lMStream);
                        ltmp0 = lReader1.ReadInt16();
                        ltmp1 = lReader1.ReadInt16();
                        _SingleParUpdate[2] = ltmp0;
                        _SingleParUpdate[3] = ltmp1;

                        //parameter size
                        lMStream = new MemoryStream();
                        BinaryWriter lWriter2 = new BinaryWriter(lMStream);
                        lWriter2.Write(ps[_CellRowIndex].Size);
                        lWriter2.Seek(0, SeekOrigin.Begin);
                        BinaryReader lReader2 = new BinaryReader(lMStream);
                        ltmp0 = lReader2.ReadInt16();
                        ltmp1 = lReader2.ReadInt16();
                        _SingleParUpdate[4] = ltmp0;
                        _SingleParUpdate[5] = ltmp1;

                        //parameter enable type
                        lMStream = new MemoryStream();
                        BinaryWriter lWriter3 = new BinaryWriter(lMStream);
                        lWriter3.Write((int)ps[_CellRowIndex].EnableType);
                        lWriter3.Seek(0, SeekOrigin.Begin);
                        BinaryReader lReader3 = new BinaryReader(lMStream);
                        ltmp0 = lReader3.ReadInt16();
                        ltmp1 = lReader3.ReadInt16();
                        _SingleParUpdate[6] = ltmp0;
                        _SingleParUpdate[7] = ltmp1;

                        //parameter value
                        lMStream = new MemoryStream();
                        BinaryWriter lWriter4 = new BinaryWriter(lMStream);
                        lWriter4.Write(ps[_CellRowIndex].Value);
                        lWriter4.Seek(0, SeekOrigin.Begin);
                        BinaryReader lReader4 = new BinaryReader(lMStream);
                        ltmp0 = lReader4.ReadInt16();
                        ltmp1 = lReader4.ReadInt16();
                        _SingleParUpdate[8] = ltmp0;
                        _SingleParUpdate[9] = ltmp1;
                        short lCommand = 0;
                        // The block is passed by reference to its first element, together with
                        // _SingleParUpdateSize as the length, under command 0.
                        _UpDataSingleParGplIpc.SendData(lCommand, ref _SingleParUpdate[0], _SingleParUpdateSize);
                    }
                    break;
            }
            _LoadingMessage.Text = "Sending Parameter...";
            _LoadingMessage.Show();
        }

        /// <summary>
        /// The menu items repeat the toolbar actions and share the same methods.
        /// </summary>
        private void menuView_Click(object sender, EventArgs e) { ViewParameters(); }

        private void menuConnect_Click(object sender, EventArgs e) { Connect(); }

        private void menuGetPar_Click(object sender, EventArgs e) { GetParameters(); }

        /// <summary>
        /// Same flow as cmdGetSingleAxeParam_Click: choose one servo, then read its parameters.
        /// </summary>
        private void menuGetSingleAxeParamToolStripMenuItem_Click(object sender, EventArgs e) {
            fServoSelect fSelect = new fServoSelect(_ServoList);
            if(DialogResult.OK == fSelect.ShowDialog()) {
                _ServoSelectedForSendOrReceive = fSelect.Selected;
                GetSingleAxeParameters(_ServoSelectedForSendOrReceive);
            }
        }

        private void menuSetPar_Click(object sender, EventArgs e) { SetParameters(); }

        /// <summary>
        /// Same flow as cmdSetSingleAxeParam_Click: a direct call in OLE mode, or command 5 on the
        /// uplink in TCP mode.
        /// </summary>
        private void menuSetSingleAxeParamToolStripMenuItem_Click(object sender, EventArgs e) {
            fServoSelect fSelect = new fServoSelect(_ServoList);
            if(DialogResult.OK == fSelect.ShowDialog()) {
                _ServoSelectedForSendOrReceive = fSelect.Selected;
                switch(_gplComm) {
                    case CommType.AlbatrosOLE:
                        SetSingleAxeParameters(_ServoSelectedForSendOrReceive);
                        break;
                    case CommType.TcpClient:
                        if(_UpLinkGplIpc != null) {
                            _Command = new short[2] { 5, 0 };
                            _UpLinkGplIpc.Send(0, 5);
                            _LastCommand = 5;
                        }
                        break;
                }
            }
        }

        private void menuReadFromFile_Click(object sender, EventArgs e) { ReadParameters(); }

        private void menuSave_Click(object sender, EventArgs e) { SaveParameters(); }

        private void menuCopy_Click(object sender, EventArgs e) { CopyParameters(); }
        /// <summary>
        /// Exit and About delegate to the form's shared methods.
        /// </summary>
        private void menuExit_Click(object sender, EventArgs e) { Exit(); }

        private void menuAbout_Click(object sender, EventArgs e) { About(); }

        #endregion
    }
}
