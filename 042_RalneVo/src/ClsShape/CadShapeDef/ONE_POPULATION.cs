using System;
using System.Collections.Generic;
using RalneVo.ClsShape.GeometryUtil;
using RalneVo.ClsShape.CadClipper;
using System.Linq;

namespace RalneVo.ClsShape.CadShapeDef
{
    internal class ONE_POPULATION
    {
        internal ProjectData _mainData;
        internal int _group;
        internal string stName;
        internal ONE_FITTNES popFittnes; //adattamento
        internal List<ListaPlacement> allplacements; //lista di "fogli.." con parti in posizione definitiva con il relativo punteggio
        internal List<ONE_ADAM> placement;  // vettore cromosoma che definisce l'ordine dei pezzi per il posizionamento sul primo foglio disponibile (index di placement è ID_Individuo)
        internal List<int> rotation; // vettore che definisce l'angolo di rotazione del pezzo
        //REQ_0006 massimizzazione su larghezza invece che altezza
        internal short direction;//direzione 0=altezza, 1=larghezza
        //REQ_0009 parametro gravità
        internal short corner;
        //MOD_2021-07-28 spostato da PROJECT a POPULATION
        internal short use_rotations; //0=no rotations, >0 rotation step (es con 2 ruoto se possibile di 90° e 90°, con 4 ruoto se possibile di 90°, 90°, 90°, 90°;)
        internal bool use_OptiPlace; //SQR_214 true se applicare metodo che sposta le sezioni per cercare posizioni migliori
        internal bool use_Cluster; //SQR_214 distribuzione con centro di gravità
        internal bool use_Grid;  //distribuzione a grid o leggermente sfalsata (se false)
        internal bool use_Grid_alt;  //forza false use_Grid se possibile nesting misto (default true per solo GridNesting)
        internal bool use_BestCenter; 

        internal ONE_POPULATION(int group, ref ProjectData mainData)
        {
            stName = String.Empty; //SQR_222
            use_OptiPlace = true;
            use_Cluster = true;
            use_Grid = true;
            use_Grid_alt = true;
            _group = group;
            _mainData = mainData;
            popFittnes = new ONE_FITTNES();
            allplacements = null;
            rotation = new List<int>();
            placement = new List<ONE_ADAM>();
            direction = _mainData.config.direction;
            corner = _mainData.config.corner;
            use_rotations = _mainData.m_allGroup.Find(x => x._group == _group).config.use_rotations;
            use_OptiPlace = true;
            use_Cluster = true;
            use_Grid = true;
            use_BestCenter = false;
        }

        /// <summary>
        /// Copy constructor: the fitness values, parts order and rotations are copied, while the
        /// stored solution is not. use_Grid_alt is not taken from od and stays true.
        /// </summary>
        internal ONE_POPULATION(ONE_POPULATION od)
        {
            stName = String.Empty; //SQR_222
            use_OptiPlace = true;
            use_Cluster = true;
            use_Grid = true;
            use_Grid_alt = true;
            _group = od._group;
            _mainData = od._mainData;
            stName = od.stName;
            popFittnes = new ONE_FITTNES();
            popFittnes.Initialize(od.popFittnes);
            allplacements = null;
            rotation = new List<int>();
            placement = new List<ONE_ADAM>();
            Clone(ref od.placement, 0, 0);
            Clone(ref od.rotation, 0, 0);
            direction = od.direction;
            corner = od.corner;
            //MOD_2021-07-28 spostato da PROJECT a POPULATION
            use_rotations = od.use_rotations; //use_local_setup
            use_OptiPlace = od.use_OptiPlace;
            use_Cluster = od.use_Cluster;
            use_Grid = od.use_Grid;
            use_BestCenter = od.use_BestCenter;
        }

