using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Suite.Tests.Serial
{
    /// <summary>
    /// Test double of Modbus-ASCII slave devices (the rail display is one) at the far end of a
    /// socat pseudo-terminal pair; the program opens Port. It keeps the holding registers of
    /// every address written, answers function 16 with the echo of the request's header and
    /// function 3 with the registers asked for, and leaves a frame whose LRC is wrong unanswered.
    /// Answer may change what goes back: (frame number from 1, good answer) -> answer, null for none.
    /// </summary>
    internal sealed class ModbusSlave : IDisposable
    {
        public readonly string Port;
        public readonly List<byte[]> Frames = new List<byte[]>();
        public Func<int, string, string> Answer = (n, good) => good;

        private readonly Dictionary<int, ushort[]> registers = new Dictionary<int, ushort[]>();
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ModbusSlave" + Guid.NewGuid().ToString("N"));
        private readonly Process socat;
        private readonly FileStream line;
        private readonly Thread thread;

        public ModbusSlave()
        {
            Directory.CreateDirectory(dir);
            Port = Path.Combine(dir, "program");
            string device = Path.Combine(dir, "device");
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + device) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(device)); i++)
                Thread.Sleep(50);
            line = new FileStream(device, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            thread = new Thread(Serve) { IsBackground = true };
            thread.Start();
        }

        public ushort[] Registers(int address)
        {
            lock (registers)
            {
                ushort[] r;
                if (!registers.TryGetValue(address, out r))
                    registers[address] = r = new ushort[256];
                return r;
            }
        }

        public int FrameCount
        {
            get { lock (Frames) return Frames.Count; }
        }

        private void Serve()
        {
            StringBuilder text = new StringBuilder();
            try
            {
                int b;
                while ((b = line.ReadByte()) >= 0)
                {
                    text.Append((char)b);
                    if (text.Length < 2 || text[text.Length - 2] != '\r' || text[text.Length - 1] != '\n')
                        continue;
                    string frame = text.ToString();
                    text.Length = 0;
                    string answer = Reply(frame);
                    if (answer != null)
                    {
                        byte[] bytes = Encoding.ASCII.GetBytes(answer);
                        line.Write(bytes, 0, bytes.Length);
                        line.Flush();
                    }
                }
            }
            catch (IOException)
            {
                // socat ended: the pair is gone.
            }
        }

        private string Reply(string frame)
        {
            int start = frame.IndexOf(':');
            if (start < 0)
                return null;
            string hex = frame.Substring(start + 1, frame.Length - start - 3);
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = byte.Parse(hex.Substring(2 * i, 2), NumberStyles.HexNumber);
            int sum = 0;
            foreach (byte b in bytes)
                sum += b;
            if ((sum & 0xFF) != 0)
                return null;
            int number;
            lock (Frames)
            {
                Frames.Add(bytes);
                number = Frames.Count;
            }

            int address = bytes[0], function = bytes[1];
            int first = bytes[2] << 8 | bytes[3], count = bytes[4] << 8 | bytes[5];
            ushort[] r = Registers(address);
            List<byte> good = new List<byte>();
            if (function == 16)
            {
                for (int k = 0; k < count; k++)
                    r[first + k] = (ushort)(bytes[7 + 2 * k] << 8 | bytes[8 + 2 * k]);
                for (int i = 0; i < 6; i++)
                    good.Add(bytes[i]);
            }
            else if (function == 3)
            {
                good.Add((byte)address);
                good.Add(3);
                good.Add((byte)(2 * count));
                for (int k = 0; k < count; k++)
                {
                    good.Add((byte)(r[first + k] >> 8));
                    good.Add((byte)r[first + k]);
                }
            }
            return Answer(number, Frame(good));
        }

        /// <summary>":" + hex of the bytes and of their LRC + CR LF.</summary>
        public static string Frame(IList<byte> bytes)
        {
            StringBuilder text = new StringBuilder(":");
            int sum = 0;
            foreach (byte b in bytes)
            {
                text.Append(b.ToString("X2"));
                sum += b;
            }
            text.Append(((byte)(-sum)).ToString("X2"));
            return text.Append("\r\n").ToString();
        }

        public void Dispose()
        {
            if (!socat.HasExited)
                socat.Kill();
            socat.WaitForExit();
            thread.Join(2000);
            line.Dispose();
            Directory.Delete(dir, true);
        }
    }
}
