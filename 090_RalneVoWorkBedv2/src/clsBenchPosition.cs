using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml;

using RalneVo.ClassLibraries;

namespace RalneVo.WorkBed.v2
{
	/// <summary>
	/// Where the rails and their pods stand on the bench: always 16 rails, each with 16 pod slots,
	/// plus the pods placed on the router table.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
	public class BenchPosition
	{
		public RailData[] Rails;
		public List<PodData> RouterTablePods;

		public BenchPosition()
		{
			Rails = new RailData[16];
			for (int i = 0; i < Rails.Length; i++)
			{
				Rails[i] = new RailData();
			}
			RouterTablePods = new List<PodData>();
		}

		/// <summary>
		/// Reads a bench layout file (BuilderBench.xml and the like) into podsPosition:
		/// &lt;Bench Row=".."&gt;&lt;Rail Index Encumbrance Width Position Pods&gt;&lt;Pod Index Type
		/// Approach Degrees&gt;y&lt;/Pod&gt;…&lt;/Rail&gt;…&lt;/Bench&gt;. Indexes are 1-based; rails and pods
		/// not in the file keep their values. Returns false when the file can't be read.
		/// </summary>
		public bool LoadBench(string fileName, ref BenchPosition podsPosition)
		{
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreWhitespace = true;
			XmlReader reader = null;
			try
			{
				reader = XmlReader.Create(fileName, settings);
				while (reader.Read())
				{
					// Each Bench element is read; later ones overwrite rails with the same index.
					if (reader.NodeType == XmlNodeType.Element && reader.Name == "Bench")
					{
						LoadBench(reader, podsPosition);
					}
				}
				return true;
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
		}

		/// <summary>
		/// Rail elements must follow the Bench start directly; the first other node ends the read.
		/// </summary>
		private static void LoadBench(XmlReader reader, BenchPosition podsPosition)
		{
			while (reader.Read() && reader.NodeType == XmlNodeType.Element && reader.Name == "Rail")
			{
				RailData rail = podsPosition.Rails[int.Parse(reader.GetAttribute("Index")) - 1];
				rail.TotalLength = Conversion.StringToDouble(reader.GetAttribute("Encumbrance"));
				rail.Length = Conversion.StringToDouble(reader.GetAttribute("Width"));
				rail.XRail = Conversion.StringToDouble(reader.GetAttribute("Position"));
				rail.PodCount = short.Parse(reader.GetAttribute("Pods"));
				if (rail.PodCount > 0)
				{
					while (reader.Read() && reader.NodeType == XmlNodeType.Element && reader.Name == "Pod")
					{
						PodData pod = rail.Pods[int.Parse(reader.GetAttribute("Index")) - 1];
						pod.PodType = int.Parse(reader.GetAttribute("Type"));
						pod.BaseAngle = Conversion.StringToDouble(reader.GetAttribute("Degrees"));
						// The Y position is the element text; ReadString moves past the Pod end.
						pod.YPod = Conversion.StringToDouble(reader.ReadString());
					}
				}
			}
		}
	}
}
