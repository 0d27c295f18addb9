/*
 * Edits an int through the text box, parsing the whole text into value on every text change.
 * AddChar and the backspace rules keep the text a valid Int32 at all times. The decimal button is
 * disabled, and Backspace is the only key forwarded from IntegerKeyboardForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls.Keyboards
{
	public class IntegerNumericKeyboard : BaseNumericKeyboard<int>
	{
		public IntegerNumericKeyboard()
		{
			btnDot.Disable();
			limits = new LimitsRange( Int32.MinValue, Int32.MaxValue );
			initialValue = 0;
			textBox.Text = initialValue.ToString();
		}

		protected override int Zero {
			get { return 0; }
		}

		protected override void textBox_TextChanged( object sender, EventArgs e )
		{
			// This parse uses the current culture and has no fallback, so it depends on the edits
			// always leaving valid integer text.
			value = Int32.Parse( textBox.Text );
		}

		protected override void AddChar( char c ) {
			if (textBox.SelectedText.Length != 0)
                TBT = "0";
			int parsed;
			// A digit that would overflow Int32 is dropped; for example, "2147483647" plus '0'
			// fails TryParse and nothing changes. A text of "0" skips the check because it is
			// replaced.
			if (textBox.Text != "0" && !Int32.TryParse( textBox.Text + c.ToString(), out parsed ))
				return;
			if (textBox.Text == "0")
				textBox.Text = new string( c, 1 );
			else
				textBox.Text += c.ToString();
		}

		/// <summary>
		/// A selection resets to "0"; one character becomes "0"; a sign plus one digit, like "-7",
		/// becomes "0"; otherwise the last digit is removed, so "123" becomes "12".
		/// </summary>
		protected override void btnBackSpace_MouseDown( object sender, MouseEventArgs e )
		{
			if (textBox.SelectedText.Length != 0) {
				TBT = "0";
				return;
			}
			if (textBox.Text.Length == 1) {
				if(textBox.Text != "0")
					textBox.Text = "0";
				return;
			}
			if(textBox.Text.Length == 2 && textBox.Text[0] == '-')
			{
				textBox.Text = "0";
				return;
			}
			textBox.Text = textBox.Text.Remove(textBox.Text.Length - 1);
		}

		internal void IntegerNumericKeyboard_KeyDown( object sender, KeyEventArgs e ) {
			base.BaseNumericKeyboard_KeyDown( sender, e );
			// These events have to be tunneled down from the keyboard form
			switch (e.KeyCode) {
				case Keys.Back:
					btnBackSpace_MouseDown( null, null );
					break;
			}
		}
	}

}
