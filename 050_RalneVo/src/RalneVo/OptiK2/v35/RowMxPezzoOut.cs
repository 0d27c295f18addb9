/*
 * Holds one machining row read from a semicolon-separated line of 65 fields, together with the
 * tool entries and nested child rows attached to it, and turns that data into Interval objects and
 * export text lines. ParseFields fills the public fields. The internal constructor supplies the
 * optimization job and machine profile that every geometric method reads, and AddEntry, AddEntries
 * and AddChild attach the data those methods walk. Each Collect method appends Interval objects
 * for one part number to a caller's list, first for this row and then once per child, and
 * ToExportLines builds text lines chosen by the operation code. Duplicate copies a row together
 * with its children, and three nested comparers give sort orders over rows.
 */
using System;
using System.Collections.Generic;
using System.Text;

using RalneVo.CadGeos.v2;

#region Oggetto RalneVo.OptiK2
namespace RalneVo.OptiK2.v35
{

	public class RowMxPezzoOut
	{
		
		#region Public Fields
		/// <summary>
		/// Operation code: the IsCode helpers test it and ToExportLines picks its output form by
		/// it.
		/// </summary>
		public int Codop;
		/// <summary>
		/// Face number: the limit methods give faces up to 2 one rule, faces 3 and 5 another, and
		/// faces 4 and 6 rules of their own.
		/// </summary>
		public int Faccia;
		public int Piano;
		public int NumMacc;
		public int NumGruppo;
		/// <summary>
		/// CollectOwnLimit adds nothing for a row where this is negative, and
		/// OriginPositionComparer sorts first by it.
		/// </summary>
		public int Orig;
		public int GenericInt1;
		public int GenericInt2;
		/// <summary>
		/// Eighteen integers from fields 8 to 25 of a parsed line. ColTn[9] enters the Z level in
		/// the Collect methods and ColTn[16] is exported for code 95.
		/// </summary>
		public int[] ColTn = new int[18];
		public double QPointX;
		public double QPointY;
		public double QPointZ;
		public double QAngleA;
		public double QAngleB;
		public double QDirectionI;
		public double QDirectionJ;
		public double QDirectionK;
		public double QRelief;
		public double QWorkLength;
		public double QRunLength;
		public double VRelief;
		public double VWorkLength;
		public double VRunLength;
		public double GenericDouble1;
		public double GenericDouble2;
		public double GenericDouble3;
		public double Diametro;
		public int Linea;
		public double GenericDouble4;
		public double GenericDouble5;
		public int GenericInt3;
		public int GenericInt4;
		/// <summary>
		/// Five sort levels from fields 49 to 53, compared by SequenceLevelComparer.
		/// </summary>
		public int[] SeqLevels = new int[5];
		public int CodSpec;
		public double LineaDiProgr;
		/// <summary>
		/// The I, J and K vectors serve as the axes of this row's frame: CollectChildLimits maps a
		/// child's QPoint through them, and the K vector scaled by GenericDouble1 gives an offset
		/// point whose z enters the Z level.
		/// </summary>
		public double IVectorX;
		public double IVectorY;
		public double IVectorZ;
		public double JVectorX;
		public double JVectorY;
		public double JVectorZ;
		public double KVectorX;
		public double KVectorY;
		public double KVectorZ;
		#endregion

		/// <summary>
		/// ParseFields does not set this. Duplicate carries it over to the copy.
		/// </summary>
		internal int SourceIndex;
		/// <summary>
		/// The job and the profile come only from the internal constructor, and Duplicate hands the
		/// same references to the copy. The limit and export methods read board width, cut passes,
		/// router settings and segment nodes through them.
		/// </summary>
		private App.Optimization.OptimizationJob optimizationJob;
		private Machining.MachineProfile machineProfile;
		/// <summary>
		/// Tool entries of this row. The Collect, export and collision methods either read entry 0
		/// or walk all of them.
		/// </summary>
		private Collections.ToolList entries;
		/// <summary>
		/// Nested rows. Duplicate copies them recursively, and ToExportLines pairs each one with a
		/// segment by its position.
		/// </summary>
		private List<RowMxPezzoOut> children;

		/// <summary>
		/// Leaves job, profile, entries and children null, so such a row only supports field
		/// access, ParseFields, ToString and the comparers. Anything that reads entries, children
		/// or the profile needs the internal constructor.
		/// </summary>
		public RowMxPezzoOut()
		{
		}

		/// <summary>
		/// Starts with empty entry and child lists, so the Add methods and the loops over these
		/// lists work right away.
		/// </summary>
		internal RowMxPezzoOut(App.Optimization.OptimizationJob pMaterialeLocale, Machining.MachineProfile pOptiLocale)
		{
			this.optimizationJob = pMaterialeLocale;
			this.machineProfile = pOptiLocale;
			this.entries = new Collections.ToolList();
			this.children = new List<RowMxPezzoOut>();
		}

		/// <summary>
		/// True for codes 82, 89, 91, 95 and 50. Codes 40, 2412 and 2413 have tests of their own,
		/// and the 32000 that ToExportLines handles is also not counted here.
		/// </summary>
		internal bool IsKnownCode()
		{
			return this.IsCode82() || this.IsCode89Or91() || this.IsCode95() || this.IsCode50();
		}

		internal bool IsCode40()
		{
			return this.Codop == 40;
		}

		internal bool IsCode82()
		{
			return this.Codop == 82;
		}

		internal bool IsCode50()
		{
			return this.Codop == 50;
		}

		internal bool IsCode89Or91()
		{
			return this.Codop == 89 || this.Codop == 91;
		}

		internal bool IsCode95()
		{
			return this.Codop == 95;
		}

		internal bool IsCode2412Or2413()
		{
			return this.Codop == 2412 || this.Codop == 2413;
		}

		/// <summary>
		/// Returns the list held by this row rather than a copy, so a caller that adds to it
		/// changes the row.
		/// </summary>
		internal Collections.ToolList GetEntries()
		{
			return this.entries;
		}

		internal List<RowMxPezzoOut> GetChildren()
		{
			return this.children;
		}

		/// <summary>
		/// Adds the items one by one in the list's order: duplicates are kept and existing entries
		/// stay in front.
		/// </summary>
		internal void AddEntries(Collections.ToolList pTmpList)
		{
			foreach (Tools.ToolEntry entry in pTmpList)
			{
				this.entries.Add(entry);
			}
		}

		internal void AddEntry(Tools.ToolEntry pMsg)
		{
			this.entries.Add(pMsg);
		}

		internal void AddChild(RowMxPezzoOut pLav)
		{
			this.children.Add(pLav);
		}

