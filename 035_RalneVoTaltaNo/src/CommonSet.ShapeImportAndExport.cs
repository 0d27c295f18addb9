/*
 * Converts a drawing file (DXF or DWG) into a geometry CSV and then into a piece text file, and
 * drives export add-ins through COM method calls. ImportShapeToTcn validates its inputs and has
 * mImpDXF write the CSV. It then passes the CSV to CreateTempFromCsv, which copies the header of a
 * freshly stored default piece and turns each geometry row into a "Posz;" record. ExportFromCAD
 * and the two ExportSettings overloads build the same "key=value;" argument string and invoke an
 * add-in method. The arguments, modifiers and result pass through the shared static fields
 * args_thread, modsValue_thread, mods_thread and nRet_thread, and each method reads its result
 * from nRet_thread after the invoke.
 */
namespace RalneVo.TaltaNo
{
  using System;
  using System.IO;
  using System.Reflection;
  using System.Text;
  using System.Windows.Forms;

  using DevComponents.DotNetBar;

  using RalneVo.ClsSquare;
  using RalneVo.CadGeos.v2;
  using RalneVo.CadSquare;
  using RalneVo.CadOpti;
  using RalneVo.CadDialogs;
  using RalneVo.CadLibrary.v2;
  using RalneVo.CadPiece.v2;

  using RalneVo.DxfLibrary.v2;

  using RalneVo.SplashAbout.v2;

  using RalneVo.CadDataWork.v2;

  internal static partial class CommonSet
  {    
    /// <summary>
    /// Returns 0 on success, 113 when the drawing file is missing, 156 when the CSV or text output
    /// cannot be produced, and 1967 for an unsupported extension, a DWG without key bit 0x01, or a
    /// failed conversion. With no drawing, an existing CSV is turned straight into sNomeTxt. With a
    /// drawing, it is first converted to CSV, and if sNomeTxt is empty the method stops after the
    /// conversion and returns 0.
    /// </summary>
    internal static short ImportShapeToTcn(string sNomeDxf, string sNomeCsv, string sNomeTxt, string szArgs, ref string szDescr, ref short prgUnit, ref double prgDimX, ref double prgDimY, ref double prgDimZ)
    {
      string    pathFileRead = string.Empty;
      string    szNoteFile = string.Empty;
      // When the caller gives no CSV path, a temporary CSV is used and deleted before every return
      // that follows the conversion.
      bool      bTempCsv = string.IsNullOrEmpty(sNomeCsv);      
      short     iRet = 113;       // err = 113 Input file not found

      if (!string.IsNullOrEmpty(sNomeDxf) && !File.Exists(sNomeDxf))
      {
        return  iRet;     // err = 113 Input file not found 
      }

      if (string.IsNullOrEmpty(sNomeDxf))           // no dxf or dwg by caller
      {
        iRet = 0x9c;      // err = 156 impossible to store output file           
        // check if csv template and nesting exist
        if (string.IsNullOrEmpty(sNomeCsv) || !File.Exists(sNomeCsv))
        {
          return  iRet;
        }

        if (string.IsNullOrEmpty(sNomeTxt))
        {
          return  iRet;
        }

        // Conversion is skipped, so the ref description and sizes keep the caller's values and go
        // unchanged into CreateTempFromCsv.
        pathFileRead = sNomeCsv;  // by pass conversion
      }
      else
      {
        // 0x7AF is 1967 and covers the three failures below, so callers cannot tell them apart by
        // the code.
        iRet = 0x7AF;

        //chek file extension            
        try
        {
          // pathFileRead holds only the extension here and is reused as the CSV path below; an
          // exception from GetExtension is treated as an unsupported extension.
          pathFileRead = Path.GetExtension(sNomeDxf);
        }
        catch
        {
          pathFileRead = string.Empty;
        }

        if (string.IsNullOrEmpty(pathFileRead) || (string.Compare(pathFileRead, ".dxf", true) != 0 &&
            string.Compare(pathFileRead, ".dwg", true) != 0))
        {
          return  iRet;      // err = 1967 file extension not suported                
        }

        if (string.Compare(pathFileRead, ".dwg", true) == 0 && ((mKeyHight3 & 0x01) == 0))
        {
          return  iRet;      //   key not activated for DWG files
        }

        // Caller arguments replace the stored mImpDXF_args. InitMode runs only when the chosen
        // string is non-empty, so otherwise the converter keeps whatever mode it had before.
        string szUseArgs = !string.IsNullOrEmpty(szArgs) ? szArgs : mImpDXF_args;

        pathFileRead = bTempCsv ? GetTempFile(".csv", string.Empty, string.Empty) : sNomeCsv;

        if (!string.IsNullOrEmpty(szUseArgs))
        {
          mImpDXF.InitMode(string.Empty, string.Empty, szUseArgs);
        }

        // The conversion fills szDescr, the unit and the three sizes. On failure the CSV is
        // deleted even when it is the caller's own sNomeCsv.
        if (!mImpDXF.DxfToTxt(sNomeDxf, pathFileRead, ref szDescr, ref prgUnit, ref prgDimX, ref prgDimY, ref prgDimZ, ref szNoteFile))
        {                
          CadUtily.EliminaFile(pathFileRead);
          return  iRet;                
        }
          
        // Conversion-only mode: the CSV is kept only when the caller named it.
        if (string.IsNullOrEmpty(sNomeTxt))       // no intermediate CSV output by caller
        {
          if (bTempCsv)
          {
            CadUtily.EliminaFile(pathFileRead);
          }
    
          return  0;
        }
      }

      // prgUnit is overwritten with the nesting unit, which is the unit CreateTempFromCsv uses for
      // formatting, whatever DxfToTxt reported.
      prgUnit = m_CadNesting.Square.UnitPiece;            

      iRet = 0x9c;      // err = 156 impossible to store output file           
      if (CreateTempFromCsv(pathFileRead, sNomeTxt, szDescr, prgDimX, prgDimY, prgDimZ))
      {
        iRet = 0; 
      }
      
      if (bTempCsv)
      {
        CadUtily.EliminaFile(pathFileRead);
      }

      // A partly written text file is not left behind after a failure.
      if (iRet != 0)
      {
        CadUtily.EliminaFile(sNomeTxt);
      }

      return  iRet;
    }

