namespace WscBenchMark.Properties
{
    /// <summary>
    /// The strongly typed resources Form1.Designer reads (the generated class is not in the tree).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("WscBenchMark.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap Sfondo
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Sfondo"); }
        }
    }
}
