namespace RalneVo.DxfCad.v2.Properties
{
    /// <summary>
    /// The part's resources (Properties/Resources.resx): the style class name s0325 the designer
    /// gives its panels (empty: the default style) and the button and check images.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("RalneVo.DxfCad.v2.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static string s0325 { get { return ResourceManager.GetString("s0325"); } }
        internal static System.Drawing.Bitmap btnNew { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnNew"); } }
        internal static System.Drawing.Bitmap btnRemove { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnRemove"); } }
        internal static System.Drawing.Bitmap btnOk { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("btnOk"); } }
        internal static System.Drawing.Bitmap Check { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Check"); } }
        internal static System.Drawing.Bitmap NoCheck { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("NoCheck"); } }
    }
}