    /// <summary>
    /// Same CSV-to-text step driven by a nesting row: stCustA becomes the description and L, H and
    /// S become the X, Y and Z sizes. Returns false, with the text file deleted, on any failure.
    /// </summary>
    internal static bool ImportShapeToTcn(string sNomeCsv, string sNomeTxt, ClassSquare.NEST_ROW nItemRow)
    {
      bool bRetu = CreateTempFromCsv(sNomeCsv, sNomeTxt, nItemRow.stCustA, nItemRow.L, nItemRow.H, nItemRow.S);

      if (!bRetu)
      {
        CadUtily.EliminaFile(sNomeTxt);
      }

      return  bRetu;
    }

    /// <summary>
    /// Writes pathStore as UTF-16 text. It holds the default-piece lines up to and including
    /// "EndPz;", then one line per CSV geometry point, then "End_;". The result is whether
    /// pathStore exists at the end. On every failure path the output is deleted, and a missing
    /// input or empty output path returns false at once.
    /// </summary>
    internal static bool CreateTempFromCsv(string pathRead, string pathStore, string szDescr, double prgDimX, double prgDimY, double prgDimZ)
    {
      System.Diagnostics.Trace.WriteLineIf(mDebugTrace, "LanleRio.CreateTempFromCsv: " + pathRead + " -> " + pathStore, "PrinefenDebug");                
      
      if (string.IsNullOrEmpty(pathStore))
      {
        return  false;
      }

      if (string.IsNullOrEmpty(pathRead) || !File.Exists(pathRead))
      {        
        CadUtily.EliminaFile(pathStore);
        return  false;        
      }

      short   unitPiece =  m_CadNesting.Square.UnitPiece;

      // Distance tolerance for the current unit, used below to decide whether an arc returns to
      // its start point.
      double  EPSGLO =  EpsilonQuota(unitPiece);
      
      // Unit 0 uses the millimetre decimals and factor 1. Any other unit uses the inch decimals
      // and scales the Z overcut by 1/25.4; for example an overcut of 2 becomes about 0.0787.
      short    sDecim_x = (unitPiece == 0) ? mDecMM : mDecINCH;      // decimals
      double  dFact = (unitPiece == 0) ? 1.0 : 0.03937007874015748;

      double  dZOH_Cut = Math.Abs(mNest_CutZover * dFact);
      // Depth = thickness + overcut, negated when mZdirIn is 0. For example, thickness 18 with
      // overcut 2 in unit 0 gives -20, formatted with '.' as the separator.
      string  stAuxQuo = CadType.FormattaQuota((mZdirIn == 0 ? -(prgDimZ + dZOH_Cut) : (prgDimZ + dZOH_Cut)), sDecim_x, '.');

      // A feed within 0.001 of zero is treated as unset, and the feed field is then left off every
      // segment.
      double  dAuxQuo = ConvertiFeed(mNest_CutFeed, 0, unitPiece);
      bool    bSetFeed = true;
      if (IsFeedNull(dAuxQuo, unitPiece, 0.001))
      {
        bSetFeed = false;
      }

      short   nCICLO = 0;
      string  sline = string.Empty;

      double  dAuxX = 0.0000;
      double  dAuxY = 0.0000;
      double  dAuxXX = 0.0000;
      double  dAuxYY = 0.0000;
      // Previous point, used to make the later fields of arc rows relative and to choose which of
      // them to write.
      double  dOldAuxX = 0.0000;
      double  dOldAuxY = 0.0000;

      // create a default file for piece
      string  pathDef = GetTempFile(".csv", string.Empty, string.Empty);        
      // mAuxPiece is shared static state: it is reset, sized and stored to a temporary CSV whose
      // header serves as the template.
      mAuxPiece.FileNew(string.Empty);
      mAuxPiece.SetDims(unitPiece, prgDimX, prgDimY, prgDimZ);
      mAuxPiece.FileStore(pathDef, string.Empty);

      // constraint copy data
      bool  bResu = true;

      try 
      { 
        using (StreamWriter outfile = new StreamWriter(pathStore, false, UnicodeEncoding.Unicode))
        {
          try 
          { 
            using (StreamReader infile = new StreamReader(pathDef))
            {                  
              // Empty lines are dropped. Copying stops after "EndPz;", and if that line never
              // appears the whole default file is copied.
              while (!infile.EndOfStream)
              {
                sline = infile.ReadLine();
                if (!string.IsNullOrEmpty(sline))
                {
                  outfile.WriteLine(sline);
                  if (string.Compare(sline, "EndPz;", System.StringComparison.InvariantCulture) == 0)
                  {
                    break;          // end of default definition
                  }
                }
              }
            }
          }
          catch (System.Exception e2) 
          {
            System.Diagnostics.Trace.WriteLineIf(mDebugTrace, "LanleRio.CreateTempFromCsv Operations * IN Exc: " + e2.ToString(), "PrinefenDebug");       
            bResu = false;   
          }

          // Geometry is translated only if the header was copied without an exception.
          if (bResu)
          { 
            try
            {
              // nPOI counts contour starts, so only the first contour's tail gets "True". bGI1
              // false means the next point row opens a contour with a header line.
              short    nPOI = 0;
              bool    bGI1 = false;
              string  sLineTemp = string.Empty;
              string  sLineGI1 = string.Empty;

              using (StreamReader infile = new StreamReader(pathRead))
              {            
                short    nGEO_TYPE = 0;
                string[]  vGeoItem = null;
                while (!infile.EndOfStream)
                {
                  sline = infile.ReadLine();
                  if (string.IsNullOrEmpty(sline))
                  {
                    continue;
                  }

                  // Only lines starting with a digit or "Posz;" are read as geometry; all others
                  // are skipped.
                  if (char.IsDigit(sline[0]) || sline.StartsWith("Posz;"))
                  {                                          
                    vGeoItem = sline.Split(';');

                    // A row with fewer than three fields ends the reading, but "End_;" is still
                    // written.
                    if (vGeoItem == null || vGeoItem.Length < 3)
                    {
                      break;
                    }

                    nGEO_TYPE = (short) CadType.CastToInt(vGeoItem[0],0,0);
                
                    // A type-0 row writes nothing itself. It prepares the tail that is appended to
                    // the next header line and forces that next point to start a new contour.
                    if (nGEO_TYPE == 0)
                    {                                
                      sLineGI1 = "Poi" + 50.ToString() + ";" + (nPOI == 0 ? "True" : "False");
                      if (bNest_ShapeCrf)
                      {
                        // bNest_ShapeCrf adds the extra field 46 to the tail.
                        sLineGI1 += ";" + 40.ToString() + ";" + 46.ToString() + ";true;" ;
                      }
                      else
                      {
                        sLineGI1 = sLineGI1 + ";" + 40.ToString() + ";true;" ;
                      }
                      bGI1 = false;         // restart get descr.                  
              
                      nPOI++;
                    }
                    else
                    {                
                      dAuxX = CadType.CastToDbl(vGeoItem[1],0.0);
                      dAuxY = CadType.CastToDbl(vGeoItem[2],0.0);

                      if (!bGI1)
                      {                                                           
                        // First point of a contour: technology code and properties, X as field 1,
                        // Y as field 2, the depth as field 3, the pending tail, and then parameter
                        // text chosen by whether the unit equals mSettingInch. nCICLO marks that
                        // the next segment carries the feed.
                        sLineTemp = "Posz;" + mNest_ShapeTecno.nCode.ToString() + ";2020;";
                        sLineTemp += mNest_ShapeTecno.stProps;
                        sLineTemp += ";1;" + FormattaQuota(dAuxX, sDecim_x ,false) + ";2;" + FormattaQuota(dAuxY, sDecim_x ,false) + ";3;" + stAuxQuo;
                        sLineTemp += ";" + sLineGI1;
                        sLineTemp += ";" + (unitPiece == mSettingInch ? mNest_ShapeTecno.stParams : mNest_ShapeTecno.stParamsNamed);
                        sLineGI1 = string.Empty;
                        bGI1 = true;                    
                        nCICLO = 1;
                      }
                      else
                      {
                        // Any type other than 2 or 3, or an arc row with fewer than five fields,
                        // is written as a linear segment.
                        if ((nGEO_TYPE != 2) && (nGEO_TYPE != 3) || (vGeoItem.Length < 5))
                        {
                          nGEO_TYPE = 1;
                        }

                        if (nGEO_TYPE == 1)            // linear
                        {
                          sLineTemp = "Posz;" + 2201.ToString() + ";";
                        }
                        else
                        {
                          sLineTemp = "Posz;" + 2101.ToString() + ";";
                        }
                        sLineTemp += "1;" + FormattaQuota(dAuxX, sDecim_x ,false) + ";2;" + FormattaQuota(dAuxY, sDecim_x ,false) ;

                        if (nGEO_TYPE != 1)
                        {
                          // Fields 3 and 4 are written relative to the previous point. For
                          // example, previous (10,0) with fields (15,0) gives 5 and 0.
                          dAuxXX = CadType.CastToDbl(vGeoItem[3],0.0);
                          dAuxYY = CadType.CastToDbl(vGeoItem[4],0.0);
                          dAuxXX -= dOldAuxX;
                          dAuxYY -= dOldAuxY;                  
                          
                          // When the end point matches the previous point within EPSGLO, both
                          // relative values are written (31 and 32).
                          if (CadGeo.GeoDistancePntToPnt(dAuxX, dAuxY, dOldAuxX, dOldAuxY) <= EPSGLO)
                          {
                            sLineTemp += ";31;" + FormattaQuota(dAuxXX,sDecim_x,false);                      
                            sLineTemp += ";32;" + FormattaQuota(dAuxYY,sDecim_x,false);                      
                          }
                          else if ( Math.Abs(dAuxX - dOldAuxX) <= Math.Abs(dAuxY - dOldAuxY) )
                          {
                            sLineTemp += ";31;" + FormattaQuota(dAuxXX,sDecim_x,false);
                          }
                          else
                          {
                            sLineTemp += ";32;" + FormattaQuota(dAuxYY,sDecim_x,false);
                          }

                          // Field 34 is "true" for type 2 and "false" for type 3.
                          sLineTemp += ";34;" + ((nGEO_TYPE == 2) ? "true" : "false");
                        }
                        
                        // Only the first segment after a contour header gets the feed, formatted
                        // with one decimal fewer than the coordinates.
                        if (nCICLO > 0 & bSetFeed)
                        {
                          sLineTemp += ";2008;" + RalneVo.CadGeos.v2.CadType.FormattaQuota(dAuxQuo, (short)(sDecim_x - 1), '.');
                        }

                        nCICLO = 0;
                      }

                      sLineTemp += ";";

                      outfile.WriteLine(sLineTemp);

                      // Each written point becomes the reference for the relative fields of the
                      // next row.
                      dOldAuxX = dAuxX;
                      dOldAuxY = dAuxY;
                      sLineTemp = string.Empty;
                    }
                  }                 
                }
                
                outfile.WriteLine("End_;");                            
              }
            }
            catch (System.Exception e3)
            {
              System.Diagnostics.Trace.WriteLineIf(mDebugTrace, "LanleRio.CreateTempFromCsv Operations * OUT Exc: " + e3.ToString(), "PrinefenDebug");
              bResu = false;
            }
          }
        }
      }
      catch (System.Exception e) 
      {
        System.Diagnostics.Trace.WriteLineIf(mDebugTrace, "LanleRio.CreateTempFromCsv Exc: " + e.ToString(), "PrinefenDebug");       
        bResu = false;
      }

      // The default-piece CSV is always removed.
      CadUtily.EliminaFile(pathDef);
      if (!bResu)
      {        
        CadUtily.EliminaFile(pathStore);
      }

      return File.Exists(pathStore);
    }
        
