/*
 * Reads per-tool geometry and technology values for a tool slot in a chosen outfit. Most methods
 * first turn the outfit number and 1-based slot into a trimmed tool name through
 * mGlobals.WoodOutfit, then read one field of that tool from mGlobals.WoodDbToolHash through
 * ToolHashValue. A blank name skips the lookup and the method returns 0. The GetTool* methods scan
 * mGlobals.WoodTool.Tools by ToolID instead, and the XTec/YTec methods read correctors from
 * mGlobals.WoodTech. All data comes from these shared globals and none of it is written here, so
 * they must be populated before any of these methods is called.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;
using System.Resources;
using System.CodeDom.Compiler;

namespace Bratelix.AutomaticBench.v2
{
    static class mWoodConnection
    {

        /// <summary>
        /// Uses late binding in two steps: it indexes the tool's hash entry with the field name,
        /// then reads that field's "value" member. When index is given, it is passed as the
        /// argument of "value", so array-valued fields such as diameter or toolLength are read at
        /// that position; with no index the whole value is read. A missing tool, field or member
        /// only fails at run time.
        /// </summary>
        private static object ToolHashValue(string toolname, string field, params object[] index)
        {
            object entry = NewLateBinding.LateIndexGet(mGlobals.WoodDbToolHash[toolname], new object[] { field }, null);
            return NewLateBinding.LateGet(entry, null, "value", index, null, null, null);
        }

        public static double mRichiediIngombroZ(int tool, float numOutfit)
        {
            double mRichiediIngombroZRet = default;

            double result = default;

            string toolname;

            // The same slot resolution appears in every mRichiedi method. numOutfit goes through
            // Math.Round with its default banker's rounding (2.5 gives 2, 3.5 gives 4) before the
            // short cast. The 1-based tool becomes a 0-based slot, so tool 1 reads slot 0, and
            // checked makes tool = int.MinValue throw instead of wrapping. Trim makes a
            // whitespace-only name count as empty.
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            // An empty name means there is no tool in the slot; result then stays 0, so callers
            // cannot tell an empty slot from a stored zero.
            if (string.Compare(toolname, "") != 0)
            {
                // Read without an index, so the whole correctorZAria value is converted.
                result = Conversions.ToDouble(ToolHashValue(toolname, "correctorZAria"));
            }

            mRichiediIngombroZRet = result;
            return mRichiediIngombroZRet;
        }

        public static double mRichiediDiametro(int tool, float numOutfit)
        {
            double mRichiediDiametroRet = default;

            double result = default;

            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // The colldiameter field takes precedence over diameter.
                result = Conversions.ToDouble(ToolHashValue(toolname, "colldiameter"));
                // A colldiameter of 0 is treated as unset and falls back to the first diameter
                // element, index 0.
                if (result == 0)
                {
                    result = Conversions.ToDouble(ToolHashValue(toolname, "diameter", 0));
                }
            }

            mRichiediDiametroRet = result;
            return mRichiediDiametroRet;
        }

        public static double mRichiediIngombroFresa(int tool, float numOutfit)
        {
            double mRichiediIngombroFresaRet = default;

            double result = default;

            double outfitheadlength = default;

            double headlength = default;

            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Both lengths come from element 0. Example: toolLength 120 and toolLengthUsed 100
                // give 120 - 100 = 20.
                outfitheadlength = Conversions.ToDouble(ToolHashValue(toolname, "toolLengthUsed", 0));
                headlength = Conversions.ToDouble(ToolHashValue(toolname, "toolLength", 0));
                // An unset used length (0) is replaced by the full length, so the difference
                // becomes 0 rather than the whole tool length.
                if (outfitheadlength == 0)
                {
                    outfitheadlength = headlength;
                }

                result = headlength - outfitheadlength;
            }

            mRichiediIngombroFresaRet = result;
            return mRichiediIngombroFresaRet;
        }

        public static double GetToolParameter(int ToolId, string Parameter)
        {
            double GetToolParameterRet = default;

            // Receives the loop variable so the matched tool can be indexed by field name.
            RalneVo.Tecno.v2.Tool t;

            // mi ciclo tutti i tool contenuti nel workset tool

            foreach (RalneVo.Tecno.v2.Tool t2 in mGlobals.WoodTool.Tools)
            {
                // The scan is linear, and the first tool whose ToolID matches wins. If no tool
                // matches, the loop ends and the default 0 is returned.
                t = t2;
                // verifico se è quello che mi serve
                if (Convert.ToInt32(RuntimeHelpers.GetObjectValue(t["ToolID"].Value)) == ToolId)

                    // se è quello ritorno il valore del parametro richiesto per quel tool
                    return Convert.ToDouble(RuntimeHelpers.GetObjectValue(t[Parameter].Value));
            }

            return GetToolParameterRet;
        }

        public static string GetToolUnitName(int ToolId, string Parameter)
        {
            // If no tool has the requested ToolID, this empty string is returned instead of a unit
            // name.
            string GetToolUnitNameRet = "";

            foreach (RalneVo.Tecno.v2.Tool t in mGlobals.WoodTool.Tools)
            {
                // verifico se è quello che mi serve
                if (Convert.ToInt32(RuntimeHelpers.GetObjectValue(t["ToolID"].Value)) == ToolId)

                    // se è quello ritorno il nome dell'unità di quel tool
                    return t.UnitName;
            }

            return GetToolUnitNameRet;
        }

        public static double GetToolMultiParameter(int ToolId, string Parameter, int IdPar = 0)
        {
            double GetToolMultiParameterRet = default;

            RalneVo.Tecno.v2.Tool t;

            RalneVo.Tecno.v2.ToolField dst;

            double[] values;

            // mi ciclo tutti i tool contenuti nel workset tool
            foreach (RalneVo.Tecno.v2.Tool t2 in mGlobals.WoodTool.Tools)
            {
                t = t2;
                // verifico se è quello che mi serve
                if (Convert.ToInt32(RuntimeHelpers.GetObjectValue(t["ToolID"].Value)) == ToolId)
                {
                    // se è quello ritorno il valore del parametro richiesto per quel tool
                    dst = t[Parameter];
                    // The parameter's value must be a double array, or the cast throws
                    // InvalidCastException.
                    values = (double[])dst.Value;
                    // IdPar defaults to the first element. An IdPar outside the array throws
                    // IndexOutOfRangeException instead of returning 0.
                    return values[IdPar];
                }
            }

            // Reached only when no ToolID matches.
            return GetToolMultiParameterRet;
        }

        public static double mRichiediXTec(int tool, float numOutfit)
        {
            double mRichiediXTecRet = default;

            double result = default;

            string toolname;

            int index;
            // Here the tool name serves only as an emptiness check. The corrector itself is always
            // taken from ParCorrector[0] by slot, whatever the outfit number.
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // A RelativeSpindle of 0 means the corrector's own CorrX is used. Any other value
                // is a 1-based spindle number, so 3 reads GetSpindle(2).CorrectorX.
                index = mGlobals.WoodTech.ParCorrector[0].Corrector[checked(tool - 1)].RelativeSpindle;
                if (index == 0)
                    result = mGlobals.WoodTech.ParCorrector[0].Corrector[checked(tool - 1)].CorrX;
                else
                    result = mGlobals.WoodTech.ParCorrector[0].GetSpindle(checked(index - 1)).CorrectorX;
            }

            mRichiediXTecRet = result;
            return mRichiediXTecRet;
        }

        public static double mRichiediYTec(int tool, float numOutfit)
        {
            double mRichiediYTecRet = default;

            double result = default;

            string toolname;

            int index;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Works the same way as mRichiediXTec but reads the Y correction: CorrY when
                // RelativeSpindle is 0, otherwise CorrectorY of spindle index - 1.
                index = mGlobals.WoodTech.ParCorrector[0].Corrector[checked(tool - 1)].RelativeSpindle;
                if (index == 0)
                    result = mGlobals.WoodTech.ParCorrector[0].Corrector[checked(tool - 1)].CorrY;
                else
                    result = mGlobals.WoodTech.ParCorrector[0].GetSpindle(checked(index - 1)).CorrectorY;
            }

            mRichiediYTecRet = result;
            return mRichiediYTecRet;
        }

        public static double mRichiediDiametro3(int tool, float numOutfit)
        {
            double mRichiediDiametro3Ret = default;

            double result = default;

            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Index 2 is the third diameter element, matching the 1-based suffix in the method
                // name. The Diametro4, 5 and 6 methods read indices 3, 4 and 5.
                result = Conversions.ToDouble(ToolHashValue(toolname, "diameter", 2));
            }

            mRichiediDiametro3Ret = result;
            return mRichiediDiametro3Ret;
        }

        public static double mRichiediLunghezza3(int tool, float numOutfit)
        {
            double mRichiediLunghezza3Ret = default;

            double result = default;

            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // The third toolLength element. Lunghezza4, 5 and 6 read indices 3, 4 and 5, and
                // mRichiediLunghezza reads index 0.
                result = Conversions.ToDouble(ToolHashValue(toolname, "toolLength", 2));
            }

            mRichiediLunghezza3Ret = result;
            return mRichiediLunghezza3Ret;
        }

        public static double mRichiediAriaTool(int tool, float numOutfit)
        {
            double mRichiediAriaToolRet = default;

            double result = default;

            string toolname;

            int codsubwork;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // A nonzero AriaTool stored on the tool is returned as is.
                result = Conversions.ToDouble(ToolHashValue(toolname, "AriaTool"));
                // A zero AriaTool falls back to a machine default chosen by codSubWork.
                if (result == 0)
                {
                    codsubwork = Conversions.ToInteger(ToolHashValue(toolname, "codSubWork"));
                    // Cases are tested in order and the first match wins. codSubWork up to 10
                    // selects DefaultAirVer, 11 to 79 selects DefaultAirRouter, and 80 to 122
                    // selects DefaultAirBlade. For 123 and above no case matches and result stays
                    // 0; for example, 50 gives the router default.
                    switch (codsubwork)
                    {
                        case object _ when codsubwork <= 10:
                            {
                                // Every default is read from ParMachine[0], regardless of the
                                // outfit number.
                                result = mGlobals.WoodTech.ParMachine[0].DefaultAir.DefaultAirVer;
                                break;
                            }

                        case object _ when codsubwork < 80:
                            {
                                result = mGlobals.WoodTech.ParMachine[0].DefaultAir.DefaultAirRouter;
                                break;
                            }

                        case object _ when codsubwork < 123:
                            {
                                result = mGlobals.WoodTech.ParMachine[0].DefaultAir.DefaultAirBlade;
                                break;
                            }
                    }
                }
            }

            mRichiediAriaToolRet = result;
            return mRichiediAriaToolRet;
        }

        public static double mRichiediDiametro4(int tool, float numOutfit)
        {
            double mRichiediDiametro4Ret = default;

            double result = default;

            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Fourth diameter element.
                result = Conversions.ToDouble(ToolHashValue(toolname, "diameter", 3));
            }

            mRichiediDiametro4Ret = result;
            return mRichiediDiametro4Ret;
        }

        public static double mRichiediDiametro5(int tool, float numOutfit)
        {
            double mRichiediDiametro5Ret = default;

            double result = default;
            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Fifth diameter element.
                result = Conversions.ToDouble(ToolHashValue(toolname, "diameter", 4));
            }

            mRichiediDiametro5Ret = result;
            return mRichiediDiametro5Ret;
        }

        public static double mRichiediDiametro6(int tool, float numOutfit)
        {
            double mRichiediDiametro6Ret = default;

            double result = default;
            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Sixth diameter element.
                result = Conversions.ToDouble(ToolHashValue(toolname, "diameter", 5));
            }

            mRichiediDiametro6Ret = result;
            return mRichiediDiametro6Ret;
        }

        public static double mRichiediLunghezza(int tool, float numOutfit)
        {
            double mRichiediLunghezzaRet = default;

            double result = default;
            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // First toolLength element. This is the same value that mRichiediIngombroFresa
                // uses as its head length.
                result = Conversions.ToDouble(ToolHashValue(toolname, "toolLength", 0));
            }

            mRichiediLunghezzaRet = result;
            return mRichiediLunghezzaRet;
        }

        public static double mRichiediLunghezza4(int tool, float numOutfit)
        {
            double mRichiediLunghezza4Ret = default;

            double result = default;
            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Fourth toolLength element.
                result = Conversions.ToDouble(ToolHashValue(toolname, "toolLength", 3));
            }

            mRichiediLunghezza4Ret = result;
            return mRichiediLunghezza4Ret;
        }

        public static double mRichiediLunghezza5(int tool, float numOutfit)
        {
            double mRichiediLunghezza5Ret = default;

            double result = default;
            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Fifth toolLength element.
                result = Conversions.ToDouble(ToolHashValue(toolname, "toolLength", 4));
            }

            mRichiediLunghezza5Ret = result;
            return mRichiediLunghezza5Ret;
        }

        public static double mRichiediLunghezza6(int tool, float numOutfit)
        {
            double mRichiediLunghezza6Ret = default;

            double result = default;
            string toolname;
            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            if (string.Compare(toolname, "") != 0)
            {
                // Sixth toolLength element.
                result = Conversions.ToDouble(ToolHashValue(toolname, "toolLength", 5));
            }

            mRichiediLunghezza6Ret = result;
            return mRichiediLunghezza6Ret;
        }

        public static double mRichiediIngombroWidth(int tool, float numOutfit)
        {
            double mRichiediIngombroWidthRet = default;

            double result = default;

            string toolname;

            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            // Without braces, only this assignment depends on the name check. ingXHead is read
            // without an index.
            if (string.Compare(toolname, "") != 0)
                result = Conversions.ToDouble(ToolHashValue(toolname, "ingXHead"));

            mRichiediIngombroWidthRet = result;
            return mRichiediIngombroWidthRet;
        }

        public static double mRichiediIngombroLength(int tool, float numOutfit)
        {
            double mRichiediIngombroLengthRet = default;

            double result = default;

            string toolname;

            toolname = mGlobals.WoodOutfit[(short)Math.Round((double)numOutfit)].GetToolName(0, checked(tool - 1)).Trim();
            // Reads ingYHead, the Y counterpart of mRichiediIngombroWidth, again without an index;
            // an empty slot returns 0.
            if (string.Compare(toolname, "") != 0)
                result = Conversions.ToDouble(ToolHashValue(toolname, "ingYHead"));

            mRichiediIngombroLengthRet = result;
            return mRichiediIngombroLengthRet;
        }
    }
}
