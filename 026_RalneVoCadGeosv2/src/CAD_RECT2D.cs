/*
 * Keeps an axis-aligned 2D box as two corners, llc and urc, with llc.x <= urc.x and llc.y <=
 * urc.y. Every constructor, RectSet overload and edge setter restores this order by swapping or
 * reordering. The other methods grow, move, expand or scale the box in place and test containment
 * or separation against another box. Internal code that writes llc or urc directly can call
 * RectAdjust afterwards to restore the order.
 */
using System;
namespace RalneVo.CadGeos.v2
{
	public struct CAD_RECT2D
	{
		internal CAD_PNT2D llc;

		internal CAD_PNT2D urc;

		public double LX
		{
			get
			{
				return this.llc.x;
			}
			set
			{
				// If the new lower x passes the upper edge, the old upper x becomes the lower one
				// and the value becomes the upper one, so the old lower x is lost. For example,
				// with 0..10, LX = 15 gives 10..15.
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

		public double UX
		{
			get
			{
				return this.urc.x;
			}
			set
			{
				// This mirrors LX: with 0..10, UX = -5 gives -5..0.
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

		public CAD_PNT2D LC
		{
			get
			{
				return this.llc;
			}
		}

		public CAD_PNT2D UC
		{
			get
			{
				return this.urc;
			}
		}

		public CAD_PNT2D MC
		{
			get
			{
				return new CAD_PNT2D((this.llc.x + this.urc.x) * 0.5, (this.llc.y + this.urc.y) * 0.5);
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
				// Keeps the lower corner and moves the upper one. Because the absolute value is
				// used, setting -4 gives a width of 4 and the corner order is kept.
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

		public CAD_RECT2D(double lx, double ly, double ux, double uy)
		{
			this.llc.x = ((lx <= ux) ? lx : ux);
			this.llc.y = ((ly <= uy) ? ly : uy);
			this.urc.x = ((lx <= ux) ? ux : lx);
			this.urc.y = ((ly <= uy) ? uy : ly);
		}

		public CAD_RECT2D(CAD_PNT2D pllc, CAD_PNT2D purc)
		{
			this.llc = pllc;
			this.urc = purc;
			// The two points may arrive in any order; RectSet sorts each axis into llc and urc.
			this.RectSet(this.llc.x, this.llc.y, this.urc.x, this.urc.y);
		}

		public CAD_RECT2D(CAD_PLANE plane, CAD_RECT3D rect)
		{
			// The fields are zeroed first so the struct is fully assigned before the instance
			// method RectSet runs on it.
			this.llc.x = 0.0;
			this.llc.y = 0.0;
			this.urc.x = 0.0;
			this.urc.y = 0.0;
			this.RectSet(plane, rect);
		}

		public void RectReset()
		{
			this.llc.x = 0.0;
			this.llc.y = 0.0;
			this.urc.x = 0.0;
			this.urc.y = 0.0;
		}

		public void RectSet(double lx, double ly, double ux, double uy)
		{
			this.llc.x = ((lx <= ux) ? lx : ux);
			this.llc.y = ((ly <= uy) ? ly : uy);
			this.urc.x = ((lx <= ux) ? ux : lx);
			this.urc.y = ((ly <= uy) ? uy : ly);
		}

		public void RectSet(CAD_PNT2D pllc, CAD_PNT2D purc)
		{
			this.RectSet(pllc.x, pllc.y, purc.x, purc.y);
		}

		public void RectSet(CAD_PLANE plane, CAD_RECT3D rect)
		{
			// Each corner is converted with PntSet against the plane. The results are then
			// reordered, so the box keeps its order whatever the converted values are.
			this.llc.PntSet(plane, rect.llc);
			this.urc.PntSet(plane, rect.urc);
			this.RectSet(this.llc.x, this.llc.y, this.urc.x, this.urc.y);
		}

		internal void RectAdjust()
		{
			this.RectSet(this.llc.x, this.llc.y, this.urc.x, this.urc.y);
		}

		public bool RectInRect(CAD_RECT2D rect)
		{
			// The test is inclusive on every side, so a box equal to rect counts as inside.
			return this.llc.x >= rect.llc.x && this.llc.y >= rect.llc.y && this.urc.x <= rect.urc.x && this.urc.y <= rect.urc.y;
		}

		public bool RectOutRect(CAD_RECT2D rect)
		{
			// True only when the boxes are apart on some axis. The strict comparisons mean boxes
			// that share an edge are not out: 0..10 against 10..20 gives false.
			return this.llc.x > rect.urc.x || this.urc.x < rect.llc.x || this.llc.y > rect.urc.y || this.urc.y < rect.llc.y;
		}

		public void RectAdd(CAD_RECT2D rect1, CAD_RECT2D rect2)
		{
			// Overwrites this with the box covering both inputs, ignoring the current corners.
			this.llc.x = ((rect1.llc.x <= rect2.llc.x) ? rect1.llc.x : rect2.llc.x);
			this.llc.y = ((rect1.llc.y <= rect2.llc.y) ? rect1.llc.y : rect2.llc.y);
			this.urc.x = ((rect1.urc.x >= rect2.urc.x) ? rect1.urc.x : rect2.urc.x);
			this.urc.y = ((rect1.urc.y >= rect2.urc.y) ? rect1.urc.y : rect2.urc.y);
		}

		public void RectAdd(CAD_RECT2D rect)
		{
			this.llc.x = ((this.llc.x <= rect.llc.x) ? this.llc.x : rect.llc.x);
			this.llc.y = ((this.llc.y <= rect.llc.y) ? this.llc.y : rect.llc.y);
			this.urc.x = ((this.urc.x >= rect.urc.x) ? this.urc.x : rect.urc.x);
			this.urc.y = ((this.urc.y >= rect.urc.y) ? this.urc.y : rect.urc.y);
		}

		public void RectAdd(CAD_PNT2D pnt)
		{
			// Grows the box to take in the point. Starting from a reset box at the origin, adding
			// (5,5) gives 0..5, so the origin stays inside.
			this.llc.x = ((this.llc.x <= pnt.x) ? this.llc.x : pnt.x);
			this.llc.y = ((this.llc.y <= pnt.y) ? this.llc.y : pnt.y);
			this.urc.x = ((this.urc.x >= pnt.x) ? this.urc.x : pnt.x);
			this.urc.y = ((this.urc.y >= pnt.y) ? this.urc.y : pnt.y);
		}

		public void RectAdd(double qx, double qy)
		{
			this.llc.x = ((this.llc.x <= qx) ? this.llc.x : qx);
			this.llc.y = ((this.llc.y <= qy) ? this.llc.y : qy);
			this.urc.x = ((this.urc.x >= qx) ? this.urc.x : qx);
			this.urc.y = ((this.urc.y >= qy) ? this.urc.y : qy);
		}

		public void RectMove(double ofsX, double ofsY)
		{
			this.llc.x += ofsX;
			this.urc.x += ofsX;
			this.llc.y += ofsY;
			this.urc.y += ofsY;
		}

		public void RectExpandeX(double dim)
		{
			// Each side moves out by |dim|, so the width grows by twice that. For example, 0..10
			// with dim -3 becomes -3..13.
			this.llc.x -= Math.Abs(dim);
			this.urc.x += Math.Abs(dim);
		}

		public void RectExpandeY(double dim)
		{
			this.llc.y -= Math.Abs(dim);
			this.urc.y += Math.Abs(dim);
		}

		public void RectScale(double fatX, double fatY)
		{
			// Scales about the origin, not about the box centre: an x range of 2..4 with factor 2
			// becomes 4..8. The absolute value keeps llc below urc, and a zero factor collapses
			// that axis to 0.
			this.llc.x *= Math.Abs(fatX);
			this.llc.y *= Math.Abs(fatY);
			this.urc.x *= Math.Abs(fatX);
			this.urc.y *= Math.Abs(fatY);
		}
	}
}
