// FormMain.MenuItemClick, the program's command dispatcher: every ribbon, quick access and status
// bar item (MenuMain_ItemClick, StatusBar_ItemClick), the context menus, drag and drop and the
// watcher's command files (ExecuteWatcherFile) hand it a key (the item's name, see
// FormMain.Layout.cs), and it runs the FormMain method that serves that command. The key is kept
// in CommonSet.m_KeyTool and the item's text in CommonSet.m_stCommandCaption while the command
// runs, as the tool methods read them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
	public partial class FormMain
	{
		/// <summary>Drawing commands: ribbon key -> key of InsertDraw (the work it inserts).</summary>
		private static readonly Dictionary<string, string> drawKeys = new Dictionary<string, string>
		{
			{ "idDrawPoint", "TECNO" }, { "idInsertTecno", "TECNO" }, { "idDrawLine", "LINE" }, { "idDrawPoliLine", "PLINE" },
			{ "idDrawArc", "ARC" }, { "idDrawArc3p", "ARC3P" }, { "idDrawArcR", "ARCR" }, { "idDrawCircle", "CIRCLE" },
			{ "idDrawCircle2p", "CIRCLE" }, { "idDrawCircle3p", "CIRCLE3P" }, { "idDrawEllipse", "OVAL" }, { "idDrawEllArc", "OVALP" },
			{ "idDrawEll3p", "OVAL3P" }, { "idDrawRect", "RET2" }, { "idDrawRectCp", "RETINC" }, { "idDrawRect3p", "RET3P" },
			{ "idDrawElica", "ELICA" }, { "idDrawSpirale", "ELICA2" }, { "idDrawPoli", "BITEXT" }, { "idDrawStar", "BITINT" },
		};

		/// <summary>Runs the command of an item. nameKey empty: the key is the name of sender.</summary>
		internal void MenuItemClick(ITEM_FROM nFrom, object sender, string nameKey)
		{
			if (string.IsNullOrEmpty(nameKey))
				nameKey = (sender as BaseItem)?.Name ?? (sender as ToolStripItem)?.Name ?? string.Empty;
			if (string.IsNullOrEmpty(nameKey))
				return;
			if (sender is BaseItem item)
				CommonSet.m_stCommandCaption = CommonSet.PulisciMessaggio(!string.IsNullOrEmpty(item.Text) ? item.Text : item.Tooltip);
			else if (string.IsNullOrEmpty(CommonSet.m_stCommandCaption))
				CommonSet.m_stCommandCaption = nameKey;
			CommonSet.m_KeyTool = nameKey;
			try
			{
				// a quick access item runs the command of the ribbon item of the same name
				if (!RunCommand(nameKey, sender) && nameKey.StartsWith("qid"))
					RunCommand("id" + nameKey.Substring(3), sender);
			}
			finally
			{
				CommonSet.m_KeyTool = string.Empty;
				CommonSet.m_stCommandCaption = string.Empty;
			}
		}

		/// <summary>The key's command; false when no command has that key.</summary>
		private bool RunCommand(string key, object sender)
		{
			bool bCancel = false;
			string stDraw;
			// view commands are MenuItemView's cases
			if (key.StartsWith("RibbonBtn") || key.StartsWith("StdGlobal"))
				return MenuItemView(key, false) || true;
			if (drawKeys.TryGetValue(key, out stDraw))
			{
				InsertDraw(stDraw);
				return true;
			}
			// a work of the palette ("w" + its code)
			if (key.Length > 1 && key[0] == 'w' && int.TryParse(key.Substring(1), out int nCode))
			{
				InsertLav((short)nCode, CommonSet.m_stCommandCaption, string.Empty, false);
				return true;
			}
			if (key.StartsWith("idField"))
				return ApplyProp(tacStock.NamePropEx + key.Substring("idField".Length), false) || true;
			if (key.StartsWith("idFileExp") && int.TryParse(key.Substring("idFileExp".Length), out int nExport))
				return ExportProgram(true, "", false, (short)(nExport - 1), true, "") || true;
			if (key.StartsWith(nameRemove) && int.TryParse(key.Substring(nameRemove.Length), out int nMru))
			{
				string stPath = CommonSet.mListMRU?[nMru - 1];
				if (string.IsNullOrEmpty(stPath))
					return true;
				if ((sender as ToolStripItem)?.Name == nameC || (sender as ToolStripItem)?.Name == nameB)
				{
					Clipboard.SetText((sender as ToolStripItem).Name == nameB ? Path.GetDirectoryName(stPath) : stPath);
					return true;
				}
				CommonSet.mDragDropMRU = stPath;
				CommonSet.mDragDropConv = -1;
				return RunCommand("MAIN_FILE_MRU_CHANGE", sender);
			}
			if (key.StartsWith("idNestMRU") && int.TryParse(key.Substring("idNestMRU".Length), out int nNest))
			{
				string stPath = CommonSet.mNestingMRU?[nNest - 1];
				if (!string.IsNullOrEmpty(stPath))
					OpenNesting(true, stPath);
				return true;
			}
			if (key == "MAIN_FILE_MRU_CHANGE" || key == CommonSet.DRAG_FILE_DROP_OPEN)
			{
				// the file (and its converter, -1 none) of drag and drop, the recent list or the watcher
				OpenProgram(true, CommonSet.mDragDropMRU, (short)CommonSet.mDragDropConv);
				return true;
			}
			switch (key)
			{
				// file
				case "idFileNew": NewDialog(false); break;
				case "idFileNewp": NewDialog(true); break;
				case "idFileOpen":
					string stFile = string.Empty;
					OpenPrgDialog(true, false, false, ref stFile);
					break;
				case "idFileOpenMulti": OpenMulti(true); break;
				case "idFileSave": SaveProgram(true); break;
				case "idFileSaveAs": SaveProgram(true, true, true); break;
				case "idFileClose": CloseProgram(true); break;
				case "idFileExit": CloseApplication(true); break;
				case "idFileOpti": OptimizeProgram(true); break;
				case "idFileOptiMulti": OptiMulti(true); break;
				case "idFilePrint":
				case "idFilePrintGr": PrintProgram(0); break;
				case "idFilePrintTx": PrintProgram(1); break;
				case "idFilePageSetup": PageSetup(true); break;
				case "idFilePrintLabel": LabelProgram(true); break;
				// edit
				case "idEditUndo": UndoWorkProgram(false); break;
				case "idEditRedo": UndoWorkProgram(true); break;
				case "idEditCut": CutWork(true, true); break;
				case "idEditCopy": CopyWork(); break;
				case "idEditPaste": PasteWork(false, false); break;
				case "idEditDel": CutWork(false, true); break;
				case "idEditDelAll": CutAllWorks(false); break;
				case "idEditSel":
				case "idEditSelAll": SelectWork(true); break;
				case "idEditUnselAll": SelectWork(false); break;
				case "idEditGroup": GroupWork(); break;
				case "idEditFind":
				case "idEditRepVar":
				case "idEditRepParam": FindReplaceWork(); break;
				case "idInsertTurn": ToolPieceTurn(); break;
				case "idIfElseIf":
				case "idIfElse":
				case "idIfEnd":
				case "idForEnd": ToolBlocchi(); break;
				// moving along the works: the codes of CntWork_ActualLine
				case "idWorkFirst": CntWork_ActualLine(0); break;
				case "idWorkPrev": CntWork_ActualLine(-1); break;
				case "idWorkNext": CntWork_ActualLine(1); break;
				case "idWorkLast": CntWork_ActualLine(10); break;
				case "idWorkIniPr": CntWork_ActualLine(-2); break;
				case "idWorkEndPr": CntWork_ActualLine(2); break;
				// tools on the selected works (ToolPiece reads the command from m_KeyTool)
				case "idToolMove": ToolOnPiece(CommonSet.CMD_MOVE, false); break;
				case "idToolRotate": ToolOnPiece(CommonSet.CMD_ROTATE, false); break;
				case "idToolMirX": ToolOnPiece(CommonSet.CMD_MIRROR, false); break;
				case "idToolMirY": ToolOnPiece(CommonSet.CMD_MIRRY, false); break;
				case "idToolMirXY": ToolOnPiece(CommonSet.CMD_MIRROT, false); break;
				case "idToolMirGen": ToolOnPiece(CommonSet.CMD_MIRRYW, false); break;
				case "idToolSerie": ToolOnPiece(CommonSet.CMD_REP, false); break;
				case "idToolSeriePr": ToolOnPiece(CommonSet.CMD_REPWK, false); break;
				case "idToolCentraX": ToolOnPiece(CommonSet.CMD_ALLX, true); break;
				case "idToolCentraY": ToolOnPiece(CommonSet.CMD_ALLY, true); break;
				case "idToolCentraXY": ToolOnPiece(CommonSet.CMD_ALLXY, true); break;
				case "idToolExplode":
				case "idToolPrExplode": ToolExplode(false); break;
				case "idToolPrIn":
				case "idToolPrOut": ToolProfilesInOut(); break;
				case "idToolPrLink":
				case "idToolPrLinkt":
				case "idToolPrConnect": ToolProfilesLink(); break;
				case "idToolPrClose":
				case "idToolPrBreak":
				case "idToolPrInvert":
				case "idToolPrStretch":
				case "idToolPrPull":
				case "idToolPrMin":
				case "idToolPrMax":
				case "idToolFillet":
				case "idToolSmusso":
				case "idToolCorner":
				case "idToolChange":
				case "idToolExtend":
				case "idToolLineZ":
				case "idToolSetup":
				case "idToolSetupM":
				case "idToolSetupMove":
				case "idToolTraccia": ToolProfiles(); break;
				// building from geometry
				case "idBuildText": ToolProfilesText(); break;
				case "idBuildFont": ToolProfilesFont(); break;
				case "idBuildNest":
				case "idBuildNestDir": ToolProfilesNest(); break;
				case "idBuildEmpty": ToolProfilesEmpty(); break;
				case "idBuildModel": ToolModelFromGeo(); break;
				case "idBuildSurface": ToolSurfaceFromGeo(); break;
				case "idBuildFace": ToolSideFromGeo(); break;
				case "idBuildRf":
				case "idBuildAtt":
				case "idBuildDeltaZ":
				case "idBuildReplay":
				case "idBuildTrim":
				case "idBuildBuild":
				case "idBuildSpline":
				case "idBuildElicaZ":
				case "idBuildBreak":
				case "idBuildPlane": ToolProfiles(); break;
				case "idMisuraL":
				case "idMisuraA":
				case "idMisuraV":
				case "idMisuraXYZ":
				case "idMisuraX":
				case "idMisuraY":
				case "idMisuraZ": ToolMisura(); break;
				case "idQuotaX":
				case "idQuotaY":
				case "idQuotaXY":
				case "idQuotaD": ToolQuota(); break;
				// view
				case "idViewIn": cntDraw.locPanel.ZoomIn(); break;
				case "idViewOut": cntDraw.locPanel.ZoomOut(); break;
				case "idViewClose": cntDraw.locPanel.ZoomAll(); break;
				case "idViewFaceXY": cntDraw.MenuItemClick("mnuCadFront", CommonSet.m_stCommandCaption); break;
				case "idViewXY1":
				case "idViewXY2":
				case "idViewXY3":
				case "idViewXY4":
				case "idViewXY5":
				case "idViewXY6": cntDraw.MenuItemClick("mnuCadFace" + key.Substring(8), CommonSet.m_stCommandCaption); break;
				// nesting
				case "idNestActive":
					if (!CommonSet.mViewNesting) AttivaNesting(true);
					else CloseNesting(true);
					break;
				case "idNestNew": NewNesting(true); break;
				case "idNestOpen": OpenNesting(true); break;
				case "MAIN_S_NEST_OPEN": OpenNesting(true, CommonSet.mDragDropMRU); break;
				case "idNestSave": SaveNesting(true, false); break;
				case "idNestSaveAs": SaveNesting(true, true); break;
				case "idNestSaveEx": SaveNesting(true, false, true); break;
				case "idNestFileProto": OpenNestingProto(); break;
				case "idNestSet": NestingConfig(false); break;
				case "idNestStart": ComputeNesting(false); break;
				case "idNestRestart": ComputeNesting(true); break;
				case "idNestFirst": RecoverNesting(true, -2); break;
				case "idNestPrev": RecoverNesting(true, -1); break;
				case "idNestNext": RecoverNesting(true, 1); break;
				case "idNestLast": RecoverNesting(true, 2); break;
				case "idNestTCN": SaveNestingTCN(); break;
				case "idNestWSC": SaveNestingWSC(true, false); break;
				case "idNestCRM": SaveReportCRM(true, false); break;
				case "idNestReport": SaveNestingReport(); break;
				case "idNestResidual": SaveResidualTCN(true); break;
				case "idNestGarbage": RemoveNestingResult(true, false); break;
				case "idNestPrintOne": PrintNestingLabel(false); break;
				case "idNestPrintSheet": PrintNestingLabel(true); break;
				case "idNestRct": CommonSet.bNest_HtoLow = !CommonSet.bNest_HtoLow; StateMenuItems(false); break;
				case "idNestIsle": CommonSet.bNest_TSisle = !CommonSet.bNest_TSisle; StateMenuItems(false); break;
				case "idNestIslem": CommonSet.bNest_TSislemul = !CommonSet.bNest_TSislemul; StateMenuItems(false); break;
				case "idNestIslep": CommonSet.bNest_TSislepre = !CommonSet.bNest_TSislepre; StateMenuItems(false); break;
				case "idNestPair": CommonSet.bNest_AutoCluster = !CommonSet.bNest_AutoCluster; StateMenuItems(false); break;
				case "idNestGrid": CommonSet.bNest_AutoGrid = !CommonSet.bNest_AutoGrid; StateMenuItems(false); break;
				case "idNestExtra": CommonSet.bNest_ExtraFiller = !CommonSet.bNest_ExtraFiller; StateMenuItems(false); break;
				case "idNestOrdNone": NestOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_NONE); break;
				case "idNestOrdDir": NestOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_DEF); break;
				case "idNestOrdGreek": NestOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK); break;
				case "idNestOrdOuter": NestOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_OUTSIDE); break;
				case "idNestOrdInner": NestOrder(ClassSquare.TYPE_ORDER_NEST.ORDER_INSIDE); break;
				// settings
				case "idSetCustom": EditOptions(); break;
				case "idSetCnf": EditCustom(false); break;
				case "idSetTecno":
				case "idTecno": EditTecno(string.Empty); break;
				case "idSetMac": EditMacros(false, false); break;
				case "idSetFnz": EditFunz(false); break;
				case "idSetGlb": EditGlobal(false); break;
				case "idSetLic": EditLicense(); break;
				case "idSetAccount": EditAccount(); break;
				case "idSetDemo": EditDemo(); break;
				case "idSetSubs": EditLogin(CommonSet.LOGIN_MODE.LOGIN_LANLERIO); break;
				case "idSetExcl":
					CommonSet.m_KeyTool = "_FILTROESCLUSIONI";
					EditFilter();
					break;
				case "idSetLayers":
					CommonSet.m_KeyTool = "_FILTROCODICI";
					EditFilter();
					break;
				case "idSetSpec":
					CommonSet.m_KeyTool = "_FILTROCONFIGURAZIONI";
					EditFilter();
					break;
				case "idSetAssist":
					using (frmAssistent dlg = new frmAssistent())
						dlg.ShowDialog(this);
					break;
				// help
				case "idHelp": ShowHelpFile(CommonSet.sz_LanleRioHelp); break;
				case "idHelpNesting": ShowHelpFile(CommonSet.sz_LanleRioNtHelp); break;
				case "idHelpModella": ShowHelpFile(CommonSet.sz_LanleRioMdHelp); break;
				// status bar
				case "qidInsert":
					CommonSet.mInsertMode = (short)(CommonSet.mInsertMode == 1 ? 0 : 1);
					StateMenuItems(false);
					break;
				default:
					bCancel = true;
					break;
			}
			return !bCancel;
		}

		/// <summary>A tool on the selected works: ToolPiece with the command key it expects.</summary>
		private void ToolOnPiece(string cmdKey, bool bAlign)
		{
			CommonSet.m_KeyTool = cmdKey;
			ToolPiece(bAlign);
		}

		private void NestOrder(ClassSquare.TYPE_ORDER_NEST order)
		{
			CommonSet.bNest_OrderType = order;
			StateMenuItems(false);
		}

		/// <summary>Opens a help file of the program (the configured .chm), when it is there.</summary>
		private void ShowHelpFile(string stHelp)
		{
			if (string.IsNullOrEmpty(stHelp) || !File.Exists(stHelp))
			{
				cntCommand.ReportCommand(CommonSet.m_stCommandCaption + ": " + stHelp, false, true, false);
				return;
			}
			Help.ShowHelp(this, stHelp);
		}
	}
}
