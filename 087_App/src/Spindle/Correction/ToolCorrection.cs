/*
 * Holds the correction and geometry values of one tool corrector of a machine module, loaded from
 * the technology tables. The main constructor derives a station key from the group, model and
 * corrector indices and uses it to fetch the tool. It then adds electrospindle and corrector
 * offsets, reads the tool values and raises minimum limits for drilling and insertion. For milling
 * tools other than FRESA_MULTIFRESA, it also redistributes the six per-mandrel arrays onto the
 * mandrels enabled in the tool mask. Getters read those arrays with 1-based mandrel numbers.
 * ShiftToolSlot moves a single mandrel's data to a slot chosen from its angle, and OffsetComparer
 * orders correctors by X offset, then Y offset, then key.
 */
#region Using directives

using System;
using System.Collections.Generic;
using Machining.Setup;
using Startup;
using Technology;
using ToolData;

#endregion Using directives


namespace Spindle.Correction
{
	/// <summary>
	/// Description:	Describe a tool for work
	/// </summary>
	internal class ToolCorrection
	{
		// ##########################################################
		#region Internal ENUMS

		internal enum CodSubWork
		{
			/// <summary>
			/// Values of SubWorkCode. The constructor tests FRESA_TOROIDALE, LAMAROTANTE0360,
			/// FRESA_SERRATURE and FRESA_MULTIFRESA by name, and LAMA_X to LAMAROTANTE0360 bound
			/// the range checked by IsAltHeightMode.
			/// </summary>
			PUNTA_PIATTA = 0,
			PUNTA_LANCIA = 1,
			PUNTA_SVASATA = 2,
			PUNTA_CON_LAMATORE = 3,

			FRESA_SAGOMATA = 41,
			FRESA_TOROIDALE = 42,
			FRESA_ROTANTE = 43,
			FRESA_TAGLIO = 45,
			FRESA_MULTIFRESA = 49,
			FRESA_SERRATURE = 59,

			LAMA_X = 80,
			LAMA_Y = 81,
			LAMAROTANTE0360 = 84,

			SPINA = 123,
		}

		internal enum SensoRotazInv
		{
			/// <summary>
			/// Cast directly from the tool's second integer value, so a stored value outside 0 to 2
			/// still becomes an unnamed SensoRotazInv.
			/// </summary>
			M03_DX = 0,
			M04_SX = 1,
			DX_SX = 2
		}

		internal enum CodWork
		{
			/// <summary>
			/// Compared with GetWorkType: FORO and INSERIMENTO raise the minimum limits, and FRESA
			/// enables the mandrel remapping.
			/// </summary>
			FORO = 1,
			FRESA = 2,
			LAMA = 3,
			INSERIMENTO = 4
		}

		#endregion Internal ENUMS


		#region Privates

		/// <summary>
		/// Multipliers for the station index in the main constructor, where a worked key is traced.
		/// </summary>
		private const int MaxIndexInModel = 999;
		private const int MaxIndexCorrector = 2;

		private string _ToolName;

		/// <summary>
		/// _NumGruppo, _NumModello and _NumStazione are 0-based indices; their getters add 1.
		/// </summary>
		private int _NumGruppo;
		private int _NumModello;
		private int _NumStazione;
		private int _RelativeSpindle;

		private int _ToolNumber;
		private int _ToolMask;
		private int _SubWorkCode;
		private int _WorkType;
		private int _MaterialKind;
		private int _BladeCount;
		private int _SpindleSpeedLimit;
		private int _FeedClass;
		private int _InitialToolNumber;

		private int _NumChTool;
		private int _NumChToolPos;
		private int _ProfileKind;
		private int _ExtraFlag;

		private double _OffsetX;
		private double _OffsetY;
		private double _OffsetZ;

		private double _BaseHeight;
		private double _SavedFirstValue;
		private double _LimitC;
		private double _LimitB;
		private double _LimitA;
		private double _FourthLength;
		private double _FifthLength;
		private double _SixthLength;
		private double _SeventhLength;
		private double _BaseLength;
		private double _ThirdLength;
		private double _ToolHeight;
		private double _EighthLength;
		private double _RotationAngle;
		private double _ExtraValue;
		private double _MaxDepth;
		private double _SecondLength;
		private double _SavedHeight;

		private SensoRotazInv _SensoRotazioneInvertito;

