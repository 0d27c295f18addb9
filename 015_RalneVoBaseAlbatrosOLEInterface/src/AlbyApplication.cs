using System;
using System.Reflection;
using System.Drawing;

using RalneVo.Base;
using RalneVo.Base.Exceptions;
using RalneVo.Base.AccessLevelManagement;

using AccessLevelManagement = RalneVo.Base.AccessLevelManagement;
using Windows = System.Windows.Forms;
using Drawing = System.Drawing;

namespace RalneVo.Base.AlbatrosOLEInterface
{
	/// <summary>
	///	Application object for Albatros32 OLE Interface.
	/// </summary>
	public class AlbyApplication
	{
		#region COM automation interface properties dispatch IDs.
		/// <summary>
		/// Dispatch IDs passed to COMObjectManager for the application automation object; each
		/// value must match the member ID exposed by the server, so renumbering one breaks that
		/// call.
		/// </summary>
		internal static class PropertiesDispIDs
		{
			internal const int Visible = 1;
			internal const int Connected = 2;
			internal const int Height = 3;
			internal const int Left = 4;
			internal const int Top = 5;
			internal const int Width = 6;
			internal const int FullName = 7;
			internal const int AccessLevel = 8;
			internal const int Language = 9;
			internal const int Show = 10;
			
			internal const int Configuration = 11;
			internal const int Version = 12;
			internal const int AlarmsHaveState = 13;
			internal const int SendInfo = 14;
			internal const int Quit = 15;
			internal const int ReceiveInfo = 16;
			internal const int SetDeviceStatus = 17;
			internal const int GetDevStatus = 18;
			
			internal const int Device = 19;
			
			internal const int Variable = 20;
			internal const int GetDataElement = 21;
			internal const int SetDataElement = 22;
			internal const int GetHWKeyUserData = 23;
			internal const int OpenExeList = 24;
			internal const int LoadWorkspace = 25;
			internal const int RemoveErrCyc = 26;
			internal const int RemoveMessage = 27;
			internal const int RemoveErrSys = 28;
			internal const int Notify = 29;
			internal const int UnNotify = 30;
			internal const int NotifyDevices = 31;
			internal const int UnNotifyDevices = 32;
			internal const int Name = 33;
			internal const int GetHWKeyUserDataEx = 34;
		}
		#endregion

		#region Code implementing automation "Albatros32" ProgID assignment.
		/// <summary>
		/// Application object automation ProgID for Albatros 32bit..
		/// </summary>
		private static string albatros32ProgID = "Albatros32.Application";
		#endregion

		#region COM automation interface and application instance variables.
		private COMObjectManager albatrosCOMOM;
		internal COMObjectManager AlbatrosCOMOM
		{
			get { return albatrosCOMOM; }
		}
		#endregion

		#region Albatros32 registered notification administration.
		/// <summary>
		/// Albatros32 unique notification identificator.
		/// </summary>
		private long albatros32NotifyID = -1;
		#endregion

		#region Registration numbers counter for application notification services.
		/// <summary>
		/// Reference count of subscribers across all four alarm events, so the server is asked to
		/// notify only once however many handlers are attached.
		/// </summary>
		private sealed class NotifyCounter
		{
			/// <summary>
			/// A ushort caps the count at 65535 subscriptions; one more wraps it to zero and the
			/// next Increment would register with the server again.
			/// </summary>
			private ushort counter;

			private AlbyApplication ownerAlbyApplication;

			public NotifyCounter( AlbyApplication ownerAlbyApplication )
			{
				this.ownerAlbyApplication = ownerAlbyApplication;
				counter = 0;
			}

			public void Increment()
			{
				// Registration happens on the first subscriber only, before counting it, so a
				// Notify call that throws leaves the count at zero.
				if ( counter == 0 )
					ownerAlbyApplication.NotifyMe();
				++counter;
			}

			public void Decrement()
			{
				// A remove without a matching add is ignored, which keeps the counter from
				// wrapping below zero.
				if ( counter == 0 )
					return;
				// The server registration is dropped only when the last subscriber leaves, before
				// the count reaches zero.
				if ( counter == 1 )
					ownerAlbyApplication.UnNotifyMe();
				--counter;
			}

			public override string ToString()
			{
				string counterStringRepresentation = "notify requests counter = " + counter;

				return "NOTIFY COUNTER: " + counterStringRepresentation;
			}
		}//End of notify counter nested class.
		private NotifyCounter notifyCounter;
		#endregion

