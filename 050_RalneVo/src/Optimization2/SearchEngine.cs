using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Optimization2
{
	/// <summary>
	/// Tries each combination of bench modes. For each one it checks horizontal placement, then
	/// runs the parallel vertical search and keeps the lowest positive score per operation.
	/// </summary>
	internal class SearchEngine
	{
		// Campi
		#region Campi

		private Reporting.StatusReporter reporter;
		private App.Optimization.OptimizationJob job;
		private App.Planning.ToolpathPlanner planner;
		private List<ConfigRecord> configs;
		private Modeling.ElementList pendingCuts;
		private Modeling.ElementList cutList;
		private Cutting.Lists.CutList lineCuts;
		private PieceCollections.PieceList pieceCuts;
		private List<Paths.PathGroup>[] solutions;
		private List<short>[] modeOptions;
		private List<int> ids;
		private int bestScore;

		#endregion

		// Metodi
		#region Metodi

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SearchEngine(Reporting.StatusReporter reporter, App.Optimization.OptimizationJob job, App.Planning.ToolpathPlanner planner)
		{
			this.reporter = reporter;
			this.job = job;
			this.planner = planner;
			this.pendingCuts = job.GetPendingCuts();
			this.cutList = job.GetCutList();
			this.lineCuts = job.GetLineCuts();
			this.pieceCuts = job.GetPieceCuts();
			this.configs = job.GetEntities();

			this.ids = new List<int>(20);

			// Two slots, one per bench operation. The mode loops below index these arrays by
			// operation number.
			this.modeOptions = new List<short>[2];
			for (int i = 0; i < this.modeOptions.Length; ++i)
			{
				this.modeOptions[i] = new List<short>(2);
			}
		}

		#endregion

		// Proprietà
		#region Proprietà

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<Paths.PathGroup>[] GetCandidateLists()
		{
			return this.solutions;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<int> GetIds()
		{
			return this.ids;
		}

		#endregion

		// Metodi
		#region Metodi

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Search(short variant)
		{
			// Questa routine e' l'edizione parallela, multithreading, di quella seriale.
			// L'ottimizzazione in multithreading ha come complicazione anche la necessita'
			// di discriminare il codice di errore con cui termina la routine che e'
			// arrivata per prima tra tutte le routine in multithreading.
			// Questi codici di errore anche nella ottimizzazione in multithreading
			// devono rispettare la sequenza che invece e' normale nella elaborazione seriale.

			bool found = false;
			int errorCode = 0;
			int result = 0;
			int lastErrorCode = 0;
			int lastResult = -1;
			short[] bestModes = new short[2];
			short[] modeIndex = new short[2];

			// Inizializza l'oggetto solutions
			this.InitializeSolutions();
			if (this.reporter.ErrorCode() != 0)
			{
				return;
			}

			// Calcola le soluzioni necessarie nei cluster orizzontali
			this.CollectIds();
			if (this.reporter.ErrorCode() != 0)
			{
				return;
			}

			// Costruisci le possibili combinazioni orizzontali
			this.BuildModeCombinations();

			// Calibra ciascuna soluzione dei config verticali in ogni possibile combinazione orizzontale
			if (this.cutList.Count + this.pendingCuts.Count + this.lineCuts.Count + this.pieceCuts.Count > 0)
			{
				modeIndex[0] = 0;
				// Each list holds at least the default mode 0. With both operations enabled this
				// gives four combinations: (0,0), (0,1), (1,0), (1,1).
				while (modeIndex[0] < this.modeOptions[0].Count)
				{
					modeIndex[1] = 0;
					while (modeIndex[1] < this.modeOptions[1].Count)
					{
						for (short operation = 0; operation < this.planner.Operations().Count; ++operation)
						{
							this.planner.Operations()[operation].SetMode(this.modeOptions[operation][modeIndex[operation]]);
						}

						// Checksums are recomputed after each mode change and before placement is
						// tested.
						this.job.ComputeChecksums(this.planner, variant);

						// Prova le soluzioni disponibili sul banco orizzontale per calcolare il corrispondente posizionamento verticale
						result = this.TryHorizontalPlacement(ref errorCode);

						// Test se abbiamo trovato la soluzione
						if (result == 0)
						{
							// Aggiorno il codice di errore
							errorCode = 112;

							// Calcola la migliore combinazione verticale compatibile con il banco orizzontale
							result = this.SolveVertical();
							if (this.reporter.ErrorCode() != 0)
							{
								return;
							}

							if (result == 0)
							{
								// Returning here skips the restore of bestModes below. The
								// operations keep the current combination, which is the one that
								// reached score 1.
								if (this.bestScore == 1)
								{
									// Esci dalla ottimizzazione se in modalita' attesa prima interruzione
									return;
								}

								found = true;

								for (short operation = 0; operation < this.planner.Operations().Count; ++operation)
								{
									bestModes[operation] = this.planner.Operations()[operation].GetMode();
								}
							}
						}

						// Only the last combination tried decides what is reported when none
						// succeeds.
						lastResult = result;
						lastErrorCode = errorCode;
						modeIndex[1]++;
					}
					modeIndex[0]++;
				}

				// Segnalo il primo errore nell'ordine corretto
				if (found)
				{
					// The loop leaves the operations on the final combination, so they are set
					// back to the last successful one.
					for (short operation = 0; operation < this.planner.Operations().Count; ++operation)
					{
						this.planner.Operations()[operation].SetMode(bestModes[operation]);
					}
					return;
				}
				// Imposto il codice di errore che bloccherebbe la ottimizzazione seriale ma non in parallelo
				this.reporter.SetFullError(lastErrorCode, this.configs[lastResult].IntValue4, this.configs[lastResult].IntValue5, this.configs[lastResult].IntValue7, this.configs[lastResult].Id, this.configs[lastResult].IntValue1);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeSolutions()
		{
			this.ValidateLimits();

			// The lists are created once and reused. Later calls clear them, so a caller holding
			// GetCandidateLists() still sees the same list objects.
			if (solutions == null)
			{
				solutions = new List<Paths.PathGroup>[planner.Operations().Count];
				for (int i = 0; i < solutions.Length; ++i)
				{
					solutions[i] = new List<Paths.PathGroup>(10);
				}
			}
			else
			{
				foreach (List<Paths.PathGroup> solution in solutions)
				{
					solution.Clear();
				}
			}

			// int.MaxValue means no solution yet, so any positive worker score beats it.
			bestScore = int.MaxValue;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CollectIds()
		{
			// Ordino le soluzioni in ordine dalle migliori possibili alle peggiori

			this.ids.Clear();
			// Collects the distinct alk values of configs whose aku is one of the listed codes.
			// Duplicates are skipped, so each id appears once.
			for (int i = 0; i < this.configs.Count; ++i)
			{
				if (this.configs[i].Kind == 81 || this.configs[i].Kind == 50 || this.configs[i].Kind == 89 || this.configs[i].Kind == 91 || this.configs[i].Kind == 95)
				{
					if (!this.ids.Contains(this.configs[i].IntValue11))
					{
						this.ids.Add(this.configs[i].IntValue11);
					}
				}
			}

			// Se ci sono piu' banchi + controllo anche il posizionamento su entrambi i banchi
			if (this.ids.Count > 1 && this.planner.Operations().Count > 1)
			{
				for (int i = 0; i < this.configs.Count; ++i)
				{
					if (this.configs[i].Kind == 81 || this.configs[i].Kind == 50 || this.configs[i].Kind == 89 || this.configs[i].Kind == 91 || this.configs[i].Kind == 95)
					{
						if (this.configs[i].IntValue11 > 0 && this.configs[i].IntValue4 == 0)
						{
							// Imposto il codice di errore
							this.reporter.SetFullError(199, 0, 0, 0, this.configs[i].Id, this.configs[i].IntValue1);
						}
					}
				}
			}

			// Riordino le soluzioni in ordine ascendente
			this.ids.Sort();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BuildModeCombinations()
		{
			// Se non ci sono variazioni tengo il config di default
			for (short i = 0; i < this.modeOptions.Length; ++i)
			{
				this.modeOptions[i].Clear();
				this.modeOptions[i].Add(0);
			}

			for (short operation = 0; operation < this.planner.Operations().Count; ++operation)
			{
				if (this.planner.Operations()[operation].IsEnabled())
				{
					this.modeOptions[operation].Add(1);

					// Stops after the second operation, so only the first two operations can gain
					// mode 1.
					if (operation > 0)
					{
						break;
					}
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int TryHorizontalPlacement(ref int errorCode)
		{
			// Questa routine accomoda orizzontalmente i profili e gli utensili seguendo i vincoli di cluster nell'editor plancia

			errorCode = 0;

			CadMemberModel.SectionElement pendingElement = this.pendingCuts.FindFirstPositive(this.planner, this.job, ref errorCode);
			if (pendingElement != null) return pendingElement.Position;

			CadMemberModel.SectionElement cutElement = this.cutList.FindFirstPositive(this.planner, this.job, ref errorCode);
			if (cutElement != null) return cutElement.Position;

			Cutting.Profiles.ProfileCut profileCut = this.lineCuts.FindFirstFailing(this.planner, this.job, this.reporter, ref errorCode);
			if (profileCut != null) return profileCut.PieceId;

			CuttingPieces.CutPiece piece = this.pieceCuts.FindFirstFit(this.planner, this.job, this.reporter, ref errorCode);
			if (piece != null) return piece.PieceId;

			return 0;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int SolveVertical()
		{
			// Questa routine accomoda verticalmente (in altezza) i profili e gli utensili, provando ogni possibile combinazione di accomodamento sul banco orizzontale e scegliendo poi la migliore possibile.
			// Ogni combinazione viene elaborata da un proprio oggetto in multithreading; i risultati vengono poi confrontati seguendo le priorita'.

			bool found = false;
			int lastError = -1;
			int score = 0;
			int taskId = 0;
			int finished = 0;
			List<Scheduling.WorkerTask> tasks = new List<Scheduling.WorkerTask>();
			Scheduling.WorkerTask task = null;

			// Calcola le possibilita' di accomodamento orizzontale
			int combinations = this.cutList.Count + this.pendingCuts.Count;
			if (this.planner.HasGroovingOperation())
			{
				// Piece cuts count as placement options only when the planner has a grooving
				// operation.
				combinations += this.pieceCuts.Count;
			}

			// Se non ci sono controbanchi o microseghe non ho possibilita' di accomodamento
			if (combinations == 0)
			{
				return 0;
			}

			// Assegna ai processori disponibili una combinazione di accomodamento per la prova
			int processors = Math.Max(1, RalneVo.OptiK2.v35.Utilities.GetCpuNumberOfLogicalProcessors() - 1);
			int operationCount = this.planner.Operations().Count;
			for (short operation = 0; operation < this.planner.Operations().Count; ++operation)
			{
				// One worker task per operation, numbered from 1 and seeded with the current
				// bestScore.
				task = new Scheduling.WorkerTask(++taskId, this.planner, this.job, this.cutList + this.pendingCuts, this.pieceCuts, this.ids, operation);
				task.ThreadStart(this.bestScore);
				tasks.Add(task);

				// Se i processori sono terminati o se gli oggetti sono terminati inizio a calcolare il risultato delle combinazioni
				if (tasks.Count == processors || (tasks.Count > 0 && taskId == operationCount))
				{
					finished = 0;
					// Polls without sleeping and checks the abort file on every pass. A task
					// counts as finished only once its thread exists and is no longer alive.
					while (finished < tasks.Count)
					{
						// Attendo l'esecuzione completa
						if (this.IsAborted())
						{
							return lastError;
						}

						finished = 0;
						for (int i = 0; i < tasks.Count; ++i)
						{
							task = tasks[i];
							if (task.CalcThread != null && !task.CalcThread.IsAlive)
							{
								finished++;
							}
						}
					}

					// Trova la migliore soluzione tra tutti gli oggetti multithreading
					for (int i = 0; i < tasks.Count; ++i)
					{
						task = tasks[i];
						score = task.Multiply;
						// Only positive scores count, and lower is better. On a tie the earlier
						// task is kept.
						if (score > 0 && score < this.bestScore)
						{
							found = true;

							this.bestScore = score;
							this.CopySolutions(task.Productions, this.solutions);

							// Score 1 ends the search at once, skipping the remaining tasks and
							// batches.
							if (score == 1)
							{
								return 0;
							}
						}

						// Recupera se vi sono informazioni sugli errori
						lastError = task.StoppedCycle;
					}

					tasks.Clear();
				}
			}

			if (found)
			{
				return 0;
			}

			return lastError;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CopySolutions(List<Sequencing2.SequenceBuilder> builders, List<Paths.PathGroup>[] target)
		{
			for (short operation = 0; operation < planner.Operations().Count; ++operation)
			{
				// Each group is cloned, so stored solutions do not share objects with the worker's
				// builder.
				target[operation].Clear();
				foreach (Paths.PathGroup group in builders[operation].GetPlacements())
					target[operation].Add(group.Clone());
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ValidateLimits()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool IsAborted()
		{
			// The file checked depends on the call type: the log file path for PLANCIA, the result
			// file path otherwise. Either one sets code 180.
			if (job.GetCallType() == App.Optimization.OptimizationJob.TipoChiamata.PLANCIA)
			{
				// Se il file di abort e' presente, esci dalle solutioni
				if (File.Exists(job.GetLogFilePath()))
				{
					this.reporter.SetErrorCode(180);
					return true;
				}
			}
			else
			{
				// Se il file di abort e' presente, esci dalle solutioni
				if (File.Exists(job.GetResultFilePath()))
				{
					this.reporter.SetErrorCode(180);
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
