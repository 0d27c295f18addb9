/*
 * Converts part and sheet outlines into offset nesting contours, and reads path elements from XML
 * into point lists. OffsetTree walks a list of Polygon entries. For each one it finds the owning
 * part (source not negative) or sheet (negative source) in _pjData and derives an offset distance
 * from the requested distance, half the tool diameter and the overrun settings. It then runs the
 * Clipper offsetter on the outline, its extra paths and its children, writing the results back
 * into the same Polygon objects. LeggiPathElement is called once per XML element of a path and
 * carries the previous point, a started flag and the growing point list through its ref
 * parameters, so elements must be passed in path order.
 */
using System;
using System.Collections.Generic;
using RalneVo.ClassCommon;
using RalneVo.ClsShape.CadClipper;
using RalneVo.CadGeos.v2;
using System.Xml;

namespace RalneVo.ClsShape.CadShapeDef
{
  internal partial class ClassDataShape
  {

    /// <summary>
    /// Offsets every polygon in place. The sign of dist is ignored because direction is chosen per
    /// polygon: outlines whose source is above 0 grow and their holes shrink, while the others
    /// shrink and their holes grow. Clipper works on integer coordinates, so every distance is
    /// multiplied by config.clipperScale before Execute. A null or empty list returns at once, and
    /// a polygon whose source id is found in neither m_parts nor m_bin is left unchanged.
    /// </summary>
    private void OffsetTree(ref List<Polygon> list, double dist)
    {
      double normDist = Math.Abs(dist);
      if (list == null || list.Count == 0)
      {
        return;
      }
      // One offsetter is reused for every path, so each Execute is followed by Clear to keep paths
      // of one step out of the next. The curve tolerance is scaled like the coordinates.
      ClipperOffset co = new ClipperOffset(_pjData.config.miterLimit, _pjData.config.curveTolerance * _pjData.config.clipperScale);
      List<List<IntPoint>> points = null;
      IntRect rect = new IntRect();
      double dr = 0.0, dr1 = 0.0, dr2 = 0.0, dr3 = 0.0, dr4 = 0.0;
      int id, id1;
      int index;

      // Half of the overrun border, divided by 25.4 (millimetres per inch) when config.unit is
      // positive.
      double overrunBorder = _pjData.m_overrunBorder * 0.5;
      if (_pjData.config.unit > 0)
      {
        overrunBorder /= 25.4;
      }

      // Subtracted from a part's tool overrun and added to a sheet's, so it cushions both sides of
      // the contact.
      double overrunTolerance = Math.Max(_pjData.config.curveTolerance, overrunBorder);

      for (int n = 0; n < list.Count; n++)
      {
        id = n;
        int source = list[id].source;
        short group = list[id]._group;
        // The polygon's _group must be present in m_allGroup, because groupIndex is used directly
        // as an index below.
        int groupIndex = _pjData.m_allGroup.FindIndex(delegate(SingleGroup x) { return x._group == group; });

        bool isOverrunPolygon = _pjData.m_overrunPolygon;
        bool isOverrunSheet = _pjData.m_overrunSheet;
        // Overrun applies only to groups with config.isPartTool. For the others both flags are
        // cleared, which sends sheets to the plain tolerance and border branch.
        if (!_pjData.m_allGroup[groupIndex].config.isPartTool)
        {
          isOverrunPolygon = isOverrunSheet = false;
        }

        dr = normDist;
        dr1 = normDist;
        JoinType joinType = JoinType.jtRound;
        JoinType joinTypeCh = JoinType.jtRound;
        bool isRectangular = false;
        double overrunTool = 0.0, overrunSheet = 0.0;

        if (list[id].source >= 0)
        {
          id1 = _pjData.m_parts.FindIndex(delegate(OnePart x) { return x.id == source; });
          if (id1 < 0)
          {
            continue;
          }
          
          // Example: min_fiTool 6 and overrunTolerance 0.5 give overrunTool 2.5 and overrunSheet
          // 3. A tolerance of 4 would give -1, which is clamped to 0.
          if (isOverrunPolygon)
          {
            overrunTool = _pjData.m_allGroup[groupIndex].config.min_fiTool * 0.5 - overrunTolerance;
            if (overrunTool <= 0.0)
            {
              overrunTool = 0.0;
            }
            overrunSheet = _pjData.m_allGroup[groupIndex].config.min_fiTool * 0.5;            
          }          
          
          // A set _joinType selects miter joins for this part's outline; otherwise joins are
          // round.
          joinType = _pjData.m_parts[id1].points._pointsTec._joinType ? JoinType.jtMiter : JoinType.jtRound;
          if (_pjData.m_allGroup[groupIndex].config.isPartTool)
          {
            // The outline grows by dist plus half the part's tool diameter, minus the allowed
            // overrun. For example, dist 1, _fiTec 10 and overrunTool 2.5 give 3.5. For a part
            // already offset once (_useEcordal), a small positive result is raised to
            // curveTolerance, and a negative one becomes 0.
            dr += 0.5 * _pjData.m_parts[id1].points._pointsTec._fiTec - overrunTool;
            if (dr > _pjData.config.eps_quote && dr < _pjData.config.curveTolerance && _pjData.m_parts[id1]._useEcordal)
            {
              dr = _pjData.config.curveTolerance;
            }
            else if (dr <= 0.0)
            {
              dr = 0.0;
            }
          }
          else
          {
            // Without tool compensation dr stays |dist|, raised to curveTolerance for parts
            // already offset once.
            if (dr < _pjData.config.curveTolerance && _pjData.m_parts[id1]._useEcordal)
            {
              dr = _pjData.config.curveTolerance;
            }
          }
        }
        else
        {
          id1 = _pjData.m_bin.FindIndex(delegate(OnePart x) { return x.id == source; });
          if (id1 < 0)
          {
            continue;
          }

          // With exactly one overrun flag set, overrunTool starts at half min_fiTool and is
          // negated for sheet overrun. Example: min_fiTool 6, sheet overrun, border 1 and
          // tolerance 1 give overrunTool -3, then overrunSheet -2, then overrunTool -2.
          if (isOverrunPolygon != isOverrunSheet)
          {
            overrunTool = _pjData.m_allGroup[groupIndex].config.min_fiTool * 0.5;
            if (isOverrunSheet)
            {
              overrunTool = -overrunTool;
            }
            overrunSheet = overrunTool + overrunBorder;
            overrunTool += overrunTolerance;
          }
          else
          {
            // With neither flag or both flags set, only tolerance and border widen the sheet
            // margin.
            overrunTool = overrunTolerance;
            overrunSheet = overrunBorder;
          }
          
          // A rectangular sheet gets one distance per side (left, right, bottom, top). Each is at
          // least the configured border and at least half the sheet tool plus overrunSheet.
          if (_pjData.m_bin[id1]._isRectangle)
          {
            isRectangular = true;
            dr1 = Math.Max(_pjData.config.borderL, 0.5 * _pjData.m_bin[id1].points._pointsTec._fiTec + overrunSheet);
            dr2 = Math.Max(_pjData.config.borderR, 0.5 * _pjData.m_bin[id1].points._pointsTec._fiTec + overrunSheet);
            dr3 = Math.Max(_pjData.config.borderB, 0.5 * _pjData.m_bin[id1].points._pointsTec._fiTec + overrunSheet);
            dr4 = Math.Max(_pjData.config.borderT, 0.5 * _pjData.m_bin[id1].points._pointsTec._fiTec + overrunSheet);
          }
          // General sheet inset: sheets already offset once add overrunTool, the others add
          // overrunSheet. It is computed for rectangles too, because the extra paths below use dr.
          dr = Math.Max(normDist, 0.5 * _pjData.m_bin[id1].points._pointsTec._fiTec + (_pjData.m_bin[id1]._useEcordal ? overrunTool : overrunSheet));
        }

        points = new List<List<IntPoint>>();
        // Non-rectangular outlines are offset only when dr is larger than eps_quote. A source
        // above 0 grows the outline; otherwise it shrinks.
        if (!isRectangular && Math.Abs(dr) > _pjData.config.eps_quote)
        {
          co.AddPath(list[id].points, joinType, EndType.etClosedPolygon);
          if (list[id].source > 0)
          {
            co.Execute(ref points, dr * _pjData.config.clipperScale);
          }
          else
          {
            co.Execute(ref points, -dr * _pjData.config.clipperScale);
          }
          co.Clear();
        }
        else if (isRectangular)
        {
          // The rectangle is rebuilt from the outline's scaled bounding box, moving each side by
          // its own distance. For example, left 0 and right 1000 with scaled dr1 20 and dr2 30
          // give x from 20 to 970.
          if (Math.Abs(dr1) > _pjData.config.eps_quote || Math.Abs(dr2) > _pjData.config.eps_quote ||
           Math.Abs(dr3) > _pjData.config.eps_quote || Math.Abs(dr4) > _pjData.config.eps_quote)
          {
            points.Add(new List<IntPoint>());
            rect = ClipperBase.GetBounds(list[id].points);
            dr1 *= _pjData.config.clipperScale;
            dr2 *= _pjData.config.clipperScale;
            dr3 *= _pjData.config.clipperScale;
            dr4 *= _pjData.config.clipperScale;
            points[0].Add(new IntPoint(rect.left + dr1, rect.bottom + dr3));
            points[0].Add(new IntPoint(rect.right - dr2, rect.bottom + dr3));
            points[0].Add(new IntPoint(rect.right - dr2, rect.top - dr4));
            points[0].Add(new IntPoint(rect.left + dr1, rect.top - dr4));
          }
        }
        // Clipper may return several paths. The first replaces the outline and the rest stay in
        // points to become extra paths below. Setting _useEcordal makes later passes over this
        // part or sheet raise tiny distances to curveTolerance.
        if (points != null && points.Count > 0)
        {
          list[id].points = new List<IntPoint>(points[0]);
          if (points.Count == 1)
          {
            points.Clear();
          }
          else
          {
            points.RemoveAt(0);
          }
          if (list[id].source >= 0)
          {
            _pjData.m_parts[id1]._useEcordal = true;
          }
          else
          {
            _pjData.m_bin[id1]._useEcordal = true;
          }
        }
        else
        {
          points = new List<List<IntPoint>>();
        }

        // Existing extra paths are offset by the same dr and then replaced. With miter joins the
        // offset is done in two half steps, the second with round joins, so the corners come out
        // rounded; for example, dr 4 runs two offsets of 2.
        if (Math.Abs(dr) > _pjData.config.eps_quote && list[id].AreAdded)
        {
          List<List<IntPoint>> pointsEnd = new List<List<IntPoint>>();
          for (index = 0; index < list[id].pointsAdded.Count; index++)
          {
            co.AddPath(list[id].pointsAdded[index], joinType, EndType.etClosedPolygon);
            if (joinType == JoinType.jtRound)
            {
              if (list[id].source > 0)
              {
                co.Execute(ref pointsEnd, dr * _pjData.config.clipperScale);
              }
              else
              {
                co.Execute(ref pointsEnd, -dr * _pjData.config.clipperScale);
              }
            }
            else
            {
              co.Execute(ref pointsEnd, dr * 0.5 * _pjData.config.clipperScale);
              if (pointsEnd != null && pointsEnd.Count > 0)
              {
                co.Clear();
                co.AddPaths(pointsEnd, JoinType.jtRound, EndType.etClosedPolygon);
                pointsEnd = new List<List<IntPoint>>();
                co.Execute(ref pointsEnd, dr * 0.5 * _pjData.config.clipperScale);
              }
            }
            co.Clear();
            if (pointsEnd != null && pointsEnd.Count > 0)
            {
              points.AddRange(pointsEnd);
            }
            pointsEnd.Clear();
          }
          list[id].pointsAdded.Clear();
        }
        
        // Leftover outline pieces and offset extra paths become the polygon's extra paths.
        // pointsAdded is cleared above only when dr was significant; otherwise the new pieces are
        // appended to the old ones.
        if (points != null && points.Count > 0)
        {
          list[id].AssignAdded(true);
          list[id].pointsAdded.AddRange(points);
          points.Clear();
          if (list[id].source >= 0)
          {
            _pjData.m_parts[id1]._useEcordal = true;
          }
          else
          {
            _pjData.m_bin[id1]._useEcordal = true;
          }
        }
        points = null;
        // Children are offset opposite to their outline: for source above 0 they shrink, otherwise
        // they grow. A hole therefore narrows in a grown part and widens in a shrunk sheet.
        if (list[id].AreChildren(false))
        {

          for (index = 0; index < list[id].children.Count; index++)
          {
            joinTypeCh = joinType;
            dr1 = normDist;
            if (list[id].source >= 0)
            {
              // A part child uses the tech entry at the same index when one exists, with the same
              // tool, overrun and clamping rules as the outline. Without such an entry it reuses
              // the outline's dr.
              if (_pjData.m_parts[id1].children != null && _pjData.m_parts[id1].children.Count > index)
              {
                joinTypeCh = _pjData.m_parts[id1].children[index]._pointsTec._joinType ? JoinType.jtMiter : JoinType.jtRound;
                if (_pjData.m_allGroup[groupIndex].config.isPartTool)
                {
                  dr1 += 0.5 * _pjData.m_parts[id1].children[index]._pointsTec._fiTec - overrunTool;
                  if (dr1 < _pjData.config.curveTolerance && _pjData.m_parts[id1]._useChEcordal)
                  {
                    dr1 = _pjData.config.curveTolerance;
                  }
                  else if (dr1 <= 0.0)
                  {
                    dr1 = 0.0;
                  }
                }
                else
                {
                  if (dr1 < _pjData.config.curveTolerance && _pjData.m_parts[id1]._useChEcordal)
                  {
                    dr1 = _pjData.config.curveTolerance;
                  }
                }
              }
              else
              {
                dr1 = dr;
              }
            }
            else
            {
              // A sheet child uses half of its own tool diameter, or of the sheet's, and adds
              // overrunTool only when that is positive. For example, _fiTec 8 and overrunTool 1.5
              // give 5.5.
              if (_pjData.m_bin[id1].children != null && _pjData.m_bin[id1].children.Count > index)
              {
                dr1 = 0.5 * _pjData.m_bin[id1].children[index]._pointsTec._fiTec;
              }
              else
              {
                dr1 = 0.5 * _pjData.m_bin[id1].points._pointsTec._fiTec;
              }
              if (overrunTool > 0.0)
              {
                dr1 += Math.Abs(overrunTool);
              }
            }
            points = new List<List<IntPoint>>();
            if (Math.Abs(dr1) > _pjData.config.eps_quote)
            {
              co.AddPath(list[id].children[index], joinTypeCh, EndType.etClosedPolygon);
              // Round joins offset once by the full dr1. Miter joins use two half steps, the
              // second round, as for the extra paths.
              if (joinTypeCh == JoinType.jtRound)
              {
                if (list[id].source > 0)
                {
                  co.Execute(ref points, -dr1 * _pjData.config.clipperScale);
                }
                else
                {
                  co.Execute(ref points, dr1 * _pjData.config.clipperScale);
                }
              }
              else
              {
                if (list[id].source > 0)
                {
                  co.Execute(ref points, -dr1 * 0.5 * _pjData.config.clipperScale);
                }
                else
                {
                  co.Execute(ref points, dr1 * 0.5 * _pjData.config.clipperScale);
                }

                if (points != null && points.Count > 0)
                {
                  co.Clear();
                  co.AddPaths(points, JoinType.jtRound, EndType.etClosedPolygon);
                  points = new List<List<IntPoint>>();
                  if (list[id].source > 0)
                  {
                    co.Execute(ref points, -dr1 * 0.5 * _pjData.config.clipperScale);
                  }
                  else
                  {
                    co.Execute(ref points, dr1 * 0.5 * _pjData.config.clipperScale);
                  }
                }
              }
              co.Clear();
            }

            // Only the first resulting path replaces the child, and the Clear below drops any
            // others. _useChEcordal records that children of this part or sheet were offset.
            if (points != null && points.Count > 0)
            {
              list[id].children[index] = new List<IntPoint>(points[0]);
              if (list[id].source >= 0)
              {
                _pjData.m_parts[id1]._useChEcordal = true;
              }
              else
              {
                _pjData.m_bin[id1]._useChEcordal = true;
              }
            }
            points.Clear();
          }
        }
      }
    }

