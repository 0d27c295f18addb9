/*
 * Holds the geometry and option settings of one work bench and moves them to and from XML. Scalar
 * settings are public fields. The vacuum hole, division and encumbrance arrays are sized by count
 * properties whose setters reallocate the array. COM clients reach single array elements through
 * bounds-checked Get/Set methods, which return 0 or do nothing outside the array. Write emits one
 * child element per setting into an element the caller has opened, leaving out a count-sized array
 * when its count is zero. Read walks those elements by name until the first non-element node, and
 * assigns the count backing fields directly so arrays parsed from the file are kept whatever the
 * element order.
 */
namespace RalneVo.WorkBed.v2
{
  using System;
  using System.Runtime.InteropServices;
  using System.Xml;
  using RalneVo.ClassLibraries;

  /// <summary>
  /// AutoDual makes COM generate a dual class interface over the public fields, properties and
  /// methods; the internal Read and Write are not part of it, and the index-based Get/Set methods
  /// give COM callers access to array elements.
  /// </summary>
  [ClassInterface(ClassInterfaceType.AutoDual)]
  [ComVisible(true)]
  public class BenchParameters
  {
    /// <summary>
    /// Enum settings are stored as enum values but written and read as plain integers.
    /// </summary>
    public BenchType Type;
    public DefaultBenchConfiguration DefaultConfiguration;
    public PodsPositioningMode PodsPositioning;

    /// <summary>
    /// Rail counts and router-table flags are kept separately for SA and TR, each serialized under
    /// an element of its own name.
    /// </summary>
    public Int16 RailsNumber_SA;
    public Int16 RailsNumber_TR;
    public Boolean RouterTable_SA;
    public Boolean RouterTable_TR;

    public Int16 MaxPodsOnRail;
    public Int16 MinPodsOnRail;

    /// <summary>
    /// The four offsets and the four "2" offsets below are independent doubles, each round-tripped
    /// through Conversion.DoubleToString and Conversion.StringToDouble.
    /// </summary>
    public Double OffsetS;
    public Double OffsetA;
    public Double OffsetT;
    public Double OffsetR;

    public Double OffsetS2;
    public Double OffsetA2;
    public Double OffsetT2;
    public Double OffsetR2;
    
    public Double yBenchSize;

    /// <summary>
    /// One flag per offset above, each mapped to an element of the same name in Read and Write.
    /// </summary>
    public Boolean Reference_S_OnRail;
    public Boolean Reference_A_OnRail;
    public Boolean Reference_T_OnRail;
    public Boolean Reference_R_OnRail;
    public Boolean Reference_S2_OnRail;
    public Boolean Reference_A2_OnRail;
    public Boolean Reference_T2_OnRail;
    public Boolean Reference_R2_OnRail;

    public Boolean EnableMirrorRefRailsTR;
    public Boolean NewYPodReference;
    public Boolean CentralCollision;

    public Boolean EnableDisplay;
    public Boolean EnableLaser;
    public Boolean EnableCentralRailMovement;

    /// <summary>
    /// Per-pod limits, indexed 0 to 15 on a new instance; Read can replace either array with one of
    /// a different length taken from the file.
    /// </summary>
    public Double[] LimitMinPod;
    public Double[] LimitMaxPod;

    public Double RouterTypeTableGridSize;
    public Double RouterTypeTableGridStartingXOffset_SA;
    public Double RouterTypeTableGridStartingXOffset_TR;
    public Double RouterTypeTableGridStartingBackYOffset;
    public Double RouterTypeTableGridStartingFrontYOffset;
    public Boolean RouterTypeTableSpoilboardExluded;

    public Double GridXlimit;
    public Double GridYlimit;
    public Double LeftSpoilBoardLength;
    public Double GridVacuumAreaSize;
    /// <summary>
    /// The only scalar with a non-zero initializer; it stays 10 unless Read finds a
    /// GridVacuumAreaDepth element.
    /// </summary>
    public Double GridVacuumAreaDepth = 10;
    public Double VacuumHoleSize;

    public Double EncumbrancesWidth;
    public Double EncumbrancesLength;