		#region Code implementing alarm addition notify event handling.
		/// <summary>
		/// Alarm addition notification event data handler.
		/// </summary>
		public delegate void AlarmAdditionNotifiedHandler( object sender, AlarmAdditionNotifyEventArgs aanEA );

		//
		//   Class implementing specialized event arguments.
		//
		public class AlarmNotifyEventArgs : System.EventArgs
		{
			private System.DateTime notifyInstant;

			protected string generatingTaskName;

			public string GeneratingTaskName
			{
				get { return generatingTaskName; }				
			}

			public System.DateTime NotifyInstant
			{
				get { return notifyInstant; }
			}

			public AlarmNotifyEventArgs(System.DateTime notifyInstant,
				                        string generatingTaskName)
			{
				this.notifyInstant = notifyInstant;
				this.generatingTaskName = generatingTaskName;
			}

			public override string ToString()
			{
				string notifyInstantStringRepresentation = "notify instant = " + notifyInstant.ToLongTimeString();

				string generatingTaskNameStringRepresentation = "generating task = \"" + generatingTaskName + "\"";

				return "ALARM NOTIFY: " + notifyInstantStringRepresentation + ", " + generatingTaskNameStringRepresentation;
			}
		}//End of alarm notify event args superclass.

		/// <summary>
		/// Alarm addition notification event data.
		/// </summary>
		public sealed class AlarmAdditionNotifyEventArgs : AlarmNotifyEventArgs
		{
			private AlbyCurrentLanguageAlarmKernelData addedAlbyAlarm;			

			public  AlbyCurrentLanguageAlarmKernelData AddedAlarm
			{
				get { return addedAlbyAlarm; }
			}

			internal AlarmAdditionNotifyEventArgs(System.DateTime notifyInstant,
				                                  string generatingTaskName,
				                                  AlbyCurrentLanguageAlarmKernelData addedAlbyAlarm)
			 : base(notifyInstant, generatingTaskName)
			{
				this.addedAlbyAlarm = addedAlbyAlarm;
			}

			public override string ToString()
			{
				string addedAlarmStringRepresentation = "added alarm: {" + addedAlbyAlarm.ToString() + "}";

				return base.ToString() + ", " + addedAlarmStringRepresentation;
			}
		}//End of alarm addition notify event args nested class.

		/// <summary>
		/// Add alarm event for subscription.
		/// </summary>
		public event AlarmAdditionNotifiedHandler AlarmAdditionNotified
		{
			// Every add counts, even a duplicate or null handler, so each add needs a matching
			// remove for UnNotify to be reached.
			add
			{
				this.alarmAdditionNotified += value;
				this.notifyCounter.Increment();
			}
			remove
			{
				// Only a handler that was added is counted down.
				if ((this.alarmAdditionNotified - value) != this.alarmAdditionNotified)
					this.notifyCounter.Decrement();
				this.alarmAdditionNotified -= value;
			}
		}

		/// <summary>
		/// Indicates that one alarm has been added on Albatros, and so
		/// it is notified to all registered clients.
		/// </summary>
		/// <seealso cref="AlarmAdditionNotifiedHandler"/>
		private AlarmAdditionNotifiedHandler alarmAdditionNotified;
		#endregion

		#region Code implementing alarm deletion notify event handling.
		/// <summary>
		/// Alarm deletion notification event data handler.
		/// </summary>
		public delegate void AlarmDeletionNotifiedHadler( object sender, AlarmDeletionNotifyEventArgs adnEA );

		public sealed class AlarmDeletionNotifyEventArgs : AlarmNotifyEventArgs
		{
			private AlbyAlarmKernelData deletedAlbyAlarm;

			public AlbyAlarmKernelData DeletedAlarm
			{
				get { return deletedAlbyAlarm; }
			}

			internal AlarmDeletionNotifyEventArgs(System.DateTime notifyInstant,
				                                  string generatingTaskName,
				                                  AlbyAlarmKernelData deletedAlbyAlarm)
				: base(notifyInstant, generatingTaskName)
			{
				this.deletedAlbyAlarm = deletedAlbyAlarm;
			}

			public override string ToString()
			{
				string deletedAlarmStringRepresentation = "deleted alarm: {" + deletedAlbyAlarm.ToString() + "}";

				return base.ToString() + ", " + deletedAlarmStringRepresentation;
			}
		}//End of alarm deletion notify event args nested class.

