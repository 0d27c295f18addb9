using System;
using System.Runtime.InteropServices;
using System.Xml;

using RalneVo.ClassLibraries;

namespace RalneVo.WorkBed.v2
{
	/// <summary>
	/// Geometry and limits of one rail (crossbar) type as BenchData loads and saves them.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
	public class RailParameters
	{
		/// <summary>
		/// Size of the rail along X.
		/// </summary>
		public double Length;
		/// <summary>
		/// Size of the rail along Y.
		/// </summary>
		public double Height;

		public double OverallDimensionXneg;
		public double OverallDimensionXpos;

		public double RailLimitXNeg;
		public double RailLimitXPos;

		public double PodLimitYNeg;
		public double PodLimitYPos;

		public StopPositionMode StopsPosition;
		public ParkingAreaMode ParkingArea;

		public double YFirstVacuumDispenser;
		public double YStepVacuumDispenser;
		public double DiameterVacuumDispenser;
		public double YStepFirstVacuumDispenserFrontArea;

		public double OffsetXDisplay;
		public bool InvertYDisplay;

		/// <summary>
		/// Same rule as PodParameters.Read: consumes the child elements of the rail block up to the
		/// first non-element node; unknown names are skipped, absent ones keep their values.
		/// </summary>
		internal bool Read(XmlReader reader)
		{
			while (reader.Read())
			{
				if (reader.NodeType != XmlNodeType.Element)
				{
					return true;
				}
				switch (reader.Name)
				{
					case "Length":
						Length = Conversion.StringToDouble(reader.ReadString());
						break;
					case "Height":
						Height = Conversion.StringToDouble(reader.ReadString());
						break;
					case "OverallDimensionXneg":
						OverallDimensionXneg = Conversion.StringToDouble(reader.ReadString());
						break;
					case "OverallDimensionXpos":
						OverallDimensionXpos = Conversion.StringToDouble(reader.ReadString());
						break;
					case "RailLimitXNeg":
						RailLimitXNeg = Conversion.StringToDouble(reader.ReadString());
						break;
					case "RailLimitXPos":
						RailLimitXPos = Conversion.StringToDouble(reader.ReadString());
						break;
					case "PodLimitYNeg":
						PodLimitYNeg = Conversion.StringToDouble(reader.ReadString());
						break;
					case "PodLimitYPos":
						PodLimitYPos = Conversion.StringToDouble(reader.ReadString());
						break;
					case "StopsPosition":
						StopsPosition = (StopPositionMode)Int32.Parse(reader.ReadString());
						break;
					case "ParkingArea":
						ParkingArea = (ParkingAreaMode)Int32.Parse(reader.ReadString());
						break;
					case "YFirstVacuumDispenser":
						YFirstVacuumDispenser = Conversion.StringToDouble(reader.ReadString());
						break;
					case "YStepVacuumDispenser":
						YStepVacuumDispenser = Conversion.StringToDouble(reader.ReadString());
						break;
					case "DiameterVacuumDispenser":
						DiameterVacuumDispenser = Conversion.StringToDouble(reader.ReadString());
						break;
					case "YStepFirstVacuumDispenserFrontArea":
						YStepFirstVacuumDispenserFrontArea = Conversion.StringToDouble(reader.ReadString());
						break;
					case "OffsetXDisplay":
						OffsetXDisplay = Conversion.StringToDouble(reader.ReadString());
						break;
					case "InvertYDisplay":
						InvertYDisplay = BenchData.StringToBool(reader.ReadString());
						break;
					default:
						reader.ReadString();
						break;
				}
			}
			return true;
		}

		internal bool Write(XmlWriter writer)
		{
			writer.WriteElementString("Length", Conversion.DoubleToString(Length));
			writer.WriteElementString("Height", Conversion.DoubleToString(Height));
			writer.WriteElementString("OverallDimensionXneg", Conversion.DoubleToString(OverallDimensionXneg));
			writer.WriteElementString("OverallDimensionXpos", Conversion.DoubleToString(OverallDimensionXpos));
			writer.WriteElementString("RailLimitXNeg", Conversion.DoubleToString(RailLimitXNeg));
			writer.WriteElementString("RailLimitXPos", Conversion.DoubleToString(RailLimitXPos));
			writer.WriteElementString("PodLimitYNeg", Conversion.DoubleToString(PodLimitYNeg));
			writer.WriteElementString("PodLimitYPos", Conversion.DoubleToString(PodLimitYPos));
			// Enums as their integer value, as BenchParameters writes them.
			writer.WriteElementString("StopsPosition", ((Int16)StopsPosition).ToString());
			writer.WriteElementString("ParkingArea", ((Int16)ParkingArea).ToString());
			writer.WriteElementString("YFirstVacuumDispenser", Conversion.DoubleToString(YFirstVacuumDispenser));
			writer.WriteElementString("YStepVacuumDispenser", Conversion.DoubleToString(YStepVacuumDispenser));
			writer.WriteElementString("DiameterVacuumDispenser", Conversion.DoubleToString(DiameterVacuumDispenser));
			writer.WriteElementString("YStepFirstVacuumDispenserFrontArea", Conversion.DoubleToString(YStepFirstVacuumDispenserFrontArea));
			writer.WriteElementString("OffsetXDisplay", Conversion.DoubleToString(OffsetXDisplay));
			writer.WriteElementString("InvertYDisplay", BenchData.BoolToString(InvertYDisplay));
			return true;
		}
	}

	/// <summary>
	/// A placed rail: its type parameters plus its position and its pods.
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual), ComVisible(true)]
	public class RailData : RailParameters
	{
		public double XRail;
		/// <summary>
		/// Length with the overall dimensions on both sides (the rail's encumbrance).
		/// </summary>
		public double TotalLength;
		/// <summary>
		/// Pods in use; Pods always holds 16 slots.
		/// </summary>
		public short PodCount;
		public PodData[] Pods;

		public RailData()
		{
			Pods = new PodData[16];
			for (int i = 0; i < Pods.Length; i++)
			{
				Pods[i] = new PodData();
			}
		}
	}
}
