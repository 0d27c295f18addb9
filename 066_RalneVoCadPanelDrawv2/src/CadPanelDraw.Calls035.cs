using System.Drawing;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadPanelDraw.v2
{
	// The forms in which the CAD program (035) calls the panel.
	public partial class CadPanelDraw
	{
		/// <summary>A linear work in the given colour; the last value is the line width the caller asks for.</summary>
		public enError AddWorkLinear(short faceNumber, short faceGeo, CAD_PNT3D pointI, CAD_PNT3D pointF,
			double diameter, int primaryKey, int groupKey, int extendKey, Color color, double lineWidth)
		{
			return AddWorkLinear(faceNumber, faceGeo, pointI, pointF, diameter, primaryKey, groupKey, extendKey, color, true, null);
		}
	}
}
