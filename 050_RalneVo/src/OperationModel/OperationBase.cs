using System;
using System.Collections.Generic;

using App.Optimization;
using App.Planning;
using Pieces;
using Reporting;
using CadBeamGeometry;
using Machining;
using Machining2;
using RalneVo.CadGeos.v2;
using RalneVo.OptiK2.v35;
using RalneVo.TorriNia;
using Tracks;

namespace OperationModel
{
	/// <summary>
	/// Base of the works of a piece (Cutting.Profiles.ProfileCut, CuttingPieces.CutPiece), missing
	/// from the tree and written from their use: the values of the work's record, its face frame and
	/// path, and the slots each kind fills its own way. Its short names in the callers follow its
	/// declaration order (the obfuscator named the members in sequence, xg for the first field).
	/// </summary>
	internal abstract class OperationBase
	{
		internal CAD_PNT3D ReferencePoint;
		internal CAD_PNT3D StartPoint;
		internal CAD_PNT3D MinPoint;
		internal CAD_PNT3D MaxPoint;
		internal CAD_PNT3D LowCorner;
		internal CAD_PNT3D HighCorner;
		internal Vector3D VersorI;
		internal Vector3D VersorJ;
		internal Vector3D VersorK;
		internal int Face;
		internal int SideIndex;
		internal int PieceId;
		internal int ParentId;
		internal int SpindleNumber;
		internal int ChannelNumber;
		internal int ToolCode;
		internal int AlignmentCode;
		internal int CompensationSide;
		internal int FeedIndex;
		internal int RotationFlag;
		internal int MirrorFlag;
		internal int TurnFlag;
		internal int Priority;
		internal int Group;
		internal int Code;
		internal int Description;
		internal int Layer;
		internal int Color;
		internal int Style;
		internal double WorkWidth;
		internal double StepLength;
		internal double AngleA;
		internal double AngleB;
		internal double PieceLength;
		internal double LimitY;
		internal double PieceThickness;
		internal double MarginX;
		internal double MarginY;
		internal double MarginZ;
		internal int SourceIndex;
		internal int Label;
		internal int Tag;
		internal int[] ExtraData = new int[5];
		internal List<PathSegment> Segments = new List<PathSegment>();
		internal bool IsUsed;

		internal OperationBase()
		{
		}

		/// <summary>
		/// Reads the work's record (one row of the optimiser's input, read as SectionElement reads
		/// its own: the frame from the job's result for the face and side, the point, the other end
		/// of the work as the start of its one segment) and takes the face frame.
		/// </summary>
		internal OperationBase(OptimizationJob job, List<ConfigRecord> records, int index)
		{
			ConfigRecord record = records[index];
			PieceLength = job.GetBoardWidth();
			LimitY = job.GetBoardHeight();
			PieceThickness = job.GetBoardDepth();
			MarginX = job.OffsetX;
			MarginY = job.OffsetY;
			MarginZ = job.OffsetZ;
			SourceIndex = index;
			Code = record.Kind;
			Face = record.IntValue1;
			SideIndex = record.IntValue1;
			Group = record.Id;
			MirrorFlag = Convert.ToInt32(record.Value1) > 0 ? 1 : 0;
			SpindleNumber = record.IntValue4;
			ChannelNumber = record.IntValue5;
			ToolCode = record.IntValue7;
			Layer = record.IntValue8;
			CompensationSide = record.IntValue10;
			WorkWidth = record.Value5;
			AngleA = record.Value6;
			AngleB = record.Value7;
			FeedIndex = record.IntValue11;
			ExtraData[0] = (int)record.Value25;
			ExtraData[1] = (int)record.Value27;
			ExtraData[2] = (int)record.Value29;
			ExtraData[3] = (int)record.Value31;
			ExtraData[4] = (int)record.Value33;
			StartPoint = new CAD_PNT3D(record.Value15, record.Value13, record.Value16);
			Segments.Add(new PathSegment(records, index));
			MinPoint = new CAD_PNT3D(Math.Min(StartPoint.x, Segments[0].EndPoint.x), Math.Min(StartPoint.y, Segments[0].EndPoint.y), Math.Min(StartPoint.z, Segments[0].EndPoint.z));
			MaxPoint = new CAD_PNT3D(Math.Max(StartPoint.x, Segments[0].EndPoint.x), Math.Max(StartPoint.y, Segments[0].EndPoint.y), Math.Max(StartPoint.z, Segments[0].EndPoint.z));
			PieceFrame frame = job.GetResultAt(Face, SideIndex);
			ReferencePoint = new CAD_PNT3D(frame.GetOrigin().X, frame.GetOrigin().Y, frame.GetOrigin().Z);
			VersorI = frame.GetXAxis();
			VersorJ = frame.GetYAxis();
			VersorK = frame.GetZAxis();
			UpdateMachinePoints();
		}