		/// <summary>
		/// Delete alarm event for subscription.
		/// </summary>
		public event AlarmDeletionNotifiedHadler AlarmDeletionNotified
		{
			add
			{
				this.alarmDeletionNotified += value;
				this.notifyCounter.Increment();
			}
			remove
			{
				if ((this.alarmDeletionNotified - value) != this.alarmDeletionNotified)
					this.notifyCounter.Decrement();
				this.alarmDeletionNotified -= value;
			}
		}

		/// <summary>
		/// Indicates that one alarm has been deleted on Albatros, and so
		/// it is notified to all registered clients.
		/// </summary>
		/// <seealso cref="AlarmDeletionNotifiedHadler"/>
		private AlarmDeletionNotifiedHadler alarmDeletionNotified;
		#endregion

		#region Code implementing alarms deletion notify event handling.
		/// <summary>
		/// All messages deletion notification event data handler.
		/// </summary>
		public delegate void AllMessagesDeletionNotifiedHandler( object sender, AlarmNotifyEventArgs anEA );

		/// <summary>
		/// All messages deletion event for subscription.
		/// </summary>
		public event AllMessagesDeletionNotifiedHandler AllMessagesDeletionNotified
		{
			add
			{
				this.allMessagesDeletionNotified += value;
				this.notifyCounter.Increment();
			}
			remove
			{
				if ((this.allMessagesDeletionNotified - value) != this.allMessagesDeletionNotified)
					this.notifyCounter.Decrement();
				this.allMessagesDeletionNotified -= value;
			}
		}

		/// <summary>
		///  All messages deletion notification event data handler.
		/// </summary>
		private AllMessagesDeletionNotifiedHandler allMessagesDeletionNotified;

		/// <summary>
		/// All systems errors deletion notification event data handler.
		/// </summary>
		public delegate void AllSystemErrorsDeletionNotifiedHandler( object sender, AlarmNotifyEventArgs anEA );

		/// <summary>
		/// All systems errors deletion event for subscription.
		/// </summary>
		public event AllSystemErrorsDeletionNotifiedHandler AllSystemErrorsDeletionNotified
		{
			add
			{
				this.allSystemErrorsDeletionNotified += value;
				this.notifyCounter.Increment();
			}
			remove
			{
				if ((this.allSystemErrorsDeletionNotified - value) != this.allSystemErrorsDeletionNotified)
					this.notifyCounter.Decrement();
				this.allSystemErrorsDeletionNotified -= value;
			}
		}

		/// <summary>
		///  All systems errors deletion notification event data handler.
		/// </summary>
		private AllSystemErrorsDeletionNotifiedHandler allSystemErrorsDeletionNotified;
		#endregion

		#region Code managing Albatros notification services.
		/// <summary>
		/// Method called from OLE interface when a new alarm is added.
		/// </summary>
		/// <param name="task">string - nome del task che genera l'evento.</param>
		/// <param name="nMod">short - modulo al quale appartiene l'allarme</param>
		/// <param name="code">string - codice dell'allarme.</param>
		/// <param name="msg">string - messaggio associato all'allarme.</param>
		/// <param name="nInfo">int - indicatore del valore verificatosi.</param>
		public void OnMessageEx(System.DateTime istante, bool bAdd,
			short nMod, string task, object code, string msg, int nInfo)
		{
			// A deletion with null code, empty message and info -1 means every message was
			// cleared; it is told only to those who listen to that event, and never reaches the
			// single-alarm path.
			if(!bAdd && code == null && msg == string.Empty && nInfo == -1)
			{
				// Cancellazione di tutti i messaggi
				if(null != allMessagesDeletionNotified)
				{
					AlarmNotifyEventArgs anEA = new AlarmNotifyEventArgs(istante, task);
					allMessagesDeletionNotified(this, anEA);
				}
				return;
			}
			
			// The same message object serves both addition and deletion, the direction chosen by
			// bAdd.
			AlbyMessageData albyNewMessage = new AlbyMessageData(nMod, code.ToString(), nInfo, msg);

			if(bAdd && null != alarmAdditionNotified)
			{
				AlarmAdditionNotifyEventArgs aanEA = new AlarmAdditionNotifyEventArgs(istante, task, albyNewMessage);
				alarmAdditionNotified(this, aanEA);
			}
			else if(!bAdd && null != alarmDeletionNotified)
			{
				AlarmDeletionNotifyEventArgs adnEA = new AlarmDeletionNotifyEventArgs(istante, task, albyNewMessage);
				alarmDeletionNotified(this, adnEA);
			}
		}

