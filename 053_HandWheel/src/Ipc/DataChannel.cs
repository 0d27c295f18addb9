/*
 * Wraps four GplIpc channels: kIn1 and kIn2 send integer data, and kOut1 and kOut2 are checked
 * every 200 ms by a WinForms timer. Their OnIpc handlers read the buffers and raise Int32Ready or
 * StringReady. Integers travel as pairs of 16-bit words in BinaryWriter's little-endian order, and
 * strings as 256-byte blocks. Those blocks are decoded as UTF-8 or with the current culture's ANSI
 * code page, depending on a static flag.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.GplIpc.v2;

namespace Ipc
{
    class DataChannel
    {
        GplIpc kIn1;
        GplIpc kIn2;
        GplIpc kOut1;
        GplIpc kOut2;
        short[] m_fromController;
        short[] m_toController;
        short[] m_float;
        int[] m_int;
        short[] m_string;
        string[] m_stringArray;
        Timer m_timer;
        /// <summary>
        /// Static, so it is shared by all instances and set by the latest constructor.
        /// </summary>
        static bool _isUtf8;

        public delegate void Int32ReadyHandler(int[] val);
        public delegate void StringReadyHandler(string[] val);

        public event Int32ReadyHandler Int32Ready;
        public event StringReadyHandler StringReady;

        public static bool GetUseUtf8()
        {
            return _isUtf8;
        }

        public static void SetUseUtf8(bool value)
        {
            _isUtf8 = value;
        }
        internal DataChannel(bool isClipperHW)
        {
            kIn1 = new GplIpc(TpaIni.IsClipperHW());
            kIn2 = new GplIpc(TpaIni.IsClipperHW());
            kOut1 = new GplIpc(TpaIni.IsClipperHW());
            kOut2 = new GplIpc(TpaIni.IsClipperHW());
            m_fromController = new short[2];
            m_toController = new short[10];
            m_float = new short[4];
            m_int = new int[1];
            // 512 words are 1024 bytes, which shortToString splits into four 256-byte strings.
            m_string = new short[512];
            m_stringArray = new string[4];
            m_timer = new Timer();

            SetUseUtf8(isClipperHW);

            kIn1.SetName("JHWController");
            kIn2.SetName("JHWSystemInfo");
            kOut1.SetName("JHWLogic");
            kOut2.SetName("JHWDisplay");
            // test data
            kOut1.TestData(ref m_fromController[0], m_fromController.Length);
            kOut2.TestData(ref m_string[0], m_string.Length);

            kOut1.OnIpc += new OnIpcEventHandler(OnInt32Received);      // lokale ereigneshandler zuweisen
            kOut2.OnIpc += new OnIpcEventHandler(OnStringReceived);      // lokale ereigneshandler zuweisen

                     m_timer.Interval = 200;
            m_timer.Tick += new EventHandler(m_timer_Tick);
            m_timer.Start();
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            kOut1.Check();
            kOut2.Check();
        }

        public void OnInt32Received()
        {
            // Two words are read and combined into one int, so handlers receive a one-element
            // array.
            kOut1.WaitData(ref m_fromController[0], m_fromController.Length);
            m_int = shortToInt32(m_fromController);

            if (Int32Ready != null)
            {
                Int32Ready.Invoke(m_int);
            }
            return;
        }

        private void OnStringReceived()
        {
            kOut2.WaitData(ref m_string[0], m_string.Length);
            m_stringArray = shortToString(m_string);

            if (StringReady != null)
            {
                StringReady.Invoke(m_stringArray);
            }
            return;
        }

        public void SendInt32(int[] v)
        {
            // int version
            m_toController = int32ToShort(v);
            kIn1.SendData(1, ref m_toController[0], m_toController.Length);
            return;
        }

        /// <summary>
        /// Passes 1 as the first SendData argument when isUpdate is true and 0 otherwise; SendInt32
        /// always passes 1.
        /// </summary>
        public  void SendInt32Flagged(int[] v, bool isUpdate)
        {
            // int version
            m_toController = int32ToShort(v);
            if (isUpdate)
            {
                kIn1.SendData(1, ref m_toController[0], m_toController.Length);
            }
            else
            {
                kIn1.SendData(0, ref m_toController[0], m_toController.Length);
            }
            return;
        }

        /// <summary>
        /// Two ints become four words sent on kIn2.
        /// </summary>
        public void SendDisplayValues(int mvBt1, int mvBt2)
        {
            int[] arr = { mvBt1, mvBt2 };
            m_float = int32ToShort(arr);
            kIn2.SendData(0, ref m_float[0], m_float.Length);
            return;
        }

        /// <summary>
        /// Each int is split into low word then high word: 100 gives words 100 and 0, and
        /// 0x00020001 gives 1 and 2.
        /// </summary>
        private static short[] int32ToShort(int[] value)
        {
            short[] result = new short[value.Length * 2];

            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            foreach (int val in value)
            {
                bw.Write(val);
            }

            bw.Seek(0, SeekOrigin.Begin);

            BinaryReader br = new BinaryReader(ms);
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = br.ReadInt16();
            }

            return result;
        }

        /// <summary>
        /// Two words make one int, low word first; an odd trailing word is dropped.
        /// </summary>
        private static int[] shortToInt32(short[] value)
        {
            int[] result = new int[value.Length / 2];
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            foreach (short val in value)
            {
                bw.Write(val);
            }

            bw.Seek(0, SeekOrigin.Begin);

            BinaryReader br = new BinaryReader(ms);
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = br.ReadInt32();
            }

            return result;
        }

        private static string[] shortToString(short[] value)
        {
            // Each string uses 128 words (256 bytes), so 512 words yield four strings.
            string[] result = new string[value.Length / 128];
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);

            foreach (short val in value)
            {
                bw.Write(val);
            }

            bw.Seek(0, SeekOrigin.Begin);

            BinaryReader br = new BinaryReader(ms);
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = StreamToStr(br);
            }

            return result;
        }

        private static string StreamToStr(BinaryReader br)
        {
            // Zero bytes are decoded as NUL characters and stay in the string, making each result
            // as long as its decoded 256 bytes.
            int codePage = System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
            Encoding encoding = Encoding.GetEncoding(codePage);

            if (GetUseUtf8())
                encoding = Encoding.UTF8;

            byte[] bytes = br.ReadBytes(256);
            return encoding.GetString(bytes);
        }

    }
}
