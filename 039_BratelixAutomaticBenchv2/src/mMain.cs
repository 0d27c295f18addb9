/*
 * Draws a piece's machining onto a shared bench bitmap and places the bench rails (clTraversa) and
 * their suction cups under the piece. DisegnaBase is the drawing entry point: it sizes and clears
 * Image, then builds one clCaratteristichePosizione per selected list row through
 * DefinisciCaratteristichePiano, which also sets the mGlobals piece flags and unlocks rails in X.
 * It then passes the machining records to DisegnaPieceBin, which reads them in order as a state
 * machine and calls the Disegna* helpers for holes, tool starts, segments and arcs on each face.
 * Posiziona either retests one rail's suction cups or runs GeneraPosizione, which searches rail X
 * positions for the piece held in mGlobals.CaratPezzo. State passes through the static Image and
 * Outfit fields and many mGlobals members, such as CaratPezzo, mFaccie, the flags and the nesting
 * bounds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using static Bratelix.AutomaticBench.v2.mWoodConnection;

namespace Bratelix.AutomaticBench.v2;

/// <summary>
/// All members are static and share Image, Outfit and mGlobals state. The drawing helpers therefore
/// draw against whichever piece DisegnaPieceBin set last, and placement works on whatever
/// mGlobals.CaratPezzo holds at the time it is called.
/// </summary>
internal static class mMain
{
    /// <summary>
    /// Bitmap that all drawing in this class targets. DisegnaBase replaces it and fills it white.
    /// SistemaMattonelle and DisegnaPieceBin open a Graphics on it with Graphics.FromImage, so they
    /// need DisegnaBase to have created it first; Graphics.FromImage throws on a null image.
    /// </summary>
    public static Image Image;
    /// <summary>
    /// Set from the Gint2 field of each piece-start record in DisegnaPieceBin and passed as the
    /// second argument to every mRichiedi* lookup in this class. Tool sizes read by the helpers
    /// therefore follow the piece whose start record was read last, and a helper called before any
    /// piece start receives 0.
    /// </summary>
    private static float Outfit;

    /// <summary>
    /// Outlines the current piece as a rectangle from piece coordinates (0, 0) to (DimPanX,
    /// DimPanY), mapped through mXPos and mYPos. The pen is twice dDistFromEdge wide.
    /// DisegnaPieceBin calls this once per piece-start record, after CaratPezzo has its new
    /// dimensions. The pen and Graphics are disposed before returning.
    /// </summary>
    private static void SistemaMattonelle()
    {
        var g = Graphics.FromImage(Image);
        var PenBlack = new Pen(Color.Black) { Width = (float)(mGlobals.myPars.dDistFromEdge * 2.0) };
        mGlobals.DrawRectangle(g, PenBlack, mGlobals.mXPos(0.0), mGlobals.mYPos(0.0), mGlobals.mXPos(mGlobals.CaratPezzo.DimPanX), mGlobals.mYPos(mGlobals.CaratPezzo.DimPanY));
        PenBlack.Dispose();
        g.Dispose();
        g = null;
    }

    /// <summary>
    /// Fills each rail's two zone collections, cZoneLimits and cZoneLimitsSF, from the cZoneUtili
    /// of its first suction cup. With IdTraversa 0, the default, every rail of
    /// mGlobals.PianoMacchina from 1 to cTraverse.Count is processed; any other value processes
    /// only that 1-based rail. A rail is skipped when cZoneLimits already has entries or the rail
    /// has no suction cups, so a rail filled by an earlier call is left unchanged.
    /// </summary>
    public static void CaricaVentoseSuTraverse(int IdTraversa = 0)
    {
        bool PezzoInR, PezzoInS;
        clTraversa mTrav;
        if (IdTraversa == 0)
        {
            int num = mGlobals.PianoMacchina.cTraverse.Count;
            for (IdTraversa = 1; IdTraversa <= num; IdTraversa = checked(IdTraversa + 1))
            {
                // The late-bound Count and the typed check below both read cZoneLimits, so only
                // rails whose cZoneLimits is empty go on.
                if (Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(mGlobals.PianoMacchina.cTraverse[IdTraversa], null, "cZoneLimits", new object[0], null, null, null), null, "Count", new object[0], null, null, null)) == 0.0)
                {
                    mTrav = (clTraversa)mGlobals.PianoMacchina.cTraverse[IdTraversa];
                    if (mTrav.cVentose.Count != 0 && mTrav.cZoneLimits.Count == 0)
                    {
                        // The two TestaTraversa calls differ only in the global flags bPezzoInS_1
                        // and bPezzoInR_1. cZoneLimits receives the zones read with both flags
                        // false and cZoneLimitsSF those read with both flags true. The saved flag
                        // values are restored at the end, so the caller sees them unchanged.
                        PezzoInS = mGlobals.bPezzoInS_1;
                        PezzoInR = mGlobals.bPezzoInR_1;
                        mGlobals.bPezzoInS_1 = false;
                        mGlobals.bPezzoInR_1 = false;
                        mTrav.TestaTraversa(mTrav.PosX, false);
                        // The first suction cup is index 1 because the VB Collection is 1-based.
                        // Its cZoneUtili is read right after the test at the rail's own PosX.
                        // cZone is replaced by a new empty Collection after each test, so the
                        // second test starts from an empty zone set.
                        mTrav.cZoneLimits = (Collection)NewLateBinding.LateGet(mTrav.cVentose[1], null, "cZoneUtili", new object[0], null, null, null);
                        mTrav.cZone = new Collection();
                        mGlobals.bPezzoInS_1 = true;
                        mGlobals.bPezzoInR_1 = true;
                        mTrav.TestaTraversa(mTrav.PosX, false);
                        mTrav.cZoneLimitsSF = (Collection)NewLateBinding.LateGet(mTrav.cVentose[1], null, "cZoneUtili", new object[0], null, null, null);
                        mTrav.cZone = new Collection();
                        mGlobals.bPezzoInS_1 = PezzoInS;
                        mGlobals.bPezzoInR_1 = PezzoInR;
                    }
                }
            }
        }
        else if (Conversions.ToDouble(NewLateBinding.LateGet(NewLateBinding.LateGet(mGlobals.PianoMacchina.cTraverse[IdTraversa], null, "cZoneLimits", new object[0], null, null, null), null, "Count", new object[0], null, null, null)) == 0.0)
        {
            // Same two-pass fill as in the loop above, applied only to the rail at position
            // IdTraversa.
            mTrav = (clTraversa)mGlobals.PianoMacchina.cTraverse[IdTraversa];
            if (mTrav.cVentose.Count != 0 && mTrav.cZoneLimits.Count == 0)
            {
                PezzoInS = mGlobals.bPezzoInS_1;
                PezzoInR = mGlobals.bPezzoInR_1;
                mGlobals.bPezzoInS_1 = false;
                mGlobals.bPezzoInR_1 = false;
                mTrav.TestaTraversa(mTrav.PosX, false);
                mTrav.cZoneLimits = (Collection)NewLateBinding.LateGet(mTrav.cVentose[1], null, "cZoneUtili", new object[0], null, null, null);
                mTrav.cZone = new Collection();
                mGlobals.bPezzoInS_1 = true;
                mGlobals.bPezzoInR_1 = true;
                mTrav.TestaTraversa(mTrav.PosX, false);
                mTrav.cZoneLimitsSF = (Collection)NewLateBinding.LateGet(mTrav.cVentose[1], null, "cZoneUtili", new object[0], null, null, null);
                mTrav.cZone = new Collection();
                mGlobals.bPezzoInS_1 = PezzoInS;
                mGlobals.bPezzoInR_1 = PezzoInR;
            }
        }
    }

    /// <summary>
    /// Searches X positions on myPiano for the rails under the current piece (mGlobals.CaratPezzo),
    /// then moves the rails outside the used group back to their Position.Rails X and pushes them
    /// apart. The piece area sets the starting rail offset iTraversa, the rail count dXPezzo2 and
    /// the Rotated flag. A single rail is centred on the piece. In a group, the first rail is
    /// searched from the piece start and the last from the piece end, and the middle rails are
    /// spread evenly between them. When a middle rail fails, the group loses one rail (from the
    /// start if Rotated, otherwise from the end) and the search repeats.
    /// </summary>
    private static cPiano GeneraPosizione(cPiano myPiano)
    {
        clTraversa ActTraversa;
        clTraversa PrimaTraversa = new clTraversa();
        double dXFine = default;
        int iTraversa = default;
        bool Rotated = default;
        double dXPezzo2 = default;
        double dXPezzo1 = default;
        bool NuovaPosizioneRast = default;
        // Area names are tested by letter in the order S, N, A, T, R, M, and the first match wins,
        // so a name containing several of these letters takes the earliest branch. With no match,
        // dXPezzo1 and dXPezzo2 stay 0 and the search loop is skipped. Only the park step then
        // runs, from rail 1 to the last rail.
        if (mGlobals.CaratPezzo.Area.ToString().Contains("S"))
        {
            // Every branch starts the search one unit past the piece start plus the edge margin;
            // the branches differ only in Rotated, the first-rail offset and the rail count. For
            // example, on a bench with RailsNumber_SA 4 and RailsNumber_TR 3, an S area uses rails
            // 1 to 4, a T area uses rails 5 to 7, and an N area uses rails 1 to 7.
            dXPezzo1 = mGlobals.CaratPezzo.dStartX + mGlobals.myPars.dDistFromEdge + 1.0;
            Rotated = false;
            iTraversa = 0;
            dXPezzo2 = mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA;
        }
        else if (mGlobals.CaratPezzo.Area.ToString().Contains("N"))
        {
            dXPezzo1 = mGlobals.CaratPezzo.dStartX + mGlobals.myPars.dDistFromEdge + 1.0;
            Rotated = false;
            iTraversa = 0;
            // N uses both rail sets. The sum is overflow-checked and cast to short before being
            // widened back to double.
            dXPezzo2 = checked((short)(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR));
        }
        else if (mGlobals.CaratPezzo.Area.ToString().Contains("A"))
        {
            dXPezzo1 = mGlobals.CaratPezzo.dStartX + mGlobals.myPars.dDistFromEdge + 1.0;
            Rotated = true;
            iTraversa = 0;
            dXPezzo2 = mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA;
        }
        else if (mGlobals.CaratPezzo.Area.ToString().Contains("T"))
        {
            dXPezzo1 = mGlobals.CaratPezzo.dStartX + mGlobals.myPars.dDistFromEdge + 1.0;
            Rotated = false;
            iTraversa = mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA;
            dXPezzo2 = mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR;
        }
        else if (mGlobals.CaratPezzo.Area.ToString().Contains("R"))
        {
            dXPezzo1 = mGlobals.CaratPezzo.dStartX + mGlobals.myPars.dDistFromEdge + 1.0;
            Rotated = true;
            iTraversa = mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA;
            dXPezzo2 = mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR;
        }
        else if (mGlobals.CaratPezzo.Area.ToString().Contains("M"))
        {
            // An M area is rotated like A and R, so a failed attempt drops rails from the start of
            // its range rather than from the end.
            dXPezzo1 = mGlobals.CaratPezzo.dStartX + mGlobals.myPars.dDistFromEdge + 1.0;
            Rotated = true;
            iTraversa = 0;
            // Like an N area, an M area covers both the SA and the TR rails, starting from rail 1.
            dXPezzo2 = checked((short)(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_TR));
        }

        // A fractional start is rounded up to the next whole unit: 101.3 becomes 102, and 101.0
        // stays 101.
        if (dXPezzo1 != Conversion.Int(dXPezzo1))
            dXPezzo1 = Conversion.Int(dXPezzo1) + 1.0;
        // ActiveRails keeps the rail count of the last attempt. dXPezzo2 is zeroed on success, and
        // the park step needs the count that was actually used to know where the unused rails
        // begin.
        double ActiveRails = dXPezzo2;
        int Deb = checked(1 + iTraversa);
        ActTraversa = (clTraversa)myPiano.cTraverse[Deb];
        // The outer loop runs until a placement ends it or no rails are left. A group that shrinks
        // to one rail leaves the inner loop through the check at its end, and the single-rail
        // branch finishes it on the next pass.
        while (dXPezzo2 > 0.0)
        {
            ActiveRails = dXPezzo2;
            // A single rail is first tried centred under the piece. With dXPezzo1 101, DimPanX 600
            // and DimxRail 80, the first try is 101 + 300 - 40 = 361. TestaTraversa's result, cast
            // to int, counts as success only when it is above 0.
            if (dXPezzo2 == 1.0)
            {
                Deb = checked(1 + iTraversa);
                ActTraversa = (clTraversa)myPiano.cTraverse[Deb];
                double getX = dXPezzo1 + mGlobals.CaratPezzo.DimPanX / 2.0 - ActTraversa.DimxRail / 2.0;
                int TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                // A rail locked in X keeps the result of this one centred test. An unlocked rail
                // that fails is searched to the right, then to the left, both starting from the
                // centre.
                if (!ActTraversa.bBloccataInX)
                {
                    if (TestRes == 0)
                    {
                        // The right search steps by dXStepSearch while the rail's middle stays
                        // within the piece end, and stops once getX passes LimiteXPosTraversa.
                        while ((TestRes == 0) & getX + ActTraversa.DimxRail / 2.0 <= dXPezzo1 + mGlobals.CaratPezzo.DimPanX)
                        {
                            TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                            getX += mGlobals.myPars.dXStepSearch;
                            if (getX > ActTraversa.LimiteXPosTraversa)
                                break;
                        }
                    }

                    // If the right search failed, the left search restarts from the centre and
                    // steps down. It stops at a negative getX or below LimiteXNegTraversa plus the
                    // rail's IngombroXNeg.
                    if (TestRes == 0)
                    {
                        getX = dXPezzo1 + mGlobals.CaratPezzo.DimPanX / 2.0 - ActTraversa.DimxRail / 2.0;
                        while ((TestRes == 0) & getX >= 0.0)
                        {
                            TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                            getX -= mGlobals.myPars.dXStepSearch;
                            if (getX < ActTraversa.LimiteXNegTraversa + ActTraversa.IngombroXNeg)
                                break;
                        }
                    }
                }

                // On success the rail is marked placed, and getX is written to ActTraversa.PosX
                // and, through late binding, to the collection entry at position Numero. dXPezzo2
                // is zeroed whether or not the test succeeded, so the single-rail branch never
                // runs twice for the same attempt.
                if (TestRes > 0)
                {
                    NuovaPosizioneRast = true;
                    ActTraversa.bPiazzata = true;
                    ActTraversa.PosX = getX;
                    NewLateBinding.LateSetComplex(myPiano.cTraverse[ActTraversa.Numero], null, "PosX", new object[] { ActTraversa.PosX }, null, null, false, true);
                }

                dXPezzo2 = 0.0;
            }
            else
            {
                // Group case. Deb and Fin are the first and last 1-based rail positions of the
                // current attempt; for example, iTraversa 0 with dXPezzo2 3 gives rails 1 to 3.
                // The loop repeats while no placement is found and rails remain, and each retry
                // uses the updated iTraversa or Fin.
                NuovaPosizioneRast = false;
                while (!NuovaPosizioneRast & dXPezzo2 > 0.0)
                {
                    ActiveRails = dXPezzo2;
                    Deb = checked(1 + iTraversa);
                    int Fin = checked(Deb + Conversions.ToInteger(dXPezzo2) - 1);
                    ActTraversa = (clTraversa)myPiano.cTraverse[Deb];
                    // The first rail's zones are emptied before testing. The first try is the
                    // piece start plus the rail's offset from mGetOffsetxRailVentosa, raised to
                    // LimiteXNegTraversa when it is lower.
                    ActTraversa.cZone = new Collection();
                    double getX = dXPezzo1 + ActTraversa.mGetOffsetxRailVentosa();
                    if (ActTraversa.Numero == checked(1 + iTraversa))
                        if (getX < ActTraversa.LimiteXNegTraversa)
                            getX = ActTraversa.LimiteXNegTraversa;
                    int TestRes = 0;
                    if (!ActTraversa.bBloccataInX)
                    {
                        double TrovataPos = 0.0;
                        // The first rail steps right while its middle stays inside the piece. When
                        // the rail's PosX after a test differs from getX (compared to two
                        // decimals), the search jumps to that PosX and retests. TrovataPos holds
                        // the last jump target, so reaching the same PosX twice ends the loop
                        // instead of cycling between the same two values.
                        while ((TestRes == 0) & getX + ActTraversa.DimxRail / 2.0 <= dXPezzo1 + mGlobals.CaratPezzo.DimPanX)
                        {
                            TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                            if (Math.Round(getX, 2) != Math.Round(ActTraversa.PosX, 2))
                            {
                                getX = ActTraversa.PosX;
                                if (getX == TrovataPos)
                                    break;
                                TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                                TrovataPos = getX;
                            }

                            getX += mGlobals.myPars.dXStepSearch;
                            if (getX > ActTraversa.LimiteXPosTraversa)
                                break;
                        }
                    }
                    else
                    {
                        // A rail locked in X is tested where it stands. If the attempt is down to
                        // this one rail, the inner loop is left and the single-rail branch handles
                        // it.
                        getX = ActTraversa.PosX;
                        TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                        if (Fin == checked(1 + iTraversa))
                            break;
                    }

                    // Only one rail is left in the attempt. It is re-centred under the piece and
                    // searched right and then left, using the same jump-to-PosX guard. A success
                    // here only sets NuovaPosizioneRast. Because dXPezzo2 is 1 at this point, the
                    // check at the end of the inner loop exits, and the outer loop runs the
                    // single-rail branch on it.
                    if (Fin == checked(1 + iTraversa))
                    {
                        ActTraversa = (clTraversa)myPiano.cTraverse[checked(1 + iTraversa)];
                        getX = dXPezzo1 + mGlobals.CaratPezzo.DimPanX / 2.0 - ActTraversa.DimxRail / 2.0;
                        TestRes = 0;
                        if (!ActTraversa.bBloccataInX)
                        {
                            double TrovataPos = 0.0;
                            while ((TestRes == 0) & getX + ActTraversa.DimxRail / 2.0 <= dXPezzo1 + mGlobals.CaratPezzo.DimPanX)
                            {
                                TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                                if (getX != ActTraversa.PosX)
                                {
                                    getX = ActTraversa.PosX;
                                    if (getX == TrovataPos)
                                        break;
                                    TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                                    TrovataPos = getX;
                                }

                                getX += mGlobals.myPars.dXStepSearch;
                            }

                            getX = dXPezzo1 + mGlobals.CaratPezzo.DimPanX / 2.0 - ActTraversa.DimxRail / 2.0;
                            TrovataPos = 0.0;
                            while ((TestRes == 0) & getX >= 0.0)
                            {
                                TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                                if (getX != ActTraversa.PosX)
                                {
                                    if (getX == TrovataPos)
                                        break;
                                    TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                                    TrovataPos = getX;
                                }

                                getX -= mGlobals.myPars.dXStepSearch;
                            }
                        }

                        if (TestRes > 0)
                            NuovaPosizioneRast = true;
                    }
                    else
                    {
                        // Two or more rails remain, so the last rail Fin is tried from the piece
                        // end. Its start is the piece end minus twice the edge margin, its width
                        // and its offset, truncated to a whole unit. With dXPezzo1 101, DimPanX
                        // 1000, dDistFromEdge 10, DimxRail 80 and offset 5, that is 101 + 1000 -
                        // 20 - 80 - 5 = 996. A locked rail keeps its PosX.
                        ActTraversa = (clTraversa)myPiano.cTraverse[Fin];
                        ActTraversa.cZone = new Collection();
                        if (!ActTraversa.bBloccataInX)
                        {
                            getX = dXPezzo1 + mGlobals.CaratPezzo.DimPanX - mGlobals.myPars.dDistFromEdge * 2.0 - ActTraversa.DimxRail - ActTraversa.mGetOffsetxRailVentosa();
                            if (getX != Conversion.Int(getX))
                                getX = Conversion.Int(getX);
                        }
                        else
                            getX = ActTraversa.PosX;
                        TestRes = 0;
                        // PrimaTraversa is the group's first rail, whose PosX was just set by the
                        // search above. It bounds how far left the last rail may move.
                        PrimaTraversa = (clTraversa)myPiano.cTraverse[checked(iTraversa + 1)];
                        if (!ActTraversa.bBloccataInX)
                        {
                            double TrovataPos = 0.0;
                            TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                            // The last rail steps left only while it still clears the first rail:
                            // its start minus IngombroXNeg must stay at or beyond the first rail's
                            // PosX plus width plus IngombroXPos. The search also stops below
                            // LimiteXNegTraversa and uses the same jump-to-PosX guard as the first
                            // rail.
                            while ((TestRes == 0) & getX - ActTraversa.IngombroXNeg - PrimaTraversa.PosX - PrimaTraversa.DimxRail - PrimaTraversa.IngombroXPos >= 0.0)
                            {
                                if (getX != ActTraversa.PosX)
                                {
                                    getX = ActTraversa.PosX;
                                    if (getX == TrovataPos)
                                        break;
                                    TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                                    TrovataPos = getX;
                                }

                                getX -= mGlobals.myPars.dXStepSearch;
                                if (getX < ActTraversa.LimiteXNegTraversa)
                                    break;
                                TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));
                            }
                        }
                        else
                            TestRes = checked((int)ActTraversa.TestaTraversa(getX, false));

                        // SpaziRest starts as the span from the first rail's PosX to the end of
                        // the last rail. It then loses the width and inner clearances of every
                        // rail in the group: the first rail counts its width and right clearance,
                        // the last its width and left clearance, and middle rails their width and
                        // both clearances. For example, a span of 880 with three rails of width 80
                        // and clearances of 10 leaves 880 - (90 + 90 + 100) = 600 of free space.
                        double SpaziRest = Conversions.ToDouble(Operators.SubtractObject(getX + ActTraversa.DimxRail, NewLateBinding.LateGet(myPiano.cTraverse[checked(1 + iTraversa)], null, "PosX", new object[0], null, null, null)));
                        double IngomSepar = 0.0;
                        foreach (clTraversa ieTr in myPiano.cTraverse)
                            if ((ieTr.Numero >= checked(iTraversa + 1)) & (ieTr.Numero <= Fin))
                                switch (ieTr.Numero)
                                {
                                    case var @case when @case == checked(iTraversa + 1):
                                        {
                                            IngomSepar = IngomSepar + ieTr.DimxRail + ieTr.IngombroXPos;
                                            break;
                                        }

                                    case var case1 when case1 == Fin:
                                        {
                                            IngomSepar = IngomSepar + ieTr.DimxRail + ieTr.IngombroXNeg;
                                            break;
                                        }

                                    case var case2 when case2 > checked(iTraversa + 1) & case2 < Fin:
                                        {
                                            IngomSepar = IngomSepar + ieTr.DimxRail + ieTr.IngombroXNeg + ieTr.IngombroXPos;
                                            break;
                                        }
                                }

                        SpaziRest -= IngomSepar;
                        // Positive free space is divided by the number of gaps, dXPezzo2 - 1, so
                        // the example above gives 300 per gap. The middle rails are then laid out
                        // from left to right. dXFine is seeded only in the first rail's case, so
                        // the layout relies on the collection yielding that rail before the middle
                        // ones.
                        if (SpaziRest > 0.0)
                        {
                            SpaziRest /= checked(Conversions.ToInteger(dXPezzo2) - 1);
                            NuovaPosizioneRast = true;
                            foreach (clTraversa ieTr in myPiano.cTraverse)
                                if ((ieTr.Numero >= checked(iTraversa + 1)) & (ieTr.Numero <= Fin))
                                    switch (ieTr.Numero)
                                    {
                                        case var case3 when case3 == checked(iTraversa + 1):
                                            {
                                                dXFine = ieTr.PosX + ieTr.DimxRail + ieTr.IngombroXPos;
                                                break;
                                            }

                                        case var case4 when case4 > checked(iTraversa + 1) & case4 < Fin:
                                            {
                                                // Each middle rail starts one gap plus its own left
                                                // clearance after dXFine, and dXFine then moves to
                                                // the end of that rail's right clearance. With the
                                                // first rail at 100, width 80 and IngombroXPos 10,
                                                // dXFine is 190. A gap of 300 and IngombroXNeg 10
                                                // then place the next rail at 500.
                                                getX = dXFine + SpaziRest + ieTr.IngombroXNeg;
                                                dXFine = getX + ieTr.DimxRail + ieTr.IngombroXPos;
                                                TestRes = checked((int)ieTr.TestaTraversa(getX, false));
                                                // A middle rail whose suction cups cannot be placed
                                                // shrinks the attempt by one rail and clears
                                                // NuovaPosizioneRast, so the inner loop retries.
                                                // Rotated groups drop from the start: iTraversa
                                                // grows, and every rail from 1 up to the new
                                                // iTraversa is marked unplaced. Other groups mark
                                                // the last rail Fin unplaced and reduce Fin.
                                                if (!ieTr.VentosePiazzate())
                                                {
                                                    if (Rotated)
                                                    {
                                                        iTraversa = checked(iTraversa + 1);
                                                        int ii = iTraversa;
                                                        for (int ii0 = ii; ii0 >= 1; ii0 = checked(ii0 + -1))
                                                        {
                                                            ActTraversa = (clTraversa)myPiano.cTraverse[ii0];
                                                            ActTraversa.bPiazzata = false;
                                                        }
                                                    }
                                                    else
                                                    {
                                                        ActTraversa = (clTraversa)myPiano.cTraverse[Fin];
                                                        ActTraversa.bPiazzata = false;
                                                        Fin = checked(Fin - 1);
                                                    }

                                                    dXPezzo2 = checked(dXPezzo2 - 1.0);
                                                    NuovaPosizioneRast = false;
                                                }

                                                break;
                                            }
                                    }

                            // NuovaPosizioneRast stays true only when every middle rail passed.
                            // Zeroing dXPezzo2 then ends both loops, with ActiveRails still
                            // holding the count that was placed.
                            if (NuovaPosizioneRast)
                                dXPezzo2 = 0.0;
                        }
                        else
                        {
                            // With no free space between the end rails, the attempt shrinks
                            // exactly as it does when a middle rail fails.
                            if (Rotated)
                            {
                                iTraversa = checked(iTraversa + 1);
                                int ii = iTraversa;
                                for (int ii0 = ii; ii0 >= 1; ii0 = checked(ii0 + -1))
                                {
                                    ActTraversa = (clTraversa)myPiano.cTraverse[ii0];
                                    ActTraversa.bPiazzata = false;
                                }
                            }
                            else
                            {
                                ActTraversa = (clTraversa)myPiano.cTraverse[Fin];
                                ActTraversa.bPiazzata = false;
                                Fin = checked(Fin - 1);
                            }

                            dXPezzo2 = checked(dXPezzo2 - 1.0);
                            NuovaPosizioneRast = false;
                        }
                    }

                    // Once a single rail remains, the inner loop stops so the outer loop's
                    // single-rail branch can place it.
                    if (dXPezzo2 == 1.0)
                        break;
                }
            }
        }

        // Park step. Rails outside the group return to their X in mCompilatore.Position.Rails,
        // which is 0-based, hence the Numero - 1 index. SpaziLibt adds the extra gap dParkXPlains
        // only for the first rail processed next to the group; it is zeroed after one iteration.
        double SpaziLibt = mGlobals.myPars.dParkXPlains;
        // Not rotated: the rails after the group, from iTraversa + ActiveRails + 1 to the last,
        // are reset and unplaced. They are then walked left to right so that each one clears the
        // rail before it.
        if (!Rotated)
        {
            Deb = checked(iTraversa + Conversions.ToInteger(ActiveRails) + 1);
            int Fin = myPiano.cTraverse.Count;
            for (int ii = Deb; ii <= Fin; ii = checked(ii + 1))
            {
                ActTraversa = (clTraversa)myPiano.cTraverse[ii];
                ActTraversa.PosX = mCompilatore.Position.Rails[checked(ActTraversa.Numero - 1)].XRail;
                ActTraversa.bPiazzata = false;
            }

            Deb = checked(iTraversa + Conversions.ToInteger(ActiveRails) + 1);
            Fin = myPiano.cTraverse.Count;
            for (int ii = Deb; ii <= Fin; ii = checked(ii + 1))
            {
                ActTraversa = (clTraversa)myPiano.cTraverse[ii];
                // A rail too close to its left neighbour is pushed right to the neighbour's PosX
                // plus width plus right clearance, plus its own left clearance and SpaziLibt. With
                // a neighbour at 500, width 80 and IngombroXPos 20, own IngombroXNeg 15 and
                // SpaziLibt 50, a rail at 600 fails the test (600 - 50 < 615) and moves to 665.
                if (Conversions.ToDouble(Operators.SubtractObject(ActTraversa.PosX, SpaziLibt)) < Conversions.ToDouble(Operators.AddObject(checked(Operators.AddObject(Operators.AddObject(NewLateBinding.LateGet(myPiano.cTraverse[ii - 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii - 1], null, "DimxRail", new object[0], null, null, null)), NewLateBinding.LateGet(myPiano.cTraverse[ii - 1], null, "IngombroXPos", new object[0], null, null, null))), ActTraversa.IngombroXNeg)))
                {
                    ActTraversa.PosX = Conversions.ToDouble(Operators.AddObject(Operators.AddObject(checked(Operators.AddObject(Operators.AddObject(NewLateBinding.LateGet(myPiano.cTraverse[ii - 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii - 1], null, "DimxRail", new object[0], null, null, null)), NewLateBinding.LateGet(myPiano.cTraverse[ii - 1], null, "IngombroXPos", new object[0], null, null, null))), ActTraversa.IngombroXNeg), SpaziLibt));
                    // If the push goes past LimiteXPosTraversa, the rail is clamped there. Then,
                    // from this rail back to rail 2, each left neighbour that overlaps is moved
                    // left to end just before the clearance of the rail that follows it. This can
                    // also move rails inside the placed group.
                    if (ActTraversa.PosX > ActTraversa.LimiteXPosTraversa)
                    {
                        ActTraversa.PosX = ActTraversa.LimiteXPosTraversa;
                        for (int ii0 = ii; ii0 >= 2; ii0 = checked(ii0 + -1))
                            if (Conversions.ToDouble(NewLateBinding.LateGet(myPiano.cTraverse[ii0], null, "PosX", new object[0], null, null, null)) < Conversions.ToDouble(Operators.AddObject(checked(Operators.AddObject(Operators.AddObject(NewLateBinding.LateGet(myPiano.cTraverse[ii0 - 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii0 - 1], null, "DimxRail", new object[0], null, null, null)), NewLateBinding.LateGet(myPiano.cTraverse[ii0 - 1], null, "IngombroXPos", new object[0], null, null, null))), NewLateBinding.LateGet(myPiano.cTraverse[ii0], null, "IngombroXNeg", new object[0], null, null, null))))
                                NewLateBinding.LateSetComplex(myPiano.cTraverse[checked(ii0 - 1)], null, "PosX",
                                                              new object[]
                                                              {
                                                                  Operators.SubtractObject(checked(Operators.SubtractObject(Operators.SubtractObject(NewLateBinding.LateGet(myPiano.cTraverse[ii0], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii0 - 1], null, "DimxRail", new object[0], null, null, null)), NewLateBinding.LateGet(myPiano.cTraverse[ii0 - 1], null, "IngombroXPos", new object[0], null, null, null))), NewLateBinding.LateGet(myPiano.cTraverse[ii0], null, "IngombroXNeg", new object[0], null, null, null))
                                                              }, null, null, false, true);
                    }
                }

                SpaziLibt = 0.0;
            }
        }
        else
        {
            // Rotated: the rails before the group, from iTraversa down to 1, are reset and
            // unplaced, then walked right to left so that each clears the rail after it. When
            // iTraversa is 0, both loops are empty and no rail is moved.
            for (int ii = iTraversa; ii >= 1; ii = checked(ii + -1))
            {
                ActTraversa = (clTraversa)myPiano.cTraverse[ii];
                ActTraversa.PosX = mCompilatore.Position.Rails[checked(ActTraversa.Numero - 1)].XRail;
                ActTraversa.bPiazzata = false;
            }

            for (int ii = iTraversa; ii >= 1; ii = checked(ii + -1))
            {
                ActTraversa = (clTraversa)myPiano.cTraverse[ii];
                // A rail that, with SpaziLibt added, overruns its right neighbour's clearance is
                // moved left. With the neighbour at 1000, its IngombroXNeg 15, own IngombroXPos
                // 20, width 80 and SpaziLibt 50, the limit is 965, and the rail moves to 1000 - 15
                // - 20 - 80 - 50 = 835.
                if (Conversions.ToDouble(Operators.AddObject(Operators.AddObject(ActTraversa.PosX, ActTraversa.DimxRail), SpaziLibt)) >
                    Conversions.ToDouble(Operators.SubtractObject(Operators.SubtractObject(NewLateBinding.LateGet(myPiano.cTraverse[ii + 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii + 1], null, "IngombroXNeg", new object[0], null, null, null)), ActTraversa.IngombroXPos)))
                {
                    ActTraversa.PosX = Conversions.ToDouble(Operators.SubtractObject(Operators.SubtractObject(Operators.SubtractObject(Operators.SubtractObject(NewLateBinding.LateGet(myPiano.cTraverse[ii + 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii + 1], null, "IngombroXNeg", new object[0], null, null, null)), ActTraversa.IngombroXPos), ActTraversa.DimxRail), SpaziLibt));
                    // Below LimiteXNegTraversa the rail is clamped. Then, from this rail up to the
                    // second-to-last, any rail whose end passes its right neighbour's left
                    // clearance plus its own right clearance has its PosX set so that it ends
                    // exactly at that limit.
                    if (ActTraversa.PosX < ActTraversa.LimiteXNegTraversa)
                    {
                        ActTraversa.PosX = ActTraversa.LimiteXNegTraversa;
                        int ii0 = ii;
                        int iii = checked(myPiano.cTraverse.Count - 1);
                        for (int ii1 = ii0; ii1 <= iii; ii1 = checked(ii1 + 1))
                            if (Conversions.ToDouble(Operators.AddObject(NewLateBinding.LateGet(myPiano.cTraverse[ii1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii1], null, "DimxRail", new object[0], null, null, null))) >
                                Conversions.ToDouble(Operators.SubtractObject(Operators.SubtractObject(NewLateBinding.LateGet(myPiano.cTraverse[ii1 + 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii1 + 1], null, "IngombroXneg", new object[0], null, null, null)), NewLateBinding.LateGet(myPiano.cTraverse[ii1], null, "IngombroXpos", new object[0], null, null, null))))
                                NewLateBinding.LateSetComplex(myPiano.cTraverse[ii1], null, "PosX",
                                                              new object[]
                                                              {
                                                                  Operators.SubtractObject(checked(Operators.SubtractObject(Operators.SubtractObject(NewLateBinding.LateGet(myPiano.cTraverse[ii1 + 1], null, "PosX", new object[0], null, null, null), NewLateBinding.LateGet(myPiano.cTraverse[ii1 + 1], null, "IngombroXneg", new object[0], null, null, null)), NewLateBinding.LateGet(myPiano.cTraverse[ii1], null, "IngombroXpos", new object[0], null, null, null))), NewLateBinding.LateGet(myPiano.cTraverse[ii1], null, "DimxRail", new object[0], null, null, null))
                                                              }, null, null, false, true);
                    }
                }

                SpaziLibt = 0.0;
            }
        }

        // The same instance that was passed in is returned, updated in place. Setting the
        // parameter to null has no effect on the caller's reference.
        var GeneraPosizione = myPiano;
        myPiano = null;
        return GeneraPosizione;
    }

    /// <summary>
    /// Retests one rail where it stands. IdTraversa is a 1-based position in cTraverse. Every
    /// suction cup on that rail is marked valid for the plan, the zone collection is emptied, and
    /// TestaTraversa runs at the current PosX. The test result is not used, and the same myPiano
    /// instance is returned.
    /// </summary>
    private static cPiano GeneraPosizioneVentose(cPiano myPiano, int IdTraversa)
    {
        cPiano GeneraPosizioneVentose = null;
        clTraversa ActTraversa = (clTraversa)myPiano.cTraverse[IdTraversa];
        foreach (clVentosa Vent in ActTraversa.cVentose)
            Vent.bValidaPerPiano = true;
        ActTraversa.cZone = new Collection();
        int TestRes = checked((int)ActTraversa.TestaTraversa(ActTraversa.PosX, false));
        GeneraPosizioneVentose = myPiano;
        return GeneraPosizioneVentose;
    }

    /// <summary>
    /// Chooses the placement mode. When mGlobals.bSoloVentose is set, only rail IdTraversa is
    /// retested. Otherwise a full search runs when a current piece exists. The result is null when
    /// bSoloVentose is false and CaratPezzo is null.
    /// </summary>
    public static cPiano Posiziona(cPiano myPiano, int IdTraversa = 0)
    {
        cPiano Posiziona = null;
        if (mGlobals.bSoloVentose)
            Posiziona = GeneraPosizioneVentose(myPiano, IdTraversa);
        else if (mGlobals.CaratPezzo is not null)
            Posiziona = GeneraPosizione(myPiano);
        return Posiziona;
    }

    /// <summary>
    /// Bench Y size used for drawing: yBenchSize when either router-table flag is set (both are
    /// read, since | does not short-circuit), otherwise the Height of the first rail parameter set.
    /// It sets the bitmap height and the downward Y shift applied when YField is 1.
    /// </summary>
    public static double OttieniDimensioneYPiano()
    {
        return mGlobals.RailsPars.GlobalBenchParameters.RouterTable_SA | mGlobals.RailsPars.GlobalBenchParameters.RouterTable_TR
            ? mGlobals.RailsPars.GlobalBenchParameters.yBenchSize
            : mGlobals.RailsPars.RailsParameters[0].Height;
    }

    /// <summary>
    /// Nothing is drawn when GenList is null, and Image keeps its previous bitmap. Otherwise a new
    /// 32-bit ARGB bitmap is created, cleared to white, and used by every drawing call that
    /// follows.
    /// </summary>
    public static void DisegnaBase(List<RalneVo.FictitiousFields.v2.FieldsData> Areas, ref RalneVo.ProgList.v2.ProgList GenList, ArrayList MxPezzo,
                                   Dictionary<RalneVo.Elaborator.v2.RecMxPezzoOut, FiveAxisWork> FiveAxWorks)
    {
        int index = 0;
        RalneVo.ProgList.v2.RowData ListRow = null;
        clCaratteristichePosizione myCaratt = null;
        if (GenList is not null)
        {
            // The width is the gap between the OffSetX of the M and N fields of the first machine
            // field set. For example, M at 3000 and N at 200 give 2800 before gInt converts it to
            // an integer size.
            double BantWidth = mGlobals.mDataParMachinePar.Fields[0].MField.OffSetX - mGlobals.mDataParMachinePar.Fields[0].NField.OffSetX;
            double BantHeight = OttieniDimensioneYPiano();
            Image = new Bitmap(mGlobals.gInt(BantWidth), mGlobals.gInt(BantHeight), PixelFormat.Format32bppArgb);
            var g = Graphics.FromImage(Image);
            g.Clear(Color.White);
            g.Dispose();
            g = null;
            int ind = 0;
            // With at least one row, CollCaratt is rebuilt from the rows that are neither lists
            // nor children and whose first cell converts to true. Each entry is keyed by the row
            // index as a string, and Collection.Add throws on a repeated key. With no rows, the
            // white bitmap stays and mGlobals.myBitmap is not replaced.
            if (GenList.Rows.Count > 0)
            {
                mGlobals.CollCaratt = new Collection();
                foreach (RalneVo.ProgList.v2.RowData ListRow0 in GenList.Rows)
                {
                    ListRow = ListRow0;
                    if (!ListRow.islist & !ListRow.isChild && Conversions.ToBoolean(ListRow.cells[0].value))
                    {
                        index = checked(index + 1);
                        myCaratt = new clCaratteristichePosizione();
                        // Areas is indexed by ind, which advances for every row, selected or not,
                        // so Areas must line up with GenList.Rows by position. This call also sets
                        // global flags and can unlock rails, so the order of the rows affects the
                        // final state.
                        DefinisciCaratteristichePiano(Areas[ind], ListRow, ref GenList, ref myCaratt);
                        mGlobals.CollCaratt.Add(myCaratt, Conversions.ToString(ListRow.index));
                        myCaratt = null;
                    }

                    ind = checked(ind + 1);
                }

                // The pieces are drawn only after every row's characteristics are in CollCaratt,
                // because DisegnaPieceBin takes them in order for each piece-start record.
                // BitmapManager then wraps the finished bitmap.
                DisegnaPieceBin(MxPezzo, FiveAxWorks, ref mGlobals.CollCaratt);
                mGlobals.myBitmap = new Bratelix.Algoritmic.v2.BitmapManager((Bitmap)Image);
            }
        }
    }

    /// <summary>
    /// Fills myCaratt from one list row and its area, sets the global piece-position flags, and
    /// clears the X lock on chosen rails of the machine plan. SimilFields is parsed as an ExeField
    /// member name, so a name outside that enum makes Enum.Parse throw. The value is converted to
    /// short before the cast back to ExeField.
    /// </summary>
    private static void DefinisciCaratteristichePiano(RalneVo.FictitiousFields.v2.FieldsData Area, RalneVo.ProgList.v2.RowData ListRow, ref RalneVo.ProgList.v2.ProgList GenList, ref clCaratteristichePosizione myCaratt)
    {
        myCaratt.Area = (RalneVo.MacTecno.v2.ExeField)Conversions.ToShort(Enum.Parse(typeof(RalneVo.MacTecno.v2.ExeField), Area.SimilFields));
        myCaratt.IdRow = ListRow.index;
        // The offsets and the file name come from the row cells whose column numbers
        // ListerStructure returns for OFFSET X, OFFSET Y and NAME. A cell that does not convert
        // makes the Conversions call throw.
        myCaratt.OffsetXLista = Conversions.ToDouble(ListRow.cells[mGlobals.ListerStructure.GetColumnNumber("OFFSET X")].value);
        myCaratt.OffsetYLista = Conversions.ToDouble(ListRow.cells[mGlobals.ListerStructure.GetColumnNumber("OFFSET Y")].value);
        myCaratt.FileName = Conversions.ToString(ListRow.cells[mGlobals.ListerStructure.GetColumnNumber("NAME")].value);
        // string.Contains is case-sensitive, so a lowercase bis suffix never matches the capital S
        // test below. _1 is set by any 1 anywhere in the name.
        bool _bis = false;
        if (Area.SimilFields.ToString().Contains("bis"))
            _bis = true;
        bool _1 = false;
        if (Area.SimilFields.ToString().Contains("1"))
            _1 = true;
        // Reference corner: names containing N, S or T use 1, or 4 when PullingReferences is set;
        // all other names use 2, or 3 with PullingReferences.
        if (Area.SimilFields.Contains("N") | Area.SimilFields.Contains("S") | Area.SimilFields.Contains("T"))
        {
            if (!Area.PullingReferences)
                myCaratt.iSpigoloRiferimento = 1;
            else
                myCaratt.iSpigoloRiferimento = 4;
        }
        else if (!Area.PullingReferences)
            myCaratt.iSpigoloRiferimento = 2;
        else
            myCaratt.iSpigoloRiferimento = 3;
        // Letters are tested in the order S, N, A, T, R, M, and only the first match sets flags. S
        // sets bPezzoInS2 only with bis. N sets bPezzoInA, plus bPezzoInS2 with bis. A sets
        // bPezzoInA, plus A2. T sets bPezzoInT, plus T2. R sets bPezzoInT, plus R2. M sets only
        // bPezzoInR2, and only with bis.
        if (Area.SimilFields.ToString().Contains("S"))
        {
            if (_bis)
                mGlobals.bPezzoInS2 = true;
        }
        else if (Area.SimilFields.ToString().Contains("N"))
        {
            mGlobals.bPezzoInA = true;
            if (_bis)
                mGlobals.bPezzoInS2 = true;
        }
        else if (Area.SimilFields.ToString().Contains("A"))
        {
            mGlobals.bPezzoInA = true;
            if (_bis)
                mGlobals.bPezzoInA2 = true;
        }
        else if (Area.SimilFields.ToString().Contains("T"))
        {
            mGlobals.bPezzoInT = true;
            if (_bis)
                mGlobals.bPezzoInT2 = true;
        }
        else if (Area.SimilFields.ToString().Contains("R"))
        {
            mGlobals.bPezzoInT = true;
            if (_bis)
                mGlobals.bPezzoInR2 = true;
        }
        else if (Area.SimilFields.ToString().Contains("M"))
        {
            if (_bis)
                mGlobals.bPezzoInR2 = true;
        }

        // A 1 in the name sets the _1 flags, again by first matching letter, this time in the
        // order N, M, S, A, T, R. N and M set S_1 and R_1; S sets S_1; A sets S_1 and A_1; T sets
        // T_1 and R_1; R sets R_1. This method only sets these flags to true and does not clear
        // them.
        if (Area.SimilFields.ToString().Contains("N") & _1)
        {
            mGlobals.bPezzoInS_1 = true;
            mGlobals.bPezzoInR_1 = true;
        }
        else if (Area.SimilFields.ToString().Contains("M") & _1)
        {
            mGlobals.bPezzoInS_1 = true;
            mGlobals.bPezzoInR_1 = true;
        }
        else if (Area.SimilFields.ToString().Contains("S") & _1)
            mGlobals.bPezzoInS_1 = true;
        else if (Area.SimilFields.ToString().Contains("A") & _1)
        {
            mGlobals.bPezzoInS_1 = true;
            mGlobals.bPezzoInA_1 = true;
        }
        else if (Area.SimilFields.ToString().Contains("T") & _1)
        {
            mGlobals.bPezzoInT_1 = true;
            mGlobals.bPezzoInR_1 = true;
        }
        else if (Area.SimilFields.ToString().Contains("R") & _1)
            mGlobals.bPezzoInR_1 = true;
        // After mCaricaBaseList has processed the list, chosen rails lose their X lock when the
        // matching flags are false. Rail 1 is unlocked without S2, rail RailsNumber_SA without A
        // or A2, rail RailsNumber_SA + 1 without T or T2, and the last rail without R2. Each
        // bBloccataInX is read through late binding, and both operands of AndObject are always
        // evaluated.
        mCompilatore.mCaricaBaseList(ref GenList);
        if (Conversions.ToBoolean(Operators.AndObject(!mGlobals.bPezzoInS2, NewLateBinding.LateGet(mGlobals.PianoMacchina.cTraverse[1], null, "bBloccataInX", new object[0], null, null, null))))
            NewLateBinding.LateSetComplex(mGlobals.PianoMacchina.cTraverse[1], null, "bBloccataInX", new object[] { false }, null, null, false, true);
        if (Conversions.ToBoolean(Operators.AndObject(!mGlobals.bPezzoInA & !mGlobals.bPezzoInA2, NewLateBinding.LateGet(mGlobals.PianoMacchina.cTraverse[(int)mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA], null, "bBloccataInX", new object[0], null, null, null))))
            NewLateBinding.LateSetComplex(mGlobals.PianoMacchina.cTraverse[(int)mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA], null, "bBloccataInX", new object[] { false }, null, null, false, true);
        if (Conversions.ToBoolean(Operators.AndObject(!mGlobals.bPezzoInT & !mGlobals.bPezzoInT2, NewLateBinding.LateGet(mGlobals.PianoMacchina.cTraverse[checked(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + 1)], null, "bBloccataInX", new object[0], null, null, null))))
            NewLateBinding.LateSetComplex(mGlobals.PianoMacchina.cTraverse[checked(mGlobals.RailsPars.GlobalBenchParameters.RailsNumber_SA + 1)], null, "bBloccataInX", new object[] { false }, null, null, false, true);
        if (Conversions.ToBoolean(Operators.AndObject(!mGlobals.bPezzoInR2, NewLateBinding.LateGet(mGlobals.PianoMacchina.cTraverse[mGlobals.PianoMacchina.cTraverse.Count], null, "bBloccataInX", new object[0], null, null, null))))
            NewLateBinding.LateSetComplex(mGlobals.PianoMacchina.cTraverse[mGlobals.PianoMacchina.cTraverse.Count], null, "bBloccataInX", new object[] { false }, null, null, false, true);
    }

    /// <summary>
    /// Reads the machining records in order and draws each onto Image according to its CodOp. A
    /// CodOp 1 record starts the next piece from CollPezzi and makes it mGlobals.CaratPezzo; later
    /// records are drawn against it. Locals declared outside the loop carry state between records:
    /// the face in use, its X/Y offsets, the last tool position dXPod/dYPod, ProtCorr, and the
    /// CorrRoutSetup2/3 flags that decide whether the next segment is drawn.
    /// </summary>
    private static void DisegnaPieceBin(ArrayList MxPezzo, Dictionary<RalneVo.Elaborator.v2.RecMxPezzoOut, FiveAxisWork> FiveAxWorks, ref Collection CollPezzi)
    {
        bool ProtCorr = default, CorrRoutSetup2 = default, CorrRoutSetup3 = default;
        double XRef = default, ZRef = default;
        double dYPod = default, dXPod = default;
        int SPNod_Faccia = default;
        double Offset_X = default, Offset_Y = default;
        int MOVE_qI = default, MOVE_qJ = default, MOVE_qK = default, MOVE_qRe = default, MOVE_qRu = default, MOVE_gDouble2 = default, MOVE_gDouble3 = default, MOVE_gDouble4 = default, MOVE_gDouble5 = default;
        int ItM = 0;
        int ItFaccia = default;
        Pen PenBlack = new(Color.Black);
        var g = Graphics.FromImage(Image);
        // The nesting bounds start at their extreme values, so the first point measured with
        // ChecKMeasures replaces both the minimum and the maximum.
        mGlobals.XMinNesting = double.MaxValue;
        mGlobals.YMinNesting = double.MaxValue;
        mGlobals.XMaxNesting = double.MinValue;
        mGlobals.YMaxNesting = double.MinValue;

        foreach (RalneVo.Elaborator.v2.RecMxPezzoOut MxRec in MxPezzo)
        {
            long dSubOp = MxRec.CodOp;
            if (dSubOp == 1L)
            {
                ItM = checked(ItM + 1);
                // If there are more piece-start records than prepared characteristics, the method
                // returns at once and the remaining records are not drawn.
                if (ItM > CollPezzi.Count)
                    return;
                mGlobals.CaratPezzo = (clCaratteristichePosizione)CollPezzi[ItM];
                // qRe and qLav give the area offsets. Gint2 sets Outfit for every tool lookup
                // until the next piece starts.
                mGlobals.CaratPezzo.OffsetXArea = MxRec.qRe;
                mGlobals.CaratPezzo.OffsetYArea = MxRec.qLav;
                Outfit = (float)MxRec.Gint2;
                mGlobals.CaratPezzo.L = MxRec.qX;
                mGlobals.CaratPezzo.H = MxRec.qY;
                mGlobals.CaratPezzo.S = MxRec.qZ;
                mGlobals.CaratPezzo.OffsetXProgrammato = MxRec.qI;
                mGlobals.CaratPezzo.OffsetYProgrammato = MxRec.qJ;
                mGlobals.CaratPezzo.OffsetZProgrammato = MxRec.qK;
                // A Linea value other than 1 marks the piece as mirrored.
                mGlobals.CaratPezzo.bIsMirror = Conversions.ToBoolean(Interaction.IIf(MxRec.Linea == 1L, false, true));
                // X extent by area and mirroring. For S, T or N unmirrored, the start is qRe + qI
                // and the end is the start plus qX, so qRe 1000, qI 50 and qX 600 give 1050 to
                // 1650. Mirrored, 1050 becomes the end, the start is 450, and OffsetXArea drops by
                // qX to 400. Other areas measure leftward from qRe: mirrored, the end is qRe - qI;
                // unmirrored, the start is there and OffsetXArea grows by qX.
                if (mGlobals.CaratPezzo.Area.ToString().Contains("S") | mGlobals.CaratPezzo.Area.ToString().Contains("T") | mGlobals.CaratPezzo.Area.ToString().Contains("N"))
                {
                    if (!mGlobals.CaratPezzo.bIsMirror)
                    {
                        mGlobals.CaratPezzo.dStartX = MxRec.qRe + MxRec.qI;
                        mGlobals.CaratPezzo.dEndX = MxRec.qRe + MxRec.qX + MxRec.qI;
                    }
                    else
                    {
                        mGlobals.CaratPezzo.dEndX = MxRec.qRe + MxRec.qI;
                        mGlobals.CaratPezzo.dStartX = MxRec.qRe + MxRec.qI - MxRec.qX;
                        mGlobals.CaratPezzo.OffsetXArea = mGlobals.CaratPezzo.OffsetXArea - MxRec.qX;
                    }
                }
                else if (mGlobals.CaratPezzo.bIsMirror)
                {
                    mGlobals.CaratPezzo.dEndX = MxRec.qRe - MxRec.qI;
                    mGlobals.CaratPezzo.dStartX = MxRec.qRe - MxRec.qX - MxRec.qI;
                }
                else
                {
                    mGlobals.CaratPezzo.dStartX = MxRec.qRe - MxRec.qI;
                    mGlobals.CaratPezzo.dEndX = MxRec.qRe - MxRec.qI + MxRec.qX;
                    mGlobals.CaratPezzo.OffsetXArea = mGlobals.CaratPezzo.OffsetXArea + MxRec.qX;
                }

                // For YField 1, the programmed Y offset is moved down by the bench Y size from
                // OttieniDimensioneYPiano.
                if (mGlobals.PianoMacchina.YField == 1)
                {
                    mGlobals.CaratPezzo.OffsetYProgrammato = mGlobals.CaratPezzo.OffsetYProgrammato - OttieniDimensioneYPiano();
                    if (mGlobals.CaratPezzo.OffsetYArea != 0.0 & mGlobals.PianoMacchina.YField == 0)
                        foreach (clTraversa ieTr in mGlobals.PianoMacchina.cTraverse)
                            ieTr.LimiteYPosVentosa = -ieTr.dOffsetY2;
                }

                // Y runs downward from the start: OffsetYArea 0, qJ 800 and qY 500 give a start of
                // 800 and an end of 300. With YField 1 the two are swapped and both moved down by
                // the bench Y size, so with 1500 the start becomes -1200 and the end -700.
                mGlobals.CaratPezzo.dStartY = mGlobals.CaratPezzo.OffsetYArea + MxRec.qJ;
                mGlobals.CaratPezzo.dEndY = mGlobals.CaratPezzo.dStartY - MxRec.qY;
                if (mGlobals.PianoMacchina.YField == 1)
                {
                    double tmpStart, tmpEnd;
                    tmpStart = mGlobals.CaratPezzo.dStartY;
                    tmpEnd = mGlobals.CaratPezzo.dEndY;
                    mGlobals.CaratPezzo.dStartY = tmpEnd - OttieniDimensioneYPiano();
                    mGlobals.CaratPezzo.dEndY = tmpStart - OttieniDimensioneYPiano();
                }

                mGlobals.CaratPezzo.DimPanX = MxRec.qX;
                mGlobals.CaratPezzo.DimPanY = MxRec.qY;
                mGlobals.CaratPezzo.DimPanZ = MxRec.qZ;
                // Each new piece draws its outline and restarts the face table with a single
                // entry, so face data from an earlier piece is not reused.
                SistemaMattonelle();
                mGlobals.mFaccie = new mGlobals.myFaccieFittizzie[1];
                ItFaccia = 0;
            }
            else if (dSubOp == 2L)
            {
                // A face record grows the face table until it reaches index Faccia - 1. ItFaccia
                // ends as the larger of itself and Faccia - 1; from 0 with Faccia 4, the first
                // test gives 1 and the second gives 3. CopyArray keeps the existing entries while
                // resizing.
                if (checked(MxRec.Faccia - 1) > ItFaccia)
                    ItFaccia = checked(ItFaccia + 1);
                if (ItFaccia < checked(MxRec.Faccia - 1))
                    ItFaccia = checked(MxRec.Faccia - 1);
                mGlobals.mFaccie = (mGlobals.myFaccieFittizzie[])Utils.CopyArray(mGlobals.mFaccie, new mGlobals.myFaccieFittizzie[checked(ItFaccia + 1)]);
                mGlobals.mFaccie[ItFaccia].DimX = MxRec.qX;
                mGlobals.mFaccie[ItFaccia].DimY = MxRec.qY;
                mGlobals.mFaccie[ItFaccia].X = MxRec.qRe;
                mGlobals.mFaccie[ItFaccia].Y = MxRec.qJ;
                mGlobals.mFaccie[ItFaccia].z = MxRec.qRu;
            }
            else if (dSubOp == 81L)
            {
                ProtCorr = false;
                SPNod_Faccia = MxRec.Faccia;
                Offset_X = 0.0;
                Offset_Y = 0.0;

                // When qI, qJ, qK, qRe, qRu and the gDouble fields match this pattern, a face
                // number above 6 is looked up in mFaccie at Faccia - 5; Faccia 7, for example,
                // reads entry 2. If that entry's z equals the piece thickness, its X and Y become
                // offsets, and the work is drawn as face 1.
                if (((-(MxRec.qI == 1.0 ? 1 : 0) | checked((long)Math.Round(MxRec.qI))) & -(MxRec.qJ == 0.0 ? 1 : 0) & -(MxRec.qK == 0.0 ? 1 : 0)) != 0L && MxRec.qRe == 0.0 & MxRec.qRu == 1.0 & MxRec.gDouble2 == 0.0 && MxRec.gDouble3 == 0.0 & MxRec.gDouble4 == 0.0 & MxRec.gDouble4 == 0.0)
                {
                    if (SPNod_Faccia is > 6)
                    {
                        if (mGlobals.mFaccie[checked(SPNod_Faccia - 5)].z == mGlobals.CaratPezzo.DimPanZ)
                        {
                            Offset_X = mGlobals.mFaccie[checked(SPNod_Faccia - 5)].X;
                            Offset_Y = mGlobals.mFaccie[checked(SPNod_Faccia - 5)].Y;
                            SPNod_Faccia = 1;
                        }
                    }
                    else
                    {
                        Offset_X = 0.0;
                        Offset_Y = 0.0;
                    }
                }

                // Face 1 holes are drawn only when DimPanZ + qK is at or below 0; for example, a
                // thickness of 18 with qK -20 gives -2. T[0] is the reference tool, and T[1] to
                // T[3] carry the tool selection passed as M1 to M3.
                if (SPNod_Faccia == 1)
                {
                    if (mGlobals.CaratPezzo.DimPanZ + MxRec.qK <= 0.0)
                        DisegnaForatura(g, PenBlack, MxRec.T[0], MxRec.qI + Offset_X, MxRec.qJ + Offset_Y, MxRec.T[1], MxRec.T[2],
                                        MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                }
                else if (SPNod_Faccia == 3)
                {
                    if (MxRec.qJ - MxRec.Diametro / 2.0 <= 0.0)
                        DisegnaForaturaF3(g, PenBlack, MxRec.T[0], MxRec.qI + Offset_X, -MxRec.qK + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                    if (MxRec.qJ - mRichiediIngombroZ(MxRec.T[0], Outfit) <= 0.0)
                        DisegnaForaturaF3I(g, PenBlack, MxRec.T[0], MxRec.qI + Offset_X, -MxRec.qK + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                }
                else if (SPNod_Faccia == 4)
                {
                    if (MxRec.qJ - MxRec.Diametro / 2.0 <= 0.0)
                        DisegnaForaturaF4(g, PenBlack, MxRec.T[0], mGlobals.CaratPezzo.L + MxRec.qK + Offset_X, MxRec.qI + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                    if (MxRec.qJ - mRichiediIngombroZ(MxRec.T[0], Outfit) <= 0.0)
                        DisegnaForaturaF4I(g, PenBlack, MxRec.T[0], mGlobals.CaratPezzo.L + MxRec.qK + Offset_X, MxRec.qI + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                }
                else if (SPNod_Faccia == 5)
                {
                    if (MxRec.qJ - MxRec.Diametro / 2.0 <= 0.0)
                        DisegnaForaturaF5(g, PenBlack, MxRec.T[0], MxRec.qI + Offset_X, mGlobals.CaratPezzo.H + MxRec.qK + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                    if (MxRec.qJ - mRichiediIngombroZ(MxRec.T[0], Outfit) <= 0.0)
                        DisegnaForaturaF5I(g, PenBlack, MxRec.T[0], MxRec.qI + Offset_X, mGlobals.CaratPezzo.H + MxRec.qK + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                }
                else if (SPNod_Faccia == 6)
                {
                    if (MxRec.qJ - MxRec.Diametro / 2.0 <= 0.0)
                        DisegnaForaturaF6(g, PenBlack, MxRec.T[0], -MxRec.qK + Offset_X, MxRec.qI + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                    if (MxRec.qJ - mRichiediIngombroZ(MxRec.T[0], Outfit) <= 0.0)
                        DisegnaForaturaF6I(g, PenBlack, MxRec.T[0], -MxRec.qK + Offset_X, MxRec.qI + Offset_Y, MxRec.T[1], MxRec.T[2], MxRec.T[3], mGlobals.CaratPezzo.bIsMirror);
                }
            }
            else if (dSubOp == 102L)
            {
                // Only records with Linea 74 or 75 are used. They store the pod position, with X
                // measured from the piece start and Y negated, and M3 as the X opening movement
                // (74) or the Y opening movement (75).
                if (MxRec.Linea == 74L | MxRec.Linea == 75L)
                {
                    double XPosition = MxRec.qI + mGlobals.CaratPezzo.dStartX;
                    double YPosition = -(MxRec.qJ + mGlobals.CaratPezzo.dStartY);
                    mGlobals.CaratPezzo.MovingRapidFound = true;
                    mGlobals.CaratPezzo.PodPositionX = XPosition;
                    mGlobals.CaratPezzo.PodPositionY = YPosition;
                    if (MxRec.Linea == 74L)
                        mGlobals.CaratPezzo.OpeningXMovement = MxRec.M3;
                    else
                        mGlobals.CaratPezzo.OpeningYMovement = MxRec.M3;
                }
            }
            else if (dSubOp is 89L or 91L)
            {
                ProtCorr = false;
                SPNod_Faccia = MxRec.Faccia;
                Offset_X = 0.0;
                Offset_Y = 0.0;
                // SfridoGTest is set when all nine fields are zero. In that case the MOVE_ values
                // are not recomputed and keep the rounded values from the last record that set
                // them, or 0 if none has.
                bool SfridoGTest = false;
                if (MxRec.qI == 0.0 & MxRec.qJ == 0.0 & MxRec.qK == 0.0 && MxRec.qRe == 0.0 & MxRec.qRu == 0.0 & MxRec.gDouble2 == 0.0 && MxRec.gDouble3 == 0.0 & MxRec.gDouble4 == 0.0 & MxRec.gDouble5 == 0.0)
                    SfridoGTest = true;
                if (SfridoGTest == false)
                {
                    MOVE_qI = checked((int)Math.Round(MxRec.qI));
                    MOVE_qJ = checked((int)Math.Round(MxRec.qJ));
                    MOVE_qK = checked((int)Math.Round(MxRec.qK));
                    MOVE_qRe = checked((int)Math.Round(MxRec.qRe));
                    MOVE_qRu = checked((int)Math.Round(MxRec.qRu));
                    MOVE_gDouble2 = checked((int)Math.Round(MxRec.gDouble2));
                    MOVE_gDouble3 = checked((int)Math.Round(MxRec.gDouble3));
                    MOVE_gDouble4 = checked((int)Math.Round(MxRec.gDouble4));
                    MOVE_gDouble5 = checked((int)Math.Round(MxRec.gDouble5));
                }

                // Same face-redirection rule as for CodOp 81, but tested on the rounded MOVE_
                // values, so fields within 0.5 of the expected integers also match.
                if (MOVE_qI == 1 & MOVE_qJ == 0 & MOVE_qK == 0 && MOVE_qRe == 0 & MOVE_qRu == 1 & MOVE_gDouble2 == 0 && MOVE_gDouble3 == 0 & MOVE_gDouble4 == 0 & MOVE_gDouble5 == 1)
                {
                    if (SPNod_Faccia is > 6)
                    {
                        if (mGlobals.mFaccie[checked(SPNod_Faccia - 5)].z == mGlobals.CaratPezzo.DimPanZ)
                        {
                            Offset_X = mGlobals.mFaccie[checked(SPNod_Faccia - 5)].X;
                            Offset_Y = mGlobals.mFaccie[checked(SPNod_Faccia - 5)].Y;
                            SPNod_Faccia = 1;
                        }
                    }
                    else
                    {
                        Offset_X = 0.0;
                        Offset_Y = 0.0;
                    }
                }

                // On face 1, a qB of exactly 90 with a ProtectiveCorrector spindle sets ProtCorr.
                // This suppresses drawing for this record and for the 2450, 2412 and 2413 face-1
                // segments that follow, until the next 81, 89/91 or 95 record resets it.
                if (SPNod_Faccia == 1 & MxRec.qB == 90.0 & mGlobals.WoodTech.ParCorrector[0].Spindle[MxRec.T[9]].SpindleType == RalneVo.Tecno.v2.ElectroSpindleType.ProtectiveCorrector)
                    ProtCorr = true;
                if (SPNod_Faccia == 1 & !ProtCorr)
                {
                    // The pen width is the tool diameter plus twice dDistRouting rounded to an
                    // integer; for example, diameter 20 with dDistRouting 2.4 gives 20 + 5 = 25.
                    // The width stays on the shared pen for the segments drawn after this record.
                    PenBlack.Width = (float)(mRichiediDiametro(MxRec.T[0], Outfit) + checked((int)Math.Round(mGlobals.myPars.dDistRouting * 2.0)));
                    // The start is drawn, and CorrRoutSetup2 set, only when the thickness plus
                    // gDouble9 minus mRichiediIngombroFresa is at or below 0. dXPod and dYPod
                    // record the start either way, so the next segment begins here.
                    if (mGlobals.CaratPezzo.DimPanZ + MxRec.gDouble9 - mRichiediIngombroFresa(MxRec.T[0], Outfit) <= 0.0)
                    {
                        CorrRoutSetup2 = true;
                        DisegnaSetup(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, MxRec.qUsp + Offset_Y, false);
                    }
                    else
                        CorrRoutSetup2 = false;
                    dXPod = MxRec.rf;
                    dYPod = MxRec.qUsp;
                }
                else if (SPNod_Faccia == 3)
                {
                    // Side faces compare qUsp with half the tool diameter for the body
                    // (CorrRoutSetup2) and with mRichiediIngombroZ for the clearance
                    // (CorrRoutSetup3), using a strict less-than. Each face maps rf and gDouble9
                    // as the CodOp 81 branch maps qI and qK, and the pod position is stored in the
                    // same mapped form.
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                    {
                        CorrRoutSetup2 = true;
                        DisegnaSetupF3(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, -MxRec.gDouble9 + Offset_Y);
                    }
                    else
                        CorrRoutSetup2 = false;
                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                    {
                        CorrRoutSetup3 = true;
                        DisegnaSetupF3I(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, -MxRec.gDouble9 + Offset_Y);
                    }
                    else
                        CorrRoutSetup3 = false;
                    dXPod = MxRec.rf;
                    dYPod = -MxRec.gDouble9;
                }
                else if (SPNod_Faccia == 4)
                {
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                    {
                        CorrRoutSetup2 = true;
                        DisegnaSetupF4(g, PenBlack, MxRec.T[0], mGlobals.CaratPezzo.L + MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }
                    else
                        CorrRoutSetup2 = false;
                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                    {
                        CorrRoutSetup3 = true;
                        DisegnaSetupF4I(g, PenBlack, MxRec.T[0], mGlobals.CaratPezzo.L + MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }
                    else
                        CorrRoutSetup3 = false;
                    dXPod = mGlobals.CaratPezzo.L + MxRec.gDouble9;
                    dYPod = MxRec.rf;
                }
                else if (SPNod_Faccia == 5)
                {
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                    {
                        CorrRoutSetup2 = true;
                        DisegnaSetupF5(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, mGlobals.CaratPezzo.H + MxRec.gDouble9 + Offset_Y);
                    }
                    else
                        CorrRoutSetup2 = false;
                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                    {
                        CorrRoutSetup3 = true;
                        DisegnaSetupF5I(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, mGlobals.CaratPezzo.H + MxRec.gDouble9 + Offset_Y);
                    }
                    else
                        CorrRoutSetup3 = false;
                    dXPod = MxRec.rf;
                    dYPod = mGlobals.CaratPezzo.H + MxRec.gDouble9;
                }
                else if (SPNod_Faccia == 6)
                {
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                    {
                        CorrRoutSetup2 = true;
                        DisegnaSetupF6(g, PenBlack, MxRec.T[0], -MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }
                    else
                        CorrRoutSetup2 = false;
                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                    {
                        CorrRoutSetup3 = true;
                        DisegnaSetupF6I(g, PenBlack, MxRec.T[0], -MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }
                    else
                        CorrRoutSetup3 = false;
                    dXPod = -MxRec.gDouble9;
                    dYPod = MxRec.rf;
                }
            }
            else if (dSubOp == 323L)
            {
                // Five-axis records are drawn only when FiveAxWorks holds a FiveAxisWork for this
                // record. A ProtectiveCorrector spindle draws with the flag true and no angle;
                // other spindles pass qB.
                if (FiveAxWorks is not null)
                {
                    FiveAxisWork FWork = null;
                    if (FiveAxWorks.TryGetValue(MxRec, out FWork))
                        if (mGlobals.WoodTech.ParCorrector[0].Spindle[MxRec.T[9]].SpindleType == RalneVo.Tecno.v2.ElectroSpindleType.ProtectiveCorrector)
                            FWork.DrawSpline(ref g, mGlobals.myPars.dDistRouting, true);
                        else
                            FWork.DrawSpline(ref g, mGlobals.myPars.dDistRouting, false, MxRec.qB);
                }
            }
            else if (dSubOp == 95L)
            {
                ProtCorr = false;
                SPNod_Faccia = MxRec.Faccia;
                Offset_X = 0.0;
                Offset_Y = 0.0;

                // CodOp 95 applies the face redirection above 6 without the field-pattern test
                // used for 81 and 89/91.
                if (SPNod_Faccia is > 6)
                {
                    if (mGlobals.mFaccie[checked(SPNod_Faccia - 5)].z == mGlobals.CaratPezzo.DimPanZ)
                    {
                        Offset_X = mGlobals.mFaccie[checked(SPNod_Faccia - 5)].X;
                        Offset_Y = mGlobals.mFaccie[checked(SPNod_Faccia - 5)].Y;
                        SPNod_Faccia = 1;
                    }
                }
                else
                {
                    Offset_X = 0.0;
                    Offset_Y = 0.0;
                }

                if (SPNod_Faccia == 1)
                {
                    // When T[0] is 85, the angles are recomputed. The vector (CSD(40) * 100, 0,
                    // -SND(40) * 100) is rotated by MatriceRotazione with -qB, 50 and gDouble12 +
                    // 180, and qB and gDouble12 are read back from the result. Because the code
                    // assigns to fields of the foreach variable, RecMxPezzoOut must be a reference
                    // type. These changes, and the qB change below, therefore stay in the record
                    // held by MxPezzo.
                    if (MxRec.T[0] == 85)
                    {
                        double RX, RY, RZ;
                        RX = mGlobals.CSD(40.0) * 100.0;
                        RY = 0.0;
                        RZ = -mGlobals.SND(40.0) * 100.0;
                        mGlobals.MatriceRotazione(ref RX, ref RY, ref RZ, -MxRec.qB, 50.0, MxRec.gDouble12 + 180.0);
                        MxRec.qB = mGlobals.ACS(-RZ / 100.0);
                        MxRec.gDouble12 = mGlobals.mGetAngle(RX, RY);
                    }

                    // qB becomes 90 minus itself. m0 is the lower of the two Z values obtained
                    // through mGetZLama from gDouble3 and gDouble5, each added to the thickness
                    // and rounded to one decimal.
                    MxRec.qB = 90.0 - MxRec.qB;
                    double m0 = Math.Round(mGlobals.CaratPezzo.DimPanZ + mGetZLama(MxRec.qB, MxRec.gDouble3), 1);
                    double m1 = Math.Round(mGlobals.CaratPezzo.DimPanZ + mGetZLama(MxRec.qB, MxRec.gDouble5), 1);
                    if (m1 < m0)
                        m0 = m1;
                    // When m0 is at or below 0, rad1 and rad2 are derived from qB, Diametro, the
                    // thickness S and m0. XRef and ZRef then point a distance rad2 along the angle
                    // gDouble12 + 180, with X negated when mirrored. The pen width becomes rad1
                    // plus twice dDistBlades rounded. Otherwise XRef, ZRef and the pen width keep
                    // their earlier values, and XRef and ZRef are 0 before any such record.
                    if (m0 <= 0.0)
                    {
                        CorrRoutSetup2 = true;
                        double rad1 = Math.Round(mGlobals.SND(MxRec.qB) * MxRec.Diametro, 5);
                        rad1 -= Math.Round(mGlobals.CSD(MxRec.qB) * m0, 5);
                        double rad2 = Math.Round(mGlobals.CSD(MxRec.qB) * Math.Abs(mGlobals.CaratPezzo.S - m0), 5);
                        ZRef = mGlobals.SND(MxRec.gDouble12 + 180.0) * rad2;
                        XRef = mGlobals.CSD(MxRec.gDouble12 + 180.0) * rad2;
                        if (mGlobals.CaratPezzo.bIsMirror)
                            XRef = -XRef;
                        PenBlack.Width = (float)(rad1 + checked((int)Math.Round(mGlobals.myPars.dDistBlades * 2.0)));
                    }
                    else
                        CorrRoutSetup2 = false;
                    // The pod start is gDouble1/gDouble2 moved by XRef/ZRef, with X subtracted
                    // when mirrored, so a following 2450 segment is measured from here.
                    if (mGlobals.CaratPezzo.bIsMirror)
                        dXPod = MxRec.gDouble1 - XRef;
                    else
                        dXPod = MxRec.gDouble1 + XRef;
                    dYPod = MxRec.gDouble2 + ZRef;
                }
            }
            else if (dSubOp == 250L)
            {
                // CodOp 250 uses the face kept from the previous record and handles faces 3 to 6
                // only. Face 3 draws at -qZ but stores -gDouble9 as the pod Y.
                switch (SPNod_Faccia)
                {
                    case 3:
                        {
                            if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            {
                                CorrRoutSetup2 = true;
                                DisegnaSetupF3(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, -MxRec.qZ + Offset_Y);
                            }
                            else
                                CorrRoutSetup2 = false;
                            if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            {
                                CorrRoutSetup3 = true;
                                DisegnaSetupF3I(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, -MxRec.qZ + Offset_Y);
                            }
                            else
                                CorrRoutSetup3 = false;
                            dXPod = MxRec.rf;
                            dYPod = -MxRec.gDouble9;
                            break;
                        }

                    case 4:
                        {
                            if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            {
                                CorrRoutSetup2 = true;
                                DisegnaSetupF4(g, PenBlack, MxRec.T[0], mGlobals.CaratPezzo.L + MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                            }
                            else
                                CorrRoutSetup2 = false;
                            if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            {
                                CorrRoutSetup3 = true;
                                DisegnaSetupF4I(g, PenBlack, MxRec.T[0], mGlobals.CaratPezzo.L + MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                            }
                            else
                                CorrRoutSetup3 = false;
                            dXPod = mGlobals.CaratPezzo.L + MxRec.gDouble9;
                            dYPod = MxRec.rf;
                            break;
                        }

                    case 5:
                        {
                            if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            {
                                CorrRoutSetup2 = true;
                                DisegnaSetupF5(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, mGlobals.CaratPezzo.H + MxRec.gDouble9 + Offset_Y);
                            }
                            else
                                CorrRoutSetup2 = false;
                            if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            {
                                CorrRoutSetup3 = true;
                                DisegnaSetupF5I(g, PenBlack, MxRec.T[0], MxRec.rf + Offset_X, mGlobals.CaratPezzo.H + MxRec.gDouble9 + Offset_Y);
                            }
                            else
                                CorrRoutSetup3 = false;
                            dXPod = MxRec.rf;
                            dYPod = mGlobals.CaratPezzo.H + MxRec.gDouble9;
                            break;
                        }

                    case 6:
                        {
                            if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            {
                                CorrRoutSetup2 = true;
                                DisegnaSetupF6(g, PenBlack, MxRec.T[0], -MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                            }
                            else
                                CorrRoutSetup2 = false;
                            if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            {
                                CorrRoutSetup3 = true;
                                DisegnaSetupF6I(g, PenBlack, MxRec.T[0], -MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                            }
                            else
                                CorrRoutSetup3 = false;
                            dXPod = -MxRec.gDouble9;
                            dYPod = MxRec.rf;
                            break;
                        }
                }
            }
            else if (dSubOp == 2450L)
            {
                // A 2450 segment ends at rf/qUsp shifted by the XRef/ZRef kept from the last blade
                // record, with X subtracted when mirrored. It is drawn only when CorrRoutSetup2 is
                // set. SPNod_Faccia != 0 is true inside this branch, so this segment updates the
                // nesting bounds.
                if (SPNod_Faccia == 1 & !ProtCorr)
                {
                    double XRes, YRes;
                    if (mGlobals.CaratPezzo.bIsMirror)
                        XRes = MxRec.rf - XRef;
                    else
                        XRes = MxRec.rf + XRef;
                    YRes = MxRec.qUsp + ZRef;
                    if (CorrRoutSetup2)
                        DisegnaLinea(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, XRes, YRes, SPNod_Faccia != 0);
                    dXPod = XRes;
                    dYPod = YRes;
                }
            }
            else if (dSubOp == 2412L)
            {
                if (SPNod_Faccia == 1 & !ProtCorr)
                {
                    // On face 1, a segment is drawn when the thickness plus gDouble9 minus
                    // mRichiediIngombroFresa is at or below 0, or when the previous segment left
                    // CorrRoutSetup2 set. The flag is then recomputed without
                    // mRichiediIngombroFresa, so a segment can be drawn while leaving the flag
                    // false.
                    if (mGlobals.CaratPezzo.DimPanZ + MxRec.gDouble9 - mRichiediIngombroFresa(MxRec.T[0], Outfit) <= 0.0 | CorrRoutSetup2)
                    {
                        if (mGlobals.CaratPezzo.DimPanZ + MxRec.gDouble9 <= 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        DisegnaLinea(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, MxRec.qUsp + Offset_Y, false);
                    }
                    dXPod = MxRec.rf;
                    dYPod = MxRec.qUsp;
                }
                else if (SPNod_Faccia == 3)
                {
                    // On side faces, a segment is drawn when it passes the test itself or when the
                    // previous segment set the flag, and the flag is then reset from this record
                    // alone. For segments A (passing), B and C (not passing), A and B are drawn
                    // and C is not. The clearance band follows the same rule with CorrRoutSetup3.
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0 | CorrRoutSetup2)
                    {
                        if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        DisegnaLineaF3(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, -MxRec.gDouble9 + Offset_Y);
                    }

                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0 | CorrRoutSetup3)
                    {
                        if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            CorrRoutSetup3 = true;
                        else
                            CorrRoutSetup3 = false;
                        DisegnaLineaF3I(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, -MxRec.gDouble9 + Offset_Y);
                    }
                    dXPod = MxRec.rf;
                    dYPod = -MxRec.gDouble9;
                }
                else if (SPNod_Faccia == 4)
                {
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0 | CorrRoutSetup2)
                    {
                        if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        DisegnaLineaF4(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, mGlobals.CaratPezzo.L + MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }

                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0 | CorrRoutSetup3)
                    {
                        if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            CorrRoutSetup3 = true;
                        else
                            CorrRoutSetup3 = false;
                        DisegnaLineaF4I(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, mGlobals.CaratPezzo.L + MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }
                    dXPod = mGlobals.CaratPezzo.L + MxRec.gDouble9;
                    dYPod = MxRec.rf;
                }
                else if (SPNod_Faccia == 5)
                {
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0 | CorrRoutSetup2)
                    {
                        if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        DisegnaLineaF5(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, mGlobals.CaratPezzo.H + MxRec.gDouble9 + Offset_Y);
                    }

                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0 | CorrRoutSetup3)
                    {
                        if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            CorrRoutSetup3 = true;
                        else
                            CorrRoutSetup3 = false;
                        DisegnaLineaF5I(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, mGlobals.CaratPezzo.H + MxRec.gDouble9 + Offset_Y);
                    }
                    dXPod = MxRec.rf;
                    dYPod = mGlobals.CaratPezzo.H + MxRec.gDouble9;
                }
                else if (SPNod_Faccia == 6)
                {
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0 | CorrRoutSetup2)
                    {
                        if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        DisegnaLineaF6(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, -MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }

                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0 | CorrRoutSetup3)
                    {
                        if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            CorrRoutSetup3 = true;
                        else
                            CorrRoutSetup3 = false;
                        DisegnaLineaF6I(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, -MxRec.gDouble9 + Offset_X, MxRec.rf + Offset_Y);
                    }

                    dXPod = -MxRec.gDouble9;
                    dYPod = MxRec.rf;
                }
            }
            else if (dSubOp == 2413L)
            {
                if (SPNod_Faccia == 1 & !ProtCorr)
                {
                    if (mGlobals.CaratPezzo.DimPanZ + MxRec.gDouble9 - mRichiediIngombroFresa(MxRec.T[0], Outfit) <= 0.0 | CorrRoutSetup2)
                    {
                        if (mGlobals.CaratPezzo.DimPanZ + MxRec.gDouble9 <= 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        // Face 1 arcs go to DisegnaArco with the direction taken from Linea != 0
                        // and radius qA. The start is the last pod position, the end is rf/qUsp
                        // and the centre is qI/qJ, all with the face offsets added.
                        DisegnaArco(g, PenBlack, MxRec.T[0], MxRec.Linea != 0L, MxRec.qA, dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, MxRec.qUsp + Offset_Y, MxRec.qI + Offset_X,
                                    MxRec.qJ + Offset_Y, false);
                    }

                    dXPod = MxRec.rf;
                    dYPod = MxRec.qUsp;
                }
                else if (SPNod_Faccia == 3)
                {
                    // Only faces 1 and 3 are handled for arcs. On face 3 the arc is drawn the same
                    // way as a 2412 segment, as a straight band from the last position to the end
                    // point.
                    if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0 | CorrRoutSetup2)
                    {
                        if (MxRec.qUsp - mRichiediDiametro(MxRec.T[0], Outfit) / 2.0 < 0.0)
                            CorrRoutSetup2 = true;
                        else
                            CorrRoutSetup2 = false;
                        DisegnaLineaF3(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, -MxRec.gDouble9 + Offset_Y);
                    }

                    if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0 | CorrRoutSetup3)
                    {
                        if (MxRec.qUsp - mRichiediIngombroZ(MxRec.T[0], Outfit) < 0.0)
                            CorrRoutSetup3 = true;
                        else
                            CorrRoutSetup3 = false;
                        DisegnaLineaF3I(g, PenBlack, MxRec.T[0], dXPod + Offset_X, dYPod + Offset_Y, MxRec.rf + Offset_X, -MxRec.gDouble9 + Offset_Y);
                    }
                    dXPod = MxRec.rf;
                    dYPod = -MxRec.gDouble9;
                }
            }
        }

        g.Dispose();
        g = null;
    }

    /// <summary>
    /// Returns dZProg unchanged when the angle is exactly 90, and otherwise dZProg times SND(90 -
    /// dAngoloLama). DisegnaPieceBin passes the already complemented qB, adds the piece thickness
    /// and rounds the sum to one decimal.
    /// </summary>
    public static double mGetZLama(double dAngoloLama, double dZProg)
    {
        double mGetZLama;
        if (dAngoloLama == 90.0)
            mGetZLama = dZProg;
        else
            mGetZLama = mGlobals.SND(90.0 - dAngoloLama) * dZProg;
        return mGetZLama;
    }

    /// <summary>
    /// Plain holder of public fields with no behaviour or defaults beyond the language's zero and
    /// null.
    /// </summary>
    public class clColumnStructure
    {
        public string Name;
        public int DataType;
        public string Format;
        public int Heading;
        public int StartMessage;
        public int nItems;
        public int Width;
        public int Locked;
        public int @lProtected;
        public int Hidden;
        public int Decimals;
        public int MxListerColumn;
        public int lDefault;
        public int SaveToFile;
        public int LoadFromFile;
    }

    /// <summary>
    /// Fills one disc per tool selected by M1, M2 and M3. The mDecBin strings are joined as M3 + M2
    /// + M1 and read from the last character back; a 1 at distance k from the end selects tool
    /// index k, so a joined 0101 selects indices 1 and 3. Each tool's offset from the reference
    /// tool UtRef is added in X when mirrored and subtracted otherwise, and is always subtracted in
    /// Y. The disc diameter is the tool diameter plus twice dDistHoles.
    /// </summary>
    public static void DisegnaForatura(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2, long M3, bool bMirror)
    {
        int i1, ind;
        string binString;

        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double RifX, RifY;
        double PosizAgX, PosizAgY, X, Y;
        double Diametro;
        RifX = mRichiediXTec(UtRef, (float)Outfit);
        RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                Diametro = mRichiediDiametro(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                if (bMirror)
                    X = mGlobals.mXPos(XRef + PosizAgX - RifX);
                else
                    X = mGlobals.mXPos(XRef - PosizAgX + RifX);
                Y = mGlobals.mYPos(YRef - PosizAgY + RifY);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillCircle(g, PenBlack, X, Y, Diametro);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Variant of DisegnaForatura with the same tool selection. It draws outline circles with myPen
    /// at the plain tool diameter, and X always uses XRef - PosizAgX + RifX.
    /// </summary>
    public static void DisegnaForaturaNesting(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2, long M3, bool bMirror)
    {
        int i1, ind;
        string binString;

        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double RifX, RifY;
        double PosizAgX, PosizAgY, X, Y;
        double Diametro;
        RifX = mRichiediXTec(UtRef, (float)Outfit);
        RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                Diametro = mRichiediDiametro(ind, (float)Outfit);
                X = mGlobals.mXPos(XRef - PosizAgX + RifX);
                Y = mGlobals.mYPos(YRef - PosizAgY + RifY);
                mGlobals.Circle(g, myPen, X, Y, Diametro);
            }
        }
    }

    /// <summary>
    /// Face 3 holes, one pair of filled rectangles per selected tool. Each rectangle is Diametro3
    /// plus twice dDistHoles wide in mapped X and is centred on XRef + PosizAgX - RifX. The first
    /// runs from the hole's Y down by Lunghezza3. The second repeats it measured from Y 0 instead
    /// of YRef, shifted down by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF3(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2, long M3, bool bMirror)
    {
        int i1, ind;
        string binString;

        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double RifX, RifY;
        double PosizAgX, PosizAgY;
        double Diametro;
        double Lun;
        double TolForato;
        RifX = mRichiediXTec(UtRef, (float)Outfit);
        RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                Diametro = mRichiediDiametro3(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                Lun = mRichiediLunghezza3(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2, Y1, Y2;
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Diametro / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Diametro / 2.0;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Diametro / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Diametro / 2.0;
                Y1 = mGlobals.mYPos(0.0 - PosizAgY + RifY - TolForato);
                Y2 = mGlobals.mYPos(0.0 - PosizAgY + RifY - Lun - TolForato);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Face 4 holes extend in X. Unmirrored, Diametro4 and Lunghezza4 are used and the band runs
    /// right from the hole. Mirrored, Diametro6 and Lunghezza6 are used and it runs left from the
    /// mirrored X. The band is the chosen diameter plus twice dDistHoles tall, centred on the
    /// hole's Y. The second rectangle starts at the unmirrored X and runs right by Lun plus the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF4(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2, long M3, bool bMirror)
    {
        int i1, ind;
        string binString;

        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double RifX, RifY;
        double PosizAgX, PosizAgY;
        double Diametro;
        double Lun;
        double TolForato;
        RifX = mRichiediXTec(UtRef, (float)Outfit);
        RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2;
                if (!bMirror)
                {
                    Diametro = mRichiediDiametro4(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Lun = mRichiediLunghezza4(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef + PosizAgX - RifX);
                    X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Lun;
                }
                else
                {
                    Diametro = mRichiediDiametro6(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Lun = mRichiediLunghezza6(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef - PosizAgX + RifX);
                    X2 = mGlobals.mXPos(XRef - PosizAgX + RifX) - Lun;
                }

                double Y1, Y2;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY + Diametro / 2.0);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY - Diametro / 2.0);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX);
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Lun + TolForato;
                Y1 = mGlobals.mYPos(0.0 - PosizAgY + RifY + Diametro / 2.0);
                Y2 = mGlobals.mYPos(0.0 - PosizAgY + RifY + Diametro / 2.0);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Face 6 holes, the X-mirror of DisegnaForaturaF4. Unmirrored, Diametro6 and Lunghezza6 are
    /// used and the band runs left. Mirrored, Diametro4 and Lunghezza4 are used and it runs right
    /// from the mirrored X. The second rectangle runs left from the unmirrored X by Lun plus the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF6(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2, long M3, bool bMirror)
    {
        int i1, ind;
        string binString;

        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double RifX, RifY;
        double PosizAgX, PosizAgY;
        double Diametro;
        double Lun;
        double TolForato;
        RifX = mRichiediXTec(UtRef, (float)Outfit);
        RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2;
                if (!bMirror)
                {
                    Diametro = mRichiediDiametro6(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Lun = mRichiediLunghezza6(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef + PosizAgX - RifX);
                    X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Lun;
                }
                else
                {
                    Diametro = mRichiediDiametro4(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Lun = mRichiediLunghezza4(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef - PosizAgX + RifX);
                    X2 = mGlobals.mXPos(XRef - PosizAgX + RifX) + Lun;
                }

                double Y1, Y2;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY + Diametro / 2.0);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY - Diametro / 2.0);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX);
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Lun - TolForato;
                Y1 = mGlobals.mYPos(0.0 - PosizAgY + RifY + Diametro / 2.0);
                Y2 = mGlobals.mYPos(0.0 - PosizAgY + RifY + Diametro / 2.0);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Face 5 holes, like face 3 but upward. Each band is Diametro5 plus twice dDistHoles wide and
    /// runs up from the hole's Y by Lunghezza5. The second copy is measured from the piece height H
    /// and widened at both ends by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF5(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2, long M3, bool bMirror)
    {
        int i1, ind;
        string binString;

        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double RifX, RifY;
        double PosizAgX, PosizAgY;
        double Diametro;
        double Lun;
        double TolForato;
        RifX = mRichiediXTec(UtRef, (float)Outfit);
        RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                Diametro = mRichiediDiametro5(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                Lun = mRichiediLunghezza5(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2, Y1, Y2;
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Diametro / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Diametro / 2.0;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Diametro / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Diametro / 2.0;
                Y1 = mGlobals.mYPos(mGlobals.CaratPezzo.H - PosizAgY + RifY - TolForato);
                Y2 = mGlobals.mYPos(mGlobals.CaratPezzo.H - PosizAgY + RifY + Lun + TolForato);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Clearance rectangles for face 3. Each is mRichiediIngombroWidth wide in mapped X, centred on
    /// the tool, and mRichiediIngombroLength tall, starting just past the tool length Lunghezza3
    /// below the hole. The second copy is measured from Y 0 and shifted down by the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF3I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2,
                                          long M3, bool bMirror)
    {
        int i1, ind;
        string binString;
        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double PosizAgX, PosizAgY;
        double Diametro;
        double Lun;
        double TolForato;
        double RifX = mRichiediXTec(UtRef, Outfit);
        double RifY = mRichiediYTec(UtRef, Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, Outfit);
                PosizAgY = mRichiediYTec(ind, Outfit);
                Diametro = mRichiediDiametro3(ind, Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                Lun = mRichiediLunghezza3(ind, Outfit);
                double Lun2, Larg2, TolForato2;
                Lun2 = mRichiediIngombroWidth(ind, Outfit);
                Larg2 = mRichiediIngombroLength(ind, Outfit);
                TolForato2 = mRichiediIngombroZ(ind, Outfit);
                TolForato = mRichiediAriaTool(ind, Outfit);
                double X1, X2, Y1, Y2;
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Lun2 / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Lun2 / 2.0;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun - Larg2);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Lun2 / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Lun2 / 2.0;
                Y1 = mGlobals.mYPos(0.0 - PosizAgY + RifY - TolForato - Lun);
                Y2 = mGlobals.mYPos(0.0 - PosizAgY + RifY - Lun - TolForato - Larg2);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Clearance rectangles for face 4, placed beyond the tool length in X. Unmirrored, the band
    /// runs right from Lunghezza4 to Lunghezza4 plus mRichiediIngombroLength past the hole.
    /// Mirrored, it covers the same span to the left of the mirrored X, using Lunghezza6. Its
    /// height is mRichiediIngombroWidth, centred on the hole. The second copy repeats the
    /// unmirrored band, shifted right by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF4I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2,
                                          long M3, bool bMirror)
    {
        int i1, ind;
        string binString;
        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double PosizAgX, PosizAgY;
        double Lun, Larg;
        double TolForato;
        double RifX = mRichiediXTec(UtRef, (float)Outfit);
        double RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                double Lun2, Larg2, TolForato2;
                Lun2 = mRichiediIngombroWidth(ind, (float)Outfit);
                Lun = mRichiediIngombroLength(ind, (float)Outfit);
                TolForato2 = mRichiediIngombroZ(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2, Y1, Y2;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun2 / 2.0);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun2 / 2.0);
                if (!bMirror)
                {
                    Larg2 = mRichiediDiametro4(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Larg = mRichiediLunghezza4(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Larg;
                    X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Larg + Lun;
                }
                else
                {
                    Larg2 = mRichiediDiametro6(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Larg = mRichiediLunghezza6(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef - PosizAgX + RifX) - Larg;
                    X2 = mGlobals.mXPos(XRef - PosizAgX + RifX) - Larg - Lun;
                }

                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Larg + TolForato;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Larg + Lun + TolForato;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun2 / 2.0);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun2 / 2.0);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Clearance rectangles for face 6, the X-mirror of the face-4 variant. The mirror choice here
    /// reads mGlobals.CaratPezzo.bIsMirror. Unmirrored, the band runs left past Lunghezza4;
    /// mirrored, it runs right past Lunghezza6 from the mirrored X. The second copy extends the
    /// unmirrored band further left by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF6I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2,
                                          long M3, bool bMirror)
    {
        int i1, ind;
        string binString;
        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double PosizAgX, PosizAgY;
        double Lun, Larg;
        double TolForato;
        double TolForato2;
        double RifX = mRichiediXTec(UtRef, (float)Outfit);
        double RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                double Lun2, Larg2;
                Lun2 = mRichiediIngombroWidth(ind, (float)Outfit);
                Lun = mRichiediIngombroLength(ind, (float)Outfit);
                TolForato2 = mRichiediIngombroZ(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2, Y1, Y2;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun2 / 2.0);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun2 / 2.0);
                if (!mGlobals.CaratPezzo.bIsMirror)
                {
                    Larg2 = mRichiediDiametro4(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Larg = mRichiediLunghezza4(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Larg;
                    X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Larg - Lun;
                }
                else
                {
                    Larg2 = mRichiediDiametro6(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                    Larg = mRichiediLunghezza6(ind, (float)Outfit);
                    X1 = mGlobals.mXPos(XRef - PosizAgX + RifX) + Larg;
                    X2 = mGlobals.mXPos(XRef - PosizAgX + RifX) + Larg + Lun;
                }

                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Larg - TolForato;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Larg - Lun - TolForato;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY - Lun2 / 2.0);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun2 / 2.0);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Clearance rectangles for face 5: mRichiediIngombroWidth wide, centred on the tool, and
    /// mRichiediIngombroLength tall, starting just above the tool length Lunghezza5. The second
    /// copy is measured from the piece height H and shifted up by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaForaturaF5I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, long M1, long M2,
                                          long M3, bool bMirror)
    {
        int i1, ind;
        string binString;
        string BinString1 = mGlobals.mDecBin(M1);
        string BinString2 = mGlobals.mDecBin(M2);
        string BinString3 = mGlobals.mDecBin(M3);
        binString = BinString3 + BinString2 + BinString1;
        double PosizAgX, PosizAgY;
        double Diametro;
        double Lun;
        double TolForato;
        double RifX = mRichiediXTec(UtRef, (float)Outfit);
        double RifY = mRichiediYTec(UtRef, (float)Outfit);
        for (i1 = Strings.Len(binString); i1 >= 1; i1 = checked(i1 - 1))
        {
            ind = checked(Strings.Len(binString) + 1 - i1);
            if (Operators.CompareString(Strings.Mid(binString, i1, 1), "1", false) == 0)
            {
                PosizAgX = mRichiediXTec(ind, (float)Outfit);
                PosizAgY = mRichiediYTec(ind, (float)Outfit);
                Diametro = mRichiediDiametro5(ind, (float)Outfit) + mGlobals.myPars.dDistHoles * 2.0;
                Lun = mRichiediLunghezza5(ind, (float)Outfit);
                double Lun2, Larg2, TolForato2;
                Lun2 = mRichiediIngombroWidth(ind, (float)Outfit);
                Larg2 = mRichiediIngombroLength(ind, (float)Outfit);
                TolForato2 = mRichiediIngombroZ(ind, (float)Outfit);
                TolForato = mRichiediAriaTool(ind, (float)Outfit);
                double X1, X2, Y1, Y2;
                X1 = mGlobals.mXPos(XRef + PosizAgX - RifX) - Lun2 / 2.0;
                X2 = mGlobals.mXPos(XRef + PosizAgX - RifX) + Lun2 / 2.0;
                Y1 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun);
                Y2 = mGlobals.mYPos(YRef - PosizAgY + RifY + Lun + Larg2);
                var PenBlack = new SolidBrush(Color.Black);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                Y1 = mGlobals.mYPos(mGlobals.CaratPezzo.H - PosizAgY + RifY + Lun + TolForato);
                Y2 = mGlobals.mYPos(mGlobals.CaratPezzo.H - PosizAgY + RifY + Lun + TolForato + Larg2);
                mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
                PenBlack.Dispose();
            }
        }
    }

    /// <summary>
    /// Fills a disc at the mapped point, with a diameter equal to the pen width. With
    /// ChecKMeasures, the nesting bounds grow to include it, allowing half the width on each side;
    /// for example, X 200 with a width of 20 extends them to 190 and 210.
    /// </summary>
    public static void DisegnaSetup(Graphics g, Pen myPen, int UtRef, double XRef, double YRef,
                                    bool ChecKMeasures = false)
    {
        double X, Y;
        X = mGlobals.mXPos(XRef);
        Y = mGlobals.mYPos(YRef);
        double Offset;
        Offset = myPen.Width / 2f;
        if (ChecKMeasures)
        {
            if (X - Offset < mGlobals.XMinNesting)
                mGlobals.XMinNesting = X - Offset;
            if (X + Offset > mGlobals.XMaxNesting)
                mGlobals.XMaxNesting = X + Offset;
            if (Y - Offset < mGlobals.YMinNesting)
                mGlobals.YMinNesting = Y - Offset;
            if (Y + Offset > mGlobals.YMaxNesting)
                mGlobals.YMaxNesting = Y + Offset;
        }

        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillCircle(g, PenBlack, X, Y, myPen.Width);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Same bounds update as DisegnaSetup, but draws only an outline circle with myPen, with a
    /// diameter of twice half the pen width.
    /// </summary>
    public static void DisegnaSetupNesting(Graphics g, Pen myPen, int UtRef, double XRef, double YRef,
                                           bool ChecKMeasures)
    {
        double Offset;
        double X, Y;
        X = mGlobals.mXPos(XRef);
        Y = mGlobals.mYPos(YRef);
        Offset = myPen.Width / 2f;
        if (ChecKMeasures)
        {
            if (X - Offset < mGlobals.XMinNesting)
                mGlobals.XMinNesting = X - Offset;
            if (X + Offset > mGlobals.XMaxNesting)
                mGlobals.XMaxNesting = X + Offset;
            if (Y - Offset < mGlobals.YMinNesting)
                mGlobals.YMinNesting = Y - Offset;
            if (Y + Offset > mGlobals.YMaxNesting)
                mGlobals.YMaxNesting = Y + Offset;
        }

        mGlobals.Circle(g, myPen, X, Y, Offset * 2.0);
    }

    /// <summary>
    /// Draws a stroke the width of myPen, with a filled disc of the same diameter at each end, so
    /// the path has rounded ends and joins up with the next segment. Both endpoints are mapped
    /// first. With ChecKMeasures, each endpoint widens the nesting bounds by half the pen width.
    /// The discs use the pen's colour.
    /// </summary>
    public static void DisegnaLinea(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                    double YEnd, bool ChecKMeasures = false)
    {
        double X, Y;
        X = mGlobals.mXPos(XRef);
        Y = mGlobals.mYPos(YRef);
        XEnd = mGlobals.mXPos(XEnd);
        YEnd = mGlobals.mYPos(YEnd);
        double Offset;
        Offset = myPen.Width / 2f;
        if (ChecKMeasures)
        {
            if (X - Offset < mGlobals.XMinNesting)
                mGlobals.XMinNesting = X - Offset;
            if (XEnd - Offset < mGlobals.XMinNesting)
                mGlobals.XMinNesting = XEnd - Offset;
            if (X + Offset > mGlobals.XMaxNesting)
                mGlobals.XMaxNesting = X + Offset;
            if (XEnd + Offset > mGlobals.XMaxNesting)
                mGlobals.XMaxNesting = XEnd + Offset;
            if (Y - Offset < mGlobals.YMinNesting)
                mGlobals.YMinNesting = Y - Offset;
            if (YEnd - Offset < mGlobals.YMinNesting)
                mGlobals.YMinNesting = YEnd - Offset;
            if (Y + Offset > mGlobals.YMaxNesting)
                mGlobals.YMaxNesting = Y + Offset;
            if (YEnd + Offset > mGlobals.YMaxNesting)
                mGlobals.YMaxNesting = YEnd + Offset;
        }

        var PenBlack = new SolidBrush(myPen.Color);
        mGlobals.FillCircle(g, PenBlack, X, Y, myPen.Width);
        g.DrawLine(myPen, mGlobals.gInt(X), mGlobals.gInt(Y), mGlobals.gInt(XEnd), mGlobals.gInt(YEnd));
        mGlobals.FillCircle(g, PenBlack, XEnd, YEnd, myPen.Width);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Tool start on face 3. The first rectangle is the diameter plus twice dDistRouting wide,
    /// centred on XRef, running from one plain diameter above YRef to mRichiediLunghezza below it.
    /// The second has the same width and runs down from Y 0, shifted by the mRichiediAriaTool
    /// value.
    /// </summary>
    public static void DisegnaSetupF3(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        double MaxLunghezza = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef) - Diametro / 2.0;
        X2 = mGlobals.mXPos(XRef) + Diametro / 2.0;
        Y1 = mGlobals.mYPos(YRef + mRichiediDiametro(UtRef, Outfit));
        Y2 = mGlobals.mYPos(YRef - MaxLunghezza);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        Y1 = mGlobals.mYPos(0.0 - LenRouting);
        Y2 = mGlobals.mYPos(0.0 - MaxLunghezza - LenRouting);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Tool start on face 4. In mapped X it runs from one diameter left of XRef to
    /// mRichiediLunghezza right of it; in Y it is the diameter plus twice dDistRouting tall,
    /// centred on YRef. The copy starts at the piece length L, shifted right by the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF4(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        double MaxLunghezza = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef) - mRichiediDiametro(UtRef, Outfit);
        X2 = mGlobals.mXPos(XRef) + MaxLunghezza;
        Y1 = mGlobals.mYPos(YRef - Diametro / 2.0);
        Y2 = mGlobals.mYPos(YRef + Diametro / 2.0);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        X1 = mGlobals.mXPos(mGlobals.CaratPezzo.L) + LenRouting;
        X2 = mGlobals.mXPos(mGlobals.CaratPezzo.L) + MaxLunghezza + LenRouting;
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Clearance for a face-4 start. It begins at piece length L plus mRichiediLunghezza and
    /// extends by mRichiediIngombroLength in X, and it is mRichiediIngombroWidth tall around YRef.
    /// The copy is shifted further right by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF4I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        double TolForato2;
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(mGlobals.CaratPezzo.L) + TolForato;
        X2 = mGlobals.mXPos(mGlobals.CaratPezzo.L) + TolForato + Maxlung;
        Y1 = mGlobals.mYPos(YRef - MaxLarg / 2.0);
        Y2 = mGlobals.mYPos(YRef + MaxLarg / 2.0);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        X1 = mGlobals.mXPos(mGlobals.CaratPezzo.L) + TolForato + LenRouting;
        X2 = mGlobals.mXPos(mGlobals.CaratPezzo.L) + TolForato + Maxlung + LenRouting;
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Tool start on face 6, the X-mirror of face 4. It runs from one diameter right of XRef to
    /// mRichiediLunghezza left of it. The copy starts at X 0 and is shifted left by the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF6(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        double MaxLunghezza = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef) + mRichiediDiametro(UtRef, Outfit);
        X2 = mGlobals.mXPos(XRef) - MaxLunghezza;
        Y1 = mGlobals.mYPos(YRef - Diametro / 2.0);
        Y2 = mGlobals.mYPos(YRef + Diametro / 2.0);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        X1 = mGlobals.mXPos(0.0) - LenRouting;
        X2 = mGlobals.mXPos(0.0) - MaxLunghezza - LenRouting;
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Clearance for a face-6 start. It begins mRichiediLunghezza left of X 0 and extends
    /// mRichiediIngombroLength further left, and it is mRichiediIngombroWidth tall around YRef. The
    /// copy is shifted further left by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF6I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        double TolForato2;
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(0.0) - TolForato;
        X2 = mGlobals.mXPos(0.0) - TolForato - Maxlung;
        Y1 = mGlobals.mYPos(YRef - MaxLarg / 2.0);
        Y2 = mGlobals.mYPos(YRef + MaxLarg / 2.0);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        X1 = mGlobals.mXPos(0.0) - TolForato - LenRouting;
        X2 = mGlobals.mXPos(0.0) - TolForato - Maxlung - LenRouting;
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Tool start on face 5, the Y-mirror of face 3. It runs from one diameter below YRef to
    /// mRichiediLunghezza above it. The copy starts at the piece height H and is shifted up by the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF5(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        double MaxLunghezza = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef) - Diametro / 2.0;
        X2 = mGlobals.mXPos(XRef) + Diametro / 2.0;
        Y1 = mGlobals.mYPos(YRef - mRichiediDiametro(UtRef, Outfit));
        Y2 = mGlobals.mYPos(YRef + MaxLunghezza);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        Y1 = mGlobals.mYPos(mGlobals.CaratPezzo.H + LenRouting);
        Y2 = mGlobals.mYPos(mGlobals.CaratPezzo.H + MaxLunghezza + LenRouting);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Clearance for a face-5 start. It is mRichiediIngombroWidth wide around XRef and runs from H
    /// plus mRichiediLunghezza up by mRichiediIngombroLength. The copy is shifted up by the
    /// mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF5I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        double TolForato2;
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef) - MaxLarg / 2.0;
        X2 = mGlobals.mXPos(XRef) + MaxLarg / 2.0;
        Y1 = mGlobals.mYPos(mGlobals.CaratPezzo.H + TolForato);
        Y2 = mGlobals.mYPos(mGlobals.CaratPezzo.H + TolForato + Maxlung);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        Y1 = mGlobals.mYPos(mGlobals.CaratPezzo.H + TolForato + LenRouting);
        Y2 = mGlobals.mYPos(mGlobals.CaratPezzo.H + TolForato + LenRouting + Maxlung);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Clearance for a face-3 start. It is mRichiediIngombroWidth wide around XRef and runs from
    /// mRichiediLunghezza below Y 0 down by mRichiediIngombroLength. The copy is shifted further
    /// down by the mRichiediAriaTool value.
    /// </summary>
    public static void DisegnaSetupF3I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double LenRouting;
        double TolForato;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        double X1, X2, Y1, Y2;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        double TolForato2;
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        LenRouting = mRichiediAriaTool(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef) - MaxLarg / 2.0;
        X2 = mGlobals.mXPos(XRef) + MaxLarg / 2.0;
        Y1 = mGlobals.mYPos(0.0 - TolForato);
        Y2 = mGlobals.mYPos(0.0 - TolForato - Maxlung);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        Y1 = mGlobals.mYPos(0.0 - TolForato - LenRouting);
        Y2 = mGlobals.mYPos(0.0 - TolForato - LenRouting - Maxlung);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Face 3 segment. MinY takes the larger of YRef and YEnd, and MaxY the smaller. The X ends are
    /// pushed outward along the direction of travel by half of the diameter plus twice
    /// dDistRouting; for example, mapped 100 to 300 with 20 becomes 90 to 310. One line is drawn
    /// with myPen from one diameter above the higher Y to mRichiediLunghezza below the lower Y.
    /// </summary>
    public static void DisegnaLineaF3(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                      double YEnd)
    {
        double Diametro;
        double Maxlung;
        double TolForato;
        double X1, X2, Y1, Y2;
        double MinY = YRef;
        double MaxY = YRef;
        if (YEnd > MinY)
            MinY = YEnd;
        if (YEnd < MaxY)
            MaxY = YEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        Maxlung = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef);
        X2 = mGlobals.mXPos(XEnd);
        if (X1 < X2)
        {
            X1 -= Diametro / 2.0;
            X2 += Diametro / 2.0;
        }
        else
        {
            X1 += Diametro / 2.0;
            X2 -= Diametro / 2.0;
        }

        Y1 = mGlobals.mYPos(MinY + mRichiediDiametro(UtRef, Outfit));
        Y2 = mGlobals.mYPos(MaxY - Maxlung);
        g.DrawLine(myPen, mGlobals.gInt(X1), mGlobals.gInt(Y1), mGlobals.gInt(X2), mGlobals.gInt(Y2));
    }

    /// <summary>
    /// Face 4 segment. MinX takes the larger of XRef and XEnd, and MaxX the smaller. X runs from
    /// one diameter left of the smaller to mRichiediLunghezza right of the larger. The mapped Y
    /// ends are pushed outward along the direction of travel by half of the widened diameter, and
    /// one line is drawn with myPen between the two corners.
    /// </summary>
    public static void DisegnaLineaF4(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                      double YEnd)
    {
        double Diametro;
        double Maxlung;
        double TolForato;
        double X1, X2, Y1, Y2;
        double MinX = XRef;
        double MaxX = XRef;
        if (XEnd > MinX)
            MinX = XEnd;
        if (XEnd < MaxX)
            MaxX = XEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        Maxlung = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        X1 = mGlobals.mXPos(MaxX) - mRichiediDiametro(UtRef, Outfit);
        X2 = mGlobals.mXPos(MinX) + Maxlung;
        Y1 = mGlobals.mYPos(YRef);
        Y2 = mGlobals.mYPos(YEnd);
        if (Y1 < Y2)
        {
            Y1 -= Diametro / 2.0;
            Y2 += Diametro / 2.0;
        }
        else
        {
            Y1 += Diametro / 2.0;
            Y2 -= Diametro / 2.0;
        }

        g.DrawLine(myPen, mGlobals.gInt(X1), mGlobals.gInt(Y1), mGlobals.gInt(X2), mGlobals.gInt(Y2));
    }

    /// <summary>
    /// Face 4 clearance band. It fills a rectangle from the smaller X plus mRichiediLunghezza to
    /// the larger X plus that and mRichiediIngombroLength. Its Y ends are pushed outward by half of
    /// mRichiediIngombroWidth along the direction of travel, and the two Y values are passed to
    /// FillRectangle in swapped order.
    /// </summary>
    public static void DisegnaLineaF4I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                       double YEnd)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double TolForato, TolForato2;
        double X1, X2, Y1, Y2;
        double MinX = XRef;
        double MaxX = XRef;
        if (XEnd > MinX)
            MinX = XEnd;
        if (XEnd < MaxX)
            MaxX = XEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        X1 = mGlobals.mXPos(MaxX) + TolForato;
        X2 = mGlobals.mXPos(MinX) + TolForato + Maxlung;
        Y1 = mGlobals.mYPos(YRef);
        Y2 = mGlobals.mYPos(YEnd);
        if (Y1 < Y2)
        {
            Y1 -= MaxLarg / 2.0;
            Y2 += MaxLarg / 2.0;
        }
        else
        {
            Y1 += MaxLarg / 2.0;
            Y2 -= MaxLarg / 2.0;
        }

        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y2, X2, Y1);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Face 6 clearance band, the X-mirror of the face-4 band. It runs from mRichiediLunghezza left
    /// of the larger X to that plus mRichiediIngombroLength further left of the smaller, with the
    /// same Y widening. The corners are passed to FillRectangle swapped.
    /// </summary>
    public static void DisegnaLineaF6I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                       double YEnd)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double TolForato, TolForato2;
        double X1, X2, Y1, Y2;
        double MinX = XRef;
        double MaxX = XRef;
        if (XEnd > MinX)
            MinX = XEnd;
        if (XEnd < MaxX)
            MaxX = XEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        X1 = mGlobals.mXPos(MaxX) - TolForato;
        X2 = mGlobals.mXPos(MinX) - TolForato - Maxlung;
        Y1 = mGlobals.mYPos(YRef);
        Y2 = mGlobals.mYPos(YEnd);
        if (Y1 < Y2)
        {
            Y1 -= MaxLarg / 2.0;
            Y2 += MaxLarg / 2.0;
        }
        else
        {
            Y1 += MaxLarg / 2.0;
            Y2 -= MaxLarg / 2.0;
        }

        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X2, Y2, X1, Y1);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Face 6 segment, the X-mirror of DisegnaLineaF4. One line runs from one diameter right of the
    /// smaller X to mRichiediLunghezza left of the larger, with the Y ends widened by half of the
    /// diameter plus twice dDistRouting.
    /// </summary>
    public static void DisegnaLineaF6(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                      double YEnd)
    {
        double Diametro;
        double Maxlung;
        double TolForato;
        double X1, X2, Y1, Y2;
        double MinX = XRef;
        double MaxX = XRef;
        if (XEnd > MinX)
            MinX = XEnd;
        if (XEnd < MaxX)
            MaxX = XEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        Maxlung = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        X1 = mGlobals.mXPos(MaxX) + mRichiediDiametro(UtRef, Outfit);
        X2 = mGlobals.mXPos(MinX) - Maxlung;
        Y1 = mGlobals.mYPos(YRef);
        Y2 = mGlobals.mYPos(YEnd);
        if (Y1 < Y2)
        {
            Y1 -= Diametro / 2.0;
            Y2 += Diametro / 2.0;
        }
        else
        {
            Y1 += Diametro / 2.0;
            Y2 -= Diametro / 2.0;
        }

        g.DrawLine(myPen, mGlobals.gInt(X1), mGlobals.gInt(Y1), mGlobals.gInt(X2), mGlobals.gInt(Y2));
    }

    /// <summary>
    /// Face 5 segment, the Y-mirror of DisegnaLineaF3. The X ends are widened as on face 3, and one
    /// line runs from one diameter below the higher Y to mRichiediLunghezza above the lower Y.
    /// </summary>
    public static void DisegnaLineaF5(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                      double YEnd)
    {
        double Diametro;
        double Maxlung;
        double TolForato;
        double X1, X2, Y1, Y2;
        double MinY = YRef;
        double MaxY = YRef;
        if (YEnd > MinY)
            MinY = YEnd;
        if (YEnd < MaxY)
            MaxY = YEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        Maxlung = mRichiediLunghezza(UtRef, Outfit);
        TolForato = mRichiediIngombroZ(UtRef, Outfit);
        X1 = mGlobals.mXPos(XRef);
        X2 = mGlobals.mXPos(XEnd);
        if (X1 < X2)
        {
            X1 -= Diametro / 2.0;
            X2 += Diametro / 2.0;
        }
        else
        {
            X1 += Diametro / 2.0;
            X2 -= Diametro / 2.0;
        }

        Y1 = mGlobals.mYPos(MinY - mRichiediDiametro(UtRef, Outfit));
        Y2 = mGlobals.mYPos(MaxY + Maxlung);
        g.DrawLine(myPen, mGlobals.gInt(X1), mGlobals.gInt(Y1), mGlobals.gInt(X2), mGlobals.gInt(Y2));
    }

    /// <summary>
    /// Face 3 clearance band. Both Y ends are moved down by mRichiediLunghezza first, and the X
    /// ends are widened by half of mRichiediIngombroWidth. The band runs from the shifted higher Y
    /// to mRichiediIngombroLength below the shifted lower Y.
    /// </summary>
    public static void DisegnaLineaF3I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                       double YEnd)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double TolForato, TolForato2;
        double X1, X2, Y1, Y2;
        double MinY = YRef;
        double MaxY = YRef;
        if (YEnd > MinY)
            MinY = YEnd;
        if (YEnd < MaxY)
            MaxY = YEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        MinY -= TolForato;
        MaxY -= TolForato;
        X1 = mGlobals.mXPos(XRef);
        X2 = mGlobals.mXPos(XEnd);
        if (X1 < X2)
        {
            X1 -= MaxLarg / 2.0;
            X2 += MaxLarg / 2.0;
        }
        else
        {
            X1 += MaxLarg / 2.0;
            X2 -= MaxLarg / 2.0;
        }

        Y1 = mGlobals.mYPos(MinY);
        Y2 = mGlobals.mYPos(MaxY - Maxlung);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y1, X2, Y2);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Face 5 clearance band, the Y-mirror of the face-3 band. Both Y ends are moved up by
    /// mRichiediLunghezza, the band extends mRichiediIngombroLength above the shifted lower Y, and
    /// the Y values are passed to FillRectangle swapped.
    /// </summary>
    public static void DisegnaLineaF5I(Graphics g, Pen myPen, int UtRef, double XRef, double YRef, double XEnd,
                                       double YEnd)
    {
        double Diametro;
        double Maxlung, MaxLarg;
        double TolForato, TolForato2;
        double X1, X2, Y1, Y2;
        double MinY = YRef;
        double MaxY = YRef;
        if (YEnd > MinY)
            MinY = YEnd;
        if (YEnd < MaxY)
            MaxY = YEnd;
        Diametro = mRichiediDiametro(UtRef, Outfit);
        Diametro += mGlobals.myPars.dDistRouting * 2.0;
        TolForato = mRichiediLunghezza(UtRef, Outfit);
        MaxLarg = mRichiediIngombroWidth(UtRef, Outfit);
        Maxlung = mRichiediIngombroLength(UtRef, Outfit);
        TolForato2 = mRichiediIngombroZ(UtRef, Outfit);
        MinY += TolForato;
        MaxY += TolForato;
        X1 = mGlobals.mXPos(XRef);
        X2 = mGlobals.mXPos(XEnd);
        if (X1 < X2)
        {
            X1 -= MaxLarg / 2.0;
            X2 += MaxLarg / 2.0;
        }
        else
        {
            X1 += MaxLarg / 2.0;
            X2 -= MaxLarg / 2.0;
        }

        Y1 = mGlobals.mYPos(MinY);
        Y2 = mGlobals.mYPos(MaxY + Maxlung);
        var PenBlack = new SolidBrush(Color.Black);
        mGlobals.FillRectangle(g, PenBlack, X1, Y2, X2, Y1);
        PenBlack.Dispose();
    }

    /// <summary>
    /// Draws an arc as a chain of DisegnaLinea chords, each with rounded ends, or a full circle
    /// when the start equals the end. The start and end angles are measured around the centre with
    /// Find_Angle. iOrario decides which way the angle runs, and ChecKMeasures is passed through so
    /// the nesting bounds can be updated.
    /// </summary>
    public static void DisegnaArco(Graphics g, Pen myPen, int UtRef, bool iOrario, double dRaggio, double XRef,
                                   double YRef, double XEnd, double YEnd, double XCen, double YCen,
                                   bool ChecKMeasures)
    {
        double Xold = default, Yold = default;
        double AngFrom, AngTo;
        double Offset;
        Offset = myPen.Width / 2f;
        // Equal start and end give a full circle outline with diameter 2 * dRaggio at the mapped
        // centre. With ChecKMeasures, the bounds are widened by the radius plus half the pen
        // width.
        if (XRef == XEnd & YRef == YEnd)
        {
            mGlobals.Circle(g, myPen, mGlobals.mXPos(XCen), mGlobals.mYPos(YCen), dRaggio * 2.0);
            if (ChecKMeasures)
            {
                if (mGlobals.XMaxNesting < mGlobals.mXPos(XCen) + dRaggio + Offset)
                    mGlobals.XMaxNesting = mGlobals.mXPos(XCen) + dRaggio + Offset;
                if (mGlobals.XMinNesting > mGlobals.mXPos(XCen) - dRaggio - Offset)
                    mGlobals.XMinNesting = mGlobals.mXPos(XCen) - dRaggio - Offset;
                if (mGlobals.YMaxNesting < mGlobals.mYPos(YCen) + dRaggio + Offset)
                    mGlobals.YMaxNesting = mGlobals.mYPos(YCen) + dRaggio + Offset;
                if (mGlobals.YMinNesting > mGlobals.mYPos(YCen) - dRaggio - Offset)
                    mGlobals.YMinNesting = mGlobals.mYPos(YCen) - dRaggio - Offset;
            }
        }
        else
        {
            AngFrom = mGlobals.Find_Angle(XCen, YCen, XRef, YRef);
            AngTo = mGlobals.Find_Angle(XCen, YCen, XEnd, YEnd);
            // An angle of exactly 360 or -360 is folded to 0 before the direction is set, so a
            // full turn is not counted twice.
            if (AngFrom == 360.0 | AngFrom == -360.0)
                AngFrom = 0.0;
            if (AngTo == 360.0 | AngTo == -360.0)
                AngTo = 0.0;
            // When iOrario is true, AngTo is reduced until it is at or below AngFrom; otherwise it
            // is raised until it is at or above AngFrom. For example, from 90 to 0
            // counter-clockwise AngTo becomes 360, and from 0 to 90 clockwise it becomes -270.
            if (iOrario)
            {
                while (AngTo > AngFrom)
                    AngTo -= 360.0;
            }
            else
            {
                while (AngTo < AngFrom)
                    AngTo += 360.0;
            }

            // The step is 360 / (circumference / 2) degrees, so each chord covers about 2 units of
            // arc. A radius of 10 gives a circumference of 62.83 and a step of about 11.46
            // degrees, negated when the arc runs backwards.
            double Circumference, AngleX1, dAngleSpan;
            Circumference = 2.0 * Math.PI * dRaggio;
            AngleX1 = AngTo - AngFrom;
            dAngleSpan = 360.0 / (Circumference / 2.0);
            if (AngleX1 < 0.0)
                dAngleSpan = -dAngleSpan;
            int Len = 0;
            double XN, YN;
            double Xi, Yi;
            // The first iteration only seeds the chain with the exact start point rather than a
            // computed one. Each later angle adds a chord to the point on the circle. A 90-degree
            // arc of radius 10 gives seven computed chords.
            for (double i = AngFrom, Loopto = AngTo, Step = dAngleSpan; Step < 0.0 ? i >= Loopto : i <= Loopto; i += Step)
            {
                Len = checked(Len + 1);
                if (Len == 1)
                {
                    Xold = XRef;
                    Yold = YRef;
                }
                else
                {
                    XN = XCen + mGlobals.CSD(i) * dRaggio;
                    YN = YCen + mGlobals.SND(i) * dRaggio;
                    DisegnaLinea(g, myPen, UtRef, Xold, Yold, XN, YN, ChecKMeasures);
                    Xold = XN;
                    Yold = YN;
                }
            }

            // A final chord always joins the last computed point to the exact end point, so
            // rounding of the step never leaves a gap at the end of the arc.
            Xi = XEnd;
            Yi = YEnd;
            DisegnaLinea(g, myPen, UtRef, Xold, Yold, Xi, Yi, ChecKMeasures);
        }
    }
}
