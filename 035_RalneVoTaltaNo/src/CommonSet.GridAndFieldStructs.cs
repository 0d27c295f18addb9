/*
 * Holds settings structs nested in CommonSet for a grid, grid points, calculator fields, edit
 * options and drawing layers. Most of them convert themselves to and from a pipe-separated text of
 * '#Key=value' entries. Each ReadSettings splits the text on '|' and keeps entries that start with
 * '#' and have a non-empty value after '='. It matches the key without regard to case and updates
 * only the matching field, so absent keys leave earlier values in place. Each WriteSettings
 * rebuilds the text in a fixed key order using the keys ReadSettings looks for. FIELD_SET also
 * passes every read, even of an empty string, through ValidateField, which clamps values by field
 * code; SET_GRIDPNT also keeps a fixed-size point list filled by AddPunto and read by a 1-based
 * index.
 */
namespace RalneVo.TaltaNo
{
    using System;
    using System.Drawing;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadPiece.v2;

    //-- Preferenze griglia -----------------------------
    internal static partial class CommonSet
    {
        //-- Preferenze activegrid --------------------------------
        public partial struct SET_GRID
        {
            /// <summary>
            /// strRead must not be null, since only the empty string returns early and Split on
            /// null throws. mUnit picks the factor passed to CadType.CastToDbl for the step and dot
            /// values: 1.0 when mUnit is 0, and 1/25.4 for any other value. The zero point values
            /// get no factor.
            /// </summary>
            public void ReadSettings(string strRead, byte mUnit)
            {
                if (strRead == String.Empty) return;
                // Split keeps at most 10 pieces, so with more entries the tenth piece holds the
                // rest of the text, pipes included, and its value becomes for example
                // "2|#GridTrim=1". The seven keys written by WriteSettings fit within the limit.
                var split = strRead.Split(new char[] { '|' }, 10);

                foreach (var optlin in split)
                {
                    var linoption = optlin.Trim();
                    if (linoption == String.Empty) continue;
                    // Only entries whose first non-blank character is '#' count; any other text is
                    // ignored.
                    if (linoption.IndexOf('#') != 0) continue;

                    var posEque = linoption.IndexOf('=');
                    // A missing '=' gives -1, so that entry is skipped.
                    if (posEque <= 0) continue;

                    var nome = linoption.Substring(0, posEque);
                    if (nome == String.Empty) continue;

                    // The pre-increment moves past the '=' so the value starts after it. The value
                    // is trimmed but the name is not, so "#GridMode =3" gives the key "#gridmode "
                    // and matches no case.
                    var valore = linoption.Substring(++posEque).Trim();
                    if (valore == String.Empty) continue;

                    // Lowering the key lets the mixed-case names written by WriteSettings, such as
                    // "#GridStepX", match the lowercase cases below.
                    nome = nome.ToLowerInvariant();
                    switch (nome)
                    {
                        case "#activegridx":
                            mgrid_zeroX = CadType.CastToDbl(valore, mgrid_zeroX);
                            break;

                        case "#activegridy":
                            mgrid_zeroY = CadType.CastToDbl(valore, mgrid_zeroY);
                            break;

                        case "#gridstepx":
                            mgrid_stepX = CadType.CastToDbl(valore, mgrid_stepX, mUnit == 0 ? 1.0 : 1.0/25.4);
                            break;

                        case "#gridstepy":
                            mgrid_stepY = CadType.CastToDbl(valore, mgrid_stepY, mUnit == 0 ? 1.0 : 1.0/25.4);
                            break;

                        case "#gridmode":
                            int ngridmode;
                            // Non-numeric text leaves mgrid_mode unchanged, and a number outside
                            // 0..4 becomes 0; for example "7" stores 0.
                            if (Int32.TryParse(valore, out ngridmode))
                            {
                                if (ngridmode < 0 || ngridmode > 4) ngridmode = 0;
                                mgrid_mode = (short) ngridmode;
                            }
                            break;

                        case "#griddot":
                            mgrid_dot = CadType.CastToDbl(valore, mgrid_dot, mUnit == 0 ? 1.0 : 1.0/25.4);
                            break;

                        case "#gridtrim":
                            // Trim is cleared before parsing, so an unparsable value such as
                            // "yes", or any value up to 0, turns it off. Only a positive integer
                            // turns it on.
                            mgrid_trim = false;
                            Int32 ntrim;
                            if (Int32.TryParse(valore, out ntrim))
                            {
                                if (ntrim > 0) mgrid_trim = true;
                            }
                            break;
                    }
                }
                return;
            }

