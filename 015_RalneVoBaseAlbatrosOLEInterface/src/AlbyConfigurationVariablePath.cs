using RalneVo.Base.Exceptions;

namespace RalneVo.Base.AlbatrosOLEInterface
{
	/// <summary>
	/// Absolute local access path.
	/// 
	/// Path manages both the normal path argument and the possibilty to access a library variable.
	/// Albatros configuration variable path.
	/// </summary>
	public sealed class AlbyConfigurationVariablePath
	{
		#region Configuration paths representation and management code.
		
		private AlbyConfigurationDevicePath devicePath;
		public AlbyConfigurationDevicePath DevicePath
		{
			get { return devicePath; }
		}

		
		private VariableConfigurationKind variableKind;
		public VariableConfigurationKind VariableKind
		{
			get { return variableKind; }
		}
		
		
		public ModuleIndex ModuleIndex
		{
			get { return devicePath.ModuleIndex; }
		}
		#endregion

		#region Code ensuring device variable path verification and assignment.
		private AlbyConfigurationDevicePath Verify(
			AlbyConfigurationDevicePath wannabeVariablePath)
		{
			//
			// Verificationse percorso coincide con vero percorso di variabile nello spazio del modulo albatros.
			//

			//
			// Cannot specify a subgroup outside {Libraries} for a variable.
			//
			if ( wannabeVariablePath.IsGroupSpecified
				&& wannabeVariablePath.IsSubGroupSpecified
				&& ( wannabeVariablePath.GroupName != " LIB" ) )
				throw new InvalidVariablePathException(
					InvalidVariablePathExceptionCode.IVPEC002);

			return wannabeVariablePath;
		}
		
		private void AssignVariableConfigurationKind()
		{
			//
			// Problema nel caso VariablePath non contengano nè gruppo nè sottogruppo, classificate come
			// variabile di modulo albatros (ma non sotto {Libraries} o sotto un gruppo non definito in
			//  {Libraries}).
			//
			if ( devicePath.GroupName == " LIB" )
				variableKind = VariableConfigurationKind.Library;
			else if ( devicePath.IsGroupSpecified )
				variableKind = VariableConfigurationKind.Group;
			else variableKind = VariableConfigurationKind.Module;
		}
		#endregion
		#region Code storing public variable path constructors functions.
		/// <summary>
		/// Variable configuration object Albatros command constructor informations assignment from a string passed
		/// parameter characterizing a complete path to the variable.
		/// 
		/// Creation passing a _path_ as a sum of name space (and possibles subnamespaces) as
		/// arguments, on which this constructor fills the parameters from a parsing activity.
		/// </summary>
		/// <param name="supposedAlbyConfigurationVariablePath">
		/// This is a string containing the full qualified path of addressing and selection of a variable that
		///  is not to be in this formed as a unique reference but rather maintaining a module
		/// </param>
		public AlbyConfigurationVariablePath( string supposedAlbyConfigurationVariablePath )
		{
			//
			// Instantiating exception wrapping end analyzing possible exceptional case in exceptional segment.
			//
			try
			{
				devicePath = Verify( new AlbyConfigurationDevicePath(
					supposedAlbyConfigurationVariablePath) );
				AssignVariableConfigurationKind();
			}

			//
			// Albatros parsing failed: wrapping the exception.
			//
			catch (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException exception)
			{
				//
				// Genero eccezione più aderente al caso dell'errore di parse string
				// path a struttura specifica AlbyConfigurationVariablePath.
				//
				throw new InvalidVariablePathException(
					InvalidVariablePathExceptionCode.IVPEC001, exception);
			}
		}


		/// <summary>
		/// Variable configuration object Albatros command constructor informations assignment from a device configurations path.
		/// EXPLICIT by index of module is for validation of a library to a module.
		/// </summary>
		public AlbyConfigurationVariablePath( ModuleIndex moduleIndex, string supposedAlbyConfigurationVariablePath )
			: this ( moduleIndex + "." + supposedAlbyConfigurationVariablePath )
		{}


		/// <summary>
		/// Variable configuration object Albatros command constructor informations assignment from a device configurations path.
		/// </summary>
		public AlbyConfigurationVariablePath(
			AlbyConfigurationDevicePath supposedAlbyConfigurationVariablePath )
		{
			// A path built in code skips parsing and is only checked by Verify; a null argument
			// throws NullReferenceException there.
			devicePath = Verify( supposedAlbyConfigurationVariablePath );
			AssignVariableConfigurationKind();
		}
		#endregion

		#region Code storing public informations related to exceptions around variable path creation management code.
		public sealed class InvalidVariablePathException :
			CodedException<InvalidVariablePathExceptionCode>
		{
			internal InvalidVariablePathException(
				InvalidVariablePathExceptionCode code, System.Exception innerException )
				 : base ( code, innerException )
			{}

			internal InvalidVariablePathException( InvalidVariablePathExceptionCode code )
				 : base( code ) 
			{}
		}

		public enum InvalidVariablePathExceptionCode
		{
			//
			// Varibile Albatros per cui è impossibile definire path.
			//
			IVPEC001,

			//
			// Cannot specify a subgroup outside {Libraries}.
			//
			IVPEC002
		}
		#endregion
	}//End of albatros configuration variable path class.
}
