/*
 * Writes the best nesting solution held in _pjData to an XML report, resets project, solution and
 * worker-thread state, and builds the starting population for the genetic search of one part
 * group. StoreResult reads _pjData.best, the bin list and the config, and converts clipper integer
 * values back to real units before writing them. GeneticAlgorithm reads a group's adamGA gene
 * order and the bin list, fills that group's GA list with ONE_POPULATION individuals whose
 * rotation lists are derived from the first one, and then resizes the group's populationSize to
 * match. ClearProject clears the cancel flag and the project data, then drops the stored solution
 * through ClearSolution. ClearListThreadWork stops and discards the workers in lstThreadMulti, and
 * m_lastError is shared by these methods as the status of the last operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneVo.CadGeos;
using static RalneVo.CadSquare.CadMulti;
using RalneVo.ClsShape.CadShapeDef;
using RalneVo.ClsShape.CadClipper;
using RalneVo.ClsShape.GeometryUtil;
using RalneVo.CadSquare;
using System.Xml;
using System.IO;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal partial class ClassDataShape
    {
        #region OPERATION
        /// <summary>
        /// Returns true only when a file exists at pathSTORE afterwards. m_lastError is set step by
        /// step, so an early exit leaves the matching code: an empty path keeps ERR_XMLOUT_IOERROR,
        /// and a null or empty best list gives ERR_NONE_SOLUTION. pathResult is updated before the
        /// solution check. With _explodeSheetRepetition true, each repeat of a sheet is written as
        /// its own element; with false, a sheet used numItem times is written once with a RepeatNum
        /// attribute.
        /// </summary>
        internal Boolean StoreResult(String pathSTORE, Boolean _explodeSheetRepetition)
        {
            m_lastError = TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
            if (String.IsNullOrEmpty(pathSTORE))
            {
                return false;
            }
            pathResult = pathSTORE;
            m_lastError = TYPE_ERROR_NEST.ERR_NONE_SOLUTION;
            if (_pjData.best == null || _pjData.best.Count == 0)
            {
                return false;
            }
            Double xTmp = 0, yTmp = 0, angTmp = 0;
            int idxP = 0;
            int idxS = 0;
            int idxB = 0;
            int idPart = 0;
            int idPartSource = 0;
            int idBin = 0;
            m_lastError = TYPE_ERROR_NEST.ERR_NONE;
            if (_pjData.IsTrace)
            {
                System.Diagnostics.Trace.WriteLine("STORE OUT SVG file.", "START");
            }
            // Three-decimal format used for most real values; ToString with a format string uses
            // the current culture, so the decimal separator follows the thread culture.
            String dblStr = "0.000";
            XmlWriter xWriter = null;
            try
            {
                XmlWriterSettings xSetting = new XmlWriterSettings()
                {
                    Indent = true
                };
                xWriter = XmlWriter.Create(pathResult, xSetting);
                xWriter.WriteStartDocument();
                // The root element is left open here and is closed by WriteEndDocument, which
                // closes every element still open.
                xWriter.WriteStartElement("cadSquareNesting");
                xWriter.WriteStartElement("configuration");
                xWriter.WriteElementString("unitSystem", _pjData.config.unit.ToString());
                xWriter.WriteElementString("EPS_QUOTE", _pjData.config.eps_quote.ToString(dblStr));
                xWriter.WriteElementString("curveTollerance", _pjData.config.curveTolerance.ToString(dblStr));
                xWriter.WriteElementString("border", _pjData.config.border.ToString(dblStr));
                xWriter.WriteElementString("spacing", _pjData.config.spacing.ToString(dblStr));
                xWriter.WriteElementString("rotationRange", _pjData.numStepAng.ToString());
                xWriter.WriteElementString("direction", _pjData.config.direction.ToString());
                xWriter.WriteElementString("corner", _pjData.config.corner.ToString());
                xWriter.WriteElementString("boundsMinimize", _pjData.config.bRctMinimize ? "true" : "false");
                xWriter.WriteElementString("cutChain", _pjData.m_TimeCompute.ToString());
                xWriter.WriteEndElement();
                xWriter.WriteStartElement("output");
                xWriter.WriteElementString("cutChain", _pjData.best_time.ToString("0.000"));
                xWriter.WriteElementString("sourcesNum", _pjData.best_fittnes.items_bin.ToString());
                xWriter.WriteElementString("partsNum", _pjData.best_fittnes.items_placed.ToString());
                xWriter.WriteElementString("fittnes", _pjData.best_fittnes.fittnes.ToString(dblStr));
                xWriter.WriteElementString("areaPlacement", _pjData.best_fittnes.areaPlacement.ToString(dblStr));
                xWriter.WriteElementString("areaNetPlacement", _pjData.best_fittnes.areaNetPlacement.ToString(dblStr));
                xWriter.WriteElementString("scrupOnbin", _pjData.best_fittnes.scrupInPerc.ToString("0.0 %"));
                xWriter.WriteEndElement();
                //
                Double areaTot;
                // Each entry of best is one sheet layout. Its source is passed through Abs before
                // the bin polygon is looked up by ID, and the sheet area is turned from clipper
                // area units into real units by dividing by ClipScaleArea.
                for (idxB = 0; idxB < _pjData.best.Count; idxB++)
                {
                    idBin = System.Math.Abs(_pjData.best[idxB].source);
                    idxS = _pjData.m_binPolygon.FindIndex(i => i.ID == idBin);
                    areaTot = System.Math.Abs(_pjData.m_binPolygon[idxS].areaPoints) / _pjData.config.ClipScaleArea;
                    //
                    int nV;
                    // The loop runs numItem times, so a layout with numItem 0 writes nothing.
                    // Without explode, the break at the end stops after the first pass: numItem 3
                    // gives one element with RepeatNum 3. With explode it gives three identical
                    // elements and no RepeatNum.
                    for (nV = 0; nV < _pjData.best[idxB].numItem; nV++)
                    {
                        xWriter.WriteStartElement("sourcesNum");
                        xWriter.WriteAttributeString("idSource", idBin.ToString());
                        if (!_explodeSheetRepetition && _pjData.best[idxB].numItem > 1)
                        {
                            xWriter.WriteAttributeString("RepeatNum", _pjData.best[idxB].numItem.ToString());
                        }
                        xWriter.WriteAttributeString("partsNum", _pjData.best[idxB].Count.ToString());
                        xWriter.WriteAttributeString("xBinDimReal", _pjData.best[idxB].rctPlaced.X.ToString(dblStr));
                        xWriter.WriteAttributeString("yBinDimReal", _pjData.best[idxB].rctPlaced.Y.ToString(dblStr));
                        xWriter.WriteAttributeString("areaSourcePer", areaTot.ToString(dblStr));
                        xWriter.WriteAttributeString("areaPlaced", _pjData.best[idxB].areaPlaced.ToString(dblStr));
                        xWriter.WriteAttributeString("areaNetPlaced", _pjData.best[idxB].areaNetPlaced.ToString(dblStr));
                        xWriter.WriteAttributeString("scrupOnbin", _pjData.best[idxB].scrupInPerc.ToString("0.0 %"));
                        for (idxP = 0; idxP < _pjData.best[idxB].Count; idxP++)
                        {
                            idPartSource = _pjData.best[idxB][idxP].source;
                            idPart = _pjData.m_parts.FindIndex(i => i.ID == idPartSource);
                            idxS = _pjData.m_partsPolygon.FindIndex(i => i.ID == idPartSource);
                            // Placement positions are stored in clipper integer units, and
                            // dividing by clipperScale gives real units: X 12345 with clipperScale
                            // 1000 is written as 12.345. The integer rotation code is turned into
                            // degrees by _angIntToDouble.
                            xTmp = _pjData.best[idxB][idxP].X;
                            yTmp = _pjData.best[idxB][idxP].Y;
                            xTmp /= _pjData.config.clipperScale;
                            yTmp /= _pjData.config.clipperScale;
                            angTmp = ClassGeometry._angIntToDouble(_pjData.best[idxB][idxP].rotation);

                            xWriter.WriteStartElement("nestingOut");
                            xWriter.WriteAttributeString("idSource", idPartSource.ToString());
                            xWriter.WriteAttributeString("x", xTmp.ToString(dblStr));
                            xWriter.WriteAttributeString("y", yTmp.ToString(dblStr));
                            xWriter.WriteAttributeString("angle", angTmp.ToString("0.000"));
                            // The placed bounding box is written as left/bottom and then
                            // right/top, scaled the same way as the position.
                            xTmp = _pjData.best[idxB][idxP].bounds.left;
                            yTmp = _pjData.best[idxB][idxP].bounds.bottom;
                            xTmp /= _pjData.config.clipperScale;
                            yTmp /= _pjData.config.clipperScale;
                            xWriter.WriteAttributeString("rctLeft", xTmp.ToString(dblStr));
                            xWriter.WriteAttributeString("rctBottom", yTmp.ToString(dblStr));
                            xTmp = _pjData.best[idxB][idxP].bounds.right;
                            yTmp = _pjData.best[idxB][idxP].bounds.top;
                            xTmp /= _pjData.config.clipperScale;
                            yTmp /= _pjData.config.clipperScale;
                            xWriter.WriteAttributeString("rctRight", xTmp.ToString(dblStr));
                            xWriter.WriteAttributeString("rctTop", yTmp.ToString(dblStr));
                            // inIsle is written only when true, so a reader must treat a missing
                            // attribute as false.
                            if (_pjData.best[idxB][idxP].inIsle)
                            {
                                xWriter.WriteAttributeString("inIsle", "true");
                            }
                            xWriter.WriteEndElement();
                        }
                        xWriter.WriteEndElement();
                        if (!_explodeSheetRepetition) break;
                    }
                }
                // Flush and Close happen only on this success path; a failure goes to the catch
                // block instead.
                xWriter.WriteEndDocument();
                xWriter.Flush();
                xWriter.Close();
            }
            catch (System.Exception)
            {
                // Any exception while writing closes the writer, passes the target path to
                // EliminaFile and sets the IO error code; the exception is not rethrown.
                if (xWriter != null)
                {
                    xWriter.Close();
                }
                ClassCommon.ClassUtily.EliminaFile(pathSTORE, true);
                m_lastError = TYPE_ERROR_NEST.ERR_XMLOUT_IOERROR;
            }
            if (_pjData.IsTrace)
            {
                System.Diagnostics.Trace.WriteLine("STORE END.=>" + this.m_lastError.ToString(), "START");
            }
            // The result comes from the file system, not from m_lastError, so callers read
            // m_lastError for the reason behind a false return.
            return File.Exists(pathSTORE);
        }

        /// <summary>
        /// The cancel flag is cleared first and the project data next, with bInitSettings passed
        /// through; only then are the best layout list and its fitness reset.
        /// </summary>
        internal void ClearProject(Boolean bInitSettings = true)
        {
            this.bComputeCancel = false;
            _pjData.ClearProject(bInitSettings);
            ClearSolution();
        }
        /// <summary>
        /// Turns an angle step in degrees into a count of rotation steps over a full turn. The
        /// angle is bounded by MinMax to 1..90 and truncated to int. A value of 90 gives 4, a value
        /// above 1 gives 360 divided by it with the fraction dropped (45 gives 8, 7 gives 51), and
        /// 1 gives 360.
        /// </summary>
        private Int16 ValidateRotations( Double dAngle)
        {
            int iRotate = (int)ClassCommon.ClassUtily.MinMax(dAngle, 1, 90);
            Int16 iSTep = 360;
            if (iRotate == 90)
            {
                iSTep = 4;
            }
            else if (iRotate > 1)
            {
                Double dTmp = 360d / iRotate;
                iSTep = (Int16)dTmp;
            }
            return iSTep;
        }

        /// <summary>
        /// The best list is cleared and then set to null, which StoreResult treats as no solution;
        /// the best fitness record and its time are reset with it.
        /// </summary>
        private void ClearSolution()
        {
            if (_pjData.best != null)
            {
                _pjData.best.Clear();
                _pjData.best = null;
            }
            _pjData.best_fittnes.Initialize();
            _pjData.best_time = 0;
        }

        /// <summary>
        /// Empties lstThreadMulti one head entry at a time. An inactive worker is removed; an
        /// active one is first asked to stop through TimeStop, and if it is still active on a later
        /// pass with TimeStop already set, it is killed. The 1 ms sleep gives an active worker time
        /// to react before the head is checked again, and the list is set to null at the end.
        /// </summary>
        private void ClearListThreadWork()
        {
            if (lstThreadMulti == null) return;

            while (lstThreadMulti != null && lstThreadMulti.Count > 0)
            {
                if (!lstThreadMulti[0].IsActive)
                {
                    lstThreadMulti.RemoveAt(0);
                }
                else
                {
                    if (!lstThreadMulti[0].TimeStop)
                    {
                        lstThreadMulti[0].TimeStop = true;
                    }
                    else
                    {
                        lstThreadMulti[0].KillTheThread();
                    }
                    System.Threading.Thread.Sleep(1);
                }
            }


            lstThreadMulti = null;
        }

        #endregion

        #region GENETIC ALGORITHM DEF

        /// <summary>
        /// Genera la lista delle soluzioni iniziali secondo il suggerimento dell'utente
        /// </summary>
        private Boolean GeneticAlgorithm(int idGroup)
        {
            // Builds the starting population for group idGroup from its adamGA gene order. The
            // first individual takes each part's base angle, and the later individuals copy and
            // change those rotation lists. Returns false when the index is out of range, the group
            // has no adamGA, or no bin of that group exists.
            if (_pjData.m_allGroup == null
                || idGroup < 0
                || idGroup >= _pjData.m_allGroup.Count)
            {
                return false;
            }
            if (_pjData.m_allGroup[idGroup].adamGA == null) return false;

            int idBin = 0;
            int nGr = _pjData.m_allGroup[idGroup]._group;
            // idBin first holds the index of the group's first bin. It is reused below as a scan
            // index over the bins and later as a pairing marker.
            idBin = _pjData.m_binPolygon.FindIndex(i => i._group == nGr);
            if (idBin < 0)
            {
                return false;
            }
            _pjData.m_allGroup[idGroup].GA = new ListaPopulation((int)_pjData.m_allGroup[idGroup].config.populationSize, nGr);
            if (_pjData.m_allGroup[idGroup].GA == null)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                return false;
            }
            // Square-placement optimisation needs every bin of the group to be a rectangle and a
            // simple one. In mixed nesting it is turned off when any bin of another group is not a
            // rectangle.
            Boolean m_bOptPlaceSquareBin = _pjData.m_allGroup[idGroup].b_binAllRct && _pjData.m_allGroup[idGroup].b_binAllRctSimple;
            // ma se ci sono delle zone di retangolari di forme diverse...
            if (_pjData.config.bNestMix && m_bOptPlaceSquareBin && _pjData.m_binPolygon.FindIndex(i => (i._group != nGr && !i.IsPolygonRect)) >= 0)
            {
                m_bOptPlaceSquareBin = false;
            }
            Boolean mbi_progress = false;

            // rctROI is the region that parts must fit into, starting from the first bin's large
            // bounds. When several sheets may be used, it grows to the largest width and height
            // among the group's bins, keeping the first bin's left and bottom: bins of 1000 x 500
            // and 800 x 700 give a 1000 x 700 region.
            IntRect rctROI = new IntRect(_pjData.m_binPolygon[idBin]._boundsBig);
            if (_pjData.m_binPolygon.Count > 1 && !_pjData.m_allGroup[idGroup]._singleSheet)
            {
                for (idBin = idBin + 1; idBin < _pjData.m_binPolygon.Count; idBin++)
                {
                    if (_pjData.m_binPolygon[idBin]._group == nGr)
                    {
                        if (_pjData.m_binPolygon[idBin]._boundsBig.Width > rctROI.Width)
                        {
                            rctROI.right = rctROI.left + _pjData.m_binPolygon[idBin]._boundsBig.Width;
                        }
                        if (_pjData.m_binPolygon[idBin]._boundsBig.Height > rctROI.Height)
                        {
                            rctROI.top = rctROI.bottom + _pjData.m_binPolygon[idBin]._boundsBig.Height;
                        }
                    }
                }
            }// m_binPolygon ha solo una bin oppure all'utente non interessano i riempimenti
            else if (_pjData.m_allGroup[idGroup]._singleSheet && m_bOptPlaceSquareBin && rctROI.IsSquare((long)_pjData.config.eps_clip))
            {// E' SQUADRATO E SINGLESHEET e ci sono tutte le forme uguali
                // A single square sheet whose bins are all rectangular sets mbi_progress, which
                // later stops the Grid and Min area individuals from being made.
                mbi_progress = true;
            }

            Boolean isVariale, isGridInit, isGrid, isCluster;
            // useXOR and isVariale are true when the group's parts may rotate by 90 degrees or by
            // any angle. useXOR selects the rotation-variant branch when the rest of the
            // population is filled.
            isVariale = _pjData.m_allGroup[idGroup]._partsRotate90 || _pjData.m_allGroup[idGroup]._partsRotateAny;
            isGridInit = _pjData.m_allGroup[idGroup]._partsGrid;
            isCluster = _pjData.m_allGroup[idGroup]._partsCluster;
            isGrid = true;
            Boolean m_bSol = true;
            int numPart;
            int idPart = 0;
            Double polyPiu = 0;
            Double polySum = 0;
            int ang0;
            Boolean b_progress = false;
            // lento is the number of genes in adamGA, and each rotation list below holds one angle
            // per gene in that order.
            int lento = _pjData.m_allGroup[idGroup].adamGA.GetLength(0);
            Boolean useXOR = _pjData.m_allGroup[idGroup]._partsRotateAny || _pjData.m_allGroup[idGroup]._partsRotate90;
            Double areaMiddle = _pjData.m_allGroup[idGroup].m_areaMiddle;
            int idClusPos = -1;
            // aggiunge il primo che è quello di default dato dal fitnessThread
            ONE_POPULATION aGA = new ONE_POPULATION(nGr,ref _pjData);
            if (aGA == null)
            {
                m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                m_bSol = false;
            }
            else
            {
                aGA.Clone();
                aGA.stName = "Stato iniziale";
                idBin = -1;
                // For each gene, the part and its polygon are found by ID, and the polygon's ang0
                // is the gene's starting angle. Unless the group has a single part, idClusPos ends
                // as the last gene index whose polygon area exceeds the group's middle area.
                for (int i = 0; i < lento; i++)
                {
                    idPart = _pjData.m_parts.FindIndex(k => k.ID == _pjData.m_allGroup[idGroup].adamGA[i]);
                    numPart = _pjData.m_partsPolygon.FindIndex(k => k.ID == _pjData.m_allGroup[idGroup].adamGA[i]);
                    // cerca la rotazione in gradi
                    ang0 = _pjData.m_partsPolygon[numPart].ang0;
                    //cerco la piu' poligono più grande di quello centrale
                    if (!_pjData.m_allGroup[idGroup]._singlePart && _pjData.m_partsPolygon[numPart].AreaPoly(false) > areaMiddle)
                    {
                        idClusPos = i;
                    }
                    if (!_pjData.m_parts[idPart]._onGrid)
                    {
                        isGridInit = false;
                    }
                    // Consecutive genes of the same off-grid, rotatable part that auto-pairs at
                    // 180 degrees alternate their angles. idBin remembers the previous gene's
                    // polygon; the second gene of a pair gets ang0 + 180, and the marker is
                    // cleared so a third gene starts a new pair. Genes A, A, A thus get ang0, ang0
                    // + 180, ang0.
                    if (!_pjData.m_parts[idPart]._onGrid
                        && ((_pjData.m_parts[idPart]._autoPairs & OnePart_pack.PACK_A180) != 0
                            && (short)_pjData.m_parts[idPart]._rotate != 0))
                    {
                        if (numPart != idBin)
                        {
                            idBin = numPart;
                        }
                        else
                        {
                            ang0 = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(ang0) + 180, true);
                            idBin = -1;
                        }
                    }
                    else
                    {
                        idBin = -1;
                    }

                    //                            .... genero nuova popolazione
                    aGA.rotation.Add(ang0);
                }
                // GA[0] is the reference individual, and later individuals copy rotation lists by
                // index from GA[0] and GA[1].
                _pjData.m_allGroup[idGroup].GA.Add(aGA);
                if (!useXOR)
                {
                    idClusPos = -1;
                }

                // The cluster split point is kept only for rotating groups, and only when at least
                // one gene lies before it and two lie after it. With lento 10, an index from 1 to
                // 7 is kept and any other becomes -1.
                if (idClusPos < 1 || idClusPos >= lento - 2)
                {
                    idClusPos = -1;
                }
                //
                if (lento == 1
                    || _pjData.m_allGroup[idGroup]._singlePart && _pjData.m_parts[idPart]._numRes + _pjData.m_parts[idPart]._numResEx == 1)
                {
                    // idPart here is the part of the last gene handled by the loop above.
                    b_progress = true;
                }
                if (_pjData.m_allGroup[idGroup].plusNesting)
                {
                    b_progress = true;
                }

                // When b_progress is set (one gene, a single part with one reserved unit, or
                // plusNesting), GA keeps only the initial individual.
                if (!b_progress)
                {
                    m_bSol = true;
                    // m_stepGradi counts the Grid and Min area individuals still to make; it
                    // starts at 1 and grows by one when the i == 1 rotated individual changes an
                    // angle. m_repeatSol allows one Clone individual, or none for non-rotating
                    // single-part groups or when _allPartKnow is set.
                    Int16 m_stepGradi = 1;
                    Int16 def0 = 0;
                    Int16 m_repeatSol = 1; // inserisce la sol due volte
                    Int16 def1 = 0;

                    if (!useXOR && _pjData.m_allGroup[idGroup]._singlePart ||
                        _pjData.m_allGroup[idGroup]._allPartKnow)
                    {
                        m_repeatSol = 0;
                    }
                    // GA[0] uses OptiPlace only for rotating groups with more than one part, and
                    // each clone inherits this flag.
                    _pjData.m_allGroup[idGroup].GA[0].use_OptiPlace = (useXOR && !_pjData.m_allGroup[idGroup]._singlePart);
                    // aggiunge tutti gli altri clone solo di quello della posizione
                    for (int i = 1; i < _pjData.m_allGroup[idGroup].config.populationSize; i++)
                    {
                        aGA = new ONE_POPULATION(nGr, ref _pjData);
                        if (aGA == null)
                        {
                            m_lastError = TYPE_ERROR_NEST.ERR_MEMORY;
                            m_bSol = false;
                            break;
                        }
                        aGA.Clone();
                        aGA.stName = "Clone";
                        aGA.use_OptiPlace = _pjData.m_allGroup[idGroup].GA[0].use_OptiPlace;
                        b_progress = false;
                        Boolean isSave = false;
                        // isSave marks an individual built by the rotation-variant branch, and
                        // isGrid decides whether the individual is added to GA. At i == 1, isGrid
                        // starts false and turns true only once a gene's angle changes, so an
                        // unchanged copy is dropped.
                        isGrid = true;
                        // beccata al momento non lo trovo mi sembra simmetrico ed uso
                        // la soluzione random quando rotazioni solo 180
                        // in versione ibrida sM uso la rotazione solo sui rettangoli
                        if (!_pjData.m_allGroup[idGroup].plusNesting && useXOR)
                        {
                            isSave = true;
                            if (i == 1)
                            {
                                // The i == 1 individual starts from GA[0]'s angles and turns each
                                // rotatable part that still fits the region with its width and
                                // height swapped. RotateToDirection gives the extra angle for this
                                // individual's direction and corner.
                                aGA.rotation.AddRange(_pjData.m_allGroup[idGroup].GA[0].rotation);
                                isGrid = false;
                                // cerca la rotazione 1/4 per la copia
                                for (int k = 0; k < lento; k++)
                                {
                                    idPart = _pjData.m_parts.FindIndex(l => l.ID == _pjData.m_allGroup[idGroup].adamGA[k]);
                                    numPart = _pjData.m_partsPolygon.FindIndex(l => l.ID == _pjData.m_allGroup[idGroup].adamGA[k]);
                                    // cerca la rotazione in gradi
                                    if ((short)_pjData.m_parts[idPart]._rotate != 0
                                        && _pjData.m_partsPolygon[numPart]._bounds0.Height <= rctROI.Width
                                        && _pjData.m_partsPolygon[numPart]._bounds0.Width <= rctROI.Height)
                                    {
                                        polySum = ClassGeometry._angIntToDouble(aGA.rotation[k]);
                                        polyPiu = _pjData.m_partsPolygon[numPart].RotateToDirection(aGA.direction, aGA.corner);
                                        // When placement entries k and k+1 share a source, both
                                        // genes turn by the same extra angle and the second is
                                        // skipped, which keeps their 180-degree offset.
                                        if (!_pjData.m_parts[idPart]._onGrid
                                            && ((_pjData.m_parts[idPart]._autoPairs & OnePart_pack.PACK_A180) != 0
                                                && k + 1 < lento
                                                && aGA.placement[k].source == aGA.placement[k + 1].source))
                                        {
                                            aGA.rotation[k] = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(aGA.rotation[k]) + polyPiu, true);
                                            aGA.rotation[k + 1] = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(aGA.rotation[k + 1]) + polyPiu, true);
                                            k++;
                                            isGrid = true;
                                        }
                                        else
                                        {
                                            // Non-symmetric parts limited to 180 degrees whose
                                            // shape is unknown or an odd polygon get a flat +180.
                                            // Other 180-only parts and regular even squares keep
                                            // their angle and do not count as changed. All
                                            // remaining parts get the extra angle, and
                                            // AdjustForKnow then adjusts the resulting integer
                                            // angle.
                                            if (_pjData.m_parts[idPart]._rotate180
                                                && !_pjData.m_parts[idPart]._isSimmetric
                                                && (!_pjData.m_parts[idPart].IsKnowShape || _pjData.m_parts[idPart].IsPolygonOdd))
                                            {
                                                polySum += 180;
                                            }
                                            else if (_pjData.m_parts[idPart]._rotate180
                                                || _pjData.m_parts[idPart].IsRegularEvenSquare)
                                            {
                                                // il punto dista dal punto più lontano al punto opposto
                                                // pi u' di 1/4 di 360/2/num << quandi è solo da 180
                                                continue;
                                            }
                                            else
                                            {
                                                polySum += polyPiu;
                                            }
                                            isGrid = true;
                                            aGA.rotation[k] = _pjData.m_parts[idPart].AdjustForKnow(ClassGeometry._angDoubleToInt(polySum, true));
                                        }
                                    }
                                }
                                // When no angle changed, the individual is not added and idClusPos
                                // is cleared. The cluster branch at i == 2 and 3 reads GA[1], so
                                // it runs only when GA[1] exists.
                                if (isGrid)
                                {
                                    m_stepGradi++;
                                }
                                else 
                                {
                                    idClusPos=-1;
                                }
                            }
                            else if ((i == 2 || i == 3) && idClusPos >= 0)
                            {
                                if (i == 2)
                                {
                                    aGA.stName = "Clone/Cluster";
                                }
                                else
                                {
                                    aGA.stName = "Cluster/Grid";
                                }
                                // clona e cicla sulle due GA[x]
                                aGA.rotation.AddRange(_pjData.m_allGroup[idGroup].GA[i - 2].rotation);
                                // Cluster individuals join two rotation lists at idClusPos.
                                // Individual i == 2 takes GA[0] up to the split and GA[1] after
                                // it; i == 3 takes GA[1] and then GA[0]. With idClusPos 3 and
                                // lento 6, individual 2 takes genes 0..3 from GA[0] and genes 4..5
                                // from GA[1].
                                for (int j = idClusPos + 1; j < lento; j += 1)
                                {
                                    aGA.rotation[j] = _pjData.m_allGroup[idGroup].GA[i == 2 ? 1 : 0].rotation[j];
                                }
                            }
                            else if ((i == 2 || i == 3)
                                && ((!aGA.use_OptiPlace)
                                    || (_pjData.m_allGroup[idGroup]._singlePart && isCluster)))
                            {
                                // per i nuovi parametri
                                if (i == 2)
                                {
                                    aGA.stName = "Stato iniziale";
                                }
                                else
                                {
                                    aGA.stName = "Clone";
                                }
                                // If GA holds fewer than i individuals, the copy comes from GA[0]
                                // and i is forced to 3. The loop then resumes at 4, so this branch
                                // is not entered twice.
                                if (_pjData.m_allGroup[idGroup].GA.Count >= i)
                                {
                                    idPart = i - 2;
                                }
                                else
                                {
                                    idPart = 0;
                                    i = 3;
                                }
                                aGA.rotation.AddRange(_pjData.m_allGroup[idGroup].GA[idPart].rotation);
                                // For single-part clustered groups, clustering is turned off and
                                // each odd gene gets the angle of the gene before it plus 180:
                                // angles 10, 10, 20, 20 become 10, 190, 20, 200.
                                if (_pjData.m_allGroup[idGroup]._singlePart && isCluster)
                                {
                                    aGA.use_Cluster = false;
                                    for (int j = 1; j < lento; j += 2)
                                    {
                                        aGA.rotation[j] = ClassGeometry._angDoubleToInt(ClassGeometry._angIntToDouble(aGA.rotation[j - 1]) + 180, true);
                                    }
                                }
                                else
                                {
                                    // se per parti molto piccole rientrano in bin molto più grandi
                                    aGA.use_OptiPlace = true;
                                }
                            }
                            else
                            {
                                // Any other i in the rotation-variant branch leaves isSave false,
                                // so the generic Grid and Clone steps below decide what to build.
                                isSave = false;
                            }
                        }
                        // ogni secondo è a 90° sovrascrivendo quello iniziale
                        if (!isSave && m_stepGradi > 0 && !mbi_progress)
                        {
                            // Grid and then Min area copy GA[0] and then GA[1], in the order of
                            // def0, and swap the direction between 0 and 1.
                            aGA.stName = (def0 == 0) ? "Grid" : "Min area";
                            aGA.use_OptiPlace = useXOR;
                            aGA.rotation.AddRange(_pjData.m_allGroup[idGroup].GA[def0++].rotation);
                            aGA.direction = (Int16)(aGA.direction != 0 ? 0 : 1);
                            m_stepGradi--;
                        }
                        else if (!isSave && m_repeatSol > 0 && !_pjData.m_allGroup[idGroup].plusNesting)
                        {
                            // Clone copies GA[def1] with best-centre placement turned on.
                            aGA.stName = "Clone";
                            aGA.use_OptiPlace = useXOR;
                            aGA.use_BestCenter = true;
                            aGA.rotation.AddRange(_pjData.m_allGroup[idGroup].GA[def1++].rotation);
                            m_repeatSol--;
                        }
                        else if (!isSave)
                        {// se da problemi si puo' ripetere poco...
                            // Once no step applies, the loop stops, so GA often ends smaller than
                            // populationSize. For a non-rotating, multi-part group without
                            // _allPartKnow or mbi_progress, GA becomes initial, Grid (GA[0] with
                            // the direction flipped) and Clone (GA[0]), and the loop stops at i =
                            // 3.
                            aGA = null;
                        }
                        if (aGA == null)
                        {
                            break;
                        }
                        if (isGrid)
                        {
                            _pjData.m_allGroup[idGroup].GA.Add(aGA);
                        }
                        // anche se a 180° ma unica parte una soluzione è sufficiente
                        if (b_progress)
                        {
                            break;
                        }
                    }
                }
            }
            b_progress = false;
            // GA is discarded when a step flagged a failure or nothing was added, and the method
            // then returns false.
            if (!m_bSol || _pjData.m_allGroup[idGroup].GA.Count == 0)
            {
                _pjData.m_allGroup[idGroup].GA = null;
            }
            else
            {
                b_progress = true;
            }
            if (b_progress)
            {
                // succede su cartesiano
                _pjData.m_allGroup[idGroup].config.populationSize = (Int16)(_pjData.m_allGroup[idGroup].GA.Count + 1);
            }

            return (_pjData.m_allGroup[idGroup].GA != null);
        }


        #endregion

    }
}
