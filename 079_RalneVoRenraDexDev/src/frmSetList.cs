/*
 * Shows a dialog that lists numbered messages read through CommonSet, in a standard range and a
 * custom range, and either returns the picked message (m_nIdxSel, m_StrSel) or, in write mode,
 * lets the user edit a message's text and write it back. The caller must call SistemaLista before
 * the form loads, because it does nothing once Load has set bIsLoad. Each tree node's Name holds
 * the bare message number and its Text holds "number : text", which selection, OK and Apply split
 * at the first colon. Closing stores the search text in CommonSet so the next dialog starts with
 * it.
 */
using System;
using System.Windows.Forms;

namespace RalneVo.RenraDexDev {
	public partial class frmSetList : Form {
		/// <summary>
		/// Set by Load; until then the edit handlers and UpdateButton do nothing, and after it
		/// SistemaLista is ignored.
		/// </summary>
		private bool bIsLoad;
		private bool m_bOnlyList;
		private bool m_bWriteList;
		private string m_szFormat;
		private int m_idFileMsg;
		private int m_bFirstMsg;
		private int m_bLastMsg;
		private int m_idFileMsgExt;
		private int m_bFirstMsgExt;
		private int m_bLastMsgExt;
		/// <summary>
		/// Number of the node being edited; UpdateButton uses it to lock editing of standard
		/// messages when the custom database is active.
		/// </summary>
		private int m_msgAct;
		/// <summary>
		/// Message number returned on OK, or -1 when OK found nothing to select; SistemaLista first
		/// loads it with the number to preselect.
		/// </summary>
		internal int m_nIdxSel;
		internal string m_StrSel;
		private SplitContainer splitMain;
		private RalneVo.CadEditControl.v2.CadEditBox txtNew;
		private DevComponents.DotNetBar.LabelX lblNew;
		private RalneVo.CadEditControl.v2.CadEditBox txtOld;
		private DevComponents.DotNetBar.LabelX lblOld;
		private Button cmdOk;
		private Button cmdCancel;
		private Button cmdApply;
		private RalneVo.CadEditControl.v2.CadEditBox txtVoce;
		private RalneVo.CadEditControl.v2.CadEditBox txtFind;
		private Button cmdFind;
		private TreeView lstVoci;
		private Panel splitFind;
		private Panel splitDown;
		private Panel panel1;
		private Button cmdCopy;
		private Button cmdPaste;

		public frmSetList() {
			m_bOnlyList = true;
			m_szFormat = "#,##0";
			m_nIdxSel = -1;
			m_StrSel = string.Empty;
			InitializeComponent();
			// Wiring up events via `+=`.
			FormClosing += new FormClosingEventHandler(this.frmSetList_FormClosing);
			Load += new System.EventHandler(this.frmSetList_Load);
			cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			lstVoci.AfterSelect += new TreeViewEventHandler(this.lstVoci_AfterSelect);
			cmdFind.Click += new System.EventHandler(this.cmdFind_Click);
			cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
			cmdPaste.Click += new System.EventHandler(this.cmdPaste_Click);
			cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);

			txtVoce.Value = string.Empty;
			// Starts as Cancel so any close except through OK reports Cancel.
			DialogResult = DialogResult.Cancel;
		}

		#region Eventi

		#region Form

		private void frmSetList_Load(object sender, System.EventArgs e) {
			CommonSet.ApplyMessagesToForm(this, true, false);

			// Ricerca precedente
			txtFind.Value = CommonSet.m_frmSetList_strFind;

			bIsLoad = true;

			// Aggiorno i pulsanti
			UpdateButton();
		}

		private void frmSetList_FormClosing(object sender, FormClosingEventArgs e) {
			// Salvo ultima ricercato effettuata
			CommonSet.m_frmSetList_strFind = CadGeos.v2.CadType.CastStFromObj(txtFind.Value);
			// reset struttura ad albero
			lstVoci.Nodes.Clear();
		}

		#endregion

		#region Pulsanti

