/*
 * Runs a modal dialog that picks one of five lead-in/lead-out modes, edits that mode's values and
 * returns the result in mbsPlane and mbSelect. Before the dialog is shown, a caller may put a
 * delimited field string in mbsPlane. Load reads it to decide whether the arc and cover modes are
 * offered and to prefill the cover values, and then restores the last saved entries from the ini
 * file. The selected radio button picks which hidden tab page is shown. On OK the inputs are
 * validated, mbsPlane is rebuilt from scratch, mbSelect is set to an output code and the entries
 * are saved for next time. Picking a coordinate through txtX or txtY hides the form and raises
 * IsQuotaXY so the caller can supply the point with AssignPoint.
 */
namespace RalneVo.TaltaNo {
    public class frmToolInOut : System.Windows.Forms.Form {
        /// <summary>
        /// Stays false until Load finishes. The CheckedChanged handlers test it, so the control
        /// changes made while restoring state do not trigger their enable logic. Load applies that
        /// logic once itself at the end.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// Taken from CommonSet.m_KeyTool on Load. It is appended to "INOUT" to form the ini key,
        /// and comparing it with m_KeyToolLead switches the dialog into lead mode.
        /// </summary>
        private string nameKey;
        /// <summary>
        /// Set by txtQuota_Browser and read by the caller through IsQuotaXY. Load resets it on
        /// every call, even when the rest of the load is skipped.
        /// </summary>
        private bool bEnableQuotaXY;
        /// <summary>
        /// Both flags start true and are cleared only by fields read from the incoming mbsPlane.
        /// They decide whether radio buttons 3 and 4 stay enabled.
        /// </summary>
        private bool bIsArcoXYZ;
        private bool bIsCover;

        /// <summary>
        /// Means two different things. During Load and while radios change, it is the radio index
        /// 0..4. After OK, it is an output code: radio 0 or 1 gives 0, radio 2 gives 1, radio 3
        /// gives 5, and radio 4 gives 2, 3, 4 or 0 depending on which cover boxes are ticked.
        /// </summary>
        internal int mbSelect;
        /// <summary>
        /// Input before Load and output after OK. cmdOk_Click clears it before appending fields, so
        /// it holds a complete result only when DialogResult is OK.
        /// </summary>
        internal string mbsPlane;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
       
        private DevComponents.DotNetBar.Controls.GroupPanel grpInOut;
        private System.Windows.Forms.RadioButton opzInOut4;
        private System.Windows.Forms.RadioButton opzInOut3;
        private System.Windows.Forms.RadioButton opzInOut2;
        private System.Windows.Forms.RadioButton opzInOut1;
        private System.Windows.Forms.RadioButton opzInOut0;
        
        private DevComponents.DotNetBar.TabControl tabP;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel6;
        
        private DevComponents.DotNetBar.TabItem tabP0;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel9;
        
        private DevComponents.DotNetBar.TabItem tabP2;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel7;
        
        private DevComponents.DotNetBar.TabItem tabP1;
        private RalneVo.CadEditControl.v2.CadEditBox txtY;
        private RalneVo.CadEditControl.v2.CadEditBox txtX;
        private DevComponents.DotNetBar.LabelX lblY;
        private DevComponents.DotNetBar.LabelX lblX;
        
        private RalneVo.CadEditControl.v2.CadEditBox txtU;
        private DevComponents.DotNetBar.LabelX lblU;
        private System.Windows.Forms.CheckBox cnt3d;
        private RalneVo.CadEditControl.v2.CadEditBox txtR;
        private DevComponents.DotNetBar.LabelX lblR;
        private RalneVo.CadEditControl.v2.CadEditBox txtA;
        private DevComponents.DotNetBar.LabelX lblA;
        private System.Windows.Forms.CheckBox chkXYRel;
        private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
        private DevComponents.DotNetBar.TabItem tabP3;
        private System.Windows.Forms.CheckBox chkZ1Rel;
        private RalneVo.CadEditControl.v2.CadEditBox txtZ1;
        private DevComponents.DotNetBar.LabelX lblZ1;
        private System.Windows.Forms.CheckBox chkZRel;
        private RalneVo.CadEditControl.v2.CadEditBox txtZ;
        private DevComponents.DotNetBar.LabelX lblZ;
        
        private System.Windows.Forms.CheckBox chkCoverOut;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCoverOut;
        private System.Windows.Forms.CheckBox chkZoutRel;
        private RalneVo.CadEditControl.v2.CadEditBox txtZout;
        private DevComponents.DotNetBar.LabelX lblZout;
        private RalneVo.CadEditControl.v2.CadEditBox txtUout;
        private DevComponents.DotNetBar.LabelX lblUout;
        private System.Windows.Forms.CheckBox chkCoverIn;
        private DevComponents.DotNetBar.Controls.GroupPanel grpCoverIn;
        private System.Windows.Forms.CheckBox chkZinRel;
        private RalneVo.CadEditControl.v2.CadEditBox txtZin;
        private DevComponents.DotNetBar.LabelX lblZin;
        private RalneVo.CadEditControl.v2.CadEditBox txtUin;
        private DevComponents.DotNetBar.LabelX lblUIn;
        private System.Windows.Forms.ContextMenuStrip locMenuHelp;
        private System.Windows.Forms.ToolStripMenuItem ParWord;
        private System.Windows.Forms.CheckBox cntXYeZ1;
        private System.Windows.Forms.CheckBox cntXYeZ;
 
        public frmToolInOut() {
            // Set before InitializeComponent so the controls are built with the shared
            // right-to-left settings.
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            this.InitializeComponent();
            // Each tab's attached panel is switched separately when RightToLeftLayout is on.
            if (this.RightToLeftLayout) {
                foreach (DevComponents.DotNetBar.TabItem ti in this.tabP.Tabs) {
                    ((DevComponents.DotNetBar.TabControlPanel)ti.AttachedControl).RightToLeftLayout = true;
                }
            }
            this.nameKey = string.Empty;
            this.bIsArcoXYZ = true;
            this.bIsCover = true;
            this.mbsPlane = string.Empty;

            // Handlers are wired here, after InitializeComponent, rather than in the designer
            // code.
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmToolInOut_HelpButtonClicked);
            this.Load += new System.EventHandler(this.frmToolInOut_Load);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.locMenuHelp.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.locMenuHelp_ItemClicked);
            this.locMenuHelp.Opening += new System.ComponentModel.CancelEventHandler(this.locMenuHelp_Opening);
            this.opzInOut0.CheckedChanged += new System.EventHandler(this.opzInOut_CheckedChanged);
            this.opzInOut1.CheckedChanged += new System.EventHandler(this.opzInOut_CheckedChanged);
            this.opzInOut2.CheckedChanged += new System.EventHandler(this.opzInOut_CheckedChanged);
            this.opzInOut3.CheckedChanged += new System.EventHandler(this.opzInOut_CheckedChanged);
            this.opzInOut4.CheckedChanged += new System.EventHandler(this.opzInOut_CheckedChanged);
            this.txtX.Browser += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(this.txtQuota_Browser);
            this.txtY.Browser += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(this.txtQuota_Browser);
            this.cnt3d.CheckedChanged += new System.EventHandler(this.cnt3d_CheckedChanged);
            this.chkCoverIn.CheckedChanged += new System.EventHandler(this.chkCoverIn_CheckedChanged);
            this.chkCoverOut.CheckedChanged += new System.EventHandler(this.chkCoverOut_CheckedChanged);

            // Cancel is the default result, so closing through the title bar, Hide or the Cancel
            // button reports Cancel. Only a successful cmdOk_Click sets OK.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void frmToolInOut_Load(object sender, System.EventArgs e) {
            // Cleared before the isLoad test, so a later Load still resets the coordinate-pick
            // flag without reloading any values.
            this.bEnableQuotaXY = false;
            if (this.isLoad) return;
            CommonSet.ApplyMessagesToForm(this, true, false);
            CommonSet.LoadResDecimal(this, true);

            this.Text = CommonSet.m_stCommandCaption;
            this.nameKey = CommonSet.m_KeyTool;
            // Tag holds the help topic id used by the help button. The lead tool key selects the
            // other id.
            int nt = 98519;
            if (this.nameKey == CommonSet.m_KeyToolLead) nt = 98520;
            this.Tag = nt.ToString();
            string ts = string.Empty;

            // In lead mode, cover-in is forced off and disabled, and cover-out is forced on and
            // locked, so radio 4 can only produce the cover-out codes.
            if (this.nameKey == CommonSet.m_KeyToolLead) {
                this.chkCoverIn.Checked = false;
                this.chkCoverIn.Enabled = false;
                this.grpCoverIn.Enabled = false;
                this.chkCoverOut.Checked = true;
                this.chkCoverOut.Enabled = false;

                // The checkbox Tag is a message id. When the message lookup returns text, both
                // "XYeZ" checkboxes get that caption.
                ts = CommonSet.LeggiMessaggio(CadGeos.v2.CadType.CastToInt(this.cntXYeZ.Tag, 0), false);
                if (!string.IsNullOrEmpty(ts)) {
                    this.cntXYeZ.Text = ts;
                    this.cntXYeZ1.Text = ts;
                }
            }

