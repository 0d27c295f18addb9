using System;
using System.Collections.Generic;

namespace RalneVo.Base
{
    #region PerformanceTracer class
    /// <summary>
    /// Mediante @PerformanceTracer.Start@, @PerformanceTracer.NewOperationInterval@
    /// e @PerformanceTracer.Stop@ permette di segnare l'esato istante in cui si 
    /// hanno gli eventi segnalati. Memorizza l'istante corrente quando viene richiesto dall'applicazione.
    /// 
    /// Viene mantenuto uno storico degli eventi segnalati, che ha la forma:
    /// [startTime, etichetta1]
    /// [startTime, Eetichetta2]
    /// [startTime, etichetta3]
    /// .
    /// .
    /// [stopTime, ]
    /// 
    /// Occorre un comando di start che comunica l'etichetta della fase in cominciamento.
    /// Seguono a questo un insieme di operazioni di NewOperationInterval che comunicano
    /// implicitamente la fine della precedente fase.
    /// Infine un comando di Stop conclude le operazioni e memorizza l'istante.
    /// 
    /// Le informazioni vengono memorizzate in memoria, nell'apposito contenitore: 
    /// "operationIntervalList".
    /// </summary>
    public class PerformanceTracer
    {
        // PerformanceTracer instance fields
        private bool monitoring;

        /**  Memorizzazione dello storico */
        private List<OperationInterval> operationIntervalList;

        #region class PerformanceTracer.OperationInterval
        /// <summary>
        /// Per ogni fase, un periodo costituito dall'istante iniziale e una etichetta 
        /// per identificare la fase in oggetto.
        /// </summary>
        public class OperationInterval
        {
            // OperationInterval instance fields
            private DateTime startTime;
            private String label;

            #region public properties
            /// <summary>
            /// Istante in cui è iniziata la fase
            /// </summary>
            public DateTime StartTime
            {
                get { return startTime; }
            }

            /// <summary>
            /// Etcichetta identificativa della fase
            /// </summary>
            public String Label
            {
                get { return label; }
            }
            #endregion

            #region constructors
            /// <summary>
            /// Constructor
            /// </summary>
            public OperationInterval(String label)
            {
                startTime = DateTime.Now;
                this.label = label;
            }
            #endregion


            #region internal properties
            /// <summary>
            /// Ottiene una rappresentazione in stringa del tempo di inizio
            /// nella forma richiesta dalla classe.
            /// </summary>
            private String StartTimeStr
            {
                get { return "start time = " + startTime.ToShortTimeString(); }
            }

            /// <summary>
            /// Ottiene una rappresentazione in stringa dell'etichetta in
            /// forma richiesta dalla classe.
            /// </summary>
            private String LabelStr
            {
                get { return "label = \"" + label + "\""; }
            }
            #endregion

            #region public methods
            /// <summary>
            /// Ottiene l'enumerazione in forma di stringa
            /// </summary>
            public override String ToString()
            {
                return "OPERATION INTERVAL: " +
                    StartTimeStr + ", " +
                    LabelStr;
            }

            /// <summary>
            /// Per la stampa delle caratteristiche dell'oggetto
            /// </summary>
            public void DebugTrace()
            {
            }
            #endregion
        }
        #endregion


        #region class PerformanceTracer.NotMonitoringException
        /// <summary>
        /// Eccezione nel caso di operazioni che richiedono monitoraggio non attivo
        /// o di istanze inesistente.
        /// </summary>
        public class NotMonitoringException : Exception
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public NotMonitoringException() : base() { }
        }
        #endregion




        /// <summary>
        /// Constructor
        /// </summary>
        public PerformanceTracer()
        {
            monitoring = false;
        }


        #region public properties
        /// <summary>
        /// Istante di inizio del monitoraggio
        /// </summary>
        public DateTime MonitoringStartTime
        {
            // Throws if Start has never been called, because the list is still null.
            get { return operationIntervalList[0].StartTime; }
        }

        public bool Monitoring
        {
            get { return monitoring; }
        }
        #endregion




        #region public instance methods: runtime monitoring of fase process
        /// <summary>
        /// Inizia il monitoraggio della attività di una fase qualunque. Quando
        /// è pronta la classe inserisce il tempo iniziale nella lista
        /// @operationIntervalList@ .
        /// 
        /// Nel caso il monitoraggio sia già avviato, esce senza fare nulla, cioè
        /// non inserisce il tempo attuale.
        /// </summary>
        /// <param name="firstOperationIntervalLabel">Etichetta identificativa della fase</param>
        public void Start(String firstOperationIntervalLabel)
        {
            if (String.IsNullOrEmpty(firstOperationIntervalLabel))
            {
                // An empty label also throws ArgumentNullException.
                throw new ArgumentNullException("firstOperationIntervalLabel");
            }
            if (monitoring)
            {
                // A second Start while monitoring keeps the existing history and ignores the new
                // label.
                return;
            }
            // Each Start begins a fresh list, discarding the history from the previous run.
            operationIntervalList = new List<OperationInterval>();
            operationIntervalList.Add(new OperationInterval(firstOperationIntervalLabel));
            monitoring = true;
        }

        /// <summary>
        /// Memorizza l'istante corrente come inizio di una nuova fase.
        /// </summary>
        /// <param name="newOperationIntervalLabel">Etichetta identificativa del nuovo evento</param>
        public void NewOperationInterval(String newOperationIntervalLabel)
        {
            if (String.IsNullOrEmpty(newOperationIntervalLabel))
            {
                throw new ArgumentNullException("newOperationIntervalLabel");
            }
            if (!monitoring)
            {
                throw new PerformanceTracer.NotMonitoringException();
            }
            // The time of each new phase also marks the end of the phase before it.
            operationIntervalList.Add(new OperationInterval(newOperationIntervalLabel));
        }

        /// <summary>
        /// Segnala la fine delle misure, memorizzando un valore nullo.
        /// </summary>
        public void Stop()
        {
            if (!monitoring)
            {
                throw new NotMonitoringException();
            }
            // store stopTime
            operationIntervalList.Add(new OperationInterval(null));
            // The list is kept after Stop so it can still be read until the next Start.
            monitoring = false;
        }
        #endregion


        #region debug utilities
        /// <summary>
        /// Gets the monitoring state as string
        /// </summary>
        /// <returns>empty string while monitoring, "not monitoring" otherwise</returns>
        public override String ToString()
        {
            if (monitoring)
            {
                return "";
            }
            return "not monitoring";
        }

        /// <summary>
        /// Per la stampa delle caratteristiche dell'oggetto
        /// </summary>
        public void DebugTrace()
        {
        }
        #endregion
    }
    #endregion
}
