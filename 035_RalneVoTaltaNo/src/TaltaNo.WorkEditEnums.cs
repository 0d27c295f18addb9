// Constant holders that the program's files name and no file holds: values from their uses;
// where no use settles a value it is numbered in name order, as in TaltaNo.EnumHolders.cs.
using System;
using RalneVo.CadGeos.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>Sub-types of a piece work sent to tool selection as a mill (values not settled by the tree).</summary>
	internal enum enWorkMacro
	{
		WMAC_TAGLIO,
		WMAC_WINGTEMPLATE,
	}
	/// <summary>The last of the six box sides (027's NUM_SIDE_BASE): sides up to it are mapped to their real names.</summary>
	internal enum enAngSpecCommon
	{
		SIDEF = 6,
	}
	internal enum enInsMode
	{
		in2D,
	}
	/// <summary>Data types of a parameter's DATS_SPEC field; 0 (no field) is no type.</summary>
	internal enum enSpecDataType
	{
		PRG_FILE = 1,
	}
	/// <summary>The RUL_ASCLIST rule's linked parameters (Quota, Lato, M, E, I); FINE is their count.</summary>
	internal enum enAsciiCADPar
	{
		FINE = 5,
	}
	/// <summary>The images of CtrlDim's imageList, by the keys its designer gives them.</summary>
	internal enum CTRL_ICONS
	{
		FACE_SIDE = 0,
		LINK = 1,
	}
	/// <summary>A work parameter's default state code handed back to the work editor (values not settled by the tree).</summary>
	internal enum CAD_CTEDIT
	{
		SeBloccoNonVisibile,
		SeBloccoNonVisibileInEditing,
	}
	/// <summary>The selection keys the drawing compares a list selection with (placeholders under their own names).</summary>
	internal static class lin
	{
		internal static string id_elencopanx() { return "id_elencopanx"; }
		internal static string id_contcodice() { return "id_contcodice"; }
	}

	public partial class ctrlDraw
	{
		/// <summary>
		/// The 3D view's angles (degrees, about X, Y, Z as the panel turns the piece) that show the side
		/// face on: its normal, from the side's frame in the piece, turned towards the viewer. A side
		/// the piece does not give keeps the angles at 0 (face 1 seen from above).
		/// </summary>
		internal void GetAngleFace(short nSide, ref double angX, ref double angY, ref double angZ)
		{
			angX = angY = angZ = 0;
			CAD_PNT3D p0 = new CAD_PNT3D(), pX = new CAD_PNT3D(), pXY = new CAD_PNT3D(), pY = new CAD_PNT3D(), pZ = new CAD_PNT3D();
			short valid = 0;
			if (myPiece == null || !myPiece.IsPiece || nSide < 1)
				return;
			myPiece.GetPoliSide(nSide, ref p0, ref pX, ref pXY, ref pY, ref pZ, ref valid);
			double nx = pZ.x - p0.x, ny = pZ.y - p0.y, nz = pZ.z - p0.z;
			if (nx == 0 && ny == 0 && nz == 0)
				return;
			angX = Math.Atan2(ny, nz) * 180 / Math.PI;
			angY = Math.Atan2(-nx, Math.Sqrt(ny * ny + nz * nz)) * 180 / Math.PI;
		}
	}
}
