namespace RalneVo.CadLibrary.v2 {
  /// <summary>
  /// The constants of CadUtily that the library and its callers use. Values follow their uses:
  /// separators from how the strings are split and joined, names from the files they build.
  /// </summary>
  public static partial class CadUtily {
    // Lists of names kept as ";name1;name2;" (CadIniFile: sections changed, sections and keys read).
    public const string SP = ";";
    public const string MP = ";";     // the empty list
    public const string DPP = ";;";   // a doubled separator left after a removal
    public const string DP = ".";     // decimal separator of the numbers written in ini files
    public const string ROOTINI = "/";        // XPath of the root element: ROOTINI + rootName
    public const string INIXML = "inixml";    // root element name when the file gives none

    public const string BSTR = "\\";          // folder + BSTR + file name
    // First characters of a line that opens an ISO (G-code) program.
    public const string EXTPIECEISO = "%:;(NGO";
    // Model programs (.tcn, the piece file type) in the cst configuration folder.
    public const string TMP_DEFPIECE = "defpiece.tcn";
    public const string TMP_DEFPIECE_ADV = "defpieceadv.tcn";
    public const string TMP_DEFSUBPIECE = "defsubpiece.tcn";
    public const string TMP_DEFSUBPIECE_ADV = "defsubpieceadv.tcn";
    public const string TMP_DEFMACRO = "defmacro.tcn";
    public const string TMP_DEFMACRO_ADV = "defmacroadv.tcn";
    public const string TMP_DEFPIECESTD = "defpiecestd.tcn";

    // Sequence rows: "NAME=value" fields, the X/Y/Z values, the 3-character mask between the shown
    // text and the fields, and the prefix of the temporary files.
    public const string FLD_SEPARA = " ";
    public const string FLD_SEPARA_UV = ",";
    public const string SEQHELP_MASK = "|@|";
    public const string TEMP_CADTEMP = "CAD";
    // Copied rows: line breaks made single before the split on '§' (as ctrlGeo does).
    public const string CMD_SEP = "\r\n";
    public const string CMD_SPLIT = "\r";

    /// <summary>
    /// Text of a numbered interface item (e.g. "COM000"). The library holds no item table, so the
    /// item's own name is the text.
    /// </summary>
    public static string GetLangItem(string stItem) {
      return string.IsNullOrEmpty(stItem) ? string.Empty : stItem;
    }

    /// <summary>
    /// Names of the language catalogues written and read by CadLng:
    /// &lt;languages&gt;&lt;language name code xml:lang&gt;&lt;message MsgID replace&gt;text...
    /// in files &lt;name&gt;_&lt;CODE&gt;.xml (one language) or &lt;name&gt;.xml/.lng (several).
    /// </summary>
    public static partial class CadConst {
      public const string BAR = "\\";
      public const string POINT_AND = "_";
      public const string TXT_POINT_XML = ".xml";
      public const string TXT_POINT_LNG = ".lng";
      public const string TXT_POINT_ORG = ".org";
      public const string TXT_POINT_OVR = ".ovr";

      public const string TXT_LANGUAGES_ROOT = "languages";
      public const string TXT_LANGUAGE = "language";
      // The language nodes, as selected from a catalogue document.
      public const string TXT_LANGUAGES = TXT_LANGUAGES_ROOT + "/" + TXT_LANGUAGE;
      public const string TXT_MESSAGE = "message";
      public const string TXT_ID = "MsgID";
      public const string TXT_NAME = "name";
      public const string TXT_CODE = "code";
      public const string TXT_CFORMAT = "cformat";
      public const string TXT_REPLACE = "replace";
      public const string TXT_TRUE = "true";
      public const string TXT_XML_XML = "xml";
      public const string TXT_XML_LANG_URI = "lang";
      public const string TXT_CULTURE = TXT_XML_XML + ":" + TXT_XML_LANG_URI;
      public const string TXT_XML_LINE = "line";
      public const string TXT_XML_VER = "1.0";
      public const string TXT_XML_CODE = "utf-8";

      public const string TXT_IT = "it";
      public const string TXT_en = "en";
      public const string TXT_ITA = "ITA";
      public const string TXT_ENU = "ENU";
      // The file of the last fallback language (OpenSingle tries ENU last).
      public const string TXT_DEF_LANG = TXT_ENU;

