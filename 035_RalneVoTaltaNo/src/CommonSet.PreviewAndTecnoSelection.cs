/*
 * Shows settings and preview dialogs through COM objects, opens technology selection dialogs, and
 * coordinates several running copies of the program through a shared ini file. The COM helpers
 * build an argument array and parameter modifiers in the shared fields args_thread,
 * modsValue_thread and mods_thread, call a COM method, and read the result from nRet_thread, so
 * two such calls must not overlap. A COM result counts as success only when its text parses to
 * zero. The technology selectors build a switch string ("/M", "/A", "/L", "/K" and others) and
 * pass it either to mCadViewTecno or to a local frmSetTecno dialog. WriteInstanceCAD picks a slot
 * number for this process, records it under the Process section, and then calls MasterInstanceCAD
 * to decide whether this copy is the master.
 */
using System;
using System.IO;
using System.Windows.Forms;

using System.Diagnostics;
using System.Threading;

namespace RalneVo.TaltaNo
{
  /// <summary>
  /// CADTECH: Impostazioni necessarie a tutte le classi
  /// </summary>
	internal static partial class CommonSet
	{
		// File: CADTECH - Impostazioni di esportazione
		internal static bool ExportSettings(SET_EXPORT oneExport, bool bDestroy, ref string szArgs)
		{
      // szArgs is cleared first, so every early return leaves the caller with an empty string.
      szArgs = string.Empty;
      oneExport.CreateCom("CadCstEdit.SetOutput.Export", false);
      if (oneExport._comObject == null ||
        oneExport._comObject.Instance == null)
				return false;

      // Visualizza form di impostazione per esportazione

      bool e = true;
      // Index 0 is a flag, which is true here, and index 1 is the string that the COM method
      // fills. The ref overload of PreviewSettings passes false in the same position.
      args_thread = new object[2] { e, szArgs };
      modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
      // This marks index 1 as by-reference so InvokeCOMMethod can write its output back into
      // args_thread[1]. Without it, szArgs would never receive a value.
      modsValue_thread[1] = true;
      mods_thread = new System.Reflection.ParameterModifier[1] { modsValue_thread };
      nRet_thread = oneExport._comObject.InvokeCOMMethod("SetParameters", args_thread, mods_thread);
      // The object may be destroyed before the output is read, because the result already sits in
      // args_thread and nRet_thread.
      if (bDestroy)
        oneExport.DestroyCom(false);

      // A null return from the invocation is treated as failure, and szArgs stays empty.
      if (nRet_thread == null)
        return false;

      if (args_thread[1] != null)
        szArgs = args_thread[1].ToString();

      // The result is converted through its text. Any parsed value other than zero makes the
      // method return false.
      long nRet = -1;
      long.TryParse(nRet_thread.ToString(), out nRet);
      if (nRet != 0)
        return false;

			return true;
		}



		// File: CADTECH - Impostazioni in anteprima
		internal static bool PreviewSettings(string szPathConfig, SET_IMPORT oneObject, bool bDestroy, string szArgs)
		{
			
      // The preview object is created here with an extra false argument, unlike the export object.
      oneObject.CreateCom("CadCstEdit.TxtPreview.Preview", false, false);
      if (oneObject._comObject == null ||
        oneObject._comObject.Instance == null)
				return false;

			// Costruzione argomenti
			string stArgs = "";

			// The /V switch is added only when the key is present and mModeKey is positive.
			if (mIsChiave && mModeKey > 0)
				stArgs = stArgs + " /V";
			
			// /L takes the current language from mCadLng when it exists, otherwise from
			// mCadSystem. /K always takes the system default language.
			stArgs = stArgs + " /L" + (mCadLng != null
					? mCadLng.GetLanguage()
					: mCadSystem.GetLanguage()) +
					" /K" + mCadSystem.GetDefaultLanguage();

			// Caller switches are appended after the language switches.
			if (!string.IsNullOrEmpty(szArgs))
				stArgs = stArgs + " " + szArgs;

			// Every "/M" in the combined text, including any inside szArgs, becomes a space. For
			// example, " /V /Lx /Ky /Mz" ends up as "/V /Lx /Ky  z" after the trim.
			stArgs = stArgs.Replace("/M", " ");
			stArgs = stArgs.Trim();
      

      // No modifier is marked here, so nothing is read back from the array. Only the numeric
      // result decides success.
      args_thread = new object[4] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stArgs };
      modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
      mods_thread = new System.Reflection.ParameterModifier[1] { modsValue_thread };
      nRet_thread = oneObject._comObject.InvokeCOMMethod("SetParameters", args_thread, mods_thread);
      if (bDestroy)
        oneObject.DestroyCom(false);

