using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using RalneVo.Base;

namespace ISOCNC.Param
{
	/// <summary>
	/// This class is an instance of the ParametersList class. It contains information concerning the parameter
	/// values of the technology reference to in TechCode
	/// </summary>
	public class Instance
	{
		public const int INVALID_INSTANCE_ID = -1;

		#region private members
		private int m_iID;
		private string m_sName;
		private string m_sImagePathFile;
		private ParametersList m_cParamList;
		#endregion private members

		public int ID
		{
			get {	return m_iID;	}
			set {	m_iID = value;	}
		}

		public string Name
		{
			get {	return m_sName;	}
			set {	m_sName = value; }
		}

		public string ImagePathFile
		{
			get {	return m_sImagePathFile;	}
			set {	m_sImagePathFile = value; }
		}

		public List<ParametersList.Parameter> FreeParam
		{
			get { return m_cParamList.FreeParam; }
		}

		public List<ParametersList.Category> Categories
		{
			get { return m_cParamList.Categories; }
		}

		/// <summary>
		/// Constructor method: create a new instance with nullist for values of properties
		/// </summary>
		public Instance( ParametersList cParamList)
		{
			// The ID stays -1 until it is set. InstancesList keys on the ID, so a second
			// unnumbered instance added to the same list is dropped.
			m_iID  = INVALID_INSTANCE_ID; // -1 is the default and invalid value in case not specified
			m_cParamList = new ParametersList( cParamList); // make a deep copy of provided ParamList
		}

		/// <summary>
		/// Gets the parameter content e.g. value.
		/// If not found, returns null
		/// </summary>
		/// <param name="sParamID">the parameter Name</param>
		/// <param name="dbTypeCode">the parameter type</param>
		/// <returns>The parameter value as an object or null in case the parameter is not found</returns>
		public object GetParameterContent( string sParamID, out TypeCode dbTypeCode)
		{
			return m_cParamList.GetParameterContent( sParamID, out dbTypeCode);
		}

		/// <summary>
		/// Get the relative image path of the help image file
			/// </summary>
		/// <returns></returns>
		public string GetImageHelpPath()
		{
			return m_cParamList.HelpImagePath;
		}

		/// <summary>
		/// Get the relative image path of the icon iamge file
			/// </summary>
		/// <returns></returns>
		public string GetIconDefaultPath()
		{
			return m_cParamList.DefaultIconPath;
		}

		/// <summary>
		/// Helper method. Adds a parameter and its content (the value)
		/// </summary>
		/// <param name="sParamID">the parameter 'Name'</param>
		/// <param name="sParamIDContent">the parameter content (value) in string form</param>
		public void AddParameterContentValue( string sParamID, string sParamIDContent)
		{
			m_cParamList.AddParameterContent( sParamID, sParamIDContent);
		}

		/// <summary>
		/// Helper method. Adds a parameter and its content (the value)
		/// </summary>
		/// <param name="sParamID">the parameter 'Name'</param>
		/// <param name="oParamIDContent">the parameter content (value) in object form autodetecting type from ParameterList</param>
		public bool AddParameterContentValue( string sParamID, object oParamIDContent)
		{
			// The type is taken from the matching entry in the parameter list. The returned flag
			// is passed through from AddParameterContent.
			return m_cParamList.AddParameterContent( sParamID, oParamIDContent);
		}

		/// <summary>
		/// Makes a (deep) copy of itself
		/// </summary>
		/// <returns>the clone (deep copy) of this object instance</returns>
		public Instance Clone()
		{
			// The clone copies the ID, so adding the clone to the same InstancesList has no effect
			// until its ID is changed.
			return new Instance( m_cParamList) {ID = ID, Name = Name, ImagePathFile = ImagePathFile};
		}



		/// <summary>
		/// Gets the description of the object instance
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "";
		}
	}

	/// <summary>
	/// This class is a list of the Instance objects. Each Instance is identified
	/// by its integer ID, and an Instance whose ID is already present is not added again
	/// </summary>
	public class InstancesList
	{
		private ListDictionary m_dicList;

		public Instance this[int Key]
		{
			// A missing key returns null instead of throwing.
			get {return (Instance) m_dicList[ Key]; }
		}

		public ushort Count
		{
			get {return (ushort) m_dicList.Count;}
		}


		/// <summary>
		/// Constructor method. It instanciates a new list with predefined case sensitive comparison method
		/// </summary>
		public InstancesList()
		{
			m_dicList = new ListDictionary();
		}

		/// <summary>
		/// Remove one instace from list
		/// </summary>
		/// <param name="iKey">instance key to be removed</param>
		/// <returns>the removed instance</returns>
		public Instance RemoveInstance( int iKey)
		{
			Instance oInstance = null;

			// Removing an absent key is a no-op and returns null.
			if( m_dicList.Contains( iKey))
			{
				oInstance = (Instance) m_dicList[ iKey];
				m_dicList.Remove( iKey);
			}

			return oInstance;
		}

		/// <summary>
		/// Done general purpose for modify the specific value of parameter
		/// </summary>
		public bool ModifyInstance(int iKey, string sType, object obj)
		{
			// An unknown key gives a null here, and the next line then throws
			// NullReferenceException.
			Instance oInstance = (Instance) m_dicList[iKey];

			return oInstance.AddParameterContentValue(sType, obj);
		}


		/// <summary>
		/// Add an instance to list
		/// </summary>
		/// <param name="oInstance"></param>
		public void Add( Instance oInstance)
		{
			// A duplicate ID is silently ignored, and the instance already stored under that ID is
			// kept.
			if( !m_dicList.Contains( oInstance.ID))
			{
				m_dicList.Add( oInstance.ID, oInstance);
			}
		}

		/// <summary>
		/// Returns an enumerator 
		/// </summary>
		/// <returns></returns>
		public IEnumerator<Instance> GetEnumerator()
		{
			List<Instance> listOfParam = new List<Instance>();
		
			// Instances are enumerated in insertion order, which is also the order they are
			// written out in.
			foreach( DictionaryEntry entry in m_dicList)
			{
				listOfParam.Add( (Instance) entry.Value);
			}

			return listOfParam.GetEnumerator();
		}

		# region Overrides of Object
		/// <summary>
		/// Gets a string representation of this object: Instances, 'instance' or 'instances'
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Restituisce la stringa "Parameter, parameters" (singolare o plurale in funzione del valore di "n")
			string howMany = Count.ToString() + DB.BLANK_STRING + (Count == 1 ? DB.INSTANCE : DB.INSTANCES);
			return DB.PARAM_RES_STR269 + DB.BLANK_STRING + howMany;
		}
		#endregion Overrides of Object
	}

}
