/*
 * Reorients the machining works stored in the Works dictionary, keyed by enCara side, so that a
 * piece can be converted in a new position. The steps are: decide from the header version and the
 * piece classification whether a quarter turn is needed; split the Side2 works into their own
 * dictionary; mirror works from the opposite face onto the Side1 frame; and rotate works by -90,
 * 90 or -180 while swapping the piece's length and height. Works, Piece and Header are shared by
 * all these steps. Both the flip and the rotation build a new dictionary and assign it only at the
 * end, so an early false or -1 return leaves Works as it was. FILE_PZA is a struct, so every
 * change lands only on the instance the method is called on.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;

namespace RalneVo.PzaToTpa
{
    public partial struct FILE_PZA
    {
        /// <summary>
        /// Decides from an orientation code and the piece's classification whether the piece needs
        /// a quarter turn. Only code 1 can set a rotation. Code 2 and any other value return false.
        /// Angle is written only on a match, so otherwise it keeps whatever the caller passed in.
        /// Example: a version 4 file with AssemblyType LATERAL_SUP and TpaSide 0 gets Angle 90 and
        /// returns true; with TpaSide 1 it gets Angle -90.
        /// </summary>
        internal bool RotateFromS(short RotateGoodSide, ref double Angle)
        {
            // Stays false unless one of the matching cases below assigns Angle, so the return
            // value tells the caller whether Angle was written.
            bool IsRotate = false;

            switch (RotateGoodSide)
            {
                case 1:
                    // Files of version 3 or lower are classified by Piece.Type and newer ones by
                    // Piece.AssemblyType. The two version tests exclude each other, so at most one
                    // of the two switches can assign Angle.
                    if (Header.Version <= 3)
                    {
                        switch (Piece.Type)
                        {
                            case enPieceType.LATERAL:
                                // Only TpaSide 0 gives +90. Any other TpaSide value, not just 1,
                                // gives -90.
                                Angle = Piece.TpaSide == 0 ? 90 : -90;
                                IsRotate = true;
                                break;
                        }
                    }

                    if (Header.Version > 3)
                    {
                        // The three assembly types below are treated alike: each turns the piece
                        // by +90 or -90 depending on TpaSide. Any other assembly type leaves
                        // IsRotate false.
                        switch (Piece.AssemblyType)
                        {
                            case enAssemblyType.LATERAL:
                                Angle = Piece.TpaSide == 0 ? 90 : -90;
                                IsRotate = true;
                                break;

                            case enAssemblyType.LATERAL_SUP:
                                Angle = Piece.TpaSide == 0 ? 90 : -90;
                                IsRotate = true;
                                break;

                            case enAssemblyType.CORNER_LATERAL:
                                Angle = Piece.TpaSide == 0 ? 90 : -90;
                                IsRotate = true;
                                break;
                        }
                    }
                    break;
                case 2:
                    // da sinistra verso destra va bene
                    break;
            }
            return IsRotate;
        }

        /// <summary>
        /// Splits Works in two. The Side2 works are returned, and everything else is kept as the
        /// new Works. When Works has no Side2 key at all, the method returns null and leaves Works
        /// untouched, so callers must test for null before passing the result on. Example: Works
        /// {Side1:[a,b], Side2:[c]} becomes {Side1:[a,b]}, and {Side2:[c]} is returned.
        /// </summary>
        internal Dictionary<enCara, List<object>> ExtractWorksSide2()
        {
            Dictionary<enCara, List<object>> WorksF2 = new Dictionary<enCara, List<object>>();
            Dictionary<enCara, List<object>> WorksF1 = new Dictionary<enCara, List<object>>();

            // The test is on key presence, not content. A Side2 key with an empty list passes, and
            // the method then returns an empty dictionary instead of null.
            if (!Works.ContainsKey(enCara.Side2))
                return null;

            foreach (enCara Key in Works.Keys)
            {
                // A key is created in either result only when its first work is added. Keys whose
                // list is empty therefore vanish from Works after the split.
                foreach (object Work in Works[Key])
                {

                    // Every non-Side2 key, including Side1 and the edge sides 3 to 6, stays with
                    // the works kept in Works.
                    if (Key != enCara.Side2)
                    {
                        if (!WorksF1.ContainsKey(Key))
                            WorksF1.Add(Key, new List<object>());
                        WorksF1[Key].Add(Work);
                    }
                    else
                    {
                        if (!WorksF2.ContainsKey(Key))
                            WorksF2.Add(Key, new List<object>());
                        WorksF2[Key].Add(Work);
                    }
                }
            }
            // Works is replaced by the new dictionary rather than edited. Because FILE_PZA is a
            // struct, the change is visible only on the instance this method runs on.
            Works = WorksF1;
            return WorksF2;
        }

        internal bool FlipF2toF1()
        {
            // Flips the piece's own Works through the ref overload, so on success Works is
            // replaced by the flipped dictionary.
            return FlipF2toF1(ref Works);
        }
        /// <summary>
        /// Moves works onto the Side1 frame by mirroring positions along the piece length. It runs
        /// only when FlipFace(WorkList) returns true; otherwise it returns false and WorkList is
        /// unchanged. The result is built in a separate dictionary and assigned only after every
        /// work is processed. A polycurve that is not on Side1 therefore aborts with false and
        /// leaves WorkList exactly as it was.
        /// </summary>
        internal bool FlipF2toF1(ref Dictionary<enCara, List<object>> WorkList)
        {
            bool FlipIsDone = false;
            // The length is read once from this piece. Every X mirror below takes the form L minus
            // the coordinate.
            double PieceL = this.Piece.L;
            Dictionary<enCara, List<object>> FlippedWork = new Dictionary<enCara, List<object>>();

            if (this.FlipFace(WorkList))
            {
                foreach (enCara Key in WorkList.Keys)
                {
                    foreach (object Work in WorkList[Key])
                    {
                        // Remaps the side. Side2 goes to Side1, Side4 and Side6 swap, and Side1,
                        // Side3 and Side5 keep their key. Example: Key Side4 becomes Side6, and
                        // Key Side2 becomes Side1.
                        enCara Side = Key == enCara.Side2 ? enCara.Side1 : Key;
                        if (Side == Key)
                        {
                            // Reached only when Key was not Side2, because Side then still equals
                            // Key. So the edge swap applies only to keys that the Side2 rule did
                            // not already change.
                            if (Key == enCara.Side4 || Key == enCara.Side6)
                                Side = Key == enCara.Side4 ? enCara.Side6 : enCara.Side4;
                        }


                        // Dispatch uses the runtime type's simple name, so only the four names
                        // below are handled. A work of any other type is not added to FlippedWork
                        // and is therefore missing from WorkList after the flip.
                        switch (Work.GetType().Name)
                        {
                            case "FORO":
                                // Side and the coordinates are set on the value obtained by
                                // casting Work. That value is then added to the new dictionary
                                // under the remapped side.
                                FILE_PZA.FORO Hole = (FILE_PZA.FORO)Work;
                                Hole.Side = Side;
                                // Side2 holes have their X position mirrored: Qx = L - Qx, so with
                                // L = 800 a hole at Qx 100 moves to 700. Holes under Side1 fall
                                // through every branch and keep their coordinates.
                                if (Key == enCara.Side2)
                                {
                                    Hole.Qx = PieceL - Hole.Qx;
                                }
                                else if (Key == enCara.Side3)
                                {
                                    // On Side3 and Side5, X is mirrored against the length, and
                                    // both Qy and Offset change sign. Example: L 800, Qx 100, Qy
                                    // 15 gives Qx 700, Qy -15.
                                    Hole.Qx = PieceL - Hole.Qx;
                                    Hole.Qy = -Hole.Qy;
                                    Hole.Offset = -Hole.Offset;
                                }
                                else if (Key == enCara.Side5)
                                {
                                    Hole.Qx = PieceL - Hole.Qx;
                                    Hole.Qy = -Hole.Qy;
                                    Hole.Offset = -Hole.Offset;
                                }
                                else if (Key == enCara.Side4)
                                {
                                    // On Side4 and Side6, Qx and Offset are negated instead of
                                    // mirrored against L. Example: Qx 30 becomes -30.
                                    Hole.Qx = -Hole.Qx;
                                    Hole.Offset = -Hole.Offset;
                                }
                                else if (Key == enCara.Side6)
                                {
                                    Hole.Qx = -Hole.Qx;
                                    Hole.Offset = -Hole.Offset;
                                }


                                // Holes are grouped under the remapped side, so Side4 holes end up
                                // in the Side6 list and Side6 holes in the Side4 list.
                                if (!FlippedWork.ContainsKey(Side))
                                    FlippedWork.Add(Side, new List<object>());
                                FlippedWork[Side].Add(Hole);
                                break;

                            case "FRESATA":
                                FILE_PZA.FRESATA Groove = (FILE_PZA.FRESATA)Work;
                                // Every groove takes the remapped side. Only Side2 grooves of one
                                // type also move along X.
                                Groove.Side = Side;
                                // The GROOVE value is built from the groove only to read its Type
                                // and H. The new position is written to Groove, not to remakeval.
                                GROOVE remakeval = new GROOVE(Groove);
                                if (Key == enCara.Side2)
                                {
                                    // Only Side2 grooves with Type 1 are repositioned, using Qx =
                                    // L - Qx - H. Example: L = 800, Qx = 100, H = 50 gives 650.
                                    // Type 0 and any other type keep their Qx.
                                    if (remakeval.Type != 0)
                                        if (remakeval.Type == 1)
                                            Groove.Qx = PieceL - Groove.Qx - remakeval.H;
                                }

                                if (!FlippedWork.ContainsKey(Side))
                                    FlippedWork.Add(Side, new List<object>());
                                FlippedWork[Side].Add(Groove);
                                break;
                            case "PROFILO":
                                FILE_PZA.PROFILO Laser = (FILE_PZA.PROFILO)Work;
                                Laser.Side = Side;
                                // Profiles from Side2 get only their Qx mirrored. Their Points
                                // list is not touched here.
                                if (Key == enCara.Side2)
                                {
                                    Laser.Qx = PieceL - Laser.Qx;
                                }

                                if (!FlippedWork.ContainsKey(Side))
                                    FlippedWork.Add(Side, new List<object>());
                                FlippedWork[Side].Add(Laser);
                                break;
                            case "POLICURVA":
                                // Points are read from one clone and written into the other, so
                                // the object stored in WorkList is never modified by this case.
                                FILE_PZA.POLICURVA PolyCurve = ((FILE_PZA.POLICURVA)Work).Clone();
                                FILE_PZA.POLICURVA NewPolyCurve = ((FILE_PZA.POLICURVA)Work).Clone();

                                int index = 0;
                                foreach (var Pnt in PolyCurve.Points)
                                {
                                    // The switch uses the polycurve's own Side field, not Key. On
                                    // Side1 each point's x becomes L - x; for example, L 800 and x
                                    // 250 give 550. Any other side abandons the whole flip with
                                    // false. A polycurve with no points never enters the loop and
                                    // is kept unchanged whatever its side.
                                    switch (PolyCurve.Side)
                                    {
                                        case enCara.Side1:
                                            NewPolyCurve.Points[index].x = PieceL - Pnt.x;
                                            break;
                                        case enCara.Side2:
                                        case enCara.Side3:
                                        case enCara.Side4:
                                        case enCara.Side5:
                                        case enCara.Side6:
                                            // non dovrebbe succedere
                                            return false;

                                    }
                                    // index moves in step with the foreach, so each write goes to
                                    // the point at the same position in the other clone.
                                    index++;
                                }

                                if (!FlippedWork.ContainsKey(Side))
                                    FlippedWork.Add(Side, new List<object>());
                                FlippedWork[Side].Add(NewPolyCurve);
                                break;
                        }
                    }
                }
                // Reached only when every work was processed without the early false return. Only
                // here does the caller's dictionary get replaced.
                WorkList = FlippedWork;
                FlipIsDone = true;
            }
            return FlipIsDone;
        }

        /// <summary>
        /// Rotates Works alone. The null dictionary passed by ref makes the overload skip the
        /// second work set, and it comes back still null.
        /// </summary>
        internal long RotatePiece(Converte common, double Angle)
        {
            Dictionary<enCara, List<object>> Dummy = null; // per avere il primo dictionary arrivato in ref
            return RotatePiece(common, Angle, ref Dummy);
        }

        /// <summary>
        /// Rotates every work in the piece plane by Angle. Only -90, 90 and -180 change
        /// coordinates; any other value, +180 included, leaves every clone as copied. Length and
        /// height are swapped only when Angle is 90 or -90. The method returns 0 on success. It
        /// returns -1 when a groove, profile or polycurve lies on a side it does not support, or
        /// when an exception is thrown. In either failure case Works and WorksSide2 are unchanged,
        /// because both are assigned only after all works are processed.
        /// </summary>
        internal long RotatePiece(Converte common, double Angle, ref Dictionary<enCara, List<object>> WorksSide2)
        {
            long Retval = -1;
            Dictionary<enCara, List<object>> RotatedWorks;
            Dictionary<enCara, List<object>> RotatedWorksF2;
            double MaximumLength;
            double MaximumHeight;
            int PzaGrain;
            try
            {
                RotatedWorks = new Dictionary<enCara, List<object>>();
                RotatedWorksF2 = new Dictionary<enCara, List<object>>();

                // The limits, and the grain below, come from common.PzaFile.Piece, not from
                // this.Piece. If the two differ, the converter's values drive every transform.
                MaximumLength = common.PzaFile.Piece.L;
                MaximumHeight = common.PzaFile.Piece.H;
                FILE_PZA Pza = common.PzaFile;
                PzaGrain = common.PzaFile.Piece.Grain;

                // Works is only read in this loop. Each work is cloned twice: one clone keeps the
                // original values for reading, and the other receives the rotated ones.
                foreach (enCara Key in Works.Keys)
                {
                    foreach (object Work in Works[Key])
                    {
                        // Dispatch is by simple type name. A work whose type matches none of the
                        // four names is not added to RotatedWorks and is dropped from Works on
                        // success.
                        string Type = Work.GetType().Name;
                        switch (Type)
                        {
                            case "FORO":
                                FILE_PZA.FORO Hole = ((FILE_PZA.FORO)Work).Clone();
                                FILE_PZA.FORO RotatedHole = ((FILE_PZA.FORO)Work).Clone();
                                // Side is declared in this case section but is in scope for the
                                // whole switch block. That is why the later cases assign it
                                // without declaring it, and why moving this declaration would
                                // break them.
                                enCara Side = Hole.Side;
                                switch (Side)
                                {
                                    // Face transform for a point: -90 maps (x,y) to (y, L-x), 90
                                    // maps it to (H-y, x), and -180 maps it to (L-x, H-y). Example
                                    // with L 800, H 600 and a hole at (100,50): -90 gives
                                    // (50,700), 90 gives (550,100), and -180 gives (700,550).
                                    // After a quarter turn the piece becomes 600 by 800, and both
                                    // rotated points fit inside it.
                                    case enCara.Side1:
                                        if (Angle == -90)
                                        {
                                            RotatedHole.Qx = Hole.Qy;
                                            RotatedHole.Qy = MaximumLength - Hole.Qx;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedHole.Qx = MaximumHeight - Hole.Qy;
                                            RotatedHole.Qy = Hole.Qx;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedHole.Qx = MaximumLength - Hole.Qx;
                                            RotatedHole.Qy = MaximumHeight - Hole.Qy;
                                        }
                                        break;

                                    // Side2 holes use the same face transform as Side1 and stay on
                                    // Side2.
                                    case enCara.Side2:
                                        if (Angle == -90)
                                        {
                                            RotatedHole.Qx = Hole.Qy;
                                            RotatedHole.Qy = MaximumLength - Hole.Qx;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedHole.Qx = MaximumHeight - Hole.Qy;
                                            RotatedHole.Qy = Hole.Qx;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedHole.Qx = MaximumLength - Hole.Qx;
                                            RotatedHole.Qy = MaximumHeight - Hole.Qy;
                                        }
                                        break;

                                    // Edge holes change side. At -90 the edges cycle 6 to 5, 5 to
                                    // 4, 4 to 3 and 3 to 6; at 90 the cycle runs the other way;
                                    // -180 swaps 6 with 4 and 3 with 5. Side6 and Side4 holes
                                    // carry over their Qy, Side3 and Side5 holes carry over their
                                    // Qx, and the other coordinate is set to 0. Example: a Side6
                                    // hole with Qy 120, H 600 and Angle 90 becomes a Side3 hole
                                    // with Qx 480, Qy 0.
                                    case enCara.Side6:
                                        if (Angle == -90)
                                        {
                                            RotatedHole.Side = enCara.Side5;
                                            RotatedHole.Qx = Hole.Qy;
                                            RotatedHole.Qy = 0;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedHole.Side = enCara.Side3;
                                            RotatedHole.Qx = MaximumHeight - Hole.Qy;
                                            RotatedHole.Qy = 0;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedHole.Side = enCara.Side4;
                                            RotatedHole.Qx = 0;
                                            RotatedHole.Qy = MaximumHeight - Hole.Qy;
                                        }
                                        break;

                                    // Same mapping as Side6, with the target sides 3 and 5
                                    // exchanged.
                                    case enCara.Side4:
                                        if (Angle == -90)
                                        {
                                            RotatedHole.Side = enCara.Side3;
                                            RotatedHole.Qx = Hole.Qy;
                                            RotatedHole.Qy = 0;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedHole.Side = enCara.Side5;
                                            RotatedHole.Qx = MaximumHeight - Hole.Qy;
                                            RotatedHole.Qy = 0;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedHole.Side = enCara.Side6;
                                            RotatedHole.Qx = 0;
                                            RotatedHole.Qy = MaximumHeight - Hole.Qy;
                                        }
                                        break;

                                    case enCara.Side3:
                                        // Example: with L 800, a Side3 hole at Qx 200 turned by
                                        // -90 becomes a Side6 hole at Qx 0, Qy 600.
                                        if (Angle == -90)
                                        {
                                            RotatedHole.Side = enCara.Side6;
                                            RotatedHole.Qx = 0;
                                            RotatedHole.Qy = MaximumLength - Hole.Qx;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedHole.Side = enCara.Side4;
                                            RotatedHole.Qx = 0;
                                            RotatedHole.Qy = Hole.Qx;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedHole.Side = enCara.Side5;
                                            RotatedHole.Qx = MaximumLength - Hole.Qx;
                                            RotatedHole.Qy = 0;
                                        }
                                        break;

                                    // Side5 mirrors the Side3 mapping, with target sides 4 and 6
                                    // exchanged.
                                    case enCara.Side5:
                                        if (Angle == -90)
                                        {
                                            RotatedHole.Side = enCara.Side4;
                                            RotatedHole.Qx = 0;
                                            RotatedHole.Qy = MaximumLength - Hole.Qx;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedHole.Side = enCara.Side6;
                                            RotatedHole.Qx = 0;
                                            RotatedHole.Qy = Hole.Qx;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedHole.Side = enCara.Side3;
                                            RotatedHole.Qx = MaximumLength - Hole.Qx;
                                            RotatedHole.Qy = 0;
                                        }
                                        break;
                                }

                                // Holes are keyed by the rotated side, so a hole moving to another
                                // edge lands in that edge's list. Side1 and Side2 holes keep their
                                // key.
                                if (!RotatedWorks.ContainsKey(RotatedHole.Side))
                                    RotatedWorks.Add(RotatedHole.Side, new List<object>());
                                RotatedWorks[RotatedHole.Side].Add(RotatedHole);
                                break;

                            case "FRESATA":
                                // Groove positions subtract the groove's DL or DH as well as the
                                // coordinate. Example with L 800, H 600 and a groove at Qx 100, Qy
                                // 50, DL 200, DH 30: -90 gives Qx 50, Qy 500; 90 gives Qx 520, Qy
                                // 100; -180 gives Qx 500, Qy 520.
                                FILE_PZA.FRESATA Groove = ((FILE_PZA.FRESATA)Work).Clone();
                                FILE_PZA.FRESATA RotatedG = ((FILE_PZA.FRESATA)Work).Clone();
                                // Side is assigned, not declared; it is the variable declared in
                                // the FORO case of this same switch block.
                                Side = Groove.Side;
                                switch (Side)
                                {
                                    case enCara.Side1:
                                        if (Angle == -90)
                                        {
                                            RotatedG.Qx = Groove.Qy;
                                            RotatedG.Qy = MaximumLength - Groove.Qx - Groove.DL;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedG.Qx = MaximumHeight - Groove.Qy - Groove.DH;
                                            RotatedG.Qy = Groove.Qx;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedG.Qx = MaximumLength - Groove.Qx - Groove.DL;
                                            RotatedG.Qy = MaximumHeight - Groove.Qy - Groove.DH;
                                        }
                                        break;

                                    case enCara.Side2:
                                        if (Angle == -90)
                                        {
                                            RotatedG.Qx = Groove.Qy;
                                            RotatedG.Qy = MaximumLength - Groove.Qx - Groove.DL;
                                        }
                                        else if (Angle == 90)
                                        {
                                            RotatedG.Qx = MaximumHeight - Groove.Qy - Groove.DH;
                                            RotatedG.Qy = Groove.Qx;
                                        }
                                        else if (Angle == -180)
                                        {
                                            RotatedG.Qx = MaximumLength - Groove.Qx - Groove.DL;
                                            RotatedG.Qy = MaximumHeight - Groove.Qy - Groove.DH;
                                        }
                                        break;

                                    // A groove on any edge side stops the rotation with -1. The
                                    // results are assigned only at the end, so Works is left
                                    // untouched.
                                    case enCara.Side6:
                                    case enCara.Side4:
                                    case enCara.Side3:
                                    case enCara.Side5:
                                        return -1;
                                }
                                // For quarter turns, DL and DH swap; in the example above this
                                // gives DL 30, DH 200. Both values are read from the unrotated
                                // clone, so the two assignments cannot overwrite each other.
                                if (Math.Abs(Angle) == 90)
                                {
                                    RotatedG.DH = Groove.DL;
                                    RotatedG.DL = Groove.DH;
                                }
                                // A groove's side never changes here, so it stays under Side1 or
                                // Side2.
                                if (!RotatedWorks.ContainsKey(RotatedG.Side))
                                    RotatedWorks.Add(RotatedG.Side, new List<object>());
                                RotatedWorks[RotatedG.Side].Add(RotatedG);
                                break;
                            // Profiles are supported only on Side1; Side2 returns -1 here, unlike
                            // holes and grooves. Only the Points are rotated, with the same face
                            // transform as holes, and the profile's own Qx and Qy are not changed.
                            case "PROFILO":
                                FILE_PZA.PROFILO Prf = ((FILE_PZA.PROFILO)Work).Clone();
                                FILE_PZA.PROFILO RotatedProfilo = ((FILE_PZA.PROFILO)Work).Clone();
                                Side = Prf.Side;
                                // Named index because the POLICURVA case's counter lives in a
                                // block nested in the same switch scope, where a second index
                                // would clash.
                                int index = 0;
                                foreach (var Pnt in Prf.Points)
                                {
                                    // The side is tested for each point but is the same every
                                    // time, so a non-Side1 profile fails on its first point. A
                                    // profile with an empty Points list skips the test and is kept
                                    // unchanged.
                                    switch (Side)
                                    {
                                        case enCara.Side1:
                                            if (Angle == -90)
                                            {
                                                RotatedProfilo.Points[index].x = Pnt.y;
                                                RotatedProfilo.Points[index].y = MaximumLength - Pnt.x;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedProfilo.Points[index].x = MaximumHeight - Pnt.y;
                                                RotatedProfilo.Points[index].y = Pnt.x;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedProfilo.Points[index].x = MaximumLength - Pnt.x;
                                                RotatedProfilo.Points[index].y = MaximumHeight - Pnt.y;
                                            }
                                            break;

                                        case enCara.Side2:
                                        case enCara.Side3:
                                        case enCara.Side4:
                                        case enCara.Side5:
                                        case enCara.Side6:
                                            return -1;
                                    }
                                    index++;
                                }
                                if (!RotatedWorks.ContainsKey(RotatedProfilo.Side))
                                    RotatedWorks.Add(RotatedProfilo.Side, new List<object>());
                                RotatedWorks[RotatedProfilo.Side].Add(RotatedProfilo);
                                break;
                            case "POLICURVA":

                                // PolyCurve is read and RotatedPolyCurve is written, so the point
                                // values used in each formula are always the unrotated ones.
                                FILE_PZA.POLICURVA PolyCurve = ((FILE_PZA.POLICURVA)Work).Clone();
                                FILE_PZA.POLICURVA RotatedPolyCurve = ((FILE_PZA.POLICURVA)Work).Clone();
                                {
                                    // The extra braces only scope index2. It cannot reuse the name
                                    // index, which is already declared for the whole switch block.
                                    int index2 = 0;
                                    foreach (var Pnt in PolyCurve.Points)
                                    {
                                        // Polycurves follow the profile rules exactly: the face
                                        // transform is applied to Side1 points, and any other side
                                        // fails with -1 unless the point list is empty.
                                        switch (PolyCurve.Side)
                                        {
                                            case enCara.Side1:
                                                if (Angle == -90)
                                                {
                                                    RotatedPolyCurve.Points[index2].x = Pnt.y;
                                                    RotatedPolyCurve.Points[index2].y = MaximumLength - Pnt.x;
                                                }
                                                else if (Angle == 90)
                                                {
                                                    RotatedPolyCurve.Points[index2].x = MaximumHeight - Pnt.y;
                                                    RotatedPolyCurve.Points[index2].y = Pnt.x;
                                                }
                                                else if (Angle == -180)
                                                {
                                                    RotatedPolyCurve.Points[index2].x = MaximumLength - Pnt.x;
                                                    RotatedPolyCurve.Points[index2].y = MaximumHeight - Pnt.y;
                                                }
                                                break;

                                            case enCara.Side2:
                                            case enCara.Side3:
                                            case enCara.Side4:
                                            case enCara.Side5:
                                            case enCara.Side6:
                                                return -1;
                                        }
                                        index2++;
                                    }
                                }
                                // The polycurve's side is unchanged, so it is filed back under
                                // Side1.
                                if (!RotatedWorks.ContainsKey(RotatedPolyCurve.Side))
                                    RotatedWorks.Add(RotatedPolyCurve.Side, new List<object>());
                                RotatedWorks[RotatedPolyCurve.Side].Add(RotatedPolyCurve);
                                break;
                        }
                    }
                }

                // The second set is processed only when it is non-null and non-empty. It goes
                // through the same per-type rules, but into RotatedWorksF2. A -1 here also leaves
                // Works untouched, because Works is assigned after this loop.
                if (WorksSide2 != null && WorksSide2.Count > 0)
                {
                    foreach (enCara Key in WorksSide2.Keys)
                    {
                        foreach (object Work in WorksSide2[Key])
                        {
                            string Type = Work.GetType().Name;
                            switch (Type)
                            {
                                case "FORO":
                                    FILE_PZA.FORO HoleF2 = ((FILE_PZA.FORO)Work).Clone();
                                    FILE_PZA.FORO RotatedHoleF2 = ((FILE_PZA.FORO)Work).Clone();
                                    // Declaring Side again is legal because this switch is a
                                    // different block from the main loop's switch.
                                    enCara Side = HoleF2.Side;
                                    switch (Side)
                                    {
                                        // Side1 and Side2 holes in this set use the same face
                                        // transform as in the main loop.
                                        case enCara.Side1:
                                            if (Angle == -90)
                                            {
                                                RotatedHoleF2.Qx = HoleF2.Qy;
                                                RotatedHoleF2.Qy = MaximumLength - HoleF2.Qx;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedHoleF2.Qx = MaximumHeight - HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedHoleF2.Qx = MaximumLength - HoleF2.Qx;
                                                RotatedHoleF2.Qy = MaximumHeight - HoleF2.Qy;
                                            }
                                            break;

                                        case enCara.Side2:
                                            if (Angle == -90)
                                            {
                                                RotatedHoleF2.Qx = HoleF2.Qy;
                                                RotatedHoleF2.Qy = MaximumLength - HoleF2.Qx;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedHoleF2.Qx = MaximumHeight - HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedHoleF2.Qx = MaximumLength - HoleF2.Qx;
                                                RotatedHoleF2.Qy = MaximumHeight - HoleF2.Qy;
                                            }
                                            break;

                                        // Edge holes in this set change side as in the main loop,
                                        // but the coordinate that the main loop sets to 0 is
                                        // carried across instead. Example: a Side6 hole at Qx 10,
                                        // Qy 120 turned by -90 becomes a Side5 hole at Qx 120, Qy
                                        // 10.
                                        case enCara.Side6:
                                            if (Angle == -90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side5;
                                                RotatedHoleF2.Qx = HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side3;
                                                RotatedHoleF2.Qx = MaximumHeight - HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedHoleF2.Side = enCara.Side4;
                                                RotatedHoleF2.Qx = HoleF2.Qx;
                                                RotatedHoleF2.Qy = MaximumHeight - HoleF2.Qy;
                                            }
                                            break;

                                        // Side4 takes the same target sides as in the main loop,
                                        // and again keeps both coordinates. Example: Qx 10, Qy 120
                                        // turned by 90 with H 600 becomes Side5 at Qx 480, Qy 10.
                                        case enCara.Side4:
                                            if (Angle == -90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side3;
                                                RotatedHoleF2.Qx = HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side5;
                                                RotatedHoleF2.Qx = MaximumHeight - HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedHoleF2.Side = enCara.Side6;
                                                RotatedHoleF2.Qx = HoleF2.Qx;
                                                RotatedHoleF2.Qy = MaximumHeight - HoleF2.Qy;
                                            }
                                            break;

                                        // Example: with L 800, a Side3 hole at Qx 200, Qy 15
                                        // turned by -90 becomes Side6 at Qx 785, Qy 200. At -180
                                        // only Qx is mirrored and Qy is kept.
                                        case enCara.Side3:
                                            if (Angle == -90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side6;
                                                RotatedHoleF2.Qx = MaximumLength - HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side4;
                                                RotatedHoleF2.Qx = HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedHoleF2.Side = enCara.Side5;
                                                RotatedHoleF2.Qx = MaximumLength - HoleF2.Qx;
                                                RotatedHoleF2.Qy = HoleF2.Qy;
                                            }
                                            break;

                                        // Side5 uses the same formulas as Side3, with target sides
                                        // 4 and 6 exchanged.
                                        case enCara.Side5:
                                            if (Angle == -90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side4;
                                                RotatedHoleF2.Qx = MaximumLength - HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedHoleF2.Side = enCara.Side6;
                                                RotatedHoleF2.Qx = HoleF2.Qy;
                                                RotatedHoleF2.Qy = HoleF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedHoleF2.Side = enCara.Side3;
                                                RotatedHoleF2.Qx = MaximumLength - HoleF2.Qx;
                                                RotatedHoleF2.Qy = HoleF2.Qy;
                                            }
                                            break;
                                    }

                                    // Rotated holes from the second set go into their own
                                    // dictionary, never into RotatedWorks, so the two sets stay
                                    // separate.
                                    if (!RotatedWorksF2.ContainsKey(RotatedHoleF2.Side))
                                        RotatedWorksF2.Add(RotatedHoleF2.Side, new List<object>());
                                    RotatedWorksF2[RotatedHoleF2.Side].Add(RotatedHoleF2);
                                    break;

                                // Grooves in this set follow the main-loop rules: the face
                                // transform offset by DL or DH, -1 on edge sides, and the extent
                                // swap for quarter turns.
                                case "FRESATA":
                                    FILE_PZA.FRESATA GrooveF2 = ((FILE_PZA.FRESATA)Work).Clone();
                                    FILE_PZA.FRESATA RotatedGF2 = ((FILE_PZA.FRESATA)Work).Clone();
                                    Side = GrooveF2.Side;
                                    switch (Side)
                                    {
                                        case enCara.Side1:
                                            if (Angle == -90)
                                            {
                                                RotatedGF2.Qx = GrooveF2.Qy;
                                                RotatedGF2.Qy = MaximumLength - GrooveF2.Qx - GrooveF2.DL;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedGF2.Qx = MaximumHeight - GrooveF2.Qy - GrooveF2.DH;
                                                RotatedGF2.Qy = GrooveF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedGF2.Qx = MaximumLength - GrooveF2.Qx - GrooveF2.DL;
                                                RotatedGF2.Qy = MaximumHeight - GrooveF2.Qy - GrooveF2.DH;
                                            }
                                            break;

                                        case enCara.Side2:
                                            if (Angle == -90)
                                            {
                                                RotatedGF2.Qx = GrooveF2.Qy;
                                                RotatedGF2.Qy = MaximumLength - GrooveF2.Qx - GrooveF2.DL;
                                            }
                                            else if (Angle == 90)
                                            {
                                                RotatedGF2.Qx = MaximumHeight - GrooveF2.Qy - GrooveF2.DH;
                                                RotatedGF2.Qy = GrooveF2.Qx;
                                            }
                                            else if (Angle == -180)
                                            {
                                                RotatedGF2.Qx = MaximumLength - GrooveF2.Qx - GrooveF2.DL;
                                                RotatedGF2.Qy = MaximumHeight - GrooveF2.Qy - GrooveF2.DH;
                                            }
                                            break;

                                        case enCara.Side6:
                                        case enCara.Side4:
                                        case enCara.Side3:
                                        case enCara.Side5:
                                            return -1;
                                    }
                                    // The swap again reads from the unrotated clone, so DL and DH
                                    // exchange cleanly.
                                    if (Math.Abs(Angle) == 90)
                                    {
                                        RotatedGF2.DH = GrooveF2.DL;
                                        RotatedGF2.DL = GrooveF2.DH;
                                    }
                                    if (!RotatedWorksF2.ContainsKey(RotatedGF2.Side))
                                        RotatedWorksF2.Add(RotatedGF2.Side, new List<object>());
                                    RotatedWorksF2[RotatedGF2.Side].Add(RotatedGF2);
                                    break;
                                // Profiles in this set follow the main-loop rules: Side1 points
                                // are rotated, and any other side returns -1.
                                case "PROFILO":
                                    FILE_PZA.PROFILO Prf = ((FILE_PZA.PROFILO)Work).Clone();
                                    FILE_PZA.PROFILO RotatedPrfF2 = ((FILE_PZA.PROFILO)Work).Clone();
                                    Side = Prf.Side;
                                    int index = 0;
                                    // A new index is declared here for the same reason as in the
                                    // main loop: it is in scope for this whole switch block.
                                    foreach (var Pnt in Prf.Points)
                                    {
                                        switch (Side)
                                        {
                                            case enCara.Side1:
                                                if (Angle == -90)
                                                {
                                                    RotatedPrfF2.Points[index].x = Pnt.y;
                                                    RotatedPrfF2.Points[index].y = MaximumLength - Pnt.x;
                                                }
                                                else if (Angle == 90)
                                                {
                                                    RotatedPrfF2.Points[index].x = MaximumHeight - Pnt.y;
                                                    RotatedPrfF2.Points[index].y = Pnt.x;
                                                }
                                                else if (Angle == -180)
                                                {
                                                    RotatedPrfF2.Points[index].x = MaximumLength - Pnt.x;
                                                    RotatedPrfF2.Points[index].y = MaximumHeight - Pnt.y;
                                                }
                                                break;

                                            case enCara.Side2:
                                            case enCara.Side3:
                                            case enCara.Side4:
                                            case enCara.Side5:
                                            case enCara.Side6:
                                                return -1;
                                        }
                                        index++;
                                    }
                                    if (!RotatedWorksF2.ContainsKey(RotatedPrfF2.Side))
                                        RotatedWorksF2.Add(RotatedPrfF2.Side, new List<object>());
                                    RotatedWorksF2[RotatedPrfF2.Side].Add(RotatedPrfF2);
                                    break;
                                case "POLICURVA":

                                    FILE_PZA.POLICURVA PolyCurveF2 = ((FILE_PZA.POLICURVA)Work).Clone();
                                    FILE_PZA.POLICURVA RotatedPolyCurveF2 = ((FILE_PZA.POLICURVA)Work).Clone();
                                    {
                                        int index2 = 0;
                                        // Same polycurve handling as the main loop: points are
                                        // rotated only on Side1, and an empty point list is kept
                                        // as is.
                                        foreach (var Pnt in PolyCurveF2.Points)
                                        {
                                            switch (PolyCurveF2.Side)
                                            {
                                                case enCara.Side1:
                                                    if (Angle == -90)
                                                    {
                                                        RotatedPolyCurveF2.Points[index2].x = Pnt.y;
                                                        RotatedPolyCurveF2.Points[index2].y = MaximumLength - Pnt.x;
                                                    }
                                                    else if (Angle == 90)
                                                    {
                                                        RotatedPolyCurveF2.Points[index2].x = MaximumHeight - Pnt.y;
                                                        RotatedPolyCurveF2.Points[index2].y = Pnt.x;
                                                    }
                                                    else if (Angle == -180)
                                                    {
                                                        RotatedPolyCurveF2.Points[index2].x = MaximumLength - Pnt.x;
                                                        RotatedPolyCurveF2.Points[index2].y = MaximumHeight - Pnt.y;
                                                    }
                                                    break;

                                                case enCara.Side2:
                                                case enCara.Side3:
                                                case enCara.Side4:
                                                case enCara.Side5:
                                                case enCara.Side6:
                                                    return -1;
                                            }
                                            index2++;
                                        }
                                    }
                                    // The polycurve is filed back under its unchanged side in the
                                    // second set's result.
                                    if (!RotatedWorksF2.ContainsKey(RotatedPolyCurveF2.Side))
                                        RotatedWorksF2.Add(RotatedPolyCurveF2.Side, new List<object>());
                                    RotatedWorksF2[RotatedPolyCurveF2.Side].Add(RotatedPolyCurveF2);
                                    break;
                            }
                        }
                    }
                }

                // Only quarter turns swap L and H. Example: 800 by 600 becomes 600 by 800. The
                // values are written both to common.PzaFile.Piece and to this.Piece, because
                // FILE_PZA is a value type and the two need not be the same storage.
                if (Math.Abs(Angle) == 90)
                {
                    common.PzaFile.Piece.L = MaximumHeight;
                    Piece.L = MaximumHeight;

                    common.PzaFile.Piece.H = MaximumLength;
                    Piece.H = MaximumLength;

                    // Grain mapping: 1 becomes 2, any grain above 1 becomes 1, and zero or
                    // negative becomes 0. Example: 2 and 3 both give 1.
                    common.PzaFile.Piece.Grain = PzaGrain > 0 ? PzaGrain == 1 ? 2 : 1 : 0;
                    Piece.Grain = PzaGrain > 0 ? PzaGrain == 1 ? 2 : 1 : 0;
                }

                // Reached only when no work caused a -1 return, so Works is replaced all at once.
                Works = RotatedWorks;
                // WorksSide2 is replaced under the same test that decided whether it was
                // processed. A null argument therefore comes back null, and an empty dictionary
                // comes back as the same object.
                if (WorksSide2 != null && WorksSide2.Count > 0)
                    WorksSide2 = RotatedWorksF2;
                Retval = 0;
            }
            catch (Exception)
            {
                // Any exception also yields -1, for example a null entry in a list, whose GetType
                // call throws. If it is thrown before the assignments above, Works and WorksSide2
                // keep their previous contents.
                Retval = -1;
            }
            return Retval;
        }
    }
}