		/// <summary>A point of the face frame in machine coordinates (Y runs from the far edge).</summary>
		internal CAD_PNT3D ToMachinePoint(double u, double v, double w)
		{
			CAD_PNT3D point = new CAD_PNT3D();
			point.x = MarginX + ReferencePoint.x + u * VersorI.X + v * VersorJ.X + w * VersorK.X;
			point.y = MarginY + LimitY - (ReferencePoint.y + u * VersorI.Y + v * VersorJ.Y + w * VersorK.Y);
			point.z = MarginZ + ReferencePoint.z + u * VersorI.Z + v * VersorJ.Z + w * VersorK.Z;
			return point;
		}

		/// <summary>A machine point in the coordinates of a face frame of the piece.</summary>
		internal CAD_PNT3D ToFramePoint(PieceFrame frame, double x, double y, double z)
		{
			double dx = x - MarginX - frame.GetOrigin().X;
			double dy = MarginY + LimitY - y - frame.GetOrigin().Y;
			double dz = z - MarginZ - frame.GetOrigin().Z;
			Vector3D i = frame.GetXAxis(), j = frame.GetYAxis(), k = frame.GetZAxis();
			return new CAD_PNT3D(dx * i.X + dy * i.Y + dz * i.Z, dx * j.X + dy * j.Y + dz * j.Z, dx * k.X + dy * k.Y + dz * k.Z);
		}

		/// <summary>The work's first and last point in machine coordinates, after a move or a mirror.</summary>
		internal void UpdateMachinePoints()
		{
			LowCorner = ToMachinePoint(StartPoint.x, StartPoint.y, StartPoint.z);
			HighCorner = LowCorner;
			if (Segments.Count > 0)
			{
				CAD_PNT3D last = Segments[Segments.Count - 1].EndPoint;
				HighCorner = ToMachinePoint(last.x, last.y, last.z);
			}
		}

		/// <summary>Turns the face frame about its first axis by the angle (degrees).</summary>
		internal void Rotate(double angle)
		{
			double r = angle * Math.PI / 180d, c = Math.Cos(r), s = Math.Sin(r);
			Vector3D j = VersorJ, k = VersorK;
			VersorJ = new Vector3D(j.X * c + k.X * s, j.Y * c + k.Y * s, j.Z * c + k.Z * s);
			VersorK = new Vector3D(k.X * c - j.X * s, k.Y * c - j.Y * s, k.Z * c - j.Z * s);
			UpdateMachinePoints();
		}

		internal bool IsMirrored()
		{
			return MirrorFlag == 1;
		}

		internal double GetDiameter()
		{
			return WorkWidth;
		}

		/// <summary>Feed of the work: the tool's, else the machine's default for the work and face.</summary>
		internal double GetWorkDepth(MachineProfile machine, ToolPass pass)
		{
			double feed = pass.GetFeedRate();
			if (feed <= 0) feed = machine.GetDefaultFeed(Code, Face, pass);
			return feed;
		}

		/// <summary>Spindle limit of the machine for the work.</summary>
		internal double GetSpindleSpeed(MachineProfile machine, ToolPass pass)
		{
			return machine.GetMaxRpm(Code);
		}

		internal double GetRunValue(MachineProfile machine, ToolPass pass)
		{
			return machine.GetReservedValue(Code, Face);
		}

		/// <summary>0 when a tool of the line answers the work's tool code, else 105.</summary>
		internal int Validate(ToolpathPlanner planner, OptimizationJob job, StatusReporter reporter)
		{
			return planner.FindFirstAltTool(ToolCode) == null ? 105 : 0;
		}

		/// <summary>
		/// Takes the machine points again and, given a row, writes the work into it; 0 when the tool
		/// stands square to the work.
		/// </summary>
		internal int Validate(MachineProfile machine, ToolPass pass, RowMxPezzoOut row, bool update)
		{
			if (update) UpdateMachinePoints();
			if (row != null) WriteOutputRow(machine, row);
			return IsRightAngled(pass) ? 0 : 1;
		}

		internal abstract void WriteOutputRow(MachineProfile machine, RowMxPezzoOut row);
		internal abstract void WriteOutputDepth(MachineProfile machine, RowMxPezzoOut row);
		internal abstract double ComputeTopZ(MachineProfile machine, TrackSlot slot, ToolPass pass);
		internal abstract CAD_PNT3D ComputeAnchorPoint(MachineProfile machine, TrackSlot slot, ToolPass pass);
		internal abstract CAD_PNT3D ComputeStartPoint(TrackSlot slot, ToolPass pass);
		internal abstract CAD_PNT3D ComputeOppositePoint(MachineProfile machine, TrackSlot slot, ToolPass pass);
		internal abstract CAD_PNT3D ComputeOffsetPoint(TrackSlot slot, ToolPass pass);
		internal abstract bool MirrorFaces(OptimizationJob job);
		internal abstract void RotateNinety(OptimizationJob job, int index);
		internal abstract bool IsRightAngled(ToolPass pass);
		internal abstract int CheckCollision(MachineProfile machine, ToolPass pass, OptimizationJob job);
	}
}
