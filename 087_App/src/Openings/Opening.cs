/*
 * Defines an opening type of placed element. It adds a Sill value, a field-by-field Clone, and
 * equality checks on bounds, size and elevation. Its size getters fall back from the element's own
 * values to the tool correction and then to machine setup values. Validate normalises the element
 * (mirroring, section and part indices, Ceiling and Floor) while checking it against the runner's
 * machines. It returns 0 on success or a numeric code at the first failure; any changes made
 * before that return stay on the element.
 */
using System;

using RalneVo.CadOpti.v2;
using RalneVo.CadGeos.v2;
using RalneVo.Tecno.v2;
using RalneVo.TorriNia;
// using RalneVo.TpaLanguage.v2; (no file holds it; nothing of it is used)
using System.Windows.Forms;
// using RalneVo.TpaIni.v2; (no file holds it; nothing of it is used)

namespace Openings
{
	class Opening : Elements.PlacedElement
	{
		/// <summary>
		/// Set from the record's Phase, compared by IsSameElevation and copied by Clone.
		/// </summary>
		internal double Sill;

		/// <summary>
		/// Used by Clone; the base constructor allocates Codes and every other field keeps its
		/// default until copied.
		/// </summary>
		internal Opening()
		{ }

		internal Opening(Cutting.CuttingJob job, Records.ProfileRecord record, int serial)
			: base(job, record, serial)
		{
			Sill = record.Phase;
		}

		internal override Elements.PlacedElement Clone()
		{
			Opening copy = new Opening();
			copy.MaterialIndex = this.MaterialIndex;
			copy.Sill = this.Sill;
			copy.Clearance = this.Clearance;
			copy.Orientation = this.Orientation;
			copy.MaxY = this.MaxY;
			copy.Parity = this.Parity;
			copy.Group = this.Group;
			copy.Serial = this.Serial;
			copy.MaxX = this.MaxX;
			copy.Code = this.Code;
			copy.Grade = this.Grade;
			copy.ElementClass = this.ElementClass;
			copy.PartIndex = this.PartIndex;
			copy.SectionIndex = this.SectionIndex;
			copy.RegionIndex = this.RegionIndex;
			copy.BaseX = this.BaseX;
			copy.BaseY = this.BaseY;
			copy.BaseZ = this.BaseZ;
			copy.Mirrored = this.Mirrored;
			copy.Revision = this.Revision;
			copy.Extent = this.Extent;
			copy.Origin.PntSet(this.Origin.x, this.Origin.y, this.Origin.z);
			copy.Anchor.PntSet(this.Anchor.x, this.Anchor.y, this.Anchor.z);
			copy.Ceiling = this.Ceiling;
			copy.Floor = this.Floor;
			// Copies into the copy's own Codes array made by the base constructor, so the two
			// elements never share that array.
			Array.Copy(this.Codes, copy.Codes, this.Codes.Length);
			copy.TagCode = this.TagCode;
			copy.Threshold = this.Threshold;
			copy.Span = this.Span;
			copy.Height = this.Height;
			copy.Quantity = this.Quantity;
			copy.Depth = this.Depth;
			copy.AxisU.X = this.AxisU.X;
			copy.AxisU.Y = this.AxisU.Y;
			copy.AxisU.Z = this.AxisU.Z;
			copy.AxisV.X = this.AxisV.X;
			copy.AxisV.Y = this.AxisV.Y;
			copy.AxisV.Z = this.AxisV.Z;
			copy.AxisW.X = this.AxisW.X;
			copy.AxisW.Y = this.AxisW.Y;
			copy.AxisW.Z = this.AxisW.Z;
			return copy;
		}

        /// <summary>
        /// Only Ceiling and Floor are compared, each within 0.001; position is ignored.
        /// </summary>
        internal override bool MatchesBounds(Elements.PlacedElement other)
        {
            if (Math.Abs(Ceiling - other.Ceiling) > 0.001) return false;
            if (Math.Abs(Floor - other.Floor) > 0.001)
            {
                return false;
            }
            return true;
        }

