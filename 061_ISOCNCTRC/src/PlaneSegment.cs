/*
 * A straight line element between tail and head. It adds no checks of its own, reports
 * TIPO_SEGM_LIN and prefixes its text with "S|".
 */
using RalneVo.Base;
using RalneVo.Base.PlaneGeometry;
using RalneVo.CadGeos.v2;
using System.Runtime.CompilerServices;

namespace ISOCNC.TRC
{
	public sealed class PlaneSegment : PlaneElement
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PlaneSegment(PlanePoint tailPoint, PlanePoint headPoint) : base(tailPoint, headPoint)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return "S|" + base.ToString();
		}

		public override CAD_TIPO CadType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return CAD_TIPO.TIPO_SEGM_LIN;
			}
		}
	}
}
