/*
 * Holds execution settings for a piece: an area number, an area mode, the area's zero offset on
 * three axes and a fixed array of long parameters. The setting string overload of Initialize
 * parses a separator-delimited list of key=value pairs into these fields. GetString writes the
 * same keys back, so its output can be parsed again after the leading separator. The plain
 * Initialize resets every field and allocates the parameter array, and the parser calls it first.
 */
using System;

using RalneVo.CadGeos.v2;

namespace RalneVo.CadPiece.v2
{
    public struct PieceExe
    {
        public short nAreaMode;
        public short nArea;
        public CAD_PNT3D zeroArea;          // distanza da 0 assi x, y, z
        //-
        public long[] paramExe;
        //-

        //-----
        public void Initialize()
        {
            nAreaMode = 0;
            nArea = 0;
            zeroArea.PntReset();
            // A fresh array of MaxExeParam zeros replaces any previous one.
            paramExe = new long[CadPezzo.MaxExeParam];
        }
        //----
        public void Initialize(string stSetting, string stSeparator)
        {
            Initialize();
            //--
            if (string.IsNullOrEmpty(stSetting))
                return;
            //-
            string stSep = stSeparator;
            // A missing separator falls back to FIELDS_SEPARATOR_PLOTABLE2, the same default
            // GetString uses.
            if (string.IsNullOrEmpty(stSep))
                stSep = CAD_CST.FIELDS_SEPARATOR_PLOTABLE2;
            //-- divide in parti la stringa
            string[] stPart = stSetting.Replace(stSep, "§").Split(new char[] { '§' });
            // The separator, possibly several characters, is replaced by '§' so that a
            // single-character Split can be used; a '§' already present in the setting also
            // splits.
            if (stPart == null || stPart.Length == 0)
                return;
            //--
            string[] stTmp;
            string stKey;
            double dValue;
            //--
            for (int i = 0; i < stPart.Length; i++)
            {
                if (string.IsNullOrEmpty(stPart[i]))
                    continue;
                //---
                stTmp = stPart[i].Split(new char[] { '=' });
                // Only parts with exactly one '=' and a non-empty key and value are used. For
                // example, "a=b=c" or "a=" is ignored.
                if (stTmp.Length != 2 || string.IsNullOrEmpty(stTmp[0]) || string.IsNullOrEmpty(stTmp[1]))
                    continue;
                //-- si trova la key tipo "xx=val"
                dValue = CadType.CastToDbl(stTmp[1], 0);
                //--
                stKey = stTmp[0];
                // The value is parsed as a double for the axis and parameter keys and as an int
                // for the two area keys. Keys match case-sensitively, and unknown keys are
                // ignored.
                switch (stKey)
                {
                    default:
                        break;
                    case CadSectionLight.AREA:
                        nArea = (short)CadType.CastToInt(stTmp[1], 0, 0);
                        break;
                    case CadSectionLight.AREAMODE:
                        nAreaMode = (short)CadType.CastToInt(stTmp[1], 0, 0);
                        break;
                    case CadSectionLight.DISTZERO + CAD_GEOS.AXIS_NAME_X:
                        zeroArea.x = dValue;
                        break;
                    case CadSectionLight.DISTZERO + CAD_GEOS.AXIS_NAME_Y:
                        zeroArea.y = dValue;
                        break;
                    case CadSectionLight.DISTZERO + CAD_GEOS.AXIS_NAME_Z:
                        zeroArea.z = dValue;
                        break;
                    //-               
                    case CadLab.VARIABLE + "1":
                        // Parameter values are cast to long, which truncates toward zero: 12.7
                        // gives 12 and -3.9 gives -3.
                        paramExe[0] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "2":
                        paramExe[1] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "3":
                        paramExe[2] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "4":
                        paramExe[3] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "5":
                        paramExe[4] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "6":
                        paramExe[5] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "7":
                        paramExe[6] = (long)(dValue);
                        break;
                    case CadLab.VARIABLE + "8":              
                        paramExe[7] = (long)(dValue);
                        break;
                }
            }
        }
        //-------------
        public string GetString(bool bField, bool bParams, string stSeparator)
        {
            // bField writes area mode, area and the three offsets in FMT_UNIT. bParams writes
            // parameters 1 to MaxExeParam. Every entry is preceded by the separator, so the result
            // starts with it unless both flags are false.
            string stSep = stSeparator;
            if (string.IsNullOrEmpty(stSep))
                stSep = CAD_CST.FIELDS_SEPARATOR_PLOTABLE2;
            //--
            string stTmp = "";
            
            //--
            if (bField)
            {
                //------------
                stTmp = stSep + CadSectionLight.AREAMODE + CAD_CST.FIELDS_ASSIGN + nAreaMode.ToString() + 
                        stSep + CadSectionLight.AREA + CAD_CST.FIELDS_ASSIGN + nArea.ToString() +
                        //----
                        stSep + CadSectionLight.DISTZERO + CAD_GEOS.AXIS_NAME_X + CAD_CST.FIELDS_ASSIGN + zeroArea.x.ToString(CAD_CST.FMT_UNIT) +
                        stSep + CadSectionLight.DISTZERO + CAD_GEOS.AXIS_NAME_Y + CAD_CST.FIELDS_ASSIGN + zeroArea.y.ToString(CAD_CST.FMT_UNIT) +
                        stSep + CadSectionLight.DISTZERO + CAD_GEOS.AXIS_NAME_Z + CAD_CST.FIELDS_ASSIGN + zeroArea.z.ToString(CAD_CST.FMT_UNIT);
            }
            //-----
            if (bParams)
            {
                // Keys are 1-based to match the parser, which stores VARIABLE1 in index 0.
                for (int i = 1; i <= CadPezzo.MaxExeParam; i++)
                {
                    // When the array is missing or has the wrong length, every parameter is
                    // written as zero instead of being read.
                    if (paramExe != null && paramExe.Length == CadPezzo.MaxExeParam)
                        stTmp += stSep + CadLab.VARIABLE + (i).ToString() + CAD_CST.FIELDS_ASSIGN + paramExe[i - 1];
                    else
                        stTmp += stSep + CadLab.VARIABLE + (i).ToString() + "=0";
                }
            }
            //-----
            // n.b. uso -> st = st.Replace("§", stSep);
            return stTmp;
        }
    }
}
