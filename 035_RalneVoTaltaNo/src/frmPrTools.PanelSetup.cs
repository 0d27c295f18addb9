/*
 * Prepares the tool panel chosen by nameKey before it is shown. Each case clamps numeric fields to
 * fixed ranges, fills empty fields with defaults, and shows, hides or enables controls according
 * to option buttons and fields read from mbsPlane. Several cases also write the starting mode into
 * m_bDirect and seed rows of the shared CommonSet.mquoteBuildXY array from the panel's values.
 * Panel keys without a case are left untouched.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using RalneVo.CadModel.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadOpti.v2;
namespace RalneVo.TaltaNo
{
    public partial class frmPrTools : Form
    {
		void ImpostaTabState()
		{
			// i1 and nCmd are scratch integers reused by several cases. The cambio case uses i1 to
			// classify the current element and nCmd as the chosen sub-command.
			int i1,nCmd;
			// smR and smS start empty because SbufToOneField fills them by ref.
			string smR="",smS="";
			
			switch(nameKey)
			{
			case "pan.file.config":
				dtbSetups.RowHeadersWidth=CommonSet.AdapteColumnWidth(dtbSetups.RowHeadersWidth);
				break;
			case "pan.file.EnPlot":
				{
					// Each value is read once and then clamped, so 120 becomes 90 and -3 becomes
					// 0; a value that cannot be converted reads as 0 and is left as it is.
					double qtmp=CadType.CastToDbl(txtMinA.Value,0);
					if (qtmp<0.0) txtMinA.Value=0.0;
					if (qtmp>90.0) txtMinA.Value=90.0;
					
					qtmp=CadType.CastToDbl(txtMinL.Value,0);
					if (qtmp<0.0) txtMinL.Value=0.0;
					if (qtmp>10.0) txtMinL.Value=10.0;
				}
				break;
			case "pan.file.EnOpti":
				// Only lower bounds apply here, at ten and five times qEps. An empty field reads
				// as 0.0 and is raised to the bound.
				if (CadType.CastToDbl(txtMaxL.Value,0.0)<(qEps*10)) txtMaxL.Value=qEps*10;
				if (CadType.CastToDbl(txtMaxCord.Value,0.0)<(qEps*5)) txtMaxCord.Value=qEps*5;
				// The count is kept in 2..99, so an empty field (read as 0) becomes 2 and 150
				// becomes 99.
				i1=CadType.CastToInt(txtMaxNum.Value,0);
				if (i1<2) txtMaxNum.Value=2;
				if (i1>99) txtMaxNum.Value=99;
				break;
			case "pan.file.Reticolo":
				{
					// The link length is kept between qEps and ten times qEps.
					double qtmp=CadType.CastToDbl(txtLinkL.Value,0.0);
					if (qtmp<qEps) txtLinkL.Value=qEps;
					if (qtmp>qEps*10) txtLinkL.Value=qEps*10;
				}
				break;
			case "pan.file.RetSpl":
				// With mEnPlotter at 0, spline option 3 is hidden, and a selection of option 3
				// falls back to option 0. This must come before the Enabled lines below, which
				// read opzSpline3.Checked.
				if (CommonSet.mEnPlotter==0)
				{
					if (opzSpline3.Checked) opzSpline0.Checked=true;
					opzSpline3.Checked=false;
					opzSpline3.Visible=false;
				}
				grpSpline2.Enabled=opzSpline2.Checked;
				groupPanel3.Enabled=!opzSpline3.Checked;
				cntSpline3d.Enabled=!opzSpline3.Checked;
				// Spline count is kept in 8..50 and the value below in 0..1.
				i1=CadType.CastToInt(txtSplineN.Value,0);
				if (i1<8) txtSplineN.Value=8;
				if (i1>50) txtSplineN.Value=50;
				{
					double qtmp=CadType.CastToDbl(txtSplineT.Value,0.0);
				if (qtmp<0.0) txtSplineT.Value=0.0;
				if (qtmp>1.0) txtSplineT.Value=1.0;
				}
				break;
			case "pan.file.Stretch":
			case "pan.file.SqzRigid":
				// While cntStretchRect is checked, the Qx/Qy fields are locked.
				txtStretchQx.Enabled=!cntStretchRect.Checked;
				txtStretchQy.Enabled=!cntStretchRect.Checked;
				cntStretchDirect.Visible=m_bEnableDirect;
				if (nameKey=="pan.file.Stretch")
				{
					// Stretch shows tab 0 or 1 according to opzStretch0, and empty factors default
					// to "1".
					tabP.SelectedTab=tabP.Tabs[(opzStretch0.Checked?0:1)];
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtStretchN.Value))) txtStretchN.Value="1";
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtStretchR.Value))) txtStretchR.Value="1";
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtStretchL.Value))) txtStretchL.Value="1";
				}
				else
				{
					// SqzRigid forces option 0, disables the option group and uses tab 2 with
					// separate X and Y factors.
					grpStretch.Enabled=false;
					opzStretch0.Checked=true;
					opzStretch1.Checked=false;
					tabP.SelectedTab=tabP.Tabs[2];
					cntStretch3d.Visible=false;
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtStretchX.Value))) txtStretchX.Value="1";
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtStretchY.Value))) txtStretchY.Value="1";
				}
				m_bDirect=(short)(cntStretchRect.Checked?1:0);
				txtStretchQx.Tag=0;txtStretchQy.Tag=0;
				txtStretchN.Tag=3;
				txtStretchX.Tag=3;txtStretchY.Tag=4;
				// Row 0 of mquoteBuildXY takes Qx and Qy.
				CommonSet.mquoteBuildXY[0,0]=CadType.CastToDbl(txtStretchQx.Value,0.0);
				CommonSet.mquoteBuildXY[0,1]=CadType.CastToDbl(txtStretchQy.Value,0.0);
				// Row 4 is reset so columns 0 and 2 are 0 and columns 1 and 3 are 1.0 before the
				// factors are written.
				CommonSet.mquoteBuildXY[4,2]=CommonSet.mquoteBuildXY[4,0]=0;
				CommonSet.mquoteBuildXY[4,3]=CommonSet.mquoteBuildXY[4,1]=1.0;
				if (nameKey=="pan.file.Stretch")
				{
					// Column 1 holds the factor and column 0 holds 50*(factor-1), cut toward zero
					// by the int cast. For example, 1.23 gives 11.5, stored as 11, and 0.9 gives
					// -5.
					CommonSet.mquoteBuildXY[4,1]=CadType.CastToDbl(txtStretchN.Value,1.0);
					CommonSet.mquoteBuildXY[4,0]=50*(CommonSet.mquoteBuildXY[4,1]-1.0);
					i1=(int)CommonSet.mquoteBuildXY[4,0];CommonSet.mquoteBuildXY[4,0]=i1;
				}
				else
				{
					// Same derivation for the X factor in columns 0/1 and the Y factor in columns
					// 2/3.
					CommonSet.mquoteBuildXY[4,1]=CadType.CastToDbl(txtStretchX.Value,1.0);
					CommonSet.mquoteBuildXY[4,0]=50*(CommonSet.mquoteBuildXY[4,1]-1.0);
					i1=(int)CommonSet.mquoteBuildXY[4,0];CommonSet.mquoteBuildXY[4,0]=i1;

					CommonSet.mquoteBuildXY[4,3]=CadType.CastToDbl(txtStretchY.Value,1.0);
					CommonSet.mquoteBuildXY[4,2]=50*(CommonSet.mquoteBuildXY[4,3]-1.0);
					i1=(int)CommonSet.mquoteBuildXY[4,2];CommonSet.mquoteBuildXY[4,2]=i1;
				}

				// Without an active view, the Qx field switches to the Quota mask editor.
				if (!CommonSet.mViewActive)
				{
					txtStretchQx.MaskEditor=MaskEditor.Quota;
				}
				break;
			case "pan.file.Linez":
				chkIns.Visible=false;
				// With opzLinez0 checked, both Z fields are locked and reloaded from mbsPlane,
				// showing "0" when a field is empty.
				if (opzLinez0.Checked)
				{
					txtLinezZ1.Enabled=false;
					txtLinezZ2.Enabled=false;
					CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP21_DELTZ_Z1,FLD_PAR_SEPARATOR,ref smR);
					txtLinezZ1.Value=(String.IsNullOrEmpty(smR)?"0":smR);
					CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP22_DELTZ_Z2,FLD_PAR_SEPARATOR,ref smR);
					txtLinezZ2.Value=(String.IsNullOrEmpty(smR)?"0":smR);
				}
				else
				{
					txtLinezZ1.Enabled=true;
					txtLinezZ2.Enabled=true;
				}
				break;
			case "pan.file.Deltaz":
			case "pan.file.ZInterp":
				{
					chkIns.Visible=false;
					// Z1 defaults to "0" and an empty Z2 copies Z1. So Z1 "5" with Z2 empty shows
					// "5" in both fields.
					CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP21_DELTZ_Z1,FLD_PAR_SEPARATOR,ref smR);
					CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP22_DELTZ_Z2,FLD_PAR_SEPARATOR,ref smS);
					if (String.IsNullOrEmpty(smR))
						smR="0";
					if (String.IsNullOrEmpty(smS))
						smS=smR;
					txtDeltazZ1.Value=smR;
					txtDeltazZ1e.Value=smS;
					// The inversion check is offered only when the RP14 field is above 0. When it
					// is hidden it is also unchecked, so no stale choice is carried.
					CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP14_DELTAZ_INV,FLD_PAR_SEPARATOR,ref smR);
					if (CadType.CastToInt(smR,0)>0)
						cntDeltazInv.Visible=true;
					else
					{
						cntDeltazInv.Visible=false;cntDeltazInv.Checked=false;
					}
					// Deltaz applies the same rule to the reference inversion using the RIN0PE_IRP
					// field.
					if (nameKey== "pan.file.Deltaz")
					{
						CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RIN0PE_IRP,FLD_PAR_SEPARATOR,ref smR);
						if (CadType.CastToInt(smR,0)>0)
							cntDeltazInvRf.Visible=true;
						else
						{
							cntDeltazInvRf.Visible=false;cntDeltazInvRf.Checked=false;
						}
					}
					else
					{
						// ZInterp takes the check text from the message whose number is in
						// cntDeltazInv.Tag, hides the step field and forces it to "0".
						cntDeltazInv.Text=CommonSet.LeggiMessaggio(CadType.CastToInt(cntDeltazInv.Tag,0),false);
						lblDeltazStep.Visible=false;
						txtDeltazStep.Visible=false;
						txtDeltazStep.Value="0";
						cntDeltazInvRf.Visible=false;
						cntDeltazInvRf.Checked=false;
					}
					break;
				}
			case "pan.file.fillet":
			case "pan.file.fillXY":
				{
					chkIns.Visible=false;
					if (nameKey=="pan.file.fillet")
					{
						// fillet opens tab 0 and fillXY opens tab 1. Empty radius fields then
						// default to "1".
						tabFillet.SelectedTabIndex=0;
					}
					else
					{
						tabFillet.SelectedTabIndex=1;
					}
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtFilletU.Value))) txtFilletU.Value="1";
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtSmussoU.Value))) txtSmussoU.Value="1";
					break;
				}
			case "pan.file.corner":
				{
					chkIns.Visible=false;
					CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP0E_CORNER_EN,FLD_PAR_SEPARATOR,ref smR);
					// Values 1..3 check the matching corner option. Anything else, including 0 or
					// a value that cannot be converted, checks option 0.
					int ix=CadType.CastToInt(smR,0,0);
					opzCorner0.Checked=!(ix>0 && ix<=3);
					opzCorner1.Checked=(ix==1);
					opzCorner2.Checked=(ix==2);
					opzCorner3.Checked=(ix==3);
					break;
				}
			case "pan.file.Profile.Fillet":
				{
                    chkIns.Visible=false;
					break;
				}
			case "pan.file.PrfFillet":
				{
					if (String.IsNullOrEmpty(CadType.CastStFromObj(txtPrfilletU.Value))) txtPrfilletU.Value="1";
					break;
				}
			case "pan.file.Separto":
			case "pan.file.breakM":
			case "pan.file.break2":
				{
					// m_bDirect starts at 0 and becomes 1 only when the break check is on.
					m_bDirect=0;
					cntBreakCut.Visible=(nameKey== "pan.file.Separto");
					if (nameKey== "pan.file.breakM")
					{
						// breakM always runs with the break check on and locked.
						cntBreak.Checked=true;
						cntBreak.Enabled=false;
						m_bDirect=1;
					}
					else
					{
                        CadStr.SbufToOneField(mbsPlane,PlaneSpec_Index.RP0E_CORNER_EN,FLD_PAR_SEPARATOR,ref smR);
						int i2=CadType.CastToInt(smR,0,0);
						// With the corner field equal to 1, the break check and its second group
						// are hidden. Otherwise the group is disabled while the check is off.
						if (i2==1)
						{
							cntBreak.Checked=false;
							cntBreak.Visible=false;
							grpBreak2.Visible=false;
						}
						else
						{
							if (cntBreak.Checked)
							{
								m_bDirect=1;
							}
							else
							{
								grpBreak2.Enabled=false;
							}
						}
					}
					if (nameKey== "pan.file.Separto" || nameKey=="pan.file.breakM")
					{
						// Separto and breakM prefill the point from CommonSet.actPapp. break2
						// keeps the fields' current values.
						txtBreakX.Value=CommonSet.FormattaQuota(CommonSet.actPapp.x);
						txtBreakY.Value=CommonSet.FormattaQuota(CommonSet.actPapp.y);
					}
					txtBreakX.Tag=0;txtBreakY.Tag=0;
					txtBreakX2.Tag=1;txtBreakY2.Tag=1;
					// Row 0 of mquoteBuildXY takes the first break point.
					CommonSet.mquoteBuildXY[0,0]=CadType.CastToDbl(txtBreakX.Value,0.0);
					CommonSet.mquoteBuildXY[0,1]=CadType.CastToDbl(txtBreakY.Value,0.0);
					if (!CommonSet.mViewActive)
					{
						txtBreakX.MaskEditor=MaskEditor.Quota;
						txtBreakX2.MaskEditor=MaskEditor.Quota;
					}
					break;
				}
			case "pan.file.ExtendPck":
				chkIns.Visible=false;
				m_bDirect=0;
				nCmd=0;
				// The checks are tested in order, so the last checked box wins. Box 1 or 2 opens
				// tab 1, box 4 opens tab 2, box 3 hides the tabs, and none checked keeps tab 0.
				if (cntExtend1.Checked) 
				{
					m_bDirect=1;nCmd=1;
				}
				if (cntExtend2.Checked)
				{
					m_bDirect=2;
					nCmd=1;
				}
				if (cntExtend3.Checked) 
				{
					m_bDirect=3;nCmd=-1;
				}
				if (cntExtend4.Checked)
				{
					m_bDirect=4;
					nCmd=2;
				}
				if (nCmd<0)
				{
					tabExtend.Visible=false;
				}
				else
				{
					tabExtend.SelectedTab=tabExtend.Tabs[nCmd];
				}
				txtExtendX0.Tag=1;txtExtendY0.Tag=1;txtExtendX1.Tag=1;
				txtExtendX20.Tag=1;txtExtendY20.Tag=1;
				txtExtendX21.Tag=2;txtExtendY21.Tag=2;
				CommonSet.mquoteBuildXY[0,0]=CadType.CastToDbl(txtBreakX.Value,0.0);
				CommonSet.mquoteBuildXY[0,1]=CadType.CastToDbl(txtBreakY.Value,0.0);
				if (!CommonSet.mViewActive)
				{
					txtExtendX0.MaskEditor=MaskEditor.Quota;
					txtExtendX1.MaskEditor=MaskEditor.Quota;
					txtExtendX20.MaskEditor=MaskEditor.Quota;
				}
				break;
			case "pan.file.Attac.Wg":
				// Without an active view, the attach mode is forced to option 1 and both choices
				// are locked.
				if (!CommonSet.mViewActive)
				{
					cntAttac0.Checked=false;
					cntAttac0.Enabled=false;
					cntAttac1.Checked=true;
					cntAttac1.Enabled=false;
				}
				// The count is kept in 2..255.
				nCmd=CadType.CastToInt(txtAttacN.Value,0);
				if (nCmd<2) txtAttacN.Value=2;
				if (nCmd>255) txtAttacN.Value=255;
				break;
			case "pan.file.cambio":
				{
					int i2;
					chkIns.Visible=false;
					i1=0;
					// The current element is classified in priority order: polygon or twist gives
					// 5, spline gives 0 or 3 depending on actSpline, conic gives 2, actPlane 0
					// gives 1, and anything else gives 4.
					if (CommonSet.actPoligono>0 || CommonSet.actTwist>0)
					{
						i1=5;
					}
					else if (CommonSet.stcActualLine.nTipo== enTipoLav.SPLINE)
					{
						if (CommonSet.actSpline==0) i1=0;else i1=3;
					}
					else if (CommonSet.actConica>0)
					{
						i1=2;
					}
					else if (CommonSet.actPlane==0)
					{
						i1=1;
					}
					else
					{
						i1=4;
					}
					tabChange.Tag=i1.ToString();
					// Classes 1, 3 and 5 open tab 1 and the rest open tab 0. The class is kept as
					// text in tabChange.Tag.
					tabChange.SelectedTabIndex=((i1==1 || i1==3 || i1==5)?1:0);
					nCmd=0;
					if (tabChange.SelectedTabIndex==0)
					{
						// Class 0 allows only a length change, so the angle check and field are
						// locked and hidden.
						if (i1==0)
						{
							cntChangeL.Enabled=false;cntChangeL.Checked=true;
							cntChangeA.Enabled=false;cntChangeA.Checked=false;
							txtChangeA.Enabled=false;
							txtChangeA.Visible=false;
						}
						else
						{ 
							// Classes 2 and 4 force opzChange01 and hide the other two options.
							// Only class 4 gets the Quota mask on the angle field.
							opzChange00.Checked=false;opzChange00.Visible=false;
							opzChange02.Checked=false;opzChange02.Visible=false;
							opzChange01.Checked=true;opzChange01.Enabled=false;
							txtChangeL.MaskEditor=MaskEditor.Quota;
							if (i1==4)
							{
								txtChangeA.MaskEditor=MaskEditor.Quota;
							}
						}
						// opzChange01 gives command 1 on sub-tab 2, and opzChange02 gives command
						// 2 on sub-tab 1.
						i2=0;
						if (opzChange01.Checked)
						{
							nCmd=1;i2=2;
						}
						else if (opzChange02.Checked)
						{
							nCmd=2;
							i2=1;
						}
						tabChange1.SelectedTabIndex=i2;
						txtChangeT.Value=CommonSet.FormattaQuota(CommonSet.actIniTg,(short)3, false);
					}
					else
					{
						if (i1==3)
						{
							cntChangeL.Enabled=false;cntChangeL.Checked=true;
							cntChangeA.Enabled=false;cntChangeA.Checked=false;
							txtChangeA.Enabled=false;
							txtChangeA.Visible=false;
							i2=0;
							// For class 3, options 14 and 15 are removed, and a selection of
							// either falls back to option 10, which keeps command 0.
							if (opzChange14.Checked || opzChange15.Checked) opzChange10.Checked=true;
							opzChange14.Checked=false;opzChange14.Visible=false;
							opzChange15.Checked=false;opzChange15.Visible=false;
							if (opzChange11.Checked)
							{
								nCmd=1;i2=2;
							}
							else if (opzChange12.Checked)
							{
								nCmd=2;i2=1;
							}
							else if (opzChange13.Checked)
							{
								nCmd=3;i2=1;
							}
						}
						else if (i1==1 && CommonSet.actCircle==0)
						{
							i2=0;
							if (opzChange11.Checked)
							{
								nCmd=1;i2=2;
							}
							else if (opzChange12.Checked)
							{
								nCmd=2;i2=1;
							}
							else if (opzChange13.Checked)
							{
								nCmd=3;i2=1;
							}
							else if (opzChange14.Checked)
							{
								nCmd=4;i2=0;
							}
							else if (opzChange15.Checked)
							{
								nCmd=5;i2=0;
							}
						}
						else
						{
							// Class 1 with a circle offers only options 14 and 11, defaulting to
							// 11. Class 5 is forced to option 14, locked.
							if (i1==1)
							{
								if (opzChange14.Checked)
								{
									nCmd=4;i2=0;
								}
								else
								{
									nCmd=1;i2=2;
									opzChange11.Checked=true;
								}
							}
							else
							{
								nCmd=4;i2=0;
								opzChange14.Checked=true;
								opzChange14.Enabled=false;
								opzChange11.Checked=false;
								opzChange11.Visible=false;
							}
							opzChange10.Checked=false;opzChange10.Visible=false;
							opzChange12.Checked=false;opzChange12.Visible=false;
							opzChange13.Checked=false;opzChange13.Visible=false;
							opzChange15.Checked=false;opzChange15.Visible=false;
						}
						tabChange1.SelectedTabIndex=i2;
						// On sub-tab 1, the tangent check appears only for command 2. The field
						// shows actIniTg for command 2 and actEndTg for command 3.
						if (i2==1)
						{
							cntChangeT.Enabled=(nCmd==2);
							cntChangeT.Visible=(nCmd==2);
							if (nCmd==2) 
								txtChangeT.Value=CommonSet.FormattaQuota(CommonSet.actIniTg,(short)3, false);
							else
								txtChangeT.Value=CommonSet.FormattaQuota(CommonSet.actEndTg,(short)3, false);
						}
						txtChangeL.MaskEditor=MaskEditor.Quota;
					}
					// The chosen command becomes the panel's m_bDirect mode.
					m_bDirect=(short)nCmd;
					txtChangeA.Value=CommonSet.FormattaQuota(CommonSet.actLang,(short)3, false);
					txtChangeL.Value=CommonSet.FormattaQuota(CommonSet.actL2d);
					txtChangeL.Enabled=cntChangeL.Checked;
					txtChangeA.Enabled=cntChangeA.Checked;
					txtChangeX.Value=CommonSet.FormattaQuota(CommonSet.actPend.x);
					txtChangeY.Value=CommonSet.FormattaQuota(CommonSet.actPend.y);
					txtChangeZ.Value=CommonSet.FormattaQuota(CommonSet.actPend.z);
					// The Z field and its label are hidden only on tab 1 with a nonzero command.
					// The field is always read-only.
					txtChangeZ.Visible=!(tabChange.SelectedTabIndex!=0 && m_bDirect!=0);
					txtChangeZ.Enabled=false;
					lblChangeZ.Visible=!(tabChange.SelectedTabIndex!=0 && m_bDirect!=0);
					txtChangeX.Tag=1;txtChangeY.Tag=1;txtChangeL.Tag=1;txtChangeA.Tag=1;
					// Without an active view, the X, length and angle fields use the Quota mask
					// editor.
					if (!CommonSet.mViewActive) 
					{
						txtChangeX.MaskEditor=MaskEditor.Quota;
						txtChangeL.MaskEditor=MaskEditor.Quota;
						txtChangeA.MaskEditor=MaskEditor.Quota;
					}
					break;
				}
			}
		}
    }
}
