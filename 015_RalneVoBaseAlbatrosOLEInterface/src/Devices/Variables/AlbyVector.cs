using System;

namespace RalneVo.Base.AlbatrosOLEInterface.Devices.Variables {
    using VarCOMAccessException = AlbyVar.VarCOMAccessException;
    /// <summary>
    /// Represents a Vector Variable
    /// </summary>
    public partial class AlbyVector : AlbyVar, IDisposable {
	#region types
	/// <summary>
	/// A <see cref="AlbyVector"/>'s indexed element 
	/// </summary>
	public class VectorElement {

	    #region fields
	    internal AlbyVector ownerVector;

	    internal uint rowIndex;
	    /// <summary>
	    /// The control counts rows from 1: rowIndex 0 is sent as row 1. The ushort cast truncates
	    /// rows above 65534.
	    /// </summary>
	    protected ushort RowGPLIndex { get { return (ushort)(this.rowIndex + 1); } }
	    #endregion

	    #region properties

	    /// <summary>
	    /// Sets/Gets the <see cref="VectorElement"/>'s <see cref="object"/> value
	    /// </summary>
	    public object Value {
		get {
		    try {
			// Elements are always read from column 1, since a vector has only one column.
			return ownerVector.GetElementValue(this.RowGPLIndex, 1);
		    } catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, this.RowGPLIndex, e); }
		}
		set {
		    try {
			ownerVector.SetElementValue(this.RowGPLIndex, 1, value);
		    } catch(COMObjectManager.MethodExecutionCOMException e) { throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, RowGPLIndex, e); }
		}
	    }

	    /// <summary>
	    /// Gets the <see cref="VectorElement"/>'s index
	    /// </summary>
	    public uint RowIndex {
		get {
		    return this.rowIndex;
		}
	    }
	    #endregion

	    #region constructors
	    internal VectorElement(AlbyVector ownerVector, uint rowIndex) {
		this.ownerVector = ownerVector;
		this.rowIndex = rowIndex;
	    }
	    #endregion

	    #region exception types
	    /// <summary>
	    /// The exception that is thrown when something goes wrong during the access to a <see cref="AlbyVector"/>'s <see cref="VectorElement"/> COM property.
	    /// </summary>
	    public sealed class VectorElementCOMAccessException : VarCOMAccessException {
		ushort elementIndex;

		#region properties
		/// <summary>
		/// Gets the index of the <see cref="VectorElement"/>'s element which causes the COM access exception
		/// </summary>
		public ushort ElementIndex {
		    get { return this.elementIndex; }
		}

		/// <summary>
		/// Gets the exception that is the cause cause the access to the <see cref="VectorElement"/>'s property to fail.
		/// </summary>
		public new COMObjectManager.MethodExecutionCOMException InnerException {
		    get { return (COMObjectManager.MethodExecutionCOMException)base.InnerException; }
		}
		#endregion

		#region constructors
		// class can not be instantiated out of its own assembly
		internal VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode mode, ushort elementIndex, COMObjectManager.MethodExecutionCOMException innerMethodExecutionCOMException) : base(mode, innerMethodExecutionCOMException) {this.elementIndex=elementIndex; }
		#endregion

		#region methods
		/// <summary>
		/// Returns the representation in <see cref="string"/> format of this <see cref="VectorElementCOMAccessException"/>
		/// </summary>
		public override string ToString() {
		    // Appends the one-based index that was sent to the control, so the text shows 1 when
		    // RowIndex is 0.
		    return base.ToString()+", element index = "+this.elementIndex;
		}
		#endregion
	    }
	    #endregion
	}

	/// <summary>
	/// Represents a Vector of CHAR
	/// </summary>
	public class CharVector : AlbyVector {
	    CharVectorElement[] charVectorElementsArray;
	    /// <summary>
	    /// An indexed element of <see cref="AlbyVector.CharVector"/>
	    /// </summary>
	    public new CharVectorElement this[ushort rowIndex] {
		get {
		    // The bound check is made against Rows instead of trusting the array length, and
		    // throws IndexOutOfRangeException.
		    if(rowIndex>=Rows)
			throw new IndexOutOfRangeException();
		    return charVectorElementsArray[rowIndex];
		}
	    }

	    #region constructors
	    /// <summary>
	    /// Each typed element created here replaces the notifier slot that the base constructor
	    /// filled for the untyped element at the same row.
	    /// </summary>
	    internal CharVector(AlbyDevice device) : base(device) {
		uint count = this.Rows;
		charVectorElementsArray = new CharVectorElement[count];

		for(uint i = 0; i<count; i++) {
		    charVectorElementsArray[i] = new CharVectorElement(this, i);
		}
 	    }
	    #endregion
	    #region types

	    /// <summary>
	    /// Represents an element of <see cref="AlbyVector.CharVector"/>
	    /// </summary>
	    public class CharVectorElement : VectorElement {
		/// <summary><see cref="CharVectorElement.Changed"/> event handler</summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<char> charValueDeviceEA);

		/// Event relative to the element value change
		public event ChangeEventHandler Changed
		{
		    add
		    {
			changed += value;
			// The notifier is shared per row, so typed and untyped handlers on the same row share
			// one registration count.
			ownerVector.vectorElementsNotifiersArray[rowIndex].Increment();
		    }
		    remove
		    {
			if ((changed - value) != changed)
			    ownerVector.vectorElementsNotifiersArray[rowIndex].Decrement();
			changed -= value;
		    }
		}
		/// Delegate function called when the event occurs
		private ChangeEventHandler changed;

		#region properties

		/// <summary>
		/// Sets/Gets the <see cref="CharVectorElement"/>'s <see cref="char"/> value
		/// </summary>
		public char Value {
		    get {
			try {
			    // This is an unboxing cast: it throws InvalidCastException unless the COM value is
			    // a boxed char.
			    return (char)ownerVector.GetElementValue(RowGPLIndex, 1);
			} catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, RowGPLIndex, e); }
		    }
		    set {
			try {
			    ownerVector.SetElementValue(RowGPLIndex, 1, (char)value);
			} catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, RowGPLIndex, e); }
		    }
		}
		#endregion

		#region constructors
		internal CharVectorElement(AlbyVector ownerVector, uint rowIndex) : base(ownerVector, rowIndex) {
		    // The slot in the notifier array must be filled here, before any handler is attached,
		    // or Changed would hit a null entry.
		    ownerVector.vectorElementsNotifiersArray[rowIndex] = new VectorElementNotifier(this);
		}
		#endregion

		#region methods
		/// <summary>
		/// Internal function
		/// </summary>
		public void OnChangeVar(
			short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		    if(this.changed!=null) {
			DeviceEventArgs<char> ea = new DeviceEventArgs<char>(Convert.ToChar(dato));
			this.changed(this, ea);
		    }
		}
		#endregion
	    }
	    #endregion
	}

	/// <summary>
	/// Represents a Vector of INTEGER
	/// </summary>
	public class IntegerVector : AlbyVector {
	    IntegerVectorElement[] intVectorElementsArray;
	    /// <summary>
	    /// An indexed element of <see cref="AlbyVector.IntegerVector"/>
	    /// </summary>
	    public new IntegerVectorElement this[ushort rowIndex] {
		get {
		    if(rowIndex>=Rows)
			throw new IndexOutOfRangeException();
		    return intVectorElementsArray[rowIndex];
		}
	    }

	    #region constructors
	    internal IntegerVector(AlbyDevice device) : base(device)
	    {
		uint count = Rows;
		intVectorElementsArray = new IntegerVectorElement[count];

		for(uint i = 0; i < count; i++)
		{
		    intVectorElementsArray[i] = new IntegerVectorElement(this, i);
		}
	    }
	    #endregion

	    #region types

	    /// <summary>
	    /// Represents an element of <see cref="AlbyVector.IntegerVector"/>
	    /// </summary>
	    public class IntegerVectorElement: VectorElement 
	    {
		/// <summary><see cref="IntegerVectorElement.Changed"/> event handler</summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<int> intValueDeviceEA);

		/// Event relative to the element value change
		public event ChangeEventHandler Changed
		{
		    add
		    {
			changed += value;
			ownerVector.vectorElementsNotifiersArray[rowIndex].Increment();
		    }
		    remove
		    {
			if ((changed - value) != changed)
			    ownerVector.vectorElementsNotifiersArray[rowIndex].Decrement();
			changed -= value;
		    }
		}
		/// Delegate function called when the event occurs
		private ChangeEventHandler changed;

		#region properties
		/// <summary>
		/// Sets/Gets the <see cref="IntegerVectorElement"/>'s <see cref="int"/> value
		/// </summary>
		public int Value {
		    get {
			try {
			    // Unboxing requires exactly a boxed int; a short or a double returned by the
			    // control throws InvalidCastException.
			    return (int)ownerVector.GetElementValue(RowGPLIndex, 1);
			} catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, RowGPLIndex, e); }
		    }
		    set {
			try {
			    ownerVector.SetElementValue(RowGPLIndex, 1, (int)value);
			} catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, RowGPLIndex, e); }
		    }
		}
		#endregion

		#region constructors
		internal IntegerVectorElement(AlbyVector ownerVector, uint rowIndex) : base(ownerVector, rowIndex) {
		    ownerVector.vectorElementsNotifiersArray[rowIndex]=new VectorElementNotifier(this);
		}
		#endregion

		#region methods
		/// <summary>
		/// Internal function
		/// </summary>
		public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		    if(this.changed!=null) {
			DeviceEventArgs<int> ea = new DeviceEventArgs<int>(int.Parse(dato.ToString()));
			this.changed(this, ea);
		    }
		}
		#endregion
	    }
	    #endregion
	}
			
	/// <summary>
	/// Represents a Vector of Float
	/// </summary>
	public class FloatVector : AlbyVector {
	    FloatVectorElement[] floatVectorElementsArray;
	    /// <summary>
	    /// An indexed element of <see cref="AlbyVector.FloatVector"/>
	    /// </summary>
	    public new FloatVectorElement this[ushort rowIndex] {
		get {
		    if(rowIndex>=Rows)
			throw new IndexOutOfRangeException();
		    return floatVectorElementsArray[rowIndex];
		}
	    }

	    #region constructors
	    internal FloatVector(AlbyDevice device) : base(device)
	    {
		uint count = Rows;
		floatVectorElementsArray = new FloatVectorElement[count];

		for(uint i = 0; i<count; i++)
		    floatVectorElementsArray[i] = new FloatVectorElement(this, i);
	    }
	    #endregion
	    #region types

	    /// <summary>
	    /// Represents an element of <see cref="AlbyVector.FloatVector"/>
	    /// </summary>
	    public class FloatVectorElement : VectorElement
	    {
		/// <summary><see cref="FloatVectorElement.Changed"/> event handler</summary>
		public delegate void ChangeEventHandler(object sender, DeviceEventArgs<float> floatValueDeviceEA);

		/// Event relative to the element value change
		public event ChangeEventHandler Changed
		{
		    add
		    {
			changed += value;
			ownerVector.vectorElementsNotifiersArray[rowIndex].Increment();
		    }
		    remove
		    {
			if ((changed - value) != changed)
			    ownerVector.vectorElementsNotifiersArray[rowIndex].Decrement();
			changed -= value;
		    }
		}
		/// Delegate function called when the event occurs
		private ChangeEventHandler changed;

		#region properties
		/// <summary>
		/// Sets/Gets the <see cref="FloatVectorElement"/>'s <see cref="float"/> value
		/// </summary>
		public float Value {
		    get {
			try {
			    // Unboxing requires a boxed float; a boxed double throws, unlike Convert.ToSingle
			    // in OnChangeVar.
			    return (float)ownerVector.GetElementValue(RowGPLIndex, 1);
			} catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, RowGPLIndex, e); }
		    }
		    set {
			try {
			    ownerVector.SetElementValue(RowGPLIndex, 1, (float)value);
			} catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, RowGPLIndex, e); }
		    }
		}
		#endregion

		#region constructors
		internal FloatVectorElement(AlbyVector ownerVector, uint rowIndex) : base(ownerVector, rowIndex) {
		    ownerVector.vectorElementsNotifiersArray[rowIndex]=new VectorElementNotifier(this);
		}
		#endregion

		#region methods
		/// <summary>
		/// Internal function
		/// </summary>
		public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
		    if(this.changed!=null) {
			DeviceEventArgs<float> ea = new DeviceEventArgs<float>(Convert.ToSingle(dato));
			this.changed(this, ea);
		    }
		}
		#endregion
	    }
	    #endregion
	}
	    
	    /// <summary>
	    /// Represents a Vector of Double
	    /// </summary>
	    public class DoubleVector : AlbyVector {
		DoubleVectorElement[] doubleVectorElementsArray;
		/// <summary>
		/// An indexed element of <see cref="AlbyVector.DoubleVector"/>
		/// </summary>
		public new DoubleVectorElement this[ushort rowIndex] {
		    get {
			if(rowIndex >= Rows)
			    throw new IndexOutOfRangeException();
			return doubleVectorElementsArray[rowIndex];
		    }
		}

		#region constructors
		internal DoubleVector(AlbyDevice device) : base(device)
		{
		    uint count = Rows;
		    doubleVectorElementsArray = new DoubleVectorElement[count];

		    for(uint i=0; i<count; i++)
			doubleVectorElementsArray[i] = new DoubleVectorElement(this, i);
		}
		#endregion

		#region types

		/// <summary>
		/// Represents an element of <see cref="AlbyVector.DoubleVector"/>
		/// </summary>
		public class DoubleVectorElement : VectorElement
		{
		    /// <summary><see cref="DoubleVectorElement.Changed"/> event handler</summary>
		    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<double> doubleValueDeviceEA);

		    /// Event relative to the element value change
		    public event ChangeEventHandler Changed
		    {
			add
			{
			    changed += value;
			    ownerVector.vectorElementsNotifiersArray[rowIndex].Increment();
			}
			remove
			{
			    if ((changed - value) != changed)
				ownerVector.vectorElementsNotifiersArray[rowIndex].Decrement();
			    changed -= value;
			}
		    }
		    /// Delegate function called when the event occurs
		    private ChangeEventHandler changed;

		    #region properties
		    /// <summary>
		    /// Sets/Gets the <see cref="DoubleVectorElement"/>'s <see cref="double"/> value
		    /// </summary>
		    public double Value {
			get {
			    try {
				// Unboxing requires a boxed double.
				return (double)ownerVector.GetElementValue(RowGPLIndex, 1);
			    } catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, RowGPLIndex, e); }
			} 
			set {
			    try {
				ownerVector.SetElementValue(RowGPLIndex, 1, (double)value);
			    } catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, RowGPLIndex, e); }
			}
		    }
		    #endregion

		    #region constructors
		    internal DoubleVectorElement(AlbyVector ownerVector, uint rowIndex) : base(ownerVector, rowIndex) {
			ownerVector.vectorElementsNotifiersArray[rowIndex]=new VectorElementNotifier(this);
		    }
		    #endregion

		    #region methods
		    /// <summary>
		    /// Internal function
		    /// </summary>
		    public void OnChangeVar(
			    short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
			if(this.changed!=null) {
			    DeviceEventArgs<double> ea = new DeviceEventArgs<double>(Convert.ToDouble(dato));
			    this.changed(this, ea);
			}
		    }
		    #endregion
		}
		#endregion
	    }
	    
	    /// <summary>
	    /// Represents a Vector of String
	    /// </summary>
	    public class StringVector : AlbyVector {
		StringVectorElement[] stringVectorElementsArray;
		/// <summary>
		/// An indexed element of <see cref="AlbyVector.StringVector"/>
		/// </summary>
		public new StringVectorElement this[ushort rowIndex] {
		    get {
			if(rowIndex>=Rows)
			    throw new IndexOutOfRangeException();
			return stringVectorElementsArray[rowIndex];
		    }
		}

		#region constructors
		internal StringVector(AlbyDevice device) : base(device)
		{
		    uint count = Rows;
		    stringVectorElementsArray = new StringVectorElement[count];

		    for(uint i=0; i<count; i++)
			stringVectorElementsArray[i] = new StringVectorElement(this, i);
		}
		#endregion

		#region types

		/// <summary>
		/// Represents an element of <see cref="AlbyVector.StringVector"/>
		/// </summary>
		public class StringVectorElement : VectorElement
		{
		    /// <summary><see cref="StringVectorElement.Changed"/> event handler</summary>
		    public delegate void ChangeEventHandler(object sender, DeviceEventArgs<string> stringValueDeviceEA);

		    /// Event relative to the element value change
		    public event ChangeEventHandler Changed
		    {
			add
			{
			    changed += value;
			    ownerVector.vectorElementsNotifiersArray[rowIndex].Increment();
			}
			remove
			{
			    if ((changed - value) != changed)
				ownerVector.vectorElementsNotifiersArray[rowIndex].Decrement();
			    changed -= value;
			}
		    }
		    /// Delegate function called when the event occurs
		    private ChangeEventHandler changed;

		    #region properties
		    /// <summary>
		    /// Sets/Gets the <see cref="StringVectorElement"/>'s <see cref="string"/> value
		    /// </summary>
		    public string Value {
			get {
			    try {
				// The cast allows a null result; any non-string value throws InvalidCastException.
				return (string)ownerVector.GetElementValue(RowGPLIndex, 1);
			    } catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Reading, RowGPLIndex, e); }
			}
			set {
			    try {
				ownerVector.SetElementValue(RowGPLIndex, 1, value);
			    } catch(COMObjectManager.MethodExecutionCOMException e) {throw new VectorElementCOMAccessException(DevicePropertyCOMAccessException.AccessMode.Writing, RowGPLIndex, e); }
			}
		    }
		    #endregion

		    #region constructors
		    internal StringVectorElement(AlbyVector ownerVector, uint rowIndex) : base(ownerVector, rowIndex) {
			ownerVector.vectorElementsNotifiersArray[rowIndex]=new VectorElementNotifier(this);
		    }
		    #endregion

		    #region methods
		    /// <summary>
		    /// Internal function
		    /// </summary>
		    public void OnChangeVar(short nMod, short nAddress, short nKind, short nInfo, int nRiga, int nColonna, object dato) {
			if(this.changed!=null) {
			    DeviceEventArgs<string> ea = new DeviceEventArgs<string>(dato.ToString());
			    this.changed(this, ea);
			}
		    }
		    #endregion
		}
		#endregion
	    }
	#endregion
	#region fields
	/// Albatros variable type associated with the vector (implemented as an optimization for the Type property)
	DataType dataType;

	/// vectorElementsArray
	VectorElement[] vectorElementsArray;
	
	/// vectorElementsNotifiersArray
	protected VectorElementNotifier[] vectorElementsNotifiersArray;

	private bool disposed = false;
	#endregion

	#region properties

	/// <summary>
	/// Gets the number of rows (and consequently of elements) of the vector
	/// </summary>
	public uint RowsCount {
	    get {
		return this.Rows;
	    }
	}

	/// <summary>
	/// Gets the variable's Albatros type
	/// </summary>
	public DataType Type {
	    get {
		return this.dataType;
	    }
	}

	/// <summary>
	/// An indexed element of <see cref="AlbyVector"/>
	/// </summary>
	public VectorElement this[ushort rowIndex] {
	    get {
		if(rowIndex>=Rows)
		    throw new IndexOutOfRangeException();
		return vectorElementsArray[rowIndex];
	    }
	}
	#endregion

	#region constructors
	internal AlbyVector(AlbyDevice device) : base(device) {
	    // The data type is cached from the first column's info, just as for simple variables.
	    this.dataType = GetDataType(this.columnsInfo[0][0]);
	    uint count = Rows;
	    vectorElementsArray = new VectorElement[count];
	    // The base constructor sizes this array, and each element constructor fills its slot;
	    // typed subclass constructors overwrite those slots later.
	    vectorElementsNotifiersArray = new VectorElementNotifier[count];

	    for(uint i = 0; i<count; i++) {
		// Base elements register their own notifiers through the subclass element constructors
		// only; an untyped VectorElement leaves its slot null until then.
		vectorElementsArray[i] = new VectorElement(this, i);
	    }
	}

	#endregion
	#region methods

	/// <summary>
	/// Releases all resources used by this <see cref="AlbyVector"/>
	/// </summary>
	public void Dispose() {
	    this.Dispose(true);
	    GC.SuppressFinalize(this);
	}

	void Dispose(bool disposing) {
	    if(!this.disposed) {
		if(disposing) {
		    // Any slot left null makes this throw NullReferenceException, so every row needs a
		    // notifier before Dispose.
		    foreach(VectorElementNotifier tmpVectorElementsNotifier in vectorElementsNotifiersArray)
			tmpVectorElementsNotifier.Dispose();
		}
		this.disposed=true;
	    }
	}

	~AlbyVector() { this.Dispose(false); }
	#endregion
    }
}
