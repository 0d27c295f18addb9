/*
 * Holds shared program state in static fields and a set of helper routines that work on it.
 * ReadParameters loads optimizer and nesting settings from XML files under SysFolder into myPars
 * and NestingOptions, fills in defaults, and SaveParameters writes myPars back to the same file.
 * The coordinate helpers mXPos and mYPos read the current piece in CaratPezzo, and mXSottoPezzo
 * and mYSottoPezzo scan the pieces in CollCaratt, so callers must fill those first. The
 * trigonometry helpers work in degrees and build on one another, and the drawing helpers round
 * double coordinates to integer pixels through gInt. mGetUserVars turns the user variable and
 * policy texts into VB source by filling placeholders in a script template.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.CompilerServices;

namespace Bratelix.AutomaticBench.v2
{

    /// <summary>
    /// As a VB standard module, the members of this class can be used from VB code without naming
    /// the class.
    /// </summary>
    [StandardModule]
    sealed class mGlobals
    {

        public static bool YReversed = default;
        public static int gGroupNumber = 0;
        public static RalneVo.ClassLibraries.TpaLanguage mMsg;
        public static clListerStructure ListerStructure;
        public static string SysFolder;
        /// <summary>
        /// The file constants start with a backslash because they are appended directly to
        /// SysFolder, the same way ReadParameters builds its XML paths.
        /// </summary>
        public const string ScriptFile = @"\Plain\CustomCode.vb";
        public const string ScriptFileTech = @"\Plain\TechCode.vb";
        public const string VarsFile = @"\Plain\VarsParams.txt";
        public const string PoliFile = @"\Plain\PoliParams.txt";
        /// <summary>
        /// Despite the name, this holds the file's text, not a path: mGetUserVars splits it into
        /// lines of three semicolon-separated fields.
        /// </summary>
        public static string sUserVarsFile;
        /// <summary>
        /// Also holds text, one policy per line as name;function;comment, which mGetUserVars turns
        /// into Case branches.
        /// </summary>
        public static string sUserPolicyFile;
        public static string sUserCodeFile;
        public static string sTechCodeFile;
        public static RalneVo.ProgList.v2.ProgList LocprogList;
        public static RalneVo.FictitiousFields.v2.Fields FicticiusAreas;
        public static RalneVo.CncBoard.v2.ICncBoard CncBoard;
        public static RalneVo.WorkBed.v2.BenchData RailsPars;
        public static RalneVo.Elaborator.v2.Optimize WoodOptimize;
        public static RalneVo.Tecno.v2.OutfitCollection WoodOutfit;
        public static RalneVo.Tecno.v2.DBTools WoodTool;
        public static System.Collections.Hashtable WoodDbToolHash;
        public static RalneVo.Tecno.v2.TecParameter WoodTech;
        public static Bratelix.Algoritmic.v2.BitmapManager myBitmap;
        public static System.CodeDom.Compiler.CodeDomProvider ScCompiler = null;
        public static System.CodeDom.Compiler.CompilerResults ScCompRes = null;
        /// <summary>
        /// Stays null until ReadParameters runs, and SaveParameters serializes whatever this holds.
        /// </summary>
        public static Bratelix.Algoritmic.v2.clParameters myPars = null;
        public static Bratelix.Algoritmic.v2.clNestingOptions NestingOptions = null;
        public static bool Y1Present = false;
        public static bool HostIsPresent = true;
        public static bool PrimoYInTiro = false;
        public static bool SecondoYInTiro = false;
        public static bool bPezzoInS2 = false;           // Piece inside Y-
        public static bool bPezzoInA2 = false;          // Piece inside X-
        public static bool bPezzoInT2 = false;        // Piece inside Y+
        public static bool bPezzoInR2 = false;         // Piece inside X+
        public static bool bPezzoInS_1 = false;           // Piece inside Y- (above)
        public static bool bPezzoInA_1 = false;          // Piece inside X- (above)
        public static bool bPezzoInT_1 = false;        // Piece inside Y+ (above)
        public static bool bPezzoInR_1 = false;         // Piece inside X+ (above)
        public static bool bPezzoInA = false;         // Piece inside X-
        public static bool bPezzoInT = false;         // Piece inside Y+
        public static clCaratteristichePosizione CaratPezzo;
        public static cPiano PianoMacchina = null;
        public static bool bSoloVentose = false;
        public static System.CodeDom.Compiler.CompilerParameters compilerParams;
        public static string BinFolder;
        public static string ProductFolder;
        public static double dPosPrimaValvola = 0d;
        public static double dInterasseValvole;
        public static double dDiametroValvole;
        public static RalneVo.Tecno.v2.ParMachineStruct mDataParMachinePar;
        /// <summary>
        /// A VB Collection, so it is 1-based; the piece tests cast each item to
        /// clCaratteristichePosizione.
        /// </summary>
        public static Microsoft.VisualBasic.Collection CollCaratt;
        public struct myFaccieFittizzie
        {             // Fictitious Faces
            public long Numero;
            public double X;
            public double Y;
            public double z;
            public double DimX;
            public double DimY;
        }

        public static myFaccieFittizzie[] mFaccie = null;      // Fictitious Faces
        public static double XMinNesting = 0, XMaxNesting = 0, YMinNesting = 0, YMaxNesting = 0;
        public static string WFTempFolder;            // wood-flow temp folder
        public static bool PythaMenuOpen = false;       // specifies the presence of Pythagoras menu 
        public static bool SemaMenuOpen = false;        // specifies the presence of dongle Sema menu 
        public static bool OpenPiecesMenu = false;      // specifies the presence of Pieces menu 
        public static string LangFolder;              // language folder



        /// <summary>
        /// Builds the binary digits from the lowest bit upward by halving: a fractional half means
        /// the bit was 1. For 5 the steps are 2.5 → "1", 1 → "0", 0.5 → "1", giving "101", which is
        /// then left-padded with zeros to 32 characters. Zero gives 32 zeros, and values needing
        /// more than 32 bits come back longer, with no truncation.
        /// </summary>
        public static string mDecBin(long lLDec)
        {
            string mDecBinRet = default;
            double lLTemp;
            string sTemp;

            lLTemp = lLDec;
            sTemp = "";
            while ((lLTemp != 0d))
            {
                // Conversion.Int drops the fraction, so the value is halved and truncated each
                // pass until it reaches zero.
                lLTemp = lLTemp / 2d;
                if ((lLTemp == Conversion.Int(lLTemp)))
                    sTemp = "0" + sTemp;
                else
                    sTemp = "1" + sTemp;
                lLTemp = Conversion.Int(lLTemp);
            }
            while ((Strings.Len(sTemp) < 32))
                sTemp = "0" + sTemp;
            mDecBinRet = sTemp;
            return mDecBinRet;
        }

        public static void ReadParameters()
        {
            // Legge i parametri scrivendoli in myPars

            // Legge parametri per prove e ottimizzazione
            myPars = new Bratelix.Algoritmic.v2.clParameters();
            // Both objects are created first so they hold usable instances even when the XML files
            // are missing or lack some fields.
            NestingOptions = new Bratelix.Algoritmic.v2.clNestingOptions();
            if ((System.IO.File.Exists(SysFolder + @"\Plain\FldCOptimizer.xml")))
            {
                var fStream = new System.IO.FileStream(SysFolder + @"\Plain\FldCOptimizer.xml", System.IO.FileMode.Open);
                var mReader = new System.Xml.Serialization.XmlSerializer(typeof(Bratelix.Algoritmic.v2.clParameters));
                var xmlText = new System.Xml.XmlTextReader(fStream);
                // Clearing the resolver stops the reader from fetching external resources
                // referenced by the document.
                xmlText.XmlResolver = null;
                // The finally block closes the reader and the stream even when deserialization
                // throws, but the exception itself still propagates to the caller.
                try
                {
                    myPars = (Bratelix.Algoritmic.v2.clParameters)mReader.Deserialize(xmlText);
                }
                finally
                {
                    xmlText.Close();
                    fStream.Close();
                }
            }

            // Measurements for preliminary optimization tests
            if ((myPars.dDistBlades == 0))
                myPars.dDistBlades = 5;
            // A zero field is taken as "not set", whether the file is missing or omits it, and is
            // replaced with a default distance.
            if ((myPars.dDistFromEdge == 0))
                myPars.dDistFromEdge = 10;
            if ((myPars.dDistHoles == 0))
                myPars.dDistHoles = 5;
            if ((myPars.dDistRouting == 0))
                myPars.dDistRouting = 5;
            if ((myPars.dParkXPlains == 0.0d))
                myPars.dParkXPlains = 200.0d;
            if ((myPars.dValvleDistance == 0))
                myPars.dValvleDistance = 5;
            if ((myPars.dXStepSearch == 0))
                myPars.dXStepSearch = 10;
            if ((myPars.dYStepSearch == 0))
                myPars.dYStepSearch = 5;
            // Ensures callers can use sHostName as a string without checking for null.
            if ((myPars.sHostName == null))
                myPars.sHostName = "";



            // Legge i parametri ambientali di Nesting
            if ((System.IO.File.Exists(SysFolder + @"\Plain\FldFlashNest.xml")))
            {
                var fStream = new System.IO.FileStream(mGlobals.SysFolder + @"\Plain\FldFlashNest.xml", System.IO.FileMode.Open);
                var mReader = new System.Xml.Serialization.XmlSerializer(typeof(Bratelix.Algoritmic.v2.clNestingOptions));
                var xmlText = new System.Xml.XmlTextReader(fStream);
                xmlText.XmlResolver = null;
                try
                {
                    mGlobals.NestingOptions = (Bratelix.Algoritmic.v2.clNestingOptions)mReader.Deserialize(xmlText);
                }
                finally
                {
                    xmlText.Close();
                    fStream.Close();
                }
            }
            // A zero opacity is taken to mean no nesting settings were loaded, so all colors,
            // sizes and milling sequence values are reset to defaults together.
            if ((NestingOptions.iOpacityPreview == 0))
            {
                NestingOptions.iPackType = 1;  // Without overlap
                NestingOptions.cBackgroundNestingColor = System.Drawing.Color.Blue.ToArgb();
                NestingOptions.cHolesColor = System.Drawing.Color.Red.ToArgb();
                NestingOptions.cRoutingColor = System.Drawing.Color.Yellow.ToArgb();
                NestingOptions.cBladesColor = System.Drawing.Color.Cyan.ToArgb();
                NestingOptions.cFillColor = System.Drawing.Color.Green.ToArgb();
                NestingOptions.ExtPannelMeasure = 200.0d;
                NestingOptions.iRectTrys = 50;
                NestingOptions.iThicknessTrace = 5;
                NestingOptions.DefaultLSlugs = 3000.0d;
                NestingOptions.DefaultHSlugs = 1200.0d;
                NestingOptions.HolesSequence = 1.0f;
                NestingOptions.ExternalMillingSequence = 4.0f;
                NestingOptions.InternalMillingSequence = 3.0f;
                NestingOptions.NoNestingMillingSequence = 2.0f;
            }
            // Runs after the default block, so a fresh setup ends with opacity 80. A loaded file
            // with, say, opacity 5 keeps its other values and gets 80.
            if ((NestingOptions.iOpacityPreview < 10))  // no available lower percentage
                NestingOptions.iOpacityPreview = 80;
        }

        public static int gInt(object ValueType)
        {
            int gIntRet = default;
            // Late binding lets Math.Round pick its overload from the runtime type of the
            // argument. For doubles this uses round-half-to-even, so 2.5 gives 2 and 3.5 gives 4,
            // before conversion to int.
            gIntRet = Conversions.ToInteger(NewLateBinding.LateGet(null, typeof(System.Math), "Round", new object[] { RuntimeHelpers.GetObjectValue(ValueType) }, null, null, new bool[] { true }));
            return gIntRet;
        }




        /// <summary>
        /// Y is negated before each piece test, so callers pass Y in the opposite sign convention
        /// from the pieces. The scan stops at the first piece containing the point. bAreaOffset is
        /// reset at the start and then set when an earlier piece spans XTest and the negated Y lies
        /// beyond that piece's dEndY. Pieces after the first hit are not checked for that flag.
        /// </summary>
        public static bool mYSottoPezzo(double YTest, double XTest, ref bool bAreaOffset)
        {
            bool mYSottoPezzoRet = default;
            int i;
            bool bYSottoPezzo;        // True se il punto in cui devo fare il tiro (XTest,YTest) è sotto l'ingombro di un pezzo
            clCaratteristichePosizione cc;

            bYSottoPezzo = false;
            bAreaOffset = false;
            for (i = 1; i <= mGlobals.CollCaratt.Count; i++)
            {
                cc = (clCaratteristichePosizione)mGlobals.CollCaratt[i];
                if ((cc.bXYInsidePiece(XTest, -YTest)))
                {
                    bYSottoPezzo = true;
                    break;
                }
                if (cc.bXInsidePiece(XTest) & -YTest > cc.dEndY)
                {
                    bAreaOffset = true;
                }
                cc = null;
            }
            mYSottoPezzoRet = bYSottoPezzo;
            return mYSottoPezzoRet;
        }

        /// <summary>
        /// Unlike mYSottoPezzo, the loop has no break and visits every piece, but the result is the
        /// same as stopping at the first match.
        /// </summary>
        public static bool mXSottoPezzo(double XTest)
        {
            bool mXSottoPezzoRet = default;
            int i;
            bool bXSottoPezzo;        // True if XTest is under at least one piece
            clCaratteristichePosizione cc;

            bXSottoPezzo = false;
            for (i=1; i<= CollCaratt.Count; i++)           // Cerca tra i pezzi presenti
            {
                cc = (clCaratteristichePosizione)CollCaratt[i];
                if ((cc.bXInsidePiece(XTest)))
                {
                    bXSottoPezzo = true;
                }
                cc = null;
            }
            mXSottoPezzoRet = bXSottoPezzo;
            return mXSottoPezzoRet;
        }

        /// <summary>
        /// Accepts the two corners in any order: the top-left corner is the smaller coordinate on
        /// each axis, and the size is the absolute rounded difference. For (10,20) and (4,5), the
        /// top-left corner is (4,5) and the size is 6 by 15. Position and size are rounded
        /// separately, so x1=0.5 and x2=2.5 give a left edge of 0 and a width of 2.
        /// </summary>
        public static void DrawRectangle(System.Drawing.Graphics g, System.Drawing.Pen lPen, double x1, double y1, double x2, double y2)
        {
            int lx1;
            int ly1;
            int lx2;
            int ly2;

            if (x1 < x2)
                lx1 = (gInt(x1));
            else
                lx1 = (gInt(x2));
            if (y1 < y2)
                ly1 = (gInt(y1));
            else
                ly1 = (gInt(y2));

            lx2 = (gInt(x2 - x1));
            if ((lx2 < 0))
                lx2 = (0 - lx2);
            ly2 = (gInt(y2 - y1));
            if ((ly2 < 0))
                ly2 = (0 - ly2);

            g.DrawRectangle(lPen, lx1, ly1, lx2, ly2);
        }

        /// <summary>
        /// Uses the same corner normalization and rounding as DrawRectangle, so a filled rectangle
        /// and its outline line up.
        /// </summary>
        public static void FillRectangle(System.Drawing.Graphics g, System.Drawing.Brush lBrush, double x1, double y1, double x2, double y2)
        {
            int lx1;
            int ly1;
            int lx2;
            int ly2;

            if (x1 < x2)
                lx1 = (gInt(x1));
            else
                lx1 = (gInt(x2));
            if (y1 < y2)
                ly1 = (gInt(y1));
            else
                ly1 = (gInt(y2));

            lx2 = (gInt(x2 - x1));
            if ((lx2 < 0))
                lx2 = (0 - lx2);
            ly2 = (gInt(y2 - y1));
            if ((ly2 < 0))
                ly2 = (0 - ly2);

            g.FillRectangle(lBrush, lx1, ly1, lx2, ly2);
        }

        /// <summary>
        /// Converts the center and diameter to the bounding box that FillEllipse expects: top-left
        /// corner at center minus half the diameter, width and height equal to the diameter.
        /// </summary>
        public static void FillCircle(System.Drawing.Graphics g, System.Drawing.Brush myBrush, double x, double Y, double Diametro)
        {
            g.FillEllipse(myBrush, (gInt(x - Diametro / 2.0d)), (gInt(Y - Diametro / 2.0d)), (gInt(Diametro)), (gInt(Diametro)));
        }

        /// <summary>
        /// Uses the same center-to-bounding-box conversion as FillCircle, but draws the outline.
        /// </summary>
        public static void Circle(System.Drawing.Graphics g, System.Drawing.Pen myPen, double x, double Y, double Diametro)
        {
            g.DrawEllipse(myPen, (gInt(x - Diametro / 2.0d)), (gInt(Y - Diametro / 2.0d)), (gInt(Diametro)), (gInt(Diametro)));
        }



        /// <summary>
        /// Flips Y within the panel and shifts it by both Y offsets of the current piece in
        /// CaratPezzo. With DimPanY 600, mVal 100, OffsetYArea 50 and OffsetYProgrammato 10, the
        /// result is -50 - 10 + 500 = 440.
        /// </summary>
        public static double mYPos(double mVal)
        {
            double mYPosRet = default;
            mYPosRet = -CaratPezzo.OffsetYArea - CaratPezzo.OffsetYProgrammato + (CaratPezzo.DimPanY - mVal);
            return mYPosRet;
        }

        /// <summary>
        /// The result depends on the mirror flag and on whether the reference corner is 1 or 4
        /// versus any other value. With OffsetXArea 100, DimPanX 800, OffsetXProgrammato 5 and mVal
        /// 30, the four cases give: not mirrored, corner 1: 135; not mirrored, corner 2: -675;
        /// mirrored, corner 1: 875; mirrored, corner 2: 65.
        /// </summary>
        public static double mXPos(double mVal)
        {
            double mXPosRet = default;
            if (CaratPezzo.bIsMirror == false)
            {
                if (CaratPezzo.iSpigoloRiferimento == 1 | CaratPezzo.iSpigoloRiferimento == 4)
                    mXPosRet = (CaratPezzo.OffsetXArea + mVal + CaratPezzo.OffsetXProgrammato);
                else
                    mXPosRet = (CaratPezzo.OffsetXArea + mVal - CaratPezzo.DimPanX - CaratPezzo.OffsetXProgrammato);
            }
            else
            {
                if (CaratPezzo.iSpigoloRiferimento == 1 | CaratPezzo.iSpigoloRiferimento == 4)
                    mXPosRet = (CaratPezzo.OffsetXArea + CaratPezzo.DimPanX - mVal + CaratPezzo.OffsetXProgrammato);
                else
                    mXPosRet = (CaratPezzo.OffsetXArea - mVal - CaratPezzo.OffsetXProgrammato);
            }
            return mXPosRet;
        }


        /// <summary>
        /// Builds the user script in two passes over the ScriptCode resource. The first replaces
        /// '[CODERUNTIME] with shared Double fields, an optional Calculate function and the user
        /// functions. The second replaces '[CODERUNTIMEPOLICIES] with one Case branch per policy
        /// line.
        /// </summary>
        internal static string mGetUserVars(string[] ProcessingFunctions, string UserFunctions)
        {
            string mGetUserVarsRet = default;
            string sScript;
            string[] s;
            string[] v;
            string temp;
            string t;

            // Turning CRLF into CR and then splitting on CR handles both line endings. Lines that
            // do not have exactly three semicolon fields are skipped.
            s = sUserVarsFile.Replace("\r\n", "\r").Split("\r".ToCharArray());
            temp = "";
            if ((s.Length > 0))
            {
                foreach (string sTemp in s)
                {
                    v = sTemp.Split(";".ToCharArray());
                    if ((v.Length == 3))
                    {
                        temp += "\r\n";
                        temp += "    Public Shared ";
                        // A line such as "Len; 500; length" becomes "Public Shared Len as Double =
                        // 500      'length".
                        temp = temp + Strings.Trim(v[0]) + " as Double = ";
                        temp = temp + Strings.Trim(v[1]) + "      '";
                        temp = temp + Strings.Trim(v[2]);
                    }
                }
            }

            // Each processing expression becomes both a Case label and the assigned expression, so
            // Calculate("A*2") evaluates A*2 against the shared fields. Strings not in the list
            // fall back to Val, and any exception makes Calculate return False.
            if ((ProcessingFunctions != null))
            {
                t = "\r\n\r\n    Public Function Calculate(byval sToCalculate as string, byref Result as double) as boolean Implements iUserClass.Calculate\r\n";
                t += "        Try\r\n";
                t += "            Select Case sToCalculate\r\n";
                foreach (string sTemp in ProcessingFunctions)
                {
                    t = t + "            Case \"" + sTemp + "\"\r\n";
                    t = t + "                Result = " + sTemp + "\r\n";
                }
                t += "            Case Else\r\n";
                t += "                Result = Val(sToCalculate)\r\n";
                t += "            End Select\r\n";
                t += "            Return True\r\n";
                t += "        Catch\r\n";
                t += "            Return False\r\n";
                t += "        End Try\r\n";
                t += "    End Function\r\n";
                temp += t;
            }

            temp = temp + "\r\n'User Functions\r\n" + UserFunctions + "\r\n";

            s = null; v = null;

            // Count -1 replaces every occurrence of the placeholder, with a case-sensitive match.
            sScript = Strings.Replace(My.Resources.Resources.ScriptCode, "'[CODERUNTIME]", temp, 1, -1, CompareMethod.Binary);

            // Policy
            s = sUserPolicyFile.Replace("\r\n", "\r").Split("\r".ToCharArray());
            temp = "";
            if ((s.Length > 0))
            {
                foreach (string sTemp in s)
                {
                    v = sTemp.Split(";".ToCharArray());
                    if ((v.Length == 3))
                    {
                        // The policy name becomes the Case label, the second field is called as a
                        // Boolean function, and the third becomes a trailing comment. A False
                        // result sets Success to False.
                        temp = temp + "                Case \"" + Strings.Trim(v[0]) + "\" '" + Strings.Trim(v[2]) + "\r\n";
                        temp = temp + "                    If " + Strings.Trim(v[1]) + "() then\r\n";
                        temp += "                        benchPositionCalculated = _benchPositionCalculated\r\n";
                        temp += "                    Else\r\n";
                        temp += "                        Success = False 'Error\r\n";
                        temp += "                    End If\r\n";
                    }
                }
                // Mid from the first "Case " drops the leading spaces of the first branch only.
                // InStr finds it at position 17, so 16 spaces are removed, letting the
                // placeholder's own indentation take their place.
                if ((temp != ""))
                    temp = Strings.Mid(temp, Strings.InStr(temp, "Case "));

            }

            s = null; v = null;

            sScript = Strings.Replace(sScript, "'[CODERUNTIMEPOLICIES]", temp, 1, -1, CompareMethod.Binary);

            mGetUserVarsRet = sScript;

            return mGetUserVarsRet;
        }

        /// <summary>
        /// Returns the arc cosine in degrees. The values -1, 0 and 1 are mapped exactly, and
        /// negative inputs use 180 minus the angle of the positive value. For 0.5 the result is 60,
        /// and for -0.5 it is 120. Inputs outside -1..1 match no branch and return 0.
        /// </summary>
        public static double ACS(double Valore)
        {
            double ACSRet = default;
            if (Valore == 1.0d)
                ACSRet = 0.0d;
            if (Valore == -1)
                ACSRet = 180.0d;
            if (Valore == 0)
                ACSRet = 90.0d;
            if (Valore < 1.0d & Valore > 0.0d)
                ACSRet = Ang_Ret(ArcCos(Valore));
            if (Valore > -1 & Valore < 0)
            {
                Valore = -Valore;
                ACSRet = 180 - Ang_Ret(ArcCos(Valore));
            }
            return ACSRet;
        }


        /// <summary>
        /// Gives the direction from point 1 to point 2 in degrees. The angle is positive when DelY
        /// is zero or above and negated otherwise, since ACS alone only covers 0..180. From (0,0)
        /// to (1,-1) the result is -ACS(0.7071) = -45; to (-1,0) it is 180. Coincident points
        /// return 0.
        /// </summary>
        public static double Find_Angle(double X1, double Y1, double X2, double Y2)
        {
            double Find_AngleRet = default;
            double ValAng = default;
            double DelX;
            double DelY;
            double Quadrante;
            double LenC;

            DelX = X2 - X1;
            DelY = Y2 - Y1;

            Quadrante = 0;
            LenC = Ric_Lunghezza(X1, Y1, X2, Y2);
            if (LenC != 0.0d)
            {
                if (DelX >= 0.0d & DelY >= 0.0d)
                    Quadrante = 1.0d;
                if (DelX < 0 & DelY >= 0)
                    Quadrante = 2;
                if (DelX < 0.0d & DelY < 0.0d)
                    Quadrante = 3.0d;
                if (DelX >= 0.0d & DelY < 0.0d)
                    Quadrante = 4.0d;
                if (Quadrante == 1.0d || Quadrante == 2.0d)
                {
                    ValAng = ACS(DelX / LenC);
                }
                else if (Quadrante == 3.0d || Quadrante == 4.0d)
                {
                    ValAng = -ACS(DelX / LenC);
                }
                Find_AngleRet = ValAng;
            }

            return Find_AngleRet;
        }

        public static double Ang(double Gradiante)
        {
            double AngRet = default;
            // Multiplies by pi/180 to turn degrees into radians.
            AngRet = Gradiante * 0.017453292519943278d;
            return AngRet;
        }

        public static double Ang_Ret(double Radiante)
        {
            double Ang_RetRet = default;
            // Multiplies by 180/pi to turn radians back into degrees.
            Ang_RetRet = Radiante * 57.29577951308238d;
            return Ang_RetRet;
        }

        /// <summary>
        /// Takes degrees and converts them before calling Math.Sin; CSD does the same for cosine.
        /// </summary>
        public static double SND(double Angolo)
        {
            double SNDRet = default;
            SNDRet = System.Math.Sin(Ang(Angolo));
            return SNDRet;
        }
        public static double CSD(double Angolo)
        {
            double CSDRet = default;
            CSDRet = System.Math.Cos(Ang(Angolo));
            return CSDRet;
        }

        /// <summary>
        /// Computes acos(x) in radians as atan(-x/sqrt(1-x²)) + pi/2, where 2*atan(1) is pi/2. For
        /// |x| = 1 the square root would be zero, so X is halved and corrected afterwards. For -1,
        /// acos(-0.5) = 2pi/3 plus half of that gives pi, and for 1 the result is set to 0.
        /// </summary>
        public static double ArcCos(double X)
        {
            double ArcCosRet = default;
            double Segno;

            Segno = 0.0d;
            if ((System.Math.Abs(X)) == 1.0d)
            {
                Segno = 0.5d;
                X = X / 2.0d;
            }

            ArcCosRet = System.Math.Atan(-X / System.Math.Sqrt(-X * X + 1.0d)) + 2.0d * System.Math.Atan(1);
            if (X < 0.0d)
                ArcCosRet = ArcCosRet + ArcCosRet * Segno;
            else if ((Segno != 0.0d))
                ArcCosRet = 0.0d;

            return ArcCosRet;
        }

        public static double Ric_Lunghezza(double X1, double Y1, double X2, double Y2)
        {
            double Aux;

            // The Euclidean distance between the two points; Find_Angle uses it to normalize DelX.
            Aux = System.Math.Sqrt(System.Math.Pow(X1 - X2, 2.0d) + System.Math.Pow(Y1 - Y2, 2.0d));

            return Aux;
        }


        /// <summary>
        /// Rotates the vector in place, in degrees: about Z by RZ1, then about Y by RY1, then about
        /// Z again by RZ2. Each step uses the previous step's result. For (1,0,0) with RZ1 = 90 and
        /// the others 0, the result is about (0,1,0). The last rotation leaves z unchanged.
        /// </summary>
        public static void MatriceRotazione(ref double X, ref double Y, ref double z, double RZ1, double RY1, double RZ2)
        {
            // Eseguo le tre rotazioni per questo vettore

            double lx1;
            double ly1;
            double lx2;
            double ly2;
            double lx3;
            double ly3;
            double lz;

            lx1 = X;
            ly1 = Y;
            lz = z;
            lx2 = CSD(RZ1) * lx1 - SND(RZ1) * ly1;
            ly2 = SND(RZ1) * lx1 + CSD(RZ1) * ly1; // Prima rotazione

            lx1 = lx2;
            ly1 = ly2;
            lz = z;
            lx3 = CSD(RY1) * lx1 + SND(RY1) * lz;
            ly3 = ly1;
            lz = -SND(RY1) * lx1 + CSD(RY1) * lz;  // Seconda rotazione

            lx1 = lx3;
            ly1 = ly3;
            lx2 = CSD(RZ2) * lx1 - SND(RZ2) * ly1;
            ly2 = SND(RZ2) * lx1 + CSD(RZ2) * ly1; // Terza rotazione
            lx1 = lx2;
            ly1 = ly2;

            X = lx1;
            Y = ly1;
            z = lz;
        }

        /// <summary>
        /// The exact values -1, 0 and 1 are handled before ArcSin, so ArcSin only receives values
        /// strictly between 0 and 1 from here. Negative inputs return the negated angle of their
        /// absolute value.
        /// </summary>
        public static double ASN(double Valore)
        {
            double ASNRet = default;
            // Restituisce l'angolo richiesto in formato degree
            // a partire da una funzione arcosenio del suddetto angolo
            if (Valore == 1.0d)
                ASNRet = 90.0d;
            if (Valore == -1)
                ASNRet = -90.0d;
            if (Valore == 0)
                ASNRet = 0.0d;
            if (Valore < 1.0d & Valore > 0.0d)
                ASNRet = Ang_Ret(ArcSin(Valore));
            if (Valore > -1 & Valore < 0)
            {
                Valore = -Valore;
                ASNRet = -Ang_Ret(ArcSin(Valore));
            }
            return ASNRet;
        }

        /// <summary>
        /// Computes asin(x) in radians as atan(x/sqrt(1-x²)).
        /// </summary>
        public static double ArcSin(double X)
        {
            double ArcSinRet = default;
            if (X < 1.0d)
                ArcSinRet = System.Math.Atan(X / System.Math.Sqrt(-X * X + 1.0d));
            else
                ArcSinRet = 90.0d;
            return ArcSinRet;
        }

        /// <summary>
        /// Gives the polar angle of (X,Y) in degrees, in the range (-180,180]. The axes are handled
        /// directly; with X = 0 and Y not positive, including the zero vector, the result is -90.
        /// Quadrants 2 and 3 add 180 to the arctangent: (-1,1) gives -45 + 180 = 135, and (-1,-1)
        /// gives 45 + 180 = 225, which wraps to -135.
        /// </summary>
        public static double mGetAngle(double X, double Y)
        {
            double AngRad;
            double mGetAngleRet=default;

            if ((X == 0.0d))
            {
                if ((Y > 0.0d))
                    mGetAngleRet = 90.0d;
                else
                    mGetAngleRet = -90.0d;
            }
            else
            {
                if ((Y == 0.0d))
                {
                    if ((X > 0.0d))
                        mGetAngleRet = 0.0d;
                    else
                        mGetAngleRet = 180.0d;
                }
                else
                {
                    int Quadrante;
                    if ((X >= 0.0d))
                    {
                        if ((Y >= 0.0d))
                            Quadrante = 1;
                        else
                            Quadrante = 4;
                    }
                    else
                    {
                        if ((Y > 0.0d))
                            Quadrante = 2;
                        else
                            Quadrante = 3;
                    }

                    AngRad = ATGD(Y / X);
                    switch (Quadrante)
                    {
                        case 1:
                        case 4:
                            {
                                mGetAngleRet = AngRad;
                                break;
                            }

                        case 2:
                        case 3:
                            {
                                mGetAngleRet = 180.0d + AngRad;
                                break;
                            }
                    }
                }
            }
            // Rounding to five decimals before comparing treats values that differ from ±180 only
            // by floating-point noise as being on the boundary when wrapping.
            if ((System.Math.Round(mGetAngleRet, 5) <= -180.0d))
                mGetAngleRet += 360.0d;
            if ((System.Math.Round(mGetAngleRet, 5) > 180.0d))
                    mGetAngleRet -= 360.0d;

            return mGetAngleRet;
        }

        /// <summary>
        /// Math.Atan gives the arc tangent in radians, between -pi/2 and pi/2, which is then
        /// converted to degrees.
        /// </summary>
        public static double ATGD(double Valore)
        {
            double ATGDRet = default;
            // Restituisce l'angolo richiesto in formato degree
            // a partire da una funzione arcotangente del suddetto angolo
            ATGDRet = Ang_Ret(System.Math.Atan(Valore));
            return ATGDRet;
        }



        /// <summary>
        /// Overwrites the file that ReadParameters loads, writing myPars as indented UTF-16 XML
        /// with a "FileType" namespace prefix. Closing the writer also closes the file stream.
        /// </summary>
        public static void SaveParameters()
        {
            var fStream = new System.IO.FileStream(SysFolder + @"\Plain\FldCOptimizer.xml", System.IO.FileMode.Create);
            var mWriter = new System.Xml.Serialization.XmlSerializer(typeof(Bratelix.Algoritmic.v2.clParameters));
            var Namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
            Namespaces.Add("FileType", "Parameters");
            var xmlText = new System.Xml.XmlTextWriter(fStream , new System.Text.UnicodeEncoding());
            xmlText.Formatting = System.Xml.Formatting.Indented;
            mWriter.Serialize(xmlText, myPars, Namespaces);
            xmlText.Flush();
            xmlText.Close();
        }




    }
}
