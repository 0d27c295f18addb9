/*
 * Holds the shared nesting state (piece-type bit mask, label settings, output folder parts and
 * colour palette) and turns it into answers for callers. The mask helpers test or build a byte
 * where bit 1 is profile rectangle, 2 is rectangle, 4 is profile shape and 8 is shape. The path
 * builders all start from BuildPathForTcn and append a fixed subfolder or file name, so an empty
 * base path makes every derived path empty too. The colour helpers rely on arrNestingColor, which
 * StandardNestingColor fills when called with a negative id.
 */
namespace RalneVo.TaltaNo {
    using System.Windows.Forms;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using DevComponents.DotNetBar;
    using RalneVo.CadLibrary.v2;

    internal static partial class CommonSet {
        #region COMMON-SET-Nesting
        /// <summary>
        /// Palette indexed by nesting id; stays null until StandardNestingColor is called with a
        /// negative id.
        /// </summary>
        internal static System.Drawing.Color[] arrNestingColor;

        internal static RalneVo.CadSquare.CadMulti m_CadNesting;
        /// <summary>
        /// Bit mask of enabled piece types, read by IsMaskTypeRow with the bit meanings given
        /// above.
        /// </summary>
        internal static byte bNest_PieceGeo;
        internal static bool bNest_CreateFolder;
        internal static SET_LABEL bNest_Label;
        internal static RalneVo.CadLabel.ClassLabel mNest_ProtoLabel;

        internal static bool mViewNesting;
        /// <summary>
        /// Root folder and optional subfolder; the root is filled lazily from the product directory
        /// the first time BuildPathForTcn finds it empty.
        /// </summary>
        internal static string mNest_TcnPath, mNest_TcnSubPath;
        internal static string mNest_TcnName;

        internal static CadIni mCadSystem;

        //**************************************************************************************
        internal static bool IsMaskTypeRow(bool bRect, bool bPrg_rect, bool bPrg_shape, bool bShape, bool bAndOr = false) {
            // bRetAnd stays true only while every requested type is enabled, and bRetOr turns true
            // once any one is; with nothing requested, AND mode gives true and OR mode gives
            // false.
            bool bRetAnd = true, bRetOr = false;
            //control
            if (bRect) {
                if ((bNest_PieceGeo & 2) != 0) {
                    bRetOr = true;
                } else {
                    bRetAnd = false;
                }
            }
            if (bPrg_rect) {
                if ((bNest_PieceGeo & 1) != 0) {
                    bRetOr = true;
                } else {
                    bRetAnd = false;
                }
            }
            if (bPrg_shape) {
                if ((bNest_PieceGeo & 4) != 0) {
                    bRetOr = true;
                } else {
                    bRetAnd = false;
                }
            }
            if (bShape) {
                if ((bNest_PieceGeo & 8) != 0) {
                    bRetOr = true;
                } else {
                    bRetAnd = false;
                }
            }
            // Example: with bNest_PieceGeo = 3, asking for rectangle and shape gives true in OR
            // mode but false in AND mode, because bit 8 is clear.
            if (bAndOr) {
                return bRetAnd;
            }
            return bRetOr;
        }

        internal static byte GetMaskTypeRow(bool bRect, bool bPrg_rect, bool bPrg_shape, bool bShape) {
            // Starts at 2, so the rectangle bit is set whatever bRect says; the other flags add
            // their own bits.
            byte nRiturno = 2;
            if (bPrg_rect) {
                nRiturno += 1;
            }
            if (bPrg_shape) {
                nRiturno += 4;
            }
            if (bShape) {
                nRiturno += 8;
            }
            return nRiturno;
        }

        internal static byte GetMaskTypeRow(byte bValueIn) {
            // Same mapping as the flag overload but read from a mask; bit 2 of the input is not
            // tested and is always set in the result, e.g. 12 gives 14.
            byte nRiturno = 2;
            if ((bValueIn & 1) != 0) {
                nRiturno += 1;
            }
            if ((bValueIn & 4) != 0) {
                nRiturno += 4;
            }
            if ((bValueIn & 8) != 0) {
                nRiturno += 8;
            }
            return nRiturno;
        }

        internal static bool IsActiveLabelNesting() {
            // Labels count as active only when they are enabled and a prototype label exists and
            // reports itself valid.
            if (bNest_Label.bEnable && mNest_ProtoLabel != null && mNest_ProtoLabel.IsValid()) {
                return true;
            }
            return false;
        }

        //**************************************************************************************
        internal static string BuildPathForTcn(bool bAll = true) {
            // Without the nesting view or a job name there is no output location, and callers
            // treat the empty string as that signal.
            if (!mViewNesting || string.IsNullOrEmpty(mNest_TcnName)) {
                return string.Empty;
            }
            if (string.IsNullOrEmpty(mNest_TcnPath)) {
                //carica std
                mNest_TcnPath = CommonSet.mCadSystem.GetDirProduct();
            }
            // Example: root R, name A, subfolder S, folder creation on and bAll true gives R\A\S;
            // with bAll false it stops at R\A.
            string sTmpResultPath = mNest_TcnPath;
            if (bNest_CreateFolder) {
                sTmpResultPath += @"\" + mNest_TcnName;
            }
            if (bAll && !string.IsNullOrEmpty(mNest_TcnSubPath)) {
                sTmpResultPath += @"\" + mNest_TcnSubPath;
            }
            return sTmpResultPath;
        }

