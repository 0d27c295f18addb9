namespace RalneVo.Base.Languages {
	// E' un enumerativo di identificativi numerici di lingua-provenienza, da utilizzare nella definizione dei campi di matrice contenenti
	// descrizioni multilingue. Il campo numerico associato ai diversi elementi enumerabili corrisponde al LCID della cultura.

	/// <summary>
	/// Specifica le lingue supportate dal sistema.
	/// </summary>
	public enum PrinefenLanguageLCID {
		// riferimento a
		//		http://msdn.microsoft.com/en-us/goglobal/bb964664.aspx
		// ed in particolare ai valori di culture.LCID per:
		//	Französisch (Frankreich)	Fra		1036
		//	Italiano (Italien)			Ita		1040
		//	Englisch (USA)				Eng		1033
		//	Deutsch (Deutschland)		Deu		1031
		//	Español (España, alfab.int.)Spa		3082

		Fra	= 1036,			// Frančais (France)
		/// <summary>
		/// Each value is a Windows LCID, so casting one to int gives a valid argument for new
		/// CultureInfo(int).
		/// </summary>
		Ita	= 1040,			// Italiano (Italia)
		Eng	= 1033,			// English (United States)
		Deu	= 1031,			// Deutsch (Deutschland)
		Spa	= 3082			// Espańol (España alfabetización internacional)
	}
}
