/*
 * Parser state and helper routines for a DXF reader that consumes the file as pairs of lines, a
 * group code and then its value. GetLine advances through those pairs and stores the current pair
 * in groupCode and code, and the IsGroupCodeVect overloads and other helpers then interpret that
 * shared pair. InitReadDXF resets that state and prepares the verbose output file, so it runs
 * before reading begins. Small nested types sort entities, validate face and format values, look
 * up text styles and filter open polylines by layer and face.
 */
using System;
using System.IO;

using RalneVo.CadGeos.v2;
using System.Collections;
using System.Collections.Generic;

namespace RalneVo.DxfLibrary.v2
{
	/// <summary>
	/// Summary description for Dxf.
	/// </summary>
	internal partial class Dxf
	{
		/// <summary>
		/// Header values read from the DXF; Initialize sets the insertion unit back to 0.
		/// </summary>
		internal struct StHeader
		{
			internal int m_insUnit;

			internal void Initialize()
			{
				m_insUnit = 0;
			}
		} /* StHeader */

		/// <summary>
		/// One text style entry; Initialize empties the names and clears the angle and flags so
		/// that CercaStyle sees the slot as unused.
		/// </summary>
		internal struct StStyle
		{
			internal string tbl_name;
			internal string pfont_name;
			internal double oblique_angle;
			internal bool fgBold;
			internal bool fgItalic;

			internal void Initialize()
			{
				tbl_name = string.Empty;
				pfont_name = string.Empty;
				oblique_angle = 0;
				fgBold = false;
				fgItalic = false;
			}
		} /* StStyle */

		#region VARIABLES and PROPERTIES

		// Ordinamento per:
		//		se [0] ordinamento per area decrescente dello stage (la mappa).
		private class OrderEntity : IComparer<Entity>
		{
			private short _modo;
			
			public OrderEntity(short modo)
			{ _modo = modo; }
			
			/// <summary>
			/// Nulls sort first and inactive entities sort last. In mode 0, active entities are
			/// ordered by bounding-box area, largest first, with ties broken by area. For example,
			/// a 10 x 5 box (50) comes before a 4 x 4 box (16). Any other mode leaves active
			/// entities equal.
			/// </summary>
			int IComparer<Entity>.Compare(Entity a, Entity b)
			{
				if (a == null && b == null) return 0;
				if (a == null) return -1;
				if (b == null) return 1;
				if (!a.isActive && !b.isActive) return 0;
				if (!a.isActive) return 1;
				if (!b.isActive) return -1;
				if (_modo == 0)
				{
					double a1 = a.rctBound.DIMX * a.rctBound.DIMY;
					double b1 = b.rctBound.DIMX * b.rctBound.DIMY;
					if (a1 > b1) return -1;
					if (a1 < b1) return 1;
					if (a.area > b.area) return -1;
					if (a.area < b.area) return 1;
				}
				return 0;
			}
		};
		#endregion

		/// <summary>
		/// Keeps format codes 0 through 3 and maps any other value to 0; for example, 7 becomes 0.
		/// </summary>
		internal short ValidateFormat(short nFormat)
		{
			if (nFormat == 0 ||
				nFormat == 1 ||
				nFormat == 2 ||
				nFormat == 3)

				return nFormat;

			return 0;
		}

		/// <summary>
		/// Faces are numbered from 1 and index m_stSides at nFaccia - 1, so values of 0 or less are
		/// rejected before indexing. Face 1 needs only to be enabled. Other faces also need the
		/// math layer or the 3D-height option.
		/// </summary>
		private bool FacciaOk(short nFaccia)
		{
			if (nFaccia <= 0) return false;
			if (!m_setObj.m_stSides[nFaccia - 1].bEnabled) return false;
			if (nFaccia == 1) return true;
			if (!m_bMathLayer && !m_setObj.bAltezza3D) return false;
			return true;
		}

		/// <summary>
		/// Clears the current group pair and the stored error. If an ini path is set, the verbose
		/// file path is built from it by changing the extension, and any existing file there is
		/// deleted. If deletion fails, the error is ignored. If the path cannot be built, the
		/// verbose path is left empty.
		/// </summary>
		private void InitReadDXF()
		{
			groupCode = -1;
			code = string.Empty;

			m_setObj.WriteError(CommonSet.Err_num.ERR_NONE, string.Empty, true);

			m_setObj.m_stVerbose = string.Empty;
			if (!string.IsNullOrEmpty(m_setObj.m_stVerbose))
			{
				if (File.Exists(m_setObj.m_stVerbose))
				{
					try
					{
						System.IO.File.Delete(m_setObj.m_stVerbose);
					}
					catch
					{
					}
				}
			}

			if (!string.IsNullOrEmpty(m_setObj.m_pathNomeIni))
			{
				try
				{
					m_setObj.m_stVerbose = Path.ChangeExtension(m_setObj.m_pathNomeIni, StringLookup.U43RJ2rilf(13332));
					if (File.Exists(m_setObj.m_stVerbose))
					{
						try
						{
							System.IO.File.Delete(m_setObj.m_stVerbose);
						}
						catch
						{
						}
					}
				}
				catch
				{
					m_setObj.m_stVerbose = string.Empty;
				}
			}
		}

