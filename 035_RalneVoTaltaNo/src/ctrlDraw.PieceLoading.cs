/*
 * Sets up the drawing panel for the current piece and builds its 3D faces. InitFlags copies
 * display options, colours and optional texture files from CommonSet onto locPanel. InitFromPiece
 * stores a per-piece setting, and its parameterless overload later applies that setting once.
 * DrawPiece3d sizes the panel and any wrap model, then calls AddFace for each side that passes the
 * view filters. ClosePezzo clears both panels and re-arms the deferred piece initialisation. Each
 * method that changes the panel wraps its work in BeginUpdate/EndUpdate.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using RalneVo.CadDataWork.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo {
public partial class ctrlDraw : System.Windows.Forms.UserControl
{
	/// <summary>
	/// Copies CommonSet display settings onto locPanel and picks myPiece from AttivaPiece: 0
	/// selects mCadPiece, anything else mAuxPiece. When bInitMin is true, the grid modes and all
	/// texture file lookups are skipped, so only flags and colours are refreshed.
	/// </summary>
	internal void InitFlags(bool bInitMin)
	{
		this.myPiece = ((int)this.AttivaPiece == 0) ? CommonSet.mCadPiece : CommonSet.mAuxPiece;
		//
		locPanel.BeginUpdate();
		locPanel.TriadAxis = true;
		locPanel.StrokeTratto3D = 1;
		locPanel.DlStroke3D = (double) CommonSet.mErrRed3d;
		locPanel.EnableZ3DFromLTool = false;
		locPanel.EnableDirZ3D = true;
		locPanel.ShowMatchWin = false;
		locPanel.BorderPanelColor = Color.Black;
		locPanel.CursorColor = Color.Black;
		locPanel.PointColor = Color.Black;
		locPanel.ArrowColor = Color.Black;
		locPanel.GridColor = Color.Black;
		locPanel.GridPntColor = Color.Black;
		locPanel.ViewEspanceMode = CommonSet.mDrawBox ? enViewEspanceMode.ViewExtNeg : enViewEspanceMode.ViewExtPos;
		locPanel.BorderSpace = CommonSet.mBorderSpace.num_value;
		locPanel.BorderEspance = CommonSet.mBorderBox.num_value;
		locPanel.TriadAxisFace3D = CommonSet.mTernaFace3D;
		locPanel.CursorSameFaceDirection = CommonSet.mCursorFace3D;

		locPanel.AirWorkDot = CommonSet.mDrawAria;
		locPanel.AirWork3D = CommonSet.mDrawFiAria;
		locPanel.EnableFlags3D = CommonSet.mApplyIngombri3D;
		locPanel.EnableSetupZ3D = CommonSet.mDrawPnt3D;
		locPanel.EnableProfileZ3D = CommonSet.mDrawProfile3D;
		locPanel.FillPoint3D = CommonSet.mDrawFillPnt3D;
		locPanel.ReduceCostructor3D = CommonSet.mProfile3DReduce;
		//
		locPanel.EnableToolPath = CommonSet.mDrawShapeMilling;
		locPanel.EnableBorePath = CommonSet.mDrawShapeBore;
		//
		locPanel.LenghtArrow = CommonSet.mArrowLL.num_value;
		locPanel.MinLenghLineForArrow = CommonSet.mArrowLmin.num_value;
		locPanel.DiameterPoint = CommonSet.mPointFI.num_value;
		locPanel.LenghTool = CommonSet.mZeroLL.num_value;
		locPanel.LenghtNormal = CommonSet.mNormalLL.num_value;
		locPanel.MouseMinMove = CommonSet.mPixelMove.num_value;
		locPanel.PickBoxSize = CommonSet.mPixelClicMin.num_value;
		locPanel.PickBoxSizeMax = CommonSet.mPixelClicMax.num_value;
		//
		locPanel.EnableArrow = ((int)this.AttivaPiece == 0 || this.EnableMenuEx || this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ) ? CommonSet.mViewArrowProfile : false;
		locPanel.EnablePoint = ((int)this.AttivaPiece == 0 || this.EnableMenuEx || this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ) ? CommonSet.mViewPointProfile : false;
		locPanel.EnableCursor = ((int)this.AttivaPiece == 0 || this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ) ? CommonSet.mViewCursor : false;
		locPanel.ViewModelPanel = (CommonSet.IsActiveModel(false, false) || CommonSet.IsActiveModelGeo()) ? CommonSet.mViewModel : false;
		locPanel.ViewPYY = CommonSet.mViewPYY;
		locPanel.EnablePieceIntersect = CommonSet.mEnableTrim3d;
		locPanel.TrimType = CommonSet.mViewTrim3d;
		locPanel.FillCorrection = CommonSet.mDrawFillProfile;
		locPanel.GroupColor = !CommonSet.mColors[18].bEmpty ? CommonSet.mColors[18].num_value : Color.Empty;
		locPanel.GroupLineWidth = 3.0;
		locPanel.CombineMode = 0;
		locPanel.ModelAlfa = !CommonSet.mViewModelAlfa;
		if (this.AttivaVista != ctrlDraw.MODE_DRAW.DRAW_MODEL) locPanel.ShowOriginalProfile = false;
		locPanel.ModelProfileColor = CommonSet.mColors[19].num_value;
		//
		if (bInitMin == false)
		{
			locPanel.GridMode(CommonSet.mGriglia.mgrid_zeroX, CommonSet.mGriglia.mgrid_zeroY, CommonSet.mGriglia.mgrid_stepX, CommonSet.mGriglia.mgrid_stepY, CommonSet.mGriglia.mgrid_mode, CommonSet.mGriglia.mgrid_dot, CommonSet.mGriglia.mgrid_trim ? enGridViewMode.ViewTrim : enGridViewMode.ViewAll);
			locPanel.GridPntMode(CommonSet.mGrigliaPnt.mgrid_mode, CommonSet.mGrigliaPnt.mgrid_dot);
		}
		//
		locPanel.EnableGrid = (((this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_NONE || this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ) ? CommonSet.mViewGrid : false));
		locPanel.DrawGridPnt = (((this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_NONE || this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_SEQ) && !CommonSet.mViewGrid) ? CommonSet.mViewGridS : false);
		locPanel.ShowRules = CommonSet.mViewRules;
		locPanel.TextureStyle = CommonSet.mTextureStyle;
		locPanel.RotateTexture = false;
		//
		locPanel.BackColor = CommonSet.mColors[0].num_value;
		locPanel.EnableFaceColor = true;
		if ((this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEOSINGLE) || (this.AttivaVista == ctrlDraw.MODE_DRAW.DRAW_GEO))
			locPanel.SelectFaceColor = CommonSet.mColors[1].num_value;
		else
			locPanel.SelectFaceColor = !CommonSet.mColors[1].bEmpty ? CommonSet.mColors[1].num_value : Color.Empty;
		bool bDirectClrPiece = false;
		// A direct piece colour replaces the default panel colour only for the main piece, when
		// the colour field is enabled and the setting is not Color.Empty. bDirectClrPiece then
		// stops the generic panel texture from covering that colour below.
		if (CommonSet.mDrawPanelPiece && (int)this.AttivaPiece == 0 && myPiece.IsPiece && CommonSet.m_enFieldCLRPREV > 0 && CommonSet.m_actSetting.actClrPrev != Color.Empty) { bDirectClrPiece = true; locPanel.PanelColor = CommonSet.m_actSetting.actClrPrev; }
		else locPanel.PanelColor = !CommonSet.mColors[2].bEmpty ? CommonSet.mColors[2].num_value : Color.Empty;
		locPanel.SelectColor = CommonSet.mColors[3].num_value;
		locPanel.EnableAcualColor = !CommonSet.mColors[4].bEmpty;
		locPanel.ActualColor = CommonSet.mColors[4].num_value;
		//
		locPanel.CostructorColor3D = !CommonSet.mColors[14].bEmpty ? CommonSet.mColors[14].num_value : Color.Empty;
		locPanel.AirWorkColor = !CommonSet.mColors[11].bEmpty ? CommonSet.mColors[11].num_value : Color.Empty;
		locPanel.DepthThrowWorkColor = !CommonSet.mColors[12].bEmpty ? CommonSet.mColors[12].num_value : Color.Empty;
		//
		if (bInitMin == false)
		{
			string sPathFile =  CommonSet.mCadSystem.GetDirCadCstConfig() + @"\Textures";
			string sFileName = "";
			string sFileGrain = "";
			bool bInvert = false;
			// A texture named by the piece setting wins. Otherwise mTexturePanel is used, but only
			// when no direct piece colour was applied; if neither applies, the name stays empty
			// and texturing is turned off.
			if (CommonSet.mDrawPanelPiece && (int)this.AttivaPiece == 0 && myPiece.IsPiece && CommonSet.m_enFieldTEXTUREPREV > 0 && !String.IsNullOrEmpty(CommonSet.m_actSetting.actClrPieceNamed))
			{
				sFileName = sPathFile + @"\Panel\" + CommonSet.m_actSetting.actClrPieceNamed;

			}
			else
				sFileName = !bDirectClrPiece && !String.IsNullOrEmpty(CommonSet.mTexturePanel) ? sPathFile + @"\Panel\" + CommonSet.mTexturePanel : "";
			//
			if (!String.IsNullOrEmpty(sFileName) && File.Exists(sFileName))
			{
				//
				if (CommonSet.m_enFieldGRAIN > 0 && myPiece.IsPiece && CommonSet.m_actSetting.actGrain > 0)
				{
					sFileGrain = Path.GetFileNameWithoutExtension(sFileName);
					sFileGrain += CommonSet.m_actSetting.actGrain == 1 ? "_BottomLeft" : "_TopRight";
					sFileGrain += Path.GetExtension(sFileName);
					sFileGrain = sPathFile + @"\Panel\" + sFileGrain;
					//
					if (File.Exists(sFileGrain))
						sFileName = sFileGrain;
					else
					{
						if (CommonSet.m_actSetting.actGrain > 1)
						{
							sFileGrain = Path.GetFileNameWithoutExtension(sFileName) + "_BottomLeft" + Path.GetExtension(sFileName);
							sFileGrain = sPathFile + @"\Panel\" + sFileGrain;
							if (File.Exists(sFileGrain) == false)
								bInvert = true;
						}
					}
				}
				locPanel.PanelPattern = sFileName;
				locPanel.RotateTexture = bInvert;
				locPanel.ApplyPanelTexture = true;
			}
			else
				locPanel.ApplyPanelTexture = false;
			// The selected-face texture is resolved on its own from mTextureFace. A missing file
			// clears the pattern rather than keeping an old one.
			sFileName = !String.IsNullOrEmpty(CommonSet.mTextureFace) ? sPathFile + @"\Panel\" + CommonSet.mTextureFace : "";
			if (!String.IsNullOrEmpty(sFileName) && File.Exists(sFileName))
			{
				//
				locPanel.SelectFacePattern = sFileName;
				locPanel.ApplyActualfaceTexture = true;
			}
			else
			{
				locPanel.SelectFacePattern = null;
				locPanel.ApplyActualfaceTexture = false;
			}
			//
		}
		locPanel.EndUpdate();
	}
	/// <summary>
	/// Only records the piece setting and raises requireInitFromPiece. The panel is changed later,
	/// by the parameterless overload.
	/// </summary>
	internal void InitFromPiece(bool bActPiece, CommonSet.SETPRGSET_SET actSetting)
	{
		requireInitFromPiece = true;
		mPieceSetting.Initialize(bActPiece, actSetting);
	}
	/// <summary>
	/// Applies the stored mPieceSetting once: the flag is cleared on entry, so repeated calls do
	/// nothing until InitFromPiece(bool, ...) or ClosePezzo raise it again.
	/// </summary>
	internal void InitFromPiece()
	{
		if (requireInitFromPiece == false) return;
		requireInitFromPiece = false;
		//
		locPanel.TrimType = CommonSet.mViewTrim3d;
		locPanel.EnablePieceIntersect = CommonSet.mEnableTrim3d;
		locPanel.RotateTexture = false;
		//
		if (mPieceSetting.isActPiece)
		{
				// For the active piece outside nesting, actGradd writes the global CommonSet
				// flags, not just the panel: 1 turns arrows, points, 3D flags and profile
				// diameters off, and any larger value turns them on. These values persist for
				// later InitFlags calls.
				if (CommonSet.mViewNesting == false && mPieceSetting.actGradd > 0)
				{
					CommonSet.mViewArrowProfile = mPieceSetting.actGradd == 1 ? false : true;
					CommonSet.mViewPointProfile = mPieceSetting.actGradd == 1 ? false : true;
					CommonSet.mApplyIngombri3D = mPieceSetting.actGradd == 1 ? false : true;
					CommonSet.mViewFiProfile = mPieceSetting.actGradd == 1 ? false : true;
				}
				locPanel.EnableArrow = CommonSet.mViewArrowProfile;
				locPanel.EnablePoint = CommonSet.mViewPointProfile;
				locPanel.EnableFlags3D = CommonSet.mApplyIngombri3D;
			if (CommonSet.mViewNesting)
			{
				locPanel.EnableFaceColor = false;
				locPanel.ApplyPanelTexture = false;
				locPanel.ApplyActualfaceTexture = false;
			}
		}
		else
		{
			// For a non-active piece only the panel flags change, and nothing is touched when
			// EnableMenuEx is set. actGradd 0 falls back to the global flags.
			if (this.EnableMenuEx == false)
			{
				if (mPieceSetting.actGradd > 0)
				{
					locPanel.EnableArrow = mPieceSetting.actGradd == 1 ? false : true;
					locPanel.EnablePoint = mPieceSetting.actGradd == 1 ? false : true;
					locPanel.EnableFlags3D = mPieceSetting.actGradd == 1 ? false : true;
				}
				else
				{
					locPanel.EnableArrow = CommonSet.mViewArrowProfile;
					locPanel.EnablePoint = CommonSet.mViewPointProfile;
					locPanel.EnableFlags3D = CommonSet.mApplyIngombri3D;
				}
			}
		}
		// Panel colour and textures are reapplied unless nesting with report creation is active;
		// that case is handled at the end.
		if (!CommonSet.mViewNesting || !CommonSet.mNest_CreateReport)
		{
			//
			if (CommonSet.mDrawPanelPiece)
			{
				if (CommonSet.m_enFieldCLRPREV > 0 || CommonSet.m_enFieldTEXTUREPREV > 0)
				{
					string sPathFile = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\Textures";
					string sFileName = "";
					string sFileGrain = "";
					bool bDirectClrPiece = false;
					if (CommonSet.m_enFieldCLRPREV > 0 && mPieceSetting.actClrPrev != Color.Empty) { bDirectClrPiece = true; locPanel.PanelColor = mPieceSetting.actClrPrev; }
					else locPanel.PanelColor = !CommonSet.mColors[2].bEmpty ? CommonSet.mColors[2].num_value : Color.Empty;
					sFileName = "";
					// In nesting the generic mTexturePanel fallback is not used, so only a texture
					// named by the piece setting can apply.
					if (CommonSet.m_enFieldTEXTUREPREV > 0 && !String.IsNullOrEmpty(mPieceSetting.actClrPieceNamed))
					{
						sFileName = sPathFile + @"\Panel\" + mPieceSetting.actClrPieceNamed;

					}
					else if (CommonSet.mViewNesting == false)
						sFileName = !bDirectClrPiece && !String.IsNullOrEmpty(CommonSet.mTexturePanel) ? sPathFile + @"\Panel\" + CommonSet.mTexturePanel : "";
					if (!String.IsNullOrEmpty(sFileName) && File.Exists(sFileName))
					{
						bool bMirrorTexture = false;
						// Grain variants follow the same lookup as in InitFlags, but they are also
						// honoured during nesting even when the grain field is disabled.
						if (CommonSet.m_enFieldGRAIN > 0 || CommonSet.mViewNesting)
						{
							if (mPieceSetting.actGrain > 0)
							{
								sFileGrain = Path.GetFileNameWithoutExtension(sFileName);
								sFileGrain += mPieceSetting.actGrain == 1 ? "_BottomLeft" : "_TopRight";
								sFileGrain += Path.GetExtension(sFileName);
								sFileGrain = sPathFile + @"\Panel\" + sFileGrain;
								//
								if (File.Exists(sFileGrain))
									sFileName = sFileGrain;
								else
								{
									if (mPieceSetting.actGrain > 1)
									{
										sFileGrain = Path.GetFileNameWithoutExtension(sFileName) + "_BottomLeft" + Path.GetExtension(sFileName);
										sFileGrain = sPathFile + @"\Panel\" + sFileGrain;
										if (File.Exists(sFileGrain) == false)
											bMirrorTexture = true;
									}
								}
							}
						}
						locPanel.PanelPattern = sFileName;
						locPanel.RotateTexture = bMirrorTexture;
						locPanel.ApplyPanelTexture = true;
					}
					else
					{
						// Clearing sFileName here means the face texture below ends up cleared as
						// well during nesting, where sFileName is not reassigned.
						sFileName = "";
						locPanel.PanelPattern = null;
						locPanel.ApplyPanelTexture = false;
					}
					// During nesting sFileName keeps the panel texture path, so the selected-face
					// pattern reuses the same file as the panel.
					if (CommonSet.mViewNesting == false)
						sFileName = !String.IsNullOrEmpty(CommonSet.mTextureFace) ? sPathFile + @"\Panel\" + CommonSet.mTextureFace : "";
					//
					if (!String.IsNullOrEmpty(sFileName) && File.Exists(sFileName))
					{
						//
						locPanel.SelectFacePattern = sFileName;
						locPanel.ApplyActualfaceTexture = true;
					}
					else
					{
						locPanel.SelectFacePattern = null;
						locPanel.ApplyActualfaceTexture = false;
					}
				}
			}

		}
		//
		if (CommonSet.mViewNesting && CommonSet.mNest_CreateReport)
		{ 
			locPanel.TriadAxis = false;
			locPanel.EnableGrid = false;
			locPanel.ShowRules = false;
			locPanel.BackColor = Color.White;
			locPanel.PanelColor = Color.Empty;
		}
		//
	}
	/// <summary>
	/// Returns the label count from before the reset, then zeroes the count and clears the
	/// collected names after CloseImageForLabel(true).
	/// </summary>
	internal int InitImageForLabel()
	{
		int nNest_nTotLabel = this.nNest_TotLabel;
		//
		this.CloseImageForLabel(true);
		this.nNest_TotLabel = 0;
		this.mNest_NameAll = "";
		//
		return nNest_nTotLabel;
	}

	/// <summary>
	/// Resets the control to an empty state. A non-DRAW_NONE argument first switches AttivaVista.
	/// </summary>
	internal void ClosePezzo(MODE_DRAW actualMode = MODE_DRAW.DRAW_NONE)
	{
		if (actualMode != MODE_DRAW.DRAW_NONE) AttivaVista = actualMode;
		//
		try
		{
			// Exceptions while clearing are swallowed so the panel is still disabled and reset
			// below.
			panelDraw.Clear();
			panelDraw.ShowOnlySelected = false;
			panelDraw.DrawPaint();
		}
		catch { }
		panelDraw.ActualFace = -1;
		panelDraw.Enabled = false;
		//
		if (panelGeos != null)
		{
			try
			{
				panelGeos.Clear();
				panelGeos.ShowOnlySelected = false;
				panelGeos.DrawPaint();
			}
			catch { }
			panelGeos.ActualFace = -1;
			panelGeos.Enabled = false;
		}
		//
		locPanel = panelDraw;
		myPiece = (int)this.AttivaPiece == 0 ? CommonSet.mCadPiece : CommonSet.mAuxPiece;
		//
		requireInitFromPiece = true;
		mPieceSetting.Initialize();
		//
		IsGLError = false;
		//
		//
	}
	/// <summary>
	/// Rebuilds the 3D view. With bOnlySides false the panel is cleared, sized from the piece
	/// dimensions and optionally given a wrap or rule model; with true the existing panel is kept
	/// and only works and faces are removed. Faces are then re-added in order by AddFace.
	/// </summary>
	internal void DrawPiece3d(bool bOnlySides, RalneVo.CadPanelDraw.v2.enViewMode ViewMode, short actSideGeo, short actItemGeo, bool bDrawSidesModel)
	{
		//
		locPanel.Enabled = false;
		locPanel.BeginUpdate();
		//
		short nSideWrapSurf = 0;
		short nSideRuleSurf = 0;
		short nPositionWrapSurf = 0;
		short nPositionRuleSurf = 0;
		short nOrizontalWrapSurf = 0; short nOrizontalRuleSurf = 0;
		short nSidesCore0 = 0;
		short Model = 0;
		short ModelRule = 0;
		//
		bool bValidSide;
		short nFaceIni;
		short nFaceEnd;
		//
		//
		if (bOnlySides == false)
		{
			locPanel.Clear();
			//
			myPiece.GetDims(ref mUnit, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2]);
			//
			mEpsilon = CommonSet.EpsilonQuota(mUnit);
			// Each dimension is raised to at least mEpsilon so a flat or zero-size piece still
			// gets a drawable panel.
			if (mFaceDim[0] < mEpsilon) mFaceDim[0] = mEpsilon;
			if (mFaceDim[1] < mEpsilon) mFaceDim[1] = mEpsilon;
			if (mFaceDim[2] < mEpsilon) mFaceDim[2] = mEpsilon;
			//
			locPanel.MeasureUnit = mUnit;
			// The factor is 1 when mUnit is 0; any other unit gives 0.03937007874015748, which is
			// 1/25.4.
			locPanel.ConvFat = mUnit == 0 ? 1 : 0.03937007874015748;
			locPanel.Epslon = 0.001 * CommonSet.mEpsMult;
			qLLTool = (double)CommonSet.ConvertiQuota(CommonSet.mZeroLL.num_value, 0);
			if (CommonSet.mBmodeRed3d == 0)
				locPanel.DotLenght = CommonSet.mLlRed3d;
			else
			{
				// With mErrRed3d e, the dot length is 2*sqrt(e*(200-e)); for example, e = 1 gives
				// 2*sqrt(199), about 28.21.
				locPanel.DotLenght = 2 * Math.Sqrt((double)CommonSet.mErrRed3d * ((double)200 - (double)CommonSet.mErrRed3d));
			}
			locPanel.ViewMode = ViewMode;
			//
			//
			int nSidesModel = 0;
			nPositionWrapSurf = 0;
			nOrizontalWrapSurf = 0;
			// Defaults to 1 so PanelDimensions gets a usable side count when no model supplies
			// one.
			nSideWrapSurf = 1;
			//
			nSidesCore0 = 0;
			nSideRuleSurf = 0;
			if (CommonSet.mViewNesting == false)
			{
				if (CommonSet.IsActiveModel(false, false) || (bDrawSidesModel && CommonSet.IsActiveModelGeo()))
				{
					myPiece.GetPieceWrap(ref this.pieceStructWRAP);
					//
					if (CommonSet.IsActiveModelSide())
					{
						UpdateSideModel();
						//
						if (CommonSet.mModelPrg[(int)mActualModel].modelProfiles > 0)
						{
							nSideWrapSurf = CommonSet.mModelPrg[(int)mActualModel].modelSide;
						}
					}
					else
					{
						if (CommonSet.IsActiveModel(false, true))
							nSidesModel = myPiece.NumDims(0, 1, ref nSideWrapSurf, ref nOrizontalWrapSurf, ref nPositionWrapSurf);
						if (bDrawSidesModel && CommonSet.IsActiveModelGeo())
							myPiece.SidesCount(ref nSideRuleSurf, ref nPositionRuleSurf, ref nOrizontalRuleSurf, ref nSidesCore0);
						if (CommonSet.mEnSecWrap)
						{
							nSideWrapSurf = pieceStructWRAP.nSide;
							nOrizontalWrapSurf = pieceStructWRAP.bRule ? (short)1 : (short)0;
						}
						// A side count outside 1..6 from NumDims or the wrap structure is reset to
						// 1.
						if (nSideWrapSurf <= 0 || nSideWrapSurf > 6) 
							nSideWrapSurf = 1;
					}
				}
			}
			// With no model sides, no core-0 rule sides and no model profiles, the panel is drawn
			// as a plain box with wrap side 0.
			if (nSidesModel == 0 && nSidesCore0 == 0 && CommonSet.mModelPrg[(int)mActualModel].modelProfiles == 0)
				locPanel.PanelDimensions(mFaceDim[0], mFaceDim[1], mFaceDim[2], true, 0);
			else
			{
				locPanel.CombineMode = nOrizontalWrapSurf;
				locPanel.PanelDimensions(mFaceDim[0], mFaceDim[1], mFaceDim[2], true, nSideWrapSurf);
				if (CommonSet.mModelPrg[(int)mActualModel].modelProfiles > 0)
				{
					DrawSideModel();
				}
				else
				{
					if (nSidesModel > 0)
						DrawModel(true, nSideWrapSurf, nSidesModel);
					if (nSidesCore0 > 0)
						DrawModelGeo(nSideWrapSurf, nSidesCore0, nSidesModel > 0);
				}
			}
		}
		else
		{
			locPanel.RemoveAllWorks();
			locPanel.RemoveFace(-1);
		}
		//
		//
		drawSettings.Initialize();

		// Sets the last face to scan: 500 for a free piece with mEnSecSide0, otherwise 99 with
		// mEnSecGeo, otherwise 6. The view mode below can override this.
		nFaceEnd = myPiece.PieceType == CAD_PIECETYPE.CADPIECE_FREE && CommonSet.mEnSecSide0 ? (short)500 : (CommonSet.mEnSecGeo ? (short)99 : (short)6);

		if (CommonSet.mViewNesting)
			nFaceEnd = 6;
		else if (AttivaVista == MODE_DRAW.DRAW_GEO)
			nFaceEnd = 99;
        else if (AttivaVista == MODE_DRAW.DRAW_MODEL)
            nFaceEnd = 6;
        else if (AttivaVista == MODE_DRAW.DRAW_GEOSINGLE)
        {
            // In single-geometry view, -1 means all faces: up to 99 with DrawFittives, or only up
            // to 6 without it. A real side number stops the scan at that side.
            if (actSideGeo == -1)
                nFaceEnd = (DrawFittives) ? (short)99 : (short)6;
            else
                nFaceEnd = actSideGeo;
        }
		nFaceIni = 1;
		//
		for (short j = nFaceIni; j <= nFaceEnd; j++)
		{
			bValidSide = myPiece.IsValidSide(j, ref Model, ref ModelRule);
			// Side 100 is skipped; it can only be reached when nFaceEnd is 500.
			if (j != 100)
			{
				// Sides 1 to 6 are always considered, and higher sides only when IsValidSide
				// accepts them. In DRAW_MODEL and DRAW_NONE a side also needs a non-zero Model.
				if (j <= 6 || bValidSide)
				{
					if ((AttivaVista == MODE_DRAW.DRAW_GEO || AttivaVista == MODE_DRAW.DRAW_GEOSINGLE || Model != 0))
					{
						// In single-geometry view without DrawFittives only sides 1 to 6 and the
						// target side pass. For example, actSideGeo 8 draws sides 1 to 6 and 8,
						// but not 7.
						if (AttivaVista != MODE_DRAW.DRAW_GEOSINGLE || DrawFittives || j <= 6 || j == nFaceEnd)
						{
							bool bIsSurface = CommonSet.IsActiveGeoSurf(false) ? myPiece.IsSurfaceSide(j) : false;
							// Surface sides are hidden in single-geometry view when DrawSurfaces
							// is false, except the target side.
							if (!(AttivaVista == MODE_DRAW.DRAW_GEOSINGLE && DrawSurfaces == false && bIsSurface) || j == nFaceEnd)
							 AddFace(j, true, actItemGeo);
						}
					}
				}
			}
		}
		//
		if (AttivaVista == MODE_DRAW.DRAW_GEOSINGLE && actSideGeo != -1)
			locPanel.ActualFace = actSideGeo;
		//
		locPanel.Enabled = true;
		locPanel.EndUpdate();
	}
	/// <summary>
	/// The public overload adds only extra sides. It ignores sides 1 to 6, sides IsValidSide
	/// rejects, and sides whose second returned value is 0.
	/// </summary>
	internal void AddFace(short nSide)
	{
		AddFace(nSide, false);
	}
	/// <summary>
	/// Adds one face, or one sub-face per surface item, to locPanel. The internal path rejects only
	/// invalid sides above 6, so an invalid side 1 to 6 is still drawn, with a negated id.
	/// </summary>
	private void AddFace(short nSide, bool useInternal, short actItemGeo = 0)
	{
		short nGrafX = 0;
		short nGrafY = 0;
		short nGrafZ = 0;
		short nGrafPuntali = 0;
		//
		short nSideWrapSurf = 0;
		short nPositionWrapSurf = 0;

		bool bValidSide = myPiece.IsValidSide(nSide, ref nSideWrapSurf, ref nPositionWrapSurf);

		if (!useInternal)
		{
			if (nSide <= 6 || !bValidSide || nSideWrapSurf == 0)
				return;
		}
		else if (!bValidSide && nSide > 6) return;
		//
		locPanel.Enabled = false;


		locPanel.BeginUpdate();

		short nNumCur2 = 1;
		short nSurfUsePosition = 0;
		short nSurfUseOrizontal = 0;
		short nSurfType = 0;
		short nIniTanKind = 0;
		short nOutTanKind = 0;
		double dDimExtra = 0;
		//
		bool bIsSurface = nSide > 6 && CommonSet.IsActiveGeoSurf(false) ? myPiece.IsSurfaceSide(nSide, ref nSurfType, ref nSurfUsePosition, ref nNumCur2, ref nSurfUseOrizontal) : false;
		//
		nSurfUseOrizontal = nNumCur2;
		if (nSurfUseOrizontal < 1) nSurfUseOrizontal = 1;
		for (short j = 0; j < nSurfUseOrizontal; j++)
		{
			// Writes into the shared mFaceDim array, replacing the piece dimensions DrawPiece3d
			// stored there.
			myPiece.GetDimsSide(nSide, j, ref mFaceDim[0], ref mFaceDim[1], ref mFaceDim[2], ref dDimExtra);
			//
			if (bIsSurface == false || (!CommonSet.IsMisuraNull(mFaceDim[0]) && !CommonSet.IsMisuraNull(mFaceDim[1])))
			{
				//
				myPiece.GetGrafSide(nSide, ref nGrafX, ref nGrafY, ref nGrafZ, ref nGrafPuntali);
				myPiece.GetGeoSide(nSide, j, ref stSideGet, 0);
				//
				myPiece.GetPoliSide(nSide, j,
									ref strP0,
									ref strPX,
									ref strPXY,
									ref strPY,
									ref strPZ,
									ref nGrafZ);
				//
				if (j == 0 && CommonSet.IsActiveGeoCurve(false))
				{
					if (stSideGet.nIsArc > 0 || nSurfUseOrizontal > 1)
					{
						nIniTanKind = stSideGet.nIniTan;
						nOutTanKind = stSideGet.nOutTan;
					}
				}
				//
				short kind = bIsSurface ? (short)(j + 1) : j;
				if (bIsSurface && kind == actItemGeo)
				{
					kind = (short)-kind;
				}
				// Straight faces use corner points. Arc faces compute the arc radius from the
				// three arc points first, then pass the arc to the curved FaceCorner overload.
				if (!CommonSet.IsActiveGeoCurve(false) || stSideGet.nIsArc == 0)
				{

					//
					locPanel.FaceCorner((short)(bValidSide ? nSide : -nSide),
										 strP0,
										 strPX,
										 strPXY,
										 strPY,
										 strPZ,
										 stSideGet.p3,
										 stSideGet.nOrZ,
										 kind);
				}
				else
				{
					//
					CadArcSp.ArcThreePti(stSideGet.arcRad.sp, stSideGet.arcRad.dp, stSideGet.arcRad.ep, ref stSideGet.ArcRadius);
					//
					locPanel.FaceCorner((short)(bValidSide ? nSide : -nSide),
									stSideGet.arcRad,
									strPX,
									strPXY,
									strPY,
									strPZ,
									stSideGet.p3,
									stSideGet.nOrZ,
									stSideGet.nCurveM == 0 ? false : true,
									stSideGet.nCurvePl,
									kind);
				}
				// The bool passed after the graphic codes is true only for side numbers above 100.
				locPanel.FaceDimension((short)(bValidSide ? nSide : -nSide),
										 mFaceDim[0],
										 mFaceDim[1],
										 mFaceDim[2],
										 stSideGet.nOrZ,
										 nGrafX,
										 nGrafY,
										 nSide > 100 ? true : false,
										 (short)(bIsSurface ? j + 1 : j),
										 nSurfType,
										 nIniTanKind,
										 nOutTanKind

										 );
			}
		}
		//
		locPanel.Enabled = true;


		locPanel.EndUpdate();
		//
	}
	/// <summary>
	/// Forwards to the five-argument DrawPiece, passing false for its first, second and last
	/// arguments.
	/// </summary>
	internal void DrawPiece(bool bDrawPanel, RalneVo.CadPanelDraw.v2.enViewMode ViewMode)
	{
		this.DrawPiece(false, false, bDrawPanel, ViewMode, false);
	}

	}
}
