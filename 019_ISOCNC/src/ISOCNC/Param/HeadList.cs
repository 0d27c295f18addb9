using RalneVo.Base;

namespace ISOCNC.Param
{
	/// <summary>
	/// Contiene la lista delle teste presenti nella riga di dialogo.
	/// </summary>
    public sealed class HeadsList
    {
        #region Variabili locali
        /// <summary>
        /// Riferimento al <code>dataManager</code> delle teste.
        /// </summary>
        private Dialog dataManager;
        #endregion

        #region Costruttore
        /// <summary>
        /// Costruisce un nuovo oggetto di tipo <c>HeadList</c> che gestisce la lista delle teste utilizzate dalla riga di dialogo.
        /// </summary>
        /// <param name="dataManager">Riferimento alla lista gestita dalla riga di dialogo.</param>
        internal HeadsList(Dialog dataManager)
        {
            this.dataManager = dataManager;
        }
        #endregion

        #region Metodi public
        /// <summary>
        /// Restituisce l'oggetto della riga di dialogo in base all'indice specificato.
        /// </summary>
        /// <param name="index">L'indice dell'utensile.</param>
        /// <returns>Passando un indice non valido viene restituito un riferimento <c>null</c>.</returns>
        public Head this[int index]
        {
            get
            {
                // Valid indices run from 1 to RowCount; zero, negative numbers and values above
                // RowCount return null.
                if (index <= dataManager.RowCount && index > 0)
                    return dataManager.GetHead(index);
                else return null;
            }
        }
        /// <summary>
        /// Il numero di utensili presenti nella riga di dialogo e gestiti dalla lista.
        /// </summary>
        public int Count
        { get { return dataManager.RowCount; } }

        /// <summary>
        /// Scrive il numero di teste a video.
        /// </summary>
        /// <returns>Una stringa con il numero contenuto nella <see cref="HeadsList.Count">Count</see>.</returns>
        public override string ToString()
        {
            // Plural ending: 1 gives "1 head", while 0 or 3 give "0 heads" or "3 heads".
            string num = Count.ToString() + " head" + (Count == 1 ? "" : "s");
            return "Number of heads: " + num;
        }
        #endregion
    }
    /// <summary>
    /// Restituisce i valori della definizione della quota dell'utensile durante il ciclo pezzo (Pza).
    /// </summary>
    public sealed class OffsetsValues
	{
		private double x;
		private double y;
		private double z;

		/// <summary>
		/// Instances can only be created and filled inside the assembly; outside code can only read
		/// the values.
		/// </summary>
		internal OffsetsValues()
		{
		}

		/// <summary>
		/// Restituisce la variabile di offset X.
		/// </summary>
		public double X
		{
        	get { return x; }
        	internal set { x = value; }
		}
		
		/// <summary>
		/// Restituisce la variabile di offset Y.
		/// </summary>
		public double Y
		{
        	get { return y; }
        	internal set { y = value; }
		}
		
		/// <summary>
		/// Restituisce la variabile di offset Z.
		/// </summary>
		public double Z
		{
        	get { return z; }
        	internal set { z = value; }
		}
		
	    /// <summary>
	    /// Scrive a video i valori sugli offset dell'utensile.
	    /// </summary>
		public override string ToString()
		{
			return "Offsets " + DoubleAccuracy.ToString(new double[]{x, y, z});
		}
	}
    /// <summary>
    /// Restituisce i valori della definizione di errore di immagine dell'utensile durante il ciclo reset (Reset).
    /// </summary>
    public sealed class DisAxValues
	{
		private double x;
		private double y;
		private double z;

		/// <summary>
		/// Instances can only be created and set inside the assembly; outside code sees them as
		/// read-only.
		/// </summary>
		internal DisAxValues()
		{
		}

		/// <summary>
		/// Restituisce la variabile di immagine X.
		/// </summary>
		public double X
		{
        	get { return x; }
        	internal set { x = value; }
		}
		
		/// <summary>
		/// Restituisce la variabile di immagine Y.
		/// </summary>
		public double Y
		{
        	get { return y; }
        	internal set { y = value; }
		}
		
		/// <summary>
		/// Restituisce la variabile di immagine Z.
		/// </summary>
		public double Z
		{
        	get { return z; }
        	internal set { z = value; }
		}
		/// <summary>
		/// Scrive a video i valori sul DisAx dell'utensile.
		/// </summary>
		public override string ToString()
		{
			return "DisAx " + DoubleAccuracy.ToString(new double[]{x, y, z});
		}
	}
}
