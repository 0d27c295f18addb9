/*
 * Places a machining element on a piece through a local frame: Origin plus three axis vectors,
 * loaded from the job's PieceFrame. It converts the element's insert point and tool heights
 * between that frame and machine coordinates. Derived classes supply row output, copying and
 * comparisons. This base checks reach limits and slot bounds, and tests whether any tool pass in
 * the planner can serve the element. Mirroring, side flips and rotations change Origin, the axes
 * and Orientation together, so LocalToWorld only stays correct if they are kept consistent.
 * ElementComparer orders elements for sorting.
 */
using ad;
using App.Optimization;
using App.Planning;
using ChannelGroups;
using Machining;
using Machining.Collections;
using Machining2;
using Pieces;
using Reporting;
using Spacers;
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;
using RalneVo.OptiK2.v35;
using RalneVo.TorriNia;
using Tracks;

namespace CadMemberModel
{
	internal abstract class SectionElement
	{
		/// <summary>
		/// Origin of the element's frame in board coordinates; LoadFrame sets it, and mirroring and
		/// side flips change it.
		/// </summary>
		internal CAD_PNT3D Origin;
		internal CAD_PNT3D InsertPoint;
		/// <summary>
		/// Frame axes; LocalToWorld weights them by the local x, y and z.
		/// </summary>
		internal Vector3D DirectionX;
		internal Vector3D DirectionY;
		internal Vector3D DirectionZ;
		internal int Kind;
		/// <summary>
		/// Face code; the flip and mirror methods swap it in the pairs 1/2, 3/5 and 4/6, and the
		/// limit checks treat 3 and 5 separately.
		/// </summary>
		internal int Orientation;
		/// <summary>
		/// Keeps the raw IntValue1 even after Orientation is replaced by the frame category;
		/// LoadFrame uses it as the second lookup key.
		/// </summary>
		internal int SectionCode;
		internal int Position;
		internal int Family;
		internal int FlipState;
		internal int TargetSpanIndex;
		internal int TargetPanelIndex;
		internal int TargetType;
		internal int RequiredCode;
		internal int Group;
		/// <summary>
		/// Starts at 0; FlipIfSideChanged toggles it to follow the job's checksum for the
		/// operation.
		/// </summary>
		internal int ChosenSide;
		internal int Variant;
		internal int Mode;
		internal double BaseHeight;
		internal double Width;
		internal double Depth;
		internal double Offset;
		internal double Lift;
		internal double Drop;
		internal double Thickness;
		internal double ReserveValue;
		/// <summary>
		/// Board dimensions captured at construction. Mirroring reflects about WidthX and HeightY,
		/// and every conversion subtracts BaseZ from Origin.z.
		/// </summary>
		internal double WidthX;
		internal double HeightY;
		internal double BaseZ;
		internal double ViewOffsetX;
		internal double ViewOffsetY;
		internal double ViewOffsetZ;
		internal double ClearanceA;
		internal double ClearanceB;
		internal double ClearanceC;
		/// <summary>
		/// Five codes taken from Value25, 27, 29, 31 and 33, truncated to int.
		/// </summary>
		internal int[] Codes;
		internal bool IsFlagged;

		internal SectionElement()
		{
			this.Codes = new int[5];
		}

