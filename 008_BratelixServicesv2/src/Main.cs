/*
 * Collects static helpers of a partial Main class: degree-based trigonometry and plane geometry
 * that turn direction cosines into angles, points and rotations; recursive translation of Windows
 * Forms control and menu captions through FWMessage and the MsgServer dictionary; and XML save and
 * load of two parameter classes in a System folder beside ProductFolder. The geometry methods
 * build on one another: SND, CSD and TGD convert degrees to radians via Ang, while ACS, ASN and
 * ATGD convert back via Ang_Ret (ArcCos and ArcSin themselves return radians). MsgServer and
 * LanguageFile must be set before any caption is translated, and ProductFolder before any
 * parameter file is read or written. The W#...{ }W strings are shared text templates.
 */
namespace Bratelix.Services.v2
{
    using RalneVo.ClassLibraries;

    using System.Runtime.InteropServices;
    using System.Text;

    using System;
    using System.IO;
    using System.Windows.Forms;

    using RalneVo.ClassLibraries;

    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;


    using System.Xml.Serialization;

    internal sealed partial class Main
    {

        // The kernel32 INI calls, in managed code (stubs/WinApi).
        public static int GetPrivateProfileString(ref string lpApplicationName, ref string lpKeyName, ref string lpDefault, StringBuilder lpReturnedString, int nSize, ref string lpFileName)
        {
            // The ref parameters are only read and are handed on by value, so these wrappers never
            // change a caller's strings; the return value is whatever the WinApi call reports.
            return WinApi.Kernel32.GetPrivateProfileString(lpApplicationName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);
        }

        public static int WritePrivateProfileString(ref string lpApplicationName, ref string lpKeyName, ref string lpString, ref string lpFileName)
        {
            return WinApi.Kernel32.WritePrivateProfileString(lpApplicationName, lpKeyName, lpString, lpFileName);
        }

        public static int GetPrivateProfileInt(ref string lpApplicationName, ref string lpKeyName, int nDefault, ref string lpFileName)
        {
            return WinApi.Kernel32.GetPrivateProfileInt(lpApplicationName, lpKeyName, nDefault, lpFileName);
        }

        public static int FlushPrivateProfileString(int lpApplicationName, int lpKeyName, int lpString, ref string lpFileName)
        {
            // the managed INI file is written at every call: nothing is cached to flush
            return 1;
        }

        /// <summary>
        /// The dictionary FWMessage reads codes from, and through which it writes missing defaults
        /// back into LanguageFile.
        /// </summary>
        public static TpaLanguage MsgServer;
        public static string LanguageFile;
        /// <summary>
        /// Base folder; the parameter XML files live in the System folder beside it,
        /// ProductFolder\..\System.
        /// </summary>
        public static string ProductFolder;
        public static SemaParameters SemaPars;
        public static string gSysFolder;

