using System;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Corners of one pod body and its base, rotated about the base centre. Set Type first: the
    /// rotations and SetYGap index PodsParameters[_Type - 1], so type 0 fails. Then set
    /// BaseRotation, which refreshes _YGap. Set RefY or PuntoBaseYC last.
    /// </summary>
    public class PuntiVentosa
    {
        // Membri privati della classe
        // Tipo e caratteristiche della ventosa
        private int _Type;                            // tipo della ventosa
        private double _BaseRotation;                    // rotazione della base
        private double _PodRotation;                     // rotazione della ventosa rispetto al punto di fulcrum

        private double[] PuntoBaseX = new double[4];     // coordinata X dei 4 punti che delimitano la base della ventosa
        private double[] PuntoBaseY = new double[4];     // coordinata Y dei 4 punti che delimitano la base della ventosa

        private double[] PuntoX = new double[4];         // coordinata X dei 4 punti che delimitano il corpo della ventosa
        private double[] PuntoY = new double[4];         // coordinata Y dei 4 punti che delimitano il corpo della ventosa

        private double _PuntoBaseXC;                     // coordinata X del baricentro della base della ventosa
        private double _PuntoBaseYC;                     // coordinata Y del baricentro della base della ventosa

        private double _RefY;                            // Riferimento Y: coordinate Y del ref point utilizzato nel WorkBed
        private double _YGap;                         // offset calcolato dalla funzione SetYGap per salvare la differenza tra il riferimento Y e il centro della ventosa in posizione orizzontale

        public PuntiVentosa()
        {
        }

        // Routines pubbliche della classe
        // Funzione di Mapping sull'altezza: calcola l'offset tra il riferimento Y e il punto baricentrico del corpo della ventosa
        private void SetYGap()
        {
            // Only dMax, the largest base corner Y, and dMin, the largest body corner Y, enter
            // _YGap. Example: Height 40, BaseHeight 20, non-rotating, BaseYOffset 0, rotation 0.
            // Base Y is 0..-20 and body Y is 0..-40, so both are 0 and _YGap is -10 (Above) or
            // +10.
            double dMax, dMin;
            double dMaxBase = double.MaxValue;
            dMax = double.MinValue;
            double dMinBase;
            int i = 0;
            do
            {
                if (PuntoBaseY[i] < dMaxBase)
                    dMaxBase = PuntoBaseY[i];
                if (PuntoBaseY[i] > dMax)
                    dMax = PuntoBaseY[i];
                i = i + 1;
            }
            while (i <= 3);
            dMinBase = double.MaxValue;
            dMin = double.MinValue;
            i = 0;
            do
            {
                if (PuntoY[i] < dMinBase)
                    dMinBase = PuntoY[i];
                if (PuntoY[i] > dMin)
                    dMin = PuntoY[i];
                i = i + 1;
            }
            while (i <= 3);
            RalneVo.WorkBed.v2.PodParameters pp = MainModule.RailPars.PodsParameters[_Type - 1];
            var withBlock = MainModule.TechPars;
            // The kind of the first field of the first machine parameter sets the sign of the half
            // base height.
            if (withBlock.ParMachine[0].Fields[0].NField.FieldKind == RalneVo.Tecno.v2.FieldKindEnum.Above)
            {
                _YGap = -dMax - pp.BaseHeight / 2.0d - dMin;
            }
            else
            {
                _YGap = -dMax + pp.BaseHeight / 2.0d - dMin;
            }

        }

        public short Type
        {
            get
            {
                return (short)_Type;
            }

            set
            {
                // PodsParameters is indexed with value - 1, so Type must be at least 1.
                RalneVo.WorkBed.v2.PodParameters pp = MainModule.RailPars.PodsParameters[value - 1];

                // Definizione variabili tipo: punti del nodo visivo ventosa (rettangolo)  e della base ventosa (rettangolo)
                // Punti del nodo visivo ventosa (rettangolo)
                PuntoX[0] = 0.0d;
                PuntoY[0] = 0.0d;
                PuntoX[1] = pp.Length;
                PuntoY[1] = 0.0d;
                PuntoX[2] = pp.Length;
                PuntoY[2] = -pp.Height;
                PuntoX[3] = 0.0d;
                PuntoY[3] = -pp.Height;

                // Punti della base ventosa (rettangolo)
                PuntoBaseX[0] = -(pp.BaseLength - pp.Length) / 2.0d - pp.BaseXOffset;
                PuntoBaseX[1] = PuntoBaseX[0] + pp.BaseLength;
                PuntoBaseX[2] = PuntoBaseX[1];
                PuntoBaseX[3] = PuntoBaseX[0];

                // Y del punto di attacco
                if (pp.PodRotation == RalneVo.WorkBed.v2.PodRotationMode.Rotating)
                {
                    // Rotating pods place the base from the height and fulcrum offsets. Example:
                    // Height 40, BaseHeight 20, both offsets 0 gives base Y from 10 to -10.
                    PuntoBaseY[0] = -(-pp.Height / 2.0d - pp.OffsetYPodFulcrum - pp.OffsetYBaseFulcrum + pp.BaseHeight / 2.0d);
                }
                else
                {
                    PuntoBaseY[0] = -pp.BaseYOffset;
                }

                PuntoBaseY[1] = PuntoBaseY[0];
                PuntoBaseY[2] = PuntoBaseY[0] - pp.BaseHeight;
                PuntoBaseY[3] = PuntoBaseY[2];
                // The base centre is the pivot for both rotations.
                _PuntoBaseXC = PuntoBaseX[0] + pp.BaseLength / 2.0d;
                _PuntoBaseYC = PuntoBaseY[0] - pp.BaseHeight / 2.0d;
                _Type = value;
                _BaseRotation = 0.0d;
            }
        }

        public double BaseRotation
        {
            get
            {
                return _BaseRotation;
            }

            // Points are moved to the base centre, rotated by the change from the current angle,
            // then moved back. Setting the same value again rotates by 0. _YGap is recomputed
            // last, so RefY and PuntoBaseYC must be set after this.
            set
            {
                int i;
                i = 0;
                do
                {
                    PuntoBaseX[i] = PuntoBaseX[i] - _PuntoBaseXC;
                    PuntoBaseY[i] = PuntoBaseY[i] - _PuntoBaseYC;
                    PuntoX[i] = PuntoX[i] - _PuntoBaseXC;
                    PuntoY[i] = PuntoY[i] - _PuntoBaseYC;
                    i = i + 1;
                }
                while (i <= 3);
                i = 0;
                do
                {
                    ref double refpar_i = ref PuntoBaseX[i];
                    ref double refpar_i1 = ref PuntoBaseY[i];
                    double matriceRotazioneRefparam1 = 0.0d;
                    MainModule.MatriceRotazione(ref refpar_i, ref refpar_i1, ref matriceRotazioneRefparam1, 0.0d, 0.0d, value - _BaseRotation);
                    ref double refpar_i2 = ref PuntoX[i];
                    ref double refpar_i3 = ref PuntoY[i];
                    double matriceRotazioneRefparam13 = 0.0d;
                    MainModule.MatriceRotazione(ref refpar_i2, ref refpar_i3, ref matriceRotazioneRefparam13, 0.0d, 0.0d, value - _BaseRotation);
                    i = i + 1;
                }
                while (i <= 3);
                i = 0;
                do
                {
                    // Every corner is rounded to 3 decimals after each rotation.
                    PuntoBaseX[i] = Math.Round(PuntoBaseX[i] + _PuntoBaseXC, 3);
                    PuntoBaseY[i] = Math.Round(PuntoBaseY[i] + _PuntoBaseYC, 3);
                    PuntoX[i] = Math.Round(PuntoX[i] + _PuntoBaseXC, 3);
                    PuntoY[i] = Math.Round(PuntoY[i] + _PuntoBaseYC, 3);
                    i = i + 1;
                }
                while (i <= 3);
                _BaseRotation = value;
                SetYGap();
            }
        }

        public double PodRotation
        {
            get
            {
                return _PodRotation;
            }

            // Only the body corners rotate. The base corners are translated and restored
            // unchanged. _YGap is not recomputed here.
            set
            {
                int i;
                RalneVo.WorkBed.v2.PodParameters pp = MainModule.RailPars.PodsParameters[_Type - 1];

                // Azzero la posizione corrente, applico la rotazione, ricalcolo la posizione
                i = 0;
                do
                {
                    PuntoBaseX[i] = PuntoBaseX[i] - _PuntoBaseXC;
                    // The pivot is the base centre shifted by OffsetYBaseFulcrum.
                    PuntoBaseY[i] = PuntoBaseY[i] - _PuntoBaseYC - pp.OffsetYBaseFulcrum;
                    PuntoX[i] = PuntoX[i] - _PuntoBaseXC;
                    PuntoY[i] = PuntoY[i] - _PuntoBaseYC - pp.OffsetYBaseFulcrum;
                    i = i + 1;
                }
                while (i <= 3);
                i = 0;
                do
                {
                    ref double refpar_i = ref PuntoX[i];
                    ref double refpar_i1 = ref PuntoY[i];
                    double matriceRotazioneRefparam1 = 0.0d;
                    MainModule.MatriceRotazione(ref refpar_i, ref refpar_i1, ref matriceRotazioneRefparam1, 0.0d, 0.0d, value - _PodRotation);
                    i = i + 1;
                }
                while (i <= 3);
                i = 0;
                do
                {
                    PuntoBaseX[i] = Math.Round(PuntoBaseX[i] + _PuntoBaseXC, 3);
                    PuntoBaseY[i] = Math.Round(PuntoBaseY[i] + _PuntoBaseYC + pp.OffsetYBaseFulcrum, 3);
                    PuntoX[i] = Math.Round(PuntoX[i] + _PuntoBaseXC, 3);
                    PuntoY[i] = Math.Round(PuntoY[i] + _PuntoBaseYC + pp.OffsetYBaseFulcrum, 3);
                    i = i + 1;
                }
                while (i <= 3);
                _PodRotation = value;
            }
        }

        /// <summary>
        /// RefY and PuntoBaseYC are kept linked: centre = RefY + _YGap. With _YGap -10, RefY 100
        /// gives a centre of 90. Only the centre value moves; the corner arrays are not shifted.
        /// </summary>
        public double RefY
        {
            get
            {
                return _RefY;
            }

            set
            {
                _RefY = value;
                _PuntoBaseYC = value + _YGap;
            }
        }

        /// <summary>
        /// Inverse of RefY: RefY = centre - _YGap. With _YGap -10, a centre of 90 gives RefY 100.
        /// </summary>
        public double PuntoBaseYC
        {
            get
            {
                return _PuntoBaseYC;
            }

            set
            {
                _PuntoBaseYC = value;
                _RefY = value - _YGap;
            }
        }
    }
}