		/// <summary>
		/// other must be an Opening or the cast throws. Width, height, depth and count are each
		/// resolved with that element's own correction and must agree within 0.001. Because count
		/// is an integer, any difference in count fails.
		/// </summary>
		internal override bool IsEquivalent(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction, Elements.PlacedElement other, Spindle.Correction.ToolCorrection otherCorrection)
		{
			Opening opening;
			double mine,theirs;

			opening = (Opening)other;
			mine = this.GetWidth(setup,correction);
			theirs = opening.GetWidth(setup,otherCorrection);
			if (Math.Abs(mine - theirs) > 0.001) return false;
			mine = GetHeight(setup,correction);
			theirs = opening.GetHeight(setup,otherCorrection);
			if (Math.Abs(mine - theirs) > 0.001) return false;
			mine = GetDepth(setup,correction);
			theirs = opening.GetDepth(setup,otherCorrection);
			if (Math.Abs(mine - theirs) > 0.001) return false;
			mine = GetCount(setup,correction);
			theirs = opening.GetCount(setup,otherCorrection);
			if (Math.Abs(mine - theirs) > 0.001) return false;
			return true;
		}

		/// <summary>
		/// Equal when both anchor z and Sill match within 0.001.
		/// </summary>
		internal override bool IsSameElevation(Elements.PlacedElement other)
		{
			Opening opening = (Opening)other ;

			if (Math.Abs(this.Anchor.z - other.Anchor.z) > 0.001) return false;
			if (Math.Abs(this.Sill - opening.Sill) > 0.001) return false;
			return true;
		}

		/// <summary>
		/// Falls back from Span to the correction, then to the setup, then to 1, so the result is
		/// always positive. Example: Span 0, fifth length 0 and velocity 12 give 12.
		/// </summary>
		internal double GetWidth(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction)
		{
			double width = Span;
			if (width <= 0) width = correction.GetFifthLength();
			if (width <= 0) width = setup.GetVelocity(MaterialIndex,Orientation);
			if (width <= 0) width = 1;
			return width;
		}

		/// <summary>
		/// Falls back to a percentage of the width. Example: width 20 and RallInPercent 50 give 10.
		/// </summary>
		internal double GetHeight(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction)
		{
			double height = this.Height;
			if (height <= 0) height = correction.GetSixthLength();
			if (height <= 0) height = GetWidth(setup,correction) * setup.RallInPercent() / 100d;
			return height;
		}

		/// <summary>
		/// Works like GetHeight, but uses the seventh length and RallOutPercent.
		/// </summary>
		internal double GetDepth(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction)
		{
			double depth = Depth;
			if (depth <= 0) depth = correction.GetSeventhLength();
			if (depth <= 0) depth = GetWidth(setup,correction) * setup.RallOutPercent() / 100d;
			return depth;
		}

		/// <summary>
		/// Example: Quantity 0, material kind 8, blade count 6, speed limit 2 and maximum 5 go 8,
		/// then 6, then stay 6, then become 5.
		/// </summary>
		internal int GetCount(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction)
		{
			int maximum,count;

			maximum = setup.GetMaxRpm(MaterialIndex);
			count = Quantity;
			if (count <= 0) count = correction.GetMaterialKind();
			// minimum settings override
			count = Math.Min(count, correction.GetBladeCount());
			// maximum setting takes priority
			count = Math.Max(count, correction.GetSpindleSpeedLimit());
			// 0 value is reset to red diameter
			if (count == 0) count = maximum;
			// extended diameter not larger than red diameter
			count = Math.Min(count, maximum);
			return count;
		}

		/// <summary>
		/// Count scaled by 10 over the maximum; 0 when the maximum is not positive. Example: count
		/// 5 and maximum 20 give 2.5.
		/// </summary>
		internal double GetDensity( Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction)
		{
			double density = 0;
			int maximum = setup.GetMaxRpm(MaterialIndex);
			int count = GetCount(setup,correction);
			if (maximum > 0) density = count * 10d / maximum;
			return density;
		}