        /// <summary>
        /// Each template is a W#...{ }W block of #code=value pairs; fields written as bracketed
        /// names such as [X], [SEQ] or [T] are placeholders rather than literal values, and
        /// ApplicationPoint has none.
        /// </summary>
        public static string ApplicationPoint = "W#2006{ ::WTg  #8020=0 #8021=0 #8022=0 }W";
        public static string HorizontalDrill = "W#81{ ::WTp WS=[SEQ]  W$= #8015=0 #1=[X] #2=[Y] #3=[Z] #1002=[D] #201=1 #203=1 #1001=0 }W";
        public static string VerticalDrill = "W#81{ ::WTp WS=[SEQ]  W$= #8015=0 #1=[X] #2=[Y] #3=[Z] #1002=[D] #201=1 #203=1 #1001=[TIPO] #9012=[RI] #9013=[RO] }W";
        public static string VerticalSaw = "W#1052{ ::WT2 WS=[SEQ]  W$= #8098=lame.tmcr #6=1 #8503=[POCKET] #8509=2 #8510=[X] #8511=[Y] #8512=[Z] #8513=[Z2] #8514=1 #8515=1 #8516=[T] #8519=[ALPHA] #8520=[MODULE] #8521=[BETA] #8525=[COMP] #8526=[Z2EN] #8527=0 #8531=0 #8532=0 }W";
        public static string VerticalMillSetup = "W#89{ ::WTs WS=[SEQ]  W$= #8015=0 #1=[X] #2=[Y] #3=[Z] #201=1 #203=1 #205=[T] #1001=100 #9521=0 #8101=0 #8096=0 #40=[COMP] #36=[RADIUS] #46=1 #8135=0 #8136=0 #9511=0 #9512=0 }W";
        public static string ArcMill = "W#2101{ ::WTa #8015=0 #1=[X] #2=[Y] #3=[Z] #34=[CWCCW] #31=[I] #32=[J] }W";
        public static string LineMill = "W#2201{ ::WTl #8015=0 #1=[X] #2=[Y] #3=[Z] #2008=[F] }W";
        public static string SubEmptyCall = "W#2013{ ::WT2 WS=[SEQ]  W$= #8060=0 #8098=[FILENAME] #8101=0 #8015=0 #8014=0 #8020=0 #8021=0 #8022=[Z] #8132=0 #8110=0 #8103=0 #8104=0 #8100=0 #8140=1 #8149=1 #8141=0 #8142=0 #8144=[ZINI] #8148=[ABSTEPS] #8145=[ZFIN] #8146=[STEPS] #8147=[AIRQUOTE] #8157=0 #8158=0 #8131=89 #8153=[T] #8143=10 #8168=0 #8159=0 #8160=1 #8161=1 #8164=100 #8167=10 }W";
        public static string sRap = "W#102{ ::WTg WS=[SEQ] #8015=0 #1=[X] #2=[Y] #3=[Z] #201=1 #203=1 #205=[T] #9505=[FUNCT] }W";

        // TpaD Giunto Cardanico 
        public static void GetAlphaBetaFromCoseni(double CosX, double CosY, double CosZ, ref double Alpha, ref double Beta)
        {
            // Alpha comes from the Angle of a DxfLine whose end point is set to (CosX, CosY); for
            // a CosZ of 1 or more the direction has no XY part, so Alpha is set to 0 instead. Beta
            // is the angle from the Z axis via ACS, e.g. CosZ = 0.5 gives 60 and CosZ = -0.5 gives
            // 120; a CosZ beyond ±1 gives 0.
            DxfLine Line = new DxfLine();

            // versore.....: x | y | z
            // punto centro: X1| Y1| Z1
            // punto cento : X2| Y2| Z2
            // X1=0 Y1=0 Z1=0 X2=cos(x) Y2=cos(y) Z2=cos(z) 

            if (CosZ < 1)
            {
                // calcolo angolo alpha..................
                Line.EndPoint.X = (CosX);
                Line.EndPoint.Y = (CosY);
                Alpha = Line.Angle;
            }

            else { Alpha = 0; }


            // calcolo angolo beta...................
            Beta = (System.Math.Abs(ACS(CosZ)));
            // Beta: 0 <= Beta <= 180


        }

