using System;
using ISOCNC.ISO.Instructions;
using RalneVo.Base;
using ISOCNC.TRC;
using ISOCNC.ISO.Instructions.Gs.Motion;

namespace ISOCNC.ISO
{
  /// <summary>
  /// Analysis is the default mode for a new consumer.
  /// </summary>
  public enum ExecutionMode { Excecution, Analysis, Step, Continuous = Excecution,
    Normal = Excecution, SingleStep = Step, SingleBlock = Step };  // names of another version (029)

  public abstract partial class ActionsConsumer : IDisposable
  {    
    protected ActionsPipe supplierActionsPipe;
    
    protected OperatingState operatingState = OperatingState.Unspecified;
    uint consumingLine = 0;
    protected ExecutionMode mode = ExecutionMode.Analysis;
    protected bool mdiModeEnabled = false;
    OperatingStateChangeHandler operatingStateChanged;    
    LineChangeHandler processedLineChanged;
    PointChangeHandler endPointChanged;

    /// <summary>
    /// The field is public, so callers can also invoke or overwrite the delegate directly, not only
    /// through the MDIEnabledChanged event.
    /// </summary>
    public ActionsConsumer.MDIEnabled_Change_Handler mdiEnabledChanged;
    public event MDIEnabled_Change_Handler MDIEnabledChanged
    {
      add { mdiEnabledChanged += value; }
      remove { mdiEnabledChanged -= value; }
    }

    protected uint ConsumingLine
    {
      set
      {
        // Returns early on an unchanged line so listeners are told only when the processed line
        // actually moves, never twice for the same value.
        if (value == consumingLine) return;
        consumingLine = value;        
        if (processedLineChanged != null)
        {
          LineChangeEventArgs e = new LineChangeEventArgs(value);
          processedLineChanged(this, e);
        }
      }
    }

    protected ISOCNC.ISO.Instructions.Gs.Motion.MotionGInstruction.PointStatus UpDatePoint
    {      
      set
      {        
        // Unlike ConsumingLine there is no equality check here, so every assignment notifies
        // listeners even when the point is the same as before.
        if (endPointChanged != null)
        {
          PointChangeEventArgs e = new PointChangeEventArgs(value);
          endPointChanged(this, e);
        }
      }
    }


    public virtual ExecutionMode Mode
    {
      get { return mode; }
      set { mode = value; }
    }


    /// <summary>
    /// Propiedad que indica si los ordenes de consumo vienen del MDI.
    /// Se utiliza para poder distinguir entre el fin de la ejecución del MDI y de la pieza
    /// </summary>
    public bool MDIModeEnabled
    {
      get { return mdiModeEnabled; }
      set
      {
        // The previous value is captured before assignment so OnMDIEnabled_Changed can compare it
        // and fire only on a real change.
        bool old = mdiModeEnabled;
        mdiModeEnabled = value;
        //Si ha cambiado notificarlo
        OnMDIEnabled_Changed(old);
      }
    }

    #region Construtor

    protected ActionsConsumer(ActionsPipe pipe)
	{
		// A null pipe is reported through the exception manager with the consumer's module id;
		// every later state call relies on the pipe being set.
		if(pipe == null)
    {
      throw new ArgumentNullException("pipe");
    }
    supplierActionsPipe = pipe;
  }
    #endregion
    /// <summary>
    /// Has no work of its own; derived consumers override it to release what they hold.
    /// </summary>
    public virtual void Dispose()
    {
    }

    #region states

    void ChangeOperatingState(OperatingState newOperatingState)
    {
      // The old state is kept so listeners receive both old and new values; an assignment of the
      // same state is stored but not reported.
      OperatingState oldOptState = operatingState;
      operatingState = newOperatingState;      
      if (oldOptState != newOperatingState) NotifyOperatingStateChange(oldOptState);      
    }

    


    public virtual void Start()
    {
      // Program initialization is requested from the pipe only on the first start out of
      // Unspecified and only outside MDI mode; resuming from Hold or Pending skips it.
      if (operatingState == OperatingState.Unspecified && !mdiModeEnabled)		
        supplierActionsPipe.AddProgramInitializationIfAvailable();
      
      // Calling Start while already Running is harmless, because ChangeOperatingState raises no
      // event when the state is unchanged.
      ChangeOperatingState(OperatingState.Running);
      
    }

    
    public virtual void Pending()
    {
      ChangeOperatingState(OperatingState.Pending);
    }

