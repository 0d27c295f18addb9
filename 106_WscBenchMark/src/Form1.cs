/*
 * Gathers details about the local machine and shows them next to minimum requirements, marking
 * each measured value green or red. A first click of the button queries WMI for the operating
 * system, processor, memory and video controllers, and reads the OpenGL version from a temporary
 * GL context; UpdateGUI then compares each value with the thresholds in MinimunValues. Any failed
 * check sets bResult to 1, and a second click hands that result to Program.retVal and closes the
 * form. Labels whose designer text starts with "!" and a number are replaced with entries of the
 * messages table for the language picked from the current culture.
 */
using System;
using System.Collections.Generic;
using WinApi.Management;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Collections;

namespace WscBenchMark
{
	public partial class Form1 : Form
	{
		private static SortedList<string, bool> AvailableExtensions = new SortedList<string, bool>();
		/// <summary>
		/// Left at this default when the OS major version is below 6, because the WMI architecture
		/// property is read only on 6 and above.
		/// </summary>
		private string OSArchitecture = "32 Bit";
		/// <summary>
		/// Lets a 64-bit OS pass the OS check even though the required architecture is 32 bit; the
		/// second command-line argument can switch it either way.
		/// </summary>
		private bool allow64bit = true;
		// Lingue
		public const int ENGLISH = 0;
		public const int ITALIAN = 1;
		public const int SPANISH = 2;
		public const int DEUTSCH = 3;
		public const int FRANCAIS = 4;

		#region Const OSSKU
		/// <summary>
		/// Compared with the OperatingSystemSKU value read from WMI, both for the edition name in
		/// GetVersion and for the pass/fail decision in OKVersion.
		/// </summary>
		private const int HOME_PRE   = 3;
		private const int HOME_PRE_E = 68;
		private const int HOME_PRE_N = 26;
		private const int HOME_BAS   = 2;
		private const int HOME_BAS_E = 67;
		private const int HOME_BAS_N = 5;
		private const int ENTER = 4;
		private const int ENTER_E = 70;
		private const int ENTER_N = 27;
		private const int ULTIMATE = 1;
		private const int ULTIMATE_E = 71;
		private const int ULTIMATE_N = 28;
		private const int BUSINESS = 6;
		private const int BUSINESS_N = 16;
		private const int STARTER = 11;
		private const int STARTER_E = 66;
		private const int STARTER_N = 47;
		private const int PROFESSIONAL = 48;
		private const int PROFESSIONAL_E = 69;
		private const int PROFESSIONAL_N = 49;
		private const int EMB_STD = 65;
		#endregion

		#region Const days
		/// <summary>
		/// Driver age limits in days used by TimeElapsedCalc to colour the driver field.
		/// </summary>
		private const int YEAR_1 = 365;
		private const int YEAR_2 = 730;
		private const int YEAR_3 = 1095;
		#endregion

		#region Const Labels
		private const string BIT          = "Bit";
		private const string OS            = "OSInfo";
		private const string RAM           = "Ram";
		private const string RAM_CARD      = "RamCard";
		/// <summary>
		/// Length of each per-card array, so at most this many video controllers can be recorded.
		/// </summary>
		private const int    MAX_CARD_NUM  = 5;
		private const string OPENGL        = "OpenGl";
		/// <summary>
		/// Passed to glGetString in GetOpenGL to read the version string.
		/// </summary>
		private const int    GL_VERSION    = 0x1F02;
		private const string Library       = "opengl32.dll";
		private const int    GL_EXTENSIONS = 0x1F03;
		private const int    MAX_LANGS     = 5;
		private const int    MAX_MESSAGES  = 20;
		/// <summary>
		/// Row indexes into messages that the culture switch in CompileMessages uses for French and
		/// German, matching the rows those languages are written to.
		/// </summary>
		private const int    ENG           = 0;
		private const int    ITA           = 1;
		private const int    SPA           = 2;
		private const int    FRA           = 3;
		private const int    DEU           = 4;
		#endregion

		#region Variables
		#region Hashtables
		/// <summary>
		/// Thresholds keyed by the label constants: OS holds a version value built as in GetOSInfo,
		/// RAM and RamCard are in MB, OpenGl is major*100+minor, Bit is compared as text against
		/// the OS architecture.
		/// </summary>
		private Hashtable MinimunValues = new Hashtable();
		/// <summary>
		/// Display strings for the same keys, copied into the "required" text boxes.
		/// </summary>
		private Hashtable MinimunLabels = new Hashtable();
		#endregion

