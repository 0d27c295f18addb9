using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

using RalneVo.ClassLibraries;

namespace RalneVo.WorkBed.v2
{
	/// <summary>
	/// The bench of the machine: global settings, rail types and pod types, kept in BenchData.xml in
	/// the plain folder (PrinefenIni.GetDirPlain()):
	/// &lt;BenchData&gt;&lt;GlobalBenchParameters&gt;…&lt;/GlobalBenchParameters&gt;
	/// &lt;RailParameters&gt;…&lt;/RailParameters&gt;… &lt;PodParameters&gt;…&lt;/PodParameters&gt;…&lt;/BenchData&gt;,
	/// one RailParameters block per rail (index 0 first) and one PodParameters block per pod type
	/// (pod type n is entry n - 1).
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
	public class BenchData
	{
		private const string FILENAME = "BenchData.xml";

		public BenchParameters GlobalBenchParameters;
		public RailParameters[] RailsParameters;
		public PodParameters[] PodsParameters;

		/// <summary>
		/// Before any load: 16 rails and 20 pod types, all zero. Load replaces the arrays with as
		/// many entries as the file holds.
		/// </summary>
		public BenchData()
		{
			GlobalBenchParameters = new BenchParameters();
			RailsParameters = new RailParameters[16];
			for (int i = 0; i < RailsParameters.Length; i++)
			{
				RailsParameters[i] = new RailParameters();
			}
			PodsParameters = new PodParameters[20];
			for (int i = 0; i < PodsParameters.Length; i++)
			{
				PodsParameters[i] = new PodParameters();
			}
		}

		/// <summary>
		/// Out-of-range indexes return null, as the BenchParameters getters return 0.
		/// </summary>
		public RailParameters GetRailParameters(Int32 index)
		{
			if ((index >= 0) && (index < RailsParameters.Length))
			{
				return RailsParameters[index];
			}
			return null;
		}

		public PodParameters GetPodParameters(Int32 index)
		{
			if ((index >= 0) && (index < PodsParameters.Length))
			{
				return PodsParameters[index];
			}
			return null;
		}

		private static string FilePath()
		{
			return (PrinefenIni.GetDirPlain() + "\\" + FILENAME).Replace("\\\\", "\\");
		}

		/// <summary>
		/// Returns false, keeping the values held, when the file does not exist. A malformed value
		/// throws, as the Read methods do.
		/// </summary>
		public bool Load()
		{
			if (!File.Exists(FilePath()))
			{
				return false;
			}
			List<RailParameters> rails = new List<RailParameters>();
			List<PodParameters> pods = new List<PodParameters>();
			XmlReaderSettings settings = new XmlReaderSettings();
			// The Read methods stop at the first node that is not an element.
			settings.IgnoreWhitespace = true;
			using (XmlReader reader = XmlReader.Create(FilePath(), settings))
			{
				while (reader.Read())
				{
					if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
					{
						continue;
					}
					switch (reader.Name)
					{
						case "GlobalBenchParameters":
							GlobalBenchParameters.Read(reader);
							break;
						case "RailParameters":
							RailParameters rail = new RailParameters();
							rail.Read(reader);
							rails.Add(rail);
							break;
						case "PodParameters":
							PodParameters pod = new PodParameters();
							pod.Read(reader);
							pods.Add(pod);
							break;
					}
				}
			}
			RailsParameters = rails.ToArray();
			PodsParameters = pods.ToArray();
			return true;
		}

		public bool Save()
		{
			Directory.CreateDirectory(PrinefenIni.GetDirPlain());
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter writer = XmlWriter.Create(FilePath(), settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement("BenchData");
				writer.WriteStartElement("GlobalBenchParameters");
				GlobalBenchParameters.Write(writer);
				writer.WriteEndElement();
				foreach (RailParameters rail in RailsParameters)
				{
					writer.WriteStartElement("RailParameters");
					rail.Write(writer);
					writer.WriteEndElement();
				}
				foreach (PodParameters pod in PodsParameters)
				{
					writer.WriteStartElement("PodParameters");
					pod.Write(writer);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
			return true;
		}

		#region Converters used by the Read/Write methods
		/// <summary>
		/// "1" or "true" (any case) is true, anything else false.
		/// </summary>
		public static bool StringToBool(string value)
		{
			value = value.Trim();
			return value == "1" || String.Compare(value, "true", true, CultureInfo.InvariantCulture) == 0;
		}

		public static string BoolToString(bool value)
		{
			return value ? "1" : "0";
		}

		/// <summary>
		/// The colour as its ARGB integer, so alpha survives.
		/// </summary>
		public static Color StringToColor(string value)
		{
			return Color.FromArgb(Int32.Parse(value, CultureInfo.InvariantCulture));
		}

		public static string ColorToString(Color value)
		{
			return value.ToArgb().ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Values separated by ';'; an empty string gives an empty array.
		/// </summary>
		public static double[] StringToDoubleArray(string value)
		{
			string[] parts = value.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
			double[] values = new double[parts.Length];
			for (int i = 0; i < parts.Length; i++)
			{
				values[i] = Conversion.StringToDouble(parts[i]);
			}
			return values;
		}

		public static string DoubleArrayToString(double[] values)
		{
			string[] parts = new string[values.Length];
			for (int i = 0; i < values.Length; i++)
			{
				parts[i] = Conversion.DoubleToString(values[i]);
			}
			return String.Join(";", parts);
		}
		#endregion
	}
}
