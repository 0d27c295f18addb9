/*
 * Keeps an axis-aligned 3D box as two corners, llc and urc, with llc <= urc on x, y and z.
 * Constructors, RectSet overloads and the edge setters all restore this order, and the size
 * setters keep it by adding an absolute value to the lower corner. The remaining methods grow,
 * shift, expand or scale the box in place, or compare it with another box on all three axes.
 * RectAdjust reorders the corners after internal code has written llc or urc directly.
 */
using System;
namespace RalneVo.CadGeos.v2
{
	public struct CAD_RECT3D
	{
		internal CAD_PNT3D llc;

		internal CAD_PNT3D urc;

		public double LX
		{
			get
			{
				return this.llc.x;
			}
			set
			{
				// A lower x above the upper edge swaps the roles: the old upper x becomes lower,
				// the value becomes upper, and the previous lower x is dropped. For example, 2..6
				// with LX = 9 gives 6..9.
				if (value <= this.urc.x)
				{
					this.llc.x = value;
				}
				else
				{
					this.llc.x = this.urc.x;
					this.urc.x = value;
				}
			}
		}

		public double LY
		{
			get
			{
				return this.llc.y;
			}
			set
			{
				if (value <= this.urc.y)
				{
					this.llc.y = value;
				}
				else
				{
					this.llc.y = this.urc.y;
					this.urc.y = value;
				}
			}
		}

		public double LZ
		{
			get
			{
				return this.llc.z;
			}
			set
			{
				// Same rule on z: with 0..4, LZ = 7 gives 4..7.
				if (value <= this.urc.z)
				{
					this.llc.z = value;
				}
				else
				{
					this.llc.z = this.urc.z;
					this.urc.z = value;
				}
			}
		}

		public double UX
		{
			get
			{
				return this.urc.x;
			}
			set
			{
				if (value >= this.llc.x)
				{
					this.urc.x = value;
				}
				else
				{
					this.urc.x = this.llc.x;
					this.llc.x = value;
				}
			}
		}

		public double UY
		{
			get
			{
				return this.urc.y;
			}
			set
			{
				if (value >= this.llc.y)
				{
					this.urc.y = value;
				}
				else
				{
					this.urc.y = this.llc.y;
					this.llc.y = value;
				}
			}
		}

		public double UZ
		{
			get
			{
				return this.urc.z;
			}
			set
			{
				// Mirror of LZ: with 0..4, UZ = -2 gives -2..0.
				if (value >= this.llc.z)
				{
					this.urc.z = value;
				}
				else
				{
					this.urc.z = this.llc.z;
					this.llc.z = value;
				}
			}
		}

		public CAD_PNT3D LC
		{
			get
			{
				return this.llc;
			}
		}

		public CAD_PNT3D UC
		{
			get
			{
				return this.urc;
			}
		}

		public CAD_PNT3D MC
		{
			get
			{
				return new CAD_PNT3D((this.llc.x + this.urc.x) * 0.5, (this.llc.y + this.urc.y) * 0.5, (this.llc.z + this.urc.z) * 0.5);
			}
		}

		public double DIMX
		{
			get
			{
				return Math.Abs(this.urc.x - this.llc.x);
			}
			set
			{
				this.urc.x = this.llc.x + Math.Abs(value);
			}
		}

		public double DIMY
		{
			get
			{
				return Math.Abs(this.urc.y - this.llc.y);
			}
			set
			{
				this.urc.y = this.llc.y + Math.Abs(value);
			}
		}

		public double DIMZ
		{
			get
			{
				return Math.Abs(this.urc.z - this.llc.z);
			}
			set
			{
				// Only the upper z moves, and the sign of value is ignored, so DIMZ = -3 on a
				// lower z of 1 puts the upper z at 4.
				this.urc.z = this.llc.z + Math.Abs(value);
			}
		}