		/// <summary>
		/// returns 0 when check out is successfull
		/// </summary>
		/// <param name="job">machine data</param>
		/// <param name="runner">drill schedule and the sheets</param>
		/// <param name="technology">list of cold shapes</param>
		internal int Validate(Cutting.CuttingJob job,  Machining.JobRunner runner,  Technology.TechnologyLoader technology)
		{
			int result;
			Machining.Setup.MachineSetup machine;
			Layout2.HeadPairLayout layout;
			Spindle.Correction.ToolCorrection correction;

			result = 0;
			// 116 sizing tile
			if (Orientation > 6) return 185;
			// Mirroring may swap orientation 4/6 and 3/5, so every check below uses the mirrored
			// orientation.
			ApplyMirror(job);
			if (Orientation == 6) Mirrored = 0; // power button
			if (!job.GetIsAutomatic()) Mirrored = 0;
			// A positive RegionIndex takes SectionIndex and PartIndex from the matching
			// correction, overwriting the values read from the record.
			if (this.RegionIndex > 0)
			{
				// 114 power button: stroke with single drilling - stroke/slots sizes precise control
				correction = (Spindle.Correction.ToolCorrection)runner.FindOperationByCode(this.RegionIndex);
				if (correction == null) return 105;
				// 114 power button: stroke with single drilling - stroke/slots are to be searched for location
				SectionIndex = correction.GetPassNumber();
				PartIndex = correction.GetWorkNumber();
				// Returns 180 when the section does not name an existing machine.
				if (SectionIndex < 1 || SectionIndex > runner.GetMachines().Count) return 180;
				// A SectionIndex of 0 or less would make this index negative; both bounds are
				// checked above.
				machine = (Machining.Setup.MachineSetup)runner.GetMachines()[SectionIndex - 1];
				layout = machine.FindSectionByCode(PartIndex);
				if (layout == null) return 181;
				if (PartIndex > layout.Slots().Count) return 181;
				// 115 check on types of power button drills
				if (!MatchesTag(correction)) return 103;
				// 116 checking height range
				if (correction.GetCorrectedSecondaryAngle(Orientation) < Elevation()) return 119;
				// Orientation bit and slot bounds are checked only when no machine is flagged;
				// CheckBounds returns 119, 108 to 111, or 0.
				if (!runner.HasFlaggedMachine())
				{
					// 119 optimum vertical dimensioning when required
					if (!correction.HasBit(Orientation)) return 101;
					// 120 stroke partition locations, 122 check size
					result = CheckBounds(machine,correction);
					// power supply enough (brake 1) fits?
					if (result > 0) return result;
				}
			}
			else
			{
				// With RegionIndex 0 and a single machine, SectionIndex defaults to 1, and
				// PartIndex defaults to 1 only when that machine has exactly one section holding
				// one slot.
				if (this.RegionIndex < 0) return 105;
				// checking size of uni, semi and cold
				if (runner.GetMachines().Count == 1)
				{
					this.SectionIndex = 1;
					if (runner.GetMachines()[0].Sections().Count == 1 && runner.GetMachines()[0].Sections()[0].Slots().Count == 1) this.PartIndex = 1;
				}
			}
			// define stack of shapes
			if (this.SectionIndex > 0 && this.PartIndex > 0)
			{
				// single check
				machine = (Machining.Setup.MachineSetup)runner.GetMachines()[SectionIndex - 1];
				layout = machine.FindSectionByCode(PartIndex);
				if (layout == null) return 181;
				// The slot at PartIndex - 1 must be fixed, or 118 is returned.
				if (!layout.Slots()[PartIndex - 1].IsFixed()) return 118;
			}
			// 13
			if (this.Clearance <= 0) return 134;
			// 6
			if (Elevation() <= 0) return 156;
			// By this point Clearance and elevation have had to be positive (134, 156); TagCode
			// must lie in 0..3.
			if (this.TagCode < 0 || this.TagCode > 3) return 103;
			// Ceiling and Floor are made non-positive and then zeroed if they lie below the
			// anchor. Example: Anchor.z -10 with Ceiling 4 gives -4, which is kept; Ceiling 15
			// gives -15, which becomes 0.
			if (this.Ceiling > 0) Ceiling *= -1;
			if (this.Ceiling < this.Anchor.z) this.Ceiling = 0;
			if (this.Floor > 0) this.Floor *= -1;
			if (this.Floor < this.Anchor.z) this.Floor = 0;
			// first sheet is enough, redundant shape should have been filtered out
			result = CheckLimits(runner.GetMachines()[0], job);
			if (result > 0) return result;
			return 0;
		}
	}
}
