/*
 * Creates one IpcModule per distinct module number found in the loaded line configuration, plus a
 * single IpcProfile channel, and then passes debug switching and locking commands on to every
 * module. Modules are keyed by module number, so machines that share a number share one channel.
 * When Program.module is not -1, only the first machine is used, it is forced to that number, and
 * the profile channel gets the same number; otherwise the profile channel uses 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Optimizer
{
	using Elaborator = RalneVo.Elaborator.v2;
    using Machine = RalneVo.DBConf.v2.Machine;
    using Line = RalneVo.DBConf.v2.Line;

	public class IpcManager
	{
		public struct ModuleInfo
		{
			private int _module;
			private string _state;

			public int Module
			{
				get { return _module; }
				set { _module = value; }
			}
			public string State
			{
				get { return _state; }
				set { _state = value; }
			}
		}

		private const int MAX_MODULE = 16;								// numero massimo di connetti
		private Dictionary<int, IpcModule> _modules = new Dictionary<int, IpcModule>(MAX_MODULE);	// collezione dei moduli caricati nell'impianto
        private bool _debug;											// attivazione messaggi di debug		
		private IpcProfile _ipcProfile;									// IPC profili
		public IpcManager(Elaborator.Optimize optimize)
        {
            Line line = new Line();
            line.Load();
			// crea una comunicazione ipc per ogni modulo configurato
			foreach (Machine machine in line.Machines.Values)
			{
                // Overwrites the first machine's module number; the break below then stops the
                // loop, so exactly one module is created, or none if the line has no machines.
                if (Program.module != -1)
                    machine.Module = Program.module;

				// se il modulo non è già caricato
				if (!_modules.ContainsKey(machine.Module))
				{
					// Without the ContainsKey check, a second machine with the same module number
					// would make Add throw on the duplicate key.
					IpcModule module = new IpcModule(machine.Module, this, optimize);
					_modules.Add(machine.Module, module);
				}

                if (Program.module != -1)
                    break;
			}
		
			// crea la comunicazione ipc relativa ai profili
            if (Program.module != -1)
                _ipcProfile = new IpcProfile(Program.module);
            else
                _ipcProfile = new IpcProfile(0);
		}
		// gestione proprietà

		// numero di moduli caricati nell'impianto
		public int ConnectedModules
		{
			get { return _modules.Count; }
		}
		// attivazione debug
        public bool DebugActive
        {
            get { return _debug; }
            set
            {
                // The new value is copied to every module and to the profile channel so they all
                // stay in step with this flag.
                _debug = value;
                foreach(IpcModule module in _modules.Values)
                    module.DebugActive = _debug;
                _ipcProfile.DebugActive = _debug;
            }
        }
		/// <summary>
		/// Each call builds a new list of boxed ModuleInfo values in the dictionary's enumeration
		/// order, with the state turned into its string form.
		/// </summary>
		public ArrayList ModulesInfo
		{
			get
			{
				ArrayList array = new ArrayList(_modules.Count);
				foreach (IpcModule module in _modules.Values)
				{
					IpcManager.ModuleInfo info = new ModuleInfo();
					info.Module = module.Module;
					info.State = module.State.ToString();
					array.Add(info);
				}
				return array;
			}
		}

		/// <summary>
		/// If numModule matches no loaded module, every module is locked.
		/// </summary>
		public void LockOtherModules(int numModule)
		{
			foreach (IpcModule module in _modules.Values)
			{
				if (module.Module != numModule)
					module.LockModule();
			}
		}

		/// <summary>
		/// Unlocks every module, including the one that LockOtherModules left unlocked.
		/// </summary>
		public void UnlockModules()
		{
			foreach (IpcModule module in _modules.Values)
				module.UnlockModule();
		}
	}
}