		/// <summary>
		/// Six entries each, one per mandrel position, read with 1-based mandrel numbers by the
		/// getters. The main constructor replaces them with the arrays returned by ToolValueReader.
		/// </summary>
		private double[] _PrimaryAngles;
		private double[] _SecondaryAngles;
		private double[] _WeightsFirst;
		private double[] _WeightsSecond;
		private double[] _WeightsThird;
		private double[] _AngleSequence;

		private bool _AngleOverridden;
		private int _MaxRPM;
		private double _OffsetB;
		private double _OffsetC;

		#endregion Privates



		// ##########################################################
		#region Public/internal Costructors


		internal ToolCorrection()
		{
			// Leaves every number at zero and the six arrays zero-filled. Clone relies on these
			// six-entry arrays as copy targets.
			Warmup.Prime();

			this._ToolName = string.Empty;

			this._PrimaryAngles = new double[6];
			this._SecondaryAngles = new double[6];
			this._WeightsFirst = new double[6];
			this._WeightsSecond = new double[6];
			this._WeightsThird = new double[6];
			this._AngleSequence = new double[6];
		}

		internal ToolCorrection(
				MachineSetup setup,
				TechnologyLoader technology,
				int idx_utensile, int idx_corrector)
		{
			Warmup.Prime();

			this._ToolName = string.Empty;

			this._PrimaryAngles = new double[6];
			this._SecondaryAngles = new double[6];
			this._WeightsFirst = new double[6];
			this._WeightsSecond = new double[6];
			this._WeightsThird = new double[6];
			this._AngleSequence = new double[6];

			this._NumGruppo = setup.ModuleIndex();
			this._NumModello = idx_utensile;
			// Example: group 1, model 2 and corrector 1 give 1 + 2*999 + 1*999*2 = 3997, so
			// GetCorrectorKey returns 3998. This must be set before the GetTool call below, which
			// passes that key.
			this._NumStazione = idx_corrector + this._NumModello * MaxIndexInModel + this._NumGruppo * MaxIndexInModel * MaxIndexCorrector;

			RalneVo.Tecno.v2.Tool tool_temp = technology.GetTool(setup.ModuleNumber(), this._NumModello + 1, this.GetCorrectorKey());

			// When no tool is found, the object keeps only the indices and zeroed values; no
			// offsets or arrays are loaded.
			if (tool_temp == null)
				return;

			// Retrieve correctors for this element operation
			RalneVo.Tecno.v2.ParCorrectorStruct correctors;
			correctors = technology.GetCorrector(
					setup.ModuleIndex(),
					idx_utensile);

			// Retrieve corrector for this tool
			RalneVo.Tecno.v2.CorrectorStruct cor = correctors.GetCorrector(idx_corrector);

			this._RelativeSpindle = cor.RelativeSpindle;

			this._NumChTool = cor.NumChTool;
			this._NumChToolPos = cor.NumChToolPos;

			ToolValueReader tempTool;

			// RelativeSpindle is 1-based. A value of 0 or less means no electrospindle, so its X,
			// Y, Z offsets, MaxRPM and B/C offsets stay zero before the corrector values are
			// added.
			if (this._RelativeSpindle > 0)
			{
				RalneVo.Tecno.v2.ElectroSpindleStruct el_spindle = correctors.GetSpindle(this._RelativeSpindle - 1);
				this._OffsetX = el_spindle.CorrectorX;
				this._OffsetY = el_spindle.CorrectorY;
				this._OffsetZ = el_spindle.CorrectorZ;

				this._MaxRPM = el_spindle.MaxRPM;
				this._OffsetB = el_spindle.OffsetB;
				this._OffsetC = el_spindle.OffsetC;
			}

			// Corrector correction coming from Tool programming work
			this._OffsetX += cor.CorrX;
			this._OffsetY += cor.CorrY;
			this._OffsetZ += cor.CorrZ;

			// ### Caricamento dati ###
			tempTool = new ToolValueReader(tool_temp);

			this._ToolNumber = tempTool.FirstInt();
			// Keeps the number as read, before ShiftToolSlot appends digits to _ToolNumber.
			this._InitialToolNumber = this._ToolNumber;
			this._ToolMask = tempTool.ThirdInt();
			this._BaseLength = tempTool.FirstValue();
			this._ThirdLength = tempTool.ThirdValue();
			this._ToolName = tempTool.NameValue();
			this._PrimaryAngles = tempTool.FifthArray();
			this._SecondLength = tempTool.SecondValue();
			this._SensoRotazioneInvertito = (SensoRotazInv)tempTool.SecondInt();
			this._SecondaryAngles = tempTool.SixthArray();
			this._BaseHeight = tempTool.SeventhValue();
			this._MaterialKind = tempTool.FourthInt();
			this._BladeCount = tempTool.FifthInt();
			this._SpindleSpeedLimit = tempTool.SixthInt();
			this._FeedClass = tempTool.SeventhInt();
			this._ExtraValue = tempTool.TwelfthValue();
			this._SubWorkCode = tempTool.EighthInt();
			this._ToolHeight = tempTool.ThirteenthValue();
			this._EighthLength = tempTool.FourteenthValue();
			this._WorkType = tempTool.NinthInt();
			this._MaxDepth = tempTool.EleventhValue();
			this._LimitA = tempTool.FourthValue();
			this._LimitB = tempTool.FifthValue();
			this._LimitC = tempTool.SixthValue();

			// Drilling and insertion raise the limits to floors: a stored LimitA of 10 becomes 32,
			// while 40 stays 40. For INSERIMENTO the B floor is 80 instead of 32.
			if (this._WorkType == (int)CodWork.FORO)
			{
				this._LimitA = System.Math.Max(this._LimitA, 32d);
				this._LimitB = System.Math.Max(this._LimitB, 32d);
				this._LimitC = System.Math.Max(this._LimitC, 20d);
			}

			if (this._WorkType == (int)CodWork.INSERIMENTO)
			{
				this._LimitA = System.Math.Max(this._LimitA, 32d);
				this._LimitB = System.Math.Max(this._LimitB, 80d);
				this._LimitC = System.Math.Max(this._LimitC, 20d);
			}

			this._FourthLength = tempTool.FifteenthValue();
			this._FifthLength = tempTool.SixteenthValue();
			this._SixthLength = tempTool.SeventeenthValue();
			this._SeventhLength = tempTool.EighteenthValue();
			this._ProfileKind = tempTool.TenthInt();
			this._ExtraFlag = tempTool.EleventhInt();
			this._WeightsFirst = tempTool.SecondArray();
			this._WeightsSecond = tempTool.ThirdArray();
			this._WeightsThird = tempTool.FourthArray();
			this._AngleSequence = tempTool.ValueArray();

			// ##################################################

			if (this._SubWorkCode == (int)CodSubWork.FRESA_TOROIDALE)
			{
				// Toroidal mills keep a copy of the base height for GetSavedHeight.
				this._SavedHeight = this._BaseHeight;
			}

			if (this._SubWorkCode == (int)CodSubWork.LAMAROTANTE0360)
			{
				// LAMAROTANTE0360 keeps the first weight in _SavedFirstValue, then zeroes the
				// whole first-weight array.
				this._SavedFirstValue = this._WeightsFirst[0];
				Array.Clear(this._WeightsFirst, 0, this._WeightsFirst.Length);
			}

			// For FRESA_SERRATURE the eighth value is subtracted from the first weight; for every
			// other sub-work code it is added to the X offset.
			if (this._SubWorkCode == (int)CodSubWork.FRESA_SERRATURE)
			{
				this._WeightsFirst[0] += -tempTool.EighthValue();
			}
			else
			{
				this._OffsetX += tempTool.EighthValue();
			}

			this._OffsetY += tempTool.NinthValue();
			this._OffsetZ += tempTool.TenthValue();

			// CheckElectroSpindleDevice runs first because it may save and clear _WeightsFirst
			// before that array is remapped. _SecondaryAngles is remapped last because each call
			// counts mandrels from its positive entries, so changing it earlier would change the
			// count for the other arrays.
			if (GetWorkType() == (int)CodWork.FRESA && this._SubWorkCode != (int)CodSubWork.FRESA_MULTIFRESA)
			{
				CheckElectroSpindleDevice();

				ManageElectroSpindleCorrection(this._AngleSequence);
				ManageElectroSpindleCorrection(this._PrimaryAngles);
				ManageElectroSpindleCorrection(this._WeightsFirst);
				ManageElectroSpindleCorrection(this._WeightsSecond);
				ManageElectroSpindleCorrection(this._WeightsThird);
				ManageElectroSpindleCorrection(this._SecondaryAngles);
			}
		}
		#endregion Public/internal Costructors

