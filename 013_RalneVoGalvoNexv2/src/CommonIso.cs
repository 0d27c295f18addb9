/*
 * Loads conversion options from one ini section, lets a command-line string override two of them,
 * and turns a semicolon-separated source program into a line-based output program through
 * ExportIso. ExportIso resets the piece fields and takes units, dimensions, variables and the
 * working face from the preamble records. It then writes head lines, one or more lines for each
 * body record, and tail lines, with lifts, feeds and speeds taken from the options or from tool
 * data read through CadTecno. The column readers all work on the shared arrLinea field, so they
 * only give meaningful results while ExportIso has a record split into it. A second group of
 * methods replaces message ids in form and control texts with strings from the CadListLng message
 * file opened in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using hsnLdkMtt9W3LiVovy;
using Bootstrap;

namespace RalneVo.GalvoNex.v2
{
    /// <summary>
    /// CommonIso handles common properties of GalvoNex program such as its operation, options,
    /// messages, etc.
    /// </summary>
    internal class CommonIso
    {
        #region Variables
        /// <summary>
        /// Instance of CadTecno
        /// </summary>
        private RalneVo.CadTecno.v2.CadTecno mCadTecno;
        /// <summary>
        /// Set once in the constructor from CadTecno.UpdatePar. Both LeggiUtensileInfo overloads
        /// check it first, so while it is false every tool lookup returns the caller's default
        /// value.
        /// </summary>
        private bool isValidTecno;
        /// <summary>
        /// Settings file
        /// </summary>
        internal CadIniFile IniSettings;
        /// <summary>
        /// The name of help file
        /// </summary>
        internal string szHelpFile;
        /// <summary>
        /// The name of help file to Tag card
        /// </summary>
        internal string szHelpFile_Tag;
        /// <summary>
        /// It is an Instance of CadLng
        /// </summary>
        internal CadListLng mCadLng;
        /// <summary>
        /// Id of resource file for messages
        /// </summary>
        internal int nIdMessApp;
        /// <summary>
        /// Language is RTL?
        /// </summary>
        internal bool mRealRTL;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal bool bZzero;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal bool bXYzero;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal bool gIJKmodo;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal bool bDrillInOut;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal int gDrill;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal bool bMillInOut;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal double qZetaSecure;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal double qZetaAir;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal string[] gHead;
        /// <summary>
        /// Sets options of conversion
        /// </summary>
        internal string[] gTail;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal CAD_PNT3D DimensionPoint;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal double[] varsO = new double[] {0, 0, 0, 0, 0, 0, 0, 0};
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal double[] varsV = new double[] {0, 0, 0, 0, 0, 0, 0, 0};
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int modeExe;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal CAD_PNT3D pntArea;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal short nUnit;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal short numDec = 3;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal short nUnitMM;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal short nUnitINCH;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal short CrfModeFlag;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal short ArcsInXz;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal string nFacesOn = StringTable.U43RJ2rilf(36);
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int nMac = 1;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int GroupNumber = 1;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int nSubGr;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int nTool;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int rotRPM;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal int rot;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal string[] arrLinea;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal CAD_FACE3D faceSide;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal CAD_FACE3D faceXYZ;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal bool faceDefault = true;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal bool faceDxSx;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal bool faceRotPlane;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal bool faceRotXY;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal bool faceRotXZ;
        /// <summary>
        /// Sets info of piece
        /// </summary>
        internal bool faceRotYZ;
        #endregion

        #region Enum
        /// <summary>
        /// The values are not contiguous. LeggiMessaggio(CONV_ERR) maps each one to a message id or
        /// to a string-table text. ERR_NONE maps to id 0, which makes that overload return an empty
        /// string.
        /// </summary>
        internal enum CONV_ERR
        {
            /// <summary>
            /// Conversion error: no errors
            /// </summary>
            ERR_NONE = 0,
            /// <summary>
            /// Conversion error: invalid or illegal license
            /// </summary>
            ERR_LICENSE = 60,
            /// <summary>
            /// Conversion error: memory error
            /// </summary>
            ERR_MEMORY = 4,
            /// <summary>
            /// Conversion error: source file has an invalid format
            /// </summary>
            ERR_PRGINVALID = 5,
            /// <summary>
            /// Conversion error: source file not found
            /// </summary>
            ERR_PRGNOTFOUND = 6,
            /// <summary>
            /// Conversion error: write permission denied
            /// </summary>
            ERR_PRGACCESS = 59,
            /// <summary>
            /// Conversion error: source file is empty
            /// </summary>
            ERR_PRGEMPTY = 41
        }

        /// <summary>
        /// Selects which face flag InfoFaceToIso consults. INFO_CRF and ROT_PLANE swap the values 1
        /// and 2, while the three axis members turn any positive value into 0 and anything else
        /// into 1.
        /// </summary>
        internal enum Face_change
        {
            /// <summary>
            /// Applied to the compensation mode curCRFmode; it swaps 1 and 2 only when faceDxSx is
            /// set.
            /// </summary>
            INFO_CRF,
            /// <summary>
            /// Applied to the plane number of a 2413 record; it swaps planes 1 and 2 only when
            /// faceRotPlane is set.
            /// </summary>
            ROT_PLANE,
            ROT_XY,
            ROT_XZ,
            ROT_YZ
        }
        #endregion

        #region Settings
        /// <summary>
        /// A static constructor runs before any instance field initializer. So
        /// StringTable.fgRRjcGSFF and EmbeddedAssemblyLoader.EnsureInitialized have already run
        /// when nFacesOn reads StringTable.U43RJ2rilf(36) for the first object.
        /// </summary>
        static CommonIso()
        {
            StringTable.fgRRjcGSFF();
            EmbeddedAssemblyLoader.EnsureInitialized();
        }

        /// <summary>
        /// The order of steps matters. IniSettings must exist before ReadSettings reads from it.
        /// The message file id and the RTL flag are ready before any ApplyMessagesToForm call.
        /// isValidTecno is fixed here for the object's whole life.
        /// </summary>
        internal CommonIso(string szPath, string szArgs = "", bool isSetting = false)
        {
            szHelpFile = "";
            szHelpFile_Tag = "";
            bXYzero = true;
            gDrill = 81;
            qZetaSecure = 10.0;
            qZetaAir = 2.0;

            // Created before ReadSettings, because ReadSettings skips every ini read when
            // IniSettings is null and then keeps only the defaults and the argument overrides.
            IniSettings = new CadIniFile(szPath, Encoding.Default, true);

            // Passing szArgs here lets the command-line values for entries 170 and 188 win over
            // the ini values for this object.
            ReadSettings(szArgs);

            // Only when isSetting is true are the two help file names looked up through CadIni.
            // Otherwise both stay empty strings.
            if (isSetting)
            {
                CadIni ini = new CadIni();
                if (ini != null)
                {
                    szHelpFile_Tag = ini.FindHelpFile(StringTable.U43RJ2rilf(52));
                    szHelpFile = ini.FindHelpFile(StringTable.U43RJ2rilf(68));
                }
            }

            mCadLng = new CadListLng();
            // Starts at 0 so that, if no message file is opened, every LeggiMessaggio overload
            // skips GetMessage and returns the text or default it was given.
            nIdMessApp = 0;
            if (mCadLng != null)
            {
                // The id returned by OpenDll is what every message lookup passes to GetMessage. A
                // value of 0 or less makes those lookups fall back to the original text.
                nIdMessApp = mCadLng.OpenDll(StringTable.U43RJ2rilf(88));
                System.Globalization.CultureInfo culInfo = null;
                // mRealRTL is only ever set to true here, and only when the language maps to a
                // culture whose TextInfo reports right-to-left. Otherwise it keeps its default of
                // false.
                if (CadIni.MatchLangWin(mCadLng.GetLanguage(), ref culInfo))
                    if ((culInfo != null) && culInfo.TextInfo.IsRightToLeft)
                        mRealRTL = true;
            }

            mCadTecno = new RalneVo.CadTecno.v2.CadTecno();
            if (mCadTecno != null)
                mCadTecno.NameCommand(StringTable.U43RJ2rilf(104), string.Empty);

            // The UpdatePar result decides whether any tool data is read later. If it is false,
            // the tool lookups for feed, speed, lift and rotation in ExportIso all fall back to
            // their defaults.
            isValidTecno = (mCadTecno != null ? mCadTecno.UpdatePar() : false);
        }

        /// <summary>
        /// Reads current program options
        /// </summary>
        internal void ReadSettings(string szArgs = "")
        {
            // bArgIJK and bArgDrill record which options came from szArgs, so that the ini reads
            // further down do not overwrite them.
            int i = 0;
            bool bArgIJK = false;
            bool bArgDrill = false;

            // Every option is reset first, so each call starts from the same baseline. Repeated
            // calls with a different szArgs, or after the ini has changed, do not carry values
            // over.
            bZzero = false;
            bXYzero = true;
            gIJKmodo = false;
            bDrillInOut = false;
            gDrill = 81;
            bMillInOut = false;
            qZetaSecure = 10.0;
            qZetaAir = 2.0;
            // Head and tail always hold five entries. Empty entries are skipped both when writing
            // the ini and when writing the output file.
            gHead = new string[5];
            gTail = new string[5];
            for (i = 0; i < 5; i++)
            { 
                gHead[i] = ""; 
                gTail[i] = ""; 
            }
            // This default for the first head line stays in place when the ini has no key for it.
            gHead[0] = StringTable.U43RJ2rilf(128);

            // The override step runs before the ini reads, so its flags are already set when those
            // reads decide whether to skip the two overridable keys.
            if (!string.IsNullOrEmpty(szArgs))
            {
                #region Override Options
                // The argument string is lowercased and split on spaces, with empty entries
                // dropped. Repeated spaces are harmless, and keys are compared in lowercase
                // whatever case was typed.
                string[] szargs = szArgs.ToLowerInvariant().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if ((szargs != null) && (szargs.GetLength(0) > 0))
                {
                    foreach (string szKey in szargs)
                    {
                        // The key is taken from index 1 up to the '=', so exactly the first
                        // character of the token is dropped. For a six-character token whose '='
                        // is at index 4, nEq is 4, the key is characters 1 to 3 and the value is
                        // character 5.
                        if (szKey.StartsWith(StringTable.U43RJ2rilf(164)))
                        {
                            int nEq = szKey.IndexOf('=');
                            i = nEq;
                            // nEq of at least 2 guarantees at least one key character, and the
                            // length test guarantees at least one character after the '='. Tokens
                            // failing either test are ignored.
                            if ((nEq >= 2) && (szKey.Length > (i + 1)))
                            {
                                string stKey = szKey.Substring(1, i - 1);
                                string stOp = szKey.Substring(i + 1).Trim();
                                if (!string.IsNullOrEmpty(stOp))
                                {
                                    if (string.Compare(stKey, StringTable.U43RJ2rilf(170)) == 0)
                                    {
                                        // TryParse sets i to 0 when the value is not an integer,
                                        // so a bad value turns the option off. Any positive number
                                        // turns it on.
                                        Int32.TryParse(stOp, out i);
                                        gIJKmodo = (i > 0 ? true : false);
                                        bArgIJK = true;
                                    }
                                    else if (string.Compare(stKey, StringTable.U43RJ2rilf(188)) == 0)
                                    {
                                        // A value that does not parse leaves gDrill at 0, which
                                        // the range check below turns into 81. bArgDrill is set
                                        // either way, so the ini value is ignored even after that
                                        // fallback.
                                        Int32.TryParse(stOp, out gDrill);
                                        bArgDrill = true;
                                        // A command-line cycle code outside 82 to 89 falls back to
                                        // 81. The ini value below, used when no command-line code
                                        // is given, accepts 81 to 89.
                                        if ((gDrill <= 81) || (gDrill >= 90))
                                            gDrill = 81;
                                    }
                                }
                            }
                        }
                    }
                }
                #endregion
            }

            // Each read passes the current value as its default, so a missing key keeps the
            // baseline or argument value. Every key sits in the section named by string-table
            // entry 68.
            if (IniSettings != null)
            {
                // Options
                bZzero = IniSettings.IniReadValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(210), bZzero);
                bXYzero = IniSettings.IniReadValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(230), bXYzero);
                if (!bArgIJK)
                    gIJKmodo = IniSettings.IniReadValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(170), gIJKmodo);
                bDrillInOut = IniSettings.IniReadValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(248), bDrillInOut);
                if (!bArgDrill)
                {
                    i = (int)IniSettings.IniReadValueLong(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(188), (long)gDrill);
                    gDrill = (i < 81) || (i >= 90) ? 81 : i;
                }
                bMillInOut = IniSettings.IniReadValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(280), bMillInOut);
                // The value read is truncated to a whole number before use. An ini value of 12.7
                // becomes 12.0, and -3.9 becomes -3.0, which the clamp below then raises to the
                // minimum.
                qZetaSecure = (double)((int)IniSettings.IniReadValueDouble(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(300), qZetaSecure));
                qZetaAir = (double)((int)IniSettings.IniReadValueDouble(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(320), qZetaAir));
                // Head and Tail
                for (i = 0; i < 5; i++)
                    gHead[i] = IniSettings.IniReadValueString(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(340) + (i > 0 ? i.ToString() : ""), gHead[i]);
                // Index 0 uses the bare key and indexes 1 to 4 append the digit. Five head keys
                // and five tail keys are read this way, each defaulting to the entry already in
                // the array.
                for (i = 0; i < 5; i++)
                    gTail[i] = IniSettings.IniReadValueString(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(360) + (i > 0 ? i.ToString() : ""), gTail[i]);
            }

            // The clamps keep qZetaAir between 2 and 500 and qZetaSecure between 10 and 1000,
            // whether the values came from the ini or from the defaults.
            if (qZetaAir <= 2.0) { qZetaAir = 2.0; }
            else if (qZetaAir >= 500.0) { qZetaAir = 500.0; }
            if (qZetaSecure <= 10.0) { qZetaSecure = 10.0; }
            else if (qZetaSecure > 1000.0) { qZetaSecure = 1000.0; }
            // The safe height must end up above the air height. For example, with qZetaAir 30 and
            // qZetaSecure 20, the secure value passes its own clamp and is then raised to 40.
            if (qZetaSecure <= qZetaAir) { qZetaSecure = qZetaAir + 10.0; }
        }

        /// <summary>
        /// Write the current settings.
        /// </summary>
        internal void WriteSettings(bool bUpdateXml)
        {
            // Without an ini object nothing is written, and the bUpdateXml request is ignored as
            // well.
            if (IniSettings == null) return;
            // The whole section is removed before writing, so keys that are not written again do
            // not survive from an earlier save.
            IniSettings.IniRemoveOneSection(StringTable.U43RJ2rilf(68));

            IniSettings.IniWriteValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(210), bZzero);
            IniSettings.IniWriteValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(230), bXYzero);
            IniSettings.IniWriteValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(170), gIJKmodo);
            IniSettings.IniWriteValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(248), bDrillInOut);
            IniSettings.IniWriteValueLong(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(188), (long)gDrill);
            IniSettings.IniWriteValueBool(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(280), bMillInOut);
            IniSettings.IniWriteValueDouble(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(300), qZetaSecure);
            IniSettings.IniWriteValueDouble(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(320), qZetaAir);
            
            int i = 0;
            int j = 0;
            // All ten head and tail keys are first written empty. Slots left unused after the
            // compaction below then read back as empty instead of keeping older text.
            for (i = 0; i < 5; i++)
            {
                IniSettings.IniWriteValueString(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(340) + (i > 0 ? i.ToString() : ""), "");
                IniSettings.IniWriteValueString(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(360) + (i > 0 ? i.ToString() : ""), "");
            }
            i = 0;
            j = 0;
            // Non-empty entries are written to consecutive keys, closing any gaps. A head of {a,
            // "", b, "", ""} is saved under the bare key and the key with suffix 1, and
            // ReadSettings reads them back at positions 0 and 1.
            for (j = 0; j < 5; j++)
            {
                if (!string.IsNullOrEmpty(gHead[j]))
                {
                    IniSettings.IniWriteValueString(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(340) + (i > 0 ? i.ToString() : ""), gHead[j]);
                    i++;
                }
            }
            i = 0;
            j = 0;
            for (j = 0; j < 5; j++)
            {
                if (!string.IsNullOrEmpty(gTail[j]))
                {
                    IniSettings.IniWriteValueString(StringTable.U43RJ2rilf(68), StringTable.U43RJ2rilf(360) + (i > 0 ? i.ToString() : ""), gTail[j]);
                    i++;
                }
            }

            // Only when asked does the ini object also run its XML update after the values are
            // written.
            if (bUpdateXml)
                IniSettings.IniXmlUpdate();
        }
        #endregion

        #region Routines
        #region Piece routine
        /// <summary>
        /// Called at the start of each ExportIso, so a second conversion does not inherit units,
        /// dimensions, variables or face state from the previous file. faceXYZ stays in its reset
        /// form and is the reference that faceSide is compared against.
        /// </summary>
        private void InitInfoPiece()
        {
            int i = 0;
            DimensionPoint = new CAD_PNT3D(0.0, 0.0, 0.0);
            for (i = 0; i < 8; i++)
                varsO[i] = 0.0;
            for (i = 0; i < 8; i++)
                varsV[i] = 0.0;
            modeExe = 0;
            pntArea = new CAD_PNT3D(0.0, 0.0, 0.0);
            nUnit = 0;
            numDec = 3;
            nUnitMM = 0;
            nUnitINCH = 0;
            CrfModeFlag = 0;
            ArcsInXz = 0;
            nFacesOn = StringTable.U43RJ2rilf(36);
            nMac = 1;
            GroupNumber = 1;
            nSubGr = 0;
            nTool = 0;
            arrLinea = null;
            faceSide = new CAD_FACE3D();
            faceSide.FaceReset();
            faceXYZ = new CAD_FACE3D();
            faceXYZ.FaceReset();
            faceDefault = true;
            faceDxSx = false;
            faceRotPlane = false;
            faceRotXY = false;
            faceRotXZ = false;
            faceRotYZ = false;
        }
        #endregion

        #region Export
        /// <summary>
        /// Convert file
        /// </summary>
        /// <param name="szPathFileCst">File source</param>
        /// <param name="szPathFileOut">File destination</param>
        /// <param name="szError">Error result</param>
        internal long ExportIso(string szPathFileCst, string szPathFileOut, ref string szError)
        {
            // Returns 0 only when a 32000 record is reached after both a 2501 and a 2502 record.
            // Every other ending, including end of input without such a record and any exception,
            // returns -1 and deletes the output file. szError is filled only by a caught
            // exception.
            szError = "";
            StreamWriter mStream = null;
            try
            {
                // File.CreateText creates or overwrites the output. The two fixed lines from
                // entries 380 and 388 are written before any input is read.
                mStream = File.CreateText(szPathFileOut);
                mStream.WriteLine(StringTable.U43RJ2rilf(380));
                mStream.WriteLine(StringTable.U43RJ2rilf(388));
            }
            catch
            {
                // When the output cannot be created or written, any stream is closed, the partial
                // file is deleted and -1 is returned with szError still empty.
                if (mStream != null)
                    mStream.Close();
                CadUtily.EliminaFile(szPathFileOut);
                return -1;
            }

            long mResult = -1;

            string mLine = "";

            int i = 0;
            int j = 0;

            // Tolerance for every "has this value changed" test. It is replaced when the 2501
            // record sets inch units, becoming 0.001 / 25.4, about 0.0000394.
            double dqMM = 0.001;
            int curCRF = 0;
            bool isPGM = false;
            bool isSTD = false;
            bool isBody = false;
            bool drillOn = false;
            double curX = 0.0;
            double curY = 0.0;
            double curZ = 0.0;
            double deltaX = 0.0;
            double deltaY = 0.0;
            double deltaZ = 0.0;
            double radiusI = 0.0;
            double radiusJ = 0.0;
            double radiusK = 0.0;
            int curFace = 0;
            int curCRFmode = 0;
            int curCRFright = 0;
            int lastTool = 0;
            int curInOut = 0;
            short curSubType = 0;
            int codeNext = 0;
            int curTool = 0;
            bool inOut = false;
            bool curToolON = false;
            int curMill = 0;
            // -1 matches no record kind, so the first point or path record always takes the full
            // approach branch guarded by curInOut != curRot.
            int curRot = -1;
            double curZsicure = 0.0;
            double curZgo = 0.0;
            double curZreturn = 0.0;

            double curFeed = 0.0;
            double curFeedG08 = 0.0;
            double lastDeltaZ = 0.0;

            int r1 = 0;
            int r2 = 0;
            string sTool = "";
            bool curMulti = false;

            // InitInfoPiece zeroes DimensionPoint before ZetaToIso is used, so this first safe
            // height is just qZetaSecure, with or without bZzero.
            InitInfoPiece();
            curZsicure = curZreturn = ZetaToIso(qZetaSecure);

            // The huge negative start value differs from any real height by more than dqMM, so the
            // first Z comparison always writes a Z line.
            double currentG0Z = -1000000000000.0;

            #region Fase di lettura riga file input
            try
            {
                using (StreamReader mStreamReader = new StreamReader(szPathFileCst))
                {
                    while ((mLine = mStreamReader.ReadLine()) != null)
                    {
                        // Empty lines and lines starting with entries 434 or 444 are dropped
                        // before trimming, so a leading space keeps such a line from matching
                        // those prefixes.
                        if ((!string.IsNullOrEmpty(mLine)) && (!mLine.StartsWith(StringTable.U43RJ2rilf(434))) && (!mLine.StartsWith(StringTable.U43RJ2rilf(444))))
                        {
                            mLine = mLine.Trim();
                            if ((mLine.StartsWith(StringTable.U43RJ2rilf(454))) && (!isPGM))
                                continue;

                            // Only lines starting with none of entries 454, 460 and 164 become
                            // records. The others are passed over without changing any state.
                            if ((!mLine.StartsWith(StringTable.U43RJ2rilf(454))) &&
                                (!mLine.StartsWith(StringTable.U43RJ2rilf(460))) &&
                                (!mLine.StartsWith(StringTable.U43RJ2rilf(164))))
                            {
                                // The record is stored in arrLinea, which every CastToInt,
                                // CastToDbl, LeggiColonna and IsNumeric call reads using 1-based
                                // column numbers, until the next record replaces it.
                                arrLinea = mLine.Split(';');
                                if ((arrLinea == null) || (arrLinea.GetLength(0) < 1)) continue;

                                // Column 1 holds the record code. A missing column gives 0, which
                                // falls through to the check that stops reading unless both
                                // preamble records have been seen.
                                codeNext = CastToInt(1);
                                // Codes 2500 to 2550 are only accepted before the first body
                                // record. Once isBody is set, any of them sets codeNext to 32000
                                // and breaks, so mResult stays -1.
                                if ((codeNext >= 2500) && (codeNext <= 2550))
                                {
                                    if (isBody)
                                    {
                                        codeNext = 32000;
                                        break;
                                    }
                                    else if (codeNext == 2500)
                                    {
                                        // These two flags, from columns 39 and 40, only affect
                                        // FeedToIso, deciding whether feeds read from records are
                                        // multiplied.
                                        nUnitMM = (short)CastToInt(39);
                                        nUnitINCH = (short)CastToInt(40);
                                    }
                                    else if (codeNext == 2501)
                                    {
                                        if (isSTD)
                                        {
                                            codeNext = 32000;
                                            break;
                                        }
                                        isPGM = true;
                                        // nFacesOn becomes the column 36 integer written as text,
                                        // and later tests only ask whether it contains the digit
                                        // '1'. A value of 10 or 21 selects the same branch as 1.
                                        nFacesOn = ((Int64)CastToInt(36)).ToString();
                                        ArcsInXz = (short)CastToInt(38);
                                        nUnit = (short)CastToInt(29);
                                        CrfModeFlag = (short)CastToInt(30);
                                        // nUnit 0 gives 3 decimals and a tolerance of 0.001. Any
                                        // other value gives 4 decimals and 0.001 / 25.4.
                                        numDec = (short)(nUnit == 0 ? 3 : 4);
                                        dqMM = (nUnit == 0 ? 0.001 : 0.001 / 25.4);
                                        curX = CastToDbl(10);
                                        curY = CastToDbl(11);
                                        curZ = CastToDbl(12);
                                        DimensionPoint.PntSet(curX, curY, curZ);
                                        if (nUnit > 0)
                                        {
                                            // The clearances are converted into inch values here:
                                            // 10 becomes about 0.3937 and 2 about 0.0787. These
                                            // are the settings fields themselves, as loaded by
                                            // ReadSettings.
                                            qZetaSecure = qZetaSecure * (1 / 25.4);
                                            qZetaAir = qZetaAir * (1 / 25.4);
                                        }
                                        // The safe height is shifted by the piece Z dimension.
                                        // With qZetaSecure 10, a z of 4 gives 6, while a z of 20
                                        // gives 30 because 10 is not greater than 20.
                                        if (qZetaSecure > DimensionPoint.z)
                                            qZetaSecure = qZetaSecure - DimensionPoint.z;
                                        else
                                            qZetaSecure = qZetaSecure + DimensionPoint.z;

                                        // Mode, area point and the eight-value arrays from columns
                                        // 5, 7 to 9, 13 to 20 and 21 to 28 are only used to fill
                                        // head and tail placeholders in ComponiHeadTail.
                                        modeExe = CastToInt(5);
                                        curX = CastToDbl(7);
                                        curY = CastToDbl(8);
                                        curZ = CastToDbl(9);
                                        pntArea.PntSet(curX, curY, curZ);

                                        for (i = 0; i < 8; i++)
                                            varsO[i] = CastToDbl(13 + i);
                                        for (i = 0; i < 8; i++)
                                            varsV[i] = CastToDbl(21 + i);
                                    }
                                    else if (codeNext == 2502)
                                    {
                                        // A 2502 record before any 2501 record stops reading with
                                        // failure. After it, a later 2501 record also fails,
                                        // because isSTD is then set.
                                        if (!isPGM)
                                        {
                                            codeNext = 32000;
                                            break;
                                        }
                                        isSTD = true;
                                        curCRF = CastToInt(2);
                                        // Only faces 1 and 2 are accepted, and only face 1 when
                                        // nFacesOn contains '1'. A rejected record is skipped,
                                        // leaving faceSide and the face flags as they were.
                                        if (((curCRF != 1) && (curCRF != 2)) || ((nFacesOn.IndexOf('1') >= 0) && (curCRF != 1)))
                                            continue;

                                        // The face is built from three XY points in columns 10-11,
                                        // 13-14 and 16-17, each with Z set to 0.
                                        faceSide = new CAD_FACE3D(0,
                                            new CAD_PNT3D(CastToDbl(10), CastToDbl(11), 0.0),
                                            new CAD_PNT3D(CastToDbl(13), CastToDbl(14), 0.0),
                                            new CAD_PNT3D(CastToDbl(16), CastToDbl(17), 0.0));

                                        // If faceSide differs from the reset faceXYZ within dqMM,
                                        // faceDefault becomes false for the rest of this export.
                                        // XYToIso and InfoFaceToIso can then transform values,
                                        // provided bXYzero is set.
                                        if (!RalneVo.CadGeos.v2.CadFace.FaceEQFace(faceSide, faceXYZ, dqMM, false))
                                            faceDefault = false;
                                        WriteForInfoFaceToIso();
                                    }

                                    // Preamble records that did not abort go straight to the next
                                    // line. Only the abort cases reach the break.
                                    if (codeNext != 32000) continue;
                                    break;
                                }

                                else if (codeNext == 32000)
                                {
                                    // Code 32000 always ends reading. It yields success only when
                                    // both a 2501 and a 2502 record came before it.
                                    if ((!isPGM) || (!isSTD))
                                        break;
                                    mResult = 0;
                                    break;
                                }

                                else if ((!isPGM) || (!isSTD) || (codeNext == 32000))
                                    break;

                                if (!isBody)
                                {
                                    for (i = 0; i < 5; i++)
                                    {
                                        if (!string.IsNullOrEmpty(gHead[i]))
                                        {
                                            mLine = ComponiHeadTail(gHead[i]);
                                            if (!string.IsNullOrEmpty(mLine))
                                            {
                                                mStream.WriteLine(mLine);
                                            }
                                        }
                                    }
                                    mStream.WriteLine(StringTable.U43RJ2rilf(466));
                                    mStream.WriteLine(StringTable.U43RJ2rilf(476));
                                    mStream.WriteLine(StringTable.U43RJ2rilf(486));
                                    j = 0;
                                }
                                // From here on, any preamble code ends the conversion with
                                // failure.
                                isBody = true;

                                // Body records are filtered by column 2: with a '1' in nFacesOn,
                                // only 1 or 1001 are kept, otherwise only 2 or 1002. The 1000
                                // offset is then removed, so 1002 becomes 2.
                                curCRF = CastToInt(2);
                                if (nFacesOn.IndexOf('1') >= 0)
                                {
                                    if ((curCRF != 1) && (curCRF != 1001))
                                        continue;
                                }
                                else
                                {
                                    if ((curCRF != 2) && (curCRF != 1002))
                                        continue;
                                }
                                if (curCRF > 1000) curCRF = curCRF - 1000;

                                // Column 4 chooses the branch below. 0 and 1 start a new point or
                                // path, 2412 and 2413 records continue an open path, and 4 closes
                                // it without output.
                                curInOut = (short)CastToInt(4);
                                curSubType = (short)CastToInt(5);
                                curTool = CastToInt(9);

                                if (((curToolON) && (codeNext != 2412)) && (codeNext != 2413))
                                {
                                    if (bMillInOut)
                                    {
                                        radiusK = (curRot != curInOut ? curZsicure : curZgo);
                                        if (Math.Abs(currentG0Z - radiusK) > dqMM)
                                        {
                                            currentG0Z = radiusK;
                                            mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(currentG0Z));
                                        }
                                        inOut = true;
                                    }
                                    if (curCRFmode > 0) mStream.WriteLine(StringTable.U43RJ2rilf(486));
                                    curToolON = false;
                                    curMulti = false;
                                    r2 = nTool;
                                    lastDeltaZ = 0.0;
                                }

                                // Both kinds read their target from columns 26 to 28, with Z
                                // shifted by ZetaToIso and XY mapped by XYToIso, and reload the
                                // tool keys that LeggiUtensileInfo uses.
                                if ((curInOut == 0) || (curInOut == 1))
                                {
                                    mLine = "";
                                    curMill = -1;
                                    // From here codeNext no longer holds the record code. It holds
                                    // the drill cycle number for kind 0 and 0 for kind 1, and
                                    // those values feed the output lines.
                                    codeNext = (curInOut == 0 ? gDrill : 0);
                                    curToolON = (curInOut == 1);
                                    curMulti = false;
                                    curX = CastToDbl(26);
                                    curY = CastToDbl(27);
                                    curZ = ZetaToIso(CastToDbl(28));
                                    XYToIso(ref curX, ref curY);
                                    // Extra offsets from columns 29 and 30 are only read for kind
                                    // 1 when column 5 is positive. In every other case they stay 0
                                    // and are not written.
                                    drillOn = (curInOut == 1) && (CastToInt(5) > 0);
                                    deltaX = 0.0;
                                    deltaY = 0.0;
                                    if (drillOn)
                                    {
                                        deltaX = CastToDbl(29);
                                        deltaY = CastToDbl(30);
                                    }
                                    nMac = CastToInt(11);
                                    GroupNumber = CastToInt(12);
                                    nSubGr = CastToInt(13);
                                    nTool = CastToInt(14);
                                    // When column 14 gives no tool but column 13 is positive,
                                    // column 13 is used as the tool and the subgroup is cleared.
                                    // This changes the keys passed to every later tool lookup.
                                    if ((nTool <= 0) && (nSubGr > 0))
                                    {
                                        nTool = nSubGr;
                                        nSubGr = 0;
                                    }
                                    deltaZ = CastToDbl(16);
                                    // rot comes from tool info 1005, defaulting to 0. It later
                                    // chooses between entries 622 and 628 in the tool lines.
                                    LeggiUtensileInfo(1005, 0, ref rot);
                                    r1 = 0;
                                    sTool = "";

                                    // A non-numeric column 14 on a kind 0 record is read as a
                                    // comma list after entry 508 is removed. Each positive value
                                    // becomes nTool. For 3,5,7, r1 ends at 3, nTool at 7, and
                                    // sTool joins the values with 164, then 520.
                                    if ((curInOut == 0) && (nTool <= 0) && (!IsNumeric(14)))
                                    {
                                        string[] arrTool = LeggiColonna(14).Replace(StringTable.U43RJ2rilf(508), "").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                                        if ((arrTool != null) && (arrTool.GetLength(0) > 0))
                                        {
                                            foreach (string stt in arrTool)
                                                if (CadType.CastToInt(stt, 0) > 0)
                                                {
                                                    nTool = CadType.CastToInt(stt, 0);
                                                    if (r1 == 0)
                                                    {
                                                        sTool = StringTable.U43RJ2rilf(514);
                                                        LeggiUtensileInfo(1005, 0, ref rot);
                                                    }
                                                    else if (r1 == 1)
                                                        sTool += StringTable.U43RJ2rilf(164);
                                                    else
                                                        sTool += StringTable.U43RJ2rilf(520);
                                                    sTool += nTool.ToString();
                                                    r1++;
                                                }
                                        }
                                        // When no positive tool was found but deltaZ is beyond the
                                        // tolerance, the tool text becomes entry 526 followed by
                                        // that delta.
                                        if ((r1 == 0) && (Math.Abs(deltaZ) > dqMM))
                                        {
                                            sTool = StringTable.U43RJ2rilf(526) + FormattaQuota(deltaZ);
                                        }
                                    }
                                    else if (nTool > 0)
                                    {
                                        r1 = 1;
                                        sTool = StringTable.U43RJ2rilf(514) + nTool.ToString();
                                    }
                                    else if (Math.Abs(deltaZ) > dqMM)
                                    {
                                        sTool = StringTable.U43RJ2rilf(526) + FormattaQuota(deltaZ);
                                    }
                                    curZreturn = curZsicure;
                                    // The approach height comes from tool info 121, defaulting to
                                    // qZetaAir, and is raised to at least half of qZetaAir. With
                                    // qZetaAir 2, a tool value of 0.5 becomes 1.0 before
                                    // ZetaToIso.
                                    LeggiUtensileInfo(121, qZetaAir, ref curZgo);
                                    curZgo = ZetaToIso(curZgo < qZetaAir * 0.5 ? qZetaAir * 0.5 : curZgo);
                                    // The safe height is recomputed from qZetaSecure and then kept
                                    // at or above curZgo, so a lift to safe height never ends
                                    // below the approach height.
                                    curZsicure = ZetaToIso(qZetaSecure);
                                    curZsicure = Math.Max(curZsicure, curZgo);
                                    if (j == 0) curZreturn = curZsicure;
                                    // The feed from column 38 goes through FeedToIso. If its
                                    // integer part is 0 or less, tool info 2008 is used, already
                                    // scaled inside LeggiUtensileInfo.
                                    curFeed = FeedToIso(CastToDbl(38));
                                    if ((Int64)curFeed <= 0) { LeggiUtensileInfo(2008, 0.0, ref curFeed); }
                                    // The speed from column 39 is used when positive. Otherwise
                                    // tool info 2002 is read, with 0 as the default, and 0 leaves
                                    // the speed off the output lines.
                                    rotRPM = CastToInt(39);
                                    if (rotRPM <= 0) { LeggiUtensileInfo(2002, 0, ref rotRPM); }
                                    // Compensation is forced to 0 for kind 0, for negative values,
                                    // and for subtypes below 2 when CrfModeFlag is set. Values
                                    // above 2 become 2, and faceDxSx then swaps 1 and 2.
                                    curCRFmode = CastToInt(17);
                                    if ((curInOut == 0) || (curCRFmode < 0) || (((CrfModeFlag > 0) && (curSubType < 2))))
                                        curCRFmode = 0;
                                    else if (curCRFmode > 2)
                                        curCRFmode = 2;
                                    curCRFmode = InfoFaceToIso(Face_change.INFO_CRF, curCRFmode);
                                }

                                if (curInOut == 0)
                                {
                                    if (!bDrillInOut)
                                    {
                                        if (inOut)
                                        {
                                            if (Math.Abs(currentG0Z - curZreturn) > dqMM)
                                            {
                                                currentG0Z = curZreturn;
                                                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(currentG0Z));
                                            }
                                            mStream.WriteLine(StringTable.U43RJ2rilf(532));
                                            inOut = false;
                                        }
                                        mLine = StringTable.U43RJ2rilf(540) + codeNext.ToString() + StringTable.U43RJ2rilf(546) + FormattaQuota(curX) + StringTable.U43RJ2rilf(554) + FormattaQuota(curY) + StringTable.U43RJ2rilf(562) + FormattaQuota(curZ);
                                        if (!string.IsNullOrEmpty(sTool))
                                        {
                                            mLine += StringTable.U43RJ2rilf(570) + sTool;
                                        }
                                        if (curTool > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(576) + curTool.ToString();
                                        }
                                        if ((Int64)curFeed > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(584) + ((Int64)curFeed).ToString();
                                        }
                                        if (rotRPM > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(592) + rotRPM.ToString();
                                        }
                                        mStream.WriteLine(mLine);
                                        currentG0Z = curZ;
                                    }
                                    else
                                    {
                                        // An open sequence is closed when the tool set changes:
                                        // several tools, a different single tool, or no tool where
                                        // either delta is within tolerance or the two deltas
                                        // differ. Points with the same single tool share one
                                        // sequence.
                                        if ((inOut) && ((r1 > 1) || ((r1 == 1) && (nTool != r2)) ||
                                            ((r1 == 0) && ((Math.Abs(deltaZ) <= dqMM) || (Math.Abs(lastDeltaZ) <= dqMM) || (Math.Abs(lastDeltaZ - deltaZ) > dqMM)))))
                                        {
                                            if (Math.Abs(currentG0Z - curZreturn) > dqMM)
                                            {
                                                currentG0Z = curZreturn;
                                                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(currentG0Z));
                                            }
                                            mStream.WriteLine(StringTable.U43RJ2rilf(532));
                                            inOut = false;
                                        }

                                        i = 0;
                                        // Tool and speed lines are written only when a new
                                        // sequence starts with tool text. i records this so that
                                        // the next step performs a full approach.
                                        if ((!inOut) && (!string.IsNullOrEmpty(sTool)))
                                        {
                                            mStream.WriteLine(sTool + StringTable.U43RJ2rilf(600));
                                            mLine = (rotRPM > 0 ? StringTable.U43RJ2rilf(616) + rotRPM.ToString() + StringTable.U43RJ2rilf(576) : StringTable.U43RJ2rilf(610));
                                            // Tool numbers 3 and 4 are written as the number
                                            // itself. Any other value writes entry 622 or 628,
                                            // depending on whether rot is nonzero.
                                            mLine += ((curTool != 3) && (curTool != 4)) ? (rot == 0 ? StringTable.U43RJ2rilf(628) : StringTable.U43RJ2rilf(622)) : curTool.ToString();
                                            mStream.WriteLine(mLine);
                                            i = 1;
                                        }

                                        // A change of record kind, or a tool just written, leads
                                        // to the full approach: safe height, XY, tool number, then
                                        // approach height when it differs. Otherwise only XY and,
                                        // if needed, the approach height are written.
                                        if ((curInOut != curRot) || (i > 0))
                                        {
                                            if (Math.Abs(currentG0Z - curZsicure) > dqMM)
                                                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(curZsicure));
                                            mStream.WriteLine(StringTable.U43RJ2rilf(634) + FormattaQuota(curX) + StringTable.U43RJ2rilf(554) + FormattaQuota(curY));
                                            if ((curTool > 0) && ((curTool != 3) && (curTool != 4)))
                                                mStream.WriteLine(StringTable.U43RJ2rilf(610) + curTool.ToString());
                                            if (Math.Abs(curZsicure - curZgo) > dqMM)
                                                mStream.WriteLine(StringTable.U43RJ2rilf(646) + FormattaQuota(curZgo));
                                        }
                                        else
                                        {
                                            mStream.WriteLine(StringTable.U43RJ2rilf(634) + FormattaQuota(curX) + StringTable.U43RJ2rilf(554) + FormattaQuota(curY));
                                            if ((curTool > 0) && ((curTool != 3) && (curTool != 4)))
                                                mStream.WriteLine(StringTable.U43RJ2rilf(610) + curTool.ToString());
                                            if (Math.Abs(currentG0Z - curZgo) > dqMM)
                                                mStream.WriteLine(StringTable.U43RJ2rilf(646) + FormattaQuota(curZgo));
                                        }
                                        // The move down to the target Z carries the feed, and it
                                        // is followed by a return to curZgo, which becomes the
                                        // tracked Z height.
                                        mLine = StringTable.U43RJ2rilf(652) + FormattaQuota(curZ);
                                        if ((Int64)curFeed > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(584) + ((Int64)curFeed).ToString();
                                        }
                                        mStream.WriteLine(mLine);
                                        mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(curZgo));
                                        currentG0Z = curZgo;
                                        // Several tools, or no tool with no depth offset, close
                                        // the sequence at once. Otherwise it stays open, and r2
                                        // and lastDeltaZ record what the next point is compared
                                        // against.
                                        if ((r1 > 1) || ((r1 == 0) && (Math.Abs(deltaZ) <= dqMM)))
                                        {
                                            mStream.WriteLine(StringTable.U43RJ2rilf(532));
                                            inOut = false;
                                        }
                                        else
                                        {
                                            inOut = true;
                                            r2 = nTool;
                                            lastDeltaZ = (nTool > 0 ? 0.0 : deltaZ);
                                        }
                                    }
                                }
                                else if (curInOut == 1)
                                {
                                    if (!bMillInOut)
                                    {
                                        if (inOut)
                                        {
                                            if (Math.Abs(currentG0Z - curZreturn) > dqMM)
                                            {
                                                currentG0Z = curZreturn;
                                                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(currentG0Z));
                                            }
                                            mStream.WriteLine(StringTable.U43RJ2rilf(532));
                                            inOut = false;
                                        }

                                        if (curCRFmode > 0) mStream.WriteLine(StringTable.U43RJ2rilf(664) + curCRFmode.ToString());
                                        mLine = StringTable.U43RJ2rilf(634) + FormattaQuota(curX) + StringTable.U43RJ2rilf(554) + FormattaQuota(curY) + StringTable.U43RJ2rilf(562) + FormattaQuota(curZ);
                                        if (drillOn)
                                            mLine += StringTable.U43RJ2rilf(672) + FormattaQuota(deltaX) + StringTable.U43RJ2rilf(680) + FormattaQuota(deltaY);
                                        if (!string.IsNullOrEmpty(sTool))
                                        {
                                            mLine += StringTable.U43RJ2rilf(570) + sTool;
                                        }
                                        if (curTool > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(576) + curTool.ToString();
                                        }
                                        if ((Int64)curFeed > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(584) + ((Int64)curFeed).ToString();
                                        }
                                        if (rotRPM > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(592) + rotRPM.ToString();
                                        }
                                        if ((curTool != 3) && (curTool != 4))
                                        {
                                            mLine += StringTable.U43RJ2rilf(576) + (rot == 0 ? StringTable.U43RJ2rilf(628) : StringTable.U43RJ2rilf(622));
                                        }
                                        mStream.WriteLine(mLine);
                                        currentG0Z = curZ;
                                    }
                                    else
                                    {
                                        // Here an open sequence survives only when exactly one
                                        // tool is given and it matches r2. Every other case lifts
                                        // and closes it first.
                                        if (((r1 != 1) || ((r1 == 1 && nTool != r2))) && inOut)
                                        {
                                            if (Math.Abs(currentG0Z - curZreturn) > dqMM)
                                            {
                                                currentG0Z = curZreturn;
                                                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(currentG0Z));
                                            }
                                            mStream.WriteLine(StringTable.U43RJ2rilf(532));
                                            inOut = false;
                                        }

                                        i = 0;
                                        if ((!inOut) && (!string.IsNullOrEmpty(sTool)))
                                        {
                                            if (!string.IsNullOrEmpty(sTool))
                                            {
                                                mStream.WriteLine(sTool + StringTable.U43RJ2rilf(600));
                                            }
                                            mLine = (rotRPM > 0 ? StringTable.U43RJ2rilf(616) + rotRPM.ToString() + StringTable.U43RJ2rilf(576) : StringTable.U43RJ2rilf(610));
                                            mLine += ((curTool != 3) && (curTool != 4)) ? (rot == 0 ? StringTable.U43RJ2rilf(628) : StringTable.U43RJ2rilf(622)) : curTool.ToString();
                                            mStream.WriteLine(mLine);
                                            i = 1;
                                        }

                                        // The compensation line comes before the approach moves,
                                        // so the mode is already set when the tool reaches the
                                        // start point.
                                        if (curCRFmode > 0) mStream.WriteLine(StringTable.U43RJ2rilf(664) + curCRFmode.ToString());
                                        if ((curInOut != curRot) || (i > 0))
                                        {
                                            if (Math.Abs(currentG0Z - curZsicure) > dqMM)
                                                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(curZsicure));
                                            mStream.WriteLine(StringTable.U43RJ2rilf(634) + FormattaQuota(curX) + StringTable.U43RJ2rilf(554) + FormattaQuota(curY) +
                                                (drillOn ? StringTable.U43RJ2rilf(672) + FormattaQuota(deltaX) + StringTable.U43RJ2rilf(680) + FormattaQuota(deltaY) : ""));
                                            if ((curTool > 0) && ((curTool != 3) && (curTool != 4)))
                                                mStream.WriteLine(StringTable.U43RJ2rilf(610) + curTool.ToString());
                                            // In the full approach, the approach height is only
                                            // written when it differs from the safe height and
                                            // lies above the target Z.
                                            if ((Math.Abs(curZsicure - curZgo) > dqMM) && (curZgo > curZ))
                                                mStream.WriteLine(StringTable.U43RJ2rilf(646) + FormattaQuota(curZgo));
                                        }
                                        else
                                        {
                                            mStream.WriteLine(StringTable.U43RJ2rilf(634) + FormattaQuota(curX) + StringTable.U43RJ2rilf(554) + FormattaQuota(curY) +
                                                (drillOn ? StringTable.U43RJ2rilf(672) + FormattaQuota(deltaX) + StringTable.U43RJ2rilf(680) + FormattaQuota(deltaY) : ""));
                                            if ((curTool > 0) && ((curTool != 3) && (curTool != 4)))
                                                mStream.WriteLine(StringTable.U43RJ2rilf(610) + curTool.ToString());
                                            if (Math.Abs(currentG0Z - curZgo) > dqMM)
                                                mStream.WriteLine(StringTable.U43RJ2rilf(646) + FormattaQuota(curZgo));
                                        }
                                        mLine = StringTable.U43RJ2rilf(652) + FormattaQuota(curZ);
                                        if ((Int64)curFeed > 0)
                                        {
                                            mLine += StringTable.U43RJ2rilf(584) + ((Int64)curFeed).ToString();
                                        }
                                        mStream.WriteLine(mLine);
                                        // lastTool lets the following 2412 and 2413 records repeat
                                        // the tool number only when it changes. The tracked Z
                                        // becomes the path start height.
                                        lastTool = curTool; currentG0Z = curZ;
                                    }
                                }
                                else if (((codeNext == 2412) || (codeNext == 2413)) && (curToolON))
                                {
                                    // Continuation records are only handled while a kind 1 path is
                                    // open. A 2412 record writes entry 688 and sets codeNext to 1.
                                    if (codeNext == 2412)
                                    {
                                        mLine = StringTable.U43RJ2rilf(688);
                                        codeNext = 1;
                                    }
                                    else
                                    {
                                        // Plane numbers outside 0 to 2 become 0. On plane 1 with
                                        // ArcsInXz 0, the direction in column 12 is inverted: 0
                                        // becomes 1 and anything else becomes 0.
                                        curFace = CastToInt(11);
                                        if ((curFace < 0) || (curFace > 2)) curFace = 0;
                                        curCRFright = CastToInt(12);
                                        if ((curFace == 1) && (ArcsInXz == 0)) curCRFright = (curCRFright != 0 ? 0 : 1);
                                        curCRFright = (curFace == 0) ? InfoFaceToIso(Face_change.ROT_XY, curCRFright) :
                                            (curFace == 1) ? InfoFaceToIso(Face_change.ROT_XZ, curCRFright) : InfoFaceToIso(Face_change.ROT_YZ, curCRFright);
                                        if (curFace > 0) curFace = InfoFaceToIso(Face_change.ROT_PLANE, curFace);
                                        // The direction selects code 2 or 3 after the face flips.
                                        // The plane itself may be swapped between 1 and 2 by
                                        // ROT_PLANE.
                                        codeNext = (curCRFright == 0 ? 2 : 3);
                                        mLine = StringTable.U43RJ2rilf(540) + codeNext.ToString();
                                        // The plane code is the plane plus 7. It is written on
                                        // every record for planes 1 and 2, but for plane 0 only on
                                        // the first record after curMill was reset to -1.
                                        if ((curMill != curFace) || (curFace > 0))
                                        {
                                            curMill = curFace;
                                            mLine += StringTable.U43RJ2rilf(696) + ((Int64)(curFace + 7)).ToString();
                                        }
                                        // The centre comes from columns 20 to 22 and only the two
                                        // components in the arc plane are written. Without
                                        // gIJKmodo they are relative: a centre X of 15 with curX
                                        // 10 gives 5.
                                        radiusI = CastToDbl(20);
                                        radiusJ = CastToDbl(21);
                                        radiusK = ZetaToIso(CastToDbl(22));
                                        XYToIso(ref radiusI, ref radiusJ);
                                        if (curFace != 2)
                                            mLine += StringTable.U43RJ2rilf(706) + FormattaQuota((gIJKmodo ? radiusI : radiusI - curX));
                                        if (curFace != 1)
                                            mLine += StringTable.U43RJ2rilf(714) + FormattaQuota((gIJKmodo ? radiusJ : radiusJ - curY));
                                        if (curFace != 0)
                                            mLine += StringTable.U43RJ2rilf(722) + FormattaQuota((gIJKmodo ? radiusK : radiusK - curZ));
                                    }
                                    // The end point comes from columns 26 to 28. Only axes that
                                    // moved by more than dqMM are written, and only those current
                                    // coordinates are updated.
                                    radiusI = CastToDbl(26);
                                    radiusJ = CastToDbl(27);
                                    radiusK = ZetaToIso(CastToDbl(28));
                                    XYToIso(ref radiusI, ref radiusJ);

                                    if (Math.Abs(radiusI - curX) > dqMM)
                                    {
                                        mLine += StringTable.U43RJ2rilf(546) + FormattaQuota(radiusI);
                                        curX = radiusI;
                                    }
                                    if (Math.Abs(radiusJ - curY) > dqMM)
                                    {
                                        mLine += StringTable.U43RJ2rilf(554) + FormattaQuota(radiusJ);
                                        curY = radiusJ;
                                    }
                                    if (Math.Abs(radiusK - curZ) > dqMM)
                                    {
                                        mLine += StringTable.U43RJ2rilf(562) + FormattaQuota(radiusK);
                                        curZ = radiusK;
                                    }
                                    currentG0Z = curZ;

                                    // The first move of a path always tries to write a feed,
                                    // taking tool info 2005 when column 38 gives none. Later moves
                                    // repeat it only when a positive integer feed differs from the
                                    // last one.
                                    curFeed = FeedToIso(CastToDbl(38));
                                    if (!curMulti)
                                    {
                                        curFeedG08 = curFeed;
                                        if ((Int64)curFeedG08 <= 0) LeggiUtensileInfo(2005, 0.0, ref curFeedG08);
                                        if ((Int64)curFeedG08 > 0)
                                            mLine += StringTable.U43RJ2rilf(584) + ((Int64)curFeedG08).ToString();
                                    }
                                    else if (((Int64)curFeed > 0) && ((Int64)curFeed != (Int64)curFeedG08))
                                    {
                                        curFeedG08 = curFeed;
                                        mLine += StringTable.U43RJ2rilf(584) + ((Int64)curFeedG08).ToString();
                                    }
                                    if ((curTool > 0) && (curTool != lastTool))
                                    {
                                        mLine += StringTable.U43RJ2rilf(576) + curTool.ToString();
                                        lastTool = curTool;
                                    }
                                    mStream.WriteLine(mLine);
                                    curMulti = true;
                                }
                                else if (curInOut == 4)
                                {
                                    // Kind 4 clears the path flags without writing anything. The
                                    // closing step at the next record is then skipped, including
                                    // its compensation cancel.
                                    curToolON = false;
                                    curMulti = false;
                                }

                                // Only kinds 0 and 1 update curRot, so continuation and closing
                                // records do not change the full-approach decision.
                                if ((curInOut == 0) || (curInOut == 1))
                                    curRot = curInOut;
                                if (codeNext == 32000) break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex) { mResult = -1; szError = ex.Message; }
            #endregion
            #region Fase di scrittura file output

            // This closing part runs however reading ended, whether by break, end of input or
            // caught exception. A final lift is written if needed, and the tail lines are filled
            // from the last piece values.
            if (Math.Abs(currentG0Z - curZsicure) > dqMM)
                mStream.WriteLine(StringTable.U43RJ2rilf(496) + FormattaQuota(curZsicure));
            if (bMillInOut && curToolON)
                mStream.WriteLine(StringTable.U43RJ2rilf(532));
            if (curCRFmode > 0) mStream.WriteLine(StringTable.U43RJ2rilf(486));
            for (i = 0; i < 5; i++)
            {
                if (!string.IsNullOrEmpty(gTail[i]))
                {
                    mLine = ComponiHeadTail(gTail[i]);
                    if (!string.IsNullOrEmpty(mLine))
                    {
                        mStream.WriteLine(mLine);
                    }
                }
            }
            // The fixed last line is written even for a failed conversion, just before the file is
            // closed and deleted.
            mStream.WriteLine(StringTable.U43RJ2rilf(730));
            mStream.Close();
            #endregion
            // Only a result of exactly 0 keeps the output file.
            if (mResult != 0)
                CadUtily.EliminaFile(szPathFileOut);

            return mResult;
        }
        #endregion

        #region Others
        /// <summary>
        /// Builds the head or tail line
        /// </summary>
        private string ComponiHeadTail(string stLine)
        {
            // Null or empty input gives an empty string, which the callers then skip writing.
            if (string.IsNullOrEmpty(stLine))
                return "";
            // Text without '%' is returned trimmed, without checking it for placeholders.
            if (stLine.IndexOf('%') < 0)
                return stLine.Trim();
            string stCom = stLine.Trim();
            // The unit placeholder is replaced by entry 754 for nUnit 0 and by entry 748
            // otherwise. The dimension, mode and area placeholders are filled from the 2501 record
            // values.
            if (stCom.IndexOf(StringTable.U43RJ2rilf(740)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(740), (nUnit == 0 ? StringTable.U43RJ2rilf(754) : StringTable.U43RJ2rilf(748)));
            if (stCom.IndexOf(StringTable.U43RJ2rilf(760)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(760), FormattaQuota(DimensionPoint.x));
            if (stCom.IndexOf(StringTable.U43RJ2rilf(768)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(768), FormattaQuota(DimensionPoint.y));
            if (stCom.IndexOf(StringTable.U43RJ2rilf(776)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(776), FormattaQuota(DimensionPoint.z));
            if (stCom.IndexOf(StringTable.U43RJ2rilf(784)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(784), modeExe.ToString());
            if (stCom.IndexOf(StringTable.U43RJ2rilf(792)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(792), FormattaQuota(pntArea.x));
            if (stCom.IndexOf(StringTable.U43RJ2rilf(800)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(800), FormattaQuota(pntArea.y));
            if (stCom.IndexOf(StringTable.U43RJ2rilf(808)) >= 0)
                stCom = stCom.Replace(StringTable.U43RJ2rilf(808), FormattaQuota(pntArea.z));
            int i = 0;
            // Entry 816 followed by a digit 0 to 7 is replaced by the matching varsO value, and
            // entry 824 likewise by varsV. Any other character after these prefixes leaves the
            // text unchanged.
            if (stCom.IndexOf(StringTable.U43RJ2rilf(816)) >= 0)
            {
                for (i = 0; i < 8; i++)
                    if (stCom.IndexOf(StringTable.U43RJ2rilf(816) + i.ToString()) >= 0)
                        stCom = stCom.Replace(StringTable.U43RJ2rilf(816) + i.ToString(), FormattaQuota(varsO[i]));
            }
            if (stCom.IndexOf(StringTable.U43RJ2rilf(824)) >= 0)
            {
                for (i = 0; i < 8; i++)
                    if (stCom.IndexOf(StringTable.U43RJ2rilf(824) + i.ToString()) >= 0)
                        stCom = stCom.Replace(StringTable.U43RJ2rilf(824) + i.ToString(), FormattaQuota(varsV[i]));
            }
            return stCom;
        }

        /// <summary>
        /// With bZzero, the piece Z dimension is added. For a z of 20, a height of -5 becomes 15,
        /// and without bZzero the value passes through unchanged.
        /// </summary>
        private double ZetaToIso(double qZeta)
        {
            if (!bZzero)
                return qZeta;
            return (qZeta + DimensionPoint.z);
        }

        /// <summary>
        /// Coordinates are mapped from faceSide into base XY only when the face differs from the
        /// default and bXYzero is set. The mapping uses Z 0, and its Z result is dropped.
        /// </summary>
        private void XYToIso(ref double qX, ref double qY)
        {
            if ((faceDefault) || (!bXYzero))
                return;
            CAD_PNT3D p3From = CadFace.PntFromFaceToBase(faceSide, new CAD_PNT3D(qX, qY, 0.0));
            qX = p3From.x;
            qY = p3From.y;
        }

        /// <summary>
        /// Every flag is cleared first, so each accepted 2502 record recomputes the flags from its
        /// own face, and default or bXYzero-off faces leave them all false.
        /// </summary>
        private void WriteForInfoFaceToIso()
        {
            faceDxSx = false;
            faceRotPlane = false;
            faceRotXY = false;
            faceRotXZ = false;
            faceRotYZ = false;
            if ((faceDefault) || (!bXYzero))
                return;

            CAD_VECT vO = new CAD_VECT();
            vO.VectCosLin(faceSide.p1, faceSide.p2);
            CAD_VECT vV = new CAD_VECT();
            vV.VectCosLin(faceSide.p1, faceSide.p3);
            // vO is the p1 to p2 direction and vV the p1 to p3 direction. When vO leans more on X,
            // its cx cannot be zero, so one of the three branches below always returns.
            if (Math.Abs(vO.cx) > Math.Abs(vO.cy))
            {
                if ((vO.cx < 0.0) && (vV.cy > 0.0)) { faceDxSx = true; faceRotXY = faceRotXZ = true; return; }
                if (vO.cx < 0.0) { faceRotXZ = faceRotYZ = true; return; }
                if (vO.cx > 0.0) { faceDxSx = true; faceRotXY = faceRotYZ = true; return; }
            }
            else
            {
                // When vO leans more on Y, or both components are equal, the plane flag is always
                // set and one of four flag sets is chosen from the signs of vO.cy and vV.cx.
                faceRotPlane = true;
                if ((vO.cy > 0.0) && (vV.cx > 0.0)) { faceDxSx = true; faceRotXY = true; return; }
                if (vO.cy > 0.0) { faceRotYZ = true; return; }
                if (vV.cx > 0.0) { faceRotXZ = true; return; }
                faceDxSx = true; faceRotXY = faceRotXZ = faceRotYZ = true;
            }
        }

        /// <summary>
        /// Values pass through unchanged under the same conditions that make XYToIso return early.
        /// Otherwise the flag for the chosen info decides whether the value is swapped or inverted.
        /// </summary>
        private int InfoFaceToIso(Face_change info, int value)
        {
            if ((faceDefault) || (!bXYzero))
                return value;
            if (info == Face_change.INFO_CRF)
            {
                if (!faceDxSx) return value;
                if (value == 1) return 2;
                if (value == 2) return 1;
                return value;
            }
            if (info == Face_change.ROT_XY)
            {
                if (!faceRotXY) return value;
                return (value > 0 ? 0 : 1);
            }
            if (info == Face_change.ROT_PLANE)
            {
                if ((!faceRotPlane) || (value == 0)) return value;
                if (value == 1) return 2;
                if (value == 2) return 1;
                return value;
            }
            if (info == Face_change.ROT_XZ)
            {
                if (!faceRotXZ) return value;
                return (value > 0 ? 0 : 1);
            }
            if (info == Face_change.ROT_YZ)
            {
                if (!faceRotYZ) return value;
                return (value > 0 ? 0 : 1);
            }
            return value;
        }

        /// <summary>
        /// Metric feeds are multiplied by 1000 unless nUnitMM is set, and inch feeds by 60 unless
        /// nUnitINCH is set. A feed of 2.5 with both flags 0 becomes 2500.
        /// </summary>
        private double FeedToIso(double qFeed)
        {
            double qF = qFeed;
            if ((nUnit == 0) && (nUnitMM == 0)) qF = qF * 1000;
            else if ((nUnit > 0) && (nUnitINCH == 0)) qF = qF * 60;
            return qF;
        }

        /// <summary>
        /// The lookup key is nUnit, nMac, GroupNumber, nSubGr and nTool, so ExportIso sets these
        /// from the current record before calling. On failure, or without valid tool data, qValue
        /// becomes qDef and false is returned.
        /// </summary>
        private bool LeggiUtensileInfo(int nInfo, double qDef, ref double qValue)
        {
            if (isValidTecno)
                if (mCadTecno.LeggiUtensileInfo(nUnit, nMac, GroupNumber, nSubGr, nTool, 0, nInfo, "", ref qValue))
                {
                    // Feed ids 2008 and 2005 are scaled by 1000 or 60 according to nUnit alone,
                    // unlike FeedToIso, which also checks nUnitMM and nUnitINCH.
                    if ((nInfo == 2008) || (nInfo == 2005))
                        if (nUnit == 0) qValue = qValue * 1000;
                        else if (nUnit > 0) qValue = qValue * 60;
                    return true;
                }
            qValue = qDef;
            return false;
        }

        /// <summary>
        /// The double value read is rounded with Math.Round, which rounds halves to even: 2.5 gives
        /// 2 and 3.5 gives 4.
        /// </summary>
        private bool LeggiUtensileInfo(int nInfo, int lDef, ref int lValue)
        {
            double qV = 0.0;

            if (isValidTecno)
                if (mCadTecno.LeggiUtensileInfo(nUnit, nMac, GroupNumber, nSubGr, nTool, 0, nInfo, "", ref qV))
                {
                    lValue = (int)Math.Round(qV);
                    return true;
                }
            lValue = lDef;
            return false;
        }

        /// <summary>
        /// Leggi colonna
        /// </summary>
        /// <param name="nColumn">Colonna da leggere</param>
        private string LeggiColonna(int nColumn)
        {
            // Columns are 1-based, and a column past the end of the record gives an empty string.
            if (arrLinea.GetLength(0) < nColumn) return "";
            string stLine = arrLinea[nColumn - 1];
            if (string.IsNullOrEmpty(stLine)) return "";
            // Fields containing entry 832 return only the text after the first '=', trimmed. A
            // field reading a=b=c returns b, and a field with no '=' returns empty.
            int nColId = stLine.IndexOf(StringTable.U43RJ2rilf(832));
            if (nColId < 0) return stLine;
            string[] arr = stLine.Split('=');
            if ((arr == null) || (arr.Length < 1)) return "";
            nColId = 0;
            Int32.TryParse(arr[0], out nColId);
            if (arr.Length == 1) return "";
            return arr[1].Trim();
        }

        /// <summary>
        /// Check colonna is number
        /// </summary>
        private bool IsNumeric(int nColumn)
        {
            // Missing or empty columns count as numeric, so an absent column 14 never triggers the
            // comma tool list in ExportIso.
            if (arrLinea.GetLength(0) < nColumn) return true;
            string stField = LeggiColonna(nColumn);
            if (string.IsNullOrEmpty(stField)) return true;
            return CadType.IsNumeric(stField, false);
        }

        /// <summary>
        /// Converte colonna in Integer
        /// </summary>
        private int CastToInt(int nColumn)
        {
            // A column past the end of the record gives 0 without reading the field.
            if (arrLinea.GetLength(0) < nColumn) return 0;
            int nValue = 0;
            return CastToInt(arrLinea[nColumn - 1], ref nValue);
        }

        private int CastToInt(int nColumn, ref int nID)
        {
            nID = 0;
            if (arrLinea.GetLength(0) < nColumn) return 0;
            return CastToInt(arrLinea[nColumn - 1], ref nID);
        }

        /// <summary>
        /// For a field containing entry 832, the integer before the '=' goes to nID, or 0 if it
        /// does not parse, and the text after it is converted. A field with no '=' gives 0.
        /// </summary>
        private int CastToInt(string strField, ref int nID)
        {
            int nValue = 0;
            nID = 0;
            if (string.IsNullOrEmpty(strField)) return nValue;
            string stVal = strField;
            // Without entry 832, the whole field is converted and nID stays 0.
            int nColId = strField.IndexOf(StringTable.U43RJ2rilf(832));
            if (nColId >= 0)
            {
                string[] arr = strField.Split('=');
                if ((arr == null) || (arr.Length < 1)) return nValue;
                nColId = 0;
                Int32.TryParse(arr[0], out nColId);
                nID = nColId;
                if (arr.Length == 1) return nValue;
                stVal = arr[1].Trim();
            }
            return CadType.CastToInt(stVal, nValue);
        }

        /// <summary>
        /// Converte colonna in Double
        /// </summary>
        private double CastToDbl(int nColumn)
        {
            // A column past the end of the record gives 0.0. The string overload splits off an id
            // before '=' in the same way as CastToInt.
            if (arrLinea.GetLength(0) < nColumn) return 0.0;
            int nValue = 0;
            return CastToDbl(arrLinea[nColumn - 1], ref nValue);
        }

        private double CastToDbl(int nColumn, ref int nID)
        {
            nID = 0;
            if (arrLinea.GetLength(0) < nColumn) return 0.0;
            return CastToDbl(arrLinea[nColumn - 1], ref nID);
        }

        /// <summary>
        /// Same id and value split as the integer version, but converted through CadType.CastToDbl
        /// with a default of 0.0.
        /// </summary>
        private double CastToDbl(string strField, ref int nID)
        {
            double dqValue = 0.0;
            nID = 0;
            if (string.IsNullOrEmpty(strField)) return dqValue;
            string stVal = strField;
            int nColId = strField.IndexOf(StringTable.U43RJ2rilf(832));
            if (nColId >= 0)
            {
                string[] arr = strField.Split('=');
                if ((arr == null) || (arr.Length < 1)) return dqValue;
                nColId = 0;
                Int32.TryParse(arr[0], out nColId);
                nID = nColId;
                if (arr.Length == 1) return dqValue;
                stVal = arr[1].Trim();
            }
            return CadType.CastToDbl(stVal, dqValue);
        }

        /// <summary>
        /// Digits follow numDec, 3 for metric and 4 for inch after a 2501 record, and the decimal
        /// separator is always '.'.
        /// </summary>
        private string FormattaQuota(double dq)
        {
            return CadType.FormattaQuota(dq, numDec, '.');
        }
        #endregion

        #region String e Messages
        /// <summary>
        /// Split id message of string
        /// </summary>
        private int SplittaIdMsg(ref string stMessage)
        {
            // Text starting with '!' and digits yields the digits as an id and keeps the rest. For
            // !123Hello, 123 is returned and Hello remains, while !abc returns 0 and keeps the
            // trimmed text.
            stMessage = stMessage.Trim();
            if (stMessage.IndexOf('!') != 0) return 0;
            int i = 0;
            for (i = 0; i + 1 < stMessage.Length; i++)
            {
                if ((stMessage[i + 1] < '0') || (stMessage[i + 1] > '9'))
                    break;
            }
            if (i == 0) return 0;
            string sId = stMessage.Substring(1, (i < stMessage.Length ? i : i - 1));
            stMessage = (i < stMessage.Length ? stMessage.Substring(i + 1) : "");
            i = 0;
            Int32.TryParse(sId, out i);
            return i;
        }

        private string LeggiMessaggio(string stMessage)
        {
            return LeggiMessaggio(nIdMessApp, stMessage);
        }

        /// <summary>
        /// Text without a leading id comes back trimmed. With an id, the message from the file is
        /// used when non-empty, so !123Hello falls back to Hello.
        /// </summary>
        private string LeggiMessaggio(int nIdfile, string stMessage)
        {
            if (string.IsNullOrEmpty(stMessage))
                return string.Empty;
            string strMess = stMessage.Trim();
            int nMsg = SplittaIdMsg(ref strMess);
            if (nMsg <= 0) return strMess;
            string stGot = (nIdfile > 0 ? mCadLng.GetMessage(nIdfile, nMsg) : string.Empty);
            if (!string.IsNullOrEmpty(stGot))
                return stGot;
            return strMess;
        }

        /// <summary>
        /// Ritorna il messaggio dall'id del messaggio per il file dell'applicazione
        /// </summary>
        /// <param name="nIdMsg">Id del messaggio</param>
        private string LeggiMessaggio(int nIdMsg)
        {
            return LeggiMessaggio(nIdMessApp, nIdMsg, "");
        }

        /// <summary>
        /// Ritorna il messaggio dall'id del messaggio e del file di caricare
        /// </summary>
        private string LeggiMessaggio(int nIdfile, int nIdMsg, string stDefMessage = "")
        {
            // Ids of 0 or less, or no open message file, return the trimmed default text or an
            // empty string.
            string stDef = "";
            if (!string.IsNullOrEmpty(stDefMessage))
                stDef = stDefMessage.Trim();
            if (nIdMsg <= 0) return stDef;
            string stGot = (nIdfile > 0 ? mCadLng.GetMessage(nIdfile, nIdMsg) : string.Empty);
            if (!string.IsNullOrEmpty(stGot))
                return stGot;
            return stDef;
        }

        /// <summary>
        /// License, memory and file errors map to message ids 202, 210 and 203. Access and
        /// empty-file errors return string-table texts directly, and ERR_NONE or any other value
        /// returns an empty string.
        /// </summary>
        internal string LeggiMessaggio(CONV_ERR nerr)
        {
            int nMsg = 0;
            if (nerr == CONV_ERR.ERR_LICENSE) nMsg = 202;
            else if (nerr == CONV_ERR.ERR_MEMORY) nMsg = 210;
            else if ((nerr == CONV_ERR.ERR_PRGINVALID) || ((nerr == CONV_ERR.ERR_PRGNOTFOUND))) nMsg = 203;
            else if (nerr == CONV_ERR.ERR_PRGACCESS) return StringTable.U43RJ2rilf(838);
            else if (nerr == CONV_ERR.ERR_PRGEMPTY) return StringTable.U43RJ2rilf(876);
            return LeggiMessaggio(nMsg);
        }

        /// <summary>
        /// Entry 910 is prepended to every translated text when mRealRTL is set. The form title is
        /// done first, then each child control.
        /// </summary>
        internal void ApplyMessagesToForm(Form f)
        {
            string st = string.Empty;
            if (mRealRTL)
                st += StringTable.U43RJ2rilf(910);
            st += LeggiMessaggio(f.Text);
            f.Text = st;
            // Buttons only get their own text translated, while every other control is handled
            // recursively through ApplyMessagesToControl.
            System.Collections.IEnumerator ienum = ((Control)f).Controls.GetEnumerator();
            while (ienum.MoveNext())
            {
                if ((ienum.Current as Control) is Button)
                    ApplyMessagesToRibbon((Button)ienum.Current, mRealRTL);
                else
                    ApplyMessagesToControl((Control)ienum.Current, mRealRTL);
            }
        }

        /// <summary>
        /// TextBox text is left as it is, but its child controls are still visited. An exception
        /// while setting one control's text is swallowed, so the walk continues.
        /// </summary>
        private void ApplyMessagesToControl(Control cont, bool RealRTL)
        {
            if (!(cont is TextBox))
            {
                try
                {
                    string st = string.Empty;
                    if (RealRTL)
                        st += StringTable.U43RJ2rilf(910);
                    st += LeggiMessaggio(cont.Text);
                    cont.Text = st;
                }
                catch { }
            }
            System.Collections.IEnumerator ienum = ((Control)cont).Controls.GetEnumerator();
            while (ienum.MoveNext())
            {
                if ((ienum.Current as Control) is Button)
                    ApplyMessagesToRibbon((Button)ienum.Current, RealRTL);
                else
                    ApplyMessagesToControl((Control)ienum.Current, RealRTL);
            }
        }

        /// <summary>
        /// Only the button's own text is translated. Its child controls are not visited, and a
        /// failure while setting the text is ignored.
        /// </summary>
        private void ApplyMessagesToRibbon(Button cont, bool RealRTL)
        {
            try
            {
                string st = string.Empty;
                if (RealRTL)
                    st += StringTable.U43RJ2rilf(910);
                st += LeggiMessaggio(cont.Text);
                cont.Text = st;
            }
            catch { }
        }
        #endregion
        #endregion
    }
}
