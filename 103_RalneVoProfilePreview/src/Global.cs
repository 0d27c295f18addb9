namespace RalneVo.ProfilePreview
{
    internal class Global
    {
        internal const double CHORDAL_ERROR = 0.001;
        /// <summary>
        /// Starts at -1 so the first element built gets Id 0.
        /// </summary>
        internal static int ID = -1; // ID degli elementi
        internal static int LastIdFresa = 0; // ID ultimo elemento Fresa
        /// <summary>
        /// End point of the last element built; the next element uses it as its start.
        /// </summary>
        internal static double XLavPrec = 0; // LEFT ultima lavorazione - serve per i percorsi relativi
        internal static double YLavPrec = 0; // TOP
        internal static double DiamTool = 5.0; // Diametro fresa
        internal static bool ShowFresa = false; // Mostra la fresa come oggetto su PathView
        internal static bool Win_7_Embd = false;
    }
}