		internal SectionElement(OptimizationJob job, ConfigRecord record, int position)
		{
			this.Codes = new int[5];
			this.WidthX = job.GetBoardWidth();
			this.HeightY = job.GetBoardHeight();
			this.BaseZ = job.GetBoardDepth();
			this.ViewOffsetX = job.OffsetX;
			this.ViewOffsetY = job.OffsetY;
			this.ViewOffsetZ = job.OffsetZ;
			this.Position = position;
			this.Family = record.Id;
			// Any positive Value1 becomes 1; zero and negative values stay as they were converted.
			this.FlipState = Convert.ToInt32(record.Value1);
			if (this.FlipState > 0)
			{
				this.FlipState = 1;
			}
			this.Kind = record.Kind;
			this.BaseHeight = record.Value4;
			this.TargetSpanIndex = record.IntValue4;
			this.TargetPanelIndex = record.IntValue5;
			this.TargetType = record.IntValue7;
			this.RequiredCode = record.IntValue8;
			this.Width = record.Value5;
			this.Group = record.IntValue11;
			this.Depth = record.Value19;
			this.Offset = record.Value20;
			this.Thickness = record.Value23;
			this.Variant = Convert.ToInt32(record.Value24);
			this.Lift = record.Value21;
			this.Drop = record.Value22;
			this.Codes[0] = (int)record.Value25;
			this.Codes[1] = (int)record.Value27;
			this.Codes[2] = (int)record.Value29;
			this.Codes[3] = (int)record.Value31;
			this.Codes[4] = (int)record.Value33;
			this.ChosenSide = 0;
			this.IsFlagged = false;
			this.Mode = Convert.ToInt32(record.Value41);
			this.InsertPoint = new CAD_PNT3D(record.Value8, record.Value9, record.Value10);
			// Orientation and SectionCode start from the same value. If the frame for that pair
			// has a positive category, Orientation takes the category, and LoadFrame then looks
			// the frame up again with the new Orientation, so the override must come first.
			this.Orientation = record.IntValue1;
			this.SectionCode = record.IntValue1;
			PieceFrame frame = job.GetResultAt(this.Orientation, this.SectionCode);
			if (frame.GetCategory() > 0)
			{
				this.Orientation = frame.GetCategory();
			}
			this.LoadFrame(job);
		}

		internal abstract void WriteRow(MachineProfile profile, ToolPass pass, RowMxPezzoOut row);
		internal abstract SectionElement CreateCopy();
		internal abstract bool MatchesLiftAndDrop(SectionElement other);
		internal abstract bool IsCompatibleWith(MachineProfile profile, ToolPass pass, SectionElement other, ToolPass otherPass);
		internal abstract bool OverlapsWith(SectionElement other);
		internal abstract bool IsAbove(SectionElement other);

		internal CAD_PNT3D ToWorld(CAD_PNT3D cADPNT3D)
		{
			return this.LocalToWorld(cADPNT3D.x, cADPNT3D.y, cADPNT3D.z);
		}

		internal CAD_PNT3D LocalToWorld(double x, double y, double z)
		{
			// World point = view offset + Origin + x·DirectionX + y·DirectionY + z·DirectionZ,
			// with BaseZ subtracted from Origin.z. Example: Origin (100, 50, 20), BaseZ 20,
			// identity axes and zero offsets map local (5, 0, -3) to (105, 50, -3).
			return new CAD_PNT3D()
			{
				x = (((this.ViewOffsetX + this.Origin.x) + (x * this.DirectionX.X)) + (y * this.DirectionY.X)) + (z * this.DirectionZ.X),
				y = (((this.ViewOffsetY + this.Origin.y) + (x * this.DirectionX.Y)) + (y * this.DirectionY.Y)) + (z * this.DirectionZ.Y),
				z = ((this.ViewOffsetZ + (this.Origin.z - this.BaseZ)) + (x * this.DirectionX.Z)) + (y * this.DirectionY.Z) + (z * this.DirectionZ.Z)
			};
		}

		internal CAD_PNT3D WorldToLocal(double x, double y, double z)
		{
			// Takes the point relative to Origin (with z shifted by BaseZ), dots it with each
			// axis, then adds the view offset to each component.
			return new CAD_PNT3D()
			{
				x = ((this.ViewOffsetX + ((x - this.Origin.x) * this.DirectionX.X)) + ((y - this.Origin.y) * this.DirectionX.Y)) + ((z - (this.Origin.z - this.BaseZ)) * this.DirectionX.Z),
				y = ((this.ViewOffsetY + ((x - this.Origin.x) * this.DirectionY.X)) + ((y - this.Origin.y) * this.DirectionY.Y)) + ((z - (this.Origin.z - this.BaseZ)) * this.DirectionY.Z),
				z = ((this.ViewOffsetZ + ((x - this.Origin.x) * this.DirectionZ.X)) + ((y - this.Origin.y) * this.DirectionZ.Y)) + ((z - (this.Origin.z - this.BaseZ)) * this.DirectionZ.Z)
			};
		}

