using Machining2;

namespace RalneVo.OptiK2.v35
{
	/// <summary>
	/// Gestisce i dati di tecnologia di uno specifico mandrino
	/// </summary>
	public class TecnoMandrinoInfo
	{
		// attributi
		// * identificativo tecnologia utensile nel db
		private int mToolID;
		// * num. canale utensile
		private int mNumChTool;
		// * numero utensile
		private int mToolNum;
		// * posizione nel canale utensile
		private int mNumPosOnChTool;
		// * sottotipo utensile
		private int mToolSubType;
		// * maschera enfaces
		private int mMaskEnFaces;

		// costruttore
		internal TecnoMandrinoInfo(ToolPass tecn_attrezz, int chTool)
		{
			// The channel number is always 1 here, whatever the tool or the channel index passed
			// in.
			mNumChTool = 1;

			// With a null ToolPass every field except NumChTool stays 0.
			if (tecn_attrezz != null)
			{
				mToolID = tecn_attrezz.GetInitialProgramNumber();
				
				mToolNum = tecn_attrezz.GetSortKey();
				// chTool is a zero-based index, and the stored position is one-based: index 0
				// becomes position 1.
				mNumPosOnChTool = chTool + 1;
				mToolSubType = tecn_attrezz.GetSubWorkCode();

				// Only the bits of the suction cups are expected to be set in this mask.
				mMaskEnFaces = tecn_attrezz.GetActiveBits();
			}
		} // end TecnoMandrinoInfo

		#region proprieta'

		// identificativo tecnologia utensile nel db
		/// <summary>
		/// Restituisce l'identificativo della tecnologia dell'utensile nel database
		/// </summary>
		public int ToolID { get { return mToolID; } }

		// maschera enfaces
		/// <summary>
		/// Restituisce la maschera enfaces-enfasce (array di 32 bit di cui solo quelli corrispondenti alle ventose sono a 1)
		/// </summary>
		public int MaskEnFaces { get { return mMaskEnFaces; } }

		// num. canale utensile
		/// <summary>
		/// Restituisce il numero del canale utensile
		/// </summary>
		public int NumChTool { get { return mNumChTool; } }

		// numero utensile
		/// <summary>
		/// Restituisce il numero utensile
		/// </summary>
		public int ToolNum { get { return mToolNum; } }

		// posizione nel canale utensile
		/// <summary>
		/// Restituisce la posizione del mandrino nel canale utensile
		/// </summary>
		public int NumPosOnChTool { get { return mNumPosOnChTool; } }

		// sottotipo utensile
		/// <summary>
		/// Restituisce il sottotipo dell'utensile
		/// </summary>
		public int ToolSubType { get { return mToolSubType; } }

		#endregion

	} // end class
} // end namespace