		/// <summary>
		/// Method called from OLE interface when a new alarm cicle error is added.
		/// </summary>
		/// <param name="task">string - nome del task che genera l'evento.</param>
		/// <param name="nMod">short - modulo al quale appartiene l'allarme</param>
		/// <param name="code">string - codice dell'allarme.</param>
		/// <param name="msg">string - messaggio associato all'allarme.</param>
		/// <param name="nInfo">int - indicatore del valore verificatosi.</param>
		public void OnErrCycEx(System.DateTime istante, bool bAdd,
			short nMod, string task, object code, string msg, int nInfo)
		{
			// Same clear-all rule as for messages, raised through the system-errors event for
			// cycle errors.
			if(!bAdd && code == null && msg == string.Empty && nInfo == -1)
			{
				// Cancellazione di tutti i codici di errore ciclo
				if(null != allSystemErrorsDeletionNotified)
				{
					AlarmNotifyEventArgs anEA = new AlarmNotifyEventArgs(istante, task);
					allSystemErrorsDeletionNotified(this, anEA);
				}
				return;
			}
			
			// A cycle error reaches subscribers through the shared addition and deletion events,
			// not a separate one.
			AlbyCycleErrorData albyNewCycleError = new AlbyCycleErrorData(nMod, code.ToString(), nInfo, msg);

			if(bAdd && null != alarmAdditionNotified)
			{
				AlarmAdditionNotifyEventArgs aanEA = new AlarmAdditionNotifyEventArgs(istante, task, albyNewCycleError);
				alarmAdditionNotified(this, aanEA);
			}
			else if(!bAdd && null != alarmDeletionNotified)
			{
				AlarmDeletionNotifyEventArgs adnEA = new AlarmDeletionNotifyEventArgs(istante, task, albyNewCycleError);
				alarmDeletionNotified(this, adnEA);
			}
		}

		/// <summary>
		/// Method called from OLE interface when a new alarm system error is added.
		/// </summary>
		/// <param name="task">string - nome del task che genera l'evento.</param>
		/// <param name="nMod">short - modulo al quale appartiene l'allarme</param>
		/// <param name="code">string - codice dell'allarme.</param>
		/// <param name="msg">string - messaggio associato all'allarme.</param>
		/// <param name="nInfo">int - indicatore del valore verificatosi.</param>
		public void OnErrSysEx(System.DateTime istante, bool bAdd,
			short nMod, string task, object code, string msg, int nInfo)
		{
			// System errors have no clear-all case here; every call builds a single alarm from
			// code.
			AlbySystemErrorData albyNewSystemError = new AlbySystemErrorData(nMod, code.ToString(), nInfo, msg);

			if(bAdd && null != alarmAdditionNotified)
			{
				AlarmAdditionNotifyEventArgs aanEA = new AlarmAdditionNotifyEventArgs(istante, task, albyNewSystemError);
				alarmAdditionNotified(this, aanEA);
			}
			else if(!bAdd && null != alarmDeletionNotified)
			{
				AlarmDeletionNotifyEventArgs adnEA = new AlarmDeletionNotifyEventArgs(istante, task, albyNewSystemError);
				alarmDeletionNotified(this, adnEA);
			}
		}
		#endregion

		#region Code managing alarm remotion services.
		/// <summary>
		///	Remove the selected alarm from active alarms list.
		/// </summary>
		/// <param name="nMod">short - modulo al quale appartiene l'allarme</param>
		/// <param name="code">string - codice dell'allarme.</param>
		/// <param name="NumInfo">int - indicatore del valore verificatosi.</param>
		/// <returns> true if method succeed, false otherwise.</returns>
		private bool RemoveMessage(short nMod, string code, long NumInfo)
		{
			// Sequenza di attivazione del metodo dispositivo nativo COM.
			object[] propParameters = new object[3]; 
			// Argument order module, code, info must match the server method signature.
			propParameters[0] = nMod;
			propParameters[1] = code;
			propParameters[2] = NumInfo;

			// The server result is unboxed straight to bool; any other return type throws
			// InvalidCastException.
			return (bool) albatrosCOMOM.Execute(PropertiesDispIDs.RemoveMessage, propParameters);
		}

