/*
 * Builds a custom message box on top of RCPForm. Each constructor runs the designer setup,
 * optionally sets the caption, then passes the message, button set and icon to InsertCtrlinGUI.
 * That method first measures the icon width, the button row width and height, and the wrapped text
 * rows with their total height, storing each result in an instance field. It then sizes the form
 * from those totals and only afterwards places the icon, buttons and labels inside the inherited
 * containerPanel. Measuring must come before the resize and placing after it, because placement
 * reads the panel's resulting size. Each button's MouseUp handler sets the form's DialogResult to
 * the matching value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls.Buttons;

namespace RalneVo.Base.RCPControls
{
    public class RCPMessageBox : RCPForm
    {
        #region Constant
        /// <summary>
        /// Rows longer than this many characters are split in InitText. The split point may move
        /// earlier, to the nearest space.
        /// </summary>
        public const int MAX_CHAR_FOR_ROW = 60;
        /// <summary>
        /// Within this class it is used only by FindSpace, as the number of characters scanned
        /// backward for a space. With a cut at 60, the search covers indexes 60 down to 41.
        /// </summary>
        public const int MAX_ROW = 20;
        private const int ICON_SIZE = 48;
        /// <summary>
        /// Serves as the left margin for the icon, the margin below the buttons and part of the
        /// right padding in the form width. It is also the starting value of the width and height
        /// accumulators.
        /// </summary>
        private const int OFFSET = 15;
        private const int CORRECTION = 10;
        /// <summary>
        /// Vertical gap above and below the text block. InitIcon also uses it as the horizontal gap
        /// between icon and text, and InitButtons adds it to the button row height.
        /// </summary>
        private const int OFFSET_VERTICAL_TEXT = 30;
        private const int OFFSET_BTN = 10;
        private const int OFFSET_VERTICAL_LBL = 5;
        private const int FORM_MIN_HEIGHT = 80;
        /// <summary>
        /// Added to the computed panel height to get the form Height.
        /// </summary>
        private const int HEADER_HEIGHT = 40;
        private const int BTN_WIDTH = 100;
        private const int BTN_HEIGHT = 56;
        #endregion
        #region Buttons
        /// <summary>
        /// Only the buttons of the chosen MessageBoxButtons set are created and the rest stay null,
        /// so AddButtons must receive the same set that InitButtons did.
        /// </summary>
        RCPTextButton btnOK = null;
        RCPTextButton btnCancel = null;
        RCPTextButton btnAbort = null;
        RCPTextButton btnRetry = null;
        RCPTextButton btnIgnore = null;
        RCPTextButton btnYes = null;
        RCPTextButton btnNo = null;
        #endregion
        #region Controls
        /// <summary>
        /// Created only when an icon other than None is requested; it stays null otherwise.
        /// </summary>
        PictureBox iconBox = null;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region Properties
        /// <summary>
        /// Measured labels, one per wrapped row, kept off the panel until AddText positions them.
        /// </summary>
        private List<Label> _rowList = new List<Label>();
        /// <summary>
        /// X position where the text starts: OFFSET alone, or 15 + 48 + 30 = 93 when an icon is
        /// shown.
        /// </summary>
        private int _startMessageWidth = OFFSET;
        /// <summary>
        /// Accumulates OFFSET plus 110 per button, for example 15 + 3 × 110 = 345 for YesNoCancel.
        /// </summary>
        private int _buttonWidth = OFFSET;
        /// <summary>
        /// Ends as the button height plus OFFSET_VERTICAL_TEXT, that is 56 + 30 = 86 for every
        /// handled button set.
        /// </summary>
        private int _buttonHeight = OFFSET;
        /// <summary>
        /// Width of the content area. It starts as the button row width and grows to the widest
        /// label, so the form fits whichever of the two is larger.
        /// </summary>
        private int _maxLblLength = 0;
        /// <summary>
        /// Sum over all rows of the label height plus OFFSET_VERTICAL_LBL.
        /// </summary>
        private int _textHeight = 0;
        private int _panelHeight = 0;
        /// <summary>
        /// Static, so shared by all message boxes. It is read during construction, so a change
        /// affects only boxes created afterwards.
        /// </summary>
        private static Color _textColor = Color.Navy;
        /// <summary>
        /// Also static and read during construction; AddText uses only its horizontal part.
        /// </summary>
        private static ContentAlignment _textAlign = ContentAlignment.MiddleLeft;
        #endregion
        #region Constructors
        /// <summary>
        /// Every constructor calls InitializeComponent first, because InsertCtrlinGUI adds controls
        /// to containerPanel, which is set up there. This overload shows an OK button and no icon,
        /// and does not set FormCaption.
        /// </summary>
        public RCPMessageBox(string text)
        {
            InitializeComponent();
            InsertCtrlinGUI(text, MessageBoxButtons.OK, MessageBoxIcon.None);
        }
        public RCPMessageBox(string text, string caption)
        {
            InitializeComponent();
            FormCaption = caption;
            InsertCtrlinGUI(text, MessageBoxButtons.OK, MessageBoxIcon.None);
        }
        public RCPMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            InitializeComponent();
            FormCaption = caption;
            InsertCtrlinGUI(text, buttons, MessageBoxIcon.None);
        }
        public RCPMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            InitializeComponent();
            FormCaption = caption;
            InsertCtrlinGUI(text, buttons, icon);
        }
        #endregion Constructors
        #region Public Property
        /// <summary>
        /// Setting this changes the text colour of every message box constructed afterwards, not of
        /// those already built.
        /// </summary>
        public static Color TextColor
        {
            get { return RCPMessageBox._textColor; }
            set { RCPMessageBox._textColor = value; }
        }

        public static ContentAlignment TextAlign
        {
            get { return RCPMessageBox._textAlign; }
            set { RCPMessageBox._textAlign = value; }
        }

        #endregion Public Property
        #region Functions
        /// <summary>
        /// The order of calls matters. InitIcon must run before AddText because it shifts
        /// _startMessageWidth, and InitButtons must run before InitText because it seeds
        /// _maxLblLength with the button row width. Width and Height are set from the measured
        /// totals before AddButtons, which positions buttons relative to the panel's resulting
        /// size.
        /// </summary>
        private void InsertCtrlinGUI(string text, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (icon != MessageBoxIcon.None)
            {
                InitIcon(icon);
            }
            
            InitButtons(buttons);
            InitText(text);
            // Example: a single row whose label is 20 pixels high gives a text height of 25. With
            // the OK button, the panel height is 30 + 25 + 30 + 86 = 171 and the form Height is
            // 211.
            _panelHeight = OFFSET_VERTICAL_TEXT + _textHeight + OFFSET_VERTICAL_TEXT + _buttonHeight;
            // Example: with an icon and the OK button row as the widest item, the width is 93 +
            // 125 + 15 + 10 = 243.
            this.Width = _startMessageWidth + _maxLblLength + OFFSET + CORRECTION;
            this.Height = HEADER_HEIGHT + _panelHeight;

            if (icon != MessageBoxIcon.None)
            {
                // Centres the icon vertically on the text block. With a text height of 25, (25 -
                // 48) / 2 truncates to -11, so the icon sits at y = 19, above the top of the text.
                iconBox.Location = new Point(OFFSET, OFFSET_VERTICAL_TEXT + ((_textHeight - ICON_SIZE) / 2));
                containerPanel.Controls.Add(iconBox);
            }
            AddButtons(buttons);
            AddText();
        }

        private void InitIcon(MessageBoxIcon icon)
        {
            iconBox = new PictureBox();
            iconBox.Size = new Size(ICON_SIZE, ICON_SIZE);
            switch (icon)
            {
                // Asterisk and Question both use the information image, while Hand and Exclamation
                // have their own. The other MessageBoxIcon names share these four values, so every
                // icon except None gets an image.
                case MessageBoxIcon.Asterisk:
                    iconBox.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Information_48x48;
                    break;
                case MessageBoxIcon.Hand:
                    iconBox.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Remove_48x48;
                    break;
                case MessageBoxIcon.Exclamation:
                    iconBox.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Warning_48x48;
                    break;
                case MessageBoxIcon.Question:
                    iconBox.Image = global::RalneVo.Base.RCPControls.Properties.Resources.Information_48x48;
                    break;
            }
            // Moves the text start to the right of the icon, leaving a 30-pixel gap.
            _startMessageWidth += iconBox.Size.Width + OFFSET_VERTICAL_TEXT;
        }
        /// <summary>
        /// Creates the buttons for the chosen set, each 100 by 56 and wired to its result handler,
        /// and adds each width plus OFFSET_BTN to _buttonWidth.
        /// </summary>
        private void InitButtons(MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    #region Default
                    btnAbort = new RCPTextButton();
                    btnAbort.TextContent = "Abort";
                    btnAbort.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnAbort.Background.Color2 = Color.Navy;
                    btnAbort.MouseUp += new MouseEventHandler(btnAbort_MouseUp);
                    _buttonWidth += btnAbort.Width + OFFSET_BTN;

                    btnRetry = new RCPTextButton();
                    btnRetry.TextContent = "Retry";
                    btnRetry.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnRetry.Background.Color2 = Color.Navy;
                    btnRetry.MouseUp += new MouseEventHandler(btnRetry_MouseUp);
                    _buttonWidth += btnRetry.Width + OFFSET_BTN;

                    btnIgnore = new RCPTextButton();
                    btnIgnore.TextContent = "Ignore";
                    btnIgnore.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnIgnore.Background.Color2 = Color.Navy;
                    btnIgnore.MouseUp += new MouseEventHandler(btnIgnore_MouseUp);
                    _buttonWidth += btnIgnore.Width + OFFSET_BTN;
                    _buttonHeight = btnIgnore.Height;
                    #endregion
                    break;
                case MessageBoxButtons.RetryCancel:
                    #region Default
                    btnRetry = new RCPTextButton();
                    btnRetry.TextContent = "Retry";
                    btnRetry.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnRetry.Background.Color2 = Color.Navy;
                    btnRetry.MouseUp += new MouseEventHandler(btnRetry_MouseUp);
                    _buttonWidth += btnRetry.Width + OFFSET_BTN;

                    btnCancel = new RCPTextButton();
                    btnCancel.TextContent = "Cancel";
                    btnCancel.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnCancel.Background.Color2 = Color.Navy;
                    btnCancel.MouseUp += new MouseEventHandler(btnCancel_MouseUp);
                    _buttonWidth += btnCancel.Width + OFFSET_BTN;
                    _buttonHeight = btnCancel.Height;
                    #endregion
                    break;
                case MessageBoxButtons.OK:
                    #region Default
                    btnOK = new RCPTextButton();
                    btnOK.TextContent = "OK";
                    btnOK.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnOK.Background.Color2 = Color.Navy;
                    btnOK.MouseUp += new MouseEventHandler(btnOK_MouseUp);
                    _buttonWidth += btnOK.Width + OFFSET_BTN;
                    _buttonHeight = btnOK.Height;
                    #endregion
                    break;
                case MessageBoxButtons.OKCancel:
                    #region Default
                    btnOK = new RCPTextButton();
                    btnOK.TextContent = "OK";
                    btnOK.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnOK.Background.Color2 = Color.Navy;
                    btnOK.MouseUp += new MouseEventHandler(btnOK_MouseUp);
                    _buttonWidth += btnOK.Width + OFFSET_BTN;

                    btnCancel = new RCPTextButton();
                    btnCancel.TextContent = "Cancel";
                    btnCancel.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnCancel.Background.Color2 = Color.Navy;
                    btnCancel.MouseUp += new MouseEventHandler(btnCancel_MouseUp);
                    _buttonWidth += btnCancel.Width + OFFSET_BTN;
                    _buttonHeight = btnCancel.Height;
                    #endregion
                    break;
                case MessageBoxButtons.YesNo:
                    #region Default
                    btnYes = new RCPTextButton();
                    btnYes.TextContent = "Yes";
                    btnYes.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnYes.Background.Color2 = Color.Navy;
                    btnYes.MouseUp += new MouseEventHandler(btnYes_MouseUp);
                    _buttonWidth += btnYes.Width + OFFSET_BTN;

                    btnNo = new RCPTextButton();
                    btnNo.TextContent = "No";
                    btnNo.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnNo.Background.Color2 = Color.Navy;
                    btnNo.MouseUp += new MouseEventHandler(btnNo_MouseUp);
                    _buttonWidth += btnNo.Width + OFFSET_BTN;
                    _buttonHeight = btnNo.Height;
                    #endregion
                    break;
                case MessageBoxButtons.YesNoCancel:
                    #region Default
                    btnYes = new RCPTextButton();
                    btnYes.TextContent = "Yes";
                    btnYes.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnYes.Background.Color2 = Color.Navy;
                    btnYes.MouseUp += new MouseEventHandler(btnYes_MouseUp);
                    _buttonWidth += btnYes.Width + OFFSET_BTN;

                    btnNo = new RCPTextButton();
                    btnNo.TextContent = "No";
                    btnNo.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnNo.Background.Color2 = Color.Navy;
                    btnNo.MouseUp += new MouseEventHandler(btnNo_MouseUp);
                    _buttonWidth += btnNo.Width + OFFSET_BTN;
                    
                    btnCancel = new RCPTextButton();
                    btnCancel.TextContent = "Cancel";
                    btnCancel.Size = new Size(BTN_WIDTH, BTN_HEIGHT);
                    btnCancel.Background.Color2 = Color.Navy;
                    btnCancel.MouseUp += new MouseEventHandler(btnCancel_MouseUp);
                    _buttonWidth += btnCancel.Width + OFFSET_BTN;
                    _buttonHeight = btnCancel.Height;
                    #endregion
                    break;
            }
            // From here the content width starts at the button row width, and the row height gains
            // the gap above the buttons.
            _maxLblLength = _buttonWidth;
            _buttonHeight += OFFSET_VERTICAL_TEXT;
        }
        private void InitText(string text)
        {
            // Splits on '\n' only, so a preceding '\r' stays at the end of the row text.
            string[] splittedRows = text.Split('\n');
            // The array can grow during the loop. A long row is cut and its remainder inserted as
            // the next element, which the next iteration checks again, so one source row may be
            // split several times.
            for (int row = 0; row < splittedRows.Length; row++)
            {
                if (splittedRows[row].Length > MAX_CHAR_FOR_ROW)
                {
                    int cut = MAX_CHAR_FOR_ROW;
                    // Example: for a 75-character row with a space at index 55, cut is 56. The
                    // first row then has 56 characters ending in the space, and the second has 19.
                    cut = FindSpace(splittedRows[row], cut);
                    string rowForced = splittedRows[row];
                    splittedRows[row] = rowForced.Substring(0, cut);
                    // Opens an empty slot at row + 1, which the next line fills with the
                    // remainder.
                    splittedRows = InsertNewPositionAt(splittedRows, row);
                    splittedRows[row + 1] = rowForced.Substring(cut, rowForced.Length - cut);
                }
            }

            foreach(string r in splittedRows)
            {
                Label lbl = new Label();
                lbl.Font = new Font("Verdana", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)0));
                lbl.AutoSize = true;
                lbl.ForeColor = _textColor;
                lbl.Text = r;
                
                // The label is attached to the panel only while its Width is read, then detached
                // again. AddText re-adds it once it has been positioned.
                containerPanel.Controls.Add(lbl);
                if (lbl.Width > _maxLblLength)
                {
                    _maxLblLength = lbl.Width;
                }
                containerPanel.Controls.Remove(lbl);
                // Each row adds its label height plus the 5-pixel gap, matching the step AddText
                // uses between rows.
                _textHeight += OFFSET_VERTICAL_LBL + lbl.Height;
                _rowList.Add(lbl);
            }
        }

        /// <summary>
        /// Scans backward from positionCut over at most MAX_ROW characters and returns the index
        /// just after the first space found, so the space stays with the first part. If that window
        /// holds no space, it returns positionCut unchanged and the row is cut mid-word. The caller
        /// only calls this for rows longer than positionCut, so index positionCut is valid.
        /// </summary>
        private int FindSpace(string rowForced, int positionCut)
        {
            for (int i = 0; i < MAX_ROW; i++)
            {
                if (positionCut - i >= 0 && rowForced[positionCut - i] == ' ')
                {
                    return positionCut - i + 1;
                }
            }

            return positionCut;
        }

        /// <summary>
        /// Places the measured rows top-down from y = 30, each one 5 pixels below the previous, and
        /// adds them to the panel. Only the horizontal part of _textAlign is used, so the top,
        /// middle and bottom variants give the same layout. A value outside these nine cases adds
        /// no rows.
        /// </summary>
        private void AddText()
        {
            int offset;
            switch (_textAlign)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    offset = OFFSET_VERTICAL_TEXT;
                    foreach (Label lbl in _rowList)
                    {
                        lbl.Location = new Point(_startMessageWidth, offset);
                        containerPanel.Controls.Add(lbl);
                        offset += lbl.Height + OFFSET_VERTICAL_LBL;
                    }
                    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    offset = OFFSET_VERTICAL_TEXT;
                    foreach (Label lbl in _rowList)
                    {
                        // The label is added first so its Width is read while attached. It is then
                        // moved left by that width, so its right edge sits at _startMessageWidth +
                        // _maxLblLength.
                        lbl.Location = new Point(_startMessageWidth + _maxLblLength, offset);
                        containerPanel.Controls.Add(lbl);
                        lbl.Location = new Point(lbl.Location.X - lbl.Width, lbl.Location.Y);
                        offset += lbl.Height + OFFSET_VERTICAL_LBL;
                    }
                    break;
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    offset = OFFSET_VERTICAL_TEXT;
                    foreach (Label lbl in _rowList)
                    {
                        lbl.Location = new Point(_startMessageWidth, offset);
                        containerPanel.Controls.Add(lbl);
                        // Example: with a 300-pixel content width and a 200-pixel label, the label
                        // shifts 50 pixels right.
                        lbl.Location = new Point(lbl.Location.X + (_maxLblLength - lbl.Width) / 2, lbl.Location.Y);
                        offset += lbl.Height + OFFSET_VERTICAL_LBL;
                    }
                    break;
            }
        }
        /// <summary>
        /// Lays out the button row from the panel's right edge leftward, so the rightmost button is
        /// placed first. Each step moves left by the button width plus OFFSET_BTN, and all buttons
        /// share one y. It uses the buttons created by InitButtons, so the set passed here must
        /// match that call.
        /// </summary>
        private void AddButtons(MessageBoxButtons buttons)
        {
            // Read after the form has been resized in InsertCtrlinGUI; because the panel is docked
            // to Fill, it follows the form size.
            int xButton = containerPanel.Width;
            int yButton;

            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    #region Default
                    // Example: a panel 171 pixels high gives y = 171 - 15 - 56 = 100.
                    yButton = containerPanel.Height - OFFSET - btnIgnore.Height;
                    xButton -= btnIgnore.Width + OFFSET_BTN;
                    btnIgnore.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnIgnore);

                    xButton -= btnRetry.Width + OFFSET_BTN;
                    btnRetry.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnRetry);

                    xButton -= btnAbort.Width + OFFSET_BTN;
                    btnAbort.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnAbort);
                    #endregion
                    break;
                case MessageBoxButtons.RetryCancel:
                    #region Default
                    yButton = containerPanel.Height - OFFSET - btnCancel.Height;
                    xButton -= btnCancel.Width + OFFSET_BTN;
                    btnCancel.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnCancel);

                    xButton -= btnRetry.Width + OFFSET_BTN;
                    btnRetry.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnRetry);
                    #endregion
                    break;
                case MessageBoxButtons.OK:
                    #region Default
                    yButton = containerPanel.Height - OFFSET - btnOK.Height;
                    xButton -= btnOK.Width + OFFSET_BTN;
                    btnOK.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnOK);
                    #endregion
                    break;
                case MessageBoxButtons.OKCancel:
                    #region Default
                    yButton = containerPanel.Height - OFFSET - btnCancel.Height;
                    xButton -= btnCancel.Width + OFFSET_BTN;
                    btnCancel.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnCancel);
                    xButton -= btnOK.Width + OFFSET_BTN;
                    btnOK.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnOK);
                    #endregion
                    break;
                case MessageBoxButtons.YesNo:
                    #region Default
                    yButton = containerPanel.Height - OFFSET - btnNo.Height;
                    xButton -= btnNo.Width + OFFSET_BTN;
                    btnNo.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnNo);
                    xButton -= btnYes.Width + OFFSET_BTN;
                    btnYes.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnYes);
                    #endregion
                    break;
                case MessageBoxButtons.YesNoCancel:
                    #region Default
                    yButton = containerPanel.Height - OFFSET - btnCancel.Height;
                    xButton -= btnCancel.Width + OFFSET_BTN;
                    btnCancel.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnCancel);
                    
                    xButton -= btnNo.Width + OFFSET_BTN;
                    btnNo.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnNo);
                    
                    xButton -= btnYes.Width + OFFSET_BTN;
                    btnYes.Location = new Point(xButton, yButton);
                    containerPanel.Controls.Add(btnYes);
                    #endregion
                    break;
            }
        }

        private string[] InsertNewPositionAt(string[] rowForced, int position)
        {
            string[] newRowForced = new string[rowForced.Length + 1];

            for (int row = 0; row < rowForced.Length; row++)
            {
                if (row <= position)
                {
                    newRowForced[row] = rowForced[row];
                }
                else
                {
                    newRowForced[row + 1] = rowForced[row];
                }
            }

            return newRowForced;
        }
        #endregion

        #region Event Handling

        /// <summary>
        /// Each handler sets the DialogResult that matches its button. On a form shown with
        /// ShowDialog, setting it closes the dialog and that value is returned to the caller.
        /// </summary>
        void btnNo_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        }

        void btnYes_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
        }

        void btnOK_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        void btnCancel_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        void btnIgnore_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Ignore;
        }

        void btnRetry_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Retry;
        }

        void btnAbort_MouseUp(object sender, MouseEventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Abort;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base form dispose its own
        /// resources and child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: containerPanel, inherited from RCPForm, is docked to fill the form, and
        /// the form opens centred on screen. The 750 by 400 client size is only a starting value,
        /// replaced by the Width and Height computed in InsertCtrlinGUI.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Size = new System.Drawing.Size(736, 351);
            // 
            // RCPMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(750, 400);
            this.Name = "RCPMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);

        }
    }
}
