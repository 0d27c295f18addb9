namespace FlashNest
{
	public class PrintedZone
	{
		public float X;
		//ascissa della sorgente nel reticolo di stampa
		public float Y;
		//ordinata della sorgente nel reticolo di stampa
		public int Width;
		public int Height;
		//dimensione della sorgente di stampa
		public int PrintingType;
		//tipo di sorgente di stampa
		public string LogoToPrint;
		//nome del logo da stampare
		public string Text;
		//testo da stampare
		public bool BarCode;
		//indica se devo stampare il BarCode
		public string PrintFontName;
		//nome del font da utilizzare
		public double PrintFontDimension;
		//dimensione del font da utilizzare
		public float BorderWidth;
		//indica lo spessore del bordo se da stampare

		public PrintedZone()
		{
			// Text fields start empty rather than null. BarCode, PrintingType and BorderWidth keep
			// their zero defaults.
			LogoToPrint = "";
			Text = "";
			PrintFontName = "Arial";
			PrintFontDimension = 10;
		}

		/// <summary>
		/// Field-by-field copy. A field added to the class must also be copied here, or the copy
		/// silently keeps the constructor default. Strings are shared, which is harmless because
		/// they are immutable.
		/// </summary>
		public PrintedZone mGetNew()
		{
			PrintedZone myZone1 = new PrintedZone();
			myZone1.X = this.X;
			myZone1.Y = this.Y;
			myZone1.Width = this.Width;
			myZone1.Height = this.Height;
			myZone1.PrintingType = this.PrintingType;
			myZone1.LogoToPrint = this.LogoToPrint;
			myZone1.Text = this.Text;
			myZone1.BarCode = this.BarCode;
			myZone1.PrintFontName = this.PrintFontName;
			myZone1.PrintFontDimension = this.PrintFontDimension;
			myZone1.BorderWidth = this.BorderWidth;
			return myZone1;
		}
	}
}
