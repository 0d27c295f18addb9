using System;
using System.Collections.Generic;
using RalneVo.Base.Compiler;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices
{
	#region El mundo de Albatros...
	
	/// <summary>
	/// Questa è la funzione Albatros... attualmente non fa nulla di
	/// speciale, tuttavia è ben possibile che ci sarà qualcosa:
	/// in ogni caso questa classe facilita il riconoscimento di questo
	/// tipo di AlbyDevice.
	/// </summary>
	public class AlbyFunction : AlbyDevice
	{
		/// <summary>
		/// Questa variabile privata è utilizzata per esporre le proprietà del dispositivo
		/// </summary>
		internal static class PropertiesDispIDs
		{
			#region Property end
			/// <summary>
			/// Identificativo della proprietà end
			/// </summary>
			internal const int End = 102;

			#endregion

			#region Property start
			/// <summary>
			/// Identificativo della proprietà start
			/// </summary>
			internal const int Start = 101;

			#endregion

			#region Property running
			/// <summary>
			/// Identificativo della proprietà running
			/// </summary>
			internal const int Running = 100;

			#endregion
		}

		#region Costruttori...
		/// <summary>
		/// Crea una istanza di AlbyFunction copiando l'istanza di AlbyDevice specificata come parametro
		/// </summary>
		/// <param name="device">Istanza di AlbyDevice da copiare</param>
		internal AlbyFunction(AlbyDevice device)
			: base(device)
		{
			// Set after the base copy constructor, so it overrides the compile type copied from
			// the generic device.
			act = ArgumentCompileType.Function;
		}
		#endregion

		/// <summary>
		/// Indica se la funzione è in esecuzione
		/// </summary>
		public bool Running
		{
			get
			{
				// The device reports running state as a value that Convert.ToBoolean accepts. It
				// is read live on every access, with no caching.
				return Convert.ToBoolean(deviceCOMOM.GetProperty(PropertiesDispIDs.Running));
			}
		}

		#region Start, End
		/// <summary>
		/// consente di inviare al dispositivo la richiesta di start
		/// </summary>
		public void Start()
		{
			// Start and End are sent as method executions by dispatch id, not as property writes.
			deviceCOMOM.Execute(PropertiesDispIDs.Start);
		}
		/// <summary>
		/// consente di inviare al dispositivo la richiesta di end
		/// </summary>
		public void End()
		{
			deviceCOMOM.Execute(PropertiesDispIDs.End);
		}
		#endregion

		/// <summary>
		/// Stringa di descrizione delle informazioni della funzione
		/// </summary>
		/// <returns>Stringa descrittiva delle informazioni della funzione</returns>
		public override string ToString()
		{
			// Reading Running here makes a live COM call, so ToString can fail if the device is
			// unreachable.
			string s = "running = " + this.Running.ToString();
			return base.ToString() + ", " + s;
		}
	}

	/// <summary>
	/// Questa è la porta di input di Albatros, attualmente non fa nulla di
	/// speciale, tuttavia è ben possibile che ci sarà qualcosa: in ogni caso
	/// questa classe facilita il riconoscimento di questo tipo di AlbyDevice.
	/// </summary>
	public sealed class AlbyInputPort : AlbyNotifierDevice
	{
		/// <summary>
		/// Handler degli eventi di Cambio di stato
		/// </summary>
		/// <param name="sender">Oggetto da cui proviene l'evento di Cambio di stato</param>
		/// <param name="shortValueDeviceEA">Argomenti dell'evento di Cambio di stato</param>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<short> shortValueDeviceEA);

		/// <summary>
		/// Variabile privata contenente i gestori degli eventi di Cambio di stato
		/// </summary>
		private ChangeEventHandler changed = null;

		#region Costruttori...
		/// <summary>
		/// Crea una istanza di AlbyInputPort facendo copia dell'istanza di albyDevice specificata
		/// </summary>
		/// <param name="device">Istanza di albyDevice da copiare</param>
		internal AlbyInputPort(AlbyDevice device) :
			base(device)
		{
			// Overrides the compile type copied from the source device.
			act = ArgumentCompileType.InputPort;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Proprietà di lettura del Valore dell'Input Port
		/// </summary>
		public short Value
		{
			get
			{
				// Dispatch id 99 is the device value, the same id that AlbyVar names Value.
				return Convert.ToInt16(deviceCOMOM.GetProperty(99));
			}
		}

		#endregion

		#region Public Events
		/// <summary>
		/// Evento sollevato dalla modifica che si verifica nello stato dell'InputPort
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				// The handler is stored before registering with the notifier, so a notification
				// arriving right after registration already finds a subscriber. Each add makes one
				// register call, to be paired with one deregister on remove.
				changed += value;
				notifyRegistrationManager.RegisterOnNotify();
			}
			remove
			{
				// Deregistering comes before the handler is dropped, the mirror of the add order,
				// so register and deregister calls stay balanced per handler.
				if ((changed - value) != changed)
					notifyRegistrationManager.DeregisterFromNotify();
				changed -= value;
			}
		}

		#endregion

		/// <summary>
		/// Metodo da utilizzare come EventHandler degli eventi di cambiamento del valore della 
		/// porta di input.
		/// </summary>
		/// <param name="nMod">Non è utilizzato</param>
		/// <param name="nAddress">Non è utilizzato</param>
		/// <param name="nKind">Non è utilizzato</param>
		/// <param name="nInfo">Non è utilizzato</param>
		/// <param name="dato">Il valore del dispositivo</param>
		public void OnChange(short nMod, short nAddress, short nKind,
			 short nInfo, Object dato)
		{
			if (changed != null)
			{
				// The device value arrives untyped and is turned into text, then parsed as short.
				// A null or non-integer value makes this throw inside the notification callback.
				DeviceEventArgs<short> eva = new DeviceEventArgs<short>(short.Parse(dato.ToString()));
				changed(this, eva);
			}
		}
	}

	/// <summary>
	/// rappresenta la porta di uscita a otto bit
	/// </summary>
	public sealed class AlbyOutputPort : AlbyNotifierDevice
	{
		#region Exceptions...
		/// <summary>
		/// Eccezione che specifica che il valore immesso non è corretto e non può essere elaborato
		/// </summary>
		public sealed class InvalidValueException : Exception
		{
			/// <summary>
			/// Crea una istanza di InvalidValueExpression.
			/// </summary>
			internal InvalidValueException() :
				base("Per l'output port sono ammessi valori compresi fra 0 e 255")
			{ }

		}
		#endregion

		#region Definizione delegato

		/// <summary>
		/// Delegato utilizzato per definire gli eventi generati dall'output port.
		/// </summary>
		/// <param name="sender">Oggetto sender del messaggio</param>
		/// <param name="shortValueDeviceEA">Argomenti dell'evento</param>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<short> shortValueDeviceEA);

		#endregion

		#region Variabili private e statiche
		/// <summary>
		/// Variabile contenente i gestori degli eventi di cambiamento del valore di un Output Port.
		/// </summary>
		private ChangeEventHandler changed = null;

		#endregion

		#region Constructors
		/// <summary>
		/// Crea una istanza di AlbyOutputPort copiando la specifica istanza passata come parametro
		/// </summary>
		/// <param name="device">Istanza da copiare</param>
		internal AlbyOutputPort(AlbyDevice device) :
			base(device)
		{
			// Overrides the compile type copied from the source device.
			act = ArgumentCompileType.OutputPort;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Proprietà contenente il valore del device di output.
		/// </summary>
		public short Value
		{
			set
			{
				// Values outside 0-255 are rejected here, before any call reaches the device. For
				// example, 256 throws InvalidValueException.
				if (value < 0 || value > 255)
				{
					throw new InvalidValueException();
				}
				// The device is written only after the range check has passed.
				deviceCOMOM.SetProperty(99, value);
			}
			get
			{
				return Convert.ToInt16(deviceCOMOM.GetProperty(99));
			}
		}
		#endregion

		#region Public Events
		/// <summary>
		/// Evento sollevato in seguito al cambiamento di Valore dell' Output Port.
		/// Importante per applicazioni multi-thread
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				// Same ordering as the input port: store the handler first, then register one
				// notification per handler added.
				changed += value;
				notifyRegistrationManager.RegisterOnNotify();
			}
			remove
			{
				// Deregister before removing, keeping register and deregister calls paired.
				if ((changed - value) != changed)
					notifyRegistrationManager.DeregisterFromNotify();
				changed -= value;
			}
		}
		#endregion

		/// <summary>
		/// Metodo da utilizzare come EventHandler degli eventi di cambiamento del valore della 
		/// porta di output.
		/// </summary>
		/// <param name="nMod">Non è utilizzato</param>
		/// <param name="nAddress">Non è utilizzato</param>
		/// <param name="nKind">Non è utilizzato</param>
		/// <param name="nInfo">Non è utilizzato</param>
		/// <param name="dato">Il valore del dispositivo</param>
		public void OnChange(short nMod, short nAddress, short nKind,
			 short nInfo, Object dato)
		{
			if (changed != null)
			{
				// The value is parsed from its text form as short. A non-numeric or out-of-range
				// value throws.
				DeviceEventArgs<short> eva = new DeviceEventArgs<short>(short.Parse(dato.ToString()));
				changed(this, eva);
			}
		}
	}

	/// <summary>
	/// rappresenta la porta di ingresso a quattro bit
	/// </summary>
	public sealed class AlbyInputNibble : AlbyNotifierDevice
	{
		/// <summary>
		/// Delegato utilizzato per definire gli eventi generati dall'input nibble.
		/// </summary>
		/// <param name="sender">Oggetto sender del messaggio</param>
		/// <param name="shortValueDeviceEA">Argomenti dell'evento</param>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<short> shortValueDeviceEA);

		/// <summary>
		/// Variabile privata contenente i gestori degli eventi di cambiamento del valore di 
		/// Input Nibble
		/// </summary>
		private ChangeEventHandler changed = null;

		#region Costruttori...
		/// <summary>
		/// Crea una istanza di AlbyInputNibble facendo copia dell'istanza di albyDevice specificata
		/// </summary>
		/// <param name="device">Istanza di albyDevice da copiare</param>
		internal AlbyInputNibble(AlbyDevice device) :
			base(device)
		{
			// Overrides the compile type copied from the source device.
			act = ArgumentCompileType.InputNibble;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Proprietà di lettura del Valore dell'Input Nibble
		/// </summary>
		public short Value
		{
			get
			{
				return Convert.ToInt16(deviceCOMOM.GetProperty(99));
			}
		}

		#endregion

		#region Public Events
		/// <summary>
		/// Evento sollevato dalla modifica che si verifica nello stato del nibble di ingresso
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				changed += value;
				// One registration per added handler, done after the handler is stored.
				notifyRegistrationManager.RegisterOnNotify();
			}
			remove
			{
				// Deregistration precedes removal so the two counts stay balanced.
				if ((changed - value) != changed)
					notifyRegistrationManager.DeregisterFromNotify();
				changed -= value;
			}
		}

		#endregion

		/// <summary>
		/// Metodo da utilizzare come EventHandler degli eventi di cambiamento del valore della 
		/// porta di input.
		/// </summary>
		/// <param name="nMod">Non è utilizzato</param>
		/// <param name="nAddress">Non è utilizzato</param>
		/// <param name="nKind">Non è utilizzato</param>
		/// <param name="nInfo">Non è utilizzato</param>
		/// <param name="dato">Il valore del dispositivo</param>
		public void OnChange(short nMod, short nAddress, short nKind,
			 short nInfo, Object dato)
		{
			if (changed != null)
			{
				// The nibble value is parsed as short from the untyped notification data.
				DeviceEventArgs<short> eva = new DeviceEventArgs<short>(short.Parse(dato.ToString()));
				changed(this, eva);
			}
		}
	}

	/// <summary>
	/// Questa è la porta di uscita a quattro bit
	/// </summary>
	public sealed class AlbyOutputNibble : AlbyNotifierDevice
	{
		#region Exceptions...
		/// <summary>
		/// Eccezione che specifica che il valore immesso non è corretto e non può essere elaborato
		/// </summary>
		public sealed class InvalidValueException : Exception
		{
			/// <summary>
			/// Crea una istanza di InvalidValueExpression.
			/// </summary>
			internal InvalidValueException() :
				base("Per l'output nibble sono ammessi valori compresi fra 0 e 15")
			{ }

		}
		#endregion

		#region Definizione delegato

		/// <summary>
		/// Delegato utilizzato per definire gli eventi generati dall'output nibble.
		/// </summary>
		/// <param name="sender">Oggetto sender del messaggio</param>
		/// <param name="shortValueDeviceEA">Argomenti dell'evento</param>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<short> shortValueDeviceEA);

		#endregion

		#region Variabili private e statiche

		/// <summary>
		/// Variabile contenente i gestori degli eventi di cambiamento del valore di un Output Nibble.
		/// </summary>
		private ChangeEventHandler changed = null;

		#endregion

		#region Constructors
		/// <summary>
		/// Crea una istanza di AlbyOutputNibble copiando la specifica istanza passata come parametro
		/// </summary>
		/// <param name="device">Istanza da copiare</param>
		internal AlbyOutputNibble(AlbyDevice device) :
			base(device)
		{
			// Overrides the compile type copied from the source device.
			act = ArgumentCompileType.OutputNibble;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Proprietà contenente il valore dell'Output nibble.
		/// </summary>
		public short Value
		{
			set
			{
				// Values outside 0-15 are rejected before writing. For example, 16 throws
				// InvalidValueException.
				if (value < 0 || value > 15)
				{
					throw new InvalidValueException();
				}
				// The device is written only when the check passes.
				deviceCOMOM.SetProperty(99, value);
			}
			get
			{
				return Convert.ToInt16(deviceCOMOM.GetProperty(99));
			}
		}
		#endregion

		#region Public Events
		/// <summary>
		/// Evento sollevato in seguito al cambiamento di Valore dell' Nibble Output Port.
		/// Importante per applicazioni multi-thread
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				changed += value;
				// One registration per added handler, after the handler is stored.
				notifyRegistrationManager.RegisterOnNotify();
			}
			remove
			{
				// Deregister first, then remove the handler, mirroring add.
				if ((changed - value) != changed)
					notifyRegistrationManager.DeregisterFromNotify();
				changed -= value;
			}
		}
		#endregion

		/// <summary>
		/// Metodo da utilizzare come EventHandler degli eventi di cambiamento del valore della 
		/// porta di output.
		/// </summary>
		/// <param name="nMod">Non è utilizzato</param>
		/// <param name="nAddress">Non è utilizzato</param>
		/// <param name="nKind">Non è utilizzato</param>
		/// <param name="nInfo">Non è utilizzato</param>
		/// <param name="dato">Il valore del dispositivo</param>
		public void OnChange(short nMod, short nAddress, short nKind,
			 short nInfo, Object dato)
		{
			if (changed != null)
			{
				// The value is parsed from its text form as short.
				DeviceEventArgs<short> eva = new DeviceEventArgs<short>(short.Parse(dato.ToString()));
				changed(this, eva);
			}
		}
	}
	/// <summary>
	/// Timer delle sequenze Albatros.
	/// Rappresenta un dispositivo  Albatros il cui valore è un tempo in millisecondi.
	/// </summary>
	public sealed class AlbyTimer : AlbyNotifierDevice
	{
		#region Definizione delegato

		/// <summary>
		/// Delegato utilizzato per definire gli eventi generati dal timer.
		/// </summary>
		/// <param name="sender">Oggetto sender del messaggio</param>
		/// <param name="shortValueDeviceEA">Argomenti dell'evento</param>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<float> shortValueDeviceEA);

		#endregion

		#region Variabili private e statiche

		/// <summary>
		/// Variabile contenente i gestori degli eventi di cambiamento del valore del timer.
		/// </summary>
		private ChangeEventHandler changed = null;

		#endregion


		#region Costruttori...
		/// <summary>
		/// Crea una istanza di AlbyTimer copiando la specifica istanza passata come parametro
		/// </summary>
		/// <param name="device">Istanza da copiare</param>
		internal AlbyTimer(AlbyDevice device) :
			base(device)
		{
			// Overrides the compile type copied from the source device.
			act = ArgumentCompileType.Timer;
		}
		#endregion

		#region Properties

		/// <summary>
		/// Proprietà contenente il valore del timer.
		/// </summary>
		public float Value
		{
			set
			{
				// The value is a time in milliseconds and is sent as float with no range check.
				deviceCOMOM.SetProperty(99, value);
			}
			get
			{
				return Convert.ToSingle(deviceCOMOM.GetProperty(99));
			}
		}
		#endregion

		#region Public Events
		/// <summary>
		/// Evento sollevato in seguito al cambiamento di Valore del timer.
		/// Importante per applicazioni multi-thread
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				changed += value;
				// One registration per added handler, after the handler is stored.
				notifyRegistrationManager.RegisterOnNotify();
			}
			remove
			{
				// Deregister before removal, keeping the calls paired.
				if ((changed - value) != changed)
					notifyRegistrationManager.DeregisterFromNotify();
				changed -= value;
			}
		}
		#endregion

		/// <summary>
		/// Metodo da utilizzare come EventHandler degli eventi di cambiamento del valore del timer.
		/// </summary>
		/// <param name="nMod">Non è utilizzato</param>
		/// <param name="nAddress">Non è utilizzato</param>
		/// <param name="nKind">Non è utilizzato</param>
		/// <param name="nInfo">Non è utilizzato</param>
		/// <param name="dato">Il valore del dispositivo</param>
		public void OnChange(short nMod, short nAddress, short nKind,
			 short nInfo, Object dato)
		{
			if (changed != null)
			{
				// Unlike the port devices, this converts the data directly with Convert.ToSingle
				// and does not parse text.
				DeviceEventArgs<float> eva = new DeviceEventArgs<float>(Convert.ToSingle(dato));
				changed(this, eva);
			}
		}
	}
	#endregion
}
namespace RalneVo.Base.AlbatrosOLEInterface.Devices.Variables
{
	#region AlbyVar
	/// <summary>
	/// Civa oggetto è la classe base da cui derivano gli oggetti che rappresentano il
	/// dispositivi variabile, vector e matrix
	/// </summary>
	public class AlbyVar : AlbyDevice
	{
		#region Nested Enums
		/// <summary>
		/// Specifica il tipo di dato contenuto dalla variabile
		/// </summary>
		public enum DataType
		{
			/// <summary>
			/// valore numerico in forma char
			/// </summary>
			Char,