		/// <summary>
		///	Remove the selected alarm cycle error from active alarm cycle errors list.
		/// </summary>
		/// <param name="nMod">short - modulo al quale appartiene l'allarme</param>
		/// <param name="code">string - codice dell'allarme.</param>
		/// <param name="NumInfo">int - indicatore del valore verificatosi.</param>
		/// <returns> true if method succeed, false otherwise.</returns>
		private bool RemoveErrCyc(short nMod, string code, long NumInfo)
		{
			// Sequenza di attivazione del metodo dispositivo nativo COM.
			object[] propParameters = new object[3]; ;
			propParameters[0] = nMod;
			propParameters[1] = code;
			propParameters[2] = NumInfo;

			return (bool) albatrosCOMOM.Execute(PropertiesDispIDs.RemoveErrCyc, propParameters);
		}
				
		/// <summary>
		///	Remove the selected alarm system error from active alarm system errors list.
		/// </summary>
		/// <param name="nMod">short - modulo al quale appartiene l'allarme</param>
		/// <param name="code">string - codice dell'allarme.</param>
		/// <param name="NumInfo">int - indicatore del valore verificatosi.</param>
		/// <returns> true if method succeed, false otherwise.</returns>
		private bool RemoveErrSys(short nMod, string code, long NumInfo)
		{
			object[] propParameters = new object[3]; ;
			propParameters[0] = nMod;
			propParameters[1] = code;
			propParameters[2] = NumInfo;

			return (bool) albatrosCOMOM.Execute(PropertiesDispIDs.RemoveErrSys, propParameters);
		}
		#endregion

		#region Public interface managing alarm remotion services.
		/// <summary>
		/// Remove the selected message from the active messages list.
		/// </summary>
		/// <param name="deletingMessageData">AlbyAlarmKernelData - kernel of the message to remove from active list.</param>
		/// <returns>true if the removal process is succesfull, false otherwise.</returns>
		public bool RemoveMessage(AlbyAlarmKernelData deletingMessageData)
		{
			return RemoveMessage(deletingMessageData.ModuleNumber, deletingMessageData.Code, deletingMessageData.Info);
		}

	    /// <summary>
		/// Remove the selected cycle error from the active cycle errors list.
		/// </summary>
		/// <param name="deletingErrCycData">AlbyAlarmKernelData - kernel of the cycle error to remove from active list.</param>
		/// <returns>true if the removal process is succesfull, false otherwise.</returns>
		public bool RemoveErrCyc(AlbyAlarmKernelData deletingErrCycData)
		{
			return RemoveErrCyc(deletingErrCycData.ModuleNumber, deletingErrCycData.Code, deletingErrCycData.Info);
		}

		/// <summary>
		/// Remove the selected system error from the active system errors list.
		/// </summary>
		/// <param name="deletingErrSysData">AlbyAlarmKernelData - kernel of the system error to remove from active list.</param>
		/// <returns>true if the removal process is succesfull, false otherwise.</returns>
		public bool RemoveErrSys(AlbyAlarmKernelData deletingErrSysData)
		{
			return RemoveErrSys(deletingErrSysData.ModuleNumber, deletingErrSysData.Code, deletingErrSysData.Info);
		}
		#endregion

		#region Configuration activation and utilization interface.
		private AlbyConfiguration albatrosConfiguration;
		
		/// <summary>
		/// Albatros configuration description.
		/// 
		/// Retrieve the unique object managing all situation depending informations
		/// upon albatros configuration status.
		/// </summary>
		public AlbyConfiguration Configuration 
		{
			get { return albatrosConfiguration; }
		}
		#endregion

		#region Albatros visualization services.
		private AlbyWindow albatrosAppWindow;

		/// <summary>
		/// Function controller and retriever informations' class under Albatros visualization.
		/// </summary>
		public AlbyWindow AppWindow
		{
			get { return albatrosAppWindow; }
		}

		/// <summary>
		/// Albatros application visualization window interface incapsulating informations
		/// description and visualization control and status retrieve mechanisms.
		/// </summary>
		public sealed class AlbyWindow
		{
			private AlbyApplication ownerAlbyApplication;

			/// <summary>
			/// Each window wrapper reads and writes through its owner's COM object manager, so the
			/// owner is required.
			/// </summary>
			internal AlbyWindow(AlbyApplication ownerAlbyApplication)
			{
				//
				// Checking input parameters.
				//
				//
				// ownerAlbyApplication :
				// checking NULL pointer to Albatros application object.
				//
				if (ownerAlbyApplication == null)
					throw new ArgumentNullException("ownerAlbyApplication");

				this.ownerAlbyApplication = ownerAlbyApplication;
			}

