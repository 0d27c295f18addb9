/*
 * Shows the saved saw, pocket and milling parameters for editing, then hands the edited set to the
 * conversion and saves it when the button is clicked. The Load handler reads the parameters
 * through Main and copies each value into a text box, radio button or check box. The click handler
 * reads them back into the same object. That object is shared between the two handlers, so the
 * click relies on Load having filled it, and the caller must assign PyThaReference before the
 * click.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Bratelix.Services.v2
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class PythaSettings : System.Windows.Forms.Form
    {

        public Pytha PyThaReference;
        PyhaParameters PythaPars;

        [global::System.Diagnostics.DebuggerNonUserCode()]
        public PythaSettings()
        {
            Load += PythaSettings_Load;
            InitializeComponent();
        }

        private void PythaSettings_Load(object sender, EventArgs e)
        {

            Main.LoadLanguage(this);
            PythaPars = Main.LoadPythaParameters();
            tToolBlades.Text = PythaPars.SawTool.ToString();
            tPocketTools.Text = PythaPars.PocketTool.ToString();
            tApproachMeasure.Text = PythaPars.ApproachPars.ApproachMeasure.ToString();
            tExitMeasure.Text = PythaPars.ExitPars.ExitMeasure.ToString();
            // Only a type of 0 to 3 selects a button; any other value leaves the approach group
            // with none checked.
            if (PythaPars.ApproachPars.ApproachType == 0)
                Approach0.Checked = true;
            if (PythaPars.ApproachPars.ApproachType == 1)
                Approach1.Checked = true;
            if (PythaPars.ApproachPars.ApproachType == 2)
                Approach2.Checked = true;
            if (PythaPars.ApproachPars.ApproachType == 3)
                Approach3.Checked = true;
            if (PythaPars.ExitPars.ExitType == 0)
                Exit0.Checked = true;
            if (PythaPars.ExitPars.ExitType == 1)
                Exit1.Checked = true;
            if (PythaPars.ExitPars.ExitType == 2)
                Exit2.Checked = true;
            if (PythaPars.ExitPars.ExitType == 3)
                Exit3.Checked = true;
            tOverLap.Text = PythaPars.ApproachPars.Overlap.ToString();
            OpenGeoTangentApproach.Checked = PythaPars.ApproachPars.TangentApproachOnOpenGeometry;
            OpenGeoTangentExit.Checked = PythaPars.ExitPars.TangentExitOnOpenGeometry;
        }

        private void StartRicerca_Click(object sender, EventArgs e)
        {
            // Conversion.Val reads the leading number and yields 0 for text that has none.
            // Math.Round rounds halves to even, so "12.5" becomes 12 and "13.5" becomes 14. The
            // checked cast throws on values beyond the long range.
            PythaPars.SawTool = checked((long)Math.Round(Conversion.Val(tToolBlades.Text)));
            PythaPars.PocketTool = checked((long)Math.Round(Conversion.Val(tPocketTools.Text)));
            PythaPars.ApproachPars.ApproachMeasure = Conversion.Val(tApproachMeasure.Text);
            PythaPars.ExitPars.ExitMeasure = Conversion.Val(tExitMeasure.Text);
            // If no approach button is checked, the loaded type is kept unchanged.
            if (Approach0.Checked)
                PythaPars.ApproachPars.ApproachType = 0;
            if (Approach1.Checked)
                PythaPars.ApproachPars.ApproachType = 1;
            if (Approach2.Checked)
                PythaPars.ApproachPars.ApproachType = 2;
            if (Approach3.Checked)
                PythaPars.ApproachPars.ApproachType = 3;
            if (Exit0.Checked)
                PythaPars.ExitPars.ExitType = 0;
            if (Exit1.Checked)
                PythaPars.ExitPars.ExitType = 1;
            if (Exit2.Checked)
                PythaPars.ExitPars.ExitType = 2;
            if (Exit3.Checked)
                PythaPars.ExitPars.ExitType = 3;
            PythaPars.ApproachPars.Overlap = Conversion.Val(tOverLap.Text);
            // One overlap box feeds both the approach and exit settings.
            PythaPars.ExitPars.Overlap = PythaPars.ApproachPars.Overlap;
            PythaPars.ApproachPars.TangentApproachOnOpenGeometry = OpenGeoTangentApproach.Checked;
            PythaPars.ExitPars.TangentExitOnOpenGeometry = OpenGeoTangentExit.Checked;
            // Conversion runs with the new values before they are saved, then the form closes.
            PyThaReference.StartConversion(PythaPars);
            Bratelix.Services.v2.Main.SavePythaParameters(PythaPars);
            Close();
        }
    }
}
