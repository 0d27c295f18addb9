/*
 * Serves two named inter-process request channels for one module, each paired with a response
 * channel. The first is a keep-alive request whose message is echoed back. The second carries a
 * page name as 128 shorts; it is decoded to text and handed to every OpenSynPage subscriber. A
 * Windows Forms timer calls Check on the two request channels every 200 ms, and their OnIpc
 * handlers read the payload with Wait or WaitData. The caller acknowledges an opened page
 * separately through Send_ACK_SynPageOpen, and Dispose stops polling before it drops the channels.
 */
using System;
using System.Text;
using RalneVo.ClassLibraries;
using RalneVo.GplIpc.v2;

namespace ISOCNC
{
	internal class IPC
	{
		public delegate void OpenSynPageEventHandler(string synPage);

		public sealed class OpenSynPageEventArgs : EventArgs
		{
			private string albySynPage;

			public string SynPage
			{
				get
				{
					return albySynPage;
				}
			}

			public OpenSynPageEventArgs(string synPage)
			{
				albySynPage = synPage;
			}
		}

		private GplIpc mIPCAlive;

		private GplIpc mIPCAliveResponse;

		private GplIpc mIPCOpenSyn;

		private GplIpc mIPCOpenSynResponse;

		private System.Windows.Forms.Timer timerIPC;

		private OpenSynPageEventHandler openSynPage;

		public event OpenSynPageEventHandler OpenSynPage
		{
			add
			{
				openSynPage = (OpenSynPageEventHandler)System.Delegate.Combine(openSynPage, value);
			}
			remove
			{
				openSynPage = (OpenSynPageEventHandler)System.Delegate.Remove(openSynPage, value);
			}
		}

		/// <summary>
		/// Channel names take the module number as prefix so each module has its own set; for
		/// example, module 3 listens on "3ipc_Alive".
		/// </summary>
		internal IPC(ushort moduleNumber)
		{
			bool isClipperHW = TpaIni.IsClipperHW();
			mIPCAlive = new GplIpc(isClipperHW);
			mIPCAliveResponse = new GplIpc(isClipperHW);
			mIPCOpenSyn = new GplIpc(isClipperHW);
			mIPCOpenSynResponse = new GplIpc(isClipperHW);
			mIPCAlive.SetName(moduleNumber.ToString() + "ipc_Alive");
			mIPCAliveResponse.SetName(moduleNumber.ToString() + "ipc_Alive_response");
			mIPCOpenSyn.SetName(moduleNumber.ToString() + "ipp_OpenSynThread");
			mIPCOpenSynResponse.SetName(moduleNumber.ToString() + "ipp_OpenSynThreadResponse");
			int msg;
			mIPCAlive.Test(out msg);
			mIPCAlive.OnIpc += mIPCAlive_OnIpc;
			short[] pBuf = new short[128];
			mIPCOpenSyn.TestData(ref pBuf[0], 128);
			mIPCOpenSyn.OnIpc += mIPCOpenSyn_OnIpc;
			// A Windows Forms timer ticks through the message loop of the thread that created it,
			// so polling only happens while that loop runs.
			timerIPC = new System.Windows.Forms.Timer();
			checked
			{
				timerIPC.Interval = 200;
				timerIPC.Tick += timerIPC_Tick;
				timerIPC.Enabled = true;
			}
		}

		internal void Dispose()
		{
			// The timer is stopped first so that no later tick calls Check on a channel that is
			// set to null below.
			timerIPC.Stop();
			timerIPC.Enabled = false;
			timerIPC.Tick -= timerIPC_Tick;
			timerIPC = null;
			mIPCAlive.OnIpc -= mIPCAlive_OnIpc;
			mIPCAlive = null;
			mIPCAliveResponse = null;
			mIPCOpenSyn.OnIpc -= mIPCOpenSyn_OnIpc;
			mIPCOpenSyn = null;
			mIPCOpenSynResponse = null;
		}

		private void mIPCAlive_OnIpc()
		{
			int msg;
			// The received message value goes back unchanged on the response channel, with 0 as
			// the first argument.
			mIPCAlive.Wait(out msg);
			mIPCAliveResponse.Send(0, msg);
		}

		private void mIPCOpenSyn_OnIpc()
		{
			short[] pBuf = new short[128];
			checked
			{
				mIPCOpenSyn.WaitData(ref pBuf[0], 128);
				using (System.IO.MemoryStream output = new System.IO.MemoryStream())
				{
					// BinaryWriter writes the 128 shorts little-endian into 256 bytes, which are
					// then read back as ASCII; for example, the shorts 0x4241 and 0 give "AB".
					System.IO.BinaryWriter binaryWriter = new System.IO.BinaryWriter(output);
					short[] array = pBuf;
					foreach (short value in array)
					{
						binaryWriter.Write(value);
					}
					// Seeking the writer moves the shared stream back to its start, so the reader
					// gets the bytes just written.
					binaryWriter.Seek(0, System.IO.SeekOrigin.Begin);
					string text = "";
					byte[] bytes = new System.IO.BinaryReader(output).ReadBytes(256);
					text = new ASCIIEncoding().GetString(bytes);
					int num = text.IndexOf('\0');
					// The text is cut at the first NUL so that only the name before the padding is
					// passed on.
					text = text.Remove(num);
					System.Collections.IEnumerator enumerator = default(System.Collections.IEnumerator);
					try
					{
						enumerator = openSynPage.GetInvocationList().GetEnumerator();
						while (enumerator.MoveNext())
						{
							OpenSynPageEventHandler openSynPageEventHandler = (OpenSynPageEventHandler)enumerator.Current;
							// BeginInvoke runs each subscriber asynchronously, so this handler
							// returns without waiting for any of them.
							openSynPageEventHandler.BeginInvoke(text, null, null);
						}
					}
					finally
					{
						IDisposable disposable = enumerator as IDisposable;
						if (disposable != null)
						{
							disposable.Dispose();
						}
					}
				}
			}
		}

		private void timerIPC_Tick(object sender, EventArgs e)
		{
			mIPCAlive.Check();
			mIPCOpenSyn.Check();
		}

		/// <summary>
		/// Sends message 0 on the open-page response channel; any exception is caught and reported
		/// as false, with its message in error.
		/// </summary>
		internal bool Send_ACK_SynPageOpen(out string error)
		{
			error = "";
			try
			{
				checked
				{
					int msg = 0;
					mIPCOpenSynResponse.Send(0, msg);
					return true;
				}
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return false;
			}
		}
	}
}
