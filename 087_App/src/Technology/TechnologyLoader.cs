/*
 * Wraps a TecnoManager. Load reads a technology by number and returns 0 on success or 1 on
 * failure, and the Get methods then read machine, head and corrector parameters from what was
 * loaded.
 */
namespace Technology
{
    using RalneVo.Tecno.v2;

    internal class TechnologyLoader
    {
        private TecnoManager manager;
        private TecParameter parameter;

        internal TechnologyLoader()
        {
            this.manager = new TecnoManager();
        }

        /// <summary>
        /// parameter is replaced only on success, so after a failed load the Get methods still see
        /// the previous technology, or null if none was ever loaded.
        /// </summary>
        internal int Load(short tecNumber)
        {
            if (!this.manager.LoadTecno(tecNumber))
            {
                return 1;
            }
            this.parameter = this.manager.TechnologicalParameter;
            return 0;
        }

        internal ParMachineStruct GetMachine(int autoMachineNumber)
        {
            return this.parameter.GetParMachine(autoMachineNumber);
        }

        internal ParHeadStruct GetHead(int autoMachineNumber, int headNumber)
        {
            return this.parameter.GetParMachine(autoMachineNumber).GetParHead(headNumber);
        }

        /// <summary>
        /// autoMachineNumber is not used; the corrector is looked up by head number alone.
        /// </summary>
        internal ParCorrectorStruct GetCorrector(int autoMachineNumber, int headNumber)
        {
            return this.parameter.GetParCorrector(headNumber);
        }

        /// <summary>
        /// Goes to the manager directly, not through the loaded parameter, so it does not depend on
        /// Load having stored one.
        /// </summary>
        internal Tool GetTool(int autoMachineNumber, int headNumber, int toolNumber)
        {
            return this.manager.GetTool(autoMachineNumber, headNumber, toolNumber);
        }
    }
}
