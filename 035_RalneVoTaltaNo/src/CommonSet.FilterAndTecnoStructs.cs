/*
 * Settings structs nested in CommonSet hold filter, geometry, arc, technology-code, exclusion and
 * import options. Most of them read and write them as text made of '|'-separated "#name=value"
 * entries. Each ReadSettings splits the text, keeps only trimmed entries that start with '#' and
 * have a non-empty name and value around the first '=', lowercases the name and compares it with
 * key strings from TConvert.ToStr. WriteSettings and ToString rebuild text from the fields with
 * their own key strings. For SET_CSTGEO, ReadSettings fills the point fields that TestGeoFace then
 * checks, and TestGeoFace derives nZdir from them.
 */
using System;
using System.Collections;
using System.Security;

using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
    /*   =================================================
         ALCUNE STRUTTURE CHE TRASFERISCONO IMPOSTAZIONI
        ================================================= */
    internal static partial class CommonSet
    {
        // Opzione FieldDraw RED (3 caratteri = anche 000)
        public partial struct FIELD_DRAW_RED
        {
            /// <summary>
            /// Parses the three flags from settings text. Fields are not reset first, so a key that
            /// is missing or has an unparseable value keeps its earlier value.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                // Only an exactly empty string returns early; a whitespace-only string goes on and
                // yields a single empty entry that is skipped.
                if (strRead == string.Empty) return;

                // The limit of 10 makes the tenth piece hold the rest of the text, including any
                // further '|' characters, so it rarely matches a key.
                string[] arr = strRead.Split(new char[] { '|' }, 10);
                foreach (string str in arr)
                {
                    // Elimina spazi agli inizi e alla fine
                    string strTmp = str.Trim();
                    if (strTmp == string.Empty) continue;

                    // Il simbolo # è prima
                    if (strTmp.IndexOf('#') != 0) continue;

                    // Nome e valore con sostituzione sintassi
                    int pos = strTmp.IndexOf('=');
                    // A '=' at index 0 would give an empty name; -1 means there is no '=' at all,
                    // so the entry is ignored.
                    if (pos <= 0) continue;

                    // The name keeps its leading '#', and it is not trimmed, so "#a =1" gives the
                    // name "#a " and will not match a key without the space.
                    string strName = strTmp.Substring(0, pos);
                    if (strName == string.Empty) continue;
                    // Only the first '=' splits the entry, so in "#a=b=c" the value is "b=c".
                    string strValue = strTmp.Substring(pos + 1).Trim();
                    if (strValue == string.Empty) continue;

                    // ADATTA I VALORI
                    strName = strName.ToLowerInvariant();
                    // The name is lowercased before this comparison, so each key string must
                    // itself be lowercase to ever match.
                    if (strName == TConvert.ToStr(S.A.A218))
                    {
                        // pos is reused as the parse target. Any positive number stores 1; zero or
                        // a negative stores 0; text that does not parse leaves mHide unchanged.
                        if (int.TryParse(strValue, out pos))
                            mHide = (byte)((pos > 0) ? 1 : 0);
                    }
                    else if (strName == TConvert.ToStr(S.A.A17F))
                    {
                        if (int.TryParse(strValue, out pos))
                            mLock = (byte)((pos > 0) ? 1 : 0);
                    }
                    else if (strName == TConvert.ToStr(S.A.A108))
                    {
                        if (int.TryParse(strValue, out pos))
                            mExclude = (byte)((pos > 0) ? 1 : 0);
                    }
                }

            }
            /// <summary>
            /// Joins the three byte flags after their key strings with '|' between them; the key
            /// strings differ from the ones ReadSettings compares against.
            /// </summary>
            public string WriteSettings()
            {
                return
                    TConvert.ToStr(S.A.A219) + mHide.ToString() + "|" +
                    TConvert.ToStr(S.A.A180) + mLock.ToString() + "|" +
                    TConvert.ToStr(S.A.A107) + mExclude.ToString();
            }
        }

        // Proprietà stato per Camplitira filtrato
        public struct SET_FILTERMATCH
        {
            public string mstWork;      // File fileDest // m_fileTrue
            public string mstState;     // File crud
            public string mstProps;     // File m_fileTruth
            // (new GEO)
            public string mstPars;      // Params filter

            public string mstList;      // File xml

            /// <summary>
            /// Sets all five strings to empty so later Append calls and IsEmpty start from a known
            /// state.
            /// </summary>
            public void Initialize()
            {
                mstWork = string.Empty;
                mstState = string.Empty;
                mstProps = string.Empty;
                mstPars = string.Empty;
                mstList = string.Empty;
            }
            /// <summary>
            /// A null or empty argument is stored as string.Empty, so no field is left null after
            /// this overload.
            /// </summary>
            public void Initialize(string stWork, string stState, string stProps, string stPars, string stList)
            {
                mstWork = (String.IsNullOrEmpty(stWork)) ? string.Empty : stWork;
                mstState = (String.IsNullOrEmpty(stState)) ? string.Empty : stState;
                mstProps = (String.IsNullOrEmpty(stProps)) ? string.Empty : stProps;
                mstPars = (String.IsNullOrEmpty(stPars)) ? string.Empty : stPars;
                mstList = (String.IsNullOrEmpty(stList)) ? string.Empty : stList;
            }
            /// <summary>
            /// Empty or null input is ignored. Each '\r' becomes '\n', so "a\r\nb" is appended as
            /// "a\n\nb".
            /// </summary>
            public void AppendWork(string stAppend)
            {
                if (!String.IsNullOrEmpty(stAppend))
                    mstWork += stAppend.Replace('\r', '\n');
            }
            public void AppendState(string stAppend)
            {
                if (!String.IsNullOrEmpty(stAppend))
                    mstState += stAppend.Replace('\r', '\n');
            }
            public void AppendProps(string stAppend)
            {
                if (!String.IsNullOrEmpty(stAppend))
                    mstProps += stAppend.Replace('\r', '\n');
            }
            public void AppendPars(string stAppend)
            {
                if (!String.IsNullOrEmpty(stAppend))
                    mstPars += stAppend.Replace('\r', '\n');
            }
            public void AppendList(string stAppend)
            {
                if (!String.IsNullOrEmpty(stAppend))
                    mstList += stAppend.Replace('\r', '\n');
            }
            /// <summary>
            /// Trims leading and trailing whitespace, including the newlines the Append methods
            /// produce, then turns any '\r' still inside into '\n'. Null or empty fields are left
            /// as they are.
            /// </summary>
            public void RiduceString()
            {
                if (!String.IsNullOrEmpty(mstWork))
                    mstWork = mstWork.Trim().Replace('\r', '\n');
                if (!String.IsNullOrEmpty(mstState))
                    mstState = mstState.Trim().Replace('\r', '\n');
                if (!String.IsNullOrEmpty(mstProps))
                    mstProps = mstProps.Trim().Replace('\r', '\n');
                if (!String.IsNullOrEmpty(mstPars))
                    mstPars = mstPars.Trim().Replace('\r', '\n');
                if (!String.IsNullOrEmpty(mstList))
                    mstList = mstList.Trim().Replace('\r', '\n');
            }

            /// <summary>
            /// Reading this property runs RiduceString first, so it changes the stored strings. A
            /// field holding only whitespace is trimmed to empty and counts as empty.
            /// </summary>
            public bool IsEmpty
            {
                get
                {
                    RiduceString();
                    if (!String.IsNullOrEmpty(mstWork)) return false;
                    if (!String.IsNullOrEmpty(mstState)) return false;
                    if (!String.IsNullOrEmpty(mstProps)) return false;
                    if (!String.IsNullOrEmpty(mstPars)) return false;
                    if (!String.IsNullOrEmpty(mstList)) return false;

                    // Reached only when all five fields are null or empty after trimming.
                    return true;
                }
            }
        }

        // Proprietà per filtro di ordinamento
        public struct SET_FILTERPROP
        {
            // Se nel displayer GRID
            public string mstView;
            // Se nell'HoockForm
            public string mstHook;

            // Se nel displayer GRID e quando si disegna pezzo
            public string mstAll;

            /// <summary>
            /// Sets the three filter strings to empty, so both IsFilter properties return false.
            /// </summary>
            public void Initialize()
            {
                mstView = string.Empty;
                mstHook = string.Empty;
                mstAll = string.Empty;
            }
            /// <summary>
            /// Stores the arguments as given, null included; the IsFilter properties treat null and
            /// empty alike.
            /// </summary>
            public void Initialize(string stView, string stHook, string stAll)
            {
                mstView = stView;
                mstHook = stHook;
                mstAll = stAll;
            }
            /// <summary>
            /// True only when mstView has at least one character; mstAll has no matching property.
            /// </summary>
            public bool IsFilterView
            {
                get
                {
                    if (!string.IsNullOrEmpty(mstView)) return true;
                    return false;
                }
            }
            public bool IsFilterHook
            {
                get
                {
                    if (!string.IsNullOrEmpty(mstHook)) return true;
                    return false;
                }
            }
        }
        // Option FilterTecno
        public struct SET_FILTERTEC
        {
            public string stCop;
            public string stPars;
            public byte mHide;
            public byte mLock;
            public byte mExclude;

            public short nCode;
            public short nType;
            public byte bMatchExp;

            /// <summary>
            /// Zeroes every field, including mHide, mLock, mExclude, nCode and nType, which
            /// ReadSettings and WriteSettings do not touch.
            /// </summary>
            public void Initialize()
            {
                stCop = string.Empty;
                stPars = string.Empty;
                mHide = 0;
                mLock = 0;
                mExclude = 0;
                nCode = 0;
                nType = 0;
                bMatchExp = 0;
            }
            /// <summary>
            /// Unlike FIELD_DRAW_RED, this resets all fields first, so a key missing from strRead
            /// ends up empty or zero.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                Initialize();

                if (strRead == string.Empty) return;

                string[] arr = strRead.Split(new char[] { '|' }, 10);
                foreach (string str in arr)
                {
                    // Elimina spazi agli inizi e alla fine
                    string strTmp = str.Trim();
                    if (strTmp == string.Empty) continue;

                    // Il simbolo # è prima
                    if (strTmp.IndexOf('#') != 0) continue;

                    // Nome e valore con sostituzione sintassi
                    int pos = strTmp.IndexOf('=');
                    if (pos <= 0) continue;

                    string strName = strTmp.Substring(0, pos);
                    if (strName == string.Empty) continue;

                    string strValue = strTmp.Substring(pos + 1).Trim();
                    if (strValue == string.Empty) continue;

                    // ADATTA I VALORI
                    strName = strName.ToLowerInvariant();
                    if (strName == TConvert.ToStr(S.A.A20))
                    {
                        // The cop value is kept in upper case, while stPars keeps the case of the
                        // input.
                        stCop = strValue.ToUpperInvariant();
                    }
                    else if (strName == TConvert.ToStr(S.A.A30))
                    {
                        stPars = strValue;
                    }
                    else if (strName == TConvert.ToStr(S.A.A108))
                    {
                        // Positive numbers give 1, zero or negative give 0, and unparseable text
                        // leaves the 0 set by Initialize.
                        if (int.TryParse(strValue, out pos))
                            bMatchExp = (byte)((pos > 0) ? 1 : 0);
                    }
                } // foreach
            }
            /// <summary>
            /// Null strings are written as empty. Only stCop, stPars and bMatchExp are written, and
            /// no '|' is added between the cop and params segments.
            /// </summary>
            public string WriteSettings()
            {
                return
                    TConvert.ToStr(S.A.A20A) + ((stCop == null) ? string.Empty : (stCop)) +
                    TConvert.ToStr(S.A.A18C) + ((stPars == null) ? string.Empty : (stPars)) + "|" +
                    TConvert.ToStr(S.A.A107) + bMatchExp.ToString();
            }
        }

        // Option Exclude
        public struct SET_EXCLUDE
        {
            public byte mModoL;
            public string mEscludeL;

            public byte mModoK;
            public string mEscludeK;

            public byte mModoK1;
            public string mEscludeK1;

            public byte mModoK2;
            public string mEscludeK2;

            /// <summary>
            /// Clears all four mode/exclude pairs, so ToString then returns an empty string.
            /// </summary>
            public void Initialize()
            {
                mModoL = 0;
                mEscludeL = string.Empty;

                mModoK = 0;
                mEscludeK = string.Empty;

                mModoK1 = 0;
                mEscludeK1 = string.Empty;

                mModoK2 = 0;
                mEscludeK2 = string.Empty;
            }
            /// <summary>
            /// Adds a segment for each exclude string that is not null or empty: its key, its mode
            /// number, a second key, then the exclude text. A mode whose exclude string is empty is
            /// left out. With all four empty the result is string.Empty.
            /// </summary>
            public override string ToString()
            {
                string strWrite = string.Empty;

                if (!string.IsNullOrEmpty(mEscludeL))
                    strWrite += (TConvert.ToStr(S.A.A1565) + mModoL.ToString() + TConvert.ToStr(S.A.A15AC) + mEscludeL);
                if (!string.IsNullOrEmpty(mEscludeK))
                    strWrite += (TConvert.ToStr(S.A.A158B) + mModoK.ToString() + TConvert.ToStr(S.A.A15AA) + mEscludeK);
                if (!string.IsNullOrEmpty(mEscludeK1))
                    strWrite += (TConvert.ToStr(S.A.A15AE) + mModoK1.ToString() + TConvert.ToStr(S.A.A15AF) + mEscludeK1);
                if (!string.IsNullOrEmpty(mEscludeK2))
                    strWrite += (TConvert.ToStr(S.A.A15AD) + mModoK2.ToString() + TConvert.ToStr(S.A.A15A7) + mEscludeK2);

                return strWrite;
            }
        }

        // Struttura dati per impostazioni Geo + per la finestra CompoType
        public struct SET_CSTGEO
        {
            public byte nPnt0;      // 0 = AUTO | 1L | 2H | 3A | 4B | 5C | 6D < X
            public byte nPnt1;
            public byte nZdir;      // 0 = Facce <> | 1 = Invertiti
            public byte nXdir;      // X reverse
            public byte nXY;        // 0 = Max X  | 1 = Max Y | 2 = Max Z

            /// <summary>
            /// All five bytes are zeroed before parsing, nZdir included, which no key sets here; it
            /// is derived later by TestGeoFace. Point keys are applied only for GEO_CUSTOM faces,
            /// and direction keys only when bEnDraw is above zero.
            /// </summary>
            public void ReadSettings(string strRead, CommonSet.GEO_FACES nSysFaces, byte bEnDraw)
            {
                nPnt0 = 0;
                nPnt1 = 0;
                nZdir = 0;
                nXdir = 0;
                nXY = 0;

                if (strRead == string.Empty) return;

                string[] arr = strRead.Split(new char[] { '|' }, 10);
                foreach (string str in arr)
                {
                    // Elimina spazi agli inizi e alla fine
                    string strTmp = str.Trim();
                    if (strTmp == string.Empty) continue;

                    // Il simbolo # è prima
                    if (strTmp.IndexOf('#') != 0) continue;

                    // Nome e valore con sostituzione sintassi
                    int pos = strTmp.IndexOf('=');
                    if (pos <= 0) continue;

                    string strName = strTmp.Substring(0, pos);
                    if (strName == string.Empty) continue;
                    string strValue = strTmp.Substring(pos + 1).Trim();
                    if (strValue == string.Empty) continue;

                    // ADATTA I VALORI
                    strName = strName.ToLowerInvariant();
                    if (strName == TConvert.ToStr(S.A.A13E))
                    {
                        // Accepts 1 to 8; any other parsed number, such as 9 or -1, stores 0.
                        // Unparseable text leaves the 0 set above.
                        if (nSysFaces == CommonSet.GEO_FACES.GEO_CUSTOM)
                            if (int.TryParse(strValue, out pos))
                                nPnt0 = (byte)((pos > 0 && pos <= 8) ? pos : 0);
                    }
                    else if (strName == TConvert.ToStr(S.A.A140))
                    {
                        if (nSysFaces == CommonSet.GEO_FACES.GEO_CUSTOM)
                            if (int.TryParse(strValue, out pos))
                                nPnt1 = (byte)((pos > 0 && pos <= 8) ? pos : 0);
                    }
                    else if (strName == TConvert.ToStr(S.A.A108))
                    {
                        // When bEnDraw is 0, nXdir stays 0 whatever the text says.
                        if (bEnDraw > 0)
                            if (int.TryParse(strValue, out pos))
                                nXdir = (byte)((pos > 0) ? 1 : 0);
                    }
                    else if (strName == TConvert.ToStr(S.A.A15D))
                    {
                        // Accepts 0 to 3; for example 5 stores 0.
                        if (bEnDraw > 0)
                            if (int.TryParse(strValue, out pos))
                                nXY = (byte)((pos >= 0 && pos <= 3) ? pos : 0);
                    }
                } // foreach

            }

            /// <summary>
            /// Writes nPnt0, nPnt1, nXdir and nXY joined by '|'. nZdir is not written because
            /// TestGeoFace recomputes it.
            /// </summary>
            public string WriteSettings()
            {
                return
                    TConvert.ToStr(S.A.A142) + nPnt0.ToString() + "|" +
                    TConvert.ToStr(S.A.A158) + nPnt1.ToString() + "|" +
                    TConvert.ToStr(S.A.A107) + nXdir.ToString() + "|" +
                    TConvert.ToStr(S.A.A15B) + nXY.ToString();
            }

            /// <summary>
            /// Checks the point pair read by ReadSettings against the face string for nSide and
            /// sets nZdir. When CommonSet.IsInRange rejects nSide against 0 and 6, it returns at
            /// once and all fields stay as they were.
            /// </summary>
            public void TestGeoFace(short nSide, CommonSet.GEO_FACES nSysFaces)
            {
                // Entro confini
                if (!CommonSet.IsInRange((int)nSide, 0, 6)) return;

                // Modalità Automatico (caso speciale)
                if (nSysFaces != GEO_FACES.GEO_CUSTOM)
                {
                    // Outside GEO_CUSTOM the points are always cleared, and nZdir is 0 for sides
                    // 1, 3 and 4 and 1 for sides 0, 2, 5 and 6.
                    nPnt0 = 0;
                    nPnt1 = 0;
                    this.nZdir = (byte)((nSide == 1 || nSide == 3 || nSide == 4) ? 0 : 1);
                    return;
                }
                // Sides 0 and 1 share this default face string; sides 2 to 6 each pick their own
                // string below.
                string strFaces = TConvert.ToStr(S.A.A26B);
                if (nSide == 2) strFaces = TConvert.ToStr(S.A.A26C);
                else if (nSide == 3) strFaces = TConvert.ToStr(S.A.A26D);
                else if (nSide == 4) strFaces = TConvert.ToStr(S.A.A26E);
                else if (nSide == 5) strFaces = TConvert.ToStr(S.A.A26F);
                else if (nSide == 6) strFaces = TConvert.ToStr(S.A.A270);

                // Check for compatible pnt0-pnt1
                if (nPnt0 > 0 && nPnt1 > 0 &&
                    strFaces.IndexOf(nPnt0.ToString() + nPnt1.ToString()) < 0 &&
                    strFaces.IndexOf(nPnt1.ToString() + nPnt0.ToString()) < 0)
                {
                    // Each point is a single digit, so for nPnt0=2 and nPnt1=5 the code looks for
                    // "25" or "52" in strFaces. When neither is found, both points are cleared and
                    // the automatic nZdir below applies.
                    nPnt0 = 0;
                    nPnt1 = 0;
                }

                // Also covers a pair where only one point was set: both are cleared and nZdir
                // follows the same side rule as the non-custom case.
                if (nPnt0 <= 0 || nPnt1 <= 0)
                {
                    nPnt0 = 0;
                    nPnt1 = 0;
                    nZdir = (byte)((nSide == 1 || nSide == 3 || nSide == 4) ? 0 : 1);
                }
                else
                {
                    // The ordered pair decides the direction. With points 2 and 5 on side 1, nZdir
                    // is 0 if "25" occurs in strFaces and 1 if only "52" does; on side 2 the
                    // result is the other way round.
                    string strPiece = (nPnt0).ToString() + (nPnt1).ToString();
                    this.nZdir = 0;
                    if (nSide == 1 || nSide == 3 || nSide == 4)
                    {
                        if (strFaces.IndexOf(strPiece) < 0) this.nZdir = 1;
                    }
                    else
                    {
                        if (strFaces.IndexOf(strPiece) >= 0) this.nZdir = 1;
                    }
                }
            }
        }

        // Option OPTIARCS
        public struct SET_OPTIARCS
        {
            /// <summary>
            /// BitArray is a reference type, so copies of this struct share the same bits, and
            /// setting a flag through one copy changes the others. The default struct value has no
            /// BitArray, so the properties need the bool constructor to have run.
            /// </summary>
            private BitArray onebyte;
            // Constructor that takes a bool
            public SET_OPTIARCS(bool value)
            {
                // 8 bit bool array
                this.onebyte = new BitArray(8, false);
            }

            /// <summary>
            /// Each property reads or writes one fixed bit, 0 to 5; bits 6 and 7 have no property.
            /// </summary>
            public bool ArcsAll
            {
                get { return onebyte.Get(0); }
                set { onebyte.Set(0, value); }
            }
            public bool ArcsXYZ
            {
                get { return onebyte.Get(1); }
                set { onebyte.Set(1, value); }
            }
            public bool ArcsZ
            {
                get { return onebyte.Get(2); }
                set { onebyte.Set(2, value); }
            }
            public bool ArcsElic
            {
                get { return onebyte.Get(3); }
                set { onebyte.Set(3, value); }
            }
            public bool ArcsBeta
            {
                get { return onebyte.Get(4); }
                set { onebyte.Set(4, value); }
            }
            public bool ArcsRad
            {
                get { return onebyte.Get(5); }
                set { onebyte.Set(5, value); }
            }
        }

        // Struttura di servizio con dati codice tecnologico (sempre byte < 255)
        public struct TECNO_CODE
        {
            public byte bEnable;
            public short nCode;
            public string stName;
            public string stParams;
            public string stParamsNamed;
            public string stProps;
            public short nAuxFree;

            public void Initialize()
            {
                bEnable = 0;
                nCode = 0;
                stName = string.Empty;
                stParams = string.Empty;
                stProps = string.Empty;
                stParamsNamed = string.Empty;
                nAuxFree = 0;
            }
            /// <summary>
            /// Copies all seven fields from strFrom. The strings are immutable, so sharing their
            /// references is harmless.
            /// </summary>
            public void Initialize(TECNO_CODE strFrom)
            {
                bEnable = strFrom.bEnable;
                nCode = strFrom.nCode;
                stName = strFrom.stName;
                stParams = strFrom.stParams;
                stProps = strFrom.stProps;
                stParamsNamed = strFrom.stParamsNamed;
                nAuxFree = strFrom.nAuxFree;
            }

            /// <summary>
            /// Fields are not reset first, so absent keys keep their values. stParamsNamed and
            /// nAuxFree are never set here.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                if (strRead == string.Empty) return;

                string[] arr = strRead.Split(new char[] { '|' }, 10);
                foreach (string str in arr)
                {
                    // Elimina spazi agli inizi e alla fine
                    string strTmp = str.Trim();
                    if (strTmp == string.Empty) continue;

                    // Il simbolo # è prima
                    if (strTmp.IndexOf('#') != 0) continue;

                    // Nome e valore con sostituzione sintassi
                    int pos = strTmp.IndexOf('=');
                    if (pos <= 0) continue;

                    string strName = strTmp.Substring(0, pos);
                    if (strName == string.Empty) continue;
                    string strValue = strTmp.Substring(pos + 1).Trim();
                    if (strValue == string.Empty) continue;

                    // ADATTA I VALORI
                    strName = strName.ToLowerInvariant();
                    if (strName == TConvert.ToStr(S.A.A1F))
                    {
                        if (int.TryParse(strValue, out pos))
                            bEnable = (byte)((pos > 0) ? 1 : 0);
                    }
                    else if (strName == TConvert.ToStr(S.A.A1E))
                    {
                        // The parsed int is cast to short without a range check.
                        if (int.TryParse(strValue, out pos))
                            nCode = (short)(pos);
                    }
                    else if (strName == TConvert.ToStr(S.A.A169))
                    {
                        stParams = strValue;
                    }
                    else if (strName == TConvert.ToStr(S.A.A1EC))
                    {
                        stProps = strValue;
                    }
                    else if (strName == TConvert.ToStr(CadGloble.enumDataString.A52))
                    {
                        // The name is stored lowercased, while params and props keep their case.
                        stName = strValue.ToLowerInvariant();
                    }
                } // foreach
            }

            /// <summary>
            /// bEnable, nCode and the params pair are always written. Props and name follow only
            /// when they are not empty, each after a "|".
            /// </summary>
            public string WriteSettings()
            {
                // The params segment is written even when stParams is empty, giving its key
                // followed by "=" and nothing else.
                string retWrite =
                    TConvert.ToStr(S.A.A33BC) + bEnable.ToString() + "|" +
                    TConvert.ToStr(S.A.A64) + nCode.ToString() + "|" +
                    TConvert.ToStr(S.A.A169) + "=" + stParams;
                if (!string.IsNullOrEmpty(stProps))
                    retWrite += ("|" + TConvert.ToStr(S.A.A1EC) + "=" + stProps);
                if (!string.IsNullOrEmpty(stName))
                    retWrite += ("|" + TConvert.ToStr(CadGloble.enumDataString.A52) + "=" + stName);
                return retWrite;
            }

            /// <summary>
            /// Builds the property text from stProps with the X15 string removed. If szPropsOff is
            /// given, each space-separated token whose first character occurs anywhere in
            /// szPropsOff is dropped. Each kept token is followed by X08, and when bTwoForm is set
            /// it is also preceded by X15.
            /// </summary>
            public string GetProperty(bool bTwoForm, string szPropsOff = "")
            {
                if (string.IsNullOrEmpty(stProps)) return string.Empty;

                // string.Compare is culture-sensitive and case-sensitive; an exact match of
                // szPropsOff with this key turns all properties off.
                if (string.Compare(szPropsOff, TConvert.ToStr(S.A.A10C)) == 0)
                    return string.Empty;

                // Fast path: no per-token rebuild and no X08 added, only the removal of X15.
                if (!bTwoForm && string.IsNullOrEmpty(szPropsOff))
                    return stProps.Replace(TConvert.ToStr(S.A.X15), string.Empty);

                string retStr = stProps.Replace(TConvert.ToStr(S.A.X15), string.Empty);
                // RemoveEmptyEntries skips runs of spaces, so each token has at least one
                // character and item[0] is safe.
                string[] arr = retStr.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                retStr = string.Empty;
                foreach (var item in arr)
                {
                    // With stProps "a1 b2" and szPropsOff "b", b2 is dropped and the result is
                    // "a1" followed by X08 (with X15 first when bTwoForm is set).
                    if (!string.IsNullOrEmpty(szPropsOff) && szPropsOff.IndexOf(item[0]) >= 0)
                        continue;
                    if (bTwoForm)
                        retStr += TConvert.ToStr(S.A.X15) + item + TConvert.ToStr(S.A.X08);
                    else
                        retStr += item + TConvert.ToStr(S.A.X08);
                }
                // The result ends with X08 after the last kept token, and is empty when every
                // token was filtered out.
                return retStr;
            }
        }

        // Impostazioni per moduli di importazione esterni
        public partial struct SET_IMPORT
        {
            public bool bEnable;
            public string stMenu;
            public int nIdMenu;
            public string stCommand;
            public string stArgs;
            public bool bSettings;
            public string stFileDescr;
            public int nIdFileDescr;
            public string stFileTypes;

            public bool bEnableExe;
            public bool bImportSub;
            public bool bExternalSetting;
            public bool bPreview;
            public bool bAskArgs;

            public bool bCustom;            // modo Ask Form
            public bool bIsCommand;         // funzione
            public CadInvokeCOM _comObject;

            /// <summary>
            /// Resets all import options: flags to false, strings to empty, ids to 0 and the COM
            /// object reference to null.
            /// </summary>
            public void Initialize()
            {
                this.bEnable = false;
                this.stMenu = string.Empty;
                this.nIdMenu = 0;
                this.stCommand = string.Empty;
                this.stArgs = string.Empty;
                this.bSettings = false;
                this.nIdFileDescr = 0;
                this.stFileDescr = string.Empty;
                this.stFileTypes = string.Empty;

                this.bEnableExe = false;
                this.bImportSub = false;
                this.bExternalSetting = false;
                this.bPreview = false;
                this.bAskArgs = false;

                this.bCustom = false;
                this.bIsCommand = false;
                this._comObject = null;
            }
        }
    }
}
