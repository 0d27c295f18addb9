/*
 * Holds the bench layout parameters (machine, rail, pod, colour, option and auxiliary records) in
 * one StructRailPlan and saves them as a fixed-layout binary file that starts with a header record
 * holding an identifier and a release number. LoadFile reads that file, or builds defaults and
 * writes them when the file is missing. It then derives the work-area Y size, each rail's X
 * encumbrance and the rails' movement limits from the rail records and from the field offsets of
 * machine parameter set 0. Each Set method replaces one record group, flags the data as modified
 * and reruns the derivations that depend on it; WriteFile saves the data and clears the flag. The
 * SaveBench and LoadBench overloads separately write and read per-rail and per-pod positions as
 * XML Bench elements.
 */
#pragma warning disable 0162
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using RalneVo.Tecno.v2;

namespace RalneVo.BrinoRen.v2
{
  public partial class CPlainData
  {
 
    /// <summary>
    /// Limits used in this class: MAX_NAME_LENGHT and MAX_NAMEBMP_LENGHT match the 10 and 80 bytes
    /// that Initialize allocates for a pod's name and image name, MAX_RAIL matches the 16 rail
    /// records and MAX_POD_IMAGE the 20 pod records.
    /// </summary>
    public enum EPlainClassConstant
    {
      MAX_NAME_LENGHT = 10,
      MAX_NAMEBMP_LENGHT = 80,
      MAX_RAIL = 16,
      MAX_POD = 16,
      MAX_POD_IMAGE = 20,
      MIN_RAIL = 2
    }

    /// <summary>
    /// Values of ConfigurazioneDefault, which is stored as a short in RecParametricaMacchina and
    /// returned by GetMachineDefaultConfiguration.
    /// </summary>
    public enum EPlainConfig
    {
      VUOTO = 0,
      CLIENTE,
      BUILDER
    }

    /// <summary>
    /// Values of RecParametricaMacchina.TipoPiano; LoadFile recomputes derived data only for 0 and
    /// 1.
    /// </summary>
    public enum EPlainType
    {
      STANDARD = 0,
      TUBELESS = 1,
      JETLINE1Y2 = 2,
      JETLINE2Y2 = 3
    }

    public enum EPodMode
    {
      MANUALE = 0,
      AUTOMATICO = 1,
      AUTOMATICOBUILDER = 2

    }

    /// <summary>
    /// Each member's value equals its angle in degrees.
    /// </summary>
    public enum EPodRotation
    {
      ROT_0 = 0,
      ROT_90 = 90,
      ROT_180 = 180,
      ROT_270 = 270

    }
    public enum ERailIng
    {
      TRIANGOLARE = 0,
      RETTANGOLARE = 1
    }

    public enum ERailBorder
    {
      SINGOLO = 0,
      DOPPIO = 1
    }

    /// <summary>
    /// Members start at 1, not 0.
    /// </summary>
    public enum EField
    {
      AREAS = 1,
      AREAA,
      AREAT,
      AREAR
    }

    /// <summary>
    /// CalcolaLimitiTraverseDaBattute picks AREAUNICA when both field start offsets coincide and
    /// both end offsets coincide, and AREADOPPIA otherwise.
    /// </summary>
    public enum EFieldType
    {
      AREAUNICA = 1,
      AREADOPPIA
    }

    public enum ERefPosition
    {
      CENTRALE = 1,
      SINISTRA,
      DESTRA,
      NESSUNA
    }

    public enum ERotationType
    {
      ROTATION_STEP90 = -1,
      ROTATION_NONE = 0,
      ROTATION_FREE = 1
    }
    #region STRUTTURE
    /// <summary>
    /// Header record, written at record position 1 of the binary file before the rail plan;
    /// LoadFile rejects the file unless fileID and releaseID match the identifier and
    /// VERSIONERAILPLAN.
    /// </summary>
    struct stHeader
    {
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
      [Microsoft.VisualBasic.VBFixedString(4)]
      public string fileID;
      public int releaseID;
     
      /// <summary>
      /// VBFixedArray(19) sets an upper bound of 19, so the array has 20 elements, which is why
      /// Initialize allocates 20; the array must exist with that length before FilePut or FileGet
      /// uses the header.
      /// </summary>
      [Microsoft.VisualBasic.VBFixedArray(19)]
      public double[] Scorta;
      public void Initialize()
      {
       
        Scorta = new double[20];
      }

    }

    /// <summary>
    /// Field order, types and fixed array lengths define the binary layout of the parameter file.
    /// Any change here makes files written earlier read back misaligned, and LoadFile detects
    /// layout changes only through VERSIONERAILPLAN.
    /// </summary>
    public struct RecParametricaMacchina
    {

      //DATI GENERALI    
      public  short TipoPiano;
      public short ConfigurazioneDefault;//' 0=vuoto; 1=cliente; 2=builder  piano standard o TUBELESS
      public short PodsPositioning;    //Attacco Ventose (0=Manuale,1=Automatico)
      public short NumeroTraverseSA;//' Numero di traverse in area S e A
      public short NumeroMaxVentose;//' Numero massimo di ventose per traversa in area S e A
      /// <summary>
      /// When true, CalcolaIngombroXTraverse also adds the next rail's negative encumbrance to the
      /// last S/A rail.
      /// </summary>
      public bool  AbilTraverseCentraliMobili;    //' True=Traverse centrali mobili
      public bool  AbilDisplay;
      /// <summary>
      /// When set, the lower limit of area 1 comes from OffsetS rather than from the first rail's
      /// negative encumbrance; in CalcolaLimitiTraverseDaBattute the A, T and R flags play the same
      /// role for their ends.
      /// </summary>
      public bool  RiferimentoSSuTraversa;//         'S S [vedi oggetto CRegister]
      public bool  RiferimentoASuTraversa;//         'S A [vedi oggetto CRegister]
      public bool  RiferimentoTSuTraversa;//         'S T [vedi oggetto CRegister]
      public bool  RiferimentoRSuTraversa;//         'S R [vedi oggetto CRegister]
      public double OffsetS;
      public double OffsetA;
      public double OffsetT;
      public double OffsetR;
      /// <summary>
      /// All four limits are recomputed by CalcolaLimitiTraverseDaBattute on load and after
      /// SetMachineData or SetRailData, so any value a caller passes in through SetMachineData is
      /// overwritten.
      /// </summary>
      public double LimiteInfArea1;// ' Limite inferiore di movimento traverse in area unica o area S
      public double LimiteSupArea1;// ' Limite superiore di movimento traverse in area unica o area S
      public double LimiteInfArea2;// ' Limite inferiore di movimento traverse in area T
      public double LimiteSupArea2;// ' Limite superiore di movimento traverse in area T
      //DATI TUBELESS
      public short NumeroTraverseTR;//' Numero di traverse in area T e R
      /// <summary>
      /// Upper bound 15 gives 16 entries, allocated by Initialize; LoadDefault sets each to 0 and
      /// the matching LimiteMaxVentosa entry to 9999.
      /// </summary>
      [Microsoft.VisualBasic.VBFixedArray(15)]
      public double[] LimiteMinVentosa;//' Limite minimo escursione ventosa per traversa
      [Microsoft.VisualBasic.VBFixedArray(15)]
      public double[] LimiteMaxVentosa;//' Limite massimo escursione ventosa per traversa
      //DATI JETLINE
      public bool AreaPantografoSA;//' True: pantografo sopra le traverse in area S e A
      public bool AreaPantografoTR;//' True: pantografo sopra le traverse in area T e R
      public short NumeroMaxVentoseSx;
      public short NumeroMaxVentoseDx;
      //DATI TUBELESS
      public double AltezzaSecondoFilo0;
      //DATI GENERALI per riferimenti 2
      public bool RiferimentoS2SuTraversa;//       'S2 [vedi oggetto CRegister]
      public bool RiferimentoA2SuTraversa;//       'S2 [vedi oggetto CRegister]
      public bool RiferimentoT2SuTraversa;//       'S2 [vedi oggetto CRegister]
      public bool RiferimentoR2SuTraversa;//       'S2 [vedi oggetto CRegister]
      public double OffsetS2;
      public double OffsetA2;
      public double OffsetT2;
      public double OffsetR2;
      public double IngombroYarea;
      public short NewYPodReference;
      /// <summary>
      /// Bounds 2 and 10 give 3 and 11 elements, matching Initialize.
      /// </summary>
      [Microsoft.VisualBasic.VBFixedArray(2)]
      public Int16[] ScortaShort;
      [Microsoft.VisualBasic.VBFixedArray(10)]
      public double[] Scorta;