      if (nRet_thread == null)
				return false;

      long nRet = -1;
      long.TryParse(nRet_thread.ToString(), out nRet);
      if (nRet != 0)
				return false;

			return true;
		}



		// File: CADTECH - Impostazioni in anteprima
		internal static bool PreviewSettings(SET_IMPORT oneObject, bool bDestroy, ref string szArgs)
		{
      szArgs = string.Empty;
      oneObject.CreateCom("CadCstEdit.TxtPreview.Preview", false, false);
      if (oneObject._comObject == null ||
        oneObject._comObject.Instance == null)
				return false;

      // Visualizza form di impostazione per esportazione
      bool e = false;
      // The flag is false here, whereas ExportSettings passes true. Index 1 is again the
      // by-reference output string.
      args_thread = new object[2] { e, szArgs };
      modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
      modsValue_thread[1] = true;
      mods_thread = new System.Reflection.ParameterModifier[1] { modsValue_thread };
      nRet_thread = oneObject._comObject.InvokeCOMMethod("SetParameters", args_thread, mods_thread);
      if (bDestroy)
        oneObject.DestroyCom(false);

      if (nRet_thread == null)
				return false;


      if (args_thread[1] != null)
        szArgs = args_thread[1].ToString();


      long nRet = -1;
      long.TryParse(nRet_thread.ToString(), out nRet);
      if (nRet != 0)
				return false;

			return true;


		}

		// File: CADTECH - Impostazioni in anteprima
    internal static bool PreviewFromCAD(System.Windows.Forms.IWin32Window owner, string szFileMatrix, string szFileModel, string szEsclude, bool bDestroy, ref string szError)
    {
      // The method refuses without the command flag or a matrix file.
      if (!mClsPreview.bIsCommand || string.IsNullOrEmpty(szFileMatrix))
        return false;

      // An existing preview COM object is reused. A new one is created only when none exists, so
      // repeated previews share one instance unless bDestroy releases it.
      if (mClsPreview._comObject == null ||
        mClsPreview._comObject.Instance == null)
      {
        mClsPreview.CreateCom("CadCstEdit.TxtPreview.Preview", false, false);

        if (mClsPreview._comObject == null ||
          mClsPreview._comObject.Instance == null)
          return false;
      }


			// Costruzione argomenti
			string stArgs = "";

			if (mIsChiave && mModeKey > 0)
				stArgs = stArgs + " /V";

			stArgs = stArgs + " /L" + (mCadLng != null
					? mCadLng.GetLanguage()
					: mCadSystem.GetLanguage()) +
					" /K" + mCadSystem.GetDefaultLanguage();

			// Extra switches come from mClsPreview.stArgs rather than from a parameter.
			if (! string.IsNullOrEmpty(mClsPreview.stArgs))
				stArgs = stArgs + " " + mClsPreview.stArgs;

			stArgs = stArgs.Replace("/M", " ");
			stArgs = stArgs.Trim();


      szError = "";
      int nPos = 0;
      long nRet = -1; // Errore di chiamata 

      // It makes up to two attempts. The first passes matrix, model, switches and error (error at
      // index 3). The second drops the model (error at index 2). The loop stops at the first call
      // that returns a non-null result.
      for (short i = 0; i < 2; i++)
      {
        if (i == 0)
        {
          nPos = 3;
          args_thread = new object[4] { szFileMatrix, szFileModel, stArgs, szError };
        }
        else
        {
          nPos = 2;
          args_thread = new object[3] { szFileMatrix, stArgs, szError };

        }
        modsValue_thread = new System.Reflection.ParameterModifier(args_thread.Length);
        // Only the error slot is by-reference, so the COM method can return its message text
        // through it.
        modsValue_thread[nPos] = true;
        mods_thread = new System.Reflection.ParameterModifier[1] { modsValue_thread };
        nRet_thread = mClsPreview._comObject.InvokeCOMMethod("PreviewWithoutExchangeValues", args_thread, mods_thread);
        // With bDestroy the object is released once no further try follows.
        if (bDestroy && (nRet_thread != null || i != 0))
          mClsPreview.DestroyCom(false);

        // nRet is reset on each pass. If both attempts return null, it stays -1 and the method
        // returns false.
        nRet = -1;

        // A null result on the first pass just moves on to the second attempt. After the second,
        // szError is set to message 111.
        if (nRet_thread == null)
        {
          // Cambia nel primo caso con successivo
          if (i != 0)
            szError = LeggiMessaggio(111, false);
        }
        else
        {
          // The error text is taken from the slot for the signature that succeeded, before the
          // result code is parsed.
          if (args_thread[nPos] != null)
            szError = args_thread[nPos].ToString();

          long.TryParse(nRet_thread.ToString(), out nRet);
          break;
        }
      }
      if (nRet != 0)
        return false;

      return true;
    }






