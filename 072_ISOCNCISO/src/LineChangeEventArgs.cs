/*
 * Event data carrying a single line index that is fixed at construction; ToString shows it as
 * NewLineIndex: followed by the number.
 */
using System;

#pragma warning disable 1591

namespace ISOCNC.ISO
   {
   public sealed class LineChangeEventArgs : EventArgs
      {
      private uint newLineIndex;
      public uint NewLineIndex { get { return newLineIndex; } }

      public LineChangeEventArgs(uint newLineIndexVV)
         {
         newLineIndex = newLineIndexVV;
         }

      public override string ToString()
         {
         return "NewLineIndex:" + newLineIndex.ToString();
         }
      }
   }
