/*
 * Holds the settings, licence state and work definitions that drive the import, and answers
 * per-entity questions from them. The constructor sets defaults through InitEnviron(true, 0).
 * InitEnviron with a file name and section then reads the INI section. It first calls LeggiChiave,
 * because the licence flags limit which read modes and features the INI may turn on. Lookup
 * methods match a layer or block name against the m_LavLayer entries through MatchCodice, pull
 * parameter values out of the name or the block attributes, and format them as "ID<n>={value};" or
 * "(<tag>={value};" strings. bReadADV (0, 1 or 2) chooses the matching and extraction rules
 * everywhere, matchName carries the last matched entry name to EstraeCampoPP, and m_EscludePars is
 * a per-entity exclusion list filled by AddParsEsclude and read by IsParEscluded.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.GalriVia;
using System.Linq;
using System.Runtime.Versioning;

namespace RalneVo.DxfLibrary.v2
{
    /// <summary>
    /// One mutable object shared by the import code: InitEnviron fills the fields and tables below,
    /// and the Verifica*, Leggi*, LayerOk, BlockOk and QuoteIngToUsc methods read them for each
    /// entity. Arrays are allocated once in the constructor and reset in place, so their sizes (100
    /// layers and blocks, 6 sides, 6x40 work entries, 10 general parameters, 50 rules, 30
    /// exclusions) are fixed limits.
    /// </summary>
    internal class CommonSet
    {
        /// <summary>
        /// Error codes kept in NumError through WriteError; the numbers are not consecutive, so
        /// compare against the named members rather than ranges.
        /// </summary>
        internal enum Err_num
        {
            ERR_NONE = 0,
            ERR_LICENSE = 52,
            ERR_MEMORY = 4,
            ERR_PRGINVALID = 5,
            ERR_PRGNOTFOUND = 6,
            ERR_PRGACCESS = 59,
            ERR_PRGEMPTY = 41,
        }

        /// <summary>
        /// Describes one of six sides: a name searched for in layer names, three points kept as
        /// text, and the face frame, mirror flags and rotation derived from those points by
        /// InitEnviron.
        /// </summary>
        internal struct StSide
        {
            /// <summary>
            /// Defaults to "side&lt;n&gt;"; the INI may override it with an upper-cased name, and
            /// CalcolaFaccia searches layer names for it case-insensitively.
            /// </summary>
            internal string stName;
            internal Int16 nsideScambio;
            /// <summary>
            /// stP1, stP2 and stP3 hold x, y and z as text, so INI values are copied without
            /// parsing; InitEnviron converts stP2 and stP3 to doubles when it builds fcSide.
            /// </summary>
            internal string[] stP1;
            internal string[] stP2;
            internal string[] stP3;
            internal Int16 sideSlot;
            /// <summary>
            /// 0 or 1 only: any positive INI value becomes 1, and a 1 inverts the z-sign decision
            /// in QuoteIngToUsc.
            /// </summary>
            internal Int16 nDeep;
            /// <summary>
            /// Face frame passed to CadFace.PntFromBaseToFace; its p2 and p3 receive the normalised
            /// P2 and P3 directions.
            /// </summary>
            internal CAD_FACE3D fcSide;
            /// <summary>
            /// Cleared only by a zero entry in the !FACCIA_USE list; Initialize sets it back to
            /// true.
            /// </summary>
            internal Boolean bEnabled;
            /// <summary>
            /// The mirror flags and angleRot are set from the directions of P2 and P3 in
            /// InitEnviron, and only for the first three sides.
            /// </summary>
            internal Boolean bMirrorX;
            internal Boolean bMirrorY;
            internal Double angleRot;


            /// <summary>
            /// Resets the side to the identity frame. For example, nSide 3 gives the name "side3",
            /// P1 at the origin, P2 along +X and P3 along +Y, with no mirror and no rotation.
            /// </summary>
            internal void Initialize(Int16 nSide)
            {
                this.stName = "side" + nSide.ToString();

                this.nsideScambio = nSide;

                this.stP1 = new string[3];
                this.stP1[0] = this.stP1[1] = this.stP1[2]
                = "0.000000";

                this.stP2 = new string[3];
                this.stP2[0] = "1.000000";
                this.stP2[1] = this.stP2[2]
                = "0.000000";

                this.stP3 = new string[3];
                this.stP3[0] = this.stP3[2]
                = "0.000000";
                this.stP3[1] = "1.000000";

                this.sideSlot = 0;
                this.nDeep = 0;
                // FaceReset runs on a fresh face so fcSide starts from its reset state before
                // InitEnviron writes p2 and p3.
                this.fcSide = new CAD_FACE3D();
                this.fcSide.FaceReset();

                this.bEnabled = true;
                this.bMirrorX = false;
                this.bMirrorY = false;
                this.angleRot = 0;
            }
        }


        /// <summary>
        /// X, Y and Z values written with a text (codes 8033-8035).
        /// </summary>
        internal struct StQuota
        {
            internal Double dValoreX;
            internal Double dValoreY;
            internal Double dValoreZ;
        }

        /// <summary>
        /// One parameter definition. A positive nID is a technology ID written as "ID&lt;n&gt;",
        /// and a negative nID (-1 to -8 from FieldNameToId) is a property tag written as
        /// "(&lt;tag&gt;". stDef is the fallback value, stMult a multiplier, nRULE a 1-based index
        /// into m_sRules, and bString keeps the value as text.
        /// </summary>
        internal struct StParWork
        {
            internal string stNAME;
            internal Int32 nID;
            internal string stDef;
            internal string stMult;
            internal Int16 nRULE;
            internal Boolean bString;
            /// <summary>
            /// Set to 1 by LeggiTecnologiaBlock when an attribute supplied this parameter, so its
            /// default pass skips it; ResettaUseParam clears it, and Initialize leaves it as it is.
            /// </summary>
            internal Byte bUse;
            /// <summary>
            /// Clears the definition so an nID of 0 and an empty name mark the slot as unused,
            /// which the CercaParam loops treat as the end of the list.
            /// </summary>
            internal void Initialize()
            {
                this.stNAME = string.Empty;
                this.nID = 0;
                this.stDef = string.Empty;
                this.stMult = string.Empty;
                this.nRULE = 0;
                this.bString = false;
            }
        }

        /// <summary>
        /// One work definition read from an INI entry such as "L1" or "V3". copNAME is the name or
        /// pattern matched against layers or blocks, and copCODE must be positive for MatchCodice
        /// to accept it. nTipo separates milling (1) from point (0) entries in group 0, arrParams
        /// holds up to 30 parameters packed from index 0, and nIdPnt holds three point IDs.
        /// </summary>
        internal struct StWorkEl
        {
            internal string copNAME;
            internal Int16 copCODE;
            internal Int16 nTipo;
            internal string subNAME;
            internal Boolean noConnect;
            internal StParWork[] arrParams;
            internal Int32[] nIdPnt;


            /// <summary>
            /// Group 0 entries start with point IDs 1, 2 and 3; every other group starts with 0, 0,
            /// 0. The INI may override them through the "&amp;{x,y,z}" suffix.
            /// </summary>
            internal void Initialize(int nGroup)
            {
                this.copNAME = string.Empty;
                this.copCODE = 0;
                this.nTipo = 0;
                this.subNAME = string.Empty;
                this.noConnect = false;

                // Always 30 slots, matching the 30 limit used by CercaParam, ResettaUseParam and
                // the INI parser.
                this.arrParams = new StParWork[30];
                int i = 0;
                while (i < 30)
                {
                    this.arrParams[i++].Initialize();
                }

                this.nIdPnt = new Int32[3];
                if (nGroup == 0)
                {
                    this.nIdPnt[0] = 1;
                    this.nIdPnt[1] = 2;
                    this.nIdPnt[2] = 3;
                }
                else if (nGroup == 5)
                {
                    this.nIdPnt[0] = 0;
                    this.nIdPnt[1] = 0;
                    this.nIdPnt[2] = 0;
                }
                else
                {
                    this.nIdPnt[0] = 0;
                    this.nIdPnt[1] = 0;
                    this.nIdPnt[2] = 0;
                }

            }

            /// <summary>
            /// Clears the bUse markers on all 30 slots. LeggiTecnologiaLayer and
            /// LeggiTecnologiaBlock call it before and after their scans so no marker leaks into
            /// the next call.
            /// </summary>
            internal void ResettaUseParam()
            {
                int i = 0;
                while (i < 30)
                {
                    this.arrParams[i++].bUse = 0;
                }
            }


            /// <summary>
            /// With bReadADV below 2, copNAME is a plain name and is returned whole. In mode 2 it
            /// is a pattern, and only the part before the first '{' is returned: "FORO{&amp;D{}}"
            /// gives "FORO", while a pattern that starts with '{' gives an empty string.
            /// </summary>
            internal string EstraiNAME(Int16 bReadADV)
            {
                if (bReadADV < 2)
                {
                    return this.copNAME;
                }
                else
                {

                    Int32 i1 = this.copNAME.IndexOf('{');
                    if (i1 < 0)
                    {
                        return this.copNAME;
                    }

                    if (i1 == 0)
                    {
                        return "";
                    }

                    return this.copNAME.Substring(0, i1);
                }
            }

            /// <summary>
            /// Finds a parameter by positive ID and returns its slot and name, or -1 with an empty
            /// name. Zero and negative IDs always fail, so property parameters cannot be found this
            /// way. The scan stops at the first slot whose nID is 0, because slots are filled from
            /// index 0 without gaps.
            /// </summary>
            internal Int32 CercaParam(Int32 nID, ref string stName)
            {
                stName = "";
                if (nID <= 0)
                {
                    return -1;
                }
                for (int i = 0; i < 30; i++)
                {
                    if (this.arrParams[i].nID == nID)
                    {
                        stName = this.arrParams[i].stNAME;
                        return i;
                    }
                    else if (this.arrParams[i].nID == 0)
                    {
                        break;
                    }
                }

                return -1;
            }

            /// <summary>
            /// Finds a parameter by name, ignoring case under the invariant culture, and returns
            /// its slot and ID. The scan stops at the first empty name, and an empty stID returns
            /// -1 with nID 0.
            /// </summary>
            internal Int32 CercaParam(string stID, ref Int32 nID)
            {
                nID = 0;
                if (string.IsNullOrEmpty(stID))
                {
                    return -1;
                }

                for (int i = 0; i < 30; i++)
                {
                    if (string.IsNullOrEmpty(this.arrParams[i].stNAME))
                    {
                        break;
                    }
                    else if (string.Compare(this.arrParams[i].stNAME, stID, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        nID = this.arrParams[i].nID;
                        return i;
                    }
                }

                return -1;
            }
            /// <summary>
            /// Finds the next parameter named stID after the one whose ID is nCurID, so repeated
            /// names can be walked in order. For example, with slots A(5), B(7), A(9), the call
            /// ("A", 5) skips to after slot 0 and returns slot 2 with nID 9. If nCurID is never
            /// met, the result is -1; if nCurID is zero or less, the call behaves like a plain name
            /// search.
            /// </summary>
            internal Int32 CercaParam(string stID, Int32 nCurID, ref Int32 nID)
            {

                if (nCurID <= 0)
                {
                    return this.CercaParam(stID, ref nID);
                }


                nID = 0;
                Boolean b1 = false;
                if (string.IsNullOrEmpty(stID))
                {
                    return -1;
                }

                for (int i = 0; i < 30; i++)
                {
                    if (string.IsNullOrEmpty(this.arrParams[i].stNAME))
                    {
                        break;
                    }
                    if (!b1)
                    {
                        if (this.arrParams[i].nID == nCurID)
                        {
                            b1 = true;
                        }
                        continue;
                    }
                    if (string.Compare(this.arrParams[i].stNAME, stID, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        nID = this.arrParams[i].nID;
                        return i;
                    }
                }

                return -1;
            }

            /// <summary>
            /// Returns an empty string when the ID is not found, so callers cannot tell "missing"
            /// from "unnamed".
            /// </summary>
            internal string NameOfParam(Int32 nID)
            {
                string stName = string.Empty;
                CercaParam(nID, ref stName);

                return stName;
            }


            /// <summary>
            /// Returns 0 when the name is not found; 0 is also the unused-slot marker, so it never
            /// collides with a real ID.
            /// </summary>
            internal Int32 IdOfParam(string stID)
            {
                Int32 nID = 0;
                CercaParam(stID, ref nID);

                return nID;
            }
        }



        /// <summary>
        /// Null when InitEnviron got no file name or section; in that case the INI-driven part of
        /// InitEnviron is skipped entirely.
        /// </summary>
        internal CadIniFile mCadIni;
        internal string m_pathNomeIni;
        internal string m_SezIni;
        internal string szIniArgs;
        internal CadHWKey mCadKey;
        internal CadLic mCadLic;
        /// <summary>
        /// Compared with ClassCX.Guid by IsLicensed; it is written only through the LicenseKey
        /// setter.
        /// </summary>
        private string m_LicenseKey = string.Empty;
        /// <summary>
        /// Set at the end of LeggiChiave; once true, later calls return the cached mIsChiave
        /// without checking the key again.
        /// </summary>
        private Boolean bXXX;
        /// <summary>
        /// Set when a key feature string is malformed. It then makes IsLicensed false and stops the
        /// later key sources in LeggiChiave from granting access.
        /// </summary>
        private Boolean bFake;
        internal Boolean mIsChiave;
        internal Boolean mIsLanleRio;
        /// <summary>
        /// mIsHight becomes true only when all four feature flags below are set; IsHightHey treats
        /// it as full access.
        /// </summary>
        internal Boolean mIsHight;
        internal Boolean mIsHight_SPL;
        internal Boolean mIsHight_DWG;
        internal Boolean mIsHight_PRO;
        internal Boolean mIsHight_PROPLUS;
        internal string m_sNomeDxf;
        internal Int32 maxLines;
        internal Byte m_Debug;
        /// <summary>
        /// IsVerbose requires m_Verbose, no minimal import and a non-empty report path in
        /// m_stVerbose, so all three must be set before AppendFileReport writes anything.
        /// </summary>
        internal Boolean m_ImportMinimal;
        internal Boolean m_ImportNoReset;
        internal Boolean m_Verbose;
        internal string m_stVerbose;
        /// <summary>
        /// Read mode 0, 1 or 2. It selects how MatchCodice matches names, how values are extracted,
        /// how CalcolaFaccia finds side names and how separators are treated. Mode 1 needs the PRO
        /// feature and mode 2 needs PROPLUS, otherwise InitEnviron forces 0.
        /// </summary>
        internal Int16 bReadADV;
        internal Double dMinRadiusCircle;
        /// <summary>
        /// When bConnette is true, InitEnviron forces bDisconnect to false, so the two are never
        /// both true after an INI read.
        /// </summary>
        internal Boolean bConnette;
        internal Double dEpsConnette;
        internal Boolean bIniConnette;
        internal Boolean bDisconnect;
        internal Int32 bDirezioneProfili;
        internal Double dTolleTangente;
        internal Boolean bPoliToCircle;
        /// <summary>
        /// At least 10 after an INI read; its companion tolerance bPoliToCircle_EC is at least
        /// 0.005 and is scaled by ConverteUnit.
        /// </summary>
        internal Int32 bPoliToCircle_Nums;
        internal Double bPoliToCircle_EC;
        internal Boolean bReadTesto;
        internal Double dSpazioFont;
        internal Boolean bEsplodeEllisse;
        internal Int32 nArchiEllisse;
        internal Boolean bReadPoint;
        internal Boolean bReadSpline;
        internal Boolean bEsplodeSpline;
        /// <summary>
        /// Defaults to 5.0 after construction or InitEnviron(bool), but to 2.5 when an INI is given
        /// without the !LEN_ELEMENTS key.
        /// </summary>
        internal Double dLenElement;
        internal Double m_dSpessorePezzo;
        internal Boolean bAssoluto;
        internal Boolean bQuoteKeep;
        internal Boolean bAltezza3D;
        internal Boolean bUseThickness2D;
        internal Boolean m_bLavDefCostrutto;
        internal string m_paramDefaultLayer = string.Empty;
        internal StQuota m_QuotElementi;
        internal static readonly string m_sEOL = Environment.NewLine;
        internal Boolean bReadBlocchi;
        internal Boolean bAutoBlocchi;
        internal Int32 nUnitaMisura;
        internal Boolean bDirZeta;
        /// <summary>
        /// When true, a non-numeric default is still accepted if CadStr.SbufResolStrPar resolves it
        /// against PieceLHS with result 0, and it is then passed on as lower-case text.
        /// </summary>
        internal Boolean bParamDef = true;
        internal Boolean _bPrgEmpty = false;
        /// <summary>
        /// chFormatField separates fields in layer names, and chFormatDec is the decimal mark; both
        /// are read from the INI only when bReadADV is above 0.
        /// </summary>
        internal Char chFormatField = '#';
        internal Char chFormatDec = '_';
        /// <summary>
        /// Upper-cased when read; LayerOk compares it case-insensitively as a prefix of the layer
        /// name.
        /// </summary>
        internal string m_sPanLayer;
        /// <summary>
        /// Switches m_sLayer and m_sBlock between exclusion lists (false: listed names are
        /// rejected) and inclusion lists (true: only listed names are accepted).
        /// </summary>
        internal Boolean m_bLogica;
        /// <summary>
        /// Both lists are packed from index 0, and the first empty entry ends every scan.
        /// </summary>
        internal string[] m_sLayer;
        internal string[] m_sBlock;
        /// <summary>
        /// Only 2 to 6 survive the INI read; 1 and any other value become 0.
        /// </summary>
        internal Int16 m_SideDefault;
        /// <summary>
        /// True when side 1's normalised P2 direction is mostly along Y (|y| &gt; 0.5).
        /// </summary>
        internal Boolean m_chgXY;
        /// <summary>
        /// Indexed by side number minus 1, so side 1 is m_stSides[0].
        /// </summary>
        internal StSide[] m_stSides;
        /// <summary>
        /// Work entries by group and slot. Group 0 comes from INI keys "L&lt;n&gt;", 1 from
        /// "V&lt;n&gt;", 2 from "H&lt;n&gt;", 3 from "G&lt;n&gt;", 4 from "PUNTO&lt;n&gt;" and 5
        /// from "PROPRIETA&lt;n&gt;". Slots are packed from 0, and every lookup stops at the first
        /// empty copNAME.
        /// </summary>
        internal StWorkEl[,] m_LavLayer;
        /// <summary>
        /// General parameters from !LP_GEN; LeggiTecnologiaGenLayer applies them to any matched
        /// layer.
        /// </summary>
        internal StParWork[] m_GenPars;

        /// <summary>
        /// Rule strings "!RULE_1" to "!RULE_50", looked up by ApplicaRule with index nRULE - 1.
        /// </summary>
        internal string[] m_sRules;
        /// <summary>
        /// Length tolerance used by IsMisuraNull(double). After an INI read it lies between 0.001
        /// and 0.1 before any ConverteUnit scaling.
        /// </summary>
        internal Double mEpsQuote = 0.0;
        /// <summary>
        /// 0.01 degree expressed in radians, the same tolerance as epsAngleGR.
        /// </summary>
        internal Double epsAngleRAD = 0.0001745329251994330;
        internal Double epsAngleGR = 0.01;
        /// <summary>
        /// Number of decimals passed to CadType.FormattaQuota when numeric parameter values are
        /// written into technology strings.
        /// </summary>
        internal Int16 nDecimaliTxt = 4;
        internal Int16 m_nArcCodeFix = 2101;
        internal string m_CodesHOLE;
        internal string m_HoleCodeFix;
        internal string m_SetupCodeFix;
        /// <summary>
        /// Copy of the last matched entry's copNAME, set by LeggiParametroLayer,
        /// LeggiTecnologiaLayer, LeggiTecnologiaGenLayer and LeggiParametroBlock. EstraeCampoPP
        /// reads it as the pattern, so in mode 2 a match must happen before extraction.
        /// </summary>
        private string matchName;
        /// <summary>
        /// Per-entity exclusion list. InitParsEsclude clears it, AddParsEsclude fills the first
        /// free slot, and IsParEscluded stops at the first slot with an empty name and a zero ID.
        /// </summary>
        private StParWork[] m_EscludePars;
        private Err_num m_NumError;
        private string m_MsgError;
        /// <summary>
        /// Piece dimensions passed to CadStr.SbufResolStrPar when a non-numeric default is checked.
        /// </summary>
        internal CAD_PNT3D PieceLHS = new CAD_PNT3D(500.0, 500.0, 500.0);
        private Boolean bIsEnhanced = false;

        /// <summary>
        /// Only LeggiChiave reads it, so it must be set before the first licence check to count.
        /// </summary>
        internal string NameCalling { private get; set; }


        /// <summary>
        /// Arrays are allocated before InitEnviron(true, 0) runs, because InitEnviron resets their
        /// elements in place and would fail on null arrays. Several values set here are set again
        /// by InitEnviron, which decides the final defaults; for example bReadSpline ends up false.
        /// </summary>
        internal CommonSet()
        {
            szIniArgs = string.Empty;
            NameCalling = "";
            m_LicenseKey = string.Empty;
            m_sNomeDxf = string.Empty;
            m_stVerbose = string.Empty;
            bConnette = true;
            dEpsConnette = 0.001;
            dTolleTangente = 0.02;
            bPoliToCircle_Nums = 16;
            bPoliToCircle_EC = 0.05;
            bReadTesto = true;
            nArchiEllisse = 8;
            bReadPoint = true;
            bReadSpline = true;
            bEsplodeSpline = true;
            dLenElement = 5.0;
            m_dSpessorePezzo = 20.0;
            bReadBlocchi = true;
            bParamDef = true;
            chFormatField = '#';
            chFormatDec = '_';
            m_sPanLayer = "";
            m_sLayer = new string[100];
            m_sBlock = new string[100];
            m_stSides = new StSide[6];
            m_LavLayer = new StWorkEl[6, 40];
            m_GenPars = new StParWork[10];
            m_sRules = new string[50];
            mEpsQuote = 0.001;
            epsAngleRAD = 0.0001745329251994330;
            epsAngleGR = 0.01;
            nDecimaliTxt = 4;
            m_nArcCodeFix = 2101;
            m_CodesHOLE = "";
            m_HoleCodeFix = "fixhole";
            m_SetupCodeFix = "setup";
            matchName = string.Empty;
            m_EscludePars = new StParWork[30];
            PieceLHS = new CAD_PNT3D(500.0, 500.0, 500.0);
            m_MsgError = "";
            CadPnt.LicenseKey = ClassCG.Guid;
            // A failing CadHWKey constructor leaves mCadKey null, and LeggiChiave then skips every
            // key-based source instead of throwing.
            try
            {
                this.mCadKey = new CadHWKey();
            }
            catch
            {
                this.mCadKey = null;
            }

            // A null mCadLic likewise disables only the licence-file source in LeggiChiave.
            try
            {
                this.mCadLic = new CadLic();
            }
            catch
            {
                this.mCadLic = null;
            }

            // Called with its defaults, WriteError sets ERR_NONE and an empty message, so NumError
            // starts clean.
            WriteError();
            InitEnviron(true, 0);

        }

        /// <summary>
        /// Value passed to CadLic.MagicNumber and IsFileKeyCode in the licence-file branch of
        /// LeggiChiave.
        /// </summary>
        internal static string LicenseLicenseKey
        {
            get
            {
                return ClassCL.Guid;
            }
        }

        /// <summary>
        /// IsLicensed is evaluated before the new value is stored, so it reflects the key set by an
        /// earlier call. The enhanced flag can therefore turn on only on a later assignment whose
        /// reversed text matches ClassCX.Guid, and this setter never turns it off.
        /// </summary>
        internal string LicenseKey
        {
            set
            {
                if (IsLicensed && !string.IsNullOrEmpty(value))
                {
                    string s1 = new string(value.Reverse().ToArray());
                    if (string.Compare(s1, ClassCX.Guid) == 0)
                    {
                        this.LicenseEnanced = true;
                    }
                }
                this.m_LicenseKey = value;
            }
        }

        internal Boolean LicenseEnanced
        {
            get { return this.bIsEnhanced; }
            set{ this.bIsEnhanced = value; }
        }
        /// <summary>
        /// True only when bFake is clear and the stored key equals ClassCX.Guid exactly
        /// (case-sensitive); an empty key always gives false.
        /// </summary>
        internal Boolean IsLicensed
        {
            get
            {
                if (bFake || string.IsNullOrEmpty(m_LicenseKey) || string.Compare(m_LicenseKey, ClassCX.Guid) != 0)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Calls LeggiChiave on every read, but after the first check that call returns the cached
        /// result.
        /// </summary>
        internal Boolean IsChiave { get { LeggiChiave(); return this.mIsChiave; } }

        internal Boolean IsLanleRio { get { return this.mIsLanleRio; } set { this.mIsLanleRio = value; } }

        internal static string RegistroRelease
        {
            get
            {
                return @"Software\RalneVo\Profilati" + "_";
            }
        }

        /// <summary>
        /// Works out the licence flags from up to four sources, each tried only if the earlier ones
        /// did not grant access: a hardware key feature string, a licence file next to the
        /// assembly, a hardware key type and feature bitmask, and a demo file together with a
        /// NameCalling prefix. The result is cached through bXXX, so changes made after the first
        /// call are not seen by this instance.
        /// </summary>
        internal Boolean LeggiChiave()
        {

            // Cached result: every later call, including those from IsChiave and IsHightHey,
            // returns the first answer.
            if (this.bXXX)
            {
                return this.mIsChiave;
            }

            // bFake is checked before the flags are reset, so the flags keep whatever the earlier
            // call left in them.
            if (this.bFake)
            {
                return false;
            }

            // All flags are cleared before any source is tried, so only the sources below can
            // grant features.
            mIsChiave = false;
            mIsHight = false;
            mIsLanleRio = false;
            mIsHight_DWG = false;
            mIsHight_SPL = false;
            mIsHight_PRO = false;
            mIsHight_PROPLUS = false;

            int i1 = -1;
            string s1 = string.Empty;

            string stPath = "";
            // If the location cannot be read, stPath stays empty, which disables both file-based
            // sources below.
            try
            {
                stPath = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            }
            catch
            {
                stPath = "";
            }

            long p = CadTitkositott.PTYYY(ClassCC.Guid);
            Boolean bFeature = false;
            // The feature query runs only when a key object exists and the value from
            // CadTitkositott.PTYYY is positive.
            if (mCadKey != null && p > 0L)
            {
                if ((i1 = mCadKey.ProductFeature("CT_DXF_IMPORT", "CAD", p, ref s1)) >= 0)
                {
                    bFeature = true;
                    string[] sFeat = null;
                    if (!string.IsNullOrEmpty(s1))
                    {
                        // The feature string is split on ';'. Fields 0 to 3 turn on DWG, SPL, PRO
                        // and PROPLUS when positive, and field 4 must convert to 0 or less for the
                        // string to count.
                        sFeat = s1.Split(new char[] { ';' });
                    }
                    // Fewer than five fields, or a positive field 4, sends control to the else
                    // branch, which sets bFake. That blocks every later source and makes
                    // IsLicensed false.
                    if (sFeat != null && sFeat.Length > 4 && CadType.CastToInt(sFeat[4], 1) <= 0)
                    {
                        mIsChiave = true;
                        i1 = CadType.CastToInt(sFeat[0]);
                        if (i1 > 0)
                        {
                            mIsHight_DWG = true;
                        }
                        i1 = CadType.CastToInt(sFeat[1]);
                        if (i1 > 0)
                        {
                            mIsHight_SPL = true;
                        }
                        i1 = CadType.CastToInt(sFeat[2]);
                        if (i1 > 0)
                        {
                            mIsHight_PRO = true;
                        }
                        i1 = CadType.CastToInt(sFeat[3]);
                        if (i1 > 0)
                        {
                            // PROPLUS also grants PRO, so IsHightHey(bPRO: true) passes whenever
                            // PROPLUS is licensed.
                            mIsHight_PROPLUS = true;
                            mIsHight_PRO = true;
                        }
                    }
                    else
                    {
                        bFake = true;
                    }
                }
            }

            // This is reached only if no key feature was found. It needs both files in the
            // assembly folder and the licence-file check to pass, and it then grants every feature
            // including LanleRio.
            if (!bFeature && mCadLic != null && mCadKey != null && !mCadKey.LicFake && !string.IsNullOrEmpty(stPath))
            {
                s1 = stPath + "\\lic\\tpacadki.xml";
                bool b1 = false;
                if (File.Exists(stPath + "\\CT4_DXF_Import.exe.config")
                    && File.Exists(s1))
                {
                    if (mCadLic.MagicNumber(LicenseLicenseKey) && mCadLic.IsFileKeyCode(s1, LicenseLicenseKey, 0, ref b1))
                    {
                        mIsHight_DWG = true;
                        mIsHight_SPL = true;
                        mIsHight_PRO = true;
                        mIsHight_PROPLUS = true;
                        mIsLanleRio = true;
                        mIsChiave = true;
                    }

                    mCadLic.MagicNumber("HVC08I7QW05P3D");
                }
            }

            // Third source: key type 1 grants access, and ReadKeyHW fills i1 with a bitmask. Bit 1
            // is DWG, bit 2 is SPL, bit 4 or 8 is PRO, and bit 8 is PROPLUS. For example, 9 (8 +
            // 1) gives DWG, PRO and PROPLUS but not SPL.
            if (!mIsChiave && !bFake &&
                mCadKey != null && mCadKey.ReadTypeKey("") == 1)
            {
                mIsChiave = true;
                mCadKey.ReadKeyHW(false, 25, ref i1);
                if ((i1 & 1) == 1)
                {
                    mIsHight_DWG = true;
                }
                if ((i1 & 2) == 2)
                {
                    mIsHight_SPL = true;
                }
                if ((i1 & 12) != 0)
                {
                    mIsHight_PRO = true;
                }
                if ((i1 & 8) == 8)
                {
                    mIsHight_PROPLUS = true;
                }
            }

            // Last source: a "lanlerio4demo.xml" file next to the assembly and a NameCalling that
            // starts with "cadcommand", in any case. It sets only mIsChiave, with no feature
            // flags, so InitEnviron then keeps bReadADV at 0 and bReadSpline false.
            if (!mIsChiave && !bFake &&
                !string.IsNullOrEmpty(stPath) && File.Exists(stPath + "\\lanlerio4demo.xml")
                && !string.IsNullOrEmpty(NameCalling) && NameCalling.StartsWith("cadcommand", StringComparison.CurrentCultureIgnoreCase)
                )
            {
                mIsChiave = true;
            }

            // Full access is derived here, after all sources have run, from the four individual
            // flags.
            if (mIsHight_DWG && mIsHight_SPL && mIsHight_PRO && mIsHight_PROPLUS)
            {
                mIsHight = true;
            }

            this.bXXX = true;
            return mIsChiave;
        }

        /// <summary>
        /// Returns whether the features asked for are all licensed. Asking for all four at once
        /// returns false unless full access (mIsHight or LanleRio) was already granted.
        /// </summary>
        internal Boolean IsHightHey(Boolean bSpline, Boolean bDWG, Boolean bPRO, Boolean bPRO_PLUS)
        {
            // The check is lazy, so IsHightHey works even when no InitEnviron call has run
            // LeggiChiave yet.
            if (!this.bXXX)
            {
                LeggiChiave();
            }

            if (!this.bXXX || !mIsChiave)
            {
                return false;
            }

            if (mIsHight || mIsLanleRio)
            {
                return true;
            }

            if (bSpline && bDWG && bPRO && bPRO_PLUS)
            {
                return false;
            }

            // Each requested feature must be granted on its own. For example, asking for DWG and
            // PRO with only DWG granted returns false.
            if (bSpline && !mIsHight_SPL)
            {
                return false;
            }


            if (bDWG && !mIsHight_DWG)
            {
                return false;
            }

            if (bPRO && !mIsHight_PRO)
            {
                return false;
            }

            if (bPRO_PLUS && !mIsHight_PROPLUS)
            {
                return false;
            }


            return true;
        }

        internal Err_num NumError
        {
            get { return this.m_NumError; }
            set { this.m_NumError = value; }
        }
        internal string MsgError
        {
            get { return m_MsgError; }
            set { m_MsgError = value; }
        }

        /// <summary>
        /// With bOverWrite false, an error already recorded is kept, so the first failure wins. For
        /// example, after ERR_MEMORY a call with ERR_LICENSE and false changes nothing. Passing
        /// ERR_NONE always clears the message, even when stError is given.
        /// </summary>
        internal void WriteError(Err_num nError = Err_num.ERR_NONE, string stError = "", Boolean bOverWrite = true)
        {
            if (!bOverWrite && this.NumError != Err_num.ERR_NONE)
            {
                return;
            }

            this.NumError = nError;
            this.MsgError = (nError == Err_num.ERR_NONE ? string.Empty : stError);
        }

        /// <summary>
        /// Restores every setting and table to its default without reading any file. nFormat 0
        /// reads text and keeps ellipses, any other format explodes ellipses and skips text, and
        /// format 3 also skips points. mCadIni, the licence flags and the exclusion list are not
        /// touched.
        /// </summary>
        internal Boolean InitEnviron(Boolean bAppLoad, Int16 nFormat)
        {
            Int32 i1 = 0;
            Int32 i2 = 0;
            bReadADV = 0;
            mEpsQuote = 0.001;
            dMinRadiusCircle = 0.0;
            bConnette = true;
            dEpsConnette = 0.001;
            bIniConnette = false;
            bDisconnect = false;
            bDirezioneProfili = 0;
            bPoliToCircle = false;
            bPoliToCircle_Nums = 16;
            bPoliToCircle_EC = 0.05;
            bReadTesto = (nFormat == 0 ? true : false);
            dSpazioFont = 0.0;
            bEsplodeEllisse = (nFormat == 0 ? false : true);
            nArchiEllisse = 8;
            bReadPoint = (nFormat == 3 ? false : true);
            bReadSpline = false;
            bEsplodeSpline = true;
            dLenElement = 5.0;
            m_dSpessorePezzo = 20.0;
            bAssoluto = false;
            bQuoteKeep = false;
            bAltezza3D = false;
            bUseThickness2D = false;
            m_bLavDefCostrutto = false;
            bReadBlocchi = true;
            bAutoBlocchi = false;
            nUnitaMisura = 0;
            bDirZeta = false;
            bParamDef = true;
            this._bPrgEmpty = false;
            m_sPanLayer = "";
            m_bLogica = false;
            // Blanking all 100 entries makes the first entry empty, which ends the LayerOk and
            // BlockOk scans at once.
            for (i1 = 0; i1 < 100; i1++)
            {
                this.m_sLayer[i1] = this.m_sBlock[i1] = string.Empty;
            }
            m_SideDefault = 0;
            this.m_chgXY = false;
            // Sides are numbered from 1, so side index 0 gets the name "side1".
            for (i1 = 0; i1 < 6; i1++)
            {
                this.m_stSides[i1].Initialize((short)(i1 + 1));
            }
            // Each group is reset with its own index, so only group 0 gets the point IDs 1, 2 and
            // 3.
            for (i2 = 0; i2 < 6; i2++)
            {
                for (i1 = 0; i1 < 40; i1++)
                {
                    this.m_LavLayer[i2, i1].Initialize(i2);
                }
            }
            for (i1 = 0; i1 < 10; i1++)
            {
                this.m_GenPars[i1].Initialize();
            }
            for (i1 = 0; i1 < 50; i1++)
            {
                this.m_sRules[i1] = string.Empty;
            }
            this.chFormatField = '#';
            this.chFormatDec = '_';


            return true;

        }

        /// <summary>
        /// Reads the settings from an INI section. It stores the path and section, opens the file,
        /// runs LeggiChiave and then reads values. Many values are clamped or depend on nFormat and
        /// the licence flags. Work definitions and general parameters are read only for nFormat 0.
        /// With no path or section it falls back to InitEnviron(false, nFormat), sets bReadSpline
        /// from the SPL flag and returns true.
        /// </summary>
        internal Boolean InitEnviron(string sNomeIni, string sSezIni, Int16 nFormat)
        {
            Int32 i1 = 0;
            Int32 i2 = 0;
            Int32 i3 = 0;
            Int32 i5 = 0;
            Int32 i6 = 0;
            string sData = "";
            string sDec = "";
            string sText = "";
            string stLayer = "";
            string stData = "";
            string[] sParams = null;
            string[] sPars = null;

            m_pathNomeIni = sNomeIni;
            m_SezIni = sSezIni;

            bool bHasCadIni = false;
            if (string.IsNullOrEmpty(sNomeIni) || string.IsNullOrEmpty(sSezIni))
            {
                this.mCadIni = null;
            }
            else
            {
                this.mCadIni = new CadIniFile(m_pathNomeIni);
                bHasCadIni = true;
            }

            // LeggiChiave must run before any INI value is read, because the licence flags limit
            // bReadADV and bReadSpline.
            LeggiChiave();

            if (this.mCadIni == null)
            {
                InitEnviron(false, nFormat);

                this.bReadSpline = this.mIsHight_SPL;

                if (bHasCadIni)
                {
                    return false;
                }

                return true;
            }
            Int16 s2 = 0;
            // Values outside 0 to 2, mode 2 without PROPLUS and mode 1 without PRO all fall back
            // to 0; mode 2 without PROPLUS is not lowered to 1.
            bReadADV = (Int16)this.mCadIni.IniReadValueLong(sSezIni, "!CAD_READ_ADVANCED", 0);
            if (bReadADV < 0 || bReadADV > 2
                || bReadADV == 2 && !this.mIsHight_PROPLUS
                || bReadADV == 1 && !this.mIsHight_PRO
                )
            {
                bReadADV = 0;
            }

            // The INI value is in thousandths, made positive and clamped to 1 to 100, so 0.5 gives
            // 0.001, 250 gives 0.1 and -5 gives 0.005.
            mEpsQuote = Math.Abs(this.mCadIni.IniReadValueDouble(sSezIni, "!EPS_GEN", 1.0E+0));
            if (mEpsQuote < 1.0)
            {
                mEpsQuote = 1.0;
            }
            else if (mEpsQuote > 100.0)
            {
                mEpsQuote = 100.0;
            }
            mEpsQuote *= 0.001;

            dMinRadiusCircle = this.mCadIni.IniReadValueDouble(sSezIni, "!MIN_RADIUS_CIRCLE", 0.0);

            bConnette = this.mCadIni.IniReadValueBool(sSezIni, "!CONNETTE_FT", true);
            dEpsConnette = this.mCadIni.IniReadValueDouble(sSezIni, "!CONNETTE_FT_EPS", 1.0E-3);

            bIniConnette = this.mCadIni.IniReadValueBool(sSezIni, "!INI_CONNETTE_FT", false);
            // Read first and then overridden: with connection on, disconnection is always off.
            bDisconnect = this.mCadIni.IniReadValueBool(sSezIni, "!DISCONNECT_FT", true);
            if (bConnette)
            {
                bDisconnect = false;
            }
            // Values outside 0 to 2 become 0.
            bDirezioneProfili = (Int32)this.mCadIni.IniReadValueLong(sSezIni, "!PROJECT_SENSE", 0);
            if (bDirezioneProfili < 0 || bDirezioneProfili > 2)
            {
                bDirezioneProfili = 0;
            }

            // Text is read only for format 0; every other format ignores !READ_TESTO.
            bReadTesto = (nFormat == 0 ? this.mCadIni.IniReadValueBool(sSezIni, "!READ_TESTO", true) : false);
            dSpazioFont = this.mCadIni.IniReadValueDouble(sSezIni, "!SPAZIO_TFONT", 0.0);

            // The INI is not consulted here: format 0 keeps ellipses and every other format
            // explodes them.
            bEsplodeEllisse = (nFormat == 0 ? false : true);
            
            // No lower or upper bound is applied to the ellipse step count.
            nArchiEllisse = (Int32)this.mCadIni.IniReadValueLong(sSezIni, "!READ_ELLIPSE_STEP", 8);

            bPoliToCircle = this.mCadIni.IniReadValueBool(sSezIni, "!CONVERTI_POLYARC", false);
            // A count below 10 is raised to 10, so 6 becomes 10; the tolerance below is made
            // positive and raised to at least 0.005.
            bPoliToCircle_Nums = (Int32)this.mCadIni.IniReadValueLong(sSezIni, "!GIKI_POLYARC", 16);
            if (bPoliToCircle_Nums < 10)
            {
                bPoliToCircle_Nums = 10;
            }
            bPoliToCircle_EC = Math.Abs(this.mCadIni.IniReadValueDouble(sSezIni, "!GIKI_POLYARC_EPS", 5.0E-2));
            if (bPoliToCircle_EC < 5.0E-3)
            {
                bPoliToCircle_EC = 5.0E-3;
            }

            bReadPoint = (nFormat == 3 ? false : true);
            // Splines stay off in the INI path whatever the SPL licence flag says; only the no-INI
            // branch above copies that flag.
            bReadSpline = false;

            bEsplodeSpline = true;
            dLenElement = this.mCadIni.IniReadValueDouble(sSezIni, "!LEN_ELEMENTS", 2.5);

            m_dSpessorePezzo = this.mCadIni.IniReadValueDouble(sSezIni, "!SPESSORE_PEZZO", 20.0);
            bAssoluto = this.mCadIni.IniReadValueBool(sSezIni, "!IS_ASSOLUTO", false);
            // Formats 2 and 3 never use absolute coordinates, whatever the INI says.
            if (nFormat == 2 || nFormat == 3)
            {
                bAssoluto = false;
            }
            bQuoteKeep = this.mCadIni.IniReadValueBool(sSezIni, "!QUOTE_KEEP", false);
            // !READ_ALTEZZA_3D counts only for format 0, and !READ_THICKNESS only for format 0
            // when 3D height is off, so the two never both end up true.
            bAltezza3D = (nFormat == 0 ? mCadIni.IniReadValueBool(sSezIni, "!READ_ALTEZZA_3D", false) : false);
            bUseThickness2D = (!bAltezza3D && nFormat == 0 ? mCadIni.IniReadValueBool(sSezIni, "!READ_THICKNESS", false) : false);
            m_bLavDefCostrutto = this.mCadIni.IniReadValueBool(sSezIni, "!DEFAULT_COSTRUTTO", false);
            bReadBlocchi = this.mCadIni.IniReadValueBool(sSezIni, "!IMPORT_BLOCKS", true);
            // Automatic block definitions need block import, so with !IMPORT_BLOCKS false this key
            // is not read.
            bAutoBlocchi = (bReadBlocchi ? this.mCadIni.IniReadValueBool(sSezIni, "!AUTO_APPLY_DEF", false) : false);
            nUnitaMisura = (int)this.mCadIni.IniReadValueLong(sSezIni, "!UNITS_MEASURE", 0);
            bDirZeta = this.mCadIni.IniReadValueBool(sSezIni, "!Z_INVERTED", false);
            bParamDef = true;
            this._bPrgEmpty = mCadIni.IniReadValueBool(sSezIni, "!PRG_EMPTY_COMMENT", false);
            m_sPanLayer = mCadIni.IniReadValueString(sSezIni, "!PAN_LAYER", "").ToUpperInvariant();
            m_bLogica = this.mCadIni.IniReadValueBool(sSezIni, "!LAYER_LOGICA", false);
            // Both lists are blanked first so entries left over from an earlier call cannot
            // outlive a shorter new list.
            for (i1 = 0; i1 < 100; i1++)
            {
                m_sBlock[i1] = m_sLayer[i1] = string.Empty;
            }
            // Keys are numbered from 1, for example "!LAYER_V1" or "!LAYER_LOGIC1", and the first
            // missing key ends the list. If V1 and V3 are set but V2 is not, only V1 is loaded.
            for (i1 = 0; i1 < 100; i1++)
            {
                this.m_sLayer[i1] = mCadIni.IniReadValueString(sSezIni, (this.m_bLogica ? "!LAYER_LOGIC" : "!LAYER_V") + (i1 + 1).ToString(), "");
                if (string.IsNullOrEmpty(m_sLayer[i1]))
                {
                    break;
                }
            }
            for (i1 = 0; i1 < 100; i1++)
            {
                this.m_sBlock[i1] = mCadIni.IniReadValueString(sSezIni, (this.m_bLogica ? "!BLOCK_LOGIC" : "!BLOCK_V") + (i1 + 1).ToString(), "");
                if (string.IsNullOrEmpty(m_sBlock[i1]))
                {
                    break;
                }
            }
            m_SideDefault = (Int16)this.mCadIni.IniReadValueLong(sSezIni, "!FACCIA_DEFAULT", 0);
            if (m_SideDefault <= 1 || m_SideDefault > 6)
            {
                m_SideDefault = 0;
            }
            // These two vectors are reused for every side; each side's values overwrite the
            // previous ones before VectNorm is called.
            CAD_VECT vcTest1 = new CAD_VECT(0.0, 0.0, 1.0);
            CAD_VECT vcTest2 = new CAD_VECT(0.0, 0.0, 1.0);
            for (i1 = 0; i1 < 6; i1++)
            {
                // Every side is reset first; for any format other than 0, only side 1 then reads
                // its INI key and the other sides keep their defaults.
                this.m_stSides[i1].Initialize((short)(i1 + 1));

                if (i1 > 0 && nFormat > 0)
                {
                    continue;
                }

                // The key is "!FACCIA_<n>", with "_ALT3D" appended when 3D height is on, so the
                // two modes keep separate side setups.
                stLayer = mCadIni.IniReadValueString(sSezIni, "!FACCIA_" + (i1 + 1).ToString() + (bAltezza3D ? "_ALT3D" : ""), "");
                if (string.IsNullOrEmpty(stLayer))
                {
                    continue;
                }

                stLayer = stLayer.Trim(new char[] { ';' });
                // Up to 13 comma fields: name, P1 x y z, P2 x y z, P3 x y z, then the depth flag.
                // For example, "TOP,0,0,0,1,0,0,0,1,0,1" sets the name to "TOP", P2 to (1,0,0), P3
                // to (0,1,0) and nDeep to 1. Empty fields keep their defaults.
                sParams = stLayer.Replace("\"", "").Split(new char[] { ',' }, 13);
                if (sParams != null)
                {
                    if (sParams.GetLength(0) > 0 && !string.IsNullOrEmpty(sParams[0]))
                    {
                        this.m_stSides[i1].stName = sParams[0].ToUpperInvariant();
                    }
                    for (i2 = 0; i2 < 3; i2++)
                    {
                        if (sParams.GetLength(0) > 1 + i2 && !string.IsNullOrEmpty(sParams[1 + i2]))
                        {
                            this.m_stSides[i1].stP1[i2] = sParams[1 + i2].ToUpperInvariant();
                        }
                        if (sParams.GetLength(0) > 4 + i2 && !string.IsNullOrEmpty(sParams[4 + i2]))
                        {
                            this.m_stSides[i1].stP2[i2] = sParams[4 + i2].ToUpperInvariant();
                        }
                        if (sParams.GetLength(0) > 7 + i2 && !string.IsNullOrEmpty(sParams[7 + i2]))
                        {
                            this.m_stSides[i1].stP3[i2] = sParams[7 + i2].ToUpperInvariant();
                        }
                    }
                    if (sParams.GetLength(0) > 10 && !string.IsNullOrEmpty(sParams[10]))
                    {
                        this.m_stSides[i1].nDeep = (Int16)(CadType.CastToInt(sParams[10]) > 0 ? 1 : 0);
                    }
                }
                // P2 and P3 are normalised before use, so only their directions matter; "2,0,0"
                // and "1,0,0" give the same frame.
                vcTest1.cx = CadType.CastToDbl(this.m_stSides[i1].stP2[0]);
                vcTest1.cy = CadType.CastToDbl(this.m_stSides[i1].stP2[1]);
                vcTest1.cz = CadType.CastToDbl(this.m_stSides[i1].stP2[2]);
                vcTest1.VectNorm();
                this.m_stSides[i1].fcSide.p2.PntSet(vcTest1.cx, vcTest1.cy, vcTest1.cz);
                vcTest2.cx = CadType.CastToDbl(this.m_stSides[i1].stP3[0]);
                vcTest2.cy = CadType.CastToDbl(this.m_stSides[i1].stP3[1]);
                vcTest2.cz = CadType.CastToDbl(this.m_stSides[i1].stP3[2]);
                vcTest2.VectNorm();
                this.m_stSides[i1].fcSide.p3.PntSet(vcTest2.cx, vcTest2.cy, vcTest2.cz);

                // Sides 1 and 2, and side 3 without 3D height, are classified by the X and Y
                // components; side 3 with 3D height uses X and Z; sides 4 to 6 keep no mirror and
                // no rotation. Components beyond ±0.5 count as an axis. For example, P2 (-1,0,0)
                // with P3 (0,-1,0) sets both mirrors, and P2 (0,1,0) with P3 (1,0,0) sets mirror X
                // and a rotation of 90.
                if (i1 == 0 || i1 == 1 || (i1 == 2 && !bAltezza3D))
                {
                    if (vcTest1.cx > 0.5)
                    {
                        if (vcTest2.cy < -0.5)
                        {
                            this.m_stSides[i1].bMirrorY = true;
                        }
                    }
                    else if (vcTest1.cx < -0.5)
                    {
                        this.m_stSides[i1].bMirrorX = true;
                        if (vcTest2.cy < -0.5)
                        {
                            this.m_stSides[i1].bMirrorY = true;
                        }
                    }
                    else if (vcTest1.cy > 0.5)
                    {
                        if (vcTest2.cx > 0.5)
                        {
                            this.m_stSides[i1].bMirrorX = true;
                            this.m_stSides[i1].angleRot = 90;
                        }
                        else if (vcTest2.cx < -0.5)
                        {
                            this.m_stSides[i1].angleRot = -90;
                        }
                    }
                    else if (vcTest1.cy < -0.5)
                    {
                        this.m_stSides[i1].angleRot = 90;
                        if (vcTest2.cx < -0.5)
                        {
                            this.m_stSides[i1].bMirrorY = true;
                        }
                    }
                }
                else if (i1 == 2)
                {
                    // Same decision table as above, with Z taking the place of Y, for side 3 when
                    // the third axis is height.
                    if (vcTest1.cx > 0.5)
                    {
                        if (vcTest2.cz < -0.5)
                        {
                            m_stSides[i1].bMirrorY = true;
                        }
                    }
                    else if (vcTest1.cx < -0.5)
                    {
                        m_stSides[i1].bMirrorX = true;
                        if (vcTest2.cz < -0.5)
                        {
                            m_stSides[i1].bMirrorY = true;
                        }
                    }
                    else if (vcTest1.cz > 0.5)
                    {
                        if (vcTest2.cx > 0.5)
                        {
                            m_stSides[i1].bMirrorX = true;
                            m_stSides[i1].angleRot = 90;
                        }
                        else if (vcTest2.cx < -0.5)
                        {
                            m_stSides[i1].angleRot = -90;
                        }
                    }
                    else if (vcTest1.cz < -0.5)
                    {
                        m_stSides[i1].angleRot = 90;
                        if (vcTest2.cx < -0.5)
                        {
                            m_stSides[i1].bMirrorY = true;
                        }
                    }
                }

            }
            m_chgXY = (Math.Abs(this.m_stSides[0].fcSide.p2.y) > 0.5 ? true : false);

            // A comma list of side flags with quotes and semicolons removed; at least two fields
            // are needed. A field that converts to 0 disables that side, and an empty field leaves
            // it enabled. For example, "1,0,1" disables side 2 only.
            stData = mCadIni.IniReadValueString(sSezIni, "!FACCIA_USE" + (bAltezza3D ? "_ALT3D" : ""), "");
            if (!string.IsNullOrEmpty(stData))
            {
                stData = stData.Replace("\"", "");
                stData = stData.Replace(";", "");
                sParams = stData.Split(new char[] { ',' }, 7);
                if (sParams != null && sParams.GetLength(0) > 1)
                {
                    for (i1 = 0; i1 < 6; i1++)
                    {
                        if (sParams.GetLength(0) <= i1)
                        {
                            break;
                        }
                        if (!string.IsNullOrEmpty(sParams[i1]))
                        {
                            s2 = (Int16)CadType.CastToInt(sParams[i1], 0);
                            if (s2 == 0)
                            {
                                this.m_stSides[i1].bEnabled = false;
                            }
                        }
                    }
                }
            }

            chFormatField = '#';
            chFormatDec = '_';
            // Separators are configurable only in modes 1 and 2. The field separator must be one
            // of "#~&%${}", otherwise it becomes '#'. The decimal mark must be '_', '.' or ',',
            // otherwise it becomes '.', and it also becomes '.' if it equals the field separator;
            // so ',' as field separator with ',' as decimal gives '.'.
            if (bReadADV > 0)
            {
                stData = mCadIni.IniReadValueString(sSezIni, "!PARAM_SEPARATOR", "#");
                chFormatField = stData[0];
                if ("#~&%${}".IndexOf(chFormatField) < 0)
                {
                    chFormatField = '#';
                }
                stData = mCadIni.IniReadValueString(sSezIni, "!DECIMAL_SEPARATOR", ".");
                chFormatDec = stData[0];
                if ("_.,".IndexOf(chFormatDec) < 0)
                {
                    chFormatDec = '.';
                }
                if (chFormatDec == chFormatField)
                {
                    chFormatDec = '.';
                }
            }


            // All 50 rule keys are read even past gaps, unlike the layer lists, because rules are
            // addressed directly by number.
            for (i1 = 0; i1 < 50; i1++)
            {
                m_sRules[i1] = mCadIni.IniReadValueString(sSezIni, "!RULE_" + (i1 + 1).ToString(), "");
            }
            // The tables are reset on every call, so an INI for another format leaves them empty
            // instead of keeping old entries.
            for (i2 = 0; i2 < 6; i2++)
            {
                for (i1 = 0; i1 < 40; i1++)
                {
                    m_LavLayer[i2, i1].Initialize(i2);
                }
            }
            for (i1 = 0; i1 < 10; i1++)
            {
                m_GenPars[i1].Initialize();
            }
            // Work definitions and general parameters exist only for format 0; lookups for other
            // formats find empty tables and match nothing.
            if (nFormat == 0)
            {
                for (i2 = 0; i2 < 6; i2++)
                {
                    i6 = 0;
                    if (i2 == 0)
                    {
                        stData = "L";
                    }
                    else if (i2 == 1)
                    {
                        stData = "V";
                    }
                    else if (i2 == 2)
                    {
                        stData = "H";
                    }
                    else if (i2 == 3)
                    {
                        stData = "G";
                    }
                    else if (i2 == 4)
                    {
                        stData = "PUNTO";
                    }
                    else if (i2 == 5)
                    {
                        stData = "PROPRIETA";
                    }
                    sDec = stData + "L";
                    Boolean onlyLayer = false;
                    // Groups 2, 3 and 5 describe blocks, so they are skipped completely when
                    // blocks are not imported; group 4 is still read.
                    if (i2 == 2 || i2 == 3 || i2 == 5)
                    {
                        if (!bReadBlocchi)
                        {
                            continue;
                        }
                        onlyLayer = true;
                    }

                    Boolean bEnabled = false;
                    for (i1 = 0; i1 < 40; i1++)
                    {
                        // Entries are numbered from 1, for example "L1" to "L40", and the first
                        // missing key ends the group.
                        sData = mCadIni.IniReadValueString(sSezIni, stData + (i1 + 1).ToString(), "").Trim();
                        if (string.IsNullOrEmpty(sData))
                        {
                            break;
                        }
                        // A "USE_<key>" set to false skips the entry without taking a slot, so the
                        // next kept entry fills the same slot.
                        if (mCadIni.IniReadValueBool(sSezIni, "USE_" + stData + (i1 + 1).ToString(), true))
                        {
                            sDec = mCadIni.IniReadValueString(sSezIni, sDec + (i1 + 1).ToString(), "").Trim();
                            sText = string.Empty;
                            sData = sData.Replace("\"", "");
                            sData = sData.Replace(";", "");
                            sData = sData.Trim(new char[] { ';' });
                            i3 = sData.IndexOf(';');
                            if (i3 > 0)
                            {
                                sText = sData.Substring(i3 + 1);
                                sData = sData.Substring(0, i3);
                            }
                            // The entry holds up to 5 comma fields: name, code, a third field
                            // (type for group 0, sub-name for groups 4 and 5) and a no-connect
                            // flag.
                            sParams = sData.Split(new char[] { ',' }, 5);
                            // An entry with no name or no code is cleared and skipped; i6 does not
                            // advance, so entries stay packed.
                            if (sParams == null || sParams.GetLength(0) <= 1 || string.IsNullOrEmpty(sParams[0]))
                            {
                                m_LavLayer[i2, i6].Initialize(i2);

                                continue;
                            }

                            // Point and property entries always get code 2010, so any code written
                            // in the INI for them is ignored.
                            if (i2 == 4 || i2 == 5)
                            {
                                sParams[1] = (2010).ToString();
                            }

                            if (!string.IsNullOrEmpty(sParams[1]))
                            {
                                m_LavLayer[i2, i6].copNAME = (bReadADV < 2 || string.IsNullOrEmpty(sDec) ? sParams[0].ToUpperInvariant() : sDec);
                                m_LavLayer[i2, i6].copCODE = (Int16)CadType.CastToInt(sParams[1]);
                                if (m_LavLayer[i2, i6].copCODE > 0 && i2 == 0)
                                {
                                    if (sParams.GetLength(0) > 2 && !string.IsNullOrEmpty(sParams[2]))
                                    {
                                        m_LavLayer[i2, i6].nTipo = (Int16)CadType.CastToInt(sParams[2]);
                                    }
                                }
                                // Codes above 1000 are not accepted in groups 0 and 3; the code
                                // becomes 0 and the entry is cleared below.
                                if ((i2 == 0 || i2 == 3) && m_LavLayer[i2, i6].copCODE > 1000)
                                {
                                    m_LavLayer[i2, i6].copCODE = 0;
                                }

                                if (m_LavLayer[i2, i6].copCODE > 0)
                                {
                                    // Groups 4 and 5 need a sub-name, stored lower-case with
                                    // spaces turned into '~'; " Drill Bit " becomes "drill~bit".
                                    // Without one the entry is dropped.
                                    if (i2 == 4 || i2 == 5)
                                    {
                                        if (sParams.Length > 2 && !string.IsNullOrEmpty(sParams[2].Trim()))
                                        {
                                            m_LavLayer[i2, i6].subNAME = sParams[2].Trim().ToLowerInvariant();
                                            m_LavLayer[i2, i6].subNAME = m_LavLayer[i2, i6].subNAME.Replace(' ', '~');
                                        }
                                        else
                                        {
                                            m_LavLayer[i2, i6].copCODE = 0;
                                        }
                                    }
                                }

                                // A true fourth field sets noConnect, which makes CanConnectLayer
                                // refuse layers matching this entry.
                                bEnabled = (sParams.Length > 3 && !string.IsNullOrEmpty(sParams[3].Trim()) ? CadType.CastToBool(sParams[3].Trim(), false) : false);
                                if (bEnabled)
                                {
                                    m_LavLayer[i2, i6].noConnect = true;
                                }

                            }
                            // A non-positive code clears the slot; only the else branch advances
                            // i6, so a rejected entry is overwritten by the next one. For example,
                            // L1 valid and L2 with code 0 leaves L3 in slot 1.
                            if (m_LavLayer[i2, i6].copCODE <= 0)
                            {
                                m_LavLayer[i2, i6].Initialize(i2);
                            }
                            else
                            {
                                if (!string.IsNullOrEmpty(sText))
                                {
                                    // In sText, the part after the last '&' sets the point IDs.
                                    // For example, "&{4,5,6}" loses its braces and gives nIdPnt 4,
                                    // 5 and 6, while empty or non-numeric fields keep the current
                                    // values.
                                    i3 = sText.LastIndexOf('&');
                                    if (i3 >= 0)
                                    {
                                        stData = sText.Substring(i3 + 1);
                                        if (i3 == 0)
                                        {
                                            sText = "";
                                        }
                                        else
                                        {
                                            sText = sText.Substring(0, i3);
                                        }
                                        stData = stData.Replace("{", "");
                                        stData = stData.Replace("}", "");
                                        sPars = stData.Split(new char[] { ',' }, 4);
                                        if (sPars != null)
                                        {
                                            if (sPars.GetLength(0) > 0 && !string.IsNullOrEmpty(sPars[0]))
                                            {
                                                m_LavLayer[i2, i6].nIdPnt[0] = CadType.CastToInt(sPars[0], m_LavLayer[i2, i6].nIdPnt[0]);
                                            }
                                            if (sPars.GetLength(0) > 1 && !string.IsNullOrEmpty(sPars[1]))
                                            {
                                                m_LavLayer[i2, i6].nIdPnt[1] = CadType.CastToInt(sPars[1], m_LavLayer[i2, i6].nIdPnt[1]);
                                            }
                                            if (sPars.GetLength(0) > 2 && !string.IsNullOrEmpty(sPars[2]))
                                            {
                                                m_LavLayer[i2, i6].nIdPnt[2] = CadType.CastToInt(sPars[2], m_LavLayer[i2, i6].nIdPnt[2]);
                                            }
                                        }
                                    }

                                    if (!string.IsNullOrEmpty(sText))
                                    {
                                        // The rest of sText holds up to 30 ';'-separated
                                        // parameters, each "name,id,default,mult,rule,string"; i3
                                        // counts only the ones kept, so arrParams stays packed.
                                        sPars = sText.Split(new char[] { ';' }, 30);
                                        if (sPars != null)
                                        {
                                            i3 = 0;
                                            for (i5 = 0; i5 < 30; i5++)
                                            {
                                                if (sPars.GetLength(0) <= i5)
                                                {
                                                    break;
                                                }
                                                if (!string.IsNullOrEmpty(sPars[i5]))
                                                {
                                                    sParams = sPars[i5].Split(new char[] { ',' }, 7);
                                                    if (sParams != null && sParams.GetLength(0) >= 2 && !string.IsNullOrEmpty(sParams[0]) && !string.IsNullOrEmpty(sParams[1]))
                                                    {
                                                        onlyLayer = false;
                                                        // A non-numeric ID must be a property name known to
                                                        // FieldNameToId; unknown names give 0 and are
                                                        // skipped. Property parameters are then validated as
                                                        // single letters and stored with a leading "&".
                                                        if (!CadType.IsNumeric(sParams[1]))
                                                        {
                                                            m_LavLayer[i2, i6].arrParams[i3].nID = FieldNameToId(sParams[1]);
                                                            if (m_LavLayer[i2, i6].arrParams[i3].nID == 0)
                                                            {
                                                                continue;
                                                            }
                                                            if (m_LavLayer[i2, i6].arrParams[i3].nID == -9)
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].bString = true;
                                                            }
                                                            onlyLayer = true;
                                                        }
                                                        else
                                                        {
                                                            // A numeric ID must be positive; anything else
                                                            // resets the slot and skips the parameter.
                                                            m_LavLayer[i2, i6].arrParams[i3].nID = CadType.CastToInt(sParams[1], 0);
                                                            if (m_LavLayer[i2, i6].arrParams[i3].nID <= 0)
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].nID = 0;
                                                                continue;
                                                            }
                                                        }
                                                        stData = sParams[0];
                                                        if (onlyLayer)
                                                        {
                                                            // Property names must be a single letter.
                                                            if (stData.Length > 1 || !char.IsLetter(stData[0]))
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].nID = 0;
                                                                continue;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            // Technology names are one character, or '&'
                                                            // followed by a letter and at most one more
                                                            // character, with no other '&'. "D", "&R" and "&DX"
                                                            // are accepted; "AB" and "&&" are rejected.
                                                            if (stData.Length > 3 || stData.LastIndexOf('&') > 0
                                                                || stData.Length > 1 && !(stData[0] == '&' && char.IsLetter(stData[1]))
                                                                )
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].nID = 0;
                                                                continue;
                                                            }
                                                        }
                                                        // The "&" prefix on property names makes
                                                        // LeggiTecnologiaLayer and the default pass of
                                                        // LeggiTecnologiaBlock skip these slots.
                                                        m_LavLayer[i2, i6].arrParams[i3].stNAME = (onlyLayer ? "&" : "") + stData.ToUpperInvariant();
                                                        if (sParams.GetLength(0) > 2 && !string.IsNullOrEmpty(sParams[2]))
                                                        {
                                                            // '~' stands for ';' in defaults, because ';'
                                                            // separates parameters in the INI text.
                                                            m_LavLayer[i2, i6].arrParams[i3].stDef = sParams[2].Replace('~', ';');
                                                        }
                                                        if (sParams.GetLength(0) > 3 && !string.IsNullOrEmpty(sParams[3]))
                                                        {
                                                            m_LavLayer[i2, i6].arrParams[i3].stMult = sParams[3];
                                                        }
                                                        if (sParams.GetLength(0) > 4)
                                                        {
                                                            if (!string.IsNullOrEmpty(sParams[4]) && CadType.IsNumeric(sParams[4]))
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].nRULE = (Int16)CadType.CastToInt(sParams[4]);
                                                            }
                                                            // The string flag counts only for technology
                                                            // parameters and only when the sixth field is
                                                            // numeric.
                                                            if (!onlyLayer && sParams.GetLength(0) > 5 && CadType.IsNumeric(sParams[5]))
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].bString = (CadType.CastToInt(sParams[5], 0, 0, 1) > 0 ? true : false);
                                                            }
                                                            // Rules outside 0 to 50 become 0, the "no rule"
                                                            // value that ApplicaRule also rejects.
                                                            if (m_LavLayer[i2, i6].arrParams[i3].nRULE < 0 || m_LavLayer[i2, i6].arrParams[i3].nRULE > 50)
                                                            {
                                                                m_LavLayer[i2, i6].arrParams[i3].nRULE = 0;
                                                            }
                                                        }
                                                        i3++;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // i6 advances only for kept entries, which keeps each group's
                                // slots packed for the lookups that stop at the first empty name.
                                i6++;
                            }
                        }
                    }
                }
                // Parametri Generali
                sData = mCadIni.IniReadValueString(sSezIni, "!LP_GEN", "").Trim();
                sData = sData.Replace("\"", "");
                sData = sData.Replace(";", "");
                sData = sData.Trim(new char[] { ';' });
                // General parameters: each is "name,id,default,mult,rule" and needs a positive
                // numeric ID.
                if (!string.IsNullOrEmpty(sData))
                {
                    sPars = sData.Split(new char[] { ';' }, 11);
                    if (sPars != null)
                    {
                        i3 = 0;
                        for (i5 = 0; i5 < 10; i5++)
                        {
                            if (sPars.GetLength(0) <= i5)
                            {
                                break;
                            }
                            if (!string.IsNullOrEmpty(sPars[i5]))
                            {
                                sParams = sPars[i5].Split(new char[] { ',' }, 7);
                                if (sParams != null && sParams.GetLength(0) >= 2 && !string.IsNullOrEmpty(sParams[0]) && !string.IsNullOrEmpty(sParams[1]))
                                {
                                    m_GenPars[i3].nID = CadType.CastToInt(sParams[1], 0);
                                    if (m_GenPars[i3].nID <= 0)
                                    {
                                        m_GenPars[i3].nID = 0;
                                        continue;
                                    }
                                    stData = sParams[0];
                                    // Names are cut to two characters, and a two-character name
                                    // not starting with '&' is cut to one; the last character must
                                    // be a letter. "ABC" becomes "A", "&D" stays, and "1" or "&1"
                                    // is rejected.
                                    if (stData.Length > 2)
                                    {
                                        stData = stData.Substring(0, 2);
                                    }
                                    if (stData.Length == 2 && stData[0] != '&')
                                    {
                                        stData = stData.Substring(0, 1);
                                    }
                                    if (!char.IsLetter(stData[stData.Length - 1]))
                                    {
                                        m_GenPars[i3].nID = 0;
                                        continue;
                                    }
                                    m_GenPars[i3].stNAME = stData.ToUpperInvariant();
                                    if (sParams.GetLength(0) > 2 && !string.IsNullOrEmpty(sParams[2]))
                                    {
                                        m_GenPars[i3].stDef = sParams[2].Replace('~', ';');
                                    }
                                    if (sParams.GetLength(0) > 3 && !string.IsNullOrEmpty(sParams[3]))
                                    {
                                        m_GenPars[i3].stMult = sParams[3];
                                    }
                                    if (sParams.GetLength(0) > 4)
                                    {
                                        if (!string.IsNullOrEmpty(sParams[4]) && CadType.IsNumeric(sParams[4]))
                                        {
                                            m_GenPars[i3].nRULE = (short)CadType.CastToInt(sParams[4], 0);
                                        }
                                        // Rules outside 0 to 50 fall back to 0, as for layer
                                        // parameters.
                                        if (m_GenPars[i3].nRULE < 0 || m_GenPars[i3].nRULE > 50)
                                        {
                                            m_GenPars[i3].nRULE = 0;
                                        }
                                    }
                                    i3++;
                                }
                            }
                        }
                    }
                }
            }

            return true;
        }

        internal Boolean IsVerbose { get { return (m_Verbose && !m_ImportMinimal && !string.IsNullOrEmpty(m_stVerbose) ? true : false); } }
        /// <summary>
        /// Builds the report key for an entity; side 1 is the default and is omitted. For example,
        /// ("WALL", 3) gives "LYR=WALL;SID=3;" and ("", 1) gives "".
        /// </summary>
        internal string EntityToString(string nameLayer, short numFaccia)
        {
            string stVal = "";
            if (!string.IsNullOrEmpty(nameLayer))
            {
                stVal = stVal + "LYR=" + nameLayer + ";";
            }
            if (numFaccia != 1)
            {
                stVal = stVal + "SID=" + numFaccia.ToString() + ";";
            }

            return stVal;
        }
        /// <summary>
        /// Writes a header when the report file does not exist yet, then appends the line. An empty
        /// line only ensures the header, and any I/O error ends the call silently so reporting
        /// never stops an import.
        /// </summary>
        internal void AppendFileReport(string szLine)
        {
            if (!IsVerbose)
            {
                return;
            }

            try
            {
                if (!File.Exists(this.m_stVerbose))
                {
                    using (StreamWriter sw = File.CreateText(this.m_stVerbose))
                    {
                        sw.WriteLine("**************************************");
                        sw.WriteLine(m_sNomeDxf);
                        sw.WriteLine("**************************************");
                        sw.WriteLine();
                        sw.WriteLine("QUOTE DI FACCIA LAVORAZIONI");
                        sw.WriteLine("bAltezza3D : " + bAltezza3D.ToString());
                    }
                }
            }
            catch
            {
                return;
            }
            if (string.IsNullOrEmpty(szLine))
            {
                return;
            }
            try
            {
                using (StreamWriter sw = File.AppendText(m_stVerbose))
                {
                    sw.WriteLine(szLine);
                }
            }
            catch
            {
                return;
            }

            return;
        }

        /// <summary>
        /// Decides whether a layer is imported and whether it is the piece layer. m_sLayer works as
        /// an exclusion list or, with m_bLogica, an inclusion list. A name starting with
        /// m_sPanLayer is then checked for a side marker right after that prefix. isLayerPiece
        /// stays true only on the returns inside the piece-layer branch.
        /// </summary>
        internal Boolean LayerOk(string nameElement, ref Boolean isLayerPiece)
        {

            isLayerPiece = false;
            if (string.IsNullOrEmpty(nameElement))
            {
                // An unnamed entity passes only when the list is an exclusion list.
                if (this.m_bLogica)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }

            Boolean b1 = false;
            Int32 i3 = 0;

            for (i3 = 0; i3 < 100; i3++)
            {
                if (string.IsNullOrEmpty(this.m_sLayer[i3]))
                {
                    break;
                }
                // Equal length plus a case-insensitive prefix test amounts to a case-insensitive
                // equality check.
                if (this.m_sLayer[i3].Length == nameElement.Length && nameElement.StartsWith(this.m_sLayer[i3], StringComparison.InvariantCultureIgnoreCase))
                {
                    if (!this.m_bLogica)
                    {
                        return false;
                    }
                    b1 = true;
                    break;
                }
            }

            // The piece layer itself, for example "PAN" with name "pan", is accepted as the piece
            // layer at once.
            if (!string.IsNullOrEmpty(this.m_sPanLayer) && nameElement.StartsWith(this.m_sPanLayer, StringComparison.InvariantCultureIgnoreCase))
            {
                isLayerPiece = true;
                if (this.m_sPanLayer.Length == nameElement.Length)
                {
                    return true;
                }
                // Without any "top", "lato1", "lato2" or "bot" after the first character
                // (lower-case search), the name is accepted only when not in inclusion mode, even
                // if it is listed.
                if (nameElement.IndexOf("top") <= 0 && nameElement.IndexOf("lato1") <= 0 && nameElement.IndexOf("lato2") <= 0 && nameElement.IndexOf("bot") <= 0)
                {
                    if (this.m_bLogica)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                // In mode 0 the "lato2" and then "bot" markers are looked for after the prefix. A
                // marker right after the prefix, as in "PANlato2" or "PANbot", is a piece layer; a
                // marker further on passes unless inclusion mode rejects an unlisted name. "top"
                // and "lato1" fall through to the final test.
                if (this.bReadADV == 0)
                {
                    if (this.m_sPanLayer.IndexOf("lato2") < 0)
                    {
                        i3 = nameElement.IndexOf("lato2");
                    }
                    else
                    {
                        i3 = nameElement.IndexOf("lato2", this.m_sPanLayer.Length);
                    }
                    if (i3 > 0)
                    {
                        if (i3 == this.m_sPanLayer.Length)
                        {
                            return true;
                        }
                        else if (this.m_bLogica && !b1)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }

                    if (this.m_sPanLayer.IndexOf("bot") < 0)
                    {
                        i3 = nameElement.IndexOf("bot");
                    }
                    else
                    {
                        i3 = nameElement.IndexOf("bot", this.m_sPanLayer.Length);
                    }
                    if (i3 > 0)
                    {
                        if (i3 == this.m_sPanLayer.Length)
                        {
                            return true;
                        }
                        else if (this.m_bLogica && !b1)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // In modes 1 and 2 the field separator must follow the prefix directly, as in
                    // "PAN#top". With no separator, or one at index 0, the inclusion rule decides;
                    // a separator further on falls through to the final test.
                    i3 = nameElement.IndexOf(this.chFormatField);
                    if (i3 == this.m_sPanLayer.Length)
                    {
                        return true;
                    }
                    else if (i3 <= 0)
                    {
                        if (this.m_bLogica && !b1)
                        {
                            return false;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }

            // Reached when no piece-layer rule decided: the flag is cleared and only membership in
            // the inclusion list matters.
            isLayerPiece = false;
            if (this.m_bLogica && !b1)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// With block import off, only unnamed entities pass. With it on, the block list works like
        /// the layer list: in exclusion mode a listed name fails and in inclusion mode only listed
        /// names pass. For example, in exclusion mode with "ABC" listed, "abc" is rejected.
        /// </summary>
        internal Boolean BlockOk(string nameElement)
        {
            if (!this.bReadBlocchi && string.IsNullOrEmpty(nameElement))
            {
                return true;
            }

            if (!this.bReadBlocchi)
            {
                return false;
            }

            if (string.IsNullOrEmpty(nameElement))
            {
                if (this.m_bLogica)
                {
                    return false;
                }

                return true;
            }

            for (int i3 = 0; i3 < 100; i3++)
            {
                if (string.IsNullOrEmpty(this.m_sBlock[i3]))
                {
                    break;
                }
                if (this.m_sBlock[i3].Length == nameElement.Length && string.Compare(nameElement, this.m_sBlock[i3], StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    if (this.m_bLogica)
                    {
                        return true;
                    }

                    return false;
                }
            }

            if (this.m_bLogica)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// True when the name equals, ignoring case, the copNAME of an entry in group 2, 3 or 5,
        /// the block groups; each group scan stops at its first empty slot.
        /// </summary>
        internal Boolean CercaBlocco(string nameElement)
        {
            if (string.IsNullOrEmpty(nameElement))
            {
                return false;
            }

            if (!this.bReadBlocchi)
            {
                return false;
            }

            Int32 i1 = 2;
            for (int i3 = 0; i3 < 40; i3++)
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                {
                    break;
                }
                if (string.Compare(nameElement, this.m_LavLayer[i1, i3].copNAME, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return true;
                }
            }

            i1 = 3;
            for (int i3 = 0; i3 < 40; i3++)
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                {
                    break;
                }
                if (string.Compare(nameElement, this.m_LavLayer[i1, i3].copNAME, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return true;
                }
            }

            i1 = 5;
            for (int i3 = 0; i3 < 40; i3++)
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                {
                    break;
                }
                if (string.Compare(nameElement, this.m_LavLayer[i1, i3].copNAME, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }



        /// <summary>
        /// True when any group 1 entry matches the layer through MatchCodice under the current read
        /// mode.
        /// </summary>
        internal Boolean VerificaCodiceMacro(string nameLayer)
        {
            if (string.IsNullOrEmpty(nameLayer))
            {
                return false;
            }

            Int32 i1 = 1;
            for (int i3 = 0; i3 < 40; i3++)
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                {
                    break;
                }
                if (MatchCodice(nameLayer, this.m_LavLayer[i1, i3].copCODE, this.m_LavLayer[i1, i3].copNAME))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the group 0 entry for the layer and reports whether its type is 1. In mode 0 the
        /// longest matching copNAME wins, so "FRES" beats "FR" for "FRES12", and the first wins
        /// among equal lengths; in modes 1 and 2 the first match wins.
        /// </summary>
        internal Boolean VerificaFresata(string nameLayer)
        {
            if (string.IsNullOrEmpty(nameLayer))
            {
                return false;
            }

            Int32 i1 = 0;
            Int32 i2 = -1;

            for (int i3 = 0; i3 < 40; i3++)
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                {
                    break;
                }
                if (MatchCodice(nameLayer, this.m_LavLayer[i1, i3].copCODE, this.m_LavLayer[i1, i3].copNAME))
                {
                    if (this.bReadADV == 0)
                    {
                        if (i2 < 0)
                        {
                            i2 = i3;
                        }
                        else if (this.m_LavLayer[i1, i3].copNAME.Length > this.m_LavLayer[i1, i2].copNAME.Length)
                        {
                            i2 = i3;
                        }
                    }
                    else
                    {
                        i2 = i3;
                        break;
                    }
                }
            }
            if (i2 >= 0)
            {
                if (this.m_LavLayer[i1, i2].nTipo != 1)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        internal Boolean VerificaPunto(string nameLayer, Boolean onlyWorkL = false)
        {
            Int16 i1 = 0;
            Int32 i2 = 0;
            return VerificaPunto(nameLayer, onlyWorkL, ref i1, ref i2);
        }

        /// <summary>
        /// Tries group 0 and then, unless onlyWorkL is set, group 1, returning the group and slot
        /// of the best match. A group 0 match is a point only when its type is 0, and a non-zero
        /// type returns false without trying group 1, though nGroup and nIdGr still point to that
        /// entry. Any group 1 match returns true.
        /// </summary>
        internal Boolean VerificaPunto(string nameLayer, Boolean onlyWorkL, ref short nGroup, ref Int32 nIdGr)
        {
            nGroup = -1;
            nIdGr = -1;
            if (string.IsNullOrEmpty(nameLayer))
            {
                return false;
            }

            Int16 i1 = 0;
            Int32 i2 = -1;

            for (i1 = 0; i1 <= 1; i1++)
            {
                i2 = -1;
                for (int i3 = 0; i3 < 40; i3++)
                {
                    if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                    {
                        break;
                    }
                    if (MatchCodice(nameLayer, this.m_LavLayer[i1, i3].copCODE, this.m_LavLayer[i1, i3].copNAME))
                    {
                        if (this.bReadADV == 0)
                        {
                            if (i2 < 0)
                            {
                                i2 = i3;
                            }
                            else if (this.m_LavLayer[i1, i3].copNAME.Length > this.m_LavLayer[i1, i2].copNAME.Length)
                            {
                                i2 = i3;
                            }
                        }
                        else
                        {
                            i2 = i3;
                            break;
                        }
                    }
                }
                if (i2 >= 0)
                {
                    nGroup = i1;
                    nIdGr = i2;

                    if (i1 == 0)
                    {
                        if (this.m_LavLayer[i1, i2].nTipo != 0)
                        {
                            return false;
                        }

                        return true;
                    }

                    return true;
                }
                if (onlyWorkL)
                {
                    break;
                }
            }

            return false;
        }

        /// <summary>
        /// Groups 0, 1 and 4 are checked with the same best-match rule; groups 2, 3 and 5 are
        /// skipped. The layer may connect unless the chosen entry in any of those groups has
        /// noConnect; an unnamed layer always may.
        /// </summary>
        internal Boolean CanConnectLayer(string nameLayer)
        {
            if (string.IsNullOrEmpty(nameLayer))
            {
                return true;
            }

            Int16 i1 = 0;
            Int32 i2 = 0;

            for (i1 = 0; i1 < 6; i1++)
            {
                if (i1 == 2 || i1 == 3 || i1 == 5)
                {
                    continue;
                }

                i2 = -1;
                for (int i3 = 0; i3 < 40; i3++)
                {
                    if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                    {
                        break;
                    }
                    if (MatchCodice(nameLayer, this.m_LavLayer[i1, i3].copCODE, this.m_LavLayer[i1, i3].copNAME))
                    {
                        if (this.bReadADV == 0)
                        {
                            if (i2 < 0)
                            {
                                i2 = i3;
                            }
                            else if (this.m_LavLayer[i1, i3].copNAME.Length > this.m_LavLayer[i1, i2].copNAME.Length)
                            {
                                i2 = i3;
                            }
                        }
                        else
                        {
                            i2 = i3;
                            break;
                        }
                    }
                }
                if (i2 >= 0)
                {
                    if (this.m_LavLayer[i1, i2].noConnect)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the slot of the best match in nGroup, or -1. For group 2 the layer name must
        /// also have the same length as copNAME, so only full-name matches count there.
        /// </summary>
        internal Int32 LeggiCodicePunto(string nameLayer, Int16 nGroup)
        {
            if (string.IsNullOrEmpty(nameLayer))
            {
                return -1;
            }

            Int16 i1 = nGroup;
            Int32 i2 = -1;

            for (int i3 = 0; i3 < 40; i3++)
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, i3].copNAME))
                {
                    break;
                }
                if (MatchCodice(nameLayer, this.m_LavLayer[i1, i3].copCODE, this.m_LavLayer[i1, i3].copNAME))
                {
                    if (nGroup == 2 && this.m_LavLayer[i1, i3].copNAME.Length != nameLayer.Length)
                    {
                        continue;
                    }
                    if (this.bReadADV == 0)
                    {
                        if (i2 < 0)
                        {
                            i2 = i3;
                        }
                        else if (this.m_LavLayer[i1, i3].copNAME.Length > this.m_LavLayer[i1, i2].copNAME.Length)
                        {
                            i2 = i3;
                        }
                    }
                    else
                    {
                        i2 = i3;
                        break;
                    }
                }
            }

            return i2;
        }

        /// <summary>
        /// Out-of-range group or slot gives 0, 0, 0; otherwise it returns the three point IDs
        /// stored for that entry.
        /// </summary>
        internal void LeggiCodiciApplicazione(Int16 nGroup, Int32 nElement, ref Int32 nIdX, ref Int32 nIdY, ref Int32 nIdZ)
        {
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                nIdX = 0;
                nIdY = 0;
                nIdZ = 0;
                return;
            }
            Int16 i1 = nGroup;
            nIdX = m_LavLayer[i1, nElement].nIdPnt[0];
            nIdY = m_LavLayer[i1, nElement].nIdPnt[1];
            nIdZ = m_LavLayer[i1, nElement].nIdPnt[2];
        }

        internal Boolean LeggiParametroLayer(Int16 nGroup, Int32 nElement, string nameLayer, Int32 numId, ref double dValue)
        {
            string sv = string.Empty;
            return LeggiParametroLayer(nGroup, nElement, nameLayer, numId, ref dValue, ref sv);
        }

        /// <summary>
        /// Reads one technology parameter for a layer matched to a given entry. MatchCodice
        /// supplies the parameter text after the code, the parameter is found by positive ID, and
        /// EstraeCampo extracts its value. A numeric value is multiplied by stMult when there is no
        /// rule; string values come back in sValue with dValue 0. If extraction fails, stDef is
        /// used as a number, as text for string parameters, or as a resolvable expression in
        /// sValue.
        /// </summary>
        internal Boolean LeggiParametroLayer(Int16 nGroup, Int32 nElement, string nameLayer, Int32 numId, ref double dValue, ref string sValue)
        {
            dValue = 0.0;
            sValue = string.Empty;
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                return false;
            }
            Int16 i1 = nGroup;
            string stName = "";
            if (!MatchCodice(nameLayer, this.m_LavLayer[i1, nElement].copCODE, this.m_LavLayer[i1, nElement].copNAME, ref stName))
            {
                return false;
            }
            // Must be set before EstraeCampo, because mode 2 extraction uses this name as the
            // pattern.
            this.matchName = this.m_LavLayer[i1, nElement].copNAME;
            string stParam = "";
            Int32 i3 = this.m_LavLayer[i1, nElement].CercaParam(numId, ref stParam);
            if (i3 < 0)
            {
                return false;
            }
            // A parameter with neither a name to search for nor a default cannot produce a value.
            if (string.IsNullOrEmpty(stParam) && string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
            {
                return false;
            }
            Boolean bChar = this.m_LavLayer[i1, nElement].arrParams[i3].bString;
            Int16 nRule = this.m_LavLayer[i1, nElement].arrParams[i3].nRULE;

            Boolean b1 = (!string.IsNullOrEmpty(stParam) && !string.IsNullOrEmpty(stName) ? EstraeCampo(stName, stParam, bChar, nRule, ref dValue, ref sValue) : false);
            if (b1)
            {
                if (bChar)
                {
                    dValue = 0.0;
                    return true;
                }

                // The multiplier applies only without a rule and only if it differs from 1 by more
                // than 0.001. For example, stMult "0.5" turns 12 into 6, while "1.0005" is
                // ignored.
                if (nRule <= 0 && !string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stMult))
                {
                    Double dbTmp = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i3].stMult, 1.0);
                    if (Math.Abs(dbTmp - 1.0) > 0.001)
                    {
                        dValue = dValue * dbTmp;
                    }
                }

                sValue = string.Empty;
                return true;
            }

            dValue = 0.0;
            sValue = string.Empty;
            if (string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
            {
                return false;
            }

            b1 = true;
            if (bChar)
            {
                sValue = this.m_LavLayer[i1, nElement].arrParams[i3].stDef;
            }
            else if (CadType.IsNumeric(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
            {
                dValue = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i3].stDef);
            }
            else if (bParamDef && CadStr.SbufResolStrPar(m_LavLayer[i1, nElement].arrParams[i3].stDef.ToLowerInvariant(), PieceLHS) == 0)
            {
                sValue = m_LavLayer[i1, nElement].arrParams[i3].stDef.ToLowerInvariant();
            }
            else
            {
                b1 = false;
            }

            return b1;
        }

        internal Boolean LeggiParametroLayer(Int16 nGroup, Int32 nElement, string nameLayer, string stName, Boolean bUseDefault, ref double dValue)
        {
            string sv = string.Empty;
            return LeggiParametroLayer(nGroup, nElement, nameLayer, stName, bUseDefault, ref dValue, ref sv);
        }

        /// <summary>
        /// Same as the ID overload, except the parameter is given by name and the value is always
        /// extracted as a number. The name is searched for in the layer text even when no
        /// definition exists, but a default is used only when a definition exists and bUseDefault
        /// is true.
        /// </summary>
        internal Boolean LeggiParametroLayer(Int16 nGroup, Int32 nElement, string nameLayer, string stName, Boolean bUseDefault, ref double dValue, ref string sValue)
        {
            dValue = 0.0;
            sValue = string.Empty;

            if (string.IsNullOrEmpty(nameLayer) || string.IsNullOrEmpty(stName))
            {
                return false;
            }
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                return false;
            }
            Int16 i1 = nGroup;
            string stLayer = "";
            if (!MatchCodice(nameLayer, this.m_LavLayer[i1, nElement].copCODE, this.m_LavLayer[i1, nElement].copNAME, ref stLayer))
            {
                return false;
            }
            this.matchName = this.m_LavLayer[i1, nElement].copNAME;
            Int32 i3 = 0;
            // i4 may be -1 here; the fields below then fall back to no string flag and rule 0
            // instead of indexing the array.
            Int32 i4 = this.m_LavLayer[i1, nElement].CercaParam(stName, ref i3);
            Boolean bChar = (i4 >= 0 && this.m_LavLayer[i1, nElement].arrParams[i4].bString ? true : false);
            Int16 nRule = (i4 < 0 ? (Int16)0 : this.m_LavLayer[i1, nElement].arrParams[i4].nRULE);
            Boolean b1 = (!string.IsNullOrEmpty(stLayer) ? EstraeCampo(stLayer, stName, false, nRule, ref dValue, ref sValue) : false);
            if (!b1)
            {
                if (i4 < 0 || !bUseDefault)
                {
                    return false;
                }
            }
            if (b1)
            {
                if (i4 >= 0 && nRule <= 0 && !string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i4].stMult))
                {
                    Double dbTmp = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i4].stMult, 1.0);
                    if (Math.Abs(dbTmp - 1.0) > 0.001)
                    {
                        dValue = dValue * dbTmp;
                    }

                }

                return true;
            }

            dValue = 0.0;
            sValue = string.Empty;
            if (string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i4].stDef))
            {
                return false;
            }

            b1 = true;
            if (bChar)
            {
                sValue = this.m_LavLayer[i1, nElement].arrParams[i4].stDef;
            }
            else if (CadType.IsNumeric(this.m_LavLayer[i1, nElement].arrParams[i4].stDef))
            {
                dValue = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i4].stDef);
            }
            else if (bParamDef && CadStr.SbufResolStrPar(m_LavLayer[i1, nElement].arrParams[i4].stDef.ToLowerInvariant(), PieceLHS) == 0)
            {
                sValue = m_LavLayer[i1, nElement].arrParams[i4].stDef.ToLowerInvariant();
            }
            else
            {
                b1 = false;
            }

            return b1;
        }

        /// <summary>
        /// Builds the technology string for a matched layer. Without bProperty it writes
        /// "ID&lt;n&gt;={value};" for positive IDs; with bProperty it writes
        /// "(&lt;tag&gt;={value};" for negative IDs. Each value comes from the layer text or,
        /// failing that, from the default, and excluded or "&amp;"-named parameters are skipped.
        /// </summary>
        internal string LeggiTecnologiaLayer(Int16 nGroup, Int32 nElement, string nameLayer, Boolean bProperty = false)
        {
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                return "";
            }
            string st1 = string.Empty;
            Int16 i1 = nGroup;
            if (nElement < 0 || nElement > 40)
            {
                return "";
            }
            string stName = "";
            if (!MatchCodice(nameLayer, this.m_LavLayer[i1, nElement].copCODE, this.m_LavLayer[i1, nElement].copNAME, ref stName))
            {
                return "";
            }
            this.matchName = this.m_LavLayer[i1, nElement].copNAME;
            // Markers are cleared before and after the scan so no bUse left by another method
            // changes this result.
            this.m_LavLayer[i1, nElement].ResettaUseParam();
            string sParam = "";
            string sValue = "";
            Double dValue = 0.0;
            Double d2 = 1.0;
            Int32 i2 = 0;
            Int16 sf = 0;
            Boolean b1 = false;
            Boolean bChar = false;
            // Scans until the first unused slot, since parameters are packed from slot 0.
            for (int i3 = 0; i3 < 30; i3++)
            {
                if (this.m_LavLayer[i1, nElement].arrParams[i3].nID == 0)
                {
                    break;
                }
                if (!bProperty)
                {
                    if (this.m_LavLayer[i1, nElement].arrParams[i3].nID < 0)
                    {
                        continue;
                    }
                }
                else if (this.m_LavLayer[i1, nElement].arrParams[i3].nID > 0)
                {
                    continue;
                }
                sParam = this.m_LavLayer[i1, nElement].arrParams[i3].stNAME;
                if (sParam.StartsWith("&"))
                {
                    // IGNORO
                    continue;
                }
                if (string.IsNullOrEmpty(sParam) && string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
                {
                    continue;
                }
                if (!string.IsNullOrEmpty(sParam) && (this.IsParEscluded(sParam) || this.IsParEscluded(this.m_LavLayer[i1, nElement].arrParams[i3].nID)))
                {
                    continue;
                }
                bChar = (this.m_LavLayer[i1, nElement].arrParams[i3].bString ? true : false);
                sf = this.m_LavLayer[i1, nElement].arrParams[i3].nRULE;

                b1 = (!string.IsNullOrEmpty(stName) && !string.IsNullOrEmpty(sParam) ? EstraeCampo(stName, sParam, bChar, sf, ref dValue, ref sValue) : false);
                // The multiplier is applied only to extracted numbers without a rule, as in
                // LeggiParametroLayer.
                if (b1 && !bChar && sf <= 0 && !string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stMult))
                {
                    d2 = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i3].stMult, 1.0);
                    if (Math.Abs(d2 - 1.0) > 0.001)
                    {
                        dValue = dValue * d2;
                    }
                }
                if (!b1)
                {
                    if (!string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
                    {
                        if (bChar)
                        {
                            sValue = this.m_LavLayer[i1, nElement].arrParams[i3].stDef;
                            b1 = true;
                        }
                        else if (CadType.IsNumeric(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
                        {
                            dValue = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i3].stDef);
                            b1 = true;
                        }
                        else if (!bProperty && bParamDef && CadStr.SbufResolStrPar(m_LavLayer[i1, nElement].arrParams[i3].stDef.ToLowerInvariant(), PieceLHS) == 0)
                        {
                            bChar = true;
                            sValue = m_LavLayer[i1, nElement].arrParams[i3].stDef.ToLowerInvariant();
                            b1 = true;
                        }
                    }
                }

                if (b1)
                {
                    if (!bProperty)
                    {
                        if (!bChar)
                        {
                            // Numbers are formatted with nDecimaliTxt decimals; text values are
                            // written as they are.
                            sValue = CadType.FormattaQuota(dValue, nDecimaliTxt);
                        }
                        st1 = st1 + "ID" + this.m_LavLayer[i1, nElement].arrParams[i3].nID.ToString() + "={" + sValue + "};";
                    }
                    else
                    {
                        sParam = FieldIdToTag(this.m_LavLayer[i1, nElement].arrParams[i3].nID);
                        if (!string.IsNullOrEmpty(sParam))
                        {
                            if (!bChar)
                            {
                                // Property numbers are truncated to int, negatives are dropped,
                                // and the value is clamped by FieldIdCheckValue; for example, tag
                                // "xx" with 300 writes "(xx={255};".
                                i2 = (Int32)dValue;
                                if (i2 < 0)
                                {
                                    continue;
                                }

                                i2 = FieldIdCheckValue(this.m_LavLayer[i1, nElement].arrParams[i3].nID, i2);
                                st1 = st1 + "(" + sParam + "={" + i2.ToString() + "};";
                            }
                            else if (!string.IsNullOrEmpty(sValue))
                            {
                                // Text properties lose their semicolons and are cut to the per-ID
                                // limit from FieldIdCheckValue before being written lower-case.
                                sValue = sValue.Replace(";", "");
                                i2 = sValue.Length;
                                i2 = FieldIdCheckValue(this.m_LavLayer[i1, nElement].arrParams[i3].nID, i2);
                                if (i2 < sValue.Length)
                                {
                                    sValue = sValue.Substring(0, i2);
                                }
                                if (!string.IsNullOrEmpty(sValue))
                                {
                                    st1 = st1 + "(" + sParam + "={" + sValue.ToLower() + "};";
                                }
                            }
                        }
                    }
                }
            }
            this.m_LavLayer[i1, nElement].ResettaUseParam();

            return st1;
        }

        /// <summary>
        /// Applies the general parameters to a matched layer and returns "ID&lt;n&gt;={value};" for
        /// each one that yields a value. General parameters are always numeric, except that a
        /// resolvable expression default is written as lower-case text.
        /// </summary>
        internal string LeggiTecnologiaGenLayer(Int16 nGroup, Int32 nElement, string nameLayer)
        {
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                return "";
            }
            string st1 = string.Empty;
            Int16 i1 = nGroup;
            string stName = "";
            if (!MatchCodice(nameLayer, this.m_LavLayer[i1, nElement].copCODE, this.m_LavLayer[i1, nElement].copNAME, ref stName))
            {
                return "";
            }
            this.matchName = this.m_LavLayer[i1, nElement].copNAME;
            string sParam = "";
            string sValue = "";
            Double dValue = 0.0;
            Double d2 = 1.0;
            Boolean b1 = false;
            Boolean bChar = false;
            Int16 sf = 0;
            for (int i3 = 0; i3 < 10; i3++)
            {
                if (this.m_GenPars[i3].nID == 0)
                {
                    break;
                }
                sParam = this.m_GenPars[i3].stNAME;
                if (string.IsNullOrEmpty(sParam) && string.IsNullOrEmpty(this.m_GenPars[i3].stDef))
                {
                    continue;
                }
                bChar = false;
                sf = this.m_GenPars[i3].nRULE;

                b1 = (!string.IsNullOrEmpty(sParam) && !string.IsNullOrEmpty(stName) ? EstraeCampo(stName, sParam, bChar, sf, ref dValue, ref sValue) : false);
                if (b1 && !bChar && sf <= 0 && !string.IsNullOrEmpty(this.m_GenPars[i3].stMult))
                {
                    d2 = CadType.CastToDbl(this.m_GenPars[i3].stMult, 1.0);
                    if (Math.Abs(d2 - 1.0) > 0.001)
                    {
                        dValue = dValue * d2;
                    }
                }
                else if (!b1)
                {
                    if (!string.IsNullOrEmpty(this.m_GenPars[i3].stDef))
                    {
                        if (bChar)
                        {
                            sValue = this.m_GenPars[i3].stDef;
                            b1 = true;
                        }
                        else if (CadType.IsNumeric(this.m_GenPars[i3].stDef))
                        {
                            dValue = CadType.CastToDbl(this.m_GenPars[i3].stDef);
                            b1 = true;
                        }
                        else if (bParamDef && CadStr.SbufResolStrPar(m_GenPars[i3].stDef.ToLowerInvariant(), PieceLHS) == 0)
                        {
                            bChar = true;
                            sValue = m_GenPars[i3].stDef.ToLowerInvariant();
                            b1 = true;
                        }
                    }
                }

                if (b1)
                {
                    if (!bChar)
                    {
                        sValue = CadType.FormattaQuota(dValue, nDecimaliTxt);
                    }
                    st1 = st1 + "ID" + this.m_GenPars[i3].nID.ToString() + "={" + sValue + "};";
                }
            }

            return st1;
        }

        internal Boolean LeggiParametroBlock(Int16 nGroup, Int32 nElement, EntityMACRO nE, string stName, Boolean bUseDefault, ref double dValue, ref string sValue)
        {
            return LeggiParametroBlock(nGroup, nElement, nE, 0, stName, bUseDefault, ref dValue, ref sValue);
        }

        internal Boolean LeggiParametroBlock(Int16 nGroup, Int32 nElement, EntityMACRO nE, int numId, Boolean bUseDefault, ref double dValue, ref string sValue)
        {
            return LeggiParametroBlock(nGroup, nElement, nE, numId, string.Empty, bUseDefault, ref dValue, ref sValue);
        }

        /// <summary>
        /// Reads one parameter from a block's attributes for a block whose name starts with the
        /// entry's copNAME. Attributes are strings "&lt;name&gt;ID=&lt;value&gt;", so "DID=12.5"
        /// gives 12.5 for parameter "D". String parameters always return false, non-numeric values
        /// fail, and the default is used only for a known parameter with bUseDefault set. A found
        /// value is multiplied by stMult when there is no rule.
        /// </summary>
        private Boolean LeggiParametroBlock(Int16 nGroup, Int32 nElement, EntityMACRO nE, int numId, string sName, Boolean bUseDefault, ref double dValue, ref string sValue)
        {
            dValue = 0.0;
            sValue = string.Empty;
            if (numId <= 0 && string.IsNullOrEmpty(sName))
            {
                return false;
            }
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                return false;
            }
            Int16 i1 = nGroup;
            if (!nE.nameBlock.StartsWith(this.m_LavLayer[i1, nElement].copNAME))
            {
                return false;
            }
            this.matchName = this.m_LavLayer[i1, nElement].copNAME;
            Int32 i2 = numId;
            // With a positive ID, CercaParam below replaces this with the parameter's stored name,
            // which is then looked for in the attributes.
            string stParam = (string.IsNullOrEmpty(sName) ? string.Empty : sName);
            Int32 i3 = 0;
            if (numId > 0)
            {
                i3 = this.m_LavLayer[i1, nElement].CercaParam(numId, ref stParam);
            }
            else
            {
                i3 = this.m_LavLayer[i1, nElement].CercaParam(stParam, ref i2);
            }
            Boolean bChar = (i3 >= 0 && this.m_LavLayer[i1, nElement].arrParams[i3].bString ? true : false);
            Int16 nRule = (i3 < 0 ? (Int16)0 : this.m_LavLayer[i1, nElement].arrParams[i3].nRULE);
            Boolean b1 = false;
            string sSt = string.Empty;
            string[] sArr = (string[])nE.entityAttrib.ToArray(typeof(string));
            foreach (string s1 in sArr)
            {
                // Only attributes containing "ID=" are considered; the text before it is the
                // parameter name and the text after it is the value.
                Int32 i4 = s1.IndexOf("ID=");
                if (i4 >= 0)
                {
                    sSt = s1.Substring(0, i4);
                    sValue = s1.Substring(i4 + 3);
                    if (!string.IsNullOrEmpty(sSt) && string.Compare(sSt, stParam, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        if (string.IsNullOrEmpty(sValue))
                        {
                            break;
                        }
                        else
                        {
                            b1 = true;
                            break;
                        }
                    }
                }
            }
            if (bChar)
            {
                return false;
            }

            if (!b1 || string.IsNullOrEmpty(sValue))
            {
                if (i3 < 0 || !bUseDefault)
                {
                    return false;
                }
            }

            if (string.IsNullOrEmpty(sValue))
            {
                if (string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
                {
                    return false;
                }
            }
            else if (!CadType.IsNumeric(sValue))
            {
                return false;
            }

            if (b1)
            {
                dValue = CadType.CastToDbl(sValue);

                if (i3 >= 0 && nRule <= 0 && !string.IsNullOrEmpty(this.m_LavLayer[i1, nElement].arrParams[i3].stMult))
                {
                    Double dbTmp = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i3].stMult, 1.0);
                    if (Math.Abs(dbTmp - 1.0) > 0.001)
                    {
                        dValue = dValue * dbTmp;
                    }

                }

                return true;
            }

            b1 = true;
            if (CadType.IsNumeric(this.m_LavLayer[i1, nElement].arrParams[i3].stDef))
            {
                dValue = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i3].stDef);
            }
            else if (bParamDef && CadStr.SbufResolStrPar(m_LavLayer[i1, nElement].arrParams[i3].stDef.ToLowerInvariant(), PieceLHS) == 0)
            {
                sValue = m_LavLayer[i1, nElement].arrParams[i3].stDef.ToLowerInvariant();
            }
            else
            {
                b1 = false;
            }

            return b1;
        }

        /// <summary>
        /// Builds the technology or property string for a block in two passes. First, each
        /// "&lt;name&gt;ID=&lt;value&gt;" attribute that names a defined parameter is converted
        /// (rule, separator fix, multiplier) and marked in bUse. Then every defined parameter not
        /// supplied by an attribute contributes its default. Excluded and "&amp;"-named parameters
        /// are skipped.
        /// </summary>
        internal string LeggiTecnologiaBlock(Int16 nGroup, Int32 nElement, EntityMACRO nE, Boolean bProperty = false)
        {
            if (nGroup < 0 || nGroup >= this.m_LavLayer.GetLength(0) || nElement < 0 || nElement >= 40)
            {
                return "";
            }
            string st1 = string.Empty;
            Int16 i1 = nGroup;
            if (!nE.nameBlock.StartsWith(this.m_LavLayer[i1, nElement].copNAME))
            {
                return "";
            }
            // bUse is the link between the two passes, so it is cleared first and again at the
            // end.
            this.m_LavLayer[i1, nElement].ResettaUseParam();
            Int32 i2 = 0;
            Int32 i3 = 0;
            Int32 i4 = 0;
            string sSt = "";
            string sValue = "";
            Int32 nKey = 0;
            Double dKey = 0.0;
            Double d2 = 1.0;
            Int16 sf = 0;
            Boolean bChar = false;
            string[] sArr = (string[])nE.entityAttrib.ToArray(typeof(string));
            foreach (string s1 in sArr)
            {
                i2 = s1.IndexOf("ID=");
                if (i2 >= 0)
                {
                    sSt = s1.Substring(0, i2);
                    sValue = s1.Substring(i2 + 3);
                    if (!string.IsNullOrEmpty(sSt))
                    {
                        // i4 receives the parameter ID: positive IDs are technology parameters and
                        // negative ones are properties, and bProperty picks which kind is written.
                        i3 = m_LavLayer[i1, nElement].CercaParam(sSt, ref i4);
                        if (i3 >= 0)
                        {
                            if (!bProperty)
                            {
                                if (i4 < 0)
                                {
                                    continue;
                                }
                            }
                            else if (i4 > 0)
                            {
                                continue;
                            }
                            sf = this.m_LavLayer[i1, nElement].arrParams[i3].nRULE;
                            bChar = (this.m_LavLayer[i1, nElement].arrParams[i3].bString ? true : false);
                            if (!bProperty)
                            {
                                if (this.IsParEscluded(sSt) || this.IsParEscluded(i4))
                                {
                                    continue;
                                }
                                if (string.IsNullOrEmpty(sValue))
                                {
                                    continue;
                                }
                                // The rule is applied to the raw attribute text before separator
                                // handling, so rule keys match the text as written.
                                if (sf > 0)
                                {
                                    ApplicaRule(sf, ref sValue);
                                }
                                if (!bChar)
                                {
                                    // A comma, or the configured decimal mark, becomes '.', so
                                    // "3,5" can be read as 3.5; anything still not numeric is
                                    // dropped.
                                    sValue = FormatSeparator(sValue.ToLowerInvariant());
                                }
                                if (!bChar && !CadType.IsNumeric(sValue))
                                {
                                    sValue = string.Empty;
                                    continue;
                                }
                                if (!bChar)
                                {
                                    dKey = CadType.CastToDbl(sValue);
                                    if (!string.IsNullOrEmpty(m_LavLayer[i1, nElement].arrParams[i3].stMult))
                                    {
                                        d2 = CadType.CastToDbl(m_LavLayer[i1, nElement].arrParams[i3].stMult, 1.0);
                                        if (Math.Abs(d2 - 1.0) > 0.001)
                                        {
                                            dKey = dKey * d2;
                                        }
                                    }
                                    st1 = st1 + "ID" + i4.ToString() + "={" + CadType.FormattaQuota(dKey, nDecimaliTxt) + "};";
                                }
                                else
                                {
                                    st1 = st1 + "ID" + i4.ToString() + "={" + sValue.ToLowerInvariant() + "};";
                                }
                                m_LavLayer[i1, nElement].arrParams[i3].bUse = 1;
                            }
                            else
                            {
                                if (this.IsParEscluded(sSt) || this.IsParEscluded(i4))
                                {
                                    continue;
                                }
                                sSt = FieldIdToTag(i4);
                                if (string.IsNullOrEmpty(sSt))
                                {
                                    continue;
                                }
                                if (!bChar)
                                {
                                    nKey = CadType.CastToInt(sValue, -1);
                                    if (nKey < 0)
                                    {
                                        continue;
                                    }

                                    nKey = FieldIdCheckValue(i4, nKey);
                                    st1 = st1 + "(" + sSt + "={" + nKey.ToString() + "};";
                                }
                                else if (!string.IsNullOrEmpty(sValue))
                                {
                                    sValue = sValue.Replace(";", "");
                                    nKey = sValue.Length;
                                    nKey = FieldIdCheckValue(i4, nKey);
                                    if (nKey < sValue.Length)
                                    {
                                        sValue = sValue.Substring(0, nKey);
                                    }
                                    if (!string.IsNullOrEmpty(sValue))
                                    {
                                        st1 = st1 + "(" + sSt + "={" + sValue.ToLower() + "};";
                                    }
                                }
                                m_LavLayer[i1, nElement].arrParams[i3].bUse = 1;
                            }
                        }
                    }
                }
            }

            // Second pass: parameters already supplied by an attribute, or with no default,
            // produce nothing here.
            for (i2 = 0; i2 < 30; i2++)
            {
                if (this.m_LavLayer[i1, nElement].arrParams[i2].nID == 0)
                {
                    break;
                }
                if (m_LavLayer[i1, nElement].arrParams[i2].bUse > 0)
                {
                    continue;
                }

                if (string.IsNullOrEmpty(m_LavLayer[i1, nElement].arrParams[i2].stDef))
                {
                    continue;
                }

                sSt = this.m_LavLayer[i1, nElement].arrParams[i2].stNAME;
                i4 = this.m_LavLayer[i1, nElement].arrParams[i2].nID;

                if (sSt.StartsWith("&"))
                {
                    continue;
                }

                // Without bProperty only IDs of 0 or more are used, and with bProperty only IDs of
                // 0 or less; since slot scans stop at ID 0, this means positive and negative IDs.
                if (bProperty || i4 >= 0)
                {
                    if (!bProperty || i4 <= 0)
                    {
                        if (!bProperty)
                        {
                            if (this.IsParEscluded(sSt) || this.IsParEscluded(i4))
                            {
                                continue;
                            }

                            if (this.m_LavLayer[i1, nElement].arrParams[i2].bString)
                            {
                                sValue = this.m_LavLayer[i1, nElement].arrParams[i2].stDef;
                            }
                            else if (CadType.IsNumeric(this.m_LavLayer[i1, nElement].arrParams[i2].stDef))
                            {
                                dKey = CadType.CastToDbl(this.m_LavLayer[i1, nElement].arrParams[i2].stDef);
                                sValue = CadType.FormattaQuota(dKey, nDecimaliTxt);
                            }
                            else if (bParamDef && CadStr.SbufResolStrPar(m_LavLayer[i1, nElement].arrParams[i2].stDef.ToLowerInvariant(), PieceLHS) == 0)
                            {
                                sValue = m_LavLayer[i1, nElement].arrParams[i2].stDef.ToLowerInvariant();
                            }
                            else
                            {
                                continue;
                            }

                            st1 = st1 + "ID" + i4.ToString() + "={" + sValue + "};";
                        }
                        else
                        {
                            sSt = FieldIdToTag(i4);
                            if (string.IsNullOrEmpty(sSt))
                            {
                                continue;
                            }
                            sValue = this.m_LavLayer[i1, nElement].arrParams[i2].stDef.ToLowerInvariant();
                            if (!bChar)
                            {
                                nKey = CadType.CastToInt(sValue, -1);
                                if (nKey < 0)
                                {
                                    continue;
                                }

                                nKey = FieldIdCheckValue(this.m_LavLayer[i1, nElement].arrParams[i2].nID, nKey);
                                st1 = st1 + "(" + sSt + "={" + nKey.ToString() + "};";
                            }
                            else if (!string.IsNullOrEmpty(sValue))
                            {
                                sValue = sValue.Replace(";", "");
                                nKey = sValue.Length;
                                nKey = FieldIdCheckValue(this.m_LavLayer[i1, nElement].arrParams[i2].nID, nKey);
                                if (nKey < sValue.Length)
                                {
                                    sValue = sValue.Substring(0, nKey);
                                }
                                if (!string.IsNullOrEmpty(sValue))
                                {
                                    st1 = st1 + "(" + sSt + "={" + sValue.ToLower() + "};";
                                }
                            }
                        }
                    }
                }
            }
            this.m_LavLayer[i1, nElement].ResettaUseParam();

            return st1;
        }

        /// <summary>
        /// Converts block attributes directly, with no work definition. Without bProperty, numeric
        /// names 0 to 299 become IDs 8500 to 8799 and names 8500 to 8799 are kept, so "12ID=3,5"
        /// gives "ID8512={...};" with 3.5 formatted. With bProperty, names like "(xa" are looked up
        /// with FieldNameToId. Each written name is added to the exclusion list, so a later
        /// attribute with the same name is skipped.
        /// </summary>
        internal string LeggiTecnologiaBlock(EntityMACRO nE, Boolean bProperty = false)
        {
            string st1 = string.Empty;
            string stBlock = nE.nameBlock;

            Int32 i1 = 0;
            Int32 i4 = 0;
            string sSt = "";
            string sValue = "";
            Int32 nKey = 0;
            Double dKey = 0.0;
            Boolean bChar = false;

            string[] sArr = (string[])nE.entityAttrib.ToArray(typeof(string));
            foreach (string s1 in sArr)
            {
                i1 = s1.IndexOf("ID=");
                if (i1 >= 0)
                {
                    sSt = s1.Substring(0, i1);
                    sValue = s1.Substring(i1 + 3);
                    if (!string.IsNullOrEmpty(sSt))
                    {
                        if (!bProperty)
                        {
                            // Names starting with "(" are properties, so they are skipped in
                            // technology mode; in property mode only such names (longer than "(")
                            // are kept.
                            if (sSt.Length > 1 && sSt.StartsWith("("))
                            {
                                continue;
                            }
                        }
                        else if (!sSt.StartsWith("(") || sSt.Length == 1)
                        {
                            continue;
                        }

                        bChar = false;
                        i4 = 0;

                        if (!bProperty)
                        {
                            if (string.IsNullOrEmpty(sValue))
                            {
                                continue;
                            }

                            if (sSt.StartsWith("(&"))
                            {
                                if (sSt.Length == 1)
                                {
                                    continue;
                                }
                                bChar = true;

                                sSt = sSt.Substring(1);
                            }

                            if (sSt.StartsWith("(#"))
                            {
                                sSt = sSt.Substring(1);
                                i4 = 1;
                            }
                            if (CadType.IsNumeric(sSt))
                            {
                                i1 = CadType.CastToInt(sSt, -1);
                                // Accepted numeric names are 0 to 299 and 8500 to 8799; anything
                                // else, such as 300 or 9000, is ignored.
                                if ((i1 < 0 || i1 > 299)
                                        && (i1 < 8500 || i1 > 8799)
                                    )
                                {
                                    continue;
                                }
                                if (i4 > 0 && i1 >= 8500)
                                {
                                    continue;
                                }
                                if (i1 < 8500)
                                {
                                    i1 += 8500;
                                }
                                if (IsParEscluded(i1.ToString()))
                                {
                                    continue;
                                }

                                if (!bChar)
                                {
                                    sValue = FormatSeparator(sValue.ToLowerInvariant());
                                }
                                if (!bChar && !CadType.IsNumeric(sValue))
                                {
                                    continue;
                                }

                                if (!bChar)
                                {
                                    dKey = CadType.CastToDbl(sValue);
                                    st1 = st1 + "ID" + i1.ToString() + "={" + CadType.FormattaQuota(dKey, nDecimaliTxt) + "};";
                                }
                                else
                                {
                                    st1 = st1 + "ID" + i1.ToString() + "={" + sValue.ToLowerInvariant() + "};";
                                }
                                AddParsEsclude(i1.ToString());
                            }
                        }
                        else
                        {
                            if (this.IsParEscluded(sSt))
                            {
                                continue;
                            }
                            // The leading "(" is removed before the lookup; unknown names give 0
                            // and are skipped.
                            i1 = FieldNameToId(sSt.Substring(1));
                            if (i1 == 0)
                            {
                                continue;
                            }
                            if (i1 == -9)
                            {
                                bChar = true;
                            }
                            if (!bChar)
                            {
                                nKey = CadType.CastToInt(sValue, -1);
                                if (nKey < 0)
                                {
                                    continue;
                                }

                                nKey = FieldIdCheckValue(i1, nKey);
                                st1 = st1 + sSt + "={" + nKey.ToString() + "};";
                            }
                            else if (!string.IsNullOrEmpty(sValue))
                            {
                                sValue = sValue.Replace(";", "");
                                nKey = sValue.Length;
                                nKey = FieldIdCheckValue(i1, nKey);
                                if (nKey < sValue.Length)
                                {
                                    sValue = sValue.Substring(0, nKey);
                                }
                                if (!string.IsNullOrEmpty(sValue))
                                {
                                    st1 = st1 + sSt + "={" + sValue.ToLower() + "};";
                                }
                            }
                            AddParsEsclude(sSt);
                        }
                    }
                }
            }

            return st1;
        }

        /// <summary>
        /// Must be called before each entity is processed, because the adders and IsParEscluded
        /// treat the first slot with an empty name and a zero ID as the end of the list.
        /// </summary>
        internal void InitParsEsclude()
        {
            // Inizializza ID.....
            for (int i3 = 0; i3 < 30; i3++)
            {
                this.m_EscludePars[i3].Initialize();
            }

        }

        /// <summary>
        /// Writes into the first free slot; once all 30 slots are used, further names are dropped.
        /// </summary>
        internal void AddParsEsclude(string stNAME)
        {
            for (int i3 = 0; i3 < 30; i3++)
            {
                if (!string.IsNullOrEmpty(this.m_EscludePars[i3].stNAME) || this.m_EscludePars[i3].nID != 0)
                {
                    continue;
                }

                this.m_EscludePars[i3].stNAME = stNAME;
                break;
            }
        }

        /// <summary>
        /// Zero IDs are not stored, because 0 marks a free slot.
        /// </summary>
        internal void AddParsEsclude(Int32 nID1, Int32 nID2, Int32 nID3)
        {
            if (nID1 != 0)
            {
                AddParsEsclude(nID1);
            }
            if (nID2 != 0)
            {
                AddParsEsclude(nID2);
            }
            if (nID3 != 0)
            {
                AddParsEsclude(nID3);
            }
        }
        internal void AddParsEsclude(Int32 nID)
        {
            for (int i3 = 0; i3 < 30; i3++)
            {
                if (!string.IsNullOrEmpty(this.m_EscludePars[i3].stNAME) || this.m_EscludePars[i3].nID != 0)
                {
                    continue;
                }

                this.m_EscludePars[i3].nID = nID;
                break;
            }
        }

        /// <summary>
        /// Scans only up to the first free slot, matching how AddParsEsclude packs entries.
        /// </summary>
        internal Boolean IsParEscluded(Int32 nID)
        {
            for (int i3 = 0; i3 < 30; i3++)
            {
                if (string.IsNullOrEmpty(this.m_EscludePars[i3].stNAME) && this.m_EscludePars[i3].nID == 0)
                {
                    break;
                }

                if (this.m_EscludePars[i3].nID == nID)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares names ignoring case, so "d" and "D" count as the same excluded parameter.
        /// </summary>
        internal Boolean IsParEscluded(string stNAME)
        {
            for (int i3 = 0; i3 < 30; i3++)
            {
                if (string.IsNullOrEmpty(this.m_EscludePars[i3].stNAME) && this.m_EscludePars[i3].nID == 0)
                {
                    break;
                }

                if (string.Compare(this.m_EscludePars[i3].stNAME, stNAME, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Normalises the vector; if the result has almost no length (below 0.00001), as for a zero
        /// vector, it is replaced with +Z.
        /// </summary>
        internal Boolean AdjustVect(ref CAD_VECT vect)
        {
            vect.VectNorm();
            double dbTmp = vect.VectModule();
            if (this.IsMisuraNull(dbTmp, 0.00001))
            {
                vect.cx = 0.0;
                vect.cy = 0.0;
                vect.cz = 1.0;
                return true;
            }

            return true;
        }

        /// <summary>
        /// Returns the side number (1 to 6) for an entity, or 0 when it is not on a usable side.
        /// Without 3D height the extrusion must be +Z, and the side is found by its name inside the
        /// layer name, which is removed from szLayer. An unnamed layer, or no name match, gives
        /// side 1. With 3D height the side comes only from the axis direction.
        /// </summary>
        internal Int32 CalcolaFaccia(CAD_VECT vect, ref string szLayer)
        {
            if (!this.bAltezza3D)
            {
                if (!this.IsUguale(vect.cz, 1.0, 0.00001))
                {
                    return 0;
                }
            }

            if (!this.bAltezza3D && string.IsNullOrEmpty(szLayer))
            {
                return 1;
            }

            int i1 = 0;
            string stLay = string.Empty;
            if (!this.bAltezza3D)
            {
                for (int i3 = 0; i3 < 6; i3++)
                {
                    // Sides are tried in order 1 to 6, and the first whose name appears in the
                    // layer name is examined.
                    if (szLayer.Length >= this.m_stSides[i3].stName.Length && szLayer.IndexOf(this.m_stSides[i3].stName, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        // Mode 0 removes the last occurrence of the side name, so "WALLside3"
                        // returns 3 and leaves "WALL".
                        if (this.bReadADV == 0)
                        {

                            i1 = szLayer.LastIndexOf(this.m_stSides[i3].stName, StringComparison.InvariantCultureIgnoreCase);
                            szLayer = szLayer.Remove(i1, this.m_stSides[i3].stName.Length);
                            return i3 + 1;
                        }
                        else if (this.bReadADV == 1)
                        {
                            string[] stSep = szLayer.Split(new char[] { this.chFormatField }, StringSplitOptions.RemoveEmptyEntries);
                            i1 = 1;
                            Boolean b1 = false;
                            foreach (string s1 in stSep)
                            {
                                if (!string.IsNullOrEmpty(s1))
                                {
                                    if (string.Compare(s1, this.m_stSides[i3].stName, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        i1 = i3 + 1;
                                        b1 = true;
                                    }
                                    else
                                    {
                                        stLay += s1 + this.chFormatField;
                                    }
                                }
                            }
                            if (b1)
                            {
                                szLayer = stLay.TrimEnd(new char[] { this.chFormatField });
                                return i1;
                            }
                        }
                        else if (szLayer.EndsWith(this.m_stSides[i3].stName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            i1 = szLayer.Length - this.m_stSides[i3].stName.Length;
                            szLayer = szLayer.Substring(0, i1);
                            return i3 + 1;
                        }
                    }
                }
                return 1;
            }

            // With 3D height, the direction picks the side: -Z is 2, -Y is 3, +X is 4, +Y is 5, -X
            // is 6, and +Z or anything else is 1.
            Int32 i2 = 1;
            if (this.IsUguale(vect.cz, -1.0, 0.00001))
            {
                i2 = 2;
            }
            else if (this.IsUguale(vect.cy, 1.0, 0.00001))
            {
                i2 = 5;
            }
            else if (this.IsUguale(vect.cy, -1.0, 0.00001))
            {
                i2 = 3;
            }
            else if (this.IsUguale(vect.cx, 1.0, 0.00001))
            {
                i2 = 4;
            }
            else if (this.IsUguale(vect.cx, -1.0, 0.00001))
            {
                i2 = 6;
            }

            return i2;
        }

        private Boolean MatchCodice(string nameLayer, Int16 nCode, string nameCode)
        {
            string sv = string.Empty;
            return MatchCodice(nameLayer, nCode, nameCode, ref sv);

        }

        /// <summary>
        /// Tests whether a layer name belongs to an entry and returns the rest of the name as
        /// parameter text. A non-positive code never matches. In modes 0 and 1 the name must start
        /// with nameCode, ignoring case; in mode 1 the field separator must follow and is trimmed.
        /// So "FORO12D8" gives "12D8", and "FORO#D8#P2" gives "D8#P2" while "FOROX" fails. In mode
        /// 2 the layer must start with the part of nameCode before its '{', and the rest of the
        /// layer name from that index is returned.
        /// </summary>
        private Boolean MatchCodice(string nameLayer, Int16 nCode, string nameCode, ref string stParams)
        {

            stParams = string.Empty;
            if (string.IsNullOrEmpty(nameLayer) || nCode <= 0)
            {
                return false;
            }

            if (this.bReadADV < 2)
            {
                if (nameLayer.IndexOf(nameCode, StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    return false;
                }
                if (nameLayer.Length == nameCode.Length)
                {
                    return true;
                }
                if (this.bReadADV > 0 && nameLayer[nameCode.Length] != this.chFormatField)
                {
                    return false;
                }
                stParams = nameLayer.Substring(nameCode.Length);
                if (bReadADV == 1)
                {
                    stParams = stParams.Trim(new char[] { chFormatField });
                }
                return true;
            }

            // An exact match in mode 2 succeeds with empty parameter text, so no value can be
            // extracted from it.
            if (string.Compare(nameLayer, nameCode, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return true;
            }

            int i1 = nameCode.IndexOf('{');
            if (i1 <= 0)
            {
                return false;
            }
            string st1 = nameCode.Substring(0, i1);
            if (!nameLayer.StartsWith(st1, StringComparison.InvariantCultureIgnoreCase))
            {
                return false;
            }
            stParams = nameLayer.Substring(i1);
            return true;
        }

        /// <summary>
        /// Mode 0 extraction. The field name must stand at the start or right after a digit or
        /// lower-case letter, so in "12D8P3" the field "D" gives "8" and "P" gives "3", while "AD5"
        /// has no "D" field. Digits are collected, and '_', '.' and ',' become '.'. In numeric mode
        /// a leading '-' is kept, '+' is ignored and a sign after digits fails. In string mode
        /// lower-case letters and characters from 33 to 64 are kept.
        /// </summary>
        private Boolean EstraeCampo(string stData, string stField, Boolean parString, ref string stValue)
        {
            stValue = string.Empty;
            if (string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(stField))
            {
                return false;
            }

            Int32 i1 = 0;
            Int32 i2 = 0;
            Boolean bFound = false;
            do
            {
                i1 = stData.IndexOf(stField, i2, StringComparison.InvariantCulture);
                if (i1 < 0)
                {
                    return false;
                }
                if (i1 == 0)
                {
                    bFound = true;
                    break;
                }
                // The search is case-sensitive, and an occurrence right after an upper-case letter
                // is taken as part of another word, so the search goes on from the next character.
                if (char.IsDigit(stData[i1 - 1]) || char.IsLower(stData[i1 - 1]))
                {
                    bFound = true;
                    break;
                }
                i2 = i1 + 1;

            } while (i2 < stData.Length);
            if (!bFound)
            {
                return false;
            }
            // A field name at the very end of the data has no value.
            if (i1 + stField.Length == stData.Length)
            {
                return false;
            }
            i1 = i1 + stField.Length;
            string stRight = stData.Substring(i1);
            for (int i3 = 0; i3 < stRight.Length; i3++)
            {
                char c1 = stRight[i3];
                if (c1 == '_' || c1 == '.' || c1 == ',')
                {
                    stValue = stValue + '.';
                    continue;
                }

                if (c1 >= '0' && c1 <= '9')
                {
                    stValue = stValue + c1;
                }
                else if (!parString)
                {
                    if (c1 != '+' && c1 != '-')
                    {
                        break;
                    }
                    if (stValue != string.Empty)
                    {
                        stValue = string.Empty;
                        break;
                    }
                    if (c1 == '-')
                    {
                        stValue = stValue + c1;
                    }
                }
                else
                {
                    if ((c1 >= 'a' && c1 <= 'z') || (c1 > 32 && c1 < 'A'))
                    {
                        stValue = stValue + c1;
                        continue;
                    }
                    break;
                }
            }

            if (stValue == string.Empty)
            {
                return false;
            }

            if (!parString)
            {
                if (!CadType.IsNumeric(stValue))
                {
                    stValue = string.Empty;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Mode 1 extraction: the field must start the data or follow the field separator, ignoring
        /// case, and its value runs to the next separator. For example, with '#', "D8#P2" gives "8"
        /// for "D" and "2" for "P"; "D#P2" gives false for "D" because the separator follows at
        /// once.
        /// </summary>
        private Boolean EstraeCampoP(string stData, string stField, ref string stValue)
        {
            stValue = string.Empty;
            if (string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(stField))
            {
                return false;
            }

            Int32 i1 = -1;
            if (stData.StartsWith(stField, StringComparison.InvariantCultureIgnoreCase))
            {
                i1 = 0;
            }
            else
            {
                i1 = stData.IndexOf(this.chFormatField.ToString() + stField, StringComparison.InvariantCultureIgnoreCase);
            }
            if (i1 < 0)
            {
                return false;
            }

            if (stData[i1] == this.chFormatField)
            {
                i1++;
            }

            if (stData.Substring(i1).Length == stField.Length)
            {
                return false;
            }

            i1 = i1 + stField.Length;
            if (stData[i1] == this.chFormatField)
            {
                return false;
            }

            stValue = stData.Substring(i1);
            i1 = stValue.IndexOf(this.chFormatField);
            if (i1 > 0)
            {
                stValue = stValue.Substring(0, i1);
            }

            return true;
        }

        /// <summary>
        /// Mode 2 extraction driven by the pattern in matchName after its first '{'. Pattern and
        /// data are walked in step: a "{...}" group skips ahead in the data to the next literal
        /// pattern character, and literal characters must match the data, ignoring case. At
        /// "&amp;&lt;field&gt;{" the value is the data up to the next literal character, or the
        /// rest of the data when the pattern ends there. Any mismatch returns false.
        /// </summary>
        private Boolean EstraeCampoPP(string stData, string stField, ref string stValue)
        {
            stValue = string.Empty;
            if (string.IsNullOrEmpty(stData) || string.IsNullOrEmpty(stField))
            {
                return false;
            }
            // The field is searched for only if the pattern declares it as "&<field>{", so
            // undeclared fields fail fast.
            if (string.IsNullOrEmpty(this.matchName) || this.matchName.IndexOf("&" + stField + "{", StringComparison.InvariantCultureIgnoreCase) < 0)
            {
                return false;
            }

            int i1 = this.matchName.IndexOf('{');
            string stInd = this.matchName.Substring(i1);
            string stDat = stData;
            int i2 = 0;
            int i3 = 0;
            bool b1 = false;
            while (i2 < stInd.Length && i3 < stDat.Length)
            {
                if (stInd.IndexOf("&" + stField + "{", i2, StringComparison.InvariantCultureIgnoreCase) == i2)
                {
                    i2 += stField.Length + 2;
                    if (i2 >= stInd.Length)
                    {
                        stValue = stDat.Substring(i3);
                        return true;
                    }

                    if (stInd[i2] == '{')
                    {
                        break;
                    }

                    i1 = stDat.IndexOf(stInd[i2], i3);
                    if (i1 == i3)
                    {
                        break;
                    }

                    if (i1 > i3)
                    {
                        stValue = stDat.Substring(i3, (i1 - i3));
                        return true;
                    }

                    stValue = stDat.Substring(i3);
                    return true;
                }

                if (stInd[i2] == '{')
                {
                    i1 = stInd.IndexOf('}', i2);
                    if (i1 < i2)
                    {
                        break;
                    }
                    i2 = i1 + 1;
                    if (i2 >= stInd.Length || stInd[i2] == '{')
                    {
                        break;
                    }
                    if (!b1)
                    {
                        i1 = stDat.IndexOf(stInd[i2], i3);
                    }
                    else
                    {
                        i3++;
                        i1 = i3 < stDat.Length ? stDat.IndexOf(stInd[i2], i3) : i3 - 1;
                    }
                    if (i1 < i3)
                    {
                        break;
                    }

                    i3 = i1;
                    do
                    {
                        if (stInd[i2] == '{')
                        {
                            break;
                        }

                        if (string.Compare(stInd[i2].ToString(), stDat[i3].ToString(), StringComparison.InvariantCultureIgnoreCase) != 0)
                        {
                            return false;
                        }

                        i2++;
                        i3++;
                        if (i2 >= stInd.Length)
                        {
                            return false;
                        }
                    }
                    while (i3 < stDat.Length);
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the extractor for the current mode, applies the rule, then turns the text into a
        /// number. In mode 0 rule parameters are extracted as text so letters can reach the rule.
        /// For example, with rule 3 "a=10;b=20", "12Da" gives "a", which maps to "10" and then 10.
        /// Numeric results come back in dValue with sValue cleared; string results keep sValue.
        /// </summary>
        private Boolean EstraeCampo(string stData, string stField, Boolean parString, Int16 nRule, ref double dValue, ref string sValue)
        {
            dValue = 0.0;
            sValue = string.Empty;
            Boolean b1 = false;
            if (this.bReadADV == 0)
            {
                b1 = EstraeCampo(stData, stField, (!parString && nRule <= 0 ? false : true), ref sValue);
            }
            else if (this.bReadADV == 1)
            {
                b1 = EstraeCampoP(stData, stField, ref sValue);
            }
            else
            {
                b1 = EstraeCampoPP(stData, stField, ref sValue);
            }

            if (!b1)
            {
                return false;
            }

            if (nRule > 0)
            {
                ApplicaRule(nRule, ref sValue);
            }

            if (!parString)
            {
                sValue = sValue.ToLowerInvariant();

                // Mode 0 accepts '_' and ',' as decimal marks; the other modes use only the
                // configured chFormatDec.
                if (this.bReadADV == 0)
                {
                    sValue = sValue.Replace('_', '.');
                    sValue = sValue.Replace(',', '.');
                }
                else
                {
                    sValue = sValue.Replace(this.chFormatDec, '.');
                }
            }
            if (!parString && !CadType.IsNumeric(sValue))
            {
                sValue = string.Empty;
                return false;
            }

            dValue = CadType.CastToDbl(sValue);
            if (!parString)
            {
                sValue = string.Empty;
            }

            return b1;
        }

        /// <summary>
        /// The rule is "key=value;..." and the first entry whose key equals the value,
        /// case-sensitively, replaces it. With "a=10;b=20", "b" becomes "20". An unmatched value,
        /// or a match with an empty replacement, leaves the value unchanged and returns false.
        /// </summary>
        private Boolean ApplicaRule(Int16 nRule, ref string sValue)
        {
            if (nRule <= 0 || nRule > 50)
            {
                return false;
            }

            if (string.IsNullOrEmpty(sValue))
            {
                return false;
            }

            if (string.IsNullOrEmpty(this.m_sRules[nRule - 1]))
            {
                return false;
            }


            string[] stArr = this.m_sRules[nRule - 1].Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (stArr == null)
            {
                return false;
            }
            foreach (string sr in stArr)
            {
                if (sr.StartsWith(sValue + "="))
                {
                    int i1 = sValue.Length + 1;
                    if (sr.Length == i1)
                    {
                        break;
                    }
                    sValue = sr.Substring(i1);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Multiplies every length setting by the factor, so it must run once per load, after
        /// InitEnviron; a second call scales again. For example, 25.4 turns an mEpsQuote of 0.001
        /// into 0.0254.
        /// </summary>
        internal void ConverteUnit(Double convFatt)
        {
            this.mEpsQuote *= convFatt;
            this.dMinRadiusCircle *= convFatt;
            this.dEpsConnette *= convFatt;
            this.bPoliToCircle_EC *= convFatt;
            this.dSpazioFont *= convFatt;
            this.dLenElement *= convFatt;
            this.m_dSpessorePezzo *= convFatt;
        }




        /// <summary>
        /// Strict comparison: a value exactly equal to the tolerance does not count as zero.
        /// </summary>
        internal Boolean IsMisuraNull(Double dValue, Double qEps)
        {
            if (Math.Abs(dValue) < qEps)
            {
                return true;
            }

            return false;
        }

        internal Boolean IsMisuraNull(Double dValue)
        {
            if (Math.Abs(dValue) < mEpsQuote)
            {
                return true;
            }

            return false;
        }

        internal Boolean IsUguale(Double dValue1, Double dValue2, Double qEps)
        {
            if (Math.Abs(dValue1 - dValue2) < qEps)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Clamps a property value to its tag's range: negative values become 0, IDs -1, -2, -3, -6
        /// and -7 are capped at 255, -4 and -5 at 65000, and -8 at 1000000. Other IDs keep the
        /// value, so (-4, 70000) gives 65000. String callers pass the text length, so this limit
        /// also truncates text.
        /// </summary>
        internal Int32 FieldIdCheckValue(Int32 nIP, Int32 nValue)
        {
            int i2 = nValue;
            if (i2 < 0)
            {
                i2 = 0;
            }
            else if (nIP == -1 && nValue > 255)
            {
                i2 = 255;
            }
            else if (nIP == -2 && nValue > 255)
            {
                i2 = 255;
            }
            else if (nIP == -3 && nValue > 255)
            {
                i2 = 255;
            }
            else if (nIP == -4 && nValue > 65000)
            {
                i2 = 65000;
            }
            else if (nIP == -5 && nValue > 65000)
            {
                i2 = 65000;
            }
            else if (nIP == -6 && nValue > 255)
            {
                i2 = 255;
            }
            else if (nIP == -7 && nValue > 255)
            {
                i2 = 255;
            }
            else if (nIP == -8 && nValue > 1000000)
            {
                i2 = 1000000;
            }

            return i2;
        }

        /// <summary>
        /// Maps property IDs -1 to -8 to the two-letter tags written after "(" in property strings;
        /// any other ID gives an empty tag, and the callers skip it.
        /// </summary>
        internal string FieldIdToTag(Int32 nIP)
        {
            string st = "";
            if (nIP == -1)
            {
                st = "xx";
            }
            else if (nIP == -2)
            {
                st = "xa";
            }
            else if (nIP == -3)
            {
                st = "xe";
            }
            else if (nIP == -4)
            {
                st = "xr";
            }
            else if (nIP == -5)
            {
                st = "xs";
            }
            else if (nIP == -6)
            {
                st = "xt";
            }
            else if (nIP == -7)
            {
                st = "xm";
            }
            else if (nIP == -8)
            {
                st = "xv";
            }

            return st;
        }

        /// <summary>
        /// Case-insensitive name-to-ID lookup; unknown names give 0, which every caller treats as
        /// "skip this parameter".
        /// </summary>
        internal Int32 FieldNameToId(string stName)
        {
            if (string.IsNullOrEmpty(stName))
            {
                return 0;
            }

            int i3 = 0;
            if (string.Compare(stName, "xx", true) == 0)
            {
                i3 = -1;
            }
            else if (string.Compare(stName, "xa", true) == 0)
            {
                i3 = -2;
            }
            else if (string.Compare(stName, "xe", true) == 0)
            {
                i3 = -3;
            }
            else if (string.Compare(stName, "xr", true) == 0)
            {
                i3 = -4;
            }
            else if (string.Compare(stName, "xs", true) == 0)
            {
                i3 = -5;
            }
            else if (string.Compare(stName, "&yy", true) == 0)
            {
                i3 = -6;
            }
            else if (string.Compare(stName, "&yx", true) == 0)
            {
                i3 = -7;
            }
            else if (string.Compare(stName, "xv", true) == 0)
            {
                i3 = -8;
            }

            return i3;
        }

        /// <summary>
        /// Returns text that CadType.IsNumeric accepts where possible. Numeric input is returned as
        /// it is; otherwise a comma becomes '.'; in modes 1 and 2 the configured decimal mark
        /// becomes '.'; in mode 0 the first of '_', '.' and ',' found becomes '.', so "2_5" becomes
        /// "2.5".
        /// </summary>
        internal string FormatSeparator(string stDouble)
        {
            if (string.IsNullOrEmpty(stDouble))
            {
                return "";
            }

            if (CadType.IsNumeric(stDouble))
            {
                return stDouble;
            }

            if (stDouble.IndexOf(',') >= 0)
            {
                return stDouble.Replace(',', '.');
            }

            if (this.bReadADV > 0)
            {
                return stDouble.Replace(this.chFormatDec, '.');
            }

            string s1 = "_.,";
            for (int i3 = 0; i3 < s1.Length; i3++)
            {
                char c1 = s1[i3];
                if (stDouble.IndexOf(c1) >= 0)
                {
                    return stDouble.Replace(c1, '.');
                }
            }
            return stDouble;
        }

        /// <summary>
        /// Only with 3D height: moves the point by the thickness along the extrusion axis when the
        /// vector lies on an axis. For example, (0,-1,0) with thickness 18 lowers y by 18; an
        /// oblique vector leaves the point unchanged.
        /// </summary>
        internal void QuoteIngToUsc(CAD_VECT vect, Double thickness, ref CAD_PNT3D elGeo)
        {
            if (!this.bAltezza3D)
            {
                return;
            }
            if (this.IsUguale(vect.cz, 1.0, 0.00001))
            {
                elGeo.z += thickness;
            }
            else if (this.IsUguale(vect.cy, 1.0, 0.00001))
            {
                elGeo.y += thickness;
            }
            else if (this.IsUguale(vect.cx, 1.0, 0.00001))
            {
                elGeo.x += thickness;
            }
            else if (this.IsUguale(vect.cz, -1.0, 0.00001))
            {
                elGeo.z -= thickness;
            }
            else if (this.IsUguale(vect.cy, -1.0, 0.00001))
            {
                elGeo.y -= thickness;
            }
            else if (this.IsUguale(vect.cx, -1.0, 0.00001))
            {
                elGeo.x -= thickness;
            }
        }

        /// <summary>
        /// Both end points are shifted the same way, so the line keeps its direction.
        /// </summary>
        internal void QuoteIngToUsc(CAD_VECT vect, Double thickness, ref CAD_LINE3D elGeo)
        {
            if (!this.bAltezza3D)
            {
                return;
            }

            QuoteIngToUsc(vect, thickness, ref elGeo.p1);
            QuoteIngToUsc(vect, thickness, ref elGeo.p2);
        }

        /// <summary>
        /// Converts a point to side coordinates: an invalid side number becomes 1, the panel origin
        /// is subtracted, and the side's face frame is applied. z is negated when exactly one of
        /// bDirZeta and nDeep is set; with both set there is no flip.
        /// </summary>
        internal void QuoteIngToUsc(CAD_PNT3D zeroPan, short nFaccia, ref CAD_PNT3D elGeo)
        {
            short i1 = (nFaccia <= 0 || nFaccia > 6 ? (short)1 : nFaccia);
            elGeo.PntSub(zeroPan);
            elGeo = CadFace.PntFromBaseToFace(this.m_stSides[i1 - 1].fcSide, elGeo);
            bool bH = this.bDirZeta;
            if (this.m_stSides[i1 - 1].nDeep > 0)
            {
                bH = !bH;
            }
            if (bH)
            {
                elGeo.z = -elGeo.z;
            }
        }
        internal void QuoteIngToUsc(CAD_PNT3D zeroPan, short nFaccia, ref CAD_LINE3D elGeo)
        {
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.p1);
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.p2);
        }

        /// <summary>
        /// The centre is converted at the start point's height, and only its x and y are copied
        /// back, so the centre's own z is left as it was.
        /// </summary>
        internal void QuoteIngToUsc(CAD_PNT3D zeroPan, short nFaccia, ref CAD_ARC3D elGeo)
        {
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.sp);
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.ep);
            CAD_PNT3D pc1 = new CAD_PNT3D(elGeo.cp.x, elGeo.cp.y, elGeo.sp.z);
            this.QuoteIngToUsc(zeroPan, nFaccia, ref pc1);
            elGeo.cp.PntSet(pc1.x, pc1.y);
        }

        /// <summary>
        /// All four points, including dp, go through the same side conversion.
        /// </summary>
        internal void QuoteIngToUsc(CAD_PNT3D zeroPan, short nFaccia, ref CAD_ARCSPACE elGeo)
        {
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.sp);
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.ep);
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.dp);
            this.QuoteIngToUsc(zeroPan, nFaccia, ref elGeo.cp);
        }


    }
}
