/*
 * Abstract base for ISO processors that work through GPL macros. It hands the lines to process,
 * outfit parameters, variables container and machine status straight to ISOProcessor, and only
 * adds a folder path for macro debug files.
 */
using RalneVo.Base.ScintillaNET;
using ISOCNC.ISO.Errors;
using ISOCNC.Param;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Instructions;

namespace ISOCNC.ISO
   {
   public abstract class GPLMacrosBasedISOProcessor : ISOProcessor
      {
      private string macrosFileDebugFolder;

      protected GPLMacrosBasedISOProcessor(SimpleLinesCollection toProcessLinesCollection,
                                                 ISOOutfitPar outfit,
                                                 GPLISOVariablesAndFuctions varsAndFuncsContainerV,
                                                 MachineStatus machineStatus,
                                                 string macrosFileDebugFolder)
         :base(toProcessLinesCollection, outfit, varsAndFuncsContainerV, machineStatus)
         {
         this.macrosFileDebugFolder = macrosFileDebugFolder;
         }
      }
   }
