/*
 * Holds the viewer's model state: display colours and default sizes, panel dimensions and unit,
 * selection-rectangle corners, and the list of FaceWorkings. DeleteWorkings purges every working
 * whose toDel flag is set, face by face. It clears them first from the keyed allworks entries and
 * then from each typed list and the selection list, so flags must be set before the call.
 */
using System.Drawing;
using System.Collections;
using RalneVo.ClassLibraries;

namespace RalneVo.PanelViewer.v2 
{
	public class ModelData
	{
		// parametri di default
		public float fixedDrillDiameter,fixedSetupDiameter,fixedSawThicknessDiameter;
		public float facesDistance, borderSpace, originSize, curveResolution;
		public Color bkColor =Color.Black;
		public Color panelColor =Color.Black;
		public Color drillColor=Color.Black;
		public Color routerColor=Color.Black;
		public Color sawColor=Color.Black;
		public Color insertColor=Color.Black;
		public Color measureColor=Color.Black;
		public Color rapidColor=Color.Black;
		public Color originColor=Color.Black;
		public Color modifyColor=Color.Black;
		public Color foreColor=Color.Black;
		public Color backColor=Color.Black;

		public measureUnit panelUnit;
		public int minCircleSegments;

		public Color selectedFaceColor=Color.Black;
		public Color selectedFace3DColor=Color.Black;
		public Color deselectedFaceColor=Color.Black;
		public Color rfColor=Color.Black;
		public Color constructionColor=Color.Black;
		public bool viewFace2;
		public bool showDrillByDiameter, showSetupByDiameter, showInterpolationByDiameter, showPath;
		public Color fictitiousFace3DColor=Color.Black;
		public float larghezza, altezza, spessore;
		public PointF selRectStart;
		public PointF selRectEnd;
		public bool selRect = false;
		/// <summary>
		/// DeleteWorkings treats each element as a FaceWorkings, so any other type here makes its
		/// foreach cast throw.
		/// </summary>
		public ArrayList faces = new ArrayList();
		
		public ModelData()
		{
		}

		public void DeleteWorkings ()
		{
			foreach (FaceWorkings fw in faces) {
				// Keys are gathered here and removed only after the enumeration of Values ends, so
				// allworks is not modified mid-enumeration.
				ArrayList toRem = new ArrayList ();
				foreach (KeyWorkingPair w in fw.allworks.Values) {
					// Decrementing i after RemoveAt keeps the index on the element that slid into
					// the freed slot. For example, with flags [T,T,F], i goes 0, removes, becomes
					// -1, then 0 again, removes, becomes -1, then 0, and the F entry survives.
					for (int i = 0; i < w.workings.Count; i++)
						if (((Working)w.workings[i]).toDel)
							w.workings.RemoveAt (i--);
					// A pair left with no workings is dropped from allworks entirely.
					if (w.workings.Count == 0)
						toRem.Add(w.key);
				}
				foreach (int key in toRem)
					fw.allworks.Remove (key);
				for (int i = 0; i < fw.drillings.Count; i++)
					if (((Drilling)fw.drillings[i]).toDel)
						fw.drillings.RemoveAt (i--);

				for (int i = 0; i < fw.insertions.Count; i++)
					if (((Insert)fw.insertions[i]).toDel)
						fw.insertions.RemoveAt (i--);

				for (int i = 0; i < fw.setups.Count; i++)
					if (((Setup)fw.setups[i]).toDel)
						fw.setups.RemoveAt (i--);

				for (int i = 0; i < fw.linears.Count; i++)
					if (((Linear)fw.linears[i]).toDel)
						fw.linears.RemoveAt (i--);

				for (int i = 0; i < fw.helics.Count; i++)
					if (((Arc)fw.helics[i]).toDel)
						fw.helics.RemoveAt (i--);

				for (int i = 0; i < fw.saws.Count; i++)
					if (((Saw)fw.saws[i]).toDel)
						fw.saws.RemoveAt (i--);

				for (int i = 0; i < fw.splines.Count; i++)
					if (((Spline5Axis)fw.splines[i]).toDel)
						fw.splines.RemoveAt (i--);

				// The selection list is purged as well, so no deleted working stays selected.
				for (int i = 0; i < fw.selected.Count; i++)
					if (((Working)fw.selected[i]).toDel)
						fw.selected.RemoveAt (i--);
			}
		}
	}

		
}