        public static void GetPlainPointsFromCoseni(double CosX, double CosY, double CosZ, double Elevation, ref DxfPoint P1, ref DxfPoint P2, ref DxfPoint P3)
        {
            double Alpha = 0;
            double Beta = 0;



            // calcolo il punto centrto....................
            DxfPoint Pc = new DxfPoint();
            // The plane's centre is the direction scaled by Elevation, rounded to 3 decimals like
            // every output point.
            Pc.X = System.Math.Round(CosX * Elevation, 3);
            Pc.Y = System.Math.Round(CosY * Elevation, 3);
            Pc.Z = System.Math.Round(CosZ * Elevation, 3);

            // calcolo alpha, beta
            GetAlphaBetaFromCoseni(CosX, CosY, CosZ, ref Alpha, ref Beta);

            // calcolo i punti P2..........................
            DxfPoint P2A = new DxfPoint();
            // P2 lies 10 units from the centre at heading Alpha + 90, horizontal and perpendicular
            // to the direction's XY heading; the rounding also clears residue such as CSD(90) ≈
            // 6e-17.
            P2A.X = System.Math.Round(Pc.X + Main.CSD(Alpha + 90) * 10, 3);
            P2A.Y = System.Math.Round(Pc.Y + Main.SND(Alpha + 90) * 10, 3);
            P2A.Z = System.Math.Round(Pc.Z, 3);

            // calcolo di P3..............................
            DxfPoint P3A = new DxfPoint();
            // P3 lies 10 units from the centre in the plane, across P2's direction: its horizontal
            // share is cos(Beta)*10 back against the heading, its vertical share sin(Beta)*10, so
            // P1, P2 and P3 span the plane normal to the direction.
            double TC1 = -Main.CSD(Beta) * 10;
            P3A.X = System.Math.Round(Pc.X + Main.CSD(Alpha) * TC1, 3);
            P3A.Y = System.Math.Round(Pc.Y + Main.SND(Alpha) * TC1, 3);
            P3A.Z = System.Math.Round(Pc.Z + Main.SND(Beta) * 10, 3);


            // Example: cosines (0, 0, 1) with Elevation 50 give Alpha 0 and Beta 0, so P1 = (0, 0,
            // 50), P2 = (0, 10, 50) and P3 = (-10, 0, 50), which is the plane z = 50. The ref
            // inputs are replaced, not read.
            P1 = Pc;
            P2 = P2A;
            P3 = P3A;
        }

        /// <summary>
        /// Arccosine in degrees, with a result in [0, 180]. ±1 and 0 are answered exactly because
        /// ArcCos divides by sqrt(1 - x²); a negative input uses acos(-x) = 180 - acos(x), so
        /// ArcCos only sees (0, 1). Inputs outside [-1, 1], and NaN, match no case and return 0.
        /// </summary>
        public static double ACS(double Valore)
        {
            double Angolo = 0;

            if (Valore == 1) { Angolo = 0; }
            if (Valore == -1) { Angolo = (180); }
            if (Valore == 0) { Angolo = (90); }
            if (Valore < 1 & Valore > 0) { Angolo = Main.Ang_Ret(Main.ArcCos(Valore)); }
            if (Valore > -1 & Valore < 0) { Valore = -Valore; Angolo = 180 - Main.Ang_Ret(Main.ArcCos(Valore)); }

            return Angolo;
        }

        /// <summary>
        /// Direction angle in degrees of the segment from (X1, Y1) to (X2, Y2), in (-180, 180]. ACS
        /// of the normalised X step gives the size and the sign of the Y step gives the sign:
        /// (0,0)-&gt;(0,-1) is quadrant 4, giving -ACS(0) = -90; (0,0)-&gt;(-1,0) is quadrant 2,
        /// giving 180. Coincident points return 0.
        /// </summary>
        public static double Find_Angle(double X1, double Y1, double X2, double Y2)
        {

            double A = 0; double B = 0;

            double C = X2 - X1;
            double D = Y2 - Y1;

            int Quad = 0;

            double Long_X2_Y2 = Ric_Lunghezza(X1, Y1, X2, Y2);

            // SE ZERO
            if (Long_X2_Y2 != 0)
            {
                // For non-NaN steps the four tests are exclusive and cover every C, D pair, so
                // Quad is always set; points on the X axis count as upper half (D >= 0).
                if (C >= 0 & D >= 0) { Quad = 1; }
                if (C < 0 & D >= 0) { Quad = 2; }
                if (C < 0 & D < 0) { Quad = 3; }
                if (C >= 0 & D < 0) { Quad = 4; }

                switch (Quad)
                {
                    case 1:

                    case 2:
                        A = ACS(C / Long_X2_Y2);
                        break;

                    case 3:

                    case 4:
                        A = -ACS(C / Long_X2_Y2);
                        break;
                }

                B = A;
            }
            return B;
        }

        public static double Ang(double Gradiante)
        {

            // The factor is π/180.
            double Radiante = Gradiante * 0.017453292519943278;

            return Radiante;

        }

        public static double Ang_Ret(double Radiante)
        {

            // The factor is 180/π.
            double Gradiante = Radiante * 57.29577951308238;

            return Gradiante;

        }

