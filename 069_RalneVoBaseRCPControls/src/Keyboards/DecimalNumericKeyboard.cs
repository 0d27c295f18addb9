/*
 * Edits a double through the text TBT and re-parses the whole text into value whenever the text
 * box changes. Digit presses arrive through AddChar. Only this subclass wires the dot button, and
 * it allows a single decimal point. Backspace is limited to a few fixed cases so the text always
 * stays parseable. Physical keys forwarded from DecimalKeyboardForm reach the same handlers with a
 * null sender.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace RalneVo.Base.RCPControls.Keyboards
{
	public class DecimalNumericKeyboard : BaseNumericKeyboard<double>
	{
		public DecimalNumericKeyboard()
		{
			// The limits span the full double range, so no narrower bound applies unless it is
			// changed later.
			limits = new LimitsRange( Double.MinValue, Double.MaxValue );
			initialValue = 0;
			TBT = initialValue.ToString();
			btnDot.MouseDown += new MouseEventHandler( btnDot_MouseDown );
		}

		protected override Double Zero {
			get { return 0; }
		}

		protected override void textBox_TextChanged( object sender, EventArgs e )
		{
			// The invariant culture makes '.' the separator whatever the locale. A trailing point,
			// as in "12.", still parses, giving 12.
			value = Double.Parse( TBT, System.Globalization.CultureInfo.InvariantCulture );
		}

		/// <summary>
		/// Any selection means the text is replaced, so editing restarts from "0". A lone "0" is
		/// replaced, not extended: '5' gives "5", and '.' gives "0." so the leading zero is kept.
		/// Any other text gets the character appended, so "12" plus '3' gives "123".
		/// </summary>
		protected override void AddChar( char c ) {
			if (textBox.SelectedText.Length != 0)
                TBT = "0";
			if (TBT == "0")
				TBT = (c == '.') ? "0." : new string( c, 1 );
			else
				TBT += c.ToString();
		}

		#region Button Events

		void btnDot_MouseDown( object sender, MouseEventArgs e )
		{
			// A second point is ignored; the button is only released.
			if(TBT.IndexOf('.') != -1)
			{
				// The sender is null when the call comes from a physical key, so there is no
				// button to release.
				if(sender != null)
					((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
				return;
			}
			AddChar( '.' );
			if (sender != null)
				((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
		}

		/// <summary>
		/// Cases in order: a selection resets to "0"; a single character becomes "0"; a sign plus
		/// one digit, like "-5", becomes "0"; a four-character "-0.x" becomes "0". Otherwise the
		/// last character is dropped, so "12.5" becomes "12.". Every path releases the pressed
		/// button when there is one.
		/// </summary>
		protected override void btnBackSpace_MouseDown( object sender, MouseEventArgs e )
		{
			if (textBox.SelectedText.Length != 0) {
				TBT = "0";
				if (sender != null)
					((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
				return;
			}
			if (TBT.Length == 1) {
				if(TBT != "0")
					TBT = "0";
				if (sender != null)
					((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
				return;
			}
			if(TBT.Length == 2 && TBT[0] == '-')
			{
				TBT = "0";
				if (sender != null)
					((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
				return;
			}
			if(TBT.Length == 4 && TBT.Substring( 0, 3 ) == "-0.")
			{
				TBT = "0";
				if (sender != null)
					((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
				return;
			}
			TBT = TBT.Remove( TBT.Length - 1 );
			if (sender != null)
				((Buttons.RCPButton)sender).ButtonState = Buttons.RCPButton.RCPButtonState.Released;
		}

		#endregion

		internal void DecimalNumericKeyboard_KeyDown( object sender, KeyEventArgs e ) {
			// The base handler runs first. Backspace and the decimal key are then handled here,
			// with a null sender.
			base.BaseNumericKeyboard_KeyDown( sender, e );
			// These events have to be tunneled down from the keyboard form
			switch (e.KeyCode) {
				case Keys.Back:
					btnBackSpace_MouseDown( null, null );
					break;
				case Keys.Decimal:
					btnDot_MouseDown( null, null );
					break;
			}
		}
	}
}
