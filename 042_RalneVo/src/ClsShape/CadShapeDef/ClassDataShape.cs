using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.CadSquare;
using static RalneVo.CadSquare.CadMulti;
using RalneVo.CadLibrary;
using RalneVo.ClassCommon;
using System.Xml;
using System.IO;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Threading;

namespace RalneVo.ClsShape.CadShapeDef
{
    ///<summary>Classe per l'archiviazione dei dati di un progetto</summary>
    internal partial class ClassDataShape
    {
        ///<summary>percorso del file sorgente</summary>
        private string pathSource;

        ///<summary>percorso del file risultato</summary>
        private string pathResult;

        ///<summary>modello xml in memoria</summary>
        private XmlDocument docXml;

        private List<ThreadGroup> lstThreadMulti;

        ///<summary>Ultimo Errore da ricerca/load/save File di configurazione</summary>
        internal CadMulti.TYPE_ERROR_NEST m_lastError;

        internal bool bComputeCancel;
        internal bool bComputePause;
        internal bool bOutTime;
        internal bool bStopTime;

#region Private Field
        private ClassStartStop _timeAbs;
        private ClassStartStop _timeLoc;
#endregion

#region Public Field
        //tutti i dati del progetto
        internal ProjectData _pjData;
#endregion

#region ProgresDelegate

        /// <summary>
        /// A handler can ask for cancel or pause by setting the ref flags. The caller reads them
        /// after the event is raised.
        /// </summary>
        public delegate void ProgresDelegate(int nValue, ref bool bCancel, ref bool bPause);

        /*..........................................
         * definizione dell'evento delle modifiche avanzamento
         */
        internal event ProgresDelegate Progres;

        /*..........................................
         * manipolazione dell'evento di delle modifiche dell'avanzamento
         */
        void OnProgres(int nValue, ref bool bCancel, ref bool bPause)
        {
            // With no subscriber, the ref flags keep the caller's values and are changed only by
            // the timing flags below.
            if (Progres != null)
                Progres(nValue, ref bCancel, ref bPause);

            // These run after the subscribers, so the stop and out-of-time flags override any
            // bCancel or bPause a handler sets. A handler can set a flag, but cannot clear one
            // these force.
            if (bStopTime)
                   bCancel = true;

               if (bOutTime)
                   bPause = true;
        }
#endregion

#region Public Properties
        internal bool IsSolution
        {
            // There is a solution only when best is non-null and holds at least one entry. An
            // empty list counts as no solution.
            get { return (_pjData.best != null && _pjData.best.Count > 0); }
        }
        //numero processori per i thread
        private int numProcess;
        ///<summary>Numero di processori per calcolo multitask</summary>
        internal int NumProcessor
        {
            get { return numProcess; }
            set { numProcess = value; }
        }

        //memorizzazione setting al cambio di prod
        private bool keepSett = false;
        ///<summary>trattiene i settaggi al cambio di produzione</summary>
        internal bool KeepSettings
        {
            get { return keepSett; }
            set { keepSett = value; }
        }

        ///<summary>Cartella temporanea per cache progresso</summary>
        internal string DirectoryTemp
        {
            get { return (_pjData.m_stDirTemp); }
            set { _pjData.m_stDirTemp = value; }
        }

        ///<summary>trace creazione foglio</summary>
        internal bool IsTrace
        {
            get { return (_pjData.IsTrace); }
            set { _pjData.IsTrace = value; }
        }

        //intervallo di avvenimento evento di progresso
        private double tmsimEvo = 8.0;
        ///<summary>Timer cicli Algoritmo Evolutivo</summary>
        internal double TimerProgres
        {
            get { return (tmsimEvo); }
            set { tmsimEvo = value; }
        }

        ///<summary>ritenta turno in caso di attesa nel tempo</summary>
        internal bool CanRetry
        {
            get { return (_pjData.m_canRetry); }
            set { _pjData.m_canRetry = value; }
        }

        ///<summary>Tempo di nesting massimo</summary>
        internal int TimeNesting
        {
            get { return (_pjData.m_TimeCompute); }
            set
            {
                // Zero, negative values and values of 600 or more all map to the 600 ceiling, not
                // to the 30 floor. Values from 1 to 29 are raised to 30, so the stored time is
                // always between 30 and 600.
                if (value <= 0 || value >= 600)
                    _pjData.m_TimeCompute = 600;
                else
                    _pjData.m_TimeCompute = value.MinMax(30, 600);
            }
        }
        
