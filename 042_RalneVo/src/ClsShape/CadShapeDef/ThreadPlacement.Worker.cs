/*
 * Fills the bins of one nesting group with parts and turns the result into a list of layouts.
 * PlacementWorker takes its part order, rotations, fill direction and corner from _population. It
 * then walks the group's bins one copy at a time. For each copy it does one of three things: it
 * repeats the previous layout, it builds a shortcut layout for a single remaining part, or it runs
 * the full placement loop. The full loop scans the population in order, resolves an NFP key for
 * each part's rotation and calls FirstPlacement, NextPlacement or MultiNextPlacement. Finished
 * layouts go into allplacements, and the per-part counters live in arrFor_parts; UpdateReqExtra
 * runs after each layout and can end the run through endOfReq. Every exit passes through ER_LAST,
 * which empties the population, sets LastError and discards allplacements on any error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Runtime;

using RalneVo.CadSquare;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ThreadPlacement
    {
    #region ------------- Worker di SearchPlacements -----------------------------------
    /// <summary>
    /// Returns nothing; its results are the fields allplacements (one ListaPlacement per processed
    /// bin copy) and LastError, which stays ERR_NONE only on success. AssignPopulation must succeed
    /// before anything else runs, because every later step reads _population.
    /// </summary>
    private void PlacementWorker()
    {
        // These are scratch variables reused throughout. itemBin serves as the part count and, at
        // the end, as the index of the last layout. count holds found indexes and the number of
        // entries added by one placement.
        int itemBin, nP, count, p2;
        // idxLast indexes the previous layout in allplacements, and idxOld walks its entries while
        // that layout is replayed on the same bin id. item_found is true while such a replay is
        // active.
        int idxLast = -1, idxOld = 0;
        bool item_found = false;

        // Pins the thread to the configured CPU mask, but only in threaded mode with a positive
        // mask. Any exception from the native calls is swallowed, so the search then runs without
        // affinity.
        if (_bModeThreading && _mainData.mask_ThreadAffinity > 0)
        {
            try
            {
                System.IntPtr tid = ClassCommon.NativeMethods.GetCurrentThread();
                System.IntPtr affinityMask = new System.IntPtr(_mainData.mask_ThreadAffinity);
                ClassCommon.NativeMethods.SetThreadAffinityMask(tid, affinityMask);
            }
            catch { }
        }

        // Resets all result state so that each run starts empty. allplacements stays null until
        // AssignPopulation has succeeded.
        LastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE;
        allplacements = null;
        rct_placed = new IntRect();
        rct_req_placed = new IntRect();
        area_netPlaced = area_placed = 0D;
        nP = itemBin = count = p2 = 0;
        double pps_length = 0, pps_length_poly = 0;
        bool foundBin = false;
        bool isPlaced = false;

        // Copies group options into working flags. Holes need three things: the global hole
        // switch, the group's isle-part flag and a group that is not single-part. The two hole
        // sub-options follow useHoles, and clustering before placement is likewise disabled in
        // single-part mode.
        usePlus_nesting = _mainData.m_allGroup[_IDgroup].plusNesting;
        useSinglePart = _mainData.m_allGroup[_IDgroup]._singlePart;
        useHoles = !useSinglePart && _mainData.m_shapeHole && _mainData.m_allGroup[_IDgroup]._islePart ? true : false;
        useHolesMulti = useHoles ? _mainData.m_shapeHoleMulti : false;
        useHolesBefore = useHoles ? _mainData.m_shapeHoleBefore : false;
        useCluster = _mainData.m_allGroup[_IDgroup]._partsCluster;
        useClusterBefore = useCluster && !useSinglePart;
        useExtraFiller = _mainData.m_extraFiller;

        // Loads the order, rotations, direction and corner used below. On failure it sets
        // LastError, and the worker returns before touching any bin.
        AssignPopulation();

        if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE) return;

        // A negative direction is folded to 0. Later code tests onep_direction against 0 and 1 to
        // pick axis weights and cluster offsets.
        onep_direction = _population.direction;
        if (onep_direction < 0) onep_direction = 0;
        onep_corner = _population.corner;

        if (_mainData.IsTrace)
            System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
            " onep_direction:" + onep_direction.ToString() + " onep_corner: " + onep_corner.ToString() + "\n", "info");
        // placeSingle caches rotated copies of parts built by ModifyOneAdam, so a missing rotation
        // is built at most once per run.
        placeSingle = new List<ONE_ADAM>();
        allplacements = new List<ListaPlacement>();

        endOfReq = false;
        _isOfExtra = false;

        _isOfGrid =false;
        _isOfGridZone = true;

        // Array delle proprietà dei parti
        itemBin = _mainData.m_parts.Count;
        // Holds one StcOnePart per entry of m_parts, at the same index. Only parts of this group
        // with a non-zero _num get a requirement: _numres comes from _num and _numresEx from
        // _numExtra. Parts with a positive id_master get both counts set to 0, so later
        // eligibility checks exclude them.
        arrFor_parts = new StcOnePart[itemBin];
        for (nP = 0; nP < itemBin; nP++)
        {
            arrFor_parts[nP].Initialize();
            if (_mainData.m_parts[nP]._group == _mainData.m_allGroup[_IDgroup]._group &&
                _mainData.m_parts[nP]._num != 0)
            {
                arrFor_parts[nP]._numres = _mainData.m_parts[nP]._num;
                arrFor_parts[nP]._numresEx = _mainData.m_parts[nP]._numExtra;
                if (_mainData.m_parts[nP].id_master > 0)
                    arrFor_parts[nP]._numresEx = arrFor_parts[nP]._numres = 0;
            }
        }

        // Residual part polygons are needed whenever holes or clusters are in use.
        usePolyres = useHoles || useCluster;

        ONE_KEY _okeyOld = new ONE_KEY();
        ONE_KEY _okeyNew = new ONE_KEY();
        positionOld = new ONE_PLACEMENT();
        positionNew = new ONE_PLACEMENT();
        positionOne = new ONE_PLACEMENT();
        bool autoPcl = false;

        // _idxBin starts at the first bin of group _Ngroup, and _itemBin counts copies of that bin
        // from 1. An _itemBin of 0, or one above _numRes, makes the main loop move on to the next
        // bin of the group.
        _idxBin = _mainData.m_bin.FindIndex(_b => (_b._group == _Ngroup));

        // Inizio del loop principale
        _itemBin = 1;
        _idxBinPoly = 0;
        // Main loop, one pass per bin copy. It is left through goto ER_LAST, or through the break
        // at the bottom when TimeStop is seen after a layout.
        for (; ; )
        {
            path = null;

            // A stop request is checked before each bin copy and reported as ERR_RESET.
            if (TimeStop)
            {
                LastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                goto ER_LAST;
            }

            // Moves forward to the next bin whose _group is _Ngroup and restarts the copy count at
            // 1. Running past the end of m_bin means every bin has been used, and the run ends
            // with LastError still ERR_NONE.
            if (_itemBin == 0 || _itemBin > _mainData.m_bin[_idxBin]._numRes)
            {
                do
                {
                    _idxBin++;
                    _itemBin = 1;
                }
                while (_idxBin < _mainData.m_bin.Count &&
                    (_mainData.m_bin[_idxBin]._group != _Ngroup &&
                    _idxBin < _mainData.m_bin.Count));

                if (_idxBin < 0 || _idxBin >= _mainData.m_bin.Count)
                    goto ER_LAST;
            }

            // A bin without a matching m_binPolygon entry cannot be nested, so this copy is
            // skipped.
            _idxBinPoly = _mainData.m_binPolygon.FindIndex(_b => (_b.id == _mainData.m_bin[_idxBin].id));
            if (_idxBinPoly < 0)
            {
                _itemBin++;
                continue;
            }

            // Once endOfReq is set, only rectangular bins with children in NestMix mode are still
            // filled; every other bin copy is skipped.
            if (endOfReq && !(_mainData.config.bNestMix && _mainData.m_bin[_idxBin]._isRectangle &&
                _mainData.m_binPolygon[_idxBinPoly].AreChildren(true)))
            {
                _itemBin++;
                continue;
            }

            // If the previous layout was made on this same bin id, it may be repeated or replayed
            // instead of recomputed.
            item_found = false;
            idxOld = 0;
            idxLast = allplacements.Count - 1;
            if (allplacements.Count > 0 && allplacements[idxLast].source == _mainData.m_bin[_idxBin].id)
            {
                // Aggiorna il numero piazzamenti per questo scarto
                foundBin = true;

                // Reuse is refused when any part of the previous layout now exceeds its remaining
                // _numres and either its extra allowance is also exceeded or extra filling is on.
                // Example: with _numres 3 and _numresEx 2, a _numused of 4 allows reuse only
                // without extra filler, and a _numused of 6 never does.
                itemBin = arrFor_parts.GetLength(0);
                p2 = 0;
                for (; p2 < itemBin; p2++)
                {
                    if (arrFor_parts[p2]._numused != 0 && arrFor_parts[p2]._numres < arrFor_parts[p2]._numused)
                    {
                        if (arrFor_parts[p2]._numres + arrFor_parts[p2]._numresEx < arrFor_parts[p2]._numused || 
                            useExtraFiller)
                        {
                            foundBin = false;
                            break;
                        }
                    }
                }

                // The previous layout is counted once more by raising numItem instead of computing
                // positions again. UpdateReqExtra then refreshes the requirements and may set
                // endOfReq, which ends the run unless extra quantities remain.
                if (foundBin)
                {
                    allplacements[idxLast].numItem++;
                    if (_mainData.IsTrace)
                        System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                            " numItem: " + allplacements[idxLast].source.ToString() + " (update) rows:" +
                            allplacements[idxLast].Count.ToString(), "info");
                    UpdateReqExtra(false);
                    if (endOfReq && !_isOfExtra)
                    {
                        goto ER_LAST;
                    }
                    _itemBin++;
                    continue;
                }

                // Fattibilità di un loop ridotto
                count = -1;
                // The shortcut applies only when the previous layout used a single part type and
                // that part still has required copies. It must also be the first part whose
                // _numres exceeds its _numused. In any other case count is reset to -1 and the
                // full loop runs.
                if (Array.FindAll(arrFor_parts, _f => _f._numused != 0).Length == 1)
                {
                    // E' rimasto un solo parte da collocare

                    count = Array.FindIndex(arrFor_parts, _f => _f._numused != 0);
                    if (arrFor_parts[count]._numres == 0)
                    {
                        count = -1;              
                    }
                    else if (Array.FindAll(arrFor_parts, _f => _f._numused != 0 && _f._numres == 0).Length > 1 ||
                            Array.FindAll(arrFor_parts, _f => _f._numused != 0 && _f._numresEx > 0 && _f._numres - _f._numused == 0).Length > 1)
                    {
                        count = -1;
                    }
                    else
                    {
                        p2 = Array.FindIndex(arrFor_parts, _f => _f._numused != 0 && _f._numres > _f._numused);
                        if (p2 != count) count = -1;
                    }
                }

                // Shortcut: this bin's layout is derived from the previous one without any NFP
                // search. endOfReq and _loopExtra are set while it is built, and rct_req_placed is
                // rebuilt from scratch.
                if (count >= 0)
                {
                    // Certo ciclo di piazzamento: inizializza strutture di dati

                    arrFor_placement[0].Initialize();
                    positionNew.Initialize();
                    _loopExtra = 1;
                    endOfReq = true;
                    rct_req_placed = new IntRect();

                    // Without extra filler, or when this part has no extra quantity, the layout is
                    // made from the previous one in one step, using the required plus extra count.
                    if (!useExtraFiller || arrFor_parts[count]._numresEx == 0)
                    {
                        placements = new ListaPlacement(allplacements[idxLast],
                            arrFor_parts[count]._numres + arrFor_parts[count]._numresEx);
                    }
                    else
                    {
                        // With extra filler the layout starts from _numres entries, whose bounds
                        // make up rct_req_placed. Later entries of the old layout are added only
                        // where BestPosition returns true for their bounds, and this stops once
                        // the total reaches _numres + _numresEx.
                        placements = new ListaPlacement(allplacements[idxLast], arrFor_parts[count]._numres);
                        p2 = 0;
                        for (; p2 < placements.Count; p2++)
                        {
                            rct_req_placed.AddRect(placements[p2].boundsAll, p2 == 0);
                        }
                        for (p2 = arrFor_parts[count]._numres; p2 < allplacements[idxLast].Count; p2++)
                        {
                            positionNew.bounds = positionNew.boundsAll = allplacements[idxLast][p2].bounds;
                            if (BestPosition(arrFor_placement[0].placeOld, positionNew))
                            {
                                placements.Add(new ONE_PLACEMENT(allplacements[idxLast][p2]));
                                if (placements.Count == arrFor_parts[count]._numres + arrFor_parts[count]._numresEx)
                                    break;
                            }
                        }
                    }

                    // The new layout stands for one bin copy.
                    placements.numItem = 1;

                    // The bounds of every entry are merged into the used rectangle, which is then
                    // divided by clipperScale to leave clipper integer units.
                    rct_placed = new IntRect();
                    p2 = 0;
                    for (; p2 < placements.Count; p2++)
                    {
                        rct_placed.AddRect(placements[p2].boundsAll, p2 == 0);
                    }
                    placements.rctPlaced = new DoublePoint(rct_placed.Width / _mainData.config.clipperScale, rct_placed.Height / _mainData.config.clipperScale);
                    // Placed area is the area of the first population polygon times the number of
                    // entries, divided by ClipScaleArea. With holes, the children's area is
                    // subtracted per entry to give the net area.
                    pps_length_poly = _population.placement[0].poly.AreaPoly(false) / _mainData.config.ClipScaleArea;
                    placements.areaNetPlaced = placements.areaPlaced = pps_length_poly * placements.Count;

                    if (useHoles)
                    {
                        pps_length_poly = Math.Abs(_population.placement[0].poly.areaChild) / _mainData.config.ClipScaleArea;
                        placements.areaNetPlaced -= pps_length_poly * placements.Count;
                    }

                    // Scrap percentage. The reference area is the used rectangle, or the bin
                    // polygon's area for shaped or original-placed bins. Example: a reference of
                    // 200 with 150 placed gives (200-150)/200 = 0.25, stored as 25; results are
                    // clamped to 0..100.
                    pps_length_poly = placements.rctPlaced.X * placements.rctPlaced.Y;
                    if (isBinShape || isOriginalplaced) pps_length_poly = _mainData.m_binPolygon[_idxBinPoly].AreaPoly(false) / _mainData.config.ClipScaleArea;
                    placements.scrupInPerc = (pps_length_poly - placements.areaPlaced) / pps_length_poly;
                    placements.scrupInPerc = Math.Max(Math.Min(placements.scrupInPerc * 100D, 100D), 0D);

                    // The part's usage becomes the number of entries just laid out, and the layout
                    // is committed.
                    arrFor_parts[count]._numused = placements.Count;
                    allplacements.Add(placements);
                    placements = null;

                    // In single-part mode a single shortcut layout ends the run.
                    if (useSinglePart)
                        goto ER_LAST;

                    // Svuota le variabili di stato
                    _loopExtra = 0;
                    // Clears the shortcut state before updating requirements, so endOfReq below
                    // reflects only what UpdateReqExtra sets.
                    endOfReq = false;
                    UpdateReqExtra(false);
                    if (endOfReq && !_isOfExtra)
                    {
                        goto ER_LAST;
                    }
                    _itemBin++;
                    continue;
                }

                // The shortcut did not apply, but the previous layout was on this bin id. The full
                // loop will therefore copy its entries from idxOld for as long as source and
                // cluster form match.
                item_found = true;
            }
            // Full placement for this bin copy: a new layout tagged with the bin id, and areaRes
            // set to the bin polygon's area divided by ClipScaleArea.
            placements = new ListaPlacement(_mainData.m_bin[_idxBin].id);
            areaRes = _mainData.m_binPolygon[_idxBinPoly].AreaPoly(false) / _mainData.config.ClipScaleArea;

            // Spaziatura bin
            isOriginalplaced = _mainData.config.bNestMix && _mainData.m_bin[_idxBin]._isRectangle &&
                _mainData.m_binPolygon[_idxBinPoly].AreChildren(true) ? true : false;

            // isOriginalplaced means a rectangular bin with children in NestMix mode. isBinShape
            // is true for any bin that is not a plain rectangle without children. Together they
            // choose the reference area for scrap and keep grid zones off.
            if (isOriginalplaced)
                isBinShape = false;
            else
                isBinShape = _mainData.m_bin[_idxBin]._isRectangle && !_mainData.m_binPolygon[_idxBinPoly].AreChildren(true) ?
                    false : true;

            areaIsleOriginal = 0D;
            // For original-placed bins, the children's bounds are scaled into clipper integer
            // units and the children's area is kept.
            if (isOriginalplaced)
            {
                boundsAllOriginal = new IntRect(
                    (long)(_mainData.m_bin[_idxBin]._boundsChildren.Left * _mainData.config.clipperScale),
                    (long)(_mainData.m_bin[_idxBin]._boundsChildren.Bottom * _mainData.config.clipperScale),
                    (long)(_mainData.m_bin[_idxBin]._boundsChildren.Right * _mainData.config.clipperScale),
                    (long)(_mainData.m_bin[_idxBin]._boundsChildren.Top * _mainData.config.clipperScale));

                areaIsleOriginal = _mainData.m_binPolygon[_idxBinPoly].areaChild;
            }

            // Extra filling is decided again for each bin. It is turned off for non-rectangular
            // bins, and for rectangles with children unless NestMix is on.
            useExtraFiller = _mainData.m_extraFiller;
            if (!_mainData.m_bin[_idxBin]._isRectangle || (_mainData.m_bin[_idxBin]._isRectangle && 
                _mainData.m_binPolygon[_idxBinPoly].AreChildren(true) && !_mainData.config.bNestMix))
                useExtraFiller = false;

            // Inizializza variabili di stato
            list_nfpPairs = new List<ONE_KEY>();
            // Per-bin state is reset: the used rectangles, placed areas, coordinate sums and
            // maxima.
            rct_placed = new IntRect();
            rct_req_placed = new IntRect();
            area_netPlaced = area_placed = sumXp = sumYp = maxXp = maxYp = 0D;
            // Axis weights favour the fill direction. For a rectangle, direction 0 gives moltXp 20
            // and moltYp 2, and any other direction gives 2 and 20. Non-rectangular bins use 10
            // and 2, or 2 and 10.
            moltXp = 2D * (onep_direction == 0 ? 10D : 1);
            moltYp = 2D * (onep_direction == 0 ? 1 : 10D);
            if (!_mainData.m_bin[_idxBin]._isRectangle)
            {
                moltXp = 2D * (onep_direction == 0 ? 5 : 1);
                moltYp = 2D * (onep_direction == 0 ? 1 : 5);
            }

            // boundsBIN covers the bin polygon plus the bounds of every added point set.
            boundsBIN.IntRectSet(_mainData.m_binPolygon[_idxBinPoly]._bounds);
            if (_mainData.m_binPolygon[_idxBinPoly].AreAdded)
            {
                nP = 0;
                while (nP < _mainData.m_binPolygon[_idxBinPoly].pointsAdded.Count)
                    boundsBIN.AddRect(ClipperBase.GetBounds(_mainData.m_binPolygon[_idxBinPoly].pointsAdded[nP++]));
            }

            // A value of -10 marks area_min as unset. The first eligible part below replaces it,
            // and later parts keep the minimum. It is only filled when earlier layouts exist.
            if (allplacements.Count > 0)
                area_min = -10D;

            _isOfExtra = false;
            _isOfGrid = false;
            // Grid zones start enabled only for a plain rectangular bin while required quantities
            // remain; the part loop below can still clear them.
            _isOfGridZone = endOfReq || isBinShape || isOriginalplaced ? false : true;            
            
            // Resetta la struttura dei dati di stato del package            
            nP = 0;
            // A negative source marks a population entry as already placed in the current bin.
            // Every entry is made positive again before placing starts.
            while (nP < _population.placement.Count)
            {
                _population.placement[nP].source = Math.Abs(_population.placement[nP].source);
                nP++;
            }

            // Inizializza variabili di stato delle parti ____________________________
            itemBin = arrFor_parts.GetLength(0);
            // lastOne ends as the index of the only eligible part, or as itemBin when two or more
            // parts are eligible; this is how a lone part is detected below. pps_length counts
            // eligible parts smaller than the group's m_areaMiddle.
            int lastOne = -1;
            pps_length = 0;
            nP = 0;
            for (; nP < itemBin; nP++)
            {
                if (_mainData.m_parts[nP]._group != _mainData.m_allGroup[_IDgroup]._group)
                    continue;

                // Per-bin part state: usage goes to zero, both no-place bit arrays are set to all
                // true, and the '#'-delimited strings of placed and accepted angles are emptied to
                // "#". Grid mode is cleared as well.
                arrFor_parts[nP]._numused = 0;
                arrFor_parts[nP]._polyRes = areaRes;

                arrFor_parts[nP].arrNoPlaced = new BitArray(360, true);
                arrFor_parts[nP].arrNoPlacedCl = new BitArray(360, true);
                arrFor_parts[nP].polyPlaced = arrFor_parts[nP].polyAnglesOK = "#";
                arrFor_parts[nP].isSolutionRecovered = false;
                arrFor_parts[nP].placeGrid = 0;

                IDplaceSource = _mainData.m_parts[nP].id;
                IDXpartPoly = _mainData.m_partsPolygon.FindIndex(_p => (_p.id == IDplaceSource));
                // A part is eligible when it has a polygon and a remaining quantity. Any other
                // part is removed from the population and from placeSingle, so the loops below
                // never see it.
                if (IDXpartPoly >= 0 && arrFor_parts[nP]._numres + arrFor_parts[nP]._numresEx > 0)
                {
                    lastOne = lastOne < 0 ? nP : itemBin;
                    if (!useSinglePart && _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false) < _mainData.m_allGroup[_IDgroup].m_areaMiddle)
                        pps_length += 1;

                    if (allplacements.Count > 0)
                        area_min = area_min < 0 ? _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false) : 
                            Math.Min(area_min, _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false));
                }
                else
                {
                    _population.RemovePlacements(IDplaceSource);
                    placeSingle.RemoveAll(_p => (_p.source == IDplaceSource));
                    continue;
                }

                // autoPcl here reflects only this part's auto-pair flag, and only when the
                // population allows clusters.
                autoPcl = (_mainData.m_parts[nP]._autoPairs & OnePart_pack.PACK_AUTO) != 0;
                if (!_population.use_Cluster)
                    autoPcl = false;

                // Aggiorna parametri di stato per il Grid
                if (arrFor_parts[nP]._numresEx > 0)
                    _isOfExtra = true;

                // Grid mode 1 requires an on-grid part with a grid definition, population grid use
                // and enough copies: at least 4 (8 with auto pairs) normally, or more than 1 in
                // single-part mode. Other parts can only qualify for grid zones (mode 2). A part
                // with children, no grid, or an unknown shape outside single-part mode turns zones
                // off for the whole bin.
                if (arrFor_parts[nP]._numres != 0)
                {
                    if (_mainData.m_parts[nP]._onGrid && _mainData.m_partsPolygon[IDXpartPoly].gridXY.IsGrid)
                    {
                        if (_population.use_Grid && 
                            ((!useSinglePart && arrFor_parts[nP]._numres >= 4 && (!autoPcl || arrFor_parts[nP]._numres >= 8)) ||
                            (useSinglePart && arrFor_parts[nP]._numres > 1)))
                        {
                            _isOfGrid = true;
                            arrFor_parts[nP].placeGrid = 1;
                        }
                    }
                    else if (_isOfGridZone)
                    {
                        if (_mainData.m_partsPolygon[IDXpartPoly].AreChildren(false) ||
                            _mainData.m_partsPolygon[IDXpartPoly].gridXY.IsNull ||
                            (!useSinglePart && !_mainData.m_parts[nP].IsKnowShape))
                            _isOfGridZone = false;
                        else if (!_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(0) || useSinglePart ||
                                (onep_direction != 0 || !_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(1)) &&
                                (onep_direction != 1 || !_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(2)))
                            arrFor_parts[nP].placeGrid = 2;
                    }
                }
            }

            // With exactly one eligible part, the bin is filled in single-part mode with holes
            // off. That part then gets its grid mode from simpler rules than the multi-part case.
            if (!useSinglePart && lastOne >= 0 && lastOne < itemBin)
            {
                useSinglePart = true;
                useHoles = useHolesBefore = useHolesMulti = false;
                pps_length = 0;
                nP = lastOne;
                IDplaceSource = _mainData.m_parts[nP].id;
                IDXpartPoly = _mainData.m_partsPolygon.FindIndex(_p => (_p.id == IDplaceSource));
                if (arrFor_parts[nP].placeGrid == 0 && arrFor_parts[nP]._numres > 0)
                {
                    if (_mainData.m_parts[nP]._onGrid && _mainData.m_partsPolygon[IDXpartPoly].gridXY.IsGrid &&
                        _population.use_Grid)
                    {
                        _isOfGrid = true;
                        arrFor_parts[nP].placeGrid = 1;
                    }
                    else if (!_mainData.m_parts[nP]._onGrid && _isOfGridZone &&
                        !_mainData.m_partsPolygon[IDXpartPoly].AreChildren(false) &&
                        !_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsNull)
                        arrFor_parts[nP].placeGrid = 2;
                }
            }
            else
                nP = useSinglePart ? lastOne : 0;

            // Grid zones stay on only if at least one part actually received mode 2.
            if (_isOfGridZone)
            {
                if (Array.FindIndex(arrFor_parts, _a => _a.placeGrid == 2) < 0)
                    _isOfGridZone = false;
            }

            // Cluster offsets default to zero. They are set only for a single auto-pair part that
            // is non-convex, has an unknown shape, has no grid mode and sits in a plain
            // rectangular bin.
            ofsBestClpart.Set(0, 0);
            matrixClpart.Set(0, 0);
            if (useSinglePart && autoPcl && arrFor_parts[nP].placeGrid == 0 &&
                !_mainData.m_parts[nP].IsKnowShape && !_mainData.m_parts[nP]._convex && !isBinShape && !isOriginalplaced)
            {
                // positionOne temporarily holds how many cluster bounds fit across and along the
                // bin, and pCenter the space left over after that many copies.
                count = _population.placement.FindIndex(_p => (_p.source == _mainData.m_parts[nP].id));
                positionOne.X = boundsBIN.Width / _population.placement[count].poly._boundsBig.Width;
                positionOne.Y = boundsBIN.Height / _population.placement[count].poly._boundsBig.Height;

                if (positionOne.X > 1 && positionOne.Y > 1)
                {
                    positionOne.pCenter.X = boundsBIN.Width - (_population.placement[count].poly._boundsBig.Width * positionOne.X);
                    positionOne.pCenter.Y = boundsBIN.Height - (_population.placement[count].poly._boundsBig.Height * positionOne.Y);

                    bool okClpart;
                    // For direction 0, the leftover height must lie between 20% and 75% of the
                    // cluster height, and the leftover width must be at least 75% of its width.
                    // The shortfall to one more copy across is then spread over the copies as the
                    // X offset. Direction 1 swaps the roles of X and Y.
                    if (onep_direction == 0)
                    {
                        okClpart = !(positionOne.pCenter.Y < _population.placement[count].poly._boundsBig.Height * 0.2D ||
                            positionOne.pCenter.Y > _population.placement[count].poly._boundsBig.Height * 0.75D ||
                            positionOne.pCenter.X < _population.placement[count].poly._boundsBig.Width * 0.75D);

                        if (okClpart)
                        {
                            ofsBestClpart.X = (_population.placement[count].poly._boundsBig.Width - positionOne.pCenter.X) / positionOne.X;
                            ofsBestClpart.Y = positionOne.pCenter.Y;
                        }
                    }
                    else
                    {
                        okClpart = !(positionOne.pCenter.Y < _population.placement[count].poly._boundsBig.Height * 0.75D ||
                            positionOne.pCenter.X < _population.placement[count].poly._boundsBig.Width * 0.2D ||
                            positionOne.pCenter.X > _population.placement[count].poly._boundsBig.Width * 0.75D);

                        if (okClpart)
                        {
                            ofsBestClpart.Y = (_population.placement[count].poly._boundsBig.Height - positionOne.pCenter.Y) / positionOne.Y;
                            ofsBestClpart.X = positionOne.pCenter.X;
                        }
                    }

                    // The fit matrix is set only when the fit above is accepted.
                    if (okClpart)
                        matrixClpart.Set(positionOne.X, positionOne.Y);
                }
            }

            // area_min is divided by ClipScaleArea to match the units of areaRes.
            if (allplacements.Count > 0)
                area_min /= _mainData.config.ClipScaleArea;

            areaResPlc = areaScrup = 0D;

            // Copre l'area richiesta solo se manca il riempimento
            if (pps_length > 0)
            {
                // Adds up the areas of required and extra copies, part by part, until the bin area
                // is reached; areaResPlc is later compared with areaScrup. Example: a bin area of
                // 100 and a part of area 30 with 5 copies adds 30 four times, reaches 120 and
                // stops.
                nP = 0;
                while (nP < itemBin)
                {
                    if (arrFor_parts[nP]._numres + arrFor_parts[nP]._numresEx != 0)
                    {
                        IDplaceSource = _mainData.m_parts[nP].id;
                        IDXpartPoly = _mainData.m_partsPolygon.FindIndex(_p => (_p.id == IDplaceSource));
                        if (IDXpartPoly >= 0)
                        {
                            pps_length_poly = _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false) / _mainData.config.ClipScaleArea;
                            pps_length = arrFor_parts[nP]._numres + arrFor_parts[nP]._numresEx;
                            for (; pps_length > 0 && areaResPlc < areaRes; pps_length--)
                                areaResPlc += pps_length_poly;

                            if (areaResPlc >= areaRes)
                                break;
                        }
                    }
                    nP++;
                }
            }

            // The hole flag and the current-part indexes are cleared before the placement passes.
            placedHole = false;
            IDplaceSource = IDXpart = IDXpartPoly = -1;

            // Primo loop se c'è posto prioritario
            locp_direction = onep_direction;
            // _isLastPart starts true in single-part mode. The while loop runs at most twice: pass
            // 0 places the required quantities, and pass 1 places extras after UpdateReqExtra.
            _isLastPart = useSinglePart;
            _loopExtra = 0;
            while (_loopExtra < 2)
            {
                // nBest is a population index set aside because its cluster had no room. nPsrc is
                // the index last taken back from that deferral, and nCLp is a source skipped while
                // a deferral is pending. tiny_placed records, as #id#, the sources already taken
                // back.
                bool isBeforeOne = false;
                int nBest = -1, nCLp = -1, nPsrc = -1;
                string tiny_placed = "#"; 
                // In pass 0, with a non-shaped bin and grid options active, the scan first places
                // grid candidates only. It then restarts from the first unplaced entry as a normal
                // pass.
                bool skipNewLoop = _loopExtra == 0 && !isBinShape ? (_isOfGrid || _isOfGridZone) : false;
                
                // Inizializza variabili di stato di ogni ciclo di posizionamento 
                nP = -1;

                // Loop con diversi elementi da piazzare ----------------------
                for (; ; )
                {
                    // Ends the pass when requirements are exhausted in pass 0, or when areaRes is
                    // below the smallest eligible part area.
                    if ((_loopExtra == 0 && endOfReq) || areaRes < area_min)
                        break;

                    // isBeforeOne means the deferred entry is tried now, before the scan
                    // continues.
                    if (isBeforeOne)
                    {
                        nP = nPsrc = nBest;
                        nBest = -1;
                        tiny_placed += Math.Abs(_population.placement[nP].source) + "#";
                        item_found = false;
                    }
                    else
                    {
                        // At the end of the population, a pending deferred entry is taken next.
                        // Otherwise the grid pre-pass, if one is running, is turned off and the
                        // scan restarts from the first unplaced entry; if not, the pass ends.
                        if (++nP >= _population.placement.Count)
                        {
                            nCLp =  -1;
                            if (nBest >= 0)
                            {
                                nP = nPsrc = nBest;
                                nBest = -1;
                                tiny_placed += Math.Abs(_population.placement[nP].source) + "#";
                            }
                            else
                            {
                                if (!skipNewLoop)
                                    break;
                                skipNewLoop = false;
                                nP = _population.placement.FindIndex(_p => (_p.source > 0));
                                if (nP < 0)
                                    break;
                                IDXpart = -1;
                            }
                            item_found = false;
                        }
                    }

                    isBeforeOne = false;
                    if (TimeStop)
                    {
                        LastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                        break;
                    }                    

                    // Only unplaced entries (positive source) are processed, and each one works on
                    // its own copy, path, of the population entry.
                    if (_population.placement[nP].source >= 0)
                    {
                        path = new ONE_ADAM(_population.placement[nP], true);
                        IDplaceSource = path.source;

                        // An entry with the same source as the deferred one is skipped until the
                        // deferral has been handled.
                        if (nBest >= 0)
                        {
                            if (_population.placement[nBest].source == IDplaceSource)
                                continue;
                        }

                        // Part lookups and checks are repeated unless this source is the one
                        // skipped during a deferral.
                        if (nCLp != IDplaceSource)
                        {
                            nCLp = -1;

                            IDXpart = _mainData.m_parts.FindIndex(_p => (_p.id == IDplaceSource));
                            IDXpartPoly = _mainData.m_partsPolygon.FindIndex(_p => (_p.id == IDplaceSource));

                            // The part is processed only while it still has a required or extra
                            // quantity.
                            if (arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx != 0)
                            {
                                if (IDXpartPoly >= 0)
                                {
                                    autoPcl = (_mainData.m_parts[IDXpart]._autoPairs & OnePart_pack.PACK_AUTO) != 0;
                                    if (!_population.use_Cluster)
                                        autoPcl = false;

                                    // Outside single-part mode, a part with an unknown shape turns
                                    // grid zones off.
                                    if (!_mainData.m_parts[IDXpart].IsKnowShape && !useSinglePart)
                                        _isOfGridZone = false;

                                    // Grid mode is dropped outside the grid pre-pass, and zone
                                    // mode is dropped once zones are off.
                                    if (!skipNewLoop || (!_isOfGridZone && arrFor_parts[IDXpart].placeGrid == 2))
                                        arrFor_parts[IDXpart].placeGrid = 0;

                                    // In the extra pass, auto pairs are kept only if the last
                                    // placement of this part in the layout was a cluster.
                                    if (_loopExtra > 0 && autoPcl)
                                    {
                                        count = placements.FindLastIndex(_f => (_f.source == IDplaceSource));
                                        if (count >= 0 && !placements[count].isCLpart)
                                            autoPcl = false;
                                    }

                                    // Se non è posizionabile va al parte successivo _________________
                                    if (!IsPlaceable(IDXpart, -1, false) ||
                                        arrFor_parts[IDXpart]._numused >= _mainData.m_bin[_idxBin]._numParts[IDXpart] ||
                                        (_loopExtra > 0 && (arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx ||
                                            arrFor_parts[IDXpart]._numused < arrFor_parts[IDXpart]._numres)) ||
                                        ((short)_mainData.m_parts[IDXpart]._rotate == 0 && _mainData.m_bin[_idxBin]._grain > 0 &&
                                            _mainData.m_parts[IDXpart]._grain > 0 && _mainData.m_bin[_idxBin]._grain !=
                                            _mainData.m_parts[IDXpart]._grain) || !ThereIsPlace(path.poly.AreaPoly(false)))
                                    {
                                        // Reached when the part is marked unplaceable, or when
                                        // this bin copy's per-part limit is reached. It is also
                                        // reached when, in the extra pass, usage lies outside the
                                        // range from _numres up to _numres + _numresEx, when a
                                        // fixed part's grain differs from the bin's, or when
                                        // ThereIsPlace refuses its area. In single-part mode
                                        // nothing else can be placed, so the pass ends.
                                        item_found = false;
                                        AddNoPlaceable(IDXpart, -1, false);
                                        if (!useSinglePart)
                                            continue;
                                        _loopExtra++;
                                        break;
                                    }

                                    // In pass 0, a part whose required copies are all placed is
                                    // done. Without extras it is marked unplaceable, and in
                                    // single-part mode the pass ends.
                                    if (_loopExtra == 0 && arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres)
                                    {
                                        item_found = false;
                                        if (arrFor_parts[IDXpart]._numresEx == 0)
                                        {
                                            AddNoPlaceable(IDXpart, -1, false);
                                            if (useSinglePart)
                                            {
                                                _loopExtra++;
                                                break;
                                            }
                                        }
                                        if (!useSinglePart)
                                            continue;
                                        break;
                                    }

                                    #region --------- Opzioni di Grid
                                    // During the grid pre-pass only grid candidates with enough
                                    // copies are placed. An on-grid or non-linear part is placed
                                    // only from its first population entry and only once per bin.
                                    if (skipNewLoop && !useSinglePart)
                                    {
                                        if ((!_mainData.m_parts[IDXpart]._onGrid && !_isOfGridZone)
                                            || arrFor_parts[IDXpart].placeGrid == 0 ||
                                            arrFor_parts[IDXpart]._numres < 4 || (autoPcl && arrFor_parts[IDXpart]._numres < 8))
                                        {
                                            item_found = false;
                                            continue;
                                        }

                                        if (_mainData.m_parts[IDXpart]._onGrid ||
                                            !_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(0))
                                        {
                                            if (placements.FindIndex(_p => (_p.source == IDplaceSource)) >= 0)
                                            {
                                                item_found = false;
                                                continue;
                                            }

                                            p2 = _population.placement.FindIndex(_p => (_p.source == IDplaceSource));
                                            if (p2 >= 0 && p2 < nP)
                                            {
                                                item_found = false;
                                                continue;
                                            }
                                        }
                                    }

                                    // Auto pairs are dropped when the cluster is unplaceable, when
                                    // one copy short of the target, or when the cluster's area has
                                    // no room. In the last case a larger deferred entry goes
                                    // first; with clustering before placement, this entry may
                                    // instead be deferred once.
                                    if (autoPcl)
                                    {
                                        // Opzioni di ALTERNATE
                                        if (!IsPlaceable(IDXpart, -1, true))
                                        {
                                            autoPcl = false;
                                        }
                                        else if (_loopExtra == 0 && arrFor_parts[IDXpart]._numused == arrFor_parts[IDXpart]._numres - 1
                                            || (_loopExtra > 0 && arrFor_parts[IDXpart]._numused ==
                                            arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx - 1))
                                        {
                                            autoPcl = false;
                                        }
                                        else if (!ThereIsPlace(path.poly.AreaPoly(true)))
                                        {
                                            autoPcl = false;
                                            item_found = false;
                                            if (nBest >= 0 && _population.placement[nBest].poly.AreaPoly(false) >= path.poly.AreaPoly(false))
                                            {
                                                isBeforeOne = true;
                                                continue;
                                            }

                                            if (useClusterBefore && !skipNewLoop && !useSinglePart &&
                                                tiny_placed.IndexOf("#" + IDplaceSource.ToString() + "#") < 0 && nP > nPsrc &&
                                                (_mainData.m_parts[IDXpart]._onPairs ||
                                                    (_mainData.m_partsPolygon[IDXpartPoly]._bestCluster >= 95D && !_mainData.m_parts[IDXpart].IsKnowShape)))
                                            {
                                                if (nBest < 0)
                                                    nBest = nP;
                                                else
                                                    nCLp = IDplaceSource;
                                                continue;
                                            }
                                        }

                                        // Without auto pairs, the cluster form is marked
                                        // unplaceable, and during the grid pre-pass the entry is
                                        // then skipped.
                                        if (!autoPcl)
                                        {                                            
                                            AddNoPlaceable(IDXpart, -1, true);
                                            item_found = false;
                                            if (skipNewLoop)
                                                continue;
                                        }
                                        else
                                        {
                                            // A deferred entry at least as large as this part (the
                                            // cluster area, for pairs) is placed first.
                                            if (nBest >= 0 && _population.placement[nBest].poly.AreaPoly(false) >= path.poly.AreaPoly(true))
                                            {
                                                isBeforeOne = true;
                                                continue;
                                            }
                                        }
                                    }
                                    else if (nBest >= 0 && _population.placement[nBest].poly.AreaPoly(false) >= path.poly.AreaPoly(false))
                                    {
                                        isBeforeOne = true;
                                        continue;
                                    }
                                    #endregion

                                    // Evalua il rotUsed migliore del J
                                    int rotUsed = _population.rotation[nP];

                                    // Grain check with grain set on both bin and part. Equal
                                    // grains allow rotation 0 or 180, and different grains allow
                                    // 90 or 270. A wrong rotation marks a fixed part unplaceable;
                                    // a rotatable part instead has that rotation marked off in
                                    // both forms, and rotUsed moves on by 90 through
                                    // AdjustForKnow.
                                    bool wrongGrain = false;
                                    if (_mainData.m_bin[_idxBin]._grain > 0 && _mainData.m_parts[IDXpart]._grain > 0)
                                    {
                                        if (_mainData.m_bin[_idxBin]._grain == _mainData.m_parts[IDXpart]._grain)
                                        {
                                            if (rotUsed != 0 && rotUsed != ClassGeometry._angDoubleToInt(180D))
                                                wrongGrain = true;
                                        }
                                        else
                                        {
                                            if (rotUsed != ClassGeometry._angDoubleToInt(90D) &&
                                                rotUsed != ClassGeometry._angDoubleToInt(270D))
                                                wrongGrain = true;
                                        }

                                        if (wrongGrain)
                                        {
                                            item_found = false;
                                            if ((short)_mainData.m_parts[IDXpart]._rotate == 0)
                                            {
                                                AddNoPlaceable(IDXpart, -1, false);
                                                if (!useSinglePart)
                                                    continue;
                                                _loopExtra++;
                                                break;
                                            }

                                            AddNoPlaceable(IDXpart, rotUsed, false);
                                            AddNoPlaceable(IDXpart, rotUsed, true);
                                            rotUsed = _mainData.m_parts[IDXpart].AdjustForKnow(ClassGeometry._reduceAngle(
                                                rotUsed + ClassGeometry._angDoubleToInt(90D)));
                                        }
                                    }

                                    // An unplaceable rotation is skipped during the grid pre-pass.
                                    // For auto pairs outside single-part mode, the entry may give
                                    // way to a larger deferred one or be deferred itself;
                                    // otherwise it falls back to single placement.
                                    if (!IsPlaceable(IDXpart, rotUsed, autoPcl))
                                    {
                                        item_found = false;
                                        if (skipNewLoop)
                                            continue;

                                        if (autoPcl && !useSinglePart)
                                        {
                                            if (nBest >= 0 && _population.placement[nBest].poly.AreaPoly(false) >= path.poly.AreaPoly(false))
                                            {
                                                isBeforeOne = true;
                                                continue;
                                            }

                                            if (useClusterBefore && !skipNewLoop && tiny_placed.IndexOf("#" + IDplaceSource.ToString() + "#") < 0 && nP > nPsrc &&
                                                (_mainData.m_parts[IDXpart]._onPairs ||
                                                (_mainData.m_partsPolygon[IDXpartPoly]._bestCluster >= 95D && !_mainData.m_parts[IDXpart].IsKnowShape)))
                                            {
                                                if (nBest < 0)
                                                    nBest = nP;
                                                else
                                                    nCLp = IDplaceSource;
                                                continue;
                                            }
                                            autoPcl = false;
                                        }
                                    }

                                    // Replay: when the previous layout on this bin id has the same
                                    // source and cluster form at idxOld, its entry is copied
                                    // instead of searched for. A cluster copies two entries, marks
                                    // two population entries as placed and advances idxOld by two.
                                    if (item_found && !skipNewLoop && allplacements[idxLast][idxOld].source == IDplaceSource &&
                                        autoPcl == allplacements[idxLast][idxOld].isCLpart)
                                    {
                                        for (p2 = 0; p2 < 2; p2++)
                                        {
                                            placements.Add(new ONE_PLACEMENT(allplacements[idxLast][idxOld]));
                                            arrFor_parts[IDXpart]._numused++;

                                            UpdateForComputeFunz(false);

                                            if (p2 == 0)
                                                _population.placement[nP].source = -IDplaceSource;
                                            else
                                            {
                                                count = _population.placement.FindIndex(nP, _p => (_p.source == IDplaceSource));
                                                if (count >= 0)
                                                    _population.placement[count].source = -IDplaceSource;
                                            }

                                            // rct_placed is set to each copied entry's bounds, and
                                            // only the first copy updates the path through
                                            // UpdateOnePlacement.
                                            rct_placed.IntRectSet(allplacements[idxLast][idxOld].boundsAll);
                                            if (p2 == 0)
                                                UpdateOnePlacement(path, placements.Last);

                                            if (allplacements.Count == 0 && _mainData.IsTrace)
                                                System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                            " placed: " + placements.source.ToString() + " (old)\n", "info");

                                            idxOld++;
                                            if (!autoPcl)
                                                break;
                                        }

                                        continue;
                                    }
                                    else
                                    {
                                        // Ricerca le pozisioni migliori per i rotUsed disponibili _____________
                                        item_found = false;
                                        // Full search for this part. nTry counts rotation retries,
                                        // nFail counts failed attempts, and autoPclStart remembers
                                        // the pair mode so a switch made for the grid can be
                                        // detected. Plus nesting is turned off for parts that
                                        // cannot rotate.
                                        ResetMultiPlacements();
                                        short nTry = 0;
                                        int idxKey = -1;
                                        int nFail = 0;
                                        bool autoPclStart = autoPcl;
                                        usePlus_nesting = _mainData.m_allGroup[_IDgroup].plusNesting;
                                        if ((short)_mainData.m_parts[IDXpart]._rotate == 0)
                                            usePlus_nesting = false;
                                        isSolutionRecovered = false;
                                        anglesMulti[0] = -1;
                                        p2 = 0;

                                        // Retry loop for one part. Each round chooses grid
                                        // options, resolves the NFP key and places the part, then
                                        // decides whether to place another copy, try another
                                        // rotation or stop.
                                        for (; ; )
                                        {
                                            // Grid placement is tried only on the first attempt of
                                            // the grid pre-pass, and only for a part that has a
                                            // grid and grid mode. It is skipped for linear grids
                                            // when zones are off, and for parts already placed in
                                            // this bin.
                                            bool useGrid = skipNewLoop && nFail == 0;
                                            bool useLinear = false;
                                            if (multiRot || _mainData.m_partsPolygon[IDXpartPoly].gridXY.IsNull || arrFor_parts[IDXpart].placeGrid <= 0)
                                                useGrid = false;
                                            else if (!_isOfGridZone && _mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(0))
                                                useGrid = false;
                                            else if (useGrid && placements.Count > 0)
                                            {
                                                if (placements.FindIndex(_p => (_p.source == IDplaceSource)) >= 0)
                                                {
                                                    useGrid = false;
                                                    if (!_isOfGridZone || placements.Last.source != IDplaceSource ||
                                                        !_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(0))
                                                        arrFor_parts[IDXpart].placeGrid = 0;
                                                }
                                            }

                                            // The grid needs the rotation at Angle0, or within 1
                                            // unit of a quarter or three-quarter turn from it. A
                                            // mismatch in single-part mode ends the grid pre-pass.
                                            // A part with the 180 auto-pair flag uses the grid
                                            // only as a cluster within grid zones.
                                            if (useGrid)
                                            {
                                                if (rotUsed != _mainData.m_partsPolygon[IDXpartPoly].Angle0(true))
                                                {
                                                    int dAng = Math.Abs(rotUsed - _mainData.m_partsPolygon[IDXpartPoly].Angle0(true));
                                                    if (Math.Abs(dAng - ClassGeometry._angDoubleToInt(90D)) > 1 &&
                                                        Math.Abs(dAng - ClassGeometry._angDoubleToInt(270D)) > 1)
                                                        useGrid = false;
                                                }

                                                if (!useGrid && useSinglePart)
                                                    skipNewLoop = false;
                                                else if (useGrid)
                                                {
                                                    if (_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(0))
                                                        useLinear = true;
                                                    if (!autoPcl && (_mainData.m_parts[IDXpart]._autoPairs & OnePart_pack.PACK_A180) != 0)
                                                    {
                                                        if (_isOfGridZone && path.poly.IsInfoCluster && IsPlaceable(IDXpart, rotUsed, true))
                                                            autoPcl = true;
                                                        else
                                                            useGrid = false;
                                                    }
                                                }

                                                if (useGrid)
                                                    usePlus_nesting = false;
                                            }

                                            // Resolves the NFP key for rotUsed. It reuses a
                                            // rotated copy from the population or from
                                            // placeSingle, or builds one with ModifyOneAdam and
                                            // caches it. A missing key is computed by
                                            // ResolOneNfpPair and then looked up again.
                                            isPlaced = false;
                                            for (; ; )
                                            {
                                                if (nFail == 0 && !IsPlaceable(IDXpart, rotUsed, autoPcl))
                                                {
                                                    idxKey = -1;
                                                }
                                                else
                                                {
                                                    if (path.rotation != rotUsed)
                                                    {
                                                        count = _population.placement.FindIndex(_p => (Math.Abs(_p.source) == IDplaceSource && _p.rotation == rotUsed));
                                                        if (count >= 0)
                                                            path = new ONE_ADAM(_population.placement[count], true);
                                                        else if (path.rotation != rotUsed)
                                                        {
                                                            if (placeSingle != null && placeSingle.Count > 0)
                                                                count = placeSingle.FindIndex(_p => (Math.Abs(_p.source) == IDplaceSource && _p.rotation == rotUsed));

                                                            if (count >= 0)
                                                                path = new ONE_ADAM(placeSingle[count], true);
                                                            else
                                                            {
                                                                ModifyOneAdam(ref path, rotUsed, true);
                                                                if (placeSingle == null)
                                                                    placeSingle = new List<ONE_ADAM>();
                                                                placeSingle.Add(new ONE_ADAM(path, true));
                                                            }
                                                        }
                                                        path.source = Math.Abs(path.source);
                                                        idxKey = -1;
                                                    }

                                                    if (idxKey < 0)
                                                    {
                                                        _okeyOld.Initialize(_mainData.m_bin[_idxBin].id, IDplaceSource, true, 0, rotUsed, false, autoPcl);
                                                        idxKey = GetOneKey(_okeyOld);
                                                        if (idxKey < 0 && ResolOneNfpPair(_okeyOld, _idxBin, IDXpart, 0))
                                                            idxKey = GetOneKey(_okeyOld);
                                                    }
                                                }

                                                if (TimeStop || isPlaced)
                                                    break;

                                                // For a rotatable part that is not on a grid and not
                                                // a cluster, after the first placement in the bin,
                                                // AssignMultiPlacements may prepare a multi-rotation
                                                // search. Known shapes do so only in grid zones,
                                                // with OptiPlace in single-part mode, or when a
                                                // small part's scrap reaches the planned area. In
                                                // every other case plus nesting alone triggers it.
                                                if (placements.Count > 0 && idxKey >= 0 && arrFor_parts[IDXpart].placeGrid <= 0 && !multiRot &&
                                                    !useGrid && !autoPcl && (short)_mainData.m_parts[IDXpart]._rotate != 0)
                                                {
                                                    if (_mainData.m_parts[IDXpart].IsKnowShape)
                                                    {
                                                        if (_isOfGridZone || (useSinglePart && _population.use_OptiPlace ||
                                                            !useSinglePart && _mainData.m_partsPolygon[IDXpartPoly].AreaPoly(false) < _mainData.m_allGroup[_IDgroup].m_areaMiddle &&
                                                            areaScrup >= areaResPlc))
                                                            AssignMultiPlacements(-1, autoPcl, ref rotUsed);
                                                    }
                                                    else
                                                        AssignMultiPlacements(-1, autoPcl, ref rotUsed);
                                                }
                                                else
                                                {
                                                    if (!usePlus_nesting || multiRot)
                                                        break;
                                                    AssignMultiPlacements(-1, autoPcl, ref rotUsed);
                                                }

                                                // When AssignMultiPlacements changed rotUsed, the
                                                // loop runs once more so the key is rebuilt for the
                                                // new rotation; isPlaced then stops it at the top.
                                                if (idxKey < 0 || path.rotation == rotUsed)
                                                    break;
                                                isPlaced = true;
                                            }

                                            // Search outputs are reset here; a positionOld.source
                                            // above 0 afterwards means a position was found.
                                            positionOld.Initialize();
                                            positionNew.Initialize();
                                            positionOne.Initialize();
                                            isPointRecovered = false;
                                            giroMulti = 0;
                                            isPlaced = false;

                                            // The start point is the first polygon point, or the
                                            // first cluster point for pairs.
                                            IntPoint pStart = new IntPoint();
                                            if (!autoPcl)
                                                pStart.Set(path.poly.points[0].X, path.poly.points[0].Y);
                                            else
                                                pStart.Set(path.poly.userCluster[0][0].X, path.poly.userCluster[0][0].Y);

                                            string strAngles = "";
                                            // The first placement in a bin uses FirstPlacement,
                                            // and later ones use NextPlacement with the grid and
                                            // linear mode. Multi-rotation uses MultiNextPlacement,
                                            // with the full step when the step is 0, at least 45,
                                            // or capped by mltMaxStep.
                                            if (idxKey >= 0 || multiRot)
                                            {
                                                if (multiRot && _mainData.IsTrace)
                                                {
                                                    strAngles = "";
                                                    for (count = 0; count < anglesMulti.GetLength(0); count++)
                                                    {
                                                        if (anglesMulti[count] < 0)
                                                            break;
                                                        strAngles = strAngles + anglesMulti[count].ToString() + ";";
                                                    }
                                                    System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                                        " multi: " + placements.Count.ToString() + (isSolutionRecovered ? " (recovered)" : "") +
                                                        " part: " + IDplaceSource.ToString() + " rot: " + rotUsed.ToString() +
                                                        " step: " + mltStepAngle.ToString() +
                                                        (mltMaxStep > 0 ? " maxStep: " + mltMaxStep.ToString() : "") +
                                                        (mltMaxResult > 0 ? " maxResult: " + mltMaxResult.ToString() : "") +
                                                        (!string.IsNullOrEmpty(strAngles) ? " angles: " + strAngles : "") + "\n", "info");
                                                }

                                                if (placements.Count == 0 && !multiRot)
                                                    isPlaced = FirstPlacement(IDplaceSource, idxKey, pStart, rotUsed, autoPcl);
                                                else if (!multiRot)
                                                    isPlaced = NextPlacement(IDplaceSource, idxKey, pStart, rotUsed, autoPcl, useGrid,
                                                        useLinear ? _mainData.m_partsPolygon[IDXpartPoly].gridXY.ModoLinear : 0);
                                                else if (mltStepAngle == 0 || Math.Abs(mltStepAngle) >= ClassGeometry._angDoubleToInt(45D) || mltMaxStep > 0)
                                                    isPlaced = MultiNextPlacement(IDplaceSource, ref idxKey, ref pStart, ref rotUsed, autoPcl,
                                                        mltStepAngle, mltMaxStep, mltMaxResult, mltExitOnFirstMulti);
                                                else if (Math.Abs(mltStepAngle) >= ClassGeometry._angDoubleToInt(20D))
                                                {
                                                    // Steps from 20 up to 45 first search with a doubled
                                                    // step. On failure the angle list is reset, rotUsed
                                                    // advances by one step and a single-result search
                                                    // runs. On success rotUsed * 0.5 is added to the
                                                    // accepted angles, which keeps at most two of them.
                                                    isPlaced = MultiNextPlacement(IDplaceSource, ref idxKey, ref pStart, ref rotUsed, autoPcl,
                                                        mltStepAngle * 2, mltMaxStep, mltMaxResult, mltExitOnFirstMulti);
                                                    if (!isPlaced)
                                                    {
                                                        if (_mainData.IsTrace)
                                                            System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                                                " multi retry x2\n", "info");
                                                        anglesMulti[0] = -1;
                                                        rotUsed = ClassGeometry._reduceAngle(rotUsed + Math.Abs(mltStepAngle));
                                                        isPlaced = MultiNextPlacement(IDplaceSource, ref idxKey, ref pStart, ref rotUsed, autoPcl,
                                                            mltStepAngle * 2, mltMaxStep, 1, false);
                                                    }
                                                    else if (arrFor_parts[IDXpart].polyAnglesOK.Count(_c => _c == '#') <= 2)
                                                        arrFor_parts[IDXpart].polyAnglesOK += (rotUsed * 0.5D).ToString() + "#";
                                                }
                                                else
                                                {
                                                    // Steps below 20 search with a tripled step and
                                                    // allow up to two single-result retries; the second
                                                    // retry runs only when the step exceeds 10 units.
                                                    isPlaced = MultiNextPlacement(IDplaceSource, ref idxKey, ref pStart, ref rotUsed, autoPcl,
                                                        mltStepAngle * 3, mltMaxStep, mltMaxResult, mltExitOnFirstMulti);
                                                    if (!isPlaced)
                                                    {
                                                        if (_mainData.IsTrace)
                                                            System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                                                " multi retry x3\n", "info");
                                                        anglesMulti[0] = -1;
                                                        rotUsed = ClassGeometry._reduceAngle(rotUsed + Math.Abs(mltStepAngle));
                                                        isPlaced = MultiNextPlacement(IDplaceSource, ref idxKey, ref pStart, ref rotUsed, autoPcl,
                                                            mltStepAngle * 3, mltMaxStep, 1, false);
                                                        if (!isPlaced && Math.Abs(mltStepAngle) > ClassGeometry._angDoubleToInt(10D))
                                                        {
                                                            if (_mainData.IsTrace)
                                                                System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                                                    " multi retry x3\n", "info");
                                                            rotUsed = ClassGeometry._reduceAngle(rotUsed + Math.Abs(mltStepAngle));
                                                            isPlaced = MultiNextPlacement(IDplaceSource, ref idxKey, ref pStart, ref rotUsed, autoPcl,
                                                                mltStepAngle * 3, mltMaxStep, 1, false);
                                                        }
                                                    }
                                                    else if (arrFor_parts[IDXpart].polyAnglesOK.Count(_c => _c == '#') <= 2)
                                                        arrFor_parts[IDXpart].polyAnglesOK += (rotUsed * 0.5D).ToString() + "#";
                                                }
                                            }

                                            // A failed search clears the found position, and
                                            // failure or grid use also drops the cached clipper
                                            // result of the last placement.
                                            if (!isPlaced)
                                                positionOld.Initialize();

                                            if (!isPlaced || useGrid)
                                            {
                                                clipperPlaced = null;
                                                pathSourcePlaced = -1;
                                            }

                                            // After a grid attempt, grid mode is kept only for a
                                            // linear grid that succeeded.
                                            if (useGrid)
                                            {
                                                if (!isPlaced || !_mainData.m_partsPolygon[IDXpartPoly].gridXY.IsLinear(0))
                                                    arrFor_parts[IDXpart].placeGrid = 0;
                                            }

                                            if (TimeStop)
                                                break;

                                            // Success branch. isPlaced now means this was the
                                            // first placement in the bin, which is used only for
                                            // the trace.
                                            if (positionOld.source > 0)
                                            {
                                                isPlaced = placements.Count == 0;
                                                count = placements.Count;
                                                // In pass 0, a grid placement sets _isLastPart when
                                                // no other unplaced source follows from nP, because
                                                // FindIndex then returns -1.
                                                if (_loopExtra == 0 && !_isLastPart && useGrid)
                                                {
                                                    if (_population.placement.FindIndex(nP, _p => (_p.source > 0 && _p.source != IDplaceSource)) < nP)
                                                        _isLastPart = true;
                                                }

                                                // AddPlacement may add several entries, such as grid
                                                // rows or a pair, and count becomes the number
                                                // added. More than two entries, or more than one
                                                // without pairs, makes the cached clipper result
                                                // invalid.
                                                AddPlacement(pStart, rotUsed, autoPcl, useGrid);
                                                count = placements.Count - count;
                                                if (useSinglePart && placements.Count > 0 && arrFor_parts[IDXpart].placeGrid < 2)
                                                    useGrid = skipNewLoop = false;

                                                if (count > 2 || (count > 1 && !autoPcl))
                                                {
                                                    clipperPlaced = null;
                                                    pathSourcePlaced = -1;
                                                }

                                                // The population entry is marked placed by negating
                                                // its source, and for pairs a second entry of the
                                                // same source is marked as well.
                                                if (_population.placement[nP].source > 0)
                                                    _population.placement[nP].source = -IDplaceSource;
                                                else
                                                {
                                                    count = _population.placement.FindIndex(nP, _p => (_p.source == IDplaceSource));
                                                    if (count > 0)
                                                        _population.placement[count].source = -IDplaceSource;
                                                }

                                                // polyPlaced collects each rotation used once, and
                                                // for pairs the opposite rotation too.
                                                if (arrFor_parts[IDXpart].polyPlaced.IndexOf("#" + rotUsed.ToString() + "#") < 0)
                                                    arrFor_parts[IDXpart].polyPlaced += rotUsed.ToString() + "#";

                                                if (autoPcl)
                                                {
                                                    int rotOpposite = ClassGeometry._reduceAngle(rotUsed + ClassGeometry._angDoubleToInt(180D));
                                                    if (arrFor_parts[IDXpart].polyPlaced.IndexOf("#" + rotOpposite.ToString() + "#") < 0)
                                                        arrFor_parts[IDXpart].polyPlaced += rotOpposite.ToString() + "#";
                                                }

                                                // p2 counts the copies of this part placed in this
                                                // search, adding two per pair.
                                                ResetMultiPlacements();
                                                p2++;
                                                if (autoPcl)
                                                {
                                                    p2++;
                                                    count = _population.placement.FindIndex(nP, _p => (_p.source == IDplaceSource));
                                                    if (count > 0)
                                                        _population.placement[count].source = -IDplaceSource;
                                                }

                                                if (_mainData.IsTrace)
                                                {
                                                    if (isPlaced)
                                                        System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                                            " first of: " + _population.placement.Count.ToString() +
                                                            " placed: " + placements.source.ToString() +
                                                            " direction:" + onep_direction.ToString() +
                                                            " corner: " + onep_corner.ToString(), "info");
                                                    else if (isPointRecovered)
                                                        System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                                            " recovered: " + placements.Count.ToString() +
                                                            " source: " + positionOld.source.ToString() +
                                                            " at: " + positionOld.X.ToString() + ", " + positionOld.Y.ToString() + " (old)\n", "info");
                                                }

                                                // Stops on reaching the pass target or this bin
                                                // copy's per-part limit, or, for pairs, when one
                                                // copy short of the target.
                                                if ((_loopExtra == 0 && arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres) ||
                                                    (_loopExtra > 0 && arrFor_parts[IDXpart]._numused >= arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx) ||
                                                    arrFor_parts[IDXpart]._numused >= _mainData.m_bin[_idxBin]._numParts[IDXpart] ||
                                                    (autoPcl && ((_loopExtra == 0 && arrFor_parts[IDXpart]._numused == arrFor_parts[IDXpart]._numres - 1) ||
                                                    (_loopExtra > 0 && arrFor_parts[IDXpart]._numused == arrFor_parts[IDXpart]._numres + arrFor_parts[IDXpart]._numresEx - 1))))
                                                    break;

                                                // Stops when there is no room for another copy,
                                                // either single or as a pair.
                                                if (!ThereIsPlace(path.poly.AreaPoly(false)) || (autoPcl && !ThereIsPlace(path.poly.AreaPoly(true))))
                                                {
                                                    AddNoPlaceable(IDXpart, -1, autoPcl);
                                                    break;
                                                }

                                                // A grid placement, or a success on the first try
                                                // without plus nesting, needs no further rotations.
                                                if (useGrid || (nFail == 0 && !usePlus_nesting))
                                                    break;

                                                nTry = 0;
                                                isPlaced = true;
                                                if (isSolutionRecovered)
                                                    arrFor_parts[IDXpart].isSolutionRecovered = true;

                                                // With plus nesting, or with a recovered solution
                                                // and no final NFP, the rotation just used is marked
                                                // off before the next try. The part is marked
                                                // unplaceable after turning past 200 units with at
                                                // most two accepted angles, or past 180 for a
                                                // symmetric single part; past 360, AdjustNoPlaceable
                                                // also runs.
                                                if (usePlus_nesting || (isSolutionRecovered && (finalNfpBest == null || finalNfpBest.Count == 0)))
                                                {
                                                    if (giroMulti > ClassGeometry._angDoubleToInt(200D))
                                                    {
                                                        if (arrFor_parts[IDXpart].polyAnglesOK.Count(_c => _c == '#') <= 2)
                                                        {
                                                            AddNoPlaceable(IDXpart, -1, autoPcl);
                                                            if (giroMulti < ClassGeometry._angDoubleToInt(360D))
                                                                break;
                                                            AdjustNoPlaceable();
                                                            break;
                                                        }
                                                    }

                                                    if (giroMulti >= ClassGeometry._angDoubleToInt(180D) && !autoPcl && _mainData.m_parts[IDXpart]._isSimmetric)
                                                    {
                                                        if (arrFor_parts[IDXpart].polyAnglesOK.Count(_c => _c == '#') <= 2)
                                                        {
                                                            AddNoPlaceable(IDXpart, -1, autoPcl);
                                                            break;
                                                        }
                                                    }

                                                    AddNoPlaceable(IDXpart, rotUsed, autoPcl);
                                                    isPlaced = false;
                                                }

                                                if (usePlus_nesting)
                                                    break;

                                                // Outside single-part mode, another copy is tried
                                                // only if the next unplaced population entry from nP
                                                // has the same source.
                                                if (!useSinglePart)
                                                {
                                                    if (nP + 1 >= _population.placement.Count)
                                                        break;
                                                    count = _population.placement.FindIndex(nP, _p => (_p.source > 0));
                                                    if (count < 0 || _population.placement[count].source != IDplaceSource)
                                                        break;
                                                }

                                                // A part that cannot rotate stops here when isPlaced
                                                // was cleared above.
                                                if ((autoPcl || (short)_mainData.m_parts[IDXpart]._rotate == 0 || _mainData.m_parts[IDXpart].IsPolygonEven) &&
                                                    (!isPlaced && (short)_mainData.m_parts[IDXpart]._rotate == 0))
                                                    break;

                                                // Otherwise ManyIsPlace and AssignMultiPlacements(1)
                                                // prepare the multi-rotation search for the next
                                                // copy.
                                                if (_population.use_OptiPlace || !isPlaced)
                                                {
                                                    ManyIsPlace(path.poly.AreaPoly(false));
                                                    isSolutionRecovered = true;
                                                    AssignMultiPlacements(1, autoPcl, ref rotUsed);
                                                }
                                            }
                                            else
                                            {
                                                // Failure branch; every failure clears the cluster
                                                // offsets and grid mode. In the grid pre-pass, a
                                                // cluster switched on for the grid retries as
                                                // singles. In single-part mode the pre-pass ends,
                                                // and nP is stepped back so the same entry is
                                                // scanned again.
                                                isPlaced = false;
                                                nFail++;
                                                ofsBestClpart.Set(0, 0);
                                                ResetMultiPlacements();
                                                arrFor_parts[IDXpart].placeGrid = 0;

                                                if (useGrid)
                                                {
                                                    if (autoPcl != autoPclStart)
                                                    {
                                                        autoPcl = false;
                                                        continue;
                                                    }
                                                    if (!useSinglePart)
                                                        break;
                                                    skipNewLoop = false;
                                                    nP--;
                                                    break;
                                                }

                                                // Fixed-rotation parts, and any part under plus
                                                // nesting, are marked unplaceable. Under plus
                                                // nesting, a pair retries as singles when clustering
                                                // before placement is off or the mode is
                                                // single-part; otherwise nP is stepped back.
                                                if (usePlus_nesting || (short)_mainData.m_parts[IDXpart]._rotate == 0)
                                                    AddNoPlaceable(IDXpart, -1, autoPcl);

                                                if ((short)_mainData.m_parts[IDXpart]._rotate == 0)
                                                    break;

                                                if (usePlus_nesting)
                                                {
                                                    if (autoPcl)
                                                    {
                                                        if (!useClusterBefore || useSinglePart)
                                                        {
                                                            autoPcl = false;
                                                            continue;
                                                        }
                                                    }
                                                    if (!autoPcl)
                                                        break;
                                                    nP--;
                                                    break;
                                                }

                                                // Without plus nesting, one rotation retry is
                                                // allowed. The first failure marks that rotation off
                                                // and asks AssignMultiPlacements(0) for another. The
                                                // second marks the part off, and outside single-part
                                                // mode a pair with no copy placed yet is scanned
                                                // again via nP--.
                                                if (++nTry > 1)
                                                {
                                                    AddNoPlaceable(IDXpart, -1, autoPcl);
                                                    if (!(!useSinglePart && p2 == 0 && autoPcl))
                                                        break;
                                                    nP--;
                                                    break;
                                                }

                                                AddNoPlaceable(IDXpart, rotUsed, autoPcl);
                                                isSolutionRecovered = true;
                                                ManyIsPlace(path.poly.AreaPoly(false));
                                                idxKey = -1;
                                                if (!AssignMultiPlacements(0, autoPcl, ref rotUsed))
                                                    break;
                                            }
                                        }

                                        // path is cleared so the next entry builds its own copy.
                                        if (TimeStop)
                                            break;
                                        path = null;
                                    }
                                }
                            }
                        }
                    }
                }
                // Fine Loop con diversi elementi da piazzare ------------------

                if (TimeStop)
                {
                    LastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                    break;
                }

                // After pass 0, rct_req_placed keeps the rectangle used by the required
                // quantities.
                if (_loopExtra == 0)
                    rct_req_placed.IntRectSet(rct_placed);

                // The extra pass runs at most once: only when pass 0 placed something or extras
                // exist, and only if UpdateReqExtra(true) leaves extras to place. The best-NFP
                // state is cleared before it starts.
                if (endOfReq || _loopExtra > 0 ||
                    (placements.Count == 0 && !_isOfExtra))
                    break;

                UpdateReqExtra(true);
                if (!_isOfExtra)
                    break;

                finalNfpBest = null;
                indexNfpBest = -1;
                _loopExtra++;
            }

            if (TimeStop)
            {
                LastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
                goto ER_LAST;
            }

            // Per-bin caches of the last placement and of the best NFP are cleared, so the next
            // bin starts without them.
            pathSourcePlaced = -1;
            rotUsedPlaced = 0;
            CLpartPlaced = false;
            clipperPlaced = null;
            finalNfpBest = null;
            indexNfpBest = -1;

            // An empty result ends this bin type, because _itemBin = 0 makes the next loop move to
            // the next bin. Original-placed bins still record an empty layout.
            if (placements.Count == 0)
            {
                if (isOriginalplaced)
                    allplacements.Add(placements);

                _itemBin = 0;
            }
            else
            {
                // Aggiorna le aree del placements
                placements.rctPlaced = new DoublePoint(rct_placed.Width / _mainData.config.clipperScale, rct_placed.Height / _mainData.config.clipperScale);
                // Placed and net areas come from the running totals kept during placement.
                placements.areaNetPlaced = area_netPlaced;
                placements.areaPlaced = area_placed;

                // Area di scarto
                pps_length_poly = placements.rctPlaced.X * placements.rctPlaced.Y;
                // Uses the same scrap rule as the shortcut: the used rectangle, or the bin
                // polygon's area for shaped or original-placed bins, as a percentage clamped to
                // 0..100.
                if (isBinShape || isOriginalplaced) pps_length_poly = _mainData.m_binPolygon[_idxBinPoly].AreaPoly(false) / _mainData.config.ClipScaleArea;
                placements.scrupInPerc = (pps_length_poly - placements.areaPlaced) / pps_length_poly;
                placements.scrupInPerc = Math.Max(Math.Min(placements.scrupInPerc * 100D, 100D), 0D);

                if (placements == null || placements.Count <= 0)
                    goto ER_LAST;

                allplacements.Add(placements);
                if (_mainData.IsTrace)
                    System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                        " placed: " + placements.source.ToString() + "\n" + placements.ToString(), "info");
                placements = null;

                // UpdateReqExtra(false) refreshes the requirements after the layout. endOfReq
                // without extras ends the run; otherwise the next copy of the same bin follows.
                UpdateReqExtra(false);
                if (endOfReq && !_isOfExtra)
                {
                    goto ER_LAST;
                }
                _itemBin++;
                if (TimeStop) break;
            }
        }

        // Reached only through the TimeStop break above, so leaving the main loop that way reports
        // ERR_RESET.
        LastError = CadMulti.TYPE_ERROR_NEST.ERR_RESET;
    // Common exit, on every path: the population and placeSingle are emptied.
    ER_LAST:
        _population.placement.Clear();
        placeSingle.Clear();

        // A run that ends without error but has no non-empty layout is reported as
        // ERR_NONE_SOLUTION.
        if (LastError == CadMulti.TYPE_ERROR_NEST.ERR_NONE)
        {
            if (allplacements == null || allplacements.Count == 0 || allplacements.FindIndex(_i => (_i.Count > 0)) < 0)
                LastError = CadMulti.TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
        }

        // On any error the layouts are discarded, so callers find allplacements null.
        if (LastError != CadMulti.TYPE_ERROR_NEST.ERR_NONE)
        {
            if (placements != null)
                placements = null;
            allplacements = null;
            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() +
                                " error: " + LastError + "\n", "info");
        }
        else
        {
            // On success the last layout is flagged endOfRequired when requirements ran out or the
            // group is single-part.
            itemBin = allplacements.Count - 1;
            if (endOfReq || _mainData.m_allGroup[_IDgroup]._singlePart)
                allplacements[itemBin].endOfRequired = true;

            if (_mainData.IsTrace)
                System.Diagnostics.Trace.WriteLine("Ga: " + _Ngroup.ToString() + "-" + _IDga.ToString() + " ended\n", "info");        
        }
        return;
    }
    #endregion
    }
}
