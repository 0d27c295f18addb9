using System;
using RalneVo.Base.Compiler;
using RalneVo.Base.Exceptions;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region COMClient wrapper Class
	/// <summary>
	/// This is an hardware axis communication class.
	/// </summary>
	public sealed class AlbyAxis : AlbyDevice
	{
		#region Constructors
		/// <summary>
		/// Builds every value group and notifier once, so the properties below always return the
		/// same instances for this axis and never null.
		/// </summary>
		internal AlbyAxis(AlbyDevice device): base(device)
		{
			// Tags the wrapper as an axis argument type; the other device wrappers set their own
			// kind in the same way.
			act = ArgumentCompileType.Axis;
			limits = new LimitsInfo(this);
			positioningValues = new PositioningValues(this);
			interpolationValues = new InterpolationValues(this);
			manualValues = new ManualValues(this);
			slaveValues = new SlaveValues(this);
            loopErrorValues = new LoopErrorValues(this);
            // There is one notifier per observable code, so each event registers with the device
            // on its own and keeps its own subscriber count.
            realCoordinateNotifier = new AxisNotifier(this, AXIS_PARAM_CODES.GAX_QR);
            theoricalCoordinateNotifier = new AxisNotifier(this, AXIS_PARAM_CODES.GAX_QT);
            loopErrorNotifier = new AxisNotifier(this, AXIS_PARAM_CODES.GAX_EA);
            motionStatusNotifier = new AxisNotifier(this, AXIS_PARAM_CODES.GAX_ST);
            // Motion direction arrives under the dynamic flag code GAX_FLGS, not under a code of
            // its own.
            motionDirectionNotifier = new AxisNotifier(this, AXIS_PARAM_CODES.GAX_FLGS);
		}
		#endregion

		#region Public Nested Types and Associated Events

		#region Limits Info
		/// <summary>
		/// It models the servo limits
		/// </summary>
		public sealed class LimitsInfo
		{
			#region Fields
			/// <summary>
			/// Values are not cached; every getter goes back to the COM object through this owner
			/// on each read.
			/// </summary>
			private AlbyAxis ownerAlbyAxis;
			#endregion Fields

			#region Constructors
			internal LimitsInfo(AlbyAxis ownerAlbyAxis)
			{
				this.ownerAlbyAxis = ownerAlbyAxis;
			}
			#endregion Constructors
			
			#region Public nested properties
			/// <summary>
			/// Upper servo limit for the device
			/// </summary>
			public double Positive
			{
				get
				{
					return Convert.ToDouble(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.PosLimit));
				}
			}

			/// <summary>
			/// Lower servo limit for the device
			/// </summary>
			public double Negative
			{
				get
				{
					return Convert.ToDouble(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.NegLimit));
				}
			}

			/// <summary>
			/// Converts the given Limits info in tTE Range struct
			/// </summary>
			/// <returns>a Range<double>[Negative, Positive]</returns>
			public Range<double> ToRange()
			{
				// Negative and Positive are two separate COM reads, so the range can mix values if
				// the limits change between them.
				return new Range<double>(Negative, Positive);
			}
			#endregion Public nested properties

			#region Utility
			public override string ToString()
			{
				// Each concatenation reads both limits from the device again.
				return "["+Negative+", "+Positive+"]";
			}
			#endregion Utility
		}
		#endregion

		#region Positioning Values
		/// <summary>
		/// Group the positioning values of the axis device.
		/// </summary>
		public sealed class PositioningValues
		{
            #region Fields
            private AlbyAxis ownerAlbyAxis;
            private PIDValues pidValues;
			#endregion Fields
			
			#region Constructors
			internal PositioningValues(AlbyAxis ownerAlbyAxis)
			{
                this.ownerAlbyAxis = ownerAlbyAxis;
                // Positioning uses its own PID subclass with the positioning dispatch IDs Prop,
                // Integ and Deriv.
                pidValues = new PIDValues(ownerAlbyAxis);
            }
			#endregion Constructors
			
			#region Public Properties

			#region PID Values
			/// <summary>
			/// Group the PID values of the axis device.
			/// </summary>
			public sealed class PIDValues : PID
            {
                #region Constructors
                internal PIDValues(AlbyAxis ownerAlbyAxis): 
					base(
						ownerAlbyAxis,
						PropertiesDispIDs.Prop,
						PropertiesDispIDs.Integ,
						PropertiesDispIDs.Deriv
                    )
				{
				}
				#endregion Constructors
				
				#region Public Nested Properties
				/// <summary>
				/// It corresponds to a servo parameters that influences the feedforward value of the given axis in positioning
				/// </summary>
				public float FeedForward
				{
					get
					{
						// This is a direct unboxing cast, unlike the Convert calls around it, so
						// it throws InvalidCastException unless the COM property is boxed exactly
						// as a float.
						return (float) ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.FeedF);
					}
				}

				/// <summary>
				/// It corresponds to a servo parameters that influences the feedforward acceleration value of the given axis in positioning
				/// </summary>
				public float FeedForwardAccel
				{
					get
					{
						return Convert.ToSingle( ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.FeedFA));
					}
				}

				/// <summary>
				/// It corresponds to the positioning calculation time of the PID filter of the servo. It is expressed in microseconds.
				/// </summary>
				public short IntegTime
				{
					get
					{
						// Convert.ToInt16 throws OverflowException if the device reports a value
						// outside the short range.
						return Convert.ToInt16( ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.IntegTime));
					}
				}
				#endregion Public Nested Properties
			}
			#endregion PID Values

			/// <summary>
			/// The PID values used in positioning.
			/// </summary>
			public PIDValues PID
			{
				get
				{
					return pidValues;
				}
			}

			/// <summary>
			/// Max speed in positioning specified by user.
			/// </summary>
			public float VMax
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.VMax));
				}
                set
                {
                    // Setters call deviceCOMOM directly, so a failed write is not wrapped in
                    // AxisPropertyAccessFailureException as reads are.
                    ownerAlbyAxis.deviceCOMOM.SetProperty(PropertiesDispIDs.VMax, new object[] { value });
                }
			}

			/// <summary>
			/// Positioning acceleration.
			/// </summary>
			public long Accel
			{
				get
				{
					return Convert.ToInt64(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.Accel));
				}
			}

			/// <summary>
			/// Positioning deceleration.
			/// </summary>
			public long Decel
			{
				get
				{
					return Convert.ToInt64(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.Decel));
				}
			}
			
			/// <summary>
			/// Minimum speed added during axis movement in positioning.
			/// </summary>
			public float VMinPP
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.VMinPP));
				}
			}

			/// <summary>
			/// Defines the type of trajectory that the axis can execute.
			/// </summary>
			public TrajectoryType Trajectory
			{
				get
				{
					// The raw value is cast to the enum without a check, so a value above
					// DoppiaEsse (2) yields an undefined TrajectoryType instead of an error.
					return (TrajectoryType) Convert.ToInt16(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.RampType));
				}
			}
			#endregion Public properties
		}
		#endregion Positioning Values
			
		#region Interpolation Values
		/// <summary>
		/// Group the interpolation values of the axis device.
		/// </summary>
		public sealed class InterpolationValues
		{
            #region Fields
            private AlbyAxis ownerAlbyAxis;
            private PIDValues pidValues;
			#endregion Fields
			
			#region Constructors
			internal InterpolationValues(AlbyAxis ownerAlbyAxis)
			{
                this.ownerAlbyAxis = ownerAlbyAxis;
                // Interpolation values use the interpolation dispatch IDs, kept apart from the
                // positioning PID.
                pidValues = new PIDValues(ownerAlbyAxis);
            }
			#endregion Constructors
			
			#region Public Properties

			#region PID Values
			/// <summary>
			/// Group the PID values of the axis device.
			/// </summary>
			public sealed class PIDValues : PID
            {
                #region Constructors
                internal PIDValues(AlbyAxis ownerAlbyAxis): 
					base(
						ownerAlbyAxis,
						PropertiesDispIDs.PropInterp,
						PropertiesDispIDs.IntegInterp,
						PropertiesDispIDs.DerivInterp
                    )
				{
				}
				#endregion Constructors
				
				#region Public Nested Properties
				/// <summary>
				/// It corresponds to a servo parameters that influences the feedforward value of the given axis in interpolation mode
				/// </summary>
				public float FeedForward
				{
					get
					{
						return Convert.ToSingle( ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.FeedFInterp));
					}
				}
				
				/// <summary>
				/// It corresponds to a servo parameters that influences the feedforward acceleration value of the given axis in interpolation
				/// </summary>
				public float FeedForwardAccel
				{
					get
					{
						// This is a direct unboxing cast, so the COM value must be boxed as a
						// float or the read throws InvalidCastException.
						return (float) ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.FeedFAInterp);
					}
				}
				#endregion Public Nested Properties
			}
			#endregion PID Values

			/// <summary>
			/// The PID values used in interpolation.
			/// </summary>
			public PIDValues PID
			{
				get
				{
					return pidValues;
				}
			}

			/// <summary>
			/// Max speed in interpolation.
			/// </summary>
			public float VMaxInterp
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.VMaxInterp));
				}
                set
                {
                    ownerAlbyAxis.deviceCOMOM.SetProperty(PropertiesDispIDs.VMaxInterp, new object[] { value });
                }
			}
			
			/// <summary>
			/// Interpolation acceleration.
			/// </summary>
			public long AccelInterp
			{
				get
				{
					return Convert.ToInt64(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.AccelInterp));
				}
			}

			/// <summary>
			/// Interpolation deceleration.
			/// </summary>
			public long DecelInterp
			{
				get
				{
					return Convert.ToInt64(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.DecelInterp));
				}
			}
		
			/// <summary>
			/// Defines the type of trajectory that the axis can execute in interpolation mode.
			/// </summary>
			public TrajectoryType Trajectory
			{
				get
				{
					// The value is cast unchecked, as with the positioning trajectory.
					return (TrajectoryType) Convert.ToInt16(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.RampTypeInterp));
				}
			}
		
			#endregion Public properties
		}
		#endregion Interpolation Values

		#region Manual Values
		/// <summary>
		/// Group the manual values of the axis device.
		/// </summary>
		public sealed class ManualValues
		{
			#region Fields
			private AlbyAxis ownerAlbyAxis;
			#endregion Fields
			
			#region Constructors
			internal ManualValues(AlbyAxis ownerAlbyAxis)
			{
				this.ownerAlbyAxis = ownerAlbyAxis;
			}
			#endregion Constructors
			
			#region Public Properties
			/// <summary>
			/// Max manual traslation speed.
			/// </summary>
			public float VMaxManual
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.VMaxManual));
				}
                set
                {
                    ownerAlbyAxis.deviceCOMOM.SetProperty(PropertiesDispIDs.VMaxManual, new object[] { value });
                }
			}
			#endregion Public properties
		}
        #endregion Manual Values

        #region Slave Values
        /// <summary>
        /// Group the slave values of the axis device.
        /// </summary>
        public sealed class SlaveValues
        {
            #region Fields
            private AlbyAxis ownerAlbyAxis;
            private PID pidValues;
            #endregion Fields

            #region Constructors
            internal SlaveValues(AlbyAxis ownerAlbyAxis)
            {
                this.ownerAlbyAxis = ownerAlbyAxis;
                // Slave mode uses the plain PID type because it has no feed-forward values.
                pidValues = new PID(
                        ownerAlbyAxis,
                        PropertiesDispIDs.PropSlave,
                        PropertiesDispIDs.IntegSlave,
                        PropertiesDispIDs.DerivSlave
                    );
            }
            #endregion Constructors

            #region Public Properties

            #region PID Values
            /// <summary>
            /// Group the PID values of the axis device.
            /// </summary>
            public PID PID
            {
                get
                {
                    return pidValues;
                }
            }
			#endregion PID Values

			#endregion Public properties
		}
        #endregion Slave Values

        #region Loop Error Values
        /// <summary>
        /// Group the values related to the loop error of the axis device.
        /// </summary>
        public sealed class LoopErrorValues
        {
            #region Fields
            private AlbyAxis ownerAlbyAxis;
            #endregion Fields

            #region Constructors
            internal LoopErrorValues(AlbyAxis ownerAlbyAxis)
            {
                this.ownerAlbyAxis = ownerAlbyAxis;
            }
            #endregion Constructors

            #region Public Properties
            /// <summary>
            /// Maximum positive loop error.
            /// </summary>
            public double MaxPos
            {
                get
                {
                    return Convert.ToDouble(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.EAMaxPos));
                }
                set
                {
                    ownerAlbyAxis.deviceCOMOM.SetProperty(PropertiesDispIDs.EAMaxPos, new object[] { value });
                }
            }

            /// <summary>
            /// Minimum negative loop error.
            /// </summary>
            public double MinNeg
            {
                get {
                    return Convert.ToDouble(ownerAlbyAxis.GetCOMProperty(PropertiesDispIDs.EAMinNeg));
                }
                set
                {
                    ownerAlbyAxis.deviceCOMOM.SetProperty(PropertiesDispIDs.EAMinNeg, new object[] { value });
                }
            }
			#endregion Public properties
		}
		#endregion Loop Error Values
		
		#region PID
		/// <summary>
		/// Models one PID regulation system.
		/// </summary>
		public class PID
		{
			#region Fields
			/// <summary>
			/// propierty ID of the proportional regulation
			/// </summary>
			private int	proPropertyID;
			/// <summary>
			/// propierty ID of the integrative regulation
			/// </summary>
			private int	intPropertyID;
			/// <summary>
			/// propierty ID of the derivative regulation
			/// </summary>
			private int	derPropertyID;
			/// <summary>
			/// This is internal so that the PIDValues subclasses can read their extra feed-forward
			/// properties through the same owner.
			/// </summary>
			internal AlbyAxis ownerAlbyAxis;
			#endregion Fields
			
			#region Constructors
			/// <summary>
			/// The three dispatch IDs decide which PID set (positioning, interpolation or slave)
			/// this instance reads.
			/// </summary>
			internal PID(
				AlbyAxis ownerAlbyAxis,
				int	dispidProporzionale,
				int	dispidIntegrativa,
				int dispidDerivativa
				)
			{
				this.ownerAlbyAxis	=	ownerAlbyAxis;
				proPropertyID		=	dispidProporzionale;
				intPropertyID		=	dispidIntegrativa;
				derPropertyID		=	dispidDerivativa;
			}
			#endregion Constructors
			#region Public Nested Properties
			/// <summary>
			/// It corresponds to the proportional coefficient of PID.
			/// </summary>
			public float Proportional
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(proPropertyID));
				}
			}

			/// <summary>
			/// It corresponds to the integrative coefficient of PID.
			/// </summary>
			public float Integral
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(intPropertyID));
				}
			}

			/// <summary>
			/// It corresponds to the derivative coefficient of PID.
			/// </summary>
			public float Derivative
			{
				get
				{
					return Convert.ToSingle(ownerAlbyAxis.GetCOMProperty(derPropertyID));
				}
			}
			#endregion Public Nested Properties
		}
		#endregion PID
		
		#region Axis Property Internal Exception
		/// <summary>
		/// Represents the exception thrown when an hardware axis property access error is detected.
		/// </summary>
		public sealed class AxisPropertyAccessFailureException : AlbyDevice.DevicePropertyCOMAccessException
		{
			#region Public Nested Properties
			/// <summary>
			/// Represents the internal cause of the exception.
			/// </summary>
			public new COMObjectManager.PropertyAccessCOMException InnerException
			{
				get
				{
					// The cast cannot fail while the only constructor takes a
					// PropertyAccessCOMException as the inner cause.
					return (COMObjectManager.PropertyAccessCOMException)base.InnerException;
				}
			}
			#endregion Public Nested Properties
			
			#region Constructors
			/// <param name="mode">It represents the kind of the failure operation violated.</param>
			/// <param name="innerException">It represents the internal cause of the exception.</param>
			internal AxisPropertyAccessFailureException(
				AccessMode mode,
				COMObjectManager.PropertyAccessCOMException innerException
			) : base(mode, innerException)
			{
			}
			#endregion Constructors
		}
		#endregion
		
		#region Inconsistent Axis Data Request Exception
        /// <summary>
        /// Represents the exceptions of the Inconsistent Axis Data Request codes.
        /// </summary>
        public enum InconsistentAxisDataRequestExceptionCode
        {
            IADREC001,	// An anomaly in the types of axes used.
            IADREC002	// An inconsistency in asking information about the nature of the axis.
        }

        /// <summary>
        /// Represents the exception thrown when there is an error in accessing the data relative to the nature of the axis.
        /// </summary>
        public class InconsistentAxisDataRequestException : CodedException<InconsistentAxisDataRequestExceptionCode>
        {
            #region Constructors
            /// <param name="code">This is the specific code of the exception</param>
            public InconsistentAxisDataRequestException(InconsistentAxisDataRequestExceptionCode code) : base(code)
			{
			}
			#endregion Constructors
        }
		#endregion

		#endregion Public Nested Types and Associated events
			
		#region Public Nested Properties
		/// <summary>
		/// The hardware type of the axis.
		/// </summary>
		public AxisType AxType
		{
			get
			{
				// This unboxes to int first, so the COM value must be a boxed Int32. The enum cast
				// is unchecked, and value 2 has no named member.
				return (AxisType)(int)GetCOMProperty(PropertiesDispIDs.AxType);
			}
		}

		/// <summary>
		/// Whether the axis measures translations or rotations.
		/// </summary>
		public AxisKind AxKind
		{
			get
			{
				// Any unit other than millimetres or inches, including an unknown code, is
				// reported as Rotary.
				MEASURE_UNITS mu = GetMU();
				if (mu == MEASURE_UNITS.UMMILLIM || mu == MEASURE_UNITS.UMINCHES)
				{
					return AxisKind.Linear;
				}
				return AxisKind.Rotary;
			}
		}

		/// <summary>
		/// The measure units system of a linear axis.
		/// </summary>
		public LinearUnitsSystem LinearMU
		{
			get
			{
				// Asking for the linear unit on a rotary axis throws IADREC001 and does not fall
				// back to a default.
				if (AxKind != AxisKind.Linear)
				{
					throw new InconsistentAxisDataRequestException(InconsistentAxisDataRequestExceptionCode.IADREC001);
				}
				// GetMU is read a second time after the AxKind read, so there are two device reads
				// per call.
				if (GetMU() == MEASURE_UNITS.UMMILLIM)
				{
					return LinearUnitsSystem.SI;
				}
				// Reaching this line means the unit is inches.
				return LinearUnitsSystem.Anglo;
			}
		}

		/// <summary>
		/// The measurement unit of a rotary axis.
		/// </summary>
		public RotaryAxisMeasurementUnit RotaryMU
		{
			get
			{
				// Asking for the rotary unit on a linear axis throws IADREC002.
				if (AxKind != AxisKind.Rotary)
				{
					throw new InconsistentAxisDataRequestException(InconsistentAxisDataRequestExceptionCode.IADREC002);
				}
				if (GetMU() == MEASURE_UNITS.UMDEGREES)
				{
					return RotaryAxisMeasurementUnit.Degrees;
				}
				// Any rotary code other than degrees, including unknown codes, is reported as
				// Turns.
				return RotaryAxisMeasurementUnit.Turns;
			}
		}

		/// <summary>
		/// Resolution of the axis.
		/// </summary>
		public double Resolution
		{
			get
			{
				return Convert.ToDouble(GetCOMProperty(PropertiesDispIDs.Resolution));
			}
		}

		/// <summary>
		/// It represents the current physical axis limit configuration
		/// </summary>
		/// <remarks>Obtain the <see cref="Limits"/> constructor for further details</remarks>
		public LimitsInfo Limits
		{
			get
			{
				return limits;
			}
		}

		/// <summary>
		/// It represents the current positioning values for the axis
		/// </summary>
		public PositioningValues Positioning
		{
			get
			{
				return positioningValues;
			}
		}

		/// <summary>
		/// It represents the current interpolation values for the axis
		/// </summary>
		public InterpolationValues Interpolation
		{
			get
			{
				return interpolationValues;
			}
		}

		/// <summary>
		/// It represents the current manual values for the axis
		/// </summary>
		public ManualValues Manual
		{
			get
			{
				return manualValues;
			}
		}

		/// <summary>
		/// It represents the current slave values for the axis
		/// </summary>
		public SlaveValues Slave
		{
			get
			{
				return slaveValues;
			}
		}

		/// <summary>
		/// It represents the current loop error values for the axis
		/// </summary>
		public LoopErrorValues LoopError
		{
			get
			{
				return loopErrorValues;
			}
		}

		/// <summary>
		/// Axis phases inversion enabling
		/// </summary>
		public bool InvPhases
		{
			get
			{
				return Convert.ToBoolean(GetCOMProperty(PropertiesDispIDs.InvPhases));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.InvPhases, new object[] {value});
			}
		}

		/// <summary>
		/// Inversion of the reference signal.
		/// </summary>
		public bool InvRef
		{
			get
			{
				return Convert.ToBoolean(GetCOMProperty(PropertiesDispIDs.InvRef));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.InvRef, new object[] {value});
			}
		}

		/// <summary>
		/// It indicates when the pulse of the theoretical position represents a forward or backward motion.
		/// </summary>
		public bool PulseZero
		{
			get
			{
				return Convert.ToBoolean(GetCOMProperty(PropertiesDispIDs.PulseZero));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.PulseZero, new object[] {value});
			}
		}

		/// <summary>
		/// It allows to define a routine with which we wait until the axis is still.
		/// </summary>
		public bool WaitStill
		{
			get
			{
				return Convert.ToBoolean(GetCOMProperty(PropertiesDispIDs.WaitStill));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.WaitStill, new object[] {value});
			}
		}
		
		/// <summary>
		/// Positive threshold used during the deceleration.
		/// </summary>
		public double PosThreshold
		{
			get
			{
				return Convert.ToDouble(GetCOMProperty(PropertiesDispIDs.PosThreshold));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.PosThreshold, new object[] {value});
			}
		}

		/// <summary>
		/// Negative threshold used during the deceleration.
		/// </summary>
		public double NegThreshold
		{
			get
			{
				return Convert.ToDouble(GetCOMProperty(PropertiesDispIDs.NegThreshold));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.NegThreshold, new object[] {value});
			}
		}

		/// <summary>
		/// Distance in theoretical units between the starting point of the ramp and the final point of the axis two times integration.
		/// </summary>
		public double Delta
		{
			get
			{
				return Convert.ToDouble(GetCOMProperty(PropertiesDispIDs.Delta));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.Delta, new object[] {value});
			}
		}

		/// <summary>
		/// Maximum time to wait after the ESC has acted.
		/// </summary>
		public short ESCTimeout
		{
			get
			{
				return Convert.ToInt16(GetCOMProperty(PropertiesDispIDs.ESCTimeout));
			}
		}

		/// <summary>
		/// Maximum type of loop error. It indicates if the axis can stop in not controlled conditions.
		/// </summary>
		public bool MaxErType
		{
			get
			{
				return Convert.ToBoolean(GetCOMProperty(PropertiesDispIDs.MaxErType));
			}
		}

		/// <summary>
		/// Defines limits of the phases of the encoder.
		/// </summary>
		public double EncLimit
		{
			get
			{
				return Convert.ToDouble(GetCOMProperty(PropertiesDispIDs.EncLimit));
			}
		}

		/// <summary>
		/// It indicates if the servo has the function of automatic gains setting.
		/// </summary>
		public bool AutoAdjust
		{
			get
			{
				return Convert.ToBoolean(GetCOMProperty(PropertiesDispIDs.AutoAdjust));
			}
		}

		/// <summary>
		/// Indicates if a not zero value is entered, it will be possible to regulate the force of the motor in DAC linear mode.
		/// </summary>
		public float Adjust
		{
			get
			{
				return Convert.ToSingle(GetCOMProperty(PropertiesDispIDs.Adjust));
			}
		}

		/// <summary>
		/// Minimum output not deactivated at the positive step of the dead band contribution (only for DAC linear).
		/// </summary>
		public float DBMinPos
		{
			get
			{
				return Convert.ToSingle(GetCOMProperty(PropertiesDispIDs.DBMinPos));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.DBMinPos, new object[] {value});
			}
		}
		
		/// <summary>
		/// Minimum output not deactivated at the negative step of the dead band contribution (only for DAC linear).
		/// </summary>
		public float DBMinNeg
		{
			get
			{
				return Convert.ToSingle(GetCOMProperty(PropertiesDispIDs.DBMinNeg));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.DBMinNeg, new object[] {value});
			}
		}

		/// <summary>
		/// Threshold not deactivated at the positive step of the dead band.
		/// </summary>
		public float DBThresPos
		{
			get
			{
				return Convert.ToSingle(GetCOMProperty(PropertiesDispIDs.DBThresPos));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.DBThresPos, new object[] {value});
			}
		}
		
		/// <summary>
		/// Threshold not deactivated at the negative step of the dead band.
		/// </summary>
		public float DBThresNeg
		{
			get
			{
				return Convert.ToSingle(GetCOMProperty(PropertiesDispIDs.DBThresNeg));
			}
			set
			{
				deviceCOMOM.SetProperty(PropertiesDispIDs.DBThresNeg, new object[] {value});
			}
		}

		/// <summary>
		/// If it is used the position sensor, this parameter defines the notch filter for this position sensor (cutting frequency).
		/// </summary>
		public long NotchFilter
		{
			get
			{
				return Convert.ToInt64(GetCOMProperty(PropertiesDispIDs.NotchFilter));
			}
		}

		/// <summary>
		/// Current value of the Axis position.
		/// </summary>
		public double Value
		{
			get
			{
				// Dispatch ID 99 is the value property shared by all the device wrappers in this
				// namespace. It is not listed in PropertiesDispIDs.
				return Convert.ToDouble(GetCOMProperty(99));
			}
		}
		#endregion Public Nested Properties
		
		#region Public Events
		/* ---Events Declaration--- */
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<double> doubleValueChangedEA);
		public delegate void MotionStatusChangeEventHandler(object sender, DeviceEventArgs<MotionStatus> motionStatusChangedEA);
		public delegate void MotionDirectionChangeEventHandler(object sender, DeviceEventArgs<MotionDirection> motionDirectionChangedEA);
		
		/* ---Events Binding--- */
		public event ChangeEventHandler RealCoordinateChanged
		{
			// The handler is stored before the device registration. If Increment throws, the
			// handler stays attached but no notifications are registered.
			add
			{
				realCoordinateChanged += value;
                realCoordinateNotifier.Increment();
            }
			remove
			{
                // The count goes down only when the handler was actually removed, so removing a
                // handler that was never added leaves the device registration in place.
                ChangeEventHandler before = realCoordinateChanged;
                realCoordinateChanged -= value;
                if (before != realCoordinateChanged)
                    realCoordinateNotifier.Decrement();
			}
		}
        
        public event ChangeEventHandler TheoricalCoordinateChanged
        {
            add
            {
                theoricalCoordinateChanged += value;
                theoricalCoordinateNotifier.Increment();
            }
			remove
			{
                ChangeEventHandler before = theoricalCoordinateChanged;
                theoricalCoordinateChanged -= value;
                if (before != theoricalCoordinateChanged)
                    theoricalCoordinateNotifier.Decrement();
			}            
        }

        public event ChangeEventHandler LoopErrorChanged
        {
            add
            {
                loopErrorChanged += value;
                loopErrorNotifier.Increment();
            }
            remove
            {
                ChangeEventHandler before = loopErrorChanged;
                loopErrorChanged -= value;
                if (before != loopErrorChanged)
                    loopErrorNotifier.Decrement();
            }
        }
        
        public event MotionStatusChangeEventHandler MotionStatusChanged
        {
            add
            {
                motionStatusChanged += value;
                motionStatusNotifier.Increment();
            }
			remove
			{
                MotionStatusChangeEventHandler before = motionStatusChanged;
                motionStatusChanged -= value;
                if (before != motionStatusChanged)
                    motionStatusNotifier.Decrement();
			}
        }

        public event MotionDirectionChangeEventHandler MotionDirectionChanged
        {
            add
            {
                motionDirectionChanged += value;
                motionDirectionNotifier.Increment();
            }
            remove
            {
                MotionDirectionChangeEventHandler before = motionDirectionChanged;
                motionDirectionChanged -= value;
                if (before != motionDirectionChanged)
                    motionDirectionNotifier.Decrement();
            }
        }

		#endregion Public Events
		
		#region Public Event Handlers
		/// <summary>
		/// Responds to notifying that the axis station has changed
		/// </summary>
		public void OnChange(short nMod, short nAddress, short nKind, short nInfo, object dato)
		{
			// nInfo selects the event. Codes not listed here are ignored without raising anything.
			switch ((AXIS_PARAM_CODES) nInfo)
			{
                case AXIS_PARAM_CODES.GAX_QR:
                    if (realCoordinateChanged != null)
                    {
                        // dato is parsed from its string form with the current culture. A null
                        // dato, or text that does not parse, throws out of the notification
                        // callback.
                        DeviceEventArgs<double> eventArgs = new DeviceEventArgs<double>(Double.Parse(dato.ToString()));
                        realCoordinateChanged(this, eventArgs);
                    }
                    break;
                case AXIS_PARAM_CODES.GAX_QT:
                    if (theoricalCoordinateChanged != null)
                    {
                        DeviceEventArgs<double> eventArgs = new DeviceEventArgs<double>(Double.Parse(dato.ToString()));
                        theoricalCoordinateChanged(this, eventArgs);
                    }
                    break;
                case AXIS_PARAM_CODES.GAX_EA:
                    if (loopErrorChanged != null)
                    {
                        DeviceEventArgs<double> eventArgs = new DeviceEventArgs<double>(Double.Parse(dato.ToString()));
                        loopErrorChanged(this, eventArgs);
                    }
                    break;
                case AXIS_PARAM_CODES.GAX_ST:
                    if (motionStatusChanged != null)
                    {
                        // The status integer is cast to MotionStatus without a check, so codes
                        // above 8 reach handlers as undefined values.
                        DeviceEventArgs<MotionStatus> eventArgs = new DeviceEventArgs<MotionStatus>((MotionStatus)(Int32.Parse(dato.ToString())));
                        motionStatusChanged(this, eventArgs);
                    }
                    break;
                case AXIS_PARAM_CODES.GAX_FLGS:
                    if (motionDirectionChanged != null)
                    {
                        // Only 252 and 253 are named MotionDirection values; any other flag value
                        // is passed on unchecked.
                        DeviceEventArgs<MotionDirection> eventArgs = new DeviceEventArgs<MotionDirection>((MotionDirection)(Int32.Parse(dato.ToString())));
                        motionDirectionChanged(this, eventArgs);
                    }
                    break;
            }
		}
		#endregion Public Event Handlers
		
		#region Private Methods
		/// <summary>
		/// Gets the Measure Units System of the current Albatros32 axis COM Object.
		/// </summary>
		private MEASURE_UNITS GetMU()
		{
			// Unchecked conversion of the COM value into the private unit enum; codes outside 0 to
			// 3 are handled by the callers' fallbacks.
			return unchecked((MEASURE_UNITS)Convert.ToInt32(GetCOMProperty(PropertiesDispIDs.MU)));
		}
		
		/// <summary>
		/// Sets the specified measure units system to the current COM Albatros32 axis device object.
		/// </summary>
		/// <param name="mu">The measure units system to be set</param>
		private void SetMU(MEASURE_UNITS mu)
		{
			// The enum is boxed as int so that the COM side receives an integer variant.
			deviceCOMOM.SetProperty(PropertiesDispIDs.MU, new object[] { (int) mu });
		}

		/// <summary>
		/// Reads the given property of the COM axis device object.
		/// </summary>
		/// <param name="propertyID">The dispatch identifier of the property</param>
		private object GetCOMProperty(int propertyID)
		{
			try
			{
				// Only PropertyAccessCOMException is translated; other exceptions from the COM
				// manager propagate unchanged.
				return deviceCOMOM.GetProperty(propertyID);
			}
			catch (COMObjectManager.PropertyAccessCOMException accessException)
			{
				throw new AxisPropertyAccessFailureException(AlbyDevice.DevicePropertyCOMAccessException.AccessMode.Reading, accessException);
			}
		}
		#endregion Private Methods

        #region Dispatch Identifiers and Associated Enumerative Types
        /* --- Dispatch Properties IDs Declaration --- */
        /// <summary>
        /// It groups all the DispatchIDs of the exposed properties of the class.
        /// </summary>
        internal static class PropertiesDispIDs
        {
            /// <summary>
            /// These values are dispatch IDs on the COM axis object and must match it exactly;
            /// renumbering breaks every property that uses them.
            /// </summary>
            internal const int AxType = 100;
            internal const int MU = 101;
            internal const int Resolution = 102;
            internal const int VMax = 103;
            internal const int VMaxManual = 104;
            internal const int VMaxInterp = 105;
            internal const int InvPhases = 106;
            internal const int InvRef = 107;
            internal const int PulseZero = 108;
            internal const int RampType = 109;
            internal const int RampTypeInterp = 110;
            internal const int WaitStill = 111;
            internal const int PosThreshold = 112;
            internal const int NegThreshold = 113;
            internal const int VMinPP = 114;
            internal const int Accel = 115;
            internal const int Decel = 116;
            internal const int AccelInterp = 117;
            internal const int DecelInterp = 118;
            internal const int PosLimit = 119;
            internal const int NegLimit = 120;
            internal const int Prop = 121;
            internal const int Integ = 122;
            internal const int Deriv = 123;
            internal const int FeedF = 124;
            internal const int PropInterp = 125;
            internal const int IntegInterp = 126;
            internal const int DerivInterp = 127;
            internal const int FeedFInterp = 128;
            internal const int PropSlave = 129;
            internal const int IntegSlave = 130;
            internal const int DerivSlave = 131;
            internal const int EAMaxPos = 132;
            internal const int EAMinNeg = 133;
            internal const int FeedFA = 134;
            internal const int FeedFAInterp = 135;
            internal const int Delta = 136;
            internal const int NCorrPos = 137;
            internal const int NCorrNeg = 138;
            internal const int FileCorrName = 139;
            internal const int MaskEnableCross = 140;
            internal const int IntegTime = 141;
            internal const int ESCTimeout = 142;
            internal const int MaxErType = 143;
            internal const int EncLimit = 144;
            internal const int AutoAdjust = 145;
            internal const int Adjust = 146;
            internal const int DBMinPos = 147;
            internal const int DBMinNeg = 148;
            internal const int DBThresPos = 149;
            internal const int DBThresNeg = 150;
            internal const int NotchFilter = 151;
            internal const int GetParam = 152;
            internal const int SetParam = 153;
        }

        /* --- Associated Enumerative Types --- */
		/// <summary>
		/// Represents the Axis Kind.
		/// </summary>
		public enum AxisKind
		{
			/// <summary>
			/// The Axis measures translations
			/// </summary>
			Linear,
			/// <summary>
			/// The axis measures rotations
			/// </summary>
			Rotary,
			// The name another version's caller uses.
			LINEAR = Linear
		}
		/// <summary>
		/// Represents the albatros axis type.
		/// </summary>
		public enum AxisType
		{
			/// <summary>
			/// The resource is unassigned
			/// </summary>
			Unassigned = 0,
			/// <summary>
			/// The axis is analog
			/// </summary>
			Analog = 1,
			/// <summary>
			/// The axis is step
			/// </summary>
			Step = 3,
			/// <summary>
			/// The axis is digital
			/// </summary>
			Digital = 4,
			/// <summary>
			/// The axis is counter
			/// </summary>
			Counter = 5,
			/// <summary>
			/// The axis is frequency
			/// </summary>
			Frequency = 6,
			/// <summary>
			/// The axis is a virtual axis
			/// </summary>
			Virtual = 7,
			// The names another version's caller accepts (three distinct drive types; nothing in the tree ties them further).
			X = Analog, B = Step, C = Digital
		}
		/// <summary>
		/// It represents the hardware motion status of the axis.
		/// </summary>
		public enum MotionStatus
		{
			/// <summary>
			/// Axis status is not available
			/// </summary>
			Unassigned = 0,
			/// <summary> 	
			/// Axis is in acceleration
			/// </summary> 	
			Acceleration = 1,
			/// <summary> 	
			/// Axis is in regime
			/// </summary> 	
			Regime = 2,
			/// <summary> 	
			/// Axis is in deceleration
			/// </summary> 	
			Deceleration = 3,
			/// <summary> 	
			/// Axis is in position
			/// </summary> 	
			Position = 4,
			/// <summary> 	
			/// Axis is waiting for the big window
			/// </summary> 	
			WaitBigWindow = 5,
			/// <summary> 	
			///  Axis is waiting for stopping 
			/// </summary>
			WaitAxisStop = 6,
			/// <summary> 	
			/// Axis is waiting for the small window
			/// </summary> 	
			WaitSmallWindow = 7,
			/// <summary> 	
			/// Axis is starting 
			/// </summary>
			Start = 8
		}
		/// <summary>
		/// It represents the hardware motion direction of the axis.
		/// </summary>
		public enum MotionDirection
		{
			/// <summary> 	
			/// A positive movement 	
			/// </summary> 	
			Positive = 252,
			/// <summary> 	
			/// A negative movement.
			/// </summary> 	
			Negative = 253
		}
		/// <summary>
		/// It represents the notification codes relative to the observable parameters of the AlbyAxis class.
		/// </summary>
		internal enum AXIS_PARAM_CODES
		{
			/// <summary>
			/// Current axis position in real units.
			/// </summary>
			GAX_QR = 0,
			/// <summary>
			/// Axis status. Normally it is 0.
			/// </summary>
			GAX_ST = 195,
			/// <summary>
			/// Current axis position in theoretical units.
			/// </summary>
			GAX_QT = 196,
			/// <summary>
			/// Axis loop error.
			/// </summary>
			GAX_EA = 197,
			/// <summary>
			/// Dynamic flag.
			/// </summary>
			GAX_FLGS = 203,
		}
		/// <summary>
		/// The different systems of measurement supported by the AlbyAxis class
		/// </summary>
		private enum MEASURE_UNITS
		{
			/// <summary>
			/// Real linear unit = millimeters.
			/// </summary>
			UMMILLIM = 0,
			/// <summary>
			/// Real linear unit = inches.
			/// </summary>
			UMINCHES = 1,
			/// <summary>
			/// Real unit of rotation = degrees.
			/// </summary>
			UMDEGREES = 2,
			/// <summary>
			/// Real unit of rotation = turns.
			/// </summary>
			UMTURNS = 3
		}
		/// <summary>
		/// It represents the ramp type of the axis.
		/// </summary>
		public enum TrajectoryType
		{
			/// <summary>
			/// Ramps for interpolation mode and positioning in the form:
			/// +-------
			/// |
			///-+
			/// |
			/// O----ACCEL---
			/// Positive Slopes.
			/// </summary>
			Lineare,
			/// <summary>
			/// Ramps for interpolation mode and positioning in the form:
			///+------+.
			///|
			// .+
			/// |
			/// O-----ACCEL------
			/// Positive Slopes.
			/// *NO* speed jump during the running.
			/// </summary>
			Esse,
			/// <summary>
			/// Ramps for interpolation mode and positioning in the form:
			///    +------+.
			///    |
			///  .+
			/// |
			/// O-----ACCEL------
			/// Positive Slopes.
			/// *NO* speed jump during the running.
			/// </summary>
			DoppiaEsse
		}
		#endregion

        #region AxisNotifier Helper Class
        /// <summary>
        /// Reference-counts the subscribers for one notification code, so the device registration
        /// is made on the first subscriber and cancelled when the last one leaves.
        /// </summary>
        internal class AxisNotifier
        {
            #region Initializers and Destructors
            internal AxisNotifier(AlbyAxis ownerAxis, AXIS_PARAM_CODES notifyCode)
            {
                this.ownerAxis = ownerAxis;
                this.notifyCode = Convert.ToInt32(notifyCode);
            }
            #endregion Initializers and Destructors

            #region Internal Methods
            internal void Increment()
            {
                if (counter == 0)
                {
                    // Command 98 registers the owner axis for notifyCode and returns the ID needed
                    // to cancel the registration later.
                    Object retValue = ownerAxis.deviceCOMOM.Execute(98, new Object[] { ownerAxis, notifyCode });
                    albatros32NotifyID = (int)retValue;
                }
                // Counter is a UInt16, so more than 65535 subscriptions wrap it to 0 and the next
                // Increment registers again.
                counter++;
            }
            internal void Decrement()
            {
                // Extra removals are ignored, so the count never goes below zero.
                if (counter == 0)
                    return;
                else if (counter == 1)
                {
                    // Command 97 cancels the registration by the ID that Increment stored.
                    ownerAxis.deviceCOMOM.Execute(97, new Object[] { albatros32NotifyID });
                    albatros32NotifyID = -1;
                }
                counter--;
            }
            #endregion Internal Methods

            #region Private Fields
            /// <summary>
            /// -1 marks the state with no active registration.
            /// </summary>
            private int albatros32NotifyID = -1;
            private UInt16 counter = 0;
            private int notifyCode;
            private AlbyAxis ownerAxis;
            #endregion  Private Fields
        }
        #endregion AxisNotifier Helper Class

        #region Private Fields
        private LimitsInfo limits;
		private PositioningValues positioningValues;
		private InterpolationValues interpolationValues;
		private ManualValues manualValues;
		private SlaveValues slaveValues;
		private LoopErrorValues loopErrorValues;
        internal AxisNotifier realCoordinateNotifier;
        internal AxisNotifier theoricalCoordinateNotifier;
        internal AxisNotifier loopErrorNotifier;
        internal AxisNotifier motionStatusNotifier;
        internal AxisNotifier motionDirectionNotifier;
		#endregion

		#region Private Event Fields		
		private ChangeEventHandler realCoordinateChanged;
        private ChangeEventHandler theoricalCoordinateChanged;
        private ChangeEventHandler loopErrorChanged;
		private MotionStatusChangeEventHandler motionStatusChanged;
		private MotionDirectionChangeEventHandler motionDirectionChanged;
		#endregion Private Event Fields
	}
	#endregion
}