		// ##########################################################
		#region Getters
		internal bool IsAngleOverridden()
		{
			return this._AngleOverridden;
		}

		internal double GetBaseLength()
		{
			return this._BaseLength;
		}

		internal double GetSecondLength()
		{
			return this._SecondLength;
		}

		internal double GetThirdLength()
		{
			return this._ThirdLength;
		}

		internal string GetToolName()
		{
			return this._ToolName;
		}

		internal int GetToolNumber()
		{
			return this._ToolNumber;
		}

		internal int GetInitialToolNumber()
		{
			return this._InitialToolNumber;
		}

		internal double GetLimitA()
		{
			return this._LimitA;
		}

		internal double GetLimitB()
		{
			return this._LimitB;
		}

		internal double GetLimitC()
		{
			return this._LimitC;
		}

		internal SensoRotazInv GetRotationSense()
		{
			return this._SensoRotazioneInvertito;
		}

		internal void SetRotationSense(SensoRotazInv senso)
		{
			this._SensoRotazioneInvertito = senso;
		}

		internal double GetBaseHeight()
		{
			return this._BaseHeight;
		}

		internal double GetSavedHeight()
		{
			return this._SavedHeight;
		}

		internal int GetToolMask()
		{
			return this._ToolMask;
		}

		/// <summary>
		/// Blade sub-work codes use the base height; all others use the tool height read from the
		/// thirteenth value.
		/// </summary>
		internal double GetEffectiveHeight()
		{
			double height = 0d;
			if (IsAltHeightMode())
			{
				height = this._BaseHeight;
			}
			else
			{
				height = this._ToolHeight;
			}
			return height;
		}

