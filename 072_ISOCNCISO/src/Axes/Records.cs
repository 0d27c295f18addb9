using System;
using RalneVo.Base;
using RalneVo.Base.Exceptions;
using RalneVo.Base.AlbatrosOLEInterface;
using RalneVo.Base.AlbatrosOLEInterface.Devices;
using ISOCNC.ConfigXML;
using ISOCNC.ISO.GPLMacros;

namespace ISOCNC.ISO.Axes {
  /// <summary>
  /// Acoplamiento de los ejes lineales de la línea ISO con el
  /// esquema de compilación concreto.
  /// </summary>
  public class LinearISOAxesRecord {

    /// <summary>
    /// Hacha compilable lineal en X
    /// </summary>
    protected CompilableISOLinearAxis cXAxis;
    /// <summary>
    /// Hacha compilable lineal en Y
    /// </summary>
    protected CompilableISOLinearAxis cYAxis;
    /// <summary>
    /// Hacha compilable lineal en Z
    /// </summary>
    protected CompilableISOLinearAxis cZAxis;
    /// <summary>
    /// Unidades lineales usadas.
    /// </summary>
    protected LinearUnitsSystem units;
    /// <summary>
    /// Secuencia lineal compilable.
    /// </summary>
    protected CompilableLinearISOAxesSequence cLinearISOAxesSequence;

    /// <summary>
    /// Acceso directo al hacha lineal X en cuestión.
    /// </summary>
    public CompilableISOLinearAxis X {
      get { return this.cXAxis; }
    }

    /// <summary>
    /// Acceso directo al hacha lineal Y en cuestión.
    /// </summary>
    public CompilableISOLinearAxis Y {
      get { return this.cYAxis; }
    }

    /// <summary>
    /// Acceso directo al hacha lineal Z en cuestión.
    /// </summary>
    public CompilableISOLinearAxis Z {
      get { return this.cZAxis; }
    }

    /// <summary>
    /// Acceso a las unidades usadas por los ejes lineales que se gobiernan.
    /// </summary>
    public LinearUnitsSystem Units {
      get { return this.units; }
    }

    /// <summary>
    /// Acceso a la secuencia lineal compilable construída.
    /// </summary>
    public CompilableLinearISOAxesSequence CISOLinearISOAxesSequence {
      get { return this.cLinearISOAxesSequence; }
    }


    private void buildXYZAxis(ISOCNCConfigFile.AlbyConfigurationData.IsoToAlbyAxesRelationshipData.LinearIsoToAlbyAxesRelationshipData ctf, AlbyConfiguration cfg, bool real) {
#if DEBUG
      if (DebugInfo.LinSeqDevD) {
        Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L3_BasicInformation, "String LinearISOAxesRecord.buildXAxis()");
      } 
      DateTime dt = DateTime.Now;
#endif
      // Construcción de X.
      try {
        this.cXAxis = new CompilableISOLinearAxis(ctf.X, cfg, ctf.XAxisTag);
      } catch (AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceException ev) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.X : ISOAxesRecordException.Axis.VX, ISOAxesRecordException.Problem.Device, ev);
      } catch (CompilableISOAxis.CompilableISOAxisException eti) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.X : ISOAxesRecordException.Axis.VX, ISOAxesRecordException.Problem.DeviceType, eti);
      }
      // Construcción de Y.
      try {
        this.cYAxis = new CompilableISOLinearAxis(ctf.Y, cfg, ctf.YAxisTag);
      } catch (AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceException ev) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.Y : ISOAxesRecordException.Axis.VY, ISOAxesRecordException.Problem.Device, ev);
      } catch (CompilableISOAxis.CompilableISOAxisException eti) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.Y : ISOAxesRecordException.Axis.VY, ISOAxesRecordException.Problem.DeviceType, eti);
      }
      // Construcción de Z.
      try {
        this.cZAxis = new CompilableISOLinearAxis(ctf.Z, cfg, ctf.ZAxisTag);
      } catch (AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceException ev) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.Z : ISOAxesRecordException.Axis.VZ, ISOAxesRecordException.Problem.Device, ev);
      } catch (CompilableISOAxis.CompilableISOAxisException eti) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.Z : ISOAxesRecordException.Axis.VZ, ISOAxesRecordException.Problem.DeviceType, eti);
      }
      this.cLinearISOAxesSequence = new CompilableLinearISOAxesSequence(this.cXAxis, this.cYAxis, this.cZAxis);
