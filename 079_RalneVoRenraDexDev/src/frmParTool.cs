/*
 * Dialog that edits a parameter string made of name=value tokens. SistemaForm must be called
 * before the form is shown. It uses the code, type and parameter number to decide which groups are
 * enabled: 26 for rules, 27 for technology and 23 for Zeta. It then splits the space-separated
 * input and loads the tokens it recognises into the rules list, the technology combo and the Zeta
 * check box, while every other token goes into the free text box. On OK, cmdOk_Click checks the
 * free text and rebuilds stAll as CRLF-separated tokens, which the caller reads after the dialog
 * closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.RenraDexDev
{
	/// <summary>
	/// Summary description for frmParTool.
	/// </summary>
	public class frmParTool : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		// Controlli
		private DevComponents.DotNetBar.Controls.TextBoxX txtAlter;
		private System.Windows.Forms.Label lblAlter;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private DevComponents.DotNetBar.Controls.ComboBoxEx cntTecno;
		private System.Windows.Forms.Label lblTecno;
		private CadPropertyList listRules;
		private System.Windows.Forms.CheckBox cntZeta;
		private System.Windows.Forms.Label lblRules;
		/// <summary>
		/// Set true once Load has run; SistemaForm declares a local of the same name, which does
		/// not touch this field.
		/// </summary>
		private bool		bIsLoad = false;
		private	Property	locProp;
		private short numCode;
		private enTipoLav numTipo;
		private int numPar;
		/// <summary>
		/// Comma-terminated group codes, so IndexOf("26,") tests for one code. stAllField tracks
		/// the groups not yet filled while parsing, and stEnabledField tracks the groups enabled
		/// for this call.
		/// </summary>
		private string stAllField		= string.Empty;
		private string stEnabledField	= string.Empty;
		private string stNameTecno		= string.Empty;
		private string stNameRules		= string.Empty;
		/// <summary>
		/// Results read by the caller: stAlter holds the unrecognised tokens and stAll holds the
		/// rebuilt parameter string.
		/// </summary>
		internal string stAlter	= string.Empty;
		internal string stAll	= string.Empty;

		public frmParTool() {
			// Layout direction is taken from CommonSet before InitializeComponent creates the
			// controls.
			RightToLeft		  = RalneVo.CadEditControl.v2.CommonSet.mRightToLeft;
			RightToLeftLayout = RalneVo.CadEditControl.v2.CommonSet.mRightToLeftLayout;
			InitializeComponent();
			((Control) txtAlter).ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip();
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmParTool_FormClosing);
			this.Load        += new System.EventHandler(this.frmParTool_Load);
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HelpButton_Click);
			this.cmdOk.Click         += new System.EventHandler(this.cmdOk_Click);
			this.cmdCancel.Click     += new System.EventHandler(this.cmdCancel_Click);
			this.MinimizeBox         =  false;
			this.MaximizeBox         =  false;
			this.FormBorderStyle     =  System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton          =  true;
			this.ShowInTaskbar       =  false;
			this.StartPosition       =  System.Windows.Forms.FormStartPosition.CenterScreen;
			this.DialogResult        =  System.Windows.Forms.DialogResult.Cancel;
			// Property indexes start at 1 in this order, so Properties[1..Count] elsewhere follows
			// this list, and each Tag holds the rule name used as the key.
			stNameRules = "WAllargaM;WBordatOF;WCentroDuplex;WCopriFiloCut;WDatumComout;WDatumOgg1;WDatumOgg2;WDistColla;WDistFianco;WDistFondo;WDistRange;WDistServi;WHaMargini;WIngombroMax;WLatoFori;WLunghezza;WMacchina;WMisuraLamierino;WMisuraVetro;WModalch;WNotchesMiniPlus;WNumeroFori;WOggettideco;WPOInterno;WPadding;WPercentualeRitacc;WPesoMax;WPoSfalsPrincMAX;WProfondita;WRaggio;WRaggioCN;WRastremazione;WRefSorg1;WRefSorg2;WSmacellaggiob;WSpessoreLame;WSpessoreVetro;WSpessorelamiera;WSuperficieMax;WSviluppo;WVelocitaMax;";
			listRules.RightToLeft = RalneVo.CadEditControl.v2.CommonSet.mRightToLeft;
			listRules.RightToLeftLayout = RalneVo.CadEditControl.v2.CommonSet.mRightToLeftLayout;
			listRules.Properties.Clear();
			listRules.BeginUpdate();
			string[] astVal = stNameRules.Split(new char[]{ ';' }, StringSplitOptions.RemoveEmptyEntries);
			int nInd = 1;
			foreach( string st in astVal) {
				locProp = listRules.CreateProperty(nInd++, st, Mask.String, MaskEditor.Editor);
				((CadEditBox) locProp).MaskString = MaskString.Test;
				locProp.Tag = st;
				((CadEditBox) locProp).CharacterCasing = CharacterCasing.Lower;
				((CadEditBox) locProp).AllowNull       = true;
				((CadEditBox) locProp).AllowSpace      = false;
				((CadEditBox) locProp).AlphaNumeric    = false;
				((CadEditBox) locProp).MaxLenght       = 50;
			}
			listRules.EndUpdate();
			// Ten names for eleven combo items: item 0 means no technology, and item i above 0
			// maps to entry i-1.
			stNameTecno  = "ALTRO;CUBOX;EXTRA;FAST200;GLASS;GLASSPARK;ICE20;MIX;PERFO;VENICE;";
			cntTecno.Items.Clear();
			for (int nIndex = 0; nIndex < 11; nIndex++){
				// The eleven captions come from consecutive messages starting at 417, one per entry.
				cntTecno.Items.Add(CommonSet.LeggiMessaggio(417 + nIndex, false));
			}
			((ListControl) cntTecno).SelectedIndex = 0;
		}

		private void frmParTool_Load(System.Object sender, System.EventArgs e) {
			CommonSet.ApplyMessagesToForm(this, true, false);
			// Without write permission the user can still view the values but cannot confirm them.
			if (! CommonSet.m_bCanWrite) {
				this.cmdOk.Enabled = false;
			}
			this.bIsLoad = true;
		}

		/// <summary>
		/// Only the controls are cleared, so stAll and stAlter stay readable after closing.
		/// </summary>
		private void frmParTool_FormClosing(System.Object sender, FormClosingEventArgs e) {
			listRules.Clear();
			cntTecno.Items.Clear();
		}
		
		internal void SistemaForm(string szValue, short nCode, enTipoLav nTip, int nPar)
		{
			numCode  = nCode;
			numTipo  = nTip;
			numPar   = nPar;
			// Sistemo i limiti
			stAllField = stEnabledField = "1,3,4,5,6,7,8,21,26,27,23,";
			// Rules stay enabled only for FilaLamaVuota with numPar in 8500..8799 inclusive; for
			// example 8600 keeps them and 8800 disables them.
			if ( numTipo != enTipoLav.FilaLamaVuota || ! CommonSet.IsInRange(numPar, 8500, 8799, true, true )) {
				// se non serve allaccio toglie le regole
				stEnabledField = stEnabledField.Replace("26,", string.Empty);
				listRules.Enabled = false;
			}
			// Technology is disabled only when all three hold: the code is outside 1..1000, and
			// the type is none of the three listed.
			if ( ! CommonSet.IsInRange(numCode, 1, 1000, true, true ) && numTipo != enTipoLav.FilaLamaVuota && numTipo != enTipoLav.LavMac && numTipo != enTipoLav.FilaLavoro) {
				// se non serve allaccio toglie tecnologia
				stEnabledField = stEnabledField.Replace("27,", string.Empty);
				cntTecno.Enabled = false;
			}
			// Formatto stAll 
			stAll = szValue.Trim();
			stAlter = string.Empty;
			// Empty input returns with txtAlter unchanged and the controls at their constructor
			// defaults.
			if( string.IsNullOrEmpty( stAll ) ) {
				return;
			}
			// Comincia a sistemare il tutto
			stNameRules = ";WAllargaM;WBordatOF;WCentroDuplex;WCopriFiloCut;WDatumComout;WDatumOgg1;WDatumOgg2;WDistColla;WDistFianco;WDistFondo;WDistRange;WDistServi;WHaMargini;WIngombroMax;WLatoFori;WLunghezza;WMacchina;WMisuraLamierino;WMisuraVetro;WModalch;WNotchesMiniPlus;WNumeroFori;WOggettideco;WPOInterno;WPadding;WPercentualeRitacc;WPesoMax;WPoSfalsPrincMAX;WProfondita;WRaggio;WRaggioCN;WRastremazione;WRefSorg1;WRefSorg2;WSmacellaggiob;WSpessoreLame;WSpessoreVetro;WSpessorelamiera;WSuperficieMax;WSviluppo;WVelocitaMax;";
			int nInd1 = 0;
			bool bIsLoad = false;
			string stAppo1 = string.Empty;
			string stAppo2 = string.Empty;
			// Tokens are separated by spaces only, although cmdOk_Click writes them back separated
			// by CRLF.
			foreach( string stLocalSet in stAll.Split(new char[]{ ' ' }, StringSplitOptions.RemoveEmptyEntries)){
				nInd1 = stLocalSet.IndexOf('=');
				if( stLocalSet.StartsWith("RuleTecno=")) {
					// Only the first RuleTecno token is used. Later ones, and any that arrive
					// while technology is disabled, are dropped and never reach stAlter.
					if( stAllField.IndexOf("27,") >= 0 && stEnabledField.IndexOf("27,") >= 0) {
						stAllField = stAllField.Replace("27,", string.Empty);
						stAppo1 = stLocalSet.Substring("RuleTecno=".Length);
						string[] astVal = stNameTecno.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
						nInd1 = 0;
						bIsLoad = false;
						foreach( string st in astVal ) {
							if( string.Compare(stAppo1, st) == 0 ) {
								bIsLoad = true;
								break;
							}
							nInd1++;
						}
						// The comparison is case-sensitive. For example "GLASS" is entry 4, so
						// combo index 5 is selected; an unknown name selects 0.
						nInd1 = bIsLoad ? nInd1 + 1 : 0;
						cntTecno.SelectedIndex = nInd1;
					}
				} else if( stLocalSet.StartsWith("LAVZeta=")) {
					if( stAllField.IndexOf("23,") >= 0 && stEnabledField.IndexOf("23,") >= 0) {
						stAllField = stAllField.Replace("23,", string.Empty);
						stAppo1 = stLocalSet.Substring("LAVZeta=".Length);
						// The box is checked only when the value converts to an integer greater
						// than zero.
						cntZeta.Checked = CadType.CastToInt(stAppo1, 0, 0) > 0;
					}
				} else if( nInd1 > 0 && stNameRules.IndexOf( ";" + stLocalSet.Substring(0, nInd1) + ";") >= 0) {
					if( stAllField.IndexOf("26,") >= 0 && stEnabledField.IndexOf("26,") >= 0) {
						// Replacing the name with "*" makes a repeated name fail the test above,
						// so the duplicate lands in stAlter. When rules are disabled, matching
						// tokens are dropped instead.
						stNameRules = stNameRules.Replace(";" + stLocalSet.Substring(0, nInd1) + ";", ";*;");
						stAppo1 = stLocalSet.Substring(0, nInd1);
						stAppo2 = stLocalSet.Substring(nInd1 + 1);
						nInd1   = 1;
						// Scans properties 1..Count for the one whose Tag equals the token name.
						for (; nInd1 <= listRules.Properties.Count; nInd1++) {
							locProp = listRules.Properties[nInd1];
							if (CadType.CastStFromObj(locProp.Tag) == stAppo1) {
								((CadEditBox) locProp).Value = stAppo2;
								break;
							}
						}
					}
				} else {
					// Unrecognised tokens are kept, one per line, for the free text box.
					stAlter += stLocalSet + "\r\n";
				}
			}
			txtAlter.Text = stAlter;
		}

		private void cmdOk_Click(System.Object sender, System.EventArgs e){
			stAll = string.Empty;
			stAlter = txtAlter.Text;
			// Builds "=1;3;4;5;6;7;8;21;26;27;23;" and passes it to TestStAlter together with the
			// free text.
			stAllField = stAllField = "=" + "1,3,4,5,6,7,8,21,26,27,23,".Replace(",", ";");
			// TestStAlter may rewrite stAlter through ref, and the result is shown back to the
			// user.
			bool bTest = CommonSet.TestStAlter(ref stAlter, stAllField, true);
			txtAlter.Text = stAlter;
			// On failure, message 212 is shown with the label text, and the dialog stays open
			// without an OK result.
			if( ! bTest){
				CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(212, lblAlter.Text, string.Empty), "renraDex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			string stApp  = string.Empty;
			int nInd1 = 0;
			if( stEnabledField.IndexOf("27,") >= 0) {
				nInd1 = cntTecno.SelectedIndex;
				if( nInd1 > 0) {
					string[] astVal = stNameTecno.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
					// Combo index 5 gives astVal[4], which is "GLASS".
					stApp = astVal[nInd1-1];
					stAll += "RuleTecno=" + astVal[nInd1-1] + "\r\n";
				}
			}
			if( stEnabledField.IndexOf("26,") >= 0) {
				nInd1 = 1;
				for (; nInd1 <= listRules.Properties.Count; nInd1++) {
					locProp = listRules.Properties[nInd1];
					stApp = CadType.CastStFromObj(((CadEditBox) locProp).Value);
					// Empty values are omitted, so clearing a rule removes it from the output.
					if( ! string.IsNullOrEmpty(stApp) ) {
						stAll += CadType.CastStFromObj(locProp.Tag) + "=" + stApp +  "\r\n";
					}
				}
			}
			if( stEnabledField.IndexOf("23,") >= 0 && cntZeta.Checked){
				stAll += "LAVZeta=1" + "\r\n";
			}
			// The checked free text comes last, after the tokens rebuilt from the controls.
			if ( ! string.IsNullOrEmpty(stAlter)) {
				stAll += stAlter;
			}
			// This is the only path in the form that sets an OK result.
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(System.Object sender, System.EventArgs e)
		{
			// Closes without setting DialogResult to OK, so stAll is not rebuilt.
			Close();
		}

		// Help
		private void HelpButton_Click(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// Tag holds the help topic id, and any exception from ShowHelp is swallowed.
			if (File.Exists(CommonSet.sz_LanleRioHelp) && ((this.Tag != null) && !string.IsNullOrEmpty(this.Tag.ToString()))) {
				Trace.WriteLineIf(RalneVo.CadEditControl.v2.CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp + "::" + this.Tag.ToString(), "Help");
				try {
					Help.ShowHelp( this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
				}
				catch {
				}
			}
			// Cancelling always stops the default help-cursor mode, whether or not help was shown.
			e.Cancel = true;
		}

		/// <summary>
		/// Disposes the designer container, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if ((disposing) && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls; the Tag set here is the help topic used by
		/// HelpButton_Click.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmParTool));
			this.txtAlter = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblAlter = new System.Windows.Forms.Label();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cntTecno = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.lblTecno = new System.Windows.Forms.Label();
			this.listRules = new RalneVo.CadEditControl.v2.CadPropertyList();
			this.cntZeta = new System.Windows.Forms.CheckBox();
			this.lblRules = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// txtAlter
			this.txtAlter.Border.Class = "TextBoxBorder";
			this.txtAlter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtAlter.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtAlter.Location = new System.Drawing.Point(195, 328);
			this.txtAlter.MaxLength = 200;
			this.txtAlter.Multiline = true;
			this.txtAlter.Name = "txtAlter";
			this.txtAlter.Size = new System.Drawing.Size(349, 60);
			this.txtAlter.TabIndex = 8;
			// lblAlter
			this.lblAlter.Location = new System.Drawing.Point(8, 328);
			this.lblAlter.Name = "lblAlter";
			this.lblAlter.Size = new System.Drawing.Size(181, 18);
			this.lblAlter.TabIndex = 7;
			this.lblAlter.Text = "WAllargaV;WMargineLC_W;AASCNDia";
			// cmdOk
			this.cmdOk.Image = ((System.Drawing.Image)(global::RalneVo.RenraDexDev.Properties.Resources.btnOk));
			this.cmdOk.Location = new System.Drawing.Point(174, 396);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 23);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "Preleva";
			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// cmdCancel
			this.cmdCancel.Image = ((System.Drawing.Image)(global::RalneVo.RenraDexDev.Properties.Resources.btnCancel));
			this.cmdCancel.Location = new System.Drawing.Point(276, 396);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Annulla";
			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// cntTecno
			this.cntTecno.DisplayMember = "Text";
			this.cntTecno.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cntTecno.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cntTecno.FormattingEnabled = true;
			this.cntTecno.ItemHeight = 14;
			this.cntTecno.Location = new System.Drawing.Point(339, 271);
			this.cntTecno.Name = "cntTecno";
			this.cntTecno.Size = new System.Drawing.Size(205, 20);
			this.cntTecno.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.cntTecno.TabIndex = 5;
			// lblTecno
			this.lblTecno.BackColor = System.Drawing.Color.Transparent;
			this.lblTecno.Location = new System.Drawing.Point(8, 279);
			this.lblTecno.Name = "lblTecno";
			this.lblTecno.Size = new System.Drawing.Size(320, 18);
			this.lblTecno.TabIndex = 4;
			this.lblTecno.Text = "WMacchina=$(nome_macchina)";
			// listRules
			this.listRules.CurrentProperty = null;
			this.listRules.Location = new System.Drawing.Point(8, 27);
			this.listRules.MinimumSize = new System.Drawing.Size(0, 86);
			this.listRules.Name = "listRules";
			this.listRules.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.listRules.ShowColError = false;
			this.listRules.ShowColNode = false;
			this.listRules.ShowHelp = false;
			this.listRules.ShowToolBar = false;
			this.listRules.Size = new System.Drawing.Size(535, 239);
			this.listRules.TabIndex = 3;
			// cntZeta
			this.cntZeta.AutoEllipsis = true;
			this.cntZeta.BackColor = System.Drawing.Color.Transparent;
			this.cntZeta.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cntZeta.Location = new System.Drawing.Point(8, 303);
			this.cntZeta.Name = "cntZeta";
			this.cntZeta.Size = new System.Drawing.Size(330, 17);
			this.cntZeta.TabIndex = 6;
			this.cntZeta.Text = "LAVZeta=1";
			this.cntZeta.UseVisualStyleBackColor = false;
			// lblRules
			this.lblRules.AutoSize = true;
			this.lblRules.BackColor = System.Drawing.Color.Transparent;
			this.lblRules.Location = new System.Drawing.Point(8, 9);
			this.lblRules.MaximumSize = new System.Drawing.Size(520, 0);
			this.lblRules.Name = "lblRules";
			this.lblRules.Size = new System.Drawing.Size(145, 13);
			this.lblRules.TabIndex = 2;
			this.lblRules.Text = "WAllargaM;WBordatOF;AASCNDia";
			// frmParTool
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(551, 422);
			this.Controls.Add(this.lblRules);
			this.Controls.Add(this.cntZeta);
			this.Controls.Add(this.listRules);
			this.Controls.Add(this.cntTecno);
			this.Controls.Add(this.lblTecno);
			this.Controls.Add(this.txtAlter);
			this.Controls.Add(this.lblAlter);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Arial", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmParTool";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "RENRADEX_Comandi_su_parametri_al_CNC.htm";
			this.Text = "frmParTool";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

	}
}