      /// <summary>
      /// Must run before the record is written, read or filled by LoadDefault, because these arrays
      /// are null in a new struct.
      /// </summary>
      public void Initialize()
      {
        LimiteMinVentosa = new double[16];
        LimiteMaxVentosa = new double[16];
        ScortaShort = new Int16[3];
        Scorta = new double[11];
      } //Initialize

    }

    /// <summary>
    /// One record per rail, kept in the 16-element Traverse array at index rail number minus one.
    /// Rails 1..NumeroTraverseSA belong to the S/A area and the next NumeroTraverseTR rails to the
    /// T/R area.
    /// </summary>
    public struct RecParametricaTraverse
    {
      public double DimXTraversa;//				' Dimensione X (longitudinale) dell'area di taglio
      public double DimYTraversa;//				' Dimensione Y effettiva della traversa
      public double IngombroXneg;//				' Ingombro della traversa nella direzione negativa X [quota]
      public double IngombroXpos;//				' Ingombro della traversa nella direzione positiva X [quota]
      public double LimiteXnegTraversa;//				' Limite negativo superiore della traversa dovuto all'attrezzatura
      public double LimiteXposTraversa;//				' Limite positivo inferiore della traversa dovuto all'attrezzatura
      public double LimiteYnegVentosa;//				' Limite negativo di traslazione della ventosa intorno al fulcro di rotazione (utile per cambio ventosa)
      public double LimiteYposVentosa;//				' Limite positivo di traslazione della ventosa intorno al fulcro di rotazione (utile per cambio ventosa)
      public short PosizioneOriginiAnteriori;//			' True = origini visualizzate davanti alle ventose, False = origini visualizzate dietro le ventose
      public double YPrimoAttaccoVuoto;//				' Posizione del primo attacco vuoto in traversa
      public double PassoAttacchiVuoto;//				' Distanza tra attacchi vuoto
      public double DiametroAttacchiVuoto;//				' Diametro esterno attacco vuoto
      public double PassoPrimoAttaccoAreaAnteriore;//			' Passo del primo attacco vuoto in traversa
      /// <summary>
      /// AggiungiTraverse sets this to 1 for S/A rails and 4 for T/R rails; LoadDefault splits at
      /// half the rail count.
      /// </summary>
      public short AreaParcheggio;//				' Specifica in che area di parcheggio si trova la traversa. Utile solo per tavoli con mobilità delle traverse centrale.
      [Microsoft.VisualBasic.VBFixedArray(19)]
      public double[] Scorta;
      /// <summary>
      /// Rail elements in StructRailPlan.Traverse start with this array null, since
      /// StructRailPlan.Initialize allocates only the outer array; LoadDefault calls this for each
      /// rail before clearing the spare values.
      /// </summary>
      public void Initialize()
      {
        Scorta = new double[20];
      } //Initialize
    }

    /// <summary>
    /// One record per pod type, 20 of them in StructRailPlan.Ventose, addressed by zero-based index
    /// in GetPodName and GetBmpName.
    /// </summary>
    public struct RecParametricaVentose
    {
      /// <summary>
      /// The name is stored as raw bytes; GetPodName turns each byte into one character without
      /// trimming.
      /// </summary>
      [Microsoft.VisualBasic.VBFixedArray(9)]
      public byte[] abNome;
      [Microsoft.VisualBasic.VBFixedArray(79)]
      public byte[] abBmp;
      public double DimxVentosa;
      public double DimyVentosa;
      public short VentoseDisponibili;
      public double xBaseVentosa;
      public double yBaseVentosa;
      public double yOffset;
      public short AbilRotazione;
      public double xOffset;
      public double yOffsetVisualizzazione;
      public double yOffsetCentroBaseFulcroRotazione;
      public double yOffsetCentroVentosaFulcroRotazione;
      public short Bloccaggio;
      public double DiametroStelo;
      public double DiametroPiattello;
      public int ColoreStelo;
      public short ScortaI;
      [Microsoft.VisualBasic.VBFixedArray(12)]
      public double[] Scorta;

      public void Initialize()
      {
        // 10 and 80 bytes, the lengths named by MAX_NAME_LENGHT and MAX_NAMEBMP_LENGHT.
        abNome = new byte[10];
        abBmp = new byte[80];
        // Thirteen doubles for VBFixedArray(12), like the other records' bound plus one.
        Scorta = new double[13];
      } //Initialize
    }

    /// <summary>
    /// Colours are OLE colour integers, as produced by ColorTranslator.ToOle in LoadDefault.
    /// </summary>
    public struct RecColori
    {
      public int ColoreSfondo;
      public int ColoreAree;
      public int ColoreTraverse;
      public int ColoreVentoseUp;
      public int ColoreVentoseDown;
      public int ColoreOrigini;
      public int ColoreBasiVentose;
      public int ColoreBordiPannello;
      public int ColoreFori;
      public int ColoreSetupFresa;
      public int ColoreFresate;
      public int ColoreLamate;
      public int ColoreInserimenti;
      public int ColoreRaggioFresature;
      public int ColoreInternoVentose;
      public int ColoreInternoBasiVentose;
      public int ColoreAttacchiVuoto;
      public int ColoreSpina;
      public int ColoreReggiripiano;
      [Microsoft.VisualBasic.VBFixedArray(17)]
      public int[] Scorta;

      public void Initialize()
      {
        Scorta = new int[18];
      }
    }

    /// <summary>
    /// Drawing options; SetOptionsData replaces the whole record at once.
    /// </summary>
    public struct RecOpzioni
    {
      public bool DisegnaBordoPannello;
      public bool DisegnaVentose;
      public bool DisegnaTraverse;
      public bool DisegnaOrigini;
      public bool ApplicaRaggioFresatura;
      public short OperazioniVisibili;
      public short BordoTraverse;
      public short FormaIngombriTraverse;
      public double DiametroOrigini;
      public bool ColoraInternoVentose;
      public bool DisegnaAttacchiVuoto;
      public bool TandemDisegnaFori;
      public bool TandemDisegnaFresate;
      public bool TandemDisegnaLamate;
      public bool TandemDisegnaInserimenti;
      public Int32 ShowWorkbenchWindow;
      public Int32 FieldType;               // Graphic Field Position Left(0) Right(1)
      public bool DrawPanelTexture;
      public bool DrawThroughOnDragDrop;  // Tecno Options DrawOnDropOnBench
      public bool DisableNetConnection;   // Disable NetCim Connection
      public bool notUsed;
      /// <summary>
      /// LoadDefault fills these 18 spare doubles with the OLE value of white, as it does for the
      /// colour spares.
      /// </summary>
      [Microsoft.VisualBasic.VBFixedArray(17)]
      public double[] Scorta;
      public void Initialize()
      {
        Scorta = new double[18];
      }

    }

