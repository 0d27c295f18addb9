/*
 * Links one module of this program to a separate controller process over named GplIpc channels.
 * Each channel is named by the module number, a colon and a channel name. Outbound commands and
 * data are packed into fixed-width binary frames, mostly 256-character text fields, turned into
 * short arrays and sent. A Windows Forms timer checks three inbound channels, and handlers read
 * what arrives on them. The main handler takes a command code from the first text field and
 * dispatches it: state replies update the machine state tables and call back into the CncBoard,
 * requests are answered through the Send methods, and requests that cannot be served are answered
 * with WM_COMMANDFAILED. Most requests act on cnc.comLf, or on the active list when exactly one
 * list is open.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using RalneVo.ClassLibraries;
using System.Drawing;
using RalneVo.Elaborator.v2;
using System.Threading;
using Infragistics.Win.UltraWinGrid;

namespace RalneVo.WSC.v2
{
	using RalneVo.MacTecno.v2;
	using GplIpc = RalneVo.GplIpc.v2.GplIpc;
	using RalneVo.GplIpc.v2;
	internal partial class IpcComm
	{
		#region File di Conectività
		// Gestione delle stringa dei device ipc x diagnostica
		///////////////////////////////////////////////////////
		///////////////////////////////////////////////////////
		private const string IPC_GPLTOPLANCIA = "GplMessage";
		/// <summary>
		/// Each name below gets the module number and ':' in front of it, so module 2 uses
		/// "2:CncBoardMessage". Two instances with different module numbers therefore get distinct
		/// channels.
		/// </summary>
		private const string IPC_PLANCIATOGPL = "CncBoardMessage";
		private const string IPC_MXLISTER = "MxListerMessage";
		private const string IPC_MXTRAVERSE = "MxTraverseMessage";
		private const string IPC_MXROUTERTABLE = "MxRouterTableMessage";
		private const string IPC_MXBLOCCAGGI = "MxBloccaggiMessage";
		private const string IPC_MXFICTITIUSFIELDS = "MxFictitiusFieldsMessage";
		private const string IPC_MXPODSPARAMETERS = "MxPodsParameters";
		private const string IPC_MXRAILSPARAMETERS = "MxRailsParameters";
		private const string IPC_MXFIELDSPARAMETERS = "MxFieldsParameters";
		private const string IPC_WSCDEVICESSTATUS = "WscDevicesStatus";
		private const string IPC_GPLMSGBOXPLANCIA = "GplMsgBoxShow";
		private const string IPC_ALIVE = "Alive";
		private const string IPC_ALIVERESPONSE = "AliveResponse";
		/// <summary>
		/// Width of every text field in the frames: 256 characters before encoding and 256 bytes
		/// once written. A command frame holds four such fields, 1024 bytes, read back as 512
		/// shorts.
		/// </summary>
		private const int IPC_STRING_LENGTH = 256;
		private const int IPC_INT_LENGTH = 2;
		private const int IPC_DOUBLE_LENGTH = 4;
		/// <summary>
		/// Number of device slots that SendDeviceStatus writes. The rails and pods senders also use
		/// it as the number of shorts in one 256-byte text record (256 / 2 = 128).
		/// </summary>
		private const int MAX_NUM_DEV = 128;
		/// <summary>
		/// Bytes per device record in SendDeviceStatus: a 4-byte int id followed by an 8-byte
		/// double value.
		/// </summary>
		private const int IPC_ROW_LENGTH_MX_DEV = 12;
		/// <summary>
		/// Devices per status chunk: 40 records of 12 bytes make 480 bytes, which are the 240
		/// shorts sent in each chunk.
		/// </summary>
		private const int IPC_MAX_NUM_DEV_MX = 40;
		/// <summary>
		/// Id that ends the device list; SendDeviceStatus counts chunks up to the first slot
		/// holding it.
		/// </summary>
		private const int IPC_NULL_DEV_ID = -1;
		
		#region Messaggi di cambio tecnologia
		/// <summary>
		/// SendTechInfoAnswer matches the first ';' part of a technology request against these
		/// tags; note that COOR's text is "CORR". TECHCHANGED only appears in the reply built by
		/// SendTechChangedAnswer.
		/// </summary>
		private const string	TECHCHANGED = "TECHCHANGED";
		private const string	UTE = "UTE";
		private const string	UTEATTR = "UTEATTR";
		private const string	COOR = "CORR";
		private const string	AGGR = "AGGR";
		private const string	HEAD = "HEAD";
		private const string	AIRQUOTE = "AIRQUOTE";
		private const string	GRIPPER = "GRIPPER";
		#endregion
		
		#region Caratteristiche UTE
		public const string OFFSX = "OFFSX";
		public const string OFFSY = "OFFSY";
		public const string OFFSZ = "OFFSZ";
		public const string HMIN = "HMIN";
		public const string ROUT = "ROUT";
		public const string BLADE = "BLADE";
		public const string HDRILL = "HDRILL";
		public const string LDRILL = "LDRILL";
		public const string VDRILL = "VDRILL";
		public const string INSERT = "INSERT";
		public const string HMAXSTOP = "HMAXSTOP";
		public const string HMAXVICE = "HMAXVICE";
		public const string XDIM = "XDIM";
		public const string YDIM = "YDIM";
		public const string ZDIM = "ZDIM";
		public const string ZDIMU = "ZDIMU";
		public const string BACK = "BACK";
		public const string MIN_DIST = "MSIDT";
		public const string HOLDING_PIECE_PERC = "HOLDPIECE";
		public const string WINX = "WINX";
		public const string WIN_WIDTH = "WINWIDTH";
		public const string WIN_HEIGHT = "WINHEIGHT";
		#endregion
		
		public const string XCOR1 = "XCOR1";
		public const string XCOR2 = "XCOR2";
		public const string PARK1 = "PARK1";
		public const string PARK2 = "PARK2";
		public const string OPEN = "OPEN";
		public const string CLOSE = "CLOSE";
		public const string PRESS_DOWN = "PDOWN";
		public const string PRESS_UP = "PUP";
		public const string PUSH_START = "PSTART";
		public const string PUSH_END = "PEND";
		
		#region Codici dei messaggi x cncBoard
		/// <summary>
		/// These codes are sent as the decimal text of the first frame field. The negative ones
		/// carry notices and replies, such as command failure (-2) and technology answers (-3).
		/// </summary>
		private const int WM_CLOSE			= -1;	
		private const int WM_START			= 0;	
		private const int WM_COMMANDFAILED	= -2;
		private const int WM_TECHNOLOGY		= -3; 
		private const int WM_VERIFYLIST		= -4; 
		
		// finzioni x Gpl
		private const int VAL_NOTHING		= 0;		//comando non valido
		private const int VAL_START			= 1;	
		private const int VAL_STOP			= 2;	
		private const int VAL_END			= 4;		//partenza nuovo programma
		private const int VAL_SIMULATION_OFF= 8;
		private const int VAL_SETPOINT		= 16;
		private const int VAL_MSGBOX_RETURN	= 32;
		private const int VAL_SIMULATION_ON	= 136;
		private const int VAL_OLE_ADDROW	= 512;
		private const int VAL_CLEARMESSAGE	= 1024;
		private const int VAL_CLEARERRCYCLE	= 2048;
		private const int VAL_CLEARSYSTEMERROR	= 3072;
		
		#endregion
		
		#region Codici dei messaggi x GPL
		/// <summary>
		/// Codes received in the third ';' part of the first inbound text field. mIPCGplToPC_OnIpc
		/// switches on them, and infoCommand turns them into names for the debug log.
		/// </summary>
		private const int MS_ONNOTHING		= 0;		//comando non valido
		private const int MS_ONHOLD			= 1;		
		private const int MS_ONSTART		= 2;	    
		private const int MS_ONSETPOINT		= 3;		
		private const int MS_ONDIAGN		= 4;	
		private const int MS_ONENDBEGIN		= 5;		
		private const int MS_ONENDLIST		= 7;		//fine programma corrente
		private const int MS_ONHOLDSETPOINT	= 8;		
		private const int MS_ONHOLDDIAGN	= 9;		
		private const int MS_SIMULATION_OFF = 10;
		private const int MS_SIMULATION_ON	= 11;
		
		private const int MS_UPDATESTATUS	= 100;
		
		private const int MS_MAXIMIZEALBATROS	= 200;
		private const int MS_MAXIMIZECNCBOARD	= 201;
		private const int MS_SENDQUOTETODISPLAY = 210;
		private const int MS_SENDMXTRAVERSE		= 212;
		private const int MS_SENDMXROUTERTABLEDATA = 213;
		private const int MS_GETLISTDATA		= 255;
		private const int MS_NEWP				= 256;   
		private const int MS_UPDATEMXLISTER		= 257;   
		private const int MS_STARTTIMER			= 258;   
		private const int MS_SETEXECUTION_ROW	= 259;	
		private const int MS_HPGLTOLASER		= 260;   
		private const int MS_OFFLASER			= 261;   
		private const int MS_HOLDTIMER			= 262;   
		private const int MS_SETROWCOLOR		= 263;   
		private const int MS_RESETROWCOLOR		= 264;   
		private const int MS_RESETROWSCOLOR		= 265;  
		private const int MS_GETLISTREPETITIONS	= 266;    
		private const int MS_GETLISTROWS		= 267;    
		private const int MS_GETROUTERTABLEDATA = 268;    
		private const int MS_GETFICTITIUSFIELDSDATA = 269;    
		private const int MS_GETCOUNTROWPOSITIONING = 270;
		private const int MS_GETPODSPARAMETERS	= 271;
		private const int MS_GETFIELDSPARAMETERS= 272;
		private const int MS_DRAWROW			= 273;
		private const int MS_RESETDRAW			= 274;
		private const int MS_DRAWAREA			= 275;
		private const int MS_RESETAREA			= 276;
		private const int MS_NEXTROWTOEXEC		= 277;
		private const int MS_FIELDSABILITATION	= 278;
		private const int MS_OPENEDLISTSNUMBER	= 279;
		private const int MS_RESETEXECUTEDINFO	= 280;
		private const int MS_SETEXECOLOR		= 281;
		private const int MS_GETRAILSPARAMETERS	= 282;
		private const int MS_TECCHANGED			= 283;
		private const int MS_GETTECDATA			= 284;
		private const int MS_GETDISABLEDWORKS	= 285;
		private const int MS_GETSEQUENCEDWORKS	= 286;		//Richiesta lista di lavorazioni attive (abilitate / compatibili con tecnologia)
		private const int MS_SETACTUALWORK		= 287;
		private const int MS_DRAWPOSITIONING	= 288;
		private const int MS_DRAWNEWPOSITIONING = 289;
		private const int MS_GET_REPETITION_INDEXES = 290;
		private const int MS_UPDATE_DATA_PROG		= 291;
		private const int MS_OPEN_SYNNOPTIC	= 292;
		private const int MS_SELECT_TAB	= 293;
		private const int MS_SET_EMUL_FREQ	= 294;
		private const int MS_SET_FIELDS_OFFSET = 295;
		
		#endregion
		#endregion
		
		#region IPCComm - Property
		/// <summary>
		/// One channel object per purpose. mIPCGplToPC, mIPCGplMsg and mIPCAlive are inbound and
		/// checked by the timer; the others are written by the Send methods. All are created and
		/// named in the constructor.
		/// </summary>
		private GplIpc mIPCGplToPC;
		private GplIpc mIPCGplMsg;
		private GplIpc mIPCPcToGpl;
		private GplIpc mIPCPcLister;
		private GplIpc mIPCPcMxTraverse;
		private GplIpc mIPCPcMxRouterTable;
		private GplIpc mIPCPcMxFictitiusFields;
		private GplIpc mIPCPcMxBloc;
		private GplIpc mIPCPodsParameters;
		private GplIpc mIPCRailsParameters;
		private GplIpc mIPCFieldsParameters;
		private GplIpc mIPCAlive;
		private GplIpc mIPCAliveResponse;
        GplIpc mIPCWscDevicesStatus;
		/// <summary>
		/// This is a Forms timer, so its Tick and every handler reached from it run on the UI
		/// thread. That is where they show message boxes and call into the board and list controls.
		/// </summary>
		System.Windows.Forms.Timer timer1 = new System.Windows.Forms.Timer();
		/// <summary>
		/// Stored through ListTab. The request handlers use cnc.comLf, or a local list of their
		/// own, not this field.
		/// </summary>
		private ListUserCtrl lf;
		private CncBoard cnc;

		/// <summary>
		/// Scratch objects shared by the send methods. Each send builds a new MemoryStream and
		/// writer, writes the frame, rewinds and reads it back as shorts. The inbound handlers use
		/// their own local streams instead.
		/// </summary>
		private MemoryStream ms;
		private BinaryWriter bw;
		private BinaryReader br;
		StreamWriter sw;
		
		/// <summary>
		/// Module number: the prefix of every channel name and part of the debug log file name.
		/// </summary>
		private int module;
		/// <summary>
		/// When true, text on the list and message box channels is UTF-8; otherwise it uses the
		/// ANSI code page of the culture found from the system language.
		/// </summary>
		private bool unicodeConversion;
		public Machines.MachinesControl macCtrl;
		/// <summary>
		/// Machine state tables, keyed and valued by the machine number as text. The inbound state
		/// replies add and remove entries; the AllMachinesIn and IsMachineIn queries read them.
		/// </summary>
		public Hashtable machinesInHold = new Hashtable();
		public Hashtable machinesInHoldSetpoint = new Hashtable();
		public Hashtable machinesInStart = new Hashtable();
		public Hashtable machinesInSetpoint = new Hashtable();
		public Hashtable machinesInEndBegin = new Hashtable();
		public Hashtable machinesList = new Hashtable();
		
		/// <summary>
		/// Static, so every IpcComm instance shares it, and the end checks in the handler see
		/// machines started through any module. Keys are the machine text alone, with no module
		/// number, so the same machine text from two instances shares one entry.
		/// </summary>
		public static Hashtable AllLineMachinesInStart = new Hashtable();
		
		
		/// <summary>
		/// The getter returns the stored list. The setter stores a value only while none is stored,
		/// so once a list is set, later assignments are ignored.
		/// </summary>
		public ListUserCtrl ListTab
		{
			set
			{
				if (lf == null)
				{
					lf = value;
				}
			}
			get
			{
				return lf;
			}
		}
		#endregion
		
		/// <summary>
		/// Creates every channel with the same hardware flag and names each one. It calls TestData
		/// on the two data channels with buffers the size their handlers read, 512 and 256 shorts,
		/// and Test on the alive channel. It then wires the three inbound handlers and only after
		/// that starts the timer, so no check runs before the handlers are in place.
		/// </summary>
		public IpcComm(CncBoard cnc, int module)
		{
			this.cnc = cnc;
			this.module = module;
			
			// get Unicode conversion state
			unicodeConversion = TpaIni.IsAlbatrosVer3p2();

			// The hardware flag is read once from TpaIni and passed to all fourteen channels.
			bool isClipper = TpaIni.IsClipperHW();
			mIPCGplToPC		    = new GplIpc(isClipper);
			mIPCPcToGpl		    = new GplIpc(isClipper);
			mIPCGplMsg		    = new GplIpc(isClipper);
			mIPCPcLister	    = new GplIpc(isClipper);
			mIPCPcMxTraverse    = new GplIpc(isClipper);
			mIPCPcMxRouterTable = new GplIpc(isClipper);
			mIPCPcMxFictitiusFields = new GplIpc(isClipper);
			mIPCPcMxBloc		= new GplIpc(isClipper);
			mIPCPodsParameters	= new GplIpc(isClipper);
			mIPCRailsParameters = new GplIpc(isClipper);
			mIPCFieldsParameters = new GplIpc(isClipper);
			mIPCAlive = new GplIpc(isClipper);
			mIPCAliveResponse = new GplIpc(isClipper); 
			mIPCWscDevicesStatus = new GplIpc(isClipper);

			// Each name joins the module number and a channel name with ':'; for example, module 1
			// gives "1:GplMessage".
			mIPCGplToPC.SetName(module.ToString() + ":" + IPC_GPLTOPLANCIA);
			mIPCGplMsg.SetName(module.ToString() + ":" + IPC_GPLMSGBOXPLANCIA);
			mIPCPcToGpl.SetName(module.ToString() + ":" + IPC_PLANCIATOGPL);
			mIPCPcLister.SetName(module.ToString() + ":" + IPC_MXLISTER);
			mIPCPcMxTraverse.SetName(module.ToString() + ":" + IPC_MXTRAVERSE);
			mIPCPcMxRouterTable.SetName(module.ToString() + ":" + IPC_MXROUTERTABLE);
			mIPCPcMxFictitiusFields.SetName(module.ToString() + ":" + IPC_MXFICTITIUSFIELDS);
			mIPCPcMxBloc.SetName(module.ToString() + ":" + IPC_MXBLOCCAGGI);
			mIPCPodsParameters.SetName(module.ToString() + ":" + IPC_MXPODSPARAMETERS);
			mIPCRailsParameters.SetName(module.ToString() + ":" + IPC_MXRAILSPARAMETERS);
			mIPCFieldsParameters.SetName(module.ToString() + ":" + IPC_MXFIELDSPARAMETERS);
			mIPCAlive.SetName(module.ToString() + ":" + IPC_ALIVE);
			mIPCWscDevicesStatus.SetName(module.ToString() + ":" + IPC_WSCDEVICESSTATUS);
			mIPCAliveResponse.SetName(module.ToString() + ":" + IPC_ALIVERESPONSE);
			
			// The dummy arrays match what mIPCGplToPC_OnIpc (512 shorts) and mIPCGplMsg_OnIpc (256
			// shorts) read.
			short[] dummy = new short[VAL_OLE_ADDROW];
			short[] dummyStr = new short[IPC_STRING_LENGTH];
			
			mIPCGplToPC.TestData(ref dummy[0], dummy.Length);
			mIPCGplMsg.TestData(ref dummyStr[0], dummyStr.Length);
			
			int mach;
			mIPCAlive.Test(out mach);
			mIPCGplToPC.OnIpc += new OnIpcEventHandler(mIPCGplToPC_OnIpc);
			mIPCGplMsg.OnIpc += new OnIpcEventHandler(mIPCGplMsg_OnIpc);
			mIPCAlive.OnIpc += mIPCAlive_OnIpc;

			// The interval, in milliseconds, reuses MS_SIMULATION_OFF, whose value is 10.
			timer1.Interval = MS_SIMULATION_OFF;
			timer1.Tick += new System.EventHandler(this.timer1_Tick);
			timer1.Enabled = true;
		}

		/// <summary>
		/// Answers a liveness probe: it reads the item waiting on the Alive channel and sends the
		/// same value back on AliveResponse.
		/// </summary>
		private void mIPCAlive_OnIpc()
		{
			int messItem;
			mIPCAlive.Wait(out messItem);
			mIPCAliveResponse.Send(0, messItem);
		}
		
		// Informazioni sul Comando inviato (per debug)
		private string infoCommand(int comm)
		{
			// Names an inbound command for the debug log only. Codes without a case here, such as
			// MS_SENDMXROUTERTABLEDATA, are logged as "unknown" but are still dispatched.
			switch (comm)
			{
				case MS_ONNOTHING:				return "MS_ONNOTHING";
				case MS_ONHOLD:					return "MS_ONHOLD";
				case MS_ONSTART:				return "MS_ONSTART";
				case MS_ONSETPOINT:				return "MS_ONSETPOINT";
				case MS_ONDIAGN:				return "MS_ONDIAGN";
				case MS_ONENDBEGIN:				return "MS_ONENDBEGIN";
				case MS_ONENDLIST:				return "MS_ONENDLIST";
				case MS_ONHOLDSETPOINT:			return "MS_ONHOLDSETPOINT";
				case MS_ONHOLDDIAGN:			return "MS_ONHOLDDIAGN";
				case MS_SIMULATION_ON:			return "MS_SIMULATION_ON";
				case MS_SIMULATION_OFF:			return "MS_SIMULATION_OFF";
				
				case MS_UPDATESTATUS:			return "MS_UPDATESTATUS";
				
				case MS_MAXIMIZEALBATROS:		return "MS_MAXIMIZEALBATROS";
				case MS_MAXIMIZECNCBOARD:		return "MS_MAXIMIZECNCBOARD";
				
				case MS_GETLISTDATA:			return "MS_GETLISTDATA";
				case MS_GETLISTREPETITIONS:		return "MS_GETLISTREPETITIONS";
				case MS_GETLISTROWS:			return "MS_GETLISTROWS";
				case MS_GETROUTERTABLEDATA:		return "MS_GETROUTERTABLEDATA";
				case MS_GETFICTITIUSFIELDSDATA: return "MS_GETFICTITIUSFIELDSDATA";
				case MS_GETCOUNTROWPOSITIONING: return "MS_GETCOUNTROWPOSITIONING";
				case MS_GETPODSPARAMETERS:		return "MS_GETPODSPARAMETERS";
				case MS_GETRAILSPARAMETERS:		return "MS_GETRAILSPARAMETERS";
				case MS_GETFIELDSPARAMETERS:	return "MS_GETFIELDSSPARAMETERS";
				case MS_DRAWROW:				return "MS_DRAWROW";
				case MS_RESETDRAW:				return "MS_RESETDRAW";
				case MS_NEWP:					return "MS_NEWP";
				case MS_UPDATEMXLISTER:			return "MS_UPDATEMXLISTER";
				case MS_STARTTIMER:				return "MS_STARTTIMER";
				case MS_SETEXECUTION_ROW:		return "MS_SETEXECUTION_ROW";
				case MS_SENDMXTRAVERSE:			return "MS_SENDMXTRAVERSE";
				case MS_SENDQUOTETODISPLAY:		return "MS_SENDQUOTETODISPLAY";
				case MS_HPGLTOLASER:			return "MS_HPGLTOLASER";
				case MS_OFFLASER:				return "MS_OFFLASER";
				case MS_HOLDTIMER:				return "MS_HOLDTIMER";
				case MS_SETROWCOLOR:			return "MS_SETROWCOLOR";
				case MS_RESETROWCOLOR:			return "MS_RESETROWCOLOR";
				case MS_RESETROWSCOLOR:			return "MS_RESETROWSCOLOR";
				case MS_DRAWAREA:				return "MS_DRAWAREA";
				case MS_RESETAREA:				return "MS_RESETAREA";
				case MS_NEXTROWTOEXEC:			return "MS_NEXTROWTOEXEC";
				case MS_FIELDSABILITATION:		return "MS_FIELDSABILITATION";
				case MS_OPENEDLISTSNUMBER:		return "MS_OPENEDLISTSNUMBER";
				case MS_RESETEXECUTEDINFO:		return "MS_RESETEXECUTEDINFO";
				case MS_SETEXECOLOR:			return "MS_SETEXECOLOR";
				case MS_TECCHANGED:				return "MS_TECCHANGED";
				case MS_GETTECDATA:				return "MS_GETTECDATA";
				case MS_GETDISABLEDWORKS:		return "MS_GETDISABLEDWORKS";
				case MS_GETSEQUENCEDWORKS:		return "MS_GETSEQUENCEDWORKS";
				case MS_SETACTUALWORK:			return "MS_SETACTUALWORK";
				case MS_DRAWPOSITIONING:		return "MS_DRAWPOSITIONING";
				case MS_DRAWNEWPOSITIONING:	return "MS_DRAWNEWPOSITIONING";
				case MS_GET_REPETITION_INDEXES:	return "MS_GET_REPETITION_INDEXES";
				case MS_UPDATE_DATA_PROG:	return "MS_UPDATE_DATA_PROG";
				case MS_OPEN_SYNNOPTIC: return "MS_OPEN_SYNNOPTIC";
				case MS_SELECT_TAB: return "MS_SELECT_TAB";
				case MS_SET_EMUL_FREQ: return "MS_SET_EMUL_FREQ";
				case MS_SET_FIELDS_OFFSET: return "MS_SET_FIELDS_OFFSET";
					
			}
			return "unknown";
		}
		
		#region metodi di stampa sul bw dei vari parametri x untifiare la codifica degli stessi
		/// <summary>
		/// Encodes a string already padded to 256 characters and writes exactly its first 256
		/// bytes. Padding first guarantees the encoded array has at least 256 bytes, since each
		/// character takes at least one. Text whose encoding runs past 256 bytes is cut at that
		/// byte, which with UTF-8 can split a multibyte character.
		/// </summary>
		private void WriteStringToBinaryWriter(string chars, BinaryWriter bw)
		{
			Encoding enc = null;
			if (unicodeConversion)
			{
				enc = System.Text.Encoding.UTF8;
			}
			else
			{
				// get the operating system code page
				string langCode = GetLanguageCode();
				// GetLanguageCode returns a three-letter Windows language name. It is upper-cased
				// here to match the exact comparison in GetCulture.
				CultureInfo ci = GetCulture(langCode.ToUpperInvariant());
				enc = System.Text.Encoding.GetEncoding(ci.TextInfo.ANSICodePage);
			}
			byte[] arrChars = enc.GetBytes(chars);
			bw.Write(arrChars, 0, IPC_STRING_LENGTH);
		}
		#endregion
		
		#region metodi di encoding dello stile dei messsaggi di errore su box di Windows
		/// <summary>
		/// Reads the button set from the second ':' part of the style text. The checks run in order
		/// and match substrings, so "YNC" must be tested before "YN"; for example, "E:YNC:?:2"
		/// gives YesNoCancel. With fewer than two parts, or no match, the result is OK.
		/// </summary>
		private MessageBoxButtons MessButtStyle(string style)
		{
			String[] words = style.Split(':');

			if (words.Length > 1)
			{
				if (words[1].IndexOf("ARI") != -1) { return MessageBoxButtons.AbortRetryIgnore; }
				if (words[1].IndexOf("RC") != -1) { return MessageBoxButtons.RetryCancel; }
				if (words[1].IndexOf("YNC") != -1) { return MessageBoxButtons.YesNoCancel; }
				if (words[1].IndexOf("YN") != -1) { return MessageBoxButtons.YesNo; }
				if (words[1].IndexOf("OC") != -1) { return MessageBoxButtons.OKCancel; }

				return MessageBoxButtons.OK;
			}
			else return MessageBoxButtons.OK;
		}
		
		/// <summary>
		/// The third ':' part picks the icon from the first of '*', '?' or '!' found, in that
		/// order. With no match, or fewer than three parts, the icon is Hand.
		/// </summary>
		private MessageBoxIcon MessIcoStyle(string style)
		{
			String[] words = style.Split(':');

			if (words.Length > 2)
			{
				if (words[2].IndexOf("*") != -1) { return MessageBoxIcon.Asterisk; }
				if (words[2].IndexOf("?") != -1) { return MessageBoxIcon.Question; }
				if (words[2].IndexOf("!") != -1) { return MessageBoxIcon.Exclamation; }

				return MessageBoxIcon.Hand;
			}
			else return MessageBoxIcon.Hand;
		}
		
		/// <summary>
		/// The fourth ':' part sets the default button: any '2' gives Button2, else any '3' gives
		/// Button3, else Button1. So "23" yields Button2.
		/// </summary>
		private MessageBoxDefaultButton MessDefStyle(string style)
		{
			String[] words = style.Split(':');

			if (words.Length > 3)
			{
				if (words[3].IndexOf("2") != -1) { return MessageBoxDefaultButton.Button2; }
				if (words[3].IndexOf("3") != -1) { return MessageBoxDefaultButton.Button3; }

				return MessageBoxDefaultButton.Button1;
			}
			else return MessageBoxDefaultButton.Button1;
		}
		#endregion

		#region funzioni di invio comandi per via IPC all'applicativo PLC
		/// <summary>
		/// Sends a bare code on the command channel. BinaryWriter's default UTF-8 writes digits,
		/// '-' and NUL as one byte each, so the padded text is exactly 1024 bytes, read back as 512
		/// little-endian shorts. The controller sees the code in the first 256-byte field and three
		/// empty fields. When cnc.Debug is set, a line is appended to the module's log file in the
		/// TpaIni temp folder.
		/// </summary>
		private void SendGplIPCValueMessage(int value, string debugInfo)
		{
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			string strVal = value.ToString();
			// VAL_CLEARMESSAGE only sets the pad length here: 1024 characters, one whole frame.
			strVal = strVal.PadRight(VAL_CLEARMESSAGE, '\0');
			foreach (char c in strVal.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			// Seeking through the writer moves the shared stream back to byte 0, which is where
			// the reader then starts.
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);

			// VAL_OLE_ADDROW serves as the frame length of 512 shorts.
			short[] arrData = new short[VAL_OLE_ADDROW];
			for (int i = 0; i < arrData.Length; i++)
			{
				arrData[i] = br.ReadInt16();
			}
			
			mIPCPcToGpl.SendData(0, ref arrData[0], arrData.Length);

			if (cnc.Debug)
			{
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				sw.WriteLine("CncBoardMessage Command:" + debugInfo + " Message:[" + value.ToString() + "]");
				sw.Close();
			}
		}
		
		/// <summary>
		/// Four-field command: the code, the machine list and two empty fields, each padded to 256
		/// characters, 1024 bytes in all. The layout holds only while the machine list fits in 256
		/// single-byte characters. Longer or non-ASCII text is not cut; it shifts the later fields,
		/// and anything past byte 1024 is not sent.
		/// </summary>
		private void SendGplIPCValueMessage(int value, string machineList, string debugInfo)
		{
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);


			string strVal = value.ToString();
			strVal = strVal.PadRight(IPC_STRING_LENGTH, '\0');
			foreach (char c in strVal.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			string strMachList = machineList;
			strMachList = strMachList.PadRight(IPC_STRING_LENGTH, '\0');
			foreach (char c in strMachList.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			// The third and fourth fields are written as blanks.
			string strMachList2 = new string('\0', IPC_STRING_LENGTH);
			foreach (char c in strMachList2.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			string strMachList3 = new string('\0', IPC_STRING_LENGTH);
			foreach (char c in strMachList3.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);

			short[] arrData = new short[VAL_OLE_ADDROW];
			for (int i = 0; i < arrData.Length; i++)
			{
				arrData[i] = br.ReadInt16();
			}
			
			mIPCPcToGpl.SendData(0, ref arrData[0], arrData.Length);

			if (cnc.Debug)
			{
				char[] charsToTrim = {'\0', ' ', '\t'};
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				// The log line shows each field with its trailing NULs, spaces and tabs trimmed.
				sw.WriteLine("CncBoardMessage Command:" + debugInfo + " Message:[" + strVal.TrimEnd(charsToTrim) + "][" + strMachList.TrimEnd(charsToTrim) + "][" + strMachList2.TrimEnd(charsToTrim) + "][" + strMachList3.TrimEnd(charsToTrim) + "]");
				sw.Close();
			}
		}
		
		/// <summary>
		/// Code plus data, with no machine list. The code text is padded to 512 characters, so it
		/// fills the first two fields and the data lands in the third field (bytes 512 to 767).
		/// That is the same place the machine-list overload puts it. The fourth field is left
		/// blank.
		/// </summary>
		private void SendGplIPCValueMessageData(int value, string data, string debugInfo)
		{
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			string strVal = value.ToString();
			strVal = strVal.PadRight(VAL_OLE_ADDROW, '\0');
			foreach (char c in strVal.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			data = data.PadRight(IPC_STRING_LENGTH, '\0');
			foreach (char c in data.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			// Blank fourth field.
			string strMachList = new string('\0', IPC_STRING_LENGTH);
			foreach (char c in strMachList.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);


			short[] arrData = new short[VAL_OLE_ADDROW];
			for (int i = 0; i < arrData.Length; i++)
			{
				arrData[i] = br.ReadInt16();
			}
			mIPCPcToGpl.SendData(0, ref arrData[0], arrData.Length);

			if (cnc.Debug)
			{
				char[] charsToTrim = {'\0', ' ', '\t'};
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				// The "[ ]" stands for the empty second field, so this log line keeps the
				// four-field form.
				sw.WriteLine("CncBoardMessage Command:" + debugInfo + " Message:[" + value.ToString() + "][ ][" + data.TrimEnd(charsToTrim) + "][" + strMachList.TrimEnd(charsToTrim) + "]");
				sw.Close();
			}
		}
		
		/// <summary>
		/// Full four-field command: code, machine list, data and an empty fourth field, each 256
		/// characters, 1024 bytes in all. SendStart uses it to send the row range together with the
		/// machine list.
		/// </summary>
		private void SendGplIPCValueMessageData(int value, string machineList, string data, string debugInfo)
		{
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			

			string strVal = value.ToString();
			strVal = strVal.PadRight(IPC_STRING_LENGTH, '\0');
			foreach (char c in strVal.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			string strMachList = machineList;
			strMachList = strMachList.PadRight(IPC_STRING_LENGTH, '\0');
			foreach (char c in strMachList.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			data = data.PadRight(IPC_STRING_LENGTH, '\0');
			foreach (char c in data.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			string strMachList3 = new string('\0', IPC_STRING_LENGTH);
			foreach (char c in strMachList3.ToCharArray())
			{
				// scrive la stringa nello stream di dati
				bw.Write(c);
			}
			
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);


			short[] arrData = new short[VAL_OLE_ADDROW];
			for (int i = 0; i < arrData.Length; i++)
			{
				arrData[i] = br.ReadInt16();
			}
			mIPCPcToGpl.SendData(0, ref arrData[0], arrData.Length);

			if (cnc.Debug)
			{
				char[] charsToTrim = {'\0', ' ', '\t'};
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				sw.WriteLine("CncBoardMessage Command:" + debugInfo + " Message:[" + strVal.TrimEnd(charsToTrim) + "][" + strMachList.TrimEnd(charsToTrim) + "][" + data.TrimEnd(charsToTrim) + "][" + strMachList3.TrimEnd(charsToTrim) + "]");
				sw.Close();
			}
		}
		
		/// <summary>
		/// Sends WM_COMMANDFAILED (-2). The request handlers call it whenever they cannot serve a
		/// request, so the controller still gets a reply.
		/// </summary>
		public void CommandExecutionFailed()
		{
			SendGplIPCValueMessage(WM_COMMANDFAILED, "WM_COMMANDFAILED");
			
		}
		
		/// <summary>
		/// Sends WM_VERIFYLIST (-4) as a bare code.
		/// </summary>
		public void CommandVerifyList()
		{
			SendGplIPCValueMessage(WM_VERIFYLIST, "WM_VERIFYLIST");
		}
		#endregion

		#region Invio risposte a Messaggi di cambio tecnologia
		/// <summary>
		/// Replies to a router table request with one SendListData frame whose data is
		/// "RouterTableInfo=" followed by eight values, each ending in ';'. The values are: left
		/// thickness, left flag, right thickness, right flag, the left spoilboard length, the X
		/// offset of machine 0's first M field, pods thickness and pods flag; flags are written as
		/// 1 or 0. In inches the thicknesses go through ListUserCtrl.ConvertFromInches; otherwise
		/// they use double's own ToString, which follows the current culture. Any exception ends in
		/// a message box and no reply.
		/// </summary>
		internal void GetRouterTableInfo(
			int module, string machine, measureUnit systemUDM, bool bLeft, bool bRight, bool bPod, 
			double thickLeft, double thickRight, double thickPods)
		{
			try
			{
				string thick = string.Empty;
				string rt = string.Empty;
				if (systemUDM == measureUnit.Inch)
				{
					thick = ListUserCtrl.ConvertFromInches(thickLeft.ToString());
					rt = "RouterTableInfo=" + thick + ";" + (bLeft ? "1" : "0") + ";";
					thick = ListUserCtrl.ConvertFromInches(thickRight.ToString());
					rt += thick + ";" + (bRight ? "1" : "0") + ";";
					rt += Conversion.DoubleToString(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength) + ";" +
						Conversion.DoubleToString(cnc.parTech.ParMachine[0].Fields[0].MField.OffSetX) + ";";

					thick = ListUserCtrl.ConvertFromInches(thickPods.ToString());
					rt += thick + ";" + (bPod ? "1" : "0") + ";";
				}
				else
				{
					rt = "RouterTableInfo=" + thickLeft + ";" + (bLeft ? "1" : "0") + ";" +
						thickRight + ";" + (bRight ? "1" : "0") + ";" +
						Conversion.DoubleToString(cnc._plainData.GlobalBenchParameters.LeftSpoilBoardLength) + ";" +
						Conversion.DoubleToString(cnc.parTech.ParMachine[0].Fields[0].MField.OffSetX) + ";" +
						thickPods + ";" + (bPod ? "1" : "0") + ";";
				}

				// List name, program name and variables are empty, so only the first field of the
				// list frame carries text.
				SendListData(machine, rt, "", "", "");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Error in Function GetRouterTableInfo (" + ex.Message + ")");
			}
		}

		/// <summary>
		/// Fallback list for requests when cnc.comLf is null. Only when exactly one list is open is
		/// the active list used. With none or several it returns null, and the caller refuses the
		/// request.
		/// </summary>
		private ListUserCtrl GetPossibleStartedList()
		{
			if ((cnc.OpenedLists == 0) || (cnc.OpenedLists > 1))
			{
				return null;
			}
			return cnc.GetActiveList();
		}

		#region funzioni per la ricerca della linguaggio dell'operating system
		/// <summary>
		/// Supplies the three-letter language name that WriteStringToBinaryWriter and the message
		/// box handler use to pick an ANSI code page.
		/// </summary>
		private string GetLanguageCode()
		{
			return GetNonUnicodeLanguageByRegistry();
		}

		private string GetNonUnicodeLanguageByRegistry()
		{
			// The value is read as a hexadecimal LCID. Where the system keeps no such key (Mono's
			// registry), the current culture's language stands for it, as when no culture fits.
			Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Nls\Language\");
			if (rk == null) return System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
			// The "Default" value is tried first; if it is missing or empty, the key's unnamed
			// default value is used.
			object value = rk.GetValue("Default", null);
			if ((value == null) || string.IsNullOrEmpty(value.ToString()))
			{
				value = rk.GetValue(null);
			}
			rk.Close();
			CultureInfo[] ciList = CultureInfo.GetCultures(CultureTypes.SpecificCultures);
			foreach (CultureInfo ci in ciList)
			{
				// The registry text is parsed as hexadecimal on each pass; for example, "0409"
				// gives 1033. The first specific culture with that LCID supplies the name. With no
				// match, the current culture's name is returned.
				if (ci.LCID == int.Parse(value.ToString(), System.Globalization.NumberStyles.HexNumber))
				{
					return ci.ThreeLetterWindowsLanguageName;
				}
			}
			return System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName;
		}

		/// <summary>
		/// Linear search over all cultures, neutral ones included, for the first whose three-letter
		/// Windows name equals code. If none matches, the current thread culture is returned, so
		/// callers always get a culture.
		/// </summary>
		private CultureInfo GetCulture(string code)
		{
			CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.AllCultures);
			foreach (CultureInfo culture in cultures)
			{
				if (culture.ThreeLetterWindowsLanguageName == code)
				{
					return culture;
				}
			}
			return System.Threading.Thread.CurrentThread.CurrentCulture;
		}
		#endregion
		#endregion

		#region Funzioni esportate per la Gestione delle Ipc
		/// <summary>
		/// Registers a machine. Hashtable.Add throws ArgumentException if the same machine is added
		/// twice.
		/// </summary>
		internal void AddMachine(string machine)
		{
			machinesList.Add(machine, machine);
		}

		/// <summary>
		/// True when every registered machine is in the hold table, and also when no machine is
		/// registered. The next three methods apply the same test to their own tables.
		/// </summary>
		internal bool AllMachinesInHold()
		{
			foreach (string mach in machinesList.Values)
			{
				if (!machinesInHold.ContainsKey(mach))
				{
					return false;
				}
			}
			return true;
		}

		internal bool AllMachinesInHoldSetpoint()
		{
			foreach (string mach in machinesList.Values)
			{
				if (!machinesInHoldSetpoint.ContainsKey(mach))
				{
					return false;
				}
			}
			return true;
		}

		internal bool AllMachinesInStart()
		{
			foreach (string mach in machinesList.Values)
			{
				if (!machinesInStart.ContainsKey(mach))
				{
					return false;
				}
			}
			return true;
		}

		internal bool AllMachinesInSetpoint()
		{
			foreach (string mach in machinesList.Values)
			{
				if (!machinesInSetpoint.ContainsKey(mach))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Counts both kinds of hold: a plain hold reply or a hold-setpoint reply.
		/// </summary>
		internal bool IsMachineInHold(string machine)
		{
			return machinesInHold.ContainsKey(machine) || machinesInHoldSetpoint.ContainsKey(machine);
		}

		/// <summary>
		/// A machine counts as at end only when it appears in none of the six state tables,
		/// including the shared static start table.
		/// </summary>
		internal bool IsMachineInEnd(string machine)
		{
			return !machinesInHold.ContainsKey(machine) && !machinesInHoldSetpoint.ContainsKey(machine) && !machinesInEndBegin.ContainsKey(machine)
				&& !machinesInSetpoint.ContainsKey(machine) && !machinesInStart.ContainsKey(machine) && !AllLineMachinesInStart.ContainsKey(machine);
		}

		/// <summary>
		/// Number of machines that have reported MS_ONENDBEGIN and have not since sent MS_ONENDLIST
		/// or MS_ONNOTHING.
		/// </summary>
		internal int NumMachineInEndBegin()
		{
			return machinesInEndBegin.Count;
		}

		/// <summary>
		/// Sends WM_START (0) as a bare code.
		/// </summary>
		internal void WscStarted()
		{
			SendGplIPCValueMessage(WM_START, "WM_START");
		}

		/// <summary>
		/// Stops, disposes and drops the timer, so the inbound channels are no longer checked. The
		/// null test makes a second call do nothing, and outbound sends keep working afterwards.
		/// </summary>
		public void CloseConnection()
		{
			//chiusura ipc PC
			if (timer1 != null)
			{
				timer1.Enabled = false;
				timer1.Stop();
				timer1.Dispose();
				timer1 = null;
			}
        }

		/// <summary>
		/// Sends WM_CLOSE (-1) as a bare code.
		/// </summary>
		public void SendClose()
		{
			SendGplIPCValueMessage(WM_CLOSE, "WM_CLOSE");
		}

		/// <summary>
		/// This and the next four methods each send one VAL_ code as a bare frame;
		/// VAL_SIMULATION_ON is 136 and VAL_SIMULATION_OFF is 8.
		/// </summary>
		public void SendClearMessage()
		{
			SendGplIPCValueMessage(VAL_CLEARMESSAGE, "VAL_CLEARMESSAGE");
		}

		public void SendClearErrCycle()
		{
			SendGplIPCValueMessage(VAL_CLEARERRCYCLE, "VAL_CLEARERRCYCLE");
		}

		public void SendClearSystemError()
		{
			SendGplIPCValueMessage(VAL_CLEARSYSTEMERROR, "VAL_CLEARSYSTEMERROR");
		}

		public void SendSimOn()
    {
    SendGplIPCValueMessage(VAL_SIMULATION_ON, "VAL_SIMULATION_ON");
    }

		public void SendSimOff()
    {
			SendGplIPCValueMessage(VAL_SIMULATION_OFF, "VAL_SIMULATION_OFF");
    }

		/// <summary>
		/// When cnc.comLf is set, the row range "StartRow;EndRow" goes in the third field next to
		/// the machine list; for example, "3;10" for rows 3 to 10. Without a list, only the code
		/// and the machine list are sent.
		/// </summary>
		public void SendStart(string machineList)
		{
			if(cnc.comLf != null)
			{
				string rowRange = cnc.comLf.programList.StartRow + ";" + cnc.comLf.programList.EndRow;
				SendGplIPCValueMessageData(VAL_START, machineList, rowRange, "VAL_START");
			}
			else
				SendGplIPCValueMessage(VAL_START, machineList, "VAL_START");
		}

		/// <summary>
		/// Same as above without a machine list; the data overload still places the row range in
		/// the third field.
		/// </summary>
		public void SendStart()
		{
			if(cnc.comLf != null)
			{
				string rowRange = cnc.comLf.programList.StartRow + ";" + cnc.comLf.programList.EndRow;
				SendGplIPCValueMessageData(VAL_START, rowRange, "VAL_START");
			}
			else
				SendGplIPCValueMessage(VAL_START, "VAL_START");
		}
		
		/// <summary>
		/// Sends VAL_OLE_ADDROW (512) as a bare code.
		/// </summary>
		public void SendAddRow()
		{
			SendGplIPCValueMessage(VAL_OLE_ADDROW, "VAL_OLE_ADDROW");
		}


		/// <summary>
		/// Setpoint, end and hold each come in two forms: with a machine list in the second field,
		/// or as a bare code. Hold sends VAL_STOP.
		/// </summary>
		public void SendSetpoint(string machineList)
		{
			SendGplIPCValueMessage(VAL_SETPOINT, machineList, "VAL_SETPOINT");
		}

		public void SendSetpoint()
		{
			SendGplIPCValueMessage(VAL_SETPOINT, "VAL_SETPOINT");
		}

		public void SendEnd(string machineList)
		{
			SendGplIPCValueMessage(VAL_END, machineList, "VAL_END");
		}

		public void SendEnd()
		{
			SendGplIPCValueMessage(VAL_END, "VAL_END");
		}

		public void SendHold(string machineList)
		{
			SendGplIPCValueMessage(VAL_STOP, machineList, "VAL_STOP");
		}

		public void SendHold()
    {
			SendGplIPCValueMessage(VAL_STOP, "VAL_STOP");
    }

		/// <summary>
		/// Reply to a message box. It writes code VAL_MSGBOX_RETURN (32) and the machine in
		/// 256-character fields, then the message padded to 512 characters. The message therefore
		/// spans the third and fourth fields and fills all 1024 bytes. Machine and message must fit
		/// those widths in single-byte characters to keep the layout.
		/// </summary>
		public void SendMessageReturn(string Machine, string message)
    {
        ms = new MemoryStream();
        bw = new BinaryWriter(ms);
			

      int Id = VAL_MSGBOX_RETURN;
      string strVal = Id.ToString();
			strVal = strVal.PadRight(IPC_STRING_LENGTH, '\0');
      foreach (char c in strVal.ToCharArray())
      {
          // scrive la stringa nello stream di dati
				bw.Write(c);
      }

      string strMachine = Machine;
      strMachine = strMachine.PadRight(IPC_STRING_LENGTH, '\0');
      foreach (char c in strMachine.ToCharArray())
      {
          // scrive la stringa nello stream di dati
				bw.Write(c);
      }

      string strMsg = message;
      // The 512-character pad makes the message fill the last two fields of the frame.
      strMsg = strMsg.PadRight(VAL_OLE_ADDROW, '\0');
      foreach (char c in strMsg.ToCharArray())
      {
          // scrive la stringa nello stream di dati
				bw.Write(c);
      }

      bw.Seek(0, SeekOrigin.Begin);
      br = new BinaryReader(ms);


			short[] arrData = new short[VAL_OLE_ADDROW];
			for (int i = 0; i < arrData.Length; i++)
			{
				arrData[i] = br.ReadInt16();
			}
			mIPCPcToGpl.SendData(0, ref arrData[0], arrData.Length);

			if (cnc.Debug)
			{
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				sw.WriteLine("CncBoardMessage Command:VAL_MSGBOX_RETURN Machine:" + Machine + " Message:[" + VAL_MSGBOX_RETURN.ToString() + "][" + Machine + "][" + message + "]");
				sw.Close();
			}
		}

		/// <summary>
		/// Drops the list tied to the run. Later requests fall back to GetPossibleStartedList, and
		/// those that need a running list are refused.
		/// </summary>
		public void Reset()
		{
			cnc.comLf = null;
		}
		
		/// <summary>
		/// Sends the fictitious fields table as 100 records of 52 bytes. The padding loop shows the
		/// layout: an int, three doubles and six ints. Real records must write the same 52 bytes:
		/// the kind, three offsets, three flags as 1 or 0, Value and two reserved ints. 100 × 52 =
		/// 5200 bytes, the 2600 shorts sent. With more than 100 fields no padding is added and only
		/// the first 2600 shorts go out.
		/// </summary>
		public void SendMxFictitiusFields(string machine)
		{
			#region make data
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			int rows = 0;
			if ((cnc.fictFields != null) && (cnc.fictFields.FictitiousFields != null) &&(cnc.fictFields.FictitiousFields.Count > 0))
			{
				rows = cnc.fictFields.FictitiousFields.Count;
				foreach (FictitiousFields.v2.FieldsData fieldData in cnc.fictFields.FictitiousFields)
				{
					// SimilFields is parsed case-insensitively into ExeField. An unknown name
					// makes Enum.Parse throw, and that exception is not caught here.
					bw.Write((int)(ExeField)Enum.Parse(typeof(ExeField), fieldData.SimilFields, true));
					bw.Write(fieldData.OffsetX);
					bw.Write(fieldData.OffsetY);
					bw.Write(fieldData.OffsetZ);
					bw.Write(fieldData.MirrorField ? 1 : 0);
					bw.Write(fieldData.PullingReferences ? 1 : 0);
					bw.Write(fieldData.RealReferences ? 1 : 0);
					bw.Write(fieldData.Value);
					// Riservato per il futuro per esempio angolo di rotazione
					bw.Write(0);
					bw.Write(0);
				}
			}
			// Se non ci sono campi finti oppure quelli definiti non sono sufficienti, completo con valori nulli
			for (int i = rows; i < 100; i++)
			{
				bw.Write(0);
				bw.Write((double)0);
				bw.Write((double)0);
				bw.Write((double)0);
				bw.Write(0);
				bw.Write(0);
				bw.Write(0);
				bw.Write(0);
				// Riservato per il futuro per esempio angolo di rotazione
				bw.Write(0);
				bw.Write(0);
			}
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);
			
			#endregion
			
			// 2600 shorts = 100 records × 52 bytes / 2.
			int ii = 2600;
			short[] data = new short[ii];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCPcMxFictitiusFields.SendData(1, ref data[0], data.Length);
		}

		/// <summary>
		/// Both methods pass the work ids to SendWscInfoWorksList with a prefix that names the
		/// reply, "GetSequencedWorks=" or "GetDisabledWorks=".
		/// </summary>
		internal void SendSequencedWscWorksList(string Machine, List<int> sequencedWorks)
		{
			SendWscInfoWorksList(Machine, "GetSequencedWorks=", sequencedWorks);
		}

		internal void SendDisabledWorksList(string Machine, List<int> disabledWorks)
		{
			SendWscInfoWorksList(Machine, "GetDisabledWorks=", disabledWorks);
		}

		/// <summary>
		/// Sends one reply on the list channel as ten 256-byte fields: "Machine;Data", ListName,
		/// ProgName and seven chunks of Vars. Each field is encoded by WriteStringToBinaryWriter.
		/// 10 × 256 = 2560 bytes, the 1280 shorts sent.
		/// </summary>
		public void SendListData(
            string Machine, string Data,
			string ListName,
			string ProgName,
			string Vars)
		{
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);


			// Machine and Data share the first field, joined with ';'; text beyond 256 encoded
			// bytes is cut.
			string buffer = Machine + ";" + Data;
			buffer = buffer.PadRight(IPC_STRING_LENGTH, '\0');
			WriteStringToBinaryWriter(buffer, bw);
			
			buffer = ListName;
			buffer = buffer.PadRight(IPC_STRING_LENGTH, '\0');
			WriteStringToBinaryWriter(buffer, bw);

			buffer = ProgName;
			buffer = buffer.PadRight(IPC_STRING_LENGTH, '\0');
			WriteStringToBinaryWriter(buffer, bw);

			// Vars is cut into at most seven chunks of 255 characters, so each padded chunk keeps
			// at least one NUL. For 600 characters: chunk 0 is characters 0 to 254, chunk 1 is 255
			// to 509, chunk 2 is the last 90, and chunks 3 to 6 are empty. Text beyond 7 × 255 =
			// 1785 characters is not sent.
			string[] variables = new string[7];
			for (int i = 0; i < variables.Length; i++)
			{
				if (Vars.Length > ((IPC_STRING_LENGTH - 1) * (i + 1)))
				{
					variables[i] = Vars.Substring(i * (IPC_STRING_LENGTH - 1), IPC_STRING_LENGTH - 1);
				}
				else if (Vars.Length > (IPC_STRING_LENGTH - 1) * i)
				{
					variables[i] = Vars.Substring(i * (IPC_STRING_LENGTH - 1), Vars.Length - i * (IPC_STRING_LENGTH - 1));
				}
				else
				{
					variables[i] = "";
				}
				// Padding to 256 before encoding keeps the 256-byte write in
				// WriteStringToBinaryWriter within the array.
				variables[i] = variables[i].PadRight(IPC_STRING_LENGTH, '\0');
				WriteStringToBinaryWriter(variables[i], bw);
			}

			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);


			// 1280 shorts = ten 256-byte fields / 2.
			short[] arrData = new short[1280];
			for (int i = 0; i < arrData.Length; i++)
			{
				arrData[i] = br.ReadInt16();
			}
			mIPCPcLister.SendData(1, ref arrData[0], arrData.Length);
						
			if (cnc.Debug)
			{
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				sw.WriteLine("MxListerMessage Machine:" + Machine + " Message:[" + Machine + ";" + Data + "][" + ListName + "][" + ProgName + "][" + Vars + "]");
				sw.Close();
			}			

		}
		
		/// <summary>
		/// Asks the target list for the next row to run, from the row index in mess[3]. With no
		/// usable list it shows a message and replies WM_COMMANDFAILED; the request helpers below
		/// follow the same pattern.
		/// </summary>
		private void GetNextExeRow(string macchina, string[] mess)
		{
			ListUserCtrl lf = cnc.comLf;
			if (lf == null)
			{
				lf = GetPossibleStartedList();
			}
			if (lf == null)
			{
				MessageBox.Show("Invalid IPC Command, MS_NEXTROWTOEXEC can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
				CommandExecutionFailed();
				return;
			}

			lf.GetNextExeRowIndex(this.module, macchina, int.Parse(mess[3]));
		}

		/// <summary>
		/// Replies "OpenedListsNumber=&lt;count&gt;" through SendListData. Any exception shows a
		/// message and replies WM_COMMANDFAILED.
		/// </summary>
		private void GetOpenedListsNumber(string macchina, string[] mess)
		{
			try
			{
				string data = "OpenedListsNumber=" + cnc.OpenedLists.ToString();
				SendListData(macchina, data, "", "", "");
			}
			catch
			{
				MessageBox.Show("Invalid IPC Command, MS_OPENLISTNUMBER can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
				CommandExecutionFailed();
			}
		}

		/// <summary>
		/// mess[1] and mess[2] are optional flags: any non-zero number sets drawPod and drawOut,
		/// and blank means false. mess[3] is the row index. Non-numeric text makes int.Parse throw
		/// out of the handler.
		/// </summary>
		private void DrawRow(string macchina, string[] mess)
		{
			ListUserCtrl lf = cnc.comLf;
			if (lf == null)
			{
				lf = GetPossibleStartedList();
			}
			if (lf == null)
			{
				MessageBox.Show("Invalid IPC Command, MS_DRAWROW can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
				CommandExecutionFailed();
				return;
			}

			bool drawOut = false;
			bool drawPod = false;
			if (mess[2].Trim() != "")
			{
				drawOut = int.Parse(mess[2]) == 0 ? false : true;
			}
			if (mess[1].Trim() != "")
			{
				drawPod = int.Parse(mess[1]) == 0 ? false : true;
			}
			lf.DrawRow(int.Parse(mess[3]), drawOut, drawPod);
		}

		/// <summary>
		/// Clears the drawing on the target list.
		/// </summary>
		private void ResetDraw(string macchina, string[] mess)
		{
			ListUserCtrl lf = cnc.comLf;
			if (lf == null)
			{
				lf = GetPossibleStartedList();
			}
			if (lf == null)
			{
				MessageBox.Show("Invalid IPC Command, MS_RESETDRAW can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
				CommandExecutionFailed();
				return;
			}
			lf.ResetDraw();
		}

        /// <summary>
        /// Sends device states in chunks of 40. All 128 id and value pairs are written, 12 bytes
        /// each, so both arrays need at least 128 entries. The chunk count comes from the first
        /// slot holding -1: at slot 85, 85 / 40 = 2, so three chunks cover devices 0 to 119. If no
        /// slot holds -1, num stays 0 and one chunk is sent. The 100 ms sleep after each send
        /// blocks the calling thread.
        /// </summary>
        public void SendDeviceStatus(int[] Id, double[] Values)
        {
            ms = new MemoryStream();
            bw = new BinaryWriter(ms);

            // For each slot, the id is written first and then the value.
            for (int i = 0; i < MAX_NUM_DEV; i++)
            {
                bw.Write(Id[i]);
                bw.Write(Values[i]);
            }

            bw.Seek(0, SeekOrigin.Begin);
            BinaryReader br = new BinaryReader(ms);

            int num = 0;
            int arrlength = 240;

            short[] data = new short[arrlength];

            for (int i = 0; i < MAX_NUM_DEV; i++)
            {
                if (Id[i] == IPC_NULL_DEV_ID)
                {
                    num = i;
                    break;
                }
            }

            // num / 40 is integer division, so a marker at slot 40 gives two chunks, the second
            // starting at the marker slot.
            int Chunk = (int)Math.Floor((double)(num / IPC_MAX_NUM_DEV_MX)) + 1;

            for (int j = 0; j < Chunk; j++)
            {
                for (int i = 0; i < arrlength; i++)
                {
                    // The stream holds 1536 bytes; reads past its end become zeros. With a marker
                    // at slot 127, a fourth chunk is sent and is partly zero-filled.
                    data[i] = ms.Position < ms.Length ? br.ReadInt16() : (short)0;
                }

                mIPCWscDevicesStatus.SendData(0, ref data[0], data.Length);
                Thread.Sleep(100);
            }
        }
		
		/// <summary>
		/// Writes 14 members per pod in a fixed order and sends GplPodRec.GetByteLenght() / 2
		/// shorts per pod, so the bytes written per record must equal that length. At least one pod
		/// is needed: with none the buffer is empty and data[0] throws.
		/// </summary>
		public void SendMxRouterTable(string Machine, ListUserCtrl.GplPodRec[] MxPod)
		{
			#region make data
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			for (int i = 0; i < MxPod.Length; i++)
			{
				bw.Write(MxPod[i].qxCenter);
				bw.Write(MxPod[i].qyCenter);
				bw.Write(MxPod[i].dimXPod);
				bw.Write(MxPod[i].dimYPod);
				bw.Write(MxPod[i].dimXBase);
				bw.Write(MxPod[i].dimYBase);
				bw.Write(MxPod[i].OffsetYPodFulcrum);
				bw.Write(MxPod[i].OffsetYBaseFulcrum);
				bw.Write(MxPod[i].gradePod);
				bw.Write(MxPod[i].gradeBase);
				bw.Write(MxPod[i].type);
				bw.Write(MxPod[i].scorta);
				bw.Write(MxPod[i].OffsetXPodFulcrum);
				bw.Write(MxPod[i].OffsetXBaseFulcrum);
			}
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);

			#endregion
			int ii = ListUserCtrl.GplPodRec.GetByteLenght() / 2 * MxPod.Length;
			short[] data = new short[ii];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCPcMxRouterTable.SendData(1, ref data[0], data.Length);
		}
		
		/// <summary>
		/// Sends rail parameters as 256-character text records. First comes the global record
		/// "NewYPodReference;CentralCollision;", then one record per rail holding fifteen values,
		/// each ending in ';'. Written character by character, each record is 256 bytes, read as
		/// 128 shorts (MAX_NUM_DEV); for example, 3 rails give 4 records and 512 shorts. The
		/// StringBuilder capacity does not cut text, so a record over 256 single-byte characters
		/// shifts the records after it.
		/// </summary>
		public void SendRailsParameters()
		{
            string[] buf = new string[cnc._plainData.RailsParameters.Length + 1];

            // Parametri globali I
            buf[0] = cnc._plainData.GlobalBenchParameters.NewYPodReference + ";" + cnc._plainData.GlobalBenchParameters.CentralCollision + ";";

            buf[0] = buf[0].PadRight(IPC_STRING_LENGTH, '\0');
			for (int i = 0; i < cnc._plainData.RailsParameters.Length; i++)
			{
				WorkBed.v2.RailParameters aRail = cnc._plainData.RailsParameters[i];
				StringBuilder sb = new StringBuilder(IPC_STRING_LENGTH - 1);

				sb.Append(Conversion.DoubleToString(aRail.Length));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.Height));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.OverallDimensionXneg));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.OverallDimensionXpos));
				sb.Append(";");
				// ParkingArea and StopsPosition are sent as their integer values.
				sb.Append((int)aRail.ParkingArea);
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.RailLimitXNeg));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.RailLimitXPos));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.PodLimitYNeg));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.PodLimitYPos));
				sb.Append(";");
				sb.Append((int)aRail.StopsPosition);
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.YFirstVacuumDispenser));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.YStepVacuumDispenser));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.DiameterVacuumDispenser));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.YStepFirstVacuumDispenserFrontArea));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aRail.OffsetXDisplay));
				sb.Append(";");

				buf[i + 1] = sb.ToString();
				buf[i + 1] = buf[i + 1].PadRight(IPC_STRING_LENGTH, '\0');
			}

			#region make data
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			for (int i = 0; i < buf.Length; i++)
			{
				foreach (char c in buf[i].ToCharArray())
				{
					// scrive la stringa nello stream di dati
					bw.Write(c);
				}				
			}
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);

			#endregion
			short[] data = new short[MAX_NUM_DEV * buf.Length];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCRailsParameters.SendData(0, ref data[0], data.Length);

			if (cnc.Debug)
			{
				char[] charsToTrim = {'\0', ' ', '\t'};
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				string msg = "";
				for (int i = 0; i < buf.Length; i++)
				{
					msg += "[" + buf[i].TrimEnd(charsToTrim) + "]";
				}
				sw.WriteLine("MxRailsParameters Message:" + msg);
				sw.Close();
			}
		}
		
		/// <summary>
		/// Sends pod parameters in the same record form: one 256-character record per pod holding
		/// 22 values separated by ';'. There is no global record and no trailing ';'. For example,
		/// 2 pods give 256 shorts. With no pods the buffer is empty and data[0] throws.
		/// </summary>
		public void SendPodsParameters()
		{
			#region make data
			string[] buf = new string[cnc._plainData.PodsParameters.Length];

			for (int i = 0; i < cnc._plainData.PodsParameters.Length; i++)
			{
				WorkBed.v2.PodParameters aPod = cnc._plainData.PodsParameters[i];
				StringBuilder sb = new StringBuilder(IPC_STRING_LENGTH - 1);

				sb.Append(aPod.Name);
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.Length));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.Height));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.BaseLength));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.BaseHeight));
				sb.Append(";");
				sb.Append(aPod.AvailablePods.ToString());
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.BaseXOffset));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.BaseYOffset));
				sb.Append(";");
				// PodRotation is sent as a short number, and Turnbuckle below as 1 or 0.
				sb.Append((short)aPod.PodRotation);
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.OffsetYPodFulcrum));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.OffsetYBaseFulcrum));
				sb.Append(";");
				sb.Append((aPod.Turnbuckle) ? "1" : "0");
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.VacuumOffset));
				sb.Append(";");
				sb.Append(Conversion.DoubleToString(aPod.ShowedYOffset));				
				sb.Append(";").Append(Conversion.DoubleToString(aPod.Length2));
				sb.Append(";").Append(Conversion.DoubleToString(aPod.Height2));
				sb.Append(";").Append(Conversion.DoubleToString(aPod.OffsetX2));
				sb.Append(";").Append(Conversion.DoubleToString(aPod.OffsetY2));
				
				sb.Append(";").Append(Conversion.DoubleToString(aPod.OffsetXPodFulcrum));
				sb.Append(";").Append(Conversion.DoubleToString(aPod.OffsetXBaseFulcrum));
				sb.Append(";").Append(Conversion.DoubleToString(aPod.TicknessBase));
				sb.Append(";").Append(Conversion.DoubleToString(aPod.TicknessPod));

				buf[i] = sb.ToString();
				buf[i] = buf[i].PadRight(IPC_STRING_LENGTH, '\0');
			}

			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			for (int i = 0; i < buf.Length; i++)
			{
				foreach (char c in buf[i].ToCharArray())
				{
					// scrive la stringa nello stream di dati
					bw.Write(c);
				}
				
			}
			
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);
			#endregion
			short[] data = new short[MAX_NUM_DEV * buf.Length];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCPodsParameters.SendData(0, ref data[0], data.Length);

			if (cnc.Debug)
			{
				char[] charsToTrim = {'\0', ' ', '\t'};
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + Application.ProductName + "_mod" + module.ToString() + ".log", true);
				string msg = "";
				for (int i = 0; i < buf.Length; i++)
				{
					msg = msg + "[" + buf[i].TrimEnd(charsToTrim) + "]";
				}
				sw.WriteLine("MxPodsParameters Message:" + msg);
				sw.Close();
			}
		}
		
		/// <summary>
		/// Sends the field offsets of machine 0 only. For each field there are eight sub-fields in
		/// the order N, T, A, M, N2, T2, A2, M2, each as X offset, Y offset and kind, followed by
		/// YField, NoBattMirr and MirrBattNor as ints.
		/// </summary>
		public void SendFieldsParameters()
		{
			#region make data
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);

			for (int i = 0; i < cnc.parTech.ParMachine[0].Fields.Length; i++)
			{
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].NField.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].NField.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].NField.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].TField.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].TField.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].TField.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].AField.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].AField.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].AField.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].MField.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].MField.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].MField.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].N2Field.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].N2Field.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].N2Field.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].T2Field.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].T2Field.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].T2Field.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].A2Field.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].A2Field.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].A2Field.FieldKind);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].M2Field.OffSetX);
				bw.Write(cnc.parTech.ParMachine[0].Fields[i].M2Field.OffSetY);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].M2Field.FieldKind);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].YField);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].NoBattMirr);
				bw.Write((int)cnc.parTech.ParMachine[0].Fields[i].MirrBattNor);
			}
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);
			#endregion
			// Each field needs 172 bytes (86 shorts): eight sub-fields of X, Y and kind plus three
			// ints, which adds up when OffSetX and OffSetY are 8 bytes each. Fields.Length * 172 /
			// 2 equals that total; for example, 4 fields give 344 shorts.
			int n = cnc.parTech.ParMachine[0].Fields.Length * 172 / 2;
			short[] data = new short[n];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCFieldsParameters.SendData(1, ref data[0], data.Length);
		}
		
		/// <summary>
		/// Sends traverse data: four header values per traverse, then seven values per suction cup.
		/// The size assumes a 28-byte header (14 shorts) and 52 bytes (26 shorts) per cup, and
		/// takes the cup count from Mx[0]. Every traverse must therefore have the same number of
		/// cups: 2 traverses with 3 cups each give (14 + 78) × 2 = 184 shorts. At least one
		/// traverse is needed.
		/// </summary>
		public void SendTravMx(string Machine, ListUserCtrl.GplTravRec[] Mx)
		{
			#region make data
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			for (int i = 0; i < Mx.Length; i++)
			{
				bw.Write(Mx[i].qxTraversa);
				bw.Write(Mx[i].nVentose);
				bw.Write(Mx[i].largTraversa);
				bw.Write(Mx[i].ingTraversa);
				for (int j = 0; j < Mx[i].ventose.Length; j++)
				{
					bw.Write(Mx[i].ventose[j].qy);
					bw.Write(Mx[i].ventose[j].dimX);
					bw.Write(Mx[i].ventose[j].dimY);
					bw.Write(Mx[i].ventose[j].dimXBase);
					bw.Write(Mx[i].ventose[j].dimYBase);
					bw.Write(Mx[i].ventose[j].rotazione);
					bw.Write(Mx[i].ventose[j].scorta);
				}
			}
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);

			#endregion
			int ii = (14 + 26 * Mx[0].ventose.Length) * Mx.Length;
			short[] data = new short[ii];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCPcMxTraverse.SendData(1, ref data[0], data.Length);
		}

		/// <summary>
		/// Sends the eight lock positions, the first set and then the second. The 32 shorts read
		/// are 64 bytes, so each member must write 8 bytes.
		/// </summary>
		public void SendBlocMx(string Machine, ListUserCtrl.GplBlocchiTrav Mx)
		{
			#region make data
			ms = new MemoryStream();
			bw = new BinaryWriter(ms);
			
			bw.Write(Mx.qS);
			bw.Write(Mx.qA);
			bw.Write(Mx.qT);
			bw.Write(Mx.qR);
			
			bw.Write(Mx.qS2);
			bw.Write(Mx.qA2);
			bw.Write(Mx.qT2);
			bw.Write(Mx.qR2);
			
			
			bw.Seek(0, SeekOrigin.Begin);
			br = new BinaryReader(ms);

			#endregion
			int arrlength = 32;
			short[] data = new short[arrlength];
			for (int i = 0; i < data.Length; i++)
			{
				data[i] = br.ReadInt16();
			}
			mIPCPcMxBloc.SendData(1, ref data[0], data.Length);
		}

		/// <summary>
		/// Asks the target list for the positioning count of the row index in mess[3].
		/// </summary>
		private void GetCountRowPositioning(string macchina, string[] mess)
		{
			ListUserCtrl lf = cnc.comLf;
			if (lf == null)
			{
				lf = GetPossibleStartedList();
			}
			if (lf == null)
			{
				MessageBox.Show("Invalid IPC Command, MS_GETROWPOSITIONING can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
				CommandExecutionFailed();
				return;
			}
			lf.GetRowPositioning(this.module, macchina, int.Parse(mess[3]));
		}

		//Inserimento/eliminazione automatica zone/gruppi di lavoro
		private void DrawArea(string ipcLine)
		{
			// Reads parts 3 to 8 of the first inbound text: window mask, R, G, B, A and a Z value,
			// where an empty part counts as 0. The window count is DivCountInX × DivCountInY when
			// the bench has no rails of either kind, otherwise 8. Each window whose bit is set in
			// the mask gets the colour; for example, mask 5 (binary 101) colours windows 0 and 2.
			// A missing part or a bad number shows a message box.
			string ipcMask = "";
			string maskR = "", maskG = "", maskB = "", maskA = "", maskZ = "";
			int mask = 0, red = 0, green = 0, blue = 0, alpha = 0;
			double posZ = 0;
			// Null or empty text is ignored.
			if (string.IsNullOrEmpty(ipcLine))
			{
				return;
			}
			try
			{
				//											bit	  0	     1	    2	   3	  4	     5	    6
				ipcMask = ipcLine.Split(';')[3];		//mask->[917.5 917.5 917.5 917.5 917.5 917.5 917.5] (all windows activated)
				maskR = ipcLine.Split(';')[4];		  //R [0-255,0 or empty]
				maskG = ipcLine.Split(';')[5];		  //G [0-255,0 or empty]
				maskB = ipcLine.Split(';')[6];		  //B [0-255,0 or empty]
				maskA = ipcLine.Split(';')[7];		  //A [0-255,0 or empty]
				maskZ = ipcLine.Split(';')[8];		  //alpha [0-1,0.7 or empty]

				mask = string.IsNullOrEmpty(ipcMask) ? 0 : int.Parse(ipcMask);
				red = string.IsNullOrEmpty(maskR) ? 0 : int.Parse(maskR);
				green = string.IsNullOrEmpty(maskG) ? 0 : int.Parse(maskG);
				blue = string.IsNullOrEmpty(maskB) ? 0 : int.Parse(maskB);
				alpha = string.IsNullOrEmpty(maskA) ? 0 : int.Parse(maskA);
				posZ = string.IsNullOrEmpty(maskZ) ? 0 : double.Parse(maskZ);

				int nwins = (cnc._plainData.GlobalBenchParameters.RailsNumber_SA == 0 && cnc._plainData.GlobalBenchParameters.RailsNumber_TR == 0) ? (cnc._plainData.GlobalBenchParameters.DivCountInX * cnc._plainData.GlobalBenchParameters.DivCountInY) : 8;
				for (int i = 0; i < nwins; i++)	//7,bit0=win0,bit7=win6
				{
					if (BitUtils.IsBitSetInt32(mask, i))
					{
						// Z is passed as its absolute value.
						cnc.SetAreaWiew(i, red, green, blue, alpha, Math.Abs(posZ));
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show("Invalid IPC Command MS_DRAWAREA: mask=" + ipcMask + ", R=" + maskR + ", G=" + maskG + ", B=" + maskB + ", A=" + maskA + ", Z=" + maskZ);
			}
		}

		#region Messaggi di cambio tecnologia
		/// <summary>
		/// Replies WM_TECHNOLOGY with "machine;TECHCHANGED;1" when the technology has changed and
		/// ";0" otherwise, sent in the machine-list field.
		/// </summary>
		private void SendTechChangedAnswer(string machine)
		{			
			string techMess = cnc.IsTechnologyChanged() ? "1" : "0";
			string mess = machine + ";" + TECHCHANGED + ";" + techMess;
			SendGplIPCValueMessage(WM_TECHNOLOGY, mess, "WM_TECHNOLOGY");
		}

		/// <summary>
		/// Answers a technology query from mess[1], whose first ';' part is the tag; at least three
		/// parts are needed. The machine number is made zero-based for the machine-specific
		/// queries, so "1" becomes 0. forceTable defaults to 1 and takes the optional extra part
		/// only when it is positive: "UTE;a;b;2" gives 2, while "UTE;a;b;0" keeps 1. An unknown tag
		/// still replies, with empty text. Parse or lookup errors show a message box and send no
		/// reply.
		/// </summary>
		private void SendTechInfoAnswer(string machine, string mess)
		{
			try
			{
				int fase, chiave, prf;
				short uteA;
				int forceTable = 1;
				int macchina = Int32.Parse(machine) - 1;
				string retVal = String.Empty;
				String[] inMess = mess.Split(';');
				if (inMess.Length < 3) throw new System.Exception();

				switch (inMess[0])
				{
					case UTEATTR:
						// UTEATTR needs five parts: the tag, uteA, chiave, fase and a text. With
						// fewer, inMess[4] throws and the catch handles it.
						forceTable = ((inMess.Length > 5) && (int.Parse(inMess[5]) > 0)) ? int.Parse(inMess[5]) : forceTable;
						uteA = Int16.Parse(inMess[1]);
						chiave = Int32.Parse(inMess[2]);
						fase = Int32.Parse(inMess[3]);
						retVal = cnc.GetToolAttrInfo(uteA, chiave, fase, inMess[4], forceTable);
						break;
					case UTE:
						// UTE takes two texts, with the optional forceTable in the fourth part.
						forceTable = ((inMess.Length > 3) && (int.Parse(inMess[3]) > 0)) ? int.Parse(inMess[3]) : forceTable;
						retVal = cnc.GetToolInfo(inMess[1], inMess[2], forceTable);
						break;
					// CORR and AGGR read fase and prf as integers. HEAD reads chiave and a text,
					// and AIRQUOTE and GRIPPER take one text.
					case COOR:
						fase = Int32.Parse(inMess[1]);
						prf = Int32.Parse(inMess[2]);
						retVal = cnc.GetCorrInfo(macchina, fase, prf);
						break;
					case AGGR:
						fase = Int32.Parse(inMess[1]);
						prf = Int32.Parse(inMess[2]);
						retVal = cnc.GetAggrInfo(macchina, fase, prf);
						break;
					case HEAD:
						chiave = Int32.Parse(inMess[1]);
						retVal = cnc.GetHeadInfo(macchina, chiave, inMess[2]);
						break;
					case AIRQUOTE:
						retVal = cnc.GetAirQuoteInfo(macchina, inMess[1]);
						break;
					case GRIPPER:
						retVal = cnc.GetGrippersInfo(macchina, inMess[1]);
						break;
					default:
						break;
				}

				// The answer goes in the machine-list field of the four-field frame.
				SendGplIPCValueMessage(WM_TECHNOLOGY, retVal, "WM_TECHNOLOGY");
			}
			catch (System.Exception)
			{
				MessageBox.Show("Invalid IPC Command MS_GETTECDATA");
			}
		}
		#endregion

		/// <summary>
		/// A mask of 0 resets every area; otherwise only windows whose bit is set are reset, over
		/// the same window count as DrawArea.
		/// </summary>
		private void ResetArea(string ipcLine)
		{
			string mask = "";
			int nmask = 0;
			try
			{
				mask = ipcLine.Split(';')[3];
				// A missing or non-numeric mask ends in the catch and its message box.
				nmask = int.Parse(mask);
				if (nmask == 0)
				{
					cnc.ResetAreaWiew();
				}
				else
				{
					int nwins = (cnc._plainData.GlobalBenchParameters.RailsNumber_SA == 0 && cnc._plainData.GlobalBenchParameters.RailsNumber_TR == 0) ? (cnc._plainData.GlobalBenchParameters.DivCountInX * cnc._plainData.GlobalBenchParameters.DivCountInY) : 8;
					for (int i = 0; i < nwins; i++)	//7,bit0=win0,bit7=win6
					{
						if (BitUtils.IsBitSetInt32(nmask, i))
						{
							cnc.ResetAreaWiew(i);
						}
					}
				}
			}
			catch
			{
				MessageBox.Show("Invalid IPC Command MS_RESETAREA: mask=" + mask);
            }
		}
		#endregion

		#region Gestione dell IPC di tipo IN
		/// <summary>
		/// Each tick checks the three inbound channels in turn; the handlers wired to them in the
		/// constructor do the reading.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			mIPCGplToPC.Check();
			mIPCGplMsg.Check();
            mIPCAlive.Check();
		}

        /// <summary>
        /// Reads one 512-short command frame, turns it back into bytes and splits it into four
        /// 256-character fields. The first field is ';'-separated, with the machine in position 1
        /// and the command code in position 2. For example, "x;0;2" is MS_ONSTART for machine 1,
        /// because machine "0" is treated as "1". Requests without a usable list or in the wrong
        /// run state show a message and reply WM_COMMANDFAILED; codes without a case are ignored.
        /// </summary>
        private void mIPCGplToPC_OnIpc()
		{
			ListUserCtrl lf = null;
			short[] arrData = new short[VAL_OLE_ADDROW];
			string[] mess = new string[4];
			mIPCGplToPC.WaitData(ref arrData[0], arrData.Length);

			string retVal = "";
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			
			// Writing the shorts back restores the sender's byte order, because BinaryWriter and
			// BinaryReader both use little-endian.
			foreach (short item in arrData)
			{
				bw.Write(item);
			}
			bw.Seek(0, SeekOrigin.Begin);

			BinaryReader br = new BinaryReader(ms);
			// ReadChars decodes with the reader's default UTF-8, so 256 characters equal 256 bytes
			// only while the text is ASCII.
			retVal = new string(br.ReadChars(IPC_STRING_LENGTH));
			// Each field is cut at its first NUL, if it has one.
			mess[0] = retVal.Split('\0')[0];
			retVal = new string(br.ReadChars(IPC_STRING_LENGTH));
			mess[1] = retVal.Split('\0')[0];
			retVal = new string(br.ReadChars(IPC_STRING_LENGTH));
			mess[2] = retVal.Split('\0')[0];
			retVal = new string(br.ReadChars(IPC_STRING_LENGTH));
			mess[3] = retVal.Split('\0')[0];

			string temp = mess[0];
			string[] words = temp.Split(';');
			// A first field with fewer than three ';' parts throws here, out of the handler.
			string command = words[2];
			string macchina = words[1];
			if (macchina.Equals("0"))
			{
				macchina = "1";
			}

			int nrow, n;

			if (cnc.Debug)
			{
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + System.Windows.Forms.Application.ProductName + "_mod" + module.ToString() + ".log", true);
				sw.WriteLine("GplMessage Command:" + infoCommand(Int32.Parse(command)) + " Macchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
				sw.Close();
			}

			// A non-numeric code throws FormatException here, or earlier in the debug line when
			// cnc.Debug is set.
			int iComm = Int32.Parse(command);
			
			switch (iComm)
			{
				#region Risposta ai comandi da PLC
				// Failure reply: the machine leaves every state table, including the shared start
				// table. The board is stopped, the machine's image is cleared and the list is told
				// the machine ended.
				case MS_ONNOTHING:				//KO 
					{
						if (machinesInHold.ContainsKey(macchina)) machinesInHold.Remove(macchina);
						if (machinesInHoldSetpoint.ContainsKey(macchina)) machinesInHoldSetpoint.Remove(macchina);
						if (machinesInStart.ContainsKey(macchina)) machinesInStart.Remove(macchina);
						if (AllLineMachinesInStart.ContainsKey(macchina)) AllLineMachinesInStart.Remove(macchina);
						if (machinesInSetpoint.ContainsKey(macchina)) machinesInSetpoint.Remove(macchina);
						if (machinesInEndBegin.ContainsKey(macchina)) machinesInEndBegin.Remove(macchina);
						cnc.Stop();
						if (macCtrl != null)
						{
							macCtrl.NoImage(Int32.Parse(macchina));
							cnc.NotifyEndMachineToList(Int32.Parse(macchina), true);
						}
					}
					break;
				// Hold reply: marks the machine as held. HoldOk runs only when a list is tied to
				// the run.
				case MS_ONHOLD:					//OK Holdato con successo ma senza VAL_END
					{
						if (!machinesInHold.ContainsKey(macchina)) machinesInHold.Add(macchina, macchina);

						if (cnc.comLf != null)
						{
							cnc.HoldOk();
						}

						if (macCtrl != null)
						{
							macCtrl.SetState(Int32.Parse(macchina), Machines.MachinesControl.MachineKeyState.StateHold);
							cnc.NotifyEndMachineToList(Int32.Parse(macchina), false);
						}
					}
					break;
				// Ignored in the demo version. A start reply for a machine in hold-setpoint ends
				// that state: the machine is removed from that table and the reply is handled as
				// setpoint done. Otherwise it is a real start, which needs a list: the machine
				// leaves hold and joins both start tables before StartOk.
				case MS_ONSTART:				//OK Start con successo ma senza VAL_START
					{
						if (!cnc.DemoVersion)
						{
							if (machinesInHoldSetpoint.ContainsKey(macchina))
							{
								machinesInHoldSetpoint.Remove(macchina);

								cnc.SetpointOk();
								if (macCtrl != null)
								{
									macCtrl.SetState(Int32.Parse(macchina), Machines.MachinesControl.MachineKeyState.StateSetpoint);
									cnc.NotifyEndMachineToList(Int32.Parse(macchina), false);
								}
							}
							else
							{
								lf = cnc.comLf;
								if (lf == null) { lf = GetPossibleStartedList(); }
								if (lf == null)
								{
									MessageBox.Show("Invalid IPC Command, MS_ONSTART can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
									CommandExecutionFailed();
									return;
								}

								if (machinesInHold.ContainsKey(macchina)) machinesInHold.Remove(macchina);
								if (!machinesInStart.ContainsKey(macchina)) machinesInStart.Add(macchina, macchina);
								if (!AllLineMachinesInStart.ContainsKey(macchina)) AllLineMachinesInStart.Add(macchina, macchina);

								cnc.StartOk(lf);

								if (macCtrl != null)
								{
									macCtrl.SetState(Int32.Parse(macchina), Machines.MachinesControl.MachineKeyState.StateStart);
									cnc.NotifyEndMachineToList(Int32.Parse(macchina), false);
								}
							}
						}
					}
					break;
				case MS_ONSETPOINT:				//OK Setpoint con successo ma senza VAL_SETPOINT
					{
						if(!cnc.DemoVersion)
						{
							if (!machinesInSetpoint.ContainsKey(macchina)) machinesInSetpoint.Add(macchina, macchina);

							cnc.SetpointOk();

							if (macCtrl != null)
							{
								macCtrl.SetState(Int32.Parse(macchina), Machines.MachinesControl.MachineKeyState.StateSetpoint);
								cnc.NotifyEndMachineToList(Int32.Parse(macchina), false);
							}
						}
					}
					break;
				// The machine leaves both start tables before the count test, so the last machine
				// of any instance to finish is the one that triggers EndBegin.
				case MS_ONENDBEGIN:
					{
						if (AllLineMachinesInStart.ContainsKey(macchina)) AllLineMachinesInStart.Remove(macchina);
						if (machinesInStart.ContainsKey(macchina)) machinesInStart.Remove(macchina);
						if (macCtrl != null)
						{
							macCtrl.SetState(Int32.Parse(macchina), Machines.MachinesControl.MachineKeyState.StateEnd);
							cnc.NotifyEndMachineToList(Int32.Parse(macchina), true);
						}

						if (!machinesInEndBegin.ContainsKey(macchina)) machinesInEndBegin.Add(macchina, macchina);
						if (AllLineMachinesInStart.Count == 0)
						{
							cnc.EndBegin();
						}
					}
					break;
				// Hold-setpoint reply: marks the machine, calls HoldSetpointOk whether or not a
				// list is tied, and shows the hold state.
				case MS_ONHOLDSETPOINT:		//OK nessuna operazione, pressione del pulsante di Hold
					{
						if (!machinesInHoldSetpoint.ContainsKey(macchina)) machinesInHoldSetpoint.Add(macchina, macchina);

						cnc.HoldSetpointOk();
						if (macCtrl != null)
						{
							macCtrl.SetState(Int32.Parse(macchina), Machines.MachinesControl.MachineKeyState.StateHold);
							cnc.NotifyEndMachineToList(Int32.Parse(macchina), false);
						}
					}
					break;
				// End of list: removes the machine from the start and end-begin tables, but keeps
				// any hold entries. ListEnd runs when no machine of any instance is left in the
				// shared start table.
				case MS_ONENDLIST:
					{
						if (machinesInStart.ContainsKey(macchina)) machinesInStart.Remove(macchina);
						if (AllLineMachinesInStart.ContainsKey(macchina)) AllLineMachinesInStart.Remove(macchina);
						if (machinesInEndBegin.ContainsKey(macchina)) machinesInEndBegin.Remove(macchina);
						if (AllLineMachinesInStart.Count == 0)
						{
							cnc.ListEnd();
						}
						if (macCtrl != null)
						{
							macCtrl.NoImage(Int32.Parse(macchina));
							cnc.NotifyEndMachineToList(Int32.Parse(macchina), true);
						}
					}
					break;
				case MS_SIMULATION_ON: //OK Attiva la messa in simulazione
					{
						cnc.SimOnOk();
					}
					break;
				case MS_SIMULATION_OFF: //OK Disattiva la messa in simulazione
					{
						cnc.SimOffOk();
					}
					break;
				#endregion

				#region Comandi Diretti a PC
				// Status update: mess[1] and mess[2] are passed to the machine control as text.
				case MS_UPDATESTATUS:
					{
						if (macCtrl != null)
						{
							macCtrl.SetPiE(Int32.Parse(macchina), mess[1]);
							macCtrl.SetPW(Int32.Parse(macchina), mess[2]);
						}
					}
					break;

				case MS_GETLISTDATA:                //le richieste provenienti da PC seguon la direzione GPL->WSC
					{
						lf = cnc.comLf;
						if (lf == null) { lf = GetPossibleStartedList(); }
						if (lf == null)
						{
                            MessageBox.Show("Invalid IPC Command, MS_GETLISTDATA can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}

						n = Int32.Parse(mess[3]); //il valore in decimale è il nr di informazione richiesta (vedi ListUserControl->CommGetListData)
						lf.GetListData(this.module, macchina, n);
					}
					break;
				case MS_GETLISTREPETITIONS:        
					{
						lf = cnc.comLf;
						if (lf == null) { lf = GetPossibleStartedList(); }
						if (lf == null)
						{
                            MessageBox.Show("Invalid IPC Command, MS_GETLISTREPETITIONS can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						lf.GetListRipetitions(this.module, macchina);
					}
					break;
				case MS_GETLISTROWS:                                    
					{
						lf = cnc.comLf;
						if (lf == null) { lf = GetPossibleStartedList(); }
						if (lf == null)
						{
                            MessageBox.Show("Invalid IPC Command, MS_GETLISTROWS can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						lf.GetListRows(this.module, macchina);
					}
					break;
				case MS_DRAWROW:
					{
						DrawRow(macchina, mess);
					}
					break;
				case MS_RESETDRAW:
					{
						ResetDraw(macchina, mess);
					}
					break;
				case MS_GETCOUNTROWPOSITIONING:
					{
						GetCountRowPositioning(macchina, mess);
					}
					break;
				// Parameter requests need no list; each one is answered on its own channel.
				case MS_GETPODSPARAMETERS:
					{
						SendPodsParameters();
					}
					break;
				case MS_GETRAILSPARAMETERS:
					{
						SendRailsParameters();
					}
					break;
				case MS_GETFIELDSPARAMETERS:
					{
						SendFieldsParameters();
					}
					break;
				// Technology queries are answered on the command channel with WM_TECHNOLOGY.
				case MS_TECCHANGED:
					{
						SendTechChangedAnswer(macchina);
					}
					break;
				case MS_GETTECDATA:
					{
						SendTechInfoAnswer(macchina, mess[1]);
					}
					break;
				case MS_GETDISABLEDWORKS:
					{
						lf = cnc.comLf;
						if (lf == null) { lf = GetPossibleStartedList(); }
						if (lf == null)
						{
							MessageBox.Show("Invalid IPC Command, MS_GETDISABLEDWORKS can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						// mess[3] is the forceTable value passed to the list.
						int forceTable = int.Parse(mess[3]);
						lf.GetDisabledWorksList(module, macchina, forceTable);
					}
					break;
				case MS_GETSEQUENCEDWORKS:
					{
						//richiesta delle lavorazioni/BPs configurati su WSc e abilitati al momento
						lf = cnc.comLf;
						if (lf == null) { lf = GetPossibleStartedList(); }
						if (lf == null)
						{
							MessageBox.Show("Invalid IPC Command, MS_GETSEQUENCEDWORKS can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						int forceTable = int.Parse(mess[3]);
						lf.GetSequencedWscWorksList(module, macchina, forceTable);
					}
					break;

				// Needs a running list; it highlights work mess[2] at row mess[3].
				case MS_SETACTUALWORK:
					{
						if (cnc.comLf == null || !cnc.comLf.ListInRun)
						{
							MessageBox.Show("Invalid IPC Command, MS_SETACTUALWORK can't be processed because list in not start");
							CommandExecutionFailed();
							return;
						}
						string actualWork = mess[2];
						nrow = int.Parse(mess[3]);
						cnc.comLf.HighLightActiveWork(nrow, actualWork);
					}
					break;

				// Only with a running list; the list then sends its router table data.
				case MS_SENDMXROUTERTABLEDATA:
					if (cnc.comLf == null || !cnc.comLf.ListInRun)
					{
						MessageBox.Show("Invalid IPC Command, MS_SENDMXROUTERTABLEDATA can't be processed because the list isn't in run \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
						CommandExecutionFailed();
						return;
					}
					cnc.comLf.GetMxRouterTable(module, macchina);
					break;
					
				// Without a usable list, the answer can come from spoilboard data kept in the
				// registry when the settings allow it; otherwise the request is refused.
				case MS_GETROUTERTABLEDATA:
					lf = cnc.comLf;
					if (lf == null) { lf = GetPossibleStartedList(); }
					if (lf == null)
					{
						if (this.cnc.CncBoardSettings.SaveSpoilboardDataInRegistry)
						{
                            bool bLeft, bRight, bPods;
                            double thickLeft, thickRight, thickPods;
                            // The six values come back through out parameters and go straight into
                            // GetRouterTableInfo, which replies on the list channel.
                            cnc.LoadSpoilboardDataFromRegistry(out bLeft, out bRight, out bPods, out thickLeft, out thickRight, out thickPods);
                            GetRouterTableInfo(module, macchina, cnc.CncBoardSettings.UDM, bLeft, bRight, bPods, thickLeft, thickRight, thickPods);
                        }
                        else
                        {
                            MessageBox.Show("Invalid IPC Command, MS_GETROUTERTABLEDATA can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
                            CommandExecutionFailed();
                            return;
                        }
					}
					else
					{
						lf.GetRouterTableInfo(this.module, macchina, cnc.CncBoardSettings.UDM);
					}
					break;
					
				// Needs no list. An unknown field name in the data throws out of the handler.
				case MS_GETFICTITIUSFIELDSDATA:
					SendMxFictitiusFields(macchina);
					break;
					
				case MS_MAXIMIZECNCBOARD:
					cnc.MaxCnC();
					break;
					
				case MS_MAXIMIZEALBATROS:
					cnc.MaxAlbatros();
					break;
				
				// mess[3] is parsed and mess[1] split before the list check, so a bad row number
				// throws before any list is looked up. mess[1] holds the row values separated by
				// ';'.
				case MS_UPDATEMXLISTER:
					nrow = int.Parse(mess[3]);
					string[] rowDataIn = mess[1].Split(';');

					lf = cnc.comLf;
					if (lf == null) { lf = GetPossibleStartedList(); }
					if (lf == null)
					{
						MessageBox.Show("Invalid IPC Command, MS_UPDATEMXLISTER can't be processed because impossible activate a list \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
						CommandExecutionFailed();
						return;
					}

					lf.programList.WriteRowData(nrow, rowDataIn);
					break;

				// Starting and holding the timer only need a list tied to the run; without one
				// they reply failure without a message.
				case MS_STARTTIMER:
					if (cnc.comLf == null)
					{
						CommandExecutionFailed();
						return;
					}
					cnc.comLf.programList.StartTimer();
					break;

				// mess[2] is optional and defaults to 0; mess[3] is the row and must be numeric.
				case MS_SETEXECUTION_ROW:
					{
						if ((mess[2] == "") || (!int.TryParse(mess[2], out n)))
						{
							n = 0;
						}
						nrow = int.Parse(mess[3]);

						if (cnc.comLf == null || !cnc.comLf.ListInRun)
						{
							MessageBox.Show("Invalid IPC Command, MS_SETEXECUTION_ROW can't be processed because the list isn't in run \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						cnc.comLf.SetExecRow(nrow, n);
					}
					break;

				case MS_HOLDTIMER:
					if (cnc.comLf == null)
					{
						CommandExecutionFailed();
						return;
					}
					cnc.comLf.programList.HoldTimer();
					break;

				// mess[3] is either "row;bg;fg" with ARGB integers or "row;r;g;b;r;g;b". For
				// example, "4;-1;-16777216" gives a white background and black text, since -1 is
				// 0xFFFFFFFF and -16777216 is 0xFF000000. Any other part count is refused, and RGB
				// parts outside 0 to 255 make Color.FromArgb throw.
				case MS_SETROWCOLOR:
					{
						if (cnc.comLf == null || !cnc.comLf.ListInRun)
						{
							MessageBox.Show("Invalid IPC Command, MS_SETROWCOLOR can't be processed because the list isn't in run \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}

						string[] colorParts = mess[3].Split(';');
						if ((colorParts.Length != 3) && (colorParts.Length != 7))
						{
							MessageBox.Show("Invalid IPC Command, MS_SETROWCOLOR can't be processed for invalid data \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						nrow = int.Parse(colorParts[0]);
						Color Bk = Color.White;
						Color Tx = Color.Black;
						if (colorParts.Length == 3)
						{
							Bk = Color.FromArgb(Int32.Parse(colorParts[1]));
							Tx = Color.FromArgb(Int32.Parse(colorParts[2]));
						}
						else if (colorParts.Length == 7)
						{
							Bk = Color.FromArgb(Int32.Parse(colorParts[1]), Int32.Parse(colorParts[2]), Int32.Parse(colorParts[3]));
							Tx = Color.FromArgb(Int32.Parse(colorParts[4]), Int32.Parse(colorParts[5]), Int32.Parse(colorParts[6]));
						}
						cnc.comLf.programList.SetRowColor(nrow, Bk, Tx);
					}
					break;

				case MS_RESETROWCOLOR:
					if (cnc.comLf == null || !cnc.comLf.ListInRun)
					{
						CommandExecutionFailed();
						return;
					}

					nrow = int.Parse(mess[3]);

					cnc.comLf.programList.ResetRowColor(nrow);
					break;

				case MS_RESETROWSCOLOR:
					if (cnc.comLf == null || !cnc.comLf.ListInRun)
					{
						CommandExecutionFailed();
						return;
					}

					cnc.comLf.programList.ResetRowsColor();
					break;

				// Needs only a list tied to the run, not a running one. The row and the second
				// value default to 0 when blank or non-numeric, and a false result from the list
				// is refused.
				case MS_SENDQUOTETODISPLAY:
					{
						if (cnc.comLf == null)
						{
							MessageBox.Show("Invalid IPC Command, MS_SENDQUOTETODISPLAY can't be processed because the list isn't in run \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
						if (mess[3] == "" || !int.TryParse(mess[3], out nrow))
						{
							nrow = 0;
						}
						if (mess[2] == "" || !int.TryParse(mess[2], out n))
						{
							n = 0;
						}

						if (!cnc.comLf.SendQuoteToDisplay(nrow, n))
						{
							MessageBox.Show("Invalid IPC Command, MS_SENDQUOTETODISPLAY invalid data \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
							CommandExecutionFailed();
							return;
						}
					}
					break;

				// With no running list, the board answers from its current traverse data.
				// Otherwise the list answers for row mess[3] and value mess[2], both defaulting to
				// 0.
				case MS_SENDMXTRAVERSE:
					{
						if (cnc.comLf == null || !cnc.comLf.ListInRun)
						{
							if (!cnc.GetActualMxTrav(module, macchina))
							{
								MessageBox.Show("Invalid IPC Command, MS_SENDMXTRAVERSE invalid data \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
								CommandExecutionFailed();
								return;
							}
						}
						else
						{
							if (mess[3] == "" || !int.TryParse(mess[3], out nrow))
							{
								nrow = 0;
							}
							if (mess[2] == "" || !int.TryParse(mess[2], out n))
							{
								n = 0;
							}

							if (!cnc.comLf.GetMxTrav(module, macchina, nrow, n))
							{
								MessageBox.Show("Invalid IPC Command, MS_SENDMXTRAVERSE invalid data \nMacchine:" + macchina + " Message:[" + mess[0] + "][" + mess[1] + "][" + mess[2] + "][" + mess[3] + "]");
								CommandExecutionFailed();
								return;
							}
						}
					}
					break;

				// Silently ignored without a list or with the laser disabled. A numeric mess[2]
				// selects the overload that takes it.
				case MS_HPGLTOLASER:
					if (cnc.comLf == null || !cnc.laserEnable) { break; }

					nrow = int.Parse(mess[3]);
					if (int.TryParse(mess[2], out n))
					{
						cnc.SendProgramToLaser(cnc.comLf, nrow, n);
					}
					else
					{
						cnc.SendProgramToLaser(cnc.comLf, nrow);
					}

					break;
				case MS_OFFLASER:
					if (cnc.laserEnable)
					{
						cnc.SendLaserOff();
					}
					break;

				// Refused while a list runs. A first ';' part of "1" in mess[1] selects real
				// references, and mess[2] passes the reference text.
				case MS_FIELDSABILITATION:
					{
						if (cnc.comLf != null && cnc.comLf.ListInRun)
						{
							MessageBox.Show("Invalid IPC Command, MS_FIELDSABILITATION can't be processed because list in start");
							CommandExecutionFailed();
							return;
						}

						string[] Muri = mess[1].Split(';');
                        bool bReali = (Muri[0] == "1");
						string strRef = mess[2];
						cnc.SetAbilitationsRef(bReali, strRef);
					}
					break;

				case MS_NEXTROWTOEXEC:
					GetNextExeRow(macchina, mess);
					break;

				case MS_OPENEDLISTSNUMBER:
					GetOpenedListsNumber(macchina, mess);
					break;

				// mess[3] holds one ARGB integer or three RGB parts. Any other count leaves the
				// colour unchanged and sends no failure reply.
				case MS_SETEXECOLOR:
					{
						if (cnc.comLf != null && cnc.comLf.ListInRun)
						{
							string[] colorParams = mess[3].Split(';');
							if (colorParams.Length == 1)
							{
								cnc.comLf.programList.BkColorExecution = Color.FromArgb(Int32.Parse(colorParams[0]));
							}
							else if (colorParams.Length == 3)
							{
								cnc.comLf.programList.BkColorExecution = Color.FromArgb(Int32.Parse(colorParams[0]), Int32.Parse(colorParams[1]), Int32.Parse(colorParams[2]));
							}
							else
							{
								break;
							}
						}
						else
						{
							MessageBox.Show("Invalid IPC Command, MS_SETEXECOLOR can't be processed because list isn't in start");
							CommandExecutionFailed();
							return;
						}
					}
					break;

				// Refused while a list runs; otherwise the executed values of the active list are
				// reset.
				case MS_RESETEXECUTEDINFO:
					if (cnc.comLf != null && cnc.comLf.ListInRun)
					{
						MessageBox.Show("Invalid IPC Command, MS_RESETEXECUTEDINFO can't be processed because list in start");
						CommandExecutionFailed();
						return;
					}

					cnc.ResetExecutedValuesOnActiveList();
					break;

				// Ignored without a list. DrawArea gets the whole first field, because its data
				// follows the command code there, and the bench display is refreshed afterwards.
				case MS_DRAWAREA:
					{
						if (cnc.comLf == null) {break;}
						DrawArea(mess[0]);
						cnc.BenchCtrl.UpdateDisplay();
					}
					break;
					
				case MS_RESETAREA:
					if (cnc.comLf == null) {break;}
					ResetArea(mess[0]);
					break;
                    
				// Refused only when a list exists and is not running; with no list at all, the
				// drawing still goes ahead.
				case MS_DRAWNEWPOSITIONING:
					
					if (cnc.comLf != null && !cnc.comLf.ListInRun)
					{
						MessageBox.Show("Invalid IPC Command, MS_DRAWNEWPOSITIONING can't be processed because list in not start");
						CommandExecutionFailed();
						return;
					}
					
					// Fields 1 to 3 are passed as the rail data; a false result means they could
					// not be read.
					if (!cnc.DrawNewPositioning(new string[] { mess[1], mess[2], mess[3] }))
					{
						MessageBox.Show("Invalid IPC Command, MS_DRAWNEWPOSITIONING can't be processed because rail info is not well formatted");
						CommandExecutionFailed();
						return;
					}
					break;
					
				// Same state rule as above; mess[2] defaults to 0 and mess[3] is the row.
				case MS_DRAWPOSITIONING:
					
					if (cnc.comLf != null && !cnc.comLf.ListInRun)
					{
						MessageBox.Show("Invalid IPC Command, MS_DRAWPOSITIONING can't be processed because list in not start");
						CommandExecutionFailed();
						return;
					}

					if (mess[2] == "" || !int.TryParse(mess[2], out n))
					{
						n = 0;
					}
					nrow = int.Parse(mess[3]);
					cnc.DrawPositioning(nrow, n);
					break;
					
				case MS_GET_REPETITION_INDEXES:
					nrow = int.Parse(mess[3]);

					lf = cnc.comLf;
					if(lf == null) { lf = GetPossibleStartedList();}
					if(lf == null)
					{
						MessageBox.Show("Invalid IPC Command, MS_GET_REPETITION_INDEXES can't be processed because list in not start");
						CommandExecutionFailed();
						return;
					}
					lf.GetRepetitionIndex(module, macchina, nrow);
					break;
				
				case MS_UPDATE_DATA_PROG:
					nrow = int.Parse(mess[3]);

					lf = cnc.comLf;
					if(lf == null){lf = GetPossibleStartedList();}
					if(lf == null)
					{
						MessageBox.Show("Invalid IPC Command, MS_UPDATE_DATA_PROG can't be processed because list in not start");
						CommandExecutionFailed();
						return;
					}
					lf.UpdateDataLine(nrow);
					break;

				case MS_OPEN_SYNNOPTIC:
					cnc.OpenSynoptic(mess[3]);
					break;
					
				case MS_SELECT_TAB:
					cnc.SelectWscTab(mess[3]);
					break;
				
				// mess[3] must be an integer; otherwise a message shows the value and no reply is
				// sent.
				case MS_SET_EMUL_FREQ:
					if (int.TryParse(mess[3], out n))
					{
						cnc.SetEmulFreq(n);
					}
					else
					{
						MessageBox.Show("Invalid acceleration factor: " + mess[3]);
					}
					break;

				// The three fields are joined with ';' and parsed by the board. On success,
				// parTech is loaded, updated and saved in that order, so the new offsets are
				// applied to freshly loaded parameters and then stored. A parse failure replies
				// WM_COMMANDFAILED.
				case MS_SET_FIELDS_OFFSET:
				{
					string fieldNewOffsets = mess[1] + ";" + mess[2] + ";" + mess[3];
					string[] feildParameterStrings;
					CadGeos.v2.CAD_PNT2D[] updatedFieldParameters;
					if ((!string.IsNullOrEmpty(fieldNewOffsets)) && cnc.LoadFieldsData(fieldNewOffsets, out feildParameterStrings, out updatedFieldParameters))
					{
						cnc.parTech.Load();
						cnc.UpdateFieldsOffset(feildParameterStrings, updatedFieldParameters);
						cnc.parTech.Save();
					}
					else
					{
						CommandExecutionFailed();
					}
				}
				break;
				#endregion
			}
		}

        /// <summary>
        /// Reads one 256-short message box frame: 512 bytes split into two 256-byte halves, decoded
        /// with the same encoding rule as WriteStringToBinaryWriter. The first half is a header
        /// "id;machine;style;text..." cut at its first NUL. Header parts from the fourth on are
        /// rejoined with ';' and placed before the second half. For example, "12;1;E:OC;Part A;B"
        /// with an empty second half shows "Part A;B" with OKCancel, the Hand icon and Button1. The
        /// header needs at least three parts, or indexing throws.
        /// </summary>
        private void mIPCGplMsg_OnIpc()
		{
			//aggiunge alla lista dei messaggi da presentare con msgbox() un nuovo messaggio
			short[] arrData = new short[IPC_STRING_LENGTH];
			mIPCGplMsg.WaitData(ref arrData[0], arrData.Length);

			string retVal = "";
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);
			foreach (short item in arrData)
			{
				bw.Write(item);
			}
			bw.Seek(0, SeekOrigin.Begin);

			BinaryReader br = new BinaryReader(ms);

			//inizio messaggi lettura e decodifica
			Encoding enc = null;
			if (unicodeConversion)
			{
				enc = System.Text.Encoding.UTF8;
			}
			else
			{
				// get the operating system code page
				string langCode = GetLanguageCode();
				CultureInfo ci = GetCulture(langCode.ToUpperInvariant()); ;
				enc = System.Text.Encoding.GetEncoding(ci.TextInfo.ANSICodePage);
			}
			//primo messaggio
			byte[] byteACapo = br.ReadBytes(IPC_STRING_LENGTH);
			retVal = enc.GetString(byteACapo);
			retVal = retVal.Split('\0')[0];
			retVal = retVal.Trim();
			string buffer = retVal;

			//secondo messaggio
			byteACapo = br.ReadBytes(IPC_STRING_LENGTH);
			retVal = enc.GetString(byteACapo);
			retVal = retVal.Trim();
			string message = retVal;

			// An empty header is dropped; in debug mode it is logged to the _mod0 file.
			if (buffer == "")
			{
				//comando non ammesso
				if (cnc.Debug)
				{
					sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + System.Windows.Forms.Application.ProductName + "_mod0.log", true);
					sw.WriteLine("GplMsgBoxShow INVALID MESSAGE! command:[" + buffer + "] Message:[" + message + "]");
					sw.Close();
				}
				return;
			}

			//definizione messaggio
			string[] words = buffer.Split(';');
			string messageID = words[0]; //progressivo di errore

			string machine = words[1];

			string messType = words[2];

			//incapsulamento di carriage return in stringa due puo' contenre ';' di stringa uno quindi va tagliata e un colona va rimessa al suo posto
			string dummyStr = "";

			// Parts from index 3 on are rejoined and the last ';' removed, which restores any ';'
			// the text itself contained.
			for (int i = 3; i < words.Length; i++)
			{
				dummyStr = dummyStr + words[i] + ";";
			}
			if (!string.IsNullOrEmpty(dummyStr))
			{
				dummyStr = dummyStr.Substring(0, dummyStr.Length - 1);
			}
			message = dummyStr + message;

			// In debug mode the log file is named after the message id, and the line is written
			// only when the id has no character that is invalid in a file name.
			if (cnc.Debug && (messageID.IndexOfAny(Path.GetInvalidFileNameChars()) < 0))
			{
				sw = new StreamWriter(TpaIni.GetDirTmp() + "\\" + System.Windows.Forms.Application.ProductName + "_mod" + messageID.ToString() + ".log", true);
				sw.WriteLine("GplMsgBoxShow  Macchina:" + machine + " Message:[" + buffer + "][" + message + "]");
				sw.Close();
			}

			// The board shows the box, given the module number and the three styles decoded from
			// the style part.
			cnc.ShowMess(messageID, module, machine, MessButtStyle(messType), MessIcoStyle(messType), MessDefStyle(messType), message);
		}
		#endregion
	}
}