        /// <summary>
        /// The same as the copy constructor, but it copies only the slice [id_start, id_end) of the
        /// order and rotation lists. With the default zeros it copies everything.
        /// </summary>
        internal ONE_POPULATION(ONE_POPULATION od, int id_start = 0, int id_end = 0)
        {
            stName = String.Empty; //SQR_222
            use_OptiPlace = true;
            use_Cluster = true;
            use_Grid = true;
            use_Grid_alt = true;
            _group = od._group;
            _mainData = od._mainData;
            stName = od.stName;
            popFittnes = new ONE_FITTNES();
            popFittnes.Initialize(od.popFittnes);
            allplacements = null;
            rotation = new List<int>();
            placement = new List<ONE_ADAM>();
            Clone(ref od.placement, id_start, id_end);
            Clone(ref od.rotation, id_start, id_end);
            direction = od.direction;
            corner = od.corner;
            //MOD_2021-07-28 spostato da PROJECT a POPULATION
            use_rotations = od.use_rotations; //use_local_setup
            use_OptiPlace = od.use_OptiPlace;
            use_Cluster = od.use_Cluster;
            use_Grid = od.use_Grid;
            use_BestCenter = od.use_BestCenter;
        }

        public override string ToString()
        {
            String stMess = "Population [";
            stMess += stName + "];parts " + placement.Count;
            stMess += ";useGrid " + use_Grid.ToString();
            stMess += ";useClusters " + use_Cluster.ToString();
            stMess += ";use_OptiPlace " + use_OptiPlace.ToString();
            stMess += ";use_BestCenter " + use_BestCenter.ToString();
            stMess += "|direction " + direction.ToString();
            stMess += ";corner " + corner.ToString();
            return stMess;
        }

        /// <summary>
        /// Reorders placement so that the parts actually placed come first, in the bin order and
        /// order in which they were placed, carrying their placed rotation and keeping their
        /// idAdam. Unplaced parts keep their relative order after them. Returns false when there is
        /// no stored solution.
        /// </summary>
        internal bool AssignFromSolution()
        {
            if (allplacements == null || allplacements.Count == 0) return false;
            //vettore dei pezzi e della rotazione da utilizzare per placement
            int num_parts = placement.Count;
            int ord_placement;
            // riempio nuovo array ordine posizionamento (ord_placement)  
            // riempio nuovo array rotazione (rotation)
            int np = 0;
            List<ONE_ADAM> adam_placement = new List<ONE_ADAM>();
            List<int> adam_rotation = new List<int>();
            bool keepRot = rotation != null && rotation.Count == num_parts;
            for (int nbin = 0; nbin < allplacements.Count; nbin++)
            {
                for (np = 0; np < allplacements[nbin].Count; np++)
                {
                    // mi muovo in ordine lineare sp fra tutti i posizionamenti del cromosoma per riepire array nesting
                    // leggo il relativo indice del pezzo nesting secondo questo ordine
                    ord_placement = placement.FindIndex(x => x.source == allplacements[nbin][np].source);
                    if (ord_placement >= 0)
                    {
                        ONE_ADAM adam = new ONE_ADAM(allplacements[nbin][np].source);
                        adam.rotation = allplacements[nbin][np].rotation;
                        adam.idAdam = placement[ord_placement].idAdam;
                        adam_placement.Add(adam);
                        // Removing the matched entry means a duplicate source in the solution
                        // matches the next remaining entry rather than the same one.
                        placement.RemoveAt(ord_placement);
                        if (keepRot)
                        {
                            adam_rotation.Add((int)adam.rotation);
                            rotation.RemoveAt(ord_placement);
                        }
                    }
                }
            }
            placement.InsertRange(0, adam_placement);
            if (keepRot) rotation.InsertRange(0, adam_rotation);

            return true;

        }

        internal void ResetSolution()
        {
            popFittnes.Initialize();
            allplacements = null;
        }

        internal void RemovePlacements(int source)
        {
            if (placement == null) return;
            int num_parts = placement.Count;
            // Removal is done only while placement and rotation have equal length, so they stay
            // index-aligned.
            if (rotation == null || rotation.Count != num_parts) return;
            for (int i = 0; i < num_parts; i++)
            {
                if (placement[i].source != source) continue;
                placement.RemoveAt(i);
                rotation.RemoveAt(i);
                // After RemoveAt the next element slides into index i, so i is stepped back to
                // check it too, and the bound shrinks with the list.
                i--; //devo riverificare il nuovo elemento assunto in i
                num_parts--;
            }
        }

