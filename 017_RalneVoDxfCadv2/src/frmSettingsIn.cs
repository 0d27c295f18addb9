/*
 * Event handlers of a settings form that fill its data grids from the work lists held in
 * mCommonSet.mCommonDxf, and that copy a selected row through the insert handler. One shared
 * handler tells the clicked button by its Name. It sends either a top-level list, or the parameter
 * or property list of the row selected in a parent grid, to CompileDataGrid. The copy handler
 * stores the selected row's Tag in the _copyWork field and sets bMacrLiv_Blc, then calls
 * butInsert_Click, so those fields are in place before that call and _copyWork is cleared after
 * it. Dispose releases the designer's component container before the base form.
 */
namespace RalneVo.DxfCad.v2
{
    #region - Using Directives -

    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Windows.Forms;
    using RalneVo.CadGeos.v2;
    using RalneVo.CadLibrary.v2;
    using RalneVo.ToDxfLibrary;

    #endregion

    #region - frmSettingsIn -

    public partial class frmSettingsIn : Office2007Form
    {
        #region - Private methods -

        /// <summary>
        /// Shared Click handler for eighteen buttons over six lists (laveggio levels, lavorazioni
        /// levels and blocks, b.a.s. levels and blocks, logiche blocks), each with a main, a Par
        /// and a Prp button. The button's Name picks both the grid to fill and the source list, and
        /// every call passes 1 as the third argument to CompileDataGrid.
        /// </summary>
        private void butDown_Click(object sender, EventArgs e)
        {
            // Row index in the parent grid; it stays -1 for the six main-list buttons, which never
            // read it.
            int i = -1;

            // A Name not among the cases below matches no section, so the handler returns without
            // filling any grid.
            switch ( ( (Button) sender ).Name )
            {
                     case "butLavLiv_Down": /* Down livelli laveggio */
                case "butLavLiv_DownPar": /* Down parametri livelli laveggio */
                case "butLavLiv_DownPrp": /* Down proprietà livelli laveggio */
                case "butMcrLiv_Down": /* Down livelli lavorazioni */
                case "butMcrLiv_DownPar": /* Down parametri livelli lavorazioni */
                case "butMcrLiv_DownPrp": /* Down proprietà livelli lavorazioni */
                case "butMcrBlc_Down": /* Down lavorazioni di blocco */
                case "butMcrBlc_DownPar": /* Down parametri lavorazioni blocco*/
                case "butMcrBlc_DownPrp": /* Down proprietà lavorazioni blocco */
                case "butSubLiv_Down": /* Down livelli b.a.s. */
                case "butSubLiv_DownPar": /* Down parametri livelli b.a.s.*/
                case "butSubLiv_DownPrp": /* Down proprietà livelli b.a.s.*/
                case "butSubBlc_Down": /* Down b.a.s. di blocco */
                case "butSubBlc_DownPar": /* Down parametri b.a.s. di blocco */
                case "butSubBlc_DownPrp": /* Down proprietà b.a.s. di blocco */
                case "butLogBlc_Down": /* Down logiche di blocco */
                case "butLogBlc_DownPar": /* Down parametri logiche di blocco */
                // All eighteen labels share one section; the if chain below tells them apart by
                // comparing the Name again and leaves the switch with break after the first match.
                case "butLogBlc_DownPrp": /* Down proprietà logiche di blocco */

                     /* -- Compila livelli laveggio -- */
                     if ( ( (Button) sender ).Name == "butLavLiv_Down" )
                     {
                          // Main list: the whole WorkLavLiv collection fills LAVLIV, with no row
                          // lookup.
                          CompileDataGrid(LAVLIV, mCommonSet.mCommonDxf.WorkLavLiv , 1);
                          break;
                     }


                     /* -- Compila parametri livelli laveggio -- */
                     if ( ( (Button) sender ).Name == "butLavLiv_DownPar" )
                     {
                          // Par and Prp buttons need a current row in the parent grid, and its
                          // index goes straight into the list, so the grid's row order must match
                          // the list order. E.g. with the third row of LAVLIV current, i is 2 and
                          // WorkLavLiv[2].WorkParList fills LAVLIVPAR.
                          i = LAVLIV.CurrentRow.Index;
                          CompileDataGrid(LAVLIVPAR, mCommonSet.mCommonDxf.WorkLavLiv[i].WorkParList, 1);
                          break;
                     }

                     /* -- Compila proprietà livelli laveggio -- */
                     if ( ( (Button) sender ).Name == "butLavLiv_DownPrp" )
                     {
                          // Same row lookup as for the parameters, but the selected entry's
                          // WorkPrpList fills LAVLIVPRP.
                          i = LAVLIV.CurrentRow.Index;
                          CompileDataGrid(LAVLIVPRP, mCommonSet.mCommonDxf.WorkLavLiv[i].WorkPrpList, 1);
                          break;
                     }

                     /* -- Compila livelli lavorazioni -- */
                     if ( ( (Button) sender ).Name == "butMcrLiv_Down" )
                     {
                         CompileDataGrid(MCRLIV, mCommonSet.mCommonDxf.WorkMcrLiv, 1);
                         break;
                     }

                     /* -- Compila parametri livelli lavorazioni -- */
                     if ( ( (Button) sender ).Name == "butMcrLiv_DownPar" )
                     {
                         // The current row of MCRLIV picks the WorkMcrLiv entry whose parameters
                         // are shown; the same row-to-list order rule holds.
                         i = MCRLIV.CurrentRow.Index;
                         CompileDataGrid(MCRLIVPAR, mCommonSet.mCommonDxf.WorkMcrLiv[i].WorkParList, 1);
                         break;
                     }

                     /* -- Compila proprietà livelli lavorazioni -- */
                     if ( ( (Button) sender ).Name == "butMcrLiv_DownPrp" )
                     {
                         i = MCRLIV.CurrentRow.Index;
                         CompileDataGrid(MCRLIVPRP, mCommonSet.mCommonDxf.WorkMcrLiv[i].WorkPrpList, 1);
                         break;
                     }

                     /* -- Compila lavorazioni di blocco -- */
                     if ( ( (Button) sender ).Name == "butMcrBlc_Down" )
                     {
                         CompileDataGrid(MCRBLC, mCommonSet.mCommonDxf.WorkMcrBlc, 1);
                         break;
                     }

                     /* -- Compila parametri lavorazioni blocco -- */
                     if ( ( (Button) sender ).Name == "butMcrBlc_DownPar" )
                     {
                         // The current row of MCRBLC indexes WorkMcrBlc, so the two must stay in
                         // the same order.
                         i = MCRBLC.CurrentRow.Index;
                         CompileDataGrid(MCRBLCPAR, mCommonSet.mCommonDxf.WorkMcrBlc[i].WorkParList, 1);
                         break;
                     }

                     /* -- Compila proprietà lavorazioni blocco -- */
                     if ( ( (Button) sender ).Name == "butMcrBlc_DownPrp" )
                     {
                         i = MCRBLC.CurrentRow.Index;
                         CompileDataGrid(MCRBLCPRP, mCommonSet.mCommonDxf.WorkMcrBlc[i].WorkPrpList, 1);
                         break;
                     }

                     /* -- Compila livelli b.a.s. -- */
                     if ( ( (Button) sender ).Name == "butSubLiv_Down" )
                     {
                         CompileDataGrid(SUBLIV, mCommonSet.mCommonDxf.WorkSubLiv, 1);
                         break;
                     }

                     /* -- Compila parametri livelli b.a.s. -- */
                     if ( ( (Button) sender ).Name == "butSubLiv_DownPar" )
                     {
                         // The current row of SUBLIV indexes WorkSubLiv to choose the parameter
                         // list.
                         i = SUBLIV.CurrentRow.Index;
                         CompileDataGrid(SUBLIVPAR, mCommonSet.mCommonDxf.WorkSubLiv[i].WorkParList, 1);
                         break;
                     }

                     /* -- Compila proprietà livelli b.a.s. -- */
                     if ( ( (Button) sender ).Name == "butSubLiv_DownPrp" )
                     {
                         i = SUBLIV.CurrentRow.Index;
                         CompileDataGrid(SUBLIVPRP, mCommonSet.mCommonDxf.WorkSubLiv[i].WorkPrpList, 1);
                         break;
                     }

                     /* -- Compila b.a.s. di blocco -- */
                     if ( ( (Button) sender ).Name == "butSubBlc_Down" )
                     {
                         CompileDataGrid(SUBBLC, mCommonSet.mCommonDxf.WorkSubBlc, 1);
                         break;
                     }

                     /* -- Compila parametri b.a.s. di blocco -- */
                     if ( ( (Button) sender ).Name == "butSubBlc_DownPar" )
                     {
                         // The current row of SUBBLC indexes WorkSubBlc to choose the parameter
                         // list.
                         i = SUBBLC.CurrentRow.Index;
                         CompileDataGrid(SUBBLCPAR, mCommonSet.mCommonDxf.WorkSubBlc[i].WorkParList, 1);
                         break;
                     }

                     /* -- Compila proprietà b.a.s. di blocco -- */
                     if ( ( (Button) sender ).Name == "butSubBlc_DownPrp" )
                     {
                         i = SUBBLC.CurrentRow.Index;
                         CompileDataGrid(SUBBLCPRP, mCommonSet.mCommonDxf.WorkSubBlc[i].WorkPrpList, 1);
                         break;
                     }

                     /* -- Compila logiche di blocco -- */
                     if ( ( (Button) sender ).Name == "butLogBlc_Down" )
                     {
                         CompileDataGrid(LOGBLC, mCommonSet.mCommonDxf.WorkLogBlc, 1);
                         break;
                     }

                     /* -- Compila parametri logiche di blocco -- */
                     if ( ( (Button) sender ).Name == "butLogBlc_DownPar" )
                     {
                         // The current row of LOGBLC indexes WorkLogBlc to choose the parameter
                         // list.
                         i = LOGBLC.CurrentRow.Index;
                         CompileDataGrid(LOGBLCPAR, mCommonSet.mCommonDxf.WorkLogBlc[i].WorkParList, 1);
                         break;
                     }

                     /* -- Compila proprietà logiche di blocco -- */
                     if ( ( (Button) sender ).Name == "butLogBlc_DownPrp" )
                     {
                         i = LOGBLC.CurrentRow.Index;
                         CompileDataGrid(LOGBLCPRP, mCommonSet.mCommonDxf.WorkLogBlc[i].WorkPrpList, 1);
                         break;
                     }

                     // Reached only if no if above matches; C# requires the section to end with a
                     // jump, since a switch section may not fall through.
                     break;
            }
        }