        /// <summary>
        /// SND, CSD and TGD take degrees. Results at exact angles carry floating-point residue,
        /// e.g. CSD(90) is about 6e-17 rather than 0, which is why callers round.
        /// </summary>
        public static double TGD(double Angolo)
        {
            double TanTanTanTanTan = Math.Tan((Main.Ang(Angolo)));

            return TanTanTanTanTan;

        }

        public static double SND(double Angolo)
        {
            double SenSenSenSen = Math.Sin((Main.Ang(Angolo)));

            return SenSenSenSen;
        }

        public static double CSD(double Angolo)
        {
            double CosCosCosCosCos = Math.Cos((Main.Ang(Angolo)));

            return CosCosCosCosCos;
        }

        /// <summary>
        /// Returns radians, using acos(x) = atan(-x / sqrt(1 - x²)) + π/2, where 2*atan(1) is π/2.
        /// At |X| = 1 the square root would be 0, so X is halved and F marks the case. For X = -1
        /// the formula runs on -0.5 and gives 2π/3, and adding half of that yields π; for X = 1 the
        /// result is set to 0.
        /// </summary>
        public static double ArcCos(double X)
        {
            double ArcCosinus;

            double F = 0F;

            if (System.Math.Abs(X) == 1)
            {
                F = 0.5;
                X = X / 2;
            }

            ArcCosinus = System.Math.Atan(-X / System.Math.Sqrt(System.Math.Abs(-X * X + 1))) + 2 * System.Math.Atan(1);

            if (X < 0)
            {
                ArcCosinus = ArcCosinus + ArcCosinus * F;
            }
            else if (F != 0)
            {
                ArcCosinus = 0;
            }

            return ArcCosinus;

        }

        /// <summary>
        /// Returns radians via asin(x) = atan(x / sqrt(1 - x²)) for X below 1; ASN only calls it
        /// with values in (0, 1).
        /// </summary>
        public static double ArcSin(double X)
        {
            double ArcSin;

            if (X < 1)
            {
                ArcSin = System.Math.Atan(X / System.Math.Sqrt(System.Math.Abs(-X * X + 1)));

            }
            else
            {
                ArcSin= (90);

            }

            return ArcSin;
        }

        public static double ASN(double Valore)
        {
            double Angolo = 0;

            // Arcsine in degrees, with a result in [-90,90]. Inputs outside [-1,1] return 0.
            if (Valore == 1) { Angolo = 90; }
            if (Valore == -1) { Angolo = -90; }
            if (Valore == 0) { Angolo = 0; }
            if (Valore < 1 & Valore > 0) { Angolo = Main.Ang_Ret(Main.ArcSin(Valore)); }
            if (Valore > -1 & Valore < 0) { Valore = -Valore; Angolo = -Main.Ang_Ret(Main.ArcSin(Valore)); }

            return Angolo;
        }

        /// <summary>
        /// L is the hypotenuse of Lung and half of Larg. Ric_Angolo's result S gives Ang = 2S - 90,
        /// and the radius is tan(Ang) * Larg/2 + Lung. The result is cut to 3 decimals with VB Int,
        /// which floors: 12.34567 becomes 12.345, and -1.2345 becomes -1.235.
        /// </summary>
        public static double Ric_Raggio(double Lung, double Larg)
        {

            double S, Ang;
            double L = Math.Sqrt(System.Math.Abs(System.Math.Pow(Lung, 2) + System.Math.Pow((Larg / 2), 2)));

            S = Ric_Angolo(Lung, L, Larg / 2);

            Ang = S - (90 - S);

            double Raggio = (Microsoft.VisualBasic.Conversion.Int(((TGD(Ang)) * (Larg / 2) + Lung) * 1000)) / 1000;

            return Raggio;
        }

        public static double Ric_Lunghezza(double X1, double Y1, double X2, double Y2)
        {
            // Plain 2D Euclidean distance; the sum is never negative, so Abs leaves it unchanged.
            double Lunghezza = Math.Sqrt(System.Math.Abs(System.Math.Pow(X1 - X2, 2) + System.Math.Pow(Y1 - Y2, 2)));

            double Ret_Lungh = Lunghezza;

            return Ret_Lungh;

        }

