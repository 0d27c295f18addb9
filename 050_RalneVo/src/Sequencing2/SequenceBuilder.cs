using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Sequencing2
{
	/// <summary>
	/// Builds the ordered placements of one bench operation, with one SheetPlacer per segment of
	/// its profile.
	/// </summary>
	internal class SequenceBuilder
	{
		// Metodi
		#region Metodi

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal SequenceBuilder(App.Planning.ToolpathPlanner planner, App.Optimization.OptimizationJob job, int index)
		{
			this.profile = planner.Operations()[index];
			this.job = job;
			this.index = index;
			this.placements = new List<Paths.PathGroup>(10);
			this.occupied = new Modeling.ElementList();
			this.excludedPieces = new PieceCollections.PieceList();
			this.placers = new List<PanelLayout.SheetPlacer>(this.profile.GetSegments().Count);

			for (int i = 0; i < this.profile.GetSegments().Count; ++i)
			{
				this.placers.Add(new PanelLayout.SheetPlacer(this.profile, this.job, i));
			}
		}

		#endregion

		// Campi
		#region Campi

		private Machining.MachineProfile profile;
		private App.Optimization.OptimizationJob job;
		private Paths.PathGroup current;
		private Paths.PathGroup previous;
		private List<Paths.PathGroup> placements;
		private List<PanelLayout.SheetPlacer> placers;
		private Modeling.ElementList occupied;
		private PieceCollections.PieceList excludedPieces;
		private int index;

		#endregion

		// Proprietà
		#region Proprietà

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal List<Paths.PathGroup> GetPlacements()
		{
			return this.placements;
		}

		#endregion
		
		// Metodi
		#region Metodi

		/// <summary>
		/// Ordina le vp del banco e scrive nelle varibiali d'istanza il risultato
		/// </summary>		
		/// <param name="elements">lista delle intersezioni</param>
		/// <param name="pieces">sovrapposizioni orizzontali</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Build(Modeling.ElementList elements, PieceCollections.PieceList pieces)
		{
			int type = 0;

			// The last accepted placement becomes the neighbour that placers fit the new one
			// against. It stays null before the first placement.
			if (this.placements.Count > 0)
			{
				this.previous = this.placements[this.placements.Count - 1];
			}

			// Imposta il tipo nell'oggetto insertionResult
			if (elements.Count > 0)
			{
				type = elements[0].Group;
			}
			else
			{
				// Requires at least one element or piece. With both lists empty, pieces[0] throws.
				type = pieces[0].RotationFlag;
			}

			// Crea l'inserimento come placeholder
			// I dati piu' interni non sono ancora inizializzati
			this.current = new Paths.PathGroup(this.profile, this.job, type);

			if (this.TryPlacePieces(pieces))
			{
				// Aggiungi l'inserimento interno al banco
				this.placements.Add(this.current);

				// Aggiorna l'elenco delle aree occupate
				this.AddPieces(this.excludedPieces);

				// Aggiorna l'elenco delle overlap exlusions
				this.RemovePieces(pieces);

				// Nuovo inserimento per le intersezioni, affiancato a quello appena accettato
				this.previous = this.current;
				this.current = new Paths.PathGroup(this.profile, this.job, type);
			}

			// Adatta la lista delle intersezioni alle informazioni recuperate dal rispetto dei tempi di fermata
			elements.ApplyToAll(this.job, this.index);

			// Prendi in considerazione le intersezioni (rispetta i tempi di fermata)
			Modeling.ElementList beams = elements.SelectBeams();
			Modeling.ElementList spacers = elements.SelectSpacers();

			// Beams are tried first. Spacers are tried only when no beam orientation yields a
			// placement.
			if (this.TryPlaceElements(beams) || this.TryPlaceElements(spacers))
			{
				// Aggiungi l'inserimento interno al banco
				this.placements.Add(this.current);

				// Aggiorna l'elenco delle aree occupate
				this.MarkOccupied(this.occupied);

				// Aggiorna l'elenco delle overlap exlusions
				this.RemoveElements(elements);
			}
		}

		/// <summary>
		/// Questa routine verifica se la vp corrente è posizionabile orizzontalmente alla destra della vp inserita in precedenza
		/// </summary>
		/// <param name="pieces">overlap esclusion</param>
		/// <returns>true ok false vp incompatibile</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryPlacePieces(PieceCollections.PieceList pieces)
		{
			foreach (PanelLayout.SheetPlacer placer in this.placers)
			{
				placer.Bind(this.previous, this.occupied, this.excludedPieces);
			}

			// Only the first placer is solved and its count decides success, but ApplyResults
			// receives all placers. Pieces always use code 1.
			this.placers[0].Solve(null, pieces, 1);

			// Test se abbiamo trovato la soluzione
			if (this.placers[0].CountAllPieces() > 0)
			{
				this.current.ApplyResults(this.placers, 1);
				return true;
			}

			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool TryPlaceElements(Modeling.ElementList intersezioni)
		{
			Modeling.ElementList filtered = null;
			List<int> triedCodes = new List<int>();
			int code = 0;
			int i = 0;

			foreach (PanelLayout.SheetPlacer placer in this.placers)
			{
				placer.Bind(this.previous, this.occupied, this.excludedPieces);
			}

			for (; i < intersezioni.Count; ++i)
			{
				code = intersezioni[i].Orientation;

				// salta le intersezioni già provate precedentemente
				if (!triedCodes.Contains(code))
				{
					triedCodes.Add(code);
					// The filter receives the code as decimal text.
					filtered = intersezioni.FilterByDigitCodes(code.ToString());
					this.placers[0].Solve(filtered, null, code);

					// Test se abbiamo trovato la soluzione
					if (this.placers[0].CountAllPieces() > 0)
					{
						this.current.ApplyResults(this.placers, code);
						return true;
					}
				}
			}

			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MarkOccupied(Modeling.ElementList intersezioni)
		{
			// Walks every link of every segment of the placement just accepted, so occupied areas
			// grow only with what was placed.
			for (int i = 0; i < this.current.GetSegments().Count; ++i)
			{
				for (int j = 0; j < this.current.GetSegments()[i].GetPoints().Count; ++j)
				{
					intersezioni.AddUnmarkedLinked(this.current.GetSegments()[i].GetPoints()[j].GetTools());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void AddPieces(PieceCollections.PieceList pieces)
		{
			for (int i = 0; i < this.current.GetSegments().Count; ++i)
			{
				for (int j = 0; j < this.current.GetSegments()[i].GetPoints().Count; ++j)
				{				
					pieces.AddNewPieces(this.current.GetSegments()[i].GetPoints()[j].GetTools());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemoveElements(Modeling.ElementList elements)
		{
			for (int i = 0; i < this.current.GetSegments().Count; ++i)
			{
				for (int j = 0; j < this.current.GetSegments()[i].GetPoints().Count; ++j)
				{			
					elements.RemoveLinked(this.current.GetSegments()[i].GetPoints()[j].GetTools());
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemovePieces(PieceCollections.PieceList pieces)
		{
			for (int i = 0; i < this.current.GetSegments().Count; ++i)
			{
				for (int j = 0; j < this.current.GetSegments()[i].GetPoints().Count; ++j)
				{			
					pieces.RemoveMatching(this.current.GetSegments()[i].GetPoints()[j].GetTools());
				}
			}
		}

		#endregion
	}
}
