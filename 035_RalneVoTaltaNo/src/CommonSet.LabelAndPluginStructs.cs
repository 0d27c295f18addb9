/*
 * Defines settings records for labels, plugins, custom setting entries and macro buttons. Each one
 * turns its fields into a pipe-separated "#key=value" string and can read that string back.
 * SET_EXPORT and SET_PLUGIN also hold a CadInvokeCOM wrapper. CreateCom builds the wrapper from
 * stCommand and typeName, and DestroyCom releases it. When the caller passes bWrCommand,
 * bIsCommand records whether creation succeeded. These are structs, so calling a method on a copy
 * changes only that copy, while every copy shares the same wrapper reference.
 */
using System;
using System.Runtime.InteropServices;
namespace RalneVo.TaltaNo
{
    // ================================================
    // STRUTTURA PER ITEMS PERSONALIZZATI DA COMMONSET.WST
    //

    internal static partial class CommonSet
    {
        public partial struct SET_EXPORT
        {
            //----------
            public string WriteSettingsExp()
            {
                // The keys are the names ReadSettingsExp looks for, joined with '|' after a leading
                // '#' as in WriteSettings.
                return "#LCRf=" + mOptiRf.ToString() + "|LCMm=" + mOptiUnit.ToString() + "|LCFeed=" + mOptiUnFeed.ToString() + "|LCTecno=" + mOptiTecno.ToString()
                + "|LCOg=" + mOptiZeta.ToString()
                + "|LCNear=" + (mOptiArcs.ArcsAll ? "1" : "0") + "|LCXyz=" + (mOptiArcs.ArcsXYZ ? "1" : "0") + "|LCZ=" + (mOptiArcs.ArcsZ ? "1" : "0") + "|LCEli=" + (mOptiArcs.ArcsElic ? "1" : "0") + "|LCBeta=" + (mOptiArcs.ArcsBeta ? "1" : "0") + "|LCRad=" + (mOptiArcs.ArcsRad ? "1" : "0")
                + "|LCBuild=" + mOptiBuild.ToString() + "|LCPrun=" + mOptiPrun.ToString();
            }

            //------

            public bool CreateCom(string typeName, bool bWrCommand)
            {
                // Any wrapper already held is released before a new one is built, so each call
                // starts from a clean slate. With bWrCommand set, bIsCommand is cleared first and
                // set again only when creation succeeds.
                if (_comObject != null) _comObject.DestroyCOM();
                _comObject = null;
                if (bWrCommand)
                {
                    bIsCommand = false;
                }

                if (string.IsNullOrEmpty(stCommand))
                {
                    return false;
                }

                // The constructor call is not guarded here, so an exception from it propagates to
                // the caller. Success requires a non-null Instance on the wrapper.
                _comObject = new CadLibrary.v2.CadInvokeCOM(stCommand, typeName);
                if ((_comObject != null) && (_comObject.Instance != null))
                {
                    _comObject.nameParent = "D";

                    if (bWrCommand)
                    {
                        bIsCommand = true;
                    }

                    return true;
                }

                return false;
            }

            //-------------

            public bool DestroyCom(bool bWrCommand = false)
            {
                // Each step swallows its own exceptions, so a failing DestroyCOM still lets the
                // field be cleared and bIsCommand be reset.
                try
                {
                    if (_comObject != null)
                        _comObject.DestroyCOM();
                }
                catch
                {
                }
                try
                {
                    _comObject = null;
                }
                catch
                {
                }
                if (bWrCommand)
                {
                    bIsCommand = false;
                }

                // The field was just set to null and that assignment cannot throw, so this returns
                // true whenever the method completes.
                return _comObject == null;
            }
        }

