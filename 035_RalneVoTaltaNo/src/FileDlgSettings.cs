namespace RalneVo.TaltaNo
{
    /// <summary>
    /// The save dialog's defaults before a caller sets its own extension and filter (every caller
    /// sets both): no extension, all files.
    /// </summary>
    internal static class FileDlgSettings
    {
        internal const string SaveExt = "";
        internal const string SaveFilter = "*.*|*.*";
    }
}
