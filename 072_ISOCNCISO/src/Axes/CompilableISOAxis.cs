using System;

namespace ISOCNC.ISO.Axes {

  /// <summary>
  /// Configuración de un eje compilable. Los datos inmutables de configuración de un
  /// eje compilable incluyen: su dirección en el servidor, el tipo de eje: lineal o rotatorio
  /// y su nombre de referencia.
  /// </summary>
  public abstract class CompilableISOAxis: RalneVo.Base.AlbatrosOLEInterface.CompilableAxis {

    private RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisType axType;

    /// <summary>
    /// Devuelve el tipo de eje.
    /// </summary>
    public RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisType AxType { get { return this.axType; } }

    /// <summary>
    /// Límites útiles del eje en ese orden de low a high.
    /// </summary>
    protected RalneVo.Base.Range<double> limitsRange;

    /// <summary>
    /// Devuelve los límites útiles del hacha en ese orden de low a high.
    /// </summary>
    public RalneVo.Base.Range<double> LimitsRange { get { return this.limitsRange; } }

    private string setAxisName;

    /// <summary>
    /// Devuelve el nombre con el que se identifica el eje en la relación de ejes.
    /// </summary>
    public string AxisTag { get { return this.setAxisName; } }

    /// <summary>
    /// Constructor para expertos, la dirección del hacha no puede ser una dirección virtual.
    /// </summary>
    /// <param name="ax"></param>
    /// <param name="cn"></param>
    /// <param name="ast"></param>
    protected CompilableISOAxis(RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath ax, RalneVo.Base.AlbatrosOLEInterface.AlbyConfiguration cn, string ast) : base(ax, cn) {
      // The axis type is read from the controller device, not from the tag or the caller, so a
      // misconfigured device path surfaces here rather than at compile time.
      this.axType = this.device.AxType;
      // Only X, C and B type axes are accepted; any other controller axis type fails with IAEC001
      // before limits or tag are stored.
      switch (this.axType) {
      case RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisType.X:
      case RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisType.C:
      case RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisType.B:
        break;
      default:
        throw new CompilableISOAxisException(CompilableISOAxisExceptionCode.IAEC001);
      }
      // Limits are copied from the device once at construction, so later changes to the controller
      // configuration are not seen by this object.
      this.limitsRange = this.device.Limits.ToRange();
      // The tag is stored as given, with no check for null, empty or duplicate names.
      this.setAxisName = ast;
    }

    #region Exception
    /// <summary>
    /// Excepción basada en las excepciones de tipo RalneVo.Base.Exceptions.CodedException, consiste en una clase con una
    /// clase de excepción interior con la que se montan las enumeraciones de errores.
    /// </summary>
    public sealed class CompilableISOAxisException:RalneVo.Base.Exceptions.CodedException<CompilableISOAxisExceptionCode> {

      /// <summary>
      /// Builds the coded exception with no inner exception.
      /// </summary>
      public CompilableISOAxisException(CompilableISOAxisExceptionCode code) : this(code, null) {}
      public CompilableISOAxisException(CompilableISOAxisExceptionCode code, Exception originatingException) : base(code, originatingException) {}
    }

    public enum CompilableISOAxisExceptionCode {
      /// <summary>
      /// Error al especificar el tipo de eje.
      /// </summary>
      IAEC001,
      /// <summary>
      /// Error el eje usado como lineal no es de clase lineal.
      /// </summary>
      IAEC002,
      /// <summary>
      /// Error el eje usado como rotatorio no es de clase rotatoria.
      /// </summary>
      IAEC003
    }

    #endregion //Exception
  }


  /// <summary>
  /// Configuración de un eje compilable lineal.
  /// </summary>
  public sealed class CompilableISOLinearAxis: CompilableISOAxis {


    /// <summary>
    /// Devuelve las unidades naturales del hacha lineal.
    /// </summary>
    public RalneVo.Base.LinearUnitsSystem Units { get { return this.linearMesUn; } }

    private RalneVo.Base.LinearUnitsSystem linearMesUn;

    /// <summary>
    /// Constructor para expertos, la dirección de este hacha debe ser real y en ningún caso
    /// una dirección virtual.
    /// </summary>
    /// <param name="ax"></param>
    /// <param name="cn"></param>
    /// <param name="ast"></param>
    internal CompilableISOLinearAxis(RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath ax, RalneVo.Base.AlbatrosOLEInterface.AlbyConfiguration cn, string ast):base(ax, cn, ast) {
      // The kind check runs after the base constructor, so a device of the wrong type reports
      // IAEC001 and only a correct type with the wrong kind reports IAEC002.
      if (device.AxKind != RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisKind.Linear)
        throw new CompilableISOAxisException(CompilableISOAxisExceptionCode.IAEC002);
      // Each linear axis keeps its own unit system; the linear record later requires X, Y and Z to
      // match.
      this.linearMesUn = this.device.LinearMU;
    }
  }


  /// <summary>
  /// Configuración de un eje compilable rotatorio.
  /// </summary>
  public sealed class CompilableISORotaryAxis: CompilableISOAxis {

