using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using RalneVo.Banco.v2;
using RalneVo.ClassLibraries;
using RalneVo.FieldSelector.v2;

namespace RalneVo.WscSettings.v2
{
	/// <summary>
	/// The list manager's options: colours and fonts of the lister, draw options and colours of the
	/// bench, list options, toolbar buttons enabled and the user tools. Saved as a plain XML file,
	/// one element a field (Load/Save).
	/// </summary>
	public class Settings
	{
		// lister
		public Font MenuFont = null;
		public Font ListFont = null;
		public Color BkColor = Color.White;
		public Color TextColor = Color.Black;
		public Color BkColorListRow = Color.White;
		public Color TextColorListRow = Color.Black;
		public Color BkColorSelection = Color.LightSteelBlue;
		public Color TextColorSelection = Color.Black;
		public Color BkColorLevel2 = Color.Lavender;
		public Color TextColorLevel2 = Color.Black;
		public Color BkColorExecution = Color.LightGreen;
		public Color TextColorExecution = Color.Black;
		public Color MessageColorBk = Color.LightYellow;
		public Color MessageColorText = Color.Black;
		public Color ErrCycColorBk = Color.Red;
		public Color ErrCycColorText = Color.White;
		public Color AxisBackColor = Color.Black;
		public Color AxisBackGradientEndColor = Color.DimGray;
		public Color AxisDigitColor = Color.Lime;
		public Color AxisDecimalColor = Color.Yellow;
		public Color TrackBarColor = Color.SteelBlue;

		// bench colours
		public BancoColor BackgroundColor = Color.White;
		public BancoColor RailsColor = Color.Gray;
		public BancoColor PodsBaseColor = Color.DarkGray;
		public BancoColor Pods1Color = Color.Green;
		public BancoColor Pods2Color = Color.Orange;
		public BancoColor InternalPodsBaseColor = Color.Silver;
		public BancoColor InternalPodsColor = Color.YellowGreen;
		public BancoColor DrillColor = Color.Blue;
		public BancoColor MillColor = Color.Red;
		public BancoColor MillSetupColor = Color.Magenta;
		public BancoColor MillRadiusColor = Color.DarkRed;
		public BancoColor SawColor = Color.Brown;
		public BancoColor InsertColor = Color.Cyan;
		public BancoColor FieldsColor = Color.Khaki;
		public BancoColor StopsColor = Color.Black;
		public BancoColor VacumColor = Color.LightBlue;
		public BancoColor VacuumHoleColor = Color.Navy;
		public BancoColor EdgeOfFaceColor = Color.Peru;
		public BancoColor PlateColor = Color.Olive;
		public BancoColor DowelColor = Color.Purple;
		public BancoColor WorkSelectedColor = Color.Gold;
		public BancoColor EncumbrancesColor = Color.Pink;
		public BancoColor PodOutsideVacuumColor = Color.OrangeRed;
		public BancoColor RouterTypeTableGridColor = Color.LightGray;
		public BancoColor ThroughWorksColor = Color.DarkViolet;
		public bool EnableThroughWorksColor = false;

		// bench drawing
		public bool DrawRails = true;
		public bool DrawDoubleRailsBorder = false;
		public bool DrawPods = true;
		public bool DrawFillPods = true;
		public bool DrawStops = true;
		public bool DrawPanels = true;
		public bool DrawPanelTexture = false;
		public bool DrawVacuumDispensers = true;
		public bool DrawMillWithRadiusCorrection = false;
		public bool DrawTandemDrill = false;
		public bool DrawTandemMill = false;
		public bool DrawTandemSaw = false;
		public bool DrawTandemInsert = false;
		public bool DrawThroughOperationOnDragDrop = false;
		public bool DisabledDisplayList = false;
		public bool EnabledTurnbuckleHookupToProfile = false;
		public double StopsRadius = 10.0;
		public int SawTransparency = 0;
		public int MillTransparency = 0;
		public bool Enable3DBench = false;
		public bool ForceDisableBench = false;
		public bool showWorkbenchWindow = false;
		public RalneVo.FieldSelector.v2.FieldSelector.FieldsType fieldType = default(RalneVo.FieldSelector.v2.FieldSelector.FieldsType);
		public measureUnit UDM = default(measureUnit);

