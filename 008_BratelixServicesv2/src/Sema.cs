/*
 * Converts a folder of DXF drawings into machine programs (.tcn files) and into a bench list that
 * points to them. StartConversion asks for the folder. ConvertiFiles walks its files, and
 * ConvertiSingoloFile reads each drawing's layers, mapping every layer name through Main.SemaPars
 * to a work type and collecting the panel size and a list of work objects. RicostruisciProgramma
 * fills the StartProgram text template and hands each work to an Aggiungi… method, which looks up
 * per-layer tool settings and splices the generated moves in front of the [SIDE1] marker. Tilted
 * works add faces to the shared FacceFittizzie list, which ends up in a GEO block. ConvertFolder
 * must run first, because it sets StartProgram and the message server that the other methods read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

using FlexCell;
using RalneVo.ClassLibraries;

namespace Bratelix.Services.v2
{
    public class Sema
    {
        /// <summary>
        /// Bench list built fresh on every ConvertiFiles run from the SemaBase.xmlst template,
        /// filled with one row per written program and saved as SemaExit.xmlst.
        /// </summary>
        private RalneVo.ProgList.v2.ProgList BenchList ;
        /// <summary>
        /// Extra tilted faces gathered while one drawing is converted. ConvertiSingoloFile replaces
        /// it with an empty list for each file, and the routing and drilling writers append a face
        /// for every geometry whose extrusion CosZ is not 1. RicostruisciProgramma serializes it
        /// into the GEO block. Face ids are Count + 7 at the moment of adding, so the first face of
        /// a drawing gets 7 and the second 8.
        /// </summary>
        private List<DxfFace> FacceFittizzie ;
        /// <summary>
        /// Program template text received by ConvertFolder. RicostruisciProgramma and
        /// RicostruisciSottoProgramma both start from it and replace its bracketed placeholders, so
        /// works on the top face appear only if it contains the [SIDE1] marker.
        /// </summary>
        private string StartProgram;
        private RalneVo.CncBoard.v2.ICncBoard CncBoard ;
        public Sema()
        {
        }
        /// <summary>
        /// Invoca il form di configurazione per la ricarica delle pulizie e la conversione dal Sema
        /// </summary>
        public void ConvertFolder(string lProductFolder, string lStartProgram, string sLanguageFile) 
        {
            // aggiorna il repositorio parametri principali
            Main.LanguageFile = sLanguageFile; 
            // parametri locali
            Main.ProductFolder = lProductFolder;
            // Stored before the dialog opens, because every program written later, main or
            // sub-program, is built from this template text.
            this.StartProgram = lStartProgram;
            // apre il messaggero dell'applicazione
            Main.MsgServer = new RalneVo.ClassLibraries.TpaLanguage();
            // Opens the language file into the shared message server. StartConversion and the saw
            // writer fetch message texts from Main.MsgServer by number, so this must happen before
            // either of them runs.
            Main.MsgServer.OpenRead(Main.LanguageFile);
            // apre il form principale per l'importazione
            fSemaMainSelection lForm = new fSemaMainSelection();
            // Hands this instance, which holds StartProgram, to the selection dialog through
            // SemaReference.
            lForm.SemaReference = this;
            // ShowDialog blocks until the dialog closes, so ConvertFolder returns only after the
            // user leaves the selection form; the form reference is dropped afterwards.
            lForm.ShowDialog();
            lForm = null;
        }
        /// <summary>
        /// Asks for the drawing folder, keeping the last choice in the current user's registry
        /// under the DxfFolder value. Every file in the folder is then converted, and message 137
        /// is shown whenever the dialog was confirmed, even if the chosen folder no longer exists
        /// and nothing was converted. Cancelling skips both the conversion and the message; the
        /// registry key is closed in either case.
        /// </summary>
        public void StartConversion(Form myForm)
        {
            Microsoft.Win32.RegistryKey Reg ;
            FolderBrowserDialog fBrowserDialog1 = new FolderBrowserDialog();
            // CreateSubKey opens the key when it already exists and creates it otherwise, so
            // GetValue and SetValue below always have a key to work on.
            Reg = Bratelix.Services.v2.My.MyProject.Computer.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Bratelix\\BenchManager");
            fBrowserDialog1.SelectedPath = Conversions.ToString(Reg.GetValue("DxfFolder"));
            // When the stored value leaves the path empty, the dialog starts in the product's lsx
            // folder, and that default is written back at once so the next run finds it.
            if (fBrowserDialog1.SelectedPath == "")
            {
                fBrowserDialog1.SelectedPath = Main.ProductFolder + "\\lsx";
                Reg.SetValue("DxfFolder", fBrowserDialog1.SelectedPath);
            }
            string SelectFolder = "";
            // The dialog is owned by myForm so it stays modal over the calling window.
            if (fBrowserDialog1.ShowDialog(myForm) == DialogResult.OK)
            {
                // salva una nuova directory
                Reg.SetValue("DxfFolder", fBrowserDialog1.SelectedPath);
                SelectFolder = fBrowserDialog1.SelectedPath;
                // se la cartella selezionata esiste allora procede
                // con la conversione
                if ((SelectFolder != "") & Directory.Exists(SelectFolder))
                {
                    // Conversion reads layer-to-work mapping, offsets and tool layers from the
                    // shared Main.SemaPars; the .tcn programs and the bench list are written as a
                    // side effect.
                    ConvertiFiles(SelectFolder, ref Main.SemaPars);
                }
                // Reached after every confirmed dialog, whether or not anything was converted.
                Interaction.MsgBox(Main.MsgServer.GetMessage(137), MsgBoxStyle.Information
                    , "Sema Importer");
            }
            // Closing here releases the registry handle on both the confirmed and the cancelled
            // path.
            Reg.Close();
        }
        /// <summary>
        /// Carica la lista completa di tutti i files della directory ricevuta in input 
        /// e procede con la successiva ricostruzione dei files Dxf
        /// </summary>
        private void ConvertiFiles(string SelectFolder, ref SemaParameters lSemaPars)
        {
            string[] Foglie;
            List<string> ListaFiles = new List<string>();
            string NomeFile, ExitFileName;
            // crea un elenco di tutti i files presenti nella cartella passata
            // in input
            Foglie = Directory.GetFiles(SelectFolder);
            // Directory.GetFiles returns only the top level of the folder, so drawings in
            // subfolders are not converted. Files of any extension are passed on, and
            // ConvertiSingoloFile itself ignores those that don't end in .dxf.
            foreach (string myLeaf in Foglie)
            {
                NomeFile = myLeaf;
                // Reset for each file because ConvertiSingoloFile leaves it untouched when the
                // file is skipped or its panel size is incomplete; an empty name keeps that file
                // out of the bench list.
                ExitFileName = "";
                ConvertiSingoloFile(NomeFile, ref lSemaPars, ref ExitFileName);
                // aggiunge il nome del file della esportazione alla lista
                if (ExitFileName != "")
                {
                    // Names are collected in folder order, and that order becomes the row order of
                    // the bench list.
                    ListaFiles.Add(ExitFileName);
                }
            }
            bool rvResult ;
            rvResult = false ;
            // Optional language file for the list, taken from the system folder; when it is
            // missing the TpaLanguage object stays unopened but is still installed below.
            string NameFile = TpaIni.GetDirSystem() + "\\deflist.xmlng";
            TpaLanguage listLanguage = new TpaLanguage();
            if (File.Exists(NameFile) )
            {
                listLanguage.OpenRead(NameFile);
            }
            // Same pattern for the board texts, taken from the language folder instead.
            NameFile = TpaIni.GetDirLanguage() + "\\CncBoard.xmlng";
            TpaLanguage cbLanguage = new TpaLanguage() ;
            if (File.Exists(NameFile) )
            {
                cbLanguage.OpenRead(NameFile);
            }
            // These are static on ProgList, so they are set before the instance is created and
            // apply to every list in the process.
            RalneVo.ProgList.v2.ProgList.ListLanguage = listLanguage;
            RalneVo.ProgList.v2.ProgList.CncBoardLanguage = cbLanguage ;
            BenchList = new RalneVo.ProgList.v2.ProgList() ;
            BenchList.BenchEnabled = true;
            // SemaBase.xmlst is the template list, and its first row supplies the layout and
            // default priority for the rows to come. Without this file, or when it can't be read
            // or has no rows, the .tcn files are still written but no SemaExit.xmlst is produced.
            string startList = Main.ProductFolder + "\\lsx\\SemaBase.xmlst" ;
            if (File.Exists(startList))
            {
                rvResult = BenchList.ReadListXml(startList);
                if(rvResult && BenchList.Rows.Count >= 1 )
                {
                    int priority, iRows ;
                    string fileName ;
                    int AreaApp ;
                    RalneVo.ProgList.v2.RowData myRow ;
                    // The first template row is kept as one object and refilled for every output
                    // file, so any cell not set below carries over from the template or from the
                    // previous file.
                    myRow = (RalneVo.ProgList.v2.RowData) BenchList.Rows[0];
                    // The default priority is read from the tag of cell 5 before the rows are
                    // cleared; it is used for files whose area code falls outside the range
                    // handled below.
                    priority = Conversions.ToInteger(myRow.cells[5].tag);
                    iRows = 0 ;
                    // Every template row is removed, so the written list holds only the converted
                    // files.
                    BenchList.SelectAll() ;
                    BenchList.DelRows() ;
                    foreach (string currentLeaf in ListaFiles)
                    {
                        fileName = (string) currentLeaf;
                        // iRows counts 1, 2, 3… and becomes the insert position passed to AddRow.
                        iRows += 1 ;
                        // Both the full path and the visible cell 2 take the program file name,
                        // e.g. the path of panel.tcn.
                        myRow.fullFileName = fileName;
                        myRow.cells[2].value = fileName ;
                        // SearchArea maps the output file name to an area number. Values 1 to 12
                        // select the letter codes written to cell 5 below, and any other value
                        // leaves that cell's text as it was.
                        AreaApp = Main.SemaPars.SearchArea((string) fileName) ;
                        switch (AreaApp)
                        {
                                case 1 :
                                        myRow.cells[5].value = "N" ;
                                    break ;
                                case 2 :
                                        myRow.cells[5].value = "M" ;
                                    break ;
                                case 3 :
                                        myRow.cells[5].value = "S" ;
                                    break ;
                                case 4 :
                                        myRow.cells[5].value = "A" ;
                                    break ;
                                case 5 :
                                        myRow.cells[5].value = "T" ;
                                    break ;
                                case 6 :
                                        myRow.cells[5].value = "R" ;
                                    break ;
                                case 7 :
                                        myRow.cells[5].value = "N1" ;
                                    break ;
                                case 8 :
                                        myRow.cells[5].value = "M1" ;
                                    break ;
                                case 9 :
                                        myRow.cells[5].value = "S1" ;
                                    break ;
                                case 10 :
                                        myRow.cells[5].value = "A1" ;
                                    break ;
                                case 11 :
                                        myRow.cells[5].value = "T1" ;
                                    break ;
                                case 12 :
                                        myRow.cells[5].value = "R1" ;
                                    break ;
                        }
                        // Cell 5's tag takes the area number for any non-zero value below 12; 12,
                        // 0 and larger values fall back to the template priority. For example,
                        // AreaApp 3 shows S with tag 3, while AreaApp 12 shows R1 but keeps the
                        // template priority as tag.
                        if (AreaApp != 0 & AreaApp < 12)
                        {
                            myRow.cells[5].tag = AreaApp;
                        }
                        else
                        {
                            myRow.cells[5].tag = priority;
                        }
                        // aggiunge la riga cosi strutturata alla lista principale
                        RalneVo.ClassLibraries.VariableList myVariables ;
                        myVariables = new VariableList();
                        // Called with the path of the program written earlier in this run; the
                        // VariableList returned through the out parameter is not read here.
                        myRow.LoadDataFromProgram(fileName, out myVariables);
                        // Conversion.Int leaves an int unchanged. GetRowData is taken from the
                        // shared row after all cells for this file are set.
                        BenchList.AddRow(Microsoft.VisualBasic.Conversion.Int(iRows), myRow.GetRowData());
                    }
                    // The list goes to a fixed name in the product's lsx folder, whichever folder
                    // was converted.
                    BenchList.WriteListXml(Main.ProductFolder + "\\lsx\\SemaExit.xmlst", BenchList.BenchData, true, false);
                }
            }
        }
        /// <summary>
        /// Carica un solo singolo file
        /// </summary>
        private void ConvertiSingoloFile(string FileName, ref SemaParameters lSemaPars, ref string ExitFileName)
        {
            // A fresh extra-face list for every file, including files that are then ignored, so
            // faces from an earlier drawing never reach this drawing's GEO block.
            FacceFittizzie = new List<DxfFace>();
            List<string> NameLayers ;
            string Linea, RowData;
            StreamReader Reader;
            string StringaPezzo;
            DxfPieceDimensions myPieceDimensions   ;
            int IndexLayer, IdWork;
            double LayerThickness;
            DxfSemaRouting WFHorizontalMilling, myWF;
            DxfSemaDrills   myHoleWork;
            DxfSemaLamello myLamello;
            DxfSemaSaw mySaw;
            DxfSemaHeadDrills myHeadDrill;
            // Only names ending in .dxf, in any letter case, are processed; anything else leaves
            // ExitFileName as the caller set it.
            if (Strings.Right(Strings.LCase(FileName), 4) == ".dxf")
            {
                Reader = new StreamReader(FileName);
                RowData = Strings.LCase(Reader.ReadToEnd());
                Reader.Close();
                Reader = null;
                // Panel data starts empty; it is filled by the PieceDimension layer and by each
                // work layer in turn.
                myPieceDimensions = new DxfPieceDimensions();
                StringaPezzo = "";
                // Layer names come back in lower case, each once, in order of first appearance;
                // works are added to the panel in that order, which later becomes their order in
                // the program.
                NameLayers = OttieniElencoLayers(FileName);
                foreach (string strLayer in NameLayers)
                {
                    Linea = (string) strLayer;
                    // The lookup uses the upper-case name. GetNameId returns -1 for a layer that
                    // is not in the parameters, and such layers are skipped.
                    IdWork = lSemaPars.GetNameId(Strings.UCase(Linea));
                    if (IdWork != -1)
                    {
                       // The configured work type picks the object built for the layer; NotWorked
                       // and VerticalDrillAxe layers are passed over without producing anything.
                       switch (lSemaPars.SemaWorkType[IdWork])
                        {
                            case SemaWorkType.NotWorked :
                            case SemaWorkType.VerticalDrillAxe:
                                break;
                            case SemaWorkType.PieceDimension:
                                // Panel size, thickness and the offsets that move works to the
                                // panel origin come from this layer. The stored file name is the
                                // lower-cased path with .dxf removed; a later layer of this type
                                // overwrites what an earlier one set.
                                RicavaDimensioniPannello(FileName, ref myPieceDimensions, Linea);
                                // salva il nome del file nel DxfPanel
                                myPieceDimensions.FileName = Strings.Replace(Strings.LCase(FileName), ".dxf", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                IndexLayer = 1;
                                break;
                            case SemaWorkType.VerticalMill :
                                // Each layer becomes one work holding all its geometries. The
                                // Works list is created on first use, so a drawing without work
                                // layers leaves it null, and RicostruisciProgramma checks for
                                // that.
                                WFHorizontalMilling = new DxfSemaRouting();
                                WFHorizontalMilling.LayerName = Linea ;
                                LayerThickness = 0;
                                // The thickness reported back through LayerThickness is not stored
                                // on the work; vertex depths on the geometries carry it instead.
                                WFHorizontalMilling.Geometries = OttieniGeometrieLayer(FileName, Linea, ref LayerThickness);
                                if (myPieceDimensions.Works == null)
                                {
                                    myPieceDimensions.Works = new List<object>();
                                }
                                myPieceDimensions.Works.Add(WFHorizontalMilling) ;
                                break;
                            case SemaWorkType.VerticalPocket:
                            case SemaWorkType.Pocket:
                                // Both pocket types build a routing work flagged IsVerticalPocket,
                                // which RicostruisciProgramma turns into sub-program calls instead
                                // of direct milling.
                                myWF = new DxfSemaRouting();
                                myWF.IsVerticalPocket = true; 
                                myWF.LayerName = Linea;
                                LayerThickness = 0;
                                myWF.Geometries = OttieniGeometrieLayer(FileName, Linea, ref LayerThickness);
                                if (myPieceDimensions.Works == null)
                                {
                                    myPieceDimensions.Works = new List<object>();
                                }
                                myPieceDimensions.Works.Add(myWF);
                                break;
                            case SemaWorkType.VerticalDrill:
                            case SemaWorkType.HorizontalDrill:
                                // Vertical and horizontal drill layers share DxfSemaDrills;
                                // RicostruisciProgramma sends them to AggiungiForaturaProfonda by
                                // the work's drill flags.
                                myHoleWork = new DxfSemaDrills();
                                myHoleWork.LayerName = Linea;
                                LayerThickness = 0;
                                myHoleWork.Geometries = OttieniGeometrieLayer(FileName, Linea, ref LayerThickness);
                                if (myPieceDimensions.Works == null)
                                {
                                    myPieceDimensions.Works = new List<object>();
                                }
                                myPieceDimensions.Works.Add(myHoleWork);
                                break;
                            case SemaWorkType.Lamello:
                                // Lamello layers keep their geometries unchanged here;
                                // AggiungiLamello applies tool settings later.
                                myLamello = new DxfSemaLamello();
                                myLamello.LayerName = Linea;
                                LayerThickness = 0;
                                myLamello.Geometries = OttieniGeometrieLayer(FileName, Linea, ref LayerThickness);
                                if (myPieceDimensions.Works == null)
                                {
                                    myPieceDimensions.Works = new List<object>();
                                }
                                myPieceDimensions.Works.Add(myLamello);
                                break;
                            case SemaWorkType.BladeCut:
                                // Blade cut layers become saw works; cut lines are derived from
                                // their geometries in AggiungiLamataVerticaleSema.
                                mySaw = new DxfSemaSaw();
                                mySaw.LayerName = Linea;
                                LayerThickness = 0;
                                mySaw.Geometries = OttieniGeometrieLayer(FileName, Linea, ref LayerThickness);
                                if (myPieceDimensions.Works == null)
                                {
                                    myPieceDimensions.Works = new List<object>();
                                }
                                myPieceDimensions.Works.Add(mySaw);
                                break;
                            case SemaWorkType.VerticalDrillBoringHead:
                                // Boring-head layers are written later as plain vertical drill
                                // lines, one per circle.
                                myHeadDrill = new DxfSemaHeadDrills();
                                myHeadDrill.LayerName = Linea;
                                LayerThickness = 0;
                                myHeadDrill.Geometries = OttieniGeometrieLayer(FileName, Linea, ref LayerThickness);
                                if (myPieceDimensions.Works == null)
                                {
                                    myPieceDimensions.Works = new List<object>();
                                }
                                myPieceDimensions.Works.Add(myHeadDrill);
                                break;
                        }
                    }
                }
                // A program is written only when a file name and non-zero length, width and
                // thickness were found, values set by the PieceDimension branch. Otherwise
                // ExitFileName stays empty and the drawing is left out of the bench list.
                if(myPieceDimensions != null && myPieceDimensions.FileName != "" & myPieceDimensions.Length != 0 &  myPieceDimensions.Width != 0 &  myPieceDimensions.Thickness != 0)
                {
                    ExitFileName = "";
                    // Receives the lower-cased drawing path without .dxf, plus .tcn, so the
                    // program is written next to the drawing.
                    RicostruisciProgramma(myPieceDimensions, ref ExitFileName);
                }
            }
        }
        /// <summary>
        /// Builds the main program for one panel from StartProgram. Panel placeholders are filled
        /// first, then each work's moves are inserted in front of the [SIDE1] marker in Works
        /// order, pocket works become calls to separately written sub-programs, and extra faces are
        /// added as a GEO block after }VARV. ExitFileName is set before any work is written. A work
        /// that throws is reported in a message box naming file and layer, and the remaining works
        /// still go in.
        /// </summary>
        private void RicostruisciProgramma(DxfPieceDimensions PM, ref string ExitFileName)
        {
            string FileOut;
            dynamic myWork;
            string StringOut = StartProgram;
            // PM.FileName is the drawing path without its extension, so panel.dxf gives panel.tcn
            // in the same folder.
            FileOut = PM.FileName + ".tcn" ;
            ExitFileName = FileOut;
            // Each Strings.Replace replaces every occurrence (start 1, count -1) with a
            // case-sensitive binary compare. Size comes from the panel, and the three offsets from
            // SemaPars by the panel's file name.
            StringOut = Strings.Replace(StringOut, "[unit]", "mm", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[L]", PM.Length.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[H]", PM.Width.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[S]", PM.Thickness.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[VAR]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[OFSX]", Main.SemaPars.SearchOffsetX(PM.FileName).ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[OFSY]", Main.SemaPars.SearchOffsetY(PM.FileName).ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[OFSZ]", Main.SemaPars.SearchOffsetZ(PM.FileName).ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[ATTR]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            // Markers are added after each of the SIDE#3 to SIDE#6 openings found in the template.
            // Only [SIDE1] receives works in this class, and all markers are removed again before
            // saving.
            StringOut = Strings.Replace(StringOut, "SIDE#3{", "SIDE#3{\r\n[SIDE3]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#4{", "SIDE#4{\r\n[SIDE4]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#5{", "SIDE#5{\r\n[SIDE5]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#6{", "SIDE#6{\r\n[SIDE6]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            int i = 0, j = 0;
            DxfPieceDimensions WorkPiece;
            DxfSingleGeometry CurrentLine;
            DxfSemaRouting WFHorizontalDrill;
            string NewSubProgram;
            DxfFace MyFittizia;
            if(PM.Works != null)
            {
                // Works are dynamic, so each Aggiungi call binds at run time to the overload for
                // the work's actual type. Each flag check runs in its own try, so one faulty layer
                // doesn't stop the others.
                foreach (dynamic currentLoopVariable in PM.Works)
                {
                    myWork = currentLoopVariable;
                    if (myWork.IsLamello)
                    {
                        try
                        {
                            StringOut = AggiungiLamello(PM, myWork, StringOut, false);
                        }
                        catch (Exception ex)
                        {
                            Interaction.MsgBox(PM.FileName + " - " + myWork.LayerName + "\r\n" + ex.Message, MsgBoxStyle.Critical, "Sema Importer");
                        }
                    }
                    if (myWork.IsHorizontalDrill | myWork.IsVerticalDrill)
                    {
                        try
                        {
                            StringOut = AggiungiForaturaProfonda(PM, myWork, StringOut);
                        }
                        catch (Exception ex)
                        {
                            Interaction.MsgBox(PM.FileName + " - " + myWork.LayerName + "\r\n" + ex.Message, MsgBoxStyle.Critical, "Sema Importer");
                        }
                    }
                    if (myWork.IsVerticalDrillBH)
                    {
                        try
                        {
                            StringOut = AggiungiForaturaBHVerticale(PM, myWork, StringOut);
                        }
                        catch (Exception ex)
                        {
                            Interaction.MsgBox(PM.FileName + " - " + myWork.LayerName + "\r\n" + ex.Message, MsgBoxStyle.Critical, "Sema Importer");
                        }
                    }
                    if (myWork.IsSaw)
                    {
                        try
                        {
                            StringOut = AggiungiLamataVerticale(PM, myWork, StringOut);
                        }
                        catch (Exception ex)
                        {
                            Interaction.MsgBox(PM.FileName + " - " + myWork.LayerName + "\r\n" + ex.Message, MsgBoxStyle.Critical, "Sema Importer");
                        }
                    }
                    if (myWork.IsVerticalRouting)
                    {
                        try
                        {
                            // Plain routing goes straight into the program; vertical pockets
                            // instead produce one sub-program for each of their geometries that
                            // ends up with a negative depth.
                            if (!myWork.IsVerticalPocket)
                            {
                                StringOut = AggiungiFresataVerticale(PM, myWork, StringOut, false);
                            }
                            else
                            {
                                // scorre ogni geometria
                                for (i = 0; i <= myWork.Geometries.GeometryList.Count - 1; i++)
                                {
                                    // Each pocket geometry gets its own copy of the panel with an
                                    // empty work list and no lines, so the sub-program contains
                                    // only that geometry.
                                    WorkPiece = (DxfPieceDimensions)PM.GetCopy();
                                    WorkPiece.Lines = null;
                                    WorkPiece.Works = new List<object>();
                                    // A depth of 0 with a start height below the thickness becomes
                                    // a negative depth measured from the top: thickness 18 and
                                    // start Z 12 give ZDepth -6.
                                    CurrentLine = myWork.Geometries.GeometryList[i];
                                    // se la fresatura non attraversa il pezzo allora
                                    // procede all'aggiunta della chiamata alla sottofresatura
                                    if ((CurrentLine.ZDepth == 0) & ((dynamic)CurrentLine.Segments[0]).StartPoint.Z < PM.Thickness )
                                    {
                                        // calcola la profondit del profilo
                                        CurrentLine.ZDepth = -(PM.Thickness - ((dynamic)CurrentLine.Segments[0]).StartPoint.Z);
                                    };
                                    // Only negative depths lead to a sub-program; geometries with
                                    // zero or positive depth produce nothing here.
                                    if ((CurrentLine.ZDepth < 0))
                                    {
                                        // POSSIBILE TASCA (la profondit deve essere verificata su una curva chiusa)
                                        // inizializza le strutture dei dati
                                        WFHorizontalDrill = new DxfSemaRouting();
                                        WFHorizontalDrill.Geometries = new Dxfgeometry();
                                        // The sub-program work carries only the layer name and
                                        // this one geometry; RicostruisciSottoProgramma looks up
                                        // tool settings again by that layer name.
                                        WFHorizontalDrill.LayerName = myWork.LayerName.ToString();
                                        // aggiunge la curva fresata
                                        WFHorizontalDrill.Geometries.GeometryList = new List<DxfSingleGeometry>();
                                        WFHorizontalDrill.Geometries.GeometryList.Add(CurrentLine);
                                        WorkPiece.Works.Add(WFHorizontalDrill);
                                        // incrementa low contatore delle sotto
                                        // fresature
                                        j++;
                                        // creazione del codice G della sotto fresatura e aggiunta alla chiamata
                                        NewSubProgram = RicostruisciSottoProgramma(WorkPiece, j);
                                        // j numbers sub-programs across all pocket works of this
                                        // panel, giving name_1.tcn, name_2.tcn and so on. Spaces
                                        // in the returned path become ~ before it goes into the
                                        // call text.
                                        StringOut = AggiungiChiamataSubEmpty(WorkPiece, WFHorizontalDrill, StringOut, Strings.Replace(NewSubProgram, " ", "~", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary));
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Interaction.MsgBox(PM.FileName + " - " + myWork.LayerName + "\r\n" + ex.Message, MsgBoxStyle.Critical, "Sema Importer");
                        }
                    }
                }
            }
            // Leftover markers are removed once all works are in; with no works they simply vanish
            // from the template.
            StringOut = Strings.Replace(StringOut, "[SIDE1]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE3]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE4]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE5]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE6]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            // Extra faces registered while writing any work, including inside the sub-programs
            // built above, are declared here; with none, no GEO block is written.
            if (FacceFittizzie != null && FacceFittizzie.Count > 0)
            {
                // NF holds the face count. Each face then lists its three points as x|y|z lines,
                // e.g. #1=0|0|18, inside a GSIDE#id block.
                string varGeo = "GEO{ ::NF=" + FacceFittizzie.Count.ToString().Trim() + "\r\n";
                foreach (DxfFace currentMyFaceLoopVariable in FacceFittizzie)
                {
                    MyFittizia = currentMyFaceLoopVariable;
                    varGeo = varGeo + "GSIDE#" + MyFittizia.IdFace.ToString().Trim() + "{\r\n";
                    varGeo = varGeo + "#1=" + MyFittizia.P1.X.ToString().Trim();
                    varGeo = varGeo + "|" + MyFittizia.P1.Y.ToString().Trim();
                    varGeo = varGeo + "|" + MyFittizia.P1.Z.ToString().Trim() + "\r\n";
                    varGeo = varGeo + "#2=" + MyFittizia.P2.X.ToString().Trim();
                    varGeo = varGeo + "|" + MyFittizia.P2.Y.ToString().Trim();
                    varGeo = varGeo + "|" + MyFittizia.P2.Z.ToString().Trim() + "\r\n";
                    varGeo = varGeo + "#3=" + MyFittizia.P3.X.ToString().Trim();
                    varGeo = varGeo + "|" + MyFittizia.P3.Y.ToString().Trim();
                    varGeo = varGeo + "|" + MyFittizia.P3.Z.ToString().Trim() + "\r\n";
                    varGeo += "}GSIDE\r\n";
                }
                varGeo += "}GEO";
                // Every }VARV in the program receives the block; if the template has none, the
                // faces are not declared anywhere.
                StringOut = Strings.Replace(StringOut, "}VARV", "}VARV\r\n" + varGeo, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            }
            // salva il programma
            StreamWriter Writer;
            // The false argument means overwrite, so an existing program of the same name is
            // replaced.
            Writer = new StreamWriter(FileOut, false);
            Writer.Write(StringOut);
            Writer.Close();
            Writer = null;
        }

        /// <summary>
        /// Adds one sub-program call for each configured tool layer and each geometry of the pocket
        /// work, built from Main.SubEmptyCall. The call carries the sub-program path, the layer
        /// priority as sequence and the depth stepping. Layers with tool or priority 0 are skipped,
        /// and calls go before [SIDE1] in layer order, then geometry order.
        /// </summary>
        private string AggiungiChiamataSubEmpty(DxfPieceDimensions PM, DxfSemaRouting myWork, string OriginalString, string FileName)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;
            // Throws when the layer name is not configured, because GetNameId then returns -1. The
            // caller's catch reports and skips that work.
            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            // An empty or null configuration writes no call at all, unlike the other Aggiungi
            // methods, which fall back to one unconfigured pass.
            if (Array != null && Array.Count > 0)
            {
                SemaLayer lay;
                DxfSingleGeometry line;
                string NewWork;
                foreach (SemaLayer currentLayLoopVariable in Array)
                {
                    lay = (SemaLayer) currentLayLoopVariable;
                    if (lay.ToolId != 0 && lay.Priority != 0)
                    {
                        foreach (DxfSingleGeometry currentLineLoopVariable in myWork.Geometries.GeometryList)
                        {
                            line = (DxfSingleGeometry) currentLineLoopVariable;
                            // Each call starts from the untouched template, so placeholders never
                            // leak between geometries.
                            NewWork = Main.SubEmptyCall;
                            NewWork = Strings.Replace(NewWork, "[SEQ]", lay.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewWork = Strings.Replace(NewWork, "[FILENAME]", Strings.LCase(FileName), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewWork = Strings.Replace(NewWork, "[Z]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            // With a step depth the call is stepped: MaxDepthCycle 5 and ZDepth -6
                            // give ABSTEPS 1, STEPS -5, ZINI -5 and ZFIN -6. Without one, a single
                            // pass goes straight to ZDepth, with STEPS 0 and ZFIN blank.
                            if (lay.MaxDepthCycle > 0)
                            {
                                NewWork = Strings.Replace(NewWork, "[ABSTEPS]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewWork = Strings.Replace(NewWork, "[STEPS]", Conversions.ToString(-Conversions.ToDouble(lay.MaxDepthCycle.ToString().Trim())), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewWork = Strings.Replace(NewWork, "[ZINI]", Conversions.ToString(-Conversions.ToDouble(lay.MaxDepthCycle.ToString().Trim())), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewWork = Strings.Replace(NewWork, "[ZFIN]", line.ZDepth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                            else
                            {
                                NewWork = Strings.Replace(NewWork, "[ABSTEPS]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewWork = Strings.Replace(NewWork, "[STEPS]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewWork = Strings.Replace(NewWork, "[ZINI]", line.ZDepth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewWork = Strings.Replace(NewWork, "[ZFIN]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                            // [AIRQUOTE] is always filled with 5 and [Z] with 0 for these calls.
                            NewWork = Strings.Replace(NewWork, "[AIRQUOTE]", "5", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            // W$= is followed by the layer's work id and name in lower case, e.g.
                            // id 3 and layer pocket give W$=3-pocket; the other writers build the
                            // same tag.
                            NewWork = Strings.Replace(NewWork, "W$=", "W$=" + Strings.LCase(Main.SemaPars.SemaIdWork[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))].ToString().Trim() + "-" + myWork.LayerName), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewWork = Strings.Replace(NewWork, "[T]", lay.ToolId.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);


                            // The call goes before [SIDE1] and the marker is put back after it, so
                            // the next insertion lands after this one.
                            StringOut = Strings.Replace(StringOut, "[SIDE1]", NewWork + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                    }
                }
            }
            return StringOut;
        }
        /// <summary>
        /// Applies every configured tool layer (tool and priority non-zero) to the saw work and
        /// writes its cuts once per such layer, with right compensation and that layer's depths and
        /// extensions. A null or empty configuration writes a single pass with no compensation,
        /// using whatever tool values the work already holds. The work object passed in is changed
        /// directly.
        /// </summary>
        private string AggiungiLamataVerticale(DxfPieceDimensions PM, DxfSemaSaw myWork, string OriginalString)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;

            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            if (Array != null)
            {
                if (Array.Count > 0)
                {
                    SemaLayer lay;
                    foreach (SemaLayer currentLayLoopVariable in Array)
                    {
                        lay = (SemaLayer) currentLayLoopVariable;
                        if (lay.ToolId != 0 && lay.Priority != 0)
                        {
                            myWork.ToolId = lay.ToolId;
                            myWork.Priority = lay.Priority;
                            myWork.zPosition = lay.ZDepth;
                            myWork.zPositionFirstStep = lay.ZDepthFirstStep;
                            myWork.RadiusCompensation = RadiusCompensation.RightCompensation;
                            // Entry and exit extensions come from the overlap of the layer's
                            // approach and exit types and are used to lengthen flat cuts in
                            // AggiungiLamataVerticaleSema.
                            myWork.EntryExtension = lay.ApproachType.Overlap;
                            myWork.ExitExtension = lay.ExitType.Overlap;
                            // nn va su Sema
                            myWork.BetaAngle = 90;
                            StringOut = AggiungiLamataVerticaleSema(PM, myWork, StringOut);
                        }
                    }
                }
                else
                {
                    myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                    // nn va su Sema
                    myWork.BetaAngle = 90;
                    StringOut = AggiungiLamataVerticaleSema(PM, myWork, StringOut);
                }
            }
            else
            {
                myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                // nn va su Sema
                    myWork.BetaAngle = 90;
                StringOut = AggiungiLamataVerticaleSema(PM, myWork, StringOut);
            }
            return StringOut;
        }
        /// <summary>
        /// Writes one Main.VerticalSaw line per cut. A flat four-segment outline (CosZ 0) is
        /// replaced by one extended line from its left to its right point. A tilted four-segment
        /// outline is a groove, and groove geometries come in pairs: the first fixes the main line,
        /// the second gives the groove width and midpoint. A geometry whose first segment is not a
        /// line shows message 143 and ends the method, leaving later geometries unwritten.
        /// </summary>
        private string AggiungiLamataVerticaleSema(DxfPieceDimensions PM, DxfSemaSaw myWork, string OriginalString)
        {
            string StringOut = OriginalString;
            // j counts geometries within a groove pair: 1 after the first, then reset to 0 once
            // the pair is written. mainLine and llen carry over between geometries.
            int j = 0;
            double alpha;
            DxfLine mainLine = null;
            double llen = 0;
            foreach (DxfSingleGeometry CurrentLine in myWork.Geometries.GeometryList)
            {
                // Reset for each geometry, so only a tilted four-segment outline is treated as a
                // groove.
                myWork.WithGrooveInformation = false;
                if (CurrentLine.Segments.Count == 4)
                {
                    if (CurrentLine.CosZ == 0)
                    {
                        DxfLine myNewLine = new DxfLine();
                        myNewLine.StartPoint = CurrentLine.GlobalLeftPoint;
                        myNewLine.EndPoint = CurrentLine.GlobalRightPoint;
                        myNewLine.StartPoint = myNewLine[myWork.EntryExtension];
                        myNewLine.EndPoint = myNewLine.get_ExtendedEndPoint(myWork.ExitExtension);
                        // The four outline segments are discarded, and the single extended line
                        // becomes the geometry's only segment.
                        CurrentLine.Segments = new List<object>();
                        CurrentLine.Segments.Add(myNewLine);
                    }
                    else
                    {
                        myWork.WithGrooveInformation = true;
                        myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                        if (Conversions.ToBoolean(((dynamic)CurrentLine.Segments[0]).IsLine) && Conversions.ToBoolean(((dynamic)CurrentLine.Segments[1]).IsLine))
                        {
                            DxfLine First = (DxfLine)CurrentLine.Segments[0];
                            DxfLine Second = (DxfLine)CurrentLine.Segments[1];
                            // The longer of the first two lines is brought to the front by one
                            // rotation: for a 10 x 100 outline that starts on a short side, the
                            // 100-long side becomes Segments[0].
                            if (First.Length < Second.Length)
                            {
                                List<object> lSegments = CurrentLine.Segments;
                                SwitchStartPoint(ref lSegments);
                                CurrentLine.Segments = lSegments;
                            }
                        }
                    }
                }
                if (Conversions.ToBoolean(((dynamic)CurrentLine.Segments[0]).IsLine))
                {
                    // parte dell'angolo superiore
                    DxfLine FirstLine = (DxfLine)CurrentLine.Segments[0];
                    // Flat cuts are written only when their first line does not start at Z 0;
                    // grooves are always considered.
                    if (FirstLine.StartPoint.Z != 0 | myWork.WithGrooveInformation)
                    {
                        j++;
                        string NewString = Main.VerticalSaw ;
                        DxfLine SecondLine = null;
                        DxfPoint NewPoint = null;
                        SecondLine = null;
                        if (myWork.WithGrooveInformation)
                        {
                            if (j == 1)
                            {
                                // The first geometry of a groove only records mainLine and writes
                                // nothing, since NewPoint stays null.
                                mainLine = (DxfLine)CurrentLine.Segments[0];
                            }
                            else
                            {
                                SecondLine = (DxfLine)CurrentLine.Segments[0];
                                DxfLine dTempLine = new DxfLine();
                                // When both lines share an angle, the width runs from the second
                                // line's start to the main line's start, otherwise to its end.
                                // Example: main line (0,0)-(100,0) and a second line with the same
                                // angle starting at (0,8) give llen 8 and a cut point at (0,4).
                                if (SecondLine.Angle == mainLine.Angle)
                                {
                                    dTempLine.StartPoint = SecondLine.StartPoint;
                                    dTempLine.EndPoint = mainLine.StartPoint;
                                }
                                else
                                {
                                    dTempLine.StartPoint = SecondLine.StartPoint;
                                    dTempLine.EndPoint = mainLine.EndPoint;
                                }
                                llen = dTempLine.Length;
                                NewPoint = dTempLine.MidPoint;
                                j = 0;
                            }
                        }
                        else
                        {
                            // A flat cut uses the start of its single line. llen keeps its
                            // previous value, which is 0 until a groove has been seen.
                            j = 0;
                            SecondLine = (DxfLine)CurrentLine.Segments[0];
                            NewPoint = SecondLine.StartPoint;
                        }
                        if (!(NewPoint == null))
                        {
                            // X and Y are shifted by the panel offsets and rounded to 3 places;
                            // angle and length are rounded to 5.
                            NewString = Strings.Replace(NewString, "[SEQ]", Conversions.ToString(myWork.Priority), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "[X]", Math.Round(NewPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "[Y]", Math.Round(NewPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            // When a first-step depth is set, two depths are written: [Z] gets the
                            // first step, [Z2] the final zPosition and [Z2EN] 1. Otherwise [Z]
                            // takes zPosition and the second depth is switched off with [Z2EN] 0.
                            if (Strings.Trim(myWork.zPositionFirstStep) != "")
                            {
                                NewString = Strings.Replace(NewString, "[Z2EN]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z2]", myWork.zPosition, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z]", myWork.zPositionFirstStep, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                            else
                            {
                                NewString = Strings.Replace(NewString, "[Z]", myWork.zPosition, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z2EN]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z2]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                            NewString = Strings.Replace(NewString, "[T]", myWork.ToolId.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            // Angle and module come from the line written: the extended line for
                            // flat cuts, the second groove line for grooves.
                            alpha = Math.Round(SecondLine.Angle, 5);
                            NewString = Strings.Replace(NewString, "[ALPHA]", alpha.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "[MODULE]", Math.Round(SecondLine.Length, 5).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "[BETA]", myWork.BetaAngle.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "[POCKET]", Math.Round(llen, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "W$=", "W$=" + Strings.LCase(Main.SemaPars.SemaIdWork[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))].ToString().Trim() + "-" + myWork.LayerName), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            // Compensation code: right gives 2, any other compensation 1, none 0.
                            // Grooves were set to none earlier, so they always write 0.
                            if (myWork.RadiusCompensation != RadiusCompensation.NoCompensation)
                            {
                                if (myWork.RadiusCompensation == RadiusCompensation.RightCompensation)
                                {
                                    NewString = Strings.Replace(NewString, "[COMP]", "2", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                else
                                {
                                    NewString = Strings.Replace(NewString, "[COMP]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                            }
                            else
                            {
                                NewString = Strings.Replace(NewString, "[COMP]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                            StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                    }
                }
                else
                {
                    // The message title is text 143 from the language file; returning here stops
                    // the remaining geometries of this work.
                    Interaction.MsgBox(PM.FileName + " - " + myWork.LayerName, MsgBoxStyle.Critical, Main.MsgServer.GetMessage(143));
                    return StringOut;
                }
            }
            return StringOut;
        }
        /// <summary>
        /// Replaces myWork with the object returned by myWork.GetCopy(), then writes the cuts once
        /// for each configured layer (tool and priority non-zero). Each pass uses that layer's
        /// tool, depths, approach, exit, radius and single-centred flag, with no radius
        /// compensation and not as a pocket. A null or empty configuration writes one pass with the
        /// work's own settings. ForSub is passed through unchanged.
        /// </summary>
        private string AggiungiLamello(DxfPieceDimensions PM, DxfSemaLamello myWork, string OriginalString, bool ForSub)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;
            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            myWork = myWork.GetCopy();
            if (Array != null)
            {
                if (Array.Count > 0)
                {
                    SemaLayer lay;
                    foreach (SemaLayer currentLayLoopVariable in Array)
                    {
                        lay = (SemaLayer) currentLayLoopVariable;
                        if (lay.ToolId != 0 && lay.Priority != 0)
                        {
                            myWork.IsVerticalPocket = false;
                            myWork.ApproachType = lay.ApproachType;
                            myWork.ExitType = lay.ExitType;
                            myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                            myWork.ToolId = lay.ToolId;
                            myWork.zPosition = lay.ZDepth;
                            myWork.zPositionFirstStep = lay.ZDepthFirstStep;
                            myWork.Priority = lay.Priority;
                            myWork.ToolRadius = lay.ToolRadius;
                            myWork.SingleCentredSetup = lay.SingleCentredSetup;
                            StringOut = AggiungiLamelloSema(PM, myWork, StringOut, ForSub);
                        }
                    }
                }
                else
                {
                    myWork.IsVerticalPocket = false;
                    myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                    StringOut = AggiungiLamelloSema(PM, myWork, StringOut, ForSub);
                }
            }
            else
            {
                myWork.IsVerticalPocket = false;
                myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                StringOut = AggiungiLamelloSema(PM, myWork, StringOut, ForSub);
            }
            return StringOut;
        }
        /// <summary>
        /// Replaces myWork with the object returned by myWork.GetCopy(), then writes the route once
        /// per configured layer (tool and priority non-zero) with right compensation. Each pass
        /// takes the layer's tool, depths, approach, exit, radius and one-rapid settings, so a
        /// layer with IsOneRapid makes AggiungiFresataVerticaleSema write a single rapid move
        /// instead of the profile. A null or empty configuration writes one uncompensated pass with
        /// the work's own settings.
        /// </summary>
        private string AggiungiFresataVerticale(DxfPieceDimensions PM, DxfSemaRouting myWork, string OriginalString, bool ForSub)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;
            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            myWork = myWork.GetCopy();
            if (Array != null)
            {
                if (Array.Count > 0)
                {
                    SemaLayer lay;
                    foreach (SemaLayer currentLayLoopVariable in Array)
                    {
                        lay = (SemaLayer) currentLayLoopVariable;
                        if (lay.ToolId != 0 && lay.Priority != 0)
                        {
                            myWork.IsVerticalPocket = false;
                            myWork.ApproachType = lay.ApproachType;
                            myWork.ExitType = lay.ExitType;
                            myWork.RadiusCompensation = RadiusCompensation.RightCompensation;
                            myWork.ToolId = lay.ToolId;
                            myWork.zPosition = lay.ZDepth;
                            myWork.zPositionFirstStep = lay.ZDepthFirstStep;
                            myWork.Priority = lay.Priority;
                            myWork.ToolRadius = lay.ToolRadius;
                            myWork.IsOneRapid = lay.IsOneRapid;
                            myWork.RapidPosX = lay.RapidPosX;
                            myWork.RapidPosY = lay.RapidPosY;
                            myWork.RapidPosZ = lay.RapidPosZ;
                            myWork.RapidFunction = lay.RapidFunction;
                            StringOut = AggiungiFresataVerticaleSema(PM, myWork, StringOut, ForSub);
                        }
                    }
                }
                else
                {
                    myWork.IsVerticalPocket = false;
                    myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                    StringOut = AggiungiFresataVerticaleSema(PM, myWork, StringOut, ForSub);
                }
            }
            else
            {
                myWork.IsVerticalPocket = false;
                myWork.RadiusCompensation = RadiusCompensation.NoCompensation;
                StringOut = AggiungiFresataVerticaleSema(PM, myWork, StringOut, ForSub);
            }
            return StringOut;
        }
        /// <summary>
        /// For each lamello geometry, picks a start segment and rotates the segment list to begin
        /// there, then writes a Main.VerticalMillSetup move followed by filled LineMill and ArcMill
        /// templates in front of [SIDE1]. Nothing is written for a work with tool 0. A geometry
        /// consisting of a single circle ends the whole loop. SingleCentredSetup gives three
        /// straight moves along the geometry's Alpha direction; otherwise an arc is fitted through
        /// the left and right points.
        /// </summary>
        private string AggiungiLamelloSema(DxfPieceDimensions PM, DxfSemaLamello myWork, string OriginalString, bool ForSub)
        {
            string StringOut = OriginalString;
            double MinorAlpha = 0  ,  MajorAlpha;//X    Asse x del centro di rotazione utensile
            double MinorBeta;//Y    Asse y del centro di rotazione utensile
            double MinorGamma = 0;//Z    Asse z del centro di rotazione utensile
            bool TestSecond;
            int j;
            DxfLine mySingleLine;
            double CosZConstant, Double1 = 0 , Double2 = 0;
            mySingleLine = null;
            CosZConstant = 0;
            TestSecond = false;
            MinorBeta = 0;
            j = 1;
            foreach (DxfSingleGeometry CurrentLine in myWork.Geometries.GeometryList)
            {
                List<object> myGeom = CurrentLine.Segments;
                // A lone circle stops processing of this work, including every geometry after it.
                if (myGeom.Count == 1 && Conversions.ToBoolean(((dynamic)myGeom[0]).IsCircle))
                {
                    break;
                }
                dynamic CurrentSeg = null;
                dynamic LastSeg = null;
                dynamic FirstPoint = myGeom[0];
                MinorAlpha = Conversions.ToDouble(FirstPoint.CosX);
                MinorBeta = Conversions.ToDouble(FirstPoint.CosY);
                MinorGamma = Conversions.ToDouble(FirstPoint.CosZ);
                DxfPoint lP1 = null;
                DxfPoint lP2 = null;
                DxfPoint lP3 = null;
                // For a tilted plane (CosZ not 1) the plane angles and points are computed, but no
                // extra face is registered here, so the moves still go to [SIDE1].
                if (MinorGamma != 1)
                {
                    CosZConstant = Conversions.ToDouble(FirstPoint.PlainElevation);
                    Main.GetAlphaBetaFromCoseni(MinorAlpha, MinorBeta, MinorGamma, ref Double1, ref Double2);
                    Main.GetPlainPointsFromCoseni(MinorAlpha, MinorBeta, MinorGamma, CosZConstant, ref lP1, ref lP2, ref lP3);
                }
                // Start segment search: first a segment whose start is not connected, else one
                // whose end is not connected, which is then reversed. Either case marks an open
                // profile through TestSecond.
                foreach (dynamic currentLoopVariable in myGeom)
                {
                    CurrentSeg = currentLoopVariable;
                    if (Conversions.ToBoolean(Operators.NotObject(CurrentSeg.StartPointConnected)))
                    {
                        LastSeg = CurrentSeg;
                        TestSecond = true;
                        break;
                    }
                }
                if (LastSeg == null)
                {
                    foreach (dynamic currentLoopVariable in myGeom)
                    {
                        CurrentSeg = currentLoopVariable;
                        if (Conversions.ToBoolean(Operators.NotObject(CurrentSeg.EndPointConnected)))
                        {
                            LastSeg = CurrentSeg;
                            LastSeg.InvertSegmentDirection();
                            TestSecond = true;
                            break;
                        }
                    }
                }
                // A closed profile starts at its first segment, reversed when its start coincides
                // (to 3 decimals) with an end of the next one. Example: (0,0)-(10,0) followed by
                // (0,0)-(0,5) becomes (10,0)-(0,0).
                if (LastSeg == null)
                {
                    LastSeg = myGeom[0];
                    TestSecond = false;
                    if (myGeom.Count > 1)
                    {
                        dynamic NextSeg = myGeom[1];
                        if (Math.Round(LastSeg.StartPoint.GetDistance(NextSeg.StartPoint), 3) == 0)
                        {
                            LastSeg.InvertSegmentDirection();
                        }
                        if (Math.Round(LastSeg.StartPoint.GetDistance(NextSeg.EndPoint), 3) == 0)
                        {
                            LastSeg.InvertSegmentDirection();
                        }
                    }
                }
                // The list is rotated so the start segment comes first while the cyclic order is
                // kept: segments a,b,c,d with start c become c,d,a,b.
                int index = myGeom.IndexOf(LastSeg);
                if (index > 0)
                {
                    List<object> geomLine = new List<object>();
                    int FirstIndex = index;
                    int LastIndex = checked(myGeom.Count - 1);
                    int FirstForiIndex = FirstIndex;
                    for (int i = FirstForiIndex; i <= LastIndex; i++)
                    {
                        geomLine.Add(myGeom[i]);
                    }
                    FirstIndex = 0;
                    int LastForiIndex = checked(index - 1);
                    for (int i = FirstIndex; i <= LastForiIndex; i++)
                    {
                        geomLine.Add(myGeom[i]);
                    }
                    myGeom = geomLine;
                }
                Microsoft.VisualBasic.Collection oWayLine = new Microsoft.VisualBasic.Collection();
                int iCompensationType = Microsoft.VisualBasic.Conversion.Int((int)myWork.RadiusCompensation);
                // recupera il punto di entrata dell'utensile 
                if (myWork.ToolId != 0)
                {
                    // The setup template is filled first, and further LineMill and ArcMill
                    // templates are appended and filled one by one. Each Replace over the whole
                    // string affects only the newly added text because the earlier placeholders
                    // are already filled; one left unfilled earlier would be filled by a later
                    // move's value.
                    string VerticalMill = Main.VerticalMillSetup;
                    if (myWork.SingleCentredSetup)
                    {
                        VerticalMill = Strings.Replace(VerticalMill, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // Single centred setup writes X and Y as text expressions: cos[Alpha] or
                        // sin[Alpha] times prfi[tool]/2, plus the midpoint moved along Alpha by
                        // the approach measure. Z is -s plus the midpoint's Z.
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", "cos[" + Math.Round(CurrentLine.Alpha,5).ToString().Trim() + "]*prfi[" + myWork.ToolId.ToString().Trim() + "]/2+" + Math.Round(CurrentLine.GlobalMidPoint.X + Main.CSD(CurrentLine.Alpha) * myWork.ApproachType.ApproachMeasure, 3), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", "sin[" + Math.Round(CurrentLine.Alpha, 5).ToString().Trim() + "]*prfi[" + myWork.ToolId.ToString().Trim() + "]/2+" + Math.Round(CurrentLine.GlobalMidPoint.Y + Main.SND(CurrentLine.Alpha) *myWork.ApproachType.ApproachMeasure,3), 1,-1, Microsoft.VisualBasic.CompareMethod.Binary); 
                        // imposta il centro mediano
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "-s+" + Math.Round(CurrentLine.GlobalMidPoint.Z, 3).ToString() , 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[T]", myWork.ToolId.ToString().Trim()  , 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[RADIUS]", "" , 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "W$="        , "W$=" + Strings.LCase(Main.SemaPars.SemaIdWork[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))].ToString().Trim() + "-" + myWork.LayerName) , 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[COMP]"     , Strings.Trim(Microsoft.VisualBasic.Conversion.Int((int)myWork.RadiusCompensation).ToString()) , 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // The second move goes to the midpoint moved along Alpha by ZDepth, the
                        // third back to the approach point; both leave [Z] and [F] empty.
                        VerticalMill = VerticalMill + "\r\n" + Main.LineMill ;
                        VerticalMill = Strings.Replace(VerticalMill, "[F]", "" , 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", "cos[" +Math.Round(CurrentLine.Alpha,5).ToString().Trim() + "]*prfi[" + myWork.ToolId.ToString().Trim() + "]/2+" + Math.Round(CurrentLine.GlobalMidPoint.X + Main.CSD(CurrentLine.Alpha) *CurrentLine.ZDepth, 3), 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", "sin[" +Math.Round(CurrentLine.Alpha,5).ToString().Trim() + "]*prfi[" + myWork.ToolId.ToString().Trim() + "]/2+" + Math.Round(CurrentLine.GlobalMidPoint.Y + Main.SND(CurrentLine.Alpha) *CurrentLine.ZDepth, 3), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // imposta il centro mediano
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = VerticalMill + "\r\n" + Main.LineMill;
                        VerticalMill = Strings.Replace(VerticalMill, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", "cos[" +Math.Round(CurrentLine.Alpha,5).ToString().Trim() + "]*prfi[" +myWork.ToolId.ToString().Trim() + "]/2+" + Math.Round(CurrentLine.GlobalMidPoint.X + Main.CSD(CurrentLine.Alpha) *myWork.ApproachType.ApproachMeasure, 3), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", "sin[" +Math.Round(CurrentLine.Alpha,5).ToString().Trim() + "]*prfi[" + myWork.ToolId.ToString().Trim() + "]/2+" + Math.Round(CurrentLine.GlobalMidPoint.Y + Main.SND(CurrentLine.Alpha) *myWork.ApproachType.ApproachMeasure,3), 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // imposta il centro mediano
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "", 1,-1, Microsoft.VisualBasic.CompareMethod.Binary);
                    }
                    else
                    {
                        DxfPoint pLeft = CurrentLine.GlobalLeftPoint;
                        DxfPoint pCentre = CurrentLine.GlobalMidPoint;
                        DxfPoint pRight = CurrentLine.GlobalRightPoint;
                        // Arc branch: the centre point is moved along Alpha by ZDepth, both side
                        // points take its height, and X = -ZDepth is used as the arc depth.
                        pCentre.X = pCentre.X + Main.CSD(CurrentLine.Alpha) * CurrentLine.ZDepth;
                        pCentre.Y = pCentre.Y + Main.SND(CurrentLine.Alpha) * CurrentLine.ZDepth;
                        pLeft.Z = pCentre.Z;
                        pRight.Z = pCentre.Z;
                        DxfArc lDxfArc = new DxfArc();
                        lDxfArc.CW = true;
                        double LoDistX0X1 = pLeft.GetDistance(pRight);
                        double X = -CurrentLine.ZDepth;
                        double FixLatoAC = pLeft.GetDistance(pCentre);
                        // Main.Ric_Angolo takes the depth, the left-to-centre distance and half
                        // the chord. AngleTras = 180 - 2 x ArcAngle, and the arc runs from Alpha -
                        // 180 + AngleTras to Alpha - 180 - AngleTras: for Alpha 90 and ArcAngle 60
                        // it goes from -30 to -150 degrees.
                        double ArcAngle = Main.Ric_Angolo(X, FixLatoAC, LoDistX0X1 / 2);
                        double AngleTras = 180 - (ArcAngle * 2);
                        lDxfArc.StartAngle = CurrentLine.Alpha - 180 + AngleTras;
                        lDxfArc.EndAngle = CurrentLine.Alpha - 180 - AngleTras;
                        // The radius is Main.TGD of 90 - AngleTras times half the chord, plus the
                        // depth. The centre lies from the moved centre point along Alpha at that
                        // radius.
                        double ArcRadius = Main.TGD(90 - AngleTras) * (LoDistX0X1 / 2);
                        lDxfArc.Radius = ArcRadius + X;
                        lDxfArc.CenterPoint.Z =pCentre.Z ;
                        lDxfArc.CenterPoint.X = pCentre.X + Main.CSD(CurrentLine.Alpha) *lDxfArc.Radius;
                        lDxfArc.CenterPoint.Y = pCentre.Y + Main.SND(CurrentLine.Alpha) *lDxfArc.Radius;
                        DxfPoint lPointPPA , lPointPPUS;
                        lPointPPA = pLeft.GetCopy();
                        // Approach and exit points step off the left and right points in the
                        // directions StartAngle + 90 and EndAngle - 90, by the approach and exit
                        // measures.
                        lPointPPA.X = lPointPPA.X + Main.CSD(lDxfArc.StartAngle + 90) *myWork.ApproachType.ApproachMeasure;
                        lPointPPA.Y = lPointPPA.Y + Main.SND(lDxfArc.StartAngle + 90) *myWork.ApproachType.ApproachMeasure;
                        lPointPPUS = pRight.GetCopy();
                        lPointPPUS.X = lPointPPUS.X + Main.CSD(lDxfArc.EndAngle - 90) *myWork.ExitType.ExitMeasure;
                        lPointPPUS.Y = lPointPPUS.Y + Main.SND(lDxfArc.EndAngle - 90) *myWork.ExitType.ExitMeasure;
                        // The written path is approach point, left point, arc to the right point
                        // around the computed centre, then exit point, all rounded to 3 places.
                        VerticalMill = Strings.Replace(VerticalMill, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", Math.Round(lPointPPA.X, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", Math.Round(lPointPPA.Y, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "-s+" + Math.Round(CurrentLine.GlobalMidPoint.Z, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[T]", myWork.ToolId.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[RADIUS]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "W$=", "W$=" + Strings.LCase(Main.SemaPars.SemaIdWork[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))].ToString().Trim() + "-" + myWork.LayerName), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // This branch always writes compensation 2 and arc direction 0, whatever
                        // RadiusCompensation holds.
                        VerticalMill = Strings.Replace(VerticalMill, "[COMP]", "2", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = VerticalMill + "\r\n" + Main.LineMill;
                        VerticalMill = Strings.Replace(VerticalMill, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", Math.Round(pLeft.X, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", Math.Round(pLeft.Y, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = VerticalMill + "\r\n" + Main.ArcMill;
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", Math.Round(pRight.X, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", Math.Round(pRight.Y, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[I]", "a;" + Math.Round(lDxfArc.CenterPoint.X, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[J]", "a;" + Math.Round(lDxfArc.CenterPoint.Y, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[CWCCW]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = VerticalMill + "\r\n" + Main.LineMill;
                        VerticalMill = Strings.Replace(VerticalMill, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[X]", Math.Round(lPointPPUS.X, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Y]", Math.Round(lPointPPUS.Y, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        VerticalMill = Strings.Replace(VerticalMill, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    }
                    // The whole block for one geometry is inserted at once before [SIDE1].
                    StringOut = Strings.Replace(StringOut, "[SIDE1]", VerticalMill + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                }
            }
            return StringOut;
        }
        /// <summary>
        /// Writes a routing work geometry by geometry: choose and order the start segment, write
        /// the setup at the entry point, the approach path, every segment chained end to start,
        /// then the exit path. On a horizontal plane, lines go before [SIDE1]. On a tilted plane an
        /// extra face is registered, and each line is appended after the template in its own SIDE#n
        /// block. With IsOneRapid the geometry is ignored and one Main.sRap move is written. ForSub
        /// takes the entry point directly, writes Z 0 and marks the setup with WB=1.
        /// </summary>
        private string AggiungiFresataVerticaleSema(DxfPieceDimensions PM, DxfSemaRouting myWork, string OriginalString, bool ForSub)
        {
            string StringOut = OriginalString;
            double MinorAlpha , MajorAlpha; //X    Asse x del centro di rotazione utensile
            double MinorBeta; //Y    Asse y del centro di rotazione utensile
            double MinorGamma;//Z    Asse z del centro di rotazione utensile
            bool TestSecond;
            int j;
            DxfLine mySingleLine;
            double CosZConstant;
            String NewString;
            int FaceIndex;
            DxfPoint pLeft, pCentr, pRight;
            FaceIndex = 1;
            mySingleLine = null;
            CosZConstant = 0;
            TestSecond = false;
            MinorBeta = 0;
            j = 1;
            if (myWork.IsOneRapid == false)
            {
                foreach (DxfSingleGeometry CurrentLine in myWork.Geometries.GeometryList)
                {
                    bool EnterPointCalculated;
                    List<object> myGeom;
                    EnterPointCalculated = true;
                    myGeom = CurrentLine.Segments;
                    // A geometry consisting of one circle is skipped, and nothing is written for
                    // it.
                    if (myGeom.Count == 1 && Conversions.ToBoolean(CurrentLine.IsCircle))
                    {
                        EnterPointCalculated = false;
                    }
                    if (EnterPointCalculated)
                    {
                        dynamic CurrentSeg = null, LastSeg = null, FirstPoint;
                        FirstPoint = myGeom[0];
                        MinorAlpha = Conversions.ToDouble(FirstPoint.CosX);
                        MinorBeta = Conversions.ToDouble(FirstPoint.CosY);
                        MinorGamma = Conversions.ToDouble(FirstPoint.CosZ);
                        // FaceIndex returns to 1 for each geometry, so only tilted geometries
                        // leave the top face.
                        FaceIndex = 1;
                        // se il piano un semipiano crea la
                        // faccia fittizzia per forzare la fresatura
                        // verso il basso
                        pLeft = null;
                        pCentr = null;
                        pRight = null;
                        if (MinorGamma != 1)
                        {
                            // se il pezzo   sottosquadra assume la
                            // profondit dell'estremo del segmento
                            // come elevazione del piano.
                            CosZConstant = Conversions.ToDouble(FirstPoint.PlainElevation);
                            Main.GetPlainPointsFromCoseni(MinorAlpha, MinorBeta, MinorGamma, CosZConstant, ref pLeft, ref pCentr, ref pRight);
                            // Face ids start at 7 and grow with the list: the first tilted
                            // geometry of the drawing gets SIDE#7, the next SIDE#8, even when both
                            // lie on the same plane.
                            DxfFace lDxfFace = new DxfFace();
                            lDxfFace.IdFace = checked(FacceFittizzie.Count + 7);
                            lDxfFace.CosenoX = MinorAlpha;
                            lDxfFace.CosenoY = MinorBeta;
                            lDxfFace.CosenoZ = MinorGamma;
                            lDxfFace.P1 = pLeft;
                            lDxfFace.P2 = pCentr;
                            lDxfFace.P3 = pRight;
                            lDxfFace.ElevazionePiano = CosZConstant;
                            FacceFittizzie.Add(lDxfFace);
                            FaceIndex = lDxfFace.IdFace;
                        }
                        TestSecond = false;
                        // Same start-segment search and rotation as in AggiungiLamelloSema;
                        // TestSecond marks an open profile.
                        foreach (dynamic currentLoopVariable in myGeom)
                        {
                            CurrentSeg = currentLoopVariable;
                            if (Conversions.ToBoolean(Operators.NotObject(CurrentSeg.StartPointConnected)))
                            {
                                LastSeg = CurrentSeg;
                                TestSecond = true;
                                break;
                            }
                        }
                        if (LastSeg == null)
                        {
                            foreach (dynamic currentLoopVariable in myGeom)
                            {
                                CurrentSeg = currentLoopVariable;
                                if (Conversions.ToBoolean(Operators.NotObject(CurrentSeg.EndPointConnected)))
                                {
                                    LastSeg = CurrentSeg;
                                    LastSeg.InvertSegmentDirection();
                                    TestSecond = true;
                                    break;
                                }
                            }
                        }
                        if (LastSeg == null)
                        {
                            LastSeg = myGeom[0];
                            TestSecond = false;
                            if (myGeom.Count > 1)
                            {
                                dynamic NextSeg = myGeom[1];
                                if (Math.Round(LastSeg.StartPoint.GetDistance(NextSeg.StartPoint), 3) == 0)
                                {
                                    LastSeg.InvertSegmentDirection();
                                }
                                if (Math.Round(LastSeg.StartPoint.GetDistance(NextSeg.EndPoint), 3) == 0)
                                {
                                    LastSeg.InvertSegmentDirection();
                                }
                            }
                        }
                        int index = myGeom.IndexOf(LastSeg);
                        if (index > 0)
                        {
                            List<object> geomLine = new List<object>();
                            int FirstIndex = index;
                            int LastIndex = checked(myGeom.Count - 1);
                            int FirstForiIndex = FirstIndex;
                            for (int i = FirstForiIndex; i <= LastIndex; i++)
                            {
                                geomLine.Add(myGeom[i]);
                            }
                            FirstIndex = 0;
                            int LastForiIndex = checked(index - 1);
                            for (int i = FirstIndex; i <= LastForiIndex; i++)
                            {
                                geomLine.Add(myGeom[i]);
                            }
                            myGeom = geomLine;
                        }
                        Microsoft.VisualBasic.Collection oWayLine = new Microsoft.VisualBasic.Collection();
                        // The compensation enum's integer value is passed to the entry and exit
                        // helpers and also written as [COMP].
                        int iCompensationType = Microsoft.VisualBasic.Conversion.Int((int)myWork.RadiusCompensation);
                        // recupera il punto di entrata dell'utensile 
                        DxfPoint mPoint = null;
                        if (myWork.ToolId != 0)
                        {
                            // Because | binds tighter than ||, the entry point is taken directly
                            // when the profile is open, when the approach type is -1, or for a
                            // sub-program; only closed profiles in a main program search for a
                            // better start.
                            if (TestSecond || myWork.ApproachType.ApproachType == -1 | ForSub)
                            {
                                mPoint = LastSeg.WorkEntryPoint(ref myWork.ApproachType, TestSecond, iCompensationType, ref oWayLine);
                            }
                            else
                            {
                                // imposta l'iterazione per la ricerca del punto di partenza piu ottimale ogni verso
                                bool SSC = true;
                                int ICounter = 0;
                                // The search rejects entry points strictly inside the panel after
                                // offsets (0 < x < Length and 0 < y < Width), rotating the start
                                // segment and clearing the approach path each time. It gives up
                                // once the counter passes the segment count. On a 600 x 400 panel
                                // an entry at (300,200) triggers a rotation, while one at (-5,200)
                                // is accepted.
                                while (SSC)
                                {
                                    mPoint = LastSeg.WorkEntryPoint(ref myWork.ApproachType, TestSecond, iCompensationType, ref oWayLine);
                                    SSC = false;
                                    if (mPoint.X + PM.OffsetWorksX > 0 & mPoint.X + PM.OffsetWorksX < PM.Length && mPoint.Y + PM.OffsetWorksY > 0 & mPoint.Y + PM.OffsetWorksY < PM.Width)
                                    {
                                        ICounter++;
                                        SSC = true;
                                        // SwitchStartPoint rotates myGeom by one and returns the
                                        // new first segment, which becomes the next entry
                                        // candidate.
                                        LastSeg = SwitchStartPoint(ref myGeom);
                                        oWayLine = new Microsoft.VisualBasic.Collection();
                                        if (ICounter > myGeom.Count)
                                        {
                                            SSC = false;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without a tool the route starts exactly at the segment start, with
                            // no approach path.
                            mPoint = LastSeg.StartPoint;
                        }
                        NewString = Main.VerticalMillSetup;
                        NewString = Strings.Replace(NewString, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // Entry coordinates are shifted by the panel offsets and rounded to 3
                        // places.
                        NewString = Strings.Replace(NewString, "[X]", Math.Round(mPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(mPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        if (!ForSub)
                        {
                            // Main programs use the layer's zPosition when it is set or when the
                            // geometry depth is positive, and otherwise the geometry's own ZDepth;
                            // e.g. an empty zPosition and ZDepth -6 give Z -6.
                            if (Strings.Trim(myWork.zPosition) != "" | CurrentLine.ZDepth > 0)
                            {
                                NewString = Strings.Replace(NewString, "[Z]", myWork.zPosition, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                            else
                            {
                                NewString = Strings.Replace(NewString, "[Z]", CurrentLine.ZDepth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                        }
                        else
                        {
                            // Sub-programs always start at Z 0; the calling line carries the depth
                            // stepping.
                            NewString = Strings.Replace(NewString, "[Z]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        NewString = Strings.Replace(NewString, "[T]", myWork.ToolId.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // A tool radius that is blank or 0 leaves [RADIUS] empty.
                        if (Strings.Trim(myWork.ToolRadius) == "" | Strings.Trim(myWork.ToolRadius) == "0")
                        {
                            NewString = Strings.Replace(NewString, "[RADIUS]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        else
                        {
                            NewString = Strings.Replace(NewString, "[RADIUS]", myWork.ToolRadius, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        // Inserted before WS= when there is no tool or the program is a
                        // sub-program; this takes effect only if the setup template contains WS=.
                        if (myWork.ToolId == 0 | ForSub)
                        {
                            NewString = Strings.Replace(NewString, "WS=", "WB=1 WS=", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        NewString = Strings.Replace(NewString, "W$=", "W$=" + Strings.LCase(Main.SemaPars.SemaIdWork[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))].ToString().Trim() + "-" + myWork.LayerName), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        NewString = Strings.Replace(NewString, "[COMP]", Strings.Trim(Microsoft.VisualBasic.Conversion.Int((int)myWork.RadiusCompensation).ToString()), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // assegnazione in preparazione della daga
                        if (FaceIndex == 1)
                        {
                            // FaceIndex 1 is the top face and uses the marker; any other index
                            // comes from a tilted plane and gets its own SIDE block appended after
                            // the template text.
                            StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        else
                        {
                            StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                            StringOut = StringOut + NewString + "\r\n" ;
                            StringOut += "}SIDE\r\n";
                        }
                        dynamic myGeo = null;
                        // Tracking restarts at the first segment's start, and each approach
                        // segment moves it to that segment's end.
                        mPoint = LastSeg.StartPoint;
                        if (oWayLine.Count > 0)
                        {
                            foreach (dynamic currentLoopVariable in oWayLine)
                            {
                                myGeo = currentLoopVariable;
                                if (Conversions.ToBoolean(myGeo.IsArc))
                                {
                                    NewString = Main.ArcMill;
                                    NewString = Strings.Replace(NewString, "[X]", Math.Round(myGeo.EndPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", Math.Round(myGeo.EndPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[I]", "a;" + Math.Round(myGeo.CenterPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[J]", "a;" + Math.Round(myGeo.CenterPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    // Approach and exit arcs take their direction from
                                    // compensation (right gives 0, otherwise 1), while profile
                                    // arcs below use each arc's own CW flag.
                                    if (myWork.RadiusCompensation == RadiusCompensation.RightCompensation)
                                    {
                                        NewString = Strings.Replace(NewString, "[CWCCW]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    }
                                    else
                                    {
                                        NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    }
                                    // assegnazione in preparazione della daga
                                    if (FaceIndex == 1)
                                    {
                                        StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    }
                                    else
                                    {
                                        StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                                        StringOut = StringOut + NewString + "\r\n" ;
                                        StringOut += "}SIDE\r\n";
                                    }
                                }
                                else if (Conversions.ToBoolean(myGeo.IsLine))
                                {
                                    NewString = Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[X]", Math.Round(myGeo.EndPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", Math.Round(myGeo.EndPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    // assegnazione in preparazione della daga
                                    if (FaceIndex == 1)
                                    {
                                        StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    }
                                    else
                                    {
                                        StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                                        StringOut = StringOut + NewString + "\r\n" ;
                                        StringOut += "}SIDE\r\n";
                                    }
                                }
                                mPoint = myGeo.EndPoint;
                            }
                        }
                        // Each segment is reversed when its start lies 0.0005 or more from the
                        // current point (distance rounded to 3 places), so the route stays
                        // continuous whichever direction the drawing stored.
                        foreach (dynamic currentLoopVariable in myGeom)
                        {
                            myGeo = currentLoopVariable;
                            if (Math.Round(mPoint.GetDistance(myGeo.StartPoint),3) != 0)
                            {
                                myGeo.InvertSegmentDirection();
                            }
                            if (Conversions.ToBoolean(myGeo.IsArc))
                            {
                                NewString = Main.ArcMill;
                                NewString = Strings.Replace(NewString, "[X]", Math.Round(myGeo.EndPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Y]", Math.Round(myGeo.EndPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[I]", "a;" + Math.Round(myGeo.CenterPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[J]", "a;" + Math.Round(myGeo.CenterPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                if (Conversions.ToBoolean(myGeo.CW))
                                {
                                    NewString = Strings.Replace(NewString, "[CWCCW]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                else
                                {
                                    NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                // assegnazione in preparazione della daga
                                if (FaceIndex == 1)
                                {
                                    StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                else
                                {
                                    StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                                    StringOut = StringOut + NewString + "\r\n" ;
                                    StringOut += "}SIDE\r\n";
                                }
                            }
                            else if (Conversions.ToBoolean(myGeo.IsLine))
                            {
                                NewString = Main.LineMill;
                                NewString = Strings.Replace(NewString, "[X]", Math.Round(myGeo.EndPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Y]", Math.Round(myGeo.EndPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                // assegnazione in preparazione della daga
                                if (FaceIndex == 1)
                                {
                                    StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                else
                                {
                                    StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                                    StringOut = StringOut + NewString + "\r\n" ;
                                    StringOut += "}SIDE\r\n";
                                }
                            }
                            // After the loop myGeo holds the last segment, from which the exit
                            // path is taken.
                            mPoint = myGeo.EndPoint;
                        }
                        // aggiunge il percorso di uscita dell'utensile
                        oWayLine = new Microsoft.VisualBasic.Collection();
                        // The exit path is computed only with a tool and when at least one segment
                        // was written.
                        if (myWork.ToolId != 0 && myGeo != null)
                        {
                            myGeo.WorkExitPoint(ref myWork.ExitType, TestSecond, iCompensationType, ref oWayLine);
                            if (oWayLine.Count > 0)
                            {
                                foreach (dynamic currentLoopVariable in oWayLine)
                                {
                                    myGeo = currentLoopVariable;
                                    if (Conversions.ToBoolean(myGeo.IsArc))
                                    {
                                        NewString = Main.ArcMill;
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(myGeo.EndPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(myGeo.EndPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[I]", "a;" + Math.Round(myGeo.CenterPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[J]", "a;" + Math.Round(myGeo.CenterPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        if (myWork.RadiusCompensation == RadiusCompensation.RightCompensation)
                                        {
                                            NewString = Strings.Replace(NewString, "[CWCCW]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        }
                                        else
                                        {
                                            NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        }
                                        // assegnazione in preparazione della daga
                                        if (FaceIndex == 1)
                                        {
                                            StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        }
                                        else
                                        {
                                            StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                                            StringOut = StringOut + NewString + "\r\n" ;
                                            StringOut += "}SIDE\r\n";
                                        }
                                    }
                                    else if (Conversions.ToBoolean(myGeo.IsLine))
                                    {
                                        NewString = Main.LineMill;
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(myGeo.EndPoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(myGeo.EndPoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        // assegnazione in preparazione della daga
                                        if (FaceIndex == 1)
                                        {
                                            StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        }
                                        else
                                        {
                                            StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                                            StringOut = StringOut + NewString + "\r\n" ;
                                            StringOut += "}SIDE\r\n";
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } else
            {
                // forzatura di rapido
                string mySRap = Main.sRap ;
                // One-rapid works ignore the geometry: the configured rapid X, Y, Z and function
                // are written once with the tool and priority.
                mySRap = Strings.Replace(mySRap, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                mySRap = Strings.Replace(mySRap, "[X]", myWork.RapidPosX.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                mySRap = Strings.Replace(mySRap, "[Y]", myWork.RapidPosY.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                mySRap = Strings.Replace(mySRap, "[Z]", myWork.RapidPosZ.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                mySRap = Strings.Replace(mySRap, "[T]", myWork.ToolId.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                mySRap = Strings.Replace(mySRap, "[FUNCT]", myWork.RapidFunction.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[SIDE1]", mySRap + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            }
            return StringOut;
        }
        /// <summary>
        /// Rotates the list left by one and returns the segment that is now first: [a,b,c] becomes
        /// [b,c,a] and b is returned. A one-element list stays [a] and null is returned; an empty
        /// list becomes a list holding a single null.
        /// </summary>
        private object SwitchStartPoint(ref List<object> myGeo)
        {
            dynamic The1, The2;
            int i;
            List<object> TempList = new List<object>();
            The2 = null;
            The1 = null;
            int f = 1;
            int step = 1;
            int y = myGeo.Count;
            int loopTo = y;
            i = f;
            for (; step >= 0 ? i <= loopTo : i >= loopTo; i += step)
            {
                if (i == 1)
                {
                    // Index 1 is the head, set aside to be appended last.
                    The1 = myGeo[checked(i - 1)];
                }
                else
                {
                    TempList.Add(myGeo[checked(i - 1)]);
                    if (i == 2)
                    {
                        // The second element becomes the new head and the return value.
                        The2 = myGeo[checked(i - 1)];
                    }
                }
            }
            TempList.Add(The1);
            myGeo = TempList;
            return The2;
        }
        /// <summary>
        /// Applies each configured tool layer (tool and priority non-zero) to the drill work,
        /// including step depth and single-centred setup, and writes all holes once per layer. A
        /// null or empty configuration writes them once with the work's current settings. The work
        /// object passed in is modified directly.
        /// </summary>
        private string AggiungiForaturaProfonda(DxfPieceDimensions PM, DxfSemaDrills myWork, string OriginalString)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;

            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            if (Array != null)
            {
                if (Array.Count > 0)
                {
                    SemaLayer lay;
                    foreach (SemaLayer currentLayLoopVariable in Array)
                    {
                        lay = (SemaLayer) currentLayLoopVariable;
                        if (lay.ToolId != 0 && lay.Priority != 0)
                        {
                            myWork.ToolId = lay.ToolId;
                            myWork.zPosition = lay.ZDepth;
                            myWork.Priority = lay.Priority;
                            myWork.MaxDepthCycle = lay.MaxDepthCycle;
                            myWork.SingleCentredSetup = lay.SingleCentredSetup;
                            StringOut = AggiungiForaturaProfondaSema(PM, myWork, StringOut);
                        }
                    }
                }
                else
                {
                    StringOut = AggiungiForaturaProfondaSema(PM, myWork, StringOut);
                }
            }
            else
            {
                StringOut = AggiungiForaturaProfondaSema(PM, myWork, StringOut);
            }
            return StringOut;
        }

        /// <summary>
        /// Writes each hole geometry as a milling setup at the geometry's middle point, followed by
        /// plunge moves for each depth step when stepping is active. There are three patterns: a
        /// single centred plunge and retract, a circle milled as two half arcs per step, and any
        /// other outline traced along its line segments from the middle of its longest segment.
        /// Tilted holes register an extra face and go into their own SIDE block.
        /// </summary>
        private string AggiungiForaturaProfondaSema(DxfPieceDimensions PM, DxfSemaDrills myWork, string OriginalString)
        {
            string StringOut = OriginalString;
            double CosX, CosY, CosZ, PlainElevation;
            int FaceIndex;
            CosX = 0;
            CosY = 0;
            CosZ = 0;
            PlainElevation = 0;
            FaceIndex = 1;
            if (myWork.Geometries.GeometryList != null)
            {
                foreach (DxfSingleGeometry foratura in myWork.Geometries.GeometryList)
                {
                    // Geometries without segments are passed over.
                    if (foratura.Segments.Count > 0)
                    {
                        string NewString;
                        List<object> lSegments = foratura.Segments;
                        dynamic myMainGeom = null;
                        myMainGeom = lSegments[0];
                        if (Conversions.ToBoolean(myMainGeom.IsCircle))
                        {
                            // A circle with radius 0 or less returns at once, so the later holes
                            // of this work are not written.
                            if (((DxfCircle) myMainGeom).Radius <= 0)
                            {
                                return StringOut;
                            }
                        }
                        CosX = Conversions.ToDouble(myMainGeom.CosX);
                        CosY = Conversions.ToDouble(myMainGeom.CosY);
                        CosZ = Conversions.ToDouble(myMainGeom.CosZ);
                        // A tilted hole registers an extra face numbered Count + 7 in the shared
                        // list, and FaceIndex then keeps that id for this and every later hole of
                        // the work.
                        if (CosZ != 1)
                        {
                            PlainElevation = Conversions.ToDouble(myMainGeom.PlainElevation);
                            DxfPoint lP1 = null;
                            DxfPoint lP2 = null;
                            DxfPoint lP3 = null;
                            Main.GetPlainPointsFromCoseni(CosX, CosY, CosZ, PlainElevation, ref lP1, ref lP2, ref lP3);
                            DxfFace lDxfFace = new DxfFace();
                            lDxfFace.IdFace = checked(FacceFittizzie.Count + 7);
                            lDxfFace.CosenoX = CosX;
                            lDxfFace.CosenoY = CosY;
                            lDxfFace.CosenoZ = CosZ;
                            lDxfFace.P1 = lP1;
                            lDxfFace.P2 = lP2;
                            lDxfFace.P3 = lP3;
                            lDxfFace.ElevazionePiano = PlainElevation;
                            FacceFittizzie.Add(lDxfFace);
                            FaceIndex = lDxfFace.IdFace;
                        }
                        bool Multispindle = false;
                        NewString = Main.VerticalMillSetup;
                        NewString = Strings.Replace(NewString, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // Depth choice: a layer zPosition wins when the hole depth is not
                        // negative; otherwise a step depth starts stepping at -MaxDepthCycle;
                        // otherwise the hole's own depth is used. With zPosition empty,
                        // MaxDepthCycle 10 and ZDepth -25, the setup gets Z -10 and stepping
                        // follows.
                        if (Strings.Trim(myWork.zPosition) != "" & foratura.ZDepth >= 0)
                        {
                            NewString = Strings.Replace(NewString, "[Z]", myWork.zPosition, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        else if (myWork.MaxDepthCycle > 0)
                        {
                            NewString = Strings.Replace(NewString, "[Z]", Conversions.ToString(-Conversions.ToDouble(myWork.MaxDepthCycle.ToString().Trim())), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            Multispindle = true;
                        }
                        else
                        {
                            NewString = Strings.Replace(NewString, "[Z]", foratura.ZDepth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        NewString = Strings.Replace(NewString, "[T]", myWork.ToolId.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        NewString = Strings.Replace(NewString, "[RADIUS]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // if tool is upto 0 then set the NoWay property
                        if (myWork.ToolId == 0)
                        {
                            // With no tool, WB=1 is put in front of WS= in the setup line.
                            NewString = Strings.Replace(NewString, "WS=", "WB=1 WS=", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        NewString = Strings.Replace(NewString, "W$=", "W$=" + Strings.LCase(Main.SemaPars.SemaIdWork[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))].ToString().Trim() + "-" + myWork.LayerName), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        // Single-centred setups leave [COMP] empty. Otherwise [COMP] becomes 1,
                        // and the text #8135=0 #8136=0 becomes #8135=1 #8136=1 where present.
                        if (myWork.SingleCentredSetup)
                        {
                            NewString = Strings.Replace(NewString, "[COMP]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        else
                        {
                            NewString = Strings.Replace(NewString, "[COMP]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            NewString = Strings.Replace(NewString, "#8135=0 #8136=0", "#8135=1 #8136=1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        if (Multispindle)
                        {
                            double Depth;
                            if (myWork.SingleCentredSetup)
                            {
                                // Depths run -MaxDepthCycle, -2 x MaxDepthCycle and so on while
                                // not below ZDepth, each a LineMill down with F 1 and back to Z 0
                                // with F 10, followed by a final pass at ZDepth. MaxDepthCycle 10
                                // and ZDepth -25 give passes at -10, -20, then -25.
                                for (Depth = -myWork.MaxDepthCycle; Depth >= foratura.ZDepth; Depth += -myWork.MaxDepthCycle)
                                {
                                    // imposta la fresatura in X
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", Depth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "10", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                if (Depth < foratura.ZDepth)
                                {
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", foratura.ZDepth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "10", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                            }
                            else if (foratura.Segments.Count == 1)
                            {
                                if (Conversions.ToBoolean(((dynamic)foratura.Segments[0]).IsCircle))
                                {
                                    DxfCircle Cerchio = (DxfCircle)foratura.Segments[0];
                                    // Each step enters at the top of the circle (centre Y +
                                    // radius) at that depth, and two ArcMill halves with I 0, J
                                    // -radius and then I 0, J +radius go through the bottom and
                                    // back. Radius 4 at centre (50,30), ignoring offsets, visits
                                    // (50,34), (50,26) and (50,34).
                                    for (Depth = -myWork.MaxDepthCycle; Depth >= foratura.ZDepth; Depth += -myWork.MaxDepthCycle)
                                    {
                                        // imposta la fresatura in X
                                        NewString = NewString + "\r\n" + Main.LineMill;
                                        NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY + Cerchio.Radius, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", Depth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = NewString + "\r\n" + Main.ArcMill;
                                        NewString = Strings.Replace(NewString, "[I]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[J]", Conversions.ToString(-Cerchio.Radius), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY - Cerchio.Radius, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = NewString + "\r\n" + Main.ArcMill;
                                        NewString = Strings.Replace(NewString, "[I]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[J]", Conversions.ToString(Cerchio.Radius), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY + Cerchio.Radius, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    }
                                    if (Depth < foratura.ZDepth)
                                    {
                                        NewString = NewString + "\r\n" + Main.LineMill;
                                        NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY + Cerchio.Radius, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", foratura.ZDepth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = NewString + "\r\n" + Main.ArcMill;
                                        NewString = Strings.Replace(NewString, "[I]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[J]", Conversions.ToString(-Cerchio.Radius), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY - Cerchio.Radius, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = NewString + "\r\n" + Main.ArcMill;
                                        NewString = Strings.Replace(NewString, "[I]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[J]", Conversions.ToString(Cerchio.Radius), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY + Cerchio.Radius, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[CWCCW]", "1", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    }
                                    // After the last step the tool returns to the centre at Z 0.
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                            }
                            else
                            {
                                // ricerca la parte  di curva pi lunga
                                double Min = Conversions.ToDouble(Double.MinValue);
                                double i;
                                int longSeg = 0;
                                dynamic mySegm;
                                i = 0;
                                // Longest-segment search: i counts segments from 1, and a strictly
                                // greater length is needed, so on a tie the first longest wins.
                                foreach (dynamic currentMySegmLoopVariable in foratura.Segments)
                                {
                                    mySegm = currentMySegmLoopVariable;
                                    i++;
                                    if (Operators.ConditionalCompareObjectGreater(mySegm.Length, Min, false))
                                    {
                                        Min = Conversions.ToDouble(mySegm.Length);
                                        longSeg = Conversions.ToInteger(Math.Round(i));
                                    }
                                }
                                // The new list starts at the longest segment, runs to the end,
                                // then wraps from the first segment up to and including the
                                // longest again: with 4 segments and longest 2 the order is
                                // 2,3,4,1,2. Entries come from GetCopy, so the adjustments below
                                // are made on those objects.
                                List<dynamic> mySegments = new List<dynamic>();
                                double start = longSeg;
                                double end = foratura.Segments.Count;
                                double step = 1;
                                double loopTo = start;
                                double loopTo1 = end;
                                for (i = step >= 0 ? loopTo : loopTo1; step >= 0 ? i <= loopTo1 : i >= loopTo1; i += step)
                                {
                                    mySegments.Add(((dynamic)foratura.Segments[Conversions.ToInteger(Math.Round(i - 1))]).GetCopy());
                                }
                                double loopTo2 = 1;
                                double loopTo3 = longSeg;
                                for (i = loopTo2; i <= loopTo3; i++)
                                {
                                    mySegments.Add(((dynamic)foratura.Segments[Conversions.ToInteger(Math.Round(i - 1))]).GetCopy());
                                }
                                dynamic CircleStartAngle;
                                // The first and last entries are split at the middle of the
                                // longest segment. An arc gets the mid angle as the first entry's
                                // start and the last entry's end, e.g. 0 to 90 degrees splits at
                                // 45; a line uses its midpoint for both.
                                if (Conversions.ToBoolean(mySegments[0].IsArc))
                                {
                                    CircleStartAngle = (mySegments[0].EndAngle - mySegments[0].StartAngle) / 2 + mySegments[0].StartAngle;
                                    mySegments[0].StartAngle = CircleStartAngle;
                                    mySegments[checked(mySegments.Count - 1)].EndAngle = CircleStartAngle;
                                }
                                else
                                {
                                    DxfPoint CurPoint = (DxfPoint)mySegments[0].MidPoint;
                                    mySegments[0].StartPoint.X = CurPoint.X;
                                    mySegments[0].StartPoint.Y = CurPoint.Y;
                                    mySegments[checked(mySegments.Count - 1)].EndPoint.X = CurPoint.X;
                                    mySegments[checked(mySegments.Count - 1)].EndPoint.Y = CurPoint.Y;
                                }
                                // itera ad ogni profondita assoluta
                                for (Depth = -myWork.MaxDepthCycle; Depth >= foratura.ZDepth; Depth += -myWork.MaxDepthCycle)
                                {
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", Math.Round(Conversions.ToDouble(mySegments[0].StartPoint.X + PM.OffsetWorksX), 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", Math.Round(Conversions.ToDouble(mySegments[0].StartPoint.Y + PM.OffsetWorksY), 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", Depth.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    dynamic Generator;
                                    foreach (dynamic currentGeneratorLoopVariable in mySegments)
                                    {
                                        Generator = currentGeneratorLoopVariable;
                                        if (Conversions.ToBoolean(Generator.IsLine))
                                        {
                                            NewString = NewString + "\r\n" + Main.LineMill;
                                            NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                            NewString = Strings.Replace(NewString, "[X]", Math.Round(Conversions.ToDouble(Generator.StartPoint.X + PM.OffsetWorksX), 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                            NewString = Strings.Replace(NewString, "[Y]", Math.Round(Conversions.ToDouble(Generator.StartPoint.Y + PM.OffsetWorksY), 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                            NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                        }
                                    }
                                    NewString = NewString + "\r\n" + Main.LineMill;
                                    NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[X]", Math.Round(Conversions.ToDouble(mySegments[0].StartPoint.X + PM.OffsetWorksX), 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Y]", Math.Round(Conversions.ToDouble(mySegments[0].StartPoint.Y + PM.OffsetWorksY), 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                    NewString = Strings.Replace(NewString, "[Z]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                }
                                // Finally the tool returns to the middle point at Z 0.
                                NewString = NewString + "\r\n" + Main.LineMill;
                                NewString = Strings.Replace(NewString, "[F]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[X]", Math.Round(foratura.MiddlePoint.X + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Y]", Math.Round(foratura.MiddlePoint.Y + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                                NewString = Strings.Replace(NewString, "[Z]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                            }
                        }
                        // assegnazione in preparazione della daga
                        if (FaceIndex == 1)
                        {
                            // Same face routing as the routing writer: the top face goes before
                            // [SIDE1], tilted faces into their own SIDE block.
                            StringOut = Strings.Replace(StringOut, "[SIDE1]", NewString + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                        }
                        else
                        {
                            StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                            StringOut = StringOut + NewString + "\r\n" ;
                            StringOut += "}SIDE\r\n";
                        }
                    }
                }
            }
            return StringOut;
        }
        /// <summary>
        /// Same configuration pattern as AggiungiForaturaProfonda, but only tool, depth and
        /// priority are taken from each layer, and output goes through
        /// AggiungiForaturaVerticaleSema.
        /// </summary>
        private string AggiungiForaturaVerticale(DxfPieceDimensions PM, DxfSemaDrills myWork, string OriginalString)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;
            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            if (Array != null)
            {
                if (Array.Count > 0)
                {
                    SemaLayer lay;
                    foreach (SemaLayer currentLayLoopVariable in Array)
                    {
                        lay = (SemaLayer) currentLayLoopVariable;
                        if (lay.ToolId != 0 &  lay.Priority != 0)
                        {
                            myWork.ToolId = lay.ToolId;
                            myWork.zPosition = lay.ZDepth;
                            myWork.Priority = lay.Priority;
                            StringOut = AggiungiForaturaVerticaleSema(PM, myWork, StringOut);
                        }
                    }
                }
                else
                {
                    StringOut = AggiungiForaturaVerticaleSema(PM, myWork, StringOut);
                }
            }
            else
            {
                StringOut = AggiungiForaturaVerticaleSema(PM, myWork, StringOut);
            }
            return StringOut;
        }
        /// <summary>
        /// Only the priority is taken from each configured layer; diameter and depth come from the
        /// geometry itself in AggiungiForaturaBHVerticaleSema.
        /// </summary>
        private string AggiungiForaturaBHVerticale(DxfPieceDimensions PM, DxfSemaHeadDrills myWork, string OriginalString)
        {
            List<SemaLayer> Array;
            string StringOut = OriginalString;
            Array = Main.SemaPars.WorkLayers[Main.SemaPars.GetNameId(Strings.UCase(myWork.LayerName))];
            if (Array != null)
            {
                if (Array.Count > 0)
                {
                    SemaLayer lay;
                    foreach (SemaLayer currentLayLoopVariable in Array)
                    {
                        lay = (SemaLayer) currentLayLoopVariable;
                        if (lay.ToolId != 0 &  lay.Priority != 0)
                        {
                            myWork.Priority = lay.Priority;
                            StringOut = AggiungiForaturaBHVerticaleSema(PM, myWork, StringOut);
                        }
                    }
                }
                else
                {
                    StringOut = AggiungiForaturaBHVerticaleSema(PM, myWork, StringOut);
                }
            }
            else
            {
                StringOut = AggiungiForaturaBHVerticaleSema(PM, myWork, StringOut);
            }
            return StringOut;
        }
        /// <summary>
        /// Handles circle geometries in order and stops at the first that is not a circle or has a
        /// radius of 0 or less. A tilted circle registers an extra face numbered Count + 7. The
        /// diameter written is twice the radius, rounded to 3 places, and the centre is shifted by
        /// the panel offsets.
        /// </summary>
        private string AggiungiForaturaVerticaleSema(DxfPieceDimensions PM, DxfSemaDrills myWork, string OriginalString)
        {
            string StringOut = OriginalString;
            double CosX, CosY, CosZ, PlainElevation;
            int FaceIndex;
            CosX = 0;
            CosY = 0;
            CosZ = 0;
            PlainElevation = 0;
            FaceIndex = 1;
            foreach (var currentLoopVariable in myWork.Geometries.GeometryList)
            {
                DxfSingleGeometry Foratura = currentLoopVariable;
                List<object> mySegment = Foratura.Segments;
                DxfCircle CircFora;
                if (Foratura.IsCircle == false)
                {
                    break;
                }
                CircFora = (DxfCircle) mySegment[0];
                if (CircFora.Radius <= 0)
                {
                    break;
                }
                CosX = CircFora.CosX;
                CosY = CircFora.CosY;
                CosZ = CircFora.CosZ;
                if (CosZ != 1)
                {
                    PlainElevation = (double) CircFora.PlainElevation;
                    DxfPoint lP1 = null;
                    DxfPoint lP2 = null;
                    DxfPoint lP3 = null;
                    Main.GetPlainPointsFromCoseni(CosX, CosY, CosZ, PlainElevation, ref lP1, ref lP2, ref lP3);
                    DxfFace lDxfFace = new DxfFace();
                    lDxfFace.IdFace = checked(FacceFittizzie.Count + 7);
                    lDxfFace.CosenoX = CosX;
                    lDxfFace.CosenoY = CosY;
                    lDxfFace.CosenoZ = CosZ;
                    lDxfFace.P1 = lP1;
                    lDxfFace.P2 = lP2;
                    lDxfFace.P3 = lP3;
                    lDxfFace.ElevazionePiano = PlainElevation;
                    FacceFittizzie.Add(lDxfFace);
                    FaceIndex = lDxfFace.IdFace;
                }
                StringOut = Strings.Replace(StringOut, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[TIPO]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[D]", Math.Round(CircFora.Radius * 2, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[Z]", myWork.zPosition, 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[X]", Math.Round(Conversions.ToDouble(CircFora.CenterPoint.X.ToString()) + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[Y]", Math.Round(Conversions.ToDouble(CircFora.CenterPoint.Y.ToString()) + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[RI]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[RO]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                StringOut = Strings.Replace(StringOut, "[Y]", Conversions.ToString(Conversions.ToDouble(CircFora.CenterPoint.Y.ToString()) + PM.OffsetWorksY), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                // assegnazione in preparazione della daga
                if (FaceIndex == 1)
                {
                    StringOut = Strings.Replace(StringOut, "[SIDE1]", StringOut + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                }
                else
                {
                    StringOut = StringOut + "SIDE#" + FaceIndex.ToString().Trim() + "{\r\n" ;
                    StringOut = StringOut + StringOut + "\r\n" ;
                    StringOut += "}SIDE\r\n";
                }
            }
            return StringOut;
        }

        /// <summary>
        /// Writes one Main.VerticalDrill line per circle geometry before [SIDE1], with diameter 2 x
        /// radius and depth rounded to 3 places and the centre shifted by the panel offsets; radius
        /// 4 gives D 8. Geometries that are not circles are skipped, and no extra face is created
        /// even for tilted circles.
        /// </summary>
        private string AggiungiForaturaBHVerticaleSema(DxfPieceDimensions PM, DxfSemaHeadDrills myWork, string OriginalString)
        {
            string StringOut = OriginalString;
            foreach (DxfSingleGeometry Foratura in myWork.Geometries.GeometryList)
            {
                if (Foratura.IsCircle)
                {
                    DxfCircle CircFora = (DxfCircle) Foratura.Segments[0];
                    string StringInsert;
                    StringInsert = Main.VerticalDrill;
                    StringInsert = Strings.Replace(StringInsert, "[TIPO]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringInsert = Strings.Replace(StringInsert, "[SEQ]", myWork.Priority.ToString().Trim(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringInsert = Strings.Replace(StringInsert, "[D]", Math.Round(CircFora.Radius * 2, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    // The depth is the geometry's own ZDepth; the layer's zPosition plays no part
                    // in boring-head holes.
                    StringInsert = Strings.Replace(StringInsert, "[Z]", Math.Round(Foratura.ZDepth, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringInsert = Strings.Replace(StringInsert, "[X]", Math.Round(Conversions.ToDouble(CircFora.CenterPoint.X.ToString()) + PM.OffsetWorksX, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringInsert = Strings.Replace(StringInsert, "[Y]", Math.Round(Conversions.ToDouble(CircFora.CenterPoint.Y.ToString()) + PM.OffsetWorksY, 3).ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringInsert = Strings.Replace(StringInsert, "[RI]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringInsert = Strings.Replace(StringInsert, "[RO]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                    StringOut = Strings.Replace(StringOut, "[SIDE1]", StringInsert + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
                }
            }
            return StringOut;
        }
        /// <summary>
        /// Writes a sub-program file from StartProgram for a panel copy holding one pocket work,
        /// and returns its path for the call. Offsets are written as 0, Main.ApplicationPoint is
        /// placed first on the top face, and each work is routed with ForSub true, which starts at
        /// Z 0 and marks the setup with WB=1. Id 2 for panel gives panel_2.tcn.
        /// </summary>
        private string RicostruisciSottoProgramma(DxfPieceDimensions PM, int IdSubProgram)
        {
            string FileOut;
            string StringOut = StartProgram;
            FileOut = PM.FileName + "_" + IdSubProgram.ToString().Trim() + ".tcn";
            StringOut = Strings.Replace(StringOut, "[unit]", "mm", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[L]", PM.Length.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[H]", PM.Width.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[S]", PM.Thickness.ToString(), 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[VAR]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[OFSX]", "0" , 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[OFSY]", "0"  , 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[OFSZ]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[ATTR]", "0", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#3{", "SIDE#3{\r\n[SIDE3]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#4{", "SIDE#4{\r\n[SIDE4]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#5{", "SIDE#5{\r\n[SIDE5]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "SIDE#6{", "SIDE#6{\r\n[SIDE6]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            // ApplicationPoint is inserted before any work, so it stays first in the sub-program.
            StringOut = Strings.Replace(StringOut, "[SIDE1]", Main.ApplicationPoint + "\r\n[SIDE1]", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            foreach (dynamic currentLoopVariable in PM.Works)
            {
                dynamic myWork = currentLoopVariable;
                // The dynamic argument binds to the routing overload, which looks up the layer's
                // tool settings again by name.
                StringOut = AggiungiFresataVerticale(PM, myWork, StringOut, true);
            }
            StringOut = Strings.Replace(StringOut, "[SIDE1]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE3]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE4]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE5]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StringOut = Strings.Replace(StringOut, "[SIDE6]", "", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
            StreamWriter Writer;
            // Overwrites any existing file of the same name before the path is returned to the
            // caller.
            Writer = new StreamWriter(FileOut, false);
            Writer.Write(StringOut);
            Writer.Close();
            Writer = null;
            return FileOut;
        }
        /// <summary>
        /// Reads the panel layer and sets the panel size from the bounding box of the line segments
        /// in its first geometry; the thickness comes back by reference from the layer data. The
        /// offsets are the negated minima: lines spanning x 100..700 and y 50..450 give Length 600,
        /// Width 400, OffsetWorksX -100 and OffsetWorksY -50. Arcs don't count, and with no
        /// geometry the size stays as it was while Lines is emptied.
        /// </summary>
        private void RicavaDimensioniPannello(string FileName, ref DxfPieceDimensions DimPan, string LayerName)
        {
            Dxfgeometry MyObject = OttieniGeometrieLayer(FileName, Strings.LCase(LayerName), ref DimPan.Thickness);
            Dxfgeometry TempObject = MyObject;
            // Extremes start at the opposite limits so the first line's points always replace
            // them.
            double MaxX = Conversions.ToDouble(double.MinValue);
            double MaxY = Conversions.ToDouble(double.MinValue);
            double MinX = Conversions.ToDouble(double.MaxValue);
            double MinY = Conversions.ToDouble(double.MaxValue);
            DimPan.Lines = new List<DxfLine>();
            if (MyObject != null && MyObject.GeometryList.Count > 0)
            {
                foreach (dynamic currentLoopVariable in MyObject.GeometryList[0].Segments)
                {
                    dynamic MyLine = currentLoopVariable;
                    if (Conversions.ToBoolean(MyLine.IsLine))
                    {
                        DxfLine lobjMyLine = (DxfLine) MyLine;
                        if (lobjMyLine.StartPoint.X > MaxX)
                            MaxX = lobjMyLine.StartPoint.X;
                        if (lobjMyLine.StartPoint.Y > MaxY)
                            MaxY = lobjMyLine.StartPoint.Y;
                        if (lobjMyLine.StartPoint.X < MinX)
                            MinX = lobjMyLine.StartPoint.X;
                        if (lobjMyLine.StartPoint.Y < MinY)
                            MinY = lobjMyLine.StartPoint.Y;
                        if (lobjMyLine.EndPoint.X > MaxX)
                            MaxX = lobjMyLine.EndPoint.X;
                        if (lobjMyLine.EndPoint.Y > MaxY)
                            MaxY = lobjMyLine.EndPoint.Y;
                        if (lobjMyLine.EndPoint.X < MinX)
                            MinX = lobjMyLine.EndPoint.X;
                        if (lobjMyLine.EndPoint.Y < MinY)
                            MinY = lobjMyLine.EndPoint.Y;
                        DimPan.Lines.Add(lobjMyLine);
                    }
                }
                DimPan.Length = MaxX - MinX;
                DimPan.Width = MaxY - MinY;
                DimPan.OffsetWorksX = -MinX;
                DimPan.OffsetWorksY = -MinY;
            }
        }
        /// <summary>
        /// Reads the DXF as alternating lines of group code and value, and returns each distinct
        /// value that follows code 8, lower-cased, in order of first appearance. Val turns a
        /// non-numeric code line into 0. The pairing assumes the file starts with a code line; a
        /// single missing line would swap codes and values for the rest of the file.
        /// </summary>
        private List<string> OttieniElencoLayers(string FileName)
        {
            StreamReader reader = new StreamReader(FileName);
            List<string> NameLayers = new List<string>();
            bool FirstStep;
            int Group = 0;
            string RowLette;
            FirstStep = true;
            while (!reader.EndOfStream)
            {
                RowLette = Strings.LCase(reader.ReadLine());
                if (FirstStep)
                {
                    // Val tolerates the padding around group codes, so a code line like "  8"
                    // gives 8.
                    Group = Conversions.ToInteger(Math.Round(Microsoft.VisualBasic.Conversion.Val(RowLette)));
                }
                else
                {
                    string NameLayer = RowLette;
                    if (Group == 8 && !NameLayers.Contains(NameLayer))
                    {
                        NameLayers.Add(NameLayer);
                    }
                }
                FirstStep = !FirstStep;
            }
            reader.Close();
            reader = null;
            return NameLayers;
        }
        /// <summary>
        /// Parses the DXF as code/value pairs and collects the lines, arcs, circles and polyline
        /// vertices lying on the given layer. It then groups them with CreateGeometryList and
        /// reverses every clockwise profile, so all profiles come out counterclockwise. Returns
        /// null when the layer holds none of these entities. GeometryThickness is overwritten by
        /// each thickness (code 39) read on a matching polyline or circle and is copied into later
        /// vertices as ZDepth.
        /// </summary>
        private Dxfgeometry OttieniGeometrieLayer(string FileName, string LayerName, ref double GeometryThickness)
        {
            Dxfgeometry lRetu = null;
            DxfArc lobjArc = null;
            DxfCircle lobjCircle = null;
            DxfLine lobjLine = null;
            StreamReader reader;
            string RowLette;
            bool FirstStep, NewPolyline = false;
            int GroupNumber = 0;
            Dxfgeometry lobjDimPan = new Dxfgeometry();
            DxfPolyline lobjPolyline = null;
            DxfVertex lobjVertex = null;
            FirstStep = true;
            lobjCircle = null;
            lobjLine = null;
            lobjVertex = null;
            lobjPolyline = null;
            lobjArc = null;
            lRetu = null;
            reader = new StreamReader(FileName);
            while (!reader.EndOfStream)
            {
                RowLette = Strings.LCase(reader.ReadLine());
                if (FirstStep)
                {
                    GroupNumber = Conversions.ToInteger(Math.Round(Microsoft.VisualBasic.Conversion.Val(RowLette)));
                }
                else
                {
                    string StringOut = RowLette;
                    // Code 0 starts a new entity: the pending one, already filtered by layer, is
                    // flushed into lRetu, and a new object is started according to the type name.
                    // The last entity is flushed only by a later code-0 pair, which the DXF
                    // end-of-file marker provides.
                    if ((int)GroupNumber == 0)
                    {
                        // se si incontra un tag di campo cerca in sequenza l'entit, svuotando i 
                        // puntatori e riempiendo quello attivo ( nel caso si sia indirizzato )
                        if (lobjLine != null)
                        {
                            if (lRetu == null)
                            {
                                lRetu = new Dxfgeometry();
                            }
                            lRetu.Segments.Add(lobjLine);
                            lobjLine = null;
                        }
                        if (lobjArc != null)
                        {
                            if (lRetu == null)
                            {
                                lRetu = new Dxfgeometry();
                            }
                            lRetu.Segments.Add(lobjArc);
                            lobjArc = null;
                        }
                        if (lobjCircle != null)
                        {
                            if (lRetu == null)
                            {
                                lRetu = new Dxfgeometry();
                            }
                            lRetu.Segments.Add(lobjCircle);
                            lobjCircle = null;
                        }
                        if (lobjVertex != null)
                        {
                            if (lRetu == null)
                            {
                                lRetu = new Dxfgeometry();
                            }
                            lRetu.Segments.Add(lobjVertex);
                            lobjVertex = null;
                        }
                        if (StringOut == "line")
                        {
                            lobjLine = new DxfLine();
                        }
                        if (StringOut == "arc")
                        {
                            lobjArc = new DxfArc();
                        }
                        if (StringOut == "circle")
                        {
                            lobjCircle = new DxfCircle();
                        }
                        if (StringOut == "polyline")
                        {
                            // A polyline header only records its settings; NewPolyline marks that
                            // the next vertex is the first of a new polyline.
                            lobjPolyline = new DxfPolyline();
                            NewPolyline = true;
                        }
                        // SEQEND ends the polyline, so vertices are ignored until the next
                        // POLYLINE header.
                        if (StringOut == "seqend" && lobjPolyline != null)
                        {
                            lobjPolyline = null;
                        }
                        if (StringOut == "vertex" && lobjPolyline != null)
                        {
                            // Each vertex copies the header's type, extrusion and elevation, and
                            // takes the current GeometryThickness as its depth.
                            lobjVertex = new DxfVertex();
                            lobjVertex.PolyLineType = lobjPolyline.PolylineType;
                            lobjVertex.CosX = lobjPolyline.CosX;
                            lobjVertex.CosY = lobjPolyline.CosY;
                            lobjVertex.CosZ = lobjPolyline.CosZ;
                            lobjVertex.ZDepth = GeometryThickness;
                            lobjVertex.PlainElevation = lobjPolyline.PlainElevation;
                            lobjVertex.NewPolyline = NewPolyline;
                            NewPolyline = false;
                        }
                    }
                    // Header values are read only while no vertex is active. A header on another
                    // layer is dropped, and that also stops its vertices from being created.
                    if (lobjPolyline!=null && lobjVertex == null)
                    {
                        if ((int)GroupNumber == 8)
                        {
                            // Lines were lower-cased on reading, so LayerName must be lower case
                            // to match here and in the other entity checks.
                            if ((string) StringOut != LayerName)
                            {
                                lobjPolyline = null;
                            }
                            else
                            {
                                lobjPolyline.LayerName = LayerName;
                            }
                        }
                        if (lobjPolyline != null)
                        {
                            if ((int)GroupNumber == 30)
                            {
                                // Elevation (30), thickness (39), polyline flags (70) and
                                // extrusion direction (210, 220, 230) are stored on the header for
                                // its vertices to inherit.
                                lobjPolyline.PlainElevation = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 39)
                            {
                                lobjPolyline.Thickness = Microsoft.VisualBasic.Conversion.Val(StringOut);
                                GeometryThickness = lobjPolyline.Thickness;
                            }
                            if ((int)GroupNumber == 70)
                            {
                                lobjPolyline.PolylineType = Conversions.ToInteger(Math.Round(Microsoft.VisualBasic.Conversion.Val(StringOut)));
                            }
                            if ((int)GroupNumber == 210)
                            {
                                lobjPolyline.CosX = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 220)
                            {
                                lobjPolyline.CosY = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 230)
                            {
                                lobjPolyline.CosZ = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                        }
                    }
                    if (lobjPolyline!=null && lobjVertex!=null)
                    {
                        // A vertex on another layer is dropped on its own, while its polyline
                        // stays active.
                        if ((int)GroupNumber == 8)
                        {
                            if (StringOut != LayerName)
                            {
                                lobjVertex = null;
                            }
                            else
                            {
                                lobjVertex.LayerName = LayerName;
                            }
                        }
                        if (lobjVertex != null)
                        {
                            // Vertex point from codes 10, 20 and 30, and bulge from 42.
                            if ((int)GroupNumber == 10)
                            {
                                lobjVertex.Point.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 20)
                            {
                                lobjVertex.Point.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 30)
                            {
                                lobjVertex.Point.Z = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 42)
                            {
                                lobjVertex.Bulge = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                        }
                    }
                    if (lobjLine != null)
                    {
                        if ((int)GroupNumber == 8)
                        {
                            if ((string) StringOut != LayerName)
                            {
                                lobjLine = null;
                            }
                            else
                            {
                                lobjLine.LayerName = LayerName;
                            }
                        }
                        if (lobjLine != null)
                        {
                            // Lines take their start from codes 10/20/30 and their end from
                            // 11/21/31.
                            if ((int)GroupNumber == 10)
                            {
                                lobjLine.StartPoint.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 20)
                            {
                                lobjLine.StartPoint.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 30)
                            {
                                lobjLine.StartPoint.Z = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 11)
                            {
                                lobjLine.EndPoint.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 21)
                            {
                                lobjLine.EndPoint.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 31)
                            {
                                lobjLine.EndPoint.Z = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                        }
                    }
                    if (lobjArc != null)
                    {
                        if ((int)GroupNumber == 8)
                        {
                            if ((string) StringOut != LayerName)
                            {
                                lobjArc = null;
                            }
                            else
                            {
                                lobjArc.LayerName = LayerName;
                            }
                        }
                        if (lobjArc != null)
                        {
                            if ((int)GroupNumber == 10)
                            {
                                lobjArc.CenterPoint.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 20)
                            {
                                lobjArc.CenterPoint.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            // The arc centre's Z is reset to 0 on every pair, so drawn arcs always
                            // lie at height 0.
                            lobjArc.CenterPoint.Z = 0;
                            if ((int)GroupNumber == 40)
                            {
                                lobjArc.Radius = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 50)
                            {
                                lobjArc.StartAngle = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 51)
                            {
                                lobjArc.EndAngle = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                        }
                    }
                    if (lobjCircle != null)
                    {
                        if ((int)GroupNumber == 8)
                        {
                            if ((string) StringOut != LayerName)
                            {
                                lobjCircle = null;
                            }
                            else
                            {
                                lobjCircle.LayerName = LayerName;
                            }
                        }
                        if (lobjCircle != null)
                        {
                            if ((int)GroupNumber == 10)
                            {
                                lobjCircle.CenterPoint.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 20)
                            {
                                lobjCircle.CenterPoint.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            // For circles, code 30 is stored as the plane elevation rather than
                            // the centre Z, and code 39 also updates GeometryThickness.
                            if ((int)GroupNumber == 30)
                            {
                                lobjCircle.PlainElevation = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 39)
                            {
                                lobjCircle.Thickness = Microsoft.VisualBasic.Conversion.Val(StringOut);
                                GeometryThickness = lobjCircle.Thickness;
                            }
                            lobjCircle.CenterPoint.Z = 0;
                            if ((int)GroupNumber == 40)
                            {
                                lobjCircle.Radius = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 210)
                            {
                                lobjCircle.CosX = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 220)
                            {
                                lobjCircle.CosY = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 230)
                            {
                                lobjCircle.CosZ = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                        }
                    }
                }
                FirstStep = !FirstStep;
            }
            reader.Close();
            reader = null;
            if (lRetu != null)
            {
                // correzione del senso delle geometrie ( deve essere antiorario ed inclusivo )
                bool CorrectSense;
                // CorrectSense is always true, so grouping and orientation always run when
                // something was read.
                CorrectSense = true;
                if (CorrectSense)
                {
                    // CreateGeometryList builds the GeometryList that every caller reads.
                    lRetu.CreateGeometryList();
                    foreach (DxfSingleGeometry currentLocalGeoLoopVariable in lRetu.GeometryList)
                    {
                        DxfSingleGeometry lDxfLocalGeo = currentLocalGeoLoopVariable;
                        if (lDxfLocalGeo.CW)
                        {
                            // Clockwise profiles are reversed in place, so the writers can rely on
                            // counterclockwise direction.
                            lDxfLocalGeo.ReverseFullProfile();
                        }
                    }
                }
            }
            return lRetu;
        }
        /// <summary>
        /// Scans an array of already split DXF lines as code/value pairs and returns the LINE
        /// entities on the given layer, with start from codes 10/20/30 and end from 11/21/31. Layer
        /// matching is exact and case-sensitive, with no lower-casing here. A line is added to the
        /// result only when a later code 0 is met.
        /// </summary>
        private List<DxfLine> OttieniLineeLayer(string[] Rows, string LayerName)
        {
            DxfLine lobjVal;
            string Linea;
            List<DxfLine> lRetu = new List<DxfLine>();
            bool FirstStep;
            FirstStep = true;
            lobjVal = null;
            int GroupNumber = 0;
            string StringOut;
            foreach (string currentLinaLoopVariable in Rows)
            {
                Linea = currentLinaLoopVariable;
                if (FirstStep)
                {
                    GroupNumber = Conversions.ToInteger(Math.Round(Microsoft.VisualBasic.Conversion.Val(Linea)));
                }
                else
                {
                    StringOut = Linea;
                    if ((int)GroupNumber == 0)
                    {
                        if (lobjVal != null)
                        {
                            lRetu.Add(lobjVal);
                        }
                        if (StringOut == "line")
                        {
                            lobjVal = new DxfLine();
                        }
                    }
                    if (lobjVal != null)
                    {
                        if ((int)GroupNumber == 8)
                        {
                            if ((string) StringOut != LayerName)
                            {
                                lobjVal = null;
                            }
                            else
                            {
                                lobjVal.LayerName = LayerName;
                            }
                        }
                        if (lobjVal != null)
                        {
                            if ((int)GroupNumber == 10)
                            {
                                lobjVal.StartPoint.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 20)
                            {
                                lobjVal.StartPoint.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 30)
                            {
                                lobjVal.StartPoint.Z = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 11)
                            {
                                lobjVal.EndPoint.X = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 21)
                            {
                                lobjVal.EndPoint.Y = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                            if ((int)GroupNumber == 31)
                            {
                                lobjVal.EndPoint.Z = Microsoft.VisualBasic.Conversion.Val(StringOut);
                            }
                        }
                    }
                }
                // Toggling after every row keeps the code/value pairing in step.
                FirstStep = !FirstStep;
            }
            return lRetu;
        }
    }
}