    /// <summary>
    /// Add elementi XML
    /// </summary>
    private bool LeggiPathElement(XmlNode curPoint, double fiTool, ref bool isPre, ref double qx0, ref double qy0, ref OneListDoublePoint points, ref int infoElement)
    {
      // Each call consumes one element node: a bare start point, an arc, a curve linearized from
      // two extra attributes, or a straight segment. Every true return leaves qx0/qy0 at the
      // element's end point and isPre set, so the next call starts from there. The return is false
      // only for a null node or one lacking both coordinate attributes.
      double[,] arr = null;
      double cOX_ = 0.0, cOY_ = 0.0, distance = 0.0, dx = 0.0, dy = 0.0;
      // The chord tolerance shrinks when conv_fat is above 1.5; for example, curveTolerance 0.1
      // and conv_fat 2 give 0.05.
      double ecordal = _pjData.config.curveTolerance;
      
      if (_pjData.config.conv_fat > 1.5) {
        ecordal /= _pjData.config.conv_fat;
      }
      
      // Stays 0 for plain points and segments. It is 1 for an arc or linearized curve and 2 for a
      // full circle.
      infoElement = 0;

      if (curPoint == null)
      {
        return false;
      }

      if (ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(452)) == string.Empty &&
        ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(458)) == string.Empty)
      {
        return false;
      }