			/// <summary>
			/// valore numerico in forma int
			/// </summary>
			Integer,

			/// <summary>
			/// valore numerico in forma float
			/// </summary>
			Float,

			/// <summary>
			/// valore numerico double
			/// </summary>
			Double,
			/// <summary>
			/// stringa
			/// </summary>
			String,

			// The same types under the names other versions' callers use.
			CHAR = Char, TYPE_FLAG = Char,
			INTEGER = Integer, Int = Integer, LONG = Integer, DT_INT8 = Integer, TYPE_PHYSICAL_ADDRESS = Integer,
			REAL = Float, DT_FLOAT = Float, TYPE_REAL4 = Float,
			DOUBLE = Double, Real = Double, Real64 = Double, DT_DOUBLE = Double, TYPE_REAL8 = Double,
			STRING = String, TYPE_CHAR_NULL_TERM = String
		}

		/// <summary>
		/// Definisce il tipo della variabile: semplice, matrice, vector
		/// </summary>
		public enum VarType
		{
			/// <summary>
			/// Dispositivo semplice, ovvero un dispositivo contenente un unico valore
			/// </summary>
			SimpleVariable,
			/// <summary>
			/// Dispositivo vector, ovvero un dispositivo contenente un array di valori
			/// </summary>
			Vector,
			/// <summary>
			/// Dispositivo matrix, ovvero un dispositivo contenente una matrice di valori con più righe e più colonne
			/// </summary>
			Matrix,
			// The name another version's caller gives its matrix of doubles.
			VAR_DOUBLE = Matrix
		};
		#endregion
    #region Nested Enums Part2
    /// <summary>
    /// Variabile privata utilizzata per esporre gli id di accesso alle proprietà del tipo
    /// variabile
    /// </summary>
    internal static class PropertiesDispIDs
    {
      #region SetData
      /// <summary>
      /// Identificativo della proprietà SetData
      /// </summary>
      public const int SetData = 112;
      #endregion
      #region SetDataBlock
      /// <summary>
      /// Identificativo della proprietà SetDataBlock
      /// </summary>
      public const int SetDataBlock = 111;
      #endregion
      #region GetData
      /// <summary>
      /// Identificativo della proprietà GetData
      /// </summary>
      public const int GetData = 110;
      #endregion
      #region GetDataBlock
      /// <summary>
      /// Identificativo della proprietà GetDataBlock
      /// </summary>
      public const int GetDataBlock = 109;
      #endregion
      #region SetByte
      /// <summary>
      /// Identificativo della proprietà SetByte
      /// </summary>
      public const int SetByte = 108;
      #endregion
      #region SetByteBlock
      /// <summary>
      /// Identificativo della proprietà SetByteBlock
      /// </summary>
      public const int SetByteBlock = 107;
      #endregion
      #region GetByte
      /// <summary>
      /// Identificativo della proprietà GetByte
      /// </summary>
      public const int GetByte = 106;
      #endregion
      #region GetByteBlock
      /// <summary>
      /// Identificativo della proprietà GetByteBlock
      /// </summary>
      public const int GetByteBlock = 105;
      #endregion
      #region SetElement
      /// <summary>
      /// Identificativo della proprietà SetElement
      /// </summary>
      public const int SetElement = 104;
      #endregion
      #region GetElement
      /// <summary>
      /// Identificativo della proprietà GetElement
      /// </summary>
      public const int GetElement = 103;
      #endregion
      #region GetColumnsInfo
      /// <summary>
      /// Identificativo della proprietà GetColumnsInfo
      /// </summary>
      public const int GetColumnsInfo = 102;
      #endregion
      #region Rows
      /// <summary>
      /// Identificativo della proprietà Rows
      /// </summary>
      public const int Rows = 101;
      #endregion
      #region Columns
      /// <summary>
      /// Identificativo della proprietà Columns
      /// </summary>
      public const int Columns = 100;
      #endregion
      #region value
      /// <summary>
      /// Identificativo della proprietà Value
      /// </summary>
      public const int Value = 99;
      #endregion
      #region Notify
      /// <summary>
      /// Identificativo della proprietà Notify
      /// </summary>
      public const int Notify = 98;
      #endregion
      #region UnNotify
      /// <summary>
      /// Identificativo della proprietà UnNotify
      /// </summary>
      public const int UnNotify = 97;
      #endregion
    }
    #endregion
    #region AlbyVar.VarCOMAccessException
    /// <summary>
		/// Consente di identificare una classe di eccezione che deriva da AlbyDevice.DevicePropertyCOMAccessException
		/// e quindi è strettamente legata all'accesso di funzionalità di AlbyVar che restituiscono COMException
		/// </summary>
		public abstract class VarCOMAccessException : DevicePropertyCOMAccessException
		{
			#region Constructors
			/// <summary>
			/// Crea un'istanza di VarCOMAccessException a partire dai parametri specificati
			/// </summary>
			/// <param name="mode">Indica la modalità di accesso alla periferica nel momento in cui avviene l'errore</param>
			/// <param name="innerException">Riferimento all'eccezione originale che è stata wrappata da questa eccezione</param>
			protected VarCOMAccessException(AccessMode mode, Exception innerException) : base(mode, innerException) { }
			/// <summary>
			///  Crea un'istanza di VarCOMAccessException a partire dai parametri specificati
			/// </summary>
			/// <param name="mode">Indica la modalità di accesso alla periferica nel momento in cui avviene l'errore</param>
			protected VarCOMAccessException(AccessMode mode) : this(mode, null) { }
			#endregion
		}
		#endregion
		#region Private members
		/// <summary>
		/// Variabile privata contenente il tipo di dispositivo (semplice - vector - matrix)
		/// </summary>
		VarType varType;
		/// <summary>
		/// Variabile privata contenente il numero delle righe del dispositivo
		/// </summary>
		int? righe;
		/// <summary>
		/// Variabile privata contenente il numero delle colonne del dispositivo
		/// </summary>
		int? colonne;
		/// <summary>
		/// Variabile privata contenente le informazioni di tipo e nome delle colonne
		/// </summary>
		internal String[] columnsInfo;
		/// <summary>
		/// Variabile privata contenente l'indirizzo del device
		/// </summary>
		int? indirizzo;
		AlbyConfigurationVariablePath configurationVariablePath;
		#endregion

