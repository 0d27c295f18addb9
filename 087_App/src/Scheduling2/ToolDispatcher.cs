/*
 * Splits a set of placed elements across one PatternGroup per machine on a background thread and
 * records where the split stopped. The constructor works on clones of the job, controller and
 * elements, and on its own copy of the revision list. Run sets the step budget and starts the
 * thread. ResultIndex and GetMaxSlotCount should be read once the thread from Worker has finished.
 * ResultIndex stays 0 when every revision is worked through; otherwise it holds the serial of the
 * first element left over.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Threading;
using Cutting;
using ElementCollections;
using Elements;
using Machining;
using Planning;
using Startup;

#endregion Using directives


namespace Scheduling2
{
	#region LTThread
	/// <summary>
	/// This class makes a long term thread that dispatches the elements to the tool groups.
	/// </summary>
	internal class ToolDispatcher
	{
		#region Privates 

		private JobRunner _OperationControl;
		private CuttingJob _OperationTask;
		private ElementList _Elements;
		private List<int> _Revisions;

		private Thread _Thread;
		private List<PatternGroup> _ToolsPar;
		private int _UnopsIdx;
		private int _PrimarySlot;
		private int _MaxSteps;
		private int _ResultIndex;

		#endregion Privates

		#region Internal constructors
		/// <summary>
		/// Builds one PatternGroup per machine, indexed by its position in GetMachines, so
		/// MandrelIdx must be a valid index into that list. The thread is only created here;
		/// nothing runs until Run.
		/// </summary>
		internal ToolDispatcher(int LSequenceID, JobRunner operationControl, CuttingJob operationTask, ElementList elements, List<int> revisions, int MandrelIdx)
		{
			Warmup.Prime();

			this._UnopsIdx = LSequenceID;
			this._OperationTask = operationTask.Clone();
			this._OperationControl = operationControl.CloneJob();
			this._Elements = elements.CloneAll();
			this._ResultIndex = 0;

			this._Revisions = new List<int>();
			foreach (int revision in revisions)
			{
				this._Revisions.Add(revision);
			}

			this._PrimarySlot = MandrelIdx;

			this._ToolsPar = new List<PatternGroup>(this._OperationControl.GetMachines().Count);
			for (short i = 0; i < this._OperationControl.GetMachines().Count; i++)
			{
				_ToolsPar.Add(
					new PatternGroup(
							this._OperationControl,
							this._OperationTask,
							i));
			}

			this._Thread = new Thread(new ThreadStart(OperationLoaderThreadProc));

			this._Thread.Name = "Operation loader";
			// The worker takes the creating thread's culture, so any number or text formatting it
			// does follows the caller's settings.
			this._Thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
		}
		#endregion Internal constructors

		#region Public/Internal getters/setters
		/// <summary>
		/// Return the thread that dispatches the elements
		/// </summary>
		/// <returns></returns>
		internal Thread Worker()
		{
			return _Thread;
		}

		/// <summary>
		/// Get the tool groups
		/// </summary>
		/// <returns></returns>
		internal List<PatternGroup> Slots()
		{
			return _ToolsPar;
		}

		/// <summary>
		/// Return the max number of matches found in the tool groups
		/// </summary>
		/// <returns></returns>
		internal int GetMaxSlotCount()
		{
			// A nonzero result means the dispatch stopped early, so the counts are reported as -1
			// rather than as a partial maximum. With no tool groups the result is also -1.
			if (_ResultIndex != 0)
				return -1;
			int max = -1;
			foreach (PatternGroup par in _ToolsPar)
			{
				max = System.Math.Max(max, par.GetMatches().Count);
			}
			return max;
		}
		/// <summary>
		/// Retrieve the serial of the element where the dispatch stopped
		/// </summary>
		/// <returns></returns>
		internal int ResultIndex()
		{
			return _ResultIndex;
		}
		#endregion Public/Internal getters/setters

		/// <summary>
		/// Start the dispatch
		/// </summary>
		/// <param name="MaxSteps"></param>
		internal void Run(int MaxSteps)
		{
			// The budget is stored before Start so the worker sees it. A second Run throws from
			// Thread.Start, because a thread can only be started once.
			_MaxSteps = MaxSteps;
			_Thread.Start();
		}

		#region Privates 
		/// <summary>
		/// Thread method
		/// </summary>
		private void OperationLoaderThreadProc()
		{
			// old_fires counts rounds across all revisions and is never reset, so MaxSteps bounds
			// the whole run. It is incremented before the check, so MaxSteps = 3 allows two rounds
			// and stops at the third.
			int old_count = 0;
			int old_fires = 0;

			ElementList oper_list = new ElementList(_Elements.Count);
			for (int i = 0; i < _Revisions.Count; i++)
			{
				oper_list.Clear();
				foreach (PlacedElement it in _Elements)
				{
					if (it.Revision == _Revisions[i])
					{
						oper_list.Add(it.Clone());
					}
				}

				while (oper_list.Count > 0)
				{
					old_fires++;
					if (old_fires >= _MaxSteps)
					{
						_ResultIndex = oper_list[0].Serial;
						return;
					}

					old_count = oper_list.Count;
					// The primary group gets first pick each round; the others follow in index
					// order and are skipped once the list is empty. The loop only makes progress
					// if ProcessMatch takes elements out of oper_list.
					_ToolsPar[_PrimarySlot].ProcessMatch(oper_list);

					for (short j = 0; j < _OperationControl.GetMachines().Count; j++)
					{
						if (oper_list.Count > 0 && j != _PrimarySlot)
						{
							_ToolsPar[j].ProcessMatch(oper_list);
						}
					}

					// No group took anything this round, so further rounds would repeat. The first
					// leftover serial is recorded and the thread ends, skipping any later
					// revisions.
					if (old_count == oper_list.Count)
					{
						_ResultIndex = oper_list[0].Serial;
						return;
					}
				}
			}
		}
		#endregion Privates
	}
	#endregion LTThread
}
