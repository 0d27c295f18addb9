/*
 * Hosts a docked 3D simulator component and passes commands from the rest of the application to
 * it, showing a message box when a call returns false. At construction it empties the tool folder
 * named in an ini file, then creates the component and subscribes to its events. It keeps the last
 * speed and resolution that were applied successfully, and reapplies them after settings are read
 * or saved. Each change to these values, and each execution-timer report, is passed to
 * UpdateSimulInfo subscribers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
//
using DevComponents.DotNetBar;
using RalneVo.SelveZo;
using RalneVo.ClassLibraries;

namespace RalneVo.WSC.v2
{
  /// <summary>
  /// Control hosting the 3D machining simulator.
  /// </summary>
  public class SimulatorCtrl : System.Windows.Forms.Control
  {
    #region import_dll
    /// <summary>
    /// Win32 call that reads one key from an ini file and falls back to the given default when the
    /// key is missing.
    /// </summary>
    [DllImport("kernel32")]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    #endregion

    #region Control Declaration
    private RalneVo.SelveZo.Simulator  Simul3D;
    #endregion

    #region Internal Variable
    private System.ComponentModel.IContainer components = null;
    
    /// <summary>
    /// Last resolution and speed accepted by the simulator, starting at 4 and 1; they change only
    /// when CmdResolution or CmdSetSpeed succeeds.
    /// </summary>
    private int _resolutionBackup = 4;
    private int _speedBackup = 1;
    private UpdateSimulInfoDel updateSimulInfoHandler = null;
    #endregion

    #region Construction/Destruction
    public SimulatorCtrl()
    {
      // Runs before InitializeComponent, so the tool folder is emptied before the simulator
      // component exists; the static ModuleNumber is also set before that instance is created.
      this.Reset3DOutfit();

      RalneVo.SelveZo.Simulator.ModuleNumber  = 1;
			InitializeComponent();
			Simul3D.onMachineStateChange        +=new Simulator.OnMachineStateChangeHandler(Simul3D_onMachineStateChange);
			Simul3D.onExecutionTimerEnd					+=new Simulator.OnExecutionTimerEndHandler(Simul3D_onExecutionTimerEnd);

			// A load failure is only reported; construction goes on and the control is still
			// created.
			if(this.Simul3D.LoadingStatus != RalneVo.SelveZo.Simulator.LoadingState.OK){
				MessageBoxEx.Show("SelveZo component not loaded: "+this.Simul3D.LoadingStatus.ToString());
			}
	}
    #endregion

    #region Event
    internal event UpdateSimulInfoDel UpdateSimulInfo
    {
      add { updateSimulInfoHandler += value; }
      remove { updateSimulInfoHandler -= value; }
    }
    #endregion

    #region Properties
    internal int State
    {
      get { return this.Simul3D.Status; }
    }

	internal int SpeedSimulation
	{
	  get { return this.Simul3D.Speed; }
	}

	internal int Resolution
	{
		get { return this.Simul3D.Resolution; }
	}
    #endregion

    #region Private Function
    private void Reset3DOutfit()
    {
      StringBuilder literal = new StringBuilder(255);
      // The returned length is discarded; the value is read into a buffer of at most 255
      // characters and comes from Simul3D.ini in the system directory.
      _ = GetPrivateProfileString("MODEL", "ToolPath", "[SYSTEM]\\SimulModel\\Tools\\", literal, 255, ClassLibraries.PrinefenIni.GetDirSystem() + "\\Simul3D.ini");
      string sPath = literal.ToString();
      // The placeholder "[SYSTEM]" is replaced, so the default becomes the system directory
      // followed by \SimulModel\Tools\.
      sPath = sPath.Replace("[SYSTEM]", RalneVo.ClassLibraries.PrinefenIni.GetDirSystem());

      if (System.IO.Directory.Exists(sPath))
      {
        // Only the files directly in the folder are deleted; subfolders and their contents stay. A
        // missing folder is skipped.
        string[] sFileNames = System.IO.Directory.GetFiles(sPath);
        foreach (string file in sFileNames)
          System.IO.File.Delete(file);
      }
    }

    private void Simul3D_onExecutionTimerEnd(object sender, Simulator.OnExecutionTimerEndArgs exeTimeEA)
    {
      TimeSpan exeTime = exeTimeEA.ExeTime;
      // Days > 1 drops any reading of two days or more, and subscribers are not notified for it.
      if (exeTime.Days > 1)
        return;

      // The time is passed in seconds: 1500 ms becomes 1.5.
      if (updateSimulInfoHandler != null)
        updateSimulInfoHandler(this.Simul3D.Precision, this.Simul3D.FrameRate, this.Simul3D.Resolution, this.Simul3D.Speed, exeTimeEA.ExeTime.TotalMilliseconds / 1000d);
    }

    private void Simul3D_onMachineStateChange(object sender, Simulator.OnMachineStateChangeArgs macStatusEA)
    {
    }
    #endregion

    #region Internal Function
    /// <summary>
    /// The ref argument is replaced by a new object, so whatever the caller passed is discarded.
    /// Reading the settings also reapplies the saved speed and resolution and notifies subscribers
    /// with a time of 0.
    /// </summary>
    internal void LoadSimulSettings(ref Simul3D_Settings _simulSett)
    {
      _simulSett = new Simul3D_Settings();
      _simulSett.TimerManagementEnabled = this.Simul3D.TimerManagementEnabled;
      _simulSett.ToolsLoadingManagementEnabled = this.Simul3D.ToolsLoadingManagementEnabled;
      _simulSett.SpeedManagementEnabled = this.Simul3D.SpeedManagementEnabled;
      _simulSett.TimerPeriod = this.Simul3D.TimerPeriod;
      _simulSett.FrameRate = this.Simul3D.FrameRate;
      _simulSett.AALevel = this.Simul3D.AALevel;
      _simulSett.BufferType = this.Simul3D.BufferType;
      _simulSett.ToolOrthoTolerance = this.Simul3D.ToolOrthoTolerance;
      _simulSett.Precision = this.Simul3D.Precision;
      _simulSett.CollisionsManagementEnabled = this.Simul3D.CollisionsManagementEnabled;
      _simulSett.CollisionsHighlightManagementEnabled = this.Simul3D.CollisionsHighlightManagementEnabled;
      _simulSett.CollisionsColor = this.Simul3D.CollisionsColor;

      this.Simul3D.SetSpeed(_speedBackup);
      this.Simul3D.SetResolution(_resolutionBackup);

      if (updateSimulInfoHandler != null)
        updateSimulInfoHandler(this.Simul3D.Precision, this.Simul3D.FrameRate, this.Simul3D.Resolution, this.Simul3D.Speed, 0);
    }

    /// <summary>
    /// Copies all twelve settings to the component before saving; if any step throws, the method
    /// returns false, and the settings already assigned stay on the component.
    /// </summary>
    internal bool SaveSimulSetting(Simul3D_Settings _simulSett)
    {
      try
      {
        this.Simul3D.TimerManagementEnabled = _simulSett.TimerManagementEnabled;
        this.Simul3D.ToolsLoadingManagementEnabled = _simulSett.ToolsLoadingManagementEnabled;
        this.Simul3D.SpeedManagementEnabled = _simulSett.SpeedManagementEnabled;
        this.Simul3D.TimerPeriod = _simulSett.TimerPeriod;
        this.Simul3D.FrameRate = _simulSett.FrameRate;
        this.Simul3D.AALevel = _simulSett.AALevel;
        this.Simul3D.BufferType = _simulSett.BufferType;
        this.Simul3D.ToolOrthoTolerance = _simulSett.ToolOrthoTolerance;
        this.Simul3D.Precision = _simulSett.Precision;
        this.Simul3D.CollisionsManagementEnabled = _simulSett.CollisionsManagementEnabled;
        this.Simul3D.CollisionsHighlightManagementEnabled = _simulSett.CollisionsHighlightManagementEnabled;
        this.Simul3D.CollisionsColor = _simulSett.CollisionsColor;

        // The result of SaveSettings is what the caller receives, unless a later step throws.
        bool rr = this.Simul3D.SaveSettings();

        // Speed and resolution are reapplied from the saved values after the save, as in
        // LoadSimulSettings.
        this.Simul3D.SetSpeed(_speedBackup);
        this.Simul3D.SetResolution(_resolutionBackup);

        if (updateSimulInfoHandler != null)
          updateSimulInfoHandler(this.Simul3D.Precision, this.Simul3D.FrameRate, this.Simul3D.Resolution, this.Simul3D.Speed, 0);
        return (rr);
      }
      catch
      {
        return (false);
      }
    }

    internal void CmdStart()
    {
      if (this.Simul3D.Start() == false)
        MessageBox.Show("Start request failed");
    }

    internal void CmdStop()
    {
      if (this.Simul3D.Stop() == false)
        MessageBox.Show("Stop request failed");
    }

    internal void CmdEnd()
    {
      if (this.Simul3D.End() == false)
        MessageBox.Show("End request failed");
    }

    internal void CmdLoadTools()
    {
      if (this.Simul3D.UpdateOutfit() == false)
        MessageBox.Show("Outfit update request failed");
    }

    internal void CmdLoadCollisions()
    {
      if (this.Simul3D.UpdateCollisions() == false)
        MessageBox.Show("Collisions update request failed");
    }

    /// <summary>
    /// The saved resolution changes only when the simulator accepts the value; subscribers get the
    /// requested value instead of one read back from the component.
    /// </summary>
    internal bool CmdResolution(int resolution)
    {
			if (this.Simul3D.SetResolution(resolution) == false)
			{
				MessageBox.Show("Set LOW Resolution request failed");
				return (false);
			}
			_resolutionBackup = resolution;	

			if (updateSimulInfoHandler != null)
				updateSimulInfoHandler(this.Simul3D.Precision, this.Simul3D.FrameRate, resolution, this.Simul3D.Speed, 0);

			return (true);
    }

    /// <summary>
    /// Like CmdResolution: the saved speed changes only on success, and subscribers get the
    /// requested value.
    /// </summary>
    internal void CmdSetSpeed(int speed)
    {
      if (this.Simul3D.SetSpeed(speed) == false)
      {
        MessageBox.Show("Set 1x speed request failed");
        return;
      }
      _speedBackup = speed;

      if (updateSimulInfoHandler != null)
        updateSimulInfoHandler(this.Simul3D.Precision, this.Simul3D.FrameRate, this.Simul3D.Resolution, speed, 0);
    }

    internal void CmdUp()
    {
      // The six view commands differ only in the first two ChangeView arguments; the other four
      // are zero in each.
      if (this.Simul3D.ChangeView(90,0,0,0,0,0) == false)
        MessageBox.Show("Change view to Up view failed");
    }

    internal void CmdDown()
    {
      if (this.Simul3D.ChangeView(-90, 0, 0, 0, 0, 0) == false)
        MessageBox.Show("Change view to Down view failed");
    }

    internal void CmdFront()
    {
      if (this.Simul3D.ChangeView(0, 0, 0, 0, 0, 0) == false)
        MessageBox.Show("Change view to Front view failed");
    }

    internal void CmdRear()
    {
      if (this.Simul3D.ChangeView(180, 180, 0, 0, 0, 0) == false)
        MessageBox.Show("Change view to Rear view failed");
    }

    internal void CmdLeft()
    {
      if (this.Simul3D.ChangeView(0, 90, 0, 0, 0, 0) == false)
        MessageBox.Show("Change view to Left view failed");
    }

    internal void CmdRight()
    {
      if (this.Simul3D.ChangeView(0, -90, 0, 0, 0, 0) == false)
        MessageBox.Show("Change view to Right view failed");
    }

    internal void CmdDefaultView()
    {
      if (this.Simul3D.DefaultView() == false)
        MessageBox.Show("Default view setting failed");
    }

    internal void CmdOpenModel()
    {
      if (this.Simul3D.LoadWorld() == false)
        MessageBox.Show("Workspace loading failed");
    }

    internal void CmdCloseModel()
    {
      if (this.Simul3D.UnloadWorld() == false)
        MessageBox.Show("Workspace unloading failed");
    }
    #endregion

    #region Protected Member

    /// <summary>
    /// Only the components container is released here; the simulator is a child in Controls and is
    /// disposed by base.Dispose.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.Simul3D = new RalneVo.SelveZo.Simulator();
            this.SuspendLayout();
            // 
            // Simul3D
            // 
            this.Simul3D.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Simul3D.Location = new System.Drawing.Point(0, 0);
            this.Simul3D.Name = "Simul3D";
            this.Simul3D.Size = new System.Drawing.Size(400, 300);
            this.Simul3D.Status = 0;
            this.Simul3D.TabIndex = 0;
            // 
            // SimulatorCtrl
            // 
            this.Controls.Add(this.Simul3D);
            this.Size = new System.Drawing.Size(400, 300);
            this.Text = "SimulatorForm";
            this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// Signature of UpdateSimulInfo; time is an execution time in seconds, and is 0 when the call
    /// comes from a settings or speed/resolution change.
    /// </summary>
    internal delegate void UpdateSimulInfoDel(double precision, int frameRate, int resolution, int speed, double time);
  }
}