            this.bIsArcoXYZ = true;
            this.bIsCover = true;
            if (!string.IsNullOrEmpty(this.mbsPlane)) {
                // Reads the XYZ-ARCO field out of the incoming string. A value that converts to 0
                // withdraws the arc mode (radio 3) further down.
                CadGeos.v2.CadStr.SbufToOneField(this.mbsPlane, "XYZ-ARCO", CadGeos.v2.CadVar.StringDelimiter.ToString(), ref ts);
                if (CadGeos.v2.CadType.CastToInt(ts, 1, 0) == 0) {
                    this.bIsArcoXYZ = false;
                }
                // The cover fields are read only while cover stays allowed. A missing DINTRO| or
                // DUSCITA| field disables that side of the cover page instead of prefilling it.
                CadGeos.v2.CadStr.SbufToOneField(this.mbsPlane, "XYZ-COVER", CadGeos.v2.CadVar.StringDelimiter.ToString(), ref ts);
                if (CadGeos.v2.CadType.CastToInt(ts, 1, 0) == 0) {
                    this.bIsCover = false;
                } else {
                    CadGeos.v2.CadStr.SbufToOneField(this.mbsPlane, "DINTRO|", CadGeos.v2.CadVar.StringDelimiter.ToString(), ref ts);
                    if (!string.IsNullOrEmpty(ts)) {
                        this.txtUin.Value = CommonSet.CastStringParameter(ts, "");
                    } else {
                        this.chkCoverIn.Checked = false;
                        this.chkCoverIn.Enabled = false;
                        this.grpCoverIn.Enabled = false;
                    }
                    CadGeos.v2.CadStr.SbufToOneField(this.mbsPlane, "DUSCITA|", CadGeos.v2.CadVar.StringDelimiter.ToString(), ref ts);
                    if (!string.IsNullOrEmpty(ts)) {
                        this.txtUout.Value = CommonSet.CastStringParameter(ts, "");
                    } else {
                        this.chkCoverOut.Checked = false;
                        this.chkCoverOut.Enabled = false;
                        this.grpCoverOut.Enabled = false;
                    }
                }
            }

            // The radio index starts at 0 so that, when no saved state is found, radio 0 (checked
            // in the designer) and mbSelect agree.
            this.mbSelect = 0;
            LoadPreviousState();

            // A restored selection that the incoming string no longer allows falls back to radio
            // 0. Example: saved "inoutselect=3" with XYZ-ARCO=0 gives mbSelect 0, radio 0 checked
            // and radio 3 greyed out.
            if (!this.bIsArcoXYZ) {
                if (this.mbSelect == 3) {
                    this.mbSelect = 0;
                    this.opzInOut0.Checked = true;
                }
                this.opzInOut3.Enabled = false;
            }
            if (!this.bIsCover) {
                if (this.mbSelect == 4) {
                    this.mbSelect = 0;
                    this.opzInOut0.Checked = true;
                }
                this.opzInOut4.Enabled = false;
            }

            // The tab strip is hidden, so this mapping is the only way pages change. Radios 0 and
            // 2 share the X/Y/Z page, radio 1 gets the entry-value page, radio 3 the radius page
            // and radio 4 the cover page. The same mapping is repeated in opzInOut_CheckedChanged.
            if (this.mbSelect == 0 || this.mbSelect == 2) this.tabP.SelectedTabIndex = 0;
            else if (this.mbSelect == 1) this.tabP.SelectedTabIndex = 1;
            else if (this.mbSelect == 3) this.tabP.SelectedTabIndex = 2;
            else if (this.mbSelect == 4) this.tabP.SelectedTabIndex = 3;

