/*
 * Copies the display, grid and texture settings between the shared static CommonSet state and the
 * controls of this form. ImpostaViste loads the controls from CommonSet and UpdateViste writes
 * them back. Length settings are stored in one unit and shown multiplied by convFatt; on the way
 * back they are divided by convFatt, rounded to two decimals and passed through
 * CommonSet.TestRange. Several options are packed as bit flags or radio groups and are decoded on
 * load and re-encoded on save, so the two methods must be kept symmetric when a control is added
 * or removed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RalneVo.TaltaNo {
  public partial class frmSetCustom: Form {
    #region set view
    /// <summary>
    /// Fills every control from CommonSet. Label texts are extended with +=, so running this twice
    /// on the same form instance appends the unit suffix twice. For each scaled field, MinValue and
    /// MaxValue are assigned before the matching Value further down, so keep that order when adding
    /// a field.
    /// </summary>
    private void ImpostaViste() {
      // Each numeric input gets the form's decimal separator, and its label gets " [" followed by
      // msgUnit so the user sees which unit the number is in.
      cntBorder.DecimalSeparator = decSep;
      lblBorder.Text += " [" + msgUnit;

      cntSpaceBox.DecimalSeparator = decSep;
      lblSpaceBox.Text += " [" + msgUnit;

      cntArrowLL.DecimalSeparator = decSep;
      lblArrowLL.Text += " [" + msgUnit;
      cntArrowLmin.DecimalSeparator = decSep;
      lblArrowLmin.Text += " [" + msgUnit;

      cntPointFI.DecimalSeparator = decSep;
      lblPointFI.Text += " [" + msgUnit;
      cntZeroFI.DecimalSeparator = decSep;
      lblZeroFI.Text += " [" + msgUnit;
      cntZeroLL.DecimalSeparator = decSep;
      lblZeroLL.Text += " [" + msgUnit;

      cntDimMarker.DecimalSeparator = decSep;
      lblDimMarker.Text += " [" + msgUnit;

      cntGridX0.DecimalSeparator = decSep;
      lblX00.Text += " [" + msgUnit;

      cntGridY0.DecimalSeparator = decSep;
      lblY00.Text += " [" + msgUnit;

      cntGridXs.DecimalSeparator = decSep;
      lblGridXs.Text += " [" + msgUnit;
      cntGridYs.DecimalSeparator = decSep;
      lblGridYs.Text += " [" + msgUnit;
      cntGridDot.DecimalSeparator = decSep;
      lblGridDot.Text += " [" + msgUnit;

      cntGridDotP.DecimalSeparator = decSep;
      lblGridDotP.Text += " [" + msgUnit;

      // Each scaled input gets a tooltip whose body text is msgUnit, with empty header and footer
      // strings.
      superTooltip1.SetSuperTooltip(cntBorder, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntSpaceBox, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntArrowLL, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntArrowLmin, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntPointFI, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntZeroFI, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntZeroLL, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntDimMarker, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntGridX0, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntGridY0, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntGridXs, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntGridYs, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntGridDot, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));
      superTooltip1.SetSuperTooltip(cntGridDotP, new DevComponents.DotNetBar.SuperTooltipInfo(string.Empty, string.Empty, msgUnit, null, null,
        (DevComponents.DotNetBar.eTooltipColor)17, false, false, new Size(0, 0)));

      // Limits come from the stored setting and are scaled into the displayed unit. For example, a
      // stored max_value of 50 with convFatt 2 shows a maximum of 100.
      cntBorder.MinValue = CommonSet.mBorderSpace.min_value * convFatt;
      cntBorder.MaxValue = CommonSet.mBorderSpace.max_value * convFatt;
      cntSpaceBox.MinValue = CommonSet.mBorderBox.min_value * convFatt;
      cntSpaceBox.MaxValue = CommonSet.mBorderBox.max_value * convFatt;
      cntArrowLL.MinValue = CommonSet.mArrowLL.min_value * convFatt;
      cntArrowLL.MaxValue = CommonSet.mArrowLL.max_value * convFatt;
      cntArrowLmin.MinValue = CommonSet.mArrowLmin.min_value * convFatt;
      cntArrowLmin.MaxValue = CommonSet.mArrowLmin.max_value * convFatt;
      cntPointFI.MinValue = CommonSet.mPointFI.min_value * convFatt;
      cntPointFI.MaxValue = CommonSet.mPointFI.max_value * convFatt;
      cntZeroFI.MinValue = CommonSet.mZeroFI.min_value * convFatt;
      cntZeroFI.MaxValue = CommonSet.mZeroFI.max_value * convFatt;
      cntZeroLL.MinValue = CommonSet.mZeroLL.min_value * convFatt;
      cntZeroLL.MaxValue = CommonSet.mZeroLL.max_value * convFatt;
      cntDimMarker.MinValue = CommonSet.mMarkerDim.min_value * convFatt;
      cntDimMarker.MaxValue = CommonSet.mMarkerDim.max_value * convFatt;

      // Each pair of radio buttons mirrors one boolean: button 0 is checked when the flag is false
      // and button 1 when it is true. UpdateViste reads back only button 0.
      opzDraw0.Checked = !CommonSet.mDrawPiece;
      opzDraw1.Checked = CommonSet.mDrawPiece;
      opzBox0.Checked = !CommonSet.mDrawBox;
      opzBox1.Checked = CommonSet.mDrawBox;

      cntOpenSide2D.Checked = CommonSet.mViewFace2D;
      cntTernaFace3D.Checked = CommonSet.mTernaFace3D;
      cntCursorFace3D.Checked = CommonSet.mCursorFace3D;
      // The sequence option is shown only when mFieldS has values, but Checked is still loaded.
      // UpdateViste writes mViewSeqAll back from it even while hidden, so a hidden control returns
      // the stored value unchanged.
      cntViewSeq.Visible = (CommonSet.mFieldS.nValMax > 0);
      cntViewSeq.Checked = CommonSet.mViewSeqAll;
      cntViewIfBuild.Checked = CommonSet.mViewIfBuild;

      // Shown only if either preview field is enabled; as with cntViewSeq, its Checked state is
      // still loaded and saved when hidden.
      cntDrawPanelPiece.Visible = (CommonSet.m_enFieldCLRPREV > 0 || CommonSet.m_enFieldTEXTUREPREV > 0);
      cntDrawPanelPiece.Checked = CommonSet.mDrawPanelPiece;

      cntPnt3D.Checked = CommonSet.mDrawPnt3D;
      cntProfile3D.Checked = CommonSet.mDrawProfile3D;
      cntPr3DReduce.Checked = CommonSet.mProfile3DReduce;
      // cntSetup3D is forced on and hidden, and UpdateViste does not read it.
      cntSetup3D.Checked = true;
      cntSetup3D.Visible = false;
      cntFillPnt3D.Checked = CommonSet.mDrawFillPnt3D;

      cntAutoDim3D.Checked = CommonSet.mDraw3D_AutoDim;
      cntShapeMilling.Checked = CommonSet.mDrawShapeMilling;
      cntShapeBore.Checked = CommonSet.mDrawShapeBore;

      // Values are scaled the same way as their limits, so a stored num_value of 10 with convFatt
      // 2 displays as 20.
      cntBorder.Value = (CommonSet.mBorderSpace.num_value * convFatt);
      cntSpaceBox.Value = (CommonSet.mBorderBox.num_value * convFatt);
      cntDrawAria.Checked = CommonSet.mDrawAria;
      cntFiAria.Checked = CommonSet.mDrawFiAria;

      // With no L values, the three L controls are hidden. MaxValue becomes 0 and UpdateViste
      // skips writing mLevelNoGraf and bApplyLNoGraf, so the stored values stay as they were.
      if (CommonSet.mFieldL.nValMax == 0) {
        lblLnoGraf.Visible = false;
        btnLnoGraf.Visible = false;
        cntLnoGraf.Visible = false;
      }
      cntLnoGraf.MaxValue = CommonSet.mFieldL.nValMax;
      // Zero or negative stored levels display as 0; the stored value itself is not changed here.
      cntLnoGraf.Value = (CommonSet.mLevelNoGraf > 0 ? CommonSet.mLevelNoGraf : 0);
      btnLnoGraf.Checked = CommonSet.bApplyLNoGraf;

      // Same handling as the L group, driven by mFieldB and the B-related settings.
      if (CommonSet.mFieldB.nValMax == 0) {
        lblBnoGraf.Visible = false;
        btnBnoGraf.Visible = false;
        cntBnoGraf.Visible = false;
      }
      cntBnoGraf.MaxValue = CommonSet.mFieldB.nValMax;
      cntBnoGraf.Value = (CommonSet.mBuildNoGraf > 0 ? CommonSet.mBuildNoGraf : 0);
      btnBnoGraf.Checked = CommonSet.bApplyBNoGraf;

      cntArrowLL.Value = (CommonSet.mArrowLL.num_value * convFatt);
      cntArrowLmin.Value = (CommonSet.mArrowLmin.num_value * convFatt);
      cntPointFI.Value = (CommonSet.mPointFI.num_value * convFatt);
      cntZeroFI.Value = (CommonSet.mZeroFI.num_value * convFatt);
      cntZeroLL.Value = (CommonSet.mZeroLL.num_value * convFatt);
      cntDimMarker.Value = (CommonSet.mMarkerDim.num_value * convFatt);

      // The low four bits of each byte map to four checkboxes named after the bit value. For
      // example, mDrawGeoBuild = 5 checks cntDrawGeos1 and cntDrawGeos4. Higher bits are not
      // shown.
      cntDrawGeos1.Checked = ((CommonSet.mDrawGeoBuild & 1) != 0);
      cntDrawGeos2.Checked = ((CommonSet.mDrawGeoBuild & 2) != 0);
      cntDrawGeos4.Checked = ((CommonSet.mDrawGeoBuild & 4) != 0);
      cntDrawGeos8.Checked = ((CommonSet.mDrawGeoBuild & 8) != 0);

      cntDrawEmpty1.Checked = ((CommonSet.mDrawEmptyBuild & 1) != 0);
      cntDrawEmpty2.Checked = ((CommonSet.mDrawEmptyBuild & 2) != 0);
      cntDrawEmpty4.Checked = ((CommonSet.mDrawEmptyBuild & 4) != 0);
      cntDrawEmpty8.Checked = ((CommonSet.mDrawEmptyBuild & 8) != 0);

      cntDrawBuild1.Checked = ((CommonSet.mDrawFieldbBuild & 1) != 0);
      cntDrawBuild2.Checked = ((CommonSet.mDrawFieldbBuild & 2) != 0);
      cntDrawBuild4.Checked = ((CommonSet.mDrawFieldbBuild & 4) != 0);
      cntDrawBuild8.Checked = ((CommonSet.mDrawFieldbBuild & 8) != 0);

      // Grid limits are fixed: steps 1 to 1000 and dot size 1 to 200 in the stored unit, scaled by
      // convFatt. UpdateViste clamps to the same numbers.
      cntGridXs.MinValue = 1 * convFatt;
      cntGridXs.MaxValue = 1000 * convFatt;
      cntGridYs.MinValue = 1 * convFatt;
      cntGridYs.MaxValue = 1000 * convFatt;
      cntGridDot.MinValue = 1 * convFatt;
      cntGridDot.MaxValue = 200 * convFatt;

      // The grid origin gets no limits here and is not clamped on save.
      cntGridX0.Value = CommonSet.mGriglia.mgrid_zeroX * convFatt;
      cntGridY0.Value = CommonSet.mGriglia.mgrid_zeroY * convFatt;
      cntGridXs.Value = CommonSet.mGriglia.mgrid_stepX * convFatt;
      cntGridYs.Value = CommonSet.mGriglia.mgrid_stepY * convFatt;
      cntGridDot.Value = CommonSet.mGriglia.mgrid_dot * convFatt;
      // mgrid_mode 0 to 4 selects one radio button; any other value leaves all five unchecked,
      // which saves back as mode 0.
      cntGridMode0.Checked = (CommonSet.mGriglia.mgrid_mode == 0);
      cntGridMode1.Checked = (CommonSet.mGriglia.mgrid_mode == 1);
      cntGridMode2.Checked = (CommonSet.mGriglia.mgrid_mode == 2);
      cntGridMode3.Checked = (CommonSet.mGriglia.mgrid_mode == 3);
      cntGridMode4.Checked = (CommonSet.mGriglia.mgrid_mode == 4);
      cntGridTrim.Checked = CommonSet.mGriglia.mgrid_trim;

      // When IsLevelEssential(true) holds, the point-grid group is hidden, but its controls are
      // still loaded below and saved by UpdateViste.
      if (CommonSet.IsLevelEssential(true)) groupGridP.Visible = false;

      cntGridDotP.MinValue = 1 * convFatt;
      cntGridDotP.MaxValue = 200 * convFatt;

      cntGridP.Checked = CommonSet.mGrigliaPnt.mIsGridPnt;
      cntGridDotP.Value = CommonSet.mGrigliaPnt.mgrid_dot * convFatt;
      // Point-grid modes start at 1: mode 1 maps to cntGridModeP0 and mode 4 to cntGridModeP3, one
      // less than the mode number. A stored mode outside 1 to 4 checks none.
      cntGridModeP0.Checked = (CommonSet.mGrigliaPnt.mgrid_mode == 1);
      cntGridModeP1.Checked = (CommonSet.mGrigliaPnt.mgrid_mode == 2);
      cntGridModeP2.Checked = (CommonSet.mGrigliaPnt.mgrid_mode == 3);
      cntGridModeP3.Checked = (CommonSet.mGrigliaPnt.mgrid_mode == 4);

      cntDrawRules.Checked = CommonSet.mViewRules;
      cntTextureStyle.Checked = CommonSet.mTextureStyle;
      // The texture settings are file names. Their previews stay hidden unless the named file
      // exists in the textures folder under the CAD configuration directory.
      cntTexturePanel.Value = (CommonSet.mTexturePanel);
      picTexturePanel.Visible = false;
      cntTextureFace.Value = (CommonSet.mTextureFace);
      picTextureFace.Visible = false;
      string sDirTextures = CommonSet.mCadSystem.GetDirCadCstConfig() + @"\textures";
      // An empty name gives an empty path, so File.Exists is never called with the folder alone.
      string path = (!string.IsNullOrEmpty(CommonSet.mTexturePanel) ? sDirTextures + "\\" + CommonSet.mTexturePanel : string.Empty);
      if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path)) {
        picTexturePanel.Image = RalneVo.CadLibrary.v2.CadUtily.ImageFromFile(path, false);
        picTexturePanel.Visible = true;
      }
      // Same lookup for the face texture; path is reused for it.
      path = (!string.IsNullOrEmpty(CommonSet.mTextureFace) ? sDirTextures + "\\" + CommonSet.mTextureFace : string.Empty);
      if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path)) {
        picTextureFace.Image = RalneVo.CadLibrary.v2.CadUtily.ImageFromFile(path, false);
        picTextureFace.Visible = true;
      }

      // Pixel settings are plain integers and are not scaled by convFatt.
      cntPixelMove.Value = CommonSet.mPixelMove.num_value;
      cntClicMin.Value = CommonSet.mPixelClicMin.num_value;
      cntClicMax.Value = CommonSet.mPixelClicMax.num_value;
    }
    #endregion

    #region update
    /// <summary>
    /// Writes the controls back into CommonSet, reversing ImpostaViste. Scaled lengths are divided
    /// by convFatt, rounded to two decimals away from zero, and the result is passed with the
    /// setting itself to CommonSet.TestRange before being stored in num_value.
    /// </summary>
    private void UpdateViste() {
      // Only the 0 button of each pair is read: the flag is true whenever that button is not
      // checked.
      CommonSet.mDrawPiece = !opzDraw0.Checked;
      CommonSet.mDrawBox = !opzBox0.Checked;

      CommonSet.mViewFace2D = cntOpenSide2D.Checked;
      CommonSet.mTernaFace3D = cntTernaFace3D.Checked;
      CommonSet.mCursorFace3D = cntCursorFace3D.Checked;
      CommonSet.mViewSeqAll = cntViewSeq.Checked;
      CommonSet.mViewIfBuild = cntViewIfBuild.Checked;
      CommonSet.mDrawPanelPiece = cntDrawPanelPiece.Checked;

      CommonSet.mDrawPnt3D = cntPnt3D.Checked;
      CommonSet.mDrawProfile3D = cntProfile3D.Checked;

      CommonSet.mProfile3DReduce = cntPr3DReduce.Checked;

      CommonSet.mDrawFillPnt3D = cntFillPnt3D.Checked;

      CommonSet.mDraw3D_AutoDim = cntAutoDim3D.Checked;
      CommonSet.mDrawShapeMilling = cntShapeMilling.Checked;
      CommonSet.mDrawShapeBore = cntShapeBore.Checked;

      // Rounding example: a displayed 0.25 with convFatt 2 gives 0.125, which rounds to 0.13 with
      // AwayFromZero, where the default to-even rounding would give 0.12.
      CommonSet.mBorderSpace.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntBorder.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mBorderSpace);

      CommonSet.mBorderBox.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntSpaceBox.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mBorderBox);

      CommonSet.mDrawAria = cntDrawAria.Checked;
      CommonSet.mDrawFiAria = cntFiAria.Checked;

      // Written only when the L field exists, matching the hiding in ImpostaViste. Value is cast
      // to short, so cntLnoGraf.MaxValue (nValMax) bounds what can be stored.
      if (CommonSet.mFieldL.nValMax > 0) {
        CommonSet.mLevelNoGraf = (short)cntLnoGraf.Value;
        CommonSet.bApplyLNoGraf = btnLnoGraf.Checked;
      }
      // Same guard for the B group.
      if (CommonSet.mFieldB.nValMax > 0) {
        CommonSet.mBuildNoGraf = (short)cntBnoGraf.Value;
        CommonSet.bApplyBNoGraf = btnBnoGraf.Checked;
      }

      // The four arrow, point and zero lengths and the marker size all follow the pattern used for
      // the border: unscale, round to two decimals, then TestRange against their own setting.
      CommonSet.mArrowLL.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntArrowLL.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mArrowLL);

      CommonSet.mArrowLmin.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntArrowLmin.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mArrowLmin);

      CommonSet.mPointFI.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntPointFI.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mPointFI);

      CommonSet.mZeroFI.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntZeroFI.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mZeroFI);

      CommonSet.mZeroLL.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntZeroLL.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mZeroLL);

      CommonSet.mMarkerDim.num_value = CommonSet.TestRange(Math.Round(
        RalneVo.CadGeos.v2.CadType.CastToDbl(cntDimMarker.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero), 0,
        ref CommonSet.mMarkerDim);

      // Re-encodes the bit flags decoded in ImpostaViste. Starting from 0 or 1 and adding 2, 4 and
      // 8 builds the byte; for example cntDrawGeos1 and cntDrawGeos4 checked gives 5. Bits above 8
      // that were set before are cleared by this assignment.
      CommonSet.mDrawGeoBuild = (byte)(cntDrawGeos1.Checked ? 1 : 0);
      if (cntDrawGeos2.Checked) CommonSet.mDrawGeoBuild += 2;
      if (cntDrawGeos4.Checked) CommonSet.mDrawGeoBuild += 4;
      if (cntDrawGeos8.Checked) CommonSet.mDrawGeoBuild += 8;

      CommonSet.mDrawEmptyBuild = (byte)(cntDrawEmpty1.Checked ? 1 : 0);
      if (cntDrawEmpty2.Checked) CommonSet.mDrawEmptyBuild += 2;
      if (cntDrawEmpty4.Checked) CommonSet.mDrawEmptyBuild += 4;
      if (cntDrawEmpty8.Checked) CommonSet.mDrawEmptyBuild += 8;

      CommonSet.mDrawFieldbBuild = (byte)(cntDrawBuild1.Checked ? 1 : 0);
      if (cntDrawBuild2.Checked) CommonSet.mDrawFieldbBuild += 2;
      if (cntDrawBuild4.Checked) CommonSet.mDrawFieldbBuild += 4;
      if (cntDrawBuild8.Checked) CommonSet.mDrawFieldbBuild += 8;

      // Grid values are unscaled and rounded like the other lengths; the origin X and Y are stored
      // without any range check.
      CommonSet.mGriglia.mgrid_zeroX = Math.Round(
            RalneVo.CadGeos.v2.CadType.CastToDbl(cntGridX0.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero);
      CommonSet.mGriglia.mgrid_zeroY = Math.Round(
            RalneVo.CadGeos.v2.CadType.CastToDbl(cntGridY0.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero);
      CommonSet.mGriglia.mgrid_stepX = Math.Round(
            RalneVo.CadGeos.v2.CadType.CastToDbl(cntGridXs.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero);
      CommonSet.mGriglia.mgrid_stepY = Math.Round(
            RalneVo.CadGeos.v2.CadType.CastToDbl(cntGridYs.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero);
      CommonSet.mGriglia.mgrid_dot = Math.Round(
            RalneVo.CadGeos.v2.CadType.CastToDbl(cntGridDot.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero);

      // Steps are limited to 1 to 1000 and the dot to 1 to 200, the same numbers ImpostaViste used
      // as control limits.
      CommonSet.mGriglia.mgrid_stepX = CommonSet.TestRange(CommonSet.mGriglia.mgrid_stepX, 1d, 1000d);
      CommonSet.mGriglia.mgrid_stepY = CommonSet.TestRange(CommonSet.mGriglia.mgrid_stepY, 1d, 1000d);
      CommonSet.mGriglia.mgrid_dot = CommonSet.TestRange(CommonSet.mGriglia.mgrid_dot, 1d, 200d);

      // These checks guarantee each step and the dot size is at least 1 after TestRange, whatever
      // TestRange returned.
      if (CommonSet.mGriglia.mgrid_stepX < 1) CommonSet.mGriglia.mgrid_stepX = 1;
      if (CommonSet.mGriglia.mgrid_stepY < 1) CommonSet.mGriglia.mgrid_stepY = 1;
      if (CommonSet.mGriglia.mgrid_dot < 1) CommonSet.mGriglia.mgrid_dot = 1;

      CommonSet.mGriglia.mgrid_trim = cntGridTrim.Checked;
      // Mode defaults to 0 and is then taken from the first checked button among modes 1 to 4 in
      // that order.
      CommonSet.mGriglia.mgrid_mode = 0;
      if (cntGridMode1.Checked) CommonSet.mGriglia.mgrid_mode = 1;
      else if (cntGridMode2.Checked) CommonSet.mGriglia.mgrid_mode = 2;
      else if (cntGridMode3.Checked) CommonSet.mGriglia.mgrid_mode = 3;
      else if (cntGridMode4.Checked) CommonSet.mGriglia.mgrid_mode = 4;

      CommonSet.mGrigliaPnt.mIsGridPnt = cntGridP.Checked;
      // The point-grid dot is unscaled, rounded and clamped to 1 to 200 like the main grid dot.
      CommonSet.mGrigliaPnt.mgrid_dot = Math.Round(
            RalneVo.CadGeos.v2.CadType.CastToDbl(cntGridDotP.Value, 0) / convFatt, 2, MidpointRounding.AwayFromZero);

      CommonSet.mGrigliaPnt.mgrid_dot = CommonSet.TestRange(CommonSet.mGrigliaPnt.mgrid_dot, 1d, 200d);

      // Point-grid mode defaults to 1 (cntGridModeP0) when none of P1 to P3 is checked, mirroring
      // the offset used on load.
      CommonSet.mGrigliaPnt.mgrid_mode = 1;
      if (cntGridModeP1.Checked) CommonSet.mGrigliaPnt.mgrid_mode = 2;
      else if (cntGridModeP2.Checked) CommonSet.mGrigliaPnt.mgrid_mode = 3;
      else if (cntGridModeP3.Checked) CommonSet.mGrigliaPnt.mgrid_mode = 4;

      CommonSet.mViewRules = cntDrawRules.Checked;

      CommonSet.mTextureStyle = cntTextureStyle.Checked;
      // The selected texture values are stored as strings via CastStFromObj; ImpostaViste later
      // looks them up by that name in the textures folder.
      CommonSet.mTexturePanel = RalneVo.CadGeos.v2.CadType.CastStFromObj(cntTexturePanel.Value);
      CommonSet.mTextureFace = RalneVo.CadGeos.v2.CadType.CastStFromObj(cntTextureFace.Value);

      // Pixel settings are read as integers and checked by TestRange against their own setting.
      // The maximum click value is set after the minimum so it can be compared with the final
      // minimum: for example, min 5 and max 3 store max as 5.
      CommonSet.mPixelMove.num_value = CommonSet.TestRange(RalneVo.CadGeos.v2.CadType.CastToInt(cntPixelMove.Value, 1), ref CommonSet.mPixelMove);
      CommonSet.mPixelClicMin.num_value = CommonSet.TestRange(RalneVo.CadGeos.v2.CadType.CastToInt(cntClicMin.Value, 1), ref CommonSet.mPixelClicMin);
      CommonSet.mPixelClicMax.num_value = CommonSet.TestRange(RalneVo.CadGeos.v2.CadType.CastToInt(cntClicMax.Value, 1), ref CommonSet.mPixelClicMax);
      if (CommonSet.mPixelClicMax.num_value < CommonSet.mPixelClicMin.num_value) {
        CommonSet.mPixelClicMax.num_value = CommonSet.mPixelClicMin.num_value;
      }
    }
    #endregion

  }

}
