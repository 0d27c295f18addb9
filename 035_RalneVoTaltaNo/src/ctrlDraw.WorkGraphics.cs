/*
 * Partial drawing control that turns a machining work into panel geometry: it picks the colour of
 * a work, decides whether a work's sequence graphics are shown, and adds lines, arcs, stroke-drawn
 * numbers and stop and warning symbols to the panel in locPanel. ColoreLav and GetGrafForSeq read
 * the current work from stcLav and the shared settings in CommonSet, and they leave state
 * (bColorSpec, the colour caches, pKeySeqMaster, bSeqViewAll) that later drawing calls use. The
 * AddWork wrappers forward each element to locPanel with the current drawArgs and, for nesting
 * labels, to the Pic_ routines. DrawArcXYZ splits an arc into chords and sends them through the
 * same wrappers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using RalneVo.DxfLibrary.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLabel;
using RalneVo.CadOpti.v2;
using RalneVo.SplashAbout.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;

namespace RalneVo.TaltaNo
{
	public partial class ctrlDraw : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Picks the colour for the work at index nList and caches it in arrExpColor and
		/// arrSpecColor at that index. If the previous index is flagged as special, its colour and
		/// flag are copied and returned, so indexes follow a special-coloured entry. Otherwise the
		/// first set field in stcLav wins: fieldE, then fieldL, then fieldB, then fieldO. Without
		/// any of them, the colour comes from the work's auxiliary data or from the default colour
		/// for the work type.
		/// </summary>
		private System.Drawing.Color ColoreLav(short nList,short nCode,enTipoLav nTipo)
		{
			if(nList>0)
			{
				if(arrSpecColor[nList-1])
				{
					// Also sets the shared bColorSpec, which callers such as DrawArcXYZ pass on as
					// the ForceColor argument.
					bColorSpec=arrSpecColor[nList]=arrSpecColor[nList-1];

					arrExpColor[nList]=arrExpColor[nList-1];
					return arrExpColor[nList];
				}
			}
			
			// Stays true unless the fallback to a default type colour is taken below.
			bColorSpec=true;
					
			System.Drawing.Color rCol=System.Drawing.Color.Empty;

			if(stcLav.fieldE>0)
			{
				rCol=CommonSet.mColors[19].num_value;
				// A fieldE above 1 uses the same base colour, passed through CambiaColore with
				// 0.5.
				if(stcLav.fieldE>1)
					rCol=CommonSet.CambiaColore(CommonSet.mColors[19].num_value,Convert.ToDouble(0.5));
			}
			else if(stcLav.fieldL>0&&CommonSet.mSetFieldL.mDrawColor)
			{
				// A value above nValMax uses slot 0, and in-range values are capped at mxFIELD, so
				// the index never goes past mxFIELD. The fieldB and fieldO branches follow the
				// same rule.
				if(stcLav.fieldL>CommonSet.mFieldL.nValMax)
					rCol=CommonSet.mDrawFieldL[0].mColor;
				else
					rCol=CommonSet.mDrawFieldL[stcLav.fieldL<=PieceOneLav.mxFIELD?stcLav.fieldL:PieceOneLav.mxFIELD].mColor;
			}
			else if(stcLav.fieldB>0&&(CommonSet.mSetFieldB.mDrawColor||(stcLav.fieldV&(PieceOneLav.LAV_B_USER1+PieceOneLav.LAV_B_USER2))!=0))
			{
				if(stcLav.fieldB>CommonSet.mFieldB.nValMax)
					rCol=CommonSet.mDrawFieldB[0].mColor;
				else
					rCol=CommonSet.mDrawFieldB[stcLav.fieldB<=PieceOneLav.mxFIELD?stcLav.fieldB:PieceOneLav.mxFIELD].mColor;
			}
			else
			{
				if(stcLav.fieldO>0&&CommonSet.mSetFieldO.mDrawColor)
				{
					if(stcLav.fieldO > CommonSet.mFieldO.nValMax)
					{
						rCol=CommonSet.mDrawFieldO[0].mColor;
					}
					else
					{
						rCol=CommonSet.mDrawFieldO[stcLav.fieldO<=PieceOneLav.mxFIELD?stcLav.fieldO:PieceOneLav.mxFIELD].mColor;
					}
				}
				else
				{
					// Auxiliary value 7 of the work code is read as an OLE colour; it stays 0 when
					// nCode is not positive, which makes FromOle return the colour for 0.
					long nCmDefC = 0;
					if (nCode > 0)
						CommonSet.mCadWorks.ReadAuxNWork(nCode, 7, ref nCmDefC);

					if (nCmDefC >= 0)
						rCol = System.Drawing.ColorTranslator.FromOle((int)nCmDefC);
					else
					{
						// A negative stored value means no colour is set, so the default for the
						// type is used and the colour is not flagged as special.
						bColorSpec = false;
						if (nTipo == enTipoLav.fHLine)
						{
							rCol = CommonSet.mColors[(int)RalneVo.CadLibrary.v2.enDrawColor.dcHOLES].num_value;
						}
						else if (nTipo == enTipoLav.fVLine || nTipo == enTipoLav.fZLine)
						{
							rCol = CommonSet.mColors[(int)RalneVo.CadLibrary.v2.enDrawColor.dcVERT].num_value;
						}
						else
						{
							rCol = CommonSet.mColors[(int)RalneVo.CadLibrary.v2.enDrawColor.dcOTHER].num_value;
						}
					}
				}
				
			}

			arrExpColor[nList]=rCol;
			arrSpecColor[nList]=bColorSpec;

			return rCol;			
		}
		
		/// <summary>
		/// Decides whether the sequence graphics of the current work are drawn, and sets
		/// pKeySeqMaster and bSeqViewAll for the calls that follow. With bIsExp it only reports
		/// whether a master key is set. Otherwise locStateHook 0 opens a new master for pockets,
		/// polylines and contour copies, and later elements depend on that master. Work types not
		/// listed in the switch return true and change nothing.
		/// </summary>
		private bool GetGrafForSeq(short locStateHook,bool bIsExp)
		{
			if(bIsExp)
			{
				if(pKeySeqMaster!=0)
					return true;
				else
					return false;
			}
			else
			{
				switch(stcLav.nTipo)
				{
					case enTipoLav.fVLine:
						// A vertical line always clears the master key, so it never gives a master
						// to the elements that follow.
						pKeySeqMaster=0;
						bSeqViewAll=false;
						if(stcLav.fieldS==0&&!CommonSet.mViewSeqAll)
							return false;
						else if(stcLav.fieldS==0)
							bSeqViewAll=true;

						break;
					
					case enTipoLav.fPocket:
					  			
						// Only the first element of a pocket (hook 0) is shown; every later
						// element returns false.
						if(locStateHook>0)
							return false;

						pKeySeqMaster=0;
						bSeqViewAll=false;
						// fieldS 0 is shown only when view-all is on, and then bSeqViewAll marks
						// it as shown because of that setting.
						if(stcLav.fieldS==0&&!CommonSet.mViewSeqAll)
							return false;
						else if(stcLav.fieldS==0)
							bSeqViewAll=true;

						pKeySeqMaster=stcLav.numKey;

						break;

					case enTipoLav.fPolyVert:
					case enTipoLav.fPolyOrtho:

						// Polylines are shown only through view-all: the first element sets the
						// master key, and each later element is shown only while a master key
						// exists.
						if(locStateHook==0)
						{
							pKeySeqMaster=0;

							if(!CommonSet.mViewSeqAll)
								return false;
							
							pKeySeqMaster=stcLav.numKey;
							bSeqViewAll=true;
						}
						else
						{
							// Later elements follow the decision made for the first one: a zero
							// master key means the first element was hidden.
							if(pKeySeqMaster==0)
								return false;
						}

						break;

					case enTipoLav.fContourCopy:

						if(locStateHook==0)
						{
							pKeySeqMaster=0;
							bSeqViewAll=false;
							if(stcLav.fieldS==0&&!CommonSet.mViewSeqAll)
								return false;
							else if(stcLav.fieldS==0)
								bSeqViewAll=true;

							pKeySeqMaster=stcLav.numKey;

						}
						else
						{
							if(pKeySeqMaster==0)
								return false;
						}

						break;
				}

				return true;
			}
		}

		/// <summary>
		/// Draws numID and numND, when positive, as stroke digits starting at PointI, with each
		/// digit dim high and half as wide. Each number above 999 is skipped, and so is the case
		/// where neither is positive. The second number follows the first after a slanted separator
		/// and a four-stroke mark. Each stroke goes to locPanel.AddWorkLinear, and rDpe keeps the
		/// result of the latest stroke.
		/// </summary>
		internal RalneVo.CadPanelDraw.v2.enError AddWorkNumber(short FaceNumber,short FaceGeo,CAD_PNT3D PointI,int numID,int numND,double dim,
						int PrimaryKey,int GroupKey, int ExtendKey, System.Drawing.Color Color, bool ForceColor)
		{
			if(numID<=0&&numND<=0)
				return RalneVo.CadPanelDraw.v2.enError.dpeNone;

			if(numID>999||numND>999)
				return RalneVo.CadPanelDraw.v2.enError.dpeNone;

			RalneVo.CadPanelDraw.v2.enError rDpe=RalneVo.CadPanelDraw.v2.enError.dpeNone;

			CAD_PNT3D pI=new CAD_PNT3D(PointI);
			CAD_PNT3D pF=new CAD_PNT3D(PointI);
						
			// qSav is the unit for gaps and small strokes; for dim 8 it is 1, so a digit is at
			// most 4 wide and the next one starts 2 units after it.
			double qSav=dim/8.0;

			double x=PointI.x;
			double y=PointI.y;

			for(int i=0;i<2;i++)
			{
				int n=i==0?numID:numND;
				if(n<=0&&i==1)
					break;

				if(n>0)
				{
					// The slanted separator is drawn only when a first number was drawn before the
					// second.
					if(i>0&&numID>0)
					{
						pI.PntSet(x,y,PointI.z);
						pF.PntSet(x+dim*0.3,y+dim,PointI.z);
						rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
							0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));

						x+=dim*0.5;
					}

					// Two horizontal strokes 4*qSav long and two almost-vertical strokes crossing
					// them, all centred on the mid-height, mark the start of the second number.
					if(i>0)
					{
						pI.PntSet(x,y+dim*0.5-2.0*qSav,PointI.z);
						pF.PntSet(x+4.0*qSav,y+dim*0.5-2.0*qSav,PointI.z);
						rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
							0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));

						pI.PntSet(x,y+dim*0.5+2.0*qSav,PointI.z);
						pF.PntSet(x+4.0*qSav,y+dim*0.5+2.0*qSav,PointI.z);
						rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
							0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));

						pI.PntSet(x+0.5*qSav,y+dim*0.5-3.0*qSav,PointI.z);
						pF.PntSet(x+1.0*qSav,y+dim*0.5+3.0*qSav,PointI.z);
						rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
							0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));

						pI.PntSet(x+3.0*qSav-0.5*qSav,y+dim*0.5-3.0*qSav,PointI.z);
						pF.PntSet(x+3.0*qSav,y+dim*0.5+3.0*qSav,PointI.z);
						rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
							0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));
					
						if(rDpe!=RalneVo.CadPanelDraw.v2.enError.dpeNone)
							return rDpe;

						x+=dim*0.5;
					}

					bool bFirst=false;
					// p selects hundreds, tens and units. For n 257: p 0 counts 2 hundreds, p 1
					// strips the hundreds and counts 5 tens, p 2 keeps the remainder 7. Leading
					// places are skipped, so 5 draws only the units, while 105 draws 1, 0, 5.
					for(int p=0;p<3;p++)
					{
						int nOut=n;
						int nDiz=0;
						if(p==0)
						{
							if(n>=100)
							{
								for(;nOut>=100;nOut-=100) 
									++nDiz;
							}
							else
								continue;

							nOut=nDiz;
						}
						else if(p==1)
						{
							if(n>=10)
							{
								for(;nOut>=100;nOut-=100); 
								for(;nOut>=10;nOut-=10)
									++nDiz;
							}
							else
								continue;

							nOut=nDiz;
						}
						else
						{
							if(n>=10)
							{
								for(;nOut>=100;nOut-=100); 
								for(;nOut>=10;nOut-=10);
							}
						}
				
						// Each character in rStr selects one of the strokes drawn below; a value
						// outside 0 to 9 leaves it empty and draws nothing.
						String rStr="";

						// 0
						if(nOut==0)
							rStr="158";
						// 1
						else if(nOut==1)
							rStr="36";
						// 2
						else if(nOut==2)
							rStr="167";
						// 3
						else if(nOut==3)
							rStr="156";
						// 4
						else if(nOut==4)
							rStr="25";
						// 5
						else if(nOut==5)
							rStr="146";
						// 6
						else if(nOut==6)
							rStr="1456";
						// 7
						else if(nOut==7)
							rStr="16";
						// 8
						else if(nOut==8)
							rStr="128";
						// 9
						else if(nOut==9)
							rStr="1258";

						// Before the first digit drawn, when numID is negative, a digit that has a
						// stroke on its left edge is moved right by one qSav.
						if(!bFirst&&numID<0)
						{
							if(rStr.IndexOf('1')>=0||rStr.IndexOf('2')>=0)
							{
								x+=qSav;
							}
						}

						bFirst=true;

						// xNew follows the right-most x reached by the strokes, so narrow digits
						// advance less than wide ones.
						double xNew=x;

						if(rStr.IndexOf('1')>=0)
						{
							pI.PntSet(x,y,PointI.z);
							pF.PntSet(x,y+dim*0.5,PointI.z);
							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));							
						}

						if(rStr.IndexOf('2')>=0)
						{
							pI.PntSet(x,y+dim*0.5,PointI.z);
							pF.PntSet(x,y+dim,PointI.z);
							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));							
						}

						if(rStr.IndexOf('3')>=0)
						{
							pI.PntSet(x,y+dim,PointI.z);
							pF.PntSet(x+dim*0.5,y+dim,PointI.z);
							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));	
				
							xNew=Math.Max(xNew,x+dim*0.5);
						}

						if(rStr.IndexOf('4')>=0)
						{
							// When stroke 8 is present, strokes 4 and 5 move from half to a
							// quarter of the width.
							if(rStr.IndexOf('8')<0)
							{
								pI.PntSet(x+dim*0.5,y+dim,PointI.z);
								pF.PntSet(x+dim*0.5,y+dim*0.5,PointI.z);
							}
							else
							{
								pI.PntSet(x+dim*0.25,y+dim,PointI.z);
								pF.PntSet(x+dim*0.25,y+dim*0.5,PointI.z);
							}

							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));	

							xNew=Math.Max(xNew,pI.x);
						}

						if(rStr.IndexOf('5')>=0)
						{							
							if(rStr.IndexOf('8')<0)
							{
								pI.PntSet(x+dim*0.5,y+dim*0.5,PointI.z);
								pF.PntSet(x+dim*0.5,y,PointI.z);
							}
							else
							{
								pI.PntSet(x+dim*0.25,y+dim*0.5,PointI.z);
								pF.PntSet(x+dim*0.25,y,PointI.z);
							}

							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));	

							xNew=Math.Max(xNew,pI.x);
						}

						if(rStr.IndexOf('6')>=0)
						{
							pI.PntSet(x+dim*0.5,y,PointI.z);
							pF.PntSet(x,y,PointI.z);
							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));		

							xNew=Math.Max(xNew,x+dim*0.5);
						}

						if(rStr.IndexOf('7')>=0)
						{
							pI.PntSet(x,y+dim*0.5,PointI.z);
							pF.PntSet(x+dim*0.5,y+dim*0.5,PointI.z);
							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));		

							xNew=Math.Max(xNew,x+dim*0.5);
						}

						if(rStr.IndexOf('8')>=0)
						{
							pI.PntSet(x+dim*0.25,y+dim,PointI.z);
							pF.PntSet(x+dim*0.25-2.0*qSav,y+dim-2.0*qSav,PointI.z);
							rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,pI,pF,
								0.0,PrimaryKey,GroupKey,ExtendKey,Color,Convert.ToDouble(2));	
							
							xNew=Math.Max(xNew,pI.x);
						}

						// Errors are checked once per digit, after all its strokes, and stop both
						// loops.
						if(rDpe!=RalneVo.CadPanelDraw.v2.enError.dpeNone)
							break;

						x=xNew+qSav*2.0;
					}

					if(rDpe!=RalneVo.CadPanelDraw.v2.enError.dpeNone)
						break;
				}
			}			

			return rDpe;
		}

		/// <summary>
		/// Draws a stop symbol centred on PointI: an octagon dim wide, outlined in black and filled
		/// with Color, then two white diagonal bars that cross in its centre. Points go into the
		/// shared pPanel buffer, which is refilled from index 0 for each polygon, and each step
		/// runs only if the previous one succeeded.
		/// </summary>
		private RalneVo.CadPanelDraw.v2.enError AddWorkStop(short FaceNumber,short FaceGeo,CAD_PNT3D PointI,double dim,
			int PrimaryKey, int GroupKey, int ExtendKey, System.Drawing.Color Color, bool ForceColor)
		{
			RalneVo.CadPanelDraw.v2.enError rDpe=RalneVo.CadPanelDraw.v2.enError.dpeNone;

			// qSav, a quarter of dim, sets where the octagon's corners are cut; qSsw, two thirds
			// of qSav, sets the bar thickness.
			double qSav=dim/4.0;
			double qSsw=qSav/1.5;
			double x=PointI.x;
			double y=PointI.y;
			int iIdx=0;

			drawArgs.PenWidth=1.0;
				
			pPanel[iIdx++].PntSet(x-dim*0.5,y-qSav,PointI.z);
			pPanel[iIdx++].PntSet(x-dim*0.5,y+qSav,PointI.z);
			pPanel[iIdx++].PntSet(x-qSav,y+dim*0.5,PointI.z);
			pPanel[iIdx++].PntSet(x+qSav,y+dim*0.5,PointI.z);
			pPanel[iIdx++].PntSet(x+dim*0.5,y+qSav,PointI.z);
			pPanel[iIdx++].PntSet(x+dim*0.5,y-qSav,PointI.z);
			pPanel[iIdx++].PntSet(x+qSav,y-dim*0.5,PointI.z);
			pPanel[iIdx++].PntSet(x-qSav,y-dim*0.5,PointI.z);
				
			rDpe=locPanel.AddWorkPoly(FaceNumber,FaceGeo,pPanel,iIdx,true,0,0,GroupKey,ExtendKey,
				System.Drawing.Color.Black,Color,false,drawArgs);

			if(rDpe==RalneVo.CadPanelDraw.v2.enError.dpeNone)
			{
				drawArgs.PenWidth=1.0;

				iIdx=0;
				pPanel[iIdx++].PntSet(x-qSav,y+qSsw,PointI.z);
				pPanel[iIdx++].PntSet(x-qSsw,y+qSav,PointI.z);
				pPanel[iIdx++].PntSet(x+qSav,y-qSsw,PointI.z);
				pPanel[iIdx++].PntSet(x+qSsw,y-qSav,PointI.z);

				rDpe=locPanel.AddWorkPoly(FaceNumber,FaceGeo,pPanel,iIdx,true,0,0,GroupKey,ExtendKey,
					System.Drawing.Color.White,false,drawArgs);

				if(rDpe==RalneVo.CadPanelDraw.v2.enError.dpeNone)
				{
					iIdx=0;
					pPanel[iIdx++].PntSet(x+qSav,y+qSsw,PointI.z);
					pPanel[iIdx++].PntSet(x+qSsw,y+qSav,PointI.z);
					pPanel[iIdx++].PntSet(x-qSav,y-qSsw,PointI.z);
					pPanel[iIdx++].PntSet(x-qSsw,y-qSav,PointI.z);

					rDpe=locPanel.AddWorkPoly(FaceNumber,FaceGeo,pPanel,iIdx,true,0,0,GroupKey,ExtendKey,
						System.Drawing.Color.White,false,drawArgs);
				}
			}

			return rDpe;
		}

		/// <summary>
		/// Draws a warning symbol on PointI: a triangle dim wide, outlined in black and filled with
		/// Color, then a black tapered bar and a small black square below it. Like AddWorkStop, it
		/// reuses pPanel and stops at the first error.
		/// </summary>
		private RalneVo.CadPanelDraw.v2.enError AddWorkWarning(short FaceNumber,short FaceGeo,CAD_PNT3D PointI,double dim, int PrimaryKey, int GroupKey, int ExtendKey, System.Drawing.Color Color, bool ForceColor)
		{
			RalneVo.CadPanelDraw.v2.enError rDpe=RalneVo.CadPanelDraw.v2.enError.dpeNone;

			CAD_PNT3D pI=new CAD_PNT3D(PointI);
			CAD_PNT3D pF=new CAD_PNT3D(PointI);
						
			// qlato, a fifth of dim, sets the bar's half-height and the square's position; qsqad,
			// a twentieth, sets their widths.
			double qlato=dim/5.0;
			double qsqad=dim/20.0;
			double x=PointI.x;
			double y=PointI.y;
			int iIdx=0;

			drawArgs.PenWidth=1.0;

			pPanel[iIdx++].PntSet(x-dim*0.5,y-dim*0.5,PointI.z);
			pPanel[iIdx++].PntSet(x,y+dim*0.5,PointI.z);
			pPanel[iIdx++].PntSet(x+dim*0.5,y-dim*0.5,PointI.z);

			rDpe=locPanel.AddWorkPoly(FaceNumber,FaceGeo,pPanel,iIdx,true,0,0,GroupKey,ExtendKey,
					System.Drawing.Color.Black,Color,false,drawArgs);

			if(rDpe==RalneVo.CadPanelDraw.v2.enError.dpeNone)
			{
				drawArgs.PenWidth=1.0;

				iIdx=0;
				pPanel[iIdx++].PntSet(x-qsqad*0.5,y-qlato,PointI.z);
				pPanel[iIdx++].PntSet(x-qsqad,y+qlato,PointI.z);
				pPanel[iIdx++].PntSet(x+qsqad,y+qlato,PointI.z);
				pPanel[iIdx++].PntSet(x+qsqad*0.5,y-qlato,PointI.z);

				rDpe=locPanel.AddWorkPoly(FaceNumber,FaceGeo,pPanel,iIdx,true,0,0,GroupKey,ExtendKey,
						System.Drawing.Color.Black,false,drawArgs);

				if(rDpe==RalneVo.CadPanelDraw.v2.enError.dpeNone)
				{
					drawArgs.PenWidth=1.0;

					iIdx=0;
					pPanel[iIdx++].PntSet(x-qsqad,y-qlato*2,PointI.z);
					pPanel[iIdx++].PntSet(x-qsqad,y-qlato*2+qsqad,PointI.z);
					pPanel[iIdx++].PntSet(x+qsqad,y-qlato*2+qsqad,PointI.z);
					pPanel[iIdx++].PntSet(x+qsqad,y-qlato*2,PointI.z);

					rDpe=locPanel.AddWorkPoly(FaceNumber,FaceGeo,pPanel,iIdx,true,0,0,GroupKey,ExtendKey,
						System.Drawing.Color.Black,false,drawArgs);
				}
			}
			
			return rDpe;
		}

		/// <summary>
		/// Adds a straight work segment to the panel only when bDraw_addWorks is set, using the Ex
		/// call with Dl and toolArgs when bSetupAng is set. It also draws it into the nesting label
		/// when bNest_IsPicLabel is set. The result goes through DrawLevelError, so it is filtered
		/// even when nothing was added.
		/// </summary>
		private RalneVo.CadPanelDraw.v2.enError AddWorkLinear(short FaceNumber,short FaceGeo,CAD_PNT3D PointI,CAD_PNT3D PointF,
			double Dl,double Diameter,
			int PrimaryKey,int GroupKey, int ExtendKey, System.Drawing.Color Color, bool ForceColor)
		{
			RalneVo.CadPanelDraw.v2.enError rDpe=RalneVo.CadPanelDraw.v2.enError.dpeNone;				

			if(bDraw_addWorks)
			{
				if(!bSetupAng)
				{
					rDpe=locPanel.AddWorkLinear(FaceNumber,FaceGeo,PointI,PointF,
						Diameter,PrimaryKey,GroupKey,ExtendKey,Color,ForceColor,drawArgs);
				}
				else
				{
					rDpe=locPanel.AddWorkLinearEx(FaceNumber,FaceGeo,PointI,PointF,
						Dl,Diameter,PrimaryKey,GroupKey,ExtendKey,Color,ForceColor,drawArgs,toolArgs);
				}
			}

			if(bNest_IsPicLabel)
				Pic_Linear(PointI,PointF,Diameter,Color);

			return DrawLevelError(rDpe);
		}

		/// <summary>
		/// Arc version of AddWorkLinear, with the same choice between the plain and Ex panel calls
		/// and the same label and error handling.
		/// </summary>
		private RalneVo.CadPanelDraw.v2.enError AddWorkArc(short FaceNumber,short FaceGeo,CAD_PNT3D PointI,CAD_PNT3D PointF,CAD_PNT3D PointC,
			short CCW,bool IsCircle,byte Plane,
			double Dl,double Diameter,
			int PrimaryKey,int GroupKey, int ExtendKey, System.Drawing.Color Color, bool ForceColor)
		{
			RalneVo.CadPanelDraw.v2.enError rDpe=RalneVo.CadPanelDraw.v2.enError.dpeNone;				

			if(bDraw_addWorks)
			{

				if(!bSetupAng)
				{
					rDpe=locPanel.AddWorkArc(FaceNumber,FaceGeo,
						PointI,PointF,PointC,
						CCW,IsCircle,Plane,
						Diameter,PrimaryKey,GroupKey,ExtendKey,Color,ForceColor,drawArgs);
				}
				else
				{
					rDpe=locPanel.AddWorkArcEx(FaceNumber,FaceGeo,
						PointI,PointF,PointC,
						CCW,IsCircle,Plane,
						Dl,Diameter,PrimaryKey,GroupKey,ExtendKey,Color,ForceColor,drawArgs,toolArgs);
				}
			}

			if(bNest_IsPicLabel)
				Pic_Arc(PointI,PointF,PointC,CCW,IsCircle,Diameter,Color);

			return DrawLevelError(rDpe);
		}
						
		/// <summary>
		/// Draws the current work's 3D arc as a chain of chords, joining consecutive points from
		/// GeoArcXyzLav. drawArgs carries the building state between calls: the first chord opens a
		/// group (or continues one left open), inner chords are added, and the last chord negates
		/// NumEle and leaves Costrutto3D at eExtra_AddEle. A following call therefore continues
		/// with eAdd instead of opening a new group.
		/// </summary>
		private RalneVo.CadPanelDraw.v2.enError DrawArcXYZ(short nSideParent,short nSideGeo,short bCrf,short nMode,int numLineExp,double qFi,double dRadius)
		{
			if(drawArgs.Costrutto3D==enViewCostructor3D.eTop)
				drawArgs.Costrutto3D=enViewCostructor3D.eInit_AddEle;
			else if(drawArgs.Costrutto3D==enViewCostructor3D.eExtra_AddEle)
				drawArgs.Costrutto3D=enViewCostructor3D.eAdd;

			// A begin arrow is drawn only when the caller asked for eArrow; later chords change
			// ViewPoint inside the loop.
			drawArgs.ViewPoint=drawArgs.ViewPoint==enViewPoint.eArrow?enViewPoint.eArrowBegin:enViewPoint.eNone;
			drawArgs.NumEle=1;

			RalneVo.CadPanelDraw.v2.enError rDpe=RalneVo.CadPanelDraw.v2.enError.dpeNone;

			double qErr=CommonSet.mErrRed3d;
			// With a non-zero mUnit, the tolerance is scaled by 1/25.4, the millimetre-to-inch
			// factor.
			if(mUnit!=0) qErr*=0.03937007874015748;
		
			object rObj=myPiece.GeoArcXyzLav(bCrf,nMode,1,qErr);
			if(rObj!=null)
			{
				Object[,] pData=(Object[,])rObj;
						
				int low1=pData.GetLowerBound(1);

				int uMax=0;
				double qdl=0;
				double qlMem=0;
				bool bFirst=true;
				for(int i=pData.GetLowerBound(0)+1;i<=pData.GetUpperBound(0);i++)
				{	
					// Only the first pass reads the start point and fixes qdl. For radius 10 and a
					// first chord of 0.5, qdl is 0.05 radians, about 2.86 degrees, and the same
					// step is used for every chord.
					if(uMax==0)
					{
						strP0.PntSet((double)pData[i-1,low1],(double)pData[i-1,low1+1],(double)pData[i-1,low1+2]);
						QuotaOnDirZ(ref strP0);

						uMax=pData.GetUpperBound(0);

						strPY.PntSet((double)pData[i,low1],(double)pData[i,low1+1],(double)pData[i,low1+2]);
						QuotaOnDirZ(ref strPY);

						qdl=CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY,strP0,strPY);
						qdl=Math.Abs(CadGeo.GeoAngle(CAD_ANGLE.ANGLE_RADIANT,CAD_ANGLE.ANGLE_DEGREE,qdl/dRadius));
					}
					else
					{
						strPY.PntSet((double)pData[i,low1],(double)pData[i,low1+1],(double)pData[i,low1+2]);
						QuotaOnDirZ(ref strPY);
					}

					qlMem+=qdl;

					if(i==uMax)
					{
						drawArgs.NumEle=-drawArgs.NumEle;
						drawArgs.Costrutto3D=enViewCostructor3D.eExtra_AddEle;
					}
					else if(!bFirst)
					{
						// The angle adds up over the chords, and every qLAngItems degrees one
						// chord is marked as an inner element, after which the count starts again.
						if(qlMem>=this.qLAngItems)
						{
							drawArgs.Costrutto3D=enViewCostructor3D.eInner_AddEle;
							qlMem=0;
						}
						else
							drawArgs.Costrutto3D=enViewCostructor3D.eAdd;					
					}

					// Bit 2 of each build setting hides the direction arrow for geometric, empty
					// or fieldB works; otherwise it is shown on the middle chord.
					drawArgs.ViewArrow=((bPrGeo&&(CommonSet.mDrawGeoBuild&2)==0)||(bPrEmpty&&(CommonSet.mDrawEmptyBuild&2)==0)||(this.stcLav.fieldB>0&&(CommonSet.mDrawFieldbBuild&2)==0))
						?false:(i==((uMax+1)/2)?true:false);

					if(this.bDraw_addWorks)
					{					
						// The group key is 5 for a closed arc (bCrf not 0) and 0 otherwise;
						// nColorLav and bColorSpec come from the current colour state.
						rDpe=this.AddWorkLinear(nSideParent,nSideGeo,strP0,strPY,
							qLLTool,qFi,this.stcLav.numKey,
							bCrf==0?0:5,
							numLineExp,nColorLav,bColorSpec);
					}

					// Set after the chord is added, so the end arrow applies to the next chord,
					// which is the last one; bit 1 hides it the same way as the arrow.
					drawArgs.ViewPoint=((bPrGeo&&(CommonSet.mDrawGeoBuild&1)==0)||(bPrEmpty&&(CommonSet.mDrawEmptyBuild&1)==0)||(this.stcLav.fieldB>0&&(CommonSet.mDrawFieldbBuild&1)==0))
						?enViewPoint.eNone:(i==uMax-1?enViewPoint.eArrowEnd:enViewPoint.eNone);

					if(CommonSet.mViewNesting&&isCopSUBNEST) drawArgs.ViewPoint=enViewPoint.eNone;

					// The end point becomes the next chord's start, which links the chords into
					// one chain.
					strP0.PntSet(strPY.x,strPY.y,strPY.z);				
					bFirst=false;


					if(rDpe!=RalneVo.CadPanelDraw.v2.enError.dpeNone)
						break;
				}
			}

			return DrawLevelError(rDpe);
		}
	}
}
