/*
 * Loads a file into a five-axis curve builder set for the Rotor2StatorB head, which also fills a
 * centre list. It then exposes the piece dimensions, tool, interpolation speed and whether rotary
 * axes move.
 */
using System.Collections;
using RalneVo.TorriNia;
using RalneVo.ElabSpline.v2;


namespace RalneVo.ImportIso.v2
{
	internal class GestIso
	{
 		private Create5AxCurve _Curva;
		private bool _FileOpened;
		private ArrayList _MxCenter;

		#region Propriet
		internal Point3D Dimensions
		{
			get
			{
				// Without an opened file this is a zero point. Otherwise it uses the declared
				// piece dimensions if they are set, else the maximum extents of the cutter
				// centres.
				if (_FileOpened)
					if (_Curva.StructIso.PieceDimensionsSet) // TCN_PIECE_DIMENSION_SET
						return new Point3D(_Curva.StructIso.PieceDim.X,
							_Curva.StructIso.PieceDim.Y,
							_Curva.StructIso.PieceDim.Z);
					else
						return new Point3D(_Curva.IngombriCentriFresa.maxX,
							_Curva.IngombriCentriFresa.maxY,
							_Curva.IngombriCentriFresa.maxZ);
				else
					return new Point3D();
			}
		}
		internal bool FileOpened { get {return _FileOpened;}}
		internal int ToolID {get {return _Curva.ToolID;}}
		internal float VelInterp {get {return _Curva.VelInterp;}}
		/// <summary>
		/// This is true only after a successful open and when at least one of the A or B axes is
		/// not fixed.
		/// </summary>
		internal bool WithRot {get {return _FileOpened && ( ! _Curva.AsseAFermo || ! _Curva.AsseBFermo );}}
		#endregion

		internal GestIso()
		{
			_Curva = new Create5AxCurve();
			_Curva.TecnologiaTesta = EnumTecnoTesta.Rotor2StatorB;
		}
		internal bool OpenFile(string fileName)
		{
			// The open flag stores the builder's result, so a failed load clears it.
			return (_FileOpened = _Curva.GetMxCenterFromFile(fileName, out _MxCenter));
		}
	}
}
