using System;
using System.Collections.Generic;
using System.Globalization;
using RalneVo.MacTecno.v2;
using RalneVo.ProgList.v2;
using RalneVo.WorkBed.v2;

namespace RalneVo.WSC.v2
{
	// The main window's bench members that the lists and the controller links call: the bench
	// references and 039's bench manager (with the toolbar's bench menu), a row's program put on
	// the bench, the reference check before a list is saved, the controller's new rail
	// positioning, the rails and locks sent to the controller, the Y offset's sign and the field
	// stops the controller moves.
	public partial class CncBoard : global::RalneVo.CncBoard.v2.ICncBoard
	{
		/// <summary>The radius of the bench's stops, as the options give it (039's bench manager reads it).</summary>
		public double StopsRadius
		{
			get { return CncBoardSettings.StopsRadius; }
		}

		/// <summary>
		/// The bench references: the stops of the technology's first field (N, T, A, M; the second
		/// stops N2, T2, A2, M2 from them, as the bench draws them), each with its field (ExeField;
		/// the second stops are the bis fields). A and M stand on the right of their pieces, so a
		/// program placed against them is mirrored. The technology gives no largest piece (0).
		/// </summary>
		private void LoadReferences()
		{
			_references.Clear();
			RalneVo.Tecno.v2.FieldsStruct f = parTech.ParMachine[0].Fields[0];
			AddReference(f.NField.OffSetX, f.NField.OffSetY, ExeField.N_Field, false);
			AddReference(f.TField.OffSetX, f.TField.OffSetY, ExeField.T_Field, false);
			AddReference(f.AField.OffSetX, f.AField.OffSetY, ExeField.A_Field, true);
			AddReference(f.MField.OffSetX, f.MField.OffSetY, ExeField.M_Field, true);
			AddReference(f.NField.OffSetX + f.N2Field.OffSetX, f.NField.OffSetY, ExeField.Nbis_Field, false);
			AddReference(f.TField.OffSetX + f.T2Field.OffSetX, f.TField.OffSetY, ExeField.Tbis_Field, false);
			AddReference(f.AField.OffSetX - f.A2Field.OffSetX, f.AField.OffSetY, ExeField.Abis_Field, true);
			AddReference(f.MField.OffSetX - f.M2Field.OffSetX, f.MField.OffSetY, ExeField.Mbis_Field, true);
		}

		private void AddReference(double x, double y, ExeField field, bool mirror)
		{
			_references.Add(new Reference { X = x, Y = y, Field = (int)field, Mirror = mirror });
		}

		/// <summary>
		/// 039's bench manager on the installation's bench and technology, for the lists' automatic
		/// and dynamic positioning and their dimensions script; each list hands it its rows
		/// (ListUserCtrl.UpdateBenchDataForComputePositioning).
		/// </summary>
		private void CreateBenchManager()
		{
			RalneVo.Tecno.v2.OutfitCollection outfits = new RalneVo.Tecno.v2.OutfitCollection();
			outfits.Load();
			LoadTools();
			benchManager = new Bratelix.AutomaticBench.v2.BenchManager(new RalneVo.ProgList.v2.ProgList(), fictFields, this, _plainData,
				new RalneVo.Elaborator.v2.Optimize(), outfits, dbTools, parTech);
		}

