/*
 * Generic on-screen numeric keypad for any comparable value type. On-screen digit buttons and
 * physical digit keys all funnel into the abstract AddChar, which subclasses implement to build
 * the text in the read-only text box; subclasses also supply Zero, backspace and the text-changed
 * handling. The minus and plus keys add or remove a leading sign on that text. Enter raises
 * Confirm and Escape raises Cancel for the hosting container. Mouse events on the text box keep
 * resetting the caret so no text stays selected. LimitsRange holds a lower and upper bound that
 * are checked on construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;



namespace RalneVo.Base.RCPControls.Keyboards
{
    public abstract partial class BaseNumericKeyboard<Type> : System.Windows.Forms.UserControl
        where Type : IComparable<Type>
    {
        /// <summary>
        /// Caret position that ResetSelection restores; nothing shown changes it, so the caret goes
        /// back to the start of the text.
        /// </summary>
        private int _selectionIndex = 0;

        /// <summary>
        /// Subclasses return the zero of their numeric type.
        /// </summary>
        protected abstract Type Zero { get; }

        #region campi/prop

        public delegate void ConfirmEventHandler(object sender, EventArgs ea);
        public delegate void CancelEventHandler(object sender, EventArgs ea);


        /// <summary>
        /// Bounds that subclasses assign; this class exposes them read-only and does not check
        /// values against them.
        /// </summary>
        protected LimitsRange limits;
        public LimitsRange Limits { get { return limits; } }


        /// <summary>
        /// Starts true and nothing shown clears it; while it is true, mouse moves over the text box
        /// leave the selection alone.
        /// </summary>
        private bool _bFirstMod = true;

        protected Type initialValue;
        public Type InitialValue
        {
            get { return initialValue; }
            set
            {
                initialValue = value;
                // Formats with the invariant culture, so a value of 1.5 shows as "1.5" whatever
                // the user's locale; writing the text also raises the box's TextChanged and so
                // runs the subclass handler.
                TBT = Convert.ToString(initialValue, System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        protected Type value;
        public Type Value
        {
            get { return value; }
		}

        
        #endregion campi/prop END


        #region cons & des
        public BaseNumericKeyboard() : base()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion cons & des END

        #region miei extra metodi & proprienta'
        /// <summary>
        /// Shortcut to the text box contents; every assignment raises TextChanged on the box.
        /// </summary>
        protected string TBT
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        /// <summary>
        /// Receives one of the digits '0' to '9' from the buttons or the keyboard handler; how the
        /// digit joins the text is left to the subclass.
        /// </summary>
        protected abstract void AddChar(char c);


        #endregion miei extra metodi & proprienta' END

        #region Event Handler (fatte da designer & override)

        /// <summary>
        /// Each digit handler adds its digit and then forces the button back to Released so it does
        /// not stay drawn as pressed; the sender is cast to RCPButton, so these handlers must only
        /// be attached to RCPButton instances.
        /// </summary>
        protected void btn0_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('0');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn1_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('1');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn2_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('2');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn3_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('3');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn4_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('4');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn5_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('5');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn6_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('6');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn7_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('7');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn8_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('8');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        protected void btn9_MouseDown(object sender, MouseEventArgs e)
        {
            AddChar('9');
            ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        /// <summary>
        /// Handles the digits from both the top row and the numeric pad, plus Enter, Escape,
        /// Subtract and Add; it is public so another control can pass key events to it.
        /// </summary>
        public void BaseNumericKeyboard_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D0:
                case Keys.NumPad0:
                    AddChar('0');
                    break;
                case Keys.D1:
                case Keys.NumPad1:
                    AddChar('1');
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    AddChar('2');
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    AddChar('3');
                    break;
                case Keys.D4:
                case Keys.NumPad4:
                    AddChar('4');
                    break;
                case Keys.D5:
                case Keys.NumPad5:
                    AddChar('5');
                    break;
                case Keys.D6:
                case Keys.NumPad6:
                    AddChar('6');
                    break;
                case Keys.D7:
                case Keys.NumPad7:
                    AddChar('7');
                    break;
                case Keys.D8:
                case Keys.NumPad8:
                    AddChar('8');
                    break;
                case Keys.D9:
                case Keys.NumPad9:
                    AddChar('9');
                    break;
                #region preme enter
                case Keys.Return:
                    {
                        ManagePressEnter();
                        break;
                    }
                #endregion preme enter end
                case Keys.Escape:
                    {
                        ManagePressEscape();
                        break;
                    }
                #region preme sottrattore (solo in PrinefenDateKeyboard e PrinefenIntKeyboard)
                case Keys.Subtract:
                    {
                        // A null sender tells the sign handlers that no on-screen button needs to
                        // be released.
                        ManageMinusPress(null);
                        break;
                    }
                #endregion preme sottrattore (solo in PrinefenDateKeyboard e PrinefenIntKeyboard) (hanno anche separatori)(VARI COME KEYBOARD SPECIFICHE 1)
                #region preme + (solo in PrinefenIntKeyboard)
                // Nella gestione dei vari tipi di "Keyboard" occorre ricordarsi di unire "Add" e "Subtract"
                // quando il "Type" non è di tipo "Int32"
                case Keys.Add:
                    {
                        ManagePlusPress(null);
                        break;
                    }
                #endregion preme + END
                #region preme moltiplicatore (solo in PrinefenDateKeyboard)
                // Multiply and Separator fall through to default and are ignored here.
                case Keys.Multiply:
                #endregion preme moltiplicatore
                #region preme separatore decimale
                case Keys.Separator:
                #endregion preme separatore decimale
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Virtual so a subclass can change how a tap on the minus button is handled.
        /// </summary>
        protected virtual void btnMinus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ManageMinusPress(sender);
        }

        
        /// <summary>
        /// Stessa modalita' di "btnMinus_MouseDown" per "PlusPress"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnPlus_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ManagePlusPress(sender);
        }

        /// <summary>
        /// Puts a minus in front of the entry as shown; a lone "0" stays unsigned. A tapped button
        /// is released again.
        /// </summary>
        protected virtual void ManageMinusPress(object sender)
        {
            // Examples: "12" becomes "-12", "-12" stays as it is, and "0" stays unsigned; an empty
            // entry becomes "-".
            if (TBT != "0" && !TBT.StartsWith("-"))
                TBT = "-" + TBT;
            if (sender != null)
                ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }

        /// <summary>
        /// Takes the minus off the entry, so the value turns positive.
        /// </summary>
        protected virtual void ManagePlusPress(object sender)
        {
            // Removes a single leading minus, so "-12" becomes "12"; text without a leading minus
            // is left unchanged.
            if (TBT.StartsWith("-"))
                TBT = TBT.Substring(1);
            if (sender != null)
                ((RCPButton)sender).ButtonState = RCPButton.RCPButtonState.Released;
        }
        /// <summary>
        /// Each subclass decides how to delete the last input for its own text format.
        /// </summary>
        protected abstract void btnBackSpace_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e);


        protected void btnEnter_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ManagePressEnter();
        }

        /// <summary>
        /// Lancia evento Event Confirm eventualmente sottoscritto dalla
        /// Parent Form o Container
        /// </summary>
        private void ManagePressEnter()
        {
            // Nothing happens when no handler is subscribed; the event is raised with a new, empty
            // EventArgs.
            if (Confirm != null)
                Confirm(this, new EventArgs());
        }
        private void ManagePressEscape()
        {
            if (Cancel != null)
                Cancel(this, EventArgs.Empty);
        }
        #region CancelEscape (GenericKeyboardForm) EVENT & DELEGATE


        public event CancelEventHandler Cancel;
        #endregion CancelEscape EVENT & DELEGATE ENDS


        /// <summary>
        /// Puts the caret back at _selectionIndex with zero length, undoing any selection made with
        /// the mouse.
        /// </summary>
        private void ResetSelection()
        {
            textBox.SelectionStart = _selectionIndex;
            textBox.SelectionLength = 0;
        }

        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            ResetSelection();
        }

        private void textBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ResetSelection();
        }

        private void textBox_MouseUp(object sender, MouseEventArgs e)
        {
            ResetSelection();
        }

        private void textBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Resets on every mouse move only once _bFirstMod is false.
            if (!_bFirstMod)
                ResetSelection();
        }

        /// <summary>
        /// Wired to the text box's TextChanged event, so subclasses can react to each change made
        /// through TBT or InitialValue.
        /// </summary>
        protected abstract void textBox_TextChanged(object sender, System.EventArgs e);
		#endregion END EVENT HANDLERS



		#region Event
        public event ConfirmEventHandler Confirm;
        #endregion

        #region LimitsRange
        /// <summary>
        /// Pair of bounds for the keyboard's value type; Lower and Upper are read from the
        /// underlying Range.
        /// </summary>
        public class LimitsRange
        {
            private Range<Type> range;

            public Type Lower { get { return range.Min; } }
            public Type Upper { get { return range.Max; } }

            public LimitsRange(Type lower, Type upper)
            {
                // Lower must not exceed upper: (5, 3) throws, while (5, 5) is accepted as a range
                // holding one value.
                if (lower.CompareTo(upper) > 0)
                    throw new ArgumentException();
                range = new Range<Type>(lower, upper);
            }
        }
        #endregion LimitsRange END

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        protected RoundedCornersPanel textBoxSupportPanel;
        protected System.Windows.Forms.TextBox textBox;
        protected RCPImageButton btnBackSpace;
        protected RCPImageButton btnEnter;
        protected RCPSingleCharacterButton btn1;
        protected RCPSingleCharacterButton btn2;
        protected RCPSingleCharacterButton btn3;
        protected RCPSingleCharacterButton btn4;
        protected RCPSingleCharacterButton btn5;
        protected RCPSingleCharacterButton btn6;
        protected RCPSingleCharacterButton btn7;
        protected RCPSingleCharacterButton btn8;
        protected RCPSingleCharacterButton btn9;
        protected RCPSingleCharacterButton btn0;
        protected RCPSingleCharacterButton btnDot;
        protected RCPSingleCharacterButton btnMinus;
        protected RCPSingleCharacterButton btnPlus;

        /// <summary>
        /// Lays out a four-column keypad of 56-pixel buttons in 62-pixel steps inside a 249x306
        /// control, with the display panel across the top; digit, sign, enter and backspace buttons
        /// are wired on MouseDown.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBackSpace = new RCPImageButton();
            this.textBoxSupportPanel = new RoundedCornersPanel();
            this.textBox = new System.Windows.Forms.TextBox();
            this.btnEnter = new RCPImageButton();
            this.btnMinus = new RCPSingleCharacterButton();
            this.btnDot = new RCPSingleCharacterButton();
            this.btn0 = new RCPSingleCharacterButton();
            this.btn3 = new RCPSingleCharacterButton();
            this.btn2 = new RCPSingleCharacterButton();
            this.btn1 = new RCPSingleCharacterButton();
            this.btn6 = new RCPSingleCharacterButton();
            this.btn5 = new RCPSingleCharacterButton();
            this.btn4 = new RCPSingleCharacterButton();
            this.btn9 = new RCPSingleCharacterButton();
            this.btn8 = new RCPSingleCharacterButton();
            this.btn7 = new RCPSingleCharacterButton();
            this.btnPlus = new RCPSingleCharacterButton();
            this.textBoxSupportPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnBackSpace
            // 
            this.btnBackSpace.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnBackSpace.Background.Color2 = System.Drawing.Color.Navy;
            this.btnBackSpace.Border.Width = 0;
            this.btnBackSpace.Image = Properties.Resources.Cancel;
            this.btnBackSpace.Location = new System.Drawing.Point(189, 58);
            this.btnBackSpace.Name = "btnBackSpace";
            this.btnBackSpace.Padding = new System.Windows.Forms.Padding(2);
            this.btnBackSpace.Size = new System.Drawing.Size(56, 56);
            this.btnBackSpace.TabIndex = 6;
            this.btnBackSpace.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnBackSpace_MouseDown);
            // 
            // textBoxSupportPanel
            // 
            this.textBoxSupportPanel.Background.Color1 = System.Drawing.Color.Gray;
            this.textBoxSupportPanel.Background.Color2 = System.Drawing.SystemColors.GradientInactiveCaption;
            this.textBoxSupportPanel.Border.Color = System.Drawing.SystemColors.WindowFrame;
            this.textBoxSupportPanel.Controls.Add(this.textBox);
            this.textBoxSupportPanel.Location = new System.Drawing.Point(3, 5);
            this.textBoxSupportPanel.Name = "textBoxSupportPanel";
            this.textBoxSupportPanel.RoundedCornerRadiusOfCurvature = 5;
            this.textBoxSupportPanel.Size = new System.Drawing.Size(242, 48);
            this.textBoxSupportPanel.TabIndex = 20;
            // 
            // textBox
            // 
            this.textBox.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.textBox.BackColor = System.Drawing.Color.Black;
            this.textBox.CausesValidation = false;
            this.textBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.textBox.Location = new System.Drawing.Point(5, 5);
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.Size = new System.Drawing.Size(232, 38);
            this.textBox.TabIndex = 0;
            this.textBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            this.textBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseMove);
            this.textBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDoubleClick);
            this.textBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseDown);
            this.textBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.textBox_MouseUp);
            // 
            // btnEnter
            // 
            this.btnEnter.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnEnter.Background.Color2 = System.Drawing.Color.Navy;
            this.btnEnter.Border.Width = 0;
            this.btnEnter.Image = Properties.Resources.Check;
            this.btnEnter.Location = new System.Drawing.Point(127, 244);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Padding = new System.Windows.Forms.Padding(2);
            this.btnEnter.Size = new System.Drawing.Size(118, 57);
            this.btnEnter.TabIndex = 3;
            this.btnEnter.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnEnter_MouseDown);
            // 
            // btnMinus
            // 
            this.btnMinus.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnMinus.Background.Color2 = System.Drawing.Color.Navy;
            this.btnMinus.Border.Width = 0;
            this.btnMinus.Char.Character = '-';
            this.btnMinus.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMinus.Enabled = true;
            this.btnMinus.Location = new System.Drawing.Point(189, 120);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Padding = new System.Windows.Forms.Padding(2);
            this.btnMinus.Size = new System.Drawing.Size(56, 56);
            this.btnMinus.TabIndex = 1;
            this.btnMinus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnMinus_MouseDown);
            // 
            // btnDot
            // 
            this.btnDot.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnDot.Background.Color2 = System.Drawing.Color.Navy;
            this.btnDot.Border.Width = 0;
            this.btnDot.Char.Character = '.';
            this.btnDot.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDot.Enabled = true;
            this.btnDot.Location = new System.Drawing.Point(65, 245);
            this.btnDot.Name = "btnDot";
            this.btnDot.Padding = new System.Windows.Forms.Padding(2);
            this.btnDot.Size = new System.Drawing.Size(56, 56);
            this.btnDot.TabIndex = 1;
            // 
            // btn0
            // 
            this.btn0.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn0.Background.Color2 = System.Drawing.Color.Navy;
            this.btn0.Border.Width = 0;
            this.btn0.Char.Character = '0';
            this.btn0.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn0.Enabled = true;
            this.btn0.Location = new System.Drawing.Point(3, 245);
            this.btn0.Name = "btn0";
            this.btn0.Padding = new System.Windows.Forms.Padding(2);
            this.btn0.Size = new System.Drawing.Size(56, 56);
            this.btn0.TabIndex = 1;
            this.btn0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn0_MouseDown);
            // 
            // btn3
            // 
            this.btn3.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn3.Background.Color2 = System.Drawing.Color.Navy;
            this.btn3.Border.Width = 0;
            this.btn3.Char.Character = '3';
            this.btn3.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn3.Enabled = true;
            this.btn3.Location = new System.Drawing.Point(127, 183);
            this.btn3.Name = "btn3";
            this.btn3.Padding = new System.Windows.Forms.Padding(2);
            this.btn3.Size = new System.Drawing.Size(56, 56);
            this.btn3.TabIndex = 1;
            this.btn3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn3_MouseDown);
            // 
            // btn2
            // 
            this.btn2.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn2.Background.Color2 = System.Drawing.Color.Navy;
            this.btn2.Border.Width = 0;
            this.btn2.Char.Character = '2';
            this.btn2.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn2.Enabled = true;
            this.btn2.Location = new System.Drawing.Point(65, 183);
            this.btn2.Name = "btn2";
            this.btn2.Padding = new System.Windows.Forms.Padding(2);
            this.btn2.Size = new System.Drawing.Size(56, 56);
            this.btn2.TabIndex = 1;
            this.btn2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn2_MouseDown);
            // 
            // btn1
            // 
            this.btn1.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn1.Background.Color2 = System.Drawing.Color.Navy;
            this.btn1.Border.Width = 0;
            this.btn1.Char.Character = '1';
            this.btn1.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn1.Enabled = true;
            this.btn1.Location = new System.Drawing.Point(3, 183);
            this.btn1.Name = "btn1";
            this.btn1.Padding = new System.Windows.Forms.Padding(2);
            this.btn1.Size = new System.Drawing.Size(56, 56);
            this.btn1.TabIndex = 1;
            this.btn1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn1_MouseDown);
            // 
            // btn6
            // 
            this.btn6.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn6.Background.Color2 = System.Drawing.Color.Navy;
            this.btn6.Border.Width = 0;
            this.btn6.Char.Character = '6';
            this.btn6.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn6.Enabled = true;
            this.btn6.Location = new System.Drawing.Point(127, 121);
            this.btn6.Name = "btn6";
            this.btn6.Padding = new System.Windows.Forms.Padding(2);
            this.btn6.Size = new System.Drawing.Size(56, 56);
            this.btn6.TabIndex = 1;
            this.btn6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn6_MouseDown);
            // 
            // btn5
            // 
            this.btn5.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn5.Background.Color2 = System.Drawing.Color.Navy;
            this.btn5.Border.Width = 0;
            this.btn5.Char.Character = '5';
            this.btn5.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn5.Enabled = true;
            this.btn5.Location = new System.Drawing.Point(65, 121);
            this.btn5.Name = "btn5";
            this.btn5.Padding = new System.Windows.Forms.Padding(2);
            this.btn5.Size = new System.Drawing.Size(56, 56);
            this.btn5.TabIndex = 1;
            this.btn5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn5_MouseDown);
            // 
            // btn4
            // 
            this.btn4.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn4.Background.Color2 = System.Drawing.Color.Navy;
            this.btn4.Border.Width = 0;
            this.btn4.Char.Character = '4';
            this.btn4.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn4.Enabled = true;
            this.btn4.Location = new System.Drawing.Point(3, 121);
            this.btn4.Name = "btn4";
            this.btn4.Padding = new System.Windows.Forms.Padding(2);
            this.btn4.Size = new System.Drawing.Size(56, 56);
            this.btn4.TabIndex = 1;
            this.btn4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn4_MouseDown);
            // 
            // btn9
            // 
            this.btn9.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn9.Background.Color2 = System.Drawing.Color.Navy;
            this.btn9.Border.Width = 0;
            this.btn9.Char.Character = '9';
            this.btn9.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn9.Enabled = true;
            this.btn9.Location = new System.Drawing.Point(127, 59);
            this.btn9.Name = "btn9";
            this.btn9.Padding = new System.Windows.Forms.Padding(2);
            this.btn9.Size = new System.Drawing.Size(56, 56);
            this.btn9.TabIndex = 1;
            this.btn9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn9_MouseDown);
            // 
            // btn8
            // 
            this.btn8.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn8.Background.Color2 = System.Drawing.Color.Navy;
            this.btn8.Border.Width = 0;
            this.btn8.Char.Character = '8';
            this.btn8.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn8.Enabled = true;
            this.btn8.Location = new System.Drawing.Point(65, 59);
            this.btn8.Name = "btn8";
            this.btn8.Padding = new System.Windows.Forms.Padding(2);
            this.btn8.Size = new System.Drawing.Size(56, 56);
            this.btn8.TabIndex = 1;
            this.btn8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn8_MouseDown);
            // 
            // btn7
            // 
            this.btn7.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btn7.Background.Color2 = System.Drawing.Color.Navy;
            this.btn7.Border.Width = 0;
            this.btn7.Char.Character = '7';
            this.btn7.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn7.Enabled = true;
            this.btn7.Location = new System.Drawing.Point(3, 59);
            this.btn7.Name = "btn7";
            this.btn7.Padding = new System.Windows.Forms.Padding(2);
            this.btn7.Size = new System.Drawing.Size(56, 56);
            this.btn7.TabIndex = 0;
            this.btn7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn7_MouseDown);
            // 
            // btnPlus
            // 
            this.btnPlus.Background.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(91)))), ((int)(((byte)(160)))));
            this.btnPlus.Background.Color2 = System.Drawing.Color.Navy;
            this.btnPlus.Border.Width = 0;
            this.btnPlus.Char.Character = '+';
            this.btnPlus.CharsCommonFont = new System.Drawing.Font("Verdana", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPlus.Enabled = true;
            this.btnPlus.Location = new System.Drawing.Point(189, 182);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Padding = new System.Windows.Forms.Padding(2);
            this.btnPlus.Size = new System.Drawing.Size(56, 56);
            this.btnPlus.TabIndex = 21;
            this.btnPlus.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnPlus_MouseDown);
            // 
            // BaseNumericKeyboard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.btnBackSpace);
            this.Controls.Add(this.textBoxSupportPanel);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnDot);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn5);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn8);
            this.Controls.Add(this.btn7);
            this.DoubleBuffered = true;
            this.Name = "BaseNumericKeyboard";
            this.Size = new System.Drawing.Size(249, 306);
            this.textBoxSupportPanel.ResumeLayout(false);
            this.textBoxSupportPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
