using System;
using System.Collections.Generic;

using RalneVo.CadGeos.v2;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
// using RalneVo.TpaLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
using RalneVo.TorriNia;
using RalneVo.DBConf.v2;

namespace Elements
{
	/// <summary>
	/// Base for elements placed on a workpiece face; holds the face frame (Origin, AxisU/V/W) plus
	/// the record values that the checks compare against machines, slots and corrections.
	/// </summary>
	abstract class PlacedElement
	{
		internal CAD_PNT3D Origin;
		internal CAD_PNT3D Anchor;
		internal Vector3D AxisU;
		internal Vector3D AxisV;
		internal Vector3D AxisW;
		internal int MaterialIndex;
		internal int Orientation;
		internal int Serial;
		internal int Group;
		internal int Mirrored;
		internal int SectionIndex;
		internal int PartIndex;
		internal int RegionIndex;
		internal int TagCode;
		internal int Revision;
		internal int Parity;
		internal int Quantity;
		internal int Code;
		internal int Grade;
		internal int ElementClass;
		internal double Clearance;
		internal double Height;
		internal double Depth;
		internal double Ceiling;
		internal double Floor;
		internal double Span;
		internal double Extent;
		internal double MaxX;
		internal double MaxY;
		internal double Threshold;
		internal double BaseX;
		internal double BaseY;
		internal double BaseZ;
		internal int[] Codes;
		/// <summary>
		/// instantiate new object with same content as current object
		/// implemented by derived class, because <b>new</b> operator has to be used 
		/// </summary>
		internal abstract PlacedElement Clone();
		internal abstract bool MatchesBounds(PlacedElement other);
		internal abstract bool IsEquivalent( Machining.Setup.MachineSetup setup,  Spindle.Correction.ToolCorrection correction,  PlacedElement other,  Spindle.Correction.ToolCorrection otherCorrection);
		internal abstract bool IsSameElevation(PlacedElement other);

		/// <summary>
		/// Codes always has five entries, so Clone can copy it with Array.Copy without resizing.
		/// </summary>
		internal PlacedElement()
		{
			Codes = new int[5];
		}

		/// <param name="job">piece</param>
		/// <param name="record">datasheet</param>
		/// <param name="serial">serial number</param>
		internal PlacedElement(Cutting.CuttingJob job, Records.ProfileRecord record, int serial)
		{
			Codes = new int[5];

			MaxX = job.GetPieceWidth();
			MaxY = job.GetPieceHeight();
			Threshold = job.GetPieceDepth();
			BaseX = job.OffsetX;
			BaseY = job.OffsetY;
			BaseZ = job.OffsetZ;
			Serial = serial;
			Orientation = record.GroupId;
			Group = record.SectionId;
			// Any positive Weight becomes 1, so Mirrored stays 0 or 1 (a negative Weight is kept
			// as is); ApplyMirror relies on flipping it with 1 - Mirrored.
			Mirrored = Convert.ToInt32(record.Weight);
			if (Mirrored > 0) Mirrored = 1;
			MaterialIndex = record.RecordCode;
			SectionIndex = record.Layer;
			PartIndex = record.Tier;
			RegionIndex = record.Step;
			TagCode = record.ItemCount;
			Clearance = record.Start;
			Revision = record.Mode;
			Height = record.Left;
			Depth = record.Top;
			Span = record.Radius;
			Quantity = Convert.ToInt32(record.Angle);
			Ceiling = record.Right;
			Floor = record.Bottom;
			Codes[0] = (int)record.Depth;
			Codes[1] = (int)record.Yaw;
			Codes[2] = (int)record.Sway;
			Codes[3] = (int)record.Thrust;
			Codes[4] = (int)record.Push;
			Parity = 0;
			Code = record.Flags;
			Grade = record.Priority;
			ElementClass = record.Channel;
			Anchor = new CAD_PNT3D(record.Amount, record.Rate, record.Gain);
			// Must run last because it reads Orientation, which is set above, to choose the face
			// frame.
			ApplyFace(job);
		}

		/// <summary>
		/// Anchor.z is stored negative going into the piece, so Elevation is positive for a point
		/// below the face.
		/// </summary>
		internal double Elevation()
		{
			return -Anchor.z;
		}


		/// <summary>
		/// translates local location to global location
		/// </summary>
		internal CAD_PNT3D ToWorld( double u,  double v,  double w)
		{
			CAD_PNT3D point;

			point = new CAD_PNT3D();
			point.x = BaseX + Origin.x + u * AxisU.X + v * AxisV.X + w * AxisW.X;
			point.y = BaseY + MaxY - (Origin.y + u * AxisU.Y + v * AxisV.Y + w * AxisW.Y);
			point.z = BaseZ + Origin.z + u * AxisU.Z + v * AxisV.Z + w * AxisW.Z;
			return point;
		}

