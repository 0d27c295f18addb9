using System;
using Clipper = RalneVo.ClsShape.CadClipper.Clipper;
using IntRect = RalneVo.ClsShape.CadClipper.IntRect;
using IntPoint = RalneVo.ClsShape.CadClipper.IntPoint;
using Path = System.Collections.Generic.List<RalneVo.ClsShape.CadClipper.IntPoint>;
using Paths = System.Collections.Generic.List<System.Collections.Generic.List<RalneVo.ClsShape.CadClipper.IntPoint>>;
using System.Collections.Generic;
using System.Linq;

namespace RalneVo.ClsShape.CadShapeDef
{
    /// <devdoc>
    ///    <para>
    ///       A collection that stores <see cref='ONE_POPULATION'/> objects.
    ///    </para>
    /// </devdoc>
    internal class ListaPopulation : List<ONE_POPULATION>
    {
        /// <summary> group of parts </summary>
        internal int _group;
        /// <summary> number generazione processata </summary>
        internal int _numGeneration;

        internal ListaPopulation()
        {
        }

        internal ListaPopulation(int capacity, int group)
        {
            this.Capacity = capacity;
            _group = group;
        }

        ~ListaPopulation()
        {
            this.Clear();
        }

        /// <summary>
        /// dopo aver calcolata la fittness del ONE_POPULATION : calcola in percentuale il Peso relativo 
        /// e poi lo ordina per peso relativo
        /// </summary>
        internal bool Generation()
        {
            if (this.Count == 0)
                return false;

            ProjectData data = this[0]._mainData;
            double area = data.config.eps_quote * data.config.eps_quote * 100;
            int idx = data.m_allGroup.FindIndex(x => x._group == _group);
            if (idx < 0) idx = 0;
            IntRect rbin = new IntRect();
            if (data.m_allGroup[idx]._singleSheet)
                rbin = data.m_binPolygon.Find(x => x._group == _group)._boundsBig;

            // ordino per fittnes decrescente
            this.Sort(new ONE_POPULATION.OrdinaPopulation(_group, false, area));

            int pos;
            double bonus = 0;
            double fttl = 0;

            // calcolo il Fittness generale
            for (pos = 0; pos < this.Count; pos++)
                fttl += (this[pos].popFittnes.fittnes == 0 ? data.config.fittnesLow / 2 : Math.Abs(this[pos].popFittnes.fittnes));

            // calcolo la percentuale su 100 di ogni ottenimento (peso relativo)
            for (pos = 0; pos < this.Count; pos++)
            {
                var one = this[pos];
                // Each weight is the candidate's share of the total in percent, capped at 100; a
                // zero fitness counts as half of fittnesLow in the total so the division never
                // sees zero when any such entry exists. Example: fitnesses 30, 10 and 0 with
                // fittnesLow 20 give a total of 50, so weights 60, 20 and 0.
                bonus = Math.Min(100 * Math.Abs(one.popFittnes.fittnes) / fttl, 100);
                // se c'è una soluzione migliore della precedente reimposto, altrimenti serve al mate...
                one.AssignFromSolution();
                one.ResetSolution();
                // Weights are stored back as whole numbers of at least 1, so every candidate keeps
                // some chance of being picked by RandomWeightedIndividual.
                one.popFittnes.fittnes = Math.Max((long)Math.Round(bonus), 1);
                one.use_rotations = data.m_allGroup[idx].config.use_rotations;
                // Reassigning the element keeps the change when ONE_POPULATION is a value type;
                // the same pattern is used after Mutate and in WriteSolution.
                this[pos] = one;
            }

            // semplice adattamento mutation
            fttl = bonus = this[0].popFittnes.fittnes;
            for (pos = 1; pos < this.Count; pos++)
            {
                if (this[pos].popFittnes.fittnes < bonus)
                    bonus = this[pos].popFittnes.fittnes;
                else if (this[pos].popFittnes.fittnes > fttl)
                    fttl = this[pos].popFittnes.fittnes;
            }
            // Spread between the largest and smallest weight; a narrow spread raises the mutation
            // rate by 1.1 and a wide one lowers it by 0.9, measured against fittnesLow.
            bonus = fttl - bonus;
            if (bonus < 0.5 * data.config.fittnesLow)
                data.m_allGroup[idx].config.AdapteMutation(false, 1.1);
            else if (bonus > 2.0 * data.config.fittnesLow)
                data.m_allGroup[idx].config.AdapteMutation(false, 0.9);

            // Grid groups skip breeding: every candidate is mutated in place and its fitness and
            // placements are reset for the next evaluation.
            if (data.m_allGroup[idx]._partsGrid)
            {
                // se si tratta di soli parts quadrati , semplicemente riordino ogni mossa
                for (pos = 0; pos < this.Count; pos++)
                {
                    var one = this[pos];
                    one.Mutate(rbin, false);
                    this[pos] = one;
                    this[pos].popFittnes.Initialize();
                    this[pos].allplacements = null;
                }
            }
            else
            {
                List<ONE_POPULATION> _popmate = new List<ONE_POPULATION>(this.Count);
                if (_popmate == null)
                    return false;

                int male = -1;
                int female = -1;

                // eseguo l'accoppiamento fra parsenti (il conteggio ha punto d'inserimento in fondo)
                while (_popmate.Count < this.Count)
                {
                    male = RandomWeightedIndividual(ref data.config);
                    female = RandomWeightedIndividual(ref data.config, male);
                    var children = this.Mate(male, female);
                    _popmate.Add(children[0]);
                    // The second child is dropped when only one slot is left, so the new set has
                    // exactly Count members.
                    if (_popmate.Count < this.Count)
                        _popmate.Add(children[1]);
                    if (_popmate.Count == this.Count)
                        break;

                    // faccio in modo di far diventare parsanti le rotazioni active se impostato 
                    if (data.m_allGroup[idx]._partsRotateAny && data.m_allGroup[idx].config.use_rotations < data.numStepAng)
                        data.m_allGroup[idx].config.use_rotations++;

                }
                // The old candidates are replaced only after the whole new set is built, because
                // Mate reads parents by index from this list.
                this.Clear();
                this.AddRange(_popmate);
            }
            this._numGeneration++;

            return true;
        }

