/*
 * Holds a cPiano's numeric layout fields and its clTraversa objects in a 1-based VB Collection.
 */
using Microsoft.VisualBasic;
using System;

namespace Bratelix.AutomaticBench.v2 {
    class cPiano {
        public Collection cTraverse;
        public double DimensioneX;
        public int YField;
        public int TipoPiano;
        public double dPosPrimaValvola;
        public double dInterasseValvole;
        public double dDiametroValvole;

        public cPiano() {
            cTraverse = new Collection();
        }

        public void AddTraversa(clTraversa myTraversa) {
            // The key is the item's 1-based position as text, so the first traversa added is keyed
            // "1".
            this.cTraverse.Add(myTraversa, Convert.ToString(this.cTraverse.Count + 1));
        }


    }
 }
