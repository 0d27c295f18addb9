using System;
using RalneVo.Base.Exceptions;

namespace RalneVo.Base.AlbatrosOLEInterface
{
	/// <summary>
	/// Albatros configuration device path: module, optional group and subgroup, device.
	/// </summary>
	public sealed class AlbyConfigurationDevicePath
	{
		#region Constant variables to define path validators.
		private static string librariesLabel = "{Libraries}";

		/// <summary>
		/// Declared range of module indexes; the parser below does not check it.
		/// </summary>
		private static Range<ushort> moduleIndexRange = new Range<ushort>(0, 15);
		#endregion

		#region Unparsed actual instance variables and properties.
		/// <summary>
		/// Module index.
		/// </summary>
		private ModuleIndex moduleIndex;
		public ModuleIndex ModuleIndex
		{
			get { return moduleIndex; }
		}

		/// <summary>
		/// Albatros configuration node group name.
		/// </summary>
		private string groupName;
		public string GroupName
		{
			get
			{
				// An omitted group reads as empty string; IsGroupSpecified tells that apart from a
				// real name.
				if (groupName == null)
					return string.Empty;
					return groupName;
			}
		}

		/// <summary>
		/// Verify omission group name, returning true when presents.
		/// </summary>
		public bool IsGroupSpecified
		{
			get { return groupName != null; }
		}

		/// <summary>
		/// Albatros configuration node subgroup name.
		/// </summary>
		private string subGroupName;
		public string SubGroupName
		{
			get
			{
				if (subGroupName == null)
					return string.Empty;
				return subGroupName;
			}
		}

		/// <summary>
		/// Verify omission subgroup name, returning true when presents.
		/// </summary>
		public bool IsSubGroupSpecified
		{
			get { return subGroupName != null; }
		}

		/// <summary>
		/// Albatros configuration node device name.
		/// </summary>
		private string deviceName;
		public string DeviceName
		{
			get { return deviceName; }
		}

		/// <summary>
		/// Totale path string representation with spaces removic.
		/// </summary>
		public string NoSpacesCompletePath
		{
			get
			{
				// Without a subgroup the form is module.group.device; an omitted group still
				// leaves an empty middle part, as in 3..motor.
				if (subGroupName != null && subGroupName != "")
					return moduleIndex + "." + groupName + "." + subGroupName + "." + deviceName;

				return moduleIndex + "." + groupName + "." + deviceName;
			}
		}
		#endregion

		#region Code for additional informationsparsing and interpretation algorithm.
		public sealed class AlbyConfigurationDevicePathException :
			CodedException<AlbyConfigurationDevicePathExceptionCode>
		{
			internal AlbyConfigurationDevicePathException( AlbyConfigurationDevicePathExceptionCode code )
				: base( code )
			{}
		}
		#region Localization path exceptions codification.
		public enum AlbyConfigurationDevicePathExceptionCode
		{
			//
			// Module code not found into full qualified path.
			//
			ACDCEC001,

			//
			// Qualified module code format par is not constant, int, related to module index into configuration.
			//
			ACDCEC002,

			//
			// Cannot found normation to identify module description within a configuration object name.
			// Character '.' separator not found.
			// Qualificator mandatory as cannot exists an internal nd neither external status that justify its
			// separate existence.
			//
			ACDCEC003,

			//
			// Cannot specify {Libraries} group without a subgroup too.
			//
			ACOCEC004,

			//
			// Module configuration index out of introduced range.
			//
			ACDCEC005,