			/// <summary>
			/// Determinate or retrieve visibility status for application, showing in executable
			/// visualization mode or closing into memory execution.
			/// </summary>
			public bool Visible
			{
				get
				{
					return Convert.ToBoolean( ownerAlbyApplication.albatrosCOMOM.GetProperty( PropertiesDispIDs.Visible ) );
				}
				set
				{
					ownerAlbyApplication.albatrosCOMOM.SetProperty( PropertiesDispIDs.Visible, value );
				}
			}
			
			private float Left
			{
				get
				{
					return Convert.ToSingle( ownerAlbyApplication.albatrosCOMOM.GetProperty( PropertiesDispIDs.Left ) );
				}
				set
				{
					ownerAlbyApplication.albatrosCOMOM.SetProperty( PropertiesDispIDs.Left, value );
				}
			}

			private float Top
			{
				get
				{
					return Convert.ToSingle( ownerAlbyApplication.albatrosCOMOM.GetProperty( PropertiesDispIDs.Top ) );
				}
				set
				{
					ownerAlbyApplication.albatrosCOMOM.SetProperty( PropertiesDispIDs.Top, value );
				}
			}

			/// <summary>
			/// Albatros visualization window location on the screen (location in upper left window).
			/// </summary>
			public System.Drawing.Point Location
			{
				get
				{
					// Server coordinates come as floats and are truncated toward zero, so 10.9
					// becomes 10.
					return new System.Drawing.Point { Y = (int) this.Top, X = (int) this.Left };
				}
				set
				{
					// Top and Left are two separate COM calls; the window may be seen half moved
					// between them.
					this.Top = value.Y;
					this.Left = value.X;
				}
			}

			private float Width
			{
				get
				{
					return Convert.ToSingle( ownerAlbyApplication.albatrosCOMOM.GetProperty( PropertiesDispIDs.Width ) );
				}
				set
				{
					ownerAlbyApplication.albatrosCOMOM.SetProperty( PropertiesDispIDs.Width, value );
				}
			}

			private float Height
			{
				get
				{
					return Convert.ToSingle( ownerAlbyApplication.albatrosCOMOM.GetProperty( PropertiesDispIDs.Height ) );
				}
				set
				{
					ownerAlbyApplication.albatrosCOMOM.SetProperty( PropertiesDispIDs.Height, value );
				}
			}

			/// <summary>
			/// Albatros visualization window size.
			/// </summary>
			public System.Drawing.Size Size
			{
				get
				{
					// Width and height are truncated the same way, 800.6 giving 800.
					return new System.Drawing.Size { Width = (int) this.Width, Height = (int) this.Height };
				}
				set
				{
					this.Width = value.Width;
					this.Height = value.Height;
				}
			}

			private short Show
			{
				get
				{
					return Convert.ToInt16( ownerAlbyApplication.albatrosCOMOM.GetProperty( PropertiesDispIDs.Show ) );
				}
				set
				{
					ownerAlbyApplication.albatrosCOMOM.SetProperty( PropertiesDispIDs.Show, value );
				}
			}
			
			/// <summary>
			/// Albatros visualization window status description as defined by system, after a transformation
			/// as like .net Form class element.
			/// </summary>
			public Windows.FormWindowState State
			{
				get
				{
					// Show values follow the Visual Basic window styles: 1 normal, 2 minimized, 3
					// maximized; any other value reads as Normal.
					switch ( Show )
					{
						case 1:
							return Windows.FormWindowState.Normal;
						case 2:
							return Windows.FormWindowState.Minimized;
						case 3:
							return Windows.FormWindowState.Maximized;
						default:
							return Windows.FormWindowState.Normal;
					}
				}
				set
				{
					// Every state other than Normal and Minimized is sent as maximized.
					if ( value == Windows.FormWindowState.Normal )//cfr. con enumerativo FormWindowState {enum length = 0}.
						this.Show = 1;//vbNormalFocus: open chiamante in modalità normale.
					else if ( value == Windows.FormWindowState.Minimized )//cfr. con enumerativo FormWindowState {enum length = 1}.
						this.Show = 2;//vbMinimizedFocus: open chiamante in modalità minimizzata.
					else
						this.Show = 3;//vbMaximizedFocus: open chiamante in modalità massimizzata.
				}
			}

			public override string ToString()
			{
				return "location = " + Location + ", size = " + Size + ", state = " + State + ", visible = " + Visible;
			}
		}//End of application Albatros OLE visualization services interface nested class.
		#endregion
		
		#region Application awareness variable services.
		/// <summary>
		/// Gets Albatros application instance name.
		/// </summary>
		public string Name
		{
			get
			{
				return Convert.ToString( albatrosCOMOM.GetProperty( PropertiesDispIDs.Name ) );
			}
		}