    /// <summary>
    /// Needs both paths, an index from 0 to 7 and an entry flagged as a command. It calls
    /// ExportMatrix either directly on the cached COM object or, when verbose and export tasks are
    /// enabled, through a frmTask dialog. szFileWrite and szError receive the by-ref values.
    /// Returns true only when the result reads as 0.
    /// </summary>
    internal static bool ExportFromCAD(IWin32Window owner, bool bVerbose, string szFileMatrix, int idxExport, bool bDestroy, ref string szFileWrite, ref string szError)
    {
      if (string.IsNullOrEmpty(szFileMatrix) || string.IsNullOrEmpty(szFileWrite))
      {
        return  false;
      }

      if (idxExport < 0 || idxExport >= 8)  // MAX_ID_ADDINS
      {
        return  false;
      }

      if (!mArrExport[idxExport].bIsCommand)
      {
        return  false;
      }

      // bUI is always false, so the direct path depends only on bVerbose and mEnableExportTask.
      bool  bUI = false;           // not implemented yet
      bool  bUseTask = false;

      if (!bVerbose || !mEnableExportTask || bUI)
      {
        // The COM object is created lazily and reused between calls unless bDestroy releases it.
        if (mArrExport[idxExport]._comObject == null || mArrExport[idxExport]._comObject.Instance == null)
        {
          mArrExport[idxExport].CreateCom("PrinefenExportMDEV", false);
        }
        
        if (mArrExport[idxExport]._comObject == null || mArrExport[idxExport]._comObject.Instance == null) 
        { 
          return  false;
        }
      }
      else
      {
        bUseTask = true;
        // Task mode releases the cached COM object before the dialog runs.
        mArrExport[idxExport].DestroyCom(false);
      }
      
      szError = string.Empty;

      string  sApp = mCadSystem.GetDirCadCstConfig(); 
      
      long  iRet = -1;
      string  stArgs = string.Empty;
      // The argument string takes the form "mod=1;lang=..;deflang=..;extra". Apostrophes in it
      // become ';' separators below.
      if (mIsChiave && mModeKey > 0)
      {
        stArgs += "mod=1;";        
      }
      stArgs += "lang=" + ((mCadLng != null) ? mCadLng.GetLanguage() : mCadSystem.GetLanguage())
                        + ";deflang=" + mCadSystem.GetDefaultLanguage();
      if (!string.IsNullOrEmpty(mArrExport[idxExport].stArgs))
      {
        stArgs += ";" + mArrExport[idxExport].stArgs;        
      }

      // cleanup
      stArgs = stArgs.Replace(@"'", ";");
      stArgs = stArgs.Trim();

      // Slot order matters: slot 1 (output path) and slot 4 (error text) are flagged as by-ref, so
      // the add-in can send back values in them.
      args_thread = new object[] { 
                                    szFileMatrix, 
                                    szFileWrite, 
                                    stArgs,
                                    sApp,
                                    szError
                                  };
      modsValue_thread = new ParameterModifier(args_thread.Length);
      modsValue_thread[1] = true;
      modsValue_thread[4] = true;
      mods_thread = new ParameterModifier[]
                              { 
                                modsValue_thread
                              };

      iRet = -1;
      bool  bAborted = false;
      if (!bUseTask)
      {
        nRet_thread = mArrExport[idxExport]._comObject.InvokeCOMMethod("ExportMatrix", args_thread, mods_thread);

        if (bDestroy)
        {
          mArrExport[idxExport].DestroyCom(false);
        }
      }
      else
      {
        frmTask taskfrm = new frmTask();
        taskfrm.InitInfo(TASK_CONTEXT.TASK_EXPORT, "ExportMatrix", idxExport, 551);
        
        // A dialog result other than OK only checks for an abort. The outcome is still read from
        // the shared fields below.
        if (taskfrm.ShowDialog(owner) != DialogResult.OK)
        {
          bAborted = taskfrm.IsAborted;
        }

        if (bAborted)
        {
          AppendFileReport("Thread.Abort Aborted!");
        }

        try
        {
          taskfrm.Dispose();
          taskfrm = null;
        }
        catch
        {
        }
      }

      // With no result, message 0x6F becomes the error and iRet stays -1, so the method returns
      // false.
      if (nRet_thread == null)
      {
        szError = LeggiMessaggio(0x6F, false);         
      }
      else 
      {
        if (args_thread[1] != null)
        {
          szFileWrite = args_thread[1].ToString();
        }

        if (args_thread[4] != null)
        {
          szError = args_thread[4].ToString();
        }

        // If the returned text does not parse, TryParse sets iRet to 0, which counts as success.
        Int64.TryParse(nRet_thread.ToString(), out iRet);
      }

      if (iRet != 0)
      {
        return  false;
      }
      
      return  true;
    }

