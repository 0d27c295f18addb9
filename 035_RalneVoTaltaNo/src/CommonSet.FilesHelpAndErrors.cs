/*
 * Provides the shared helpers for the CommonSet class: a debug log file, a few lookups of
 * configuration and help files, a labelled schema image, unique folder names, temporary files and
 * line counting. It also builds localized error messages and wraps task dialogs. The error path
 * runs from the piece's error record through ShowError and IsSpecialError to a CadTaskDialog
 * message box. MessageShow keeps its settings in the static CadTaskDialog.ShowTaskStruct, and it
 * consumes the shared mBtnMessage and msgVerifyChecked fields on each call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.DxfLibrary.v2;



namespace RalneVo.TaltaNo
{
  /// <summary>
  /// Condivisione dati e metodi comuni
  /// </summary>
  static partial class CommonSet
  {

    /// <summary>
    /// Appends one timestamped line to the log at sz_LanleRioLog. An empty log path turns logging
    /// off, and every file error is swallowed, so logging never interrupts the caller.
    /// </summary>
    internal static void AppendFileReport(string szLine)
    {
      if (String.IsNullOrEmpty(sz_LanleRioLog)) return;

      if (!File.Exists(sz_LanleRioLog))
      {
        // The header is created only when the file is missing and mNumInstance is at most 1. A
        // later instance that finds no file returns without writing anything, so it logs nothing
        // until the file exists.
        if (mNumInstance > 1) return;

        try
        {
          using (StreamWriter w = File.CreateText(sz_LanleRioLog))
          {
            w.WriteLine("-- LanleRio Report Begin for debug purpose X64 --");
            // The timestamp is the year, then the two-digit zero-padded month and day, then hour,
            // minute and second.
            w.WriteLine("--  " + "Date -> " + DateTime.Now.Year.ToString() + "/" +
              DateTime.Now.Month.ToString("00") + "/" + DateTime.Now.Day.ToString("00") + " " +
              DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" +
              DateTime.Now.Second.ToString("00"));
            w.WriteLine("-- LanleRio Report Begin for debug purpose X64 --");
          }
        }
        catch { return; }
      }
      // A call with an empty line only makes sure the header exists.
      if (String.IsNullOrEmpty(szLine)) return;
      try
      {
        using (StreamWriter w = File.AppendText(sz_LanleRioLog))
        {
          // The prefix is the timestamp, then " instance N", then ":section " when
          // sz_PrinefenIniMainSection is set, or a plain space otherwise. For example, instance 2
          // with section "Main" gives "... instance 2:Main text".
          w.WriteLine(DateTime.Now.Year.ToString() + "/" +
            DateTime.Now.Month.ToString("00") + "/" + DateTime.Now.Day.ToString("00") + " " +
            DateTime.Now.Hour.ToString("00") + ":" + DateTime.Now.Minute.ToString("00") + ":" +
            DateTime.Now.Second.ToString("00") +
            " instance " + mNumInstance.ToString() +
            (String.IsNullOrEmpty(sz_PrinefenIniMainSection) ? " " : ":" + sz_PrinefenIniMainSection + " ") +
            szLine);
        }
      }
      catch { }
    }


    /// <summary>
    /// Returns the first non-empty line of custom.txt in the custom config directory. A missing
    /// file, a read error or a file with only empty lines all give an empty string.
    /// </summary>
    internal static string LeggiVersioneCustom()
    {
      // The directory is joined without adding a separator, so GetDirCadCstConfig must already end
      // in one.
      string strVer = CommonSet.mCadSystem.GetDirCadCstConfig() + "custom.txt";
      if (!File.Exists(strVer)) return String.Empty;
      string strLine = String.Empty;
      try
      {
        using (StreamReader sr = new StreamReader(strVer))
        {
          while ((strLine = sr.ReadLine()) != null)
          {
            if (!String.IsNullOrEmpty(strLine)) return strLine;
          }
        }
      }
      catch { }
      return String.Empty;
    }

    /// <summary>
    /// Writes a copy of fromImage with stName drawn in blue as
    /// "&lt;stPath&gt;\&lt;stName&gt;_Schema.jpg" and returns that path. If the file already exists
    /// it is returned as is and nothing is redrawn. A failure creating the font or the bitmap
    /// returns null, while a failed save returns an empty string.
    /// </summary>
    internal static string CreateImageFile(string stPath, string stName, Image fromImage)
    {
      string stSchemaFilePath = stPath + @"\" + stName + "_Schema.jpg";
      if (File.Exists(stSchemaFilePath)) return stSchemaFilePath;
      Font tmpFont = null;
      Bitmap bmpHooking = null;
      try
      {
        tmpFont = new Font(FontFamily.GenericMonospace, 12, FontStyle.Bold, GraphicsUnit.Pixel);
        // The drawing is done on a new Bitmap copy, so fromImage itself is never changed.
        bmpHooking = new Bitmap(fromImage);
      }
      catch
      {
        if (null != tmpFont)
        {
          tmpFont.Dispose();
          tmpFont = null;
        }
        if (null != bmpHooking)
        {
          bmpHooking.Dispose();
          bmpHooking = null;
        }

        return null;
      }

      using (Graphics grpWork = Graphics.FromImage(bmpHooking))
      {

        AssignImageQuality(grpWork);

        using (SolidBrush c_SolidBrush = new SolidBrush(Color.Transparent))
        {

          // trovo la dimensione del testo da rappresentare
          // e calcolo il punto di inserimento
          using (Brush Text_Brouch = new SolidBrush(Color.Blue))
          {
            SizeF TextSize = grpWork.MeasureString(stName, tmpFont);
            // The text is centred. For example, a 200 px wide bitmap and an 80 px wide text give x
            // = 100 - 40 = 60.
            float x_ins = (float)(bmpHooking.Size.Width * 0.5 - TextSize.Width * 0.5);
            float y_ins = (float)(bmpHooking.Size.Height * 0.5 - TextSize.Height * 0.5);
            // If the text leaves no margin of more than 1 px, it is drawn inside a rectangle inset
            // 5 px from each edge so it can wrap. For example, a 250 px text on a 200 px bitmap
            // gives x = -25, so the rectangle path is used.
            if (x_ins > 1 && y_ins > 1)
            {
              grpWork.DrawString(stName, tmpFont, Text_Brouch, x_ins, y_ins, StringFormat.GenericDefault);
            }
            else
            {
              TextSize.Width = bmpHooking.Size.Width - 10;
              x_ins = 5;
              TextSize.Height = bmpHooking.Size.Height - 10;
              y_ins = 5;
              grpWork.DrawString(stName, tmpFont, Text_Brouch, new RectangleF(new PointF(x_ins, y_ins), TextSize));
            }
          }
        }
      }
      try
      {
        // Save errors are ignored here. Success is judged by File.Exists on the return line.
        bmpHooking.Save(stSchemaFilePath);
      }
      catch { }

      tmpFont.Dispose();
      tmpFont = null;
      bmpHooking.Dispose();
      bmpHooking = null;

      return (File.Exists(stSchemaFilePath) ? stSchemaFilePath : "");
    }

    /// <summary>
    /// Sets bicubic interpolation and anti-aliased grid-fit text rendering and leaves the other
    /// quality settings at their defaults. CreateImageFile uses it before drawing.
    /// </summary>
    internal static void AssignImageQuality(Graphics g)
    {
      g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.Default;
      g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
      g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
      g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Default;
      g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
    }

    internal static string FindHelpFile(string stPath, string stName)
    {
      // With no path, the search is by name only. Otherwise the CAD system searches the given
      // folder with an empty third argument.
      return String.IsNullOrEmpty(stPath) ? CommonSet.mCadSystem.FindHelpFile(stName) :
        CommonSet.mCadSystem.FindHelpFile(stPath, stName, "");
    }

    /// <summary>
    /// Finds the help file for custom function nFun, where nFun is an index into the semicolon list
    /// mNamesFunCst. For example, with "A;;C" index 2 gives "C", while index 1 is empty and returns
    /// "". The custom config Help folder is searched first and the standard one second.
    /// </summary>
    internal static string FindFunHelpFile(int nFun)
    {
      // nFun must also be below CadPezzo.MaxFunCst, even when the list has more entries.
      if (nFun < 0 || nFun >= CadPezzo.MaxFunCst || String.IsNullOrEmpty(mNamesFunCst)) return "";
      string[] szArray = mNamesFunCst.Split(new char[] { ';' });
      if (nFun >= szArray.GetLength(0)) return "";
      string stName = szArray[nFun];
      if (String.IsNullOrEmpty(stName)) return "";
      string helpFile = FindHelpFile(CommonSet.mCadSystem.GetDirCadCstConfig() + "Help", stName);
      if (!String.IsNullOrEmpty(helpFile)) return helpFile;
      return FindHelpFile(CommonSet.mCadSystem.GetDirCadConfig() + "Help", stName);
    }

    /// <summary>
    /// Finds help for operation nCop under Works\Esp\Operation as "Cop&lt;n&gt;", for example
    /// "Cop12". In custom mode it tries the custom directory first, by number and then by wASCII.
    /// The standard directory is then searched by number only.
    /// </summary>
    internal static string FindWorkHelpFile(Int16 nCop, string wASCII, bool isCustom)
    {
      if (nCop <= 0) return "";
      string strFile = String.Empty, strPath = String.Empty;
      if (isCustom)
      {
        strPath = CommonSet.mCadSystem.GetDirCadCstConfig() + "Works\\Esp\\Operation";
        strFile = FindHelpFile(strPath, "Cop" + nCop.ToString());
        if (String.IsNullOrEmpty(strFile) && !String.IsNullOrEmpty(wASCII))
          strFile = FindHelpFile(strPath, wASCII);
      }
      if (String.IsNullOrEmpty(strFile))
      {
        strPath = CommonSet.mCadSystem.GetDirCadConfig() + "Works\\Esp\\Operation";
        strFile = FindHelpFile(strPath, "Cop" + nCop.ToString());
      }
      return strFile;
    }

    /// <summary>
    /// Returns a folder name under szPath, not a full path, whose folder is either absent or empty.
    /// For example, if "Job" and "Job1" hold files and "Job2" is absent, the result is "Job2". It
    /// creates szPath but not the returned folder, and returns "" when an argument is empty or
    /// szPath cannot be created.
    /// </summary>
    internal static string UnicNameSolution(string szPath, string szName)
    {
      if (String.IsNullOrEmpty(szPath) || String.IsNullOrEmpty(szName)) return "";
      if (!CadUtily.CreateDirectory(szPath)) return "";

      string dir = szPath + @"\" + szName;
      int nCount = 0;

      while (Directory.Exists(dir))
      {
        // An existing empty folder is accepted and reused rather than skipped.
        if (CadUtily.IsEmptyDirectory(dir, "", true)) break;
        dir = szPath + @"\" + szName + (++nCount).ToString();
      }
      if (nCount != 0) return szName + nCount.ToString();
      return szName;
    }

    internal static string GetTempFile(string Prefix, string PathName = "", string stExtension = "")
    {
      // With no PathName, the CAD system's temporary directory is used.
      return CadUtily.GetTempFile(Prefix, String.IsNullOrEmpty(PathName) ?
          CommonSet.mCadSystem.GetDirTmp() : PathName, stExtension);
    }

    /// <summary>
    /// Counts the lines of a text file. When removeEmpty is true, zero-length lines are not
    /// counted, but lines holding only spaces still count. A missing file and a read error both
    /// return 0, the same as an empty file.
    /// </summary>
    internal static int ReadTextLines(string stPathName, bool removeEmpty = true)
    {
      if (String.IsNullOrEmpty(stPathName) || !File.Exists(stPathName)) return 0;
      // richiamo la funzione per aprire il file txt di input            
      int nLines = 0;
      try
      {
        using (StreamReader sr = new StreamReader(stPathName))
        {
          // A line is skipped only when it is empty and removeEmpty is set.
          while (!sr.EndOfStream) { if (!(String.IsNullOrEmpty(sr.ReadLine()) && removeEmpty)) nLines++; }
        }
      }
      catch { return 0; }
      return nLines;
    }

    /// <summary>
    /// Keeps only the space-separated tokens that start with "/t" and are longer than two
    /// characters. They are lowercased and joined by single spaces, so "/T /Tabc x /tx" gives
    /// "/tabc /tx".
    /// </summary>
    internal static string TestStringArgs(string stArgs)
    {
      if (string.IsNullOrEmpty(stArgs)) return "";
      string[] args = stArgs.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      string lstShow = string.Empty;
      // test per accodare eventuali args
      foreach (string s in args)
      {
        string st = s.ToLowerInvariant();
        if (st.Length > 2 && st.StartsWith("/t"))
        {
          // accetto solo elementi con nome esteso completo
          lstShow += st + " ";
        }
      }
      return lstShow.Trim();
    }

    /// <summary>
    /// Shows the first error stored on a piece. mActualPiece 0 selects mCadPiece and any other
    /// value selects mAuxPiece. Nothing is shown, and an empty string is returned, when that object
    /// is not a piece.
    /// </summary>
    internal static string ShowError(System.Windows.Forms.IWin32Window owner, short mActualPiece = 0,
        short numErr = 0, string szTitle = "", bool bVerbose = true)
    {
      if (mActualPiece == 0)
      {
        if (!mCadPiece.IsPiece) return string.Empty;
      }
      else
      {
        if (!mAuxPiece.IsPiece) return string.Empty;

      }
      string stAux = String.Empty;

      short nErr = 0;
      PieceOneError oErr = new PieceOneError();
      if (mActualPiece == 0)
      {
        nErr = mCadPiece.ErrorRead(0, ref oErr);
      }
      else
      {
        nErr = mAuxPiece.ErrorRead(0, ref oErr);

      }
      // The piece's own error number takes priority over numErr. Only when both are zero is
      // nothing shown.
      if (oErr.numError == 0 && numErr == 0) return "";
      // The piece error's stAux becomes the replacement text, and no leading line is added.
      return ShowError(owner, (oErr.numError != 0 ? oErr.numError : numErr), stAux, oErr.stAux, szTitle, bVerbose);
    }



    /// <summary>
    /// Builds the error text as an optional szAdd line, then message 294, the error number, " : "
    /// and the explanation. The dialog is shown only when bVerbose is set, but the built text is
    /// always returned.
    /// </summary>
    internal static string ShowError(System.Windows.Forms.IWin32Window owner, short numErr, string szAdd,
      string szRep, string szTitle = "", bool bVerbose = true)
    {
      short nErr = numErr;
      short iAux = 0;
      // GetMsgError fills iAux with the id used to read the localized explanation from the
      // nIdMessPiece namespace.
      string messageError = mCadPiece.GetMsgError(nErr, ref iAux);
      // leggo il messaggio di errore mediante gli id messaggi del namespace
      string explainError = LeggiMessaggio(nIdMessPiece, iAux, messageError, false);

      // determino in un unica stringa il messaggio di errore localizzato
      int custom = 97000 + nErr;
      // custom is taken from the original number first. IsSpecialError may then rewrite nErr to
      // ErrorFunCustom and clear szRep, and the rewritten number is the one shown in the text.
      bool bSpecial = IsSpecialError(ref nErr, ref szRep, ref explainError);
      string stAdd = String.IsNullOrEmpty(szAdd) ? String.Empty : szAdd + "\n";
      stAdd += LeggiMessaggio(294, false) + " " + nErr.ToString() + " : ";
      if (!String.IsNullOrEmpty(explainError))
      {
        // aggiorno lerrore con gli elementi desunti dalla stringa
        if (!String.IsNullOrEmpty(szRep))
        {
          // The &S placeholder is tried before %s, and only the first kind found is replaced. For
          // example, "File %s missing" with "a.dxf" gives "File a.dxf missing". With no
          // placeholder, the text becomes "... . (a.dxf)".
          if (explainError.IndexOf("&S") >= 0)
          {
            explainError = explainError.Replace("&S", szRep);
          }
          else if (explainError.IndexOf("%s") >= 0)
          {
            explainError = explainError.Replace("%s", szRep);
          }
          else
          {
            explainError += ". (" + szRep + ")";
          }
        }
        stAdd += explainError;
      }

      if (bVerbose)
      {
        CadTaskDialog.IsTrace = mDebugTrace;
        CadTaskDialog.TraceCategory = "Message";
        // The dialog with the help button is used only for special errors whose msgHelpWork file
        // exists. Any other error gets a Cancel-only dialog.
        if (!bSpecial || String.IsNullOrEmpty(msgHelpWork) || !File.Exists(msgHelpWork))
        {
          CadTaskDialog.MessageBox(
            owner,
            String.IsNullOrEmpty(szTitle) ? " " : szTitle,
            stAdd, "", "", "", "",
            eTaskDialogButtons.Cancel,
            LeggiMessaggio(300, false),
            eSysIcons.Warning,
            eSysIcons.None,
            (File.Exists(sz_LanleRioHelp) ? sz_LanleRioHelp : ""), custom.ToString()
            );
        }
        else
        {
          CadTaskDialog.Button1ImageIndex = eButtonIcons.Settings;
          CadTaskDialog.Button2ImageIndex = eButtonIcons.NoIcon;
          if (CadTaskDialog.MessageBox(
            owner,
            String.IsNullOrEmpty(szTitle) ? " " : szTitle,
            stAdd, "", "", "", "",
            eTaskDialogButtons.OKCancel,
            (!String.IsNullOrEmpty(msgNameWork) ? msgNameWork : "Help") + "\n" + LeggiMessaggio(300, false),
            eSysIcons.Warning,
            eSysIcons.None,
            (File.Exists(sz_LanleRioHelp) ? sz_LanleRioHelp : ""), custom.ToString()
            ) == DialogResult.OK)
          {
            // Help errors are swallowed, including a failed cast when owner is not a Control.
            try { Help.ShowHelp((Control)owner, msgHelpWork); }
            catch { }
          }
        }
        // The button icons are static, so they are reset so that later dialogs do not inherit the
        // Settings icon.
        CadTaskDialog.Button1ImageIndex = eButtonIcons.NoIcon;
        CadTaskDialog.Button2ImageIndex = eButtonIcons.NoIcon;
        CadTaskDialog.Button3ImageIndex = eButtonIcons.NoIcon;
      }
      return stAdd;
    }


    /// <summary>
    /// Handles the two custom error forms. It returns true and may change all three arguments. A
    /// number between ErrorFunCstIni and ErrorFunCstEnd gets its custom text appended and is
    /// rewritten to ErrorFunCustom.
    /// </summary>
    internal static bool IsSpecialError(ref short nErr, ref string stAux, ref String messageError)
    {
      // determino in un unica stringa il messaggio di errore localizzato
      string stAddWork = String.Empty;
      if (nErr >= CadPezzo.ErrorFunCstIni && nErr <= CadPezzo.ErrorFunCstEnd)
      {
        // nCustId is 1-based. Ids up to 500 read id 1000 + nCustId from nIdMessCstaux, so Ini + 4
        // gives nCustId 5 and message 1005. Ids 501 to 1000 read from nIdMessWorks, so 503 gives
        // 4503. Above 1000 nothing is read, and the number itself is appended.
        int nCustId = nErr - CadPezzo.ErrorFunCstIni + 1;
        if (nCustId <= 500) stAddWork = LeggiMessaggio(nIdMessCstaux, 1001 + nCustId - 1, string.Empty, false);
        else if (nCustId <= 1000) stAddWork = LeggiMessaggio(nIdMessWorks, 4501 + nCustId - 501, string.Empty, false);
        messageError += "\n" + (String.IsNullOrEmpty(stAddWork) ? nErr.ToString() : stAddWork) + ".";
        stAux = String.Empty;
        nErr = (short)CadPezzo.ErrorFunCustom;
        return true;
      }
      if (nErr == CadPezzo.ErrorCustom)
      {
        int nCustId = 0;
        // For ErrorCustom, stAux must hold the positive id. If it does not parse, stAux is kept,
        // but true is still returned.
        Int32.TryParse(stAux, out nCustId);
        if (nCustId > 0)
        {
          if (nCustId <= 500) stAddWork = LeggiMessaggio(nIdMessCstaux, 1001 + nCustId - 1, string.Empty, false);
          else if (nCustId <= 1000) stAddWork = LeggiMessaggio(nIdMessWorks, 4501 + nCustId - 501, string.Empty, false);
          messageError = ReplaceMultMessaggio(messageError, nCustId.ToString(), "");
          if (!String.IsNullOrEmpty(stAddWork)) messageError += "\n" + stAddWork;
          stAux = String.Empty;
        }
        return true;
      }
      return false;
    }


    internal static System.Windows.Forms.DialogResult MessageShow(IWin32Window owner, string text, string caption,
      string contest, System.Windows.Forms.MessageBoxButtons buttons,
      eSysIcons icon, bool bVerifyChk = false, string helpFilePath = "", string param = "")
    {
      // Both results are reset first, so the mVerifyChecked value after the call reflects only
      // this dialog.
      mVerifyChecked = false;
      mResultMessageShow = DialogResult.Ignore;
      char[] suffisso = new char[] { '.', ':', '!', '?' };
      CadTaskDialog.IsTrace = mDebugTrace;
      CadTaskDialog.TraceCategory = "Message";
      CadTaskDialog.ShowTaskStruct.Initialize();
      // The title loses any trailing '.', ':', '!' or '?'. Text and content that do not end in one
      // of these get a '.' added, so "Saved" becomes "Saved." and "Continue?" is unchanged.
      CadTaskDialog.ShowTaskStruct.Title = caption.TrimEnd(suffisso);
      CadTaskDialog.ShowTaskStruct.MainInstruction = text;
      if (!String.IsNullOrEmpty(text) && text.LastIndexOfAny(suffisso) != (text.Length - 1))
        CadTaskDialog.ShowTaskStruct.MainInstruction = String.Concat(CadTaskDialog.ShowTaskStruct.MainInstruction, ".");
      CadTaskDialog.ShowTaskStruct.Content = contest;
      if (!String.IsNullOrEmpty(contest) && contest.LastIndexOfAny(suffisso) != (contest.Length - 1))
        CadTaskDialog.ShowTaskStruct.Content = String.Concat(CadTaskDialog.ShowTaskStruct.Content, ".");
      // uso i DialogButton di default
      int nuovoPulsanteId1 = 0, nuovoPulsanteId2 = 0, nuovoPulsanteId3 = 0;
      // Each button style picks the message ids for the button labels. A style not listed here
      // keeps the buttons set by Initialize and gets no labels.
      if (buttons == MessageBoxButtons.OK)
      {
        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.OK;
        nuovoPulsanteId1 = 300;
      }
      else if (buttons == MessageBoxButtons.OKCancel)
      {
        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.OKCancel;
        nuovoPulsanteId1 = 300;
        nuovoPulsanteId2 = 301;
      }
      else if (buttons == MessageBoxButtons.YesNoCancel)
      {
        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.YesNoCancel;
        nuovoPulsanteId1 = 200;
        nuovoPulsanteId2 = 301;
      }
      else if (buttons == MessageBoxButtons.YesNo)
      {
        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.YesNo;
        nuovoPulsanteId1 = 200;
      }
      else if (buttons == MessageBoxButtons.RetryCancel)
      {
        // Retry/Cancel is shown as an OK/Cancel dialog labelled 201 and 301, and the result is
        // mapped back at the end.
        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.OKCancel;
        nuovoPulsanteId1 = 201;
        nuovoPulsanteId2 = 301;
      }
      else if (buttons == MessageBoxButtons.AbortRetryIgnore)
      {
        // Abort/Retry/Ignore uses the three Yes/No/Cancel slots labelled 301, 201 and 202. The
        // result mapping at the end turns Yes into Abort and No into Retry, turns Cancel into
        // Ignore, and turns every other result into Ignore.
        CadTaskDialog.ShowTaskStruct.Buttons = eTaskDialogButtons.YesNoCancel;
        nuovoPulsanteId1 = 301;
        nuovoPulsanteId2 = 201;
        nuovoPulsanteId3 = 202;
      }
      // Labels the caller put in mBtnMessage, separated by newlines, override the defaults. They
      // are cleared after use, so they apply to one call only.
      CadTaskDialog.ShowTaskStruct.DialogButtons = mBtnMessage;
      if (String.IsNullOrEmpty(CadTaskDialog.ShowTaskStruct.DialogButtons))
      {
        if (nuovoPulsanteId1 > 0) CadTaskDialog.ShowTaskStruct.DialogButtons = LeggiMessaggio(nuovoPulsanteId1, false).TrimEnd(suffisso);
        if (nuovoPulsanteId2 > 0) CadTaskDialog.ShowTaskStruct.DialogButtons += "\n" + LeggiMessaggio(nuovoPulsanteId2, false).TrimEnd(suffisso);
        if (nuovoPulsanteId3 > 0) CadTaskDialog.ShowTaskStruct.DialogButtons += "\n" + LeggiMessaggio(nuovoPulsanteId3, false).TrimEnd(suffisso);
      }
      mBtnMessage = String.Empty;
      CadTaskDialog.ShowTaskStruct.MainIcon = icon;
      if (bVerifyChk)
        CadTaskDialog.ShowTaskStruct.VerificationText =
          LeggiMessaggio((msgVerifyChecked > 0 ? msgVerifyChecked : 210), false).TrimEnd(suffisso);
      if (!String.IsNullOrEmpty(helpFilePath))
      {
        // aggiungo la coda con l'help
        CadTaskDialog.ShowTaskStruct.helpFilePath = helpFilePath;
        CadTaskDialog.ShowTaskStruct.param = param;
      }
      DialogResult r = CadTaskDialog.ShowTaskDialogBox(owner);
      msgVerifyChecked = 0;
      if (bVerifyChk && CadTaskDialog.VerificationChecked) mVerifyChecked = true;
      // The shared struct is cleared again so the next dialog starts clean.
      CadTaskDialog.ShowTaskStruct.Initialize();
      if (buttons == MessageBoxButtons.OK || buttons == MessageBoxButtons.OKCancel ||
        buttons == MessageBoxButtons.YesNoCancel || buttons == MessageBoxButtons.YesNo) return r;
      if (buttons == MessageBoxButtons.RetryCancel)
        return (r != DialogResult.OK ? DialogResult.Cancel : DialogResult.Retry);
      if (r == DialogResult.Cancel) return DialogResult.Ignore;
      if (r == DialogResult.Yes) return DialogResult.Abort;
      if (r != DialogResult.No) return DialogResult.Ignore;
      return DialogResult.Retry;
    }

    internal static System.Windows.Forms.DialogResult MessageShow(IWin32Window owner, string text, string caption,
      System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon, bool bVerifyChk = false)
    {
      // Forwards with no content and no help, so the icon goes through the MessageBoxIcon mapping
      // below.
      return MessageShow(owner, text, caption, "", buttons, icon, bVerifyChk, "", "");
    }

    internal static System.Windows.Forms.DialogResult MessageShow(IWin32Window owner, string text, string caption,
      string contest, System.Windows.Forms.MessageBoxButtons buttons,
      System.Windows.Forms.MessageBoxIcon icon, bool bVerifyChk = false, string helpFilePath = "", string param = "")
    {
      eSysIcons stIcon = eSysIcons.None;
      // Hand, which shares its value with Error and Stop, maps to Shield. Asterisk maps to
      // Information, Question to Question and Exclamation to Warning. Any other value gives no
      // icon.
      if (icon == MessageBoxIcon.Hand) stIcon = eSysIcons.Shield;
      if (icon == MessageBoxIcon.Asterisk) stIcon = eSysIcons.Information;
      else if (icon == MessageBoxIcon.Question) stIcon = eSysIcons.Question;
      else if (icon == MessageBoxIcon.Exclamation) stIcon = eSysIcons.Warning;
      return MessageShow(owner, text, caption, contest, buttons, stIcon, bVerifyChk, helpFilePath, param);
    }


    /// <summary>
    /// Converts a point relative to the FrmWorks form to screen coordinates when bAddApp is set. It
    /// then pulls the point back so that a window of rctFrm's size fits inside the working area of
    /// FrmWorks's screen.
    /// </summary>
    internal static System.Drawing.Point AdjustLocation(System.Drawing.Point pntHook, System.Drawing.Rectangle rctFrm, bool bAddApp = true)
    {
      System.Drawing.Point pAppPnt = System.Windows.Forms.Application.OpenForms["FrmWorks"].Location;

      System.Drawing.Point pntHook2 = new System.Drawing.Point(
        pntHook.X + (bAddApp ? pAppPnt.X : 0), pntHook.Y + (bAddApp ? pAppPnt.Y : 0));
      System.Drawing.Rectangle rect2 = Screen.FromHandle(Application.OpenForms["FrmWorks"].Handle).WorkingArea;
      // Moving X and Y without resizing lowers Right and Bottom by 5, which leaves a 5 px margin.
      rect2.X -= 5; rect2.Y -= 5;
      int nxMax = pntHook2.X + rctFrm.Width;
      int nyMax = pntHook2.Y + rctFrm.Height;
      if (nxMax <= rect2.Right && nyMax <= rect2.Bottom) return pntHook2;
      // Only the right and bottom edges are checked. For example, with Right 1915, a width of 400
      // and X 1700, the end is 2100, so X becomes 1515.
      if (nxMax > rect2.Right) pntHook2.X = (rect2.Right - rctFrm.Width);
      if (nyMax > rect2.Bottom) pntHook2.Y = (rect2.Bottom - rctFrm.Height);
      return pntHook2;
    }
  }
}
