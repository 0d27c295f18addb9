/*
 * Holds the shared settings and run state of the CAD optimiser and fills them in stages. The
 * constructor calls LoadSystemIni, which builds the hardware-key and licence objects and the
 * system, CST ini and update-stamp readers. LoadAllIni then parses the pipe-separated plug-in,
 * label, import and formula settings and creates the technology, works-database and piece engines
 * when they are missing. It calls LeggiChiave between those steps, so the works load and the piece
 * set-up read the licence flags and feature masks it leaves. The Write* methods push model, import
 * or profile data into the loaded piece, and the message methods open language handles on first
 * use. IsFormToCAD and ImportToCAD call an import plug-in by method name through CadInvokeCOM, and
 * ImportToCAD keeps any program files it reports in m_PrgImported until ResetPrgImported.
 */
using System;
using System.Text;

using System.Diagnostics;
using System.Drawing;

using System.IO;

using System.Reflection;


using RalneVo.GalriVia;

using RalneVo.CadOpti.v2.Properties;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadLabel;

using Microsoft.Win32;

// 
// Versione CAD condivisa.
//

namespace RalneVo.CadOpti.v2
{
    // Impostazioni comuni.
    internal class CommonSet : IDisposable
    {
        /// <summary>
        /// Set at the end of Dispose(bool); once true, later calls, including the one from the
        /// finalizer, skip the whole cleanup block.
        /// </summary>
        private bool disposed = false;


        /// <summary>
        /// Set to null when its constructor throws or IsIniFile is false, so code that needs
        /// configuration folders tests it first; CadPezzo.InitEnviron receives it by ref.
        /// </summary>
        internal CadIni mCadSystem; // Yaml per la gestione della configurazione del CS_CAD.

        // Chiave di licenza basato sul cliente.
        internal string m_LicenseKey; 

        // Data dell'esecuzione. 
        internal string m_stUpdateTime;

        /// <summary>
        /// Set to null when the file at sz_CadIniFile does not load as an XML ini (XmlIniFile
        /// false); LoadAllIni reads its settings only when both this and mCadSystem exist.
        /// </summary>
        internal CadIniFile mCadIni; // Ini per la gestione della configurazione del CST.
        /// <summary>
        /// Falls back to ClassCC.GuidText + ClassCN.SP when the system configuration is missing;
        /// otherwise it is the CST configuration folder plus CadCurr.SYSTEMCSTINIFILE().
        /// </summary>
        internal string sz_CadIniFile;

        /// <summary>
        /// Static, so it is shared by every instance: each LoadSystemIni replaces it and
        /// Dispose(true) on any instance sets it to null.
        /// </summary>
        static internal CadIniFile mCadFileUpdate; // Ini per la gestione della data di aggiornamento delle sottovoci (DB, etc...);

        /// <summary>
        /// Caller-set half of IsTrace; the IsTrace setter writes only this field.
        /// </summary>
        internal bool _isTrace; 
        /// <summary>
        /// Cleared and re-read from configuration on every full LoadAllIni; while true, IsTrace
        /// stays true whatever the setter stored.
        /// </summary>
        internal bool mDebugTrace; 

        /// <summary>
        /// 0 or 1: any nonzero configured value becomes 1. WriteFromImport appends it as text after
        /// ClassCRx.SP to each parameter string it sends to the piece engine.
        /// </summary>
        internal byte mSettingInch; // Impostazione pollici/millimetri del plugin. 
        /// <summary>
        /// With mClsTecnoPlane it decides which NameCommand overload LoadAllIni calls; its stArgs
        /// also goes to the CadTecno constructor.
        /// </summary>
        internal SET_PLUGIN mClsTecno; // Impostazioni del plug-in di generazione delle campionature.
        internal SET_PLUGIN mClsTecnoPlane; // Impostazioni del plug-in di generazione delle campionature.
        /// <summary>
        /// LoadAllIni prefixes stCommand and stLabelImage with the CST configuration folder and
        /// ClassCpl.SP, and clears stLabelImage when that file does not exist.
        /// </summary>
        internal SET_LABEL mClsLabel; // Impostazioni dell' etichetta.
        /// <summary>
        /// Built only when the label command file exists and ClassLabel.FileType returns 0 for it;
        /// otherwise null after a full load.
        /// </summary>
        internal ClassLabel mProtoLabel; // Oggetto generazione etichette.

        /// <summary>
        /// Appended after ClassCRi.SP to the parameter string of an ImportToCAD call when not
        /// empty.
        /// </summary>
        internal string mCommonArgs;
        /// <summary>
        /// Eight slots filled from index 0 with valid entries only, so the first slot whose
        /// bIsCommand is false ends the list for the filter loop in LoadAllIni.
        /// </summary>
        internal SET_IMPORT[] mArrImport;

        /// <summary>
        /// Null when no program list is held; ImportToCAD fills it and ResetPrgImported empties it.
        /// </summary>
        internal string[] m_PrgImported;              // Ni del file importato.

        /// <summary>
        /// Rebuilt on each full load from the active import entries, joined by ClassCR.SP.
        /// </summary>
        internal string m_stFilterImport;

        /// <summary>
        /// These eight are reset with Initialize and then read on each full load; WriteFromImport
        /// turns the enabled ones into piece-engine calls, and mImpApplModel also takes part in the
        /// side-0 test of WriteFromModel.
        /// </summary>
        internal TECNO_CODE mImpApplModel;  // Impostazioni formula modello.
        internal TECNO_CODE mImpApplSetup;  // Impostazioni formula settaggio.
        internal TECNO_CODE mImpApplPoint;	// Impostazioni formula posizionamento.
        internal TECNO_CODE mImpApplMin;   // Impostazioni formula

        internal TECNO_CODE mImpApplMax;    // Impostazioni formula
        internal TECNO_CODE mImpApplLink;   // Impostazioni formula
        internal TECNO_CODE mImpApplNeutral;    // Impostazioni formula
        internal TECNO_CODE mImpApplZeta;   // Impostazioni formula

        /// <summary>
        /// With mEnF0_Sides and mEnProtoSide0 it feeds the side-0 decision in WriteFromModel.
        /// </summary>
        internal bool mEnSecSide0; // Impostazioni formula.
        internal bool mEnProtoSide0; // Gestisce la sottoprogramma solo con proto.
        /// <summary>
        /// 0 or 1: a configured value above 0 gives 1 and the default read is 1; when it is 0
        /// LoadAllIni forces mEnProtoSide0 to false.
        /// </summary>
        internal byte mEnF0_Sides; // Gestisce.

        internal bool mPieceDef;  // Impostazioni formula.
        /// <summary>
        /// Read only when mPieceDef is true and empty otherwise; passed to SetPieceFromModel, and a
        /// lower-case 'f' in it enables side 0 in WriteFromModel.
        /// </summary>
        internal string mPieceDefFields;  // Impostazioni formula.

        /// <summary>
        /// Created by LoadSystemIni(true) and null if the constructor throws; when null,
        /// LeggiChiave skips the licence-file check.
        /// </summary>
        internal CadLic mCadLic;
        /// <summary>
        /// Created by LoadSystemIni(true) and null if the constructor throws; when null,
        /// LeggiChiave reads no key features, so only the licence file can enable the program.
        /// </summary>
        internal CadHWKey mCadKey;
        /// <summary>
        /// Created on the first full load whose resources are available and kept across later
        /// loads; set to null when a full load finds no resources.
        /// </summary>
        internal RalneVo.CadTecno.v2.CadTecno mCadTecno;

        /// <summary>
        /// Created like mCadTecno and re-initialised and reloaded on each full load.
        /// </summary>
        internal CadDBModel mCadWorks;
        /// <summary>
        /// Holds the last work read by ColorWork or IsSpecWork; each call replaces it.
        /// </summary>
        internal CadWModel mCadWork;

        /// <summary>
        /// Result of InitEnviron on the last full load; mIsLoaded becomes true only when this is
        /// true.
        /// </summary>
        internal bool mPiece_OK; // Predispone ambiente CST Piece.
        /// <summary>
        /// Created once like mCadTecno, reset with InitReset before each full load, and released in
        /// Dispose on both paths.
        /// </summary>
        internal CadPezzo mCadPiece;

        internal string prgPathFile;
        internal string prgDescr;
        internal short prgUnit;
        internal double prgDimX;
        internal double prgDimY;
        internal double prgDimZ;
        internal int prgRelease;
        /// <summary>
        /// A value of 0 enables side 0 in WriteFromModel.
        /// </summary>
        internal Int64 prgDbRelease; // Data versione dati dalla formula.
        /// <summary>
        /// -1 means the current program was not imported; otherwise it is read as an index into
        /// mArrImport by WriteFromModel and WriteFromImport.
        /// </summary>
        internal short prgIdxImport;

        /// <summary>
        /// Closed and recreated on each full LoadAllIni, and closed in Dispose(true).
        /// </summary>
        internal CadListLng mCadLng;
        /// <summary>
        /// These handle ids are set to -1 after each full load, meaning not opened; the message
        /// methods open them on first use and return empty text while a handle is 0 or below.
        /// </summary>
        internal int nIdMessCstaux;

        internal int nIdMessMix;
        internal int nIdMessPiece;
        internal int nIdMessWorks;


        /// <summary>
        /// True only after a full load in which the piece engine initialised; it lets LoadAllIni
        /// take its short path on later calls.
        /// </summary>
        internal bool mIsLoaded; 

        /// <summary>
        /// When true, a repeated LoadAllIni reloads the stamps and rereads the settings if either
        /// stamp changed.
        /// </summary>
        internal bool mEnableUpdate;
        /// <summary>
        /// mCAD_Update comes from the update ini and mDB_Update from the works database;
        /// LoadUpdateSuite resets both to 0 before reading.
        /// </summary>
        internal UInt64 mCAD_Update = 0;
        internal UInt64 mDB_Update = 0;

        /// <summary>
        /// Accumulates error lines, each led by Environment.NewLine in LoadSystemIni; reset by
        /// LoadSystemIni(true) and at the start of every LoadAllIni.
        /// </summary>
        internal string m_stLoadError;
        /// <summary>
        /// When both m_stFolder and m_stMachine are empty the parameterless CadIni and CadDBModel
        /// initialisers are used; otherwise both values are passed on.
        /// </summary>
        internal string m_stFolder;
        internal string m_stMachine;


        /// <summary>
        /// -1 when unset or outside 0..2; 0 limits the program to essential, 1 to standard, and 2
        /// lets an advanced level through.
        /// </summary>
        internal Int16 mHwLevel;
        /// <summary>
        /// True when LeggiChiave found a key or a licence file; it gates ColorWork, IsSpecWork and
        /// BelriFen.
        /// </summary>
        internal bool mIsChiave;
        /// <summary>
        /// True for the advanced level: a key model level above 1, or a multi licence file, after
        /// the mHwLevel caps.
        /// </summary>
        internal bool mEnHighCad;
        /// <summary>
        /// Set when the key reports model level 0 or mHwLevel is 0; it changes the works load, the
        /// hardware string and the exclusion handling.
        /// </summary>
        internal bool mEssentialCad;
        /// <summary>
        /// 0 for the hardware key, 1 for the licence file; with mIsChiave true, 1 makes LeggiChiave
        /// return at once.
        /// </summary>
        internal Int16 mModeKey;
        /// <summary>
        /// Second key feature field; reset to 0 except when the key enables a model level.
        /// </summary>
        internal int mAmbientKey;
        /// <summary>
        /// Feature bitmasks; -1 means LeggiChiave has not run yet, and its first call sets both to
        /// 0. Bit 128 of mKeyHight2 is what BelriFen tests.
        /// </summary>
        internal int mKeyHight1;
        internal int mKeyHight2;
        /// <summary>
        /// Return value of the first ProductFeature call, or 0 when that call is not made.
        /// </summary>
        internal int mErrorKey;
        /// <summary>
        /// Set by LeggiChiave when neither key nor licence file enables the program; it blocks
        /// InitHighCad and InitFunCust in LoadAllIni.
        /// </summary>
        internal bool mDemoTest;

        internal bool bConvEXT;
        internal bool bConvPlus; // Solo quando EXTERNAL attivato.
        internal bool bReadExt;
        /// <summary>
        /// Checked by WriteFromModel and WriteFromImport before external import settings take
        /// effect.
        /// </summary>
        internal bool bToolsEXT; // Non si leggerà il file .spw.
        /// <summary>
        /// Above 0 forces LoadAttrezzaggio to read the setup, 0 disables it, and -1 follows the
        /// configuration flag.
        /// </summary>
        internal Int16 bAttrezza;
        internal string stSettingRun;
        internal string stSettingMatrix;
        internal bool bStructMatrix; // Crea solo struttura.
        internal bool bModelMatrix; // Crea file modello.
        /// <summary>
        /// The file named here is deleted by Dispose(true).
        /// </summary>
        internal string stPathModel;
        internal bool bOptimizeLabel; // Ottimizza etichetta.
        internal string stPathLabel; // Path etichetta.
        /// <summary>
        /// When true, IsFormToCAD skips the IsFormToCAD plug-in calls and asks only IsFileFormat.
        /// </summary>
        internal bool bMinimalRead; // Legge lo stretto necesaario (solo per ottimizzazione).
        internal bool bOptimizeLoop; // Ottimizza e lavora in modo ciclico.
        internal bool bOptimizeOpen; // Ottimizza lasciando aperte le campionature.
        internal bool b_ValidLoop; // avvio come validazione finale.
        internal string[] arrErrors;


        /// <summary>
        /// Any exception thrown while checking m_LicenseKey counts as no licence.
        /// </summary>
        internal bool OptiLicenseKey
        {
            get
            {
                try
                {
                    return CadTitkositott.OYYY(m_LicenseKey);
                }
                catch
                {
                    return false;
                }
            }
        }
         

