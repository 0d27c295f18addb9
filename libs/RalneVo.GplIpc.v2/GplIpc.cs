// The suite's message link (RalneVo.GplIpc.v2) between its programs and the machine controller's
// GPL side. A GplIpc is one end of a named channel; every end that sets the same name (and the same
// hardware flag) shares the channel. Here a channel is a folder under the temp folder and each
// message a file in it, so the programs of the suite on this machine reach each other; messages
// are read oldest first, each by one reader.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace RalneVo.GplIpc.v2
{
	/// <summary>Raised by Check when a message waits on the channel.</summary>
	public delegate void OnIpcEventHandler();

	public class GplIpc
	{
		/// <summary>How long Wait and WaitData wait for a message, in milliseconds.</summary>
		private const int WaitTimeout = 5000;

		private static int sequence;

		private static readonly int processId = Process.GetCurrentProcess().Id;

		private readonly string root;
		private string name;
		private string folder;

		public event OnIpcEventHandler OnIpc;

		/// <summary>
		/// clipperHw: the controller hardware kind (true: Clipper board, false: emulation); the two
		/// ends of a channel must give the same value.
		/// </summary>
		public GplIpc(bool clipperHw)
		{
			this.root = Path.Combine(Path.GetTempPath(), clipperHw ? "GplIpc.Clipper" : "GplIpc");
		}

		public string Name { get { return this.name; } }

		/// <summary>The command word that came with the last message read.</summary>
		public int LastCommand { get; private set; }

		/// <summary>Names the channel this end sends on and receives from.</summary>
		public void SetName(string name)
		{
			char[] invalid = Path.GetInvalidFileNameChars();
			char[] folderName = name.ToCharArray();
			for (int i = 0; i < folderName.Length; i++)
			{
				if (Array.IndexOf(invalid, folderName[i]) >= 0 || "\\/:*?\"<>|".IndexOf(folderName[i]) >= 0)
					folderName[i] = '_';
			}
			this.name = name;
			this.folder = Path.Combine(this.root, new string(folderName));
			Directory.CreateDirectory(this.folder);
		}

		/// <summary>Sends length shorts from data on, with a command word, to the channel.</summary>
		public unsafe bool SendData(int command, ref short data, int length)
		{
			short[] values = new short[Math.Max(0, length)];
			fixed (short* p = &data)
			{
				for (int i = 0; i < values.Length; i++)
					values[i] = p[i];
			}
			this.Post(command, values);
			return true;
		}

		/// <summary>Sends one integer, with a command word, to the channel.</summary>
		public bool Send(int command, int value)
		{
			this.Post(command, new short[] { (short)(value & 0xFFFF), (short)(value >> 16) });
			return true;
		}

		/// <summary>Reads the oldest message into data (length shorts) if one waits; does not wait.</summary>
		public bool TestData(ref short data, int length)
		{
			short[] values = this.Take();
			if (values == null)
				return false;
			Copy(values, ref data, length);
			return true;
		}

		/// <summary>Reads the oldest integer message if one waits; does not wait.</summary>
		public bool Test(out int value)
		{
			short[] values = this.Take();
			value = values == null ? 0 : ToInt(values);
			return values != null;
		}

		/// <summary>Reads the oldest message into data (length shorts), waiting for one to come.</summary>
		public bool WaitData(ref short data, int length)
		{
			short[] values = this.TakeWaiting();
			if (values == null)
				return false;
			Copy(values, ref data, length);
			return true;
		}

		/// <summary>Reads the oldest integer message, waiting for one to come.</summary>
		public bool Wait(out int value)
		{
			short[] values = this.TakeWaiting();
			value = values == null ? 0 : ToInt(values);
			return values != null;
		}

		/// <summary>Raises OnIpc, on the calling thread, when a message waits on the channel.</summary>
		public bool Check()
		{
			// Only whether a message waits: no listing in order.
			if (!Directory.EnumerateFiles(this.Folder(), "*.msg").Any())
				return false;
			OnIpcEventHandler handler = this.OnIpc;
			if (handler != null)
				handler();
			return true;
		}

		private void Post(int command, short[] values)
		{
			string folder = this.Folder();
			string file = Path.Combine(folder, DateTime.UtcNow.Ticks.ToString("D19") + "_"
				+ Interlocked.Increment(ref sequence).ToString("D10") + "_" + processId);
			using (BinaryWriter writer = new BinaryWriter(File.Create(file + ".tmp")))
			{
				writer.Write(command);
				writer.Write(values.Length);
				foreach (short value in values)
					writer.Write(value);
			}
			// The message shows up whole: readers only look at .msg files.
			File.Move(file + ".tmp", file + ".msg");
		}

		private string[] Messages()
		{
			string[] files = Directory.GetFiles(this.Folder(), "*.msg");
			Array.Sort(files, StringComparer.Ordinal);
			return files;
		}

		/// <summary>Removes the oldest message from the channel and gives its values, or null.</summary>
		private short[] Take()
		{
			foreach (string file in this.Messages())
			{
				string claimed = file + "." + processId + "." + Guid.NewGuid().ToString("N");
				try
				{
					// Only one reader can move the file away, so each message is read once.
					File.Move(file, claimed);
				}
				catch (IOException)
				{
					continue;
				}
				try
				{
					using (BinaryReader reader = new BinaryReader(File.OpenRead(claimed)))
					{
						this.LastCommand = reader.ReadInt32();
						short[] values = new short[reader.ReadInt32()];
						for (int i = 0; i < values.Length; i++)
							values[i] = reader.ReadInt16();
						return values;
					}
				}
				finally
				{
					File.Delete(claimed);
				}
			}
			return null;
		}

		private short[] TakeWaiting()
		{
			Stopwatch watch = Stopwatch.StartNew();
			while (true)
			{
				short[] values = this.Take();
				if (values != null || watch.ElapsedMilliseconds >= WaitTimeout)
					return values;
				Thread.Sleep(5);
			}
		}

		private string Folder()
		{
			if (this.folder == null)
				throw new InvalidOperationException("GplIpc: SetName must name the channel first.");
			return this.folder;
		}

		/// <summary>Fills length shorts from data on; a shorter message leaves zeros after it.</summary>
		private static unsafe void Copy(short[] values, ref short data, int length)
		{
			fixed (short* p = &data)
			{
				for (int i = 0; i < length; i++)
					p[i] = i < values.Length ? values[i] : (short)0;
			}
		}

		private static int ToInt(short[] values)
		{
			int low = values.Length > 0 ? (ushort)values[0] : 0;
			int high = values.Length > 1 ? values[1] : 0;
			return (high << 16) | low;
		}
	}
}