        /// <summary>
        /// Label printing options. The fields marked "salva su file" round-trip through
        /// WriteSettings and ReadSettings. bIsCommand, bCanOptimize and bIsPrinter are runtime
        /// state that neither method touches.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SET_LABEL
        {
            public bool bEnable;                //salva su file
            public string stCommand;            //salva su file
            public string stLabelImage;         //salva su file
            public bool bFontSizeToFit;         //salva su file
            public int nDPI;                    //salva su file
            public bool bRotateLabelOnExec;     //salva su file
            public bool bRotate;                //salva su file
            public bool bCreateMinimal;         //salva su file
            public string namePrinter;          //salva su file
            public bool bIsCommand;             //inerente all'esecuzione di comando
            /// <summary>
            /// Initialize sets this to true, so LabelOptimize then follows bCreateMinimal alone
            /// until other code clears this flag.
            /// </summary>
            public bool bCanOptimize;
            public bool bIsPrinter;             //inerente alla stampa

            //-----------------------

            public bool LabelOptimize
            {
                get
                {
                    return bCreateMinimal && bCanOptimize;
                }
            }

            /// <summary>
            /// Defaults are a resolution of 300, minimal creation on, and optimisation allowed, so
            /// LabelOptimize is true right after this call.
            /// </summary>
            public void Initialize()
            {
                bEnable = false;
                stCommand = "";
                stLabelImage = "";
                bFontSizeToFit = false;
                nDPI = 300;
                bRotateLabelOnExec = false;
                bRotate = false;
                bCreateMinimal = true;
                namePrinter = "";
                bIsCommand = false;
                bCanOptimize = true;
                bIsPrinter = false;
            }

            //-----------------

            public void ReadSettings(string strRead)
            {
                // Nothing is reset before parsing, so any key that is absent or rejected keeps its
                // current value. Call Initialize first if defaults are wanted.
                if (string.IsNullOrEmpty(strRead))
                {
                    return;
                }

                // The split stops at 20 pieces, and the last piece keeps any remaining separators.
                // A value containing '|' is cut into separate entries.
                string[] arrRead = strRead.Split(new char[] { '|' }, 20);
                string stTmp, stOption, stValue;
                int nPos, nVal;
                foreach (string rigo in arrRead)
                {
                    stTmp = rigo.Trim();

                    if (stTmp == string.Empty) continue;

                    // Only pieces whose first character is '#' are options. Anything else,
                    // including the empty piece before a leading '|', is skipped.
                    if (stTmp.IndexOf('#') != 0) continue;

                    nPos = stTmp.IndexOf('=');
                    // A '=' at position 0 or no '=' at all means there is no key, so the piece is
                    // ignored.
                    if (nPos <= 0) continue;

                    stOption = stTmp.Substring(0, nPos);
                    if (stOption == string.Empty) continue;

                    // The pre-increment moves past '='. For "#ppp= 600 " this gives stOption
                    // "#ppp" and stValue "600". An empty value such as "#command=" is skipped,
                    // leaving the field unchanged.
                    stValue = stTmp.Substring(++nPos).Trim();
                    if (stValue == string.Empty) continue;

                    // Keys are matched case-insensitively, while values keep their original case.
                    stOption = stOption.ToLowerInvariant();
                    switch(stOption)
                    {
                        case "#enable":
                            // Flags are true for any integer above zero: "2" gives true, "0" or
                            // "-3" gives false. A non-numeric value leaves the flag as it was.
                            if (int.TryParse(stValue, out nVal))
                                bEnable = nVal > 0;
                            break;

                        case "#command":
                            stCommand = stValue;
                            break;

                        case "#labelimage":
                            stLabelImage = stValue;
                            break;

                        case "#fontsizetofit":
                            if (int.TryParse(stValue, out nVal))
                                bFontSizeToFit = nVal > 0;
                            break;

                        case "#ppp":
                            if (int.TryParse(stValue, out nVal))
                            {
                                // Negative resolutions are rejected and zero is accepted. So
                                // "#ppp=-5" keeps the old nDPI, and "#ppp=0" sets it to 0.
                                if (nVal >= 0)
                                    nDPI = nVal;
                            }
                            break;

                        case "#rotatelabelonexec":
                            if (int.TryParse(stValue, out nVal))
                                bRotateLabelOnExec = nVal > 0;
                            break;

                        case "#rotate":
                            if (int.TryParse(stValue, out nVal))
                                bRotate = nVal > 0;
                            break;

                        case "#createminimal":
                            if (int.TryParse(stValue, out nVal))
                                bCreateMinimal = nVal > 0;
                            break;

                        case "#nameprinter":
                            namePrinter = stValue;
                            break;
                    }
                }
            }

            //-------

            public string WriteSettings()
            {
                // The leading '|' yields an empty first piece that ReadSettings skips. The nine
                // entries give ten pieces, well under the split limit of 20. An empty stCommand
                // writes "#command=", and reading that back leaves the field unchanged.
                return "|#enable=" + (bEnable ? "1" : "0") + "|#command=" + stCommand + "|#labelimage=" + stLabelImage
                + "|#fontsizetofit=" + (bFontSizeToFit ? "1" : "0") + "|#ppp=" + nDPI.ToString() + "|#rotatelabelonexec=" + (bRotateLabelOnExec ? "1" : "0")
                + "|#rotate=" + (bRotate ? "1" : "0") + "|#createminimal=" + (bCreateMinimal ? "1" : "0") + "|#nameprinter=" + namePrinter;
            }
        }

