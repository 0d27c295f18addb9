/*
 * Edits the macro works of a CadDBModel: sub-works with codes between 4901 and 5000 whose
 * parameter 8098 holds a reduced program path and whose parameters from 8500 mirror that program's
 * writable variables. Load lists them in lstWorks and builds the listWorkOne properties.
 * UpdateWorkClick copies the selected work into those properties and UpdateWork writes edits back,
 * so each action that changes selection or order calls UpdateWork first. Add, Update, Delete and
 * the move buttons change the database copy and the list together. Palette buttons pick or add a
 * node kept in the work's description field. Only Ok, or Yes on Cancel, stores the database.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Modal dialog whose DialogResult becomes OK only after FileStoreDB has run. isPaletteChanged
    /// and locPaletteDB are internal and hold the palette slots added here.
    /// </summary>
    public class frmSetMacros : Form
    {
        /// <summary>
        /// Set by BtnGrAdd_Click when a new palette slot is appended to locPaletteDB; nothing in
        /// this form clears it.
        /// </summary>
        internal bool isPaletteChanged;
        /// <summary>
        /// Working copy of the 30 palette slots from CommonSet.arrPaletteDB, filled in Load; new
        /// slots are written at index maxButton.
        /// </summary>
        internal CommonSet.SETBUTTON_SET[] locPaletteDB;
        /// <summary>
        /// Number of valid entries in arrNodes, that is, palette slots whose bMode is false. The
        /// palette position kept in property 10004's Tag runs from 0 to numButton - 1.
        /// </summary>
        private short numButton;
        /// <summary>
        /// Maps a position in the selectable palette list to a slot index in locPaletteDB; unused
        /// positions hold -1.
        /// </summary>
        private int[] arrNodes;
        /// <summary>
        /// Count of leading slots in locPaletteDB with a non-empty node name, which is also the
        /// index of the next free slot; BtnGrAdd_Click refuses to add at 30.
        /// </summary>
        private short maxButton;
        /// <summary>
        /// Node name for the next palette slot, built as "W1" followed by maxButton, so 5 used
        /// slots give "W15".
        /// </summary>
        private string stNameFree;
        /// <summary>
        /// Gate for every event handler. It is false until Load ends and while code refills the
        /// controls, so property Changed events raised by those fills are ignored.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// Write permission. When false the properties are read-only and the editing buttons are
        /// disabled or hidden. It can only be set through CanWrite before Load.
        /// </summary>
        private bool bCanWrite;
        /// <summary>
        /// True once anything in mLocWorks has changed; it decides whether Ok stores the database
        /// and whether Cancel asks first.
        /// </summary>
        private bool isChanged;
        /// <summary>
        /// Set by edits in the property list and by the palette buttons; tells UpdateWork that the
        /// panel holds unsaved edits for the current work.
        /// </summary>
        private bool isChgWork;
        /// <summary>
        /// Set when variable rows were edited or reloaded; makes UpdateWork also rewrite the
        /// 8500-based parameters.
        /// </summary>
        private bool isChgVars;
        /// <summary>
        /// Whether BtnDel_Click asks for confirmation; turned off after a confirmed delete when
        /// CommonSet.mVerifyChecked is set.
        /// </summary>
        private bool mQueryForModify;
        /// <summary>
        /// Shared index of the selected item in lstWorks, -1 when none is selected; Load also
        /// reuses it as a loop counter.
        /// </summary>
        private int nRow;
        private Property locProp;
        /// <summary>
        /// Reused buffer for GetVars; each loop resets every field and sets nID before the call.
        /// </summary>
        private PieceOneVar strOneVar;
        /// <summary>
        /// Maximum number of macros the list accepts; BtnAdd_Click stops at this count.
        /// </summary>
        private short nMaxLavs;
        /// <summary>
        /// Dash-delimited list of codes already listed in Load, e.g. "-4901-4905-", used to skip a
        /// code that appears a second time.
        /// </summary>
        private string stAllCodes;
        /// <summary>
        /// Name (FormatoAscii) of the selected ButtonItem, used as the key to find it in
        /// lstWorks.Items; empty when none is selected.
        /// </summary>
        private string btnName;
        /// <summary>
        /// Works database loaded in Load. Additions, removals and moves go here first and reach
        /// disk only through FileStoreDB.
        /// </summary>
        private CadDBModel mLocWorks;
        /// <summary>
        /// Work currently shown in the panel, or the work being searched for or built in
        /// BtnAdd_Click.
        /// </summary>
        private CadWModel mOneWork;
        private ButtonItem buttonItem;
        /// <summary>
        /// One row per visible variable property 8500+row. Column 0 is the variable index n of
        /// parameter 8500+n, column 1 its format, column 2 the check flag and column 3 whether it
        /// is shown for editing; column 4 is only reset.
        /// </summary>
        private short[,] nArrVars;
        /// <summary>
        /// Kinds of the editable data parameters shown as check boxes, in panel order. The first 0
        /// ends the list, so at most 30 are used.
        /// </summary>
        private int[] bFieldAddWork;
        /// <summary>
        /// Dash-delimited ascii names of all data parameters of CommonSet.mCadWork, e.g. "-A-B-"; a
        /// work or variable name found here is rejected.
        /// </summary>
        private string stNamesAddWork;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private DevComponents.DotNetBar.ItemPanel lstWorks;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private RalneVo.CadEditControl.v2.CadPropertyList listWorkOne;
        private System.Windows.Forms.PictureBox picPalette;
        private System.Windows.Forms.PictureBox picEmpty;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnLeft;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private System.Windows.Forms.Button btnTest;
        private System.Windows.Forms.Button btnGrAdd;
        private System.Windows.Forms.Button btnUpdate;

        /// <summary>
        /// Write permission for the dialog. The setter is ignored once Load has finished, so
        /// callers must set it before the form is shown.
        /// </summary>
        public bool CanWrite
        {
            get => bCanWrite;
            set
            {
                if (!isLoad)
                {
                    bCanWrite = value;
                }
            }
        }

        /// <summary>
        /// Sets defaults and wires the handlers. InitializeComponent must run before the wiring
        /// because it creates the controls. DialogResult starts as Cancel, so a close without
        /// storing reports Cancel.
        /// </summary>
        public frmSetMacros()
        {
            locPaletteDB = new CommonSet.SETBUTTON_SET[30];
            stNameFree = "W1";
            bCanWrite = true;
            mQueryForModify = true;
            nMaxLavs = 99;
            stAllCodes = "-";
            btnName = string.Empty;
            // 50 variable rows by 5 columns, matching the 50 property rows 8500 to 8549 created in
            // Load.
            nArrVars = new short[50, 5];
            bFieldAddWork = new int[30];
            stNamesAddWork = string.Empty;
            RightToLeft = CommonSet.mRightToLeft;
            RightToLeftLayout = CommonSet.mRightToLeftLayout;
            InitializeComponent();
            Load += FrmSetMacros_Load;
            FormClosing += FrmSetMacros_FormClosing;
            HelpButtonClicked += FrmSetMacros_HelpButtonClicked;
            cmdOk.Click += CmdOk_Click;
            cmdCancel.Click += CmdCancel_Click;
            lstWorks.ItemClick += LstWorks_ItemClick;
            btnDel.Click += BtnDel_Click;
            btnAdd.Click += BtnAdd_Click;
            btnDown.Click += BtnDown_Click;
            btnUp.Click += BtnUp_Click;
            btnRight.Click += BtnRight_Click;
            btnLeft.Click += BtnLeft_Click;
            btnGrAdd.Click += BtnGrAdd_Click;
            listWorkOne.Browse += ListWorkOne_Browse;
            listWorkOne.Changed += ListWorkOne_Changed;
            btnTest.Click += BtnTest_Click;
            btnUpdate.Click += BtnUpdate_Click;
            DialogResult = DialogResult.Cancel;
            // Handlers test isLoad, so events raised before Load completes do nothing.
            isLoad = false;
        }

        /// <summary>
        /// Loads the works database, lists the macro works, builds every panel property once,
        /// copies the palette and then selects the first macro. isLoad is set only at the end.
        /// </summary>
        private void FrmSetMacros_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            CommonSet.ApplySuperTooltip(this, superTooltip1);
            Text = Text + CommonSet.TextDemoBeta(true);
            CommonSet.IsValidWork(5000, false);
            mLocWorks = new CadDBModel();
            if (mLocWorks == null)
            {
                Close();
                return;
            }
            mLocWorks.LicenseKey = CommonSet.ModelLicenseKey;
            if (!CommonSet.bChangedMachine)
            {
                mLocWorks.Initialize(CommonSet.mCharSep);
            }
            else
            {
                mLocWorks.Initialize(string.Empty, CommonSet.sz_PrinefenIniMainSection, CommonSet.mCharSep);
            }
            mLocWorks.FileLoadDB(0, 0, 1, 0);
            // CountWorks is read once; works are addressed by position from 1 to that count.
            int num1 = (int)mLocWorks.CountWorks;
            lstWorks.BeginUpdate();
            lstWorks.Items.Clear();
            stAllCodes = "-";
            for (short index = 1; index <= num1; ++index)
            {
                mOneWork = mLocWorks.GetWork(index);
                // A work is listed only if its code is in the macro range, it is a sub-work, it
                // has parameter 8098 (the program path) and its code has not been listed yet.
                if (mOneWork != null && CommonSet.IsInRange(mOneWork.Codice, 4901, 5000, true) && mOneWork.Tipo == enTipoLav.enSub
                    && mOneWork.SetParameter(enEdiPosition.Lavoro, 8098) && !stAllCodes.Contains("-" + mOneWork.Codice + "-"))
                {
                    stAllCodes = stAllCodes + mOneWork.Codice + "-";
                    // The item Name is FormatoAscii, which later serves as the lookup key; its
                    // text shows that name in brackets followed by the work title.
                    buttonItem = new ButtonItem(mOneWork.FormatoAscii, "[ " + mOneWork.FormatoAscii + " ]  " + mOneWork.NomeLavorazione)
                    {
                        OptionGroup = "gr1"
                    };
                    // The code is kept as text in Tag and parsed back to short wherever the work
                    // is read.
                    buttonItem.Tag = mOneWork.Codice.ToString();
                    lstWorks.Items.Add(buttonItem);
                }
            }
            lstWorks.EndUpdate();
            listWorkOne.Clear();
            listWorkOne.ShowToolBar = false;
            listWorkOne.ShowHelp = true;
            listWorkOne.BeginUpdate();
            // Fixed properties: 10000 is the name (upper-case alphanumeric, no spaces, up to 10
            // chars), 10001 the code and 10002 the path, both read-only, 10003 the title up to 30
            // chars, 10005 the enabled check and 10004 the palette node.
            locProp = listWorkOne.CreateProperty(10000, CommonSet.LeggiMessaggio(1240, false), Mask.CHAR_TEXT, MaskEditor.CHAR_EDIT);
            locProp.AlphaNumeric = true;
            locProp.CharacterCasing = CharacterCasing.Upper;
            locProp.AllowSpace = false;
            locProp.MaxLenght = 10;
            locProp.Description = CommonSet.LeggiMessaggio(1734, false);
            if (!bCanWrite)
            {
                locProp.ReadOnly = true;
            }
            locProp = listWorkOne.CreateProperty(10001, "W0", Mask.CHAR_TEXT, MaskEditor.CHAR_EDIT);
            locProp.ReadOnly = true;
            locProp = listWorkOne.CreateProperty(10002, CommonSet.LeggiMessaggio(103, false), Mask.CHAR_TEXT, MaskEditor.CHAR_EDIT);
            locProp.ReadOnly = true;
            locProp = listWorkOne.CreateProperty(10003, CommonSet.LeggiMessaggio(325, false), Mask.CHAR_TEXT, MaskEditor.CHAR_EDIT);
            locProp.MaxLenght = 30;
            locProp.AllowSpace = true;
            if (!bCanWrite)
            {
                locProp.ReadOnly = true;
            }
            locProp = listWorkOne.CreateProperty(10005, CommonSet.LeggiMessaggio(1236, false), Mask.CHAR_CHECK, MaskEditor.CHAR_CHECK);
            if (!bCanWrite)
            {
                locProp.ReadOnly = true;
            }
            locProp = listWorkOne.CreateProperty(10004, CommonSet.LeggiMessaggio(1151, false), Mask.CHAR_TEXT, MaskEditor.CHAR_EDIT);
            // The palette node is shown read-only only when mEnMenuUnic is 0; otherwise it is
            // hidden, matching the palette buttons being hidden in that mode.
            if (CommonSet.mEnMenuUnic == 0)
            {
                locProp.ReadOnly = true;
            }
            else
            {
                locProp.Visible = false;
            }
            locProp.EmptyLine = true;

            // Builds one check box per editable data parameter of the template CommonSet.mCadWork,
            // walking Dati positions from 1 until SetParameter fails.
            num1 = 0;
            while (num1 < 30)
            {
                bFieldAddWork[num1] = 0;
                ++num1;
            }
            stNamesAddWork = "-";
            string str1 = string.Empty;
            string str2 = string.Empty;
            num1 = 0;
            for (int index = 1; CommonSet.mCadWork.SetParameter(enEdiPosition.Dati, index); ++index)
            {
                // Every parameter's ascii name goes into stNamesAddWork, editable or not, so none
                // of them can be reused as a macro or variable name.
                stNamesAddWork = stNamesAddWork + CommonSet.mCadWork.AsciiParameter + "-";
                // Kind 8098 is the path parameter and is never offered as a check box.
                if (CommonSet.mCadWork.KindParameter != 8098 && CommonSet.mCadWork.ViewParameter == enViewMode.VIEW_EDIT)
                {
                    bFieldAddWork[num1] = CommonSet.mCadWork.KindParameter;
                    str2 = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeParameter), CommonSet.mCadWork.NomeParameter, false);
                    // The label is cut at the first '%' found after position 0, e.g. "Depth %1"
                    // becomes "Depth ".
                    int num2 = str2.IndexOf('%');
                    if (num2 > 0)
                    {
                        str2 = str2.Substring(0, num2);
                    }
                    str1 = "[ " + CommonSet.mCadWork.AsciiParameter + " ]  " + str2;
                    locProp = listWorkOne.CreateProperty(bFieldAddWork[num1], str1, Mask.CHAR_CHECK, MaskEditor.CHAR_CHECK);
                    if (!bCanWrite)
                    {
                        locProp.ReadOnly = true;
                    }
                    // Kind 6 also gets the numeric field 10006, which holds its default value and
                    // is filled and stored together with the check box.
                    if (bFieldAddWork[num1] == 6)
                    {
                        locProp = listWorkOne.CreateProperty(10006, str1, Mask.CHAR_NUMERIC, MaskEditor.CHAR_EDIT);
                        if (!bCanWrite)
                        {
                            locProp.ReadOnly = true;
                        }
                    }
                    ++num1;
                }
            }

            // Adds a blank line after the last property created, whichever section created it.
            locProp.EmptyLine = true;
            listWorkOne.CreateCategory(CommonSet.LeggiMessaggio(523, false));
            // Creates all 50 variable rows, 8500 to 8549, hidden; UpdateWorkClick shows as many of
            // them as the selected work has.
            nRow = 0;
            while (nRow < 50)
            {
                locProp = listWorkOne.CreateProperty(8500 + nRow, "F" + nRow, Mask.CHAR_TEXT, bCanWrite ? MaskEditor.CHAR_CAPTION : MaskEditor.CHAR_EDIT);
                locProp.Visible = false;
                locProp.ReadOnly = true;
                ++nRow;
            }
            listWorkOne.EndUpdate();
            btnName = string.Empty;
            isChgWork = false;
            numButton = 0;
            maxButton = 0;
            // Palette scan: leading named slots are counted into maxButton and the selectable ones
            // (bMode false) are recorded in arrNodes. E.g. slots 0-4 named, with slot 2 having
            // bMode set, give maxButton 5, numButton 4, arrNodes {0,1,3,4} and stNameFree "W15".
            arrNodes = new int[30];
            nRow = 0;
            while (nRow < 30)
            {
                arrNodes[nRow] = -1;
                ++nRow;
            }
            nRow = 0;
            while (nRow < 30)
            {
                // The loop stops at the first empty slot, so later slots are not copied.
                locPaletteDB[nRow] = CommonSet.arrPaletteDB[nRow];
                if (!string.IsNullOrEmpty(locPaletteDB[nRow].stNode))
                {
                    ++maxButton;
                    if (!locPaletteDB[nRow].bMode)
                    {
                        arrNodes[numButton++] = nRow;
                    }
                    ++nRow;
                    continue;
                }
                break;
            }
            stNameFree = "W1" + maxButton;
            // Selecting the first item fills the panel; when mEnMenuUnic is above 0 the palette
            // buttons are removed.
            if (lstWorks.Items.Count > 0)
            {
                ((ButtonItem)lstWorks.Items[0]).Checked = true;
                UpdateWorkClick((ButtonItem)lstWorks.Items[0]);
                if (CommonSet.mEnMenuUnic > 0)
                {
                    btnLeft.Enabled = btnLeft.Visible = false;
                    btnRight.Enabled = btnRight.Visible = false;
                    btnGrAdd.Enabled = btnGrAdd.Visible = false;
                }
            }
            else
            {
                // With no macros the panel is cleared and every per-item button is disabled.
                UpdateWorkClick(null);
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                btnDel.Enabled = false;
                btnTest.Enabled = false;
                btnLeft.Enabled = false;
                btnLeft.Visible = false;
                btnRight.Enabled = false;
                btnRight.Visible = false;
                btnGrAdd.Enabled = false;
                btnGrAdd.Visible = false;
            }
            // Write permission overrides the button states set above.
            cmdOk.Enabled = bCanWrite;
            btnDel.Enabled = bCanWrite;
            btnAdd.Enabled = bCanWrite;
            if (!bCanWrite)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                btnLeft.Enabled = false;
                btnLeft.Visible = false;
                btnRight.Enabled = false;
                btnRight.Visible = false;
                btnGrAdd.Enabled = false;
                btnGrAdd.Visible = false;
            }
            // Only now do the handlers react. The change flags are reset so that filling the panel
            // does not count as an edit.
            isLoad = true;
            isChanged = false;
            isChgWork = false;
            isChgVars = false;
        }

        /// <summary>
        /// Empties both lists and disposes the tooltip component when the form closes, whatever the
        /// result.
        /// </summary>
        private void FrmSetMacros_FormClosing(object sender, FormClosingEventArgs e)
        {
            lstWorks.Items.Clear();
            listWorkOne.Clear();
            superTooltip1.Dispose();
        }

        /// <summary>
        /// Commits pending edits of the previous work before showing the clicked one; the type-name
        /// check ignores senders that are not ButtonItem.
        /// </summary>
        private void LstWorks_ItemClick(object sender, EventArgs e)
        {
            if (!isLoad || lstWorks.Items.Count == 0 || sender.GetType().Name != "ButtonItem")
            {
                return;
            }
            UpdateWork();
            UpdateWorkClick((ButtonItem)sender);
        }

        /// <summary>
        /// Copies one work into the panel, or clears the panel when buttonItem is null. isLoad is
        /// cleared during the fill so the Changed events raised by these assignments are ignored,
        /// then restored to its earlier value. With bAdd true every data check box is cleared
        /// instead of being read from the work. The method also sets nRow, btnName and mOneWork,
        /// which the handlers rely on.
        /// </summary>
        private void UpdateWorkClick(ButtonItem buttonItem, bool bAdd = false)
        {
            bool wasLoad = isLoad;
            isLoad = false;
            short nTag = 0;
            short num1 = 0;
            string empty2 = string.Empty;
            nRow = -1;
            btnName = string.Empty;
            mOneWork = null;
            if (buttonItem != null)
            {
                nRow = lstWorks.Items.IndexOf(buttonItem);
                btnName = buttonItem.Name;
                // The code stored in Tag selects the work in mLocWorks; it is also kept in
                // property 10000's Tag for UpdateWork.
                nTag = (short)CadType.CastToInt(buttonItem.Tag.ToString());
                mOneWork = mLocWorks.ReadWork(nTag);
            }
            listWorkOne.BegingRefresh();
            listWorkOne.Properties[10000].Value = btnName;
            listWorkOne.Properties[10000].Tag = nTag.ToString();
            listWorkOne.Properties[10001].Value = nTag > 0 ? nTag.ToString() : string.Empty;
            string buf;
            if (mOneWork != null)
            {
                // The path is shown in lower case; the resolved full path only goes into the
                // description.
                buf = mOneWork.SetParameter(enEdiPosition.Lavoro, 8098) ? mOneWork.DefaultParameter.ToLowerInvariant() : string.Empty;
            }
            else
            {
                buf = string.Empty;
            }
            listWorkOne.Properties[10002].Value = buf;
            listWorkOne.Properties[10002].Description = string.Empty;
            if (!string.IsNullOrEmpty(buf))
            {
                CommonSet.mAuxPiece.ResolStrPath(buf, ref buf);
                if (!string.IsNullOrEmpty(buf))
                {
                    listWorkOne.Properties[10002].Description = "\"" + buf + "\"";
                }
            }
            listWorkOne.Properties[10003].Value = mOneWork != null ? mOneWork.NomeLavorazione : string.Empty;
            listWorkOne.Properties[10005].Value = mOneWork != null && mOneWork.Abilita == enKindWnd.NONE_MODE;
            // FieldDescrAux("&&") reads the field that UpdateWork writes with SbufReplaceField
            // under the same "&&" key.
            string str = mOneWork != null ? mOneWork.FieldDescrAux("&&").ToUpperInvariant() : string.Empty;
            listWorkOne.Properties[10004].Value = str;
            listWorkOne.Properties[10004].Tag = string.Empty;
            picPalette.Visible = false;
            // Looks the node up among the selectable palette entries. On a match its position goes
            // into property 10004's Tag for the Left and Right buttons and its image is shown;
            // otherwise the picture stays hidden.
            if (mOneWork != null)
            {
                num1 = 0;
                while (num1 < numButton)
                {
                    if (string.Compare(this.locPaletteDB[this.arrNodes[num1]].stNode, str) == 0)
                    {
                        listWorkOne.Properties[10004].Tag = num1.ToString();
                        // Images are in Bmp\Palette under the config folder. If the stored file is
                        // missing, FindImageFile searches by base name, and picEmpty's image is
                        // the last resort.
                        string str2 = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\Bmp\\Palette";
                        str = string.Empty;
                        if (!string.IsNullOrEmpty(locPaletteDB[arrNodes[num1]].stFileImage))
                        {
                            str = str2 + "\\" + locPaletteDB[arrNodes[num1]].stFileImage;
                            if (!File.Exists(str))
                            {
                                str = CadUtily.FindImageFile(str2, Path.GetFileNameWithoutExtension(locPaletteDB[arrNodes[num1]].stFileImage));
                            }
                        }
                        if (!string.IsNullOrEmpty(str) && File.Exists(str))
                        {
                            picPalette.Image = CadUtily.ImageFromFile(str, false);
                        }
                        else
                        {
                            picPalette.Image = picEmpty.Image;
                        }
                        picPalette.Visible = true;
                        break;
                    }
                    ++num1;
                }
            }
            // Walks the check boxes up to the 0 terminator in bFieldAddWork.
            num1 = 0;
            while (num1 < 30 && this.bFieldAddWork[num1] != 0)
            {
                bool hasParameter = this.mOneWork != null && this.mOneWork.SetParameter(enEdiPosition.Lavoro, this.bFieldAddWork[num1]);
                if (bAdd)
                {
                    this.listWorkOne.Properties[this.bFieldAddWork[num1]].Value = false;
                }
                else
                {
                    // A box is checked only when the work has the parameter and it is shown for
                    // editing.
                    this.listWorkOne.Properties[this.bFieldAddWork[num1]].Value = hasParameter && this.mOneWork.ViewParameter == RalneVo.CadModel.v2.enViewMode.VIEW_EDIT;
                }
                if (this.bFieldAddWork[num1] == 6)
                {
                    this.listWorkOne.Properties[10006].Value = hasParameter ? this.mOneWork.DefaultParameter : string.Empty;
                }
                ++num1;
            }
            // Hides and blanks all 50 rows and marks every nArrVars row as unused with -1 before
            // refilling.
            num1 = 0;
            while (num1 < 50)
            {
                listWorkOne.Properties[8500 + num1].Visible = false;
                listWorkOne.Properties[8500 + num1].Value = string.Empty;
                listWorkOne.Properties[8500 + num1].Description = string.Empty;
                listWorkOne.Properties[8500 + num1].Tag = string.Empty;
                nArrVars[num1, 0] = -1;
                nArrVars[num1, 1] = 0;
                nArrVars[num1, 2] = 0;
                nArrVars[num1, 3] = 0;
                nArrVars[num1, 4] = 0;
                ++num1;
            }
            // Fills rows without gaps: num2 counts the shown rows while num1 runs over variable
            // indexes. E.g. a work with parameters 8500, 8503 and 8507 shows rows 0, 1 and 2 with
            // nArrVars[row,0] = 0, 3 and 7. At most 50 rows are filled.
            short num2 = 0;
            if (mOneWork != null)
            {
                num1 = 0;
                while (num1 < CadPezzo.MaxVarsR)
                {
                    if (!mOneWork.SetParameter(enEdiPosition.Lavoro, 8500 + num1))
                    {
                        ++num1;
                        continue;
                    }
                    nArrVars[num2, 0] = num1;
                    nArrVars[num2, 1] = (short)mOneWork.FormatParameter;
                    nArrVars[num2, 2] = 0;
                    empty2 = string.Empty;
                    // The check flag is on when the "&&" field of the variable's DescrAuxParameter
                    // parses to a number above 0.
                    CadStr.SbufToOneField(mOneWork.DescrAuxParameter, "&&", ":", ref empty2);
                    if (CadType.CastToInt(empty2) > 0)
                    {
                        nArrVars[num2, 2] = 1;
                    }
                    nArrVars[num2, 3] = (short)(mOneWork.ViewParameter == enViewMode.VIEW_EDIT ? 1 : 0);
                    listWorkOne.Properties[8500 + num2].Visible = true;
                    listWorkOne.Properties[8500 + num2].Value = mOneWork.AsciiParameter;
                    listWorkOne.Properties[8500 + num2].Description = mOneWork.NomeParameter;
                    listWorkOne.Properties[8500 + num2].Tag = mOneWork.DefaultParameter;
                    if (++num2 == 50)
                    {
                        break;
                    }
                    ++num1;
                }
            }
            // Up is enabled below the first row and Down above the last; the palette buttons
            // follow nRow only when mEnMenuUnic is 0.
            if (bCanWrite)
            {
                btnUp.Enabled = nRow > 0;
                btnDown.Enabled = nRow >= 0 && nRow != lstWorks.Items.Count - 1;
                btnDel.Enabled = nRow >= 0;
                if (CommonSet.mEnMenuUnic == 0)
                {
                    btnLeft.Enabled = nRow >= 0;
                    btnLeft.Visible = nRow >= 0;
                    btnRight.Enabled = nRow >= 0;
                    btnRight.Visible = nRow >= 0;
                    btnGrAdd.Enabled = nRow >= 0;
                    btnGrAdd.Visible = nRow >= 0;
                }
            }
            listWorkOne.EndRefresh();
            // The panel is disabled when nothing is selected, since nRow is then -1.
            listWorkOne.Enabled = nRow >= 0;
            isLoad = wasLoad;
        }

        /// <summary>
        /// Writes the panel back into the current work when isChgWork is set and writing is
        /// allowed, and does nothing otherwise. It is called before every selection change, move,
        /// delete, add, test and close, so edits reach the work they were made on.
        /// </summary>
        private void UpdateWork()
        {
            if (!isChgWork || !bCanWrite)
            {
                return;
            }
            // Marks the database as changed and consumes the pending edit flag.
            isChanged = true;
            isChgWork = false;
            int num1;
            int num2 = 0;
            bool flag = false;
            // The code comes from property 10000's Tag, set by UpdateWorkClick; mOneWork is
            // re-read if it points at another work.
            short nTag = (short)CadType.CastToInt(listWorkOne.Properties[10000].Tag.ToString());
            if (mOneWork == null || mOneWork.Codice != nTag)
            {
                mOneWork = mLocWorks.ReadWork(nTag);
            }
            mOneWork.FormatoAscii = CadType.CastStFromObj(listWorkOne.Properties[10000].Value);
            mOneWork.NomeLavorazione = CadType.CastStFromObj(listWorkOne.Properties[10003].Value);
            // The palette node goes into the "&&" field of DescrAux.
            mOneWork.DescrAux = CadStr.SbufReplaceField(mOneWork.DescrAux, "&&", ":", CadType.CastStFromObj(listWorkOne.Properties[10004].Value));
            // Checked maps to NONE_MODE and unchecked to HIDDEN_MODE.
            mOneWork.Abilita = (bool)listWorkOne.Properties[10005].Value ? enKindWnd.NONE_MODE : enKindWnd.HIDDEN_MODE;
            num2 = 0;
            while (num2 < 30 && bFieldAddWork[num2] != 0)
            {
                // A data parameter missing from the work is added with its definition copied from
                // the same kind on the template CommonSet.mCadWork. Its view is set from the check
                // box only when the parameter exists or was added.
                flag = mOneWork.SetParameter(enEdiPosition.Lavoro, bFieldAddWork[num2]);
                if (!flag)
                {
                    CommonSet.mCadWork.SetParameter(enEdiPosition.Lavoro, bFieldAddWork[num2]);
                    flag = mOneWork.AddParameter(bFieldAddWork[num2], CommonSet.mCadWork.AsciiParameter);
                    if (flag)
                    {
                        mOneWork.FormatParameter = CommonSet.mCadWork.FormatParameter;
                        mOneWork.UnitParameter = CommonSet.mCadWork.UnitParameter;
                        mOneWork.VMinParameter = CommonSet.mCadWork.VMinParameter;
                        mOneWork.VMaxParameter = CommonSet.mCadWork.VMaxParameter;
                        mOneWork.RulesParameter = CommonSet.mCadWork.RulesParameter;
                        mOneWork.NomeParameter = CommonSet.mCadWork.NomeParameter;
                        mOneWork.DescrAuxParameter = CommonSet.mCadWork.DescrAuxParameter;
                    }
                }
                if (flag)
                {
                    mOneWork.ViewParameter = (bool)listWorkOne.Properties[bFieldAddWork[num2]].Value ? enViewMode.VIEW_EDIT : enViewMode.VIEW_NONE;
                    // Kind 6 also stores the numeric field 10006 as its default.
                    if (bFieldAddWork[num2] == 6)
                    {
                        mOneWork.DefaultParameter = CadType.CastStFromObj(listWorkOne.Properties[10006].Value);
                    }
                }

                ++num2;
            }
            // Variable rows are rewritten only after Browse edits or a reload. The loop stops at
            // the first hidden row because the rows are filled without gaps.
            if (isChgVars)
            {
                isChgVars = false;
                int num3 = 0;
                while (num3 < 50)
                {
                    if (!listWorkOne.Properties[8500 + num3].Visible)
                    {
                        break;
                    }
                    // nArrVars maps the row back to the real parameter 8500+n.
                    num1 = nArrVars[num3, 0];
                    mOneWork.SetParameter(enEdiPosition.Lavoro, 8500 + num1);
                    mOneWork.AsciiParameter = CadType.CastStFromObj(listWorkOne.Properties[8500 + num3].Value);
                    mOneWork.ViewParameter = nArrVars[num3, 3] == 0 ? enViewMode.VIEW_NONE : enViewMode.VIEW_EDIT;
                    mOneWork.NomeParameter = listWorkOne.Properties[8500 + num3].Description;
                    mOneWork.DefaultParameter = CadType.CastStFromObj(listWorkOne.Properties[8500 + num3].Tag);
                    // The check flag is stored as "p" in the "&&" field, or the field is cleared.
                    mOneWork.DescrAuxParameter = CadStr.SbufReplaceField(mOneWork.DescrAuxParameter, "&&", ":", nArrVars[num3, 2] > 0 ? "p" : string.Empty);
                    // For an unchecked variable whose name equals one of the special names
                    // configured in CommonSet (compared case-sensitively), a rule of "1|1:" plus a
                    // keyword is set. The tool name also writes "Y;" into the "&&" field,
                    // replacing the value just written.
                    if (nArrVars[num3, 2] == 0)
                    {
                        string local1 = string.Empty;
                        flag = false;
                        if (!string.IsNullOrEmpty(CommonSet.stAsciiMac) && string.Compare(CommonSet.stAsciiMac, mOneWork.AsciiParameter) == 0)
                        {
                            local1 = "MAC";
                        }
                        else if (!string.IsNullOrEmpty(CommonSet.stAsciiGroup) && string.Compare(CommonSet.stAsciiGroup, mOneWork.AsciiParameter) == 0)
                        {
                            local1 = "GROUP";
                        }
                        else if (!string.IsNullOrEmpty(CommonSet.stAsciiSGroup) && string.Compare(CommonSet.stAsciiSGroup, mOneWork.AsciiParameter) == 0)
                        {
                            local1 = "GSUB";
                        }
                        else if (!string.IsNullOrEmpty(CommonSet.stAsciiTool) && string.Compare(CommonSet.stAsciiTool, mOneWork.AsciiParameter) == 0)
                        {
                            local1 = "TOOL";
                            flag = true;
                        }
                        else if (!string.IsNullOrEmpty(CommonSet.stAsciiFi) && string.Compare(CommonSet.stAsciiFi, mOneWork.AsciiParameter) == 0)
                        {
                            local1 = "FI";
                        }
                        if (!string.IsNullOrEmpty(local1))
                        {
                            mOneWork.RulesParameter = "1|1:" + local1;
                        }
                        if (flag)
                        {
                            mOneWork.DescrAuxParameter = CadStr.SbufReplaceField(mOneWork.DescrAuxParameter, "&&", ":", "Y;");
                        }
                    }
                    ++num3;
                }
            }
        }

        /// <summary>
        /// Opens frmOneVar for a variable row (Id 8500 and up) to edit its name, description,
        /// default, check and view flags. It is ignored unless the form is loaded, an item is
        /// selected and writing is allowed. e.FillWidth receives the value the row shows
        /// afterwards: the old name, or the new one if accepted.
        /// </summary>
        private void ListWorkOne_Browse(object sender, BrowserEventArg e)
        {
            if (!isLoad || string.IsNullOrEmpty(btnName) || !bCanWrite)
            {
                return;
            }
            Property property = (Property)sender;
            if (property == null)
            {
                return;
            }
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            nRow = lstWorks.Items.IndexOf(btnName);
            string stF1 = CadType.CastStFromObj(property.Value);
            e.FillWidth = stF1;
            if (property.Id >= 8500)
            {
                using frmOneVar frmOneVar = new frmOneVar();
                // The dialog is placed 20 pixels right of and below the property, then passed
                // through AdjustLocation.
                Point point = new Point(20, 20);
                point.X += Location.X + property.GetLocation.X;
                point.Y += Location.Y + property.GetLocation.Y;
                frmOneVar.Location = CommonSet.AdjustLocation(point, frmOneVar.Bounds);
                short num = (short)(property.Id - 8500);
                // Defaults are stored with CadPezzo.CharBis in place of spaces; they are shown
                // with spaces and converted back on accept.
                string stTag = CadType.CastStFromObj(property.Tag);
                if (!string.IsNullOrEmpty(stTag))
                {
                    stTag = stTag.Replace(CadPezzo.CharBis, ' ');
                }
                frmOneVar.InitVar(nArrVars[num, 0], nArrVars[num, 1], CadType.CastStFromObj(property.Value), property.Description, stTag, nArrVars[num, 2] > 0, nArrVars[num, 3] > 0);
                if (frmOneVar.ShowDialog(this) == DialogResult.OK)
                {
                    stF1 = frmOneVar.VarName;
                    bool flag = false;
                    // A name is rejected if it is empty, starts with a digit, is "W" plus one
                    // non-digit (e.g. "WA" is rejected while "W5" passes), equals a data parameter
                    // name, or equals another visible variable row ignoring case.
                    if (string.IsNullOrEmpty(stF1) || stF1[0] >= '0' && stF1[0] <= '9' || stF1.Length == 2 && stF1[0] == 'W' && (stF1[1] < '0' || stF1[1] > '9') || stNamesAddWork.IndexOf("-" + stF1 + "-") >= 0)
                    {
                        flag = true;
                    }
                    else
                    {
                        for (short index = 0; index < 50; ++index)
                        {
                            if (listWorkOne.Properties[8500 + index].Id - 8500 != num && listWorkOne.Properties[8500 + index].Visible && string.Compare(CadType.CastStFromObj(listWorkOne.Properties[8500 + index].Value), stF1, true) == 0)
                            {
                                flag = true;
                                break;
                            }
                        }
                    }
                    if (!flag)
                    {
                        e.FillWidth = stF1;
                        property.Description = frmOneVar.VarDescr;
                        // Accepted changes only mark the work and its variables as changed;
                        // UpdateWork writes them to the work later.
                        nArrVars[num, 2] = frmOneVar.VarCheck ? (short)1 : (short)0;
                        nArrVars[num, 3] = frmOneVar.VarView ? (short)1 : (short)0;
                        string str = frmOneVar.VarValue;
                        if (!string.IsNullOrEmpty(str))
                        {
                            str = str.Replace(' ', CadPezzo.CharBis);
                        }
                        property.Tag = str;
                        isChgWork = true;
                        isChgVars = true;
                    }
                    else
                    {
                        CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(154, false), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Validates and mirrors property edits. A new name in 10000 follows the same rules as
        /// variable names and must also differ, ignoring case, from other items and from visible
        /// variable names; a rejected edit is cancelled with message 154. An accepted name becomes
        /// the item's Name and text, so btnName still finds it. A title change in 10003 only
        /// updates the item text. Any accepted change sets isChgWork.
        /// </summary>
        private void ListWorkOne_Changed(object sender, ValueEventArgs e)
        {
            if (!isLoad || string.IsNullOrEmpty(btnName))
            {
                return;
            }
            Property property = (Property)sender;
            if (property == null)
            {
                return;
            }
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            nRow = lstWorks.Items.IndexOf(btnName);
            string stF1 = CadType.CastStFromObj(e.NewValue);
            int num = 0;
            if (property.Id == 10000)
            {
                if (string.IsNullOrEmpty(stF1) || stF1[0] >= '0' && stF1[0] <= '9' || stF1.Length == 2 && stF1[0] == 'W' && (stF1[1] < '0' || stF1[1] > '9') || stNamesAddWork.IndexOf("-" + stF1 + "-") >= 0)
                {
                    e.Cancel = true;
                }
                else
                {
                    num = 0;
                    for (; num < lstWorks.Items.Count; ++num)
                    {
                        if (num != nRow && string.Compare(lstWorks.Items[num].Name, stF1, true) == 0)
                        {
                            e.Cancel = true;
                            break;
                        }
                    }
                    if (!e.Cancel)
                    {
                        num = 0;
                        while (num < 50 && (bool)listWorkOne.Properties[8500 + num].Visible)
                        {
                            if (string.Compare(CadType.CastStFromObj(listWorkOne.Properties[8500 + num].Value), stF1, true) == 0)
                            {
                                e.Cancel = true;
                                break;
                            }
                            ++num;
                        }
                    }
                }
                if (e.Cancel)
                {
                    CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(154, false), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    btnName = stF1;
                    buttonItem.Name = stF1;
                    buttonItem.Text = "[ " + stF1 + " ]  " + listWorkOne.Properties[10003].Value;
                    lstWorks.Refresh();
                }
            }
            else if (property.Id == 10003)
            {
                buttonItem.Text = "[ " + buttonItem.Name + " ]  " + stF1;
            }
            if (!e.Cancel)
            {
                isChgWork = true;
            }
        }

        /// <summary>
        /// Moves the current work to the previous selectable palette node, stopping at index 0. The
        /// index is kept in property 10004's Tag: e.g. Tag "2" becomes "1" and the node of
        /// arrNodes[1] is shown with its image. Only the panel changes; UpdateWork copies the node
        /// into DescrAux.
        /// </summary>
        private void BtnLeft_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || string.IsNullOrEmpty(btnName))
            {
                return;
            }
            int num = CadType.CastToInt(listWorkOne.Properties[10004].Tag.ToString());
            if (num == 0)
            {
                return;
            }

            isChgWork = true;
            --num;
            listWorkOne.Properties[10004].Tag = num.ToString();
            listWorkOne.Properties[10004].Value = locPaletteDB[arrNodes[num]].stNode;
            string str = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\Bmp\\Palette";
            string pathname = !string.IsNullOrEmpty(locPaletteDB[arrNodes[num]].stFileImage) ? str + "\\" + locPaletteDB[arrNodes[num]].stFileImage : string.Empty;
            if (string.IsNullOrEmpty(pathname) || !File.Exists(pathname))
            {
                pathname = CadUtily.FindImageFile(str, Path.GetFileNameWithoutExtension(locPaletteDB[arrNodes[num]].stFileImage));
            }
            picPalette.Image = File.Exists(pathname) ? CadUtily.ImageFromFile(pathname, false) : picEmpty.Image;
            picPalette.Visible = true;
        }

        /// <summary>
        /// Mirror of BtnLeft_Click toward the end of the list, stopping at numButton - 1.
        /// </summary>
        private void BtnRight_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || string.IsNullOrEmpty(btnName))
            {
                return;
            }
            int num = CadType.CastToInt(listWorkOne.Properties[10004].Tag.ToString());
            if (num == numButton - 1)
            {
                return;
            }
            isChgWork = true;
            listWorkOne.Properties[10004].Tag = (num = num + 1).ToString();
            listWorkOne.Properties[10004].Value = locPaletteDB[arrNodes[num]].stNode;
            string str = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\Bmp\\Palette";
            string pathname = !string.IsNullOrEmpty(locPaletteDB[arrNodes[num]].stFileImage) ? str + "\\" + locPaletteDB[arrNodes[num]].stFileImage : string.Empty;
            if (string.IsNullOrEmpty(pathname) || !File.Exists(pathname))
            {
                pathname = CadUtily.FindImageFile(str, Path.GetFileNameWithoutExtension(locPaletteDB[arrNodes[num]].stFileImage));
            }
            picPalette.Image = File.Exists(pathname) ? CadUtily.ImageFromFile(pathname, false) : picEmpty.Image;
            picPalette.Visible = true;
        }

        /// <summary>
        /// Appends a palette slot, up to 30 slots, with an image chosen in a file dialog opened in
        /// the palette folder. The slot takes stNameFree as its node name, joins arrNodes as a
        /// selectable entry and is assigned to the current work. E.g. with maxButton 5 the new slot
        /// is index 5, named "W15"; maxButton then becomes 6 and stNameFree "W16".
        /// </summary>
        private void BtnGrAdd_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || maxButton == 30)
            {
                return;
            }
            string holdDir = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\Bmp\\Palette";
            string str = CommonSet.OpenImageDialog(this, CommonSet.LeggiMessaggio(1705, false), "", holdDir);
            if (string.IsNullOrEmpty(str))
            {
                return;
            }

            // Initialize resets the struct in the array slot before it is filled.
            this.locPaletteDB[this.maxButton].Initialize();
            this.locPaletteDB[this.maxButton].stNode = this.stNameFree;
            this.locPaletteDB[this.maxButton].stFileImage = str;
            int num;
            // numButton is read before the increment, so num is the new entry's position in
            // arrNodes.
            this.arrNodes[num = this.numButton++] = (int)this.maxButton;
            this.stNameFree = "W1" + ++maxButton;
            // Both the palette and the current work are now marked as changed.
            this.isPaletteChanged = true;
            this.isChgWork = true;
            this.listWorkOne.Properties[10004].Tag = num.ToString();
            this.listWorkOne.Properties[10004].Value = locPaletteDB[arrNodes[num]].stNode;
            string path5 = CommonSet.mCadSystem.GetDirCadCstConfig() + "\\Bmp\\Palette";
            string str1 = path5 + "\\" + locPaletteDB[arrNodes[num]].stFileImage;
            if (!File.Exists(str1))
            {
                str1 = CadUtily.FindImageFile(path5, Path.GetFileNameWithoutExtension(locPaletteDB[this.arrNodes[num]].stFileImage));
            }

            this.picPalette.Image = File.Exists(str1) ? CadUtily.ImageFromFile(str1, false) : this.picEmpty.Image;
            this.picPalette.Visible = true;
        }

        /// <summary>
        /// Imports a program as a macro, or resyncs the macro already pointing at that program. The
        /// chosen file is typed and opened read-only, and a number field from its type data sets
        /// the default of data parameter 6. Its path is reduced, checked against
        /// CadPezzo.MaxFormatStr and stored in lower case with CharBis for spaces. The file stays
        /// open while its variables are read and is closed at the end.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || lstWorks.Items.Count >= nMaxLavs)
            {
                return;
            }

            // Pending edits are committed before the owner's import dialog opens.
            UpdateWork();
            string stName = ((FormMain)Owner).ImportPrgDialog(BARINFO_TAB.TAB_MACRO, this);
            if (string.IsNullOrEmpty(stName))
            {
                return;
            }
            string stData = string.Empty;
            short retVal = CommonSet.mAuxPiece.FileType(stName, "", out stData);
            // FileOpen runs only when FileType returned 0; any nonzero code is shown and the add
            // stops.
            if (retVal == 0)
            {
                retVal = CommonSet.mAuxPiece.FileOpen(stName, "readonly");
            }
            if (retVal != 0)
            {
                CommonSet.ShowError(this, retVal);
                return;
            }
            CadStr.SbufToOneField(stData, "&&", ":", ref stData);
            if (!string.IsNullOrEmpty(stData))
            {
                stData = stData.Trim(';');
            }
            // Values outside 1 to 6 become 0, which leaves parameter 6 unchanged on a new work.
            short num1 = (short)CadType.CastToInt(stData);
            if (num1 <= 0 || num1 > 6)
            {
                num1 = 0;
            }
            string szPath = string.Empty;
            CommonSet.mAuxPiece.RiduceStrPath(stName, ref szPath);

            if (szPath.Length > CadPezzo.MaxFormatStr)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false) + "\r\n\r\n"
                    + CommonSet.ReplaceMultMessaggio(136, CadPezzo.MaxFormatStr.ToString(), ""),
                    Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            szPath = szPath.ToLowerInvariant().Replace(' ', CadPezzo.CharBis);
            short num2;
            // FreeWork returns the code for the new work; 0 ends the add.
            if ((num2 = mLocWorks.FreeWork(4901, 4999)) == 0)
            {
                return;
            }
            // From here isLoad stays false until the end, so the panel fills do not count as
            // edits.
            isLoad = false;
            string stF1 = string.Empty;
            bool flag = false;
            short num3 = 0;
            short index;
            // Looks for a macro whose path parameter equals the new path, ignoring case. If one is
            // found the user is told, and that macro's variables are resynced instead of a
            // duplicate being added.
            for (index = 1; index <= mLocWorks.CountWorks; ++index)
            {
                mOneWork = mLocWorks.GetWork(index);
                if (!(mOneWork == null) && CommonSet.IsInRange(mOneWork.Codice, 4901, 5000, true) && mOneWork.Tipo ==  enTipoLav.enSub && mOneWork.SetParameter(enEdiPosition.Lavoro, 8098) && 
                    string.Compare(mOneWork.DefaultParameter, szPath, true) == 0)
                {
                    CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(1156, "[ " + mOneWork.NomeLavorazione + " ]", ""), Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = true;
                    break;
                }
            }

            if (flag)
            {
                num3 = 0;
                // Sync rule for each variable index: a variable that GetVars fails on, or that has
                // no data or is not writable, loses its parameter. Otherwise the parameter is
                // added if missing and its format and view are refreshed. Name, default and flags
                // are set only on newly added parameters, so edits made in this dialog are kept.
                while (num3 < CadPezzo.MaxVarsR)
                {
                    strOneVar.nID = num3;
                    strOneVar.nTipo = 0;
                    strOneVar.nWrite = 0;
                    strOneVar.nFormat = 0;
                    strOneVar.stData = string.Empty;
                    strOneVar.stName = string.Empty;
                    strOneVar.stDescr = string.Empty;
                    strOneVar.nIsParam = false;
                    strOneVar.numValue = 0.0;
                    strOneVar.stValue = string.Empty;
                    index = (short)(8500 + num3);
                    bool bSet = mOneWork.SetParameter(enEdiPosition.Lavoro, index);
                    if (CommonSet.mAuxPiece.GetVars(CAD_PIECESECT.VARSATTR, ref strOneVar) != 0 || string.IsNullOrEmpty(strOneVar.stData) || strOneVar.nWrite == 0)
                    {
                        if (bSet)
                        {
                            mOneWork.RemoveParameter(index);
                        }
                    }
                    else
                    {
                        if (!bSet)
                        {
                            mOneWork.AddParameter(index, "F" + num3);
                        }
                        mOneWork.FormatParameter = (enEdiVariable)strOneVar.nTipo;
                        mOneWork.ViewParameter = enViewMode.VIEW_EDIT;
                        if (!bSet)
                        {
                            mOneWork.DefaultParameter = strOneVar.stData;
                            mOneWork.DescrAuxParameter = "&&:;";
                            // The name comes from the variable's name, else its description. Empty
                            // or single-char names become "F" plus the index, names longer than 30
                            // are cut, and the result is capitalized, e.g. "DEPTH" becomes
                            // "Depth".
                            stF1 = string.IsNullOrEmpty(strOneVar.stName) ? strOneVar.stDescr : strOneVar.stName;
                            if (string.IsNullOrEmpty(stF1) || stF1.Length == 1)
                            {
                                stF1 = "F" + num3;
                            }
                            else if (stF1.Length > 30)
                            {
                                stF1 = stF1.Substring(0, 30);
                            }
                            mOneWork.NomeParameter = stF1.Substring(0, 1).ToUpperInvariant() + stF1.Substring(1).ToLowerInvariant();
                        }
                    }
                    ++num3;
                }
                buttonItem = (ButtonItem)lstWorks.Items[mOneWork.FormatoAscii];
                ((ButtonItem)lstWorks.Items[mOneWork.FormatoAscii]).Checked = true;
                UpdateWorkClick(buttonItem);
            }
            else
            {
                // New work cloned from the template with code num2 and name "WU" plus the code,
                // e.g. 4903 gives "WU4903"; its title is the file name cut to 30 chars and
                // capitalized.
                mOneWork = new CadWModel(CommonSet.mCadWork, 2, CommonSet.mCharSep)
                {
                    Codice = num2,
                    FormatoAscii = "WU" + num2,
                    Tipo = enTipoLav.enSub,
                    ModoVarR = 0,
                    Abilita = enKindWnd.NONE_MODE
                };
                stF1 = Path.GetFileNameWithoutExtension(stName);
                if (stF1.Length > 30)
                {
                    stF1 = stF1.Substring(0, 30);
                }
                mOneWork.NomeLavorazione = stF1.Substring(0, 1).ToUpperInvariant() + stF1.Substring(1).ToLowerInvariant();
                // Parameter 8098 holds the reduced path as a hidden string.
                mOneWork.SetParameter(enEdiPosition.Lavoro, 8098);
                mOneWork.FormatParameter = enEdiVariable.VAR_STRING;
                mOneWork.ViewParameter = enViewMode.VIEW_NONE;
                mOneWork.DefaultParameter = szPath;
                if (num1 > 0 && mOneWork.SetParameter(enEdiPosition.Lavoro, 6))
                {
                    mOneWork.DefaultParameter = num1.ToString();
                }
                // Default palette node: the first selectable node when mEnMenuUnic is 0, otherwise
                // the last.
                if (CommonSet.mEnMenuUnic == 0)
                {
                    mOneWork.DescrAux = CadStr.SbufReplaceField(mOneWork.DescrAux, "&&", ":", this.locPaletteDB[this.arrNodes[0]].stNode);
                }
                else
                {
                    mOneWork.DescrAux = CadStr.SbufReplaceField(mOneWork.DescrAux, "&&", ":", this.locPaletteDB[this.arrNodes[this.numButton - 1]].stNode);
                }
                // Same variable rules as above, but on a new work every writable variable is added
                // with a fresh name and default.
                num3 = 0;
                while (num3 < CadPezzo.MaxVarsR)
                {
                    strOneVar.nID = num3;
                    strOneVar.nTipo = 0;
                    strOneVar.nWrite = 0;
                    strOneVar.nFormat = 0;
                    strOneVar.stData = string.Empty;
                    strOneVar.stName = string.Empty;
                    strOneVar.stDescr = string.Empty;
                    strOneVar.nIsParam = false;
                    strOneVar.numValue = 0.0;
                    strOneVar.stValue = string.Empty;
                    if (CommonSet.mAuxPiece.GetVars(CAD_PIECESECT.VARSATTR, ref strOneVar) == 0 && !string.IsNullOrEmpty(strOneVar.stData) && strOneVar.nWrite != 0)
                    {
                        index = (short)(8500 + num3);
                        mOneWork.AddParameter(index, "F" + num3);
                        mOneWork.FormatParameter = (enEdiVariable)strOneVar.nTipo;
                        mOneWork.ViewParameter = enViewMode.VIEW_EDIT;
                        mOneWork.DefaultParameter = strOneVar.stData;
                        mOneWork.DescrAuxParameter = "&&:;";
                        stF1 = string.IsNullOrEmpty(strOneVar.stName) ? strOneVar.stDescr : strOneVar.stName;
                        if (string.IsNullOrEmpty(stF1) || stF1.Length == 1)
                        {
                            stF1 = "F" + num3;
                        }
                        else if (stF1.Length > 30)
                        {
                            stF1 = stF1.Substring(0, 30);
                        }
                        mOneWork.NomeParameter = stF1.Substring(0, 1).ToUpperInvariant() + stF1.Substring(1).ToLowerInvariant();
                    }
                    ++num3;
                }
                mLocWorks.AddWork(mOneWork);
                buttonItem = new ButtonItem(mOneWork.FormatoAscii, "[ " + mOneWork.FormatoAscii + " ]  " + mOneWork.NomeLavorazione);
                buttonItem.OptionGroup = "gr1";
                buttonItem.Tag = mOneWork.Codice.ToString();
                // The new item goes right after the selected one, or at the end.
                if (lstWorks.Items.Count > 0)
                {
                    if (lstWorks.Items.IndexOf(btnName) < lstWorks.Items.Count - 1)
                    {
                        lstWorks.Items.Insert(lstWorks.Items.IndexOf(btnName) + 1, buttonItem);
                    }
                    else
                    {
                        lstWorks.Items.Add(buttonItem);
                    }
                }
                else
                {
                    lstWorks.Items.Add(buttonItem);
                }
                ((ButtonItem)lstWorks.Items[mOneWork.FormatoAscii]).Checked = true;
                // bAdd true clears the data check boxes; because isChgWork is set below,
                // UpdateWork will later store those data parameters as not editable.
                UpdateWorkClick(buttonItem, true);
                lstWorks.Refresh();
            }
            // Closes the program file for both branches, then marks everything as changed so the
            // new or resynced work is written by the next UpdateWork.
            CommonSet.mAuxPiece.FileClose();
            isLoad = true;
            isChanged = true;
            isChgWork = true;
            isChgVars = true;
            btnAdd.Enabled = lstWorks.Items.Count < nMaxLavs;
            btnDel.Enabled = lstWorks.Items.Count > 0;
            btnTest.Enabled = lstWorks.Items.Count > 0;
        }

        /// <summary>
        /// Deletes the selected macro from mLocWorks and from the list after an optional
        /// confirmation. It then selects the item now at the same position, or the previous one
        /// when the last item was removed.
        /// </summary>
        private void BtnDel_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || string.IsNullOrEmpty(btnName) || lstWorks.Items.Count == 0)
            {
                return;
            }
            UpdateWork();
            // The caption is looked up from the button Tag without its first character, so "#Del"
            // gives "Del".
            if (mQueryForModify && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(229, false), CommonSet.LeggiMessaggio(btnDel.Tag.ToString().Substring(1), true), MessageBoxButtons.YesNo, MessageBoxIcon.Question, true) != DialogResult.Yes)
            {
                return;
            }
            // If CommonSet.mVerifyChecked is set after the confirmation, mQueryForModify is turned
            // off and later deletes in this dialog skip the question.
            if (mQueryForModify && CommonSet.mVerifyChecked)
            {
                mQueryForModify = false;
            }
            isLoad = false;
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            nRow = lstWorks.Items.IndexOf(btnName);
            short nTag = (short)CadType.CastToInt(buttonItem.Tag.ToString());
            // The list is changed only if the database removal returned 0.
            if (mLocWorks.RemoveWork(nTag) != 0L)
            {
                return;
            }
            lstWorks.Items.RemoveAt(nRow);
            if (lstWorks.Items.Count > 0)
            {
                // E.g. deleting index 4 of 5 items leaves 4 items, so index 3 is selected.
                if (nRow >= lstWorks.Items.Count)
                {
                    --nRow;
                }
                ((ButtonItem)lstWorks.Items[nRow]).Checked = true;
                UpdateWorkClick((ButtonItem)lstWorks.Items[nRow]);
            }
            else
            {
                UpdateWorkClick(null);
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                btnLeft.Enabled = false;
                btnLeft.Visible = false;
                btnRight.Enabled = false;
                btnRight.Visible = false;
                btnGrAdd.Enabled = false;
                btnGrAdd.Visible = false;
            }
            isLoad = true;
            isChanged = true;
            lstWorks.Refresh();
            btnAdd.Enabled = lstWorks.Items.Count < nMaxLavs;
            btnDel.Enabled = lstWorks.Items.Count > 0;
            btnTest.Enabled = lstWorks.Items.Count > 0;
        }

        /// <summary>
        /// Moves the selected macro one place up, first in mLocWorks and then, only if that returns
        /// 0, in the list, keeping it selected. E.g. an item at index 3 is removed and reinserted
        /// at index 2.
        /// </summary>
        private void BtnUp_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || string.IsNullOrEmpty(btnName) || lstWorks.Items.Count == 0)
            {
                return;
            }
            UpdateWork();
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            nRow = lstWorks.Items.IndexOf(btnName);
            if (nRow == 0)
            {
                return;
            }
            short nTag = (short)CadType.CastToInt(buttonItem.Tag.ToString());
            if (mLocWorks.MoveWork(nTag, -1) != 0L)
            {
                return;
            }
            isLoad = false;
            lstWorks.Items.RemoveAt(nRow);
            nRow--;
            lstWorks.Items.Insert(nRow, buttonItem);
            ((ButtonItem)lstWorks.Items[nRow]).Checked = true;
            UpdateWorkClick((ButtonItem)lstWorks.Items[nRow]);
            isLoad = true;
            isChanged = true;
            lstWorks.Refresh();
        }

        /// <summary>
        /// Same as BtnUp_Click downward: RemoveAt uses the old index, and the post-increment makes
        /// the insert land one place lower.
        /// </summary>
        private void BtnDown_Click(object sender, EventArgs e)
        {
            if (!isLoad || !bCanWrite || string.IsNullOrEmpty(btnName) || lstWorks.Items.Count == 0)
            {
                return;
            }
            UpdateWork();
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            nRow = lstWorks.Items.IndexOf(btnName);
            if (nRow == lstWorks.Items.Count - 1)
            {
                return;
            }
            short nTag = (short)CadType.CastToInt(buttonItem.Tag.ToString());
            if (mLocWorks.MoveWork(nTag, 1) != 0L)
            {
                return;
            }
            isLoad = false;
            lstWorks.Items.RemoveAt(nRow++);
            lstWorks.Items.Insert(nRow, buttonItem);
            ((ButtonItem)lstWorks.Items[nRow]).Checked = true;
            UpdateWorkClick((ButtonItem)lstWorks.Items[nRow]);
            isLoad = true;
            isChanged = true;
            lstWorks.Refresh();
        }

        /// <summary>
        /// Re-reads the selected macro's program and resyncs its variables with the same rules as
        /// BtnAdd_Click. The stored path is resolved before opening; a missing path makes retVal
        /// -1, which is reported like any open error.
        /// </summary>
        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            if (!isLoad || string.IsNullOrEmpty(btnName) || lstWorks.Items.Count == 0)
            {
                return;
            }
            UpdateWork();
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            short nTag = (short)CadType.CastToInt(buttonItem.Tag.ToString());
            mOneWork = mLocWorks.ReadWork(nTag);
            if (mOneWork == null)
            {
                return;
            }
            bool bSetPon = mOneWork.SetParameter(enEdiPosition.Lavoro, 8098);
            string px = bSetPon ? mOneWork.DefaultParameter.ToLowerInvariant() : string.Empty;
            if (bSetPon && !string.IsNullOrEmpty(px))
            {
                CommonSet.mAuxPiece.ResolStrPath(px, ref px);
            }
            short retVal = (bSetPon && !string.IsNullOrEmpty(px)) ? CommonSet.mAuxPiece.FileOpen(px, "readonly") : (short)-1;
            if (retVal != 0)
            {
                CommonSet.ShowError(this, retVal);
                CommonSet.mAuxPiece.FileClose();
                return;
            }
            short num1 = 0;
            // Only new variables get their name, default and flags from the program; existing ones
            // keep their edited values but take the program's format.
            for (short index1 = 0; index1 < CadPezzo.MaxVarsR; ++index1)
            {
                strOneVar.nID = index1;
                strOneVar.nTipo = 0;
                strOneVar.nWrite = 0;
                strOneVar.nFormat = 0;
                strOneVar.stData = string.Empty;
                strOneVar.stName = string.Empty;
                strOneVar.stDescr = string.Empty;
                strOneVar.nIsParam = false;
                strOneVar.numValue = 0.0;
                strOneVar.stValue = string.Empty;
                num1 = (short)(8500 + index1);
                bSetPon = mOneWork.SetParameter(enEdiPosition.Lavoro, num1);
                if (CommonSet.mAuxPiece.GetVars(CAD_PIECESECT.VARSATTR, ref strOneVar) != 0 || string.IsNullOrEmpty(strOneVar.stData) || strOneVar.nWrite == 0)
                {
                    if (bSetPon)
                    {
                        mOneWork.RemoveParameter(num1);
                    }
                }
                else
                {
                    if (!bSetPon)
                    {
                        mOneWork.AddParameter(num1, "F" + index1);
                    }
                    mOneWork.FormatParameter = (enEdiVariable)strOneVar.nTipo;
                    mOneWork.ViewParameter = enViewMode.VIEW_EDIT;
                    if (!bSetPon)
                    {
                        mOneWork.DefaultParameter = strOneVar.stData;
                        mOneWork.DescrAuxParameter = "&&:;";
                        string stF1 = string.IsNullOrEmpty(strOneVar.stName) ? strOneVar.stDescr : strOneVar.stName;
                        if (string.IsNullOrEmpty(stF1) || stF1.Length == 1)
                        {
                            stF1 = "F" + index1;
                        }
                        else if (stF1.Length > 30)
                        {
                            stF1 = stF1.Substring(0, 30);
                        }
                        mOneWork.NomeParameter = stF1.Substring(0, 1).ToUpperInvariant() + stF1.Substring(1).ToLowerInvariant();
                    }
                }
            }
            CommonSet.mAuxPiece.FileClose();
            // Marks the database as changed and refills the panel from the updated work.
            isChanged = true;
            buttonItem = (ButtonItem)lstWorks.Items[mOneWork.FormatoAscii];
            ((ButtonItem)lstWorks.Items[mOneWork.FormatoAscii]).Checked = true;
            UpdateWorkClick(buttonItem);
        }

        /// <summary>
        /// Commits edits and opens frmSetWork on the selected macro with code 5000 and the
        /// "testcnd" argument; nothing is stored from it here.
        /// </summary>
        private void BtnTest_Click(object sender, EventArgs e)
        {
            if (!isLoad || string.IsNullOrEmpty(btnName) || lstWorks.Items.Count == 0)
            {
                return;
            }
            UpdateWork();
            buttonItem = (ButtonItem)lstWorks.Items[btnName];
            short nTag = (short)CadType.CastToInt(buttonItem.Tag.ToString());
            mOneWork = mLocWorks.ReadWork(nTag);
            if (mOneWork == null)
            {
                return;
            }
            using frmSetWork frmSetWork = new frmSetWork();
            frmSetWork.AttivaPiece = 1;
            frmSetWork.InitializeFlags(false, true);
            frmSetWork.InitializeMode(false);
            frmSetWork.ActiveCurLav(mOneWork, 5000, string.Empty, string.Empty, string.Empty, "testcnd", true);
            frmSetWork.ShowDialog(this);
        }

        /// <summary>
        /// Shows the help topic whose id is the form Tag when the help file exists; exceptions from
        /// Help.ShowHelp are caught and ignored. Setting e.Cancel to true stops WinForms from
        /// entering its question-mark help mode.
        /// </summary>
        private void FrmSetMacros_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            if (File.Exists(CommonSet.sz_LanleRioHelp) && Tag != null && !string.IsNullOrEmpty(Tag.ToString()))
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + " : " + Tag.ToString(), "1");
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, Tag.ToString());
                }
                catch
                {
                }
            }
            e.Cancel = true;
        }

        /// <summary>
        /// Commits the panel and stores the database only if something changed, setting OK only in
        /// that case; without write permission it just closes.
        /// </summary>
        private void CmdOk_Click(object sender, EventArgs e)
        {
            if (bCanWrite)
            {
                if (lstWorks.Items.Count > 0)
                {
                    UpdateWork();
                }
                if (isChanged)
                {
                    mLocWorks.FileStoreDB(2, 0, 0);
                    DialogResult = DialogResult.OK;
                }
            }
            Close();
        }

        /// <summary>
        /// Also reached by Escape, since the designer makes this button the CancelButton. With
        /// changes pending, message 119 asks Yes/No/Cancel: Yes stores and reports OK, No closes
        /// without storing, and Cancel returns before storing or calling Close.
        /// </summary>
        private void CmdCancel_Click(object sender, EventArgs e)
        {
            if (bCanWrite)
            {
                if (lstWorks.Items.Count > 0)
                {
                    UpdateWork();
                }
                // No is the default, so an unchanged dialog closes without asking.
                DialogResult dialogResult = DialogResult.No;
                if (isChanged)
                {
                    dialogResult = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(119, false), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                }
                if (dialogResult == DialogResult.Cancel)
                {
                    return;
                }
                if (dialogResult == DialogResult.Yes)
                {
                    mLocWorks.FileStoreDB(2, 0, 0);
                    DialogResult = DialogResult.OK;
                }
            }
            Close();
        }

        /// <summary>
        /// Disposes the components container before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that creates the controls, sets their positions and images and adds them
        /// to the form. The form Tag "0" is the help topic id read by the help handler, and
        /// btnDel's Tag supplies the delete caption key.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetMacros));
            cmdOk = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            lstWorks = new DevComponents.DotNetBar.ItemPanel();
            btnDel = new System.Windows.Forms.Button();
            btnAdd = new System.Windows.Forms.Button();
            btnDown = new System.Windows.Forms.Button();
            btnUp = new System.Windows.Forms.Button();
            listWorkOne = new RalneVo.CadEditControl.v2.CadPropertyList();
            picPalette = new System.Windows.Forms.PictureBox();
            picEmpty = new System.Windows.Forms.PictureBox();
            btnRight = new System.Windows.Forms.Button();
            btnLeft = new System.Windows.Forms.Button();
            superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            btnTest = new System.Windows.Forms.Button();
            btnGrAdd = new System.Windows.Forms.Button();
            btnUpdate = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)picPalette).BeginInit();
            ((System.ComponentModel.ISupportInitialize)picEmpty).BeginInit();
            SuspendLayout();
            cmdOk.Image = Properties.Resources.btnOk;
            cmdOk.Location = new System.Drawing.Point(708, 313);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new System.Drawing.Size(110, 23);
            cmdOk.TabIndex = 0;
            cmdOk.Text = "Ok";
            cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Image = Properties.Resources.btnCancel;
            cmdCancel.Location = new System.Drawing.Point(708, 337);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(110, 23);
            cmdCancel.TabIndex = 1;
            cmdCancel.Text = "Cancel";
            cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            lstWorks.AutoScroll = true;
            lstWorks.BackColor = System.Drawing.Color.Transparent;
            lstWorks.BackgroundStyle.Class = "ItemPanel";
            lstWorks.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lstWorks.ContainerControlProcessDialogKey = true;
            lstWorks.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            lstWorks.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            lstWorks.Location = new System.Drawing.Point(5, 6);
            lstWorks.Name = "lstWorks";
            lstWorks.ShowToolTips = false;
            lstWorks.Size = new System.Drawing.Size(260, 353);
            lstWorks.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            lstWorks.TabIndex = 2;
            lstWorks.Text = "itemPanel1";
            btnDel.Image = (System.Drawing.Image)resources.GetObject("btnDel.Image");
            btnDel.Location = new System.Drawing.Point(268, 129);
            btnDel.Name = "btnDel";
            btnDel.Size = new System.Drawing.Size(35, 32);
            btnDel.TabIndex = 5;
            btnDel.Tag = "#Del";
            btnAdd.Image = (System.Drawing.Image)resources.GetObject("btnAdd.Image");
            btnAdd.Location = new System.Drawing.Point(268, 167);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(35, 32);
            btnAdd.TabIndex = 6;
            btnAdd.Tag = "#Add";
            btnDown.Image = (System.Drawing.Image)resources.GetObject("btnDown.Image");
            btnDown.Location = new System.Drawing.Point(268, 44);
            btnDown.Name = "btnDown";
            btnDown.Size = new System.Drawing.Size(35, 32);
            btnDown.TabIndex = 4;
            btnDown.Tag = "#Down";
            btnUp.Image = (System.Drawing.Image)resources.GetObject("btnUp.Image");
            btnUp.Location = new System.Drawing.Point(268, 6);
            btnUp.Name = "btnUp";
            btnUp.Size = new System.Drawing.Size(35, 32);
            btnUp.TabIndex = 3;
            btnUp.Tag = "#Up";
            listWorkOne.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            listWorkOne.CurrentProperty = null;
            listWorkOne.HelpHeight = 26;
            listWorkOne.LabelWidthPercent = 60;
            listWorkOne.Location = new System.Drawing.Point(306, 7);
            listWorkOne.Margin = new System.Windows.Forms.Padding(0);
            listWorkOne.MinimumSize = new System.Drawing.Size(2, 86);
            listWorkOne.Name = "listWorkOne";
            listWorkOne.RightToLeft = System.Windows.Forms.RightToLeft.No;
            listWorkOne.ShowColNode = false;
            listWorkOne.ShowToolBar = false;
            listWorkOne.Size = new System.Drawing.Size(381, 353);
            listWorkOne.TabIndex = 8;
            picPalette.BackColor = System.Drawing.Color.Transparent;
            picPalette.Location = new System.Drawing.Point(693, 6);
            picPalette.Name = "picPalette";
            picPalette.Size = new System.Drawing.Size(124, 117);
            picPalette.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picPalette.TabIndex = 69;
            picPalette.TabStop = false;
            picEmpty.Enabled = false;
            picEmpty.Image = (System.Drawing.Image)resources.GetObject("picEmpty.Image");
            picEmpty.Location = new System.Drawing.Point(690, 167);
            picEmpty.Name = "picEmpty";
            picEmpty.Size = new System.Drawing.Size(57, 58);
            picEmpty.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            picEmpty.TabIndex = 70;
            picEmpty.TabStop = false;
            picEmpty.Visible = false;
            btnRight.Image = (System.Drawing.Image)resources.GetObject("btnRight.Image");
            btnRight.Location = new System.Drawing.Point(758, 129);
            btnRight.Name = "btnRight";
            btnRight.Size = new System.Drawing.Size(35, 32);
            btnRight.TabIndex = 10;
            btnRight.Tag = "#Right";
            btnLeft.Image = (System.Drawing.Image)resources.GetObject("btnLeft.Image");
            btnLeft.Location = new System.Drawing.Point(717, 129);
            btnLeft.Name = "btnLeft";
            btnLeft.Size = new System.Drawing.Size(35, 32);
            btnLeft.TabIndex = 9;
            btnLeft.Tag = "#Left";
            superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            superTooltip1.TooltipDuration = 5;
            btnTest.BackColor = System.Drawing.Color.Transparent;
            btnTest.Image = (System.Drawing.Image)resources.GetObject("btnTest.Image");
            btnTest.Location = new System.Drawing.Point(268, 243);
            btnTest.Name = "btnTest";
            btnTest.Size = new System.Drawing.Size(35, 32);
            btnTest.TabIndex = 7;
            btnTest.Tag = "#Test";
            btnTest.UseVisualStyleBackColor = false;
            btnGrAdd.Image = (System.Drawing.Image)resources.GetObject("btnGrAdd.Image");
            btnGrAdd.Location = new System.Drawing.Point(758, 167);
            btnGrAdd.Name = "btnGrAdd";
            btnGrAdd.Size = new System.Drawing.Size(35, 32);
            btnGrAdd.TabIndex = 11;
            btnGrAdd.Tag = "#GrAdd";
            btnUpdate.BackColor = System.Drawing.Color.Transparent;
            btnUpdate.Image = (System.Drawing.Image)resources.GetObject("btnUpdate.Image");
            btnUpdate.Location = new System.Drawing.Point(268, 205);
            btnUpdate.Name = "btnUpdate";
            btnUpdate.Size = new System.Drawing.Size(35, 32);
            btnUpdate.TabIndex = 71;
            btnUpdate.Tag = "#Update";
            btnUpdate.UseVisualStyleBackColor = false;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = cmdCancel;
            ClientSize = new System.Drawing.Size(820, 363);
            Controls.Add(btnUpdate);
            Controls.Add(btnGrAdd);
            Controls.Add(btnTest);
            Controls.Add(btnRight);
            Controls.Add(btnLeft);
            Controls.Add(picEmpty);
            Controls.Add(picPalette);
            Controls.Add(listWorkOne);
            Controls.Add(btnDel);
            Controls.Add(btnAdd);
            Controls.Add(btnDown);
            Controls.Add(btnUp);
            Controls.Add(lstWorks);
            Controls.Add(cmdOk);
            Controls.Add(cmdCancel);
            Font = new System.Drawing.Font("Tahoma", 8.25f);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            HelpButton = true;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmSetMacros";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "0";
            Text = "Macros";
            ((System.ComponentModel.ISupportInitialize)picPalette).EndInit();
            ((System.ComponentModel.ISupportInitialize)picEmpty).EndInit();
            ResumeLayout(false);
        }
    }
}
