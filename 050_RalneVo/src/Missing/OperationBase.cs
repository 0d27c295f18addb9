using App.Optimization;
using Machining;
using Machining2;
using RalneVo.CadGeos.v2;
using RalneVo.OptiK2.v35;
using Tracks;

namespace OperationModel
{
	internal abstract class OperationBase
	{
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
