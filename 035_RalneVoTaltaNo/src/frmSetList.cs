/*
 * Modal dialog that fills a tree view with flat entries and hands the user's choice back through
 * StringSel and IdSel. The entries come from a range of a numbered message file, from a
 * semicolon-separated string, or from tag arrays. Each SistemaLista overload resets the mode
 * flags, shows or collapses the text box, the edit panel and the up/down panel, and fills lstVoci,
 * so callers run one of them after construction and before showing the form. Selection changes go
 * to lstVoci_AfterSelect, which previews a font, toggles the reorder buttons or loads the entry
 * into the old/new boxes. cmdApply_Click writes edited messages back, and cmdOk_Click builds the
 * result from the flags and closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.TaltaNo.Properties;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Callers read StringSel and IdSel only after a close with OK; any other close reports Cancel,
    /// because the constructor sets that result first.
    /// </summary>
    public class frmSetList : System.Windows.Forms.Form
    {
        private Boolean m_bOnlyList = true;            // indica che non si vuole modificare ma solo selezionare
        private Boolean m_bOrderList = true;            // indica che la lista dovrà essere ordinata
        private Boolean m_bWriteList = false;           // indica che si vuole modificare ma lascia aperta
        private Boolean m_bMultiSel = false;            // indica che si può fare selezione multipla di item
        private Boolean m_bPrevFont = false;            // indica che si visualizza la lista come anteprima
        private Boolean m_bIdxSelect = true;            // indica che la selezione fa ritornare l'indice d'item
        private Boolean m_bOrderCustom = false;         // indica che si ha la possibilità di riordinare
        private Boolean m_bTagList = false;             // indica che la lista è rappresentata coi tag
        /// <summary>
        /// When set, cmdOk_Click skips every result-building branch and returns just the text box
        /// value, with IdSel at -1.
        /// </summary>
        private Boolean m_bFastExit = false;            // indica che non si ha la possibilità di selezionare
        /// <summary>
        /// Set only by the two-file overload; in that mode the tag holds the absolute message
        /// number rather than an offset from m_bFirstMsg, and editing is limited to displayed
        /// numbers up to 500.
        /// </summary>
        private Boolean m_bMultiFiles = false;          // indica che all'interno si hanno più file
        /// <summary>
        /// Defaults to 250 in the constructor. It is copied to txtVoce at load time and checked by
        /// cmdOk_Click on free text, so a caller must set it before the form is shown.
        /// </summary>
        internal Int32 MaxTextLen { get; set; } 
        
        // variabili di stato 
        internal String StringSel { get; private set; }               // contiene l'eventuale stringa selezionata
        /// <summary>
        /// Its meaning depends on the mode: the zero-based tag in index mode, the displayed number
        /// in two-file mode, and -1 after OK in the other modes.
        /// </summary>
        internal Int32 IdSel { get; private set; }                      // contiene l'eventuale id
        // indici lavoro
        private Int32 m_idFileMsg = 0;
        /// <summary>
        /// First message number of the loaded range. Adding it to a zero-based tag gives the
        /// absolute message: a first of 10 and a tag of 2 give message 12.
        /// </summary>
        private Int32 m_bFirstMsg = 0;
        /// <summary>
        /// When it equals m_bFirstMsg, the list holds one message and cmdApply_Click closes the
        /// dialog right after writing.
        /// </summary>
        private Int32 m_bLastMsg = 0;
        /// <summary>
        /// Absolute number of the message being edited; it is recomputed on each selection and on
        /// each apply, and stays -1 until an entry is chosen.
        /// </summary>
        private Int32 m_msgAct = -1;
        /// <summary>
        /// Set after each write done by cmdApply_Click.
        /// </summary>
        private System.Boolean m_WriteMess = false;
        /// <summary>
        /// Numeric format for the number prefix of file-based entries; cmdApply_Click reuses it
        /// when it rebuilds a node text.
        /// </summary>
        private String m_szFormat = String.Empty;   // stringa formato indice
        /// <summary>
        /// Style tried first when previewing a font; the fallbacks in lstVoci_AfterSelect cover
        /// families that lack it.
        /// </summary>
        internal System.Drawing.FontStyle m_ft;
        //--------------------------------------------------------------------

        //--------------------------------------------------------------------
        // comunque non possono essere utilizzati caratteri non validi
        internal Char[] invalidChars;
        /// <summary>
        /// Scratch node shared by the fill, selection, apply and OK methods. Each method assigns it
        /// before reading it, so it carries nothing from one call to the next.
        /// </summary>
        TreeNode node = null;
        //--------------------------------------------------------------------

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Panel1 holds txtVoce and Panel2 holds splitList; the overloads collapse Panel1 when no
        /// free text is wanted.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitMain;
        private RalneVo.CadEditControl.v2.CadEditBox txtNew;
        private DevComponents.DotNetBar.LabelX lblNew;
        private RalneVo.CadEditControl.v2.CadEditBox txtOld;
        private DevComponents.DotNetBar.LabelX lblOld;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.CheckBox cntAllLng;
        private System.Windows.Forms.Button cmdApply;
        /// <summary>
        /// Panel1 holds the list and Panel2 holds the up/down buttons, which only the reorder
        /// overload reopens.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitList;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private RalneVo.CadEditControl.v2.CadEditBox txtVoce;
        private System.Windows.Forms.TreeView lstVoci;
        /// <summary>
        /// Edit area with the old/new boxes and Apply, made visible by the write modes.
        /// </summary>
        private System.Windows.Forms.Panel splitDown;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// The defaults select a list-only, index-returning mode. Layout direction is set before
        /// InitializeComponent, and the handlers are wired after it because the controls exist only
        /// from that point.
        /// </summary>
        public frmSetList()
        {
            //
            // The InitializeComponent() call is required for Windows Forms designer support.
            //
            
            //--------------------------------------------------------------------
            m_bOnlyList = true;
            m_bIdxSelect = true;
            m_szFormat = String.Empty;
            MaxTextLen = 250;
            StringSel = String.Empty;
            IdSel = -1;
            //--------------------------------------------------------------------

            // setto il layout da Sinistra a destra o viceversa
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;

            InitializeComponent();

            #region AddHandler
            Load += new EventHandler(frmSetList_Load);
            cmdApply.Click += new EventHandler(cmdApply_Click);
            lstVoci.AfterSelect += new TreeViewEventHandler(lstVoci_AfterSelect);
            btnUp.Click += new EventHandler(btnUp_Click);
            btnDown.Click += new EventHandler(btnDown_Click);
            txtNew.ValueChanged += new PropertyValueChangedHeader(txtNew_ValueChanged);
            cmdOk.Click += new EventHandler(cmdOk_Click);
            cmdCancel.Click += new EventHandler(cmdCancel_Click);
            #endregion

            txtVoce.Value = string.Empty;
            // Any close that does not go through cmdOk_Click therefore reports Cancel.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        private void frmSetList_Load(object sender, EventArgs e)
        {
            // ora che la finestra è caricata applico le modifiche da loghi e messaggi
            CommonSet.ApplyMessagesToForm(this, true, false);
            // Copied here rather than in the constructor, so a MaxTextLen set by the caller before
            // showing the form takes effect.
            txtVoce.MaxLenght = MaxTextLen;
            lstVoci.Focus();
        }
        protected override CreateParams CreateParams
        {
            get
            {
                // this will disable the X button
                CreateParams cp = base.CreateParams;
                // The bit is OR-ed in, so the class styles the base form already set are kept.
                cp.ClassStyle |= 0x200;
                return cp;
            }
        }

        /// <summary>
        /// Shows messages bFirstMsg..bLastMsg of one file, numbered from 1 with stFormat, and tags
        /// each with its zero-based offset. With a first of 10, a last of 12 and the format "00",
        /// the list runs from "01: text10" tagged "0" to "03: text12" tagged "2". nIdx is a
        /// zero-based position to preselect and must be below the entry count; when it is negative,
        /// stDirectAct fills the text box instead.
        /// </summary>
        public void SistemaLista(Int32 nIdfile, Int32 bFirstMsg, Int32 bLastMsg, String stFormat, Boolean bOnlyList, Boolean bWriteList, Boolean bOrderList, Int32 nIdx, String stDirectAct = "")
        {
            m_bIdxSelect = true;
            m_bTagList = false;
            m_bFastExit = false;
            m_bMultiFiles = false;
            m_bOnlyList = bOnlyList;
            m_bWriteList = bWriteList;
            m_bOrderList = bOrderList;
            m_bMultiSel = false;
            m_bOrderCustom = false;
            m_bPrevFont = false;
            IdSel = nIdx;

            m_idFileMsg = nIdfile;
            
            m_bFirstMsg = bFirstMsg;
            m_bLastMsg = bLastMsg;
            m_szFormat = stFormat;
            splitList.Panel2Collapsed = true;
            if (m_bOnlyList) splitMain.Panel1Collapsed = true;
            splitDown.Visible = m_bWriteList;
            lstVoci.Nodes.Clear();
            // A non-positive file id leaves the list empty but keeps the mode flags just set.
            if (m_idFileMsg <= 0) return;
            
            lstVoci.BeginUpdate();
            for (Int32 i = m_bFirstMsg; i <= m_bLastMsg; i++)
            {
                // j is the one-based display number; after the decrement it becomes the zero-based
                // offset stored in the tag.
                Int32 j = i - m_bFirstMsg + 1;
                node = new TreeNode();
                node.Text = j.ToString(m_szFormat) + ": " + CommonSet.LeggiMessaggio(m_idFileMsg, i, String.Empty, false);
                j--;
                node.Tag = j.ToString();
                lstVoci.Nodes.Add(node);
            }
            
            if (IdSel >= 0)
            {
                // The selection uses the position before sorting; the node object stays selected
                // after Sorted reorders the list.
                lstVoci.SelectedNode = lstVoci.Nodes[IdSel];
                lstVoci.SelectedNode.EnsureVisible();
            }
            else
            {
                txtVoce.Value = stDirectAct;
            }
            
            if (m_bOrderList) lstVoci.Sorted = true;
            
            lstVoci.EndUpdate();
        }
        /// <summary>
        /// Lists a message range with both the display number and the tag starting at 0, and shows
        /// the edit panel. It hides Cancel, widens OK over both button slots and preselects the
        /// first entry. m_bFastExit makes OK return without reading the list.
        /// </summary>
        public void SistemaLista(Int32 nIdfile, Int32 bFirstMsg, Int32 bLastMsg)
        {
            m_bFastExit = true;
            m_bMultiFiles = false;
            m_bIdxSelect = true;
            m_bTagList = false;
            m_bOnlyList = true;
            m_bWriteList = true;
            m_bOrderList = false;
            m_bMultiSel = false;
            m_bOrderCustom = false;
            m_bPrevFont = false;
            IdSel = 0;

            m_idFileMsg = nIdfile;

            m_bFirstMsg = bFirstMsg;
            m_bLastMsg = bLastMsg;
            m_szFormat = String.Empty;
            splitList.Panel2Collapsed = true;
            splitMain.Panel1Collapsed = true;

            splitDown.Visible = true;
            cmdCancel.Visible = false;
            // The width spans from OK's left edge to Cancel's right edge: with the designer layout
            // that is 335 - 132 = 203.
            Int32 dvw = cmdCancel.Right - cmdOk.Left;
            cmdOk.Width = dvw;

            lstVoci.Nodes.Clear();
            if (m_idFileMsg <= 0) return;

            lstVoci.BeginUpdate();
            for (Int32 i = m_bFirstMsg; i <= m_bLastMsg; i++)
            {
                // Unlike the first overload, the display number here equals the zero-based tag.
                Int32 j = i - m_bFirstMsg;
                node = new TreeNode()
                {
                    Text = j.ToString() + ": " + CommonSet.LeggiMessaggio(m_idFileMsg, i, String.Empty, false),
                    Tag = j.ToString()
                };
                lstVoci.Nodes.Add(node);
            }

            lstVoci.SelectedNode = lstVoci.Nodes[0];
            lstVoci.SelectedNode.EnsureVisible();
            lstVoci.EndUpdate();
        }
        /// <summary>
        /// Edits the single message nIdx. Both splitMain panels collapse and the form shrinks by
        /// their heights; OK is hidden and Cancel takes its space, leaving the old/new boxes and
        /// Apply. Because first and last both equal nIdx, cmdApply_Click closes the dialog after a
        /// write and returns the stored text in StringSel.
        /// </summary>
        public void SistemaLista(Int32 nIdfile, Int32 nIdx, String stActual)
        {
            m_bFastExit = true;
            m_bMultiFiles = false;
            m_bIdxSelect = true;
            m_bTagList = false;
            m_bOnlyList = true;
            m_bWriteList = true;
            m_bOrderList = false;
            m_bMultiSel = false;
            m_bPrevFont = false;
            m_bOrderCustom = false;
            IdSel = nIdx;

            m_idFileMsg = nIdfile;

            // The node's tag is "0", so the message written later is 0 + m_bFirstMsg, which is
            // nIdx.
            m_bFirstMsg = m_bLastMsg = IdSel;
            m_szFormat = "000:";

            splitList.Panel2Collapsed = true;
            Int32 dvw = 0;
            // Each panel's height is read before the panel collapses and summed in dvw, then taken
            // off the form height so no empty gap remains.
            Int32 nh = splitMain.Panel1.Height;
            splitMain.Panel1Collapsed = true;
            splitMain.Height -= nh;
            dvw += nh;
            nh = splitMain.Panel2.Height;
            splitMain.Panel2Collapsed = true;
            splitMain.Height -= nh;
            dvw += nh;
            Height -= dvw;

            cmdOk.Visible = false;
            // Cancel is stretched from OK's former left edge to its own right edge.
            nh = cmdCancel.Right - cmdOk.Left;
            cmdCancel.Left = cmdOk.Left;
            cmdCancel.Width = nh;

            lstVoci.Nodes.Clear();
            if (m_idFileMsg <= 0) return;

            lstVoci.BeginUpdate();
            Int32 i = 1;
            node = new TreeNode();
            String stVal = CommonSet.LeggiMessaggio(m_idFileMsg, IdSel, stActual, false);
            node.Text = i.ToString(m_szFormat) + ": " + stVal;
            i--;
            node.Tag = i.ToString();
            lstVoci.Nodes.Add(node);
            lstVoci.SelectedNode = lstVoci.Nodes[0];
            lstVoci.EndUpdate();
            // Both boxes start with the current text, so pressing Apply without a change does
            // nothing.
            txtOld.Value = stVal;
            txtNew.Value = stVal;
        }
        /// <summary>
        /// Fills the list from a semicolon-separated string with no file behind it; the values
        /// returned are node texts. With bMultiSel the nodes get checkboxes and the entries named
        /// in stActualList are checked; otherwise the entry equal to stActualList is selected. Font
        /// preview is honoured only when the text box is shown and single selection is in use.
        /// </summary>
        public void SistemaLista(String stAllList, Boolean bOrderList, Boolean bMultiSel, Boolean bOnlyList, Boolean bPrevFont, String stActualList)
        {
            m_bFastExit = false;
            m_bMultiFiles = false;
            m_bIdxSelect = false;
            m_bTagList = false;
            m_bOnlyList = bOnlyList;
            m_bWriteList = false;
            m_bOrderCustom = false;

            m_bOrderList = bOrderList;
            m_bPrevFont = bPrevFont;
            m_bMultiSel = bMultiSel;
            StringSel = stActualList;

            m_idFileMsg = m_bFirstMsg = m_bLastMsg = 0;
            splitList.Panel2Collapsed = true;
            splitMain.Panel1Collapsed = m_bOnlyList; 
            splitDown.Visible = false;
            // In preview mode the text box is read-only and only mirrors the chosen family name.
            if (!m_bOnlyList && !bMultiSel && bPrevFont)
            {
                txtVoce.ReadOnly = true;
                txtVoce.ShowCancel = false;
            }
            else m_bPrevFont = false;
            
            lstVoci.Nodes.Clear();
            if (String.IsNullOrEmpty(stAllList)) return;
            
            lstVoci.BeginUpdate();
            if (m_bMultiSel) lstVoci.CheckBoxes = true;
            
            String stMulti = stActualList;
            // Wrapping the value in separators makes the lookup match whole entries only: "a;bc"
            // becomes ";a;bc;", which contains ";bc;" but not ";b;".
            if (m_bMultiSel && !String.IsNullOrEmpty(stActualList))
                stMulti = ";" + stActualList + ";";

            // crea i valori per fare il riempimento della lista
            String[] stVect = stAllList.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (Int32 i = 0; i < stVect.Length; i++)
            {

                // indica se deve esserci del formato di visualizzazione
                String stVal = stVect[i];
                node = new TreeNode();
                node.Text = stVal;
                lstVoci.Nodes.Add(node);

                if (!String.IsNullOrEmpty(stMulti))
                {
                    // Single selection uses a case-sensitive String.Compare. If the list holds
                    // duplicate entries, each match reassigns the selection, so the last one stays
                    // selected.
                    if (((!m_bMultiSel) && (String.Compare(stVal, stMulti) == 0)) ||
                        (m_bMultiSel && (stMulti.IndexOf(";" + stVal + ";") >= 0)))
                    {
                        // aggiungo solo il primo
                        if (m_bMultiSel) node.Checked = true;
                        else lstVoci.SelectedNode = node;
                    }
                }
            }
            
            if (m_bOrderList) lstVoci.Sorted = true;

            lstVoci.EndUpdate();

            //--------------------------------------------------------------------
            if (m_bPrevFont && (lstVoci.Nodes.Count > 0) && (lstVoci.SelectedNode == null))
                lstVoci.SelectedNode = lstVoci.Nodes[0];
            //--------------------------------------------------------------------

            if (lstVoci.SelectedNode != null) lstVoci.SelectedNode.EnsureVisible();
            lstVoci.Focus();
        }
        /// <summary>
        /// Lists tags with their descriptions and stores the raw tag in Tag, so cmdOk_Click returns
        /// tags rather than display texts. stMsgList is read at the same index as stAllList and
        /// must be at least as long. Single selection matches the first element of stActualList;
        /// multiple selection checks each tag found anywhere in stActualList.
        /// </summary>
        public void SistemaLista(String[] stAllList, String[] stMsgList, Boolean bOrderList, Boolean bMultiSel, String[] stActualList)
        {
            m_bIdxSelect = false;
            m_bMultiFiles = false;
            m_bTagList = true;
            m_bOnlyList = true;
            m_bWriteList = false;
            m_bOrderList = bOrderList;
            m_bOrderCustom = false;

            m_bPrevFont = false;
            m_bMultiSel = bMultiSel;
            m_idFileMsg = m_bFirstMsg = m_bLastMsg = 0;
            splitList.Panel2Collapsed = true;
            splitMain.Panel1Collapsed = true;
            splitDown.Visible = false;

            lstVoci.Nodes.Clear();
            if (stAllList == null || stAllList.Length == 0) return;

            lstVoci.BeginUpdate();
            // Without a current value stMulti is empty, and no node is preselected or checked.
            String stMulti = ((stActualList != null) && (stActualList.Length > 0)) ? stActualList[0] : String.Empty;
            Boolean bMultiplo = (stActualList != null) && (stActualList.Length > 0);
            if (m_bMultiSel) lstVoci.CheckBoxes = true;
            Int32 idx = 0;
            // crea i valori per fare il riempimento della lista
            foreach (String st in stAllList)
            {
                // archivio il tag
                node = new TreeNode();
                node.Tag = st; 
                node.Text = "Tag: " + st + " - " + stMsgList[idx];
                lstVoci.Nodes.Add(node);
                if (!String.IsNullOrEmpty(stMulti))
                {
                    if (((!m_bMultiSel) && (String.Compare(st, stMulti) == 0)) ||
                        (m_bMultiSel && bMultiplo && (Array.IndexOf(stActualList, st) >= 0)))
                    {
                        // aggiungo solo il primo
                        if (m_bMultiSel) node.Checked = true;
                        else
                        {
                            lstVoci.SelectedNode = node;
                            lstVoci.SelectedNode.EnsureVisible();
                        }
                    }
                }
                idx++;
            }
            if (m_bOrderList) lstVoci.Sorted = true;
            lstVoci.EndUpdate();
        }
        /// <summary>
        /// Reorder mode: the entries of stOrderList appear in the order given, next to the up/down
        /// buttons. cmdOk_Click joins them back with semicolons in their new order, and StringSel
        /// starts out as the input string.
        /// </summary>
        public void SistemaLista(String stOrderList)
        {
            m_bIdxSelect = false;
            m_bMultiFiles = false;
            m_bTagList = false;
            m_bOnlyList = true;
            m_bWriteList = false;
            m_bOrderList = false;
            m_bMultiSel = false;
            m_bPrevFont = false;
            m_bOrderCustom = true;
            StringSel = stOrderList;

            m_idFileMsg = m_bFirstMsg = m_bLastMsg = 0;
            splitMain.Panel1Collapsed = true;
            splitDown.Visible = false;

            splitList.Panel2Collapsed = false;
            lstVoci.Nodes.Clear();
            // The up/down panel is reopened here, because the other setups collapse it.
            if (String.IsNullOrEmpty(stOrderList)) return;

            lstVoci.BeginUpdate();
            // crea i valori per fare il riempimento della lista
            String[] stVect = stOrderList.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (Int32 i = 0; i < stVect.Length; i++)
            {
                // archivio il tag
                String stTag = stVect[i];
                node = new TreeNode();
                node.Text = stTag;
                lstVoci.Nodes.Add(node);
            }

            lstVoci.EndUpdate();
            // Selecting after EndUpdate fires lstVoci_AfterSelect, which sets the up/down buttons
            // for the first entry.
            lstVoci.SelectedNode = lstVoci.Nodes[0];
        }
        /// <summary>
        /// Merges two message files into one list. Messages 1001-1500 of the nIdMessCstaux file
        /// show as 1-500, and messages 4501-5000 of the nIdMessWorks file show as 501-1000; each
        /// block loads only when its flag is set and its file id is positive. Every node is tagged
        /// with its absolute message number, and nMsg is the display number to preselect.
        /// </summary>
        public void SistemaLista(Boolean bCstAux, Boolean bBase, Boolean bWriteList, Int32 nMsg)
        {
            
            m_bFastExit = false;
            m_bMultiFiles = true;
            m_bIdxSelect = true;
            m_bTagList = false;
            m_bOnlyList = true;
            m_bWriteList = bWriteList;
            m_bOrderList = false;
            m_bMultiSel = false;
            m_bPrevFont = false;
            m_bOrderCustom = false;
            IdSel = nMsg;
            
            m_szFormat = "000#:";
            splitMain.Panel1Collapsed = true;
            splitDown.Visible = m_bWriteList;
            splitList.Panel2Collapsed = true;
            lstVoci.Nodes.Clear();

            String stMsg = String.Empty;
            Int32 idTot = 0;
            Int32 i = 0;
            lstVoci.BeginUpdate();
            TreeNode snod = null;
            
            m_idFileMsg = CommonSet.nIdMessCstaux;
            m_bFirstMsg = 1001;
            m_bLastMsg = 1500;
            i = 1;
            if (bCstAux && (m_idFileMsg > 0))
            {
                for (Int32 j = m_bFirstMsg; j <= m_bLastMsg; j++)
                {
                    stMsg = CommonSet.LeggiMessaggio(m_idFileMsg, j, String.Empty, false);
                    // In write mode every slot of this block is listed, empty ones included, so
                    // new texts can be entered; otherwise an empty message is skipped unless it is
                    // the preselected number.
                    if (m_bWriteList || (!String.IsNullOrEmpty(stMsg)) || (IdSel == i))
                    {
                        node = new TreeNode();
                        node.Text = i.ToString(m_szFormat) + ": " + stMsg;
                        node.Tag = j.ToString();
                        lstVoci.Nodes.Add(node);
                        // snod keeps the node whose display number equals nMsg: an nMsg of 3
                        // matches message 1003.
                        if (IdSel == i) snod = node;
                    }
                    i++;
                }
            }

            m_idFileMsg = CommonSet.nIdMessWorks;
            m_bFirstMsg = 4501;
            m_bLastMsg = 5000;
            // The display numbers restart at 501 so the two blocks never overlap, and message 4501
            // shows as 501.
            i = 501;
            if (bBase && (m_idFileMsg > 0))
            {
                for (Int32 j = m_bFirstMsg; j <= m_bLastMsg; j++)
                {
                    stMsg = CommonSet.LeggiMessaggio(m_idFileMsg, j, String.Empty, false);
                    // This block always skips empty messages unless one is the preselected number;
                    // in write mode its nodes are greyed, and AfterSelect disables editing for
                    // them.
                    if ((!String.IsNullOrEmpty(stMsg)) || (IdSel == i))
                    {
                        node = new TreeNode();
                        node.Text = i.ToString(m_szFormat) + ": " + stMsg;
                        if (m_bWriteList) node.BackColor = Color.LightGray;
                        node.Tag = j.ToString();
                        lstVoci.Nodes.Add(node);
                        if (IdSel == i) snod = node;
                    }
                    i++;
                }
            }

            // The fields go back to the first block after the loops because cmdApply_Click writes
            // to m_idFileMsg, and only display numbers up to 500, which belong to that block, can
            // be written.
            m_idFileMsg = CommonSet.nIdMessCstaux;
            m_bFirstMsg = 1001;
            m_bLastMsg = 1500;
            if (snod != null)
            {
                lstVoci.SelectedNode = snod;
            }
            else if (lstVoci.Nodes.Count > 0)
                lstVoci.SelectedNode = lstVoci.Nodes[0];
            if (lstVoci.SelectedNode != null) lstVoci.SelectedNode.EnsureVisible();

            lstVoci.EndUpdate();
            lstVoci.Focus();
        }

        /// <summary>
        /// Returns at once unless a mode needs work on each selection. Otherwise exactly one path
        /// runs: font preview, reorder button state, or loading the entry into the edit boxes.
        /// </summary>
        private void lstVoci_AfterSelect(Object sender, TreeViewEventArgs e)
        {
            if ((m_bPrevFont == false) && (m_bWriteList == false) && (m_bOrderCustom == false)) return;
            
            node = lstVoci.SelectedNode;
            if (node == null) return;

            String stMsg = String.Empty;
            Int32 nVal = 0;
            if (m_bPrevFont)
            {
                // In this mode the node text is the font family name.
                stMsg = node.Text;
                txtVoce.Value = stMsg;
                
                // mette il font dello stile
                FontStyle enstyle = FontStyle.Strikeout;
                // The style is tried in this order: the caller's m_ft, then Regular, Italic, Bold,
                // and Bold Italic. Strikeout remains only when the family offers none of them.
                FontFamily fam = new FontFamily(stMsg);
                if (fam.IsStyleAvailable(m_ft)) enstyle = m_ft;
                else if (fam.IsStyleAvailable(FontStyle.Regular)) enstyle = FontStyle.Regular;
                else if (fam.IsStyleAvailable(FontStyle.Italic)) enstyle = FontStyle.Italic;
                else if (fam.IsStyleAvailable(FontStyle.Bold)) enstyle = FontStyle.Bold;
                else if (fam.IsStyleAvailable(FontStyle.Bold | FontStyle.Italic)) enstyle = FontStyle.Bold | FontStyle.Italic;
                // If the font cannot be built, the list's font is used instead.
                try { txtVoce.Font = new Font(stMsg, txtVoce.Font.Size, enstyle); }
                catch { txtVoce.Font = lstVoci.Font; }
                fam.Dispose();

                // forza l'aggiornamento
                txtVoce.Size -= new Size(1, 1);
                // Together with the shrink above, this restores the size and forces a relayout, so
                // the new font shows at once.
                txtVoce.Size += new Size(1, 1);
                txtVoce.Update();
                return;
            }
            
            nVal = lstVoci.SelectedNode.Index;
            if (m_bOrderCustom)
            {
                // attiva i pulsanti
                btnUp.Enabled = (nVal != 0);
                // With a one-entry list, both buttons end up disabled.
                btnDown.Enabled = (nVal != lstVoci.Nodes.Count - 1);
                return;
            }

            // The text after the first colon is the message without its number prefix: "03: abc"
            // yields "abc" once trimmed.
            stMsg = node.Text.Substring(node.Text.IndexOf(':') + 1);
            txtOld.Value = stMsg.Trim();
            txtNew.Value = stMsg.Trim();

            nVal = CadType.CastToInt(node.Tag, 0);
            // Two-file mode keeps absolute numbers in the tag; the other modes add the range start
            // to the zero-based offset, so a tag of 2 with a first of 10 gives 12.
            m_msgAct = (m_bMultiFiles ? nVal : nVal + m_bFirstMsg);

            if (m_bWriteList && m_bMultiFiles)
            {
                Int32 hv = node.Text.IndexOf(':');
                // The displayed number before the colon decides whether the entry is editable:
                // 1-500 belong to the writable first block.
                nVal = CadType.CastToInt(node.Text.Substring(0, hv).Trim(), 0);
                cmdApply.Enabled = (nVal <= 500);
                txtNew.Enabled = (nVal <= 500);
            }
        }
        private void txtNew_ValueChanged(Object sender, ValueEventArgs e)
        {
            if (m_bWriteList == false) return;
        }
        /// <summary>
        /// Writes the new text of the selected entry back to its message file. If both boxes are
        /// empty or the text is unchanged, nothing happens. An empty new text first asks for delete
        /// confirmation, and the node text is rebuilt from the value the store returns.
        /// </summary>
        private void cmdApply_Click(Object sender, EventArgs e)
        {
            if (m_bWriteList == false) return;
            txtVoce.Value = String.Empty;
            node = lstVoci.SelectedNode;
            if (node == null) return;

            Int32 nVal = CadType.CastToInt(node.Tag, 0);
            m_msgAct = (m_bMultiFiles ? nVal : nVal + m_bFirstMsg);
            Int32 pos = node.Text.IndexOf(':');
            // The display number is read again from the node text, so the rebuilt text keeps the
            // same number.
            nVal = CadType.CastToInt(node.Text.Substring(0, pos).Trim(), 0);

            // In two-file mode, entries of the second block are never written.
            if (m_bMultiFiles && (nVal > 500)) return;

            // True only for the single-message overload, where the first and last message numbers
            // are equal.
            Boolean vuoti = (m_bFirstMsg == m_bLastMsg);
            Boolean bOldEmpty = ((txtOld.Value == null) || (String.IsNullOrEmpty(txtOld.Value.ToString())));
            Boolean bNewEmpty = ((txtNew.Value == null) || (String.IsNullOrEmpty(txtNew.Value.ToString())));
            if (bNewEmpty && bOldEmpty) return;
            if (bNewEmpty)
            {
                // richiede conferma di cancellazione
                if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(276, false), this.Text, MessageBoxButtons.YesNo, 
					MessageBoxIcon.Question, false) != DialogResult.Yes) return;
            }
            else if ((!bOldEmpty) && (String.Compare(txtOld.Value.ToString(), txtNew.Value.ToString()) == 0)) return;

            // scrive la nuova stringa e la rilegge nella versione troncata
            String stNew = CommonSet.ScriviMessaggio(m_idFileMsg, m_msgAct, (bNewEmpty ? String.Empty : txtNew.Value.ToString()), cntAllLng.Checked);
            // flag di variazione
            m_WriteMess = true;
            // se si accetta la variazione di dimensione possono esserci delle differenza tra quanto in input e quanto registrato
            // devo quindi rileggere il valore 
            node.Text = nVal.ToString(m_szFormat) + ": " + stNew;
            // txtOld now holds the stored text, so a second Apply compares against it; txtNew is
            // cleared for the next edit.
            txtOld.Value = stNew;
            txtNew.Value = String.Empty;

            // In single-message mode the dialog closes with OK and the stored text as its result.
            if (vuoti)
            {
                // per la selezione singola esco di colpo
                StringSel = stNew;
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
        /// <summary>
        /// Swaps the selected entry with the one above it. m_bOrderCustom is cleared during the
        /// move, so any selection event raised by RemoveAt or Insert skips the button logic. It is
        /// set again before reselecting, so lstVoci_AfterSelect updates the buttons for the new
        /// position.
        /// </summary>
        private void btnUp_Click(Object sender, EventArgs e)
        {
            if (m_bOrderCustom == false) return;

            m_bOrderCustom = false;
            TreeNode stW = lstVoci.SelectedNode;
            if (stW == null) return;
            Int32 nVal = lstVoci.SelectedNode.Index;
            // The top entry cannot move up.
            if (nVal == 0) return;
            lstVoci.Nodes.RemoveAt(nVal);
            lstVoci.Nodes.Insert(nVal - 1, stW);
            m_bOrderCustom = true;
            lstVoci.SelectedNode = lstVoci.Nodes[nVal - 1];
        }
        /// <summary>
        /// Mirror of btnUp_Click: moves the selected entry one place down, so index 1 of 4 goes to
        /// index 2; the last entry cannot move.
        /// </summary>
        private void btnDown_Click(Object sender, EventArgs e)
        {
            if (m_bOrderCustom == false) return;

            m_bOrderCustom = false;
            TreeNode stW = lstVoci.SelectedNode;
            if (stW == null) return;
            Int32 nVal = lstVoci.SelectedNode.Index;
            if (nVal == (lstVoci.Nodes.Count - 1)) return;
            lstVoci.Nodes.RemoveAt(nVal);
            lstVoci.Nodes.Insert(nVal + 1, stW);
            m_bOrderCustom = true;
            lstVoci.SelectedNode = lstVoci.Nodes[nVal + 1];
        }
        /// <summary>
        /// Builds StringSel and IdSel for the active mode and closes with OK. Fast-exit modes
        /// return only the text box value. Reorder mode joins all entries, free-text mode checks
        /// the typed text, and the list, preview and empty-text cases read the selected or checked
        /// nodes. A failed check or a missing selection returns without closing, so the user can
        /// try again.
        /// </summary>
        private void cmdOk_Click(Object sender, EventArgs e)
        {
            // chiude l'editing del valore corrente
            txtVoce.EndEdit();

            // IdSel stays -1 unless one of the single-selection branches below sets it.
            IdSel = -1;
            // mette la stringa corrente
            StringSel = txtVoce.Value.CastStFromObj();
            node = null;
            Int32 nVal = 0;
            if (!m_bFastExit)
            {
                // compone la stringa finale con la lista aggiornata
                if (m_bOrderCustom)
                {
                    StringSel = String.Empty;
                    foreach (TreeNode snod in lstVoci.Nodes)
                    {
                        // Reorder mode never sets m_bTagList, so node texts are joined: "a", "c",
                        // "b" become "a;c;b".
                        StringSel += (m_bTagList ? snod.Tag : snod.Text) + ";";
                    }
                    StringSel = StringSel.TrimEnd(new Char[] { ';' });
                }
                else if (!m_bOnlyList && !m_bPrevFont && !String.IsNullOrEmpty(StringSel) && (invalidChars != null) && (invalidChars.GetLength(0) > 0))
                {
                    // Invalid characters are removed one at a time, the cleaned text goes back
                    // into the box and the dialog stays open; a second OK then passes this check.
                    // Typed text is returned as it is when no invalid characters are defined.
                    if (StringSel.IndexOfAny(invalidChars) >= 0)
                    {
                        nVal = 0;
                        while (!String.IsNullOrEmpty(StringSel) && ((nVal = StringSel.IndexOfAny(invalidChars)) >= 0))
                        {
                            StringSel = StringSel.Remove(nVal, 1);
                        }
                        // rimette la stringa corretta
                        txtVoce.Value = StringSel;
                        CommonSet.MessageShow(this, "La stringa contiene dei caratteri non validi: " + txtVoce.Value.CastStFromObj() +
                            "\nVerrano rimossi dal contenuto della Stringa. Confermare" + CommonSet.LeggiMessaggio(191, false), 
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false); 
                        return;
                    }
                    // Text longer than MaxTextLen keeps the dialog open with a warning, and the
                    // user has to shorten it.
                    if (StringSel.Length > MaxTextLen)
                    {
                        CommonSet.MessageShow(this, "La stringa contiene dei caratteri non validi: " + StringSel + 
                            "\nVerrano rimossi dal contenuto della Stringa. Confermare" + CommonSet.ReplaceMultMessaggio(136, MaxTextLen.ToString(), ""),
                            this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false); 
                        return;
                    }
                }
                else if (m_bOnlyList || m_bPrevFont || String.IsNullOrEmpty(StringSel))
                {
                    // This branch also handles editable modes whose text box was left empty, so
                    // the list choice is used instead.
                    if (!m_bMultiSel)
                    {
                        StringSel = String.Empty;
                        node = lstVoci.SelectedNode;
                        // With no node selected, the dialog stays open.
                        if (node == null) return;
                        if (m_bMultiFiles)
                        {
                            nVal = node.Text.IndexOf(':');
                            // Two-file mode returns the display number, so message 4503 gives 503,
                            // and leaves StringSel empty.
                            IdSel = CadType.CastToInt(node.Text.Substring(0, nVal).Trim(), 0);
                        }
                        else if (m_bIdxSelect)
                        {
                            // Index mode returns the zero-based tag and the text after the colon.
                            IdSel = CadType.CastToInt(node.Tag, 0);
                            nVal = node.Text.IndexOf(':');
                            StringSel = node.Text.Substring(nVal + 1).Trim();
                        }
                        else StringSel = (m_bTagList ? node.Tag : node.Text).CastStFromObj();
                    }
                    else
                    {
                        // fa il rilievo della selezione
                        StringSel = String.Empty;
                        // Checked entries are joined with semicolons in list order; with none
                        // checked the result is an empty string.
                        foreach (TreeNode snod in lstVoci.Nodes)
                        {
                            if (snod.Checked)
                                StringSel += (m_bTagList ? snod.Tag : snod.Text).CastStFromObj() + ";";
                        }
                        StringSel = StringSel.TrimEnd(new Char[] { ';' });
                    }
                }
            }

            // The list is emptied only after the result has been read from it.
            lstVoci.Nodes.Clear();

            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Closes with the Cancel result the constructor set, leaving StringSel and IdSel as the
        /// fill method left them.
        /// </summary>
        private void cmdCancel_Click(Object sender, EventArgs e)
        {
            lstVoci.Nodes.Clear();
            Close();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // Only the designer's component container is released when disposing.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetList));
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.txtVoce = new RalneVo.CadEditControl.v2.CadEditBox();
            this.splitList = new System.Windows.Forms.SplitContainer();
            this.lstVoci = new System.Windows.Forms.TreeView();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.cmdApply = new System.Windows.Forms.Button();
            this.cntAllLng = new System.Windows.Forms.CheckBox();
            this.txtNew = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblNew = new DevComponents.DotNetBar.LabelX();
            this.txtOld = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblOld = new DevComponents.DotNetBar.LabelX();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.splitDown = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.Panel2.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.splitList.Panel1.SuspendLayout();
            this.splitList.Panel2.SuspendLayout();
            this.splitList.SuspendLayout();
            this.splitDown.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Margin = new System.Windows.Forms.Padding(1);
            this.splitMain.Name = "splitMain";
            this.splitMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.txtVoce);
            this.splitMain.Panel1MinSize = 30;
            // 
            // splitMain.Panel2
            // 
            this.splitMain.Panel2.Controls.Add(this.splitList);
            this.splitMain.Panel2MinSize = 30;
            this.splitMain.Size = new System.Drawing.Size(455, 311);
            this.splitMain.SplitterDistance = 30;
            this.splitMain.SplitterWidth = 1;
            this.splitMain.TabIndex = 0;
            // 
            // txtVoce
            // 
            this.txtVoce.AllowNull = true;
            this.txtVoce.AllowSpace = true;
            this.txtVoce.AutoSize = true;
            this.txtVoce.BackColor = System.Drawing.Color.Transparent;
            this.txtVoce.CausesValidation = false;
            this.txtVoce.CustomButtonImage = null;
            this.txtVoce.CustomButtonImage2 = null;
            this.txtVoce.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtVoce.HighLight = false;
            this.txtVoce.ListItems = null;
            this.txtVoce.Location = new System.Drawing.Point(0, 0);
            this.txtVoce.Margin = new System.Windows.Forms.Padding(0);
            this.txtVoce.MaskString = RalneVo.CadEditControl.v2.MaskString.NoMask;
            this.txtVoce.MaxLenght = 250;
            this.txtVoce.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtVoce.Name = "txtVoce";
            this.txtVoce.SelectionLength = 0;
            this.txtVoce.SelectionStart = 0;
            this.txtVoce.ShowCancel = true;
            this.txtVoce.Size = new System.Drawing.Size(453, 28);
            this.txtVoce.TabIndex = 0;
            this.txtVoce.TabStop = false;
            // 
            // splitList
            // 
            this.splitList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitList.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitList.Location = new System.Drawing.Point(0, 0);
            this.splitList.Name = "splitList";
            // 
            // splitList.Panel1
            // 
            this.splitList.Panel1.Controls.Add(this.lstVoci);
            // 
            // splitList.Panel2
            // 
            this.splitList.Panel2.Controls.Add(this.btnDown);
            this.splitList.Panel2.Controls.Add(this.btnUp);
            this.splitList.Size = new System.Drawing.Size(453, 278);
            this.splitList.SplitterDistance = 414;
            this.splitList.TabIndex = 0;
            // 
            // lstVoci
            // 
            this.lstVoci.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstVoci.FullRowSelect = true;
            this.lstVoci.HideSelection = false;
            this.lstVoci.Location = new System.Drawing.Point(0, 0);
            this.lstVoci.Name = "lstVoci";
            this.lstVoci.ShowLines = false;
            this.lstVoci.ShowPlusMinus = false;
            this.lstVoci.Size = new System.Drawing.Size(414, 278);
            this.lstVoci.TabIndex = 1;
            // 
            // btnDown
            // 
            this.btnDown.Image = ((System.Drawing.Image)(resources.GetObject("btnDown.Image")));
            this.btnDown.Location = new System.Drawing.Point(1, 41);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(35, 32);
            this.btnDown.TabIndex = 1;
            // 
            // btnUp
            // 
            this.btnUp.Image = ((System.Drawing.Image)(resources.GetObject("btnUp.Image")));
            this.btnUp.Location = new System.Drawing.Point(1, 3);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(35, 32);
            this.btnUp.TabIndex = 0;
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdApply.Location = new System.Drawing.Point(297, 57);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(149, 23);
            this.cmdApply.TabIndex = 5;
            this.cmdApply.TabStop = false;
            this.cmdApply.Text = "Applica";
            // 
            // cntAllLng
            // 
            this.cntAllLng.AutoEllipsis = true;
            this.cntAllLng.BackColor = System.Drawing.Color.Transparent;
            this.cntAllLng.Location = new System.Drawing.Point(4, 57);
            this.cntAllLng.Name = "cntAllLng";
            this.cntAllLng.Size = new System.Drawing.Size(294, 21);
            this.cntAllLng.TabIndex = 4;
            this.cntAllLng.Text = "Aggiorna anche tutte le lingue attive";
            this.cntAllLng.UseVisualStyleBackColor = false;
            this.cntAllLng.Visible = false;
            // 
            // txtNew
            // 
            this.txtNew.AllowNull = true;
            this.txtNew.AllowSpace = true;
            this.txtNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNew.AutoSize = true;
            this.txtNew.BackColor = System.Drawing.Color.Transparent;
            this.txtNew.CausesValidation = false;
            this.txtNew.CustomButtonImage = null;
            this.txtNew.CustomButtonImage2 = null;
            this.txtNew.HighLight = false;
            this.txtNew.ListItems = null;
            this.txtNew.Location = new System.Drawing.Point(222, 31);
            this.txtNew.Margin = new System.Windows.Forms.Padding(0);
            this.txtNew.MaskString = RalneVo.CadEditControl.v2.MaskString.NoMask;
            this.txtNew.MaxLenght = 250;
            this.txtNew.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtNew.Name = "txtNew";
            this.txtNew.SelectionLength = 0;
            this.txtNew.SelectionStart = 0;
            this.txtNew.Size = new System.Drawing.Size(226, 20);
            this.txtNew.TabIndex = 3;
            this.txtNew.TabStop = false;
            // 
            // lblNew
            // 
            this.lblNew.BackColor = System.Drawing.Color.Transparent;
            this.lblNew.BackgroundStyle.Class = "";
            this.lblNew.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblNew.Location = new System.Drawing.Point(4, 31);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new System.Drawing.Size(220, 20);
            this.lblNew.TabIndex = 2;
            this.lblNew.Text = "Digita la Nuova Voce";
            // 
            // txtOld
            // 
            this.txtOld.AllowNull = true;
            this.txtOld.AllowSpace = true;
            this.txtOld.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOld.AutoSize = true;
            this.txtOld.BackColor = System.Drawing.Color.Transparent;
            this.txtOld.CausesValidation = false;
            this.txtOld.CustomButtonImage = null;
            this.txtOld.CustomButtonImage2 = null;
            this.txtOld.Enabled = false;
            this.txtOld.HighLight = false;
            this.txtOld.ListItems = null;
            this.txtOld.Location = new System.Drawing.Point(222, 5);
            this.txtOld.Margin = new System.Windows.Forms.Padding(0);
            this.txtOld.MaskString = RalneVo.CadEditControl.v2.MaskString.NoMask;
            this.txtOld.MaxLenght = 250;
            this.txtOld.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtOld.Name = "txtOld";
            this.txtOld.SelectionLength = 0;
            this.txtOld.SelectionStart = 0;
            this.txtOld.Size = new System.Drawing.Size(226, 20);
            this.txtOld.TabIndex = 1;
            this.txtOld.TabStop = false;
            // 
            // lblOld
            // 
            this.lblOld.BackColor = System.Drawing.Color.Transparent;
            this.lblOld.BackgroundStyle.Class = "";
            this.lblOld.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblOld.Location = new System.Drawing.Point(4, 5);
            this.lblOld.Name = "lblOld";
            this.lblOld.Size = new System.Drawing.Size(220, 20);
            this.lblOld.TabIndex = 0;
            this.lblOld.Text = "Seleziona dalla Lista";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(132, 3);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "&OK";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(235, 3);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "&Cancella";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // splitDown
            // 
            this.splitDown.AutoSize = true;
            this.splitDown.Controls.Add(this.cmdApply);
            this.splitDown.Controls.Add(this.txtOld);
            this.splitDown.Controls.Add(this.cntAllLng);
            this.splitDown.Controls.Add(this.lblOld);
            this.splitDown.Controls.Add(this.txtNew);
            this.splitDown.Controls.Add(this.lblNew);
            this.splitDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitDown.Location = new System.Drawing.Point(0, 311);
            this.splitDown.Name = "splitDown";
            this.splitDown.Size = new System.Drawing.Size(455, 83);
            this.splitDown.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.cmdOk);
            this.panel2.Controls.Add(this.cmdCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 394);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(455, 32);
            this.panel2.TabIndex = 3;
            // 
            // frmSetList
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(455, 426);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.splitDown);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(200, 39);
            this.Name = "frmSetList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.Panel1.PerformLayout();
            this.splitMain.Panel2.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.splitList.Panel1.ResumeLayout(false);
            this.splitList.Panel2.ResumeLayout(false);
            this.splitList.ResumeLayout(false);
            this.splitDown.ResumeLayout(false);
            this.splitDown.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