      // Languages of a new catalogue: key, English name, code, culture.
      public const string TXT_LNG_ARS = "ARS";
      public const string TXT_LNG_BEL = "BEL";
      public const string TXT_LNG_BSB = "BSB";
      public const string TXT_LNG_DEU = "DEU";
      public const string TXT_LNG_ELL = "ELL";
      public const string TXT_LNG_ESN = "ESN";
      public const string TXT_LNG_GARRITRA = "CSY";
      public const string TXT_LNG_ENU = "ENU";
      public const string TXT_LNG_FRA = "FRA";
      public const string TXT_LNG_FIN = "FIN";
      public const string TXT_LNG_ISL = "ISL";
      public const string TXT_LNG_ITA = "ITA";
      public const string TXT_LNG_JPN = "JPN";
      public const string TXT_LNG_KAT = "KAT";
      public const string TXT_LNG_LVI = "LVI";
      public const string TXT_LNG_NBN = "NBN";
      public const string TXT_LNG_NLB = "NLB";
      public const string TXT_LNG_RON = "RON";
      public const string TXT_LNG_SKY = "SKY";
      public const string TXT_LNG_SLV = "SLV";
      public const string TXT_LNG_THA = "THA";
      public const string TXT_LNG_UKR = "UKR";
      public const string TXT_LNG_LHR = "LHR";

      public const string TXT_LNG_ralbaniaARSAL = "Albanian";
      public const string TXT_LNG_bbelarusBEBEL = "Belarusian";
      public const string TXT_LNG_bbosniaandherzegovinaBSBCS = "Bosnian";
      public const string TXT_LNG_bgermanyDEDEU = "German";
      public const string TXT_LNG_ggreeceELLELL = "Greek";
      public const string TXT_LNG_sspainESPESN = "Spanish";
      public const string TXT_LNG_zczechrepublicCSCZE = "Czech";
      public const string TXT_LNG_uusaUSENU = "English";
      public const string TXT_LNG_ffranceFRFRA = "French";
      public const string TXT_LNG_ffinlandFIFIN = "Finnish";
      public const string TXT_LNG_isiceelandISISI = "Icelandic";
      public const string TXT_LNG_ititalyITITA = "Italian";
      public const string TXT_LNG_jjapanJAJPN = "Japanese";
      public const string TXT_LNG_ggeorgiaKAKAT = "Georgian";
      public const string TXT_LNG_llatviaLVLAV = "Latvian";
      public const string TXT_LNG_nnorwayNBNOR = "Norwegian";
      public const string TXT_LNG_wflemishbelgiumNLBNLD = "Flemish";
      public const string TXT_LNG_rromaniaRORRON = "Romanian";
      public const string TXT_LNG_ssloviakSKSLK = "Slovak";
      public const string TXT_LNG_esloveniaSLSEL = "Slovenian";
      public const string TXT_LNG_tthailandTHTHA = "Thai";
      public const string TXT_LNG_uukUKUKR = "Ukrainian";
      public const string TXT_LNG_LHREST = "Croatian";
      public const string TXT_LNG_DNOT = "";

      public const string TXT_ARS = "ARS";
      public const string TXT_BEL = "BEL";
      public const string TXT_BSB = "BSB";
      public const string TXT_DEU = "DEU";
      public const string TXT_ELL = "ELL";
      public const string TXT_ESN = "ESN";
      public const string TXT_GARRITRA = "CSY";
      public const string TXT_FRA = "FRA";
      public const string TXT_FIN = "FIN";
      public const string TXT_ISL = "ISL";
      public const string TXT_JPN = "JPN";
      public const string TXT_KAT = "KAT";
      public const string TXT_LVL = "LVL";
      public const string TXT_NBN = "NBN";
      public const string TXT_NLB = "NLB";
      public const string TXT_RON = "RON";
      public const string TXT_SKY = "SKY";
      public const string TXT_SLV = "SLV";
      public const string TXT_THA = "THA";
      public const string TXT_UKR = "UKR";
      public const string TXT_LHR = "LHR";

      public const string TXT_LNG_ARSAL = "sq-AL";
      public const string TXT_bxBEBEL = "be-BY";
      public const string TXT_BSBCS = "bs-Latn-BA";
      public const string TXT_DEDEU = "de-DE";
      public const string TXT_ELLELL = "el-GR";
      public const string TXT_ESNESP = "es-ES";
      public const string TXT_CSYCZE = "cs-CZ";
      public const string TXT_ENUUS = "en-US";
      public const string TXT_FRAFRA = "fr-FR";
      public const string TXT_FIFIN = "fi-FI";
      public const string TXT_ISISI = "is-IS";
      public const string TXT_ITAIT = "it-IT";
      public const string TXT_JAJPN = "ja-JP";
      public const string TXT_KATGE = "ka-GE";
      public const string TXT_LVLLV = "lv-LV";
      public const string TXT_NBNOR = "nb-NO";
      public const string TXT_NLBNLD = "nl-BE";
      public const string TXT_RORRON = "ro-RO";
      public const string TXT_SKYSLK = "sk-SK";
      public const string TXT_SLVSVN = "sl-SI";
      public const string TXT_THATH = "th-TH";
      public const string TXT_UKRUA = "uk-UA";
      public const string TXT_LHRHR = "hr-HR";
      public const string TXT_LNG_ENUUS = "en-US";
    }
  }
}
