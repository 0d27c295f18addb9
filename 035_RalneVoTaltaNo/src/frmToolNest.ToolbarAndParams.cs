/*
 * Handles the nesting form's toolbar clicks and builds its parameter grid when the form loads.
 * toolBar_Click acts only once the form is loaded and the sender is a ButtonItem. It dispatches on
 * the button name to toggle the nesting type, mark settings as changed, validate, compute a new
 * solution into a temporary file, or step through stored solutions, and every handled click ends
 * with UpdateToolBar. PartA_Load rebuilds propParam with numbered properties whose set depends on
 * bSelectMode, assigns defaults, then lets LoadPreviousState override them. It then sets field
 * enabling from the bound flags, configures the rectangle grid, and finishes with ValidateSetting
 * and ValidateDraw. Shared fields such as tipNesting, nIdSolution, nIdMaxSolution, arrSolution and
 * bInvalidSolution tie the two paths together.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadSquare;
using RalneVo.ClsSquare;
using RalneVo.CadPiece.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo
{
    public partial class frmToolNest : Form
    {
        #region Toolbar events
        /// <summary>
        /// Central handler for all toolbar buttons; the early return happens before isInEvent is
        /// set, so ignored clicks leave that flag untouched.
        /// </summary>
        private void toolBar_Click(Object sender, System.EventArgs e)
        {
            string stCatch = "";

            // The type-name test must come before the cast on the ButtonItem line, otherwise other
            // toolbar item kinds would throw there.
            if (isLoad == false || sender.GetType().Name != "ButtonItem")
                return;
            isInEvent = true;
            // Remembers the solution index on entry so the navigation case can detect whether it
            // actually moved.
            short nScelta = nIdSolution;
            DevComponents.DotNetBar.ButtonItem objItem = (DevComponents.DotNetBar.ButtonItem)sender;
            switch (objItem.Name)
            {
                case "btnTS":           // Tipo di nesting border or hide
                    // Toggles between the two shapes; any value other than NEST_TSHAPE becomes
                    // NEST_TSHAPE.
                    tipNesting = tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE ? ClassSquare.TYPE_NEST.NEST_RSHAPE : ClassSquare.TYPE_NEST.NEST_TSHAPE;
                    btnTS.Checked = tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE ? true : false;
                    stCatch = CadType.CastStFromObj (btnTS.Tag);
                    // The button Tag holds two message ids separated by '|': the part before the
                    // bar is used in T-shape mode, the part after in the other mode. For example,
                    // a Tag of "12|34" gives 12 for NEST_TSHAPE and 34 otherwise.
                    int n = stCatch.IndexOf('|');
                    stCatch = tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE ? stCatch.Substring(0, n) : stCatch.Substring(n + 1);
                    btnTS.Tooltip = CommonSet.LeggiMessaggio(CadType.CastToInt (stCatch, 0), true);
                    // Properties 11 and 16 are created only when bSelectMode is false, so the
                    // guard limits the lookup to keys that exist; they are enabled only in RSHAPE
                    // mode.
                    if (bSelectMode == false)
                    {
                        ((CadEditBox)propParam.Properties[11]).Enabled = tipNesting == ClassSquare.TYPE_NEST.NEST_RSHAPE;
                        ((CadEditBox)propParam.Properties[16]).Enabled = tipNesting == ClassSquare.TYPE_NEST.NEST_RSHAPE;
                    }
                    // Changing the nesting type marks the settings as changed and any shown
                    // solution as stale, so the next validation recomputes.
                    bModifyA = true;
                    bInvalidSolution = true;
                    break;
                // Both buttons set the same flags: settings are changed and the current solution
                // is stale.
                case "btnDsp":          // Nuova applicazione disposizione
                case "btnOld":          // apertura di una disposizione esistente
                    bValid = false;                     // per evitare il test di validazione
                    bModifyA = true;
                    bChangeSettings = true;
                    bInvalidSolution = true;
                    break;
                case "btnTchOk":        // Validazione di una nuova soluzione
                    // Recomputes when the solution is stale or none is selected (negative index).
                    // When it is stale, btnOkA_Click must succeed before Execute_Nesting runs.
                    // When only the index is negative, short-circuiting skips btnOkA_Click. If
                    // either call fails, InitializeB is not reached.
                    if (bInvalidSolution == true || nIdSolution < 0)
                    {
                        if ((bInvalidSolution == true && btnOkA_Click () == false) || Execute_Nesting() == false)
                            break;
                        InitializeB(true);
                    }
                    else
                    {
                        // The current solution is still valid, so it is used without running
                        // nesting again; InitializeB gets true only after a fresh run.
                        InitializeB(false);
                    }
                    break;
                case "btnCalc":         // Calcolo di una nuova soluzione
                    // Computes only while the last stored solution is displayed and nIdMaxSolution
                    // is below 10. The result goes into slot nIdMaxSolution + 1, so the highest
                    // slot written is 10. For example, at nIdMaxSolution 9 slot 10 is filled and
                    // the maximum becomes 10, after which further clicks do nothing.
                    if (nIdSolution != nIdMaxSolution || nIdMaxSolution >= 10) 
                        break;
                    // SetAllStatusFree(1) here is paired with SetAllStatusFree(0) after the run,
                    // and bRunCompute is true over the same span.
                    this.SetAllStatusFree(1);
                    bRunCompute = true;
                    CommonSet.ProgresShow(this.Handle, false, CommonSet.m_stCommandCaption, "", true, true, true,CommonSet.TASK_CONTEXT.TASK_NONE, false);
                    CommonSet.ProgresStatusBar(false, CommonSet.m_stCommandCaption, 5);
                    // The progress handler is attached only for this run and removed after the
                    // dialog closes, so repeated runs do not stack handlers. Removing it with a
                    // new delegate instance works because delegate equality compares target and
                    // method.
                    CommonSet.m_ToolNesting.Progres += new CadMulti.ProgresDelegate(this.Form_NestProgres);
                    CommonSet.StartTime();
                    // gestione del timer
    
                    arrSolution[nIdMaxSolution + 1] = CommonSet.GetTempFile("CN", "", ""); ;
                    // Deletes anything already at the reserved temp path, so the File.Exists test
                    // below reflects only what Retry writes.
                    CadUtily.EliminaFile(arrSolution[nIdMaxSolution + 1]);
                    CadMulti.TYPE_ERROR_NEST n1 = CadMulti.TYPE_ERROR_NEST.ERR_NONE;
                    // Any exception from Retry is turned into ERR_XMLIN_IOERROR, so the cleanup
                    // below still runs and the error is reported through MessageIdFromError.
                    try
                    {
                        n1 = CommonSet.m_ToolNesting.Shape.Retry(arrSolution[nIdMaxSolution + 1], false);
                    }
                    catch (Exception)
                    {
                        n1 = CadMulti.TYPE_ERROR_NEST.ERR_XMLIN_IOERROR;
                    }
                    CommonSet.ProgresClose();
                    CommonSet.m_ToolNesting.Progres -= new CadMulti.ProgresDelegate(this.Form_NestProgres);
                    // Resets the form's progress bar to a 0–100 range at zero after the run.
                    this.progresStatus.Maximum = 100;
                    this.progresStatus.Step = 1;
                    this.progresStatus.Value = 0;
                    CommonSet.StopTime();
                    this.progresStatus.Value = 0;
            
                    bRunCompute = false;
                    this.SetAllStatusFree(0);
                    // Success needs both a clean error code and an output file; ERR_NONE with no
                    // file still goes to MessageIdFromError.
                    if (n1 == CadMulti.TYPE_ERROR_NEST.ERR_NONE && File.Exists (arrSolution[nIdMaxSolution + 1]))
                    {
                        // An accepted solution file is made read-only and hidden before its slot
                        // is counted in nIdMaxSolution.
                        File.SetAttributes(arrSolution[nIdMaxSolution + 1], FileAttributes.ReadOnly | FileAttributes.Hidden);
                        nIdMaxSolution++;
                        nIdSolution = nIdMaxSolution;			// visualizza l'ultima soluzione
                        ActiveSolution();					    // aziona il modo visualizzazione soluzioni
                    }
                    else
                    {
                        MessageIdFromError (n1, true);
                    }
                    break;
                case "btnPrec":     // Mostra la soluzione precedente
                case "btnNext":     // Mostra la soluzione successiva
                case "btnFirst":    // Mostra la prima soluzione
                case "btnLast":     // Mostra l'ultima soluzione
                    // Each button moves only when a move is possible. For example, btnPrec at
                    // index 0 or btnNext at nIdMaxSolution changes nothing, and the comparison
                    // with nScelta then skips ActiveSolution.
                    if (string.Compare(objItem.Name, "btnPrec") == 0 && nIdSolution > 0)
                    {
                        nIdSolution--;
                    }
                    else if (string.Compare(objItem.Name, "btnNext") == 0 && nIdSolution < nIdMaxSolution )
                    {
                        nIdSolution++;
                    }
                    else if (string.Compare(objItem.Name, "btnFirst") == 0 &&  nIdSolution > 0)
                    {
                        nIdSolution = 0;
                    }
                    else if (string.Compare(objItem.Name, "btnLast") == 0 &&  nIdSolution < nIdMaxSolution)
                    {
                        nIdSolution = nIdMaxSolution;
                    }
                    if (nScelta != nIdSolution )
                    {
                        ActiveSolution();
                    }
                    break;
            }
            // Runs after every handled click, including ones that changed nothing, and before
            // isInEvent is cleared.
            UpdateToolBar();
            this.isInEvent = false;
            return;
        }
        #endregion
        #region Initialize
        /// <summary>
        /// Property numbers passed to CreateProperty are the same keys later used to index
        /// propParam.Properties. Defaults and enabling must therefore use only keys created for the
        /// current bSelectMode.
        /// </summary>
        private void PartA_Load()
        {
            string[] arrMess = null;
            Category x;
            Property y;
            int i = 0;

            t1.Text = "";
            t2.Text = "";

            numMaster = 0;
            this.propParam.Clear();
            // Properties are created between BeginUpdate and EndUpdate; their values are assigned
            // only after EndUpdate.
            propParam.BeginUpdate();
            this.propParam.ShowToolBar = false;
            this.propParam.ShowHelp = false;
            this.propParam.DecimalNumber = CommonSet.mDecMM;
            // A '.' in CommonSet.mCharSep selects Period, and any other character selects Comma.
            this.propParam.DecimalSeparator = CommonSet.mCharSep == '.' ? DecimalSeparator.Period : DecimalSeparator.Comma;
            
            // Categoria  del pezzo
            x = this.propParam.CreateCategory(CommonSet.LeggiMessaggio(338, false));
            x.Expanded = true;
            y = propParam.CreateProperty(x, 3, CommonSet.LeggiMessaggio(486, false), Mask.Numeric);                       // indirizzo pezzo
            y.ReadOnly = true;
            y = propParam.CreateProperty(x, 2, CommonSet.LeggiMessaggio(338, false), Mask.Text, MaskEditor.EditBox);      // Pezzo
            y.ReadOnly = true;
            y = propParam.CreateProperty(x, 1, CommonSet.LeggiMessaggio(355, false), Mask.Bool, MaskEditor.IntegerPicker); // Copia
            y = propParam.CreateProperty(x, 4, CommonSet.LeggiMessaggio(203, false), Mask.Bool, MaskEditor.IntegerPicker);  // Lato
             
            // With bSelectMode false this branch adds keys 10–16; with it true it adds 30–33,
            // 20–22 and a hidden key 10. Key 10 exists in both modes, so its default can be
            // written either way.
            if (bSelectMode == false )
            {
                x = propParam.CreateCategory(CommonSet.LeggiMessaggio(361, false));
                x.Expanded = true;
                y = propParam.CreateProperty(x, 10, CommonSet.LeggiMessaggio(1906, false), Mask.Bool, MaskEditor.IntegerPicker); // Applica a |Pezzo|Gruppo|Tutto|
                y = propParam.CreateProperty(x, 11, CommonSet.LeggiMessaggio(1985, false), Mask.Bool, MaskEditor.IntegerPicker); // Tipo di nesting
                y = propParam.CreateProperty(x, 16, CommonSet.LeggiMessaggio(1125, false), Mask.Integer, MaskEditor.EditBox); // Limiti del pezzo 
                y.ReadOnly = true;
                // The coordinate fields get the min/max marker from mChrMinMax[0] appended to
                // their caption and have range validation turned off.
                y = propParam.CreateProperty(x, 12, CommonSet.LeggiMessaggio(1915, false) + CommonSet.mChrMinMax[0], Mask.Numeric, MaskEditor.EditBox); // XMAX
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y = propParam.CreateProperty(x, 13, CommonSet.LeggiMessaggio(1912, false) + CommonSet.mChrMinMax[0], Mask.Numeric);                    // YMAX
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y = propParam.CreateProperty(x, 14, CommonSet.LeggiMessaggio(1916, false) + CommonSet.mChrMinMax[0], Mask.Numeric);                     // XMIN
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y = propParam.CreateProperty(x, 15, CommonSet.LeggiMessaggio(1912, false) + CommonSet.mChrMinMax[0], Mask.Numeric);                    // YMIN
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y.EmptyLine = true;
            }
            else
            {
                // Categoria tecnologia
                y = this.propParam.CreateProperty(31, CommonSet.LeggiMessaggio(1626, false) + "/TEC", Mask.Text, MaskEditor.EditBox);
                y.ReadOnly = true;
                y.CustomButtonImage = Properties.Resources.qidFileOpen; 
                y = this.propParam.CreateProperty(32, CommonSet.LeggiMessaggio(1447, false), Mask.Bool, MaskEditor.IntegerPicker);
                y.ReadOnly = true;
                y = this.propParam.CreateProperty(33, CommonSet.LeggiMessaggio(1848, false), Mask.Text);
                y.MaxLenght = 20;
                y.EmptyLine = true;
                // Categoria misura misura
                x = this.propParam.CreateCategory(CommonSet.LeggiMessaggio(1462, false));
                x.Expanded = true;
                y = propParam.CreateProperty(x, 30, CommonSet.LeggiMessaggio(1466, false), Mask.Integer);                       // Scegli foglio
                y.MinValue = 0;
                y.MaxValue = 100;
                y.ValidateRange = true;
                y = this.propParam.CreateProperty(x, 10, CommonSet.LeggiMessaggio(1906, false), Mask.Bool, MaskEditor.IntegerPicker); // Applica a |Pezzo|Gruppo|Tutto|
                // Key 10 is created but hidden in select mode, so the later write to
                // Properties[10] still finds it.
                y.Visible = false;
                y = propParam.CreateProperty(x, 20, CommonSet.LeggiMessaggio(321, false), Mask.Numeric);    // Dimensione lunghezza del foglio
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y = propParam.CreateProperty(x, 21, CommonSet.LeggiMessaggio(322, false), Mask.Numeric);    // Dimensione altezza del foglio
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y = propParam.CreateProperty(x, 22, CommonSet.LeggiMessaggio(323, false), Mask.Numeric);   // Dimensione spessore del foglio
                y.MaxLenght = 20;
                y.ValidateRange = false;
                y.EmptyLine = true;
            }

            // Categoria spazio di lavoro
            y = propParam.CreateProperty(5, CommonSet.LeggiMessaggio(1907, false), Mask.Numeric);   // Possibile traslazione del pezzo
            y.MaxLenght = 20;
            y.MinValue = 0;
            y.MaxValue = 100;
            y.ValidateRange = true;
            y = propParam.CreateProperty(6, CommonSet.LeggiMessaggio(1908, false), Mask.Numeric);   //  Minima distanza tra i pezzi
            y.MaxLenght = 20;
            y.MinValue = 0;
            y.MaxValue = 100;
            y.ValidateRange = true;
            // Keys 7 and 8 are list pickers with two and four entries; both default to 0 further
            // down.
            y = propParam.CreateProperty(7, CommonSet.LeggiMessaggio(1479, false), Mask.Text, MaskEditor.EmptyBox);    // Maggior dimensione da verificare
            arrMess = new string[] { CommonSet.LeggiMessaggio(971, false), CommonSet.LeggiMessaggio(972, false) };
            y.ListItems = arrMess;
            y.MaxShowItems = 2;
            y = propParam.CreateProperty(8, CommonSet.LeggiMessaggio(1480, false), Mask.Text, MaskEditor.EmptyBox);    // Algoritmo per posizionare
            arrMess = new string[] { CommonSet.LeggiMessaggio(1481, false), CommonSet.LeggiMessaggio(1482, false), CommonSet.LeggiMessaggio(1483, false), CommonSet.LeggiMessaggio(1484, false) };
            y.ListItems = arrMess;
            y.MaxShowItems = 4;
            y.EmptyLine = true;

            // Categoria Restituzioni
            y = this.propParam.CreateProperty(41, CommonSet.LeggiMessaggio(1909, false), Mask.Bool, MaskEditor.IntegerPicker); // Crea cam interattive
            y = this.propParam.CreateProperty(42, CommonSet.LeggiMessaggio(1911, false), Mask.Bool, MaskEditor.IntegerPicker); // Solo lato misura
            y = this.propParam.CreateProperty(40, CommonSet.LeggiMessaggio(1834, false), Mask.Bool, MaskEditor.IntegerPicker); // Crea solo modifiche
            // Key 43 exists only outside select mode, matching its default, which is set inside
            // the same guard.
            if (bSelectMode == false)
            {
                y = this.propParam.CreateProperty(43, CommonSet.LeggiMessaggio(1877, false), Mask.Bool, MaskEditor.IntegerPicker); // Applica trasformazioni locali
            }
            // The time limit is validated to 0–600 and defaults to 20 below.
            y = this.propParam.CreateProperty(45, CommonSet.LeggiMessaggio(1913, false) + CommonSet.mChrMinMax[0], Mask.Integer);       // Tempo max
            y.MinValue = 0;
            y.MaxValue = 600;
            y.ValidateRange = true;
            this.propParam.EndUpdate();
            ((CadEditBox)(propParam.Properties[1])).Value = true;       // Numero di copie
            ((CadEditBox)(propParam.Properties[4])).Value = false;      // Solo lato di lavoro
            ((CadEditBox)(propParam.Properties[3])).Value = (double)0;    // Tecnologia
            if (bSelectMode == false)
            {
                ((CadEditBox)(propParam.Properties[10])).Value = true;      // Applica a |Gruppo|Pezzo
                ((CadEditBox)(propParam.Properties[12])).Value = 0.0;
                ((CadEditBox)(propParam.Properties[13])).Value = 0.0;
                ((CadEditBox)(propParam.Properties[14])).Value = _minBound * (double)2;           // XMIN
                ((CadEditBox)(propParam.Properties[15])).Value = _minBound * (double)2;           // YMIN
                ((CadEditBox)(propParam.Properties[11])).Value = false;     // Tipo di nesting (TAGLIO-BAGNASCIUGA-NESSUNO)
                ((CadEditBox)(propParam.Properties[16])).Value = 0;         // Limiti del pezzo misure
                // Outside RSHAPE mode, the nesting-type and piece-limit fields are hidden,
                // although their defaults are still set.
                if(tipNesting != ClassSquare.TYPE_NEST.NEST_RSHAPE )         // solo per pezzi il limite del pezzo non ha senso
                {
                    propParam.Properties[11].Visible = false;             // Tipo ti nesting
                    propParam.Properties[16].Visible = false;             // Limiti del pezzo
                }
                ((CadEditBox)(propParam.Properties[43])).Value = false;      // Trasformazioni locali 
            }
            else
            {
                ((CadEditBox)(propParam.Properties[31])).Value = CommonSet.mToolNest_TcnPath.ToUpperInvariant ();      // Percorso particolare
                ((CadEditBox)(propParam.Properties[32])).Value = true;           // Nome utente/file
                ((CadEditBox)(propParam.Properties[33])).Value = CommonSet.mToolNest_TcnName.ToUpperInvariant();      // Nome particolare
                ((CadEditBox)(propParam.Properties[10])).Value = false;          // Applica a |Pezzo
                ((CadEditBox)(propParam.Properties[20])).Value = dimSide.x;
                ((CadEditBox)(propParam.Properties[21])).Value = dimSide.y;
                ((CadEditBox)(propParam.Properties[22])).Value = dimSide.z;
                ((CadEditBox)(propParam.Properties[30])).Value = 1;             // estrai soli modelli
            }
            ((CadEditBox)(propParam.Properties[5])).Value = (double)0;    // possibile traslazione
            ((CadEditBox)(propParam.Properties[6])).Value = (double)0;    // minima distanza tra i pezzi
            ((CadEditBox)(propParam.Properties[7])).Value = 0;
            ((CadEditBox)(propParam.Properties[8])).Value = 0;
            ((CadEditBox)(propParam.Properties[40])).Value = true;    // Genera solo modifiche
            ((CadEditBox)(propParam.Properties[41])).Value = true;    // Genera soli cam interattivi
            ((CadEditBox)(propParam.Properties[42])).Value = false;   // Genera solo cam lato modificato
            ((CadEditBox)(propParam.Properties[45])).Value = 20;       // Tempo di calcolo
            
            // Runs after all defaults so that stored values override them; the bound flags are
            // read only afterwards.
            LoadPreviousState();

            bBoudSide = BoundSide;
            bBoundWork = BoundWork;
            rctBound = BoundRect;
            bRotate = this.Rotable;
            // bEnab is true only when neither the side bound nor the work bound is set; only then
            // are the four coordinate fields editable.
            bool bEnab = bBoudSide == false && bBoundWork == false;
            nItemSheet.Initialize(1);
            if (bSelectMode == false)
            {
                ((CadEditBox)(propParam.Properties[12])).Enabled = bEnab;    //  XMAX
                ((CadEditBox)(propParam.Properties[13])).Enabled = bEnab;    //  YMAX
                ((CadEditBox)(propParam.Properties[14])).Enabled = bEnab;    //  XMIN
                ((CadEditBox)(propParam.Properties[15])).Enabled = bEnab;    //  YMIN
                ((CadEditBox)(propParam.Properties[11])).Enabled = !bBoudSide;   // Tipo di nesting
                ((CadEditBox)(propParam.Properties[16])).Enabled = bBoundWork;   // Limiti misura
            }
            // Fills the piece label only for a valid work. The label is "(*" + FormatoAscii + ") "
            // + the message text; for example, format "ABC" and text "Foo" give "(*ABC) Foo".
            // TecnoFi, filled through the ref arguments, then goes into key 3.
            if (CommonSet.IsValidWork(nCop, false))
            {
                string strWorkPrg = CommonSet.LeggiMessaggio(CommonSet.WorkIdMess(CommonSet.mCadWork.NomeLavorazione, 0), CommonSet.mCadWork.NomeLavorazione, false);
                ((CadEditBox)(propParam.Properties[2])).Value = "(*" + CommonSet.mCadWork.FormatoAscii + ") " + strWorkPrg;         // Pezzo
                CommonSet.mCadPiece.GetTecnoCode(nCop, strPars, 1, nSide, ref TecnoMode, ref TecnoMac, ref TecnoGroup, ref TecnoSubGr, ref TecnoTool, ref TecnoFi);
                ((CadEditBox)(propParam.Properties[3])).Value = TecnoFi;
            }
            // T-shape mode shows only the RANY column; the other mode hides RANY and shows RN, RP
            // and PR.
            if (tipNesting == ClassSquare.TYPE_NEST.NEST_TSHAPE)
            {
                dataRect.Columns["RANY"].Visible = true;
                dataRect.Columns["RN"].Visible = false;
                dataRect.Columns["RP"].Visible = false;
                dataRect.Columns["PR"].Visible = false;
                dataRect.Columns["RN"].Visible = false;
            }
            else
            {
                dataRect.Columns["RANY"].Visible = false;
                dataRect.Columns["RN"].Visible = true;
                dataRect.Columns["RP"].Visible = true;
                dataRect.Columns["PR"].Visible = true;
                dataRect.Columns["RN"].Visible = true;
            }
            // RANY choices come from message 1961 split on '|' with empty pieces dropped. If fewer
            // than three remain, resource "451" is split instead, and exactly the first three
            // entries are added.
            arrMess = CommonSet.LeggiMessaggio(1961, false).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            if (arrMess.Length < 3)
            {
                arrMess = CommonSet.ResourceMessaggio("451").Split(new char[] { '|' });
            }
            i = 0;
            while (i < 3)
            {
                RANY.Items.Add(arrMess[i++]);
            }
            // Sets the value limits for the RN and RP columns (0–999) and for PR (0–100).
            RN.MinValue = 0;
            RN.MaxValue = 999;
            RP.MinValue = 0;
            RP.MaxValue = 999;
            PR.MinValue = 0;
            PR.MaxValue = 100;
            tabPage.SelectedTabIndex = 0;
            // bFirstDraw is set before validation and drawing so the first ValidateDraw sees it;
            // the flag returned in bX is not used.
            bFirstDraw = true;
            bool bX = false;
            this.ValidateSetting(true, ref bX);
            this.ValidateDraw(false, -1);
        }
        #endregion
    }
}
