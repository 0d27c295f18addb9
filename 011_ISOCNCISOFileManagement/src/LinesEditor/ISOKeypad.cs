/*
 * A touch keypad control for typing program characters: eighteen two-character buttons and one
 * backspace button sit on a rounded panel that fills the control. A mouse-down on any character
 * button goes through one shared handler, which raises ButtonPressed with that button's BL and TR
 * characters and then sets the button back to Released. Backspace, whether clicked or typed on the
 * keyboard, goes through a single handler that raises BackspacePresssed. Other typed characters
 * are uppercased and offered to each button in turn.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.RCPControls;
using RalneVo.Base.RCPControls.Buttons;

namespace ISOCNC.ISOFileManagement.LinesEditor
{
	public partial class ISOKeypad : UserControl
	{
		#region Costructor

		public ISOKeypad()
		{
			InitializeComponent();
		}

		#endregion
		#region Event Handling

		public sealed class ButtonPressedEventArgs : EventArgs
		{
			#region Costructor

			/// <summary>
			/// Internal, so only code in this assembly can create these arguments; both characters
			/// are fixed from then on.
			/// </summary>
			internal ButtonPressedEventArgs(char bl, char tr)
			{
				blChar = bl;
				trChar = tr;
			}

			#endregion
			#region Properties

			char blChar = '\x0';
			public char BLChar { get { return blChar; } }

			char trChar = '\x0';
			public char TRChar { get { return trChar; } }

			#endregion

			/// <summary>
			/// For example, BL 'G' and TR '+' give "Characters: BL: [ G ], TR: [ + ]".
			/// </summary>
			public override string ToString()
			{
				string s1 = "TR: [ " + trChar.ToString() + " ]";
				string s2 = "BL: [ " + blChar.ToString() + " ]";
				return "Characters: " + s2 + ", " + s1;
			}
		}

		[Description("Permette di conoscere quando viene premuto un pulsante.")]
		public event ButtonPressedHandler ButtonPressed;

		[Description("Permette di conoscere quando viene premuto il pulsante di backspace.")]
		public event EventHandler BackspacePresssed;

		/// <summary>
		/// Shared by all eighteen character buttons; the cast means it must be wired only to
		/// RCPDoubleCharacterButton instances. The button is reset to Released even when nobody
		/// subscribes.
		/// </summary>
		private void ptr_1_1_MouseDown(object sender, MouseEventArgs e)
		{
			RCPDoubleCharacterButton b = (RCPDoubleCharacterButton)sender;
			if (ButtonPressed != null)
			{
				ButtonPressedEventArgs params1 = new ButtonPressedEventArgs(b.Chars.BL.Character, b.Chars.TR.Character);
				ButtonPressed(this, params1);
			}
			b.ButtonState = RCPButton.RCPButtonState.Released;
		}

		/// <summary>
		/// BackSpacePressed also calls this, with a null MouseEventArgs; that works only because e
		/// is never read here.
		/// </summary>
		private void ptr_backspace_MouseDown(object sender, MouseEventArgs e)
		{
			RCPTextButton b = (RCPTextButton)sender;
			if (BackspacePresssed != null) BackspacePresssed(this, new EventArgs());
			b.ButtonState = RCPButton.RCPButtonState.Released;
		}

		#endregion
		#region Event Handling

		/// <summary>
		/// Each designer-wired button forwards to the shared handler, so a new character button
		/// needs one of these one-line handlers added.
		/// </summary>
		private void ptr_Y_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_X_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_Z_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_S_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_F_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_T_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_A_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_P_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_V_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_Q_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_J_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_B_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_I_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_C_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_K_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_R_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_G_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }
		private void ptr_M_MouseDown(object sender, MouseEventArgs e) { ptr_1_1_MouseDown(sender, e); }

		private void ptr_BackSpace_MouseDown(object sender, MouseEventArgs e) { ptr_backspace_MouseDown(sender, e); }

		/// <summary>
		/// Only Backspace is handled here; printable characters arrive through KeyPress instead.
		/// </summary>
		private void ISOKeypad_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Back) BackSpacePressed();
		}

		/// <summary>
		/// Uppercasing lets a typed 'g' match a button whose letter is 'G'.
		/// </summary>
		private void ISOKeypad_KeyPress(object sender, KeyPressEventArgs e)
		{
			ProcessCharInput(char.ToUpper(e.KeyChar));
		}

		#endregion
		#region Methods

		/// <summary>
		/// A space returns true before any button is asked, even though F, S, Y and Z carry ' ' as
		/// their TR character. Otherwise the || chain stops at the first button that returns true,
		/// in the order G, X, A, I, P, M, Y, B, J, Q, Z, C, K, R, F, S, T, V. KeyPress ignores the
		/// result.
		/// </summary>
		private bool ProcessCharInput(char c)
		{
			if (c == ' ') return true;
			return
				ptr_G.ProcessCharInput(c) ||
				ptr_X.ProcessCharInput(c) ||
				ptr_A.ProcessCharInput(c) ||
				ptr_I.ProcessCharInput(c) ||
				ptr_P.ProcessCharInput(c) ||
				ptr_M.ProcessCharInput(c) ||
				ptr_Y.ProcessCharInput(c) ||
				ptr_B.ProcessCharInput(c) ||
				ptr_J.ProcessCharInput(c) ||
				ptr_Q.ProcessCharInput(c) ||
				ptr_Z.ProcessCharInput(c) ||
				ptr_C.ProcessCharInput(c) ||
				ptr_K.ProcessCharInput(c) ||
				ptr_R.ProcessCharInput(c) ||
				ptr_F.ProcessCharInput(c) ||
				ptr_S.ProcessCharInput(c) ||
				ptr_T.ProcessCharInput(c) ||
				ptr_V.ProcessCharInput(c);
		}

		private void BackSpacePressed()
		{
			// Passing ptr_BACK as the sender keeps the RCPTextButton cast valid, so that button is
			// reset to Released just as it would be after a click.
			ptr_backspace_MouseDown(ptr_BACK, null);
		}

		#endregion
		#region Component Designer

		private IContainer components = null;

		private RoundedCornersPanel roundedCornersPanel1;
		private RCPDoubleCharacterButton ptr_G;
		private RCPDoubleCharacterButton ptr_X;
		private RCPDoubleCharacterButton ptr_A;
		private RCPDoubleCharacterButton ptr_I;
		private RCPDoubleCharacterButton ptr_P;
		private RCPDoubleCharacterButton ptr_M;
		private RCPDoubleCharacterButton ptr_Y;
		private RCPDoubleCharacterButton ptr_B;
		private RCPDoubleCharacterButton ptr_J;
		private RCPDoubleCharacterButton ptr_Q;
		private RCPTextButton ptr_BACK;
		private RCPDoubleCharacterButton ptr_Z;
		private RCPDoubleCharacterButton ptr_C;
		private RCPDoubleCharacterButton ptr_K;
		private RCPDoubleCharacterButton ptr_R;
		private RCPDoubleCharacterButton ptr_F;
		private RCPDoubleCharacterButton ptr_S;
		private RCPDoubleCharacterButton ptr_T;
		private RCPDoubleCharacterButton ptr_V;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Buttons sit on a 62-pixel pitch (60 wide plus 2 spare), in columns at x 3, 65, 127, 189
		/// and 251 and rows at y 3, 65, 127 and 189. ptr_T is 122 wide (60 + 2 + 60), so it spans
		/// two columns. The panel's 315 by 252 size matches the control's own size.
		/// </summary>
		private void InitializeComponent()
		{
			this.roundedCornersPanel1 = new RoundedCornersPanel();
			this.ptr_V = new RCPDoubleCharacterButton();
			this.ptr_R = new RCPDoubleCharacterButton();
			this.ptr_Q = new RCPDoubleCharacterButton();
			this.ptr_P = new RCPDoubleCharacterButton();
			this.ptr_T = new RCPDoubleCharacterButton();
			this.ptr_K = new RCPDoubleCharacterButton();
			this.ptr_J = new RCPDoubleCharacterButton();
			this.ptr_C = new RCPDoubleCharacterButton();
			this.ptr_I = new RCPDoubleCharacterButton();
			this.ptr_B = new RCPDoubleCharacterButton();
			this.ptr_A = new RCPDoubleCharacterButton();
			this.ptr_S = new RCPDoubleCharacterButton();
			this.ptr_F = new RCPDoubleCharacterButton();
			this.ptr_Z = new RCPDoubleCharacterButton();
			this.ptr_Y = new RCPDoubleCharacterButton();
			this.ptr_BACK = new RCPTextButton();
			this.ptr_X = new RCPDoubleCharacterButton();
			this.ptr_M = new RCPDoubleCharacterButton();
			this.ptr_G = new RCPDoubleCharacterButton();
			this.roundedCornersPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// roundedCornersPanel1
			// 
			this.roundedCornersPanel1.Background.Color1 = Color.Gray;
			this.roundedCornersPanel1.Border.Color = SystemColors.WindowFrame;
			this.roundedCornersPanel1.Controls.Add(this.ptr_V);
			this.roundedCornersPanel1.Controls.Add(this.ptr_R);
			this.roundedCornersPanel1.Controls.Add(this.ptr_Q);
			this.roundedCornersPanel1.Controls.Add(this.ptr_P);
			this.roundedCornersPanel1.Controls.Add(this.ptr_T);
			this.roundedCornersPanel1.Controls.Add(this.ptr_K);
			this.roundedCornersPanel1.Controls.Add(this.ptr_J);
			this.roundedCornersPanel1.Controls.Add(this.ptr_C);
			this.roundedCornersPanel1.Controls.Add(this.ptr_I);
			this.roundedCornersPanel1.Controls.Add(this.ptr_B);
			this.roundedCornersPanel1.Controls.Add(this.ptr_A);
			this.roundedCornersPanel1.Controls.Add(this.ptr_S);
			this.roundedCornersPanel1.Controls.Add(this.ptr_F);
			this.roundedCornersPanel1.Controls.Add(this.ptr_Z);
			this.roundedCornersPanel1.Controls.Add(this.ptr_Y);
			this.roundedCornersPanel1.Controls.Add(this.ptr_BACK);
			this.roundedCornersPanel1.Controls.Add(this.ptr_X);
			this.roundedCornersPanel1.Controls.Add(this.ptr_M);
			this.roundedCornersPanel1.Controls.Add(this.ptr_G);
			this.roundedCornersPanel1.Dock = DockStyle.Fill;
			this.roundedCornersPanel1.Location = new Point(0, 0);
			this.roundedCornersPanel1.Name = "roundedCornersPanel1";
			this.roundedCornersPanel1.Size = new Size(315, 252);
			this.roundedCornersPanel1.TabIndex = 0;
			// 
			// ptr_V
			// 
			this.ptr_V.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_V.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_V.Chars.BL.Character = 'V';
			this.ptr_V.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_V.Chars.TR.Character = '.';
			this.ptr_V.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_V.Enabled = true;
			this.ptr_V.Location = new Point(251, 189);
			this.ptr_V.Name = "ptr_V";
			this.ptr_V.Padding = new Padding(2);
			this.ptr_V.Size = new Size(60, 60);
			this.ptr_V.TabIndex = 19;
			this.ptr_V.MouseDown += new MouseEventHandler(this.ptr_V_MouseDown);
			// 
			// ptr_R
			// 
			this.ptr_R.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_R.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_R.Chars.BL.Character = 'R';
			this.ptr_R.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_R.Chars.TR.Character = '3';
			this.ptr_R.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_R.Enabled = true;
			this.ptr_R.Location = new Point(251, 127);
			this.ptr_R.Name = "ptr_R";
			this.ptr_R.Padding = new Padding(2);
			this.ptr_R.Size = new Size(60, 60);
			this.ptr_R.TabIndex = 18;
			this.ptr_R.MouseDown += new MouseEventHandler(this.ptr_R_MouseDown);
			// 
			// ptr_Q
			// 
			this.ptr_Q.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_Q.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_Q.Chars.BL.Character = 'Q';
			this.ptr_Q.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_Q.Chars.TR.Character = '6';
			this.ptr_Q.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_Q.Enabled = true;
			this.ptr_Q.Location = new Point(251, 65);
			this.ptr_Q.Name = "ptr_Q";
			this.ptr_Q.Padding = new Padding(2);
			this.ptr_Q.Size = new Size(60, 60);
			this.ptr_Q.TabIndex = 17;
			this.ptr_Q.MouseDown += new MouseEventHandler(this.ptr_Q_MouseDown);
			// 
			// ptr_P
			// 
			this.ptr_P.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_P.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_P.Chars.BL.Character = 'P';
			this.ptr_P.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_P.Chars.TR.Character = '9';
			this.ptr_P.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_P.Enabled = true;
			this.ptr_P.Location = new Point(251, 3);
			this.ptr_P.Name = "ptr_P";
			this.ptr_P.Padding = new Padding(2);
			this.ptr_P.Size = new Size(60, 60);
			this.ptr_P.TabIndex = 16;
			this.ptr_P.MouseDown += new MouseEventHandler(this.ptr_P_MouseDown);
			// 
			// ptr_T
			// 
			this.ptr_T.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_T.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_T.Chars.BL.Character = 'T';
			this.ptr_T.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_T.Chars.TR.Character = '0';
			this.ptr_T.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_T.Enabled = true;
			this.ptr_T.Location = new Point(127, 189);
			this.ptr_T.Name = "ptr_T";
			this.ptr_T.Padding = new Padding(2);
			this.ptr_T.Size = new Size(122, 60);
			this.ptr_T.TabIndex = 11;
			this.ptr_T.MouseDown += new MouseEventHandler(this.ptr_T_MouseDown);
			// 
			// ptr_K
			// 
			this.ptr_K.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_K.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_K.Chars.BL.Character = 'K';
			this.ptr_K.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_K.Chars.TR.Character = '2';
			this.ptr_K.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_K.Enabled = true;
			this.ptr_K.Location = new Point(189, 127);
			this.ptr_K.Name = "ptr_K";
			this.ptr_K.Padding = new Padding(2);
			this.ptr_K.Size = new Size(60, 60);
			this.ptr_K.TabIndex = 14;
			this.ptr_K.MouseDown += new MouseEventHandler(this.ptr_K_MouseDown);
			// 
			// ptr_J
			// 
			this.ptr_J.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_J.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_J.Chars.BL.Character = 'J';
			this.ptr_J.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_J.Chars.TR.Character = '5';
			this.ptr_J.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_J.Enabled = true;
			this.ptr_J.Location = new Point(189, 65);
			this.ptr_J.Name = "ptr_J";
			this.ptr_J.Padding = new Padding(2);
			this.ptr_J.Size = new Size(60, 60);
			this.ptr_J.TabIndex = 13;
			this.ptr_J.MouseDown += new MouseEventHandler(this.ptr_J_MouseDown);
			// 
			// ptr_C
			// 
			this.ptr_C.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_C.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_C.Chars.BL.Character = 'C';
			this.ptr_C.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_C.Chars.TR.Character = '1';
			this.ptr_C.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_C.Enabled = true;
			this.ptr_C.Location = new Point(127, 127);
			this.ptr_C.Name = "ptr_C";
			this.ptr_C.Padding = new Padding(2);
			this.ptr_C.Size = new Size(60, 60);
			this.ptr_C.TabIndex = 10;
			this.ptr_C.MouseDown += new MouseEventHandler(this.ptr_C_MouseDown);
			// 
			// ptr_I
			// 
			this.ptr_I.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_I.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_I.Chars.BL.Character = 'I';
			this.ptr_I.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_I.Chars.TR.Character = '8';
			this.ptr_I.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_I.Enabled = true;
			this.ptr_I.Location = new Point(189, 3);
			this.ptr_I.Name = "ptr_I";
			this.ptr_I.Padding = new Padding(2);
			this.ptr_I.Size = new Size(60, 60);
			this.ptr_I.TabIndex = 12;
			this.ptr_I.MouseDown += new MouseEventHandler(this.ptr_I_MouseDown);
			// 
			// ptr_B
			// 
			this.ptr_B.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_B.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_B.Chars.BL.Character = 'B';
			this.ptr_B.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_B.Chars.TR.Character = '4';
			this.ptr_B.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_B.Enabled = true;
			this.ptr_B.Location = new Point(127, 65);
			this.ptr_B.Name = "ptr_B";
			this.ptr_B.Padding = new Padding(2);
			this.ptr_B.Size = new Size(60, 60);
			this.ptr_B.TabIndex = 9;
			this.ptr_B.MouseDown += new MouseEventHandler(this.ptr_B_MouseDown);
			// 
			// ptr_A
			// 
			this.ptr_A.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_A.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_A.Chars.BL.Character = 'A';
			this.ptr_A.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_A.Chars.TR.Character = '7';
			this.ptr_A.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_A.Enabled = true;
			this.ptr_A.Location = new Point(127, 3);
			this.ptr_A.Name = "ptr_A";
			this.ptr_A.Padding = new Padding(2);
			this.ptr_A.Size = new Size(60, 60);
			this.ptr_A.TabIndex = 8;
			this.ptr_A.MouseDown += new MouseEventHandler(this.ptr_A_MouseDown);
			// 
			// ptr_S
			// 
			this.ptr_S.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_S.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_S.Chars.BL.Character = 'S';
			this.ptr_S.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_S.Chars.TR.Character = ' ';
			this.ptr_S.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_S.Enabled = true;
			this.ptr_S.Location = new Point(65, 189);
			this.ptr_S.Name = "ptr_S";
			this.ptr_S.Padding = new Padding(2);
			this.ptr_S.Size = new Size(60, 60);
			this.ptr_S.TabIndex = 7;
			this.ptr_S.MouseDown += new MouseEventHandler(this.ptr_S_MouseDown);
			// 
			// ptr_F
			// 
			this.ptr_F.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_F.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_F.Chars.BL.Character = 'F';
			this.ptr_F.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_F.Chars.TR.Character = ' ';
			this.ptr_F.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_F.Enabled = true;
			this.ptr_F.Location = new Point(3, 189);
			this.ptr_F.Name = "ptr_F";
			this.ptr_F.Padding = new Padding(2);
			this.ptr_F.Size = new Size(60, 60);
			this.ptr_F.TabIndex = 3;
			this.ptr_F.MouseDown += new MouseEventHandler(this.ptr_F_MouseDown);
			// 
			// ptr_Z
			// 
			this.ptr_Z.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_Z.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_Z.Chars.BL.Character = 'Z';
			this.ptr_Z.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_Z.Chars.TR.Character = ' ';
			this.ptr_Z.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_Z.Enabled = true;
			this.ptr_Z.Location = new Point(65, 127);
			this.ptr_Z.Name = "ptr_Z";
			this.ptr_Z.Padding = new Padding(2);
			this.ptr_Z.Size = new Size(60, 60);
			this.ptr_Z.TabIndex = 6;
			this.ptr_Z.MouseDown += new MouseEventHandler(this.ptr_Z_MouseDown);
			// 
			// ptr_Y
			// 
			this.ptr_Y.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_Y.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_Y.Chars.BL.Character = 'Y';
			this.ptr_Y.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_Y.Chars.TR.Character = ' ';
			this.ptr_Y.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_Y.Enabled = true;
			this.ptr_Y.Location = new Point(65, 65);
			this.ptr_Y.Name = "ptr_Y";
			this.ptr_Y.Padding = new Padding(2);
			this.ptr_Y.Size = new Size(60, 60);
			this.ptr_Y.TabIndex = 5;
			this.ptr_Y.MouseDown += new MouseEventHandler(this.ptr_Y_MouseDown);
			// 
			// ptr_BACK
			// 
			this.ptr_BACK.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_BACK.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_BACK.Enabled = true;
			this.ptr_BACK.Location = new Point(3, 127);
			this.ptr_BACK.Name = "ptr_BACK";
			this.ptr_BACK.Padding = new Padding(2);
			this.ptr_BACK.Size = new Size(60, 60);
			this.ptr_BACK.TabIndex = 2;
			this.ptr_BACK.TextContent = "BACKSPACE";
			this.ptr_BACK.TextFont = new Font("Microsoft Sans Serif", 6.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_BACK.MouseDown += new MouseEventHandler(this.ptr_BackSpace_MouseDown);
			// 
			// ptr_X
			// 
			this.ptr_X.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_X.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_X.Chars.BL.Character = 'X';
			this.ptr_X.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_X.Chars.TR.Character = '=';
			this.ptr_X.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_X.Enabled = true;
			this.ptr_X.Location = new Point(65, 3);
			this.ptr_X.Name = "ptr_X";
			this.ptr_X.Padding = new Padding(2);
			this.ptr_X.Size = new Size(60, 60);
			this.ptr_X.TabIndex = 4;
			this.ptr_X.MouseDown += new MouseEventHandler(this.ptr_X_MouseDown);
			// 
			// ptr_M
			// 
			this.ptr_M.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_M.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_M.Chars.BL.Character = 'M';
			this.ptr_M.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_M.Chars.TR.Character = '-';
			this.ptr_M.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_M.Enabled = true;
			this.ptr_M.Location = new Point(3, 65);
			this.ptr_M.Name = "ptr_M";
			this.ptr_M.Padding = new Padding(2);
			this.ptr_M.Size = new Size(60, 60);
			this.ptr_M.TabIndex = 1;
			this.ptr_M.MouseDown += new MouseEventHandler(this.ptr_M_MouseDown);
			// 
			// ptr_G
			// 
			this.ptr_G.Background.Color1 = Color.FromArgb(7, 91, 160);
			this.ptr_G.Background.Color2 = Color.FromArgb(6, 78, 136);
			this.ptr_G.Chars.BL.Character = 'G';
			this.ptr_G.Chars.BL.ReleasedButtonCharColor = Color.White;
			this.ptr_G.Chars.TR.Character = '+';
			this.ptr_G.CharsCommonFont = new Font("Microsoft Sans Serif", 20F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.ptr_G.Enabled = true;
			this.ptr_G.Location = new Point(3, 3);
			this.ptr_G.Name = "ptr_G";
			this.ptr_G.Padding = new Padding(2);
			this.ptr_G.Size = new Size(60, 60);
			this.ptr_G.TabIndex = 0;
			this.ptr_G.MouseDown += new MouseEventHandler(this.ptr_G_MouseDown);
			// 
			// ISOKeypad
			// 
			this.BackColor = Color.Transparent;
			this.Controls.Add(this.roundedCornersPanel1);
			this.Name = "ISOKeypad";
			this.Size = new Size(315, 252);
			this.KeyPress += new KeyPressEventHandler(this.ISOKeypad_KeyPress);
			this.KeyDown += new KeyEventHandler(this.ISOKeypad_KeyDown);
			this.roundedCornersPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