		internal int GetPassNumber()
		{
			return this._NumGruppo + 1;
		}

		internal int GetToolPosition()
		{
			return this._NumChToolPos;
		}

		internal int GetChToolCount()
		{
			return this._NumChTool;
		}

		internal int GetWorkNumber()
		{
			return this._NumModello + 1;
		}

		internal int GetCorrectorKey()
		{
			return this._NumStazione + 1;
		}

		internal int GetSpindleNumber()
		{
			return this._RelativeSpindle;
		}

		internal double GetRotationAngle()
		{
			return this._RotationAngle;
		}

		internal double GetSavedFirstValue()
		{
			return this._SavedFirstValue;
		}

		internal bool IsAltHeightMode()
		{
			// True for codes 80 to 84. That covers LAMA_X, LAMA_Y and LAMAROTANTE0360, plus the
			// unnamed values 82 and 83.
			return this._SubWorkCode >= (int)CodSubWork.LAMA_X && this._SubWorkCode <= (int)CodSubWork.LAMAROTANTE0360;
		}

		internal double GetOffsetB()
		{
			return this._OffsetB;
		}

		internal double GetOffsetC()
		{
			return this._OffsetC;
		}

		#region Getters on correctors
		/// <summary>
		/// Retrieve the corrector of X
		/// </summary>
		internal double OffsetX { get { return this._OffsetX; } }
		/// <summary>
		/// Retrieve the corrector of Y
		/// </summary>
		internal double OffsetY { get { return this._OffsetY; } }
		/// <summary>
		/// Retrieve the corrector of Z
		/// </summary>
		internal double OffsetZ { get { return this._OffsetZ; } }
		#endregion Getters on correctors

		internal double GetMaxDepth()
		{
			return this._MaxDepth;
		}

		internal bool IsProfileKindOne()
		{
			return this._ProfileKind == 1;
		}

		internal bool HasExtraFlag()
		{
			return this._ExtraFlag == 1;
		}

		internal int GetMaterialKind()
		{
			return this._MaterialKind;
		}

		internal int GetBladeCount()
		{
			return this._BladeCount;
		}

		internal int GetMaxRpm()
		{
			return this._MaxRPM;
		}

		internal int GetSpindleSpeedLimit()
		{
			return this._SpindleSpeedLimit;
		}

		internal int GetFeedClass()
		{
			return this._FeedClass;
		}

		internal int GetSubWorkCode()
		{
			return this._SubWorkCode;
		}

		internal double GetFirstPrimaryAngle()
		{
			return this._PrimaryAngles[0];
		}

		internal double GetExtraValue()
		{
			return this._ExtraValue;
		}

		internal int GetWorkType()
		{
			return this._WorkType;
		}

		internal double GetFourthLength()
		{
			return this._FourthLength;
		}

		public double GetFifthLength()
		{
			return this._FifthLength;
		}

