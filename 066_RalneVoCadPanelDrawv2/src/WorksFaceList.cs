using System.Collections.Generic;
using RalneVo.CadGeos.v2;

namespace RalneVo.CadPanelDraw.v2
{
	/// <summary>The works drawn on the panel, in the order they were added.</summary>
	internal class WorksFaceList : List<PanelWork>
	{
		private readonly CadPanelDraw owner;

		internal WorksFaceList(CadPanelDraw owner) { this.owner = owner; }

		/// <summary>
		/// Simulation step. Key -1 sets every work to the state and answers 0. Otherwise the works
		/// of that primary key take the state and the cursor moves to the end of the last one (0);
		/// a key beyond the last work ends the run (1); a key that no work has is skipped (-1).
		/// </summary>
		internal short SetStateSim(int primaryKey, enWorkState state)
		{
			if (primaryKey < 0)
			{
				foreach (PanelWork w in this)
					if (w.State != enWorkState.Hide)
						w.State = state;
				return 0;
			}
			int last = 0;
			bool found = false;
			foreach (PanelWork w in this)
			{
				if (w.PrimaryKey > last)
					last = w.PrimaryKey;
				if (w.PrimaryKey != primaryKey || w.State == enWorkState.Hide)
					continue;
				w.State = state;
				found = true;
				owner._cursor = w.Points[w.Kind == PanelWorkKind.Arc ? 1 : w.Points.Length - 1];
			}
			if (found)
				return 0;
			return (short)(primaryKey > last ? 1 : -1);
		}
	}
}