#if DEBUG
      if (DebugInfo.LinSeqDevD) {
        Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L3_BasicInformation, "end String LinearISOAxesRecord.buildXAxis()");
      } 
      Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L3_BasicInformation, "Tiempo de requerimiento = {0}", DateTime.Now - dt);
#endif
    }


    private void buildLinearUnitsSystem() {
#if DEBUG
      if (DebugInfo.LinSeqDevD) {
        Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L3_BasicInformation, "void LinearISOAxesRecord.buildLinearUnitsSystem()");
      } 
      DateTime dt = DateTime.Now;
#endif
      if (this.cXAxis.Units != this.cYAxis.Units || this.cYAxis.Units != this.cZAxis.Units) {
        throw new InconsistentUnitsException();
      }
      this.units = this.cXAxis.Units;
#if DEBUG
      if (DebugInfo.LinSeqDevD) {
        Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L3_BasicInformation, "end void LinearISOAxesRecord.buildLinearUnitsSystem()");
      } 
      Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L3_BasicInformation, "Tiempo de requerimiento = {0}", DateTime.Now - dt);
#endif
    }


    /// <summary>
    /// Constructor basado en la configuración.
    /// </summary>
    /// <param name="iso"></param>
    /// <param name="cfg"></param>
    /// <param name="real"></param>
    internal LinearISOAxesRecord(ISOCNCConfigFile.AlbyConfigurationData.IsoToAlbyAxesRelationshipData.LinearIsoToAlbyAxesRelationshipData iso, AlbyConfiguration cfg, bool real) {
      DateTime rt = DateTime.Now;
#if DEBUG
      if (DebugInfo.LinSeqDevD) {
        Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L2_GeneralInformation, "LinearISOAxesRecord(LinearIsoToAlbyAxesRelationshipData iso, AlbyConfiguration cfg, bool real)");
      } 
#endif
      this.buildXYZAxis(iso, cfg, real);
      rt = DateTime.Now;
      this.buildLinearUnitsSystem();
#if DEBUG
      if (DebugInfo.LinSeqDevD) {
        Log.pushInfo("ISOCNC.ISO.Axes", LogLevel.L2_GeneralInformation, "end LinearISOAxesRecord(LinearIsoToAlbyAxesRelationshipData iso, AlbyConfiguration cfg, bool real)");
      } 
#endif
    }

    #region Exception
    protected static class DebugInfo {
      internal static bool linSeqDevD=true;
      internal static bool LinSeqDevD = true;
    }

    public class InconsistentUnitsException:Exception {

    }
    #endregion
  }


  /// <summary>
  /// Acoplamiento de los ejes rotatorios de la línea ISO con el
  /// esquema de compilación concreto.
  /// </summary>
  public class RotaryISOAxesRecord {

    /// <summary>
    /// Hacha compilable rotatoria C.
    /// </summary>
    private CompilableISORotaryAxis cCAxis;
    /// <summary>
    /// Hacha compilable rotatoria B.
    /// </summary>
    private CompilableISORotaryAxis cBAxis;
    /// <summary>
    /// Unidades rotatorias usadas.
    /// </summary>
    private RotaryAxisMeasurementUnit units;

    /// <summary>
    /// Acceso directo al hacha rotatoria C en cuestión.
    /// </summary>
    public CompilableISORotaryAxis C {
      get { return this.cCAxis; }
    }

    /// <summary>
    /// Acceso directo al hacha rotatoria B en cuestión.
    /// </summary>
    public CompilableISORotaryAxis B {
      get { return this.cBAxis; }
    }

    /// <summary>
    /// Acceso a las unidades usadas por los ejes rotatorios que se gobiernan.
    /// </summary>
    public RotaryAxisMeasurementUnit Units {
      get { return this.units; }
    }


    private void buildCBAxis(ISOCNCConfigFile.AlbyConfigurationData.IsoToAlbyAxesRelationshipData.RotaryIsoToAlbyAxesRelationshipData cab, AlbyConfiguration cfg, bool real) {
#if DEBUG
      if (DebugInfo.RotSeqDevD) {
        Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L3_BasicInformation, "void RotaryISOAxesRecord.buildCBAxis()");
      }
      DateTime dt=DateTime.Now;
#endif
      // Construcción de C.
      try {
        this.cCAxis = new CompilableISORotaryAxis(cab.C, cfg, cab.CAxisTag);
      } catch (AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceException ev) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.C : ISOAxesRecordException.Axis.VC, ISOAxesRecordException.Problem.Device, ev);
      } catch (CompilableISOAxis.CompilableISOAxisException eti) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.C : ISOAxesRecordException.Axis.VC, ISOAxesRecordException.Problem.DeviceType, eti);
      }
      // Construcción de B.
      try {
        this.cBAxis = new CompilableISORotaryAxis(cab.B, cfg, cab.BAxisTag);
      } catch (AlbyConfigurationDevice<AlbyAxis>.AlbyConfigurationDeviceException ev) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.B : ISOAxesRecordException.Axis.VB, ISOAxesRecordException.Problem.Device, ev);
      } catch (CompilableISOAxis.CompilableISOAxisException eti) {
        throw new ISOAxesRecordException((real) ? ISOAxesRecordException.Axis.B : ISOAxesRecordException.Axis.VB, ISOAxesRecordException.Problem.DeviceType, eti);
      }
