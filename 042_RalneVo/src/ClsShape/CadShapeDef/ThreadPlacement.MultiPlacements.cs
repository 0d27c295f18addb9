/*
 * Chooses which rotations a part may be tried at, loads a group's population for optimization, and
 * rebuilds placement records at a given rotation. AssignMultiPlacements first clears the
 * multi-placement state through ResetMultiPlacements. It then tests candidate angles with
 * IsPlaceable, keeping the first one that fits in rotUsed and queuing later ones in anglesMulti,
 * where -1 marks a free slot; it also sets a step angle and limits in the mlt fields.
 * AssignPopulation and ModifyOneAdam both rotate a stored part polygon and reduce it to its bounds
 * plus one point. FirstPlacement runs a first try through slot 0 of arrFor_placement and copies a
 * successful result into positionOld and positionOne.
 */
namespace RalneVo.ClsShape.CadShapeDef
{
    using System;
    using System.Linq;
    using System.Diagnostics;

    using static CadSquare.CadMulti;
    using CadGeos;
    using CadClipper;
    using CadLibrary;
    
    using PlistaBoundsHB = System.Collections.Generic.List<CadClipper.IntRect>;

    partial class ThreadPlacement
    {
        #region Method

        #region Private
        /// <summary>
        /// Reset multi-placement variable (remove)
        /// </summary>
        private void ResetMultiPlacements()
        {
            // Clears each flag and limit that AssignMultiPlacements may set, so values left from
            // an earlier call do not carry over.
            multiRot = false;                           //reset if multi rotations been defined
            mltStepAngle = 0;
            mltMaxStep = 0;
            mltMaxResult = 0;
            mltExitOnFirstMulti = false;
            // Every slot is set to -1, the empty marker; later code reads anglesMulti[0] >= 0 as
            // "at least one alternative angle was queued".
            for (int i = 0; i < anglesMulti.GetLength(0); i++)
            {
                anglesMulti[i] = -1;
            }
        }