        /// <summary>
        /// Copies the selected row of LAVLIV, MCRLIV or MCRBLC by handing it to the insert handler:
        /// the row's Tag, cast to WorkPrefix, becomes _copyWork while butInsert_Click runs.
        /// </summary>
        private void butCopyFrom_Click(object sender, EventArgs e)
        {
            try
            {
                // Reset first so a laveggio copy does not carry the flag over from an earlier
                // lavorazioni copy; only the MCRLIV and MCRBLC buttons set it true.
                bMacrLiv_Blc = false;

                switch ( (sender as Button).Name )
                {
                         // Tag must hold a WorkPrefix; any other type throws InvalidCastException,
                         // which the catch below absorbs.
                         case "butLavLiv_CpyFrm": _copyWork = (WorkPrefix) LAVLIV.CurrentRow.Tag; break;
                         case "butMcrLiv_CpyFrm": _copyWork = (WorkPrefix) MCRLIV.CurrentRow.Tag; bMacrLiv_Blc = true; break;
                         case "butMcrBlc_CpyFrm": _copyWork = (WorkPrefix) MCRBLC.CurrentRow.Tag; bMacrLiv_Blc = true; break;
                    // Other button names leave _copyWork unchanged and still go on to the insert.
                    default:
                         break;
                }
     

                // The same sender and e are passed on, so butInsert_Click sees the copy button as
                // its sender.
                butInsert_Click(sender, e);
            }
            catch
            {
                // Any exception from the lookup or the insert is swallowed, and the copy source is
                // cleared so the row is not reused later.
                _copyWork = null;
            }

            // Also cleared after a successful insert, so _copyWork holds the copied row only
            // during the insert started here.
            _copyWork = null;
        }


        #endregion

        #region - Protected methods -

        /// <summary>
        /// Designer pattern: on an explicit Dispose (disposing true) the components container, if
        /// one was created, is disposed together with its members, and the base form then releases
        /// its own resources; with disposing false only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ( disposing && components != null ) components.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }

    #endregion
}
