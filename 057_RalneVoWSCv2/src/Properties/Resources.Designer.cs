namespace RalneVo.WSC.v2.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro modificare il file con estensione ResX e rieseguire ResGen
    // con l'opzione /str oppure ricreare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RalneVo.WSC.v2.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente di tutte le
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
        
        internal static System.Drawing.Bitmap _1rightarrow {
            get {
                object obj = ResourceManager.GetObject("1rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap _2D_48x48 {
            get {
                object obj = ResourceManager.GetObject("2D_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _2rightarrow {
            get {
                object obj = ResourceManager.GetObject("2rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _3rightarrow {
            get {
                object obj = ResourceManager.GetObject("3rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap _4rightarrow {
            get {
                object obj = ResourceManager.GetObject("4rightarrow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap About_16x16 {
            get {
                object obj = ResourceManager.GetObject("About_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AboutBK {
            get {
                object obj = ResourceManager.GetObject("AboutBK", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AddAfter_48x48 {
            get {
                object obj = ResourceManager.GetObject("AddAfter_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap AddBefore_48x48 {
            get {
                object obj = ResourceManager.GetObject("AddBefore_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Agenda_48x48 {
            get {
                object obj = ResourceManager.GetObject("Agenda_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Alby {
            get {
                object obj = ResourceManager.GetObject("Alby", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Bench_48x48 {
            get {
                object obj = ResourceManager.GetObject("Bench_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Bench_48x481 {
            get {
                object obj = ResourceManager.GetObject("Bench_48x481", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CheckList_48x48 {
            get {
                object obj = ResourceManager.GetObject("CheckList_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CheckOff_16x16 {
            get {
                object obj = ResourceManager.GetObject("CheckOff_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CheckOff_32x32 {
            get {
                object obj = ResourceManager.GetObject("CheckOff_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CheckOff_48x48 {
            get {
                object obj = ResourceManager.GetObject("CheckOff_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Compile_48x48 {
            get {
                object obj = ResourceManager.GetObject("Compile_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Confirm_48x48 {
            get {
                object obj = ResourceManager.GetObject("Confirm_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Copy_48x48 {
            get {
                object obj = ResourceManager.GetObject("Copy_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cubeBa {
            get {
                object obj = ResourceManager.GetObject("cubeBa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cubeBo {
            get {
                object obj = ResourceManager.GetObject("cubeBo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cubeFr {
            get {
                object obj = ResourceManager.GetObject("cubeFr", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cubeL {
            get {
                object obj = ResourceManager.GetObject("cubeL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cubeR {
            get {
                object obj = ResourceManager.GetObject("cubeR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cubeT {
            get {
                object obj = ResourceManager.GetObject("cubeT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cut_48x48 {
            get {
                object obj = ResourceManager.GetObject("Cut_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DeSelectAll_48x48 {
            get {
                object obj = ResourceManager.GetObject("DeSelectAll_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap DirectPrint_48x48 {
            get {
                object obj = ResourceManager.GetObject("DirectPrint 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap DisableLines_48x48 {
            get {
                object obj = ResourceManager.GetObject("DisableLines_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Dock {
            get {
                object obj = ResourceManager.GetObject("Dock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Down_16x16 {
            get {
                object obj = ResourceManager.GetObject("Down_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Down_32x32 {
            get {
                object obj = ResourceManager.GetObject("Down_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap EnableLines_48x48 {
            get {
                object obj = ResourceManager.GetObject("EnableLines_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ExeList_48x48 {
            get {
                object obj = ResourceManager.GetObject("ExeList_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Exit_48x48 {
            get {
                object obj = ResourceManager.GetObject("Exit 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap FictitusFields_48x48 {
            get {
                object obj = ResourceManager.GetObject("FictitusFields_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap folder_home {
            get {
                object obj = ResourceManager.GetObject("folder_home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap LaserOff_48x48 {
            get {
                object obj = ResourceManager.GetObject("LaserOff_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Matrix_48x48 {
            get {
                object obj = ResourceManager.GetObject("Matrix_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Matrix_48x481 {
            get {
                object obj = ResourceManager.GetObject("Matrix_48x481", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Measure_48X48 {
            get {
                object obj = ResourceManager.GetObject("Measure_48X48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Mill_48x48 {
            get {
                object obj = ResourceManager.GetObject("Mill 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Mirror_48x48 {
            get {
                object obj = ResourceManager.GetObject("Mirror_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Mirror_64x64 {
            get {
                object obj = ResourceManager.GetObject("Mirror 64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap New_48x48 {
            get {
                object obj = ResourceManager.GetObject("New 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap NewPod_32x32 {
            get {
                object obj = ResourceManager.GetObject("NewPod_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap NewPod_32x321 {
            get {
                object obj = ResourceManager.GetObject("NewPod_32x321", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Open_48x48 {
            get {
                object obj = ResourceManager.GetObject("Open 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OpendPod_32x32 {
            get {
                object obj = ResourceManager.GetObject("OpendPod 32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap OpendPod_48x48 {
            get {
                object obj = ResourceManager.GetObject("OpendPod_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OpenPodCustom_32x32 {
            get {
                object obj = ResourceManager.GetObject("OpenPodCustom 32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap OpenPodCustom_48x48 {
            get {
                object obj = ResourceManager.GetObject("OpenPodCustom_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Options1_48x48 {
            get {
                object obj = ResourceManager.GetObject("Options1 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Paste_48x48 {
            get {
                object obj = ResourceManager.GetObject("Paste_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pen {
            get {
                object obj = ResourceManager.GetObject("pen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PieceRotateHeadTail_48x48 {
            get {
                object obj = ResourceManager.GetObject("PieceRotateHeadTail 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PlayerPause_16x16 {
            get {
                object obj = ResourceManager.GetObject("PlayerPause_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlayerPause_48x48 {
            get {
                object obj = ResourceManager.GetObject("PlayerPause_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlayerStart_16x16 {
            get {
                object obj = ResourceManager.GetObject("PlayerStart_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlayerStart_48x48 {
            get {
                object obj = ResourceManager.GetObject("PlayerStart_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlayerStop_16x16 {
            get {
                object obj = ResourceManager.GetObject("PlayerStop_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PlayerStop_48x48 {
            get {
                object obj = ResourceManager.GetObject("PlayerStop_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Pod_48x48 {
            get {
                object obj = ResourceManager.GetObject("Pod_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PodPosition_48x48 {
            get {
                object obj = ResourceManager.GetObject("PodPosition_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Pods_48x48 {
            get {
                object obj = ResourceManager.GetObject("Pods_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PosDinPositino_48x48 {
            get {
                object obj = ResourceManager.GetObject("PosDinPositino_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PosDinPosition_48x48 {
            get {
                object obj = ResourceManager.GetObject("PosDinPosition_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Print_All_Labels_48x48 {
            get {
                object obj = ResourceManager.GetObject("Print All Labels 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Print_Label_48x48 {
            get {
                object obj = ResourceManager.GetObject("Print Label 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap PrintImage_48x48 {
            get {
                object obj = ResourceManager.GetObject("PrintImage 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Program_48x48 {
            get {
                object obj = ResourceManager.GetObject("Program 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Prova48 {
            get {
                object obj = ResourceManager.GetObject("Prova48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Prova481 {
            get {
                object obj = ResourceManager.GetObject("Prova481", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ReferencesUpsDown_256x256 {
            get {
                object obj = ResourceManager.GetObject("ReferencesUpsDown 256x256", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ReferencesUpsDown_48x48 {
            get {
                object obj = ResourceManager.GetObject("ReferencesUpsDown 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ReferencesUpsDown_48x481 {
            get {
                object obj = ResourceManager.GetObject("ReferencesUpsDown 48x481", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Refresh_64x64 {
            get {
                object obj = ResourceManager.GetObject("Refresh 64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ResetExecuted_48x48 {
            get {
                object obj = ResourceManager.GetObject("ResetExecuted 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ResetPrintLabel48x48 {
            get {
                object obj = ResourceManager.GetObject("ResetPrintLabel48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap RibbonLogoPRINEFEN {
            get {
                object obj = ResourceManager.GetObject("RibbonLogoPRINEFEN", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Save_16x16 {
            get {
                object obj = ResourceManager.GetObject("Save 16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Save_48x48 {
            get {
                object obj = ResourceManager.GetObject("Save 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SaveAll_16x16 {
            get {
                object obj = ResourceManager.GetObject("SaveAll 16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SaveAll_32x32 {
            get {
                object obj = ResourceManager.GetObject("SaveAll 32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SaveAs_16x16 {
            get {
                object obj = ResourceManager.GetObject("SaveAs 16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SaveAs_32x32 {
            get {
                object obj = ResourceManager.GetObject("SaveAs 32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SavePod_32x32 {
            get {
                object obj = ResourceManager.GetObject("SavePod_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SavePod_48x48 {
            get {
                object obj = ResourceManager.GetObject("SavePod_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SavePodCustom_32x32 {
            get {
                object obj = ResourceManager.GetObject("SavePodCustom 32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SavePodCustom_48x48 {
            get {
                object obj = ResourceManager.GetObject("SavePodCustom_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SelectAll_48x48 {
            get {
                object obj = ResourceManager.GetObject("SelectAll_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SendDisplay_48x48 {
            get {
                object obj = ResourceManager.GetObject("SendDisplay_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SendLaser_48x48 {
            get {
                object obj = ResourceManager.GetObject("SendLaser_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SetPoint_16x16 {
            get {
                object obj = ResourceManager.GetObject("SetPoint_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ShowPodBig1 {
            get {
                object obj = ResourceManager.GetObject("ShowPodBig1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ShowPodLittle1 {
            get {
                object obj = ResourceManager.GetObject("ShowPodLittle1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Simulation_Board_48x48 {
            get {
                object obj = ResourceManager.GetObject("Simulation Board 48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap StateMachine_48x48 {
            get {
                object obj = ResourceManager.GetObject("StateMachine_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap SubProgram_48x48 {
            get {
                object obj = ResourceManager.GetObject("SubProgram_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap Synoptic_48x48 {
            get {
                object obj = ResourceManager.GetObject("Synoptic_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ThroughProgram_48x48 {
            get {
                object obj = ResourceManager.GetObject("ThroughProgram_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap PrinefenLogo {
            get {
                object obj = ResourceManager.GetObject("PrinefenLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap UnDock {
            get {
                object obj = ResourceManager.GetObject("UnDock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Up_32x32 {
            get {
                object obj = ResourceManager.GetObject("Up_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap User_48x48 {
            get {
                object obj = ResourceManager.GetObject("User_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ViewAll_48x48 {
            get {
                object obj = ResourceManager.GetObject("ViewAll_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ViewLaser_48x48 {
            get {
                object obj = ResourceManager.GetObject("ViewLaser_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ViewPan_48x48 {
            get {
                object obj = ResourceManager.GetObject("ViewPan_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap viewWin_48x48 {
            get {
                object obj = ResourceManager.GetObject("viewWin_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ViewZoomIn_48x48 {
            get {
                object obj = ResourceManager.GetObject("ViewZoomIn_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ViewZoomOut_48x48 {
            get {
                object obj = ResourceManager.GetObject("ViewZoomOut_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap X_64x64 {
            get {
                object obj = ResourceManager.GetObject("X 64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Y_64x64 {
            get {
                object obj = ResourceManager.GetObject("Y 64x64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ZoomPrev_48x48 {
            get {
                object obj = ResourceManager.GetObject("ZoomPrev_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
