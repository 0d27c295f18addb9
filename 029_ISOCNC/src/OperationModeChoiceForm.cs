/*
 * Modal dialog for choosing the operating mode, preset from the constructor argument.
 * InitializeComponent must run before Mode is assigned, because the setter checks radio buttons
 * that it creates. Checking a button raises CheckedChanged, and every handler recomputes mode
 * through SetMode, so the field follows the buttons rather than the value last assigned.
 */
using System;
using System.Windows.Forms;

namespace ISOCNC
{
    internal partial class OperationModeChoiceForm : Form
    {
        private ISOCNCForm.ISOCNCMode mode;

        public ISOCNCForm.ISOCNCMode Mode 
        {
            get { return mode; }
            set
            {
                mode = value;
                switch (mode)
                {
                    case ISOCNCForm.ISOCNCMode.Debug:
                        rbDebugMode.Checked = true;
                        break;
                    case ISOCNCForm.ISOCNCMode.FWManaged:
                        rbFWManagedMode.Checked = true;
                        break;
                    case ISOCNCForm.ISOCNCMode.Simulation:
                        rbSimulationMode.Checked = true;
                        break;
                }
            }
        }



        internal OperationModeChoiceForm(ISOCNCForm.ISOCNCMode mode)
        {
            InitializeComponent();
            Mode = mode;
        }




        /// <summary>
        /// Setting DialogResult lets the caller of ShowDialog see OK and then read Mode.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }




        private void SetMode()
        {
            // A checked Debug button gives Debug; any other state, Simulation included, gives
            // FWManaged.
            if (rbDebugMode.Checked)
            {
                mode = ISOCNCForm.ISOCNCMode.Debug;
            }
            else
            {
                mode = ISOCNCForm.ISOCNCMode.FWManaged;
            }
        }



        private void rbDebugMode_CheckedChanged(object sender, EventArgs e)
        {
            SetMode();
        }


        private void rbRealInterpolationMode_CheckedChanged(object sender, EventArgs e)
        {
            SetMode();
        }




        private void rbSimulationMode_CheckedChanged(object sender, EventArgs e)
        {
            SetMode();
        }      
    }
}
