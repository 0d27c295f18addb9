// Stand-in for the GPL side of the machine controller (Albatros / Clipper board), which is not
// here. It opens GplIpc channels as the controller does, sends the requests it is told to (texts in
// 256-byte fields, or one integer), keeps what the suite's programs send on the channels it
// listens to, prints it, and answers a channel's messages with the fields it was given for it.
// Commands come one a line on standard input:
//   listen <channel>                          keep and print what arrives on <channel>
//   send <channel> <text>[|<text>...]         send the texts, each in a 256-byte field
//   sendint <channel> <value>                 send one integer
//   sendints <channel> <value> [<value> ...]  send the integers in one message, each two shorts, low first
//   answer <channel> <reply channel> <text>[|<text>...]   answer each message on <channel>
//   get <channel>                             print the last message kept for <channel>
//   wait <milliseconds>                       let messages come in for that long
//   quit
// Start: mono GplController.exe [clipper]   (clipper: the channels of the Clipper board flag)
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using RalneVo.GplIpc.v2;

namespace GplController
{
	internal static class Program
	{
		/// <summary>Shorts read from a message: the largest frame the programs send fits.</summary>
		private const int BufferLength = 16384;
		private const int FieldBytes = 256;

		private static readonly object sync = new object();
		private static readonly Dictionary<string, GplIpc> listened = new Dictionary<string, GplIpc>();
		private static readonly Dictionary<string, GplIpc> senders = new Dictionary<string, GplIpc>();
		private static readonly Dictionary<string, string> kept = new Dictionary<string, string>();
		private static readonly Dictionary<string, KeyValuePair<string, string>> answers = new Dictionary<string, KeyValuePair<string, string>>();
		private static bool clipper;

		private static int Main(string[] args)
		{
			clipper = args.Length > 0 && args[0].Equals("clipper", StringComparison.OrdinalIgnoreCase);
			Thread poll = new Thread(Poll);
			poll.IsBackground = true;
			poll.Start();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0)
					continue;
				try
				{
					if (!Run(words))
						break;
				}
				catch (Exception ex)
				{
					Console.WriteLine("error " + ex.Message);
				}
			}
			return 0;
		}

		private static bool Run(string[] words)
		{
			switch (words[0].ToLowerInvariant())
			{
				case "listen":
					lock (sync)
					{
						if (!listened.ContainsKey(words[1]))
						{
							GplIpc channel = new GplIpc(clipper);
							channel.SetName(words[1]);
							string name = words[1];
							channel.OnIpc += () => Receive(name, channel);
							listened[name] = channel;
						}
					}
					Console.WriteLine("listening " + words[1]);
					break;
				case "send":
					{
						short[] data = Fields(words.Length > 2 ? words[2] + (words.Length > 3 ? " " + words[3] : "") : "");
						Sender(words[1]).SendData(0, ref data[0], data.Length);
						Console.WriteLine("sent " + words[1]);
					}
					break;
				case "sendint":
					Sender(words[1]).Send(0, int.Parse(words[2]));
					Console.WriteLine("sent " + words[1]);
					break;
				case "sendints":
					{
						string[] values = (words[2] + (words.Length > 3 ? " " + words[3] : "")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
						short[] data = new short[values.Length * 2];
						for (int i = 0; i < values.Length; i++)
						{
							int value = int.Parse(values[i]);
							data[2 * i] = (short)(value & 0xFFFF);
							data[2 * i + 1] = (short)(value >> 16);
						}
						Sender(words[1]).SendData(0, ref data[0], data.Length);
						Console.WriteLine("sent " + words[1]);
					}
					break;
				case "answer":
					lock (sync)
						answers[words[1]] = new KeyValuePair<string, string>(words[2], words.Length > 3 ? words[3] : "");
					Run(new[] { "listen", words[1] });
					break;
				case "get":
					{
						string message;
						lock (sync)
							kept.TryGetValue(words[1], out message);
						Console.WriteLine("kept " + words[1] + " " + (message ?? "(nothing)"));
					}
					break;
				case "wait":
					Thread.Sleep(int.Parse(words[1]));
					break;
				case "quit":
					return false;
				default:
					Console.WriteLine("error unknown command " + words[0]);
					break;
			}
			return true;
		}

		private static void Poll()
		{
			while (true)
			{
				List<GplIpc> channels;
				lock (sync)
					channels = new List<GplIpc>(listened.Values);
				foreach (GplIpc channel in channels)
					channel.Check();
				Thread.Sleep(10);
			}
		}

		private static void Receive(string name, GplIpc channel)
		{
			short[] data = new short[BufferLength];
			if (!channel.WaitData(ref data[0], data.Length))
				return;
			string message = "cmd=" + channel.LastCommand + " " + Describe(data);
			KeyValuePair<string, string> answer;
			bool answered;
			lock (sync)
			{
				kept[name] = message;
				answered = answers.TryGetValue(name, out answer);
			}
			Console.WriteLine("recv " + name + " " + message);
			if (answered)
			{
				short[] reply = Fields(answer.Value);
				Sender(answer.Key).SendData(0, ref reply[0], reply.Length);
				Console.WriteLine("sent " + answer.Key);
			}
		}

		private static GplIpc Sender(string name)
		{
			lock (sync)
			{
				GplIpc channel;
				if (!senders.TryGetValue(name, out channel))
				{
					channel = new GplIpc(clipper);
					channel.SetName(name);
					senders[name] = channel;
				}
				return channel;
			}
		}

		/// <summary>Texts split at '|', each NUL-padded to 256 bytes, as the programs read them.</summary>
		private static short[] Fields(string texts)
		{
			string[] fields = texts.Split('|');
			byte[] bytes = new byte[fields.Length * FieldBytes];
			for (int i = 0; i < fields.Length; i++)
			{
				byte[] field = Encoding.UTF8.GetBytes(fields[i]);
				Array.Copy(field, 0, bytes, i * FieldBytes, Math.Min(field.Length, FieldBytes - 1));
			}
			short[] data = new short[bytes.Length / 2];
			Buffer.BlockCopy(bytes, 0, data, 0, bytes.Length);
			return data;
		}

		/// <summary>The first shorts of a message and the texts of its 256-byte fields.</summary>
		private static string Describe(short[] data)
		{
			int used = data.Length;
			while (used > 0 && data[used - 1] == 0)
				used--;
			StringBuilder text = new StringBuilder("shorts=[");
			for (int i = 0; i < Math.Min(used, 8); i++)
				text.Append(i > 0 ? " " : "").Append(data[i]);
			text.Append(used > 8 ? " ...]" : "]").Append(" texts=[");
			byte[] bytes = new byte[used * 2];
			Buffer.BlockCopy(data, 0, bytes, 0, bytes.Length);
			for (int start = 0; start < bytes.Length; start += FieldBytes)
			{
				int end = start;
				while (end < bytes.Length && end < start + FieldBytes && bytes[end] != 0)
					end++;
				string field = Encoding.UTF8.GetString(bytes, start, end - start);
				foreach (char c in field)
					text.Append(char.IsControl(c) ? '.' : c);
				if (end < bytes.Length && start + FieldBytes < bytes.Length)
					text.Append('|');
			}
			return text.Append("]").ToString();
		}
	}
}