            /// <summary>
            /// Writes the seven keys in a fixed order: doubles through plain ToString(), and trim
            /// as 1 or 0. ReadSettings parses them back by the same key names.
            /// </summary>
            public string WriteSettings()
            {
                string stringa;

                //-- N.B. Eventuali stringhe di commento (//comm) devono terminare con "|" !!
                stringa =
                    "#ActiveGridX=" + mgrid_zeroX.ToString() +
                    "|" + "#ActiveGridY=" + mgrid_zeroY.ToString() +
                    "|" + "#GridStepX=" + mgrid_stepX.ToString() +
                    "|" + "#GridStepY=" + mgrid_stepY.ToString() +
                    "|" + "#GridMode=" + mgrid_mode.ToString() +
                    "|" + "#GridDot=" + mgrid_dot.ToString() +
                    "|" + "#GridTrim=" + (mgrid_trim ? "1" : "0")
                    ;

                return stringa;
            }
        }

        //-- Preferenze gridpoint ---------------------------------
        public struct SET_GRIDPNT
        {
            public bool mIsGridPnt;
            public short mgrid_mode;
            public double mgrid_dot;
            public short mUnitPnt;
            /// <summary>
            /// Number of points stored so far in mArrPnt, which is also the index of the next free
            /// row.
            /// </summary>
            public short mItemGridPnt;
            /// <summary>
            /// The row count set by the constructor is the capacity of the list.
            /// </summary>
            public double[,] mArrPnt; // Item-> x, y

            /// <summary>
            /// A mode outside 1..4 becomes 1 (0 or 9 both give 1), and the unit becomes 1 for any
            /// positive value and 0 otherwise. The point table gets itemMax rows, so itemMax 0
            /// gives a table that accepts no point. A default-constructed value has a null mArrPnt,
            /// so AddPunto needs this constructor to run first.
            /// </summary>
            public SET_GRIDPNT(short mode, double dot, short unit, short itemMax)
            {
                this.mIsGridPnt = false;
                this.mgrid_mode = (short) ((mode <= 0 || mode > 4) ? 1 : mode);
                this.mgrid_dot = dot;
                this.mUnitPnt = (short) (unit > 0 ? 1 : 0);
                this.mItemGridPnt = 0;
                this.mArrPnt = new double[itemMax,2];
            }

            /// <summary>
            /// Appends at row mItemGridPnt and returns false without writing once the count equals
            /// the row count; with itemMax 3 the fourth call fails. Because this is a struct,
            /// calling it on a copy advances only that copy's count while writing into the array
            /// both copies share.
            /// </summary>
            public bool AddPunto(double qX, double qY)
            {
                if (this.mItemGridPnt == mArrPnt.GetUpperBound(0) + 1) return (false);

                this.mArrPnt[mItemGridPnt, 0] = qX;
                this.mArrPnt[mItemGridPnt, 1] = qY;
                this.mItemGridPnt++;

                return (true);
            }

            /// <summary>
            /// nPnt is 1-based: 1 reads row 0, and mItemGridPnt reads the last added point. The
            /// outputs are zeroed first, so a false return for 0, a negative number or an index
            /// past the count leaves both at 0.
            /// </summary>
            public bool ReadPunto(short nPnt, ref double qX, ref double qY)
            {
                qX = 0;
                qY = 0;

                if (nPnt <= 0 || nPnt > this.mItemGridPnt) return (false);

                qX = this.mArrPnt[nPnt - 1, 0];
                qY = this.mArrPnt[nPnt - 1, 1];

                return (true);
            }