		// File: CADTECH - Selezione tecnologia
    internal static bool SelectTecno(System.Windows.Forms.IWin32Window owner, ref int nMac, ref int nGroup, ref int nSubGroup, ref int nTool, ref int nTipoTool,

			bool bEditMac, bool bEditGroup, bool bEditSubGroup, bool bEditTool, bool bEditTipoTool, short nSide, short nCode, short nCodeTipo, string stTecTip)
		{
			
			// A parameter-ready mCadTecno is required, plus either a view object or both local
			// technology flags set.
			if (mCadTecno == null || mCadTecno.StatePar == false ||
				(mCadViewTecno == null && (!mTecnoLocal ||  !mViewTecnoLocal)))
				return false;

			// Costruzione parametri
			string stParam = "/M" + mPrgUnit.ToString();
			// The /A part is added only for the view object. It holds the fitting number when
			// m_enFieldATTR is positive, otherwise the quoted lowercase fitting name, otherwise
			// "None".
			if (mCadViewTecno != null) 
				stParam = stParam + "/A" + (m_enFieldATTR > 0
						? mCadTecno.Attrezzaggio.ToString()
						: (m_enFieldATTRNAMED > 0 && ! string.IsNullOrEmpty(mCadTecno.AttrezzaNamed)
							? "\"" + mCadTecno.AttrezzaNamed.ToLowerInvariant() + "\""
							: "None"));

			// These switches are joined without separators. With only bEditMac true and nSide=1,
			// nCode=2, nCodeTipo=0, the text gains
			// "/MCTrue/GPFalse/SGFalse/ETFalse/TTFalse/X1/Y2/Z0".
			stParam = stParam +
				"/MC" + (bEditMac ? "True" : "False") +
			  "/GP" + (bEditGroup ? "True" : "False") +
				"/SG" + (bEditSubGroup ? "True" : "False") +
				"/ET" + (bEditTool ? "True" : "False") +
				"/TT" + (bEditTipoTool ? "True" : "False") +
        "/X"+nSide.ToString()+
        "/Y" + nCode.ToString() +
        "/Z" + nCodeTipo.ToString();
        if (!string.IsNullOrEmpty(stTecTip)) stParam = stParam + "/P" + stTecTip;
    
			// Leggi localizzazione in funzione della chiave
			if (mCadViewTecno != null)
			{
				// Language switches go only to the view object. The local form receives the string
				// without /L, /K or /V.
				stParam = stParam +
					" /L" + (mCadLng != null
						? mCadLng.GetLanguage()
						: mCadSystem.GetLanguage()) +
					" /K" + mCadSystem.GetDefaultLanguage();

				if (mIsChiave && mModeKey > 0)
					stParam = stParam + "/V";
			}
			// /Q is added when custom B is in use. /N is added only at professional level with
			// custom C in use.
			if (mClsTecno.bCustomB)          // B Interna in uso
				stParam = stParam + "/Q";
		  if (IsLevelProfessional(true) && mClsTecno.bCustomC)         // C Interna in uso
		    stParam = stParam + "/N";

		  if (mCadViewTecno != null)		// View Tecno
		  {
		    // The view object's own result and ref values are returned to the caller as they are.
		    return mCadViewTecno.SelectTecno(stParam, ref nMac, ref nGroup, ref nSubGroup, ref nTool, ref nTipoTool);
		  }
      else
      {
        // Carica file di lingua
        if (nIdMessMix == 0)
          nIdMessMix = mCadLng.OpenDll("CadMsgMix");
        // Visualizza Form Tecnologia localmente
        frmSetTecno frmTecno = new frmSetTecno();
        // The local form is preloaded with the current values and opened read-only. The ref values
        // are read back only after OK.
        frmTecno.CanWrite = false;
        frmTecno.SelectTecno(stParam, nMac, nGroup, nSubGroup, nTool, nTipoTool);
        bool bResult = (frmTecno.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK);
        if (bResult)
          bResult = frmTecno.SelectedTecno(ref nMac, ref nGroup, ref nSubGroup, ref nTool, ref nTipoTool);
        // Errors from Dispose are swallowed so the dialog result is still returned.
        try
        {
          frmTecno.Dispose();
          frmTecno = null;
        }
        catch { }
        return bResult;
      }

		}


	
		// File: CADTECH - Selezione parametri tecnologia

