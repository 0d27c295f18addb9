using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;
using ISOCNC.Param;
using ISOCNC.Remoting;
using RalneVo;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.ClassLibraries;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Lifetime;
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.Compiler;
using ISOCNC.Controls;

namespace ISOCNC
{
	public partial class ISOCNCForm : Form
	{
		private void ResetIsoParamReadOnly()
		{
			// If it is read only, now we will use it again as it was before the flux computer created.
			if(isoOutfitPar.ReadOnly)
			{
				isoOutfitPar.ReadOnly = false;
				isoOutfitPar.ResetGUI();
			}
		}

		//** Form methods.
		#region [Private] Start/stop remoting server.

		[SecurityPermission(SecurityAction.Demand)]
		public void StartServer()
		{
			// Can't start server more than once.
			if(serverActive) return;

			// Initialization.
			Hashtable properties = new Hashtable();
			properties[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2900)] = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2912);
			properties[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2922)] = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(162);
			properties[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2942)] = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2962) + (configFile.AppConfiguration.RemotingLocalHostPort + _CncTPA_ModuleNumber).ToString();
			BinaryClientFormatterSinkProvider clientFormatter=new BinaryClientFormatterSinkProvider();
			BinaryServerFormatterSinkProvider serverFormatter=new BinaryServerFormatterSinkProvider();
			serverFormatter.TypeFilterLevel=System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
			serverChannel = new IpcServerChannel(properties,serverFormatter);

			// Now we must register the channel.
			try
			{
				// Channel registering.
				ChannelServices.RegisterChannel(serverChannel, false);
      
				// Expose an object over that channel.
				internalRef = RemotingServices.Marshal(this, 
					properties[PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2900)].ToString());
      
				// Request channel information.
				Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(2986), serverChannel.ChannelName);
				Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3052), serverChannel.ChannelPriority);
				foreach(string idx in ((ChannelDataStore)serverChannel.ChannelData).ChannelUris)
				{
					Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3126), 
						idx);
				}

				// Create pipe for communicating SSG.dll with server.
				string idPipe = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3176);
				if(CNCTPA_ModuleNumber > 0)
				{
					idPipe = PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3214) + CNCTPA_ModuleNumber.ToString() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3244);
				}

				// Expose the mdi object.
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(Remoting_Server), 
					idPipe, WellKnownObjectMode.Singleton);
      
				// Request to channel in order to obtain configured uri.
				string[] urls = serverChannel.GetUrlsForUri(idPipe);
				if (urls.Length > 0) 
				{
					string objectUrl = urls[0];
					string objectUri;
					string channelUri = serverChannel.Parse(objectUrl, out objectUri);
					Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3256), objectUri);
					Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3126), channelUri);
					Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3304), objectUrl);
					serverURI = objectUrl;
				}

				// Server activated.
				serverActive = true;
			}
			catch(RemotingException e)
			{
				// Impossible to create channel.
				throw new Exception(e.Message);
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		public void StopServer()
		{
			// Can't stop the server if it is not initialized.
			if(!serverActive) return;

			// Deactivate the server.
			RemotingServices.Disconnect(this);
			try
			{
				// Unregister channel
				ChannelServices.UnregisterChannel(serverChannel);
				serverActive = false;
			}
			catch(Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		#endregion
		#region [Private] Connect/Disconnect client

		private void RemoteObject_ClientConnectDisconnect(object sender, OnClientConnectDisconnectEventArgs ccEA)
		{
			Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3352) + ccEA.IsConnect.ToString());
			rem_EventArgument = ccEA;
		}

		#endregion
		#region [Private] Server methods.

		private void RemoteObject_CommandRequested(object sender, CommandRequestedEventArgs crEA)
		{
			Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3490) + crEA.Command);
			rem_EventArgument = crEA;

			if(_remClientObj != null)
			{
				switch(crEA.Command)
				{
					case 1:
					case 2:
					case 3:
					case 4:
						_remClientObj.SetCommand(crEA.Command);
						break;

					// No updating.
					default:
						break;
				}
			}
		}
		
		private void RemoteObject_MDIManagement(object sender, MDIManagementEventArgs mmEA)
		{
			Console.WriteLine(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3578) + mmEA.MDI_Function.ToString());
			rem_EventArgument = mmEA;
		}

		private void RemoteObject_VariableCommandRequested(VariableCommandRequestedEventArgs vcrEA)
		{
			string errorString;

			// Debug..
			isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3724) 
					+ vcrEA.Command.ToString() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3946) 
					+ vcrEA.VariableName + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3994) 
					+ vcrEA.VariableValue_ForWrite.ToString());

			switch(vcrEA.Command)
			{
				// Variable reading.
				case 0:
					ReadAlbatrosVariable(vcrEA, out errorString);
					break;

				// Variable writing.
				case 1:
					WriteAlbatrosVariable(vcrEA, out errorString);
					break;

				// Axis reading.
				case 2:
					ReadAlbatrosAxis(vcrEA, out errorString);
					break;

				// Automatic detection.
				case 3:

					// Check if it is an axis.
					if(ExistsAlbatrosAxis(vcrEA.VariableName, albatros))
					{
						// Read the axis.
						ReadAlbatrosAxis(vcrEA, out errorString);
						break;
					}
					else if(ExistsAlbatrosVariable(vcrEA.VariableName, albatros) || 
							ExistsAlbatrosVector(vcrEA.VariableName, albatros) || 
							ExistsAlbatrosMatrix(vcrEA.VariableName, albatros))
					{
						// Read the data.
						ReadAlbatrosVariable(vcrEA, out errorString);
					}
					else if(!isocnc_server.VariableCommandRequestExecuted(vcrEA.Command, false, vcrEA.VariableName, "", -1))
					{
						isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4046));
					}
					break;
			}

			// Debug..
			isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4164) 
					+ vcrEA.Command.ToString() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3946) 
					+ vcrEA.VariableName + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(3994) 
					+ vcrEA.VariableValue_ForWrite.ToString());
		}

		private void RemoteObject_ProgramAction(object sender, ProgramActionEventArgs paEA)
		{
			if(_remClientObj != null)
			{
				switch(paEA.Action)
				{
					// Add program.
					case 1:
					{
						string fileName = Path.GetFileName(paEA.ProgramFilePath);
						// Generate the program file in the next free slot of the file list 
						// only if it is not the default program.
						if(paEA.ProgramFilePath.ToUpperInvariant() != 
							TpaIni.GetDirSystem().ToUpperInvariant() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4406))
						{
							string directoryPath = Path.GetDirectoryName(paEA.ProgramFilePath) + 
								PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4434);
							if(!Directory.Exists(directoryPath))
							{
								Directory.CreateDirectory(directoryPath);
							}
							string fileDestPath = directoryPath + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4446) + fileName;
							if(!File.Exists(fileDestPath))
							{
								File.Copy(paEA.ProgramFilePath, fileDestPath);
							}

							// Add a new program to the list.
							if(_remClientObj.AddProgramToList(fileDestPath))
							{
								// If machine is in end then update this program.
								if(_remClientObj.MachineOperativeStatus == (int)MachineOperatingState.End)
								{			
									// First find in the list the default program (ISO_NO name).
									string defProgramFilePath = _remClientObj.GetProgram(0);
									
									// If the default program was copied by a previus xREADY command.
									if((defProgramFilePath != fileDestPath) && (_remClientObj.GetProgramCount() == 2))
									{
										// Remove the default program as we have more than 1 program in 
										// the list.
										_remClientObj.RemoveProgramFromList(defProgramFilePath);
									}
									// Put into READY state. This will open the program and will set the 
									// gui properties.
									_remClientObj.SetCommand(9);
								}
							}
						}
						break;
					}
					// Insert program.
					case 2:
					{
						string fileName = Path.GetFileName(paEA.ProgramFilePath);
						// Generate the program file in the next free slot of the file list 
						// only if it is not the default program.
						if(paEA.ProgramFilePath.ToUpperInvariant() != 
							TpaIni.GetDirSystem().ToUpperInvariant() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4406))
						{
							string directoryPath = Path.GetDirectoryName(paEA.ProgramFilePath) + 
								PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4434);
							if(!Directory.Exists(directoryPath))
							{
								Directory.CreateDirectory(directoryPath);
							}
							string fileDestPath = directoryPath + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4446) + fileName;
							if(!File.Exists(fileDestPath))
							{
								File.Copy(paEA.ProgramFilePath, fileDestPath);
							}
							// Insert a program in the selected list position.
							if(_remClientObj.AddProgramToListAtIndex(fileDestPath, paEA.Index))
							{
								// If machine is in end then update this program.
								if(_remClientObj.MachineOperativeStatus == (int)MachineOperatingState.End)
								{			
									// Remove the program at the selected list position.
									_remClientObj.RemoveProgramFromListAtIndex(paEA.Index);

									// Put into READY state. This will open the program and will set the 
									// gui properties.
									_remClientObj.SetCommand(9);
								}
							}
						}
						break;
					}
					// Delete program.
					case 3:
					{
						string fileName = Path.GetFileName(paEA.ProgramFilePath);
						string directoryPath = Path.GetDirectoryName(paEA.ProgramFilePath) + 
							PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4434);
						if(!Directory.Exists(directoryPath))
						{
							Directory.CreateDirectory(directoryPath);
						}
						string fileDestPath = directoryPath + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4446) + fileName;

						// Delete the selected program of the list.
						_remClientObj.RemoveProgramFromList(paEA.ProgramFilePath);

						// Now delete file from folder.
						if (File.Exists(fileDestPath) && 
							(paEA.ProgramFilePath.ToUpperInvariant() != TpaIni.GetDirSystem().ToUpperInvariant() + 
							PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4406)))
						{
							File.Delete(fileDestPath);
						}
						break;
					}
					// Delete program at index.
					case 4:
					{
						string fileName = Path.GetFileName(paEA.ProgramFilePath);
						string directoryPath = Path.GetDirectoryName(paEA.ProgramFilePath) + 
							PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4434);
						if(!Directory.Exists(directoryPath))
						{
							Directory.CreateDirectory(directoryPath);
						}
						string fileDestPath = directoryPath + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4446) + fileName;

						// Delete the selected program of the list.
						_remClientObj.RemoveProgramFromListAtIndex(paEA.Index);

						// Now delete file from folder.
						if (File.Exists(fileDestPath) && 
							(paEA.ProgramFilePath.ToUpperInvariant() != TpaIni.GetDirSystem().ToUpperInvariant() + 
							PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4406)))
						{
							File.Delete(fileDestPath);
						}
						break;
					}

					// Delete all programs.
					case 5:
					{
						// We must list all programs into the ...\ISOCNC\... folder.
						string dirName = TpaIni.GetDirProduct() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4434);
						string[] Files;
						if(!Directory.Exists(dirName))
						{
							Directory.CreateDirectory(dirName);
						}

						// Create a list of files.
						Files=Directory.GetFiles(dirName);

						// Check if we have files.
						for (int i=0;i<Files.Length;i++)
						{
							// Delete all files into the folder.
							File.Delete(Files[i]);
						}

						// Now delete all entries of the program files array.
						_remClientObj.RemoveAllProgramsFromList();
						break;
					}
					default:
						break;
				}
			}
		}
		
		private void RemoteObject_ISOCNCVisible(object sender, ISOCNCVisibleEventArgs ivEA)
		{
			if(ivEA.Visible)
			{
				VisualizeISOCNC();
			}
			else
			{
				HideISOCNC();
			}
		}

		private void Remoting_ActivateCommand_Tick(object sender, EventArgs e)
		{
			///
			/// #IMPORTANTE# The state logic for the remotely coordinated activity is *all* here because it must 
			///                be executed in "this" thread ( this problem gets complicated due to the threading 
			///                "freedom" OLE seems to enjoy ).
			object handledArgument = rem_EventArgument;
			if(handledArgument is CommandRequestedEventArgs)
			{
				switch(((CommandRequestedEventArgs)handledArgument).Command)
				{
					// Complete.
					case 3:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4452));
						}
						isoFlux.ForceEnd_ServerMode();
						break;

					// None.
					case -1:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4502));
						}
						break;

					// End MDI.
					case 8:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4590));
						}
						isoFlux.ForceEndMDI_ServerMode();
						break;

					// Start MDI.
					case 6:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4648));
						}
						// Change tab to the remote MDI page.
						TabSelectionChanged(3);
						isoFlux.ForceStartMDI_ServerMode();
						break;

					// Stop MDI.
					case 7:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4710));
						}
						isoFlux.ForceStopMDI_ServerMode();
						break;

					// Force answer off.
					case 0:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4770));
						}
						break;

					// Esc.
					case 4:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4830));
						}
						isoFlux.ForceSetPoint_ServerMode();
						break;

					// Start.
					case 1:
					{
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4890));
						}
						// First change the tab to program mode.

						// Change tab to another.
						TabSelectionChanged(0);

						// Check the status of the machine.
						if((isoFlux.IsoProcessorOpState == ISOCNC.ISO.OperatingState.OPSTATE_MDIST) && 
							(isoFlux.VariablesAndFunctions.MachineStatusVariable.Value == 
							((int) ISOCNC.ISOFluxes.StatusVariable.MachineStates.END)))
						{
							// If it does not exist or it has no data then return.
							if(File.Exists(TpaIni.GetDirSystem() + PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4406)))
							{
								// Add the default program as first program of the list.
								isocnc_server.AddProgramToListAtIndex(TpaIni.GetDirSystem() + 
									PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4406), 0);

								// Open the ISO file.
								isoFileManager.ClearAndOpenISOFile(isocnc_server.GetProgram(0));

								if(debugRemotingCommand)
								{
									// Debug: Write remoting message.
									isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4944) + 
										isocnc_server.GetProgram(0));
								}
							}
							else
							{
								// Notify the client that the default program is missing.
								isocnc_server.ServerErrorNotification(MessagesResourceManager.GetMainMessageOf(MessagesCodes.defaultISOFileNotFound));
								break;
							}
						}

						// Activate ISOCNC Remote Mode for Start command.
						isoFlux.ForceStart_ServerMode();
						break;
					}

					// Ready.
					case 9:
					{
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4976));
						}
						if(isocnc_server.GetProgramCount() > 0)
						{
							// First change the tab to program mode.

							// Change tab to another.
							TabSelectionChanged(0);

							// Check the status of the machine.
							if(isoFlux.IsoProcessorOpState == ISOCNC.ISO.OperatingState.OPSTATE_REF)
							{
								// Open the ISO file.
								isoFileManager.ClearAndOpenISOFile(isocnc_server.GetProgram(0));

								if(debugRemotingCommand)
								{
									// Debug: Write remoting message.
									isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(4944) + 
										isocnc_server.GetProgram(0));
								}

								// Activate ISOCNC Remote Mode for Start command.
								isoFlux.ForceStart_ServerMode();
							}
						}
						break;
					}

					// ISO remote debug first.
					case 5:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5040));
						}
						isocnc_server.ResetCommand(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5134));
						break;

					// Hold.
					case 2:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5184));
						}
						isoFlux.ForceHold_ServerMode();
						break;
				}
				System.Threading.Interlocked.CompareExchange(ref rem_EventArgument, new object(), handledArgument);
			}
			else if(handledArgument is OnClientConnectDisconnectEventArgs)
			{
				// Debug: Write remoting message.
				isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5236));
				
				// Check message type.
				if(((OnClientConnectDisconnectEventArgs)handledArgument).IsConnect == true)
				{
					// Debug: Write remoting message.
					isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5274));
					// It is a Connect message.
					isocnc_server.SetClientConnectedDisconnectedStatus(true);

					// Sync view with machine state.
					switch(isoFlux.IsoProcessorOpState)
					{
						case ISOCNC.ISO.OperatingState.OPSTATE_RST:
							isocnc_server.UpdateMachineOperatingState(ISOCNC.Remoting.MachineOperatingState.Off);
							break;
						case ISOCNC.ISO.OperatingState.OPSTATE_REF:
							isocnc_server.UpdateMachineOperatingState(ISOCNC.Remoting.MachineOperatingState.End);
							break;
						case ISOCNC.ISO.OperatingState.OPSTATE_ST:
							isocnc_server.UpdateMachineOperatingState(ISOCNC.Remoting.MachineOperatingState.Off);
							break;
						case ISOCNC.ISO.OperatingState.OPSTATE_HLD:
							isocnc_server.UpdateMachineOperatingState(ISOCNC.Remoting.MachineOperatingState.Hold);
							break;
						case ISOCNC.ISO.OperatingState.OPSTATE_MDIST:
							isocnc_server.UpdateMachineOperatingState(ISOCNC.Remoting.MachineOperatingState.MDIStart);
							break;
						case ISOCNC.ISO.OperatingState.OPSTATE_SETP:
							isocnc_server.UpdateMachineOperatingState(ISOCNC.Remoting.MachineOperatingState.Ready);
							break;
					}
				}
				else
				{
					// Debug: Write remoting message.
					isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5296));
					// It is a disconnect message.
					isocnc_server.SetClientConnectedDisconnectedStatus(false);					
				}

				// Response sent, clear the "packet".
				System.Threading.Interlocked.CompareExchange(ref rem_EventArgument, new object(), handledArgument);

				// Debug: Write remoting message.
				isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5314));
			}
			else if(handledArgument is MDIManagementEventArgs)
			{
				// Change tab to the remote MDI page.
				TabSelectionChanged(3);

				// Check the type of event.
				MDIManagementEventArgs mmEA = ((MDIManagementEventArgs)handledArgument);
				switch(mmEA.MDI_Function)
				{
					case MDIManagementEventArgs.MDIFunction.Add:
						// Debug: Write remoting message.
						if(debugRemotingCommand)
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5370));	
						}
						if(!mdiControl.AddIsoLineAfterSelected(mmEA.MDILine))
						{
							isocnc_server.ServerErrorNotification(MessagesResourceManager.GetMessageOf(MessagesCodes.serverError_AddMDILine));
						}
						break;

					case MDIManagementEventArgs.MDIFunction.Remove:
						// Debug: Write remoting message.
						if(debugRemotingCommand)
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5436));
						}
						if(!mdiControl.RemoveAllIsoLines())
						{
							isocnc_server.ServerErrorNotification(MessagesResourceManager.GetMessageOf(MessagesCodes.serverError_RemoveMDILines));
						}
						break;

					case MDIManagementEventArgs.MDIFunction.RemoveAndAdd:
						// Debug: Write remoting message.
						if(debugRemotingCommand)
						{
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5522));	
						}
						if(!mdiControl.RemoveAllAndAddIsoLine(mmEA.MDILine))
						{
							isocnc_server.ServerErrorNotification(MessagesResourceManager.GetMessageOf(MessagesCodes.serverError_RemoveAndAddMDILines));
						}
						break;
				}

				// Response sent, clear the "packet".
				System.Threading.Interlocked.CompareExchange(ref rem_EventArgument, new object(), handledArgument);
			}

			if(update_ISOCNC_Icon_State != ISOCNCIconState.Neutral)
			{
				switch(update_ISOCNC_Icon_State)
				{
					case ISOCNCIconState.Visible:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5680));
						}
						ShowInTaskbar = true;			
						update_ISOCNC_Icon_State = ISOCNCIconState.Neutral;
						break;

					case ISOCNCIconState.Hidden:
						if(debugRemotingCommand)
						{
							// Debug: Write remoting message.
							isocnc_server.WriteRemotingDebugFile(PRyNfW6mjuaTGj2S0j.x2e4SAFyXo7xT4t2H1.x18ZyIKtY(5614));
						}
						WindowState = FormWindowState.Minimized;
						ShowInTaskbar = false;	
						update_ISOCNC_Icon_State = ISOCNCIconState.Neutral;
						break;
				}
			}
		}

		private void Remoting_RemotingLifetime_Tick(object sender, EventArgs e)
		{
			// Increment the server lifetime tick.
			isocnc_server.UpdateLifetimeTick(isocnc_server.Lifetime + (ulong)1);
		}
		#endregion

		private void alarmsHandlerBar_AHB_AlarmDeletionNotified(object sender, AlarmsHandlerBar.AHB_SingleAlarmDeletionEventArgs e)
		{
			if(e.DeletedAlarm is AlbyAlarm)
			{
				if(((AlbyAlarm)e.DeletedAlarm).ModuleNumber == _CncTPA_ModuleNumber)
				{
					isocnc_server.NotifyAlarmRemoval((int)alarmsHandlerBar.GetAlarmType(e.DeletedAlarm), 
						((AlbyAlarm)e.DeletedAlarm).Code, e.DeletedAlarm.Time.ToString());
				}
			}
			else if(((ISOErrorAlarm)e.DeletedAlarm).ModuleNumber == _CncTPA_ModuleNumber)
			{
				isocnc_server.NotifyAlarmRemoval((int)alarmsHandlerBar.GetAlarmType(e.DeletedAlarm), 
					((ISOErrorAlarm)e.DeletedAlarm).Code.ToString(), e.DeletedAlarm.Time.ToString());
			}
		}

		private void alarmsHandlerBar_AHB_AlarmAdditionNotified(object sender, AlarmsHandlerBar.AHB_SingleAlarmAdditionEventArgs e)
		{
			if(e.AddedAlarm is AlbyAlarm)
			{
				if(((AlbyAlarm)e.AddedAlarm).ModuleNumber == _CncTPA_ModuleNumber)
				{
					isocnc_server.NotifyAlarmAddition((int)alarmsHandlerBar.GetAlarmType(e.AddedAlarm), e.AddedAlarm.Text, 
						((AlbyAlarm)e.AddedAlarm).Code, e.AddedAlarm.Time.ToString());
				}
			}
			else if(((ISOErrorAlarm)e.AddedAlarm).ModuleNumber == _CncTPA_ModuleNumber)
			{
				isocnc_server.NotifyAlarmAddition((int)alarmsHandlerBar.GetAlarmType(e.AddedAlarm), e.AddedAlarm.Text, 
					((ISOErrorAlarm)e.AddedAlarm).Code.ToString(), e.AddedAlarm.Time.ToString());
			}
		}
	}
}
