/*
 * Plain holder of DXF import settings in public fields; the constructor only makes the two layer
 * collections empty and gives SideImp and SideOut six null slots each, leaving the other strings
 * null and the integers zero.
 */
namespace RalneVo.WSC.v2
{
    using System.Collections.Specialized;

    /// <summary>
    /// Impostazioni per l'importazione DXF.
    /// </summary>
    internal class stDxfSettings
    {
        public string RadiusMin;
        public int IniConnect;
        public int Connect;
        public string Tolerance;
        public int Absolute;
        public string PanLayer;
        public string LavPnt;
        public string LavSetup;
        public int YesLogic;
        public StringCollection NoLayer;
        public StringCollection YesLayer;
        public int SideOutRif;
        public string[] SideImp;
        public string[] SideOut;

        public stDxfSettings()
        {
            this.NoLayer = new StringCollection();
            this.YesLayer = new StringCollection();
            this.SideImp = new string[6];
            this.SideOut = new string[6];
        }
    }
}
