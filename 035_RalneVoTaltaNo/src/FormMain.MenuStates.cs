namespace RalneVo.TaltaNo
{
	using global::DevComponents.DotNetBar;
	using global::System;
	using global::System.ComponentModel;
	using global::System.Drawing;
	using global::System.Runtime.CompilerServices;
	using global::System.Windows.Forms;
	using global::RalneVo.CadLibrary.v2;
	using global::RalneVo.CadPanelDraw.v2;
	using global::RalneVo.ClsSquare;

	public partial class FormMain : Office2007RibbonForm
	{
		private void EnableMenuGlobal()
		{
			idGlb0.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[0] >= 0);
			idGlb1.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[1] >= 0);
			idGlb2.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[2] >= 0);
			idGlb3.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[3] >= 0);
			idGlb4.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[4] >= 0);
			idGlb5.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[5] >= 0);
			idGlb6.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[6] >= 0);
			idGlb7.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[7] >= 0);
			idGlb8.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[8] >= 0);
			idGlb9.Visible = (CommonSet.mEnGlobal > 0) && (CommonSet.mGlobalCmd[9] >= 0);
			if (CommonSet.mEnGlobal == 0)
			{
				return;
			}
			string directory = CommonSet.mCadSystem.GetDirCadCstConfig() + StringResources.Get(5566);
			Image image = null;
			int nGlobal = 0;
			checked
			{
				for (int i = 0; i <= 9; i++)
				{
					nGlobal = CommonSet.mGlobalCmd[i];
					if (nGlobal >= 0)
					{
						if (!string.IsNullOrEmpty(CommonSet.mArrGlobal[nGlobal].stFileImage))
						{
							image = CadUtily.ImageFromFile(directory + StringResources.Get(1160) + CommonSet.mArrGlobal[nGlobal].stFileImage, true, 0, 22);
						}
						else
						{
							image = null;
						}
						switch (i)
						{
						case 0:
							idGlb0.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb0.Image = image ?? imageListGLB.Images[0];
							break;
						case 1:
							idGlb1.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb1.Image = image ?? imageListGLB.Images[0];
							break;
						case 2:
							idGlb2.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb2.Image = image ?? imageListGLB.Images[0];
							break;
						case 3:
							idGlb3.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb3.Image = image ?? imageListGLB.Images[0];
							break;
						case 4:
							idGlb4.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb4.Image = image ?? imageListGLB.Images[0];
							break;
						case 5:
							idGlb5.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb5.Image = image ?? imageListGLB.Images[0];
							break;
						case 6:
							idGlb6.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb6.Image = image ?? imageListGLB.Images[0];
							break;
						case 7:
							idGlb7.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb7.Image = image ?? imageListGLB.Images[0];
							break;
						case 8:
							idGlb8.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb8.Image = image ?? imageListGLB.Images[0];
							break;
						case 9:
							idGlb9.Tooltip = StringResources.Get(32164) + CommonSet.mArrGlobal[nGlobal].nName;
							idGlb9.Image = image ?? imageListGLB.Images[0];
							break;
						}
					}
				}
			}
		}

		private void StateMenuItems(bool bAppLoad)
		{
			bool bPiece = CommonSet.mCadPiece.IsPiece;
			checked
			{
				bool bFaceNoSide = bPiece && CommonSet.IsFaceNoSIDE;
				if ((!CommonSet.mViewRf || !bPiece) | bFaceNoSide)
				{
					CommonSet.mStatusbarXY = false;
				}
				qidInsert.Checked = ((CommonSet.mInsertMode == 1) ? false : true);
				qidCopia.Checked = CommonSet.mApplyCopia;
				idWorkMatch.Checked = CommonSet.mMatchMode;
				idWorkProfile.Checked = CommonSet.mMatchProfile;
				qidSnap.Checked = CommonSet.mSnapGrid;
				qidSnapSide.Visible = false;
				qidSnapSide.Checked = false;
				qidSnapSide.Enabled = false;
				if (qidBtnXYZ.Checked != CommonSet.mStatusbarXY)
				{
					qidBtnXYZ.Checked = CommonSet.mStatusbarXY;
					qidBtnXYZ.Image = imageList1.Images[CommonSet.mStatusbarXY ? StringResources.Get(170234) : StringResources.Get(32266)];
				}
				qidView.Checked = CommonSet.mViewActive;
				qidFinder.Checked = CommonSet.mViewFinder;
				if (CommonSet.mEnGlobal > 0)
				{
					if (idGlb0.Visible)
					{
						idGlb0.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[0]].bActValue;
					}
					if (idGlb1.Visible)
					{
						idGlb1.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[1]].bActValue;
					}
					if (idGlb2.Visible)
					{
						idGlb2.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[2]].bActValue;
					}
					if (idGlb3.Visible)
					{
						idGlb3.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[3]].bActValue;
					}
					if (idGlb4.Visible)
					{
						idGlb4.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[4]].bActValue;
					}
					if (idGlb5.Visible)
					{
						idGlb5.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[5]].bActValue;
					}
					if (idGlb6.Visible)
					{
						idGlb6.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[6]].bActValue;
					}
					if (idGlb7.Visible)
					{
						idGlb7.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[7]].bActValue;
					}
					if (idGlb8.Visible)
					{
						idGlb8.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[8]].bActValue;
					}
					if (idGlb9.Visible)
					{
						idGlb9.Checked = CommonSet.mArrGlobal[CommonSet.mGlobalCmd[9]].bActValue;
					}
				}
				idView3D.Checked = (CommonSet.mDrawViewSide == enViewMode.v3Dims);
				idViewBox.Checked = (CommonSet.mDrawViewSide == enViewMode.v2DBouning);
				idView2D.Checked = (CommonSet.mDrawViewSide == enViewMode.v2DLord);
				idViewArrow.Checked = CommonSet.mViewArrowProfile;
				idViewPoint.Checked = CommonSet.mViewPointProfile;
				idViewQuote.Checked = CommonSet.mViewQuoteWork;
				idViewRif.Checked = idViewRif.Visible && CommonSet.mViewOrigineLav;
				idViewPyy.Checked = idViewPyy.Visible && CommonSet.mViewPYY;
				idViewModel.Checked = idViewModel.Visible && CommonSet.mViewModel;
				idViewModelS.Checked = idViewModelS.Visible && CommonSet.mViewModelAlfa;
				idViewSides.Checked = CommonSet.mViewSides;
				idViewHide.Checked = CommonSet.mViewShow;
				idViewGrid.Checked = CommonSet.mViewGrid;
				idViewGridS.Checked = CommonSet.mViewGridS;
				idViewCursor.Checked = CommonSet.mViewCursor;
				idViewZ3d.Checked = CommonSet.mApplyIngombri3D;
				idViewTool3d.Checked = CommonSet.mDrawPnt3D;
				idViewPr3d.Checked = CommonSet.mDrawProfile3D;
				idViewInOut.Checked = CommonSet.mViewInOut;
				idViewTrim3d.Checked = CommonSet.mEnableTrim3d;
				itemTrim.Enabled = CommonSet.mEnableTrim3d;
				idViewTrimF.Checked = ((CommonSet.mViewTrim3d == enTrim.TRIM_PIPE_PROF) && CommonSet.mEnableTrim3d);
				idViewTrimP.Checked = ((CommonSet.mViewTrim3d == enTrim.TRIM_PROF) && CommonSet.mEnableTrim3d);
				idViewTrimL.Checked = ((CommonSet.mViewTrim3d == enTrim.TRIM_CUTTER) || !CommonSet.mEnableTrim3d);
				idViewFiNone.Checked = !CommonSet.mViewFiProfile;
				idViewFi.Checked = (CommonSet.mViewFiProfile && CommonSet.mDrawFillProfile);
				idViewFiEmpty.Checked = (CommonSet.mViewFiProfile && !CommonSet.mDrawFillProfile);
				idViewFiAlways.Checked = CommonSet.mViewFiAlways;
				idViewPrg.Checked = CommonSet.mViewPrgProfile;
				idViewSel.Checked = CommonSet.mViewSelect;
				idViewRf.Checked = CommonSet.mViewRf;
				idViewIf.Checked = CommonSet.mViewIf;
				idViewLayer.Checked = CommonSet.mViewLayer;
				idViewSpec.Checked = CommonSet.mViewSpec;
				idViewFieldV.Checked = CommonSet.mViewFieldV;
				idNestActive.Checked = CommonSet.mViewNesting;
				idNestViewCut.Checked = CommonSet.mNest_ViewCut;
				idNestViewID.Checked = CommonSet.mNest_ViewID;
				idNestViewND.Checked = CommonSet.mNest_ViewND;
				idNestViewLabel.Checked = CommonSet.mNest_ViewLabel;
				idNestViewAdvise.Checked = CommonSet.mNest_ViewAdvise;
				idNestBox.Checked = CommonSet.mNest_ViewBox;
				idNestRct.Checked = CommonSet.bNest_HtoLow;
				idNestIsle.Checked = CommonSet.bNest_TSisle;
				idNestIslem.Checked = CommonSet.bNest_TSislemul;
				idNestIslep.Checked = CommonSet.bNest_TSislepre;
				idNestPair.Checked = CommonSet.bNest_AutoCluster;
				idNestGrid.Checked = CommonSet.bNest_AutoGrid;
				idNestExtra.Checked = CommonSet.bNest_ExtraFiller;
				idNestOrdNone.Checked = (CommonSet.bNest_OrderType == ClassSquare.TYPE_ORDER_NEST.NONE);
				idNestOrdDir.Checked = (CommonSet.bNest_OrderType == ClassSquare.TYPE_ORDER_NEST.DIR);
				idNestOrdGreek.Checked = (CommonSet.bNest_OrderType == ClassSquare.TYPE_ORDER_NEST.MEANDER);
				idNestOrdOuter.Checked = (CommonSet.bNest_OrderType == ClassSquare.TYPE_ORDER_NEST.TX);
				idNestOrdInner.Checked = (CommonSet.bNest_OrderType == ClassSquare.TYPE_ORDER_NEST.TN);
				idNestTCN_done.Enabled = CommonSet.mTcnWrNesting;
				idNestWSC_done.Enabled = CommonSet.mListWrNesting;
				idNestCRM_done.Enabled = CommonSet.mCrmWrNesting;
			}
		}
	}
}
