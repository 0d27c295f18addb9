/*
 * Declares CommonSet's short-backed enums for task context, login mode, drawing colours, geometry
 * faces, customization setting kinds and snap kinds, plus the methods of the SET_CSVNEST struct
 * and the SETCUST_SECTION record. ReadSettings turns a pipe-separated string of "#key=value" items
 * into typed fields. It first resets the fields through Initialize, then clamps each parsed number
 * to its allowed range. It also records every recognized key in _stAllFind. WriteSettings reads
 * only that record to decide which fields to emit, so it yields nothing until ReadSettings, or
 * other code writing _stAllFind, has recorded at least one key.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;

namespace RalneVo.TaltaNo
{
    internal static partial class CommonSet
    {
        /// <summary>
        /// TASK_NONE is the zero value, so a default-initialized TASK_CONTEXT field starts as no
        /// task.
        /// </summary>
        internal enum TASK_CONTEXT : short { TASK_NONE, TASK_IMPORT, TASK_EXPORT, TASK_OPTIMIZE};

        internal enum LOGIN_MODE : short
        {
            LOGIN_PRINEFEN, LOGIN_LANLERIO_WR, LOGIN_LANLERIO, LOGIN_CAD_NEW
        };
        internal enum DRAW_COLORS : short
        {
            /// <summary>
            /// The members run from zero without gaps, so each colour can index an array of
            /// NUMBER_COLOR entries.
            /// </summary>
            COLOR_BACK, COLOR_SIDEON, COLOR_PANEL, COLOR_SELECT, COLOR_ATTUALE, COLOR_WORKCOM, COLOR_WORKNOFREE, COLOR_WORKNOK, COLOR_POINT,
            COLOR_SETUP, COLOR_ARCLINE, COLOR_ARIA, COLOR_EXTRASF, COLOR_CRF, COLOR_BUILD3D, COLOR_DRAW, COLOR_SIDEREF, COLOR_MARKER, COLOR_AREAFILL, COLOR_MODEL,
            /// <summary>
            /// NUMBER_COLOR is 20, the count of the colours declared before it, and works as an
            /// array size or loop bound rather than as a colour.
            /// </summary>
            NUMBER_COLOR
        };
        internal enum GEO_FACES : short
        {
            /// <summary>
            /// GEO_BASE is 0 and GEO_CUSTOM is 1.
            /// </summary>
            GEO_BASE,
            GEO_CUSTOM,
            // another version's names: the range of the setting, all faces to the custom ones
            ALL = GEO_BASE,
            CURRENT2 = GEO_CUSTOM,
        };

        /// <summary>tipo di oggetti personalizzazioni progetti.</summary>
        internal enum TIPO_CUSTSET : short
        {
            /// <summary>
            /// SETTIPO_NONE is 0, so a zeroed record reads as having no setting kind.
            /// </summary>
            SETTIPO_NONE, // uninitialized context.
            SETTIPO_HEADER, SETTIPO_DOUBLE, SETTIPO_INTEGER, SETTIPO_STRING, SETTIPO_LIST, SETTIPO_ORDLIST, SETTIPO_PAR,
            SETTIPO_DLGCOLOR, SETTIPO_FILEBROWSE, SETTIPO_PATHBROWSE
        };

        /// <summary>record tipo di oggetti per esportazione settings.</summary>
        public partial struct SET_CSVNEST
        {
            /// <summary>Assegna stringhe di default</summary>
            public void ReadSettings(string strRead, short unit = 0)
            {
                // Defaults are applied before the null or empty check, so an empty input still
                // leaves the struct in its default state.
                Initialize(unit); // set defaults
                if (string.IsNullOrEmpty(strRead))
                    return;

                double dwk = 0;
                // Splitting stops at 35 pieces, so from the 35th item onward the remaining text,
                // including any further '|' characters, stays in the last piece.
                string[] splitSett = strRead.Split(new char[] { '|' }, 35);
                foreach (string sLine in splitSett)
                {
                    string sKeyVal = sLine.Trim();
                    if (sKeyVal == string.Empty)
                        continue;
                    // Only items whose first non-blank character is '#' are parsed. For example,
                    // "cut=1" is skipped and "#cut=1" is read.
                    if (sKeyVal.IndexOf('#') != 0)
                        continue;

                    int pos = sKeyVal.IndexOf('=');
                    // A '=' at index 0 or no '=' at all means there is no key, so the item is
                    // dropped.
                    if (pos <= 0)
                        continue;
                    // account item
                    string stitem = sKeyVal.Substring(0, pos);
                    if (stitem == string.Empty)
                        continue;
                    // The pre-increment moves past the '=', so "#L= 600" yields the key "#L" and
                    // the value "600". The key itself is not trimmed, which means "#L =600" keeps
                    // a trailing space and matches no case below.
                    string stset = sKeyVal.Substring(++pos).Trim();
                    if (stset == string.Empty)
                        continue;
                    // Keys are matched case-insensitively by lowering them. The '#' stays part of
                    // the key, and so it also appears in _stAllFind.
                    stitem = stitem.ToLowerInvariant();
                    bool bFind = true;
                    // quick string compare
                    switch (stitem)
                    {
                        case "#cut":
                            // Any positive integer turns the flag on. Zero, negative or
                            // non-numeric text turns it off.
                            _bON = int.TryParse(stset, out pos) && pos > 0;
                            break;
                        case "#customer":
                            _label = stset.ToUpperInvariant();
                            break;
                        case "#descr":
                            _descr = stset;
                            break;
                        case "#edgeb":
                            _edgeB = stset;
                            break;
                        case "#edgel":
                            _edgeL = stset;
                            break;
                        case "#edger":
                            _edgeR = stset;
                            break;
                        case "#edget":
                            _edgeT = stset;
                            break;
                        case "#exlonge":
                            _bCut = int.TryParse(stset, out pos) && pos > 0;
                            break;
                        case "#fiber":
                            _fiber = stset;
                            break;
                        case "#grain":
                            // Only 1 and 2 are kept, so "3", "0" or "x" all give a grain of 0.
                            _grain = (short)(int.TryParse(stset, out pos) && pos > 0 && pos <= 2 ? pos : 0);
                            break;
                        case "#h":
                            // Sizes keep only positive values, and parsing uses the current
                            // culture's decimal separator. Unparsable or non-positive text gives
                            // 0.
                            _H = double.TryParse(stset, out dwk) && dwk > 0 ? dwk : 0;
                            break;
                        case "#l":
                            _L = double.TryParse(stset, out dwk) && dwk > 0 ? dwk : 0;
                            break;
                        case "#mirror":
                            // Mirror, rotate and unit are normalized to 0 or 1, so "5" stores 1.
                            _mirror = (short)(int.TryParse(stset, out pos) && pos > 0 ? 1 : 0);
                            break;
                        case "#order":
                            _order = (short)(int.TryParse(stset, out pos) && pos > 0 ? pos : 0);
                            break;
                        case "#piecen":
                            // The piece count falls back to 1, not 0, when the value is missing
                            // its positive integer form, for example "0" or "-2".
                            _N = (short)(int.TryParse(stset, out pos) && pos > 0 ? pos : 1);
                            break;
                        case "#refrow":
                            _refRow = stset;
                            break;
                        case "#refrow1":
                            // Each numbered reference row goes to a fixed slot of _refRowN, from
                            // index 0 for refrow1 to index 9 for refrow10.
                            _refRowN[0] = stset;
                            break;
                        case "#refrow2":
                            _refRowN[1] = stset;
                            break;
                        case "#refrow3":
                            _refRowN[2] = stset;
                            break;
                        case "#refrow4":
                            _refRowN[3] = stset;
                            break;
                        case "#refrow5":
                            _refRowN[4] = stset;
                            break;
                        case "#refrow6":
                            _refRowN[5] = stset;
                            break;
                        case "#refrow7":
                            _refRowN[6] = stset;
                            break;
                        case "#refrow8":
                            _refRowN[7] = stset;
                            break;
                        case "#refrow9":
                            _refRowN[8] = stset;
                            break;
                        case "#refrow10":
                            _refRowN[9] = stset;
                            break;
                        case "#rotate":
                            _rotate = (short)(int.TryParse(stset, out pos) && pos > 0 ? 1 : 0);
                            break;
                        case "#s":
                            _S = double.TryParse(stset, out dwk) && dwk > 0 ? dwk : 0;
                            break;
                        case "#unit":
                            _unit = (short)(int.TryParse(stset, out pos) && pos > 0 ? 1 : 0);
                            break;
                        case "#vars":
                            _arrVars = stset;
                            break;
                        default:
                            bFind = false;
                            break;
                   }
                   // If a key appears twice, the later value wins and the key is listed twice in
                   // _stAllFind. This does not change what WriteSettings emits.
                   if (bFind)
                        _stAllFind += stitem + "."; // add to found
                }
                // After parsing "#cut=1|#h=600", _stAllFind ends as "#cut.#h..", with each key
                // followed by a dot and an extra dot at the end. The dots let later searches such
                // as "#h." or "refrow1." match a whole key.
                if (!String.IsNullOrEmpty(_stAllFind))
                   _stAllFind += ".";
            }
            /// <summary>
            /// Scrive stringa di impostazioni in formato stringa export o search
            /// </summary>
            /// <returns>stringa di impostazioni</returns>
            public string WriteSettings()
            {
                // Returning empty here means nothing was recognized. This applies when
                // ReadSettings got an empty string or no known keys.
                if (string.IsNullOrEmpty(_stAllFind))
                    return string.Empty; // no found settings

                string sbAux = string.Empty;
                // Each field is written only if its key name appears somewhere in _stAllFind; the
                // sizes also when the CSV row reader (CommonSet.CsvNestRead) tagged them "LL", "HH", "SS".
                // Output order is fixed by these checks, not by the order of the input.
                if (_stAllFind.IndexOf("cut") >= 0)
                    sbAux += "|cut=" + (_bON ? "1" : "0");
                if (_stAllFind.IndexOf("customer") >= 0)
                    sbAux += "|customer=" + _label;
                if (_stAllFind.IndexOf("descr") >= 0)
                    sbAux += "|descr=" + _descr;
                if (_stAllFind.IndexOf("unit") >= 0)
                    sbAux += "|unit=" + _unit.ToString();
                // The trailing dot keeps the single-letter keys from matching inside longer ones.
                // The uppercase "LL" marker cannot come from ReadSettings, because it lowers every
                // key.
                if (_stAllFind.IndexOf("#l.") >= 0 || _stAllFind.IndexOf("LL") >= 0)
                    sbAux += "|L=" + _L.ToString("0.###");
                if (_stAllFind.IndexOf("#h.") >= 0 || _stAllFind.IndexOf("HH") >= 0)
                    sbAux += "|H=" + _H.ToString("0.###");
                if (_stAllFind.IndexOf("#s.") >= 0 || _stAllFind.IndexOf("SS") >= 0)
                    sbAux += "|S=" + _S.ToString("0.###");
                if (_stAllFind.IndexOf("vars") >= 0)
                    sbAux += "|vars=" + _arrVars;
                if (_stAllFind.IndexOf("grain") >= 0)
                    sbAux += "|grain=" + _grain.ToString();
                if (_stAllFind.IndexOf("fiber") >= 0)
                    sbAux += "|fiber=" + _fiber;
                // The written key names use mixed case such as "PieceN" and "EdgeT" and carry no
                // leading '#'. The output therefore follows a different item form from the "#key"
                // items ReadSettings accepts.
                if (_stAllFind.IndexOf("piecen") >= 0)
                    sbAux += "|PieceN=" + _N.ToString();
                if (_stAllFind.IndexOf("rotate") >= 0)
                    sbAux += "|rotate=" + _rotate.ToString();
                if (_stAllFind.IndexOf("mirror") >= 0)
                    sbAux += "|mirror=" + _mirror.ToString();
                if (_stAllFind.IndexOf("order") >= 0)
                    sbAux += "|order=" + _order.ToString();
                if (_stAllFind.IndexOf("exlonge") >= 0)
                    sbAux += "|exlonge=" + (_bCut ? "1" : "0");
                if (_stAllFind.IndexOf("refrow") >= 0)
                    sbAux += "|refrow=" + _refRow;
                if (_stAllFind.IndexOf("edget") >= 0)
                    sbAux += "|EdgeT=" + _edgeT;
                if (_stAllFind.IndexOf("edgeb") >= 0)
                    sbAux += "|EdgeB=" + _edgeB;
                if (_stAllFind.IndexOf("edgel") >= 0)
                    sbAux += "|EdgeL=" + _edgeL;
                if (_stAllFind.IndexOf("edger") >= 0)
                    sbAux += "|EdgeR=" + _edgeR;
                // The dot in the search keeps "refrow1." from matching "#refrow10.", so each
                // numbered row is emitted only when its own key was read.
                for (int ni = 1; ni <= 10; ni++)
                {
                    if (_stAllFind.IndexOf("refrow" + ni.ToString() + ".") >= 0)
                        sbAux += "|refrow" + ni.ToString() + "=" + _refRowN[ni-1];
                }
               // The result starts with '|', for example "|cut=1|H=600". It is empty when no check
               // matched.
               return sbAux;
            }
        };

        /// <summary>Tipo di snap</summary>
        internal enum TIPO_SNAP : short
        {
            /// <summary>
            /// SNAP_POINT is 0 and the values count up from there to SNAP_MODEL at 10, leaving
            /// SNAP_NONE at 11.
            /// </summary>
            SNAP_POINT = 0, SNAP_NEAR, SNAP_MIDDLE, SNAP_CENTER, SNAP_INTER, SNAP_PER, SNAP_TAN, SNAP_QUA, SNAP_CORNER, SNAP_MARKER, SNAP_MODEL,
            SNAP_NONE,
            // 035's names, by the snap letter each goes with (DevPrinefenName: P N M C I O T Q E F X)
            NO_SNAP = SNAP_POINT, EXTREMO_PUNTO = SNAP_NEAR, MIDPUNTO = SNAP_MIDDLE, PUNTO_DEL_CERCHIO = SNAP_CENTER,
            /// <summary>
            /// Each alias reuses a value from 0 to 10, so the aliases add names but no new snap
            /// values.
            /// </summary>
            INTERSEZIONE = SNAP_INTER, PUNTO_SULLA_MEDIA = SNAP_PER, TANGENTE = SNAP_TAN, PROIEZIONE = SNAP_QUA,
            PTO_QUADRANTE = SNAP_CORNER, PTO_FISSO = SNAP_MARKER, SNAP_LIBERO = SNAP_MODEL
        };

        /// <summary>Struttura di una sezione di personalizzazioni, contiene un elenco di settings</summary>    
        public struct SETCUST_SECTION
        {
            /// <summary>The file of the custom sections' protection entries, in the custom config directory.</summary>
            public const string DEF_CSTCONFIG = "CstConfig.ini";
            /// <summary>
            /// Index of the piece section that this customization section refers to.
            /// </summary>
            public CAD_PIECESECT mSection; // indice a sezione
            public byte mEnabled; // schiera attiva
            /// <summary>
            /// The byte fields serve as flags, and code reading them decides how values other than
            /// 0 and 1 count.
            /// </summary>
            public byte mStoreMx ; // keep file initialized
            public byte mEnError; // schiera in errore all'apertura file
            public byte mEnParam; // schiera necessita help aggiuntivo in CID_OPTIONS
            public string stHelpParam; // string value help
            public string mNameIni; // nome file da leggere
            public string mNameHook; // nome hook personalizzato
            public short msgIniPage; // message code to show in ini editor 
            public byte mIsTable; // ogni riga contiene valori da inviare in output
            /// <summary>
            /// Row count for a table section, which applies when mIsTable marks each row as output
            /// values.
            /// </summary>
            public short mRowsTable; // numerosità tabella
            public short mNumPage; // gestioneione sottosezioni
            public short mNumSettings; // numerosità schiera
            public bool bFoundFieldON; // sezione attiva, per derivati da altre sezioni puo essere attiva/disattiva 
            /// <summary>
            /// The settings of this section. mNumSettings holds a count beside it, but nothing here
            /// ties that count to the array's length.
            /// </summary>
            public SETCUST_SET[] mListSettings; // schiera settings

        };
    }
}
