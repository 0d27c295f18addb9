/*
 * Handles application shutdown and saves and restores the main window's layout. TerminateComponent
 * saves settings when the close is allowed and deletes temporary files. On unload it also releases
 * the CAD components, clears the shared static fields, and writes the main config back if it
 * changed. InizializeFormMain and TerminateFormMain read and write the same MAIN_SCREEN keys in
 * mCadIni[0], so they belong at form load and form close. HandleWatcher first clears all watcher
 * state, then prepares a command file and a FileSystemWatcher on it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.Win32;
using DevComponents.DotNetBar;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadLabel;
using RalneVo.CadOpti.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadSquare;
using RalneVo.CadEditControl.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.TaltaNo;

namespace RalneVo.TaltaNo {
	internal static partial class CommonSet {

		/// <summary>
		/// Returns true unless a DestroyCom call reports failure or a piece object survives
		/// disposal; the status can only turn false inside the unload branch.
		/// </summary>
		internal static bool TerminateComponent(bool bAppUnload, bool bAppLoaded=true, bool bTestValidClose=true) {
			if (mCadSystem != null) {																		// OK PER CADSYSTEM
				if (bAppLoaded) {
					// Settings are saved only for a loaded app whose close is either untested or
					// marked valid.
					if (!bTestValidClose || _validClose) {													// OK PER  VALID-CLOSE
						// A version mismatch forces mWriteConfig on, so SaveSettingPezzo runs even
						// if nothing else requested it.
						if (MatchVersionIni(0, 0, 0, 0) == false) {
							mWriteConfig = true;
						}
						if (mWriteConfig) {
							SaveSettingPezzo(false);
						}
						// Registry values are not saved while a watcher command is active.
						if (!mWatcherCommand) {
							SaveRegistryValues();
						}
					}
				}
				if (bAppUnload) {
					// Only instances after the first delete a numbered piece file; for example,
					// instance 3 deletes "Pezzo3.ctrPezzo" in the temp directory.
					if (mNumInstance > 1) {
						CadUtily.EliminaFile(mCadSystem.GetDirTmp() + @"Pezzo" + mNumInstance.ToString() + ".ctrPezzo");
					}
				}
				CadUtily.EliminaFile(sz_LanleRioTbk);															// SEMPRE SE ESISTE, CANCELLA IL FILE TEMPORANEO
			}
			// Runs even when mCadSystem is null, so the instance is closed on every unload.
			if (bAppUnload) {
				CloseInstanceCAD();
			}
			bool bSts = true;																				// OK-GESTIONE COMPONENTI CAD
			if (bAppUnload) {
				if (mWatcher != null) { mWatcher.Dispose(); }
				mWatcher = null;
				mWatcherCmd = null;
				// A throwing DestroyCom skips the later calls in this block and leaves the status
				// unchanged, because the exception is swallowed.
				try {
					if (!mClsTecno.DestroyCom(true)) { bSts = false; }										// OK
					if (!mClsTecnoPlane.DestroyCom(true)) { bSts = false; }									// OK
					if (!mCtrlTecno.DestroyCom(true)) { bSts = false; }										// OK
					mCadViewTecno = null;
				} catch {
				}
				try {
					if (mAuxPiece != null) { mAuxPiece.Dispose(); mAuxPiece = null; }						// OK
					if (mCadPiece != null) { mCadPiece.Dispose(); mCadPiece = null; }						// OK
				} catch {
				}
				mCadWork = null;																			// OK 
				mCadWorks = null;																			// OK 
				mCadTecno = null;																			// OK
				// Only the two piece objects can still be set here, when a Dispose threw before
				// its field was cleared.
				if (mAuxPiece != null || mCadPiece != null || mCadWork != null || mCadWorks != null || mCadTecno != null) {
					bSts = false;
				}
				int i;
				if (mArrImport != null) {
					// Slots 0 to 7 are all visited, and a failure marks the status false without
					// stopping the loop.
					for (i = 0; i < 8; i++) {
						if (!mArrImport[i].DestroyCom(true)) { bSts = false; }								// OK
					}
				}
				if (mArrExport != null) {
					for (i = 0; i < 8; i++) {
						if (!mArrExport[i].DestroyCom(true)) { bSts = false; }								// OK
					}
				}
				if (!mClsOptimize.DestroyCom(true)) { bSts = false; }										// OK
				if (!mClsPreview.DestroyCom(true)) { bSts = false; }										// OK
				arrNestingColor = null;
				mNestPanels = null;
				if (m_CadNesting != null) { m_CadNesting.Clear(); m_CadNesting = null; }                    // OK 
				mNest_ProtoLabel = null;                    												// OK 
				mNest_PdfPage = null;																		// OK 
				mImpDXF = null;																				// OK 
				try {
					mCadPass = null;																		// OK
					mCadKey = null; mCadLic = null;															// OK
				} catch {
				}
				// The null check guards only CloseAll; mCadLng is set to null in every case.
				if (mCadLng != null) mCadLng.CloseAll(); mCadLng = null;									// OK 
				nIdMessApp = 0;
				nIdMessWorks = 0;
				nIdMessWorksCst = 0;
				nIdMessPiece = 0;
				nIdMessCstaux = 0;
				nIdMessMix = 0;
				if (mCadIni != null) {
					if (mCadIni[0] != null) { if (mCadIni[0].XmlIsChanged()) {
							// Changes are discarded by clearing the flag unless this is the master
							// instance and the close is untested or valid.
							if (MasterInstanceCAD(false, false) == false || (bTestValidClose && _validClose == false)) {
								mCadIni[0].XmlChangedOff();
							} else {
								if (mCadIni[0].IniXmlUpdate() == false) {
									AppendFileReport("Write error into config file: " + mCadIni[0].ReadException + " !");
									// A temporary topmost owner form keeps the error box in front,
									// and the using block disposes it afterwards.
									using (System.Windows.Forms.Form fOwner = new System.Windows.Forms.Form { TopMost = true, TopLevel = true }) {
										System.Windows.Forms.MessageBox.Show(fOwner, mCadIni[0].ReadException, "Write", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
									}
								}
								// The changed flag is cleared even after a failed write, so the
								// failure is reported only once.
								mCadIni[0].XmlChangedOff();
							}
						}
					}
					// Both config slots are released, which expects mCadIni to hold at least two
					// entries.
					for (i = 0; i < 2; i++) { if (mCadIni[i] != null) { mCadIni[i] = null; } }				// OK 
				}
				mCadIni = null;																				// OK 
				mCadFileUpdate = null;																		// OK
				mCadSystem = null;																			// OK 
				CadUtily.EliminaFile(mPathClipFunz);
				mPathClipFunz = string.Empty;
			}
			return bSts;
		}

		/// <summary>
		/// Without a config the form is maximized and the ref parameters keep the caller's values.
		/// </summary>
		internal static void InizializeFormMain(System.Windows.Forms.Form f, ref bool bExpMenu, ref bool bExpAscii, ref System.Windows.Forms.DockStyle dockAscii, ref int hExpAscii, ref int wExpAscii) {
			if (mCadIni == null) {
				f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				return;
			}
			string szWinPos = mCadIni[0].IniReadValueString("MAIN_SCREEN", "STATE_FORM", string.Empty);
			// A saved state starting with "Maximized", or an empty value, opens the window
			// maximized; any other value restores the stored bounds.
			if (string.IsNullOrEmpty(szWinPos) || szWinPos.StartsWith("Maximized")) {
				f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			} else {
				try {
					// The stored position is clamped into the working area, keeping at least 100
					// pixels visible. With a 1920x1040 area at 0,0, a saved X of 1900 becomes
					// min(1900, 1820) = 1820.
					Rectangle rcDesk = System.Windows.Forms.Screen.FromHandle(f.Handle).WorkingArea;
					int lLeft = (int)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "LOCATION_X", 0);
					int lTop = (int)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "LOCATION_Y", 0);
					lLeft = Math.Max(lLeft, rcDesk.Left);
					lLeft = Math.Min(lLeft, rcDesk.Right - 100);
					lTop = Math.Max(lTop, rcDesk.Top);
					lTop = Math.Min(lTop, rcDesk.Bottom - 100);
					int lWidth = (int)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "WIDTH", 0);
					int lHeight = (int)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "HEIGHT", 0);
					// A size of zero, a negative size or an oversized value becomes the full
					// working-area size.
					if (lWidth <= 0 || lWidth > rcDesk.Width) { lWidth = rcDesk.Width; }
					if (lHeight <= 0 || lHeight > rcDesk.Height) { lHeight = rcDesk.Height; }
					// A window that would overflow is centred. A width of 800 at X 1820 gives 960
					// - 400 = 560, and a width of 1920 gives X 0.
					if ((lLeft + lWidth) > rcDesk.Right) {
						lLeft = rcDesk.Left + (rcDesk.Right - rcDesk.Left) / 2 - lWidth / 2;
						if (lLeft < rcDesk.Left) {
							lLeft = rcDesk.Left;
							lWidth = rcDesk.Width;
						}
					}
					if ((lTop + lHeight) > rcDesk.Bottom) {
						lTop = rcDesk.Top + (rcDesk.Bottom - rcDesk.Top) / 2 - lHeight / 2;
						if (lTop < rcDesk.Top) {
							lTop = rcDesk.Top;
							lHeight = rcDesk.Height;
						}
					}
					f.WindowState = System.Windows.Forms.FormWindowState.Normal;
					f.Location = new System.Drawing.Point(lLeft, lTop);
					f.Width = lWidth;
					f.Height = lHeight;

				} catch {
					f.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				}
			}
			f.TopLevel = true;
			// The caller's values act as defaults when a key is missing, and the ASCII panel docks
			// at the bottom by default.
			bExpMenu = mCadIni[0].IniReadValueBool("MAIN_SCREEN", "EXPMENU", bExpMenu);
			bExpAscii = mCadIni[0].IniReadValueBool("MAIN_SCREEN", "EXPASCII", bExpAscii);
			dockAscii = (System.Windows.Forms.DockStyle)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "DOCKASCII", (int)System.Windows.Forms.DockStyle.Bottom);
			hExpAscii = (int)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "HEIGHTASCII", hExpAscii);
			wExpAscii = (int)mCadIni[0].IniReadValueLong("MAIN_SCREEN", "WIDTHASCII", wExpAscii);
		}
		/// <summary>
		/// Only the master instance saves the layout, so secondary instances never overwrite it.
		/// </summary>
		internal static void TerminateFormMain(System.Windows.Forms.Form f, bool bExpMenu, bool bExpAscii, System.Windows.Forms.DockStyle dockAscii, int hExpAscii, int wExpAscii) {
			if (mCadIni == null) {
				return;
			}
			if (MasterInstanceCAD(false, false) == false) {
				return;
			}
			// The enum name is stored, for example "Maximized", which InizializeFormMain tests by
			// prefix.
			mCadIni[0].IniWriteValueString("MAIN_SCREEN", "STATE_FORM", f.WindowState.ToString());
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "LOCATION_X", f.Location.X);
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "LOCATION_Y", f.Location.Y);
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "HEIGHT", f.Height);
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "WIDTH", f.Width);
			mCadIni[0].IniWriteValueBool("MAIN_SCREEN", "EXPMENU", bExpMenu);
			mCadIni[0].IniWriteValueBool("MAIN_SCREEN", "EXPASCII", bExpAscii);
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "DOCKASCII", (int)dockAscii);
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "HEIGHTASCII", hExpAscii);
			mCadIni[0].IniWriteValueLong("MAIN_SCREEN", "WIDTHASCII", wExpAscii);
		}

		private static void CreateExeAssociation() {
			// Both associations point to TaltaNo.exe in the folder of the running assembly.
			string szExecute = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\TaltaNo.exe";
			CadUtily.SetAssociation("PRINEFEN.CAD", "CAD Source Code File", szExecute, "C++ Source Code", 1);
			CadUtily.SetAssociation("PRINEFEN.DXF", "CAD Interface Code File", szExecute, "CAD DXF File", 2);
		}
		/// <summary>
		/// Every call first disposes any existing watcher and resets the flags, so a call returning
		/// false leaves watching off.
		/// </summary>
		internal static bool HandleWatcher(bool bReset, string szPathName) {
			mWatcherCommand = false;
			mWatcherFile = string.Empty;
			if (mWatcher != null) { mWatcher.Dispose(); }
			mWatcher = null;
			mWatcherCmd = null;
			mWatcherProgres = false;
			mWatcherSuspend = false;
			mInEventWatcher = false;
			mInWatcherCommand = false;
			if (mEnOFFLine) {
				return false;
			}
			// A reset request, or a refusal from CanHandleWatcher, stops the method after the
			// cleanup.
			if (bReset || CanHandleWatcher(false) == false) {
				return false;
			}
			if (!string.IsNullOrEmpty(szPathName)) {																// ASSEGNA PATH DI CONTROLLO
				mWatcherFile = szPathName;
			} else {
				// Without an explicit path, a fixed command file in the report directory is used.
				mWatcherFile = mCadSystem.GetDirReport() + @"\CadCommnad.$$$";
			}
			try {																									// VERIFICA LA CONGIURENZA
				if (CadUtily.CreateDirectory(Path.GetDirectoryName(mWatcherFile))) {
					// A path ending in a separator has no file name and is rejected.
					if (string.IsNullOrEmpty(Path.GetFileName(mWatcherFile))) {
						mWatcherFile = string.Empty;
					} else {
						if (!File.Exists(mWatcherFile)) {
							// A missing command file is created empty so that the watcher has an
							// existing target.
							File.CreateText(mWatcherFile).Dispose();
						}
					}
				} else {
					mWatcherFile = string.Empty;
				}
			} catch {
				mWatcherFile = string.Empty;
			}
			if (string.IsNullOrEmpty(mWatcherFile)) {//errore ==> brutta storia
				return false;
			}
			mWatcher = new System.IO.FileSystemWatcher();
			try {
				// Setting Path throws for a directory that does not exist, and the method then
				// returns false.
				mWatcher.Path = Path.GetDirectoryName(mWatcherFile);
				mWatcher.Filter = Path.GetFileName(mWatcherFile);
			} catch {
				mWatcher = null;
			}
			if (mWatcher == null) {
				return false;
			}
			// True means mWatcher has its path and filter set and mWatcherFile holds the full file
			// path.
			return true;
		}
	}
}
