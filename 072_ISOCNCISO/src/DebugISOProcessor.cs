namespace ISOCNC.ISO {

    /// <summary>
    /// Processore ISO di Debug basato sui Macro GPL
    /// </summary>
    sealed public class DebugISOProcessor : GPLMacrosBasedISOProcessor{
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
