/*
 * A processing pipe that takes and produces Actions.Action and exposes its ActionsPipe through
 * ActionsPipePS. When the parent supply reports it is available again, the pipe clears its
 * parentSupplyExhausted and eopr flags and then re-raises the event to its own listeners. ToString
 * describes the wipLL list: whether it is empty, holds only a program start, holds one located
 * action, or spans a first and a last location.
 */
using System;

using ISOCNC.ISO.Actions;

namespace ISOCNC.ISO
{
    public sealed partial class TRCPipe : ProcessingPipe<Actions.Action, Actions.Action>
    {
        /// <summary>
        /// Static, so every TRCPipe instance shares these two values.
        /// </summary>
        private static ushort
            chargeBase = 5,
            chargeFactor = 10;

        private ActionsPipe actionsPipe;

        public ActionsPipe ActionsPipePS { get { return actionsPipe; } }

        protected override Actions.Action[] Process(Actions.Action p)
        {
            return null;
        }

        protected override Actions.Action GetParentSupplierHeadElement()
        {
            return null;
        }

        private void OnParentSupplyAgainAvailable(object sender, RalneVo.Base.Supply.SupplyAgainAvailableEventArgs e)
        {
            // Both flags are cleared before the event is forwarded, so any handler that runs sees
            // the pipe as able to take supply again.
            parentSupplyExhausted = false;
            eopr = false;
            supplyAgainAvailable(this, e);
        }

        public override string ToString()
        {
            // The empty case returns early and so leaves out the base.ToString() prefix that the
            // other cases include.
            if (wipLL.Count == 0)
            {
                return "TRC.EmptyPipe";
            }

            string pub = "";

            if (wipLL.Count == 1)
            {
                Actions.Action publicPSAction = wipLL.First.Value;

                // A lone ProgramInitialization is reported as the program start instead of by its
                // Location.
                if (publicPSAction is ProgramInitialization)
                {
                    pub = "TRC.ProgramBegin";
                }
                else
                {
                    pub = " TCR.ActionLocated<" + publicPSAction.Location.ToString();
                }
            }
            else
            {
                // With two or more actions, only the first and last locations are shown; for
                // example, three actions print the locations of the first and the third.
                pub = "TRC.ActionsAndLocationPipeTree<" + wipLL.First.Value.Location.ToString() + "/" + wipLL.Last.Value.Location.ToString() + ">";
            }

            return base.ToString() + pub;
        }
    }
}