        /// <summary>
        /// Rotates the point in place, with angles in degrees: first about Z by RZ1, then about Y
        /// by RY1, then about Z again by RZ2. The order matters because these rotations do not
        /// commute. Example: (1, 0, 0) with RZ1 = 90 and the others 0 becomes about (0, 1, 0);
        /// results are not rounded, so X is about 6e-17.
        /// </summary>
        public static void MatriceRotazione(ref double X, ref double Y, ref double z, double RZ1, double RY1, double RZ2)
        {

            double P1, P2, P3;

            // The inputs are copied first, and the ref parameters are written only at the end, so
            // no step reads a value already rotated.
            double PX = X; double Q1, Q2, Q3;
            double PY = Y; double R1, R2, R3;
            double PZ = z; {
                P1 = (Main.CSD(RZ1) * PX - Main.SND(RZ1) * PY);
                P2 = (Main.SND(RZ1) * PX + Main.CSD(RZ1) * PY); Q3 = PZ; }
            // Rotation about Y: x' = cos·x + sin·z and z' = -sin·x + cos·z, while the Y coordinate
            // passes through as R2.
            Q1 = Main.CSD(RY1) * P1 + Main.SND(RY1) * Q3; R3 = -Main.SND(RY1) * P1 + Main.CSD(RY1) * Q3;
            R2 = P2;
            X = (Main.CSD(RZ2) * Q1 - Main.SND(RZ2) * R2);
            Y = (Main.SND(RZ2) * Q1 + Main.CSD(RZ2) * R2);
            z = R3;

        }

        /// <summary>
        /// Angle in degrees of the vector (X, Y), in (-180, 180]. Points on an axis are answered
        /// directly; the origin (0, 0) falls into the X == 0 branch and returns -90.
        /// </summary>
        public static double mGetAngle(double X, double Y)
        {
            double Angolo = 0; double A = 0; int Q = 0;

            if (X == 0)
            {
                if (Y > 0)
                {
                    Angolo = 90;
                }

                else
                {
                    Angolo = -90;
                }
            }

            else if (Y == 0)
            {
                if (X > 0)
                {
                    Angolo = 0;
                }
                else
                {
                    Angolo = 180;
                }
            }

            else
            {
                if (X >= 0)
                {
                    if (Y >= 0)
                    {
                        Q = 1;
                    }
                    else
                    {
                        Q = 4;
                    }
                }
                else
                {
                    if (Y > 0)
                    {
                        Q = 2;
                    }
                    else
                    {
                        Q = 3;
                    }
                }
                // ATGD gives (-90, 90), which is right for quadrants 1 and 4; quadrants 2 and 3
                // need 180 added. Example: (-1, -1) gives A = 45 and then 225, which the wrap
                // below turns into -135; (-1, 1) gives -45 + 180 = 135.
                A = ATGD((Y / X));

                switch (Q)
                {
                    case 1:

                    case 4:
                        Angolo = A;
                        break;

                    case 2:

                    case 3:
                        Angolo = 180 + A;
                        break;
                }

            }

            // Rounding to 5 decimals before comparing moves values within rounding noise of -180
            // to the +180 side and keeps values just above 180 unchanged.
            if (System.Math.Round(Angolo, 5) <= -180) { Angolo = Angolo + 360; }
            if (System.Math.Round(Angolo, 5) > 180) { Angolo = Angolo - 360; }

            A = Angolo;

            return Angolo;
        }

        /// <summary>
        /// Arctangent in degrees, in (-90, 90).
        /// </summary>
        public static double ATGD(double Valore)
        {
            double Angolo = Main.Ang_Ret(System.Math.Atan(Valore));

            return Angolo;
        }

        /// <summary>
        /// Walks the menu tree recursively and translates each item's Text. Items of a dropdown that
        /// are no ToolStripMenuItem, for example a separator, are passed over.
        /// </summary>
        public static void LoadLanguageMenuItem(ToolStripMenuItem myObject)
        {
            //
            // See if there is any submenu that must be translated
            //
            foreach (ToolStripMenuItem msItem in myObject.DropDownItems.OfType<ToolStripMenuItem>())
            {
                // Depth-first: each item is translated before its own submenu is walked.
                msItem.Text = Main.FWMessage(msItem.Text);
                LoadLanguageMenuItem(msItem);
            }
        }

