namespace RalneVo.Serial.v2.My {
    
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [System.CodeDom.Compiler.GeneratedCode("MyTemplate", "8.0.0.0")]
    internal class MyApplication
        : Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
        
        /// <summary>
        /// Konstruktor dla klasy MyApplication.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        public MyApplication() {
        }
    }
}
