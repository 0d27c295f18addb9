namespace RalneVo.CadLibrary.v2 {
    using System;
    using System.Collections;
    using System.Globalization;
    using System.IO;
    using System.Xml;

    internal sealed class CadLng
    {
        /// <summary>
        /// Groups a path, a name, a write flag, a language and a force flag; Initialize assigns all
        /// five at once.
        /// </summary>
        internal struct _strOpenXML {
            internal string stPath;
            internal string stName;
            internal bool bWrite;
            internal string stLang;
            internal bool bForceLng;
            internal void Initialize(string _stPath, string _stName, bool _bWrite, string _stLang, bool _bForceLng) {
                stPath = _stPath;
                stName = _stName;
                bWrite = _bWrite;
                stLang = _stLang;
                bForceLng = _bForceLng;
            }
        }

        internal _strOpenXML strOpen;

        /// <summary>
        /// Texts of the language node or file in use, keyed by integer id; GetMessage, GetFreeID
        /// and GetValidID work on this cache rather than on the XML.
        /// </summary>
        Hashtable msgHash;
        /// <summary>
        /// Pending additions and changes, id to text. As a SortedList it keeps ids ascending, which
        /// AddMessagesToLanguage relies on to merge them into id-ordered nodes in one forward walk.
        /// Close may append TXT_POINT_OVR to entries while it runs.
        /// </summary>
        SortedList addMsgSList;
        /// <summary>
        /// For each pending id, the source id as text when it came from CopyMessage, or an empty
        /// string when it came from SetMessage; the empty string parses to -1, meaning not a copy.
        /// </summary>
        SortedList copyMsgSList;
        /// <summary>
        /// Ids deleted since opening and not set again; DelMessage adds an id only while it is
        /// still in msgHash and removes it from msgHash at once, so entries stay distinct.
        /// </summary>
        ArrayList delMsgVec;

        /// <summary>
        /// Streams used only while a document loads; each load closes its stream right after
        /// reading.
        /// </summary>
        FileStream fs;
        FileStream fsEx;
        /// <summary>
        /// The combined file in the combined layout, or the language file in use in the split
        /// layout; CreateSingle also builds its new document here.
        /// </summary>
        XmlDocument doc;
        /// <summary>
        /// Second document: the companion file in the combined layout, the read-only fallback file
        /// in the split layout, and a scratch document while Close rewrites the other split files.
        /// </summary>
        XmlDocument docEx;
        /// <summary>
        /// Scratch node cursor shared by Open, IsValidLngSingle, CreateSingle, UpdateSingle,
        /// GetMessage and AddMessagesToLanguage; its value carries no meaning between calls.
        /// </summary>
        XmlNode currNode;

        /// <summary>
        /// Fallback language node that GetMessage searches when asked to use the default and the
        /// current text is empty; it may belong to doc or to docEx.
        /// </summary>
        XmlNode defLangNode;
        /// <summary>
        /// Language node whose messages fill msgHash and receive the queued edits at Close.
        /// </summary>
        XmlNode usedLangNode;
        string m_fileName;
        string m_fileNameEx;
        /// <summary>
        /// Set by OpenSingle to path, name and TXT_POINT_XML without a language suffix; Close
        /// derives the folder and base name of the split files from it after m_fileName has moved
        /// to a language file.
        /// </summary>
        string m_fileNameOriginal;
        string langOpenWIN;
        bool bForceLangOpen;
        string langPath;
        string currLangCodeWIN;
        string defaultLangCodeWIN;
        string currEnglishName;
        string defaultEnglishName;
        string currCultureName;
        string defaultCultureName;
        bool _findLocal;

        bool modifyAll;
        bool modifyChg;
        bool _useDefault;
        /// <summary>
        /// Highest id seen while loading or set since opening; GetValidID stops its search here.
        /// </summary>
        int maxId;
        bool openOk;
        bool openWrite;
        /// <summary>
        /// True when the node or file of the requested language itself was loaded, false when a
        /// fallback was loaded in its place.
        /// </summary>
        bool realLanguage;
        string stLanguage;
        bool fileChanged;
        /// <summary>
        /// True while docEx holds a loaded companion or fallback document.
        /// </summary>
        bool usingEx;
        /// <summary>
        /// True when usedLangNode lies in docEx rather than doc.
        /// </summary>
        bool foundEx;
        /// <summary>
        /// True when defLangNode lies in docEx rather than doc.
        /// </summary>
        bool foundDefEx;

        /// <summary>
        /// Resolves the configured current and default languages through CadIni into Windows code,
        /// English name and culture name, creates empty containers and documents, and leaves the
        /// object closed with LngOpen empty and ForceLngOpen false.
        /// </summary>
        public CadLng() { 
            m_fileName = "";
            m_fileNameEx = "";
            m_fileNameOriginal = "";
            langOpenWIN = "";
            currLangCodeWIN = "";
            defaultLangCodeWIN = "";
            currEnglishName = "";
            defaultEnglishName = "";
            currCultureName = "";
            defaultCultureName = "";
            _findLocal = true;
            modifyAll = true;
            stLanguage = "";

            CadIni ini = new CadIni();
            langPath = ini.GetDirLanguage() + "\\";
            string stWIN = string.Empty;
            // The first output of MatchLangWin goes to a throwaway variable; only code, English
            // name and culture name are kept for each language.
            CadIni.MatchLangWin(ini.GetLanguage().ToUpperInvariant(), ref stWIN, ref currLangCodeWIN, ref currEnglishName, ref currCultureName);
            CadIni.MatchLangWin(ini.GetDefaultLanguage().ToUpperInvariant(), ref stWIN, ref defaultLangCodeWIN, ref defaultEnglishName, ref defaultCultureName);

            LngOpen = "";
            ForceLngOpen = false;
            msgHash = new Hashtable();
            addMsgSList = new SortedList();
            copyMsgSList = new SortedList();
            delMsgVec = new ArrayList();
            doc = new XmlDocument();
            docEx = new XmlDocument();
            m_fileName = string.Empty;
            m_fileNameEx = string.Empty;

            strOpen = new _strOpenXML();
        }

        /// <summary>
        /// Empties both documents and resets state when the object is collected; nothing is saved
        /// here, so queued edits are lost unless Close ran.
        /// </summary>
        ~CadLng() {
            if (doc != null) {
                doc.RemoveAll();
            }
            if (docEx != null) {
                docEx.RemoveAll();
            }
            ResettaAll();
        }

        /// <summary>
        /// When true, Close also writes the queued edits into the other languages; the constructor
        /// starts it as true.
        /// </summary>
        internal bool ModifyAllLanguage {
            get {
                return modifyAll;
            }

            set {
                modifyAll = value;
            }
        }
        /// <summary>
        /// True selects the one-file-per-language layout. Open forces it false and OpenSingle true;
        /// CreateSingle refuses to run when it is false, and Close branches on it for what it saves
        /// and propagates.
        /// </summary>
        internal bool SplittaLocale {
            get {
                return _findLocal;
            }

            set {
                _findLocal = value;
            }
        }
        /// <summary>
        /// Value GetMessage(int) passes on as its useDefault argument.
        /// </summary>
        internal bool UseDefault {
            get {
                return _useDefault;
            }

            set {
                _useDefault = value;
            }
        }
        /// <summary>
        /// Writes are ignored unless the file was opened for writing, so a read-only open never
        /// reaches the save in Close.
        /// </summary>
        internal bool IsChanged {
            get {
                return fileChanged;
            }

            set {
                if (openWrite) {
                    fileChanged = value;
                }
            }
        }
        /// <summary>
        /// Language code to open instead of the configured current one; stored upper-case, with
        /// null or empty meaning the current one. ResettaAll leaves it alone, so it stays in effect
        /// for later opens.
        /// </summary>
        internal string LngOpen {
            get {
                return langOpenWIN;
            }

            set {
                langOpenWIN = string.IsNullOrEmpty(value) ? "" : value.ToUpperInvariant();
            }
        }

        /// <summary>
        /// When true, an open succeeds only with the requested language itself: no fallback node or
        /// file is taken, and OpenSingle in write mode creates the missing language file instead.
        /// </summary>
        internal bool ForceLngOpen {
            get {
                return bForceLangOpen;
            }
            set {
                bForceLangOpen = value;
            }
        }
        /// <summary>
        /// Path that Close writes doc to; in the split layout OpenSingle may move it to the
        /// requested language's file name.
        /// </summary>
        internal string PathFileName {
            get { return m_fileName; }
        }

        /// <summary>
        /// Opens with FileShare.ReadWrite so other processes may keep the file open for writing;
        /// the result mirrors openOk as set by Open.
        /// </summary>
        internal int OpenRead(string fName)
        {
            //  apre un file XML singolo  SENZA modificarlo
            //  ritorna 0 se OK, -1 se errore nell'apertura del file
            SplittaLocale = false;
            Open(fName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            if (!openOk) {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Uses OpenOrCreate with read-write access and lets others only read; Open first writes a
        /// template holding every supported language when the file is missing.
        /// </summary>
        internal int OpenWrite(string fName)
        {
            SplittaLocale = false;
            //  apre un file XML singolo  modificandolo
            //  ritorna 0 se OK, -1 se errore nell'apertura del file
            Open(fName, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.Read);
            if (!openOk) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Splits a combined file into one file per language and returns how many files it wrote.
        /// Each language node whose code or culture resolves through CadIni becomes a file named
        /// folder + BAR + base + POINT_AND + three-letter Windows code + TXT_POINT_XML, holding one
        /// language element with its messages and comments. After a pass that wrote anything, the
        /// source is renamed with TXT_POINT_ORG appended. Instance state other than currNode and fs
        /// is left untouched.
        /// </summary>
        internal int SplitMessageSingle(string fileName, bool loadLna, bool overwrite)
        {
            // A missing file, another extension, or a path without folder or name gives 0 without
            // touching anything.
            if (!File.Exists(fileName)) {
                return 0;
            }
            if (Path.GetExtension(fileName).ToLowerInvariant() != CadUtily.CadConst.TXT_POINT_XML &&
                Path.GetExtension(fileName).ToLowerInvariant() != CadUtily.CadConst.TXT_POINT_LNG)
            {
                return 0;
            }
            string filePath = string.Empty;
            string fname = string.Empty;
            try {
                filePath = Path.GetDirectoryName(fileName);
                fname = Path.GetFileNameWithoutExtension(fileName);
                if (string.IsNullOrEmpty(filePath) || string.IsNullOrEmpty(fname)) {
                    return 0;
                }
            }
            catch {
                return 0;
            }

            CultureInfo cInfo = null;
            string stLangWin = string.Empty;
            string stLangISO = string.Empty;
            string stEnglish = string.Empty;
            string stCformat = string.Empty;
            int j = 0;
            string langCodeWin = string.Empty;
            bool isWrite = false;
            XmlDocument docInput = new XmlDocument();
            string fNameLna = fileName;
            string fNameLng = string.Empty;
            // nLng counts written files and is the result; nLngERR counts failed writes and nLngNo
            // counts targets kept because overwrite is false.
            int nLng = 0;
            int nLngERR = 0;
            int nLngNo = 0;
            // Only a TXT_POINT_XML source may have its companion processed in the second pass.
            bool isLN = Path.GetExtension(fileName).ToLowerInvariant() == CadUtily.CadConst.TXT_POINT_XML;
            for (int np = 0; np < 2; np++) {
                try {
                    // A load failure on either pass returns the count so far; files already
                    // written stay on disk.
                    fs = new FileStream(fNameLna, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    docInput.Load(fs);
                    fs.Close();
                }
                catch {
                    if (fs != null) {
                        fs.Close();
                    }
                    if (docInput != null) {
                        docInput.RemoveAll();
                    }
                    return nLng;
                }
                // Walks the first node matched by TXT_LANGUAGES and each of its following
                // siblings.
                XmlNode nodeInput = docInput.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                XmlNode nodeIT = null;
                while (nodeInput != null) {
                    stEnglish = LeggiAttributo(nodeInput, CadUtily.CadConst.TXT_NAME);
                    stLangISO = LeggiAttributo(nodeInput, CadUtily.CadConst.TXT_CODE);
                    // Two short codes are mapped to TXT_ITA and TXT_ENU before the lookup; a node
                    // without a code falls back to its culture attribute.
                    if (!string.IsNullOrEmpty(stLangISO)) {
                        if (string.Compare(stLangISO, CadUtily.CadConst.TXT_IT, StringComparison.CurrentCultureIgnoreCase) == 0) {
                            stLangISO = CadUtily.CadConst.TXT_ITA;
                        }
                        else if (string.Compare(stLangISO, CadUtily.CadConst.TXT_en, StringComparison.CurrentCultureIgnoreCase) == 0) {
                            stLangISO = CadUtily.CadConst.TXT_ENU;
                        }
                    }
                    else {
                        stLangISO = LeggiAttributo(nodeInput, CadUtily.CadConst.TXT_CULTURE);
                    }
                    // A node whose code or culture does not resolve is skipped and produces no
                    // file.
                    if (!string.IsNullOrEmpty(stLangISO) && CadIni.MatchLangWin(stLangISO, ref cInfo)) {
                        // From here the Windows three-letter code names the target file and is
                        // written lower-case as its code attribute.
                        stLangISO = cInfo.ThreeLetterWindowsLanguageName.ToUpperInvariant();
                        stEnglish = cInfo.EnglishName;
                        // The LCID formatted to five digits keeps only its last two digits behind
                        // three zeros: an LCID of 1040 gives 01040 and then 00040.
                        stCformat = cInfo.TextInfo.LCID.ToString("00000");
                        if (stCformat.Length == 1) {
                            stCformat = "0000" + stCformat;
                        }
                        else {
                            stCformat = "000" + stCformat.Substring(stCformat.Length - 2, 2);
                        }
                        langCodeWin = cInfo.TextInfo.CultureName;
                        // The culture name is cut at the first POINT_AND found after position 0;
                        // the result is written as the namespaced culture attribute.
                        if ((j = langCodeWin.IndexOf(CadUtily.CadConst.POINT_AND, StringComparison.InvariantCultureIgnoreCase)) > 0) {
                            langCodeWin = langCodeWin.Substring(0, j);
                        }
                        fNameLng = filePath + CadUtily.CadConst.BAR + fname + CadUtily.CadConst.POINT_AND + stLangISO + CadUtily.CadConst.TXT_POINT_XML;
                        // An existing target is counted in nLngNo and kept unless overwrite is
                        // set; with overwrite it is deleted first, and if the delete fails chgOk
                        // stays true and nothing is written for this language.
                        bool chgOk = File.Exists(fNameLng);
                        if (chgOk && !overwrite) {
                            nLngNo++;
                        }
                        else {
                            if (chgOk) {
                                chgOk = !CadUtily.EliminaFile(fNameLng);
                            }
                            if (!chgOk) {
                                XmlWriter xWriter = null;
                                try {
                                    XmlWriterSettings settings = new XmlWriterSettings();
                                    settings.Indent = true;
                                    // The new file holds one language element carrying the English
                                    // name, the lower-case code, the two-digit cformat value and
                                    // the culture attribute.
                                    xWriter = XmlWriter.Create(fNameLng, settings);
                                    xWriter.WriteStartDocument();
                                    xWriter.WriteStartElement(CadUtily.CadConst.TXT_LANGUAGES_ROOT);
                                    xWriter.WriteStartElement(CadUtily.CadConst.TXT_LANGUAGE);
                                    xWriter.WriteAttributeString(CadUtily.CadConst.TXT_NAME, stEnglish);
                                    xWriter.WriteAttributeString(CadUtily.CadConst.TXT_CODE, stLangISO.ToLowerInvariant());
                                    xWriter.WriteAttributeString(CadUtily.CadConst.TXT_CFORMAT, stCformat);
                                    xWriter.WriteAttributeString(CadUtily.CadConst.TXT_XML_XML, CadUtily.CadConst.TXT_XML_LANG_URI, null, langCodeWin);

                                    // Copies the children in order: elements with a non-empty id
                                    // become message elements, top-level comments are copied as
                                    // comments, and other nodes and id-less elements are dropped.
                                    currNode = nodeInput.FirstChild;
                                    while (currNode != null) {
                                        stEnglish = string.Empty;
                                        stCformat = string.Empty;
                                        if (currNode.NodeType == XmlNodeType.Element) {
                                            // stLangISO and stEnglish are reused here for the
                                            // message id and text, and stCformat for the first
                                            // comment inside the message.
                                            stLangISO = LeggiAttributo(currNode, CadUtily.CadConst.TXT_ID);
                                            if (!string.IsNullOrEmpty(stLangISO)) {
                                                try {
                                                    stEnglish = currNode.InnerText;
                                                }
                                                catch { }
                                                // Any non-empty replace attribute on the source
                                                // becomes TXT_TRUE in the output.
                                                isWrite = !string.IsNullOrEmpty(LeggiAttributo(currNode, CadUtily.CadConst.TXT_REPLACE));
                                                nodeIT = currNode.FirstChild;
                                                while (nodeIT != null) {
                                                    if (nodeIT.NodeType == XmlNodeType.Comment) {
                                                        try {
                                                            stCformat = nodeIT.InnerText;
                                                        }
                                                        catch { }
                                                        break;
                                                    }
                                                    nodeIT = nodeIT.NextSibling;
                                                }

                                                xWriter.WriteStartElement(CadUtily.CadConst.TXT_MESSAGE);
                                                xWriter.WriteAttributeString(CadUtily.CadConst.TXT_ID, stLangISO);
                                                if (isWrite) {
                                                    xWriter.WriteAttributeString(CadUtily.CadConst.TXT_REPLACE, CadUtily.CadConst.TXT_TRUE);
                                                }
                                                if (!string.IsNullOrEmpty(stCformat)) {
                                                    xWriter.WriteComment(stCformat);
                                                }
                                                if (!string.IsNullOrEmpty(stEnglish)) {
                                                    xWriter.WriteValue(stEnglish);
                                                }
                                                xWriter.WriteEndElement();
                                            }
                                        }
                                        else if (currNode.NodeType == XmlNodeType.Comment) {
                                            try {
                                                stEnglish = currNode.InnerText;
                                            }
                                            catch { }
                                            if (!string.IsNullOrEmpty(stEnglish)) {
                                                xWriter.WriteComment(stEnglish);
                                            }
                                        }
                                        currNode = currNode.NextSibling;
                                    }

                                    xWriter.WriteEndElement();
                                    xWriter.WriteEndElement();
                                    xWriter.WriteEndDocument();
                                    xWriter.Flush();
                                    xWriter.Close();
                                    nLng++;
                                }
                                catch {
                                    // A write failure closes the writer, deletes the partial file
                                    // and counts it in nLngERR; the loop goes on with the next
                                    // language.
                                    if (xWriter != null) {
                                        xWriter.Close();
                                    }
                                    CadUtily.EliminaFile(fNameLng);
                                    nLngERR++;
                                }
                            }
                        }
                    }
                    if (nodeInput.NextSibling == null) {
                        break;
                    }
                    nodeInput = nodeInput.NextSibling;
                }
                // docInput is emptied so the companion can be loaded into it on the second pass.
                docInput.RemoveAll();

                // nLng accumulates over both passes, so on the second pass the companion is
                // renamed whenever any file has been written, including those from the first pass.
                if (nLng > 0) {
                    CadUtily.RinominaFile(fNameLna, fNameLna + CadUtily.CadConst.TXT_POINT_ORG);
                }
                // The walk ends after the first pass unless the source was TXT_POINT_XML and
                // loadLna is set; the second pass also needs the companion to exist.
                if (!isLN || !loadLna) {
                    break;
                }
                fNameLna = Path.ChangeExtension(fileName, CadUtily.CadConst.TXT_POINT_LNG);
                if (!File.Exists(fNameLna)) {
                    break;
                }
            }
            return nLng;
        }
        /// <summary>
        /// Opens the split file for the requested language and returns 0 or -1. When that file is
        /// missing or unreadable it loads the configured default's file, then TXT_ENU's, with
        /// realLanguage false. In write mode a loaded fallback is relabelled so Close saves it
        /// under the requested name, and when nothing loads an empty document for the requested
        /// language is built. When the requested file itself loaded, the first existing fallback
        /// file is opened into docEx for GetMessage.
        /// </summary>
        internal int OpenSingle(string stPath, string stName, bool bWrite)
        {
            ResettaAll();
            // Empty arguments, names rejected by CadUtily and, for reads, a missing folder all
            // fail with -1 before any file is read.
            if (string.IsNullOrEmpty(stPath) || string.IsNullOrEmpty(stName)) {
                return -1;
            }
            if (!CadUtily.ValidateDirectory(stPath)) {
                return -1;
            }
            if (!CadUtily.ValidateFileName(stName)) {
                return -1;
            }
            // A write open may go on even when the folder does not exist yet.
            if (!Directory.Exists(stPath) && !bWrite) {
                return -1;
            }
            SplittaLocale = true;
            // Saved in m_fileNameOriginal so Close can recover the folder and base name after
            // m_fileName moves to a language file.
            m_fileName = stPath + "\\" + stName + CadUtily.CadConst.TXT_POINT_XML;
            m_fileNameOriginal = m_fileName;
            // defaultCodeWIN is the last fallback level, TXT_ENU.
            string defaultCodeWIN = CadUtily.CadConst.TXT_ENU;
            // The request is LngOpen when set, otherwise the configured current language.
            string loadCodeWIN = string.IsNullOrEmpty(LngOpen) ? currLangCodeWIN : LngOpen;

            //  verifica la corrispondenza nome file/cultura
            string fNameCult = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + loadCodeWIN + CadUtily.CadConst.TXT_POINT_XML;

            // matchName becomes true when a fallback file was loaded in place of the requested
            // one.
            bool matchName = false;
            realLanguage = true;

            //  controlla se esiste l'apposito file per la lingua
            m_fileName = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + loadCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
            // IsValidLngSingle resets all state before loading, so a failed attempt leaves nothing
            // behind for the next candidate.
            if (File.Exists(m_fileName) && IsValidLngSingle(m_fileName, bWrite)) {
                stLanguage = loadCodeWIN;
                realLanguage = true;
            }
            else if (bWrite && ForceLngOpen && CreateSingle(loadCodeWIN)) {
                // Forced write mode builds an empty document for the requested language instead of
                // falling back.
                stLanguage = loadCodeWIN;
                realLanguage = true;
            }
            else {
                // Forced mode never falls back; reaching here means the requested language could
                // be neither loaded nor created.
                if (ForceLngOpen) {
                    return -1;
                }
                //  imposta default su EN e default di windows
                realLanguage = false;
                matchName = true;
                // Fallback order: the configured default when it differs from the request, then
                // TXT_ENU unless the request or the default already is TXT_ENU. With request A and
                // default B this tries A, B, TXT_ENU; with request and default both A it tries A,
                // TXT_ENU.
                if (string.Compare(loadCodeWIN, defaultLangCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0) {
                    //  controlla default
                    m_fileName = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + defaultLangCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
                    if (File.Exists(m_fileName) && IsValidLngSingle(m_fileName, bWrite)) {
                        stLanguage = defaultLangCodeWIN;
                    }
                    else {
                        //  controlla EN
                        if (string.Compare(loadCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            string.Compare(defaultLangCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0) {
                            m_fileName = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + defaultCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
                            if (File.Exists(m_fileName) && IsValidLngSingle(m_fileName, bWrite)) {
                                stLanguage = defaultCodeWIN;
                            }
                            else {
                                matchName = false;
                            }
                        }
                        else {
                            matchName = false;
                        }
                    }
                }
                else {
                    //  controlla EN
                    if (string.Compare(loadCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                        string.Compare(defaultLangCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0) {
                        m_fileName = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + defaultCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
                        if (File.Exists(m_fileName) && IsValidLngSingle(m_fileName, bWrite)) {
                            stLanguage = defaultCodeWIN;
                        }
                        else
                        {
                            matchName = false;
                        }
                    }
                    else {
                        matchName = false;
                    }
                }
            }

            // Reached under ForceLngOpen only after the requested file loaded or was created.
            if (ForceLngOpen) {
                return 0;
            }

            //  se il codice della lingua caricata e' diverso dal codice richiesto
            //  oppure non esiste ancora un file per la lingua richiesta...
            //  ...e dobbiamo caricarne uno...
            if (matchName & bWrite &&
                File.Exists(m_fileName) &&
                !File.Exists(fNameCult)) {
                // UpdateSingle relabels the loaded fallback as the requested language and marks
                // every message with the replace attribute; with fileChanged set and m_fileName
                // moved to the requested name, Close writes a new language file and leaves the
                // fallback file as it was.
                if (UpdateSingle(loadCodeWIN, true)) {
                    realLanguage = true;
                    stLanguage = loadCodeWIN;
                    fileChanged = true;
                    m_fileName = fNameCult;
                }
                else {
                    // UpdateSingle fails only when the loaded document has no language element.
                    openOk = false;
                }
            }
            else if (openOk && realLanguage)
            {
                // The requested file is loaded; a fallback file is chosen by existence alone, in
                // the same order as above, for GetMessage to consult.
                matchName = true;
                if (string.Compare(loadCodeWIN, defaultLangCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0) {
                    //  controlla default
                    fNameCult = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + defaultLangCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
                    if (File.Exists(fNameCult)) {
                        //  OK
                    }
                    else {
                        //  controlla EN
                        if (string.Compare(loadCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                            string.Compare(defaultLangCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0) {
                            fNameCult = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + defaultCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
                            if (File.Exists(fNameCult)) {
                                //  OK
                            }
                            else {
                                matchName = false;
                            }
                        }
                        else {
                            matchName = false;
                        }
                    }
                }
                else {
                    //  controlla EN
                    if (string.Compare(loadCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                        string.Compare(defaultLangCodeWIN, defaultCodeWIN, StringComparison.InvariantCultureIgnoreCase) != 0) {
                        fNameCult = stPath + CadUtily.CadConst.BAR + stName + CadUtily.CadConst.POINT_AND + defaultCodeWIN + CadUtily.CadConst.TXT_POINT_XML;
                        if (File.Exists(fNameCult)) {
                            //  OK
                        }
                        else {
                            matchName = false;
                        }
                    }
                    else {
                        matchName = false;
                    }
                }
                if (matchName) {
                    // The fallback is opened read-only: docEx is loaded from it and defLangNode
                    // points at its language node.
                    m_fileNameEx = fNameCult;
                    defLangNode = null;
                    usingEx = true;
                    try {
                        fsEx = new FileStream(m_fileNameEx, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                        docEx.Load(fsEx);
                        fsEx.Close();
                        defLangNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                    }
                    catch {
                        if (fsEx != null) {
                            fsEx.Close();
                        }
                    }
                    // If the fallback cannot be read or has no language element it is dropped, and
                    // the open still succeeds.
                    if (defLangNode == null) {
                        usingEx = false;
                        m_fileNameEx = string.Empty;
                        docEx.RemoveAll();
                    }
                }
            }
            else if (!openOk & bWrite) {
                //  se non ci sono file di lingua lo crea
                if (CreateSingle(loadCodeWIN)) {
                    // Nothing loaded in write mode, so an empty document for the requested
                    // language becomes the file to save.
                    realLanguage = true;
                    stLanguage = loadCodeWIN;
                    m_fileName = fNameCult;
                }
            }

            // Any failure resets the object so a later call starts clean.
            if (!openOk) {
                ResettaAll();
            }
            if (!openOk) {
                return -1;
            }
            return 0;
        }

        /// <summary>
        /// Loads fName into doc and fills msgHash from the children of the language node.
        /// Every call resets all state first. When stLang is given, the name, code and culture
        /// attributes of that node are set to match stLang. If stLang is not recognised, the
        /// current Windows language is used instead.
        /// </summary>
        private bool IsValidLngSingle(string fName, bool bWrite, string stLang="")
        {
            ResettaAll();
            if (!File.Exists(fName)) {
                return false;
            }
            FileMode fMode = FileMode.Open;
            FileAccess fAccess = FileAccess.Read;
            FileShare fShare = FileShare.ReadWrite;
            CultureInfo cInfo = null;

            if (!File.Exists(fName)) {
                return false;
            }
            try {
                fs = new FileStream(fName, fMode, fAccess, fShare);
                doc.Load(fs);
                fs.Close();
            }
            catch {
                if (fs != null) {
                    fs.Close();
                }
                return false;
            }

            bool found = false;
            XmlAttribute xAtt = null;
            string stAtt = "";
            string stEnglish = "";
            string stCform = CadUtily.CadConst.TXT_TRUE;
            string stCult = "";

            // The language element is the first node matched by TXT_LANGUAGES; a file without it
            // is not valid and openOk stays false.
            currNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
            if (currNode != null && currNode.NodeType == XmlNodeType.Element) {
                //  tutti gli attributi dovrebbero esserci: si imposta lo stesso le correzioni                    
                if (!string.IsNullOrEmpty(stLang)) {
                    found = CadIni.MatchLangWin(stLang, ref cInfo);
                    if (found) {
                        CadIni.MatchLangWin(cInfo, ref stAtt, ref stLang, ref stEnglish, ref stCult);
                    }

                    // MatchLangWin's second output is the code, the third the English name and the
                    // fourth the culture; the first is discarded.
                    stAtt = found ? stEnglish : currEnglishName;
                    // Each of the three attributes is added when missing and overwritten when
                    // present.
                    if (currNode.Attributes == null || currNode.Attributes[CadUtily.CadConst.TXT_NAME] == null)
                    {
                        xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_NAME);
                        xAtt.Value = stAtt;
                        currNode.Attributes.Append(xAtt);
                    }
                    else {
                        currNode.Attributes[CadUtily.CadConst.TXT_NAME].Value = stAtt;
                    }

                    stAtt = found ? stLang : currLangCodeWIN;
                    if (currNode.Attributes == null || currNode.Attributes[CadUtily.CadConst.TXT_CODE] == null)
                    {
                        xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_CODE);
                        xAtt.Value = stAtt;
                        currNode.Attributes.Append(xAtt);
                    }
                    else {
                        currNode.Attributes[CadUtily.CadConst.TXT_CODE].Value = stAtt;
                    }

                    stAtt = found ? stCult : currCultureName;
                    if (currNode.Attributes == null || currNode.Attributes[CadUtily.CadConst.TXT_CULTURE] == null)
                    {
                        // A missing culture attribute is created in the TXT_XML_XML namespace
                        // form, the same form CreateSingle and SplitMessageSingle write.
                        xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_XML_XML, CadUtily.CadConst.TXT_XML_LANG_URI, null);
                        xAtt.Value = stAtt;
                        currNode.Attributes.Append(xAtt);
                    }
                    else {
                        currNode.Attributes[CadUtily.CadConst.TXT_CULTURE].Value = stAtt;
                    }
                }
                // Any element matched by TXT_LANGUAGES makes the file valid, whether or not stLang
                // was given.
                found = true;
            }
            if (!found) {
                currNode = null;
            }

            if (found && currNode != null) {
                openOk = true;
                // openWrite follows the caller's flag, so only a write open accepts edits
                // afterwards.
                openWrite = bWrite;
                usedLangNode = currNode;
                currNode = usedLangNode.FirstChild;
                while (currNode != null) {
                    if (currNode.NodeType == XmlNodeType.Element) {
                        try {
                            // An id that is missing or not an integer reads as 0; a duplicate id
                            // makes Hashtable.Add throw and is skipped, so the first occurrence
                            // wins.
                            int nId = CastToInt(LeggiAttributo(currNode, CadUtily.CadConst.TXT_ID), 0);
                            msgHash.Add(nId, currNode.InnerText);
                            if (nId > maxId) {
                                maxId = nId;
                            }
                        }
                        catch { }
                    }
                    currNode = currNode.NextSibling;
                }
            }
            return openOk;
        }
        /// <summary>
        /// Replaces doc with a new document holding only a declaration, the root and one language
        /// element for stLang (the current language when empty), and marks the object open for
        /// writing. Returns false in the combined layout or when the code does not resolve. The
        /// name attribute takes the third output of MatchLangWin, the slot the other callers also
        /// write to the name. fileChanged stays false, so Close saves the new document only after
        /// an edit.
        /// </summary>
        private bool CreateSingle(string stLang)
        {
            if (!SplittaLocale) {
                return false;
            }
            ResettaAll();
            string loadCodeWIN = string.IsNullOrEmpty(stLang) ? currLangCodeWIN : stLang;
            doc.RemoveAll();
            CultureInfo cInfo = null;
            if (!CadIni.MatchLangWin(loadCodeWIN, ref cInfo)) {
                return false;
            }
            string stEnglish = string.Empty;
            string langCodeISO = string.Empty;
            string langCulture = string.Empty;
            CadIni.MatchLangWin(cInfo, ref stEnglish, ref loadCodeWIN, ref langCodeISO, ref langCulture);
            // The code is taken from the culture itself, upper-case here and lower-case in the
            // attribute.
            loadCodeWIN = cInfo.ThreeLetterWindowsLanguageName.ToUpperInvariant();

            XmlAttribute xAtt;
            XmlDeclaration xmlDecl = doc.CreateXmlDeclaration(CadUtily.CadConst.TXT_XML_VER, CadUtily.CadConst.TXT_XML_CODE, null);
            doc.AppendChild(xmlDecl);

            XmlElement xNode;
            XmlElement xLangs = doc.CreateElement(CadUtily.CadConst.TXT_LANGUAGES_ROOT);
            doc.AppendChild(xLangs);
            xNode = doc.CreateElement(CadUtily.CadConst.TXT_LANGUAGE);

            xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_NAME);
            xAtt.Value = langCodeISO;
            xNode.SetAttributeNode(xAtt);

            xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_CODE);
            xAtt.Value = loadCodeWIN.ToLowerInvariant();
            xNode.SetAttributeNode(xAtt);

            xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_XML_XML, CadUtily.CadConst.TXT_XML_LANG_URI, null);
            xAtt.Value = langCulture;
            xNode.SetAttributeNode(xAtt);

            xLangs.AppendChild(xNode);

            // openOk is set only when the TXT_LANGUAGES selection finds the new element; otherwise
            // doc is emptied and false returned.
            currNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
            if (currNode != null){
                openOk = true;
                openWrite = true;
                usedLangNode = currNode;
                return true;
            }
            doc.RemoveAll();

            return false;
        }
        /// <summary>
        /// Relabels the language element of doc as stLang and, with _allCheck, adds
        /// replace=TXT_TRUE to every message element that lacks it, keeping existing replace
        /// values. An empty or unresolved stLang leaves the attributes alone but still marks the
        /// messages. Returns false only when doc has no language element. The second and third
        /// outputs of MatchLangWin go to the code and name attributes.
        /// </summary>
        private bool UpdateSingle(string stLang, bool _allCheck)
        {
            CultureInfo cInfo = null;
            XmlAttribute xAtt = null;
            string stAtt = "";
            string stEnglish = "";
            string stCform = CadUtily.CadConst.TXT_TRUE;
            string stCult = "";
            bool found = false;

            // Works on doc as already loaded; nothing is read from disk.
            currNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
            if (currNode == null || currNode.NodeType != XmlNodeType.Element) {
                return false;
            }
            if (!string.IsNullOrEmpty(stLang)) {
                found = CadIni.MatchLangWin(stLang, ref cInfo);
            }

            if (found) {
                CadIni.MatchLangWin(cInfo, ref stAtt, ref stEnglish, ref stCform, ref stCult);
                if (currNode.Attributes == null || currNode.Attributes[CadUtily.CadConst.TXT_NAME] == null) {
                    xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_NAME);
                    xAtt.Value = stCform;
                    currNode.Attributes.Append(xAtt);
                }
                else {
                    currNode.Attributes[CadUtily.CadConst.TXT_NAME].Value = stCform;
                }

                if (currNode.Attributes == null || currNode.Attributes[CadUtily.CadConst.TXT_CODE] == null) {
                    xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_CODE);
                    xAtt.Value = stEnglish;
                    currNode.Attributes.Append(xAtt);
                }
                else {
                    currNode.Attributes[CadUtily.CadConst.TXT_CODE].Value = stEnglish;
                }

                if (currNode.Attributes == null || currNode.Attributes[CadUtily.CadConst.TXT_CULTURE] == null) {
                    xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_XML_XML, CadUtily.CadConst.TXT_XML_LANG_URI, null);
                    xAtt.Value = stCult;
                    currNode.Attributes.Append(xAtt);
                }
                else {
                    currNode.Attributes[CadUtily.CadConst.TXT_CULTURE].Value = stCult;
                }
            }
            if (_allCheck) {
                currNode = currNode.FirstChild;
                while (currNode != null) {
                    if (currNode.NodeType == XmlNodeType.Element) {
                        if (currNode.Attributes == null ||
                            currNode.Attributes[CadUtily.CadConst.TXT_REPLACE] == null) {
                            xAtt = doc.CreateAttribute(CadUtily.CadConst.TXT_REPLACE);
                            xAtt.Value = CadUtily.CadConst.TXT_TRUE;
                            currNode.Attributes.Append(xAtt);
                        }
                    }
                    currNode = currNode.NextSibling;
                }
            }
            return true;
        }
        /// <summary>
        /// bWrite false discards the queued edits by clearing fileChanged; bWrite true keeps them
        /// and sets ModifyAllLanguage from bModifyAll before the real close.
        /// </summary>
        internal bool Close(bool bWrite, bool bModifyAll, bool bRetry)
        {
            if (!bWrite) {
                fileChanged = false;
            }
            else {
                modifyAll = bModifyAll;
            }
            return Close(bRetry);
        }
        /// <summary>
        /// Applies queued deletes then adds to the edited language node, and with modifyAll to
        /// every other language (the other nodes in the combined layout, the other files in the
        /// split layout), then saves. Returns false when saving doc or the companion failed. After
        /// a failure with bRetry set, all state is kept so Close can be called again; otherwise the
        /// object is reset.
        /// </summary>
        internal bool Close(bool bRetry)
        {
            bool bOk = true;
            // Nothing is written unless the open was for writing and something changed; the reset
            // at the end still runs.
            if (openWrite && fileChanged) {
                XmlNode xNode = usedLangNode;
                // Both branches apply the same edits and differ only in which document creates the
                // new nodes, which has to be the document owning usedLangNode.
                if (!SplittaLocale && usingEx && foundEx) {
                    DelMessagesFromLanguage(xNode);
                    AddMessagesToLanguage(docEx, xNode, false);
                }
                else {
                    DelMessagesFromLanguage(xNode);
                    AddMessagesToLanguage(doc, xNode, false);
                }
                // Other languages are merged with bCheck true: their non-empty texts are kept
                // unless modifyChg is set, and touched messages get the replace attribute. The
                // edited node is skipped in doc only when it lives in doc, and in docEx only when
                // it lives there.
                if (modifyAll && !SplittaLocale) {
                    xNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                    while (xNode != null) {
                        if (!foundEx) {
                            if (usedLangNode == xNode) {
                                xNode = xNode.NextSibling;
                                continue;
                            }
                        }
                        DelMessagesFromLanguage(xNode);
                        AddMessagesToLanguage(doc, xNode, true);
                        xNode = xNode.NextSibling;
                    }
                    if (!SplittaLocale && usingEx) {
                        xNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                        while (xNode != null) {
                            if (foundEx) {
                                if (usedLangNode == xNode) {
                                    xNode = xNode.NextSibling;
                                    continue;
                                }
                            }
                            DelMessagesFromLanguage(xNode);
                            AddMessagesToLanguage(docEx, xNode, true);
                            xNode = xNode.NextSibling;
                        }
                    }
                }

                // doc is saved to m_fileName, which in the split layout may be the requested
                // language's new file name.
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                XmlWriter xmlFile = null;
                try {
                    xmlFile = XmlWriter.Create(m_fileName, settings);
                    doc.Save(xmlFile);
                }
                catch {
                    bOk = false;
                }
                finally {
                    if (xmlFile != null) {
                        xmlFile.Close();
                    }
                }

                // The companion is written back only in the combined layout; in the split layout
                // docEx holds a read-only fallback.
                if (!SplittaLocale && usingEx) {
                    try {
                        xmlFile = XmlWriter.Create(m_fileNameEx, settings);
                        docEx.Save(xmlFile);
                    }
                    catch {
                        bOk = false;
                    }
                    finally {
                        if (xmlFile != null) {
                            xmlFile.Close();
                        }
                    }
                }

                // Split layout after a good save: with modifyAll and queued adds or deletes, every
                // other file named base + POINT_AND + code in the folder is loaded, patched with
                // bCheck true and rewritten.
                if (SplittaLocale && bOk) {
                    string strPath = "";
                    string strName = "";
                    // strLang is the saved file's name without extension, used to skip that file
                    // in the loop.
                    string strLang = Path.GetFileNameWithoutExtension(m_fileName);
                    try {
                        strPath = Path.GetDirectoryName(m_fileNameOriginal);
                        strName = Path.GetFileNameWithoutExtension(m_fileNameOriginal);
                    }
                    catch {
                        strPath = "";
                        strName = "";
                    }

                    //  aggiorna tutti i file di lingua successivi
                    if ((modifyAll && delMsgVec != null && delMsgVec.Count > 0) ||
                        (modifyAll && addMsgSList != null && addMsgSList.Count > 0)) {
                        string[] lstXml = null;
                        try {
                            // Only the top folder is searched, with the pattern base + POINT_AND +
                            // * + TXT_POINT_XML; a failed search skips propagation.
                            lstXml = Directory.GetFiles(strPath, strName + CadUtily.CadConst.POINT_AND + "*" + CadUtily.CadConst.TXT_POINT_XML, SearchOption.TopDirectoryOnly);
                        }
                        catch {
                            lstXml = null;
                        }
                        if (lstXml != null && lstXml.Length > 0) {
                            foreach (string stXmlFile in lstXml) {
                                string stLanguage = Path.GetFileNameWithoutExtension(stXmlFile);
                                // Skips the file just saved and any name whose suffix after the
                                // base is one character; the rest qualify only when the suffix is
                                // an underscore plus three characters that MatchLangWin accepts.
                                // Example: base menu and file menu_ABC give suffix _ABC, length 4,
                                // and code ABC to check.
                                if (string.Compare(stLanguage, strLang, StringComparison.InvariantCultureIgnoreCase) != 0 &&
                                    stLanguage.Length != 1 + strName.Length) {
                                    stLanguage = stLanguage.Substring(strName.Length).ToUpperInvariant();
                                    if (stLanguage.Length == 4 && stLanguage[0] == '_') {
                                        stLanguage = stLanguage.Substring(1);
                                        if(CadIni.MatchLangWin(stLanguage)) {
                                            try {
                                                fsEx = new FileStream(stXmlFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                                                docEx.Load(fsEx);
                                                fsEx.Close();
                                                // Each while loop runs at most once, so only the
                                                // first language node of the file is patched.
                                                if (modifyAll) {
                                                    xNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                                                    while (xNode != null) {
                                                        DelMessagesFromLanguage(xNode);
                                                        break;
                                                    }
                                                }
                                                if (modifyAll) {
                                                    xNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                                                    while (xNode != null) {
                                                        AddMessagesToLanguage(docEx, xNode, true);
                                                        break;
                                                    }
                                                }
                                                // FileMode.Create together with SetLength(0)
                                                // replaces the whole file; an error on one file is
                                                // swallowed and the loop moves on.
                                                using (FileStream tFile = new FileStream(stXmlFile, FileMode.Create, FileAccess.Write, FileShare.None)) {
                                                    tFile.SetLength(0);
                                                    docEx.Save(tFile);
                                                    tFile.Close();
                                                }
                                            }
                                            catch {
                                                if (fsEx != null) {
                                                    fsEx.Close();
                                                }
                                            }
                                            // docEx is emptied after each file so the next load
                                            // starts fresh.
                                            docEx.RemoveAll();
                                        }
                                    }
                                }
                            }
                        }
                    }

                    //  se manca il file di default lo crea per i moduli con aggiornamento in ADD
                    strLang = strPath + CadUtily.CadConst.BAR + strName + CadUtily.CadConst.POINT_AND + CadUtily.CadConst.TXT_DEF_LANG + CadUtily.CadConst.TXT_POINT_XML;
                    // When the base + POINT_AND + TXT_DEF_LANG file is missing, doc is relabelled
                    // TXT_ENU with every message marked replace and saved there. doc is changed
                    // only after its own save, and the reset that follows a good save discards it.
                    if (!File.Exists(strLang)) {
                        UpdateSingle(CadUtily.CadConst.TXT_ENU, true);
                        try {
                            xmlFile = XmlWriter.Create(strLang, settings);
                            doc.Save(xmlFile);
                        }
                        catch { }
                        finally {
                            if (xmlFile != null) {
                                xmlFile.Close();
                            }
                        }
                    }
                }
            }
            // Keeping state after a failed save lets the caller retry Close; without bRetry the
            // edits are dropped.
            if (bOk || !bRetry) {
                ResettaAll();
            }
            return bOk;
        }
        /// <summary>
        /// Returns the object to the not-opened state. The loaded documents, the message cache and
        /// all pending edits are dropped. The file names stay as they were, except m_fileNameEx.
        /// maxId is reset to 0.
        /// </summary>
        private void ResettaAll()
        {
            openOk = false;
            openWrite = false;
            realLanguage = false;
            stLanguage = "";
            defLangNode = null;
            usedLangNode = null;
            usingEx = false;
            foundEx = false;
            foundDefEx = false;
            maxId = 0;
            m_fileNameEx = string.Empty;
            try {
                if (fs != null) {
                    fs.Close();
                }
                if (fsEx != null) {
                    fsEx.Close();
                }
            }
            catch { }
            doc.RemoveAll();
            docEx.RemoveAll();
            msgHash.Clear();
            delMsgVec.Clear();
            addMsgSList.Clear();
            copyMsgSList.Clear();
            fileChanged = false;
        }

        /// <summary>
        /// Uses the UseDefault setting for the fallback choice.
        /// </summary>
        internal string GetMessage(int index)
        {
            return GetMessage(index, _useDefault);
        }
        /// <summary>
        /// Returns the current language's text for index, or an empty string when it is missing or
        /// index is negative. With useDefault and a fallback node, an empty or missing text is
        /// looked up among defLangNode's children in the XML. That scan stops at the first id
        /// greater than index, so it expects ascending ids: with children 3, 7, 5 a request for 5
        /// stops at 7 and returns empty.
        /// </summary>
        internal string GetMessage(int index, bool useDefault)
        {
            if (index < 0) {
                return "";
            }
            // Without a fallback the cache alone answers; an id with no entry gives an empty
            // string.
            if (!useDefault || defLangNode == null) {
                if (msgHash.ContainsKey(index)) {
                    return (string)msgHash[index];
                }
            }
            else {
                string text = msgHash.ContainsKey(index) ? (string)msgHash[index] : "";
                if (!string.IsNullOrEmpty(text)) {
                    return text;
                }
                currNode = defLangNode.FirstChild;
                while (currNode != null) {
                    if (currNode.NodeType == XmlNodeType.Element) {
                        try {
                            // An element without a readable id counts as id 0.
                            int nId = CastToInt(LeggiAttributo(currNode, CadUtily.CadConst.TXT_ID), 0);
                            if (nId == index) {
                                try {
                                    return currNode.InnerText;
                                }
                                catch {
                                    return "";
                                }
                            }
                            if (nId > index) {
                                return "";
                            }
                        }
                        catch { }
                    }
                    currNode = currNode.NextSibling;
                }
            }
            return "";
        }
        /// <summary>
        /// Ignored unless the object was opened for writing, and for a negative index. The empty
        /// copy entry marks the text as set directly rather than copied, and a queued delete of the
        /// same id is cancelled.
        /// </summary>
        internal void SetMessage(int index, string message)
        {
            if (!openWrite) {
                return;
            }
            if (index < 0) {
                return;
            }
            // The cache gets the text at once, so GetMessage returns it before Close.
            msgHash[index] = message;
            addMsgSList[index] = message;
            copyMsgSList[index] = "";
            if (delMsgVec.Contains(index)) {
                delMsgVec.Remove(index);
            }
            if (index > maxId) {
                maxId = index;
            }
            fileChanged = true;
        }
        /// <summary>
        /// Copies the range indexFrom..indexFromEnd to start at index, or only indexFrom when
        /// indexFromEnd is not greater. The cache receives the current language's texts, while
        /// copyMsgSList records each source id so that Close gives each newly inserted message, in
        /// every language, that language's own text of the source. A source with no message copies
        /// as empty text.
        /// </summary>
        internal void CopyMessage(int index, int indexFrom, int indexFromEnd)
        {
            if (!openWrite) {
                return;
            }
            if (indexFrom < 0 || index < 0 || indexFrom == index) {
                return;
            }
            int idx = 0;
            // Overlapping ranges are refused: the target start may not lie in (indexFrom,
            // indexFromEnd] and the target end, indexFromEnd - indexFrom + index, may not lie in
            // [indexFrom, indexFromEnd]. With source 10..14, target 20 ends at 24 and runs; target
            // 12 starts inside and returns; target 8 ends at 12 and returns.
            if (indexFromEnd > indexFrom) {
                if (index > indexFrom && index <= indexFromEnd) {
                    return;
                }
                idx = indexFromEnd - indexFrom + index;
                if (idx >= indexFrom && idx <= indexFromEnd) {
                    return;
                }
            }
            int indexTo = index;
            string strText = "";
            idx = indexFrom;
            while (true) {
                strText = "";
                if (msgHash.ContainsKey(idx)) {
                    strText = msgHash[idx] != null ? msgHash[idx].ToString() : string.Empty;
                }
                msgHash[indexTo] = strText;
                addMsgSList[indexTo] = strText;
                // The source id is stored as text; AddMessagesToLanguage parses it back with
                // CastToInt.
                copyMsgSList[indexTo] = idx.ToString();
                if (delMsgVec.Contains(indexTo)) {
                    delMsgVec.Remove(indexTo);
                }
                if (indexTo > maxId) {
                    maxId = indexTo;
                }
                // A single-message copy stops after the first round.
                if (indexFromEnd <= indexFrom) {
                    break;
                }
                if (idx == indexFromEnd) {
                    break;
                }
                idx++;
                indexTo++;
            }
            fileChanged = true;
        }
        /// <summary>
        /// Only an id present in the cache of a write open is deleted; it is removed from the
        /// pending adds and copies and queued for removal from every language at Close. maxId is
        /// recomputed only when the highest id goes.
        /// </summary>
        internal void DelMessage(int index)
        {
            if (openWrite && msgHash.ContainsKey(index)) {
                msgHash.Remove(index);
                delMsgVec.Add(index);
                if (addMsgSList.ContainsKey(index)) {
                    addMsgSList.Remove(index);
                }
                if (copyMsgSList.ContainsKey(index)) {
                    copyMsgSList.Remove(index);
                }
                if (index == maxId) {
                    RecalculateMaxID();
                }
                fileChanged = true;
            }
        }

        internal int GetLastID() {
            return maxId;
        }
        /// <summary>
        /// First id at or after from, with a negative from counting as 0, that has no message in
        /// the cache. Example: ids 0, 1, 2, 5 and from 1 give 3. Deleted ids are free again because
        /// DelMessage removes them from the cache.
        /// </summary>
        internal int GetFreeID(int from) {
            int freeID = from < 0 ? 0 : from;
            while (msgHash.ContainsKey(freeID)) {
                freeID++; 
            }
            return freeID;
        }
        /// <summary>
        /// Next id after from that has a message, or -1 when no such id exists up to maxId.
        /// </summary>
        internal int GetValidID(int from) {
            // Example: with ids 2 and 5 and maxId 5, from 2 gives 5 and from 5 gives -1.
            int nextID = from + 1;
            if (nextID > maxId) {
                return -1;
            }
            while (nextID <= maxId && !msgHash.ContainsKey(nextID)) {
                nextID++;
            }
            return nextID > maxId ? -1 : nextID;
        }

        /// <summary>
        /// False when a fallback language was loaded in place of the requested one.
        /// </summary>
        internal bool UseCurrentLanguage() {
            return realLanguage;
        }

        /// <summary>
        /// Combined layout: loads fName and, when present, its companion into docEx, then picks the
        /// language node matching the request and a fallback node for GetMessage, searching doc
        /// before docEx. Without ForceLngOpen a missing request falls back to the default node,
        /// whose own fallback becomes TXT_ENU. On success openOk is set and msgHash holds the
        /// chosen node's messages; on failure openOk stays false.
        /// </summary>
        private void Open(string fName, FileMode mode, FileAccess access, FileShare share)
        {
            // OpenRead and OpenWrite both pass through here, which sets the layout flag again and
            // drops earlier state.
            SplittaLocale = false;
            ResettaAll();
            // Only a TXT_POINT_XML name is accepted; otherwise the object stays closed.
            if (Path.GetExtension(fName).ToLowerInvariant() != CadUtily.CadConst.TXT_POINT_XML) {
                return;
            }
            m_fileName = fName;
            // The companion shares folder and name, with TXT_POINT_LNG as extension.
            m_fileNameEx = Path.ChangeExtension(m_fileName, CadUtily.CadConst.TXT_POINT_LNG);
            // A write open creates a missing file from the template of all supported languages; if
            // that write fails, the second existence check ends the open.
            if (access == FileAccess.ReadWrite || access == FileAccess.Write) {
                if (!File.Exists(m_fileName)) {
                    CreateEmptyLangs(m_fileName);
                }
                if (!File.Exists(m_fileName)) {
                    return;
                }
                openWrite = true;
            }
            else {
                if (!File.Exists(m_fileName)) {
                    return;
                }
            }

            try {
                // The stream is closed right after loading, since XmlDocument.Load reads the whole
                // file into memory.
                fs = new FileStream(m_fileName, mode, access, share);
                doc.Load(fs);
                fs.Close();
            }
            catch {
                if (fs != null) {
                    fs.Close();
                }
                openWrite = false;
                return;
            }

            // The companion is opened with the same mode, access and share as the main file; a
            // load failure just leaves it out.
            if (File.Exists(m_fileNameEx)) {
                usingEx = true;
                try {
                    fsEx = new FileStream(m_fileNameEx, mode, access, share);
                    docEx.Load(fsEx);
                    fsEx.Close();
                }
                catch {
                    if (fsEx != null) {
                        fsEx.Close();
                    }
                    usingEx = false;
                }
            }

            //  evita di settare la lingua di default come quella specifica (non ne ha senso)
            bool bVaiByeBye = false;
            // Three search levels: codeWIN (the request), defaultWIN (first fallback) and
            // defaultCode (second fallback, TXT_ENU), emptied where a level would repeat another.
            // Request A, default B: A, B, TXT_ENU. Request TXT_ENU, default B: TXT_ENU, B, none.
            // Request and default both A: A, TXT_ENU, none. Both TXT_ENU: TXT_ENU only.
            string codeWIN, defaultWIN, defaultCode;
            codeWIN = string.IsNullOrEmpty(LngOpen) ? currLangCodeWIN : LngOpen;
            defaultWIN = defaultLangCodeWIN;
            defaultCode = CadUtily.CadConst.TXT_ENU;
            if (string.Compare(codeWIN, defaultCode, StringComparison.InvariantCultureIgnoreCase) == 0
                ||
                string.Compare(defaultWIN, defaultCode, StringComparison.InvariantCultureIgnoreCase) == 0) {
                defaultCode = string.Empty;
            }
            if (string.Compare(codeWIN, defaultWIN, StringComparison.InvariantCultureIgnoreCase) == 0) {
                defaultWIN = defaultCode;
                defaultCode = string.Empty;
            }
            // First scan of doc: it stops at the node whose code equals codeWIN and, without
            // ForceLngOpen, records the first node with code defaultWIN met on the way. Codes are
            // compared trimmed and upper-cased.
            currNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
            while (!bVaiByeBye || defLangNode == null) {
                if (currNode == null) {
                    break;
                }
                // Under ForceLngOpen only the exact code counts and no fallback node is recorded.
                if (ForceLngOpen) {
                    if (LeggiAttributo(currNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == codeWIN) {
                        bVaiByeBye = true;
                        break;
                    }
                }
                else {
                    if (defLangNode == null && !string.IsNullOrEmpty(defaultWIN)) {
                        if (LeggiAttributo(currNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultWIN) {
                            defLangNode = currNode;
                        }
                    }
                    if (!bVaiByeBye) {
                        if (LeggiAttributo(currNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == codeWIN) {
                            bVaiByeBye = true;
                            break;
                        }
                    }
                }
                if (currNode.NextSibling == null) {
                    break;
                }
                currNode = currNode.NextSibling;
            }
            // The request was found before any default node was reached, so doc is scanned again
            // from the start for defaultWIN.
            if (bVaiByeBye && defLangNode == null && !string.IsNullOrEmpty(defaultWIN) && !ForceLngOpen) {
                bVaiByeBye = false;
                defLangNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                while (!bVaiByeBye) {
                    if (defLangNode == null) {
                        break;
                    }
                    if (LeggiAttributo(defLangNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultWIN) {
                        bVaiByeBye = true;
                        break;
                    }
                    if (defLangNode.NextSibling == null) {
                        break;
                    }
                    defLangNode = defLangNode.NextSibling;
                }
                if (!bVaiByeBye) {
                    defLangNode = null;
                }
                bVaiByeBye = true;
            }
            // The request is not in doc, so the companion is scanned the same way; foundEx and
            // foundDefEx record that the nodes came from docEx.
            if (!bVaiByeBye && usingEx) {
                currNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                while (!bVaiByeBye) {
                    if (currNode == null) {
                        break;
                    }
                    if (ForceLngOpen) {
                        if (LeggiAttributo(currNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == codeWIN) {
                            bVaiByeBye = true;
                            foundEx = true;
                            break;
                        }
                    }
                    else {
                        // Here the default is matched against defaultLangCodeWIN rather than
                        // defaultWIN.
                        if (defLangNode == null && LeggiAttributo(currNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultLangCodeWIN) {
                            defLangNode = currNode;
                            foundDefEx = true;
                        }
                        if (LeggiAttributo(currNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == codeWIN) {
                            bVaiByeBye = true;
                            foundEx = true;
                            break;
                        }
                    }
                    if (currNode.NextSibling == null) {
                        break;
                    }
                    currNode = currNode.NextSibling;
                }
            }
            // Request found but still no first fallback: defaultWIN is looked for in the
            // companion.
            if (bVaiByeBye && usingEx && defLangNode == null && !string.IsNullOrEmpty(defaultWIN) && !ForceLngOpen) {
                bVaiByeBye = false;
                defLangNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                while (!bVaiByeBye) {
                    if (defLangNode == null) {
                        break;
                    }
                    if (LeggiAttributo(defLangNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultWIN) {
                        bVaiByeBye = true;
                        foundDefEx = true;
                        break;
                    }
                    if (defLangNode.NextSibling == null) {
                        break;
                    }
                    defLangNode = defLangNode.NextSibling;
                }
                if (!bVaiByeBye) {
                    defLangNode = null;
                }
                bVaiByeBye = true;
            }
            // Still no fallback: defaultCode is looked for in doc, and in the next block in the
            // companion.
            if (bVaiByeBye && defLangNode == null && !string.IsNullOrEmpty(defaultCode) && !ForceLngOpen) {
                bVaiByeBye = false;
                defLangNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                while (!bVaiByeBye) {
                    if (defLangNode == null) {
                        break;
                    }
                    if (LeggiAttributo(defLangNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultCode) {
                        bVaiByeBye = true;
                        break;
                    }
                    if (defLangNode.NextSibling == null) {
                        break;
                    }
                    defLangNode = defLangNode.NextSibling;
                }
                if (!bVaiByeBye) {
                    defLangNode = null;
                }
                bVaiByeBye = true;
            }
            // Last place searched for the second fallback of a found request.
            if (bVaiByeBye && usingEx && defLangNode == null && !string.IsNullOrEmpty(defaultCode) && !ForceLngOpen) {
                bVaiByeBye = false;
                defLangNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                while (!bVaiByeBye) {
                    if (defLangNode == null) {
                        break;
                    }
                    if (LeggiAttributo(defLangNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultCode) {
                        bVaiByeBye = true;
                        foundDefEx = true;
                        break;
                    }
                    if (defLangNode.NextSibling == null) {
                        break;
                    }
                    defLangNode = defLangNode.NextSibling;
                }
                if (!bVaiByeBye) {
                    defLangNode = null;
                }
                bVaiByeBye = true;
            }

            // The request was found nowhere. Without ForceLngOpen the default node met during the
            // scans becomes the language in use, with stLanguage set to defaultWIN, and the
            // fallback search restarts for defaultCode. With ForceLngOpen nothing is promoted and
            // the open fails.
            if (!bVaiByeBye) {
                realLanguage = false;
                if (!ForceLngOpen) {
                    currNode = defLangNode;
                    foundEx = foundDefEx;
                    defLangNode = null;
                    foundDefEx = false;
                    if (currNode != null) {
                        bVaiByeBye = true;
                        stLanguage = defaultWIN;
                    }
                }
            }
            else {
                realLanguage = true;
                stLanguage = codeWIN;
            }
            // The promoted default gets TXT_ENU as its own fallback, searched in doc and then in
            // the companion.
            if (bVaiByeBye && !realLanguage && !string.IsNullOrEmpty(defaultCode)) {
                bVaiByeBye = false;
                defLangNode = doc.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                while (!bVaiByeBye) {
                    if (defLangNode == null) {
                        break;
                    }
                    if (LeggiAttributo(defLangNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultCode) {
                        bVaiByeBye = true;
                        break;
                    }
                    if (defLangNode.NextSibling == null) {
                        break;
                    }
                    defLangNode = defLangNode.NextSibling;
                }
                if (!bVaiByeBye && usingEx) {
                    defLangNode = docEx.SelectSingleNode(CadUtily.CadConst.TXT_LANGUAGES);
                    while (!bVaiByeBye) {
                        if (defLangNode == null) {
                            break;
                        }
                        if (LeggiAttributo(defLangNode, CadUtily.CadConst.TXT_CODE).ToUpperInvariant() == defaultCode) {
                            bVaiByeBye = true;
                            foundDefEx = true;
                            break;
                        }
                        if (defLangNode.NextSibling == null) {
                            break;
                        }
                        defLangNode = defLangNode.NextSibling;
                    }
                }
                if (!bVaiByeBye) {
                    defLangNode = null;
                }
                bVaiByeBye = true;
            }
            // Fills msgHash and maxId from the chosen node; maxId also counts ids whose Add failed
            // as duplicates, and the first text of a duplicate id is kept.
            if (bVaiByeBye && currNode != null) {
                openOk = true;
                usedLangNode = currNode;
                currNode = usedLangNode.FirstChild;
                while (currNode != null) {
                    if (currNode.NodeType == XmlNodeType.Element) {
                        try {
                            int nId = CastToInt(LeggiAttributo(currNode, CadUtily.CadConst.TXT_ID), 0);
                            if (nId > maxId) {
                                maxId = nId;
                            }
                            try {
                                msgHash.Add(nId, currNode.InnerText);
                            }
                            catch { }
                        }
                        catch { }
                    }
                    currNode = currNode.NextSibling;
                }
            }
            // A failed open drops the companion and write access. A read open keeps the companion
            // only when the chosen node or its fallback lives in it; a write open keeps it so
            // Close can update and save it.
            if (!openOk) {
                usingEx = false;
                openWrite = false;
            }
            if (!foundEx && !foundDefEx && usingEx && !openWrite) {
                docEx.RemoveAll();
                usingEx = false;
            }
        }

        /// <summary>
        /// Writes a template with no messages: the root and one language element for each of the 23
        /// entries in strV. The name and code attributes take ParseLang's first two values and the
        /// cformat attribute takes the third, the culture constant. Save errors are ignored; the
        /// caller checks whether the file exists.
        /// </summary>
        private void CreateEmptyLangs(string fileName)
        {
            XmlAttribute xAtt;
            XmlDocument docW = new XmlDocument();
            XmlDeclaration xmlDecl = docW.CreateXmlDeclaration(CadUtily.CadConst.TXT_XML_VER, CadUtily.CadConst.TXT_XML_CODE, null);
            docW.AppendChild(xmlDecl);

            XmlElement xNode;
            XmlElement xLangs = docW.CreateElement(CadUtily.CadConst.TXT_LANGUAGES_ROOT);
            docW.AppendChild(xLangs);
            string[] strM;
            string[] strV = new string[] {
                CadUtily.CadConst.TXT_LNG_ARS, CadUtily.CadConst.TXT_LNG_BEL, CadUtily.CadConst.TXT_LNG_BSB, CadUtily.CadConst.TXT_LNG_DEU, CadUtily.CadConst.TXT_LNG_ELL,
                CadUtily.CadConst.TXT_LNG_ESN, CadUtily.CadConst.TXT_LNG_GARRITRA, CadUtily.CadConst.TXT_LNG_ENU, CadUtily.CadConst.TXT_LNG_FRA, CadUtily.CadConst.TXT_LNG_FIN,
                CadUtily.CadConst.TXT_LNG_ISL, CadUtily.CadConst.TXT_LNG_ITA, CadUtily.CadConst.TXT_LNG_JPN, CadUtily.CadConst.TXT_LNG_KAT, CadUtily.CadConst.TXT_LNG_LVI,
                CadUtily.CadConst.TXT_LNG_NBN, CadUtily.CadConst.TXT_LNG_NLB, CadUtily.CadConst.TXT_LNG_RON, CadUtily.CadConst.TXT_LNG_SKY, CadUtily.CadConst.TXT_LNG_SLV,
                CadUtily.CadConst.TXT_LNG_THA, CadUtily.CadConst.TXT_LNG_UKR, CadUtily.CadConst.TXT_LNG_LHR
            };
            foreach (string strC in strV) {
                strM = ParseLang(strC);
                xNode = docW.CreateElement(CadUtily.CadConst.TXT_LANGUAGE);
                xAtt = docW.CreateAttribute(CadUtily.CadConst.TXT_NAME);
                xAtt.Value = strM[0];
                xNode.SetAttributeNode(xAtt);

                xAtt = docW.CreateAttribute(CadUtily.CadConst.TXT_CODE);
                xAtt.Value = strM[1];
                xNode.SetAttributeNode(xAtt);

                xAtt = docW.CreateAttribute(CadUtily.CadConst.TXT_CFORMAT);
                xAtt.Value = strM[2];
                xNode.SetAttributeNode(xAtt);

                xLangs.AppendChild(xNode);
            }
            try {
                using (FileStream tFile = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None)) {
                    tFile.SetLength(0);
                    docW.Save(tFile);
                    tFile.Close();
                }
            }
            catch {
            }
            docW.RemoveAll();
        }
        /// <summary>
        /// Maps a TXT_LNG_ key to name, code, culture and format, in that order. The format is
        /// TXT_XML_XML for every key except TXT_LNG_BEL, which gets TXT_XML_LINE. An unknown key
        /// gives TXT_LNG_DNOT, an empty code and TXT_LNG_ENUUS.
        /// </summary>
        private string[] ParseLang(string str)
        {
            string stName;
            string stLang;
            string stCult;
            string stCform = CadUtily.CadConst.TXT_XML_XML;
            switch (str)
            {
                case CadUtily.CadConst.TXT_LNG_ARS:
                    stName = CadUtily.CadConst.TXT_LNG_ralbaniaARSAL;
                    stLang = CadUtily.CadConst.TXT_ARS;
                    stCult = CadUtily.CadConst.TXT_LNG_ARSAL;
                    break;
                case CadUtily.CadConst.TXT_LNG_BEL:
                    stName = CadUtily.CadConst.TXT_LNG_bbelarusBEBEL;
                    stLang = CadUtily.CadConst.TXT_BEL;
                    stCult = CadUtily.CadConst.TXT_bxBEBEL;
                    stCform = CadUtily.CadConst.TXT_XML_LINE;
                    break;
                case CadUtily.CadConst.TXT_LNG_BSB:
                    stName = CadUtily.CadConst.TXT_LNG_bbosniaandherzegovinaBSBCS;
                    stLang = CadUtily.CadConst.TXT_BSB;
                    stCult = CadUtily.CadConst.TXT_BSBCS;
                    break;
                case CadUtily.CadConst.TXT_LNG_DEU:
                    stName = CadUtily.CadConst.TXT_LNG_bgermanyDEDEU;
                    stLang = CadUtily.CadConst.TXT_DEU;
                    stCult = CadUtily.CadConst.TXT_DEDEU;
                    break;
                case CadUtily.CadConst.TXT_LNG_ELL:
                    stName = CadUtily.CadConst.TXT_LNG_ggreeceELLELL;
                    stLang = CadUtily.CadConst.TXT_ELL;
                    stCult = CadUtily.CadConst.TXT_ELLELL;
                    break;
                case CadUtily.CadConst.TXT_LNG_ESN:
                    stName = CadUtily.CadConst.TXT_LNG_sspainESPESN;
                    stLang = CadUtily.CadConst.TXT_ESN;
                    stCult = CadUtily.CadConst.TXT_ESNESP;
                    break;
                case CadUtily.CadConst.TXT_LNG_GARRITRA:
                    stName = CadUtily.CadConst.TXT_LNG_zczechrepublicCSCZE;
                    stLang = CadUtily.CadConst.TXT_GARRITRA;
                    stCult = CadUtily.CadConst.TXT_CSYCZE;
                    break;
                case CadUtily.CadConst.TXT_LNG_ENU:
                    stName = CadUtily.CadConst.TXT_LNG_uusaUSENU;
                    stLang = CadUtily.CadConst.TXT_ENU;
                    stCult = CadUtily.CadConst.TXT_ENUUS;
                    break;
                case CadUtily.CadConst.TXT_LNG_FRA:
                    stName = CadUtily.CadConst.TXT_LNG_ffranceFRFRA;
                    stLang = CadUtily.CadConst.TXT_FRA;
                    stCult = CadUtily.CadConst.TXT_FRAFRA;
                    break;
                case CadUtily.CadConst.TXT_LNG_FIN:
                    stName = CadUtily.CadConst.TXT_LNG_ffinlandFIFIN;
                    stLang = CadUtily.CadConst.TXT_FIN;
                    stCult = CadUtily.CadConst.TXT_FIFIN;
                    break;
                case CadUtily.CadConst.TXT_LNG_ISL:
                    stName = CadUtily.CadConst.TXT_LNG_isiceelandISISI;
                    stLang = CadUtily.CadConst.TXT_ISL;
                    stCult = CadUtily.CadConst.TXT_ISISI;
                    break;
                case CadUtily.CadConst.TXT_LNG_ITA:
                    stName = CadUtily.CadConst.TXT_LNG_ititalyITITA;
                    stLang = CadUtily.CadConst.TXT_ITA;
                    stCult = CadUtily.CadConst.TXT_ITAIT;
                    break;
                case CadUtily.CadConst.TXT_LNG_JPN:
                    stName = CadUtily.CadConst.TXT_LNG_jjapanJAJPN;
                    stLang = CadUtily.CadConst.TXT_JPN;
                    stCult = CadUtily.CadConst.TXT_JAJPN;
                    break;
                case CadUtily.CadConst.TXT_LNG_KAT:
                    stName = CadUtily.CadConst.TXT_LNG_ggeorgiaKAKAT;
                    stLang = CadUtily.CadConst.TXT_KAT;
                    stCult = CadUtily.CadConst.TXT_KATGE;
                    break;
                case CadUtily.CadConst.TXT_LNG_LVI:
                    stName = CadUtily.CadConst.TXT_LNG_llatviaLVLAV;
                    stLang = CadUtily.CadConst.TXT_LVL;
                    stCult = CadUtily.CadConst.TXT_LVLLV;
                    break;
                case CadUtily.CadConst.TXT_LNG_NBN:
                    stName = CadUtily.CadConst.TXT_LNG_nnorwayNBNOR;
                    stLang = CadUtily.CadConst.TXT_NBN;
                    stCult = CadUtily.CadConst.TXT_NBNOR;
                    break;
                case CadUtily.CadConst.TXT_LNG_NLB:
                    stName = CadUtily.CadConst.TXT_LNG_wflemishbelgiumNLBNLD;
                    stLang = CadUtily.CadConst.TXT_NLB;
                    stCult = CadUtily.CadConst.TXT_NLBNLD;
                    break;
                case CadUtily.CadConst.TXT_LNG_RON:
                    stName = CadUtily.CadConst.TXT_LNG_rromaniaRORRON;
                    stLang = CadUtily.CadConst.TXT_RON;
                    stCult = CadUtily.CadConst.TXT_RORRON;
                    break;
                case CadUtily.CadConst.TXT_LNG_SKY:
                    stName = CadUtily.CadConst.TXT_LNG_ssloviakSKSLK;
                    stLang = CadUtily.CadConst.TXT_SKY;
                    stCult = CadUtily.CadConst.TXT_SKYSLK;
                    break;
                case CadUtily.CadConst.TXT_LNG_SLV:
                    stName = CadUtily.CadConst.TXT_LNG_esloveniaSLSEL;
                    stLang = CadUtily.CadConst.TXT_SLV;
                    stCult = CadUtily.CadConst.TXT_SLVSVN;
                    break;
                case CadUtily.CadConst.TXT_LNG_THA:
                    stName = CadUtily.CadConst.TXT_LNG_tthailandTHTHA;
                    stLang = CadUtily.CadConst.TXT_THA;
                    stCult = CadUtily.CadConst.TXT_THATH;
                    break;
                case CadUtily.CadConst.TXT_LNG_UKR:
                    stName = CadUtily.CadConst.TXT_LNG_uukUKUKR;
                    stLang = CadUtily.CadConst.TXT_UKR;
                    stCult = CadUtily.CadConst.TXT_UKRUA;
                    break;
                case CadUtily.CadConst.TXT_LNG_LHR:
                    stName = CadUtily.CadConst.TXT_LNG_LHREST;
                    stLang = CadUtily.CadConst.TXT_LHR;
                    stCult = CadUtily.CadConst.TXT_LHRHR;
                    break;
                default:
                    stName = CadUtily.CadConst.TXT_LNG_DNOT;
                    stLang = "";
                    stCult = CadUtily.CadConst.TXT_LNG_ENUUS;
                    break;
            }
            return new string[] { stName, stLang, stCult, stCform };
        }

        /// <summary>
        /// Merges the queued adds into langNode, expecting its children ordered by id: one cursor
        /// walks forward as the ascending ids are taken. An existing id is updated in place; a
        /// missing one is inserted before the first child with a larger id, or appended. bCheck
        /// false marks the edited language, whose text is always overwritten; bCheck true marks
        /// another language. New nodes are created by the doc argument, which has to own langNode.
        /// </summary>
        private void AddMessagesToLanguage(XmlDocument doc, XmlNode langNode, bool bCheck)
        {
            // Nothing to merge when no id was set or copied.
            if (addMsgSList == null || addMsgSList.Count == 0) {
                return;
            }
            XmlElement messageNode;
            XmlAttribute messageAttr;
            string stMessage = string.Empty;
            bool replacePoint = false;
            int msgID = 0;
            int msgX = -1;
            int msgCopy = -1;
            currNode = langNode.FirstChild;
            if (currNode != null) {
                // Non-element children have no attributes and read as id 0.
                msgX = CastToInt(LeggiAttributo(currNode, CadUtily.CadConst.TXT_ID), 0);
            }
            for (int ii = 0; ii < addMsgSList.Count; ii++) {
                msgID = CastToInt(addMsgSList.GetKey(ii).ToString(), 0);
                // Advances the cursor to the first child whose id is not below msgID; ids are read
                // from every child, element or not.
                while (currNode != null && msgX < msgID) {
                    currNode = currNode.NextSibling;
                    if (currNode != null) {
                        msgX = CastToInt(LeggiAttributo(currNode, CadUtily.CadConst.TXT_ID), 0);
                    }
                }
                // msgCopy is the source id of a copy, or -1 for text set directly, since its empty
                // entry parses to -1.
                msgCopy = copyMsgSList.IndexOfKey(msgID) >= 0 ? CastToInt(copyMsgSList[msgID] as string, -1) : -1;
                if (msgX == msgID) {
                    //  modificato esistente
                    stMessage = addMsgSList.GetByIndex(ii).ToString();
                    messageAttr = currNode.Attributes != null ? currNode.Attributes[CadUtily.CadConst.TXT_REPLACE] : null;
                    replacePoint = false;
                    // For the edited language, an existing replace attribute tags the queued text
                    // with TXT_POINT_OVR. The tag stays in addMsgSList for the bCheck passes later
                    // in the same Close, which then leave that message's replace attribute alone;
                    // it is stripped from every text written.
                    if (!bCheck && messageAttr != null) {
                        //  deve essere aggiornato ma il file e' in override: si rinvia al secondo passaggio
                        addMsgSList.SetByIndex(ii, stMessage + CadUtily.CadConst.TXT_POINT_OVR);
                    }
                    else if (bCheck && stMessage.EndsWith(CadUtily.CadConst.TXT_POINT_OVR)) {
                        //  si tratta di un passaggio di secondo livello su aggiornamento override
                        replacePoint = true;
                    }
                    if (!bCheck || modifyChg || string.IsNullOrEmpty(currNode.InnerText)) {
                        //  si conserva invece il testo gia' esistente di seconda lingua
                        currNode.InnerText = stMessage.Replace(CadUtily.CadConst.TXT_POINT_OVR, "");
                    }
                    // Other languages mark each touched message with replace=TXT_TRUE, adding the
                    // attribute when missing, unless the queued text carries the TXT_POINT_OVR
                    // tag.
                    if (bCheck && !replacePoint) {
                        if (messageAttr != null) {
                            messageAttr.Value = CadUtily.CadConst.TXT_TRUE;
                        }
                        else {
                            messageAttr = doc.CreateAttribute(CadUtily.CadConst.TXT_REPLACE);
                            messageAttr.Value = CadUtily.CadConst.TXT_TRUE;
                            currNode.Attributes.Append(messageAttr);
                        }
                    }
                }
                else {
                    //  inserimento nuovo
                    messageNode = doc.CreateElement(CadUtily.CadConst.TXT_MESSAGE);
                    // A copy takes the source message's text in this same language; when the
                    // source is not in this node, the queued text is used instead.
                    if (msgCopy >= 0) {
                        if (!CercaMessaggio(langNode, msgCopy, out stMessage)) {
                            msgCopy = -1;
                        }
                    }
                    if (msgCopy < 0) {
                        stMessage = addMsgSList.GetByIndex(ii).ToString();
                    }
                    messageNode.InnerText = stMessage.Replace(CadUtily.CadConst.TXT_POINT_OVR, "");
                    messageAttr = doc.CreateAttribute(CadUtily.CadConst.TXT_ID);
                    messageAttr.Value = msgID.ToString();
                    messageNode.SetAttributeNode(messageAttr);
                    // Only new messages in other languages get replace=TXT_TRUE; the edited
                    // language receives plain messages.
                    if (bCheck) {
                        //  attributo per identificazione lingua
                        messageAttr = doc.CreateAttribute(CadUtily.CadConst.TXT_REPLACE);
                        messageAttr.Value = CadUtily.CadConst.TXT_TRUE;
                        messageNode.SetAttributeNode(messageAttr);
                    }
                    try {
                        // After an append the cursor returns to the first child; msgX still holds
                        // an id below the next queued id, so the next walk moves forward from the
                        // start again.
                        if (currNode == null) {
                            langNode.AppendChild(messageNode);
                            currNode = langNode.FirstChild;
                        }
                        else {
                            // Inserting before the cursor keeps the ids ascending, and the cursor
                            // stays on the larger id for the next queued id.
                            langNode.InsertBefore(messageNode, currNode);
                        }
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Removes the pending deleted ids from langNode. The walk skips children that are not
        /// elements, and stops once as many nodes as pending ids have been removed.
        /// </summary>
        private void DelMessagesFromLanguage(XmlNode langNode)
        {
            if (delMsgVec == null || delMsgVec.Count == 0) {
                return;
            }
            XmlNode xNode = langNode.FirstChild;
            // delRec lets the walk stop once as many nodes as queued ids have been removed, which
            // covers every id as long as each occurs once in this node.
            int delRec = delMsgVec.Count;
            while (xNode != null) {
                if (xNode.NodeType != XmlNodeType.Element) {
                    xNode = xNode.NextSibling;
                    continue;
                }
                // Ids are compared after CastToInt, so an element without an id matches a queued
                // delete of 0.
                int nID = CastToInt(LeggiAttributo(xNode, CadUtily.CadConst.TXT_ID), 0);
                if (delMsgVec.Contains(nID)) {
                    try {
                        // The next sibling is read before RemoveChild detaches the current node.
                        XmlNode xNext = xNode.NextSibling;
                        langNode.RemoveChild(xNode);
                        xNode = xNext;
                        delRec--;
                        if (delRec == 0) {
                            break;
                        }
                    }
                    catch {
                        xNode = xNode.NextSibling;
                    }
                    continue;
                }
                xNode = xNode.NextSibling;
            }
        }
        /// <summary>
        /// Rescans the cache for its highest id; an empty cache gives 0.
        /// </summary>
        private void RecalculateMaxID()
        {
            maxId = 0;
            foreach (int index in msgHash.Keys) {
                if (index > maxId) {
                    maxId = index;
                }
            }
        }

        /// <summary>
        /// Returns the attribute value trimmed, or an empty string for a null node, a node without
        /// attributes such as text or a comment, or a missing or empty attribute.
        /// </summary>
        private string LeggiAttributo(XmlNode cNode, string name)
        {
            if (cNode == null || cNode.Attributes == null) {
                return "";
            }
            XmlAttribute xA = cNode.Attributes[name];
            if (xA == null || string.IsNullOrEmpty(xA.Value)) {
                return "";
            }
            return xA.Value.Trim();
        }
        /// <summary>
        /// Returns the text of the first element child of langNode with id nID; unlike the fallback
        /// scan in GetMessage it does not rely on id order. A negative nID finds nothing, and an
        /// id-less element matches nID 0.
        /// </summary>
        private bool CercaMessaggio(XmlNode langNode, int nID, out string message)
        {
            message = "";
            if (nID < 0) {
                return false;
            }
            XmlNode xNode = langNode.FirstChild;
            while (xNode != null) {
                if (xNode.NodeType != XmlNodeType.Element) {
                    xNode = xNode.NextSibling;
                    continue;
                }
                try {
                    if (CastToInt(LeggiAttributo(xNode, CadUtily.CadConst.TXT_ID), 0) == nID) {
                        message = xNode.InnerText;
                        return true;
                    }
                }
                catch { }
                xNode = xNode.NextSibling;
            }
            return false;
        }

        /// <summary>
        /// True when int.TryParse accepts the text; null or empty gives false.
        /// </summary>
        private static bool IsInteger(string strField)
        {
            if (string.IsNullOrEmpty(strField)) {
                return false;
            }
            int val = 0;
            return int.TryParse(strField, out val);
        }
        /// <summary>
        /// Turns attribute text into an int: true and false in any case give 1 and 0, text accepted
        /// by int.TryParse under the current culture gives its value, and anything else, including
        /// null, empty or out-of-range text, gives nValDef. Example: " 12 " gives 12, while "1.5"
        /// gives nValDef.
        /// </summary>
        private static int CastToInt(string strField, int nValDef = 0)
        {
            if (string.IsNullOrEmpty(strField)) {
                return nValDef;
            }
            if (string.Compare(strField, bool.TrueString, StringComparison.InvariantCultureIgnoreCase) == 0) {
                return 1;
            }
            if (string.Compare(strField, bool.FalseString, StringComparison.InvariantCultureIgnoreCase) == 0) {
                return 0;
            }
            int val = 0;
            try {
                if (int.TryParse(strField, out val)) {
                    return val;
                }
            }
            catch { }
            return nValDef;
        }
    }
}
