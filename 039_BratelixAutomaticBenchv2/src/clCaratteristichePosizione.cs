/*
 * Holds one piece's placement data: start and end X/Y bounds, panel sizes, offsets and the
 * rail–pod pairs linked to it. The bounds methods test coordinates inclusively between start and
 * end, whichever of the two is larger. The sign of a rail's X value marks whether it has been
 * moved. MoveRail turns a positive value negative, and FixAllRailsMesures turns negatives positive
 * again.
 */
using System.Collections.Generic;
namespace Bratelix.AutomaticBench.v2 {
	class clCaratteristichePosizione {
		public int IdRow;
		public RalneVo.MacTecno.v2.ExeField Area;
		public int iSpigoloRiferimento;
		public double dStartX;
		public double dEndX;
		public double dStartY;
		public double dEndY;
		public double DimPanX;
		public double DimPanY;
		public double DimPanZ;
		public bool bIsMirror;
		public double OffsetXArea;
		public double OffsetYArea;
		public double PodPositionX;
		public double PodPositionY;
		public bool MovingRapidFound = false;
		public double OpeningXMovement;
		public double OpeningYMovement;
		/// <summary>
		/// False only for reference corners 1 or 2; any other value, including 0, counts as
		/// pulling.
		/// </summary>
		public bool bPullingPiece {
			get {
				if (iSpigoloRiferimento == 1 | iSpigoloRiferimento == 2) {
					return false;
				} else {
					return true;
				}
			}
		}
		public List<coupleRailPod> PodsConnected;
		public double L;
		public double H;
		public double S;
		public double OffsetXProgrammato;
		public double OffsetYProgrammato;
		public double OffsetZProgrammato;
		public double OffsetXLista;
		public double OffsetYLista;

		public class coupleRailPod {
			public RalneVo.WorkBed.v2.PodData pod;
			public RalneVo.WorkBed.v2.RailData rail;

			/// <summary>
			/// Acts only on a positive XRail, so a second call does nothing until the value is made
			/// positive again; e.g. XRail 100, measure 20 gives -120.
			/// </summary>
			public void MoveRail(double measure) {
				if (rail.XRail > 0) {
					rail.XRail = -rail.XRail - measure;
				}
			}
		}

		/// <summary>
		/// A null list is skipped. Flipping keeps the added measure, so -120 becomes 120, not 100.
		/// </summary>
		public void FixAllRailsMesures() {
			if ((PodsConnected != null)) {
				foreach (coupleRailPod accoppiato in PodsConnected) {
					if (accoppiato.rail.XRail < 0) {
						accoppiato.rail.XRail = -accoppiato.rail.XRail;
					}
				}
			}
		}
		/// <summary>
		/// Bounds may run in either direction; e.g. start 500, end 100 accepts X 300. Y is checked
		/// only after X passes.
		/// </summary>
		public bool bXYInsidePiece(double X, double Y) {
			bool functionReturnValue = false;
			if (dStartX < dEndX) {
				if (X >= dStartX & X <= dEndX) {
					functionReturnValue = true;
				}
			} else if (X <= dStartX & X >= dEndX) {
				functionReturnValue = true;
			}
			if (functionReturnValue) {
				if (dStartY < dEndY) {
					if (!(Y >= dStartY & Y <= dEndY)) {
						functionReturnValue = false;
					}
				} else if (!(Y <= dStartY & Y >= dEndY)) {
					functionReturnValue = false;
				}
			}
			return functionReturnValue;
		}
		public bool bXInsidePiece(double X) {
			bool functionReturnValue = false;
			if (dStartX < dEndX) {
				if (X >= dStartX & X <= dEndX) {
					functionReturnValue = true;
				}
			} else if (X <= dStartX & X >= dEndX) {
				functionReturnValue = true;
			}
			return functionReturnValue;
		}
		/// <summary>
		/// Same inclusive test as the Y part of bXYInsidePiece.
		/// </summary>
		public bool bYInsidePiece(double Y) {
			bool functionReturnValue = true;
			if (functionReturnValue) {
				if (dStartY < dEndY) {
					if (!(Y >= dStartY & Y <= dEndY)) {
						functionReturnValue = false;
					}
				} else if (!(Y <= dStartY & Y >= dEndY)) {
					functionReturnValue = false;
				}
			}
			return functionReturnValue;
		}
		public string FileName;
	}
}