		internal double GetSixthLength()
		{
			return this._SixthLength;
		}

		internal double GetSeventhLength()
		{
			return this._SeventhLength;
		}

		internal double GetEighthLength()
		{
			return this._EighthLength;
		}

		internal double GetAngleSequence(int MandrelNum)
		{
			double angle = 0d;
			if (this._AngleSequence != null)
			{
				// MandrelNum is 1-based, and values outside 1 to the array length throw. The angle
				// is wrapped into [0, 360): -90 gives 270 and 725 gives 5.
				angle = this._AngleSequence[MandrelNum - 1];
				while (angle >= 360d)
					angle -= 360d;
				while (angle < 0d)
					angle += 360d;
			}
			return angle;
		}

		internal double GetWeightFirst(int MandrelNum)
		{
			double val = 0d;
			if (this._WeightsFirst != null)
			{
				val = this._WeightsFirst[MandrelNum - 1];
			}
			return val;
		}

		internal double GetWeightSecond(int MandrelNum)
		{
			double val = 0d;
			if (this._WeightsSecond != null)
			{
				val = this._WeightsSecond[MandrelNum - 1];
			}
			return val;
		}

		internal double GetWeightThird(int MandrelNum)
		{
			double val = 0d;
			if (this._WeightsThird != null)
			{
				val = this._WeightsThird[MandrelNum - 1];
			}
			return val;
		}

		internal double GetPrimaryAngle(int MandrelNum)
		{
			double angle = 0d;
			if (this._PrimaryAngles != null)
			{
				// In blade mode the secondary array replaces the primary one for the same mandrel.
				angle = this._PrimaryAngles[MandrelNum - 1];
				if (IsAltHeightMode())
				{
					angle = this._SecondaryAngles[MandrelNum - 1];
				}
			}
			return angle;
		}

		internal double GetCorrectedSecondaryAngle(int MandrelNum)
		{
			double angle = 0d;
			if (this._SecondaryAngles != null)
			{
				// Adds the base height to the mandrel's secondary value; for example, 12 with a
				// base height of 3 gives 15.
				angle = this._SecondaryAngles[MandrelNum - 1] + this._BaseHeight;
			}
			return angle;
		}

		#endregion Getters

		#region Public Methods

		internal ToolCorrection Clone()
		{
			// The arrays are copied element by element into the new object's own six-entry arrays,
			// so later writes to the clone's arrays do not reach this object.
			ToolCorrection tool = new ToolCorrection();

			tool._BaseLength = _BaseLength;
			tool._AngleOverridden = _AngleOverridden;
			Array.Copy(_WeightsFirst, tool._WeightsFirst, _WeightsFirst.Length);
			Array.Copy(_WeightsSecond, tool._WeightsSecond, _WeightsSecond.Length);
			Array.Copy(_WeightsThird, tool._WeightsThird, _WeightsThird.Length);
			tool._ThirdLength = _ThirdLength;
			tool._ToolName = _ToolName;
			tool._SecondLength = _SecondLength;
			Array.Copy(_PrimaryAngles, tool._PrimaryAngles, _PrimaryAngles.Length);
			tool._ToolNumber = _ToolNumber;
			tool._InitialToolNumber = _InitialToolNumber;
			tool._NumModello = _NumModello;
			tool._NumGruppo = _NumGruppo;
			tool._NumStazione = _NumStazione;
			tool._LimitA = _LimitA;
			tool._LimitB = _LimitB;
			tool._LimitC = _LimitC;
			tool._SensoRotazioneInvertito = _SensoRotazioneInvertito;
			Array.Copy(_SecondaryAngles, tool._SecondaryAngles, _SecondaryAngles.Length);
			tool._SavedHeight = _SavedHeight;
			tool._BaseHeight = _BaseHeight;
			tool._ToolMask = _ToolMask;
			tool._SavedFirstValue = _SavedFirstValue;
			tool._NumChToolPos = _NumChToolPos;
			tool._NumChTool = _NumChTool;
			tool._RelativeSpindle = _RelativeSpindle;
			tool._RotationAngle = _RotationAngle;
			Array.Copy(_AngleSequence, tool._AngleSequence, _AngleSequence.Length);
			tool._OffsetB = _OffsetB;
			tool._OffsetC = _OffsetC;
			tool._OffsetX = _OffsetX;
			tool._OffsetY = _OffsetY;
			tool._OffsetZ = _OffsetZ;
			tool._MaxDepth = _MaxDepth;
			tool._MaterialKind = _MaterialKind;
			tool._BladeCount = _BladeCount;
			tool._MaxRPM = _MaxRPM;
			tool._SpindleSpeedLimit = _SpindleSpeedLimit;
			tool._FeedClass = _FeedClass;
			tool._ExtraValue = _ExtraValue;
			tool._SubWorkCode = _SubWorkCode;
			tool._ToolHeight = _ToolHeight;
			tool._EighthLength = _EighthLength;
			tool._WorkType = _WorkType;
			tool._SixthLength = _SixthLength;
			tool._FifthLength = _FifthLength;
			tool._SeventhLength = _SeventhLength;
			tool._FourthLength = _FourthLength;
			tool._ProfileKind = _ProfileKind;
			tool._ExtraFlag = _ExtraFlag;
			return tool;
		}

