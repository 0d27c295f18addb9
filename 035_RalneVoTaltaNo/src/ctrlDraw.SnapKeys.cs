/*
 * Handles the drawing control's snap keys. GetKeySnap takes the key being asked about and compares
 * it with the plane command pending in CommonSet.mbsPlaneCmd. When both match, it changes the snap
 * flag held in CommonSet, posts a status message through OnReportMessage and, if
 * CommonSet.mbPopupXY is set, brings the check marks and enabled states of the locMenuDraw items
 * into line. When Z and G are not toggled they return their current state, while J, D, H, X and Y
 * return true only when they toggled something. Grid snapping acts only while Z snapping is off,
 * and the X and Y locks exclude each other.
 */
using System;
using System.IO.Compression; //system.dll
using System.Xml; //system.xml.dll
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using RalneVo.CadLabel;
using RalneVo.CadPiece.v2;
using RalneVo.CadPanelDraw.v2;
using RalneVo.CadTecno.v2;
using RalneVo.CadModel.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadViewTecno.v2;
using RalneVo.CadGeos.v2;
using RalneVo.CadOpti.v2;
using RalneVo.CadDialogs.v2;
using Tao.Platform.Windows;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw : UserControl
    {
        /// <summary>
        /// bSnapLav decides whether the Z key is handled at all, and bSnapGrid does the same for
        /// the G key; bSnapGrid also decides whether the grid menu item is enabled or disabled when
        /// Z changes.
        /// </summary>
        internal bool GetKeySnap(string KeyCommand, bool bSnapLav = true, bool bSnapGrid = false)
        {
            // With no pending plane command nothing can match, so no mode changes. The Z and G
            // keys still report whether their mode is active, and the other keys see false.
            if (string.IsNullOrEmpty(CommonSet.mbsPlaneCmd))
                return CommonSet.CommandIs(KeyCommand, "Z") ? (bSnapLav && CommonSet.mSnapPoints)
                    : (CommonSet.CommandIs(KeyCommand, "G") && bSnapGrid && CommonSet.mSnapPoints == false
                        && CommonSet.mbSnapQuotaXY && CommonSet.mSnapGrid);
            // Stays false unless a branch sets it, so keys that match no branch, and J, D, H, X or
            // Y without a matching pending command, return false.
            bool bRet = false;

            if (CommonSet.CommandIs(KeyCommand, "Z"))
            {
                if (bSnapLav)
                {
                    // The Z mode flips only when the pending plane command is also Z; otherwise
                    // the call is just a query.
                    if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "Z"))
                    {
                        bRet = true;
                        CommonSet.mSnapPoints = !CommonSet.mSnapPoints;
                        OnReportMessage(CommonSet.mSnapPoints ? CommonSet.csActivando + CommonSet.csZ : CommonSet.csDesactivando + CommonSet.csZ, true);
                        
                        // The popup menu is updated only when it is in use, and the items are
                        // found by the Posiciones indexes, so the menu's item order must match
                        // that enum.
                        if (CommonSet.mbPopupXY)
                        {
                            (locMenuDraw.Items[(int)Posiciones.posZ] as ToolStripMenuItem).Checked = CommonSet.mSnapPoints;
                            // The QuotaXY item is usable only while Z snapping is on, and the grid
                            // item (when bSnapGrid is set) is usable only while it is off, which
                            // matches the grid key being ignored below while mSnapPoints is true.
                            locMenuDraw.Items[(int)Posiciones.posQuotaXY].Enabled = CommonSet.mSnapPoints;
                            if (bSnapGrid)
                            {
                                locMenuDraw.Items[(int)Posiciones.posSnapGrid].Enabled = !CommonSet.mSnapPoints;
                            }
                        }
                    }
                    else
                    {
                        // If Z is not pending, the caller gets the present Z state without any
                        // change.
                        bRet = CommonSet.mSnapPoints;
                    }
                }
            }
            else if (CommonSet.CommandIs(KeyCommand, "G"))
            {
                // While Z snapping is on, every G request returns false and changes nothing.
                if (bSnapGrid && CommonSet.mSnapPoints == false)
                {
                    if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "G"))
                    {
                        bRet = true;
                        // The mode counts as on only when both flags are true. For example,
                        // mSnapGrid true with mbSnapQuotaXY false gives mSnapGrid true, so a
                        // half-set state is switched on, not off. Both flags true gives false.
                        CommonSet.mSnapGrid = ((CommonSet.mbSnapQuotaXY && CommonSet.mSnapGrid) ? false : true);
                        // Keeps the two grid flags equal after each toggle, so the next toggle
                        // sees a consistent state.
                        CommonSet.mbSnapQuotaXY = CommonSet.mSnapGrid;
                        if (!CommonSet.mSnapGrid)
                        {
                            OnReportMessage(CommonSet.csDesactivando + CommonSet.csSnapGrid, true);
                        }
                        else
                        {
                            if (CommonSet.mSnapGridH)
                            {
                                OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGridH, true);
                            }
                            else
                            {
                                if (CommonSet.mSnapGridV)
                                    OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGridV, true);
                                else
                                    OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGrid, true);
                            }
                        }
                        if (CommonSet.mbPopupXY)
                        {
                            (locMenuDraw.Items[(int)Posiciones.posSnapGrid] as ToolStripMenuItem).Checked = CommonSet.mSnapGrid;
                        }
                    }
                    else if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "H")
                        || CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "I")
                        || CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "V"))
                    {
                        bRet = true;
                        CommonSet.mSnapGrid = true;
                        // Both sub-flags are cleared before one is set, so at most one of them is
                        // ever true after this branch.
                        CommonSet.mSnapGridH = false;
                        CommonSet.mSnapGridV = false;
                        if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "I"))
                        {
                            CommonSet.mSnapGridH = true;
                            OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGridH, true);
                        }
                        else
                        {
                            if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "V"))
                            {
                                CommonSet.mSnapGridV = true;
                                OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGridV, true);
                            }
                            else
                                OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGrid, true);
                        }
                        // Keeps mbSnapQuotaXY in step with mSnapGrid, which is now true, so the
                        // toggle test above sees the mode as on.
                        CommonSet.mbSnapQuotaXY = CommonSet.mSnapGrid;
                        OnReportMessage(CommonSet.csActivando + CommonSet.csSnapGrid, true);
                        if (CommonSet.mbPopupXY)
                        {
                            // The submenu's three entries mirror the sub-flags. The A entry is
                            // checked exactly when neither H nor V is set.
                            ToolStripMenuItem itGrid = (locMenuDraw.Items[(int)Posiciones.posSnapGrid] as ToolStripMenuItem);
                            itGrid.Checked = CommonSet.mSnapGrid;
                            (itGrid.DropDownItems[(int)PosSubGrid.posSnapGridA] as ToolStripMenuItem).Checked = (!CommonSet.mSnapGridH && !CommonSet.mSnapGridV);
                            (itGrid.DropDownItems[(int)PosSubGrid.posSnapGridH] as ToolStripMenuItem).Checked = CommonSet.mSnapGridH;
                            (itGrid.DropDownItems[(int)PosSubGrid.posSnapGridV] as ToolStripMenuItem).Checked = CommonSet.mSnapGridV;
                        }
                    }
                    else
                    {
                        // Without a matching pending command, G reports the grid as active only
                        // when both grid flags are set.
                        bRet = (CommonSet.mbSnapQuotaXY && CommonSet.mSnapGrid);
                    }
                }
            }
            else if (CommonSet.CommandIs(KeyCommand, "J"))
            {
                if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "J"))
                {
                    bRet = true;
                    // J is a pure toggle with no query path: when J is not pending the call
                    // returns false even if mSnapAux is on.
                    CommonSet.mSnapAux = !CommonSet.mSnapAux;
                    OnReportMessage(CommonSet.mSnapAux ? CommonSet.csActivando + CommonSet.csSnapAux : CommonSet.csDesactivando + CommonSet.csSnapAux, true);
                    
                    if (CommonSet.mbPopupXY)
                    {
                        (locMenuDraw.Items[(int)Posiciones.posSnapAux] as ToolStripMenuItem).Checked = CommonSet.mSnapAux;
                    }
                }
            }
            else if (CommonSet.CommandIs(KeyCommand, "D"))
            {
                if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "D"))
                {
                    bRet = true;
                    // D behaves like J but for mSnap3D, and its menu item is also updated by the H
                    // branch.
                    CommonSet.mSnap3D = !CommonSet.mSnap3D;
                    OnReportMessage(CommonSet.mSnap3D ? CommonSet.csActivando + CommonSet.csSnap3d : CommonSet.csDesactivando + CommonSet.csSnap3d, true);
                    
                    if (CommonSet.mbPopupXY)
                    {
                        (locMenuDraw.Items[(int)Posiciones.posSnap3d] as ToolStripMenuItem).Checked = CommonSet.mSnap3D;
                    }
                }
            }
            else if (CommonSet.CommandIs(KeyCommand, "H"))
            {
                if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "H"))
                {
                    bRet = true;
                    CommonSet.mSnapSide = !CommonSet.mSnapSide;
                    // Turning the H mode on also forces 3D snapping on. In that case only the 3D
                    // activation message is posted, not the pick message; if 3D was already on,
                    // the pick message is posted instead.
                    if (CommonSet.mSnapSide && !CommonSet.mSnap3D)
                    {
                        CommonSet.mSnap3D = true;
                        OnReportMessage(CommonSet.csActivando + CommonSet.csSnap3d, true);
                    }
                    else
                    {
                        OnReportMessage(CommonSet.mSnapSide ? CommonSet.csActivando + CommonSet.csPick : CommonSet.csDesactivando + CommonSet.csPick, true);
                    }
                    // Both menu items are refreshed because this branch may have changed mSnap3D
                    // as well as mSnapSide.
                    if (CommonSet.mbPopupXY)
                    {
                        (locMenuDraw.Items[(int)Posiciones.posSnapH] as ToolStripMenuItem).Checked = CommonSet.mSnapSide;
                        (locMenuDraw.Items[(int)Posiciones.posSnap3d] as ToolStripMenuItem).Checked = CommonSet.mSnap3D;
                    }
                }
            }
            else if (KeyCommand.IndexOf('X') >= 0 || KeyCommand.IndexOf('Y') >= 0)
            {
                // X and Y are matched by IndexOf rather than CommandIs, so a KeyCommand containing
                // both letters runs both checks, and each lock flips only when its own letter is
                // the pending command.
                if (KeyCommand.IndexOf('X') >= 0)
                {
                    if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "X"))
                    {
                        CommonSet.mSnapLockX = !CommonSet.mSnapLockX;
                        if (CommonSet.mSnapLockX)
                        {
                            if (CommonSet.mSnapLockY)
                                OnReportMessage(CommonSet.csDesactivando + CommonSet.csSnapLockY, true);
                            // Turning X on turns Y off, with a message only if Y was on. For
                            // example, with Y locked and X pending, X becomes locked, Y is
                            // released, and two messages are posted.
                            CommonSet.mSnapLockY = false;
                        }
                        OnReportMessage(CommonSet.mSnapLockX ? CommonSet.csActivando + CommonSet.csSnapLockX : CommonSet.csDesactivando + CommonSet.csSnapLockX, true);
                        bRet = true;
                    }
                }
                if (KeyCommand.IndexOf('Y') >= 0)
                {
                    if (CommonSet.CommandIs(CommonSet.mbsPlaneCmd, "Y"))
                    {
                        CommonSet.mSnapLockY = !CommonSet.mSnapLockY;
                        if (CommonSet.mSnapLockY)
                        {
                            if (CommonSet.mSnapLockX)
                                OnReportMessage(CommonSet.csDesactivando + CommonSet.csSnapLockX, true);
                            // Same exclusion in the other direction, so at most one axis lock is
                            // true after either block.
                            CommonSet.mSnapLockX = false;
                        }
                        OnReportMessage(CommonSet.mSnapLockY ? CommonSet.csActivando + CommonSet.csSnapLockY : CommonSet.csDesactivando + CommonSet.csSnapLockY, true);
                        bRet = true;
                    }
                }
                // Both lock items are refreshed only when one of the locks was toggled, because
                // either lock may have cleared the other.
                if (bRet && CommonSet.mbPopupXY)
                {
                    (locMenuDraw.Items[(int)Posiciones.posSnapLockX] as ToolStripMenuItem).Checked = CommonSet.mSnapLockX;
                    (locMenuDraw.Items[(int)Posiciones.posSnapLockY] as ToolStripMenuItem).Checked = CommonSet.mSnapLockY;
                }
            }
            // The result is either the mode's present state (Z, G) or a sign that the pending
            // command was consumed.
            return bRet;
        }
    }
}