		/// <summary>
		/// Builds a new row on the same job and profile, copies every field, and copies the two
		/// arrays element by element into the copy's own fresh arrays. It then adds the items of
		/// entries.Clone() and duplicates each child recursively, so a child tree of any depth is
		/// rebuilt. Changing the copy's ColTn or SeqLevels leaves this row untouched.
		/// </summary>
		internal RowMxPezzoOut Duplicate()
		{
			RowMxPezzoOut rowMxPezzoOut = new RowMxPezzoOut(this.optimizationJob, this.machineProfile);
			rowMxPezzoOut.Codop = this.Codop;
			rowMxPezzoOut.Faccia = this.Faccia;
			rowMxPezzoOut.Piano = this.Piano;
			rowMxPezzoOut.NumMacc = this.NumMacc;
			rowMxPezzoOut.NumGruppo = this.NumGruppo;
			rowMxPezzoOut.Orig = this.Orig;
			rowMxPezzoOut.GenericInt1 = this.GenericInt1;
			rowMxPezzoOut.GenericInt2 = this.GenericInt2;
			Array.Copy((Array)this.ColTn, (Array)rowMxPezzoOut.ColTn, this.ColTn.Length);
			rowMxPezzoOut.QPointX = this.QPointX;
			rowMxPezzoOut.QPointY = this.QPointY;
			rowMxPezzoOut.QPointZ = this.QPointZ;
			rowMxPezzoOut.QAngleA = this.QAngleA;
			rowMxPezzoOut.QAngleB = this.QAngleB;
			rowMxPezzoOut.QDirectionI = this.QDirectionI;
			rowMxPezzoOut.QDirectionJ = this.QDirectionJ;
			rowMxPezzoOut.QDirectionK = this.QDirectionK;
			rowMxPezzoOut.QRelief = this.QRelief;
			rowMxPezzoOut.QWorkLength = this.QWorkLength;
			rowMxPezzoOut.QRunLength = this.QRunLength;
			rowMxPezzoOut.VRelief = this.VRelief;
			rowMxPezzoOut.VWorkLength = this.VWorkLength;
			rowMxPezzoOut.VRunLength = this.VRunLength;
			rowMxPezzoOut.GenericDouble1 = this.GenericDouble1;
			rowMxPezzoOut.GenericDouble2 = this.GenericDouble2;
			rowMxPezzoOut.GenericDouble3 = this.GenericDouble3;
			rowMxPezzoOut.Diametro = this.Diametro;
			rowMxPezzoOut.Linea = this.Linea;
			rowMxPezzoOut.GenericDouble4 = this.GenericDouble4;
			rowMxPezzoOut.GenericDouble5 = this.GenericDouble5;
			rowMxPezzoOut.GenericInt3 = this.GenericInt3;
			rowMxPezzoOut.GenericInt4 = this.GenericInt4;
			Array.Copy((Array)this.SeqLevels, (Array)rowMxPezzoOut.SeqLevels, this.SeqLevels.Length);
			rowMxPezzoOut.CodSpec = this.CodSpec;
			rowMxPezzoOut.LineaDiProgr = this.LineaDiProgr;
			rowMxPezzoOut.IVectorX = this.IVectorX;
			rowMxPezzoOut.IVectorY = this.IVectorY;
			rowMxPezzoOut.IVectorZ = this.IVectorZ;
			rowMxPezzoOut.JVectorX = this.JVectorX;
			rowMxPezzoOut.JVectorY = this.JVectorY;
			rowMxPezzoOut.JVectorZ = this.JVectorZ;
			rowMxPezzoOut.KVectorX = this.KVectorX;
			rowMxPezzoOut.KVectorY = this.KVectorY;
			rowMxPezzoOut.KVectorZ = this.KVectorZ;
			// The cloned list is added item by item. Whether the items themselves are new objects
			// depends on Clone.
			rowMxPezzoOut.AddEntries(this.entries.Clone());
			foreach (RowMxPezzoOut pLav in this.children)
			{
				rowMxPezzoOut.AddChild(pLav.Duplicate());
			}
			rowMxPezzoOut.SourceIndex = this.SourceIndex;
			return rowMxPezzoOut;
		}

		/// <summary>
		/// Splits on ';' and reads each field by fixed position: 0-7 as ints, 8-25 into ColTn,
		/// 26-43 as doubles, 44 as Linea, 45-46 as doubles, 47-48 as ints, 49-53 into SeqLevels, 54
		/// as CodSpec and 55-64 as doubles. A line needs at least 65 fields. With fewer, the array
		/// index throws, an empty or non-numeric field makes Parse throw, and fields past 64 are
		/// ignored. Parse follows the current culture. Fields set before an exception keep their
		/// new values.
		/// </summary>
		internal void ParseFields(string pRowMxPezziOut)
		{
			string[] array = pRowMxPezziOut.Split(new char[]
			{
				';'
			});
			this.Codop = int.Parse(array[0]);
			this.Faccia = int.Parse(array[1]);
			this.Piano = int.Parse(array[2]);
			this.NumMacc = int.Parse(array[3]);
			this.NumGruppo = int.Parse(array[4]);
			this.Orig = int.Parse(array[5]);
			this.GenericInt1 = int.Parse(array[6]);
			this.GenericInt2 = int.Parse(array[7]);
			// j runs from 8 to 25, which fills ColTn[0] to ColTn[17] exactly.
			for (int j = 8; j <= 25; j++)
			{
				this.ColTn[j - 8] = int.Parse(array[j]);
			}
			this.QPointX = double.Parse(array[26]);
			this.QPointY = double.Parse(array[27]);
			this.QPointZ = double.Parse(array[28]);
			this.QAngleA = double.Parse(array[29]);
			this.QAngleB = double.Parse(array[30]);
			this.QDirectionI = double.Parse(array[31]);
			this.QDirectionJ = double.Parse(array[32]);
			this.QDirectionK = double.Parse(array[33]);
			this.QRelief = double.Parse(array[34]);
			this.QWorkLength = double.Parse(array[35]);
			this.QRunLength = double.Parse(array[36]);
			this.VRelief = double.Parse(array[37]);
			this.VWorkLength = double.Parse(array[38]);
			this.VRunLength = double.Parse(array[39]);
			this.GenericDouble1 = double.Parse(array[40]);
			this.GenericDouble2 = double.Parse(array[41]);
			this.GenericDouble3 = double.Parse(array[42]);
			this.Diametro = double.Parse(array[43]);
			this.Linea = int.Parse(array[44]);
			this.GenericDouble4 = double.Parse(array[45]);
			this.GenericDouble5 = double.Parse(array[46]);
			this.GenericInt3 = int.Parse(array[47]);
			this.GenericInt4 = int.Parse(array[48]);
			// x runs from 49 to 53, which fills all five SeqLevels.
			for (int x = 49; x <= 53; x++)
			{
				this.SeqLevels[x - 49] = int.Parse(array[x]);
			}
			this.CodSpec = int.Parse(array[54]);
			this.LineaDiProgr = double.Parse(array[55]);
			this.IVectorX = double.Parse(array[56]);
			this.IVectorY = double.Parse(array[57]);
			this.IVectorZ = double.Parse(array[58]);
			this.JVectorX = double.Parse(array[59]);
			this.JVectorY = double.Parse(array[60]);
			this.JVectorZ = double.Parse(array[61]);
			this.KVectorX = double.Parse(array[62]);
			this.KVectorY = double.Parse(array[63]);
			this.KVectorZ = double.Parse(array[64]);
		}

