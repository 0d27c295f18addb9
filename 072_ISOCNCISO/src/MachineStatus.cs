using System;
using System.Diagnostics;
using ISOCNC.Param;
using RalneVo.Base;
using RalneVo.Base.VectorAlgebra;

namespace ISOCNC.ISO
{
	/// <summary>
	/// The state of the machine as an ISO program leaves it after an instruction: the modal G codes,
	/// the outfit (head, tool holder, tool), the tool point and orientation, the feed rate, the spindle
	/// rotation and the V registers. Instructions apply themselves to a copy of it.
	/// </summary>
	public sealed class MachineStatus
	{
		/// <summary>The number of V registers (V1..V<c>RegistersCount</c>).</summary>
		public const int RegistersCount = 100;

		/// <summary>The tool point in the machine, part and face coordinate systems, and the tool's orientation.</summary>
		public sealed class ToolPointConfigurationData
		{
			private MultiSystemPosition positionCoordinates;
			private ToolOrientationData orientation;

			public ToolPointConfigurationData()
			{
				this.positionCoordinates = new MultiSystemPosition(LinearUnitsSystem.SI, 0d, 0d, 0d);
				this.orientation = new ToolOrientationData();
			}

			public ToolPointConfigurationData(ToolPointConfigurationData other)
			{
				this.positionCoordinates = new MultiSystemPosition(other.positionCoordinates);
				this.orientation = new ToolOrientationData(other.orientation);
			}

			public MultiSystemPosition PositionCoordinates { get { return this.positionCoordinates; } set { this.positionCoordinates = value; } }

			public ToolOrientationData Orientation { get { return this.orientation; } set { this.orientation = value; } }

			public override string ToString()
			{
				return this.positionCoordinates + " " + this.orientation;
			}
		}

		private ActiveGs gs;
		private OutfitSelectorValue outfit;
		private readonly ISOOutfitPar outfitParametric;
		private ToolPointConfigurationData toolPointConfiguration;
		private double? feedRate;
		private bool changedFeedRate;
		private SpindleRotationData spindleRotation;
		private double[] registersValues;

		public MachineStatus(ISOOutfitPar outfitParametric)
		{
			this.outfitParametric = outfitParametric;
			this.ResetDefaults();
		}

		public MachineStatus(MachineStatus other) : this(other, other.outfitParametric)
		{
		}

		/// <summary>A copy of another status with other outfit parameters (those the host has just applied).</summary>
		public MachineStatus(MachineStatus other, ISOOutfitPar outfitParametric)
		{
			this.outfitParametric = outfitParametric;
			this.UpdateStatus(other);
		}

		public ActiveGs Gs { get { return this.gs; } }

		public OutfitSelectorValue Outfit { get { return this.outfit; } set { this.outfit = value; } }

		public ISOOutfitPar OutfitParametric { get { return this.outfitParametric; } }

		public ToolPointConfigurationData ToolPointConfiguration { get { return this.toolPointConfiguration; } }

		/// <summary>The linear units the status holds its positions in (029's name).</summary>
		public LinearUnitsSystem LinearUS { get { return this.toolPointConfiguration.PositionCoordinates.LUS; } }

		/// <summary>The feed rate F, none until a program sets it. Setting another value marks it changed.</summary>
		public double? FeedRate
		{
			get { return this.feedRate; }
			set
			{
				if (value != this.feedRate)
					this.changedFeedRate = true;
				this.feedRate = value;
			}
		}

		/// <summary>Whether the feed rate changed since the last ChangedRateValueUsed.</summary>
		public bool ChangedFeedRate { get { return this.changedFeedRate; } }

		public void ChangedRateValueUsed()
		{
			this.changedFeedRate = false;
		}

		public SpindleRotationData SpindleRotation { get { return this.spindleRotation; } }

		public double[] RegistersValues { get { return this.registersValues; } }

		/// <summary>The coordinate system the program's coordinates are given in (the active face system).</summary>
		public CoordinateSystem CurrentCS { get { return this.toolPointConfiguration.PositionCoordinates.FCS; } }

		/// <summary>The tool point in the current coordinate system.</summary>
		public PointRepresentation CurrentSystemPR { get { return this.toolPointConfiguration.PositionCoordinates.FaceCoordinatesPR; } }

		public Triple CurrentSystemCoordianatesTriple
		{
			get { return this.toolPointConfiguration.PositionCoordinates.FaceCoordinatesPR; }
			set { this.toolPointConfiguration.PositionCoordinates.FaceCoordinates = value; }
		}

		/// <summary>Back to the state of a program's start.</summary>
		public void ResetDefaults()
		{
			this.gs = new ActiveGs();
			this.outfit = new OutfitSelectorValue(this.outfitParametric);
			this.toolPointConfiguration = new ToolPointConfigurationData();
			this.feedRate = null;
			this.changedFeedRate = false;
			this.spindleRotation = new SpindleRotationData();
			this.registersValues = new double[RegistersCount];
		}

		/// <summary>Takes every value of another status (the outfit parameters stay).</summary>
		public void UpdateStatus(MachineStatus other)
		{
			this.gs = new ActiveGs(other.gs);
			this.outfit = new OutfitSelectorValue(other.outfit.HeadNumber, other.outfit.ToolHolderNumber, other.outfit.ToolNumber, this.outfitParametric);
			this.toolPointConfiguration = new ToolPointConfigurationData(other.toolPointConfiguration);
			this.feedRate = other.feedRate;
			this.changedFeedRate = other.changedFeedRate;
			this.spindleRotation = new SpindleRotationData(other.spindleRotation);
			this.registersValues = (double[])other.registersValues.Clone();
		}

		public void DebugTraceIf(bool condition)
		{
			Trace.WriteLineIf(condition, "MachineStatus: " + this);
		}

		public override string ToString()
		{
			return "Outfit " + this.outfit + ", tool point " + this.toolPointConfiguration + ", F " + this.feedRate;
		}
	}
}
