using RalneVo.Base.Compiler;

namespace ISOCNC.ISO.GPLMacros {

  /// <summary>
  /// Macro de asignación de la velocidad de avance sobre una secuencia lineal compilable.
  /// </summary>
  public sealed partial class SETVELI: GPLMacro {

    private CompilableLinearISOAxesSequence axesSequence;
    private CompilableDouble feedRate;

    /// <summary>
    /// Indica si la velocidad de avance está asignada.
    /// </summary>
    public bool FeedRateAssigned { get { return this.feedRate != null; } }

    /// <summary>
    /// Asigna la velocidad de avance.
    /// </summary>
    public double FeedRate {
      set {
        if (this.feedRate == null)
          this.feedRate = new CompilableDouble();
        // The cast replaces the object created just above, so the value assigned here is what the
        // macro keeps.
        this.feedRate = (CompilableDouble)value;
      }
    }

    /// <summary>
    /// Deja la velocidad de avance sin asignar.
    /// </summary>
    public void UnassigneFeedRate() {
      // After this call FeedRateAssigned reports false until FeedRate is set again.
      this.feedRate = null;
    }

    /// <summary>
    /// Constructor sin velocidad de avance asignada.
    /// </summary>
    /// <param name="dictionary"></param>
    /// <param name="location"></param>
    /// <param name="instruction"></param>
    /// <param name="sequence"></param>
    public SETVELI(GPLMacrosDictionary dictionary, GPLMacro.GPLMacroLocation location, ISOCNC.ISO.Instructions.Instruction instruction, CompilableLinearISOAxesSequence sequence) : this(dictionary, location, instruction, sequence, (CompilableDouble)null) {}
  }


  public sealed partial class FRET: GPLMacro {
  }


  /// <summary>
  /// Macro de asignación de la cota de un eje compilable.
  /// </summary>
  public sealed partial class SETQUOTE: GPLMacro {

    private ISOCNC.ISO.Axes.CompilableISOAxis axis;
    private CompilableDouble quote;

    private double Quote {
      // Reading or writing throws if no quote object has been set.
      get { return this.quote.Value; }
      set { this.quote.Value = value; }
    }
  }
}
