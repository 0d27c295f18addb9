using System;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices.Variables {
    using VarCOMAccessException = AlbyVar.VarCOMAccessException;
    /// <summary>
    /// Represents a Simple Variable 
    /// </summary>
    public class AlbySimpleVariable : AlbyVar, IDisposable {
	#region types

	/// <summary>
	/// Reference-counts Changed subscriptions for one simple variable: the first handler registers
	/// a notification with the control, and removing the last one releases it, so the control holds
	/// at most one registration per variable.
	/// </summary>
	internal class SimpleVariableNotifier : IDisposable
	{
	    #region static fields

	    /// <summary>
	    /// Marks "no registration held"; the dispose path compares against it to decide whether an
	    /// unregister call is due.
	    /// </summary>
	    static int UnNotifiedID = -1;

	    static class DebugInfo
	    {
		internal static bool General = false;
		internal static bool Notif = true;
	    }
		
	    #endregion

	    #region fields

	    /// <summary>
	    /// Holds the ID returned by the register call (98), which the unregister call (97) needs;
	    /// it stays UnNotifiedID while no handler is attached.
	    /// </summary>
	    int albatros32NotifyID = UnNotifiedID;
	    // counter is implemented without checking overflow because it is assumed that 65535 notifications are enough for every Albatros variables
	    ushort counter;

	    /// <summary>
	    /// The variable passed to the control as the notification target; its deviceCOMOM carries
	    /// both COM calls.
	    /// </summary>
	    AlbyVar ownerNotifierVar;

	    bool disposed = false;

	    #endregion

	    #region constructors

	    public SimpleVariableNotifier(AlbyVar ownerNotifierVar) {
		this.ownerNotifierVar = ownerNotifierVar;
	    }

	    #endregion

	    #region methods

	    public void Dispose() {
		this.Dispose(true);
		GC.SuppressFinalize(this);
	    }

	    /// <summary>
	    /// Releases a live registration even from the finalizer, since the registration lives in
	    /// the control and not in managed memory.
	    /// </summary>
	    void Dispose(bool disposing) {
		if (!this.disposed) {
		    if(albatros32NotifyID != UnNotifiedID)
			ExecuteUnNotify();
		    this.disposed = true;
		}
	    }

	    ~SimpleVariableNotifier() { this.Dispose(false); }
		

	    /// <summary>
	    /// Registers the owner with row 0 and column 0, unlike vector elements, which pass their
	    /// one-based row.
	    /// </summary>
	    void ExecuteNotify() {
		object notifyID = ownerNotifierVar.deviceCOMOM.Execute(98, new object[] { ownerNotifierVar, 0, 0 });
		// The cast assumes the control returns a boxed int; any other type throws
		// InvalidCastException and the ID stays unset.
		albatros32NotifyID = (int)notifyID;
	    }

	    void ExecuteUnNotify() {
		// The ID is reset only after the call returns, so if the COM call throws, the old ID is
		// kept and a later Dispose tries again.
		ownerNotifierVar.deviceCOMOM.Execute(97, new object[] { this.albatros32NotifyID });

		this.albatros32NotifyID = UnNotifiedID;
	    }

	    /// <summary>
	    /// Registration happens before the count rises, so if it throws, counter stays 0 and the
	    /// next subscription retries.
	    /// </summary>
	    internal void Increment() {
		if (this.counter == 0)
		    this.ExecuteNotify();
		this.counter++;
	    }

	    /// <summary>
	    /// A call with no subscribers is ignored, so extra removals cannot drive the ushort counter
	    /// below zero and wrap it to 65535.
	    /// </summary>
	    internal void Decrement() {
		if (this.counter == 0)
		    return;
		else if (this.counter == 1)
		    this.ExecuteUnNotify();
		this.counter--;
	    }

	    #endregion
	}

	/// <summary>
	/// Represents a simple Char variable
	/// </summary>
	public sealed class Char : AlbySimpleVariable 
	{
            #region events

	    /// <summary>
	    /// Represents the method that will handle the <see cref="AlbySimpleVariable.Char.Changed"/> event of a <see cref="AlbySimpleVariable.Char"/>.
	    /// </summary>
	    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<char> charValueDeviceEA);

	    /// Event relative to the variable value change
	    public event ChangeEventHandler Changed {
            // The handler is stored before registering, so a notification that arrives during
            // registration already finds a listener.
            add {
		this.changed += value;
		this.simpleVariableNotifier.Increment();
	    }
            remove {
		// Unregistering before the handler is removed means a failing COM call leaves the handler
		// attached and the count consistent with it.
		if ((this.changed - value) != this.changed)
		    this.simpleVariableNotifier.Decrement();
		this.changed -= value;
	    }
	}

	    /// Delegate function called when the event occurs
	    private ChangeEventHandler changed;
	    #endregion

	    #region constructors
	    /// <summary>
	    /// The base constructor reads the data type and creates the notifier, so both exist before
	    /// any handler can be attached.
	    /// </summary>
	    internal Char(AlbyDevice device) : base(device) { }
	    #endregion

	    #region methods
	    /// <summary>
	    /// Internal function
	    /// </summary>
	    public void OnChangeVar(
		    short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		if(this.changed!=null) {
		    // char.Parse accepts only a one-character string and throws FormatException otherwise,
		    // for example on "" or "AB".
		    DeviceEventArgs<char> ea = new DeviceEventArgs<char>(char.Parse(dato.ToString()));
		    this.changed(this, ea);
		}
	    }
	    #endregion

	    #region properties
	    /// <summary>
	    /// The variable value
	    /// </summary>
	    public char Value {
		get {
		    try {
		        // Property 99 holds the value; a read failure surfaces as
		        // SimpleVariableCOMAccessException marked Reading, without the inner exception.
		        return Convert.ToChar(deviceCOMOM.GetProperty(99));}
		    catch(COMObjectManager.PropertyAccessCOMException e)
			{ throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading); }
		}
		set {
		    try {
			deviceCOMOM.SetProperty(99, value);
		    } catch(COMObjectManager.PropertyAccessCOMException e) {
			throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing);
		    }
		}
	    }
	    #endregion
	}
	/// <summary>
	/// Represents a simple Integer variable
	/// </summary>
	public sealed class Integer : AlbySimpleVariable 
	{
            #region events
	    /// <summary>
	    /// Represents the method that will handle the <see cref="AlbySimpleVariable.Integer.Changed"/> event of a <see cref="AlbySimpleVariable.Integer"/>.
	    /// </summary>
	    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<int> intValueDeviceEA);

	    /// <summary>
	    /// Event relative to the variable value change
	    /// </summary>
	    public event ChangeEventHandler Changed
	    {
		add
		{
		    changed += value;
		    simpleVariableNotifier.Increment();
		}
		remove
		{
		    if ((changed - value) != changed)
		    {
			simpleVariableNotifier.Decrement();
			changed -= value;
		    }
		}
	    }
	    /// Delegate function called when the event occurs
	    private ChangeEventHandler changed;
	    #endregion

	    #region constructors
	    internal Integer(AlbyDevice device) : base(device) { }
	    #endregion

	    #region methods
	    /// <summary>
	    /// Internal function
	    /// </summary>
	    public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		if(this.changed!=null) {
		    // int.Parse uses the current culture and throws on non-integer text such as "1.5".
		    DeviceEventArgs<int> ea = new DeviceEventArgs<int>(int.Parse(dato.ToString()));
		    this.changed(this, ea);
		}
	    }
	    #endregion

	    #region properties
	    /// <summary>
	    /// The variable value
	    /// </summary>
	    public int Value {
		get {
		    try {
		        return Convert.ToInt32(deviceCOMOM.GetProperty(99));}
		    catch(COMObjectManager.PropertyAccessCOMException e)
			{ throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading); }
		}
		set {
		    try {
			deviceCOMOM.SetProperty(99, value);
		    } catch(COMObjectManager.PropertyAccessCOMException e) {
			throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing);
		    }
		}
	    }
	    #endregion
	}
	/// <summary>
	/// Represents a simple Float variable
	/// </summary>
	public sealed class Float : AlbySimpleVariable 
	{
            #region events
	    /// <summary> <see cref="AlbySimpleVariable.Float.Changed"/> eventhandler </summary>
	    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<float> floatValueDeviceEA);

	    /// Event relative to the variable value change
	    public event ChangeEventHandler Changed
	    {
		add
		{
		    changed += value;
		    simpleVariableNotifier.Increment();
		}
		remove
		{
		    if ((changed - value) != changed)
			simpleVariableNotifier.Decrement();
		    changed -= value;
		}
	    }
	    /// Delegate function called when the event occurs
	    private ChangeEventHandler changed;
	    #endregion

	    #region constructors
	    internal Float(AlbyDevice device) : base(device) { }
	    #endregion

	    #region methods
	    /// <summary>
	    /// Internal function
	    /// </summary>
	    public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		if(this.changed!=null) {
		    // Unlike the other simple types, this converts the object directly, so a boxed float
		    // keeps its value rather than going through text.
		    DeviceEventArgs<float> ea = new DeviceEventArgs<float>(Convert.ToSingle(dato));
		    this.changed(this, ea);
		}
	    }
	    #endregion

	    #region properties
	    /// <summary>
	    /// The variable value
	    /// </summary>
	    public float Value {
		get {
		    try {
		        return Convert.ToSingle(deviceCOMOM.GetProperty(99));}
		    catch(COMObjectManager.PropertyAccessCOMException e)
			{ throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading); }
		}
		set {
		    try {
			deviceCOMOM.SetProperty(99, value);
		    } catch(COMObjectManager.PropertyAccessCOMException e) {
			throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing);
		    }
		}
	    }
	    #endregion
	}
	/// <summary>
	/// Represents a simple Double variable
	/// </summary>
	public sealed class Double : AlbySimpleVariable 
	{
            #region events
	    /// <summary> <see cref="AlbySimpleVariable.Double.Changed"/> eventhandler </summary>
	    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<double> doubleValueDeviceEA);

	    /// Event relative to the variable value change
	    public event ChangeEventHandler Changed
	    {
		add
		{
		    changed += value;
		    simpleVariableNotifier.Increment();
		}
		remove
		{
		    if ((changed - value) != changed)
			simpleVariableNotifier.Decrement();
		    changed -= value;
		}
	    }
	    /// Delegate function called when the event occurs
	    private ChangeEventHandler changed;
	    #endregion

	    #region constructors
	    internal Double(AlbyDevice device) : base(device) { }
	    #endregion

	    #region methods
	    /// <summary>
	    /// Internal function
	    /// </summary>
	    public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		if(this.changed!=null) {
		    // Parsing text goes through the current culture, so the decimal separator in dato's
		    // string has to match it.
		    DeviceEventArgs<double> ea = new DeviceEventArgs<double>(double.Parse(dato.ToString()));
		    this.changed(this, ea);
		}
	    } 
	    #endregion

	    #region properties
	    /// <summary>
	    /// The variable value
	    /// </summary>
	    public double Value {
		get {
		    try {
		        return Convert.ToDouble(deviceCOMOM.GetProperty(99));}
		    catch(COMObjectManager.PropertyAccessCOMException e)
			{ throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading); }
		}
		set {
		    try {
			deviceCOMOM.SetProperty(99, value);
		    } catch(COMObjectManager.PropertyAccessCOMException e) {
			throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing);
		    }
		}
	    }
	    #endregion
	}
	/// <summary>
	/// Represents a simple String variable
	/// </summary>
	public sealed class String : AlbySimpleVariable 
	{
            #region events
	    /// <summary> <see cref="AlbySimpleVariable.String.Changed"/> eventhandler </summary>
	    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<string> stringValueDeviceEA);

	    /// Event relative to the variable value change
	    public event ChangeEventHandler Changed
	    {
		add
		{
		    changed += value;
		    simpleVariableNotifier.Increment();
		}
		remove
		{
		    if ((changed - value) != changed)
			simpleVariableNotifier.Decrement();
		    changed -= value;
		}
	    }
	    /// Delegate function called when the event occurs
	    private ChangeEventHandler changed;
	    #endregion

	    #region constructors
	    internal String(AlbyDevice device) : base(device) { }
	    #endregion

	    #region methods
	    /// <summary>
	    /// Internal function
	    /// </summary>
	    public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		if(this.changed!=null) {
		    // A null dato throws NullReferenceException here rather than raising the event with
		    // null.
		    DeviceEventArgs<string> ea = new DeviceEventArgs<string>(dato.ToString());
		    this.changed(this, ea);
		}
	    }
	    #endregion

	    #region properties
	    /// <summary>
	    /// The variable value
	    /// </summary>
	    public string Value {
		get {
		    try {
		        // Convert.ToString returns an empty string, not null, when the property is null.
		        return Convert.ToString(deviceCOMOM.GetProperty(99));}
		    catch(COMObjectManager.PropertyAccessCOMException e)
			{ throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading); }
		}
		set {
		    try {
			deviceCOMOM.SetProperty(99, value);
		    } catch(COMObjectManager.PropertyAccessCOMException e) {
			throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing);
		    }
		}
	    }
	    #endregion
	}

	/// <summary>
	/// The exception that is thrown when something goes wrong during the access to a <see cref="AlbySimpleVariable"/> COM property.
	/// </summary>
	public sealed class SimpleVariableCOMAccessException : VarCOMAccessException 
	{
	    #region constructors
	    // class can not be instantiated out of its own assembly
	    internal SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode mode) : base(mode) {}
	    #endregion
	}
	#endregion

	#region fields
	/// Albatros variable type associated with the simple variable (implemented as an optimization for the Type property)
	private DataType dataType;
	private bool disposed = false;
	internal SimpleVariableNotifier simpleVariableNotifier;
	#endregion

	#region constructors
	internal AlbySimpleVariable(AlbyDevice device) : base(device) {
	    // The type is read once from the first column's info and cached for the Type property.
	    this.dataType = GetDataType(this.columnsInfo[0][0]);

	    this.simpleVariableNotifier = new SimpleVariableNotifier(this);
	}
	#endregion
	
	#region methods

	/// <summary>
	/// Releases all resources used by this <see cref="AlbySimpleVariable"/>
	/// </summary>
	public void Dispose() {
	    this.Dispose(true);
	    GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The notifier is released only on explicit Dispose; the notifier's own finalizer covers the
	/// other case.
	/// </summary>
	void Dispose(bool disposing) {
	    if(!disposed) {
		if(disposing)
		    this.simpleVariableNotifier.Dispose();
		this.disposed=true;
	    }
	}

	~AlbySimpleVariable() { this.Dispose(false); }

	#endregion

	#region properties
	/// <summary>
	/// Gets the variable's Albatros type
	/// </summary>
	public DataType Type {
	    get {
		return this.dataType;
	    }
	}

	/// <summary>
	/// Sets/Gets the value of the simple variable
	/// </summary>
	public object Value {
	    get {
		try {
		    // Returns the raw COM value with no conversion, unlike the typed Value properties in
		    // the subclasses.
		    return deviceCOMOM.GetProperty(99);}
		catch(COMObjectManager.PropertyAccessCOMException e)
		    { throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading); }
	    }
	    set {
		try {
		    deviceCOMOM.SetProperty(99, value);
		} catch(COMObjectManager.PropertyAccessCOMException e) {
		    throw new SimpleVariableCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing);
		}
	    }
	}
	#endregion
    }

}