		internal CAD_PNT3D ProjectOnFrame(PieceFrame frame, double x, double y, double z)
		{
			// Same projection as WorldToLocal, but against the given frame's origin and axes
			// instead of this element's.
			return new CAD_PNT3D()
			{
				x = ((this.ViewOffsetX + ((x - frame.GetOrigin().X) * frame.GetXAxis().X)) + ((y - frame.GetOrigin().Y) * frame.GetXAxis().Y)) + ((z - (frame.GetOrigin().Z - this.BaseZ)) * frame.GetXAxis().Z),
				y = ((this.ViewOffsetY + ((x - frame.GetOrigin().X) * frame.GetYAxis().X)) + ((y - frame.GetOrigin().Y) * frame.GetYAxis().Y)) + ((z - (frame.GetOrigin().Z - this.BaseZ)) * frame.GetYAxis().Z),
				z = ((this.ViewOffsetZ + ((x - frame.GetOrigin().X) * frame.GetZAxis().X)) + ((y - frame.GetOrigin().Y) * frame.GetZAxis().Y)) + ((z - (frame.GetOrigin().Z - this.BaseZ)) * frame.GetZAxis().Z)
			};
		}

		internal CAD_PNT3D ComputeOffset(TrackSlot slot, ToolPass pass)
		{
			// For each axis, sums the slot offset, the pass offset and the pass's per-face
			// correction.
			return new CAD_PNT3D()
			{
				x = (slot.OffsetX + pass.OffsetX) + pass.GetAngleA(this.Orientation),
				y = (slot.OffsetY + pass.OffsetY) + pass.GetAngleB(this.Orientation),
				z = (slot.OffsetZ + pass.OffsetZ) + pass.GetAngleC(this.Orientation)
			};
		}

		internal CAD_PNT3D ComputeTopPoint(MachineProfile profile, TrackSlot slot, ToolPass pass)
		{
			// Top height is the profile's default feed for this kind and face plus the pass end
			// position; spacer elements are lowered by their depth, -InsertPoint.z.
			double height = profile.GetDefaultFeed(this.Kind, this.Orientation, pass) + pass.GetEndPosition(this.Orientation);
			if (this is SpacerElement)
			{
				height = height - this.ComputeDepth();
			}
			CAD_PNT3D cADPNT3D = this.LocalToWorld(this.InsertPoint.x, this.InsertPoint.y, height);
			cADPNT3D.PntAdd(this.ComputeOffset(slot, pass));
			return cADPNT3D;
		}

		internal CAD_PNT3D ComputeBottomPoint(MachineProfile profile, TrackSlot slot, ToolPass pass)
		{
			// Example: end position 50, InsertPoint.z -12 and increment 3 give a height of 35.
			double height = (pass.GetEndPosition(this.Orientation) + this.InsertPoint.z) - pass.GetIncrement(this.Orientation);
			CAD_PNT3D cADPNT3D = this.LocalToWorld(this.InsertPoint.x, this.InsertPoint.y, height);
			cADPNT3D.PntAdd(this.ComputeOffset(slot, pass));
			return cADPNT3D;
		}