        /// <summary>
        /// Plugin entry: menu text, a command passed to CadInvokeCOM, its arguments, and a set of
        /// generic custom values, plus the live COM wrapper.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SET_PLUGIN
        {
            public bool bEnable;                //opzione per disabilitare esplicitamente
            public string stMenu;               //etichetta in ToolStrip
            public int nIdMenu;                 //indice di ordine in toolstrip
            public string stCommand;            //Dll da cui attingere la init-execute
            public string stArgs;               //argomenti della Dll
            public bool bCustomA;
            public bool bCustomB;
            public bool bCustomC;
            public byte iCustomA;
            public byte iCustomB;
            public string stCustomA;
            public bool bIsCommand;             //inerente all'esecuzione dell'istanza
            /// <summary>
            /// This is a reference held inside a value type, so copying the struct shares the
            /// wrapper. Destroying it through one copy leaves the others pointing at the released
            /// wrapper.
            /// </summary>
            public CadLibrary.v2.CadInvokeCOM _comObject;

            public void Initialize()
            {
                bEnable = false;
                stMenu = string.Empty;
                nIdMenu = 0;
                stCommand = string.Empty;
                stArgs = string.Empty;
                bCustomA = false;
                bCustomB = false;
                bCustomC = false;
                iCustomA = 0;
                iCustomB = 0;
                stCustomA = string.Empty;
                bIsCommand = false;
                // This drops the reference without calling DestroyCOM. Only DestroyCom and
                // CreateCom release a held wrapper.
                _comObject = null;
            }

            //------------

            public void ReadSettings(string strRead, bool bInitialize = true)
            {
                // By default every field, including _comObject, is reset before parsing. Pass
                // false to overlay the string onto current values.
                if (bInitialize)
                {
                    Initialize();
                }

                if (string.IsNullOrEmpty(strRead))
                {
                    return;
                }

                // Tracks whether a non-empty "#enable" entry appeared. Without one, the plugin
                // ends up enabled.
                bool bYetEnable = false;

                string[] arrRead = strRead.Split(new char[] { '|' }, 20);
                string stTmp, stOption, stValue;
                int nPos, nVal;
                foreach (string rigo in arrRead)
                {
                    stTmp = rigo.Trim();

                    if (stTmp == string.Empty) continue;

                    if (stTmp.IndexOf('#') != 0) continue;

                    nPos = stTmp.IndexOf('=');
                    if (nPos <= 0) continue;

                    stOption = stTmp.Substring(0, nPos);
                    if (stOption == string.Empty) continue;

                    stValue = stTmp.Substring(++nPos).Trim();
                    if (stValue == string.Empty) continue;

                    stOption = stOption.ToLowerInvariant();
                    switch (stOption)
                    {
                        case "#menu":
                            stMenu = stValue;
                            break;

                        case "#enable":
                            // Even a non-numeric value counts as present. After the default
                            // Initialize, "#enable=abc" leaves bEnable false, while omitting the
                            // key makes it true.
                            bYetEnable = true;
                            if (int.TryParse(stValue, out nVal))
                                bEnable = nVal > 0;
                            break;

                        case "#command":
                            // The path goes through ExamePathSimb with false as the first flag,
                            // while WriteSettings passes true. A value read here is therefore
                            // stored differently from the text that gets written out.
                            stCommand = CommonSet.ExamePathSimb(stValue, false, false);
                            break;

                        case "#args":
                            stArgs = CommonSet.TestStringArgs(stValue);
                            break;

                        case "#customa":
                            stCustomA = stValue;
                            break;

                        case "#customc":
                            // Only positive values are stored, so "0", which WriteSettings emits
                            // for an unset byte, leaves iCustomA unchanged. The int-to-byte cast
                            // keeps the low 8 bits when unchecked, so 300 becomes 44.
                            if (int.TryParse(stValue, out nVal))
                            {
                                if (nVal > 0)
                                    iCustomA = (byte)nVal;
                            }
                            break;

                        case "#customd":
                            if (int.TryParse(stValue, out nVal))
                            {
                                if (nVal > 0)
                                    iCustomB = (byte)nVal;
                            }
                            break;

                        case "#custome":
                            if (int.TryParse(stValue, out nVal))
                                bCustomA = nVal > 0;
                            break;

                        case "#customf":
                            if (int.TryParse(stValue, out nVal))
                                bCustomB = nVal > 0;
                            break;

                        case "#customg":
                            if (int.TryParse(stValue, out nVal))
                                bCustomC = nVal > 0;
                            break;

                        default:
                            break;
                    }
                }

                // The default applies only when the key was missing. With bInitialize false and no
                // "#enable", a previously disabled plugin is switched on.
                if (!bYetEnable)
                {
                    bEnable = true;
                }
            }

            //-----------

            public string WriteSettings()
            {
                // When nIdMenu is positive, "@" and the number are written before stMenu. For
                // example, 3 and "Tools" give "#menu=@3Tools". ReadSettings puts that whole value
                // into stMenu and never sets nIdMenu.
                return "|#enable=" + (bEnable ? "1" : "0") + "|#menu=" + (nIdMenu > 0 ? "@" + nIdMenu.ToString() : string.Empty) + stMenu + "|#command=" + CommonSet.ExamePathSimb(stCommand, true, false) + "|#args=" + stArgs
                + "|#customa=" + stCustomA + "|#customc=" + iCustomA.ToString() + "|#customd=" + iCustomB.ToString() + "|#custome=" + (bCustomA ? "1" : "0")
                + "|#customf=" + (bCustomB ? "1" : "0") + "|#customg=" + (bCustomC ? "1" : "0");
            }

            //-----------------

            public bool CreateCom(string typeName, bool bWrCommand = false, bool bApplyEnable = false)
            {
                if (_comObject != null) _comObject.DestroyCOM();
                _comObject = null;
                if (bWrCommand)
                {
                    bIsCommand = false;
                }

                if (string.IsNullOrEmpty(stCommand))
                {
                    return false;
                }

                // With bApplyEnable set, a disabled plugin never gets a wrapper, and bIsCommand
                // stays cleared when bWrCommand is set.
                if (bApplyEnable && !bEnable)
                {
                    return false;
                }

                // A constructor exception or a null Instance both end with the field cleared and
                // false returned. Callers can therefore treat a null _comObject as "no plugin
                // loaded".
                try
                {
                    _comObject = new CadLibrary.v2.CadInvokeCOM(stCommand, typeName);
                    if ((_comObject != null) && (_comObject.Instance != null))
                    {
                        _comObject.nameParent = "D";

                        if (bWrCommand)
                        {
                            bIsCommand = true;
                        }

                        return true;
                    }
                    else
                    {
                        _comObject = null;
                    }
                }
                catch
                {
                    _comObject = null;
                }

                return false;
            }

            //------------

            public bool DestroyCom(bool bWrCommand = false)
            {
                // Mirrors SET_EXPORT.DestroyCom. Failures are swallowed, and the result is true
                // once the field is cleared.
                try
                {
                    if (_comObject != null)
                        _comObject.DestroyCOM();
                }
                catch
                {
                }

                try
                {
                    _comObject = null;
                }
                catch
                {
                }

                if (bWrCommand)
                {
                    bIsCommand = false;
                }

                return _comObject == null;
            }

        }