        /// <summary>
        /// given a list of individuals and their fitness scores, weight the fitness score for each individual
        /// according to their fitness and then choose a single individual.
        /// </summary>
        /// <param name="exclude">id Adam non viene gestito, va sempre bene</param>
        /// <returns>single individual, chosen based on their weighted fitness scores</returns>
        internal int RandomWeightedIndividual(ref ST_CONFIG config, int exclude = -1)
        {
            int pCount = this.Count;
            double rand = config.rdn.NextDouble(); // random double value between 0.0 and 1.0
            double threshold = config.fittnesLow;
            threshold /= 100;
            double first = 0;
            double last = 0;
            double actu = 0;
            if (exclude >= 0)
            {
                first = this[0].popFittnes.fittnes / 100d;
                last = this[pCount - 1].popFittnes.fittnes / 100d;
                // With an exclude, the acceptance threshold becomes the weight spread between the
                // first and last candidate divided by the count, instead of fittnesLow as a
                // fraction.
                threshold = Math.Abs(last - first) / pCount;
            }
            int z;
            int x = -1;
            for (int k = 0; k < 10; k++)
            {
                // itero per vedere se trovo un valore accettabile (tutto sta in mano a "rand")
                first = 0; // primo valore estratto par (lower)
                last = 0;  // secondo valore estratto par (upper)
                // Roulette walk: weights as fractions add up into cumulative bands and rand picks
                // the band it falls in; the last band is stretched to 1 so the walk always ends in
                // a hit.
                for (z = 0; z < pCount; z++)
                {
                    actu = this[z].popFittnes.fittnes / 100d;
                    last += actu;
                    // se è l'ultimo assegno un qualcosa in più, così troverà sicuramente qualcosa
                    if (z == (pCount - 1) || last > 1)
                        last = 1;

                    // cerco in ordine di individuo mentre se li ho con fitness decrescente li troverei fit migliori e tempi di calcolo brevi
                    if ((z == 0 && rand < first) || (rand > first && rand <= last) || ((z == (pCount - 1)) && rand > last))
                    {
                        if (exclude >= 0)
                        {
                            // Landing on the excluded index abandons this walk and draws again, so
                            // male and female differ unless every retry fails.
                            if (z == exclude)
                                break;
                        }
                        // From the eighth try on, any hit is accepted without the threshold check.
                        if (k >= 7)
                            return z;
                        x = z;
                        // trovato, ma posso ricercarlo per ricontrollare ancora
                        if (exclude < 0)
                        {
                            // trovato, ma posso ricercarlo per ricontrollare ancora, ma solo se non ho l'exclude
                            if (actu < threshold)
                                break;
                        }
                        if (exclude >= 0)
                        {
                            actu -= this[exclude].popFittnes.fittnes / 100d;
                            if (Math.Abs(actu) < threshold)
                                break;
                        }
                        // Tries on hits above the threshold are accepted at once; low-weight hits
                        // are remembered in x and retried, up to ten draws in all.
                        return z;
                    }
                    first = last;
                }
                rand = config.rdn.NextDouble();
            }
            if (x >= 0)
                return x;
            // Fallback when no draw hit: the last candidate, or the one before it when the last is
            // excluded; this needs at least two candidates.
            if (exclude >= 0 && (pCount - 1) == exclude)
                return (pCount - 2);
            return (pCount - 1);
        }

