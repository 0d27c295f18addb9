/*
 * Event data for an operating state transition, holding the previous and the new OperatingState,
 * both fixed at construction. ToString renders them as OperatingState Changed: Old->x,New->y.
 */
using System;
using ISOCNC.ISO;

namespace ISOCNC.ISO
   {
   public sealed class OperatingStateChangeEventArgs : EventArgs
      {
      private OperatingState oldOperatingState;
      public OperatingState OldOperatingState { get { return oldOperatingState; } }

      private OperatingState newOperatingState;
      public OperatingState NewOperatingState { get { return newOperatingState; } }

      /// <summary>
      /// The old state comes first, then the new one; swapping the arguments reverses the reported
      /// transition.
      /// </summary>
      public OperatingStateChangeEventArgs(OperatingState oldOperatingStateV, OperatingState newOperatingStateV)
         {
         oldOperatingState = oldOperatingStateV;
         newOperatingState = newOperatingStateV;
         }

      public override string ToString()
         {
         string oldStateStr = "Old->"+ oldOperatingState;
         string newStateStr = "New->"+ newOperatingState;
         return "OperatingState Changed: " + oldStateStr + "," + newStateStr;
         }
      }
   }
