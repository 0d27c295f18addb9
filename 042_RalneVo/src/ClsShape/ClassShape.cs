/*
 * Wraps one ClassDataShape instance that holds the settings and project state, and exposes its
 * options as properties that mostly forward to it. Its Progres event is relayed outward, and a
 * License event decides the license flag that Start and Retry read before any work. Start loads an
 * XML file, runs the processing, stores the result and clears the project unless retries are
 * allowed. Retry then reruns processing on the kept solution. The constructor also changes the
 * current thread's number format, which every later number conversion on that thread sees.
 */
using RalneVo.ClassCommon;
using CadMulti = RalneVo.CadSquare.CadMulti;
using RalneVo.ClsShape.CadShapeDef;
namespace RalneVo.ClsShape
{
    public sealed class ClassShape
    {
        /// <summary>
        /// Created in the constructor and set to null only by the finalizer, so in normal use every
        /// forwarding property reaches a live instance.
        /// </summary>
        private ClassDataShape _data ;
        /// <summary>
        /// Stays false until the setter or a License handler changes it.
        /// </summary>
        private bool _isLicenseKey = false ;
        internal delegate void ProgresDelegate ( int nValue, ref bool bCancel, ref bool bPause ) ;
        internal event ProgresDelegate Progres = null ; 
        /// <summary>
        /// Subscribed to _data.Progres in the constructor. bCancel and bPause pass by reference
        /// through to each handler, so a value a handler writes reaches the code in _data that
        /// raised the event. With no handler they come back unchanged.
        /// </summary>
        private void OnProgres(int nValue, ref bool bCancel, ref bool bPause)
        {
            if (Progres != null)
            {
                Progres(nValue, ref bCancel, ref bPause) ;
            }
        }
        internal delegate void LicenseDelegate ( ref bool bIs) ;
        internal event LicenseDelegate License = null ; 
        /// <summary>
        /// The flag is passed by reference, so a handler can overwrite it. With no handler the
        /// current value is kept.
        /// </summary>
        private void OnLicense(ref bool bIs)
        {
            if (License != null)
            {
                License(ref bIs) ;
            }
        }
        /// <summary>
        /// The attribute is metadata only; the value actually used is whatever _data holds.
        /// </summary>
        [System.ComponentModel.DefaultValue(8d)]
        internal double TimerProgres
        {
            get
            {
                return _data.TimerProgres ;
            }
            set
            {
                _data.TimerProgres = value ;
            }
        }
        internal bool IsLicenseKey
        {
            get
            {
                // License is raised on every read, so a handler can grant or revoke the license
                // between calls. The handler's answer is also stored in the field.
                OnLicense(ref _isLicenseKey) ;
                return _isLicenseKey ;
            }
            set
            {
                _isLicenseKey = value ;
            }
        }
        internal bool IsTrace
        {
            get
            {
                return _data.IsTrace ; 
            }
            set
            {
                // Setters skip the assignment when _data is null, so the value is dropped instead
                // of throwing.
                if ( _data != null )
                    _data.IsTrace = value ;
            }
        }
        [System.ComponentModel.DefaultValue(false)]
        internal bool KeepSettings
        {
            get
            {
                return _data.KeepSettings ; 
            }
            set
            {
                if ( _data != null )
                    _data.KeepSettings = value ;
            }
        }
        /// <summary>
        /// Write-only; the value is only passed on to _data.
        /// </summary>
        internal string DirectoryTemp
        {
            set
            {
                if ( _data != null )
                    _data.DirectoryTemp = value ;
            }
        }
        internal bool StepByStep
        {
            get
            {
                // Reads as false when there is no _data.
                return ( _data == null ? false : _data.StepByStep ) ;
            }
            set
            {
                if ( _data != null )
                    _data.StepByStep = value ;
            }
        }
        internal bool RetryBest
        {
            get
            {
                return ( _data == null ? false : _data.RetryBest ) ;
            }
            set
            {
                if ( _data != null )
                    _data.RetryBest = value ;
            }
        }
        internal bool ComputeEvo
        {
            get
            {
                return _data.ComputeEvo ; 
            }
            set
            {
                if ( _data != null )
                    _data.ComputeEvo = value ;
            }
        }
        internal bool ShapeHole
        {
            get
            {
                return _data.ShapeHole ; 
            }
            set
            {
                if ( _data != null )
                    _data.ShapeHole = value ;
            }
        }
        internal bool ShapeHoleMulti
        {
            get
            {
                return _data.ShapeHoleMulti ; 
            }
            set
            {
                if ( _data != null )
                    _data.ShapeHoleMulti = value ;
            }
        }
        internal bool ShapeHoleBefore
        {
            get
            {
                return _data.ShapeHoleBefore ; 
            }
            set
            {
                if ( _data != null )
                    _data.ShapeHoleBefore = value ;
            }
        }
        internal bool PlaceSmallInner
        {
            get
            {
                return _data.PlaceSmallInner ; 
            }
            set
            {
                if ( _data != null )
                    _data.PlaceSmallInner = value ;
            }
        }
        internal bool OverrunPolygon
        {
            get
            {
                return _data.OverrunPolygon ; 
            }
            set
            {
                if ( _data != null )
                    _data.OverrunPolygon = value ;
            }
        }
        internal bool OverrunSheet
        {
            get
            {
                return _data.OverrunSheet ; 
            }
            set
            {
                if ( _data != null )
                    _data.OverrunSheet = value ;
            }
        }
        internal double OverrunBorder
        {
            get
            {
                return _data.OverrunBorder ; 
            }
            set
            {
                if ( _data != null )
                    _data.OverrunBorder = value ;
            }
        }
        internal bool AutomaticClusters
        {
            get
            {
                return _data.AutomaticClusters ; 
            }
            set
            {
                if ( _data != null )
                    _data.AutomaticClusters = value ;
            }
        }
        internal double ClustersExpected
        {
            get
            {
                return _data.ClustersExpected ; 
            }
            set
            {
                if ( _data != null )
                    _data.ClustersExpected = value ;
            }
        }
        internal double ClustersAbsolute
        {
            get
            {
                return _data.ClustersAbsolute ; 
            }
            set
            {
                if ( _data != null )
                    _data.ClustersAbsolute = value ;
            }
        }
        internal bool ExploreConcave
        {
            get
            {
                return _data.ExploreConcave ; 
            }
            set
            {
                if ( _data != null )
                    _data.ExploreConcave = value ;
            }
        }
        internal double ConcaveDimension
        {
            get
            {
                return _data.ConcaveDimension ; 
            }
            set
            {
                if ( _data != null )
                    _data.ConcaveDimension = value ;
            }
        }
        internal bool ExtraFiller
        {
            get
            {
                return _data.ExtraFiller ; 
            }
            set
            {
                if ( _data != null )
                    _data.ExtraFiller = value ;
            }
        }
        internal bool AutomaticGrid
        {
            get
            {
                return _data.AutomaticGrid ; 
            }
            set
            {
                if ( _data != null )
                    _data.AutomaticGrid = value ;
            }
        }
        internal double SolutionMaxScrap
        {
            get
            {
                return _data.SolutionMaxScrap ; 
            }
            set
            {
                if ( _data != null )
                    _data.SolutionMaxScrap = value ;
            }
        }
        internal double SolutionExpected
        {
            get
            {
                return _data.SolutionExpected ; 
            }
            set
            {
                if ( _data != null )
                    _data.SolutionExpected = value ;
            }
        }
        internal CadMulti.TYPE_ERROR_NEST LastError
        {
            get
            {
                // Start and Retry return this after a failed step, so it carries whatever code
                // _data recorded for that failure.
                return ( _data == null ? CadMulti.TYPE_ERROR_NEST.ERR_UNEXPECTED : _data.m_lastError ) ;
            }
        }
        /// <summary>
        /// Controls whether Start keeps the loaded project after storing, which Retry requires.
        /// </summary>
        public bool CanRetry
        {
            get
            {
                return _data.CanRetry;
            }
            set 
            {
                if (_data != null)
                {
                    _data.CanRetry = value;
                }
            }
        }
        internal bool IsNested
        {
            get
            {
                return _data.IsSolution ; 
            }
        }
        internal double StepAngle
        {
            get
            {
                return _data.StepAngle ; 
            }
            set
            {
                if ( _data != null )
                    _data.StepAngle = value ;
            }
        }
        internal int TimeNesting
        {
            get
            {
                return _data.TimeNesting ; 
            }
            set
            {
                if ( _data != null )
                    _data.TimeNesting = value ;
            }
        }
        internal bool TimeOut 
        {
            get
            {
                // Start and Retry reset this flag to false before processing, so it reflects only
                // the latest run.
                return _data.bOutTime ;
            }
        }
        /// <summary>
        /// Passed to StoreResult by both Start and Retry; the constructor sets it to true.
        /// </summary>
        internal bool ExplodeSheetRepetition { get; set; }
        
