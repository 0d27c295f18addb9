/*
 * Loads a validated XML configuration for one CNC module into read-only object trees. The
 * ISOCNCConfigFile constructor reads the sections in this order: application settings, the Alby
 * section for the requested module, custom buttons, two selector lists and M groups. Each section
 * gets its XML node and the shared ValidatedXMLDocument, and its nested data classes parse their
 * own nodes and child objects inside their constructors, so a section is complete once its
 * constructor returns. Optional application settings fall back to defaults, while malformed axes,
 * expressions, buttons and M groups throw; selector errors are first collected per list and then
 * reported together as one LoadSelectorsException.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using RalneVo;
using RalneVo.Base;
using RalneVo.Base.Collections;
using RalneVo.Base.Exceptions;
using RalneVo.Base.XML;
using RalneVo.Base.AccessLevelManagement;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.ClassLibraries;

namespace ISOCNC.ConfigXML
{
	/// <summary>
	/// Holds the parsed sections in fields set once by the constructor and exposed only through
	/// getters; only AppConfigurationData offers setters on its values.
	/// </summary>
	public sealed class ISOCNCConfigFile : XMLConfigFile
	{
		/// <summary>
		/// AppConfigurationData uses these Enabled/Disabled enums only by name: it compares setting
		/// text with Enabled.ToString() and stores a bool rather than the enum value.
		/// </summary>
		public enum AlbySynEnum { Enabled, Disabled }
		public enum ExitWindowEnum { Enabled, Disabled }
		public enum ISOCNCHiddenEnum { Enabled, Disabled }
		/// <summary>
		/// Scintilla has ISO's value, so both names denote the same member; the reader tests text
		/// only against Standard, and every other text, Scintilla included, maps to ISO.
		/// </summary>
		public enum ISOLinesEditorTypesEnum { ISO, Standard, Scintilla = ISO }
		public enum MDIOnStartEnum { Enabled, Disabled }
		/// <summary>
		/// OutfitReadWriteLevels and TabPagesReadWriteLevels carry the same three names; the
		/// readers compare upper-cased text with those names and store the matching AccessLevel, so
		/// only the names matter here.
		/// </summary>
		public enum OutfitReadWriteLevels { User, Service, Manufacturer }
		/// <summary>
		/// eRotaryAxesVisibleOnStart shares Enabled's value; the reader only looks for the text
		/// Disabled.
		/// </summary>
		public enum RotaryAxesVisibileEnum { Enabled, Disabled, eRotaryAxesVisibleOnStart = Enabled }
		public enum ScreenTypeEnum { TouchScreen, NoTouchScreen }
		/// <summary>
		/// Hide has Disabled's value, so code holding Hide sees the second selectors column as
		/// Disabled.
		/// </summary>
		public enum SecondSelectorsColumnEnum { Enabled, Disabled, Hide = Disabled }
		public enum TPAWirelessHWEnum { Enabled, Disabled }
		public enum TabPagesReadWriteLevels { User, Service, Manufacturer }
		
		/// <summary>
		/// Set in constructor order; a failing section ends the constructor, so a constructed
		/// instance has every section field non-null.
		/// </summary>
		AppConfigurationData _AppConfiguration;
		AlbyConfigurationData _AlbyConfiguration;
		/// <summary>
		/// Module requested by the caller; it picks the Alby section and is handed down to every
		/// axis device path built inside it.
		/// </summary>
		ushort _CNCTPAModuleNumber;
		CustomButtonsDataList _CustomButtons;
		SelectorsDataList _Selectors;
		/// <summary>
		/// Second selector list, read from the Selectors2 node with the same rules as Selectors.
		/// </summary>
		SelectorsDataList _Selectors2;
		MGroupsDataList _MGroups;
		
		public AppConfigurationData AppConfiguration { get { return _AppConfiguration; } }
		public AlbyConfigurationData AlbyConfiguration { get { return _AlbyConfiguration; } }
		public ushort CNCTPAModuleNumber { get { return _CNCTPAModuleNumber; } }
		public CustomButtonsDataList CustomButtons { get { return _CustomButtons; } }
		public SelectorsDataList Selectors { get { return _Selectors; } }
		public SelectorsDataList Selectors2 { get { return _Selectors2; } }
		public MGroupsDataList MGroups { get { return _MGroups; } }
		
		/// <summary>
		/// Empty override; every section is read by the constructor instead.
		/// </summary>
		protected override void LoadInfo()
		{
		}
		
		/// <summary>
		/// configurationXMLDoc belongs to the base class, whose constructor runs with the two paths
		/// before this body, and every section below is selected from it.
		/// </summary>
		public ISOCNCConfigFile(string configFilePath, string schemaFilePath, ushort moduleNumber) : base(configFilePath, schemaFilePath)
		{
			_CNCTPAModuleNumber = moduleNumber;
			// AppConfiguration is read first, so a problem in its required children stops the load
			// before the module check.
			XmlNode appConfigurationNode = configurationXMLDoc.SelectGlobalNode("AppConfiguration");
			_AppConfiguration = new AppConfigurationData(configurationXMLDoc, appConfigurationNode);
			XmlNode albyConfigurationNode = configurationXMLDoc.SelectGlobalNode("AlbyConfiguration");
			// Only AxisFormatException is caught, and it is thrown again; any other failure, such
			// as an absent ModuleNumber attribute (GetNamedItem then yields null) or text
			// UInt16.Parse rejects, also leaves the constructor.
			try
			{
				bool moduleFound = false;
				// A node without attributes skips both comparisons and ends in the
				// moduleNotDefined exception below.
				if (albyConfigurationNode.Attributes.Count > 0)
				{
					// ModuleNumber is compared first. Example: requested module 2, ModuleNumber
					// "1" and AlternativeModuleNumber "2": the first test fails, the second
					// matches, and the section is built with 2, the requested number.
					if (UInt16.Parse(albyConfigurationNode.Attributes.GetNamedItem("ModuleNumber").Value.ToString()) == _CNCTPAModuleNumber)
					{
						_AlbyConfiguration = new AlbyConfigurationData(configurationXMLDoc, albyConfigurationNode, _CNCTPAModuleNumber);
						moduleFound = true;
					}
					else if (UInt16.Parse(albyConfigurationNode.Attributes.GetNamedItem("AlternativeModuleNumber").Value.ToString()) == _CNCTPAModuleNumber)
					{
						// AlternativeModuleNumber is read only after ModuleNumber fails to match,
						// so it must exist in that case and may be absent when ModuleNumber
						// matches.
						_AlbyConfiguration = new AlbyConfigurationData(configurationXMLDoc, albyConfigurationNode, _CNCTPAModuleNumber);
						moduleFound = true;
					}
				}
				// Reached with moduleFound false when neither attribute equals the requested
				// number; the text comes from the resource manager.
				if (!moduleFound) throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.moduleNotDefined));
			}
			catch (AlbyConfigurationData.IsoToAlbyAxesRelationshipData.AxisFormatException e)
			{
				throw e;
			}
			// Custom buttons are not collected the way selectors are: a bad button throws straight
			// out of this constructor.
			XmlNode customButtonsNode = configurationXMLDoc.SelectGlobalNode("CustomButtons");
			_CustomButtons = new CustomButtonsDataList(configurationXMLDoc, customButtonsNode);
			XmlNode selectorsNode = configurationXMLDoc.SelectGlobalNode("Selectors");
			_Selectors = new SelectorsDataList(configurationXMLDoc, selectorsNode);
			// Every invalid spec of this list is joined into one message before Selectors2 is
			// read. Example with failures at indexes 1 and 3: the header, then the selectorIndex
			// text followed by " [1]: " and that exception's Message, then the same for [3], each
			// on its own line.
			if (_Selectors.InvalidSpecifications.Count > 0)
			{
				string message = MessagesResourceManager.GetMessageOf(MessagesCodes.selectorsLoadError);
				for (int i = 0; i < _Selectors.InvalidSpecifications.Count; i++)
				{
					message += Environment.NewLine;
					message += MessagesResourceManager.GetMessageOf(MessagesCodes.selectorIndex) + " [" + _Selectors.InvalidSpecifications[i].SelectorNodeIndex + "]: " + _Selectors.InvalidSpecifications[i].Exception.Message;
				}
				throw new LoadSelectorsException(message);
			}
			// Built only when Selectors had no invalid entries; its failures are reported under
			// the selectors2LoadError header.
			XmlNode selectors2Node = configurationXMLDoc.SelectGlobalNode("Selectors2");
			_Selectors2 = new SelectorsDataList(configurationXMLDoc, selectors2Node);
			if (_Selectors2.InvalidSpecifications.Count > 0)
			{
				string message = MessagesResourceManager.GetMessageOf(MessagesCodes.selectors2LoadError);
				for (int i = 0; i < _Selectors2.InvalidSpecifications.Count; i++)
				{
					message += Environment.NewLine;
					message += MessagesResourceManager.GetMessageOf(MessagesCodes.selectorIndex) + " [" + _Selectors2.InvalidSpecifications[i].SelectorNodeIndex + "]: " + _Selectors2.InvalidSpecifications[i].Exception.Message;
				}
				throw new LoadSelectorsException(message);
			}
			// M groups come last; a repeated or malformed enumeration throws from here without
			// being collected.
			XmlNode mGroupsNode = configurationXMLDoc.SelectGlobalNode("MGroups");
			_MGroups = new MGroupsDataList(configurationXMLDoc, mGroupsNode);
		}
		
		/// <summary>
		/// Joins the section dumps with blank lines between them; AppConfiguration is not among
		/// them. The Alby part is AlbyConfigurationData's fixed text.
		/// </summary>
		public override string ToString()
		{
			string albyConfiguration = "Alby Configuration :" + Environment.NewLine + _AlbyConfiguration.ToString() + Environment.NewLine;
			string customButtons = "Custom Buttons :" + Environment.NewLine + _CustomButtons.ToString() + Environment.NewLine;
			string selectors = "Selectors :" + Environment.NewLine + _Selectors.ToString() + Environment.NewLine;
			string selectors2 = "Second column selectors :" + Environment.NewLine + _Selectors2.ToString() + Environment.NewLine;
			string mGroups = "MGroups :" + Environment.NewLine + _MGroups.ToString() + Environment.NewLine;
			return albyConfiguration + Environment.NewLine + customButtons + Environment.NewLine + selectors + Environment.NewLine + selectors2 + Environment.NewLine + mGroups;
		}
		
		/// <summary>
		/// Settings from the AppConfiguration node, all read in the constructor. The first four
		/// children are required; each later setting has its own try block, so a missing or
		/// unreadable one takes its default without touching the others. Setters change only this
		/// in-memory copy.
		/// </summary>
		public sealed class AppConfigurationData
		{
			internal AppConfigurationData(ValidatedXMLDocument XMLDoc, XmlNode appConfigurationNode)
			{
				// AppInfo text is stored as AlarmsMode. This and the next three reads have no try
				// block, so a missing node or a non-integer timer text aborts the whole
				// configuration load.
				XmlNode appConfigNode = XMLDoc.SelectChildNode("AppInfo",appConfigurationNode);
				_AlarmsMode = appConfigNode.InnerText;
				XmlNode execTimerIntNode = XMLDoc.SelectChildNode("ExecTimerInt",appConfigurationNode);
				// Int32.Parse follows the current culture and rejects empty text; "250" gives 250.
				_execTimerInterval = Int32.Parse(execTimerIntNode.InnerText);
				XmlNode txTimerIntNode = XMLDoc.SelectChildNode("TxTimerInt",appConfigurationNode);
				_txTimerInterval = Int32.Parse(txTimerIntNode.InnerText);
				XmlNode builderLogoPathNode = XMLDoc.SelectChildNode("BuilderLogoPath",appConfigurationNode);
				_builderLogoPath = builderLogoPathNode.InnerText;
				// Placeholders are expanded once here, so BuilderLogoFilePath returns the resolved
				// path.
				FixPath(ref _builderLogoPath);
				try
				{
					XmlNode screenTypeNode = XMLDoc.SelectChildNode("ScreenType",appConfigurationNode);
					// Exact, case-sensitive match: "TouchScreen" selects it, while "touchscreen",
					// any other text or a read failure give NoTouchScreen.
					if (screenTypeNode.InnerText == ScreenTypeEnum.TouchScreen.ToString()) _ScreenType = ScreenTypeEnum.TouchScreen;
					else _ScreenType = ScreenTypeEnum.NoTouchScreen;
				}
				catch
				{
					_ScreenType = ISOCNCConfigFile.ScreenTypeEnum.NoTouchScreen;
				}
				try
				{
					XmlNode MDIOnStartNode = XMLDoc.SelectChildNode("MDIOnStart",appConfigurationNode);
                    // Case-sensitive comparison with "Enabled", unlike the case-insensitive
                    // settings further down: "ENABLED" gives false here.
                    if (MDIOnStartNode.InnerText == MDIOnStartEnum.Enabled.ToString()) _MDIOnStartISO = true; else _MDIOnStartISO = false;
				}
				catch 
				{
					_MDIOnStartISO = false;
				}
				try
				{
					XmlNode isoOutfitParReadLevelNode = XMLDoc.SelectChildNode("IsoOutfitPar_ReadLevel",appConfigurationNode);
					// Both sides are upper-cased, so "service" and "SERVICE" both give Service.
					// Text matching neither User nor Service, such as "Admin" or an empty element,
					// gives Manufacturer, while a read failure gives User.
					if (isoOutfitParReadLevelNode.InnerText.ToUpperInvariant() == OutfitReadWriteLevels.User.ToString().ToUpperInvariant()) _IsoOutfitPar_ReadLevel = AccessLevel.User;
					else if (isoOutfitParReadLevelNode.InnerText.ToUpperInvariant() == OutfitReadWriteLevels.Service.ToString().ToUpperInvariant()) _IsoOutfitPar_ReadLevel = AccessLevel.Service;
					else _IsoOutfitPar_ReadLevel = AccessLevel.Manufacturer;
				}
				catch 
				{
					_IsoOutfitPar_ReadLevel = AccessLevel.User;
				}
				try
				{
					XmlNode isoOutfitParWriteLevelNode = XMLDoc.SelectChildNode("IsoOutfitPar_WriteLevel",appConfigurationNode);
					// Same three-way mapping as the read level: User or Service by name, any other
					// text Manufacturer, failure User.
					if (isoOutfitParWriteLevelNode.InnerText.ToUpperInvariant() == OutfitReadWriteLevels.User.ToString().ToUpperInvariant()) _IsoOutfitPar_WriteLevel = AccessLevel.User;
					else if (isoOutfitParWriteLevelNode.InnerText.ToUpperInvariant() == OutfitReadWriteLevels.Service.ToString().ToUpperInvariant()) _IsoOutfitPar_WriteLevel = AccessLevel.Service;
					else _IsoOutfitPar_WriteLevel = AccessLevel.Manufacturer;
				}
				catch 
				{
					_IsoOutfitPar_WriteLevel = AccessLevel.User;
				}
				try
				{
					XmlNode isoOutfitParVisibleLevelNode = XMLDoc.SelectChildNode("IsoOutfitPar_VisibleLevel",appConfigurationNode);
					// Visible levels compare with the TabPagesReadWriteLevels names, which equal
					// the outfit level names, so the mapping and the User fallback are the same.
					if (isoOutfitParVisibleLevelNode.InnerText.ToUpperInvariant() == TabPagesReadWriteLevels.User.ToString().ToUpperInvariant()) _IsoOutfitPar_VisibleLevel = AccessLevel.User;
					else if (isoOutfitParVisibleLevelNode.InnerText.ToUpperInvariant() == TabPagesReadWriteLevels.Service.ToString().ToUpperInvariant()) _IsoOutfitPar_VisibleLevel = AccessLevel.Service;
					else _IsoOutfitPar_VisibleLevel = AccessLevel.Manufacturer;
				}
				catch 
				{
					_IsoOutfitPar_VisibleLevel = AccessLevel.User;
				}					
				try
				{
					XmlNode diagnosticTabPageVisibleLevelNode = XMLDoc.SelectChildNode("DiagnosticTabPage_VisibleLevel",appConfigurationNode);
					// The diagnostic tab page and the MDI tab page below use the same mapping,
					// each with User as fallback.
					if (diagnosticTabPageVisibleLevelNode.InnerText.ToUpperInvariant() == TabPagesReadWriteLevels.User.ToString().ToUpperInvariant()) _DiagnosticTabPage_VisibleLevel = AccessLevel.User;
					else if (diagnosticTabPageVisibleLevelNode.InnerText.ToUpperInvariant() == TabPagesReadWriteLevels.Service.ToString().ToUpperInvariant()) _DiagnosticTabPage_VisibleLevel = AccessLevel.Service;
					else _DiagnosticTabPage_VisibleLevel = AccessLevel.Manufacturer;
				}
				catch 
				{
					_DiagnosticTabPage_VisibleLevel = AccessLevel.User;
				}
				try
				{
					XmlNode MDITabPageVisibleLevelNode = XMLDoc.SelectChildNode("MDITabPage_VisibleLevel",appConfigurationNode);
					if (MDITabPageVisibleLevelNode.InnerText.ToUpperInvariant() == TabPagesReadWriteLevels.User.ToString().ToUpperInvariant()) _MDITabPage_VisibleLevel = AccessLevel.User;
					else if (MDITabPageVisibleLevelNode.InnerText.ToUpperInvariant() == TabPagesReadWriteLevels.Service.ToString().ToUpperInvariant()) _MDITabPage_VisibleLevel = AccessLevel.Service;
					else _MDITabPage_VisibleLevel = AccessLevel.Manufacturer;
				}
				catch 
				{
					_MDITabPage_VisibleLevel = AccessLevel.User;
				}
				try
				{
					XmlNode ISOLinesEditorTypeNode = XMLDoc.SelectChildNode("ISOLinesEditorType",appConfigurationNode);
					// Only "Standard", in any case, selects Standard; other text or a failure
					// gives ISO.
					if (ISOLinesEditorTypeNode.InnerText.ToUpperInvariant() == ISOLinesEditorTypesEnum.Standard.ToString().ToUpperInvariant()) _IsoLinesEditorType = ISOLinesEditorTypesEnum.Standard;
					else _IsoLinesEditorType = ISOLinesEditorTypesEnum.ISO;
				}
				catch
				{
					_IsoLinesEditorType = ISOLinesEditorTypesEnum.ISO;
				}
				try
				{
					XmlNode rotaryAxesVisibileNode = XMLDoc.SelectChildNode("RotaryAxesVisible",appConfigurationNode);
					// Only "Disabled", in any case, hides rotary axes; any other text or a failure
					// leaves Enabled.
					if (rotaryAxesVisibileNode.InnerText.ToUpperInvariant() == RotaryAxesVisibileEnum.Disabled.ToString().ToUpperInvariant()) _RotaryAxesVisible = RotaryAxesVisibileEnum.Disabled;
					else _RotaryAxesVisible = RotaryAxesVisibileEnum.Enabled;
				}
				catch
				{
					_RotaryAxesVisible = RotaryAxesVisibileEnum.Enabled;
				}
				try
				{
					XmlNode secondSelectorsColumnVisibleNode = XMLDoc.SelectChildNode("SecondSelectorsColumnVisible",appConfigurationNode);
					// Non-matching text gives Enabled but a read failure gives Disabled, so an
					// element reading "Yes" and an unreadable element end up opposite.
					if (secondSelectorsColumnVisibleNode.InnerText.ToUpperInvariant() == SecondSelectorsColumnEnum.Disabled.ToString().ToUpperInvariant()) _SecondSelectorsColumnVisible = SecondSelectorsColumnEnum.Disabled;
					else _SecondSelectorsColumnVisible = SecondSelectorsColumnEnum.Enabled;
				}
				catch
				{
					_SecondSelectorsColumnVisible = SecondSelectorsColumnEnum.Disabled;
				}
				try
				{
					XmlNode remotingLocalHostPortNode = XMLDoc.SelectChildNode("RemotingLocalHostPort",appConfigurationNode);
					// Int16.Parse accepts -32768 to 32767: "8080" is kept, while "40000" overflows
					// and "abc" fails to parse, and both, like a read failure, give 9090.
					_RemotingLocalHostPort = Int16.Parse(remotingLocalHostPortNode.InnerText);
				}
				catch 
				{
					_RemotingLocalHostPort = 9090;
				}
				try
				{
					XmlNode deleteISOFileOnPendingStatusNode = XMLDoc.SelectChildNode("DeleteISOFileOnPendingStatus",appConfigurationNode);
					// Only the exact text "Si" means true; "si", "SI" or "Yes" give false. A read
					// failure gives true here, whereas the other "Si" settings below default to
					// false.
					_DeleteISOFileOnPendingStatus = (deleteISOFileOnPendingStatusNode.InnerText == "Si");
				}
				catch
				{
					_DeleteISOFileOnPendingStatus = true;
				}
				try
				{
					// Case-insensitive comparison with "Enabled"; any other text or a failure
					// gives false. The next three settings follow the same rule.
					if (XMLDoc.SelectChildNode("ISOCNCHiddenForUser",appConfigurationNode).InnerText.ToUpperInvariant() == ISOCNCHiddenEnum.Enabled.ToString().ToUpperInvariant()) _ISOCNCHiddenForUser = true;
					else _ISOCNCHiddenForUser = false;
				}
				catch
				{
					_ISOCNCHiddenForUser = false;
				}
				try
				{
					if (XMLDoc.SelectChildNode("TPAWirelessHandwheel",appConfigurationNode).InnerText.ToUpperInvariant() == TPAWirelessHWEnum.Enabled.ToString().ToUpperInvariant()) _TPAWirelessHandwheel = true;
					else _TPAWirelessHandwheel = false;
				}
				catch
				{
					_TPAWirelessHandwheel = false;
				}
				try
				{
					if (XMLDoc.SelectChildNode("AlbySynoptic",appConfigurationNode).InnerText.ToUpperInvariant() == AlbySynEnum.Enabled.ToString().ToUpperInvariant()) _AlbySynoptic = true;
					else _AlbySynoptic = false;
				}
				catch
				{
					_AlbySynoptic = false;
				}
				try
				{
					if (XMLDoc.SelectChildNode("AppExitWindow",appConfigurationNode).InnerText.ToUpperInvariant() == ExitWindowEnum.Enabled.ToString().ToUpperInvariant()) _AppExitWindow = true;
					else _AppExitWindow = false;
				}
				catch
				{
					_AppExitWindow = false;
				}
				try
				{
					XmlNode deleteISOFileOnISOCNCOpenCloseNode = XMLDoc.SelectChildNode("DeleteISOFileOnISOCNCOpenClose",appConfigurationNode);
					_DeleteISOFileOnISOCNCOpenClose = (deleteISOFileOnISOCNCOpenCloseNode.InnerText == "Si");
				}
				catch
				{
					_DeleteISOFileOnISOCNCOpenClose = false;
				}
				try
				{
					XmlNode removeISOProgramOnStartNode = XMLDoc.SelectChildNode("RemoveISOProgramOnStart",appConfigurationNode);
					_RemoveISOProgramOnStart = (removeISOProgramOnStartNode.InnerText == "Si");
				}
				catch
				{
					_RemoveISOProgramOnStart = false;
				}
				try
				{
					XmlNode RemoveISOProgramOnEndNode = XMLDoc.SelectChildNode("RemoveISOProgramOnEnd",appConfigurationNode);
					_RemoveISOProgramOnEnd = (RemoveISOProgramOnEndNode.InnerText == "Si");
				}
				catch
				{
					_RemoveISOProgramOnEnd = false;
				}
				try
				{
					XmlNode axesRecordAxesIndexNode = XMLDoc.SelectChildNode("AxesRecordAxesIndex",appConfigurationNode);
					// Parsed as Int32; a missing node or text that is not a number gives 0.
					_AxesRecord_AxesIndex = Int32.Parse(axesRecordAxesIndexNode.InnerText);
				}
				catch 
				{
					_AxesRecord_AxesIndex = 0;
				}
			}
			
			/// <summary>
			/// Expands %SYSTEM%, %BIN% and %GRAPHIC%, in that order, with the directories TpaIni
			/// returns. Replace changes every occurrence and is case-sensitive, so "%graphic%"
			/// stays as typed. Example: "%GRAPHIC%\logo.bmp" becomes the graphic directory text
			/// followed by "\logo.bmp".
			/// </summary>
			void FixPath(ref string path)
			{
				path = path.Contains("%SYSTEM%")? path.Replace("%SYSTEM%", TpaIni.GetDirSystem()) : path;
				path = path.Contains("%BIN%")? path.Replace("%BIN%", TpaIni.GetDirBin()) : path;
				path = path.Contains("%GRAPHIC%")? path.Replace("%GRAPHIC%", TpaIni.GetDirGraphic()) : path;
			}
			
			/// <summary>
			/// Summary only: alarm mode, logo path and screen type.
			/// </summary>
			public override string ToString() 
			{
				return "Alarm mode : " + this._AlarmsMode + Environment.NewLine + "Graphic logo : " + this._builderLogoPath + Environment.NewLine + "Screen type : " + this.ScreenType.ToString(); 
			}
			
			string _AlarmsMode;
			int _execTimerInterval;
			int _txTimerInterval;
			string _builderLogoPath;
			ScreenTypeEnum _ScreenType;
			bool _MDIOnStartISO;
			AccessLevel _IsoOutfitPar_ReadLevel;
			AccessLevel _IsoOutfitPar_WriteLevel;
			AccessLevel _IsoOutfitPar_VisibleLevel;
			AccessLevel _DiagnosticTabPage_VisibleLevel;
			AccessLevel _MDITabPage_VisibleLevel;
			ISOLinesEditorTypesEnum _IsoLinesEditorType;
			RotaryAxesVisibileEnum _RotaryAxesVisible;
			SecondSelectorsColumnEnum _SecondSelectorsColumnVisible;
			short _RemotingLocalHostPort;
			bool _DeleteISOFileOnPendingStatus;
			bool _ISOCNCHiddenForUser;
			bool _TPAWirelessHandwheel;
			bool _AlbySynoptic;
			bool _AppExitWindow;
			bool _DeleteISOFileOnISOCNCOpenClose;
			bool _RemoveISOProgramOnStart;
			bool _RemoveISOProgramOnEnd;
			int _AxesRecord_AxesIndex;
			
			public  string AlarmsMode { get { return _AlarmsMode; } }
			public  int ExecTimerInterval { get { return _execTimerInterval; } }
			public  int TxTimerInterval { get { return _txTimerInterval; } }
			public  string BuilderLogoFilePath { get { return _builderLogoPath; } }
			/// <summary>
			/// Properties with setters can be changed after loading; the new value lives only in
			/// this object.
			/// </summary>
			public  ScreenTypeEnum ScreenType { get { return _ScreenType; } set { _ScreenType = value; } }
			public  bool MDIOnStartISO { get { return _MDIOnStartISO; } }
			public  AccessLevel IsoOutfitPar_ReadLevel { get { return _IsoOutfitPar_ReadLevel; } set { _IsoOutfitPar_ReadLevel = value; } }
			public  AccessLevel IsoOutfitPar_WriteLevel { get { return _IsoOutfitPar_WriteLevel; } set { _IsoOutfitPar_WriteLevel = value; } }
			public  AccessLevel IsoOutfitPar_VisibleLevel { get { return _IsoOutfitPar_VisibleLevel; } set { _IsoOutfitPar_VisibleLevel = value; } }
			public  AccessLevel DiagnosticTabPage_VisibleLevel { get { return _DiagnosticTabPage_VisibleLevel; } set { _DiagnosticTabPage_VisibleLevel = value; } }
			public  AccessLevel MDITabPage_VisibleLevel { get { return _MDITabPage_VisibleLevel; } set { _MDITabPage_VisibleLevel = value; } }
			public  ISOLinesEditorTypesEnum IsoLinesEditorType { get { return _IsoLinesEditorType; } set { _IsoLinesEditorType = value; } }
			public  RotaryAxesVisibileEnum RotaryAxesVisible { get { return _RotaryAxesVisible; } set { _RotaryAxesVisible = value; } }
			public  SecondSelectorsColumnEnum SecondSelectorsColumnVisible { get { return _SecondSelectorsColumnVisible; } set { _SecondSelectorsColumnVisible = value; } }
			public short RemotingLocalHostPort { get { return _RemotingLocalHostPort; } set { _RemotingLocalHostPort = value; } }
			public  bool DeleteISOFileOnPendingStatus { get { return _DeleteISOFileOnPendingStatus; } set { _DeleteISOFileOnPendingStatus = value; } }
			public bool ISOCNCHiddenForUser { get { return _ISOCNCHiddenForUser; } set { _ISOCNCHiddenForUser = value; } }
			public bool TPAWirelessHandwheel { get { return _TPAWirelessHandwheel; } set { _TPAWirelessHandwheel = value; } }
			/// <summary>
			/// Second name for the same setting: both properties read and write
			/// _TPAWirelessHandwheel.
			/// </summary>
			public bool PRINEFENWirelessHandwheel { get { return _TPAWirelessHandwheel; } set { _TPAWirelessHandwheel = value; } }
			public bool AlbySynoptic { get { return _AlbySynoptic; } set { _AlbySynoptic = value; } }
			public bool AppExitWindow { get { return _AppExitWindow; } set { _AppExitWindow = value; } }
			public bool DeleteISOFileOnISOCNCOpenClose { get { return _DeleteISOFileOnISOCNCOpenClose; } set { _DeleteISOFileOnISOCNCOpenClose = value; } }
			public bool RemoveISOProgramOnStart { get { return _RemoveISOProgramOnStart; } set { _RemoveISOProgramOnStart = value; } }
			public bool RemoveISOProgramOnEnd { get { return _RemoveISOProgramOnEnd; } set { _RemoveISOProgramOnEnd = value; } }
			public int AxesRecord_AxesIndex { get { return _AxesRecord_AxesIndex; } set { _AxesRecord_AxesIndex = value; } }
		}
		/// <summary>
		/// Alby section for one module: ten head slots and the optional outfit matrix names, with
		/// one module index shared by every head's axis paths.
		/// </summary>
		public sealed class AlbyConfigurationData
		{
			internal AlbyConfigurationData(ValidatedXMLDocument configurationXMLDoc, XmlNode configurationXMLNode, ushort unitIndex)
			{
				// One ModuleIndex instance is created and passed to each head, so all axis paths
				// of this section refer to the same module.
				_ModuleIndex = new ModuleIndex(unitIndex);
				XmlNode headsConfigXMLNode = configurationXMLDoc.SelectGlobalNode("headsConfig");
				m_HeadsConfigData = new List<HeadConfigData>();
				HeadConfigData tmpHead;
				XmlNode tmpHeadNode;
				// Head1 to Head10 are each fetched with SelectGlobalNode on the document, not
				// under configurationXMLNode. A null result keeps its slot as a null entry, so the
				// list always has ten entries and entry i belongs to Head(i+1); with only Head1
				// and Head3 present it reads head, null, head, then seven nulls.
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head1");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head2");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head3");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head4");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head5");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head6");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head7");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head8");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head9");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				tmpHeadNode = configurationXMLDoc.SelectGlobalNode("Head10");
				if (tmpHeadNode != null)
				{
					tmpHead = new HeadConfigData(_ModuleIndex, configurationXMLDoc, tmpHeadNode);
					m_HeadsConfigData.Add(tmpHead);
				}
				else
				{
					m_HeadsConfigData.Add(null);
				}
				// Outfit names are looked up under this section's node; a null result still yields
				// an object with all three names null.
				XmlNode outfitMatrixesNamesNode = configurationXMLDoc.SelectChildNode("OutfitMatrixesNames",configurationXMLNode);
				_OutfitMatrixesNamesData = new OutfitMatrixesNamesData(configurationXMLDoc, outfitMatrixesNamesNode);
			}
			/// <summary>
			/// Fixed text; no head or matrix data is printed.
			/// </summary>
			public override string ToString() 
			{
				return "No implemented";
			}
			
			ModuleIndex _ModuleIndex;
			List<HeadConfigData> m_HeadsConfigData;
			OutfitMatrixesNamesData _OutfitMatrixesNamesData;
			
			public ModuleIndex ModuleIndex { get { return _ModuleIndex; } }
			public List<HeadConfigData> HeadsConfigData { get { return m_HeadsConfigData; } }
			public OutfitMatrixesNamesData OutfitMatrixes { get { return _OutfitMatrixesNamesData; } }
			/// <summary>
			/// One head's mapping from ISO axes to physical device paths, an optional virtual
			/// mapping and its explicit kinematics.
			/// </summary>
			public  sealed class HeadConfigData
			{
				internal HeadConfigData(ModuleIndex unitIndex, ValidatedXMLDocument configurationXMLDoc, XmlNode headNode)
				{
					// The element name, such as "Head3", is kept only for ToString, which then
					// gives "Head3Config".
					m_headName = headNode.Name;
					// The main mapping uses the Iso_ element names and must be complete.
					XmlNode isoHeadToPhysHeadAxesRelationship = configurationXMLDoc.SelectChildNode("ISOHeadToPhysHeadAxesRelationship",headNode);
					try
					{
						_Relationship = new IsoToAlbyAxesRelationshipData(unitIndex, configurationXMLDoc, isoHeadToPhysHeadAxesRelationship, false);
					}
					catch (IsoToAlbyAxesRelationshipData.AxisFormatException e)
					{
						throw e;
					}
					XmlNode virtualHeadToPhysHeadXYZRelationship = configurationXMLDoc.SelectChildNode("ISOVirtualHeadToPhysHeadAxesRelationship",headNode);
					// The virtual mapping is read only when its element is present; otherwise
					// VirtualAxisRelationship stays null and the IsoVirt_ names are never read.
					if (virtualHeadToPhysHeadXYZRelationship != null)
					{
						try
						{
							_VirtualAxisRelationship = new IsoToAlbyAxesRelationshipData(unitIndex, configurationXMLDoc, virtualHeadToPhysHeadXYZRelationship, true);
						}
						catch (IsoToAlbyAxesRelationshipData.AxisFormatException e)
						{
							throw e;
						}
					}
					else
					{
						_VirtualAxisRelationship = null;
					}
					// Built even without an ExplicitKinematicsDefinitions element, in which case
					// every expression in it is null.
					XmlNode explKinDefsNode = configurationXMLDoc.SelectChildNode("ExplicitKinematicsDefinitions",headNode);
					_ExplicitKinematics = new ExplicitKinematicsDefinitions(configurationXMLDoc, explKinDefsNode);
				}
				public override string ToString()
				{
					return this.m_headName + "Config";
				}
				
				string m_headName;
				IsoToAlbyAxesRelationshipData _Relationship;
				IsoToAlbyAxesRelationshipData _VirtualAxisRelationship;
				ExplicitKinematicsDefinitions _ExplicitKinematics;
				
				public IsoToAlbyAxesRelationshipData Relationship { get { return _Relationship; } }
				public IsoToAlbyAxesRelationshipData VirtualAxisRelationship { get { return _VirtualAxisRelationship; } }
				public ExplicitKinematicsDefinitions ExplicitKinematics { get { return _ExplicitKinematics; } }
			}
			/// <summary>
			/// Pairs a linear X/Y/Z mapping with a rotary C/B mapping and requires the five trimmed
			/// device texts to be distinct.
			/// </summary>
			public  sealed class IsoToAlbyAxesRelationshipData
			{
				/// <summary>
				/// Adds the five texts to a UniqueElementsList in the order X, Y, Z, C, B; when the
				/// list rejects one as repeated, its element is reported through
				/// RepeatedAxisNameException. Example: X "A1" and C "A1" fail on the fourth add
				/// with "A1".
				/// </summary>
				void CheckForAxesNameRepetition()
				{
					UniqueElementsList<string> gplIsoAxesNames = new UniqueElementsList<string>();
					try
					{
						gplIsoAxesNames.Add(_Linear.XAxisPath);
						gplIsoAxesNames.Add(_Linear.YAxisPath);
						gplIsoAxesNames.Add(_Linear.ZAxisPath);
						gplIsoAxesNames.Add(_Rotary.CAxisPath);
						gplIsoAxesNames.Add(_Rotary.BAxisPath);
					}
					catch (UniqueElementsList<string>.NonUniqueElementException e)
					{
						throw new RepeatedAxisNameException(e.RepeatedElement);
					}
				}
				
				/// <summary>
				/// The linear part must succeed before the rotary part is read, and the repetition
				/// check runs last, so a bad axis format is reported before any name clash.
				/// optional switches every element name to the IsoVirt_ set.
				/// </summary>
				internal IsoToAlbyAxesRelationshipData(ModuleIndex unitIndex, ValidatedXMLDocument configurationXMLDoc, XmlNode isoToAlbyRelNode, bool optional)
				{
					XmlNode linearIsoPhysRelNode = configurationXMLDoc.SelectChildNode("XYZAxesRelationship",isoToAlbyRelNode);
					try
					{
						_Linear = new LinearIsoToAlbyAxesRelationshipData(unitIndex, configurationXMLDoc, linearIsoPhysRelNode, optional);
					}
					catch (AxisFormatException e)
					{
						throw e;
					}
					XmlNode rotaryIsoPhysRelNode = configurationXMLDoc.SelectChildNode("CBAxesRelationship",isoToAlbyRelNode);
					try
					{
						_Rotary = new RotaryIsoToAlbyAxesRelationshipData(unitIndex, configurationXMLDoc, rotaryIsoPhysRelNode, optional);
					}
					catch (AxisFormatException e)
					{
						throw e;
					}
					CheckForAxesNameRepetition();
				}
				
				public override string ToString()
				{
					return this._Linear.ToString() + Environment.NewLine + this._Rotary.ToString();
				}
				
				LinearIsoToAlbyAxesRelationshipData _Linear;
				RotaryIsoToAlbyAxesRelationshipData _Rotary;
				
				public LinearIsoToAlbyAxesRelationshipData Linear { get { return _Linear; } }
				public RotaryIsoToAlbyAxesRelationshipData Rotary { get { return _Rotary; } }
				/// <summary>
				/// Names the ISO axis element whose device text failed to parse and carries the
				/// parse error as inner exception. The base message is empty, so Message is blank
				/// and ToString shows only the axis name.
				/// </summary>
				public sealed class AxisFormatException : Exception
				{
					string _ISOAxisName;
					
					internal AxisFormatException(string ISOAxisName,AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException e) : base("",e)
					{
						_ISOAxisName = ISOAxisName;
					}
					
					public override string ToString()
					{
						return "Axis Name : " + _ISOAxisName;
					}
					
					public string ISOAxisName { get { return _ISOAxisName; } }
					/// <summary>
					/// new hides Exception.InnerException with a typed version; code that holds
					/// this object as an Exception gets the untyped base property instead.
					/// </summary>
					public new AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException InnerException 
					{
						get
						{
							return (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException)base.InnerException;
						}
					}
				}
				/// <summary>
				/// X, Y and Z are each read the same way: the element must exist, it must carry an
				/// AxisTag attribute, and its trimmed text must parse as a device path for the
				/// given module.
				/// </summary>
				public sealed class LinearIsoToAlbyAxesRelationshipData
				{
					internal LinearIsoToAlbyAxesRelationshipData(ModuleIndex unitIndex, ValidatedXMLDocument configurationXMLDoc, XmlNode isoToAlbyRelNode, bool optional)
					{
						XmlNode XAxisNode = configurationXMLDoc.SelectChildNode(optional ? "IsoVirt_XAxis" : "Iso_XAxis",isoToAlbyRelNode);
						// A missing element gives a plain Exception whose text is the
						// axisNotDefined message followed by, for example, "Iso_X ISO axis".
						if (XAxisNode == null) throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.axisNotDefined) + (optional ? "IsoVirt_X" : "Iso_X") + " ISO axis");
                        // GetNamedItem yields null when AxisTag is absent, so that case fails here
                        // with a NullReferenceException.
                        _XAxisTag = XAxisNode.Attributes.GetNamedItem("AxisTag").Value;
						_XProcVarName = XAxisNode.InnerText;
						// The trimmed text is what the device path is built from and what the
						// repetition check compares, so surrounding whitespace never counts.
						_XProcVarName = _XProcVarName.Trim();
						try
						{
							_AssociatedGPLXPath = new AlbyConfigurationDevicePath(unitIndex, _XProcVarName);
						}
						catch (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException e)
						{
							// Device path parse errors are wrapped with the axis element name;
							// other exceptions pass through unchanged.
							throw new AxisFormatException("Iso_XAxis", e);
						}
						XmlNode YAxisNode = configurationXMLDoc.SelectChildNode(optional ? "IsoVirt_YAxis" : "Iso_YAxis", isoToAlbyRelNode);
						if (YAxisNode == null) throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.axisNotDefined) + (optional ? "IsoVirt_Y" : "Iso_Y") + " ISO axis");
                        _YAxisTag = YAxisNode.Attributes.GetNamedItem("AxisTag").Value;
						_YProcVarName = YAxisNode.InnerText;
						_YProcVarName = _YProcVarName.Trim();
						try
						{
							_AssociatedGPLYPath = new AlbyConfigurationDevicePath(unitIndex, _YProcVarName);
						}
						catch (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException e)
						{
							throw new AxisFormatException("Iso_YAxis", e);
						}
						XmlNode ZAxisNode = configurationXMLDoc.SelectChildNode(optional ? "IsoVirt_ZAxis" : "Iso_ZAxis", isoToAlbyRelNode);
						if (ZAxisNode == null) throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.axisNotDefined) + (optional ? "IsoVirt_Z" : "Iso_Z") + " ISO axis");
                        _ZAxisTag = ZAxisNode.Attributes.GetNamedItem("AxisTag").Value;
						_ZProcVarName = ZAxisNode.InnerText;
						_ZProcVarName = _ZProcVarName.Trim();
						try
						{
							_AssociatedGPLZPath = new AlbyConfigurationDevicePath(unitIndex, _ZProcVarName);
						}
						catch (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException e)
						{
							throw new AxisFormatException("Iso_ZAxis", e);
						}
					}
                    
                    /// <summary>
                    /// AxisTag values are public; the trimmed texts below are internal and feed the
                    /// repetition check.
                    /// </summary>
                    string _XAxisTag;
                    string _YAxisTag;
                    string _ZAxisTag;
                    
					string _XProcVarName;
					string _YProcVarName;
					string _ZProcVarName;
					AlbyConfigurationDevicePath _AssociatedGPLXPath;
					AlbyConfigurationDevicePath _AssociatedGPLYPath;
					AlbyConfigurationDevicePath _AssociatedGPLZPath;
					
					/// <summary>
					/// Prints the three device paths with a blank line between axes.
					/// </summary>
					public override string ToString()
					{
						string XAxis = "X GPLPath : " + this._AssociatedGPLXPath + Environment.NewLine;
						string YAxis = "Y GPLPath : " + this._AssociatedGPLYPath + Environment.NewLine;
						string ZAxis = "Z GPLPath : " + this._AssociatedGPLZPath + Environment.NewLine;
						return XAxis + Environment.NewLine + YAxis + Environment.NewLine + ZAxis;
					}
                    
                    internal string XAxisPath { get { return _XProcVarName; } }
                    internal string YAxisPath { get { return _YProcVarName; } }
                    internal string ZAxisPath { get { return _ZProcVarName; } }
                    
                    public string XAxisTag { get { return _XAxisTag; } }
                    public string YAxisTag { get { return _YAxisTag; } }
                    public string ZAxisTag { get { return _ZAxisTag; } }
                    
					public AlbyConfigurationDevicePath X { get { return _AssociatedGPLXPath; } }
					public AlbyConfigurationDevicePath Y { get { return _AssociatedGPLYPath; } }
					public AlbyConfigurationDevicePath Z { get { return _AssociatedGPLZPath; } }
				}
				/// <summary>
				/// Same reading rules as the linear class, applied to C and B.
				/// </summary>
				public sealed class RotaryIsoToAlbyAxesRelationshipData
				{
					internal RotaryIsoToAlbyAxesRelationshipData(ModuleIndex unitIndex, ValidatedXMLDocument configurationXMLDoc, XmlNode rotaryIsoToAlbyAxesRelationshipNode, bool optional)
					{
						XmlNode CAxisNode = configurationXMLDoc.SelectChildNode(optional ? "IsoVirt_CAxis" : "Iso_CAxis",rotaryIsoToAlbyAxesRelationshipNode);
						// This message names the whole element, such as "Iso_CAxis ISO axis".
						if (CAxisNode == null) throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.axisNotDefined) + (optional ? "IsoVirt_CAxis" : "Iso_CAxis") + " ISO axis");
                        _CAxisTag = CAxisNode.Attributes.GetNamedItem("AxisTag").Value;
						_CProcVarName = CAxisNode.InnerText;
						_CProcVarName = _CProcVarName.Trim();
						try
						{
							_AssociatedGPLCPath = new AlbyConfigurationDevicePath(unitIndex, _CProcVarName);
						}
						catch (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException e)
						{
							throw new AxisFormatException("Iso_CAxis",e);
						}
						XmlNode BAxisNode = configurationXMLDoc.SelectChildNode(optional ? "IsoVirt_BAxis" : "Iso_BAxis",rotaryIsoToAlbyAxesRelationshipNode);
						if (BAxisNode == null) throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.axisNotDefined) + (optional ? "IsoVirt_BAxis" : "Iso_BAxis") + " ISO axis");
                        _BAxisTag = BAxisNode.Attributes.GetNamedItem("AxisTag").Value;
						_BProcVarName = BAxisNode.InnerText;
						_BProcVarName = _BProcVarName.Trim();
						try
						{
							_AssociatedGPLBPath = new AlbyConfigurationDevicePath(unitIndex, _BProcVarName);
						}
						catch (AlbyConfigurationDevicePath.AlbyConfigurationDevicePathException e)
						{
							throw new AxisFormatException("Iso_BAxis",e);
						}
					}
                    
                    string _CAxisTag;
                    string _BAxisTag;
                    
					string _CProcVarName;
					string _BProcVarName;
					AlbyConfigurationDevicePath _AssociatedGPLCPath;
					AlbyConfigurationDevicePath _AssociatedGPLBPath;
					
					public override string ToString() 
					{
						string CAxis = "C GPLPath : " + this._AssociatedGPLCPath + Environment.NewLine;
						string BAxis = "B GPLPath : " + this._AssociatedGPLBPath + Environment.NewLine;
						return CAxis + Environment.NewLine + BAxis;
					}
                    
                    internal string CAxisPath { get { return _CProcVarName; } }
                    internal string BAxisPath { get { return _BProcVarName; } }
                    
                    public string CAxisTag { get { return _CAxisTag; } }
                    public string BAxisTag { get { return _BAxisTag; } }
                    
					public AlbyConfigurationDevicePath C { get { return _AssociatedGPLCPath; } }
					public AlbyConfigurationDevicePath B { get { return _AssociatedGPLBPath; } }
				}
				/// <summary>
				/// Carries the repeated device text; no message goes to the base, so the text shows
				/// only through ToString and RepeatedAxisPath.
				/// </summary>
				public sealed class RepeatedAxisNameException : Exception
				{
					string _RepeatedAxisPath;
					
					internal RepeatedAxisNameException(string repeatedAxisName)
					{
						_RepeatedAxisPath = repeatedAxisName;
					}
					
					public override string ToString() 
					{
						return "Repeated axis name is " + _RepeatedAxisPath + ".";
					}
					
					public string RepeatedAxisPath { get { return _RepeatedAxisPath; } }
				}
			}
			/// <summary>
			/// Optional custom names for the heads, tool holders and tools matrices. A name stays
			/// null when its element is missing or empty, and ToString shows null as the default
			/// name.
			/// </summary>
			public sealed class OutfitMatrixesNamesData
			{
				internal OutfitMatrixesNamesData(ValidatedXMLDocument configurationXMLDoc, XmlNode outfitMatrixesNamesNode)
				{
					// A missing parent leaves all three names null.
					if (outfitMatrixesNamesNode == null) return;
					XmlNode tmpNode;
					tmpNode = configurationXMLDoc.SelectChildNode("HeadsMatrixCustomName",outfitMatrixesNamesNode);
					if (tmpNode != null && tmpNode.InnerText != string.Empty) _HeadsMatrixCustomName = tmpNode.InnerText;
					tmpNode = configurationXMLDoc.SelectChildNode("ToolHoldersMatrixCustomName",outfitMatrixesNamesNode);
					if (tmpNode != null && tmpNode.InnerText != string.Empty) _ToolHoldersMatrixCustomName = tmpNode.InnerText;
					tmpNode = configurationXMLDoc.SelectChildNode("ToolsMatrixCustomName",outfitMatrixesNamesNode);
					if (tmpNode != null && tmpNode.InnerText != string.Empty) _ToolsMatrixCustomName = tmpNode.InnerText;
				}
				public override string ToString() 
				{
					string HeadsCustomName = ("Heads Custom Name :" + (this._HeadsMatrixCustomName != null? "\"" +  this._HeadsMatrixCustomName + "\"" : "With default name"));
					string ToolHoldersCustomName = ("Tools Holders Custom Name :" + (this._ToolHoldersMatrixCustomName != null? "\"" +  this._ToolHoldersMatrixCustomName + "\"" : "With default name"));
					string ToolsCustomName = ("Tools Custom Name :" + (this._ToolsMatrixCustomName != null? "\"" +  this._ToolsMatrixCustomName + "\"" : "With default name"));
					return "Outfit Matrixes Custom Names :\r\n" + HeadsCustomName + Environment.NewLine + ToolHoldersCustomName + Environment.NewLine + ToolsCustomName;
				}
				
				string _HeadsMatrixCustomName;
				string _ToolHoldersMatrixCustomName;
				string _ToolsMatrixCustomName;
				
				public string HeadsMatrixCustomName { get { return _HeadsMatrixCustomName; } }
				public string ToolHoldersMatrixCustomName { get { return _ToolHoldersMatrixCustomName; } }
				public string ToolsMatrixCustomName { get { return _ToolsMatrixCustomName; } }
			}
			/// <summary>
			/// Holds ten expressions: the virtual head block (VX, VY, VZ, VC, VB) and the head
			/// block (X, Y, Z, C, B). Once the parent element is present, both blocks are required
			/// and every expression may use only the allowed variables.
			/// </summary>
			public sealed class ExplicitKinematicsDefinitions
			{
				internal ExplicitKinematicsDefinitions(ValidatedXMLDocument configurationXMLDoc, XmlNode explKinDefsNode)
				{
					// Absent parent: the object is still built, with every expression null.
					if (explKinDefsNode == null) return;
					try
					{
						XmlNode tmpNode;
						// The virtual block is read first; if it is missing, the head block is
						// never examined and the explicitKineError exception is thrown.
						XmlNode virtualHeadInverseKinDefsNode = configurationXMLDoc.SelectChildNode("IsoVirt_InverseKinematics",explKinDefsNode);
						if (virtualHeadInverseKinDefsNode != null)
						{
							// Head, Tail and Turntable fill VX, VY and VZ. Each expression is
							// checked right after parsing, so the first bad one stops the rest.
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_Head",virtualHeadInverseKinDefsNode);
							_VXExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_VXExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_Tail",virtualHeadInverseKinDefsNode);
							_VYExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_VYExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_Turntable",virtualHeadInverseKinDefsNode);
							_VZExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_VZExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_C",virtualHeadInverseKinDefsNode);
							_VCExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_VCExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_B",virtualHeadInverseKinDefsNode);
							_VBExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_VBExpr);
						}
						else
						{
							// A plain Exception, not a SyntaxException, so the catch below lets it
							// through unchanged.
							throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.explicitKineError));
						}
						XmlNode headInverseKinDefsNode = configurationXMLDoc.SelectChildNode("HeadInverseKinematics",explKinDefsNode);
						if (headInverseKinDefsNode != null)
						{
							// The head block follows the same pattern, with the X, Y and Z element
							// names.
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_X",headInverseKinDefsNode);
							_XExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_XExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_Y",headInverseKinDefsNode);
							_YExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_YExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_Z",headInverseKinDefsNode);
							_ZExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_ZExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_C",headInverseKinDefsNode);
							_CExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_CExpr);
							tmpNode = configurationXMLDoc.SelectChildNode("Iso_Req_To_AlbyUnit_Req_B",headInverseKinDefsNode);
							_BExpr = new Expression(tmpNode.InnerText);
							CheckExpression(_BExpr);
						}
						else
						{
							throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.explicitKineError));
						}
					}
					catch (Expression.SyntaxException e) 
					{
						// Syntax errors from parsing or from CheckExpression become a plain
						// Exception holding the syntaxError message, the whole expression and the
						// offending word.
						throw new Exception(MessagesResourceManager.GetMessageOf(MessagesCodes.syntaxError) + e.ExprInError + ". Error word : " + e.WordInError + ".");
					}
				}
				
				/// <summary>
				/// Walks the infix tokens. Every token IsVariableOrDevice accepts must be an empty
				/// string or one of the 25 names Opc_Iso_R1 to Opc_Iso_R5 ending in _X, _Y, _Z, _C
				/// or _B; tokens it does not accept are not checked. Example: a variable token
				/// "Opc_Iso_R6_X" throws SyntaxException with that word. It returns true whenever
				/// it returns, and callers ignore the result.
				/// </summary>
				bool CheckExpression(Expression expr)
				{
					string[] expList = expr.InFixExpr;
					for (int i = 0; i < expList.Length; i++)
					{
						if (expr.IsVariableOrDevice(expList[i]))
						{
							string s = expList[i];
							switch (s)
							{
								case "":
								case "Opc_Iso_R1_X":
								case "Opc_Iso_R1_Y":
								case "Opc_Iso_R1_Z":
								case "Opc_Iso_R1_C":
								case "Opc_Iso_R1_B":
								case "Opc_Iso_R2_X":
								case "Opc_Iso_R2_Y":
								case "Opc_Iso_R2_Z":
								case "Opc_Iso_R2_C":
								case "Opc_Iso_R2_B":
								case "Opc_Iso_R3_X":
								case "Opc_Iso_R3_Y":
								case "Opc_Iso_R3_Z":
								case "Opc_Iso_R3_C":
								case "Opc_Iso_R3_B":
								case "Opc_Iso_R4_X":
								case "Opc_Iso_R4_Y":
								case "Opc_Iso_R4_Z":
								case "Opc_Iso_R4_C":
								case "Opc_Iso_R4_B":
								case "Opc_Iso_R5_X":
								case "Opc_Iso_R5_Y":
								case "Opc_Iso_R5_Z":
								case "Opc_Iso_R5_C":
								case "Opc_Iso_R5_B":
									break;
								default:
									throw new Expression.SyntaxException(expr.Expr,expList[i]);
							}
						}
					}
					return true;
				}
				/// <summary>
				/// Prints the head block, then the virtual block; a null expression shows as empty
				/// text after its label.
				/// </summary>
				public override string ToString()
				{
					return "XExpr : " + _XExpr + Environment.NewLine +
					"YExpr : " + _YExpr + Environment.NewLine +
					"ZExpr : " + _ZExpr + Environment.NewLine +
					"CExpr : " + _CExpr + Environment.NewLine +
					"BExpr : " + _BExpr + Environment.NewLine +
					"VXExpr : " + _VXExpr + Environment.NewLine +
					"VYExpr : " + _VYExpr + Environment.NewLine +
					"VZExpr : " + _VZExpr + Environment.NewLine +
					"VCExpr : " + _VCExpr + Environment.NewLine +
					"VBExpr : " + _VBExpr;
				}
				
				Expression _XExpr;
				Expression _YExpr;
				Expression _ZExpr;
				Expression _CExpr;
				Expression _BExpr;
				Expression _VXExpr;
				Expression _VYExpr;
				Expression _VZExpr;
				Expression _VCExpr;
				Expression _VBExpr;
				
				public Expression XExpr { get { return _XExpr; } }
				public Expression YExpr { get { return _YExpr; } }
				public Expression ZExpr { get { return _ZExpr; } }
				public Expression CExpr { get { return _CExpr; } }
				public Expression BExpr { get { return _BExpr; } }
				public Expression VXExpr { get { return _VXExpr; } }
				public Expression VYExpr { get { return _VYExpr; } }
				public Expression VZExpr { get { return _VZExpr; } }
				public Expression VCExpr { get { return _VCExpr; } }
				public Expression VBExpr { get { return _VBExpr; } }
			}
		}
		/// <summary>
		/// One CustomButton element: the FilePath, Hidden and AccessLevel attributes are required,
		/// and the ImageFilePath child is optional.
		/// </summary>
		public sealed class CustomButtonData
		{
			internal CustomButtonData(ValidatedXMLDocument XMLDoc, XmlNode customButtonNode)
			{
				// Paths are expanded at load time, so FilePath and ImageFilePath return resolved
				// text.
				_FilePath = customButtonNode.Attributes.GetNamedItem("FilePath").Value.ToString();
				FixPath(ref _FilePath);
				// Convert.ToInt32 needs integer text: "1" gives Hidden true, "0" or "2" give
				// false, and "yes" throws FormatException.
				int i = Convert.ToInt32(customButtonNode.Attributes.GetNamedItem("Hidden").Value);
				_Hidden = (i == 1);
				string s = customButtonNode.Attributes.GetNamedItem("AccessLevel").Value.ToString();
				// This Enum.Parse overload is case-sensitive and also accepts a numeric string, so
				// "User" works while "user" throws ArgumentException.
				_ShowAccessLevel = (AccessLevel)Enum.Parse(typeof(AccessLevel),s);
				XmlNode imageFilePathNode = XMLDoc.SelectChildNode("ImageFilePath",customButtonNode);
				// Without the element, ImageFilePath stays null, which ToString reports as the
				// default bitmap.
				if (imageFilePathNode != null)
				{
					_ImageFilePath = imageFilePathNode.InnerText;
					FixPath(ref _ImageFilePath);
				}
			}
			
			/// <summary>
			/// Same expansion as AppConfigurationData's, with a fourth placeholder, %CADCONFIG%,
			/// resolved by TpaIni.GetDirCadConfig.
			/// </summary>
			void FixPath(ref string path)
			{
				path = path.Contains("%SYSTEM%")? path.Replace("%SYSTEM%", TpaIni.GetDirSystem()) : path;
				path = path.Contains("%BIN%")? path.Replace("%BIN%", TpaIni.GetDirBin()) : path;
				path = path.Contains("%GRAPHIC%")? path.Replace("%GRAPHIC%", TpaIni.GetDirGraphic()) : path;
				path = path.Contains("%CADCONFIG%")? path.Replace("%CADCONFIG%", TpaIni.GetDirCadConfig()) : path;
			}
			
			public override string ToString()
			{
				string FilePath = "Button file path : \"" + _FilePath + "\"";
				string AccessLevel = "Show access level: " + _ShowAccessLevel;
				string Hidden = "Hidden : " + _Hidden.ToString();
				string ImageFilePath = "Custom Image file path : " + (_ImageFilePath != null? "\"" +  _ImageFilePath + "\"" : "With default bitmap");
				return FilePath + ", " + AccessLevel + ", " + Hidden + "," + ImageFilePath;
			}
			
			string _FilePath;
			AccessLevel _ShowAccessLevel;
			bool _Hidden;
			string _ImageFilePath;
			
			public string FilePath { get { return _FilePath; } }
			public AccessLevel ShowAccessLevel { get { return _ShowAccessLevel; } }
			public bool Hidden { get { return _Hidden; } }
			public string ImageFilePath { get { return _ImageFilePath; } }
		}
		/// <summary>
		/// Buttons in document order. Only the generic enumerator works: the non-generic
		/// IEnumerable.GetEnumerator throws NotImplementedException, so code that walks this object
		/// as a plain IEnumerable fails.
		/// </summary>
		public sealed class CustomButtonsDataList : IEnumerable<CustomButtonData>
		{
			internal CustomButtonsDataList(ValidatedXMLDocument XMLDoc, XmlNode customButtonsNode)
			{
				m_CustomButtonDataList = new List<CustomButtonData>();
				// A missing or childless node gives an empty list rather than an error.
				if (customButtonsNode == null) return;
				if (!customButtonsNode.HasChildNodes) return;
				// Only the children that GetChildNodesList returns for the CustomButton name are
				// read; a failure in any button propagates and aborts the load.
				foreach (XmlNode customButtonNode in XMLDoc.GetChildNodesList("CustomButton",customButtonsNode))
				{
					CustomButtonData customButtonData = new CustomButtonData(XMLDoc, customButtonNode);
					m_CustomButtonDataList.Add(customButtonData);
				}
			}
			/// <summary>
			/// Entries are numbered from 0 and separated by an empty line: each entry starts with a
			/// newline and every entry but the last adds another. Two buttons give the header, "[0]
			/// : …", a blank line, then "[1] : …".
			/// </summary>
			public override string ToString()
			{
				string s = "Custom Buttons Data:";
				ushort i = 0;
				foreach (CustomButtonData data in m_CustomButtonDataList)
				{
					s += Environment.NewLine + "[" + i + "] : " + data.ToString();
					i++;
					if (i < m_CustomButtonDataList.Count) s += Environment.NewLine;
				}
				return s;
			}
			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				throw new NotImplementedException("Use IEnumerator<SelectorData> IEnumerable<CustomButtonsData> collection interface");
			}
			
			List<CustomButtonData> m_CustomButtonDataList;
			
			/// <summary>
			/// Iterator over the stored buttons in document order.
			/// </summary>
			public IEnumerator<CustomButtonData> GetEnumerator()
			{
				foreach (CustomButtonData customButtonData in m_CustomButtonDataList)
					yield return customButtonData;
			}		
		}
		/// <summary>
		/// Common part of every selector: visibility, two access levels, an optional title and an
		/// optional index. Subclass constructors run after this one, so SelectorIndex is already
		/// set when MSelectorData reads it.
		/// </summary>
		public abstract class SelectorData
		{
			protected SelectorData(ValidatedXMLDocument XMLDoc, XmlNode selectorFatherNode)
			{
				// Hidden, AccessLevel and ModAccessLevel must all be present; Hidden follows the
				// custom button rule ("1" is true), and both levels are parsed case-sensitively by
				// Enum.Parse.
				int i = Convert.ToInt32(selectorFatherNode.Attributes.GetNamedItem("Hidden").Value);
				_Hidden = (i == 1);
				string s = selectorFatherNode.Attributes.GetNamedItem("AccessLevel").Value.ToString();
				_ShowAccessLevel = (AccessLevel)Enum.Parse(typeof(AccessLevel),s);
				string s2 = selectorFatherNode.Attributes.GetNamedItem("ModAccessLevel").Value.ToString();
				_ModifyAccessLevel = (AccessLevel)Enum.Parse(typeof(AccessLevel),s2);
				// Title and SelectorIndex are optional; a null node gives an info object whose
				// Defined is false.
				XmlNode titleNode = XMLDoc.SelectChildNode("Title",selectorFatherNode);
				_Title = new TitleInfo(titleNode);
				XmlNode selectorIndexNode = XMLDoc.SelectChildNode("SelectorIndex",selectorFatherNode);
				_SelectorIndex = new IndexInfo(selectorIndexNode);
			}
			
			bool _Hidden;
			AccessLevel _ShowAccessLevel;
			AccessLevel _ModifyAccessLevel;
			TitleInfo _Title;
			IndexInfo _SelectorIndex;
			
			public bool Hidden { get { return _Hidden; } }
			public AccessLevel ShowAccessLevel { get { return _ShowAccessLevel; } }
			public AccessLevel ModifyAccessLevel { get { return _ModifyAccessLevel; } }
			public TitleInfo Title { get { return _Title; } }
			public IndexInfo SelectorIndex { get { return _SelectorIndex; } }
			
			public override string ToString()
			{
				string Hidden = "Hidden : " + _Hidden.ToString();
				string Access = "Show access level : " + _ShowAccessLevel + ", Mod access level : " + _ModifyAccessLevel;
				string Title = "Title : " + _Title.ToString();
				// The index is printed even when undefined, and then shows 0.
				string Index = "Selector index : " + _SelectorIndex.Index;
				return Hidden + Environment.NewLine + Access + Environment.NewLine + Title + Environment.NewLine + Index;
			}
			
			/// <summary>
			/// Message title of a selector: a defined title needs an id attribute Convert.ToUInt32
			/// accepts, and its inner text becomes the backup title. With a null node, MsgID is
			/// uint.MaxValue and BackupTitle is null.
			/// </summary>
			public sealed class TitleInfo
			{
				internal TitleInfo(XmlNode titleNode)
				{
					_MsgID = uint.MaxValue;
					if (titleNode == null) 
					{
						_Defined = false;
						return;
					}
					_Defined = true;
					string s = titleNode.Attributes.GetNamedItem("id").Value.ToString();
					_MsgID = Convert.ToUInt32(s);
					_BackupTitle = titleNode.InnerText;
				}
				public override string ToString()
				{
					if (_Defined) 
					{
						string msgId = "Message ID : " + _MsgID;
						// An empty backup shows as NIL; only this Defined branch reads the backup
						// text, which is set only for a defined title.
						string backup = "Backup message : " + (_BackupTitle.Length == 0 ? "NIL" : "\"" + _BackupTitle + "\"");
						return msgId + ", " + backup;
					}
					return "No defined.";
				}
				
				bool _Defined;
				uint _MsgID;
				string _BackupTitle;
				
				public bool Defined { get { return _Defined; } }
				public uint TitleMsgID { get { return _MsgID; } }
				public string BackupTitle { get { return _BackupTitle; } }
			}
			/// <summary>
			/// Optional numeric selector index; Index is 0 when undefined.
			/// </summary>
			public sealed class IndexInfo
			{
				internal IndexInfo(XmlNode indexNode)
				{
					if (indexNode == null) 
					{
						_Defined = false;
						return;
					}
					_Defined = true;
					// Convert.ToUInt16 accepts 0 to 65535, so "70000" or "-1" throws
					// OverflowException and letters throw FormatException.
					_Index = Convert.ToUInt16(indexNode.InnerText);
				}
				public override string ToString()
				{
					if (_Defined) return "Selector index " + _Index;
					return "No defined.";
				}
				
				bool _Defined;
				ushort _Index;
				
				public bool Defined { get { return _Defined; } }
				public ushort Index { get { return _Index; } }
			}
		}
		/// <summary>
		/// Selector bound to one script variable, named by the required VariableName child.
		/// </summary>
		public abstract class KnobSelectorData : SelectorData
		{
			protected KnobSelectorData(ValidatedXMLDocument XMLDoc, XmlNode knobSelectorFatherNode) : base (XMLDoc, knobSelectorFatherNode)
			{
				string variableName = XMLDoc.SelectChildNode("VariableName",knobSelectorFatherNode).InnerText;
				variableName = variableName.Trim();
				// Whitespace-only text trims to empty and raises EmptyVariableNameException, which
				// SelectorsDataList records for this selector instead of aborting.
				if (variableName.Length == 0) throw new EmptyVariableNameException();
				try
				{
					_scriptVarPath = new AlbyConfigurationVariablePath(variableName);
				}
				catch (AlbyConfigurationVariablePath.InvalidVariablePathException e)
				{
					// Path errors become plain Exceptions naming the element and the variable:
					// IVPEC002 has its own message and every other code uses IVPEC001's.
					// SelectorsDataList does not catch these, so they abort the load.
					switch (e.Code)
					{
						case AlbyConfigurationVariablePath.InvalidVariablePathExceptionCode.IVPEC001 :
							throw new Exception(knobSelectorFatherNode.Name + " in element " + variableName + " " + MessagesResourceManager.GetMessageOf(MessagesCodes.IVPEC001));
						case AlbyConfigurationVariablePath.InvalidVariablePathExceptionCode.IVPEC002 :
							throw new Exception(knobSelectorFatherNode.Name + " in element " + variableName + " " + MessagesResourceManager.GetMessageOf(MessagesCodes.IVPEC002));
						default :
							throw new Exception(knobSelectorFatherNode.Name + " in element " + variableName + " " + MessagesResourceManager.GetMessageOf(MessagesCodes.IVPEC001));
					}
				}
			}
			
			/// <summary>
			/// Marker exception without data; the catching list supplies the selector index.
			/// </summary>
			public sealed class EmptyVariableNameException : Exception {}
			
			AlbyConfigurationVariablePath _scriptVarPath;
			
			public AlbyConfigurationVariablePath AssociatedGPLVariablePath { get { return _scriptVarPath; } }
			
			public override string ToString()
			{
				string ScriptVarPath = "GPLVariablePath = " + this._scriptVarPath + Environment.NewLine;
				return base.ToString() + Environment.NewLine + ScriptVarPath;
			}
		}
		/// <summary>
		/// Adds the required VarRange child with integer Min and Max attributes.
		/// </summary>
		public sealed class IntegerKnobSelectorData : KnobSelectorData
		{
			internal IntegerKnobSelectorData(ValidatedXMLDocument XMLDoc, XmlNode integerKnobSelectorNode) : base (XMLDoc, integerKnobSelectorNode)
			{
				XmlNode tmpNode = XMLDoc.SelectChildNode("VarRange",integerKnobSelectorNode);
				// Non-integer text throws FormatException from Convert; it is not turned into a
				// range error, so SelectorsDataList does not collect it.
				int min = Convert.ToInt32(tmpNode.Attributes.GetNamedItem("Min").Value.ToString());
				int max = Convert.ToInt32(tmpNode.Attributes.GetNamedItem("Max").Value.ToString());
				try
				{
					// When Range<int> rejects the pair with ArgumentException, the pair is
					// reported as InvalidRangeSpecificationException<int>, which the list
					// collects.
					_scriptVarRange = new Range<int>(min,max);
				}
				catch (ArgumentException)
				{
					throw new InvalidRangeSpecificationException<int>(min,max);
				}
			}
			
			Range<int> _scriptVarRange;
			
			public Range<int> VariableRange 
			{ 
				get 
				{ 
					return _scriptVarRange; 
				} 
			}
			
			public override string ToString()
			{
				string ScriptVarRange = "GPLVariableRange = " + this._scriptVarRange;
				return base.ToString() + Environment.NewLine + ScriptVarRange;
			}
		}
		public sealed class DoubleKnobSelectorData : KnobSelectorData
		{
			internal DoubleKnobSelectorData(ValidatedXMLDocument XMLDoc, XmlNode doubleKnobSelectorNode) : base (XMLDoc, doubleKnobSelectorNode)
			{
				XmlNode tmpNode = XMLDoc.SelectChildNode("VarRange",doubleKnobSelectorNode);
				double min = Convert.ToDouble(tmpNode.Attributes.GetNamedItem("Min").Value.ToString());
				double max = Convert.ToDouble(tmpNode.Attributes.GetNamedItem("Max").Value.ToString());
				try
				{
					_scriptVarRange = new Range<double>(min,max);
				}
				catch (ArgumentException)
				{
					throw new InvalidRangeSpecificationException<double>(min,max);
				}
			}
			Range<double> _scriptVarRange;
			
			public Range<double> VariableRange 
			{ 
				get 
				{ 
					return _scriptVarRange; 
				} 
			}
		
			public override string ToString()
			{
				// Min and Max are formatted through DoubleAccuracy rather than through the Range's
				// own ToString.
				string ScriptVarRange = "GPLVariableRange = [" + DoubleAccuracy.ToString(_scriptVarRange.Min)  + ", " + DoubleAccuracy.ToString(_scriptVarRange.Max) + "]";
				return base.ToString() + Environment.NewLine + ScriptVarRange;
			}
		}
		/// <summary>
		/// Selector with a list of positions whose size each subclass caps; a repeated position is
		/// reported with code IPLEC01 here, and too many positions with IPLEC02 by the subclass.
		/// </summary>
		public abstract class MSelectorData : SelectorData
		{
			protected MSelectorData (ValidatedXMLDocument XMLDoc, XmlNode mSelectorNode) : base (XMLDoc, mSelectorNode)
			{
				XmlNode selectorPositionsChildNode = XMLDoc.SelectChildNode("SelectorPositions",mSelectorNode);
				try
				{
					// SelectorIndex.Index is 0 when the SelectorIndex element is absent, and that
					// value is stamped on every MPosition.
					positionsList = new PositionsList(selectorPositionsChildNode, SelectorIndex.Index);
				}
				catch (PositionsList.RepeatedPositionException e)
				{
					throw new InvalidPositionsListException(InvalidPositionsListExceptionCode.IPLEC01, e);
				}
			}
			/// <summary>
			/// ToString shows the inner exception's text, chosen by code: IPLEC01 casts to
			/// RepeatedPositionException, and any other code to TooManyPositionsException.
			/// </summary>
			public sealed class InvalidPositionsListException : CodedException<InvalidPositionsListExceptionCode>
			{
				internal InvalidPositionsListException(InvalidPositionsListExceptionCode code, Exception e) : base(code, e) {}
				public override string ToString() 
				{
					if (code == InvalidPositionsListExceptionCode.IPLEC01) return ((PositionsList.RepeatedPositionException)this.InnerException).ToString();
					return ((TooManyPositionsException)this.InnerException).ToString();
				}
			}
			public enum InvalidPositionsListExceptionCode	{ IPLEC01, IPLEC02 }
			
			/// <summary>
			/// Raised by the subclasses only after they count more positions than allowed; its
			/// constructor refuses a count below the maximum, a case those callers never reach.
			/// Example: ten positions on a MultipleMSelector give "Specified positions are 10. Max
			/// positions are 9."
			/// </summary>
			public sealed class TooManyPositionsException : Exception
			{
				internal TooManyPositionsException(ushort specifiedElements, ushort maxElements)
				{
					if (specifiedElements < maxElements)
					{
						throw new ArgumentException("specifiedPositions mustn't be lower than maxPositions.");
					}
					_SpecifiedPositions = specifiedElements;
					_MaxPositions = maxElements;
				}
				public override string ToString()
				{
					return "Specified positions are " + _SpecifiedPositions + ". Max positions are " + _MaxPositions + ".";
				}
				
				ushort _SpecifiedPositions;
				ushort _MaxPositions;
				
				public ushort SpecifiedPositions { get { return _SpecifiedPositions; } }
				public ushort MaxPositions { get { return _MaxPositions; } }
			}
			
			protected PositionsList positionsList;
			
			public PositionsList Positions { get { return positionsList; } }
			
			/// <summary>
			/// Orders every StablePosition before any MPosition, and two StablePositions compare
			/// equal. Between two MPositions the codes decide unless both are 0, when the message
			/// ids decide. Example: code 0 against code 4 gives -1; two code-0 positions with ids
			/// 12 and 7 give 1.
			/// </summary>
			public abstract class Position : IComparable<Position>
			{
				public int CompareTo (Position other)
				{
					if (this is StablePosition && other is MPosition) return -1;
					if (this is StablePosition && other is StablePosition) return 0;
					if (this is MPosition && other is StablePosition) return 1;
					if ((((MPosition)this).code == 0) && (((MPosition)other).code == 0)) return ((MPosition)this).msgInfo.MsgID.CompareTo(((MPosition)other).msgInfo.MsgID);
					return ((MPosition)this).code.CompareTo(((MPosition)other).code);
				}
			}
			
			/// <summary>
			/// Position identified by a message (Msg as the first attribute) or by a numeric c
			/// code, tagged with its selector index and its place in the positions list.
			/// </summary>
			public sealed class MPosition : Position
			{
				internal MPosition(XmlNode MPositionNode, ushort selectorIndexNumber, ushort positionIndexNumber)
				{
					// Only the first attribute's name decides the primary reading; if it is not
					// Msg, a c attribute must exist and fit in 0 to 65535.
					if (MPositionNode.Attributes.Item(0).Name == "Msg") msgInfo = new MessageInfo(MPositionNode);
					else
					{
						string s = MPositionNode.Attributes.GetNamedItem("c").Value.ToString();
						code = Convert.ToUInt16(s);
					}
					// When both attributes are present, both msgInfo and code are set. ToString
					// and CompareTo then go by code whenever code is non-zero. A position given by
					// Msg and its id without c keeps code 0.
					if (MPositionNode.Attributes.Count > 1) 
					{
						if (MPositionNode.Attributes.Item(1).Name == "Msg") msgInfo = new MessageInfo(MPositionNode);
						else if (MPositionNode.Attributes.GetNamedItem("c") != null)
						{
							string s = MPositionNode.Attributes.GetNamedItem("c").Value.ToString();
							code = Convert.ToUInt16(s);
						}
					}
					// positionIndex is the number of positions added so far, so unrecognized child
					// nodes do not advance it. Example: Stable, MPosition, MPosition give indexes
					// 1 and 2 to the two MPositions.
					selectorIndex = selectorIndexNumber;
					positionIndex = positionIndexNumber;
				}
				public override string ToString() 
				{
					// With code 0 the text comes from msgInfo, which only a Msg attribute sets.
					if (code == 0) return "Message ID " + msgInfo.MsgID.ToString();
					return "Code " + code;
				}
				
				public ushort code;
				public MessageInfo msgInfo;
				public ushort selectorIndex;
				public ushort positionIndex;
				
				public ushort Code { get { return code; } }
				public ushort SelectorIndex { get { return selectorIndex; } }
				public ushort PositionIndex { get { return positionIndex; } }
				
				/// <summary>
				/// Receives the position node itself, so the id and the backup text come from the
				/// MPosition element's own id attribute and inner text.
				/// </summary>
				public sealed class MessageInfo
				{
					internal MessageInfo(XmlNode messageNode)
					{
						_MsgID = uint.MaxValue;
						if (messageNode == null) 
						{
							_Defined = false;
							return;
						}
						_Defined = true;
						string s = messageNode.Attributes.GetNamedItem("id").Value.ToString();
						_MsgID = Convert.ToUInt32(s);
						_BackupMsg = messageNode.InnerText;
					}
					public override string ToString()
					{
						if (_Defined) 
						{
							string msgId = "Message ID : " + _MsgID;
							string backup = "Backup message : " + (_BackupMsg.Length == 0 ? "NIL" : "\"" + _BackupMsg + "\"");
							return msgId + ", " + backup;
						}
						return "No defined.";
					}
					
					bool _Defined;
					uint _MsgID;
					string _BackupMsg;
					
					public bool Defined { get { return _Defined; } }
					public uint MsgID { get { return _MsgID; } }
					public string BackupMsg { get { return _BackupMsg; } }
				}
			}
			/// <summary>
			/// Position with no data; it sorts before every MPosition.
			/// </summary>
			public sealed class StablePosition : Position
			{
				internal StablePosition() {}
				public override string ToString()
				{
					return "Stable";
				}
			}
			/// <summary>
			/// Holds one selector's positions in document order in a UniqueElementsList; a position
			/// the list rejects as repeated ends the build.
			/// </summary>
			public sealed class PositionsList : IEnumerable<Position>
			{
				internal PositionsList (XmlNode selectorPositionsChildNode, ushort selectorIndexNumber)
				{
					m_positions = new UniqueElementsList<Position>();
					// foreach over an XmlNode walks its child nodes; only MPosition and
					// StablePosition elements are kept, and all others, comments included, are
					// skipped without error.
					foreach (XmlNode node in selectorPositionsChildNode)
					{
						Position newPos = null;
						if (node.Name == "MPosition") newPos = new MPosition(node, selectorIndexNumber, (ushort)m_positions.Count);
						else if (node.Name == "StablePosition") newPos = new StablePosition();
						try
						{
							if (newPos != null) m_positions.Add(newPos);
						}
						catch (UniqueElementsList<Position>.NonUniqueElementException)
						{
							// The rejected position travels with the exception so that its text
							// can be shown; MSelectorData wraps it as IPLEC01.
							throw new RepeatedPositionException(newPos);
						}
					}
				}
				public override string ToString() 
				{
					string positions = "Selector Positions :";
					ushort i = 0;
					foreach (Position position in m_positions)
					{
						positions += Environment.NewLine + "[" + i + "] : " + position.ToString();
						i++;
						if (i < m_positions.Count) positions += Environment.NewLine;
					}
					return positions;
				}
				IEnumerator System.Collections.IEnumerable.GetEnumerator() 
				{
					throw new NotImplementedException("Use IEnumerator<SelectorPosition> IEnumerable<SelectorPosition> collection interface");
				}
				
				public sealed class RepeatedPositionException : Exception
				{
					internal RepeatedPositionException(Position position)
					{
						_RepeatedPosition = position;
					}
					public override string ToString() 
					{
						return "Repeated position is " + _RepeatedPosition.ToString();
					}
					
					Position _RepeatedPosition;
					
					public Position RepeatedPosition { get { return _RepeatedPosition; } }
				}
				
				UniqueElementsList<Position> m_positions;
				
				public ushort Count { get { return (ushort)m_positions.Count; } }
				/// <summary>
				/// Takes the list index, which equals an MPosition's PositionIndex.
				/// </summary>
				public Position this[ushort positionIndex] { get { return m_positions[positionIndex]; } }
				public IEnumerator<Position> GetEnumerator() 
				{
					foreach (Position position in m_positions)
						yield return position;
				}			
			}
		}
		/// <summary>
		/// Allows at most nine positions. The check runs after the base class has built the list,
		/// so a list of ten is first built and then rejected with IPLEC02.
		/// </summary>
		public sealed class MultipleMSelectorData : MSelectorData
		{
			internal MultipleMSelectorData(ValidatedXMLDocument XMLDoc, XmlNode multipleMSelectorNode) 
			: base (XMLDoc, multipleMSelectorNode)
			{
				if (positionsList.Count > MaxPositions) 
				{
					throw new InvalidPositionsListException(InvalidPositionsListExceptionCode.IPLEC02, new TooManyPositionsException(positionsList.Count,MaxPositions));
				}
			}
			
			const ushort MaxPos = 9;
			
			public static ushort MaxPositions { get { return MaxPos; } }
		}
		/// <summary>
		/// Allows at most three positions, checked the same way after the base builds the list.
		/// </summary>
		public sealed class RadioMSelectorData : MSelectorData
		{
			internal RadioMSelectorData(ValidatedXMLDocument XMLDoc, XmlNode radioMSelectorNode) 
			: base (XMLDoc, radioMSelectorNode)
			{
				if (positionsList.Count > MaxPositions) 
				{
					throw new InvalidPositionsListException(InvalidPositionsListExceptionCode.IPLEC02, (new TooManyPositionsException(positionsList.Count,MaxPositions)));
				}
			}
		
			const ushort MaxPos = 3;
			
			public static ushort MaxPositions { get { return MaxPos; } }
		}
		/// <summary>
		/// Builds selectors from the children of one selectors node and keeps two lists: the valid
		/// selectors, and the index and exception of each selector that failed in one of the
		/// collected ways.
		/// </summary>
		public sealed class SelectorsDataList : IEnumerable<SelectorData>
		{
			internal SelectorsDataList(ValidatedXMLDocument XMLDoc, XmlNode selectorsNode)
			{
				m_SelectorDataList = new List<SelectorData>();
				m_InvalidSelectorSpecifications = new List<InvalidSelectorSpecification>();
				// A missing or childless node gives two empty lists, so the caller's error check
				// finds nothing.
				if (selectorsNode == null) return;
				if (!selectorsNode.HasChildNodes) return;
				// selectorIndex counts only children named as one of the four selector kinds,
				// valid or not; the continue in the default branch skips the increment. Example: a
				// comment, a valid IntegerKnobSelector, a RadioMSelector with four positions and a
				// DoubleKnobSelector get indexes 0, 1 and 2; index 1 is recorded as invalid and
				// two selectors are stored, so list positions stop matching selectorIndex after a
				// failure.
				ushort selectorIndex = 0;
				SelectorData selector;
				foreach (XmlNode selectorNode in selectorsNode)
				{
					selector = null;
					switch (selectorNode.Name)
					{
						case "DoubleKnobSelector":
							// Only an empty variable name and a rejected range are collected; any
							// other exception, such as a bad variable path or non-numeric Min,
							// leaves the constructor.
							try
							{
								selector = new DoubleKnobSelectorData(XMLDoc, selectorNode);
							}
							catch (KnobSelectorData.EmptyVariableNameException e)
							{
								m_InvalidSelectorSpecifications.Add(new InvalidSelectorSpecification(selectorIndex, e));
							}
							catch (InvalidRangeSpecificationException<double> e)
							{
								m_InvalidSelectorSpecifications.Add(new InvalidSelectorSpecification(selectorIndex, e));
							}
						break;

						case "IntegerKnobSelector":
							try
							{
								selector = new IntegerKnobSelectorData(XMLDoc, selectorNode);
							}
							catch (KnobSelectorData.EmptyVariableNameException e)
							{
								m_InvalidSelectorSpecifications.Add(new InvalidSelectorSpecification(selectorIndex, e));
							}
							catch (InvalidRangeSpecificationException<int> e)
							{
								m_InvalidSelectorSpecifications.Add(new InvalidSelectorSpecification(selectorIndex, e));
							}
						break;

						// Both position-list errors of the M selector kinds, repeated and too
						// many, are collected.
						case "MultipleMSelector":
							try
							{
								selector = new MultipleMSelectorData(XMLDoc, selectorNode);
							}
							catch (MSelectorData.InvalidPositionsListException e)
							{
								m_InvalidSelectorSpecifications.Add(new InvalidSelectorSpecification(selectorIndex, e));
							}
						break;

						case "RadioMSelector":
							try
							{
								selector = new RadioMSelectorData(XMLDoc, selectorNode);
							}
							catch (MSelectorData.InvalidPositionsListException e)
							{
								m_InvalidSelectorSpecifications.Add(new InvalidSelectorSpecification(selectorIndex, e));
							}
						break;

						default:
							continue;
					}
					// A failed selector leaves selector null and is not stored.
					if (selector != null) m_SelectorDataList.Add(selector);
					selectorIndex++;
				}
			}
			
			/// <summary>
			/// SelectorNodeIndex counts the way the constructor does, not by position in the valid
			/// list.
			/// </summary>
			public sealed class InvalidSelectorSpecification
			{
				internal InvalidSelectorSpecification(ushort selectorNodeIndex, Exception e)
				{
					_SelectorNodeIndex = selectorNodeIndex;
					_Exception = e;
				}
				
				public override string ToString()
				{
					string selNodIndx = "Selector Node Index = " + _SelectorNodeIndex;
					string exp = "Exception = " + _Exception.ToString() + Environment.NewLine;
					return selNodIndx + "," + Environment.NewLine + exp;
				}
				
				ushort _SelectorNodeIndex;
				Exception _Exception;
				public ushort SelectorNodeIndex { get { return _SelectorNodeIndex; } }
				public Exception Exception { get { return _Exception; } }
			}
			
			List<SelectorData> m_SelectorDataList;
			List<InvalidSelectorSpecification> m_InvalidSelectorSpecifications;
			
			/// <summary>
			/// Returns the same list object every time, so callers see the stored entries directly.
			/// </summary>
			public List<InvalidSelectorSpecification> InvalidSpecifications { get { return m_InvalidSelectorSpecifications; } }
			public ushort Count { get { return (ushort)m_SelectorDataList.Count; } }
			/// <summary>
			/// Indexes the valid selectors only, from 0 to Count - 1.
			/// </summary>
			public SelectorData this[ushort selectorIndex] { get { return m_SelectorDataList[selectorIndex]; } }
			public IEnumerator<SelectorData> GetEnumerator()
			{
				foreach (SelectorData selectorData in m_SelectorDataList)
					yield return selectorData;
			}		
			public override string ToString()
			{
				string selectors = "Selectors Data :";
				ushort i = 0;
				foreach (SelectorData data in m_SelectorDataList)
				{
					selectors += Environment.NewLine + "[" + i + "] : " + data.ToString();
					i++;
					if (i < m_SelectorDataList.Count) selectors += Environment.NewLine;
				}
				return selectors;
			}
			/// <summary>
			/// As with the other lists here, only the generic enumerator is usable.
			/// </summary>
			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				throw new NotImplementedException("Use IEnumerator<SelectorData> IEnumerable<SelectorData> collection interface");
			}
		}
		/// <summary>
		/// One M group: a list of enumeration codes that must not repeat.
		/// </summary>
		public sealed class MGroupData
		{
			internal MGroupData(ValidatedXMLDocument XMLDoc, XmlNode enumerationListNode)
			{
				try
				{
					_enumerations = new EnumerationsList(enumerationListNode);
				}
				catch (EnumerationsList.RepeatedEnumerationException e)
				{
					// The repeat is wrapped with IPLEC01, the only code this enum defines;
					// MGroupsDataList does not catch it, so a repeated code aborts the load.
					throw new InvalidEnumerationsListException(InvalidEnumerationsListExceptionCode.IPLEC01, e);
				}
			}
			
			EnumerationsList _enumerations;
			
			public EnumerationsList Enumerations { get { return _enumerations; } }
			
			public sealed class InvalidEnumerationsListException : CodedException<InvalidEnumerationsListExceptionCode>
			{
				internal InvalidEnumerationsListException(InvalidEnumerationsListExceptionCode code, Exception e) : base(code, e) {}
				public override string ToString() 
				{
					return ((EnumerationsList.RepeatedEnumerationException)this.InnerException).ToString();
				}
			}
			public enum InvalidEnumerationsListExceptionCode	{ IPLEC01 }
			/// <summary>
			/// Read from a child node's c attribute as a number from 0 to 65535; ordering compares
			/// the codes.
			/// </summary>
			public sealed class Enumeration : IComparable<Enumeration>
			{
				internal Enumeration(XmlNode selectionNode)
				{
					string s = selectionNode.Attributes.GetNamedItem("c").Value.ToString();
					code = Convert.ToUInt16(s);
				}
				public int CompareTo (Enumeration other)
				{
					return code.CompareTo(other.code);
				}
				public override string ToString() 
				{
					return "Code " + code;
				}
				
				public ushort code;
				
				public ushort Code { get { return code; } }
			}
			public sealed class EnumerationsList : IEnumerable<Enumeration>
			{
				internal EnumerationsList (XmlNode enumerationListNode)
				{
					m_enumerations = new UniqueElementsList<Enumeration>();
					// Every child node is read as an Enumeration, whatever its name, so each one
					// must carry a c attribute.
					foreach (XmlNode node in enumerationListNode)
					{
						Enumeration newPos = null;
						newPos = new Enumeration(node);
						try
						{
							if (newPos != null) m_enumerations.Add(newPos);
						}
						catch (UniqueElementsList<Enumeration>.NonUniqueElementException)
						{
							// Raised for the first code UniqueElementsList rejects as repeated.
							throw new RepeatedEnumerationException(newPos);
						}
					}
				}
				public override string ToString() 
				{
					string enumerations = "Enumerations :";
					ushort i = 0;
					foreach (Enumeration enumeration in m_enumerations)
					{
						enumerations += Environment.NewLine + "[" + i + "] : " + enumeration.ToString();
						i++;
						if (i < m_enumerations.Count) enumerations += Environment.NewLine;
					}
					return enumerations;
				}
				IEnumerator System.Collections.IEnumerable.GetEnumerator() 
				{
					throw new NotImplementedException("Use IEnumerator<SelectorPosition> IEnumerable<SelectorPosition> collection interface");
				}
				
				public sealed class RepeatedEnumerationException : Exception
				{
					internal RepeatedEnumerationException(Enumeration enumeration)
					{
						_RepeatedEnumeration = enumeration;
					}
					public override string ToString() 
					{
						return "Repeated enumeration is " + _RepeatedEnumeration.ToString();
					}
					
					Enumeration _RepeatedEnumeration;
					
					public Enumeration RepeatedEnumeration { get { return _RepeatedEnumeration; } }
				}
				
				UniqueElementsList<Enumeration> m_enumerations;
				
				public ushort Count { get { return (ushort)m_enumerations.Count; } }
				public Enumeration this[ushort enumIndex] { get { return m_enumerations[enumIndex]; } }
				public IEnumerator<Enumeration> GetEnumerator() 
				{
					foreach (Enumeration position in m_enumerations)
						yield return position;
				}			
			}
		}
		/// <summary>
		/// Builds one MGroupData per child node, in document order; an exception from any child
		/// aborts the list.
		/// </summary>
		public sealed class MGroupsDataList : IEnumerable<MGroupData>
		{
			internal MGroupsDataList(ValidatedXMLDocument XMLDoc, XmlNode selectorsNode)
			{
				m_MGroupDataList = new List<MGroupData>();
				m_InvalidMGroupSpecifications = new List<InvalidMGroupSpecification>();
				// A missing or childless node gives an empty list.
				if (selectorsNode == null) return;
				if (!selectorsNode.HasChildNodes) return;
				ushort selectorIndex = 0;
				MGroupData mg;
				foreach (XmlNode mgListNode in selectorsNode)
				{
					mg = null;
					mg = new MGroupData(XMLDoc, mgListNode);
					if (mg != null) m_MGroupDataList.Add(mg);
					selectorIndex++;
				}
			}
			public sealed class InvalidMGroupSpecification
			{
				internal InvalidMGroupSpecification(ushort mgSelectorNodeIndex, Exception e)
				{
					_MGroupNodeIndex = mgSelectorNodeIndex;
					_Exception = e;
				}
				
				public override string ToString()
				{
					string selNodIndx = "MGroup Node Index = " + _MGroupNodeIndex;
					string exp = "Exception = " + _Exception.ToString() + Environment.NewLine;
					return selNodIndx + "," + Environment.NewLine + exp;
				}
				
				ushort _MGroupNodeIndex;
				Exception _Exception;
				public ushort MGroupNodeIndex { get { return _MGroupNodeIndex; } }
				public Exception Exception { get { return _Exception; } }
			}
			
			List<MGroupData> m_MGroupDataList;
			List<InvalidMGroupSpecification> m_InvalidMGroupSpecifications;
			
			public List<InvalidMGroupSpecification> InvalidSpecifications { get { return m_InvalidMGroupSpecifications; } }
			public ushort Count { get { return (ushort)m_MGroupDataList.Count; } }
			public MGroupData this[ushort selectorIndex] { get { return m_MGroupDataList[selectorIndex]; } }
			public IEnumerator<MGroupData> GetEnumerator()
			{
				foreach (MGroupData selectorData in m_MGroupDataList)
					yield return selectorData;
			}		
			/// <summary>
			/// MGroupData has no ToString override, so each entry prints the object's default text,
			/// its type name.
			/// </summary>
			public override string ToString()
			{
				string selectors = "Selectors Data :";
				ushort i = 0;
				foreach (MGroupData data in m_MGroupDataList)
				{
					selectors += Environment.NewLine + "[" + i + "] : " + data.ToString();
					i++;
					if (i < m_MGroupDataList.Count) selectors += Environment.NewLine;
				}
				return selectors;
			}
			IEnumerator System.Collections.IEnumerable.GetEnumerator()
			{
				throw new NotImplementedException("Use IEnumerator<SelectorData> IEnumerable<SelectorData> collection interface");
			}
		}
		/// <summary>
		/// Carries the combined message that the ISOCNCConfigFile constructor builds from one
		/// selector list's invalid entries.
		/// </summary>
		public sealed class LoadSelectorsException : Exception
		{
			public LoadSelectorsException(string message) : base(message) {}
		}
	}
}