		public CAD_RECT3D(double lx, double ly, double lz, double ux, double uy, double uz)
		{
			this.llc.x = ((lx <= ux) ? lx : ux);
			this.llc.y = ((ly <= uy) ? ly : uy);
			this.llc.z = ((lz <= uz) ? lz : uz);
			this.urc.x = ((lx <= ux) ? ux : lx);
			this.urc.y = ((ly <= uy) ? uy : ly);
			this.urc.z = ((lz <= uz) ? uz : lz);
		}

		public CAD_RECT3D(CAD_PNT3D pllc, CAD_PNT3D purc)
		{
			this.llc = pllc;
			this.urc = purc;
			// The points are stored and then sorted per axis, so passing the corners the wrong way
			// round still gives a valid box.
			this.RectSet(this.llc.x, this.llc.y, this.llc.z, this.urc.x, this.urc.y, this.urc.z);
		}

		public CAD_RECT3D(CAD_RECT3D rect)
		{
			// Copies all six coordinates as they stand, without reordering, so the result keeps
			// whatever order rect had.
			this.llc.x = rect.llc.x;
			this.llc.y = rect.llc.y;
			this.llc.z = rect.llc.z;
			this.urc.x = rect.urc.x;
			this.urc.y = rect.urc.y;
			this.urc.z = rect.urc.z;
		}

		public void RectReset()
		{
			this.llc.x = 0.0;
			this.llc.y = 0.0;
			this.llc.z = 0.0;
			this.urc.x = 0.0;
			this.urc.y = 0.0;
			this.urc.z = 0.0;
		}

		public void RectSet(double lx, double ly, double lz, double ux, double uy, double uz)
		{
			this.llc.x = ((lx <= ux) ? lx : ux);
			this.llc.y = ((ly <= uy) ? ly : uy);
			this.llc.z = ((lz <= uz) ? lz : uz);
			this.urc.x = ((lx <= ux) ? ux : lx);
			this.urc.y = ((ly <= uy) ? uy : ly);
			this.urc.z = ((lz <= uz) ? uz : lz);
		}

		public void RectSet(CAD_PNT3D pllc, CAD_PNT3D purc)
		{
			this.RectSet(pllc.x, pllc.y, pllc.z, purc.x, purc.y, purc.z);
		}

		public void RectSet(CAD_RECT2D rect, double lz, double uz)
		{
			// Builds the box from the footprint of the 2D rectangle plus the z range. lz and uz
			// are reordered like the other axes, so 5 and 1 give a z range of 1..5.
			this.RectSet(rect.llc.x, rect.llc.y, lz, rect.urc.x, rect.urc.y, uz);
		}

		internal void RectAdjust()
		{
			this.RectSet(this.llc.x, this.llc.y, this.llc.z, this.urc.x, this.urc.y, this.urc.z);
		}

		public bool RectInRect(CAD_RECT3D rect)
		{
			// Inside only when all six bounds lie within rect, with equal bounds counting as
			// inside.
			return this.llc.x >= rect.llc.x && this.llc.y >= rect.llc.y && this.llc.z >= rect.llc.z && this.urc.x <= rect.urc.x && this.urc.y <= rect.urc.y && this.urc.z <= rect.urc.z;
		}

		public bool RectOutRect(CAD_RECT3D rect)
		{
			// True as soon as one axis shows a gap. Boxes that touch on a face, such as z 0..2
			// against z 2..4, are not out.
			return this.llc.x > rect.urc.x || this.urc.x < rect.llc.x || this.llc.y > rect.urc.y || this.urc.y < rect.llc.y || this.llc.z > rect.urc.z || this.urc.z < rect.llc.z;
		}

		public void RectAdd(CAD_RECT3D rect1, CAD_RECT3D rect2)
		{
			// The result depends only on rect1 and rect2; this box's previous corners are
			// replaced.
			this.llc.x = ((rect1.llc.x <= rect2.llc.x) ? rect1.llc.x : rect2.llc.x);
			this.llc.y = ((rect1.llc.y <= rect2.llc.y) ? rect1.llc.y : rect2.llc.y);
			this.llc.z = ((rect1.llc.z <= rect2.llc.z) ? rect1.llc.z : rect2.llc.z);
			this.urc.x = ((rect1.urc.x >= rect2.urc.x) ? rect1.urc.x : rect2.urc.x);
			this.urc.y = ((rect1.urc.y >= rect2.urc.y) ? rect1.urc.y : rect2.urc.y);
			this.urc.z = ((rect1.urc.z >= rect2.urc.z) ? rect1.urc.z : rect2.urc.z);
		}

