/*
 * Models one pod. Setting YPod runs SetCupLimits, which recomputes the pod's Y footprint
 * (QuotaYVentosa to QuotaYFineVentosa), its base span, its sizes and the offsets between them. It
 * reads these from the PodParameters entry that TipoVentosa picks out of mGlobals.RailsPars.
 * Assigning QuotaYVentosa moves YPod so that the footprint starts at the given value.
 * mVerificaDimensioneLiberaZona uses these derived values to test whether the pod fits a
 * clZonaLibera from a start position. It adjusts that position through its ref parameter and, when
 * needed, pushes the following pods of the same collection along, putting them back if the chain
 * stops fitting.
 */
using Microsoft.VisualBasic;
using System;
using System.Linq;

namespace Bratelix.AutomaticBench.v2 {
    class clVentosa {
        /// <summary>
        /// Used as this pod's 1-based position in a cVentose collection by
        /// mVerificaDimensioneLiberaZona.
        /// </summary>
        public int Numero;
        public double DimensioneX;
        public double DimensioneY;
        public double DimensioneBaseX;
        public double DimensioneBaseY;       
        public double QuotaYBase;
        public double QuotaYFineBase;
        public double yOffset; 
        public double xOffset;
        public double yOffsetPos; 
        public double YPodOri;
        public double YPodMov;
        public double QuotaYFineVentosa;
        public double QuotaYFineVentosaMov;
        /// <summary>
        /// Read by SetCupLimits: the perpendicular modes match only 0, ±90, ±180, ±270 and ±360; in
        /// the other modes, values of ±1000 or more carry the angle actually used as their excess.
        /// </summary>
        public double Rotazione;
        /// <summary>
        /// 0 makes SetCupLimits do nothing; any other value picks PodsParameters[TipoVentosa - 1],
        /// so type 1 reads index 0.
        /// </summary>
        public int TipoVentosa;
        public double PosX;
        /// <summary>
        /// Only a neighbour with this set is checked for clashes in mVerificaDimensioneLiberaZona.
        /// </summary>
        public bool bPiazzata;
        public bool bValidaPerPiano;     
        public bool bInParcheggio;
        public double dPrecQuotaY;
        public bool bForzaZonaOffset;
        public Collection cZoneUtili;
        /// <summary>
        /// Minimum spacing added to a start Y before this pod is placed from it in
        /// mVerificaDimensioneLiberaZona.
        /// </summary>
        public double dInterasseMinimoVentosaPrecedente;
        public clZonaLibera cZonaRef;
        public int iTraversaRef;     
        public int iVentosaRef;
        /// <summary>
        /// mVerificaDimensioneLiberaZona reads its bConSecondoFiloZero, dOffsetY2 and dDiametroY2
        /// after a successful fit, so it must be set by then.
        /// </summary>
        public clTraversa TraversaRef;
        public bool bDaLasciare;

        /// <summary>
        /// Backing value for YPod, written only in the YPod setter, which keeps the derived limits
        /// in step with it.
        /// </summary>
        double lYPod;
        public double YPod {
            get { return lYPod; }
            set
            {
                lYPod = value;
                // Each assignment re-runs SetCupLimits, so footprint, base and offsets follow the
                // new position unless TipoVentosa is 0, in which case they keep their old values.
                this.SetCupLimits();

            }
        }
        
        double lQuotaYVentosa;
        public double QuotaYVentosa {
            get { return lQuotaYVentosa; }
            // Moves YPod by the same amount, keeping the current gap between YPod and the
            // footprint start. In the 90 case with BaseXOffset 10, YPod 100 and QuotaYVentosa 90,
            // assigning 200 sets YPod to 210. SetCupLimits makes that gap depend only on
            // PodParameters and the angle, so the new footprint starts at 200; with TipoVentosa 0
            // the getter keeps returning the old value.
            set { YPod = value + (lYPod - lQuotaYVentosa); }
        }

        /// <summary>
        /// Left and right X of the footprint, set only by the bounding box in the general branch of
        /// SetCupLimits.
        /// </summary>
        double QuotaXVentosa;
        double QuotaXFineVentosa;