    /// <summary>
    /// Tipo de unidades naturales soportadas por el hacha rotatoria.
    /// </summary>
    public RalneVo.Base.RotaryAxisMeasurementUnit Units { get { return this.rotaryMesUn; } }

    private RalneVo.Base.RotaryAxisMeasurementUnit rotaryMesUn;

    /// <summary>
    /// Constructor para expertos, la dirección de este hacha debe ser real y en ningún caso
    /// una dirección virtual.
    /// </summary>
    /// <param name="ax"></param>
    /// <param name="cn"></param>
    /// <param name="ast"></param>
    internal CompilableISORotaryAxis(RalneVo.Base.AlbatrosOLEInterface.AlbyConfigurationDevicePath ax, RalneVo.Base.AlbatrosOLEInterface.AlbyConfiguration cn, string ast):base(ax, cn, ast) {
      // As in the linear axis, a wrong type fails in the base constructor with IAEC001 first, and
      // only then a non-rotary kind gives IAEC003.
      if (device.AxKind != RalneVo.Base.AlbatrosOLEInterface.Devices.AlbyAxis.AxisKind.Rotary)
        throw new CompilableISOAxisException(CompilableISOAxisExceptionCode.IAEC003);
      // The rotary record later requires C and B to carry the same unit.
      this.rotaryMesUn=this.device.RotaryMU;
    }
  }


  /// <summary>
  /// Raised while building a head's axis records; the axis value tells real from virtual, for
  /// example VY for the Y axis of a virtual relationship.
  /// </summary>
  public class ISOAxesRecordException:Exception {

    /// <summary>
    /// Tipo usado para identificar que hacha encuentra el error de configuración.
    /// </summary>
    public enum Axis {
      /// <summary>
      /// Desconocido
      /// </summary>
      Unspecified,
      /// <summary>
      /// Eje real, lineal, x de la Linea definida como IsoId
      /// </summary>
      X,
      /// <summary>
      /// Eje real, lineal, y de la Linea definida como IsoId
      /// </summary>
      Y,
      /// <summary>
      /// Eje real, lineal, z de la Linea definida como IsoId
      /// </summary>
      Z,
      /// <summary>
      /// Eje real, Rotatorio, c de la Linea definida como IsoId
      /// </summary>
      C,
      /// <summary>
      /// Eje real, Rotatorio, b de la Linea definida como IsoId
      /// </summary>
      B,
      /// <summary>
      /// Eje virtual, lineal, x de la Linea definida como IsoId
      /// </summary>
      VX,
      /// <summary>
      /// Eje virtual, lineal, y de la Linea definida como IsoId
      /// </summary>
      VY,
      /// <summary>
      /// Eje virtual, lineal, z de la Linea definida como IsoId
      /// </summary>
      VZ,
      /// <summary>
      /// Eje virtual, Rotatorio, c de la Linea definida como IsoId
      /// </summary>
      VC,
      /// <summary>
      /// Eje virtual, Rotatorio, b de la Linea definida como IsoId
      /// </summary>
      VB
    }

    /// <summary>
    /// Tipo usado para identificar el problema que se ha encontrado.
    /// </summary>
    public enum Problem {
      /// <summary>
      /// El problema está asociado a la LineId, IsoId, AxisDevice.
      /// </summary>
      Path,
      /// <summary>
      /// El problema está asociado a la LineId, IsoId, AxisDevice existen pero no su tipo.
      /// </summary>
      Device,
      /// <summary>
      /// La secuencia de axis esta bien referenciada, LineId, IsoId, AxisDevice están
      /// correctamente especificados pero el tipo o la clase del eje no es la requerida.
      /// </summary>
      DeviceType,
      /// <summary>
      /// El problema está asociado a la LineId, IsoId, AxisDevice están existen pero lo que especifican
      /// es también referenciado por otra especificación, X_alb y VX_alb no pueden ser ambos la misma dirección.
      /// </summary>
      RepeatedPath,
      // names of another version (029's axes check), on the values they mean
      NotLinked = Path, MissingAlbyData = Device, InconsistentData = DeviceType, UnauthorizedAlbyData = RepeatedPath
    }


    /// <summary>
    /// Devuelve cual es el hacha responsable de la excepción.
    /// </summary>
    public Axis ConcernedAxis { get { return concernedAxis; } }
    /// <summary>
    /// Real axes map to X, Y, Z, C, B and virtual ones to the V-prefixed values of the same letter.
    /// </summary>
    private Axis concernedAxis;

    /// <summary>
    /// Devuelve el origen de la excepción.
    /// </summary>
    public Problem ProblemOrigin { get { return this.headerError; } }
    /// <summary>
    /// Device means the controller device lookup failed, DeviceType means the device exists but has
    /// the wrong axis type or kind.
    /// </summary>
    private Problem headerError;

    /// <summary>
    /// Constructor, excepción de la configuración de las direciones de los ejes asociada 
    /// a una cabeza, línea de ISOCNC.
    /// </summary>
    /// <param name="axs"></param>
    /// <param name="ph"></param>
    /// <param name="ex"></param>
    internal ISOAxesRecordException(Axis axs, Problem ph, Exception ex):base("", ex) {
      this.concernedAxis = axs;
      this.headerError = ph;
    }

  }
}