		internal void SetRotationAngle(double angle)
		{
			this._RotationAngle = angle;
		}

		internal void SetAngleOverride(double degree, int index_mandrel)
		{
			// Sets the flag read by IsAngleOverridden and stores the angle for the 1-based mandrel
			// without wrapping; GetAngleSequence wraps it on read.
			this._AngleOverridden = true;
			this._AngleSequence[index_mandrel - 1] = degree;
		}

		internal bool HasBit(int shaft)
		{
			// Tests bit shaft of the tool mask as TestBit numbers bits. The remapping below asks
			// with k + 1 for array slot k.
			return RalneVo.OptiCXP.Utilities.TestBit(
						this.GetToolMask(),
						shaft);
		}

		internal int GetDefaultMask()
		{
			return 0;
		}

		internal RalneVo.TorriNia.Vector3D GetOrientationVector(int MandrelIdx)
		{
			// Both angles are in degrees and are converted to radians first. The mandrel angle
			// comes through GetAngleSequence, so it is already wrapped into [0, 360).
			return RalneVo.TorriNia.Angle.GetVersorFromCBAxis(
					RalneVo.TorriNia.Angle.DegreesToRadian(GetRotationAngle()),
					RalneVo.TorriNia.Angle.DegreesToRadian(GetAngleSequence(MandrelIdx)));
		}

		internal void ShiftToolSlot(MachineSetup setup, int idx_model)
		{
			// The target slot must be read before _AngleSequence is cleared below. The tool number
			// gains the 1-based model number as trailing digits: 12 with idx_model 0 becomes 121.
			// Int32.Parse throws if the result exceeds the int range.
			int old_9 = GetKv(idx_model);
			string k_value = _ToolNumber.ToString();
			k_value += (idx_model + 1).ToString();
			this._ToolNumber = System.Int32.Parse(k_value);

			// For primary angles, secondary angles and the angle sequence, only the value at
			// idx_model survives, moved to the target slot. The first-weight value is kept in
			// _SavedFirstValue and its array is left all zero. The second and third weight arrays
			// are not touched.
			double old_GAngle = this._PrimaryAngles[idx_model];
			Array.Clear(this._PrimaryAngles, 0, this._PrimaryAngles.Length);
			this._PrimaryAngles[old_9] = old_GAngle;
			old_GAngle = this._SecondaryAngles[idx_model];
			Array.Clear(this._SecondaryAngles, 0, this._SecondaryAngles.Length);
			this._MaxDepth = setup.GetDefaultSpacing(89, 1, null);
			this._SecondaryAngles[old_9] = old_GAngle;
			old_GAngle = this._WeightsFirst[idx_model];
			Array.Clear(this._WeightsFirst, 0, this._WeightsFirst.Length);
			this._SavedFirstValue = old_GAngle;
			old_GAngle = this._AngleSequence[idx_model];
			Array.Clear(this._AngleSequence, 0, this._AngleSequence.Length);
			this._AngleSequence[old_9] = old_GAngle;
		}
		#endregion Public Methods

		// ##########################################################
		#region Privates

		private int GetKv(int index)
		{
			// Maps a mandrel's angle to a slot: 0 or 360 to 2, 90 or -270 to 5, 180 or -180 to 4,
			// 270 or -90 to 3. Any other angle maps to 0.
			int old_9 = 0;
			// Convert.ToInt16 rounds to the nearest whole number, so 89.6 still counts as 90.
			// Values beyond the short range throw.
			int old_10 = System.Convert.ToInt16(this._AngleSequence[index]);
			if (old_10 == 0 || old_10 == 360)
			{
				old_9 = 2;
			}

			if (old_10 == 90 || old_10 == -270)
			{
				old_9 = 5;
			}

			if (old_10 == 180 || old_10 == -180)
			{
				old_9 = 4;
			}

			if (old_10 == 270 || old_10 == -90)
			{
				old_9 = 3;
			}

			return old_9;
		}

