/*
 * Decides whether a tool may be dropped onto a spindle by delegating the check to one shared
 * ToolsManagement instance, created on the first call. Its technology data is reloaded on that
 * first call and again whenever the progressive parameter from TpaIni changes.
 */
using ObmeVan;
using RalneVo.Tecno.v2;
using RalneVo.GLOutfit.v2;
using RalneVo.ClassLibraries;


namespace CustomTecno
{
    public static class CustomOutfArc
    {
        // Parametri di progressione del sistema
        static long progressivePar = -1;
        // Classe di gestione delle utilità per la verifica delle attrezzature
        static ToolsManagement myToolsManagement;
        ///////////////////////////////
        /// CanDropTool
        ///////////////////////////////
        public static bool CanDropTool(DBTools ToolsDb, Outfit CurrentOutfit, OutfitModel.Spindle DropSpindle, Tool ToolToDrop, ref string errorMessage)
        {
            // Gestione progressivi
            long processVal = TpaIni.GetProgParameter();
            bool progressiveChanged = false;
            // If GetProgParameter happens to return -1 on the first call, the reload is still
            // forced by the null check below.
            if (progressivePar != processVal)
            {
                progressivePar = processVal;
                progressiveChanged = true;
            }
            if (myToolsManagement == null)
            {
                myToolsManagement = new ToolsManagement();
                progressiveChanged = true;
            }
            if (progressiveChanged)
            {
                myToolsManagement.ReloadTechnology();
            }
            progressiveChanged = false;
            object o = ToolToDrop["toolID"].Value;
            // Unboxing succeeds only if the stored value is exactly an int, not a long or null.
            int rettoolID = (int)o;
            // The verdict and any errorMessage come from CheckGoodTool, which may also modify
            // CurrentOutfit.
            return myToolsManagement.CheckGoodTool(1, DropSpindle.Number, rettoolID, ref CurrentOutfit, ref errorMessage);
        }
    }
}
