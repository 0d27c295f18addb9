using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace RalneVo.ImageToPRINEFEN
{
    /// <summary>
    /// implements windows form settings of graphics format, scales etc.
    /// </summary>
    internal partial class Settings : Form
    {
        /// <summary>
        /// Current setting values set by user, or default
        /// </summary>
        internal int BgColor { get; set; }
        internal int FrColor { get; set; }
        internal double ScaleImg { get; set; }

        private string _szPathConfig;

        /// <summary>
        /// Defaults constructor
        /// </summary>
        internal Settings(string szPathConfig, int bgColor, int frColor, double scale)
        {
            this.BgColor = bgColor;
            this.FrColor = frColor;
            this.ScaleImg = scale;
            this._szPathConfig = szPathConfig;
            this.InitializeComponent();
        }

        /// <summary>
        /// Method implements on load and initiator for 
        /// interface display with current values
        /// </summary>
        private void Settings_Load(object sender, EventArgs e)
        {
            // Colours are held as ARGB integers; FromArgb and ToArgb round-trip them exactly,
            // alpha included.
            _panelBG.BackColor = Color.FromArgb(this.BgColor);
            _panelFR.BackColor = Color.FromArgb(this.FrColor);
            // Setting Value throws if it lies outside the control's Minimum..Maximum range of 1 to
            // 50. If the value differs from the current one, ValueChanged fires and writes
            // ScaleImg back.
            _numericScale.Value = (decimal)this.ScaleImg;
            _lblVersion.Text = "Version: " + Assembly.GetExecutingAssembly().GetName().Version.ToString();  
        }

        /// <summary>
        /// Selects background color
        /// </summary>
        private void PanelBG_Click(object sender, EventArgs e)
        {
            if (_colorDlgBG.ShowDialog() == DialogResult.OK)
            {
                _panelBG.BackColor = _colorDlgBG.Color;
                // The panel shows the colour, and the property keeps the ARGB integer that is
                // saved on confirm.
                this.BgColor = _colorDlgBG.Color.ToArgb();
            }
        }

        /// <summary>
        /// Selects front color
        /// </summary>
        private void PanelFR_Click(object sender, EventArgs e)
        {
            if (_colorDlgFR.ShowDialog() == DialogResult.OK)
            {
                _panelFR.BackColor = _colorDlgFR.Color;
                this.FrColor = _colorDlgFR.Color.ToArgb();
            }
        }

        /// <summary>
        /// Closes the form without saving the settings
        /// </summary>
        private void BtnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Confirms settings and saves them.
        /// If background and front color are the same,
        /// background color is set to the opposite one
        /// and settings are not saved yet
        /// </summary>
        private void BtnConfirm_Click(object sender, EventArgs e)
        {
            // Colours are compared by full ARGB value, so two colours that differ only in alpha
            // count as different.
            if (this.BgColor == this.FrColor)
            {
                // The background is forced to contrast with the foreground: black when the
                // foreground is white, and white otherwise.
                if (this.FrColor == Color.White.ToArgb())
                {
                    this.BgColor = Color.Black.ToArgb();
                }
                else
                {
                    this.BgColor = Color.White.ToArgb();
                }
                this._panelBG.BackColor = Color.FromArgb(this.BgColor);
                this._panelFR.BackColor = Color.FromArgb(this.FrColor);
                // The early return keeps the dialog open with nothing saved, so the user sees the
                // corrected background and must press OK again.
                this._lblFore.Focus();
                return;
            }
            ImportImageManager importImageManagerObj = new ImportImageManager(_szPathConfig);
            Exception exception;
            importImageManagerObj.SetSettingsToXML(
                this.BgColor,
                this.FrColor,
                this.ScaleImg,
                out exception);

            // The form closes even when saving fails; only the error message is shown.
            if (exception != null)
            {
                MessageBox.Show(exception.Message);
            }
            this.Close();
        }

        /// <summary>
        /// Stores the scale selected in numeric up/down
        /// </summary>
        private void NumericScale_ValueChanged(object sender, EventArgs e)
        {
            // This runs on every change, including the one made during Load, so ScaleImg always
            // matches the control.
            this.ScaleImg = (double)_numericScale.Value;
        }
    }
}