        /// <summary>
        /// Passed to CadPezzo as its licence key and used to decode the registry value that
        /// validates the piece database.
        /// </summary>
        private string PieceLicenseKey
        {
            get
            {
                return ClassCP.GuidText; // L'abbiamo annegata in eseguibile.
            }
        }

        /// <summary>
        /// Passed to FileVerify and used to decode the configuration value that is added to the
        /// hardware string.
        /// </summary>
        private string ModelLicenseKey
        {
            get
            {
                return ClassCM.GuidText; // L'abbiamo annegata in eseguibile.
            }
        }

        /// <summary>
        /// Used for the MagicNumber and IsFileKeyCode checks in LeggiChiave.
        /// </summary>
        private string LicenseLicenseKey
        {
            get
            {
                return ClassCL.GuidText; // L'abbiamo annegata in eseguibile.
            }
        }

        private string RegistroRelease
        {
            get
            {
                return "SOFTWARE\\RalneVo\\QUARENIX";
            }
        }


        /// <summary>
        /// The getter ORs the configured flag with the caller's flag; the setter changes only the
        /// caller's flag, so configured tracing cannot be switched off here.
        /// </summary>
        internal bool IsTrace
        {
            get
            {
                return mDebugTrace || _isTrace;
            }
            set
            {
                _isTrace = value;
            }
        }





        // Eseguito una sola volta.
        public CommonSet()
        {
            // Strings start empty and the sentinels at -1 before LoadSystemIni(true) runs; the
            // settings themselves are read later by LoadAllIni.
            m_LicenseKey = String.Empty;
            m_stUpdateTime = String.Empty;
            
            sz_CadIniFile = String.Empty;

            mCommonArgs = string.Empty;
            // The struct slots hold default values until LoadAllIni calls Initialize on each of
            // the eight.
            mArrImport = new SET_IMPORT[8];
            m_stFilterImport = string.Empty;


            mPieceDefFields = String.Empty;



            // Variabili CISECURE.
            prgPathFile = "";
            prgDescr = "";
            prgRelease = 200;
            // No program imported yet.
            prgIdxImport = -1;




            // Imposta Parametri GEOS e iniziaizza oggetti.
            m_stLoadError = "";
            m_stFolder = "";
            m_stMachine = "";

            mHwLevel = -1;

            // -1 tells LeggiChiave that its first-call set-up has not run.
            mKeyHight1 = -1;
            mKeyHight2 = -1;

            bConvEXT = true;

            bToolsEXT = true;
           
            // -1 lets LoadAttrezzaggio follow the configuration flag.
            bAttrezza = -1;
            stSettingRun = "";
            stSettingMatrix = "";
            stPathModel = String.Empty;
            stPathLabel = String.Empty;

            // Creates the key and licence objects, so it must run before any LeggiChiave call.
            LoadSystemIni(true);
        }


        // Eseguito una sola volta.
        ~CommonSet()
        {
            // Runs Dispose(false), which releases only mCadPiece and sets the disposed flag.
            this.Dispose(false);
        }

        // Usabile con using(){}.
        public void Dispose()
        {
            // Dispose of the managed and unmanaged resources.
            Dispose(true);
        }

        /// <summary>
        /// mCadPiece is released on both paths, before the disposing test, and set to null even if
        /// its Dispose throws; the remaining steps run only for an explicit Dispose.
        /// </summary>
        internal void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed and unmanaged resources.
                if (mCadPiece != null)
                {
                    try
                    {
                        mCadPiece.Dispose();
                        mCadPiece = null;
                    }
                    catch
                    {
                        mCadPiece = null;
                    }
                }

                // Deletes the file at stPathModel, when set, and clears the path so a second pass
                // has nothing to delete.
                if (disposing)
                {
                    // Dispose managed resources.
                    if (!String.IsNullOrEmpty(this.stPathModel))
                        CadUtily.EliminaFile(this.stPathModel);
                    this.stPathModel = String.Empty;

                    // Drops the imported program list without deleting its files.
                    ResetPrgImported();


                    stPathLabel = "";

                    try
                    {
                        mCadTecno = null;
                    }
                    catch
                    {
                    }

                    try
                    {
                        mCadWork = null;
                    }
                    catch
                    {
                    }

                    try
                    {
                        mCadWorks = null;
                    }
                    catch
                    {
                    }


                    try
                    {
                        mCadSystem = null;
                    }
                    catch
                    {
                    }

                    try
                    {
                        mCadKey = null;
                    }
                    catch
                    {
                    }

                    try
                    {
                        mCadLic = null;
                    }
                    catch
                    {
                    }

                    try
                    {
                        mCadIni = null;
                    }
                    catch
                    {
                    }


                    try
                    {
                        // The field is static, so this clears the update reader for every
                        // instance.
                        mCadFileUpdate = null;
                    }
                    catch
                    {
                    }

                    if (mCadLng != null)
                    {
                        // Closes the open language handles before the list is dropped.
                        mCadLng.CloseAll();
                        try
                        {
                            mCadLng = null;
                        }
                        catch
                        {
                        }
                    }

                    arrErrors = null;
                }

