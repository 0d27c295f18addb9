/*
 * Hosts an AlphanumericKeyboard control inside an RCPForm, seeds it with the starting text, and
 * ends the dialog when the keyboard raises Confirm or Cancel_Escape. The caller reads TextInserted
 * to get what was typed. MinVersion switches the keyboard to its compact layout and then resizes
 * the form to fit the keyboard plus fixed margins.
 */
using System;
using System.Windows.Forms;
using RalneVo.Base.RCPControls.Buttons;

namespace RalneVo.Base.RCPControls.Keyboards
{
    public class AlphanumericKeyboardForm : RCPForm
    {
        /// <summary>
        /// Width and height added to the keyboard's size when MinVersion resizes the form; a
        /// keyboard of 869x384 would give a form Size of 884x434.
        /// </summary>
        private const int OFFSET_HORIZ = 15;
        private const int OFFSET_VERT = 50;
        private bool _minimum;
        private System.ComponentModel.IContainer components;
        private AlphanumericKeyboard alphanumericKeyboard;

        #region cons & des
        public AlphanumericKeyboardForm(string initiallyDisplayedText)
            : base()
        {
            InitializeComponent();

            alphanumericKeyboard.InitiallyDisplayedText = initiallyDisplayedText;
            alphanumericKeyboard.Confirm += new AlphanumericKeyboard.ErroreEventHandler(alphanumericKeyboard_Confirm);
            alphanumericKeyboard.Cancel_Escape +=new AlphanumericKeyboard.ErroreEventHandler(alphanumericKeyboard_Cancel);
        }

        public AlphanumericKeyboardForm():this(""){}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region miei extra metodi & proprienta'
        public string TextInserted
        {
            get
            {
                return alphanumericKeyboard.Text;
            }
        }
        
        public bool MinVersion
        {
            get { return _minimum; }
            set
            {
                // Only a real change triggers the resize, so assigning the current value again
                // leaves the form untouched.
                if (_minimum != value)
                {
                    //sta riga serve ad evitare che quando viene
                    //impostato i cazzo di minVrsion appaia una form 
                    //grossa in alto a sinistra : ciclando su tutti i proprieta'
                    //a settarle in base alle dimensioni della keyboard non frulla
                    //alcune cose tipo la posizione cui sta il rectangle traslucente della 
                    //keyboard
                    this.Size = new System.Drawing.Size(800, 400);
                    // The keyboard must change layout before its Size is read just below, or the
                    // form would be sized for the old layout.
                    alphanumericKeyboard.MinVersion = value;
                    
                    // GrowAndShrink is set only around the resize so the form can shrink to the
                    // compact keyboard; GrowOnly afterwards lets later layout enlarge the form but
                    // not shrink it.
                    this.AutoSizeMode = AutoSizeMode.GrowAndShrink ;
                    this.Size = new System.Drawing.Size(alphanumericKeyboard.Size.Width + OFFSET_HORIZ, alphanumericKeyboard.Size.Height + OFFSET_VERT);
                    this.AutoSizeMode = AutoSizeMode.GrowOnly ;
                    _minimum = value;
                }
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Sets OK as the dialog result and then disposes the form; unlike the cancel path, it does
        /// not call Close first.
        /// </summary>
        private void alphanumericKeyboard_Confirm(Object sender)
        {
            this.DialogResult = DialogResult.OK;
            base.Dispose();
        }

        /// <summary>
        /// Sets Cancel as the dialog result, closes the form and then disposes it.
        /// </summary>
        private void alphanumericKeyboard_Cancel(Object sender)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
            base.Dispose();
        }
        #endregion EVENTHANDLERS END

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.alphanumericKeyboard = new AlphanumericKeyboard();
            this.containerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // containerPanel
            // 
            this.containerPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left)));
            this.containerPanel.Controls.Add(this.alphanumericKeyboard);
            this.containerPanel.Dock = DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 0);
            this.containerPanel.Size = new System.Drawing.Size(878, 392);
            // 
            // alphanumericKeyboard
            // 
            this.alphanumericKeyboard.BackColor = System.Drawing.Color.Transparent;
            this.alphanumericKeyboard.Location = new System.Drawing.Point(0, 0);
            this.alphanumericKeyboard.Name = "genericKeyboard1";
            this.alphanumericKeyboard.Size = new System.Drawing.Size(869, 384);
            this.alphanumericKeyboard.TabIndex = 0;
            // 
            // AlphanumericKeyboardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(892, 441);
            this.Name = "GenericKeyboardForm";
            this.Text = "GenericKeyboardForm";
            this.containerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