    /// <summary>
    /// Backing counts for the array-sizing properties; Read writes these fields directly so that it
    /// avoids the reallocation the property setters perform.
    /// </summary>
    Int16 _vacuumHoleCountInX;
    Int16 _vacuumHoleCountInY;
    Int16 _divCountInX;
    Int16 _divCountInY;
    Int16 _encumbrancesCountInX;
    Int16 _encumbrancesCountInY;

    /// <summary>
    /// Null on a new instance; allocated by the matching count setter or replaced by Read from the
    /// parsed text.
    /// </summary>
    public Double[] VacuumHoleXPosition;
    public Double[] VacuumHoleYPosition;
    public Double[] EncumbrancesXPosition;
    public Double[] EncumbrancesYPosition;

    public Double[] DivXDimensions;
    public Double[] DivYDimensions;

    /// <summary>
    /// Only the pod limit arrays are allocated here, so the vacuum hole, division and encumbrance
    /// arrays exist only after their counts are set or Read fills them.
    /// </summary>
    public BenchParameters()
    {
      LimitMinPod = new Double[16];
      LimitMaxPod = new Double[16];

      // MinPodsOnRail starts at 1 while MaxPodsOnRail keeps the default 0.
      MinPodsOnRail = 1;
    }

    #region Public properties
    /// <summary>
    /// Setting the count reallocates the X position array, so a count must be set before positions
    /// are written, not after.
    /// </summary>
    public Int16 VacuumHoleCountInX
    {
      get
      {
        return _vacuumHoleCountInX;
      }

      set
      {
        // A new array is allocated even when the value equals the current count, so earlier
        // positions are lost: setting 3 yields three zeros at indices 0 to 2. A negative value
        // makes the allocation throw OverflowException.
        _vacuumHoleCountInX = value;
        VacuumHoleXPosition = new Double[_vacuumHoleCountInX];
      }
    }

    /// <summary>
    /// Same rule as VacuumHoleCountInX, applied to the Y positions.
    /// </summary>
    public Int16 VacuumHoleCountInY
    {
      get
      {
        return _vacuumHoleCountInY;
      }

      set
      {
        _vacuumHoleCountInY = value;
        VacuumHoleYPosition = new Double[_vacuumHoleCountInY];
      }
    }

    /// <summary>
    /// Reallocates DivXDimensions to the new length with all entries zero; the XML element for this
    /// count is named DivisionCountInX.
    /// </summary>
    public Int16 DivCountInX
    {
      get
      {
        return _divCountInX;
      }

      set
      {
        _divCountInX = value;
        DivXDimensions = new Double[_divCountInX];
      }
    }

    /// <summary>
    /// Reallocates DivYDimensions to the new length with all entries zero; the XML element is
    /// DivisionCountInY.
    /// </summary>
    public Int16 DivCountInY
    {
      get
      {
        return _divCountInY;
      }

      set
      {
        _divCountInY = value;
        DivYDimensions = new Double[_divCountInY];
      }
    }

    /// <summary>
    /// Reallocates EncumbrancesXPosition, discarding earlier values.
    /// </summary>
    public Int16 EncumbrancesCountInX
    {
      get
      {
        return _encumbrancesCountInX;
      }

      set
      {
        _encumbrancesCountInX = value;
        EncumbrancesXPosition = new Double[_encumbrancesCountInX];
      }
    }

    /// <summary>
    /// Reallocates EncumbrancesYPosition, discarding earlier values.
    /// </summary>
    public Int16 EncumbrancesCountInY
    {
      get
      {
        return _encumbrancesCountInY;
      }

      set
      {
        _encumbrancesCountInY = value;
        EncumbrancesYPosition = new Double[_encumbrancesCountInY];
      }
    }

    #endregion Public properties

    #region Public methods

    /// <summary>
    /// With the constructor's 16 slots, indices 0 to 15 return the stored value and -1 or 16 return
    /// 0.
    /// </summary>
    public Double GetLimitMinPod(Int32 index)
    {
      // Out-of-range reads return 0 instead of throwing, so a caller cannot tell an invalid index
      // from a stored 0.
      if ((index >= 0) && (index < LimitMinPod.Length))
      {
        return LimitMinPod[index];
      }

      return 0;
    }

    /// <summary>
    /// Same bounds rule as GetLimitMinPod, against the current length of LimitMaxPod.
    /// </summary>
    public Double GetLimitMaxPod(Int32 index)
    {
      if ((index >= 0) && (index < LimitMaxPod.Length))
      {
        return LimitMaxPod[index];
      }

      return 0;
    }

