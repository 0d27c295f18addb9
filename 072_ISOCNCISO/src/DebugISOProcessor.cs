namespace ISOCNC.ISO {

    /// <summary>
    /// Processore ISO di Debug basato sui Macro GPL
    /// </summary>
    sealed public class DebugISOProcessor : GPLMacrosBasedISOProcessor{
        /// <summary>
        /// A processor that writes the GPL macros of a program into a debug file instead of sending
        /// them: the GPL instructions dictionary is read from gplInstructionsFolder, the file goes to
        /// the settings' output folder.
        /// </summary>
        public DebugISOProcessor(RalneVo.Base.ScintillaNET.SimpleLinesCollection isoLines, ISOCNC.Param.ISOOutfitPar outfit,
                                 GPLISOVariablesAndFuctions varsAndFuncs, MachineStatus machineStatus, string gplInstructionsFolder,
                                 GPLMacrosSequenceDebugFileCreator.GPLMacrosSequenceDebugFileCreatorSettings settings)
            : base(isoLines, outfit, varsAndFuncs, machineStatus, gplInstructionsFolder) {
            this.actionsConsumer = new GPLMacrosSequenceDebugFileCreator(this.actionsPipe, gplInstructionsFolder, settings,
                new SourceISOFileData(settings.OutputFolderPath, "ISO", isoLines), varsAndFuncs, false, null);
        }

        /// <summary>
        /// Stampa a video le caratteristiche del parser
        /// <para>non sono stamapte le collezioni al fine di non eccedere in tempo di stampa della caption</para>
        /// </summary>
        public override string ToString() {
            // Only the base description is shown, tagged as Debug. The collections are left out to
            // keep the caption short.
            string baseStr = base.ToString() + ", Debug";
            return (baseStr);
        }//fine di ToString


    }//fine della classe DebugISOProcessor
}
