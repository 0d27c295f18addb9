/*
 * Public entry point that sets up the optimisation objects and runs a job from call parameters.
 * The constructor builds one shared error report and wires the job, runner, combination search and
 * row builder around it. OttimizzaDaPlancia splits a semicolon-separated parameter string,
 * composes text parameters and calls Compute, which initialises the report, configures the job and
 * calls Run. Run processes the grid and, unless writeOnly is set, runs the machines, rebuilds and
 * checks cuts, searches stage combinations and builds output rows. SetDisableList and
 * SetSequenceList must both be called before each OttimizzaDaPlancia call.
 */
namespace RalneVo.OptiCXP
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using RalneVo.CadGeos.v2;

    public class Optimize
    {
        private Technology.TechnologyLoader technology;
        private App.Diagnostics.ErrorReport errors;
        private Cutting.CuttingJob job;
        private Machining.JobRunner runner;
        private Optimizer.CombinationSearch search;
        private PieceSequencing.OptimizedRowBuilder rowBuilder;
        private string version;
        /// <summary>
        /// Read from fields 21 to 23 of the parameter string and passed to the job's Configure.
        /// </summary>
        private short setting1;
        private short setting2;
        private short setting3;
        private bool writeOnly;
        private List<int> disableList;
        private List<int> sequenceList;
        /// <summary>
        /// Set by SetDisableList and SetSequenceList and cleared at the end of each
        /// OttimizzaDaPlancia call that reaches its try block; both must be true for that call to
        /// proceed.
        /// </summary>
        private bool hasDisableList;
        private bool hasSequenceList;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Optimize()
        {
            Startup.Warmup.Prime();
            // The culture is cloned and changed for the constructing thread only. The decimal
            // separator comes from the lookup table and the group separator is emptied, which
            // changes how numbers are formatted and parsed on this thread.
            CultureInfo culture = (CultureInfo) Thread.CurrentThread.CurrentCulture.Clone();
            culture.NumberFormat.NumberDecimalSeparator = u.LookupTable.bcq(0x4fc);
            culture.NumberFormat.NumberGroupSeparator = "";
            Thread.CurrentThread.CurrentCulture = culture;
            CadPnt.LicenseKey = u.LookupTable.bcq(0x502);
            // All parts share one ErrorReport, so an error set by any of them is seen by the
            // checks in Compute, Run and Solve.
            this.technology = new Technology.TechnologyLoader();
            this.errors = new App.Diagnostics.ErrorReport();
            this.job = new Cutting.CuttingJob(this, this.errors);
            this.runner = new Machining.JobRunner(this.errors, this.job, this.technology);
            this.search = new Optimizer.CombinationSearch(this.errors, this.job, this.runner);
            this.rowBuilder = new PieceSequencing.OptimizedRowBuilder(this, this.errors, this.job, this.runner, this.search);
            this.disableList = new List<int>();
            this.sequenceList = new List<int>();
            // The file version is read from the executing assembly's AssemblyFileVersionAttribute
            // and exposed through Version.
            AssemblyFileVersionAttribute customAttribute = (AssemblyFileVersionAttribute) Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyFileVersionAttribute));
            this.version = customAttribute.Version;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Compute(string id, string c2, ref string l1, ref string w1, ref string vx, ref string vy, ref string xs, ref string y6, ref string x9, ref string st, ref string l0, string li, ref string timeTask)
        {
            try
            {
                Stopwatch stopwatch = new Stopwatch();
                // Each step is followed by an error check; on an error, timeTask receives the
                // report's message and the error code is returned.
                this.errors.Initialize(id, this.job);
                if (this.errors.GetErrorCode() != 0)
                {
                    timeTask = this.errors.BuildMessage();
                    return this.errors.GetErrorCode();
                }
                // The ref strings are passed on by value; Compute assigns only timeTask.
                this.job.Configure(id, c2, l1, w1, vx, vy, xs, y6, x9, st, l0, li, this.setting1, this.setting2, this.setting3);
                if (this.errors.GetErrorCode() != 0)
                {
                    timeTask = this.errors.BuildMessage();
                    return this.errors.GetErrorCode();
                }
                // Timing and the report are produced only for EDITOR calls; for other calls,
                // timeTask is left as given on success.
                if (this.job.GetCallType() == Cutting.CuttingJob.TipoChiamata.EDITOR)
                {
                    stopwatch.Start();
                }
                this.Run();
                if (this.errors.GetErrorCode() != 0)
                {
                    timeTask = this.errors.BuildMessage();
                    return this.errors.GetErrorCode();
                }
                if (this.job.GetCallType() == Cutting.CuttingJob.TipoChiamata.EDITOR)
                {
                    stopwatch.Stop();
                    timeTask = this.BuildReport(stopwatch.Elapsed);
                }
            }
            catch (Exception exception)
            {
                // Any exception gives -1, with the exception message placed after a lookup-table
                // prefix.
                timeTask = u.LookupTable.bcq(0x54e) + exception.Message;
                return -1;
            }
            return 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int OttimizzaDaPlancia(string Plancia, string PezzoParams, string LineeInterne, ref List<RowMxPezzoOut> Rows, ref string Errori)
        {
            int result = 0;
            int mode = 0;
            int flags = 0;
            string l1Text = string.Empty;
            string c2Text = string.Empty;
            string startText = string.Empty;
            string w1Text = string.Empty;
            string vyText = string.Empty;
            string txMatPla = string.Empty;
            string liText = string.Empty;
            string txMatStd = string.Empty;
            string l0Text = string.Empty;
            string txMatSecPla = string.Empty;
            // PezzoParams must have at least 24 fields, because index 23 is read, and this parsing
            // runs before the try block. A field that fails to parse leaves its value at 0.
            string[] strArray = PezzoParams.Split(new char[] { ';' });
            int.TryParse(strArray[0], out flags);
            string xp = strArray[1];
            string plan = strArray[2];
            string txPrgView = strArray[3];
            string pz = strArray[4];
            string timeTask = strArray[5];
            string aw = strArray[6];
            int.TryParse(strArray[7], out mode);
            short.TryParse(strArray[0x15], out this.setting1);
            short.TryParse(strArray[0x16], out this.setting2);
            short.TryParse(strArray[0x17], out this.setting3);
            this.job.SetCallType(Cutting.CuttingJob.TipoChiamata.PLANCIA);
            // Both lists must have been set since the last call; otherwise -1 is returned and the
            // flags are left unchanged.
            if (!this.hasDisableList || !this.hasSequenceList)
            {
                Errori = u.LookupTable.bcq(0x5a4);
                return -1;
            }
            try
            {
                w1Text = u.LookupTable.bcq(0x6c6) + xp + u.LookupTable.bcq(0x6d0) + plan + u.LookupTable.bcq(0x6dc) + txPrgView;
                // Mode 1 is raised to 2 before it is ORed into the flags: flags 4 with mode 1
                // gives 6, and flags 4 with mode 3 gives 7.
                if (mode == 1)
                {
                    mode = 2;
                }
                flags |= mode;
                l1Text = u.LookupTable.bcq(0x6e8) + flags.ToString();
                startText = u.LookupTable.bcq(0x6e8) + pz + u.LookupTable.bcq(0x6f2) + timeTask + u.LookupTable.bcq(0x6d0) + aw;
                // LineeInterne goes in as the xs argument and Errori as timeTask, so Compute's
                // message comes back through Errori; Rows is filled only when the result is 0.
                result = this.Compute(Plancia, c2Text, ref l1Text, ref w1Text, ref startText, ref vyText, ref LineeInterne, ref txMatPla, ref txMatStd, ref txMatSecPla, ref l0Text, liText, ref Errori);
                if (result == 0)
                {
                    Rows = this.rowBuilder.Rows();
                }
            }
            catch (Exception exception)
            {
                Errori = u.LookupTable.bcq(0x6fe) + exception.Message;
                result = -1;
            }
            // Clearing both flags here means each call needs fresh SetDisableList and
            // SetSequenceList calls, whether Compute succeeded, failed or threw.
            this.hasDisableList = false;
            this.hasSequenceList = false;
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDisableList(List<int> dsl)
        {
            // Stores the caller's list reference, so later changes the caller makes to that list
            // are seen here.
            this.disableList = dsl;
            this.hasDisableList = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSequenceList(List<int> sel)
        {
            this.sequenceList = sel;
            this.hasSequenceList = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int WriteMxPezzo(string Plancia, string PezzoParams, string LineeInterne, ref string Errori)
        {
            List<RowMxPezzoOut> rows = null;
            // writeOnly makes Run stop after ProcessGrid, so no optimisation takes place. The flag
            // is reset when OttimizzaDaPlancia returns or throws.
            this.writeOnly = true;
            try
            {
                return this.OttimizzaDaPlancia(Plancia, PezzoParams, LineeInterne, ref rows, ref Errori);
            }
            finally
            {
                this.writeOnly = false;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Run()
        {
            // The steps run in order and the chain stops at the first error; with writeOnly set,
            // only ProcessGrid runs.
            this.job.ProcessGrid();
            if (this.errors.GetErrorCode() == 0)
            {
                if (!this.writeOnly)
                {
                    this.runner.RunJob();
                    if (this.errors.GetErrorCode() != 0)
                    {
                        return;
                    }
                    this.job.RebuildLists();
                    if (this.errors.GetErrorCode() != 0)
                    {
                        return;
                    }
                    this.job.CheckCuts(this.runner, this.technology);
                    if (this.errors.GetErrorCode() != 0)
                    {
                        return;
                    }
                    // Machines are arranged just before Solve, which then sets their stages one by
                    // one.
                    this.runner.ArrangeMachines();
                    this.search.Solve();
                    if (this.errors.GetErrorCode() == 0)
                    {
                        this.rowBuilder.BuildRows();
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BuildReport(TimeSpan ts)
        {
            // Message 0x9b always opens the report. Message 170 follows when the row builder
            // failed, and the builder's failure text follows when it is non-empty, each with a
            // blank line after it.
            StringBuilder builder = new StringBuilder(0x3e8);
            builder.AppendLine(this.errors.GetMessage(0x9b)).AppendLine();
            if (this.rowBuilder.HasFailed())
            {
                builder.AppendLine(this.errors.GetMessage(170)).AppendLine();
            }
            if (this.rowBuilder.FailureMessage().Length > 0)
            {
                builder.AppendLine(this.rowBuilder.FailureMessage()).AppendLine();
            }
            return builder.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<int> GetDisableList()
        {
            // Returns the list last given to SetDisableList, or the empty list made by the
            // constructor.
            return this.disableList;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<int> GetSequenceList()
        {
            return this.sequenceList;
        }

        public TipoOrdinamento Ordinamento
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Delegates to the job's sort order.
                return this.job.GetSortOrder();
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

        public enum TipoOrdinamento : short
        {
            AUTOMATICO = 0,
            SEQUENZA = 1
        }
    }
}
