using System;
using System.Collections.Generic;

using App.Optimization;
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
		internal CAD_PNT3D EndPoint;
		internal CAD_PNT3D MiddlePoint;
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
