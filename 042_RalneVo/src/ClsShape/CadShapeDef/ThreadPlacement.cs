using System;
using System.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using RalneVo.ClsShape.CadClipper;
using static RalneVo.CadSquare.CadMulti;

namespace RalneVo.ClsShape.CadShapeDef
{
  partial class ThreadPlacement
  {
    private bool _bModeThreading;                       // se lavora in thereading o meno
    private ProjectData _mainData;                      // dati comuni dei files del lavoro dello nesting

    private bool _isThreadSingle;                       // è un thread che lavora su una distinta parte e non cluster o altro
    private object locker = new object();

    private int _IDgroup = -1, _IDga = -1;              // ID del gruppo/ga che siete in lavorazione
    private int _Ngroup = -1;                           // gruppo della geometria in trattazione
    private ONE_POPULATION _population;                 // individuo da valutare
    private ONE_ADAM path;                              // percorso/cromosoma da valutare

    // gestione dati loop
    int IDXpart;                                        // indice dell'ultima parte accodata
    int IDXpartPoly;                                    // indice dell'ultima parte del'ultimo poligono che in fase di nestung
    int IDplaceSource;                                  // indice che indica se il buco che si sta riempiendo è di un cluster
    bool placedHole;                                    // se è vera il nuovo oggetto è un foro
    bool isBinShape;
    bool isOriginalplaced;
    IntRect boundsAllOriginal;
    double areaIsleOriginal;
    short onep_direction;                               // direzione per le isole orizzontale!=0
    short onep_corner;                                  // angolo usato per le isole
    short _loopExtra;                                   // iterazione extra per le parti da mettere

    bool endOfReq;                                      // indica di fine tentati per la lavorazione
    bool _isOfExtra;                                    // IsExtraPart
    bool _isOfGrid;                                     // IsGridZone
    bool _isOfGridZone;                                 // IsGridZoneComplete
    bool _isLastPart;                                   // isLast del package di GA;
    bool multiRot;                                      // mettere parte con tutte le rotazioni possibili
    /// <summary>
    /// Step, maximum angle count and maximum result count for the multi-rotation search.
    /// </summary>
    int mltStepAngle, mltMaxStep, mltMaxResult;         // passo angolare in caso di senza griglia (47%), numero massimo angoli provvati
    bool mltExitOnFirstMulti;                           // Esci appena trovato uno spazio per la parte sola
    /// <summary>
    /// Fixed at 20 slots, so more than 20 rotations can't be held at once.
    /// </summary>
    int[] anglesMulti = new int[20];                    // rotazioni da affrntare nel caso di point di partenza fissato
    List<ONE_ADAM> placeSingle;                         // lista di individui per il cluster commpleto di un affondamento
    Lock_state cacheLock;                               // semaforo della cache
    int nlockReadWrite;                                 // numero di accesi al dati comuni
    List<ONE_KEY> list_nfpPairs;                        // lista parole chiave per i collegamenti con CACHE
    List<ThreadNfp> lstThreadMulti;                     // molti thread dwdicati agli NFP
    ThreadNfp thrMulti;                                 // thread dwdicato agli NFP
    private int _idxBin;                                // = _items0[0]]
    private int _itemBin = 1;                           // = _items0[1]]
    private int _idxBinPoly;                            // = _items0[2]]
    /// <summary>
    /// Starts negative, so before it is set every BIN passes a non-negative area test.
    /// </summary>
    double area_min = -10.0;                            // limite minimo di grandezza del BIN per considerarlo in agigunta
#if OLDER_COPY // older short StcOnePart; the fuller one in ThreadPlacement.NfpAndPlaceability.cs is built
    private struct StcOnePart
    {
      internal int IDparte;                             // indice della parte da sviluppare
      internal int rotPart;                             // rotarion/mirror della parte
    }
#endif


