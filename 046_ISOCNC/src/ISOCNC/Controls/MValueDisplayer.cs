using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ISOCNC.Controls
{
	/// <summary>
	/// Visualizza i valori di funzione M.
	/// </summary>
	public class MValueDisplayer : Label
	{
		private List<uint> mValues;		// lista dei valori M standard

		private uint value;				// valore corrente
		private delegate void ValueDelegate(uint value);
		private ValueDelegate updateValue;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Costruisce il visualizzatore dei valori M ed eventualmente aggiunge alcuni valori M alla lista.
		/// </summary>
		public MValueDisplayer()
		{
			InitializeComponent();
			
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte) (0));
			TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Text = "";
			this.ForeColor = System.Drawing.Color.YellowGreen;

			mValues = new List<uint>();

			updateValue = new ValueDelegate(updateValueDelegate);
		}

		public MValueDisplayer(uint[] values)
			: this()
		{
			mValues.AddRange(values);
		}

		private void updateValueDelegate(uint value)
		{
			// Zero means "no M function" and clears the label; any other value shows as e.g. 7 ->
			// "M7".
			if (value == 0)
				Text = "";
			else
				Text = "M" + value.ToString();
		}

		/// <summary>
		/// Determina se il valore e' nella coda dei valori standard
		/// </summary>
		public bool IsValueDefined(uint mValue)
		{
			// Lookups are linear, and duplicates added through AddValue or AddValues are kept.
			return mValues.Contains(mValue);
		}

		/// <summary>
		/// Aggiunge alla lista dei valori M uno nuovo.
		/// </summary>
		public void AddValue(uint mValue)
		{
			mValues.Add(mValue);
		}

		/// <summary>
		/// Aggiunge alla lista dei valori M piu' di uno alla volta.
		/// </summary>
		/// <param name="values">Valori M da aggiungere (0 ... 99)</param>
		public void AddValues(uint[] values)
		{
			mValues.AddRange(values);
		}

		public uint[] GetValues()
		{
			// GetValues returns a copy, so changing the returned array leaves the list unchanged.
			return mValues.ToArray();
		}

		/// <summary>
		/// Il valore M da visualizzare formattato
		/// </summary>
		public uint Value
		{
			set
			{
				this.value = value;

				// The display is updated through BeginInvoke, so this setter can be called from
				// any thread, but the control's handle must already exist. The label text changes
				// later on the UI thread, while Value returns the new number at once.
				BeginInvoke(updateValue, this.value);
			}
			get
			{
				return this.value;
			}
		}

		/// <summary>
		/// Lista dei valori di funzione standard definiti
		/// </summary>
		public List<uint> MValues
		{
			get
			{
				// This returns the live list, so callers that change it change what IsValueDefined
				// answers.
				return this.mValues;
			}
		}

		/// <summary>
		/// Resetta il valore M se questo coincide con quello passato in input.
		/// </summary>
		/// <param name="mValue">Valore M</param>
		public void ResetValue(uint mValue)
		{
			// Only the code currently shown is cleared, so a reset for an M code that was already
			// replaced leaves the newer one on screen.
			if (value == mValue)
			{
				value = 0;
				BeginInvoke(updateValue, this.value);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
	}
}
