using System;
using System.Collections.Generic;

using RalneVo.CadGeos.v2;
using RalneVo.TorriNia;
using Cutting;
using Geometry;
using Machining;
using Machining.Setup;
using Records;
using Segments;
using Slots;
using Spindle.Correction;

namespace ao
{
	/// <summary>
	/// Base of the machined works of a piece (App.Layout.WorkPiece for drills and routings, codes 89
	/// and 206; App.Layout2.PlacedElement for blade cuts, code 95), missing from the tree and written
	/// from their use: the values of the work's record, its face frame, its path, and the checks each
	/// kind answers its own way. The members the files use only under short names keep them.
	/// </summary>
	internal abstract class ElementBase
	{
		/// <summary>Origin of the face frame (vertex A of the face), mirrored with the piece.</summary>
		internal CAD_PNT3D tt;
		/// <summary>The work's point on its face.</summary>
		internal CAD_PNT3D Origin;
		/// <summary>Lower corner of the work's box (End.z is the depth, negative into the piece).</summary>
		internal CAD_PNT3D End;
		/// <summary>Upper corner of the work's box.</summary>
		internal CAD_PNT3D tw;
		/// <summary>The work's first and last point in machine coordinates (vj).</summary>
		internal CAD_PNT3D tx;
		internal CAD_PNT3D ty;
		/// <summary>Axes of the face frame.</summary>
		internal Vector3D ub;
		internal Vector3D uc;
		internal Vector3D ud;
		/// <summary>Face 1..6.</summary>
		internal int Face;
		/// <summary>Index of the work's record (its serial).</summary>
		internal int uf;
		/// <summary>Group of the work.</summary>
		internal int ug;
		/// <summary>Machine (pass) number, 1-based, and slot (work) number, from the tool.</summary>
		internal int uh;
		internal int ui;
		/// <summary>Tool index of the work (1000..9999).</summary>
		internal int uj;
		/// <summary>Sub-work code: the tool's, or the cut's orientation (80, 81, 84).</summary>
		internal int Kind;
		/// <summary>Spindle speed the record asks for (0: the setup's).</summary>
		internal int ul;
		/// <summary>Side of a cut, 1 or 2.</summary>
		internal int um;
		/// <summary>Record code of the work (89, 206, 95).</summary>
		internal int Code;
		internal int uo;
		/// <summary>Mirrored, 0 or 1.</summary>
		internal int up;
		/// <summary>Side checksum the work was last turned to (Flip).</summary>
		internal int uq;
		/// <summary>M codes of the work.</summary>
		internal int ur;
		internal int us;
		internal int ut;
		/// <summary>Spacing the record asks for (0: none).</summary>
		internal double uu;
		/// <summary>Tool diameter the record asks for.</summary>
		internal double uv;
		internal double uw;
		/// <summary>Feed the record asks for (0: the setup's).</summary>
		internal double ux;
		/// <summary>Angle of the work in the face plane, degrees.</summary>
		internal double uy;
		/// <summary>Tilt of the tool, degrees.</summary>
		internal double uz;
		/// <summary>Piece width, height and thickness.</summary>
		internal double va;
		internal double vb;
		internal double vc;
		/// <summary>Offsets of the piece on the machine.</summary>
		internal double vd;
		internal double ve;
		internal double vf;
		/// <summary>Sequence codes of the work.</summary>
		internal int[] vg;
		/// <summary>Path of the work: each segment ends at its start point.</summary>
		internal List<PathSegment> vh;

		internal ElementBase()
		{
			vg = new int[5];
			vh = new List<PathSegment>();
		}

		/// <summary>
		/// Reads the work's record (one row of the optimiser's input: point in columns 23-25, other
		/// end in 26-28, which is the start of its one segment) and takes the face frame.
		/// </summary>
		internal ElementBase(CuttingJob job, List<ProfileRecord> records, int index) : this()
		{
			ProfileRecord record = records[index];
			va = job.GetPieceWidth();
			vb = job.GetPieceHeight();
			vc = job.GetPieceDepth();
			vd = job.OffsetX;
			ve = job.OffsetY;
			vf = job.OffsetZ;
			uf = index;
			Code = record.RecordCode;
			Face = record.GroupId;
			ug = record.SectionId;
			up = Convert.ToInt32(record.Weight) > 0 ? 1 : 0;
			uh = record.Layer;
			ui = record.Tier;
			uj = record.Step;
			Kind = record.ItemCount;
			um = record.Mode;
			uv = record.Start;
			uw = record.Span;
			uy = record.Angle;
			uz = record.Radius;
			ux = record.Left;
			ul = Convert.ToInt32(record.Top);
			uu = record.Right;
			uo = Convert.ToInt32(record.Bottom);
			vg[0] = (int)record.Depth;
			vg[1] = (int)record.Yaw;
			vg[2] = (int)record.Sway;
			vg[3] = (int)record.Thrust;
			vg[4] = (int)record.Push;
			ur = record.Flags;
			us = record.Priority;
			ut = record.Channel;
			Origin = new CAD_PNT3D(record.Margin, record.Decay, record.Reach);
			vh.Add(new PathSegment(records, index));
			End = new CAD_PNT3D(Math.Min(Origin.x, vh[0].start.x), Math.Min(Origin.y, vh[0].start.y), Math.Min(Origin.z, vh[0].start.z));
			tw = new CAD_PNT3D(Math.Max(Origin.x, vh[0].start.x), Math.Max(Origin.y, vh[0].start.y), Math.Max(Origin.z, vh[0].start.z));
			vk(job);
		}

