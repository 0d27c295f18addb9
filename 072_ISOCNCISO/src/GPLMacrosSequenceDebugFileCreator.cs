/*
 * Consumes the GPL macros coming out of a processing pipe and writes them to a timestamped text
 * file, placing each macro after the ISO source lines that produced it. Start runs the base start,
 * then PerformGPLMacrosFileDebug, then the base end. During the run a WarningWriter is installed
 * as the pipe's warning manager, so warnings raised while macros are pulled are held in memory and
 * appended after the macro list. The settings object picks the output folder and whether compiled
 * hex and inter-macro delays are printed. An ISOException from the pipe ends the loop and is
 * reported in the file rather than propagating.
 */
using System;
using System.Collections.Generic;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Instructions;
using ISOCNC.ISO.Errors;
using ISOCNC.Param;
using System.IO;
using RalneVo.Base;
using RalneVo.Base.Diagnostics;
using RalneVo.Base.Compiler;

namespace ISOCNC.ISO
   {
   // Classe visitor che prende le macro GPL e ne crea un debug file con un formato umanamente interpretabile
   public sealed class GPLMacrosSequenceDebugFileCreator : GPLMacrosProducingActionsConsumer
      {
      /// <summary>
      /// Options read by PerformGPLMacrosFileDebug; ToString prints them one per line.
      /// </summary>
      public sealed class GPLMacrosSequenceDebugFileCreatorSettings : ActionsConsumer.ActionsConsumerSettings
         {
         public string OutputFolderPath
            { get; set; }

         public bool ShowCompiled
            { get; set; }

         public bool ShowTimeSpans
            { get; set; }

         private string OutputFolderPathDescription
            { get { return "OutFolder:" + OutputFolderPath + "]"; } }

         private string ShowCompiledDescription
            { get { return "ShowCompiled:" + ShowCompiled.ToString(); } }

         private string ShowTimeSpansDescription
            { get { return "ShowTimeSpans:" + ShowTimeSpans.ToString(); } }

         public GPLMacrosSequenceDebugFileCreatorSettings(string theOutputFolderPath, bool showCompiled, bool showTimeSpans)
            {
            OutputFolderPath = theOutputFolderPath;
            ShowCompiled = showCompiled;
            ShowTimeSpans = showTimeSpans;
            }

         public override string ToString()
            {
            return OutputFolderPathDescription + "\n" + ShowCompiledDescription + "\n" + ShowTimeSpansDescription;
            }

         public void DebugTrace()
            {
            }
         }

      /// <summary>
      /// Buffers warnings instead of writing them at once, so they land after the macro list rather
      /// than between macro lines; WriteCollectedWarningsToSW puts them into the same writer.
      /// </summary>
      public sealed class WarningWriter : ActionsConsumer.WarningManager
         {
         private StreamWriterExtended sw;
         private List<string> warningsCollection;

         public WarningWriter(StreamWriterExtended this_sw)
            {
            sw = this_sw;
            warningsCollection = new List<string>();
            }

         public override void NotifyWarning(Instruction warningInstruction, ActionsConsumer.WarningCode warningCode)
            {
            // Only the text from the inherited GetWarningStr is kept, not the instruction itself.
            warningsCollection.Add(this.GetWarningStr(warningInstruction, warningCode));
            }

         public void WriteCollectedWarningsToSW()
            {
            if(warningsCollection.Count > 0)
               {
               sw.WriteLine("GPLMacrosSequenceDebugFileCreator Warnings occurred:");
               
               // Warnings are numbered from 0 in the order they arrived.
               for(int warn_n = 0; warn_n < warningsCollection.Count ; warn_n++)
                  {
                  sw.WriteLine("Warning n." + warn_n + ": " + warningsCollection[warn_n]);
                  }
               }
            else
               {
               // An empty list still produces a line, so the warnings section is present even when
               // there are none.
               sw.WriteLine("No warnings found.");
               }
            }
         }

      /// <summary>
      /// Set once in the constructor; sourceISOFile supplies both the file name for the output path
      /// and the ISO lines echoed before each macro.
      /// </summary>
      private GPLMacrosSequenceDebugFileCreatorSettings settings;
      private SourceISOFileData sourceISOFile;
      private GPLISOVariablesAndFuctions GPLVarsAndFunctsContainer;

      internal GPLMacrosSequenceDebugFileCreator(ActionsPipe gplMacrosPipeV,
                                                 string consumerIdV,
                                                 GPLMacrosSequenceDebugFileCreatorSettings devFileCreatorSettings,
                                                 SourceISOFileData sourceISOFileV,
                                                 GPLISOVariablesAndFuctions gplVarsAndFuncsContainerV,
                                                 bool debugOnAlbatrosOLEIfAvailable,
                                                 StreamWriterExtended comunicationTraceSWv)
         : base(gplMacrosPipeV, consumerIdV, debugOnAlbatrosOLEIfAvailable, comunicationTraceSWv)
         {
         settings = devFileCreatorSettings;
         sourceISOFile = sourceISOFileV;
         GPLVarsAndFunctsContainer = gplVarsAndFuncsContainerV;
         }

      /// <summary>
      /// Strips the leading block-start opcode plus one token space and the trailing end-if opcode
      /// plus one token space; throws if the string is shorter than these prefixes and suffixes.
      /// </summary>
      // the GPL code word that closes a conditional macro block
      private const string GPLCodeEndIfOpCode = "ENDIF";

      /// <summary>
      /// Applied to each macro's GPL code string before it is written as an op line; it cuts by
      /// length only and does not check that the text really starts or ends with those opcodes.
      /// </summary>
      private void RemoveBlockStart(ref string line)
         {
         line = line.Substring(GPLIfCondition.MacroBlockStartOpCode.Length + CompilableTokensList.GPLCodeStringInterTokenSpace.Length);
         line = line.Substring(0, line.Length - (GPLCodeEndIfOpCode.Length + CompilableTokensList.GPLCodeStringInterTokenSpace.Length));
         }

      /// <summary>
      /// Drops a prefix whose length is the hex text of GPLMacroHexFirstTokenStringLength plus one
      /// hex token space, again by length only; for a value of 26 that would be the two characters
      /// 1A plus the space.
      /// </summary>
      private void ClearLineFromRedundantCompiledSpace(ref string line)
         {
         string toRemove = GPLMacro.GPLMacroHexFirstTokenStringLength.ToString("X") + CompilableTokensList.HexCompiledStringInterTokenSpace;
         line = line.Substring(toRemove.Length);
         }

      private void InsertMacroTotalLengthInCompiledString(ref string line)
         {
         // The input is hex with spaces removed, two characters per byte, and the two extra bytes
         // count the length field itself. Example: 20 characters give 10 bytes, so the prefix
         // encodes 12. Both ushort casts wrap for very long strings.
         ushort lineLength = (ushort)(line.Length / 2);
         string lineLengthInText = HexDebug.GetByteSequenceString(
            (Object) (ushort)(lineLength + 2));
         line = lineLengthInText + line;
         }

      private string GetISOLineAtIndex(uint lineIndex)
         {
         // Only a single trailing '\n' is removed, so a '\r' before it stays in the returned text.
         string line = sourceISOFile.ISOLinesCollection[lineIndex].Text;
         if(line.Length > 0)
            {
            if(line[line.Length - 1] == '\n')
               {
               line = line.Substring(0, line.Length - 1); // Toliamo l'End Of Line finale
               }
            }

         return line;
         }

      private string GetTimeStamp()
         {
         // Builds the full output path, not just a stamp: local time to the second, an underscore,
         // the source file name and .txt, inside OutputFolderPath. Two runs on the same file
         // within one second produce the same path.
         string seqCreatedTimeStamp = DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss");
         seqCreatedTimeStamp += "_" + sourceISOFile.FileName + ".txt";

         return Path.Combine(settings.OutputFolderPath, seqCreatedTimeStamp);
         }

      private void PerformGPLMacrosFileDebug()
         {
         // Questo metodo é il motore di creazione del file
         // di debug per le macro GPL.
         using(StreamWriterExtended sw = new StreamWriterExtended(GetTimeStamp()))
            {
            sw.WriteLine("Origine Ciclo:" + sourceISOFile.FilePath);
            sw.WriteLine();

            GPLVarsAndFunctsContainer.AddDevicesLogicAddressesInfoTo(sw);

            sw.WriteLine();
            sw.WriteLine();
            sw.WriteLine("SEQUENZE MACRO");
            sw.WriteLine();

            WarningWriter warningsWriter = new WarningWriter(sw);
            // Set before the loop so that warnings raised while any macro is pulled go into this
            // run's writer.
            gplMacrosPipe.ActionsPipePS.InstructionsBlocksPS.WM = warningsWriter;

            int oldLastLineConsumed = RawLine.UnspecifiedLineNumber;
            uint macroIndexFromStart = 0;

            GPLMacro currentMacro;

            // The first delay is measured from here, so it includes the time taken to obtain the
            // first macro.
            DateTime macroConsumeTimeStamp = DateTime.Now;

            try
               {
               // PER USCIRE DAL WHILE é MEGLIO USARE E GESTIRE L'ISOException AL SUO INTERNO
               // PER NON CONFONDERLA CON ALTRE ResultOfAction.
               //
               // INFATTI QUESTO PROCESSO SI FERMA AUTOMATICAMENTE PER ISOException.
               while((currentMacro = gplMacrosPipe.RemoveHeadElement()) != null)
                  {
                  if(settings.ShowTimeSpans)
                     {
                     DateTime currentTimeStamp = DateTime.Now;
                     TimeSpan timeSpan = currentTimeStamp - macroConsumeTimeStamp;
                     sw.WriteLine("[Macrodelay "
                                      + (long)timeSpan.TotalMilliseconds
                                      + "msec"
                                      + "]");

                     macroConsumeTimeStamp = currentTimeStamp;
                     }


                  if(currentMacro.ML.ISOLineIndex != oldLastLineConsumed)
                     {
                     #region Stampa le (nuove) righe presenti nel file ISO antecedenti alla macro stampata :
                     int firstLineToBePrinted = oldLastLineConsumed == RawLine.UnspecifiedLineNumber ? 0 : oldLastLineConsumed + 1;
                     int lastLineToBePrinted = currentMacro.ML.ISOLineIndex;

                     sw.WriteLine();
                     // If a macro's line index is lower than the last one printed, the range is
                     // empty and nothing is echoed, but the tracked line still moves back to it.
                     for(uint n = (uint)firstLineToBePrinted; n <= lastLineToBePrinted; n++)
                        {
                        sw.Write("Li:" + n + " ");
                        sw.WriteLine(GetISOLineAtIndex(n));
                        }
                     #endregion

                     oldLastLineConsumed = currentMacro.ML.ISOLineIndex;
                     // The inherited ConsumingLine follows the ISO line currently being consumed.
                     this.ConsumingLine = (uint)oldLastLineConsumed;
                     }

                  #region Scrittura vera e propria della macro
                  string gplLineString = currentMacro.GetGPLCodeString();
                  RemoveBlockStart(ref gplLineString);
                  // op numbers count macros from 0 across the whole run, independent of the ISO
                  // line numbers.
                  sw.WriteLine("op:" + macroIndexFromStart + "> " + gplLineString);
                  macroIndexFromStart++;

                  if(settings.ShowCompiled)
                     {
                     string hexCompWithLinesDivisors = currentMacro.GetHexCompiledString();
                     ClearLineFromRedundantCompiledSpace(ref hexCompWithLinesDivisors);
                     string compiledNoSpaces = StringUtilities.GetStringWithSpacesRemoved(hexCompWithLinesDivisors);
                     InsertMacroTotalLengthInCompiledString(ref compiledNoSpaces);
                     string totalBytes = HexDebug.GetByteSequenceString(currentMacro.GetToGPLSendableCompiledByteStream());
                     // Two compiled lines are written: the first keeps the spaced token layout
                     // with the four-character size in front, the second is the size followed by
                     // all the bytes without spaces.
                     hexCompWithLinesDivisors = compiledNoSpaces.Substring(0, 4) // La dimensione al'inizio
                                                  + CompilableTokensList.HexCompiledStringInterTokenSpace
                                                  + hexCompWithLinesDivisors; // Il resto suddiviso in linee
                     sw.WriteLine("comp>" + hexCompWithLinesDivisors);
                     sw.WriteLine("comp>" + compiledNoSpaces);
                     }
                  #endregion
                  }
               }
            catch(ISOException exc)
               {
               sw.WriteLine("");
               sw.WriteLine("[ERR97] - GPLMacroShifter FAILURE DUE TO AN ISOException RAISED IN THE PROCESSING PIPE:");
               
               sw.Indent();
               sw.WriteLine("ISOException Code:" + exc.Code + " generata alla riga compilata di index:");
               // The exception's line number is used as an index to fetch and show the ISO line
               // where it arose.
               sw.WriteLine("[Riga N." + exc.LineNumber + " ISO:Line:" + GetISOLineAtIndex((uint)exc.LineNumber) + "]");
               sw.WriteLine("Main Message: " + ISOExceptionMessagesManager.GetMainMessageOf(exc.Code));
               sw.WriteLine("Detailed Message: " + ISOExceptionMessagesManager.GetDetailedMessageOf(exc.Code));
               }

            sw.WriteLine("");
            // Warnings are written after both a clean finish and an ISOException, before the using
            // block disposes the writer.
            warningsWriter.WriteCollectedWarningsToSW();
            }
         }

      /// <summary>
      /// base.End() is reached only after the debug file has been written and closed.
      /// </summary>
      override public void Start()
         {
         base.Start();

         PerformGPLMacrosFileDebug();


         base.End();
         }

      public override string ToString()
         {
         string consumerInfo = base.ToString();
         return consumerInfo;
         }
      }
   }
