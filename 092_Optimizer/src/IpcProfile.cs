/*
 * Listens on a named IPC channel for text commands from the GPL side and answers by sending a
 * binary spline profile file, block by block, over two other named channels. A WinForms timer
 * calls Check on the command channel every 10 ms. The OnIpc handler reads 128 shorts, decodes them
 * as a string and dispatches on the first ';'-separated field. A new-profile command reads the
 * file header, checks licences and resets the row counter. Frame commands then send the next block
 * from the shared position in _rowSend. Frames rely on _header, _spline and _splineFileName, which
 * only LoadProfile sets, so a new-profile command must come first.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.GplIpc.v2;

namespace Optimizer
{
    internal class IpcProfile
    {
        #region Constants

        /// <summary>
        /// Records per standard frame; the buffer holds 500 * 10 * 2 = 10000 shorts, which is the
        /// 20000 bytes of MAX_BYTE_MXPROFILE_FRAME.
        /// </summary>
        private const int MAXPROFILEROWS_FORFRAME = 500;
        /// <summary>
        /// Records per FW frame; the buffer holds 200 * 12 * 2 = 4800 shorts, which is the 9600
        /// bytes of MAX_BYTE_MXPROFILE_FW_FRAME.
        /// </summary>
        private const int MAXPROFILEROWS_FORFRAME_FW = 200;

        //Nomi delle variabili di scambio
        private const string IPC_GPL_TO_5AXIS = "GplTo5Axis";
        /// <summary>
        /// The constructor prefixes each channel name with the module number and ':', so module 1
        /// listens on "1:GplTo5Axis".
        /// </summary>
        private const string IPC_5AXIS_TO_GPL = "5AxisToGpl";
        private const string IPC_MXPROFILE = "MxProfileMat";
        private const string IPC_MXPROFILE_FW = "MxProfileFWMat";

        //Definizione dei comandi di scambio
        private const int CMD_5AXIS_NEWP = 1;
        /// <summary>
        /// These codes are matched against the integer in the first ';'-separated field of the
        /// incoming command string.
        /// </summary>
        private const int CMD_5AXIS_NEWF = 2;
        private const int CMD_5AXIS_CLOSEP = 3;
        private const int CMD_5AXIS_NEWF_FW = 4;

        //Definizione dei valori di ritorno dei comandi
        private const int CMD_PCTOGPL_OK = 0;
        /// <summary>
        /// The reply string starts with this code; an error reply adds ';' and the message text.
        /// </summary>
        private const int CMD_PCTOGPL_ERROR = -1;

        //Dimensioni buffer
        private const int MAX_BYTE_MXPROFILE_FRAME = 20000;
        private const int MAX_BYTE_MXPROFILE_FW_FRAME = 9600;
        /// <summary>
        /// 256 bytes of text match the 128 shorts of MAX_SHORT_STRING at IPC_SHORT_LENGTH bytes
        /// each.
        /// </summary>
        private const int IPC_STRING_LENGTH = 256;
        private const int MAX_SHORT_STRING = 128;
        private const int IPC_SHORT_LENGTH = 2;

        /// <summary>
        /// If the A or C axis range in the spline header is wider than this, the profile counts as
        /// five-axis.
        /// </summary>
        private const double TOLERANCE_5AXISTEST = 0.1;

        /// <summary>
        /// Once the debug log grows past this many bytes, the guarded log writes stop appending to
        /// it.
        /// </summary>
        public const int MAX_BYTE_REPORTFILE = 1000000;
        #endregion

        #region Class Data

        /// <summary>
        /// Receive buffer for commands; 54 is its counterpart for status replies, and both hold 128
        /// shorts.
        /// </summary>
        private short[] _commandData;
        private short[] _commandDataState;

        private string _command;
        private string _commandState;
        private int _module;
        private GplIpc _IPC_GplToPC_command;
        private GplIpc _IPC_PcToGpl_commandState;
        private GplIpc _IPC_PcToGpl_MxProfileFrame;
        private GplIpc _IPC_PcToGpl_MxProfileFWFrame;
        private System.Windows.Forms.Timer _timerIpc = new System.Windows.Forms.Timer();
        private bool _debug;
        private string _debugFile;
        private int _rowSend;
        private short[] _frame;
        private short[] _frameFw;
        private int _totalRecords;
        /// <summary>
        /// Holds the records of the frame being sent; ReadSplineFrame or ReadSplineFWFrame fills it
        /// on each frame command.
        /// </summary>
        private ArrayList _spline;
        private string _splineFileName = "";
        private bool _key5AxisTested;
        private bool _clipper;
        private Header5Axis _header;
        /// <summary>
        /// Slowest frame send in milliseconds; only frame sends raise it and LoadProfile does not
        /// reset it, so it covers every profile since construction.
        /// </summary>
        private double _maxFrameTime;
        private bool _unicodeConversion;

        #endregion

        public IpcProfile(int module)
        {

            // hack per evitare di aggiornare la dll RalneVo.ClassLibraries con rebuild lato affilatrici
            System.Reflection.MethodInfo methodinfo = typeof(RalneVo.ClassLibraries.TpaIni).GetMethod("IsAlbatrosVer3p2");
            if (methodinfo == null)
            {
                _unicodeConversion = false;
            }
            else
            {
                _unicodeConversion = (bool)methodinfo.Invoke(typeof(RalneVo.ClassLibraries.TpaIni), new object[] { });
            }



            _module = module;
            _clipper = TpaIni.IsClipperHW();

            // For module 2 this gives "<tmp dir>\<ProductName>_mod2_5Axis.log".
            _debugFile = TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module + "_5Axis.log";

            _commandData = new short[MAX_SHORT_STRING];
            _commandDataState = new short[MAX_SHORT_STRING];

            _frame = new short[MAXPROFILEROWS_FORFRAME * 10 * 2];
            _frameFw = new short[MAXPROFILEROWS_FORFRAME_FW * 12 * 2];

            _IPC_PcToGpl_MxProfileFrame = new GplIpc(_clipper);
            _IPC_PcToGpl_MxProfileFrame.SetName(_module + ":" + IPC_MXPROFILE);
            _IPC_PcToGpl_MxProfileFWFrame = new GplIpc(_clipper);
            _IPC_PcToGpl_MxProfileFWFrame.SetName(_module + ":" + IPC_MXPROFILE_FW);

            _IPC_PcToGpl_commandState = new GplIpc(_clipper);
            _IPC_PcToGpl_commandState.SetName(_module + ":" + IPC_5AXIS_TO_GPL);

            _IPC_GplToPC_command = new GplIpc(_clipper);
            _IPC_GplToPC_command.SetName(_module + ":" + IPC_GPL_TO_5AXIS);
            // The receive buffer is passed to the command channel before the OnIpc handler is
            // attached and polling starts.
            _IPC_GplToPC_command.TestData(ref _commandData[0], _commandData.Length);
            _IPC_GplToPC_command.OnIpc += IPC_GplToPC_command_OnIpc;

            // A WinForms timer raises Tick on the thread that runs the message loop, so polling
            // happens on that thread.
            _timerIpc.Interval = 10;
            _timerIpc.Tick += timerIpc_Tick;
            _timerIpc.Enabled = true;
        }

        public int Module
        {
            get { return _module; }
        }

        public bool DebugActive
        {
            get { return _debug; }
            set { _debug = value; }
        }

        void timerIpc_Tick(object sender, EventArgs e)
        {
            _IPC_GplToPC_command.Check();
        }

        void IPC_GplToPC_command_OnIpc()
        {
            // Fills all 128 shorts of _commandData with the incoming message.
            _IPC_GplToPC_command.WaitData(ref _commandData[0], _commandData.Length);
            if (_debug)
            {
                //File di debug 
                StreamWriter sw = new StreamWriter(_debugFile, true);
                sw.WriteLine("GplTo5Axisappena ricevuto");
                sw.Close();
            }

            // BinaryWriter writes each short in little-endian order, which turns the short buffer
            // back into the 256 bytes of text sent by the other side.
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            foreach (short sh in _commandData)
            {
                writer.Write(sh);
            }
            writer.Seek(0, SeekOrigin.Begin);

            using (BinaryReader bw = new BinaryReader(memoryStream))
            {
                int ansiCodePage = Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;

                byte[] bytes = bw.ReadBytes(IPC_STRING_LENGTH);
                // Uses the same choice of encoding as WriteStringToBinaryWriter, so commands and
                // replies are decoded in the same way.
                Encoding enc = _unicodeConversion ? Encoding.UTF8 : Encoding.GetEncoding(ansiCodePage);

                _command = enc.GetString(bytes);
                // Only the text before the first NUL, if any, is kept, because the buffer is
                // NUL-padded to 256 bytes.
                _command = _command.Split('\0')[0];
                _command = _command.Trim();

                string command = _command;
                // The first field must be an integer or Int32.Parse throws; for example, "2" or
                // "2;..." gives command 2.
                int numberOfCommand = Int32.Parse(command.Split(';')[0]);

                if (_debug && !ReportFileToMaxDimension())
                {
                    StreamWriter sw = new StreamWriter(_debugFile, true);
                    sw.WriteLine("GplTo5Axis Command:" + infoCommand(numberOfCommand) + " Message:[" + _command + "]");
                    sw.Close();
                }

                string errorDescription = "";

                // NEWP always replies with OK or an error. NEWF and NEWF_FW reply only when they
                // fail. CLOSEP and unknown codes send no reply.
                switch (numberOfCommand)
                {
                    case CMD_5AXIS_NEWP:
                        if (LoadProfile(ref errorDescription)) //nuovo profilo
                        {
                            SendToGplCommandExecuteOK();
                            return;
                        }
                        else
                        {
                            SendToGplCommandExecuteError(errorDescription);
                            return;
                        }
                    case CMD_5AXIS_NEWF: //nuovo frame
                        if (!SendProfileFrame(ref errorDescription))
                        {
                            SendToGplCommandExecuteError(errorDescription);
                            return;
                        }
                        break;
                    case CMD_5AXIS_NEWF_FW: //nuovo frame
                        if (!SendProfileFWFrame(ref errorDescription))
                        {
                            SendToGplCommandExecuteError(errorDescription);
                            return;
                        }
                        break;
                    case CMD_5AXIS_CLOSEP: //fine
                        if (_debug && !ReportFileToMaxDimension())
                        {
                            //File di debug 
                            StreamWriter sw1 = new StreamWriter(_debugFile, true);
                            sw1.WriteLine("MaxProfileFrame Time : " + _maxFrameTime + " ms");
                            sw1.Close();
                        }
                        break;
                }


            }
        }

        /// <summary>
        /// Expects a command of the form "code;path;splineNumber;areaFlag;totalRecords". For
        /// example, "1;D:\spl;3;0;1200" loads spline 3 in Finish mode with 1200 records. The
        /// licence check runs until it first passes; after that _key5AxisTested skips it for later
        /// profiles.
        /// </summary>
        private bool LoadProfile(ref string errorDescription)
        {
            DateTime start = DateTime.Now;

            if (!_key5AxisTested && !HwKey.CheckAdditionalLicenses(Program.module, ref errorDescription))
            {
                return false;
            }

            _key5AxisTested = true;

            bool need5Axis = false;

            string command = _command;
            string[] cmdSplit = command.Split(';');
            int splineNumber = Int32.Parse(cmdSplit[2]);
            //Finish(1) o formatura(-1)
            AreaMode areaMode = Int32.Parse(cmdSplit[3]) == 0 ? AreaMode.Finish : AreaMode.Rough;
            var percorsoSpline = cmdSplit[1];
            _totalRecords = Int32.Parse(cmdSplit[4]);

            // Header5Axis builds the binary file name from the path, area mode and spline number.
            _splineFileName = Header5Axis.GetBinarySplineFileName(percorsoSpline, areaMode, splineNumber);

            if (!File.Exists(_splineFileName))
            {
                errorDescription = "Spline file " + _splineFileName + " not found";
                return false;
            }


            // A new list is created for each profile, with room for one standard frame of records.
            _spline = new ArrayList(MAXPROFILEROWS_FORFRAME);

            _header = new Header5Axis();
            if (!_header.ReadHeader(_splineFileName))
            {
                errorDescription = "Invalid Spline file Header :" + _splineFileName;
                return false;
            }

            // Example: with MinC 10 and MaxC 10.05, deltaC is 0.05, which is within tolerance.
            // With MaxC 10.2, deltaC is 0.2, so the profile needs HwKey.Enabled5Axis.
            double deltaC = Math.Abs(_header.MinC - _header.MaxC);
            double deltaA = Math.Abs(_header.MinA - _header.MaxA);

            if (deltaC > TOLERANCE_5AXISTEST || deltaA > TOLERANCE_5AXISTEST)
            {
                need5Axis = true;
            }

            if (need5Axis && !HwKey.Enabled5Axis)
            {
                errorDescription = "5 Axes ERROR : Hardware Key Code invalid, please contact your supplier";
                return false;
            }

            // The row position is reset only after every check has passed, so a failed load leaves
            // the old position unchanged.
            _rowSend = 0;

            Trace.WriteLine("LoadProfile Time : " + (DateTime.Now - start).TotalMilliseconds + " ms");

            return true;
        }

        /// <summary>
        /// Reads up to 500 records from _rowSend and sends them as one frame. With 1200 records,
        /// calls start at rows 0, 500 and 1000. A fourth call finds no rows left and returns false.
        /// </summary>
        private bool SendProfileFrame(ref string errorDescription)
        {
            DateTime start = DateTime.Now;

            // When no rows are left, this returns false without setting errorDescription, so the
            // caller sends "-1;" followed by an empty message.
            if (_totalRecords - _rowSend <= 0)
            {
                return false;
            }

            if (!_header.ReadSplineFrame(_splineFileName, _rowSend, MAXPROFILEROWS_FORFRAME, _spline))
            {
                errorDescription = "Invalid Spline file " + _splineFileName;
                return false;
            }

            RalneVo.Elaborator.v2.Header5Axis.CopyRecordsFrameToShortArray(_spline, _frame);

            // The full 10000-short buffer is always sent, even when the last frame holds fewer
            // records.
            _IPC_PcToGpl_MxProfileFrame.SendData(0, ref _frame[0], _frame.Length);

            // Moves ahead by a full frame even when the last frame is partial. That is why the
            // check above uses <= 0.
            _rowSend += MAXPROFILEROWS_FORFRAME;

            double deltaTime = (DateTime.Now - start).TotalMilliseconds;

            if (deltaTime > _maxFrameTime)
            {
                _maxFrameTime = deltaTime;
            }

            Trace.WriteLine("SendProfileFrame Time : " + deltaTime + " ms, max time [" + _maxFrameTime + "]");

            return _totalRecords - _rowSend > 0 || true;
        }

        /// <summary>
        /// Same steps as SendProfileFrame, but with blocks of 200 records in the 12-field FW
        /// layout. With 450 records, calls start at rows 0, 200 and 400.
        /// </summary>
        private bool SendProfileFWFrame(ref string errorDescription)
        {
            DateTime start = DateTime.Now;

            if (_totalRecords - _rowSend <= 0)
            {
                return false;
            }

            if (!_header.ReadSplineFWFrame(_splineFileName, _rowSend, MAXPROFILEROWS_FORFRAME_FW, _spline))
            {
                errorDescription = "Invalid Spline file " + _splineFileName;
                return false;
            }

            Header5Axis.CopyRecordsFWFrameToShortArray(_spline, _frameFw);

            _IPC_PcToGpl_MxProfileFWFrame.SendData(0, ref _frameFw[0], _frameFw.Length);

            // Shares _rowSend with standard frames, so mixing both frame types carries on from one
            // common row position.
            _rowSend += MAXPROFILEROWS_FORFRAME_FW;

            double deltaTime = (DateTime.Now - start).TotalMilliseconds;

            if (deltaTime > _maxFrameTime)
            {
                _maxFrameTime = deltaTime;
            }

            Trace.WriteLine("SendProfileFrame Time : " + deltaTime + " ms, max time [" + _maxFrameTime + "]");

            return _totalRecords - _rowSend > 0 || true;
        }

        /// <summary>
        /// Sends "0" padded with NUL characters to 256 characters on the status channel, repacked
        /// as 128 little-endian shorts.
        /// </summary>
        private void SendToGplCommandExecuteOK()
        {

            _commandState = CMD_PCTOGPL_OK.ToString();

            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            _commandState = _commandState.PadRight(IPC_STRING_LENGTH, '\0');

            WriteStringToBinaryWriter(_commandState, writer);

            writer.Seek(0, SeekOrigin.Begin);

            BinaryReader reader = new BinaryReader(memoryStream);

            // 256 / 2 gives 128 reads, which fills the whole status buffer.
            for (int i = 0; i < _commandState.Length / IPC_SHORT_LENGTH; i++)
            {
                _commandDataState[i] = reader.ReadInt16();
            }

            _IPC_PcToGpl_commandState.SendData(0, ref _commandDataState[0], _commandDataState.Length);

            if (_debug && !ReportFileToMaxDimension())
            {
                //debug
                StreamWriter sw = new StreamWriter(_debugFile, true);
                sw.WriteLine("5AxisToGpl Command:CMD_PCTOGPL_OK Message:[" + CMD_PCTOGPL_OK + "]");
                sw.Close();
            }
        }
        

        /// <summary>
        /// Builds "-1;" plus the message and sends it in the same 128-short format as the OK reply.
        /// </summary>
        private void SendToGplCommandExecuteError(string errorMessage)
        {
            _commandState = CMD_PCTOGPL_ERROR + ";" + errorMessage;

            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(memoryStream);

            // PadRight never shortens a string, so a message longer than 253 characters leaves the
            // string over 256 characters.
            _commandState = _commandState.PadRight(IPC_STRING_LENGTH, '\0');

            WriteStringToBinaryWriter(_commandState, writer);

            writer.Seek(0, SeekOrigin.Begin);

            BinaryReader reader = new BinaryReader(memoryStream);

            // Capping at 128 shorts means only the first 256 encoded bytes go into the reply,
            // however long the message is.
            int shortCount = Math.Min(_commandState.Length / IPC_SHORT_LENGTH, _commandDataState.Length);
            for (int i = 0; i < shortCount; i++)
            {
                _commandDataState[i] = reader.ReadInt16();
            }

            _IPC_PcToGpl_commandState.SendData(0, ref _commandDataState[0], _commandDataState.Length);

            if (_debug && !ReportFileToMaxDimension())
            {
                //debug
                StreamWriter sw = new StreamWriter(_debugFile, true);
                sw.WriteLine("5AxisToGpl Command:CMD_PCTOGPL_ERROR Message:[" + CMD_PCTOGPL_ERROR + ";" + errorMessage + "]");
                sw.Close();
            }
        }

        /// <summary>
        /// Used only to label commands in the debug log.
        /// </summary>
        private string infoCommand(int cmd)
        {
            switch (cmd)
            {
                case 0:
                    return "CMD_NULL==>";
                case CMD_5AXIS_NEWP:
                    return "CMD_5AXIS_NEWP==>";
                case CMD_5AXIS_NEWF:
                    return "CMD_5AXIS_NEWF==>";
                case CMD_5AXIS_CLOSEP:
                    return "CMD_5AXIS_CLOSEP==>";
                default:
                    return "UNKNOW==>";
            }
        }

        /// <summary>
        /// In UTF-8 mode exactly the first 256 encoded bytes are written. In ANSI mode every
        /// encoded byte is written, and with a double-byte code page that can be more than 256
        /// bytes. In both cases the callers read back only the first 128 shorts.
        /// </summary>
        private void WriteStringToBinaryWriter(string chars, BinaryWriter bw)
        {
            if (_unicodeConversion)
            {
                byte[] bytes = Encoding.UTF8.GetBytes(chars);
                bw.Write(bytes, 0, IPC_STRING_LENGTH);
            }
            else
            {
                //Per scrivere una stringa tradotta caratteri per caratteri. Serve per il cinese per passare a GPL sono 1 byte per ogni carattere della stringa
                var ansiCodePage = Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
                byte[] messageAnsi = Encoding.GetEncoding(ansiCodePage).GetBytes(chars);
                bw.Write(messageAnsi);
            }
        }

        /// <summary>
        /// Returns true only when the log file exists and is larger than MAX_BYTE_REPORTFILE. The
        /// guarded callers then skip their write, which caps growth near 1,000,000 bytes.
        /// </summary>
        private bool ReportFileToMaxDimension()
        {
            if(File.Exists(_debugFile))
            {
                int fileSize = (int)new FileInfo(_debugFile).Length;
                if(fileSize > MAX_BYTE_REPORTFILE)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