        /// <summary>
        /// Assign multi-placement variable determinated from polygon analysis (remove)
        /// </summary>
        /// <param name="context"></param>
        /// <param name="CLpart"></param>
        /// <param name="rotUsed"></param>
        /// <returns></returns>
        private bool AssignMultiPlacements(short context, bool CLpart, ref int rotUsed)
        {
            // The reset comes first, so each early return below leaves no queued angles and
            // multiRot false.
            ResetMultiPlacements();
            // A context below -1 skips all tests and reports success without checking the current
            // rotation.
            if (context < -1)
                return true;
            // multi starts as whether the current rotUsed fits; below, it decides whether a newly
            // fitting angle replaces rotUsed or is queued.
            bool multi = IsPlaceable(IDXpart, rotUsed, CLpart);

            //shape can be rotate
            if ((short)_mainData.m_parts[IDXpart]._rotate == 0)
                return multi;
            // For a negative context, a failed current angle without plus nesting returns true and
            // no alternatives are gathered.
            if (context < 0 && !multi && !usePlus_nesting) //we want the same angle of original placement
                return true;
            int anglePlus;
            double step;

            anglePlus = 0;
            // Lower bound of 5 for the fixed step used by the context 1 and context 0 branches;
            // e.g. qAnyAngle 2 gives 5 and 12 gives 12.
            double _min_step = Math.Max(_mainData.qAnyAngle, 5);
            step = 0;
            int xtest;
            int j = 0;
            // Known shapes that are not CL parts get candidate angles from their own symmetry;
            // every other part goes through the generic branch.
            if (_mainData.m_parts[IDXpart].IsKnowShape && !CLpart)
            {
                //rectangle-ellipse
                if ((_mainData.m_parts[IDXpart]._isRectangle && !_mainData.m_partsPolygon[IDXpartPoly]._bounds0.IsSquare((long)_mainData.config.eps_clip)) ||
                    _mainData.m_parts[IDXpart]._isEllipse)
                {
                    if (!_mainData.m_parts[IDXpart]._rotate180)
                    {
                        // The quarter turn is reduced with _reduceAngle and passed through
                        // AdjustForKnow before it is tested.
                        anglePlus = _mainData.m_parts[IDXpart].AdjustForKnow( //if I rotate I have to swap values
                            GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(90, false), false));
                        if (IsPlaceable(IDXpart, anglePlus, CLpart))
                        {
                            // Same pattern as every candidate test below: with a working angle
                            // already, the new one is queued; otherwise it becomes rotUsed and
                            // multi turns true.
                            if (multi)
                                anglesMulti[j++] = anglePlus;
                            else
                            {
                                rotUsed = anglePlus;
                                multi = true;
                            }
                        }
                    }
                }
                else if (_mainData.m_parts[IDXpart].IsPolygonEven)
                {
                    if (!_mainData.m_parts[IDXpart]._rotate180)
                    {
                        // For even polygons the limits are set to one result and exit on the first
                        // multi hit.
                        mltMaxResult = 1;               //on found stop
                        mltExitOnFirstMulti = true;     //on found exit
                        //if it's rectangle
                        if (!_mainData.m_partsPolygon[IDXpartPoly]._bounds0.IsSquare((long)_mainData.config.eps_clip))
                        {
                            anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(90, false), false);
                            if (IsPlaceable(IDXpart, anglePlus, CLpart))
                            {
                                if (multi)
                                    anglesMulti[j++] = anglePlus;
                                else
                                {
                                    rotUsed = anglePlus;
                                    multi = true;
                                }
                            }
                        }
                        // Free rotation adds a stepped sweep of half the angle between sides, e.g.
                        // six sides give 360 / 12 = 30 degrees, stored negated in integer units
                        // with two steps.
                        if (_mainData.m_parts[IDXpart]._rotate == OnePart_rot.ROT_ANY)
                        {
                            //evalute angle step
                            step = 360.0 / (2 * _mainData.m_parts[IDXpart]._nPolygonSide);
                            mltStepAngle = -GeometryUtil.ClassGeometry._angDoubleToInt(step, false);
                            mltMaxStep = 2;
                        }
                    }
                }
                else if (_mainData.m_parts[IDXpart].IsPolygonOdd)
                {
                    //reverse
                    anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(180, false), false);
                    if (IsPlaceable(IDXpart, anglePlus, CLpart))
                    {
                        if (multi)
                            anglesMulti[j++] = anglePlus;
                        else
                        {
                            rotUsed = anglePlus;
                            multi = true;
                        }
                    }
                    if (!_mainData.m_parts[IDXpart]._rotate180)
                    {
                        //perpendicular
                        anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(90, false), false);
                        if (IsPlaceable(IDXpart, anglePlus, CLpart))
                        {
                            if (multi)
                                anglesMulti[j++] = anglePlus;
                            else
                            {
                                rotUsed = anglePlus;
                                multi = true;
                            }
                        }
                        //other side
                        anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed - GeometryUtil.ClassGeometry._angDoubleToInt(90, false), false);
                        if (IsPlaceable(IDXpart, anglePlus, CLpart))
                        {
                            if (multi)
                                anglesMulti[j++] = anglePlus;
                            else
                            {
                                rotUsed = anglePlus;
                                multi = true;
                            }
                        }