        ///<summary>Incrementi angolari di rotazione forma</summary>
        internal double StepAngle
        {
            get { return (_pjData.qAnyAngle); }
            set
            {
                // The angle is clamped to the range 1 to 90 before the rotation count is derived
                // from it, so the count always matches the stored angle and never comes from a raw
                // value.
                _pjData.qAnyAngle = value.MinMax(1.0,90.0);
                _pjData.numStepAng = ValidateRotations(_pjData.qAnyAngle);
            }
        }

        ///<summary>Modo di esecuzione foglio</summary>
        internal bool StepByStep
        {
            get { return (_pjData.m_StepByStep); }
            set { _pjData.m_StepByStep = value; }
        }

        ///<summary>riprova sui turni validi</summary>
        internal bool RetryBest
        {
            get { return (_pjData.m_retryBest); }
            set { _pjData.m_retryBest = value; }
        }

        ///<summary>movimenti isole approssimativi in fase evolutiva</summary>
        internal bool ComputeEvo
        {
            get { return (_pjData.m_NestingPlus); }
            set { _pjData.m_NestingPlus = value; }
        }

        internal bool ShapeHole
        {
            get { return (_pjData.m_shapeHole); }
            set { _pjData.m_shapeHole = value; }
        }

        ///<summary>Nesting Cavità abilitato</summary>
        internal bool ShapeHoleMulti
        {
            get { return (_pjData.m_shapeHoleMulti); }
            set { _pjData.m_shapeHoleMulti = value; }
        }

        ///<summary>Ordinamento fuori dei cerchi</summary>
        internal bool ShapeHoleBefore
        {
            get { return (_pjData.m_shapeHoleBefore); }
            set { _pjData.m_shapeHoleBefore = value; }
        }

        ///<summary>Posizionamento cluster automatico</summary>
        internal bool AutomaticClusters
        {
            get { return (_pjData.m_automaticPairs); }
            set { _pjData.m_automaticPairs = value; }
        }

        ///<summary>introduzione cavità piccole all'interno dei cerchi</summary>
        internal bool PlaceSmallInner
        {
            get { return (_pjData.m_placeSmallInner); }
            set { _pjData.m_placeSmallInner = value; }
        }

        ///<summary>Permetti rotazione forme oltre il bordo del poligono</summary>
        internal bool OverrunPolygon
        {
            get { return (_pjData.m_overrunPolygon); }
            set { _pjData.m_overrunPolygon = value; }
        }

        ///<summary>Permetti rotazione forme oltre il bordo del foglio</summary>
        internal bool OverrunSheet
        {
            get { return (_pjData.m_overrunSheet); }
            set { _pjData.m_overrunSheet = value; }
        }

        ///<summary>margine in mm.di rotazione</summary>
        internal double OverrunBorder
        {
            get { return (_pjData.m_overrunBorder); }
            // Rotation margin, clamped to the range 0 to 10.
            set { _pjData.m_overrunBorder = value.MinMax(0.0, 10.0); }
        }

        ///<summary>% occupazione cluster attesa</summary>
        internal double ClustersExpected
        {
            get { return (_pjData.m_clusterUsedPerc); }
            // Expected cluster fill, clamped to the range 50 to 95 percent. The absolute value
            // below allows up to 100 percent.
            set { _pjData.m_clusterUsedPerc = value.MinMax(50.0, 95.0); }
        }

        ///<summary>% occupazione cluster assoluta</summary>
        internal double ClustersAbsolute
        {
            get { return (_pjData.m_clusterAbsolute); }
            set { _pjData.m_clusterAbsolute = value.MinMax(50.00, 100.0); }
        }
        ///<summary>riempitivo solo per le aree non rettangolari</summary>
        internal bool ExtraFiller
        {
            get { return (_pjData.m_extraFiller); }
            set { _pjData.m_extraFiller = value; }
        }

        ///<summary>Posizionamento griglia automatico</summary>
        internal bool AutomaticGrid
        {
            get { return (_pjData.m_automaticGrid); }
            set { _pjData.m_automaticGrid = value; }
        }

        ///<summary>Max scarto foglio</summary>
        internal double SolutionMaxScrap
        {
            get { return (_pjData.m_maxScrapPerc); }
            // Maximum scrap on a sheet, clamped to the range 0.5 to 50 percent.
            set { _pjData.m_maxScrapPerc = value.MinMax(0.500, 50.0); }
        }

        ///<summary>% occupazione foglio attesa</summary>
        internal double SolutionExpected
        {
            get { return (_pjData.m_minSheetUsedPerc); }
            // Expected sheet fill, clamped to the range 25 to 95 percent.
            set { _pjData.m_minSheetUsedPerc = value.MinMax(25.0, 95.0); }
        }

