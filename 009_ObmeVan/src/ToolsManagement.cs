using System.Runtime.InteropServices;

namespace ObmeVan
{
    public class ToolsManagement
    {
        public ToolsManagement()
        {
        }

        public void ReloadTechnology()
        {
            mGlobals.ReloadChangedTecnology();
        }

        /// <summary>
        /// Controlla se l’outfit corrente è quello previsto da tecnologia e utensile per cambio utensile
        /// </summary>
        /// <param name="Group"></param>
        /// <param name="ToolCH"></param>
        /// <param name="ToolID"></param>
        /// <param name="CurrentOutfit"></param>
        /// <param name="OutErr"></param>
        /// <returns>False: ERRORE</returns>
        public bool CheckGoodTool(int Group, int ToolCH, int ToolID, ref RalneVo.Tecno.v2.Outfit CurrentOutfit, [Optional, DefaultParameterValue("")] ref string OutErr)
        {
            bool mCheckGoodTool = true;

            // Tool numbers below 200 skip the outfit check entirely, so the method returns true
            // for them.
            if (ToolCH >= 200)
            {
                //Toolchange
                int Riesito = mWoodConnection.mCheckGoodOutfitChange(Group, ToolCH, ToolID, 0, ref CurrentOutfit, ref OutErr);
                
                // Only a result of exactly 1 passes; any other value fails, and OutErr holds
                // whatever message the check wrote.
                if (Riesito != 1)
                {
                    mCheckGoodTool = false;
                }
            }
            return mCheckGoodTool;
        }

    }
}