    public struct RecAusiliari
    {
      [Microsoft.VisualBasic.VBFixedArray(19)]
      public double[] Ausiliario;
      public void Initialize()
      {
        Ausiliario = new double[20];
      }
    }


    /// <summary>
    /// The whole persisted plan, written after the header as one record: machine data, 16 rail
    /// records, 20 pod records, and the colour, option and auxiliary records.
    /// </summary>
    public struct StructRailPlan
    {
      public RecParametricaMacchina Macchina;
      [Microsoft.VisualBasic.VBFixedArray(15)]
      public RecParametricaTraverse[] Traverse;
      [Microsoft.VisualBasic.VBFixedArray(19)]
      public RecParametricaVentose[] Ventose;
      public RecColori Colori;
      public RecOpzioni Opzioni;
      public RecAusiliari Ausiliari;

      /// <summary>
      /// Allocates the nested records' arrays and the rail and pod arrays; the arrays inside each
      /// rail element stay null until LoadDefault initialises them.
      /// </summary>
      public void Initialize()
      {
        Macchina.Initialize();
        
        Traverse = new RecParametricaTraverse[16];
        Ventose = new RecParametricaVentose[20];
        Colori.Initialize();
        Opzioni.Initialize();
        Ausiliari.Initialize();
      }
    }
    #endregion
    #region VARIABILI
    bool                mbFileLoad; 
    /// <summary>
    /// Set by every Set method and cleared at the start of LoadFile and after a successful
    /// WriteFile; IsModified reports it.
    /// </summary>
    bool                mbFileModified;
    /// <summary>
    /// Full path of the binary parameter file, built once by Class_Initialize_Renamed.
    /// </summary>
    string              mszFilePlain;
    const string        PARAMETERFILE        = "PLAIN32.PAR";
    public const string DEFAULTBUILDER       = "\\BuilderBench.xml";
    public const string DEFAULTCUSTOMER      = "\\CustomerBench.xml";
    const  string       OLDDEFAULTBUILDER    = "\\BuilderBenchOld.xml";
    const string        OLDDEFAULTCUSTOMER   = "\\CustomerBenchOld.xml";
    /// <summary>
    /// Written into the 4-character fixed header field, so only the first four characters reach the
    /// file; LoadFile compares the string read back against those four.
    /// </summary>
    const string        IDENTIFICATORETPA    = "!PRINEFEN";
    /// <summary>
    /// Expected releaseID: LoadFile refuses files with any other value and WriteFile stamps this
    /// one.
    /// </summary>
    const short         VERSIONERAILPLAN     = 3;
    const short         MDEFAULTRAIL         = 6;		// Numero tot traverse
    const short         MDEFAULTMAXPODS      = 4;		// Numero max ventose
    const short         MDEFAULTORIGINDIMENSION = 40;		// Diametro origine
    const short         MDEFAULTRAILWIDTH       = 160;		// Dim X area tagliata della traversa
    const short         MDEFAULTRAILLENGTH      = 1500;		// Dim Y effettiva della traversa
    /// <summary>
    /// Sum of NumeroTraverseSA and NumeroTraverseTR. It bounds every rail loop and selects the last
    /// rail, so it must be refreshed whenever the machine record changes.
    /// </summary>
    short               mNumTotaleTrav;
    short               mMaxNumVent;
    /// <summary>
    /// Set by CalcolaLimitiTraverseDaBattute from the field offsets.
    /// </summary>
    EFieldType          mFieldType;
    /// <summary>
    /// Largest DimYTraversa among the active rails, computed by CalcolaYareaLavoro.
    /// </summary>
    double              mMaxYfield;
    stHeader            mRecHeader;
    StructRailPlan      mRailPlan;
    /// <summary>
    /// Machine parameter set 0, refreshed by LoadFile; the offsets in its Fields[0] drive the area
    /// limits and the choice between a single and a double area.
    /// </summary>
    ParMachineStruct    mParMachine;
    TecParameter        mGenesisTecno;
    /// <summary>
    /// Receives each rail's X encumbrance and width from CalcolaIngombroXTraverse; AggiungiTraverse
    /// resets its xTraversa values.
    /// </summary>
    BenchPosition       mPositionIni;
    #endregion
    #region PUBLIC

    /// <summary>
    /// Builds the parameter file path from the plain directory. The Replace collapses the doubled
    /// separator that appears when the directory already ends with a backslash, e.g. "D\" plus
    /// "\PLAIN32.PAR" becomes "D\PLAIN32.PAR".
    /// </summary>
    private void Class_Initialize_Renamed()
    {
      this.mbFileLoad = false;
      this.mszFilePlain = (RalneVo.ClassLibraries.PrinefenIni.GetDirPlain() + "\\PLAIN32.PAR").Replace("\\\\", "\\");
    }

    /// <summary>
    /// The header and plan arrays are allocated here, before LoadFile can run, because reading,
    /// writing and LoadDefault all index into them.
    /// </summary>
    public CPlainData()
    {
      this.mGenesisTecno = new RalneVo.Tecno.v2.TecParameter();
      this.Class_Initialize_Renamed();
      this.mPositionIni = new BenchPosition();
      this.mRecHeader.Initialize();
      this.mRailPlan.Initialize();
    } //Class_Initialize

