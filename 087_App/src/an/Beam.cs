using System;

namespace an
{
	/// <summary>
	/// A depth-control work (record code 50), missing from the tree and written from its use beside
	/// Openings.Opening: a placed element with one value of its own, tr (the record's Phase), which
	/// the row builder writes as the row's fourth double.
	/// </summary>
	internal class Beam : Elements.PlacedElement
	{
		internal double tr;

		internal Beam()
		{ }

		internal Beam(Cutting.CuttingJob job, Records.ProfileRecord record, int serial)
			: base(job, record, serial)
		{
			tr = record.Phase;
		}

		internal override Elements.PlacedElement Clone()
		{
			Beam copy = (Beam)MemberwiseClone();
			copy.Codes = (int[])Codes.Clone();
			return copy;
		}

		internal override bool MatchesBounds(Elements.PlacedElement other)
		{
			return Math.Abs(Ceiling - other.Ceiling) <= 0.001 && Math.Abs(Floor - other.Floor) <= 0.001;
		}

		internal override bool IsEquivalent(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction, Elements.PlacedElement other, Spindle.Correction.ToolCorrection otherCorrection)
		{
			Beam beam = (Beam)other;
			return Math.Abs(Clearance - beam.Clearance) <= 0.001 && Math.Abs(tr - beam.tr) <= 0.001;
		}

		internal override bool IsSameElevation(Elements.PlacedElement other)
		{
			return Math.Abs(Anchor.z - other.Anchor.z) <= 0.001 && Math.Abs(tr - ((Beam)other).tr) <= 0.001;
		}

		/// <summary>
		/// 0 when the work can be made, else the first error code: the same checks as an opening's
		/// (face, tool, machine and slot, clearance, depth, limits).
		/// </summary>
		internal int ts(Cutting.CuttingJob job, Machining.JobRunner runner, Technology.TechnologyLoader technology)
		{
			Machining.Setup.MachineSetup machine;
			Layout2.HeadPairLayout layout;
			Spindle.Correction.ToolCorrection correction;
			int result;

			if (Orientation > 6) return 185;
			ApplyMirror(job);
			if (Orientation == 6 || !job.GetIsAutomatic()) Mirrored = 0;
			if (RegionIndex < 0) return 105;
			if (RegionIndex > 0)
			{
				correction = (Spindle.Correction.ToolCorrection)runner.FindOperationByCode(RegionIndex);
				if (correction == null) return 105;
				SectionIndex = correction.GetPassNumber();
				PartIndex = correction.GetWorkNumber();
				if (SectionIndex > runner.GetMachines().Count) return 180;
				machine = (Machining.Setup.MachineSetup)runner.GetMachines()[SectionIndex - 1];
				layout = machine.FindSectionByCode(PartIndex);
				if (layout == null || PartIndex > layout.Slots().Count) return 181;
				if (!MatchesTag(correction)) return 103;
				if (correction.GetCorrectedSecondaryAngle(Orientation) < Elevation()) return 119;
				if (!runner.HasFlaggedMachine())
				{
					if (!correction.HasBit(Orientation)) return 101;
					result = CheckBounds(machine, correction);
					if (result > 0) return result;
				}
			}
			if (Clearance <= 0) return 134;
			if (Elevation() <= 0) return 156;
			return CheckLimits(runner.GetMachines()[0], job);
		}
	}
}