        /// <summary>
        /// At every level, children are handled before the control's own kind is examined. The kind
        /// is read from the ToString text rather than the type. A kind found in none of the lists
        /// raises a message box naming it, so a new kind of control must be added to one of the
        /// lists.
        /// </summary>
        public static void LoadLanguage(Control myObject)
        {
            Control cMyControl;
            {
                //
                // See what control the current is and if something is inside it
                //
                foreach (Control CtCurControl in myObject.Controls)
                {
                    cMyControl = CtCurControl;
                    LoadLanguage(cMyControl);
                    //
                    // Split the name of the object to see if is of wich type
                    //
                    string typeName = cMyControl.ToString();
                    // Example: "System.Windows.Forms.Label, Text: Name" is cut at ',' to the full
                    // type name, then at ':', and the last '.' segment gives "Label", compared as
                    // "label". A subclass shows its own class name and matches none of the
                    // built-in names unless it is listed.
                    string[] parts = Strings.Split(typeName, ",", -1, CompareMethod.Binary);
                    typeName = parts[0];
                    parts = Strings.Split(typeName, ":", -1, CompareMethod.Binary);
                    typeName = parts[0];
                    parts = Strings.Split(typeName, ".", -1, CompareMethod.Binary);
                    typeName = parts[(parts.Length - 1)];
                    string typeNameLower = Strings.LCase(typeName);
                    //
                    // based on the type, we load in the specific attribute the message ihnerited from dictionary
                    //
                    if (Operators.CompareString(typeNameLower, "toolstrip", false) == 0)
                    {
                        IEnumerator enumerator2;
                        ToolStrip mtriTool = (ToolStrip)cMyControl;
                        {
                            enumerator2 = mtriTool.Items.GetEnumerator();
                            while (enumerator2.MoveNext())
                            {
                                // Only buttons are translated; a separator or any other item is
                                // passed over.
                                if (!(enumerator2.Current is ToolStripButton asaSubBt))
                                    continue;
                                asaSubBt.ToolTipText = Main.FWMessage(asaSubBt.ToolTipText);
                            }
                        }
                        continue;
                    }
                    // A MenuStrip's top-level items are translated and each is then walked with
                    // LoadLanguageMenuItem; the cast holds because MenuStrip derives from
                    // ToolStrip.
                    if (Operators.CompareString(typeNameLower, "menustrip", false) == 0 | Operators.CompareString(typeNameLower, "toolstripmenuitem", false) == 0)
                    {
                        IEnumerator enumerator3;
                        ToolStrip mtriTool2 = (ToolStrip)cMyControl;
                        {
                            enumerator3 = mtriTool2.Items.GetEnumerator();
                            while (enumerator3.MoveNext())
                            {
                                if (!(enumerator3.Current is ToolStripMenuItem msItem))
                                    continue;
                                msItem.Text = Main.FWMessage(msItem.Text);
                                LoadLanguageMenuItem(msItem);
                            }
                        }
                        continue;
                    }
                    // These kinds carry their caption in Text.
                    if (Operators.CompareString(typeNameLower, "tabpage", false) == 0 | Operators.CompareString(typeNameLower, "label", false) == 0 | Operators.CompareString(typeNameLower, "checkbox", false) == 0 | Operators.CompareString(typeNameLower, "groupbox", false) == 0 | Operators.CompareString(typeNameLower, "button", false) == 0)
                    {
                        cMyControl.Text = Main.FWMessage(cMyControl.Text);
                        continue;
                    }
                    if (Operators.CompareString(typeNameLower, "radiobutton", false) == 0)
                    {
                        // A radio button whose name contains "baud", in any case, keeps its text
                        // untranslated.
                        if (Strings.InStr(Strings.LCase(cMyControl.Name), "baud", CompareMethod.Binary) == 0)
                        {
                            cMyControl.Text = Main.FWMessage(cMyControl.Text);
                        }
                        continue;
                    }
                    // Text boxes keep their contents, and the kinds in the next list are skipped
                    // silently.
                    if (Operators.CompareString(typeNameLower, "textbox", false) != 0)
                    {
                        if (Operators.CompareString(typeNameLower, "panel", false) == 0 | Operators.CompareString(typeNameLower, "treeview", false) == 0 | Operators.CompareString(typeNameLower, "picturebox", false) == 0 | Operators.CompareString(typeNameLower, "tablelayoutpanel", false) == 0 | Operators.CompareString(typeNameLower, "tabcontrol", false) == 0 | Operators.CompareString(typeNameLower, "listbox", false) == 0 | Operators.CompareString(typeNameLower, "l", false) == 0 | Operators.CompareString(typeNameLower, "x", false) == 0 | Operators.CompareString(typeNameLower, "k", false) == 0 | Operators.CompareString(typeNameLower, "c", false) == 0 | Operators.CompareString(typeNameLower, "vscrollbar", false) == 0 | Operators.CompareString(typeNameLower, "hscrollbar", false) == 0 | Operators.CompareString(typeNameLower, "grid", false) == 0 | Operators.CompareString(typeNameLower, "combobox", false) == 0 | Operators.CompareString(typeNameLower, "statusstrip", false) == 0)
                        {
                            continue;
                        }
                        // Any other kind shows a modal box with the short type name, and the loop
                        // then goes on to the next child.
                        Interaction.MsgBox(typeName, MsgBoxStyle.OkOnly, null);
                    }

                }

            }

        }

