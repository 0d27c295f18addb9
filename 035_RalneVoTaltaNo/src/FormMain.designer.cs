using System.Timers;
using System.Drawing.Printing;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Security.Cryptography;

using Microsoft.Win32;

using RalneVo.CadDataWork.v2;

using RalneVo.CadOpti.v2;


using DevComponents.DotNetBar;
using RalneVo.SplashAbout.v2;


using RalneVo.CadLibrary.v2;
using RalneVo.DxfLibrary.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadPiece.v2;

using RalneVo.CadDialogs.v2;
using System.Reflection.Emit;



using RalneVo.CadViewTecno.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadPanelDraw.v2;

namespace RalneVo.TaltaNo
{
    public partial class FormMain
    {
        short TestStepInsertElica(short numSide, short step_Draw, bool bExt,
            string bsXYZ, ref string szInsPars)
        {
            string szXYZ = bsXYZ;
            szInsPars = string.Empty;
            short iret = step_Draw;
            string szMessErrTest = "Errore interno TestStepInsertElica";
            double dbEpsilon = CommonSet.EpsilonQuota();
            double dbLen = 0.0;


            string xStr_P1 = CommonSet.arrStr[0];
            string yStr_P1 = CommonSet.arrStr[1];

            string xStr_P2 = CommonSet.arrStr[3];
            string yStr_P2 = CommonSet.arrStr[4];
            string zStr_P2 = CommonSet.arrStr[5];

            string xStr_P3 = CommonSet.arrStr[6];
            string yStr_P3 = CommonSet.arrStr[7];
            string zStr_P3 = CommonSet.arrStr[8];

            string xStr_P4 = CommonSet.arrStr[9];
            string yStr_P4 = CommonSet.arrStr[10];
            string zStr_P4 = CommonSet.arrStr[11];

            CAD_PNT3D ptBase = new CAD_PNT3D();

            //modifica per controllo input per auto-quote
            if (CommonSet.mbEntryBuild)
            {
                if (szXYZ == ".")
                {
                    szXYZ = "0,0,0";
                }
                szMessErrTest = CommonSet.ExtractInfoDraw(szXYZ, numSide, ref ptBase, (step_Draw - 1) * 3);

                if (step_Draw == 1)
                {
                    xStr_P1 = CommonSet.arrStr[0];
                    yStr_P1 = CommonSet.arrStr[1];

                    CommonSet.st_arco.cp.PntSet(ptBase.x, ptBase.y);

                    if (string.IsNullOrEmpty(xStr_P1))
                    {
                        CommonSet.st_arco.cp.x = CommonSet.st_PntPrev.x;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "W", ",", ref xStr_P1);             //X
                    }

                    if (string.IsNullOrEmpty(yStr_P1))
                    {
                        CommonSet.st_arco.cp.y = CommonSet.st_PntPrev.y;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "H", ",", ref yStr_P1);             //Y
                    }
                }
                else if (step_Draw == 2)
                {
                    xStr_P2 = CommonSet.arrStr[3];
                    yStr_P2 = CommonSet.arrStr[4];
                    zStr_P2 = CommonSet.arrStr[5];

                    CommonSet.st_line.p1.PntSet(ptBase.x, ptBase.y);
                    CommonSet.st_line.p1.z = ptBase.z;

                    if (string.IsNullOrEmpty(xStr_P2))
                    {
                        CommonSet.st_line.p1.x = CommonSet.st_arco.cp.x;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "W", ",", ref xStr_P2);             //X
                    }

