/*
 * A touch keypad control that edits one number held as text in a read-only text box. The caret
 * position lives in _selectionIndex and is copied into the text box after every edit. The digit,
 * sign, dot, arrow and backspace handlers share helpers: RemoveMinus strips the sign before an
 * edit so indexes count digits only, AddMinus puts it back, CheckZeros trims leading zeros and
 * DecimalCut trims surplus decimals. The limits and the integer flag decide the initial text and
 * which buttons are enabled. Enter parses the text into Value and then raises Confirm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using Buttons = RalneVo.Base.RCPControls.Buttons;

namespace RalneVo.Base.RCPControls.Keyboards
{
    internal partial class NumericKeyboard : UserControl
    {
        #region Privates

        /// <summary>
        /// Caret position inside textBox.Text; each edit moves it and writes it back to
        /// SelectionStart, so the text box's own caret is never read.
        /// </summary>
        private int _selectionIndex = 0;
        /// <summary>
        /// Within this class the two limits only choose the sign of the default text, keep or drop
        /// a typed minus in InsertNumber, and disable the sign buttons.
        /// </summary>
        private double _lowerLimit = double.NegativeInfinity;
        private double _upperLimit = double.PositiveInfinity;
        /// <summary>
        /// True means decimal mode: the dot button stays enabled, the text is formatted with
        /// _decimalPrecision and it is parsed with the invariant culture.
        /// </summary>
        private bool _bDouble = true;
        /// <summary>
        /// Always stored as a double, even in integer mode, because the DefaultValue setter
        /// converts the unboxed int.
        /// </summary>
        private double _defaultValue = 0;
        /// <summary>
        /// Maximum number of digits after the dot, used both by the format in GetCorrectValue and
        /// by DecimalCut.
        /// </summary>
        private int _decimalPrecision = 4;
        /// <summary>
        /// Starts as a boxed int 0 in both modes; only btnOK_MouseDown replaces it with a parsed
        /// int or double.
        /// </summary>
        private object _value = 0;
        /// <summary>
        /// Cleared by the first InsertNumber call; until then mouse moves over the text box leave
        /// the whole-text highlight from SetDefaultValue in place.
        /// </summary>
        private bool _bFirstMod = true;

        #endregion

        #region Public

        public NumericKeyboard()
        {
            // The designer controls must exist before the helpers below set their text and Enabled
            // state. With the default limits and default value, SetDefaultValue shows "0" fully
            // selected.
            this.InitializeComponent();
            this.UpdateBtnAbilitation();
            this.SetDefaultValue();
        }

        /// <summary>
        /// Takes effect only on the next SetDefaultValue or DecimalCut, so set it before the limits
        /// or the default value if it should shape the initial text.
        /// </summary>
        public int DecimalPrecision
        {
            set
            {
                this._decimalPrecision = value;
            }
        }

        /// <summary>
        /// Rewrites the shown default text, which also discards any digits typed so far, then
        /// updates the buttons.
        /// </summary>
        public double UpperLimit
        {
            set
            {
                this._upperLimit = value;
                this.SetDefaultValue();
                this.UpdateBtnAbilitation();
            }
        }

        public double LowerLimit
        {
            set
            {
                this._lowerLimit = value;
                this.SetDefaultValue();
                this.UpdateBtnAbilitation();
            }
        }

        public object DefaultValue
        {
            set
            {
                // Unboxing must match the mode: integer mode needs a boxed int and decimal mode a
                // boxed double, or the cast throws InvalidCastException. Set IsInteger first.
                if (!this._bDouble)
                {
                    this._defaultValue = (int)value;
                }
                else
                {
                    this._defaultValue = (double)value;
                }

                this.SetDefaultValue();
            }
        }

        public bool IsInteger
        {
            // Does not reformat the current text; only later formatting and the dot button follow
            // the new mode.
            set
            {
                this._bDouble = !value;
                this.UpdateBtnAbilitation();
            }
        }

        public object Value
        {
            get
            {
                return this._value;
            }
        }

        /// <summary>
        /// Raised by Enter after Value has been updated, so handlers can read Value straight away.
        /// </summary>
        public delegate void ConfirmEventHandler(object sender, EventArgs ea);

        public event ConfirmEventHandler Confirm;

        #endregion

        #region Main Buttons
        private void btnOK_MouseDown(object sender, MouseEventArgs e)
        {
            // The decimal branch parses with the invariant culture to match the "." that the dot
            // button inserts. The int branch uses the current culture.
            if (this._bDouble)
            {
                this._value = double.Parse(this.textBox.Text, System.Globalization.CultureInfo.InvariantCulture);
            }
            else
            {
                this._value = int.Parse(this.textBox.Text);
            }

            if (this.Confirm != null)
            {
                this.Confirm(this, new EventArgs());
            }          
        }
        #endregion

        #region Sign Buttons

        private void btnPlus_MouseDown(object sender, MouseEventArgs e)
        {
            // Any selection means the default text is still highlighted, so it is replaced by "0"
            // with the caret after it before the sign changes.
            if (this.textBox.SelectionLength != 0)
            {
                this.textBox.Text = "0";
                this._selectionIndex = 1;
            }

            this.RemoveMinus();
        }

        private void btnMinus_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.textBox.SelectionLength != 0)
            {
                this.textBox.Text = "0";
                this._selectionIndex = 1;
            }

            // Prepends "-" and moves the caret one step right so it stays on the same digit, e.g.
            // "0" with caret 1 becomes "-0" with caret 2.
            this.AddMinus();
        }
        #endregion

        #region 0-9 Buttons

        private void btn0_MouseDown(object sender, MouseEventArgs e)
        {
            bool bRemoveddMinus = this.RemoveMinus();
            bool bInsert = true;

            // No zero is placed in front of a leading digit: "12" with the caret at 0 stays
            // unchanged, while ".5" with the caret at 0 becomes "0.5".
            if (this.textBox.Text.Length > 0 && this._selectionIndex == 0 && this.textBox.Text[0] != '.')
            {
                bInsert = false;
            }
              
            // Blocks a second leading zero: "0" with the caret at 1 stays "0" instead of becoming
            // "00".
            if (this.textBox.Text.Length > 0 && this._selectionIndex == 1 && this.textBox.Text[0] == '0')
            {
                bInsert = false;
            }

            if (bInsert)
            {
                this.textBox.Text =  this.textBox.Text.Insert(this._selectionIndex, "0");
                this.textBox.SelectionStart = ++this._selectionIndex;
                this.textBox.SelectionLength = 0;
            }

            if (bRemoveddMinus)
            {
                this.AddMinus();
            }

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }

        private void btn1_MouseDown(object sender, MouseEventArgs e)
        {
            // The other digit buttons follow the same pattern: InsertNumber does the edit and the
            // button is then drawn as released.
            this.InsertNumber("1");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn2_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("2");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn3_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("3");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn4_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("4");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn5_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("5");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn6_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("6");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn7_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("7");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn8_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("8");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        private void btn9_MouseDown(object sender, MouseEventArgs e)
        {
            this.InsertNumber("9");

            ((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
        }
        #endregion

        #region Dot Buttons

        private void btnDot_MouseDown(object sender, MouseEventArgs e)
        {
            // Only one decimal point is allowed; later presses do nothing.
            if (this.textBox.Text.Contains("."))
            {
                return;
            }

            if (this.textBox.SelectionLength != 0)
            {
                this.textBox.Text = "";
                this._selectionIndex = 0;
            }

            this.textBox.Text = this.textBox.Text.Insert(this._selectionIndex, ".");
            this.textBox.SelectionStart = ++this._selectionIndex;
            this.textBox.SelectionLength = 0;
            // Placing the dot can leave too many decimals, e.g. with precision 4, "123456" with
            // the caret at 1 becomes "1.23456" and is cut to "1.2345".
            this.DecimalCut();
        }

        #endregion

        #region Movement in TextBoxs Text
        private void btnLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // Clamped at 0; setting SelectionLength to 0 also clears any highlight.
            this._selectionIndex = this._selectionIndex != 0 ? --this._selectionIndex : 0;
            this.textBox.SelectionStart = this._selectionIndex;
            this.textBox.SelectionLength = 0;
        }

        private void btnRight_MouseDown(object sender, MouseEventArgs e)
        {
            // Clamped at the text length, which is the position just after the last character.
            this._selectionIndex = this._selectionIndex != this.textBox.Text.Length ? ++this._selectionIndex : this._selectionIndex;
            this.textBox.SelectionStart = this._selectionIndex;
            this.textBox.SelectionLength = 0;
        }
        #endregion

        #region BackSpace Button

        private void btnCancel_MouseDown(object sender, MouseEventArgs e) 
        {
            // With the sign removed, the index counts digits only. E.g. "-12" with caret 3 becomes
            // "12" with caret 2, index 1 is removed to give "1", then AddMinus gives "-1" with
            // caret 2.
            bool remMin = this.RemoveMinus();

            int tempIndex = this._selectionIndex - 1;
            string temp = this.textBox.Text;
            // Caret at the start: there is nothing before it to delete.
            if (tempIndex == -1) 
            {
                return;
            }
            this.textBox.Text = temp.Remove(tempIndex, 1);
            this.textBox.SelectionStart = --this._selectionIndex;
            this.textBox.SelectionLength = 0;

            // Deleting the last digit leaves an empty string, which CheckZeros turns back into
            // "0".
            this.CheckZeros();

            if (remMin)
            {
                this.AddMinus();
            }
        }
        #endregion

        #region Private Methods 

        #region TextBox

        /// <summary>
        /// Collapses any selection the user makes with the mouse back to the tracked caret, so
        /// _selectionIndex stays in charge.
        /// </summary>
        private void ResetSelection()
        {
            this.textBox.SelectionStart = this._selectionIndex;
            this.textBox.SelectionLength = 0;
        }

        private void SetDefaultValue()
        {
            // The sign comes from the limits: with an upper limit below zero, a default of 5 is
            // shown as "-5"; with a lower limit above zero the absolute value is shown. In every
            // branch the whole text is selected so the first key press replaces it.
            if (this._upperLimit < 0)
            {
                this.textBox.Text = "-" + this.GetCorrectValue(Math.Abs(this._defaultValue));
                this.textBox.SelectionStart = 0;
                this.textBox.SelectionLength = this.textBox.Text.Length;
            }
            else if (this._lowerLimit > 0)
            {
                this.textBox.Text = this.GetCorrectValue(Math.Abs(this._defaultValue));
                this.textBox.SelectionStart = 0;
                this.textBox.SelectionLength = this.textBox.Text.Length;
            }

            else
            {
                this.textBox.Text = this.GetCorrectValue(this._defaultValue);
                this.textBox.SelectionStart = 0;
                this.textBox.SelectionLength = this.textBox.Text.Length;
            }
        }

        private string GetCorrectValue(double p)
        {
            string tempStr = "0.";
            string value;

            // Integer mode truncates through the cast, e.g. 2.7 gives "2".
            if (!this._bDouble)
            {
                value = ((int)p).ToString();
            }
            else
            {
                // Builds a format of "0." plus one '#' per decimal place; with precision 4,
                // "0.####" formats 1.5 as "1.5", 2.0 as "2" and 1.23456 as "1.2346".
                for (int i = 0; i < this._decimalPrecision; i++)
                {
                    tempStr += "#";
                }

                value = p.ToString(tempStr, System.Globalization.CultureInfo.InvariantCulture);
            }

            return value;
        }

        private void InsertNumber(string num)
        {
            bool replace = false;
            bool bReplacedd = false;

            this._bFirstMod = false;

            // Must be read before RemoveMinus, which sets SelectionLength to 0.
            if (this.textBox.SelectionLength != 0)
            {
                replace = true;
            }

            bReplacedd = this.RemoveMinus();

            if (replace)
            {
                this.textBox.Text = "";
                this._selectionIndex = 0;
            }
            this.textBox.Text = this.textBox.Text.Insert(this._selectionIndex, num);
            this.textBox.SelectionStart = ++this._selectionIndex;
            this.textBox.SelectionLength = 0;

            // Drops the zero the new digit follows, e.g. "0" with caret 1 plus "7" gives "07",
            // which becomes "7" with caret 1.
            this.CheckZeros();

            // The minus comes back unless a highlighted default was replaced while the upper limit
            // allows positives. So a highlighted "-3" becomes "7", but it becomes "-7" when the
            // upper limit is below zero.
            if (bReplacedd && !(replace && this._upperLimit >= 0))
            {
                this.AddMinus();
            }
            this.DecimalCut();
        }

        private void DecimalCut()
        {
            // Nothing to trim in integer mode or when there is no dot.
            if (!this._bDouble || !this.textBox.Text.Contains("."))
            {
                return;
            }
            
            int tempPoint = this.textBox.Text.IndexOf('.');

            // Counts the characters after the dot and drops the last one until at most
            // _decimalPrecision remain, e.g. "1.23456" (dot at 1, length 7, five decimals) is cut
            // to "1.2345". The caret is pulled back whenever it falls past the new end.
            while (this.textBox.Text.Length - 1 - tempPoint > this._decimalPrecision)
            {
                this.textBox.Text = this.textBox.Text.Remove(this.textBox.Text.Length - 1, 1);
                if (this._selectionIndex > this.textBox.Text.Length)
                {
                    this.textBox.SelectionStart = --this._selectionIndex;
                    this.textBox.SelectionLength = 0;
                }
                else
                {
                    this.textBox.SelectionStart = this._selectionIndex;
                    this.textBox.SelectionLength = 0;
                }
            }
        }

        private void AddMinus()
        {
            // Does nothing if the sign is already there, so callers can restore it without
            // checking.
            if (!this.textBox.Text.StartsWith("-"))
            {
                this.textBox.Text = this.textBox.Text.Insert(0, "-");
                this.textBox.SelectionStart = ++this._selectionIndex;
            }
        }

        /// <summary>
        /// Returns whether a sign was removed so the caller can restore it after editing; the caret
        /// moves back one, but not below 0.
        /// </summary>
        private bool RemoveMinus()
        {
            if (this.textBox.Text.StartsWith("-"))
            {
                this.textBox.Text = this.textBox.Text.Remove(0, 1);
                this.textBox.SelectionStart = --this._selectionIndex >= 0 ? this._selectionIndex : (this._selectionIndex = 0);
                this.textBox.SelectionLength = 0;

                return true;
            }

            return false;
        }

        private void CheckZeros()
        {
            int i;
            for (i = 0; i < this.textBox.Text.Length; )
            {
                // Removes leading zeros one at a time while the next character is not a dot, so
                // "007" becomes "7" while "0.5" and a lone "0" stay. The length check keeps Text[i
                // + 1] in range.
                if (this.textBox.Text.Length > 1 && this.textBox.Text[i] == '0' &&
                    this.textBox.Text[i + 1] != '.')
                {
                    this.textBox.Text = this.textBox.Text.Remove(i, 1);
                    // Keeps the caret on the same digit after the removal; a caret at 1 or 0 goes
                    // to 0.
                    this.textBox.SelectionStart = this._selectionIndex > 1 ? --this._selectionIndex : ( this._selectionIndex = 0);
                    this.textBox.SelectionLength = 0;
                }
                else
                {
                    break;
                }
            }

            if (this.textBox.Text.Length == 0)
            {
                this.textBox.Text = "0";
                this.textBox.SelectionStart = this._selectionIndex = 1;
                this.textBox.SelectionLength = 0;
            }
        }

        #region TextBox Events

        /// <summary>
        /// All three mouse events on the text box undo any selection made with the mouse.
        /// </summary>
        private void textBox_MouseDown(object sender, MouseEventArgs e)
        {
            this.ResetSelection();
        }

        private void textBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.ResetSelection();
        }

        private void textBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.ResetSelection();
        }

        private void textBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Before any digit has been typed, moving the mouse does not clear the highlighted
            // default.
            if (!this._bFirstMod)
            {
                this.ResetSelection();
            }
        }
        #endregion

        #endregion

        #region Buttons States

        private void UpdateBtnAbilitation()
        {
            // Sign buttons are disabled whenever the range does not allow both signs. This method
            // never enables a button, so one that has been disabled stays disabled even if the
            // limits later widen.
            if (this._lowerLimit >= 0 || this._upperLimit <= 0)
            {
                this.btnMinus.Enabled = false;
                this.btnPlus.Enabled = false;
            }
            
            if (!this._bDouble)
            {
                this.btnDot.Enabled = false;
            }
        }

        #endregion
        #endregion
    }
}
