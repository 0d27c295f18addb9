using System.Windows.Forms;

namespace FlashNest
{
    /// <summary>The progress window of a nesting run: what runs, how far, and a button that stops it.</summary>
    internal class frmWorking : Form
    {
        internal readonly Label Message = new Label { Dock = DockStyle.Top, Height = 24 };
        internal readonly ProgressBar Progress = new ProgressBar { Dock = DockStyle.Top, Maximum = 100 };
        internal readonly Button StopButton = new Button { Dock = DockStyle.Bottom, Text = "Stop" };
        /// <summary>Set by the stop button; the run reads it at its next step.</summary>
        internal bool StopAsked;

        public frmWorking()
        {
            Text = "FlashNest";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 80);
            Controls.Add(StopButton);
            Controls.Add(Progress);
            Controls.Add(Message);
            StopButton.Click += (s, e) => StopAsked = true;
        }
    }
}