                    if (string.IsNullOrEmpty(yStr_P2))
                    {
                        CommonSet.st_line.p1.y = CommonSet.st_arco.cp.y;
                        CadStr.SbufToOneField(CommonSet.sz_XYprev, "H", ",", ref yStr_P2);             //Y
                    }
                }
                else if (step_Draw == 3)
                {
                    xStr_P3 = CommonSet.arrStr[6];
                    yStr_P3 = CommonSet.arrStr[7];
                    zStr_P3 = CommonSet.arrStr[8];
                    if (string.IsNullOrEmpty(xStr_P3) && string.IsNullOrEmpty(yStr_P3))
                    {
                        CommonSet.st_arco.rad = ptBase.z;
                        CommonSet.st_arco.sp.PntSet(CommonSet.st_arco.cp.x + CommonSet.st_arco.rad, CommonSet.st_arco.cp.y);
                    }
                    else
                    {
                        CommonSet.st_arco.sp.PntSet(
                            (string.IsNullOrEmpty(xStr_P3)) ? CommonSet.st_arco.cp.x : ptBase.x,
                            (string.IsNullOrEmpty(yStr_P3)) ? CommonSet.st_arco.cp.y : ptBase.y
                            );
                    }
                }
                else if (step_Draw == 4)
                {
                    xStr_P4 = CommonSet.arrStr[9];
                    yStr_P4 = CommonSet.arrStr[10];
                    zStr_P4 = CommonSet.arrStr[11];

                    if (string.IsNullOrEmpty(xStr_P4) && string.IsNullOrEmpty(yStr_P4))
                    {
                        CommonSet.st_line.p2.z = ptBase.z;
                        CommonSet.st_line.p2.PntSet(CommonSet.st_arco.cp.x + CommonSet.st_line.p2.z, CommonSet.st_arco.cp.y);
                    }
                    else
                    {
                        CommonSet.st_line.p2.PntSet(
                            (string.IsNullOrEmpty(xStr_P4)) ? CommonSet.st_arco.sp.x : ptBase.x,
                            (string.IsNullOrEmpty(yStr_P4)) ? CommonSet.st_arco.sp.y : ptBase.y
                            );
                    }
                }
            }
            else
            {
                if (step_Draw == 1)
                {
                    xStr_P1 = string.Empty;
                    yStr_P1 = string.Empty;
                }
                else if (step_Draw == 2)
                {
                    xStr_P2 = string.Empty;
                    yStr_P2 = string.Empty;
                    zStr_P2 = string.Empty;
                }
                else if (step_Draw == 3)
                {
                    xStr_P3 = string.Empty;
                    yStr_P3 = string.Empty;
                }
                else if (step_Draw == 4)
                {
                    xStr_P4 = string.Empty;
                    yStr_P4 = string.Empty;
                }
            }

            if (!string.IsNullOrEmpty(szMessErrTest))
            {
                if (step_Draw == 3)
                {
                    CommonSet.st_arco.rad = CadGeo.GeoLength(CommonSet.st_arco.sp.x - CommonSet.st_arco.cp.x,
                        CommonSet.st_arco.sp.y - CommonSet.st_arco.cp.y);
                    if (CommonSet.st_arco.rad < dbEpsilon)
                    {
                        cntCommand.ReportCommand("Errore inserimento elica", false, true, false);
                        iret--;
                        return iret;
                    }
                }
                else if (step_Draw > 3)
                {
                    dbLen = CadGeo.GeoLength(CommonSet.st_line.p2.x - CommonSet.st_arco.cp.x,
                        CommonSet.st_line.p2.y - CommonSet.st_arco.cp.y);
                    CommonSet.st_line.p2.z = dbLen;
                    if (dbLen < dbEpsilon)
                    {
                        cntCommand.ReportCommand("Errore inserimento elica", false, true, false);
                        iret--;
                        return iret;
                    }
                }
            }
            else
            {
                cntCommand.ReportCommand("Errore inserimento elica", false, true, false);
                iret--;
                return iret;
            }

            if ((!bExt && step_Draw > 2) || (bExt && step_Draw > 3))
            {
                iret = -1;
                xStr_P2 = CommonSet.FormattaQuota(CommonSet.st_arco.sp.x);
                yStr_P2 = CommonSet.FormattaQuota(CommonSet.st_arco.sp.y);
                zStr_P2 = CommonSet.FormattaQuota(CommonSet.st_arco.sp.z);

                szInsPars = "," + 8121 + "," + xStr_P2 +
                    "," + 8122 + "," + yStr_P2 +
                    "," + 8123 + "," + zStr_P2;

                //salvataggio settaggiopunto iniziale in orego elica
                CommonSet.bFirst_Link = false;

                CommonSet.st_PntSetup = CommonSet.st_arco.sp;
                CommonSet.sz_XYsetup = string.Concat("+", xStr_P2,
                    "+", yStr_P2,
                    "+", zStr_P2);

                zStr_P2 = CommonSet.FormattaQuota(CommonSet.st_line.p1.z);

                szInsPars += "," + 3 + "," + zStr_P2;

                szInsPars += "," + 31 + "," + CommonSet.FormattaQuota(CommonSet.st_arco.cp.x - CommonSet.st_arco.sp.x) +
                    "," + 32 + "," + CommonSet.FormattaQuota(CommonSet.st_arco.cp.y - CommonSet.st_arco.sp.y);
                szInsPars += "," + 8109 + ",0" + "," + 34 + ",0";
                if (bExt) szInsPars += "," + 8043 + "," + 
                    CommonSet.FormattaQuota(CommonSet.st_line.p2.z);

                CommonSet.sz_XYprev = CommonSet.FormattaQuota(CommonSet.st_arco.sp, "Errore interno TestStepInsertElica", (short)0) +
                    "+" +
                    CommonSet.FormattaQuota(CommonSet.st_line.p1.z);
                CommonSet.sz_XYprev = string.Concat(new string[] { CommonSet.sz_XYprev, 
                    "+", xStr_P2, 
                    "+", yStr_P2, 
                    "+", zStr_P2 });
            }

            return iret;
        }
    }
}
