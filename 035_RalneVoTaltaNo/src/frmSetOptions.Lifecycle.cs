/*
 * Runs the options dialog from construction to close. The constructor copies right-to-left
 * settings from CommonSet, mirrors the layout flag onto the tab panels, subscribes the handlers
 * and makes Cancel the default DialogResult. Load localizes texts and tooltips and reads unit,
 * separator and access settings. It then locks or hides pages, fills the controls through
 * ImpostaAmbiente and ImpostaMatrix, and reopens the side page remembered in
 * CommonSet.mSetOptionsTab. OK writes the controls back through UpdateAmbiente and UpdateMatrix
 * and saves the selected tab name for the next opening. Closing empties the lists and restores the
 * message default state that Load switched off. isLoad is true only between the end of Load and
 * the start of closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmSetOptions : Form
	{
		#region Costruttore e form

		public frmSetOptions()
    	{
			// These are copied from CommonSet before InitializeComponent creates the child
			// controls.
			RightToLeft = CommonSet.mRightToLeft;
			RightToLeftLayout = CommonSet.mRightToLeftLayout;
			//
      		InitializeComponent();
			//
      		if (RightToLeftLayout)
      		{
	    		// The flag is set on each attached panel of tabControl1 and tabVars. The cast
	    		// needs every tab's AttachedControl to be a TabControlPanel and throws
	    		// InvalidCastException for any other control.
	    		foreach (TabItem item in tabControl1.Tabs)
        		{
					((TabControlPanel)item.AttachedControl).RightToLeftLayout = true;
				}
	    		foreach (TabItem item in tabVars.Tabs)
        		{
					((TabControlPanel)item.AttachedControl).RightToLeftLayout = true;
				}
			}
      		//
			// handler supplementari
			//
			Load += new System.EventHandler(FrmSetOptions_Load);
			// The help handler sets e.Cancel itself once the help file is found, so the handler
			// decides what happens.
			HelpButtonClicked += new System.ComponentModel.CancelEventHandler(FrmSetOptions_HelpButtonClicked);
			FormClosing += new FormClosingEventHandler(FrmSetOptions_FormClosing);
			cmdOk.Click += new System.EventHandler(CmdOk_Click);
			cmdCancel.Click += new System.EventHandler(CmdCancel_Click);
			//
			listTabs.ItemClick += new System.EventHandler(ListTabs_ItemClick);
			sideBar1.ItemClick += new System.EventHandler(SidePages_ItemClick);
			balloonTipFocus.BalloonDisplaying += new EventHandler(BalloonTipFocus_BalloonDisplaying);
			balloonTipHover.BalloonDisplaying += new EventHandler(BalloonTipHover_BalloonDisplaying);
			//
			cntFilterSpec.CheckedChanged += new EventHandler(CntFilterSpec_CheckedChanged);
			cntAddTypes.ValueChanged += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(CntAddTypes_ValueChanged);
			cntSetInch.CheckedChanged += new System.EventHandler(CntSetInch_CheckedChanged);
			//
			tabOle.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(TabOle_Browse);
			tabOle.ButtonClearClick += new System.ComponentModel.CancelEventHandler(TabOle_ButtonClearClick);
			tabOle.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(TabOle_Changed);
			//
			btnDown.Click += new EventHandler(BtnDown_Click);
			btnUp.Click += new EventHandler(BtnUp_Click);
			lstPalette.ItemClick += new System.EventHandler(LstPalette_ItemClick);
			//
			propPalette.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(PropPalette_Browse);
			propPalette.ButtonClearClick += new System.ComponentModel.CancelEventHandler(PropPalette_ButtonClearClick);
			propPalette.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(PropPalette_Changed);
			//
			btnImportDel.Click += new EventHandler(BtnImportDel_Click);
			btnImportTest.Click += new EventHandler(BtnImportTest_Click);
			btnImportDown.Click += new EventHandler(BtnImportDown_Click);
			btnImportUp.Click += new EventHandler(BtnImportUp_Click);
			lstImport.ItemClick += new System.EventHandler(LstImport_ItemClick);
			//
			listOneImport.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListOneImport_Browse);
			listOneImport.ButtonClearClick += new System.ComponentModel.CancelEventHandler(ListOneImport_ButtonClearClick);
			listOneImport.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListOneImport_Changed);
			//
			btnExportDel.Click += new EventHandler(BtnExportDel_Click);
			btnExportTest.Click += new EventHandler(BtnExportTest_Click);
			btnExportDown.Click += new EventHandler(BtnExportDown_Click);
			btnExportUp.Click += new EventHandler(BtnExportUp_Click);
			lstExport.ItemClick += new System.EventHandler(LstExport_ItemClick);
			//
			listOneExport.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListOneExport_Browse);
			listOneExport.ButtonClearClick += new System.ComponentModel.CancelEventHandler(ListOneExport_ButtonClearClick);
			listOneExport.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListOneExport_Changed);
			//
			propTabs.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(PropTabs_Changed);
			listOrder.ItemClick += new System.EventHandler(ListOrder_ItemClick);
			btnDownProps.Click += new EventHandler(BtnDownProps_Click);
			btnUpProps.Click += new EventHandler(BtnUpProps_Click);
			listProps.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListProps_Browse);
			listProps.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListProps_Changed);
			//
			listVars.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListVars_Browse);
			listVars.ButtonClearClick += new System.ComponentModel.CancelEventHandler(ListVars_ButtonClearClick);
			listVars.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListVars_Changed);
			listVarsV.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListVarsV_Browse);
			listVarsV.ButtonClearClick += new System.ComponentModel.CancelEventHandler(ListVarsV_ButtonClearClick);
			listVarsV.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListVarsV_Changed);
			//
			cntSectors.SelectedIndexChanged += new EventHandler(CntSectors_SelectedIndexChanged);
			btnCstAdd.Click += new EventHandler(BtnCstAdd_Click);
			btnCstDel.Click += new EventHandler(BtnCstDel_Click);
			btnCstDown.Click += new EventHandler(BtnCstDown_Click);
			btnCstUp.Click += new EventHandler(BtnCstUp_Click);
			btnCstTitle.Click += new EventHandler(BtnCstTitle_Click);
			btnCstIniMx.Click += new EventHandler(BtnCstIniMx_Click);
			lstSector.ItemClick += new System.EventHandler(LstSector_ItemClick);
			//
			listCstOne.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListCstOne_Browse);
			listCstOne.ButtonClearClick += new System.ComponentModel.CancelEventHandler(ListCstOne_ButtonClearClick);
			listCstOne.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListCstOne_Changed);
			cntWcust.CheckedChanged += new System.EventHandler(CntWcust_CheckedChanged);
			//
			lstFaces.ItemClick += new System.EventHandler(LstFaces_ItemClick);
			listOneFace.Browse += new RalneVo.CadEditControl.v2.PropertyBrowserHeader(ListOneFace_Browse);
			listOneFace.Changed += new RalneVo.CadEditControl.v2.PropertyValueChangedHeader(ListOneFace_Changed);
			//
			cntDIM_xy.Click += new System.EventHandler(CntDIM_xy_Click);
			cntSysFaces.SelectedIndexChanged += new System.EventHandler(CntSysFaces_SelectedIndexChanged);
			//
			this.DialogResult = DialogResult.Cancel;
			//
			isLoad = false;
    	}

		/// <summary>
		/// The order matters: texts are localized first so tooltip captions copy translated label
		/// texts. Restrictions come before the fill routines, and isLoad and IsChanged are set only
		/// after the controls are filled.
		/// </summary>
		private void FrmSetOptions_Load(object sender, System.EventArgs e)
    	{
			// Carica descrittori messaggi aggiuntivi
			CommonSet.ApplyMessagesToForm(this, true, false);
			// A demo or beta suffix is appended to the already localized caption.
			this.Text += CommonSet.TextDemoBeta(true);

			// Carica descrittori messaggi aggiuntivi (elenco path)
			for (int k = 0; k < cntPaths.Nodes.Count; k++)
			{
				// Each node's design-time Text is passed to LeggiMessaggio as a lookup key and
				// replaced with the result. The same is done for listPieceDef below.
				cntPaths.Nodes[k].Text = CommonSet.LeggiMessaggio(cntPaths.Nodes[k].Text, false);
			}

			for (int k = 0; k < listPieceDef.Nodes.Count; k++)
			{
				listPieceDef.Nodes[k].Text = CommonSet.LeggiMessaggio(listPieceDef.Nodes[k].Text, false);
			}

			CommonSet.ApplySuperTooltip(this, superTooltip1);
			this.ApplyBallonTip();

			// The side bar's own tooltips are turned off and both balloon providers are enabled.
			// Focus balloons appear when a control gets focus; hover balloons appear under the
			// mouse.
			sideBar1.ShowToolTips = false;
			balloonTipFocus.Enabled = true;
			balloonTipHover.Enabled = true;

			// Legge settings salvati
			nLivello = CommonSet.CurrentPasswordLevel;

			// mSettingInch 0 means millimetres. Then qEps = 0.001 and convFatt = 1. Any other
			// value gives qEps = 0.001 / 25.4 ≈ 0.0000394 and convFatt = 1 / 25.4 ≈ 0.03937, the
			// same tolerance expressed in inches.
			locSettingInch = CommonSet.mSettingInch;
			// Only '.' selects Dot; every other separator character maps to Comma.
			decSep = (CommonSet.mCharSep == '.') ? RalneVo.CadEditControl.v2.DecimalSeparator.Dot : RalneVo.CadEditControl.v2.DecimalSeparator.Comma;
			qEps = (CommonSet.mSettingInch == 0) ? 0.001 : 0.001 / 25.4;
			convFatt = (CommonSet.mSettingInch == 0) ? 1 : 1 / 25.4;

			//
			CommonSet.mCadLng.StateUseDefault(CommonSet.nIdMessCstaux, false);

			//
			if (CommonSet.mSettingConfig > 0)
				stab00.Image = imgAdded.Images[(CommonSet.bChangedIni) ? 9 : 8];

			// Disabilitazione per livelli di accesso troppo bassi
			if (bCanWrite && nLivello < 2)
			{
				// This applies when writing is allowed but the password level is below 2. The page
				// is looked up by the name held in btab00.Tag, so that Tag must be non-null and
				// match a tab name. The page is disabled rather than hidden, while btab01, btab05,
				// stab10 and stab20 are hidden.
				tabControl1.Tabs[btab00.Tag.ToString()].AttachedControl.Enabled = false;

				btab01.Visible = false;
				btab05.Visible = false;

				stab10.Visible = false;
				stab20.Visible = false;
			}

			if (CommonSet.bChangedIni)
			{
				// When CommonSet.bChangedIni is set, the unit switch and the listed controls are
				// disabled. The pages whose names sit in the Tags of btab11, btab14 and btab17 are
				// disabled too.
				cntSetInch.Enabled = false;

				chkLanlerioAdv.Enabled = false;
				cntLanlerioAdv.Enabled = false;
				cntTcnFormat.Enabled = false;

				tabControl1.Tabs[btab11.Tag.ToString()].AttachedControl.Enabled = false;
				tabControl1.Tabs[btab14.Tag.ToString()].AttachedControl.Enabled = false;
				tabControl1.Tabs[btab17.Tag.ToString()].AttachedControl.Enabled = false;
			}

			if (!CommonSet.mEnHighCad)
			{
				// Without mEnHighCad both labelPro and the btab22 item are hidden.
				labelPro.Visible = false;
				btab22.Visible = false;
			}
			//
			// Carica dati
			//
			ImpostaAmbiente();
			// Both fill routines run while isLoad is still false, ImpostaAmbiente first.
			ImpostaMatrix();

			// The sidebar opens at panel 0, item 0 unless a usable remembered tab is found. None
			// is used when bChangedIni is set.
			nRow = 0;
			nCol = 0;
			if (!CommonSet.bChangedIni && !string.IsNullOrEmpty(CommonSet.mSetOptionsTab) &&
				CommonSet.mSetOptionsTab.StartsWith(CommonSet.strTabSidePrefix))
			{
				// Substring(3) skips the first three characters, which strips the prefix only when
				// strTabSidePrefix is three long. For a name made of a three-character prefix plus
				// "12", aux is "12", giving nRow 1 and nCol 2. Any other remaining length leaves
				// both at 0, and a non-digit falls back to 0 through CastToInt.
				string aux = CommonSet.mSetOptionsTab.Substring(3);
				if (aux.Length == 2)
				{
					nRow = CadType.CastToInt(aux[0].ToString(), 0);
					nCol = CadType.CastToInt(aux[1].ToString(), 0);
				}
			}
			// Without write permission the dialog can still be browsed, but OK stays disabled.
			cmdOk.Enabled = bCanWrite;

			// cntConfig shows for a Prinefen account. It also shows when writing is allowed, a
			// works login exists and the account is custom.
			cntConfig.Visible = (CommonSet.IsAccountPrinefen(false)) ||
								(bCanWrite && !string.IsNullOrEmpty(CommonSet.mWorksLogin) && CommonSet.IsAccountCustom(false, true));
			// Cleared after filling, so the dialog always starts unchanged.
			IsChanged = false;
			isLoad = true;
			//
			sideBar1.ExpandedPanel = (SideBarPanelItem)sideBar1.Panels[nRow];
			// Starting at nCol, the loop steps to the next sub-item and wraps to 0 until it finds
			// a visible one. With four items and item 2 hidden, nCol 2 becomes 3. If item 3 were
			// hidden too, it would wrap to 0. RaiseClick then runs SidePages_ItemClick, subscribed
			// in the constructor, to show that page.
			while (!(((SideBarPanelItem)((SideBarPanelItem)sideBar1.ExpandedPanel)).SubItems[nCol]).Visible)
			{
				if (++nCol == ((SideBarPanelItem)((SideBarPanelItem)sideBar1.ExpandedPanel)).SubItems.Count)
					nCol = 0;
			}
			((SideBarPanelItem)((SideBarPanelItem)sideBar1.ExpandedPanel)).SubItems[nCol].RaiseClick();
			//
    	}

		/// <summary>
		/// isLoad goes false before the controls are emptied. The content of the item lists and
		/// property controls is cleared. Disposing superTooltip1 and calling StateUseDefault with
		/// true undo what Load set up. This runs on both OK and Cancel.
		/// </summary>
		private void FrmSetOptions_FormClosing(object sender, FormClosingEventArgs e)
    	{
			isLoad = false;
			//
			tabOle.Clear();
			lstPalette.Items.Clear();
			propPalette.Clear();
			listTabs.Items.Clear();
			propTabs.Clear();
			//
			listVars.Clear();
			listVarsV.Clear();
			listProps.Clear();
			listOrder.Items.Clear();
			lstFaces.Items.Clear();
			listOneFace.Clear();
			lstSector.Items.Clear();
			listCstOne.Clear();
			lstImport.Items.Clear();
			listOneImport.Clear();
			lstExport.Items.Clear();
			listOneExport.Clear();

			superTooltip1.Dispose();

			CommonSet.mCadLng.StateUseDefault(CommonSet.nIdMessCstaux, true);
    	}

		/// <summary>
		/// IsChanged is cleared first. UpdateAmbiente and UpdateMatrix then write the controls
		/// back, and the selected tab name is saved for the next Load. DialogResult is set to OK
		/// before Close so the caller reads OK.
		/// </summary>
		private void CmdOk_Click(object sender, System.EventArgs e)
		{
			IsChanged = false;
			//
			UpdateAmbiente();
			UpdateMatrix();
			//
			CommonSet.mSetOptionsTab = tabControl1.SelectedTab.Name;
			//
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void CmdCancel_Click(object sender, System.EventArgs e)
		{
			// DialogResult is not touched here, so it keeps the Cancel set in the constructor.
			this.Close();
		}

		private void FrmSetOptions_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With no help file the method returns before setting e.Cancel. WinForms then carries
			// on with its default help-button handling.
			if (!File.Exists(CommonSet.sz_LanleRioAdHelp))
				return;

			// Topic id comes from the form Tag, and a numeric tooltip on the selected tab overrides
			// it; a non-numeric Tag gives 0, which shows no help.
			int nHelpTag = (this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString())) ? CadType.CastToInt(this.Tag.ToString(), 0) : 0;
			if (!string.IsNullOrEmpty(tabControl1.SelectedTab.Tooltip))
				nHelpTag = CadType.CastToInt(tabControl1.SelectedTab.Tooltip, nHelpTag);
			if (nHelpTag > 0)
			{
				// The resolved file and topic are traced only when CommonSet.mDebugTrace is set.
				Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioAdHelp + "->" + nHelpTag.ToString(), "Help");
				try
				{
					// Any exception from ShowHelp is swallowed, so a failing help viewer never
					// breaks the dialog.
					Help.ShowHelp(this, CommonSet.sz_LanleRioAdHelp, HelpNavigator.TopicId, nHelpTag.ToString());
				}
				catch { }
			}
			//
			e.Cancel = true;
		}

		/// <summary>
		/// Each balloon caption is copied from the localized text of a label or of the control
		/// itself, which is why Load calls this after ApplyMessagesToForm. Every body text comes
		/// from LeggiMessaggio, and some join two messages with a line break.
		/// </summary>
		private void ApplyBallonTip()
    	{
			balloonTipFocus.SetBalloonCaption(cntAddTypes, lblAddTypes.Text);
			balloonTipFocus.SetBalloonText(cntAddTypes, CommonSet.LeggiMessaggio(1751, false) + "\n" + CommonSet.LeggiMessaggio(1799, false));

            balloonTipFocus.SetBalloonCaption(cntEpsMult, lblEpsMult.Text);
			balloonTipFocus.SetBalloonText(cntEpsMult, CommonSet.LeggiMessaggio(1752, false));

            balloonTipFocus.SetBalloonCaption(cntDecMM, lblDecMM.Text);
			balloonTipFocus.SetBalloonText(cntDecMM, CommonSet.LeggiMessaggio(1753, false));

            balloonTipFocus.SetBalloonCaption(cntDecINCH, lblDecINCH.Text);
			balloonTipFocus.SetBalloonText(cntDecINCH, CommonSet.LeggiMessaggio(1754, false));

            balloonTipFocus.SetBalloonCaption(cntSysQuad, lblSysQuad.Text);
			balloonTipFocus.SetBalloonText(cntSysQuad, CommonSet.LeggiMessaggio(1755, false));

			// The two cntRed3d fields take their captions from the option buttons opzRed3d0 and
			// opzRed3d1, not from a label.
			balloonTipFocus.SetBalloonCaption(cntRed3dL, opzRed3d0.Text);
			balloonTipFocus.SetBalloonText(cntRed3dL, CommonSet.LeggiMessaggio(1756, false));

			balloonTipFocus.SetBalloonCaption(cntRed3dE, opzRed3d1.Text);
			balloonTipFocus.SetBalloonText(cntRed3dE, CommonSet.LeggiMessaggio(1757, false));

			balloonTipFocus.SetBalloonCaption(cntMXcol, lblMXcol.Text);
			balloonTipFocus.SetBalloonText(cntMXcol, CommonSet.LeggiMessaggio(1758, false));


			// From here on most tips go to balloonTipHover and appear on mouse hover. cntConfig
			// and cntAlone still use the focus provider.
			balloonTipHover.SetBalloonCaption(cntSetInch, cntSetInch.Text);
			balloonTipHover.SetBalloonText(cntSetInch, CommonSet.LeggiMessaggio(1800, false));

			balloonTipHover.SetBalloonCaption(cntDebug, cntDebug.Text);
			balloonTipHover.SetBalloonText(cntDebug, CommonSet.LeggiMessaggio(1808, false));

			balloonTipFocus.SetBalloonCaption(cntConfig, cntConfig.Text);
			balloonTipFocus.SetBalloonText(cntConfig, CommonSet.LeggiMessaggio(1826, false) + "\n" + CommonSet.LeggiMessaggio(1799, false));

			balloonTipFocus.SetBalloonCaption(cntAlone, cntAlone.Text);
			balloonTipFocus.SetBalloonText(cntAlone, CommonSet.LeggiMessaggio(1827, false));

			balloonTipHover.SetBalloonCaption(cntEditSub, cntEditSub.Text);
			balloonTipHover.SetBalloonText(cntEditSub, CommonSet.LeggiMessaggio(1801, false));

			balloonTipHover.SetBalloonCaption(cntHookSector, cntHookSector.Text);
			balloonTipHover.SetBalloonText(cntHookSector, CommonSet.LeggiMessaggio(1810, false));

			balloonTipHover.SetBalloonCaption(cntFilterSpec, cntFilterSpec.Text);
			balloonTipHover.SetBalloonText(cntFilterSpec, CommonSet.LeggiMessaggio(1811, false));

			balloonTipHover.SetBalloonCaption(cntMarker, cntMarker.Text);
			balloonTipHover.SetBalloonText(cntMarker, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntSnapSide, cntSnapSide.Text);
			balloonTipHover.SetBalloonText(cntSnapSide, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntCharSep, cntCharSep.Text);
			balloonTipHover.SetBalloonText(cntCharSep, CommonSet.LeggiMessaggio(1812, false));

			balloonTipHover.SetBalloonCaption(cntZdirIn, cntZdirIn.Text);
			balloonTipHover.SetBalloonText(cntZdirIn, CommonSet.LeggiMessaggio(1803, false));

			balloonTipHover.SetBalloonCaption(cntPlXz, cntPlXz.Text);
			balloonTipHover.SetBalloonText(cntPlXz, CommonSet.LeggiMessaggio(1804, false));

			balloonTipHover.SetBalloonCaption(cntFunz, cntFunz.Text);
			balloonTipHover.SetBalloonText(cntFunz, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntFunzCust, cntFunzCust.Text);
			balloonTipHover.SetBalloonText(cntFunzCust, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntSecModel, cntSecModel.Text);
			balloonTipHover.SetBalloonText(cntSecModel, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntGeoModel, cntGeoModel.Text);
			balloonTipHover.SetBalloonText(cntGeoModel, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntF0_sides, cntF0_sides.Text);
			balloonTipHover.SetBalloonText(cntF0_sides, CommonSet.LeggiMessaggio(1806, false));

			balloonTipHover.SetBalloonCaption(cntF0_fieldF, cntF0_fieldF.Text);
			balloonTipHover.SetBalloonText(cntF0_fieldF, CommonSet.LeggiMessaggio(1807, false));

			balloonTipHover.SetBalloonCaption(cntF0_auto, cntF0_auto.Text);
			balloonTipHover.SetBalloonText(cntF0_auto, CommonSet.LeggiMessaggio(1813, false) + "\n" + CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntF0_prgauto, cntF0_prgauto.Text);
			balloonTipHover.SetBalloonText(cntF0_prgauto, CommonSet.LeggiMessaggio(1814, false) + "\n" + CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnGlyph, cntEnGlyph.Text);
			balloonTipHover.SetBalloonText(cntEnGlyph, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnGlyphCst, cntEnGlyphCst.Text);
			balloonTipHover.SetBalloonText(cntEnGlyphCst, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnEmpty, cntEnEmpty.Text);
			balloonTipHover.SetBalloonText(cntEnEmpty, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnTrim, cntEnTrim.Text);
			balloonTipHover.SetBalloonText(cntEnTrim, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnBuild, cntEnBuild.Text);
			balloonTipHover.SetBalloonText(cntEnBuild, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnTlav, cntEnTlav.Text);
			balloonTipHover.SetBalloonText(cntEnTlav, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnSpline, cntEnSpline.Text);
			balloonTipHover.SetBalloonText(cntEnSpline, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntEnPlotter, cntEnPlotter.Text);
			balloonTipHover.SetBalloonText(cntEnPlotter, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntWcust, cntWcust.Text);
			balloonTipHover.SetBalloonText(cntWcust, CommonSet.LeggiMessaggio(1815, false));

			balloonTipHover.SetBalloonCaption(cntWsintax, cntWsintax.Text);
			balloonTipHover.SetBalloonText(cntWsintax, CommonSet.LeggiMessaggio(1816, false));

			balloonTipHover.SetBalloonCaption(cntSUB_mcr, cntSUB_mcr.Text);
			balloonTipHover.SetBalloonText(cntSUB_mcr, CommonSet.LeggiMessaggio(1817, false));

			balloonTipHover.SetBalloonCaption(cntSUB_cmp, cntSUB_cmp.Text);
			balloonTipHover.SetBalloonText(cntSUB_cmp, CommonSet.LeggiMessaggio(1818, false));

			balloonTipHover.SetBalloonCaption(cntSUB_xyz, cntSUB_xyz.Text);
			balloonTipHover.SetBalloonText(cntSUB_xyz, CommonSet.LeggiMessaggio(1819, false));

			balloonTipHover.SetBalloonCaption(cntSUB_varr, cntSUB_varr.Text);
			balloonTipHover.SetBalloonText(cntSUB_varr, CommonSet.LeggiMessaggio(1820, false));

			balloonTipHover.SetBalloonCaption(cntSUB_apply, cntSUB_apply.Text);
			balloonTipHover.SetBalloonText(cntSUB_apply, CommonSet.LeggiMessaggio(1768, false));

			balloonTipHover.SetBalloonCaption(cntCRF_corner, cntCRF_corner.Text);
			balloonTipHover.SetBalloonText(cntCRF_corner, CommonSet.LeggiMessaggio(1821, false));

			balloonTipHover.SetBalloonCaption(cntCRF_side, cntCRF_side.Text);
			balloonTipHover.SetBalloonText(cntCRF_side, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntDIM_xy, cntDIM_xy.Text);
			balloonTipHover.SetBalloonText(cntDIM_xy, CommonSet.LeggiMessaggio(1822, false));

			balloonTipHover.SetBalloonCaption(cntGEO_curva, cntGEO_curva.Text);
			balloonTipHover.SetBalloonText(cntGEO_curva, CommonSet.LeggiMessaggio(1799, false));

			balloonTipHover.SetBalloonCaption(cntMXz, cntMXz.Text);
			balloonTipHover.SetBalloonText(cntMXz, CommonSet.LeggiMessaggio(1823, false));

			balloonTipHover.SetBalloonCaption(cntMXtec, cntMXtec.Text);
			balloonTipHover.SetBalloonText(cntMXtec, CommonSet.LeggiMessaggio(1824, false));
    	}
		#endregion
  	}
}