        ///<summary>esplora convesso/concavo</summary>
        internal bool ExploreConcave
        {
            get { return (_pjData.m_exploreConcave); }
            set { _pjData.m_exploreConcave = value; }
        }

        ///<summary>dimension convesso/concavo</summary>
        internal double ConcaveDimension
        {
            get { return (_pjData.m_concaveDimension); }
            set { _pjData.m_concaveDimension = value; }
        }
        #endregion

        #region Costructors and Destructor
        /// <summary> costruttore della classe </summary> 
        internal ClassDataShape()
        {
            pathSource = string.Empty;
            pathResult = string.Empty;
            numProcess = 1;
            _timeAbs = new ClassStartStop();
            _timeLoc = new ClassStartStop();
            _pjData = new ProjectData();
            // One core is kept free for the caller, with at least one worker. Example: 8 cores
            // give 7 workers, 1 core gives 1. This overrides the value of 1 set just above.
            NumProcessor = Math.Max(Environment.ProcessorCount - 1, 1);
            // The cast to int drops the high bits of a 64-bit affinity mask, so CPUs above 31
            // never reach the stored mask.
            int affinity = (int)(long)Process.GetCurrentProcess().ProcessorAffinity;
            // Clears bit 0 of the affinity mask, so CPU 0 is left out of the mask stored for
            // worker threads. Example: a mask of 0xF (CPUs 0 to 3) becomes 0xE (CPUs 1 to 3). If
            // bit 0 is the only bit set, the stored mask is 0.
            if ((affinity & 0x1) != 0)
                affinity -= 0x1;
            _pjData.mask_ThreadAffinity = affinity;
        }

        ///<summary>distruttore classe</summary>
        ~ClassDataShape()
        {
            // The finalizer runs on the finalizer thread at an unknown time, so ClearProject and
            // the document cleanup may run after other objects have already been finalized.
            ClearProject(true);
            if (docXml != null) docXml.RemoveAll();
            docXml = null;
            _timeAbs = null;
            _timeLoc = null;
        }
        #endregion

       #region Project Method
       /// <summary>
        /// Carica un File di Configurazione
        /// </summary>
        /// <param name="pathXML"></param>
        /// <returns></returns>
        internal bool Load(string pathXML)
        {
            // The error is reset first, so after any return it holds the result of this call only.
            m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            if (!File.Exists(pathXML))
            {
                m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_XMLIN_IOERROR;
                return (false);
            }
            //rimozione documento corrente
            if (docXml != null) docXml.RemoveAll();
            //creazione documento
            docXml = new XmlDocument();
            // With no resolver, the document does not load external DTDs or entities named in the
            // file.
            docXml.XmlResolver = null;
            FileStream fs = null;
            try
            {
                // Read access with FileShare.Read lets other readers open the file at the same
                // time, but blocks writers while it loads.
                fs = new FileStream(pathXML, FileMode.Open, FileAccess.Read, FileShare.Read);
                docXml.Load(fs);
                fs.Close();
            }
            catch (Exception)
            {
                // A non-null stream means the open worked and the XML parse failed, which is
                // reported as invalid XML. A null stream means the open itself failed, which is
                // reported as an I/O error.
                if (fs != null)
                {
                    fs.Close();
                    docXml.RemoveAll();
                    m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_XMLINVALID;
                }
                else
                    m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_XMLIN_IOERROR;
            }
            if (m_lastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
                return (false);
            //il documento .xml ospita le stesse intestazioni di un file di configurazione automatica
            XmlNode xnd = docXml.SelectSingleNode("//Prod");
            // The three header elements may stand anywhere in the document (its root is the job's own
            // element). A Prod element with an empty or missing ID is rejected like a missing one.
            if (xnd == null || string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xnd, "ID")) || docXml.SelectSingleNode("//ListPolyg") == null || docXml.SelectSingleNode("//Id_Polygon_Data") == null)
               {
                //documento non valido
                docXml.RemoveAll();
                // On a rejected file the document reference is null. Later code must handle a null
                // docXml after a failed Load.
                docXml = null;
                m_lastError = CadMulti.TYPE_ERROR_NEST.ERR_XMLINVALID;
                }

            //assegnazione percorso ad nuovo progetto
            if (docXml != null)
                {
                // The paths change only after a file passes validation, so a failed Load keeps the
                // previous paths. The result path is cleared so the new project does not reuse the
                // last result.
                pathSource = pathXML;
                pathResult = string.Empty;
                }
            // Returns true only if no error was set during the open, parse and structure checks.
            return (m_lastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE);
        }
        #endregion

    }
}