			//
			// Cannot exists an empty only specified configuration object without a valid qualificator.
			//
			ACOCEC006
		}
		#endregion
		//
		//Called from Albatros OLE interface specification:
		//"riceve come parametro il nome logico del device
		//come era scritto in Albatros puro ad esempio
		//Device("casse.nco.mot0.freno") e le restituisce
		//IAlbyConfigurationDeviceObject".
		//
		private void ParseSupposedConfigurationDevicePath(string sACDPath)
		{
			//
			// Vuota nessuna informazione valida.
			//
			if (sACDPath.Length == 0)
				//
				// Error description.
				//
				//
				// Albatros configuration device path not found.
				//
				throw new AlbyConfigurationDevicePathException(
					AlbyConfigurationDevicePathExceptionCode.ACDCEC001);


			//
			// Isolamento del modulo col quale ha a che fare in configurazione.
			//
			int indexOfFirstDocConfigurationObjectPathSeparator =
				sACDPath.IndexOf( '.', 0 );

			//
			// Solo qualificativo intero senza il legame: modulo.gruppo.sottogruppo.device
			// di caratterizzazione verosimile di configurazioni albatros.
			//
			if ( indexOfFirstDocConfigurationObjectPathSeparator == -1 )
			{
				//
				// Nel caso il modulo sia nella form "modulo" formattata correttamente
				// raccolgo il valore nella struttura di mio competenza.
				//
				//try to convert to number with an unsigned short representation.
				try
				{
					// Even a valid index alone ends in the ACDCEC003 throw below, since a device
					// is required.
					moduleIndex = (ModuleIndex) UInt16.Parse( sACDPath );
				}

				//overflow, number is too long to be converted into an UInt16 representation.
				catch (OverflowException)
				{
					//
					// Rilancio interno eccezione.
					//
					//
					// Module configuration index out of introduced range.
					//
					throw new AlbyConfigurationDevicePathException(
						AlbyConfigurationDevicePathExceptionCode.ACDCEC005);
				}

				//not well formed qualificator trouble that cannot be converted into a number.
				catch (FormatException)
				{
					//
					// Rilancio interno eccezione.
					//
					//
					// Qualified module format not integer.
					// Qualified module code format are not constants but are int,
					// related to module index into configuration.
					//
					throw new AlbyConfigurationDevicePathException(
						AlbyConfigurationDevicePathExceptionCode.ACDCEC002);
				}

				//
				// Non posso avere un solo modulo confikgurazione albatros senza le informazioni del device.
				//
				//
				// Cannot exists only module specification without configuration informations.
				//
				throw new AlbyConfigurationDevicePathException(
					AlbyConfigurationDevicePathExceptionCode.ACDCEC003);
			}
			//
			// Processing albatros configiration description informations.
			//


			//
			// Isolamento di modulo  che è necessario per l'accesso alla configurazione albatros.
			//
			string aDocCustomParameter = sACDPath.Substring(
				0, indexOfFirstDocConfigurationObjectPathSeparator);

			//
			// Conversion string integer module into an albatros configuration module number.
			//
			try
			{
				moduleIndex = (ModuleIndex) UInt16.Parse( aDocCustomParameter );
			}

				//overflow, number is too long to be converted into an UInt16 representation.
			catch (OverflowException)
			{
				//
				// Rilancio interno eccezione.
				//
				//
				// Module configuration index out of introduced range.
				//
				throw new AlbyConfigurationDevicePathException(
					AlbyConfigurationDevicePathExceptionCode.ACDCEC005);
			}

				//not well formed qualificator trouble that cannot be converted into a number.
			catch (FormatException)
			{
				//
				// Rilancio interno eccezione.
				//
				//
				// Qualified module format not integer.
				// Qualified module code format are not constants but are int,
				// related to module index into configuration.
				//
				throw new AlbyConfigurationDevicePathException(
					AlbyConfigurationDevicePathExceptionCode.ACDCEC002);
			}
			// Trim is never applied to the module part, so " 3" fails as a format error but the
			// remainder is trimmed per part.
			sACDPath = sACDPath.Substring( indexOfFirstDocConfigurationObjectPathSeparator + 1 );

			//
			// Su sACDPath solo informazioni accessorie non indispensabili per definire solo il device albatros.
			//

			//
			// Casi di vuoto totale di apparati configurazione in path.
			//
			indexOfFirstDocConfigurationObjectPathSeparator = sACDPath.IndexOf( '.', 0 );
			
			//
			// Processing device informations only configurazione albatros (senza gruppi e sottogruppi!).
			//
			if ( indexOfFirstDocConfigurationObjectPathSeparator == -1 )
			{
				//
				// Informazioni di device sulla solo ultimi caratteri dopo lo zero in stringa.
				//
				string sDeviceConfiguration = sACDPath.Trim();



				//
				// Errore per sACDPathAggiuntive vuoto, in quanto non riesco a recuperare
				// informazioni per il device in configurazione
				//
				if ( sDeviceConfiguration.Length == 0 )
					//
					// Non posso avere un solo modulo confikgurazione albatros senza le informazioni del device.
					//
					//
					// Cannot exists only module specification without configuration informations.
					//
					throw new AlbyConfigurationDevicePathException(
						AlbyConfigurationDevicePathExceptionCode.ACOCEC006);


				//
				// Errore per considerazione del loico {Libraries},
				// nel gruppo di una configurazione albatros che non riesce a descrivere l'apparato,
				// in quanto si deve sapere per forza il sottogruppo ed il device.
				//
				if ( sDeviceConfiguration == librariesLabel )
					//
					// Posso avere un a sola intenzione di registro separatamente senza sottogruppo nè gruppo selezionati.
					//
					//
					// Cannot specify {Libraries} group without a subgroup too.
					//
					throw new AlbyConfigurationDevicePathException(
						AlbyConfigurationDevicePathExceptionCode.ACOCEC004);


				//
				// Rimangono solamente valori ammissibili per la descrizione
				// di un apparato implicitamente senza gruppi e sottogruppi.
				//
				deviceName = sDeviceConfiguration;
				// Module and device only, as in "3.motor": both group and subgroup are left
				// unspecified.
				subGroupName = null;
				groupName = null;

				return;
			}
			
			
			//
			// Procedo a descrivere i contenuti da cinsiderare come informazioni di configurazione non ancora valide.
			//
			int indexOfSecondSubLevelFromDocConfigurationObjectPath =
				sACDPath.Substring( indexOfFirstDocConfigurationObjectPathSeparator + 1 ).IndexOf(
				'.', 0 );
			string notValidBeforeFirstSeparator = 
				sACDPath.Substring(0, indexOfFirstDocConfigurationObjectPathSeparator).Trim();

			
			//
			// Esegue il troncamento della stringa, arresandosi sono all 'ultimo punto '.' non incontrato.
			//
			// Problema, non trovando altro punto, la stringa chiamata è
			// esclusivamente la device albatros a configurazione.
			//
			if ( indexOfSecondSubLevelFromDocConfigurationObjectPath == -1 )
			{
				//
				// Cannot specify {Libraries} group without a subgroup too.
				//
				if ( notValidBeforeFirstSeparator == librariesLabel )
					throw new AlbyConfigurationDevicePathException(
						AlbyConfigurationDevicePathExceptionCode.ACOCEC004);

				//
				// Descrivo il device all'interno di configurazione albatros acquisendo le sotto informazioni.
				//
				deviceName = 
					sACDPath.Substring( indexOfFirstDocConfigurationObjectPathSeparator + 1 ).Trim();
			
				//
				// Errore per il device dovuto a vuoto.
				//
				// Disconsidero le casistiche di allra natura, non interessandoci successive
				// informazioni su path albatros in quanto il device è all'ultimo livello confiruzione.
				//
				if ( deviceName.Length == 0 )
					//
					// Non posso avere un diretto riferimento al solo gruppo senza le informazioni del device.
					//
					//
					// Cannot exists only group specification without device data.
					//
					throw new AlbyConfigurationDevicePathException(
						AlbyConfigurationDevicePathExceptionCode.ACOCEC006);

				//
				// Rimangono solamente valori ammissibili per la descrizione
				// del primissimo livello di gruppo della configurazione.
				//
				subGroupName = null;
				// Two parts, as in "3.main.motor": the group is set (null when empty) and the subgroup is null.
				groupName = notValidBeforeFirstSeparator;
				if (groupName.Length == 0)
					groupName = null;

				return;
			}

			
			//
			// Acquisizione del nome contenuto nel primo gruppo di configurazione, in quanto da specifiche
			//  (se non c'è la paraola librerie).
			//
			groupName = sACDPath.Substring(0, indexOfFirstDocConfigurationObjectPathSeparator).Trim();


			//
			// Verifica correttezza di gruppo (riesco a leggere label generale carattere ritorno " LIB").
			//

			//
			// Albatros parsed a {libraries} label.
			//
			if ( groupName == librariesLabel )
				groupName = " LIB";


			//
			// Descrivo prime informazioni sul gruppo all'interno di configurazione albatros
			// acquisendo le sotto informazioni.
			//
			subGroupName = 
				sACDPath.Substring(
				indexOfFirstDocConfigurationObjectPathSeparator + 1, 
					indexOfSecondSubLevelFromDocConfigurationObjectPath ).Trim();


			//
			// Errore per gruppo {Librari} non parzialmente descritto identificabile solo con device.
			//
			if ( ( groupName == " LIB" ) && ( subGroupName.Length == 0 ) )
				//
				// Posso avere un a sola intenzione di registro separatamente senza sottogruppo nè gruppo selezionati.
				//
				//
				// Cannot specify {Libraries} group without a subgroup too.
				//
				throw new AlbyConfigurationDevicePathException(
					AlbyConfigurationDevicePathExceptionCode.ACOCEC004);

			
			//
			// Visto che sono ad un livello con dati di proprietà di configurazione, mando al device
			// solamente le ultimissime informazioni rimaste nel path.
			//
			deviceName =
				sACDPath.Substring(
				indexOfFirstDocConfigurationObjectPathSeparator
					+ indexOfSecondSubLevelFromDocConfigurationObjectPath + 2).Trim();

			//
			// Errore per il device dovuto a vuoto.
			//
			// Disconsidero le casistiche di allra natura, non interessandoci successive
			// informazioni su path albatros in quanto il device è all'ultimo livello confiruzione.
			//
			if ( deviceName.Length == 0 )
				//
				// Non posso avere una parziale referenza referenza ad un sottogruppo senza le informazioni
				// sull 'oggetto device del quale fare il riferimento non comprendendo se oltre al modulo
				// sia possibile ricavare gruppo o sottogruppo di appartenenza.
				//
				//
				// Cannot exists only group specification without device data.
				//
				throw new AlbyConfigurationDevicePathException(
					AlbyConfigurationDevicePathExceptionCode.ACOCEC006);
		}
		#endregion
		#region Code managing public constructors.
		/// <summary>
		/// Configuration object Albatros command with explicit (easiest and primary) complete parameters constructor.
		/// </summary>
		public AlbyConfigurationDevicePath(ModuleIndex moduleIndex, string supposedAlbyConfigurationObjectPath)
			: this ( moduleIndex + "." + supposedAlbyConfigurationObjectPath )
		{}

