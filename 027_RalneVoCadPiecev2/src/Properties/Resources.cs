namespace RalneVo.CadPiece.v2.Properties
{
    /// <summary>
    /// The part's own resource strings (messages "$MSGnnnn"). No message text is in the tree, so the
    /// resource file holds none and a message reads as missing (null).
    /// </summary>
    internal static class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("RalneVo.CadPiece.v2.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }
    }
}