            /// <summary>
            /// Parses entries the same way as SET_GRID.ReadSettings but reads only the grid point
            /// flag, the mode and the dot. The points, unit and count are not part of the text, and
            /// the dot value always gets the factor 1.0.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                if (strRead == String.Empty) return;

                var split = strRead.Split(new char[] { '|' }, 10);

                foreach (var optlin in split)
                {
                    var linoption = optlin.Trim();
                    if (linoption == String.Empty) continue;
                    if (linoption.IndexOf('#') != 0) continue;

                    var posEque = linoption.IndexOf('=');
                    if (posEque <= 0) continue;

                    var nome = linoption.Substring(0, posEque);
                    if (nome == String.Empty) continue;

                    var valore = linoption.Substring(++posEque).Trim();
                    if (valore == String.Empty) continue;

                    nome = nome.ToLowerInvariant();
                    switch (nome)
                    {
                        case "#gridpnt":
                            int ngridpnt;
                            if (Int32.TryParse(valore, out ngridpnt))
                            {
                                // Any positive number enables grid points and zero or a negative
                                // number disables them; non-numeric text leaves the flag
                                // unchanged.
                                int j = (ngridpnt > 0 ? 1 : 0);
                                this.mIsGridPnt = (j != 0);
                            }
                            break;

                        case "#gridmode":
                            int ngridmode;
                            if (Int32.TryParse(valore, out ngridmode))
                            {
                                // Unlike SET_GRID, mode 0 is not kept here: values outside 1..4
                                // become 1.
                                if (ngridmode < 1 || ngridmode > 4) ngridmode = 1;
                                mgrid_mode = (short) ngridmode;
                            }
                            break;

                        case "#griddot":
                            mgrid_dot = CadType.CastToDbl(valore, mgrid_dot, 1.0);
                            break;
                    }
                }
                return;
            }

            /// <summary>
            /// Writes only the three keys that ReadSettings reads.
            /// </summary>
            public string WriteSettings()
            {
                string stringa;

                stringa =
                    "#GridPnt=" + (this.mIsGridPnt ? "1" : "0") +
                    "|" + "#GridMode=" + this.mgrid_mode.ToString() +
                    "|" + "#GridDot=" + this.mgrid_dot.ToString()
                    ;

                return stringa;
            }
        }

        //<--- Preferenze per campo calcolatrice (females) -->
        public struct FIELD_GLB
        {
            public string nName;
            public double nValue;
            public string nDes;
            public short nCommand;

            public string stFileImage;

            public bool bActValue;

            /// <summary>
            /// Resets every field to empty text, zero or false.
            /// </summary>
            public void Initialize()
            {
                nName = String.Empty;
                nValue = 0;
                nDes = String.Empty;
                nCommand = 0;
                stFileImage = String.Empty;
                bActValue = false;
            }
        }

        //<--- Preferenze per campo calcolatrice (males) ---->
        public struct FIELD_SET
        {
            //--- NAME -------------------------
            public Int16 nField;
            //--- VALMAX -----------------------
            public Int32 nValMax;
            //--- EN_SIZE-PROFILO ---------------
            public Byte nEnProfilo;
            //--- EN_EXPRESSIONE ---------------
            public Byte nEnExp;
            //--- EN_ZERO -----------------------
            public Byte nEnExp0;
            //--- EN_PARAM -----------------------
            public Byte nEnParam;
            //--- NON-ASCII ---------------------
            public Byte nNoneAscii;
            //--- F(xx) ADDIZIONALI -----------------
            public Int32 nItemAdd;
            //--- KINDPAR CALCOLATRICE -------------------
            public Int32 nKindPar;

