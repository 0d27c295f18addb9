using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

using RalneVo.CadGeos.v2;
using RalneVo.ClassLibraries;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
// using RalneVo.TpaLanguage.v2; (no file holds it; nothing of it is used)

namespace RalneVo.OptiK2.v35
{
    /// <summary>
    /// Entry point. It parses the setup, runs the stage pipeline through the shared reporter, and
    /// returns rows, spindle data, timing or localized error text.
    /// </summary>
    public class Optimize
    {
        // Delegate per la segnalazione di eventi da client a fuori client
        public delegate void EndOptimizeProcessDelegate(string strMsg);

        // Enumeratori
        public enum TipoOrdinamento : short
        {
            AUTOMATICO = 0,
            NESSUNO = 1,
            SEQUENZA = 2,
        }
        public enum TipoOrdinProfiliFresa : short
        {
            X_CRESC = 0,
            X_DECRESC = 1,
            SCARICO = 2,
            NONE = 3,
        }

        // Metodi
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Optimize()
        {
            // Setta come separatore decimale il "."
            CultureInfo culture = (CultureInfo) Thread.CurrentThread.CurrentCulture.Clone();
            // Works on a clone because the current culture can be read-only. The change stays on
            // the calling thread after construction and also governs the double.TryParse of the
            // request below.
            culture.NumberFormat.NumberDecimalSeparator = ad.Messages.bii(1668);
            culture.NumberFormat.NumberGroupSeparator = string.Empty;
            Thread.CurrentThread.CurrentCulture = culture;

			// Chiave di inizializzazione di CADGEOS
			CadPnt.LicenseKey = ad.Messages.bii(1674);

            // Init delle classi componenti
            this.techLoader = new Technology.TechnologyLoader();
            // Built in dependency order, since each later component takes the earlier ones. All
            // share one reporter, whose error code every stage checks.
            this.reporter = new Reporting.StatusReporter();
            this.job = new App.Optimization.OptimizationJob(this.reporter);
            this.planner = new App.Planning.ToolpathPlanner(this.reporter, this.job, this.techLoader);
            this.searchEngine = new Optimization2.SearchEngine(this.reporter, this.job, this.planner);
            this.rowSequencer = new Machining.Rows.RowSequencer(this.reporter, this.job, this.planner, this.searchEngine);

            // Recupera la versione dell'assembly
            AssemblyFileVersionAttribute versionAttribute = (AssemblyFileVersionAttribute) Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute));
			// Requires the assembly to carry a file version attribute.
			this.version = versionAttribute.Version;