    /// <summary>
    /// Writes outside the array are dropped without notice; the array is never grown to fit the
    /// index.
    /// </summary>
    public void SetLimitMinPod(Int32 index, Double value)
    {
      if ((index >= 0) && (index < LimitMinPod.Length))
      {
        // SetValue stores the value at the index just as an indexed assignment would.
        LimitMinPod.SetValue(value, index);
      }
    }

    /// <summary>
    /// Same rule as SetLimitMinPod: an index outside LimitMaxPod changes nothing.
    /// </summary>
    public void SetLimitMaxPod(Int32 index, Double value)
    {
      if ((index >= 0) && (index < LimitMaxPod.Length))
      {
        LimitMaxPod.SetValue(value, index);
      }
    }

    /// <summary>
    /// The bounds check reads the array's length, so the array must already exist, through
    /// VacuumHoleCountInX or a VacuumHoleXPosition element read by Read.
    /// </summary>
    public Double GetVacuumHoleXPosition(Int32 index)
    {
      if ((index >= 0) && (index < VacuumHoleXPosition.Length))
      {
        return VacuumHoleXPosition[index];
      }

      return 0;
    }

    /// <summary>
    /// Bounds come from the current VacuumHoleYPosition length, which after Read follows the file
    /// rather than VacuumHoleCountInY.
    /// </summary>
    public Double GetVacuumHoleYPosition(Int32 index)
    {
      if ((index >= 0) && (index < VacuumHoleYPosition.Length))
      {
        return VacuumHoleYPosition[index];
      }

      return 0;
    }

    /// <summary>
    /// Only indices below the current array length are stored; setting VacuumHoleCountInX
    /// afterwards would discard this value.
    /// </summary>
    public void SetVacuumHoleXPosition(Int32 index, Double value)
    {
      if ((index >= 0) && (index < VacuumHoleXPosition.Length))
      {
        VacuumHoleXPosition.SetValue(value, index);
      }
    }

    /// <summary>
    /// Same rule as SetVacuumHoleXPosition, for the Y array.
    /// </summary>
    public void SetVacuumHoleYPosition(Int32 index, Double value)
    {
      if ((index >= 0) && (index < VacuumHoleYPosition.Length))
      {
        VacuumHoleYPosition.SetValue(value, index);
      }
    }
    
    /// <summary>
    /// Returns 0 for an index outside DivXDimensions.
    /// </summary>
    public Double GetDivDimensionInX(Int32 index)
    {
      if ((index >= 0) && (index < DivXDimensions.Length))
      {
        return DivXDimensions[index];
      }

      return 0;
    }

    /// <summary>
    /// Returns 0 for an index outside DivYDimensions.
    /// </summary>
    public Double GetDivDimensionInY(Int32 index)
    {
      if ((index >= 0) && (index < DivYDimensions.Length))
      {
        return DivYDimensions[index];
      }

      return 0;
    }

    /// <summary>
    /// Ignored outside the current DivXDimensions length; set DivCountInX first to size the array.
    /// </summary>
    public void SetDivDimensionInX(Int32 index, Double value)
    {
      if ((index >= 0) && (index < DivXDimensions.Length))
      {
        DivXDimensions.SetValue(value, index);
      }
    }

    /// <summary>
    /// Ignored outside the current DivYDimensions length; set DivCountInY first to size the array.
    /// </summary>
    public void SetDivDimensionInY(Int32 index, Double value)
    {
      if ((index >= 0) && (index < DivYDimensions.Length))
      {
        DivYDimensions.SetValue(value, index);
      }
    }

    /// <summary>
    /// Returns 0 for an index outside EncumbrancesXPosition.
    /// </summary>
    public Double GetEncumbrancesXPosition(Int32 index)
    {
      if ((index >= 0) && (index < EncumbrancesXPosition.Length))
      {
        return EncumbrancesXPosition[index];
      }

      return 0;
    }

    /// <summary>
    /// Returns 0 for an index outside EncumbrancesYPosition.
    /// </summary>
    public Double GetEncumbrancesYPosition(Int32 index)
    {
      if ((index >= 0) && (index < EncumbrancesYPosition.Length))
      {
        return EncumbrancesYPosition[index];
      }

      return 0;
    }

