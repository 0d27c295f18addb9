/*
 * Connects this form, as a .NET Remoting client over IPC, to a Remoting_Server object in another
 * process, and serves variable read and write requests against the Albatros configuration.
 * SetUpRemotingClient registers an IPC channel, obtains a proxy to the server, and chains the
 * server's events through an EventProxyManager into this form's handlers.
 * Remoting_Client_Start_Tick retries that setup until it succeeds, and a 2-second timer then keeps
 * bumping the server's Lifetime counter. The request handlers probe a name as a simple variable,
 * then a matrix, then a vector (or as an axis), do the operation and report the outcome through
 * isocnc_server.VariableCommandRequestExecuted. DisposeRemotingEvents undoes the event chain.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Threading;
using RalneVo.Base;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;
using AlbatrosOLE = RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.VectorAlgebra;
using ISOCNC.Remoting;
using ISOCNC.ConfigXML;

namespace ISOCNC
{
	/// <summary>
	/// Forma di visualizzazione GUI di ISOCNC
	/// </summary>
	public partial class ISOCNCForm : System.Windows.Forms.Form
	{
		#region ISOCNCForm Remoting

		/// <summary>
		/// Builds the whole client side in one attempt and returns true only when every step got
		/// through. On false, error holds the exception message and the channel is unregistered
		/// again, so Remoting_Client_Start_Tick can simply retry on a later tick.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool SetUpRemotingClient(out string error)
		{
			error = "";

			try
			{
				//vado a registrare lo specifico canale di comunicazione tramite IPC.
				System.Collections.Hashtable serverProperties_Hashtable = new System.Collections.Hashtable();
				// The channel is configured through a property hashtable. The first two entries
				// take fixed values from the string lookup, and the third sets a port number
				// derived from the configuration and the module number.
				serverProperties_Hashtable[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2900)] = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5756);
				serverProperties_Hashtable[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2922)] = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(162);
				// Example: RemotingLocalHostPort 9000 and _CncTPA_ModuleNumber 2 give "9003", so
				// different module numbers give this process different channel values, offset by
				// one from the configured base.
				serverProperties_Hashtable[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2942)] = (configFile.AppConfiguration.RemotingLocalHostPort + _CncTPA_ModuleNumber + 1).ToString();

				// The client sink serializes outgoing calls in binary, and the server sink handles
				// incoming calls. TypeFilterLevel.Full is what lets .NET Remoting deserialize
				// delegates and object references, which the remote event callbacks into this
				// process need.
				BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
				BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
				serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;


				// One channel works in both directions: it sends calls to the server and accepts
				// the server's event callbacks.
				_remIPCChannel = new IpcChannel(serverProperties_Hashtable, clientProvider, serverProvider);

				// registro il canale per renderlo utilizzabile da questo processo
				ChannelServices.RegisterChannel(_remIPCChannel, false);

				// Istanziazione del client per interrogare l'informazione e politica
				// di comunicazione con l'oggetto remoto Server

				string portName = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3214) + (_CncTPA_ModuleNumber + 1).ToString() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3244);
				// definisco in termini assoluti IPC e path del Remoting_Server da servire (primo server deve essere attivo)
				string target = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5796) + (configFile.AppConfiguration.RemotingLocalHostPort + 1).ToString() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5832) + portName;
				string objectURI;

				// With base port 9000 and module 2, target carries 9001 (the configured port plus
				// one, whatever the module) and a portName built around 3. CreateMessageSink only
				// parses target here: objectURI and the sink feed the console diagnostics below,
				// and a null sink is not treated as an error.
				IMessageSink messageSink = _remIPCChannel.CreateMessageSink(target, null, out objectURI);

				Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5838), objectURI);
				if (messageSink != null)
				{
					Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5912), messageSink.GetType().ToString());
				}

				// definizione dell'filtro dell'ascolto delle notifiche
				_eventProxy_RemClientObj = new EventProxyManager();

				// Form-side half of the chain. The proxy's events are routed to this form's
				// handlers before the remote object is subscribed, so the proxy already forwards
				// anything the server raises once the second half is wired.
				_eventProxy_RemClientObj.CommandExecuted += new ISOCNC.Remoting.CommandExecutedEventHandler(this.RemClientObject_CommandExecuted);
				_eventProxy_RemClientObj.ServerError += new ISOCNC.Remoting.ServerErrorEventHandler(this.RemClientObject_ServerError);
				_eventProxy_RemClientObj.AxisCoordinatesUpdate += new ISOCNC.Remoting.AxesCoordinatesUpdateEventHandler(this.RemClientObject_AxisCoordinatesUpdate);
				_eventProxy_RemClientObj.OpStateUpdate += new ISOCNC.Remoting.OpStateUpdateEventHandler(this.RemClientObject_OpStateUpdate);
				_eventProxy_RemClientObj.AlarmNotification += new ISOCNC.Remoting.AlarmNotificationEventHandler(this.RemClientObject_AlarmNotification);
				_eventProxy_RemClientObj.ListInfoResponse += new ISOCNC.Remoting.ListInfoEventHandler(this.RemClientObject_ListInfoResponse);
				_eventProxy_RemClientObj.RPCUpdate += new ISOCNC.Remoting.RPCUpdateEventHandler(this.RemClientObject_RPCUpdate);

				// Wired like the events above; DisposeRemotingEvents removes it along with them.
				_eventProxy_RemClientObj.VariableCommandExecuted += new VariableCommandExecutedEventHandler(RemClientObject_VariableCommandExecuted);


				// istanzio ed ottengo un ptr all'oggetto Server presente nell'altro processo
				_remClientObj = (Remoting_Server)(Activator.GetObject(typeof(Remoting_Server), target));
				// reset all'oggetto Server per eliminare eventuali informazioni pendenti da utenza autonoma
				_remClientObj.ResetAllFieldOnServerStart();
				// inizializzo eventi di propagazione su oggetto delegato
				_remClientObj.CommandExecuted += new ISOCNC.Remoting.CommandExecutedEventHandler(_eventProxy_RemClientObj.LocallyHandleCommandExecuted);
				// Activator.GetObject above only builds a proxy without contacting the server. An
				// unreachable server therefore first shows up as an exception from
				// ResetAllFieldOnServerStart or these subscriptions, and the catch turns that into
				// a false return. Each remote event is bound to the matching LocallyHandle method
				// of the proxy, giving the path server, proxy, form.
				_remClientObj.ServerError += new ISOCNC.Remoting.ServerErrorEventHandler(_eventProxy_RemClientObj.LocallyHandleServerError);
				_remClientObj.AxisCoordinatesUpdate += new ISOCNC.Remoting.AxesCoordinatesUpdateEventHandler(_eventProxy_RemClientObj.LocallyHandleAxisCoordinatesUpdate);
				_remClientObj.OpStateUpdate += new ISOCNC.Remoting.OpStateUpdateEventHandler(_eventProxy_RemClientObj.LocallyHandleOpStateUpdate);
				_remClientObj.AlarmNotification += new ISOCNC.Remoting.AlarmNotificationEventHandler(_eventProxy_RemClientObj.LocallyHandleAlarmNotification);
				_remClientObj.ListInfoResponse += new ISOCNC.Remoting.ListInfoEventHandler(_eventProxy_RemClientObj.LocallyHandleListInfo);
				_remClientObj.RPCUpdate += new ISOCNC.Remoting.RPCUpdateEventHandler(_eventProxy_RemClientObj.LocallyHandleRPCUpdate);

				_remClientObj.VariableCommandExecuted += new VariableCommandExecutedEventHandler(_eventProxy_RemClientObj.LocallyHandleVariableCommandExecuted);

				// The lifetime timer is created only after every remote call above has succeeded.
				// It is a Windows Forms timer, so its ticks run on the UI thread, every 2000 ms.
				this._remLifetime_Timer = new System.Windows.Forms.Timer();
				this._remLifetime_Timer.Interval = 2000;
				this._remLifetime_Timer.Tick += new System.EventHandler(this.remotingLifetime_Timer_Tick);
				this._remLifetime_Timer.Start();
				return true;
			}
			catch (Exception e)
			{
				// Failure path: any step above may have thrown, including the first call to an
				// unreachable server.
				error = e.Message;
				if (_remIPCChannel != null)
				{
					// Unregistering is needed because registering a second channel under the same
					// name throws, which would make every later retry fail. Errors from
					// unregistering are ignored.
					try { ChannelServices.UnregisterChannel(_remIPCChannel); } catch (Exception) { }
					_remIPCChannel = null;
				}
				// Clearing the proxy keeps Remoting_Client_Start_Tick retrying, since that handler
				// stops only when _remClientObj is non-null.
				_remClientObj = null;
				return false;
			}
		}

		/// <summary>
		/// Detaches the event chain built by SetUpRemotingClient: first the remote object's
		/// bindings to the proxy, then the proxy's bindings to this form. Removal with a freshly
		/// created delegate works because delegates compare equal by target and method. Any
		/// exception ends the method silently, so a failure partway leaves the later bindings in
		/// place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DisposeRemotingEvents()
		{
			try
			{
				if (_remClientObj != null)
				{
					_remClientObj.CommandExecuted -= new ISOCNC.Remoting.CommandExecutedEventHandler(_eventProxy_RemClientObj.LocallyHandleCommandExecuted);
					_remClientObj.ServerError -= new ISOCNC.Remoting.ServerErrorEventHandler(_eventProxy_RemClientObj.LocallyHandleServerError);
					_remClientObj.AxisCoordinatesUpdate -= new ISOCNC.Remoting.AxesCoordinatesUpdateEventHandler(_eventProxy_RemClientObj.LocallyHandleAxisCoordinatesUpdate);
					_remClientObj.OpStateUpdate -= new ISOCNC.Remoting.OpStateUpdateEventHandler(_eventProxy_RemClientObj.LocallyHandleOpStateUpdate);
					_remClientObj.AlarmNotification -= new ISOCNC.Remoting.AlarmNotificationEventHandler(_eventProxy_RemClientObj.LocallyHandleAlarmNotification);
					_remClientObj.ListInfoResponse -= new ISOCNC.Remoting.ListInfoEventHandler(_eventProxy_RemClientObj.LocallyHandleListInfo);
					_remClientObj.RPCUpdate -= new ISOCNC.Remoting.RPCUpdateEventHandler(_eventProxy_RemClientObj.LocallyHandleRPCUpdate);
					_remClientObj.VariableCommandExecuted -= new VariableCommandExecutedEventHandler(_eventProxy_RemClientObj.LocallyHandleVariableCommandExecuted);
				}
				// The proxy bindings are local to this process, so they are removed even when
				// _remClientObj is null.
				if (_eventProxy_RemClientObj != null)
				{
					_eventProxy_RemClientObj.CommandExecuted -= new ISOCNC.Remoting.CommandExecutedEventHandler(this.RemClientObject_CommandExecuted);
					_eventProxy_RemClientObj.ServerError -= new ISOCNC.Remoting.ServerErrorEventHandler(this.RemClientObject_ServerError);
					_eventProxy_RemClientObj.AxisCoordinatesUpdate -= new ISOCNC.Remoting.AxesCoordinatesUpdateEventHandler(this.RemClientObject_AxisCoordinatesUpdate);
					_eventProxy_RemClientObj.OpStateUpdate -= new ISOCNC.Remoting.OpStateUpdateEventHandler(this.RemClientObject_OpStateUpdate);
					_eventProxy_RemClientObj.AlarmNotification -= new ISOCNC.Remoting.AlarmNotificationEventHandler(this.RemClientObject_AlarmNotification);
					_eventProxy_RemClientObj.ListInfoResponse -= new ISOCNC.Remoting.ListInfoEventHandler(this.RemClientObject_ListInfoResponse);
					_eventProxy_RemClientObj.RPCUpdate -= new ISOCNC.Remoting.RPCUpdateEventHandler(this.RemClientObject_RPCUpdate);
					_eventProxy_RemClientObj.VariableCommandExecuted -= new VariableCommandExecutedEventHandler(RemClientObject_VariableCommandExecuted);
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Target of the proxy's VariableCommandExecuted event. It is wired in SetUpRemotingClient
		/// and removed in DisposeRemotingEvents, and takes no action on the values it receives.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_VariableCommandExecuted
			(int executedCommand, bool commandExecutedCorrectly, string varName, string varValue, int varType)
		{
		}


		/// <summary>
		/// Notifica di aggiornamento RPC
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_RPCUpdate(uint newRPC)
		{
		}

		/// <summary>
		/// Listing dell'informazione di risposta alla richiesta getListRequest()
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_ListInfoResponse(int prgCount, string prgAtIndex, string[] prgList)
		{
		}

		/// <summary>
		/// Notifica sull'allarme
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_AlarmNotification(int alarmOperation, int alarmType, string alarmMessage, string alarmCode, string alarmDateTime)
		{
		}


		/// <summary>
		/// Notifica di aggiornamento stato di operazione
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_OpStateUpdate(MachineOperatingState newOpState)
		{
		}

		/// <summary>
		/// Notifica di aggiornamento delle coordinate per tutti gli assi
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_AxisCoordinatesUpdate(double axisValue, int axisIndex)
		{
		}


		/// <summary>
		/// Notifica alla fine (elaborata), con esito, della richiesta di comando
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_CommandExecuted(int executedCommand)
		{
		}

		/// <summary>
		/// Notifica alla fine (elaborata), senza esito, della richiesta di comando
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void RemClientObject_ServerError(object sender, ServerErrorEventArgs seEA)
		{
		}
		

		/// <summary>
		/// Tick del timer per mantenere aggiornato lo stato del canale di remoting
		/// e monitorare lo stato del processo di avvio del client di remoting
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Remoting_Client_Start_Tick(object sender, EventArgs e)
		{
			// Start-timer handler, which runs until a connection exists. error is filled by
			// SetUpRemotingClient but not used here, so failed attempts are retried without notice
			// on the next tick.
			string error = "";

			try
			{
				// if the remote object is already set, stop this timer
				if (_remClientObj != null)
				{
					// Covers ticks that arrive when a connection already exists.
					_remClientStartTimer.Stop();
					return;
				}

				// tentativo di aggancio oggetto Server da parte del Client.
				if (SetUpRemotingClient(out error))
				{
					// On failure the timer keeps running, so the next tick tries again with a
					// fresh channel.
					_remClientStartTimer.Stop();
				}
			}
			catch (Exception)
			{
			}
		}


		/// <summary>
		/// Tick del timer per mantenere aggiornato lo stato del canale di remoring
		/// (processo esterno -> processo corrente)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void remotingLifetime_Timer_Tick(object sender, EventArgs e)
		{
			// Heartbeat every 2000 ms: reads the server's Lifetime and writes back that value plus
			// one, so 41 becomes 42. At uint.MaxValue the sum wraps to 0 in the default unchecked
			// context.
			try
			{
				if (_remClientObj != null)
				{
					_remClientObj_LifetimeCount = _remClientObj.Lifetime;
					_remClientObj.UpdateLifetimeTick(_remClientObj_LifetimeCount + 1u);
				}
			}
			catch
			{
				// Any failure of the remote calls tears the timer down completely. Stopping it,
				// unhooking it, disposing it and clearing the field avoid an exception on every
				// later tick.
				if (_remLifetime_Timer != null)
				{
					_remLifetime_Timer.Stop();
					_remLifetime_Timer.Enabled = false;
					_remLifetime_Timer.Tick -= this.remotingLifetime_Timer_Tick;
					_remLifetime_Timer.Dispose();
					_remLifetime_Timer = null;
				}
			}
		}



		/// <summary>
		/// Gestione diretta della lettura di una variabile lato Cancello.
		/// Verranno gestiti i vari tipi di variabili con la relativa conversione del valore in stringa da attribuire al valore della variabile.
		/// </summary>
		/// <param name="vcrEA"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ReadAlbatrosVariable(VariableCommandRequestedEventArgs vcrEA, out string error)
		{
			// Serves a read request. The name is tried as a simple variable, then a matrix, then a
			// vector, and the first kind that exists decides the result; a failed read of that
			// kind does not fall through to the next kind. The outcome, with the type sent as an
			// int, is reported to isocnc_server, and a false return from that report only writes a
			// debug line. Returns true only for a successful read.
			error = "";
			// These start values are what a failure reports: an empty value and
			// VariableType.Undefined.
			string varValue = "";
			VariableType varType = VariableType.Undefined;

			try
			{
				// verifica sui tipi
				if (ExistsAlbatrosVariable(vcrEA.VariableName, albatros))
				{
					// Calls the string overload, which converts the value to text and picks the
					// VariableType.
					if (ReadAlbatrosVariable(vcrEA.VariableName, albatros, out varValue, out varType))
					{
						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, varValue, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return true;
					}
					else
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6250));

						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return false;
					}
				}
				if (ExistsAlbatrosMatrix(vcrEA.VariableName, albatros))
				{
					if (ReadAlbatrosMatrix(vcrEA.VariableName, albatros, out varValue, out varType))
					{
						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, varValue, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return true;
					}
					else
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6394));

						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return false;
					}
				}
				if (ExistsAlbatrosVector(vcrEA.VariableName, albatros))
				{
					if (ReadAlbatrosVector(vcrEA.VariableName, albatros, out varValue, out varType))
					{
						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, varValue, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return true;
					}
					else
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6530));

						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return false;
					}
				}
				// No kind matched, so this is reported as a failed read with the empty value and
				// the Undefined type.
				isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6664));

				if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType))
				{
					isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
				}
				return false;
			}
			catch (Exception e)
			{
				// An exception is reported as a failure too, carrying whatever varValue and
				// varType held when it was thrown.
				error = e.Message;

				isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6840) + error);
				if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType))
				{
					isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
				}
				return false;
			}
		}

		/// <summary>
		/// Gestione diretta della scrittura del valore di una variabile lato cancello.
		/// Verranno gestiti i vari tipi di variabili.
		/// </summary>
		/// <param name="vcrEA"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool WriteAlbatrosVariable(VariableCommandRequestedEventArgs vcrEA, out string error)
		{
			// Serves a write request with the same probing order as the read: simple variable,
			// matrix, vector, then failure. Unlike the read, the report echoes the requested text
			// VariableValue_ForWrite rather than a value read back, together with the type the
			// write overload returns.
			error = "";
			VariableType varType = VariableType.Undefined;

			try
			{
				// verifica sui tipi interni ad Albatros
				if (ExistsAlbatrosVariable(vcrEA.VariableName, albatros))
				{
					// varType comes from the write overload, and on a failed write it is reported
					// as it stands.
					if (WriteAlbatrosVariable(vcrEA.VariableName, albatros, vcrEA.VariableValue_ForWrite, out varType))
					{
						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return true;
					}
					else
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7032));

						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return false;
					}
				}
				if (ExistsAlbatrosMatrix(vcrEA.VariableName, albatros))
				{
					if (WriteAlbatrosMatrix(vcrEA.VariableName, albatros, vcrEA.VariableValue_ForWrite, out varType))
					{
						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return true;
					}
					else
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7182));

						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return false;
					}
				}
				if (ExistsAlbatrosVector(vcrEA.VariableName, albatros))
				{
					if (WriteAlbatrosVector(vcrEA.VariableName, albatros, vcrEA.VariableValue_ForWrite, out varType))
					{
						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return true;
					}
					else
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7324));

						if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
						}
						return false;
					}
				}
				// Uses the same debug text as the read path when no kind matches; the type stays
				// Undefined.
				isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(6664));

				if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
				{
					isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
				}
				return false;
			}
			catch (Exception e)
			{
				error = e.Message;

				isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7464) + error);
				if (!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, vcrEA.VariableValue_ForWrite, (int)varType))
				{
					isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5988));
				}
				return false;
			}
		}



		/// <summary>
		/// Gestione diretta della lettura di una variabile relativa ad un asse.lato Cancello.
		/// Verranno gestiti i vari tipi di variabili con la relativa conversione del valore in stringa da attribuire al valore della variabile.
		/// </summary>
		/// <param name="vcrEA"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ReadAlbatrosAxis(VariableCommandRequestedEventArgs vcrEA, out string error)
		{
			// Serves an axis read, probing only the axis kind. Unlike the variable read and write,
			// the return of VariableCommandRequestExecuted is ignored and nothing is written to
			// the debug file.
			error = "";

			string varValue = "";
			VariableType varType = VariableType.Undefined;

			try
			{
				if (ExistsAlbatrosAxis(vcrEA.VariableName, albatros))
				{
					// if variable is an axis, calls ReadAlbatrosAxis
					if (ReadAlbatrosAxis(vcrEA.VariableName, albatros, out varValue, out varType))
					{
						isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, true, vcrEA.VariableName, varValue, (int)varType);

						return true;
					}
					else
					{
						isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType);

						return false;
					}
				}
				else
				{
					// The name was not found as an axis, so this is reported as a failure with the
					// empty value and the Undefined type.
					isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType);

					return false;
				}
			}
			catch (Exception e)
			{
				error = e.Message;

				isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, varValue, (int)varType);

				return false;
			}

		}




		/// <summary>
		/// Controlla l'esistenza di una Variabile in ambiente Albatros.
		/// </summary>
        /// <param name="variablePath">il nome della variabile</param>
		/// <param name="albatros">il riferimento all'ambiente Albatros</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ExistsAlbatrosVariable(string variablePath, AlbatrosOLE.AlbyApplication albatros)
		{
			// Existence is tested by constructing the wrapper and discarding it: the name counts
			// as existing exactly when the constructor does not throw. Any other exception,
			// including one from a null albatros, also yields false.
			try
			{
				// Il costruttore può lanciare l'eccezione AlbyConfigurationDevice.AlbyConfigurationDeviceException.
                new AlbatrosOLE.CompilableSimpleVariable(new AlbatrosOLE.AlbyConfigurationDevicePath(variablePath), albatros.Configuration);
				return true;
			}
			catch (AlbatrosOLE.AlbyConfigurationDevice<AlbatrosOLE.Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}


		/// <summary>
		/// Legge la Variabile da Albatros e ne fornisce il valore in un formato accettabile su una stringa.
		/// </summary>
        /// <param name="variablePath">il nome della variabile</param>
		/// <param name="albatros">riferimento all'ambeinte Albatros</param>
		/// <param name="varValue">il valore come stringa</param>
		/// <param name="varType">il tipo come VariableType dell'interfaccia di Remoting per ISOCNC</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool ReadAlbatrosVariable(string variablePath, AlbatrosOLE.AlbyApplication albatros, out string varValue, out VariableType varType)
		{
			// Converts the simple variable's value to text and maps its Albatros data type to the
			// remoting VariableType.
			varValue = "";
			varType = VariableType.Undefined;


			try
			{
				AlbatrosOLE.CompilableSimpleVariable csv = new AlbatrosOLE.CompilableSimpleVariable
					(new AlbatrosOLE.AlbyConfigurationDevicePath(variablePath), albatros.Configuration);


				// Both real types use one fixed format string with InvariantCulture, so the
				// decimal separator does not depend on the machine's locale.
				if (csv.Device.Type == AlbatrosOLE.Devices.Variables.AlbyVar.DataType.TYPE_REAL4)
				{
					varValue = ((float)csv.Device.Value).ToString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7662), System.Globalization.CultureInfo.InvariantCulture);
                    varType = VariableType.Float;
				}
				else if (csv.Device.Type == AlbatrosOLE.Devices.Variables.AlbyVar.DataType.TYPE_REAL8)
				{
					varValue = ((double)csv.Device.Value).ToString(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(7662), System.Globalization.CultureInfo.InvariantCulture);
					varType = VariableType.Double;
				}
				else if (csv.Device.Type == AlbatrosOLE.Devices.Variables.AlbyVar.DataType.TYPE_FLAG)
				{
					varValue = ((object)csv.Device.Value).ToString();
					varType = VariableType.Bool;
				}
				else if (csv.Device.Type == AlbatrosOLE.Devices.Variables.AlbyVar.DataType.TYPE_PHYSICAL_ADDRESS)
				{
					varValue = ((object)csv.Device.Value).ToString();
					varType = VariableType.Address;
				}
				else if (csv.Device.Type == AlbatrosOLE.Devices.Variables.AlbyVar.DataType.TYPE_CHAR_NULL_TERM)
				{
					varValue = ((object)csv.Device.Value).ToString();
					varType = VariableType.String;
				}
				else
				{
					// Any data type not matched above is reported as Int32 and formatted with the
					// default ToString.
					varValue = ((object)csv.Device.Value).ToString();
					varType = VariableType.Int32;
				}

				return true;
			}
			catch (AlbatrosOLE.AlbyConfigurationDevice<AlbatrosOLE.Devices.Variables.AlbySimpleVariable>.AlbyConfigurationDeviceException)
			{
				// A name that cannot be resolved returns false with the empty value and the
				// Undefined type.
				return false;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion
	}
}
