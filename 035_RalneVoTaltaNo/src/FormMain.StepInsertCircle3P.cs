/*
 * Checks one step of drawing a circle through two or three points, and once the last point is
 * accepted, builds the parameter string used to insert it. Each call reads the point typed for the
 * current step and stores it in shared CommonSet fields: st_arco.sp, st_piArc or st_arco.ep. Blank
 * coordinates are filled from the point before, and distances are then tested. The result is the
 * next step, a lower step after an error, or -1 when the circle is complete, so the caller feeds
 * the returned step back in. At completion sz_XYprev is rebuilt, and later calls read it back to
 * fill blank start coordinates.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using RalneVo.CadDataWork.v2;
using RalneVo.CadEditControl.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadLabel;
using RalneVo.CadLibrary.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.SplashAbout.v2;

namespace RalneVo.TaltaNo
{ public partial class FormMain :DevComponents.DotNetBar.Office2007RibbonForm
        {
        /// <summary>
        /// bThreePnt picks three points; otherwise the second point lies opposite the first across
        /// a diameter. bsXYZ holds the typed coordinates, and szInsPars receives the insert
        /// parameters only when the method returns -1.
        /// </summary>
        short TestStepInsertCircle3P(short numSide, short step_Draw, bool bThreePnt, bool bContPre, string bsXYZ, ref string szInsPars)
            {
            string	szInsDv = bsXYZ;  
            szInsPars = string.Empty;
            short	n_Ret=step_Draw;
            string	szRet= "N.A.";
            double dEPS=CommonSet.EpsilonQuota();
            double	dRad = 0d;
            double	dDist;
            // These hold the coordinate texts for each point in groups of three: 0-2 for the
            // start, 3-5 for the second point, 6-8 for the third. Each group is re-read from
            // arrStr after parsing, so the later values are the ones used.
            string	sXcs = CommonSet.arrStr[0];
            string	sYcs = CommonSet.arrStr[1];      
            string	sZcs = CommonSet.arrStr[2];
            string	pXcs = CommonSet.arrStr[3];
            string	pYcs = CommonSet.arrStr[4];      
            string	pZcs = CommonSet.arrStr[5];
            string	aXcs = CommonSet.arrStr[6];
            string	aYcs = CommonSet.arrStr[7];      
            string	aZcs = CommonSet.arrStr[8];
            short	step_Curr=step_Draw;

            // With mSnapTgLav set, every step is shifted up by one, so step_Draw 1 is handled as
            // step 2.
            if (CommonSet.mSnapTgLav)
                ++step_Curr;

            CAD_PNT3D ccEdit = new CAD_PNT3D();

            if (CommonSet.mbEntryBuild)
                {				
                // "[]" stands for no input, so the text in sz_Trova is parsed in its place.
                if (szInsDv == "[]")
                    szInsDv = CommonSet.sz_Trova;

                // The offset selects the coordinate group for the step: step 1 gives 0, step 2
                // gives 3, and step 3 gives 6.
                szRet = CommonSet.ExtractInfoDraw(szInsDv,numSide,ref ccEdit,(step_Curr-1)*3 );

                if (step_Curr == 1)
                    {
                    sXcs	= CommonSet.arrStr[0];
                    sYcs	= CommonSet.arrStr[1];      
                    sZcs	= CommonSet.arrStr[2];

                    // Each blank coordinate of the start point is taken from st_PntPrev, and its
                    // text is taken from sz_XYprev.
                    CommonSet.st_arco.sp=ccEdit;
                    if (string.IsNullOrEmpty(sXcs))
                        {
                        CommonSet.st_arco.sp.x = CommonSet.st_PntPrev.x;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev,"x","]",ref sXcs);
                        }
                    if (string.IsNullOrEmpty(sYcs))
                        {
                        CommonSet.st_arco.sp.y = CommonSet.st_PntPrev.y;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev,"y","]",ref sYcs);
                        }
                    if (string.IsNullOrEmpty(sZcs))
                        {
                        CommonSet.st_arco.sp.z = CommonSet.st_PntPrev.z;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev,"z","]",ref sZcs);
                        }
                    }
                else
                if (step_Curr == 2)
                    {
                    pXcs	= CommonSet.arrStr[3];
                    pYcs	= CommonSet.arrStr[4];      
                    pZcs	= CommonSet.arrStr[5];

                    // Each blank coordinate of the second point copies the start point, both its
                    // value and its text.
                    CommonSet.st_piArc	=ccEdit;
                    if (string.IsNullOrEmpty(pXcs))
                        {
                        CommonSet.st_piArc.x = CommonSet.st_arco.sp.x;
                        pXcs = sXcs;
                        }
                    if (string.IsNullOrEmpty(pYcs))
                        {
                        CommonSet.st_piArc.y = CommonSet.st_arco.sp.y;
                        pYcs = sYcs;
                        }
                    if (string.IsNullOrEmpty(pZcs))
                        {
                        CommonSet.st_piArc.z = CommonSet.st_arco.sp.z;
                        pZcs = sZcs;
                        }
                    }
                else
                    {
                    aXcs	= CommonSet.arrStr[6];
                    aYcs	= CommonSet.arrStr[7];      
                    aZcs	= CommonSet.arrStr[8];      

                    // This branch also covers steps above 3. Each blank coordinate of the end
                    // point copies the second point.
                    CommonSet.st_arco.ep=ccEdit;
                    if (string.IsNullOrEmpty(aXcs))
                        {
                        CommonSet.st_arco.ep.x = CommonSet.st_piArc.x;
                        aXcs = pXcs;
                        }
                    if (string.IsNullOrEmpty(aYcs))
                        {
                        CommonSet.st_arco.ep.y = CommonSet.st_piArc.y;
                        aYcs = pYcs;
                        }
                    if (string.IsNullOrEmpty(aZcs))
                        {
                        CommonSet.st_arco.ep.z = CommonSet.st_piArc.z;
                        }
                    }
                }
            else
                {
                // Without entry build, szRet stays "N.A.", which contains no X or Y, so the call
                // ends in the error branch below.
                if (step_Curr == 1)			// annullo tutti i dati relativi al primo punto
                    sXcs = sYcs = sZcs = string.Empty;
                else
                if (step_Curr == 2)			// annullo tutti i dati relativi al secondo punto
                    pXcs = pYcs = pZcs = string.Empty;
                else
                if (step_Curr == 3)			// annullo tutti i dati relativi al terzo punto
                    aXcs = aYcs = aZcs = string.Empty;
                }

            // szRet counts as a parsed point only if it contains an X or a Y.
            if (szRet.IndexOf('X')>=0 || szRet.IndexOf('Y')>=0)
                {
                // bContPre makes the start point the previous point, and n_Ret is left unchanged.
                if  (bContPre)
                    {
                    CommonSet.st_arco.sp		=CommonSet.st_PntPrev;
                    CadStr.SbufToOneField(CommonSet.sz_XYprev,"x","]",ref sXcs);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev,"y","]",ref sYcs);
                    CadStr.SbufToOneField(CommonSet.sz_XYprev,"z","]",ref sZcs);
                    }
                else 
                if (step_Curr==2)			// controllo raggio
                    {
                    // The two points are treated as the ends of a diameter. For example, sp (0,0)
                    // and piArc (10,0) give rad 5 and cp (5,0).
                    CommonSet.st_arco.ep        =CommonSet.st_piArc;
                    CommonSet.st_arco.rad		=CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY,CommonSet.st_arco.sp,CommonSet.st_piArc) * 0.5;
                    CommonSet.st_arco.cp.PntSet (0.5 * (CommonSet.st_arco.sp.x + CommonSet.st_piArc.x) ,
                                                 0.5 * (CommonSet.st_arco.sp.y + CommonSet.st_piArc.y) );
                    // A radius below 3*dEPS is rejected, and the step drops back by one. In
                    // three-point mode a valid second point leaves n_Ret unchanged.
                    if (CommonSet.st_arco.rad < (dEPS*3))
                        {
                        cntCommand.ReportCommand(CommonSet.arrStr[10],false,true,false);
                        --n_Ret;
                        }
                    else
                    if (!bThreePnt) ++n_Ret;
                    }
                else 
                if (step_Curr==3)			// controllo raggio
                    {
                    // dDist is measured from start to end and dRad from the second point to the
                    // end, both in the XY plane.
                    dDist = CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY,CommonSet.st_arco.sp,CommonSet.st_arco.ep);
                    dRad		= CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY,CommonSet.st_piArc,CommonSet.st_arco.ep);
                    // The third point is rejected when it falls on either the first or the
                    // second point. Collinear points are not checked here.
                    if (dDist < dEPS || dRad < dEPS)
                        {
                        cntCommand.ReportCommand(CommonSet.arrStr[10],false,true,false);
                        --n_Ret;
                        return n_Ret;
                        }
                    else
                        ++n_Ret;
                    }
                }
            else
                {
                // An unparsed point is reported with the same message as a failed distance check,
                // and the step drops back by one.
                cntCommand.ReportCommand(CommonSet.arrStr[10],false,true,false);
                --n_Ret;
                return n_Ret;
                }
            // Completion occurs when the step passes the number of points. Two points: step 2
            // becomes 3, so -1. Three points: step 3 becomes 4, so -1.
            if ((!bThreePnt && n_Ret > 2) || (bThreePnt && n_Ret > 3))
                {
                n_Ret=-1;
                // Start-point fields are written only when bFirst_Link or bCan_Link is false.
                // Otherwise szInsPars is still empty here and begins with the second-point fields.
                if (!CommonSet.bFirst_Link || !CommonSet.bCan_Link)
                    {
                    if ((string.IsNullOrEmpty(sXcs)))
                        sXcs = CommonSet.FormattaQuota (CommonSet.st_arco.sp.x);
                    if ((string.IsNullOrEmpty(sYcs)))
                        sYcs = CommonSet.FormattaQuota (CommonSet.st_arco.sp.y);
                    if ((string.IsNullOrEmpty(sZcs)))
                        sZcs = CommonSet.FormattaQuota (CommonSet.st_arco.sp.z);

                    // Each value follows a "[U1=code]=" tag, and the codes are written as they
                    // stand.
                    szInsPars = "["+"U1="+"8121"+"]="+sXcs+"["+"U1="+"8122"+"]="+sYcs+"["+"U1="+"8123"+"]="+sZcs;
                    CommonSet.bFirst_Link = false;
                    // The accepted start point is kept as the setup point, both as a point and as
                    // text.
                    CommonSet.st_PntSetup = CommonSet.st_arco.sp;
                    CommonSet.sz_XYsetup  = "["+"[/x]="+sXcs+"[,y]="+sYcs+"[,z]="+sZcs;
                    }		
                if ((string.IsNullOrEmpty(pXcs)))
                    pXcs = CommonSet.FormattaQuota (CommonSet.st_piArc.x);
                if ((string.IsNullOrEmpty(pYcs)))
                    pYcs = CommonSet.FormattaQuota (CommonSet.st_piArc.y);
                
                // Only the x and y of the second point are appended.
                szInsPars = szInsPars+"["+"U1="+"8020"+"]="+pXcs+"["+"U1="+"8021"+"]="+pYcs;

                if (bThreePnt)
                    {
                    // The third point's x and y are added only in three-point mode, and blank
                    // texts are formatted from st_arco.ep.
                    if ((string.IsNullOrEmpty(aXcs)))
                        aXcs = CommonSet.FormattaQuota (CommonSet.st_arco.ep.x);
                    if ((string.IsNullOrEmpty(aYcs)))
                        aYcs = CommonSet.FormattaQuota (CommonSet.st_arco.ep.y);
                    szInsPars = szInsPars	+"["+"U1="+"8023"+"]="+aXcs+
                                            "["+"U1="+"8024"+"]="+aYcs;
                    }

                // sz_XYprev is rebuilt from the start point, so the next circle's blank
                // coordinates inherit these values.
                CommonSet.sz_XYprev	= CommonSet.FormattaQuota(CommonSet.st_arco.sp ,CommonSet.st_LIB_FID[32266].sz_CodeCara,0);
                CommonSet.sz_XYprev = CommonSet.sz_XYprev + 
                                      "[/x]="+sXcs+
                                      "[,y]="+sYcs+
                                      "[,z]="+sZcs;
                }
            // The result is -1 when complete, otherwise the step after the checks above.
            return n_Ret; 
            }
        }
    }