        /// <summary>
        /// Describes one user-defined setting entry: type, visibility, level, short name, page,
        /// unit, texts with optional message ids, limits and an enable expression. qMin, qMax and
        /// stList are only reset by Initialize and are not parsed or written here.
        /// </summary>
        public struct SETCUST_SET
        {
            public byte nView;
            public byte nLevel;
            public TIPO_CUSTSET nTipo;
            public string stName;
            public byte nPage;
            public byte nUnit;
            public string stDescr;
            public string stValMin;
            public string stValMax;
            public string stVarie;
            public string stToolTip;
            public string stEnable;

            //----
            public UInt16 nIdDescr;
            public UInt16 nIdVarie;
            public UInt16 nIdToolTip;
            //--- 
            public string qMin;
            public string qMax;
            //----
            public string stList;

            public void Initialize()
            {
                nView = 0;
                nLevel = 0;
                nTipo = TIPO_CUSTSET.SETTIPO_NONE;
                stName = string.Empty;
                nPage = 0;
                nUnit = 0;
                stDescr = string.Empty;
                stValMin = string.Empty;
                stValMax = string.Empty;
                stVarie = string.Empty;
                stToolTip = string.Empty;
                stEnable = string.Empty;
                nIdDescr = 0;
                nIdVarie = 0;
                nIdToolTip = 0;
                qMin = string.Empty;
                qMax = string.Empty;
                //----
                stList = string.Empty;
            }

