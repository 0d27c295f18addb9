/*
 * Lays out RegisterLabel controls in columns, filled top to bottom, with as many rows as fit the
 * panel height. Each label shows the register whose index it holds. The nested RegisterValues
 * keeps one double per label and pushes each value it is given to every label that shows that
 * index. Changing RegisterCount disposes or creates labels and then replaces RegisterValues, so
 * all stored values start again at zero. Double-clicking a label opens a keyboard dialog that
 * takes a 1-based register number. Resizing lays the labels out again and right-aligns the visible
 * ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using App.RegisterLabels;
using RalneVo.Base.RCPControls.Keyboards;

namespace RegisterPanels
{
	// Panello analogico per la rappresentazione degli indirizzi
	class RegisterPanel : UserControl
	{
		[System.ComponentModel.Browsable( false )]
		public RegisterValues Values {
			get {
				return registerValues;
			}
		}

		private RegisterValues registerValues;
		private RegisterLabel[] labels;
		private static Size labelSize;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Appends "index; " for each label and then removes the last character. For indices 0 and
		/// 1 this gives "0; 1;", which keeps the trailing semicolon and drops the trailing space.
		/// </summary>
		public string GetRegisterString()
		{
			string text = "";
			foreach( RegisterLabel label in labels ) {
				text += label.RegisterIndex + "; ";
			}
			return text.Length > 0 ? text.Remove( text.Length - 1 ) : text;
		}

		/// <summary>
		/// Parts are matched to labels by position, so extra parts are ignored and labels past the
		/// last part keep their index. ushort.Parse accepts the leading space in " 1". Any failure,
		/// including a null string, is rethrown as ArgumentException.
		/// </summary>
		public void SetRegisterString( string value )
		{
			try {
				string[] parts = value.Split( ';' );
				for( int index = 0; index < labels.Length; index++ ) {
					if( parts.Length <= index ) {
						break;
					}
					labels[ index ].RegisterIndex = ushort.Parse( parts[ index ] );
				}
			} catch( Exception ex ) {
				throw new ArgumentException( ex.Message, ex );
			}
		}

		[System.ComponentModel.DefaultValue( typeof( ushort ), "30" )]
		[System.ComponentModel.Description( "Numero dei registri dei quali vengono mostrati i visualizzatori." )]
		public ushort RegisterCount {
			get {
				return (ushort)labels.Length;
			}
			set {
				if( value == labels.Length ) {
					return;
				}
				// Labels past the new count are unhooked, removed and disposed before the first
				// value labels are copied into a smaller array.
				if( value < labels.Length ) {
					for( ushort index = value; index < labels.Length; index++ ) {
						labels[ index ].RegisterDoubleClick -= OnRegisterDoubleClick;
						Controls.Remove( labels[ index ] );
						labels[ index ].Dispose();
					}
					RegisterLabel[] newLabels = new RegisterLabel[ value ];
					Array.Copy( labels, newLabels, value );
					labels = newLabels;
				} else {
					RegisterLabel[] newLabels = new RegisterLabel[ value ];
					Array.Copy( labels, newLabels, labels.Length );
					for( ushort index = (ushort)labels.Length; index < value; index++ ) {
						RegisterLabel label = CreateRegisterLabel( index );
						label.RegisterDoubleClick += OnRegisterDoubleClick;
						newLabels[ index ] = label;
						Controls.Add( label );
					}
					labels = newLabels;
				}
				// The new RegisterValues is sized to the new count, and its values start at zero.
				// The labels keep whatever value they were showing.
				registerValues = new RegisterValues( this );
			}
		}

		public RegisterPanel( ushort n )
		{
			InitializeComponent();
			
			labels = new RegisterLabel[ n ];
			for( ushort i = 0; i < n; i++ ) {
				RegisterLabel label = CreateRegisterLabel( i );
				label.RegisterDoubleClick += OnRegisterDoubleClick;
				labels[ i ] = label;
				Controls.Add( label );
			}
			registerValues = new RegisterValues( this );
		}

		// chiamato quando l'utente schiaccia il visualizzatore
		private void OnRegisterDoubleClick( object sender, EventArgs e )
		{
			// The dialog works with 1-based numbers. With 30 labels, entering 5 selects index 4,
			// while entering 0 or 31 falls outside 0 to 29 and is ignored.
			IntegerKeyboardForm keyboard = new IntegerKeyboardForm( ( (RegisterLabel)sender ).RegisterIndex + 1 );
			keyboard.FormCaption = "Registro";
			if( keyboard.ShowDialog() == DialogResult.OK ) {
				int index = keyboard.Value - 1;
				if( index >= 0 && index < labels.Length ) {
					( (RegisterLabel)sender ).RegisterIndex = (ushort)index;
					( (RegisterLabel)sender ).IndicatorValue = registerValues.GetValue( (ushort)index );
				}
			}
			keyboard.Dispose();
		}
		public RegisterPanel() : this( 30 )
		{
		}

		private Point GetRegisterLocation( ushort index )
		{
			// Math.Max keeps at least one row on a very short panel. At the default height of 221,
			// 220 / 31 gives 7 rows, so index 9 lands in column 1, row 2, at (182, 63).
			int rows = Math.Max( 1, ( Size.Height - 1 ) / ( labelSize.Height + 1 ) );
			int column = (int)index / rows;
			int row = (int)index - rows * column;
			return new Point( 1 + ( 1 + labelSize.Width ) * column, 1 + ( 1 + labelSize.Height ) * row );
		}

		private RegisterLabel CreateRegisterLabel( ushort index )
		{
			RegisterLabel label = new RegisterLabel( index );
			label.BackColor = Color.Transparent;
			label.Location = GetRegisterLocation( index );
			label.Name = "registerControl" + index.ToString();
			label.Size = new Size( 180, 30 );
			label.TabIndex = index;
			label.IndicatorValue = 0d;
			return label;
		}

		private void LayoutRegisters()
		{
			for( ushort i = 0; i < labels.Length; i++ ) {
				labels[ i ].Location = GetRegisterLocation( i );
			}
		}

		private void RegisterPanel_SizeChanged( object sender, EventArgs e )
		{
			if( registerValues == null ) return;	// under Mono the layout of InitializeComponent already raises SizeChanged
			LayoutRegisters();
			// LayoutRegisters first resets every X to its grid position. Without that step, each
			// resize would add its right-align offset on top of the previous one.
			registerValues.RightAlignRegisters();
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ReportAndCycles
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "ReportAndCycles";
			this.Size = new System.Drawing.Size(607, 221);
			this.SizeChanged += new System.EventHandler(this.RegisterPanel_SizeChanged);
			this.ResumeLayout(false);
		}

		static RegisterPanel()
		{
			// Must match the 180×30 that CreateRegisterLabel gives each label, because the layout
			// maths uses this value and not each label's actual size.
			labelSize = new Size( 180, 30 );
		}

		public class RegisterValues
		{
			// names of the other version that MachineStatusVisualizer calls
			public void SetRegistryValue( ushort index, double value ) { SetValue( index, value ); }
			public int GetRegistryValuesLength() { return GetCount(); }
			public double GetValue( ushort index )
			{
				return values[ index ];
			}

			/// <summary>
			/// Several labels can show the same index, and every one of them is updated. An index
			/// at or beyond the label count throws IndexOutOfRangeException from the array.
			/// </summary>
			public void SetValue( ushort index, double value )
			{
				values[ index ] = value;
				foreach( RegisterLabel label in panel.labels ) {
					if( label.RegisterIndex == index ) {
						label.IndicatorValue = value;
					}
				}
			}

			public int GetCount()
			{
				return panel.labels.Length;
			}

			private double[] values;
			private RegisterPanel panel;
			private int offset;

			public RegisterValues( RegisterPanel owner )
			{
				panel = owner;
				values = new double[ owner.RegisterCount ];
				panel.DoubleBuffered = true;
			}

			/// <summary>
			/// Hides every label whose right edge passes the panel width and records the right edge
			/// of the last visible label, which is the rightmost visible column. It then shifts all
			/// labels, hidden ones too, by the width minus that edge minus 3. At width 607, columns
			/// end at 181, 362, 543 and 724, so the last column is hidden and the offset is 607 −
			/// 543 − 3 = 61. If no label is visible, the offset is the width minus 3.
			/// </summary>
			public void RightAlignRegisters()
			{
				int right = 0;
				for( int i = 0; i < panel.labels.Length; i++ ) {
					if( panel.labels[ i ].Location.X + panel.labels[ i ].Width > panel.Width ) {
						panel.labels[ i ].Visible = false;
					} else {
						panel.labels[ i ].Visible = true;
						right = panel.labels[ i ].Location.X + panel.labels[ i ].Width;
					}
				}
				offset = panel.Width - right - 3;
				for( int i = 0; i < panel.labels.Length; i++ ) {
					panel.labels[ i ].Location = new Point( panel.labels[ i ].Location.X + offset, panel.labels[ i ].Location.Y );
				}
			}
		}
	}
}
