using System;
using System.Windows.Forms;

using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlGeo : UserControl
	{
		#region STRUCT di uso interno

		/// <summary>
		/// Struttura per i dati di ogni riga, una riga corrisponde a una dimensione
		/// </summary>
		private struct SET_ROWGEO
		{
			public PieceSideSet m_sideSet;
      public Boolean m_sideCurved;
			public Byte m_axeSURF;
			public String m_stSURF;
			public String m_stBAR;

			/// <summary>
			/// numSide only reaches the side set; every other field goes back to empty.
			/// </summary>
			public void Initialize(short numSide)
			{
				m_sideSet.Initialize(numSide);
        m_sideCurved = false;
				m_axeSURF = 0;
				m_stSURF = string.Empty;
				m_stBAR = string.Empty;
			}
		}

		/// <summary>
		/// Struttura dati del campo in editazione (input dell'utente)
		/// </summary>
		private struct SET_INEDIT
		{
			public Int32 nRow;        //  -1 = no riga in input
			public Int32 nColumn;     //  -1 = no colonna in input
			public String stData;     //  dato in editazione

			/// <summary>
			/// Call before use: a default struct has row and column 0, which reads as a cell under
			/// edit.
			/// </summary>
			public void Initialize()
			{
				nRow = -1;
				nColumn = -1;
				stData = "";
			}
		}

		#endregion
	
	}
}
