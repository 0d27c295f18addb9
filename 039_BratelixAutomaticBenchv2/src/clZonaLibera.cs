/*
 * Stores one zone's position, size, flags and its own cVentose Collection. Building an instance
 * reads DimensioneY from the first clTraversa in mGlobals.PianoMacchina.cTraverse, so that
 * collection must hold one before any zone is made. GetNew builds such an instance and copies the
 * scalar fields and flags onto it, leaving it a fresh, empty cVentose.
 */
using Microsoft.VisualBasic;
using System;

namespace Bratelix.AutomaticBench.v2 {
    class clZonaLibera {
        public double DimensioneY;
        public int Numero;
        public Collection cVentose;
        public double PosX;
        public double PosY;
        public double dPosizionePrimaVentosa;
        public double dRiduzioneTotale;
        public double DimensioneX;
        public bool bZonaParcheggio;
        public bool bZonaLimite;
        public bool bZonaOffset;
        public bool bForzata;
        public clZonaLibera GetNew() {
            clZonaLibera myZ = new clZonaLibera ();
            myZ.Numero = this.Numero;
            myZ.PosX = this.PosX;
            myZ.PosY = this.PosY;
            myZ.dPosizionePrimaVentosa = this.dPosizionePrimaVentosa;
            myZ.DimensioneX = this.DimensioneX;
            
            // Overwrites the traversa-based value that the constructor just set.
            myZ.DimensioneY = this.DimensioneY;
            myZ.dRiduzioneTotale = this.dRiduzioneTotale;

            myZ.bZonaParcheggio = this.bZonaParcheggio;
            myZ.bZonaLimite = this.bZonaLimite;
            myZ.bZonaOffset = this.bZonaOffset;
            myZ.bForzata = this.bForzata;

            clZonaLibera tempZona = new clZonaLibera();
            tempZona = myZ;
            myZ = null;

            return tempZona;
        }

        public clZonaLibera() {
            cVentose = new Collection ();
            DimensioneY = Convert.ToDouble(((clTraversa)mGlobals.PianoMacchina.cTraverse[1]).DimYTraversa);
        }
    }
}