        internal ClassShape()
        {
            ExplodeSheetRepetition = true;
            
            // The current culture is cloned because it can be read-only; the writable copy gets
            // the new separators and is then installed on the thread.
            System.Globalization.CultureInfo culture = ( System.Globalization.CultureInfo ) System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
            // Removing the group separator means formatted numbers carry no thousands marks, so
            // they parse back with the same culture.
            culture.NumberFormat.NumberDecimalSeparator = ClassLocalization.getString(0); 
            culture.NumberFormat.NumberGroupSeparator = string.Empty ; 
            System.Threading.Thread.CurrentThread.CurrentCulture = culture ;
            // Created after the culture change, so its construction already uses the new number
            // format.
            _data = new ClassDataShape() ;
            _data.Progres += OnProgres; 
        }
        ~ClassShape()
        {
            // Clear(false) clears the project but keeps the settings; the unsubscribe that follows
            // is wrapped so a finalizer exception is swallowed.
            Clear(false); 
            try
            {
                if ( _data != null )
                    _data.Progres -= OnProgres;
                _data = null ;
            }
            catch { }
        }
        // Start caricamento
        public CadMulti.TYPE_ERROR_NEST Start(string pathXML, string pathSTORE)
        {
            // Checked before anything is touched, so an unlicensed call returns ERR_LICENSE and
            // leaves the previous project intact.
            if ( !IsLicenseKey ) return CadMulti.TYPE_ERROR_NEST.ERR_LICENSE ;
            // With KeepSettings true, the argument is false, so only project data is dropped and
            // the options survive between runs.
            _data.ClearProject( !_data.KeepSettings );
            // Both time flags are cleared so a timeout from an earlier run cannot leak into this
            // one.
            _data.bOutTime = _data.bStopTime = false ; 
            // check nome file
            if ( string.IsNullOrEmpty(pathXML) || ! System.IO.File.Exists( pathXML ) )
            {
                return CadMulti.TYPE_ERROR_NEST.ERR_XMLIN_IOERROR ;
            }
            if (string.IsNullOrEmpty(pathSTORE) )
            {
                return CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR ;
            }
            // Called on the output path before loading, so it runs even when the input later fails
            // to load.
            ClassUtily.EliminaFile(pathSTORE, false); 
            // carica il file XML
            bool bOk = _data.Load(pathXML ) ;
            if (!bOk )
            {
                return LastError;
            }
            // Any exception from processing becomes a false result, so the caller gets LastError
            // instead of an exception.
            try
            {
                // avvia l'elaborazione 
                bOk = _data.Start() ;
            }
            catch
            {
                bOk = false ;
            }
            if ( ! bOk )
            {
                return LastError;
            }
            // memorizza XML 
            bOk = _data.StoreResult(pathSTORE, ExplodeSheetRepetition);
            // The project stays loaded only when storing succeeded and CanRetry is true. Example:
            // CanRetry false and store ok clears it, and ERR_NONE is still returned. Failures in
            // Load or Start return earlier and do not clear it here.
            if (! _data.CanRetry || ! bOk)
            {
                // elimina i dati dal progetto 
                _data.ClearProject(! _data.KeepSettings ) ; 
            }
            if (! bOk)
            {
                return LastError ; 
            }
            return CadMulti.TYPE_ERROR_NEST.ERR_NONE;
        }

