/*
 * A WinForms user control that shows, in one read-only rich text box, either a debug text file
 * whose path comes from the shared CAD piece or a list of the current piece's machining parameters
 * read one at a time. Initialize must run after construction: it passes the bar texts through
 * CommonSet.LeggiMessaggio, takes the path and resets the control through ClosePezzo. Load reads
 * the whole file, Params toggles the parameter list, Close clears both, and Find searches the text
 * forward with wrap-around. UpdateBars recomputes button states from the shared CommonSet flags
 * and the local loaded state, and keeps the file view and the parameter view from being active
 * together.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using RalneVo.CadPiece.v2;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.IO;

namespace RalneVo.TaltaNo {
	public class ctrlDebug : UserControl {
		/// <summary>
		/// True only after a file has been read into the text box; it blocks ReadPezzo and lets
		/// Load skip rereading an unchanged file.
		/// </summary>
		private bool isLoaded;

		private string stPathName;
		/// <summary>
		/// Last write time of the file at the last load attempt, compared in BtnLoad_Click so an
		/// unchanged file is not read twice.
		/// </summary>
		private DateTime lastDateTime;

		/// <summary>
		/// Copied from CommonSet.mLevelAccount by UpdateBars; when false the Params button is
		/// hidden.
		/// </summary>
		private bool bCanLoadParam;
		/// <summary>
		/// Toggle state of the Params button; ReadPezzo lists parameters only while it is true.
		/// </summary>
		private bool bLoadedParam;

		private IContainer components;
		private Bar barCommand;
		private ButtonItem btnLoad;
		private ButtonItem btnClose;
		private RichTextBox dataCommand;
		private ButtonItem btnParams;
		private Bar barFind;
		private ButtonItem btnFind;
		private TextBoxItem txtFind;

		#region Initializations
		public ctrlDebug() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			isLoaded = false;
			stPathName = String.Empty;

			// aggancio eventi
			btnLoad.Click += new EventHandler(this.BtnLoad_Click);
			btnClose.Click += new EventHandler(this.BtnClose_Click);
			btnParams.Click += new EventHandler(this.BtnParams_Click);
			// find
			btnFind.Click += new EventHandler(this.BtnFind_Click);
			// clear
			dataCommand.Text = String.Empty;
			this.txtFind.Text = String.Empty;
			// anulla i menu contestuali dei textbox
			this.txtFind.TextBox.ContextMenuStrip = new ContextMenuStrip();
		}

		internal void Initialize() {
			// visibilità RIGHT TO LEFT
			this.RightToLeft = CommonSet.mRightToLeft;
			this.TabStop = false;

			for(int i = 0; i < this.barCommand.Items.Count; i++) {
				this.barCommand.Items[i].Text = CommonSet.LeggiMessaggio(this.barCommand.Items[i].Text, true);
				this.barCommand.Items[i].Tooltip = CommonSet.LeggiMessaggio(this.barCommand.Items[i].Tooltip, true);
			}
			// find
			this.btnFind.Tooltip = CommonSet.LeggiMessaggio(this.btnFind.Tooltip, true);
			// ricava il path
			stPathName = CommonSet.mCadPiece.DebugPathName;
			// chiude pezzo
			this.ClosePezzo();
		}

		// chiude file params aperto
		internal void ClosePezzo() {
			isLoaded = false;
			dataCommand.Text = String.Empty;
			bLoadedParam = false;

			// update bars
			this.UpdateBars();
		}

		// carica event param file del pezzo corrente
		internal void ReadPezzo() {
			// update bars
			this.UpdateBars();
			// UpdateBars runs first so these flags are current; parameters are listed only with no
			// file loaded, with parameters allowed and with the toggle on.
			if(this.isLoaded)
				return;
			if(!this.bCanLoadParam)
				return;
			if(!this.bLoadedParam)
				return;
			// deve essere pezzo senza quote
			if(CommonSet.mbApprendiQuotaXY || !CommonSet.mCadPiece.IsPiece || CommonSet.IsFaceNoSIDE || CommonSet.stcActualLine.numProg < 1 || CommonSet.stcActualLine.fieldC > 0) {
				dataCommand.Text = String.Empty;
				return;
			}

			// gestione mouse
			this.UseWaitCursor = true;
			Cursor.Current = Cursors.WaitCursor;

			// disattiva find
			String oldTextFind = this.txtFind.Text;
			// The find box shows a busy message during the read and gets its old text back at the
			// end.
			this.txtFind.Text = "@ " + CommonSet.LeggiMessaggio(105, false);

			PieceOnePar parLav = new PieceOnePar();
			// inizializza
			parLav.Initialize();
			Int32 loopNextParam = 0;
			// Holds the visited IDs between '@' marks, e.g. "@3@12@" after IDs 3 and 12. Searching
			// "@12@" finds a repeat and ends the loop, so a cycle in the chain of next IDs cannot
			// run forever, and the marks on both sides keep "@1@" from matching inside "@12@".
			String oldPars = "@";
			// description
			dataCommand.Text = CommonSet.stcActualLine.numProg.ToString() + " - '" + CommonSet.actNameASCII + "\n";
			dataCommand.Text += "--------" + "\n";
			// Each pass asks GetParLav for a parameter, with parLav and loopNextParam passed by
			// reference; the loop stops on a nonzero return, an ID of 0, a repeated ID or a next
			// ID below 1.
			while(true) {
				// legge parametro lavorazione
				if(CommonSet.mCadPiece.GetParLav(ref parLav, ref loopNextParam) != 0)
					break;
				// rimuove dati sensore
				if(parLav.nID == 0)
					break;
				// param end...
				if(oldPars.IndexOf("@" + parLav.nID.ToString() + "@") >= 0)
					break;
				// add to old params
				oldPars += parLav.nID.ToString() + "@";
				// elenco parametri...
				dataCommand.Text += "ID " + parLav.nID.ToString();
				// get string
				String stNameID = String.Empty;
				try {
					// Enum.GetName gives null for an ID with no named member, and the catch covers
					// exceptions; in both cases only the number is shown.
					stNameID = Enum.GetName(typeof(RalneVo.CadLibrary.v2.eParLav), parLav.nID);
				}
				catch {
					stNameID = String.Empty;
				}
				// After the optional quoted name the value follows nTipo: 0 goes through
				// FormattaQuota with 6 as precision argument, 1 is cast to Int64 so 3.9 shows as
				// 3, any other type shows the string only if it is not empty; "Fw" is added when
				// nWrite > 0.
				dataCommand.Text += (!String.IsNullOrEmpty(stNameID) ? " " + "\"" + stNameID + "\"" : "") + "    ";
				// test param type
				if(!String.IsNullOrEmpty(parLav.stData))
					dataCommand.Text += "Data " + "\"" + parLav.stData + "\"" + "    ";
				// numeric with decimal, integer, string
				if(parLav.nTipo == 0)
					dataCommand.Text += "Value " + CommonSet.FormattaQuota(parLav.numValue, 6, false);
				else if(parLav.nTipo == 1)
					dataCommand.Text += "Value " + ((Int64)parLav.numValue).ToString();
				else if(!String.IsNullOrEmpty(parLav.stValue))
					dataCommand.Text += "Value " + "\"" + parLav.stValue + "\"" + "    ";
				// write
				if(parLav.nWrite > 0) 
					dataCommand.Text += "Fw    ";
				dataCommand.Text += "\n";
				// next param
				if(loopNextParam < 1)
					break;
				// The next ID is set into parLav so the following call reads that parameter.
				parLav.nID = loopNextParam;
			}
			// riabilita find
			this.txtFind.Text = oldTextFind;
			// fine gestione mouse
			this.UseWaitCursor = false;
			Cursor.Current = Cursors.Default;
		}
		#endregion

		#region Events
		// carica file param tasto
		private void BtnLoad_Click(Object sender, EventArgs e) {
			// se apprendimento quota o nesting o file non esistente
			if(CommonSet.mbApprendiQuotaXY || CommonSet.mViewNesting || !File.Exists(stPathName)) {
				// chiude...
				this.ClosePezzo();
				// out
				dataCommand.Text = stPathName.ToUpperInvariant() + "\n";
				// When loading is not possible the control is reset and only the upper-case path
				// is shown.
				return;
			}
			// set param reading to false
			bLoadedParam = false;
			// determina info file
			FileInfo fl = new FileInfo(stPathName);
			// se già letto
			if(this.isLoaded && this.lastDateTime == fl.LastWriteTime)
				return;

			// test length
			if(fl.Length > dataCommand.MaxLength) {
				// A file longer than the text box MaxLength is not read; a header with path and
				// time is put before the current text, followed by two messages and the file
				// length.
				this.dataCommand.Text = this.dataCommand.Text.Insert(0, stPathName.ToUpperInvariant() + " - " + fl.LastWriteTime.ToString() + "\n");
				this.dataCommand.Text += CommonSet.LeggiMessaggio(251, false) + "    " + fl.Length.ToString() + "\n";
				this.dataCommand.Text += CommonSet.LeggiMessaggio(143, false) + "\n";
				return;
			}

			// gestione mouse
			this.UseWaitCursor = true;
			Cursor.Current = Cursors.WaitCursor;

			// disattiva find
			String oldTextFind = this.txtFind.Text;
			this.txtFind.Text = "@ " + CommonSet.LeggiMessaggio(105, false);

			// disabilita button
			this.btnFind.Visible = false;
			// Find is hidden and the bar relaid out during the load, then shown again afterwards.
			this.barFind.RecalcLayout();

			// ricava last write time
			this.lastDateTime = fl.LastWriteTime;
			// apre file...
			try {
				dataCommand.LoadFile(stPathName, RichTextBoxStreamType.UnicodePlainText);
				// The path and time header is inserted after loading, because LoadFile replaces
				// the whole text.
				this.dataCommand.Text = this.dataCommand.Text.Insert(0, stPathName.ToUpperInvariant() + " - " + this.lastDateTime.ToString() + "\n" + "\n");
				// segna come caricato
				this.isLoaded = true;
				// refresh bar
				this.UpdateBars();
			}
			catch {
				// On a load failure the control is reset; isLoaded stays false, so a later Load
				// tries again.
				this.ClosePezzo();
			}

			// riabilita find
			this.txtFind.Text = oldTextFind;
			// riabilita button
			this.btnFind.Visible = true;
			this.barFind.RecalcLayout();

			// fine gestione mouse
			this.UseWaitCursor = false;
			Cursor.Current = Cursors.Default;
		}

		// carica event param file del pezzo corrente
		private void BtnParams_Click(Object sender, EventArgs e) {
			// se apprendimento quota o nesting
			if(CommonSet.mbApprendiQuotaXY || CommonSet.mViewNesting)
				return;
			// toggles value
			bLoadedParam = !bLoadedParam;
			// When toggled off, ReadPezzo returns early and the previous text stays shown.
			this.btnParams.Checked = bLoadedParam;
			// carica..
			this.ReadPezzo();
		}

		// chiude file param aperto
		private void BtnClose_Click(Object sender, EventArgs e) {
			// chiude...
			this.ClosePezzo();
		}

		// find next text
		void BtnFind_Click(Object sender, EventArgs e) {
			if(String.IsNullOrEmpty(this.txtFind.Text) || String.IsNullOrEmpty(dataCommand.Text))
				return;
			// start search
			Int32 indexStart = dataCommand.SelectionStart;
			// The search starts just after the caret; with the caret at or after the last
			// character, e.g. caret 9 in 10 characters, indexStart becomes -1 and the search
			// starts at 0.
			if(indexStart >= dataCommand.Text.Length - 1)
				indexStart = -1;
			// search forwards
			Int32 index = dataCommand.Text.IndexOf(this.txtFind.Text, indexStart + 1, StringComparison.CurrentCultureIgnoreCase);
			// A search that already began at 0 and found nothing means there is no match anywhere.
			if(index < 0 && indexStart < 0)
				return;
			// Otherwise the search wraps to the start of the text.
			if(index < 0)
				// begin from zero
				index = dataCommand.Text.IndexOf(this.txtFind.Text, StringComparison.CurrentCultureIgnoreCase);
			if(index < 0)
				return;
			// set selection
			dataCommand.SelectionStart = index;
			// Only the caret is moved, with no selection length, then scrolled into view.
			dataCommand.ScrollToCaret();
		}
		#endregion

		// aggiorna
		void UpdateBars() {
			this.bCanLoadParam = CommonSet.mLevelAccount;
			// Parameters are turned off when not allowed or when a file is loaded, so the two
			// views exclude each other.
			if(!this.bCanLoadParam || this.isLoaded)
				this.bLoadedParam = false;
			// visibilità
			this.btnParams.Visible = this.bCanLoadParam;
			// loading
			if(CommonSet.mbApprendiQuotaXY || CommonSet.mViewNesting) {
				// Learning mode or the nesting view disables all three buttons.
				this.btnLoad.Enabled = false;
				this.btnClose.Enabled = false;
				this.btnParams.Enabled = false;
			}
			else {
				this.btnLoad.Enabled = true;
				this.btnClose.Enabled = this.isLoaded;
				this.btnParams.Enabled = this.bCanLoadParam && !this.isLoaded;
			}
			// checked
			this.btnParams.Checked = this.bLoadedParam;
		}

		#region Component Designer generated code
		/// <summary> Clean up any resources being used.</summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the vertical command bar docked left with Load, Close and Params, the read-only
		/// text box filling the rest, and the bottom find bar whose text box takes at most 100
		/// characters.
		/// </summary>
		private void InitializeComponent() {
			ComponentResourceManager resources = new ComponentResourceManager(typeof(ctrlDebug));
			this.barCommand = new Bar();
			this.btnLoad = new ButtonItem();
			this.btnClose = new ButtonItem();
			this.btnParams = new ButtonItem();
			this.dataCommand = new RichTextBox();
			this.barFind = new Bar();
			this.btnFind = new ButtonItem();
			this.txtFind = new TextBoxItem();
			((ISupportInitialize)(this.barCommand)).BeginInit();
			((ISupportInitialize)(this.barFind)).BeginInit();
			this.SuspendLayout();
			// 
			// barCommand
			// 
			this.barCommand.AntiAlias = true;
			this.barCommand.CanAutoHide = false;
			this.barCommand.CanCustomize = false;
			this.barCommand.CanDockBottom = false;
			this.barCommand.CanDockLeft = false;
			this.barCommand.CanDockTab = false;
			this.barCommand.CanDockTop = false;
			this.barCommand.CanReorderTabs = false;
			this.barCommand.Dock = DockStyle.Left;
			this.barCommand.DockOrientation = eOrientation.Vertical;
			this.barCommand.Items.AddRange(new BaseItem[] {
				this.btnLoad,
				this.btnClose,
				this.btnParams});
			this.barCommand.Location = new Point(0, 0);
			this.barCommand.Name = "barCommand";
			this.barCommand.RoundCorners = false;
			this.barCommand.Size = new Size(28, 211);
			this.barCommand.Stretch = true;
			this.barCommand.Style = eDotNetBarStyle.Office2010;
			this.barCommand.TabIndex = 4;
			this.barCommand.TabStop = false;
			// 
			// btnLoad
			// 
			this.btnLoad.Image = ((Image)(resources.GetObject("btnLoad.Image")));
			this.btnLoad.Name = "btnLoad";
			this.btnLoad.Tooltip = "Load";
			// 
			// btnClose
			// 
			this.btnClose.Image = ((Image)(resources.GetObject("btnClose.Image")));
			this.btnClose.Name = "btnClose";
			this.btnClose.Tooltip = "Close";
			// 
			// btnParams
			// 
			this.btnParams.BeginGroup = true;
			this.btnParams.Image = ((Image)(resources.GetObject("btnParams.Image")));
			this.btnParams.Name = "btnParams";
			this.btnParams.Tooltip = "Parameters";
			// 
			// dataCommand
			// 
			this.dataCommand.DetectUrls = false;
			this.dataCommand.Dock = DockStyle.Fill;
			this.dataCommand.Location = new Point(28, 0);
			this.dataCommand.Name = "dataCommand";
			this.dataCommand.ReadOnly = true;
			this.dataCommand.Size = new Size(529, 186);
			this.dataCommand.TabIndex = 5;
			this.dataCommand.Text = "";
			// 
			// barFind
			// 
			this.barFind.AccessibleRole = AccessibleRole.StatusBar;
			this.barFind.AntiAlias = true;
			this.barFind.BarType = eBarType.StatusBar;
			this.barFind.CanCustomize = false;
			this.barFind.CanDockBottom = false;
			this.barFind.CanDockLeft = false;
			this.barFind.CanDockRight = false;
			this.barFind.CanDockTab = false;
			this.barFind.Dock = DockStyle.Bottom;
			this.barFind.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.barFind.Items.AddRange(new BaseItem[] {
				this.btnFind,
				this.txtFind});
			this.barFind.Location = new Point(28, 186);
			this.barFind.Name = "barFind";
			this.barFind.RoundCorners = false;
			this.barFind.Size = new Size(529, 25);
			this.barFind.Stretch = true;
			this.barFind.Style = eDotNetBarStyle.Office2010;
			this.barFind.TabIndex = 6;
			this.barFind.TabStop = false;
			// 
			// btnFind
			// 
			this.btnFind.Image = ((Image)(resources.GetObject("btnFind.Image")));
			this.btnFind.Name = "btnFind";
			this.btnFind.Tooltip = "Find";
			// 
			// txtFind
			// 
			this.txtFind.MaxLength = 100;
			this.txtFind.Name = "txtFind";
			this.txtFind.ShowSubItems = false;
			this.txtFind.Stretch = true;
			this.txtFind.Text = "";
			this.txtFind.WatermarkColor = SystemColors.GrayText;
			// 
			// ctrlDebug
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.dataCommand);
			this.Controls.Add(this.barFind);
			this.Controls.Add(this.barCommand);
			this.Font = new Font("Microsoft Sans Serif", 8.25F);
			this.Name = "ctrlDebug";
			this.Size = new Size(557, 211);
			((ISupportInitialize)(this.barCommand)).EndInit();
			((ISupportInitialize)(this.barFind)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
