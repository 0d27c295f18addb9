/*
 * Packs the rail's X position and the Y position, type and rotation of 16 pods into one
 * 52-register ModBus request and sends it over a serial port. The port settings come from the
 * "Display" section at construction. Callers set the public fields, then call SendToDisplay. It
 * opens the port fresh, sends, closes the port and returns true or fills an error description.
 */
using System;
using RalneVo;
using RalneVo.ClassLibraries;
using RalneVo.Serial;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace RalneVo.RailDisplay.v2
{
	public class RailDisplay
	{
		private const string ERRORSFILE = "\\\\Display.err";
		private Serial.v2.ModBus m_modBus;
		private Serial.v2.Rs232 m_CommPort;
		private string strDebugFile;
		
		
		public bool Debug;
		public int RailNumber;
		public int NumPod;
		public double QuotaXRail;
		public double[] QuotaYPod;
		public int[] TypePod;
		public int[] RotationPod;

		// structure of string 1x52 : address, numvar, value1,value2,...
		
		private const int colAbilSend = 0;
		private const int colDone = 1;
		private const int colSlaveAddr = 2;
		private const int colFunction = 3;
		private const int colStartingAddress = 4;
		private const int colNumRegister = 5;
		private const int colComReturn = 6;
		
		public RailDisplay()
		{
	
			m_modBus = new Serial.v2.ModBus();
			m_CommPort = new Serial.v2.Rs232();
			QuotaYPod = new double[17];
			TypePod = new int[17];
			RotationPod = new int[17];
			// Replace with count -1 collapses every doubled backslash where the report directory
			// meets the file name.
			strDebugFile = Strings.Replace(ClassLibraries.TpaIni.GetDirReport() + ERRORSFILE, "\\\\", "\\", 1, -1, CompareMethod.Binary);
			m_CommPort.ReadComSettings("Display");
			
		}
		public bool SendToDisplay(ref string errorDescription)
		{
			object isOk;
			
			
			// Single enabled request row: function 16 (write multiple registers) from register 0,
			// 52 registers, to the slave whose address is RailNumber. The call writes its result
			// code into colComReturn.
			object[,] modbusProtocoll = new object[1, 7];
			modbusProtocoll[0, colAbilSend] = 1;
			modbusProtocoll[0, colDone] = 0;
			modbusProtocoll[0, colSlaveAddr] = RailNumber;
			modbusProtocoll[0, colFunction] = 16;
			modbusProtocoll[0, colStartingAddress] = 0;
			modbusProtocoll[0, colNumRegister] = 52;
			modbusProtocoll[0, colComReturn] = 0;

			object[,] modbusData = new object[1, 52];

			modbusData[0, 0] = NumPod;
			modbusData[0, 1] = 3;

			// Positions go in tenths: 123.46 rounds to 123.5, giving 1235. X spans two registers
			// as high and low words, and the checked cast throws if it overflows long.
			modbusData[0, 2] = Serial.v2.Bytes.HiWord(checked((long)Math.Round(Math.Round(QuotaXRail, 1) * 10)));
			modbusData[0, 3] = Serial.v2.Bytes.LoWord(checked((long)Math.Round(Math.Round(QuotaXRail, 1) * 10)));

			// Registers 4–19 hold pod Y positions, 20–35 types and 36–51 rotations. Only indices
			// 0–15 of the 17-slot arrays are sent.
			for (int i = 0; i <= 15; i++)
				modbusData[0, i + 4] = checked((long)Math.Round(Math.Round(QuotaYPod[i], 1) * 10));

			for (int i = 0; i <= 15; i++)
				modbusData[0, i + 20] = TypePod[i];

			for (int i = 0; i <= 15; i++)
				modbusData[0, i + 36] = RotationPod[i];


			errorDescription = "";
			OpenPort();
			
			object protocolArg = modbusProtocoll;
			object dataArg = modbusData;
			isOk = m_modBus.SendInfoModBus(ref m_CommPort, ref protocolArg, ref dataArg, m_CommPort.RetryCount, m_CommPort.ResponseTime, m_CommPort.PauseTime, Debug, strDebugFile);
			modbusData = (object[,])dataArg;
			modbusProtocoll = (object[,])protocolArg;

			ClosePort();
			// A false send result or a positive result code both yield false.
			if (!Conversions.ToBoolean(isOk))
				errorDescription = "Failed to send cup quota to device " + Conversions.ToString(RailNumber) + " !";
			else if (Operators.ConditionalCompareObjectGreater(modbusProtocoll[0, colComReturn], 0, false))
				errorDescription = Conversions.ToString(Operators.ConcatenateObject("Comunication to device " + Conversions.ToString(RailNumber) + " failed, COMERROR=", modbusProtocoll[0, colComReturn]));
			else
				return true;
				
			return default;
			
		}
		
		private void OpenPort()
		{
			
			// Closing first makes each send start on a newly opened port.
			if (m_CommPort.IsOpen)
				m_CommPort.Close();
			m_CommPort.Open();
			
		}
		
		private void ClosePort()
		{
			
			m_CommPort.Close();
			
		}
		
	}
	
}
