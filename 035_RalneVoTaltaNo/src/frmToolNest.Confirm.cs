/*
 * Validates and commits the nesting dialog's settings when it is confirmed, returning false to
 * keep the user editing. It first discards earlier solutions and temporary files, builds the
 * technology string when copies are enabled, and checks the bound rectangle against _minBound. It
 * then revalidates changed settings and the list, and in select mode checks the output name and
 * creates its folder. For NEST_RSHAPE nesting with a work bound and a setup range, it exports a
 * temporary profile file and computes geometry from it.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.ClsSquare;
using RalneVo.CadDialogs.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmToolNest : Form
	{
		/// <summary>
		/// Returns true only when every check passes; a failed bound check also sets bModifyA and
		/// bInvalidSolution.
		/// </summary>
		private bool btnOkA_Click()
		{
			mbsTecno = string.Empty;
			propParam.EndEdit();
			if (dataRect.EditingControl != null)
			{
				dataRect.EndEdit();
			}
			// Earlier solutions and the old temporary file are released before any check, so even
			// a rejected confirm discards them.
			LiberaSoluzioni(true);
			CadUtily.EliminaFile(_tmpBin);
			_tmpBin = string.Empty;
			_tmpResult = string.Empty;
			double result = 0.0;
			// result stays 0.0 unless there are copies and property 1 is true; it is later passed
			// by ref to GeoGeometry.
			if (nCop > 0 && CadType.CastToBool(((CadEditBox)propParam.Properties[1]).Value, false))
			{
				result = CadType.CastToDbl(((CadEditBox)propParam.Properties[3]).Value, 0.0, 0.0);
				mbsTecno = "S" + nCop + "\r\n" + strPars + "\r\n" + strProps;
			}
			bool boundsOk = false;
			short rot = default(short);
			bBoudSide = BoundSide;
			bBoundWork = BoundWork;
			rctBound = BoundRect;
			bRotate = Rotable;
			// The first failing condition picks which property gets focus, e.g. DIMX below
			// _minBound with a valid DIMY focuses property 14.
			if (!bSelectMode && !bBoudSide)
			{
				if (bBoundWork && numSetup <= 0)
				{
					((Control)propParam.Properties[16]).Focus();
				}
				else if (bBoundWork && (rctBound.DIMX < _minBound || rctBound.DIMY < _minBound))
				{
					((Control)propParam.Properties[16]).Focus();
				}
				else if (rctBound.DIMX < _minBound)
				{
					((Control)propParam.Properties[14]).Focus();
				}
				else if (rctBound.DIMY < _minBound)
				{
					((Control)propParam.Properties[15]).Focus();
				}
				else
				{
					boundsOk = true;
				}
				if (!boundsOk)
				{
					bModifyA = true;
					bInvalidSolution = true;
					return false;
				}
			}
			nItemSheet.Initialize(1);
			nItemSheet.N = Sheets;
			nItemSheet.L = rctBound.DIMX;
			nItemSheet.H = rctBound.DIMY;
			areaSheet = rctBound.DIMX * rctBound.DIMY;
			bool bDraw = false;
			if (bChangeSettings)
			{
				// The flag is cleared before validating, so a failed validation is not repeated on
				// the next confirm unless settings change again.
				bChangeSettings = false;
				bValid = ValidateSetting(true, ref bDraw);
				if (bDraw)
				{
					ValidateDraw(false, -1);
				}
				if (!bValid)
				{
					if (tabPage.SelectedTabIndex == 0)
					{
						tabPage.SelectedTabIndex = 1;
					}
					return false;
				}
			}
			isInEvent = true;
			// bValid is set true first because UpdateFromLista may clear it.
			bValid = true;
			UpdateFromLista(true);
			isInEvent = false;
			if (!bValid)
			{
				if (tabPage.SelectedTabIndex == 0)
				{
					tabPage.SelectedTabIndex = 1;
				}
				return false;
			}
			if (bSelectMode)
			{
				string tcnPath = CadType.CastStFromObj(((CadEditBox)propParam.Properties[31]).Value);
				string tcnName = CadType.CastStFromObj(((CadEditBox)propParam.Properties[33]).Value).Trim();
				// For an empty or invalid name, a unique default name is proposed and the first
				// tab is shown.
				if (string.IsNullOrEmpty(tcnName) || !CadUtily.ValidateFilePath(tcnPath + "\\" + tcnName))
				{
					((CadEditBox)propParam.Properties[33]).Value = CommonSet.UnicNameSolution(tcnPath, CommonSet.LeggiMessaggio(132, false));
					isInEvent = true;
					if (tabPage.SelectedTabIndex == 1)
					{
						tabPage.SelectedTabIndex = 0;
					}
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(110, false) + "\r\n" + CommonSet.LeggiMessaggio(191, false), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
					bValid = false;
				}
				else if (CommonSet.CheckReservedNameFile(tcnName))
				{
					CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(98, false), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
					bValid = false;
				}
				else if (!CadUtily.CreateDirectory(tcnPath + "\\" + tcnName))
				{
					CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(116, tcnPath + "\\" + tcnName, ""), "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, false);
					bValid = false;
				}
				isInEvent = false;
				if (!bValid)
				{
					return false;
				}
				CommonSet.mToolNest_TcnPath = tcnPath;
				CommonSet.mToolNest_TcnName = tcnName;
			}
			// numEnd >= numSetup ensures the exported setup range is not empty.
			if (!bSelectMode && tipNesting == ClassSquare.TYPE_NEST.NEST_RSHAPE && !bBoudSide && bBoundWork && numSetup > 0 && numEnd >= numSetup)
			{
				_tmpBin = CommonSet.GetTempFile("TMP", "", "");
				CommonSet.iniUtili = new CadIniFile(_tmpBin, true);
				// The current view setting is saved here and restored after the export.
				bool viewInOut = CommonSet.mViewInOut;
				CommonSet.mViewInOut = false;
				nLineBin = (CommonSet.FileIniFromProfile(numSetup, numEnd, "", false, true, bSelectMode));
				// Zero lines means nothing was exported, so the temporary file is deleted and the
				// setup range reset to zero.
				if (nLineBin == 0)
				{
					CadUtily.EliminaFile(_tmpBin);
					_tmpBin = string.Empty;
					numSetup = (numEnd = 0);
				}
				else
				{
					CadGeo.GeoGeometry(_tmpBin, nLineBin, 5, ref areaSheet, ref result, ref rot);
				}
				// The shared ini reference is set back to null after use.
				CommonSet.iniUtili = null;
				CommonSet.mViewInOut = viewInOut;
			}
			bModifyA = false;
			bInvalidSolution = false;
			return true;
		}
	}
}
