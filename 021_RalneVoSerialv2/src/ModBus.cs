/*
 * Drives a Modbus ASCII master over an Rs232 port. For each enabled row of a caller-supplied
 * two-dimensional command table it builds a binary frame, turns it into colon-prefixed hex text
 * with an LRC and CR LF, sends it, and waits for a reply ending in CR LF. SendInfoModBus sends
 * frames laid out as multi-register writes, with values taken from the same row of a data table.
 * ReadInfoModBus sends register reads and stores the decoded words back into the data table. Both
 * share instance buffers and counters that are sized per row, so the send, the ReadResponse method
 * and the Verify method must run in that order. Each processed row gets its comReturn code and a
 * done flag written back, and retries, failures and optional successes go to a size-limited debug
 * file.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace RalneVo.Serial.v2
{
	/// <summary>
	/// Every buffer, counter and setting is an instance field, so each row's exchange overwrites
	/// the state of the previous one.
	/// </summary>
	public class ModBus
	{
		/// <summary>
		/// Two-byte holder: VBFixedArray(1) declares bounds 0 to 1, which Initialize matches by
		/// allocating two bytes.
		/// </summary>
		private struct structRegData
		{
			[VBFixedArray(1)]
			public byte[] data;

			public void Initialize()
			{
				this.data = new byte[2];
			}
		}

		/// <summary>
		/// Column offsets in each command row, counted from the table's lower bound in dimension 2.
		/// 0 enables the row and 1 receives the done flag. 2 to 5 give slave address, function
		/// code, starting address and register count, and 6 receives the comReturn result.
		/// </summary>
		public enum colHead
		{
			colAbilSend,
			colDone,
			colSlaveAddr,
			colFunction,
			colStartingAddress,
			colNumRegister,
			colComReturn
		}

		/// <summary>
		/// Per-row outcome written into colComReturn. comNullRegisterNumber comes only from
		/// SendInfoModBus when the count is zero, and no frame is sent.
		/// </summary>
		public enum comReturn
		{
			comOk,
			comNoResponse,
			comLRCError,
			comBadResponse,
			comNullRegisterNumber,
		}

		/// <summary>
		/// Hex-text frame last built; InviaSuSeriale resends it unchanged on every retry.
		/// </summary>
		private string m_strToSend;

		/// <summary>
		/// Reply text collected by DoWaitResponse and cut just after the first CR LF; it is empty
		/// when nothing arrived before the timeout.
		/// </summary>
		private string m_StrReceive;

		private string m_StrReceivePrec;

		/// <summary>
		/// Binary request: index 0 holds the colon (58), then the frame bytes, LRC, CR and LF; its
		/// length differs between write and read calls.
		/// </summary>
		private byte[] m_abOutHexByte;

		/// <summary>
		/// Hex-text form of m_abOutHexByte; the Verify methods compare replies against it and the
		/// log dumps it.
		/// </summary>
		private byte[] m_abOutAsciiByte;

		/// <summary>
		/// Reply decoded back to bytes in the same layout as the outgoing binary buffer; the LRC
		/// check runs over it.
		/// </summary>
		private byte[] m_abInHexByte;

		/// <summary>
		/// Raw reply characters copied from m_StrReceive; its fixed length decides how many
		/// characters are parsed.
		/// </summary>
		private byte[] m_abInAsciiByte;

		/// <summary>
		/// Enables logging of successful rows; retries and exceptions are logged whatever its
		/// value.
		/// </summary>
		private bool m_fDebug;

		private string m_strDebugFile;

		/// <summary>
		/// Resends allowed after the first attempt before a ReadResponse method gives up.
		/// </summary>
		private short m_nRetry;

		private int m_msWait;

		/// <summary>
		/// Pause in milliseconds before each resend and after each row's exchange.
		/// </summary>
		private int m_msPause;

		/// <summary>
		/// True when the slave address is 0. No reply is then awaited, the write is reported comOk,
		/// and log entries carry a BROADCAST marker in place of the response dump.
		/// </summary>
		private bool m_Broadcast;

		/// <summary>
		/// Replaced by the caller's port at the start of SendInfoModBus and ReadInfoModBus.
		/// </summary>
		private Rs232 m_CommPort;

		private ModBus.comReturn m_nRetResponse;

		private short m_nMinRowCmd;

		private short m_nMaxRowCmd;

		private short m_nMinColCmd;

		private short m_nMaxColCmd;

		private short m_nMinRowData;

		/// <summary>
		/// Column cursor into the data table, advanced by one per register while a write frame is
		/// filled.
		/// </summary>
		private short m_nMinColData;

		private short m_nMaxColdata;

		/// <summary>
		/// Output position cursor in the write data loop, stepping 1, 3, 5 and so on.
		/// </summary>
		private short m_nRegister;

		/// <summary>
		/// Register count N of the current row; every buffer length and reply index is derived from
		/// it.
		/// </summary>
		private short m_nTotRegister;

		private short m_nLenStrOutHex;

		private short m_nLenStrOutAscii;

		private short m_nLenStrInHex;

		private short m_nLenStrInAscii;

		/// <summary>
		/// ASCII code of the colon that starts every frame; the code writes the literal 58
		/// directly.
		/// </summary>
		private const short cmdStart = 58;

		/// <summary>
		/// Size of the binary read request, matching the literal 10 used in ReadInfoModBus.
		/// </summary>
		private const short DIM_BUFFER_QUERY = 10;

		/// <summary>
		/// Fixed part of the binary write request; SendInfoModBus allocates 11 + 2N.
		/// </summary>
		private const short DIM_BUFFER_SEND = 11;

		/// <summary>
		/// Reply to a write: 10 bytes binary and 17 characters of text, as allocated in
		/// SendInfoModBus.
		/// </summary>
		private const short DIM_RESPONSE_TO_SEND_HEX = 10;

		private const short DIM_RESPONSE_TO_SEND_ASCII = 17;

		/// <summary>
		/// Fixed parts of a read reply, which ReadInfoModBus grows to 7 + 2N bytes and 11 + 4N
		/// characters.
		/// </summary>
		private const short DIM_RESPONSE_TO_QUERY_HEX = 7;

		private const short DIM_RESPONSE_TO_QUERY_ASCII = 11;

		/// <summary>
		/// Value written into colDone once a row has been processed.
		/// </summary>
		private const short OP_DONE = 1;

		private const string MESS_COMMAND = "Command Message:";

		private const string MESS_RESPONSE = "Response Message:";

		private const string MESS_OK = "Trasmission OK";

		private const string MESS_NREGISTRY_NULL = "NULL Registrers Number!!!";

		private const string MESS_NORESPONSE = "Device No Response!!!";

		private const string MESS_LRC_ERROR = "LRC Error!!!";

		private const string MESS_RESPONSE_NOK = "Unknow Response!!!";

		/// <summary>
		/// Debug file limit in bytes; AggiornaFileDiErrori stops appending once the file reaches
		/// it.
		/// </summary>
		private const int MAX_BYTE_REPORTFILE = 409600;

		private const short MAXDATA = 30;

		/// <summary>
		/// Attempt counters for ReadResponseFromSend and ReadResponseFromRead, reset to zero at the
		/// start of each.
		/// </summary>
		private short m_nErrRetry;

		private short m_nErrRetryRead;

		/// <summary>
		/// Milliseconds since system start as a 32-bit count that wraps. DoWaitResponse subtracts
		/// two readings unchecked, so the elapsed time stays correct across the wrap.
		/// </summary>
		private static int GetTickCount()
		{
			return WinApi.Kernel32.GetTickCount();
		}

		/// <summary>
		/// Stores the LRC in the last of nByte positions, computed over positions 1 to nByte - 2;
		/// index 0, the colon, is skipped.
		/// </summary>
		private void AddLRC(ref byte[] str_Renamed, short nByte)
		{
			checked
			{
				str_Renamed[nByte - 1] = this.LRC(ref str_Renamed, (short)(nByte - 1));
			}
		}

		/// <summary>
		/// Returns the two's complement of the 8-bit sum of bytes 1 to nByte - 1, so adding it to
		/// those bytes gives 0 mod 256. Example with nByte = 7 and bytes 01 03 00 00 00 0A: the sum
		/// is 14, so the result is 256 - 14 = 242 (0xF2).
		/// </summary>
		private byte LRC(ref byte[] str_Renamed, short nByte)
		{
			byte result;
			byte b = 0;
			short num = 1;
			nByte -= 1;
			while (nByte > 0)
			{
				// Wrapping add done by hand: subtracting 256 on overflow keeps b within 0..255.
				if ((int)b + (int)((short)str_Renamed[(int)num]) > 255)
				{
					b = (byte)(-256 + (int)b + (int)((short)str_Renamed[(int)num]));
				}
				else
				{
					b = (byte)((int)b + (int)((short)str_Renamed[(int)num]));
				}
				num += 1;
				nByte -= 1;
			}
			// A zero sum must stay zero, since 255 - 0 + 1 would be 256 and not fit a byte.
			if (b == 0)
			{
				result = 0;
			}
			else
			{
				result = (byte)(255 - (int)b + 1);
			}
			return result;
		}

		/// <summary>
		/// Computes the LRC of hex text such as ":010300". A colon is added if missing, each
		/// following digit pair is decoded to one byte, and LRC runs over those bytes. For
		/// ":010300" the bytes 01 03 00 sum to 4, giving 252 (0xFC). Empty input returns 0.
		/// </summary>
		public byte LRCfromASCIIString(string strBuffer)
		{
			byte result;
			byte[] array;
			byte[] array2;
			if (Strings.Len(strBuffer) == 0)
			{
				result = 0;
			}
			else
			{
				if (Operators.CompareString(Strings.Left(strBuffer, 1), ":", false) != 0)
				{
					strBuffer = ":" + strBuffer;
				}
				array = new byte[checked(Strings.Len(strBuffer) - 1 + 1)];
				// Index 0 keeps the colon and each further slot takes one digit pair, so (length -
				// 1) / 2 slots follow it.
				array2 = new byte[checked((int)Math.Round((double)(Strings.Len(strBuffer) - 1) / 2.0) + 1)];
				Bytes.StrToBytes(ref array, ref strBuffer);
				array2[0] = array[0];
				int num = Information.UBound(array2, 1);
				int num2 = 1;
				while (num2 <= num)
				{
					// Pair k sits at character positions 2k - 1 and 2k; the "&H" prefix makes
					// ToShort read them as hex.
					array2[num2] = checked((byte)Conversions.ToShort("&H" + Conversions.ToString(Strings.Chr((int)array[1 + (num2 - 1) * 2])) + Conversions.ToString(Strings.Chr((int)array[2 + (num2 - 1) * 2]))));
					num2 += 1;
				}
				// Passing UBound + 1 makes LRC cover every decoded byte from index 1.
				result = this.LRC(ref array2, checked((short)(Information.UBound(array2, 1) + 1)));
			}
			return result;
		}

		/// <summary>
		/// Runs every enabled row of MxCommand as a write. It builds the frame from columns 2 to 5,
		/// takes N values from the same row of MxData starting at its lowest column, sends, and
		/// records the result in columns 6 and 1. It returns false only when an exception ends the
		/// loop, which leaves later rows unprocessed; per-row failures are reported through column
		/// 6.
		/// </summary>
		public bool SendInfoModBus(ref Rs232 CommPort, ref object MxCommand, ref object MxData, int numRetry, int ms, int msPause, bool fDebug, string strDebugFile)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				this.m_fDebug = fDebug;
				this.m_strDebugFile = strDebugFile;
				this.m_nRetry = checked((short)numRetry);
				this.m_msWait = ms;
				this.m_msPause = msPause;
				this.m_CommPort = CommPort;
				// Bounds are read rather than assumed, so tables may start at 0 or 1 in either
				// dimension.
				this.m_nMinRowCmd = checked((short)Information.LBound((Array)MxCommand, 1));
				this.m_nMaxRowCmd = checked((short)Information.UBound((Array)MxCommand, 1));
				this.m_nMinColCmd = checked((short)Information.LBound((Array)MxCommand, 2));
				this.m_nMaxColCmd = checked((short)Information.UBound((Array)MxCommand, 2));
				short num = this.m_nMinRowCmd;
				short lastRow = this.m_nMaxRowCmd;
				short row = num;
				while ((int)row <= (int)lastRow)
				{
					// Rows whose colAbilSend is false are skipped and keep their previous status
					// columns.
					if (Conversions.ToBoolean(NewLateBinding.LateIndexGet(MxCommand, new object[]
					{
						row,
						checked((int)this.m_nMinColCmd + 0)
					}, null)))
					{
						this.m_nTotRegister = Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 5)
						}, null));
						// Text length is the colon, two hex characters for each of the 8 + 2N
						// bytes from address to LRC, and CR LF, i.e. 19 + 4N; for N = 2 that is
						// 27.
						this.m_nLenStrOutAscii = checked((short)((11 + (int)this.m_nTotRegister * 2) * 2 - 3));
						// Binary layout: colon, address, function, start (2), count (2), byte
						// count, 2N data bytes, LRC, CR, LF, giving 11 + 2N bytes.
						this.m_nLenStrOutHex = checked((short)(11 + (int)this.m_nTotRegister * 2));
						this.m_abOutHexByte = new byte[checked((int)this.m_nLenStrOutHex - 1 + 1)];
						this.m_abOutAsciiByte = new byte[checked((int)this.m_nLenStrOutAscii - 1 + 1)];
						this.m_abInHexByte = new byte[10];
						this.m_abInAsciiByte = new byte[17];
						this.m_abOutHexByte[0] = 58;
						// Checked conversion, so an address above 255 throws and is caught below.
						this.m_abOutHexByte[1] = checked((byte)Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 2)
						}, null)));
						if ((int)this.m_abOutHexByte[1] == 0)
						{
							this.m_Broadcast = true;
						}
						else
						{
							this.m_Broadcast = false;
						}
						this.m_abOutHexByte[2] = checked((byte)Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 3)
						}, null)));
						// The starting address is split high byte first, as the frame carries it.
						this.m_abOutHexByte[3] = Bytes.HiByte(Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 4)
						}, null)));
						this.m_abOutHexByte[4] = Bytes.LoByte(Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 4)
						}, null)));
						if (this.m_nTotRegister != 0)
						{
							this.m_abOutHexByte[5] = Bytes.HiByte(this.m_nTotRegister);
							this.m_abOutHexByte[6] = Bytes.LoByte(this.m_nTotRegister);
							// The byte count is 2N, checked, so N above 127 throws.
							this.m_abOutHexByte[7] = checked((byte)((int)this.m_nTotRegister * 2));
							this.m_nMinColData = checked((short)Information.LBound((Array)MxData, 2));
							this.m_nRegister = 1;
							short num4 = checked((short)((int)this.m_nTotRegister * 2));
							// m_nRegister walks 1, 3, 5 and so on, so register k lands at
							// positions 6 + 2k and 7 + 2k, high byte first; N = 2 fills positions
							// 8 and 9, then 10 and 11.
							while ((int)this.m_nRegister <= (int)num4)
							{
								this.m_abOutHexByte[checked(7 + (int)this.m_nRegister)] = Bytes.HiByte(Conversions.ToShort(NewLateBinding.LateIndexGet(MxData, new object[]
								{
									row,
									this.m_nMinColData
								}, null)));
								this.m_abOutHexByte[checked(8 + (int)this.m_nRegister)] = Bytes.LoByte(Conversions.ToShort(NewLateBinding.LateIndexGet(MxData, new object[]
								{
									row,
									this.m_nMinColData
								}, null)));
								this.m_nMinColData = checked((short)((int)this.m_nMinColData + 1));
								this.m_nRegister = checked((short)unchecked((int)this.m_nRegister + 2));
							}
							// AddLRC with 9 + 2N puts the LRC at position 8 + 2N, summed over
							// positions 1 to 7 + 2N.
							this.AddLRC(ref this.m_abOutHexByte, checked((short)(9 + (int)this.m_nTotRegister * 2)));
							this.m_abOutHexByte[checked(9 + (int)this.m_nTotRegister * 2)] = 13;
							this.m_abOutHexByte[checked(9 + (int)this.m_nTotRegister * 2 + 1)] = 10;
							// The colon and the trailing CR LF are copied raw; only the bytes
							// between them become hex text.
							this.m_abOutAsciiByte[0] = this.m_abOutHexByte[0];
							checked
							{
								this.m_abOutAsciiByte[(int)(this.m_nLenStrOutAscii - 2)] = this.m_abOutHexByte[9 + (int)this.m_nTotRegister * 2];
							}
							checked
							{
								this.m_abOutAsciiByte[(int)(this.m_nLenStrOutAscii - 1)] = this.m_abOutHexByte[9 + (int)this.m_nTotRegister * 2 + 1];
							}
							// num5 walks binary positions 1 to 8 + 2N while num6 walks text
							// positions in steps of 2.
							short num5 = 1;
							unchecked
							{
								short num6 = 1;
								short num7 = checked((short)(Information.UBound(this.m_abOutAsciiByte, 1) - 2));
								while ((int)num6 <= (int)num7)
								{
									// Hex() returns uppercase digits without padding, so a "0" is
									// prefixed and the last two characters kept. For example, 0x0A
									// becomes "0A", giving '0' here and 'A' on the next line.
									this.m_abOutAsciiByte[(int)num6] = checked((byte)Strings.Asc(Strings.Right(Strings.Left(Strings.Right("0" + Conversion.Hex((int)this.m_abOutHexByte[(int)num5]), 2), 1), 1)));
									checked
									{
										this.m_abOutAsciiByte[(int)(num6 + 1)] = (byte)Strings.Asc(Strings.Right("0" + Conversion.Hex((int)this.m_abOutHexByte[(int)num5]), 1));
									}
									num5 = checked((short)((int)num5 + 1));
									num6 += 2;
								}
							}
							this.m_strToSend = "";
							this.m_strToSend = Strings.Space((int)this.m_nLenStrOutAscii - 1);
							this.m_strToSend = Bytes.BytesToStr(ref this.m_abOutAsciiByte);
							this.m_strToSend = Strings.Left(this.m_strToSend, (int)this.m_nLenStrOutAscii);
							// ReadResponseFromSend parses the text that InviaSuSeriale leaves in
							// m_StrReceive, so it must follow the send.
							this.InviaSuSeriale();
							this.m_nRetResponse = this.ReadResponseFromSend();
						}
						else
						{
							this.m_abOutHexByte[5] = 0;
							this.m_abOutHexByte[6] = 0;
							this.m_abOutHexByte[7] = 0;
							this.m_nRetResponse = ModBus.comReturn.comNullRegisterNumber;
						}
						// The result code goes into colComReturn, then 1 into colDone.
						NewLateBinding.LateIndexSet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 6),
							this.m_nRetResponse
						}, null);
						NewLateBinding.LateIndexSet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 1),
							(short)1
						}, null);
						// Successful rows are logged here only in debug mode; failures were
						// already logged during the retries.
						if (this.m_fDebug && this.m_nRetResponse == ModBus.comReturn.comOk)
						{
							string strErrore = "Trasmission OK";
							short nRetry = 0;
							this.AggiornaFileDiErrori(ref strErrore, ref nRetry);
						}
					}
					row = checked((short)unchecked(row + 1));
				}
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				string strErrore = "Function:SendInfoModBus, Error:" + Information.Err().Description;
				short nRetry = 0;
				this.AggiornaFileDiErrori(ref strErrore, ref nRetry);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Runs every enabled row as a read of N registers from the starting address. A verified
		/// reply fills data[row, 0..N-1] with the decoded words. The return value and the status
		/// columns behave as in SendInfoModBus.
		/// </summary>
		public bool ReadInfoModBus(ref Rs232 CommPort, ref object MxCommand, ref object data, ref short numRetry, ref int ms, ref int msPause, ref bool fDebug, ref string strDebugFile)
		{
			ProjectData.ClearProjectError();
			bool result;
			try
			{
				this.m_fDebug = fDebug;
				this.m_strDebugFile = strDebugFile;
				this.m_nRetry = numRetry;
				this.m_msWait = ms;
				this.m_msPause = msPause;
				this.m_CommPort = CommPort;
				this.m_nMinRowCmd = checked((short)Information.LBound((Array)MxCommand, 1));
				this.m_nMaxRowCmd = checked((short)Information.UBound((Array)MxCommand, 1));
				this.m_nMinColCmd = checked((short)Information.LBound((Array)MxCommand, 2));
				this.m_nMaxColCmd = checked((short)Information.UBound((Array)MxCommand, 2));
				short num = this.m_nMinRowCmd;
				short lastRow = this.m_nMaxRowCmd;
				short row = num;
				while ((int)row <= (int)lastRow)
				{
					if (Conversions.ToBoolean(NewLateBinding.LateIndexGet(MxCommand, new object[]
					{
						row,
						checked((int)this.m_nMinColCmd + 0)
					}, null)))
					{
						this.m_nTotRegister = Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 5)
						}, null));
						// The request has a fixed size: colon, address, function, start (2), count
						// (2), LRC, CR and LF, giving 10 bytes and 17 characters.
						this.m_nLenStrOutAscii = 17;
						this.m_nLenStrOutHex = 10;
						this.m_abOutHexByte = new byte[checked((int)this.m_nLenStrOutHex - 1 + 1)];
						this.m_abOutAsciiByte = new byte[checked((int)this.m_nLenStrOutAscii - 1 + 1)];
						// Reply layout: colon, address, function, byte count, 2N data bytes, LRC,
						// CR and LF, giving 7 + 2N bytes and 11 + 4N characters; for N = 3 that is
						// 13 and 23.
						this.m_abInHexByte = new byte[checked((int)(7 + this.m_nTotRegister * 2) - 1 + 1)];
						this.m_abInAsciiByte = new byte[checked((int)(11 + this.m_nTotRegister * 4) - 1 + 1)];
						this.m_abOutHexByte[0] = 58;
						this.m_abOutHexByte[1] = checked((byte)Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 2)
						}, null)));
						this.m_abOutHexByte[2] = checked((byte)Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 3)
						}, null)));
						this.m_abOutHexByte[3] = Bytes.HiByte(Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 4)
						}, null)));
						this.m_abOutHexByte[4] = Bytes.LoByte(Conversions.ToShort(NewLateBinding.LateIndexGet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 4)
						}, null)));
						this.m_abOutHexByte[5] = Bytes.HiByte(this.m_nTotRegister);
						this.m_abOutHexByte[6] = Bytes.LoByte(this.m_nTotRegister);
						// LRC goes at position 7, computed over positions 1 to 6.
						this.AddLRC(ref this.m_abOutHexByte, 8);
						this.m_abOutHexByte[8] = 13;
						this.m_abOutHexByte[9] = 10;
						this.m_abOutAsciiByte[0] = this.m_abOutHexByte[0];
						this.m_abOutAsciiByte[(int)(this.m_nLenStrOutAscii - 2)] = this.m_abOutHexByte[8];
						this.m_abOutAsciiByte[(int)(this.m_nLenStrOutAscii - 1)] = this.m_abOutHexByte[9];
						short num4 = 1;
						unchecked
						{
							short num5 = 1;
							short num6 = checked((short)(Information.UBound(this.m_abOutAsciiByte, 1) - 2));
							while ((int)num5 <= (int)num6)
							{
								this.m_abOutAsciiByte[(int)num5] = checked((byte)Strings.Asc(Strings.Right(Strings.Left(Strings.Right("0" + Conversion.Hex((int)this.m_abOutHexByte[(int)num4]), 2), 1), 1)));
								checked
								{
									this.m_abOutAsciiByte[(int)(num5 + 1)] = (byte)Strings.Asc(Strings.Right("0" + Conversion.Hex((int)this.m_abOutHexByte[(int)num4]), 1));
								}
								num4 = checked((short)((int)num4 + 1));
								num5 += 2;
							}
						}
						this.m_strToSend = "";
						this.m_strToSend = Strings.Space((int)this.m_nLenStrOutAscii - 1);
						this.m_strToSend = Bytes.BytesToStr(ref this.m_abOutAsciiByte);
						this.m_strToSend = Strings.Left(this.m_strToSend, (int)this.m_nLenStrOutAscii);
						// A read always waits for a reply, even when the address is 0.
						this.m_Broadcast = false;
						this.InviaSuSeriale();
						this.m_nRetResponse = this.ReadResponseFromRead(ref row, ref data);
						NewLateBinding.LateIndexSet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 6),
							this.m_nRetResponse
						}, null);
						NewLateBinding.LateIndexSet(MxCommand, new object[]
						{
							row,
							checked((int)this.m_nMinColCmd + 1),
							(short)1
						}, null);
						if (this.m_fDebug && this.m_nRetResponse == ModBus.comReturn.comOk)
						{
							string strErrore = "Trasmission OK";
							short nRetry = 0;
							this.AggiornaFileDiErrori(ref strErrore, ref nRetry);
						}
					}
					row = checked((short)unchecked(row + 1));
				}
				result = true;
			}
			catch (Exception ex)
			{
				ProjectData.SetProjectError(ex);
				string strErrore = "Function:ReadInfoModBus, Error:" + Information.Err().Description;
				short nRetry = 0;
				this.AggiornaFileDiErrori(ref strErrore, ref nRetry);
				result = false;
				ProjectData.ClearProjectError();
			}
			return result;
		}

		/// <summary>
		/// Blocks the calling thread for msWait milliseconds, then pumps pending window messages.
		/// </summary>
		private void DoWaitEvents(ref int msWait)
		{
			Thread.Sleep(msWait);
			Application.DoEvents();
		}

		/// <summary>
		/// Polls the port until the collected text holds CR LF or msWait milliseconds pass. For a
		/// broadcast it returns at once, leaving m_StrReceive empty as InviaSuSeriale set it.
		/// </summary>
		private void DoWaitResponse(ref int msWait)
		{
			if (!this.m_Broadcast)
			{
				int num2;
				int num = ModBus.GetTickCount();
				do
				{
					Application.DoEvents();
					this.m_CommPort.Read(1);
					this.m_StrReceive += this.m_CommPort.InputStreamString;
					num2 = Strings.InStr(1, this.m_StrReceive, "\r\n", CompareMethod.Binary);
					if (num2 > 0)
					{
						// InStr is 1-based and points at the CR, so num2 + 1 characters keep the
						// frame through the LF and drop anything after it.
						this.m_StrReceive = Strings.Left(this.m_StrReceive, checked(num2 + 1));
						this.m_StrReceivePrec = this.m_StrReceive;
						break;
					}
				}
				while (unchecked(ModBus.GetTickCount() - num) < msWait);
			}
		}

		private void Class_Initialize_Renamed()
		{
		}

		/// <summary>
		/// Creates a port object of its own; both public transfer methods replace it with the
		/// caller's port.
		/// </summary>
		public ModBus()
		{
			this.m_CommPort = new Rs232();
			this.Class_Initialize_Renamed();
		}

		/// <summary>
		/// Validates a write reply, resending up to m_nRetry times. A 17-character reply goes to
		/// VerifyResponseFromSendOk, other non-empty text is comBadResponse, and empty text is
		/// comNoResponse. With m_nRetry = 2 the frame goes out at most three times. The method
		/// always ends by pausing and clearing the port's input buffer.
		/// </summary>
		private ModBus.comReturn ReadResponseFromSend()
		{
			this.m_nErrRetry = 0;
			ModBus.comReturn result;
			while (true)
			{
				if (this.m_Broadcast)
				{
					result = ModBus.comReturn.comOk;
					break;
				}
				Bytes.StrToBytes(ref this.m_abInAsciiByte, ref this.m_StrReceive);
				this.m_abInHexByte[0] = this.m_abInAsciiByte[0];
				short num = 1;
				do
				{
					// Characters 2k - 1 and 2k encode byte k. Both must lie in '0'..'Z' (48..90)
					// to be parsed; otherwise the byte is set to 0.
					short value = this.m_abInAsciiByte[checked(1 + (int)(unchecked(num - 1) * 2))];
					short value2 = this.m_abInAsciiByte[checked(2 + (int)(unchecked(num - 1) * 2))];
					if ((int)value >= 48 & (int)value <= 90 & ((int)value2 >= 48 & (int)value2 <= 90))
					{
						this.m_abInHexByte[(int)num] = checked((byte)Conversions.ToShort("&H" + Conversions.ToString(Strings.Chr((int)value)) + Conversions.ToString(Strings.Chr((int)value2))));
					}
					else
					{
						this.m_abInHexByte[(int)num] = 0;
					}
					num = checked((short)unchecked((int)num + 1));
				}
				while (num <= 7);
				// CR and LF are copied raw into positions 8 and 9.
				this.m_abInHexByte[8] = this.m_abInAsciiByte[15];
				this.m_abInHexByte[9] = this.m_abInAsciiByte[16];
				if (Strings.Len(this.m_StrReceive) == 17)
				{
					result = this.VerifyResponseFromSendOk();
					if (result == ModBus.comReturn.comOk)
					{
						break;
					}
					this.AggiornaRetrySuFileDiErrori(ref result, ref this.m_nErrRetry);
					if ((int)this.m_nErrRetry >= (int)this.m_nRetry)
					{
						break;
					}
					this.m_nErrRetry = checked((short)((int)this.m_nErrRetry + 1));
					this.DoWaitEvents(ref this.m_msPause);
					this.InviaSuSeriale();
				}
				else
				{
					ModBus.comReturn comReturn;
					if (Strings.Len(this.m_StrReceive) > 0)
					{
						comReturn = ModBus.comReturn.comBadResponse;
						this.AggiornaRetrySuFileDiErrori(ref comReturn, ref this.m_nErrRetry);
						if ((int)this.m_nErrRetry < (int)this.m_nRetry)
						{
							this.m_nErrRetry = checked((short)((int)this.m_nErrRetry + 1));
							this.DoWaitEvents(ref this.m_msPause);
							this.InviaSuSeriale();
							continue;
						}
						result = ModBus.comReturn.comBadResponse;
						break;
					}
					comReturn = ModBus.comReturn.comNoResponse;
					this.AggiornaRetrySuFileDiErrori(ref comReturn, ref this.m_nErrRetry);
					if ((int)this.m_nErrRetry >= (int)this.m_nRetry)
					{
						result = ModBus.comReturn.comNoResponse;
						break;
					}
					this.m_nErrRetry = checked((short)((int)this.m_nErrRetry + 1));
					this.DoWaitEvents(ref this.m_msPause);
					this.InviaSuSeriale();
				}
			}
			this.DoWaitEvents(ref this.m_msPause);
			this.m_CommPort.ClearInputBuffer();
			return result;
		}

		/// <summary>
		/// Uses the same retry scheme for a read reply of 11 + 4N characters, and stores values
		/// through VerifyResponseFromReadOk. For bad or missing replies the test is strictly
		/// greater than m_nRetry. So with m_nRetry = 2 such a frame goes out up to four times,
		/// while a reply of the right length that fails verification stops after three.
		/// </summary>
		public ModBus.comReturn ReadResponseFromRead(ref short nRow, ref object data)
		{
			this.m_nErrRetryRead = 0;
			ModBus.comReturn result;
			ModBus.comReturn comReturn;
			while (true)
			{
				Bytes.StrToBytes(ref this.m_abInAsciiByte, ref this.m_StrReceive);
				this.m_abInHexByte[0] = this.m_abInAsciiByte[0];
				// Decodes positions 1 to 4 + 2N: address, function, byte count, 2N data bytes and
				// the LRC; N = 2 gives 8.
				short num = checked((short)(7 + (int)this.m_nTotRegister * 2 - 3));
				short num2 = 1;
				while ((int)num2 <= (int)num)
				{
					short value = this.m_abInAsciiByte[checked(1 + (int)(unchecked(num2 - 1) * 2))];
					short value2 = this.m_abInAsciiByte[checked(2 + (int)(unchecked(num2 - 1) * 2))];
					if ((int)value >= 48 & (int)value <= 90 & ((int)value2 >= 48 & (int)value2 <= 90))
					{
						this.m_abInHexByte[(int)num2] = checked((byte)Conversions.ToShort("&H" + Conversions.ToString(Strings.Chr((int)value)) + Conversions.ToString(Strings.Chr((int)value2))));
					}
					else
					{
						this.m_abInHexByte[(int)num2] = 0;
					}
					num2 = checked((short)unchecked((int)num2 + 1));
				}
				checked
				{
					// The last two characters, CR and LF, go raw into the last two binary
					// positions.
					this.m_abInHexByte[7 + (int)this.m_nTotRegister * 2 - 2] = this.m_abInAsciiByte[11 + (int)this.m_nTotRegister * 4 - 2];
					this.m_abInHexByte[7 + (int)this.m_nTotRegister * 2 - 1] = this.m_abInAsciiByte[11 + (int)this.m_nTotRegister * 4 - 1];
				}
				if (Strings.Len(this.m_StrReceive) == checked(11 + (int)this.m_nTotRegister * 4))
				{
					result = this.VerifyResponseFromReadOk(ref nRow, ref data);
					if (result == ModBus.comReturn.comOk)
					{
						break;
					}
					this.AggiornaRetrySuFileDiErrori(ref result, ref this.m_nErrRetryRead);
					if ((int)this.m_nErrRetryRead >= (int)this.m_nRetry)
					{
						break;
					}
					this.m_nErrRetryRead = checked((short)((int)this.m_nErrRetryRead + 1));
					this.DoWaitEvents(ref this.m_msPause);
					this.InviaSuSeriale();
				}
				else if (Strings.Len(this.m_StrReceive) > 0)
				{
					comReturn = ModBus.comReturn.comBadResponse;
					this.AggiornaRetrySuFileDiErrori(ref comReturn, ref this.m_nErrRetryRead);
					if ((int)this.m_nErrRetryRead > (int)this.m_nRetry)
					{
						result = ModBus.comReturn.comBadResponse;
						break;
					}
					this.m_nErrRetryRead = checked((short)((int)this.m_nErrRetryRead + 1));
					this.DoWaitEvents(ref this.m_msPause);
					this.InviaSuSeriale();
				}
				else
				{
					comReturn = ModBus.comReturn.comNoResponse;
					this.AggiornaRetrySuFileDiErrori(ref comReturn, ref this.m_nErrRetryRead);
					if ((int)this.m_nErrRetryRead > (int)this.m_nRetry)
					{
						result = ModBus.comReturn.comNoResponse;
						break;
					}
					this.m_nErrRetryRead = checked((short)((int)this.m_nErrRetryRead + 1));
					this.DoWaitEvents(ref this.m_msPause);
					this.InviaSuSeriale();
				}
			}
			this.DoWaitEvents(ref this.m_msPause);
			this.m_CommPort.ClearInputBuffer();
			return result;
		}

		/// <summary>
		/// A write reply echoes the address, function, start and count, so the first 13 characters
		/// (the colon and 12 hex digits) must equal those sent; the first mismatch gives
		/// comBadResponse. Then CR LF must close the text, and the LRC over bytes 1 to 6 must equal
		/// byte 7.
		/// </summary>
		private ModBus.comReturn VerifyResponseFromSendOk()
		{
			ModBus.comReturn result;

			short num = 0;
			while ((int)this.m_abInAsciiByte[(int)num] == (int)this.m_abOutAsciiByte[(int)num])
			{
				num = checked((short)unchecked((int)num + 1));
				if (num > 12)
				{
					if ((int)this.m_abInAsciiByte[15] != 13 || (int)this.m_abInAsciiByte[16] != 10)
					{
						result = ModBus.comReturn.comBadResponse;
					}
					else
					{
						byte b = this.LRC(ref this.m_abInHexByte, (byte)7);
						if ((int)b != (int)this.m_abInHexByte[7])
						{
							result = ModBus.comReturn.comLRCError;
						}
						else
						{
							result = ModBus.comReturn.comOk;
						}
					}
					return result;
				}
			}
			result = ModBus.comReturn.comBadResponse;

			return result;
		}

		/// <summary>
		/// Only the colon and the two address characters must match the request. The byte count
		/// must be 2N, CR LF must end the text, and the LRC over bytes 1 to 3 + 2N must equal byte
		/// 4 + 2N. Register k is then built by MakeWord from bytes 5 + 2(k-1) and 4 + 2(k-1), in
		/// that argument order. It is stored at data[nRow, k - 1], so that index is zero-based
		/// whatever the table's bounds.
		/// </summary>
		private ModBus.comReturn VerifyResponseFromReadOk(ref short nRow, ref object data)
		{
			ModBus.comReturn result;

			short num = 0;
			while ((int)this.m_abInAsciiByte[(int)num] == (int)this.m_abOutAsciiByte[(int)num])
			{
				num = checked((short)unchecked((int)num + 1));
				if (num > 2)
				{
					if ((int)this.m_abInHexByte[3] != checked((int)this.m_nTotRegister * 2))
					{
						result = ModBus.comReturn.comBadResponse;
						return result;
					}
					if ((int)this.m_abInAsciiByte[11 + (int)this.m_nTotRegister * 4 - 2] != 13 || (int)this.m_abInAsciiByte[11 + (int)this.m_nTotRegister * 4 - 1] != 10)
					{
						result = ModBus.comReturn.comBadResponse;
						return result;
					}
					byte b = this.LRC(ref this.m_abInHexByte, checked((short)(7 + (int)this.m_nTotRegister * 2 - 3)));
					if ((int)b != (int)this.m_abInHexByte[checked(7 + (int)this.m_nTotRegister * 2 - 3)])
					{
						result = ModBus.comReturn.comLRCError;
						return result;
					}
					short num2 = 1;

					short num3 = this.m_nTotRegister;
					short num4 = num2;
					while ((int)num4 <= (int)num3)
					{
						NewLateBinding.LateIndexSet(data, new object[]
						{
							nRow,
							num4 - 1,
							Bytes.MakeWord(this.m_abInHexByte[5 + (int)(unchecked(num4 - 1) * 2)], this.m_abInHexByte[4 + (int)(unchecked(num4 - 1) * 2)])
						}, null);
						num4 = checked((short)unchecked((int)num4 + 1));
					}
					result = ModBus.comReturn.comOk;
					return result;
				}
			}
			result = ModBus.comReturn.comBadResponse;
			return result;
		}

		/// <summary>
		/// Clears stale input and the collected text before writing, so the wait sees only bytes
		/// that answer this frame. It then blocks in DoWaitResponse until CR LF arrives or the
		/// timeout passes.
		/// </summary>
		private void InviaSuSeriale()
		{
			this.m_CommPort.ClearInputBuffer();
			this.m_StrReceive = "";
			this.m_CommPort.Write(System.Text.Encoding.ASCII.GetBytes(this.m_strToSend));
			this.DoWaitResponse(ref this.m_msWait);
		}

		/// <summary>
		/// Builds a log entry with date, time, message, and the retry count or a BROADCAST marker.
		/// It adds a two-column hex dump of the sent text and, unless broadcasting, of the reply
		/// buffer. An existing file of 409600 bytes or more gets no further entries; a missing file
		/// is created.
		/// </summary>
		private void AggiornaFileDiErrori(ref string strErrore, [Optional, DefaultParameterValue((short)0)] ref short pnRetry)
		{
			short num;
			string text;
			if (!this.m_Broadcast)
			{
				text = Conversions.ToString(DateAndTime.Today) + " " + Conversions.ToString(DateAndTime.TimeOfDay) + "\t " + strErrore + "\tRetry = " + Conversions.ToString((int)pnRetry) + "\r\n";
			}
			else
			{
				text = Conversions.ToString(DateAndTime.Today) + " " + Conversions.ToString(DateAndTime.TimeOfDay) + "\t " + strErrore + "\t- BROADCAST -\r\n";
			}
			Bytes.EHexDump hexDumpMode = Bytes.EHexDump.ehdTwoColumn;
			text = text + "Command Message:\r\n" + Bytes.HexDump(ref this.m_abOutAsciiByte, ref hexDumpMode) + "\r\n";
			if (!this.m_Broadcast)
			{
				hexDumpMode = Bytes.EHexDump.ehdTwoColumn;
				text = text + "Response Message:\r\n" + Bytes.HexDump(ref this.m_abInAsciiByte, ref hexDumpMode) + "\r\n";
			}
			if (File.Exists(this.m_strDebugFile))
			{
				if (FileSystem.FileLen(this.m_strDebugFile) < 409600L)
				{
					// FreeFile supplies an unused file number; the file is opened, written and
					// closed for each entry.
					num = checked((short)FileSystem.FreeFile());
					FileSystem.FileOpen((int)num, this.m_strDebugFile, OpenMode.Append, OpenAccess.Default, OpenShare.Default, -1);
					FileSystem.PrintLine((int)num, new object[]
					{
						text
					});
					FileSystem.FileClose(new int[]
					{
						num
					});
				}
			}
			else
			{
				num = checked((short)FileSystem.FreeFile());
				FileSystem.FileOpen((int)num, this.m_strDebugFile, OpenMode.Output, OpenAccess.Default, OpenShare.Default, -1);
				FileSystem.PrintLine((int)num, new object[]
				{
					text
				});
				FileSystem.FileClose(new int[]
				{
					num
				});
			}
		}

		/// <summary>
		/// Maps a result code to its message and logs it. comNullRegisterNumber has no case, so it
		/// would log an empty message.
		/// </summary>
		private void AggiornaRetrySuFileDiErrori(ref ModBus.comReturn nErr, ref short nRetry)
		{
			string strErrore = "";
			checked
			{
				switch (nErr)
				{
					case ModBus.comReturn.comOk:
						strErrore = Conversions.ToString("Trasmission OK");
						break;
					case ModBus.comReturn.comNoResponse:
						strErrore = Conversions.ToString("Device No Response!!!");
						break;
					case ModBus.comReturn.comLRCError:
						strErrore = Conversions.ToString("LRC Error!!!");
						break;
					case ModBus.comReturn.comBadResponse:
						strErrore = Conversions.ToString("Unknow Response!!!");
						break;
				}
				this.AggiornaFileDiErrori(ref strErrore, ref nRetry);
			}
		}
	}
}
