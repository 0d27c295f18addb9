#pragma warning disable 0219
using System;
using System.IO;
using System.Drawing;
namespace RalneVo.TaltaNo
{
  internal static partial class CommonSet
  {
		//------------------------------------------------------------------------------------------
		internal static bool LoadRegistryNesting(	bool bAppLoad, bool onlyInitialize = false, bool bXmlUpdate = false)
		{ // singola gestione XML e registro.  
			// Scratch string reused for each INI read, then for the label command file path, then
			// for each installed printer name.
			string stOne ="";				/* singola stringa */
			int iFor;					/* a disposizione */
			// Holds the full path of the label image file, or stays empty when that file is not
			// configured or not found.
			string stGrid ="";

			// When bXmlUpdate is set, the changed flag is cleared and the settings are refreshed
			// from XML before any value is read, so the reads below see the refreshed data.
			if (bXmlUpdate)
			{ // SOLO se aggiornamento REALE
				mCadIni[0].XmlChangedOff();
				mCadIni[0].IniXmlUpdate();
			}

			// The read block is skipped only when bAppLoad is false and onlyInitialize is true. In
			// that case control goes straight to the engine step, which uses the values already
			// held in the fields.
			if ((bAppLoad) ||(!onlyInitialize))
			{ // inizializzazione dati XML
				// Everything is nulled or zeroed first. If the early return below happens, panels,
				// colors, label, PDF page and engine are all left null, not holding values from an
				// earlier load.
				arrNestingColor = null;
				mNestNumPanels = 0;
				mNestPanels = null;
				mNestNumEdges = 0;
				mNestEdges = null;
				mImpDXF = null;
				m_CadNesting = null;		// variabile MULTI CAD  //////////070425
				mNest_PdfPage = null;		// pagina opzioni PDF  ///////////08-11-06
				mNest_ProtoLabel = null;// etichettatrice //////////08-02-01
				mNest_Tecno = new TECNO_CODE();
				mNest_Tecno.Initialize();
				mNest_CutSmallTecno = new TECNO_CODE();
				mNest_CutSmallTecno.Initialize();
				mNest_ShapeTecno = new TECNO_CODE();
				mNest_ShapeTecno.Initialize();
				// Each of the three fixed work codes is kept only if IsValidWork accepts it,
				// otherwise it becomes 0. A zero mCopLABEL later stops the label enable flag from
				// being read, and the same value is copied into the exclusion settings.
				mCopSUBNEST = 2049;			// copia dxf NESTING
				mCopCUTRECT = 0x415;			// copia dxf x lavoro
				mCopLABEL= 0x421;				// copia dxf ETICHETTE
				if (!IsValidWork(mCopSUBNEST, true)) mCopSUBNEST = 0;
				if (!IsValidWork(mCopCUTRECT, true)) mCopCUTRECT = 0;
				if (!IsValidWork(mCopLABEL, true)) mCopLABEL = 0;

				mToolNest_UseProto = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestProto", false);
				bNest_Enable = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestEnable", false);
				// The level is read as a long and checked by TestRange against the bounds 0 and 2
				// before the cast to byte.
				bNest_Level = (byte)TestRange((int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestLevel", 0), 0, 2, 0, 2);
				// The 50 slots are pre-filled with empty strings so the duplicate search in
				// FindIndex never compares against null.
				mNestEdges = new string[50];
				mNestNumEdges = 0;
				for (iFor = 0; iFor < 50; ) { mNestEdges[iFor++] = ""; }
				// Keys are numbered 1 to 50 and reading stops at the first missing or empty one.
				// For example, entries A, B, A and then an empty key give mNestNumEdges = 2,
				// because the second A is found by FindIndex and skipped.
				for (iFor = 1; iFor <= 50; iFor++)
				{
					stOne = mCadIni[0].IniReadValueString(mIniSectionNesting, mIniNesting + iFor.ToString(), "");
					if (string.IsNullOrEmpty(stOne)) break;
					// The first entry is added without a search. Each later entry is added only if
					// no stored edge matches it exactly, and it is cut to 25 characters when
					// stored.
					if ((mNestNumEdges <= 0) ||(Array.FindIndex<string>(mNestEdges, delegate(string s) {return (string.Compare(s, stOne) == 0);}) < 0))
					{
						mNestEdges[mNestNumEdges++] = (stOne.Length <= 25) ? stOne : stOne.Substring(0, 25);
					}
				}         //  Crf
				// If nesting is not active the method stops here with false. By then only the
				// proto, enable and level flags and the edge list have been loaded, and the engine
				// is still null.
				if (!IsActiveNesting(true, true))
				{
					return false;
				}
				// Computation level defaults to 2 and is checked against 0 to 3.
				bNest_Compute = (byte)TestRange((int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestCompute", 2), 0, 3);
				bNest_HtoLow = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestHtoLow", false);
				bNest_TSisle = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestTSisle", true);
				bNest_TSislemul = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestTSislemul", false);   //##50
				bNest_TSislepre = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestTSislepre", false);
				bNest_AutoCluster = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestAutoCluster", false);
				bNest_AutoGrid = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestAutoGrid", false);
				bNest_ExtraFiller = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestExtraFiller", false);  ///##39
				// arrNestingColor was set to null above, so this call has to create it with at
				// least 25 entries before the loop below indexes it.
				StandardNestingColor(-1);    //##24
				for (iFor = 1; iFor <= 25; iFor++)
				{
					stOne = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestColor" + iFor.ToString(), string.Empty);
					// Each mNestColorN text goes to CastToInt together with the OLE value of the
					// standard color already in that slot. The integer result is turned back into
					// a Color with FromOle.
					arrNestingColor[iFor - 1] = ColorTranslator.FromOle(RalneVo.CadGeos.v2.CadType.CastToInt(stOne, ColorTranslator.ToOle(arrNestingColor[iFor - 1])));
				}

				LoadMRU_Nesting();  //##13

				// The table has 51 rows and 2 columns. Row 0 is a fixed entry taken from message
				// 1485, and rows 1 to N come from the mIniGrigio keys. Column 1 holds an optional
				// display name. mNestNumPanels counts only the rows read from the INI, not row 0.
				mNestPanels = new string[50 + 1, 2];
				mNestNumPanels = 0;
				for (iFor = 0; iFor <= 50; iFor++)
				{
					mNestPanels[iFor, 0] = "";
					mNestPanels[iFor, 1] = "";
				}
				mNestPanels[0, 0] = LeggiMessaggio(1485, false);
				mNestPanels[0, 1] = string.Empty;
				for (iFor = 1; iFor <= 50; iFor++)
				{
					stOne = mCadIni[0].IniReadValueString(mIniSectionNesting, mIniGrigio + iFor.ToString(), "");
					// Reading stops at the first empty key. For example, if keys 1 and 2 exist and
					// 3 is empty, rows 1 and 2 are filled and mNestNumPanels is 2.
					if (string.IsNullOrEmpty(stOne)) break;
					mNestPanels[iFor, 0] = stOne;
					mNestNumPanels++;
					stOne = mCadIni[0].IniReadValueString(mIniSectionNesting, mIniGrigioName + iFor.ToString(), "");
					// The name column keeps its empty string unless a non-empty name is stored for
					// that row.
					if (!string.IsNullOrEmpty(stOne)) mNestPanels[iFor, 1] = stOne;
				}
				bNest_Flip = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestFlip", false);
				// This uses the double overload of TestRange with bounds 0 and 2, and the result
				// is cast to byte.
				bNest_FlipXY = (byte)TestRange((double)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestFlipXY", 0), 0.0, 2.0);		//##25
				bNest_Side2Lbl = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestSide2Lbl", false);
				iFor = (int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestSort", 0);
				// The stored integer is taken as it is. Enum.ToObject does not check that it names
				// a defined member of TYPE_SORT_NEST.
				bNest_Sort = (RalneVo.ClsSquare.ClassSquare.TYPE_SORT_NEST)Enum.ToObject(typeof(RalneVo.ClsSquare.ClassSquare.TYPE_SORT_NEST), iFor);
				mNest_TSoverrun = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestTSoverrun", false);
				mNest_Binoverrun = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestBinoverrun", true);
				mNest_secureOverrun = TestRange(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestSecuritOverrun", 0.1), 0.0, 10.0);
				bNest_MaxArea = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestIsMaxArea", true);
				bNest_MaxArrange = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestIsMaxArrange", true);
				mNest_MaxScrapIn = TestRange(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestMaxScrapIn", 5), 1.0, 50.0);
				mNest_MinInSheet = TestRange(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestMinInSheet", 70), 50.0, 95.0);
				mNest_MinAreaPair = TestRange(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestMinAreaPair", 70), 50.0, 95.0);
				// The range for the auto pair value starts at the mNest_MinAreaPair value just
				// read, so this line must stay after that one.
				mNest_AutoAreaPair = TestRange(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestAutoAreaPair", 70), mNest_MinAreaPair, 100.0);
				mNext_MaxTimeCompute = TestRange((int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNextMaxTimeCompute", 60), 0, 600);
				mNext_AnyAngle = TestRange((int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNextAnyAngle", 5), 5, 90);			//##19		//##29
				// The piece-geometry value is checked against 0 to 15 and mapped through
				// GetMaskTypeRow. The result is later passed to the engine as a short mask.
				iFor = TestRange((int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestPieceGeo", 15), 0, 15);		//##24
				bNest_PieceGeo = GetMaskTypeRow((byte)iFor);
				bNest_Color = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestColor", true);
				bNest_Order = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestOrder", true);
				bNest_OrderSheet = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestOrderSheet", true);
				bNest_SheetName = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestSheetName", false);
				bNest_EditLH = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestEditLH", true);    /// HV
				bNest_EditS = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestEditS", false);    /// HV
				bNest_EditRnn = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestEditRnn", false);   /// HV
				bNest_EditName = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestEditName", false);      /// TV
				bNest_Edge = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestEdge", false);
				bNest_ItemsCst = TestRange((int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestItems", 0), 0, 10);		//##24
				bNest_TcnOptimize = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestTcnOptimize", false);
				bNest_TcnExport = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestTcnExport", false);
				iFor = (int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestOrderType", 1);
				// As with the sort setting, any stored integer becomes a TYPE_ORDER_NEST value
				// without a check that it is defined.
				bNest_OrderType = (RalneVo.ClsSquare.ClassSquare.TYPE_ORDER_NEST)Enum.ToObject(typeof(RalneVo.ClsSquare.ClassSquare.TYPE_ORDER_NEST), iFor);
				bNest_OrderSingle = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestOrderSingle", false);
				bNest_OrderWorkType = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestOrderWorkType", true);
				bNest_OrderTools = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestOrderTools", true);   
				//  27 10 16
				nNest_Exclusion.Initialize();       // 09 11 16
				// The exclusion record is initialized, then given the label work code and the
				// stored codes. Its property string is then normalized by SistemaStringPar.
				nNest_Exclusion.copLabel = mCopLABEL;
				nNest_Exclusion.stCodes = mCadIni[0].IniReadValueString(mIniSectionNesting, "ExclusionsCode", "");
				nNest_Exclusion.stProps = mCadIni[0].IniReadValueString(mIniSectionNesting, "ExclusionsProp", "");
				nNest_Exclusion.stProps = SistemaStringPar(nNest_Exclusion.stProps, true, false, true, "SVR");
				bNest_Step = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestStep", false);
				// This flag is always set to true and is not read from the settings.
				bNest_CreateFolder = true;
				bNest_SaveWsc = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestSaveSco", false);
				bNest_WscComplete = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestSaveScoComplete", false);
				bNest_SaveReport = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestSaveReport", false);
				bNest_IDReport = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestIDReport", true);     //##37
				bNest_NUM_Report = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestNUMReport", true);     //##32/a
				bNest_BmpMaxReport = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestBmpMaxReport", false);  //##32/a
				bNest_CSVformat = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestCSV", "");
				// A stored CSV format is lowercased and its commas replaced by semicolons, so
				// "ID,Name" becomes "id;name". An empty value is left as it is.
				if (!string.IsNullOrEmpty(bNest_CSVformat))
				{
					bNest_CSVformat = bNest_CSVformat.ToLowerInvariant();
					bNest_CSVformat = bNest_CSVformat.Replace(',', ';');
				}
				strCSV = new SET_CSVNEST();          //##30
				bNest_Label = new SET_LABEL();    //##09
				bNest_Label.Initialize();
				// The label enable flag is read only when the label work code survived validation.
				// Otherwise bEnable keeps whatever Initialize gave it.
				if (mCopLABEL > 0)
				{
					bNest_Label.bEnable = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestLabelEnable", false);
				}
				bNest_Label.bCreateMinimal = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestLabelMinimal", true);
				bNest_Label.bRotateLabelOnExec = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestLabelRExec", false);
				bNest_Label.bRotate = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestLabelRotate", false);
				bNest_Label.bFontSizeToFit = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestLabelFontSoF", false);
				bNest_Label.nDPI = (int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestLabelDPI", 300);
				bNest_Label.stCommand = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestLabelCmd", "");
				bNest_Label.stLabelImage = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestLabelImage", "");
				bNest_Label.namePrinter = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestLabelPrinter", "");
				stOne = string.Empty;
				stGrid = string.Empty;
				// The command and image names are resolved under the "Label\" folder of the custom
				// config directory. Each path is kept only if the file exists, so
				// ClassLabel.Initialize gets either a full existing path or an empty string.
				if (!string.IsNullOrEmpty(bNest_Label.stCommand))
				{
					stOne = mCadSystem.GetDirCadCstConfig() + "Label\\" + bNest_Label.stCommand;
					if (!File.Exists(stOne)) stOne = string.Empty;
				}
				if (!string.IsNullOrEmpty(bNest_Label.stLabelImage))
				{
					stGrid = mCadSystem.GetDirCadCstConfig() + "Label\\" + bNest_Label.stLabelImage;
					if (!File.Exists(stGrid)) stGrid = string.Empty;
				}
				mNest_ProtoLabel = new RalneVo.CadLabel.ClassLabel();      //##09
				mNest_ProtoLabel.Initialize(stOne, stGrid);
				mNest_ProtoLabel.FontAdjust = bNest_Label.bFontSizeToFit;
				mNest_ProtoLabel.SetDPI = bNest_Label.nDPI;
				// Optimization starts as allowed. It is turned off when labels are enabled, the
				// command file was found, and any label item has IdInfo 10016, 10017 or 10028.
				bNest_Label.bCanOptimize = true;
				if ((bNest_Label.bEnable) && (!string.IsNullOrEmpty(stOne)))
				{
					for (iFor = 0; iFor < mNest_ProtoLabel.Count; iFor++)
					{
						if ((mNest_ProtoLabel[iFor].IdInfo == 10016) ||(mNest_ProtoLabel[iFor].IdInfo == 10017) ||(mNest_ProtoLabel[iFor].IdInfo == 10028)) bNest_Label.bCanOptimize = false;
					}
				}
				mNest_PdfPrinter = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestLabelPDF", "");      //##09/a
				bNest_OkPdfPrinter = false;
				// The installed printers are scanned only when a label printer or a PDF printer
				// name is configured. A match needs exact, case-sensitive equality. The loop stops
				// as soon as both printers have been found.
				if (!string.IsNullOrEmpty(bNest_Label.namePrinter) || !string.IsNullOrEmpty(mNest_PdfPrinter))
				{
					for (iFor = 0; iFor < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; iFor++)
					{
						stOne = System.Drawing.Printing.PrinterSettings.InstalledPrinters[iFor];
						if ((!bNest_Label.bIsPrinter) && (!string.IsNullOrEmpty(bNest_Label.namePrinter)) && (string.Compare(stOne, bNest_Label.namePrinter) == 0)) bNest_Label.bIsPrinter = true;
						if ((!bNest_OkPdfPrinter) && (!string.IsNullOrEmpty(mNest_PdfPrinter)) && (string.Compare(stOne, mNest_PdfPrinter) == 0)) bNest_OkPdfPrinter = true;
						if (bNest_Label.bIsPrinter && bNest_OkPdfPrinter) break;
					}
				}
				mNest_TecnoName = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestTeCnoName", "");
				mNest_TecnoFi = 0.0;
				// Math.Abs turns a negative stored value positive before the range check, so -3
				// becomes 3 and is then checked against 0 to 5.
				mNest_CutZover = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestTecHi", 0));
				mNest_CutZover = TestRange(mNest_CutZover, 0.0, 5.0);   // ##08/B
				mNest_CutFeed = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestTecPer", 0));
				mNest_CutRot = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutRot", false);
				mNest_CutP0 = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutPunto0", false);
				mNest_CutRad = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestRadRot", 0));
				mNest_CutSmallName = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestSmallName","");
				mNest_CutSmallFi = 0.0;
				bNest_PrecutSmall = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestPrecutSmall", false);
				bNest_PrecutSmallAll = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestPrecutSmallAll", false);
				mNest_SmallArea = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestSmallArea", 250));
				mNest_SmallDim = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestSmallDim", 50));
				mNest_SmallZeta = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestSmallZeta", 0.2));
				bNest_CutSmallBefore = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutSmallBefore", false);
				bNest_CutOptimize = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestOptimizeCut", false);
				mNest_CutXYmaxAir = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestTecMaxxyAir", 100000));    //##02
				if (mNest_CutXYmaxAir < 0.0) mNest_CutXYmaxAir = 0.0;
				mNest_CutZair = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestTecZair", 1));           //##02
				// The Z air value has a floor of 1, so a stored 0.4 becomes 1.0.
				if (mNest_CutZair < 1.0) mNest_CutZair = 1.0;
				mNest_CutFeedAir = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestTecFeedAir", 0));
				bNest_CutInZeta = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutInZeta", false);
				mNest_CutInZetaXY = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestCutInZetaxy", 40));
				mNest_CutInZetaXY = TestRange(mNest_CutInZetaXY, 10.0, 100.0);
				bNest_CutMultiZ = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutMultiZ", false);
				mNest_CutZmax = TestRange(Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestCutZmax", 3)), 1.0, 100.0);
				bNest_CutAtt = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutAtt", false);
				mNest_CutAttSmall = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestCutAttSmall", false);
				mNest_AttItems = (int)mCadIni[0].IniReadValueLong(mIniSectionNesting, "mNestAttItems", 4);
				mNest_AttDist = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestAttDistance", 50));
				mNest_AttLL = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestAttLL", 3));
				mNest_AttZeta = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestAttZeta", 0.2));
				// The attachment count is checked against 2 to 50, and the distance is raised to
				// at least 30.
				mNest_AttItems = TestRange(mNest_AttItems, 2, 50);
				if (mNest_AttDist < 30.0) mNest_AttDist = 30.0;
				bNest_AttTool = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestAttReltool", true);
				// ##03
				bNest_Scrap = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestScrap", false);
				mNest_ScrapZeta = mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestScrapZeta", 0.0);
				bNest_ScrapOut = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestScrapOut", true);
				mNest_ScrapMinL = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestScrapMinL", 30));
				mNest_ScrapMaxL = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestScrapMaxL", 50));
				// Each scrap length gets a floor (30 for min, 50 for max), and then the max is
				// raised to the min if it is lower. For example, MinL 80 and MaxL 60 pass their
				// floors, then MaxL becomes 80. The heights below follow the same rule.
				if (mNest_ScrapMinL < 30.0) mNest_ScrapMinL = 30.0;
				if (mNest_ScrapMaxL < 50.0) mNest_ScrapMaxL = 50.0;
				if (mNest_ScrapMaxL < mNest_ScrapMinL) mNest_ScrapMaxL = mNest_ScrapMinL;
				mNest_ScrapMinH = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestScrapMinH", 30));
				mNest_ScrapMaxH = Math.Abs(mCadIni[0].IniReadValueDouble(mIniSectionNesting, "mNestScrapMaxH", 50));
				if (mNest_ScrapMinH < 30.0) mNest_ScrapMinH = 30.0;
				if (mNest_ScrapMaxH < 50.0) mNest_ScrapMaxH = 50.0;
				if (mNest_ScrapMaxH < mNest_ScrapMinH) mNest_ScrapMaxH = mNest_ScrapMinH;
				// Default cut and scrap colors are set here. They are replaced only when
				// mNestClrCut or mNestClrScrap holds a non-empty string.
				mNest_ClrCut = Color.Red;
				mNest_ClrScrap = Color.DarkGreen;
				mNest_ShapeRectALL = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapeRectALL", false);
				bNest_ShapePrgMultiZ = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapePrgMultiZ", false);
				bNest_ShapePrgAtt = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapePrgAtt", false);
				mNest_ShapePrgSmall = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapePrgSmall", false);
				mNest_ShapeTecnoName = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestShapeTecName", "");
				mNest_ShapeTecnoFi = 0.0;
				mNest_ShapeTecno = new TECNO_CODE();			// Azzera tecnologia esecuzione
				mNest_ShapeTecno.Initialize();
				bNest_ShapeCrf = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapeCrf", false);
				bNest_ShapeMultiZ = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapeMultiZ", false);
				bNest_ShapeAtt = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapeAtt", false);
				mNest_ShapeSmall = mCadIni[0].IniReadValueBool(mIniSectionNesting, "mNestShapeSmall", false);
				stOne = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestClrCut", string.Empty);
				if (!string.IsNullOrEmpty(stOne))
				{
					mNest_ClrCut = ColorTranslator.FromOle(RalneVo.CadGeos.v2.CadType.CastToInt(stOne, ColorTranslator.ToOle(mNest_ClrCut)));
				}
				stOne = mCadIni[0].IniReadValueString(mIniSectionNesting, "mNestClrScrap", string.Empty);	/////////201002
				if (!string.IsNullOrEmpty(stOne))
				{
					mNest_ClrScrap = ColorTranslator.FromOle(RalneVo.CadGeos.v2.CadType.CastToInt(stOne, ColorTranslator.ToOle(mNest_ClrScrap)));
				}
				// azzeramenti
				mNest_Tecno = new TECNO_CODE();						// Azzera tecnologia esecuzione
				// The execution technology is reset and all tool, machine and feed selections are
				// zeroed, so no tool chosen in a previous session carries over.
				mNest_Tecno.Initialize();
				mNest_LastRelTecno = 0;
				mNest_TecMac = 0;
				mNest_TecGrp = 0;
				mNest_TecSubGrp = 0;
				mNest_TecTool = 0;
				mNest_TipoTool = 0;
				mNest_TecnoFi = 0.0;
				mNest_RPMTool = 0;
				mNest_FeedIN = 0;
				mProjectSquare = false;
				mProjectTrueShape = false;
				// ################ Opzioni pagina PDF ##################################### ##08-12-08
				mNest_PdfPage = new System.Drawing.Printing.PageSettings();		// setting iniziali pagina
				// the margins set as one value: reading Margins needs an installed printer
				mNest_PdfPage.Margins = new System.Drawing.Printing.Margins(39, 39, 39, 39);
				// ----------------------------------------------
				m_CadNesting = new RalneVo.CadSquare.CadMulti(false);		// variabile MULTI CAD  //////////070425
				// The engine gets its license key. If its Square part is still null afterwards,
				// the engine is dropped, which also skips the configuration step below.
				if (m_CadNesting != null)
				{
					m_CadNesting.LicenseKey = RalneVo.GalriVia.ClassCN.SP + (mDemoTest ? "1" : "");
					m_CadNesting.LicenseKey = RalneVo.GalriVia.ClassCN.SP;
					m_CadNesting.LicenseKey = RalneVo.GalriVia.ClassCN.SP;
					if (m_CadNesting.Square == null)
					{
						m_CadNesting = null;
					}
				}
			} //^^^^^^^^^^^^^^^^^^^^
			//
			if (m_CadNesting != null)
			{
				// This step runs on every call, including calls that skipped the read block. An
				// engine that already exists gets the current field values applied again.
				m_CadNesting.IsTrace = mDebugTrace;
				m_CadNesting.DirectoryTemp = mCadSystem.GetDirTmp();
				m_CadNesting.SolutionMaxScrap = mNest_MaxScrapIn;
				m_CadNesting.SolutionExpected = mNest_MinInSheet;
				m_CadNesting.OverrunPolygon = mNest_TSoverrun;
				m_CadNesting.OverrunSheet = mNest_Binoverrun;
				m_CadNesting.OverrunBorder = mNest_secureOverrun;
				m_CadNesting.TimeNesting = mNext_MaxTimeCompute;
				m_CadNesting.StepAngle = mNext_AnyAngle;
				m_CadNesting.ClustersExpected = mNest_MinAreaPair;
				m_CadNesting.ClustersAbsolute = mNest_AutoAreaPair;
				m_CadNesting.ExploreConcave = true;
				m_CadNesting.ConcaveDimension = 2.5;
				// Shape type, piece mask, level, sort and placement order are set on Square before
				// Initialize is called with the panel count and the color and order flags.
				m_CadNesting.Square.ShapeNesting = GetActiveTypeNest(true, true);
				m_CadNesting.Square.MaskShapeTypes = (short)bNest_PieceGeo;
				m_CadNesting.Square.LevelNesting = bNest_Compute;
				m_CadNesting.Square.SortRect = bNest_Sort;
				m_CadNesting.Square.SolutionMaxArea = bNest_MaxArea;
				m_CadNesting.Square.SolutionMaxArrange = bNest_MaxArrange;
				m_CadNesting.Square.SortPlacement = bNest_OrderType;
				m_CadNesting.Square.FiTool = 0;
				m_CadNesting.Square.Initialize(mNestNumPanels, bNest_Color, bNest_Order, bNest_OrderSheet);
				// Scrap limits are passed only when scrap is enabled, using the lengths and
				// heights already adjusted above.
				if(bNest_Scrap)
					m_CadNesting.Square.InitializeScrup(mNest_ScrapMinL, mNest_ScrapMaxL, mNest_ScrapMinH, mNest_ScrapMaxH, bNest_ScrapOut, 2);
			}
			// True is returned whether or not an engine was created. Only the inactive-nesting
			// case above returns false.
			return true;
		}   // *--------------------------------------
  } // class
} // namespace
#pragma warning restore 0219
