/*
 * Configures the drawing control's context menu from a command-letter string. Each letter in
 * bsAllCmd shows or hides one menu entry. When 'S' is present, bsPopupSnap chooses which snap
 * modes appear in the snap drop-down. The method also adjusts the shared CommonSet snap state so
 * the current snap type is always one the menu offers. It stores the offered snap keys in
 * CommonSet.mSnapKeys and sets mbPopupXY, so callers should run it before the menu is shown.
 */
using System;
using System.Windows.Forms;
using RalneVo.CadLibrary.v2;

namespace RalneVo.TaltaNo
{
    public partial class ctrlDraw //UserControl
    {
        /// <summary>
        /// Letter tests use IndexOf(char), which is case-sensitive, so 'D' and 'd' give different
        /// results. bOnQn and bsQn are read at indexes 0 to 2 whatever the command string says.
        /// Each array therefore needs at least three elements, or an IndexOutOfRangeException is
        /// thrown once bsAllCmd is non-empty.
        /// </summary>
        internal void EnablePopupXY( string bsAllCmd, short[] bOnQn, string[] bsQn, string bsPopupSnap, bool bSnapPerTan )
        {
            // The shared snap keys and side-snap state are cleared before the empty-command check.
            // An empty or null bsAllCmd leaves them cleared, leaves the menu items as they were,
            // and never sets mbPopupXY.
            CommonSet.mSnapKeys = String.Empty ;
            CommonSet.mCanSnapSide = false;
            CommonSet.mSnapSideNum = -1;

            if( String.IsNullOrEmpty( bsAllCmd ))
                return ;

            // szAppo collects one key string for each snap entry made visible below. At the end it
            // is published as CommonSet.mSnapKeys.
            String szAppo = string.Empty;
            bool fAppo;
            // fAppo is reused as a scratch flag for each menu entry in turn; only its latest value
            // matters.
            fAppo = bsAllCmd.IndexOf('P') >= 0;
            locMenuDraw.Items["menuPolar"].Visible = fAppo;
            locMenuDraw.Items["menuPolar"].Enabled = fAppo;

            fAppo = bsAllCmd.IndexOf('S') >= 0;
            locMenuDraw.Items["menuSnapToggle"].Visible = fAppo;
            locMenuDraw.Items["menuSnapToggle"].Enabled = fAppo;
            ( (ToolStripMenuItem)locMenuDraw.Items[ "menuSnapToggle" ]).Checked = ( fAppo ? CommonSet.mSnapPoints : false );

            // The other snap submenu starts disabled and is re-enabled further down only when more
            // than one key character was collected.
            locMenuSnap.Enabled = false; // e' l'altro sottoMenu

            // With no 'S' command, or no snap list, the whole snap drop-down is hidden. In that
            // case szAppo stays empty and no snap-type fallback is applied.
            if( fAppo == false || String.IsNullOrEmpty( bsPopupSnap ))
                locMenuDraw.Items["menuSnapDropDown"].Visible = locMenuDraw.Items["menuSnapDropDown"].Enabled = false;
            else
            {
                ToolStripMenuItem mnuI=( (ToolStripMenuItem)locMenuDraw.Items["menuSnapDropDown"]) ;
                mnuI.Visible = true;
                // The drop-down can be visible but greyed out while point snapping is off.
                mnuI.Enabled = CommonSet.mSnapPoints ;

                // Every drop-down entry is hidden first, so only the entries selected below end up
                // visible.
                foreach( ToolStripItem tsi1 in mnuI.DropDownItems )
                    tsi1.Visible = false;

                // A snap list exactly equal to strALL offers every entry. Per/Tan, Marker and
                // Model still keep their extra conditions.
                bool fb = String.Compare(bsPopupSnap, DevPrinefenName.strALL) == 0;
                if( fb || bsPopupSnap.IndexOf('P') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapEst"].Visible = true;
                    szAppo += DevPrinefenName.strSNAP_PTO;
                }
                // Each block from here on either shows its entry or, if the current snap type
                // belongs to a hidden entry, falls back to SNAP_POINT. For example, with
                // bsPopupSnap "PM" and mSnapTypes SNAP_NEAR, Near is hidden, mSnapTypes becomes
                // SNAP_POINT, and szAppo collects the point and middle keys.
                if( fb || bsPopupSnap.IndexOf('N') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapNear"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_NEAR;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_NEAR )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                if( fb || bsPopupSnap.IndexOf('M') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapMid"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_MED;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MIDDLE )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                if( fb || bsPopupSnap.IndexOf('C') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapCen"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_CEN;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_CENTER )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                if( fb || bsPopupSnap.IndexOf('I') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapInt"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_INT;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_INTER )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                //PERP e TAN solo libre
                if( bSnapPerTan != false && ( fb || bsPopupSnap.IndexOf('O') >= 0 ))
                {
                    mnuI.DropDownItems["menuSnapPer"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_PERPEND;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_PER )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                if( bSnapPerTan != false && ( fb || bsPopupSnap.IndexOf('T') >= 0 ))
                {
                    mnuI.DropDownItems["menuSnapTan"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_TANG;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_TAN )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                if( fb || bsPopupSnap.IndexOf('Q') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapQua"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_QUAD;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_QUA )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                if( fb || bsPopupSnap.IndexOf('E') >= 0 )
                {
                    mnuI.DropDownItems["menuSnapEnd"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_ENDP;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_CORNER )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                // MARKER : rpt. PUNTO
                if( ( fb || bsPopupSnap.IndexOf('F') >= 0 ) && CommonSet.mEnMarker > 0 && CommonSet.mItemsMarker > 0 )
                {
                    mnuI.DropDownItems["menuSnapMark"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_MARKER;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MARKER )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                // MODEL : rpt. PUNTO
                if( ( fb || bsPopupSnap.IndexOf('X') >= 0 ) && ( CommonSet.mEnSecModel || CommonSet.mEnGeoModel ) && locPanel.GetMasterCount() > 0 )
                {
                    mnuI.DropDownItems["menuSnapModel"].Visible = true;
                    szAppo += DevPrinefenName.szSNAP_MODEL;
                }
                else if( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MODEL )
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;

                // This branch runs when no snap entry was added but the list is one character
                // long. A lowercase 'n' matches none of the uppercase tests, so it selects
                // SNAP_NEAR; any other unmatched single character selects SNAP_POINT. Either way,
                // point snapping is forced on without showing a choice.
                if( String.IsNullOrEmpty( szAppo ) && bsPopupSnap.Length == 1 )
                { // senza scritte o elenco : uno solo
                    CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_POINT;
                    if( bsPopupSnap[0] == 'n' )
                        CommonSet.mSnapTypes = CommonSet.TIPO_SNAP.SNAP_NEAR;

                    CommonSet.mSnapPoints = true;
                }

                // Only a key string longer than one character enables the other snap submenu.
                if( String.IsNullOrEmpty( szAppo ) == false && szAppo.Length > 1 )
                    locMenuSnap.Enabled = true;

                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapEst"] ).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_POINT );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapNear"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_NEAR );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapMid"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MIDDLE );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapCen"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_CENTER );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapInt"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_INTER );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapPer"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_PER );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapTan"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_TAN );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapQua"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_QUA );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapEnd"] ).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_CORNER );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapMark"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MARKER );
                ( (ToolStripMenuItem)mnuI.DropDownItems["menuSnapModel"]).Checked = ( CommonSet.mSnapTypes == CommonSet.TIPO_SNAP.SNAP_MODEL );
            }

            // The grid entry follows 'G'. It shows as checked only when quota XY snapping is also
            // allowed.
            fAppo = bsAllCmd.IndexOf('G') >= 0;
            locMenuDraw.Items["menuSnapGrid"].Visible = fAppo;
            locMenuDraw.Items["menuSnapGrid"].Enabled = fAppo;
            ( (ToolStripMenuItem)locMenuDraw.Items["menuSnapGrid"]).Checked = ( ( fAppo && CommonSet.mbSnapQuotaXY ) ? CommonSet.mSnapGrid : false );
            // Grid snapping is greyed out while point snapping is active. That includes the case
            // where the single-character branch above has just forced it on.
            if( fAppo && bsAllCmd.IndexOf('S') >= 0 && CommonSet.mSnapPoints )
                locMenuDraw.Items["menuSnapGrid"].Enabled = false ; // escluso se SNAP attivo

            // Auxiliary snap depends on how many auxiliary snaps exist, not on any command letter.
            fAppo = ( CommonSet.numAuxSnap > 0 );
            locMenuDraw.Items["menuSnapAux"].Visible = fAppo;
            locMenuDraw.Items["menuSnapAux"].Enabled = fAppo;
            ((ToolStripMenuItem)locMenuDraw.Items["menuSnapAux"]).Checked = ( fAppo ? CommonSet.mSnapAux : false );

            // Lowercase 'd' shows the 3D entry disabled, uppercase 'D' shows it enabled. Its check
            // mark reflects mSnap3D even when the entry is hidden.
            fAppo = ( bsAllCmd.IndexOf('D') >= 0 || bsAllCmd.IndexOf('d') >= 0 );
            locMenuDraw.Items["menuSnapDesk3Disable"].Visible = fAppo;
            locMenuDraw.Items["menuSnapDesk3Disable"].Enabled = ( fAppo && bsAllCmd.IndexOf('D') >= 0 );
            ((ToolStripMenuItem)locMenuDraw.Items["menuSnapDesk3Disable"]).Checked = CommonSet.mSnap3D;

            // Side snapping needs the 'F' letter, a positive mEnSnapSide and a professional level.
            // The result is stored in CommonSet before the menu entry reads it below.
            if( bsAllCmd.IndexOf('F') >= 0 && CommonSet.mEnSnapSide > 0 && CommonSet.IsLevelProfessional( true ))
                CommonSet.mCanSnapSide = true;
            else 
                CommonSet.mCanSnapSide = false;

            locMenuDraw.Items["menuSnapLato"].Visible = locMenuDraw.Items["menuSnapLato"].Enabled = CommonSet.mCanSnapSide;
            ( (ToolStripMenuItem)locMenuDraw.Items["menuSnapLato"]).Checked = CommonSet.mSnapSide;

            // Letters C, I, A, L, T, M, R and Z each control one entry. They are checked in
            // bsAllCmd, separately from the same letters in bsPopupSnap.
            fAppo = ( bsAllCmd.IndexOf('C') >= 0 );
            locMenuDraw.Items["menuSnapListRecord"].Visible = fAppo;
            locMenuDraw.Items["menuSnapListRecord"].Enabled = fAppo;

            fAppo = ( bsAllCmd.IndexOf('I') >= 0 );
            locMenuDraw.Items["menuSnapInfo"].Visible = fAppo;
            locMenuDraw.Items["menuSnapInfo"].Enabled = fAppo;

            fAppo = ( bsAllCmd.IndexOf('A') >= 0 );
            locMenuDraw.Items["menuSnapRead"].Visible = fAppo;
            locMenuDraw.Items["menuSnapRead"].Enabled = fAppo;

            fAppo = ( bsAllCmd.IndexOf('L') >= 0 );
            locMenuDraw.Items["menuQuotaGrid"].Visible = fAppo;
            locMenuDraw.Items["menuQuotaGrid"].Enabled = fAppo;

            fAppo = ( bsAllCmd.IndexOf('T') >= 0 );
            // The tolerance entry is checked only when it is visible and mSnapTgLav is set.
            locMenuDraw.Items["menuSnapToleraEnlPopup"].Visible = fAppo;
            locMenuDraw.Items["menuSnapToleraEnlPopup"].Enabled = fAppo;
            ((ToolStripMenuItem)locMenuDraw.Items["menuSnapToleraEnlPopup"]).Checked = ( fAppo ? CommonSet.mSnapTgLav : false );

            fAppo = ( bsAllCmd.IndexOf('M') >= 0 );
            locMenuDraw.Items[ "menuSnapMarkerOptions" ].Visible = fAppo;
            locMenuDraw.Items[ "menuSnapMarkerOptions" ].Enabled = fAppo;

            fAppo = ( bsAllCmd.IndexOf('R') >= 0 );
            locMenuDraw.Items[ "menuRedrawPopup" ].Visible = fAppo;
            locMenuDraw.Items[ "menuRedrawPopup" ].Enabled = fAppo;

            fAppo = ( bsAllCmd.IndexOf('Z') >= 0 );
            locMenuDraw.Items["menuVrpoGL"].Visible = fAppo;
            locMenuDraw.Items["menuVrpoGL"].Enabled = fAppo;

            // The record separator appears when at least one of the eight entries above is shown.
            fAppo = ( bsAllCmd.IndexOf('C') >= 0 || bsAllCmd.IndexOf('I') >= 0 || bsAllCmd.IndexOf('A') >= 0 || 
                      bsAllCmd.IndexOf('L') >= 0 || bsAllCmd.IndexOf('T') >= 0 || bsAllCmd.IndexOf('M') >= 0 || 
                      bsAllCmd.IndexOf('R') >= 0 || bsAllCmd.IndexOf('Z') >= 0 );
            locMenuDraw.Items["menuRecordSep"].Visible = fAppo;

            // 'X' controls the horizontal lock and 'Y' the vertical lock. Each entry is checked
            // only when it is visible and its lock flag is set.
            fAppo = ( bsAllCmd.IndexOf('X') >= 0 ); // ortogonalita' SOLO se NON su lista!!
            locMenuDraw.Items["menuSnapOrto"].Visible = fAppo;
            locMenuDraw.Items["menuSnapOrto"].Enabled = fAppo;
            ( (ToolStripMenuItem)locMenuDraw.Items["menuSnapOrto"]).Checked = ( fAppo ? CommonSet.mSnapLockX : false );

            bool fAppo1 = ( bsAllCmd.IndexOf('Y') >= 0 );
            locMenuDraw.Items["menuSnapOrtoV"].Visible = fAppo1;
            locMenuDraw.Items["menuSnapOrtoV"].Enabled = fAppo1;
            ( (ToolStripMenuItem)locMenuDraw.Items["menuSnapOrtoV"]).Checked = ( fAppo1 ? CommonSet.mSnapLockY : false );

            // The separator is shown when either lock entry is shown.
            locMenuDraw.Items["sepSnapOrto"].Visible = ( fAppo || fAppo1 );

            // The three Qn groups follow the same rules. A value above 0 shows the entry, its
            // separator and its label; a value of exactly 1 also gives a yellow background, the
            // on-quota icon and red label text. The raw value is kept in Tag for later handlers.
            fAppo = ( bOnQn[ 0 ] > 0 );
            locMenuDraw.Items[ "menuQn1" ].Visible = fAppo;
            locMenuDraw.Items[ "menuQn1" ].Enabled = fAppo;

            locMenuDraw.Items[ "menuQn1" ].Tag = bOnQn[ 0 ];
            locMenuDraw.Items[ "menuQn1" ].BackColor = ( fAppo && bOnQn[ 0 ] == 1 ) ? System.Drawing.Color.Yellow : System.Drawing.Color.LightGray;

            locMenuDraw.Items["sepQn1"].Visible = fAppo;
            locMenuDraw.Items["sepQn1"].Enabled = fAppo;
            locMenuDraw.Items["iconQn1"].Visible = fAppo;
            // The label text is assigned even when the group is hidden, which is why bsQn must
            // always hold three entries.
            locMenuDraw.Items["iconQn1"].Text = bsQn[ 0 ];
            locMenuDraw.Items["iconQn1"].Image = ( bOnQn[ 0 ] == 1 ) ? locMenuDraw.Items["iconOnQuota"].Image : null;
            locMenuDraw.Items["iconQn1"].ForeColor = ( bOnQn[ 0 ] == 1 ) ? System.Drawing.Color.Red : locMenuDraw.ForeColor;

            fAppo = ( bOnQn[ 1 ] > 0 );
            locMenuDraw.Items["menuQn2"].Visible = fAppo;
            locMenuDraw.Items["menuQn2"].Enabled = fAppo;

            locMenuDraw.Items["menuQn2"].Tag = bOnQn[ 1 ];
            locMenuDraw.Items["menuQn2"].BackColor = ( fAppo && bOnQn[ 1 ] == 1 ) ? System.Drawing.Color.Yellow : System.Drawing.Color.LightGray;

            locMenuDraw.Items["sepQn2"].Visible = fAppo;
            locMenuDraw.Items["sepQn2"].Enabled = fAppo;
            locMenuDraw.Items["iconQn2"].Visible = fAppo;
            locMenuDraw.Items["iconQn2"].Text = bsQn[ 1 ];
            locMenuDraw.Items["iconQn2"].Image = ( bOnQn[ 1 ] == 1 ) ? locMenuDraw.Items["iconOnQuota"].Image : null;
            locMenuDraw.Items["iconQn2"].ForeColor = ( bOnQn[ 1 ] == 1 ) ? System.Drawing.Color.Red : locMenuDraw.ForeColor;

            fAppo = ( bOnQn[ 2 ] > 0 );
            locMenuDraw.Items["menuQn3"].Visible = fAppo;
            locMenuDraw.Items["menuQn3"].Enabled = fAppo;

            locMenuDraw.Items["menuQn3"].Tag = bOnQn[ 2 ];
            locMenuDraw.Items["menuQn3"].BackColor = ( fAppo && bOnQn[ 2 ] == 1 ) ? System.Drawing.Color.Yellow : System.Drawing.Color.LightGray;

            locMenuDraw.Items["sepQn3"].Visible = fAppo;
            locMenuDraw.Items["sepQn3"].Enabled = fAppo;
            locMenuDraw.Items["iconQn3"].Visible = fAppo;
            locMenuDraw.Items["iconQn3"].Text = bsQn[ 2 ];
            locMenuDraw.Items["iconQn3"].Image = ( bOnQn[ 2 ] == 1 ) ? locMenuDraw.Items["iconOnQuota"].Image : null;
            locMenuDraw.Items["iconQn3"].ForeColor = ( bOnQn[ 2 ] == 1 ) ? System.Drawing.Color.Red : locMenuDraw.ForeColor;

            // menuQnOrtoDisable appears when any Qn group is shown or the command has 'E'. Its Tag
            // is a short: 1 when some Qn group is shown, 0 when it appears only because of 'E'.
            fAppo = ( bOnQn[ 0 ] > 0 || bOnQn[ 1 ] > 0 || bOnQn[ 2 ] > 0 );
            fAppo1 = ( fAppo || bsAllCmd.IndexOf('E') >= 0 );
            locMenuDraw.Items["menuQnOrtoDisable"].Visible = fAppo1;
            locMenuDraw.Items["menuQnOrtoDisable"].Enabled = fAppo1;
            locMenuDraw.Items["menuQnOrtoDisable"].Tag = (short)( fAppo ? 1 : 0 );
            locMenuDraw.Items["sepEndMenu1"].Visible = fAppo1;

            // mSnapKeys receives the snap keys collected above, which stay empty when the snap
            // drop-down was hidden. mbPopupXY is set only on this non-empty command path.
            CommonSet.mSnapKeys = szAppo;
            CommonSet.mbPopupXY = true;
        }
    }
}
