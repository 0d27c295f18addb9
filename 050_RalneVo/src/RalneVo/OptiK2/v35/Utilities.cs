using System;
using System.Runtime.InteropServices;
using TpaLanguageDLL;

namespace RalneVo.OptiK2.v35
{
	public class Utilities
	{
		// enumerazioni
		// * flags letti dalla DLL
		// Class $SetupDiGetClassDevs
		// Filter
		//		DIGCF_DEFAULT
		//			Return only the device that is associated with the system default device interface,
		//			if one is set, for the specified device interface classes.
		//		DIGCF_PRESENT
		//			Return only devices that are currently present in a system.
		//		DIGCF_ALLCLASSES
		//			Return a list of installed devices for all device setup classes or all device interface classes.
		//		DIGCF_PROFILE
		//			Return only devices that are a part of the current hardware profile.
		//		DIGCF_DEVICEINTERFACE
		//			Return devices that support device interfaces for the specified device interface classes.
		//			This flag must be set in the Flags parameter if the Enumerator parameter specifies a device
		//			instance ID.
		private enum DIGCF
		{
			/// <summary>
			/// These are bit flags. Only PRESENT is passed here, so only devices currently in the
			/// system are listed.
			/// </summary>
			DEFAULT = 0x00000001,
			PRESENT = 0x00000002,
			ALLCLASSES = 0x00000004,
			PROFILE = 0x00000008,
			DEVICEINTERFACE = 0x00000010,
		}

		// costruttore
		private Utilities()
		{	
		} // end Utilities

		//effettua il test del bit di un intero
		public static bool TestBit(uint number, int pos)
		{
			//Variabili
			int val;
			//Calcolo il valore dell'esponente di 2
			val = (int)Math.Pow(2, (pos - 1));
			//Effettuo l'and del valore unsigned del target con l'esponente e controllo se
			//il risultato è <> 0.
			return (((uint)number & val) != 0);
		} // end TestBit

		//effettua il test del bit di un intero
		public static bool TestBit(int number, int pos)
		{
			//Variabili
			int val;

			//Calcolo il valore dell'esponente di 2
			val = (int)Math.Pow(2, (pos - 1));
			//Effettuo l'and del valore unsigned del target con l'esponente e controllo se
			//il risultato è <> 0.
			return (((uint)number & val) != 0);
		} // end TestBit

		//effettua la conversione da intero a binario con output su array di char
		public static char[] ConvertDecToBin(int decInput, short pad)
		{
			string val = string.Empty;
			// For a negative input Convert.ToString returns all 32 bits of the two's complement.
			// That is why a longer pad is filled with '1'.
			string temp = Convert.ToString(decInput, 2);

			//parametro fissa il numero di cifre di riferimento
			if (pad > 0)
			{
				//faccio il paleggio a sinistra se le cifre excedono il pad
				if (pad < temp.Length)
				{
					// Truncation keeps the lowest pad bits.
					temp = temp.Substring(temp.Length - pad);
				}
				else if (pad > temp.Length)
				{
					//se l'input e' positivo lo facciom se no faccio al contrario in modo da
					//aggiungere nel pad le cifre corrette
					if (decInput >= 0)
						temp = temp.PadLeft(pad, '0');
					else
						temp = temp.PadLeft(pad, '1');
				}
			}

			//converte in un array di caratteri
            for (int i = temp.Length - 1; i >= 0; i--)
                val += temp[i].ToString();

            // The digits come out reversed, so index i holds bit i. For example, 5 with pad 4
            // gives "0101", returned as {'1','0','1','0'}.
            return val.ToCharArray();
		} // end ConvertDecToBin

		// <summary>
		// Questo metodo restituisce la posizione corrispondente al massimo valore in un array di interi
		// </summary>
		public static int GetIndexMaxVal(int[] intArray)
		{
			// Starting from 0 means the result is -1 for an empty array, or when no value is above
			// zero. On ties the first index is kept.
			int maxVal = 0;
			int retVal = -1;

			for (int i = 0; i < intArray.Length; i++)
			{
				if (intArray[i] > maxVal)
				{
					maxVal = intArray[i];
					retVal = i;
				}
			} // end for

			return retVal;
		} // end GetIndexMaxVal

		//calcola la distanza tra due coord su cartesi
		public static double GetDistance(double xIn, double xFin, double yIn, double yFin)
		{

			double val;

			//calcolo la distanza fra le due coord come sommatoria del quadrato degli spostamenti dei due assi
			val = Math.Sqrt((Math.Pow(xIn - xFin, 2)) + Math.Pow(yIn - yFin, 2));

			return val;

		} // end GetDistance