            /// <summary>
            /// Sets the field code, the maximum and the four enable values given; the non-ASCII
            /// flag, the extra item count and the kind start at 0. No validation runs here, since
            /// ValidateField runs only from ReadSettings.
            /// </summary>
            public FIELD_SET(Int16 bField, Int32 nMax, Byte enProfile, Byte enExp, Byte enExp0, Byte enParm)
            {
                this.nField = bField;
                this.nValMax = nMax;
                this.nEnProfilo = enProfile;
                this.nEnExp = enExp;
                this.nEnExp0 = enExp0;
                this.nEnParam = enParm;
                this.nNoneAscii = 0;
                this.nItemAdd = 0;
                this.nKindPar = 0;
            }

            /// <summary>
            /// The read loop stores raw values and ValidateField then overrides them by nField, so
            /// a stored value can differ from the text: with nField 67, "#Size_Profilo=0" still
            /// ends as 1. An empty string skips parsing but still validates the current values with
            /// the given bMinimal.
            /// </summary>
            public void ReadSettings(string strRead, bool bMinimal)
            {
                int nOption;

                if (strRead == string.Empty)
                {
                    ValidateField(bMinimal);
                    return;
                }

                // The limit of 15 pieces leaves room beyond the eight keys written by
                // WriteSettings.
                var split = strRead.Split(new char[] { '|' }, 15);

                foreach (var optlin in split)
                {
                    var linoption = optlin.Trim();
                    if (linoption == String.Empty) continue;
                    if (linoption.IndexOf('#') != 0) continue;

                    var posEque = linoption.IndexOf('=');
                    if (posEque <= 0) continue;

                    var nome = linoption.Substring(0, posEque);
                    if (nome == String.Empty) continue;

                    var valore = linoption.Substring(++posEque).Trim();
                    if (valore == String.Empty) continue;

                    nome = nome.ToLowerInvariant();
                    switch (nome)
                    {
                        case "#valmax":
                            // nValMax is stored as read, negative numbers included; ValidateField
                            // clamps it afterwards.
                            if (Int32.TryParse(valore, out nOption))
                            {
                                this.nValMax = nOption;
                            }
                            break;

                        case "#size_profilo":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                // Flags are stored as 0 or 1: any positive value gives 1, and zero
                                // or a negative value gives 0.
                                int j = (nOption > 0 ? 1 : 0);
                                this.nEnProfilo = (byte) j;
                            }
                            break;

                        case "#size_expression":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                int j = (nOption > 0 ? 1 : 0);
                                this.nEnExp = (byte) j;
                            }
                            break;

                        case "#zero_expression":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                int j = (nOption > 0 ? 1 : 0);
                                this.nEnExp0 = (byte) j;
                            }
                            break;

                        case "#param":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                int j = (nOption > 0 ? 1 : 0);
                                this.nEnParam = (byte) j;
                            }
                            break;

