/*
 * Runs an ISO program in simulation. The base ISOProcessor receives the program, the outfit
 * configuration, the variables and functions, and the machine status. This subclass attaches a
 * Simulator as the consumer of the base actions pipe and keeps its own MachineStatus built from
 * the one passed in.
 */
namespace ISOCNC.ISO
{
    using ISOCNC.Param;
    using RalneVo.Base.ScintillaNET;
    using System;

    public sealed class SimulationISOProcessor : ISOProcessor, IInterruptible
    {
        #region FIELDS definition

        MachineStatus status;

        #endregion

        #region Constructors definitions

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public SimulationISOProcessor
        (
            SimpleLinesCollection progToBeRun,
            ISOOutfitPar configuration,
            GPLISOVariablesAndFuctions vFuncs,
            MachineStatus machStat
        ) : base(progToBeRun, configuration, vFuncs, machStat)
        {
            this.status = new MachineStatus(machStat);

            // Actions written to actionsPipe are consumed by this Simulator.
            this.actionsConsumer = new Simulator(this.actionsPipe);
        }

        #endregion

        #region Overridden methods

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            return base.ToString() + " - processore di simulazione";
        }

        #endregion
    }
}
