/*
 * Saves the current nesting settings into the first mCadIni entry, all under the "Parameters"
 * section. Nothing is written unless IsActiveNesting(false) returns true. The edge and panel lists
 * go first as numbered keys, and each list stops at its first empty entry. After that, each scalar
 * setting is written under its own fixed key. Numeric fields are widened to long, colors are
 * packed with ColorTranslator.ToOle, and grouped structures are split into separate keys.
 * IniXmlUpdate runs on the section only when sectorUpdate is true, and only after every write.
 */
using System.Drawing;

namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        // Schrijf Nest Registry Data
        internal static void SaveRegistryNesting(bool sectorUpdate)
        {
            // controleer
            if (IsActiveNesting(false) == false) return;
            // Eerst de Edgetools in een Ini-File te schrijven
            int ix = 0;
            // Keys are one-based (Edge1..Edge50) but mNestEdges is read zero-based, so key EdgeN
            // holds element N-1. At most 50 edges are stored.
            for (ix = 1; ix <= 50; ix++)
            {
                // The value is written before the empty test, so the first empty entry is stored
                // too and marks the end of the list. For example, with three edges filled,
                // Edge1..Edge3 get the names and Edge4 gets the empty value.
                mCadIni[0].IniWriteValueString("Parameters", "Edge" + ix.ToString(), mNestEdges[ix - 1]);
                // The loop stops at the first null or empty entry, so edges after a gap are not
                // written by this call. If all 50 are filled, no end marker is written.
                if (string.IsNullOrEmpty(mNestEdges[ix - 1])) break;
            }
            // en daarna de Panelen
            for (ix = 1; ix <= 50; ix++)
            {
                // Unlike the edge list, mNestPanels is read from row 1 to row 50, so row 0 is not
                // stored. Column 0 goes to TecnoN and column 1 goes to TecnoCodeN.
                mCadIni[0].IniWriteValueString("Parameters", "Tecno" + ix.ToString(), mNestPanels[ix, 0]);
                mCadIni[0].IniWriteValueString("Parameters", "TecnoCode" + ix.ToString(), mNestPanels[ix, 1]);
                // Only column 0 ends the list. The terminating row therefore writes both its empty
                // name and whatever code sits in its column 1, and a row with a code but no name
                // still ends the list.
                if (string.IsNullOrEmpty(mNestPanels[ix, 0])) break;
            }
            // de overige Nesting parameters
            mCadIni[0].IniWriteValueBool("Parameters", "Flip", bNest_Flip);
            // From here on, each setting is a single key. Non-bool numeric fields are cast to long
            // before they reach IniWriteValueLong.
            mCadIni[0].IniWriteValueLong("Parameters", "FlipXY", (long)bNest_FlipXY);
            mCadIni[0].IniWriteValueBool("Parameters", "Side2Lbl", bNest_Side2Lbl);
            // Sort is cast to int, which then widens implicitly to long, so the stored number
            // equals that of a direct long cast. OrderType below works the same way.
            mCadIni[0].IniWriteValueLong("Parameters", "Sort", (int)bNest_Sort);
            // Doubles go through IniWriteValueDouble, which alone decides how the number is
            // formatted in the file.
            mCadIni[0].IniWriteValueDouble("Parameters", "SecureOverrun", mNest_secureOverrun);
            mCadIni[0].IniWriteValueBool("Parameters", "TSoverrun", mNest_TSoverrun);
            mCadIni[0].IniWriteValueBool("Parameters", "Binoverrun", mNest_Binoverrun);
            mCadIni[0].IniWriteValueBool("Parameters", "MaxArea", bNest_MaxArea);
            mCadIni[0].IniWriteValueBool("Parameters", "MaxArrange", bNest_MaxArrange);
            mCadIni[0].IniWriteValueDouble("Parameters", "MaxScrapIn", mNest_MaxScrapIn);
            mCadIni[0].IniWriteValueDouble("Parameters", "MinInSheet", mNest_MinInSheet);
            mCadIni[0].IniWriteValueDouble("Parameters", "MinAreaPair", mNest_MinAreaPair);
            mCadIni[0].IniWriteValueDouble("Parameters", "AutoAreaPair", mNest_AutoAreaPair);
            // These two values come from mNext_ fields, while the keys are MaxTimeCompute and
            // AnyAngle. Only the key names end up in the file.
            mCadIni[0].IniWriteValueLong("Parameters", "MaxTimeCompute", (long)mNext_MaxTimeCompute);
            mCadIni[0].IniWriteValueLong("Parameters", "AnyAngle", (long)mNext_AnyAngle);
            mCadIni[0].IniWriteValueBool("Parameters", "UseProto", mToolNest_UseProto);
            mCadIni[0].IniWriteValueLong("Parameters", "PieceGeo", (long)bNest_PieceGeo);
            mCadIni[0].IniWriteValueBool("Parameters", "Color", bNest_Color);
            mCadIni[0].IniWriteValueBool("Parameters", "Order", bNest_Order);
            mCadIni[0].IniWriteValueBool("Parameters", "OrderSheet", bNest_OrderSheet);
            mCadIni[0].IniWriteValueBool("Parameters", "SheetName", bNest_SheetName);
            mCadIni[0].IniWriteValueBool("Parameters", "EditLH", bNest_EditLH);
            mCadIni[0].IniWriteValueBool("Parameters", "EditS", bNest_EditS);
            mCadIni[0].IniWriteValueBool("Parameters", "EditRnn", bNest_EditRnn);
            mCadIni[0].IniWriteValueBool("Parameters", "EditName", bNest_EditName);
            // This plain Edge key holds a bool and is distinct from the numbered Edge1..Edge50
            // keys written above.
            mCadIni[0].IniWriteValueBool("Parameters", "Edge", bNest_Edge);
            mCadIni[0].IniWriteValueLong("Parameters", "ItemsCst", (long)bNest_ItemsCst);
            // The exclusion structure is split into two string keys: codes under Exclusion and
            // properties under ExclusionProp.
            mCadIni[0].IniWriteValueString("Parameters", "Exclusion", nNest_Exclusion.stCodes);
            mCadIni[0].IniWriteValueString("Parameters", "ExclusionProp", nNest_Exclusion.stProps);
            mCadIni[0].IniWriteValueBool("Parameters", "TcnOptimize", bNest_TcnOptimize);
            mCadIni[0].IniWriteValueBool("Parameters", "TcnExport", bNest_TcnExport);
            mCadIni[0].IniWriteValueBool("Parameters", "Step", bNest_Step);
            mCadIni[0].IniWriteValueBool("Parameters", "CreateFolder", bNest_CreateFolder);
            mCadIni[0].IniWriteValueLong("Parameters", "OrderType", (int)bNest_OrderType);
            mCadIni[0].IniWriteValueBool("Parameters", "OrderSingle", bNest_OrderSingle);
            mCadIni[0].IniWriteValueBool("Parameters", "OrderWorkType", bNest_OrderWorkType);
            mCadIni[0].IniWriteValueBool("Parameters", "OrderTools", bNest_OrderTools);
            mCadIni[0].IniWriteValueBool("Parameters", "SaveWsc", bNest_SaveWsc);
            mCadIni[0].IniWriteValueBool("Parameters", "WscComplete", bNest_WscComplete);
            mCadIni[0].IniWriteValueBool("Parameters", "SaveReport", bNest_SaveReport);
            mCadIni[0].IniWriteValueBool("Parameters", "IDReport", bNest_IDReport);
            mCadIni[0].IniWriteValueBool("Parameters", "NUM_Report", bNest_NUM_Report);
            mCadIni[0].IniWriteValueBool("Parameters", "BmpMaxReport", bNest_BmpMaxReport);
            // String settings are passed unchanged, so an empty printer name or format is stored
            // as it is.
            mCadIni[0].IniWriteValueString("Parameters", "PdfPrinter", mNest_PdfPrinter);
            mCadIni[0].IniWriteValueString("Parameters", "CSVformat", bNest_CSVformat);
            // The fields of bNest_Label are split into separate keys, each with its own fixed
            // name, such as PrintLabel for bEnable and PrinterLabelName for namePrinter.
            mCadIni[0].IniWriteValueBool("Parameters", "PrintLabel", bNest_Label.bEnable);
            mCadIni[0].IniWriteValueString("Parameters", "LabelCommand", bNest_Label.stCommand);
            mCadIni[0].IniWriteValueString("Parameters", "LabelImage", bNest_Label.stLabelImage);
            mCadIni[0].IniWriteValueString("Parameters", "PrinterLabelName", bNest_Label.namePrinter);
            mCadIni[0].IniWriteValueBool("Parameters", "CreateLabelMinimal", bNest_Label.bCreateMinimal);
            mCadIni[0].IniWriteValueBool("Parameters", "LabelExecRotate", bNest_Label.bRotateLabelOnExec);
            mCadIni[0].IniWriteValueBool("Parameters", "LabelRotate", bNest_Label.bRotate);
            mCadIni[0].IniWriteValueBool("Parameters", "LabelFontFit", bNest_Label.bFontSizeToFit);
            // The label DPI is widened to long like the other numeric settings.
            mCadIni[0].IniWriteValueLong("Parameters", "LabelDpi", (long)bNest_Label.nDPI);
            mCadIni[0].IniWriteValueString("Parameters", "TecnoName", mNest_TecnoName);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutZover", mNest_CutZover);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutFeed", mNest_CutFeed);
            mCadIni[0].IniWriteValueBool("Parameters", "CutRot", mNest_CutRot);
            mCadIni[0].IniWriteValueBool("Parameters", "CutP0", mNest_CutP0);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutRad", mNest_CutRad);
            // The small-piece cutting settings follow: a tool name, two switches, and the area,
            // dimension and depth thresholds.
            mCadIni[0].IniWriteValueString("Parameters", "CutSmallName", mNest_CutSmallName);
            mCadIni[0].IniWriteValueBool("Parameters", "PrecutSmall", bNest_PrecutSmall);
            mCadIni[0].IniWriteValueBool("Parameters", "PrecutSmallAll", bNest_PrecutSmallAll);
            mCadIni[0].IniWriteValueDouble("Parameters", "SmallArea", mNest_SmallArea);
            mCadIni[0].IniWriteValueDouble("Parameters", "SmallDim", mNest_SmallDim);
            mCadIni[0].IniWriteValueDouble("Parameters", "SmallZeta", mNest_SmallZeta);
            mCadIni[0].IniWriteValueBool("Parameters", "CutSmallBefore", bNest_CutSmallBefore);
            mCadIni[0].IniWriteValueBool("Parameters", "CutOptimize", bNest_CutOptimize);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutXYmaxAir", mNest_CutXYmaxAir);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutZair", mNest_CutZair);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutFeedAir", mNest_CutFeedAir);
            mCadIni[0].IniWriteValueBool("Parameters", "CutInZeta", bNest_CutInZeta);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutInZetaXY", mNest_CutInZetaXY);
            mCadIni[0].IniWriteValueBool("Parameters", "CutMultiZ", bNest_CutMultiZ);
            mCadIni[0].IniWriteValueDouble("Parameters", "CutZmax", mNest_CutZmax);
            // The att group mixes bNest_ and mNest_ fields under Att-prefixed keys. AttItems is
            // the only one written as a long.
            mCadIni[0].IniWriteValueBool("Parameters", "CutAtt", bNest_CutAtt);
            mCadIni[0].IniWriteValueBool("Parameters", "CutAttSmall", mNest_CutAttSmall);
            mCadIni[0].IniWriteValueLong("Parameters", "AttItems", (long)mNest_AttItems);
            mCadIni[0].IniWriteValueDouble("Parameters", "AttDist", mNest_AttDist);
            mCadIni[0].IniWriteValueDouble("Parameters", "AttLL", mNest_AttLL);
            mCadIni[0].IniWriteValueDouble("Parameters", "AttZeta", mNest_AttZeta);
            mCadIni[0].IniWriteValueBool("Parameters", "AttTool", bNest_AttTool);
            // The scrap settings store one switch, a depth, an out flag and the min/max length and
            // height limits as doubles.
            mCadIni[0].IniWriteValueBool("Parameters", "Scrap", bNest_Scrap);
            mCadIni[0].IniWriteValueDouble("Parameters", "ScrapZeta", mNest_ScrapZeta);
            mCadIni[0].IniWriteValueBool("Parameters", "ScrapOut", bNest_ScrapOut);
            mCadIni[0].IniWriteValueDouble("Parameters", "ScrapMinL", mNest_ScrapMinL);
            mCadIni[0].IniWriteValueDouble("Parameters", "ScrapMaxL", mNest_ScrapMaxL);
            mCadIni[0].IniWriteValueDouble("Parameters", "ScrapMinH", mNest_ScrapMinH);
            mCadIni[0].IniWriteValueDouble("Parameters", "ScrapMaxH", mNest_ScrapMaxH);
            // The shape settings are a run of bool keys plus one string tool name.
            mCadIni[0].IniWriteValueBool("Parameters", "ShapeRectALL", mNest_ShapeRectALL);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapePrgMultiZ", bNest_ShapePrgMultiZ);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapePrgAtt", bNest_ShapePrgAtt);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapePrgSmall", mNest_ShapePrgSmall);
            mCadIni[0].IniWriteValueString("Parameters", "ShapeTecnoName", mNest_ShapeTecnoName);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapeCrf", bNest_ShapeCrf);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapeMultiZ", bNest_ShapeMultiZ);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapeAtt", bNest_ShapeAtt);
            mCadIni[0].IniWriteValueBool("Parameters", "ShapeSmall", mNest_ShapeSmall);
            // ColorTranslator.ToOle packs the color as an int with red in the low byte, then
            // green, then blue, and with no alpha. For example, Color.Red becomes 255 and
            // Color.Blue becomes 16711680. System colors get OLE system-color values instead, so
            // the stored number only maps back to the same color through ColorTranslator.FromOle.
            mCadIni[0].IniWriteValueLong("Parameters", "ClrCut", ColorTranslator.ToOle(mNest_ClrCut));
            mCadIni[0].IniWriteValueLong("Parameters", "ClrScrap", ColorTranslator.ToOle(mNest_ClrScrap));
            // Compute is widened to long like the other numeric settings.
            mCadIni[0].IniWriteValueLong("Parameters", "Compute", (long)bNest_Compute);
            mCadIni[0].IniWriteValueBool("Parameters", "HtoLow", bNest_HtoLow);
            mCadIni[0].IniWriteValueBool("Parameters", "TSisle", bNest_TSisle);
            mCadIni[0].IniWriteValueBool("Parameters", "TSislemul", bNest_TSislemul);
            mCadIni[0].IniWriteValueBool("Parameters", "TSislepre", bNest_TSislepre);
            mCadIni[0].IniWriteValueBool("Parameters", "AutoCluster", bNest_AutoCluster);
            mCadIni[0].IniWriteValueBool("Parameters", "AutoGrid", bNest_AutoGrid);
            // This is the last key written. Any IniXmlUpdate on the section comes only after it.
            mCadIni[0].IniWriteValueBool("Parameters", "ExtraFiller", bNest_ExtraFiller);
            // eventueel updaten van het bestand
            if (sectorUpdate) mCadIni[0].IniXmlUpdate("Parameters");
        }
    }
}
