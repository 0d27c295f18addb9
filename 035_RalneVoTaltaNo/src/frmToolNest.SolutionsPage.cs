/*
 * Drives the sheet-browsing page for a nesting result. PartB_Load resets the page and its ten-slot
 * solution string arrays. InitializeB then either stores a new result as solution 0 or reopens the
 * current sheet. ActiveSolution converts the active solution with SolutionToTCNs and fills
 * treeSheet with one node per sheet. Selecting a node runs treeSheet_SelectedIndexChanged, which
 * loads that sheet's file into CommonSet.mAuxPiece, fills the placed counts in dataRect and
 * redraws pbxPreview. nIdSolution and nIdSheet are the shared cursors into this state, and -1
 * means nothing is active.
 */
#region Using directives

using enViewMode = RalneVo.CadPanelDraw.v2.enViewMode;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;

#endregion
#pragma warning disable 0219

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Form To Manage Solution
	/// </summary>
	public partial class frmToolNest : Form
	{
		#region PartB

		void PartB_Load()
		{
			Init_Panel();

			// Initialize Tree
			treeSheet.Nodes.Clear();
			// The left panel with the sheet tree is shown only in select mode.
			splitPartB.Panel1Collapsed = !this.bSelectMode;

			// Init Progress Bar
			progresStatus.Maximum = 100;
			progresStatus.Step = 1;
			progresStatus.Value = 0;
			lblStatus.Text = string.Empty;
			
			// Set Button
			btnOk.Visible = !this.bSelectMode;
			btnTCN.Visible = this.bSelectMode;

			// Initialize Local Fields
			arrSolution = new string[10];
			// Each array starts with ten empty slots, so the selection handler ignores any
			// solution whose arrTemp slot is still empty.
			for (short index = 0; index < 10; index++)
				arrSolution[index] = string.Empty;
			arrTemp = new string[10];
			for (short index = 0; index < 10; index++)
				arrTemp[index] = string.Empty;
			arrTempPlaced = new string[10];
			for (short index = 0; index < 10; index++)
				arrTempPlaced[index] = string.Empty;
			nIdSolution = -1;
			nIdMaxSolution = -1;

			// Update ToolBar
			UpdateToolBar();
		}

		void InitializeB(bool newSolution)
		{
			if (newSolution) 
			{
				// A new result discards the previous solutions and becomes the only one, at index
				// 0.
				LiberaSoluzioni(true);
				arrSolution[0] = _tmpResult;
				nIdSolution = 0;
				nIdMaxSolution = 0;
			}

			Init_Panel();
			if (newSolution)
				ActiveSolution();
			else 
			{
				short nOldIdxSheet = nIdSheet;
				// Resetting nIdSheet to -1 defeats the handler's same-sheet check, so the old
				// sheet is reloaded and redrawn.
				nIdSheet = -1;
				// If the index is unchanged, no change event fires, so the handler is called
				// directly.
				if (treeSheet.SelectedIndex != nOldIdxSheet)
					treeSheet.SelectedIndex = nOldIdxSheet;
				else
					treeSheet_SelectedIndexChanged(null, new EventArgs());
			}

			UpdateToolBar();
		}

		private void treeSheet_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.DesignMode || !treeSheet.Enabled || treeSheet.Nodes == null || treeSheet.Nodes.Count == 0)
				return;

			// Verifica di non essere in computing
			if (bRunCompute)
				return;

			// Verifica su solution
			if (nIdSolution < 0 || string.IsNullOrEmpty(arrTemp[nIdSolution]))
				return;

			// Verifica su Selected Node
			if (treeSheet.SelectedNode == null)
				return;

			// Verifica su Id
			int nIdxSheet = CadType.CastToInt(treeSheet.SelectedNode.Name, -1);
			// Node names hold the zero-based sheet index written by ActiveSolution, so any name
			// outside [0, nSheet) is ignored.
			if (nIdxSheet < 0 || nIdxSheet >= nSheet)
				return;
			if (nIdxSheet == nIdSheet)
				return;

			// Aggiorna Idx Sheet
			nIdSheet = (short)nIdxSheet;

			// Qui Aggiornamento Attivo Tcn & Draw
			if (this.bSelectMode)
			{
				// In select mode the arrTemp entry is a ';'-separated list with one temp file per
				// sheet. Otherwise it is a single file name.
				string[] arrSheetTempTcns = arrTemp[nIdSolution].Split(';');
				oneSheetTemp = CommonSet.mCadSystem.GetDirTmp() + "\\" + arrSheetTempTcns[nIdSheet];
			}
			else
				oneSheetTemp = CommonSet.mCadSystem.GetDirTmp() + "\\" + arrTemp[nIdSolution];

			// The placed entry is '|'-separated: item count, total area, then one placed count per
			// table tag. For example, "12|3.5|4|8" gives 12 items, area 3.5, and 4 and 8 placed
			// for tags 0 and 1. Tag 2 gets 0 because the entry is too short.
			string[] arrSheetTempPlaced = arrTempPlaced[nIdSolution].Split('|');
			oneSolutionItems = (short)CadType.CastToInt(arrSheetTempPlaced[0], 0, 0);
			oneSolutionArea = CadType.CastToDbl(arrSheetTempPlaced[1], 0.0, 0.0);

			// Imposta Modello di Default
			CommonSet.mAuxPiece.FileLoad(oneSheetTemp, "");
			lblStatus.Text = CommonSet.LeggiMessaggio(1874, false) + ": " + CommonSet.FormattaQuota(oneSolutionArea, -2, false) +
				" - " + CommonSet.LeggiMessaggio(1873, false) + ": " + oneSolutionItems.ToString() +
				(numRequered > 0 ? " / " + numRequered.ToString() : "");

			// Verifiche su Complete
			int nRequired = 0;
			for (int row = 0; row < dataRect.Rows.Count; row++)
			{
				nIdxSheet = CadType.CastToInt(dataRect.Rows[row].Tag, 0);
				if (arrSheetTempPlaced.Length > 2 + nIdxSheet)
					nIdxSheet = CadType.CastToInt(arrSheetTempPlaced[2 + nIdxSheet], 0);
				else
					nIdxSheet = 0;
				dataRect["clmPlaced", row].Value = nIdxSheet;

				// Verifica su Table
				nRequired = CadType.CastToInt(dataRect["clmRequired", row].Value, 0, 0);
				// A row turns red only when a positive required count is not yet reached. A
				// required count of zero always keeps the default colour.
				if (nRequired == 0 || (nRequired > 0 && nIdxSheet >= nRequired))
					dataRect["clmPlaced", row].Style.BackColor = dataRect.Columns["clmPlaced"].DefaultCellStyle.BackColor;
				else
					dataRect["clmPlaced", row].Style.BackColor = Color.Red;
			}

			// Draw Sheet
			CommonSet.SETPRGSET_SET prgSet = default(CommonSet.SETPRGSET_SET);
			CommonSet.ReadSectSpecPiece(false, ref prgSet);
			pbxPreview.ClosePezzo(ctrlDraw.MODE_DRAW.DRAW_NONE);
			CommonSet.mModelPrg[1].Initialize(true);
			pbxPreview.InitFromPiece(false, prgSet);
			pbxPreview.SetAngleRotorner(nSide, 0);
			pbxPreview.DrawPiece(reqInitDraw, true, true,
				CommonSet.mDrawPiece ? enViewMode.DRAW_FULL : enViewMode.WIREFRAME, true);
			// reqInitDraw is passed to the first draw only. Later sheet changes redraw without
			// re-initialising.
			reqInitDraw = false;
		}

		private bool ActiveSolution()
		{
			bool result = false;
			// While the tree is disabled, the selection handler returns at once, so the rebuild
			// below cannot trigger a load.
			treeSheet.Enabled = false;

			result = SolutionToTCNs(false);
			if (!result)
			{
				treeSheet.Nodes.Clear();
				return false;
			}

			// Add Tree
			int idx = 0;
			treeSheet.BeginUpdate();
			treeSheet.Nodes.Clear();
			for (idx = 0; idx < nSheet; idx++)
			{
				Node aNode = new Node();
				aNode.Name = idx.ToString();
				// The display text is 1-based, while Name keeps the 0-based index.
				aNode.Text = CommonSet.mNest_TcnPrefix + "_" + (idx + 1).ToString();
				treeSheet.Nodes.Add(aNode);
			}
			treeSheet.EndUpdate();

			treeSheet.Enabled = true;

			// The same reset-and-select pattern as InitializeB guarantees that sheet 0 is loaded
			// even when it is already selected.
			nIdSheet = -1;
			if (treeSheet.SelectedIndex != 0)
				treeSheet.SelectedIndex = 0;
			else
				treeSheet_SelectedIndexChanged(null, new EventArgs());

			return true;
		}

		#endregion
	}
}