        /// <summary>
        /// Recomputes the footprint start and end, the base span (QuotaYBase, QuotaYFineBase),
        /// DimensioneX, DimensioneY and xOffset from lYPod and Rotazione. It then derives yOffset
        /// and yOffsetPos from them.
        /// </summary>
        public void SetCupLimits() {

            if (this.TipoVentosa != 0) {


                RalneVo.WorkBed.v2.PodParameters PodPars = mGlobals.RailsPars.PodsParameters[(this.TipoVentosa - 1)];

                // The two perpendicular modes are handled as fixed angles in the switch; every
                // other mode goes to the corner-based branch.
                if (PodPars.PodRotation == RalneVo.WorkBed.v2.PodRotationMode.NoRotation_PerpendicularPosition || PodPars.PodRotation == RalneVo.WorkBed.v2.PodRotationMode.Rotation90PerpendicularPosition) {

                    //NewCode (piene e ventose inclinabili
                    this.xOffset = -this.DimensioneX / 2;

                    // xOffset was just set from DimensioneX as it stood before this call, because
                    // the cases overwrite DimensioneX only afterwards. An angle that is not listed
                    // matches no case and leaves the Y limits and sizes from the previous call.
                    switch (this.Rotazione) {

                        // Unrotated: the footprint runs Height from YPod and the base starts at
                        // YPod + BaseYOffset.
                        case 0:
                        case 360:
                        case -360:
                            //Piene 
                            this.lQuotaYVentosa = this.lYPod;
                            this.xOffset = this.xOffset + PodPars.BaseXOffset;
                            this.QuotaYFineVentosa = this.lYPod + PodPars.Height;
                            this.QuotaYBase = this.lYPod + PodPars.BaseYOffset;
                            this.QuotaYFineBase = this.QuotaYBase + PodPars.BaseHeight;
                            this.DimensioneX = PodPars.Length;
                            this.DimensioneY = PodPars.Height;
                            break;

                        // Quarter turn: Length runs along Y starting BaseXOffset before YPod, with
                        // the base centred on YPod + Length/2. YPod 500, Length 200, BaseLength 80
                        // and BaseXOffset 10 give a footprint of 490..690 and a base of 560..640,
                        // so yOffset is 70 and yOffsetPos is 50.
                        case 90:
                        case -270:
                            //Piene 
                            this.lQuotaYVentosa = this.lYPod - PodPars.BaseXOffset;
                            this.xOffset = this.xOffset + PodPars.BaseYOffset;
                            this.QuotaYFineVentosa = this.lYPod + PodPars.Length - PodPars.BaseXOffset;
                            this.QuotaYBase = this.lYPod + (PodPars.Length / 2) - (PodPars.BaseLength / 2);
                            this.QuotaYFineBase = this.QuotaYBase + PodPars.BaseLength;
                            this.DimensioneY = PodPars.Length;
                            this.DimensioneX = PodPars.Height;
                            break;

                        // Half turn: same footprint as unrotated, but the base is measured back
                        // from YPod + Height and xOffset subtracts BaseXOffset instead of adding
                        // it.
                        case 180:
                        case -180:
                            //Piene 
                            this.lQuotaYVentosa = this.lYPod;
                            this.xOffset = this.xOffset - PodPars.BaseXOffset;
                            this.QuotaYFineVentosa = this.lYPod + PodPars.Height;
                            this.QuotaYFineBase = this.lYPod + PodPars.Height - PodPars.BaseYOffset;
                            this.QuotaYBase = this.QuotaYFineBase - PodPars.BaseHeight;
                            this.DimensioneX = PodPars.Length;
                            this.DimensioneY = PodPars.Height;
                            break;

                        // Mirror of the 90 case: the footprint starts BaseXOffset after YPod
                        // instead of before it.
                        case 270:
                        case -90:
                            //Piene 
                            this.lQuotaYVentosa = this.lYPod + PodPars.BaseXOffset;
                            this.xOffset = this.xOffset - PodPars.BaseYOffset;
                            this.QuotaYFineVentosa = this.lYPod + PodPars.Length + PodPars.BaseXOffset;
                            this.QuotaYBase = this.lYPod + (PodPars.Length / 2) - (PodPars.BaseLength / 2);
                            this.QuotaYFineBase = this.QuotaYBase + PodPars.BaseLength;
                            this.DimensioneY = PodPars.Length;
                            this.DimensioneX = PodPars.Height;
                            break;
                    }
                } else {

                    // General modes: four corners of a Length by Height rectangle, placed around
                    // the fulcrum offsets, go through mGlobals.MatriceRotazione. They are then
                    // shifted in Y, and their bounding box becomes the footprint.
                    double[] QuotaX = new double[4] { 0, 0, 0, 0};
                    double[] QuotaY = new double[4] { 0, 0, 0, 0 };

                    double ScartoRotazione;

                    // At ±1000 or beyond, the excess is the angle passed on: 1030 gives 30 and
                    // -1045 gives -45. The base is measured back from YPod + Height, as in the 180
                    // case.
                    if (this.Rotazione >= 1000 || this.Rotazione <= -1000) {

                        ScartoRotazione = 0;

                        if (this.Rotazione >= 1000)
                            ScartoRotazione = this.Rotazione - 1000;
                        else 
                            ScartoRotazione = this.Rotazione + 1000;


                    

                        this.QuotaYFineBase = this.lYPod + PodPars.Height - PodPars.BaseYOffset;
                        this.QuotaYBase = this.QuotaYFineBase - PodPars.BaseHeight;

                        //NewCode (Offset Base Fulcrum)
                        double QuotaYCentroBase = this.QuotaYBase + PodPars.BaseHeight / 2;

                        double QuotaXFulcrum = PodPars.BaseXOffset;

                        // Corners relative to the fulcrum: X is BaseXOffset ± Length/2 and Y is
                        // OffsetYPodFulcrum ± Height/2, listed in order around the rectangle.
                        QuotaX[0] = QuotaXFulcrum - PodPars.Length / 2;
                        QuotaY[0] = PodPars.OffsetYPodFulcrum + PodPars.Height / 2;

                        QuotaX[1] = QuotaXFulcrum - PodPars.Length / 2;
                        QuotaY[1] = PodPars.OffsetYPodFulcrum - PodPars.Height / 2;

                        QuotaX[2] = QuotaXFulcrum + PodPars.Length / 2;
                        QuotaY[2] = PodPars.OffsetYPodFulcrum - PodPars.Height / 2;

                        QuotaX[3] = QuotaXFulcrum + PodPars.Length / 2;
                        QuotaY[3] = PodPars.OffsetYPodFulcrum + PodPars.Height / 2;


                        ////Teoricamente dovrebbe fare la rotazione spindendi che il punto di rotazione della base è nel punto di rotazione del piede
                        double QuotaZ;

                        QuotaZ = 0;
                        // QuotaZ is reset to 0 before each call because it is passed by ref
                        // together with X and Y; the angle is passed negated.
                        mGlobals.MatriceRotazione(ref QuotaX[0], ref QuotaY[0], ref QuotaZ, 0, 0, -ScartoRotazione);
                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[1], ref QuotaY[1], ref QuotaZ, 0, 0, -ScartoRotazione);
                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[2], ref QuotaY[2], ref QuotaZ, 0, 0, -ScartoRotazione);
                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[3], ref QuotaY[3], ref QuotaZ, 0, 0, -ScartoRotazione);

                        ////NewCode (Offset Base Fulcrum)
                        QuotaY[0] = QuotaY[0] + PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                        // Like corner 0, each corner is shifted by the base centre (QuotaYBase +
                        // BaseHeight/2, the same value as QuotaYCentroBase) plus
                        // OffsetYBaseFulcrum, which puts it in the same Y frame as YPod.
                        QuotaY[1] = QuotaY[1] + PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                        QuotaY[2] = QuotaY[2] + PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                        QuotaY[3] = QuotaY[3] + PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);


                    } else {

                        // Below ±1000 the base starts at YPod + BaseYOffset, and the corners
                        // mirror the branch above: X is around -BaseXOffset, Y is around
                        // -OffsetYPodFulcrum, and the full Rotazione is passed.
                        this.QuotaYBase = this.lYPod + PodPars.BaseYOffset;
                        this.QuotaYFineBase = this.QuotaYBase + PodPars.BaseHeight;

                        //NewCode (Offset Base Fulcrum)
                        double QuotaYCentroBase = this.QuotaYBase + PodPars.BaseHeight / 2;


                        double QuotaXFulcrum =-PodPars.BaseXOffset;

                        QuotaX[0] = QuotaXFulcrum - PodPars.Length / 2;
                        QuotaY[0] = - PodPars.OffsetYPodFulcrum - PodPars.Height / 2;

                        QuotaX[1] = QuotaXFulcrum - PodPars.Length / 2;
                        QuotaY[1] = -PodPars.OffsetYPodFulcrum + PodPars.Height / 2;

                        QuotaX[2] = QuotaXFulcrum + PodPars.Length / 2;
                        QuotaY[2] = -PodPars.OffsetYPodFulcrum + PodPars.Height / 2;

                        QuotaX[3] = QuotaXFulcrum + PodPars.Length / 2;
                        QuotaY[3] = -PodPars.OffsetYPodFulcrum - PodPars.Height / 2;


                        ////Teoricamente dovrebbe fare la rotazione spindendi che il punto di rotazione della base è nel punto di rotazione del piede
                        double QuotaZ;

                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[0], ref QuotaY[0], ref QuotaZ, 0, 0, -this.Rotazione);
                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[1], ref QuotaY[1], ref QuotaZ, 0, 0, -this.Rotazione);
                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[2], ref QuotaY[2], ref QuotaZ, 0, 0, -this.Rotazione);
                        QuotaZ = 0;
                        mGlobals.MatriceRotazione(ref QuotaX[3], ref QuotaY[3], ref QuotaZ, 0, 0, -this.Rotazione);

                        ////NewCode (Offset Base Fulcrum)
                        QuotaY[0] = QuotaY[0] - PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                        // Shifted by the base centre minus OffsetYBaseFulcrum, the mirror of the
                        // plus used in the other branch.
                        QuotaY[1] = QuotaY[1] - PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                        QuotaY[2] = QuotaY[2] - PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                        QuotaY[3] = QuotaY[3] - PodPars.OffsetYBaseFulcrum + QuotaYBase + (PodPars.BaseHeight / 2);
                    }



                    // Starting from the extreme doubles lets the first corner replace them; the
                    // loop then keeps the minimum and maximum over the four corners.
                    this.lQuotaYVentosa = Double.MaxValue;
                    this.QuotaYFineVentosa = Double.MinValue;

                    this.QuotaXVentosa = Double.MaxValue;
                    this.QuotaXFineVentosa = Double.MinValue;
                    for (int i = 0; i <= 3; i++) {
                        if (QuotaY[i] < lQuotaYVentosa)
                            lQuotaYVentosa = QuotaY[i];

                        if (QuotaY[i] > QuotaYFineVentosa)
                            QuotaYFineVentosa = QuotaY[i];


                        if (QuotaX[i] < QuotaXVentosa)
                            QuotaXVentosa = QuotaX[i];


                        if (QuotaX[i] > QuotaXFineVentosa)
                            QuotaXFineVentosa = QuotaX[i];

                    }

                    // Sizes come from the bounding box: corner Ys of 455, 470, 545 and 530 give
                    // QuotaYVentosa 455, QuotaYFineVentosa 545 and DimensioneY 90.
                    this.DimensioneX = QuotaXFineVentosa - QuotaXVentosa;

                    this.DimensioneY = QuotaYFineVentosa - QuotaYVentosa;

                    // xOffset becomes the left edge in the corner frame; PosX is not added here.
                    this.xOffset = QuotaXVentosa;
                }

                // Computed for every non-zero type: yOffset is base start minus footprint start,
                // and yOffsetPos is footprint end minus base end.
                this.yOffset = this.QuotaYBase - this.QuotaYVentosa;
                this.yOffsetPos = this.QuotaYFineVentosa - this.QuotaYFineBase;

            }
        }

        /// <summary>
        /// Tests whether this pod fits ZonaDaVerificare from YStart plus its
        /// dInterasseMinimoVentosaPrecedente, and writes the chosen start back to YStart. cVentose
        /// must list pods so that each Numero equals its 1-based position, because pods are read
        /// and restored by Numero. The pod after this one is the neighbour checked; when it blocks,
        /// it and the pods after it are pushed along and restored if they no longer fit. YStart can
        /// change even when false is returned.
        /// </summary>
        public bool mVerificaDimensioneLiberaZona(clZonaLibera ZonaDaVerificare, ref double YStart, bool bAllaFine, Collection cVentose) {

            clVentosa myPrecVentosa = null;
            int i=0;

            bool mybVerifica = false;

            // A null zone returns false before YStart or any pod is touched.
            if (ZonaDaVerificare == null)
                return mybVerifica;

            // Snapshots of each pod's YPod and cZonaRef, filled only when neighbours are about to
            // be pushed; a non-empty snapshot is what lets a later failure restore them.
            Collection mycVentosePrima = new Collection();
            Collection mycZoneRefVentosePrima = new Collection();

            // Finds this pod by Numero; i is its 1-based position, so cVentose[i + 1] is the next
            // item. When this pod is last or absent, myPrecVentosa stays null and no neighbour is
            // checked.
            foreach(clVentosa mv in cVentose) {
                i++;
                if (mv.Numero == this.Numero) {
                
                    if (i < cVentose.Count)
                        myPrecVentosa = (clVentosa)  cVentose[(i + 1)];

                    break;

                }
            }


          

            // Case split: if YStart plus the spacing already reaches the zone start, the pod is
            // tested from there; otherwise it is tested from the zone start itself.
            mybVerifica = false;

            //Verifico se la ventosa sopra di me viene messa tutta nella traversa attuale
            //Se ho misurato l'interasse minimo, la devo tenere da quel punto
            if (YStart + this.dInterasseMinimoVentosaPrecedente >= ZonaDaVerificare.PosY) {

                // Both the start and the end of the pod must lie in the zone. Zone 100..600,
                // YStart 300, spacing 50 and DimensioneY 80 give 350..430, so YStart becomes 350.
                // Otherwise YStart is left as it is and the result stays false.
                if (YStart + this.dInterasseMinimoVentosaPrecedente <= ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY
                     &
                    YStart + this.dInterasseMinimoVentosaPrecedente + this.DimensioneY <= ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY) {

                    YStart = YStart + this.dInterasseMinimoVentosaPrecedente;
                    mybVerifica = true;
                }
                // A placed neighbour must keep its own spacing from the new YStart: YStart 350,
                // its spacing 60 and its QuotaYVentosa 400 fail, because 410 > 400.
                if (myPrecVentosa != null) {

                    if (myPrecVentosa.bPiazzata && YStart + myPrecVentosa.dInterasseMinimoVentosaPrecedente > myPrecVentosa.QuotaYVentosa) {

                        mybVerifica = false;
                    }
                }

            } else {

                // PosY cancels out, so this only asks whether the pod is no longer than the zone;
                // if it is not, the pod starts at the zone start.
                if (ZonaDaVerificare.PosY + this.DimensioneY <= ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY) {

                    YStart = ZonaDaVerificare.PosY;
                    mybVerifica = true;
                }

                // If the placed neighbour is too close to YStart, the code tries to push it and
                // the pods after it along rather than failing at once.
                if (myPrecVentosa != null
                    && myPrecVentosa.bPiazzata
                    && YStart + myPrecVentosa.dInterasseMinimoVentosaPrecedente > myPrecVentosa.QuotaYVentosa) {
                  

                    //P#17/1165 Controllo che questa ventosa nella nuova posizione stia interamente nel piano traversa corrente
                    if ((YStart + myPrecVentosa.dInterasseMinimoVentosaPrecedente) + myPrecVentosa.DimensioneY > ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY
                        |
                        (YStart) < ZonaDaVerificare.PosY) {
                        // The pushed neighbour would overrun the zone end, or YStart lies before
                        // the zone start, so nothing is moved.
                        mybVerifica = false;
                    } else {

                        //Aggiorno la ventosa precedente
                        foreach(clVentosa mydsa in cVentose) {
                            // The snapshot is taken in cVentose order, so under the position rule
                            // item n holds the pod whose Numero is n.
                            mycVentosePrima.Add(mydsa.YPod);
                            mycZoneRefVentosePrima.Add(mydsa.cZonaRef);
                        }

                        // Assigning YPod re-runs SetCupLimits, so myQuota is the moved neighbour's
                        // new footprint start.
                        myPrecVentosa.YPod = YStart + myPrecVentosa.dInterasseMinimoVentosaPrecedente;

                        double myQuota = myPrecVentosa.QuotaYVentosa;

                        // Continues with the pods after the neighbour, relying on Numero + 1 being
                        // the next position in the collection.
                        int myiper = myPrecVentosa.Numero + 1;

                        for (int ii = myiper; ii <= cVentose.Count; ii++) {
                            clVentosa myVentosa = (clVentosa)cVentose[ii];

                            // myQuota follows the chain: each later pod is tested and placed from
                            // the footprint start of the pod placed before it.
                            if (myQuota + myVentosa.dInterasseMinimoVentosaPrecedente + myVentosa.DimensioneY > ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY
                                |
                                myQuota < ZonaDaVerificare.PosY) {
                                
                                mybVerifica = false;

                                //P#17/1165 Restore leftover ventose conditions
                                    foreach(clVentosa myVentosa2 in cVentose) {
                                        // Setting YPod back also re-runs SetCupLimits, so every
                                        // derived limit is restored along with the position.
                                        myVentosa2.YPod = (double)(mycVentosePrima[myVentosa2.Numero]);
                                        myVentosa2.cZonaRef = (clZonaLibera)(mycZoneRefVentosePrima[myVentosa2.Numero]);
                                    }
                                   

                               // Stops at the first pod that does not fit; the pods already moved
                               // have just been put back.
                               break;


                               

                            } else {
                                // This pod fits: it is placed its spacing after the previous
                                // footprint start, and the chain moves on to its own footprint
                                // start.
                                myVentosa.YPod = myQuota + myVentosa.dInterasseMinimoVentosaPrecedente;
                                myQuota = myVentosa.QuotaYVentosa;
                            }

                        }



                    }
                }

            }

            // A successful fit is aligned against the dOffsetY2 limit of TraversaRef, then checked
            // again against the neighbour and the zone end.
            if (mybVerifica) {

                //P#18/1170 Aggiunta dimensione Offset Superfilo Zero
                if (this.TraversaRef.bConSecondoFiloZero
                    && yOffset < 0
                    && ZonaDaVerificare.PosY >  - this.TraversaRef.dOffsetY2) {
                    // Applies only when the base starts before the footprint (yOffset < 0). It
                    // keeps YStart + yOffset at or after -dOffsetY2, or at or after -dOffsetY2 -
                    // dDiametroY2 when bSecondoFiloZeroInTiro is false. With dOffsetY2 20, yOffset
                    // -15 and YStart -10, the sum is -25 < -20, so YStart becomes -5.
                    if (this.TraversaRef.bSecondoFiloZeroInTiro) {
                        if ((YStart + yOffset < -this.TraversaRef.dOffsetY2))
                            YStart = -this.TraversaRef.dOffsetY2 - yOffset;

                    } else {
                        if ((YStart + yOffset < -this.TraversaRef.dOffsetY2 - this.TraversaRef.dDiametroY2))
                            YStart = -this.TraversaRef.dOffsetY2 - this.TraversaRef.dDiametroY2 - yOffset;
                    }

                }

                // The shift above may have moved YStart past what the neighbour allows, so the
                // neighbour spacing, or else the zone end, is checked again.
                if (myPrecVentosa != null
                    && myPrecVentosa.bPiazzata
                    && YStart + myPrecVentosa.dInterasseMinimoVentosaPrecedente > myPrecVentosa.QuotaYVentosa) {

                    mybVerifica = false;

                } else {
                    if (YStart + this.DimensioneY > ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY) {

                        mybVerifica = false;
                    }

                }
            }

            // With bAllaFine the pod moves as far toward the zone end as allowed: to the smaller
            // of the placed neighbour's QuotaYVentosa minus its spacing and the zone end minus
            // DimensioneY. Zone 100..600, DimensioneY 80 and a neighbour at 450 with spacing 60
            // give 390, since 390 < 520. An unplaced neighbour leaves YStart as it is.
            if (mybVerifica && bAllaFine) {
              
                if (myPrecVentosa != null) {
                    if (myPrecVentosa.bPiazzata) {

                        if (myPrecVentosa.QuotaYVentosa - myPrecVentosa.dInterasseMinimoVentosaPrecedente < ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY - this.DimensioneY) {
                            YStart = myPrecVentosa.QuotaYVentosa - myPrecVentosa.dInterasseMinimoVentosaPrecedente;
                        } else {

                            YStart = ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY - this.DimensioneY;
                        }


                    }
                } else {
                    YStart = ZonaDaVerificare.PosY + ZonaDaVerificare.DimensioneY - this.DimensioneY;
                }
            }



            // A false result after a snapshot puts each pod's YPod and cZonaRef back; on success
            // the pushed pods keep their new positions.
            if (!mybVerifica && mycVentosePrima.Count > 0) {
                foreach(clVentosa myVentosa2 in cVentose) {
                    myVentosa2.YPod = (double)(mycVentosePrima[myVentosa2.Numero]);
                    myVentosa2.cZonaRef = (clZonaLibera)(mycZoneRefVentosePrima[myVentosa2.Numero]);
                }
            }

            return mybVerifica;

        }

    }
}
