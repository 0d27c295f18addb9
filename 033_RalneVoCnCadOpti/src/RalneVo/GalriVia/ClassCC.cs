/*
 * Holds a fixed byte table, filled once by the static constructor, and exposes it as text through
 * DecodedText.
 */
#region


#endregion

namespace RalneVo.GalriVia
{
    internal static class ClassCC
    {
        #region Constructors

        static ClassCC()
        {
            I_P = new byte[] { 80, 76, 65, 67, 69, 72, 79, 76, 68, 69, 82 };
        }

        #endregion

        #region Properties

        private static readonly byte[] I_P;

        internal static string DecodedText
        {
            get
            {
                string B = string.Empty;
                // Each byte becomes the char with the same code, and the string is rebuilt on
                // every get.
                foreach (byte A in I_P) B += ((char)A).ToString();
                return (B);
            }
        }
        #endregion
    }
}