    StcOnePart[] arrFor_parts;                          // cache per la geometria in lavorazione
    bool usePolyres = true;
    IntRect rct_placed;
    double area_netPlaced;
    double area_placed;
    double areaRes;                                     // area residua al netto della parte
    double areaResPlc;                                  // area occupata sul BIN totale
    double areaScrup;                                   // area occupata sul BIN ed è uno scarto vero
    IntRect rct_req_placed;
    /// <summary>
    /// -1 means no part has been placed yet.
    /// </summary>
    int pathSourcePlaced = -1;                          // indice di ordinamento della parte
    int rotUsedPlaced;                                  // indice rotazione della parte -1
    bool CLpartPlaced;                                  // if multipath è la "MAIN" dei parallel
    Clipper clipperPlaced;
    IntRect boundsBIN;                                  // bounds del battente
    double sumXp, sumYp;                                // per il calcolo del barycenter
    double maxXp, maxYp;                                // per il calcolo del barycenter
    double moltXp = 1.0;                                // per l'ottimizzazione del barycenter
    double moltYp = 1.0;                                // per l'ottimizzazione del barycenter
    internal List<ListaPlacement> allplacements;        // lista di tutti i placement compreso le cluster
    internal double minAreaPlaced = -1.0;               // area minima per contestare il confronto

    bool useSinglePart;                                 // use with one single part                 
    bool useHoles;                                      // use holes find the best filling best
    bool useHolesMulti;                                 // in dubbio!!! perchè il Mering lo fa da solo in automatico
    bool useHolesBefore;                                // se prima a cercare spazi liberi nelle cavità
    bool useCluster;                                    // use the cluster solution
    bool useClusterBefore = true;                       // usa prima i cluster che le singole parti
    bool useExtraFiller;                                // use extra filler after main process
    int locp_direction;                                 // internal thread
    bool usePlus_nesting;                               // tentativo addizionale con le regole di rotazione
    IntPoint matrixClpart;                              // posizione parte corrente
    IntPoint ofsBestClpart;                             // posizione della migliore corrente
    bool orderNfP_point = true;                         // ordine dei punti dell'NFP migliore: false data, true distanza scalare x/y
    bool isPointRecovered;                              // if recovered point !!!!!!!!!!!!!!
    bool isSolutionRecovered;
    ListaPlacement placements;
    ONE_PLACEMENT positionOld;
    ONE_PLACEMENT positionNew;
    ONE_PLACEMENT positionOne;
#if OLDER_COPY // older short StcOneplacement; the fuller one in ThreadPlacement.PlacementStructs.cs is built
    struct StcOneplacement
    {
      internal IntPoint of_clPart;                      // offset
      internal double dLength;                          // lunghezza
      internal double dDist;                            // distanza dal battente
    }
#endif
    /// <summary>
    /// Room for 15 candidate placements.
    /// </summary>
    StcOneplacement[] arrFor_placement = new StcOneplacement[15];
    List<IntRect> boundsRecovered;                      // Bounds ricoperta
    List<List<IntPoint>> finalNfpBest;                  // nfp migliore
    /// <summary>
    /// -1 means no best NFP has been chosen yet.
    /// </summary>
    int indexNfpBest = -1;                              // indice nfp migliore
    int nposInBest;                                     // point of best bin
    int giroMulti;                                      // step rotazione multipla

    Thread sl;
    internal Thread ThreadAnalyse { get { return sl; } private set { sl = value; } }
    internal bool IsActive { get { if ((ThreadAnalyse != null) && ThreadAnalyse.IsAlive) return true; else return false; } }

    TYPE_ERROR_NEST sm;
    internal TYPE_ERROR_NEST LastError { get { return sm; } private set { sm = value; } }

    bool         bOutTime;
    /// <summary>
    /// The trace line is written only on the first false-to-true change; setting true again, or
    /// clearing, stays quiet.
    /// </summary>
    internal bool TimeOut { get { return bOutTime; } set { if (!bOutTime && value) { if (_mainData.IsTrace) Trace.WriteLine(AstoreSingle.threadID + _Ngroup.ToString() + AstoreSingle.ga + _IDga.ToString() + " OutTime of Process!", "Nesting") ; }; bOutTime = value; } }

    bool bStoptime;
    internal bool TimeStop
    {
      get { return bStoptime; }
      // Same rule as TimeOut: only the first stop request is traced.
      set { if (!bStoptime && value) { if (_mainData.IsTrace) Trace.WriteLine(AstoreSingle.threadID + _Ngroup.ToString() + AstoreSingle.ga + _IDga.ToString() + " Stopped!", "Nesting"); }; bStoptime = value; }
    }