                        case "#none_ascii":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                int j = (nOption > 0 ? 1 : 0);
                                nNoneAscii = (byte) j;
                            }
                            break;

                        case "#add_item":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                // Negative counts and kinds become 0.
                                this.nItemAdd = (nOption > 0 ? nOption : 0);
                            }
                            break;

                        case "#kind_param":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                this.nKindPar = (nOption > 0 ? nOption : 0);
                            }
                            break;
                    }
                }
                ValidateField(bMinimal);

                return;
            }

            /// <summary>
            /// Flags are written as 1 for any nonzero byte, while nValMax, nItemAdd and nKindPar
            /// are written as numbers.
            /// </summary>
            public string WriteSettings()
            {
                string stringa;

                //-- N.B. Eventuali stringhe di commento (//comm) devono terminare con "|" !!
                stringa =
                    "#ValMax=" + this.nValMax.ToString() +
                    "|" + "#Size_Profilo=" + (this.nEnProfilo != 0 ? "1" : "0") +
                    "|" + "#Size_Expression=" + (this.nEnExp != 0 ? "1" : "0") +
                    "|" + "#Zero_Expression=" + (this.nEnExp0 != 0 ? "1" : "0") +
                    "|" + "#Param=" + (this.nEnParam != 0 ? "1" : "0") +
                    "|" + "#None_Ascii=" + (this.nNoneAscii != 0 ? "1" : "0") +
                    "|" + "#Add_Item=" + nItemAdd.ToString() +
                    "|" + "#Kind_Param=" + nKindPar.ToString()
                    ;

                return stringa;
            }

            /// <summary>
            /// bMinimal first clears the extra item count and the parameter flag. The switch on
            /// nField then fixes or clamps the values allowed for that field. Codes not listed keep
            /// their flags but have nValMax, nItemAdd and nKindPar set to 0.
            /// </summary>
            private void ValidateField(bool bMinimal)
            {
                if (bMinimal)
                {
                    nItemAdd = 0;
                    nEnParam = 0;
                }

                switch (nField)
                {
                    // nValMax collapses to 0 or 1 (5 gives 1), profile and expression are forced
                    // on, and every other option is turned off.
                    case 67:
                        nValMax = nValMax > 0 ? 1 : 0;
                        nEnProfilo = 1;
                        nEnExp = 1;
                        nEnExp0 = 0;
                        nEnParam = 0;
                        nNoneAscii = 0;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    // bMinimal forces nValMax to 0 before the collapse to 0 or 1. nEnParam keeps
                    // its read value unless bMinimal has already cleared it.
                    case 86:
                        if (bMinimal) nValMax = 0;
                        nValMax = nValMax > 0 ? 1 : 0;
                        nEnProfilo = 0;
                        nEnExp = 1;
                        nEnExp0 = 1;
                        nNoneAscii = 0;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    // nValMax collapses to 2 or 0 (5 gives 2, -1 gives 0), and the non-ASCII flag
                    // is forced on. Extra items collapse to 0 or 1, and nKindPar must lie in 0..6
                    // or it becomes 0. nEnExp is left as read.
                    case 69:
                        nValMax = nValMax > 0 ? 2 : 0;
                        nEnProfilo = 0;
                        nEnExp0 = 0;
                        nEnParam = 0;
                        nNoneAscii = 1;
                        nItemAdd = nItemAdd > 0 ? 1 : 0;
                        if (nKindPar < 0 || nKindPar > 6)
                        {
                            nKindPar = 0;
                        }
                        break;
                    // Clamps nValMax into 0..CadPezzo.MaxFieldL, so -5 gives 0. The next three
                    // cases follow the same pattern with their own CadPezzo limit, but 77 and 79
                    // leave nEnProfilo as read.
                    case 76:
                        if (nValMax < 0) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldL) nValMax = CadPezzo.MaxFieldL;
                        nEnProfilo = 0;
                        nEnExp = 1;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    case 66:
                        if (nValMax < 0) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldB) nValMax = CadPezzo.MaxFieldB;
                        nEnProfilo = 0;
                        nEnExp = 1;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    case 77:
                        if (nValMax < 0) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldM) nValMax = CadPezzo.MaxFieldM;
                        nEnExp = 1;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    case 79:
                        if (nValMax < 0) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldO) nValMax = CadPezzo.MaxFieldO;
                        nEnExp = 1;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    // bMinimal or a negative value gives 0, otherwise nValMax is capped at
                    // CadPezzo.MaxFieldH. nEnExp and nKindPar keep their read values here and in
                    // the two cases below.
                    case 72:
                        if (nValMax < 0 | bMinimal) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldH) nValMax = CadPezzo.MaxFieldH;
                        nEnProfilo = 0;
                        nItemAdd = 0;
                        break;
                    case 74:
                        if (nValMax < 0 | bMinimal) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldJ) nValMax = CadPezzo.MaxFieldJ;
                        nEnProfilo = 0;
                        nItemAdd = 0;
                        break;
                    // Unlike 72 and 74, bMinimal does not zero nValMax here.
                    case 75:
                        if (nValMax < 0) nValMax = 0;
                        else if (nValMax > CadPezzo.MaxFieldK) nValMax = CadPezzo.MaxFieldK;
                        nEnProfilo = 0;
                        nItemAdd = 0;
                        break;
                    // Same as 86, except that profile is forced on and the parameter flag off.
                    case 78:
                        if (bMinimal) nValMax = 0;
                        nValMax = nValMax > 0 ? 1 : 0;
                        nEnProfilo = 1;
                        nEnExp = 1;
                        nEnExp0 = 1;
                        nEnParam = 0;
                        nNoneAscii = 0;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    // nValMax collapses to 0 or 1, and both expression flags and the parameter
                    // flag are turned off. nEnProfilo and nNoneAscii keep their read values.
                    case 83:
                        if (bMinimal) nValMax = 0;
                        nValMax = nValMax > 0 ? 1 : 0;
                        nEnExp = 0;
                        nEnExp0 = 0;
                        nEnParam = 0;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                    default:
                        nValMax = 0;
                        nItemAdd = 0;
                        nKindPar = 0;
                        break;
                }
            }
        }

        //-- Preferenze per Call CadPiece Edit ------
        public struct FIELD_EDIT
        {
            public Boolean mEditList;
            public Boolean mDrawColor;
            public Byte mAuxField;

            /// <summary>
            /// The aux value starts at 0.
            /// </summary>
            public FIELD_EDIT(Boolean EditList, Boolean DrawColor)
            {
                this.mEditList = EditList;
                this.mDrawColor = DrawColor;
                this.mAuxField = 0;
            }

            /// <summary>
            /// Parses entries the same way as the other ReadSettings methods; an absent key leaves
            /// its field unchanged.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                int nOption;

                if (strRead == string.Empty) return;

                var split = strRead.Split(new char[] { '|' }, 10);

                foreach (var optlin in split)
                {
                    var linoption = optlin.Trim();
                    if (linoption == String.Empty) continue;
                    if (linoption.IndexOf('#') != 0) continue;

                    var posEque = linoption.IndexOf('=');
                    if (posEque <= 0) continue;

                    var nome = linoption.Substring(0, posEque);
                    if (nome == String.Empty) continue;

                    var valore = linoption.Substring(++posEque).Trim();
                    if (valore == String.Empty) continue;

                    nome = nome.ToLowerInvariant();
                    switch (nome)
                    {
                        case "#editlist":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                int n;

                                // Any nonzero number, negative ones included, turns the option on,
                                // whereas the other structs accept only positive values; "-1"
                                // gives true.
                                n = nOption == 0 ? 0 : 1;
                                this.mEditList = n != 0;
                            }
                            break;

                        case "#drawcolor":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                int n;

                                n = nOption == 0 ? 0 : 1;
                                this.mDrawColor = n != 0;
                            }
                            break;

                        case "#auxfield":
                            if (Int32.TryParse(valore, out nOption))
                            {
                                // Zero or a negative value stores 0.
                                this.mAuxField = (nOption > 0 ? (byte) nOption : (byte) 0);
                            }
                            break;
                    }
                }
                return;
            }

            /// <summary>
            /// Writes the two options as 1 or 0 and the aux value as a number, in the key order
            /// ReadSettings matches.
            /// </summary>
            public string WriteSettings()
            {
                string stringa;

                //-- N.B. Eventuali stringhe di commento (//comm) devono terminare con "|" !!
                stringa =
                    "#EditList=" + (this.mEditList ? "1" : "0") +
                    "|" + "#DrawColor=" + (this.mDrawColor ? "1" : "0") +
                    "|" + "#AuxField=" + this.mAuxField.ToString()
                    ;

                return stringa;
            }
        }

        //-- CCP Colors/Layers CadPiece/CadPieceTL
        public struct FIELD_DRAW
        {
            //-<-- CadDwgColor -->-
            public string stName;

            /// <summary>
            /// Kept in memory as a Color and stored in text as an OLE color integer.
            /// </summary>
            public Color mColor;

            public Byte mHide;
            public Byte mLock;
            public Byte mExclude;

            /// <summary>
            /// Sets the color from the argument and clears the name and all three flags.
            /// </summary>
            public void Initialize(Color colore)
            {
                this.mColor = colore;
                this.stName = String.Empty;
                this.mHide = 0;
                this.mLock = 0;
                this.mExclude = 0;
            }

            public void ReadSettings(string strRead)
            {
                int intval;

                if (strRead == string.Empty) return;

                var split = strRead.Split(new char[] { '|' }, 10);

                foreach (var optlin in split)
                {
                    var linoption = optlin.Trim();
                    if (linoption == String.Empty) continue;
                    if (linoption.IndexOf('#') != 0) continue;

                    var posEque = linoption.IndexOf('=');
                    if (posEque <= 0) continue;

                    var nome = linoption.Substring(0, posEque);
                    if (nome == String.Empty) continue;

                    var valore = linoption.Substring(++posEque).Trim();
                    if (valore == String.Empty) continue;

                    nome = nome.ToLowerInvariant();
                    switch (nome)
                    {
                        // The name is taken as trimmed text. An empty value is skipped, so the
                        // earlier name stays. Text after a '|' is split off as another entry, so a
                        // name cannot carry a pipe through a write and read.
                        case "#name":
                            this.stName = valore;
                            break;

                        case "#color":
                            if (Int32.TryParse(valore, out intval))
                            {
                                // ColorTranslator.FromOle turns the integer written by
                                // WriteSettings back into a Color; non-numeric text leaves the
                                // color unchanged.
                                this.mColor = ColorTranslator.FromOle((int) intval);
                            }
                            break;

                        case "#hide":
                            if (Int32.TryParse(valore, out intval))
                            {
                                int n;

                                // Any positive value gives 1, and zero or a negative value gives
                                // 0; the same holds for lock and exclude below.
                                n = intval > 0 ? 1 : 0;
                                this.mHide = (byte) n;
                            }
                            break;

                        case "#lock":
                            if (Int32.TryParse(valore, out intval))
                            {
                                int n;

                                n = (intval > 0 ? 1 : 0);
                                this.mLock = (byte) n;
                            }
                            break;

                        case "#exclude":
                            if (Int32.TryParse(valore, out intval))
                            {
                                int n;

                                n = intval > 0 ? 1 : 0;
                                this.mExclude = (byte) n;
                            }
                            break;
                    }
                }
                return;
            }

            /// <summary>
            /// Writes the name as it is, the color through ColorTranslator.ToOle, and the three
            /// flags as their byte values, under the keys ReadSettings reads.
            /// </summary>
            public string WriteSettings()
            {
                string stringa;

                //-- N.B. Eventuali stringhe di commento (//comm) devono terminare con "|" !!
                stringa =
                    "#Name=" + this.stName +
                    "|" + "#Color=" + (ColorTranslator.ToOle(this.mColor)).ToString() +
                    "|" + "#Hide=" + this.mHide.ToString() +
                    "|" + "#Lock=" + this.mLock.ToString() +
                    "|" + "#Exclude=" + mExclude.ToString();
                return stringa;
            }
        }

        //-- CCP Colors/RedLayers CadPiece/CadPieceTL
        public partial struct FIELD_DRAW_RED
        {
            public Byte mHide;
            public Byte mLock;
            public Byte mExclude;

            /// <summary>
            /// Clears all three flags to 0.
            /// </summary>
            public void Initialize()
            {
                mHide = 0;
                mLock = 0;
                mExclude = 0;
            }
        }
    }
}