		// list options and program
		public bool LockFiles = false;
		public bool CheckSavedId = false;
		public bool SaveInList = false;
		public bool SaveSpoilboardDataInRegistry = false;
		public bool OpenLastListAtStartup = false;
		public bool GetLastDirectoryProg = false;
		public bool VerifyListByGPL = false;
		public bool OffsetYBehaviorLikeX = false;
		public bool ShowHorizontalRVars = false;
		public bool ShowVerticalRVars = false;
		public bool EnableTabSynoptic = false;
		public bool EnabledManufacturerWindow = false;
		public bool EnableWirelessHandwheel = false;
		public bool EnabledDigitalAxisFont = false;
		public bool EnabledNetConnection = false;
		public bool NoCustomLogo = false;
		public bool RememberAlbyVisibility = false;
		public bool SaveWindowsLayout = false;
		public string PrinterName = "";
		/// <summary>
		/// One entry a toolbar button that the password level may enable (SettingsForm's grid).
		/// </summary>
		public bool[] ButtonsAbilitation = new bool[11];
		/// <summary>
		/// Whether the options form shows the bench page.
		/// </summary>
		public bool LoadBenchSettings = true;

		private List<Tool> _tools = new List<Tool>();

		// set by the options form, read and cleared by the main window (not saved)
		[NonSerialized] public bool IsChangeGlobalSettings;
		[NonSerialized] public bool IsChangeListerColorSettings;
		[NonSerialized] public bool IsChangeListerOptionsSettings;
		[NonSerialized] public bool IsChangeBancoColorSettings;
		[NonSerialized] public bool IsChangeBancoDrawSettings;

		public Settings()
		{
			for (int i = 0; i < ButtonsAbilitation.Length; i++)
				ButtonsAbilitation[i] = true;
		}

		public IEnumerable<Tool> ToolsList
		{
			get { return _tools; }
		}

		/// <summary>
		/// Takes the tools of the user tools form's list, in its order.
		/// </summary>
		public void UpdateToolsList(ListBox list)
		{
			_tools = new List<Tool>();
			foreach (object o in list.Items)
				_tools.Add(new Tool((Tool)o));
		}

		public static string FontToString(Font font)
		{
			if (font == null)
				return "";
			return TypeDescriptor.GetConverter(typeof(Font)).ConvertToInvariantString(font);
		}

		public static Font StringToFont(string text)
		{
			if (String.IsNullOrEmpty(text))
				return null;
			return (Font)TypeDescriptor.GetConverter(typeof(Font)).ConvertFromInvariantString(text);
		}

		private static string ValueToString(object value)
		{
			if (value is Font) return FontToString((Font)value);
			if (value is Color) return ((Color)value).ToArgb().ToString(CultureInfo.InvariantCulture);
			if (value is BancoColor) return ((uint)(BancoColor)value).ToString(CultureInfo.InvariantCulture);
			if (value is bool[]) return String.Join(";", Array.ConvertAll((bool[])value, b => b ? "1" : "0"));
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static object StringToValue(Type type, string text)
		{
			if (type == typeof(Font)) return StringToFont(text);
			if (type == typeof(Color)) return Color.FromArgb(Int32.Parse(text, CultureInfo.InvariantCulture));
			if (type == typeof(BancoColor)) return (BancoColor)UInt32.Parse(text, CultureInfo.InvariantCulture);
			if (type == typeof(bool[])) return Array.ConvertAll(text.Split(';'), s => s == "1");
			if (type.IsEnum) return Enum.Parse(type, text);
			return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
		}

		private static IEnumerable<FieldInfo> SavedFields(Type type)
		{
			foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
				if (!f.IsNotSerialized)
					yield return f;
		}

		public void Save(string fileName)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("WscSettings");
			doc.AppendChild(root);
			foreach (FieldInfo f in SavedFields(GetType()))
			{
				XmlElement e = doc.CreateElement(f.Name);
				e.InnerText = ValueToString(f.GetValue(this));
				root.AppendChild(e);
			}
			XmlElement tools = doc.CreateElement("Tools");
			root.AppendChild(tools);
			foreach (Tool t in _tools)
			{
				XmlElement te = doc.CreateElement("Tool");
				foreach (FieldInfo f in typeof(Tool).GetFields(BindingFlags.Public | BindingFlags.Instance))
					te.SetAttribute(f.Name, ValueToString(f.GetValue(t)));
				tools.AppendChild(te);
			}
			doc.Save(fileName);
		}

		/// <summary>
		/// Reads the file Save wrote; a missing file or element keeps the default.
		/// </summary>
		public void Load(string fileName)
		{
			if (!File.Exists(fileName))
				return;
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			XmlElement root = doc.DocumentElement;
			foreach (FieldInfo f in SavedFields(GetType()))
			{
				XmlNode n = root[f.Name];
				if (n != null)
					f.SetValue(this, StringToValue(f.FieldType, n.InnerText));
			}
			XmlNode tools = root["Tools"];
			if (tools == null)
				return;
			_tools = new List<Tool>();
			foreach (XmlElement te in tools.SelectNodes("Tool"))
			{
				Tool t = new Tool();
				foreach (FieldInfo f in typeof(Tool).GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (te.HasAttribute(f.Name))
						f.SetValue(t, StringToValue(f.FieldType, te.GetAttribute(f.Name)));
				_tools.Add(t);
			}
		}
	}
}
