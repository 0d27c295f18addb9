using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
// using Bench3D; (no file holds it; nothing of it is used)
using System.Drawing.Text;
// using RalneVo.Licensing.v2; (no file holds it; nothing of it is used)
using RalneVo.Bench3DComponent.v2;
// using RalneVo.GLStandardPreview.v2; (no file holds it; nothing of it is used)
using RalneVo.WorkBed.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)

namespace RalneVo.Banco3D.v2
{
	public partial class Banco : UserControl
	{
		#region Ventosa D&D

		/// <summary>
		/// Drag-and-drop state for one pod; selectedCount starts at zero and is the only field
		/// given an initial value.
		/// </summary>
		public class VentosaDaD
		{
			public PodParameters vent;
			public int selectedCount=0;
			public int listIndex;
			public int type;
			public int scorta;
			public string nome;
			public VentosaDaD()
			{
			}
		}

		#endregion

		private class SequenceEl
		{
			public System.Windows.Forms.DataGridViewRow work;
			public int fieldS;
			public int fieldS1;
			public int fieldS2;
			public int fieldS3;
			public int fieldS4;
			public int idRow;

            /// <summary>
            /// Maps a nesting level to its stored position; levels 0 to 4 pick fieldS to fieldS4,
            /// any other level returns 0, so 0 cannot tell a missing level from a real position 0.
            /// </summary>
            public int getSequencePosition(int level)
            {
                switch (level)
                {
                    case 0:
                        return fieldS;
                    case 1:
                        return fieldS1;
                    case 2:
                        return fieldS2;
                    case 3:
                        return fieldS3;
                    case 4:
                        return fieldS4;
                }

                return 0;
            }
        }

		private class SequenceDaD
		{
			public int Index;
			public int Sequence;
			public SequenceDaD(int ind, int seq)
			{
				Index=ind;
				Sequence=seq;
			}
		}

		#region WinBench
		public delegate void ZoomWindowExecuted();
		#endregion

		internal class AreaWiewProperties
		{
			internal Color color;
			internal double ZValue;
			
			/// <summary>
			/// Color.Empty and Z of 0 mark an area with no highlight.
			/// </summary>
			internal AreaWiewProperties()
			{
				color=Color.Empty;
				ZValue=0;
			}

			/// <summary>
			/// Arguments come in R, G, B order but Color.FromArgb takes alpha first, so alfa is
			/// moved to the front; each must be 0 to 255 or FromArgb throws.
			/// </summary>
			internal AreaWiewProperties(int R, int G, int B, int alfa, double Z)
			{
				color=Color.FromArgb(alfa,R,G,B);
				ZValue=Z;
			}
		}

		internal class AreaHighlightCoords
		{
			internal double XN_area=0;
			internal double XSA_area=0;
			internal double XAT_area=0;
			internal double XTR_area=0;
			internal double XM_area=0;
			internal double YS_area=0;
			internal double YM_area=0;
			internal double YT_area=0;

			/// <summary>
			/// Arrays are left null until filled, so readers must check for null first.
			/// </summary>
			internal double[] X_quote;
			internal double[] Y_quote;

			public AreaHighlightCoords()
			{
			}
		}

        #region LimitPodPositionDelegate

        private delegate void LimitPodPositionDel();

        #endregion
	}
}
