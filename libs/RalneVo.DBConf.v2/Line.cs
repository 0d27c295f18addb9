// RalneVo.DBConf.v2: the line configuration (the machines of the plant, each with its controller
// module and axis limits), read from <system folder>\Line.xml:
//   <Line>
//     <Machine Id="1" Module="1" Enabled="1" Message="..." Color="Green">
//       <AxisLimits XMin="0" XMax="3000" YMin="0" YMax="1500" ZMin="0" ZMax="200" />
//     </Machine>
//   </Line>
// Without the file the line holds one machine on module 1 with zero limits.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using RalneVo.ClassLibraries;

namespace RalneVo.DBConf.v2
{
	public class Line
	{
		public const string FileName = "Line.xml";

		private readonly Machines machines = new Machines();

		public Machines Machines
		{
			get { return this.machines; }
		}

		/// <summary>Reads the line configuration from the system folder.</summary>
		public void Load()
		{
			this.Load(Path.Combine(RalbeNia.GetDirSystem() ?? "", FileName));
		}

		public void Load(string fileName)
		{
			this.machines.Clear();
			if (!File.Exists(fileName))
			{
				this.machines.Add(1, new Machine { ID = 1, Module = 1 });
				return;
			}
			XmlDocument doc = new XmlDocument();
			doc.Load(fileName);
			foreach (XmlElement node in doc.SelectNodes("/Line/Machine"))
			{
				Machine machine = new Machine();
				machine.ID = (int)Number(node, "Id", this.machines.Count + 1);
				machine.Module = (int)Number(node, "Module", 1);
				machine.Enabled = Number(node, "Enabled", 1) != 0;
				machine.Message = node.GetAttribute("Message");
				if (node.HasAttribute("Color"))
					machine.Color = Color.FromName(node.GetAttribute("Color"));
				foreach (XmlElement limits in node.SelectNodes("AxisLimits"))
				{
					AxisLimits axes = new AxisLimits();
					axes.X = new Limit(Number(limits, "XMin", 0), Number(limits, "XMax", 0));
					axes.Y = new Limit(Number(limits, "YMin", 0), Number(limits, "YMax", 0));
					axes.Z = new Limit(Number(limits, "ZMin", 0), Number(limits, "ZMax", 0));
					machine.AxisLimits.Add(axes);
				}
				this.machines.Add(machine.ID, machine);
			}
		}

		private static double Number(XmlElement node, string name, double fallback)
		{
			double value;
			return double.TryParse(node.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : fallback;
		}
	}

	/// <summary>The line's machines by id, in id order.</summary>
	public class Machines : SortedList<int, Machine>
	{
		public Machine GetByIndex(int index)
		{
			return this.Values[index];
		}
	}

	public class Machine
	{
		private readonly List<AxisLimits> axisLimits = new List<AxisLimits>();

		public Machine()
		{
			this.Enabled = true;
			this.Message = "";
			this.Color = Color.Empty;
		}

		public int ID { get; set; }

		/// <summary>The controller module the machine runs on.</summary>
		public int Module { get; set; }

		public bool Enabled { get; set; }

		public string Message { get; set; }

		public Color Color { get; set; }

		/// <summary>The travel of the machine's axes, one set per head group (the first is the main one).</summary>
		public List<AxisLimits> AxisLimits
		{
			get
			{
				if (this.axisLimits.Count == 0)
					this.axisLimits.Add(new AxisLimits());
				return this.axisLimits;
			}
		}
	}

	public class AxisLimits
	{
		public AxisLimits()
		{
			this.X = new Limit(0, 0);
			this.Y = new Limit(0, 0);
			this.Z = new Limit(0, 0);
		}

		public Limit X { get; set; }
		public Limit Y { get; set; }
		public Limit Z { get; set; }
	}

	public class Limit
	{
		public Limit(double min, double max)
		{
			this.Min = min;
			this.Max = max;
		}

		public double Min { get; set; }
		public double Max { get; set; }
	}
}
