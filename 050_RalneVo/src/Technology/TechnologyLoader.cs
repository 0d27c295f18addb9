using System.Windows.Forms;
// using RalneVo.Share.v2; (no file holds it; nothing of it is used)
using RalneVo.Tecno.v2;
using RalneVo.CadGeos.v2;
// using RalneVo.PrinefenIni.v2; (no file holds it; nothing of it is used)
using RalneVo.CadOpti.v2;
// using RalneVo.PrinefenLanguage.v2; (no file holds it; nothing of it is used)
using RalneVo.ClassLibraries;

namespace Technology
{
    /// <summary>
    /// Classe di accesso al tecnologico
    /// </summary>
    internal class TechnologyLoader
    {
        private TecnoManager tecnoManager;
        private TecParameter tInstTechParameter;

        internal TechnologyLoader()
        {
            tecnoManager = new TecnoManager();
        }

        /// <summary>
        /// Carica il parametro tecnologico
        /// </summary>
        /// <param name="nTecnoParameter">parametro tecnologico selezionato</param>
        /// <returns>Se 0 nessun errore</returns>
        internal int LoadTechnology(short nTecnoParameter)
        {
            // Returns 1 when the technology can't be loaded. The previously stored parameter then
            // stays in place, or null if none was ever loaded.
            if (!tecnoManager.LoadTecno(nTecnoParameter))
            {
                return 1; 	// non esiste il tecnologico
            }

            // Set only after a successful load. GetMachine, GetHead, GetCorrector2 and
            // GetRelativeSpindle all read it, so they need an earlier successful LoadTechnology.
            tInstTechParameter = tecnoManager.TechnologicalParameter;

            return 0;
        }

        /// <summary>
        /// Restituisce i dati del parametro macchina
        /// </summary>
        /// <param name="nMachineIndex">macchina selezionata</param>
        /// <returns>Parametro della macchina</returns>
        internal ParMachineStruct GetMachine(int nMachineIndex)
        {
            return tInstTechParameter.GetParMachine(nMachineIndex);
        }

        /// <summary>
        /// Restituisce i dati del parametro della testa
        /// </summary>
        /// <param name="nMachineIndex">macchina selezionata</param>
        /// <param name="nHeadIndex">testa selezionata</param>
        /// <returns>Parametro della testa</returns>
        internal ParHeadStruct GetHead(int nMachineIndex, int nHeadIndex)
        {
            return tInstTechParameter.GetParMachine(nMachineIndex).GetParHead(nHeadIndex);
        }

        /// <summary>
        /// Restituisce i dati del parametro del correttore
        /// </summary>
        /// <param name="nMachineIndex">Macchina selezionata</param>
        /// <param name="nCorrectorIndex">Correttore selezionato</param>
        /// <returns>Parametro del correttore</returns>
        internal ParCorrectorStruct GetCorrector2(int nMachineIndex, int nCorrectorIndex)
        {
            return tInstTechParameter.GetParCorrector(nCorrectorIndex);
        }

        /// <summary>
        /// Restituisce il tool richiesto
        /// </summary>
        /// <param name="nMachine">macchina</param>
        /// <param name="nHead">testa</param>
        /// <param name="nTool">tool</param>
        /// <returns></returns>
        internal Tool GetTool(int nMachine, int nHead, int nTool)
        {
            // Reads through tecnoManager directly, so it doesn't depend on the stored parameter.
            return tecnoManager.GetTool(nMachine, nHead, nTool);
        }

        /// <summary>
        /// Restituisce l'indice del mandrino della correzione delta
        /// </summary>
        /// <param name="nMachineIndex">numero macchina</param>
        /// <param name="nHeadIndex">numero testa</param>
        /// <param name="nCorrector">numero correttore</param>
        /// <returns>Ritorno il mandrino relativo</returns>
        internal short GetRelativeSpindle(int nMachineIndex, int nHeadIndex, int nCorrector)
        {
            // nCorrector is 1-based: corrector 1 reads entry 0, and 0 gives index -1.
            return GetCorrector2(nMachineIndex, nHeadIndex).GetCorrector(nCorrector - 1).RelativeSpindle;
        }
    }
}