		public void RectAdd(CAD_RECT3D rect)
		{
			this.llc.x = ((this.llc.x <= rect.llc.x) ? this.llc.x : rect.llc.x);
			this.llc.y = ((this.llc.y <= rect.llc.y) ? this.llc.y : rect.llc.y);
			this.llc.z = ((this.llc.z <= rect.llc.z) ? this.llc.z : rect.llc.z);
			this.urc.x = ((this.urc.x >= rect.urc.x) ? this.urc.x : rect.urc.x);
			this.urc.y = ((this.urc.y >= rect.urc.y) ? this.urc.y : rect.urc.y);
			this.urc.z = ((this.urc.z >= rect.urc.z) ? this.urc.z : rect.urc.z);
		}

		public void RectAdd(CAD_PNT3D pnt)
		{
			// Widens each axis just enough to reach the point. A reset box at the origin still
			// covers the origin afterwards, so adding (3,3,3) gives 0..3 on every axis.
			this.llc.x = ((this.llc.x <= pnt.x) ? this.llc.x : pnt.x);
			this.llc.y = ((this.llc.y <= pnt.y) ? this.llc.y : pnt.y);
			this.llc.z = ((this.llc.z <= pnt.z) ? this.llc.z : pnt.z);
			this.urc.x = ((this.urc.x >= pnt.x) ? this.urc.x : pnt.x);
			this.urc.y = ((this.urc.y >= pnt.y) ? this.urc.y : pnt.y);
			this.urc.z = ((this.urc.z >= pnt.z) ? this.urc.z : pnt.z);
		}

		public void RectAdd(double qx, double qy, double qz)
		{
			this.llc.x = ((this.llc.x <= qx) ? this.llc.x : qx);
			this.llc.y = ((this.llc.y <= qy) ? this.llc.y : qy);
			this.llc.z = ((this.llc.z <= qz) ? this.llc.z : qz);
			this.urc.x = ((this.urc.x >= qx) ? this.urc.x : qx);
			this.urc.y = ((this.urc.y >= qy) ? this.urc.y : qy);
			this.urc.z = ((this.urc.z >= qz) ? this.urc.z : qz);
		}

		public void RectMove(double ofsX, double ofsY, double ofsZ)
		{
			// Both corners shift by the same offset, so the size and the corner order stay the
			// same.
			this.llc.x += ofsX;
			this.urc.x += ofsX;
			this.llc.y += ofsY;
			this.urc.y += ofsY;
			this.llc.z += ofsZ;
			this.urc.z += ofsZ;
		}

		public void RectExpandeX(double dim)
		{
			this.llc.x -= Math.Abs(dim);
			this.urc.x += Math.Abs(dim);
		}

		public void RectExpandeY(double dim)
		{
			this.llc.y -= Math.Abs(dim);
			this.urc.y += Math.Abs(dim);
		}

		public void RectExpandeZ(double dim)
		{
			// Each z side moves out by |dim|, so the depth grows by 2*|dim|: 0..4 with dim 1
			// becomes -1..5.
			this.llc.z -= Math.Abs(dim);
			this.urc.z += Math.Abs(dim);
		}

		public void RectScale(double fatX, double fatY, double fatZ)
		{
			// Each coordinate is multiplied about the origin, so the box moves as well as resizes:
			// z 1..3 with factor 3 becomes 3..9. Absolute factors keep the order, and a zero
			// factor flattens that axis to 0.
			this.llc.x *= Math.Abs(fatX);
			this.llc.y *= Math.Abs(fatY);
			this.llc.z *= Math.Abs(fatZ);
			this.urc.x *= Math.Abs(fatX);
			this.urc.y *= Math.Abs(fatY);
			this.urc.z *= Math.Abs(fatZ);
		}
	}
}