		/// <summary>
		/// Adds at most one interval, spanning the X ranges covered by this row's round-tool
		/// entries; a negative Orig adds nothing. Each entry is first checked against the first cut
		/// pass. If it is close enough in Y and low enough in Z, the interval becomes a fixed
		/// window and the loop stops, which drops any span gathered from earlier entries.
		/// Otherwise, entries inside the profile's limit widen the span by their face rule.
		/// </summary>
		internal void CollectOwnLimit(int pPcNumber, List<Intervals.Interval> pListaRotture)
		{
			// Starting at the extremes lets the first Math.Min and Math.Max in the loop take the
			// entry's own bounds.
			double num = double.MaxValue;
			double num2 = double.MinValue;
			double num3 = 0.0;
			double num4 = 0.0;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			bool flag = false;
			CadMemberModel.SectionElement toolPath = null;
			Machining2.ToolPass tecnologia = null;
			Tracks.TrackSlot gruppo = null;
			Intervals.Interval zonaRottura = null;
			if (this.Orig < 0)
			{
				return;
			}
			foreach (Tools.ToolEntry datiPezzo in this.GetEntries())
			{
				toolPath = datiPezzo.GetRoundTool();
				tecnologia = datiPezzo.GetMeasure();
				gruppo = this.machineProfile.FindSegmentNode(this.NumGruppo);
				// X of the insert point in world coordinates. Every face rule below is centred on
				// this value or bounded by it.
				num5 = toolPath.LocalToWorld(toolPath.InsertPoint.x, toolPath.InsertPoint.y, toolPath.InsertPoint.z).x;
				// Y test against the first cut pass: the row's Y, less the group's Y offset and
				// Timeout, must not exceed StepValue.
				if (this.QPointY - gruppo.OffsetY - gruppo.Timeout() <= this.machineProfile.GetCutPasses()[0].StepValue())
				{
					// Z level: minus the group's Z offset, plus, for faces up to 2, the stacked
					// QPointZ, GenericDouble1, QRelief, QWorkLength and QRunLength, and for other
					// faces GenericDouble2. Example: OffsetZ 10 with values 5, 2, 1, 3 and 4 on
					// face 1 gives 5.
					num7 = -gruppo.OffsetZ;
					if (this.Faccia <= 2)
					{
						num7 += this.QPointZ + this.GenericDouble1 + this.QRelief + this.QWorkLength + this.QRunLength;
					}
					else
					{
						num7 += this.GenericDouble2;
					}
					// The Z level is compared with FirstOffset plus the group's Delay, with a
					// tolerance of 0.5.
					if (num7 <= this.machineProfile.GetCutPasses()[0].FirstOffset() + gruppo.Delay() + 0.5)
					{
						flag = true;
						// The window's upper end is the bottom point's X less Decay, and its lower
						// end lies Threshold below that. Example: X 300, Decay 5 and Threshold 40
						// give 255 to 295. The break skips all remaining entries.
						num2 = toolPath.ComputeBottomPoint(this.machineProfile, gruppo, tecnologia).x - this.machineProfile.GetToolDimensions().Decay();
						num = num2 - this.machineProfile.GetToolDimensions().Threshold();
						break;
					}
				}
				// Faces up to 2 centre on X with half the larger of the face depth and the
				// drilling width; depth 8, width 10 and X 100 give 95 to 105. Faces 3 and 5 use
				// the front radius instead of the width. Face 4 runs from X up to at least the
				// board width, and face 6 from at most 0 up to X.
				if (toolPath.IsInsideLimit(this.machineProfile, tecnologia))
				{
					flag = true;
					if (this.Faccia <= 2)
					{
						num3 = Math.Max(tecnologia.GetDepth(this.Faccia), this.machineProfile.GetDrillingSettings().Width()) / 2.0;
						num4 = num5 - num3;
						num6 = num5 + num3;
					}
					else if (this.Faccia == 3 || this.Faccia == 5)
					{
						num3 = Math.Max(tecnologia.GetDepth(this.Faccia), tecnologia.GetRadiusFront()) / 2.0;
						num4 = num5 - num3;
						num6 = num5 + num3;
					}
					else if (this.Faccia == 4)
					{
						num4 = num5;
						num6 = Math.Max(this.optimizationJob.GetBoardWidth(), num5);
					}
					else if (this.Faccia == 6)
					{
						num4 = Math.Min(0.0, num5);
						num6 = num5;
					}
					// Union across entries: entries at X 100 and 200, each with half-width 5, give
					// 95 to 205.
					num = Math.Min(num, num4);
					num2 = Math.Max(num2, num6);
				}
			}
			if (flag)
			{
				// This method uses SetWithMargin, while the other Collect methods use SetRange.
				zonaRottura = new Intervals.Interval(pPcNumber);
				zonaRottura.SetWithMargin(num, num2);
				pListaRotture.Add(zonaRottura);
			}
		}

		/// <summary>
		/// Adds this row's own interval first, then makes one call per child, each measured against
		/// this row's first entry. A row with no children adds only its own interval.
		/// </summary>
		internal void CollectLimits(int pPcNumber, List<Intervals.Interval> pListaRotture)
		{
			this.CollectFirstLimits(pPcNumber, pListaRotture);
			foreach (RowMxPezzoOut pLav in this.GetChildren())
			{
				this.CollectChildLimits(pPcNumber, pLav, pListaRotture);
			}
		}

