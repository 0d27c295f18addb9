/*
 * Edits a space-separated parameter string in a fixed dialog. Tokens of the form letter=value for
 * the letters l, o, b, m, k, h and j each fill their own numeric box, and every other token is
 * kept as free text in txtAlter. SistemaForm loads the string and the code and work type, which
 * decide the editable letters kept in stEnabledField; without that call every letter stays enabled
 * and the boxes start empty. On OK, cmdOk_Click checks the free text with CommonSet.TestStAlter,
 * rebuilds stAll from the enabled boxes plus that text, and returns DialogResult.OK for the caller
 * to read stAll.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;

namespace RalneVo.RenraDexDev
{
	public class frmWorkDefIns : System.Windows.Forms.Form
	{
		#region dichiarazioni
		private System.ComponentModel.IContainer components;

	 
		private bool		bIsLoad			= false;
		/// <summary>
		/// Set by SistemaForm and read only there, in the test that decides whether the boxes are
		/// editable.
		/// </summary>
		private short		numCode			= 0;
		private enTipoLav	numTipo			= enTipoLav.lavPezzoNuovo;
		/// <summary>
		/// Letters not yet taken while SistemaForm parses; each accepted letter is removed, so in
		/// "l=3 l=7" the second token is dropped and the box keeps 3.
		/// </summary>
		private string		stAllField		= "okabhmjl"; // + OK x R
		/// <summary>
		/// Letters whose boxes are editable; both parsing and cmdOk_Click skip any letter missing
		/// from it.
		/// </summary>
		private string		stEnabledField	= "okabhmjl"; // + OK x R
		/// <summary>
		/// Free-text tokens; after parsing each one is followed by a single space.
		/// </summary>
		internal string		stAlter			= string.Empty;
		/// <summary>
		/// Holds the lowercased, trimmed input after SistemaForm and the rebuilt result after a
		/// confirmed OK.
		/// </summary>
		internal string		stAll			= string.Empty;
		private DevComponents.DotNetBar.Controls.TextBoxX txtAlter;
		private System.Windows.Forms.Label lblAlter;
		private System.Windows.Forms.Label lblFieldL;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldL;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label lblFieldO;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldO;
		private System.Windows.Forms.Label lblFieldB;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldB;
		private System.Windows.Forms.Label lblFieldM;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldM;
		private System.Windows.Forms.Label lblFieldK;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldK;
		private System.Windows.Forms.Label lblFieldH;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldH;
		private System.Windows.Forms.Label lblFieldJ;
		private RalneVo.CadEditControl.v2.CadEditBox txtFieldJ;
		private System.Windows.Forms.PictureBox btnFieldL;
		private System.Windows.Forms.PictureBox btnFieldO;
		private System.Windows.Forms.PictureBox btnFieldB;
		private System.Windows.Forms.PictureBox btnFieldM;
		private System.Windows.Forms.PictureBox btnFieldK;
		private System.Windows.Forms.PictureBox btnFieldH;
		private System.Windows.Forms.PictureBox btnFieldJ;
		private DevComponents.DotNetBar.SuperTooltip superTooltip1;
		#endregion		
	
		#region frmWorkDefIns
		public frmWorkDefIns()
		{
			//
			// Required for Windows Form Designer support
			//
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
			InitializeComponent();

			// An empty menu is assigned in place of the control's default right-click menu.
			txtAlter.ContextMenuStrip = new ContextMenuStrip();

			//
			//Eventi
			//
			this.Load += new EventHandler(frmWorkDefIns_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HelpButton_Click);
			this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);

			//
			// Restrizioni di uso
			//
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.FormBorderStyle= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.ShowInTaskbar = false;

			//
			// Posizione iniziale
			//
			this.StartPosition = FormStartPosition.CenterScreen;

			//
			// Predispone anche per la sua chiusura con sistemi esterni
			//
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion

		#region frmWorkDefIns_Load
		private void frmWorkDefIns_Load(object sender, System.EventArgs e)
		{
			//
			//Opera localizzazioni sulle stringhe di form
			//
			CommonSet.ApplyMessagesToForm(this, true, false);

			//
			//Opera applicazioni del superTooltip
			//
			CommonSet.ApplySuperTooltip(this, superTooltip1);

			//tutti i campi solo con valori interi
			this.txtFieldL.MinValue = 0;
			// Replaces the designer ranges (250, 255, 65000) with the CadPezzo limits once the
			// form loads; MaxLenght allows 3 typed digits, or 5 for M and K.
			this.txtFieldL.MaxValue		= CadPezzo.MaxFieldL;
			this.txtFieldL.MaxLenght	= 3;

			this.txtFieldO.MinValue = 0;
			this.txtFieldO.MaxValue		= CadPezzo.MaxFieldO;
			this.txtFieldO.MaxLenght	= 3;

			this.txtFieldB.MinValue = 0;
			this.txtFieldB.MaxValue		= CadPezzo.MaxFieldB;
			this.txtFieldB.MaxLenght	= 3;

			this.txtFieldM.MinValue = 0;
			this.txtFieldM.MaxValue		= CadPezzo.MaxFieldM;
			this.txtFieldM.MaxLenght	= 5;

			this.txtFieldK.MinValue = 0;
			this.txtFieldK.MaxValue		= CadPezzo.MaxFieldK;
			this.txtFieldK.MaxLenght	= 5;

			this.txtFieldH.MinValue = 0;
			this.txtFieldH.MaxValue		= CadPezzo.MaxFieldH;
			this.txtFieldH.MaxLenght	= 3;

			this.txtFieldJ.MinValue = 0;
			this.txtFieldJ.MaxValue		= CadPezzo.MaxFieldJ;
			this.txtFieldJ.MaxLenght	= 3;
			//
			//Se sola letura inabilita conferma a parte chiusura form.
			//
			if(!CommonSet.m_bCanWrite) cmdOk.Enabled = false;

			//
			//Ci√≤ fatto evita la ricostruzione della form
			//
			bIsLoad	= true;
		}
		#endregion

		#region SistemaForm
		internal void SistemaForm( string szValue, short nCode, enTipoLav nTip)
		{
			//Per default tutti i campi sono abilitati
			this.stAllField = this.stEnabledField = "okabhmjl";

			numCode = nCode;
			numTipo = nTip;
			//
			//Per nuovi codici automatici (esclusi i pezzi di occasione) tutti disabilitati
			//
			if (!CommonSet.IsInRange(this.numCode,1,1000,true,true) && this.numTipo != CadModel.v2.enTipoLav.lavPezzoOccasionale)
			{
				// With no enabled letters, later tokens such as "l=5" are dropped rather than kept
				// as free text.
				this.stEnabledField = string.Empty;
				
				txtFieldL.Enabled = false;
				txtFieldO.Enabled = false;
				txtFieldB.Enabled = false;
				txtFieldM.Enabled = false;
				txtFieldK.Enabled = false;
				txtFieldH.Enabled = false;
				txtFieldJ.Enabled = false;
			}
			//
			//Mostra nelle applicazioni i campi ammessi per l'immissione.
			//
			else
			{

				string stFieldL = string.Empty;
				// Each letter listed in the krFieldImmessi entry of CommonSet.m_actLimitaApplica
				// shows that field's info icon. Icons start hidden in the designer and are only
				// ever made visible here.
				CadStr.SbufToOneField( CommonSet.m_actLimitaApplica	,"krFieldImmessi"," ", ref stFieldL);
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('l')>=0) btnFieldL.Visible = true;
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('o')>=0) btnFieldO.Visible = true;
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('b')>=0) btnFieldB.Visible = true;
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('m')>=0) btnFieldM.Visible = true;
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('k')>=0) btnFieldK.Visible = true;
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('h')>=0) btnFieldH.Visible = true;
				if(!string.IsNullOrEmpty(stFieldL) && stFieldL.IndexOf('j')>=0) btnFieldJ.Visible = true;
			}

			// szValue must not be null. Lowercasing lets "L=5" match the lowercase prefixes below.
			this.stAll = szValue.ToLowerInvariant().Trim();
			this.stAlter = string.Empty;

			// On empty input the boxes keep their current values and txtAlter is left untouched.
			if (string.IsNullOrEmpty(this.stAll)) return;

			//
			//divide
			//
			string	stToken		= null;
			// RemoveEmptyEntries keeps runs of spaces from producing empty tokens that would land
			// in stAlter.
			string [] arrStr	= this.stAll.Split( new char[]{' '},StringSplitOptions.RemoveEmptyEntries);
			foreach(string stA in arrStr)
			{
				stToken		= null;

				// Because of the else-if chain, a known prefix whose letter is disabled or already
				// used is discarded, not added to free text.
				if( stA.StartsWith(  "l=" ))
				{
					if ( this.stAllField.IndexOf( 'l') >= 0 && this.stEnabledField.IndexOf( 'l') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "l", string.Empty);
						stToken = stA.Substring("l=".Length);
						// The text after "l=" goes through CadType.CastToInt with
						// CadPezzo.MaxFieldL as its upper argument.
						txtFieldL.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldL);
					}
				}
				else if ( stA.StartsWith( "o="))
				{
					if( this.stAllField.IndexOf( 'o') >= 0 && this.stEnabledField.IndexOf( 'o') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "o", string.Empty);
						stToken = stA.Substring("o=".Length);
						txtFieldO.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldO);
					}
				}
				else if ( stA.StartsWith( "b="))
				{
					if( this.stAllField.IndexOf( 'b') >= 0 && this.stEnabledField.IndexOf( 'b') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "b", string.Empty);
						stToken = stA.Substring("b=".Length);
						txtFieldB.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldB);
					}
				}
				else if ( stA.StartsWith( "m="))
				{
					if( this.stAllField.IndexOf( 'm') >= 0 && this.stEnabledField.IndexOf( 'm') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "m", string.Empty);
						stToken = stA.Substring("m=".Length);
						txtFieldM.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldM);
					}
				}
				else if ( stA.StartsWith( "k="))
				{
					if( this.stAllField.IndexOf( 'k') >= 0 && this.stEnabledField.IndexOf( 'k') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "k", string.Empty);
						stToken = stA.Substring("k=".Length);
						txtFieldK.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldK);
					}
				}
				else if ( stA.StartsWith( "h="))
				{
					if( this.stAllField.IndexOf( 'h') >= 0 && this.stEnabledField.IndexOf( 'h') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "h", string.Empty);
						stToken = stA.Substring("h=".Length);
						txtFieldH.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldH);
					}
				}
				else if ( stA.StartsWith( "j="))
				{
					if( this.stAllField.IndexOf( 'j') >= 0 && this.stEnabledField.IndexOf( 'j') >= 0)
					{
						this.stAllField = this.stAllField.Replace( "j", string.Empty);
						stToken = stA.Substring("j=".Length);
						txtFieldJ.Value = CadType.CastToInt(stToken,0,0,CadPezzo.MaxFieldJ);
					}
				}
				else
				{
					// Example: "l=12 x5 o=3 l=9" gives L=12 and O=3, and leaves stAlter as "x5 ".
					this.stAlter += (stA + ' ');
				}
			}
			txtAlter.Text = this.stAlter;
		}
		#endregion
		
		#region eventi
		//conferma
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			//da resettare
			this.stAll		 = string.Empty;
			// txtAlter lowercases typing through its CharacterCasing, so stAlter arrives in
			// lowercase.
			this.stAlter	 = txtAlter.Text;

			// Evaluates to the full set "okabhmjl", which is passed to TestStAlter as the letters
			// it handles.
			this.stAllField	 = "ok" + "okabhmjl".Replace("ok", string.Empty);
			//
			// Purifica la stringa da quantit‡ non gestite.
			//
			bool bok		 = CommonSet.TestStAlter( ref this.stAlter, this.stAllField,true);
			//
			// Aggiorna visualizzazione.
			//
			txtAlter.Text	 = this.stAlter;

			//
			// Purificazione fallita
			//
			if (!bok)
			{
				// The return keeps the dialog open with DialogResult still Cancel; stAll has
				// already been cleared.
				CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(eMessaggio.valoriIncongruenti,lblAlter.Text,string.Empty),
					"SpaCad", MessageBoxButtons.OK ,MessageBoxIcon.Asterisk );
				return;
			}

			//
			//Compone stringa di uscita
			//
			int nVal		= 0;

 			// Only enabled boxes with a value above zero are written; an empty or zero box adds
 			// nothing.
 			if(this.stEnabledField.IndexOf( 'l') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldL.Value),0,0,CadPezzo.MaxFieldL);
				if (nVal > 0) this.stAll += "l=" + nVal.ToString() + ' ';
			}

			if(this.stEnabledField.IndexOf( 'o') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldO.Value),0,0,CadPezzo.MaxFieldO);
				if (nVal > 0) this.stAll += "o=" + nVal.ToString() + ' ';
			}

			if(this.stEnabledField.IndexOf( 'b') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldB.Value),0,0,CadPezzo.MaxFieldB);
				if (nVal > 0) this.stAll += "b=" + nVal.ToString() + ' ';
			}

			if(this.stEnabledField.IndexOf( 'm') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldM.Value),0,0,CadPezzo.MaxFieldM);
				if (nVal > 0) this.stAll += "m=" + nVal.ToString() + ' ';
			}

			if(this.stEnabledField.IndexOf( 'k') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldK.Value),0,0,CadPezzo.MaxFieldK);
				if ( nVal > 0) this.stAll += "k=" + nVal.ToString() + ' ';
			}

			if(this.stEnabledField.IndexOf( 'h') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldH.Value),0,0,CadPezzo.MaxFieldH);
				if (nVal > 0) this.stAll += "h=" + nVal.ToString() + ' ';
			}

			if(this.stEnabledField.IndexOf( 'j') >= 0)
			{
				nVal	= CadType.CastToInt ( CadType.CastStFromObj ( txtFieldJ.Value),0,0,CadPezzo.MaxFieldJ);
				if ( nVal > 0) this.stAll += "j=" + nVal.ToString() + ' ';
			}



			// Trim drops the trailing space left by the last token.
			this.stAll	=	this.stAll.Trim();

			if (!string.IsNullOrEmpty(this.stAlter)) 
			{
				// Example: L=12, M=300 and stAlter "x5" give "l=12 m=300 x5". With every box at
				// zero the result is " x5", with a leading space.
				this.stAll += (" " + this.stAlter);
			}

			//indica che qualcosa Ë cambiato (questo valore Ë significativo per gli interni)
			this.DialogResult = DialogResult.OK;

			//chiude la form
			this.Close();
		
		}

		//annulla
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// DialogResult still holds the Cancel set in the constructor, so the caller sees
			// Cancel.
			this.Close();
		}

		//help form
		private void HelpButton_Click(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The topic id comes from Tag, which the designer sets to "frmDefIns". Nothing is
			// shown if the help file is missing or Tag is empty.
			if (System.IO.File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
			{
				System.Diagnostics.Trace.WriteLineIf( CommonSet.mDebugTrace,CommonSet.sz_LanleRioHelp + ", " + this.Tag.ToString(),"SpaCad-Work-Help");
				try
				{
					// Any exception from ShowHelp is swallowed, so the dialog stays open and
					// usable.
					Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
				}
				catch {}
			}
			// Setting Cancel stops the form from entering its question-mark help mode after the
			// topic is shown.
			e.Cancel = true;
		}
		#endregion
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds designer-created components, such as those not placed in
				// Controls; the child controls themselves are disposed by base.Dispose.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non utilizzare l'editor di codice per modificare
		/// il contenuto del metodo.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmWorkDefIns));
			this.txtAlter = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lblAlter = new System.Windows.Forms.Label();
			this.lblFieldL = new System.Windows.Forms.Label();
			this.txtFieldL = new RalneVo.CadEditControl.v2.CadEditBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.lblFieldO = new System.Windows.Forms.Label();
			this.txtFieldO = new RalneVo.CadEditControl.v2.CadEditBox();
			this.lblFieldB = new System.Windows.Forms.Label();
			this.txtFieldB = new RalneVo.CadEditControl.v2.CadEditBox();
			this.lblFieldM = new System.Windows.Forms.Label();
			this.txtFieldM = new RalneVo.CadEditControl.v2.CadEditBox();
			this.lblFieldK = new System.Windows.Forms.Label();
			this.txtFieldK = new RalneVo.CadEditControl.v2.CadEditBox();
			this.lblFieldH = new System.Windows.Forms.Label();
			this.txtFieldH = new RalneVo.CadEditControl.v2.CadEditBox();
			this.lblFieldJ = new System.Windows.Forms.Label();
			this.txtFieldJ = new RalneVo.CadEditControl.v2.CadEditBox();
			this.btnFieldL = new System.Windows.Forms.PictureBox();
			this.btnFieldO = new System.Windows.Forms.PictureBox();
			this.btnFieldB = new System.Windows.Forms.PictureBox();
			this.btnFieldM = new System.Windows.Forms.PictureBox();
			this.btnFieldK = new System.Windows.Forms.PictureBox();
			this.btnFieldH = new System.Windows.Forms.PictureBox();
			this.btnFieldJ = new System.Windows.Forms.PictureBox();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldL)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldO)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldB)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldM)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldH)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldJ)).BeginInit();
			this.SuspendLayout();
			// 
			// txtAlter
			// 
			this.txtAlter.Border.Class = "TextBoxBorder";
			this.txtAlter.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtAlter.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
			this.txtAlter.Location = new System.Drawing.Point(74, 204);
			this.txtAlter.MaxLength = 200;
			this.txtAlter.Multiline = true;
			this.txtAlter.Name = "txtAlter";
			this.txtAlter.Size = new System.Drawing.Size(330, 60);
			this.txtAlter.TabIndex = 17;
			// 
			// lblAlter
			// 
			this.lblAlter.Location = new System.Drawing.Point(11, 183);
			this.lblAlter.Name = "lblAlter";
			this.lblAlter.Size = new System.Drawing.Size(140, 18);
			this.lblAlter.TabIndex = 16;
			this.lblAlter.Text = "lblAlter";
			// 
			// lblFieldL
			// 
			this.lblFieldL.Location = new System.Drawing.Point(12, 9);
			this.lblFieldL.Name = "lblFieldL";
			this.lblFieldL.Size = new System.Drawing.Size(260, 18);
			this.lblFieldL.TabIndex = 2;
			this.lblFieldL.Text = "lblFieldL";
			// 
			// txtFieldL
			// 
			this.txtFieldL.AllowNull = true;
			this.txtFieldL.AutoSize = true;
			this.txtFieldL.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldL.CausesValidation = false;
			this.txtFieldL.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldL.CustomButtonImage = null;
			this.txtFieldL.DecimalNumber = 4;
			this.txtFieldL.HighLight = false;
			this.txtFieldL.ListItems = null;
			this.txtFieldL.Location = new System.Drawing.Point(280, 9);
			this.txtFieldL.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldL.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldL.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldL.MaxLenght = 3;
			this.txtFieldL.MaxValue = 250;
			this.txtFieldL.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldL.MinValue = 0;
			this.txtFieldL.Name = "txtFieldL";
			this.txtFieldL.SelectionLength = 0;
			this.txtFieldL.SelectionStart = 0;
			this.txtFieldL.Size = new System.Drawing.Size(126, 21);
			this.txtFieldL.TabIndex = 3;
			this.txtFieldL.ValidateRange = true;
			// 
			// cmdOk
			// 
			this.cmdOk.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnOk;
			this.cmdOk.Location = new System.Drawing.Point(116, 270);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 23);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "cmdOk";
			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Image = global::RalneVo.RenraDexDev.Properties.Resources.btnCancel;
			this.cmdCancel.Location = new System.Drawing.Point(218, 270);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "cmdCancel";
			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// lblFieldO
			// 
			this.lblFieldO.Location = new System.Drawing.Point(12, 32);
			this.lblFieldO.Name = "lblFieldO";
			this.lblFieldO.Size = new System.Drawing.Size(260, 18);
			this.lblFieldO.TabIndex = 4;
			this.lblFieldO.Text = "lblFieldO";
			// 
			// txtFieldO
			// 
			this.txtFieldO.AllowNull = true;
			this.txtFieldO.AutoSize = true;
			this.txtFieldO.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldO.CausesValidation = false;
			this.txtFieldO.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldO.CustomButtonImage = null;
			this.txtFieldO.DecimalNumber = 4;
			this.txtFieldO.HighLight = false;
			this.txtFieldO.ListItems = null;
			this.txtFieldO.Location = new System.Drawing.Point(280, 32);
			this.txtFieldO.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldO.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldO.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldO.MaxLenght = 3;
			this.txtFieldO.MaxValue = 255;
			this.txtFieldO.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldO.MinValue = 0;
			this.txtFieldO.Name = "txtFieldO";
			this.txtFieldO.SelectionLength = 0;
			this.txtFieldO.SelectionStart = 0;
			this.txtFieldO.Size = new System.Drawing.Size(126, 21);
			this.txtFieldO.TabIndex = 5;
			this.txtFieldO.ValidateRange = true;
			// 
			// lblFieldB
			// 
			this.lblFieldB.Location = new System.Drawing.Point(12, 56);
			this.lblFieldB.Name = "lblFieldB";
			this.lblFieldB.Size = new System.Drawing.Size(260, 18);
			this.lblFieldB.TabIndex = 6;
			this.lblFieldB.Text = "lblFieldB";
			// 
			// txtFieldB
			// 
			this.txtFieldB.AllowNull = true;
			this.txtFieldB.AutoSize = true;
			this.txtFieldB.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldB.CausesValidation = false;
			this.txtFieldB.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldB.CustomButtonImage = null;
			this.txtFieldB.DecimalNumber = 4;
			this.txtFieldB.HighLight = false;
			this.txtFieldB.ListItems = null;
			this.txtFieldB.Location = new System.Drawing.Point(280, 56);
			this.txtFieldB.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldB.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldB.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldB.MaxLenght = 3;
			this.txtFieldB.MaxValue = 255;
			this.txtFieldB.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldB.MinValue = 0;
			this.txtFieldB.Name = "txtFieldB";
			this.txtFieldB.SelectionLength = 0;
			this.txtFieldB.SelectionStart = 0;
			this.txtFieldB.Size = new System.Drawing.Size(126, 21);
			this.txtFieldB.TabIndex = 7;
			this.txtFieldB.ValidateRange = true;
			// 
			// lblFieldM
			// 
			this.lblFieldM.Location = new System.Drawing.Point(12, 79);
			this.lblFieldM.Name = "lblFieldM";
			this.lblFieldM.Size = new System.Drawing.Size(260, 18);
			this.lblFieldM.TabIndex = 8;
			this.lblFieldM.Text = "lblFieldM";
			// 
			// txtFieldM
			// 
			this.txtFieldM.AllowNull = true;
			this.txtFieldM.AutoSize = true;
			this.txtFieldM.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldM.CausesValidation = false;
			this.txtFieldM.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldM.CustomButtonImage = null;
			this.txtFieldM.DecimalNumber = 4;
			this.txtFieldM.HighLight = false;
			this.txtFieldM.ListItems = null;
			this.txtFieldM.Location = new System.Drawing.Point(280, 79);
			this.txtFieldM.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldM.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldM.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldM.MaxLenght = 5;
			this.txtFieldM.MaxValue = 65000;
			this.txtFieldM.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldM.MinValue = 0;
			this.txtFieldM.Name = "txtFieldM";
			this.txtFieldM.SelectionLength = 0;
			this.txtFieldM.SelectionStart = 0;
			this.txtFieldM.Size = new System.Drawing.Size(126, 21);
			this.txtFieldM.TabIndex = 9;
			this.txtFieldM.ValidateRange = true;
			// 
			// lblFieldK
			// 
			this.lblFieldK.Location = new System.Drawing.Point(12, 103);
			this.lblFieldK.Name = "lblFieldK";
			this.lblFieldK.Size = new System.Drawing.Size(260, 18);
			this.lblFieldK.TabIndex = 10;
			this.lblFieldK.Text = "lblFieldK";
			// 
			// txtFieldK
			// 
			this.txtFieldK.AllowNull = true;
			this.txtFieldK.AutoSize = true;
			this.txtFieldK.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldK.CausesValidation = false;
			this.txtFieldK.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldK.CustomButtonImage = null;
			this.txtFieldK.DecimalNumber = 4;
			this.txtFieldK.HighLight = false;
			this.txtFieldK.ListItems = null;
			this.txtFieldK.Location = new System.Drawing.Point(280, 103);
			this.txtFieldK.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldK.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldK.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldK.MaxLenght = 5;
			this.txtFieldK.MaxValue = 65000;
			this.txtFieldK.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldK.MinValue = 0;
			this.txtFieldK.Name = "txtFieldK";
			this.txtFieldK.SelectionLength = 0;
			this.txtFieldK.SelectionStart = 0;
			this.txtFieldK.Size = new System.Drawing.Size(126, 21);
			this.txtFieldK.TabIndex = 11;
			this.txtFieldK.ValidateRange = true;
			// 
			// lblFieldH
			// 
			this.lblFieldH.Location = new System.Drawing.Point(11, 127);
			this.lblFieldH.Name = "lblFieldH";
			this.lblFieldH.Size = new System.Drawing.Size(260, 18);
			this.lblFieldH.TabIndex = 12;
			this.lblFieldH.Text = "lblFieldH";
			// 
			// txtFieldH
			// 
			this.txtFieldH.AllowNull = true;
			this.txtFieldH.AutoSize = true;
			this.txtFieldH.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldH.CausesValidation = false;
			this.txtFieldH.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldH.CustomButtonImage = null;
			this.txtFieldH.DecimalNumber = 4;
			this.txtFieldH.HighLight = false;
			this.txtFieldH.ListItems = null;
			this.txtFieldH.Location = new System.Drawing.Point(280, 127);
			this.txtFieldH.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldH.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldH.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldH.MaxLenght = 3;
			this.txtFieldH.MaxValue = 255;
			this.txtFieldH.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldH.MinValue = 0;
			this.txtFieldH.Name = "txtFieldH";
			this.txtFieldH.SelectionLength = 0;
			this.txtFieldH.SelectionStart = 0;
			this.txtFieldH.Size = new System.Drawing.Size(126, 21);
			this.txtFieldH.TabIndex = 13;
			this.txtFieldH.ValidateRange = true;
			// 
			// lblFieldJ
			// 
			this.lblFieldJ.Location = new System.Drawing.Point(11, 152);
			this.lblFieldJ.Name = "lblFieldJ";
			this.lblFieldJ.Size = new System.Drawing.Size(260, 18);
			this.lblFieldJ.TabIndex = 14;
			this.lblFieldJ.Text = "lblFieldJ";
			// 
			// txtFieldJ
			// 
			this.txtFieldJ.AllowNull = true;
			this.txtFieldJ.AutoSize = true;
			this.txtFieldJ.BackColor = System.Drawing.Color.Transparent;
			this.txtFieldJ.CausesValidation = false;
			this.txtFieldJ.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.txtFieldJ.CustomButtonImage = null;
			this.txtFieldJ.DecimalNumber = 4;
			this.txtFieldJ.HighLight = false;
			this.txtFieldJ.ListItems = null;
			this.txtFieldJ.Location = new System.Drawing.Point(280, 152);
			this.txtFieldJ.Margin = new System.Windows.Forms.Padding(0);
			this.txtFieldJ.Mask = RalneVo.CadEditControl.v2.Mask.posIntNumber;
			this.txtFieldJ.MaskString = RalneVo.CadEditControl.v2.MaskString.usCulture;
			this.txtFieldJ.MaxLenght = 3;
			this.txtFieldJ.MaxValue = 255;
			this.txtFieldJ.MinimumSize = new System.Drawing.Size(0, 20);
			this.txtFieldJ.MinValue = 0;
			this.txtFieldJ.Name = "txtFieldJ";
			this.txtFieldJ.SelectionLength = 0;
			this.txtFieldJ.SelectionStart = 0;
			this.txtFieldJ.Size = new System.Drawing.Size(126, 21);
			this.txtFieldJ.TabIndex = 15;
			this.txtFieldJ.ValidateRange = true;
			// 
			// btnFieldL
			// 
			this.btnFieldL.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldL.Image")));
			this.btnFieldL.Location = new System.Drawing.Point(409, 9);
			this.btnFieldL.Name = "btnFieldL";
			this.btnFieldL.Size = new System.Drawing.Size(20, 20);
			this.btnFieldL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldL.TabIndex = 2;
			this.btnFieldL.TabStop = false;
			this.btnFieldL.Tag = "infoField";
			this.btnFieldL.Visible = false;
			// 
			// btnFieldO
			// 
			this.btnFieldO.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldO.Image")));
			this.btnFieldO.Location = new System.Drawing.Point(409, 32);
			this.btnFieldO.Name = "btnFieldO";
			this.btnFieldO.Size = new System.Drawing.Size(20, 20);
			this.btnFieldO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldO.TabIndex = 5;
			this.btnFieldO.TabStop = false;
			this.btnFieldO.Tag = "infoField";
			this.btnFieldO.Visible = false;
			// 
			// btnFieldB
			// 
			this.btnFieldB.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldB.Image")));
			this.btnFieldB.Location = new System.Drawing.Point(409, 56);
			this.btnFieldB.Name = "btnFieldB";
			this.btnFieldB.Size = new System.Drawing.Size(20, 20);
			this.btnFieldB.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldB.TabIndex = 8;
			this.btnFieldB.TabStop = false;
			this.btnFieldB.Tag = "infoField";
			this.btnFieldB.Visible = false;
			// 
			// btnFieldM
			// 
			this.btnFieldM.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldM.Image")));
			this.btnFieldM.Location = new System.Drawing.Point(409, 79);
			this.btnFieldM.Name = "btnFieldM";
			this.btnFieldM.Size = new System.Drawing.Size(20, 20);
			this.btnFieldM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldM.TabIndex = 11;
			this.btnFieldM.TabStop = false;
			this.btnFieldM.Tag = "infoField";
			this.btnFieldM.Visible = false;
			// 
			// btnFieldK
			// 
			this.btnFieldK.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldK.Image")));
			this.btnFieldK.Location = new System.Drawing.Point(409, 103);
			this.btnFieldK.Name = "btnFieldK";
			this.btnFieldK.Size = new System.Drawing.Size(20, 20);
			this.btnFieldK.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldK.TabIndex = 14;
			this.btnFieldK.TabStop = false;
			this.btnFieldK.Tag = "infoField";
			this.btnFieldK.Visible = false;
			// 
			// btnFieldH
			// 
			this.btnFieldH.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldH.Image")));
			this.btnFieldH.Location = new System.Drawing.Point(409, 127);
			this.btnFieldH.Name = "btnFieldH";
			this.btnFieldH.Size = new System.Drawing.Size(20, 20);
			this.btnFieldH.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldH.TabIndex = 17;
			this.btnFieldH.TabStop = false;
			this.btnFieldH.Tag = "infoField";
			this.btnFieldH.Visible = false;
			// 
			// btnFieldJ
			// 
			this.btnFieldJ.Image = ((System.Drawing.Image)(resources.GetObject("btnFieldJ.Image")));
			this.btnFieldJ.Location = new System.Drawing.Point(409, 152);
			this.btnFieldJ.Name = "btnFieldJ";
			this.btnFieldJ.Size = new System.Drawing.Size(20, 20);
			this.btnFieldJ.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.btnFieldJ.TabIndex = 20;
			this.btnFieldJ.TabStop = false;
			this.btnFieldJ.Tag = "infoField";
			this.btnFieldJ.Visible = false;
			// 
			// superTooltip1
			// 
			this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			// 
			// frmWorkDefIns
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(434, 297);
			this.Controls.Add(this.btnFieldJ);
			this.Controls.Add(this.btnFieldH);
			this.Controls.Add(this.btnFieldK);
			this.Controls.Add(this.btnFieldM);
			this.Controls.Add(this.btnFieldB);
			this.Controls.Add(this.btnFieldO);
			this.Controls.Add(this.btnFieldL);
			this.Controls.Add(this.lblFieldJ);
			this.Controls.Add(this.txtFieldJ);
			this.Controls.Add(this.lblFieldH);
			this.Controls.Add(this.txtFieldH);
			this.Controls.Add(this.lblFieldK);
			this.Controls.Add(this.txtFieldK);
			this.Controls.Add(this.lblFieldM);
			this.Controls.Add(this.txtFieldM);
			this.Controls.Add(this.lblFieldB);
			this.Controls.Add(this.txtFieldB);
			this.Controls.Add(this.lblFieldO);
			this.Controls.Add(this.txtFieldO);
			this.Controls.Add(this.txtAlter);
			this.Controls.Add(this.lblAlter);
			this.Controls.Add(this.lblFieldL);
			this.Controls.Add(this.txtFieldL);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWorkDefIns";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Tag = "frmDefIns";
			this.Text = "WorkDefIns";
			((System.ComponentModel.ISupportInitialize)(this.btnFieldL)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldO)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldB)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldM)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldH)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnFieldJ)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