    /// <summary>
    /// Ignored outside the current array length; set EncumbrancesCountInX first.
    /// </summary>
    public void SetEncumbrancesXPosition(Int32 index, Double value)
    {
      if ((index >= 0) && (index < EncumbrancesXPosition.Length))
      {
        EncumbrancesXPosition.SetValue(value, index);
      }
    }

    /// <summary>
    /// Ignored outside the current array length; set EncumbrancesCountInY first.
    /// </summary>
    public void SetEncumbrancesYPosition(Int32 index, Double value)
    {
      if ((index >= 0) && (index < EncumbrancesYPosition.Length))
      {
        EncumbrancesYPosition.SetValue(value, index);
      }
    }
    #endregion Public methods

    #region Private methods
    /// <summary>
    /// Fields whose elements are absent keep their current values, so constructor defaults survive
    /// a partial file, and a repeated element overwrites the earlier value. Element order does not
    /// matter, because the counts bypass the reallocating setters.
    /// </summary>
    internal Boolean Read(XmlReader reader)
    {

      // Each pass reads the next node; after ReadString consumes an element's text, this call
      // moves past that element.
      while (reader.Read())
      {
        // Only element nodes are handled; any other node ends the loop below.
        if (reader.NodeType == XmlNodeType.Element)
        {
          switch (reader.Name)
          {
            case "Type":
              // The text is parsed as Int32 and cast to the enum, so any integer is accepted even
              // without a matching enum member. Empty or non-numeric text throws FormatException
              // out of Read.
              Type = (BenchType)Int32.Parse(reader.ReadString());
              break;

            case "DefaultConfiguration":
              DefaultConfiguration = (DefaultBenchConfiguration)Int32.Parse(reader.ReadString());
              break;

            case "PodsPositioning":
              PodsPositioning = (PodsPositioningMode)Int32.Parse(reader.ReadString());
              break;

            case "RailsNumber_SA":
              // Int16.Parse throws on text outside the Int16 range or on non-numeric text, and the
              // exception leaves the fields read so far already assigned.
              RailsNumber_SA = Int16.Parse(reader.ReadString());
              break;

            case "RailsNumber_TR":
              RailsNumber_TR = Int16.Parse(reader.ReadString());
              break;

            case "RouterTable_SA":
              // Booleans are parsed by BenchData.StringToBool, paired with BenchData.BoolToString
              // for the same element in Write.
              RouterTable_SA = BenchData.StringToBool(reader.ReadString());
              break;

            case "RouterTable_TR":
              RouterTable_TR = BenchData.StringToBool(reader.ReadString());
              break;

            case "MaxPodsOnRail":
              MaxPodsOnRail = Int16.Parse(reader.ReadString());
              break;

            case "MinPodsOnRail":
              MinPodsOnRail = Int16.Parse(reader.ReadString());
              break;

            case "OffsetS":
              // Doubles go through Conversion.StringToDouble, paired with
              // Conversion.DoubleToString in Write.
              OffsetS = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetA":
              OffsetA = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetT":
              OffsetT = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetR":
              OffsetR = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetS2":
              OffsetS2 = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetA2":
              OffsetA2 = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetT2":
              OffsetT2 = Conversion.StringToDouble(reader.ReadString());
              break;

            case "OffsetR2":
              OffsetR2 = Conversion.StringToDouble(reader.ReadString());
              break;

            case "yBenchSize":
              yBenchSize = Conversion.StringToDouble(reader.ReadString());
              break;

            case "Reference_S_OnRail":
              Reference_S_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_A_OnRail":
              Reference_A_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_T_OnRail":
              Reference_T_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_R_OnRail":
              Reference_R_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_S2_OnRail":
              Reference_S2_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_A2_OnRail":
              Reference_A2_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_T2_OnRail":
              Reference_T2_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "Reference_R2_OnRail":
              Reference_R2_OnRail = BenchData.StringToBool(reader.ReadString());
              break;

            case "EnableMirrorRefRailsTR":
              EnableMirrorRefRailsTR = BenchData.StringToBool(reader.ReadString());
              break;

            case "NewYPodReference":
              NewYPodReference = BenchData.StringToBool(reader.ReadString());
              break;

            case "CentralCollision":
              CentralCollision = BenchData.StringToBool(reader.ReadString());
              break;

            case "EnableDisplay":
              EnableDisplay = BenchData.StringToBool(reader.ReadString());
              break;

            case "EnableLaser":
              EnableLaser = BenchData.StringToBool(reader.ReadString());
              break;

            case "EnableCentralRailMovement":
              EnableCentralRailMovement = BenchData.StringToBool(reader.ReadString());
              break;

            case "LimitMinPod":
              // Replaces the 16-slot array from the constructor with one whose length comes from
              // the parsed text, so after Read the valid index range of the pod limit accessors
              // follows the file.
              LimitMinPod = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            case "LimitMaxPod":
              LimitMaxPod = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            case "RouterTypeTableGridSize":
              RouterTypeTableGridSize = Conversion.StringToDouble(reader.ReadString());
              break;

            case "RouterTypeTableGridStartingXOffset_SA":
              RouterTypeTableGridStartingXOffset_SA = Conversion.StringToDouble(reader.ReadString());
              break;

            case "RouterTypeTableGridStartingXOffset_TR":
              RouterTypeTableGridStartingXOffset_TR = Conversion.StringToDouble(reader.ReadString());
              break;

            case "RouterTypeTableGridStartingBackYOffset":
              RouterTypeTableGridStartingBackYOffset = Conversion.StringToDouble(reader.ReadString());
              break;

            case "RouterTypeTableGridStartingFrontYOffset":
              RouterTypeTableGridStartingFrontYOffset = Conversion.StringToDouble(reader.ReadString());
              break;

            // The element name is spelled Excluded while the field is
            // RouterTypeTableSpoilboardExluded; Write uses the same element name.
            case "RouterTypeTableSpoilboardExcluded":
              RouterTypeTableSpoilboardExluded = BenchData.StringToBool(reader.ReadString());
              break;

            case "GridXlimit":
              GridXlimit = Conversion.StringToDouble(reader.ReadString());
              break;

            case "GridYlimit":
              GridYlimit = Conversion.StringToDouble(reader.ReadString());
              break;

            case "LeftSpoilBoardLength":
              LeftSpoilBoardLength = Conversion.StringToDouble(reader.ReadString());
              break;

            case "GridVacuumAreaSize":
              GridVacuumAreaSize = Conversion.StringToDouble(reader.ReadString());
              break;

            case "GridVacuumAreaDepth":
              GridVacuumAreaDepth = Conversion.StringToDouble(reader.ReadString());
              break;

            case "VacuumHoleSize":
              VacuumHoleSize = Conversion.StringToDouble(reader.ReadString());
              break;

            case "VacuumHoleCountInX":
              // Assigns the backing field, not VacuumHoleCountInX, so a VacuumHoleXPosition array
              // already parsed is not replaced by zeros; the count and the array length then agree
              // only if the file's values agree.
              _vacuumHoleCountInX = Int16.Parse(reader.ReadString());
              break;

            case "VacuumHoleCountInY":
              _vacuumHoleCountInY = Int16.Parse(reader.ReadString());
              break;

            case "VacuumHoleXPosition":
              // The array length comes from the parsed text, not from the count.
              VacuumHoleXPosition = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            case "VacuumHoleYPosition":
              VacuumHoleYPosition = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            // The element is named DivisionCountInX while the property is DivCountInX; Write emits
            // the same name.
            case "DivisionCountInX":
              _divCountInX = Int16.Parse(reader.ReadString());
              break;

            case "DivisionCountInY":
              _divCountInY = Int16.Parse(reader.ReadString());
              break;

            case "DivXDimensions":
              DivXDimensions = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            case "DivYDimensions":
              DivYDimensions = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            case "EncumbrancesLength":
              EncumbrancesLength = Conversion.StringToDouble(reader.ReadString());
              break;

            case "EncumbrancesWidth":
              EncumbrancesWidth = Conversion.StringToDouble(reader.ReadString());
              break;

            case "EncumbrancesCountInX":
              // Backing field again, so EncumbrancesXPosition is not reallocated whatever order
              // the two elements come in.
              _encumbrancesCountInX = Int16.Parse(reader.ReadString());
              break;

            case "EncumbrancesCountInY":
              _encumbrancesCountInY = Int16.Parse(reader.ReadString());
              break;

            case "EncumbrancesXPosition":
              EncumbrancesXPosition = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            case "EncumbrancesYPosition":
              EncumbrancesYPosition = BenchData.StringToDoubleArray(reader.ReadString());
              break;

            default:
              // Unknown elements have their text consumed and are otherwise ignored, so extra
              // elements do not stop reading.
              reader.ReadString();
              break;
          }
        }
        else
        {
          // The first non-element node, such as the enclosing element's end tag, ends reading, and
          // the reader is left on that node for the caller.
          break;
        }
      }

      // Returns true whenever it returns normally; parse failures surface as exceptions.
      return true;
    }