            //====================
            public void ReadSettings(string strRead)
            {
                // Only the exact empty string returns early, and it keeps the existing values. Any
                // other input resets everything first.
                if (strRead == string.Empty)
                {
                    return;
                }

                Initialize();

                string[] arrRead = strRead.Split(new char[] { '|' }, 20);
                string stTmp, stOption, stValue;
                int nPos, nVal;
                foreach (string rigo in arrRead)
                {
                    stTmp = rigo.Trim();

                    if (stTmp == string.Empty) continue;

                    //Riga di commento
                    if (stTmp.IndexOf('#') != 0) continue;

                    nPos = stTmp.IndexOf('=');
                    if (nPos <= 0) continue;

                    stOption = stTmp.Substring(0, nPos);
                    if (stOption == string.Empty) continue;

                    stValue = stTmp.Substring(++nPos).Trim();
                    if (stValue == string.Empty) continue;

                    stOption = stOption.ToLowerInvariant();
                    switch (stOption)
                    {
                        // A non-numeric value leaves nVal at 0, and that value is then checked
                        // like any other. The continue inside the inner check skips to the next
                        // piece of the foreach, so an undefined number leaves nTipo unchanged.
                        case "#type":
                            nVal = 0;
                            int.TryParse(stValue, out nVal);
                            if(!Enum.IsDefined(typeof(TIPO_CUSTSET), (Int16)nVal))
                               continue;
                            nTipo = (TIPO_CUSTSET)(Int16)nVal;
                            break;

                        case "#view":
                            nVal = 0;
                            int.TryParse(stValue, out nVal);
                            // Only 0, 1 and 2 are accepted. Any other value, or non-numeric text
                            // parsed as 0, takes the continue and skips the entry.
                            switch(nVal)
                            {
                                case 0:
                                case 2:
                                case 1:
                                    //specifica di registro attivo su: n, v, m
                                    nView = (byte)nVal;
                                    break;

                                default:
                                   continue;
                            }
                            break;

                        // Out-of-range levels are skipped. By contrast, an invalid "#unit" below
                        // is forced to 0.
                        case "#level":
                            nVal = 0;
                            int.TryParse(stValue, out nVal);
                            if ((nVal < 0) || (nVal > 2))
                               continue;
                            nLevel = (byte)nVal;
                            break;

                        // The name is uppercased and cut to 10 characters: "speed_limit_max"
                        // becomes "SPEED_LIMI". A name starting with a digit, such as "9AXIS", is
                        // cleared to empty. stValue is never empty here, so indexing the first
                        // character is safe.
                        case "#name":
                            stValue = stValue.ToUpperInvariant();
                            if (stValue.Length > 10)
                                stName = stValue.Substring(0, 10);
                            else
                                stName = stValue;

                            if ((stName[0] >= '0') && (stName[0] <= '9'))
                                stName = string.Empty;
                            break;

                        case "#pag":
                            nVal = 0;
                            int.TryParse(stValue, out nVal);
                            // Non-numeric text reaches TestRange as 0, and its result with bounds
                            // 1 and 10 is cast to byte.
                            nVal = CommonSet.TestRange(nVal, 1, 10);
                            nPage = (byte)nVal;
                            break;

                        case "#unit":
                            nVal = 0;
                            int.TryParse(stValue, out nVal);
                            // Invalid or non-numeric units fall back to 0 instead of keeping the
                            // previous value.
                            if ((nVal < 0) || (nVal > 2))
                                nVal = 0;
                            nUnit = (byte)nVal;
                            break;

                        case "#descr":
                            // SplittaIdMsg receives the value by reference, so it can rewrite
                            // stValue before it is stored. Its return value is cast to UInt16 and
                            // kept as the message id.
                            nIdDescr = (UInt16)CommonSet.SplittaIdMsg(ref stValue);
                            stDescr = stValue;
                            break;

                        case "#valmin":
                            stValMin = stValue.ToLowerInvariant();
                            break;

                        case "#valmax":
                            stValMax = stValue.ToLowerInvariant();
                            break;

                        // Only the text is read. nIdVarie stays 0 from Initialize, so
                        // WriteSettings writes this entry without an "@" prefix after a read.
                        case "#varie":
                            stVarie = stValue;
                            break;

                        case "#tool":
                            nIdToolTip = (UInt16)CommonSet.SplittaIdMsg(ref stValue);
                            stToolTip = stValue;
                            break;

                        // Stored uppercased, like stName. The text is kept as given and not
                        // checked here.
                        case "#enable":
                            stEnable = stValue.ToUpperInvariant();
                            break;
                     }
                }
            }

