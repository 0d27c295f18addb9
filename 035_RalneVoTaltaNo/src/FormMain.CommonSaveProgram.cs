/*
 * Saves the current piece by choosing one of three routes: a plain compute of the piece, an export
 * through the configured export entry, or a run of the optimizer over the program file. The route
 * is fixed by two flags built from the settings, the optimizer command state, the piece type and a
 * key check; a size prompt and the export entry's own state can still move a request to the
 * compute route. Each route closes the progress window and reports its outcome to the command bar,
 * and the status set at the start is reset at the end.
 */
using DevComponents.DotNetBar;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Windows.Forms;
using RalneVo.CadDialogs.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDataWork.v2;
using Tao.Platform.Windows;
namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		private void CommonSaveProgram()
		{
			// Leaving here comes before the first status change, so there is nothing to undo.
			if (!CommonSet.mCadPiece.IsPiece || CommonSet.mDemoTest)
			{
				return;
			}
			bool flag = false;
			// flag selects the compute route; any one of these conditions rules out the optimizer.
			if (!CommonSet.mSaveOpti || !CommonSet.mClsOptimize.bIsCommand || CommonSet.mPrgTipo == CAD_PIECETYPE.CAD_NUMPIECE || CommonSet.mProtoProgram > 0)
			{
				flag = true;
			}
			bool flag2;
			// flag3 selects the export route. Because it needs the optimizer command to be
			// unavailable, flag is also true whenever flag3 starts true.
			if (!CommonSet.mClsOptimize.bIsCommand && CommonSet.mPrgTipo != CAD_PIECETYPE.CAD_NUMPIECE && CommonSet.mProtoProgram == 0 && CommonSet.mIdExportSave >= 0 && CommonSet.LeggiChiave(this, true, false, true))
			{
				flag2 = true;
			}
			else
			{
				flag2 = false;
			}
			bool flag3 = flag2;
			this.SetAllStatusFree(1, false);
			short num = 0;
			long num2 = 0L;
			string text = string.Empty;
			// The program length is divided by 1000 before it is compared with the threshold. For
			// example, a length of 250000 gives 250, which meets a threshold of 200, so the user
			// is asked. Answering No forces the compute route.
			if (CommonSet.mQueryForBig && ((!flag || flag3) && CommonSet.mDimForBig > 0) && CommonSet.m_lastPrgLength / 1000L >= CommonSet.mDimForBig && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1092, false), "dLFmbU8fZgjw2FesX".Substring(8, 3), MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
			{
				flag = true;
				flag3 = false;
			}
			if (flag && flag3)
			{
				// This entry exports at once, and clearing flag3 then lets the compute route run
				// afterwards as well.
				if (CommonSet.mArrExport[CommonSet.mIdExportSave].mOnExpTCN)
				{
					this.ExportProgram(false, "", true, (short)CommonSet.mIdExportSave, true, "");
					flag3 = false;
				}
				else
				{
					// The COM object is created only when it, or its instance, is missing.
					if (CommonSet.mArrExport[CommonSet.mIdExportSave]._comObject == null || CommonSet.mArrExport[CommonSet.mIdExportSave]._comObject.Instance == null)
					{
						CommonSet.mArrExport[CommonSet.mIdExportSave].CreateCom("dLFmbU8fZgjw2FesHWO11Vru".Substring(8, 5), true);
					}
					// If the export command is still unavailable, the user is warned and the save
					// falls back to the compute route.
					if (!CommonSet.mArrExport[CommonSet.mIdExportSave].bIsCommand)
					{
						CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(108, false) + "dLFmbU8fZgjw2FesXdqGJXD".Substring("dLFmbU8fZgjw2FesXdqGJXD".Length - 3) + CommonSet.LeggiMessaggio(116, false).Replace("dLFmbU8fZgjw2FesPuQ9FasdP".Substring("dLFmbU8fZgjw2FesPuQ9FasdP".Length - 4), CommonSet.mArrExport[CommonSet.mIdExportSave].stMenu), "dLFmbU8fZgjw2FesX".Substring(8, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
						flag3 = false;
					}
				}
			}
			bool isVerbose = false;
			bool isEvent = false;
			int num3 = 552;
			// Only the optimizer route reads the verbose setting and maps client events; it also
			// switches the progress text from 552 to 547.
			if (!flag && !flag3)
			{
				isVerbose = CommonSet.OptimizeIsVerbose;
				if (!isVerbose)
				{
					isEvent = CommonSet.mClsOptimize._comObject.MapEventFromClient();
				}
				num3 = 547;
			}
			// In verbose mode no progress window is shown.
			if (!isVerbose)
			{
				CommonSet.ProgresShow(base.Handle, false, CommonSet.m_stCommandCaption, CommonSet.LeggiMessaggio(num3, false), isEvent, false, true, isEvent ? CommonSet.TASK_CONTEXT.TASK_OPTIMIZE : CommonSet.TASK_CONTEXT.TASK_NONE, true);
			}
			this.SetAllStatusFree(1, false);
			CommonSet.StartTime();
			if (flag && !flag3)
			{
				this.cntCommand.ReportCommand(CommonSet.LeggiMessaggio(552, false), false, false, false);
				// The active side is cleared for the compute and is restored to mActualFace
				// afterwards, whether or not the compute fails.
				CommonSet.mCadPiece.ActiveSideEx(-1, 0);
				num2 = 6L;
				// Any nonzero result counts as a failure, which shows message 292 and refreshes
				// the info report.
				num = CommonSet.mCadPiece.Compute(num2, num2, CommonSet.mViewIfBuild ? string.Join("", "TkZlcNtgVG8lII".Split('W')) : string.Empty);
				CommonSet.StopTime();
				CommonSet.ProgresClose();
				this.cntCommand.ReportCommand((num == 0) ? "dLFmbU8fZgjw2FesX".Substring(8, 3) : "dLFmbU8fZgjw2FesaiPryC4m5".Substring("dLFmbU8fZgjw2FesaiPryC4m5".Length - 2), false, true, false);
				if (num != 0)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(292, false), "dLFmbU8fZgjw2FesX".Substring(8, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
					this.CntInfo_UpdateReport();
				}
				CommonSet.mCadPiece.ActiveSideEx(CommonSet.mActualFace, 0);
			}
			else if (flag3)
			{
				this.ExportProgram(false, "", true, (short)CommonSet.mIdExportSave, true, "");
				CommonSet.StopTime();
				CommonSet.ProgresClose();
			}
			else
			{
				string text3 = string.Empty;
				// The excluded list is passed to the optimizer, together with 1 or 0 taken from
				// mSaveMx.
				CommonSet.mCadPiece.GetPieceEsclude(out text3);
				this.cntCommand.ReportCommand(CommonSet.LeggiMessaggio(547, false), false, false, false);
				bool flag4 = false;
				// The optimizer fills in num as the error code, text as an extra message, and
				// flag4 to ask for a preview.
				CommonSet.OptimizePrg(CommonSet.m_PrgPathName, 0, (short)(CommonSet.mSaveMx ? 1 : 0), text3, ref num, ref text, ref flag4);
				CommonSet.StopTime();
				CommonSet.ProgresClose();
				this.cntCommand.ReportCommand((num == 0) ? "dLFmbU8fZgjw2FesaiPryC4m5".Substring("dLFmbU8fZgjw2FesaiPryC4m5".Length - 22, 7) : "dLFmbU8fZgjw2FesaiPryC4m5".Substring(0, 6), false, true, false);
				if (num != 0)
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(299, false), "dLFmbU8fZgjw2FesX".Substring(8, 3), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
					if (!string.IsNullOrEmpty(text))
					{
						CommonSet.MessageShow(this, text, "dLFmbU8fZgjw2FesaiPryC4m5".Substring(0, 14) + CommonSet.LeggiMessaggio(1615, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
						this.cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1615, false) + "dLFmbU8fZgjw2Fes2x3tQmIuj".Substring("dLFmbU8fZgjw2Fes2x3tQmIuj".Length - 4) + text, false, false, false);
					}
				}
				else if (!string.IsNullOrEmpty(text))
				{
					// On success, the extra message goes only to the command bar when a watcher
					// command is running and no preview was requested; otherwise it is shown in a
					// dialog.
					if (!CommonSet.mInWatcherCommand || flag4)
					{
						CommonSet.MessageShow(this, text, "dLFmbU8fZgjw2FesaiPryC4m5".Substring(0, 14) + CommonSet.LeggiMessaggio(1615, false), MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
					}
					else
					{
						this.cntCommand.ReportCommand(CommonSet.LeggiMessaggio(1615, false) + "dLFmbU8fZgjw2Fes2x3tQmIuj".Substring("dLFmbU8fZgjw2Fes2x3tQmIuj".Length - 4) + text, false, false, false);
					}
				}
				// The preview is modal, so disposal waits until it closes.
				if (flag4)
				{
					frmPreview frmPreview = new frmPreview
					{
						FromOptimize = true
					};
					frmPreview.ShowDialog(this);
					try
					{
						frmPreview.Dispose();
						frmPreview = null;
					}
					catch
					{
					}
				}
				// Events are removed only if they were mapped before the run.
				if (isEvent)
				{
					CommonSet.mClsOptimize._comObject.RemoveEventFromClient();
				}
			}
			// Resets the status set at the start; every route that gets past the first check
			// reaches this line.
			this.SetAllStatusFree(0, false);
		}
	}
}
