namespace ISOCNC.Param
{
	/// <summary>
	/// A SubGroup defines the parameters that are needed to define an element of the
	/// technology referred to in TechCode.The parameters are identified by Name, while
	/// each parameter has also an Identifier, which is the abbreviation of the parameter.
	/// </summary>
	public class SubGroup
	{
		private string m_sID;
		private string m_sText;
		private bool   m_bEnabled;
		private string m_sTechCode;
		private DetailedDescription m_cDetailedDescription;
		private string m_sImagePathFile;
		private ParametersList m_cParamList;
		private InstancesList m_cInstancesList;
		private Dialog m_cDialog;

		public SubGroup( string sID, bool bEnabled, DetailedDescription cDetailedDescr, string sImagePathFile)
		{
			m_sID = sID;
			m_sText = null;
			m_bEnabled = bEnabled;
			// Nothing in this class assigns m_sTechCode or m_sText after this, so ToString writes
			// the null label for the text unless it is set elsewhere.
			m_sTechCode = null;
			m_cDetailedDescription = cDetailedDescr;
			m_sImagePathFile = sImagePathFile;
			m_cParamList = new ParametersList();
			m_cInstancesList = new InstancesList();
		}

        # region public properties
        public string ID
		{
			get {return m_sID; }
		}

		public string Text
		{
			get {return m_sText; }
		}

		public bool Enabled
		{
			get {return m_bEnabled; }
		}

		public DetailedDescription DetailedDescription
		{
			get {return m_cDetailedDescription; }
		}

		public string ImagePathFile
		{
			get {return m_sImagePathFile; }
		}

		public InstancesList Instances
		{
			get {return m_cInstancesList; }
		}

		public ParametersList ParamList
		{
			get{return m_cParamList;}
		}
        #endregion public properties

        #region public methods
        /// <summary>
        /// Add an instance in subgroup list
        /// </summary>
        /// <param name="instance"></param>
        public void AddInstance( Instance instance)
		{
			m_cInstancesList.Add( instance);
		}

        /// <summary>
        /// Sets the Dialog of this subgroup
        /// </summary>
        /// <param name="dialog"></param>
        public void AddDialog(Dialog dialog)
        {
            // There is one dialog per subgroup, and a second call overwrites the first. Until this
            // is called, GetDialog returns null.
            m_cDialog = dialog;
        }

        /// <summary>
        /// Gets the Dialog of this subgroup
        /// </summary>
        /// <returns></returns>
        public Dialog GetDialog()
        {
            return m_cDialog;
        }


        /// <summary>
        /// Add a parameters list in subgroup list
        /// </summary>
        /// <param name="paraList"></param>
        public void AddParamList(ParametersList paraList)
		{
			// This replaces the template wholesale. Instances already in the list are left
			// untouched, and later calls to GetNewInstance use the new list.
			m_cParamList = paraList;
		}

		/// <summary>
		/// Remove an instance from subgroup instances list
		/// </summary>
		/// <param name="id">the instance id</param>
		public void RemoveInstance( int id)
		{
			m_cInstancesList.RemoveInstance( id);
		}

		/// <summary>
		/// Gets an instance (deep copy) from subgroup parameters list
		/// </summary>
		/// <returns>the requested instance</returns>
		public Instance GetNewInstance()
		{
			// Each new instance takes its own deep copy of the current template, so instances made
			// before a later AddParamList keep the earlier parameters.
			return new Instance( m_cParamList);
		}

		/// <summary>
        /// Returns a textual representation of this component in the form of:
		///		Subgroup 'GROUP' = yes/no, DetailedDescription, ImageCodeFile
		/// </summary>
		/// <returns>the string representing this component</returns>
		public override string ToString()
		{
			const char cDQUOTE = (char) 34 ; // double quote character

			// Values that are present are written inside double quotes, and a null value is
			// written as the null label with no quotes. This keeps an empty string distinct from a
			// missing value in the output text.
			string sText = "\t\t" + DB.COMPONENT.LABEL + DB.Plane_Identification_char.ASSIGN  + (m_sText != null? cDQUOTE + m_sText + cDQUOTE : DB.NULL_LABEL);
			// The disabled marker goes directly after the ID inside the opening line. An enabled
			// subgroup adds nothing there.
			string sEnabled = ( m_bEnabled? "" : DB.COMMENT + DB.BLANK_STRING  + DB.DISABLED_STMT );
			string sDetailedDescription = "\t\t" + DB.COMPONENT.DETAILED_DESCRIPTION + DB.Plane_Identification_char.ASSIGN  + (m_cDetailedDescription != null? cDQUOTE + m_cDetailedDescription.Text + cDQUOTE : DB.NULL_LABEL);
			string sImagePathFile = "\t\t" + DB.COMPONENT.IMAGE_CODE_FILE + DB.Plane_Identification_char.ASSIGN  + (m_sImagePathFile != null? cDQUOTE + m_sImagePathFile  + cDQUOTE : DB.NULL_LABEL);

			// The fields are joined by a comma followed by an end-of-line. The last field has no
			// trailing comma, and the parenthesis opened here is not closed in this string.
			return DB.FILE_ID + DB.Plane_Identification_char.SECTIONLIST + DB.COMPONENT.SUB_GROUP + DB.BLANK_STRING +
				DB.OPEN_PARENTHESYS + dbDP.PARAMETER.ID + DB.Plane_Identification_char.ASSIGN + m_sID + sEnabled + DB.COMMA +
				DB.Plane_Identification_char.EOL + sText + DB.COMMA + DB.Plane_Identification_char.EOL +
				sDetailedDescription + DB.COMMA + DB.Plane_Identification_char.EOL + sImagePathFile;
		}

		# endregion public methods
	}
}