		/// <summary>
		/// Gets Albatros application instance full name.
		/// </summary>
		public string FullName
		{
			get
			{
				return Convert.ToString( albatrosCOMOM.GetProperty( PropertiesDispIDs.FullName ) );
			}
		}

		/// <summary>
		/// Albatros version detection.
		/// </summary>
		public Version Version
		{
			get
			{
				// System.Version needs two to four dot separated numbers; any other string from
				// the server throws here.
				return new Version( Convert.ToString( albatrosCOMOM.GetProperty( PropertiesDispIDs.Version ) ) );
			}
		}

		/// <summary>
		/// Enumerative values informations about use mode of Albatros application instance.
		/// </summary>
		public enum AlbyUseMode : int
		{
			Online = 0,
			Offline = 1
		}

		/// <summary>
		/// Albatros use mode retrieving. 
		/// 
		/// Status on application use is conceptually similar by saying that this
		/// is a work on line session or not.
		/// </summary>
		public AlbyUseMode UseMode
		{
			get
			{
				// Not connected to the server means offline; connected means online.
				if (!Convert.ToBoolean( albatrosCOMOM.GetProperty( PropertiesDispIDs.Connected ) ))
					return AlbyUseMode.Offline;
				return AlbyUseMode.Online;
			}
		}

		/// <summary>
		/// Application working access level details through .net framework
		/// RalneVo.Base AccessLevelManagement.AccessLevel enumerative class.
		/// </summary>
		public AccessLevelManagement.AccessLevel AccessLevel
		{
			get
			{
				// The server value is narrowed to short before the cast; a value with no matching
				// AccessLevel member still casts without error.
				return (AccessLevelManagement.AccessLevel) Convert.ToInt16(
					albatrosCOMOM.GetProperty( PropertiesDispIDs.AccessLevel ) );
			}
		}

		/// <summary>
		/// Albatros language setting and execution informations.
		/// 
		/// This options defines the kind of infromations that is returned by Albatros itself,
		/// like the error messages and other permitted informations description.
		/// </summary>
		public string Language
		{
			get
			{
				return Convert.ToString( albatrosCOMOM.GetProperty( PropertiesDispIDs.Language ) );
			}
		}

		/// <summary>
		/// Albatros .net framework implemented Culture detection service by language
		/// retrieve informations.
		/// </summary>
		public System.Globalization.CultureInfo Culture
		{
			get
			{
				//
				// Mapping of Albatros language into .net framework language constants.
				//
				switch (this.Language)
				{
					// Only these four three-letter codes are mapped; any other language, including
					// an empty one, falls back to en-GB.
					case "ITA":
						// Passing false ignores user overrides of the Windows regional settings,
						// so formats are the culture defaults.
						return new System.Globalization.CultureInfo("it-IT", false);
					case "FRA":
						return new System.Globalization.CultureInfo("fr-FR", false);
					case "DEU":
						return new System.Globalization.CultureInfo("de-DE", false);
					case "ESP":
						return new System.Globalization.CultureInfo("es-ES", false);
					default:
						return new System.Globalization.CultureInfo("en-GB", false);
				}//End of switch about language mapping into .net frmaework language constants.
			}
		}

		/// <summary>
		/// Alarm indicator with states detection option.
		/// </summary>
		public bool AlarmsHaveState
		{
			get
			{
				return Convert.ToBoolean( albatrosCOMOM.GetProperty( PropertiesDispIDs.AlarmsHaveState ) );
			}
		}
		#endregion

		#region Application instances writing and control services.
		/// <summary>
		/// Quit or close application services interface.
		/// </summary>
		public void Quit()
		{
			albatrosCOMOM.Execute( PropertiesDispIDs.Quit );
		}
		#endregion

		#region Application exchange services.
		/// <summary>
		/// Variable string data writing and transmitting service.
		/// </summary>
		public void SetDataElement( string variableName, int riga, int colonna, string value )
		{
			// riga and colonna are passed as given; the value type chosen by the overload is what
			// the server receives.
			albatrosCOMOM.Execute( PropertiesDispIDs.SetDataElement, variableName, riga, colonna, value );
		}

		/// <summary>
		/// Variable integer data writing and transmitting service.
		/// </summary>
		public void SetDataElement( string variableName, int riga, int colonna, int value )
		{
			albatrosCOMOM.Execute( PropertiesDispIDs.SetDataElement, variableName, riga, colonna, value );
		}

