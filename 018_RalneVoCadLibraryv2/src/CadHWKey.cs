/*
 * Decides whether the program runs under a hardware dongle or a software license, and answers
 * feature queries from either source. The constructor allocates the COM query object that matches
 * the process bitness (IntPtr.Size 4 or 8). ReadKeyHW probes the dongle and caches the outcome in
 * bDongle and errorKey, and ReadTypeKey falls back to TestLicense, which loads a COM license
 * object from the assembly's directory. ProductFeature goes through InPf: with a dongle it maps
 * product and feature names to byte addresses in the key image and resolves the stored bytes into
 * levels, otherwise it asks the license object through LeggiLicenza. The bIn flag carries state
 * from an internal caller to the method it calls, keeping the key image in obj and skipping the
 * time check, and it is cleared after each use.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using TpaUBQ;           // x86

namespace RalneVo.CadLibrary.v2
{
    /// <summary>
    /// Probe and license results are cached per instance in the fields below, so a new instance
    /// runs every check again from the start.
    /// </summary>
    public sealed class CadHWKey
    {
        // var di istanza
        private HWKeysQueryClass _keyHw;
        /// <summary>
        /// x64 counterpart of _keyHw; this class only allocates the one that matches IsX86, and
        /// null means the allocation failed or was cleared.
        /// </summary>
        private RalneVo.TpaUBQ64.HWKeysQueryClass _keyHw64;
        /// <summary>
        /// COM wrapper around the license DLL; TestLicense creates it at most once while it is
        /// null, and ChiudeLicenza releases it and sets it to null.
        /// </summary>
        private CadInvokeCOM _licenseObject;
        /// <summary>
        /// Set by the first ReadKeyHW; until then InPf calls ReadTypeKey to run dongle and license
        /// detection.
        /// </summary>
        private bool bInit;
        /// <summary>
        /// True once an allocation of the query object has succeeded or has been retried, so
        /// ReadKeyHW retries a failed constructor allocation at most one time.
        /// </summary>
        private bool bTryAllocate;
        /// <summary>
        /// -1 not yet probed, 0 probe failed, 1 dongle present.
        /// </summary>
        private short bDongle;
        /// <summary>
        /// Last result of the presence check, zero or negative; it is returned without a new probe
        /// while bDongle is 0 and the license path is still open.
        /// </summary>
        private Int32 errorKey;
        /// <summary>
        /// Cleared when the first probe finds a dongle, and by ChiudeLicenza; once false, InPf
        /// always takes the dongle path.
        /// </summary>
        private bool bIsLicense;
        /// <summary>
        /// -1 license not tested, 0 failed or closed, 1 accepted; TestLicense returns the cached 0
        /// or 1 when asked again for the same product.
        /// </summary>
        private short bLicense;
        /// <summary>
        /// Product name last used for the license test; empty until TestLicense or InPf sets it.
        /// </summary>
        private string stProduct;
        /// <summary>
        /// Set just before an internal call so the callee keeps the key image in obj and InPf skips
        /// the time check; every method that reads it resets it.
        /// </summary>
        private bool bIn;                   // chiamata interna       
        /// <summary>
        /// Byte array from the last key read; it stays here after ReadKeyHW only when bIn was set,
        /// so InPf can read more addresses from the same image.
        /// </summary>
        private Object obj;

        private bool bTrace;
        /// <summary>
        /// Written only through LicFake by ChiudeLicenza.
        /// </summary>
        private bool bLicFake;
        public CadHWKey()
        {
            bDongle = -1;   // non ancora verificato
            errorKey = -1;
            bIsLicense = true;
            bLicense = -1;
            stProduct = String.Empty;
           
            // The allocation result decides whether ReadKeyHW may retry: a success here leaves no
            // retry, a failure leaves exactly one.
            if(IsX86)
            {
                OpenHwKeyX86();
                bTryAllocate = IsKeyHwX86 ? true : false;
            }
            else
            {
                OpenHwKeyX64();
                bTryAllocate = IsKeyHwX64 ? true : false;
            }
            bInit = false;
        }

        /// <summary>
        /// Drops the references to the query objects and destroys the license object;
        /// ChiudeLicenza(false) also clears LicFake.
        /// </summary>
        ~CadHWKey()
        {
            if(IsX86)
            {
                ClearKeyHwX86();
            }
            else
            {
                ClearKeyHwX64();
            }
            ChiudeLicenza(false);
            obj = null;
        }

        // test se la piattaforma è x86
        private bool IsX86
        {
            get
            {
                // qui 4 per x86 e 8 per x64
                Int32 platform = IntPtr.Size;
                return platform == 4;
            }
        }

        private bool IsKeyHwX86
        {
            get
            {
                return _keyHw != null;
            }
        }

        private bool IsKeyHwX64
        {
            get
            {
                return _keyHw64 != null;
            }
        }

        // clear
        private void ClearKeyHwX86()
        {
            try
            {
                if (_keyHw != null)
                {
                    _keyHw = null;
                }
            }
            catch
            {
                _keyHw = null;
            }
        }

        // clear
        private void ClearKeyHwX64()
        {
            try
            {
                if (_keyHw64 != null)
                {
                    _keyHw64 = null;
                }
            }
            catch
            {
                _keyHw64 = null;
            }
        }

        // per debug
        public bool IsTrace
        {
            // Controls whether ChiudeLicenza writes its fake-license trace line.
            get
            {
                return bTrace;
            }
            set
            {
                bTrace = value;
            }
        }

        // Per debug, restituisce vero se la licenza è fake per taroccamento
        public bool LicFake
        {
            get
            {
                return bLicFake;
            }
            // Set only by ChiudeLicenza: true for a signature, consistency or invocation failure,
            // false for an ordinary close.
            private set
            {
                bLicFake = value;
            }
        }

        //-------------------------------------------------------------
        // Legge se c'è il dongle o la licenza
        // ahead:  nome prodotto
        // return: 1 = dongle; 2 = licenza; 0 = nessuno
        //-------------------------------------------------------------
        public Int32 ReadTypeKey(string stNameProduct)
        {
            // verifica se c'è la chiave
            if (bDongle < 0)
            {
                // The dongle is probed here only while bDongle is -1; later calls reuse the cached
                // verdict.
                ReadKeyHW();
            }

            if (bDongle > 0)
            {
                // A dongle takes priority: the license object is released and the license path
                // disabled before 1 is returned.
                ChiudeLicenza();
                // è dongle
                return 1;
            }

            // test sulla licenza
            if (bLicense < 0)
            {
                // The license test also runs only while bLicense is -1; bDongle is 0 at this
                // point, since a dongle would already have returned 1.
                TestLicense(stNameProduct);
            }

            if (bLicense > 0)
                return 2;
            return 0;
        }

        //-------------------------------------------------------------
        // Verifica se indossata la chiave hw
        // return: 0=ok; altro errore 
        //-------------------------------------------------------------
        public Int32 ReadKeyHW()
        {
            obj = null;
            Int32 err = -1;
            // retry nel caso l'hasp non fosse ben allocato
            if (IsX86)
            {
                // A failed constructor allocation gets one retry; resetting bDongle drops any
                // earlier verdict that was made without the object.
                if (!IsKeyHwX86 && !bTryAllocate)
                {
                    OpenHwKeyX86();
                    bTryAllocate = true;
                    bDongle = -1;
                }
            }
            else
            {
                if (!IsKeyHwX64 && !bTryAllocate)
                {
                    OpenHwKeyX64();
                    bTryAllocate = true;
                    bDongle = -1;
                }
            }

            // While no dongle has been found and the license path is open, the cached error is
            // returned without touching the hardware; after a dongle was found or the license was
            // closed, every call probes the key.
            if (bDongle == 0 && bIsLicense == true)
            {
                err = errorKey;
            }
            else
            {
                // test se valido

                err = IsX86 ? CheckHardwareKeyPresence32 : CheckHardwareKeyPresence64;
                // Positive codes from the query object are negated so callers see 0 for success
                // and a negative value for any failure, e.g. 3 becomes -3.
                if (err > 0)
                {
                    err = -err;
                }
                errorKey = err;
                bDongle = (short)(err == 0 ? 1 : 0);
            }

            // Only the first probe picks the source: a dongle found then disables the license path
            // for good, while a dongle found on a later probe sets bDongle but leaves bIsLicense
            // as it was.
            if (!bInit)
            {
                if (bDongle > 0)
                {
                    bIsLicense = false;
                }
                bInit = true;
            }

            return err;
        }

        //-------------------------------------------------------------
        // Verifica se indossata la chiave hw
        // return: 0=ok; altro errore 
        //-------------------------------------------------------------
        public Int32 ReadKeyHW(bool onlyIs, Int32 nAddr, ref Int32 valRead)
        {
            // valRead is zeroed first so it is 0 on every failure path.
            valRead = 0;

            Int32 err = ReadKeyHW();
            if (err == 0)
            {
                // onlyIs turns the call into a presence check without reading the key image.
                if (onlyIs)
                {
                    return 0;
                }
                if (IsX86)
                {
                    obj = ReadHardwareKey32;
                }
                else
                {
                    obj = ReadHardwareKey64;
                }

                if (err == 0 && obj != null)
                {
                    Byte[] key = (Byte[])obj;
                    // GetUpperBound(0) is the last valid index, so with a 256-byte image addresses
                    // 0 to 255 are accepted and any other address gives error 1.
                    if (nAddr < 0 || nAddr > key.GetUpperBound(0))
                    {
                        err = 1;
                    }
                    else
                    {
                        Int32 npos = key[nAddr];

                        valRead = npos;
                    }
                }
                else
                {
                    err = 1;
                }

                // An internal caller (bIn set) needs the image afterwards, so obj is kept; for
                // external calls it is dropped.
                if (!bIn)
                {
                    obj = null;
                }
            }

            // bIn is reset on every path, a failed presence check included, so the flag covers
            // only one call.
            bIn = false;

            return err;
        }

        //-------------------------------------------------------------
        // match valore nella chiave
        //-------------------------------------------------------------
        public bool MatchKeyHW(Int32 nAddr,Int32 valMatch, bool bMatch)
        {
            // verifica se c'è la chiave
            if (ReadKeyHW() != 0)
            {
                // bIn is cleared on each early exit as well, so a pending internal flag never
                // carries into the next call.
                bIn = false;
                return false;
            }
            if (IsX86)
            {
                obj = ReadHardwareKey32;
            }
            else
            {
                obj = ReadHardwareKey64;
            }
            if (obj == null)
            {
                bIn = false;
                return false;
            }

            bool bRead = true;
            Int32 npos = 0;
            Byte[] key = (Byte[])obj;
            if (nAddr < 0 || nAddr > key.GetUpperBound(0))
            {
                bRead = false;
            }
            else
            {
                npos = key[nAddr];
            }

            if (!bIn)
            {
                obj = null;
            }

            bIn = false;

            if (!bRead)
            {
                return false;
            }

            // With bMatch false the byte must equal valMatch exactly.
            if (!bMatch)
            {
                if (valMatch == npos)
                {
                    return true;
                }
                return false;
            }

            // With bMatch true every bit of valMatch must be set in the byte: valMatch 0x05
            // against byte 0x07 gives 0x05 and matches; against 0x06 it gives 0x04 and fails.
            if ((valMatch & npos) == valMatch)
            {
                return true;
            }

            return false;
        }

        //-------------------------------------------------------------
        // Verifica se indossata la chiave hw
        // return: 0=ok; altro errore 
        //-------------------------------------------------------------
        public Int32 ReadKeyHW(Int32 nAddr, ref Int32 valRead, 
            Int32 nAddr1, ref Int32 valRead1)
        {
            valRead = 0;
            valRead1 = 0;

            Int32 err = ReadKeyHW();
            if (err == 0)
            {
                if (IsX86)
                {
                    obj = ReadHardwareKey32;
                }
                else
                {
                    obj = ReadHardwareKey64;
                }
                if (obj != null)
                {
                    Byte[] key = (Byte[])obj;
                    // Each address is checked on its own; an address out of range leaves its value
                    // at 0 without setting an error, so err stays 0 whenever the image was read.
                    if (nAddr >= 0 && nAddr <= key.GetUpperBound(0))
                    {
                        valRead = key[nAddr];
                    }

                    if (nAddr1 >= 0 && nAddr1 <= key.GetUpperBound(0))
                    {
                        valRead1 = key[nAddr1];
                    }
                }
                else
                {
                    err = 1;
                }
            }

            // Also runs when the presence check failed, so obj is cleared for external callers in
            // every case.
            if (!bIn)
            {
                obj = null;
            }

            bIn = false;

            return err;
        }

        // ------------------------------------------------------------
        // Verifica il feature 
        // ahead: nameProduct = nome del prodotto
        //        nameFeature = nome del feature
        //        logTime     = ora in formato unix time (solo licenza)
        // return: -3 = errore di consistenza della licenza; -2 tempo non valido; -1= errore
        //          0 = feature non presente
        //         >0 = feature presente (valore della chiave hw)
        // ------------------------------------------------------------
        public Int32 ProductFeature(string stNameProduct, string stNameFeature, long logTime)
        {
            return InPf(stNameProduct, stNameFeature, logTime);
        }

        // ------------------------------------------------------------
        // Verifica il feature 
        // ahead: nameProduct     = nome del prodotto
        //        nameFeature     = nome del feature
        //        logTime         = ora in formato unix time
        //        stStateFeature  = risultato della verifica sul feature
        //                          la posizione nella stringa indica la posizione del 
        //                          nome feature in stNameFeature;
        //                          i valori sono gli stessi della funzione semplificata
        // return: -2 tempo non valido 
        // return: -1= errore 
        // return: 0 ok
        // ------------------------------------------------------------
        public Int32 ProductFeature(string stNameProduct, string stNameFeature, long logTime, ref string stStateFeature)
        {
            return InPf(stNameProduct, stNameFeature, logTime, ref stStateFeature);
        }

        // -------------------- fine funzioni pubbliche ---------------

        // ------------------------------------------------------------
        // Gestione Hw
        // ------------------------------------------------------------
        // alloca l'oggetto x86
        private bool OpenHwKeyX86()
        {
            try
            {
                // Any exception from constructing the COM class is swallowed and reported as null.
                _keyHw = new HWKeysQueryClass();
            }
            catch
            {
                _keyHw = null;
            }

            return _keyHw != null;
        }

        // alloca l'oggetto x64
        private bool OpenHwKeyX64()
        {
            try
            {
                _keyHw64 = new RalneVo.TpaUBQ64.HWKeysQueryClass();
            }
            catch
            {
                _keyHw64 = null;
            }

            return _keyHw64 != null;
        }
        /// <summary>
        /// Every failure (a non-positive build id, a missing query object or an exception) becomes
        /// -1, which ReadKeyHW records as no dongle.
        /// </summary>
        private Int32 CheckHardwareKeyPresence32
        {
            get
            {
                Int32 code = CadTitkositott.GetBuildId();
                if (code <= 0)
                {
                    return -1;
                }
                try
                {
                    if (_keyHw != null)
                    {
                        return _keyHw.CheckHardwareKeyPresence(code);
                    }
                }
                catch
                { }

                return -1;
            }
        }
        // x64
        private Int32 CheckHardwareKeyPresence64
        {
            get
            {
                Int32 code = CadTitkositott.GetBuildId();
                if (code <= 0)
                {
                    return -1;
                }
                try
                {
                    if (_keyHw64 != null)
                    {
                        return _keyHw64.CheckHardwareKeyPresence(code);
                    }
                }
                catch
                { }

                return -1;
            }
        }

        // x86 -> lettura oggetto byte[256]
        private object ReadHardwareKey32
        {
            // Returns the key image as object, which callers cast to Byte[]; a non-positive build
            // id, a missing query object or an exception gives null, which callers turn into error
            // 1 or false.
            get
            {
                Int32 code = CadTitkositott.GetBuildId();
                if (code <= 0)
                {
                    return null;
                }
                try
                {
                    if (_keyHw != null)
                    {
                        return _keyHw.ReadHardwareKey(code);
                    }
                }
                catch
                { }

                return null;
            }
        }

        // x64 -> lettura oggetto byte[256]
        private object ReadHardwareKey64
        {
            get
            {
                Int32 code = CadTitkositott.GetBuildId();
                if (code <= 0)
                {
                    return null;
                }
                try
                {
                    if (_keyHw64 != null)
                    {
                        return _keyHw64.ReadHardwareKey(code);
                    }
                }
                catch
                { }

                return null;
            }
        }

        // ------------------------------------------------------------
        // test licenza specifica del prodotto
        // return : true ok; false errore
        // ------------------------------------------------------------
        private bool TestLicense(string stNameProduct)
        {
            // The license is not considered when a dongle is present or the license path is
            // already closed; it is closed again so the state flags stay consistent.
            if (bIsLicense == false || bDongle > 0)
            {
                ChiudeLicenza();
                return false;
            }

            // bAlreadyTry is true when no new product name is given or the name equals the stored
            // one, and only then may a cached bLicense be returned; stored "X" with a call for "X"
            // or "" reuses the result, while a call for "Y" tests again.
            bool bAlreadyTry = false;
            if (string.IsNullOrEmpty(stProduct) == false
                && string.IsNullOrEmpty(stNameProduct))
            {
                bAlreadyTry = true;
            }
            else if (string.IsNullOrEmpty(stProduct)
                && string.IsNullOrEmpty(stNameProduct))
            {
                bAlreadyTry = true;
            }
            else if (string.Compare(stProduct, stNameProduct) == 0)
            {
                bAlreadyTry = true;
            }

            if (string.IsNullOrEmpty(stNameProduct) == false)
            {
                stProduct = stNameProduct;
            }

            // If no name has ever been given, the default product string is used.
            if (string.IsNullOrEmpty(stProduct))
            {
                stProduct = "TPAAUTOCAD";
            }

            if (bAlreadyTry)
            {
                // A bLicense of -1 means untested and falls through to a full test.
                if (bLicense == 0)
                {
                    // già tentato
                    return false;
                }
                if (bLicense > 0)
                {
                    // già tentato
                    return true;
                }
            }

            // verifica se si può proseguire
            if (IsX86)
            {
                // The license path also needs the dongle query object to be allocated.
                if (IsKeyHwX86 == false)
                {
                    ChiudeLicenza();
                    return false;
                }
            }
            else
            {
                if (IsKeyHwX64 == false)
                {
                    ChiudeLicenza();
                    return false;
                }
            }

            // bLicense is set hopefully here; each later failure resets it to 0, either directly
            // or through ChiudeLicenza.
            bLicense = 1;

            // ricerca dll e pacchetto nella directory
            string stDir = "";
            try
            {
                // The license DLL and the package are looked up in the directory of the assembly
                // that Assembly.GetCallingAssembly reports; on any error stDir stays empty.
                stDir = Path.GetDirectoryName(Assembly.GetCallingAssembly().Location);
            }
            catch
            {
                stDir = "";
            }

            // ricerca singola
            if (_licenseObject == null)
            {
                // attiva la licenza
                // verifica la presenza del file
                String[] fileNames = null;
                try
                {
                    fileNames = Directory.GetFiles(stDir, "*.msi", SearchOption.TopDirectoryOnly);
                }
                catch
                {
                    fileNames = null;
                }

                // At least one .msi file in that directory and the license DLL must both exist;
                // otherwise the license is closed.
                if (fileNames == null || fileNames.Length == 0 || (File.Exists(stDir + @"\DnpLicense.dll") == false))
                {
                    ChiudeLicenza();
                    return false;
                }

                _licenseObject = new CadInvokeCOM(stDir + @"\DnpLicense.dll", "DnpLicense.DnpLicenseCom");

                if (_licenseObject == null || _licenseObject.Instance == null)
                {
                    ChiudeLicenza();
                    return false;
                }
                // An instance that fails the SignedTPA check is treated as fake: bLicense 0 leads
                // to ChiudeLicenza(true) below.
                if (_licenseObject.SignedTPA == false)
                {
                    bLicense = 0;
                }
            }

            if (bLicense == 0)
            {
                ChiudeLicenza(true);
                return false;
            }
   
            try
            {
                // For any product other than the default, one StateFeature query with an empty
                // feature decides.
                if (string.Compare(stProduct, "TPAAUTOCAD") != 0)
                {
                    // eseguo il test autorizzato
                    if (LeggiLicenza(stProduct, "") == false)
                    {
                        bLicense = 0;
                    }
                }
                else
                {
                    // verifico se presente AUTOCAD
                    // solo se trova anche TPAAUTOCAD rilasci false
                    if(LeggiLicenza(stProduct, "") == false)
                    {
                        bLicense = 0;
                    }
                    else
                    {
                        // For the default product the license must accept the product but must not
                        // report the default name as a feature of itself; if it does, the close
                        // marks it fake and bLicense drops to 0.
                        if (LeggiLicenza(stProduct, "TPAAUTOCAD"))
                        {
                            // trovato, errore
                            ChiudeLicenza(true);
                        }
                    }
                    // LeggiLicenza closes the object when a call returns null, so its presence is
                    // checked again.
                    if(_licenseObject == null || _licenseObject.Instance == null)
                    {
                        bLicense = 0;
                    }
                }
            }
            catch
            {
                // Any exception during the queries is treated as fake and leaves bLicense at 0.
                ChiudeLicenza(true);
            }
            
            return bLicense > 0;
        }

        // Verifica pacchetto specifico oltre ad autocad
        private bool LeggiLicenza(string product, string feature)
        {
                // Returns false without closing anything when no license object is loaded.
                if (_licenseObject == null || _licenseObject.Instance == null)
                {
                    return false;
                }

                object[] val = { product, feature };
                ParameterModifier pm = new ParameterModifier(val.Length);
                ParameterModifier[] pmArray = { pm };
            
                // parametri in arriivo per reference
                Object oretr = _licenseObject.InvokeCOMMethod("StateFeature", val, pmArray);

                bool bret = false;
                if (oretr != null)
                {
                    // The result is parsed from its string form, so only a boolean text counts;
                    // anything else leaves bret false.
                    Boolean.TryParse(oretr.ToString(), out bret);
                }
                else
                {
                    // A null result closes the license as fake, so later calls find no object and
                    // return false.
                    ChiudeLicenza(true);
                }
               
                pmArray = null;
                val = null;
            
            return bret;
        }

        // chiude l'oggetto
        private void ChiudeLicenza(bool isFake = false)
        {
            // chiude 
            try
            {
                // Errors from DestroyCOM are swallowed; the reference is dropped either way.
                if (_licenseObject != null)
                {
                    _licenseObject.DestroyCOM();

                    _licenseObject = null;
                }
            }
            catch
            {
                _licenseObject = null;
            }

            // Closing always disables the license path and records failure; LicFake reflects only
            // the last close, so a plain close clears an earlier fake mark.
            bIsLicense = false;
            bLicense = 0;
            LicFake = isFake;
            if (isFake)
            {
                // solo per trace
                Trace.WriteLineIf(IsTrace, "Licenza Fake.", "LanleRioHWKey");
            }
        }

        /// <summary>
        /// verifica il feature 
        /// </summary>
        /// <param name="stNameProduct"></param>
        /// <param name="stNameFeature"></param>
        /// <param name="logTime"></param>
        /// <returns></returns>
        private Int32 InPf(string stNameProduct, string stNameFeature, long logTime)
        {
            // per controllo da chiamata esterna
            if (bIn == false)
            {
                // verifica il tempo unixTime
                if (CadTitkositott.IsWithinTimeWindow(logTime, 20) == false)
                {
                    // Only external calls are checked here, through
                    // CadTitkositott.IsWithinTimeWindow on logTime with a window of 20; a failure
                    // returns -2.
                    bIn = false;
                    return -2;
                }
            }
            
            // bIn is used up here, so the internal ReadKeyHW call below has to set it again.
            bIn = false;

            if (String.IsNullOrEmpty(stNameProduct))
            {
                return -1;
            }

            Int32 bret = 0;
            Int32 npos = 0;
            Int32 cont = 0;
            // verifica se c'è la chiave
            if (!bInit)
            {
                // On the first call the source detection runs here and leaves its results in
                // bDongle and bIsLicense.
                bret = ReadTypeKey(stNameProduct);
                if (bret < 0)
                {
                    return bret;
                }
            }

            // The dongle path is taken when a dongle is present or the license path is closed, and
            // it releases any license object first.
            if (bDongle > 0 || bIsLicense == false)
            {
                ChiudeLicenza();
                // uso la chiave hw
                // decritta lettura delle posizioni
                bret = CadTitkositott.ResolveLicenseLevel(stNameProduct, "", -1);
                // ResolveLicenseLevel with value -1 gives the key address for the product; the
                // byte read there is passed back in to get the product level, and a negative
                // result means unknown.
                if (bret < 0)
                {
                    return -1;
                }

                npos = 0;
                // Setting bIn keeps the key image in obj after ReadKeyHW, so the feature byte is
                // read from the same image.
                bIn = true;    // chiamata interna
                Int32 ir = ReadKeyHW(false, bret, ref npos);
                if (ir != 0)
                {
                    // An error from the read is passed through unchanged: 1 for a missing image or
                    // a bad address, negative for a failed probe.
                    return ir;
                }

                bret = CadTitkositott.ResolveLicenseLevel(stNameProduct, "", npos);

                if (bret < 0)
                {
                    return -1;
                }

                // verifico i feature
                if (String.IsNullOrEmpty(stNameFeature))
                {
                    // With no feature, the product level is the result.
                    return bret;
                }

                Int32 ifea = CadTitkositott.ResolveLicenseLevel(stNameProduct, stNameFeature, -1);
                if (ifea < 0)
                {
                    return -1;
                }

                Byte[] key = (Byte[])obj;
                // Only the upper bound is checked here, because a negative address has already
                // returned -1.
                if (ifea > key.GetUpperBound(0))
                {
                    return -1;
                }

                npos = key[ifea];

                bret = CadTitkositott.ResolveLicenseLevel(stNameProduct, stNameFeature, npos);

                return bret;
            }

            if (bIsLicense == false)
            {
                return -1;
            }

            // License path: the product name is stored for later TestLicense calls.
            stProduct = stNameProduct;
            
            // test di licenza chiave
            try
            {
                if (LeggiLicenza(stNameProduct, "") == false)
                {
                    return -1;
                }
     
                // verifica prodotto specifico AUTOCAD
                if (string.Compare(stNameProduct, "TPAAUTOCAD") != 0)
                {
                    // For other products the result is 1 or 0 from the license; with an empty
                    // feature this repeats the product query.
                    return LeggiLicenza(stNameProduct, stNameFeature) ? 1 : 0;
                }

                // The default product must not report its own name as a feature; if it does, the
                // license is closed as fake and -3 is returned.
                if (LeggiLicenza(stNameProduct, "TPAAUTOCAD"))
                {
                    // trovato, errore
                    ChiudeLicenza(true);
                    return -3;
                }

                // livello del pacchetto
                bret = -3;
                cont = 0;
                // The highest level the license reports wins, so level 2 with level 0 gives 2; if
                // all three are reported, cont reaches 3 and the result is -3, and if none is
                // reported, bret stays -3; both cases close the license as fake.
                if (LeggiLicenza(stNameProduct, "FEATURE_LEVEL_2"))
                {
                    bret = 2;
                    cont++;
                }
                if (LeggiLicenza(stNameProduct, "FEATURE_LEVEL_1"))
                {
                    cont++;
                    if (bret < 0)
                    {
                        bret = 1;
                    }
                }
                if (LeggiLicenza(stNameProduct, "FEATURE_LEVEL_0"))
                {
                    cont++;
                    if (bret < 0)
                    {
                        bret = 0;
                    }
                }
                if (cont > 2)
                {
                    bret = -3;
                }
                if (bret < 0)
                {
                    ChiudeLicenza(true);
                    return bret;
                }

                // verifica il feature
                if (String.IsNullOrEmpty(stNameFeature) || String.Compare(stNameFeature, "SMART_EXPORT") == 0)
                {
                    return bret;
                }

                if (String.Compare(stNameFeature, "beta") == 0)
                {
                    // per la demo
                    return 0;
                }

                // A feature that ResolveLicenseLevel does not know but the license accepts is an
                // inconsistency: the license path is disabled and -3 is returned. Every other
                // outcome here ends at the final return -1.
                bret = CadTitkositott.ResolveLicenseLevel(stNameProduct, stNameFeature, -1);
                if (bret < 0)
                {
                    bret = -1;
                }
                else
                {
                    bret = 0;
                }
                Int32 bret1 = LeggiLicenza(stNameProduct, stNameFeature) ? 1 : 0;
                if (bret < 0 && bret1 > 0)
                {
                    bIsLicense = false;
                    return -3;
                }
            }
            catch
            {
                // An exception disables the license path, so the next call takes the dongle path.
                bIsLicense = false;
            }

            return -1;
        }

        /// <summary>
        /// Verifica il feature 
        /// </summary>
        /// <param name="stNameProduct"></param>
        /// <param name="stNameFeature"></param>
        /// <param name="logTime"></param>
        /// <param name="stStateFeature"></param>
        /// <returns></returns>
        private Int32 InPf(string stNameProduct, string stNameFeature, long logTime, ref string stStateFeature)
        {
            // stStateFeature starts empty, so every early return leaves it empty unless it is set
            // below.
            stStateFeature = string.Empty;

            Int32 bret = 0;
            Int32 npos = 0;
            // Without a ';' the single-feature overload does the work; its result, collapsed to -1
            // when negative, becomes the state string, e.g. level 2 gives "2".
            if (String.IsNullOrEmpty(stNameFeature) || stNameFeature.IndexOf(';') < 0)
            {
                bret = InPf(stNameProduct, stNameFeature, logTime);
                if (bret < 0)
                {
                    return -1;
                }

                stStateFeature = bret.ToString();
                return bret;
            }

            // verifica il tempo unixTime
            if (CadTitkositott.IsWithinTimeWindow(logTime, 20) == false)
            {
                // Lists are time-checked here; the license path below sets bIn so the inner InPf
                // call skips a second check.
                return -2;
            }

            if (String.IsNullOrEmpty(stNameProduct))
            {
                return -1;
            }

            // verifica se c'è la chiave
            if (!bInit)
            {
                bret = ReadTypeKey(stNameProduct);
                if (bret < 0)
                {
                    return bret;
                }
            }
             
            // split in 
            String[] arfeature = stNameFeature.Split(';');
            bool bDemo;
         
            // Same dongle path as the single-feature overload, but each listed feature is resolved
            // against the one image.
            if (bDongle > 0 || bIsLicense == false)
            {
                ChiudeLicenza();
                // uso la chiave hw
                // decritta lettura delle posizioni
                bret = CadTitkositott.ResolveLicenseLevel(stNameProduct, "", -1);
                if (bret < 0)
                {
                    return -1;
                }
                Int32 npreb = 0;
                bIn = true;    // chiamata interna
                Int32 irett = ReadKeyHW(false, bret, ref npreb);
                if (irett != 0)
                {
                    return irett;
                }
                bret = CadTitkositott.ResolveLicenseLevel(stNameProduct, "", npreb);

                if (bret < 0)
                {
                    return -1;
                }

                // verifico i feature
                if (String.IsNullOrEmpty(stNameFeature))
                {
                    return bret;
                }

                // obj still holds the key image kept by the internal read.
                Byte[] key = (Byte[])obj;
                foreach (string fea in arfeature)
                {
                    // Each entry adds its value plus ';' in input order; an empty, unknown or
                    // out-of-range entry adds only ';'. "A;;B" with A resolving to 3 and B unknown
                    // gives "3;;;".
                    npos = !string.IsNullOrEmpty(fea) ? CadTitkositott.ResolveLicenseLevel(stNameProduct, fea, -1) : -1;
                    if (npos < 0 || npos > key.GetUpperBound(0))
                    {
                        stStateFeature += ";";
                        continue;
                    }
                    
                    // valore del singolo feature
                    npreb = key[npos];

                    npos = CadTitkositott.ResolveLicenseLevel(stNameProduct, fea, npreb);

                    stStateFeature += npos.ToString() + ";";
                }

                // The return value is the product level, not a feature state.
                return bret;
            }

            if (bIsLicense == false)
            {
                return -1;
            }

            if (String.IsNullOrEmpty(stNameProduct))
            {
                return -1;
            }
            stProduct = stNameProduct;
          
            // test di licenza chiave
            bIn = true;  // per non ripetere test su hw
            // With bIn set the inner call skips the time check; it returns the package level for
            // the default product or 1 otherwise, and any negative result aborts with an empty
            // state string.
            bret = InPf(stNameProduct, "", logTime);
            if (bret < 0)
            {
                return bret;
            }

            // verifica prodotto specifico AUTOCAD
            bDemo = (string.Compare(stNameProduct, "TPAAUTOCAD") != 0) ? false : true;

            // verifica il feature
            try
            {
                // bDemo is true only for the default product name; for other products npos starts
                // at 0, so every non-empty entry is answered 1 or 0 by the license.
                foreach (var fea in arfeature)
                {
                    if (string.IsNullOrEmpty(fea))
                    {
                        stStateFeature += ";";
                        continue;
                    }
                    // se speciale non trovato aborto
                    npos = bDemo == true ? CadTitkositott.ResolveLicenseLevel(stNameProduct, fea, -1) : 0;
                    // For the default product, an entry that ResolveLicenseLevel does not know but
                    // the license accepts aborts the whole list with -3 and an empty state;
                    // otherwise such an entry reports -1.
                    if (npos < 0)
                    {
                        if (bDemo && LeggiLicenza(stNameProduct, fea))
                        {
                            ChiudeLicenza();
                            bret = -3;
                            stStateFeature = string.Empty;
                            break;
                        }
                        npos = -1;
                    }
                    else if (bDemo == false)
                    {
                        npos = LeggiLicenza(stNameProduct, fea) ? 1 : 0;
                    }
                    else if (string.Compare(fea, "SMART_EXPORT") == 0)
                    {
                        // riferimento per SMART_EXPORT
                        npos = bret;
                    }
                    else if (string.Compare(fea, "beta") == 0)
                    {
                        // per la demo
                        npos = 0;
                    }
                    else
                    {
                        npos = LeggiLicenza(stNameProduct, fea) ? 1 : 0;
                    }

                    // Entries keep input order; if the resolver knows both names,
                    // "SMART_EXPORT;beta" at level 2 gives "2;0;".
                    stStateFeature += npos.ToString() + ";";
                }
            }
            catch
            {
                // An exception marks the license fake and discards any partial results.
                ChiudeLicenza(true);
                bret = -3;
                stStateFeature = string.Empty;
            }

            // Returns the product result from the inner call, or -3 after an abort.
            return bret;
        }
    }
}