    /// <summary>
    /// Same argument string as ExportFromCAD, with szArgs appended instead of the entry's own
    /// arguments. No parameter is flagged as by-ref here.
    /// </summary>
    internal static bool ExportSettings(string szPathConfig, int idxExport, bool bDestroy, string szArgs)  
    {

      if (idxExport < 0 || idxExport >= 8)  // MAX_ID_ADDINS
      {
        return  false;
      }

      if (!mArrExport[idxExport].bIsCommand)
      {
        return  false;
      }

      if (mArrExport[idxExport]._comObject == null || mArrExport[idxExport]._comObject.Instance == null)
      {
        //check if Nesting installed
        mArrExport[idxExport].CreateCom("PrinefenExportMDEV", false);
        if (mArrExport[idxExport]._comObject == null || mArrExport[idxExport]._comObject.Instance == null) 
        { 
          return  false;
        }
      }

      string  stArgs = string.Empty;
      if (mIsChiave && mModeKey > 0)
      {
        stArgs += "mod=1;";        
      }
      stArgs += "lang=" + ((mCadLng != null) ? mCadLng.GetLanguage() : mCadSystem.GetLanguage())
                        + ";deflang=" + mCadSystem.GetDefaultLanguage();
      if (!string.IsNullOrEmpty(szArgs))
      {
        stArgs += ";" + szArgs;
      }

      // cleanup
      stArgs = stArgs.Replace(@"'", ";");
      stArgs = stArgs.Trim();

      nRet_thread = null;
      // When mCtrlTecno is enabled and has a command or arguments, the six-argument call is tried
      // first.
      if (mCtrlTecno.bEnable)
      {
        if (!string.IsNullOrEmpty(mCtrlTecno.stCommand) || !string.IsNullOrEmpty(mCtrlTecno.stArgs))
        {
          args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stArgs, mCtrlTecno.stCommand, mCtrlTecno.stArgs };
          modsValue_thread = new ParameterModifier(args_thread.Length);
          mods_thread = new ParameterModifier[]
                            { 
                              modsValue_thread
                            };
          nRet_thread = mArrExport[idxExport]._comObject.InvokeCOMMethod("ExportSettings", args_thread, mods_thread);
        }
      }      