    internal static bool SelectParTecno(System.Windows.Forms.IWin32Window owner, ref string stParam)
		{
			// This is the same availability check as SelectTecno.
			if (mCadTecno == null || mCadTecno.StatePar == false ||
				(mCadViewTecno == null && (!mTecnoLocal || !mViewTecnoLocal)))
				return false;

			stParam = "";
			// Unlike SelectTecno, /A and the language switches are always included here, whichever
			// dialog is used.
			string stValue = "/M" + mPrgUnit.ToString() + "/A" + (m_enFieldATTR > 0
					? mCadTecno.Attrezzaggio.ToString()
					: (m_enFieldATTRNAMED > 0 && !string.IsNullOrEmpty(mCadTecno.AttrezzaNamed)
							? "\"" + mCadTecno.AttrezzaNamed.ToLowerInvariant() + "\""
							: "None"));


      stValue = stValue + " /L" + (mCadLng != null
        ? mCadLng.GetLanguage()
        : mCadSystem.GetLanguage()) +
        " /K" + mCadSystem.GetDefaultLanguage();

      if (mIsChiave && mModeKey > 0)
        stValue = stValue + "/V";

      if (mClsTecno.bCustomB)                             // B Interna in uso
        stValue = stValue + "/Q";
		  if (IsLevelProfessional(true) && mClsTecno.bCustomC)                            // C Interna in uso
		    stValue = stValue + "/N";

			// The outputs start at zero. If the dialog leaves the thickness at zero, the check
			// below fails.
			int nMac = 0;
			int nGroup = 0;
			int nSubGroup = 0;
			int nTool = 0;
			int nSpessMM = 0;

			if (mCadViewTecno != null)
			{
			  if (!mCadViewTecno.SelectParTecno(stValue, ref nMac, ref nGroup, ref nSubGroup, ref nTool, ref nSpessMM))
			    return false;
			}
      else
      {
        // Carica file di lingua
        if (nIdMessMix == 0)
          nIdMessMix = mCadLng.OpenDll("CadMsgMix");
        // Visualizza Form Tecnologia localmente
        frmSetTecno frmTecno = new frmSetTecno();
        frmTecno.CanWrite = false;
        frmTecno.SelectParTecno(stValue);
        bool bResult = (frmTecno.ShowDialog(owner) == System.Windows.Forms.DialogResult.OK);
        if (bResult)
          bResult = frmTecno.SelectedParTecno(ref nMac, ref nGroup, ref nSubGroup, ref nTool, ref nSpessMM);
        try
        {
          frmTecno.Dispose();
          frmTecno = null;
        }
        catch { }
        if (!bResult)
          return false;
      }
			
			// A positive thickness is required. Without it, stParam stays empty and the method
			// returns false.
			if (nSpessMM <= 0)
				return false;

			// The text lists only the levels that are set, separated by two spaces. For example,
			// nMac=3, nGroup=5, nSubGroup=0, nTool=0 and nSpessMM=18 give "M=3  P=5  S=18mm".
			if (nMac <= 0)
				stParam = "S=" + nSpessMM.ToString() + "mm";
			else if (nGroup <= 0)
				stParam = "M=" + nMac.ToString() + "  S=" + nSpessMM.ToString() + "mm";
			else if (nSubGroup <= 0 && nTool <= 0)
				stParam = "M=" + nMac.ToString() + "  P=" + nGroup.ToString() + "  S=" + nSpessMM.ToString() + "mm";
			else 
				stParam = "M=" + nMac.ToString() + "  P=" + nGroup.ToString() + "  G=" + nSubGroup.ToString() + "  T=" + nTool.ToString() + "  S=" + nSpessMM.ToString() + "mm";

			return true;
		}


