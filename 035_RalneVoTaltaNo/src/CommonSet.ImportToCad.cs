/*
 * Drives external COM components through a late-bound InvokeCOMMethod call that takes an object
 * array of arguments plus a ParameterModifier marking which slots are by-reference; after each
 * call the updated values are read back from that same array. Through it the code reads the
 * optimizer's last error, produces a preview matrix, passes settings to an import component,
 * probes which import entry accepts a file, and runs the import, tracking the extra program files
 * it reports. The static fields args_thread, modsValue_thread, mods_thread and nRet_thread are
 * shared by every call, so each method fills them just before invoking and reads them right after.
 * A null result counts as a failed call, and several methods then retry the same method name with
 * a shorter argument list. Entries of mArrImport get their COM object created on demand and
 * optionally destroyed after use.
 */
using System; using System.Collections.Generic; using System.IO; using System.Reflection; using System.Text; using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadPiece.v2;
using RalneVo.TaltaNo.Properties;

namespace RalneVo.TaltaNo {
   internal static partial class CommonSet { // classe di comodo per eventuali routine/variabili comuni...

      /// <summary>
      /// Asks for error ID 0 with a throwaway error structure and context string, and returns true
      /// whenever the reported error code is nonzero.
      /// </summary>
      internal static bool GetOptimizeError() {
         PieceOneError stcErr; stcErr = new PieceOneError(); string msgContext = cStringEmpty;
         return (GetOptimizeError(0, ref stcErr, ref msgContext) == 0) ? false : true;
      }
      /// <summary>
      /// Returns the error code, or 0 when there is no COM instance, when both call layouts return
      /// null, or when the code is zero; in those cases the ref outputs are not filled from the
      /// call.
      /// </summary>
      internal static short GetOptimizeError(int nID, ref PieceOneError stcErr, ref string msgContext) {
         if ( mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null )
            return 0;
         stcErr.Initialize(); msgContext = string.Empty; bool bDebugInfo = false;
         // First layout has seven arguments including nSideSlave; slots 1 to 6 are by-reference
         // while nID in slot 0 stays by-value. Slot 1 goes in as bDebugInfo (false) and is read
         // back as the warning flag.
         args_thread = new object[] { nID, bDebugInfo, stcErr.stMsgErr, stcErr.nSide, stcErr.nSideSlave, stcErr.stAux, msgContext };
         modsValue_thread = new ParameterModifier( args_thread.Length ); for ( byte n = 1; n <= 6; n++ ) modsValue_thread[ n ] = true;
         mods_thread = new ParameterModifier[] { modsValue_thread }; byte invokeMode = 0;
         nRet_thread = mClsOptimize._comObject.InvokeCOMMethod( cPrinefen.Method.OPTI_ONE_ERRMSG_2012, args_thread, mods_thread );
         // A null result makes the code retry with six arguments that leave out nSideSlave;
         // invokeMode = 1 records that layout so the read-back below skips that slot.
         if ( nRet_thread == null ) {
            args_thread = new object[] { nID, bDebugInfo, stcErr.stMsgErr, stcErr.nSide, stcErr.stAux, msgContext };
            modsValue_thread = new ParameterModifier( args_thread.Length ); for ( byte n = 1; n <= 5; n++ ) modsValue_thread[ n ] = true;
            mods_thread = new ParameterModifier[] { modsValue_thread }; invokeMode = 1;
            nRet_thread = mClsOptimize._comObject.InvokeCOMMethod( cPrinefen.Method.OPTI_ONE_ERRMSG_2012, args_thread, mods_thread );
         }
         if ( nRet_thread == null )
            return 0;
         // If the result text is not a valid Int16, TryParse stores 0 and the method returns 0 as
         // if no error were reported.
         Int16.TryParse( nRet_thread.ToString(), out stcErr.numError );
         if ( stcErr.numError == 0 )
            return stcErr.numError;

         // idx walks the by-reference slots in order: in mode 0 slots 1 to 6 map to bWarning,
         // stMsgErr, nSide, nSideSlave, stAux, msgContext; in mode 1 slots 1 to 5 map to bWarning,
         // stMsgErr, nSide, stAux, msgContext. CastToInt receives 0 for the warning and -1 for the
         // sides.
         byte idx = 1; if (args_thread[idx] != null ) stcErr.bWarning = (short)args_thread[idx].ToString().CastToInt( 0 ); idx++;
         if (args_thread[idx] != null ) stcErr.stMsgErr = args_thread[idx].ToString(); idx++;
         if (args_thread[idx] != null ) stcErr.nSide = (short)args_thread[idx].ToString().CastToInt( -1 ); idx++;
         if ( invokeMode == 0 ) { if (args_thread[idx] != null ) stcErr.nSideSlave = (short)args_thread[idx].ToString().CastToInt( -1 ); idx++; }
         if (args_thread[idx] != null ) stcErr.stAux = args_thread[idx].ToString(); idx++;
         if (args_thread[idx] != null ) msgContext = args_thread[idx].ToString();
         return stcErr.numError;
      }
      /// <summary>
      /// Returns true only when nError ends at 0. nError is -1 when there is no COM instance, when
      /// both layouts return null, or when the call reports zero but szMatrixOut was not written;
      /// otherwise it holds the code from the component.
      /// </summary>
      internal static bool OptimizeMatrixForPreview( string szFileTcn, string szMatrixOut, ref string szPathModel, string szEsclude, ref short nError, ref string szError ) {
         nError = 0; szError = string.Empty;
         if ( mClsOptimize._comObject == null || mClsOptimize._comObject.Instance == null ) {
            szError = LeggiMessaggio( 298 ); nError = -1;
            return false;
         }
         int nMode = 0; short errAct = -1;
         for ( short n = 0; n < 2; n++ ) {
            // nMode is the index of szPathModel in each layout (3 with szEsclude, 2 without it);
            // szError always follows at nMode + 1, and both slots are marked by-reference.
            if ( n == 0 ) { args_thread = new object[] { szFileTcn, szMatrixOut, szEsclude, szPathModel, szError }; nMode = 3; }
            else { args_thread = new object[] { szFileTcn, szMatrixOut, szPathModel, szError }; nMode = 2; }
            modsValue_thread = new ParameterModifier( args_thread.Length ); modsValue_thread[ nMode ] = true; modsValue_thread[ nMode + 1 ] = true;
            mods_thread = new ParameterModifier[] { modsValue_thread }; errAct = -1;
            nRet_thread = mClsOptimize._comObject.InvokeCOMMethod( cPrinefen.Method.OPTI_ONE_PREVIEW, args_thread, mods_thread );
            // A null result on the first pass moves on to the layout without szEsclude; a null on
            // the second pass sets message 298 and leaves errAct at -1.
            if ( nRet_thread == null ) { if ( n == 0 ) continue; szError = LeggiMessaggio( 298 ); break; }
            // Math.Abs turns a negative code into a positive one, for example -5 into 5, so a -1
            // in nError comes only from the checks in this method.
            Int16.TryParse( nRet_thread.ToString(), out errAct ); errAct = (short)Math.Abs( errAct );
            if ( args_thread[ nMode ] != null ) szPathModel = args_thread[ nMode ].ToString();
            if ( args_thread[ nMode + 1 ] != null ) szError = args_thread[ nMode + 1 ].ToString();
            // A zero code still needs the output file on disk; when it is missing, message 299
            // replaces the text and errAct becomes -1. Any non-null result ends the loop.
            if ( errAct != 0 || File.Exists( szMatrixOut ) ) break;
            szError = LeggiMessaggio( 299 ); errAct = -1; break;
         }
         nError = errAct;
         return ( nError == 0 );
      }
      //---