		// ##########################################################
		/// <summary>
		/// Set a new indexer for array of peculiar data
		/// </summary>
		/// <param name="data_array"></param>
		private void ManageElectroSpindleCorrection(double[] data_array)
		{
			double[] temp_data = new double[data_array.Length];
			int mandrels = 0;
			int j = 0;

			// The mandrel count is the number of positive secondary angles.
			for (j = 0; j < this._SecondaryAngles.Length; j++)
			{
				if (this._SecondaryAngles[j] > 0d)
					mandrels++;
			}

			// First make a backup
			Array.Copy(data_array, temp_data, temp_data.Length);
			Array.Clear(data_array, 0, temp_data.Length);

			// Each slot whose mask bit is set takes the next saved entry in order, capped at the
			// last counted mandrel. Example: two mandrels with bits 2, 3 and 5 set give data[1] =
			// old[0], data[2] = old[1] and data[4] = old[1]. All other slots stay zero, and with
			// no positive secondary angle the whole array stays zero.
			int mandrel = -1;
			if (mandrels > 0)
			{
				for (int k = 0; k < temp_data.Length; k++)
				{
					if (HasBit(k + 1))
					{
						mandrel = System.Math.Min(mandrel + 1, mandrels - 1);
						data_array[k] = temp_data[mandrel];
					}
				}
			}
		}


		private void CheckElectroSpindleDevice()
		{
			int mandrels = 0;
			int active_mandrels = 0;
			int j = 0;

			for (j = 0; j < this._SecondaryAngles.Length; j++)
			{
				if (this._SecondaryAngles[j] > 0d)
					mandrels++;
			}

			// Triggered only when there is a single positive secondary angle and more than one
			// enabled mask bit. The first weight is then saved in _SavedFirstValue and the
			// first-weight array is zeroed before the remapping.
			if (mandrels == 1)
			{
				for (int k = 0; k < this._SecondaryAngles.Length; k++)
				{
					if (HasBit(k + 1))
						active_mandrels++;
				}

				if (active_mandrels > 1)
				{
					this._SavedFirstValue = this._WeightsFirst[0];
					Array.Clear(this._WeightsFirst, 0, this._WeightsFirst.Length);
				}
			}
		}

		#endregion Privates

		// ##########################################################
		// Classe interna 
		internal class OffsetComparer : IComparer<ToolCorrection>
		{
			private bool _IncrementalSort;

			internal OffsetComparer(bool incrementalSort)
			{
				Warmup.Prime();

				_IncrementalSort = incrementalSort;
			}

			int IComparer<ToolCorrection>.Compare(ToolCorrection a, ToolCorrection b)
			{
				int tmp = 0;

				// Equal keys count as the same tool. Otherwise X decides, descending when
				// incremental is set and ascending when it is not, then Y ascending, then the key ascending. Equal offsets
				// never return 0.
				if (a.GetCorrectorKey() == b.GetCorrectorKey())
					return 0;

				// Because the key tie-break never yields 0 for different keys, swapping a and b
				// always flips the sign, which keeps the comparison antisymmetric. Example with
				// incremental set: X 100 sorts before X 50.
				if (_IncrementalSort)
				{
					if (a.OffsetX > b.OffsetX)
					{
						tmp = -1;
					}
					else if (a.OffsetX < b.OffsetX)
					{
						tmp = 1;
					}
					else if (a.OffsetY < b.OffsetY || (a.OffsetY == b.OffsetY && a.GetCorrectorKey() < b.GetCorrectorKey()))
					{
						tmp = -1;
					}
					else
						tmp = 1;
				}
				else
				{
					if (a.OffsetX > b.OffsetX)
					{
						tmp = 1;
					}
					else if (a.OffsetX < b.OffsetX)
					{
						tmp = -1;
					}
					else if (a.OffsetY < b.OffsetY || (a.OffsetY == b.OffsetY && a.GetCorrectorKey() < b.GetCorrectorKey()))
					{
						tmp = -1;
					}
					else
						tmp = 1;
				}

				return tmp;
			}
		}
	}
	// ##########################################################
}