		private void cmdFind_Click(object sender, System.EventArgs e) {
			string szFind = CadGeos.v2.CadType.CastStFromObj(txtFind.Value);
			// With an empty search box, the free text in txtVoce is searched instead, unless the
			// dialog is list-only.
			if (string.IsNullOrEmpty(szFind) && !m_bOnlyList)
				szFind = CadGeos.v2.CadType.CastStFromObj(txtVoce.Value);
			if (string.IsNullOrEmpty(szFind)) return;

			TreeNode sel = lstVoci.SelectedNode;
			// Searching starts after the current node and wraps to the top: with 10 nodes and node
			// 9 selected, iStart becomes 10 and is reset to 0.
			int iStart = sel == null ? 0 : sel.Index + 1;
			if (iStart >= lstVoci.Nodes.Count)
				iStart = 0;

			bool bFound = false;
			while(true) {
				foreach(TreeNode nodo in lstVoci.Nodes) {
					if (nodo.Index < iStart)
						continue;
					if (nodo.Text.IndexOf(szFind, StringComparison.OrdinalIgnoreCase) >= 0) {
						lstVoci.SelectedNode = nodo;
						lstVoci.TopNode = lstVoci.SelectedNode;
						bFound = true;
						break;
					}
				}
				if (bFound || iStart == 0)
					break;
				// One more pass from the top is made, then bFound stops the loop whether or not
				// that pass matched.
				bFound = true;
				iStart = 0;
			}
			UpdateButton();
		}

		private void lstVoci_AfterSelect(object sender, TreeViewEventArgs e) {
			if (!m_bWriteList || !bIsLoad) return;

			TreeNode node = e.Node;
			if (node == null) return;
			m_msgAct = CadGeos.v2.CadType.CastToInt(node.Name, 0);

			// With no colon, p is -1 and the whole label is taken as the text.
			int p = node.Text.IndexOf(':');
			string testo = node.Text.Substring(p + 1);
			if (!string.IsNullOrEmpty(testo)) testo = testo.Trim();
			txtOld.Value = testo;
			txtNew.Value = testo;

			UpdateButton();
		}

		private void cmdCopy_Click(object sender, System.EventArgs e) {
			if (!m_bWriteList || !bIsLoad) return;
			string szOld = CadGeos.v2.CadType.CastStFromObj(txtOld.Value);
			try {
				if (!string.IsNullOrEmpty(szOld))
					Clipboard.SetText(szOld);
			} catch { }
		}

		private void cmdPaste_Click(object sender, System.EventArgs e) {
			if (!m_bWriteList || !bIsLoad) return;
			if (!txtNew.Enabled) return;
			string szNew = Clipboard.GetText();
			try {
				if (!string.IsNullOrEmpty(szNew))
					txtNew.Value = szNew;
			} catch { }
		}

		private void cmdApply_Click(object sender, System.EventArgs e) {
			if (!m_bWriteList || !bIsLoad) return;

			txtVoce.Value = string.Empty;

			// Nothing is written when the new text is empty or equals the old text.
			if (string.IsNullOrEmpty(CadGeos.v2.CadType.CastStFromObj(txtNew.Value))) {
				return;
			}
			if (string.Compare(txtOld.Value.ToString(), txtNew.Value.ToString()) == 0) {
				return;
			}

			TreeNode node = lstVoci.SelectedNode;
			if (node == null) return;

			m_msgAct = CadGeos.v2.CadType.CastToInt(node.Name, 0);
			// With the custom database, numbers below 5001 belong to the standard range and are
			// left unchanged.
			if (CommonSet.m_DbCustom && m_msgAct < m_bFirstMsgExt) return; // La customizzazione non può modificare i messaggi standard

			// Writes to the custom file in custom mode, else to the standard file; the returned
			// string becomes the old text and the node label.
			string szPrev = CommonSet.ScriviMessaggio((CommonSet.m_DbCustom ? m_idFileMsgExt : m_idFileMsg), m_msgAct, CadGeos.v2.CadType.CastStFromObj(txtNew.Value));
			txtOld.Value = szPrev;
			txtNew.Value = string.Empty;

			// The label is rebuilt in the same "number : text" form, so later splits at the colon
			// still work.
			node.Text = m_msgAct.ToString(m_szFormat) + " : " + szPrev;
		}

		private void UpdateButton() {
			if (!m_bWriteList || !bIsLoad) return;
			bool bEnabled = !(CommonSet.m_DbCustom && m_msgAct < m_bFirstMsgExt);
			txtNew.Enabled = bEnabled;
			cmdPaste.Enabled = bEnabled;
			cmdApply.Enabled = bEnabled;
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			Close();
		}