        /// <summary>
        /// Translates a caption of the form "code-default". Example: "120-Open file" returns
        /// message 120 from MsgServer if that text does not start with "???"; otherwise "Open file"
        /// is stored under code 120 in LanguageFile and returned. A caption whose first field is
        /// not numeric comes back as "???" plus the caption, e.g. "???Cancel"; an empty caption
        /// returns an empty string.
        /// </summary>
        public static string FWMessage(string OriginalStr)
        {
            string Ret_Str = "";

            // se è pari aall entità non va tradotto

            if (
                Operators.CompareString(OriginalStr, "...", false) == 0
                | Operators.CompareString(OriginalStr, "-", false) == 0
                | Operators.CompareString(OriginalStr, "+", false) == 0
                )
            {
                Ret_Str = OriginalStr;
                return Ret_Str;
            }

            if (Operators.CompareString(OriginalStr, "", false) != 0)
            {
                // Only the first two fields are used, so a default that itself contains '-' is cut
                // short. A numeric text with no '-' is its own default.
                string[] array = Strings.Split(OriginalStr, "-", -1, CompareMethod.Binary);

                if (Versioned.IsNumeric(RuntimeHelpers.GetObjectValue(array[0])))
                {
                    int CodeID = (int)Math.Round(Microsoft.VisualBasic.Conversion.Val(RuntimeHelpers.GetObjectValue(array[0])));
                    string Message = Main.MsgServer.GetMessage(CodeID);

                    if (Operators.CompareString(Strings.Mid(Message, 1, 3), "???", false) != 0)
                    {
                        Ret_Str = Message;
                        return Message;
                    }

                    string DefStr = array.Length > 1 ? Conversions.ToString(array[1]) : OriginalStr;
                    // The dictionary is opened for writing only for this one SetMessage and is
                    // closed straight after.
                    MsgServer.OpenWrite(LanguageFile);
                    MsgServer.SetMessage(CodeID, DefStr);
                    MsgServer.Close();
                    Ret_Str = DefStr; return DefStr;
                }
                else
                {
                    Ret_Str = ("???" + OriginalStr);
                    return Ret_Str;
                }
            }
            return Ret_Str;
        }

