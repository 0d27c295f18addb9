/*
 * Captures a GPL macro's sendable compiled byte stream and its name when constructed; ToString
 * reports the byte count followed by the name.
 */
using ISOCNC.ISO.GPLMacros;

namespace ISOCNC.ISO
   {
   public sealed class CompiledMacro
      {
      private uint hOverallIndex;
      /// <summary>
      /// The constructor does not set this index, so it stays 0 until a caller assigns it.
      /// </summary>
      public uint MacroOverallIndex { get { return hOverallIndex; } set{ hOverallIndex=value;} }

      private byte[] hCompiledBytes;
      public byte[] CompiledBytesArray { get { return hCompiledBytes; } }

      private string hName;

      public CompiledMacro(GPLMacro theGPLMacro)
         {
         hCompiledBytes = theGPLMacro.GetToGPLSendableCompiledByteStream();
         hName = theGPLMacro.Name;
         }

      public override string ToString()
         {
         string sizeStr = "Size:" + hCompiledBytes.Length;
         return "[" + sizeStr + "] " + hName + ";";
         }
      }
   }