        internal static string BuildPathForLabel(bool bAll = true) {
            string sPath = BuildPathForTcn(bAll);
            if (string.IsNullOrEmpty(sPath)) {
                return string.Empty;
            }
            // Labels go in an OutLabel subfolder of the job path.
            return sPath + @"\OutLabel";
        }

        internal static string BuildNameForlabel(int nID_Sheet, int nItem_Sheet, int nRow,
                                                RalneVo.ClsSquare.ClassSquare.NEST_BOX nItemBox, RalneVo.ClsSquare.ClassSquare.NEST_ROW nItemRow) {
            string sName = nID_Sheet.ToString() + "_";
            // Progressive naming uses sheet id, sheet item and one-based row, e.g. 3, 5 and row 0
            // give "3_5_1".
            if (!bNest_Label.LabelOptimize) {
                //nesting progressivo
                sName += nItem_Sheet.ToString() + "_" + (nRow + 1).ToString();
            } else {
                //nesting optimize identifica il riquadro
                if (CommonSet.m_CadNesting.Square.ShapeNesting != RalneVo.ClsSquare.ClassSquare.TYPE_NEST.eNEST_SHAPE ||
                   nItemRow.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.eROW_RECT ||
                   nItemRow.rowTipo == RalneVo.ClsSquare.ClassSquare.TYPE_ROW_NEST.eROW_PROFILE_RECT) {
                    sName += nItemBox.nID.ToString() + "_" + ((nItemBox.rotation) ? "R270" : "R0") + ((nItemRow.mirror) ? "R270" : "R0");
                } else {
                    sName += nItemBox.nID.ToString() + "_" + ((nItemRow.mirror) ? "R270" : "R0");
                }
            }
            return sName;
        }

        internal static string BuildPathForExport(bool bAll = true) {
            string sPath = BuildPathForTcn(bAll);
            if (string.IsNullOrEmpty(sPath)) {
                return string.Empty;
            }
            // Export files go in a DXF subfolder of the job path.
            return sPath + @"\DXF";
        }

        internal static string BuildPathForTcnFull(bool bAll = true) {
            string sPath = BuildPathForTcn(bAll);
            if (string.IsNullOrEmpty(sPath)) {
                return string.Empty;
            }
            // The job file is named after mNest_TcnName, so with folder creation on it sits in a
            // folder of the same name, e.g. R\A\S\A.tcn.
            return sPath + @"\" + mNest_TcnName + ".tcn";
        }

        internal static System.Drawing.Color GetNestingColor(int nID) {
            if (nID < 0) {
                return Color.White;
            }
            // Ids 0 to 24 take the palette colour directly; negative ids are white.
            if (nID < 25) {
                return arrNestingColor[nID];
            }
            int nId_New = nID;
            int nRatio = 0;
            // Splits the id into palette index and cycle count, e.g. 57 gives index 7 on cycle 2.
            while (nId_New >= 25) {
                nId_New -= 25;
                nRatio++;
            }
            System.Drawing.Color col_Ret = arrNestingColor[nId_New];
            // Each later cycle shifts the base colour: darker by 0.3, lighter by 0.3, darker by
            // 0.45, then lighter by 0.45 for cycle 4 and beyond, so 57 gives a lightened Orange.
            if (nRatio == 1) {
                col_Ret = System.Windows.Forms.ControlPaint.Dark(arrNestingColor[nId_New], 0.3F);
            } else if (nRatio == 2) {
                col_Ret = System.Windows.Forms.ControlPaint.Light(arrNestingColor[nId_New], 0.3F);
            } else if (nRatio == 3) {
                col_Ret = System.Windows.Forms.ControlPaint.Dark(arrNestingColor[nId_New], 0.45F);
            } else {
                col_Ret = System.Windows.Forms.ControlPaint.Light(arrNestingColor[nId_New], 0.45F);
            }
            return col_Ret;
        }

        internal static System.Drawing.Color StandardNestingColor(int nID) {
            if (nID < 0) {
                // A negative id reloads the shared palette and returns its first entry.
                arrNestingColor = new System.Drawing.Color[]{Color.Green,
                        Color.Red, Color.Yellow, Color.BurlyWood, Color.Plum, Color.Aqua, Color.Blue, Color.Orange,
                        Color.Peru, Color.Gold, Color.Chartreuse, Color.Brown, Color.LightSkyBlue, Color.Gray,
                        Color.MediumOrchid, Color.Olive, Color.Magenta, Color.Aqua, Color.ForestGreen, Color.IndianRed,
                        Color.DarkSeaGreen, Color.DodgerBlue, Color.Silver, Color.MediumSpringGreen, Color.CadetBlue, Color.LightGray};
                return arrNestingColor[0];
            }
            // Ids from 25 up are white here, even though the literal array holds one more entry.
            if (nID >= 25) {
                return Color.White;
            }
            return new Color[]{Color.Green,
                        Color.Red, Color.Yellow, Color.BurlyWood, Color.Plum, Color.Aqua, Color.Blue, Color.Orange,
                        Color.Peru, Color.Gold, Color.Chartreuse, Color.Brown, Color.LightSkyBlue, Color.Gray,
                        Color.MediumOrchid, Color.Olive, Color.Magenta, Color.Aqua, Color.ForestGreen, Color.IndianRed,
                        Color.DarkSeaGreen, Color.DodgerBlue, Color.Silver, Color.MediumSpringGreen, Color.CadetBlue, Color.LightGray}[nID];
        }

        #endregion
    } // classe comon-set
}