		private void cmdOk_Click(object sender, System.EventArgs e) {
			txtVoce.EndEdit();

			m_nIdxSel = -1;
			m_StrSel = CadGeos.v2.CadType.CastStFromObj(txtVoce.Value);
			// Typed free text is returned unless the dialog is list-only or the text is empty;
			// then the selected node supplies both number and text, and with no selection the
			// dialog stays open.
			if (m_bOnlyList || string.IsNullOrEmpty(m_StrSel)) {
				TreeNode node = lstVoci.SelectedNode;
				if (node == null) return;
				m_nIdxSel = CadGeos.v2.CadType.CastToInt(node.Name, 0);
				int p = node.Text.IndexOf(':');
				m_StrSel = node.Text.Substring(p + 1).Trim();
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		#endregion

		#endregion

		#region Metodi

		/// <summary>
		/// Fills the list once: standard numbers 1 to 5000 from nIdMessWorks, then custom numbers
		/// 5001 to 9999 from nIdMessWcust, then preselects nMsg or puts stDirectAct in the
		/// free-text box.
		/// </summary>
		internal void SistemaLista(bool bOnlyList, bool bWriteList, int nMsg, string stDirectAct) {
			if (bIsLoad) return;

			m_bOnlyList = bOnlyList;
			m_bWriteList = bWriteList;
			m_nIdxSel = nMsg;

			m_idFileMsg = CommonSet.nIdMessWorks;
			m_bFirstMsg = 1;
			m_bLastMsg = 5000;
			m_idFileMsgExt = CommonSet.nIdMessWcust;
			m_bFirstMsgExt = 5001;
			m_bLastMsgExt = 9999;

			if (m_bOnlyList) {
				splitMain.Panel1Collapsed = true;
			}

			splitDown.Visible = m_bWriteList;

			// Messaggi PowerCad
			lstVoci.Nodes.Clear();
			// Without a standard file id the list stays empty, and BeginUpdate has not yet been
			// called.
			if (m_idFileMsg <= 0) return;

			string szTemp = string.Empty;
			string szSel = string.Empty;
			int t;
			lstVoci.BeginUpdate();

			TreeNode xNode = null;

			for(t = m_bFirstMsg; t <= m_bLastMsg; t++) {
				szTemp = CommonSet.LeggiMessaggio(m_idFileMsg, t, string.Empty, false);
				// Because && binds before ||, a standard message is kept in write mode without the
				// custom database, or when it has text, or when it is the preselected number.
				if (!CommonSet.m_DbCustom && m_bWriteList || !string.IsNullOrEmpty(szTemp) || t == m_nIdxSel) {
					xNode = lstVoci.Nodes.Add(t.ToString(), t.ToString(m_szFormat) + " : " + szTemp);
					if (CommonSet.m_DbCustom)
						xNode.BackColor = System.Drawing.Color.LightGray;
					if (t == m_nIdxSel)
						szSel = szTemp;
				}
			}

			// Messaggi PowerCad Custom
			if (m_idFileMsgExt > 0) {
				for(t = m_bFirstMsgExt; t <= m_bLastMsgExt; t++) {
					szTemp = CommonSet.LeggiMessaggio(m_idFileMsgExt, t, string.Empty, false);
					// Custom messages are kept in any write mode, when they have text, or when
					// preselected.
					if (m_bWriteList || !string.IsNullOrEmpty(szTemp) || t == m_nIdxSel) {
						lstVoci.Nodes.Add(t.ToString(), t.ToString(m_szFormat) + " : " + szTemp);
						if (t == m_nIdxSel)
							szSel = szTemp;
					}
				}
			}

			// Selezione
			if (m_nIdxSel >= 0 && !string.IsNullOrEmpty(szSel)) {
				// Looks the node up by key, which is the unformatted number, not the grouped label
				// text.
				lstVoci.SelectedNode = lstVoci.Nodes[m_nIdxSel.ToString()];
				lstVoci.TopNode = lstVoci.SelectedNode;
				txtOld.Value = szSel.Trim();
				txtNew.Value = szSel.Trim();
				m_msgAct = CadGeos.v2.CadType.CastToInt(lstVoci.SelectedNode.Name, 0);
			} else {
				// When nothing can be preselected, the direct text is offered in the free-text box
				// instead.
				txtVoce.Value = stDirectAct;
			}

			lstVoci.EndUpdate();

			lstVoci.Focus();
		}

		#endregion
	}
}