#if DEBUG
      if (DebugInfo.RotSeqDevD) {
        Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L3_BasicInformation, "end void RotaryISOAxesRecord.buildCBAxis()");
      }
      Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L3_BasicInformation, "Tiempo de requerimiento = {0}", DateTime.Now - dt);
#endif
    }


    private void buildRotaryUnitsSystem() {
#if DEBUG
      if (DebugInfo.RotSeqDevD) {
        Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L3_BasicInformation, "void RotaryISOAxesRecord.buildRotaryUnitsSystem()");
      } 
      DateTime dt=DateTime.Now;
#endif
      if (this.cCAxis.Units != this.cBAxis.Units)
        throw new InconsistentUnitsException();
      this.units = this.cCAxis.Units;
#if DEBUG
      if (DebugInfo.RotSeqDevD) {
        Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L3_BasicInformation, "end void RotaryISOAxesRecord.buildRotaryUnitsSystem()");
      }
      Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L3_BasicInformation, "Tiempo de requerimiento = {0}", DateTime.Now - dt);
#endif
    }


    /// <summary>
    /// Constructor de un par CB basado en la configuración real
    /// </summary>
    /// <param name="isoCB"></param>
    /// <param name="cfg"></param>
    /// <param name="real"></param>
    internal RotaryISOAxesRecord(ISOCNCConfigFile.AlbyConfigurationData.IsoToAlbyAxesRelationshipData.RotaryIsoToAlbyAxesRelationshipData isoCB, AlbyConfiguration cfg, bool real) {
#if DEBUG
      if (DebugInfo.RotSeqDevD) {
        Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L2_GeneralInformation, "RotaryISOAxesRecord(RotaryIsoToAlbyAxesRelationshipData isoCB, AlbyConfiguration cfg, bool real)");
      }
      DateTime dt=DateTime.Now;
#endif
      DateTime rt = DateTime.Now;
      this.buildCBAxis(isoCB, cfg, real);
      rt = DateTime.Now;
      this.buildRotaryUnitsSystem();
#if DEBUG
      if (DebugInfo.RotSeqDevD) {
        Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L2_GeneralInformation, "end RotaryISOAxesRecord(RotaryIsoToAlbyAxesRelationshipData isoCB, AlbyConfiguration cfg, bool real)");
      }
      Log.pushInfo("ISCCNC.ISO.Axes", LogLevel.L2_GeneralInformation, "Tiempo de requerimiento = {0}", DateTime.Now - dt);
#endif
    }

    #region Exception
    protected static class DebugInfo {
      internal static bool rotSeqDevD = true;
      internal static bool RotSeqDevD = true;
    }


    public class InconsistentUnitsException:Exception {}
    #endregion
  }


  /// <summary>
  /// Acoplamiento de los ejes lineales y rotatorios de la línea ISO con el
  /// esquema de compilación concreto.
  /// </summary>
  public class AllISOAxesRecord {
    /// <summary>
    /// Secuencia compilable de todos los ejes.
    /// </summary>
    private CompilableISOAxesSequence cISOAxesSequence;

    /// <summary>
    /// Acceso a la secuencia compilable.
    /// </summary>
    public CompilableISOAxesSequence CISOAxesSequence {
      get { return this.cISOAxesSequence; }
    }

    /// <summary>
    /// Constructor de la configuración compilable a partir de la configuración física real.
    /// </summary>
    /// <param name="linearRecord"></param>
    /// <param name="rotaryRecord"></param>
    internal AllISOAxesRecord(LinearISOAxesRecord linearRecord, RotaryISOAxesRecord rotaryRecord) {
      this.cISOAxesSequence = new CompilableISOAxesSequence(linearRecord, rotaryRecord);
    }
  }
}
