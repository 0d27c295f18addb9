/*
 * Loads a nesting project from the XML held in docXml into _pjData: option settings, sheets
 * ("bin") and parts ("part"), each with an outline and, for parts, optional holes ("child"). It
 * reads the children of the root element in two passes. The first pass reads only the unit option
 * and the sheet bounds, so it can pick conv_fat, and it stops at the first part. The second pass
 * reads all options and stores the sheets and parts, which must come after every sheet. It then
 * sets m_lastError, always releases the XML, clears the project on any error and otherwise stores
 * tool limits in the config.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using RalneVo.ClassCommon;
using RalneVo.ClsShape.GeometryUtil;
using RalneVo.ClsShape.CadClipper;
using RalneVo.CadGeos.v2;
using static RalneVo.CadSquare.CadMulti;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ClassDataShape
    {
        /// <summary>
        /// Returns true only when the document has at least one sheet, at least one part, at most
        /// 10000 pieces in total and no format error. A second call without a new docXml returns
        /// false, because docXml is set to null before returning.
        /// </summary>
        private bool GetParts()
        {
            // Clearing first means that even a missing document leaves no data from an earlier
            // load behind.
            ClearProject(!KeepSettings);
            _pjData.config.Initialize(false);

            if (docXml == null)
                return false;
            // Every early exit below that does not set its own code keeps this one, so a format
            // error reaches the final check as ERR_XMLINVALID.
            m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLINVALID;

            XmlNode rootNodeSquare = docXml.SelectSingleNode("/root-square");
            if (rootNodeSquare == null || string.IsNullOrEmpty(RalneVo.ClassCommon.ClassUtily.LeggiAttributo(rootNodeSquare, "type")))
                return false;

            // Filled only in the first pass with the union of all sheet bounds. It then selects
            // the conv_fat factor.
            RalneVo.ClsShape.GeometryUtil.Rect rectBound = new RalneVo.ClsShape.GeometryUtil.Rect(0, 0, 0, 0);
            XmlNode xNode, xNodeChild, xNodeChild2;
            int num;
            // The value -10 for the two minimum trackers means no value has been seen yet. The end
            // of the method treats anything below -1 as unset.
            double xP, yP, width, height, fiTool_min = -10, fiTool_max = 0, fiTool_min2 = -10;
            // Running total of pieces requested over all parts, checked against the 10000 limit at
            // the end.
            int effp = 0, temp_i = 0;
            bool nextChildren = true;
            bool nextIsChild = false;
            // Runs at most twice. The first pass has nextIsChild false and the second has it true.
            // Any error clears nextChildren and ends both loops.
            while (nextChildren)
            {
                // Declared inside the loop, so the rising-id checks for sheets (idMother) and
                // parts (idPart) start again in each pass.
                short idMother = 0, idPart = 0;
                bool hasChild = false, automaticInRectangle = false, automaticOptimize = false;

                // Each pass restarts from the first child of the root, so sheets are read twice:
                // once for bounds and once for storage.
                xNode = rootNodeSquare.FirstChild;
                while (xNode != null)
                {
                    if (xNode.NodeType != XmlNodeType.Element)
                    {
                        xNode = xNode.NextSibling;
                        continue;
                    }

                    if (xNode.Attributes == null)
                    {
                        xNode = xNode.NextSibling;
                        continue;
                    }

                    // Elements other than config, part and bin are ignored without error.
                    if (xNode.Name != "config" && xNode.Name != "part" && xNode.Name != "bin")
                    {
                        xNode = xNode.NextSibling;
                        continue;
                    }

                    // A sheet after any stored part stops the load. m_lastError keeps
                    // ERR_XMLINVALID, so sheets must come before all parts.
                    if (xNode.Name == "bin" && _pjData.m_parts != null && _pjData.m_parts.Count > 0)
                    {
                        // Errore
                        nextChildren = false;
                        break;
                    }

                    // In the first pass, the first part ends the pass. In the second pass, a part
                    // is accepted only if a sheet is already stored; otherwise the load stops with
                    // ERR_XMLINVALID.
                    if (!nextIsChild && xNode.Name == "part")
                    {
                        break;
                    }

                    else if (xNode.Name == "part")
                        if (_pjData.m_bin == null || _pjData.m_bin.Count == 0)
                        {
                            // Errore
                            nextChildren = false;
                            break;
                        }

                    OnePart mPart;
                    bool isSheet, reset450fix;
                    int numRot;

                    // Option elements with no text are skipped. Each remaining child is parsed
                    // both as an absolute double and as an int, and the case uses whichever it
                    // needs.
                    if (xNode.Name == "config")
                    {//  --------- Opzioni
                        xNodeChild = xNode.FirstChild;
                        while (xNodeChild != null)
                        {
                            if (xNodeChild.NodeType != XmlNodeType.Element || string.IsNullOrEmpty(xNodeChild.InnerText))
                            {
                                xNodeChild = xNodeChild.NextSibling;
                                continue;
                            }

                            width = Math.Abs(CadType.CastToDbl(xNodeChild.InnerText, 0));
                            num = CadType.CastToInt(xNodeChild.InnerText, 0);

                            // The first pass takes only the unit, because the conv_fat thresholds
                            // after this loop depend on it. Any value above zero gives unit 1, and
                            // anything else gives 0.
                            if (!nextIsChild)
                            {   // Importo solo "unit" delle impostazioni
                                if (xNodeChild.Name == "unita")
                                {
                                    _pjData.config.unit = (short)(num > 0 ? 1 : 0);
                                }
                            }
                            else
                            {
                                switch (xNodeChild.Name)
                                {
                                    case "unita":
                                        _pjData.config.unit = (short)(num > 0 ? 1 : 0);
                                        break;
                                    case "interskip":
                                        _pjData.config.spacing = ClassGeometry.RangeValue(width, 0, double.MinValue);
                                        break;
                                    case "border":
                                        // Children are handled in document order, so "border" sets
                                        // all four sides and a later borderL, borderR, borderB or
                                        // borderT overrides only its own side. An earlier side
                                        // value is overwritten by "border".
                                        _pjData.config.border = _pjData.config.borderL = _pjData.config.borderR = _pjData.config.borderB = _pjData.config.borderT = ClassGeometry.RangeValue(width, 0, double.MinValue);
                                        break;
                                    case "borderL":
                                        _pjData.config.borderL = ClassGeometry.RangeValue(width, 0, double.MinValue);
                                        break;
                                    case "borderR":
                                        _pjData.config.borderR = ClassGeometry.RangeValue(width, 0, double.MinValue);
                                        break;
                                    case "borderB":
                                        _pjData.config.borderB = ClassGeometry.RangeValue(width, 0, double.MinValue);
                                        break;
                                    case "borderT":
                                        _pjData.config.borderT = ClassGeometry.RangeValue(width, 0, double.MinValue);
                                        break;
                                    case "direction":
                                        _pjData.config.direction = (short)(num > 0 ? 1 : 0);
                                        break;
                                    case "corner":
                                        _pjData.config.corner = (short)ClassGeometry.RangeValue(num, 0, 3);
                                        break;
                                    case "minimize":
                                        _pjData.config.bRctMinimize = num > 0;
                                        break;
                                    case "sheetMix":
                                        _pjData.config.bNestMix = num > 0;
                                        break;
                                }
                            }

                            xNodeChild = xNodeChild.NextSibling;
                        }

                        // Runs after all option children are read, and in both passes.
                        _pjData.config.Validate();
                    }
                    else
                    {   // Parts
                        mPart = new OnePart();
                        if (mPart == null)
                        {
                            // Errore
                            m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                            nextChildren = false;
                            break;
                        }

                        // Sheets and parts share this OnePart path. A sheet gets a negative id and
                        // a part gets a positive one.
                        isSheet = xNode.Name == "bin";
                        mPart.id = (short)(isSheet ? -1 : 0);

                        num = CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "id"), 0);
                        if (!isSheet)
                        {
                            // A part id must be 1 to 300 and strictly higher than the previous
                            // part in this pass. For example, ids 2, 5, 9 are accepted, while 2,
                            // 5, 5 stops the load at the second 5.
                            if (num <= 0 || num > 300 ||
                              (num <= idPart))
                            {
                                m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLINVALID;
                                nextChildren = false;
                                break;
                            }
                            mPart.id = idPart = (short)num;

                            // idmaster is kept only if it is in 1..300 and differs from the part's
                            // own id. Otherwise id_master is left unset.
                            num = CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "idmaster"), 0);
                            if (num > 0 && num <= 300 && num != mPart.id)
                                mPart.id_master = (short)num;
                            // Cleared per part, because it is set by a rectangle path and is only
                            // used to refuse further paths on the same part.
                            automaticOptimize = false;
                        }
                        else
                        {
                            // The first sheet may omit its id and then gets 1. Each later sheet
                            // needs an explicit id higher than the previous one, up to 300. For
                            // example, a sheet with no id followed by id 3 is accepted, but a
                            // second sheet with no id stops the load.
                            if (num <= 0 && idMother > 0 ||
                                (num > 0 && idMother > 0 && num <= idMother) ||
                                (num > 300))
                            {
                                m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_XMLINVALID;
                                nextChildren = false;
                                break;
                            }

                            if (num <= 0)
                                num = 1;

                            // idMother keeps the positive id for the ordering check, while the
                            // sheet itself stores the negative value. For example, id 3 is stored
                            // as -3.
                            mPart.id = idMother = (short)num;
                            mPart.id = (short)(-mPart.id);

                            automaticInRectangle = false;
                        }

                        mPart._order = (short)CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "order"), 0, 0, 100);
                        // Parts have positive ids here, so their count limit is 999. Sheets have
                        // negative ids, so their limit is 100.
                        num = mPart.id > 0 ? 999 : 100;
                        mPart._num = (short)ClassGeometry.RangeValue(CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "num"), 0), 0, num);
                        if (!isSheet)
                        {
                            // _numExtra ends up as the pieces allowed above _num. For example,
                            // num=5 and numextra=8 give _numExtra 3. It becomes 0 when num is 0 or
                            // numextra is not above num.
                            mPart._numExtra = (short)ClassGeometry.RangeValue(CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "numextra"), 0), 0, 999);
                            if (mPart._num == 0 || mPart._numExtra <= mPart._num)
                                mPart._numExtra = 0;
                            else
                                mPart._numExtra -= mPart._num;  // _numExtra serve per coloro che indicano il numero massimo di pezzi dopo l'aumento automatico

                            mPart._spec = (short)ClassGeometry.RangeValue(CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "spec"), 0), 0, 3);

                            // The value is kept twice, so the part keeps the read value in
                            // _rotate_original even if _rotate is changed later.
                            mPart._rotate = mPart._rotate_original = (OnePart_rot)(short)ClassGeometry.RangeValue(CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "angle"), 0), 0, 2);
                            // OnPairs and onGrid are read only when the project has the matching
                            // automatic mode on. Otherwise the part keeps its defaults.
                            if (_pjData.m_automaticPairs)
                                mPart._onPairs = CadType.CastToBool(ClassUtily.LeggiAttributo(xNode, "OnPairs"), false);
                            if (_pjData.m_automaticGrid)
                                mPart._onGrid = mPart._onGridOriginal = CadType.CastToBool(ClassUtily.LeggiAttributo(xNode, "onGrid"), false);
                        }
                        mPart._grain = (short)ClassGeometry.RangeValue(CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "grain"), 0), 0, 2);
                        mPart._group = (short)ClassGeometry.RangeValue(CadType.CastToInt(ClassUtily.LeggiAttributo(xNode, "group"), 0), 0, -100000000);

                        mPart.points._pointsTec._fiTec = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNode, "rFi"), 0, 0);
                        // When fiTool is absent, the tool value falls back to the rFi value just
                        // read.
                        mPart.points._pointsTec._fiTool = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNode, "fiTool"), mPart.points._pointsTec._fiTec, 0);
                        mPart.points._pointsTec._joinType = CadType.CastToBool(ClassUtily.LeggiAttributo(xNode, "joinType"), false);
                        if (!isSheet)
                        {
                            // Only parts feed the outline trackers. fiTool_min takes the first
                            // value and then any smaller one, and fiTool_max takes the largest.
                            if (fiTool_min < 0 || fiTool_min > mPart.points._pointsTec._fiTool)
                                fiTool_min = mPart.points._pointsTec._fiTool;
                            if (fiTool_max < mPart.points._pointsTec._fiTool)
                                fiTool_max = mPart.points._pointsTec._fiTool;
                        }

                        // A sheet given with width and height becomes a rectangle at left/bottom,
                        // and any path inside it is then refused.
                        if (isSheet && !string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xNode, "width")) &&
                            !string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xNode, "height")))
                        {
                            width = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNode, "width"), 0, 0);
                            height = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNode, "height"), 0, 0);
                            // Each side must reach ten times eps_quote. For example, with
                            // eps_quote 0.01, a sheet 0.05 high stops the load with
                            // ERR_SHEET_EMPTY.
                            if (width < _pjData.config.eps_quote * 10 || height < _pjData.config.eps_quote * 10)
                            {
                                // Errore
                                m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
                                nextChildren = false;
                                break;
                            }

                            xP = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNode, "left"), 0);
                            yP = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNode, "bottom"), 0);

                            // Corners run from bottom-left up to top-left, then top-right and
                            // bottom-right. The outer rectangle of a part path below uses the same
                            // order.
                            mPart.points.Add(new DoublePoint(xP, yP));
                            mPart.points.Add(new DoublePoint(xP, yP + height));
                            mPart.points.Add(new DoublePoint(xP + width, yP + height));
                            mPart.points.Add(new DoublePoint(xP + width, yP));

                            automaticInRectangle = true;
                            mPart._isRectangle = true;
                        }

                        // Poligono
                        xP = 0;
                        // Path state for this element: the running position, the rectangle flag
                        // and the count of arcs that LeggiPathElement reports through numRot.
                        yP = 0;
                        hasChild = false;
                        reset450fix = false;
                        bool isCircle2 = false;
                        numRot = 0;
                        xNodeChild = xNode.FirstChild;
                        // Also stops on nextChildren, so an error inside a path or child ends this
                        // loop. The check after it then ends the outer loop too.
                        while ((xNodeChild != null) && nextChildren)
                        {
                            if (xNodeChild.NodeType != XmlNodeType.Element)
                            {
                                xNodeChild = xNodeChild.NextSibling;
                                continue;
                            }

                            if (xNodeChild.Name != "path" && xNodeChild.Name != "child")
                            {
                                xNodeChild = xNodeChild.NextSibling;
                                continue;
                            }

                            if (!isSheet)
                            {
                                // Once a rectangle path has set automaticOptimize, any further
                                // path on the same part stops the load.
                                if (xNodeChild.Name == "path" && automaticOptimize)
                                {
                                    nextChildren = false;   // Errore
                                    break;
                                }

                                // Without m_shapeHole, the first child ends the reading of this
                                // part. The part keeps what was read so far, and later elements
                                // are ignored without error.
                                if (xNodeChild.Name == "child" && !_pjData.m_shapeHole)
                                    break;
                            }
                            else
                            {
                                if (xNodeChild.Name == "path" && automaticInRectangle)
                                {
                                    nextChildren = false;   // Errore
                                    break;
                                }
                            }

                            // Outline paths must come before all holes. A path after a child stops
                            // the load.
                            if (xNodeChild.Name == "path")
                            {   // Errore
                                if (hasChild)
                                {
                                    nextChildren = false;
                                    break;
                                }
                                if (xNodeChild.Attributes != null)
                                {
                                    // Rettangolo presente nel parent
                                    if (!reset450fix && !string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xNodeChild, "width")) &&
                                        !string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xNodeChild, "height")))
                                    {
                                        // Taken only while reset450fix is still false, that is
                                        // before a rectangle or a LeggiPathElement call has set
                                        // it. Otherwise the path is read point by point.
                                        width = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "width"), 0, 0);
                                        width = Math.Abs(width);
                                        height = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "height"), 0, 0);
                                        height = Math.Abs(height);
                                        xP = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "left"), 0);
                                        yP = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "bottom"), 0);

                                        mPart.points.Add(new DoublePoint(xP, yP));
                                        mPart.points.Add(new DoublePoint(xP, yP + height));
                                        mPart.points.Add(new DoublePoint(xP + width, yP + height));
                                        mPart.points.Add(new DoublePoint(xP + width, yP));

                                        reset450fix = true;
                                        automaticOptimize = true;
                                        mPart._isRectangle = true;
                                    }
                                    else
                                    {
                                        // isCircle2 holds only when the list had exactly one point
                                        // before this call and numRot is 2 after it. numRot is not
                                        // reset between paths of the same outline.
                                        temp_i = mPart.points.Count;
                                        LeggiPathElement(xNodeChild, mPart.points._pointsTec._fiTool, ref reset450fix, ref xP, ref yP, ref mPart.points, ref numRot);
                                        isCircle2 = temp_i == 1 & numRot == 2;
                                        if (numRot > 0)
                                        {
                                            // Any arc reported for the outline marks the part to
                                            // use _useEcordal.
                                            mPart._useEcordal = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // A hole starts with fresh path state. Because isCircle2 is
                                // cleared here and no path may follow a child, a part with any
                                // read hole is never marked as a circle.
                                hasChild = true;
                                reset450fix = false;
                                xP = 0;
                                yP = 0;
                                isCircle2 = false;
                                numRot = 0;

                                OneListDoublePoint mPoints = new OneListDoublePoint();
                                if (mPoints == null)
                                {
                                    // Errore
                                    m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_MEMORY;
                                    nextChildren = false;
                                    break;
                                }

                                mPoints._pointsTec._fiTec = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "rFi"), 0, 0);
                                // The default tool value for a hole is the outline's rFi, not the
                                // hole's own rFi.
                                mPoints._pointsTec._fiTool = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "fiTool"), mPart.points._pointsTec._fiTec, 0);
                                if (!isSheet)
                                {
                                    // Hole tool values are tracked apart in fiTool_min2, but they
                                    // share fiTool_max with the outlines.
                                    if (fiTool_min2 < 0 || fiTool_min2 > mPoints._pointsTec._fiTool)
                                        fiTool_min2 = mPoints._pointsTec._fiTool;
                                    if (fiTool_max < mPoints._pointsTec._fiTool)
                                        fiTool_max = mPoints._pointsTec._fiTool;
                                }

                                // The join type is inherited from the outline when the hole does
                                // not set it.
                                mPoints._pointsTec._joinType = CadType.CastToBool(ClassUtily.LeggiAttributo(xNodeChild, "joinType"), mPart.points._pointsTec._joinType);

                                if (!string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xNodeChild, "width")) &&
                                    !string.IsNullOrEmpty(ClassUtily.LeggiAttributo(xNodeChild, "height")))
                                {
                                    width = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "width"), 0, 0);
                                    width = Math.Abs(width);
                                    height = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "height"), 0, 0);
                                    height = Math.Abs(height);
                                    xP = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "left"), 0);
                                    yP = CadType.CastToDbl(ClassUtily.LeggiAttributo(xNodeChild, "bottom"), 0);

                                    // This hole rectangle runs bottom-left, bottom-right,
                                    // top-right, top-left, which is the opposite order to the
                                    // outer rectangles above.
                                    mPoints.Add(new DoublePoint(xP, yP));
                                    mPoints.Add(new DoublePoint(xP + width, yP));
                                    mPoints.Add(new DoublePoint(xP + width, yP + height));
                                    mPoints.Add(new DoublePoint(xP, yP + height));
                                }
                                else
                                {
                                    xNodeChild2 = xNodeChild.FirstChild;
                                    while (xNodeChild2 != null)
                                    {
                                        if (xNodeChild2.NodeType != XmlNodeType.Element && xNodeChild2.Attributes == null)
                                        {
                                            xNodeChild2 = xNodeChild2.NextSibling;
                                            continue;
                                        }

                                        // Only nested "path" elements add points to the hole.
                                        // Other nested elements are passed over.
                                        if (xNodeChild2.Name == "path")
                                            LeggiPathElement(xNodeChild2, mPoints._pointsTec._fiTool, ref reset450fix, ref xP, ref yP, ref mPoints, ref numRot);

                                        // Checked after each nested element, so any arc in any
                                        // hole marks the part to use _useChEcordal.
                                        if (numRot > 0)
                                        {
                                            mPart._useChEcordal = true;
                                        }

                                        xNodeChild2 = xNodeChild2.NextSibling;
                                    }
                                }

                                // A hole needs at least three points to be kept. For example, a
                                // path that yields two points is dropped without error.
                                if (mPoints.Count > 2)
                                {
                                    if (mPart.children == null)
                                        mPart.children = new List<OneListDoublePoint>();

                                    mPart.children.Add(mPoints);
                                }
                                else
                                    mPoints = null;

                                reset450fix = false;
                            }

                            xNodeChild = xNodeChild.NextSibling;
                        } // Poligono

                        // Leaves the element loop, so a broken path or child ends the pass without
                        // storing this part or sheet.
                        if (!nextChildren)
                            break;

                        // An outline with fewer than three points is dropped without error. The
                        // part or sheet is not stored and its pieces are not counted.
                        if (mPart.points.Count > 2)
                        {
                            mPart._isCircle = isCircle2;
                            if (!isSheet)
                            {
                                // Parts
                                if (_pjData.m_parts == null)
                                    _pjData.m_parts = new ListaParts(1);

                                // A copy is stored, and mPart is not reused after this.
                                _pjData.m_parts.Add(new OnePart(mPart));

                                // Here _numExtra already holds only the count above num. For
                                // example, num 5 with numextra 20 gives _numExtra 15 and adds 20,
                                // while num 5 with numextra 8 gives _numExtra 3 and adds only 5.
                                if (mPart._num == 0 || mPart._numExtra <= mPart._num)
                                    effp += mPart._num;
                                else
                                    effp += mPart._num + mPart._numExtra;
                            }
                            else
                            {
                                // In the first pass, sheets only widen rectBound and are then
                                // discarded. The first sheet seeds it, and adding the same bounds
                                // again leaves it unchanged.
                                if (!nextIsChild)
                                {   // Calcolo rettangolo limite
                                    if (rectBound.IsNull)
                                        rectBound = ClassGeometry.GetBounds(mPart.points);
                                    rectBound.AddRect(ClassGeometry.GetBounds(mPart.points));
                                    mPart = null;
                                }
                                else
                                {   // Bin
                                    if (_pjData.m_bin == null)
                                        _pjData.m_bin = new ListaParts(1);

                                    // Sheets are stored only in the second pass, so parts read in
                                    // that pass can pass the "sheet exists" check.
                                    _pjData.m_bin.Add(new OnePart(mPart));
                                }
                            }
                        }
                        else
                        {
                            mPart = null;
                        }
                    }

                    xNode = xNode.NextSibling;
                }   // while

                // Picks conv_fat from the union of sheet bounds after a clean first pass. With
                // unit 1 every threshold is multiplied by 0.03937007874015748, so 50 becomes about
                // 1.97.
                if (!nextIsChild && nextChildren)
                {
                    _pjData.config.conv_fat = 1;
                    xP = (_pjData.config.unit == 0 ? 1 : 0.03937007874015748);

                    // Both sides must fit the threshold. For example, with unit 0, bounds of 80 by
                    // 40 miss the 50 test but pass the 100 test, so conv_fat is 50. Bounds above
                    // 500 on either side keep 1.
                    if (rectBound.width <= 50 * xP && rectBound.height <= 50 * xP)
                        _pjData.config.conv_fat = 100;
                    else if (rectBound.width <= 100 * xP && rectBound.height <= 100 * xP)
                        _pjData.config.conv_fat = 50;
                    else if (rectBound.width <= 500 * xP && rectBound.height <= 500 * xP)
                        _pjData.config.conv_fat = 10;

                    // The trackers are reset before the second pass, although only parts change
                    // them and the first pass ends before any part.
                    fiTool_min = -10;
                    fiTool_max = 0;
                    fiTool_min2 = -10;
                    nextIsChild = true;
                    // Restarts the outer loop for the second pass. After the second pass the else
                    // branch ends the loop.
                    continue;
                }
                else
                    break;
            }   // while 2

            // These checks run only when no format error stopped the passes. They are tried in
            // order: no sheet, then no part, then more than 10000 pieces.
            if (nextChildren)
            {
                if (_pjData.m_bin == null || _pjData.m_bin.Count == 0)
                {
                    // Errore
                    m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_SHEET_EMPTY;
                }
                else if (_pjData.m_parts == null || _pjData.m_parts.Count == 0)
                {
                    // Errore
                    m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RECT_EMPTY;
                }
                else if (effp > 10000)
                {
                    // Errore
                    m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_RECT_TOOMANY;
                }
                else
                    m_lastError = RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE;
            }

            // The document is always emptied and dropped, whether the load succeeded or not.
            if (docXml != null)
                docXml.RemoveAll();

            docXml = null;

            if (m_lastError != RalneVo.CadSquare.CadMulti.TYPE_ERROR_NEST.ERR_NONE)
            {
                // On failure, the partly filled project is cleared again, so the caller never sees
                // half a load.
                ClearProject(!KeepSettings);
                return false;
            }
            else
            {
                // With holes enabled, min_fiTool is the smaller of the outline and hole minimums,
                // ignoring any that stayed unset. For example, -10 and 2 give 2, 3 and 1 give 1,
                // and two unset values give 0.
                if (_pjData.m_shapeHole)
                {
                    if (fiTool_min < -1 && fiTool_min2 < -1)
                        fiTool_min = 0;
                    else if (fiTool_min < -1)
                        fiTool_min = fiTool_min2;
                    else if (fiTool_min2 > -1 && fiTool_min2 < fiTool_min)
                        fiTool_min = fiTool_min2;
                }
                else
                {
                    if (fiTool_min < -1)
                        fiTool_min = 0;
                }
                _pjData.config.min_fiTool = fiTool_min;
                // Only a tool value above 1e-06 on some part outline or hole sets isPartTool.
                _pjData.config.isPartTool = fiTool_max > 1e-06;
            }

            // Here nextChildren is still true, because any stop that cleared it also left an error
            // code and took the failure branch above.
            return nextChildren;
        }
    }
}
