namespace FlashNest
{
	/// <summary>
	/// A plain data holder with public fields and no constructor, so Descryption and Value start
	/// null and KindOf and Number start at zero until the caller sets them. Per the KindOf note, a
	/// KindOf below ten marks a program variable. Value is written literally into the program only
	/// for system variables.
	/// </summary>
	public class ProgVariable
	{
		/// <summary>
		/// Descrizione della variabile: serve per l'output su Flash della stessa
		/// </summary>
		public string Descryption;

		/// <summary>
		/// Numero della variabile: se minore di dieci è una variabile programma 
		/// altrimenti vale per certe variabili speciali di sottoprogrammi: Vedi
		/// lista completa in Systemprog.vb
		/// </summary>
		public int KindOf;

		/// <summary>
		/// il numero della variabile che viene uno per gli indici dei sottoprogrammi, 
		/// dieci per le variabili di set e nove per quelle globali al progetto.
		/// Variabili di set sottoprogramma di set variabili _0..._9
		/// Variabili speciali definibili dall'utente _s0.._s9
		/// Variabile globale _g: Progetto corrente. Le variabili usate, le tipologie
		/// di lavorazione utilizzate, le funzioni utilizzate, il tipo di personalizzazione
		/// della barra porta utensili e il numero delle stacche
		/// Variabile di controllo: _f Numero di sottoprogrammi richiamati fino a quel punto;
		/// Variabile di controllo: _w Tempo di lavoro presunto fino a quel punto;
		/// Variabile di controllo: _x Metri lineari percorsi da taglio fino a quel punto;
		/// Variabile di controllo: _tType utensile corrente nel programma; _dCanale utensile 
		/// corrente nel programma; _h utilizzo utensile corrente nel programma
		/// </summary>
		public int Number;

		/// <summary>
		/// Valore della variabile: verrà messo in chiaro nel programma 
		/// se e solo se la variabile è una delle variabili di sistema
		/// Es: _t,_f,_x etc..
		/// D'altro canto, se è una variabile definita da utente tipo _0.._9
		/// oppure _s0.._s9, il numero associato a questa variabile corrisponderà
		/// al valore di default dell'utente nel corrispettivo sottoprogramma
		/// </summary>
		public string Value;
	}
}