                // Note that this is not thread safe.
                // Another thread could start disposing the object
                // after the managed resources are disposed,
                // but before the disposed flag is set to true.
                // If thread safety is necessary, it must be
                // implemented by the client.
            }
            // Set even when the block was skipped, so it stays true after the first call.
            disposed = true;
        }



        // Se ultimo parametro a false chiama solo con ForceEnable per ricreare collegamento USB/GEOS.
        internal bool LeggiChiave(bool bReadHw)
        {
            // File mode is kept once found; key mode (0) is checked again on every call.
            if (mIsChiave && mModeKey != 0)
                return true;

            mDemoTest = false;

            int Enable_Model = 0;
            int Enable_Key = 0;
            int nIdxModel = 0;
            bool bEnableHW = bReadHw;
            // First call only: the hardware read is forced whatever bReadHw says, both masks start
            // at 0 and mHwLevel is loaded.
            if (mKeyHight1 < 0) // Non ancora richiamato.
            {
                bEnableHW = true;
                mKeyHight1 = 0; mKeyHight2 = 0;
                // 2013-03-29 ora si legge anche il file XML per difficoltà di sostituzione su Win7.
                mHwLevel = (Int16)(mCadIni != null ? mCadIni.IniReadValueLong(ClassCS.SP, ClassCG.SP, -1) : -1);
                // Example: a configured 3 becomes -1, the same as no limit.
                if (mHwLevel < 0 || mHwLevel > 2)
                    mHwLevel = -1;
            }

            // 2014-07-08 Verifica licenza basata su chiave principale.
            if (!mIsChiave && mCadSystem != null && mCadSystem.IsIniFile && mCadLic != null)
            {
                // The licence file is tried only while no key has been found and the system
                // configuration and mCadLic exist; the file checked sits in the executable folder.
                string stFileKey = mCadSystem.GetDirExe() + ClassCLs.SP;
                bool bMulti = false;
                // Enable_Key becomes 2 for a multi licence and 1 for a single one, and stays 0
                // when MagicNumber or IsFileKeyCode fails.
                if (mCadLic.MagicNumber(LicenseLicenseKey))
                {
                    if (mCadLic.IsFileKeyCode(stFileKey, LicenseLicenseKey, 0, ref bMulti))
                        Enable_Key = bMulti ? 2 : 1;
                    mCadLic.MagicNumber(ClassCM.GuidText);
                }

                // A missing file ClassCT.SP in the executable folder disables the licence file.
                if (!File.Exists(mCadSystem.GetDirExe() + ClassCT.SP))
                    Enable_Key = 0;
            }

            // Level outputs are reset before the key is read, so a failed read leaves them
            // cleared.
            mErrorKey = 0;
            mAmbientKey = 0;
            mEssentialCad = false;
            
            string stFeatures = String.Empty; 
            string [] ArrFeatures = null;

            // The key is queried only when mCadKey exists and PTYYY returns a positive value.
            long nMagic = CadTitkositott.PTYYY(ClassCC.GuidText);
            if (mCadKey != null && nMagic > 0)
            {
                // ProductFeature returns an index that is negative on failure and fills stFeatures
                // with a ';'-separated list.
                mErrorKey = nIdxModel = mCadKey.ProductFeature(ClassCS.SP, ClassCTs.SP, nMagic, ref stFeatures);
                if (nIdxModel >= 0 && (!String.IsNullOrEmpty(stFeatures)))
                {
                    ArrFeatures = stFeatures.Split(new char[] { ';' });
                    // At least three fields are needed, and the third must read as 0 or less;
                    // unparsable text there counts as 1 and rejects the data.
                    if (ArrFeatures != null && ArrFeatures.Length > 2 && CadType.CastToInt(ArrFeatures[2], 1) <= 0)
                    {
                        Enable_Model = CadType.CastToInt(ArrFeatures[0], -1);
                        mAmbientKey = CadType.CastToInt(ArrFeatures[1], 0);
                        // Field 0 is the model level: 0 means essential and is raised to 1, a
                        // negative or unparsable value gives 0. Example: "2;5;0" gives level 2 and
                        // mAmbientKey 5; with mHwLevel 1 the level drops to 1 below.
                        if (Enable_Model == 0)
                        {
                            mEssentialCad = true;
                            Enable_Model++;
                        }
                        else if (Enable_Model < 0)
                            Enable_Model = 0;
                        // mHwLevel 0 keeps level 1 and forces essential; 1 caps a standard key at
                        // 1; 2 caps any level above 1 at 2.
                        if (Enable_Model > 0 && mHwLevel == 0) // Si è scelto di limitare a essenziale.
                        {
                            Enable_Model = 1;
                            mEssentialCad = true;
                        }
                        else if (Enable_Model > 0 && mHwLevel == 1 &&!mEssentialCad) // Si è scelto di limitare a standard.
                            Enable_Model = 1;
                        else if (Enable_Model > 1 && mHwLevel == 2) // Si è scelto di permettere tutte le funzioni.
                            Enable_Model = 2;
                    }
                }                        
            }



            // A key reported as LicFake disables the licence-file path; a model level already
            // found from the key is kept.
            if (mCadKey != null && mCadKey.LicFake) // In area di frode.
                Enable_Key = 0;

            // Legge le features avanzate aggiuntive della chiave.
            nMagic = CadTitkositott.PTYYY(ClassCC.GuidText);
            // Enable_Model can be positive only when mCadKey was non-null above, so mCadKey is set
            // inside this block.
            if (Enable_Model > 0 & bEnableHW && nMagic > 0)
            {
                // Key type 1 reports the two masks directly as the first two ';' fields; a field
                // that does not parse gives 0.
                if (mCadKey.ReadTypeKey(ClassCS.SP) == 1)
                {
                    nIdxModel = mCadKey.ProductFeature(ClassCS.SP, ClassCTh.SP + 23 + ClassCTh.SO + 24, nMagic, ref stFeatures);
                    ArrFeatures = 
                        (!String.IsNullOrEmpty(stFeatures)) ? 
                        stFeatures.Split(new char[] { ';' }) : null;
                    if (ArrFeatures != null)
                    {
                        if (ArrFeatures.Length > 0)
                            mKeyHight1 = CadType.CastToInt(ArrFeatures[0], 0);
                        if (ArrFeatures.Length > 1)
                            mKeyHight2 = CadType.CastToInt(ArrFeatures[1], 0);
                    }

                    // Here the configuration values act as AND masks over what the key grants;
                    // they can only remove features. The second mask is also cut to 0x7f, so bit
                    // 128 (checked by BelriFen) is always cleared when that value is configured.
                    // Example: key mask 0xFF with configured 0x0F leaves 0x0F.
                    Int32 nian = (Int32)mCadIni.IniReadValueLong(ClassCS.SP, ClassCA.SP, -1);
                    if (nian >= 0)
                        mKeyHight1 = (nian & mKeyHight1);
                    nian = (Int32)mCadIni.IniReadValueLong(ClassCS.SP, ClassCAs.SP, -1);
                    if (nian >= 0)
                        mKeyHight2 = (nian & 0x7f & mKeyHight2);
                }
                else
                {
                    // Other key types give a flag list that is turned into mask bits below.
                    mCadKey.ProductFeature(ClassCS.SP, ClassCTo.SP, nMagic, ref stFeatures);
                    ArrFeatures = 
                        (!String.IsNullOrEmpty(stFeatures)) ?
                        stFeatures.Split(new char[] { ';' }) : null;
                    // Needs at least seven fields with the third at 0 or less. Example on the
                    // first call, masks at 0: "1;1;0;0;1;0;0" adds 1 to mKeyHight1 and 4 + 16 = 20
                    // to mKeyHight2.
                    if (ArrFeatures != null && ArrFeatures.Length > 6 && CadType.CastToInt(ArrFeatures[2], 1) <= 0)
                    {
                        if (CadType.CastToInt(ArrFeatures[0], 0) > 0)
                            mKeyHight1++;
                        if (CadType.CastToInt(ArrFeatures[1], 0) > 0)
                            mKeyHight2 += 4;
                        if (CadType.CastToInt(ArrFeatures[3], 0) > 0)
                            mKeyHight2 += 8;
                        if (CadType.CastToInt(ArrFeatures[4], 0) > 0)
                            mKeyHight2 += 16;
                        if (CadType.CastToInt(ArrFeatures[5], 0) > 0)
                            mKeyHight2 += 32;
                        if (CadType.CastToInt(ArrFeatures[6], 0) > 0)
                            mKeyHight2 += 64;
                    }
                    else // 2014-09-09: Se Magic non corrisponde è vecchia si annulla.
                    {
                        // Flag data that fails the test disables both the key level and the
                        // licence file, so the call ends in demo mode.
                        Enable_Model = 0;
                        Enable_Key = 0;
                    }
                }
            }

            // Key mode: level 1 is standard, above 1 advanced; in this mode the configured masks
            // act only through the AND step above.
            if (Enable_Model > 0)
            {
                mIsChiave = true;
                mEnHighCad = Enable_Model == 1 ? false : true;
                mModeKey = 0;
                return true;
            }
            // Neither source enabled anything: demo mode with every level flag cleared.
            if (Enable_Key == 0)
            {
                mIsChiave = false; // Fattore importante.
                mEnHighCad = false;
                mModeKey = 0;
                mAmbientKey = 0;
                mDemoTest = true;
                return false;
            }

            // File mode: a multi licence (Enable_Key 2) is advanced, a single one standard, before
            // the mHwLevel caps below.
            mIsChiave = true; // Fattore importante.
            mModeKey = 1;
            mEnHighCad = Enable_Key == 1 ? false : true;
            mAmbientKey = 0;
            if (mHwLevel == 0) // Si è scelto di limitare a essenziale.
            {
                mEnHighCad = false;
                mEssentialCad = true;
            }
            else if (mEnHighCad && mHwLevel == 1) // Si è scelto di limitare a standard.
                mEnHighCad = false;
            // In file mode an advanced licence opens every feature bit. Bit 128 of mKeyHight2 is
            // what BelriFen tests.
            if (mEnHighCad)
            {
                mKeyHight1 = 255;
                mKeyHight2 = 255;
            }
            // In file mode a configured value of 0 or more replaces the mask outright instead of
            // masking it; -1 keeps the mask.
            Int32 nia = (Int32)mCadIni.IniReadValueLong(ClassCS.SP, ClassCA.SP, -1);
            if (nia >= 0)
                mKeyHight1 = nia;
            nia = (Int32)mCadIni.IniReadValueLong(ClassCS.SP, ClassCAs.SP, -1);
            if (nia >= 0)
                mKeyHight2 = nia;

            return true;
        }


        // Flag da avanzate.
        private bool BelriFen(bool bHight)
        {
            // Without a key or licence file it is false. When bit 128 of mKeyHight2 is set, a
            // standard request (bHight false) is true and an advanced one follows mEnHighCad.
            // Example: mask 255 with bHight true and mEnHighCad false gives false; mask 127 gives
            // false in every case.
            if (!mIsChiave)
                return false;
            if ((mKeyHight2 & 128) > 0) // Ambito Cad Avanzate previsto.
            {
                if (!bHight)
                    return true; // Gestito da standard.
                else
                    return (mEnHighCad); // Dipende se attiva le Avanzate.
            }
            return false;
        }

        




        // Legge le impostazioni dal Registro e Setup caricando CadSet. 
        private bool LoadSystemIni(bool bCreate)
        {
            string pth = "";
            // Only the constructor passes true: folder and machine are cleared and the key and
            // licence objects are created, each failure adding a prefixed line to m_stLoadError
            // and leaving the object null.
            if (bCreate)
            {
                m_stLoadError = "";
                m_stFolder = "";
                m_stMachine = "";
                try
                {
                    mCadKey = new CadHWKey();
                }
                catch (Exception emex)
                {
                    m_stLoadError += Environment.NewLine + "CstKey: " + emex.Message;
                    mCadKey = null;
                }

                try
                {
                    mCadLic = new CadLic();
                }
                catch (Exception em3y)
                {
                    m_stLoadError += Environment.NewLine + "CstLic: " + em3y.Message;
                    mCadLic = null;
                }
            }



            try
            {
                // With both names empty the default configuration is opened; otherwise the one for
                // that folder and machine.
                if (String.IsNullOrEmpty(m_stFolder) && String.IsNullOrEmpty(m_stMachine))
                    mCadSystem = new CadIni();
                else
                    mCadSystem = new CadIni(m_stFolder, m_stMachine);
                // A configuration that exists but is not an ini file counts as missing.
                if (!mCadSystem.IsIniFile)
                {
                    m_stLoadError += Environment.NewLine + Resources.Message26;
                    mCadSystem = null;
                }
            }
            catch (Exception emex)
            {
                m_stLoadError += Environment.NewLine + "CstYam: " + emex.Message;
                mCadSystem = null;
            }




            // Fallback path, used when the system configuration is not available.
            sz_CadIniFile = ClassCC.GuidText + ClassCN.SP;
            pth = String.Empty;
            // Verifica leggibilità del file CadSet.ini.
            if (mCadSystem != null && mCadSystem.IsIniFile)
            {
                pth = mCadSystem.GetDirCadCstConfig();
                CadUtily.CreateDirectory(pth);
                sz_CadIniFile = pth + CadCurr.SYSTEMCSTINIFILE();
            }
            // The CST configuration folder is created first when the system configuration exists,
            // so the ini file can be placed there.
            mCadIni = new CadIniFile(sz_CadIniFile, false);
            if (mCadIni == null || !mCadIni.XmlIniFile)
            {
                m_stLoadError += Environment.NewLine + Resources.Message56;
                if (mCadIni != null)
                    m_stLoadError += mCadIni.ReadException;
                mCadIni = null;
            }

            pth = String.Empty;
            // The update reader is rebuilt from scratch; without a system configuration it stays
            // null.
            mCadFileUpdate = null;
            if (mCadSystem != null && mCadSystem.IsIniFile)
            {
                pth = mCadSystem.GetDirCadCstConfig() + ClassCBU.SP;
                try
                {
                    mCadFileUpdate = new CadIniFile(pth);
                }
                catch (Exception emex)
                {
                    m_stLoadError += Environment.NewLine + Resources.Message34 + emex.Message;
                    mCadFileUpdate = null;
                }
            }

            // True only when both the system configuration and the CST ini are usable; LoadAllIni
            // uses this to decide whether engines may be created.
            if (mCadSystem != null && mCadSystem.IsIniFile && mCadIni != null)
                return true;
            return false;
        }


        // Legge tutti i file Ini del CST.
        // Ottimizzazione accessi in rete.
        internal void LoadAllIni(bool bForceInit, bool bMinimal = false)
        {
            // Clears errors from earlier loads before any branch runs.
            m_stLoadError = String.Empty;
            // Returns at once when already loaded, not forced and called in minimal mode, without
            // even refreshing the key.
            if ((!bForceInit && mIsLoaded) && (bMinimal)) // Eseguito in precedenza.
                return;

            int iIni = 0;
            int iIni_Db = 0;

            double dTm = 0;
            double dTm_ChiaveValidazione = 0;
            double dTm_Works = 0;
            double dTm_Piece = 0;

            string sz = String.Empty;

            int nix;
            int niya;
            
            bool bUpdateCheckConfig = false;

            // Stamps before the reload below, compared to detect a change.
            UInt64 mOld_CAD_Update = mCAD_Update;
            UInt64 mOld_DB_Update = mDB_Update;

            // Short path when already loaded and not forced: with updates enabled the stamps are
            // reloaded, and if neither changed, or updates are off, only the technology parameters
            // and the key are refreshed. A changed stamp falls through to a full settings reread
            // that keeps the configuration readers.
            if ((!bForceInit && mIsLoaded))
            {
                if (mEnableUpdate)
                    LoadUpdateSuite(); // Per aggiornamenti dei DB.
                if (!mEnableUpdate || ((mOld_CAD_Update == mCAD_Update) && (mOld_DB_Update == mDB_Update)))
                {
                    if (mCadTecno != null) // Update attributi per opzioni da formulario.
                        mCadTecno.UpdatePar();
                    LeggiChiave(true);
                    return;
                }
                bUpdateCheckConfig = true;
            }


            // Timings use Environment.TickCount milliseconds divided by 1000. Example: 1530 ms is
            // reported as 1.53.
            iIni = Environment.TickCount;
            m_stUpdateTime = String.Empty;

            mIsLoaded = false;
            bool bMountResource = false;
            // A full load reopens the configuration readers but keeps the key and licence objects
            // and the folder and machine names.
            if (!bUpdateCheckConfig)
                bMountResource = LoadSystemIni(false);
            else if (mCadSystem != null && mCadSystem.IsIniFile && mCadIni != null)
                bMountResource = true;

           
            // Commons.
            mSettingInch = 0;
            mDebugTrace = false;
            
            // Settings are reset first so keys missing from the configuration do not keep values
            // from an earlier load.
            mClsTecno.Initialize();
            mClsTecnoPlane.Initialize();
            mClsLabel.Initialize();
            mProtoLabel = null;

            for (nix = 0; nix < 8; nix++)
                mArrImport[nix].Initialize();

            mCommonArgs = string.Empty;
            m_stFilterImport = string.Empty;

            mImpApplModel.Initialize();
            mImpApplSetup.Initialize();
            mImpApplPoint.Initialize();
            mImpApplMin.Initialize();
            mImpApplMax.Initialize();
            mImpApplLink.Initialize();
            mImpApplNeutral.Initialize();
            mImpApplZeta.Initialize();


            // Reloads the stamps so the next short-path call compares against this load.
            LoadUpdateSuite();


            // ------ Legge config.
            if (mCadIni != null && mCadSystem != null)
            {
                mDebugTrace = mCadIni.IniReadValueBool(ClassCS.SP, ClassCD.SP, false);
                mSettingInch = (
                    mCadIni.IniReadValueLong(ClassCU.SP, ClassCUn.SP, 0L) == 0L ?
                    (byte)0 : (byte)1);
                // The true argument makes ReadSettings reset the struct first; a command path then
                // has its symbols expanded by ExamePathSimb.
                mClsTecno.ReadSettings(mCadIni.IniReadValueString(ClassCu.SP, ClassCuis.SP, ""), true);
                if (!String.IsNullOrEmpty(mClsTecno.stCommand))
                    mClsTecno.stCommand = mCadSystem.ExamePathSimb(mClsTecno.stCommand);

                mClsTecnoPlane.ReadSettings(mCadIni.IniReadValueString(ClassCu.SP, ClassCuis.SPsi, ""), true);
                if (!String.IsNullOrEmpty(mClsTecnoPlane.stCommand))
                    mClsTecnoPlane.stCommand = mCadSystem.ExamePathSimb(mClsTecnoPlane.stCommand);
                
                mClsLabel.ReadSettings(mCadIni.IniReadValueString(ClassCu.SP, ClassCel.SP, ""));
                mClsLabel.bIsCommand = false;
                if (!String.IsNullOrEmpty(mClsLabel.stCommand))
                {
                    // The label command is taken as a file name inside the configuration folder
                    // under ClassCpl.SP.
                    mClsLabel.stCommand = mCadSystem.GetDirCadCstConfig() + ClassCpl.SP + mClsLabel.stCommand;
                    if (!string.IsNullOrEmpty(mClsLabel.stLabelImage))
                    {
                        mClsLabel.stLabelImage = mCadSystem.GetDirCadCstConfig() + ClassCpl.SP + mClsLabel.stLabelImage;
                        if (!File.Exists(mClsLabel.stLabelImage))
                            mClsLabel.stLabelImage = "";
                    }
                    // A missing label file leaves mProtoLabel null and bIsCommand false.
                    if (File.Exists(mClsLabel.stCommand))
                    {
                        mProtoLabel = new ClassLabel(1);
                        // 1 = classico.
                        if (mProtoLabel.FileType(mClsLabel.stCommand) != 0)
                        {
                            mProtoLabel = null;
                        }
                        else
                        {
                            mClsLabel.bIsCommand = true;
                            mProtoLabel.Initialize(mClsLabel.stCommand, mClsLabel.stLabelImage);
                            mProtoLabel.FontAdjust = mClsLabel.bFontSizeToFit;
                            mProtoLabel.SetDPI = mClsLabel.nDPI;
                        }
                    }
                }


                // Import entries use keys ClassCI.SP + 1 to 8; valid ones are packed from slot 0.
                // Example: if only entries 2 and 5 are valid they land in slots 0 and 1.
                mCommonArgs = mCadIni.IniReadValueString(ClassCG.SP, ClassCh.SP, "");
                niya = 0;
                for (nix = 1; nix <= 8; nix++)
                {
                    string st = mCadIni.IniReadValueString(ClassCG.SP, ClassCI.SP + nix.ToString(), "");
                    if (!String.IsNullOrEmpty(st))
                    {
                        // The target slot was cleared by Initialize above or by a rejected entry,
                        // since SET_IMPORT.ReadSettings does not reset fields itself.
                        mArrImport[niya].ReadSettings(st);
                        // ReadSettings treats the enable and executable flags as true when their
                        // keys are absent, so a rejection here needs an explicit 0, a non-number,
                        // or no command.
                        if (!mArrImport[niya].bEnable || (String.IsNullOrEmpty(mArrImport[niya].stCommand)) || (!mArrImport[niya].bEnableExe))
                        {
                            mArrImport[niya].Initialize();
                            continue;
                        }
                        mArrImport[niya].stCommand = mCadSystem.ExamePathSimb(mArrImport[niya].stCommand);
                        if (String.IsNullOrEmpty(mArrImport[niya].stCommand))
                        {
                            mArrImport[niya].Initialize();
                            continue;
                        }
                        mArrImport[niya].bIsCommand = true;

                        // A description of the form "!number text" gives a message id, read later
                        // through LeggiMessaggioAux; an empty one gets a resource text.
                        mArrImport[niya].stFileTypes = CadUtily.TestFileTypes(mArrImport[niya].stFileTypes);
                        if(String.IsNullOrEmpty(mArrImport[niya].stFileDescr))
                            mArrImport[niya].stFileDescr = Resources.Message520;
                        else
                            mArrImport[niya].nIdFileDescr = SplittaIdMsg(ref mArrImport[niya].stFileDescr);
                        niya++;
                    }
                }


                // TECNO_CODE.ReadSettings does not reset fields, which is why the eight Initialize
                // calls run earlier.
                mImpApplModel.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUr.SP, ""));
                mImpApplSetup.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUs.SP, ""));
                mImpApplPoint.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUt.SP, ""));
                mImpApplMin.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUu.SP, ""));
                mImpApplMax.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUv.SP, ""));
                mImpApplLink.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUw.SP, ""));
                mImpApplNeutral.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUx.SP, ""));
                mImpApplZeta.ReadSettings(mCadIni.IniReadValueString(ClassCU.SP, ClassCUy.SP, ""));

                // These piece options come from the ClassCC.GuidText section.
                mEnSecSide0 = mCadIni.IniReadValueBool(ClassCC.GuidText, ClassCCa.SP, false);

                mEnF0_Sides = (byte)(mCadIni.IniReadValueLong(ClassCC.GuidText, ClassCCb.SP, 1) > 0 ? 1 : 0);

                mEnProtoSide0 = mCadIni.IniReadValueBool(ClassCC.GuidText, ClassCCc.SP, false);
                if (mEnF0_Sides == 0)
                    mEnProtoSide0 = false;

                mPieceDef = mCadIni.IniReadValueBool(ClassCC.GuidText, ClassCCd.SP, false);
                mPieceDefFields = mPieceDef ? 
                    mCadIni.IniReadValueString(ClassCC.GuidText, ClassCCe.SP, "") : "";
            }

            // Reset per riaccendere.
            if (mCadPiece != null)
                mCadPiece.InitReset();

            // ------ Char Pzp da TecnoWNT.
            iIni_Db = Environment.TickCount;
            // Without configuration resources the engine is dropped; otherwise it is created only
            // if missing, and a failed constructor is logged and traced.
            if (!bMountResource)
                mCadTecno = null;
            else if (mCadTecno == null)
            {
                try
                {
                    mCadTecno = new RalneVo.CadTecno.v2.CadTecno(mClsTecno.stArgs);
                }
                catch (Exception emex)
                {
                    m_stLoadError += Resources.Message40 + emex.Message;
                    Trace.WriteLineIf(IsTrace, Resources.Message41 + this.m_stLoadError + ClassCTs.SP, ClassCTs.SO); // Traccia.
                    mCadTecno = null;
                }
            }
            if (mCadTecno != null)
            {
                mCadTecno.IsTrace = IsTrace;
                mCadTecno.NameMachine(m_stFolder, m_stMachine);
                // Both plug-ins enabled with commands use the four-argument form; otherwise
                // whichever one is enabled, with an empty command standing in for the other, and
                // with neither, only the technology arguments are set.
                if (mClsTecno.bEnable && (!String.IsNullOrEmpty(mClsTecno.stCommand)) && mClsTecnoPlane.bEnable && (!String.IsNullOrEmpty(mClsTecnoPlane.stCommand)))
                    mCadTecno.NameCommand(mClsTecno.stCommand, mClsTecno.stArgs, mClsTecnoPlane.stCommand, mClsTecnoPlane.stArgs);
                else if ((mClsTecno.bEnable) && (!String.IsNullOrEmpty(mClsTecno.stCommand)))
                    mCadTecno.NameCommand(mClsTecno.stCommand, mClsTecno.stArgs);
                else if ((mClsTecnoPlane.bEnable) && (!String.IsNullOrEmpty(mClsTecnoPlane.stCommand)))
                    mCadTecno.NameCommand("", mClsTecno.stArgs, mClsTecnoPlane.stCommand, mClsTecnoPlane.stArgs);
                else
                    mCadTecno.NameCommand("", mClsTecno.stArgs);

                mCadTecno.UpdatePar();
            }
            dTm = (Environment.TickCount - iIni_Db) / 1000.0;

            // ------ Chiave di protezione.
            iIni_Db = Environment.TickCount;
            // Must run before the works load and piece set-up, which read mEssentialCad,
            // mEnHighCad, mDemoTest and the masks it sets.
            LeggiChiave(true);
            dTm_ChiaveValidazione = (Environment.TickCount - iIni_Db) / 1000.0;

            // ------ Works di TecnoWNT.
            iIni_Db = Environment.TickCount;
            if (!bMountResource)
                mCadWorks = null;
            else if (mCadWorks == null)
            {
                try
                {
                    mCadWorks = new CadDBModel();
                }
                catch (Exception emex)
                {
                    m_stLoadError += Resources.Message42 + emex.Message;
                    mCadWorks = null;
                }
            }
            if (mCadWorks != null)
            {
                // The works database is re-initialised and reloaded on every full load, with the
                // essential level passed as 0 and otherwise -1.
                if (String.IsNullOrEmpty(m_stFolder) && String.IsNullOrEmpty(m_stMachine))
                    mCadWorks.Initialize();
                else
                    mCadWorks.Initialize(m_stFolder, m_stMachine);
                mCadWorks.FileLoadDB(-1, (Int16)(mEssentialCad ? 0 : -1), -1, 0);
            }


            
            bool bPiece_DB_OK = false;
            string stPiece_DB_Key = string.Empty;
            string stPiece_DB_Lic = string.Empty;
            string stPath_DB_Key = string.Empty;
            // The piece database counts as licensed only when works exist and FileVerify accepts
            // it with ModelLicenseKey.
            if (mCadWorks != null && mCadWorks.CountWorks > 0)
                bPiece_DB_OK = mCadWorks.FileVerify(ModelLicenseKey, "", ref stPiece_DB_Lic, ref stPiece_DB_Key, ref stPath_DB_Key);
            if (bPiece_DB_OK && !String.IsNullOrEmpty(stPath_DB_Key))
            {
                string stDBApp = ClassCCs.SP; // Chiave parzialmente utilizzata.
                // The value named by the licence returned from FileVerify is read from the
                // registry key ClassCCs.SP; a missing key or value leaves it empty and withdraws
                // the licence.
                string stStore = (string)Registry.GetValue(stDBApp, stPiece_DB_Lic, "");
                if (!String.IsNullOrEmpty(stStore))
                {
                    //Decrypt with standard license.
                    stStore = CadTitkositott.TitkoR(stStore, PieceLicenseKey);
                    // The stored value, decoded with PieceLicenseKey, must equal the key path
                    // returned by FileVerify exactly, case included.
                    if (String.Compare(stPath_DB_Key, stStore, false) != 0)
                        bPiece_DB_OK = false;
                }
                else
                    bPiece_DB_OK = false;
            }
            // Read and decoded only for a licensed database; it is placed in the hardware string
            // below.
            string stPiece_DB_IniWk = 
                (bPiece_DB_OK && mCadIni != null) ? mCadIni.IniReadValueString(ClassCC.GuidText, ClassCD.SP, "") : "";
             if (!String.IsNullOrEmpty(stPiece_DB_IniWk))
                stPiece_DB_IniWk = CadTitkositott.TitkoR(stPiece_DB_IniWk, ModelLicenseKey); 
            dTm_Works = (Environment.TickCount - iIni_Db) / 1000.0;

            // ------ Pezzo di TecnoWNT.
            mPiece_OK = false;
            iIni_Db = Environment.TickCount;
            // Without resources the piece engine is dropped; otherwise it is created once and
            // receives the system, works and technology objects by ref.
            if (!bMountResource)
                mCadPiece = null;
            else if (mCadPiece == null)
            {
                try
                {
                    mCadPiece = new CadPezzo();
                }
                catch (Exception emex)
                {
                    m_stLoadError += Resources.Message43 + emex.Message;
                    mCadPiece = null;
                }
            }
            if (mCadPiece != null)
            {
                mCadPiece.LicenseKey = PieceLicenseKey;
                mPiece_OK = mCadPiece.InitEnviron(ref mCadSystem, ref mCadWorks, ref mCadTecno, CAD_PIECEINST.FountainMEasy, 0, false);
                string stHwKey = "";
                if (mPiece_OK)
                {
                    // A standard licence, outside demo mode, gets an empty InitHighCad.
                    if (!mEnHighCad && !mDemoTest)
                        mCadPiece.InitHighCad("");

                    // The hardware string carries the standard-feature flag from BelriFen and the
                    // database-licence flag, then the two masks when advanced, the essential
                    // marker, and either the database text and licence or ClassCRs.SP.
                    stHwKey = ClassCHs.SP + (this.BelriFen(false) ? ClassCV.SP : ClassCZ.SP) + ClassCX.SP + (bPiece_DB_OK ? ClassCV.SP : ClassCZ.SP);
                    if (mEnHighCad)
                        stHwKey += ClassCEc.SP + mKeyHight1.ToString() + ClassCEd.SP + mKeyHight2.ToString();
                    if (this.mEssentialCad)
                        stHwKey += ClassCGs.SP;
                    if (bPiece_DB_OK)
                    {
                        stHwKey += ClassCGh.SP + (!String.IsNullOrEmpty(stPiece_DB_IniWk) ? stPiece_DB_IniWk : Resources.Message81);
                        stHwKey += ClassCRj.SP + stPiece_DB_Lic;
                    }
                    else
                        stHwKey += ClassCRs.SP;
                    // These calls follow a successful InitEnviron and end with InitClose.
                    mCadPiece.InitHWCad(stHwKey);
                    if (!mEnHighCad && !mDemoTest)
                        mCadPiece.InitFunCust(false, false, "", "");
                    if (this.mEssentialCad)
                        mCadPiece.InitGlobal();
                    mCadPiece.InitClose(false);
                }
            }
            dTm_Piece = (Environment.TickCount - iIni_Db) / 1000.0;

            // ------ Char Pzp da TecnoWNT.
            if (mCadLng != null)
                mCadLng.CloseAll();

            // A new language list: every message handle is set back to -1 so the message methods
            // reopen their sources on first use.
            mCadLng = new CadListLng();
            if (mCadLng != null)
            {
                this.nIdMessPiece = -1;
                this.nIdMessCstaux = -1;
                this.nIdMessMix = -1;
                this.nIdMessWorks = -1;

                mCadLng.UseXml = true;
                mCadLng.ModifyAllLanguage = false;
            }
            else
            {
                this.nIdMessPiece = 0;
                this.nIdMessCstaux = 0;
                this.nIdMessMix = 0;
                this.nIdMessWorks = 0;
            }

            
            m_stFilterImport = string.Empty;
            // Stops at the first slot without a command; this relies on the packing done when the
            // entries were read.
            for (nix = 0; nix < 8; nix++)
            {
                if (!this.mArrImport[nix].bIsCommand)
                    break;
                sz = (
                    (mCadLng != null && mArrImport[nix].nIdFileDescr > 0) ?
                    LeggiMessaggioAux(mArrImport[nix].nIdFileDescr) : string.Empty);
                if(String.IsNullOrEmpty(sz))
                    sz = mArrImport[nix].stFileDescr;
                if (nix > 0)
                    m_stFilterImport += ClassCR.SP;
                // Each entry is written as description, ClassCRl.SP, file types, ClassCRlk.SP and
                // the file types again; entries after the first are led by ClassCR.SP.
                m_stFilterImport += (sz + ClassCRl.SP + mArrImport[nix].stFileTypes + ClassCRlk.SP + mArrImport[nix].stFileTypes);
            }

            iIni = Environment.TickCount - iIni;
            // When the piece engine failed, mIsLoaded stays false and the next call repeats the
            // full load.
            if (mPiece_OK)
                mIsLoaded = true;

            // Built only here, at the end of a full load; short-path calls leave it as the earlier
            // full load set it.
            m_stUpdateTime =
                Resources.Message35 +
                (iIni / 1000.0).ToString() +
                Resources.Message36 +
                dTm.ToString() +
                Resources.Message37 +
                dTm_ChiaveValidazione.ToString() +
                Resources.Message38 +
                dTm_Works.ToString() +
                Resources.Message39 +
                dTm_Piece.ToString();
        }


        // rt: Timestamp DB.
        internal UInt64 LoadUpdateSuite()
        {
            // Returns the sum of the two stamps, while callers compare the fields one by one.
            // Example: 5 database files and a stamp of "120" return 125.
            mDB_Update = 0;
            mCAD_Update = 0;
            if (mCadWorks != null)
                mDB_Update = (UInt64)mCadWorks.ProgDBFiles;
            // A stamp that does not parse leaves mCAD_Update at 0, since TryParse writes 0 when it
            // fails.
            if (mCadFileUpdate != null)
            {
                string stAux = mCadFileUpdate.IniReadValueString(ClassCS.SP, ClassCBUt.SP, "");
                if (!String.IsNullOrEmpty(stAux))
                    UInt64.TryParse(stAux, out mCAD_Update); 
            }
            return (mCAD_Update + mDB_Update);
        }



        // Calcola se caricare files di attrezzaggio.
        internal bool LoadAttrezzaggio()
        {
            // Reads the setup selector from the piece's descriptive sector and copies it to the
            // technology engine. It reads mCadIni and mCadPiece directly, so it expects a
            // completed load.
            bool bEnableFile = mCadIni.IniReadValueBool(ClassCU.SP, ClassCAU.SP, false);

            // bAttrezza above 0 forces the read, 0 disables it, and a negative value follows the
            // configuration flag.
            if (bAttrezza > 0 || ((bAttrezza < 0) && bEnableFile))
            {
                if (mCadTecno != null)
                {
                    string stValue = "";
                    Int16 nAttrezza = 0;
                    // Key ClassCTh.SP followed by "28" holds a numeric setup; "29" is tried only
                    // when it is empty.
                    mCadPiece.GetCstSector(CAD_PIECESECT.SP7_ODESCRIPTIVE, ClassCTh.SP + 28, ref stValue, ref nAttrezza);
                    if (!String.IsNullOrEmpty(stValue))
                    {
                        // A value led by one of the three prefixes loses its first two characters.
                        // Example: a two-character prefix followed by "12" gives setup 12.
                        if (stValue.StartsWith(ClassCTh.SP) || stValue.StartsWith(ClassCTs.SP) || stValue.StartsWith(ClassCTa.SP))
                            stValue = stValue.Length > 2 ? stValue.Substring(2) : String.Empty;
                        Int16 nAttr = (Int16)CadType.CastToInt(stValue, 0);
                        // Written only on change; unparsable text gives 0.
                        if (nAttr != mCadTecno.Attrezzaggio)
                            mCadTecno.Attrezzaggio = nAttr;
                    }
                    else
                    {
                        mCadPiece.GetCstSector(CAD_PIECESECT.SP7_ODESCRIPTIVE, ClassCTh.SP + 29, ref stValue, ref nAttrezza);
                        if (!String.IsNullOrEmpty(stValue))
                        {
                            if (stValue.StartsWith(ClassCTh.SP) || stValue.StartsWith(ClassCTs.SP) || stValue.StartsWith(ClassCTa.SP))
                                stValue = stValue.Length > 2 ? stValue.Substring(2) : String.Empty;
                            // The name is written only when it differs, ignoring case; with
                            // neither key present a set numeric setup is cleared to 0.
                            if (!String.IsNullOrEmpty(stValue) && String.Compare(stValue, mCadTecno.AttrezzaNamed, true) != 0)
                                mCadTecno.AttrezzaNamed = stValue; // file nuovo o diverso verrà annullato selettore.
                        }
                        else if (mCadTecno.Attrezzaggio > 0)
                            mCadTecno.Attrezzaggio = 0;
                    }
                }
            }
            // Returns true in every case, including when nothing was read.
            return true;
        }

        // Legge tutti gli attributi del pezzo.
        // Richiamato per scrivere texture/run/OD/OV/OR in etichetta.
        internal string LeggiAllPieceAttribute
        {
            get
            {
                // Empty without a loaded piece.
                if (mCadPiece == null || !mCadPiece.IsPiece)
                    return "";
                // For each of the nine attribute names whose GetPieceAttribute returns true,
                // ClassCPs.SP is appended once, so the result is that marker repeated by the
                // number of successes.
                string stRead = "";
                if(mCadPiece.GetPieceAttribute(ClassCP.GuidText))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCRun.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCO.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCV.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCR.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCEx.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCTu.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCTt.SP))
                    stRead += ClassCPs.SP;
                if(mCadPiece.GetPieceAttribute(ClassCS.SP))
                    stRead += ClassCPs.SP;
                return stRead;
            }
        }



        // Scrive nel modello prendendo i dati dal pezzo.
        // Test permette verifica scrittura prima impostazioni chiave.
        internal bool WriteFromModel(bool setLockedSection, string stLocked, bool bTest)
        {
            // A missing piece engine or system always causes the early return. In test mode a
            // piece engine without a loaded piece does not.
            if (mCadPiece == null || (!bTest && !mCadPiece.IsPiece) || mCadSystem == null)
                return false;

            // The primary model file must exist, in test mode too.
            if (!File.Exists(mCadPiece.GetModelFile(CAD_PIECETYPE.Primary, false))) // Nessun file.
                return false;

            // per come è impostato il modello.
            bool bEnableSides0 = false;
            // Side 0 applies only to a primary piece with mEnSecSide0 set and mEnF0_Sides above 0.
            if (mCadPiece.PieceType == CAD_PIECETYPE.Primary && mEnSecSide0 && mEnF0_Sides > 0)
            {
                // It is then enabled by the proto option, by an import with external settings,
                // tools enabled and an enabled model formula with code above 0, or by a database
                // release of 0 or an 'f' in the default fields.
                if (mEnProtoSide0 ||
                    (prgIdxImport >= 0 && mArrImport[prgIdxImport].bExternalSetting && bToolsEXT && mImpApplModel.bEnable && mImpApplModel.nCode > 0)
                    || (prgDbRelease == 0 || mPieceDefFields.IndexOf('f') >= 0))
                    bEnableSides0 = true;
            }

            // Whether the program was imported is passed as prgIdxImport >= 0.
            return mCadPiece.SetPieceFromModel(
                CAD_PIECETYPE.Primary,
                prgIdxImport >= 0, // Importazione CAD, cambia la logica di trapanazione.
                setLockedSection,
                mPieceDefFields,
                bEnableSides0, // Per atty 48676.
                bTest
                );
        }

        // Scrive nel modello prendendo i dati da importazione.
        // Test permette verifica scrittura prima impostazioni chiave.
        internal bool WriteFromImport(bool bTest)
        {
            // Only an imported program whose entry accepts external settings, with tools enabled,
            // can take import data.
            if (prgIdxImport < 0 || !bToolsEXT || !mArrImport[prgIdxImport].bExternalSetting)
                return false;

            // Test mode needs no loaded piece.
            if(!bTest)
            {
                if (mCadPiece == null || !mCadPiece.IsPiece)
                    return false;
            }

            bool bPieceRun = false;

            string stPar = "";

            // SETTAGGI.
            if (mImpApplSetup.bEnable || mImpApplPoint.bEnable)
            {
                // In test mode the first enabled section returns true without calling the piece
                // engine; with none enabled it returns false.
                if (bTest)
                    return true;

                bPieceRun = true;

                // The parameter string opens with ClassCRp.SP and ClassCRq.SP, adds code,
                // parameters and GetProperty(true) output for each of the two enabled formulas,
                // and ends with the unit flag.
                stPar = ClassCRp.SP + ClassCRq.SP;
                if (mImpApplSetup.bEnable)
                {
                    stPar += ClassCRt.SP + mImpApplSetup.nCode.ToString() + ClassCRu.SP + mImpApplSetup.stParams + ClassCRi.SP;
                    stPar += mImpApplSetup.GetProperty(true);
                }
                if (mImpApplPoint.bEnable)
                {
                    stPar += ClassCRv.SP + mImpApplPoint.nCode.ToString() + ClassCRw.SP + mImpApplPoint.stParams + ClassCRi.SP;
                    stPar += mImpApplPoint.GetProperty(true);
                }
                // stPar also receives the engine's output; later calls build their input from the
                // settings, not from stPar.
                mCadPiece.PieceFunction(CAD_FNZTOOL.SettagPuntatori, stPar + ClassCRx.SP + this.mSettingInch.ToString(), 0, 0, "", ref stPar);
            }
            
            // MINIMO.
            if (mImpApplMin.bEnable)
            {
                if (bTest)
                    return true;

                bPieceRun = true;
                mCadPiece.PieceFunction(CAD_FNZTOOL.ModelLimitsLow, mImpApplMin.stParams + ClassCRx.SP + this.mSettingInch.ToString(), 0, 0, "", ref stPar);
            }

            // MASSIMO.
            if (mImpApplMax.bEnable)
            {
                if (bTest)
                    return true;

                bPieceRun = true;
                mCadPiece.PieceFunction(CAD_FNZTOOL.ModelLimitsHigh, mImpApplMax.stParams + ClassCRx.SP + this.mSettingInch.ToString(), 0, 0, "", ref stPar);
            }

            if (mImpApplLink.bEnable)
            {
                if (bTest)
                    return true;
                bPieceRun = true;
                mCadPiece.PieceFunction(CAD_FNZTOOL.ModelLinkingFees, mImpApplLink.stParams + ClassCRx.SP + this.mSettingInch.ToString(), 0, 0, "", ref stPar); 
            }

            if (mImpApplNeutral.bEnable)
            {
                if (bTest)
                    return true;
                bPieceRun = true;
                // Neutral and Zeta both call ModelNeutralFees; only the Neutral parameters are led
                // by ClassCEy.SP.
                mCadPiece.PieceFunction(CAD_FNZTOOL.ModelNeutralFees, ClassCEy.SP + mImpApplNeutral.stParams + ClassCRx.SP + this.mSettingInch.ToString(), 0, 0, "", ref stPar);
            }

            if (mImpApplZeta.bEnable)
            {
                if (bTest)
                    return true;
                bPieceRun = true;
                mCadPiece.PieceFunction(CAD_FNZTOOL.ModelNeutralFees, mImpApplZeta.stParams + ClassCRx.SP + this.mSettingInch.ToString(), 0, 0, "", ref stPar); 
            }

            // True when at least one piece function was called.
            return bPieceRun;
        }

        // Scrive nel modello prendendo i dati da profilo di lavorazione.
        // Profili sono sempre piccoli e non sono letti da rete nemmeno e quindi gestione disabilitata.
        internal bool WriteFromOptimize(
            string stLocked, 
            string szModeExe, 
            string szDims, 
            string szVarsO, 
            string szVarsV, 
            string szVarsR, 
            string szCstSpec, 
            string szCstOpti, 
            string szCstLink, 
            string szCstInfo,
            string szEsclude
            )
        {
            // stLocked must not be null, since every section tests it with IndexOf.
            if (mCadPiece == null || !mCadPiece.IsPiece)
                return false;

            bool bPieceRun = false;
            // Prima con MOD poi con Run e Attributi.
            if (!String.IsNullOrEmpty(szDims) && stLocked.IndexOf(ClassCP.GuidText) < 0)
            {
                // Dimensions go first, before the execution mode, variables and attributes, and
                // are skipped when ClassCP.GuidText appears in stLocked.
                bPieceRun = true;
                mCadPiece.PieceRunVars(CAD_PIECESECT.SP1_OVARIABLES, szDims, 0, 0, 1);
            }

            // ATTENZIONE Locked non controllato per tecnica.
            if (!String.IsNullOrEmpty(szModeExe))
            {
                bPieceRun = true;
                // Execution is not blocked by stLocked; a locked ClassCRun.SP only inserts
                // ClassCTd.SP before the mode, whose ClassCRi.SP separators become ClassCRj.SP.
                mCadPiece.PieceExecute(ClassCTc.SP + (stLocked.IndexOf(ClassCRun.SP) < 0 ? "" : ClassCTd.SP) + szModeExe.Replace(ClassCRi.SP, ClassCRj.SP), "", 0);
            }
            if (!String.IsNullOrEmpty(szVarsO) && stLocked.IndexOf(ClassCO.SP) < 0)
            {
                bPieceRun = true;
                mCadPiece.PieceRunVars(CAD_PIECESECT.SP2_OOBJECT, szVarsO, 0, 0, 1);
            }
            if (!String.IsNullOrEmpty(szVarsV) && stLocked.IndexOf(ClassCV.SP) < 0)
            {
                bPieceRun = true;
                mCadPiece.PieceRunVars(CAD_PIECESECT.SP3_OORIENT, szVarsV, 0, 0, 1);
            }
            if (!String.IsNullOrEmpty(szVarsR) && stLocked.IndexOf(ClassCR.SP) < 0)
            {
                bPieceRun = true;
                mCadPiece.PieceRunVars(CAD_PIECESECT.SP4_OMACHINING, szVarsR, 0, 0, 1);
            }
            // previsto locked anche per gli attributi.
            if (!String.IsNullOrEmpty(szCstSpec) && stLocked.IndexOf(ClassCTu.SP) < 0)
            {
                // Sectors 7 to 10 are each skipped when their own marker is found in stLocked.
                bPieceRun = true;
                mCadPiece.SetCstSector(CAD_PIECESECT.SP7_ODESCRIPTIVE, szCstSpec, 0);
            }
            if (!String.IsNullOrEmpty(szCstOpti) && stLocked.IndexOf(ClassCTy.SP) < 0)
            {
                bPieceRun = true;
                mCadPiece.SetCstSector(CAD_PIECESECT.SP8_OOPTIMIZE, szCstOpti, 0);
            }
            if (!String.IsNullOrEmpty(szCstLink) && stLocked.IndexOf(ClassCT.SP) < 0)
            {
                bPieceRun = true;
                mCadPiece.SetCstSector(CAD_PIECESECT.SP9_OLINKING, szCstLink, 0);
            }
            if (!String.IsNullOrEmpty(szCstInfo) && stLocked.IndexOf(ClassCTt.SP) < 0)
            {
                bPieceRun = true;
                mCadPiece.SetCstSector(CAD_PIECESECT.SP10_OIMPORTING, szCstInfo, 0);
            }

            // Attenzione che nel caso venga eseguito un uggetto.
            if (!String.IsNullOrEmpty(szEsclude) && !this.mEssentialCad)
            {
                // The exclusion list is set only outside essential mode; otherwise it is cleared,
                // and the clearing does not count as a write.
                bPieceRun = true;
                mCadPiece.PieceEsclude(1, szEsclude);
            }
            else
                mCadPiece.PieceEsclude(0, "");

            // True when any section was sent to the piece.
            return bPieceRun;
        }

        // Verifica colori creati per le lavorazioni.
        internal Color ColorWork(Int16 codOp)
        {
            // Returns Color.Empty without a licence, for a code of 0 or less, or when the works
            // database is empty or the work is not found.
            if (!mIsChiave || codOp <= 0 || mCadWorks == null || mCadWorks.CountWorks == 0)
                return Color.Empty;
            mCadWork = mCadWorks.ReadWork(codOp);
            if (mCadWork == null)
                return Color.Empty;

            // NWork con nomi di possibili valori assegnati dagli attributi della lavorazione.
            Int64 nNumWork = -1;
            // Aux slot 1 flags that slot 2 already holds the colour, so the description is parsed
            // only on the first call for a work.
            if (mCadWork.ReadAuxNWork(1) > 0) // prima lettura.
                nNumWork = mCadWork.ReadAuxNWork(2); // -1 equivale a non colorare.
            else
            {
                // A name or number in the work's ClassCGh.SP field is cached as an OLE colour.
                // Example: "Red" is stored as 255, since OLE colours are 0x00BBGGRR.
                nNumWork = NameToColor(mCadWork.FieldDescrAux(ClassCGh.SP), -1);
                mCadWork.WriteAuxNWork(2, nNumWork);
                mCadWork.WriteAuxNWork(1, 1);
            }
            // A negative value, including the -1 stored for an empty or unknown name, gives
            // Color.Empty.
            if (nNumWork < 0) // Nero non colora.
                return Color.Empty;
            return ColorTranslator.FromOle((int)nNumWork);
        }


        // Legge per sola l'utilizzo di GAXMAT.
        internal bool IsSpecWork(Int16 codOp)
        {
            // Same gates as ColorWork, and it also replaces mCadWork.
            if (!mIsChiave || codOp <= 0 || mCadWorks == null || mCadWorks.CountWorks == 0)
                return false;
            mCadWork = mCadWorks.ReadWork(codOp);
            if (mCadWork == null)
                return false;

            // Work types lavFine, lavNop and lavPrimaRif are never special.
            if (mCadWork.Tipo == enTipoLav.lavFine || mCadWork.Tipo == enTipoLav.lavNop || mCadWork.Tipo == enTipoLav.lavPrimaRif)
                return false;
            string szAux = mCadWork.MatchPerMatrice;
            // MatchPerMatrice must contain ClassCX.SP, ignoring case, before it is parsed.
            if (String.IsNullOrEmpty(szAux) || szAux.IndexOf(ClassCX.SP, StringComparison.CurrentCultureIgnoreCase) < 0)
                return false;

            bool bIsVar = false;
            // The result is the flag set by SbufToOneField when it extracts the ClassCX.SP field
            // up to ClassCRi.SP.
            CadStr.SbufToOneField(szAux, ClassCX.SP, ClassCRi.SP, ref bIsVar);
            return bIsVar;
        }



        // Decodifica un errore del settore di CadPiece.
        internal string GetPieceError(Int16 numErr)
        {
            // Empty without a piece engine.
            if (mCadPiece == null)
                return String.Empty;

            // The sign of the code is dropped; Math.Abs throws OverflowException for
            // Int16.MinValue.
            Int16 nmnm = Math.Abs(numErr);
            Int16 nMsg = 0;
            // CadPezzo returns its own text and the id of a localised message; the localised text
            // replaces it when found.
            string stErr = mCadPiece.GetMsgError(nmnm, ref nMsg);
            string stMsg = GetPieceMessaggio(nMsg);
            if (!String.IsNullOrEmpty(stMsg))
                stErr = stMsg;
            return stErr;
        }



        // Messaggi di CadPiece.
        internal string GetPieceMessaggio(int nIdMsg)
        {
            // Empty without a system configuration or language list.
            if (mCadSystem == null || !mCadSystem.IsIniFile || mCadLng == null)
                return string.Empty;

            // Opened on first use; a negative result keeps the handle below zero so the next call
            // tries again, while 0 stays until the next full load resets the handles.
            if (this.nIdMessPiece < 0) 
                this.nIdMessPiece = mCadLng.OpenDll(ClassCOs.SP);
            if (this.nIdMessPiece <= 0) 
                return string.Empty;
            return mCadLng.GetMessage(this.nIdMessPiece, nIdMsg);
        }



        // Legge questo particolare errore applicativo dalla configurazione.
        internal bool IsSpecialError(ref Int16 nErr, ref string stAux, ref string messageError)
        {
            // Two cases. A code in the ErrorFunCstIni..ErrorFunCstEnd range is replaced by
            // ErrorFunCustom with its text appended. ErrorCustom takes its number from stAux and
            // fills it into the placeholders of messageError. Any other code returns false and
            // leaves all three arguments unchanged.
            string szMess = "";
            int nATT = 0;
            if (nErr >= CadPezzo.ErrorFunCstIni && nErr <= CadPezzo.ErrorFunCstEnd)
            {
                // Position in the range, from 1. Example: ErrorFunCstIni + 4 gives 5, read as aux
                // message 1005; 501 maps to works message 4501 and 750 to 4750.
                nATT = nErr - CadPezzo.ErrorFunCstIni + 1;
                if (nATT <= 500)
                    szMess = LeggiMessaggioAux(1001 + nATT - 1);
                else if (nATT <= 1000)
                    szMess = LeggiMessaggioWorks(4501 + nATT - 501);


                // The text, or the raw code when none is found, is appended between ClassCRi.SP
                // and ClassCRj.SP, and stAux is cleared.
                messageError += ClassCRi.SP + (!string.IsNullOrEmpty(szMess) ? szMess : nErr.ToString()) + ClassCRj.SP;
                stAux = String.Empty;
                nErr = (Int16)CadPezzo.ErrorFunCustom;
                return true;
            }
            if (nErr == CadPezzo.ErrorCustom)
            {
                // Text that is not a number gives 0, which skips the lookup but still returns true
                // with stAux unchanged.
                Int32.TryParse(stAux, out nATT);
                if (nATT > 0)
                {
                    if (nATT <= 500)
                        szMess = LeggiMessaggioAux(1001 + nATT - 1);
                    else if (nATT <= 1000)
                        szMess = LeggiMessaggioWorks(4501 + nATT - 501);
                    // The number fills the first placeholder and the second is removed, because no
                    // second value is passed.
                    messageError = ReplaceMultMessaggio(messageError, nATT.ToString());

                    if (!string.IsNullOrEmpty(szMess))
                        messageError += ClassCRQ.SP + szMess;
                    stAux = String.Empty;
                }
                return true;
            }

            return false;
        }


        // Messaggi applicativi con ripiego sulle risorse.
        internal string LeggiMessaggio(int nIdMsg)
        {
            // Without a language source the resource named ClassMess.SP plus the id with at least
            // two digits is used. Example: id 1 uses suffix "01", id 123 suffix "123".
            if (mCadSystem == null || !mCadSystem.IsIniFile || mCadLng == null)
                return ResourceMessaggio(ClassMess.SP + nIdMsg.ToString("00"));

            // Ids are shifted by 200 in the language source. Example: id 1 reads message 201.
            Int32 nrif = 200 + nIdMsg; // in quella cartella, da ricondurre a stesso numero e cartella inzio.
            if (this.nIdMessMix < 0) 
                this.nIdMessMix = mCadLng.OpenDll(ClassCMr.SP);
            if (this.nIdMessMix > 0)
            {
                string stValue = mCadLng.GetMessage(this.nIdMessMix, nrif);
                if(!String.IsNullOrEmpty(stValue))
                    return stValue;
            }
            // An empty localised text also falls back to the resource.
            return ResourceMessaggio(ClassMess.SP + nIdMsg.ToString("00"));
        }


        // Messaggi da configurazione locale.
        internal string LeggiMessaggioAux(int nIdMsg)
        {
            // Empty without a system configuration or language list.
            if (mCadSystem == null || !mCadSystem.IsIniFile || mCadLng == null)
                return string.Empty;

            // Opens ClassCONs.SP from the CST configuration folder and turns on default use for
            // it; both steps repeat while the handle stays negative.
            if (nIdMessCstaux < 0)
            {
                nIdMessCstaux = mCadLng.Open(mCadSystem.GetDirCadCstConfig(), ClassCONs.SP, false); // stessa di DLL.
                mCadLng.StateUseDefault(nIdMessCstaux, true);
            }
            if (nIdMessCstaux > 0)
                return mCadLng.GetMessage(nIdMessCstaux, nIdMsg);
            return string.Empty;
        }

        // Messaggi dal CADplus.
        internal string LeggiMessaggioWorks(int nIdMsg)
        {
            // Empty without a system configuration or language list.
            if (mCadSystem == null || !mCadSystem.IsIniFile || mCadLng == null)
                return string.Empty;

            if (nIdMessWorks < 0)
            {
                // Uses the DLL form when the ClassCMs.SP folder exists under the CAD configuration
                // folder, otherwise the plain file in that folder.
                if (Directory.Exists(mCadSystem.GetDirCadConfig() + ClassCMs.SP))
                    nIdMessWorks = mCadLng.OpenDll(mCadSystem.GetDirCadConfig() + ClassCMs.SP, ClassCMst.SP, "");
                else // Come da tecno90.
                    nIdMessWorks = mCadLng.Open(mCadSystem.GetDirCadConfig(), ClassCMst.SP, false); // stessa di DLL.
            }
            if (nIdMessWorks > 0)
                return mCadLng.GetMessage(nIdMessWorks, nIdMsg);
            return string.Empty;
        }

        // Rimpiazza i codici.
        internal string ReplaceMultMessaggio(string stIniMsg, string repPerc1, string repPerc2 = "")
        {
            // stIniMsg must not be null.
            string resultato = stIniMsg;
            // Only one first-placeholder form is replaced: ClassCBR.SP when present, else
            // ClassCBr.SP.
            if (resultato.IndexOf(ClassCBR.SP) >= 0)
                resultato = resultato.Replace(ClassCBR.SP, repPerc1);
            else if (resultato.IndexOf(ClassCBr.SP) >= 0)
                resultato = resultato.Replace(ClassCBr.SP, repPerc1);
            // The second value goes into ClassCP1.SP when present, else into ClassCP2.SP; with the
            // default empty value the placeholder is simply removed.
            if (resultato.IndexOf(ClassCP1.SP) >= 0)
                return resultato.Replace(ClassCP1.SP, repPerc2);
            return resultato.Replace(ClassCP2.SP, repPerc2);
        }



        /// <summary>
        /// Splits a leading "!number" id off a description and returns the id, or 0 when there is
        /// none. Example: "!12 Text" returns 12 and leaves " Text", with its leading space; "!5"
        /// returns 5 and leaves "".
        /// </summary>
        private int SplittaIdMsg(ref string stMessage)
        {
            stMessage = stMessage.Trim();
            if (stMessage.IndexOf('!') != 0)
                return 0;

            int i = 0;
            // Stops at the last digit that follows the '!'; i is then the count of digits.
            for (; i < stMessage.Length; i++)
            {
                if (i + 1 == stMessage.Length || stMessage[i + 1] < '0' || stMessage[i + 1] > '9')
                    break;
            }
            // A '!' with no digits returns 0 and keeps the trimmed text.
            if (i == 0) // il semplice ! senza numeri viene interpretato come ! normalmente vuol dire assenza di valore.
                return 0;
            string stId = stMessage.Substring(1, i);
            i++;
            // The id and one more character, normally the separator, are removed.
            stMessage = i < stMessage.Length ? stMessage.Substring(i) : "";
            i = 0;
            // An id too long for Int32 fails to parse and returns 0, although its digits were
            // already cut from the text.
            Int32.TryParse(stId, out i);
            return i;
        }



        // Ricava un messaggio dai resource.
        private string ResourceMessaggio(string stName)
        {
            // Empty for an empty name.
            if (String.IsNullOrEmpty(stName))
                return string.Empty;
            try
            {
                // ResourceManager.GetString returns null for a name it does not have, and that
                // null is passed on; only exceptions map to an empty string.
                return Resources.ResourceManager.GetString(stName);
            }
            catch
            {
                return string.Empty;
            }
        }


        // Ricava il valore di colore.
        private Int32 NameToColor(String stColor, Int32 nValDef)
        {
            // Empty text gives nValDef.
            if (String.IsNullOrEmpty(stColor))
                return nValDef;
            // Numeric text is taken as the OLE value itself. Example: "65280" is green.
            if(CadType.IsNumeric(stColor, true))
                return CadType.CastToInt(stColor, nValDef);
            Color clrpro = Color.FromName(stColor);
            // Unknown names give a colour that differs from Color.Empty but has value 0. Only
            // known colours are converted; any other name falls back to nValDef.
            if (clrpro.IsKnownColor)
                return ColorTranslator.ToOle(clrpro);
            return nValDef;
        }





        // Messaggio errore globale.
        internal string StrLoadError()
        {
            // Starts from message 1 and adds the reason for the first failed stage, in load order,
            // followed by any collected load errors.
            string sz = LeggiMessaggio(1);
            if (mCadSystem == null)
                sz += Resources.Message46;
            else if (!mCadSystem.IsIniFile)
                sz += Resources.Message47;
            else if (mCadIni == null)
                sz += Resources.Message48;
            else if (mCadWorks == null)
                sz += Resources.Message49;
            else if (mCadPiece == null)
                sz += Resources.Message50;
            else if (!mCadPiece.IsInterface)
                sz += Resources.Message51;
            else if (!mPiece_OK)
                sz += Resources.Message52;

            if (!String.IsNullOrEmpty(m_stLoadError))
                sz += m_stLoadError;
            return sz;
        }



        // Riceve i dati sul profilo importato.
        // Riceve e gestisce il modello continuo in ottimizzazioni caricato in DLL esterna. Stratagema database.
        internal bool IsFormToCAD(
            string szFilePath, 
            int idxImport, 
            bool bDestroy, 
            ref string prgDescr, 
            ref Int16 prgUnit, 
            ref double prgDimX, 
            ref double prgDimY, 
            ref double prgDimZ, 
            ref string szError)
        {
            // The outputs are cleared before any check, so a false return leaves them empty or 0.
            // These ref parameters hide the fields of the same names, so the fields change only
            // when the caller passes them.
            prgDescr = String.Empty;
            prgUnit = 0;
            prgDimX = prgDimY = prgDimZ = 0;
            szError = Resources.Message87;
            

            if (String.IsNullOrEmpty(szFilePath))
                return false;


            // Slots outside 0..7 and slots without a command fail, each with its own error text.
            if (idxImport < 0 || idxImport >= 8)
                return false;
            szError = Resources.Message27;
            if (!this.mArrImport[idxImport].bIsCommand)
                return false;
            // The plug-in is created when missing, and on creation an empty ImportToCAD call is
            // sent with the slot's arguments; that call also clears m_PrgImported and szError.
            if (this.mArrImport[idxImport]._comObject == null || this.mArrImport[idxImport]._comObject.Instance == null)
            {
                szError = Resources.Message28;
                this.mArrImport[idxImport].CreateCom(ClassCIMPORT.SP, false);
                if (this.mArrImport[idxImport]._comObject == null || this.mArrImport[idxImport]._comObject.Instance == null)
                    return false;
                // Avvisa di scrittura programma per CadOpti.
                szError = "";
                ImportToCAD("", idxImport, false, "", this.mArrImport[idxImport].stArgs, false, false, ref szError);
            }

            long lLittle = -1;
            int nNum = 0;

            // Nuova versione.
            bool bFileFormat = this.bMinimalRead;
            // The full query tries the seven-argument form first, then the six-argument form, and
            // ends with IsFileFormat when neither returns a result; minimal mode goes straight to
            // IsFileFormat.
            if (!this.bMinimalRead)
            {
                // ParameterModifier flags arguments 1 to 6 as by-reference, so the values the
                // plug-in writes back are read from vettoredati afterwards.
                object[] vettoredati = new object[7] { szFilePath, prgDescr, prgUnit, prgDimX, prgDimY, prgDimZ, szError };
                ParameterModifier myModifier = new ParameterModifier(vettoredati.Length);
                for (nNum = 1; nNum <= 6; nNum++)
                    myModifier[nNum] = true;
                ParameterModifier[] ListModifier = { myModifier };

                object objResult = this.mArrImport[idxImport]._comObject.InvokeCOMMethod(ClassCIMPORT.SP + "IsFormToCAD", vettoredati, ListModifier);

                szError = "";
                lLittle = -1;
                if (objResult != null)
                {
                    Int64.TryParse(objResult.ToString(), out lLittle);
                    // A result of 0 means success: the descriptive outputs are copied, skipping
                    // nulls; on another result only the error text is kept.
                    if (lLittle == 0)
                    {
                        if (vettoredati[1] != null)
                            prgDescr = CadType.CastStFromObj(vettoredati[1]);
                        if (vettoredati[2] != null)
                            prgUnit = (Int16)CadType.CastToInt(vettoredati[2], 0);
                        if (vettoredati[3] != null)
                            prgDimX = CadType.CastToDbl(vettoredati[3], 0);
                        if (vettoredati[4] != null)
                            prgDimY = CadType.CastToDbl(vettoredati[4], 0);
                        if (vettoredati[5] != null)
                            prgDimZ = CadType.CastToDbl(vettoredati[5], 0);
                        if (vettoredati[6] != null)
                            szError = CadType.CastStFromObj(vettoredati[6]);
                    }
                    else if (vettoredati[6] != null)
                        szError = CadType.CastStFromObj(vettoredati[6]);
                }
                else
                {
                    // The six-argument form has no error slot, so szError stays empty on this
                    // path.
                    vettoredati = new object[6] { szFilePath, prgDescr, prgUnit, prgDimX, prgDimY, prgDimZ };
                    myModifier = new ParameterModifier(vettoredati.Length);
                    for (nNum = 1; nNum <= 5; nNum++)
                        myModifier[nNum] = true;
                    ListModifier = new ParameterModifier[] { myModifier };

                    szError = "";
                    objResult = this.mArrImport[idxImport]._comObject.InvokeCOMMethod(ClassCIMPORT.SP + "IsFormToCAD", vettoredati, ListModifier);
                    lLittle = -1;
                    if (objResult != null)
                    {
                        Int64.TryParse(objResult.ToString(), out lLittle);
                        if (lLittle == 0)
                        {
                            if (vettoredati[1] != null)
                                prgDescr = CadType.CastStFromObj(vettoredati[1]);
                            if (vettoredati[2] != null)
                                prgUnit = (Int16)CadType.CastToInt(vettoredati[2], 0);
                            if (vettoredati[3] != null)
                                prgDimX = CadType.CastToDbl(vettoredati[3], 0);
                            if (vettoredati[4] != null)
                                prgDimY = CadType.CastToDbl(vettoredati[4], 0);
                            if (vettoredati[5] != null)
                                prgDimZ = CadType.CastToDbl(vettoredati[5], 0);
                        }
                    }
                    else
                        bFileFormat = true;
                }
            }
            // IsFileFormat gets only the path, and its numeric result alone decides success.
            if (bFileFormat)
            {
                object[] vettoredati = new object[1] { szFilePath };
                ParameterModifier myModifier = new ParameterModifier(vettoredati.Length);
                ParameterModifier[] ListModifier = { myModifier };
                
                szError = "";
                object objResult = this.mArrImport[idxImport]._comObject.InvokeCOMMethod(ClassCIMPORT.SP + "IsFileFormat", vettoredati, ListModifier);

                lLittle = -1;
                if (objResult != null)
                    Int64.TryParse(objResult.ToString(), out lLittle);
            }


            // Libera la memoria dell'importazione chiudendo l'applicazione.
            if (bDestroy)
                this.mArrImport[idxImport].DestroyCom(false);

            // True only when the last call's numeric result is 0.
            if (lLittle != 0)
                return false;
            return true;
        }



        // Riceve i dati sulal scrittura del file importato.
        // Riceve e gestisce il modello continuo in ottimizzazioni caricato in DLL esterna. Stratagema database.
        internal bool ImportToCAD(
            string szFilePath, 
            int idxImport, 
            bool bDestroy, 
            string szFileWrite, 
            string szArgs,
            bool ckCustom, 
            bool bMorePrg,
            ref string szError)
        {
            // Clears the previous program list, without deleting files, before any check.
            szError = "";
            ResetPrgImported();

            if (idxImport < 0 || idxImport >= 8)
                return false;
            if (!this.mArrImport[idxImport].bIsCommand)
                return false;

            // A source path needs a target path; an empty source, as used by IsFormToCAD, only
            // notifies the plug-in.
            if (!String.IsNullOrEmpty(szFilePath) && String.IsNullOrEmpty(szFileWrite))
                return false;

            // Se CAD parte con form.
            if (this.mArrImport[idxImport]._comObject == null || this.mArrImport[idxImport]._comObject.Instance == null)
            {
                this.mArrImport[idxImport].CreateCom(ClassCIMPORT.SP, false);
                if (this.mArrImport[idxImport]._comObject == null || this.mArrImport[idxImport]._comObject.Instance == null)
                    return false; // Impossibile da utilizzare.
            }

            // The CST configuration folder is passed to the plug-in; this reads mCadSystem
            // directly.
            string stDirWk = mCadSystem.GetDirCadCstConfig();
            // The parameter string starts with the custom or default marker pair, then adds
            // mCommonArgs and szArgs, each after ClassCRi.SP.
            string stParams = ckCustom ? ClassCrs.SP + ClassCCHK.SP + ClassCHK.SP : ClassCrs.SP + ClassCCDFLTs.SP + ClassCDFLTs.SP;
            if (!String.IsNullOrEmpty(mCommonArgs))
                stParams += ClassCRi.SP + mCommonArgs;
            if (!String.IsNullOrEmpty(szArgs))
                stParams += ClassCRi.SP + szArgs;
            object[] vettoredati = new object[5] { szFilePath, szFileWrite, stParams, stDirWk, szError };
            
            ParameterModifier myModifier = new ParameterModifier(vettoredati.Length);
            // Only the error text, argument 4, is passed by reference.
            myModifier[4] = true;
            ParameterModifier[] ListModifier = { myModifier };

            object objResult = this.mArrImport[idxImport]._comObject.InvokeCOMMethod(ClassCIMPORT.SP + "ImportToCAD", vettoredati, ListModifier);

            // Elimina CAD.
            if (bDestroy)
                this.mArrImport[idxImport].DestroyCom(false);

            // The plug-in is destroyed, when asked, before the result is checked, and a null
            // result fails.
            if (objResult == null)
                return false;

            // Class COM select.
            if(vettoredati[4] != null)
                szError = CadType.CastStFromObj(vettoredati[4]);

            Int64 lLittle = -1;
            Int64.TryParse(objResult.ToString(), out lLittle);

            // Test collezionatore.
            if (lLittle == 0 && !String.IsNullOrEmpty(szError) && szError.IndexOf(ClassCPrg.SP) >= 0)
            {
                // On success the error text may hold the ClassCPrg.SP marker: text before it stays
                // in szError, and the rest after the marker, with ';' trimmed from both ends, is
                // the list of produced files.
                int nPos = szError.IndexOf(ClassCPrg.SP);
                stParams = szError.Substring(nPos);
                szError = (nPos == 0 ? string.Empty : szError.Substring(0, nPos));

                if (stParams.Length == ClassCPrg.SP.Length)
                    stParams = string.Empty;
                else
                    stParams = stParams.Substring(ClassCPrg.SP.Length).Trim (';');
                if (!string.IsNullOrEmpty(stParams))
                {
                    // Example: "a.prg;;b.prg" splits into three items with an empty middle one; if
                    // both files exist the list is shrunk to two entries.
                    string [] stFile = stParams.Split(';');
                    if (stFile != null && !string.IsNullOrEmpty(stFile[0]))
                    {
                        nPos = stFile.Length;
                        m_PrgImported = new string[nPos];
                        nPos = 0;
                        foreach (string stEach in stFile)
                        {
                            stParams = string.IsNullOrEmpty(stEach) ? "" : stEach.Trim();
                            if (string.IsNullOrEmpty(stParams))
                                continue;
                            // One missing file cancels the whole list: nPos returns to 0 and the
                            // files already recorded are deleted below.
                            if (!File.Exists(stParams))
                            {
                                nPos = 0;
                                break;
                            }
                            m_PrgImported[nPos++] = stParams;
                        }
                        // When several programs are not accepted, the files are deleted too, yet
                        // the call still returns true if the plug-in returned 0.
                        if (nPos == 0 || !bMorePrg) // Nessun file esistente verrà emesso comunque lLittle = 0. Se non accettata multipla elimina tutti.
                        {
                            // Elimina il supporto files creati.
                            ResetPrgImported(true);
                        }
                        else if (nPos < m_PrgImported.Length)
                            Array.Resize<string>(ref m_PrgImported, nPos);
                    }
                }
            }
            if (lLittle != 0)
                return false;

            return true;
        }

        /// <summary>
        /// Without bRemoveFiles only the list is dropped; with it, each listed file that still
        /// exists is deleted first. An empty array is set to null and nothing is deleted.
        /// </summary>
        internal void ResetPrgImported(bool bRemoveFiles = false)
        {
            if (m_PrgImported == null)
                return;
            if (m_PrgImported.Length == 0)
            {
                m_PrgImported = null;
                return;
            }
            if (bRemoveFiles)
            {
                foreach (string stEach in m_PrgImported)
                {
                    if (!string.IsNullOrEmpty(stEach) && File.Exists(stEach))
                        CadUtily.EliminaFile(stEach);
                }
            }
            m_PrgImported = null;
        }
        /// <summary>
        /// Returns "" for a missing list or an index out of range, otherwise the stored path.
        /// </summary>
        internal string IsPrgImported(int nIdx)
        {
            if (m_PrgImported == null || m_PrgImported.Length == 0)
                return "";
            if (nIdx < 0 || m_PrgImported.Length <= nIdx)
                return "";
            return m_PrgImported[nIdx];
        }



        // Settaggi comuni.
        public struct SET_IMPORT
        {
            /// <summary>
            /// A struct: LoadAllIni and the import methods change the slot through
            /// mArrImport[index], so the array element is modified; a copy taken into a local would
            /// change only the copy.
            /// </summary>
            public bool bEnable; // Menù di importazione.
            public string stMenu;
            public int nIdMenu; // Id messaggio in messagios XML.

            public string stCommand;
            public string stArgs;
            public bool bSettings;

            public string stFileDescr;
            public int nIdFileDescr; // Messaggio Descrizione file programma.
            public string stFileTypes;
            public bool bEnableExe;
            public bool bImportSub;
            public bool bExternalSetting;

            public bool bPreview;
            public bool bAskArgs;
            public bool bCustom; // Selettore opzioni.

            /// <summary>
            /// Set by LoadAllIni for a valid entry; CreateCom and DestroyCom change it only when
            /// bWrCommand is true.
            /// </summary>
            public bool bIsCommand;
            /// <summary>
            /// Plug-in instance; null until CreateCom succeeds and again after DestroyCom.
            /// </summary>
            public CadInvokeCOM _comObject;

            public void Initialize()
            {
                this.bEnable = false;
                this.stMenu = string.Empty;
                this.nIdMenu = 0;

                this.stCommand = String.Empty;
                this.stArgs = String.Empty;
                this.bSettings = false;

                this.nIdFileDescr = 0;
                this.stFileDescr = String.Empty;
                this.stFileTypes = String.Empty;
                this.bEnableExe = false;
                this.bImportSub = false;
                this.bExternalSetting = false;

                this.bPreview = false;
                this.bAskArgs = false;
                this.bCustom = false;

                this.bIsCommand = false;
                this._comObject = null;
            }

            /// <summary>
            /// Unlike SET_PLUGIN it does not reset the struct first, so fields keep their values
            /// when their keys are absent. A null string throws on Split; an empty one changes
            /// nothing.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                if (strRead == "")
                    return;

                bool bDsb1 = false; // Enable
                bool bDsb2 = false; // EnableExe
                bool bDsb3 = false; // ExternalSetting

                // At most 20 items; the 20th keeps any further '|' in its value.
                string[] pArrSet = strRead.Split(new char[] { '|' }, 20);
                foreach (string stInd in pArrSet)
                {
                    string inEach = stInd.Trim();
                    if (inEach == string.Empty)
                        continue;
                    // Only items that start with '#' are read; the key keeps the '#' and is
                    // lower-cased before the comparisons.
                    if (inEach.IndexOf('#') != 0)
                        continue;
                    int indpsx = inEach.IndexOf('=');
                    if (indpsx <= 0)
                        continue;
                    string stpIn = inEach.Substring(0, indpsx);
                    if (stpIn == string.Empty)
                        continue;
                    // Values are trimmed, and an empty value skips the item.
                    string szValueRead = inEach.Substring(++indpsx).Trim();
                    if (szValueRead == string.Empty)
                        continue;

                    stpIn = stpIn.ToLowerInvariant ();
                    if (stpIn == ClassCCm.SP)
                    {
                        this.stMenu = szValueRead;
                        continue;
                    }
                    if (stpIn == ClassCCma.SP)
                    {
                        // The key is marked as seen before parsing, so a value that is not a
                        // number keeps bEnable false after Initialize and LoadAllIni rejects the
                        // entry.
                        bDsb1 = true;
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bEnable = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCD.SP)
                    {
                        this.stCommand = szValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDA.SP)
                    {
                        this.stArgs = szValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDB.SP)
                    {
                        this.stFileDescr = szValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDJ.SP)
                    {
                        this.stFileTypes = szValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDK.SP)
                    {
                        bDsb2 = true;
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bEnableExe = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDL.SP)
                    {
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bImportSub = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDLE.SP)
                    {
                        bDsb3 = true;
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bExternalSetting = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDp.SP)
                    {
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bPreview = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDq.SP)
                    {
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bAskArgs = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDr.SP)
                    {
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bCustom = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDs.SP)
                    {
                        if (int.TryParse(szValueRead, out indpsx))
                            this.bSettings = indpsx > 0;
                        continue;
                    }
                }
                // Enable, executable and external-setting flags whose keys never appeared default
                // to true.
                if (!bDsb1)
                    this.bEnable = true;
                if (!bDsb2)
                    this.bEnableExe = true;
                if (!bDsb3)
                    this.bExternalSetting = true;
            }


            // Crea l'istanza alla dll.
            public bool CreateCom(string typeName, bool bWrCommand)
            {
                if (this._comObject != null)
                    this._comObject.DestroyCOM();
                this._comObject = null;
                if (bWrCommand)
                    this.bIsCommand = false;

                if (string.IsNullOrEmpty(this.stCommand))
                    return false;
                // An empty command returns false with _comObject left null; on success nameParent
                // is set to ClassCTOO.SP.
                this._comObject = new CadInvokeCOM(this.stCommand, typeName);
                if (this._comObject != null && this._comObject.Instance != null)
                {
                    this._comObject.nameParent = ClassCTOO.SP;
                    if (bWrCommand)
                        this.bIsCommand = true;
                    return true;
                }
                return false;
            }


            // Libera l'istanza alla dll.
            public void DestroyCom(bool bWrCommand)
            {
                if (this._comObject != null)
                    this._comObject.DestroyCOM();
                this._comObject = null;
                if (bWrCommand)
                    this.bIsCommand = false;
            }
        }



        // Settaggi comuni.
        public struct SET_PLUGIN
        {
            /// <summary>
            /// Settings for a sample-generation plug-in, parsed from the same "#key=value|..."
            /// format as SET_IMPORT.
            /// </summary>
            public bool bEnable; // Menù di importazione.
            public string stMenu;
            public int nIdMenu; // Id messaggio in messagios XML.

            public string stCommand;
            public string stArgs;


            public bool bCustomA;   // Modello
            public bool bCustomB;   // NidificazioneLoop
            public bool bCustomC;   // WithLabel
            public byte iCustomA;   // Run tecno.
            public byte iCustomB;   // Con gestione par per rotella mouse.
            public string stCustomA;   // Stringa.

            public bool bIsCommand;
            public CadInvokeCOM _comObject;

            public void Initialize()
            {
                this.bEnable = false;

                this.stMenu = string.Empty;
                this.nIdMenu = 0;

                this.stCommand = String.Empty;
                this.stArgs = String.Empty;

                this.bCustomA = false;
                this.bCustomB = false;
                this.bCustomC = false;
                this.iCustomA = 0;
                this.iCustomB = 0;
                this.stCustomA = String.Empty;

                this.bIsCommand = false;
                this._comObject = null;
            }

            public void ReadSettings(string strRead, bool bInitialize = true)
            {
                // Resets the struct by default, so keys missing from the string return to their
                // Initialize values.
                if (bInitialize)
                    this.Initialize();

                if (string.IsNullOrEmpty(strRead))
                    return;

                bool bDsb1 = false; // Enable

                string[] pArrSet = strRead.Split(new char[] { '|' }, 20);
                foreach (string stInd in pArrSet)
                {
                    string inEach = stInd.Trim();
                    if (inEach == string.Empty)
                        continue;
                    if (inEach.IndexOf('#') != 0) 
                        continue;
                    int indpsx = inEach.IndexOf('=');
                    if (indpsx <= 0)
                        continue;
                    string stpIn = inEach.Substring(0, indpsx);
                    if (stpIn == string.Empty)
                        continue;
                    string stValueRead = inEach.Substring(++indpsx).Trim();
                    if (stValueRead == string.Empty)
                        continue;

                    stpIn = stpIn.ToLowerInvariant ();
                    if (stpIn == ClassCCm.SP)
                    {
                        this.stMenu = stValueRead;
                        continue;
                    }
                    if (stpIn == ClassCCma.SP)
                    {
                        bDsb1 = true;
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bEnable = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCD.SP)
                    {
                        this.stCommand = stValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDA.SP)
                    {
                        this.stArgs = stValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDJ.SP)
                    {
                        this.stCustomA = stValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDp.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        // Only positive values are stored, cast to byte; in the default unchecked
                        // context 300 becomes 44.
                        if(indpsx > 0)
                            this.iCustomA = (byte)indpsx;
                        continue;
                    }
                    if (stpIn == ClassCsD.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        if(indpsx > 0)
                            this.iCustomB = (byte)indpsx;
                        continue;
                    }
                    if (stpIn == ClassCDr.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bCustomA = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDs.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bCustomB = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDq.SP)
                    {
                        if (int.TryParse(stValueRead, out indpsx))
                            this.bCustomC = indpsx > 0;
                        continue;
                    }
                }
                // Enabled by default when the enable key is absent.
                if (!bDsb1)
                    this.bEnable = true;
            }


            // Crea l'istanza alla dll.
            public bool CreateCom(string typeName, bool bWrCommand)
            {
                // Same behaviour as SET_IMPORT.CreateCom.
                if (this._comObject != null)
                    this._comObject.DestroyCOM();
                this._comObject = null;
                if (bWrCommand)
                    this.bIsCommand = false;
                

                if(string.IsNullOrEmpty (this.stCommand))
                    return false;
                this._comObject = new CadInvokeCOM(this.stCommand, typeName);
                if (this._comObject != null && this._comObject.Instance != null)
                {
                    this._comObject.nameParent = ClassCTOO.SP;
                    if (bWrCommand)
                        this.bIsCommand = true;
                    return true;
                }
                return false;
            }


            // Libera l'istanza alla dll.
            public void DestroyCom(bool bWrCommand)
            {
                if (this._comObject != null)
                    this._comObject.DestroyCOM();
                this._comObject = null;
                if (bWrCommand)
                    this.bIsCommand = false;
            }
        }
        
        
        // Settaggi comuni.
        public struct SET_LABEL
        {
            /// <summary>
            /// Label settings, read by LoadAllIni after Initialize, since ReadSettings does not
            /// reset fields.
            /// </summary>
            public bool bEnable;

            public string stCommand;
            public string stLabelImage;
            public bool bFontSizeToFit;
            public int nDPI;
            
            public bool bRotateLabelOnExec;
            public bool bRotate;
            public bool bCreateMinimal; 

            public string namePrinter; 
            public bool bIsCommand;
            public bool bCanOptimize;
            public bool bIsPrinter;

            /// <summary>
            /// True only when minimal creation is on and bCanOptimize is true; both start true
            /// after Initialize, and ReadSettings can change only bCreateMinimal.
            /// </summary>
            public bool LabelOptimize
            {
                get
                {
                    return (this.bCreateMinimal && this.bCanOptimize);
                }
            }

            public void Initialize()
            {
                this.bEnable = false;
                this.stCommand = "";
                this.stLabelImage = "";
                this.bFontSizeToFit = false;
                // Defaults used when the keys are absent: 300 DPI, minimal creation on.
                this.nDPI = 300;
                this.bRotateLabelOnExec = false;
                this.bRotate = false;
                this.bCreateMinimal = true;
                this.namePrinter = "";
                this.bIsCommand = false;
                this.bCanOptimize = true;
                this.bIsPrinter = false;
            }

            /// <summary>
            /// A null or empty string leaves the fields unchanged.
            /// </summary>
            public void ReadSettings(string strRead)
            {
                if (string.IsNullOrEmpty(strRead))
                    return;
                
                string[] pArrSet = strRead.Split(new char[] { '|' }, 20);
                foreach (string stInd in pArrSet)
                {
                    string inEach = stInd.Trim();
                    if (inEach == string.Empty)
                        continue;
                    if (inEach.IndexOf('#') != 0) 
                        continue;
                    int indpsx = inEach.IndexOf('=');
                    if (indpsx <= 0)
                        continue;
                    string stpIn = inEach.Substring(0, indpsx);
                    if (stpIn == string.Empty)
                        continue;
                    string stValueRead = inEach.Substring(++indpsx).Trim();
                    if (stValueRead == string.Empty)
                        continue;

                    stpIn = stpIn.ToLowerInvariant ();
                    if (stpIn == ClassCCma.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bEnable = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCD.SP)
                    {
                        this.stCommand = stValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDB.SP)
                    {
                        this.stLabelImage = stValueRead;
                        continue;
                    }
                    if (stpIn == ClassCDr.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bFontSizeToFit = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDL.SP)
                    {
                        // Negative or non-numeric DPI values are ignored; 0 is accepted.
                        if (!(int.TryParse(stValueRead, out indpsx)) || indpsx < 0)
                            continue;
                        this.nDPI = indpsx;
                        continue;
                    }
                    if (stpIn == ClassLBLTESTPOS.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bRotateLabelOnExec = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDs.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bRotate = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDp.SP)
                    {
                        if (!(int.TryParse(stValueRead, out indpsx)))
                            continue;
                        this.bCreateMinimal = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCDJ.SP)
                    {
                        this.namePrinter = stValueRead;
                        continue;
                    }
                }
            }
        }


        // Struttura cambi formula da ottimizzare.
        public struct TECNO_CODE
        {
            /// <summary>
            /// One formula setting: an enable flag, a code, parameters and properties, read from at
            /// most ten '|' items.
            /// </summary>
            public bool bEnable;
            public Int16 nCode;
            public string stParams;
            public string stProps;

            public void Initialize()
            {
                this.bEnable = false;
                this.nCode = 0;
                this.stParams = string.Empty;
                this.stProps = string.Empty;
            }

            public void ReadSettings(string strRead)
            {
                if (strRead == string.Empty)
                    return;
                
                // Like the other parsers it needs a '#' key and a non-empty value; unknown keys
                // are ignored.
                string[] pArrSet = strRead.Split(new char[] { '|' }, 10);
                foreach (string stInd in pArrSet)
                {
                    string inEach = stInd.Trim();
                    if (inEach == string.Empty)
                        continue;
                    if (inEach.IndexOf('#') != 0) 
                        continue;
                    int indpsx = inEach.IndexOf('=');
                    if (indpsx <= 0)
                        continue;
                    string stpIn = inEach.Substring(0, indpsx);
                    if (stpIn == string.Empty)
                        continue;
                    string szValueRead = inEach.Substring(++indpsx).Trim();
                    if (szValueRead == string.Empty)
                        continue;

                    stpIn = stpIn.ToLowerInvariant ();
                    if (stpIn == ClassCCma.SP)
                    {
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        this.bEnable = indpsx > 0;
                        continue;
                    }
                    if (stpIn == ClassCD.SP)
                    {
                        if (!(int.TryParse(szValueRead, out indpsx)))
                            continue;
                        // Cast to Int16 without a range check; in the default unchecked context
                        // 40000 becomes -25536.
                        this.nCode = (Int16) indpsx;
                        continue;
                    }
                    if (stpIn == ClassCDp.SP)
                    {
                        this.stParams = szValueRead;
                        continue;
                    }
                    if (stpIn == ClassCR.SP)
                    {
                        this.stProps = szValueRead;
                        continue;
                    }
                }
            }


            // Estrae la proprietà del ferro.
            public string GetProperty(bool bTwoForm)
            {
                if (String.IsNullOrEmpty(stProps))
                    return string.Empty;
                if (!bTwoForm)
                    return this.stProps.Replace(ClassCs.SP, String.Empty);
                string strProp = this.stProps.Replace(ClassCs.SP, String.Empty);
                // Example: properties "a b" give ClassCs.SP + "a" + ClassCRi.SP + ClassCs.SP + "b"
                // + ClassCRi.SP.
                string[] stParts = strProp.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                strProp = string.Empty;
                foreach (string stPart in stParts)
                    strProp += (ClassCs.SP + stPart + ClassCRi.SP);
                return strProp;
            }
        }
    }
}
