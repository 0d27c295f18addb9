/*
 * Shows a dialog that lists O, V and R variables in three tabbed property lists and lets the user
 * insert one variable's tag into an edit string. Before the dialog is shown, the caller passes the
 * mode, the text and the selection range through SettaEdit. On Load, the mode and the CommonSet
 * view flags decide which lists are filled and which tabs stay visible, and the dialog closes
 * itself when no tab is left. Pressing OK, or double-clicking a list, sends the selected entry's
 * Tag and the stored text to CommonSet.UpdateStringEdit, keeps the rewritten text and closes with
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadPiece.v2;
using RalneVo.CadModel.v2;


namespace RalneVo.TaltaNo {

	public class frmTBVar : System.Windows.Forms.Form {
		private System.ComponentModel.IContainer components;

		private DevComponents.DotNetBar.TabControl tabVars;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel1;
		private DevComponents.DotNetBar.TabItem tabO;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel3;
		private DevComponents.DotNetBar.TabItem tabR;
		private DevComponents.DotNetBar.TabControlPanel tabControlPanel2;
		private DevComponents.DotNetBar.TabItem tabV;
		private RalneVo.CadEditControl.v2.CadPropertyList propO;
		private RalneVo.CadEditControl.v2.CadPropertyList propV;
		private RalneVo.CadEditControl.v2.CadPropertyList propR;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.ImageList imageList;

		/// <summary>
		/// Set only at the end of Load, so OK and Cancel ignore clicks that arrive before the lists
		/// are built.
		/// </summary>
		private bool isLoad;
		/// <summary>
		/// Chosen by SettaEdit. With enFunzVarV or enFunzVarO only the R list is filled, from
		/// global arrays; any other value reads variables from CommonSet.mCadPiece.
		/// </summary>
		private CAD_PIECEFUNZ m_nFunz;
		private enEdiVariable m_ntipo;
		// Edit richiamato ---------------------------------------
		internal string m_stEdit;
		/// <summary>
		/// Both m_stEdit and m_nStart are internal, and cmdOk_Click rewrites both through
		/// UpdateStringEdit.
		/// </summary>
		internal int m_nStart;
		private int m_nLength;
		// --------------------------------------------------------

		public frmTBVar() {
			// Placeholder values until SettaEdit supplies the real edit state.
			m_nLength = -1;
			m_stEdit = string.Empty;
			m_nStart = -1;

			this.RightToLeft = CommonSet.mRightToLeft;

			RightToLeftLayout = CommonSet.mRightToLeftLayout;

			//
			// Richiesto per la progettazione Windows Form.
			//
			InitializeComponent();
			
			//
			// Aggiungere nuove eventuali istruzioni al metodo Costruttore.
			//
			if (RightToLeftLayout) {
				// The mirrored layout is also set on the panel attached to each tab.
				foreach (TabItem tab in tabVars.Tabs) {
					((TabControlPanel)tab.AttachedControl).RightToLeftLayout = true;
				}
			}
			this.Load += new EventHandler(frmTBVar_Load);
			this.FormClosing += new FormClosingEventHandler(frmTBVar_FormClosing);
			this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.propO.DoubleClick += new EventHandler(prop_DoubleClick);
			this.propR.DoubleClick += new EventHandler(prop_DoubleClick);
			this.propV.DoubleClick += new EventHandler(prop_DoubleClick);
			// Cancel is the default, so closing by the window button, by Cancel or by the
			// automatic close in Load returns Cancel; only cmdOk_Click sets OK.
			this.DialogResult = DialogResult.Cancel;
		}

		private void frmTBVar_Load(object sender, EventArgs e) {
			CommonSet.ApplyMessagesToForm(this, true, false);
			// init titolo
			if (m_nFunz == CAD_PIECEFUNZ.enFunzVarV) {
				this.Text = CommonSet.LeggiMessaggio(1249);
			}
			else if (m_nFunz == CAD_PIECEFUNZ.enFunzVarO) {
				this.Text = CommonSet.LeggiMessaggio(1442);
				propR.LabelWidthPercent = 0;
			}
			else if (CommonSet.mCadPiece==null || !CommonSet.mCadPiece.IsPiece) {
				Close();
				return;
			}

			short x;
			PieceOneVar mVar = new PieceOneVar();
			CAD_PIECESECT mSect = CAD_PIECESECT.enSectVarV;
			bool bAltPanel = false;
			RalneVo.CadEditControl.v2.Property mEdi = null;

			// carica variabili O
			propO.Clear();
			propO.BeginUpdate();
			if (m_nFunz != CAD_PIECEFUNZ.enFunzVarV 
				&& m_nFunz != CAD_PIECEFUNZ.enFunzVarO 
				&& CommonSet.mViewActO) {
				// Entries where GetVars returns nonzero or the data is empty are skipped. For x =
				// 3 with name "A", the tag is "O_A"; without a name it is "O_3". The description
				// comes from message 51 + x, so x = 3 reads 54.
				for (x = 0; x < CommonSet.mVarO; x++) {
					mVar.nID = x;
					if (CommonSet.mCadPiece.GetVars(mSect, ref mVar) != 0) continue;
					if (string.IsNullOrEmpty(mVar.stData)) continue;

					mEdi = propO.CreateProperty(x, "O_" + x.ToString() + (string.IsNullOrEmpty(mVar.stName) ? string.Empty : "\t" + mVar.stName + ")"), RalneVo.CadEditControl.v2.Mask.PropertyString);
					mEdi.Tag = (string.IsNullOrEmpty(mVar.stName) ? "O_" + x.ToString() : "O_" + mVar.stName);
					((RalneVo.CadEditControl.v2.CadEditBox)mEdi).ReadOnly = true;
					((RalneVo.CadEditControl.v2.CadEditBox)mEdi).Value = mVar.stData;
					mVar.stDescr = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 51 + x);
					if (!string.IsNullOrEmpty(mVar.stDescr)) {
						mEdi.Description = mVar.stDescr;
						bAltPanel = true;
					}
				}
				// The help panel appears only when at least one entry received a description.
				propO.ShowHelp = bAltPanel;
			}
			propO.EndUpdate();

			// carica variabili V
			mSect = CAD_PIECESECT.enSectGeo;
			bAltPanel = false;
			propV.Clear();
			propV.BeginUpdate();
			if (m_nFunz != CAD_PIECEFUNZ.enFunzVarV 
				&& m_nFunz != CAD_PIECEFUNZ.enFunzVarO 
				&& CommonSet.mViewActV) {
				for (x = 0; x < CommonSet.mVarV; x++) {
					mVar.nID = x;
					if (CommonSet.mCadPiece.GetVars(mSect, ref mVar) != 0) continue;
					if (string.IsNullOrEmpty(mVar.stData)) continue;

					mEdi = propV.CreateProperty(x, "V_" + x.ToString() + (string.IsNullOrEmpty(mVar.stName) ? string.Empty : "\t" + mVar.stName + ")"), RalneVo.CadEditControl.v2.Mask.PropertyString);
					mEdi.Tag = (string.IsNullOrEmpty(mVar.stName) ? "V_" + x.ToString() : "V_" + mVar.stName);
					((RalneVo.CadEditControl.v2.CadEditBox)mEdi).ReadOnly = true;
					((RalneVo.CadEditControl.v2.CadEditBox)mEdi).Value = mVar.stData;
					// V descriptions use message 911 + x, so x = 2 reads 913.
					mVar.stDescr = CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, 911 + x);
					if (!string.IsNullOrEmpty(mVar.stDescr)) {
						mEdi.Description = mVar.stDescr;
						bAltPanel = true;
					}
				}
				propV.ShowHelp = bAltPanel;
			}
			propV.EndUpdate();

			// carica variabili R
			propR.Clear();
			propR.BeginUpdate();
			mSect = CAD_PIECESECT.enSectVarO;
			bAltPanel = false;
			int nVars = 0;

			// The R list is filled in the two global modes, or in any other mode except enFunzGeo
			// when mViewActR is set.
			if ((m_nFunz == CAD_PIECEFUNZ.enFunzVarV
				|| m_nFunz == CAD_PIECEFUNZ.enFunzVarO)
				|| (m_nFunz != CAD_PIECEFUNZ.enFunzGeo && CommonSet.mViewActR)) {
				for (x = 0; x < CadPiece.v2.CadPezzo.MaxVarsR; x++) {
					mVar.nID = x;
					if (m_nFunz == CAD_PIECEFUNZ.enFunzVarV) {
						// The loop stops at the end of mArrGlobal and skips unnamed entries,
						// listing each named value as a numeric field with its own description.
						if (CommonSet.mArrGlobal.Length <= x) {
							break;
						}
						if (string.IsNullOrEmpty(CommonSet.mArrGlobal[x].nName)) continue;

						mEdi = propR.CreateProperty(x, "R_" + CommonSet.mArrGlobal[x].nName, CadEditControl.v2.Mask.PropertyNumeric);
						mEdi.Tag = "R_" + CommonSet.mArrGlobal[x].nName;
						((RalneVo.CadEditControl.v2.CadEditBox)mEdi).Value = CommonSet.mArrGlobal[x].nValue;
						mVar.stDescr = CommonSet.mArrGlobal[x].nDes;
					}
					else if (m_nFunz == CAD_PIECEFUNZ.enFunzVarO) {
						// The loop covers at most MaxTecGlobal entries and skips disabled or
						// unnamed setups. Here the label is empty and both the value and the tag
						// are "R." plus the name.
						if (x >= CadPiece.v2.CadPezzo.MaxTecGlobal) {
							break;
						}
						if (CommonSet.mCopSetupGlobal[x].bEnable <= 0
							|| string.IsNullOrEmpty(CommonSet.mCopSetupGlobal[x].stName)) {
							continue;
						}

						mEdi = propR.CreateProperty(x, "", CadEditControl.v2.Mask.PropertyString);
						((RalneVo.CadEditControl.v2.CadEditBox)mEdi).Value = "R." + CommonSet.mCopSetupGlobal[x].stName;
						mEdi.Tag = "R." + CommonSet.mCopSetupGlobal[x].stName;
					}
					else {
						if (CommonSet.mCadPiece.GetVars(mSect, ref mVar) != 0) continue;
						if (string.IsNullOrEmpty(mVar.stData)) continue;

						mEdi = propR.CreateProperty(x, "R_" + x.ToString() + (string.IsNullOrEmpty(mVar.stName) ? string.Empty : "\t" + mVar.stName + ")"), RalneVo.CadEditControl.v2.Mask.PropertyString);
						// With enVarString, the tag gets the prefix "FMT_CNC_PAR" and, for named
						// variables, the suffix ".v". Name "L" gives "FMT_CNC_PARR_L.v", and
						// unnamed x = 4 gives "FMT_CNC_PARR_4". Other kinds give "R_L" or "R_4".
						mEdi.Tag = (string.IsNullOrEmpty(mVar.stName) ? (m_ntipo == enEdiVariable.enVarString ? "FMT_CNC_PAR" : string.Empty) + "R_" + x.ToString() : (m_ntipo == enEdiVariable.enVarString ? "FMT_CNC_PAR" : string.Empty) + "R_" + mVar.stName + (m_ntipo == enEdiVariable.enVarString ? ".v" : string.Empty));
						// The icon follows nTipo: 0 uses Point, 1 uses Num, and any other value
						// uses String.
						if (mVar.nTipo == 0) {
							mEdi.NodeImage = (Bitmap)this.imageList.Images["Point"];
						}
						else if (mVar.nTipo == 1) {
							mEdi.NodeImage = (Bitmap)this.imageList.Images["Num"];
						}
						else {
							mEdi.NodeImage = (Bitmap)this.imageList.Images["String"];
						}
						((RalneVo.CadEditControl.v2.CadEditBox)mEdi).Value = mVar.stData;
					}
					// Only the enFunzVarO entries stay editable and get no description.
					if (m_nFunz != CAD_PIECEFUNZ.enFunzVarO) {
						((RalneVo.CadEditControl.v2.CadEditBox)mEdi).ReadOnly = true;

						if (!string.IsNullOrEmpty(mVar.stDescr)) {
							mEdi.Description = mVar.stDescr;
							bAltPanel = true;
						}
					}
					// A count of zero later hides the R tab.
					nVars++;    // almeno 1 var nel panel
				}
			}
			propR.ShowHelp = bAltPanel;
			propR.EndUpdate();
			// sNumErr starts at the number of tabs and loses one for each tab hidden. lActSelVar
			// defaults to the R tab (index 2).
			short sNumErr = 3;
			short lActSelVar = 2;
			if (m_nFunz == CAD_PIECEFUNZ.enFunzVarV
				|| m_nFunz == CAD_PIECEFUNZ.enFunzVarO
				|| !CommonSet.mViewActO) {
				this.tabVars.Tabs[0].Visible = false;
				sNumErr--;
			}
			if (m_nFunz == CAD_PIECEFUNZ.enFunzVarV
				|| m_nFunz == CAD_PIECEFUNZ.enFunzVarO
				|| !CommonSet.mViewActV) {
				this.tabVars.Tabs[1].Visible = false;
				sNumErr--;
			}
			// In the global modes only R is filled, so the whole tab strip is hidden and index 2
			// stays selected.
			if (m_nFunz == CAD_PIECEFUNZ.enFunzVarV
				|| m_nFunz == CAD_PIECEFUNZ.enFunzVarO) {
				this.tabVars.TabsVisible = false;
			}
			else if (m_nFunz == CAD_PIECEFUNZ.enFunzGeo || !CommonSet.mViewActR || nVars == 0) {
				this.tabVars.Tabs[2].Visible = false;
				sNumErr--;
				// When R is hidden, O is selected if it is shown, otherwise V.
				lActSelVar = (short)(CommonSet.mViewActO ? 0 : 1);
			}

			this.tabVars.SelectedTabIndex = lActSelVar;
			isLoad = true;

			// With no tab left the dialog closes at once and returns the default Cancel.
			if (sNumErr == 0) {
				this.Close();
			}
		}

		/// <summary>
		/// The lists are emptied on every close, whichever path triggered it.
		/// </summary>
		private void frmTBVar_FormClosing(object sender, FormClosingEventArgs e) {
			this.propO.Clear();
			this.propV.Clear();
			this.propR.Clear();
		}
 
		/// <summary>
		/// Must be called before the dialog is shown, because Load reads m_nFunz to decide what to
		/// build.
		/// </summary>
		public void SettaEdit(CAD_PIECEFUNZ nFunz, enEdiVariable ntipo, string szEdit, int lStart, int lLength) {
			// se == -1 ==> edit intero con dialog
			this.m_nFunz = nFunz;
			this.m_ntipo = ntipo;
			this.m_stEdit = szEdit;
			this.m_nStart = lStart;
			this.m_nLength = lLength;
		}

		private void prop_DoubleClick(object sender, EventArgs e) {
			cmdOk_Click(sender, e);
		}

		private void cmdOk_Click(object sender, EventArgs e) {
			if (!isLoad) return;

			RalneVo.CadEditControl.v2.Property p = null;
			// Takes the current entry from the list on the selected tab. Any index above 1 means
			// R.
			if (tabVars.SelectedTabIndex == 0) {
				p = propO.CurrentProperty;
			}
			else if (tabVars.SelectedTabIndex == 1) {
				p = propV.CurrentProperty;
			}
			else {
				p = propR.CurrentProperty;
			}

			// With no selection, or an entry without a tag, the dialog stays open.
			if (p == null || p.Tag == null || string.IsNullOrEmpty(p.Tag.ToString())) {
				return;
			}

			// UpdateStringEdit receives the tag and the current text, with start and length passed
			// by ref. Its return value replaces m_stEdit.
			m_stEdit = CommonSet.UpdateStringEdit(p.Tag.ToString(), m_stEdit, ref m_nStart, ref m_nLength);
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e) {
			// Closing here keeps the default Cancel result.
			if (!isLoad) return;
			this.Close();
		}

		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Components owned by the designer container are released only on an explicit dispose,
			// not during finalization.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTBVar));
			this.tabVars = new DevComponents.DotNetBar.TabControl();
			this.tabControlPanel1 = new DevComponents.DotNetBar.TabControlPanel();
			this.propO = new RalneVo.CadEditControl.v2.CadPropertyList();
			this.tabO = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel3 = new DevComponents.DotNetBar.TabControlPanel();
			this.propR = new RalneVo.CadEditControl.v2.CadPropertyList();
			this.tabR = new DevComponents.DotNetBar.TabItem(this.components);
			this.tabControlPanel2 = new DevComponents.DotNetBar.TabControlPanel();
			this.propV = new RalneVo.CadEditControl.v2.CadPropertyList();
			this.tabV = new DevComponents.DotNetBar.TabItem(this.components);
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.tabVars)).BeginInit();
			this.tabVars.SuspendLayout();
			this.tabControlPanel1.SuspendLayout();
			this.tabControlPanel3.SuspendLayout();
			this.tabControlPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabVars
			// 
			this.tabVars.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.tabVars.CanReorderTabs = false;
			this.tabVars.CloseButtonOnTabsAlwaysDisplayed = false;
			this.tabVars.Controls.Add(this.tabControlPanel1);
			this.tabVars.Controls.Add(this.tabControlPanel3);
			this.tabVars.Controls.Add(this.tabControlPanel2);
			this.tabVars.Location = new System.Drawing.Point(0, 0);
			this.tabVars.Name = "tabVars";
			this.tabVars.SelectedTabFont = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))));
			this.tabVars.SelectedTabIndex = 0;
			this.tabVars.Size = new System.Drawing.Size(339, 254);
			this.tabVars.Style = DevComponents.DotNetBar.eTabStripStyle.VS2005;
			this.tabVars.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.tabVars.TabIndex = 2;
			this.tabVars.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
			this.tabVars.Tabs.Add(this.tabO);
			this.tabVars.Tabs.Add(this.tabV);
			this.tabVars.Tabs.Add(this.tabR);
			this.tabVars.Text = "tabControl1";
			// 
			// tabControlPanel1
			// 
			this.tabControlPanel1.Controls.Add(this.propO);
			this.tabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel1.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel1.Name = "tabControlPanel1";
			this.tabControlPanel1.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel1.Size = new System.Drawing.Size(339, 229);
			this.tabControlPanel1.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(142)), ((System.Byte)(179)), ((System.Byte)(231)));
			this.tabControlPanel1.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(237)), ((System.Byte)(254)));
			this.tabControlPanel1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel1.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.tabControlPanel1.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
				| DevComponents.DotNetBar.eBorderSide.Right)));
			this.tabControlPanel1.Style.GradientAngle = -90;
			this.tabControlPanel1.TabIndex = 1;
			this.tabControlPanel1.TabItem = this.tabO;
			// 
			// propO
			// 
			this.propO.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propO.HelpHeight = 26;
			this.propO.Location = new System.Drawing.Point(1, 1);
			this.propO.MinimumSize = new System.Drawing.Size(0, 86);
			this.propO.Name = "propO";
			this.propO.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.propO.ShowColError = false;
			this.propO.ShowColNode = false;
			this.propO.ShowToolBar = false;
			this.propO.Size = new System.Drawing.Size(337, 227);
			this.propO.TabIndex = 0;
			// 
			// tabO
			// 
			this.tabO.AttachedControl = this.tabControlPanel1;
			this.tabO.Name = "tabO";
			this.tabO.Text = "O";
			// 
			// tabControlPanel3
			// 
			this.tabControlPanel3.Controls.Add(this.propR);
			this.tabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel3.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel3.Name = "tabControlPanel3";
			this.tabControlPanel3.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel3.Size = new System.Drawing.Size(339, 229);
			this.tabControlPanel3.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(142)), ((System.Byte)(179)), ((System.Byte)(231)));
			this.tabControlPanel3.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(237)), ((System.Byte)(254)));
			this.tabControlPanel3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel3.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.tabControlPanel3.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
				| DevComponents.DotNetBar.eBorderSide.Right)));
			this.tabControlPanel3.Style.GradientAngle = -90;
			this.tabControlPanel3.TabIndex = 3;
			this.tabControlPanel3.TabItem = this.tabR;
			// 
			// propR
			// 
			this.propR.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propR.HelpHeight = 26;
			this.propR.Location = new System.Drawing.Point(1, 1);
			this.propR.MinimumSize = new System.Drawing.Size(0, 86);
			this.propR.Name = "propR";
			this.propR.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.propR.ShowColError = false;
			this.propR.ShowColNode = false;
			this.propR.ShowToolBar = false;
			this.propR.Size = new System.Drawing.Size(337, 227);
			this.propR.TabIndex = 15;
			// 
			// tabR
			// 
			this.tabR.AttachedControl = this.tabControlPanel3;
			this.tabR.Name = "tabR";
			this.tabR.Text = "R";
			// 
			// tabControlPanel2
			// 
			this.tabControlPanel2.Controls.Add(this.propV);
			this.tabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControlPanel2.Location = new System.Drawing.Point(0, 0);
			this.tabControlPanel2.Name = "tabControlPanel2";
			this.tabControlPanel2.Padding = new System.Windows.Forms.Padding(1);
			this.tabControlPanel2.Size = new System.Drawing.Size(339, 229);
			this.tabControlPanel2.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((System.Byte)(142)), ((System.Byte)(179)), ((System.Byte)(231)));
			this.tabControlPanel2.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((System.Byte)(223)), ((System.Byte)(237)), ((System.Byte)(254)));
			this.tabControlPanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.tabControlPanel2.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(128)));
			this.tabControlPanel2.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Top) 
				| DevComponents.DotNetBar.eBorderSide.Right)));
			this.tabControlPanel2.Style.GradientAngle = -90;
			this.tabControlPanel2.TabIndex = 2;
			this.tabControlPanel2.TabItem = this.tabV;
			// 
			// propV
			// 
			this.propV.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propV.HelpHeight = 26;
			this.propV.Location = new System.Drawing.Point(1, 1);
			this.propV.MinimumSize = new System.Drawing.Size(0, 86);
			this.propV.Name = "propV";
			this.propV.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.propV.ShowColError = false;
			this.propV.ShowColNode = false;
			this.propV.ShowToolBar = false;
			this.propV.Size = new System.Drawing.Size(337, 227);
			this.propV.TabIndex = 0;
			// 
			// tabV
			// 
			this.tabV.AttachedControl = this.tabControlPanel2;
			this.tabV.Name = "tabV";
			this.tabV.Text = "V";
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
			this.cmdOk.Location = new System.Drawing.Point(134, 258);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(100, 23);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "Ok";
			this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
			this.cmdCancel.Location = new System.Drawing.Point(236, 258);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(100, 23);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Annulla";
			this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "Point");
			this.imageList.Images.SetKeyName(1, "Num");
			this.imageList.Images.SetKeyName(2, "String");
			// 
			// frmTBVar
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(339, 283);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.tabVars);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(280, 290);
			this.Name = "frmTBVar";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Spostamento testo";
			((System.ComponentModel.ISupportInitialize)(this.tabVars)).EndInit();
			this.tabVars.ResumeLayout(false);
			this.tabControlPanel1.ResumeLayout(false);
			this.tabControlPanel3.ResumeLayout(false);
			this.tabControlPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