		internal CAD_PNT3D ToWorldPoint(CAD_PNT3D local)
		{
			return ToWorld(local.x, local.y, local.z);
		}

		/// <summary>
		/// top right corner of slot relative to global origin (x and z are not needed at the moment)
		/// </summary>
		internal CAD_PNT3D GetOffset(Slots.HeadSlot slot,  Spindle.Correction.ToolCorrection correction)
		{
			CAD_PNT3D offset = new CAD_PNT3D();
			offset.x = slot.OffsetX + correction.OffsetX + correction.GetWeightFirst(Orientation);
			offset.y = slot.OffsetY + correction.OffsetY + correction.GetWeightSecond(Orientation);
			offset.z = slot.OffsetZ + correction.OffsetZ + correction.GetWeightThird(Orientation);
			return offset;
		}

		internal CAD_PNT3D ComputeTopPoint(Machining.Setup.MachineSetup setup,  Slots.HeadSlot slot,  Spindle.Correction.ToolCorrection correction)
		{
			// For beams the element's elevation is taken off the spacing, so a deeper beam moves
			// the top point toward the face.
			double depth = setup.GetDefaultSpacing(MaterialIndex, Orientation, correction) + correction.GetCorrectedSecondaryAngle(Orientation);
			if (this is an.Beam) depth -= Elevation();
			CAD_PNT3D point = ToWorld(Anchor.x, Anchor.y, depth);
			point.PntAdd(GetOffset(slot,correction));
			return point;
		}

		/// <summary>
		/// bottom corner of tile relative to global origin
		/// </summary>
		internal CAD_PNT3D ComputeBottomPoint( Machining.Setup.MachineSetup setup,  Slots.HeadSlot slot,  Spindle.Correction.ToolCorrection correction)
		{
			double depth = correction.GetCorrectedSecondaryAngle(Orientation) + Anchor.z - correction.GetBaseHeight();
			CAD_PNT3D point = ToWorld(Anchor.x, Anchor.y, depth);
			point.PntAdd(GetOffset(slot,correction));
			return point;
		}

		
		/// <summary>
		/// Same as IsAboveGround, but it compares with the first axis of the setup instead of 0.
		/// Orientation 5 always passes, and orientation 3 is tested without any radius.
		/// </summary>
		internal bool IsAboveLimit(Cutting.CuttingJob job,  Machining.Setup.MachineSetup setup,  Spindle.Correction.ToolCorrection correction)
		{
			double radius;
			CAD_PNT3D end;
			// The radius is at least the element's Clearance. For orientations 4 and 6 it can also
			// grow to the correction's LimitB; it is halved before the test.
			radius = Math.Max(Clearance , setup.TopLimit());
			end = ToWorld(Anchor.x, Anchor.y, Anchor.z);
			switch (Orientation)
			{
				case 5:
					// tile near bottom, end is in range
					return true;
				case 3:
					// tile on bottom must be visible completely
					return end.y <= setup.Axes()[0].Pitch();
				case 4:
				case 6:
					// it is actually no serial button, but we can use same logic
					if (correction != null) radius = Math.Max(radius , correction.GetLimitB());
					break;
			}
			// radius of slot at cross section of rectangle, not at right/bottom corner
			radius = radius/2d;
			return end.y - radius <= setup.Axes()[0].Pitch();
		}

		internal bool IsAboveGround(Cutting.CuttingJob job,  Machining.Setup.MachineSetup setup,  Spindle.Correction.ToolCorrection correction)
		{
			double radius;
			CAD_PNT3D end;

			radius = Math.Max(Clearance , setup.TopLimit());
				
			//tile end
			end = ToWorld(Anchor.x, Anchor.y, Anchor.z);
			switch (Orientation)
			{
				case 5:
					// tile near bottom, end is in range
					return true;
				case 3:
					// tile on bottom must be visible completely
					return end.y <= 0;
				case 4:
				case 6:
					// it is actually no serial button, but we can use same logic
					if (correction != null) radius = Math.Max(radius , correction.GetLimitB());
					break;
			}
			// radius of slot at cross section of rectangle, not at right/bottom corner
			radius = radius/2d;
			return end.y - radius <= 0;
		}

		internal bool IsAtTopLevel()
		{
			if (Orientation != 1) return false;
			return Elevation() >= Threshold;
		}