            //---------
            public string WriteSettings()
            {
                // Text entries whose id is positive are written as "@" + id + text. For example,
                // id 12 and "Speed" give "#descr=@12Speed". The twelve entries plus the empty
                // leading piece make 13 pieces, under the reader's split limit of 20.
                return "|#type=" + ((Int16)nTipo).ToString() + "|#view=" + nView.ToString() + "|#level=" + nLevel.ToString()
                + "|#name=" + stName + "|#pag=" + nPage.ToString() + "|#unit=" + nUnit.ToString()
                + "|#descr=" + (nIdDescr > 0 ? "@" + nIdDescr.ToString() + stDescr : stDescr)
                + "|#valmin=" + stValMin + "|#valmax=" + stValMax + "|#varie=" + (nIdVarie > 0 ? "@" + nIdVarie.ToString() + stVarie : stVarie)
                + "|#tool=" + (nIdToolTip > 0 ? "@" + nIdToolTip.ToString() + stToolTip : stToolTip)
                + "|#enable=" + stEnable;
            }
        }

        ///<summary>
        ///Struttura per le impostazioni di bottoni personalizzati rivolti all'esecuzione di macrocomandi.
        ///</summary>
        public partial struct SETBUTTON_SET
        {
            public bool bEnable;
            public string stNode;
            public bool bMode;
            public bool bList;
            public string stFileImage;
            public Int16 nIdToolTip;
            public string stCodesOff;  //codici di esecuzione (separatore = ;)
            public string stAsciiOff;  //lista comandi liberi (separatore = ;)

            //---------------
            public void Initialize()
            {
                // Resets every field to false, zero or empty. No parsing or writing methods for
                // this struct appear alongside it.
                bEnable = false;
                stNode = string.Empty;
                bMode = false;
                bList = false;
                stFileImage = string.Empty;
                nIdToolTip = 0;
                stCodesOff = string.Empty;
                stAsciiOff = string.Empty;
            }
        }
    }
}