        internal void SwapPlacement(int id1, int id2)
        {
            if (placement == null) return;
            int num_parts = placement.Count;
            // Out-of-range indexes are ignored silently.
            if (num_parts <= id1 || num_parts <= id2) return;
            // The temporary copy is needed because placement[id1] is overwritten before its old
            // content is written into id2. Contents are copied in place, so the list keeps the
            // same object references.
            ONE_ADAM _tmp = new ONE_ADAM(placement[id1], false);
            placement[id1].Initialize(placement[id2], false);
            placement[id2].Initialize(_tmp, false);
        }

        /// <summary>
        /// Rebuilds placement from the group's adamGA with idAdam numbered from 1 upward. The
        /// rotation list is only created if null and is not filled here.
        /// </summary>
        internal void Clone()
        {
            //funzione che copia ONE_POPULATION e clona la lista degli oggetti internal ONE_ADAM placement (non fa clone di rotation)
            int _iGroup = _mainData.m_allGroup.FindIndex(x => x._group == _group);
            int len = _mainData.m_allGroup[_iGroup].adamGA.GetLength(0);  //numero di pezzi
            if (rotation == null) rotation = new List<int>();
            if (placement == null) placement = new List<ONE_ADAM>();
            else placement.Clear();
            int idAdam = 0;
            for (int i = 0; i < len; i++)
            {
                ONE_ADAM _tmp = new ONE_ADAM(_mainData.m_allGroup[_iGroup].adamGA[idAdam]);
                _tmp.idAdam = ++idAdam;
                placement.Add(_tmp);
            }
        }

        /// <summary>
        /// Copies either the slice [id_start, id_end) or, when id_end is not greater than id_start,
        /// the whole list. For example, id_start 2 and id_end 5 copies the items at positions 2, 3
        /// and 4.
        /// </summary>
        private void Clone(ref List<ONE_ADAM> adam, int id_start = 0, int id_end = 0)
        {
            int i, len = adam.Count;
            if (id_start >= 0 && id_end > id_start) len = id_end - id_start;
            if (rotation == null) rotation = new List<int>();
            if (placement == null) placement = new List<ONE_ADAM>();
            else placement.Clear();
            int j = (id_start >= 0 && id_end > id_start ? id_start : 0);
            for (i = 0; i < len; i++)
            {
                ONE_ADAM _tmp = new ONE_ADAM(adam[j], false);
                placement.Add(_tmp);
                j++;
            }
        }

        /// <summary>
        /// Uses the same slice rule as the placement overload, so both lists come out with matching
        /// lengths.
        /// </summary>
        private void Clone(ref List<int> arr_rot, int id_start = 0, int id_end = 0)
        {
            int i, len = arr_rot.Count;
            if (id_start >= 0 && id_end > id_start) len = id_end - id_start;
            if (rotation == null) rotation = new List<int>();
            else rotation.Clear();
            int j = (id_start >= 0 && id_end > id_start ? id_start : 0);
            for (i = 0; i < len; i++) rotation.Add(arr_rot[j++]);
        }

        internal void Add(ONE_ADAM od, int or)
        {
            if (placement == null) placement = new List<ONE_ADAM>();
            if (rotation == null) rotation = new List<int>();
            placement.Add(od);
            rotation.Add(or);
        }

