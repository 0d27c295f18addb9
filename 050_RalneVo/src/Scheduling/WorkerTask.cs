using System;
using System.Collections.Generic;
using System.Threading;
using App.Optimization;
using App.Planning;
using CadMemberModel;
using CuttingPieces;
using Modeling;
using PieceCollections;
using Sequencing2;

namespace Scheduling
{
	/// <summary>
	/// Runs the productions on a private thread over its own copies of the input, so several
	/// instances can run side by side.
	/// </summary>
	internal class WorkerTask
	{
		// attributi
		// *** dati produzione/economica
		private ToolpathPlanner mPlanner;
		private OptimizationJob mJob;
		private ElementList mToolDisp;
		private PieceList mVentose;
		private List<int> mChToolData;
		private Thread mOptiCalc;
		private List<SequenceBuilder> mProduzioni;
		private int mOpId;
		private int mFirstProduction;
		private int mOpTosse;
		// N.B:
		// * vuol dire ciclo con macchina ferma
		private int mStoppedCycle;

		// costruttore
		internal WorkerTask(int opId, ToolpathPlanner planner, OptimizationJob job, ElementList toolDisp, PieceList ventose, List<int> chToolData, int firstProduction)
		{
			mOpId = opId;
			// clono i dati per evitare problemi di accesso contemporaneo
			mJob = job.Clone();
			mPlanner = planner.CopyOperations();
			mToolDisp = toolDisp.Clone();
			// Suction cups are copied only when the planner has a grooving operation. Otherwise
			// the list is empty, so DoOpti works on tools alone.
			if (mPlanner.HasGroovingOperation())
				mVentose = ventose.Duplicate();
			else
				mVentose = new PieceList();

			mStoppedCycle = 0;
            // This is a private copy of the channel list, so later changes by the caller do not
            // reach the worker thread.
            mChToolData = new List<int>();
            foreach (int item in chToolData)
                mChToolData.Add(item);

			// salvo la produzione da cui partire
			mFirstProduction = firstProduction;
			// There is one SequenceBuilder per planner operation, at the same index, so
			// mFirstProduction must be a valid index into this list.
			mProduzioni = new List<SequenceBuilder>(mPlanner.Operations().Count);

			// genero le produzioni per i vari motori
			for (short m = 0; m < mPlanner.Operations().Count; m++)
				mProduzioni.Add(new SequenceBuilder(mPlanner, mJob, m));
			
			// creo il thread
			mOptiCalc = new Thread(DoOpti);
			mOptiCalc.Name = TpaLanguageDLL.LanguageClass.GetStringGlobal("globOptiName");
			// The worker thread formats text with the caller's culture rather than the default
			// culture.
			mOptiCalc.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
		} // end WorkerTask

		#region proprieta'

		//restituisce l'evento associato al thread di calcolo
		internal Thread CalcThread { get { return mOptiCalc; } }

		//restituisce la lista delle produzioni
		internal List<SequenceBuilder> Productions { get { return mProduzioni; } }

		//restituisce il multiply (massimo numero di posizionamenti delle produzioni se la macchina non si ferma)
		internal int Multiply
		{
			get
			{
				int multiply = -1;
				// Returns -1 once a stop has been recorded, and also when there are no
				// productions. The worker thread writes these values, so they are final only after
				// CalcThread has ended.
				if (mStoppedCycle == 0)
				{
					foreach (SequenceBuilder item in mProduzioni)
						multiply = Math.Max(multiply, item.GetPlacements().Count);
				}
				return multiply;
			}
		}

		//restituisce il tempo di ciclo se fermo macchina
		internal int StoppedCycle { get { return mStoppedCycle; } }
		#endregion
	
		//avvia il thread di calcolo
		internal void ThreadStart(int opTosse)
		{
			// DoOpti reads mOpTosse, so it must be set before Start. A Thread can be started only
			// once, so this method can be called only once per instance.
			mOpTosse = opTosse;
			mOptiCalc.Start();

		} // end ThreadStart

		//effettua le produzioni per incassarne il meglio nelle differenti proposte assistite
		private void DoOpti()
		{
			int calcOperation = 0;
			int cycleCount = 0;
			ElementList toolList = new ElementList(mToolDisp.Count);
			PieceList svtList = new PieceList(mVentose.Count);

			//ciclo sulla lista dei canali sui quali i mandrini hanno almeno un'associazione
			for (int toolCounter = 0; toolCounter < mChToolData.Count; toolCounter++)
			{
				// svuoto le liste di utensili e ventose
				toolList.Clear();
				svtList.Clear();

				// copio la lista degli utensili
				foreach (SectionElement item in mToolDisp)
				{
					// Only the tools and cups of the current channel take part; they are matched
					// through Group and yb.
					if (item.Group == mChToolData[toolCounter])
						toolList.Add(item.CreateCopy());
				}

				//copio la lista delle ventose
				foreach (CutPiece item in mVentose)
				{
					if (item.RotationFlag == mChToolData[toolCounter])
						svtList.Add(item.Clone());
				}

				//do il via alle operazioni sul ciclo
				while (toolList.Count + svtList.Count > 0)
				{
					//tengo traccia di quanti cicli ho effettuato prima di applicare la cutting strategy
					cycleCount++;
					//controllo se ho raggiunto il numro di ripetizioni massimo
					if (cycleCount >= mOpTosse)
					{
						//scelto il primo utensile disponibile lo ammetto all'operazione
						if (toolList.Count > 0)
						{
							// Remaining tools take precedence over cups when the stopping value is
							// chosen. The return also skips every later channel.
							mStoppedCycle = toolList[0].Position;
							return;
						}
						mStoppedCycle = svtList[0].PieceId;

						return;
					}

					//copio il numero degli elementi di lista prima di iniziare
					calcOperation = toolList.Count + svtList.Count;

					//eseguo per prima la produzione di partenza
					mProduzioni[mFirstProduction].Build(toolList, svtList);

					//ciclo sulle altre produzioni escludendo quella di partenza
					for (short motorCounter = 0; motorCounter < mPlanner.Operations().Count; motorCounter++)
					{
						// Once both lists are empty the remaining productions are skipped. The
						// first production is left out because it already ran in this pass.
						if ((toolList.Count + svtList.Count > 0) && (motorCounter != mFirstProduction))
							mProduzioni[motorCounter].Build(toolList, svtList);
					}

					//verifico se il numero di elementi di lista prima e dopo, dato il ciclo, e' lo stesso
					//in caso affermativo vuol dire che la macchina si fermerebbe quindi prendendo in prestito
					//il numero del primo utensile oppure della prima ventosa disponibile utilizzo questi codici
					//per interrompere la procedura e calcolare il numero di ripetizioni lato macchina ferma.
					if (calcOperation == (toolList.Count + svtList.Count))
					{
						// If a full pass removed no element, no further pass would either, so the
						// loop would never end. The first remaining element then marks the stop.
						if (toolList.Count > 0)
						{
							mStoppedCycle = toolList[0].Position;
							return;
						}
						mStoppedCycle = svtList[0].PieceId;

						return;
					}
				} // end while

			} // end for
		} // end DoOpti
	} // end class
} // end namespace
