/*
 * Holds one machine's limits, speeds and cut-pass ranges, and checks a job against them. The
 * matrix comes from a binary file, and the speeds and air defaults come from the technology record
 * for machineId. LoadMatrix must fill the matrix before ApplyMachineParameters reads rows 0 and 3.
 * Initialize must build the helpers, channel groups and the two cut passes before AdjustCutPasses,
 * GetCurrentSpan, GetTotalLength or ValidateParameters index them. AdjustCutPasses works out each
 * pass's range from the job's board and flags, and it can raise maxSpan. ValidateParameters
 * returns the first failing check as a numeric code, or 0 when every check passes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Machining
{
	internal class MachineProfile
	{
		internal System.Collections.Generic.List<ChannelGroups.ChannelGroup> GetSegments()
		{
			return segments;
		}

		internal System.Collections.Generic.List<Charting.BandState> GetCutPasses()
		{
			return cutPasses;
		}

		internal Envelopes.Envelope GetToolDimensions()
		{
			return toolDimensions;
		}

		internal Sections.SectionBuilder GetToolLimits()
		{
			return toolLimits;
		}

		internal Thresholds.ThresholdSet GetDrillingSettings()
		{
			return drillingSettings;
		}

		internal Ranges.RangeSettings GetRouterSettings()
		{
			return routerSettings;
		}

		internal Counters.CounterSettings GetProcessOptions()
		{
			return processOptions;
		}

		internal Timers.TimerSettings GetCutterSettings()
		{
			return cutterSettings;
		}

		internal double GetMinWidth()
		{
			return minWidth;
		}

		internal double GetMaxWidth()
		{
			return maxWidth;
		}

		internal short GetMode()
		{
			return this.mode;
		}

		internal void SetMode(short value)
		{
			this.mode = value;
		}

		/// <summary>
		/// Adds the first cut pass's step value to the cutter settings interval. If CreateCutPasses
		/// has not run, the list is empty and indexing [0] throws ArgumentOutOfRangeException.
		/// </summary>
		internal double GetTotalLength()
		{
			return this.GetCutPasses()[0].StepValue() + this.cutterSettings.Interval();
		}

		internal bool IsRouterEnabled()
		{
			return this.routerEnabled == 1;
		}

		internal bool HasBlade()
		{
			return this.hasBlade == 1;
		}

		internal bool IsDrillEnabled()
		{
			return this.drillEnabled == 1;
		}

		internal bool IsAlternateCut()
		{
			return this.alternateCut;
		}

		/// <summary>
		/// Slot indexes are one-based, so index 1 reads slotEnds[0] and index 6 reads slotEnds[5].
		/// Zero, negative or values above the array length return 0.0 instead of throwing. The
		/// three getters below follow the same rule.
		/// </summary>
		internal double GetSlotEnd(int index)
		{
			if (index < 1 || index > this.slotEnds.Length)
			{
				return 0.0;
			}
			return this.slotEnds[index - 1];
		}

		internal double GetSlotStart(int index)
		{
			if (index < 1 || index > this.slotStarts.Length)
			{
				return 0.0;
			}
			return this.slotStarts[index - 1];
		}

		internal double GetSlotDepth(int index)
		{
			if (index < 1 || index > this.slotDepths.Length)
			{
				return 0.0;
			}
			return this.slotDepths[index - 1];
		}

		internal double GetSlotFeed(int index)
		{
			if (index < 1 || index > this.slotFeeds.Length)
			{
				return 0.0;
			}
			return this.slotFeeds[index - 1];
		}

		internal int GetMachineId()
		{
			return this.machineId;
		}

		/// <summary>
		/// True for POINT_K1_K2 (0), ACOUSTIC (100), GROOVING (200), and any raw value up to 200,
		/// negatives included. It is false for POINT2 and POINT3.
		/// </summary>
		internal bool IsSmallMachineType()
		{
			return (int)this.GetMachineType() <= 200;
		}

		internal double GetMaxSpan()
		{
			return this.maxSpan;
		}

		internal double GetMinDepth()
		{
			return this.minDepth;
		}

		internal double GetMaxDepth()
		{
			return this.maxDepth;
		}

		/// <summary>
		/// Returns the width of the first pass's range, or the second pass's width when the first
		/// is disabled. It does not check whether the second pass is enabled.
		/// </summary>
		internal double GetCurrentSpan()
		{
			double span = this.cutPasses[0].Range.MaxValue - this.cutPasses[0].Range.MinValue;
			if (!this.cutPasses[0].IsEnabled())
			{
				span = this.cutPasses[1].Range.MaxValue - this.cutPasses[1].Range.MinValue;
			}
			return span;
		}

		/// <summary>
		/// A thickness of zero or less gives 3.0. This covers a matrix too narrow for column 31,
		/// where the field keeps its initial 0.0.
		/// </summary>
		internal double GetThickness()
		{
			if (this.thickness <= 0.0)
			{
				return 3.0;
			}
			return this.thickness;
		}

		internal double GetKerfWidth()
		{
			return this.kerfWidth;
		}

		internal double[,] GetMatrix()
		{
			return this.matrix;
		}

		/// <summary>
		/// Adds one to the id with no check against how many machines exist.
		/// </summary>
		internal int GetNextMachineId()
		{
			return this.machineId + 1;
		}

		internal double GetSecondaryOffset()
		{
			return this.secondaryOffset;
		}

		internal double GetBladeOffset()
		{
			return this.bladeOffset;
		}

		internal double GetRallInPercent()
		{
			return this.rallInPercent;
		}

		internal double GetRallOutPercent()
		{
			return this.rallOutPercent;
		}

		internal bool IsEnabled()
		{
			return this.enabled == 1;
		}

		internal double GetMinAngle()
		{
			return this.minAngle;
		}

		internal double GetMaxAngle()
		{
			return this.maxAngle;
		}

		internal int GetBaseLimit()
		{
			return this.baseLimit;
		}

		internal int GetConfiguredLimit()
		{
			return this.configuredLimit;
		}

		internal MachineProfile.MachineType GetMachineType()
		{
			return (MachineProfile.MachineType)this.machineType;
		}

		internal double GetInsertedArcVelocity()
		{
			return this.insertedArcVelocity;
		}

		/// <summary>
		/// Returns -1 when the file is missing, 194 when any exception occurs while opening or
		/// reading it, and 0 otherwise. A file shorter than its header announces ends in
		/// EndOfStreamException, which becomes 194. A negative row or column count makes the array
		/// allocation throw, which also ends in 194.
		/// </summary>
		internal int LoadMatrix()
		{
			int result = 0;
			FileStream fileStream = null;
			BinaryReader binaryReader = null;
			string path = (RalneVo.ClassLibraries.PrinefenIni.GetDirModule(this.machineId) + ad.Messages.bii(3114)).ToUpperInvariant();
			if (!File.Exists(path))
			{
				return -1;
			}
			try
			{
				fileStream = File.Open(path, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
				binaryReader = new System.IO.BinaryReader(fileStream);
				// The header comes first, then the doubles in row-major order: every column of row
				// 0, then row 1, and so on.
				if (this.ReadHeader(binaryReader))
				{
					this.matrix = new double[this.header.RowCount, this.header.ColumnCount];
					for (int i = 0; i < this.header.RowCount; i++)
					{
						for (int j = 0; j < this.header.ColumnCount; j++)
						{
							this.matrix[i, j] = binaryReader.ReadDouble();
						}
					}
				}
			}
			catch
			{
				result = 194;
			}
			finally
			{
				// Runs on success and on failure. It closes the reader first and then the stream.
				if (binaryReader != null)
				{
					binaryReader.Close();
				}
				if (fileStream != null)
				{
					fileStream.Close();
				}
			}
			return result;
		}

		/// <summary>
		/// Copies air defaults, speeds and RPM limits from the technology record for this
		/// machineId. Machine limits then come from matrix row 0 and slot data from row 3. The
		/// matrix must already be loaded and have at least 4 rows, and columns 0 to 20 of row 0 are
		/// read without a bounds check.
		/// </summary>
		internal void ApplyMachineParameters()
		{
			int block = 0;
			int column = 0;
			RalneVo.Tecno.v2.ParMachineStruct parMachine = this.technology.GetMachine(this.machineId);
			this.defaultAirBlade = parMachine.DefaultAir.DefaultAirBlade;
			this.defaultAirHor = parMachine.DefaultAir.DefaultAirHor;
			this.defaultAirLateral = parMachine.DefaultAir.DefaultAirLateral;
			this.defaultAirRouter = parMachine.DefaultAir.DefaultAirRouter;
			this.defaultAirVer = parMachine.DefaultAir.DefaultAirVer;
			this.defaultAirInsert = parMachine.DefaultAir.DefaultAirInsert;
			this.rallInPercent = parMachine.Speed.PercRallIn;
			this.rallOutPercent = parMachine.Speed.PercRallOut;
			this.velInBlade = parMachine.Speed.VelInBlade;
			this.velInHorDrill = parMachine.Speed.VelInHorDrill;
			this.velInRouter = parMachine.Speed.VelInRouter;
			this.insertedArcVelocity = parMachine.Speed.VelInsertedArc;
			this.velInterpBlade = parMachine.Speed.VelInterpBlade;
			this.velInterpRouter = parMachine.Speed.VelInterpRouter;
			this.velInVerDrill = parMachine.Speed.VelInVerDrill;
			this.maxRpmDrill = parMachine.Speed.MaxRPMDrill;
			this.maxRpmRouter = parMachine.Speed.MaxRPMRouter;
			this.maxRpmBlade = parMachine.Speed.MaxRPMBlade;
			this.machineType = Convert.ToInt16(this.matrix[0, 0]);
			this.minDepth = this.matrix[0, 2];
			this.maxDepth = this.matrix[0, 3];
			this.minWidth = this.matrix[0, 4];
			this.maxWidth = this.matrix[0, 5];
			this.minAngle = this.matrix[0, 6];
			this.maxAngle = this.matrix[0, 7];
			this.hasBlade = Convert.ToInt16(this.matrix[0, 8]);
			// Resets maxSpan on each call. AdjustCutPasses only raises it with Math.Max, so
			// afterwards it stays at least 1000000.0.
			this.maxSpan = 1000000.0;
			this.secondaryOffset = this.matrix[0, 10];
			this.bladeOffset = this.matrix[0, 13];
			this.kerfWidth = this.matrix[0, 12];
			this.routerEnabled = Convert.ToInt16(this.matrix[0, 20]);
			// Columns 31 and 22 are optional. On a narrower matrix, thickness and drillEnabled
			// keep their earlier values, which start at 0.
			if (this.matrix.GetUpperBound(1) >= 31)
			{
				this.thickness = this.matrix[0, 31];
			}
			if (this.matrix.GetUpperBound(1) >= 22)
			{
				this.drillEnabled = Convert.ToInt16(this.matrix[0, 22]);
			}
			// Each slot reads four consecutive columns of row 3, starting at 2 + block*4. block
			// stays 0 for i = 0 and i = 1, so both read columns 2 to 5. For i = 5, block is 4,
			// which gives columns 18 to 21. A column past the upper bound leaves that slot value
			// unchanged.
			for (int i = 0; i < this.slotStarts.Length; i++)
			{
				if (i > 0)
				{
					block = i - 1;
				}
				column = 2 + block * 4;
				if (this.matrix.GetUpperBound(1) >= column)
				{
					this.slotStarts[i] = this.matrix[3, column];
				}
				column = 3 + block * 4;
				if (this.matrix.GetUpperBound(1) >= column)
				{
					this.slotEnds[i] = this.matrix[3, column];
				}
				column = 4 + block * 4;
				if (this.matrix.GetUpperBound(1) >= column)
				{
					this.slotDepths[i] = this.matrix[3, column];
				}
				column = 5 + block * 4;
				if (this.matrix.GetUpperBound(1) >= column)
				{
					this.slotFeeds[i] = this.matrix[3, column];
				}
			}
		}

		/// <summary>
		/// The six helper objects receive this profile before the groups and passes exist. If
		/// channel-group creation sets an error code, no cut passes are made, and later code that
		/// indexes cutPasses[0] throws.
		/// </summary>
		internal void Initialize()
		{
			this.toolDimensions = new Envelopes.Envelope(this);
			this.toolLimits = new Sections.SectionBuilder(this);
			this.drillingSettings = new Thresholds.ThresholdSet(this);
			this.routerSettings = new Ranges.RangeSettings(this);
			this.processOptions = new Counters.CounterSettings(this);
			this.cutterSettings = new Timers.TimerSettings(this);
			this.CreateChannelGroups();
			if (this.reporter.ErrorCode() != 0)
			{
				return;
			}
			this.CreateCutPasses();
		}

		/// <summary>
		/// Searches every group and every slot in list order and returns the first group holding
		/// the slot number. It returns null when nothing matches or there are no segments.
		/// </summary>
		internal ChannelGroups.ChannelGroup FindSegmentContaining(int slotNumber)
		{
			foreach (ChannelGroups.ChannelGroup group in this.GetSegments())
			{
				foreach (Tracks.TrackSlot slot in group.Items())
				{
					if (slot.SlotNumber() == slotNumber)
					{
						return group;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Uses the same search as FindSegmentContaining but returns the matching slot itself
		/// instead of its group.
		/// </summary>
		internal Tracks.TrackSlot FindSegmentNode(int slotNumber)
		{
			foreach (ChannelGroups.ChannelGroup group in this.GetSegments())
			{
				foreach (Tracks.TrackSlot slot in group.Items())
				{
					if (slot.SlotNumber() == slotNumber)
					{
						return slot;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first non-null result of FindByCode across groups in list order. It returns
		/// null when no group has the code.
		/// </summary>
		internal Machining2.ToolPass FindSegmentToolByCode(int code)
		{
			Machining2.ToolPass toolPass = null;
			foreach (ChannelGroups.ChannelGroup group in this.GetSegments())
			{
				toolPass = group.FindByCode(code);
				if (toolPass != null)
				{
					break;
				}
			}
			return toolPass;
		}

		internal Machining2.ToolPass FindSegmentToolByKind(int index)
		{
			Machining2.ToolPass toolPass = null;
			foreach (ChannelGroups.ChannelGroup group in this.GetSegments())
			{
				toolPass = group.FindByIndex(index);
				if (toolPass != null)
				{
					break;
				}
			}
			return toolPass;
		}

		/// <summary>
		/// Tool kind 81 maps to the drill limit, 89 and 91 to the router limit, and 95 to the blade
		/// limit. Any other kind returns 0.
		/// </summary>
		internal int GetMaxRpm(int toolKind)
		{
			int result = 0;
			switch (toolKind)
			{
			case 81:
				result = this.maxRpmDrill;
				break;
			case 89:
			case 91:
				result = this.maxRpmRouter;
				break;
			case 95:
				result = this.maxRpmBlade;
				break;
			}
			return result;
		}

		/// <summary>
		/// Ignores both arguments and always returns 0.0.
		/// </summary>
		internal double GetReservedValue(int toolKind, int face)
		{
			return 0.0;
		}

		/// <summary>
		/// Picks a feed by tool kind, with 10.0 as the last fallback for kinds 81, 89, 91 and 95.
		/// For example, kind 95 with a null toolPass and defaultAirBlade of 0 returns 10.0. Kind 50
		/// returns defaultAirInsert with no fallback, so it can be 0. Unknown kinds return 0.0.
		/// </summary>
		internal double GetDefaultFeed(int toolKind, int face, Machining2.ToolPass toolPass)
		{
			double feed = 0.0;
			switch (toolKind)
			{
			case 81:
				// Faces up to 2 use the vertical default, 3 and 5 the horizontal default, and 4
				// and 6 the lateral default. Any other face leaves feed at 0, so it falls through
				// to 10.0.
				if (face <= 2)
				{
					feed = this.defaultAirVer;
				}
				else if (face == 3 || face == 5)
				{
					feed = this.defaultAirHor;
				}
				else if (face == 4 || face == 6)
				{
					feed = this.defaultAirLateral;
				}
				if (feed <= 0.0)
				{
					feed = 10.0;
				}
				break;
			case 50:
				feed = this.defaultAirInsert;
				break;
			case 89:
			case 91:
				// The tool pass's own length delta takes priority. The router default is used only
				// when that delta is zero or less, or toolPass is null.
				if (toolPass != null)
				{
					feed = toolPass.GetLengthDelta();
				}
				if (feed <= 0.0)
				{
					feed = this.defaultAirRouter;
				}
				if (feed <= 0.0)
				{
					feed = 10.0;
				}
				break;
			case 95:
				if (toolPass != null)
				{
					feed = toolPass.GetLengthDelta();
				}
				if (feed <= 0.0)
				{
					feed = this.defaultAirBlade;
				}
				if (feed <= 0.0)
				{
					feed = 10.0;
				}
				break;
			}
			return feed;
		}

		internal void SetMachineType(MachineProfile.MachineType type)
		{
			this.machineType = (short)type;
		}

		/// <summary>
		/// alternateCut is cleared before the type check. Machines above type 200 therefore end
		/// with alternateCut false, their cut-pass ranges unchanged, and maxSpan untouched.
		/// </summary>
		internal void AdjustCutPasses()
		{
			double limit = 0.0;
			double span = 0.0;
			double margin = 0.0;
			this.alternateCut = false;
			if (!this.IsSmallMachineType())
			{
				return;
			}
			Charting.BandState first = this.GetCutPasses()[0];
			Charting.BandState second = this.GetCutPasses()[1];
			first.Range.MinValue = first.Maximum();
			first.Range.MaxValue = first.Minimum();
			first.StepValue(first.InitialStep());
			second.Range.MinValue = second.Maximum();
			second.Range.MaxValue = second.Minimum();
			second.StepValue(second.InitialStep());
			// When flag bit 1 is set, each pass's step grows by 5.0 over its initial step.
			if (this.job.IsFlagBit1Set())
			{
				first.StepValue(first.StepValue() + 5.0);
				second.StepValue(second.StepValue() + 5.0);
			}
			// For GROOVING, the limit is 2 × first.PercentAmount + Threshold + 65. Other types use
			// at least 499; for example, BasePrice 100 and Threshold 50 give Math.Max(499, 250) =
			// 499.
			if (this.GetMachineType() == MachineProfile.MachineType.GROOVING)
			{
				limit = first.PercentAmount() * 2.0 + this.GetToolDimensions().Threshold() + 65.0;
			}
			else
			{
				limit = Math.Max(499.0, first.BasePrice() * 2.0 + this.GetToolDimensions().Threshold());
			}
			// Alternate cutting needs the second pass enabled, and either the cross-cut profile
			// spec or a board wider than limit. The first pass then ends at Decay, and the second
			// starts Threshold + second.BasePrice further on. Any positive AndMask cancels it, and
			// the block below then overwrites these ranges.
			if (second.IsEnabled())
			{
				if (this.job.GetProfileSpec() == Cutting.Profiles.ProfileCut.TipoProfiloSpec.PROF_SPEC_TAGLIO_TRASV || this.job.GetBoardWidth() > limit)
				{
					this.alternateCut = true;
					first.Range.MaxValue = this.GetToolDimensions().Decay();
					second.Range.MinValue = this.GetToolDimensions().Decay() + this.GetToolDimensions().Threshold() + second.BasePrice();
				}
				if (this.job.GetAndMask() > 0)
				{
					this.alternateCut = false;
				}
			}
			// Without alternate cutting, both ranges are reloaded. With two passes, each is
			// trimmed by 0.001, and the first pass's top is capped to keep second.BasePrice +
			// SecondOffset below the second's top. The second pass's bottom is raised by the same
			// gap above the first's bottom.
			if (!this.alternateCut)
			{
				first.Range.MinValue = first.Maximum();
				first.Range.MaxValue = first.Minimum();
				second.Range.MinValue = second.Maximum();
				second.Range.MaxValue = second.Minimum();
				if (second.IsEnabled())
				{
					second.Range.MaxValue -= 0.001;
					first.Range.MaxValue = Math.Min(first.Range.MaxValue, second.Range.MaxValue - second.BasePrice() - second.SecondOffset());
					first.Range.MinValue += 0.001;
					second.Range.MinValue = Math.Max(second.Range.MinValue, first.Range.MinValue + second.BasePrice() + second.SecondOffset());
					// AndMask 1 collapses the second pass to a single point and disables it.
					// AndMask 2 does the same to the first pass.
					if (this.job.GetAndMask() == 1)
					{
						second.Range.MinValue = second.Range.MaxValue;
						second.IsEnabled(false);
					}
					if (this.job.GetAndMask() == 2)
					{
						first.Range.MaxValue = first.Range.MinValue;
						first.IsEnabled(false);
					}
				}
				else
				{
					first.Range.MinValue += 0.001;
					first.Range.MaxValue -= 0.001;
				}
				// With warning level 1 or flag bit 2, each bound moves inward by half the kerf
				// width, clamped so MinValue never passes MaxValue. For example, a range of 10..12
				// with margin 1.5 gives MinValue = Math.Min(11.5, 12) = 11.5, then MaxValue =
				// Math.Max(10.5, 11.5) = 11.5.
				if (this.job.GetWarningLevel() == 1 || this.job.IsFlagBit2Set())
				{
					margin = Math.Max(margin, this.kerfWidth / 2.0);
				}
				first.Range.MinValue = Math.Min(first.Range.MinValue + margin, first.Range.MaxValue);
				first.Range.MaxValue = Math.Max(first.Range.MaxValue - margin, first.Range.MinValue);
				second.Range.MinValue = Math.Min(second.Range.MinValue + margin, second.Range.MaxValue);
				second.Range.MaxValue = Math.Max(second.Range.MaxValue - margin, second.Range.MinValue);
			}
			// maxSpan only ever grows here. Since ApplyMachineParameters sets it to 1000000.0, a
			// span below that leaves it unchanged.
			span = first.PercentAmount() + second.PercentAmount() + second.SecondOffset();
			this.maxSpan = Math.Max(this.maxSpan, span);
		}

		/// <summary>
		/// Checks run in a fixed order and the first failure returns its code. Each board dimension
		/// is compared with one stored min/max pair, the lower bound first.
		/// </summary>
		internal int ValidateParameters()
		{
			if (this.job.GetBoardWidth() < this.GetMinDepth())
			{
				return 145;
			}
			if (this.job.GetBoardWidth() > this.GetMaxDepth())
			{
				return 146;
			}
			if (this.job.GetBoardHeight() < this.GetMinWidth())
			{
				return 147;
			}
			if (this.job.GetBoardHeight() > this.GetMaxWidth())
			{
				return 148;
			}
			if (this.job.GetBoardDepth() < this.GetMinAngle())
			{
				return 149;
			}
			if (this.job.GetBoardDepth() > this.GetMaxAngle())
			{
				return 150;
			}
			if (this.GetProcessOptions().IsEnabled() && this.GetProcessOptions().Count() <= 0)
			{
				return 151;
			}
			// An empty pass list skips this check. Otherwise, any pass whose PercentAmount exceeds
			// the board width returns 166.
			foreach (Charting.BandState pass in this.GetCutPasses())
			{
				if (pass.PercentAmount() > this.job.GetBoardWidth())
				{
					return 166;
				}
			}
			// The blade flag and the technology's spindle value for slot 104 must agree. No blade
			// with a positive value returns 178, and a blade with a value of 0 returns 177.
			if (!this.HasBlade())
			{
				if (this.technology.GetRelativeSpindle(this.GetMachineId(), 0, 104) > 0)
				{
					return 178;
				}
			}
			else if (this.technology.GetRelativeSpindle(this.GetMachineId(), 0, 104) == 0)
			{
				return 177;
			}
			// Added items require the router to be enabled and an AndMask of zero or less.
			if (this.job.HasAddedItems())
			{
				if (!this.IsRouterEnabled())
				{
					return 186;
				}
				if (this.job.GetAndMask() > 0)
				{
					return 200;
				}
			}
			return 0;
		}

		/// <summary>
		/// toolDimensions is cloned and toolLimits replaced by CreateEmpty, while the other four
		/// settings are assigned directly. Groups and passes are cloned one by one. reporter, job,
		/// technology, header and matrix are not copied, so the clone keeps their defaults.
		/// </summary>
		internal MachineProfile Clone()
		{
			MachineProfile clone = new MachineProfile();
			clone.toolDimensions = this.toolDimensions.Clone();
			clone.toolLimits = this.toolLimits.CreateEmpty();
			clone.drillingSettings = this.drillingSettings;
			clone.routerSettings = this.routerSettings;
			clone.processOptions = this.processOptions;
			clone.cutterSettings = this.cutterSettings;
			foreach (ChannelGroups.ChannelGroup group in this.GetSegments())
			{
				clone.GetSegments().Add(group.Clone());
			}
			foreach (Charting.BandState pass in this.GetCutPasses())
			{
				clone.GetCutPasses().Add(pass.Clone());
			}
			clone.alternateCut = this.alternateCut;
			clone.maxWidth = this.maxWidth;
			clone.minWidth = this.minWidth;
			clone.mode = this.mode;
			clone.routerEnabled = this.routerEnabled;
			clone.hasBlade = this.hasBlade;
			clone.defaultAirBlade = this.defaultAirBlade;
			clone.defaultAirHor = this.defaultAirHor;
			clone.defaultAirLateral = this.defaultAirLateral;
			clone.defaultAirRouter = this.defaultAirRouter;
			clone.defaultAirVer = this.defaultAirVer;
			clone.defaultAirInsert = this.defaultAirInsert;
			clone.drillEnabled = this.drillEnabled;
			clone.maxDepth = this.maxDepth;
			clone.minDepth = this.minDepth;
			clone.maxSpan = this.maxSpan;
			clone.maxRpmDrill = this.maxRpmDrill;
			clone.maxRpmRouter = this.maxRpmRouter;
			clone.maxRpmBlade = this.maxRpmBlade;
			clone.machineId = this.machineId;
			clone.secondaryOffset = this.secondaryOffset;
			clone.bladeOffset = this.bladeOffset;
			clone.kerfWidth = this.kerfWidth;
			clone.thickness = this.thickness;
			clone.rallInPercent = this.rallInPercent;
			clone.rallOutPercent = this.rallOutPercent;
			clone.enabled = this.enabled;
			clone.maxAngle = this.maxAngle;
			clone.minAngle = this.minAngle;
			clone.machineType = this.machineType;
			clone.velInBlade = this.velInBlade;
			clone.velInHorDrill = this.velInHorDrill;
			clone.velInRouter = this.velInRouter;
			clone.insertedArcVelocity = this.insertedArcVelocity;
			clone.velInterpRouter = this.velInterpRouter;
			clone.velInterpBlade = this.velInterpBlade;
			clone.velInVerDrill = this.velInVerDrill;
			clone.baseLimit = this.baseLimit;
			clone.configuredLimit = this.configuredLimit;
			// Copies all six entries into the clone's own arrays, made by the parameterless
			// constructor.
			Array.Copy(this.slotStarts, clone.slotStarts, this.slotStarts.Length);
			Array.Copy(this.slotEnds, clone.slotEnds, this.slotEnds.Length);
			Array.Copy(this.slotDepths, clone.slotDepths, this.slotDepths.Length);
			Array.Copy(this.slotFeeds, clone.slotFeeds, this.slotFeeds.Length);
			return clone;
		}

		/// <summary>
		/// Reads an Int32 version, two Int16 counts and ten Int32 values, which is 48 little-endian
		/// bytes. Only RowCount and ColumnCount are used afterwards, and the method returns true
		/// without checking any value.
		/// </summary>
		private bool ReadHeader(BinaryReader reader)
		{
			this.header.Version = reader.ReadInt32();
			this.header.RowCount = reader.ReadInt16();
			this.header.ColumnCount = reader.ReadInt16();
			this.header.Value1 = reader.ReadInt32();
			this.header.Value2 = reader.ReadInt32();
			this.header.Value3 = reader.ReadInt32();
			this.header.Value4 = reader.ReadInt32();
			this.header.Value5 = reader.ReadInt32();
			this.header.Value6 = reader.ReadInt32();
			this.header.Value7 = reader.ReadInt32();
			this.header.Value8 = reader.ReadInt32();
			this.header.Value9 = reader.ReadInt32();
			this.header.Value10 = reader.ReadInt32();
			return true;
		}

		/// <summary>
		/// The loop runs once, for index 0. The group is added only if the reporter shows no error
		/// and at least one tail is enabled, so segments can stay empty.
		/// </summary>
		private void CreateChannelGroups()
		{
			ChannelGroups.ChannelGroup group = null;
			for (short index = 0; index < 1; index += 1)
			{
				group = new ChannelGroups.ChannelGroup(this, this.reporter, this.technology, this.job, index);
				if (this.reporter.ErrorCode() != 0)
				{
					return;
				}
				if (!group.AnyTailEnabled())
				{
					break;
				}
				this.segments.Add(group);
			}
		}

		/// <summary>
		/// Always adds exactly two passes, index 0 and index 1, which AdjustCutPasses and
		/// GetCurrentSpan index directly.
		/// </summary>
		private void CreateCutPasses()
		{
			Charting.BandState pass = null;
			for (short index = 0; index < 2; index += 1)
			{
				pass = new Charting.BandState(this, index);
				this.cutPasses.Add(pass);
			}
		}

		/// <summary>
		/// Used by Clone. It only allocates the lists and the six-entry slot arrays, leaving job,
		/// reporter and technology unset.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal MachineProfile()
		{
			this.segments = new System.Collections.Generic.List<ChannelGroups.ChannelGroup>();
			this.cutPasses = new System.Collections.Generic.List<Charting.BandState>();
			this.slotStarts = new double[6];
			this.slotEnds = new double[6];
			this.slotDepths = new double[6];
			this.slotFeeds = new double[6];
		}

		/// <summary>
		/// index becomes machineId. baseLimit comes from the Kind 2500 entity, Value2 for machine 0
		/// and Value4 for machine 1, and stays 0 for any other index.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal MachineProfile(Reporting.StatusReporter reporter, App.Optimization.OptimizationJob job, Technology.TechnologyLoader technology, int index)
		{
			this.segments = new System.Collections.Generic.List<ChannelGroups.ChannelGroup>();
			this.cutPasses = new System.Collections.Generic.List<Charting.BandState>();
			this.slotStarts = new double[6];
			this.slotEnds = new double[6];
			this.slotDepths = new double[6];
			this.slotFeeds = new double[6];
			this.reporter = reporter;
			this.job = job;
			this.technology = technology;
			this.machineId = index;
			ConfigRecord record = this.job.GetEntities().Find((ConfigRecord delRow) => delRow.Kind == 2500);
			if (index == 0)
			{
				this.baseLimit = Convert.ToInt32(record.Value2);
			}
			if (index == 1)
			{
				this.baseLimit = Convert.ToInt32(record.Value4);
			}
			// int.Parse throws FormatException when the INI value is not an integer.
			this.configuredLimit = int.Parse(RalneVo.ClassLibraries.PrinefenIni.GetIniStringInSection(ad.Messages.bii(3062), ad.Messages.bii(3084), ad.Messages.bii(2156)));
		}

		/// <summary>
		/// Filled by ReadHeader. RowCount and ColumnCount size the matrix.
		/// </summary>
		private MachineProfile.ProfileHeader header;
		private Reporting.StatusReporter reporter;
		private App.Optimization.OptimizationJob job;
		private Technology.TechnologyLoader technology;
		private Envelopes.Envelope toolDimensions;
		private Sections.SectionBuilder toolLimits;
		private Counters.CounterSettings processOptions;
		private Ranges.RangeSettings routerSettings;
		private Timers.TimerSettings cutterSettings;
		private Thresholds.ThresholdSet drillingSettings;
		private System.Collections.Generic.List<ChannelGroups.ChannelGroup> segments;
		private System.Collections.Generic.List<Charting.BandState> cutPasses;
		/// <summary>
		/// Stays null until LoadMatrix reads a header, and ApplyMachineParameters reads it without
		/// a null check.
		/// </summary>
		private double[,] matrix;
		/// <summary>
		/// Set only by AdjustCutPasses and copied by Clone.
		/// </summary>
		private bool alternateCut;
		private int machineId;
		private int baseLimit;
		private int configuredLimit;
		private int maxRpmDrill;
		private int maxRpmRouter;
		private int maxRpmBlade;
		private short machineType;
		private short enabled;
		private short mode;
		private short hasBlade;
		private short routerEnabled;
		private short drillEnabled;
		private double minDepth;
		private double maxDepth;
		private double minWidth;
		private double maxWidth;
		private double minAngle;
		private double maxAngle;
		private double maxSpan = 0.0;
		private double secondaryOffset = 0.0;
		private double bladeOffset = 0.0;
		private double kerfWidth = 0.0;
		private double thickness = 0.0;
		private double rallInPercent = 0.0;
		private double rallOutPercent = 0.0;
		private double insertedArcVelocity = 0.0;
		private double velInBlade = 0.0;
		private double velInHorDrill = 0.0;
		private double velInVerDrill = 0.0;
		private double velInRouter = 0.0;
		private double velInterpRouter = 0.0;
		private double velInterpBlade = 0.0;
		private double defaultAirBlade = 0.0;
		private double defaultAirHor = 0.0;
		private double defaultAirLateral = 0.0;
		private double defaultAirVer = 0.0;
		private double defaultAirRouter = 0.0;
		private double defaultAirInsert = 0.0;
		/// <summary>
		/// Six entries per array, read through one-based getters and filled from matrix row 3.
		/// </summary>
		private double[] slotStarts;
		private double[] slotEnds;
		private double[] slotDepths;
		private double[] slotFeeds;

		/// <summary>
		/// The field order here differs from the file layout. The file order is the read order in
		/// ReadHeader.
		/// </summary>
		internal struct ProfileHeader
		{
			internal int Version;

			internal int Value1;

			internal int Value2;

			internal int Value3;

			internal int Value4;

			internal int Value5;

			internal int Value6;

			internal int Value7;

			internal int Value8;

			internal int Value9;

			internal int Value10;

			internal short RowCount;

			internal short ColumnCount;
		}

		/// <summary>
		/// Stored as a short in machineType. IsSmallMachineType splits these values at 200.
		/// </summary>
		internal enum MachineType : short
		{
			POINT_K1_K2,
			ACOUSTIC = 100,
			GROOVING = 200,
			POINT2 = 1000,
			POINT3 = 2000
		}
	}
}