      internal static bool ImportSettings( string szPathConfig, int idxImport, bool bDestroy = true, string szArgs = null ) {
         // idxImport must lie in [0, EXT_COUNT) and name an entry flagged bIsCommand; otherwise
         // false is returned without any COM call.
         if ( idxImport < 0 || idxImport >= (int)ImportFormat.EXT_COUNT ) return false;
         if ( !mArrImport[ idxImport ].bIsCommand ) return false;
         // Creates the entry's COM object when missing and gives up if creation leaves no
         // instance.
         if ( mArrImport[ idxImport ]._comObject == null || mArrImport[ idxImport ]._comObject.Instance == null ) {
            mArrImport[ idxImport ].CreateCom( cPrinefen.Application.FORMATS_TEC_NOENGINE ); if ( mArrImport[ idxImport ]._comObject == null || mArrImport[ idxImport ]._comObject.Instance == null ) return false;
         }
         // stLoad starts with KEY_PRESENT only when mIsChiave is set and mModeKey > 0, then
         // appends the current language (from mCadLng when set, else from mCadSystem) and the
         // default language.
         string stLoad = cStringEmpty; if ( mIsChiave && mModeKey > 0 ) stLoad += cPrinefen.Info.KEY_PRESENT; stLoad += cPrinefen.Info.CAD_LANG_NOW + ( mCadLng != null ? mCadLng.GetLanguage() : mCadSystem.GetLanguage() ) + cPrinefen.Info.CAD_LANG_INI + mCadSystem.GetDefaultLanguage();
         if ( !string.IsNullOrEmpty( szArgs ) ) stLoad += cPrinefen.Parm.PARMS_EXEC_SEPARATOR + szArgs;
         // Every PARM_6 occurrence, including any inside szArgs, becomes PARMS_EXEC_SEPARATOR.
         // Setting nRet_thread to null lets the test below pick the four-argument fallback even
         // when the six-argument call is skipped.
         stLoad = stLoad.Replace( cPrinefen.Parm.PARM_6, cPrinefen.Parm.PARMS_EXEC_SEPARATOR ); stLoad = stLoad.Trim(); nRet_thread = null;
         // The six-argument form, with mCtrlTecno's command and arguments, is tried only when
         // mCtrlTecno is enabled and has a command or arguments. No slot is by-reference, so only
         // the return value is used.
         if ( mCtrlTecno.bEnable ) if ( !string.IsNullOrEmpty( mCtrlTecno.stCommand ) || !string.IsNullOrEmpty( mCtrlTecno.stArgs ) ) {
            args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stLoad, mCtrlTecno.stCommand, mCtrlTecno.stArgs}; // dec 16 gestione comando e argomenti di default
            modsValue_thread = new ParameterModifier( args_thread.Length ); mods_thread = new ParameterModifier[] { modsValue_thread };
            nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_IMPORT, args_thread, mods_thread );
         }
         if ( nRet_thread == null ) {
            args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stLoad };
            modsValue_thread = new ParameterModifier( args_thread.Length ); mods_thread = new ParameterModifier[] { modsValue_thread };
            nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_IMPORT, args_thread, mods_thread );
         }
         // The COM object is destroyed before the result is checked. Int64.TryParse stores 0 for
         // non-numeric text, so such a result also returns true.
         if ( bDestroy ) mArrImport[ idxImport ].DestroyCom();
         if ( nRet_thread == null ) return false;
         Int64 ris = -1; Int64.TryParse( nRet_thread.ToString(), out ris );
         return ( ris == 0 );
      }
      /// <summary>
      /// Same flow as the index-based overload but on the given SET_IMPORT, whose COM object is
      /// created on every call without checking for an existing instance.
      /// </summary>
      internal static bool ImportSettings( string szPathConfig, SET_IMPORT oneImport, bool bDestroy = true, string szArgs = null ) {
         oneImport.CreateCom( cPrinefen.Application.FORMATS_TEC_NOENGINE ); if ( oneImport._comObject == null || oneImport._comObject.Instance == null ) return false;
         string stLoad = cStringEmpty; if ( mIsChiave && mModeKey > 0 ) stLoad += cPrinefen.Info.KEY_PRESENT; stLoad += cPrinefen.Info.CAD_LANG_NOW + ( mCadLng != null ? mCadLng.GetLanguage() : mCadSystem.GetLanguage() ) + cPrinefen.Info.CAD_LANG_INI + mCadSystem.GetDefaultLanguage();
         if ( !string.IsNullOrEmpty( szArgs ) ) stLoad += cPrinefen.Parm.PARMS_EXEC_SEPARATOR + szArgs;
         stLoad = stLoad.Replace( cPrinefen.Parm.PARM_6, cPrinefen.Parm.PARMS_EXEC_SEPARATOR ); stLoad = stLoad.Trim(); nRet_thread = null;
         if ( mCtrlTecno.bEnable ) if ( !string.IsNullOrEmpty( mCtrlTecno.stCommand ) || !string.IsNullOrEmpty( mCtrlTecno.stArgs ) ) {
            args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stLoad, mCtrlTecno.stCommand, mCtrlTecno.stArgs}; // dec 16 gestione comando e argomenti di default
            modsValue_thread = new ParameterModifier( args_thread.Length ); mods_thread = new ParameterModifier[] { modsValue_thread };
            nRet_thread = oneImport._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_IMPORT, args_thread, mods_thread );
         }
         if ( nRet_thread == null ) {
            args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stLoad };
            modsValue_thread = new ParameterModifier( args_thread.Length ); mods_thread = new ParameterModifier[] { modsValue_thread };
            nRet_thread = oneImport._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_IMPORT, args_thread, mods_thread );
         }
         // With bDestroy false the caller's SET_IMPORT keeps its COM object alive after this call.
         if ( bDestroy ) oneImport.DestroyCom(); if ( nRet_thread == null ) return false;
         Int64 ris = -1; Int64.TryParse( nRet_thread.ToString(), out ris );
         return ( ris == 0 );
      }
      /// <summary>
      /// Asks the component for its argument string through PRINEFEN_SETTINGS_IMPORT_ARGS, with
      /// getArgs passed as false and slot 1 by-reference; szArgs is cleared first so it stays empty
      /// on any failure.
      /// </summary>
      internal static bool ImportSettings(SET_IMPORT oneImport, bool bDestroy, ref string szArgs ) {
         szArgs = string.Empty; oneImport.CreateCom( cPrinefen.Application.FORMATS_TEC_NOENGINE ); if ( oneImport._comObject == null || oneImport._comObject.Instance == null ) return false;
         bool getArgs = false;
         args_thread = new object[] { getArgs, szArgs };
         modsValue_thread = new ParameterModifier( args_thread.Length ); modsValue_thread[ 1 ] = true;
         mods_thread = new ParameterModifier[] { modsValue_thread };
         nRet_thread = oneImport._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_IMPORT_ARGS, args_thread, mods_thread );
         // args_thread is a managed array, so its slot 1 can still be read after DestroyCom.
         if ( bDestroy ) oneImport.DestroyCom(); if ( nRet_thread == null ) return false;
         if (args_thread[1] != null ) szArgs = args_thread[1].ToString();
         Int64 ris = -1; Int64.TryParse( nRet_thread.ToString(), out ris );
         return ( ris == 0 );
      }
      //---

      internal static int RecognizeFormat( string mszFilePath ) {
         string prgDescr = string.Empty;
         // Returns the index of the first enabled command entry whose probe succeeds, else -1.
         // Each probe destroys its COM object, and the string passed as prgDescr only receives the
         // probe's error text.
         for ( int n = 0; n < (byte)ImportFormat.EXT_COUNT; n++ ) {
            if ( !mArrImport[ n ].bEnable || !mArrImport[ n ].bIsCommand ) continue;
            if ( IsFormToCAD( mszFilePath, n, true, ref prgDescr ) ) return n;
         }
         return -1;
      }
      internal static bool IsFormToCAD(string szFilePath, int idxImport, bool bDestroy, ref string prgDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ, ref string stError) {
         // bMinimalFormToCAD is read and cleared at once, so the minimal mode applies to this
         // single call. All outputs are reset before any check, so an early false leaves them zero
         // or empty.
         prgDescr = string.Empty; prgUnit = 0; prgDimX = prgDimY = prgDimZ = 0; stError = string.Empty; bool minForm = bMinimalFormToCAD; bMinimalFormToCAD = false;
         if ( string.IsNullOrEmpty( szFilePath ) ) return false;
         if ( idxImport < 0 || idxImport >= (int)ImportFormat.EXT_COUNT ) return false;
         if ( !mArrImport[ idxImport ].bIsCommand ) return false;
         // When the COM object has to be created here, an ImportToCAD call with empty paths, the
         // entry's stArgs and bDestroy false runs before the queries; that call also goes through
         // RemovePrgImported, which deletes any listed imported files.
         if ( mArrImport[ idxImport ]._comObject == null || mArrImport[ idxImport ]._comObject.Instance == null ) {
            mArrImport[ idxImport ].CreateCom( cPrinefen.Application.FORMATS_TEC_NOENGINE ); if ( mArrImport[ idxImport ]._comObject == null || mArrImport[ idxImport ]._comObject.Instance == null ) return false;
            ImportToCAD( null, false, string.Empty, idxImport, false, string.Empty, mArrImport[ idxImport ].stArgs, false, false, ref stError );
         }
         stError = cStringEmpty; byte nItem = 0; Int64 nRet = -1;
         // Normal mode runs the seven-argument info call, then the six-argument one, then the two-
         // and one-argument read-only calls, stopping at the first non-null result. Minimal mode
         // starts with the read-only calls and uses the info calls on the second pass only when
         // both read-only calls return null. True comes only from a last parsed code of 0.
         for ( short timeTry = 0; timeTry < 2; timeTry++ ) {
            if ( !minForm || timeTry > 0 ) {
               args_thread = new object[] { szFilePath, prgDescr, prgUnit, prgDimX, prgDimY, prgDimZ, stError };
               modsValue_thread = new ParameterModifier( args_thread.Length ); for ( nItem = 1; nItem <= 6; nItem++ ) modsValue_thread[ nItem ] = true;
               mods_thread = new ParameterModifier[] { modsValue_thread };
               nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_INFO, args_thread, mods_thread );
               nRet = -1;
               if ( nRet_thread != null ) {
                  Int64.TryParse( nRet_thread.ToString(), out nRet );
                  // Description, unit and X, Y, Z sizes are read back only for code 0; for any
                  // other code only the error text in slot 6 is kept.
                  if ( nRet == 0 ) { if (args_thread[1] != null ) prgDescr = args_thread[1].ToString(); if (args_thread[2] != null ) Int16.TryParse( args_thread[2].ToString(), out prgUnit );
                     if (args_thread[3] != null ) prgDimX = args_thread[3].ToString().CastToDbl();
                     if (args_thread[4] != null ) prgDimY = args_thread[4].ToString().CastToDbl();
                     if (args_thread[5] != null ) prgDimZ = args_thread[5].ToString().CastToDbl(); break;
                  } else { if (args_thread[6] != null ) stError = args_thread[6].ToString(); break; }
               }
               // This layout has no error slot, so a nonzero code here ends the probe with stError
               // empty.
               args_thread = new object[] { szFilePath, prgDescr, prgUnit, prgDimX, prgDimY, prgDimZ };
               modsValue_thread = new ParameterModifier( args_thread.Length ); for ( nItem = 1; nItem <= 5; nItem++ ) modsValue_thread[ nItem ] = true;
               mods_thread = new ParameterModifier[] { modsValue_thread };
               nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_INFO, args_thread, mods_thread );
               nRet = -1;
               if ( nRet_thread != null ) {
                  Int64.TryParse( nRet_thread.ToString(), out nRet );
                  if ( nRet != 0 ) break;
                  if (args_thread[1] != null ) prgDescr = args_thread[1].ToString(); if (args_thread[2] != null ) Int16.TryParse( args_thread[2].ToString(), out prgUnit );
                  if (args_thread[3] != null ) prgDimX = args_thread[3].ToString().CastToDbl();
                  if (args_thread[4] != null ) prgDimY = args_thread[4].ToString().CastToDbl();
                  if (args_thread[5] != null ) prgDimZ = args_thread[5].ToString().CastToDbl(); break;
               }
               if ( timeTry > 0 ) break; // ripetizione con reset stato
            }
            args_thread = new object[] { szFilePath, stError };
            modsValue_thread = new ParameterModifier( args_thread.Length ); modsValue_thread[ 1 ] = true;
            mods_thread = new ParameterModifier[] { modsValue_thread };
            nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_INFO_READONLY, args_thread, mods_thread );
            nRet = -1;
            if ( nRet_thread != null ) {
               Int64.TryParse( nRet_thread.ToString(), out nRet );
               // Error text is copied only for a nonzero code with a non-null slot 1; any non-null
               // result ends the loop.
               if ( nRet == 0 || args_thread[ 1 ] == null ) break; stError = args_thread[ 1 ].ToString(); break;
            }
            args_thread = new object[] { szFilePath };
            modsValue_thread = new ParameterModifier( args_thread.Length ); mods_thread = new ParameterModifier[] { modsValue_thread };
            nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_SETTINGS_INFO_READONLY, args_thread, mods_thread );
            nRet = -1;
            if ( nRet_thread != null ) Int64.TryParse( nRet_thread.ToString(), out nRet );
            if ( !minForm || nRet_thread != null ) break; // lanciato popup di errore -? break
         }
         // With bDestroy false the COM object stays alive for a later ImportToCAD on the same
         // entry.
         if ( bDestroy ) mArrImport[ idxImport ].DestroyCom();
         return ( nRet == 0 );
      }
      internal static bool IsFormToCAD( string szFilePath, int idxImport, bool bDestroy, ref string stError ) {
         string prgDescr = cStringEmpty; short prgUnit = 0; double prgDimX = 0, prgDimY = 0, prgDimZ = 0;
         // The flag makes the full overload try the read-only calls first; the descriptive outputs
         // are discarded.
         bMinimalFormToCAD = true; // in IsFormToCAD non serve nient'altro
         bool isForm = IsFormToCAD( szFilePath, idxImport, bDestroy, ref prgDescr, ref prgUnit, ref prgDimX, ref prgDimY, ref prgDimZ, ref stError ); bMinimalFormToCAD = false;
         return isForm;
      }
      /// <summary>
      /// An empty szFilePath selects a report-only run; otherwise szFileWrite must be given.
      /// Returns true only when the component's code parses to 0.
      /// </summary>
      internal static bool ImportToCAD(IWin32Window owner, bool bVerbose, string szFilePath, int idxImport, bool bDestroy, string szFileWrite, string szArgs, bool ckCustom, bool bMorePrg, ref string szError) {
         if ( idxImport < 0 || idxImport >= (int)ImportFormat.EXT_COUNT ) return false;
         if ( !mArrImport[ idxImport ].bIsCommand ) return false;
         bool bTryReport = false; if ( string.IsNullOrEmpty( szFilePath ) ) { bTryReport = true; } else if ( string.IsNullOrEmpty( szFileWrite ) ) return false;
         bool bUseForm = false;
         // The direct COM call is used for a report-only run, a non-verbose call, a disabled
         // import task, or ckCustom (bUseForm is always false); otherwise the COM object is
         // destroyed and the call runs inside frmTask.
         bool fromComDestr = false; if ( bTryReport || ( !bVerbose || !mEnableImportTask ) || ckCustom || bUseForm ) {
            if ( mArrImport[ idxImport ]._comObject == null || mArrImport[ idxImport ]._comObject.Instance == null ) {
               mArrImport[ idxImport ].CreateCom( cPrinefen.Application.FORMATS_TEC_NOENGINE );
            }
            if ( mArrImport[ idxImport ]._comObject == null || mArrImport[ idxImport ]._comObject.Instance == null ) return false;
         } else {
            fromComDestr = true; mArrImport[ idxImport ].DestroyCom();
         }
         // dirConfig is passed as the fourth argument; szError is cleared and nRet starts at -1 so
         // a missing result reads as failure.
         string dirConfig = mCadSystem.GetDirCadCstConfig();
         szError = ""; Int64 nRet = -1; // bugfix 1.0.9I aggiunto errore

         // Crea una stringa di descrizione per importare stringa di controllo geometrico
         string stLoad = ckCustom ? cPrinefen.Info.IMP_EXP_CUST : cPrinefen.Info.IMP_EXP_NOCUST; if ( mIsChiave && mModeKey > 0 ) stLoad += cPrinefen.Info.KEY_PRESENT;
         // The language pair is appended in the same form used by ImportSettings.
         stLoad += cPrinefen.Info.CAD_LANG_NOW + ( mCadLng != null ? mCadLng.GetLanguage() : mCadSystem.GetLanguage() ) + cPrinefen.Info.CAD_LANG_INI + mCadSystem.GetDefaultLanguage();
         // An empty mStrFaces is replaced by cStringEmptySpace so the faces field is never blank.
         stLoad += cPrinefen.Info.TIP_IGNORE + (short)mSysFaces + cPrinefen.Info.TIP_TOL + mEpsMult + cPrinefen.Info.TIP_FACES + ( string.IsNullOrEmpty( mStrFaces ) ? cStringEmptySpace : mStrFaces );
         stLoad += cPrinefen.Info.TIP_CHAR + mCharSep;
         stLoad += cPrinefen.Info.TIP_DECMM + mDecMM + cPrinefen.Info.TIP_DECINCH + mDecINCH;
         stLoad += cPrinefen.Info.TIP_XZ + mPlaneXZ + cPrinefen.Info.TIP_Z + mZdirIn;
         if ( mBmodeBeta > 0 ) // compatibilita' con ResConfig solo eccezione di grado 1
            stLoad += cPrinefen.Info.TIP_HOLDEX + mBmodeBeta;
         stLoad += cPrinefen.Info.TIP_FEEDMM + mFeedMM + cPrinefen.Info.TIP_FEEDINCH + mFeedINCH;
         //ModeGeo faces custom
         if ( mSysFaces == GEO_FACES.GEO_CUSTOM ) {
            stLoad += cPrinefen.Info.TIP_FGEO;
            // The six custom faces become space-separated groups of three concatenated numbers,
            // for example nPnt0 = 1, nPnt1 = 2, nZdir = 0 gives "120".
            for ( short n = 0; n < 6; n++ ) { if ( n > 0 ) stLoad += cStringSpace; stLoad += mGeoFaces[ n ].nPnt0.ToString() + mGeoFaces[ n ].nPnt1.ToString() + mGeoFaces[ n ].nZdir.ToString(); }
         }
         // Only the append depends on szArgs; the PARM_6 replacement and the Trim on the following
         // line always run.
         if ( !string.IsNullOrEmpty( szArgs ) )
            stLoad += cPrinefen.Parm.PARMS_EXEC_SEPARATOR + szArgs; stLoad = stLoad.Replace( cPrinefen.Parm.PARM_6, cPrinefen.Parm.PARMS_EXEC_SEPARATOR ); stLoad = stLoad.Trim();
         // Slot 4 (szError) is the only by-reference argument and carries back the message and any
         // program list.
         args_thread = new object[] { szFilePath, szFileWrite, stLoad, dirConfig, szError };
         modsValue_thread = new ParameterModifier( args_thread.Length ); modsValue_thread[ 4 ] = true;
         mods_thread = new ParameterModifier[] { modsValue_thread };
         nRet = -1; bool bAbort_Thread = false;
         if ( !fromComDestr ) {
            nRet_thread = mArrImport[ idxImport ]._comObject.InvokeCOMMethod( cPrinefen.Method.PRINEFEN_IMPORT, args_thread, mods_thread );
            if ( bDestroy ) mArrImport[ idxImport ].DestroyCom();
         } else {
            frmTask frmT = new frmTask(); // elimina eventuale ritardo di avvio COM gestendo Task
            frmT.InitInfo( TASK_CONTEXT.TASK_IMPORT, cPrinefen.Method.PRINEFEN_IMPORT, idxImport, 551 );
            // An abort is recorded only when the dialog does not end with OK and reports
            // IsAborted; USER_BREAK is then appended to the report file.
            if ( frmT.ShowDialog( owner ) != DialogResult.OK ) bAbort_Thread = frmT.IsAborted;
            if ( bAbort_Thread )
               AppendFileReport( cPrinefen.Error.USER_BREAK );
            try {
               frmT.Dispose(); frmT = null;
            } catch {}
         }

         // Deletes the files listed by a previous import and resets the list before this result is
         // parsed.
         RemovePrgImported();
         if ( nRet_thread == null )
            szError = LeggiMessaggio( 111 );
         else {
            Int64.TryParse( nRet_thread.ToString(), out nRet );
            if (args_thread[4] != null ) szError = args_thread[4].ToString();
            // On success, text from the PRGS marker on is a semicolon list of program files; text
            // before it stays as szError. For example "warn" + PRGS + "a.tcp;b.tcp" leaves szError
            // "warn" and the list a.tcp, b.tcp.
            if ( nRet == 0 && !string.IsNullOrEmpty( szError ) && szError.IndexOf( cPrinefen.Error.PRGS ) >= 0 ) {
               int idx = szError.IndexOf( cPrinefen.Error.PRGS ); stLoad = szError.Substring( idx ); // pezzi3d.tcp;pezzi3d.tcp1
               szError = ( idx == 0 ) ? cStringEmpty : szError.Substring( 0, idx );
               if ( stLoad.Length == cPrinefen.Error.PRGS.Length )
                  stLoad = cStringEmpty;
               else stLoad = stLoad.Substring( cPrinefen.Error.PRGS.Length ).Trim( new char[] { ';' } );
               if ( !string.IsNullOrEmpty( stLoad ) ) {
                  string[] szarr = stLoad.Split( new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries );
                  if ( szarr != null && szarr.Length > 0 ) {
                     // The array is sized to the split count; idx counts stored paths and blank
                     // entries are skipped. One path that does not exist resets idx to 0, so the
                     // whole list is dropped.
                     idx = szarr.Length; m_PrgImported = new string[ idx ];
                     idx = 0;
                     foreach ( string sz in szarr ) {
                        stLoad = string.IsNullOrEmpty( sz ) ? cStringEmpty : sz.Trim(); if ( string.IsNullOrEmpty( stLoad ) ) continue;
                        if ( !File.Exists( stLoad ) ) { idx = 0; break; }
                        m_PrgImported[ idx++ ] = stLoad;
                     }
                     // When no path survives or bMorePrg is false, RemovePrgImported deletes every
                     // stored file that exists; otherwise the array is shrunk to the paths
                     // actually stored.
                     if ( idx == 0 || !bMorePrg )
                        RemovePrgImported();
                     else if ( idx < m_PrgImported.Length )
                        Array.Resize<string>( ref m_PrgImported, idx );
                  }
               }
            }
         }
         // nRet stays -1 when nRet_thread is null, so a missing result returns false.
         if ( nRet != 0 )
            return false;
         return true;
      }
      internal static void RemovePrgImported() {
         // mIdx_PrgImported is reset to -1 on every call, even when there is no list.
         mIdx_PrgImported = -1;
         if ( m_PrgImported == null ) return; // esce senza reset perche' gia' null
         if ( m_PrgImported.Length == 0 ) { m_PrgImported = null; return; }
         // Each listed path that still exists is deleted through CadUtily.EliminaFile before the
         // list is dropped.
         foreach ( string name in m_PrgImported )
            if ( !string.IsNullOrEmpty( name ) && File.Exists( name ) )
               CadUtily.EliminaFile( name );
         m_PrgImported = null;
      }
      //---

      internal static short ArePrgImported { get {
            // Number of program files kept by the last import, 0 when the list is null or empty.
            if ( m_PrgImported == null || m_PrgImported.Length == 0 ) return 0;
            return (short)m_PrgImported.Length;
         }
      }
   }
}