        /// <summary>
        /// Returns a random allowed angle, in the integer angle encoding, for the part at idxAdam,
        /// or 1000000 when no angle fits or the index is invalid. The angles are _rotation evenly
        /// spaced steps offset by ang0; with _rotation 4 and ang0 0 they are 0, 90, 180 and 270
        /// degrees.
        /// </summary>
        internal int RandomAngle(int idxAdam, IntRect binBounds, short _rotation, int ang0)
        {
            if (placement == null) return 1000000;
            if (idxAdam >= placement.Count) return 1000000;

            int i = 0;
            // The array always has at least one slot, even when _rotation is 0.
            int[] arr_ang = new int[Math.Max((int)_rotation, 1)];//SQR_2020-10-01 per evitare di andare out of range
            double ang;
            for (i = 0; i < arr_ang.GetLength(0); i++)
            {
                ang = (((double)360) / ((double)_rotation)) * i;
                ang = ClassGeometry._reduceAngle(ang + ClassGeometry._angIntToDouble(ang0), false);
                arr_ang[i] = ClassGeometry._angDoubleToInt(ang, false, false);
            }

            // The shuffle uses the shared config generator, so each call advances the sequence
            // used elsewhere in the nesting.
            ClassGeometry.ShuffleArray(ref _mainData.config.rdn, ref arr_ang);
            IntRect rect;
            // identifico il pezzo a cui devo applicare la rotazione
            int source = _mainData.m_partsPolygon.FindIndex(x => x.source == placement[idxAdam].source);
            // lettura separata perche estrazione struct non influenza lettura della lista originale

            int b = _mainData.config.rdn.Next(0, arr_ang.GetLength(0) - 1);
            // The scan starts at a random index b and runs to the end. It then wraps to 0 with b
            // negated as a marker and stops on reaching the original start, so every angle is
            // tried at most once.
            for (i = b; ; i++)
            {
                if (i >= arr_ang.GetLength(0))
                {
                    if (b <= 0) break;
                    i = 0;
                    b = -b;
                }
                else if (b < 0 && i == (-b)) break;
                // MOD_2021-05-09  if several angles possible (all angles), chose a suitable random angle
                if ((binBounds.Width == 0) && (binBounds.Height == 0)) return arr_ang[i];
                ang = ClassGeometry._angIntToDouble(arr_ang[i]);
                // Angles within 0.1 of zero use the unrotated points and skip the rotation.
                if (Math.Abs(ang) > 0.1)
                {
                    List<IntPoint> tRotate = ClassGeometry.RotatePolygon(_mainData.m_partsPolygon[source].points, arr_ang[i]);
                    rect = ClipperBase.GetBounds(tRotate);
                }
                else rect = ClipperBase.GetBounds(_mainData.m_partsPolygon[source].points);
                // The fit is strict: bounds equal to the bin width or height also reject the
                // angle.
                if (rect.Width >= binBounds.Width || rect.Height >= binBounds.Height) continue;
                return arr_ang[i];
            }

            return 1000000;
        }

        /// <summary>
        /// Mutates the order and rotation of the parts in place and returns true only if at least
        /// one swap or angle change was applied. With idx &gt;= 0 only that single position is
        /// tried; with idx beyond the part count nothing changes and false is returned.
        /// </summary>
        internal bool Mutate(IntRect binBounds, bool mutatePosition, int idx = -1) //function Nest_s.SolutionSingle (nel project mutation_rot)
        {
            if (placement == null || placement.Count == 0) return false;

            int _iGroup = _mainData.m_allGroup.FindIndex(x => x._group == _group);

            if (_iGroup < 0 || _iGroup >= _mainData.m_allGroup.Count) return false;

            int num_parts = placement.Count;  //numero di pezzi
            if (rotation == null || rotation.Count != num_parts) return false;

            // A negative idx means the full pass starting at position 0.
            if (idx >= num_parts) return false;

            // The group's mutationRate is a percentage, so 5 gives a 0.05 chance per position.
            // Rotation mutation uses twice that rate, 0.10 in this example.
            double mutateRate = 0.01 * _mainData.m_allGroup[_iGroup].config.mutationRate;
            double mutateRateRot = mutateRate * 2;
            int t = 0;
            short _rotation = 0;

            bool bMute = false;
            int i, source, source1;

            for (i = (idx < 0 ? 0 : idx); i < num_parts; i++)
            {
                source = _mainData.m_parts.FindIndex(x => x.id == placement[i].source);
                source1 = _mainData.m_partsPolygon.FindIndex(x => x.source == placement[i].source);
                // mi serve per leggere l'angolo di rotazione iniziale del pezzo e quello inserito dall'utente

                // MUTATE POSITION ------------

                if (_mainData.config.mutationPosition & mutatePosition || (use_rotations == 0 && !_mainData.m_allGroup[_iGroup]._partsGrid && idx < 0))
                {
                    double rand_mutate = _mainData.config.rdn.NextDouble();// la funzione NextDouble può ritornare anche 0, 
                    if (rand_mutate < mutateRate && i + 1 < num_parts)
                    {
                        // swap i / i+1
                        int source2 = _mainData.m_parts.FindIndex(x => x.id == placement[i + 1].source);
                        // The swap is skipped when both neighbours refer to the same part, because
                        // exchanging identical parts would change nothing.
                        if (source != source2)
                        {
                            SwapPlacement(i, i + 1);
                            bMute = true;
                            // Rotations are exchanged only when the two parts have different
                            // rotation settings. Otherwise each angle stays at its position while
                            // the parts move.
                            if (_mainData.m_parts[source]._rotate != _mainData.m_parts[source2]._rotate) //swap rotation
                            {
                                t = rotation[i];
                                rotation[i] = rotation[i + 1];
                                rotation[i + 1] = t;
                            }
                            // From here on, source points at the part now sitting at position i,
                            // so the rotation step below works on the part that was just moved in.
                            source = source2;
                            source1 = _mainData.m_partsPolygon.FindIndex(x => x.source == placement[i].source);
                        }
                    }

                } //end if mutate position

                // MUTATE ROTATION -------------
                if (use_rotations > 0 && (short)_mainData.m_parts[source]._rotate != 0 && !_mainData.m_parts[source]._onGrid)
                {
                    // Known shapes limited to 180° rotation never mutate their angle.
                    if (!_mainData.m_parts[source]._rotate180 || !_mainData.m_parts[source].IsKnowShape)
                    {
                        double rand_mutate = _mainData.config.rdn.NextDouble();
                        if (rand_mutate < mutateRateRot)
                        {
                            if (_mainData.m_parts[source]._rotate == OnePart_rot.ROT_ANY) _rotation = use_rotations;
                            else _rotation = (short)(_mainData.m_parts[source]._rotate180 ? 2 : 4);
                            t = RandomAngle(i, binBounds, _rotation, _mainData.m_partsPolygon[source1].ang0);
                            // verifico se l'angolo è cambiato
                            if (t != 1000000 && t != rotation[i])
                            {
                                // For a known shape without the 180° limit, any accepted change
                                // becomes a toggle between 0 and 90°, whatever angle RandomAngle
                                // returned.
                                if (!_mainData.m_parts[source]._rotate180 && _mainData.m_parts[source].IsKnowShape) t = (rotation[i] == 0 ? ClassGeometry._angDoubleToInt(90.0) : 0);
                                rotation[i] = t;
                                bMute = true;
                            }
                        }
                    } //end if rotate180
                } //end if rotate

                // if idx > -1 it is a LSO test, so pass only one cycle and perform a change
                if (idx >= 0) break;
            }

            return bMute;
        }

