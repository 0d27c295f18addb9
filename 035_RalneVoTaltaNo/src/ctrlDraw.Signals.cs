using System;
using System.Drawing;

using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	// The construction signs the build preview (UpdateBuildDraw) draws on the active face: each is
	// a few temporary works of group 1 (the group the preview clears first), in the signal colour
	// (mColorSignal when set, else the marker colour).
	public partial class ctrlDraw
	{
		/// <summary>A quota of the program as the panel draws it: with Z pointing into the piece it is drawn mirrored.</summary>
		private static double QuotaOnDirZ(double z)
		{
			return CommonSet.mZdirIn != 0 ? -z : z;
		}

		private static CAD_PNT3D QuotaOnDirZ(CAD_PNT3D p)
		{
			p.z = QuotaOnDirZ(p.z);
			return p;
		}

		/// <summary>The point at the quota given instead of its own.</summary>
		private static CAD_PNT3D QuotaOnDirZ(CAD_PNT3D p, double z)
		{
			p.z = QuotaOnDirZ(z);
			return p;
		}

		private static void QuotaOnDirZ(ref CAD_PNT3D p)
		{
			p.z = QuotaOnDirZ(p.z);
		}

		private Color SignalColor
		{
			get { return mColorSignal.IsEmpty ? CommonSet.mColors[15].num_value : mColorSignal; }
		}

		private void SignalLine(short face, double x1, double y1, double x2, double y2, double z)
		{
			locPanel.AddWorkLinear(face, face, new CAD_PNT3D(x1, y1, z), new CAD_PNT3D(x2, y2, z), 0.0, 0, 1, 0, SignalColor, 1.0);
		}

		private void SignalArc(short face, CAD_PNT3D c, double r, double a0, double a1)
		{
			bool circle = Math.Abs(a1 - a0) >= 360.0;
			CAD_PNT3D pI = new CAD_PNT3D(c.x + r * Math.Cos(a0 * Math.PI / 180.0), c.y + r * Math.Sin(a0 * Math.PI / 180.0), c.z);
			CAD_PNT3D pF = circle ? pI : new CAD_PNT3D(c.x + r * Math.Cos(a1 * Math.PI / 180.0), c.y + r * Math.Sin(a1 * Math.PI / 180.0), c.z);
			locPanel.AddWorkArc(face, face, pI, pF, c, (short)(a1 >= a0 ? 1 : 0), circle, 0, 0.0, 0, 1, 0, SignalColor, true, drawArgs);
		}

		private void SignalPoly(short face, double z, bool closed, params double[] xy)
		{
			int n = xy.Length / 2;
			for (int i = 0; i + 1 < n; i++)
				SignalLine(face, xy[2 * i], xy[2 * i + 1], xy[2 * i + 2], xy[2 * i + 3], z);
			if (closed && n > 2)
				SignalLine(face, xy[2 * n - 2], xy[2 * n - 1], xy[0], xy[1], z);
		}

		/// <summary>Cross hair through the point, across the drawing's extents.</summary>
		private void DrawCroce(short face, CAD_PNT3D p, double lx, double ly, double ux, double uy)
		{
			SignalLine(face, lx, p.y, ux, p.y, p.z);
			SignalLine(face, p.x, ly, p.x, uy, p.z);
		}

		private void DrawTriangle(short face, CAD_PNT3D p, double dim)
		{
			SignalPoly(face, p.z, true, p.x - dim, p.y - dim, p.x + dim, p.y - dim, p.x, p.y + dim);
		}

		private void DrawCircle(SIGNAL_DRAW kind, short face, double x, double y, double r)
		{
			DrawCircle(kind, face, new CAD_PNT3D(x, y, 0.0), r);
		}

		private void DrawCircle(SIGNAL_DRAW kind, short face, CAD_PNT3D c, double r)
		{
			SignalArc(face, c, r, 0.0, 360.0);
			if (kind == SIGNAL_DRAW.DRAW_CIRCLEB)
				SignalArc(face, c, r * 0.5, 0.0, 360.0);
		}

		/// <summary>A square round the point; the boxed form adds its diagonals.</summary>
		private void DrawQuadrato(short face, CAD_PNT3D p, double dim, bool boxed)
		{
			double h = dim * 0.5;
			SignalPoly(face, p.z, true, p.x - h, p.y - h, p.x + h, p.y - h, p.x + h, p.y + h, p.x - h, p.y + h);
			if (boxed)
			{
				SignalLine(face, p.x - h, p.y - h, p.x + h, p.y + h, p.z);
				SignalLine(face, p.x - h, p.y + h, p.x + h, p.y - h, p.z);
			}
		}

		/// <summary>The quota marker: a circle with a cross.</summary>
		private void DrawMarker(short face, CAD_PNT3D p, double dim)
		{
			SignalArc(face, p, dim * 0.5, 0.0, 360.0);
			SignalLine(face, p.x - dim, p.y, p.x + dim, p.y, p.z);
			SignalLine(face, p.x, p.y - dim, p.x, p.y + dim, p.z);
		}

		/// <summary>The selection rectangle, with the auxiliary snap points marked.</summary>
		private void DrawRettangolo(short face, double x1, double y1, double x2, double y2, short numSnap, double dimSnap)
		{
			DrawRettangolo(face, x1, y1, x2, y2, 0.0, false);
			for (int i = 0; CommonSet.mAuxSnap != null && i < numSnap && i < CommonSet.mAuxSnap.Length; i++)
				DrawQuadrato(face, CommonSet.mAuxSnap[i], dimSnap, false);
		}

		private void DrawRettangolo(short face, double x1, double y1, double x2, double y2, double z, bool diagonals)
		{
			SignalPoly(face, z, true, x1, y1, x2, y1, x2, y2, x1, y2);
			if (diagonals)
			{
				SignalLine(face, x1, y1, x2, y2, z);
				SignalLine(face, x1, y2, x2, y1, z);
			}
		}

		/// <summary>A square of side dim centred on the point (size below 0: the same as dim).</summary>
		private void DrawRettangolo(short face, CAD_PNT3D p, double dim, double dimY, bool diagonals)
		{
			double hx = dim * 0.5, hy = (dimY < 0 ? dim : dimY) * 0.5;
			DrawRettangolo(face, p.x - hx, p.y - hy, p.x + hx, p.y + hy, p.z, diagonals);
		}

		private void DrawQuadrilatero(short face, double x1, double y1, double x2, double y2, double x3, double y3,
			double x4, double y4, bool closed)
		{
			SignalPoly(face, 0.0, closed, x1, y1, x2, y2, x3, y3, x4, y4);
		}

		/// <summary>Five points joined in order; with the flag set a sixth point ends the outline.</summary>
		private void DrawPoliLatero(short face, double x1, double y1, double x2, double y2, double x3, double y3,
			double x4, double y4, double x5, double y5, bool sixth, double x6, double y6)
		{
			if (sixth)
				SignalPoly(face, 0.0, false, x1, y1, x2, y2, x3, y3, x4, y4, x5, y5, x6, y6);
			else
				SignalPoly(face, 0.0, false, x1, y1, x2, y2, x3, y3, x4, y4, x5, y5);
		}

		/// <summary>An arrow of the given length centred on (x, y), pointing along the angle (degrees).</summary>
		private void DrawArrow(short face, double x, double y, double length, double head, double angle)
		{
			double a = angle * Math.PI / 180.0, c = Math.Cos(a), s = Math.Sin(a);
			double tx = x + c * length * 0.5, ty = y + s * length * 0.5;
			SignalLine(face, x - c * length * 0.5, y - s * length * 0.5, tx, ty, 0.0);
			SignalLine(face, tx, ty, tx - c * head + s * head * 0.5, ty - s * head - c * head * 0.5, 0.0);
			SignalLine(face, tx, ty, tx - c * head - s * head * 0.5, ty - s * head + c * head * 0.5, 0.0);
		}

		/// <summary>
		/// The protractor: an arc of the measured angle from the start angle, with its two radii.
		/// </summary>
		private void DrawGoniometro(short face, CAD_PNT3D c, double radius, double angle, bool fromX, double start)
		{
			double a0 = fromX ? 0.0 : start;
			SignalArc(face, c, radius, Math.Min(a0, a0 + angle), Math.Max(a0, a0 + angle));
			SignalLine(face, c.x, c.y, c.x + radius * Math.Cos(a0 * Math.PI / 180.0), c.y + radius * Math.Sin(a0 * Math.PI / 180.0), c.z);
			SignalLine(face, c.x, c.y, c.x + radius * Math.Cos((a0 + angle) * Math.PI / 180.0),
				c.y + radius * Math.Sin((a0 + angle) * Math.PI / 180.0), c.z);
		}

		/// <summary>The protractor on an arc: the radius at the angle, ticks of the given length every step degrees.</summary>
		private void DrawGoniometro(short face, CAD_PNT3D c, double radius, double tick, double angle, double step)
		{
			for (double a = 0.0; step > 0 && a < 360.0; a += step)
			{
				double r = a % (step * 3) == 0 ? tick : tick * 0.5, ca = Math.Cos(a * Math.PI / 180.0), sa = Math.Sin(a * Math.PI / 180.0);
				SignalLine(face, c.x + ca * radius, c.y + sa * radius, c.x + ca * (radius - r), c.y + sa * (radius - r), c.z);
			}
			SignalLine(face, c.x, c.y, c.x + radius * Math.Cos(angle * Math.PI / 180.0), c.y + radius * Math.Sin(angle * Math.PI / 180.0), c.z);
		}

		/// <summary>A ruler from p0 to p1: the line and ticks every step units of the given size.</summary>
		private void DrawRegolo(short face, CAD_PNT3D p0, CAD_PNT3D p1, double dim, double angle, double step)
		{
			double len = CadGeo.GeoLength(p1.x - p0.x, p1.y - p0.y);
			SignalLine(face, p0.x, p0.y, p1.x, p1.y, p0.z);
			if (len <= 0 || step <= 0)
				return;
			double ux = (p1.x - p0.x) / len, uy = (p1.y - p0.y) / len;
			for (double d = 0.0; d <= len; d += Math.Max(step, len / 100.0))
				SignalLine(face, p0.x + ux * d, p0.y + uy * d, p0.x + ux * d - uy * dim * 0.5, p0.y + uy * d + ux * dim * 0.5, p0.z);
		}
	}
}