    /// <summary>
    /// Carica il file Plain
    /// </summary>
    /// <returns>true se la lettura va a buon fine</returns>
    public bool LoadFile()
    {
      bool bResult = false;

      try
      {
        bResult = false;

        mbFileModified = false;
        // Machine parameters are reloaded first because both the default-building path and the
        // derivations below read mParMachine.
        mGenesisTecno.Load();
        mParMachine = mGenesisTecno.GetParMachine(0);
        // A missing file is not an error: defaults are built, the derived values computed and the
        // result written, and the method returns true whatever WriteFile returns.
        if (!System.IO.File.Exists(this.mszFilePlain))
        {
          LoadDefault();
          CalcolaYareaLavoro();
          CalcolaIngombroXTraverse();
          CalcolaLimitiTraverseDaBattute();
          WriteFile();
          bResult = true;
          return bResult;
        }

        Cursor.Current = Cursors.WaitCursor;
        // FreeFile returns an unused file number, which identifies the open file in every later
        // FileSystem call until FileClose.
        short hFile = Convert.ToInt16(Microsoft.VisualBasic.FileSystem.FreeFile());
        Microsoft.VisualBasic.FileSystem.FileOpen( (int)hFile, mszFilePlain, Microsoft.VisualBasic.OpenMode.Binary, Microsoft.VisualBasic.OpenAccess.Read, Microsoft.VisualBasic.OpenShare.Default, -1);
        // FileGet takes a ref ValueType, so the header is boxed, read into and unboxed back into
        // the field; record 1 places it at the start of the file.
        System.ValueType recHeaderDummy = this.mRecHeader;
        Microsoft.VisualBasic.FileSystem.FileGet((int)hFile, ref recHeaderDummy, 1);
        this.mRecHeader = (stHeader)recHeaderDummy;
        
        // A wrong identifier or a release other than VERSIONERAILPLAN closes the file, shows a
        // message and leaves the result false, with mRailPlan unchanged.
        if (mRecHeader.fileID != IDENTIFICATORETPA.Substring(0, 4) | mRecHeader.releaseID != VERSIONERAILPLAN)
        {
          Microsoft.VisualBasic.FileSystem.FileClose(hFile);
          Microsoft.VisualBasic.Interaction.MsgBox("Invalid Plain32.par !", Microsoft.VisualBasic.MsgBoxStyle.Critical, null);
        }
        else
        {
          System.ValueType stRailPlanDummy = this.mRailPlan;
          // Position -1 continues from the current file position, directly after the header.
          Microsoft.VisualBasic.FileSystem.FileGet((int)hFile, ref stRailPlanDummy, -1);
          this.mRailPlan = (StructRailPlan)stRailPlanDummy;
          Microsoft.VisualBasic.FileSystem.FileClose(hFile);

          // The rail total comes from the loaded machine record, e.g. 3 S/A plus 3 T/R rails gives
          // 6.
          mNumTotaleTrav = Convert.ToInt16(this.mRailPlan.Macchina.NumeroTraverseSA + this.mRailPlan.Macchina.NumeroTraverseTR);
          // mMaxNumVent and the derived values are recomputed only for plan types 0 and 1
          // (STANDARD and TUBELESS in EPlainType); for other types they keep their earlier values.
          if (this.mRailPlan.Macchina.TipoPiano == 0 | this.mRailPlan.Macchina.TipoPiano == 1)
          {
            this.mMaxNumVent = Convert.ToInt16(this.mRailPlan.Macchina.NumeroMaxVentose);
            CalcolaYareaLavoro();
            CalcolaIngombroXTraverse();
            CalcolaLimitiTraverseDaBattute();
          }

          Cursor.Current = Cursors.Default;
          bResult = true;
        }
      }
      catch (Exception e)
      {
        // Any exception shows a message box and the method returns false.
        MessageBox.Show(Microsoft.VisualBasic.Information.Err().Description);
      }

      return bResult;
    }

    /// <summary>
    /// Scrive il file Plain32.par
    /// </summary>
    public bool WriteFile()
    {

      short hFile;
      bool bResult = false;

      try
      {
        bResult = false;
        // The directory is created if needed and any existing file is deleted, so the file is
        // written from scratch rather than overwritten in place.
        if (!System.IO.Directory.Exists(RalneVo.ClassLibraries.PrinefenIni.GetDirPlain()))
        {
          System.IO.Directory.CreateDirectory(RalneVo.ClassLibraries.PrinefenIni.GetDirPlain());
        }
        
        if (System.IO.File.Exists(mszFilePlain))
        {
          Microsoft.VisualBasic.FileSystem.Kill(mszFilePlain);
        }

        Cursor.Current = Cursors.WaitCursor;
        hFile = Convert.ToInt16(Microsoft.VisualBasic.FileSystem.FreeFile());

        // The header is stamped before writing so that the saved file passes LoadFile's identifier
        // and release check.
        mRecHeader.fileID = IDENTIFICATORETPA;
        mRecHeader.releaseID = VERSIONERAILPLAN;

        Microsoft.VisualBasic.FileSystem.FileOpen((int)hFile, this.mszFilePlain, Microsoft.VisualBasic.OpenMode.Binary, Microsoft.VisualBasic.OpenAccess.Default, Microsoft.VisualBasic.OpenShare.Default, -1);
        // The header goes to record 1 and the plan follows at the current position (-1), the same
        // layout LoadFile reads back.
        Microsoft.VisualBasic.FileSystem.FilePut((int)hFile, mRecHeader, 1);    // scrittura intestazione
        Microsoft.VisualBasic.FileSystem.FilePut((int)hFile, mRailPlan, -1);    // scrittura righe
        Microsoft.VisualBasic.FileSystem.FileClose(hFile);

        Cursor.Current = Cursors.Default;
        bResult = true;
        // The modified flag clears only once the file has been closed without error; on failure a
        // message is shown and false is returned.
        mbFileModified = false;
      }
      catch (Exception e)
      {
        MessageBox.Show(Microsoft.VisualBasic.Information.Err().Description);
      }

      return bResult;
    }