    /// <summary>
    /// Stop puts the consumer on Hold rather than ending it; End is what moves it to Arrested.
    /// </summary>
    public virtual void Stop()
    {      
      ChangeOperatingState(OperatingState.Hold);      
    }
		    
    public virtual void End()
    {
      ChangeOperatingState(OperatingState.Arrested);
    }
						
    public virtual void Unspecified()
    {
      ChangeOperatingState(OperatingState.Unspecified);
    }

    public virtual void SetPoint()
    {
      ChangeOperatingState(OperatingState.InSetPoint);
    }

    #endregion
        		    
    #region Behaviours

    public event OperatingStateChangeHandler OperatingStateChanged
    {
      add { operatingStateChanged += value; }
      remove { operatingStateChanged -= value; }
    }

    public event LineChangeHandler ProcessedLineChanged
    {
      add {processedLineChanged += value;}
      remove { processedLineChanged -= value; }
    }
    
    public event PointChangeHandler EndPointChanged
    {
      add { endPointChanged += value; }
      remove { endPointChanged -= value; }
    }    
		    

    
    private void NotifyOperatingStateChange(OperatingState oldState)
    {
      if (operatingStateChanged != null)
      {
        OperatingStateChangeEventArgs e =
          new OperatingStateChangeEventArgs(oldState, operatingState);

        operatingStateChanged(this, e);
      }
    }

    /// <summary>
    /// Metodo que lanza el evento cuando el valor de MDIModeEnabled cambia.
    /// We use a class just to avoid clutter sign overloadin with individual events
    /// </summary>
    /// <param name="prevMDIState"></param>
    private void OnMDIEnabled_Changed(bool prevMDIState)
    {
      // Both a real change and at least one subscriber are required, so setting the same MDI value
      // twice raises nothing.
      if(prevMDIState != mdiModeEnabled && mdiEnabledChanged != null)
      {
        MDIEnabled_Change_EventArgs e = new MDIEnabled_Change_EventArgs(prevMDIState,mdiModeEnabled);
        mdiEnabledChanged(this, e);
      }
    }

    public sealed class MDIEnabled_Change_EventArgs : EventArgs
    {
      private bool oldMDIState;
      private bool newMDIState;

      public bool OldMDIState
      {
        get { return oldMDIState; }
      }

      public bool NewMDIState
      {
        get { return newMDIState; }
      }

      public MDIEnabled_Change_EventArgs(bool oldState, bool newState)
      {
        oldMDIState = oldState;
        newMDIState = newState;
      }

      public override string ToString()
      {
        string oldStr = "OldMDIState: " + oldMDIState.ToString();
        string newStr = "NewMDIState: " + newMDIState.ToString();
        return "MDIEnabled_Change_EventArgs: " + oldStr + ", " + newStr;
      }
    }

    #endregion

    #region Intarfaz
    /// <summary>
    /// Interfaz utilizada por los consumidores que desean enviar mensajes de warning.
    /// Estos mensajes NO son excepciones, por tanto, adicionalmente no para el programa, 
    /// por lo que solo se le dejará informado de el warning para que actue en consecuencia.      
    /// La sobreescritura de la clase que lo implemente es libre segun la naturaleza de la simulación.
    /// Este interface estará conectado con los trozos de programa, para obtener información del warning
    /// para ello mandará el trozo de programa en si mismo y el numero de warning produdido en él.
    /// 
    /// Cada tipo de consumidor implementará esta clase de la forma que le sea más conveniente
    /// </summary>  
    public abstract class WarningManager
    {
      public abstract void NotifyWarning(Instruction instruction, WarningCode code);
      protected string GetWarningStr(Instruction instruction, WarningCode code)
      {
        // The text is the warning prefix, the instruction's IL value, the line separator and the
        // warning code name, concatenated in that order.
        return Resource.warningIn.gtxt() + instruction.IL.ToString() + Resource._line.gtxt()+ code.ToString();
      }
      
    }
    
    public enum WarningCode
    {
      ISOW001,
      ISOW002,
      ISOW003,
      ISOW004,
      ISOW005,
      ISOW006,
      ISOW007,
      ISOW008,
      ISOW009
    }

    public abstract class ActionsConsumerSettings { }
    #endregion
  }


}