            // The option shares page 0 with radio 2 but is shown only for radio 0, which matches
            // cmdOk_Click adding XYZ-REL for radio 0 only.
            this.cntXYeZ.Visible = this.mbSelect == 0;
            // The enable states are applied here because the CheckedChanged handlers skipped every
            // change made before isLoad became true.
            this.txtZ1.Enabled = !this.cnt3d.Checked;
            this.chkZ1Rel.Enabled = !this.cnt3d.Checked;
            this.grpCoverIn.Enabled = this.chkCoverIn.Checked;
            this.grpCoverOut.Enabled = this.chkCoverOut.Checked;
            // Without an active view, coordinate picking is unavailable: the box loses its Warning
            // mask and txtQuota_Browser returns early.
            if (!CommonSet.mViewActive) this.txtX.MaskEditor = CadEditControl.v2.MaskEditor.Normal;
            this.isLoad = true;
        }
        /// <summary>
        /// Lets the caller tell a coordinate-pick hide apart from a normal close, since both leave
        /// DialogResult at Cancel.
        /// </summary>
        public bool IsQuotaXY {
            get { return this.bEnableQuotaXY; }
            set { this.bEnableQuotaXY = value; }
        }
        /// <summary>
        /// Raised by the browse button of txtX and txtY. When a view is active, it raises the flag
        /// and hides the form so a point can be picked; the result comes back through AssignPoint.
        /// </summary>
        private void txtQuota_Browser(object sender, RalneVo.CadEditControl.v2.BrowserEventArg e) {
            if (!CommonSet.mViewActive) return;
            this.bEnableQuotaXY = true;
            this.Hide();
        }
        /// <summary>
        /// Empty arguments leave the matching box unchanged. XY relative is always cleared, because
        /// a picked point is absolute. Z relative is cleared only when a Z value is supplied.
        /// </summary>
        public void AssignPoint(string stQx, string stQy, string stQz) {
            if (!string.IsNullOrEmpty(stQx)) this.txtX.Value = stQx;
            if (!string.IsNullOrEmpty(stQy)) this.txtY.Value = stQy;
            this.chkXYRel.Checked = false;
            if (!string.IsNullOrEmpty(stQz)) {
                this.txtZ.Value = stQz;
                this.chkZRel.Checked = false;
            }
        }
        private void cmdOk_Click(object sender, System.EventArgs e) {
            try {
                // Commits any pending text in the focused edit box so the Value reads below see
                // it. Failures are ignored so OK can still go ahead.
                if (this.ActiveControl != null)
                    if (this.ActiveControl is CadEditControl.v2.CadEditBox)
                        ((CadEditControl.v2.CadEditBox)this.ActiveControl).EndEdit();
            } catch {
            }
            int mbSel = 0;
            if (this.opzInOut1.Checked) mbSel = 1;
            else if (this.opzInOut2.Checked) mbSel = 2;
            else if (this.opzInOut3.Checked) mbSel = 3;
            else if (this.opzInOut4.Checked) mbSel = 4;

            // The output is rebuilt from empty and then appended field by field. A failed check
            // focuses the field and returns, leaving the dialog open with a partial string.
            this.mbsPlane = string.Empty;
            this.mbSelect = 0;
            if (mbSel == 0 || mbSel == 2) {
                if (mbSel == 2) this.mbSelect = 1;
                // Required fields are checked with code 141 and optional Z fields with 0. Each
                // optional field is validated only when it is non-empty.
                if (!CommonSet.TestStringParameter(this.txtX.Value, 141, this.lblX.Text, true, this)) {
                    this.txtX.Focus();
                    return;
                }
                // Example with delimiter D, radio 0, X=10, Y=20, Z empty and only cntXYeZ ticked:
                // the result is "XYZ|10D" + "XYZ,,20D" + "XYZ-RELD", with mbSelect 0. The number
                // of commas marks the coordinate axis.
                this.mbsPlane += "XYZ|" + CadGeos.v2.CadType.CastStFromObj(this.txtX.Value) + CadGeos.v2.CadVar.StringDelimiter;

                if (!CommonSet.TestStringParameter(this.txtY.Value, 141, this.lblY.Text, true, this)) {
                    this.txtY.Focus();
                    return;
                }
                this.mbsPlane += "XYZ,," + CadGeos.v2.CadType.CastStFromObj(this.txtY.Value) + CadGeos.v2.CadVar.StringDelimiter;
                if (this.chkXYRel.Checked) this.mbsPlane += "XYZ-REL-1" + CadGeos.v2.CadVar.StringDelimiter;
                if (!string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(this.txtZ.Value))) {
                    if (!CommonSet.TestStringParameter(this.txtZ.Value, 0, this.lblZ.Text, true, this)) {
                        this.txtZ.Focus();
                        return;
                    }
                    this.mbsPlane += "XYZ,,," + CadGeos.v2.CadType.CastStFromObj(this.txtZ.Value) + CadGeos.v2.CadVar.StringDelimiter;
                    if (this.chkZRel.Checked) this.mbsPlane += "XYZ-REL-3" + CadGeos.v2.CadVar.StringDelimiter;
                }
                if (mbSel == 0 && this.cntXYeZ.Checked) this.mbsPlane += "XYZ-REL" + CadGeos.v2.CadVar.StringDelimiter;

            } else if (mbSel == 1) {
                if (!CommonSet.TestStringParameter(this.txtU.Value, 141, this.lblU.Text, true, this)) {
                    this.txtU.Focus();
                    return;
                }
                this.mbsPlane += "DINTRO|" + CadGeos.v2.CadType.CastStFromObj(this.txtU.Value) + CadGeos.v2.CadVar.StringDelimiter;
                // Ticking 3AX replaces the Z depth entirely, so txtZ1 and its relative flag are
                // skipped even if filled (Load disables them in that case too).
                if (this.cnt3d.Checked) this.mbsPlane += "3AX" + CadGeos.v2.CadVar.StringDelimiter;
                else if (!string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(this.txtZ1.Value))) {
                    if (!CommonSet.TestStringParameter(this.txtZ1.Value, 0, this.lblZ1.Text, true, this)) {
                        this.txtZ1.Focus();
                        return;
                    }
                    this.mbsPlane += "XYZ,,," + CadGeos.v2.CadType.CastStFromObj(this.txtZ1.Value) + CadGeos.v2.CadVar.StringDelimiter;
                    if (this.chkZ1Rel.Checked) this.mbsPlane += "XYZ-REL-3" + CadGeos.v2.CadVar.StringDelimiter;
                }
                if (this.cntXYeZ1.Checked) this.mbsPlane += "XYZ-REL" + CadGeos.v2.CadVar.StringDelimiter;

            } else if (mbSel == 3) {
                // Radio 3 writes radius and A under the same DINTRO|/DUSCITA| keys that the cover
                // mode uses.
                this.mbSelect = 5;
                if (!CommonSet.TestStringParameter(this.txtR.Value, 141, this.lblR.Text, true, this)) {
                    this.txtR.Focus();
                    return;
                }
                this.mbsPlane += "DINTRO|" + CadGeos.v2.CadType.CastStFromObj(this.txtR.Value) + CadGeos.v2.CadVar.StringDelimiter;
                if (!CommonSet.TestStringParameter(this.txtA.Value, 141, this.lblA.Text, true, this)) {
                    this.txtA.Focus();
                    return;
                }
                this.mbsPlane += "DUSCITA|" + CadGeos.v2.CadType.CastStFromObj(this.txtA.Value) + CadGeos.v2.CadVar.StringDelimiter;
            
            } else if (mbSel == 4) {
                // Both cover sides are optional. If neither box is ticked, only mbSelect 0 and an
                // empty string come back.
                if (this.chkCoverIn.Checked) {
                    this.mbSelect = 2;
                    if (!string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(this.txtUin.Value))) {
                        if (!CommonSet.TestStringParameter(this.txtUin.Value, 0, this.lblUIn.Text, true, this)) {
                            this.txtUin.Focus();
                            return;
                        }
                        // Cover values are appended with Value.ToString(), which the empty checks
                        // above guard.
                        this.mbsPlane += "DINTRO|" + this.txtUin.Value.ToString() + CadGeos.v2.CadVar.StringDelimiter;
                    }
                    if (!string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(this.txtZin.Value))) {
                        if (!CommonSet.TestStringParameter(this.txtZin.Value, 0, this.lblZin.Text, true, this)) {
                            this.txtZin.Focus();
                            return;
                        }
                        this.mbsPlane += "XYZ,,," + this.txtZin.Value.ToString() + CadGeos.v2.CadVar.StringDelimiter;
                        if (this.chkZinRel.Checked) this.mbsPlane += "XYZ-REL-3" + CadGeos.v2.CadVar.StringDelimiter;
                    }
                }
                if (this.chkCoverOut.Checked) {
                    // Cover-out adds to the cover-in code. Only in gives 2, only out gives 3, and
                    // both give 4 because mbSelect was already 2.
                    this.mbSelect = this.mbSelect == 0 ? 3 : 4;
                    if (!string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(this.txtUout.Value))) {
                        if (!CommonSet.TestStringParameter(this.txtUout.Value, 0, this.lblUout.Text, true, this)) {
                            this.txtUout.Focus();
                            return;
                        }
                        this.mbsPlane += "DUSCITA|" + this.txtUout.Value.ToString() + CadGeos.v2.CadVar.StringDelimiter;
                    }
                    if (!string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(this.txtZout.Value))) {
                        if (!CommonSet.TestStringParameter(this.txtZout.Value, 0, this.lblZout.Text, true, this)) {
                            this.txtZout.Focus();
                            return;
                        }
                        // The cover-out depth uses its own XYZ-PROF| key and relative flag
                        // XYZ-REL-2, unlike the XYZ,,, key used for every other Z.
                        this.mbsPlane += "XYZ-PROF|" + this.txtZout.Value.ToString() + CadGeos.v2.CadVar.StringDelimiter;
                        if (this.chkZoutRel.Checked) this.mbsPlane += "XYZ-REL-2" + CadGeos.v2.CadVar.StringDelimiter;
                    }
                }

            }

            // State is saved only after every check has passed, so a rejected entry never
            // overwrites the stored values.
            this.SaveState();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        private void cmdCancel_Click(object sender, System.EventArgs e) {
            // DialogResult is already Cancel from the constructor, and the designer also sets it
            // on this button.
            Close();
        }
        private void frmToolInOut_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e) {
            // Help opens only when the help file exists and Tag holds a topic id. Errors from the
            // help viewer are ignored.
            if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString())) {
                System.Diagnostics.Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " HelpIndex = " + this.Tag.ToString());
                try {
                    System.Windows.Forms.Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, System.Windows.Forms.HelpNavigator.TopicId, this.Tag.ToString());
                } catch { }
            }
            // Always cancelled so the default help-cursor mode of the title-bar button does not
            // start.
            e.Cancel = true;
        }
        private void LoadPreviousState() {
            if (CommonSet.mCadIni == null) return;
            // The ini section depends on mPrgUnit, and the key includes nameKey, so each tool key
            // and unit keeps its own saved entries.
            string sPath = CommonSet.mPrgUnit == 0 ? "CurrentProdFirstTool" : "CurrentProfFirstTool";
            string sBuff = CommonSet.mCadIni[0].IniReadValueString(sPath, "INOUT" + this.nameKey, string.Empty);
            if (string.IsNullOrEmpty(sBuff)) return;
            // Line breaks become spaces and the whole buffer is lowercased. That is why
            // SaveState's mixed-case keys match the lowercase case labels below; values are
            // lowercased too.
            sBuff = sBuff.Replace("\r\n", " ");
            sBuff = sBuff.ToLowerInvariant();
            // Each entry is key=value split on ';'. Entries with no key, no '=' or an empty value
            // are skipped.
            string[] aBuff = sBuff.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string sl in aBuff) {
                int iPos = sl.IndexOf('=');
                // Rejects a missing '=' (-1) and an empty key (0).
                if (iPos < 1) continue;
                if (sl.Length == iPos + 1) continue;
                string sVal = sl.Substring(iPos + 1).Trim();
                if (string.IsNullOrEmpty(sVal)) continue;
                string sKey = sl.Substring(0, iPos);
                bool locBol = false;
                sVal = CommonSet.CastStringParameter(sVal, "");
                switch (sKey) {
                    case "inoutselect":
                        // Example: "InOutSelect=3;RVal=5" becomes "inoutselect=3;rval=5", giving
                        // mbSelect 3, radio 3 checked, and "5" in both txtR and txtUin. Setting
                        // Checked here fires opzInOut_CheckedChanged, which returns at once
                        // because isLoad is still false.
                        this.mbSelect = CadGeos.v2.CadType.CastToInt(sVal, 0, 0, 4);
                        this.opzInOut0.Checked = this.mbSelect == 0;
                        this.opzInOut1.Checked = this.mbSelect == 1;
                        this.opzInOut2.Checked = this.mbSelect == 2;
                        this.opzInOut3.Checked = this.mbSelect == 3;
                        this.opzInOut4.Checked = this.mbSelect == 4;
                        break;
                    case "vexval":
                        this.txtX.Value = sVal;
                        break;
                    case "veyval":
                        this.txtY.Value = sVal;
                        break;
                    case "xyrel":
                        // Flags are true only for an integer above 0. Text that does not parse, or
                        // 0, gives false. iPos is reused as the parse target.
                        if (int.TryParse(sVal, out iPos)) {
                            locBol = iPos > 0;
                        }
                        this.chkXYRel.Checked = locBol;
                        break;
                    case "xyeztool":
                        if (int.TryParse(sVal, out iPos)) {
                            locBol = iPos > 0;
                        }
                        this.cntXYeZ.Checked = locBol;
                        this.cntXYeZ1.Checked = locBol;
                        break;
                    case "lval":
                        this.txtU.Value = sVal;
                        break;
                    case "p3axdrill":
                        if (int.TryParse(sVal, out iPos)) {
                            locBol = iPos > 0;
                        }
                        this.cnt3d.Checked = locBol;
                        break;
                    // Some keys fill several boxes: rval goes to radius and cover-in, aval to A
                    // and cover-out, and veaval and vearel to all three Z pages. One saved value
                    // therefore seeds every mode that shares it.
                    case "rval":
                        this.txtR.Value = sVal;
                        this.txtUin.Value = sVal;
                        break;
                    case "aval":
                        this.txtA.Value = sVal;
                        this.txtUout.Value = sVal;
                        break;
                    case "veaval":
                        this.txtZ.Value = sVal;
                        this.txtZ1.Value = sVal;
                        this.txtZin.Value = sVal;
                        break;
                    case "vearel":
                        if (int.TryParse(sVal, out iPos)) {
                            locBol = iPos > 0;
                        }
                        this.chkZRel.Checked = locBol;
                        this.chkZ1Rel.Checked = locBol;
                        this.chkZinRel.Checked = locBol;
                        break;
                    case "prval":
                        this.txtZout.Value = sVal;
                        break;
                    case "prrel":
                        if (int.TryParse(sVal, out iPos)) {
                            locBol = iPos > 0;
                        }
                        this.chkZoutRel.Checked = locBol;
                        break;
                    // Keys not listed are ignored, so a stale or misspelled entry has no effect.
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Writes only the selected mode's fields, after the InOutSelect entry. Example for radio 1
        /// with L=5 and only cntXYeZ1 ticked:
        /// "InOutSelect=1;LVal=5;P3AxDrill=0;VEaVal=;VEaRel=0;XYeZTool=1". An empty VEaVal is
        /// skipped on load.
        /// </summary>
        private void SaveState() {
            if (CommonSet.mCadIni == null) return;
            int mbSel = 0;
            if (this.opzInOut1.Checked) mbSel = 1;
            else if (this.opzInOut2.Checked) mbSel = 2;
            else if (this.opzInOut3.Checked) mbSel = 3;
            else if (this.opzInOut4.Checked) mbSel = 4;
            string sVal = "InOutSelect=" + mbSel.ToString();

            // XYeZTool is written as 1 only for radio 0, even though radio 2 shares this page.
            if (mbSel == 0 || mbSel == 2) {
                sVal += ";VExVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtX.Value) + 
                      ";VEyVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtY.Value) + 
                      ";XYRel=" + (this.chkXYRel.Checked ? "1" : "0") + 
                      ";VEaVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtZ.Value) + 
                      ";VEaRel=" + (this.chkZRel.Checked ? "1" : "0") + 
                      ";XYeZTool=" + ((mbSel == 0 && this.cntXYeZ.Checked) ? "1" : "0");

            } else if (mbSel == 1) {
                sVal += ";LVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtU.Value) +
                      ";P3AxDrill=" + (this.cnt3d.Checked ? "1" : "0") + 
                      ";VEaVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtZ1.Value) +
                      ";VEaRel=" + (this.chkZ1Rel.Checked ? "1" : "0") + 
                      ";XYeZTool=" + (this.cntXYeZ1.Checked ? "1" : "0");

            } else if (mbSel == 3) {
                sVal += ";RVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtR.Value) +
                      ";AVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtA.Value);
            
            } else if (mbSel == 4) {
                // Cover values are stored under RVal and AVal, so on the next load they also
                // appear on the radius page.
                sVal += ";RVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtUin.Value) +
                      ";VEaVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtZin.Value) + 
                      ";VEaRel=" + (this.chkZinRel.Checked ? "1" : "0") + 
                      ";AVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtUout.Value) +
                      ";PrVal=" + CadGeos.v2.CadType.CastStFromObj(this.txtZout.Value) +
                      ";PrRel=" + (this.chkZoutRel.Checked ? "1" : "0");
            }

            string sPath = CommonSet.mPrgUnit == 0 ? "CurrentProdFirstTool" : "CurrentProfFirstTool";
            CommonSet.mCadIni[0].IniWriteValueString(sPath, "INOUT" + this.nameKey, sVal);
        }
        /// <summary>
        /// Shared by all five radios. It fires for the button being unchecked as well as the one
        /// being checked, so it recomputes the index from the current state each time.
        /// </summary>
        private void opzInOut_CheckedChanged(object sender, System.EventArgs e) {
            if (!this.isLoad) return;
            this.mbSelect = 0;
            if (this.opzInOut1.Checked) this.mbSelect = 1;
            else if (this.opzInOut2.Checked) this.mbSelect = 2;
            else if (this.opzInOut3.Checked) this.mbSelect = 3;
            else if (this.opzInOut4.Checked) this.mbSelect = 4;
            if (this.mbSelect == 0 || this.mbSelect == 2) this.tabP.SelectedTabIndex = 0;
            else if (this.mbSelect == 1) this.tabP.SelectedTabIndex = 1;
            else if (this.mbSelect == 3) this.tabP.SelectedTabIndex = 2;
            else if (this.mbSelect == 4) this.tabP.SelectedTabIndex = 3;
            this.cntXYeZ.Visible = this.mbSelect == 0;
        }

        private void cnt3d_CheckedChanged(object sender, System.EventArgs e) {
            // Applies only after Load. Load sets the initial state itself.
            if (!this.isLoad) return;
            this.txtZ1.Enabled = !this.cnt3d.Checked;
            this.chkZ1Rel.Enabled = !this.cnt3d.Checked;
        }
        private void chkCoverIn_CheckedChanged(object sender, System.EventArgs e) {
            if (!this.isLoad) return;
            this.grpCoverIn.Enabled = this.chkCoverIn.Checked;
        }
        private void chkCoverOut_CheckedChanged(object sender, System.EventArgs e) {
            if (!this.isLoad) return;
            this.grpCoverOut.Enabled = this.chkCoverOut.Checked;
        }

        private void locMenuHelp_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            // Every opening of the context menu shared by the edit boxes is cancelled, so that
            // menu never appears.
            e.Cancel = true;
        }
        private void locMenuHelp_ItemClicked(object sender, System.Windows.Forms.ToolStripItemClickedEventArgs e) {
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (this.components != null) this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. Radio 0 starts checked, the tab strip is hidden, OK is the
        /// AcceptButton so Enter runs cmdOk_Click, and cmdCancel is the CancelButton for Escape.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmToolInOut));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.grpInOut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.opzInOut4 = new System.Windows.Forms.RadioButton();
            this.opzInOut3 = new System.Windows.Forms.RadioButton();
            this.opzInOut2 = new System.Windows.Forms.RadioButton();
            this.opzInOut1 = new System.Windows.Forms.RadioButton();
            this.opzInOut0 = new System.Windows.Forms.RadioButton();
            this.tabP = new DevComponents.DotNetBar.TabControl();
            this.tabControlPanel6 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntXYeZ = new System.Windows.Forms.CheckBox();
            this.chkZRel = new System.Windows.Forms.CheckBox();
            this.txtZ = new RalneVo.CadEditControl.v2.CadEditBox();
            this.locMenuHelp = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ParWord = new System.Windows.Forms.ToolStripMenuItem();
            this.lblZ = new DevComponents.DotNetBar.LabelX();
            this.chkXYRel = new System.Windows.Forms.CheckBox();
            this.txtY = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtX = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblY = new DevComponents.DotNetBar.LabelX();
            this.lblX = new DevComponents.DotNetBar.LabelX();
            this.tabP0 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
            this.chkCoverOut = new System.Windows.Forms.CheckBox();
            this.grpCoverOut = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkZoutRel = new System.Windows.Forms.CheckBox();
            this.txtZout = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZout = new DevComponents.DotNetBar.LabelX();
            this.txtUout = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblUout = new DevComponents.DotNetBar.LabelX();
            this.chkCoverIn = new System.Windows.Forms.CheckBox();
            this.grpCoverIn = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.chkZinRel = new System.Windows.Forms.CheckBox();
            this.txtZin = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZin = new DevComponents.DotNetBar.LabelX();
            this.txtUin = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblUIn = new DevComponents.DotNetBar.LabelX();
            this.tabP3 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel9 = new DevComponents.DotNetBar.TabControlPanel();
            this.txtA = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblA = new DevComponents.DotNetBar.LabelX();
            this.txtR = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblR = new DevComponents.DotNetBar.LabelX();
            this.tabP2 = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabControlPanel7 = new DevComponents.DotNetBar.TabControlPanel();
            this.cntXYeZ1 = new System.Windows.Forms.CheckBox();
            this.chkZ1Rel = new System.Windows.Forms.CheckBox();
            this.txtZ1 = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblZ1 = new DevComponents.DotNetBar.LabelX();
            this.cnt3d = new System.Windows.Forms.CheckBox();
            this.txtU = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblU = new DevComponents.DotNetBar.LabelX();
            this.tabP1 = new DevComponents.DotNetBar.TabItem(this.components);
            this.grpInOut.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabP)).BeginInit();
            this.tabP.SuspendLayout();
            this.tabControlPanel6.SuspendLayout();
            this.locMenuHelp.SuspendLayout();
            this.tabControlPanel1.SuspendLayout();
            this.grpCoverOut.SuspendLayout();
            this.grpCoverIn.SuspendLayout();
            this.tabControlPanel9.SuspendLayout();
            this.tabControlPanel7.SuspendLayout();
            this.SuspendLayout();
            // cmdOk
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(168, 316);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // cmdCancel
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(270, 316);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Chiudi";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // grpInOut
            this.grpInOut.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpInOut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpInOut.Controls.Add(this.opzInOut4);
            this.grpInOut.Controls.Add(this.opzInOut3);
            this.grpInOut.Controls.Add(this.opzInOut2);
            this.grpInOut.Controls.Add(this.opzInOut1);
            this.grpInOut.Controls.Add(this.opzInOut0);
            this.grpInOut.Location = new System.Drawing.Point(5, 12);
            this.grpInOut.Name = "grpInOut";
            this.grpInOut.Size = new System.Drawing.Size(527, 118);
            this.grpInOut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpInOut.Style.BackColorGradientAngle = 90;
            this.grpInOut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpInOut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInOut.Style.BorderBottomWidth = 1;
            this.grpInOut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpInOut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInOut.Style.BorderLeftWidth = 1;
            this.grpInOut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInOut.Style.BorderRightWidth = 1;
            this.grpInOut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpInOut.Style.BorderTopWidth = 1;
            this.grpInOut.Style.Class = "";
            this.grpInOut.Style.CornerDiameter = 4;
            this.grpInOut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpInOut.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpInOut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpInOut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpInOut.StyleMouseDown.Class = "";
            this.grpInOut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpInOut.StyleMouseOver.Class = "";
            this.grpInOut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpInOut.TabIndex = 2;
            // opzInOut4
            this.opzInOut4.AutoSize = true;
            this.opzInOut4.BackColor = System.Drawing.Color.Transparent;
            this.opzInOut4.Location = new System.Drawing.Point(3, 93);
            this.opzInOut4.MaximumSize = new System.Drawing.Size(490, 0);
            this.opzInOut4.Name = "opzInOut4";
            this.opzInOut4.Size = new System.Drawing.Size(190, 17);
            this.opzInOut4.TabIndex = 4;
            this.opzInOut4.Text = "SOVRAMETALLI";
            this.opzInOut4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzInOut4.UseVisualStyleBackColor = false;
            // opzInOut3
            this.opzInOut3.AutoSize = true;
            this.opzInOut3.BackColor = System.Drawing.Color.Transparent;
            this.opzInOut3.Location = new System.Drawing.Point(3, 70);
            this.opzInOut3.MaximumSize = new System.Drawing.Size(490, 0);
            this.opzInOut3.Name = "opzInOut3";
            this.opzInOut3.Size = new System.Drawing.Size(200, 17);
            this.opzInOut3.TabIndex = 3;
            this.opzInOut3.Text = "ENTRATE/USCITE  AD ARCO";
            this.opzInOut3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzInOut3.UseVisualStyleBackColor = false;
            // opzInOut2
            this.opzInOut2.AutoSize = true;
            this.opzInOut2.BackColor = System.Drawing.Color.Transparent;
            this.opzInOut2.Location = new System.Drawing.Point(3, 48);
            this.opzInOut2.MaximumSize = new System.Drawing.Size(490, 0);
            this.opzInOut2.Name = "opzInOut2";
            this.opzInOut2.Size = new System.Drawing.Size(231, 17);
            this.opzInOut2.TabIndex = 2;
            this.opzInOut2.Text = "ENTRATE/USCITE  A METALLI 90 Gradi";
            this.opzInOut2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzInOut2.UseVisualStyleBackColor = false;
            // opzInOut1
            this.opzInOut1.AutoSize = true;
            this.opzInOut1.BackColor = System.Drawing.Color.Transparent;
            this.opzInOut1.Location = new System.Drawing.Point(3, 25);
            this.opzInOut1.MaximumSize = new System.Drawing.Size(490, 0);
            this.opzInOut1.Name = "opzInOut1";
            this.opzInOut1.Size = new System.Drawing.Size(222, 17);
            this.opzInOut1.TabIndex = 1;
            this.opzInOut1.Text = "ENTRATE/USCITE  A METALLI 45 Gradi";
            this.opzInOut1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzInOut1.UseVisualStyleBackColor = false;
            // opzInOut0
            this.opzInOut0.AutoSize = true;
            this.opzInOut0.BackColor = System.Drawing.Color.Transparent;
            this.opzInOut0.Checked = true;
            this.opzInOut0.Location = new System.Drawing.Point(3, 3);
            this.opzInOut0.MaximumSize = new System.Drawing.Size(490, 0);
            this.opzInOut0.Name = "opzInOut0";
            this.opzInOut0.Size = new System.Drawing.Size(255, 17);
            this.opzInOut0.TabIndex = 0;
            this.opzInOut0.TabStop = true;
            this.opzInOut0.Text = "ENTRATE/USCITE  CON HL E COORDINATE";
            this.opzInOut0.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.opzInOut0.UseVisualStyleBackColor = false;
            // tabP
            this.tabP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.tabP.CanReorderTabs = true;
            this.tabP.Controls.Add(this.tabControlPanel1);
            this.tabP.Controls.Add(this.tabControlPanel9);
            this.tabP.Controls.Add(this.tabControlPanel7);
            this.tabP.Controls.Add(this.tabControlPanel6);
            this.tabP.FixedTabSize = new System.Drawing.Size(0, 15);
            this.tabP.Location = new System.Drawing.Point(5, 136);
            this.tabP.Name = "tabP";
            this.tabP.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabP.SelectedTabIndex = 0;
            this.tabP.Size = new System.Drawing.Size(527, 174);
            this.tabP.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005Dock;
            this.tabP.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabP.TabIndex = 3;
            this.tabP.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabP.Tabs.Add(this.tabP0);
            this.tabP.Tabs.Add(this.tabP1);
            this.tabP.Tabs.Add(this.tabP2);
            this.tabP.Tabs.Add(this.tabP3);
            this.tabP.TabsVisible = false;
            this.tabP.Text = "tabP0";
            // tabControlPanel6
            this.tabControlPanel6.Controls.Add(this.cntXYeZ);
            this.tabControlPanel6.Controls.Add(this.chkZRel);
            this.tabControlPanel6.Controls.Add(this.txtZ);
            this.tabControlPanel6.Controls.Add(this.lblZ);
            this.tabControlPanel6.Controls.Add(this.chkXYRel);
            this.tabControlPanel6.Controls.Add(this.txtY);
            this.tabControlPanel6.Controls.Add(this.txtX);
            this.tabControlPanel6.Controls.Add(this.lblY);
            this.tabControlPanel6.Controls.Add(this.lblX);
            this.tabControlPanel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel6.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel6.Name = "tabControlPanel6";
            this.tabControlPanel6.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel6.Size = new System.Drawing.Size(509, 174);
            this.tabControlPanel6.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel6.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel6.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel6.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel6.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel6.Style.GradientAngle = 180;
            this.tabControlPanel6.TabIndex = 0;
            this.tabControlPanel6.TabItem = this.tabP0;
            this.tabControlPanel6.TabStop = true;
            // cntXYeZ
            this.cntXYeZ.AutoSize = true;
            this.cntXYeZ.BackColor = System.Drawing.Color.Transparent;
            this.cntXYeZ.Location = new System.Drawing.Point(4, 97);
            this.cntXYeZ.MaximumSize = new System.Drawing.Size(480, 0);
            this.cntXYeZ.Name = "cntXYeZ";
            this.cntXYeZ.Size = new System.Drawing.Size(255, 17);
            this.cntXYeZ.TabIndex = 7;
            this.cntXYeZ.Tag = "1004088";
            this.cntXYeZ.Text = "CONTORNATURA IN COORDINATE Z ATTIVO";
            this.cntXYeZ.UseVisualStyleBackColor = false;
            // chkZRel
            this.chkZRel.AutoEllipsis = true;
            this.chkZRel.BackColor = System.Drawing.Color.Transparent;
            this.chkZRel.Location = new System.Drawing.Point(350, 74);
            this.chkZRel.Name = "chkZRel";
            this.chkZRel.Size = new System.Drawing.Size(162, 17);
            this.chkZRel.TabIndex = 6;
            this.chkZRel.Text = "RELATIVA";
            this.chkZRel.UseVisualStyleBackColor = false;
            // txtZ
            this.txtZ.AutoSize = true;
            this.txtZ.BackColor = System.Drawing.Color.Transparent;
            this.txtZ.CausesValidation = false;
            this.txtZ.ContextMenuStrip = this.locMenuHelp;
            this.txtZ.CustomButtonImage = null;
            this.txtZ.CustomButtonImage2 = null;
            this.txtZ.HighLight = false;
            this.txtZ.ListItems = null;
            this.txtZ.Location = new System.Drawing.Point(200, 71);
            this.txtZ.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ.MaxLenght = 20;
            this.txtZ.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ.Name = "txtZ";
            this.txtZ.SelectionLength = 0;
            this.txtZ.SelectionStart = 0;
            this.txtZ.ShowCancel = true;
            this.txtZ.Size = new System.Drawing.Size(148, 20);
            this.txtZ.TabIndex = 5;
            // locMenuHelp
            this.locMenuHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ParWord});
            this.locMenuHelp.Name = "locmenuHelp";
            this.locMenuHelp.Size = new System.Drawing.Size(189, 25);
            // ParWord
            this.ParWord.Image = ((System.Drawing.Image)(resources.GetObject("ParWord.Image")));
            this.ParWord.Name = "ParWord";
            this.ParWord.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.ParWord.Size = new System.Drawing.Size(188, 21);
            this.ParWord.Text = "Rif. Manuale: Parole";
            // lblZ
            this.lblZ.BackColor = System.Drawing.Color.Transparent;
            this.lblZ.BackgroundStyle.Class = "";
            this.lblZ.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZ.Location = new System.Drawing.Point(4, 71);
            this.lblZ.Name = "lblZ";
            this.lblZ.Size = new System.Drawing.Size(189, 20);
            this.lblZ.TabIndex = 4;
            this.lblZ.Text = "A";
            // chkXYRel
            this.chkXYRel.AutoEllipsis = true;
            this.chkXYRel.BackColor = System.Drawing.Color.Transparent;
            this.chkXYRel.Location = new System.Drawing.Point(350, 7);
            this.chkXYRel.Name = "chkXYRel";
            this.chkXYRel.Size = new System.Drawing.Size(162, 17);
            this.chkXYRel.TabIndex = 2;
            this.chkXYRel.Text = "RELATIVA";
            this.chkXYRel.UseVisualStyleBackColor = false;
            // txtY
            this.txtY.AutoSize = true;
            this.txtY.BackColor = System.Drawing.Color.Transparent;
            this.txtY.CausesValidation = false;
            this.txtY.ContextMenuStrip = this.locMenuHelp;
            this.txtY.CustomButtonImage = null;
            this.txtY.CustomButtonImage2 = null;
            this.txtY.HighLight = false;
            this.txtY.ListItems = null;
            this.txtY.Location = new System.Drawing.Point(200, 28);
            this.txtY.Margin = new System.Windows.Forms.Padding(0);
            this.txtY.MaskString = RalneVo.CadEditControl.v2.MaskString.Decimal;
            this.txtY.MaxLenght = 20;
            this.txtY.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY.Name = "txtY";
            this.txtY.SelectionLength = 0;
            this.txtY.SelectionStart = 0;
            this.txtY.Size = new System.Drawing.Size(148, 20);
            this.txtY.TabIndex = 3;
            // txtX
            this.txtX.AllowNull = true;
            this.txtX.AutoSize = true;
            this.txtX.BackColor = System.Drawing.Color.Transparent;
            this.txtX.CausesValidation = false;
            this.txtX.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX.ContextMenuStrip = this.locMenuHelp;
            this.txtX.CustomButtonImage = global::RalneVo.TaltaNo.Properties.Resources.btnQuota;
            this.txtX.CustomButtonImage2 = null;
            this.txtX.HighLight = false;
            this.txtX.ListItems = null;
            this.txtX.Location = new System.Drawing.Point(200, 4);
            this.txtX.Margin = new System.Windows.Forms.Padding(0);
            this.txtX.MaskEditor = RalneVo.CadEditControl.v2.MaskEditor.Warning;
            this.txtX.MaskString = RalneVo.CadEditControl.v2.MaskString.Decimal;
            this.txtX.MaxLenght = 20;
            this.txtX.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX.Name = "txtX";
            this.txtX.SelectionLength = 0;
            this.txtX.SelectionStart = 0;
            this.txtX.Size = new System.Drawing.Size(148, 20);
            this.txtX.TabIndex = 1;
            // lblY
            this.lblY.BackColor = System.Drawing.Color.Transparent;
            this.lblY.BackgroundStyle.Class = "";
            this.lblY.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblY.Location = new System.Drawing.Point(4, 28);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(189, 20);
            this.lblY.TabIndex = 2;
            this.lblY.Text = "Y";
            // lblX
            this.lblX.BackColor = System.Drawing.Color.Transparent;
            this.lblX.BackgroundStyle.Class = "";
            this.lblX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblX.Location = new System.Drawing.Point(4, 4);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(189, 20);
            this.lblX.TabIndex = 0;
            this.lblX.Text = "X";
            // tabP0
            this.tabP0.AttachedControl = this.tabControlPanel6;
            this.tabP0.Name = "tabP0";
            this.tabP0.Text = "tabItem1";
            // tabControlPanel1
            this.tabControlPanel1.Controls.Add(this.chkCoverOut);
            this.tabControlPanel1.Controls.Add(this.grpCoverOut);
            this.tabControlPanel1.Controls.Add(this.chkCoverIn);
            this.tabControlPanel1.Controls.Add(this.grpCoverIn);
            this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel1.Name = "tabControlPanel1";
            this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel1.Size = new System.Drawing.Size(509, 174);
            this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel1.Style.GradientAngle = 180;
            this.tabControlPanel1.TabIndex = 2;
            this.tabControlPanel1.TabItem = this.tabP3;
            // chkCoverOut
            this.chkCoverOut.AutoSize = true;
            this.chkCoverOut.BackColor = System.Drawing.Color.Transparent;
            this.chkCoverOut.Location = new System.Drawing.Point(4, 89);
            this.chkCoverOut.MaximumSize = new System.Drawing.Size(480, 0);
            this.chkCoverOut.Name = "chkCoverOut";
            this.chkCoverOut.Size = new System.Drawing.Size(172, 17);
            this.chkCoverOut.TabIndex = 2;
            this.chkCoverOut.Text = "AVVICINAMENTO AL PROFILO";
            this.chkCoverOut.UseVisualStyleBackColor = false;
            // grpCoverOut
            this.grpCoverOut.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCoverOut.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpCoverOut.Controls.Add(this.chkZoutRel);
            this.grpCoverOut.Controls.Add(this.txtZout);
            this.grpCoverOut.Controls.Add(this.lblZout);
            this.grpCoverOut.Controls.Add(this.txtUout);
            this.grpCoverOut.Controls.Add(this.lblUout);
            this.grpCoverOut.Location = new System.Drawing.Point(4, 112);
            this.grpCoverOut.Name = "grpCoverOut";
            this.grpCoverOut.Size = new System.Drawing.Size(500, 58);
            this.grpCoverOut.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCoverOut.Style.BackColorGradientAngle = 90;
            this.grpCoverOut.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCoverOut.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverOut.Style.BorderBottomWidth = 1;
            this.grpCoverOut.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCoverOut.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverOut.Style.BorderLeftWidth = 1;
            this.grpCoverOut.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverOut.Style.BorderRightWidth = 1;
            this.grpCoverOut.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverOut.Style.BorderTopWidth = 1;
            this.grpCoverOut.Style.Class = "";
            this.grpCoverOut.Style.CornerDiameter = 4;
            this.grpCoverOut.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCoverOut.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCoverOut.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpCoverOut.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCoverOut.StyleMouseDown.Class = "";
            this.grpCoverOut.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCoverOut.StyleMouseOver.Class = "";
            this.grpCoverOut.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCoverOut.TabIndex = 3;
            // chkZoutRel
            this.chkZoutRel.AutoEllipsis = true;
            this.chkZoutRel.BackColor = System.Drawing.Color.Transparent;
            this.chkZoutRel.Location = new System.Drawing.Point(351, 28);
            this.chkZoutRel.Name = "chkZoutRel";
            this.chkZoutRel.Size = new System.Drawing.Size(140, 18);
            this.chkZoutRel.TabIndex = 4;
            this.chkZoutRel.Text = "RELATIVA";
            this.chkZoutRel.UseVisualStyleBackColor = false;
            // txtZout
            this.txtZout.AutoSize = true;
            this.txtZout.BackColor = System.Drawing.Color.Transparent;
            this.txtZout.CausesValidation = false;
            this.txtZout.ContextMenuStrip = this.locMenuHelp;
            this.txtZout.CustomButtonImage = null;
            this.txtZout.CustomButtonImage2 = null;
            this.txtZout.HighLight = false;
            this.txtZout.ListItems = null;
            this.txtZout.Location = new System.Drawing.Point(197, 26);
            this.txtZout.Margin = new System.Windows.Forms.Padding(0);
            this.txtZout.MaxLenght = 20;
            this.txtZout.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZout.Name = "txtZout";
            this.txtZout.SelectionLength = 0;
            this.txtZout.SelectionStart = 0;
            this.txtZout.ShowCancel = true;
            this.txtZout.Size = new System.Drawing.Size(148, 20);
            this.txtZout.TabIndex = 3;
            // lblZout
            this.lblZout.BackColor = System.Drawing.Color.Transparent;
            this.lblZout.BackgroundStyle.Class = "";
            this.lblZout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZout.Location = new System.Drawing.Point(2, 27);
            this.lblZout.Name = "lblZout";
            this.lblZout.Size = new System.Drawing.Size(189, 20);
            this.lblZout.TabIndex = 2;
            this.lblZout.Text = "A";
            // txtUout
            this.txtUout.AutoSize = true;
            this.txtUout.BackColor = System.Drawing.Color.Transparent;
            this.txtUout.CausesValidation = false;
            this.txtUout.ContextMenuStrip = this.locMenuHelp;
            this.txtUout.CustomButtonImage = null;
            this.txtUout.CustomButtonImage2 = null;
            this.txtUout.HighLight = false;
            this.txtUout.ListItems = null;
            this.txtUout.Location = new System.Drawing.Point(197, 3);
            this.txtUout.Margin = new System.Windows.Forms.Padding(0);
            this.txtUout.MaxLenght = 20;
            this.txtUout.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtUout.Name = "txtUout";
            this.txtUout.SelectionLength = 0;
            this.txtUout.SelectionStart = 0;
            this.txtUout.Size = new System.Drawing.Size(148, 20);
            this.txtUout.TabIndex = 1;
            // lblUout
            this.lblUout.BackColor = System.Drawing.Color.Transparent;
            this.lblUout.BackgroundStyle.Class = "";
            this.lblUout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUout.Location = new System.Drawing.Point(3, 3);
            this.lblUout.Name = "lblUout";
            this.lblUout.Size = new System.Drawing.Size(188, 20);
            this.lblUout.TabIndex = 0;
            this.lblUout.Text = "VALORE DI INGRESSO";
            // chkCoverIn
            this.chkCoverIn.AutoSize = true;
            this.chkCoverIn.BackColor = System.Drawing.Color.Transparent;
            this.chkCoverIn.Location = new System.Drawing.Point(4, 4);
            this.chkCoverIn.MaximumSize = new System.Drawing.Size(480, 0);
            this.chkCoverIn.Name = "chkCoverIn";
            this.chkCoverIn.Size = new System.Drawing.Size(177, 17);
            this.chkCoverIn.TabIndex = 0;
            this.chkCoverIn.Text = "AVVICINAMENTO AL PEZZO";
            this.chkCoverIn.UseVisualStyleBackColor = false;
            // grpCoverIn
            this.grpCoverIn.CanvasColor = System.Drawing.SystemColors.Control;
            this.grpCoverIn.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.grpCoverIn.Controls.Add(this.chkZinRel);
            this.grpCoverIn.Controls.Add(this.txtZin);
            this.grpCoverIn.Controls.Add(this.lblZin);
            this.grpCoverIn.Controls.Add(this.txtUin);
            this.grpCoverIn.Controls.Add(this.lblUIn);
            this.grpCoverIn.Location = new System.Drawing.Point(4, 27);
            this.grpCoverIn.Name = "grpCoverIn";
            this.grpCoverIn.Size = new System.Drawing.Size(500, 57);
            this.grpCoverIn.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.grpCoverIn.Style.BackColorGradientAngle = 90;
            this.grpCoverIn.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.grpCoverIn.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverIn.Style.BorderBottomWidth = 1;
            this.grpCoverIn.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.grpCoverIn.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverIn.Style.BorderLeftWidth = 1;
            this.grpCoverIn.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverIn.Style.BorderRightWidth = 1;
            this.grpCoverIn.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.grpCoverIn.Style.BorderTopWidth = 1;
            this.grpCoverIn.Style.Class = "";
            this.grpCoverIn.Style.CornerDiameter = 4;
            this.grpCoverIn.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.grpCoverIn.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.grpCoverIn.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.grpCoverIn.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.grpCoverIn.StyleMouseDown.Class = "";
            this.grpCoverIn.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCoverIn.StyleMouseOver.Class = "";
            this.grpCoverIn.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.grpCoverIn.TabIndex = 0;
            // chkZinRel
            this.chkZinRel.AutoEllipsis = true;
            this.chkZinRel.BackColor = System.Drawing.Color.Transparent;
            this.chkZinRel.Location = new System.Drawing.Point(351, 28);
            this.chkZinRel.Name = "chkZinRel";
            this.chkZinRel.Size = new System.Drawing.Size(140, 18);
            this.chkZinRel.TabIndex = 4;
            this.chkZinRel.Text = "RELATIVA";
            this.chkZinRel.UseVisualStyleBackColor = false;
            // txtZin
            this.txtZin.AutoSize = true;
            this.txtZin.BackColor = System.Drawing.Color.Transparent;
            this.txtZin.CausesValidation = false;
            this.txtZin.ContextMenuStrip = this.locMenuHelp;
            this.txtZin.CustomButtonImage = null;
            this.txtZin.CustomButtonImage2 = null;
            this.txtZin.HighLight = false;
            this.txtZin.ListItems = null;
            this.txtZin.Location = new System.Drawing.Point(197, 26);
            this.txtZin.Margin = new System.Windows.Forms.Padding(0);
            this.txtZin.MaxLenght = 20;
            this.txtZin.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZin.Name = "txtZin";
            this.txtZin.SelectionLength = 0;
            this.txtZin.SelectionStart = 0;
            this.txtZin.ShowCancel = true;
            this.txtZin.Size = new System.Drawing.Size(148, 20);
            this.txtZin.TabIndex = 3;
            // lblZin
            this.lblZin.BackColor = System.Drawing.Color.Transparent;
            this.lblZin.BackgroundStyle.Class = "";
            this.lblZin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZin.Location = new System.Drawing.Point(2, 27);
            this.lblZin.Name = "lblZin";
            this.lblZin.Size = new System.Drawing.Size(189, 20);
            this.lblZin.TabIndex = 2;
            this.lblZin.Text = "A";
            // txtUin
            this.txtUin.AutoSize = true;
            this.txtUin.BackColor = System.Drawing.Color.Transparent;
            this.txtUin.CausesValidation = false;
            this.txtUin.ContextMenuStrip = this.locMenuHelp;
            this.txtUin.CustomButtonImage = null;
            this.txtUin.CustomButtonImage2 = null;
            this.txtUin.HighLight = false;
            this.txtUin.ListItems = null;
            this.txtUin.Location = new System.Drawing.Point(197, 3);
            this.txtUin.Margin = new System.Windows.Forms.Padding(0);
            this.txtUin.MaxLenght = 20;
            this.txtUin.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtUin.Name = "txtUin";
            this.txtUin.SelectionLength = 0;
            this.txtUin.SelectionStart = 0;
            this.txtUin.Size = new System.Drawing.Size(148, 20);
            this.txtUin.TabIndex = 1;
            // lblUIn
            this.lblUIn.BackColor = System.Drawing.Color.Transparent;
            this.lblUIn.BackgroundStyle.Class = "";
            this.lblUIn.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblUIn.Location = new System.Drawing.Point(3, 3);
            this.lblUIn.Name = "lblUIn";
            this.lblUIn.Size = new System.Drawing.Size(188, 20);
            this.lblUIn.TabIndex = 0;
            this.lblUIn.Text = "VALORE DI INGRESSO";
            // tabP3
            this.tabP3.AttachedControl = this.tabControlPanel1;
            this.tabP3.Name = "tabP3";
            this.tabP3.Text = "tabItem4";
            // tabControlPanel9
            this.tabControlPanel9.Controls.Add(this.txtA);
            this.tabControlPanel9.Controls.Add(this.lblA);
            this.tabControlPanel9.Controls.Add(this.txtR);
            this.tabControlPanel9.Controls.Add(this.lblR);
            this.tabControlPanel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel9.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel9.Name = "tabControlPanel9";
            this.tabControlPanel9.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel9.Size = new System.Drawing.Size(509, 174);
            this.tabControlPanel9.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel9.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel9.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel9.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel9.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel9.Style.GradientAngle = 180;
            this.tabControlPanel9.TabIndex = 0;
            this.tabControlPanel9.TabItem = this.tabP2;
            // txtA
            this.txtA.AutoSize = true;
            this.txtA.BackColor = System.Drawing.Color.Transparent;
            this.txtA.CausesValidation = false;
            this.txtA.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtA.ContextMenuStrip = this.locMenuHelp;
            this.txtA.CustomButtonImage = null;
            this.txtA.CustomButtonImage2 = null;
            this.txtA.HighLight = false;
            this.txtA.ListItems = null;
            this.txtA.Location = new System.Drawing.Point(200, 28);
            this.txtA.Margin = new System.Windows.Forms.Padding(0);
            this.txtA.MaxLenght = 20;
            this.txtA.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtA.Name = "txtA";
            this.txtA.SelectionLength = 0;
            this.txtA.SelectionStart = 0;
            this.txtA.Size = new System.Drawing.Size(148, 20);
            this.txtA.TabIndex = 3;
            // lblA
            this.lblA.BackColor = System.Drawing.Color.Transparent;
            this.lblA.BackgroundStyle.Class = "";
            this.lblA.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblA.Location = new System.Drawing.Point(4, 30);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(189, 20);
            this.lblA.TabIndex = 2;
            this.lblA.Text = "A";
            // txtR
            this.txtR.AutoSize = true;
            this.txtR.BackColor = System.Drawing.Color.Transparent;
            this.txtR.CausesValidation = false;
            this.txtR.ContextMenuStrip = this.locMenuHelp;
            this.txtR.CustomButtonImage = null;
            this.txtR.CustomButtonImage2 = null;
            this.txtR.HighLight = false;
            this.txtR.ListItems = null;
            this.txtR.Location = new System.Drawing.Point(200, 4);
            this.txtR.Margin = new System.Windows.Forms.Padding(0);
            this.txtR.MaxLenght = 20;
            this.txtR.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtR.Name = "txtR";
            this.txtR.SelectionLength = 0;
            this.txtR.SelectionStart = 0;
            this.txtR.Size = new System.Drawing.Size(148, 20);
            this.txtR.TabIndex = 1;
            // lblR
            this.lblR.BackColor = System.Drawing.Color.Transparent;
            this.lblR.BackgroundStyle.Class = "";
            this.lblR.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblR.Location = new System.Drawing.Point(4, 4);
            this.lblR.Name = "lblR";
            this.lblR.Size = new System.Drawing.Size(189, 20);
            this.lblR.TabIndex = 0;
            this.lblR.Text = "RAGGIO";
            // tabP2
            this.tabP2.AttachedControl = this.tabControlPanel9;
            this.tabP2.Name = "tabP2";
            this.tabP2.Text = "tabItem3";
            // tabControlPanel7
            this.tabControlPanel7.Controls.Add(this.cntXYeZ1);
            this.tabControlPanel7.Controls.Add(this.chkZ1Rel);
            this.tabControlPanel7.Controls.Add(this.txtZ1);
            this.tabControlPanel7.Controls.Add(this.lblZ1);
            this.tabControlPanel7.Controls.Add(this.cnt3d);
            this.tabControlPanel7.Controls.Add(this.txtU);
            this.tabControlPanel7.Controls.Add(this.lblU);
            this.tabControlPanel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlPanel7.Location = new System.Drawing.Point(0, 0);
            this.tabControlPanel7.Name = "tabControlPanel7";
            this.tabControlPanel7.Padding = new System.Windows.Forms.Padding(1);
            this.tabControlPanel7.Size = new System.Drawing.Size(509, 174);
            this.tabControlPanel7.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tabControlPanel7.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tabControlPanel7.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tabControlPanel7.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tabControlPanel7.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tabControlPanel7.Style.GradientAngle = 180;
            this.tabControlPanel7.TabIndex = 0;
            this.tabControlPanel7.TabItem = this.tabP1;
            // cntXYeZ1
            this.cntXYeZ1.AutoSize = true;
            this.cntXYeZ1.BackColor = System.Drawing.Color.Transparent;
            this.cntXYeZ1.Location = new System.Drawing.Point(4, 90);
            this.cntXYeZ1.MaximumSize = new System.Drawing.Size(480, 0);
            this.cntXYeZ1.Name = "cntXYeZ1";
            this.cntXYeZ1.Size = new System.Drawing.Size(255, 17);
            this.cntXYeZ1.TabIndex = 8;
            this.cntXYeZ1.Tag = "1004088";
            this.cntXYeZ1.Text = "CONTORNATURA IN COORDINATE Z ATTIVO";
            this.cntXYeZ1.UseVisualStyleBackColor = false;
            // chkZ1Rel
            this.chkZ1Rel.AutoEllipsis = true;
            this.chkZ1Rel.BackColor = System.Drawing.Color.Transparent;
            this.chkZ1Rel.Location = new System.Drawing.Point(352, 60);
            this.chkZ1Rel.Name = "chkZ1Rel";
            this.chkZ1Rel.Size = new System.Drawing.Size(162, 17);
            this.chkZ1Rel.TabIndex = 5;
            this.chkZ1Rel.Text = "RELATIVA";
            this.chkZ1Rel.UseVisualStyleBackColor = false;
            // txtZ1
            this.txtZ1.AutoSize = true;
            this.txtZ1.BackColor = System.Drawing.Color.Transparent;
            this.txtZ1.CausesValidation = false;
            this.txtZ1.ContextMenuStrip = this.locMenuHelp;
            this.txtZ1.CustomButtonImage = null;
            this.txtZ1.CustomButtonImage2 = null;
            this.txtZ1.HighLight = false;
            this.txtZ1.ListItems = null;
            this.txtZ1.Location = new System.Drawing.Point(200, 60);
            this.txtZ1.Margin = new System.Windows.Forms.Padding(0);
            this.txtZ1.MaxLenght = 20;
            this.txtZ1.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtZ1.Name = "txtZ1";
            this.txtZ1.SelectionLength = 0;
            this.txtZ1.SelectionStart = 0;
            this.txtZ1.ShowCancel = true;
            this.txtZ1.Size = new System.Drawing.Size(148, 20);
            this.txtZ1.TabIndex = 4;
            // lblZ1
            this.lblZ1.BackColor = System.Drawing.Color.Transparent;
            this.lblZ1.BackgroundStyle.Class = "";
            this.lblZ1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblZ1.Location = new System.Drawing.Point(4, 58);
            this.lblZ1.Name = "lblZ1";
            this.lblZ1.Size = new System.Drawing.Size(189, 20);
            this.lblZ1.TabIndex = 3;
            this.lblZ1.Text = "A";
            // cnt3d
            this.cnt3d.AutoSize = true;
            this.cnt3d.BackColor = System.Drawing.Color.Transparent;
            this.cnt3d.Location = new System.Drawing.Point(4, 30);
            this.cnt3d.MaximumSize = new System.Drawing.Size(480, 0);
            this.cnt3d.Name = "cnt3d";
            this.cnt3d.Size = new System.Drawing.Size(108, 17);
            this.cnt3d.TabIndex = 2;
            this.cnt3d.Text = "FORATURA 3AX";
            this.cnt3d.UseVisualStyleBackColor = false;
            // txtU
            this.txtU.AutoSize = true;
            this.txtU.BackColor = System.Drawing.Color.Transparent;
            this.txtU.CausesValidation = false;
            this.txtU.ContextMenuStrip = this.locMenuHelp;
            this.txtU.CustomButtonImage = null;
            this.txtU.CustomButtonImage2 = null;
            this.txtU.HighLight = false;
            this.txtU.ListItems = null;
            this.txtU.Location = new System.Drawing.Point(200, 4);
            this.txtU.Margin = new System.Windows.Forms.Padding(0);
            this.txtU.MaxLenght = 20;
            this.txtU.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtU.Name = "txtU";
            this.txtU.SelectionLength = 0;
            this.txtU.SelectionStart = 0;
            this.txtU.Size = new System.Drawing.Size(148, 20);
            this.txtU.TabIndex = 1;
            // lblU
            this.lblU.BackColor = System.Drawing.Color.Transparent;
            this.lblU.BackgroundStyle.Class = "";
            this.lblU.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblU.Location = new System.Drawing.Point(4, 4);
            this.lblU.Name = "lblU";
            this.lblU.Size = new System.Drawing.Size(189, 20);
            this.lblU.TabIndex = 0;
            this.lblU.Text = "VALORE DI INGRESSO";
            // tabP1
            this.tabP1.AttachedControl = this.tabControlPanel7;
            this.tabP1.Name = "tabP1";
            this.tabP1.Text = "tabItem2";
            // frmToolInOut
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(538, 344);
            this.Controls.Add(this.tabP);
            this.Controls.Add(this.grpInOut);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmToolInOut";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmToolInOut";
            this.grpInOut.ResumeLayout(false);
            this.grpInOut.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabP)).EndInit();
            this.tabP.ResumeLayout(false);
            this.tabControlPanel6.ResumeLayout(false);
            this.tabControlPanel6.PerformLayout();
            this.locMenuHelp.ResumeLayout(false);
            this.tabControlPanel1.ResumeLayout(false);
            this.tabControlPanel1.PerformLayout();
            this.grpCoverOut.ResumeLayout(false);
            this.grpCoverOut.PerformLayout();
            this.grpCoverIn.ResumeLayout(false);
            this.grpCoverIn.PerformLayout();
            this.tabControlPanel9.ResumeLayout(false);
            this.tabControlPanel9.PerformLayout();
            this.tabControlPanel7.ResumeLayout(false);
            this.tabControlPanel7.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