		// File: CADTECH - Selezione numero di attrezzaggio
		internal static bool SelectAttrTecno(ref int numAttr, ref string nameAttr, ref string tecnoAdd)
		{
			// A fitting field must also be enabled, because m_enFieldATTR must not be zero.
			if (mCadTecno == null || mCadTecno.StatePar == false ||
				((mCadViewTecno == null && (!mTecnoLocal ||  !mViewTecnoLocal)) || m_enFieldATTR == 0))
				return false;

			// Local technology mode is rejected. Together with the check above, this guarantees
			// mCadViewTecno is non-null by the call below.
			if (mTecnoLocal)
				return false;

			// The caller's current fitting number goes in as /A, so the dialog can start from it.
			string stValue = "/M" + mPrgUnit.ToString() + "/A" + numAttr.ToString();


      stValue = stValue + " /L" + (mCadLng != null
        ? mCadLng.GetLanguage()
        : mCadSystem.GetLanguage()) +
        " /K" + mCadSystem.GetDefaultLanguage();

      if (mIsChiave && mModeKey > 0)
        stValue = stValue + "/V";

			if (!mCadViewTecno.SelectAttrTecno(stValue, ref numAttr, ref nameAttr, ref tecnoAdd))
				return false;

      // With numbered fittings, any non-negative number succeeds. Otherwise a non-empty name
      // succeeds with named fittings. As a last resort, a non-negative number still counts.
      if (m_enFieldATTR > 0 && numAttr >= 0)
        return true;

      if (m_enFieldATTRNAMED > 0 && ! string.IsNullOrEmpty(nameAttr))
				return true;

			return (numAttr >= 0);
		}



    #region --- FUNZIONI PER EVIDENZIARE ISTANZE PROGRAMMA