		/// <summary>
		/// Variable single precision real data writing and transmitting service.
		/// </summary>
		public void SetDataElement( string variableName, int riga, int colonna, float value )
		{
			albatrosCOMOM.Execute( PropertiesDispIDs.SetDataElement, variableName, riga, colonna, value );
		}

		/// <summary>
		/// Variable double precision real data writing and transmitting service.
		/// </summary>
		public void SetDataElement( string variableName, int riga, int colonna, double value )
		{
			albatrosCOMOM.Execute( PropertiesDispIDs.SetDataElement, variableName, riga, colonna, value );
		}

		/// <summary>
		/// Variable data reading service.
		/// </summary>
		public object GetDataElement( string variableName, int riga, int colonna )
		{
			return albatrosCOMOM.Execute( PropertiesDispIDs.GetDataElement, variableName, riga, colonna );
		}
		#endregion

		#region Compatibility exchange services (to be evolved to error clarification in target use architecture decision).
		/// <summary>
		///  Importing from OLE Albatros interface specification:
		///  "riceve come parametro il nome logico del device
		///   come era scritto in Albatros puro ad esempio
		///   Device("casse.nco.mot0.freno") e le restituisce
		///   <see cref="IAlbyConfigurationDeviceObject" />"
		/// 
		/// Informations about device retrieval from albatros configuration.
		/// </summary>
		public object Device( string deviceName )
		{
			// The path goes to the server unparsed, in its own dotted form such as
			// module.group.subgroup.device.
			return albatrosCOMOM.Execute( PropertiesDispIDs.Device, deviceName );
		}
		#endregion
		
		#region Albatros 32bits hardware key data informations interface.
		/// <summary>
		///  Importing from OLE Albatros interface specification:
		///  "Riceve l'udata scelo da Configura nella chiave", 
		///   e lo restituisce in un SafeArray (del quale l'interprete
		///   VBS prende possesso).
		/// 
		///  Helper SafeArray type operation service (conversion).
		/// </summary>
		public byte[] GetHWKeyUserData()
		{
			// The SafeArray comes back as a byte array; any other return type makes the cast
			// throw.
			return (byte[]) albatrosCOMOM.Execute( PropertiesDispIDs.GetHWKeyUserData );
		}
		#endregion

		#region Code managing notify albatros event activation and deactivation.
		/// <summary>
		/// Ask Albatros32 to activate notifies from generic configuration objects.
		/// </summary>
		private void NotifyMe()
		{
			// The application passes itself as the callback target, so the server calls
			// OnMessageEx, OnErrCycEx and OnErrSysEx on this object.
			Notify( this );
		}

		/// <summary>
		/// Ask Albatros32 to activate notifies from generic configuration objects.
		/// 
		/// This method hides the specific albatros COMOM interface
		/// Notify(long) method.
		/// </summary>
		private void Notify( params Object[] parameters )
		{
			// The returned ID is kept for UnNotify; it arrives boxed as int and is widened to
			// long.
			albatros32NotifyID = (int) albatrosCOMOM.Execute( PropertiesDispIDs.Notify, parameters );
		}

		/// <summary>
		/// Ask Albatros32 to deactivate notifies from generic configuration objects.
		/// </summary>
		private void UnNotifyMe()
		{
			// The stored ID is sent even if Notify never ran, in which case it is still -1.
			UnNotify( albatros32NotifyID );
		}

		/// <summary>
		/// Ask Albatros32 to deactivate notifies from generic configuration objects.
		/// 
		/// This method hides the specific albatros COMOM interface
		/// UnNotify(long) method.
		/// </summary>
		private void UnNotify( params Object[] parameters )
		{
			albatrosCOMOM.Execute( PropertiesDispIDs.UnNotify, parameters );
		}
		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		public AlbyApplication()
		{
			//
			// Creazione COM object manager per la gestione delle interfacce OLE Albatros.
			//
			albatrosCOMOM  = new COMObjectManager();
			// The server must be registered under this ProgID; activation comes first because the
			// window and configuration read through this manager.
			albatrosCOMOM.ActivateProgID(albatros32ProgID);

			//
			// Creazione interfaccia proprietà visualizzazione applicazione albatros.
			//
			albatrosAppWindow = new AlbyWindow(this);

			// The configuration fetches its COM object from the application at construction, so it
			// must follow activation.
			albatrosConfiguration = new AlbyConfiguration(this);

			//
			// Creazione conatore notifiche.
			//
			notifyCounter = new NotifyCounter(this);
		}
	}//End of Albatros OLE interface application class.
}
