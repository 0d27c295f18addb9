/*
 * Keeps a coordinates display in step with five machine axes: X, Y, Z, C and B. The constructor
 * subscribes to each axis device's real-coordinate event and, where present, to each target
 * variable's Changed event. Position events write the Current values on the display and forward
 * them to the remoting server. The EndPoint setter and the target events write the Residual
 * values. EndXYZPoint and EndCBPoint hold the last end point on the calling thread, so comparisons
 * and target writes never wait for queued display updates.
 */
using System;
using ISOCNC.Remoting;

using Microsoft.Win32.SafeHandles;

using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using RalneVo.Base.AlbatrosOLEInterface.Devices.Variables;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.Controls;
using ISOCNC.ISO.Instructions.Gs.Motion;
using ISOCNC.ISO.Axes;

using RalneVo.Base;
namespace ISOCNC
{
	#region " CoordinatesVisualizerUpdater - Classe "
	/// <summary>
	/// Holds event subscriptions on the axis devices and target variables it is given. Those
	/// publishers keep references to this instance through its handlers until Dispose runs.
	/// </summary>
	internal sealed class CoordinatesVisualizerUpdater : IDisposable
	{
		private static class DebugInfo
		{
			internal static bool General = true;
		}

		/// <summary>
		/// Display that receives every Current, Residual and Tag value. Writes from a thread other
		/// than its own go through BeginInvoke.
		/// </summary>
		private CoordinatesVisualizer cV;
		/// <summary>
		/// Axis record whose device events are subscribed. UpdateAxesToVisualize replaces it and
		/// moves the subscriptions with it.
		/// </summary>
		private ISOAxesRecord isoAxesRecord;
		/// <summary>
		/// May be null, in which case no target events are handled and EndPoint writes no targets.
		/// Each of its five targets may also be null on its own.
		/// </summary>
		private ISOAxesTargetCoordinates isoAxesTargetCoords;
		/// <summary>
		/// Last known end point for X, Y and Z, in the axis record's linear units once EndPoint has
		/// converted them.
		/// </summary>
		private PointRepresentation EndXYZPoint;
		/// <summary>
		/// Holds the C angle in its X field and the B angle in its Y field, using the point type
		/// only as a store for two values.
		/// </summary>
		private PointRepresentation EndCBPoint;
		/// <summary>
		/// Receives every position change by axis index: 0 for X, 1 for Y, 2 for Z, 3 for C and 4
		/// for B.
		/// </summary>
		private Remoting_Server remoting_Server;

		#region Dispose

		/// <summary>
		/// Set by Dispose(bool) so that a repeated call unsubscribes nothing a second time.
		/// </summary>
		private bool disposed;

		#endregion

		#region Constructors