		internal bool IsInsideLimit(MachineProfile profile, ToolPass pass)
		{
			double half;
			// Only small machine types without alternate cut are checked; every other profile
			// returns false.
			if (!profile.IsSmallMachineType())
			{
				return false;
			}
			if (profile.IsAlternateCut())
			{
				return false;
			}
			// Footprint is the larger of Width and the drilling width; for faces 4 and 6 it widens
			// to the pass back radius when a pass is given.
			double size = Math.Max(this.Width, profile.GetDrillingSettings().Width());
			CAD_PNT3D cADPNT3D = this.LocalToWorld(this.InsertPoint.x, this.InsertPoint.y, this.InsertPoint.z);
			// Face 3 is always inside, and face 5 compares its centre y alone. Other faces compare
			// the lower edge y - size/2 with the first cut pass step. Example: y 12 and size 10
			// give 7, which is inside when the step is at least 7.
			if (this.Orientation == 3)
			{
				return true;
			}
			if (this.Orientation != 5)
			{
				if ((this.Orientation == 4 || this.Orientation == 6) && pass != null)
				{
					size = Math.Max(size, pass.GetRadiusBack());
				}
				half = size / 2;
				if (cADPNT3D.y - half <= profile.GetCutPasses()[0].StepValue())
				{
					return true;
				}
				return false;
			}
			if (cADPNT3D.y <= profile.GetCutPasses()[0].StepValue())
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses the same footprint rules as IsInsideLimit but has no alternate-cut exit. The lower
		/// edge is compared with 0, and face 5 is inside once its y reaches HeightY.
		/// </summary>
		internal bool IsInsideLowerLimit(OptimizationJob job, MachineProfile profile, ToolPass pass)
		{
			double half;
			if (!profile.IsSmallMachineType())
			{
				return false;
			}
			double size = Math.Max(this.Width, profile.GetDrillingSettings().Width());
			CAD_PNT3D cADPNT3D = this.LocalToWorld(this.InsertPoint.x, this.InsertPoint.y, this.InsertPoint.z);
			if (this.Orientation == 3)
			{
				return true;
			}
			if (this.Orientation != 5)
			{
				if ((this.Orientation == 4 || this.Orientation == 6) && pass != null)
				{
					size = Math.Max(size, pass.GetRadiusBack());
				}
				half = size / 2;
				if (cADPNT3D.y - half <= 0)
				{
					return true;
				}
				return false;
			}
			if (cADPNT3D.y >= this.HeightY)
			{
				return true;
			}
			return false;
		}

		internal bool IsNearGround()
		{
			if (this.Orientation <= 2)
			{
				// Only faces 1 and 2 are tested; they pass when the world z of the insert point is
				// within 0.1 above -BaseZ.
				return LocalToWorld(this.InsertPoint.x, this.InsertPoint.y, this.InsertPoint.z).z <= -this.BaseZ + 0.1;
			}
			return false;
		}

		internal void MirrorByView(OptimizationJob job)
		{
			// A front face mirrors across x = WidthX: it reflects Origin.x, negates the X
			// component of each axis, toggles FlipState and swaps faces 4 and 6. A back face does
			// the same across y = HeightY and swaps 3 and 5 without touching FlipState. Both can
			// apply in one call.
			if (job.GetHasFrontFace())
			{
				this.Origin.x = this.WidthX - this.Origin.x;
				this.DirectionX.X = this.DirectionX.X * -1;
				this.DirectionY.X = this.DirectionY.X * -1;
				this.DirectionZ.X = this.DirectionZ.X * -1;
				this.FlipState = 1 - this.FlipState;
				if (this.Orientation == 4)
				{
					this.Orientation = 6;
				}
				else if (this.Orientation == 6)
				{
					this.Orientation = 4;
				}
			}
			if (job.GetHasBackFace())
			{
				this.Origin.y = this.HeightY - this.Origin.y;
				this.DirectionX.Y = this.DirectionX.Y * -1;
				this.DirectionY.Y = this.DirectionY.Y * -1;
				this.DirectionZ.Y = this.DirectionZ.Y * -1;
				if (this.Orientation == 3)
				{
					this.Orientation = 5;
				}
				else if (this.Orientation == 5)
				{
					this.Orientation = 3;
				}
			}
		}

		internal void FlipIfSideChanged(OptimizationJob job, int index)
		{
			// Acts only when the job's checksum for this operation differs from ChosenSide.
			// Because ChosenSide is toggled, a second call with the same checksum of 0 or 1 does
			// nothing.
			if (job.GetChecksums()[index] != this.ChosenSide)
			{
				this.ChosenSide = 1 - this.ChosenSide;
				switch (this.Orientation)
				{
					case 1:
						{
							this.Orientation = 2;
							break;
						}
					case 2:
						{
							this.Orientation = 1;
							break;
						}
					case 4:
						{
							this.Orientation = 6;
							break;
						}
					case 6:
						{
							this.Orientation = 4;
							break;
						}
					default:
						{
							break;
						}
				}
				this.FlipState = 1 - this.FlipState;
				// Turning the piece over reflects Origin in x and z, then rotates the axes 180°
				// about Y, which negates their X and Z components (cos = -1, sin ≈ 0).
				this.Origin.x = this.WidthX - this.Origin.x;
				this.Origin.z = this.BaseZ - this.Origin.z;
				this.RotateAboutY(180);
			}
		}

		internal void RotateAboutX(double degrees)
		{
			// All nine components are saved first, so every new value is computed from the axes as
			// they were before the rotation.
			double xx = this.DirectionX.X;
			double xy = this.DirectionX.Y;
			double xz = this.DirectionX.Z;
			double yx = this.DirectionY.X;
			double yy = this.DirectionY.Y;
			double yz = this.DirectionY.Z;
			double zx = this.DirectionZ.X;
			double zy = this.DirectionZ.Y;
			double zz = this.DirectionZ.Z;
			double radians = Angle.DegreesToRadian(degrees);
			this.DirectionX.X = xx;
			this.DirectionX.Y = (xy * Math.Cos(radians)) + (xz * Math.Sin(radians));
			this.DirectionX.Z = (-xy * Math.Sin(radians)) + (xz * Math.Cos(radians));
			this.DirectionY.X = yx;
			this.DirectionY.Y = (yy * Math.Cos(radians)) + (yz * Math.Sin(radians));
			this.DirectionY.Z = (-yy * Math.Sin(radians)) + (yz * Math.Cos(radians));
			this.DirectionZ.X = zx;
			this.DirectionZ.Y = (zy * Math.Cos(radians)) + (zz * Math.Sin(radians));
			this.DirectionZ.Z = (-zy * Math.Sin(radians)) + (zz * Math.Cos(radians));
		}

		internal void RotateAboutY(double degrees)
		{
			double xx = this.DirectionX.X;
			double xy = this.DirectionX.Y;
			double xz = this.DirectionX.Z;
			double yx = this.DirectionY.X;
			double yy = this.DirectionY.Y;
			double yz = this.DirectionY.Z;
			double zx = this.DirectionZ.X;
			double zy = this.DirectionZ.Y;
			double zz = this.DirectionZ.Z;
			double radians = Angle.DegreesToRadian(degrees);
			this.DirectionX.X = (xx * Math.Cos(radians)) - (xz * Math.Sin(radians));
			this.DirectionX.Y = xy;
			this.DirectionX.Z = (xx * Math.Sin(radians)) + (xz * Math.Cos(radians));
			this.DirectionY.X = (yx * Math.Cos(radians)) - (yz * Math.Sin(radians));
			this.DirectionY.Y = yy;
			this.DirectionY.Z = (yx * Math.Sin(radians)) + (yz * Math.Cos(radians));
			this.DirectionZ.X = (zx * Math.Cos(radians)) - (zz * Math.Sin(radians));
			this.DirectionZ.Y = zy;
			this.DirectionZ.Z = (zx * Math.Sin(radians)) + (zz * Math.Cos(radians));
		}

		internal void RotateAboutZ(double degrees)
		{
			double xx = this.DirectionX.X;
			double xy = this.DirectionX.Y;
			double xz = this.DirectionX.Z;
			double yx = this.DirectionY.X;
			double yy = this.DirectionY.Y;
			double yz = this.DirectionY.Z;
			double zx = this.DirectionZ.X;
			double zy = this.DirectionZ.Y;
			double zz = this.DirectionZ.Z;
			double radians = Angle.DegreesToRadian(degrees);
			// Example: rotating DirectionX (1, 0, 0) by 90° gives (0, -1, 0).
			this.DirectionX.X = (xx * Math.Cos(radians)) + (xy * Math.Sin(radians));
			this.DirectionX.Y = (-xx * Math.Sin(radians)) + (xy * Math.Cos(radians));
			this.DirectionX.Z = xz;
			this.DirectionY.X = (yx * Math.Cos(radians)) + (yy * Math.Sin(radians));
			this.DirectionY.Y = (-yx * Math.Sin(radians)) + (yy * Math.Cos(radians));
			this.DirectionY.Z = yz;
			this.DirectionZ.X = (zx * Math.Cos(radians)) + (zy * Math.Sin(radians));
			this.DirectionZ.Y = (-zx * Math.Sin(radians)) + (zy * Math.Cos(radians));
			this.DirectionZ.Z = zz;
		}

		/// <summary>
		/// Returns 0 as soon as a pass that can serve the element is found. It returns 192 when
		/// operations exist but none fits, and 0 when the planner has no operations.
		/// </summary>
		internal int CheckInterference(ToolpathPlanner planner, OptimizationJob job)
		{
			int side = 0;
			int result = 0;
			MachineProfile profile = null;
			for (int i = 0; i < planner.Operations().Count; i++)
			{
				result = 192;
				// TargetSpanIndex 0 accepts every operation; otherwise only the operation with
				// that 1-based number is checked.
				if ((this.TargetSpanIndex == 0 ? false : this.TargetSpanIndex != i + 1))
				{
					continue;
				}
				profile = planner.Operations()[i];
				side = this.Orientation;
				// side is a local copy of the face, swapped as in FlipIfSideChanged when this
				// operation's checksum differs from ChosenSide; the element itself is not changed.
				if (job.GetChecksums()[i] != this.ChosenSide)
				{
					switch (side)
					{
						case 1:
							{
								side = 2;
								break;
							}
						case 2:
							{
								side = 1;
								break;
							}
						case 4:
							{
								side = 6;
								break;
							}
						case 6:
							{
								side = 4;
								break;
							}
						default:
							{
								break;
							}
					}
				}
				foreach (ChannelGroup channelGroup in profile.GetSegments())
				{
					foreach (TrackSlot slot in channelGroup.Items())
					{
						// TargetPanelIndex 0 accepts every slot; otherwise only the slot with that
						// number is checked.
						if ((this.TargetPanelIndex == 0 ? false : this.TargetPanelIndex != slot.SlotNumber()))
						{
							continue;
						}
						foreach (ToolPass pass in slot.Items())
						{
							// A pass is considered when its sort key equals TargetType, or when
							// TargetType is 0 and Width matches the pass depth for this face
							// within 0.001.
							if ((this.TargetType == 0 && Math.Abs(this.Width - pass.GetDepth(side)) < 0.001 ? false : this.TargetType != pass.GetSortKey()))
							{
								continue;
							}
							// The pass serves the element when its sub-work code matches
							// RequiredCode and its bit for the face is set.
							if ((!this.MatchesCode(pass) ? false : pass.IsBitSet(side)))
							{
								return 0;
							}
						}
						// Passes in the slot's lanes are checked with the same rules.
						foreach (PassCollection lane in slot.Lanes())
						{
							foreach (ToolPass lanePass in lane.GetPasses())
							{
								if ((this.TargetType == 0 && Math.Abs(this.Width - lanePass.GetDepth(side)) < 0.001 ? false : this.TargetType != lanePass.GetSortKey()))
								{
									continue;
								}
								if ((!this.MatchesCode(lanePass) ? false : lanePass.IsBitSet(side)))
								{
									return 0;
								}
							}
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// The checks run in a fixed order and the first failure sets the code. 119 means the pass
		/// cannot reach depth plus increment. 108 and 109 mean the bottom or top y is outside
		/// StartBounds. 110 and 111 mean the bottom or top z is outside EndBounds. 0 means every
		/// check passed.
		/// </summary>
		internal int ValidateBounds(MachineProfile profile, ToolPass pass, StatusReporter reporter)
		{
			if (pass.GetEndPosition(this.Orientation) < this.ComputeDepth() + pass.GetIncrement(this.Orientation))
			{
				return 119;
			}
			TrackSlot slot = profile.FindSegmentNode(pass.GetChannelNumber());
			CAD_PNT3D top = this.ComputeTopPoint(profile, slot, pass);
			CAD_PNT3D bottom = this.ComputeBottomPoint(profile, slot, pass);
			if (bottom.y < slot.StartBounds.MinValue)
			{
				if (reporter != null)
				{
					// The reporter is optional; when it is present it receives a note with the
					// failing coordinate rounded to three decimals.
					reporter.SetNotes(reporter.GetMessage(7) + Messages.bii(1600) + Math.Round(bottom.y, 3).ToString() + Messages.bii(1608));
				}
				return 108;
			}
			if (top.y > slot.StartBounds.MaxValue)
			{
				if (reporter != null)
				{
					reporter.SetNotes(reporter.GetMessage(7) + Messages.bii(1600) + Math.Round(top.y, 3).ToString() + Messages.bii(1608));
				}
				return 109;
			}
			if (bottom.z < slot.EndBounds.MinValue)
			{
				if (reporter != null)
				{
					reporter.SetNotes(reporter.GetMessage(7) + Messages.bii(1600) + Math.Round(bottom.z, 3).ToString() + Messages.bii(1608));
				}
				return 110;
			}
			// A top z equal to the maximum still passes.
			if (top.z <= slot.EndBounds.MaxValue)
			{
				return 0;
			}
			if (reporter != null)
			{
				reporter.SetNotes(reporter.GetMessage(7) + Messages.bii(1600) + Math.Round(top.z, 3).ToString() + Messages.bii(1608));
			}
			return 111;
		}

		internal bool MatchesCode(ToolPass pass)
		{
			// A negative RequiredCode never matches; otherwise it must equal the pass's sub-work
			// code.
			if ((this.RequiredCode < 0 ? true : this.RequiredCode != pass.GetSubWorkCode()))
			{
				return false;
			}
			return true;
		}

		private void LoadFrame(OptimizationJob job)
		{
			// Copies the origin, the three clearances and the axis components from the frame for
			// the current Orientation and SectionCode.
			PieceFrame frame = job.GetResultAt(this.Orientation, this.SectionCode);
			this.Origin = new CAD_PNT3D(frame.GetOrigin().X, frame.GetOrigin().Y, frame.GetOrigin().Z);
			this.ClearanceA = frame.GetLengthToFirst();
			this.ClearanceB = frame.GetLengthToSecond();
			this.ClearanceC = frame.GetLengthToThird();
			this.DirectionX.X = frame.GetXAxis().X;
			this.DirectionX.Y = frame.GetXAxis().Y;
			this.DirectionX.Z = frame.GetXAxis().Z;
			this.DirectionY.X = frame.GetYAxis().X;
			this.DirectionY.Y = frame.GetYAxis().Y;
			this.DirectionY.Z = frame.GetYAxis().Z;
			this.DirectionZ.X = frame.GetZAxis().X;
			this.DirectionZ.Y = frame.GetZAxis().Y;
			this.DirectionZ.Z = frame.GetZAxis().Z;
		}

		internal double ComputeDepth()
		{
			// Depth is the negated insert z, so an insert point at z -12 has a depth of 12.
			return -this.InsertPoint.z;
		}

		internal class ElementComparer : IComparer<SectionElement>
		{
			private readonly bool ignoreOrientation;

			internal ElementComparer(bool ignoreOrientation)
			{
				this.ignoreOrientation = ignoreOrientation;
			}

			/// <summary>
			/// Orders by Orientation unless that is ignored, then by x, then by y; coordinates
			/// within 0.001 count as equal. Example: x values 10.0000 and 10.0005 tie, so y
			/// decides, and if y also ties the result is 0.
			/// </summary>
			int IComparer<SectionElement>.Compare(SectionElement first, SectionElement second)
			{
				int result = 0;
				// When the orientations are equal the flag has no effect and the x comparison
				// runs.
				if ((first.Orientation == second.Orientation ? false : !this.ignoreOrientation))
				{
					result = (first.Orientation <= second.Orientation ? -1 : 1);
				}
				else if (Math.Abs(first.InsertPoint.x - second.InsertPoint.x) >= 0.001)
				{
					result = (first.InsertPoint.x <= second.InsertPoint.x ? -1 : 1);
				}
				else if (Math.Abs(first.InsertPoint.y - second.InsertPoint.y) >= 0.001)
				{
					result = (first.InsertPoint.y <= second.InsertPoint.y ? -1 : 1);
				}
				else
				{
					result = 0;
				}
				return result;
			}
		}
	}
}