    /// <summary>
    /// Writes the settings as flat child elements in a fixed order. It opens and closes no element
    /// of its own, so the caller wraps them and later hands Read a reader placed the same way.
    /// </summary>
    internal Boolean Write(XmlWriter writer)
    {
      // Enums are written as their Int16 value; Read parses them back with Int32.Parse and casts.
      writer.WriteElementString("Type", ((Int16)Type).ToString());
      writer.WriteElementString("DefaultConfiguration", ((Int16)DefaultConfiguration).ToString());
      writer.WriteElementString("PodsPositioning", ((Int16)PodsPositioning).ToString());
      writer.WriteElementString("RailsNumber_SA", RailsNumber_SA.ToString());
      writer.WriteElementString("RailsNumber_TR", RailsNumber_TR.ToString());
      writer.WriteElementString("RouterTable_SA", BenchData.BoolToString(RouterTable_SA));
      writer.WriteElementString("RouterTable_TR", BenchData.BoolToString(RouterTable_TR));
      writer.WriteElementString("MaxPodsOnRail", MaxPodsOnRail.ToString());
      writer.WriteElementString("MinPodsOnRail", MinPodsOnRail.ToString());
      writer.WriteElementString("OffsetS", Conversion.DoubleToString(OffsetS));
      writer.WriteElementString("OffsetA", Conversion.DoubleToString(OffsetA));
      writer.WriteElementString("OffsetT", Conversion.DoubleToString(OffsetT));
      writer.WriteElementString("OffsetR", Conversion.DoubleToString(OffsetR));
      writer.WriteElementString("OffsetS2", Conversion.DoubleToString(OffsetS2));
      writer.WriteElementString("OffsetA2", Conversion.DoubleToString(OffsetA2));
      writer.WriteElementString("OffsetT2", Conversion.DoubleToString(OffsetT2));
      writer.WriteElementString("OffsetR2", Conversion.DoubleToString(OffsetR2));
      writer.WriteElementString("yBenchSize", Conversion.DoubleToString(yBenchSize));
      writer.WriteElementString("Reference_S_OnRail", BenchData.BoolToString(Reference_S_OnRail));
      writer.WriteElementString("Reference_A_OnRail", BenchData.BoolToString(Reference_A_OnRail));
      writer.WriteElementString("Reference_T_OnRail", BenchData.BoolToString(Reference_T_OnRail));
      writer.WriteElementString("Reference_R_OnRail", BenchData.BoolToString(Reference_R_OnRail));
      writer.WriteElementString("Reference_S2_OnRail", BenchData.BoolToString(Reference_S2_OnRail));
      writer.WriteElementString("Reference_A2_OnRail", BenchData.BoolToString(Reference_A2_OnRail));
      writer.WriteElementString("Reference_T2_OnRail", BenchData.BoolToString(Reference_T2_OnRail));
      writer.WriteElementString("Reference_R2_OnRail", BenchData.BoolToString(Reference_R2_OnRail));

      writer.WriteElementString("EnableMirrorRefRailsTR", BenchData.BoolToString(EnableMirrorRefRailsTR));
      writer.WriteElementString("NewYPodReference", BenchData.BoolToString(NewYPodReference));
      writer.WriteElementString("CentralCollision", BenchData.BoolToString(CentralCollision));

      writer.WriteElementString("EnableDisplay", BenchData.BoolToString(EnableDisplay));
      writer.WriteElementString("EnableLaser", BenchData.BoolToString(EnableLaser));
      writer.WriteElementString("EnableCentralRailMovement", BenchData.BoolToString(EnableCentralRailMovement));

      // Both pod limit arrays are written whatever their length, so a length changed by Read is
      // preserved on the next write.
      writer.WriteElementString("LimitMinPod", BenchData.DoubleArrayToString(LimitMinPod));
      writer.WriteElementString("LimitMaxPod", BenchData.DoubleArrayToString(LimitMaxPod));
      writer.WriteElementString("RouterTypeTableGridSize", Conversion.DoubleToString(RouterTypeTableGridSize));
      writer.WriteElementString("RouterTypeTableGridStartingXOffset_SA", Conversion.DoubleToString(RouterTypeTableGridStartingXOffset_SA));
      writer.WriteElementString("RouterTypeTableGridStartingXOffset_TR", Conversion.DoubleToString(RouterTypeTableGridStartingXOffset_TR));
      writer.WriteElementString("RouterTypeTableGridStartingBackYOffset", Conversion.DoubleToString(RouterTypeTableGridStartingBackYOffset));
      writer.WriteElementString("RouterTypeTableGridStartingFrontYOffset", Conversion.DoubleToString(RouterTypeTableGridStartingFrontYOffset));
      writer.WriteElementString("RouterTypeTableSpoilboardExcluded", BenchData.BoolToString(RouterTypeTableSpoilboardExluded));
      writer.WriteElementString("GridXlimit", Conversion.DoubleToString(GridXlimit));
      writer.WriteElementString("GridYlimit", Conversion.DoubleToString(GridYlimit));
      writer.WriteElementString("LeftSpoilBoardLength", Conversion.DoubleToString(LeftSpoilBoardLength));
      writer.WriteElementString("GridVacuumAreaSize", Conversion.DoubleToString(GridVacuumAreaSize));
      writer.WriteElementString("GridVacuumAreaDepth", Conversion.DoubleToString(GridVacuumAreaDepth));
      writer.WriteElementString("VacuumHoleSize", Conversion.DoubleToString(VacuumHoleSize));
      // Counts come from the properties, which return the backing fields that Read may have set
      // independently of the array lengths.
      writer.WriteElementString("VacuumHoleCountInX", VacuumHoleCountInX.ToString());
      writer.WriteElementString("VacuumHoleCountInY", VacuumHoleCountInY.ToString());

      // A position array is written only for a positive count. With a zero count the element is
      // omitted, and a later Read leaves that array as it was.
      if (VacuumHoleCountInX > 0)
      {
        writer.WriteElementString("VacuumHoleXPosition", BenchData.DoubleArrayToString(VacuumHoleXPosition));
      }

      if (VacuumHoleCountInY > 0)
      {
        writer.WriteElementString("VacuumHoleYPosition", BenchData.DoubleArrayToString(VacuumHoleYPosition));
      }

      // Division counts use the DivisionCount element names that Read expects.
      writer.WriteElementString("DivisionCountInX", DivCountInX.ToString());
      writer.WriteElementString("DivisionCountInY", DivCountInY.ToString());

      // Division dimension arrays follow the same rule: written only when their count is above
      // zero.
      if (DivCountInX > 0)
      {
        writer.WriteElementString("DivXDimensions", BenchData.DoubleArrayToString(DivXDimensions));       
      }

      if (DivCountInY > 0)
      {
        writer.WriteElementString("DivYDimensions", BenchData.DoubleArrayToString(DivYDimensions));
      }

      // Encumbrance sizes are always written; only the position arrays depend on their counts.
      writer.WriteElementString("EncumbrancesLength", Conversion.DoubleToString(EncumbrancesLength));
      writer.WriteElementString("EncumbrancesWidth", Conversion.DoubleToString(EncumbrancesWidth));
      writer.WriteElementString("EncumbrancesCountInX", EncumbrancesCountInX.ToString());
      writer.WriteElementString("EncumbrancesCountInY", EncumbrancesCountInY.ToString());

      // EncumbrancesXPosition is written only for a positive count, and as stored, even if its
      // length differs from the count.
      if (EncumbrancesCountInX > 0)
      {
        writer.WriteElementString("EncumbrancesXPosition", BenchData.DoubleArrayToString(EncumbrancesXPosition));
      }

      if (EncumbrancesCountInY > 0)
      {
        writer.WriteElementString("EncumbrancesYPosition", BenchData.DoubleArrayToString(EncumbrancesYPosition));
      }     
      // Returns true whenever it returns normally; writer failures surface as exceptions.
      return true;
    }

    #endregion

  }
}