		internal abstract double GetHeight(MachineSetup setup, HeadSlot slot, ToolCorrection correction);
		internal abstract CAD_PNT3D GetTopPoint(MachineSetup setup, HeadSlot slot, ToolCorrection correction);
		internal abstract CAD_PNT3D GetSurfacePoint(HeadSlot slot, ToolCorrection correction);
		internal abstract CAD_PNT3D GetNextPoint(MachineSetup setup, HeadSlot slot, ToolCorrection correction);
		internal abstract CAD_PNT3D GetOffsetPoint(HeadSlot slot, ToolCorrection correction);
		internal abstract void Flip(CuttingJob job, int side);
		internal abstract bool IsAvailable(ToolCorrection correction);
		internal abstract int CheckBounds(MachineSetup setup, ToolCorrection correction, CuttingJob job);

		/// <summary>A point of the face frame in machine coordinates (Y runs from the far edge).</summary>
		internal CAD_PNT3D ToWorld(double u, double v, double w)
		{
			CAD_PNT3D point = new CAD_PNT3D();
			point.x = vd + tt.x + u * ub.X + v * uc.X + w * ud.X;
			point.y = ve + vb - (tt.y + u * ub.Y + v * uc.Y + w * ud.Y);
			point.z = vf + tt.z + u * ub.Z + v * uc.Z + w * ud.Z;
			return point;
		}

		/// <summary>The work's first and last point in machine coordinates, after a move or a mirror.</summary>
		internal void vj()
		{
			tx = ToWorld(Origin.x, Origin.y, Origin.z);
			ty = tx;
			if (vh.Count > 0)
				ty = ToWorld(vh[vh.Count - 1].start.x, vh[vh.Count - 1].start.y, vh[vh.Count - 1].start.z);
		}

		/// <summary>Takes the frame of the work's face from the job, then the machine points.</summary>
		internal void vk(CuttingJob job)
		{
			FaceGeometry face = job.GetReportById(Face);
			tt = new CAD_PNT3D(face.VertexA().X, face.VertexA().Y, face.VertexA().Z);
			ub = face.XAxis();
			uc = face.YAxis();
			ud = face.ZAxis();
			vj();
		}

		/// <summary>The machine points again, as the rows are written for the module.</summary>
		internal void vt(MachineSetup setup, ToolCorrection correction)
		{
			vj();
		}

		internal bool IsAtTopLevel()
		{
			if (Face != 1) return false;
			return -Origin.z >= vc;
		}

		/// <summary>Feed: the record's, else the setup's for the work and face, else 1.</summary>
		internal double vo(MachineSetup setup, ToolCorrection correction)
		{
			double feed = ux;
			if (feed <= 0) feed = setup.GetVelocity(Code, Face);
			if (feed <= 0) feed = 1;
			return feed;
		}

		/// <summary>Spindle speed: the record's, else the tool's, at most the setup's limit for the work.</summary>
		internal int vp(MachineSetup setup, ToolCorrection correction)
		{
			int speed = ul;
			if (speed <= 0) speed = correction.GetMaxRpm();
			int limit = setup.GetMaxRpm(Code);
			if (limit > 0) speed = Math.Min(speed, limit);
			return speed;
		}

		/// <summary>Spacing: the record's, else the setup's default for the work.</summary>
		internal double vq(MachineSetup setup, ToolCorrection correction)
		{
			if (uu > 0) return uu;
			return setup.GetDefaultSpacing(Code, Face, correction);
		}

		/// <summary>Rotation of the work: its angle in the face plane.</summary>
		internal double vl()
		{
			return uy;
		}

		/// <summary>
		/// 0 when some tool of some machine can make the work (the machine and slot numbers 0 match
		/// any), else 187.
		/// </summary>
		internal int vs(JobRunner runner, CuttingJob job)
		{
			for (int index = 0; index < runner.GetMachines().Count; index++)
			{
				if (uh != 0 && uh != index + 1) continue;
				MachineSetup machine = (MachineSetup)runner.GetMachines()[index];
				foreach (Object obj in machine.Sections())
				{
					foreach (Object obj1 in ((Layout2.HeadPairLayout)obj).Slots())
					{
						HeadSlot slot = (HeadSlot)obj1;
						if (ui != 0 && ui != slot.SubNumber()) continue;
						foreach (Object obj2 in slot.Markers())
						{
							ToolCorrection correction = (ToolCorrection)obj2;
							if (uj == correction.GetCorrectorKey() && correction.HasBit(Face)) return 0;
						}
					}
				}
			}
			return 187;
		}
	}
}