		/// <summary>
		/// Mirrors the face frame about the piece size. Swapping 4/6 along X and 3/5 along Y keeps
		/// Orientation naming the face that is now on that side. Calling it twice restores the
		/// element.
		/// </summary>
		internal void ApplyMirror(Cutting.CuttingJob job)
		{
			if (job.HasFront())
			{
				Origin.x = MaxX - Origin.x;
				AxisU.X *= -1;
				AxisV.X *= -1;
				AxisW.X *= -1;
				// Flips between 0 and 1 only because the constructor clamps Mirrored.
				Mirrored = 1 - Mirrored;
				if (Orientation == 4) Orientation = 6;
				else if (Orientation == 6) Orientation = 4;
			}
			if (job.HasBack())
			{
				Origin.y = MaxY - Origin.y;
				AxisU.Y *= -1;
				AxisV.Y *= -1;
				AxisW.Y *= -1;
				if (Orientation == 3) Orientation = 5;
				else if (Orientation == 5) Orientation = 3; 
			}
		}

		/// <summary>
		/// cross section of shape
		/// </summary>
		/// <param name="job">machine settings</param>
		/// <param name="machineIndex">machine index</param>
		internal void ApplyToggle(Cutting.CuttingJob job,  int machineIndex)
		{
			bool flipX, flipY;

			flipX = false;
			flipY = false;
			// mirrored
			if (job.GetChecksums()[machineIndex] != Parity)
			{
				Parity = 1 - Parity;
				switch (Orientation)
				{
					case 1:
						Orientation = 2;
						flipX = true;
						break;
					case 2:
						Orientation = 1;
						flipX = true;
						break;
					case 3:
					case 5:
						flipX = true;
						flipY = true;
						break;
					case 4:
						Orientation = 6;
						flipY = true;
						break;
					case 6:
						Orientation = 4;
						flipY = true;
						break;
				}
				// The anchor is reflected across the piece width or depth. Example: width 1000 and
				// x 200 give x 800.
				if (flipX) Anchor.x = job.GetPieceWidth() - Anchor.x;
				if (flipY) Anchor.y = job.GetPieceDepth() - Anchor.y;
				// use new base coordinates
				ApplyFace(job);
			}
		}