		/// <summary>
		/// The record, its five axes and their devices must all be non-null, since each one is
		/// dereferenced to subscribe. rem_Server is stored last and is used by every position
		/// handler.
		/// </summary>
		public CoordinatesVisualizerUpdater (CoordinatesVisualizer cV, ISOAxesRecord isoAxesRecord, ISOAxesTargetCoordinates isoAxesTargetCoords, Remoting_Server rem_Server)
		{
			this.cV = cV;
			this.isoAxesRecord = isoAxesRecord;

			this.isoAxesTargetCoords = isoAxesTargetCoords;

			this.isoAxesRecord.X.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateXCoordinates);
			this.isoAxesRecord.Y.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateYCoordinates);
			this.isoAxesRecord.Z.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateZCoordinates);
			this.isoAxesRecord.C.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateCCoordinates);
			this.isoAxesRecord.B.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateBCoordinates);

			// Target subscriptions are optional. Each target device is explicitly cast to
			// AlbySimpleVariable.Double, so a device of any other type throws InvalidCastException
			// here.
			if (this.isoAxesTargetCoords != null)
			{
				if (this.isoAxesTargetCoords.XTarget != null)
				{
					((AlbySimpleVariable.Double)this.isoAxesTargetCoords.XTarget.Device).Changed += new AlbySimpleVariable.Double.ChangeEventHandler(XAxis_Target_Changed);
				}

				if (this.isoAxesTargetCoords.YTarget != null)
				{
					((AlbySimpleVariable.Double)this.isoAxesTargetCoords.YTarget.Device).Changed += new AlbySimpleVariable.Double.ChangeEventHandler(YAxis_Target_Changed);
				}

				if (this.isoAxesTargetCoords.ZTarget != null)
				{
					((AlbySimpleVariable.Double)this.isoAxesTargetCoords.ZTarget.Device).Changed += new AlbySimpleVariable.Double.ChangeEventHandler(ZAxis_Target_Changed);
				}

				if (this.isoAxesTargetCoords.CTarget != null)
				{
					((AlbySimpleVariable.Double)this.isoAxesTargetCoords.CTarget.Device).Changed += new AlbySimpleVariable.Double.ChangeEventHandler(CAxis_Target_Changed);
				}

				if (this.isoAxesTargetCoords.BTarget != null)
				{
					((AlbySimpleVariable.Double)this.isoAxesTargetCoords.BTarget.Device).Changed += new AlbySimpleVariable.Double.ChangeEventHandler(BAxis_Target_Changed);
				}
			}


			// Both points start in an absolute coordinate system and are seeded below from the
			// devices' current values. The first target event therefore compares against the real
			// position rather than zero.
			EndXYZPoint = new PointRepresentation(new AbsoluteCoordinateSystem());
			EndCBPoint = new PointRepresentation(new AbsoluteCoordinateSystem());

			// One delegate per display property is built here and reused for every BeginInvoke
			// call. Each takes the (visualizer, value) argument array passed with it.
			delegateSetCoordValue_CurrentX = new SetCoordValueDelegate(SetCoordValue_CurrentX);
			delegateSetCoordValue_CurrentY = new SetCoordValueDelegate(SetCoordValue_CurrentY);
			delegateSetCoordValue_CurrentZ = new SetCoordValueDelegate(SetCoordValue_CurrentZ);
			delegateSetCoordValue_CurrentC = new SetCoordValueDelegate(SetCoordValue_CurrentC);
			delegateSetCoordValue_CurrentB = new SetCoordValueDelegate(SetCoordValue_CurrentB);

			delegateSetCoordValue_ResidualX = new SetCoordValueDelegate(SetCoordValue_ResidualX);
			delegateSetCoordValue_ResidualY = new SetCoordValueDelegate(SetCoordValue_ResidualY);
			delegateSetCoordValue_ResidualZ = new SetCoordValueDelegate(SetCoordValue_ResidualZ);
			delegateSetCoordValue_ResidualC = new SetCoordValueDelegate(SetCoordValue_ResidualC);
			delegateSetCoordValue_ResidualB = new SetCoordValueDelegate(SetCoordValue_ResidualB);

			// The chained assignment stores the device value in EndXYZPoint and shows the same
			// value on the display. These writes go to cV directly, without the InvokeRequired
			// check used elsewhere.
			this.cV.CurrentX = EndXYZPoint.X = this.isoAxesRecord.X.Device.Value;
			this.cV.CurrentY = EndXYZPoint.Y = this.isoAxesRecord.Y.Device.Value;
			this.cV.CurrentZ = EndXYZPoint.Z = this.isoAxesRecord.Z.Device.Value;
			this.cV.CurrentC = EndCBPoint.X = this.isoAxesRecord.C.Device.Value;
			this.cV.CurrentB = EndCBPoint.Y = this.isoAxesRecord.B.Device.Value;

			this.cV.XTag = this.isoAxesRecord.X.AxisTag;
			this.cV.YTag = this.isoAxesRecord.Y.AxisTag;
			this.cV.ZTag = this.isoAxesRecord.Z.AxisTag;
			this.cV.CTag = this.isoAxesRecord.C.AxisTag;
			this.cV.BTag = this.isoAxesRecord.B.AxisTag;

			remoting_Server = rem_Server;
		}
		#endregion

		#region Aggregação do ponto final do movimento

		/// <summary>
		/// Write-only. Takes a motion instruction's end point, converts its linear part to the axis
		/// record's units, and shows it as the Residual values. It then pushes all five values into
		/// the target variables.
		/// </summary>
		internal MotionGInstruction.PointStatus EndPoint
		{
			set
			{
				// Convert the value acording to the Axes.XXX.Lineras.Units propertie.

				if (this.isoAxesRecord.Linears.Units == value.PPR.CS.LUSystem)
				{
					// When both sides use the same unit system, the coordinates are copied
					// unchanged.
					if (cV.InvokeRequired)
					{
						// EndXYZPoint is written at once on this thread while the display write is
						// queued. The target update at the end of the setter therefore sees the
						// new value before the UI thread runs.
						EndXYZPoint.X = value.PPR.X;
						cV.BeginInvoke(delegateSetCoordValue_ResidualX, new object[] { cV, value.PPR.X });
					}
					else
					{

						cV.ResidualX = EndXYZPoint.X = value.PPR.X;
					}
				
					if (cV.InvokeRequired)
					{
						EndXYZPoint.Y = value.PPR.Y;
						cV.BeginInvoke(delegateSetCoordValue_ResidualY, new object[] { cV, value.PPR.Y });
					}
					else
					{
						cV.ResidualY = EndXYZPoint.Y = value.PPR.Y;
					}
				
					if (cV.InvokeRequired)
					{
						EndXYZPoint.Z = value.PPR.Z;
						cV.BeginInvoke(delegateSetCoordValue_ResidualZ, new object[] { cV, value.PPR.Z });
					}
					else
					{
						cV.ResidualZ = EndXYZPoint.Z = value.PPR.Z;
					}
				}
				else if (this.isoAxesRecord.Linears.Units == LinearUnitsSystem.ENGLISH)
				{
					// The record is ENGLISH and the point is in another system, so each value is
					// divided by 25.4, the number of millimetres per inch. For example, PPR.X =
					// 50.8 becomes 2.0.
					if (cV.InvokeRequired)
					{
						EndXYZPoint.X = value.PPR.X / 25.4;
						cV.BeginInvoke(delegateSetCoordValue_ResidualX, new object[] { cV, value.PPR.X / 25.4 });
					}
					else
					{
						cV.ResidualX = EndXYZPoint.X = value.PPR.X / 25.4;
					}

					if (cV.InvokeRequired)
					{
						EndXYZPoint.Y = value.PPR.Y / 25.4;
						cV.BeginInvoke(delegateSetCoordValue_ResidualY, new object[] { cV, value.PPR.Y / 25.4 });
					}
					else
					{
						cV.ResidualY = EndXYZPoint.Y = value.PPR.Y / 25.4;
					}

					if (cV.InvokeRequired)
					{
						EndXYZPoint.Z = value.PPR.Z / 25.4;
						cV.BeginInvoke(delegateSetCoordValue_ResidualZ, new object[] { cV, value.PPR.Z / 25.4 });
					}
					else
					{
						cV.ResidualZ = EndXYZPoint.Z = value.PPR.Z / 25.4;
					}
				}
				else
				{
					// In every other case each value is multiplied by 25.4, so the point is
					// treated as inches and the record as metric. For example, 2.0 becomes 50.8.
					if (cV.InvokeRequired)
					{
						EndXYZPoint.X = value.PPR.X * 25.4;
						cV.BeginInvoke(delegateSetCoordValue_ResidualX, new object[] { cV, value.PPR.X * 25.4 });
					}
					else
					{
						cV.ResidualX = EndXYZPoint.X = value.PPR.X * 25.4;
					}

					if (cV.InvokeRequired)
					{
						EndXYZPoint.Y = value.PPR.Y * 25.4;
						cV.BeginInvoke(delegateSetCoordValue_ResidualY, new object[] { cV, value.PPR.Y * 25.4 });
					}
					else
					{
						cV.ResidualY = EndXYZPoint.Y = value.PPR.Y * 25.4;
					}

					if (cV.InvokeRequired)
					{
						EndXYZPoint.Z = value.PPR.Z * 25.4;
						cV.BeginInvoke(delegateSetCoordValue_ResidualZ, new object[] { cV, value.PPR.Z * 25.4 });
					}
					else
					{
						cV.ResidualZ = EndXYZPoint.Z = value.PPR.Z * 25.4;
					}
				}
				// The C and B angles are copied without conversion in every unit case.
				if (cV.InvokeRequired)
				{
					EndCBPoint.X = value.Orientation.C;
					cV.BeginInvoke(delegateSetCoordValue_ResidualC, new object[] { cV, value.Orientation.C });
				}
				else
				{
					cV.ResidualC = EndCBPoint.X = value.Orientation.C;
				}

				if (cV.InvokeRequired)
				{
					EndCBPoint.Y = value.Orientation.B;
					cV.BeginInvoke(delegateSetCoordValue_ResidualB, new object[] { cV, value.Orientation.B });
				}
				else
				{
					cV.ResidualB = EndCBPoint.Y = value.Orientation.B;
				}

				// Writes back the converted values, not the raw ones. If a write raises the
				// matching target Changed event, that handler finds the value within 0.0001 of the
				// end point just stored and skips it.
				if (this.isoAxesTargetCoords != null)
				{
					this.isoAxesTargetCoords.UpdateAxisTargetCoordinate('X', EndXYZPoint.X);
					this.isoAxesTargetCoords.UpdateAxisTargetCoordinate('Y', EndXYZPoint.Y);
					this.isoAxesTargetCoords.UpdateAxisTargetCoordinate('Z', EndXYZPoint.Z);
					this.isoAxesTargetCoords.UpdateAxisTargetCoordinate('C', EndCBPoint.X);
					this.isoAxesTargetCoords.UpdateAxisTargetCoordinate('B', EndCBPoint.Y);
				}
			}
		}

		#endregion

		#region Disposable objects implementation
		/// <summary>
		/// Unsubscribes every handler, then suppresses the finalizer, which has nothing left to do.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// disposing is true only when called from Dispose(). On the finalizer path no other object
		/// is touched, so nothing is unsubscribed.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					// A new delegate over the same instance method compares equal to the one that
					// was added, so -= removes the original subscription.
					this.isoAxesRecord.X.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateXCoordinates);
					this.isoAxesRecord.Y.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateYCoordinates);
					this.isoAxesRecord.Z.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateZCoordinates);
					this.isoAxesRecord.C.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateCCoordinates);
					this.isoAxesRecord.B.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateBCoordinates);

					if (this.isoAxesTargetCoords != null)
					{
						if (this.isoAxesTargetCoords.XTarget != null)
						{
							((AlbySimpleVariable.Double)this.isoAxesTargetCoords.XTarget.Device).Changed -= new AlbySimpleVariable.Double.ChangeEventHandler(XAxis_Target_Changed);
						}

						if (this.isoAxesTargetCoords.YTarget != null)
						{
							((AlbySimpleVariable.Double)this.isoAxesTargetCoords.YTarget.Device).Changed -= new AlbySimpleVariable.Double.ChangeEventHandler(YAxis_Target_Changed);
						}

						if (this.isoAxesTargetCoords.ZTarget != null)
						{
							((AlbySimpleVariable.Double)this.isoAxesTargetCoords.ZTarget.Device).Changed -= new AlbySimpleVariable.Double.ChangeEventHandler(ZAxis_Target_Changed);
						}

						if (this.isoAxesTargetCoords.CTarget != null)
						{
							((AlbySimpleVariable.Double)this.isoAxesTargetCoords.CTarget.Device).Changed -= new AlbySimpleVariable.Double.ChangeEventHandler(CAxis_Target_Changed);
						}

						if (this.isoAxesTargetCoords.BTarget != null)
						{
							((AlbySimpleVariable.Double)this.isoAxesTargetCoords.BTarget.Device).Changed -= new AlbySimpleVariable.Double.ChangeEventHandler(BAxis_Target_Changed);
						}
					}
				}
				disposed = true;
			}
		}

		/// <summary>
		/// Runs only if Dispose was never called, because Dispose suppresses finalization.
		/// </summary>
		~CoordinatesVisualizerUpdater()
		{
			Dispose(false);
		}

		#endregion

		#region Actualização da lista de eixos a visualizar

		/// <summary>
		/// Moves the position subscriptions from the current record to newIsoAxesRecord, then
		/// refreshes the Current values and tags from it. Target subscriptions, EndXYZPoint and
		/// EndCBPoint are left as they were.
		/// </summary>
		public void UpdateAxesToVisualize(ISOAxesRecord newIsoAxesRecord)
		{
			//To unregister events of old update delegates
			this.isoAxesRecord.X.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateXCoordinates);
			this.isoAxesRecord.Y.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateYCoordinates);
			this.isoAxesRecord.Z.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateZCoordinates);
			this.isoAxesRecord.C.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateCCoordinates);
			this.isoAxesRecord.B.Device.RealCoordinateChanged -= new AlbyAxis.ChangeEventHandler(UpdateBCoordinates);

			// The old record must be unsubscribed before this reassignment, because afterwards the
			// field no longer reaches its devices.
			this.isoAxesRecord = newIsoAxesRecord;

			//Here, the update delegates should be created to the new isoAxesRecord

			this.isoAxesRecord.X.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateXCoordinates);
			this.isoAxesRecord.Y.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateYCoordinates);
			this.isoAxesRecord.Z.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateZCoordinates);
			this.isoAxesRecord.C.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateCCoordinates);
			this.isoAxesRecord.B.Device.RealCoordinateChanged += new AlbyAxis.ChangeEventHandler(UpdateBCoordinates);

			// The new devices are read now so the display does not keep showing the old axes'
			// values until the next change event.
			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentX, new object[] { cV, isoAxesRecord.X.Device.Value });
			}
			else
			{
				cV.CurrentX = isoAxesRecord.X.Device.Value;
			}

			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentY, new object[] { cV, isoAxesRecord.Y.Device.Value });
			}
			else
			{
				cV.CurrentY = isoAxesRecord.Y.Device.Value;
			}

			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentZ, new object[] { cV, isoAxesRecord.Z.Device.Value });
			}
			else
			{
				cV.CurrentZ = isoAxesRecord.Z.Device.Value;
			}

			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentC, new object[] { cV, isoAxesRecord.C.Device.Value });
			}
			else
			{
				cV.CurrentC = isoAxesRecord.C.Device.Value;
			}

			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentB, new object[] { cV, isoAxesRecord.B.Device.Value });
			}
			else
			{
				cV.CurrentB = isoAxesRecord.B.Device.Value;
			}

			cV.XTag = this.isoAxesRecord.X.AxisTag;
			cV.YTag = this.isoAxesRecord.Y.AxisTag;
			cV.ZTag = this.isoAxesRecord.Z.AxisTag;
			cV.CTag = this.isoAxesRecord.C.AxisTag;
			cV.BTag = this.isoAxesRecord.B.AxisTag;
		}

		#endregion
		
		#region Actualização da localização actual
		
		/// <summary>
		/// Handles the X device's real-coordinate change. It updates the display on the display's
		/// own thread, then always forwards the value to the remoting server as axis 0, whatever
		/// thread raised the event. The Y, Z, C and B handlers below follow the same pattern with
		/// indices 1 to 4.
		/// </summary>
		private void UpdateXCoordinates(object sender, DeviceEventArgs<double> doubleValueChangedEA)
		{
			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentX, new object[] { cV, doubleValueChangedEA.NewValue });
			}
			else
			{
				cV.CurrentX = doubleValueChangedEA.NewValue;
			}

			this.remoting_Server.UpdateAxis(0, doubleValueChangedEA.NewValue);
		}

		private void UpdateYCoordinates(object sender, DeviceEventArgs<double> doubleValueChangedEA)
		{
			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentY, new object[] { cV, doubleValueChangedEA.NewValue });
			}
			else
			{
				cV.CurrentY = doubleValueChangedEA.NewValue;
			}

			this.remoting_Server.UpdateAxis(1, doubleValueChangedEA.NewValue);
		}

		private void UpdateZCoordinates(object sender, DeviceEventArgs<double> doubleValueChangedEA)
		{
			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentZ, new object[] { cV, doubleValueChangedEA.NewValue });
			}
			else
			{
				cV.CurrentZ = doubleValueChangedEA.NewValue;
			}

			this.remoting_Server.UpdateAxis(2, doubleValueChangedEA.NewValue);
		}

		private void UpdateCCoordinates(object sender, DeviceEventArgs<double> doubleValueChangedEA)
		{
			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentC, new object[] { cV, doubleValueChangedEA.NewValue });
			}
			else
			{
				cV.CurrentC = doubleValueChangedEA.NewValue;
			}

			this.remoting_Server.UpdateAxis(3, doubleValueChangedEA.NewValue);
		}

		private void UpdateBCoordinates(object sender, DeviceEventArgs<double> doubleValueChangedEA)
		{
			if (cV.InvokeRequired)
			{
				cV.BeginInvoke(delegateSetCoordValue_CurrentB, new object[] { cV, doubleValueChangedEA.NewValue });
			}
			else
			{
				cV.CurrentB = doubleValueChangedEA.NewValue;
			}

			this.remoting_Server.UpdateAxis(4, doubleValueChangedEA.NewValue);
		}

		#endregion
		
		#region Actualização do target (objectivo) - Coordenadas XYZ
		
		/// <summary>
		/// Reacts to a change of the X target variable. The 0.0001 tolerance skips values already
		/// held: with EndXYZPoint.X at 10.0, a new value of 10.00005 is ignored, while 10.0002
		/// updates both the point and ResidualX. The value is compared and stored as given, with no
		/// unit conversion.
		/// </summary>
		private void XAxis_Target_Changed(object sender, DeviceEventArgs<double> doubleValueDeviceEA)
		{
			if (Math.Abs(doubleValueDeviceEA.NewValue - EndXYZPoint.X) > 0.0001) 
			{
				if (cV.InvokeRequired)
				{
					EndXYZPoint.X = doubleValueDeviceEA.NewValue;
					cV.BeginInvoke(delegateSetCoordValue_ResidualX, new object[] { cV, doubleValueDeviceEA.NewValue });
				}
				else
				{
					cV.ResidualX = EndXYZPoint.X = doubleValueDeviceEA.NewValue;
				}
			}
		}

		/// <summary>
		/// Same as the X target handler, compared against EndXYZPoint.Y.
		/// </summary>
		private void YAxis_Target_Changed(object sender, DeviceEventArgs<double> doubleValueDeviceEA)
		{
			if (Math.Abs(doubleValueDeviceEA.NewValue - EndXYZPoint.Y) > 0.0001) 
			{
				if (cV.InvokeRequired)
				{
					EndXYZPoint.Y = doubleValueDeviceEA.NewValue;
					cV.BeginInvoke(delegateSetCoordValue_ResidualY, new object[] { cV, doubleValueDeviceEA.NewValue });
				}
				else
				{
					cV.ResidualY = EndXYZPoint.Y = doubleValueDeviceEA.NewValue;
				}
			}
		}

		/// <summary>
		/// Same as the X target handler, compared against EndXYZPoint.Z.
		/// </summary>
		private void ZAxis_Target_Changed(object sender, DeviceEventArgs<double> doubleValueDeviceEA)
		{
			if (Math.Abs(doubleValueDeviceEA.NewValue - EndXYZPoint.Z) > 0.0001) 
			{
				if (cV.InvokeRequired)
				{
					EndXYZPoint.Z = doubleValueDeviceEA.NewValue;
					cV.BeginInvoke(delegateSetCoordValue_ResidualZ, new object[] { cV, doubleValueDeviceEA.NewValue });
				}
				else
				{
					cV.ResidualZ = EndXYZPoint.Z = doubleValueDeviceEA.NewValue;
				}
			}
		}

		#endregion
		
		#region Actualização do target (objectivo) - Coordenadas CB

		/// <summary>
		/// The C target is compared with EndCBPoint.X, where the C angle is kept.
		/// </summary>
		private void CAxis_Target_Changed(object sender, DeviceEventArgs<double> doubleValueDeviceEA)
		{
			if (Math.Abs(doubleValueDeviceEA.NewValue - EndCBPoint.X) > 0.0001) 
			{
				if (cV.InvokeRequired)
				{
					EndCBPoint.X = doubleValueDeviceEA.NewValue;
					cV.BeginInvoke(delegateSetCoordValue_ResidualC, new object[] { cV, doubleValueDeviceEA.NewValue });
				}
				else
				{
					cV.ResidualC = EndCBPoint.X = doubleValueDeviceEA.NewValue;
				}
			}
		}

		/// <summary>
		/// The B target is compared with EndCBPoint.Y, where the B angle is kept.
		/// </summary>
		private void BAxis_Target_Changed(object sender, DeviceEventArgs<double> doubleValueDeviceEA)
		{
			if (Math.Abs(doubleValueDeviceEA.NewValue - EndCBPoint.Y) > 0.0001) 
			{
				if (cV.InvokeRequired)
				{
					EndCBPoint.Y = doubleValueDeviceEA.NewValue;
					cV.BeginInvoke(delegateSetCoordValue_ResidualB, new object[] { cV, doubleValueDeviceEA.NewValue });
				}
				else
				{
					cV.ResidualB = EndCBPoint.Y = doubleValueDeviceEA.NewValue;
				}
			}
		}

		#endregion


		#region Actualizadores de valor nos elementos visuais no thread do UI
		/// <summary>
		/// Signature used with cV.BeginInvoke. The visualizer arrives as an argument, so the
		/// methods below write to cVis rather than to the field.
		/// </summary>
		private delegate void SetCoordValueDelegate(CoordinatesVisualizer cVis, double value);

		/// <summary>
		/// Runs on the visualizer's thread when queued through BeginInvoke. The nine methods below
		/// do the same for the other Current and Residual properties.
		/// </summary>
		private void SetCoordValue_CurrentX(CoordinatesVisualizer cVis, double value)
		{
			cVis.CurrentX = value;
		}

		private void SetCoordValue_CurrentY(CoordinatesVisualizer cVis, double value)
		{
			cVis.CurrentY = value;
		}

		private void SetCoordValue_CurrentZ(CoordinatesVisualizer cVis, double value)
		{
			cVis.CurrentZ = value;
		}

		private void SetCoordValue_CurrentC(CoordinatesVisualizer cVis, double value)
		{
			cVis.CurrentC = value;
		}

		private void SetCoordValue_CurrentB(CoordinatesVisualizer cVis, double value)
		{
			cVis.CurrentB = value;
		}

		private void SetCoordValue_ResidualX(CoordinatesVisualizer cVis, double value)
		{
			cVis.ResidualX = value;
		}

		private void SetCoordValue_ResidualY(CoordinatesVisualizer cVis, double value)
		{
			cVis.ResidualY = value;
		}

		private void SetCoordValue_ResidualZ(CoordinatesVisualizer cVis, double value)
		{
			cVis.ResidualZ = value;
		}

		private void SetCoordValue_ResidualC(CoordinatesVisualizer cVis, double value)
		{
			cVis.ResidualC = value;
		}

		private void SetCoordValue_ResidualB(CoordinatesVisualizer cVis, double value)
		{
			cVis.ResidualB = value;
		}

		/// <summary>
		/// Assigned in the constructor and null until then. Each field wraps the matching
		/// SetCoordValue method.
		/// </summary>
		private SetCoordValueDelegate delegateSetCoordValue_CurrentX;
		private SetCoordValueDelegate delegateSetCoordValue_CurrentY;
		private SetCoordValueDelegate delegateSetCoordValue_CurrentZ;
		private SetCoordValueDelegate delegateSetCoordValue_CurrentC;
		private SetCoordValueDelegate delegateSetCoordValue_CurrentB;

		private SetCoordValueDelegate delegateSetCoordValue_ResidualX;
		private SetCoordValueDelegate delegateSetCoordValue_ResidualY;
		private SetCoordValueDelegate delegateSetCoordValue_ResidualZ;
		private SetCoordValueDelegate delegateSetCoordValue_ResidualC;
		private SetCoordValueDelegate delegateSetCoordValue_ResidualB;

		#endregion
	}
	#endregion
}
