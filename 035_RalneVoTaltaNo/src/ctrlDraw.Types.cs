/*
 * Nested helper types for the drawing control: small value structs that hold match-selection state
 * and a pair of drawing counts, plus enums for group keys, marker shapes, drawing modes and Z
 * direction. SET_DRAWAUX round-trips its counts through a pipe-separated "#key=value" string.
 * Several enum members are aliases that share one value.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadSquare;
using RalneVo.CadOpti.v2;

using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadLabel;
using RalneVo.CadViewTecno.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : UserControl
    {
        /// <summary>
        /// Both Initialize overloads overwrite both fields; the second copies them from another
        /// instance, which arrives as a struct copy.
        /// </summary>
        private struct SET_MATCH
        {
            internal short nSideOut;
            internal int MatchPrimaryKey;

            internal void Initialize(short nSide = 0, int primaryKey = 0)
            {
                this.nSideOut = nSide;
                this.MatchPrimaryKey = primaryKey;
            }
            internal void Initialize(SET_MATCH stFrom)
            {
                this.nSideOut = stFrom.nSideOut;
                this.MatchPrimaryKey = stFrom.MatchPrimaryKey;
            }
        }
        /// <summary>
        /// Initialize sets the inactive state, with side and Id both -1. A freshly declared value
        /// has zeros instead, so call Initialize before treating it as empty.
        /// </summary>
        internal struct SET_MATCH_DIM
        {
            internal bool bIsMatch;
            internal short nSide;
            internal long Id;
            internal CAD_PNT3D nPnt0;
            internal CAD_PNT3D nPntX;
            internal bool IsArcHoleOrig;
            internal CAD_PNT3D Pd;
            internal CAD_PNT3D Pc;
            internal short CCW;
            internal bool bHole;

            internal void Initialize()
            {
                this.bIsMatch = false;
                this.nSide = -1; //non attivo
                this.Id = -1;
                this.nPnt0.PntReset();
                this.nPntX.PntReset();
                this.IsArcHoleOrig = false;
                this.CCW = 0;
                this.Pd.PntReset();
                this.Pc.PntReset();
                this.bHole = false;
            }
        }
        /// <summary>
        /// Holds two counts that WriteSettings serializes and ReadSettings parses back.
        /// </summary>
        private struct SET_DRAWAUX
        {
            internal int numGroups;
            internal int numProfiles;

            internal void Initialize()
            {
                this.numGroups = 0;
                this.numProfiles = 0;
            }
            public void ReadSettings(string strRead)
            {
                string[] a1;
                string key;
                string value;
                int nPos;

                // Splits into at most ten entries; any text after the ninth separator stays in the
                // last entry, separators included.
                a1 = strRead.Split(new char[] { '|' }, 10);
                foreach (string f1 in a1)
                {
                    key = f1.Trim();
                    if (key == string.Empty) continue;
                    // Only entries that begin with '#' are read.
                    if (key.IndexOf('#') != 0) continue; //! deve inizale per #

                    nPos = key.IndexOf('=');
                    // Skips entries with no '=' or with '=' at the start.
                    if (nPos <= 0) continue;
                    key = key.Substring(0, nPos);
                    if (key == string.Empty) continue;

                    // Cuts the value from the trimmed entry, because nPos was measured on that
                    // trimmed text.
                    value = f1.Trim().Substring(nPos + 1).Trim();
                    if (value == string.Empty) continue;
                    // Lowercasing makes keys case-insensitive. For example, "#NumGr=3|#NumPr=5"
                    // sets numGroups to 3 and numProfiles to 5.
                    key = key.ToLowerInvariant();

                    // Unknown keys are ignored. If a key repeats, the last occurrence wins.
                    if (key == "#numgr")
                    {
                        this.numGroups = CadType.CastToInt(value, 0);
                        continue;
                    }
                    if (key == "#numpr")
                    {
                        this.numProfiles = CadType.CastToInt(value, 0);
                        continue;
                    }
                }
            }
            public string WriteSettings()
            {
                string value;

                // For example, counts of 2 and 4 give "#NumGr=2|#NumPr=4", which ReadSettings
                // reads back unchanged.
                value = "#NumGr=" + this.numGroups.ToString();
                value += "|#NumPr=" + this.numProfiles.ToString();

                return value;
            }
        }
        internal enum GRKEY2 : short
        {
            GRKEY2_WORK = 0,
            GRKEY2_BLD,
            GRKEY2_QUOTE,
            GRKEY2_FLAG,
            GRKEY2_MODEL,
            GRKEY2_CRF
        }
        /// <summary>
        /// HIGHLITE_2 has the same value as DRAW_CIRCLEB, so one switch cannot list both names as
        /// case labels.
        /// </summary>
        enum SIGNAL_DRAW : short
        {
            DRAW_TRIANG = 0,
            DRAW_CIRCLE,
            DRAW_CIRCLEB,
            DRAW_QUAD,
            DRAW_QUADB,
            DRAW_RECT,
            DRAW_RECTB,
            DRAW_RECTP,
            DRAW_RECTPB,
            DRAW_CROSS,
            DRAW_QU4,
            DRAW_QU4O,
            DRAW_ARROW,
            DRAW_MARK,
            DRAW_MIRINO,
            // the highlighted circle, under the name the build preview uses
            HIGHLITE_2 = DRAW_CIRCLEB
        }
        /// <summary>
        /// All the aliases below equal DRAW_PIECE (0), so converting 0 back to a name can give any
        /// of them. DRAW_NONE is the only negative value.
        /// </summary>
        internal enum MODE_DRAW : short
        {
            DRAW_NONE = -1,
            DRAW_PIECE = 0,
            DRAW_GEO,
            DRAW_SEQ,
            DRAW_GEOSINGLE,
            DRAW_MODEL,
            // other versions' names of the piece drawing
            DRAW_MAIN = DRAW_PIECE, DRAW_NORMAL = DRAW_PIECE, DRAW_VIEW2D = DRAW_PIECE, DRAW_XY = DRAW_PIECE,
            DRAW_SOURCE = DRAW_PIECE, VIEW_PROG = DRAW_PIECE, NULL = DRAW_PIECE,
            // the mode under which ctrlDraw.DrawSide.cs's DrawSide shows the setup and Rf/If sides: the piece drawing (guess)
            DRAW_OPT = DRAW_PIECE
        }
        internal enum ZDIR_DRAW : short
        {
            ZDIR_ALFABETA = 0,
            ZDIR_ABS,
            ZDIR_ORIENTED
        }
    }
}