        /// <summary>
        /// dati 2 individuals li accoppia e produce 2 discendenti.
        /// </summary>
        /// <returns>Mated ONE_POPULATION(s)</returns>
        internal ONE_POPULATION[] Mate(int male, int female)
        {
            ProjectData data = this[0]._mainData;
            int M_psmato = this[male].placement.Count;
            int F_psmate = this[female].placement.Count;
            double min = 0.01 * data.config.crossoverRate;
            short select = data.config.crossoverSelect;
            int first = 0;
            int idx = 0;
            int posM = 0;
            int posF = 0;
            // Start is the second cut; with crossoverSelect 0 the first cut stays 0 and start is
            // redrawn between 1 and count-2, which needs at least three placements.
            int start = data.config.rdn.Next(0, M_psmato); // crossover point

            // individuate splice points in the parents
            if (select == 0)
                start = data.config.rdn.Next(first + 1, M_psmato - 1);
            else
            {
                do
                {
                    first = data.config.rdn.Next(0, M_psmato - 1);         // crossover point
                } while (first == start && M_psmato > 2);

                // The two cuts are swapped so that first is never above start.
                if (first > start)
                {
                    idx = first;
                    first = start;
                    start = idx;
                }
            }

            // produco I figlioletti 
            var two = new ONE_POPULATION[2];
            // A one-cut crossover: each child keeps its own parent's leading placements and
            // appends the other parent's placements it lacks, matched by idAdam, in that parent's
            // order.
            if (first == 0)
            {
                // normale va bene sia convesso che concavo
                two[0] = new ONE_POPULATION(this[male], first, start);
                two[0].popFittnes.Initialize();
                two[1] = new ONE_POPULATION(this[female], first, start);
                two[1].popFittnes.Initialize();

                for (idx = 0; idx < F_psmate; idx++)
                {
                    if (two[0].placement.FindIndex(x => x.idAdam == this[female].placement[idx].idAdam) < 0)
                        two[0].Add(new ONE_ADAM(this[female].placement[idx], false), this[female].rotation[idx]);
                }
                for (idx = 0; idx < M_psmato; idx++)
                {
                    if (two[1].placement.FindIndex(x => x.idAdam == this[male].placement[idx].idAdam) < 0)
                        two[1].Add(new ONE_ADAM(this[male].placement[idx], false), this[male].rotation[idx]);
                }
            }
            else
            {
                // concavo must use absolute positions
                two[0] = new ONE_POPULATION(this[male]);
                two[0].popFittnes.Initialize();
                two[1] = new ONE_POPULATION(this[female]);
                two[1].popFittnes.Initialize();
                posM = 0;
                for (idx = 0; idx < F_psmate; idx++)
                {
                    var tmp = this[male].placement.FindIndex(x => x.idAdam == this[female].placement[idx].idAdam);
                    // Placements whose idAdam lies outside the kept span in the first parent are
                    // written, in the second parent's order, into the slots outside that span;
                    // posM skips over the span.
                    if (tmp < first || tmp > start)
                    {
                        two[0].placement[posM].Initialize(this[female].placement[idx], false);
                        two[0].rotation[posM++] = this[female].rotation[idx];
                        while (posM >= first && posM <= start)
                            posM++;
                    }
                }
                posM = 0;
                for (idx = 0; idx < M_psmato; idx++)
                {
                    var tmp = this[female].placement.FindIndex(x => x.idAdam == this[male].placement[idx].idAdam);
                    if (tmp < first || tmp > start)
                    {
                        two[1].placement[posM].Initialize(this[male].placement[idx], false);
                        two[1].rotation[posM++] = this[male].rotation[idx];
                        while (posM >= first && posM <= start)
                            posM++;
                    }
                }
            }
            return two;
        }

        /// <summary>
        /// Scrive le soluzioni trovate per l'indice richiesto. Usato A) per scrivere la vincente e B) per scrivere quella staccantesi dalla Media
        /// </summary>
        internal bool WriteSolution(int idx, List<ListaPlacement> _allplacements, double areaMinimal)
        {
            // An index outside the list returns false instead of throwing.
            if (idx < 0 || idx >= this.Count)
                return false;
            ONE_POPULATION one = this[idx];
            bool rtn = one.WriteSolution(_allplacements, areaMinimal);
            this[idx] = one;
            return rtn;
        }
    }

}
