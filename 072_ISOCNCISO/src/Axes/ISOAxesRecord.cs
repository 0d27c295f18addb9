using System;
using RalneVo.Base;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using ISOCNC.ConfigXML;
using ISOCNC.ISO.Axes;
using dev = RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;


namespace ISOCNC.ISO.Axes
{
	/// <summary>
	/// This structure contains the current configuration of the two
	/// groups of axes of the CNC.
	/// </summary>
	public class ISOAxesRecord
	{
		private LinearISOAxesRecord _linears;
		private RotaryISOAxesRecord _rotaries;
		private AllISOAxesRecord _all;

		private ISOCNCConfigFile.AppConfigurationData _config;

		public LinearISOAxesRecord Linears { get { return _linears; } }

		public RotaryISOAxesRecord Rotaries { get { return _rotaries; } }

		public AllISOAxesRecord All { get { return _all; } }


		// Shorthand accessors depending on the others
		public CompilableISOLinearAxis X { get { return _linears.X; } }

		public CompilableISOLinearAxis Y { get { return _linears.Y; } }

		public CompilableISOLinearAxis Z { get { return _linears.Z; } }

		public CompilableISORotaryAxis C { get { return _rotaries.C; } }

		public CompilableISORotaryAxis B { get { return _rotaries.B; } }

		/// <summary>
		/// The axis used as C identifier is picked by the configured index: 0 is X, 1 is Y, 2 is Z.
		/// </summary>
		public CompilableISOLinearAxis CIdentifierAxis
		{
			get
			{
				switch (_config.AxesRecord_AxesIndex)
				{
					case 0:
						{
							return _linears.X;
						};
					case 1:
						{
							return _linears.Y;
						};
					case 2:
						{
							return _linears.Z;
						};
					// Any other index, negative or above 2, falls back to X, so a bad
					// configuration value never yields null.
					default:
						{
							return _linears.X;
						};
				}
			}
		}


		// Package access constructor only...
		internal ISOAxesRecord(ISOCNCConfigFile.AlbyConfigurationData.IsoToAlbyAxesRelationshipData axesr_conf,
		                       AlbyConfiguration AlbCnf,
		                       bool simulateMode,
		                       ISOCNCConfigFile.AppConfigurationData configurations)
		{
			// An axes record has to be configured to know how the
			// linear and the rotary axes will work...
			_config = configurations;

			// Creating the base axes records
			try
			{
				// Each group is built separately so a units inconsistency in either one surfaces
				// as the same AxesConfigurationException, with the original kept as inner
				// exception.
				_linears = new LinearISOAxesRecord(axesr_conf.Linear, AlbCnf, simulateMode);
			}
			catch (LinearISOAxesRecord.InconsistentUnitsException e)
			{
				throw new AxesConfigurationException(e);
			}
			
			try
			{
				// Other exceptions from either constructor are not wrapped and propagate
				// unchanged.
				_rotaries = new RotaryISOAxesRecord(axesr_conf.Rotary, AlbCnf, simulateMode);
			}
			catch (RotaryISOAxesRecord.InconsistentUnitsException e)
			{
				throw new AxesConfigurationException(e);
			}

			// Build the main axes record
			_all = new AllISOAxesRecord(_linears, _rotaries);
		}


		/// <summary>
		/// Writes the axes devices logic addresses info to the given trace file for debug pourposes.
		/// </summary>
		/// <param name="TRCFile">The trace file to write the information to.</param>
		public void AddDevicesLogicAddressesInfoTo(RalneVo.Base.StreamWriterExtended TRCFile)
		{
			// Every axis device is dereferenced, so this expects all five axes to exist with a
			// device set.
			TRCFile.WriteLine("--------- Axes devices: LOGIC ADDRESSES INFO ----------");
			// Indent and Unindent must stay paired so later trace output keeps its level.
			TRCFile.Indent();

			TRCFile.WriteLine("X Deviceid =" + this._linears.X.Device.Name + ", HexAddress=" + RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString(this._linears.X.Device.Address));
			TRCFile.WriteLine("Y Deviceid =" + this._linears.Y.Device.Name + ", HexAddress=" + RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString(this._linears.Y.Device.Address));
			TRCFile.WriteLine("Z Deviceid =" + this._linears.Z.Device.Name + ", HexAddress=" + RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString(this._linears.Z.Device.Address));
			TRCFile.WriteLine("C Deviceid =" + this._rotaries.C.Device.Name + ", HexAddress=" + RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString(this._rotaries.C.Device.Address));
			TRCFile.WriteLine("B Deviceid =" + this._rotaries.B.Device.Name + ", HexAddress=" + RalneVo.Base.Diagnostics.HexDebug.GetByteSequenceString(this._rotaries.B.Device.Address));

			TRCFile.Unindent();
		}


		/// <summary>
		/// An exception when a ISOAxesRecord cannot be constructed
		/// </summary>
		public sealed class AxesConfigurationException : System.Exception
		{
			/// <summary>
			/// The message is empty; the cause is carried only by the inner exception.
			/// </summary>
			internal AxesConfigurationException(Exception e)
			: base("", e)
			{}
		}
	}
}