		#region Informations
		private Assembly appAssembly;
		private OperatingSystem osInfo = Environment.OSVersion;
		/// <summary>
		/// Per-card arrays filled in parallel by GetVideoCardInfo in WMI enumeration order, so one
		/// index refers to the same controller in each of them.
		/// </summary>
		private string[] VCIvalue = new String[MAX_CARD_NUM];
		private string[] VDvalue = new String[MAX_CARD_NUM];
		private string[] RCRvalue = new String[MAX_CARD_NUM];
		private int[] memoryCard = new int[MAX_CARD_NUM];
		private string CPUSvalue = "";
		private Color[] txtDriverCol = new Color[MAX_CARD_NUM];
		#endregion

		#region Changing Variables
		/// <summary>
		/// Row of messages used for every translated text; set from the culture in CompileMessages
		/// and changeable through Language.
		/// </summary>
		private int indexLan;
		/// <summary>
		/// False until the first button click has collected and shown the data; after that the
		/// button closes the form.
		/// </summary>
		private bool bExec;
		/// <summary>
		/// 0 while every check passes; each failing check sets it to 1, and it becomes
		/// Program.retVal on close.
		/// </summary>
		private int bResult;
		private string OSVersionLabel;
		private string OpenGLVersion;
		private int OpenGLVersionValue;
		private int OSSKU;
		private int OSVersionValue;
		private bool isSimul = false;
		/// <summary>
		/// Physical memory in MB, taken as the larger of the WMI computer total and the sum of the
		/// memory module capacities.
		/// </summary>
		private long memoryDim;
		private int nextIndexCard;
		/// <summary>
		/// Index of the controller with the most adapter RAM; it drives the initial display and the
		/// RAM check.
		/// </summary>
		private int powerIndexCard;
		#endregion

		#region array messages
		/// <summary>
		/// Indexed as [language row, message number]; only numbers 0 to 12 are filled, and designer
		/// texts such as "!12..." refer to them.
		/// </summary>
		private string[,] messages = new string[MAX_LANGS,MAX_MESSAGES];
		#endregion
		#endregion

		/// <summary>
		/// Argument parsing must come before SetHashTable, which picks thresholds by isSimul, and
		/// CompileMessages must run before InitializeText, which reads the messages table. With
		/// "/s" as first argument the stricter thresholds are loaded.
		/// </summary>
		public Form1(string[] args)
		{
			appAssembly = Assembly.GetEntryAssembly();
			InitializeComponent();
			if((args.Length > 0) && (args[0].Equals("/s")))
				isSimul = true;
			if ((args.Length > 1) && (args[1].Equals("/64bit")))
			    allow64bit = true;
			if ((args.Length > 1) && (args[1].Equals("/32bit")))
			    allow64bit = false;
			CompileMessages();
			SetHashTable();
			InitializeText();
			lblPrinefenLink.Links[0].LinkData = "http://www.validator.example/";
		}


		/// <summary>
		/// Setting this after construction only affects texts looked up later, such as the button
		/// caption after the run, since the labels were already translated in the constructor.
		/// </summary>
		public int Language
		{
			set { this.indexLan = value; }
		}

		/// <summary>
		/// The collectors must run before UpdateGUI, which only reads the fields they fill. The
		/// button is hidden meanwhile so it cannot be clicked during the WMI and OpenGL queries.
		/// </summary>
		private void AvviaButton_Click(object sender, EventArgs e)
		{
			if(!bExec)
			{
				AvviaButton.Visible = false;
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				GetOSInfo();
				GetHWInfo();
				GetVideoCardInfo();
				GetOpenGL();
				UpdateGUI();
				AvviaButton.Text = messages[indexLan, 3];
				bExec = true;
				this.Cursor = System.Windows.Forms.Cursors.Default;
				AvviaButton.Visible = true;
			}else
			{
				// Second click: the accumulated pass/fail result is handed out before closing.
				Program.retVal = bResult;
				Close();
			}
		}

