/*
 * Serves one module's side of a command and reply exchange with a GPL process over named GplIpc
 * channels, streaming 5-axis spline profile data in fixed-size frames. IpcProfile opens four
 * channels named "<module>:<name>" and starts a 10 ms Windows Forms timer that polls the command
 * channel. Each received command is decoded from a 256-byte text buffer into a numeric code plus
 * semicolon-separated fields. A load command opens and checks the spline file and resets the row
 * cursor; each later frame command sends the next block of rows until the record count is reached.
 * SettingsRow separately unpacks six rows of face and working order from a ProgramInfo.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections;
using System.Reflection;
using System.Threading;
using System.Diagnostics;


using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.GplIpc.v2;

namespace Optimizer
{
	#region SETTINGS ROW

	/// <summary>
	/// One row of face and working order settings; the fields default to zero, and the change-tool
	/// flag defaults to false.
	/// </summary>
	class SettingsRow
	{
		private short idx;
		private short face1 = 0;
		private short face2 = 0;
		private short face3 = 0;
		private short face4 = 0;
		private short face5 = 0;
		private short face6 = 0;
		private short workings1;
		private short workings2;
		private short workings3;
		private short workings4;
		private short workings5;
		private bool utc = false;
		private short sorting = 0;

		public SettingsRow()
		{
		}

		public short Idx
		{
			get{return idx;}
			set{idx = value;}
		}

		public short Face1
		{
			get{return face1;}
			set{face1 = value;}
		}
		public short Face2
		{
			get{return face2;}
			set{face2 = value;}
		}
		public short Face3
		{
			get{return face3;}
			set{face3 = value;}
		}
		public short Face4
		{
			get{return face4;}
			set{face4 = value;}
		}
		public short Face5
		{
			get{return face5;}
			set{face5 = value;}
		}
		public short Face6
		{
			get{return face6;}
			set{face6 = value;}
		}
		public short Workings1
		{
			get{return workings1;}
			set{workings1 = value;}
		}
		public short Workings2
		{
			get{return workings2;}
			set{workings2 = value;}
		}
		public short Workings3
		{
			get{return workings3;}
			set{workings3 = value;}
		}
		public short Workings4
		{
			get{return workings4;}
			set{workings4 = value;}
		}
		public short Workings5
		{
			get{return workings5;}
			set{workings5 = value;}
		}
		public bool UnifyChangeTool
		{
			get{return utc;}
			set{utc = value;}
		}
		public short Sorting
		{
			get{return sorting;}
			set{sorting = value;}
		}

		/// <summary>
		/// Builds exactly six rows, and row i reads row i of both matrices. Faces come from columns
		/// 0 to 5 of mxSideOrder and workings from columns 0 to 4 of mxCodeOrder. Column 7 gives
		/// the flag, where any non-zero value means true, and column 8 gives the sorting value;
		/// columns 5 and 6 of mxCodeOrder are not read. Matrices with fewer than 6 rows, or fewer
		/// columns than these indexes need, make the indexing throw.
		/// </summary>
		public static SettingsRow[] FromProgramInfo(ProgramInfo pgmInfo)
		{
			SettingsRow[] settings = new SettingsRow[6];
			for(short idx=0; idx<6; idx++)
			{
				settings[idx] = new SettingsRow();
				// Array slot 0 gets Idx 1 and slot 5 gets Idx 6.
				settings[idx].Idx = (short)(idx+1);// start from 1
				// Faces
				settings[idx].Face1 = pgmInfo.mxSideOrder[idx,0];
				settings[idx].Face2 = pgmInfo.mxSideOrder[idx,1];
				settings[idx].Face3 = pgmInfo.mxSideOrder[idx,2];
				settings[idx].Face4 = pgmInfo.mxSideOrder[idx,3];
				settings[idx].Face5 = pgmInfo.mxSideOrder[idx,4];
				settings[idx].Face6 = pgmInfo.mxSideOrder[idx,5];
				// Workings
				settings[idx].Workings1 = pgmInfo.mxCodeOrder[idx,0];
				settings[idx].Workings2 = pgmInfo.mxCodeOrder[idx,1];
				settings[idx].Workings3 = pgmInfo.mxCodeOrder[idx,2];
				settings[idx].Workings4 = pgmInfo.mxCodeOrder[idx,3];
				settings[idx].Workings5 = pgmInfo.mxCodeOrder[idx,4];
				settings[idx].UnifyChangeTool = (pgmInfo.mxCodeOrder[idx,7] == 0 ? false : true);
				settings[idx].Sorting = pgmInfo.mxCodeOrder[idx,8];
			}
			return settings;
		}
	}
	#endregion

	/// <summary>
	/// Holds the channels, buffers and row cursor for one module. LoadProfile must run before any
	/// frame command, because frames read the header, file name and record count that it sets.
	/// </summary>
	class IpcProfile
	{
		#region SPECIFIC DECLARATIONS
		private System.Windows.Forms.Timer _timerIpc = new System.Windows.Forms.Timer();
		/// <summary>
		/// Rows read per frame by the two frame commands; _rowSend advances by these amounts.
		/// </summary>
		const int MAXPROFILEROWS_FORFRAME = 500;
		const int MAXPROFILEROWS_FORFRAME_FW = 200;
		bool _key5AxisTested = false;
		#endregion

		#region IPC DECLARATIONS
		const string IPC_GPL_TO_5AXIS = "GplTo5Axis";
		const string IPC_5AXIS_TO_GPL = "5AxisToGpl";
		const string IPC_MXPROFILE = "MxProfileMat";
		const string IPC_MXPROFILE_FW = "MxProfileFWMat";
		const int CMD_5AXIS_NEWP = 1;
		const int CMD_5AXIS_NEWF = 2;
		const int CMD_5AXIS_CLOSEP = 3;
		const int CMD_5AXIS_NEWF_FW = 4;
		const int CMD_PCTOGPL_OK = 0;
		const int CMD_PCTOGPL_ERROR = -1;

		/// <summary>
		/// Byte sizes matching the buffers made in the constructor: 10000 shorts are 20000 bytes,
		/// and 4800 shorts are 9600 bytes.
		/// </summary>
		const int MAX_BYTE_MXPROFILE_FRAME = 20000;
		const int MAX_BYTE_MXPROFILE_FW_FRAME = 9600;

		/// <summary>
		/// Commands and replies are 256 bytes of text, carried as 128 two-byte shorts.
		/// </summary>
		const int IPC_STRING_LENGTH = 256;
		const int MAX_SHORT_STRING = 128;
		const int IPC_SHORT_LENGTH = 2;

        private short[] _commandData;
		private short[] _commandDataState;
		private string _command;
		private string _commandState;

		private int _module;

		private GplIpc _IPC_GplToPC_command;
		private GplIpc _IPC_PcToGpl_commandState;
		private GplIpc _IPC_PcToGpl_MxProfileFrame;
		private GplIpc _IPC_PcToGpl_MxProfileFWFrame;
		private bool _debug;
		private bool _clipper=false;
		private string _debugFile;
		#endregion
		private bool _unicodeConversion=false;

		/// <summary>
		/// Chooses the text encoding by reflection. When TpaIni has a public method named
		/// IsAlbatrosVer3p2, its bool result selects UTF-8; otherwise the culture's ANSI code page
		/// is used. The target passed to Invoke plays no part for a static method.
		/// </summary>
		public IpcProfile(int module)
		{
			Type tpaini=typeof(RalneVo.ClassLibraries.TpaIni);
			MethodInfo getMethod=tpaini.GetMethod("IsAlbatrosVer3p2");
			if (getMethod == null)
			{
				_unicodeConversion=false;
			}
			else
			{
				_unicodeConversion = (bool)getMethod.Invoke(typeof(RalneVo.ClassLibraries.TpaIni), new object[]{});
			}
			_module = module;
			_clipper=TpaIni.IsClipperHW();
			// Per-module log file in the temp directory, written only while DebugActive is set.
			_debugFile = TpaIni.GetDirTmp() + @"\" + Application.ProductName + @"_mod" + module.ToString() + @"_5Axis.log";

			_commandData = new short[MAX_SHORT_STRING];
			_commandDataState = new short[MAX_SHORT_STRING];

			_frame = new short[10000];
			_frameFw = new short[4800];

			#region IPC INIT

			// Each channel name starts with the module number, so module 2 uses "2:GplTo5Axis" and
			// modules keep separate channels.
			_IPC_PcToGpl_MxProfileFrame = new GplIpc(_clipper);
			_IPC_PcToGpl_MxProfileFrame.SetName(_module.ToString() + ":" + IPC_MXPROFILE);
			_IPC_PcToGpl_MxProfileFWFrame = new GplIpc(_clipper);
			_IPC_PcToGpl_MxProfileFWFrame.SetName(_module.ToString() + ":" + IPC_MXPROFILE_FW);

			_IPC_PcToGpl_commandState = new GplIpc(_clipper);
			_IPC_PcToGpl_commandState.SetName(_module.ToString() + ":" + IPC_5AXIS_TO_GPL);

			_IPC_GplToPC_command = new GplIpc(_clipper);
			_IPC_GplToPC_command.SetName(_module.ToString() + ":" + IPC_GPL_TO_5AXIS);
			_IPC_GplToPC_command.TestData(ref _commandData[0], _commandData.Length);
            // The handler is attached before the timer is enabled.
            _IPC_GplToPC_command.OnIpc += new OnIpcEventHandler(IPC_GplToPC_command_OnIpc);
            // TIMER PER CHIAMATA Check DI GplIpc 
			_timerIpc.Interval = 10;           
            _timerIpc.Tick += new EventHandler(timerIpc_Tick);
            _timerIpc.Enabled = true; 
			#endregion
		}

		public int Module
		{
			get{return _module;}
		}

		public bool DebugActive
		{
			get{return _debug;}
			set{_debug=value;}
		}


		#region ADM
		private void timerIpc_Tick(object sender, EventArgs e)
		{
			_IPC_GplToPC_command.Check();
		}
		#endregion

		#region IPC BEHAVIOUR
		/// <summary>
		/// Reads the 128-short command buffer and turns it back into 256 bytes in little-endian
		/// order through a MemoryStream. It decodes those bytes with the encoding chosen in the
		/// constructor and takes the first ';' field as the command code. For example, "2" gives
		/// code 2 and "1;...;...;0;1200" gives code 1. A non-numeric first field makes int.Parse
		/// throw.
		/// </summary>
		private void IPC_GplToPC_command_OnIpc()
		{
			_IPC_GplToPC_command.WaitData(ref _commandData[0], _commandData.Length);
			if (_debug)
			{
				// This log line is written without the size check used by the later log writes.
				StreamWriter sw = new StreamWriter(_debugFile, true);
				sw.WriteLine("GplTo5Axisappena ricevuto");
				sw.Close();
			}

			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);

			foreach (short code in _commandData)
			{
				binaryWriter.Write(code);
			}

			// Rewinding the shared stream lets the reader start at the first written byte.
			binaryWriter.Seek(0, SeekOrigin.Begin);
			BinaryReader binaryReader = new BinaryReader(memoryStream);

			byte[] aByteCode = binaryReader.ReadBytes(IPC_STRING_LENGTH);

			// Unicode and Ansi conversion (last version of Albatros)
			int intCodePage=Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
			Encoding ascii = _unicodeConversion?Encoding.UTF8:Encoding.GetEncoding(intCodePage);
			_command = ascii.GetString(aByteCode);
			// Everything from the first NUL on, if any, is padding.
			_command = _command.Split('\0')[0];
			_command = _command.Trim();
			// The full text stays in _command, because LoadProfile splits it again for its fields.
			int commandCode  = int.Parse(_command.Split(';')[0]);
			if (_debug && !ReportFileToMaxDimension() )
			{
				StreamWriter sw = new StreamWriter(_debugFile, true);
				sw.WriteLine("GplTo5Axis Command:" + infoCommand(commandCode) + " Message:[" + _command + "]");
				sw.Close();
			}

			string errorDescription = "";

			// Codes other than 1, 2, 3 and 4 do nothing and send no reply.
			switch (commandCode)
			{
				// Only this command answers "0" on success; frame commands answer with the frame
				// data itself and send a text reply only on failure.
				case CMD_5AXIS_NEWP: //OK
					if (LoadProfile(ref errorDescription))
						SendToGplCommandExecuteOK();
					else
						SendToGplCommandExecuteError(errorDescription);
					break;
				case CMD_5AXIS_NEWF: //OK
					//Invio dei blocchi di profilo (500 righe/frame)
					if (!SendProfileFrame(ref errorDescription))
					{
						SendToGplCommandExecuteError(errorDescription);
					}
					break;
				case CMD_5AXIS_NEWF_FW: //OK
					//Invio dei blocchi di profilo (200 righe/frame)
					if (!SendProfileFWFrame(ref errorDescription))
					{
						SendToGplCommandExecuteError(errorDescription);
					}
					break;
				// Closing sends no reply; it only logs the longest frame time seen across both
				// frame kinds.
				case CMD_5AXIS_CLOSEP:
					if (_debug && !ReportFileToMaxDimension() )
					{
					StreamWriter sw = new StreamWriter(_debugFile, true);
					sw.WriteLine("MaxProfileFrame Time : " + _maxFrameTime.ToString() + " ms");
					sw.Close();
					}
					break;
			}
		}
		#endregion
		#region PROTOCOL
		#region LOAD-PROTOCOL
		private string _splineFileName="";
		/// <summary>
		/// Uses fields 1 to 4 of the command. Field 1, the numeric field 2 and the area together
		/// select the spline file. Field 3 is 0 for AREA_VENTOSA and any other number for
		/// AREA_CLAMPS, and field 4 is the total row count. Fewer than five fields make the
		/// indexing throw.
		/// </summary>
		private bool LoadProfile(ref string errorDescription)
		{
            System.DateTime manDiagStart1 = DateTime.Now;
			//Inizializzazione
			                     
			if (!_key5AxisTested)
            {
            	if (!HwKey.CheckAdditionalLicenses(Program.module, ref errorDescription))
            		return false;
            }
			     
			_key5AxisTested = true;

			bool check5AxisLicense = false;

			string[] code=_command.Split(';');

			int UnvCode=int.Parse(code[2]);
			AreaMode area=int.Parse(code[3])==0?AreaMode.AREA_VENTOSA:AreaMode.AREA_CLAMPS;
			_totalRecords = int.Parse(code[4]);
			_splineFileName=Header5Axis.GetBinarySplineFileName(code[1],area,UnvCode);
			
			if (!File.Exists(_splineFileName))
			{
				errorDescription = "Spline file " + _splineFileName + " not found";
				return false;
			}
                    
			// The list is reused by every frame read and starts with room for 500 rows.
			_spline = new ArrayList(MAXPROFILEROWS_FORFRAME);
			_header=new Header5Axis();
			if (!_header.ReadHeader(_splineFileName))
			{
				errorDescription = "Invalid Spline file Header :" + _splineFileName; 
				return false;
			}
			
			// A spread above 0.1 in either the C range or the A range of the header requires the
			// 5-axis key; for example, MinC 0 and MaxC 90 give 90. A profile with both spreads
			// within 0.1 loads without the key.
			double Ad=Math.Abs(_header.MinC-_header.MaxC);
			double Bd=Math.Abs(_header.MinA-_header.MaxA);
			if (Ad>0.1 || Bd>0.1)
				check5AxisLicense=true;

			if (check5AxisLicense)
			{
				if (!HwKey.Enabled5Axis)
				{
					errorDescription = "5 Axes ERROR : Hardware Key Code invalid, please contact your supplier";					
					return false;
				}	            
			}
			// Resets the cursor so that frames for the new file start at row 0.
			_rowSend=0;

			Trace.WriteLine("LoadProfile Time : " + ((TimeSpan)(DateTime.Now-manDiagStart1)).TotalMilliseconds.ToString() + " ms");

			return true;
		}

		#endregion
        #region SEND-FRAME 5 Axis
        #region SPECIFIC DECLARATIONS
        ArrayList _spline;
        short[] _frame;
        short[] _frameFw;
        int _totalRecords;
        int _rowSend;
        Header5Axis _header;
        double _maxFrameTime = 0.0;
        #endregion
        /// <summary>
        /// Sends rows 500 at a time, starting at _rowSend. With 1200 records, frames start at rows
        /// 0, 500 and 1000. After the third frame _rowSend is 1500, and 1200 - 1500 is not
        /// positive, so a fourth request returns false. The whole buffer is sent every time.
        /// </summary>
        private bool SendProfileFrame(ref string errorDescription)
		{
				DateTime manDiagStart1 = DateTime.Now;

				if (_totalRecords-_rowSend<=0)
					return false;

				if (!_header.ReadSplineFrame(_splineFileName, _rowSend, MAXPROFILEROWS_FORFRAME, _spline))
				{
					errorDescription = "Invalid Spline file " + _splineFileName;
					return false;
				}
				Header5Axis.CopyRecordsFrameToShortArray(_spline, _frame);
				_IPC_PcToGpl_MxProfileFrame.SendData((short)0, ref _frame[0], _frame.Length);

				// The cursor advances by the full frame size even when fewer rows remained.
				_rowSend+=MAXPROFILEROWS_FORFRAME;

				double frameTime = ((TimeSpan)(DateTime.Now-manDiagStart1)).TotalMilliseconds;
				if (frameTime > _maxFrameTime)
					_maxFrameTime = frameTime;

				Trace.WriteLine("SendProfileFrame Time : " + frameTime.ToString() +
					" ms, max time [" + _maxFrameTime.ToString() + "]");

				return true;
		}
        /// <summary>
        /// Follows the same flow as SendProfileFrame, but uses 200 rows per frame, the FW read and
        /// copy methods, and the 4800-short buffer on the FW channel. It shares _rowSend and
        /// _maxFrameTime with SendProfileFrame.
        /// </summary>
        private bool SendProfileFWFrame(ref string errorDescription)
		{
				DateTime manDiagStart1 = DateTime.Now;

				if (_totalRecords-_rowSend<=0)
					return false;

				if (!_header.ReadSplineFWFrame(_splineFileName, _rowSend, MAXPROFILEROWS_FORFRAME_FW, _spline))
				{
					errorDescription = "Invalid Spline file " + _splineFileName;
					return false;
				}
				Header5Axis.CopyRecordsFWFrameToShortArray(_spline, _frameFw);
				_IPC_PcToGpl_MxProfileFWFrame.SendData((short)0, ref _frameFw[0], _frameFw.Length);

				_rowSend+=MAXPROFILEROWS_FORFRAME_FW;

				double frameTime = ((TimeSpan)(DateTime.Now-manDiagStart1)).TotalMilliseconds;
				if (frameTime > _maxFrameTime)
					_maxFrameTime = frameTime;

				Trace.WriteLine("SendProfileFrame Time : " + frameTime.ToString() +
					" ms, max time [" + _maxFrameTime.ToString() + "]");

				return true;
		}
		#endregion
		#region SEND-CMDSTATE
		/// <summary>
		/// Pads "0" with NULs to 256 characters and writes the bytes to a stream. It then reads
		/// them back as 128 little-endian shorts into the reply buffer before sending.
		/// </summary>
		private void SendToGplCommandExecuteOK()
		{
			this._commandState = CMD_PCTOGPL_OK.ToString();
			MemoryStream stream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(stream);
			this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH, '\0');
			WriteStringToBinaryWriter(this._commandState, bw);
			bw.Seek(0, SeekOrigin.Begin);

			BinaryReader br = new BinaryReader(stream);

			for (int i = 0; i < (this._commandState.Length / IPC_SHORT_LENGTH); i++)
			{
				this._commandDataState[i] = br.ReadInt16();
			}
			_IPC_PcToGpl_commandState.SendData((short)0 ,ref _commandDataState[0] ,_commandDataState.Length);
			if (_debug && !ReportFileToMaxDimension())
			{
					StreamWriter sw = new StreamWriter(_debugFile, true);
					sw.WriteLine("5AxisToGpl Command:CMD_PCTOGPL_OK Message:[" + CMD_PCTOGPL_OK.ToString() + "]");
					sw.Close();
			}
		}
		private void SendToGplCommandExecuteError(string errorMessage)
		{
			// An error reply is "-1;" followed by the description. Text longer than 253 characters
			// is cut so the reply still fits the 128-short buffer.
			this._commandState = CMD_PCTOGPL_ERROR.ToString() + ";" + errorMessage;
			if (this._commandState.Length > IPC_STRING_LENGTH)
				this._commandState = this._commandState.Substring(0, IPC_STRING_LENGTH);
			MemoryStream stream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(stream);
			this._commandState = this._commandState.PadRight(IPC_STRING_LENGTH, '\0');
			WriteStringToBinaryWriter(this._commandState, bw);
			bw.Seek(0, SeekOrigin.Begin);

			BinaryReader br = new BinaryReader(stream);

			// 256 characters divided by 2 gives 128 reads, which fill the whole reply buffer.
			for (int i = 0; i < (this._commandState.Length / IPC_SHORT_LENGTH); i++)
			{
				this._commandDataState[i] = br.ReadInt16();
			}
			_IPC_PcToGpl_commandState.SendData((short)0 ,ref _commandDataState[0] ,_commandDataState.Length);
			if (_debug && !ReportFileToMaxDimension())
			{
				StreamWriter sw = new StreamWriter(_debugFile, true);
				sw.WriteLine("5AxisToGpl Command:CMD_PCTOGPL_ERROR Message:[" + CMD_PCTOGPL_ERROR.ToString() + ";" + errorMessage + "]");
				sw.Close();
			}
		}
		#endregion
		#region LOW LEVEL UTILITIES
		/// <summary>
		/// Gives a log label for a command code; code 4 has no case here and gets the default
		/// label.
		/// </summary>
		private string infoCommand(int cmd)
		{

			switch (cmd)
			{
				case CMD_5AXIS_NEWP:
					return "CMD_5AXIS_NEWP==>";
				case CMD_5AXIS_NEWF:
					return "CMD_5AXIS_NEWF==>";
				case CMD_5AXIS_CLOSEP:
					return "CMD_5AXIS_CLOSEP==>";
				case 0:
					return "CMD_NULL==>";
				default:
					return "UNKNOW==>";
			}
		}
		/// <summary>
		/// The UTF-8 branch writes exactly the first 256 bytes; padded text of one-byte characters
		/// is exactly 256 bytes. The ANSI branch writes every byte the code page produces.
		/// </summary>
		private void WriteStringToBinaryWriter(string chars, BinaryWriter bw)
		{
			//Unicode utilization
			byte[] aBytes;
			if (_unicodeConversion)
			{
				aBytes = Encoding.UTF8.GetBytes(chars);
				bw.Write(aBytes, 0, IPC_STRING_LENGTH);
			}
			else
			{
				int intCodePage=Thread.CurrentThread.CurrentCulture.TextInfo.ANSICodePage;
				aBytes = Encoding.GetEncoding(intCodePage).GetBytes(chars);
				bw.Write(aBytes);
			}
		}

		public const int MAX_BYTE_REPORTFILE=1000000;
		/// <summary>
		/// Returns true once the log passes 1,000,000 bytes. Callers then skip their log lines, so
		/// past that size the file grows only by the line written on each receive.
		/// </summary>
		private bool ReportFileToMaxDimension()
		{
			if (File.Exists(_debugFile))
			{
				FileInfo fi=new FileInfo(_debugFile);
				int fileLenght=(int)fi.Length;
				if (fileLenght>MAX_BYTE_REPORTFILE)return true;
			}
			return false;
		}
		#endregion
		#endregion
	}

}