        // funzione che inizializza class ONE_POPULATION con risultato di esecuzione di una popolazione
        // imposta le strutture dati internal ONE_FITTNES popFittnes e List<ListaPlacement> allplacements partendo dalla lista _allplacements 
        internal bool WriteSolution(List<ListaPlacement> _allplacements, double areaMinimal)
        {
            // azzero fittness populazione
            popFittnes.Initialize();
            if (_allplacements == null || _allplacements.Count == 0)
            {
                allplacements = null;
                return true;
            }
            if (_allplacements.FindIndex(x => x.Count > 0) < 0)
            {
                allplacements = null;
                return true;
            }

            int _iGroup = _mainData.m_allGroup.FindIndex(x => x._group == _group);
            // An unknown group falls back to the first group.
            if (_iGroup < 0) _iGroup = 0; //FIX_19


            int i = 0;
            int num_parts = 0;
            double areaOne = 0;
            double areaMax = 0;
            double areaFree = 0;
            double areaScrup = 0;

            bool flgFound = false;

            //verifica bin contenenti solo scarto e reoconsco numero di bin utilizzati 
            //bin vuoti vengono saltati e non vengono presi in esame parametri come tot aree libere, tot aree scarto, tot aree pezzi
            for (i = 0; i < _allplacements.Count; i++)
            {
                // Empty bins are counted but add no parts. A bin's numItem below 1 counts as one
                // copy.
                if (_allplacements[i].Count == 0) popFittnes.empty_bin += 1;
                else num_parts += _allplacements[i].numItem < 1 ? 1 : _allplacements[i].numItem;
            }
            popFittnes.items_bin = num_parts;

            //NEST_HFF
            areaOne = 0;// area utilizzata singolo bin su area libera
            areaMax = 0;// area utilizzata su area utilizzata totale
            areaFree = 0;//area totale libera
            areaScrup = 0;// area dei bin non utilizzati
            flgFound = false; // flag attivo se c'è un posizionamento utilizzato
            int numItem = 0;

            allplacements = new List<ListaPlacement>();
            // allplacements was assigned just above, so this branch always runs and flgFound ends
            // up true whenever bins with parts exist.
            if (allplacements != null)
            {
                int n_bins = _allplacements.Count;
                i = 0;
                while (i < n_bins)
                {
                    int iBound = _mainData.m_binPolygon.FindIndex(x => x.source == _allplacements[i].source);
                    // lettura separata perche estrazione struct non influenza lettura della lista originale
                    int _source = _mainData.m_bin.FindIndex(x => x.id == _allplacements[i].source);

                    // The area of unused bins is collected in areaScrup but does not enter the
                    // percentages below.
                    if (_allplacements[i].Count == 0) //leggo l'area libera dei bin non utilizzati
                    {
                        areaScrup += Math.Abs(_mainData.m_binPolygon[iBound].areaPoints) / _mainData.config.ClipScaleArea;
                    }
                    else
                    {
                        ListaPlacement _tmp = new ListaPlacement(_allplacements[i], 0);
                        if (_tmp == null) break;
                        // numItem is the number of identical copies of this bin layout. Areas and
                        // counts below are multiplied by it.
                        if (_tmp.numItem < 1) _tmp.numItem = 1;
                        numItem = _tmp.numItem; //da qui per cambiare valore usare numItem
                        allplacements.Add(_tmp);
                        // MOD_2020-12-05 SQR_2020-12-12 verifico se bin è rettangolo ma se ha figli (figli potrebbero essere state aree sprecate totali) associo figlio come shape
                        bool isRectangle = _mainData.m_bin[_source]._isRectangle && !(_mainData.m_bin[_source]._isRectangle && _mainData.m_binPolygon[iBound].AreChildren() && !_mainData.config.bNestMix);
                        if (!isRectangle) popFittnes.shape_bin = true;

                        popFittnes.items_placed += _allplacements[i].Count * numItem;
                        popFittnes.areaPlacement += _allplacements[i].areaPlaced * numItem;
                        popFittnes.areaNetPlacement += _allplacements[i].areaNetPlaced * numItem;
                        //verifico lato bloccato (se a questo livello devo avere il numero di bin e non vengono valutati i bin vuoti)
                        // ALTERNATIVA: escludo anche il bin corrente in caso di nesting in bins multipli

                        if (i < n_bins - 1 || n_bins == 1 || numItem > 1)
                        {

                            areaMax += _allplacements[i].areaNetPlaced * numItem;                                         //incrementa area pezzi
                                                                                                                          // MOD_2021-05-26 SQR_FittnessScrup !_mainData.m_bin[_source]._isRectangle check windows with children
                            if (_mainData.m_bin[_source]._isRectangle && (!_mainData.m_binPolygon[iBound].AreChildren() || _mainData.config.bNestMix))
                            {
                                // MOD_2021-05-26 SQR_AreaScrup se area libera presenta dei varchi ma il bin non contiene figli leggo area totale bin
                                areaOne = _allplacements[i].rctPlaced.X * _allplacements[i].rctPlaced.Y;
                                // MOD_2021-08-09 BIN_PARENT_CHILD
                                areaOne -= _mainData.m_binPolygon[iBound].areaChild / _mainData.config.ClipScaleArea; //elimino eventuali figli calcolati il area bin se hanno area zero
                                if (areaOne < 0) areaOne = 0; //FIX
                            }
                            else
                            {
                                // MOD_2021-05-26 SQR_AreaScrup_poly utilizzo poligono invece del rettangolo utilizzato per ottimizzare chiamata clipper
                                areaOne = _mainData.m_binPolygon[iBound].AreaPoly() / _mainData.config.ClipScaleArea;
                            }
                            areaFree += areaOne * numItem;
                        }
                        else  //altrimenti devo contare lo scarto
                        {
                            // memorizzo placement posizionati su bin centrali
                            popFittnes.endOfRequired = _allplacements[i].endOfRequired;
                            // memorizzo posizionamento di uno dei bin presi in esame
                            popFittnes.areaPlacement_last = _allplacements[i].areaPlaced;
                            popFittnes.areaNetPlacement_last = _allplacements[i].areaNetPlaced;
                            if (_mainData.m_bin[_source]._isRectangle) popFittnes.rctPlaced_last = new DoublePoint(_allplacements[i].rctPlaced);
                            // A non-rectangular last bin contributes no area to the ratios and
                            // only sets last_isSeparate.
                            if (_mainData.m_bin[_source]._isRectangle && (!_mainData.m_binPolygon[iBound].AreChildren() || _mainData.config.bNestMix))
                            {
                                // verifico se esistono varchi nel bin con IN-NEST
                                areaMax += _allplacements[i].areaNetPlaced;
                                // MOD_2021-05-26 SQR_AreaScrup se area libera presenta dei varchi ma il bin non contiene figli leggo area totale bin
                                areaOne = _allplacements[i].rctPlaced.X * _allplacements[i].rctPlaced.Y;
                                // MOD_2021-08-09 BIN_PARENT_CHILD
                                areaOne -= _mainData.m_binPolygon[iBound].areaChild / _mainData.config.ClipScaleArea; //elimino eventuali figli calcolati il area bin se hanno area zero
                                if (areaOne < 0) areaOne = 0; //FIX
                                areaFree += areaOne;
                            }
                            // MOD_2021-05-26 SQR_FittnessScrup !_mainData.m_bin[_source].isRectangle
                            else popFittnes.last_isSeparate = true;
                        }
                    }
                    i++;
                }

                // gestione fitness utilizzando le scorie
                //CORREZIONE differenza fra areatotale e area occupata
                popFittnes.scrupInPerc = (areaFree - areaMax) / areaFree;
                popFittnes.scrupInPerc = Math.Max(Math.Min(popFittnes.scrupInPerc * 100, 100), 0); //scrto, intervallo 0-100 perchè anche scarto > 0 e scarto < 100

                popFittnes.placeInPerc = areaMax / areaFree;
                popFittnes.placeInPerc = Math.Min(popFittnes.placeInPerc * 100, 100); //placeInPerc perchè non può essere > 1 infatti non puoi avere + area utilizzata che area totale (con blocchi irregolari)
                //limito a int 64 valore di Fittness, così permetto calcolo su bins (sballa il valore di scrupolo su data, serve per evitare che non ordini in modo corretto array fitness
                popFittnes.fittnes = (long)Math.Round(popFittnes.placeInPerc);
                // Fitness is at least 1, so any stored solution scores above a zeroed one.
                popFittnes.fittnes = Math.Max(popFittnes.fittnes, 1);

                flgFound = true;
            }

            if (!flgFound)
            {
                popFittnes.Initialize();
                allplacements = null;
            }
            return flgFound;
        }

