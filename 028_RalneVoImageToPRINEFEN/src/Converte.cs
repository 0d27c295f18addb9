using RalneVo.CadLibrary.v2;
using System.Windows.Forms;
using System.Drawing;

namespace RalneVo.ImageToPRINEFEN
{
    /// <summary>
    /// Entry point the host suite calls for an image import; every public method returns 0 on
    /// success and -1 on any failure.
    /// </summary>
    public class Converte
    {
        /// <summary>
        /// Costruttore.
        /// </summary>
        public Converte()
        {
        }
        /// <summary>
        /// Distruttore
        /// </summary>
        ~Converte()
        {
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Mi dice se posso trattare un file di disegno
        /// </summary>
        /// <param name="szPathFile">percorso del file da leggere</param>
        /// <param name="szDescr">descrizione da riempire</param>
        /// <param name="prgUnit">unità di misura da riempire</param>
        /// <param name="prgDimX">asse X da riempire da riempire</param>
        /// <param name="prgDimY">asse Y da riempire da riempire</param>
        /// <param name="prgDimZ">asse Z da riempire da riempire</param>
        /// <returns>0 non ci sono errori, -1 errori</returns>
        public long InfoToAlb(string szPathFile, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ)
        {
            long value;
            string szError = "";

            // The error text is never read back here, so the caller only sees the 0 or -1 result.
            value = InfoToAlb(szPathFile, ref szDescr, ref prgUnit, ref prgDimX, ref prgDimY, ref prgDimZ, ref szError);
            return value;
        }

        /// <summary>
        /// Mi dice se posso trattare un file di disegno
        /// </summary>
        /// <param name="szPathFile">percorso del file da leggere</param>
        /// <param name="szDescr">descrizione da riempire</param>
        /// <param name="prgUnit">unità di misura da riempire</param>
        /// <param name="prgDimX">asse X da riempire da riempire</param>
        /// <param name="prgDimY">asse Y da riempire da riempire</param>
        /// <param name="prgDimZ">asse Z da riempire da riempire</param>
        /// <param name="szError">errore</param>
        /// <returns>0 non ci sono errori, -1 errori</returns>
        public long InfoToAlb(string szPathFile, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ, ref string szError)
        {
            // Outputs are reset first so a failed read leaves zeros and empty strings rather than
            // values from an earlier call.
            szDescr = string.Empty;
            prgUnit = 0;
            prgDimX = 0;
            prgDimY = 0;
            prgDimZ = 0;
            szError = string.Empty;

            Bitmap bitmap = CadUtily.BitmapFromFile(szPathFile);

            if (bitmap == null)
                return -1;

            // Dimensions are reported in pixels, unscaled; the Scale setting is applied only when
            // the program file is written.
            prgDimX = bitmap.Width;
            prgDimY = bitmap.Height;
            // Fixed thickness of 20, matching the Z value written in the header by DoTCNFile.
            prgDimZ = 20;

            // The bitmap is released before the range checks, since only its size was needed.
            bitmap.Dispose();

            //di larghezza massima pari 1920 pixel
            if (!(prgDimX > 50 && prgDimX < 1920))
                return -1;
            //e altezza massima pari a 1080 pixel
            if (!(prgDimY > 50 && prgDimY < 1080))
                return -1;

            // Bounds are exclusive: 51 to 1919 wide and 51 to 1079 high pass, so exactly 1920 x
            // 1080 is rejected.
            return 0;      // 0 --> no errors
        }
        public long TestToAlb(string szPathFile)
        {
            string szError="";
            long retVal = TestToAlb(szPathFile, ref szError);
            return retVal;
        }
        public long TestToAlb(string szPathFile, ref string szError)
        {
            // Only checks that the file decodes as an image; unlike InfoToAlb, no size limits are
            // applied.
            Bitmap bitmap = CadUtily.BitmapFromFile(szPathFile);

            if (bitmap == null)
                return -1;

            bitmap.Dispose();

            return 0;      // 0 --> no errors                       
        }
        /// <summary>
        /// Mi disegna il file di TPANCK.
        /// </summary>
        /// <param name="szPathFileCst">percorso del file da trattare</param>
        /// <param name="szPathFileOut">percorso di uscita di tpanck</param>
        /// <param name="szArgs">$1$2$3$4$5$6</param>
        /// <param name="szPathConfig">percorso dell'xml del registro</param>
        /// <returns>0 nessun errore, -1 errori</returns>
        public long ImportToAlb(string szPathFileCst, string szPathFileOut, string szArgs, string szPathConfig, ref string szError)
        {
            // A null or empty source path returns -1 without reading the configuration.
            if (!string.IsNullOrEmpty(szPathFileCst))
            {
                ImportImageManager manager = new ImportImageManager(szPathConfig);

                Bitmap bitmap = CadUtily.BitmapFromFile(szPathFileCst);
                if (bitmap == null)
                    return -1;

                // Same exclusive limits as InfoToAlb, repeated so a direct import cannot bypass
                // them; each early return disposes the bitmap.
                if (bitmap.Width <= 50 || bitmap.Width >= 1920)
                {
                    bitmap.Dispose();
                    return -1;
                }
                if (bitmap.Height <= 50 || bitmap.Height >= 1080)
                {
                    bitmap.Dispose();
                    return -1;
                }


                // DoJob recolours the bitmap in place, so it must not be reused after this call.
                bool ok = manager.DoJob(bitmap, szPathFileCst, szPathFileOut);

                bitmap.Dispose();

                return ok ? 0 : -1;
            }

            return -1;
        }
        /// <summary>
        /// Export non gestito: restituisce sempre -1.
        /// </summary>
        public long ExportFromAlb(string szPathFileCst, ref string szPathFileOut, string szArgs, string szPathConfig, ref string szError)
        {
            return -1;
        }
        /// <summary>
        /// Mi da la possibilità di configurare il disegno di import (o di export)
        /// </summary>
        /// <param name="szPathConfig">percorso del file di registro xml</param>
        /// <param name="szArgs">$1$2$3$4$5$6</param>
        public long Settings(string newFolder, string newMachine, string szPathConfig, string szArgs, string szTecnoCommand, string szTecnoArgs)
        {
			// An empty configuration path returns -1 without showing the dialog.
			if (szPathConfig != "")
			{
				ImportImageManager manager = new ImportImageManager(szPathConfig);
				manager.LoadSettingsFromXML();

				// The dialog gets values already corrected by LoadSettingsFromXML, such as a scale
				// clamped to 1..50.
				using (Settings setting = new Settings(szPathConfig, manager.BackgroundColor, manager.ForegroundColor, manager.Scale))
					setting.ShowDialog();

				return 0;
			}
			else
				return -1;
        }
        public long Settings(string newFolder, string newMachine, string szPathConfig, string szArgs)
        {
            return Settings(newFolder, newMachine, szPathConfig, szArgs, "", "");
        }
        public long SettingsArgs(bool bMode, ref string szArgs)
        {
            return -1;
        }
    }
}
