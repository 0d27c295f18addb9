/*
 * Shows the modules reported by the given IpcManager in a grid, with Module and State placed as
 * the first two columns and every cell locked against editing.
 */
using System;
using System.Windows.Forms;

using RalneVo.GplIpc.v2;
using Infragistics.Win.UltraWinGrid;

namespace Optimizer
{
    public partial class ModuleInfoForm : Form
    {
        public ModuleInfoForm(IpcManager ipcManager)
        {
            InitializeComponent();

            gridModules.DataSource = ipcManager.ModulesInfo;
                        
            // These column lookups depend on the band built from the DataSource set just above, so
            // binding must come first.
            gridModules.DisplayLayout.Bands[0].Columns["Module"].Header.VisiblePosition = 0;
            gridModules.DisplayLayout.Bands[0].Columns["State"].Header.VisiblePosition = 1;

            // This covers every bound column, including any not named above, so cells and rows can
            // be selected but never changed.
            foreach (UltraGridColumn col in gridModules.DisplayLayout.Bands[0].Columns)
            {
                col.CellActivation = Activation.NoEdit;
            }
            gridModules.DisplayLayout.Override.SelectTypeCell = SelectType.Single;
            gridModules.DisplayLayout.Override.SelectTypeCol = SelectType.None;
            gridModules.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
        }
    }
}