		/// <summary>
		/// Handles a slot-tool row through its first entry, so at least one entry must exist. It
		/// tries three tests in order: a cut-pass window that returns at once, a router window, and
		/// the tool's own span when IsWithinLimit holds. The last two are joined into a single
		/// interval.
		/// </summary>
		internal void CollectFirstLimits(int pPcNumber, List<Intervals.Interval> pListaRotture)
		{
			bool flag = false;
			double num = double.MaxValue;
			double num2 = double.MinValue;
			double num3 = double.MaxValue ;
			double num4 = double.MinValue ;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			Intervals.Interval zonaRottura = null;
			Tools.ToolEntry datiPezzo = this.GetEntries()[0];
			Cutting.Profiles.ProfileCut toolPath = datiPezzo.GetSlotTool();
			Tracks.TrackSlot gruppo = this.machineProfile.FindSegmentNode(this.NumGruppo);
			Machining2.ToolPass tecnologia = datiPezzo.GetMeasure();
			// Adds an extra Y tolerance of 10, but only when the row has children.
			double num9 = (double)((this.GetChildren().Count > 0) ? 10 : 0);
			// Width of the cut: the larger of face depth and peak value, replaced by the end
			// position for sub work codes 132 and 133.
			num5 = Math.Max(tecnologia.GetDepth(toolPath.Face), tecnologia.GetPeakValue());
			if (tecnologia.GetSubWorkCode() == 132 || tecnologia.GetSubWorkCode() == 133)
			{
				num5 = tecnologia.GetEndPosition(toolPath.Face);
			}
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D;
			// GenericDouble1 times the K vector. Only its z enters the Z level, together with
			// GenericDouble2, ColTn[9] over 1000 and minus the group's Z offset.
			cad_PNT3D.x = this.GenericDouble1 * this.KVectorX;
			cad_PNT3D.y = this.GenericDouble1 * this.KVectorY;
			cad_PNT3D.z = this.GenericDouble1 * this.KVectorZ;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D2 = toolPath.ComputeStartPoint(gruppo, tecnologia);
			num7 = this.GenericDouble2 + cad_PNT3D.z + this.ColTn[9] / 1000 - gruppo.OffsetZ;
			// Same cut-pass test as in CollectOwnLimit, but applied to the computed start point
			// with the tolerance above. When it holds, the fixed window is added with false as
			// SetRange's third argument and nothing else is checked.
			if (cad_PNT3D2.y - gruppo.OffsetY - gruppo.Timeout() <= this.machineProfile.GetCutPasses()[0].StepValue() + num9 && num7 <= this.machineProfile.GetCutPasses()[0].FirstOffset() + gruppo.Delay() + 0.5)
			{
				num4 = cad_PNT3D2.x - this.machineProfile.GetToolDimensions().Decay();
				num3 = num4 - this.machineProfile.GetToolDimensions().Threshold();
				zonaRottura = new Intervals.Interval(pPcNumber);
				zonaRottura.SetRange(num3, num4, false);
				pListaRotture.Add(zonaRottura);
				return;
			}
			// Router test: Y is also reduced by the pass Y offset and half of PeakLevel, and Z by
			// the pass Z corrector. Z is compared with FirstOffset plus FloorLevel plus 0.5.
			if (cad_PNT3D2.y - gruppo.OffsetY - tecnologia.OffsetY - this.machineProfile.GetRouterSettings().PeakLevel() / 2.0 <= this.machineProfile.GetCutPasses()[0].StepValue() + num9 && num7 - tecnologia.GetCorrectorZ() <= this.machineProfile.GetCutPasses()[0].FirstOffset() + this.machineProfile.GetRouterSettings().FloorLevel() + 0.5)
			{
				// Router window, BaseLevel wide, ending at the start X less the X offsets plus
				// half of BaseLevel, then clamped to 0 and the board width. Example: X 500,
				// offsets 30 and BaseLevel 20 give 460 to 480.
				num8 = gruppo.OffsetX + tecnologia.OffsetX;
				num2 = cad_PNT3D2.x - (num8 - this.machineProfile.GetRouterSettings().BaseLevel() / 2.0);
				num = num2 - this.machineProfile.GetRouterSettings().BaseLevel();
				num2 = Math.Min(this.optimizationJob.GetBoardWidth(), num2);
				num = Math.Max(0.0, num);
				flag = true;
			}
			// Tool span around the machine start point, clamped to the board for faces up to 5.
			// When FloorLevel is exactly 0, the half-width for faces up to 2 is at least half of
			// BaseLevel.
			if (toolPath.IsWithinLimit(this.machineProfile, tecnologia))
			{
				flag = true;
				RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D3 = toolPath.ToMachinePoint(toolPath.StartPoint.x, toolPath.StartPoint.y, toolPath.StartPoint.z);
				if (this.Faccia <= 2)
				{
					num6 = num5 / 2.0;
					if (this.machineProfile.GetRouterSettings().FloorLevel() == 0.0)
					{
						num6 = Math.Max(num6, this.machineProfile.GetRouterSettings().BaseLevel() / 2.0);
					}
					num3 = Math.Max(0.0, cad_PNT3D3.x - num6);
					num4 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x + num6);
				}
				else if (this.Faccia == 3 || this.Faccia == 5)
				{
					num6 = Math.Max(num5, tecnologia.GetRadiusFront()) / 2.0;
					num3 = Math.Max(0.0, cad_PNT3D3.x - num6);
					num4 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x + num6);
				}
				else if (this.Faccia == 4)
				{
					num3 = cad_PNT3D3.x;
					num4 = Math.Max(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x);
				}
				else if (this.Faccia == 6)
				{
					num3 = Math.Min(0.0, cad_PNT3D3.x);
					num4 = cad_PNT3D3.x;
				}
			}
			// Because all four bounds start at the extremes, the union is the router window alone,
			// the tool span alone, or both together, depending on which branches set them.
			if (flag)
			{
				num3 = Math.Min(num3, num);
				num4 = Math.Max(num4, num2);
				zonaRottura = new Intervals.Interval(pPcNumber);
				zonaRottura.SetRange(num3, num4, true);
				pListaRotture.Add(zonaRottura);
			}
		}

		/// <summary>
		/// Uses the same three windows as CollectFirstLimits, applied to one child. The child's
		/// QPoint is mapped through this row's I, J and K vectors and added to the anchor point,
		/// and the Y tolerance is always 10. The tool span is always computed, and the interval is
		/// added when the router window was set or when the child's lower Y edge lies within
		/// StepValue plus 10.
		/// </summary>
		internal void CollectChildLimits(int pPcNumber, RowMxPezzoOut pLav, List<Intervals.Interval> pListaRotture)
		{
			bool flag = false;
			double num = double.MaxValue;
			double num2 = double.MinValue;
			double num3 = double.MaxValue;
			double num4 = double.MinValue;
			double num5 = 0.0;
			double num6 = 0.0;
			double num7 = 0.0;
			double num8 = 0.0;
			double num9 = 0.0;
			double num10 = 0.0;
			Intervals.Interval zonaRottura = null;
			Tools.ToolEntry datiPezzo = this.GetEntries()[0];
			Cutting.Profiles.ProfileCut toolPath = datiPezzo.GetSlotTool();
			Machining2.ToolPass tecnologia = datiPezzo.GetMeasure();
			Tracks.TrackSlot gruppo = this.machineProfile.FindSegmentNode(this.NumGruppo);
			double num11 = 10.0;
			num5 = Math.Max(tecnologia.GetDepth(toolPath.Face), tecnologia.GetPeakValue());
			if (tecnologia.GetSubWorkCode() == 132 || tecnologia.GetSubWorkCode() == 133)
			{
				num5 = tecnologia.GetEndPosition(toolPath.Face);
			}
			// Child point in this row's frame: each axis is the sum of the child's X, Y and Z
			// times the matching component of I, J and K. With I=(0,1,0), J=(-1,0,0) and
			// K=(0,0,1), a child at (10,20,0) maps to (-20,10,0).
			double num12 = pLav.QPointX * this.IVectorX + pLav.QPointY * this.JVectorX + pLav.QPointZ * this.KVectorX;
			double num13 = pLav.QPointX * this.IVectorY + pLav.QPointY * this.JVectorY + pLav.QPointZ * this.KVectorY;
			double num14 = pLav.QPointX * this.IVectorZ + pLav.QPointY * this.JVectorZ + pLav.QPointZ * this.KVectorZ;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D;
			cad_PNT3D.x = this.GenericDouble1 * this.KVectorX;
			cad_PNT3D.y = this.GenericDouble1 * this.KVectorY;
			cad_PNT3D.z = this.GenericDouble1 * this.KVectorZ;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D2 = toolPath.ComputeAnchorPoint(this.machineProfile, gruppo, tecnologia);
			num7 = this.GenericDouble2 + cad_PNT3D.z + this.ColTn[9] / 1000 - gruppo.OffsetZ;
			// The Y test adds the mapped Y, and the fixed window is shifted by the mapped X.
			if (cad_PNT3D2.y - gruppo.OffsetY - gruppo.Timeout() + num13 <= this.machineProfile.GetCutPasses()[0].StepValue() + num11 && num7 <= this.machineProfile.GetCutPasses()[0].FirstOffset() + gruppo.Delay() + 0.5)
			{
				num4 = cad_PNT3D2.x - this.machineProfile.GetToolDimensions().Decay() + num12;
				num3 = num4 - this.machineProfile.GetToolDimensions().Threshold();
				zonaRottura = new Intervals.Interval(pPcNumber);
				zonaRottura.SetRange(num3, num4, false);
				pListaRotture.Add(zonaRottura);
				return;
			}
			if (cad_PNT3D2.y - gruppo.OffsetY - tecnologia.OffsetY - this.machineProfile.GetRouterSettings().PeakLevel() / 2.0 + num13 <= this.machineProfile.GetCutPasses()[0].StepValue() + num11 && num7 - tecnologia.GetCorrectorZ() <= this.machineProfile.GetCutPasses()[0].FirstOffset() + this.machineProfile.GetRouterSettings().FloorLevel() + 0.5)
			{
				num8 = gruppo.OffsetX + tecnologia.OffsetX;
				num2 = cad_PNT3D2.x - (num8 - this.machineProfile.GetRouterSettings().BaseLevel() / 2.0) + num12;
				num = num2 - this.machineProfile.GetRouterSettings().BaseLevel();
				num2 = Math.Min(this.optimizationJob.GetBoardWidth(), num2);
				num = Math.Max(0.0, num);
				flag = true;
			}
			// The default feed value is passed as the Z coordinate of the start point, and the
			// mapped child offset is then added on all three axes.
			num9 = this.machineProfile.GetDefaultFeed(toolPath.FeedIndex, toolPath.Face, tecnologia);
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D3 = toolPath.ToMachinePoint(toolPath.StartPoint.x, toolPath.StartPoint.y, num9);
			cad_PNT3D3.x += num12;
			cad_PNT3D3.y += num13;
			cad_PNT3D3.z += num14;
			// num6 is the child's lower Y edge for each face: Y less half the width (or, when
			// FloorLevel is 0, less half the larger of width and PeakLevel); 0 on face 3; Y itself
			// on face 5; and Y less half the larger of width and back radius on faces 4 and 6.
			if (this.Faccia <= 2)
			{
				num10 = num5 / 2.0;
				num6 = cad_PNT3D3.y - num5 / 2.0;
				if (this.machineProfile.GetRouterSettings().FloorLevel() == 0.0)
				{
					num10 = Math.Max(num10, this.machineProfile.GetRouterSettings().BaseLevel() / 2.0);
					num6 = cad_PNT3D3.y - Math.Max(num5, this.machineProfile.GetRouterSettings().PeakLevel()) / 2.0;
				}
				num3 = Math.Max(0.0, cad_PNT3D3.x - num10);
				num4 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x + num10);
			}
			else if (this.Faccia == 3)
			{
				num10 = Math.Max(num5, tecnologia.GetRadiusFront()) / 2.0;
				num3 = Math.Max(0.0, cad_PNT3D3.x - num10);
				num4 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x + num10);
				num6 = 0.0;
			}
			else if (this.Faccia == 5)
			{
				num10 = Math.Max(num5, tecnologia.GetRadiusFront()) / 2.0;
				num3 = Math.Max(0.0, cad_PNT3D3.x - num10);
				num4 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x + num10);
				num6 = cad_PNT3D3.y;
			}
			else if (this.Faccia == 4)
			{
				num3 = cad_PNT3D3.x;
				num4 = Math.Max(this.optimizationJob.GetBoardWidth(), cad_PNT3D3.x);
				num6 = cad_PNT3D3.y - Math.Max(num5, tecnologia.GetRadiusBack()) / 2.0;
			}
			else if (this.Faccia == 6)
			{
				num3 = Math.Min(0.0, cad_PNT3D3.x);
				num4 = cad_PNT3D3.x;
				num6 = cad_PNT3D3.y - Math.Max(num5, tecnologia.GetRadiusBack()) / 2.0;
			}
			// Face 3 sets that edge to 0, so face 3 passes whenever StepValue plus 10 is not
			// negative.
			if (flag || num6 <= this.machineProfile.GetCutPasses()[0].StepValue() + num11)
			{
				num3 = Math.Min(num3, num);
				num4 = Math.Max(num4, num2);
				zonaRottura = new Intervals.Interval(pPcNumber);
				zonaRottura.SetRange(num3, num4, true);
				pListaRotture.Add(zonaRottura);
			}
		}

		/// <summary>
		/// Adds this row's own angled interval first, then one per child.
		/// </summary>
		internal void CollectAngledLimits(int pPcNumber, List<Intervals.Interval> pListaRotture)
		{
			this.CollectOwnAngledLimit(pPcNumber, pListaRotture);
			foreach (RowMxPezzoOut pLav in this.GetChildren())
			{
				this.CollectChildAngledLimit(pPcNumber, pLav, pListaRotture);
			}
		}

		/// <summary>
		/// Angled drill rows: a tool aligned with Y adds nothing. Otherwise, the span around the
		/// start point at the lowest Z is widened on each side by the projected extents below, and
		/// it is added only if FitsWithin holds.
		/// </summary>
		internal void CollectOwnAngledLimit(int pPcNumber, List<Intervals.Interval> pListaRotture)
		{
			double pX = 0.0;
			double pX2 = 0.0;
			Intervals.Interval zonaRottura = null;
			Tools.ToolEntry datiPezzo = this.GetEntries()[0];
			CuttingPieces.CutPiece angleCut = datiPezzo.GetDrillTool();
			Machining2.ToolPass tecnologia = datiPezzo.GetMeasure();
			if (angleCut.IsAlignedY())
			{
				return;
			}
			double num = RalneVo.TorriNia.Angle.DegreesToRadian(tecnologia.GetRotation(angleCut.Face));
			// Extents along X under rotation θ, with d the first depth, A the captured angle and
			// Rf the front radius: the right side is max(-d/2·cosθ, (A+Rf/2+d/2)·cosθ) and the
			// left side is max(d/2·cosθ, -(A+Rf/2+d/2)·cosθ). At θ=0 with d 10, A 20 and Rf 8,
			// that gives 29 on the right and 5 on the left. At 180 degrees they swap to 5 and 29.
			double num2 = Math.Max(-tecnologia.GetFirstDepth() / 2.0 * Math.Cos(num), ((double)tecnologia.GetCapturedAngleA() + tecnologia.GetRadiusFront() / 2.0 + tecnologia.GetFirstDepth() / 2.0) * Math.Cos(num));
			double num3 = Math.Max(tecnologia.GetFirstDepth() / 2.0 * Math.Cos(num), -((double)tecnologia.GetCapturedAngleA() + tecnologia.GetRadiusFront() / 2.0 + tecnologia.GetFirstDepth() / 2.0) * Math.Cos(num));
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D = angleCut.ToMachinePoint(angleCut.StartPoint.x, angleCut.StartPoint.y, angleCut.MinPoint.z);
			// Only faces up to 2 set the span, which is clamped to 0 and the board width.
			if (this.Faccia <= 2)
			{
				pX = Math.Max(0.0, cad_PNT3D.x - num3);
				pX2 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D.x + num2);
			}
			// FitsWithin is checked only after the span is computed, and a false result adds
			// nothing.
			if (!angleCut.FitsWithin(this.optimizationJob, this.machineProfile, tecnologia))
			{
				return;
			}
			zonaRottura = new Intervals.Interval(pPcNumber);
			zonaRottura.SetRange(pX, pX2, true);
			pListaRotture.Add(zonaRottura);
		}

		/// <summary>
		/// Per-child version with the same extents. Instead of FitsWithin, the interval is kept
		/// when the child's lower Y edge lies within StepValue plus 10.
		/// </summary>
		internal void CollectChildAngledLimit(int pPcNumber, RowMxPezzoOut pLav, List<Intervals.Interval> pListaRotture)
		{
			double num = 0.0;
			double num2 = 0.0;
			double num3 = 0.0;
			double num4 = 0.0;
			Intervals.Interval zonaRottura = null;
			Tools.ToolEntry datiPezzo = this.GetEntries()[0];
			CuttingPieces.CutPiece angleCut = datiPezzo.GetDrillTool();
			Machining2.ToolPass tecnologia = datiPezzo.GetMeasure();
			if (angleCut.IsAlignedY())
			{
				return;
			}
			double num5 = 10.0;
			double num6 = RalneVo.TorriNia.Angle.DegreesToRadian(tecnologia.GetRotation(angleCut.Face));
			double num7 = Math.Max(-tecnologia.GetFirstDepth() / 2.0 * Math.Cos(num6), ((double)tecnologia.GetCapturedAngleA() + tecnologia.GetRadiusFront() / 2.0 + tecnologia.GetFirstDepth() / 2.0) * Math.Cos(num6));
			double num8 = Math.Max(tecnologia.GetFirstDepth() / 2.0 * Math.Cos(num6), -((double)tecnologia.GetCapturedAngleA() + tecnologia.GetRadiusFront() / 2.0 + tecnologia.GetFirstDepth() / 2.0) * Math.Cos(num6));
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D = angleCut.ToMachinePoint(angleCut.StartPoint.x, angleCut.StartPoint.y, angleCut.MinPoint.z);
			if (this.Faccia <= 2)
			{
				// Lower Y edge: the start Y shifted by the child's QPointY less this row's, then
				// reduced by half the larger of face depth and back radius. Example: Y 50, child
				// 30, row 20, depth 12 and back radius 8 give 54.
				num3 = Math.Max(tecnologia.GetDepth(angleCut.Face), tecnologia.GetRadiusBack()) / 2.0;
				num4 = cad_PNT3D.y + pLav.QPointY - this.QPointY - num3;
				num = Math.Max(0.0, cad_PNT3D.x - num8);
				num2 = Math.Min(this.optimizationJob.GetBoardWidth(), cad_PNT3D.x + num7);
			}
			if (num4 <= this.machineProfile.GetCutPasses()[0].StepValue() + num5)
			{
				zonaRottura = new Intervals.Interval(pPcNumber);
				zonaRottura.SetRange(num, num2, true);
				pListaRotture.Add(zonaRottura);
				return;
			}

		}

		/// <summary>
		/// Returns the text lines for this row, chosen by Codop. Code 32000 gives one line holding
		/// the code, 82 and 50 give one line per entry, and 89, 91 and 95 give a header line from
		/// entry 0 followed by one line per child. Any other code returns an empty list. Values are
		/// joined with fixed pieces from bii. Geometry calls such as FlipIfSideChanged,
		/// MirrorByView, RotateNinety and MirrorFaces act on the tool objects held in the entries.
		/// </summary>
		internal List<string> ToExportLines(App.Planning.ToolpathPlanner pCompObj)
		{
			List<string> list = new List<string>();
			CadMemberModel.SectionElement toolPath = null;
			OperationModel.OperationBase operation = null;
			CadBeamGeometry.PathSegment segment = null;
			Machining2.ToolPass tecnologia = null;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D2;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D3;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D4;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D5;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D6;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D7;
			RalneVo.CadGeos.v2.CAD_PNT3D cad_PNT3D8;
			Pieces.PieceFrame tavolaLavoro = null;
			string text = string.Empty;
			bool flag = false;
			// Code 32000 needs no entries.
			if (this.Codop == 32000)
			{
				text = this.Codop.ToString() + ad.Messages.bii(2924);
				list.Add(text);
			}
			else if (this.IsCode82() || this.IsCode50())
			{
				foreach (Tools.ToolEntry pLav in this.GetEntries())
				{
					toolPath = pLav.GetRoundTool();
					tecnologia = pLav.GetMeasure();
					// The tool is flipped, and mirrored for orientation 2, before its point is
					// read, so the world and frame points below come after those calls.
					toolPath.FlipIfSideChanged(this.optimizationJob, 0);
					if (toolPath.Orientation == 2)
					{
						toolPath.MirrorByView(this.optimizationJob);
					}
					cad_PNT3D = toolPath.LocalToWorld(toolPath.InsertPoint.x, toolPath.InsertPoint.y, toolPath.InsertPoint.z);
					// The frame is picked by orientation and section code, and the exported
					// coordinates are the world point projected onto it.
					tavolaLavoro = this.optimizationJob.GetResultAt(toolPath.Orientation, toolPath.SectionCode);
					cad_PNT3D2 = toolPath.ProjectOnFrame(tavolaLavoro, cad_PNT3D.x, cad_PNT3D.y, cad_PNT3D.z);
					text = string.Empty;
					// Only the first entry's line starts without the bii(2930) piece. flag turns
					// true after each line, so every later entry gets that piece in front.
					if (!flag)
					{
						text = toolPath.Kind.ToString() + ad.Messages.bii(2924);
					}
					else
					{
						text = ad.Messages.bii(2930) + toolPath.Kind.ToString() + ad.Messages.bii(2924);
					}
					text = text + toolPath.Orientation.ToString() + ad.Messages.bii(2924);
					text = text + toolPath.Family.ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(2936);
					text += ad.Messages.bii(2936);
					if (toolPath.Orientation == 2)
					{
						text += ad.Messages.bii(2944);
					}
					else
					{
						text += ad.Messages.bii(2936);
					}
					text += ad.Messages.bii(2936);
					text += ad.Messages.bii(2936);
					text = text + this.GenericInt3.ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(2936);
					text = text + this.NumMacc.ToString() + ad.Messages.bii(2924);
					text = text + this.NumGruppo.ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(2936);
					text = text + tecnologia.GetSortKey().ToString() + ad.Messages.bii(2924);
					text = text + tecnologia.GetSubWorkCode().ToString() + ad.Messages.bii(2924);
					text = text + tecnologia.GetDepth(this.Faccia).ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(2952);
					text = text + cad_PNT3D2.x.ToString() + ad.Messages.bii(2924);
					text = text + cad_PNT3D2.y.ToString() + ad.Messages.bii(2924);
					text = text + cad_PNT3D2.z.ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(2924);
					text += ad.Messages.bii(2924);
					text += ad.Messages.bii(2936);
					text += ad.Messages.bii(2936);
					text += ad.Messages.bii(2924);
					text = text + toolPath.Depth.ToString() + ad.Messages.bii(2924);
					text = text + toolPath.Offset.ToString() + ad.Messages.bii(2924);
					text = text + toolPath.Lift.ToString() + ad.Messages.bii(2924);
					text = text + toolPath.Drop.ToString() + ad.Messages.bii(2924);
					text = text + toolPath.Thickness.ToString() + ad.Messages.bii(2924);
					text = text + toolPath.Variant.ToString() + ad.Messages.bii(2924);
					flag = true;
					list.Add(text);
				}
			}
			else if (this.IsCode89Or91() || this.IsCode95())
			{
				// Codes 89 and 91 take the slot tool of entry 0, and code 95 takes the drill tool;
				// only entry 0 is read.
				if (this.IsCode89Or91())
				{
					operation = this.GetEntries()[0].GetSlotTool();
				}
				else
				{
					operation = this.GetEntries()[0].GetDrillTool();
				}
				// RotateNinety, and MirrorFaces for slot codes on face 2, run before the start
				// point is read, so the exported point reflects them.
				operation.RotateNinety(this.optimizationJob, 0);
				tecnologia = this.GetEntries()[0].GetMeasure();
				if (operation.Face == 2 && this.IsCode89Or91())
				{
					operation.MirrorFaces(this.optimizationJob);
				}
				cad_PNT3D3 = operation.ToMachinePoint(operation.StartPoint.x, operation.StartPoint.y, operation.StartPoint.z);
				tavolaLavoro = this.optimizationJob.GetResultAt(operation.Face, operation.SideIndex);
				cad_PNT3D4 = operation.ToFramePoint(tavolaLavoro, cad_PNT3D3.x, cad_PNT3D3.y, cad_PNT3D3.z);
				text = string.Empty;
				if (!flag)
				{
					text = operation.FeedIndex.ToString() + ad.Messages.bii(2924);
				}
				else
				{
					text = ad.Messages.bii(2930) + operation.FeedIndex.ToString() + ad.Messages.bii(2924);
				}
				text = text + operation.Face.ToString() + ad.Messages.bii(2924);
				text = text + operation.ParentId.ToString() + ad.Messages.bii(2924);
				text += ad.Messages.bii(2944);
				// Code 91 and face 2 each switch one piece from bii(2936) to bii(2944).
				if (this.Codop == 91)
				{
					text += ad.Messages.bii(2944);
				}
				else
				{
					text += ad.Messages.bii(2936);
				}
				if (operation.Face == 2)
				{
					text += ad.Messages.bii(2944);
				}
				else
				{
					text += ad.Messages.bii(2936);
				}
				text += ad.Messages.bii(2936);
				text += ad.Messages.bii(2936);
				text = text + this.GenericInt3.ToString() + ad.Messages.bii(2924);
				text += ad.Messages.bii(2936);
				text = text + this.NumMacc.ToString() + ad.Messages.bii(2924);
				text = text + this.NumGruppo.ToString() + ad.Messages.bii(2924);
				text += ad.Messages.bii(2936);
				text = text + tecnologia.GetProgramNumber().ToString() + ad.Messages.bii(2924);
				text = text + tecnologia.GetSubWorkCode().ToString() + ad.Messages.bii(2924);
				// Slot codes export the face depth, and drill code 95 exports the first depth.
				if (this.IsCode89Or91())
				{
					text = text + tecnologia.GetDepth(this.Faccia).ToString() + ad.Messages.bii(2924);
				}
				else
				{
					text = text + tecnologia.GetFirstDepth().ToString() + ad.Messages.bii(2924);
				}
				text += ad.Messages.bii(2952);
				text = text + cad_PNT3D4.x.ToString() + ad.Messages.bii(2924);
				text = text + cad_PNT3D4.y.ToString() + ad.Messages.bii(2924);
				text = text + cad_PNT3D4.z.ToString() + ad.Messages.bii(2924);
				text = text + this.QAngleA.ToString() + ad.Messages.bii(2924);
				text = text + this.QAngleB.ToString() + ad.Messages.bii(2924);
				text += ad.Messages.bii(2936);
				text += ad.Messages.bii(2936);
				text += ad.Messages.bii(2924);
				// Slot codes export how many child lines follow; code 95 exports ColTn[16]
				// instead.
				if (this.IsCode89Or91())
				{
					text = text + this.GetChildren().Count.ToString() + ad.Messages.bii(2924);
				}
				else
				{
					text = text + this.ColTn[16].ToString() + ad.Messages.bii(2924);
				}
				text += ad.Messages.bii(2936);
				text = text + this.VRelief.ToString() + ad.Messages.bii(2924);
				text = text + this.QDirectionK.ToString() + ad.Messages.bii(2924);
				text = text + this.VWorkLength.ToString() + ad.Messages.bii(2924);
				text = text + this.QRunLength.ToString() + ad.Messages.bii(2924);
				list.Add(text);
				// Each child is paired with the segment at its own index in Segments, so Segments
				// must hold at least as many items as there are children, in the same order.
				// IndexOf compares by reference because the class does not override Equals, so a
				// child added twice always maps to its first index.
				foreach (RowMxPezzoOut current in this.GetChildren())
				{
					segment = operation.Segments[this.GetChildren().IndexOf(current)];
					tavolaLavoro = this.optimizationJob.GetResultAt(operation.Face, operation.SideIndex);
					text = string.Empty;
					if (!flag)
					{
						text = current.Codop.ToString() + ad.Messages.bii(2924);
					}
					else
					{
						text = ad.Messages.bii(2930) + current.Codop.ToString() + ad.Messages.bii(2924);
					}
					text = text + operation.Face.ToString() + ad.Messages.bii(2924);
					text = text + segment.ProfileGroup.ToString() + ad.Messages.bii(2924);
					// Arcs and lines get different type pieces.
					if (segment.IsArc())
					{
						text += ad.Messages.bii(2974);
					}
					else
					{
						text += ad.Messages.bii(2982);
					}
					text += ad.Messages.bii(2936);
					if (operation.Face == 2)
					{
						text += ad.Messages.bii(2944);
					}
					else
					{
						text += ad.Messages.bii(2936);
					}
					text += ad.Messages.bii(2936);
					text += ad.Messages.bii(2936);
					text = text + this.GenericInt3.ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(2936);
					text = text + segment.PlaneAxis.ToString() + ad.Messages.bii(2924);
					// Arc direction is written as 1 minus Orientation when the job has a front
					// face, turning 0 into 1 and 1 into 0. Lines get bii(2936) instead.
					if (segment.IsArc())
					{
						if (this.optimizationJob.GetHasFrontFace())
						{
							text = text + (1 - segment.Orientation).ToString() + ad.Messages.bii(2924);
						}
						else
						{
							text = text + segment.Orientation.ToString() + ad.Messages.bii(2924);
						}
					}
					else
					{
						text += ad.Messages.bii(2936);
					}
					text += ad.Messages.bii(2936);
					text += ad.Messages.bii(2990);
					text = text + current.QAngleA.ToString() + ad.Messages.bii(2924);
					// Arcs write their centre and start points, each mapped to machine and then
					// frame coordinates, while lines put bii(3014) in each place. The end point is
					// written for both.
					if (segment.IsArc())
					{
						cad_PNT3D5 = operation.ToMachinePoint(segment.CenterPoint.x, segment.CenterPoint.y, segment.CenterPoint.z);
						cad_PNT3D6 = operation.ToFramePoint(tavolaLavoro, cad_PNT3D5.x, cad_PNT3D5.y, cad_PNT3D5.z);
						text = text + cad_PNT3D6.x.ToString() + ad.Messages.bii(2924);
						text = text + cad_PNT3D6.y.ToString() + ad.Messages.bii(2924);
						text = text + cad_PNT3D6.z.ToString() + ad.Messages.bii(2924);
					}
					else
					{
						text += ad.Messages.bii(3014);
					}
					if (segment.IsArc())
					{
						cad_PNT3D7 = operation.ToMachinePoint(segment.StartPoint.x, segment.StartPoint.y, segment.StartPoint.z);
						cad_PNT3D8 = operation.ToFramePoint(tavolaLavoro, cad_PNT3D7.x, cad_PNT3D7.y, cad_PNT3D7.z);
						text = text + cad_PNT3D8.x.ToString() + ad.Messages.bii(2924);
						text = text + cad_PNT3D8.y.ToString() + ad.Messages.bii(2924);
						text = text + cad_PNT3D8.z.ToString() + ad.Messages.bii(2924);
					}
					else
					{
						text += ad.Messages.bii(3014);
					}
					cad_PNT3D7 = operation.ToMachinePoint(segment.EndPoint.x, segment.EndPoint.y, segment.EndPoint.z);
					cad_PNT3D8 = operation.ToFramePoint(tavolaLavoro, cad_PNT3D7.x, cad_PNT3D7.y, cad_PNT3D7.z);
					text = text + cad_PNT3D8.x.ToString() + ad.Messages.bii(2924);
					text = text + cad_PNT3D8.y.ToString() + ad.Messages.bii(2924);
					text = text + cad_PNT3D8.z.ToString() + ad.Messages.bii(2924);
					// The line closes with the row's own angles, not the child's, followed by the
					// child's VWorkLength.
					text = text + this.QAngleA.ToString() + ad.Messages.bii(2924);
					text = text + this.QAngleB.ToString() + ad.Messages.bii(2924);
					text += ad.Messages.bii(3030);
					text = text + current.VWorkLength.ToString() + ad.Messages.bii(2924);
					list.Add(text);
				}
				flag = true;
			}
			return list;
		}

		/// <summary>
		/// Always returns false for this class.
		/// </summary>
		internal bool IsPlaceholder()
		{
			return false;
		}

		/// <summary>
		/// Faces above 2 never collide. Otherwise, the result is true as soon as any entry's round
		/// tool is inside the profile's limit, checked with no tool pass.
		/// </summary>
		internal bool HasFaceCollision()
		{
			if (this.Faccia > 2)
			{
				return false;
			}
			foreach (Tools.ToolEntry datiPezzo in this.GetEntries())
			{
				if (datiPezzo.GetRoundTool().IsInsideLimit(this.machineProfile, null))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Checks whether the previous row's first round tool, moved in Y for each of this row's
		/// entries, stays outside the limit. The shift is the previous pass Y offset minus this
		/// entry's: previous Y 100 with offsets 20 and 5 gives 115. Any entry that puts the tool
		/// inside gives false, and faces above 2 give true without checking.
		/// </summary>
		internal bool IsClearOf(RowMxPezzoOut pLavPrec)
		{
			if (this.Faccia > 2)
			{
				return true;
			}
			Tools.ToolEntry datiPezzo = pLavPrec.GetEntries()[0];
			Machining2.ToolPass tecnologia = null;
			Machining2.ToolPass tecnologia2 = datiPezzo.GetMeasure();
			double num = 0.0;
			// The Y shift is applied to the object that CreateCopy returns, each time starting
			// from the previous tool's own Y, so shifts do not add up across entries.
			CadMemberModel.SectionElement toolPath = datiPezzo.GetRoundTool().CreateCopy();
			foreach (Tools.ToolEntry datiPezzo2 in this.GetEntries())
			{
				tecnologia = datiPezzo2.GetMeasure();
				num = tecnologia2.OffsetY - tecnologia.OffsetY;
				toolPath.InsertPoint.y = datiPezzo.GetRoundTool().InsertPoint.y + num;
				if (toolPath.IsInsideLimit(this.machineProfile, null))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Writes the fields in the order ParseFields reads them, each followed by bii(2924).
		/// Integers are written as they are and doubles are rounded to three decimals, so 12.34567
		/// becomes 12.346. Number text follows the current culture, as Parse does.
		/// </summary>
		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder(1000);
			stringBuilder.Append(this.Codop.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.Faccia.ToString() ).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.Piano.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.NumMacc.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.NumGruppo.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.Orig.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.GenericInt1.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.GenericInt2.ToString()).Append(ad.Messages.bii(2924));
			for (int i = 0; i < this.ColTn.Length; i++)
			{
				stringBuilder.Append(this.ColTn[i].ToString()).Append(ad.Messages.bii(2924));
			}
			stringBuilder.Append(Math.Round(this.QPointX, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QPointY, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QPointZ, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QAngleA, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QAngleB, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QDirectionI, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QDirectionJ, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QDirectionK, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QRelief, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QWorkLength, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.QRunLength, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.VRelief, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.VWorkLength, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.VRunLength, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.GenericDouble1, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.GenericDouble2, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.GenericDouble3, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.Diametro, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.Linea.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.GenericDouble4, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.GenericDouble5, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.GenericInt3.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(this.GenericInt4.ToString()).Append(ad.Messages.bii(2924));
			for (int i = 0; i < this.SeqLevels.Length; i++)
			{
				stringBuilder.Append(this.SeqLevels[i].ToString()).Append(ad.Messages.bii(2924));
			}
			stringBuilder.Append(this.CodSpec.ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.LineaDiProgr, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.IVectorX, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.IVectorY, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.IVectorZ, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.JVectorX, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.JVectorY, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.JVectorZ, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.KVectorX, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.KVectorY, 3).ToString()).Append(ad.Messages.bii(2924));
			stringBuilder.Append(Math.Round(this.KVectorZ, 3).ToString()).Append(ad.Messages.bii(2924));
			return stringBuilder.ToString();
		}
		#region Sub-classes
		internal class SequenceLevelComparer : IComparer<RowMxPezzoOut>
		{
			int IComparer<RowMxPezzoOut>.Compare(RowMxPezzoOut pLav1, RowMxPezzoOut pLav2)
			{
				// Where either first level is 0 only the first levels are compared: rows without one
				// are equal among themselves and come before rows with a positive one. Otherwise the
				// five levels are compared in order and the first difference decides.
				if (pLav1.SeqLevels[0] != 0 && pLav2.SeqLevels[0] != 0)
				{
					// Example: levels (1,2,…) against (1,3,…) give -1 at the second level. If all
					// five match, the final line returns 0 because the first levels are equal.
					for (int i = 0; i < pLav1.SeqLevels.Length; i++)
					{
						if (pLav1.SeqLevels[i] > pLav2.SeqLevels[i])
						{
							return 1;
						}
						if (pLav1.SeqLevels[i] < pLav2.SeqLevels[i])
						{
							return -1;
						}
					}
				}
				return pLav1.SeqLevels[0].CompareTo(pLav2.SeqLevels[0]);
			}
		}

		/// <summary>
		/// Orders rows by Orig, then by position. Within one Orig, rows whose X differs by less
		/// than 0.001 go by Y ascending, and count as equal when Y also differs by less than 0.001.
		/// Otherwise, Orig 0 sorts X ascending and every other Orig sorts X descending. Example:
		/// two rows with Orig 1 at X 100 and 200 give 1, so the row at 200 comes first.
		/// </summary>
		internal class OriginPositionComparer : IComparer<RowMxPezzoOut>
		{
			int IComparer<RowMxPezzoOut>.Compare(RowMxPezzoOut pLav1, RowMxPezzoOut pLav2)
			{
				int num = 0;
				// Equals is not overridden, so this is a reference check that returns 0 only for
				// the same object.
				if (pLav1.Equals(pLav2))
				{
					return 0;
				}
				if (pLav1.Orig == pLav2.Orig)
				{
					if (Math.Abs(pLav1.QPointX - pLav2.QPointX) < 0.001)
					{
						if (Math.Abs(pLav1.QPointY - pLav2.QPointY) < 0.001)
						{
							num = 0;
						}
						else if (pLav1.QPointY > pLav2.QPointY)
						{
							num = 1;
						}
						else
						{
							num = -1;
						}
					}
					else if (pLav1.Orig == 0)
					{
						if (pLav1.QPointX > pLav2.QPointX)
						{
							num = 1;
						}
						else
						{
							num = -1;
						}
					}
					else if (pLav1.QPointX > pLav2.QPointX)
					{
						num = -1;
					}
					else
					{
						num = 1;
					}
				}
				else if (pLav1.Orig > pLav2.Orig)
				{
					num = 1;
				}
				else
				{
					num = -1;
				}
				return num;
			}
		}

		/// <summary>
		/// Orders by X, ascending when built with true and descending with false, treating X values
		/// within 0.001 as equal. Ties then go by Y ascending, again within 0.001. When both match,
		/// the row with the larger QWorkLength comes first, and only a strictly smaller QWorkLength
		/// gives 1.
		/// </summary>
		internal class QxLavComparer : IComparer<RowMxPezzoOut>
		{
			/// <summary>
			/// Set once in the constructor; true selects ascending X.
			/// </summary>
			readonly bool horizontal;

			internal QxLavComparer(bool pOrizontale)
			{
				this.horizontal = pOrizontale;
			}

			int IComparer<RowMxPezzoOut>.Compare(RowMxPezzoOut pLav1, RowMxPezzoOut pLav2)
			{
				int num = 0;
				if (pLav1.Equals(pLav2))
				{
					return 0;
				}
				if (Math.Abs(pLav1.QPointX - pLav2.QPointX) < 0.001)
				{
					if (Math.Abs(pLav1.QPointY - pLav2.QPointY) < 0.001)
					{
						if (pLav1.QWorkLength < pLav2.QWorkLength)
						{
							num = 1;
						}
						else
						{
							num = -1;
						}
					}
					else if (pLav1.QPointY > pLav2.QPointY)
					{
						num = 1;
					}
					else
					{
						num = -1;
					}
				}
				else if (this.horizontal)
				{
					if (pLav1.QPointX > pLav2.QPointX)
					{
						num = 1;
					}
					else
					{
						num = -1;
					}
				}
				else if (pLav1.QPointX > pLav2.QPointX)
				{
					num = -1;
				}
				else
				{
					num = 1;
				}
				return num;
			}
		}
		#endregion
	}
}
#endregion