            // Inserisci l'event handler per il client utilizzato per la chiamata da SPA
            this.EventFromClient += new EndOptimizeProcessDelegate(this.OnAbortRequested);
        }

        // Proprietà
        #region Proprietà

        public TipoOrdinamento Ordinamento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.job.GetSortMode();
            }
        }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.version;
            }
        }

        #endregion

        // Metodi

        /// <summary>
        /// Questo metodo richiama la funzione di ottimizzazione di Opti da chiamata di Plancia.
        /// </summary>
        /// <param name="iPathInput">percorso di input </param>
        /// <param name="strSubRequest">stringa di setup dell'ottimizzazione </param>
        /// <param name="iPathOutput">percorso di output </param>
        /// <param name="sowM">lista dei risultati </param>
        /// <param name="mandriniM">lista dei rallenti mandrini </param>
        /// <param name="iErrMsg">messaggio di ritorno della chiamata</param>
        /// <returns> ok = 0 </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int OttimizzaDaPlancia(string iPathInput, string strSubRequest, string iPathOutput, ref List<RowMxPezzoOut> sowM, ref List<TecnoMandrinoInfo> mandriniM, ref string iErrMsg)
        {
            int result = 0;
            string machineCommand = string.Empty;
            string macDefnCfg = string.Empty;
            string tabMndr = string.Empty;
            string arrMES = string.Empty;
            string setupPlcAvanzato = string.Empty;
            string caller1 = string.Empty;
            string caller2 = string.Empty;
            string caller3 = string.Empty;
            string subRequest = string.Empty;
            string condPlttRbrt = string.Empty;

            // Verifica se subrequest contiene il parametro xTipoOrdinamento
            string[] fields = strSubRequest.Split(new char[] { ';' });
            int config;
            // An unparsable config or call mode becomes 0.
            int.TryParse(fields[0], out config);
            string value1 = fields[1];
            string value2 = fields[2];
            string value3 = fields[3];
            string value4 = fields[4];
            string value5 = fields[5];
            string value6 = fields[6];
            int callMode;
            int.TryParse(fields[7], out callMode);
            // An absent field keeps the value from the previous call on this instance. A present
            // but unparsable field sets it to 0.
            if (fields.Length >= 21) short.TryParse(fields[20], out this.option20);
            if (fields.Length >= 22) short.TryParse(fields[21], out this.option21);
            if (fields.Length >= 23) short.TryParse(fields[22], out this.wholeIntroExtro);
            if (fields.Length >= 24) short.TryParse(fields[23], out this.wholeBench);
            if (fields.Length >= 25) short.TryParse(fields[24], out this.option24);
            if (fields.Length >= 26) double.TryParse(fields[25], out this.option25);
			if (fields.Length >= 27) int.TryParse(fields[26], out this.option26);
			if (fields.Length >= 28) short.TryParse(fields[27], out this.option27);
			if (fields.Length >= 29) short.TryParse(fields[28], out this.option28);

			// Checked after parsing, so wholeBench 1 overrides any given wholeIntroExtro.
			if (wholeBench == 1)	// Parametro tuttoBanco
				wholeIntroExtro = 0;	// Imposta il parametro tuttoIntroExtro a 0 (NO)

            this.job.SetCallType(App.Optimization.OptimizationJob.TipoChiamata.PLANCIA);

            try
            {
                if (callMode == 1)
                {	// Se la chiamata da Plancia e' in generazione dell'altare (1), la trasformo in chiamata SENSIBILE (2)
                    callMode = 2;
                }
				// Bitwise OR. For example, config 4 with call mode 2 gives 6, while config 3 with
				// mode 2 stays 3.
				config = config | callMode;

                macDefnCfg = ad.Messages.bii(1750) + config;
				tabMndr = ad.Messages.bii(1760) + value1 + ad.Messages.bii(1770) + value2 + ad.Messages.bii(1782) + value3;
				arrMES = ad.Messages.bii(1750) + value4 + ad.Messages.bii(1794) + value5 + ad.Messages.bii(1770) + value6;
				setupPlcAvanzato = ad.Messages.bii(1750) + this.wholeBench + ad.Messages.bii(1794) + this.option25 + ad.Messages.bii(1770) + this.wholeIntroExtro;
                // Compute receives an empty machine command and empty caller strings. The values
                // it writes back to them are not used here.
                result = Compute(iPathInput, machineCommand, ref macDefnCfg, ref tabMndr, ref arrMES, ref setupPlcAvanzato, ref iPathOutput, ref caller1, ref caller2, ref caller3, ref subRequest, condPlttRbrt, ref iErrMsg);

                if (result == 0)
                {
                    // Results are copied only on success. Otherwise the caller's lists are left
                    // unchanged.
                    sowM = this.rowSequencer.OutputRows();
                    mandriniM = this.planner.MandrinoInfos();
                }
            }
            catch (Exception ex)
            {
                iErrMsg = ad.Messages.bii(1806) + ex.Message;
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Questo metodo richiama la funzione di ottimizzazione di Opti.
        /// </summary>
        /// <param name="iPathInput">percorso di input </param>
        /// <param name="strComandoMacchina">comando macchina</param>
        /// <param name="iMacDefnCfg">configurazione macchina</param>
        /// <param name="iTabMndr">configurazione utensile</param>
        /// <param name="iArrMES">file Profili Fresa BANCO 1|BANCO 2 (versione estesa)</param>
        /// <param name="xSetupPlcAvanzato">file Profili Fresa BANCO 1|BANCO 2 (versione estesa)</param>
        /// <param name="iPathOutput">percorso di output </param>
        /// <param name="oChiamante_1"> </param>
        /// <param name="oChiamante_2">Non usato </param>
        /// <param name="oChiamante_3">Non usato </param>
        /// <param name="strSubRequest">Valori passati ad OtResEditor come 3° parametro dopo il rispettivo File descriptor separato da uno spazio </param>
        /// <param name="iErrMsg">messaggio di ritorno della chiamata</param>
        /// <returns> ok = 0 </returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compute(string iPathInput, string strComandoMacchina, ref string iMacDefnCfg, ref string iTabMndr, ref string iArrMES, ref string xSetupPlcAvanzato, ref string iPathOutput, ref string oChiamante_1, ref string oChiamante_2, ref string oChiamante_3, ref string strSubRequest, string iCondPlttRbrt, ref string iErrMsg)
        {
            // Each stage leaves its error in the shared reporter. The first failing stage returns
            // that code, with the built report in iErrMsg.
            try
            {
                // oggetto cronometro per test di tempistica
                Stopwatch stopwatch = new Stopwatch();

                // inizializza i parametri di configurazione del banco
                this.reporter.Begin(iPathInput, this.job);
				if (this.reporter.ErrorCode() != 0)
				{
                    iErrMsg = this.reporter.BuildReport();
                    return this.reporter.ErrorCode();
                }

				// Inizializza i parametri di configurazione dell'ottimizzazione
				this.job.Configure(iPathInput, strComandoMacchina, iMacDefnCfg, iTabMndr, iArrMES, xSetupPlcAvanzato, iPathOutput, oChiamante_1, oChiamante_2, oChiamante_3, strSubRequest, iCondPlttRbrt, this.option21, this.wholeIntroExtro, this.wholeBench, this.option24, this.option26, this.option27, this.option28, this.option20);
				if (this.reporter.ErrorCode() != 0)
				{
                    iErrMsg = this.reporter.BuildReport();
                    return this.reporter.ErrorCode();
                }

                // Timing applies only to EDITOR calls. On success iErrMsg then holds the
                // elapsed-time text; for other call types it is left as passed in.
                if (this.job.GetCallType() == App.Optimization.OptimizationJob.TipoChiamata.EDITOR)
                {
                    // avvia il cronometro
                    stopwatch.Start();
                }

                // procedura di trattamento dei dati
                this.Process();
				if (this.reporter.ErrorCode() != 0)
                {
                    iErrMsg = this.reporter.BuildReport();
                    return this.reporter.ErrorCode();
                }

                if (this.job.GetCallType() == App.Optimization.OptimizationJob.TipoChiamata.EDITOR)
                {
                    // ferma il cronometro
                    stopwatch.Stop();
                    iErrMsg = this.FormatElapsed(stopwatch.Elapsed);
                }
            }
            catch (Exception ex)
            {
                // salva l'onsrc dell'errore restituito dalla dll
                iErrMsg = ad.Messages.bii(1876) + ex.Message;
                return -1;
            }

			return 0;
		}

		/// <summary>
		/// Gestisce i dati di calibrazione dei banchi dell'arrangiamento che ha dato successo, solo per la Plancia.
		/// </summary>
		/// <param name="strSubscription">abilitazioni moduli</param>		
		/// <param name="iPathOutput">percorso di output </param>
		/// <param name="iMacDefnCfg">configurazione macchina</param>
		/// <param name="iErrMsg">messaggio di ritorno della chiamata</param>
		/// <returns> ok = 0 </returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int ComputeForPreview(string strSubscription, string iPathOutput, ref string iMacDefnCfg, ref string iErrMsg)
		{
			try
			{
				// An empty file name makes the first report line blank.
				this.reporter.Begin(string.Empty, this.job);
				if (this.reporter.ErrorCode() != 0)
				{
					iErrMsg = this.reporter.BuildReport();
					return this.reporter.ErrorCode();
				}

				// Leggi la request e aggiorna i dati dei renamenti nei profili
				this.job.Initialize(strSubscription);
				if (this.reporter.ErrorCode() != 0)
				{
					iErrMsg = this.reporter.BuildReport();
					return this.reporter.ErrorCode();
				}

				// procedura di trattamento dei dati
				this.Process();
				if (this.reporter.ErrorCode() != 0)
				{
					iErrMsg = this.reporter.BuildReport();
					return this.reporter.ErrorCode();
				}

				// Leggi i dati del file ResultAfterCalibration
				this.rowSequencer.WriteRowsFile(iPathOutput);
				if (this.reporter.ErrorCode() != 0)
				{
					iErrMsg = this.reporter.BuildReport();
					return this.reporter.ErrorCode();
				}
			}
			catch (Exception ex)
			{
				// salva l'onsrc dell'errore restituito dalla dll
				iErrMsg = ad.Messages.bii(1876) + ex.Message;
				return -1;
			}

			return 0;
		}

        // Campi
        #region Campi

        private readonly Technology.TechnologyLoader techLoader;
        private Reporting.StatusReporter reporter;
        private App.Optimization.OptimizationJob job;
        private App.Planning.ToolpathPlanner planner;
        private Optimization2.SearchEngine searchEngine;
        private Machining.Rows.RowSequencer rowSequencer;
        private readonly string version;
        private short option20;
        private short option21;
        private short wholeIntroExtro;
        private short wholeBench;
        private short option24;
        private double option25;
		private int option26;
		private short option27;
		private short option28;

        #endregion

        // Eventi
        public event EndOptimizeProcessDelegate EventFromClient;

		// Metodi
		#region Metodi

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void OnAbortRequested(string strMsg)
		{
			// Imposta il codice di interruzione
			this.reporter.SetErrorCode(180);
		}

		/// <summary>
		/// Stage order: results, planner run, staleness check. Only stale output gets both variants
		/// classified, validated, searched and sequenced; otherwise rows are loaded from file.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Process()
		{
			// Verifica se la chiamata è dal MARKER
			this.job.ProcessResults();

			// Leggi il file delle sagome
			if (this.reporter.ErrorCode() != 0)
			{
				return;
			}

			// Leggi il file dei profili fresa
			this.planner.Run();
			if (this.reporter.ErrorCode() != 0)
			{
				return;
			}

            // Verifica se è stata inserita la sostituzione delle fresatrici (*.ta);
            bool stale = this.job.IsOutputStale(this.planner);
            if (this.reporter.ErrorCode() != 0)
            {
                return;
            }
            if (stale)	// Soluzioni per tutte le combinazioni possibili di sostituzione delle fresatrici
            {
                // Variant 0 completes before variant 1 starts. An error in either stops the whole
                // pass.
                for (short variant = 0; variant <= 1; ++variant)
                {
                    // Leggi il file delle sagome dei semilavorati
                    this.job.ClassifyCuts(variant);
                    if (this.reporter.ErrorCode() != 0)
                    {
                        return;
                    }
                    // Leggi ed elabora il file dei profili disponibili sul banco
                    this.job.ValidateCuts(this.planner, this.techLoader, variant);
                    if (this.reporter.ErrorCode() != 0)
                    {
                        return;
                    }
                    // Runs after validation and before the search of the same variant.
                    this.planner.FinishAll();
                    // Solutions
                    this.searchEngine.Search(variant);
                    if (this.reporter.ErrorCode() != 0)
                    {
                        return;
                    }
                    // Calibrazione dati del profilo
                    this.rowSequencer.BuildRows(variant);
                    if (this.reporter.ErrorCode() != 0)
                    {
                        return;
                    }
                }
                return;
            }
            else // Solo la soluzione iniziale (0-0)
            {
                // Calibrazione dati del profilo
                this.rowSequencer.LoadRowsFromFile();
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        private string FormatElapsed(TimeSpan elapsed)
        {
            // Starts at the largest nonzero unit. For example, 1h 2m 3s 4ms shows all four units,
            // while 0h 0m 5s 120ms shows only seconds and milliseconds. Days are not shown, since
            // Hours is the 0-23 component.
            StringBuilder text = new StringBuilder(1000);

            text.AppendLine( this.reporter.GetMessage( 155 ) ).AppendLine();
            if (elapsed.Hours > 0)
			{
                text.AppendLine( this.reporter.GetMessage( 8 )).Append( elapsed.Hours ).Append( ad.Messages.bii( 1962 )).Append( elapsed.Minutes ).Append( ad.Messages.bii( 1974 )).Append( elapsed.Seconds ).Append( ad.Messages.bii( 1990 )).Append( elapsed.Milliseconds ).Append( ad.Messages.bii( 2006 ));
			}
			else if (elapsed.Minutes > 0)
			{
                text.AppendLine( this.reporter.GetMessage( 8 )).Append( elapsed.Minutes ).Append( ad.Messages.bii( 1974 )).Append( elapsed.Seconds ).Append( ad.Messages.bii( 1990 )).Append( elapsed.Milliseconds ).Append( ad.Messages.bii( 2006 ));
            }
			else
			{
                text.AppendLine( this.reporter.GetMessage( 8 )).Append( elapsed.Seconds ).Append( ad.Messages.bii( 1990 )).Append( elapsed.Milliseconds ).Append( ad.Messages.bii( 2006 ));
            }

            return text.ToString();
        }

		#endregion
	}
}
