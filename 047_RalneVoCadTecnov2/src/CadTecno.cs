/*
 * Puts up to three sources of machine and tool data behind one COM-visible object. Two are
 * components created by command name as RuntimeCOM: a main one and a plane one. The third is a
 * CadTcnXml source, used when no main command is named. NameCommand and NameMachine choose and
 * configure the sources and reset a two-flag load state. The first gated read then runs UpdatePar
 * through IsValidPar, and later reads reuse that load until the state is reset again. Plane-level
 * reads ask the plane component first and may fall back to the main or XML source, tool and
 * storage reads go to the main component or else the XML source, and missing tool profiles are
 * built here from cone or shape dimensions.
 */
using System;
using System.Reflection;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadTecno.v2
{
    /// <summary>
    /// Most public reads follow one pattern: IsValidPar as a gate, then a fixed order of sources. A
    /// failed gate returns 0, false or an empty string. Only some methods reset their output
    /// parameters before the gate.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public sealed class CadTecno : RalneVo.CadTecno.v2.ICadTecno
    {
		#region    ----------------- Private Varaiable
        /// <summary>
        /// Set only by ScriviArgs from a /p:demotecno argument. When true, LeggiUtensileInfo
        /// translates name queries into kind codes, and LeggiTipoUtensileProfile searches the XML
        /// tool list itself.
        /// </summary>
        private bool m_demoTecno;
        /// <summary>
        /// Stored and returned by nameParent; nothing else in this class reads it.
        /// </summary>
        private string _nParent;
        /// <summary>
        /// Last trace flag set. The setter pushes it only to the sources that exist at that moment;
        /// sources created later by NameCommand or UpdatePar are not given it here.
        /// </summary>
        private bool _isTrace;
        /// <summary>
        /// True once the last load or state read reported ready data, and IsValidPar then returns
        /// true without loading again. StatePar, UpdatePar and the Attrezzaggio and AttrezzaNamed
        /// setters all overwrite it.
        /// </summary>
        private bool m_binitTecno;
        /// <summary>
        /// True once a load was attempted. While m_binitTecno is false, it makes IsValidPar fail at
        /// once instead of retrying UpdatePar on every read. ClearParam(false) resets it so the
        /// next read loads again.
        /// </summary>
        private bool m_bLoadTecno;
        /// <summary>
        /// Cached set-up number from the last Attrezzaggio read or change; a change through
        /// AttrezzaNamed resets it to 0.
        /// </summary>
        private Int16 num_attr;
        /// <summary>
        /// Cached set-up name from the last AttrezzaNamed read or change; a change through
        /// Attrezzaggio empties it.
        /// </summary>
        private string name_attr;
        /// <summary>
        /// Fallback source created lazily by UpdatePar when no main command is named, and dropped
        /// when NameCommand rebuilds the sources. IsDefaultTecno reports whether it exists.
        /// </summary>
        private RalneVo.CadTecno.v2.CadTcnXml _comTcnXml;
        /// <summary>
        /// Arguments for the XML source, set by the constructor or by NameCommand when the main
        /// command is empty. UpdatePar passes them to the XML load and parses them for the demo
        /// flag.
        /// </summary>
        private string m_stArgs;
        /// <summary>
        /// Together with _fromThis, tells the four-argument NameCommand whether myClassSet was just
        /// loaded from a .xml file and must be kept, rather than re-read with an empty path.
        /// </summary>
        private bool m_autoLoadXml;
        /// <summary>
        /// Holds both component entries plus the folder and machine names forwarded to every
        /// source. It is created once per instance in the constructor and never replaced.
        /// </summary>
        private RalneVo.CadTecno.v2.ClassSet myClassSet;
        /// <summary>
        /// Name of the main component; an empty name sends UpdatePar to the XML source instead.
        /// </summary>
        private string m_stCommand;
        /// <summary>
        /// Trimmed arguments for the main component. They are passed to its UpdatePar on every load
        /// and parsed once by ScriviArgs inside NameCommand.
        /// </summary>
        private string m_stComArgs;
        /// <summary>
        /// Main component, created by NameCommand only for a non-empty command. It stays set even
        /// when its Instance is null, and every read that uses it prefers it over the XML source.
        /// </summary>
        private RuntimeCOM _comObject;
        /// <summary>
        /// Name of the plane component. When empty, no plane component is created and UpdatePar
        /// skips the plane load.
        /// </summary>
        private string m_stCommandPlane;
        /// <summary>
        /// Trimmed arguments for the plane component's UpdatePar; unlike the main arguments they
        /// are never scanned for the demo flag.
        /// </summary>
        private string m_stPlaneArgs;
        /// <summary>
        /// Optional plane component. Plane-level reads ask it first, and UpdatePar reports ready
        /// only if its load also succeeds.
        /// </summary>
        private RuntimeCOM _comObjPlane;
        /// <summary>
        /// Set by the two-argument NameCommand just before it calls the four-argument overload, and
        /// cleared there on every call. A direct call to the four-argument overload therefore
        /// always re-reads myClassSet with an empty path.
        /// </summary>
        private bool _fromThis;
		#endregion ----------------- Private Varaiable

		#region    ----------------- Costruttore -----------------
        /// <summary>
        /// Leaves nothing loaded and no sources built, so the first gated read runs UpdatePar. With
        /// no command named, that load creates the XML source with the constructor's empty
        /// arguments.
        /// </summary>
        public CadTecno()
        {
            this._nParent = string.Empty;
            this.name_attr = string.Empty;
            this.m_stArgs = string.Empty;
            this.m_stCommand = string.Empty;
            this.m_stComArgs = string.Empty;
            this.m_stCommandPlane = string.Empty;
            this.m_stPlaneArgs = string.Empty;

            // The clone is needed because the current culture object can be read-only. Setting the
            // copy changes formatting and parsing for all later code on the calling thread, not
            // just this object: 1234.5 stays "1234.5" even under a culture that would write
            // "1.234,5".
            System.Globalization.CultureInfo info = (System.Globalization.CultureInfo)(System.Threading.Thread.CurrentThread.CurrentCulture).Clone();
            info.NumberFormat.NumberDecimalSeparator = ".";
            info.NumberFormat.NumberGroupSeparator = "";
            System.Threading.Thread.CurrentThread.CurrentCulture = info;

            this.m_stArgs = string.Empty;
            this.m_stCommand = string.Empty;
            this.m_stComArgs = string.Empty;
            this._comObject = null;
            this.m_stCommandPlane = string.Empty;
            this.m_stPlaneArgs = string.Empty;
            this._comObjPlane = null;
            // Created before ClearParam and before any NameCommand call, because NameCommand,
            // NameMachine and UpdatePar all read the folder and machine names from it.
            this.myClassSet = new RalneVo.CadTecno.v2.ClassSet();
            this.ClearParam(false);
        }
        /// <summary>
        /// Same set-up as the parameterless constructor, except that stArgs becomes the XML-source
        /// arguments. They are used, and parsed for /p:demotecno, on the first UpdatePar when no
        /// main command has been named.
        /// </summary>
        public CadTecno(string stArgs)
        {
            this._nParent = string.Empty;
            this.name_attr = string.Empty;
            this.m_stArgs = string.Empty;
            this.m_stCommand = string.Empty;
            this.m_stComArgs = string.Empty;
            this.m_stCommandPlane = string.Empty;
            this.m_stPlaneArgs = string.Empty;

            System.Globalization.CultureInfo info = (System.Globalization.CultureInfo)(System.Threading.Thread.CurrentThread.CurrentCulture).Clone();
            info.NumberFormat.NumberDecimalSeparator = ".";
            info.NumberFormat.NumberGroupSeparator = "";
            System.Threading.Thread.CurrentThread.CurrentCulture = info;

            this.m_stArgs = stArgs;
            this.m_stCommand = string.Empty;
            this.m_stComArgs = string.Empty;
            this._comObject = null;
            this.m_stCommandPlane = string.Empty;
            this.m_stPlaneArgs = string.Empty;
            this._comObjPlane = null;
            this.myClassSet = new RalneVo.CadTecno.v2.ClassSet();
            this.ClearParam(false);
        }
        /// <summary>
        /// Runs on the finalizer thread. Both COM components are released through DestroyCOM; the
        /// XML source and the settings only lose their references.
        /// </summary>
        ~CadTecno()
        {
            if (this._comTcnXml != null)
            {
                this._comTcnXml = null;
            }
            if (this._comObject != null)
            {
                this._comObject.DestroyCOM();
                this._comObject = null;
            }
            if (this._comObjPlane != null)
            {
                this._comObjPlane.DestroyCOM();
                this._comObjPlane = null;
            }
            if (this.myClassSet != null)
            {
                this.myClassSet = null;
            }
        }
        #endregion ----------------- Costruttore -----------------
		#region    ----------------- Properties -----------------
		/// <summary>
		/// Reports the version of the process's entry assembly, not of this library. When the host
		/// is unmanaged, for example a COM client, GetEntryAssembly returns null and the catch
		/// turns the resulting exception into an empty string.
		/// </summary>
		public string   Version
		{
			get
			{
                try
                {
                    return Assembly.GetEntryAssembly().GetName().Version.ToString();
                }
                catch
                {
                    return String.Empty;
                }
			}
		}
		/// <summary>
		/// The plane component always receives the flag. If the XML source exists it also takes the
		/// flag and the setter returns, so the main component is updated only when there is no XML
		/// source.
		/// </summary>
		public bool       IsTrace
		{
			get
			{
				return this._isTrace;
			}
			set
			{
				this._isTrace = value;
                if (this._comObjPlane != null)
                {
                    this._comObjPlane.IsTrace = value;
                }
                if (this._comTcnXml != null)
                {
                    this._comTcnXml.IsTrace = value;
                    return;
                }
                else if (this._comObject != null)
                {
					this._comObject.IsTrace = value;
				}
			}
		}
		//get the cuurent error message if COM object generate an error  
		public string          ErrorMessage
		{
            // Only the main component's message is returned. Errors from the XML source are not
            // reported here, and plane errors have their own property.
            get
            {
                if (this._comObject != null)
                {
                    return this._comObject.ErrorMessage;
                }
                return string.Empty;
            }
		}
        /// <summary>
        /// Paired with ErrorMessage and read from the same main component; empty when that
        /// component does not exist.
        /// </summary>
        public string SourceMessage
        {
            get
            {
                if (this._comObject != null)
                {
                    return this._comObject.SourceMessage;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Same as ErrorMessage but for the plane component; empty when no plane component exists.
        /// </summary>
        public string ErrorMessagePlane
        {
            get
            {
                if (this._comObjPlane != null)
                {
                    return this._comObjPlane.ErrorMessage;
                }
                return string.Empty;
            }
        }
        public string SourceMessagePlane
        {
            get
            {
                if (this._comObjPlane != null)
                {
                    return this._comObjPlane.SourceMessage;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Plain stored value with no effect on loading or on which source answers.
        /// </summary>
        public string nameParent
        {
            get
            {
                return this._nParent;
            }
            set
            {
                this._nParent = value;
            }
        }
        /// <summary>
        /// True only after UpdatePar ran with no main command. It stays true until NameCommand
        /// takes its rebuild path; the early-return path keeps the XML source.
        /// </summary>
        public bool IsDefaultTecno
        {
            get
            {
                return (this._comTcnXml != null);
            }
        }
        /// <summary>
        /// Storage flags of the plant that the piece library passes to its engine (bit 2: the
        /// tool storages are global). Kept as the caller sets them; 0 by default.
        /// </summary>
        public int GetGlobalStorages { get; set; }
		#endregion ----------------- Properties -----------------
		
		#region    ----------------- Validation Property -----------------
        /// <summary>
        /// Asks the sources again rather than returning the cached flag: the main component first,
        /// else the XML source, else false. A ready result is then ANDed with the plane component.
        /// The result overwrites m_binitTecno, so reading this property changes later IsValidPar
        /// decisions. Example: main ready but plane not ready gives false, and once a load has been
        /// attempted later reads fail without reloading.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool StatePar
        {
            get
            {
                this.m_binitTecno = false;
                if (this._comObject != null)
                {
                    this.m_binitTecno = this._comObject.StatePar();
                }
                else if (this._comTcnXml != null)
                {
                    this.m_binitTecno = this._comTcnXml.StatePar;
                }
                if ((this._comObjPlane != null) && (this.m_binitTecno))
                {
                    this.m_binitTecno = this._comObjPlane.StatePar();
                }
                return this.m_binitTecno;
            }
        }
        /// <summary>
        /// Goes through IsValidPar, so the first read may load the data, and 0 is returned when
        /// loading fails. A passed gate means the main or XML source answered, and the main one is
        /// asked when present.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public Int16 Attrezzaggio
        {
            get
            {
                if (!this.IsValidPar())
                {
                    return (Int16)0;
                }
                this.num_attr = (this._comObject == null) ? this._comTcnXml.Attrezzaggio : this._comObject.Attrezzaggio;
                return this.num_attr;
            }
            // Ignored when neither source exists yet (the XML source is only created by
            // UpdatePar), when value is negative, or when it equals the number the source
            // currently holds. Example: current 2, value 3 applies; value -1 or 2 does nothing. A
            // change empties the cached name and takes readiness from StatePar.
            set
            {
                if (this._comObject == null)
                {
                    if (this._comTcnXml == null)
                    {
                        return;
                    }
                    // The current number is read from the source, not the cache, so a stale
                    // num_attr cannot make the equality check skip a real change.
                    this.num_attr = this._comTcnXml.Attrezzaggio;
                    if ((value >= (Int16)0) && (value != this.num_attr))
                    {
                        this.name_attr = string.Empty;
                        this._comTcnXml.Attrezzaggio = value;
                        // The cache keeps the number the source reports after the change, not the
                        // requested value.
                        this.num_attr = this._comTcnXml.Attrezzaggio;
                        this.m_binitTecno = this._comTcnXml.StatePar;
                        // Marks the load as attempted without calling UpdatePar, so if StatePar
                        // just reported not ready, IsValidPar will not retry.
                        this.m_bLoadTecno = true;
                    }
                }
                else
                {
                    this.num_attr = this._comObject.Attrezzaggio;
                    if ((value >= (Int16)0) && (value != this.num_attr))
                    {
                        this.name_attr = string.Empty;
                        this._comObject.Attrezzaggio = value;
                        this.num_attr = this._comObject.Attrezzaggio;
                        this.m_binitTecno = this._comObject.StatePar();
                        this.m_bLoadTecno = true;
                    }
                }
            }
        }
        public string AttrezzaNamed
        {
            // Gated like Attrezzaggio. The name is reread from the current source on every call
            // and cached in name_attr. The final else is reached only if the gate passed with
            // neither source set.
            get
            {
                if (!this.IsValidPar())
                {
                    return string.Empty;
                }
                if (this._comObject != null)
                {
                    this.name_attr = this._comObject.AttrezzaNamed;
                }
                else if (this._comTcnXml != null)
                {
                    this.name_attr = this._comTcnXml.AttrezzaNamed;
                }
                else
                {
                    this.name_attr = "";
                }
                return this.name_attr;
            }
            // Null or empty names are ignored, and the comparison is case-insensitive, so "Base"
            // after "BASE" changes nothing. A change resets the cached number to 0, applies the
            // name and keeps the name the source reports. It also updates readiness and the
            // attempted-load flag in the same way as the Attrezzaggio setter.
            set
            {
                if (this._comObject == null)
                {
                    if (this._comTcnXml == null)
                    {
                        return;
                    }
                    this.name_attr = this._comTcnXml.AttrezzaNamed;
                    if ((!string.IsNullOrEmpty(value) && string.Compare(value, this.name_attr, true) != 0))
                    {
                        this.num_attr = (Int16)0;
                        this._comTcnXml.AttrezzaNamed = value;
                        this.name_attr = this._comTcnXml.AttrezzaNamed;
                        this.m_binitTecno = this._comTcnXml.StatePar;
                        this.m_bLoadTecno = true;
                    }
                }
                else
                {
                    this.name_attr = this._comObject.AttrezzaNamed;
                    if ((!string.IsNullOrEmpty(value) && string.Compare(value, this.name_attr, true) != 0))
                    {
                        this.num_attr = (Int16)0;
                        this._comObject.AttrezzaNamed = value;
                        this.name_attr = this._comObject.AttrezzaNamed;
                        this.m_binitTecno = this._comObject.StatePar();
                        this.m_bLoadTecno = true;
                    }
                }
            }
        }
        /// <summary>
        /// Not gated, so it never triggers a load and reads false while neither source exists; the
        /// main component wins over the XML source.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool UtensileAuto
        {
            get
            {
                if (this._comObject != null)
                {
                    return this._comObject.UtensileAuto;
                }
                return ((this._comTcnXml != null) && (this._comTcnXml.UtensileAuto));
            }
        }
		#endregion ----------------- Validation Property -----------------

		#region    ----------------- Name Components Method -----------------
        /// <summary>
        /// A command ending in .xml, in any case, is treated as a settings file: it is read into
        /// myClassSet and the components are chosen from its two entries. Any other command,
        /// including empty or null, becomes the main component with no plane. An entry counts only
        /// when bEnable is above 0 and its command is non-empty.
        /// </summary>
        public bool NameCommand(string stCommand, string stArgs)
        {
            // These two flags let the four-argument overload tell this path from a direct call;
            // both are consumed there.
            this.m_autoLoadXml = false;
            this._fromThis = true;
            if (string.IsNullOrEmpty(stCommand) || (!stCommand.EndsWith(".xml", System.StringComparison.InvariantCultureIgnoreCase)))
            {
                return this.NameCommand(stCommand, stArgs, string.Empty, string.Empty);
            }
            // Set only after the .xml check, so the four-argument overload keeps the myClassSet
            // just read instead of re-reading it with an empty path.
            this.m_autoLoadXml = true;
            this.myClassSet.LeggiFromXML(stCommand);
            if (
                    (this.myClassSet.mClsTecno.bEnable > 0) && (!string.IsNullOrEmpty(this.myClassSet.mClsTecno.stCommand)) &&
                    (this.myClassSet.mClsTecnoPlane.bEnable > 0) && (!string.IsNullOrEmpty(this.myClassSet.mClsTecnoPlane.stCommand))
                    )
            {
                // Both entries usable: the main and plane components are named together. If only
                // the plane entry is usable, the main command is empty, and tool reads later fall
                // to the XML source.
                return this.NameCommand(
                                            this.myClassSet.mClsTecno.stCommand, this.myClassSet.mClsTecno.stArgs,
                                            this.myClassSet.mClsTecnoPlane.stCommand, this.myClassSet.mClsTecnoPlane.stArgs
                                        );
            }
            else if (
                        (this.myClassSet.mClsTecno.bEnable > 0) && (!string.IsNullOrEmpty(this.myClassSet.mClsTecno.stCommand))
                    )
            {
                // Goes back through this overload with the main entry's command. That command is
                // checked again for the .xml suffix, and m_autoLoadXml is reset before the
                // four-argument call.
                return this.NameCommand(
                                            this.myClassSet.mClsTecno.stCommand, this.myClassSet.mClsTecno.stArgs
                                        );
            }
            else if (
                        (this.myClassSet.mClsTecnoPlane.bEnable > 0) && (!string.IsNullOrEmpty(this.myClassSet.mClsTecnoPlane.stCommand)) 
                    )
            {
                return this.NameCommand(
                                            string.Empty, string.Empty,
                                            this.myClassSet.mClsTecnoPlane.stCommand, this.myClassSet.mClsTecnoPlane.stArgs
                                        );
            }
            // No usable entry, so all names are empty and the next load uses the XML source.
            return this.NameCommand(string.Empty, string.Empty, string.Empty, string.Empty);
        }
        /// <summary>
        /// Binds the main and plane components by command name. When neither the current state nor
        /// the new names call for a change, it keeps the sources, marks the data unloaded and returns true. Otherwise
        /// all existing sources are released and rebuilt. Returns false only if a named component
        /// could not be instantiated.
        /// </summary>
        public bool NameCommand(string stCommand, string stArgs, string stCommandPlane, string stArgsPlane)
        {
            // Stored before any rebuild decision, so even the early-return path leaves the new
            // names in place for the next UpdatePar.
            this.m_stCommand = string.IsNullOrEmpty(stCommand) ? string.Empty : stCommand;
            this.m_stCommandPlane = string.IsNullOrEmpty(stCommandPlane) ? string.Empty : stCommandPlane;

            // myClassSet is kept only when the two-argument overload has just loaded it from a
            // .xml file. Any other call re-reads it with an empty path before the folder and
            // machine are forwarded below.
            if (!this._fromThis || !this.m_autoLoadXml)
            {
                this.m_autoLoadXml = false;
                this.myClassSet.LeggiFromXML(string.Empty);
            }
            // Cleared at once so a later direct call is not mistaken for the .xml path.
            this._fromThis = false;
            // Arguments go to the XML source only when there is no main command; otherwise they
            // are kept as m_stComArgs further down.
            if (string.IsNullOrEmpty(this.m_stCommand))
            {
                this.m_stArgs = stArgs;
            }
            // stCheckOut becomes 1 when a plane component exists or a plane command is named, so
            // any plane involvement forces a rebuild.
            int stCheckOut = 0;
            if (this._comObjPlane == null)
            {
                if (string.IsNullOrEmpty(this.m_stCommandPlane))
                {
                }
                else
                {
                    stCheckOut = 1;
                }
            }
            else
            {
                stCheckOut = 1;
            }
            // stCheckIn stays true, forcing a rebuild, when a main command is named or a main
            // component exists without an XML source. It turns false when the main command is
            // empty and either no main component exists or the XML source is in use. Example: a
            // first call with all names empty gives 0 and false, so the early return below is
            // taken.
            bool stCheckIn = true;
            if (this._comObject == null)
            {
                if (string.IsNullOrEmpty(this.m_stCommand))
                {
                    stCheckIn = false;
                }
            }
            if (this._comTcnXml != null)
            {
                if (string.IsNullOrEmpty(this.m_stCommand))
                {
                    stCheckIn = false;
                }
            }
            // Nothing to rebind: the early return keeps the XML source, but passes it the current
            // folder and machine and marks the data unloaded so the new arguments are applied.
            if ((stCheckOut == 0) && (!stCheckIn))
            {
                if (this._comTcnXml != null)
                {
                    this._comTcnXml.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
                }
                this.ClearParam(false);
                return true;
            }
            // From here everything is torn down and rebuilt even if the names did not change, so
            // repeating a call with the same commands restarts the components.
            this.ClearParam(false);
            // Dropping the XML source means UpdatePar creates a fresh one if the main command is
            // empty.
            if (this._comTcnXml != null)
            {
                this._comTcnXml = null;
            }
            if (this._comObject != null)
            {
                this._comObject.DestroyCOM();
                this._comObject = null;
            }
            if (this._comObjPlane != null)
            {
                this._comObjPlane.DestroyCOM();
                this._comObjPlane = null;
            }
            bool stResult = true;
            // Both components are created with the same fixed project name.
            string stProject = "default";
            if (!string.IsNullOrEmpty(this.m_stCommand))
            {
                // The main component is built before the plane one. If it has no Instance the
                // method returns false at once and no plane component is created, although
                // _comObject keeps the wrapper.
                this._comObject = new RalneVo.CadTecno.v2.RuntimeCOM(this.m_stCommand, stProject);
                this.m_stComArgs = string.IsNullOrEmpty(stArgs) ? string.Empty : stArgs.Trim();
                // ScriviArgs first clears the demo flag, so main arguments without /p:demotecno
                // turn demo mode off.
                this.ScriviArgs(this.m_stComArgs);
                if ((this._comObject != null) && (this._comObject.Instance != null))
                {
                    // Folder and machine are forwarded only when at least one of them is
                    // non-empty.
                    if ((!string.IsNullOrEmpty(this.myClassSet.m_stFolder) || (!string.IsNullOrEmpty(this.myClassSet.m_stMachine))))
                    {
                        this._comObject.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
                    }
                }
                else
                {
                    stResult = false;
                }
            }
            if (!stResult)
            {
                return false;
            }
            // With no plane named, success depends on the main component alone.
            if (string.IsNullOrEmpty(this.m_stCommandPlane))
            {
                return true;
            }
            // Plane arguments are trimmed and stored but not scanned for the demo flag.
            this._comObjPlane = new RalneVo.CadTecno.v2.RuntimeCOM(this.m_stCommandPlane, stProject);
            this.m_stPlaneArgs = string.IsNullOrEmpty(stArgsPlane) ? string.Empty : stArgsPlane.Trim();
            if ((this._comObjPlane != null) && (this._comObjPlane.Instance != null))
            {
                if ((!string.IsNullOrEmpty(this.myClassSet.m_stFolder) || (!string.IsNullOrEmpty(this.myClassSet.m_stMachine))))
                {
                    this._comObjPlane.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
                }
                return true;
            }
            // The plane component has no Instance. The result is false, but the main component
            // stays built and _comObjPlane keeps the wrapper.
            return false;
        }
        /// <summary>
        /// Stores the names in myClassSet, where later rebuilds and XML-source creation read them.
        /// They are then forwarded to the main component (or the XML source when there is none) and
        /// to the plane component. ClearParam(false) makes the next gated read reload for the new
        /// machine.
        /// </summary>
        public void NameMachine(string newFolder, string newMachine)
        {
            this.myClassSet.m_stFolder = string.IsNullOrEmpty(newFolder) ? string.Empty : newFolder;
            this.myClassSet.m_stMachine = string.IsNullOrEmpty(newMachine) ? string.Empty : newMachine;
            if (this._comObject != null)
            {
                this._comObject.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
            }
            else if (this._comTcnXml != null)
            {
                this._comTcnXml.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
            }
            if (this._comObjPlane != null)
            {
                this._comObjPlane.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
            }
            this.ClearParam(false);
        }
        #endregion ----------------- Name Components Method -----------------
		
		#region    ----------------- Reading Data -----------------
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool UpdatePar()
        {
            // Setting the attempted-load flag first means a failed load is not retried by
            // IsValidPar until NameCommand or NameMachine resets the state.
            this.m_bLoadTecno = true;
            // A named main command loads only through the main component. If that component was
            // never created the result is false, and the XML source is not used as a fallback.
            if (!string.IsNullOrEmpty(this.m_stCommand))
            {
                if (this._comObject != null)
                {
                    this.m_binitTecno = this._comObject.UpdatePar(this.m_stComArgs);
                }
                else
                {
                    this.m_binitTecno = false;
                }
            }
            else
            {
                // With no main command, the XML source is created on first use and kept for later
                // loads; it receives the stored folder and machine before its first UpdatePar.
                if (this._comTcnXml == null)
                {
                    this._comTcnXml = new RalneVo.CadTecno.v2.CadTcnXml();
                    if (this._comTcnXml != null)
                    {
                        this._comTcnXml.NameMachine(this.myClassSet.m_stFolder, this.myClassSet.m_stMachine);
                    }
                }
                this.m_binitTecno = (this._comTcnXml != null) ? this._comTcnXml.UpdatePar(this.m_stArgs) : false;
                // The demo flag is re-parsed from the XML-source arguments on each load through
                // this branch, after the load itself.
                this.ScriviArgs(this.m_stArgs);
            }
            // bResult stays true when no plane is named, so it matters only for a configured
            // plane. Example: main ready and plane failed gives false; main failed and plane ready
            // still gives false.
            bool bResult = true;
            if (!string.IsNullOrEmpty(this.m_stCommandPlane))
            {
                bResult = (this._comObjPlane != null) ? this._comObjPlane.UpdatePar(this.m_stPlaneArgs) : false;
            }
            if (this.m_binitTecno && (!bResult))
            {
                this.m_binitTecno = false;
            }
            return this.m_binitTecno;
        }
        [System.Runtime.InteropServices.ComVisible(true)]
        public Int64 LeggiRelTecno()
        {
            // When a plane component exists, its value is returned alone, even if it is 0; the
            // main or XML source answers only when there is no plane.
            if (!this.IsValidPar())
            {
                return (Int64)0;
            }
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiRelTecno();
            }
            return (this._comObject == null) ? this._comTcnXml.LeggiRelTecno() : this._comObject.LeggiRelTecno();
        }
        /// <summary>
        /// Adds both values instead of choosing one: 2 from the plane and 5 from the main source
        /// give 7. Without a plane, only the main or XML source counts.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
        public Int64 LeggiRelTecnoMac(Int32 nMac)
        {
            if (!this.IsValidPar())
            {
                return (Int64)0;
            }
            Int64 bResult = 0;
            if (this._comObjPlane != null)
            {
                bResult = this._comObjPlane.LeggiRelTecnoMac(nMac);
            }
            bResult += 
                (this._comObject == null) ?
                this._comTcnXml.LeggiRelTecnoMac(nMac) :
                this._comObject.LeggiRelTecnoMac(nMac);
            return bResult;
        }
        [System.Runtime.InteropServices.ComVisible(true)]
        public Int64 LeggiRelTecnoStore(Int32 nMac)
        {
            // Only the main or XML source answers; the plane component is not asked.
            if (!this.IsValidPar())
            {
                return (Int64)0;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiRelTecnoStore(nMac);
            }
            return this._comTcnXml.LeggiRelTecnoStore(nMac);
        }
        /// <summary>
        /// This call skips the readiness check when the primary or XML source already exists;
        /// otherwise it triggers the lazy load first.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public string LeggiAttrezzaggioTitle(Int16 nAttr)
        {
            if (this._comObject != null)
            {
                return this._comObject.LeggiAttrezzaggioTitle(nAttr);
            }
            if (this._comTcnXml == null)
            {
                // The gate's result is ignored; what matters is whether the load it may trigger
                // created the XML source.
                this.IsValidPar();
            }
            if (this._comTcnXml == null)
            {
                return string.Empty;
            }
            return this._comTcnXml.LeggiAttrezzaggioTitle(nAttr);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public string LeggiImpiantoName()
        {
            // Plane first with no fallback: an existing plane component answers alone, even with
            // an empty name.
            if (!this.IsValidPar())
            {
                return string.Empty;
            }
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiImpiantoName();
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiImpiantoName();
            }
            return this._comTcnXml.LeggiImpiantoName();
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public string LeggiMacchinaName(Int32 nMac)
        {
            // Same rule as LeggiImpiantoName: the plane component answers alone when it exists.
            if (!this.IsValidPar())
            {
                return string.Empty;
            }
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiMacchinaName(nMac);
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiMacchinaName(nMac);
            }
            return this._comTcnXml.LeggiMacchinaName(nMac);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public string LeggiTestaName(Int32 nMac, Int32 nGr)
        {
            // Plane first, but an empty name from the plane falls through to the main or XML
            // source.
            if (!this.IsValidPar())
            {
                return string.Empty;
            }
            string stResult = string.Empty;
            if (this._comObjPlane != null)
            {
                stResult = this._comObjPlane.LeggiTestaName(nMac, nGr);
            }
            if (!string.IsNullOrEmpty(stResult))
            {
                return stResult;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiTestaName(nMac, nGr);
            }
            return this._comTcnXml.LeggiTestaName(nMac, nGr);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public string LeggiStoreName(Int32 nMac, Int32 nStore)
        {
            // Store names come only from the main or XML source.
            if (!this.IsValidPar())
            {
                return string.Empty;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiStoreName(nMac, nStore);
            }
            return this._comTcnXml.LeggiStoreName(nMac, nStore);
        }
        /// <summary>
        /// qValue is zeroed only after the gate, so on a failed load the caller's value is left as
        /// it was. Null names become empty before forwarding. An existing plane component answers
        /// alone; its false result does not fall back.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiImpiantoInfo( Int32 nUnit, Int64 nKind, string nName, ref double qValue)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            qValue = 0;
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiImpiantoInfo(nUnit, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiImpiantoInfo(nUnit, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiImpiantoInfo(nUnit, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
		}
        /// <summary>
        /// Text form with the same routing as the numeric overload. It is hidden from COM, so COM
        /// clients see only the numeric form.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiImpiantoInfo(Int32 nUnit, Int64 nKind, string nName, ref string sValue)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            sValue = string.Empty;
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiImpiantoInfo(nUnit, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            else if (this._comObject != null)
            {
                return this._comObject.LeggiImpiantoInfo(nUnit, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiImpiantoInfo(nUnit, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        /// <summary>
        /// The plane's machine count wins only when it is positive; 0 or a negative count falls
        /// back. Example: plane 0 and main 3 give 3.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public Int32      LeggiNumMacImpianto()
        {
            if (!this.IsValidPar())
            {
                return (Int32)0;
            }
            Int32 numResult = 0;
            if (this._comObjPlane != null)
            {
                numResult = this._comObjPlane.LeggiNumMacImpianto();
            }
            if (numResult > 0)
            {
                return numResult;
            }
            return (this._comObject == null) ? this._comTcnXml.LeggiNumMacImpianto() : this._comObject.LeggiNumMacImpianto();
		}
        /// <summary>
        /// Same rule per machine: a positive group count from the plane wins, otherwise the main or
        /// XML source answers.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public Int32      LeggiNumGruppiMac( Int32 nMac)
        {
            if (!this.IsValidPar())
            {
                return (Int32)0;
            }
            Int32 numResult = 0;
            if (this._comObjPlane != null)
            {
                numResult = this._comObjPlane.LeggiNumGruppiMac(nMac);
            }
            if (numResult > 0)
            {
                return numResult;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiNumGruppiMac(nMac);
            }
            return this._comTcnXml.LeggiNumGruppiMac(nMac);
        }
        /// <summary>
        /// Plane first; a false result falls back to the main or XML source. The limits are not
        /// reset here, so they keep the caller's values unless a source writes them.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiLimitiAsse(Int32 nUnit, Int32 nMac, Int32 nAxe, ref double qAxeMin, ref double qAxeMax)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            bool bResult = false;
            if (this._comObjPlane != null)
            {
                bResult = this._comObjPlane.LeggiLimitiAsse(nUnit, nMac, nAxe, ref qAxeMin, ref qAxeMax);
            }
            if (bResult)
            {
                return true;
            }
            else if (this._comObject != null)
            {
                return this._comObject.LeggiLimitiAsse(nUnit, nMac, nAxe, ref qAxeMin, ref qAxeMax);
            }
            return (this._comTcnXml.LeggiLimitiAsse(nUnit, nMac, nAxe, ref qAxeMin, ref qAxeMax));
        }
        /// <summary>
        /// Plane first, then the main or XML source when the plane returns false. None of the
        /// outputs are reset here.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiArea(Int32 nUnit, Int32 nMac, Int32 nArea, ref string Title, ref Int32 nTipo, ref double qX, ref double qY, ref double qZ)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            bool bResult = false;
            if (this._comObjPlane != null)
            {
                bResult = this._comObjPlane.LeggiArea(nUnit, nMac, nArea, ref Title, ref nTipo, ref qX, ref qY, ref qZ);
            }
            if (bResult)
            {
                return true;
            }
            bResult =
                (this._comObject == null) ?
                this._comTcnXml.LeggiArea(nUnit, nMac, nArea, ref Title, ref nTipo, ref qX, ref qY, ref qZ) :
                this._comObject.LeggiArea(nUnit, nMac, nArea, ref Title, ref nTipo, ref qX, ref qY, ref qZ);
            if (bResult)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// An existing plane component answers alone; only without one are the main or XML source
        /// asked. qValue is zeroed after the gate.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiMacchinaInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref double qValue)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            qValue = 0;
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiMacchinaInfo(nUnit, nMac, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiMacchinaInfo(nUnit, nMac, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiMacchinaInfo(nUnit, nMac, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiMacchinaInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref string sValue)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            sValue = string.Empty;
            if (this._comObjPlane != null)
            {
                return this._comObjPlane.LeggiMacchinaInfo(nUnit, nMac, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            else if (this._comObject != null)
            {
                return this._comObject.LeggiMacchinaInfo(nUnit, nMac, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiMacchinaInfo(nUnit, nMac, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        /// <summary>
        /// Unlike LeggiMacchinaInfo, a false answer from the plane falls back to the main or XML
        /// source. qValue is reset only once, before the plane call.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiTestaInfo(Int32 nUnit, Int32 nMac, Int32 nGr, Int64 nKind, string nName, ref double qValue)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            qValue = 0;
            bool bResult = false;
            if (this._comObjPlane != null)
            {
                bResult =  this._comObjPlane.LeggiTestaInfo(nUnit, nMac, nGr, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            if (bResult)
            {
                return true;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiTestaInfo(nUnit, nMac, nGr, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiTestaInfo(nUnit, nMac, nGr, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
		}
        [System.Runtime.InteropServices.ComVisible(false)]
		public bool       LeggiTestaInfo(Int32 nUnit, Int32 nMac, Int32 nGr, Int64 nKind, string nName, ref string sValue)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            sValue = string.Empty;
            bool bResult = false;
            if (this._comObjPlane != null)
            {
                bResult = this._comObjPlane.LeggiTestaInfo(nUnit, nMac, nGr, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            if (bResult)
            {
                return true;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiTestaInfo(nUnit, nMac, nGr, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiTestaInfo(nUnit, nMac, nGr, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
		}
        /// <summary>
        /// Tool counts come only from the main or XML source; LeggiTipoUtensileProfile reads the
        /// same count directly from the XML source.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public Int32      LeggiNumUtMacGruppo( Int32 nMac,  Int32 nGru)
        {
            if (!this.IsValidPar())
            {
                return (Int32)0;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiNumUtMacGruppo(nMac, nGru);
            }
            return this._comTcnXml.LeggiNumUtMacGruppo(nMac, nGru);
        }
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileIs(Int32 nMac, Int32 nGr, Int32 nT)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileIs(nMac, nGr, nT);
            }
            return this._comTcnXml.LeggiUtensileIs(nMac, nGr, nT);
        }
        /// <summary>
        /// qValue is zeroed before the gate, so a failed load returns false with 0. Only the main
        /// or XML source is asked.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileInfo(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, Int64 nKind, string nName, ref double qValue)
        {
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            // Demo mode turns a name-only query (kind 0 or less with a name) into a query by a
            // fixed kind code with no name. The name match is case-insensitive. A name outside the
            // six listed leaves the code at 0, so the source gets kind 0 and an empty name.
            if (this.m_demoTecno && (nKind <= 0) && (!string.IsNullOrEmpty(nName)))
            {
                Int64 nKindDemo = 0;
                if (string.Compare(nName, "DiameterNominal", true) == 0)
                {
                    nKindDemo = 1002;
                }
                else if (string.Compare(nName, "Toolkind", true) == 0)
                {
                    nKindDemo = 1001;
                }
                else if (string.Compare(nName, "LengthNominal", true) == 0)
                {
                    nKindDemo = 100;
                }
                else if (string.Compare(nName, "OffsetZ", true) == 0)
                {
                    nKindDemo = 101;
                }
                else if (string.Compare(nName, "OffsetY", true) == 0)
                {
                    nKindDemo = 102;
                }
                else if (string.Compare(nName, "MaxSpindleSpeed", true) == 0)
                {
                    nKindDemo = 121;
                }
                // The translated query replaces the normal branch below; the main component still
                // wins over the XML source.
                if (this._comObject != null)
                {
                    return this._comObject.LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKindDemo, string.Empty, ref qValue);
                }
                return this._comTcnXml.LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKindDemo, string.Empty, ref qValue);
            }

            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        /// <summary>
        /// Text form with no demo translation: the name is always passed as given.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
		public bool       LeggiUtensileInfo(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, Int64 nKind, string nName, ref string sValue)
        {
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiUtensileInfo(nUnit, nMac, nGr, nldSubGr, nT, nPos, nKind, string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public string LeggiUtensileName( Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos)
        {
            if (!this.IsValidPar())
            {
                return string.Empty;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileName(nMac, nGr, nldSubGr, nT, nPos);
            }
            return this._comTcnXml.LeggiUtensileName(nMac, nGr, nldSubGr, nT, nPos);
        }
        #region    ----------------- Shape -----------------
        /// <summary>
        /// Routed like other tool reads; LeggiTipoUtensileProfile and LeggiUtensileCheck compare
        /// tools by this value.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileDiametro(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, ref double qValue)
        {
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileDiametro(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qValue);
            }
            return this._comTcnXml.LeggiUtensileDiametro(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qValue);
        }
        /// <summary>
        /// Outputs are zeroed before the gate, and the three point strings pass through unchanged.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileDiametroBeta(
                                                        Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos,
                                                        double qAxeBeta, Int32 nSide, Int32 nOrZ,
                                                        string bsPnt1, string bsPnt2, string bsPnt3,
                                                        ref double qValue)
        {
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileDiametroBeta(
                                                                    nUnit, nMac, nGr, nldSubGr, nT, nPos,
                                                                    qAxeBeta, nSide, nOrZ,
                                                                    bsPnt1, bsPnt2, bsPnt3,
                                                                    ref qValue);
            }
            return this._comTcnXml.LeggiUtensileDiametroBeta(
                                                                nUnit, nMac, nGr, nldSubGr, nT, nPos,
                                                                qAxeBeta, nSide, nOrZ,
                                                                bsPnt1, bsPnt2, bsPnt3,
                                                                ref qValue);
        }
        /// <summary>
        /// Variant with all three points in one string, hidden from COM.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
		public bool       LeggiUtensileDiametroBeta(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, double qAxeBeta, Int32 nSide, Int32 nOrZ, string bsPnt123,
                                                ref double qValue)
        {
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileDiametroBeta(nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ, bsPnt123, ref qValue);
            }
            return this._comTcnXml.LeggiUtensileDiametroBeta(nUnit, nMac, nGr, nldSubGr, nT, nPos, qAxeBeta, nSide, nOrZ, bsPnt123, ref qValue);
        }
        /// <summary>
        /// iValue is zeroed before the gate, so a failed load returns 0.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileRotazione(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, ref Int32 iValue)
        {
            iValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileRotazione(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref iValue);
            }
            return this._comTcnXml.LeggiUtensileRotazione(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref iValue);
        }
        /// <summary>
        /// All six outputs are zeroed before the gate, so a failure leaves zeros.
        /// LeggiUtensileProfile builds a profile from these values when no source supplies one.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileCono(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, ref double qDiam, ref double qLength, ref double qLC, ref double qAngle, ref double qRflat, ref double qRadius)
        {
            qDiam = 0;
            qLength = 0;
            qLC = 0;
            qAngle = 0;
            qRflat = 0;
            qRadius = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileCono(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qDiam, ref qLength, ref qLC, ref qAngle, ref qRflat, ref qRadius);
            }
            return this._comTcnXml.LeggiUtensileCono(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qDiam, ref qLength, ref qLC, ref qAngle, ref qRflat, ref qRadius);
        }
        /// <summary>
        /// LeggiUtensileProfile calls this with its qAngle, qRflat and qRadius in the qDa, qRA1 and
        /// qRA2 slots, so inside that method those names hold shape values.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileShape(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, ref double qDiam, ref double qLength, ref double qLC, ref double qDa, ref double qRA1, ref double qRA2)
        {
            qDiam = 0;
            qLength = 0;
            qDa = 0;
            qRA1 = 0;
            qRA2 = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileShape(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qDiam, ref qLength, ref qLC, ref qDa, ref qRA1, ref qRA2);
            }
            return this._comTcnXml.LeggiUtensileShape(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qDiam, ref qLength, ref qLC, ref qDa, ref qRA1, ref qRA2);
        }
        /// <summary>
        /// Returns the source's own profile when it has one. Otherwise it derives a profile from
        /// cone data, and if the cone read fails, from shape data. The result is a table of rows by
        /// 5 columns whose row 0 is always (1,0,0,0,0). Column 0 holds a segment code (1, 2, 3 or
        /// -1), columns 1 and 2 a point as half-diameter and length, and columns 3 and 4 extra
        /// values for codes 2, 3 and -1. Unused rows stay all zero, so code 0 marks the unused
        /// tail.
        /// </summary>
        public bool LeggiUtensileProfile(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, ref double[,] varPath)
        {
            varPath = null;
            if (!this.IsValidPar())
            {
                return false;
            }
            bool bResult =
                        (this._comObject == null) ?
                        this._comTcnXml.LeggiUtensileProfile(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref varPath) :
                        this._comObject.LeggiUtensileProfile(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref varPath);
            if (bResult)
            {
                return bResult;
            }
            // Tolerance for every comparison below; its value depends on nUnit.
            double epsilon = CadTcnXml.EpsilonQuota(nUnit);

            double qDiam = 0;
            double qLength = 0;
            double qLC = 0;
            double qAngle = 0;
            double qRflat = 0;
            double qRadius = 0;
            int num_point = 0, num_col = 0, num_row = 0;

            //--- Lettura cono
            if (this.LeggiUtensileCono(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qDiam, ref qLength, ref qLC, ref qAngle, ref qRflat, ref qRadius))
            {
                // A cone needs a cutting length of at least epsilon. Below that there is no
                // profile, and the shape fallback is not tried either.
                if (qLC < epsilon)
                {
                    return false;
                }
                // At most five rows: the start, an optional tip row, the optional qLC row, the
                // qLength row and the closing row on the axis.
                num_point = 5;
                num_col = 5;
                varPath = new double[num_point, num_col];
                if (varPath == null)
                {
                    return false;
                }
                for (num_point = 0; num_point < 5; num_point++)
                {
                    for (num_col = 0; num_col < 5; num_col++)
                    {
                        varPath[num_point, num_col] = 0;
                    }
                }
                num_point = num_col = num_row = 0;
                varPath[num_point, num_row] = 1;
                // Plain tip (neither qRflat nor qRadius): with qDiam 10, qLC 30 and qLength 50 the
                // rows after the start are (5,30), (5,50) and (0,50). If qLength equals qLC within
                // epsilon, the (5,30) row is left out and the last row stays zero.
                if ((Math.Abs(qRflat) <= epsilon) && (Math.Abs(qRadius) <= epsilon))
                {
                    if (Math.Abs(qLength - qLC) > epsilon)
                    {
                        varPath[++num_point, num_col = 0] = 1;
                        varPath[num_point, ++num_col] = qDiam * 0.5;
                        varPath[num_point, ++num_col] = qLC;
                    }
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = qLength;
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = 0;
                    varPath[num_point, ++num_col] = qLength;
                }
                else if ((Math.Abs(qRflat) > epsilon) && (Math.Abs(qRadius) < epsilon))
                {
                    // Flat tip only: a row (qRflat,0) follows the start before the same side rows,
                    // so qRflat 2 with qDiam 10 adds (2,0).
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = qRflat;
                    varPath[num_point, ++num_col] = 0;
                    if (Math.Abs(qLength - qLC) > epsilon)
                    {
                        varPath[++num_point, num_col = 0] = 1;
                        varPath[num_point, ++num_col] = qDiam * 0.5;
                        varPath[num_point, ++num_col] = qLC;
                    }
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = qLength;
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = 0;
                    varPath[num_point, ++num_col] = qLength;
                }
                else
                {
                    // Prima si converte angolo in retta
                    RalneVo.CadGeos.v2.CAD_LINE2D line;
                    line = default(RalneVo.CadGeos.v2.CAD_LINE2D);
                    // CadLine.LinPntLengthAng is given the point (0,qRadius), the length qRadius
                    // and the angle -qAngle. Its end point p2 becomes the tip row with code 3 and
                    // (0,qRadius) in columns 3 and 4. qRflat is not used in this branch.
                    RalneVo.CadGeos.v2.CadLine.LinPntLengthAng(0, new CAD_PNT2D(0, qRadius), qRadius, -qAngle, ref line);
                    varPath[++num_point, num_col = 0] = 3;
                    varPath[num_point, ++num_col] = line.p2.x;
                    varPath[num_point, ++num_col] = line.p2.y;
                    varPath[num_point, ++num_col] = 0;
                    varPath[num_point, ++num_col] = qRadius;
                    if (Math.Abs(qLength - qLC) > epsilon)
                    {
                        varPath[++num_point, num_col = 0] = 1;
                        varPath[num_point, ++num_col] = qDiam * 0.5;
                        varPath[num_point, ++num_col] = qLC;
                    }
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = qLength;
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = 0;
                    varPath[num_point, ++num_col] = qLength;
                }
                return true;
            }
            //--- Lettura Shape
            if (this.LeggiUtensileShape(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qDiam, ref qLength, ref qLC, ref qAngle, ref qRflat, ref qRadius))
            {
                // In the shape fallback qAngle, qRflat and qRadius hold the shape's qDa, qRA1 and
                // qRA2. With no qDa, qRA1 must be non-zero, and |qRA1|+|qRA2| must stay below both
                // qLength and half of qDiam, each plus epsilon. Their product must also stay below
                // epsilon. Example: qDiam 20, qLength 50, qRA1 4 and qRA2 -2 pass (6 < 10, product
                // -8).
                if (qAngle <= epsilon)
                {
                    if (Math.Abs(qRflat) < epsilon)
                    {
                        return false;
                    }
                    if (Math.Abs(qRflat) + Math.Abs(qRadius) >= qLength + epsilon)
                    {
                        return false;
                    }
                    if (Math.Abs(qRflat) + Math.Abs(qRadius) >= qDiam * 0.5 + epsilon)
                    {
                        return false;
                    }
                    if ((Math.Abs(qRadius) >= epsilon) && (qRflat * qRadius >= epsilon))
                    {
                        return false;
                    }
                }
                else
                {
                    // With qDa set, qDa must stay below half of qDiam and qLC below qLength, each
                    // plus epsilon. The Min calls then clip values that exceed those limits by
                    // less than epsilon.
                    if (qAngle >= qDiam * 0.5 + epsilon)
                    {
                        return false;
                    }
                    if (qLC >= qLength + epsilon)
                    {
                        return false;
                    }
                    qAngle = Math.Min(qAngle, qDiam * 0.5);
                    qLC = Math.Min(qLC, qLength);
                }
                // Up to six rows: the start, a base row, an optional qRA2 row, the qRA1 row, the
                // qLength row and the closing row. The qDa branch uses at most five and leaves the
                // rest zero.
                num_point = 6;
                num_col = 5;
                varPath = new double[num_point, num_col];
                if (varPath == null)
                {
                    return false;
                }
                for (num_point = 0; num_point < 6; num_point++)
                {
                    for (num_col = 0; num_col < 5; num_col++)
                    {
                        varPath[num_point, num_col] = 0;
                    }
                }
                num_point = num_col = num_row = 0;
                varPath[num_point, num_row] = 1;
                if (qAngle <= epsilon)
                {
                    varPath[++num_point, num_col = 0] = 1;
                    // The base radius is half the diameter minus both radii, never below 0.
                    // Continuing the example: 10 - 4 - 2 = 4 gives the row (4,0).
                    varPath[num_point, ++num_col] = Math.Max(qDiam * 0.5 - Math.Abs(qRflat) - Math.Abs(qRadius), 0);
                    varPath[num_point, ++num_col] = 0;
                    if (Math.Abs(qRadius) >= epsilon)
                    {
                        // qRA2 row: code 2 if positive, 3 if negative. Its point moves out and up
                        // by |qRA2|, giving (6,2) in the example. Columns 3 and 4 get (its own x,
                        // 0) when positive, or (previous x, |qRA2|) when negative, which gives
                        // (4,2) here.
                        varPath[++num_point, num_col = 0] = (qRadius > 0) ? 2 : 3;
                        varPath[num_point, ++num_col] =
                        varPath[num_point - 1, num_col] + Math.Abs(qRadius);
                        varPath[num_point, ++num_col] = Math.Abs(qRadius);
                        if (qRadius > 0)
                        {
                            varPath[num_point, ++num_col] = varPath[num_point, 1];
                            varPath[num_point, ++num_col] = 0;
                        }
                        else
                        {
                            varPath[num_point, ++num_col] = varPath[num_point - 1, 1];
                            varPath[num_point, ++num_col] = Math.Abs(qRadius);
                        }
                    }
                    // qRA1 row, with the code chosen by sign as above. The point is (half
                    // diameter, previous length + |qRA1|), so (10,6) after the example's 2.
                    // Columns 3 and 4 get (10, previous length) when positive, or (half diameter +
                    // qRA1, its own length) when negative.
                    varPath[++num_point, num_col = 0] = (qRflat > 0) ? 2 : 3;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = varPath[num_point - 1, 2] + Math.Abs(qRflat);
                    if (qRflat > 0)
                    {
                        varPath[num_point, ++num_col] = qDiam * 0.5;
                        varPath[num_point, ++num_col] = varPath[num_point - 1, 2];
                    }
                    else
                    {
                        varPath[num_point, ++num_col] = qDiam * 0.5 + qRflat;
                        varPath[num_point, ++num_col] = varPath[num_point, 2];
                    }
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = qLength;
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = 0;
                    varPath[num_point, ++num_col] = qLength;
                }
                else
                {
                    // qDa branch: an optional base row (half diameter - qDa, 0) unless qDa equals
                    // half the diameter, then one row with code -1 holding (half diameter, qLC,
                    // qRA2, qRA1). Example: qDiam 20, qDa 3 and qLC 5 give (7,0) and then (10,5)
                    // with code -1.
                    if (Math.Abs((qDiam * 0.5) - qAngle) > epsilon)
                    {
                        varPath[++num_point, num_col = 0] = 1;
                        varPath[num_point, ++num_col] = qDiam * 0.5 - qAngle;
                        varPath[num_point, ++num_col] = 0;
                    }
                    varPath[++num_point, num_col = 0] = -1;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = qLC;
                    varPath[num_point, ++num_col] = qRadius;
                    varPath[num_point, ++num_col] = qRflat;
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = qDiam * 0.5;
                    varPath[num_point, ++num_col] = qLength;
                    varPath[++num_point, num_col = 0] = 1;
                    varPath[num_point, ++num_col] = 0;
                    varPath[num_point, ++num_col] = qLength;
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Only the source's profile read comes first here. Its result is final when it succeeds,
        /// when a main component exists, or when demo mode is off; only otherwise does the XML-only
        /// demo search below run.
        /// </summary>
        public bool LeggiTipoUtensileProfile(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nTipo, double diameter, ref double[,] varPath)
        {
            varPath = null;
            if (!this.IsValidPar())
            {
                return false;
            }
            bool bResult =
                        (this._comObject == null) ?
                        this._comTcnXml.LeggiTipoUtensileProfile(nUnit, nMac, nGr, nldSubGr, nTipo, diameter, ref varPath) :
                        this._comObject.LeggiTipoUtensileProfile(nUnit, nMac, nGr, nldSubGr, nTipo, diameter, ref varPath);

            if (bResult || (this._comObject != null) || (!this.m_demoTecno))
            {
                return bResult;
            }
            //----- Siamo in caso demo
            double epsilon = CadTcnXml.EpsilonQuota(nUnit);
            // A type of 0 or less, or a diameter below epsilon, cannot match any tool.
            if ((nTipo <= 0) || (diameter < epsilon))
            {
                return false;
            }
            // The tool count is read straight from the XML source, which is the only source left
            // at this point.
            int n = this._comTcnXml.LeggiNumUtMacGruppo(nMac, nGr);
            if (n == 0)
            {
                return false;
            }
            double QI = 0;
            // Tools are numbered from 1, and the first match wins. A match needs the value read
            // with kind 1001 and no name, truncated to Int32, to equal nTipo, and its diameter to
            // be within epsilon of the request. Example: 8.0 requested matches 8.0004 with an
            // epsilon of 0.001. QI is reused for both reads.
            for (int i = 1; i <= n; i++)
            {
                if ((this.LeggiUtensileInfo(nUnit, nMac, nGr, 0, i, 0, 1001, "", ref QI)) &&
                    (nTipo == (Int32)QI) &&
                     (this.LeggiUtensileDiametro(nUnit, nMac, nGr, 0, i, 0, ref QI)) &&
                    (Math.Abs(QI - diameter) <= epsilon))
                {
                    // The matching tool's profile is built at position 0, while nldSubGr is passed
                    // through even though the match reads used subgroup 0.
                    return this.LeggiUtensileProfile(nUnit, nMac, nGr, nldSubGr, i, 0, ref varPath);
                }
            }
            return false;
        }
        #endregion ----------------- Shape -----------------
        #region    ----------------- Shape Face -----------------	
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiFacciaUtensile(Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, Int32 nSide, Int32 nOrZ, string bsPnt1, string bsPnt2, string bsPnt3)
        {
            // No plane involvement: the main component answers first, else the XML source.
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3);
            }
            return this._comTcnXml.LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiFacciaUtensile(Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, Int32 nSide, Int32 nOrZ, string bsPnt123)
        {
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt123);
            }
            return this._comTcnXml.LeggiFacciaUtensile(nMac, nGr, nldSubGr, nT, nPos, nSide, nOrZ, bsPnt123);
        }
        #endregion ----------------- Shape Face -----------------
        #region    ----------------- Tool AUTO -----------------	
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileAuto(Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nSide, Int32 nOrZ,
                                                            string bsPnt1, string bsPnt2, string bsPnt3, 
                                                            ref Int32 nMacDef, ref Int32 nGrDef, ref Int32 nldSubGrDef, ref Int32 nTDef, ref Int32 nPosDef)
        {
            // The outputs are defaulted before the gate to the requested machine, group and
            // subgroup with tool and position 0, so a failed load returns false with these
            // defaults.
            nMacDef = nMac;
            nGrDef = nGr;
            nldSubGrDef = nldSubGr;
            nTDef = 0;
            nPosDef = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3, ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
            }
            return this._comTcnXml.LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt1, bsPnt2, bsPnt3, ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiUtensileAuto(Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nSide, Int32 nOrZ, string bsPnt123, 
                                                            ref Int32 nMacDef, ref Int32 nGrDef, ref Int32 nldSubGrDef, ref Int32 nTDef, ref Int32 nPosDef)
        {
            // Same defaults and routing as the three-point form.
            nMacDef = nMac;
            nGrDef = nGr;
            nldSubGrDef = nldSubGr;
            nTDef = 0;
            nPosDef = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, 
                                                                        nOrZ, bsPnt123, 
                                                                        ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
            }
            return this._comTcnXml.LeggiUtensileAuto(nMac, nGr, nldSubGr, nSide, nOrZ, bsPnt123,
                                                                        ref nMacDef, ref nGrDef, ref nldSubGrDef, ref nTDef, ref nPosDef);
        }
        #endregion ----------------- Tool AUTO -----------------
        #region    ----------------- Fulcrum -----------------	
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       CalcolaUtensileFulcro(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 nPos, ref double qValX, ref double qValY, ref double qValZ)
        {
            // Outputs are zeroed before the gate; the main component answers first, else the XML
            // source.
            qValX = 0;
            qValY = 0;
            qValZ = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.CalcolaUtensileFulcro(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qValX, ref qValY, ref qValZ);
            }
            return this._comTcnXml.CalcolaUtensileFulcro(nUnit, nMac, nGr, nldSubGr, nT, nPos, ref qValX, ref qValY, ref qValZ);
        }
        #endregion ----------------- Fulcrum -----------------	
        #region    ----------------- Oriented Method -----------------	
        public bool CalcolaOrientedPoint(Int32 nUnit,
                                                RalneVo.CadGeos.v2.CAD_PNT3D pntDim, bool bFaceExt,
                                                RalneVo.CadGeos.v2.CAD_FACE3D face, RalneVo.CadGeos.v2.CAD_PNT3D pnt,
                                                double beta, double alfa, string bsPars, double epsQ,
                                                ref RalneVo.CadGeos.v2.CAD_PNT3D pStart, ref RalneVo.CadGeos.v2.CAD_PNT3D pEnd, ref RalneVo.CadGeos.v2.CAD_PNT3D pFace)
        {
            // Inputs pass unchanged to the main component, or to the XML source; the plane
            // component is not used.
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.CalcolaOrientedPoint(
                                                                    nUnit,
                                                                    pntDim, bFaceExt,
                                                                    face, pnt,
                                                                    beta, alfa, bsPars, epsQ,
                                                                    ref pStart, ref pEnd, ref pFace);
            }
            return this._comTcnXml.CalcolaOrientedPoint(
                                                                    nUnit,
                                                                    pntDim, bFaceExt,
                                                                    face, pnt,
                                                                    beta, alfa, bsPars, epsQ,
                                                                    ref pStart, ref pEnd, ref pFace);
        }
        public bool CalcolaOrientedPoint(Int32 nUnit,
                                RalneVo.CadGeos.v2.CAD_PNT3D pntDim, bool bFaceExt,
                                RalneVo.CadGeos.v2.CAD_FACE3D face, RalneVo.CadGeos.v2.CAD_LINE3D line,
                                double beta, double alfa, string bsPars, double epsQ,
                                ref RalneVo.CadGeos.v2.CAD_LINE3D pStart, ref RalneVo.CadGeos.v2.CAD_LINE3D pEnd, ref RalneVo.CadGeos.v2.CAD_LINE3D pFace)
        {
            // Line form of the same call with the same routing.
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.CalcolaOrientedPoint(
                                                                    nUnit,
                                                                    pntDim, bFaceExt,
                                                                    face, line,
                                                                    beta, alfa, bsPars, epsQ,
                                                                    ref pStart, ref pEnd, ref pFace);
            }
            return this._comTcnXml.CalcolaOrientedPoint(
                                                                    nUnit,
                                                                    pntDim, bFaceExt,
                                                                    face, line,
                                                                    beta, alfa, bsPars, epsQ,
                                                                    ref pStart, ref pEnd, ref pFace);
        }
        #endregion ----------------- Oriented Method -----------------	
        #region    ----------------- Tool Check -----------------	
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiMacchinaToolCheck(Int32 nMac, ref Int32 numFamilies, ref Int32 numChidren)
        {
            // Counts are zeroed only after the gate, so on a failed load the caller's values stay.
            // A false answer from the plane falls back to the main or XML source.
            if (!this.IsValidPar())
            {
                return false;
            }
            numFamilies = 0;
            numChidren = 0;
            bool bResult = false;
            if (this._comObjPlane != null)
            {
                bResult = this._comObjPlane.LeggiMacchinaToolCheck(nMac, ref numFamilies, ref numChidren);
            }
            if (bResult)
            {
                return true;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiMacchinaToolCheck(nMac, ref numFamilies, ref numChidren);
            }
            return this._comTcnXml.LeggiMacchinaToolCheck(nMac, ref numFamilies, ref numChidren);
        }
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       IsUtensileChecked(Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT)
        {
            // Main or XML source only. LeggiUtensileCheck uses this both for the starting tool and
            // to reject candidates.
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.IsUtensileChecked(nMac, nGr, nldSubGr, nT);
            }
            return this._comTcnXml.IsUtensileChecked(nMac, nGr, nldSubGr, nT);
        }
        [System.Runtime.InteropServices.ComVisible(true)]
		public bool       LeggiUtensileCheck(Int32 nUnit, Int32 nMac, Int32 nGr, Int32 nldSubGr, Int32 nT, Int32 lastFamily, Int32 lastChidren, Int32 nSide, double fiDelta,
                                ref Int32 nGrChg, ref Int32 nldSubGrChg, ref Int32 nTChg, ref Int32 matchFamily, ref Int32 matchChidren)
        {
            // Looks for a replacement for tool nT, and the starting tool must pass
            // IsUtensileChecked on the main or XML source. When the plane reports tool-check data
            // for the machine, this method walks the plane's candidates itself; otherwise the
            // whole search is delegated. True with zeros in nGrChg, nldSubGrChg and nTChg means no
            // further candidate.
            if (!this.IsValidPar())
            {
                return false;
            }
            // Outputs are set after the gate: no match numbers yet, and the change equal to the
            // input tool.
            matchFamily = 0;
            matchChidren = 0;
            nGrChg = nGr;
            nldSubGrChg = nldSubGr;
            nTChg = nT;
            bool bResult = (this._comObject == null) ? 
                            this._comTcnXml.IsUtensileChecked(nMac, nGr, nldSubGr, nT) : 
                            this._comObject.IsUtensileChecked(nMac, nGr, nldSubGr, nT);
            if (!bResult)
            {
                return false;
            }
            Int32 selFamilies = 0, selChidren = 0;
            bResult = false;
            if (this._comObjPlane != null)
            {
                bResult = this._comObjPlane.LeggiMacchinaToolCheck(nMac, ref selFamilies, ref selChidren);
            }
            if (bResult)
            {
                // A given last position (both above 0) at or past the plane's totals ends the
                // search. With totals of 3 families and 5 children, last positions (3,5), (4,1)
                // and (2,6) all return true with zeros.
                if ((lastFamily > 0) && (lastChidren > 0))
                {
                    if ((lastFamily > selFamilies) || (lastChidren > selChidren) ||
                        ((lastFamily == selFamilies) && (lastChidren == selChidren)))
                    {
                        nGrChg = 0;
                        nldSubGrChg = 0;
                        nTChg = 0;
                        return true;
                    }
                }
                // The walk starts from the given last position, or from (0,0) when none is given.
                selFamilies = selChidren = 0;
                if ((lastFamily > 0) && (lastChidren > 0))
                {
                    selFamilies = lastFamily;
                    selChidren = lastChidren;
                }
                double epsilon = CadTcnXml.EpsilonQuota(nUnit);
                bool bRotate = true;
                // A |fiDelta| within epsilon is replaced by epsilon. That keeps the tolerance from
                // being zero, and means only a fiDelta below -epsilon/2 triggers the
                // larger-diameter rule.
                double fi_delta_check = (Math.Abs(fiDelta) > epsilon) ? fiDelta : epsilon;
                double qD_ = 0, qD = 0;
                // Reference diameter of the starting tool at position 0. The result is not
                // checked, so qD stays 0 if the read fails.
                this.LeggiUtensileDiametro(nUnit, nMac, nGr, nldSubGr, nT, 0, ref qD);
                for (; ; )
                {
                    // The plane gets the raw fiDelta and the current position. When it returns
                    // false, the change is reset to the input tool and the loop ends with true.
                    if (!this._comObjPlane.LeggiUtensileCheck(
                                                                    nUnit, nMac, nGr, nldSubGr, nT, selFamilies, selChidren, nSide, fiDelta,
                                                                    ref nGrChg, ref nldSubGrChg, ref nTChg, ref matchFamily, ref matchChidren))
                    {
                        nGrChg = nGr;
                        nldSubGrChg = nldSubGr;
                        nTChg = nT;
                        break;
                    }
                    // If the plane proposes the input tool itself, or an empty tool, the search
                    // ends with true and no match numbers.
                    if ((nGrChg == nGr) && (nldSubGrChg == nldSubGr) && (nTChg == nT))
                    {
                        matchFamily = 0;
                        matchChidren = 0;
                        return true;
                    }
                    if ((nGrChg <= 0) && (nldSubGrChg <= 0) && (nTChg <= 0))
                    {
                        matchFamily = 0;
                        matchChidren = 0;
                        return true;
                    }
                    // A candidate is rejected when the info read with kind 0 and no name fails or
                    // is below 0.5, when the candidate itself passes IsUtensileChecked, or when
                    // its diameter differs from qD by more than the tolerance. Example with qD 10:
                    // fiDelta 0.5 keeps 10.3 and rejects 10.6. fiDelta -0.5 also rejects 10.3 as
                    // larger, but keeps 9.8.
                    bResult = true;
                    //-- attrezzato
                    if ((this.LeggiUtensileInfo(nUnit, nMac, nGrChg, nldSubGrChg, nTChg, 0,  
                                                0, "", ref qD_) == false) ||
                        (qD_ < 0.5))
                    {
                        bResult = false;
                    }
                    //-- check 
                    else if (this.IsUtensileChecked(nMac, nGrChg, nldSubGrChg, nTChg))
                    {
                        bResult = false;
                    }
                        //-- delta angle
                    else if (bRotate)
                    {
                        if (this.LeggiUtensileDiametro(nUnit, nMac, nGrChg, nldSubGrChg, nTChg, 0, ref qD_) == false)
                        {
                            bResult = false;
                        }
                        else if (Math.Abs(qD_ - qD) > Math.Abs(fi_delta_check))
                        {
                            bResult = false;
                        }
                        else if ((fi_delta_check < -epsilon * 0.5) && (qD_ > qD + epsilon))
                        {
                            bResult = false;       
                        }
                    }
                    if (bResult)
                    {
                        return true;
                    }
                    // A rejected candidate continues the walk from the plane's match position.
                    selFamilies = matchFamily;
                    selChidren = matchChidren;
                }
                // Reached only through the break above, with the change already reset to the input
                // tool.
                return true;
            }
            else if (this._comObject != null)
            {
                // Without plane tool-check data the whole search is delegated, including the
                // last-position handling.
                return this._comObject.LeggiUtensileCheck(nUnit, nMac, nGr, nldSubGr, nT, lastFamily, lastChidren, nSide, fiDelta,
                                                            ref nGrChg, ref nldSubGrChg, ref nTChg, ref matchFamily, ref matchChidren);
            }
            return this._comTcnXml.LeggiUtensileCheck(nUnit, nMac, nGr, nldSubGr, nT, lastFamily, lastChidren, nSide, fiDelta,
                                                            ref nGrChg, ref nldSubGrChg, ref nTChg, ref matchFamily, ref matchChidren);
        }
        #endregion  ----------------- Tool Check -----------------		

        #region    ----------------- Tool Info From Machine -----------------
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiToolInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref double qValue)
        {
            // Machine-level tool info from the main component, else the XML source. qValue is
            // zeroed before the gate, and this overload is hidden from COM.
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiToolInfo(nUnit, nMac, nKind,
                                            string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiToolInfo(nUnit, nMac, nKind,
                                        string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiToolInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref string sValue)
        {
            // Text form of the machine-level read; sValue is emptied before the gate.
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiToolInfo(nUnit, nMac, nKind,
                                            string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiToolInfo(nUnit, nMac, nKind,
                                        string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool LeggiToolInfo(Int32 nUnit, Int32 nMac, Int32 nToolStore, Int64 nKind, string nName, ref double qValue)
        {
            // Per-store form, and the only LeggiToolInfo overload exposed to COM.
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiToolInfo(nUnit, nMac, nToolStore, nKind,
                    string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiToolInfo(nUnit, nMac, nToolStore, nKind,
                string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiToolInfo(Int32 nUnit, Int32 nMac, Int32 nToolStore, Int64 nKind, string nName, ref string sValue)
        {
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiToolInfo(nUnit, nMac, nToolStore, nKind,
                    string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiToolInfo(nUnit, nMac, nToolStore, nKind,
                string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiPToolInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref double qValue)
        {
            // Same routing as LeggiToolInfo; the plane component is not asked.
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiPToolInfo(nUnit, nMac, nKind,
                                            string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiPToolInfo(nUnit, nMac, nKind,
                                        string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiPToolInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref string sValue)
        {
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiPToolInfo(nUnit, nMac, nKind,
                                            string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiPToolInfo(nUnit, nMac, nKind,
                                        string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool LeggiPToolInfo(Int32 nUnit, Int32 nMac, Int32 nPToolStore, Int32 nPos, Int64 nKind, string nName, ref double qValue)
        {
            // Per-store and per-position form, and the only LeggiPToolInfo overload exposed to
            // COM.
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiPToolInfo(nUnit, nMac, nPToolStore, nPos, nKind,
                    string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiPToolInfo(nUnit, nMac, nPToolStore, nPos, nKind,
                string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiPToolInfo(Int32 nUnit, Int32 nMac, Int32 nPToolStore, Int32 nPos, Int64 nKind, string nName, ref string sValue)
        {
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiPToolInfo(nUnit, nMac, nPToolStore, nPos, nKind,
                    string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiPToolInfo(nUnit, nMac, nPToolStore, nPos, nKind,
                string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiStoreInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref double qValue)
        {
            // Storage info with the same routing and reset-before-gate rule as the tool info
            // reads.
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiStoreInfo(nUnit, nMac, nKind,
                                            string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiStoreInfo(nUnit, nMac, nKind,
                                        string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiStoreInfo(Int32 nUnit, Int32 nMac, Int64 nKind, string nName, ref string sValue)
        {
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiStoreInfo(nUnit, nMac, nKind,
                                            string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiStoreInfo(nUnit, nMac, nKind,
                                        string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        [System.Runtime.InteropServices.ComVisible(true)]
        public bool LeggiStoreInfo(Int32 nUnit, Int32 nMac, Int32 nStore, Int32 nPos, Int64 nKind, string nName, ref double qValue)
        {
            // Per-store and per-position form, and the only LeggiStoreInfo overload exposed to
            // COM.
            qValue = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiStoreInfo(nUnit, nMac, nStore, nPos, nKind,
                    string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
            }
            return this._comTcnXml.LeggiStoreInfo(nUnit, nMac, nStore, nPos, nKind,
                string.IsNullOrEmpty(nName) ? string.Empty : nName, ref qValue);
        }
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiStoreInfo(Int32 nUnit, Int32 nMac, Int32 nStore, Int32 nPos, Int64 nKind, string nName, ref string sValue)
        {
            sValue = string.Empty;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiStoreInfo(nUnit, nMac, nStore, nPos, nKind,
                    string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
            }
            return this._comTcnXml.LeggiStoreInfo(nUnit, nMac, nStore, nPos, nKind,
                string.IsNullOrEmpty(nName) ? string.Empty : nName, ref sValue);
        }
        #endregion ----------------- Tool Info From Machine -----------------

        #region    ----------------- Grid -----------------
        [System.Runtime.InteropServices.ComVisible(false)]
        public bool LeggiGrigliaPunto(Int32 nUnit, Int32 nMac, Int32 nPunto, ref double qValX, ref double qValY)
        {
            // The plane is used only if it can return grid point 1 for the machine; that probe
            // picks the source, and the requested point is then read from it. Example: a plane
            // without a grid fails the probe, and the main or XML source answers.
            qValX = 0;
            qValY = 0;
            if (!this.IsValidPar())
            {
                return false;
            }
            if (this._comObjPlane != null &&
                this._comObjPlane.LeggiGrigliaPunto(nUnit, nMac, 1, ref qValX, ref qValY))
            {
                return this._comObjPlane.LeggiGrigliaPunto(nUnit, nMac, nPunto, ref qValX, ref qValY);
            }
            if (this._comObject != null)
            {
                return this._comObject.LeggiGrigliaPunto(nUnit, nMac, nPunto, ref qValX, ref qValY);
            }
            return this._comTcnXml.LeggiGrigliaPunto(nUnit, nMac, nPunto, ref qValX, ref qValY);
        }
        #endregion ----------------- Grid -----------------
        #endregion   ----------------- Reading Data -----------------

        #region ----------------- Unmanaged Private Method ----------------
        private void ScriviArgs(string stArgs)
        {
            // Turns demo mode off, then scans space-separated tokens for /p:demotecno=value; the
            // last such token wins. The /p: prefix is matched case-sensitively before lowercasing,
            // so "/p:DemoTecno=1" counts but "/P:demotecno=1" does not.
            this.m_demoTecno = false;
            if (string.IsNullOrEmpty(stArgs))
            {
                return;
            }
            string[] arrArgs = stArgs.Split(new char[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (arrArgs == null)
            {
                return;
            }
            if (arrArgs.GetLength(0) == 0)
            {
                return;
            }
            foreach (string stItem in arrArgs)
            {
                string stPar = stItem.Trim();
                if (stPar.Length == 0)
                {
                    continue;
                }
                if (!stPar.StartsWith("/p:"))
                {
                    continue;
                }
                if (!(stPar.IndexOf('=') >= 0))
                {
                    continue;
                }
                // Lowercasing happens before the split, so the value passed on is lowercase too.
                stPar = stPar.ToLowerInvariant();
                string[] arrItem = stPar.Split(new char[] { '=' });
                // Exactly two parts are required; "/p:demotecno=a=b" gives three and is ignored.
                if (arrItem.GetUpperBound(0) != 1)
                {
                    continue;
                }
                arrItem[0] = arrItem[0].ToLowerInvariant();
                if (arrItem[0] != "/p:demotecno")
                {
                    continue;
                }
                // The value text is converted by CadType.CastToBool with false as its default.
                this.m_demoTecno = RalneVo.CadGeos.v2.CadType.CastToBool(arrItem[1], false);
            }
        }
        /// <summary>
        /// Every call in this class passes false, which marks the data neither ready nor attempted,
        /// so the next IsValidPar runs UpdatePar.
        /// </summary>
        private void ClearParam(bool bIniLoad)
        {
            this.m_binitTecno = false;
            this.m_bLoadTecno = bIniLoad;
        }
        /// <summary>
        /// Three states: ready returns true; attempted but not ready returns false with no retry;
        /// untouched runs UpdatePar and returns its outcome. Example: a new object loads on its
        /// first read, and after a failed load every read fails until NameCommand or NameMachine
        /// resets the state.
        /// </summary>
        private bool IsValidPar()
        {
            if (this.m_binitTecno)
            {
                return true;
            }
            if (this.m_bLoadTecno)
            {
                return false;
            }
            this.UpdatePar();
            return this.m_binitTecno;
        }
        #endregion ----------------- Unmanaged Private Method ----------------		
	}
}