    /// <summary>
    /// Fills the plan with a default layout of 6 rails (3 S/A and 3 T/R) with up to 4 pods each,
    /// plus default colours and drawing options. It relies on mParMachine being loaded and on the
    /// arrays allocated by the constructor.
    /// </summary>
    private void LoadDefault()
    {
      short i, j;
      Cursor.Current = Cursors.WaitCursor;

      mRecHeader.fileID = IDENTIFICATORETPA;
      mRecHeader.releaseID = VERSIONERAILPLAN;

      // LBound and UBound cover the whole header spare array, indices 0 to 19, and each entry is
      // set to 1.
      j = Convert.ToInt16(Microsoft.VisualBasic.Information.UBound(mRecHeader.Scorta, 1));
      for (i = Convert.ToInt16(Microsoft.VisualBasic.Information.LBound(mRecHeader.Scorta, 1)); i <= j; i++)
      {
        mRecHeader.Scorta[i] = 1;
      }

      mRailPlan.Macchina.NumeroTraverseSA = 3;   // Da Genesis dati di default
      mRailPlan.Macchina.NumeroTraverseTR = 3;
      mNumTotaleTrav = Convert.ToInt16(mRailPlan.Macchina.NumeroTraverseSA + mRailPlan.Macchina.NumeroTraverseTR);
      mMaxNumVent = MDEFAULTMAXPODS;
      mRailPlan.Macchina.NumeroMaxVentose = MDEFAULTMAXPODS;
      mRailPlan.Macchina.AbilDisplay = true;

      for (i = 0; i <= 15; i++)
      {
        mRailPlan.Macchina.LimiteMinVentosa[i] = 0;
        mRailPlan.Macchina.LimiteMaxVentosa[i] = 9999;
      }

      // These four limits are provisional; LoadFile runs CalcolaLimitiTraverseDaBattute after
      // LoadDefault, which replaces them.
      mRailPlan.Macchina.LimiteInfArea1 = this.mParMachine.Fields[0].NField.OffSetX;// Temporaneo
      mRailPlan.Macchina.LimiteSupArea1 = this.mParMachine.Fields[0].AField.OffSetX - this.mRailPlan.Traverse[this.mRailPlan.Macchina.NumeroTraverseSA - 1].IngombroXpos - this.mRailPlan.Traverse[this.mRailPlan.Macchina.NumeroTraverseSA - 1].DimXTraversa;// Temporaneo
      mRailPlan.Macchina.LimiteInfArea2 = this.mParMachine.Fields[0].TField.OffSetX;// Temporaneo
      mRailPlan.Macchina.LimiteSupArea2 = this.mParMachine.Fields[0].MField.OffSetX - this.mRailPlan.Traverse[mNumTotaleTrav - 1].IngombroXpos - this.mRailPlan.Traverse[mNumTotaleTrav - 1].DimXTraversa;// Temporaneo

      // i runs from 1 to mNumTotaleTrav and the array index is i-1; j holds the upper bound.
      for (j = mNumTotaleTrav,i=1; i <= j; i++)
      {
        mRailPlan.Traverse[i-1].DimXTraversa = MDEFAULTRAILWIDTH;
        mRailPlan.Traverse[i-1].DimYTraversa = MDEFAULTRAILLENGTH;
        mRailPlan.Traverse[i-1].IngombroXneg = MDEFAULTORIGINDIMENSION;
        mRailPlan.Traverse[i-1].IngombroXpos = MDEFAULTORIGINDIMENSION;
        mRailPlan.Traverse[i-1].PosizioneOriginiAnteriori = 1;
        // Comparing against half the count as a double splits the rails: with 6 rails, rails 1-3
        // get parking area 1 and rails 4-6 area 4; with 5 rails the half is 2.5, so only rails 1-2
        // get area 1.
        if (i <= mNumTotaleTrav / 2d)
        {
          mRailPlan.Traverse[i-1].AreaParcheggio = 1;
        }
        else
        {
          mRailPlan.Traverse[i-1].AreaParcheggio = 4;
        }

        // Rail elements created by StructRailPlan.Initialize have no spare array yet, so one is
        // allocated before it is cleared.
        if (mRailPlan.Traverse[i-1].Scorta == null)
        {
          mRailPlan.Traverse[i-1].Initialize();
        }
        for (short ii=(short)Microsoft.VisualBasic.Information.LBound(mRailPlan.Traverse[i-1].Scorta, 1),  jj=(short)Microsoft.VisualBasic.Information.UBound(mRailPlan.Traverse[i-1].Scorta, 1); ii <= jj; ii++)
        {
          mRailPlan.Traverse[i-1].Scorta[ii] = 0;
        }
      }

      // Colours are stored as OLE integers so that they fit the int fields of the binary record.
      mRailPlan.Colori.ColoreSfondo = ColorTranslator.ToOle(Color.Black); //' 1  /* Sfondo del tavolo */
      mRailPlan.Colori.ColoreAree = ColorTranslator.ToOle(Color.Cyan); // ' 2  /* Aree colorate */
      mRailPlan.Colori.ColoreOrigini = ColorTranslator.ToOle(Color.Yellow); ;// '16  /* Origini (9.x.x) */
      mRailPlan.Colori.ColoreTraverse = ColorTranslator.ToOle(Color.Lime); // ' 3  /* Traverse */
      mRailPlan.Colori.ColoreVentoseUp = ColorTranslator.ToOle(Color.Red); // ' 4  /* Ventose in posizione alta */
      mRailPlan.Colori.ColoreVentoseDown = ColorTranslator.ToOle(Color.Yellow); // ' 5  /* Ventose in posizione bassa */
      mRailPlan.Colori.ColoreFori = ColorTranslator.ToOle(Color.White); // ' 6  /* Fori eseguiti su traverse */
      mRailPlan.Colori.ColoreSetupFresa = ColorTranslator.ToOle(Color.White); // ' 7  /* Setup fresa */
      mRailPlan.Colori.ColoreFresate = ColorTranslator.ToOle(Color.White); // ' 8  /* Fresate */
      mRailPlan.Colori.ColoreLamate = ColorTranslator.ToOle(Color.Yellow); // ' 9  /* Lamate */
      mRailPlan.Colori.ColoreBordiPannello = ColorTranslator.ToOle(Color.Magenta); // '10  /* Bordo del pannello */
      mRailPlan.Colori.ColoreBasiVentose = ColorTranslator.ToOle(Color.Cyan); // '11  /* Basi delle ventose */
      mRailPlan.Colori.ColoreInserimenti = ColorTranslator.ToOle(Color.Blue); // '12  /* Inserimenti */
      mRailPlan.Colori.ColoreRaggioFresature = ColorTranslator.ToOle(Color.White); // '13  /* Raggio inseguimento fresa */
      mRailPlan.Colori.ColoreAttacchiVuoto = ColorTranslator.ToOle(Color.White); // '14  /* Attacchi vuoto sulle traverse */
      mRailPlan.Colori.ColoreSpina = ColorTranslator.ToOle(Color.Brown); // '15  /* Spina */
      mRailPlan.Colori.ColoreReggiripiano = ColorTranslator.ToOle(Color.Red); // '17  /* Reggiripiano (9.x.x) */

      for (short ii=(short)Microsoft.VisualBasic.Information.LBound(mRailPlan.Colori.Scorta, 1),  jj=(short)Microsoft.VisualBasic.Information.UBound(mRailPlan.Colori.Scorta, 1); ii <= jj; ii++)
      {
        mRailPlan.Colori.Scorta[ii] = ColorTranslator.ToOle(Color.White);
      }

      mRailPlan.Opzioni.DisegnaOrigini = true;
      mRailPlan.Opzioni.DisegnaTraverse = true;
      mRailPlan.Opzioni.DisegnaVentose = true;
      mRailPlan.Opzioni.DisegnaBordoPannello = true;
      mRailPlan.Opzioni.DiametroOrigini = MDEFAULTORIGINDIMENSION;
      // The option spares are doubles, so the white OLE integer is stored here as a double.
      for (short ii=(short)Microsoft.VisualBasic.Information.LBound(mRailPlan.Opzioni.Scorta, 1),  jj=(short)Microsoft.VisualBasic.Information.UBound(mRailPlan.Opzioni.Scorta, 1); ii <= jj;ii++ )
      {
        mRailPlan.Opzioni.Scorta[ii] = ColorTranslator.ToOle(Color.White);
      }

      Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Derives the lower and upper X movement limits of area 1 (S/A rails) and area 2 (T/R rails)
    /// from the N, A, T and M field offsets of parameter set 0. A lower limit is the area's start
    /// offset plus either the first rail's negative encumbrance or, when the matching reference is
    /// on the rail, the reference offset. An upper limit is the area's end offset minus the last
    /// rail's positive encumbrance (or its reference offset) and minus that rail's width.
    /// </summary>
    private void CalcolaLimitiTraverseDaBattute()
    {
      short i;
      double xAS, xAT, xMA, xMT;

      xAS = this.mParMachine.Fields[0].NField.OffSetX;
      xAT = this.mParMachine.Fields[0].AField.OffSetX;
      xMA = this.mParMachine.Fields[0].TField.OffSetX;
      xMT = this.mParMachine.Fields[0].MField.OffSetX;
      // Equal start offsets and equal end offsets mean the two areas coincide, giving a single
      // area.
      if (xAS == xMA & xAT == xMT)
      {
        mFieldType = EFieldType.AREAUNICA;
      }
      else
      {
        mFieldType = EFieldType.AREADOPPIA;
      }
      i = 1;
      // With no S/A rails the first rail belongs to the T/R area, so its T reference flag and
      // OffsetT set area 1's lower limit instead.
      if (this.mRailPlan.Macchina.NumeroTraverseSA > 0)
      {
        if (!this.mRailPlan.Macchina.RiferimentoSSuTraversa)
        {
          mRailPlan.Macchina.LimiteInfArea1 = xAS + this.mRailPlan.Traverse[i-1].IngombroXneg;// Temporaneo
        }
        else
        {
          mRailPlan.Macchina.LimiteInfArea1 = xAS + this.mRailPlan.Macchina.OffsetS;// Temporaneo
        }
      }
      else if (!this.mRailPlan.Macchina.RiferimentoTSuTraversa)
      {
        mRailPlan.Macchina.LimiteInfArea1 = xAS + this.mRailPlan.Traverse[i-1].IngombroXneg;// Temporaneo
      }
      else
      {
        mRailPlan.Macchina.LimiteInfArea1 = xAS + this.mRailPlan.Macchina.OffsetT;// Temporaneo
      }
      if (this.mRailPlan.Macchina.NumeroTraverseSA > 0)
      {
        i = this.mRailPlan.Macchina.NumeroTraverseSA;
        if (!this.mRailPlan.Macchina.RiferimentoASuTraversa)
        {
          // Example: xAT 3000 with a last S/A rail of IngombroXpos 40 and DimXTraversa 160 gives
          // LimiteSupArea1 = 3000 - 40 - 160 = 2800.
          mRailPlan.Macchina.LimiteSupArea1 = xAT - this.mRailPlan.Traverse[i-1].IngombroXpos - this.mRailPlan.Traverse[i-1].DimXTraversa;
        }
        else
        {
          mRailPlan.Macchina.LimiteSupArea1 = xAT - this.mRailPlan.Macchina.OffsetA - this.mRailPlan.Traverse[i-1].DimXTraversa;
        }
      }
      else
      {
        // Without S/A rails, area 1's upper limit is the A offset itself.
        mRailPlan.Macchina.LimiteSupArea1 = xAT;// Temporaneo
      }
      if (this.mRailPlan.Macchina.NumeroTraverseTR > 0)
      {
        // The first T/R rail follows the S/A rails, e.g. rail 4 (index 3) when there are 3 S/A
        // rails.
        i = (short)(this.mRailPlan.Macchina.NumeroTraverseSA + 1);
        if (!this.mRailPlan.Macchina.RiferimentoTSuTraversa)
        {
          mRailPlan.Macchina.LimiteInfArea2 = xMA + this.mRailPlan.Traverse[i-1].IngombroXneg;// Temporaneo
        }
        else
        {
          mRailPlan.Macchina.LimiteInfArea2 = xMA + this.mRailPlan.Macchina.OffsetT;// Temporaneo
        }
      }
      else
      {
        mRailPlan.Macchina.LimiteInfArea2 = xMA;// Temporaneo
      }
      // The last rail overall sets area 2's upper limit.
      i = mNumTotaleTrav;
      if (this.mRailPlan.Macchina.NumeroTraverseTR > 0)
      {
        if (!this.mRailPlan.Macchina.RiferimentoRSuTraversa)
        {
          mRailPlan.Macchina.LimiteSupArea2 = xMT - this.mRailPlan.Traverse[i-1].IngombroXpos - this.mRailPlan.Traverse[i-1].DimXTraversa;
        }
        else
        {
          mRailPlan.Macchina.LimiteSupArea2 = xMT - this.mRailPlan.Macchina.OffsetR - this.mRailPlan.Traverse[i-1].DimXTraversa;
        }
      }
      else
      {
        mRailPlan.Macchina.LimiteSupArea2 = xMT;// Temporaneo
        // With no T/R rails, the last S/A rail is used instead, together with the A reference flag
        // and OffsetA; with no rails at all the limit stays at xMT.
        if (i > 0)
        {
          if (!this.mRailPlan.Macchina.RiferimentoASuTraversa)
          {
            mRailPlan.Macchina.LimiteSupArea2 = xMT - this.mRailPlan.Traverse[i-1].IngombroXpos - this.mRailPlan.Traverse[i-1].DimXTraversa;
          }
          else
          {
            mRailPlan.Macchina.LimiteSupArea2 = xMT - this.mRailPlan.Macchina.OffsetA - this.mRailPlan.Traverse[i-1].DimXTraversa;
          }
        }
      }

    }

    /// <summary>
    /// Sets mMaxYfield to the largest DimYTraversa among the active rails, e.g. 1500 with the
    /// defaults.
    /// </summary>
    private void CalcolaYareaLavoro()
    {
      short i;
      this.mMaxYfield = 0;
      for (i = 1; i <= this.mNumTotaleTrav; i++)
      {
        if (this.mMaxYfield < this.mRailPlan.Traverse[i-1].DimYTraversa)
        {
          this.mMaxYfield = this.mRailPlan.Traverse[i-1].DimYTraversa;
        }
      }
      // The machine's IngombroYarea stands in only when no rail has a Y size and both pantograph
      // flags are set.
      if (this.mMaxYfield == 0 & this.mRailPlan.Macchina.AreaPantografoSA & this.mRailPlan.Macchina.AreaPantografoTR)
      {
        this.mMaxYfield = this.mRailPlan.Macchina.IngombroYarea;
      }

    }

    /// <summary>
    /// Computes each rail's X encumbrance in mPositionIni as its width plus its own positive
    /// encumbrance plus the next rail's negative encumbrance. The last rail has no next rail and
    /// adds nothing; the last S/A rail adds the next rail's value only when central rails are
    /// mobile. With the defaults a middle rail gives 160 + 40 + 40 = 240 and the last rail 160 + 40
    /// = 200.
    /// </summary>
    private void CalcolaIngombroXTraverse()
    {
      for (short i = 1; i <= this.mNumTotaleTrav; i++)
      {
        if (i == this.mRailPlan.Macchina.NumeroTraverseSA)
        {
          if (!this.mRailPlan.Macchina.AbilTraverseCentraliMobili)
          {
            this.mPositionIni.Rails[i-1].ingombroX = this.mRailPlan.Traverse[i-1].DimXTraversa + this.mRailPlan.Traverse[i-1].IngombroXpos;
          }
          else
          {
            this.mPositionIni.Rails[i-1].ingombroX = this.mRailPlan.Traverse[i-1].DimXTraversa + this.mRailPlan.Traverse[i-1].IngombroXpos + this.mRailPlan.Traverse[i].IngombroXneg;
          }
        }
        else if (i == this.mNumTotaleTrav)
        {
          this.mPositionIni.Rails[i-1].ingombroX = this.mRailPlan.Traverse[i-1].DimXTraversa + this.mRailPlan.Traverse[i-1].IngombroXpos;
        }
        else
        {
          this.mPositionIni.Rails[i-1].ingombroX = this.mRailPlan.Traverse[i-1].DimXTraversa + this.mRailPlan.Traverse[i-1].IngombroXpos + this.mRailPlan.Traverse[i].IngombroXneg;
        }
        // larghezza keeps the bare width, without any encumbrance.
        this.mPositionIni.Rails[i-1].larghezza = this.mRailPlan.Traverse[i-1].DimXTraversa;
      }

    }

    public short GetRailNumber()
    {
      short GetRailNumberRet = mNumTotaleTrav;
      return GetRailNumberRet;
    }

    public short GetMaxPod()
    {
      short GetMaxPodRet = mMaxNumVent;
      return GetMaxPodRet;
    }

    public EFieldType GetFieldType()
    {
      EFieldType GetFieldTypeRet = mFieldType;
      return GetFieldTypeRet;
    }

    public double GetMaxYfield()
    {
      double GetMaxYfieldRet = mMaxYfield;
      return GetMaxYfieldRet;
    }

    /// <summary>
    /// StructRailPlan is a struct, so the caller gets a copy of its fields. The arrays inside it
    /// are shared references, though, so writing to their elements changes this object's data
    /// without setting the modified flag.
    /// </summary>
    public StructRailPlan GetPlainData()
    {
      return mRailPlan;
    }

    /// <summary>
    /// Replaces the options record whole; nothing is recomputed here.
    /// </summary>
    public void SetOptionsData(ref RecOpzioni recOptions)
    {
      mbFileModified = true;
      mRailPlan.Opzioni = recOptions;
    }

    public void SetColorsData(ref RecColori recColors)
    {
      mbFileModified = true;
      mRailPlan.Colori = recColors;
    }

    /// <summary>
    /// The previous rail count is kept so that AggiungiTraverse can fill newly added rails from the
    /// last existing one. The limits are recomputed last because they depend on both the new counts
    /// and those rail records.
    /// </summary>
    public void SetMachineData(ref RecParametricaMacchina recMac)
    {
      short dummy;

      dummy = this.mNumTotaleTrav;
      mbFileModified = true;
      mRailPlan.Macchina = recMac;
      mNumTotaleTrav = Convert.ToInt16(this.mRailPlan.Macchina.NumeroTraverseSA + this.mRailPlan.Macchina.NumeroTraverseTR);
      mMaxNumVent = Convert.ToInt16(this.mRailPlan.Macchina.NumeroMaxVentose);
      AggiungiTraverse(ref dummy);
      CancellaConfigurazioniDefault();
      CalcolaLimitiTraverseDaBattute();
    }

    /// <summary>
    /// Copies exactly 16 rail records, so arRail needs at least 16 elements; rail encumbrances and
    /// area limits are then recomputed from the new dimensions.
    /// </summary>
    public void SetRailData(ref RecParametricaTraverse[] arRail)
    {
      short i;
      mbFileModified = true;
      for (i = 1; i <= 16; i++) // Numero fisso di dimensioni record)
      {
        this.mRailPlan.Traverse[i-1] = arRail[i-1];
      }
      CancellaConfigurazioniDefault();
      CalcolaIngombroXTraverse();
      CalcolaLimitiTraverseDaBattute();
    }

    /// <summary>
    /// Copies exactly 20 pod records, so arPod needs at least 20 elements.
    /// </summary>
    public void SetPodData(ref RecParametricaVentose[] arPod)
    {
      short i;
      mbFileModified = true;
      for (i = 1; i <= 20; i++) // Numero fisso di dimensioni record)
      {
        this.mRailPlan.Ventose[i-1] = arPod[i-1];
      }
      CancellaConfigurazioniDefault();
    }

    public bool IsModified()
    {
      bool IsModifiedRet = mbFileModified;
      return IsModifiedRet;
    }

    /// <summary>
    /// nPod is a zero-based index into the 20 pod records. The name bytes are copied one per
    /// character into an array one longer than MAX_NAME_LENGHT, and the returned string keeps the
    /// array's full length of 11 characters, untrimmed; the Space value is replaced before it is
    /// used.
    /// </summary>
    public string GetPodName(ref short nPod)
    {
      char[] szArray;
      string szStr = Microsoft.VisualBasic.Strings.Space((int)EPlainClassConstant.MAX_NAME_LENGHT);
      szArray = new char[(int)EPlainClassConstant.MAX_NAME_LENGHT + 1];
      this.mRailPlan.Ventose[nPod].abNome.CopyTo(szArray, 0);
      szStr = new string(szArray);
      return szStr;
    }

    /// <summary>
    /// Works like GetPodName but on the 80-byte image name, so the result spans 81 characters.
    /// </summary>
    public string GetBmpName(ref short nPod)
    {
      char[] szArray;
      string szStr = Microsoft.VisualBasic.Strings.Space((int)EPlainClassConstant.MAX_NAMEBMP_LENGHT);
      szArray = new char[(int)EPlainClassConstant.MAX_NAMEBMP_LENGHT + 1];
      this.mRailPlan.Ventose[nPod].abBmp.CopyTo(szArray, 0);
      szStr = new string(szArray);
      return szStr;
    }

    /// <summary>
    /// Tuning di calcolo del numero tubo
    /// </summary>
    public short CalcolaTubo(ref short nCup)
    {
      // Cups above 8 map to 37 - nCup, so 9 gives 16 - 9 + 21 = 28 and 16 gives 21; cups up to 8
      // map to 10 + nCup, so 1 gives 11 and 8 gives 18.
      short CalcolaTuboRet = Microsoft.VisualBasic.CompilerServices.Conversions.ToShort(Microsoft.VisualBasic.Interaction.IIf((double)nCup > 8, 16 - nCup + 21, 10 + nCup));
      return CalcolaTuboRet;
    }

    /// <summary>
    /// When the rail count grows, each new rail copies the geometry, vacuum attachment and parking
    /// settings of the last previously existing rail; going from 4 to 6 rails copies rail 4 into
    /// rails 5 and 6. From 0 rails, rail 1 becomes the template and copying starts at rail 2; the
    /// adjusted count is written back through the ref parameter.
    /// </summary>
    private void AggiungiTraverse(ref short nNumPrevTrav)
    {
      short i;
      short j;
      if (nNumPrevTrav < this.mNumTotaleTrav)
      {
        if (nNumPrevTrav == 0)
        {
          nNumPrevTrav = 1;
        }
        for (i = (short)(nNumPrevTrav + 1),j=(short)this.mNumTotaleTrav; i <= j; i++)
        {
          this.mRailPlan.Traverse[i-1].DimXTraversa = this.mRailPlan.Traverse[nNumPrevTrav-1].DimXTraversa;
          this.mRailPlan.Traverse[i-1].DimYTraversa = this.mRailPlan.Traverse[nNumPrevTrav-1].DimYTraversa;
          this.mRailPlan.Traverse[i-1].IngombroXneg = this.mRailPlan.Traverse[nNumPrevTrav-1].IngombroXneg;
          this.mRailPlan.Traverse[i-1].IngombroXpos = this.mRailPlan.Traverse[nNumPrevTrav-1].IngombroXpos;
          this.mRailPlan.Traverse[i-1].AreaParcheggio = this.mRailPlan.Traverse[nNumPrevTrav-1].AreaParcheggio;
          this.mRailPlan.Traverse[i-1].PosizioneOriginiAnteriori = this.mRailPlan.Traverse[nNumPrevTrav-1].PosizioneOriginiAnteriori;
          this.mRailPlan.Traverse[i-1].YPrimoAttaccoVuoto = this.mRailPlan.Traverse[nNumPrevTrav-1].YPrimoAttaccoVuoto;
          this.mRailPlan.Traverse[i-1].PassoAttacchiVuoto = this.mRailPlan.Traverse[nNumPrevTrav-1].PassoAttacchiVuoto;
          this.mRailPlan.Traverse[i-1].DiametroAttacchiVuoto = this.mRailPlan.Traverse[nNumPrevTrav-1].DiametroAttacchiVuoto;
          this.mRailPlan.Traverse[i-1].PassoPrimoAttaccoAreaAnteriore = this.mRailPlan.Traverse[nNumPrevTrav-1].PassoPrimoAttaccoAreaAnteriore;
        }
      }
      // Every active rail then has its bench position reset to 0 and its parking area set by area,
      // 1 for S/A and 4 for T/R, overriding the copied value.
      for (i = 1,j=(short)this.mNumTotaleTrav; i <= j; i++)
      {
        this.mPositionIni.Rails[i-1].xTraversa = 0;
        if (i > this.mRailPlan.Macchina.NumeroTraverseSA)
        {
          this.mRailPlan.Traverse[i-1].AreaParcheggio = 4;
        }
        else
        {
          this.mRailPlan.Traverse[i-1].AreaParcheggio = 1;
        }
      }

    }

    /// <summary>
    /// Writes one Bench element into a new indented XML document. Any error is rethrown as an
    /// Exception that carries the file name and the original message, and the writer is flushed and
    /// closed in every case, so the method either returns true or throws.
    /// </summary>
    public bool SaveBench(string fileName, BenchPosition venData, int Row, int Position)
    {
      bool bResult;
      XmlWriterSettings settings = new XmlWriterSettings();

      settings.Indent = true;
      settings.NewLineOnAttributes = false;
      XmlWriter writer = null;
      try
      {
        writer = XmlWriter.Create(fileName, settings);
        writer.WriteStartDocument();
        SaveBench(writer, venData, Row, Position);
        writer.WriteEndDocument();
        bResult = true;
      }
      catch (Exception e)
      {
        throw new Exception("Error in Write List " + fileName + " error=" + e.Message);
      }
      finally
      {
        if (writer != null)
        {
          writer.Flush();
          writer.Close();
        }
      }
      return bResult;
    }
    /// <summary>
    /// Writes a Bench element that only names a linked file instead of listing rails.
    /// </summary>
    public bool SaveBench(XmlWriter writer, string FileName, int Row, int Position)
    {

      writer.WriteStartElement("Bench");
      writer.WriteAttributeString("Row", Row.ToString());
      // A Position of 0 or less leaves the attribute out; LoadBench does not read this attribute.
      if (Position > 0)
        writer.WriteAttributeString("Position", Position.ToString());

      writer.WriteAttributeString("LinkedFile", FileName);
      writer.WriteEndElement();
      return true;
    }
    
    /// <summary>
    /// Salva in formato XML le posizioni delle ventose dell'elemento 
    /// </summary>
    public bool SaveBench(XmlWriter writer, BenchPosition podsPosition, int Row, int Position)
    {
     
      writer.WriteStartElement("Bench");
      writer.WriteAttributeString("Row", Row.ToString());
      if (Position > 0)
        writer.WriteAttributeString("Position", Position.ToString());
      
      // Only rails whose encumbrance exceeds 0.1 are written, so rails with zero encumbrance are
      // left out. Indices are written 1-based and LoadBench subtracts 1 again.
      for (int kk = 0; kk <= 15; kk++)
      {
        if (podsPosition.Rails[kk].ingombroX > 0.1)
        {
          writer.WriteStartElement("Rail");
          writer.WriteAttributeString("Index", (kk + 1).ToString());
          writer.WriteAttributeString("Encumbrance", ClassLibraries.Conversion.DoubleToString(podsPosition.Rails[kk].ingombroX));
          writer.WriteAttributeString("Width", ClassLibraries.Conversion.DoubleToString(podsPosition.Rails[kk].larghezza));
          writer.WriteAttributeString("Position", ClassLibraries.Conversion.DoubleToString(podsPosition.Rails[kk].xTraversa));
          writer.WriteAttributeString("Pods", podsPosition.Rails[kk].numVentose.ToString());
          // Writes numVentose Pod children, each carrying its Y position as element text rather
          // than as an attribute.
          for (int jj = 0; jj <= podsPosition.Rails[kk].numVentose - 1; jj++)
          {
            writer.WriteStartElement("Pod");
            writer.WriteAttributeString("Index", (jj + 1).ToString());
            writer.WriteAttributeString("Type", podsPosition.Rails[kk].Pods[jj].TipoVentosa.ToString());
            writer.WriteAttributeString("Approach", podsPosition.Rails[kk].Pods[jj].Parcheggio.ToString());
            writer.WriteAttributeString("Degrees", ClassLibraries.Conversion.DoubleToString(podsPosition.Rails[kk].Pods[jj].Rotazione));
            writer.WriteString(ClassLibraries.Conversion.DoubleToString(podsPosition.Rails[kk].Pods[jj].QuotaYVentosa));
            writer.WriteEndElement();
          }
          writer.WriteEndElement();
        }
      }
      writer.WriteEndElement();
      return true;

    }

    /// <summary>
    /// Reads every Bench element in the file into the same podsPosition, so with several Bench
    /// elements the later ones overwrite matching rails; each row value is discarded. Any
    /// exception, including a parse error, yields false, possibly after part of podsPosition has
    /// been filled.
    /// </summary>
    public bool LoadBench(string fileName, ref BenchPosition podsPosition)
    {

      int dummy = 0;
     
      XmlReader reader = null;
      XmlReaderSettings settings = new XmlReaderSettings();
      settings.IgnoreWhitespace = true;
      reader = null;
      try
      {
        reader = XmlReader.Create(fileName, settings);
        while (reader.Read())
        {
          // The Bench match is case-sensitive because Compare is called with ignoreCase false.
          if (reader.NodeType == XmlNodeType.Element && string.Compare(reader.Name, "Bench", false) == 0)
            LoadBench(reader, ref podsPosition, ref dummy);
        }
        return true;
      }
      catch (Exception e)
      {
        bool bResult = false;
        return bResult;
      }
      finally
      {
        if (reader != null)
        {
          reader.Close();
        }
      }
    }
    /// <summary>
    /// Expects the reader on a Bench start element, and a missing or non-numeric Row makes
    /// int.Parse throw. Rails absent from the XML keep whatever podsPosition already held.
    /// </summary>
    public bool LoadBench(XmlReader reader, ref BenchPosition podsPosition, ref int row )
    {

      row = int.Parse(reader.GetAttribute("Row"));
      // Read both advances and is tested, so the first node that is not a Rail element, usually
      // the Bench end tag, ends the loop; a rail with Pods 0 is an empty element, so the next Read
      // moves straight to the following Rail.
      while (reader.Read() && reader.NodeType == XmlNodeType.Element && string.Compare(reader.Name, "Rail", false) == 0)
      {
        int kk = int.Parse(reader.GetAttribute("Index"));
        podsPosition.Rails[kk - 1].ingombroX = ClassLibraries.Conversion.StringToDouble(reader.GetAttribute("Encumbrance"));
        podsPosition.Rails[kk - 1].larghezza = ClassLibraries.Conversion.StringToDouble(reader.GetAttribute("Width"));
        podsPosition.Rails[kk - 1].xTraversa = ClassLibraries.Conversion.StringToDouble(reader.GetAttribute("Position"));
        podsPosition.Rails[kk - 1].numVentose = short.Parse(reader.GetAttribute("Pods"));
        if (podsPosition.Rails[kk - 1].numVentose > 0)
        {
          while (reader.Read() && reader.NodeType == XmlNodeType.Element && string.Compare(reader.Name, "Pod", false) == 0)
          {
            int ii = int.Parse(reader.GetAttribute("Index"));
            podsPosition.Rails[kk - 1].Pods[ii - 1].TipoVentosa = short.Parse(reader.GetAttribute("Type"));
            podsPosition.Rails[kk - 1].Pods[ii - 1].Parcheggio = short.Parse(reader.GetAttribute("Approach"));
            podsPosition.Rails[kk - 1].Pods[ii - 1].Rotazione = ClassLibraries.Conversion.StringToDouble(reader.GetAttribute("Degrees"));
            // ReadString takes the Pod's text, the Y position, and leaves the reader on the Pod
            // end tag, so the next Read reaches the following Pod or the Rail end tag.
            podsPosition.Rails[kk - 1].Pods[ii - 1].QuotaYVentosa = ClassLibraries.Conversion.StringToDouble(reader.ReadString());

          }
        }

      }
      return true;
    }
    public short GetMachineDefaultConfiguration()
    {
      // Returns the stored short unchanged; its values match EPlainConfig.
      return mRailPlan.Macchina.ConfigurazioneDefault;
    }
    #endregion
  }
}