    /// <summary>
    /// Counts the dependent threads still running; zero means no one is waiting on them and the
    /// worker can be dropped.
    /// </summary>
    internal int CanKillThread
    {
      get
      {
        int ch = 0;
        // The lock pairs with the one in SetKillThread, so a reader never sees a half-made update
        // from another thread.
        lock (locker)
        {                                               // all thread must be killed 
          ch = _CanKillThread;
        }
        return ch;
      }
    }
    int _CanKillThread = 0;                             // verifica che abbia finito

    void SetKillThread(int step)
    {
      lock (locker)
      {
        // Adding a negative step can't take the counter below zero, so extra releases are
        // absorbed; the result is never negative.
        int ix = _CanKillThread + step;
        _CanKillThread = Math.Max(ix, 0);
      }
    }

    internal ThreadPlacement(ref ProjectData mainData)
    {
    // At construction, create a new thread for the instance.
      _mainData = mainData;
      // The thread is created here even in inline mode, but it is started only when Initialize
      // chose threading.
      ThreadAnalyse = new Thread(new ThreadStart(PlacementWorker));
      if (ThreadAnalyse != null)
      {
        ThreadAnalyse.Name = "Placement";
        // Copies the creator's culture so number formatting inside the worker matches the calling
        // thread.
        ThreadAnalyse.CurrentCulture = Thread.CurrentThread.CurrentCulture;
      }
    }
    /// <summary>
    /// Clears references only; it stops no running thread.
    /// </summary>
    ~ThreadPlacement()
    {
      ThreadAnalyse = null;
      thrMulti = null;
      if (lstThreadMulti != null)
      {
        lstThreadMulti = null;
      }
    }

    internal bool Initialize(bool bModeThreading, int IDgroup, int IDga, bool isSingle)
    {
      // If no thread object exists, the run falls back to inline mode, so StartThread never calls
      // Start on null.
      _bModeThreading = (ThreadAnalyse != null) ? bModeThreading : false;
      _isThreadSingle = isSingle;

      // Validation runs after the mode and single flags are set, so a false return still leaves
      // those two fields changed while the IDs keep their previous values.
      if (IDgroup < 0 || IDga < 0) return false;
      if (_mainData.m_allGroup == null || IDgroup >= _mainData.m_allGroup.Count) return false;
      if (_mainData.m_allGroup[IDgroup].GA == null || IDga >= _mainData.m_allGroup[IDgroup].GA.Count) return false;
      _IDgroup = IDgroup;
      _IDga = IDga;
      // _Ngroup takes the group's own _group number, not the list index, and is what the trace
      // messages print.
      _Ngroup = _mainData.m_allGroup[_IDgroup]._group;
      return true;
    }

    internal bool StartThread()
    {
      // Initialize must have succeeded first, since only a successful call moves both IDs off -1.
      if (_IDgroup < 0 || _IDga < 0) return false;
      try
      {
        // In threading mode this returns as soon as the thread starts; inline, it returns only
        // after PlacementWorker has finished.
        if (_bModeThreading)
        {
          // A Thread can be started only once, so a second StartThread on the same instance throws
          // and comes back false.
          ThreadAnalyse.Start();
        }
        else
        {
          // Inline exceptions from PlacementWorker land in the same catch, so both modes report
          // failures through LastError.
          PlacementWorker();
        }
      }
      catch (Exception fe)
      {
        if (_mainData.IsTrace)
          Trace.WriteLine(AstoreSingle.threadID + _Ngroup.ToString() + AstoreSingle.ga + _IDga.ToString() + " Unable to execute!Exception: " + fe.Message, "Nesting");
        // Abort and interrupt are recorded as a reset; every other exception, including a second
        // Start, is recorded as ERR_MEMORY.
        if ((fe is ThreadAbortException || fe is ThreadInterruptedException))
          LastError = TYPE_ERROR_NEST.ERR_RESET;
        else
          LastError = TYPE_ERROR_NEST.ERR_MEMORY;
        return false;
      }
      return true;
    }
  }
}