		/// <summary>
		/// The bench menu of the toolbar (the key DisableBenchMenus turns off): the active list's
		/// automatic positioning. Only with the bench.
		/// </summary>
		private void CreateBenchMenu()
		{
			if (BenchCtrl == null)
				return;
			Infragistics.Win.UltraWinToolbars.PopupMenuTool bench = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Bench");
			bench.SharedProps.Caption = "Bench";
			Infragistics.Win.UltraWinToolbars.ButtonTool automatic = new Infragistics.Win.UltraWinToolbars.ButtonTool("AutomaticPositioning");
			automatic.SharedProps.Caption = "AutomaticPositioning";
			toolbarsManager.Tools.Add(automatic);
			bench.Tools.Add(new Infragistics.Win.UltraWinToolbars.ButtonTool("AutomaticPositioning"));
			toolbarsManager.Tools.Add(bench);
			toolbarsManager.Toolbars[0].Tools.Add(new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Bench"));
			toolbarsManager.DockWithinContainer = this;
			toolbarsManager.ToolClick += delegate(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
			{
				if (e.Tool.Key == "AutomaticPositioning" && GetActiveList() != null)
					GetActiveList().CallAutomaticPositioning();
			};
		}

		/// <summary>
		/// Puts a row's program on the bench as a piece named after its program file; throughWorks
		/// shows only the works that go through the piece. The caller reserved the bench
		/// (ReserveForGraphic) for this; it is released once the piece is handed over.
		/// </summary>
		internal void drawLine(ListUserCtrl list, RowData row, bool throughWorks)
		{
			if (BenchCtrl == null || row == null)
				return;
			BenchCtrl.ShowOnlyThroughWorks = throughWorks;
			BenchCtrl.AddPezzo(new RalneVo.Banco.v2.Pezzo(), RalneVo.ProgList.v2.ProgList.CompactFileName(row.fullFileName));
			BenchCtrl.ReleaseFromGraphic();
		}

		/// <summary>
		/// Whether the list may be saved with the bench as it stands: no rail may stand over the
		/// reference stop a program row is placed against. errorReferenceKey is then the field
		/// (#171) of the first row whose stop is covered.
		/// </summary>
		internal bool sovrappRif(ListUserCtrl list, out int errorReferenceKey)
		{
			errorReferenceKey = 0;
			if (BenchCtrl == null || list == null)
				return true;
			foreach (RowData row in list.programList.Rows)
			{
				int field;
				string baseField;
				double offsetY;
				if (row.islist || !int.TryParse(Cell(list, row, RalneVo.ProgList.v2.ProgList.FieldColumnId), out field) || !BaseField(field, out baseField, out offsetY))
					continue;
				bool second = baseField.IndexOf("bis", StringComparison.OrdinalIgnoreCase) >= 0;
				int rail;
				if (BenchCtrl.SovrappRif(second, second, baseField.Substring(0, 1), offsetY, out rail))
				{
					errorReferenceKey = field;
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The real field a list field stands on (an ExeField name, whose letter is the stop and
		/// "bis" the second stop) and its Y offset: a fictitious field of that value stands on its
		/// SimilFields shifted by its OffsetY; else the list numbers the real fields ExeField + 1.
		/// </summary>
		private bool BaseField(int field, out string baseField, out double offsetY)
		{
			offsetY = 0;
			RalneVo.FictitiousFields.v2.FieldsData fict = fictFields == null ? null : fictFields.FictitiousFields.Find(f => f.Value == field);
			if (fict != null)
			{
				baseField = fict.SimilFields;
				offsetY = fict.OffsetY;
			}
			else
				baseField = Enum.IsDefined(typeof(ExeField), (short)(field - 1)) ? ((ExeField)(field - 1)).ToString() : "";
			return baseField.Length > 0;
		}

		private static string Cell(ListUserCtrl list, RowData row, int id)
		{
			int column = list.programList.ColumnOf(id);
			return column < 0 || column >= row.cells.Length ? "" : Convert.ToString(row.cells[column].value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Whether the controller gets the running row's Y offset (#278) with its sign turned: with
		/// the option OffsetYBehaviorLikeX the Y offset counts from the stop as X does, so for a
		/// program mirrored on its field (#284 = 1) it runs the other way. No bench, no turning.
		/// </summary>
		internal bool IsNecessaryConvertY(int row)
		{
			ListUserCtrl list = comLf ?? GetActiveList();
			if (BenchCtrl == null || list == null || !CncBoardSettings.OffsetYBehaviorLikeX)
				return false;
			RowData r = list.programList.GetExeRow(row);
			return r != null && Cell(list, r, RalneVo.ProgList.v2.ProgList.MirrorColumnId) == "1";
		}

		/// <summary>
		/// The controller's new positioning of one rail, drawn on the bench:
		/// { "rail;x", "pod;pod;...", "y;y;..." }, the rail and its pods counted from 1, numbers with
		/// a '.' decimal point. False, and nothing moved, when it is not so formed or names a rail or
		/// pod the bench lacks.
		/// </summary>
		internal bool DrawNewPositioning(string[] positioning)
		{
			if (BenchCtrl == null || positioning == null || positioning.Length < 3)
				return false;
			string[] rail = positioning[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			string[] pods = positioning[1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			string[] ys = positioning[2].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			BenchPosition pos = BenchCtrl.GetBench();
			int n;
			double x;
			if (rail.Length != 2 || pods.Length != ys.Length || !int.TryParse(rail[0], out n) || n < 1 || n > Math.Min(BenchCtrl.RailsCount, pos.Rails.Length) || !TryNumber(rail[1], out x))
				return false;
			RailData r = pos.Rails[n - 1];
			for (int i = 0; i < pods.Length; i++)
			{
				int p;
				double y;
				if (!int.TryParse(pods[i], out p) || p < 1 || p > r.PodCount || !TryNumber(ys[i], out y))
					return false;
				r.Pods[p - 1].YPod = y;
			}
			r.XRail = x;
			BenchCtrl.SetBench(pos, false);
			BenchCtrl.Refresh();
			return true;
		}

		private static bool TryNumber(string text, out double value)
		{
			return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		/// <summary>
		/// With no list running, the controller gets the bench as drawn (two rail matrices), the
		/// bench parked (two more, the drawn one put back) and the locks, as a running list sends
		/// them (ListUserCtrl.GetMxTrav). False without a bench or a link to the module.
		/// </summary>
		internal bool GetActualMxTrav(int module, string machine)
		{
			if (BenchCtrl == null || !ipcs.ContainsKey(module))
				return false;
			BenchPosition drawn = BenchCtrl.GetBench();
			BenchCtrl.ParcheggiaTemp();
			BenchPosition parked = BenchCtrl.GetBench();
			BenchCtrl.SetBench(drawn, false);
			ListUserCtrl.GplTravRec[] mx1, mx2, mx3, mx4;
			ListUserCtrl.MakeGplTravMxs(drawn, out mx1, out mx2);
			ListUserCtrl.MakeGplTravMxs(parked, out mx3, out mx4);
			ListUserCtrl.GplBlocchiTrav mx5;
			MakeGplBlocMx(out mx5);
			ipcs[module].SendTravMx(machine, mx1);
			ipcs[module].SendTravMx(machine, mx2);
			ipcs[module].SendTravMx(machine, mx3);
			ipcs[module].SendTravMx(machine, mx4);
			ipcs[module].SendBlocMx(machine, mx5);
			return true;
		}

		/// <summary>
		/// The locks of the bench for the controller: 1 where the field S, A, T or R (list numbers,
		/// ExeField + 1) is locked at its first stop (qS...) or its second (qS2...), else 0.
		/// </summary>
		internal void MakeGplBlocMx(out ListUserCtrl.GplBlocchiTrav mx)
		{
			mx = new ListUserCtrl.GplBlocchiTrav();
			if (BenchCtrl == null)
				return;
			mx.qS = BenchCtrl.FindBlocchi((int)ExeField.S_Field + 1, false);
			mx.qA = BenchCtrl.FindBlocchi((int)ExeField.A_Field + 1, false);
			mx.qT = BenchCtrl.FindBlocchi((int)ExeField.T_Field + 1, false);
			mx.qR = BenchCtrl.FindBlocchi((int)ExeField.R_Field + 1, false);
			mx.qS2 = BenchCtrl.FindBlocchi((int)ExeField.S_Field + 1, true);
			mx.qA2 = BenchCtrl.FindBlocchi((int)ExeField.A_Field + 1, true);
			mx.qT2 = BenchCtrl.FindBlocchi((int)ExeField.T_Field + 1, true);
			mx.qR2 = BenchCtrl.FindBlocchi((int)ExeField.R_Field + 1, true);
		}

		/// <summary>
		/// Reads the controller's new field stops: "stop;x;y;..." (empty parts skipped), a stop
		/// named as the controller gets them (N, T, A, M, N2, T2, A2, M2), numbers with a '.'
		/// decimal point. False when there is none or one is not so formed.
		/// </summary>
		internal bool LoadFieldsData(string fieldOffsets, out string[] fieldParameterStrings, out RalneVo.CadGeos.v2.CAD_PNT2D[] updatedFieldParameters)
		{
			string[] parts = (fieldOffsets ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			fieldParameterStrings = new string[parts.Length / 3];
			updatedFieldParameters = new RalneVo.CadGeos.v2.CAD_PNT2D[parts.Length / 3];
			if (parts.Length == 0 || parts.Length % 3 != 0)
				return false;
			for (int i = 0; i < fieldParameterStrings.Length; i++)
			{
				string stop = parts[3 * i].Trim().ToUpperInvariant();
				double x, y;
				if (Array.IndexOf(STOPS, stop) < 0 || !TryNumber(parts[3 * i + 1], out x) || !TryNumber(parts[3 * i + 2], out y))
					return false;
				fieldParameterStrings[i] = stop;
				updatedFieldParameters[i] = new RalneVo.CadGeos.v2.CAD_PNT2D(x, y);
			}
			return true;
		}

		private static readonly string[] STOPS = { "N", "T", "A", "M", "N2", "T2", "A2", "M2" };

		/// <summary>Moves the first field's stops (as LoadFieldsData read them) in the machine parameters.</summary>
		internal void UpdateFieldsOffset(string[] fieldParameterStrings, RalneVo.CadGeos.v2.CAD_PNT2D[] updatedFieldParameters)
		{
			for (int i = 0; i < fieldParameterStrings.Length; i++)
			{
				ref RalneVo.Tecno.v2.FieldStruct stop = ref Stop(ref parTech.ParMachine[0].Fields[0], fieldParameterStrings[i]);
				stop.OffSetX = updatedFieldParameters[i].x;
				stop.OffSetY = updatedFieldParameters[i].y;
			}
		}

		private static ref RalneVo.Tecno.v2.FieldStruct Stop(ref RalneVo.Tecno.v2.FieldsStruct f, string name)
		{
			switch (name)
			{
				case "N": return ref f.NField;
				case "T": return ref f.TField;
				case "A": return ref f.AField;
				case "M": return ref f.MField;
				case "N2": return ref f.N2Field;
				case "T2": return ref f.T2Field;
				case "A2": return ref f.A2Field;
				default: return ref f.M2Field;
			}
		}
	}
}
