/*
 * Builds, when the form loads, a borderless picker window. The window draws the machine's work
 * fields as scaled white panels with buttons, then adds a column of buttons for fictitious fields,
 * and records which button the user clicks. FourXForm_Load reads the machine parameters, the bench
 * data and the FieldsType text to decide which panels exist, and calls CreatePlain for each one.
 * CreatePlain adds the panel and moves the shared layout cursor fields, which NewColumn resets to
 * start a new column. Each panel button's Tag holds its name, its index and its resting geometry.
 * ResetFields uses that geometry to restore the panels, and BaseBtn_MouseMove shifts it by the
 * offset of the hovered fictitious field.
 */
using System;
using System.Windows.Forms;
using RalneVo.FictitiousFields.v2;
using RalneVo.MacTecno.v2;

namespace RalneVo.FieldSelector.v2
{
	/// <summary>
	/// Descrizione di riepilogo per DynamicForm.
	/// </summary>
	internal class DynamicForm : FieldForm
	{
		/// <summary>
		/// Designer container; Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// True only while ResetFields runs; BaseBtn_MouseMove does nothing during that time, so
		/// the hover logic never works on panels that are being restored.
		/// </summary>
		private bool Resetting = false;

		/// <summary>
		/// Left edge that each new row returns to when CreatePlain closes a row; NewColumn moves it
		/// to the right of the widest extent reached so far.
		/// </summary>
		private int StartXForm = 5;
        /// <summary>
        /// Layout cursor and spacing, in pixels. The Global values mark where the next panel goes,
        /// and the Max values track the right and bottom extent including the trailing separator.
        /// The spacing values are set in Load before the first CreatePlain call, which depends on
        /// them.
        /// </summary>
        private int YGlobalPosition, XGlobalPosition, XMaxPosition, YMaxPosition, XSeparator, AreaSeparator, YSeparator;
        /// <summary>
        /// Read from the ShowNames registry value, flipped by F1, and read by ResetFields to decide
        /// whether panel buttons show their names.
        /// </summary>
        private bool NamesVisibles;
        /// <summary>
        /// Stays null until the first Load builds the layout; because it is assigned there, a later
        /// Load event skips the build and does not add the controls twice.
        /// </summary>
        private Fields FictFields = null;

		public DynamicForm()
		{
			//
			// Indispensabile per il supporto della finestra di progettazione
			//
			InitializeComponent();
		}

		private void btnField_Click (object sender, EventArgs e)
		{
		}


		private void btnNrid_Click(object sender, EventArgs e)
        {
		}