      // A missing coordinate defaults to the previous point, so an element giving only one
      // coordinate moves along one axis.
      double b3perX_ = CadType.CastToDbl(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(452)), qx0), b3perY_ = CadType.CastToDbl(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(458)), qy0);

      // The first element of a path only records the start point.
      if (!isPre)
      {
        points.Add(new DoublePoint(b3perX_, b3perY_));
        qx0 = b3perX_;
        qy0 = b3perY_;
        isPre = true;
        return true;
      }

      // iarc acts as a bit mask: 1 when the attribute read into cOX_ is present, 2 for the one
      // read into cOY_, 3 for both.
      int dxf_ = 0, icentro = 0, iarc = 0;

      if (ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(2382)) != string.Empty)
      {
        iarc++;
      }

      if (ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(2388)) != string.Empty)
      {
        iarc += 2;
      }

      if (iarc > 0)
      {
        // A missing centre coordinate falls back to the previous point's.
        cOX_ = CadType.CastToDbl(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(2382)), qx0);
        cOY_ = CadType.CastToDbl(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(2388)), qy0);
        dxf_ = CadType.CastToInt(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(2394)), 0, 0, 1);
        CAD_ARC3D arc;
        arc = new CAD_ARC3D();
        arc.ArcSet(qx0, qy0, 0.0, b3perX_, b3perY_, 0.0, cOX_, cOY_, (short)dxf_);
        bool isCircle = false;
        // With both centre coordinates, the radii from start and end are compared. Either radius
        // near zero sets dxf_ to -1, as do unequal radii that ArcAdjust cannot fix, and the
        // element becomes a straight segment. Equal radii reach ArcAdjust only in the last branch.
        if (iarc == 3)
        {
          distance = CadGeo.GeoDistancePntToPnt(qx0, qy0, cOX_, cOY_);
          dx = CadGeo.GeoDistancePntToPnt(b3perX_, b3perY_, cOX_, cOY_);
          if (distance <= _pjData.config.eps_quote || dx <= _pjData.config.eps_quote)
          {
            dxf_ = -1;
          }
          else if (Math.Abs(distance - dx) > _pjData.config.eps_quote && !CadArc.ArcAdjust(ref arc, ref isCircle))
          {
            dxf_ = -1;
          }
          else
          {
            CadArc.ArcAdjust(ref arc, ref isCircle);
          }

        }
        else if (iarc > 0)
        {
          CAD_PNT3D sp = new CAD_PNT3D(qx0, qy0, 0.0), ep = new CAD_PNT3D(b3perX_, b3perY_, 0.0);
          iarc = iarc == 1 ? CadArc.ArcTwoPtiAscCentreWise(sp, ep, cOX_, (short)dxf_, ref arc) : CadArc.ArcTwoPtiOrdCentreWise(sp, ep, cOY_, (short)dxf_, ref arc);
          if (iarc == 0)
          {
            dxf_ = -1;
          }
          else if (CadGeo.GeoDistancePntToPnt(CAD_PLANE.PLANE_XY, arc.sp, arc.ep) <= _pjData.config.eps_quote)
          {
            isCircle = true;
          }
        }
        if (dxf_ >= 0)
        {
          // distance becomes GeoLengthCordal's length for ecordal at this radius, and dy becomes
          // the sweep times the radius. The arc is linearized when dy exceeds distance or the
          // converted sweep exceeds 45. Otherwise, or when linearization yields three rows or
          // fewer, control falls through to the straight segment at the end.
          distance = CadGeo.GeoLengthCordal(ecordal, arc.rad);
          CadGeo.GeoAngleArc(CAD_ANGLE.ANGLE_IN_DEG_POSITIVE, arc, ref dx);
          dy = dx * arc.rad;
          dx = CadGeo.GeoAngle(CAD_ANGLE.ANGLE_IN_DEG_POSITIVE, CAD_ANGLE.ANGLE_SIGNED, dx);
          infoElement = isCircle ? 2 : 1;
          if (dx > 45.0 || dy > distance)
          {
            dxf_ = 1;
            distance = ecordal;
            // The circle's four axis points, in order: left, right, bottom, top.
            CAD_PNT2D[] square = new CAD_PNT2D[4];
            square[0].PntSet(arc.cp.x - arc.rad, arc.cp.y);
            square[1].PntSet(arc.cp.x + arc.rad, arc.cp.y);
            square[2].PntSet(arc.cp.x, arc.cp.y - arc.rad);
            square[3].PntSet(arc.cp.x, arc.cp.y + arc.rad);
            if (CadGeo.GeoLinearizeArc(arc, (short)dxf_, distance, _pjData.config.eps_quote, ref arr) > 0 && arr != null && arr.GetLength(0) > 3)
            {
              // qx0/qy0 take the arc end before the loop, because b3perX_/b3perY_ are reused for
              // each row. The start vertex added by the previous call is replaced by the first
              // linearized row.
              qx0 = b3perX_;
              qy0 = b3perY_;
              isPre = true;
              points.RemoveAt(points.Count - 1);
              points.Add(new DoublePoint(arr[1, 0], arr[1, 1]));
              iarc = arr.GetLength(0);
              for (dxf_ = 2; dxf_ < iarc; dxf_++)
              {
                b3perX_ = arr[dxf_, 0];
                b3perY_ = arr[dxf_, 1];
                icentro = 0;
                // For each new segment this loop looks for an axis crossing. A sign change against
                // cp.y picks the nearer of left and right; a sign change against cp.x picks the
                // nearer of bottom and top. A quadrant point within 2*eps of the previous vertex
                // takes that vertex's place, one near the new vertex replaces it, and otherwise it
                // is inserted between them, so the polygon passes through the circle's extreme
                // points.
                for (; icentro < 4; icentro++)
                {
                  if (icentro >= 2 && (b3perX_ - square[icentro].x) * (arr[dxf_ - 1, 0] - square[icentro].x) < 0)
                  {
                    icentro = Math.Abs(square[2].y - b3perY_) < Math.Abs(square[3].y - b3perY_) ? 2 : 3;
                  }
                  else if (icentro < 2 && (b3perY_ - square[icentro].y) * (arr[dxf_ - 1, 1] - square[icentro].y) < 0)
                  {
                    icentro = Math.Abs(square[0].x - b3perX_) < Math.Abs(square[1].x - b3perX_) ? 0 : 1;
                  }
                  else
                  {
                    continue;
                  }
                  if (CadGeo.GeoDistancePntToPnt(arr[dxf_ - 1, 0], arr[dxf_ - 1, 1], square[icentro].x, square[icentro].y) <= _pjData.config.eps_quote * 2.0)
                  {
                    points.RemoveAt(points.Count - 1);
                    b3perX_ = square[icentro].x;
                    b3perY_ = square[icentro].y;
                  }
                  else if (CadGeo.GeoDistancePntToPnt(b3perX_, b3perY_, square[icentro].x, square[icentro].y) <= _pjData.config.eps_quote * 2.0)
                  {
                    b3perX_ = square[icentro].x;
                    b3perY_ = square[icentro].y;
                  }
                  else
                  {
                    points.Add(new DoublePoint(square[icentro].x, square[icentro].y));
                  }

                  // The used quadrant point is moved ten radii away, so no later segment crosses
                  // it or picks it again; at most one is handled per segment.
                  square[icentro].PntSet(arc.cp.x - arc.rad * 10.0, arc.cp.y - arc.rad * 10.0);
                  break;
                }
                points.Add(new DoublePoint(b3perX_, b3perY_));
              }
              arr = null;
              return true;
            }
          }
        }
      }
      else if (ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(4368)) != string.Empty &&
       ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(4376)) != string.Empty)
      {

        // Both values default to 0 and are passed with the segment, 100 and ecordal to
        // GeoLinearizeLin. Rows from index 2 are appended until one lies within eps of the end
        // point.
        cOX_ = CadType.CastToDbl(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(4368)), 0.0);
        cOY_ = CadType.CastToDbl(ClassUtily.LeggiAttributo(curPoint, KAAC.DecodeString(4376)), 0.0);
        CAD_LINE2D retta = new CAD_LINE2D(qx0, qy0, b3perX_, b3perY_);
        if (CadGeo.GeoLinearizeLin(CAD_ANGLE.ANGLE_IN_DEG_POSITIVE, retta, cOX_, cOY_, 100, ecordal, ref arr) > 0 && arr != null && arr.GetLength(0) > 3)
        {
          qx0 = b3perX_;
          qy0 = b3perY_;
          isPre = true;
          iarc = arr.GetLength(0);
          for (dxf_ = 2; dxf_ < iarc; dxf_++)
          {
            b3perX_ = arr[dxf_, 0];
            b3perY_ = arr[dxf_, 1];
            points.Add(new DoublePoint(b3perX_, b3perY_));
            if (Math.Abs(b3perX_ - qx0) <= _pjData.config.eps_quote && Math.Abs(b3perY_ - qy0) <= _pjData.config.eps_quote)
            {
              break;
            }
          }
          arr = null;
          infoElement = 1;
          return true;
        }
      }
      // The squared length is compared with eps_quote, so a tiny move replaces the previous vertex
      // instead of adding a new one. For example, with eps 0.001 a move of 0.03 squares to 0.0009
      // and replaces it.
      dx = b3perX_ - qx0;
      dy = b3perY_ - qy0;
      dx = dx * dx + dy * dy;
      distance = dx > 0.0 ? Math.Sqrt(dx) : 0.0;
      if (dx <= _pjData.config.eps_quote)
      {
        points.RemoveAt(points.Count - 1);
      }
      points.Add(new DoublePoint(b3perX_, b3perY_));
      qx0 = b3perX_;
      qy0 = b3perY_;
      isPre = true;
      return true;
    }
  }
}