		/// <summary>
		/// Skips blank lines, reads a group code (non-numeric text becomes -1) and then reads its
		/// value line. Comment groups (999) are skipped unless bFilter999 is false. Any exception
		/// returns false, and that includes the one raised when ReadLine returns null at end of
		/// stream.
		/// </summary>
		private bool GetLine(bool bFilter999 = true)
		{
			try
			{
				while (true)
				{
					code = dxfReader.ReadLine().Trim();
					if (!string.IsNullOrEmpty(code))
					{
						groupCode = CadType.CastToInt(code, -1);
						code = dxfReader.ReadLine().Trim();
						if (!bFilter999 || groupCode != 999) break;
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Fills a direction vector from DXF groups 210, 220 and 230 (x, y, z) and returns false
		/// for any other code, so the caller can try other handlers.
		/// </summary>
		private bool IsGroupCodeVect(double dValue, ref CAD_VECT vect)
		{
			const int IDx = 210;

			if (groupCode == IDx) vect.cx = dValue;
			else if (groupCode == IDx + 10) vect.cy = dValue;
			else if (groupCode == IDx + 20) vect.cz = dValue;
			else return false;

			return true;
		}

		/// <summary>
		/// Uses the same scheme based on an offset from IDx; for example, with IDx = 10, group 10
		/// sets x, 20 sets y and 30 sets z.
		/// </summary>
		private bool IsGroupCodeVect(double dValue, ref CAD_PNT3D pnt, int IDx)
		{
			if (groupCode == IDx) pnt.x = dValue;
			else if (groupCode == IDx + 10) pnt.y = dValue;
			else if (groupCode == IDx + 20) pnt.z = dValue;
			else return false;

			return true;
		}

		private bool IsGroupCodeVect(double dValue, ref CAD_PNT2D pnt, int IDx)
		{
			if (groupCode == IDx) pnt.x = dValue;
			else if (groupCode == IDx + 10) pnt.y = dValue;
			else return false;

			return true;
		}

		/// <summary>
		/// Searches at most 40 slots in order, stops at the first slot with an empty name and
		/// compares names without regard to case. It returns the slot index, or -1 for an empty or
		/// unknown name.
		/// </summary>
		private int CercaStyle(string stStyle)
		{
			if (string.IsNullOrEmpty(stStyle)) return -1;

			for (int a = 0; a < 40; a++)
			{
				if (string.IsNullOrEmpty(m_Stili[a].tbl_name)) break;
				if (string.Compare(stStyle, m_Stili[a].tbl_name, StringComparison.InvariantCultureIgnoreCase) == 0)
					return a;
			}

			return -1;

		}

		private sealed class LayerFaceFilter
		{
			public short nFaccia;
			public string stLayer;
			public Dxf owner;

			internal bool Matches(Entity x)
			{
				// Matches open polylines that are not layer pieces and that share this face and
				// layer, comparing layer names without regard to case. Closure is tested in the XY
				// plane using the mEpsQuote tolerance.
				return x is EntityPOLI && !x.LayerPiece && x.numFaccia == nFaccia &&
					string.Compare(x.nameLayer, stLayer, StringComparison.InvariantCultureIgnoreCase) == 0 &&
					!((EntityPOLI)x).IsClosed(owner.m_setObj.mEpsQuote, CAD_PLANE.XY, false);
			}
		}

		private sealed class PolyExploder
		{
			public short nFaccia;
			public EntityPOLI poly;
			public Dxf owner;

			internal bool MatchesPoly(Entity x)
			{
				// Applies the same test as LayerFaceFilter, but takes the layer from the reference
				// polyline.
				return x is EntityPOLI && !x.LayerPiece && x.numFaccia == nFaccia &&
					string.Compare(x.nameLayer, poly.nameLayer, StringComparison.InvariantCultureIgnoreCase) == 0 &&
					!((EntityPOLI)x).IsClosed(owner.m_setObj.mEpsQuote, CAD_PLANE.XY, false);
			}
		}

		[Serializable]
		private sealed class EntityPredicates
		{
			public static readonly Dxf.EntityPredicates Instance;
			public static Predicate<Entity> InactiveFilter;
			public static Predicate<Entity> PointFilter;
			public static Predicate<Entity> DisabledFilter;
			public static Predicate<Entity> NotActiveFilter;
			public static Predicate<Entity> InactiveEntityFilter;
			public static Predicate<Entity> DeactivatedFilter;
			public static Predicate<Entity> LayerPieceFilter;

			static EntityPredicates()
			{
				Instance = new EntityPredicates();
			}
			public EntityPredicates()
			{

			}
			/// <summary>
			/// Each test is written as an instance method on the shared Instance. Most of them
			/// check only that the entity is not active.
			/// </summary>
			internal bool IsInactive(Entity x)
			{
				return (!x.isActive);
			}

			internal bool IsPoint(Entity x)
			{
				return x is EntityPOINT;
			}

			internal bool IsDisabled(Entity x)
			{
				return (!x.isActive);
			}

			internal bool IsNotActive(Entity x)
			{
				return (!x.isActive);
			}

			internal bool IsInactiveEntity(Entity x)
			{
				return (!x.isActive);
			}

			internal bool IsDeactivated(Entity x)
			{
				return (!x.isActive);
			}

			internal bool IsLayerPiece(Entity x)
			{
				return x.LayerPiece;
			}
		}
	}
}