    // File: INIT: Whrite Instance App
    internal static bool WriteInstanceCAD(bool bAppLoad)
    {

      // The shared update ini in the config directory is opened once. If it fails to open,
      // mCadFileUpdate stays null.
      if (mCadFileUpdate == null && mCadSystem != null)
      {
        // Eseguo Update Ini File: In funzione del processo principale
        string sstPathIni = mCadSystem.GetDirCadCstConfig() + "CadCAD.Update.Ini";

        try
        {
          mCadFileUpdate = new CadLibrary.v2.CadIniFile(sstPathIni, true);
        }
        catch
        {
          mCadFileUpdate = null;
        }
      }

      int nPos = 0;
      int nID = 0;
      bool bMasterProcess = false;
      Process[] processes = null;

      // The slot is one plus the count of same-name processes with a lower Id. For example, with
      // Ids 900, 1200 and 1500 and the current process 1200, mNumInstance becomes 2 and
      // mAbsInstance becomes 3.
      if (bAppLoad)
      {
        // Azzero Numero istanze
        mAbsInstance = mNumInstance = 1;

        Process currentProcess = Process.GetCurrentProcess();
        mIdProcessInstance = currentProcess.Id;
        try
        {
          // Cerco gli altri processi di cad viewer
          processes = Process.GetProcessesByName(currentProcess.ProcessName);
          if (processes.Length > 1)
          {
            // bMasterProcess only records that other same-name processes are running.
            bMasterProcess = true;
            nID = Array.FindIndex(processes, delegate(Process p) { return p.MainWindowTitle != ""; });
            nPos = Array.FindIndex(processes, delegate(Process p) { return p.Id == mIdProcessInstance; });
            if (nPos >= 0)
            {
              mNumInstance = Array.FindAll(processes, delegate(Process p) { return p.Id < mIdProcessInstance; }).Length + 1;

            }
          }

          // With more than four copies running, the method gives up before touching the ini file.
          // Exceptions here leave both counts at 1.
          mAbsInstance = processes.Length;
          if (mAbsInstance > 4)
          {
            // Impossibile gestire
            return false;
          }

        }
        catch
        {
        }
      }
      // Without the ini file, only the master flags are computed, and the method reports false.
      if (mCadFileUpdate == null)
      {
        // Instanza Principale
        MasterInstanceCAD(false, true);
        return false;
      }

      // attende il processo precedente cede il posto
      while (true)
      {
        // The Ready/Init value acts as a cross-process lock. The first slot at load skips waiting,
        // and every other call polls every 15 ms until the stored value is not positive.
        if (bAppLoad && mNumInstance == 1)
          break;

        if (mCadFileUpdate.IniReadValueLong("Ready", "Init", 0) <= 0)
          break;

        System.Threading.Thread.Sleep(15);
      }

      // Init is set before the Process section is updated and cleared at the end, so other copies
      // wait in the loop above meanwhile.
      mCadFileUpdate.IniWriteValueString("Ready", "Init", "True");

      // For slot 1 at load, the Process section is reset when no other copy exists. Otherwise
      // slots 2 to 6 are scanned, and any whose stored Id (L) is not a running process has its P,
      // W and L entries blanked.
      if (bAppLoad && mNumInstance == 1)
      {
        // Parto da zero se non ho altri processi
        if (!bMasterProcess)
        {
          mCadFileUpdate.IniWriteValueString("Process", "", "");
        }
        else
        {
          // SE vi è uno slato
          for (nPos = 2; nPos <= 6; nPos++)
          {
            if (mCadFileUpdate.IniReadValueLong("Process", "P" + nPos.ToString(), -1) >= 0)
            {
              nID = (int)mCadFileUpdate.IniReadValueLong("Process", "L" + nPos.ToString(), -1);
              int nMaster = Array.FindIndex(processes, delegate(Process p) { return p.Id == nID; });

              if (nMaster < 0)
              {
                // Rimuovo il processo
                mCadFileUpdate.IniWriteValueString("Process", "P" + nPos.ToString(), "");
                mCadFileUpdate.IniWriteValueString("Process", "W" + nPos.ToString(), "");
                mCadFileUpdate.IniWriteValueString("Process", "L" + nPos.ToString(), "");
 
              }
            }

          }

        }
      }
      else if (bAppLoad)
      {
        // Instanza secondaria: verifico se sono in coda alla memoria
        if (mCadFileUpdate.IniReadValueLong("Process", "P" + mNumInstance.ToString(), -1) >= 0)
        {
          // Ricalcolo numero di istanze
          int nMaxPos = 0;
          // A secondary copy whose slot is already recorded moves past the highest recorded slot.
          // For example, slot 2 with slots 1 to 3 taken becomes slot 4.
          nPos = 6;
          while (nPos > 0)
          {
            if (mCadFileUpdate.IniReadValueLong("Process", "P" + nPos.ToString(), -1) >= 0)
            {
              nMaxPos = nPos;
              break;
            }
            nPos--;
          }
          if (mNumInstance <= nMaxPos)
          {
            // Aggiungo 
            mNumInstance = nMaxPos + 1;
          }
        }
      }
      try
      {
        // Tracing failures, such as reading StartTime, are ignored.
        System.Diagnostics.Trace.WriteLine("Mia Posizione: " + mNumInstance.ToString() +
          " Process: " + mIdProcessInstance.ToString() +
          " StartTime: " + System.Diagnostics.Process.GetCurrentProcess().StartTime.ToString(), "Init");
      }
      catch { }


      // The slot records P as 1 or 0 from bChangedIni, W as the main ini section and L as the
      // process Id. MasterInstanceCAD reads back the P and W entries.
      mCadFileUpdate.IniWriteValueLong("Process", "P" + mNumInstance.ToString(), (bChangedIni ? 1 : 0));
      mCadFileUpdate.IniWriteValueString("Process", "W" + mNumInstance.ToString(), sz_PrinefenIniMainSection);
      mCadFileUpdate.IniWriteValueLong("Process", "L" + mNumInstance.ToString(), mIdProcessInstance);


      MasterInstanceCAD(false, true);

      mCadFileUpdate.IniWriteValueString("Ready", "Init", "");

        return true;
    }