		/// <summary>
		/// returns number or 0 for success
		/// </summary>
		internal int CheckCollision(Machining.JobRunner runner, Cutting.CuttingJob job)
		{
			int orientation, result;
			Machining.Setup.MachineSetup machine;
			Layout2.HeadPairLayout layout;
			Slots.HeadSlot slot;
			Spindle.Correction.ToolCorrection correction;

			orientation = 0;
			result = 0;
			for (int index = 0; index < runner.GetMachines().Count; index++)
			{
				result = 187;
				// A SectionIndex or PartIndex of 0 acts as a wildcard. Otherwise it is a 1-based
				// machine index or a slot sub-number.
				if (SectionIndex == 0 || SectionIndex == index + 1)
				{
					machine = (Machining.Setup.MachineSetup) runner.GetMachines()[index];
					orientation = Orientation;
					// The swapped local orientation is what the tests below use in place of
					// Orientation.
					if (job.GetChecksums()[index] == 1)
					{
						// handling mirrored machines
						switch (orientation)
						{
							case 1: orientation = 2; break;
							case 2: orientation = 1; break;
							case 4: orientation = 6; break;
							case 6: orientation = 4; break;
						}
					}
					foreach (Object obj in machine.Sections())
					{
						layout = (Layout2.HeadPairLayout) obj;
						foreach (Object obj1 in layout.Slots())
						{
							slot = (Slots.HeadSlot) obj1;
							if (PartIndex == 0 || PartIndex == slot.SubNumber())
							{
								foreach (Object obj2 in slot.Markers())
								{
									correction = (Spindle.Correction.ToolCorrection) obj2;
									// 0 wil match since it is compared to it self
									if (RegionIndex == 0 && Math.Abs(Clearance - correction.GetPrimaryAngle(orientation)) < 0.001 || RegionIndex == correction.GetCorrectorKey())
									{
										if (MatchesTag(correction))
										{
											if (correction.HasBit(orientation))
											{
												return 0;
											}	
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Checks run in the order of the error codes: elevation 119, then bottom/top in y
		/// (108/109), then in z (110/111). The first failure is returned.
		/// </summary>
		internal int CheckBounds(Machining.Setup.MachineSetup setup, Spindle.Correction.ToolCorrection correction)
		{
			if (correction.GetCorrectedSecondaryAngle(Orientation) < Elevation()) return 119;

			Slots.HeadSlot slot = setup.FindItemByCode(correction.GetWorkNumber());

			// check location
			CAD_PNT3D top = ComputeTopPoint(setup,slot,correction);
			CAD_PNT3D bottom = ComputeBottomPoint(setup, slot, correction);
			if (bottom.y < slot.LowerRange.Min)
			{
				// bottom left corner of tile is off bottom edge of rectangle
				return 108;
			}
			if (top.y > slot.LowerRange.Max)
			{
				// top/right corner of tile is off top edge of rectangle
				return 109;
			}
			if (bottom.z < slot.UpperRange.Min)
			{
				// bottom left corner of tile is off left edge of rectangle
				return 110;
			}
			if (top.z > slot.UpperRange.Max)
			{
				// top/right corner of tile is off right edge of rectangle
				return 111;
			}
			return 0;
		}

		/// <summary>
		/// checks size without dependency on current position
		/// </summary>
		internal int CheckLimits(Machining.Setup.MachineSetup setup, Cutting.CuttingJob job)
		{
			Geometry.FaceGeometry face;
			double x, y;
			double limit;

			// Coordinates are brought back to the unmirrored frame before they are compared with
			// the setup limits, so the result does not depend on the mirroring.
			face = job.GetReportById(Orientation);
			x = Anchor.x;
			y = Anchor.y;
			if (job.HasFront() && Orientation != 4 && Orientation != 6) x = job.GetPieceWidth() - x;
			if (job.HasBack())
			{
				if (Orientation == 4 || Orientation == 6) x = job.GetPieceHeight() - x;
				else
				{
					if (Orientation != 3 && Orientation != 5)
					{
						y = job.GetPieceHeight() - y;
					}
				}
			}

			// checking dependency of shape position
			limit = setup.GetValueA(Orientation);
			// A limit of 0 turns off that side. The element counts with half its Clearance on each
			// side. Example: x 5, Clearance 20, limit 4 gives 5 - 10 < -4, so the result is 191.
			if (limit != 0) if (x - Clearance / 2 < -limit) return 191;

			limit = setup.GetValueB(Orientation);
			if (limit != 0) if (x + Clearance / 2 > face.SideAb() + limit) return 192;

			limit = setup.GetValueC(Orientation);
			if (limit != 0) if (y - Clearance / 2 < -limit) return 193;

			limit = setup.GetValueD(Orientation);
			if (limit != 0) if (y + Clearance / 2 > face.SideAc() + limit) return 194;

			limit = setup.GetValueE(Orientation);
			// The depth limit applies only to orientations 1 and 2.
			if (limit != 0) if (Orientation <= 2) if (Threshold - Elevation() < limit) return 190;
			return 0;
		}

		internal bool MatchesTag(Spindle.Correction.ToolCorrection correction)
		{
			// A negative TagCode never matches.
			if (TagCode < 0 || TagCode != correction.GetSubWorkCode()) return false;
			return true;
		}

		private void ApplyFace(Cutting.CuttingJob job)
		{
			Geometry.FaceGeometry face = job.GetReportById(Orientation);
			Origin = new CAD_PNT3D(face.VertexA().X, face.VertexA().Y, face.VertexA().Z);
			AxisU.X = face.XAxis().X;
			AxisU.Y = face.XAxis().Y;
			AxisU.Z = face.XAxis().Z;
			AxisV.X = face.YAxis().X;
			AxisV.Y = face.YAxis().Y;
			AxisV.Z = face.YAxis().Z;
			AxisW.X = face.ZAxis().X;
			AxisW.Y = face.ZAxis().Y;
			AxisW.Z = face.ZAxis().Z;
		}

		/// <summary>
		/// Orders by Orientation first unless told to ignore it. Within that, x rises and y falls.
		/// Values within 0.001 count as equal.
		/// </summary>
		internal class PositionComparer : System.Collections.Generic.IComparer<PlacedElement>
		{
			private bool ignoreOrientation;

			internal PositionComparer(bool ignore)
			{
				ignoreOrientation = ignore;
			}

			int System.Collections.Generic.IComparer<PlacedElement>.Compare(PlacedElement first, PlacedElement second)
			{
				int result = 0;
				if (first.Orientation == second.Orientation || ignoreOrientation)
				{
					if (Math.Abs(first.Anchor.x - second.Anchor.x) < 0.001)
					{
						if (Math.Abs(first.Anchor.y - second.Anchor.y) < 0.001) result = 0;
						else
						{
							if (first.Anchor.y > second.Anchor.y) result = -1;
							else result = 1;
						}
					}
					else
					{
						if (first.Anchor.x > second.Anchor.x) result = 1;
						else result = -1;
					}
				}
				else
				{
					if (first.Orientation > second.Orientation) result = 1;
					else result = -1;
				}
				return result;
			}
		}
	}
}