		//verifica se un valore e' multiplo di un'altro anche con virgola
		public static bool IsMultiplo(double value, double multiplo)
		{
			int ret = 0;

			//controllo sia i valori che il loro rapporto
			//lo faccio a priori di tutte le operazioni sui decimali per avere maggiori velocita'
			value = Math.Abs(value);
			// Only value is made absolute. A value smaller than multiplo by more than 0.001 is
			// never a multiple.
			if (value == 0 || multiplo == 0 || value - multiplo < -.001)
				return false;

			//calcolo l'intero del rapporto molt 1 vs molt 2
			value = Math.Max(value, multiplo);
			ret = (int)Math.Round(value / multiplo) ;

			//ora calcolo il resto fra il massimo e il prodotto del molt minimo per l'intero trovato in precedenza
			return Math.Abs(value - ret * multiplo) < .001;

		} // end IsMultiplo

		//converte i secondi in formato giorni-ore-minuti-secondi e restituisce una stringa
		public static string ConvertiTempo(double sec, int noDec)
		{
			string strRet = string.Empty;
			double seconds = 0;
			int minutes = 0;
			int hours = 0;
			int days = 0;

			string strSeconds = string.Empty;

			//calcolo i giorni decimali
			days = (int)(sec / 86400);
			//calcolo le ore decimali
			hours = (int)(sec - days * 86400) / 3600;
			//calcolo i minuti decimali
			minutes = (int)(sec - days * 86400 - hours * 3600) / 60;
			//calcolo i decimali in formato giorni
			seconds = sec - days * 86400 - hours * 3600 - minutes * 60;
            //calcolo i decimali nel formato indicato dal genitore
            strSeconds = (noDec == 0) ? ((int)seconds).ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeSeconds") : Math.Round(seconds, noDec).ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeSeconds");
			//formatto la stringa di ritorno in base alle casistiche: solo secondi, minuti, ore o giorni
			if (days > 0)
				strRet = days.ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeDays") + " " + hours.ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeHours") + " " + minutes.ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeMinutes") + " " + strSeconds;
			else if (hours > 0)
				strRet = hours.ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeHours") + " " + minutes.ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeMinutes") + " " + strSeconds;
			else if (minutes > 0)
				strRet = minutes.ToString() + TpaLanguageDLL.LanguageClass.GetStringGlobal("globShortTimeMinutes") + " " + strSeconds;
			else
				strRet = strSeconds;

			return strRet;
		} // end ConvertiTempo

		/// <summary>
		/// Restituisce il numero di processori logici della CPU
		/// </summary>
		/// <returns>Numero processori logici</returns>
		public static int GetCpuNumberOfLogicalProcessors()
		{
			int nroProc = 0;
			SP_DEVINFO_DATA devInfo;
			Guid cpuGuid = new Guid("{50127DC3-0F36-415E-A6CC-4CB3BE910B65}");
			IntPtr devInfoList = IntPtr.Zero;

			try
			{
				// The string is marshaled as ANSI, and only devices under the ACPI\Processor
				// enumerator of this class are counted.
				devInfoList = SetupDiGetClassDevs(ref cpuGuid, "ACPI\\Processor", IntPtr.Zero, (int)(DIGCF.PRESENT));
				int deviceIndex = 0;
				while (true)
				{
					devInfo = new SP_DEVINFO_DATA();
					// cbSize must be set before every call, or SetupDiEnumDeviceInfo rejects the
					// structure.
					devInfo.cbSize = Marshal.SizeOf(devInfo);
					if (false == SetupDiEnumDeviceInfo(devInfoList, deviceIndex, ref devInfo))
					{
						// Enumeration fails at the first index past the end, so that index equals
						// the number of devices.
						nroProc = deviceIndex;
						break;
					}
					deviceIndex++;
				}
			}
			finally
			{
				if (devInfoList != IntPtr.Zero)
				{
					// The list is freed even if enumeration throws.
					SetupDiDestroyDeviceInfoList(devInfoList);
				}
			}
			return nroProc;
		} // end GetCpuNumberOfLogicalProcessors

		#region DLL

		/// <summary>
		/// The sequential layout must match the native structure, since cbSize is taken from
		/// Marshal.SizeOf.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private struct SP_DEVINFO_DATA
		{
			public int cbSize;
			public Guid ClassGuid;
			public uint DevInst; // DEVINST handle
			public IntPtr Reserved;
		}

		[DllImport("setupapi.dll", SetLastError = true)]
		private static extern IntPtr SetupDiGetClassDevs(
			ref System.Guid ClassGuid,
			[MarshalAs(UnmanagedType.LPStr)] string enumerator,
			IntPtr hwndParent,
			int Flags
			);

		[DllImport("setupapi.dll", SetLastError = true)]
		private static extern int SetupDiDestroyDeviceInfoList(
			IntPtr DeviceInfoSet
			);

		[DllImport("setupapi.dll", SetLastError = true)]
		private static extern Boolean SetupDiEnumDeviceInfo(
			IntPtr lpDeviceInfoSet,
			int dwIndex,
			ref SP_DEVINFO_DATA devInfoData);

		#endregion
	} // end class
} // end namespace
