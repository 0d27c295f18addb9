using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using RalneVo.Base.Exceptions;

namespace RalneVo.Base.XML
	{
	public sealed class ValidatedXMLDocument : XmlDocument
		{
		private static string nameSpacePrefix = "ns";
		private static string globalLevelNSQualifier = "//" + nameSpacePrefix + ":"; // starts from root
		private static string currentLevelNSQualifier = "./" + nameSpacePrefix + ":"; // relative
		
		private XmlNamespaceManager nameSpaceManager;

		/// <summary>
		/// Warnings are reported, but the handler ignores them; with a handler attached, schema
		/// errors go to it, and it rethrows them so the document is not accepted.
		/// </summary>
		public ValidatedXMLDocument(string schemaFilePath, string xmlFilePath, string nameSpace)
			{
			// Validazione con XSD della corretta struttura del file di configurazione:
			try
				{
				ValidationEventHandler someValidationErrorHandler =
					new ValidationEventHandler(ManageValidationErrors);

				XmlReaderSettings xmlValidationSettings = new XmlReaderSettings();
				xmlValidationSettings.Schemas.Add(nameSpace, schemaFilePath);
				xmlValidationSettings.ValidationEventHandler += someValidationErrorHandler;
				xmlValidationSettings.ValidationFlags |=
					XmlSchemaValidationFlags.ReportValidationWarnings;
				xmlValidationSettings.ValidationType = ValidationType.Schema;

				// The reader is disposed by using even when Load throws; validation happens as
				// Load reads.
				using (XmlReader xmlTextReader = 
					XmlReader.Create(xmlFilePath, xmlValidationSettings))
					{
					this.Load(xmlTextReader);
					} // validation actually takes place here ("Load" automatically runs XML reader)

				// The prefix "ns" is bound only after a successful load; the select methods
				// prepend it, so node names are given without a prefix.
				nameSpaceManager = new XmlNamespaceManager(NameTable);
				nameSpaceManager.AddNamespace(nameSpacePrefix, nameSpace);
				}
			catch (XmlException xe)
				{
				throw new ValidatedXMLDocumentException(
					ValidatedXMLDocumentExceptionCode.VXMLEC001, xe);
				}
			catch (XmlSchemaValidationException xsve)
				{
				throw new ValidatedXMLDocumentException(
					ValidatedXMLDocumentExceptionCode.VXMLEC002, xsve);
				}
			catch (FileNotFoundException fse)
				{
				throw new ValidatedXMLDocumentException(
					ValidatedXMLDocumentExceptionCode.VXMLEC003, fse);
				}
			catch (Exception e)
				{
				throw new ValidatedXMLDocumentException(
					ValidatedXMLDocumentExceptionCode.VXMLEC004, e);
				}
			}

		private static void ManageValidationErrors(object sender, ValidationEventArgs args)
			{
			// note: "sender" represents the sender object ("XmlReader" in this specific case)
			// and "args" arguments, spesifically the "Exception" (ValidationException")
			// instance  and a "Severity" severity value. Validation warnings reported here
			// are ignored; errors are thrown.
			if (args.Severity == XmlSeverityType.Error)
				throw args.Exception;
			}

		//**************
		// These methods allow to select nodes (globally or among direct children). Note:
		//** methods return single XML node
		public XmlNode SelectGlobalNode(string nodeName)
			{
			return SelectSingleNode(
				globalLevelNSQualifier + nodeName, nameSpaceManager);
			}
		/// <summary>
		/// Searches only direct children of parentNode; SelectGlobalNode searches every descendant
		/// from the root. Both return the first match or null.
		/// </summary>
		public XmlNode SelectChildNode(string nodeName, XmlNode parentNode)
			{
			return parentNode.SelectSingleNode(
				currentLevelNSQualifier + nodeName, nameSpaceManager);
			}

		//** method returns nodes list
		public XmlNodeList GetChildNodesList(string nodesName, XmlNode parentNode)
			{
			return parentNode.SelectNodes(
				currentLevelNSQualifier + nodesName, nameSpaceManager);
			}
		//*************

		private static class DebugInfo // non-public static class (for extra functionalities)
			{
			internal static bool General = true;
			internal static bool Exceptions = true;
			}

		public enum ValidatedXMLDocumentExceptionCode
			{
			VXMLEC001 = 0, VXMLEC002 = 1, VXMLEC003 = 2, VXMLEC004 = 3
			// VXMLEC: Validated XML Exceptions Code (class ValidatedXMLDocument.cs)
			}


		// used to note the following: the validator has thrown an exception
		// because the XML file to be validated does not respect the rules of the schema
		public sealed class ValidatedXMLDocumentException :
			CodedException<ValidatedXMLDocumentExceptionCode>
			{
			// internal constructor without inner exception
			internal ValidatedXMLDocumentException(ValidatedXMLDocumentExceptionCode code) :
				this(code, null) {/* "this" passes null */}

			internal ValidatedXMLDocumentException(ValidatedXMLDocumentExceptionCode code,
				Exception innerException) : base(code, innerException) { }
			}
		}
	}
