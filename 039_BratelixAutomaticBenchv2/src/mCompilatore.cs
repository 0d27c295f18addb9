/*
 * Builds the in-memory bench model from the global rail and bench parameters, and turns area
 * strings into numeric field codes. mCaricaBaseList creates a new mGlobals.PianoMacchina and adds
 * one clTraversa per rail, with limits, offsets and vacuum valve data taken from
 * mGlobals.RailsPars and mGlobals.mDataParMachinePar. mCaricaPosition then goes through the rails
 * of a cPiano by 1-based index, rebuilds each rail's pod collection from the static Position, and
 * derives pod sizes, offsets, minimum spacings and the rail's Y limit. Position must be assigned,
 * and the cPiano's cTraverse must hold rails 1 to RailsNumber_SA + RailsNumber_TR, before
 * mCaricaPosition runs. When YField is 1, the pod order on each rail is reversed and the Y
 * coordinates are mirrored against the rail height. mGetAreaCod maps an area string to an
 * enExeField code and returns 0 when nothing matches.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic.CompilerServices;
using Strings = Microsoft.VisualBasic.Strings;
using Conversion = Microsoft.VisualBasic.Conversion;

namespace Bratelix.AutomaticBench.v2
{
    /// <summary>
    /// Marked as a VB standard module, so VB callers can use its members without qualifying them;
    /// every member here is static.
    /// </summary>
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule()]
    sealed class mCompilatore
    {
        /// <summary>
        /// The 72 codes come in twelve groups of six, one entry per letter N, M, S, A, T, R. The
        /// first six groups are plain, "1", "/", "1/", "/0" and "/1". The last six repeat them with
        /// a "B" prefix, each at its plain value plus 36.
        /// </summary>
        private enum enExeField
        {
            /// <summary>
            /// Numbering starts at 1, so the 0 that mGetAreaCod returns on no match never collides
            /// with a real code.
            /// </summary>
            enN_Field = 1,
            enM_Field = 2,
            enS_Field = 3,
            enA_Field = 4,
            enT_Field = 5,
            enR_Field = 6,
            enN1_Field = 7,
            enM1_Field = 8,
            enS1_Field = 9,
            enA1_Field = 10,
            enT1_Field = 11,
            enR1_Field = 12,
            enNC_Field = 13,
            enMC_Field = 14,
            enSC_Field = 15,
            enAC_Field = 16,
            enTC_Field = 17,
            enRC_Field = 18,
            enN1C_Field = 19,
            enM1C_Field = 20,
            enS1C_Field = 21,
            enA1C_Field = 22,
            enT1C_Field = 23,
            enR1C_Field = 24,
            enNC0_Field = 25,
            enMC0_Field = 26,
            enSC0_Field = 27,
            enAC0_Field = 28,
            enTC0_Field = 29,
            enRC0_Field = 30,
            enNC1_Field = 31,
            enMC1_Field = 32,
            enSC1_Field = 33,
            enAC1_Field = 34,
            enTC1_Field = 35,
            enRC1_Field = 36,
            /// <summary>
            /// Start of the B-prefixed half: each bis entry equals its plain counterpart plus 36,
            /// e.g. enN1bis_Field = 7 + 36 = 43 and enRC1bis_Field = 36 + 36 = 72.
            /// </summary>
            enNbis_Field = 37,
            enMbis_Field = 38,
            enSbis_Field = 39,
            enAbis_Field = 40,
            enTbis_Field = 41,
            enRbis_Field = 42,
            enN1bis_Field = 43,
            enM1bis_Field = 44,
            enS1bis_Field = 45,
            enA1bis_Field = 46,
            enT1bis_Field = 47,
            enR1bis_Field = 48,
            enNCbis_Field = 49,
            enMCbis_Field = 50,
            enSCbis_Field = 51,
            enACbis_Field = 52,
            enTCbis_Field = 53,
            enRCbis_Field = 54,
            enN1Cbis_Field = 55,
            enM1Cbis_Field = 56,
            enS1Cbis_Field = 57,
            enA1Cbis_Field = 58,
            enT1Cbis_Field = 59,
            enR1Cbis_Field = 60,
            enNC0bis_Field = 61,
            enMC0bis_Field = 62,
            enSC0bis_Field = 63,
            enAC0bis_Field = 64,
            enTC0bis_Field = 65,
            enRC0bis_Field = 66,
            enNC1bis_Field = 67,
            enMC1bis_Field = 68,
            enSC1bis_Field = 69,
            enAC1bis_Field = 70,
            enTC1bis_Field = 71,
            enRC1bis_Field = 72,
        }

        private static RalneVo.ClassLibraries.TpaIni TpaIni;

        /// <summary>
        /// Pod layout read by mCaricaPosition; Rails is indexed 0-based per rail and each rail's
        /// Pods 0-based per pod, so it must be loaded before that call.
        /// </summary>
        public static RalneVo.WorkBed.v2.BenchPosition Position;
        /// <summary>
        /// Creates a fresh bench model in mGlobals.PianoMacchina and adds one rail per configured
        /// rail, numbered 1 to N in order. mCaricaPosition later reads the rails back by that
        /// number.
        /// </summary>
        public static void mCaricaBaseList(ref RalneVo.ProgList.v2.ProgList GenList)
        {
            int n;
            clTraversa T = null;
            // Replaces any previous bench model, so rails from an earlier call are dropped rather
            // than merged.
            mGlobals.PianoMacchina = new cPiano();
            // YField 0 selects the horizontal rail branch below, and any other value takes the
            // vertical branch; the pod reversal further down only runs when it is exactly 1.
            mGlobals.PianoMacchina.YField = mGlobals.mDataParMachinePar.Fields[0].YField;
            // Bench width is the X distance between the M and N fields of field set 0, e.g. N at 0
            // and M at 3000 gives 3000; it is used below to clamp each rail's positive X limit.
            mGlobals.PianoMacchina.DimensioneX = mGlobals.mDataParMachinePar.Fields[0].MField.OffSetX - mGlobals.mDataParMachinePar.Fields[0].NField.OffSetX;
            mGlobals.PianoMacchina.TipoPiano = (int)mGlobals.RailsPars.GlobalBenchParameters.Type;
            mGlobals.PianoMacchina.cTraverse = new Microsoft.VisualBasic.Collection();
            // Total rails = SA rails + TR rails; the checked cast to short throws
            // OverflowException if the sum exceeds 32767. The loop is 1-based while
            // RailsParameters is 0-based, hence every n - 1.
            var loopTo = checked((short)(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR));
            for (n = 1; n <= loopTo; n++)
            {
                T = new clTraversa();
                T.Numero = n;
                // Valve position, pitch and diameter are taken from rail 1 only and written both
                // to the bench model and to the matching mGlobals fields.
                if (mGlobals.PianoMacchina.YField == 0)
                {
                    // TRAVERSA ORIZZONTALE
                    if (T.Numero == 1)
                    {
                        // Horizontal rails use the configured first-valve Y directly.
                        mGlobals.PianoMacchina.dPosPrimaValvola = mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].YFirstVacuumDispenser;
                        mGlobals.PianoMacchina.dInterasseValvole = mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].YStepVacuumDispenser;
                        mGlobals.PianoMacchina.dDiametroValvole = mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].DiameterVacuumDispenser;
                        // OLD
                        mGlobals.dPosPrimaValvola = mGlobals.PianoMacchina.dPosPrimaValvola;
                        mGlobals.dInterasseValvole = mGlobals.PianoMacchina.dInterasseValvole;
                        mGlobals.dDiametroValvole = mGlobals.PianoMacchina.dDiametroValvole;
                    }
                }
                else
                {
                    // TRAVERSA VERTICALE
                    if (T.Numero == 1)
                    {
                        mGlobals.PianoMacchina.dInterasseValvole = mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].YStepVacuumDispenser;
                        // Counts how many whole pitches fit between the first valve and the rail
                        // length; Conversion.Int floors, e.g. Length 1000, YFirst 50, pitch 100
                        // gives Int(9.5) = 9.
                        mGlobals.PianoMacchina.dPosPrimaValvola = Conversion.Int((mGlobals.RailsPars.RailsParameters[checked(n - 1)].Length - mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].YFirstVacuumDispenser) / mGlobals.PianoMacchina.dInterasseValvole);
                        // Overwrites the count with the mirrored first-valve position Height -
                        // YFirst - pitch * count, e.g. 1000 - 50 - 100 * 9 = 50. Length feeds the
                        // count and Height feeds this result.
                        mGlobals.PianoMacchina.dPosPrimaValvola = mGlobals.RailsPars.RailsParameters[checked(n - 1)].Height - mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].YFirstVacuumDispenser - mGlobals.PianoMacchina.dInterasseValvole * mGlobals.PianoMacchina.dPosPrimaValvola;
                        mGlobals.PianoMacchina.dDiametroValvole = mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].DiameterVacuumDispenser;
                        // OLD
                        mGlobals.dPosPrimaValvola = mGlobals.PianoMacchina.dPosPrimaValvola;
                        mGlobals.dInterasseValvole = mGlobals.PianoMacchina.dInterasseValvole;
                        mGlobals.dDiametroValvole = mGlobals.PianoMacchina.dDiametroValvole;
                    }
                }
                // Rails 1 to RailsNumber_SA take their second Y offset from the N field of field
                // set 1, and the remaining TR rails take it from its M field.
                if (n <= mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA)
                {
                    T.dOffsetY2 = mGlobals.mDataParMachinePar.Fields[1].NField.OffSetY;
                }
                else
                {
                    T.dOffsetY2 = mGlobals.mDataParMachinePar.Fields[1].MField.OffSetY;
                }

                // Every rail gets the same radius, the CNC board's StopsRadius.
                T.dDiametroY2 = mGlobals.CncBoard.StopsRadius;
                T.AreaParcheggio = (int)mGlobals.RailsPars.RailsParameters[checked(n - 1)].ParkingArea;
                T.DiametriAttacchiVuoto = mGlobals.RailsPars.RailsParameters[checked(n - 1)].DiameterVacuumDispenser;
                T.DimYTraversa = mGlobals.RailsPars.RailsParameters[checked(n - 1)].Height;
                T.IngombroXNeg = mGlobals.RailsPars.RailsParameters[checked(n - 1)].OverallDimensionXneg;
                T.IngombroXPos = mGlobals.RailsPars.RailsParameters[checked(n - 1)].OverallDimensionXpos;
                T.LimiteXNegTraversa = mGlobals.RailsPars.RailsParameters[checked(n - 1)].RailLimitXNeg;
                T.LimiteXPosTraversa = mGlobals.RailsPars.RailsParameters[checked(n - 1)].RailLimitXPos;
                T.DimxRail = mGlobals.RailsPars.RailsParameters[checked(n - 1)].Length;
                // Keeps the rail's far edge inside the bench. If limit + positive overhang +
                // length exceeds DimensioneX, the limit is lowered so the sum equals it: width
                // 3000, overhang 100, length 200, limit 2800 gives 3100 > 3000, so the limit
                // becomes 2700.
                if (T.LimiteXPosTraversa + T.IngombroXPos + T.DimxRail > mGlobals.PianoMacchina.DimensioneX)
                {
                    T.LimiteXPosTraversa = mGlobals.PianoMacchina.DimensioneX - T.IngombroXPos - T.DimxRail;
                }
                // Only the negative pod Y limit is set here; the positive one is computed in
                // mCaricaPosition from the rail's last pod.
                T.LimiteYNegVentosa = mGlobals.RailsPars.RailsParameters[checked(n - 1)].PodLimitYNeg;
                // A rail is locked in X when it carries a reference stop: the first rail for S2,
                // the last SA rail for A, the first TR rail for T. Several conditions may match
                // the same rail and it simply stays locked.
                T.bBloccataInX = false;
                if (n == 1 & mGlobals.RailsPars.GlobalBenchParameters.Reference_S2_OnRail)
                {
                    T.bBloccataInX = true;
                }
                if (n == mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA & mGlobals.RailsPars.GlobalBenchParameters.Reference_A_OnRail)
                {
                    T.bBloccataInX = true;
                }
                if (n == checked(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + 1) & mGlobals.RailsPars.GlobalBenchParameters.Reference_T_OnRail)
                {
                    T.bBloccataInX = true;
                }

                // TRAVERSA VERTICALE
                if (mGlobals.PianoMacchina.YField == 1)
                {
                    var ventose = new Microsoft.VisualBasic.Collection();
                    var loopTo1 = 1;
                    // Collection is 1-based; walking from Count down to 1 and appending gives the
                    // reverse order in a new collection, which then replaces the old one.
                    for (int i = T.cVentose.Count; i >= loopTo1; i += -1)
                    {
                        ventose.Add(RuntimeHelpers.GetObjectValue(T.cVentose[i]));
                    }
                    T.cVentose = ventose;
                    ventose = null;
                    var loopTo2 = T.cVentose.Count;
                    for (int i = 1; i <= loopTo2; i++)
                    {
                        // The item now at position i gets number Count - i + 1, e.g. with 3 pods
                        // the first item after reversal is numbered 3.
                        NewLateBinding.LateSetComplex(T.cVentose[i], null, "Numero", new object[] { checked(T.cVentose.Count - i + 1) }, null, null, false, true);
                        // Mirrored Y = DimYTraversa - (YPodOri + DimensioneY), so the pod's far
                        // edge becomes its new origin. Rail height 1000, YPodOri 100, DimensioneY
                        // 150 gives 750. The members are reached by late binding because
                        // Collection items are typed object.
                        NewLateBinding.LateSetComplex(T.cVentose[i], null, "YPodOri", new object[] { Operators.SubtractObject(T.DimYTraversa, Operators.AddObject(NewLateBinding.LateGet(T.cVentose[i], null, "YPodOri", new object[] { }, null, null, null), NewLateBinding.LateGet(T.cVentose[i], null, "DimensioneY", new object[] { }, null, null, null))) }, null, null, false, true);
                    }
                }
                // mCaricaPosition later reads rail n back from Piano.cTraverse[n], so rails must
                // end up there in this 1-to-N order.
                mGlobals.PianoMacchina.AddTraversa(T);
            }
            T = null;
        }

        /// <summary>
        /// Rebuilds each rail's pods from Position. For each pod it sets the base and pod sizes,
        /// computes reference offsets for the pod's rotation, then mirrors the pods for vertical
        /// rails. Finally it sets each pod's minimum spacing from the previous pod and the rail's
        /// positive pod Y limit.
        /// </summary>
        public static void mCaricaPosition(ref cPiano Piano, ref RalneVo.ProgList.v2.ProgList GenList)
        {
            clTraversa T = null;
            int n;
            clVentosa V = null;
            clVentosa VecV;
            int Nv, k;
            clVentosa PrecV;
            int m;
            System.Collections.IEnumerator enumerator = null;
            // Pod count per rail comes from Position; a rail with PodCount 0 ends with an empty
            // collection and skips the Y limit step at the end.
            Nv = 0;
            var loopTo = checked((short)(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR));
            for (n = 1; n <= loopTo; n++)
            {
                Nv = Position.Rails[checked(n - 1)].PodCount;
                PrecV = null;
                // Rail n is read from the 1-based cTraverse; the cast throws InvalidCastException
                // if the item is not a clTraversa.
                T = (clTraversa)RuntimeHelpers.GetObjectValue(Piano.cTraverse[n]);
                // Posizione asse x della traversa
                T.PosX = Math.Round(Position.Rails[checked(n - 1)].XRail, 2);
                // ***************************ATTACCHI VUOTO*************************************
                V = null;
                // A new collection discards any pods the rail already held, including those
                // reversed by mCaricaBaseList.
                T.cVentose = new Microsoft.VisualBasic.Collection();
                var loopTo1 = Nv;
                for (k = 1; k <= loopTo1; k++)
                {
                    if (!ReferenceEquals(V, null))
                    {
                        VecV = V;
                    }
                    V = new clVentosa();
                    V.TraversaRef = T;

                    // numero di posizione nella barra
                    V.Numero = k;

                    // dimensione x della base della ventosa
                    V.DimensioneBaseX = ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).BaseLength;

                    // dimensione y della base della ventosa
                    V.DimensioneBaseY = ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).BaseHeight;

                    // tipo di ventosa
                    V.TipoVentosa = Position.Rails[checked(n - 1)].Pods[checked(k - 1)].PodType;

                    // rotazione ventosa
                    V.Rotazione = Position.Rails[checked(n - 1)].Pods[checked(k - 1)].BaseAngle;
                    // Rail and pod indices are stored 1-based, matching the loop counters.
                    V.iTraversaRef = n;
                    V.iVentosaRef = k;
                    // Matched by exact double equality; only 0, 90, 180 and 270 are handled, and
                    // any other angle leaves sizes and offsets unset by this method.
                    switch (V.Rotazione)
                    {
                        // ventosa non ruotata
                        case 0.0d:
                            {
                                // dimensione x della ventosa in posizione 0
                                V.DimensioneX = Math.Round(((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Length) + 1.0d;
                                // dimensione y della ventosa in posizione 0
                                V.DimensioneY = ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Height;
                                // Offset di riferimento
                                V.yOffset = mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseYOffset;
                                // Offsets come from the pod type's parameters; TipoVentosa is
                                // 1-based, so a type of 0 or above the parameter count throws on
                                // the index.
                                V.xOffset = mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseXOffset;
                                break;
                            }

                        // ventosa ruotata di 90°
                        case 90.0d:
                            {
                                // dimensione x della ventosa in posizione 0
                                V.DimensioneX = ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Height;
                                // dimensione y della ventosa in posizione 0
                                V.DimensioneY = Math.Round(((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Length) + 1.0d;
                                // Offset di riferimento
                                V.xOffset = -(V.DimensioneBaseX / 2d) - mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseYOffset + V.DimensioneX / 2d;
                                // yOffset = BaseX/2 - BaseXOffset - Length/2, e.g. 70 - 5 - 60 =
                                // 5. The raw Length is used here, not the rounded one, and checked
                                // has no effect on double arithmetic.
                                V.yOffset = checked(V.DimensioneBaseX / 2d - mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseXOffset - ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Length / 2d);
                                break;
                            }

                        // ventosa ruotata di 180°
                        case 180.0d:
                            {
                                // dimensione x della ventosa in posizione 0
                                V.DimensioneX = Math.Round(((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Length) + 1.0d;
                                // dimensione y della ventosa in posizione 0
                                V.DimensioneY = ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Height;
                                // Offset di riferimento
                                V.yOffset = -(V.DimensioneBaseY - (V.DimensioneY - mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseYOffset));
                                V.xOffset = -mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseXOffset;
                                // Only the 180-degree case sets QuotaYBase = YPod - yOffset -
                                // BaseY, e.g. 500 + 20 - 130 = 390.
                                V.QuotaYBase = Position.Rails[checked(n - 1)].Pods[checked(k - 1)].YPod - V.yOffset - V.DimensioneBaseY;
                                break;
                            }

                        // ventosa ruotata di 270°
                        case 270.0d:
                            {
                                // dimensione x della ventosa in posizione 0
                                V.DimensioneX = ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Height;
                                // dimensione y della ventosa in posizione 0
                                V.DimensioneY = Math.Round(((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Length) + 1.0d;
                                // Offset di riferimento
                                V.xOffset = V.DimensioneBaseX / 2d + mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseYOffset - V.DimensioneX / 2d;
                                V.yOffset = checked(V.DimensioneBaseX / 2d - mGlobals.RailsPars.PodsParameters[checked(V.TipoVentosa - 1)].BaseXOffset - ((RalneVo.WorkBed.v2.PodParameters)Position.Rails[checked(n - 1)].Pods[checked(k - 1)]).Length / 2d);
                                break;
                            }
                    }
                    // A zero base height falls back to the pod height. This runs after the switch,
                    // so the 180-degree offsets above were computed with base height 0.
                    if (V.DimensioneBaseY == 0.0d)
                    {
                        V.DimensioneBaseY = V.DimensioneY;
                    }
                    // posizione y della ventosa
                    V.YPod = Position.Rails[checked(n - 1)].Pods[checked(k - 1)].YPod;
                    V.YPodOri = Position.Rails[checked(n - 1)].Pods[checked(k - 1)].YPod;
                    // Add ventosa to collection(s)
                    T.AddVentosa(V);
                }

                // TRAVERSA VERTICALE
                if (Piano.YField == 1)
                {
                    var ventose = new Microsoft.VisualBasic.Collection();
                    var loopTo2 = 1;
                    for (m = T.cVentose.Count; m >= loopTo2; m += -1)
                    {
                        ventose.Add(RuntimeHelpers.GetObjectValue(T.cVentose[m]));
                    }
                    T.cVentose = ventose;
                    ventose = null;
                    var loopTo3 = T.cVentose.Count;
                    for (m = 1; m <= loopTo3; m++)
                    {
                        NewLateBinding.LateSetComplex(T.cVentose[m], null, "Numero", new object[] { m }, null, null, false, true);
                        NewLateBinding.LateSetComplex(T.cVentose[m], null, "YPodOri", new object[] { Operators.SubtractObject(T.DimYTraversa, Operators.AddObject(NewLateBinding.LateGet(T.cVentose[m], null, "YPodOri", new object[] { }, null, null, null), NewLateBinding.LateGet(T.cVentose[m], null, "DimensioneY", new object[] { }, null, null, null))) }, null, null, false, true);
                        // The lower-case "ypod" still reaches YPod, because VB late binding
                        // matches member names without regard to case.
                        NewLateBinding.LateSetComplex(T.cVentose[m], null, "ypod", new object[] { RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(T.cVentose[m], null, "YPodOri", new object[] { }, null, null, null)) }, null, null, false, true);
                    }
                }
                // Walks the pods in final order, so for vertical rails spacing is computed on the
                // reversed, mirrored set.
                PrecV = null;
                try
                {
                    enumerator = T.cVentose.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        V = (clVentosa)enumerator.Current;
                        if (!ReferenceEquals(PrecV, null))
                        {
                            // Minimum spacing from the previous pod = previous base height - (this
                            // yOffset - previous yOffset), raised to at least the previous pod
                            // height. Base 130 with yOffsets -20 and 5 gives 130 + 25 = 155, which
                            // stays 155 above a height of 120. The first pod gets no value here.
                            V.dInterasseMinimoVentosaPrecedente = PrecV.DimensioneBaseY - (V.yOffset - PrecV.yOffset);
                            if (V.dInterasseMinimoVentosaPrecedente < PrecV.DimensioneY)
                            {
                                V.dInterasseMinimoVentosaPrecedente = PrecV.DimensioneY;
                            }
                        }
                        PrecV = V;
                    }
                }
                finally
                {
                    // Disposes the enumerator if it supports IDisposable, even when the loop
                    // throws.
                    if (enumerator is System.IDisposable)
                        (enumerator as System.IDisposable).Dispose();
                }

                // Only rails with pods get a new limit: PodLimitYPos + last pod's DimensioneY -
                // last pod's yOffset, e.g. 1200 + 120 - (-20) = 1340. The rail is looked up by
                // T.Numero - 1, which relies on Numero being set to n by mCaricaBaseList.
                if (T.cVentose.Count > 0)
                {
                    T.LimiteYPosVentosa = Conversions.ToDouble(Operators.SubtractObject(Operators.AddObject(mGlobals.RailsPars.RailsParameters[checked(T.Numero - 1)].PodLimitYPos, NewLateBinding.LateGet(T.cVentose[T.cVentose.Count], null, "DimensioneY", new object[] { }, null, null, null)), NewLateBinding.LateGet(T.cVentose[T.cVentose.Count], null, "yOffset", new object[] { }, null, null, null)));
                }
            }
            V = null;
            T = null;
        }
        /// <summary>
        /// Upper-cases the input with Strings.UCase, then compares it exactly (binary, since the
        /// flag is false) against each code in turn. Valid forms are an optional "B", one letter
        /// from N, M, S, A, T, R, then nothing, "1", "/", "1/", "/0" or "/1". For example, "bt1/"
        /// becomes "BT1/" and returns 59. "N1/0" matches nothing.
        /// </summary>
        public static int mGetAreaCod(string Area)
        {
            int mGetAreaCodRet = default;
            var areaUpper = Strings.UCase(Area);
            if (Operators.CompareString(areaUpper, "N", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enN_Field;
            }
            else if (Operators.CompareString(areaUpper, "M", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enM_Field;
            }
            else if (Operators.CompareString(areaUpper, "S", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enS_Field;
            }
            else if (Operators.CompareString(areaUpper, "A", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enA_Field;
            }
            else if (Operators.CompareString(areaUpper, "T", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enT_Field;
            }
            else if (Operators.CompareString(areaUpper, "R", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enR_Field;
            }
            else if (Operators.CompareString(areaUpper, "N1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enN1_Field;
            }
            else if (Operators.CompareString(areaUpper, "M1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enM1_Field;
            }
            else if (Operators.CompareString(areaUpper, "S1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enS1_Field;
            }
            else if (Operators.CompareString(areaUpper, "A1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enA1_Field;
            }
            else if (Operators.CompareString(areaUpper, "T1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enT1_Field;
            }
            else if (Operators.CompareString(areaUpper, "R1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enR1_Field;
            }
            else if (Operators.CompareString(areaUpper, "N/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNC_Field;
            }
            else if (Operators.CompareString(areaUpper, "M/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMC_Field;
            }
            else if (Operators.CompareString(areaUpper, "S/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSC_Field;
            }
            else if (Operators.CompareString(areaUpper, "A/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enAC_Field;
            }
            else if (Operators.CompareString(areaUpper, "T/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTC_Field;
            }
            else if (Operators.CompareString(areaUpper, "R/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRC_Field;
            }
            else if (Operators.CompareString(areaUpper, "N1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enN1C_Field;
            }
            else if (Operators.CompareString(areaUpper, "M1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enM1C_Field;
            }
            else if (Operators.CompareString(areaUpper, "S1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enS1C_Field;
            }
            else if (Operators.CompareString(areaUpper, "A1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enA1C_Field;
            }
            else if (Operators.CompareString(areaUpper, "T1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enT1C_Field;
            }
            else if (Operators.CompareString(areaUpper, "R1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enR1C_Field;
            }
            else if (Operators.CompareString(areaUpper, "N/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNC0_Field;
            }
            else if (Operators.CompareString(areaUpper, "M/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMC0_Field;
            }
            else if (Operators.CompareString(areaUpper, "S/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSC0_Field;
            }
            else if (Operators.CompareString(areaUpper, "A/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enAC0_Field;
            }
            else if (Operators.CompareString(areaUpper, "T/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTC0_Field;
            }
            else if (Operators.CompareString(areaUpper, "R/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRC0_Field;
            }
            else if (Operators.CompareString(areaUpper, "N/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNC1_Field;
            }
            else if (Operators.CompareString(areaUpper, "M/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMC1_Field;
            }
            else if (Operators.CompareString(areaUpper, "S/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSC1_Field;
            }
            else if (Operators.CompareString(areaUpper, "A/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enAC1_Field;
            }
            else if (Operators.CompareString(areaUpper, "T/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTC1_Field;
            }
            else if (Operators.CompareString(areaUpper, "R/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRC1_Field;
            }
            else if (Operators.CompareString(areaUpper, "BN", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BM", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BS", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BA", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enAbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BT", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BR", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BN1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enN1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BM1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enM1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BS1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enS1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BA1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enA1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BT1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enT1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BR1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enR1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BN/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNCbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BM/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMCbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BS/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSCbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BA/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enACbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BT/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTCbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BR/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRCbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BN1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enN1Cbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BM1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enM1Cbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BS1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enS1Cbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BA1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enA1Cbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BT1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enT1Cbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BR1/", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enR1Cbis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BN/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNC0bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BM/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMC0bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BS/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSC0bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BA/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enAC0bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BT/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTC0bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BR/0", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRC0bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BN/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enNC1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BM/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enMC1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BS/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enSC1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BA/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enAC1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BT/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enTC1bis_Field;
            }
            else if (Operators.CompareString(areaUpper, "BR/1", false) == 0)
            {
                mGetAreaCodRet = (int)enExeField.enRC1bis_Field;
            }

            // Stays at the default 0 when no branch matched, including for an empty string.
            return mGetAreaCodRet;
        }
        #region STRUTTURA_OUTPUT
        /// <summary>
        /// Mutable value type with no logic; assigning it copies every field. Integer fields are
        /// 64-bit long, VRe, VLav and Vru are single-precision float, and the rest are double.
        /// </summary>
        public struct stMxPezzoOut
        {
            public long Codop, Faccia, Orig, nMacchina, nGruppo, nSottogruppo, M1, M2, M3, Gint1, Gint2, Utensili1, Utensili2, Utensili3, Utensili4, Utensili5, Utensili6, Utensili7, Utensili8, Utensili9, Utensili10, Utensili11, Utensili12, Utensili13, Utensili14, Utensili15, Utensili16, Utensili17, Utensili18;
            public double Qx, Qy, Qz, Qa, Qb, Qi, Qj, Qk, QRe, Qlav, QRu;
            public float VRe, VLav, Vru;
            public double Gdoub1, Gdoub2, Gdoub3, Diametro;
            public long Linea;
            public double Gdoub4, Gdoub5, rf, qUsp;
            public long RotMand;
            public double Gdoub6, Gdoub7, Gdoub8, Gdoub9, Gdoub10, Gdoub11, Gdoub12, Gdoub13, Gdoub14;
            public long S, S1, S2, S3, S4;
        }
        #endregion
    }
}