        // 26/07/2021
		// Retry solo
        public CadMulti.TYPE_ERROR_NEST Retry(string pathSTORE,bool bTest)
        {
            // Works only on a project that Start left loaded with a solution. With bTest true it
            // just asks _data whether a retry is possible and returns ERR_NONE without storing. In
            // that case pathSTORE is not checked.
            if (!IsLicenseKey)
                return CadMulti.TYPE_ERROR_NEST.ERR_LICENSE;
            // Example: CanRetry false gives ERR_NONE_SOLUTION whether or not bTest is set.
            if ( ! _data.CanRetry || ! _data.IsSolution)
                return CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
            if ( bTest && ! _data.Retry(true))
            {
                return CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
            }
            if ( bTest)
            {
                return CadMulti.TYPE_ERROR_NEST.ERR_NONE; 
            }
            if (string.IsNullOrEmpty(pathSTORE))
            {
                return CadMulti.TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
            }
            // The time flags are reset only for a real retry, not for a test.
            _data.bOutTime = _data.bStopTime = false ; 
            // avvia l'elaborazione 
            bool bOk = _data.Retry(false);
            if (!bOk)
            {
                return LastError;
            }
            // memorizza XML 
            bOk = _data.StoreResult(pathSTORE, ExplodeSheetRepetition);
            // The project is not cleared here, so Retry can be called again on the same solution.
            if (bOk)
            {
                return CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            }
            return LastError;
        }
        /// <summary>
        /// A true argument also resets the settings; the finalizer passes false.
        /// </summary>
        internal void Clear( bool bInitSettings = true)
        {
            if (_data == null)
                return;
            _data.ClearProject ( bInitSettings ) ;
        }
    }
}
