using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using RalneVo.ClassLibraries;

namespace RalneVo.Serial.v2
{
	/// <summary>
	/// One serial port: its settings, kept per key in prinefen.ini (section [key]: Port,
	/// BaudRate, Parity, StopBit, DataBit, PollingTime, ResponseTime, PauseTime, RetryCount), and
	/// raw bytes in and out. Port n is COMn on Windows. Elsewhere it is the device that entry COMn
	/// of section [Serial] names, by default /dev/ttyS(n-1); stty sets it raw with the chosen
	/// speed and framing and it is read and written as a file.
	/// </summary>
	public class Rs232
	{
		/// <summary>Values as System.IO.Ports.Parity.</summary>
		public enum DataParity
		{
			Parity_None = 0,
			Parity_Odd = 1,
			Parity_Even = 2
		}

		/// <summary>Values as System.IO.Ports.StopBits.</summary>
		public enum DataStopBit
		{
			StopBit_1 = 1,
			StopBit_2 = 2
		}

		private const string SECTION_PORTS = "Serial";
		private const string UNIX_DEVICE = "/dev/ttyS";
		// Longest wait of one Read for its bytes; the callers' own loops wait for whole answers.
		private const int READ_WAIT_MS = 10;

		private SerialPort _port;
		private FileStream _device;
		private string _inputStreamString = "";

		public Rs232()
		{
			Port = 1;
			BaudRate = 9600;
			Parity = DataParity.Parity_None;
			StopBit = DataStopBit.StopBit_1;
			DataBit = 8;
			PollingTime = 0;
			ResponseTime = 0;
			PauseTime = 0;
			RetryCount = 5;
		}

		#region Settings
		public int Port { get; set; }
		public int BaudRate { get; set; }
		public DataParity Parity { get; set; }
		public DataStopBit StopBit { get; set; }
		public int DataBit { get; set; }
		/// <summary>Times in milliseconds.</summary>
		public int PollingTime { get; set; }
		public int ResponseTime { get; set; }
		public int PauseTime { get; set; }
		public int RetryCount { get; set; }

		/// <summary>
		/// Reads the settings kept under the key; an entry that is missing keeps the value held.
		/// </summary>
		public void ReadComSettings(string key)
		{
			Port = ReadSetting(key, "Port", Port);
			BaudRate = ReadSetting(key, "BaudRate", BaudRate);
			Parity = (DataParity)ReadSetting(key, "Parity", (int)Parity);
			StopBit = (DataStopBit)ReadSetting(key, "StopBit", (int)StopBit);
			DataBit = ReadSetting(key, "DataBit", DataBit);
			PollingTime = ReadSetting(key, "PollingTime", PollingTime);
			ResponseTime = ReadSetting(key, "ResponseTime", ResponseTime);
			PauseTime = ReadSetting(key, "PauseTime", PauseTime);
			RetryCount = ReadSetting(key, "RetryCount", RetryCount);
		}

		public void WriteComSettings(string key)
		{
			RalbeNia.PutIniLongInSection(key, "Port", Port);
			RalbeNia.PutIniLongInSection(key, "BaudRate", BaudRate);
			RalbeNia.PutIniLongInSection(key, "Parity", (int)Parity);
			RalbeNia.PutIniLongInSection(key, "StopBit", (int)StopBit);
			RalbeNia.PutIniLongInSection(key, "DataBit", DataBit);
			RalbeNia.PutIniLongInSection(key, "PollingTime", PollingTime);
			RalbeNia.PutIniLongInSection(key, "ResponseTime", ResponseTime);
			RalbeNia.PutIniLongInSection(key, "PauseTime", PauseTime);
			RalbeNia.PutIniLongInSection(key, "RetryCount", RetryCount);
		}

		private static int ReadSetting(string key, string entry, int def)
		{
			return (int)RalbeNia.GetIniLongInSection(key, entry, def);
		}
		#endregion

