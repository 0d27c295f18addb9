/*
 * Checks the tool dialog's input when OK is pressed and turns it into parameter text. cmdOk_Click
 * takes the face type and vertex values from CommonSet, then branches on nameKey to check the
 * fields of the selected tool. On the first field that fails, it shows a warning, focuses that
 * control and returns, so the dialog stays open. Input that passes is appended as text fragments
 * to mbsPlane, or for "YlimIn" written to the ten-entry mbsPlaneMult array, while m_bIns,
 * m_bDirect and m_bModo record the check-box and option choices. Only when the switch finishes
 * does it call SaveState, set DialogResult to OK and close, so callers should read these fields
 * only after an OK result.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using RalneVo.CadGeos.v2;
using RalneVo.CadDataWork.v2;
using RalneVo.CadDialogs.v2;
using RalneVo.CadOpti.v2;

namespace RalneVo.TaltaNo
{
	public partial class frmPrTools : System.Windows.Forms.Form
	{
		#region Event Handler

    /// <summary>
    /// Every early return leaves the dialog open with the output fields partly built, and nothing
    /// is saved. Reaching the end of the method is the only path that commits.
    /// </summary>
    private void cmdOk_Click(object sender, System.EventArgs e)
    {
      // Message 141 is kept as a template. The XlimIn and Linez checks replace its "&" with a
      // label's text when a required pair of fields is empty.
      string sMsg = CommonSet.LeggiMessaggio(141, false);
      // iType and iVert start from the active face. They are used later only by PrFillet (side
      // inversion) and ExtLines (choice of prefix).
      short iType = CommonSet.mActFaceType[0];
      short iVert = CommonSet.mActFaceVertX;
      // When IsFaceSIDE0 is set, the F0 face values replace the active-face ones.
      if(CommonSet.IsFaceSIDE0)
      {
        iType = CommonSet.mF0FaceType[0];
        iVert = CommonSet.mF0FaceVertX;
      }

      // With mEnKeyChg at 0 both values are forced to 0 whatever the face. PrFillet then never
      // inverts its side, and ExtLines takes the iVert == 0 branch.
      if(CommonSet.mEnKeyChg == 0)
      {
        iType = 0;
        iVert = 0;
      }

      // The outputs are reset before the switch so that values from an earlier OK do not carry
      // over.
      m_bIns = chkIns.Checked; 
			m_bDirect = 0; 
			m_bModo = 0;
      // Cases that assign mbsPlane with "=" instead of "+=" replace anything appended before them
      // in the same case.
      mbsPlane = string.Empty;
      string sVal = string.Empty;
      double x = 0, y = 0;
      int i = 0;
  
      // A nameKey with no matching case leaves mbsPlane empty and still saves and closes.
      switch(nameKey)
			{
				case "RParam":
          // Bounds are inclusive: 90 passes and 90.5 is rejected with the warning below.
          x = CadType.CastToDbl(txtMinA.Value, 0);
          if(x < 0 || x > 90)
					{
            // The warning joins message 92, the label text, message 133 and the range text that
            // ReplaceMultMessaggio builds from "0" and "90".
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + lblMinA.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(133, "0", "90"),
              this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
						txtMinA.Focus();
						return;
					}
          // Most fragments follow one pattern: a prefix message, the value written through
          // FormattaQuota, then message 41.
          mbsPlane += CommonSet.LeggiMessaggio(122, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false);
          if(cntMinAngle.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(134, false);
				
          // The minimum length is read and range-checked only when cntMinL is checked. The arc and
          // chord flags are appended only inside this branch.
          if(cntMinL.Checked)
					{
            x = CadType.CastToDbl(txtMinL.Value, 0);
            // Accepted range 0 to 10 inclusive.
            if(x < 0 || x > 10)
						{
              CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + lblMinL.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(133, "0", "10"),
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
							txtMinL.Focus();
							return;
						}
            mbsPlane += CommonSet.LeggiMessaggio(123, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false);
            if(cntMinArc.Checked)
              mbsPlane += CommonSet.LeggiMessaggio(135, false);

            if(cntMinChord.Checked)
              mbsPlane += CommonSet.LeggiMessaggio(136, false);
					}
					break;

				case "SegnoP":
          // m_bDirect stays 0 when neither direction option is checked. This decides whether the
          // count or the radius is used below.
          if(opzMaxDir1.Checked)
				    m_bDirect = 1; 
          else if(opzMaxDir2.Checked)
            m_bDirect = 2;
          // The maximum length is not rejected. Its absolute value is raised to at least 3 * qEps,
          // so 0 becomes 3 * qEps and -5 becomes 5 whenever 5 exceeds 3 * qEps.
          x = Math.Max(Math.Abs(CadType.CastToDbl(txtMaxL.Value, 0)), qEps * 3d);
          mbsPlane += CommonSet.LeggiMessaggio(123, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false); 

          if(cntMaxCord.Checked)
					{
            // The chord value gets the same absolute-value and 3 * qEps floor, and only when
            // cntMaxCord is checked.
            x = Math.Max(Math.Abs(CadType.CastToDbl(txtMaxCord.Value, 0)), qEps * 3d);
            mbsPlane += CommonSet.LeggiMessaggio(125, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false);						
					}

          // The count applies only when no direction is chosen. It must be an integer from 2 to
          // 99.
          if(chkMaxNum.Checked && m_bDirect == 0)
					{
            i = CadType.CastToInt(txtMaxNum.Value, 0);
            if(i < 2 || i > 99)
						{
              CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + chkMaxNum.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(130, "2", "99"),
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
							txtMaxNum.Focus();
							return;
						}
            mbsPlane += CommonSet.LeggiMessaggio(130, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false); 
					}

          if(cntMaxRes.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(137, false); 

          if(cntMaxArc.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(138, false); 

          if(cntMaxLine.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(135, false); 

          if(cntMax3d.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(139, false); 

          // The radius applies only when a direction is chosen, which is the opposite of the count
          // condition above. Its value is formatted without a range check.
          if(chkMaxRad.Checked && m_bDirect > 0)
            mbsPlane += CommonSet.LeggiMessaggio(140, false) + CommonSet.FormattaQuota(CadType.CastToDbl(txtMaxRad.Value, 0)) + CommonSet.LeggiMessaggio(41, false);
  				break;

				case "Link":
          x = CadType.CastToDbl(txtLinkL.Value, 0);
          // The range depends on qEps: values from qEps to 100 * qEps pass, inclusive at both
          // ends.
          if(x < qEps || x > qEps * 100)
					{
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + lblLinkL.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(133, qEps.ToString(), (qEps * 100).ToString()),
              this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
						txtLinkL.Focus();
						return;
					}
          mbsPlane += CommonSet.LeggiMessaggio(101, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false); 
				
          if(cntLinkInv.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(141, false); 

          if(cntLink3d.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(142, false); 
					break;

				case "Spline":
					// i becomes the selected spline option 1 to 3, or 0 if none of the three is
					// checked.
					i = 0;
          if(opzSpline1.Checked)
						i = 1;
          else if(opzSpline2.Checked)
						i = 2;
          else if(opzSpline3.Checked)
						i = 3;
          mbsPlane += CommonSet.LeggiMessaggio(131, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);

          if(cntSpline3d.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(142, false);

          if(cntSplineN.Checked)
					{
            // The point count is checked only when cntSplineN is checked, and must be from 8 to
            // 100.
            i = CadType.CastToInt(txtSplineN.Value, 0);
            if(i < 8 || i > 100)
						{
              CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + cntSplineN.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(130, "8", "100"),
                this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
							txtSplineN.Focus();
							return;
						}
            mbsPlane += CommonSet.LeggiMessaggio(130, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);
					}
        
          // Epsilon goes through CommonSet.TestRange with bounds 0 and 1000, and the result is
          // written without any warning.
          x = CommonSet.TestRange(CadType.CastToDbl(txtSplineEps.Value, 0), 0d, 1000d);
          mbsPlane += CommonSet.LeggiMessaggio(101, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false); 

          // The tension value, bounded 0 to 1 through TestRange, is added only for spline option
          // 2.
          if(opzSpline2.Checked)
					{
            x = CommonSet.TestRange(CadType.CastToDbl(txtSplineT.Value, 0), 0d, 1d);
            mbsPlane += CommonSet.LeggiMessaggio(181, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false); 
					}

          x = (CadType.CastToDbl(txtSplineF.Value, 0));
          // The factor is added only above 0.01, so 0.01, zero and negative entries add nothing.
          if(x > 0.01)
            mbsPlane += CommonSet.LeggiMessaggio(147, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false); 

					break;

				case "Stretch":
				case "XlimIn":
					// Stretch and XlimIn differ only in this first block. Both then share the
					// rectangle, 3D and direct handling below.
					if(string.Compare(nameKey, "Stretch") == 0)
					{ 
            if(opzStretch0.Checked)
						{
              // This TestStringParameter overload takes message id 141. A false result makes this
              // code focus the field and return without a message of its own.
              if(!CommonSet.TestStringParameter(txtStretchN.Value, 141, lblStretchN.Text, true, this))
							{ 
								txtStretchN.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(133, false) + CadType.CastStFromObj(txtStretchN.Value) + CommonSet.LeggiMessaggio(41, false);
						}
						else
						{ 
              // R is validated before L, but the fragment writes L first and then R, joined by
              // message 129 and closed by message 42.
              if(!CommonSet.TestStringParameter(txtStretchR.Value, 141, lblStretchR.Text, true, this))
							{ 
								txtStretchR.Focus(); 
								return; 
							}
              if(!CommonSet.TestStringParameter(txtStretchL.Value, 141, lblStretchL.Text, true, this))
							{ 
								txtStretchL.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(107, false) + CadType.CastStFromObj(txtStretchL.Value) + CommonSet.LeggiMessaggio(129, false) + CadType.CastStFromObj(txtStretchR.Value) + CommonSet.LeggiMessaggio(42, false);
						}
					}
					else
					{
						// i counts how many of X and Y were entered. Each is optional, but at
						// least one is required.
						i = 0;
						if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtStretchX.Value)))
						{
              if(!CommonSet.TestStringParameter(txtStretchX.Value, lblStretchX.Text, true, this))
							{ 
								txtStretchX.Focus(); 
								return; 
							}
							mbsPlane += CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtStretchX.Value) + CommonSet.LeggiMessaggio(41, false);
							i++;
						}
						if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtStretchY.Value)))
						{
              if(!CommonSet.TestStringParameter(txtStretchY.Value, lblStretchY.Text, true, this))
							{ 
								txtStretchY.Focus(); 
								return; 
							}
							mbsPlane += CommonSet.LeggiMessaggio(143, false) + CadType.CastStFromObj(txtStretchY.Value) + CommonSet.LeggiMessaggio(41, false);
							i++;
						}
            // When X and Y are both empty, the warning names the X label and the focus goes to X.
            if(i == 0)
						{
              CommonSet.MessageShow(this, sMsg.Replace("&", lblStretchX.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
							txtStretchX.Focus(); 
							return; 
						}
					}

					// Without the rectangle option, Qx and Qy are each optional and validated only
					// when non-empty. With it, message 144 is appended and both are ignored.
					if(!cntStretchRect.Checked)
					{
						if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtStretchQx.Value)))
						{
              if(!CommonSet.TestStringParameter(txtStretchQx.Value, lblStretchQx.Text, true, this))
							{ 
								txtStretchQx.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtStretchQx.Value) + CommonSet.LeggiMessaggio(41, false);
						}
						if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtStretchQy.Value)))
						{
              if(!CommonSet.TestStringParameter(txtStretchQy.Value, lblStretchQy.Text, true, this))
							{ 
								txtStretchQy.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(112, false) + CadType.CastStFromObj(txtStretchQy.Value) + CommonSet.LeggiMessaggio(41, false);
						}
					}
					else mbsPlane += CommonSet.LeggiMessaggio(144, false);

          if(cntStretch3d.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(142, false);

          if(cntStretchDirect.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(154, false);
				break;


        case "YlimIn":
          // YlimIn fills a fresh ten-entry mbsPlaneMult and leaves mbsPlane empty. The grid's
          // first index picks the column and the second picks one of the ten rows.
          mbsPlaneMult = new string[10];
          for(i = 0; i < 10; i ++)
				  { 
            mbsPlaneMult[i] = string.Empty;
            // A row is used only when its column 0 is true. Otherwise its entry stays an empty
            // string.
            if((bool)dtbSetups[0, i].Value == true)
					  {
              short iBar =(short)CadType.CastToInt(dtbSetups[1, i].Value, 0);
						  // A bar value of 0 or less, including text that becomes 0, also leaves
						  // the entry empty.
						  if(iBar > 0)
						  {
							  // The entry starts with message 13 and the bar number. Non-empty
							  // column 2 and column 3 texts follow, each preceded by message 41.
							  mbsPlaneMult[i] = CommonSet.LeggiMessaggio(13, true) + iBar.ToString();

                sVal = CadType.CastStFromObj(dtbSetups[2, i].Value);
      						if(!string.IsNullOrEmpty(sVal))
								  mbsPlaneMult[i] += CommonSet.LeggiMessaggio(41, false) + sVal; 
                 sVal = CadType.CastStFromObj(dtbSetups[3, i].Value);
							  if(!string.IsNullOrEmpty(sVal))
								  mbsPlaneMult[i] += CommonSet.LeggiMessaggio(41, false) + sVal;
						  }						
					  }
          }
				break;


				case "Linez":
          // Option 0 gives m_bDirect 0 and adds no fragments. Any other choice needs at least one
          // of Z1 and Z2.
          m_bDirect = (short)(opzLinez0.Checked ? 0 : 1);
          if(m_bDirect > 0)
					{
						// i works as bit flags: 1 for Z1 given, 2 for Z2 given.
						i = 0;
            if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtLinezZ1.Value)))
						{
              if(!CommonSet.TestStringParameter(txtLinezZ1.Value, lblLinezZ1.Text, true, this))
							{ 
								txtLinezZ1.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(108, false) + CadType.CastStFromObj(txtLinezZ1.Value) + CommonSet.LeggiMessaggio(41, false);
							i = 1;
						}
            if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtLinezZ2.Value)))
						{
              if(!CommonSet.TestStringParameter(txtLinezZ2.Value, lblLinezZ2.Text, true, this))
							{ 
								txtLinezZ2.Focus(); 
								return; 
							}
							// The 108 fragment takes Z1 if present, otherwise Z2. With only Z2 (i
							// == 2), Z2 fills both the 108 and 148 fragments.
							if(i == 0)
                mbsPlane += CommonSet.LeggiMessaggio(108, false) + CadType.CastStFromObj(txtLinezZ2.Value) + CommonSet.LeggiMessaggio(41, false);
              mbsPlane += CommonSet.LeggiMessaggio(148, false) + CadType.CastStFromObj(txtLinezZ2.Value) + CommonSet.LeggiMessaggio(41, false);
							i += 2;
						}
            // With neither value the warning names the Z1 label. No control is focused here.
            if(i == 0)
						{
              CommonSet.MessageShow(this, sMsg.Replace("&", lblLinezZ1.Text), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
							return;
						}
            else if(i == 1)
              mbsPlane += CommonSet.LeggiMessaggio(148, false) + CadType.CastStFromObj(txtLinezZ1.Value) + CommonSet.LeggiMessaggio(41, false);
					}
				break;

				case "DelZ":
          if(!CommonSet.TestStringParameter(txtDeltazZ2.Value, 141, lblDeltazZ2.Text, true, this))
					{ 
						txtDeltazZ2.Focus(); 
						return; 
					}
          // Z2 is mandatory and starts a new mbsPlane. The step is optional and validated only
          // when non-empty.
          mbsPlane = CommonSet.LeggiMessaggio(108, false) + CadType.CastStFromObj(txtDeltazZ2.Value) + CommonSet.LeggiMessaggio(41, false); 
					if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtDeltazStep.Value)))
					{
            if(!CommonSet.TestStringParameter(txtDeltazStep.Value, lblDeltazStep.Text, true, this))
						{ 
							txtDeltazStep.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(113, false) + CadType.CastStFromObj(txtDeltazStep.Value) + CommonSet.LeggiMessaggio(41, false);
					}
          if(cntDeltazInv.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(141, false); 
          if(cntDeltazInvRf.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(149, false); 
				break;

				case "YlimOut":
          // YlimOut reuses the DelZ controls for Z2 and the inversion flag but has no step.
          if(!CommonSet.TestStringParameter(txtDeltazZ2.Value, 141, lblDeltazZ2.Text, true, this))
					{ 
						txtDeltazZ2.Focus(); 
						return; 
					}
          mbsPlane = CommonSet.LeggiMessaggio(108, false) + CadType.CastStFromObj(txtDeltazZ2.Value) + CommonSet.LeggiMessaggio(41, false); 
          if(cntDeltazInv.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(141, false); 
				break;

				case "Fillet":
				case "Smusso":
          // Fillet and Smusso share the direction choice. With neither option checked, m_bDirect
          // stays 0.
          if(opzFilletDir1.Checked)
						m_bDirect = 1; 
          else if(opzFilletDir2.Checked)
            m_bDirect = 2; 

          if(nameKey == "Fillet")
					{
            if(!CommonSet.TestStringParameter(txtFilletU.Value, 141, lblFilletU.Text, true, this))
						{ 
							txtFilletU.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(133, false) + CadType.CastStFromObj(txtFilletU.Value) + CommonSet.LeggiMessaggio(41, false);
					}
					else
					{
            if(!CommonSet.TestStringParameter(txtSmussoU.Value, 141, lblSmussoU.Text, true, this))
						{ 
							txtSmussoU.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(133, false) + CadType.CastStFromObj(txtSmussoU.Value) + CommonSet.LeggiMessaggio(41, false); 
            // The 131 fragment holds message 41 or message 38, depending on opzSmusso0.
            mbsPlane += CommonSet.LeggiMessaggio(131, false) + (opzSmusso0.Checked ? CommonSet.LeggiMessaggio(41, false) : CommonSet.LeggiMessaggio(38, false)) + CommonSet.LeggiMessaggio(41, false); 
					}
				break;

				case "BoundCont":
					// i records the corner option 1 to 3, or 0 when none of the three is checked.
					i = 0;
          if(opzCorner1.Checked)
						i = 1;
          else if(opzCorner2.Checked)
						i = 2;
          else if(opzCorner3.Checked)
						i = 3;
          mbsPlane += CommonSet.LeggiMessaggio(156, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);
				break;

				case "VarSeq":
					// i records the closing option 1 or 2, or 0 when neither is checked.
					i = 0;
          if(opzClose1.Checked)
						i = 1;
          else if(opzClose2.Checked)
						i = 2;
          mbsPlane += CommonSet.LeggiMessaggio(131, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);
				break;


        case "PrFillet":
          if(!CommonSet.TestStringParameter(txtPrfilletU.Value, 141, lblPrfilletU.Text, true, this))
					{ 
						txtPrfilletU.Focus(); 
						return; 
					}
          // PrFillet starts a new mbsPlane with the mandatory U value.
          mbsPlane = CommonSet.LeggiMessaggio(133, false) + CadType.CastStFromObj(txtPrfilletU.Value) + CommonSet.LeggiMessaggio(41, false); 
          mbsPlane += CommonSet.LeggiMessaggio(181, false) + (opzPrfilletMode0.Checked ? CommonSet.LeggiMessaggio(41, false) : CommonSet.LeggiMessaggio(38, false)) + CommonSet.LeggiMessaggio(41, false); 
					// The side is 0 or 1 and is swapped when iType > 0. For example, side 0 with
					// iType 2 writes 1.
					i = opzPrfilletSide0.Checked ? 0 : 1;
					if(iType > 0)
						i = i == 0 ? 1 : 0;
          mbsPlane += CommonSet.LeggiMessaggio(123, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);
          mbsPlane += CommonSet.LeggiMessaggio(156, false) + (cntPrfilletRed.Checked ? CommonSet.LeggiMessaggio(38, false) : CommonSet.LeggiMessaggio(41, false)) + CommonSet.LeggiMessaggio(41, false);
          break;


				case "LinkOr":
				case "LinkOrU":
				case "LinkOrX":
					// The first break point (X, Y) is always mandatory. m_bDirect stays 0 unless
					// cntBreak is checked or, for LinkOrX only, cntBreakCut is.
					m_bDirect = 0;
          if(!CommonSet.TestStringParameter(txtBreakX.Value, 141, lblBreakX.Text, true, this))
					{ 
						txtBreakX.Focus(); 
						return; 
					}
          if(!CommonSet.TestStringParameter(txtBreakY.Value, 141, lblBreakY.Text, true, this))
					{ 
						txtBreakY.Focus(); 
						return; 
					}
          mbsPlane = CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtBreakX.Value) + CommonSet.LeggiMessaggio(159, false) + CadType.CastStFromObj(txtBreakY.Value) + CommonSet.LeggiMessaggio(41, false); 
					if(cntBreak.Checked)
					{
            // With cntBreak, LinkOrX gives 2 and the other two keys give 1, and the second point
            // becomes mandatory.
            m_bDirect = (short)(nameKey == "LinkOrX" ? 2 : 1);
            if(!CommonSet.TestStringParameter(txtBreakX2.Value, 141, lblBreakX2.Text, true, this))
						{ 
							txtBreakX2.Focus(); 
							return; 
						}
            if(!CommonSet.TestStringParameter(txtBreakY2.Value, 141, lblBreakY2.Text, true, this))
						{ 
							txtBreakY2.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(145, false) + CadType.CastStFromObj(txtBreakX2.Value) + CommonSet.LeggiMessaggio(167, false) + CadType.CastStFromObj(txtBreakY2.Value) + CommonSet.LeggiMessaggio(41, false);
					}
          else if(nameKey == "LinkOrX" && cntBreakCut.Checked)
						m_bDirect = 2;
				break;

				case "ExtLines":
          // i is 1 when extend 1 or 2 is checked, 3 when extend 3 or 4 is checked, and 0
          // otherwise. Options 1 and 2 take priority over 3 and 4.
          i = 0;
          if(cntExtend1.Checked || cntExtend2.Checked)
						i = 1;
          else if(cntExtend3.Checked || cntExtend4.Checked)
						i = 3;
          // The verbatim literal puts a comma and a double quote between the mode fragment and the
          // 170 fragment.
          mbsPlane = CommonSet.LeggiMessaggio(131, false) + (cntExtMode0.Checked ? CommonSet.LeggiMessaggio(38, false) : CommonSet.LeggiMessaggio(41, false)) + @",""" + CommonSet.LeggiMessaggio(170, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);
          if(i == 0)
					{
            // With no extend option, the point (X0, Y0) is mandatory.
            if(!CommonSet.TestStringParameter(txtExtendX0.Value, 141, lblExtendX0.Text, true, this))
						{ 
							txtExtendX0.Focus(); 
							return; 
						}
            if(!CommonSet.TestStringParameter(txtExtendY0.Value, 141, lblExtendY0.Text, true, this))
						{ 
							txtExtendY0.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtExtendX0.Value) + CommonSet.LeggiMessaggio(159, false) + CadType.CastStFromObj(txtExtendY0.Value) + CommonSet.LeggiMessaggio(41, false);
					}
          else if(i == 1)
					{
            // i is reused as 1 for extend 1 or 2 for extend 2. Extend 1 with iVert 0, or extend 2
            // with iVert > 0, gets prefix 132; the other two combinations get 112.
            i = cntExtend1.Checked ? 1 : 2;
            if(!CommonSet.TestStringParameter(txtExtendX1.Value, 141, lblExtendX1.Text, true, this))
						{ 
							txtExtendX1.Focus(); 
							return; 
						}
            if((i == 1 && iVert == 0) || (i == 2 && iVert > 0))
              mbsPlane += CommonSet.LeggiMessaggio(132, false);
						else
              mbsPlane += CommonSet.LeggiMessaggio(112, false);
						mbsPlane += CadType.CastStFromObj(txtExtendX1.Value) + CommonSet.LeggiMessaggio(41, false); 
					}
          else if(cntExtend4.Checked)
					{
            // This branch runs only with cntExtend4 checked and needs two points, (X20, Y20) and
            // (X21, Y21). If only extend 3 gave i == 3, nothing more is validated or appended.
            if(!CommonSet.TestStringParameter(txtExtendX20.Value, 141, lblExtendX20.Text, true, this))
						{ 
							txtExtendX20.Focus(); 
							return; 
						}
            if(!CommonSet.TestStringParameter(txtExtendY20.Value, 141, lblExtendX20.Text, true, this))
						{ 
							txtExtendY20.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtExtendX20.Value) + CommonSet.LeggiMessaggio(159, false) + CadType.CastStFromObj(txtExtendY20.Value) + CommonSet.LeggiMessaggio(41, false);
            if(!CommonSet.TestStringParameter(txtExtendX21.Value, 141, lblExtendX21.Text, true, this))
						{ 
							txtExtendX21.Focus(); 
							return; 
						}
            if(!CommonSet.TestStringParameter(txtExtendY21.Value, 141, lblExtendX21.Text, true, this))
						{ 
							txtExtendY21.Focus(); 
							return; 
						}
            mbsPlane += CommonSet.LeggiMessaggio(172, false) + CadType.CastStFromObj(txtExtendX21.Value) + CommonSet.LeggiMessaggio(1035, false) + CadType.CastStFromObj(txtExtendY21.Value) + CommonSet.LeggiMessaggio(41, false);
					} 
				break;


        case "Attacco":
          // m_bModo is 1 when cntAttacM0 is unchecked, and then message 154 is appended first.
          m_bModo = (short)(cntAttacM0.Checked ? 0 : 1);
          if(m_bModo > 0)
            mbsPlane += CommonSet.LeggiMessaggio(154, false);
				  m_bDirect = (short)(cntAttac0.Checked ? 0 : 1);
          if(m_bDirect > 0)
					{
            // The count and the Q value are used only when cntAttac0 is unchecked.
            i = CadType.CastToInt(txtAttacN.Value, 0);
            y = 0;
            if(!string.IsNullOrEmpty(CadType.CastStFromObj(txtAttacQ.Value)))
						{
               y = CadType.CastToDbl(txtAttacQ.Value, 0);
                // Q values strictly between 0.001 and 10 * qEps are rejected. Zero, values up to
                // 0.001 and values of at least 10 * qEps pass.
                if(y > 0.001 && y < qEps * 10)
                {
                  CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + lblAttacQ.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(134, (qEps * 10).ToString(), string.Empty),
                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
                  txtAttacQ.Focus();
                  return;
                }
                // With Q given, the count goes through TestRange with bounds 2 and 255 without a
                // warning. Without Q, a count outside 2 to 255 is rejected.
                i = CommonSet.TestRange(i, 2, 255);
                mbsPlane += CommonSet.LeggiMessaggio(130, false) + i.ToString() + CommonSet.LeggiMessaggio(26, false) + CommonSet.FormattaQuota(y) + CommonSet.LeggiMessaggio(41, false);
						}
						else
						{
							if(i < 2 || i > 255)
							{
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + lblAttacN.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(130, "2", "255"), 
									this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
								txtAttacN.Focus(); 
								return;
							}
              mbsPlane += CommonSet.LeggiMessaggio(130, false) + i.ToString() + CommonSet.LeggiMessaggio(41, false);
						}
					}

          y = CadType.CastToDbl(txtAttacL.Value, 0);
          // The length must be at least 10 * qEps. The Z value read next is not checked.
          if(y < qEps * 10)
					{
            CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(92, false) + lblAttacL.Text + CommonSet.LeggiMessaggio(133, false) + CommonSet.ReplaceMultMessaggio(134, (qEps * 10).ToString(), ""), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning, false);
						txtAttacL.Focus(); 
						return;
					}
          x = CadType.CastToDbl(txtAttacZ.Value, 0);
          mbsPlane += CommonSet.LeggiMessaggio(123, false) + CommonSet.FormattaQuota(y) + CommonSet.LeggiMessaggio(165, false) + CommonSet.FormattaQuota(x) + CommonSet.LeggiMessaggio(41, false);
          // The 166 fragment holds "2" when cntAttacOuter is checked and message 38 otherwise.
          if(cntAttacRes.Checked)
            mbsPlane += CommonSet.LeggiMessaggio(166, false) + (cntAttacOuter.Checked ? "2" : CommonSet.LeggiMessaggio(38, false)) + CommonSet.LeggiMessaggio(41, false);
				break;



				case "---------":
          // On tab 0 only directions 1 and 2 can be chosen. On the other tab, directions 1 to 5
          // can. With no option checked, m_bDirect stays 0.
          if(tabChange.SelectedTabIndex == 0)
					{
            if(opzChange01.Checked)
							m_bDirect = 1; 
            else if(opzChange02.Checked)
              m_bDirect = 2;
					}
					else
					{
            if(opzChange11.Checked)
					    m_bDirect = 1; 
					  else if(opzChange12.Checked)
                  m_bDirect = 2;
						else if(opzChange13.Checked)
                  m_bDirect = 3;
            else if(opzChange14.Checked)
						  m_bDirect = 4;
            else if(opzChange15.Checked)
						  m_bDirect = 5;
					}
					
					// Direction 1 writes message 175 and then either the length (when cntChangeL
					// is checked) or the angle, both mandatory.
					if(m_bDirect == 1)
					{
            mbsPlane = CommonSet.LeggiMessaggio(175, false); 
            if(cntChangeL.Checked)
						{
              if(!CommonSet.TestStringParameter(txtChangeL.Value, 141, cntChangeL.Text, true, this))
							{ 
								txtChangeL.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(123, false) + CadType.CastStFromObj(txtChangeL.Value) + CommonSet.LeggiMessaggio(41, false); 
						}
						else
						{
              if(!CommonSet.TestStringParameter(txtChangeA.Value, 141, cntChangeA.Text, true, this))
							{ 
								txtChangeA.Focus(); 
								return; 
							}
              mbsPlane += CommonSet.LeggiMessaggio(122, false) + CadType.CastStFromObj(txtChangeA.Value) + CommonSet.LeggiMessaggio(41, false); 
						}
					}

          else if(m_bDirect == 2 || m_bDirect == 3)
					{
            // This break leaves the switch with mbsPlane still empty, so direction 2 with
            // cntChangeT checked saves and closes without any T value.
            if(m_bDirect == 2 && cntChangeT.Checked)
              break;
            if(!CommonSet.TestStringParameter(txtChangeT.Value, 141, lblChangeT.Text, true, this))
					  { 
						  txtChangeT.Focus(); 
						  return; 
					  }
            mbsPlane = CommonSet.LeggiMessaggio(181, false) + CadType.CastStFromObj(txtChangeT.Value) + CommonSet.LeggiMessaggio(41, false);
					}
					else
					{
            // Directions 0, 4 and 5 need X and Y. Z is added only for direction 0 when its field
            // is enabled and non-empty.
            if(!CommonSet.TestStringParameter(txtChangeX.Value, 141, lblChangeX.Text, true, this))
					  { 
						  txtChangeX.Focus(); 
						  return; 
					  }
            if(!CommonSet.TestStringParameter(txtChangeY.Value, 141, lblChangeY.Text, true, this))
					  { 
						  txtChangeY.Focus(); 
						  return; 
					  }
					  if(m_bDirect == 0 && txtChangeZ.Enabled && !string.IsNullOrEmpty(CadType.CastStFromObj(txtChangeZ.Value)))
				    {
              if(!CommonSet.TestStringParameter(txtChangeZ.Value, 141, lblChangeZ.Text, true, this))
					    { 
						    txtChangeZ.Focus(); 
						    return; 
					    }
              mbsPlane = CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtChangeX.Value) + CommonSet.LeggiMessaggio(159, false) + CadType.CastStFromObj(txtChangeY.Value) + CommonSet.LeggiMessaggio(176, false) + CadType.CastStFromObj(txtChangeZ.Value) + CommonSet.LeggiMessaggio(41, false);
				    }
						else
              mbsPlane = CommonSet.LeggiMessaggio(132, false) + CadType.CastStFromObj(txtChangeX.Value) + CommonSet.LeggiMessaggio(159, false) + CadType.CastStFromObj(txtChangeY.Value) + CommonSet.LeggiMessaggio(41, false);
					}
				break;

				case "Planes":
          // Planes writes three flag fragments. Each holds message 41 or 38, depending on
          // cntPlanePnt, opzPlane0 and opzPlaneSgn0.
          mbsPlane = CommonSet.LeggiMessaggio(131, false) + (cntPlanePnt.Checked ? CommonSet.LeggiMessaggio(41, false) : CommonSet.LeggiMessaggio(38, false)) + CommonSet.LeggiMessaggio(177, false) + (opzPlane0.Checked ? CommonSet.LeggiMessaggio(41, false) : CommonSet.LeggiMessaggio(38, false)) + CommonSet.LeggiMessaggio(178, false) + (opzPlaneSgn0.Checked ? CommonSet.LeggiMessaggio(41, false) : CommonSet.LeggiMessaggio(38, false));
				break;
			}	

      // SaveState runs only after every check in the chosen case has passed.
      SaveState();
      // DialogResult is set before Close so that the caller receives OK.
      DialogResult = DialogResult.OK; 
      Close();
    }

  	#endregion Event Handler
  }
}
