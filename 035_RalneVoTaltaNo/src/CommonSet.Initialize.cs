using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Data;
using System.Globalization;
using System.Reflection;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	/// <summary>
	/// Variabili globali
	/// </summary>

	internal static partial class CommonSet
	{
        //------------------------------------------------------------------------
        //  InitializeComponent
        //------------------------------------------------------------------------
		internal static bool InitializeComponent(bool bAppLoad, int numInst = 0)
        {
			string			stTemp = string.Empty, stDir = string.Empty, stAppDir;
			string[]		stVal = null;

			stAppDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            mInitCriticalError = string.Empty;

            if (bAppLoad) 
			{
				mAbsInstance = 1;
				mNumInstance = mAbsInstance;

				bChangedMachine = false;
				sz_PrinefenIniMainSection = string.Empty;

                mPrimaryVersion = string.Empty;
				stVal = Application.ProductVersion.Replace('.', ',').Split(new char[] { ',' }, 4, StringSplitOptions.RemoveEmptyEntries);
				mPrimaryVersion = stVal[0].Trim() + "." + stVal[1].Trim();
				for (int nIdR = 0; nIdR < 4; nIdR++)
					mExeVersion[nIdR] = (short)(stVal != null && stVal.GetLength(0) > nIdR ? CadType.CastToInt(stVal[nIdR]) : 0);
			}

			bool	bRedefine = bAppLoad && (mNumInstance == 1) || !bAppLoad && (numInst == 0);
			short	enChangeIni = 0, enReadIni = 0;
			bool	bValidIniFile = false, bOldLngFile = false;
			string	stMsg = string.Empty;

            if (bRedefine) 
			{
                try
                {
                    ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM000"), -1);

                    if (bAppLoad && mAbsInstance > 4)
                        mCadSystem = null;
					else if (!bChangedMachine)
						mCadSystem = new CadIni();
					else mCadSystem = new CadIni(string.Empty, sz_PrinefenIniMainSection);

                    if (mCadSystem != null)
                        mCadSystem.SetClientName("PrinefenEDv8");
                    if (mCadSystem != null && mCadSystem.IsIniFile && !WriteInstanceCAD(bAppLoad))
                        mCadSystem = null;

                    if (mCadSystem != null && mCadSystem.IsIniFile)
					{
						stDir = mCadSystem.GetDirCadCstConfig();
						CadLibrary.v2.CadUtily.CreateDirectory(stDir);
						sz_CadIniFile = stDir + "\\" + (!bChangedIni ? "Conf_new" : "Conf_mac") + ".ini";
						sz_CadIniBase = stDir + "\\Conf_def.ini";

						stDir = Path.ChangeExtension(sz_CadIniBase, CadIniFile.XML_IMAGE_EXT);
						if (!File.Exists(stDir) && File.Exists(sz_CadIniBase))
						{
							enChangeIni++;
							CadIniFile.WriteXmlFromIni(sz_CadIniBase, stDir, false, ref stTemp);
						}
						sz_CadIniBase = stDir;

						stDir = Path.ChangeExtension(sz_CadIniFile, CadIniFile.XML_IMAGE_EXT);
						if (bChangedIni && !File.Exists(stDir) && File.Exists(sz_CadIniFile))
						{
							enChangeIni += 2;
							CadIniFile.WriteXmlFromIni(sz_CadIniFile, stDir, false, ref stTemp);
						}
						sz_CadIniFile = stDir;

						if (bChangedIni && !File.Exists(sz_CadIniFile) && File.Exists(sz_CadIniBase))
							CadUtily.CopiaFile(sz_CadIniBase, sz_CadIniFile);
					}
					else
					{
						bChangedIni = false;
						sz_CadIniFile = sz_CadIniBase = stAppDir + "\\Conf_def.ini";
						stDir = Path.ChangeExtension(sz_CadIniBase, CadIniFile.XML_IMAGE_EXT);
						sz_CadIniBase = sz_CadIniFile = stDir;
					}
				}
				catch (Exception e)
				{
					if (String.IsNullOrEmpty(stMsg))
						stMsg = e.Message;
				}

				if (mCadSystem != null && mCadSystem.IsIniFile)
				{
					try
					{
						ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM002"), -1);

						mCadIni = new CadIniFile[2];
						if (mCadIni != null && mCadIni.Length == 2)
						{
							for (int nIdR = 0; nIdR < 2; )
								mCadIni[nIdR++] = new CadIniFile();

							nIdMessApp = 0;

							int nIni = bChangedIni ? 1 : 0;
							stDir = bChangedIni ? sz_CadIniBase : sz_CadIniFile;

							while (true)
							{
								bValidIniFile = true;
								bOldLngFile = false;

								enReadIni = 0;
								if (!File.Exists(stDir))
									bValidIniFile = false;
								else if (CadUtily.CanReadFile(stDir))
								{
									enReadIni = 1;
									bValidIniFile = mCadIni[nIni].InitializeFile(stDir);
									if (!bValidIniFile)
										CadUtily.CopiaFile(stDir, stDir + ".err");
								}
								else 
								{
									enReadIni = 2;
									bValidIniFile = mCadIni[nIni].InitializeFile(stDir);
								}

								if (!bValidIniFile)
								{
									bOldLngFile = CadUtily.CanReadFile(stDir + ".old");
									if (bAppLoad && mNumInstance == 1 && enReadIni < 2 && (enReadIni == 0 || bOldLngFile))
									{
										if (nIdMessApp == 0)
										{
											mCadLng = new CadListLng();
											if (mCadLng != null)
												nIdMessApp = mCadLng.OpenDll("PrinefenEDv8");
										}

										if (nIdMessApp == 0)
										{
											if (enReadIni > 0)
												stTemp = LeggiMessaggio(1396, false) + mCadIni[nIni].ReadException + "\n" + LeggiMessaggio(1399, false);
											else if (bOldLngFile)
												stTemp = LeggiMessaggio(1400, false) + "\n\"" + stDir + "\"\n" + LeggiMessaggio(1399, false);
											else stTemp = LeggiMessaggio(1400, false) + "\n\"" + stDir + "\"\n" + LeggiMessaggio(1398, false);
										}
										else
										{
											if (enReadIni > 0)
												stTemp = LeggiMessaggio(1397, false) + "\n" + mCadIni[nIni].ReadException + "\n" + LeggiMessaggio(1398, false);
											else if (bOldLngFile)
												stTemp = LeggiMessaggio(1400, false) + "\n\"" + stDir + "\"\n" + LeggiMessaggio(1398, false);
											else stTemp = LeggiMessaggio(1400, false) + "\n\"" + stDir + "\"\n" + LeggiMessaggio(1399, false);
										}

										if (MessageBox.Show(new Form() { TopMost = true, TopLevel = true }, stTemp, "PrinefenEDv8", 
											MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
										{
											mInitCriticalError = stTemp;
											if (!bOldLngFile)
											{
												bValidIniFile = mCadIni[nIni].InitializeFile(stDir, System.Text.Encoding.Default, true);
												if (!bValidIniFile)
													mInitCriticalError = mCadIni[nIni].ReadException;
											}
											else
											{
												bValidIniFile = CadUtily.CopiaFile(stDir + ".old", stDir);
												if (bValidIniFile)
												{
													bValidIniFile = mCadIni[nIni].InitializeFile(stDir);
													if (!bValidIniFile)
														mInitCriticalError = mCadIni[nIni].ReadException;
												}
											}
										}
									}

									if (!bValidIniFile)
									{
										if (enReadIni > 0)
											mInitCriticalError = LeggiMessaggio(1396, false) + mCadIni[nIni].ReadException + "\n";
										else mInitCriticalError = LeggiMessaggio(1400, false) + "\n\"" + stDir + "\"\n";
										mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].XmlChangedOff();
										mCadIni[(short)IniFileIndex.BUNO_INIFILENAME].XmlChangedOff();
										mCadIni = null;
										mCadLng = null;
										nIdMessApp = 0;
										return false;
									}
								}
								else if (mNumInstance == 1)
									CadUtily.CopiaFile(stDir, stDir + ".old");

								if (!bChangedIni || nIni == 0)
									break;
								nIni = 0;
								stDir = sz_CadIniFile;
							}
							mCadLng = null;
							nIdMessApp = 0;
						}
						else mCadIni = null;
					}
					catch
					{
						mCadIni = null;
					}

					if (bRedefine) 
					{
						try
						{
							ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM004"), -1);

							mCadLng = new CadListLng();
							if (mCadLng != null)
								mCadLng.ModifyAllLanguage = false;
						}
						catch
						{
							mCadLng = null;
						}

						ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM005"), -1);

						try
						{
							mCadKey = new CadHWKey();
						}
						catch (Exception e)
						{
							mCadKey = null;
							if (String.IsNullOrEmpty(stMsg))
								stMsg = e.Message;
						}

						ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM006"), -1);

						try
						{
							mCadLic = new CadLic();
						}
						catch (Exception e)
						{
							mCadLic = null;
							if (String.IsNullOrEmpty(stMsg))
								stMsg = e.Message;
						}

						ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM007"), -1);

						try
						{
							mCadPass = new CadPsw();
						}
						catch (Exception e)
						{
							mCadPass = null;
							if (String.IsNullOrEmpty(stMsg))
								stMsg = e.Message;
						}
					}
				}

				if (mCadSystem == null || !mCadSystem.IsIniFile) 
				{
					if (mCadSystem == null)
						mInitCriticalError = LeggiMessaggio(1402, false);
					else
					{
						mCadSystem = null;
						mInitCriticalError = LeggiMessaggio(1403, false);
					}

					mInitCriticalError += "\n" + stMsg;
					return false;
				}
				if (mCadIni == null) 
				{
					mInitCriticalError = LeggiMessaggio(1401, false) + stMsg;
					return false;
				}

				if (mNumInstance > 1)
				{
					if (bAppLoad || numInst == 0)
					{
						if (mCadSystem != null && mCadSystem.IsIniFile)
						{
							stDir = mCadSystem.GetDirTmp() + "\\Instance" + mNumInstance.ToString() + ".tmp";
							CadUtily.EliminaFile(stDir);
						}
					}
				}

				sz_LanleRioTbk = mCadSystem.GetDirTmp() + "\\Instance" + mNumInstance.ToString() + ".tbk";

				ProgresStatusBar(bAppLoad, 10);

				mLevelTimeout = 300000;
				mLevelTimeLoc = Environment.TickCount;
				mLastLevel = -1;
				mLastLevel = CurrentPasswordLevel;

                if (bRedefine) 
				{
					ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM009"), -1);
					mDemoLic = false;
					if (!LeggiChiave(true))
					{
						if (bAppLoad && mEnOFFLine)
							return false;

						mDemoTest = true;
						mDemoLevel = (short)(mCadIni != null ? mCadIni[IdIniBase].IniReadValueLong("General", "DemoLevel", 2) : 2);
						if (mDemoLevel < 0)
							mDemoLevel = 0;
						else if (mDemoLevel > 2)
							mDemoLevel = 2;

						if (mDemoLevel == 2)
							mKeyHight2 = (int)(Math.Pow(2, 3) + Math.Pow(2, 4) + Math.Pow(2, 5));

						mDemoLic = false;
						stMsg = string.Empty;
						if (File.Exists(stAppDir + "\\demotest"))
						{
							try
							{
								using (StreamReader op = new StreamReader(stAppDir + "\\demotest"))
								{
									stMsg = op.ReadLine();
								}
								if (!String.IsNullOrEmpty(stMsg))
								{
									if (stMsg.StartsWith(DateTime.Now.Date.Day.ToString("00") + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Year.ToString()))
										mDemoLic = true;
								}
							}
							catch
							{
								stMsg = string.Empty;
							}
						}
					}

					mKeyHWTimeLoc = Environment.TickCount;

					mRealRTL = false;
					if (mCadLng != null)
					{
						mCadLng.UseXml = true;
						nIdMessApp = mCadLng.OpenDll("PrinefenEDv8");
						if (nIdMessApp == 0)
							nIdMessApp = -1;
						ProgresStatusBar(bAppLoad, LeggiMessaggio(877, false));
						nIdMessPiece = mCadLng.OpenDll("LanleRioPiece.dll");

						if (Directory.Exists(mCadSystem.GetDirCadConfig() + "\\Lang"))
							nIdMessWorks = mCadLng.OpenDll(mCadSystem.GetDirCadConfig() + "\\Lang", "CadWorks");
						else
						{
							nIdMessWorks = mCadLng.Open(mCadSystem.GetDirCadConfig(), "CadWorks", false);
							mCadLng.StateUseDefault(nIdMessWorks, true);
						}

						stTemp = mCadSystem.GetDirCadCstConfig();
						nIdMessWorksCst = mCadLng.Open(stTemp, "CadWorksCst", false);
						mCadLng.StateUseDefault(nIdMessWorksCst, true);
						nIdMessCstaux = mCadLng.Open(stTemp, "CadCstaux", true);
						mCadLng.StateChanged(nIdMessCstaux, false);
						mCadLng.StateUseDefault(nIdMessCstaux, true);

						CultureInfo cpRTL = null;
						if (mRightToLeft == 0 && CadIni.MatchLangWin(mCadLng.GetLanguage(), ref cpRTL) && cpRTL != null && cpRTL.TextInfo.IsRightToLeft)
							mRealRTL = true;
					}

					ProgresStatusBar(bAppLoad, 15);

					sz_LanleRioHelp = mCadSystem.FindHelpFile("PrinefenEDv8");
					sz_LanleRioAdHelp = mCadSystem.FindHelpFile("LanleRioAdDxf");
					sz_LanleRioMdHelp = mCadSystem.FindHelpFile("LanleRioMd");
						sz_LanleRioNtHelp = mCadSystem.FindHelpFile("LanleRioNt");
					}
                }

				ProgresStatusBar(bAppLoad, LeggiMessaggio(878, false), 20);

				if (bAppLoad || numInst == 0)
				{
					if (mCadSystem != null && mCadSystem.IsIniFile)
					{
						stDir = mCadSystem.GetDirSystem();
						CadUtily.CreateDirectory(stDir);
						stDir = mCadSystem.GetDirBin();
						CadUtily.CreateDirectory(stDir);
						stDir = mCadSystem.GetDirList();
						CadUtily.CreateDirectory(stDir);
						stDir = mCadSystem.GetDirTmp();
						CadUtily.CreateDirectory(stDir);
						stDir = mCadSystem.GetDirReport();
						CadUtily.CreateDirectory(stDir);

						stTemp = mCadSystem.GetDirProduct();
						CadUtily.CreateDirectory(stTemp);
						stDir = stTemp + "\\PrinefenEdSf";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\PrinefenEdSr";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\PrinefenEdSt";
						CadUtily.CreateDirectory(stDir);

						stTemp = mCadSystem.GetDirCadConfig();
						stDir = stTemp + "\\Custom";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Prs";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Lng";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Cst177";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\PanCad";
						CadUtily.CreateDirectory(stDir);

						stTemp = mCadSystem.GetDirCadCstConfig();
						CadUtily.CreateDirectory(stTemp);
						stDir = stTemp + "\\Custom";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Prs";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Cst177";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Cst177\\Data";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Cst177\\Opti";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Cst177\\Lng";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\Lng";
						CadUtily.CreateDirectory(stDir);
						stDir = stTemp + "\\PanCad";
						CadUtily.CreateDirectory(stDir);
					}
				}

			    ProgresStatusBar(bAppLoad, 25);

				if (bAppLoad && mNumInstance == 1)
					CreateExeAssociation();

				// <<< Inizializzazione della finestra di Report
				InitFileReport(bAppLoad);
				if (enChangeIni > 0)
					AppendFileReport(LeggiMessaggio(1396, false) + " " + 
						((enChangeIni & 1) != 0 ? "\"" + sz_CadIniBase + "\" " : "") +
						((enChangeIni & 2) != 0 ? "\"" + sz_CadIniFile + "\"" : "") + ".\r\n");
				if (!String.IsNullOrEmpty(mInitCriticalError))
					AppendFileReport(LeggiMessaggio(1401, false) + mInitCriticalError + ".\r\n");
				mInitCriticalError = string.Empty;

                ProgresStatusBar(bAppLoad, LeggiMessaggio(879, false));

                mWriteCustom = false;
				mWriteConfig = false;

				MasterInstanceCAD(false, true);

				mDebugEdit = mCadSystem.GetDebug();

				mSettingMachine = (byte)(!mEnOFFLine ? TestRange((int)mCadSystem.GetIniLong("MachinePage", 0), 0, 2, 0, 0) : 0);

				mSettingConfig = (byte)(!mEnOFFLine ? mCadIni[IdIniBase].IniReadValueLong("General", "ConfigPage", 0) : 0);
				mLevelConfig = (byte)TestRange((int)mCadIni[IdIniBase].IniReadValueLong("General", "LevelConfigPage", 0), 0, 2, 0, 2);

				mRunBeta = false;
				try
				{
					stTemp = (string)Microsoft.Win32.Registry.GetValue(RegistroRelease, "RunBeta", "");
					if (CadType.CastToInt(stTemp) > 0)
						mRunBeta = true;
					else if (!mRunBeta)
						mRunBeta = mCadIni[IdIniBase].IniReadValueBool("General", "RunBeta", false);
				}
				catch
				{
				}

				if (mDemoTest)
					mStandAlone = true;
				else if (mCadIni[IdIniBase].IniReadValueLong("General", "StandAlone", -1) < 0)
					mStandAlone = mCadSystem.GetIniLong("StandAlone", 0) > 0;
				else mStandAlone = mCadIni[IdIniBase].IniReadValueBool("General", "StandAlone", false);
				mLevelStandAlone = mCadIni[IdIniBase].IniReadValueString("General", "StandAloneLevel", string.Empty);
				if (!mStandAlone || mDemoTest)
					mLevelStandAlone = string.Empty;

                stTemp = mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueString("General", "VersionKey", "1,0,0,0");
                stVal = stTemp.Replace(".", "").Split(new char[] { ',' }, 4, StringSplitOptions.RemoveEmptyEntries);
				for (int nIdR = 0; nIdR < 4; nIdR++)
					mINIVersion[nIdR] = (short)(stVal != null && stVal.GetLength(0) > nIdR ? CadType.CastToInt(stVal[nIdR]) : 0);

				mDebugSw = mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueBool("General", "DebugMode", false);
				if (!MasterInstanceCAD(false, false))
					mDebugSw = false;

				mDebugRun = (short)mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueLong("General", "DebugRunset", 0);
				mDebugTrace = mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueBool("General", "DebugTrace", false);

                mManagerStyle = (int)mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueLong("General", "ManagerPanelStyle", -1);
				int enRGB = (int)mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueLong("General", "ManagerPanelColor", ColorTranslator.ToOle(Color.Gainsboro));
				mManagerColor = ColorTranslator.FromOle(enRGB);

                mSettingInch = (byte)(mCadIni[IdIniBase].IniReadValueLong("DataInAndOut", "InchInsteadMM", 0) != 0 ? 1 : 0);
				mCharSep = mCadIni[IdIniBase].IniReadValueLong("DataInAndOut", "DecCharSeparator", 0) != 0 ? ',' : '.';
				mSaveLormeBex = mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueBool("DataInAndOut", "SaveLormeBex", false);
				mReadOnlyConfig = mCadIni[(short)IniFileIndex.BZERO_INIFILENAME].IniReadValueBool("DataInAndOut", "ReadOnlyConfig", false);

                ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM015"));
                
				LoadSettingPiece();
                ProgresStatusBar(bAppLoad, CadLibrary.v2.CadUtily.GetLangItem("COM017"), 40);
                
				LoadRegistryValues(bAppLoad);

                ProgresStatusBar(bAppLoad, 60);

				mEnSecWrap = IsActiveModelSide() || IsActiveModelGeo() && !IsActiveModel(false, true);

				m_enFieldGRAIN = m_enFieldNEST = m_enFieldEDGET = m_enFieldEDGEB =
					m_enFieldEDGEL = m_enFieldEDGER = m_enFieldATTR = m_enFieldATTRNAMED =
					m_enFieldUSE = m_enFieldSIDEPREV = m_enFieldGRADD = m_enFieldCLRPREV = m_enFieldTEXTUREPREV = 0;
				if (mEnSecSpec && mSectionCst[(short)WallGeoComModels.MODELIN_SECTION].mNumSettings > 0)
				{
					SETCUST_SET		en;
					WallGeoComModels	enMac = WallGeoComModels.MODELIN_SECTION;
					for (short nIdC = 0; nIdC < mSectionCst[(short)enMac].mNumSettings; nIdC++)
					{
						en = mSectionCst[(short)enMac].mListSettings[nIdC];
						if (en.nView != VIEW_MACHTIP_SETTING.VIEWTIP_UNUSED)
						{
							if (en.stName == "FEATURE_ATTRIBUTE")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_INTEGER || en.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
									m_enFieldATTR = 1;
							}
							else if (en.stName == "FEATURE_INDEXNAME")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_FILEBROWSE || en.nTipo == TIPO_CUSTSET.SETTIPO_STRING)
									m_enFieldATTRNAMED = 1;
							}
							else if (en.stName == "FEATURE_GRAIN")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_INTEGER || en.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
									m_enFieldGRAIN = 1;
							}
							else if (en.nTipo == TIPO_CUSTSET.SETTIPO_STRING)
							{
								if (en.stName == "EDGESET_FINISHED")
									m_enFieldEDGET = 1;
								else if (en.stName == "EDGESET_BOTTOM")
									m_enFieldEDGEB = 1;
								else if (en.stName == "EDGESET_LEFT")
									m_enFieldEDGEL = 1;
								else if (en.stName == "EDGESET_RIGHT")
									m_enFieldEDGER = 1;
							}
							else if (en.stName == "FEATURE_REGION")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_INTEGER || en.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
									m_enFieldNEST = 1;
							}
							else if (en.stName == "FEATURE_USE")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_INTEGER || en.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
									m_enFieldUSE = 1;
							}
							else if (en.stName == "FEATURE_DOUBLE")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_INTEGER || en.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
									m_enFieldGRADD = 1;
							}
							else if (en.stName == "FEATURE_COLOR" && en.nTipo == TIPO_CUSTSET.SETTIPO_DLGCOLOR)
								m_enFieldCLRPREV = 1;
							else if (en.stName == "FEATURE_TEXTURE" && en.nTipo == TIPO_CUSTSET.SETTIPO_FILEBROWSE)
								m_enFieldTEXTUREPREV = 1;
							else if (en.stName == "FEATURE_ANGLE")
							{
								if (en.nTipo == TIPO_CUSTSET.SETTIPO_INTEGER || en.nTipo == TIPO_CUSTSET.SETTIPO_LIST)
									m_enFieldSIDEPREV = 1;
							}
						}
					}
				}

				if (m_enFieldATTR > 0)
					m_enFieldATTRNAMED = 0;

				mOptiSecSpec = string.Empty;
				if (m_enFieldATTR > 0)
					mOptiSecSpec += "FEATURE_ATTRIBUTE ";
				if (m_enFieldGRAIN > 0)
					mOptiSecSpec += "FEATURE_GRAIN ";
				if (m_enFieldUSE > 0)
					mOptiSecSpec += "FEATURE_USE ";
				if (m_enFieldCLRPREV > 0)
					mOptiSecSpec += "FEATURE_COLOR ";
				if (m_enFieldGRADD > 0)
					mOptiSecSpec += "FEATURE_DOUBLE ";
				if (m_enFieldSIDEPREV > 0)
					mOptiSecSpec += "FEATURE_ANGLE ";
				if (m_enFieldNEST > 0)
					mOptiSecSpec += "FEATURE_REGION ";
				if (m_enFieldTEXTUREPREV > 0)
					mOptiSecSpec += "FEATURE_TEXTURE ";
				mOptiSecSpec = mOptiSecSpec.Trim();

				stTemp = mCadSystem.GetDirCadConfig();
				stDir = stTemp + "\\Lang\\CadWorks.lng";
				if (!File.Exists(stDir))
				{
					mInitCriticalError = LeggiMessaggio(1404, false) + " \"" + stDir + "\".\n";
					return false;
				}
				stDir = stTemp + "\\Lang\\CadWorks.xml";
				if (!File.Exists(stDir))
				{
					mInitCriticalError = LeggiMessaggio(1404, false) + " \"" + stDir + "\".\n";
					return false;
				}

				InitClassePezzo(bAppLoad, true, false);

				if (mCadWorks == null || mCadPiece == null || mAuxPiece == null || 
					!mCadPiece.IsInterface || !mAuxPiece.IsInterface)
				{
					if (mCadPiece == null || mAuxPiece == null)
						mInitCriticalError = LeggiMessaggio(1405, false);
					else if (mCadWorks == null)
						mInitCriticalError = LeggiMessaggio(1406, false);
					else mInitCriticalError = LeggiMessaggio(1407, false);
					return false;
				}

				ProgresStatusBar(bAppLoad, 70);

				LoadRegistryNesting(bAppLoad, false, false);
				mCAD_Update = LoadUpdateCAD(true);
				mDB_Update = LoadUpdateDB();

				CadPnt.LicenseKey = GeosLicenseKey;
				CadPnt.InitGeos((int)mPlaneXZ, 0.001 * mEpsMult);

				stTemp = LeggiMessaggio(880, false).TrimEnd(new char[] { '.' }) + "...";
				ProgresStatusBar(bAppLoad, stTemp + " " + CadLibrary.v2.CadUtily.GetLangItem("COM018"), 75);
				SpecialInDataEntry();
				ProgresStatusBar(bAppLoad, stTemp + " " + CadLibrary.v2.CadUtily.GetLangItem("COM020"));
				SpecialInDBWorks();

				ProgresStatusBar(bAppLoad, 80);
				if (mCopQuota > 0 && mFieldB.nValMax > 0 && mFieldN.nValMax > 0)
					mEnQuota = 1;

				if (m_CadNesting == null)
					nNest_Exclusion.stCodes = string.Empty;
				SistemaNesting_Wescluded();
				mCadPiece.InitNestDB();
				mAuxPiece.InitNestDB();

				// Inizializzazione funzioni custom in CadPezzo.dll per I/O su CadWorks
				mNamesFunProto = new string[CadPezzo.MaxFunCst];
				mNamesFunRet = new string[CadPezzo.MaxFunCst];
				if (!String.IsNullOrEmpty(mIdFunOk))
				{
					mNamesFunCst = string.Empty;
					string	stFunName = string.Empty, stFunProto = string.Empty;
					short	enMode = 0, enParms = 0;
					for (int nIdP = 0; nIdP < CadPezzo.MaxFunCst; nIdP++)
					{
						mCadPiece.ReadOneFunCust((short)nIdP, ref stFunName, ref enMode, ref enParms, ref mNamesFunProto[nIdP], ref stFunProto, ref mNamesFunRet[nIdP]);
						if (!String.IsNullOrEmpty(stFunName) && enParms == 0)
							mNamesFunCst += stFunName + ";";
						else
						{
							mNamesFunCst += ";";
							mNamesFunProto[nIdP] = string.Empty;
							mNamesFunRet[nIdP] = string.Empty;
						}
					}
					mNamesFunCst.TrimEnd(new char[] { ';' });
					mNamesFunCst += ";";
				}

				ProgresStatusBar(bAppLoad, stTemp + " " + CadLibrary.v2.CadUtily.GetLangItem("COM022"));
				LoadArrGlobal();

				ProgresStatusBar(bAppLoad, stTemp + " " + CadLibrary.v2.CadUtily.GetLangItem("COM024"));
				InitViewTecno(bAppLoad);

				ProgresStatusBar(bAppLoad, stTemp + " " + CadLibrary.v2.CadUtily.GetLangItem("COM026"), 85);
				bool bOk = UpdateOpti(true, bChangedMachine, true);
				ProgresStatusBar(bAppLoad, stTemp + " " + CadLibrary.v2.CadUtily.GetLangItem("COM028") + " " +
					(bOk ? CadLibrary.v2.CadUtily.GetLangItem("COM029") : CadLibrary.v2.CadUtily.GetLangItem("COM030")), -1);

			if (bAppLoad)
				HandleWatcher(true, string.Empty);

			ProgresStatusBar(bAppLoad, 90);

			ImpostaFilterL(true);
			ImpostaFilterSpec(true);
			ImpostaEsclusioni(true);

			SaveForPreview(false);
			SaveForOptimize(false);

			mCadIni[0].IniXmlUpdate();
			return true;
        }
	}
}