		/// <summary>
		/// Configuration object Albatros command complete path constructor.
		/// </summary>
		/// <remarks>
		/// Creation passing a path of namespaces (and possibles subnamespaces) as arguments,
		/// on which this constructor fills the parameters from a parsing activity.
		/// </remarks>
		/// <param name="supposedAlbyConfigurationObjectPath">
		/// This string contains a full qualified path of address and selection of a device.
		/// It must first contain module number referring to configuration in our environment...
		/// </param>
		public AlbyConfigurationDevicePath(string supposedAlbyConfigurationObjectPath)
		{
			ParseSupposedConfigurationDevicePath(supposedAlbyConfigurationObjectPath);
		}

		/// <summary>
		/// Configuration object Albatros command standard complete parameters protected constructor.
		/// </summary>
		internal AlbyConfigurationDevicePath(
			ModuleIndex moduleIndex, string groupName, string subGroupName, string deviceName )
		{
			//
			// Inserissco parametri di collegamento a completamento del
			// device ottenuto da requisiti di path configurazione gerarchia device.
			//
			this.moduleIndex = moduleIndex;
			this.groupName = groupName;
			// Empty group or subgroup is stored as null so this matches the parser's unspecified
			// state.
			if (groupName == string.Empty)
				this.groupName = null;
			this.subGroupName = subGroupName;
			if (subGroupName == string.Empty)
				this.subGroupName = null;
			this.deviceName = deviceName;
		}
		#endregion

		#region Code managing description semantic translation services for class.
		public override string ToString()
		{
			string moduleStringRepresentation = "module: " + moduleIndex;
			
			string deviceNameStringRepresentation = "object: \"" + deviceName + "\"";

			bool isGroupSpecified = ( groupName != null );
			bool isSubGroupSpecified = ( subGroupName != null );

			string groupNameStringRepresentation = "group: " +
				( !isGroupSpecified ? "<no name>" : "\"" + groupName + "\"" );
			string subGroupNameStringRepresentation = "subgroup: " +
				( !isSubGroupSpecified ? "<no name>" : "\"" + subGroupName + "\"" );


			return moduleStringRepresentation + ", " +
				groupNameStringRepresentation + ", " +
				subGroupNameStringRepresentation + ", " +
				deviceNameStringRepresentation;
		}
		#endregion
	}//End of albatros configuration device path class.
}