		#region Public members
		/// <summary>
		/// Proprietà utilizzata per leggere l'indirizzo del device nel archivio
		/// </summary>
		public override short Address
		{
			get
			{
				// The address is read from the device on first access only and is cached from then
				// on, so later changes on the device are not seen.
				if (!indirizzo.HasValue)
				{
					indirizzo = Convert.ToInt32(deviceCOMOM.GetProperty(3));
					}
				// The cached int is narrowed to short. The device value is expected to fit in 16
				// bits.
				return (short)indirizzo;
			}
		}
		#region ConfigurationPath
		/// <summary>
		/// Consente di accedere alle informazioni di configurazione memorizzate nel ConfigArchive
		/// </summary>
		public AlbyConfigurationVariablePath ConfigurationPath
		{
			get
			{
				return this.configurationVariablePath;
			}
		}
		#endregion
		#region Type
		/// <summary>
		/// Propietà utilizzata per leggere il tipo di dispositivo
		/// </summary>
		public VarType Type
		{
			get
			{
				return varType;
			}
		}
		#endregion
		/// <summary>
		/// Proprietà protetta utilizzata per leggere il numero di righe presenti nel dispositivo
		/// </summary>
		protected uint Rows
		{
			get
			{
				// The row count is fetched lazily once, except for a matrix, whose row count is
				// read again on every access because it can grow or shrink on the device.
				if (!righe.HasValue || varType == VarType.Matrix)
				{
					righe = GetRows();
				}
				return (uint)righe;
			}
		}
		/// <summary>
		/// Proprietà protetta utilizzata per leggere il numero di colonne presenti nel dispositivo
		/// </summary>
		protected uint Columns
		{
			get
			{
				// The column count is cached the same way. For a matrix this value also fixed the
				// size of the column info array.
				if (!colonne.HasValue)
				{
					colonne = GetColumns();
				}
				return (uint)colonne;
			}
		}
		#endregion
		#region Internal methods
		internal AlbyVar(AlbyDevice device)
			: base(device)
		{
			// Only the three variable device types set varType and act. Any other type leaves
			// varType at its default, SimpleVariable, and act at whatever the base copy holds.
			if (base.Type == DeviceType.Variable)
			{
				varType = VarType.SimpleVariable;
				act = ArgumentCompileType.Variable;
			}
			else if (base.Type == DeviceType.Vector)
			{
				varType = VarType.Vector;
				act = ArgumentCompileType.Vector;
			}
			else if (base.Type == DeviceType.Matrix)
			{
				varType = VarType.Matrix;
				act = ArgumentCompileType.Matrix;
			}
			// Column descriptors are fetched once here for every kind of variable, and AlbyMatrix
			// later parses them. The cast in GetColumnsInfo requires the device to return a string
			// array.
			columnsInfo = GetColumnsInfo();
			// The configuration path is wrapped once at construction and the same instance is
			// returned for the object's whole lifetime.
			this.configurationVariablePath = new AlbyConfigurationVariablePath(base.ConfigurationPath);
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Metodo protetto utilizzato per convertire il carattere specificato in uno dei tipi definito da
		/// AlbyVar.DataType
		/// </summary>
		/// <param name="dataTypeChar">Encoding del tipo ricevuto dalla libreria COM</param>
		/// <returns>Valore di tipo AlbyVar.DataType</returns>
		protected static AlbyVar.DataType GetDataType(char dataTypeChar)
		{
			// Maps the single type character sent by the COM library: '@' Char, 'A' Integer, 'B'
			// Float, 'C' Double, 'D' String. Any other character raises ArgumentException.
			if (dataTypeChar.CompareTo('@') == 0)
				return DataType.Char;
			else if (dataTypeChar.CompareTo('A') == 0)
				return DataType.Integer;
			else if (dataTypeChar.CompareTo('B') == 0)
				return DataType.Float;
			else if (dataTypeChar.CompareTo('C') == 0)
				return DataType.Double;
			else if (dataTypeChar.CompareTo('D') == 0)
				return DataType.String;
			else throw new ArgumentException("dataTypeChar");
		}
		/// <summary>
		/// Metodo protetto, restituisce il valore corrente del dispositivo memorizzato nella specifica riga e colonna
		/// </summary>
		/// <param name="rowIndex">Indice della riga per cui ottenere il valore (0 - Rows - 1)</param>
		/// <param name="colIndex">Indice della colonna per cui ottenere il valore (0 - Columns - 1)</param>
		/// <returns>Valore corrente della variabile memorizzato nella corrispondente riga e colonna sotto forma di object</returns>
		protected object GetElementValue(ushort rowIndex, ushort colIndex)
		{
			// The indexes are widened to long before being handed to the COM call, so the device
			// receives 64-bit integer arguments rather than ushort.
			long lRow = rowIndex;
			long lCol = colIndex;
			return this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.GetElement, lRow, lCol);
		}
		/// <summary>
		/// Metodo protetto, consente di impostare il valore del dispositivo
		/// </summary>
		/// <param name="rowIndex">Indice della riga per cui impostare il valore passato (0 - Rows - 1)</param>
		/// <param name="colIndex">Indice della colonna per cui impostare il valore passato (0 - Columns - 1)</param>
		/// <param name="elementValue">Valore da impostare per il dispositivo</param>
		protected void SetElementValue(ushort rowIndex, ushort colIndex, Object elementValue)
		{
			long lRow = rowIndex;
			long lCol = colIndex;
			this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.SetElement, lRow, lCol, elementValue);
		}
		/// <summary>
		/// Metodo protetto che consente di recuperare i dati memorizzati nel dispositivo
		/// </summary>
		/// <returns>Dati memorizzati nel dispositivo</returns>
		protected object GetData()
		{
			return this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.GetData);
		}
		/// <summary>
		/// Metodo protetto che consente di ottenere da Albatros un blocco di elementi
		/// </summary>
		/// <param name="rowStartIndex">Indice della riga di inizio da cui ottenere il blocco</param>
		/// <param name="rowEndIndex">Indice della riga di fine (estremo compreso) da cui ottenere il blocco</param>
		/// <returns>Blocco di dati contenenti informazioni delle celle memorizzate nel dispositivo</returns>
		protected object GetDataBlock(ushort rowStartIndex, ushort rowEndIndex)
		{
			// The end row is inclusive. The indexes are passed as given, with no +1 shift, unlike
			// the element indexers of AlbyMatrix.
			long lRowStart = rowStartIndex;
			long lRowEnd = rowEndIndex;
			return this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.GetDataBlock, lRowStart, lRowEnd);
		}
		/// <summary>
		/// Metodo protetto che consente di impostare il valore di un dispositivo Variable specificando il
		/// tipo numerico corretto: char, int, float, double
		/// </summary>
		/// <param name="matrixValue">Valore da impostare per il dispositivo</param>
		protected void SetData(Object matrixValue)
		{
			this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.SetData, matrixValue);
		}
		/// <summary>
		/// Consente di impostare un blocco di elementi per il dispositivo
		/// </summary>
		/// <param name="rowStartIndex">Indice di inizio del primo elemento del blocco da impostare (0 - Rows - 1). &lt;= rowEndIndex</param>
		/// <param name="rowEndIndex">Indice dell'esteremo compreso dell'ultimo elemento del blocco da impostare (0 - Rows - 1)</param>
		/// <param name="matrixValue">Valori da impostare</param>
		protected void SetDataBlock(ushort rowStartIndex, ushort rowEndIndex, Object matrixValue)
		{
			// The start must be less than or equal to the end, and the end row is inclusive. Both
			// are widened to long for the COM call.
			long lRowStart = rowStartIndex;
			long lRowEnd = rowEndIndex;
			this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.SetDataBlock, lRowStart, lRowEnd, matrixValue);

		}
		/// <summary>
		/// Metodo protetto che consente di recuperare il valore attualmente memorizzato nella variabile
		/// </summary>
		/// <returns>Valore della variabile</returns>
		protected object GetByte()
		{
			return this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.GetByte);
		}
		/// <summary>
		/// Metodo protetto che consente di recuperare un blocco di elementi da Albatros, è un metodo
		/// di utilità perchè delega la richiesta di blocco dati alle proprietà di dispositivi più specializzati
		/// </summary>
		/// <param name="rowStartIndex">Indice della riga di inizio da cui recuperare il blocco di dati</param>
		/// <param name="rowEndIndex">Indice della riga di fine, esteremo compreso, da cui recuperare il blocco di dati</param>
		/// <returns>Valore degli elementi richiesti</returns>
		protected object GetByteBlock(ushort rowStartIndex, ushort rowEndIndex)
		{
			long lRowStart = rowStartIndex;
			long lRowEnd = rowEndIndex;
			return this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.GetByteBlock, lRowStart, lRowEnd);
		}
		/// <summary>
		/// Metodo protetto che consente di impostare come valore corrente della variabile il valore specificato
		/// </summary>
		/// <param name="varValue">Valore da impostare</param>
		protected void SetByte(Object varValue)
		{
			this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.SetByte, varValue);
		}
		/// <summary>
		/// Consente di impostare un blocco di elementi per il dispositivo
		/// </summary>
		/// <param name="rowStartIndex">Indice di inizio del primo elemento del blocco da impostare (0 - Rows - 1). &lt;= rowEndIndex</param>
		/// <param name="rowEndIndex">Indice dell'esteremo compreso dell'ultimo elemento del blocco da impostare (0 - Rows - 1)</param>
		/// <param name="varValue">Valori da impostare</param>
		protected void SetByteBlock(ushort rowStartIndex, ushort rowEndIndex, Object varValue)
		{
			// Same inclusive range and long widening as SetDataBlock, using the byte-oriented
			// dispatch id.
			long lRowStart = rowStartIndex;
			long lRowEnd = rowEndIndex;
			this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.SetByteBlock, lRowStart, lRowEnd, varValue);
		}
		#endregion
		#region Private methods
		/// <summary>
		/// Restituisce le informazioni di formato dei valori del vector
		/// </summary>
		/// <returns>array di stringhe contenenti le informazioni di formato dei valori del vector</returns>
		private string[] GetColumnsInfo()
		{
			return (string[])this.deviceCOMOM.Execute(AlbyVar.PropertiesDispIDs.GetColumnsInfo);
		}
		/// <summary>
		/// Propietà utilizzata per leggere il numero di righe
		/// </summary>
		private int GetRows()
		{
			return Convert.ToInt32(this.deviceCOMOM.GetProperty(AlbyVar.PropertiesDispIDs.Rows));
		}
		/// <summary>
		/// Propietà utilizzata per leggere il numero di colonne
		/// </summary>
		private int GetColumns()
		{
			return Convert.ToInt32(this.deviceCOMOM.GetProperty(AlbyVar.PropertiesDispIDs.Columns));
		}
		#endregion
	}
	#endregion
	#region AlbyVarsList
	/// <summary>
	/// Rappresenta la lista delle variabili presenti all'interno di una AlbySequence
	/// Questo oggetto non viene creato direttamente ma viene restituita tramite la proprietà implementata
	/// dalla classe AlbySequence e chiamata Vars.
	/// </summary>
	public class AlbyVarsList : IEnumerable<AlbyVar>
	{
		#region Private members
		/// <summary>
		/// Variabile privata contenente il riferimento all'oggetto AlbyDevicesList che ha creato l'AlbyVarsList
		/// </summary>
		AlbyDevicesList containerAlbyDevicesList;
		/// <summary>
		/// Variabile privata contenente la lista di AlbyVar 
		/// </summary>
		List<AlbyVar> albyVarsInternalList;
		/// <summary>
		/// Variabile privata contenente la lista delle Albatros Variabili Semplici derivate dalla lista principale
		/// </summary>
		SimpleVariablesList simpleVariablesList = null;
		/// <summary>
		/// Variabile privata contenente la lista dei Vectors derivate dalla lista principale
		/// </summary>
		VectorsList vectorsList = null;
		/// <summary>
		/// Variabile privata contenete la lista delle Albatros Matrici derivate dalla lista principale
		/// </summary>
		MatricesList matricesList = null;
		#endregion

		#region Internal methods
		/// <summary>
		/// Costruttore di AlbyVarList.
		/// </summary>
		/// <param name="containerAlbyDevicesList">Riferimento all'oggetto AlbyDevicesList che ha istanziato questo oggetto</param>
		internal AlbyVarsList(AlbyDevicesList containerAlbyDevicesList)
		{
			this.albyVarsInternalList = new List<AlbyVar>();
			// A null container yields an empty, usable list rather than an exception.
			if (containerAlbyDevicesList == null)
				return;
			this.containerAlbyDevicesList = containerAlbyDevicesList;
			//Se non è stata ancora creata la lista di Albatros Devices principale allora istanzia
			//e fai il fill altrimenti non fare nulla
			if (this.containerAlbyDevicesList.albyDevicesInternalList == null)
				this.containerAlbyDevicesList.CreateAndFillAlbyDevicesInternalList();
			//Crea la lista di devices di tipo AlbyVar
			foreach (AlbyDevice albyDevice in this.containerAlbyDevicesList)
			{
				// Only devices already built as AlbyVar, or a subclass of it, are kept. The list
				// is a snapshot taken at construction.
				AlbyVar albyVar = albyDevice as AlbyVar;
				if (albyVar != null)
					this.albyVarsInternalList.Add(albyVar);
			}
		}
		#endregion

		#region Public members
		/// <summary>
		/// Restituisce il numero di variabili presenti nella lista
		/// </summary>
		public ushort Count
		{
			// The count is narrowed to ushort, matching the ushort indexers.
			get { return (ushort)this.albyVarsInternalList.Count; }
		}

		/// <summary>
		/// Restituisce il device AlbyDevice in posizione albyVarIndex-esima, NON implementa il LastDeviceType
		/// es. V0 avrà indice 0
		/// </summary>
		/// <param name="varIndex">Numero progressivo della variabile gestita da Albatros all'interno della relativa esecuzione</param>
		/// <returns>Device di tipo AlbyVar individuato a partire dall'indice indicato nella lista</returns>
		public AlbyVar this[ushort varIndex]
		{
			// The index is a position in this filtered list, not a device address. An index past
			// the end throws.
			get { return this.albyVarsInternalList[varIndex]; }
		}
		/// <summary>
		/// Restituisce il device AlbyVar con il nome specificato
		/// </summary>
		/// <param name="varName">Nome della variabile che si desidera individuare</param>
		/// <returns>Device di tipo AlbyVar individuato a partire dal nome indicato, null se non presente</returns>
		public AlbyVar this[string varName]
		{
			get
			{
				foreach (AlbyVar variable in this.albyVarsInternalList)
				{
					// The match is exact and case-sensitive, the first match wins, and null means
					// no variable has that name.
					if (variable.Name == varName)
						return variable;
				}
				return null;
			}
		}
		/// <summary>
		/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbyVar)
		/// </summary>
		/// <returns>Enumeratore di AlbyDevice (IEnumerator)</returns>
		public IEnumerator<AlbyVar> GetEnumerator()
		{
			foreach (AlbyVar var in this.albyVarsInternalList)
			{
				yield return var;
			}
		}
		/// <summary>
		/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable)
		/// </summary>
		/// <returns>Enumeratore di AlbyDevice (IEnumerator)</returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion

		#region SimpleVariablesList
		/// <summary>
		/// Rappresenta la lista delle Variabili semplici presenti in una AlbySequence.
		/// Questo oggetto viene creato tramite la proprietà SimpleVariables esposta da AlbyVarsList
		/// </summary>
		public class SimpleVariablesList : IEnumerable<AlbySimpleVariable>
		{
			private AlbyVarsList ownerAlbyVarsList;
			private List<AlbySimpleVariable> simpleVariablesInternalList;
			/// <summary>
			/// Costruttore di SimpleVariablesList.
			/// </summary>
			/// <param name="ownerAlbyVarsList">Riferimento alla lista principale di Variabili da cui derivare l'istanza di SimpleVariablesList </param>
			internal SimpleVariablesList(AlbyVarsList ownerAlbyVarsList)
			{
				this.ownerAlbyVarsList = ownerAlbyVarsList;
				this.simpleVariablesInternalList = new List<AlbySimpleVariable>();
				// Filters the owner's snapshot by runtime type. The result is built once and not
				// refreshed.
				foreach (object value in this.ownerAlbyVarsList)
				{
					AlbySimpleVariable simpleVariable = value as AlbySimpleVariable;
					if (simpleVariable != null)
						this.simpleVariablesInternalList.Add(simpleVariable);
				}

			}
			/// <summary>
			/// Numero di variabili semplici contenute nella lista
			/// </summary>
			public ushort Count
			{
				get { return (ushort)this.simpleVariablesInternalList.Count; }
			}
			/// <summary>
			/// Restituisce il device AlbyDevice in posizione simpleVarIndex-esima, NON implementa il LastDeviceType
			/// es. V0 avrà indice 0
			/// </summary>
			/// <param name="simpleVarIndex">Indice della variabile semplice da restituire</param>
			/// <returns>Device di tipo AlbySimpleVariable individuato a partire dall'indice indicato nella lista</returns>
			public AlbySimpleVariable this[ushort simpleVarIndex]
			{
				get { return this.simpleVariablesInternalList[simpleVarIndex]; }
			}
			/// <summary>
			/// Restituisce la variabile semplice con il nome specificato
			/// </summary>
			/// <param name="simpleVarName">Nome della variabile semplice da restituire</param>
			/// <returns>Device di tipo AlbySimpleVariable individuato a partire dal nome indicato, null se non presente</returns>
			public AlbySimpleVariable this[string simpleVarName]
			{
				get
				{
					foreach (AlbySimpleVariable variable in this.simpleVariablesInternalList)
					{
						// First exact match wins, and null if none.
						if (variable.Name == simpleVarName)
							return variable;
					}
					return null;
				}
			}

			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbySimpleVariable)
			/// </summary>
			/// <returns>Enumeratore di AlbySimpleVariable (IEnumerator)</returns>
			public IEnumerator<AlbySimpleVariable> GetEnumerator()
			{
				foreach (AlbySimpleVariable var in this.simpleVariablesInternalList)
				{
					yield return var;
				}
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbySimpleVariable)
			/// </summary>
			/// <returns>Enumeratore di AlbyDevice (IEnumerator)</returns>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
		#endregion

		#region VectorsList
		/// <summary>
		/// Rappresenta la lista dei Vectors presenti in una AlbySequence.
		/// Questo oggetto viene creato tramite la proprietà Vectors esposta da AlbyVarsList
		/// </summary>
		public class VectorsList : IEnumerable<AlbyVector>
		{
			private AlbyVarsList ownerAlbyVarsList;
			private List<AlbyVector> vectorsInternalList;
			/// <summary>
			/// Costruttore di VectorsList.
			/// </summary>
			/// <param name="ownerAlbyVarsList">Riferimento alla lista principale di Variabili da cui derivare l'istanza di VectorsList </param>
			internal VectorsList(AlbyVarsList ownerAlbyVarsList)
			{
				this.ownerAlbyVarsList = ownerAlbyVarsList;
				this.vectorsInternalList = new List<AlbyVector>();
				// Filters the owner's snapshot for vectors, built once.
				foreach (object value in this.ownerAlbyVarsList)
				{
					AlbyVector vector = value as AlbyVector;
					if (vector != null)
						this.vectorsInternalList.Add(vector);
				}

			}
			/// <summary>
			/// Numero di vectors contenuti nella lista
			/// </summary>
			public ushort Count
			{
				get { return (ushort)this.vectorsInternalList.Count; }
			}
			/// <summary>
			/// Restituisce il device AlbyDevice in posizione vectorIndex-esima, NON implementa il LastDeviceType
			/// es. V0 avrà indice 0
			/// </summary>
			/// <param name="vectorIndex">Indice del vector da restituire</param>
			/// <returns>Device di tipo AlbyVector individuato a partire dall'indice indicato nella lista</returns>
			public AlbyVector this[ushort vectorIndex]
			{
				get { return this.vectorsInternalList[vectorIndex]; }
			}
			/// <summary>
			/// Restituisce il vector con il nome specificato
			/// </summary>
			/// <param name="vectorName">Nome del vector da restituire</param>
			/// <returns>Device di tipo AlbyVector individuato a partire dal nome indicato, null se non presente</returns>
			public AlbyVector this[string vectorName]
			{
				get
				{
					foreach (AlbyVector vector in this.vectorsInternalList)
					{
						// First exact match wins, and null if none.
						if (vector.Name == vectorName)
							return vector;
					}

					return null;
				}
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbyVector)
			/// </summary>
			/// <returns>Enumeratore di AlbyVector (IEnumerator)</returns>
			public IEnumerator<AlbyVector> GetEnumerator()
			{
				foreach (AlbyVector var in this.vectorsInternalList)
				{
					yield return var;
				}
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbyVector)
			/// </summary>
			/// <returns>Enumeratore di AlbyDevice (IEnumerator)</returns>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
		#endregion

		#region MatricesList
		/// <summary>
		/// Rappresenta la lista delle matrici presenti in una AlbySequence.
		/// Questo oggetto viene creato tramite la proprietà Matrices esposta da AlbyVarsList
		/// </summary>
		public class MatricesList : IEnumerable<AlbyMatrix>
		{
			private AlbyVarsList ownerAlbyVarsList;
			private List<AlbyMatrix> matricesInternalList;
			/// <summary>
			/// Costruttore di MatricesList.
			/// </summary>
			/// <param name="ownerAlbyVarsList">Riferimento alla lista principale di Variabili da cui derivare l'istanza di MatricesList </param>
			internal MatricesList(AlbyVarsList ownerAlbyVarsList)
			{
				this.ownerAlbyVarsList = ownerAlbyVarsList;
				this.matricesInternalList = new List<AlbyMatrix>();
				// Filters the owner's snapshot for matrices, built once.
				foreach (object value in this.ownerAlbyVarsList)
				{
					AlbyMatrix matrix = value as AlbyMatrix;
					if (matrix != null)
						this.matricesInternalList.Add(matrix);
				}
			}
			/// <summary>
			/// Numero di matrici contenute nella lista
			/// </summary>
			public ushort Count
			{
				get { return (ushort)this.matricesInternalList.Count; }
			}
			/// <summary>
			/// Restituisce il device AlbyDevice in posizione matrixIndex-esima, NON implementa il LastDeviceType
			/// es. V0 avrà indice 0
			/// </summary>
			/// <param name="matrixIndex">Indice delle matrici da restituire</param>
			/// <returns>Device di tipo AlbyMatrix individuato a partire dall'indice indicato nella lista</returns>
			public AlbyMatrix this[ushort matrixIndex]
			{
				get { return this.matricesInternalList[matrixIndex]; }
			}
			/// <summary>
			/// Restituisce la matrice con il nome specificato
			/// </summary>
			/// <param name="matrixName">Nome delle matrici da restituire</param>
			/// <returns>Device di tipo AlbyMatrix individuato a partire dal nome indicato, null se non presente</returns>
			public AlbyMatrix this[string matrixName]
			{
				get
				{
					foreach (AlbyMatrix matrix in this.matricesInternalList)
					{
						// First exact match wins, and null if none.
						if (matrix.Name == matrixName)
							return matrix;
					}

					return null;
				}
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbyMatrix)
			/// </summary>
			/// <returns>Enumeratore di AlbyMatrix (IEnumerator)</returns>
			public IEnumerator<AlbyMatrix> GetEnumerator()
			{
				foreach (AlbyMatrix var in this.matricesInternalList)
				{
					yield return var;
				}
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbyMatrix)
			/// </summary>
			/// <returns>Enumeratore di AlbyDevice (IEnumerator)</returns>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
		#endregion

		#region Properties
		/// <summary>
		/// Public property to get the list of Albatros Simple Variables
		/// </summary>
		public SimpleVariablesList SimpleVariables
		{
			get
			{
				// Built on first access and cached, so it reflects the variables captured when
				// this AlbyVarsList was created.
				if (this.simpleVariablesList == null)
				{
					this.simpleVariablesList = new SimpleVariablesList(this);
				}
				return this.simpleVariablesList;
			}
		}
		/// <summary>
		/// Public property to get the list of Albatros Vectors
		/// </summary>
		public VectorsList Vectors
		{
			get
			{
				// Built on first access and cached.
				if (this.vectorsList == null)
				{
					this.vectorsList = new VectorsList(this);
				}
				return this.vectorsList;
			}
		}
		/// <summary>
		/// Public property to get the list of Albatros Matrices
		/// </summary>
		public MatricesList Matrices
		{
			get
			{
				// Built on first access and cached.
				if (this.matricesList == null)
				{
					this.matricesList = new MatricesList(this);
				}
				return this.matricesList;
			}
		}
		#endregion
	}
	#endregion
	#region AlbyMatrix
	/// <summary>
	/// Rappresenta una variabile di tipo Matrix, può gestire un numero variabile di righe ma il numero di colonne
	/// è fisso
	/// </summary>
	public class AlbyMatrix : AlbyVar
	{
		#region Public methods and properties
		#region Height and Width
		/// <summary>
		/// Restituisce il numero delle righe della matrice
		/// </summary>
		public uint RowsCount
		{
			get
			{
				return Rows;
			}
		}
		/// <summary>
		/// Restituisce il numeri delle colonne gestite dalla matrice
		/// </summary>
		public uint ColumnsCount
		{
			get
			{
				return Columns;
			}
		}
		#endregion
		#region Access to Values (get and set)
		/// <summary>
		/// Restituisce o imposta il valore dell'elemento nella riga e colonna specificate
		/// </summary>
		public object this[ushort rowIndex, ushort colIndex]
		{
			get
			{
				// Rows is read from the device on each access, while Columns is cached from the
				// first access. An index equal to the count is already out of range.
				if (rowIndex >= Rows || colIndex >= Columns)
					throw new IndexOutOfRangeException();
				try
				{
					// The public indexes are zero-based, but the device counts rows and columns
					// from 1, so both are shifted by one here. For example, element (0, 2) is
					// requested from the device as (1, 3).
					return GetElementValue((ushort)(rowIndex + 1), (ushort)(colIndex + 1));
				}
				catch (COMObjectManager.MethodExecutionCOMException mCOMEx)
				{
					// The exception carries the shifted, one-based indexes that were sent to the
					// device, not the zero-based ones the caller passed in.
					throw new MatrixElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, (ushort)(rowIndex + 1), 
						(ushort)(colIndex + 1), mCOMEx);
				}
			}
			set
			{
				if (rowIndex >= Rows || colIndex >= Columns)
					throw new IndexOutOfRangeException();
				try
				{
					// Same one-based shift as the getter. Writing zero-based cell (3, 0) sends row
					// 4, column 1.
					SetElementValue((ushort)(rowIndex + 1), (ushort)(colIndex + 1), value);
				}
				catch (COMObjectManager.MethodExecutionCOMException mCOMEx)
				{
					// The reported indexes are the one-based ones sent to the device.
					throw new MatrixElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, (ushort)(rowIndex + 1), 
						(ushort)(colIndex + 1), mCOMEx);
				}
			}
		}
		/// <summary>
		/// Restituisce o imposta il valore dell'elemento nella riga e nella colonna con il nome specificati
		/// </summary>
		public object this[ushort rowIndex, string columnName]
		{
			get
			{
				if (rowIndex >= Rows)
					throw new IndexOutOfRangeException();
				// The column name is matched against the names parsed when the matrix was built.
				// The first exact, case-sensitive match wins, and -1 means no column has that
				// name.
				int columnIndex = columnInfosArray.GetColumnIndex(columnName);
				if (columnIndex == -1)
					throw new InvalidColumnNameException();
				try
				{
					// columnIndex is zero-based as returned by GetColumnIndex, so it gets the same
					// +1 shift as the row.
					return GetElementValue((ushort)(rowIndex + 1), (ushort)(columnIndex + 1));
				}
				catch (COMObjectManager.MethodExecutionCOMException mCOMEx)
				{
					throw new MatrixElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, (ushort)(rowIndex + 1),
						(ushort)(columnIndex + 1), mCOMEx);
				}
			}
			set
			{
				if (rowIndex >= Rows)
					throw new IndexOutOfRangeException();
				// Same name lookup as the getter. An unknown name fails here, before any call
				// reaches the device.
				int columnIndex = columnInfosArray.GetColumnIndex(columnName);
				if (columnIndex == -1)
					throw new InvalidColumnNameException();
				try
				{
					// Row and the looked-up column are both shifted to the device's one-based
					// numbering.
					SetElementValue((ushort)(rowIndex + 1), (ushort)(columnIndex + 1), value);
				}
				catch (COMObjectManager.MethodExecutionCOMException mCOMEx)
				{
					throw new MatrixElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, (ushort)(rowIndex + 1),
						(ushort)(columnIndex + 1), mCOMEx);
				}
			}
		}
		#endregion
		#region ColumnInfos
		private ColumInfosArray columnInfosArray;

		/// <summary>
		/// Restituisce le informazioni di tipo e nome delle colonne della matrice
		/// </summary>
		public ColumInfosArray ColumnInfos
		{
			get
			{
				return this.columnInfosArray;
			}
		}
		#endregion
		/// <summary>
		/// Consente ad un client di interfacciarsi con il core di Albatros per ottenere nuovamente il valore
		/// corrente della matrice (è un valore dinamico che cambierà nel tempo)
		/// </summary>
		/// <returns>Risultato della richiesta al core, true successo - false fallimento</returns>
		public bool UpdateMatrixData()
		{
			try
			{
				// Refreshing only raises the Changed event. Any exception thrown by a subscriber
				// is swallowed here and reported as false.
				NotifyChangeEventToSubsciber();
			}
			catch
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Imposta un blocco di righe della matrice
		/// </summary>
		public void SetMatrixData(ushort rowStartIndex, ushort rowEndIndex, Object data)
		{
			try
			{
				// Any failure is rethrown as SetDataException, keeping the row range and the
				// original exception as the inner one.
				this.SetDataBlock(rowStartIndex, rowEndIndex, data);
			}
			catch (Exception e)
			{
				throw new SetDataException(rowStartIndex, rowEndIndex, e.Message, e);
			}
		}

		/// <summary>
		/// Restituisce un blocco di righe della matrice
		/// </summary>
		public Object GetMatrixData(ushort rowStartIndex, ushort rowEndIndex)
		{
			try
			{
				// Any failure is rethrown as GetDataException with the row range and the original
				// message. The original exception itself is not attached.
				return this.GetDataBlock(rowStartIndex, rowEndIndex);
			}
			catch (Exception e)
			{
				throw new GetDataException(rowStartIndex, rowEndIndex, e.Message);
			}
		}
		#region ColumnInformations
		/// <summary>
		/// Fornisce le informazioni di tipo e nome per una colonna
		/// </summary>
		public sealed class ColumnInfo
		{
			private DataType dataType;
			private String name;
			internal ColumnInfo(String columnInfo)
			{
				// The first character of each column descriptor encodes the data type and the rest
				// is the name. For example, "AQty" gives Integer and "Qty". An empty descriptor
				// has no first character, and an unknown type character makes GetDataType throw.
				dataType = GetDataType(columnInfo[0]);
				name = columnInfo.Substring(1);
			}
			/// <summary>
			/// Restituisce il tipo della colonna
			/// </summary>
			public DataType Type
			{
				get
				{
					return dataType;
				}
			}
			/// <summary>
			/// Restituisce il nome della colonna
			/// </summary>
			public String Name
			{
				get
				{
					return name;
				}
			}
		}
		/// <summary>
		/// Rappresenta un array di informazioni per ogni colonna della matrice
		/// </summary>
		public sealed class ColumInfosArray : IEnumerable<ColumnInfo>
		{
			private AlbyMatrix ownerMatrix;
			private ColumnInfo[] columnInfosArray;
			internal ColumInfosArray(AlbyMatrix ownerMatrix)
			{
				this.ownerMatrix = ownerMatrix;
				// The array is sized from the device's column count, not from columnsInfo.
				// columnsInfo must therefore hold at least Columns entries, or the loop below
				// indexes past its end.
				this.columnInfosArray = new ColumnInfo[ownerMatrix.Columns];
				for (ushort i = 0; i < this.columnInfosArray.Length; i++)
				{
					// columnsInfo was already filled by the AlbyVar constructor, which runs before
					// this matrix constructor builds the array.
					columnInfosArray[i] = new ColumnInfo(ownerMatrix.columnsInfo[i]);
				}
			}
			/// <summary>
			/// Restituisce la lunghezza della struttura dati, ovvero il numero di colonne per cui vi è un'informazione
			/// </summary>
			public uint Length
			{
				// Length comes from the owner's cached column count, which matches the array size
				// fixed at construction.
				get { return ownerMatrix.ColumnsCount; }
			}
			/// <summary>
			/// Restituisce le informazioni della colonna con l'indice specificato
			/// </summary>
			public ColumnInfo this[ushort columnIndex]
			{
				get
				{
					return columnInfosArray[columnIndex];
				}
			}
			internal int GetColumnIndex(String columnName)
			{
				// The search runs in column order and returns the first column whose name matches
				// exactly.
				for (ushort i = 0; i < columnInfosArray.Length; i++)
				{
					if (columnInfosArray[i].Name == columnName)
						return i;
				}
				return -1;
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore delle informazioni di colonna
			/// </summary>
			/// <returns>Enumeratore di ColumnInfo</returns>
			public IEnumerator<ColumnInfo> GetEnumerator()
			{
				foreach (ColumnInfo var in columnInfosArray)
				{
					yield return var;
				}
			}
			/// <summary>
			/// Metodo di accesso all'enumeratore della lista AlbyDevice (implementazione della classe IEnumerable di AlbyColumnInfo)
			/// </summary>
			/// <returns>Enumeratore di AlbyDevice (IEnumerator)</returns>
			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
		#endregion

		#endregion
		#region Internal methods
		internal AlbyMatrix(AlbyDevice device) : base(device)
		{
			// This must run after the base constructor, because it relies on columnsInfo and on
			// the column count that the base class can fetch.
			columnInfosArray = new ColumInfosArray(this);
		}
		#endregion
		#region Events procedures and properties
		#region Public fuction and def
		/// <summary>
		/// Definisce il delegato che gestisce gli eventi di cambio del valore della matrice
		/// </summary>
		/// <param name="sender">Riferimento all'oggetto che ha sollevato l'evento</param>
		/// <param name="matrixValueDeviceEA">Oggetto contenente le informazioni che caratterizzano l'evento sollevato</param>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<AlbyMatrix> matrixValueDeviceEA);
		#endregion

		#region Eventhandler declaration
		private ChangeEventHandler changed = null;
		#endregion

		#region Event's Properties
		/// <summary>
		/// Evento sollevato dal dispositivo in caso di cambio del suo stato interno dinamico
		/// </summary>
		public event ChangeEventHandler Changed
		{
			add
			{
				// Unlike the port and timer devices, subscribing here registers nothing with the
				// notification manager. The event fires only through NotifyChangeEventToSubsciber.
				this.changed += value;
			}
			remove
			{
				this.changed -= value;
			}
		}
		#endregion
		#region Event's Raiser
		/// <summary>
		/// Gestore del cambio di stato della variabile
		/// </summary>
		public void NotifyChangeEventToSubsciber()
		{
			// The matrix itself is the event payload, so handlers read its current values through
			// the indexers or GetMatrixData.
			if (this.changed != null)
			{
				DeviceEventArgs<AlbyMatrix> eva = new DeviceEventArgs<AlbyMatrix>(this);
				changed(this, eva);
			}
		}
		#endregion

		#endregion

		#region Exceptions...
		/// <summary>
		/// Eccezione che specifica che il nome della colonna immesso non è corretto e non può essere elaborato
		/// </summary>
		public sealed class InvalidColumnNameException : Exception
		{
			/// <summary>
			/// Crea una istanza di InvalidColumnNameException.
			/// </summary>
			public InvalidColumnNameException() { }

		}
		/// <summary>
		/// Eccezione lanciata quando si verifica un errore durante la SetMatrixData
		/// </summary>
		public sealed class SetDataException : Exception
		{
			private ushort rowStartIndex;
			private ushort rowEndIndex;
			/// <summary>
			/// Indica l'indice della riga da dove era iniziato il blocco di riga
			/// </summary>
			public ushort RowStartIndex
			{
				get
				{
					return this.rowStartIndex;
				}
			}
			/// <summary>
			/// Indica l'indice della riga dove terminava il blocco di riga
			/// </summary>
			public ushort RowEndIndex
			{
				get
				{
					return this.rowEndIndex;
				}
			}
			/// <summary>
			/// Crea un'istanza di SetDataException
			/// </summary>
			/// <param name="rowStartIndex">dalla riga rowStartIndex</param>
			/// <param name="rowEndIndex">alla riga rowEndIndex</param>
			/// <param name="message">Motivazione</param>
			public SetDataException(ushort rowStartIndex, ushort rowEndIndex, String message) : base(message) 
			{
				this.rowStartIndex = rowStartIndex;
				this.rowEndIndex = rowEndIndex;
			}
			/// <summary>
			/// Crea un'istanza di SetDataException
			/// </summary>
			/// <param name="rowStartIndex">dalla riga rowStartIndex</param>
			/// <param name="rowEndIndex">alla riga rowEndIndex</param>
			/// <param name="message">Motivazione</param>
			/// <param name="innerExc">Eccezione causante dell'errore</param>
			public SetDataException(ushort rowStartIndex, ushort rowEndIndex, String message, Exception innerExc) :
				base(message, innerExc)
			{
				this.rowStartIndex = rowStartIndex;
				this.rowEndIndex = rowEndIndex;
			}
		}
		/// <summary>
		/// Eccezione lanciata quando si verifica un errore durante la GetMatrixData
		/// </summary>
		public sealed class GetDataException : Exception
		{
			private ushort rowStartIndex;
			private ushort rowEndIndex;
			/// <summary>
			/// Restituisce l'indice della riga da dove era iniziato il blocco di riga
			/// </summary>
			public ushort RowStartIndex
			{
				get
				{
					return this.rowStartIndex;
				}
			}
			/// <summary>
			/// Restituisce un riferimento all'indice della riga dove terminava il blocco di riga
			/// </summary>
			public ushort RowEndIndex
			{
				get
				{
					return this.rowEndIndex;
				}
			}
			/// <summary>
			/// Crea un'istanza di GetDataException
			/// </summary>
			/// <param name="rowStartIndex">dalla riga rowStartIndex</param>
			/// <param name="rowEndIndex">alla riga rowEndIndex</param>
			/// <param name="message">Motivazione</param>
			public GetDataException(ushort rowStartIndex, ushort rowEndIndex, String message) : base(message) 
			{
				this.rowStartIndex = rowStartIndex;
				this.rowEndIndex = rowEndIndex;
			}
		}
		#region MatrixElementCOMAccessException
		/// <summary>
		/// Personalizza l'eccezione base VarCOMAccessException fornendo informazioni specifiche quali indice di
		/// riga e colonna
		/// </summary>
		public sealed class MatrixElementCOMAccessException : VarCOMAccessException
		{
			private ushort rowIndex;
			private ushort colIndex;
			/// <summary>
			/// Riga della matrice su cui si è verificato l'errore
			/// </summary>
			public ushort RowIndex
			{
				get
				{
					return this.rowIndex;
				}
			}
			/// <summary>
			/// Colonna della matrice su cui si è verificato l'errore
			/// </summary>
			public ushort ColIndex
			{
				get
				{
					return this.colIndex;
				}
			}
			/// <summary>
			/// Eccezione originale che sta alla base di MatrixElementCOMAccessException
			/// </summary>
			public new COMObjectManager.MethodExecutionCOMException InnerException
			{
				get
				{
					// The cast holds because the only constructor accepts a
					// MethodExecutionCOMException as the inner exception.
					return (COMObjectManager.MethodExecutionCOMException)base.InnerException;
				}
			}
			internal MatrixElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode mode, ushort rowIndex, ushort colIndex, 
				COMObjectManager.MethodExecutionCOMException innerException) : base(mode, innerException) 
			{
				this.rowIndex = rowIndex;
				this.colIndex = colIndex;
			}
			/// <summary>
			/// Restituisce una stringa descrittiva delle informazioni relative all'eccezione
			/// </summary>
			/// <returns>Stringa descrittiva di MatrixElementCOMAccessException</returns>
			public override string ToString()
			{
				// The indexes shown are the one-based ones that were sent to the device.
				string s = "element indexes = (" + rowIndex + ", " + colIndex + ")";
				return base.ToString() + ", " + s;
			}
		}
		#endregion
		#endregion
	}
	#endregion
}