        /// <summary>
        /// Comparer for sorting populations of one group. flgOrdina selects the direction: a
        /// nonzero CompareFittnes result returns -1 when it is set and 1 when it is not.
        /// </summary>
        internal class OrdinaPopulation : IComparer<ONE_POPULATION>
        {
            private readonly int _group;
            private ProjectData _mainData;
            private readonly bool _flgOrdina;
            private readonly double _epsArea;

            internal OrdinaPopulation(int group, bool flgOrdina, double epsArea)
            {
                _epsArea = 0.001;
                _group = group;
                _flgOrdina = flgOrdina;
                // The epsArea argument replaces the 0.001 default set above.
                _epsArea = epsArea;
            }

            int IComparer<ONE_POPULATION>.Compare(ONE_POPULATION a, ONE_POPULATION b)
            {
                if (a == null || b == null) return 0;
                // The project data is taken from the first compared population and kept for later
                // comparisons.
                if (_mainData == null) _mainData = a._mainData;
                // Two populations with no parts in bins are treated as equal.
                if (a.popFittnes.items_bin == 0 && b.popFittnes.items_bin == 0) return 0;
                int _iGroup = _mainData.m_allGroup.FindIndex(x => x._group == _group);
                if (_iGroup < 0) _iGroup = 0; //FIX_19
                bool useFittnesScruple = false;
                int i = _mainData.m_allGroup[_iGroup].CompareFittnes(ref _mainData, a.popFittnes, b.popFittnes, ref useFittnesScruple);
                // A negative result from CompareFittnes is treated as equal.
                if (i < 0) return 0;
                if (!_flgOrdina)
                {
                    if (i != 0) return 1;
                    return -1;
                }
                else
                {
                    if (i != 0) return -1;
                    return 1;
                }
            }
        }
    }
}
