namespace RalneVo.CnCadOpti.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalneVo.CnCadOpti.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite tramite questa classe di risorse fortemente tipizzata.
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
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0200 {
            get {
                return ResourceManager.GetString("s0200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0201 {
            get {
                return ResourceManager.GetString("s0201", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0202 {
            get {
                return ResourceManager.GetString("s0202", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0203 {
            get {
                return ResourceManager.GetString("s0203", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0204 {
            get {
                return ResourceManager.GetString("s0204", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0205 {
            get {
                return ResourceManager.GetString("s0205", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0206 {
            get {
                return ResourceManager.GetString("s0206", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0207 {
            get {
                return ResourceManager.GetString("s0207", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0208 {
            get {
                return ResourceManager.GetString("s0208", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0210 {
            get {
                return ResourceManager.GetString("s0210", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0211 {
            get {
                return ResourceManager.GetString("s0211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0212 {
            get {
                return ResourceManager.GetString("s0212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0220 {
            get {
                return ResourceManager.GetString("s0220", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0221 {
            get {
                return ResourceManager.GetString("s0221", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0222 {
            get {
                return ResourceManager.GetString("s0222", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0223 {
            get {
                return ResourceManager.GetString("s0223", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0224 {
            get {
                return ResourceManager.GetString("s0224", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0225 {
            get {
                return ResourceManager.GetString("s0225", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0226 {
            get {
                return ResourceManager.GetString("s0226", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0227 {
            get {
                return ResourceManager.GetString("s0227", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0228 {
            get {
                return ResourceManager.GetString("s0228", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0230 {
            get {
                return ResourceManager.GetString("s0230", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0231 {
            get {
                return ResourceManager.GetString("s0231", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0232 {
            get {
                return ResourceManager.GetString("s0232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0233 {
            get {
                return ResourceManager.GetString("s0233", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0234 {
            get {
                return ResourceManager.GetString("s0234", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0235 {
            get {
                return ResourceManager.GetString("s0235", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0236 {
            get {
                return ResourceManager.GetString("s0236", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0240 {
            get {
                return ResourceManager.GetString("s0240", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0241 {
            get {
                return ResourceManager.GetString("s0241", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0250 {
            get {
                return ResourceManager.GetString("s0250", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0251 {
            get {
                return ResourceManager.GetString("s0251", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0252 {
            get {
                return ResourceManager.GetString("s0252", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0253 {
            get {
                return ResourceManager.GetString("s0253", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0254 {
            get {
                return ResourceManager.GetString("s0254", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0255 {
            get {
                return ResourceManager.GetString("s0255", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0260 {
            get {
                return ResourceManager.GetString("s0260", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0261 {
            get {
                return ResourceManager.GetString("s0261", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0262 {
            get {
                return ResourceManager.GetString("s0262", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0263 {
            get {
                return ResourceManager.GetString("s0263", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0270 {
            get {
                return ResourceManager.GetString("s0270", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0271 {
            get {
                return ResourceManager.GetString("s0271", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0272 {
            get {
                return ResourceManager.GetString("s0272", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0273 {
            get {
                return ResourceManager.GetString("s0273", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0274 {
            get {
                return ResourceManager.GetString("s0274", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0275 {
            get {
                return ResourceManager.GetString("s0275", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0276 {
            get {
                return ResourceManager.GetString("s0276", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0277 {
            get {
                return ResourceManager.GetString("s0277", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0278 {
            get {
                return ResourceManager.GetString("s0278", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0280 {
            get {
                return ResourceManager.GetString("s0280", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0281 {
            get {
                return ResourceManager.GetString("s0281", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca risorse localizzate di tipo Unknown.
        /// </summary>
        internal static string ResourceString0282 {
            get {
                return ResourceManager.GetString("s0282", resourceCulture);
            }
        }
    }
}
