/*
 * Carries no data beyond EventArgs; its type alone identifies the event.
 */
using System;

namespace RalneVo.Base.Supply {

    public sealed class SupplyAgainAvailableEventArgs : EventArgs {

        public SupplyAgainAvailableEventArgs() { ; }

    }

}