    // File: INIT: Calcola istanza MASTER
    internal static bool MasterInstanceCAD(bool onlyMac = true, bool bWrite = false)
    {
        // Without bWrite, the cached flags are returned: mMasterInstance when onlyMac is true, and
        // mMasterInstanceRel otherwise.
        if (!bWrite)
        {
            if (!onlyMac)
                return mMasterInstanceRel;
            return mMasterInstance;
        }
        // The process starts by assuming it is master and is demoted below. Slot 1 is always
        // master.
        mMasterInstance = true;
        mMasterInstanceRel = true;
        if (mNumInstance == 1)
            return true;

        // Cerco chi ha le stesse impostazioni ini maggiori di me
        if (mCadFileUpdate == null)
        {
            if (mNumInstance == 1)
                return true;

            // With no ini file, any slot after the first is not master.
            mMasterInstance = false;
            mMasterInstanceRel = false;
            return false;
        }

        // Cerco il master della istanza, in quanto non controllo quelle precedenti
        // Precedenti chiuse.
        for (int i = 1; i < mNumInstance; i++)
        {
            // Cerco le istanze da 1 a <
            int nChangedIni = (int)mCadFileUpdate.IniReadValueLong("Process", "P" + i.ToString(), -1);
            // An earlier recorded slot with the same section makes this copy not master. Rel is
            // cleared too when both changed-ini states match. For example, bChangedIni true with
            // an earlier P=1 clears both flags, while an earlier P=0 keeps Rel true.
            if (nChangedIni >= 0)
            {
                string stIni = mCadFileUpdate.IniReadValueString("Process", "W" + i.ToString(), "");
                if ((string.IsNullOrEmpty(stIni) && string.IsNullOrEmpty(sz_PrinefenIniMainSection)) ||
                    string.Compare(stIni, sz_PrinefenIniMainSection) == 0)
                {
                    // Master attuale non lo sono, controllo cosa aggiornare
                    mMasterInstance = false;

                    // Se si è identici per assoluto modifica slave, identici con assieme non modificati sono slave
                    if ((!bChangedIni && nChangedIni == 0) || (bChangedIni && nChangedIni > 0))
                        mMasterInstanceRel = false;
                }
            }
        }

        // The returned value is mMasterInstance, and mMasterInstanceRel is available through the
        // read-only call.
        return mMasterInstance;
    }

    #endregion
	}
}