		/// <summary>
		/// Shows the driver, adapter RAM and driver-age colour of the chosen controller; also fired
		/// by UpdateGUI when it selects index 0.
		/// </summary>
		private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i = comboBox1.SelectedIndex;
			VideoDriver.Text = VDvalue[i];
			RamCardRead.Text = RCRvalue[i]+"MB";
			// bResult is only ever set to 1, never back to 0. Only the card with the most memory
			// can mark the run as failed here.
			if(memoryCard[i] >= ((int)MinimunValues[RAM_CARD]))
				RamCardRead.BackColor = Color.GreenYellow;
			else
			{
				RamCardRead.BackColor = Color.Red;
				if (i == powerIndexCard)
					bResult = 1;
			}
			CPUSpeed.Text = CPUSvalue;
			VideoDriver.BackColor = txtDriverCol[i];
		}

		/// <summary>
		/// Opens the URL stored in the link's LinkData by the constructor; any failure to start the
		/// process is ignored.
		/// </summary>
		private void lblPrinefenLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start((string)e.Link.LinkData);
			}
			catch { }
		}

		private void CompileMessages()
		{
			#region Italiano
			messages[1, 0] = "Requisiti";
			messages[1, 1] = "Informazioni";
			messages[1, 2] = "Avvia";
			messages[1, 3] = "Chiudi";
			messages[1, 4] = "Scheda Video";
			messages[1, 5] = "Driver Scheda Video";
			messages[1, 6] = "Richiesti";
			messages[1, 7] = "Riscontrati";
			messages[1, 8] = "RAM di Sistema";
			messages[1, 9] = "RAM Scheda Video";
			messages[1, 10] = "Versione OpenGL";
			messages[1, 11] = "Sistema Operativo";
			messages[1, 12] = "Processore";
			#endregion

			#region English
			messages[0, 0] = "Requirements";
			messages[0, 1] = "Information";
			messages[0, 2] = "Run";
			messages[0, 3] = "Close";
			messages[0, 4] = "Video Card";
			messages[0, 5] = "Video Card Driver";
			messages[0, 6] = "Necessary";
			messages[0, 7] = "Founded";
			messages[0, 8] = "System RAM";
			messages[0, 9] = "Video Card RAM";
			messages[0, 10] = "OpenGL Version";
			messages[0, 11] = "Operative System";
			messages[0, 12] = "Processor";
			#endregion

			#region Francais
			messages[3, 0] = "Conditions requises";
			messages[3, 1] = "Informations";
			messages[3, 2] = "Démarrer";
			messages[3, 3] = "Quitter";
			messages[3, 4] = "Carte vidéo";
			messages[3, 5] = "Driver carte vidéo";
			messages[3, 6] = "Requis";
			messages[3, 7] = "Relevés";
			messages[3, 8] = "RAM de système";
			messages[3, 9] = "RAM carte vidéo";
			messages[3, 10] = "Version OpenGL";
			messages[3, 11] = "Système d'exploitation";
			messages[3, 12] = "Processeur";
			#endregion

			#region Spanish
			messages[2, 0] = "Requisitos";
			messages[2, 1] = "Informaciones";
			messages[2, 2] = "Iniciar";
			messages[2, 3] = "Cerrar";
			messages[2, 4] = "Tarjeta de vídeo";
			messages[2, 5] = "Controlador tarjeta de vídeo";
			messages[2, 6] = "Requeridos";
			messages[2, 7] = "Descubiertos";
			messages[2, 8] = "RAM de Sistema";
			messages[2, 9] = "RAM tarjeta de vídeo";
			messages[2, 10] = "Versión OpenGL";
			messages[2, 11] = "Sistema Operativo";
			messages[2, 12] = "Procesador";
			#endregion

			#region Deutsch
			messages[4, 0] = "Anforderungen";
			messages[4, 1] = "Informationen";
			messages[4, 2] = "Starten";
			messages[4, 3] = "Beenden";
			messages[4, 4] = "Bildschirmkarte";
			messages[4, 5] = "Driver der Bildschirmkarte";
			messages[4, 6] = "Erfordert";
			messages[4, 7] = "Festgestellt";
			messages[4, 8] = "System-RAM";
			messages[4, 9] = "RAM der Bildschirmkarte";
			messages[4, 10] = "Version OpenGL";
			messages[4, 11] = "Betriebssystem";
			messages[4, 12] = "Prozessor";
			#endregion

			// The low byte of a Windows LCID is the primary language id, so LCID 0x0410 gives
			// "410", then "0x10", which selects Italian. Unmatched languages keep the current
			// indexLan, which starts at 0 (English).
			CultureInfo ci = CultureInfo.CurrentCulture;
			int id = (int)ci.LCID;
			string val = id.ToString("X");
			val = "0x" + val.Substring(val.Length - 2, 2);
			switch (val)
			{
				case "0x09":
					indexLan = ENGLISH;
					break;
				case "0x10":
					indexLan = ITALIAN;
					break;
				case "0x0C":
					indexLan = FRA;
					break;
				case "0x07":
					indexLan = DEU;
					break;
				case "0x0A":
					indexLan = SPANISH;
					break;
				default:
					break;
			}
		}

		private void InitializeText()
		{
			ResetGUI();

			SetMessages(this);

			if (appAssembly == null) return;

			AssemblyCopyrightAttribute copyright = (AssemblyCopyrightAttribute)
				Attribute.GetCustomAttribute(appAssembly, typeof(AssemblyCopyrightAttribute));
			AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)
				Attribute.GetCustomAttribute(appAssembly, typeof(AssemblyDescriptionAttribute));
			lblVersion.Text = "Version: " + appAssembly.GetName().Version.ToString();
			lblCopyright.Text = copyright.Copyright;
			lblName.Text = "PRINEFEN System Control Validator";
		}

		/// <summary>
		/// Recurses depth-first so labels inside nested group boxes are translated too.
		/// </summary>
		private void SetMessages(Control mainControl)
		{
			foreach (Control cont in mainControl.Controls)
			{
				setMex(cont);
				SetMessages(cont);
			}
		}

		/// <summary>
		/// Counts the digits after "!" by parsing one character at a time until a parse throws. For
		/// "!12Velocità CPU" the parse of 'V' throws with i already at 4, so i becomes 2 and
		/// Substring(1, 2) yields 12. A text of only "!" and digits never throws, so val stays -1
		/// and the text is left unchanged.
		/// </summary>
		private void setMex(Control con)
		{
			if (con.Text.StartsWith("!"))
			{
				int val = -1;
				int i = 1;
				try
				{
					for (; i < con.Text.Length; )
						int.Parse(con.Text[i++].ToString());
				}
				catch
				{
					i -= 2;
					try { val = int.Parse(con.Text.Substring(1, i)); }
					catch { val = -1; }
				}
				if (val >= 0)
					con.Text = messages[indexLan, val];
			}
		}

		/// <summary>
		/// Builds the OS label, for example a name plus " SP2" plus an edition plus " - 32 Bit",
		/// and a numeric value for comparison with MinimunValues[OS].
		/// </summary>
		private void GetOSInfo()
		{
			ManagementClass myMgmtClass = new ManagementClass("Win32_OperatingSystem");
			ManagementObjectCollection instances = myMgmtClass.GetInstances();
			foreach (ManagementObject instance in instances)
			{
				if (osInfo.Version.Major >= 6)
				{
					OSArchitecture = instance.Properties["OSArchitecture"].Value.ToString();
					OSSKU = int.Parse(instance.Properties["OperatingSystemSKU"].Value.ToString());
				}
			}
			switch (osInfo.Version.Major)
			{
				case 5:
					switch (osInfo.Version.Minor)
					{
						case 0: OSVersionLabel = "Windows 2000"; break;
						case 1: OSVersionLabel = "Windows XP"; break;
						case 2: OSVersionLabel = "Windows Server 2003"; break;
						default: break;
					}
					break;
				case 6:
					switch (osInfo.Version.Minor)
					{
						case 0: OSVersionLabel = "Windows Vista"; break;
						case 1: OSVersionLabel = "Windows 7"; break;
						case 2: OSVersionLabel = "Windows 8 Or Greater"; break;
						default: break;
					}
					break;
				default:
					break;
			}
			int SP;
			if (osInfo.ServicePack == "")
			{
				OSVersionLabel += " SP0";
				SP = 0;
			}
			else
			{
				// Takes the last character of the service pack string as its number, for example
				// "Service Pack 3" gives 3; an empty string was handled above as SP0.
				SP = int.Parse(osInfo.ServicePack[osInfo.ServicePack.Length - 1].ToString());
				OSVersionLabel += " SP" + SP;
			}
			if (osInfo.Version.Major >= 6)
				OSVersionLabel = OSVersionLabel + " " + GetVersion(OSSKU);
			OSVersionLabel = OSVersionLabel + " - " + OSArchitecture;
			// Version 5.1 with SP2 gives 500 + 10 + 2 = 512, the value both threshold sets
			// require.
			OSVersionValue = osInfo.Version.Major * 100 + osInfo.Version.Minor * 10 + SP;
		}

		/// <summary>
		/// Maps a SKU to an edition name; SKUs not listed yield "Unknown".
		/// </summary>
		private string GetVersion(int OSSKU)
		{
			string ret;
			switch (OSSKU)
			{
				case HOME_BAS: case HOME_BAS_E: case HOME_BAS_N: ret = "Home Basic"; break;
				case HOME_PRE: case HOME_PRE_E: case HOME_PRE_N: ret = "Home Premium"; break;
				case STARTER: case STARTER_E: case STARTER_N: ret = "Starter"; break;
				case ENTER: case ENTER_E: case ENTER_N: ret = "Enterprise"; break;
				case BUSINESS: case BUSINESS_N: ret = "Business"; break;
				case ULTIMATE: case ULTIMATE_E: case ULTIMATE_N: ret = "Ultimate"; break;
				case PROFESSIONAL_E: case PROFESSIONAL: case PROFESSIONAL_N: ret = "Professional"; break;
				case EMB_STD: ret = "Embedded Standard"; break;
				default: ret = "Unknown"; break;
			}
			return ret;
		}

		/// <summary>
		/// Both branches require the same OS and bit values; the "/s" branch raises RAM to 2000 MB,
		/// adapter RAM to 256 MB and OpenGL to 2.1 (201).
		/// </summary>
		private void SetHashTable()
		{
			MinimunLabels.Clear();
			MinimunValues.Clear();
			if (isSimul)
			{
				MinimunLabels.Add(OS, "Windows XP SP2 - 32 Bit");
				MinimunValues.Add(OS, 512);
				MinimunLabels.Add(BIT, "32 Bit");
				MinimunValues.Add(BIT, 32);
				MinimunLabels.Add(RAM, "2GB");
				MinimunValues.Add(RAM, 2000);
				MinimunLabels.Add(RAM_CARD, "256MB");
				MinimunValues.Add(RAM_CARD, 256);
				MinimunLabels.Add(OPENGL, "2.1");
				MinimunValues.Add(OPENGL, 201);
			}
			else
			{
				MinimunLabels.Add(OS, "Windows XP SP2 - 32 Bit");
				MinimunValues.Add(OS, 512);
				MinimunLabels.Add(BIT, "32 Bit");
				MinimunValues.Add(BIT, 32);
				MinimunLabels.Add(RAM, "1GB");
				MinimunValues.Add(RAM, 1000);
				MinimunLabels.Add(RAM_CARD, "128MB");
				MinimunValues.Add(RAM_CARD, 128);
				MinimunLabels.Add(OPENGL, "1.2");
				MinimunValues.Add(OPENGL, 102);
			}
			OSInfoNeed.Text = (string)MinimunLabels[OS];
			RamNeed.Text = (string)MinimunLabels[RAM];
			RamCardNeed.Text = (string)MinimunLabels[RAM_CARD];
			OpenGLNeed.Text = (string)MinimunLabels[OPENGL];
		}

		/// <summary>
		/// Restores empty text and the neutral background on the measured fields before any check
		/// colours them.
		/// </summary>
		private void ResetGUI()
		{
			OSInfoRead.Text = "";
			VideoDriver.Text = "";
			RamCardRead.Text = "";
			CPUSpeed.Text = "";
			RamRead.Text = "";
			OpenGLRead.Text = "";
			RamCardRead.Text = "";

			OSInfoRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			RamRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			OpenGLRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
			RamCardRead.BackColor = System.Drawing.SystemColors.InactiveBorder;
		}

		private void UpdateGUI()
		{
			OSInfoRead.Text = OSVersionLabel;
			VideoDriver.BackColor = txtDriverCol[powerIndexCard];
			// Passes when the OS value reaches the minimum, the architecture text contains "32"
			// (the Bit threshold as text) and OKVersion accepts the edition.
			if ((OSVersionValue >= ((int)MinimunValues[OS])) && (OSArchitecture.Trim().ToUpperInvariant().Contains((MinimunValues[BIT]).ToString())) && OKVersion(OSSKU))
				OSInfoRead.BackColor = Color.GreenYellow;
			else
			{
				// Otherwise, with allow64bit and a sufficient OS value, a 64-bit architecture
				// string still passes, even when the edition check failed.
				if(allow64bit && (OSVersionValue >= ((int)MinimunValues[OS])))
				{
					if(OSArchitecture.Trim().ToUpperInvariant().Contains("64 BIT") || OSArchitecture.Trim().ToUpperInvariant().Contains("64-BIT"))
						OSInfoRead.BackColor = Color.GreenYellow;
					else
					{
						OSInfoRead.BackColor = Color.Red;
						bResult = 1;
					}
				}
				else
				{
					OSInfoRead.BackColor = Color.Red;
					bResult = 1;
				}
			}

			foreach (String index in VCIvalue)
				if (index != null)
					comboBox1.Items.Add(index);
			// Setting this fires SelectedIndexChanged for card 0; the lines below then overwrite
			// its driver and RAM fields with the most powerful card's values.
			comboBox1.SelectedIndex = 0;

			VideoDriver.Text = VDvalue[powerIndexCard];
			RamCardRead.Text = RCRvalue[powerIndexCard] + "MB";
			if (memoryCard[powerIndexCard] >= ((int)MinimunValues[RAM_CARD]))
				RamCardRead.BackColor = Color.GreenYellow;
			else
			{
				RamCardRead.BackColor = Color.Red;
				bResult = 1;
			}
			CPUSpeed.Text = CPUSvalue;
			// 4096 MB is shown as "4GB", while 4095 MB stays "4095MB".
			if((memoryDim % 1024) == 0)
				RamRead.Text = (memoryDim/1024).ToString()+"GB";
			else
				RamRead.Text = memoryDim+"MB";
			if (memoryDim >= ((int)MinimunValues[RAM]))
				RamRead.BackColor = Color.GreenYellow;
			else
			{
				RamRead.BackColor = Color.Red;
				bResult = 1;
			}
			OpenGLRead.Text = OpenGLVersion;
			if (OpenGLVersionValue >= ((int)MinimunValues[OPENGL]))
				OpenGLRead.BackColor = Color.GreenYellow;
			else
			{
				OpenGLRead.BackColor = Color.Red;
				bResult = 1;
			}
		}

		/// <summary>
		/// Versions before major 6 pass without an edition check; from 6 on, only the listed
		/// editions marked true pass and unknown SKUs fail.
		/// </summary>
		private bool OKVersion(int OSSKU)
		{
			if (osInfo.Version.Major < 6)
				return true;
			bool ret;
			switch (OSSKU)
			{
				case HOME_BAS: case HOME_BAS_E: case HOME_BAS_N: ret = false; break;
				case HOME_PRE: case HOME_PRE_E: case HOME_PRE_N: ret = true; break;
				case BUSINESS: case BUSINESS_N: ret = true; break;
				case PROFESSIONAL: case PROFESSIONAL_E: case PROFESSIONAL_N: ret = true; break;
				case ENTER: case ENTER_E: case ENTER_N: ret = true; break;
				case ULTIMATE: case ULTIMATE_E: case ULTIMATE_N: ret = true; break;
				case STARTER: case STARTER_E: case STARTER_N: ret = false; break;
				case EMB_STD: ret = true; break;
				default: ret = false; break;
			}
			return ret;
		}

		/// <summary>
		/// Creates a throwaway GL control only to get a current context for glGetString, and
		/// destroys the context in finally even if parsing fails.
		/// </summary>
		private void GetOpenGL()
		{
			char[] split = new char[] { '.', ' ' };
			Tao.Platform.Windows.SimpleOpenGlControl glControl1 = null;
			try
			{
				glControl1 = new Tao.Platform.Windows.SimpleOpenGlControl();
				glControl1.InitializeContexts();
				OpenGLVersion = Tao.OpenGl.Gl.glGetString(GL_VERSION);
				string[] version = OpenGLVersion.Split(split);
				// A version string like "2.1.0 ..." splits on '.' and ' ' into "2" and "1", giving
				// 201. Any exception, including a missing context or an unparsable string, yields
				// "0.0" and 0.
				OpenGLVersionValue = (int.Parse(version[0]) * 100) + (int.Parse(version[1]));
			}
			catch
			{
				OpenGLVersion = "0.0";
				OpenGLVersionValue = 0;
			}
			finally
			{
				if (glControl1 != null)
					glControl1.DestroyContexts();
			}
		}

		/// <summary>
		/// For each WMI video controller, records name, driver text, adapter RAM in MB and a
		/// driver-age colour at the next free index, and tracks the card with the most memory.
		/// </summary>
		private void GetVideoCardInfo()
		{
			string VideoCardDriverVer = "";
			string VideoCardDriverDate = "";
			ManagementClass myMgmtClass = new ManagementClass("Win32_VideoController");
			ManagementObjectCollection instances = myMgmtClass.GetInstances();
			int power = -1;

			foreach (ManagementObject instance in instances)
			{
				VCIvalue[nextIndexCard] = instance.Properties["Name"].Value.ToString();
				VideoCardDriverVer = instance.Properties["DriverVersion"].Value.ToString();
				VideoCardDriverDate = (string)instance.Properties["DriverDate"].Value;
				// A null AdapterRAM counts as 0 MB; otherwise bytes are divided by 1024*1024, for
				// example 268435456 becomes 256.
				memoryCard[nextIndexCard] = instance.Properties["AdapterRAM"].Value != null ? Convert.ToInt32(Convert.ToInt64(instance.Properties["AdapterRAM"].Value.ToString()) / (1024 * 1024)) : 0;
				// The <= comparison lets a later card with equal memory take over powerIndexCard.
				if(power <= memoryCard[nextIndexCard])
				{
					power = memoryCard[nextIndexCard];
					powerIndexCard = nextIndexCard;
				}
				// WMI dates start with yyyymmdd, so characters 6-7, 4-5 and 0-3 are shown as
				// dd/mm/yyyy.
				VDvalue[nextIndexCard] = "Version " + VideoCardDriverVer + (VideoCardDriverDate == null ? "" : ",   Date " + VideoCardDriverDate.Substring(6, 2) + "/" + VideoCardDriverDate.Substring(4, 2) + "/" + VideoCardDriverDate.Substring(0, 4));
				RCRvalue[nextIndexCard] = memoryCard[nextIndexCard].ToString();

				if (VideoCardDriverDate != null)
				{
					int g = int.Parse(VideoCardDriverDate.Substring(6, 2));
					int m = int.Parse(VideoCardDriverDate.Substring(4, 2));
					int y = int.Parse(VideoCardDriverDate.Substring(0, 4));
					DateTime date = new DateTime(y, m, g);
					// When the driver date is null, the colour entry keeps its default value.
					txtDriverCol[nextIndexCard] = TimeElapsedCalc(date);
				}
				nextIndexCard++;
			}
		}

		/// <summary>
		/// Driver age of at least 1095 days gives red, at least 730 gives orange, at least 365
		/// gives yellow, anything newer gives white.
		/// </summary>
		private Color TimeElapsedCalc(DateTime Date)
		{
			TimeSpan diff = (DateTime.Today - Date);
			if ((diff.TotalDays >= YEAR_3))
				return Color.Red;
			if ((diff.TotalDays >= YEAR_2))
				return Color.Orange;
			if ((diff.TotalDays >= YEAR_1))
				return Color.Yellow;
			return Color.White;
		}

		/// <summary>
		/// When several processors are reported, the name of the last one enumerated is kept.
		/// </summary>
		private void GetHWInfo()
		{
			string ProcessorName = "";
			ManagementClass myMgmtClass = new ManagementClass("Win32_Processor");
			ManagementObjectCollection instances = myMgmtClass.GetInstances();
			foreach (ManagementObject instance in instances)
			{
				ProcessorName = instance.Properties["Name"].Value.ToString();
			}
			CPUSvalue = ProcessorName;
			myMgmtClass = new ManagementClass("Win32_ComputerSystem");
			instances = myMgmtClass.GetInstances();
			long dim;
			foreach (ManagementObject instance in instances)
			{
				dim = Convert.ToInt64(instance.Properties["TotalPhysicalMemory"].Value.ToString());
				// Bytes to MB; the WMI total is added to memoryDim, which starts at 0.
				dim = dim / (1024 * 1024); //in MB
				memoryDim += dim;
			}
			long tmp = 0;
			long Capacity = 0;
			myMgmtClass = new ManagementClass("Win32_PhysicalMemory");
			instances = myMgmtClass.GetInstances();
			foreach (ManagementObject instance in instances)
			{
				Capacity = Convert.ToInt64(instance.Properties["Capacity"].Value.ToString());
				Capacity = Capacity / (1024 * 1024);
				tmp += Capacity;
			}
			// The module sum replaces the system total only when it is larger, for example 4096 MB
			// of modules against 4010 MB reported as total.
			if (tmp > memoryDim) memoryDim = tmp;
		}
	}
}
