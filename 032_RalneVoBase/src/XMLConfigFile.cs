/*
 * Locates, validates and loads an application's XML configuration in a given folder, leaving the
 * reading of content to subclasses. The constructor checks its arguments and the folder, derives
 * file names and paths from the product name, and verifies that both files exist. It then opens
 * the configuration through ValidatedXMLDocument with a namespace URI built from the same name. A
 * failure is passed first to the virtual ManageExceptions and then rethrown, wrapped in
 * ConfigurationFileOpeningAndValidationException. Only on success is the abstract LoadInfo called,
 * and because that happens inside the base constructor, a subclass's own constructor body has not
 * yet run.
 */
using System;
using System.IO;
using System.Xml;
using RalneVo.Base.XML;

namespace RalneVo.Base
	{
	/// <summary>
	/// Abstract class for the loading of a XML configuration file.
	/// XML configuration file "partly" validated by XML Schema (XSD) file: only the schema-validable
	/// aspects of the file are being tested (for instance, the file cannot validated the fact thar
	/// there must be at least one certain item).
	/// </summary>
	public abstract class XMLConfigFile // note: abstract class
		{
		/// <summary>
		/// Set once by the constructor after the argument checks; every derived name and the
		/// namespace URI start from it.
		/// </summary>
		protected string applicationProductName = null;
		protected string configurationFileFolder = null;

		/// <summary>
		/// These four are filled in by CreateConfigurationFilesNamesAndPaths before any file check,
		/// so they are already set if a missing-file exception is thrown.
		/// </summary>
		protected string configurationFileName = null;
		protected string configurationFilePath = null;
		protected string configurationFileXMLSchemaFileName = null;
		protected string configurationFileXMLSchemaFilePath = null;
		/// <summary>
		/// Set just before the document is opened, as the fixed prefix directly followed by the
		/// product name with no separator added.
		/// </summary>
		protected string nameSpaceURI = null;

		/// <summary>
		/// Null until validation succeeds; subclasses read from it in LoadInfo.
		/// </summary>
		protected RalneVo.Base.XML.ValidatedXMLDocument configurationXMLDoc = null;

		/// <summary>
		/// Called last by the constructor, once the document has been loaded and validated.
		/// </summary>
		protected abstract void LoadInfo();
		//******

		private static string DotXCONF = ".xconf";
		private static string ConfigXMLSchemaDotXSD = "ConfigXMLSchema.xsd";
		private static string NameSpaceURIStart = "http://www.ralnevo.example/Kernel/";

		/// <summary>
		/// For product "App" this gives "App.xconf", and the schema name below gives
		/// "AppConfigXMLSchema.xsd", with no dot or separator before the suffix.
		/// </summary>
		public static string GetConfigurationFileName(string applicationProductName)
			{
			return (applicationProductName + DotXCONF);
			}

		public static string GetConfigurationFileXMLSchemaFileName(string applicationProductName)
			{
			return (applicationProductName + ConfigXMLSchemaDotXSD);
			}

		//*********************************************

		protected static class DebugInfo
			{
			public static bool General = true;
			public static bool Exceptions = true;
			}

		/// <summary>
		/// Base for the two missing-file exceptions; its ToString quotes the file name and the
		/// folder that was searched.
		/// </summary>
		public abstract class FileLackException : Exception
			{
			protected string lackingFileName;
			protected string lackingFileSearchFolder;

			protected FileLackException(string lackingFileName, string lackingFileSearchFolder)
				{
				this.lackingFileName = lackingFileName;
				this.lackingFileSearchFolder = lackingFileSearchFolder;
				}

			public override String ToString()
				{
				return "\"" + lackingFileName + "\"" + " not found in specified folder (\"" + lackingFileSearchFolder + "\")";
				}
			}


		public sealed class ConfigurationFileLackException : FileLackException
			{
			public string LackingConfigurationFileName { get { return lackingFileName; } }
			public string ConfigurationFilesFolder { get { return lackingFileSearchFolder; } }

			internal ConfigurationFileLackException(string configurationFileName, string configurationFileFolder) :
				base (configurationFileName, configurationFileFolder) { }

			public override String ToString()
				{
				return "Configuration file not found: " + base.ToString();
				}

			}

		public sealed class ConfigurationXMLSchemaFileLackException : FileLackException
			{
			public string LackingConfigurationFileXMLSchemaFileName { get { return lackingFileName; } }
			public string ConfigurationFilesFolder { get { return lackingFileSearchFolder; } }

			internal ConfigurationXMLSchemaFileLackException(
				string configurationFileXMLSchemaFileName, string applicationStartupPath) :
				base (configurationFileXMLSchemaFileName, applicationStartupPath) { }

			public override String ToString()
				{
				return "Configuration file's Schema (XSD) file not found: " + base.ToString();
				}
			}


		/// <summary>
		/// Keeps the ValidatedXMLDocumentException in its own field, exposed by
		/// InnerValidatedXMLDocumentException, instead of passing it to Exception's InnerException.
		/// </summary>
		public sealed class ConfigurationFileOpeningAndValidationException : Exception
			{
			private RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentException
				vxmlde;

			public RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentException InnerValidatedXMLDocumentException
				{
				get { return vxmlde; }
				}


			internal ConfigurationFileOpeningAndValidationException(
				RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentException vxmlde)
				{
				this.vxmlde = vxmlde;
				}
			}

		//*************************************

		private void CreateConfigurationFilesNamesAndPaths()
			{
			configurationFileName = applicationProductName + DotXCONF;
			configurationFilePath = Path.Combine(configurationFileFolder, configurationFileName);
			configurationFileXMLSchemaFileName = applicationProductName + ConfigXMLSchemaDotXSD;
			configurationFileXMLSchemaFilePath = Path.Combine(configurationFileFolder,
						configurationFileXMLSchemaFileName);
			}

		/// <summary>
		/// The configuration file is checked first, so when both files are missing only
		/// ConfigurationFileLackException is reported.
		/// </summary>
		private void VerifyConfigurationFilesExistence()
			{
			if (! File.Exists(configurationFilePath))
				{
				throw new ConfigurationFileLackException(
					configurationFileName, configurationFileFolder);
				}
			
			if (! File.Exists(configurationFileXMLSchemaFilePath))
				{
				throw new ConfigurationXMLSchemaFileLackException(
					configurationFileXMLSchemaFileName, configurationFileFolder);
				}
			}

		private void OpenAndValidateConfigurationFile()
			{
			nameSpaceURI = NameSpaceURIStart + applicationProductName;

			try
				{
				configurationXMLDoc =
					new RalneVo.Base.XML.ValidatedXMLDocument(
						configurationFileXMLSchemaFilePath, configurationFilePath, nameSpaceURI);
				}
			catch (RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentException vxmlde)
				{
				throw vxmlde;
				}
			}

		/// <summary>
		/// Override hook that runs before the wrapper is thrown. Each code is matched with the type
		/// ValidatedXMLDocument wraps for it (001 XmlException, 002 XmlSchemaValidationException,
		/// 003 FileNotFoundException, 004 any other exception), so the casts agree with how the
		/// codes are assigned.
		/// </summary>
		protected virtual void ManageExceptions(
			RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentException vxmlde)
			{
			switch (vxmlde.Code)
				{
				case RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.
					VXMLEC001:
					{
					XmlException x = (XmlException) vxmlde.InnerException;
					break;
					}
				case RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.
					VXMLEC002:
					{
					System.Xml.Schema.XmlSchemaValidationException x =
						(System.Xml.Schema.XmlSchemaValidationException) vxmlde.InnerException;
					break;
					}
				case RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.
					VXMLEC003:
					{
					FileNotFoundException x = (FileNotFoundException) vxmlde.InnerException;
					break;
					}
				case RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentExceptionCode.
					VXMLEC004:
					{
					Exception x = vxmlde.InnerException;
					break;
					}
				}
			}
		//***************

		public XMLConfigFile(string applicationProductName, string configurationFileFolder)
			{
			// Null and empty arguments are rejected before anything is stored, and the folder must
			// already exist; no file is touched until these checks pass.
			if (applicationProductName == null) { throw new ArgumentNullException(); }
			if (applicationProductName == string.Empty) {
				throw new ArgumentException("Empty string", "applicationProductName"); }
            
			if (configurationFileFolder == null) { throw new ArgumentNullException(); }
			if (configurationFileFolder == string.Empty) {
				throw new ArgumentException("Empty string", "configurationFileFolder"); }

			if (! Directory.Exists(configurationFileFolder)) {
				throw new DirectoryNotFoundException(
					configurationFileFolder + "folder not found"); }

			this.applicationProductName = applicationProductName;
			this.configurationFileFolder = configurationFileFolder;

			CreateConfigurationFilesNamesAndPaths();

			try
				{
      			VerifyConfigurationFilesExistence();
				}
			catch (Exception e)
				{
				throw e;
				}

			try
				{
				OpenAndValidateConfigurationFile();
				}
			catch (RalneVo.Base.XML.ValidatedXMLDocument.ValidatedXMLDocumentException vxmlde)
				{
				// below: costruzione, gestione ed unthrowing dell'eccezione interna implicita
				// del metodo costruttore
				ManageExceptions(vxmlde);
				// Unless an override throws its own exception first, the constructor fails here,
				// so LoadInfo never runs on a file that failed to open or validate.
				throw new
					ConfigurationFileOpeningAndValidationException(vxmlde);
				}

			LoadInfo();
			}
		}
	}