      // The four-argument call runs when the six-argument call was not made or returned null.
      if (nRet_thread == null)
      {
        args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stArgs };
        modsValue_thread = new ParameterModifier(args_thread.Length);
        mods_thread = new ParameterModifier[]
                                { 
                                  modsValue_thread
                                };
        nRet_thread = mArrExport[idxExport]._comObject.InvokeCOMMethod("ExportSettings", args_thread, mods_thread);
      }    

      if (bDestroy)
      {
        mArrExport[idxExport].DestroyCom(false);
      }

      if (nRet_thread == null)
      {
        return  false;
      }

      Int64 iRet = -1;
      // A non-numeric result parses to 0 and is treated as success.
      Int64.TryParse(nRet_thread.ToString(), out iRet);

      if (iRet != 0)
      {
        return  false;
      }

      return  true;
    }        

    /// <summary>
    /// Same flow as the index overload, for one export entry, except that CreateCom is called every
    /// time instead of only when no instance exists.
    /// </summary>
    internal static bool ExportSettings(string szPathConfig, SET_EXPORT oneExport, bool bDestroy, string szArgs) 
    {
      oneExport.CreateCom("PrinefenExportMDEV", false);

      if (oneExport._comObject == null || oneExport._comObject.Instance == null)
      {
        //check if Nesting installed        
        return  false;
      }

      string  stArgs = string.Empty;
      if (mIsChiave && mModeKey > 0)
      {
        stArgs += "mod=1;";        
      }
      stArgs += "lang=" + ((mCadLng != null) ? mCadLng.GetLanguage() : mCadSystem.GetLanguage())
                        + ";deflang=" + mCadSystem.GetDefaultLanguage();
      if (!string.IsNullOrEmpty(szArgs))
      {
        stArgs += ";" + szArgs;
      }

      // cleanup
      stArgs = stArgs.Replace(@"'", ";");
      stArgs = stArgs.Trim();

      nRet_thread = null;
      if (mCtrlTecno.bEnable)
      {
        if (!string.IsNullOrEmpty(mCtrlTecno.stCommand) || !string.IsNullOrEmpty(mCtrlTecno.stArgs))
        {
          args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stArgs, mCtrlTecno.stCommand, mCtrlTecno.stArgs };
          modsValue_thread = new ParameterModifier(args_thread.Length);
          mods_thread = new ParameterModifier[]
                            { 
                              modsValue_thread
                            };
          nRet_thread = oneExport._comObject.InvokeCOMMethod("ExportSettings", args_thread, mods_thread);
        }
      }      

      if (nRet_thread == null)
      {
        args_thread = new object[] { string.Empty, sz_PrinefenIniMainSection, szPathConfig, stArgs };
        modsValue_thread = new ParameterModifier(args_thread.Length);
        mods_thread = new ParameterModifier[]
                                { 
                                  modsValue_thread
                                };
        nRet_thread = oneExport._comObject.InvokeCOMMethod("ExportSettings", args_thread, mods_thread);
      }

      if (bDestroy)
      {
        oneExport.DestroyCom(false);
      }

      if (nRet_thread == null)
      {
        return  false;
      }

      Int64 iRet = -1;
      Int64.TryParse(nRet_thread.ToString(), out iRet);

      if (iRet != 0)
      {
        return  false;
      }
                  
      return  true;
    }
  }
}
