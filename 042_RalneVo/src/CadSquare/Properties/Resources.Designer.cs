#pragma warning disable 1591

namespace RalneVo.CadSquare.Properties {
    
    
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalneVo.CadSquare.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string ResourceString0000 {
            get {
                return ResourceManager.GetString("s0000", resourceCulture);
            }
        }
        
        internal static string ResourceString0001 {
            get {
                return ResourceManager.GetString("s0001", resourceCulture);
            }
        }
        
        internal static string ResourceString0002 {
            get {
                return ResourceManager.GetString("s0002", resourceCulture);
            }
        }
        
        internal static string ResourceString0003 {
            get {
                return ResourceManager.GetString("s0003", resourceCulture);
            }
        }
        
        internal static string ResourceString0004 {
            get {
                return ResourceManager.GetString("s0004", resourceCulture);
            }
        }
        
        internal static string ResourceString0005 {
            get {
                return ResourceManager.GetString("s0005", resourceCulture);
            }
        }
        
        internal static string ResourceString0006 {
            get {
                return ResourceManager.GetString("s0006", resourceCulture);
            }
        }
        
        internal static string ResourceString0007 {
            get {
                return ResourceManager.GetString("s0007", resourceCulture);
            }
        }

        internal static string ResourceString0008 {
            get {
                return ResourceManager.GetString("s0008", resourceCulture);
            }
        }

        internal static string ResourceString0009 {
            get {
                return ResourceManager.GetString("s0009", resourceCulture);
            }
        }
    }
}
#pragma warning restore 1591