		#region Port
		private static bool IsWindows
		{
			get { return Path.DirectorySeparatorChar == '\\'; }
		}

		private static string DeviceName(int port)
		{
			if (IsWindows)
				return "COM" + port.ToString();
			return RalbeNia.GetIniStringInSection(SECTION_PORTS, "COM" + port.ToString(), UNIX_DEVICE + (port - 1).ToString());
		}

		/// <summary>
		/// True when the port exists and can be opened now.
		/// </summary>
		public bool IsPortAvailable(int port)
		{
			if (IsWindows)
				return Array.IndexOf(SerialPort.GetPortNames(), DeviceName(port)) >= 0;
			try
			{
				new FileStream(DeviceName(port), FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1).Close();
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		public bool IsOpen
		{
			get { return _port != null || _device != null; }
		}

		public void Open()
		{
			string device = DeviceName(Port);
			if (IsWindows)
			{
				_port = new SerialPort(device, BaudRate, (System.IO.Ports.Parity)Parity, DataBit, (StopBits)StopBit);
				_port.Open();
				return;
			}

			string settings = BaudRate.ToString() + " cs" + DataBit.ToString()
				+ (Parity == DataParity.Parity_None ? " -parenb" : Parity == DataParity.Parity_Odd ? " parenb parodd" : " parenb -parodd")
				+ (StopBit == DataStopBit.StopBit_2 ? " cstopb" : " -cstopb")
				+ " raw -echo clocal -crtscts -ixon -ixoff min 0 time 0";
			ProcessStartInfo stty = new ProcessStartInfo("stty", "-F \"" + device + "\" " + settings);
			stty.UseShellExecute = false;
			stty.RedirectStandardError = true;
			using (Process process = Process.Start(stty))
			{
				string error = process.StandardError.ReadToEnd();
				process.WaitForExit();
				if (process.ExitCode != 0)
					throw new IOException("Serial port " + device + ": " + error.Trim());
			}
			_device = new FileStream(device, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
		}

		public void Close()
		{
			if (_port != null)
				_port.Close();
			if (_device != null)
				_device.Close();
			_port = null;
			_device = null;
		}
		#endregion

		#region Data
		public void Write(byte[] data)
		{
			if (_port != null)
			{
				_port.Write(data, 0, data.Length);
				return;
			}
			_device.Write(data, 0, data.Length);
			_device.Flush();
		}

		/// <summary>
		/// Reads up to count bytes, waiting a little for them; InputStreamString then holds what
		/// came (empty when nothing did). Returns the number of bytes read.
		/// </summary>
		public int Read(int count)
		{
			byte[] buffer = new byte[count];
			int received = 0;
			int start = Environment.TickCount;
			while (received < count)
			{
				int n = ReadAvailable(buffer, received, count - received);
				received += n;
				if (n == 0)
				{
					if (Environment.TickCount - start >= READ_WAIT_MS)
						break;
					Thread.Sleep(1);
				}
			}
			_inputStreamString = Encoding.ASCII.GetString(buffer, 0, received);
			return received;
		}

		public string InputStreamString
		{
			get { return _inputStreamString; }
		}

		/// <summary>
		/// Drops the bytes received and not read yet.
		/// </summary>
		public void ClearInputBuffer()
		{
			if (_port != null)
			{
				_port.DiscardInBuffer();
				return;
			}
			byte[] buffer = new byte[256];
			while (_device.Read(buffer, 0, buffer.Length) > 0)
			{
			}
		}

		/// <summary>
		/// The bytes waiting, without waiting; 0 when there are none.
		/// </summary>
		private int ReadAvailable(byte[] buffer, int offset, int count)
		{
			if (_port != null)
			{
				int waiting = Math.Min(count, _port.BytesToRead);
				return waiting > 0 ? _port.Read(buffer, offset, waiting) : 0;
			}
			return _device.Read(buffer, offset, count);
		}
		#endregion
	}
}