		/// <summary>
		/// Builds the whole layout only once per form instance, then closes the form at once if the
		/// inherited quickClose flag is set.
		/// </summary>
		private void FourXForm_Load(object sender, System.EventArgs e)
        {
			if(FictFields == null)
            {
				// The key must already exist. OpenSubKey returns null for a missing key, so the
				// next call on it would throw.
				Microsoft.Win32.RegistryKey RegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\RalneVo\Lister", true);
				// The value is compared as lowercase text, so "true" and "True" both turn names
				// on; any other text, or the "false" default for a missing value, leaves them off.
				object NomiVisibili = RegistryKey.GetValue("ShowNames", "false");

				if (NomiVisibili.ToString().ToLower() == "true")
				{
					NamesVisibles = true;
				}
				else
				{
					NamesVisibles = false;
				}

				RegistryKey.Close();
				RegistryKey = null;

				FictFields = new Fields();

				// The parameters must be loaded before ParMachine is read below; only the first
				// machine entry is used.
				Tecno.v2.TecParameter MacroPar = new Tecno.v2.TecParameter();
				MacroPar.Load();

				Tecno.v2.ParMachineStruct MacchinaXYZ = MacroPar.ParMachine[0];
				// The distance in X between the M and N field offsets of the first entry; it is
				// the physical width that the full-width panels represent.
				double XOffset = MacchinaXYZ.Fields[0].MField.OffSetX - MacchinaXYZ.Fields[0].NField.OffSetX;
				WorkBed.v2.BenchData BancaLavoroDati = new RalneVo.WorkBed.v2.BenchData();
				BancaLavoroDati.Load();
				// Physical height mapped onto YStartBase pixels; when rail 0 reports zero height,
				// the global bench depth is used instead.
				double yBenchSize = BancaLavoroDati.GetRailParameters(0).Height;
				if (yBenchSize == 0)
				{
					yBenchSize = BancaLavoroDati.GlobalBenchParameters.yBenchSize;
				}

				bool FourFieldsMaster = false;

				// A four-field master needs both A and T X offsets to be non-zero and to differ
				// from the M and N offsets respectively; it adds an A/T panel row wherever an S/R
				// row appears.
				if (MacchinaXYZ.Fields[0].AField.OffSetX != 0 && MacchinaXYZ.Fields[0].TField.OffSetX != 0)
				{
					if (MacchinaXYZ.Fields[0].AField.OffSetX != MacchinaXYZ.Fields[0].MField.OffSetX && MacchinaXYZ.Fields[0].TField.OffSetX != MacchinaXYZ.Fields[0].NField.OffSetX)
					{
						FourFieldsMaster = true;
					}
				}

				bool FixFirstAxes = false;
				// A non-zero Y offset on the second entry's N field enables the second set of
				// rows, which use the [2] and [3] name entries.
				if (MacchinaXYZ.Fields[1].NField.OffSetY != 0)
				{
					FixFirstAxes = true;
				}

				bool FirstFieldY = false;
				// YField == 1 on an entry is passed to CreatePlain as IsMirrorY, which puts that
				// entry's buttons at the bottom of their panels.
				if (MacchinaXYZ.Fields[0].YField == 1)
				{
					FirstFieldY = true;
				}

				bool SecondFieldY = false;
				if (MacchinaXYZ.Fields[1].YField == 1)
				{
					SecondFieldY = true;
				}

                // These must be set before any CreatePlain call; the first panel starts at (5,5).
                YGlobalPosition = 5;
                XGlobalPosition = 5;
                XSeparator = 5;
                AreaSeparator = 5;
                YSeparator = 15;

				int YStartBase = 80;
				int YFieldN = (YStartBase - AreaSeparator) / 2;

				// Pixels per physical unit is 80 / yBenchSize; the int / double division keeps the
				// fraction. Example: yBenchSize 1600 and XOffset 4000 give 0.05 * 4000 = 200 px.
				int XStartBase = (int)((YStartBase / yBenchSize) * XOffset);

				// The width is rounded down to four equal quarters plus three separators. Example:
				// 200 gives h = (200-15)/4 = 46, so XStartBase = 199, X2 = 97 and X3 = 148. Then
				// X2+5+X2, X3+5+h and 4h+3*5 all equal 199, so every row lines up with the
				// full-width panels.
				int XHalfStartBase = (XStartBase - AreaSeparator * 3) / 4;

				XStartBase = XHalfStartBase * 4 + AreaSeparator * 3;

				int X2StartBase = XHalfStartBase * 2 + AreaSeparator;

				int X3StartBase = XHalfStartBase * 3 + AreaSeparator * 2;

				// Entries left null here mean "no such panel"; later code checks for these nulls
				// before passing an entry to CreatePlain.
				string[] N = new string[4];
				string[] M = new string[4];
				string[] S = new string[4];
				string[] A = new string[4];
				string[] T = new string[4];
				string[] R = new string[4];

				bool YComeFieldsOne = false;

				// Each entry is "name;index". The name goes into areaNames. The index becomes Tag
				// field [1], which hover matches against a fictitious field's ExeField value and
				// which a click reports as _selectedIndex.
				if (FieldsType.ToString().Contains("FourFieldsX") || FieldsType.ToString().Contains("TwoX"))
				{
					N = new string[] { "N;0", "N/;12", "N1;6", "N1/;18" };
					M = new string[] { "M;1", "M/;13", "M1;7", "M1/;19" };
					S = new string[] { "S;2", "S/;14", "S1;8", "S1/;20" };
					A = new string[] { "A;3", "A/;15", "A1;9", "A1/;21" };
					T = new string[] { "T;4", "T/;16", "T1;10", "T1/;22" };
					R = new string[] { "R;5", "R/;17", "R1;11", "R1/;23" };
				}
				else
				{
					// The single-field types fill only N and M, at [0] and, with WithY1, at [2];
					// S, A, T and R stay entirely null.
					if (FieldsType.ToString().Contains("OneFieldY"))
					{
						YComeFieldsOne = true;
						N[0] = "N;0";
						M[0] = "M;1";

						if (FieldsType.ToString().Contains("WithY1"))
						{
							N[2] = "N1;6";
							M[2] = "M1;7";
						}
					}
					else
					{
						if (FieldsType.ToString().Contains("OneRight"))
						{
							YComeFieldsOne = true;
							M[0] = "M;1";

							if (FieldsType.ToString().Contains("WithY1"))
							{
								M[2] = "M1;7";
							}
						}
						else
						{
							if (FieldsType.ToString().Contains("OneLeft"))
							{
								YComeFieldsOne = true;
								N[0] = "N;0";

								if (FieldsType.ToString().Contains("WithY1"))
								{
									N[2] = "N1;6";
								}
							}
							else
							{
								// These arrays have three entries; index 3 is only used under
								// FourFieldsX, and that type takes the first branch.
								N = new string[] { "N;0", "N/0;24", "N/1;30" };
								M = new string[] { "M;1", "M/0;25", "M/1;31" };
								S = new string[] { "S;2", "S/0;26", "S/1;32" };
								A = new string[] { "A;3", "A/0;27", "A/1;33" };
								T = new string[] { "T;4", "T/0;28", "T/1;34" };
								R = new string[] { "R;5", "R/0;29", "R/1;35" };
							}
						}
					}
				}

				// Numero di out da usare per una singola scheda di potenza
				int OutMassimiSchedaPotenza = 1;

				// Passed to CreatePlain as NumberOfYAreas; a value of 2 splits each panel with one
				// horizontal separator.
				if (FixFirstAxes && FieldsType.ToString().Contains("WithY1"))
					OutMassimiSchedaPotenza = 2;

                // Numero di aree per lo Scanner X
                int XAreas = 1;

				// Number of vertical strips in the full-width panels; the half-width panels
				// receive XAreas / 2, so a value of 1 there gives 0 and draws no strips.
				if (FieldsType.ToString().Contains("TwoX"))
					XAreas = 2;

				if (FieldsType.ToString().Contains("FourFieldsX"))
					XAreas = 4;

                // Numero di aree per lo Scanner Y
                int YAreas = 1;

				// Counts the expected panel rows only to size MaxButtons; no panel is created from
				// this count.
				if (FourFieldsMaster)
					YAreas++;

				if (!FieldsType.ToString().Contains("OneLeft") && !FieldsType.ToString().Contains("OneRight"))
					YAreas += 2;

				if (FieldsType.ToString().Contains("FourFieldsX"))
				{
					if (FourFieldsMaster)
					{
						YAreas++;
					}

					YAreas += 2;

					// All four FirstFieldY/SecondFieldY branches add the same amount: one for a
					// four-field master, then two.
					if (FixFirstAxes)
					{
						if (FirstFieldY == false)
						{
							if (SecondFieldY == false)
							{
								if (FourFieldsMaster)
								{
									YAreas++;
								}

								YAreas += 2;
							}
							else
							{
								if (FourFieldsMaster)
								{
									YAreas++;
								}

								YAreas += 2;
							}
						}
						else
						{
							if (SecondFieldY == false)
							{
								if (FourFieldsMaster)
								{
									YAreas++;
								}

								YAreas += 2;
							}
							else
							{
								if (FourFieldsMaster)
								{
									YAreas++;
								}

								YAreas += 2;
							}
						}
					}
				}

				if (FixFirstAxes)
				{
					YAreas++;

					if (FourFieldsMaster)
					{
						YAreas++;
					}

					YAreas += 2;
				}

                // Posto massimo di pulsanti per colonna
                int MaxButtons = 5;

				// Rows per column. Example: YAreas 14 is over 10, so MaxButtons = 15/3 = 5. Each
				// later test overrides the one before it.
				if (YAreas > 5)
				{
					MaxButtons = (YAreas + 1) / 2;
				}

				if (YAreas > 10)
				{
					MaxButtons = (YAreas + 1) / 3;
				}

				if (YAreas > 15)
				{
					MaxButtons = (YAreas + 1) / 4;
				}

                // Numero di bottoni attualmente allocati
                int ActualButtons = 1;

	            /////////////////////////////////////////////////////////////////////////

				if (YComeFieldsOne == false)
                {
					// Each row after the first begins with ActualButtons++ and moves to a new
					// column once the count passes MaxButtons. This first row needs no increment
					// because the counter starts at 1. CreatePlain splits Name, so the S/R row is
					// skipped for single-field types, whose S[0] and R[0] are null. The last call
					// in each row passes IsTheLast true, which moves the cursor down.
					CreatePlain(X2StartBase, YStartBase, false, FirstFieldY, S[0], true, 0, false, false, (XAreas / 2), OutMassimiSchedaPotenza, false);
					CreatePlain(X2StartBase, YStartBase, true, FirstFieldY, R[0], true, 0, false, false, (XAreas / 2), OutMassimiSchedaPotenza, true);
				}

				// A sits on the mirrored-X side and T on the plain side, the reverse of the S/R
				// order.
				if (FourFieldsMaster)
				{
					ActualButtons++;

					if (ActualButtons > MaxButtons)
					{
						ActualButtons = 1;
						NewColumn();
					}

					CreatePlain(X2StartBase, YStartBase, true, FirstFieldY, A[0], true, 0, false, false, (XAreas / 2), OutMassimiSchedaPotenza, false);
					CreatePlain(X2StartBase, YStartBase, false, FirstFieldY, T[0], true, 0, false, false, (XAreas / 2), OutMassimiSchedaPotenza, true);
				}

				ActualButtons++;

				if (ActualButtons > MaxButtons)
				{
					ActualButtons = 1;
					NewColumn();
				}

				// N and M each fill a full-width row divided into XAreas strips; OneRight drops N
				// and OneLeft drops M, although their row counters still advance.
				if (!FieldsType.ToString().Contains("OneRight"))
					CreatePlain(XStartBase, YStartBase, false, FirstFieldY, N[0], true, 0, false, false, (XAreas), OutMassimiSchedaPotenza, true);

				ActualButtons++;

				if (ActualButtons > MaxButtons)
				{
					ActualButtons = 1;
					NewColumn();
				}

				if (!FieldsType.ToString().Contains("OneLeft"))
					CreatePlain(XStartBase, YStartBase, true, FirstFieldY, M[0], true, 0, false, false, (XAreas), OutMassimiSchedaPotenza, true);

				// Rows built from quarter and three-quarter panels, using the [1] entries; each
				// pair together spans XStartBase.
				if (FieldsType.ToString().Contains("FourFieldsX"))
				{
					if (FourFieldsMaster)
					{
						ActualButtons++;

						if (ActualButtons > MaxButtons)
						{
							ActualButtons = 1;
							NewColumn();
						}

						CreatePlain(XHalfStartBase, YStartBase, false, FirstFieldY, S[1], true, 0, false, false, 1, OutMassimiSchedaPotenza, false);
						CreatePlain(XHalfStartBase, YStartBase, true, FirstFieldY, A[1], true, 0, false, false, 1, OutMassimiSchedaPotenza, false);
						CreatePlain(XHalfStartBase, YStartBase, false, FirstFieldY, T[1], true, 0, false, false, 1, OutMassimiSchedaPotenza, false);
						CreatePlain(XHalfStartBase, YStartBase, true, FirstFieldY, R[1], true, 0, false, false, 1, OutMassimiSchedaPotenza, true);
					}

					ActualButtons++;

					if (ActualButtons > MaxButtons)
					{
						ActualButtons = 1;
						NewColumn();
					}

					CreatePlain(X3StartBase, YStartBase, false, FirstFieldY, N[1], true, 0, false, false, (3), OutMassimiSchedaPotenza, false);
					CreatePlain(XHalfStartBase, YStartBase, true, FirstFieldY, R[1], true, 0, false, false, 1, OutMassimiSchedaPotenza, true);

					ActualButtons++;

					if (ActualButtons > MaxButtons)
					{
						ActualButtons = 1;
						NewColumn();
					}

					CreatePlain(XHalfStartBase, YStartBase, false, FirstFieldY, S[1], true, 0, false, false, 1, OutMassimiSchedaPotenza, false);
					CreatePlain(X3StartBase, YStartBase, true, FirstFieldY, M[1], true, 0, false, false, (3), OutMassimiSchedaPotenza, true);

					// These branches differ only in the YPosition and ButtonPulling values they
					// pass for the [3] panels, which decide where each button sits against a
					// horizontal separator.
					if (FixFirstAxes)
					{
						if (FirstFieldY == false)
						{
							if (SecondFieldY == true)
							{
								if (FourFieldsMaster)
								{
									ActualButtons++;

									if (ActualButtons > MaxButtons)
									{
										ActualButtons = 1;
										NewColumn();
									}

									// With YPosition 0, ButtonPulling has no effect, because
									// CreatePlain's separator counter starts at 1 and never equals
									// 0.
									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, A[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, T[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, true);
								}

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X3StartBase, YStartBase, false, SecondFieldY, N[3], true, 0, false, true, 3, OutMassimiSchedaPotenza, false);
								CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, true);

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
								CreatePlain(X3StartBase, YStartBase, true, SecondFieldY, M[3], true, 0, false, true, 3, OutMassimiSchedaPotenza, true);
							}
							else
							{
								if (FourFieldsMaster)
								{
									ActualButtons++;

									if (ActualButtons > MaxButtons)
									{
										ActualButtons = 1;
										NewColumn();
									}

									// YPosition 1 makes the button a short one and, when
									// NumberOfYAreas is 2, puts it just below the single
									// horizontal separator, since ButtonPulling is false here.
									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 1, false, false, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, A[3], true, 1, false, false, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, T[3], true, 1, false, false, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 1, false, false, 1, OutMassimiSchedaPotenza, true);
								}

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X3StartBase, YStartBase, false, SecondFieldY, N[3], true, 1, false, false, 3, OutMassimiSchedaPotenza, false);
								CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 1, false, false, 1, OutMassimiSchedaPotenza, true);

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 1, false, false, 1, OutMassimiSchedaPotenza, false);
								CreatePlain(X3StartBase, YStartBase, true, SecondFieldY, M[3], true, 1, false, false, 3, OutMassimiSchedaPotenza, true);
							}
						}
						else
						{
							if (SecondFieldY == true)
							{
								if (FourFieldsMaster)
								{
									ActualButtons++;

									if (ActualButtons > MaxButtons)
									{
										ActualButtons = 1;
										NewColumn();
									}

									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 1, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, A[3], true, 1, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, T[3], true, 1, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 1, false, true, 1, OutMassimiSchedaPotenza, true);
								}

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X3StartBase, YStartBase, false, SecondFieldY, N[3], true, 1, false, true, 3, OutMassimiSchedaPotenza, false);
								CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 1, false, true, 1, OutMassimiSchedaPotenza, true);

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 1, false, true, 1, OutMassimiSchedaPotenza, false);
								CreatePlain(X3StartBase, YStartBase, true, SecondFieldY, M[3], true, 1, false, true, 3, OutMassimiSchedaPotenza, true);
							}
							else
							{
								if (FourFieldsMaster)
								{
									ActualButtons++;

									if (ActualButtons > MaxButtons)
									{
										ActualButtons = 1;
										NewColumn();
									}

									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, A[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, T[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
									CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, true);
								}

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X3StartBase, YStartBase, false, SecondFieldY, N[3], true, 0, false, true, 3, OutMassimiSchedaPotenza, false);
								CreatePlain(XHalfStartBase, YStartBase, true, SecondFieldY, R[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, true);

								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XHalfStartBase, YStartBase, false, SecondFieldY, S[3], true, 0, false, true, 1, OutMassimiSchedaPotenza, false);
								CreatePlain(X3StartBase, YStartBase, true, SecondFieldY, M[3], true, 0, false, true, 3, OutMassimiSchedaPotenza, true);
							}
						}
					}
				}

				// FourFieldsY adds a second block of [1] rows with YLittle true, so their buttons
				// take the short height.
				if (FieldsType.ToString().Contains("FourFieldsY"))
				{
					ActualButtons++;

					if (ActualButtons > MaxButtons)
					{
						ActualButtons = 1;
						NewColumn();
					}

					CreatePlain(X2StartBase, YStartBase, false, FirstFieldY, S[1], true, 0, true, false, 1, OutMassimiSchedaPotenza, false);
					CreatePlain(X2StartBase, YStartBase, true, FirstFieldY, R[1], true, 0, true, false, 1, OutMassimiSchedaPotenza, true);

					if (FourFieldsMaster)
					{
						ActualButtons++;

						if (ActualButtons > MaxButtons)
						{
							ActualButtons = 1;
							NewColumn();
						}

						CreatePlain(X2StartBase, YStartBase, true, FirstFieldY, A[1], true, 0, true, false, 1, OutMassimiSchedaPotenza, false);
						CreatePlain(X2StartBase, YStartBase, false, FirstFieldY, T[1], true, 0, true, false, 1, OutMassimiSchedaPotenza, true);
					}

					ActualButtons++;

					if (ActualButtons > MaxButtons)
					{
						ActualButtons = 1;
						NewColumn();
					}

					CreatePlain(XStartBase, YStartBase, false, FirstFieldY, N[1], true, 0, true, false, XAreas, OutMassimiSchedaPotenza, true);

					ActualButtons++;

					if (ActualButtons > MaxButtons)
					{
						ActualButtons = 1;
						NewColumn();
					}

					CreatePlain(XStartBase, YStartBase, true, FirstFieldY, M[1], true, 0, true, false, XAreas, OutMassimiSchedaPotenza, true);
				}

				// Only FourFieldsY makes the second-axis buttons sit above a separator instead of
				// below it.
				bool ButtonPulling = FieldsType.ToString().Contains("FourFieldsY");

				// Second-axis rows built from the [2] entries; the FirstFieldY/SecondFieldY
				// combination selects the YPosition and ButtonPulling values.
				if (FixFirstAxes)
				{
					if (FirstFieldY == false)
					{
						if (SecondFieldY == true)
						{
							ActualButtons++;

							if (ActualButtons > MaxButtons)
							{
								ActualButtons = 1;
								NewColumn();
							}

							if (YComeFieldsOne == false)
							{
								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, S[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, R[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}	
							
							if (FourFieldsMaster)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, A[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, T[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}

							// N[2] and M[2] are null for single-field types without WithY1, so
							// these checks keep null names out of CreatePlain.
							if (!FieldsType.ToString().Contains("OneRight") && N[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, false, SecondFieldY, N[2], true, 0, ButtonPulling, true, (XAreas), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneLeft") && M[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, true, SecondFieldY, M[2], true, 0, ButtonPulling, true, (XAreas), OutMassimiSchedaPotenza, true);
							}
						}
						else
						{
							ActualButtons++;

							if (ActualButtons > MaxButtons)
							{
								ActualButtons = 1;
								NewColumn();
							}

							// S[2] and R[2] exist only for the multi-field types, so this pair is
							// skipped for the single-field ones.
							if (S[2] != null && R[2] != null)
							{
								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, S[2], true, 1, ButtonPulling, false, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, R[2], true, 1, ButtonPulling, false, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}
												
							if (FourFieldsMaster)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, A[2], true, 1, ButtonPulling, false, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, T[2], true, 1, ButtonPulling, false, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneRight") && N[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, false, SecondFieldY, N[2], true, 1, ButtonPulling, false, (XAreas), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneLeft") && M[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, true, SecondFieldY, M[2], true, 1, ButtonPulling, false, (XAreas), OutMassimiSchedaPotenza, true);
							}
						}
					}
					else
					{
						if (SecondFieldY == true)
						{
							// Any type containing OneField skips the S/R row, even when its
							// entries are set.
							if (!FieldsType.ToString().Contains("OneField") && S[2] != null && R[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, S[2], true, 1, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, R[2], true, 1, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}
							
							if (FourFieldsMaster)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, A[2], true, 1, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, T[2], true, 1, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneRight") && N[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, false, SecondFieldY, N[2], true, 1, ButtonPulling, true, (XAreas), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneLeft") && M[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, true, SecondFieldY, M[2], true, 1, ButtonPulling, true, (XAreas), OutMassimiSchedaPotenza, true);
							}
						}
						else
						{
							if (!FieldsType.ToString().Contains("OneField") && S[2] != null && R[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, S[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, R[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}
							
							if (FourFieldsMaster)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(X2StartBase, YStartBase, true, SecondFieldY, A[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, false);
								CreatePlain(X2StartBase, YStartBase, false, SecondFieldY, T[2], true, 0, ButtonPulling, true, (XAreas / 2), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneRight") && N[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, false, SecondFieldY, N[2], true, 0, ButtonPulling, true, (XAreas), OutMassimiSchedaPotenza, true);
							}

							if (!FieldsType.ToString().Contains("OneLeft") && M[2] != null)
							{
								ActualButtons++;

								if (ActualButtons > MaxButtons)
								{
									ActualButtons = 1;
									NewColumn();
								}

								CreatePlain(XStartBase, YStartBase, true, SecondFieldY, M[2], true, 0, ButtonPulling, true, (XAreas), OutMassimiSchedaPotenza, true);
							}
						}
					}
				}

				// Fictitious fields are stacked in one column to the right of all the panels, once
				// the final XMaxPosition is known.
				FictFields.LoadFields();

                int YNextPosition = 5;
                // The form starts as tall as the panel layout and grows below if the fictitious
                // column is taller.
                this.Height = YMaxPosition;

                bool RegelMod = false;

                foreach (FieldsData FictField in FictFields.FictitiousFields)
                {
                    RegelMod = true;

                    Button BaseBtn = new Button();
                    BaseBtn.Top = YNextPosition;
                    BaseBtn.Left = XMaxPosition + 5;
                    // Like the panel buttons, a click sets the form's DialogResult to OK, which
                    // ends a modal ShowDialog.
                    BaseBtn.DialogResult = DialogResult.OK;
                    BaseBtn.BackgroundImage = Properties.Resources.wood2;
                    BaseBtn.Width = 105;
                    BaseBtn.Height = 40;

                    // Matching ignores case; a SimilFields value that names no ExeField member
                    // makes Enum.Parse throw and ends the load.
                    ExeField Campo = (ExeField)(Enum.Parse(typeof(ExeField), FictField.SimilFields, true));
                    int Pr = (int)Campo;
                    int Va = FictField.Value;
                    int XOff;

                    // M, R and A are the panels created with IsMirrorX true, so their X offset is
                    // negated to move toward the button's side. Example: OffsetX 400 at 0.05 px
                    // per unit gives -20.
                    if (FictField.SimilFields.Contains("M_") ||FictField.SimilFields.Contains("R_") || FictField.SimilFields.Contains("A_"))
                    {
                        XOff = (int)(-((YStartBase / yBenchSize) * FictField.OffsetX));
                    }
                    else
                    {
                        XOff = (int)((YStartBase / yBenchSize) * FictField.OffsetX);
                    }

                    // Y offsets are negated for every field.
                    int YOff = (int)(-((YStartBase / yBenchSize) * FictField.OffsetY));

                    // Tag layout is name;Value;ExeField number;XOff;YOff;0;pulling. Hover reads
                    // [2], [3], [4] and [6]; a click reads [0] and [1].
                    BaseBtn.Tag = FictField.Name + ";" + Va.ToString().Trim() + ";" + Pr.ToString().Trim() + ";" + XOff.ToString().Trim() + ";" + YOff.ToString().Trim() + ";0;" + FictField.PullingReferences.ToString().Trim();

                    // The name goes into the first free areaNames slot; when no slot is free, it
                    // is not recorded.
                    for (int c = 0; c < areaNames.Length; c++)
                    {
                        if (areaNames[c] == null)
                        {
                            areaNames[c] = FictField.Name;
                            break;
                        }
                    }

                    ToolTip Info = new ToolTip();
                    Info.SetToolTip(BaseBtn, "X=" + FictField.OffsetX.ToString().Trim() + " Y=" + FictField.OffsetY.ToString().Trim() + " Z=" + FictField.OffsetZ.ToString().Trim() + " \nPull=" + FictField.PullingReferences.ToString() + " \nMirror=" + FictField.MirrorField.ToString() + " \nReal Reference=" + FictField.RealReferences.ToString());

                    BaseBtn.Text = FictField.Name;
                    BaseBtn.Visible = true;
                    // Fictitious buttons use BaseBtn_MouseMove to preview their offset on the
                    // matching panel, while the panels and the form use From_MouseMove to undo
                    // that preview.
                    BaseBtn.MouseMove += new MouseEventHandler(BaseBtn_MouseMove);
                    BaseBtn.KeyDown += new KeyEventHandler(NewButton_KeyDown);
                    BaseBtn.MouseClick += new MouseEventHandler(BaseBtn_Click);
                    this.Controls.Add(BaseBtn);
                    YNextPosition += BaseBtn.Height;

                    if (this.Height < BaseBtn.Top + BaseBtn.Height + 5)
                    {
                        this.Height = BaseBtn.Top + BaseBtn.Height + 5;
                    }
                }

                // Adds the 5 px gap, the 105 px button and a 5 px margin when there is at least
                // one fictitious field.
                if (RegelMod == true)
                {
                    this.Width = XMaxPosition + 115;
                }
                else
                {
                    this.Width = XMaxPosition + 5;
                }

                this.MouseMove += new MouseEventHandler(From_MouseMove);


                // Brings every panel button to its stored geometry and applies the names setting
                // before the form is shown.
                ResetFields();
            }

			// This check sits outside the build guard, so it runs on every Load.
			if(quickClose == true) Close();
		}

		/// <summary>
		/// Attached to every button: F1 flips name display and saves the choice, and Escape closes
		/// the form.
		/// </summary>
		private void NewButton_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.F1)
            {
				SetResetNames();
            }

			if(e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
				Close();
            }
		}

		/// <summary>
		/// Adds one white panel of XDim by YDim at the layout cursor, optionally with a button in a
		/// corner and yellow separators. The button's resting geometry is appended to its Tag, and
		/// the cursor then moves right, or to the next row when IsTheLast is true.
		/// </summary>
		private void CreatePlain(int XDim, int YDim, bool IsMirrorX, bool IsMirrorY, string Name, bool WithButton, int YPosition, bool YLittle, bool ButtonPulling, int NumberOfXAreas, int NumberOfYAreas, bool IsTheLast)
        {
			Panel Area = new Panel();

			// Only the name part goes into areaNames; the Tag is then replaced by the full
			// "name;index" text so hover can compare field [1].
			string[] NameOfArea = Name.Split(';');
			Area.Tag = NameOfArea[0];

			for (int c = 0; c < areaNames.Length; c++)
			{
				if (areaNames[c] == null)
				{
					areaNames[c] = ((Area.Tag)).ToString();
					break;
				}
			}

			Area.Top = YGlobalPosition;
			Area.Left = XGlobalPosition;
			Area.Tag = Name;
			Area.BackColor = System.Drawing.Color.White;
			Area.BorderStyle = BorderStyle.FixedSingle;
			Area.Width = XDim;
			Area.Height = YDim;
			Area.Visible = true;
			Area.MouseMove += new MouseEventHandler(From_MouseMove);

			Button BaseBtn = null;

			if (WithButton == true)
            {
				// Example: a 199 x 80 panel gets a 139 x 48 button, or a 139 x 30 button when it
				// is short, since (80-5)*0.4 = 30.
				int XDimModified = (int)(XDim * 0.7);
				int YDimModified = (int)(YDim * 0.6);

				if (YPosition > 0 || YLittle == true)
				{
					YDimModified = (int)((YDim - AreaSeparator) * 0.4);
				}

				BaseBtn = new Button();

				// Mirrored buttons sit against the bottom or right edge with a 1 px gap; others
				// sit at 1,1.
				if (IsMirrorY == true)
				{
					BaseBtn.Top = YDim - YDimModified - 1;
				}
				else
				{
					BaseBtn.Top = 1;
				}

				if (IsMirrorX == true)
				{
					BaseBtn.Left = XDim - XDimModified - 1;
				}
				else
				{
					BaseBtn.Left = 1;
				}

				BaseBtn.BackgroundImage = Properties.Resources.wood2;
				BaseBtn.DialogResult = DialogResult.OK;
				BaseBtn.Width = XDimModified;
				BaseBtn.Height = YDimModified;
				BaseBtn.Tag = Name;
				BaseBtn.Visible = true;
				Area.Controls.Add(BaseBtn);
				BaseBtn.MouseMove += new MouseEventHandler(From_MouseMove);
				BaseBtn.KeyDown += new KeyEventHandler(NewButton_KeyDown);
				BaseBtn.MouseClick += new MouseEventHandler(BaseBtn_Click);
			}

			// Example: XDim 199 with 4 strips gives a strip width of 49 and separators at 47, 96
			// and 145; the loop stops at 194 because 194+49 passes 199, leaving n-1 separators.
			if (NumberOfXAreas > 1)
			{
                int test = NumberOfXAreas;

				int XDimArea = XDim / test;

				int XPosition = XDimArea - (AreaSeparator / 2);

				int c = XPosition;

				for (c = XPosition; XDim > c + XDimArea; c += XDimArea)
				{
					Panel AreaSeparatorStatic = new Panel();
					AreaSeparatorStatic.Top = 0;
					AreaSeparatorStatic.Width = AreaSeparator;
					AreaSeparatorStatic.Height = YDim;
					AreaSeparatorStatic.BackColor = System.Drawing.Color.Yellow;
					AreaSeparatorStatic.BorderStyle = BorderStyle.FixedSingle;
					AreaSeparatorStatic.Visible = true;
					AreaSeparatorStatic.Left = c;
					Area.Controls.Add(AreaSeparatorStatic);
				}
			}

			// Example: YDim 80 with 2 areas gives one separator at top 38. When YPosition is 1,
			// the button moves above it (38 - height) if ButtonPulling is true, otherwise below it
			// (38 + 5).
			if (NumberOfYAreas > 1)
			{
                int test = NumberOfYAreas;

				int YDimArea = YDim / test;

				int XPosition = YDimArea - (AreaSeparator / 2);

				int c = 0;

				for (int SeparatorTop = XPosition; YDim > SeparatorTop + YDimArea; SeparatorTop += YDimArea)
				{
					c++;
					Panel AreaSeparatorStatic = new Panel();
					AreaSeparatorStatic.Left = 0;
					AreaSeparatorStatic.Top = SeparatorTop;
					AreaSeparatorStatic.Width = XDim;
					AreaSeparatorStatic.Height = AreaSeparator;
					AreaSeparatorStatic.BackColor = System.Drawing.Color.Yellow;
					AreaSeparatorStatic.BorderStyle = BorderStyle.FixedSingle;
					AreaSeparatorStatic.Visible = true;
					Area.Controls.Add(AreaSeparatorStatic);

					if (WithButton == true)
					{
						if (YPosition == c)
						{
							if (ButtonPulling == true)
							{
								BaseBtn.Top = AreaSeparatorStatic.Top - BaseBtn.Height;
							}
							else
							{
								BaseBtn.Top = AreaSeparatorStatic.Top + AreaSeparatorStatic.Height;
							}
						}
					}
				}
			}
			
			// The Tag becomes name;index;left;top;width;height;False; ResetFields and hover read
			// fields [2] to [5] as the resting geometry.
			if (WithButton == true)
			{
				BaseBtn.Tag = BaseBtn.Tag + ";" + BaseBtn.Left.ToString().Trim() + ";" + BaseBtn.Top.ToString().Trim() + ";" + BaseBtn.Width.ToString().Trim() + ";" + BaseBtn.Height.ToString().Trim() + ";" + "False";
			}

			this.Controls.Add(Area);

			// XMaxPosition includes the trailing XSeparator, which NewColumn then builds on.
			XGlobalPosition += (XDim + XSeparator);

			if (XMaxPosition < XGlobalPosition) XMaxPosition = XGlobalPosition;

			if (YMaxPosition < YGlobalPosition + YDim + YSeparator) YMaxPosition = YGlobalPosition + YDim + YSeparator;

			// Closes the row: the cursor moves down by the panel height plus YSeparator and
			// returns to StartXForm.
			if (IsTheLast == true)
			{
				YGlobalPosition += YDim + YSeparator;
				XGlobalPosition = StartXForm;
			}
		}

		/// <summary>
		/// Starts a new column 20 px to the right of the widest extent so far, back at the top;
		/// YMaxPosition is kept, so the form height still covers the tallest column.
		/// </summary>
		private void NewColumn()
        {
			StartXForm = XMaxPosition + 20;
			XGlobalPosition = StartXForm;
			YGlobalPosition = 5;
		}

		/// <summary>
		/// Evento Click del pulsante
		/// </summary>
		/// <param name="sender">Oggetto da cui deriva la chiamata</param>
		/// <param name="e">Argomenti dell'evento</param>
		private void BaseBtn_Click(object sender, System.EventArgs e)
        {
			// Works for both kinds of button: for a panel button, [1] is the index from its name
			// entry; for a fictitious button, it is the field's Value. The reset runs first so the
			// panels return to rest before the form closes.
			string[] TagOld = ((Button)(sender)).Tag.ToString().Split(';');

			ResetFields();

			_selectedField = TagOld[0];

			_selectedIndex = int.Parse(TagOld[1]);
		}

		private void BaseBtn_MouseMove(object sender, System.EventArgs e)
		{
			// Highlights in red every panel whose index equals the hovered field's ExeField
			// number, and moves its button by the scaled offsets; every other panel is restored
			// and turned white.
			if (Resetting == false)
			{
				foreach (Control FArea in this.Controls)
				{
					if (FArea.Name == "")
					{
						if (FArea.GetType().ToString().Contains("Panel") == true)
						{
							if (FArea.Tag.ToString() != "")
							{
								string[] TagOld = ((Button)(sender)).Tag.ToString().Split(';');
								string[] AreaTag = FArea.Tag.ToString().Split(';');

								if (AreaTag[1] == TagOld[2])
								{
									FArea.BackColor = System.Drawing.Color.Red;

									foreach (Control field in FArea.Controls)
									{
										if (field.GetType().ToString().Contains("Button") == true)
										{
											if (field.Tag.ToString() != "")
											{
												string[] tagField = field.Tag.ToString().Split(';');

                                                // The move runs only while the button does not yet
                                                // show this field's name, so repeated mouse moves do
                                                // not shift it again.
                                                if (field.Text != TagOld[0])
												{
													field.Text = TagOld[0];

													field.Width = int.Parse(tagField[4]);
													field.Height = int.Parse(tagField[5]);

													field.Left = int.Parse(tagField[2]) + int.Parse(TagOld[3]);

													// A pulling field places the button's bottom edge at
													// the offset position; if that goes above the panel,
													// the button starts at 0 with the full panel height
													// before clipping.
													if (bool.Parse(TagOld[6]) == false)
													{
														field.Top = int.Parse(tagField[3]) + int.Parse(TagOld[4]);
													}
													else
													{
														field.Top = int.Parse(tagField[3]) + int.Parse(TagOld[4]) - field.Height;

														if (field.Top < 0)
														{
															field.Top = 0;
															field.Height = FArea.Height;
														}
													}

													// Clipping example: a 199 px panel with a button at
													// left 1, width 139 and XOff 80 gives left 81, so
													// the width is cut to 199 - 81 = 118.
													if (field.Left + field.Width > FArea.Width)
													{
														field.Width = FArea.Width - field.Left;
													}

													if (field.Left < 0)
													{
														field.Width = FArea.Width + field.Left;
														field.Left = 0;
													}

													if (field.Top + field.Height > FArea.Height)
													{
														field.Height = FArea.Height - field.Top;
													}

													if (field.Top < 0)
													{
														field.Height = FArea.Height + field.Top;
														field.Top = 0;
													}
												}
											}
										}
									}
								}
								else
								{
									// Non-matching panels go back to their resting geometry with
									// empty text, even when names are shown.
									FArea.BackColor = System.Drawing.Color.White;

									foreach (Control field in FArea.Controls)
									{
										if (field.GetType().ToString().Contains("Button") == true)
										{
											if (field.Tag.ToString() != "")
											{
												string[] tagField = field.Tag.ToString().Split(';');

                                                if (field.Text != "")
												{
													field.Text = "";
												}

												field.Left = int.Parse(tagField[2]);
												field.Top = int.Parse(tagField[3]);
												field.Width = int.Parse(tagField[4]);
												field.Height = int.Parse(tagField[5]);
											}
										}
									}
								}
							}
						}
					}
				}

				this.Refresh();
			}
		}

		private void From_MouseMove(object sender, EventArgs e)
		{
			// Hovering over the form, a panel or a panel button undoes any preview left by a
			// fictitious button.
			ResetFields();
		}


		/// <summary>
		/// Restores every panel button from the geometry stored in its Tag and sets its text to the
		/// name, or clears it, according to NamesVisibles.
		/// </summary>
		private void ResetFields()
		{
			Resetting = true;
            int XPos, YPos;

			foreach (Control FArea in this.Controls)
			{
				// Only the controls built at run time have an empty Name; the fictitious buttons
				// are skipped because their type is not a Panel.
				if (FArea.Name == "")
				{
					if (FArea.GetType().ToString().Contains("Panel") == true)
					{
						if (FArea.Tag.ToString() != "")
						{
							FArea.BackColor = System.Drawing.Color.White;

							foreach (Control field in FArea.Controls)
							{
								if (field.GetType().ToString().Contains("Button") == true)
								{
									if (field.Tag.ToString() != "")
									{
										string[] tagField = field.Tag.ToString().Split(';');

										XPos = int.Parse(tagField[2]);
										YPos = int.Parse(tagField[3]);

										field.Left = XPos;
										field.Top = YPos;
										field.Width = int.Parse(tagField[4]);
										field.Height = int.Parse(tagField[5]);
										field.Text = "";

										if (NamesVisibles == true)
										{
											field.Text = tagField[0];
										}
										else
										{
											field.Text = "";
										}
									}
								}
							}
						}
					}
				}
			}

			this.Refresh();

			Resetting = false;
		}

		/// <summary>
		/// Flips the setting, shows the change at once, then writes it back to the same registry
		/// value that Load reads.
		/// </summary>
		private void SetResetNames()
		{
			NamesVisibles = (!NamesVisibles);
			ResetFields();

			Microsoft.Win32.RegistryKey RegistryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\RalneVo\Lister", true);
			RegistryKey.SetValue("ShowNames", NamesVisibles);

			RegistryKey.Close();
			RegistryKey = null;
		}

		/// <summary> 
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer container before the base form disposes its own resources.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DynamicForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(176, 185);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DynamicForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.FourXForm_Load);
            this.ResumeLayout(false);

        }
    }
}
