/*
 * Reads, writes and checks for devices in the Albatros configuration (simple variables, matrices,
 * vectors and axes) and exposes some form state through internal properties. Each device method
 * wraps an AlbyConfigurationDevicePath in a Compilable object built against albatros.Configuration
 * and picks a conversion from the device's declared DataType. It reports the kind through an out
 * VariableType and turns any exception into a false return. Matrix and vector paths end in an
 * index suffix such as "[r,c]" or "[r]", which is split off before the lookup. The properties
 * forward to fields or child controls, and VisibleInMFA also switches the selected tab.
 */
namespace ISOCNC
{
	using System;
	using System.Globalization;
	using System.Diagnostics;
	using RalneVo.Base;
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using ISOCNC.ISO;
	using ISOCNC.Param;
	using ISOCNC.Remoting;
	using ISOCNC.ISOFileManagement;
	using RalneVo.Base.RCPControls;
	using ISOCNC.ConfigXML;
	using ISOCNC.Controls;
	using RalneVo.Base.AlbatrosOLEInterface;
	using RalneVo.GplIpc.v2;
	using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
	using RalneVo.Base.AlbatrosOLEInterface.Devices;
	using RalneVo.Base.Compiler;



	public partial class ISOCNCForm : Form
	{
		/// <summary>
		/// Converts varValue to the simple variable's declared type and writes it. Returns false if
		/// the path cannot be resolved or the text does not convert.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool WriteAlbatrosVariable(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros, string varValue, out VariableType varType)
		{
			// Set before the try so that a failure before a type is chosen leaves UNDEFINED in the
			// out parameter.
			varType = VariableType.UNDEFINED;
			try
			{
				CompilableSimpleVariable compVar = new CompilableSimpleVariable(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				// When the wrapper resolves but Device is null, nothing is written and the method
				// still returns true with varType UNDEFINED.
				if (compVar.Device != null)
				{
					AlbySimpleVariable albyVariable = (AlbySimpleVariable)compVar.Device;
					if (albyVariable.Type == AlbyVar.DataType.LONG)
					{
						// Convert.ToInt32 uses the current culture and throws on text like "1.5"
						// or "abc". The catch below turns that into false.
						compVar.Device.Value = Convert.ToInt32(varValue);
						varType = VariableType.INT;
					}
					else if (albyVariable.Type == AlbyVar.DataType.REAL)
					{
						// NumberStyles.Any with the invariant culture accepts a dot decimal point
						// and comma group separators, so "1,234.5" becomes 1234.5 whatever the
						// machine locale is.
						float varValueConvertedInFloat = float.Parse(varValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						compVar.Device.Value = varValueConvertedInFloat;
						varType = VariableType.FLOAT;
					}
					else if (albyVariable.Type == AlbyVar.DataType.DOUBLE)
					{
						double varValueConvertedInDouble = double.Parse(varValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
						compVar.Device.Value = varValueConvertedInDouble;
						varType = VariableType.DOUBLE;
					}
					else if (albyVariable.Type == AlbyVar.DataType.CHAR)
					{
						// Convert.ToChar needs exactly one character, so "A" is written but "AB"
						// or "" throws and the method returns false.
						compVar.Device.Value = Convert.ToChar(varValue);
						varType = VariableType.CHAR;
					}
					else if (albyVariable.Type == AlbyVar.DataType.STRING)
					{
						compVar.Device.Value = varValue;
						varType = VariableType.STRING;
					}
					else
					{
						// Data types not listed above receive the raw string, and the type is
						// reported as NULL.
						compVar.Device.Value = varValue;
						varType = VariableType.NULL;
					}
				}

				// Also reached when Device was null, so true does not prove that a value was
				// stored.
				return true;
			}
			catch (CompilableSimpleVariable.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		//Controllo se matrice presente
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ExistsAlbatrosMatrix(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros)
		{
			try
			{
				// Only the name before the first '[' is kept, so "M[2,3]" is looked up as "M". A
				// path with no bracket is used whole.
				string[] substrings = variablePath.Split('[');
				variablePath = substrings[0];

				//Ricavo variabile dall'XML di Albatros
				CompilableMatrix compMatrix = new CompilableMatrix(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				// Success means only that the constructor resolved the matrix. No cell is read and
				// the index is not checked against the matrix size.
				return true;
			}
			catch (CompilableMatrix.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}


        /// <summary>
        /// Expects a path of the form name[r,c]. It returns the cell as text formatted by the type
        /// of column c, together with that type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ReadAlbatrosMatrix(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros, out string varValue, out VariableType varType)
        {
            varValue = "";
            varType = VariableType.UNDEFINED;

            try
            {
                string[] substrings = variablePath.Split('[');
                variablePath = substrings[0];
                // For "M[2,3]", substrings[1] is "2,3]", which gives "2,3" and then r=2, c=3. A
                // path with no '[' or no comma throws an IndexOutOfRangeException and the method
                // returns false.
                string[] substrings2 = substrings[1].Split(']');
                string[] substrings3 = substrings2[0].Split(',');
                // ushort.Parse rejects negative, fractional or non-numeric indexes by throwing, so
                // "M[-1,0]" yields false.
                ushort r = ushort.Parse(substrings3[0]);
                ushort c = ushort.Parse(substrings3[1]);

                //Ricavo variabile dall'XML di Albatros
                CompilableMatrix compMatrix = new CompilableMatrix(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
                // Reading an index outside the matrix, or a null cell whose ToString is called
                // below, throws and ends in false.
                object varValueObj = compMatrix.Device[r, c];

                // The type of column c decides how the cell is formatted.
                if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.REAL)
                {
                    float varValuefloat = 0;
                    // The TryParse result is ignored. If the cell text does not parse, the value
                    // stays 0 and "0.0000…" is returned with true.
                    float.TryParse(varValueObj.ToString(), out varValuefloat);
                    // "N20" with the invariant culture gives group separators and 20 decimals, for
                    // example 1234.5 becomes "1,234.50000000000000000000". Callers parsing this
                    // text must allow thousands separators.
                    varValue = varValuefloat.ToString("N20", System.Globalization.CultureInfo.InvariantCulture);
                    varType = VariableType.FLOAT;
                }
                else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.DOUBLE)
                {
                    double varValuedouble = 0;
                    double.TryParse(varValueObj.ToString(), out varValuedouble);
                    varValue = varValuedouble.ToString("N20", System.Globalization.CultureInfo.InvariantCulture);
                    varType = VariableType.DOUBLE;
                }
                else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.LONG)
                {
                    int varValueInt = 0;
                    int.TryParse(varValueObj.ToString(), out varValueInt);
                    // Integers are printed without grouping or decimals, for example 42 becomes
                    // "42".
                    varValue = varValueInt.ToString();
                    varType = VariableType.INT;
                }
                else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.CHAR)
                {
                    varValue = varValueObj.ToString();
                    varType = VariableType.CHAR;
                }
                else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.STRING)
                {
                    varValue = varValueObj.ToString();
                    varType = VariableType.STRING;
                }
                else
                {
                    varValue = varValueObj.ToString();
                    varType = VariableType.NULL;
                }


                return true;
            }
            catch (CompilableMatrix.AlbyConfigurationDeviceException)
            {
                return false;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes cell [r,c] of the named matrix, parsing the path as ReadAlbatrosMatrix does and
        /// converting varValue by the type of column c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private bool WriteAlbatrosMatrix(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros, string varValue, out VariableType varType)
		{
			varType = VariableType.UNDEFINED;
			try
			{
				string[] substrings = variablePath.Split('[');
				variablePath = substrings[0];
				string[] substrings2 = substrings[1].Split(']');
				string[] substrings3 = substrings2[0].Split(',');
				ushort r = ushort.Parse(substrings3[0]);
				ushort c = ushort.Parse(substrings3[1]);

				CompilableMatrix compMatrix = new CompilableMatrix(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				object varValueObj = compMatrix.Device[r, c];

				// As in the read, the type of column c decides the conversion for the cell.
				if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.LONG)
				{
					// varType is assigned before the conversion. If the conversion throws, the
					// method returns false with varType already set, so callers should test the
					// return value first.
					varType = VariableType.INT;
					compMatrix.Device[r, c] = Convert.ToInt32(varValue);
				}
				else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.REAL)
				{
					varType = VariableType.FLOAT;
					// Same invariant, any-style parsing as for simple variables, so the decimal
					// separator must be a dot.
					compMatrix.Device[r, c] = float.Parse(varValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.DOUBLE)
				{
					varType = VariableType.DOUBLE;
					compMatrix.Device[r, c] = double.Parse(varValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.CHAR)
				{
					varType = VariableType.CHAR;
					// CHAR cells receive the whole string with no single-character conversion,
					// unlike WriteAlbatrosVariable, which uses Convert.ToChar.
					compMatrix.Device[r, c] = varValue;
				}
				else if (compMatrix.Device.ColumnInfos[c].Type == AlbyVar.DataType.STRING)
				{
					varType = VariableType.STRING;
					compMatrix.Device[r, c] = varValue;
				}
				else
				{
					varType = VariableType.NULL;
					compMatrix.Device[r, c] = varValue;
				}


				return true;
			}
			catch (CompilableMatrix.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}


		//Controllo se vettore presente
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ExistsAlbatrosVector(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros)
		{
			try
			{
				// Only the vector name is kept, so "V[4]" is checked as "V". The index is neither
				// parsed nor range-checked.
				string[] substrings = variablePath.Split('[');
				variablePath = substrings[0];

				//Ricavo variabile dall'XML di Albatros
				CompilableVector compVector = new CompilableVector(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				return true;
			}
			catch (CompilableVector.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// Expects name[r]. One data type covers the whole vector, unlike the per-column types of a
		/// matrix.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ReadAlbatrosVector(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros, out string varValue, out VariableType varType)
		{
			varValue = "";
			varType = VariableType.UNDEFINED;

            try
			{
                string[] substrings = variablePath.Split('[');
                variablePath = substrings[0];
                string[] substrings2 = substrings[1].Split(']');
                // For "V[4]", substrings2[0] is "4", so r=4. "V[1,2]" fails here because "1,2" is
                // not a ushort.
                ushort r = ushort.Parse(substrings2[0]);

                CompilableVector varVector = new CompilableVector(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				// The element's Value is read, and ToString is called on it below. An index
				// outside the vector throws and ends in false.
				object varValueObj = varVector.Device[r].Value;

				if (varVector.Device.Type == AlbyVar.DataType.REAL)
				{
					float varValuefloat;
					// On a failed parse the out value is 0, so a non-numeric element is reported
					// as "0.0000…" with true.
					float.TryParse(varValueObj.ToString(), out varValuefloat);
					// Formatted like the matrix read: invariant "N20", with group separators and
					// 20 decimals.
					varValue = varValuefloat.ToString("N20", System.Globalization.CultureInfo.InvariantCulture);
					varType = VariableType.FLOAT;
				}
				else if (varVector.Device.Type == AlbyVar.DataType.DOUBLE)
				{
					double varValuedouble;
					double.TryParse(varValueObj.ToString(), out varValuedouble);
                    varValue = varValuedouble.ToString("N20", System.Globalization.CultureInfo.InvariantCulture);
                    varType = VariableType.DOUBLE;
				}
				else if (varVector.Device.Type == AlbyVar.DataType.LONG)
				{
					int varValueInt;
					int.TryParse(varValueObj.ToString(), out varValueInt);
					// Printed with the current culture's integer format, which has no grouping.
					varValue = varValueInt.ToString();
					varType = VariableType.INT;
				}
				else if (varVector.Device.Type == AlbyVar.DataType.CHAR)
				{
					varValue = varValueObj.ToString();
					varType = VariableType.CHAR;
				}
				else if (varVector.Device.Type == AlbyVar.DataType.STRING)
				{
					varValue = varValueObj.ToString();
					varType = VariableType.STRING;
				}
				else
				{
					varValue = varValueObj.ToString();
					varType = VariableType.NULL;
				}

				return true;
			}
			catch (CompilableVector.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Writes element r of the named vector after converting varValue by the vector's data
		/// type. The path format is the same as in ReadAlbatrosVector.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool WriteAlbatrosVector(string variablePath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros, string varValue, out VariableType varType)
		{
			varType = VariableType.UNDEFINED;
			try
			{
				string[] substringsStruct = variablePath.Split('[');
                variablePath = substringsStruct[0];
                string[] substrings = substringsStruct[1].Split(']');
				ushort r = ushort.Parse(substrings[0]);

				CompilableVector varVector = new CompilableVector(new AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				object varValueObj = varVector.Device[r];

				if (varVector.Device.Type == AlbyVar.DataType.LONG)
				{
					varType = VariableType.INT;
					// The conversion runs before the assignment. A bad value throws here and
					// nothing is written, but varType already holds INT.
					varVector.Device[r].Value = Convert.ToInt32(varValue);
				}
				else if (varVector.Device.Type == AlbyVar.DataType.REAL)
				{
					varType = VariableType.FLOAT;
					varVector.Device[r].Value = float.Parse(varValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (varVector.Device.Type == AlbyVar.DataType.DOUBLE)
				{
					varType = VariableType.DOUBLE;
					varVector.Device[r].Value = double.Parse(varValue, NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture);
				}
				else if (varVector.Device.Type == AlbyVar.DataType.CHAR)
				{
					varType = VariableType.CHAR;
					// As with matrices, CHAR elements take the string as it is.
					varVector.Device[r].Value = varValue;
				}
				else if (varVector.Device.Type == AlbyVar.DataType.STRING)
				{
					varType = VariableType.STRING;
					varVector.Device[r].Value = varValue;
				}
				else
				{
					varType = VariableType.NULL;
					varVector.Device[r].Value = varValue;
				}


				return true;
			}
			catch (CompilableMatrix.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}



		//Controllo se asse presente
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ExistsAlbatrosAxis(string axisPath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros)
		{
			// Axis paths carry no index, so the whole path is resolved as given.
			try
			{
				//Ricavo variabile dall'XML di Albatros
				CompilableAxis compAxis = new CompilableAxis(new AlbyConfigurationDevicePath(axisPath), albatros.Configuration);
				return true;
			}
			catch (CompilableAxis.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ReadAlbatrosAxis(string axisPath, RalneVo.Base.AlbatrosOLEInterface.AlbyApplication albatros, out string axisValue, out VariableType varType)
		{
			axisValue = "";
			varType = VariableType.UNDEFINED;

			try
			{
                CompilableAxis compAxis = new CompilableAxis(new AlbyConfigurationDevicePath(axisPath), albatros.Configuration);
				// The axis value is formatted with invariant "N20", giving the same text form as
				// REAL and DOUBLE reads.
				axisValue = compAxis.Device.Value.ToString("N20", System.Globalization.CultureInfo.InvariantCulture);
				// Only LINEAR maps to LINEAR_AXIS. Every other AxisKind is reported as ROT_AXIS.
				varType = ((compAxis.Device.AxKind == AlbyAxis.AxisKind.LINEAR) ? VariableType.LINEAR_AXIS : VariableType.ROT_AXIS);

				return true;
			}
			catch (CompilableAxis.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}



		/// <summary>
		/// Plain access to the stored module number, with no validation of its range.
		/// </summary>
		internal ushort CNCTPA_ModuleNumber
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._CncTPA_ModuleNumber;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._CncTPA_ModuleNumber = value;
			}
		}

		/// <summary>
		/// Reads the path from the ISO file manager, which makes it empty while no manager exists.
		/// </summary>
		internal string OpenISOFilePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isoFileManager != null ? isoFileManager.OpenISOFilePath : string.Empty;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                // Setting does not store the string. It asks the manager to open that file, so a
                // later read returns whatever path the manager then reports.
                isoFileManager.OpenISOFile(value);
			}
		}



		internal ISOCNCMode OperatingMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.isocncMode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.isocncMode = value;
			}
		}

		/// <summary>
		/// Forwards to the machine status visualizer, so the value lives in that control and not in
		/// the form.
		/// </summary>
		internal string RegistersIndexValue
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return machineStatusVisualizer.RegistersIndexValue;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				machineStatusVisualizer.RegistersIndexValue = value;
			}
		}

		/// <summary>
		/// Tracks which page of the multi-function tab is shown. Setting it also changes the
		/// selected tab.
		/// </summary>
		internal MFAVisible VisibleInMFA
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.visibleInMFA;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Tab indexes are fixed: ISOFile 0, ISOPar 1, ISODiagnostic 2, and any other value
				// 3.
				switch (value)
				{
					case MFAVisible.ISOFile:
						multiFunctionsTab.SelectedTabIndex = 0;
						this.visibleInMFA = value;
						break;

					case MFAVisible.ISOPar:
						// When the parameter page is not selectable, neither the tab nor the
						// stored value changes, so reading back returns the previous page.
						if (this.isoOutfitPar_Selectable)
						{
							multiFunctionsTab.SelectedTabIndex = 1;
							this.visibleInMFA = value;
						}
						break;

					case MFAVisible.ISODiagnostic:
						multiFunctionsTab.SelectedTabIndex = 2;
						this.visibleInMFA = value;
						break;

					default:
						multiFunctionsTab.SelectedTabIndex = 3;
						this.visibleInMFA = value;
						break;
				}
			}
		}

		/// <summary>
		/// Forwards to the parameter control's selected tab, so no copy is kept in the form.
		/// </summary>
		internal OutfitElement VisibleInParamTab
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return isoOutfitPar.SelectedParamTab;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				isoOutfitPar.SelectedParamTab = value;
			}
		}


		/// <summary>
		/// Sets the System.Diagnostics.Debug indent to one space per level. IndentSize is static,
		/// so this affects all Debug output in the process.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DebugSettings(ushort cncTpaModule)
		{
            Debug.IndentSize = 1;
        }
    }
}
