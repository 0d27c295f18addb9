/*
 * Shows a splash and progress form on its own STA background thread and closes it from the calling
 * thread. Caption, close, pause, verbosity, context and progress-style settings must be set before
 * Show, because ShowThread copies them into the form once when it starts. Status and Progress then
 * pass straight through to the live form. Close resets the flags, posts the form's close, pumps
 * messages, aborts the thread and disposes the form. When closing is enabled, the FormClosing
 * handler catches a user close, may ask for confirmation, and sets RequestClose and RequestPause
 * for the working code to poll.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using System.Reflection;

using RalneVo.CadLibrary;
using RalneVo.DxfLibrary;
using RalneVo.CadOpti.v2;
using RalneVo.CadLabel;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDataWork.v2;


namespace RalneVo.TaltaNo  
{
  public class CadSplashScreen
  {
    internal static bool isActive = false;
    private static string _StatusInfo = "Caricamento in corso ....";
    internal static CadSplashForm MySplashForm = null;
    internal static Thread MySplashThread = null;

    // Proprietà interne
    internal static string CaptionInfo { get { return _captionInfo; } set { _captionInfo = value; } }
    internal static bool EnableClose { get { return _EnableClose; } set { _EnableClose = value; } }
    internal static bool EnablePause { get { return _EnablePause; } set { _EnablePause = value; } }
    internal static bool VerboseClose { get { return _VerboseClose; } set { _VerboseClose = value; } }
    internal static CommonSet.TASK_CONTEXT Context { get { return _context; } set { _context = value; } }
    internal static bool RequestClose { get { return _RequestClose; } set { _RequestClose = value; } }
    internal static bool RequestPause { get { return _RequestPause; } set { _RequestPause = value; } }
    internal static ProgressBarStyle ProgressStyle { get { return _ProgressStyle; } set { _ProgressStyle = value; } }
    internal static string Caption { get { return _Caption; } set { _Caption = value; } }
    /// <summary>
    /// The value is stored even when no form exists, so a status set before Show appears when
    /// ShowThread builds the form.
    /// </summary>
    internal static string Status { get { return _StatusInfo; } set { _StatusInfo = value; if (MySplashForm == null) return; MySplashForm.StatusInfo = value; } }
    /// <summary>
    /// Reads give 0 when there is no form. Writes are dropped when there is no form or when the
    /// style is not Continuous, as with Marquee.
    /// </summary>
    internal static int Progress { get { if (MySplashForm == null) return 0; return MySplashForm.ProgressInfo; } set { if (MySplashForm == null || ProgressStyle != ProgressBarStyle.Continuous) return; MySplashForm.ProgressInfo = value; } }
    
    // Proprietà private
    private static string _captionInfo = "";
    private static bool _EnableClose = false;
    private static bool _EnablePause = false;
    private static bool _VerboseClose = false;
    private static CommonSet.TASK_CONTEXT _context = CommonSet.TASK_CONTEXT.TASK_NONE;
    private static bool _RequestClose = false;
    private static bool _RequestPause = false;
    private static ProgressBarStyle _ProgressStyle = ProgressBarStyle.Continuous;
    private static string _Caption = "";

    public static Form Form { get { return MySplashForm; } }

    public static void Show()
    {
      // A second Show while a thread exists does nothing. Close must clear the field before a new
      // splash can start.
      if (MySplashThread != null) return;
      try
      {
        // Create a worker thread
        MySplashThread = new Thread(new ThreadStart(ShowThread));
        
        // Configure the new thread object
        MySplashThread.IsBackground = true;
        MySplashThread.Name = "SplashScreenThread";
        
        // The apartment state must be set before Start, because Windows Forms needs an STA thread
        // for its message loop.
        MySplashThread.SetApartmentState(ApartmentState.STA);

        // Start the thread
        MySplashThread.Start();
      }
      catch
      {
      }
      // This is set even if creating or starting the thread threw, since that exception is
      // swallowed.
      isActive = true;
    }
    public static void Close()
    {
      isActive = false;
      EnableClose = false;
      EnablePause = false;
      VerboseClose = false;
      CaptionInfo = "";
      if (MySplashThread == null && MySplashForm == null) return;
      if (MySplashForm != null)
      {
        if (EnableClose)
          MySplashForm.FormClosing -= MySplashForm_FormClosing;
        
        try
        {
          // The form belongs to the splash thread's message loop, so Close is posted there; if
          // the form has no handle yet, the exception is swallowed. Posted, not waited for: under
          // Mono the form of a splash thread aborted before its loop ran stays, and a wait on it
          // never ends.
          MySplashForm.BeginInvoke(new MethodInvoker(MySplashForm.Close));
        }
        catch
        {
        }
        // Pumping messages and then waiting half a second gives the posted Close time to run
        // before the thread is aborted.
        Application.DoEvents();
        Thread.Sleep(500);
      }
      if (MySplashThread != null)
      {
        try
        {
          // Any exception from Abort is swallowed, and finally still clears the field so a later
          // Show can start again.
          MySplashThread.Abort();
        }
        catch
        {
        }
        finally
        {
          MySplashThread = null;
        }
      }
      if (MySplashForm != null)
      {
        try
        {
          MySplashForm.Dispose();
        }
        catch
        {
        }
        try
        {
          MySplashForm = null;
        }
        catch
        {
        }
      }
    }

    /// <summary>
    /// This runs on the splash thread. MySplashForm is assigned only here, so it can still be null
    /// right after Show returns, and early Status or Progress writes only reach the stored fields.
    /// </summary>
    private static void ShowThread()
    {
      MySplashForm = new CadSplashForm();
      MySplashForm.CaptionInfo = CaptionInfo;
      MySplashForm.StatusInfo = _StatusInfo;
      
      
      MySplashForm.ControlBox = EnableClose;
      // panel1 shows for close without pause and panel2 for close with pause. Neither shows when
      // closing is disabled.
      MySplashForm.panel1.Visible = (EnableClose && !EnablePause);
      MySplashForm.panel2.Visible = (EnableClose && EnablePause);
      MySplashForm.progBar.Style = ProgressStyle;
      // A Continuous bar starts at 3, a Marquee bar at 0.
      MySplashForm.ProgressInfo = ProgressStyle == ProgressBarStyle.Marquee ? 0 : 3;

      if (EnableClose)
        MySplashForm.FormClosing += new System.Windows.Forms.FormClosingEventHandler(MySplashForm_FormClosing);
      
      // This blocks the splash thread until the form closes or the thread is aborted.
      Application.Run(MySplashForm);
    }

    private static void MySplashForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      e.Cancel = false;
      if (MySplashForm == null) return;
      // Only user-initiated closes, with closing enabled and no close already requested, are
      // intercepted. All other closes go ahead because Cancel stays false.
      if (MySplashForm.inClose != CloseReason.UserClosing || RequestClose || !EnableClose) return;
      // The form stays open, and the close request is signalled through the static flags instead.
      e.Cancel = true;
      // When VerboseClose is off, the close counts as confirmed without asking. Otherwise it
      // starts at No until the user answers.
      DialogResult iRet = !VerboseClose ? DialogResult.Yes : DialogResult.No;
      if (VerboseClose)
      {
        // The wording depends on whether a pause was requested on the form, whether pausing is
        // enabled, or neither.
        if (MySplashForm.bReqPause)
          iRet = CommonSet.MessageShow(MySplashForm, CommonSet.LeggiMessaggio(576, false) + "\n" + CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        else if (EnablePause)
          iRet = CommonSet.MessageShow(MySplashForm, CommonSet.LeggiMessaggio(578, false) + "\n" + CommonSet.LeggiMessaggio(229, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        else
          iRet = CommonSet.MessageShow(MySplashForm, CommonSet.LeggiMessaggio(232, false), CommonSet.m_stCommandCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
      }
      if (iRet == DialogResult.Yes)
      {
        string stOut = "";
        // In the optimize context the stop is also sent to the optimizer's COM object as "REQUEST
        // STOP#".
        if (Context == CommonSet.TASK_CONTEXT.TASK_OPTIMIZE)
        {
          stOut = "REQUEST STOP";
          stOut += "#";//separatore dei parametri
          
          CommonSet.mClsOptimize._comObject.OnEventFromClient(stOut);
        }
        // The worker polls these flags. The buttons are disabled so that no second request can be
        // made.
        RequestClose = true;
        RequestPause = MySplashForm.bReqPause;
        MySplashForm.cmdCancel.Enabled = false;
        MySplashForm.cmdStop.Enabled = false;
        MySplashForm.cmdPause.Enabled = false;
      }
    }
  }
}
