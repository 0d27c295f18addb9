using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.CompilerServices;
using Bratelix.Algoritmic.v2;
using RalneVo.ClassLibraries;
using RalneVo.Tecno.v2;

namespace ObmeVan
{
	/// <summary>The program's shared state: parameters, language, key, technology and code files.</summary>
	[StandardModule]
	internal sealed class mGlobals
	{
		public static clParameters myPars = new clParameters();
		public static TpaLanguage mMsg = new TpaLanguage();
		public static clKeyManager myInterfaceKey;
		public static int iPasswordLevel;
		public static string SysFolder = "";
		public static string sUserCodeFile = "";
		public static string sTechCodeFile = "";
		public static frmSetup myfrmSetup;
		public static frmEditor myfrmEditor;

		public static TecnoManager WoodTech = new TecnoManager();
		public static Hashtable WoodDbToolHash = new Hashtable();
		public static bool ConfigurationsOk;
		public static List<OutfitPicture> ChangingSequence = new List<OutfitPicture>();

		/// <summary>Folders, language, parameters, code files and technology, as the program starts.</summary>
		public static void Init()
		{
			SysFolder = RalbeNia.GetDirSystem();
			Directory.CreateDirectory(SysFolder + @"\Plain");
			try
			{
				mMsg.OpenRead("ObmeVan");
			}
			catch (IOException)
			{
				// No language file: the messages read as their ids.
			}
			ReadParameters();
			sUserCodeFile = ReadText(SysFolder + @"\Plain\CustomCode.vb");
			sTechCodeFile = ReadText(SysFolder + @"\Plain\TechCode.vb");
			ReloadChangedTecnology();
			// The password level is the logged user's on the password server, kept as it changes.
			var passwordServer = new RalneVo.Base.AccessLevelManagement.TpaPass();
			iPasswordLevel = (int)passwordServer.CurrentAccessLevel;
			passwordServer.AccessLevelChanged += (s, e) => iPasswordLevel = (int)e.UpdatedLevel;
		}

		private static string ReadText(string file)
		{
			return File.Exists(file) ? File.ReadAllText(file) : "";
		}

		/// <summary>Reads SysFolder\Plain\FldCOptimizer.xml (as SaveParameters writes it); zeros get their defaults.</summary>
		public static void ReadParameters()
		{
			myPars = new clParameters();
			string file = SysFolder + @"\Plain\FldCOptimizer.xml";
			if (File.Exists(file))
			{
				using (var xmlText = new System.Xml.XmlTextReader(file))
				{
					xmlText.XmlResolver = null;
					myPars = (clParameters)new System.Xml.Serialization.XmlSerializer(typeof(clParameters)).Deserialize(xmlText);
				}
			}
			if (myPars.dDistBlades == 0) myPars.dDistBlades = 5;
			if (myPars.dDistFromEdge == 0) myPars.dDistFromEdge = 10;
			if (myPars.dDistHoles == 0) myPars.dDistHoles = 5;
			if (myPars.dDistRouting == 0) myPars.dDistRouting = 5;
			if (myPars.dParkXPlains == 0) myPars.dParkXPlains = 200;
			if (myPars.dValvleDistance == 0) myPars.dValvleDistance = 5;
			if (myPars.dXStepSearch == 0) myPars.dXStepSearch = 10;
			if (myPars.dYStepSearch == 0) myPars.dYStepSearch = 5;
			if (myPars.HandLoadingPosition == 0) myPars.HandLoadingPosition = 492;
			if (myPars.sHostName == null) myPars.sHostName = "";
		}

		/// <summary>Writes myPars to SysFolder\Plain\FldCOptimizer.xml (UTF-16, FileType "Parameters").</summary>
		public static void SaveParameters()
		{
			using (var fStream = new FileStream(SysFolder + @"\Plain\FldCOptimizer.xml", FileMode.Create))
			{
				var Namespaces = new System.Xml.Serialization.XmlSerializerNamespaces();
				Namespaces.Add("FileType", "Parameters");
				var xmlText = new System.Xml.XmlTextWriter(fStream, new System.Text.UnicodeEncoding());
				xmlText.Formatting = System.Xml.Formatting.Indented;
				new System.Xml.Serialization.XmlSerializer(typeof(clParameters)).Serialize(xmlText, myPars, Namespaces);
				xmlText.Flush();
			}
		}

		/// <summary>Reloads tools and outfits of the technology folder and the tool hash by name.</summary>
		public static void ReloadChangedTecnology()
		{
			WoodTech.LoadTecno(0);
			WoodDbToolHash = WoodTech.Tools.ToHashtable();
			ConfigurationsOk = false;
		}

		/// <summary>
		/// The outfit OutfitNumber and the positions of its tool changer (head 0), one entry per
		/// position up to the last one the outfit names: id from 1, the tool, its codSubWork.
		/// </summary>
		public static void LoadOutfit(int OutfitNumber, ref List<OutfitPosition> Positions, ref Outfit CurrentOutfit)
		{
			CurrentOutfit = WoodTech.Outfits[(short)OutfitNumber];
			Positions = new List<OutfitPosition>();
			Dictionary<int, string> changer;
			if (!CurrentOutfit.Heads.TryGetValue(0, out changer))
				return;
			int count = 0;
			foreach (int index in changer.Keys)
				count = Math.Max(count, index + 1);
			for (int i = 0; i < count; i++)
			{
				string name = CurrentOutfit.GetToolName(0, i);
				Tool tool = WoodDbToolHash[name] as Tool;
				Positions.Add(new OutfitPosition
				{
					PositionId = i + 1,
					ToolName = name,
					ToolChanger = 1,
					codSubWork = tool == null ? 0 : Conversions.ToInteger(tool["codSubWork"].Value)
				});
			}
		}

		/// <summary>
		/// True when ToolName may go into position Position: the tool is in the tool data base and
		/// the position lies in the list. Else false, with the reason in OutErr.
		/// </summary>
		public static bool VerificaDisponibilitaBoccola(int Position, string ToolName, ref List<OutfitPosition> Positions, ref string OutErr)
		{
			if (!WoodDbToolHash.ContainsKey(ToolName))
			{
				OutErr = ToolName;
				return false;
			}
			if (Position < 1 || Position > Positions.Count)
			{
				OutErr = ToolName + " " + Position;
				return false;
			}
			return true;
		}

		/// <summary>The 8 bits of a key byte, lowest first.</summary>
		public static bool[] mDecBinKey(byte value)
		{
			bool[] bits = new bool[8];
			for (int i = 0; i < 8; i++)
				bits[i] = (value >> i & 1) != 0;
			return bits;
		}
	}
}