                        // The sweep step is a quarter of the side angle, e.g. three sides give 360
                        // / 12 = 30 degrees and five give 18.
                        if (_mainData.m_parts[IDXpart]._rotate == OnePart_rot.ROT_ANY)
                        {
                            mltMaxResult = 1;               //on found stop
                            mltExitOnFirstMulti = true;     //on found exit

                            //evalute angle step
                            step = 360.0 / (4 * _mainData.m_parts[IDXpart]._nPolygonSide);
                            mltStepAngle = -GeometryUtil.ClassGeometry._angDoubleToInt(step, false);
                            mltMaxStep = 2;
                        }
                    }
                }
            }
            else
            {
                // xtest is a second base angle; it stays rotUsed unless an Angle0 value applies
                // below.
                xtest = rotUsed;
                int mltRotationOptiPlace;
                bool testRotation = false;

                // Result limit is 0 for single-part runs and 3 otherwise; later branches may
                // overwrite it.
                mltMaxResult = useSinglePart ? 0 : 3;
                mltRotationOptiPlace = 0;

                if (context < 0)  //add function , empty placement
                {
                    // For an empty add placement, stepping is enabled for non-CL parts (or with
                    // plus nesting) when a single-part run uses OptiPlace or plus nesting, or a
                    // multi-part run has a part smaller than the group's middle area while
                    // areaScrup is at least areaResPlc.
                    if ((!CLpart || usePlus_nesting) && (useSinglePart && (_population.use_OptiPlace || usePlus_nesting) ||
                        !useSinglePart && _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(CLpart) < _mainData.m_allGroup[_IDgroup].m_areaMiddle
                        && areaScrup >= areaResPlc))
                    {
                        mltRotationOptiPlace = 1;
                        // Extra rotations are tested unless a single-part run has an AreaPerc of
                        // .9 or more, and never while no placement exists yet.
                        if (!useSinglePart || _mainData.m_partsPolygon[IDXpartPoly].AreaPerc(CLpart) < .9) //eps considered
                            testRotation = true;
                        if (placements.Count == 0)
                            testRotation = false;
                    }
                    // Plus nesting always enables the step path and turns on extra rotations for
                    // single-part runs once something is placed; it never turns testRotation off.
                    if (usePlus_nesting)
                    {
                        mltRotationOptiPlace = 1;
                        if (useSinglePart && placements.Count > 0)
                            testRotation = true;

                    }

                    // When the two Angle0 values differ and rotUsed is within one unit of
                    // Angle0(true) or its opposite, xtest moves to Angle0(false) or its opposite
                    // and mltRotationOptiPlace gains 2.
                    if (!CLpart && _mainData.m_partsPolygon[IDXpartPoly].Angle0(true) != _mainData.m_partsPolygon[IDXpartPoly].Angle0(false))
                    {
                        anglePlus = Math.Abs(rotUsed - _mainData.m_partsPolygon[IDXpartPoly].Angle0(true)); //error from Angle0 to < 360
                        if (anglePlus <= 1 || Math.Abs(anglePlus - GeometryUtil.ClassGeometry._angDoubleToInt(180, false)) <= 1)
                        {
                            mltRotationOptiPlace += 2; //if rectangle || <parallel>+<&& perpendicular>
                            if (anglePlus <= 1)
                            {
                                xtest = _mainData.m_partsPolygon[IDXpartPoly].Angle0(false);
                            }
                            else
                            {
                                xtest = GeometryUtil.ClassGeometry._reduceAngle(_mainData.m_partsPolygon[IDXpartPoly].Angle0(false) + GeometryUtil.ClassGeometry._angDoubleToInt(180, false), false);
                            }
                        }
                    }
                }
                else if (context >= 0 && !multi)
                {
                    // For a non-negative context whose current angle failed, xtest starts at the
                    // polygon's Angle0.
                    xtest = _mainData.m_partsPolygon[IDXpartPoly].Angle0(CLpart);

                    if (context == 0)
                    {
                        // In context 0 the rotation of the last matching placement is queued
                        // without an IsPlaceable test; this is skipped for CL parts, with no
                        // placements, or after solution recovery.
                        int idxLast = !CLpart && placements.Count > 0 &&
                        !arrFor_parts[IDXpart].isSolutionRecovered ?
                            FindLastPlacement(IDplaceSource, IDXpart) : -1;
                        if (idxLast >= 0)
                        {
                            anglesMulti[j++] = placements[idxLast].rotation;
                        }
                    }
                }
                // xtest is only tried when it differs from rotUsed, so the same base angle is not
                // tested twice.
                if ((context >= 0 || mltRotationOptiPlace != 0) && xtest != rotUsed && IsPlaceable(IDXpart, xtest, CLpart))
                {
                    if (multi)
                        anglesMulti[j++] = xtest;
                    else
                    {
                        rotUsed = xtest;
                        multi = true;
                    }
                }
                if (context >= 0 || mltRotationOptiPlace != 0)
                {
                    // step comes from RotateToDirection as a double angle; the candidates below
                    // are multiples of it added to xtest or rotUsed, and Array.FindIndex skips any
                    // angle already queued.
                    step = _mainData.m_partsPolygon[IDXpartPoly].RotateToDirection(onep_direction, onep_corner);
                    //swap
                    if (CLpart || !_mainData.m_parts[IDXpart]._isSimmetric)
                    {
                        // For asymmetric or CL parts, xtest plus two steps is tried.
                        anglePlus = GeometryUtil.ClassGeometry._reduceAngle(xtest + GeometryUtil.ClassGeometry._angDoubleToInt(step * 2, false), false);
                        if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                            anglesMulti[j++] = anglePlus;
                    }
                    if (!_mainData.m_parts[IDXpart]._rotate180)
                    {
                        // Symmetric non-CL parts get one step past rotUsed; others get 2, 1 and 3
                        // steps, e.g. step 90 gives r+180, r+90, r+270 in that order.
                        if (!CLpart && _mainData.m_parts[IDXpart]._isSimmetric)
                        {
                            anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(step, false), false);
                            if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                                anglesMulti[j++] = anglePlus;
                        }
                        else
                        {
                            anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(step * 2, false), false);
                            if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                                anglesMulti[j++] = anglePlus;

                            anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(step, false), false);
                            if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                                anglesMulti[j++] = anglePlus;
                            anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(step * 3, false), false);
                            if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                                anglesMulti[j++] = anglePlus;
                        }
                        if (_mainData.m_parts[IDXpart]._rotate != OnePart_rot.ROT_90)
                        {
                            // & on two bools gives the same result as && here. Four angles offset
                            // by half a step are tried, e.g. step 90 from x gives x+45, x+135,
                            // x+225, x+315; symmetric non-CL parts stop after the first two.
                            if (context < 0 & testRotation) //test 4 angles, step angle test
                            {
                                mltMaxResult = useSinglePart || usePlus_nesting ? 0 : 3;
                                xtest = GeometryUtil.ClassGeometry._reduceAngle(xtest + GeometryUtil.ClassGeometry._angDoubleToInt(step / 2, false), false);
                                for (int i = 0; i < 4; i++)
                                {
                                    // The step is converted to integer units before multiplying by
                                    // i, so any rounding of one step repeats in each multiple.
                                    anglePlus = GeometryUtil.ClassGeometry._reduceAngle(xtest + GeometryUtil.ClassGeometry._angDoubleToInt(step, false) * i, false);
                                    if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                                        anglesMulti[j++] = anglePlus;
                                    if (i == 1 && !CLpart && _mainData.m_parts[IDXpart]._isSimmetric)
                                        break;
                                }
                            }
                            // Reads as context == 1 || ((context < 0 & testRotation) &&
                            // usePlus_nesting), because & and && both bind tighter than ||.
                            if (context == 1 || context < 0 & testRotation && usePlus_nesting) //same rotation of the parent
                            {
                                mltMaxResult = 1;
                                if (usePlus_nesting)
                                    mltMaxResult = useSinglePart ? 0: 3 ;
                                if (context == 1)
                                {
                                    // Angles listed in polyAnglesOK are queued as stored, without
                                    // IsPlaceable, only when the text holds more than two
                                    // separators.
                                    if (arrFor_parts[IDXpart].polyAnglesOK.Count(x=>x==';')>2)
                                    {
                                        string[] angles = arrFor_parts[IDXpart].polyAnglesOK.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string buff in angles)
                                        {
                                            if (!String.IsNullOrEmpty(buff) && int.TryParse(buff, out anglePlus) && anglePlus != rotUsed)
                                            {
                                                if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0)
                                                {
                                                    anglesMulti[j++] = anglePlus;
                                                    // The loop stops when j reaches the last index,
                                                    // leaving that slot at -1.
                                                    if (j == anglesMulti.GetLength(0) - 1)
                                                        break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // CL parts, parts with children, or large parts in multi-part runs
                                // (area over the group middle or AreaPerc over .9) step by 30;
                                // parts over half the middle double the step, e.g. 5 becomes 10.
                                if (CLpart || _mainData.m_partsPolygon[IDXpartPoly].AreChildren(true) || (!useSinglePart && (_mainData.m_partsPolygon[IDXpartPoly].AreaPoly(CLpart) > _mainData.m_allGroup[_IDgroup].m_areaMiddle || _mainData.m_partsPolygon[IDXpartPoly].AreaPerc(CLpart) > .9)))
                                    _min_step = 30;
                                else if (!useSinglePart && _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(CLpart) > _mainData.m_allGroup[_IDgroup].m_areaMiddle * 0.5)
                                    _min_step *= 2;
                                    
                                // If no angle fits yet, the sweep starts one step past rotUsed.
                                if (!multi)
                                    rotUsed = GeometryUtil.ClassGeometry._angDoubleToInt(GeometryUtil.ClassGeometry._angIntToDouble(rotUsed) + _min_step, true);
                                // The step is stored negated here, while the context 0 branch
                                // below stores it positive.
                                mltStepAngle = -GeometryUtil.ClassGeometry._angDoubleToInt(_min_step, false);
                            }
                            else if (context == 0) //add 0
                            {
                                mltMaxResult = 1;
                                // When FindLastPlacement gives nothing, the last placement
                                // matching FA.WA_FindLast is used instead.
                                int idxLast = !CLpart && placements.Count > 0 &&
                                    !arrFor_parts[IDXpart].isSolutionRecovered ? 
                                    FindLastPlacement(IDplaceSource, IDXpart) : 
                                    -1;
                                if (idxLast < 0 && placements.Count > 0)
                                    idxLast = placements.FindLastIndex(FA.WA_FindLast);

                                if (idxLast >= 0)
                                {
                                    // rotUsed is overwritten by that placement's rotation even
                                    // when multi is already true, and three further steps from it
                                    // are tested.
                                    rotUsed = placements[idxLast].rotation;
                                    for (int i = 1; i <= 3; i++)
                                    {
                                        anglePlus = GeometryUtil.ClassGeometry._reduceAngle(rotUsed + GeometryUtil.ClassGeometry._angDoubleToInt(step, false) * i, false);
                                        if (Array.FindIndex<int>(anglesMulti, x => x == anglePlus) < 0 && IsPlaceable(IDXpart, anglePlus, CLpart))
                                            anglesMulti[j++] = anglePlus;
                                    }
                                }
                                if (CLpart || _mainData.m_partsPolygon[IDXpartPoly].AreChildren(true) || (!useSinglePart && (_mainData.m_partsPolygon[IDXpartPoly].AreaPoly(CLpart) > _mainData.m_allGroup[_IDgroup].m_areaMiddle || _mainData.m_partsPolygon[IDXpartPoly].AreaPerc(CLpart) > .9)))
                                    _min_step = 30;
                                else if (!useSinglePart && _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(CLpart) > _mainData.m_allGroup[_IDgroup].m_areaMiddle * 0.5)
                                    _min_step *= 2;

                                // In this branch rotUsed always moves one _min_step further.
                                rotUsed = GeometryUtil.ClassGeometry._angDoubleToInt(GeometryUtil.ClassGeometry._angIntToDouble(rotUsed) + _min_step, true);
                                mltStepAngle = GeometryUtil.ClassGeometry._angDoubleToInt(_min_step, false);
                            }
                        }
                    }
                }
            }
            // multiRot is true only when angles are queued or a step sweep is set.
            if (multi)
            {
                if (anglesMulti[0] >= 0 || mltStepAngle != 0)
                {
                    multiRot = true;
                }
            }
            else
            {
                if (anglesMulti[0] >= 0 || mltStepAngle != 0)
                {
                    // Without a sweep, the first queued angle becomes rotUsed and the rest shift
                    // left, e.g. [a, b, -1, ...] gives rotUsed = a and [b, -1, ...]; multiRot
                    // stays on only if b exists.
                    if (mltStepAngle == 0)
                    {
                        rotUsed = anglesMulti[0];
                        j = anglesMulti.GetLength(0);
                        for (int i = 1; i < j; i++)
                            anglesMulti[i - 1] = anglesMulti[i];
                        anglesMulti[j - 1] = -1;
                        if (anglesMulti[0] >= 0)
                            multiRot = true;
                    }
                    else
                        multiRot = true;
                    // With a step set but no fitting angle, multi still turns true, so the sweep
                    // gets its chance.
                    multi = true;
                }
                else
                {
                    if (!multi)                             //un works , isn't acceptable
                    {
                        // Nothing fits: the part is recorded with AddNoPlaceable at angle -1, and
                        // known shapes that are not CL parts also run AdjustNoPlaceable.
                        AddNoPlaceable(IDXpart, -1, CLpart);
                        if (_mainData.m_parts[IDXpart].IsKnowShape && !CLpart)
                            AdjustNoPlaceable();
                        multiRot = false;
                    }
                }
            }
            return multi;
        }

        /// <summary>
        /// Retrieve the population available for optimization
        /// </summary>
        private void AssignPopulation()
        {
            // Clears the previous population and the retry counter before waiting on the group's
            // read lock.
            _population = null;
            nlockReadWrite = 0;
            while (true)
            {
                // Retries LockRead(0) until it succeeds; the GA entry is copied into a new
                // ONE_POPULATION while the lock is held, and the lock is released right after.
                if (_mainData.m_allGroup[_IDgroup].gaLook.LockRead(0))
                {
                    _population = new ONE_POPULATION(_mainData.m_allGroup[_IDgroup].GA[_IDga]);
                    _mainData.m_allGroup[_IDgroup].gaLook.UnLockRead();
                    break;
                }
                // TimeStop is the only way out of the loop without the lock, and it sets
                // ERR_RESET.
                if (TimeStop)
                {
                    LastError = TYPE_ERROR_NEST.ERR_RESET;
                    return;
                }
                // With tracing on, a line is written on every tenth retry: n / 10 * 10 == n holds
                // for 10, 20 and 30 but not for 15.
                if (_mainData.IsTrace)
                    if (nlockReadWrite > 0 && nlockReadWrite / 10 * 10 == nlockReadWrite)
                        Trace.WriteLine("AssignPopulation.Locker read, group: " + _Ngroup.ToString() + ", index: "
                        + _IDga.ToString() + ", TRY: " + nlockReadWrite.ToString(), "Info");
                nlockReadWrite++;
            }
            if (_population == null)
            {
                LastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return;
            }
            //assign some values
            area_min = -10;
            int j=0;
            double angleRadians;
            int angle;
            // area_min starts at -10 as an unset marker; the first newly rotated polygon's area
            // replaces it and later ones keep the minimum.
            for (int i = 0; i < _population.placement.Count; i++)
            {
                // Each placement takes its rotation from the population's rotation list at the
                // same index.
                _population.placement[i].rotation = angle = _population.rotation[i];
                angleRadians = GeometryUtil.ClassGeometry._angIntToDouble(angle);
                // An earlier placement with the same source is searched in indices 0 to i-1; for i
                // = 0 no search is made.
                j = i > 0 ? _population.placement.FindIndex(0, i, delegate(ONE_ADAM x) { return (x.source == _population.placement[i].source); }) : -1;
                if (j >= 0)
                {
                    // A repeated source reuses the earlier placement's centers and polygon instead
                    // of rotating again.
                    _population.placement[i].pCenter = new IntPoint(_population.placement[j].pCenter);
                    _population.placement[i].pCenterPair = new IntPoint(_population.placement[j].pCenterPair);
                    _population.placement[i].poly = new Polygon(_population.placement[j].poly);
                }
                else
                {
                    // angle is reused here as the index of the stored part polygon with this
                    // source.
                    angle = _mainData.m_partsPolygon.FindIndex(delegate(Polygon x) { return (x.Source() == _population.placement[i].source); });
                    _population.placement[i].poly = GeometryUtil.ClassGeometry.RotatePolygon(_mainData.m_partsPolygon[angle], angleRadians);
                    _population.placement[i].pCenter.Set(_population.placement[i].poly.pCenter.X, _population.placement[i].poly.pCenter.Y);
                    // Bounds and area are taken before the point list is cut, so they describe the
                    // full rotated outline.
                    _population.placement[i].poly._bounds = ClipperBase.GetBounds(_population.placement[i].poly.points);
                    area_min = area_min < 0 ? _population.placement[i].poly.AreaPoly(false) : Math.Min(area_min, _population.placement[i].poly.AreaPoly(false));

                    _population.placement[i].pCenterPair.Set(_population.placement[i].pCenter.X, _population.placement[i].pCenter.Y);
                    _population.placement[i].poly._boundsBig = _population.placement[i].poly._bounds;
                    // Only the first point is kept; RemoveRange(1, Count - 1) needs at least one
                    // point in the list.
                    _population.placement[i].poly.points.RemoveRange(1, _population.placement[i].poly.points.Count - 1);
                    // Each child outline is kept only as its bounding box in _boundsCh, then the
                    // child list is cleared and set to null.
                    if (_population.placement[i].poly.AreChildren(true))
                    {
                        _population.placement[i].poly._boundsCh = new PlistaBoundsHB();
                        angle = 0;
                        while (angle < _population.placement[i].poly.children.Count)
                        {
                            _population.placement[i].poly._boundsCh.Add(new IntRect(ClipperBase.GetBounds(_population.placement[i].poly.children[angle])));
                            angle++;
                        }
                        _population.placement[i].poly.children.Clear();
                        _population.placement[i].poly.children = null;
                    }
                    else
                        _population.placement[i].poly._boundsCh = null;
                    // A user cluster overrides the pair center and sets the big bounds from the
                    // first cluster path, which is then cut to one point.
                    if (_population.placement[i].poly.userCluster != null && _population.placement[i].poly.userCluster.Count > 0)
                    {
                        _population.placement[i].pCenterPair.Set(_population.placement[i].poly.pCenterPair.X, _population.placement[i].poly.pCenterPair.Y);
                        _population.placement[i].poly._boundsBig = ClipperBase.GetBounds(_population.placement[i].poly.userCluster[0]);
                        _population.placement[i].poly.userCluster[0].RemoveRange(1, _population.placement[i].poly.userCluster[0].Count - 1);
                    }
                }
            }
            // Converts the minimum out of clip units, e.g. areas 400 and 250 with ClipScaleArea
            // 100 give 2.5; with no placements the result is -10 divided by the scale.
            area_min /= _mainData.config.ClipScaleArea;
        }

        /// <summary>
        /// Rebuilds one placement record at rotation rotUsed from the stored part polygon, like the
        /// per-part work in AssignPopulation; passing reduceList false keeps the full points,
        /// children and cluster.
        /// </summary>
        private void ModifyOneAdam(ref ONE_ADAM onePath, int rotUsed, bool reduceList=true)
        {
            // The sign of source is dropped before the lookup, so a negative source finds the same
            // part.
            onePath.source = Math.Abs(onePath.source);
            onePath.rotation = rotUsed;
            double angle0 = GeometryUtil.ClassGeometry._angIntToDouble(rotUsed);
            int source = onePath.source;
            // The lookup expects a polygon with this source in m_partsPolygon; otherwise FindIndex
            // gives -1 and indexing the list throws.
            int j = _mainData.m_partsPolygon.FindIndex(delegate(Polygon x) { return (x.Source() == source); });
            // Angles within 0.1 after _angIntToDouble count as unrotated, and the stored polygon
            // is copied as is.
            if (Math.Abs(angle0) <= 0.1)
                onePath.poly = new Polygon(_mainData.m_partsPolygon[j]);
            else
            {
                j = _mainData.m_partsPolygon.FindIndex(delegate(Polygon x) { return (x.Source() == source); });
                onePath.poly = GeometryUtil.ClassGeometry.RotatePolygon(_mainData.m_partsPolygon[j], angle0);
            }
            onePath.pCenter.Set(onePath.poly.pCenter.X, onePath.poly.pCenter.Y);
            onePath.poly._bounds = ClipperBase.GetBounds(onePath.poly.points);
            // Unlike AssignPopulation, the pair center is always taken from the polygon.
            onePath.pCenterPair.Set(onePath.poly.pCenterPair.X, onePath.poly.pCenterPair.Y);
            onePath.poly._boundsBig = onePath.poly._bounds;
            if (reduceList)
                onePath.poly.points.RemoveRange(1, onePath.poly.points.Count - 1);
            if (onePath.poly.AreChildren(true))
            {
                onePath.poly._boundsCh = new PlistaBoundsHB();
                for (j = 0; j < onePath.poly.children.Count; j++)
                {
                    onePath.poly._boundsCh.Add(new IntRect(ClipperBase.GetBounds(onePath.poly.children[j])));
                }
                if (reduceList)
                {
                    onePath.poly.children.Clear();
                    onePath.poly.children = null;
                }
            }
            else
                onePath.poly._boundsCh = null;
            // A user cluster replaces _boundsBig with the bounds of its first path.
            if (onePath.poly.userCluster != null && onePath.poly.userCluster.Count > 0)
            {
                onePath.poly._boundsBig = ClipperBase.GetBounds(onePath.poly.userCluster[0]);
                if (reduceList)
                    onePath.poly.userCluster[0].RemoveRange(1, onePath.poly.userCluster[0].Count - 1);
            }
        }

        /// <summary>
        /// Prepare the first placement call
        /// </summary>
        /// <param name="pathSource"></param>
        /// <param name="idk_bin"></param>
        /// <param name="pZero"></param>
        /// <param name="rotUsed"></param>
        /// <param name="CLpart"></param>
        private bool FirstPlacement(int pathSource, int idk_bin, IntPoint pZero, int rotUsed, bool CLpart)
        {
            // Only slot 0 of arrFor_placement is used; it is reset and filled with the inputs
            // before the int overload runs on it.
            int _IDc = 0;
            arrFor_placement[_IDc].Initialize();
            arrFor_placement[_IDc].pathSource = pathSource;
            arrFor_placement[_IDc].idk_bin = idk_bin;
            arrFor_placement[_IDc].pZero = new IntPoint(pZero);
            arrFor_placement[_IDc].rotUsed = rotUsed;
            arrFor_placement[_IDc].CLpart = CLpart;
            arrFor_placement[_IDc].path = new ONE_ADAM(path, true);
            FirstPlacement(_IDc);
            // A positive placeOld.source marks success; only then are both positions and the
            // recovery flag copied out, so a failure leaves them as they were.
            if (arrFor_placement[_IDc].placeOld.source > 0) //first try ok
            {
                positionOld.Initialize(arrFor_placement[_IDc].placeOld);
                positionOne.Initialize(arrFor_placement[_IDc].placeOne);
                isPointRecovered = arrFor_placement[_IDc].isPointRecovered;
            }
            // The slot's nfp and thread flags are cleared after each run, whether it succeeded or
            // not.
            arrFor_placement[_IDc].inNfp = false;
            arrFor_placement[_IDc].inThread = false;
            // Reports this call's own result, so a failed try returns false even when
            // positionOld still holds an earlier position.
            return arrFor_placement[_IDc].placeOld.source > 0;
        }
        #endregion
        #endregion
    }
}
