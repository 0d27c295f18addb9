using System;
using System.Runtime.CompilerServices;

namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Sixteen rails: OldPlain is mapped onto gBenchPositionsReturn, NewPlain holds the target
    /// layout. The constructor fills all 16 slots, so none is null.
    /// </summary>
    [Serializable]
    public class MatriciPiano
    {
        public string ErrorDescryption = "";
        public TraversaPianoConRiferimento[] OldPlain = new TraversaPianoConRiferimento[16];    // struttura dati per la gestione degli spostamenti delle ventose
        public TraversaPiano[] NewPlain = new TraversaPiano[16];                                // struttura dati che rappresenta la configurazione da eseguire

        public MatriciPiano() : base()
        {
            int i = 1;
            do
            {
                OldPlain[i - 1] = new TraversaPianoConRiferimento();
                NewPlain[i - 1] = new TraversaPiano();
                i = i + 1;
            }
            while (i <= 16);
        }
    }

/// <summary>
/// Setters write through to gBenchPositionsReturn[RailId - 1], so RailId counts from 1 and must be
/// set first. Each rail has six pod slots.
/// </summary>
[Serializable]
    public class TraversaPianoConRiferimento
    {
        public int RailId;
        // Membri privati della classe
        private double _XRailPosition;
        public double[] _YPodPosition;
        public double TotalXDimension;
        private double _DimensionXRail;
        public double OverallDimensionXNeg;
        public double OverallDimensionXPos;
        public int PodsNumber;
        public double[] DimYbasePod;
        public double[] limitYNeg;
        public double[] limitYPos;
        public double limitXNeg;
        public double limitXPos;

        public TraversaPianoConRiferimento() : base()
        {
            _YPodPosition = new double[6];
            DimYbasePod = new double[6];
            limitYNeg = new double[6];
            limitYPos = new double[6];
        }

        // Proprietà della classe che gestiscono le routines di mapping sul dato di origine (gBenchPositionsReturn)
        // Routines di mapping
        public double XRailPosition
        {
            get
            {
                return _XRailPosition;
            }

            set
            {
                _XRailPosition = value;
                // Any exception, such as RailId 0 giving index -1, is swallowed. The local value
                // is kept either way.
                try
                {
                    // Stored as the rail centre; gBenchPositionsReturn gets centre minus half the
                    // length. Example: 500 with DimensionXRail 200 gives PositionX 400.
                    MainModule.gBenchPositionsReturn[RailId - 1].PositionX = value - DimensionXRail / 2.0d;
                }
                catch (Exception ex)
                {
                }
            }
        }

        public double DimensionXRail
        {
            get
            {
                return _DimensionXRail;
            }

            set
            {
                _DimensionXRail = value;
                try
                {
                    // Subtracts half the new length from the stored rail centre. Example:
                    // centre 500 and value 200 gives 400.
                    MainModule.gBenchPositionsReturn[RailId - 1].PositionX = _XRailPosition - value / 2.0d;
                }
                catch (Exception ex)
                {
                }
            }
        }

        [IndexerName("YPodPosition")]
        public double this[int Index]
        {
            get
            {
                return _YPodPosition[Index];
            }

            // Turns the pod base centre Y into the reference Y stored in PosYPod. It uses the pod
            // type and rotation already in gBenchPositionsReturn, in the order PuntiVentosa needs.
            // Index must be 0..5.
            set
            {
                _YPodPosition[Index] = value;
                var PV = new PuntiVentosa();
                PV.Type = (short)MainModule.gBenchPositionsReturn[RailId - 1].podID[Index];
                PV.BaseRotation = MainModule.gBenchPositionsReturn[RailId - 1].RotationPod[Index];
                PV.PuntoBaseYC = _YPodPosition[Index];
                MainModule.gBenchPositionsReturn[RailId - 1].PosYPod[Index] = PV.RefY;
            }
        }
    }

/// <summary>
/// Plain target layout for one rail. Pod arrays have six slots.
/// </summary>
[Serializable]
    public class TraversaPiano
    {
        public double XRailPosition;       // Ascissa relativa della Trave in cui si trova la Fulcrum
        public double DimensionXRail;      // Lunghezza TOTALE della traversa
        public double TotalXDimension;     // Differenza tra DimensionXRail e OverallDimensionXNeg e  OverallDimensionXPost
        public double OverallDimensionXNeg;// Dimensione relativa all'ascissa della Fulcrum, negativa di ingombro lordo
        public double OverallDimensionXPos;// Dimensione relativa all'ascissa della Fulcrum, positiva di ingombro lordo
        public int PodsNumber;             // Numero di ventose trave
        public double[] YPodPosition;      // Ascissa relativa alla Fulcrum di ogni Ventosa
        public double[] DimYbasePod;       // Altezza della base fulcrum
        public double[] limitYNeg;         // Ingombro in rispetto all'ascissa pari alla Y della Fulcrum della Trave della  ventosa
        public double[] limitYPos;         // Ingombro in rispetto all'ascissa pari alla Y della Fulcrum della Trave della ventosa
        public double limitXNeg;           // Dimensione relativa di OverallDimensionXNeg
        public double limitXPos;           // Dimensione relativa di OverallDimensionXPos

        public TraversaPiano() : base()
        {
            YPodPosition = new double[6];
            DimYbasePod = new double[6];
            limitYNeg = new double[6];
            limitYPos = new double[6];
        }
    }
}
