/*
 * Moves one geometry row of the dataGeos grid between the grid cells, its arr_rowGeo entry and a
 * set of shared fields (stPars, nDirX, nQuadXY, nOnlyEdit, nExtrusion and the surface fields).
 * UpdateOneRow resets those shared fields and then, for a ticked row, fills them and the row's
 * side set from the cells. GetFromClipboad does the same reset and then refills them from a
 * '§'-separated text held in arrInMemory. ResettaRow returns a row's cells to their defaults and
 * re-initializes its entry with id 7 + row, the same id the paste path computes. ComponiStPnt and
 * SelectXYZSide turn stored row data into display text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using RalneVo.CadPiece.v2;
using RalneVo.CadSquare;
using RalneVo.CadTecno.v2;

namespace RalneVo.TaltaNo
{
  public partial class ctrlGeo : UserControl
  {
    /// <summary>
    /// Builds one &lt;p0&gt;, &lt;p1&gt;, &lt;p2&gt; block for each point of the side set, with k
    /// 0, 1 and 2 mapping to stP1, stP2 and stP3. A point with no mode text is emitted unchanged.
    /// Otherwise its x, y and z parts are read out and recombined according to the ';'-separated
    /// mode.
    /// </summary>
    private string ComponiStPnt(int nRow)
    {
      string res = string.Empty;
      for (short k = 0; k < 3; k++)
      {
        string st = (k == 1 ? arr_rowGeo[nRow].m_sideSet.stP2 : k == 0 ? arr_rowGeo[nRow].m_sideSet.stP1 : arr_rowGeo[nRow].m_sideSet.stP3).Trim();
        string md = (k == 1 ? arr_rowGeo[nRow].m_sideSet.stModeP2 : k == 0 ? arr_rowGeo[nRow].m_sideSet.stModeP1 : arr_rowGeo[nRow].m_sideSet.stModeP3).Trim();
        if (md == string.Empty)
          res += "<p" + k.ToString() + ">" + st + "</p>";
        else
          {
            string sx = string.Empty, sy = string.Empty, sz = string.Empty;
            CadStr.SbufToOneField(st, "x.X.", ", ", ref sx);
            CadStr.SbufToOneField(st, "y.Y.", ", ", ref sy);
            CadStr.SbufToOneField(st, "z.Z.", ", ", ref sz);
            bool based = true; string info = string.Empty, pss = string.Empty, pos = string.Empty;
            var trans = md.Split(';');
            // The first mode item picks the axis. O takes x with a z.Z. position tag, A takes y
            // with x.X., and L takes z with y.Y. Any other non-empty item clears based, which only
            // changes the layout of the third point, because the k < 2 test sends the first two
            // points down the based path anyway.
            if (trans.GetLength(0) > 0 && !string.IsNullOrEmpty(trans[0]))
            {
              based = false;
              if (trans[0] == "O")
              { based = true; info = sx.Trim(); pos = "z.Z."; }
              else
                if (trans[0] == "A")
                { based = true; info = sy.Trim(); pos = "x.X."; }
                else
                  if (trans[0] == "L")
                  { based = true; info = sz.Trim(); pos = "y.Y."; }
            }
            // C takes the third character of info and P the fourth, so info must be at least that
            // long. Example: mode "O;C;R" with x part "ab12" gives pss "1" and pos "z.Z.<t>∙</t>".
            // The block is then "ab12<t>∙</t>1<t>∙</t>z.Z.<t>∙</t><t>∙</t>" followed by sz.
            if (based || k < 2)
            {
              pss = "N";
              if (trans.GetLength(0) > 1 && !string.IsNullOrEmpty(trans[1]))
              {
                if (trans[1] == "C")
                  pss = info[2].ToString().ToUpperInvariant();
                else
                  if (trans[1] == "P")
                    pss = info[3].ToString().ToUpperInvariant();
              }
              // Third item R appends an extra separator after the position tag, and E wraps the
              // tag in parenthesis tags.
              if (trans.GetLength(0) > 2 && !string.IsNullOrEmpty(trans[2]))
              {
                if (trans[2] == "R")
                  pos += "<t>∙</t>";
                else
                  if (trans[2] == "E")
                    pos = "<t>(</t>" + pos + "<t>)</t>";
              }

            
              res += "<p" + k.ToString() + ">" + info + "<t>∙</t>" + pss + "<t>∙</t>" + pos + "<t>∙</t>" + sz + "</p>";
            }
            else
            {
              // Reached only for the third point when its first mode item is not O, A or L. The
              // defaults are info z.Z., pss y.Y. and no pos. Z, Y and X map to x.X., y.Y. and
              // z.Z., while MX, MY and MZ map to the iX, iY and iZ tags; unknown items keep the
              // defaults.
              info = "z.Z."; pss = "y.Y."; pos = string.Empty;
              if (trans[0] == "Z")
                info = "x.X.";
              else
                if (trans[0] == "Y")
                  info = "y.Y.";
                else
                  if (trans[0] == "X")
                    info = "z.Z.";
                  else
                    if (trans[0] == "MX")
                      info = "iX.iX.";
                    else
                      if (trans[0] == "MY")
                        info = "iY.iY.";
                      else
                        if (trans[0] == "MZ")
                          info = "iZ.iZ.";
              // A second item of O, A or L sets a pos tag, and that adds a trailing pos ∙ sz pair.
              // Without it the block ends after sy.
              if (trans.GetLength(0) > 1 && !string.IsNullOrEmpty(trans[1]))
              {
                if (trans[1] == "O")
                { pss = "z.Z."; pos = "x.X."; }
                else
                  if (trans[1] == "A")
                  { pss = "z.Z."; pos = "y.Y."; }
                  else
                    if (trans[1] == "L")
                    { pss = "x.X."; pos = "y.Y."; }
              }
              res += "<p" + k.ToString() + ">" + info + "<t>∙</t>" + sx + "<t>∙</t>" + pss + "<t>∙</t>" + sy;
              if (!string.IsNullOrEmpty(pos)) 
                res += "<t>∙</t>" + pos + "<t>∙</t>" + sz;
              res += "</p>";
            }
          }
      }
      return res;
    }
    /// <summary>
    /// Shows the row's status text in qidXYZ. The text is stripped of "XYZ: " and "&lt;bold&gt;"
    /// and measured in barGeo's font. If it fits the label width, the full m_stBAR is shown;
    /// otherwise only the stripped text. A negative row clears the text, and the image is cleared
    /// in every case.
    /// </summary>
    private void SelectXYZSide(int nRow)
    {
      if (nRow < 0)
        qidXYZ.Text = string.Empty;
      else
      {
        string info = arr_rowGeo[nRow].m_stBAR.Replace("XYZ: ", "").Replace("<bold>", "");
        SizeF w = Graphics.FromHwnd(barGeo.Handle).MeasureString(info, barGeo.Font);
        qidXYZ.Text = w.Width <= qidXYZ.Size.Width ? arr_rowGeo[nRow].m_stBAR : info;
      }
      qidXYZ.Image = null;
    }
    /// <summary>
    /// Copies a grid row into arr_rowGeo[nRow] and the shared fields. The shared fields are reset
    /// on every call, so bRes true or an unticked "c" cell returns false with them at their
    /// defaults. GetFromClipboad relies on this reset by passing true. Returns true only when the
    /// row was actually read.
    /// </summary>
    private bool UpdateOneRow(int nRow, bool bRes)
    {
      stPars = string.Empty;
      nDirX = 0;
      nQuadXY = 0;
      nOnlyEdit = 0;
      nExtrusion = 0;
      isCurved = false;
      isSurface = false;
      nSurfaceItems = 0;
      nSurfaceAxe = 0;
      if (bRes || !dataGeos["c", nRow].Value.CastToBool(false))
        return false;
      arr_rowGeo[nRow].m_sideSet.stName = dataGeos["name", nRow].Value.CastStFromObj();
      arr_rowGeo[nRow].m_sideSet.nIDRel = (short) dataGeos["selLink", nRow].Tag.CastToInt();
      // Link tags below 1, including the 0 that ResettaRow stores, become -1.
      if (arr_rowGeo[nRow].m_sideSet.nIDRel < 1)
        arr_rowGeo[nRow].m_sideSet.nIDRel = -1;
      arr_rowGeo[nRow].m_sideSet.nOrZ = (bool)dataGeos["orz", nRow].Value ? (short)1 : (short)0;
      arr_rowGeo[nRow].m_sideSet.stDimS = dataGeos["dimS", nRow].Value.CastStFromObj();
      isCurved = arr_rowGeo[nRow].m_sideCurved;
      nSurfaceItems = (short)dataGeos["xyz", nRow].Tag.CastToInt();
      isSurface = nSurfaceItems > 0;
      nSurfaceAxe = arr_rowGeo[nRow].m_axeSURF;
      // Only non-empty geo cells up to CommonSet.mGeoParam are packed. For example, geo1 "10" and
      // geo3 "5" with geo2 empty give "#1=10;#3=5;".
      if (CommonSet.mGeoParam >= 1)
        for (int k = 1; k <= CommonSet.mGeoParam; k++)
        {
          if (!string.IsNullOrEmpty(dataGeos["geo" + k.ToString(), nRow].Value.CastStFromObj()))
            stPars += "#" + k.ToString() + "=" + dataGeos["geo" + k.ToString(), nRow].Value.CastStFromObj() + ";";
        }
      // dirX holds "sign;quadrant", as in the "-;0" default set by ResettaRow. "+;2" gives nDirX 1
      // and nQuadXY 2. Any other sign leaves nDirX 0, and an unparsable quadrant leaves nQuadXY 0.
      string info = dataGeos["dirX", nRow].Value.CastStFromObj();
      if (!string.IsNullOrEmpty(info))
      {
        var trans = info.Split(new[] { ';' }, 2);
        if (trans[0] == "+")
          nDirX = 1;
        Int16.TryParse(trans[1], out nQuadXY);
      }
      nOnlyEdit = dataGeos["onlyView", nRow].Value.CastToBool(false) ? (short)1 : (short)0;
      // nExtrusion is 0 with "invert" unticked, 1 with it ticked, and 3 when "bordEx" is also
      // ticked. "bordEx" alone has no effect.
      nExtrusion = dataGeos["invert", nRow].Value.CastToBool(false) ? (short)1 : (short)0;
      if (nExtrusion > 0 && dataGeos["bordEx", nRow].Value.CastToBool(false))
        nExtrusion += 2;
      return true;
    }
    /// <summary>
    /// Returns every cell of the row to its empty default, restores each geo tooltip to "#k" and
    /// re-initializes the row entry. Geo cells are cleared up to CadPezzo.MaxSideParam, whereas
    /// UpdateOneRow reads them up to CommonSet.mGeoParam.
    /// </summary>
    private void ResettaRow(int nRow)
    {
      dataGeos["c", nRow].Value = false;
      dataGeos["c", nRow].Tag = string.Empty;
      dataGeos["star", nRow].Value = false;
      dataGeos["onlyView", nRow].Value = false;
      dataGeos["invert", nRow].Value = false;
      dataGeos["bordEx", nRow].Value = false;
      dataGeos["name", nRow].Value = string.Empty;
      dataGeos["dirX", nRow].Value = "-;0";
      dataGeos["orz", nRow].Value = false;
      dataGeos["dimS", nRow].Value = string.Empty;
      dataGeos["dimS", nRow].ErrorText = string.Empty;
      dataGeos["selLink", nRow].Value = imageList1.Images["imgLinkSide"];
      dataGeos["selLink", nRow].Tag = (short)0;
      dataGeos["xyz", nRow].Value = string.Empty;
      dataGeos["xyz", nRow].ErrorText = string.Empty;
      dataGeos["xyz", nRow].Tag = (short)0;
      dataGeos["xyz", nRow].ErrorText = string.Empty;
      for (int k = 1; k <= CadPezzo.MaxSideParam; k++)
      {
        dataGeos["geo" + k.ToString(), nRow].Value = string.Empty;
        dataGeos["geo" + k.ToString(), nRow].ErrorText = string.Empty;
        dataGeos["geo" + k.ToString(), nRow].ToolTipText = "#" + k.ToString();
      }
      // Row ids are offset by 7, so row 0 gets id 7. GetFromClipboad computes the same value as
      // row + 1 + 6.
      short id = (short)(7 + nRow);
      arr_rowGeo[nRow].Initialize(id);
      dataGeos.Rows[nRow].ErrorText = string.Empty;
    }

    /// <summary>
    /// Restores a row from the text in arrInMemory[idxMemory, 0] and returns the target row, or -1
    /// when the text is unusable. bStateRow reports whether the text carried the "C!" item.
    /// </summary>
    private int GetFromClipboad(int nRowTable, int idxMemory, ref bool bStateRow)
    {
      bStateRow = false;
      // CRLF pairs are reduced to CR before splitting on '§', and empty items are dropped.
      var mem = arrInMemory[idxMemory, 0].Replace("\r\n", "\r").Split(new[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
      // The first item must be "N#" plus the source row index. For example, "N#3" is accepted only
      // if the grid has more than three rows.
      if (mem.Length == 0 || string.IsNullOrEmpty(mem[0]) || !mem[0].StartsWith("N#"))
        return -1;
      var row = CadType.CastToInt(mem[0].Substring(2), -1);
      if (row < 0 || row >= dataGeos.RowCount)
        return -1;
      // A non-negative nRowTable overrides the target row, but the stored index must still be in
      // range.
      if (nRowTable >= 0)
        row = nRowTable;
      short id = (short) (row + 1 + 6);

      // Passing true only resets the shared fields. The entry is then re-initialized, so any field
      // absent from the text keeps its default.
      UpdateOneRow(row, true);
      arr_rowGeo[row].Initialize(id);
      // Each item is matched by prefix in this order and sets one field. The flag items S-, O!,
      // ED-, EO-, EL-, EM-, EI-, EF- and ED! set their target to 1 or true whatever follows the
      // prefix. Unmatched items, including the N# item, are ignored, and a repeated item
      // overwrites the earlier one.
      foreach (var s in mem)
      {
        if (s.StartsWith("C!"))
          bStateRow = true;
        else          if (s.StartsWith("C-"))
          arr_rowGeo[row].m_sideSet.stName = s.Substring(2);
        else          if (s.StartsWith("S-"))
          nOnlyEdit = 1;
        else          if (s.StartsWith("D-"))
          nDirX = (short) CadType.CastToInt(s.Substring(2));
        else          if (s.StartsWith("Q-"))
          nQuadXY = (short) CadType.CastToInt(s.Substring(2));
        else          if (s.StartsWith("E-"))
          nExtrusion = (short) CadType.CastToInt(s.Substring(2));
        else          if (s.StartsWith("O!"))
          arr_rowGeo[row].m_sideSet.nOrZ = 1;
        else          if (s.StartsWith("V-"))
          arr_rowGeo[row].m_sideSet.stDimS = s.Substring(2);
        else          if (s.StartsWith("L-"))
          arr_rowGeo[row].m_sideSet.nIDRel = (short) CadType.CastToInt(s.Substring(2));
        else          if (s.StartsWith("P-"))
          stPars= s.Substring(2);
        else          if (s.StartsWith("XA-"))
          arr_rowGeo[row].m_sideSet.stP1 = s.Substring(3);
        else          if (s.StartsWith("XB-"))
          arr_rowGeo[row].m_sideSet.stP2 = s.Substring(3);
        else          if (s.StartsWith("XC-"))
          arr_rowGeo[row].m_sideSet.stP3 = s.Substring(3);
        else          if (s.StartsWith("XA_D-"))
          arr_rowGeo[row].m_sideSet.stModeP1 = s.Substring(5);
        else          if (s.StartsWith("XB_D-"))
          arr_rowGeo[row].m_sideSet.stModeP2 = s.Substring(5);
        else          if (s.StartsWith("XC_D-"))
          arr_rowGeo[row].m_sideSet.stModeP3 = s.Substring(5);
        else          if (s.StartsWith("EE-"))
          arr_rowGeo[row].m_sideSet.stCurveRad = s.Substring(3);
        else          if (s.StartsWith("ED-"))
          arr_rowGeo[row].m_sideSet.nCurvePl = 1;
        else          if (s.StartsWith("EO-"))
          arr_rowGeo[row].m_sideSet.nCurveZ = 1;
        else          if (s.StartsWith("EL-"))
          arr_rowGeo[row].m_sideSet.nCurveL = 1;
        else          if (s.StartsWith("EM-"))
          arr_rowGeo[row].m_sideSet.nCurveM = 1;
        else          if (s.StartsWith("EI-"))
          arr_rowGeo[row].m_sideSet.nIniTan = 1;
        else          if (s.StartsWith("EF-"))
          arr_rowGeo[row].m_sideSet.nOutTan = 1;
        else          if (s.StartsWith("ED!"))
          arr_rowGeo[row].m_sideCurved = true;
      }
      // Surface data is read only when "C!" was present and the second slot is not empty. C- gives
      // the item count, A- sets the axis to 1 in both the shared field and the row, and V- stores
      // the surface text.
      if (bStateRow && !string.IsNullOrEmpty(arrInMemory[idxMemory, 1]))
      {
        mem = arrInMemory[idxMemory, 1].Replace("\r\n", "\r").Split(new[] { '§' }, StringSplitOptions.RemoveEmptyEntries);
        // A second slot that splits into no items returns the row with isSurface still false.
        if (mem.Length == 0)
          return row;
        isSurface = true;
        foreach (var s in mem)
        {
          if (s.StartsWith("C-")) 
            nSurfaceItems = (short) CadType.CastToInt(s.Substring(2));
          else
            if (s.StartsWith("A-"))
              nSurfaceAxe = arr_rowGeo[row].m_axeSURF = 1;
          else
            if (s.StartsWith("V-"))
              arr_rowGeo[row].m_stSURF = s.Substring(2);
        }
      }
      return row;
    }
  }
}