        public static void SavePythaParameters(PyhaParameters PythaPars)
        {
            // The file sits in the System folder beside ProductFolder; FileMode.Create replaces
            // any earlier file.
            string PythaPath = Main.ProductFolder + "\\..\\System\\PyhaParameters.xml";

            XmlSerializer StatPythaSerializer = new XmlSerializer(typeof(PyhaParameters));

            XmlSerializerNamespaces StatPythaixmlNSxs = new XmlSerializerNamespaces();

            string CurrentFolder = System.Windows.Forms.Application.ProductName;

            // The product name becomes the XML namespace prefix bound to the namespace
            // "PyhaParameters"; a product name equal to the literal above is replaced by the fixed
            // name below.
            if (Operators.CompareString(CurrentFolder, "Visual Basic", false) == 0)
            {
                CurrentFolder = "BenchManager";
            }

            StatPythaixmlNSxs.Add(CurrentFolder, "PyhaParameters");

            FileStream PyhaFileStream = new FileStream(PythaPath, FileMode.Create);
            // The file is written as indented UTF-16 (UnicodeEncoding); closing the writer also
            // closes the file stream.
            System.Xml.XmlTextWriter PythaXmlTextWriter = new System.Xml.XmlTextWriter(PyhaFileStream, new System.Text.UnicodeEncoding());

            PythaXmlTextWriter.Formatting = System.Xml.Formatting.Indented;
            StatPythaSerializer.Serialize(PythaXmlTextWriter, PythaPars, StatPythaixmlNSxs);
            PythaXmlTextWriter.Flush();
            PythaXmlTextWriter.Close();
        }

        public static void SaveSemaParameters(SemaParameters SemaParams)
        {
            // Same layout as SavePythaParameters, but for SemaParameters.xml and the namespace
            // "SemaParameters".
            string SemaPath = Main.ProductFolder + "\\..\\System\\SemaParameters.xml";

            XmlSerializer CurrentSemaSerializer = new XmlSerializer(typeof(SemaParameters));

            XmlSerializerNamespaces ixmlNSxs = new XmlSerializerNamespaces();

            string CurrentFolder = System.Windows.Forms.Application.ProductName;

            if (Operators.CompareString(CurrentFolder, "Visual Basic", false) == 0)
            {
                CurrentFolder = "BenchManager";
            }

            ixmlNSxs.Add(CurrentFolder, "SemaParameters");

            FileStream SemaFileStream = new FileStream(SemaPath, FileMode.Create);
            System.Xml.XmlTextWriter SemaXmlTextWriter = new System.Xml.XmlTextWriter(SemaFileStream, new System.Text.UnicodeEncoding());

            SemaXmlTextWriter.Formatting = System.Xml.Formatting.Indented;
            CurrentSemaSerializer.Serialize(SemaXmlTextWriter, SemaParams, ixmlNSxs);
            SemaXmlTextWriter.Flush();
            SemaXmlTextWriter.Close();
        }

        public static PyhaParameters LoadPythaParameters()
        {
            string PythaPath = Main.ProductFolder + "\\..\\System\\PyhaParameters.xml";

            // Se non trova il file ritorna una classe vuota 
            if (System.IO.File.Exists(PythaPath))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(PyhaParameters));
                FileStream myFileStream = new FileStream(PythaPath, FileMode.Open);
                System.Xml.XmlTextReader myXmlTextReader = new System.Xml.XmlTextReader(myFileStream);
                // Prohibit makes a file that contains a DTD fail with an exception instead of
                // being read. The reader detects the UTF-16 encoding that the Save methods write
                // from its byte order mark.
                myXmlTextReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

                PyhaParameters Incomming = (PyhaParameters)mySerializer.Deserialize(myXmlTextReader);
                myXmlTextReader.Close();

                return Incomming;
            }
            else
            {
                PyhaParameters Incomming = new PyhaParameters();
                return Incomming;
            }
        }

        public static SemaParameters LoadSemaParameters()
        {
            string SemaPath = Main.ProductFolder + "\\..\\System\\SemaParameters.xml";

            // Se non trova il file ritorna una classe vuota 
            if (System.IO.File.Exists(SemaPath))
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(SemaParameters));
                FileStream myFileStream = new FileStream(SemaPath, FileMode.Open);
                System.Xml.XmlTextReader myXmlTextReader = new System.Xml.XmlTextReader(myFileStream);
                myXmlTextReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

                SemaParameters Incomming = (SemaParameters)mySerializer.Deserialize(myXmlTextReader);
                myXmlTextReader.Close();

                return Incomming;
            }
            else
            {
                SemaParameters Incomming = new SemaParameters();
                return Incomming;
            }
        }
    }
}
