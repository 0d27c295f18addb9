/*
 * Edits one group of tool options, picked at load by the tool key in CommonSet.m_KeyTool, which
 * sets the tab index nidTab, the INI section name and the help topic. Saved settings are one
 * string of '§'-separated name=value pairs whose generic names (txtmina, cntminl and so on) map to
 * different controls for each nidTab, so LoadPreviousState and SaveState must keep the same
 * mapping. Load reads that string, then clamps the loaded values. OK validates the fields for the
 * key, saves and closes with DialogResult.OK. When bIsDirect is true, the string is passed in and
 * out through stIniSettings instead of the INI file.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class frmPTools : System.Windows.Forms.Form
	{
		#region "Variabili Private"
		/// <summary>
		/// nameKey holds the tool key read on load; stNameForm is the INI section name and defaults
		/// to the Min section.
		/// </summary>
		String nameKey = String.Empty, stNameForm = "CTLTOOLS_MIN";
		/// <summary>
		/// Tolerance for the current unit, set on load; the Max and Link bounds are multiples of
		/// it.
		/// </summary>
		Double qEps = 0.001;
		/// <summary>
		/// Decimal count for the current unit, taken on load from mDecMM or mDecINCH.
		/// </summary>
		Int16 iDec = 3;
		Boolean isLoad;
		/// <summary>
		/// Index of the shown tab; it also decides which control each generic setting name is
		/// routed to.
		/// </summary>
		Int32 nidTab;
		#endregion

		#region "Variabili Pubbliche"
		/// <summary>
		/// When true, settings are read from and written to stIniSettings only, and the INI file is
		/// not touched.
		/// </summary>
		internal Boolean bIsDirect = false;
		internal Int16 mUnit = 0;
		internal String stCaption = String.Empty;
		/// <summary>
		/// Input settings string in direct mode; after OK it holds the string just saved, in either
		/// mode.
		/// </summary>
		internal String stIniSettings = String.Empty;
		#endregion

		#region "Costruttori"
		public frmPTools()
		{ 
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
			InitializeComponent();
			locMenuHelp.ItemClicked += new ToolStripItemClickedEventHandler(locMenuHelp_ItemClicked);
			locMenuHelp.Opening += new System.ComponentModel.CancelEventHandler(locMenuHelp_Opening);
			// DialogResult is preset to Cancel so any close other than a successful OK reports
			// Cancel.
			bIsDirect = false; mUnit = 0; stCaption = String.Empty; stIniSettings = String.Empty; this.DialogResult = DialogResult.Cancel;
		}
		#endregion

		private void frmPTools_Load(object sender, System.EventArgs e)
		{
			// Carico opzioni Attive
			CommonSet.ApplyMessagesToForm(this, true, false);

            // Each DotNetBar tab panel gets right-to-left layout on its own, following the form.
            if (this.RightToLeftLayout)
            {
                foreach (TabItem tPage in this.tabTools.Tabs)
                    ((TabControlPanel)tPage.AttachedControl).RightToLeftLayout = true;
            }

            // A separator of '.' gives Dot and any other character gives Comma, and all eight edit
            // boxes share it.
            RalneVo.CadEditControl.v2.DecimalSeparator _charSep = CommonSet.mCharSep == '.' ? RalneVo.CadEditControl.v2.DecimalSeparator.Dot : RalneVo.CadEditControl.v2.DecimalSeparator.Comma;
            txtMinA.DecimalSeparator = _charSep;
            txtMaxL.DecimalSeparator = _charSep;
            txtMaxCord.DecimalSeparator = _charSep;
            txtMaxRad.DecimalSeparator = _charSep;
            txtLinkL.DecimalSeparator = _charSep;
            txtMinL.DecimalSeparator = _charSep;
            txtValidA.DecimalSeparator = _charSep;
            txtValidL.DecimalSeparator = _charSep;

			// mUnit 0 takes the mDecMM branch; any other value takes mDecINCH.
			qEps = CommonSet.EpsilonQuota(mUnit);
			iDec = (mUnit == 0) ? CommonSet.mDecMM : CommonSet.mDecINCH;

			this.Text = String.IsNullOrEmpty(stCaption) ? CommonSet.m_stCommandCaption : stCaption;
			nameKey = CommonSet.m_KeyTool;
			// Min (tab 0, topic 98405) is the default; a matching key switches section, topic and
			// tab. The topic goes into Tag for the help button.
			nidTab = 0; stNameForm = "CTLTOOLS_MIN"; Int32 nTag = 98405;
			if (CommonSet.CommandIs(nameKey, "MAX")) { stNameForm = "CTLTOOLS_MAX"; nTag = 98408; nidTab = 1; }
			else if (CommonSet.CommandIs(nameKey, "LINK")) { stNameForm = "CTLTOOLS_LINK"; nTag = 98407; nidTab = 2; }
			else if (CommonSet.CommandIs(nameKey, "VARIE")) { stNameForm = "CTLTOOLS_VARIE"; nTag = 98409; nidTab = 3; }
			else if (CommonSet.CommandIs(nameKey, "VALID")) { stNameForm = "CTLTOOLS_VALID"; nTag = 98410; nidTab = 4; }
			this.Tag = nTag.ToString();
			tabTools.SelectedTab = tabTools.Tabs[nidTab];
			// Must run after nidTab is set, because every loaded name is routed by nidTab.
			LoadPreviousState();

			Double dTmp = 0d;
			// Loaded values are clamped into the ranges OK checks later; for example, a stored
			// minimum angle of 120 becomes 90.
			if (nidTab == 0) // min
			{
				dTmp = CadType.CastToDbl(txtMinA.Value);
				 if (dTmp < 0.0d) txtMinA.Value = 0.0d;
				 else if (dTmp > 90.0d) txtMinA.Value = 90.0d;

				dTmp = CadType.CastToDbl(txtMinL.Value);
				if (dTmp < 0.0d) txtMinL.Value = 0.0d;
				else if (dTmp > 10.0d) txtMinL.Value = 10.0d;
			}
			else if (nidTab == 1) // max
			{
				dTmp = CadType.CastToDbl(txtMaxL.Value);
				// Max length is raised to at least 3 × qEps, so qEps 0.001 gives 0.003; the chord
				// floor of 5 × qEps applies only when its check box is set.
				if (dTmp < qEps * 3d) txtMaxL.Value = qEps * 3d;
				if (cntMaxCord.Checked)
				{
					dTmp = CadType.CastToDbl(txtMaxCord.Value);
					if (dTmp < qEps * 5d) txtMaxCord.Value = qEps * 5d;
				}
			}
			else if (nidTab == 2) // link
			{
				dTmp = CadType.CastToDbl(txtLinkL.Value);
				// Link distance is kept within qEps to 100 × qEps, so qEps 0.001 gives 0.001 to
				// 0.1.
				if (dTmp < qEps) txtLinkL.Value = qEps;
				else if (dTmp > qEps * 100d) txtLinkL.Value = qEps * 100d;
			}
			else if (nidTab == 4) // valid
			{
				dTmp = CadType.CastToDbl(txtValidA.Value);
				// Angle is kept between 0.001 and 45; the length gets only a floor of 0.
				if (dTmp < 0.001) txtValidA.Value = 0.001;
				else if (dTmp > 45d) txtValidA.Value = 45d;

				dTmp = CadType.CastToDbl(txtValidL.Value);
				if (dTmp < 0.0d) txtValidL.Value = 0.0d;
			}
		}

		private void frmPTools_Activated(object sender, System.EventArgs e) { isLoad = true; }

		private void frmPTools_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Help opens only if the help file exists and Tag holds a topic; any exception from
			// ShowHelp is ignored.
			if (File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !String.IsNullOrEmpty(this.Tag.ToString())) {
				Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + ", Topic= " + this.Tag.ToString());
				try { Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString()); }
				catch { }
			}
			// Always cancelled, so the form never enters the question-mark help mode.
			e.Cancel = true;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
            try
            {
                // Commits a pending edit in the focused CadEditBox so Value is current; any
                // failure here is ignored.
                if (this.ActiveControl != null && this.ActiveControl is RalneVo.CadEditControl.v2.CadEditBox)
                    ((RalneVo.CadEditControl.v2.CadEditBox)this.ActiveControl).EndEdit();
            }
            catch { }

			Double  dTmp = 0d;

            // Matches nameKey exactly. The first bad field shows a message, takes focus and leaves
            // the form open. VARIE or any other key goes straight to saving.
            switch (nameKey)
			{
				case "MIN": {
					dTmp = CadType.CastToDbl(txtMinA.Value);
					if (dTmp < 0d || dTmp > 90.0d) {
						CommonSet.MessageShow(this, "Il " + lblMinA.Text + "." + CommonSet.ReplaceMultMessaggio(133, "0", "90"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
						txtMinA.Focus();
						return;
					}

					// The minimum length is checked only when its check box is set, with a range
					// of 0 to 10.
					if (cntMinL.Checked) {
						dTmp = CadType.CastToDbl(txtMinL.Value);
						if (dTmp < 0d || dTmp > 10d) {
							CommonSet.MessageShow(this, "Il " + lblMinL.Text + "." + CommonSet.ReplaceMultMessaggio(133, "0", "10"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
							txtMinL.Focus();
							return;
						}
					}
				} break;
				case "MAX": {
					dTmp = CadType.CastToDbl(txtMaxL.Value);
					// Only a lower bound; the message shows the computed limit, for example 0.003
					// when qEps is 0.001.
					if (dTmp < qEps * 3d) {
						dTmp = qEps * 3d;
						CommonSet.MessageShow(this, "Il " + lblMaxL.Text + "." + CommonSet.ReplaceMultMessaggio(134, dTmp.ToString(), ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
						txtMaxL.Focus();
						return;
					}

					if (cntMaxCord.Checked) {
						dTmp = CadType.CastToDbl(txtMaxCord.Value);
						if (dTmp < qEps * 5d) {
							dTmp = qEps * 5d;
							CommonSet.MessageShow(this, "Il " + cntMaxCord.Text + "." + CommonSet.ReplaceMultMessaggio(134, dTmp.ToString(), ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
							txtMaxCord.Focus();
							return;
						}
					}
				}
				break;
				case "LINK": {
					dTmp = CadType.CastToDbl(txtLinkL.Value);
					if (dTmp < qEps || dTmp > qEps * 100d) {
						CommonSet.MessageShow(this, "Il " + lblLinkL.Text + "." + CommonSet.ReplaceMultMessaggio(133, qEps.ToString(), (qEps * 100).ToString()), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
						txtLinkL.Focus();
						return;
					}
				}
				break;
				case "VALID": {
					dTmp = CadType.CastToDbl(txtValidA.Value);
					// Accepts angles from -0.001 up to 45.
					if (dTmp < -0.001 || dTmp > 45.0d) {
						CommonSet.MessageShow(this, "Il " + lblValidA.Text + "." + CommonSet.ReplaceMultMessaggio(133, "0", "45"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
						txtValidA.Focus();
						return;
					}
				}
				break;
			}
			// State is saved before DialogResult becomes OK and the form closes.
			SaveState();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// DialogResult stays at the Cancel value set in the constructor.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e) { this.Close(); }

		private void LoadPreviousState()
		{
			// Without direct mode and without an INI object there is nothing to read, so the
			// controls keep their designer values.
			if (!bIsDirect && CommonSet.mCadIni == null) return;
			// Direct mode takes stIniSettings; otherwise the value for stNameForm is read from the
			// parameter file chosen by mPrgUnit.
			String ltmp = bIsDirect ? stIniSettings : CommonSet.mCadIni[0].IniReadValueString((CommonSet.mPrgUnit == 0) ? CommonSet.PARAMETRI_PATH : CommonSet.PARAMETRI_PATHINCH, stNameForm, String.Empty);
			if (String.IsNullOrEmpty(ltmp)) return;
			// Lowercasing lets the names match the lowercase case labels below.
			ltmp = ltmp.Replace("\r","#");
			ltmp = ltmp.ToLowerInvariant();
			// For example, "txtmina=12.5§cntminl=1" splits into two entries, and empty pieces are
			// dropped.
			String[] lspabTmp = ltmp.Split(new char[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
			if (lspabTmp.Length <= 0) return;
			Int32 idx;
			for (Int32 lp = 0; lp < lspabTmp.Length; lp++)
			{
				String l1 = lspabTmp[lp];
				idx = l1.IndexOf('=');
				// Skips entries with no name before '=' or with nothing after it.
				if (idx < 1 || l1.Length == idx + 1) continue;
				String l2 = l1.Substring(idx + 1).Trim();
                if (String.IsNullOrEmpty(l2)) continue;
				String lname = l1.Substring(0, idx);
				Boolean bChk = false;
				// A flag is true only for an integer above 0, so "1" is true and "0" or "1.5" is
				// false; idx is reused here as the parse target.
				if (Int32.TryParse(l2, out idx)) bChk = idx > 0;
				// Parsed for every entry but used only by the txt names.
				Double lval = CadType.CastToDbl(l2);
				// Inizializzo tutti i Componenti
				switch (lname)
				{
					// The same name sets a different check box on each tab; a tab with no branch
					// ignores the entry.
					case "cntminangle":
						if (nidTab == 0) cntMinAngle.Checked = bChk;
						else if (nidTab == 1) cntMax3d.Checked = bChk;
						else if (nidTab == 2) cntLinkInv.Checked = bChk;
						else if (nidTab == 3) cntVarieZeta.Checked = bChk;
						break;
					case "cntminl":
						if (nidTab == 0) cntMinL.Checked = bChk;
						else if (nidTab == 1) cntMaxCord.Checked = bChk;
						else if (nidTab == 2) cntLink3d.Checked = bChk;
						else if (nidTab == 4) cntValidRes.Checked = bChk;
						break;
					case "cntminarc":
						if (nidTab == 0) cntMinArc.Checked = bChk;
						else if (nidTab == 1) chkMaxRad.Checked = bChk;
						else if (nidTab == 2) cntLinkFast.Checked = bChk;
						else if (nidTab == 4) cntValidLin.Checked = bChk;
						break;
					case "cntminchord":
						if (nidTab == 0) cntMinChord.Checked = bChk;
						else if (nidTab == 1) cntMaxRes.Checked = bChk;
						break;
					case "txtmina":
						if (nidTab == 0) txtMinA.Value = lval;
						else if (nidTab == 1) txtMaxL.Value = lval;
						else if (nidTab == 2) txtLinkL.Value = lval;
						else if (nidTab == 4) txtValidA.Value = lval;
						break;
					case "txtminl":
						if (nidTab == 0) txtMinL.Value = lval;
						else if (nidTab == 1) txtMaxCord.Value = lval;
						else if (nidTab == 4) txtValidL.Value = lval;
						break;
					case "txtmaxrad":
						if (nidTab == 1) txtMaxRad.Value = lval;
						break;
				}
			}
		}

		private void SaveState()
		{
			if (!bIsDirect && CommonSet.mCadIni == null) return;
			String ltmp = string.Empty;
			if (nidTab == 0) // Lunghezza minima
			{
				// Min writes all six names; the names must match the case labels in
				// LoadPreviousState.
				ltmp = "txtmina=" + CadType.CastStFromObj(txtMinA.Value) + "§txtminl=" + CadType.CastStFromObj(txtMinL.Value) + "§cntminangle=" + (cntMinAngle.Checked ? "1" : "0") +
					"§cntminl=" + (cntMinL.Checked ? "1" : "0") + "§cntminarc=" + (cntMinArc.Checked ? "1" : "0") + "§cntminchord=" + (cntMinChord.Checked ? "1" : "0");
			}
			else if (nidTab == 1) // Lunghezza massima
			{
				// Max stores its controls under the Min names, plus txtmaxrad.
				ltmp = "txtmina=" + CadType.CastStFromObj(txtMaxL.Value) + "§txtminl=" + CadType.CastStFromObj(txtMaxCord.Value) + "§txtmaxrad=" + CadType.CastStFromObj(txtMaxRad.Value) +
					"§cntminangle=" + (cntMax3d.Checked ? "1" : "0") + "§cntminl=" + (cntMaxCord.Checked ? "1" : "0") + "§cntminarc=" + (chkMaxRad.Checked ? "1" : "0") + 
					"§cntminchord=" + (cntMaxRes.Checked ? "1" : "0");

			}
			else if (nidTab == 2) // Chiusura/Aggancio
			{
				ltmp = "txtmina=" + CadType.CastStFromObj(txtLinkL.Value) +
					"§cntminangle=" + (cntLinkInv.Checked ? "1" : "0") + "§cntminl=" + (cntLink3d.Checked ? "1" : "0") + "§cntminarc=" + (cntLinkFast.Checked ? "1" : "0");
			}
			else if (nidTab == 3) // Varie
			{
				// The leading '§' yields an empty piece, which the load split drops.
				ltmp = "§cntminangle=" + (cntVarieZeta.Checked ? "1" : "0");
			}
			else if (nidTab == 4) // Validazione
			{
				ltmp = "txtmina=" + CadType.CastStFromObj(txtValidA.Value) + "§txtminl=" + CadType.CastStFromObj(txtValidL.Value) +
					"§cntminl=" + (cntValidRes.Checked ? "1" : "0") + "§cntminarc=" + (cntValidLin.Checked ? "1" : "0");
			}
			// stIniSettings is updated in both modes; the INI file is written only when not in
			// direct mode.
			stIniSettings = ltmp;
			if (!bIsDirect)
                CommonSet.mCadIni[0].IniWriteValueString((CommonSet.mPrgUnit == 0) ? CommonSet.PARAMETRI_PATH : CommonSet.PARAMETRI_PATHINCH, stNameForm, ltmp);
		}
		/// <summary>
		/// Cancelling Opening means this context menu never appears.
		/// </summary>
		private void locMenuHelp_Opening(object sender, System.ComponentModel.CancelEventArgs e) { e.Cancel = true; }

		private void locMenuHelp_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
		}
	}
}
