/*
 * Turns a positioning move into the GPL macro sequence that reproduces it, and turns its end tool
 * point into joint coordinates. GetCorrespondingGPLMacros picks one of two decision trees by the
 * current interpolation kind. Each tree builds the ISOG0 first, then chooses the surrounding
 * macros from the kinematic type, the type of the previous displacement, a pending
 * interpolation-kind change and whether the outfit changed. Building G0 fills the shared
 * cValuedISOAxesSequence, and the ThreeAxes tree may also clear the SetUsingSETRIFLOC flag of
 * nontrivialFaceCSData. The two GetEndJointPPR overloads pass the end point through the
 * kinematics, converting between inches and millimetres around the call when the axes sequence and
 * the point's coordinate system use different units.
 */
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.Compiler;
using ISOCNC.ISO.Instructions.Gs.CoordinateSystem;
using ISOCNC.ISO.GPLMacros;
using RalneVo.Base;

namespace ISOCNC.ISO.Actions
{
    /// <summary>
    /// Clase para la representación de un posicionamiento.
    /// </summary>
    public sealed class Positioning : Displacement {
        /// <summary>
        /// Datos del sistema de coordenadas de cara no trivial asociados al posicionamiento.
        /// </summary>
        private FaceCoordinateSystemData nontrivialFaceCSData;
        /// <summary>
        /// Getter y setter del campo <see cref="nontrivialFaceCSData"/>.
        /// </summary>
        public FaceCoordinateSystemData NontrivialFaceCSData {
            // Outside code can attach face data only through this property. The constructor leaves
            // it null, and GetMacrosForNormalIK both reads it and clears its SetUsingSETRIFLOC
            // flag.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get => nontrivialFaceCSData;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set => nontrivialFaceCSData = value;
        }

        /// <summary>
        /// Builds the ISOG0 macro for this move. The axes sequence has to be filled with the end
        /// point before the macro is constructed, because ISOG0 receives it with its coordinates
        /// already set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreatePositioningMacro(GPLMacrosDictionary dictionary, out ISOG0 positioning)
        {
            // The end tool point is lifted two coordinate-system levels, to the parent of its
            // parent, so the G0 coordinates are expressed there rather than in the system where
            // endTPD stores them; GetEndJointPPR climbs only one level.
            PointRepresentation endPoint = endTPD.PointFPR.GetParentCoordinateSystemRepresentation()
                                                          .GetParentCoordinateSystemRepresentation();
            // This mutates the shared axes sequence field, so any later reader of
            // cValuedISOAxesSequence sees these linear coordinates.
            cValuedISOAxesSequence.AssignLinearAxesCoordinates_5Axes(endPoint);
            // McrLoc, the source instruction and CISOLineIndex link the macro back to the
            // instruction that produced it.
            positioning = new ISOG0(dictionary, McrLoc, abi.SourceInstruction,
                                    CISOLineIndex, cValuedISOAxesSequence);
        }

        /// <summary>
        /// Builds the RESRIFLOC macro from the linear axes sequence of the current real axes
        /// record, not from this move's end point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CreateRESRIFLOCMacro(GPLMacrosDictionary dictionary, out RESRIFLOC resriFLOC)
        {
            resriFLOC = new RESRIFLOC(dictionary, McrLoc, abi.SourceInstruction,
                                      abi.CurrentRealAxesRecord.Linears.CISOLinearISOAxesSequence);
        }

        /// <summary>
        /// Collects the macros for implicit kinematics. WAITSTILL, G216 and M6 come from one base
        /// overload and M2 from another, and both look them up in the same dictionary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetStandardKinematicsMacros(GPLMacrosDictionary dictionary, out WAITSTILL waitStill, out ISOM2 m2, out ISOG216 g216, out ISOM6 m6)
        {
            GetNeededMacros(dictionary, out waitStill, out g216, out m6);
            GetNeededMacros(dictionary, out m2);
        }

        /// <summary>
        /// Explicit-kinematics counterpart: WAITSTILL, G217 and the KINEMATICEXPR array come from
        /// one overload and M2 from another. Callers index the array from 0 to 9, so it must hold
        /// at least ten entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void GetExplicitKinematicsMacros(GPLMacrosDictionary dictionary, out WAITSTILL waitStill, out ISOM2 m2, out ISOG217 g217, out KINEMATICEXPR[] kinematicExprs)
        {
            GetNeededMacros(dictionary, out waitStill, out g217, out kinematicExprs);
            GetNeededMacros(dictionary, out m2);
        }

        /// <summary>
        /// Decision tree for the ThreeAxes interpolation kind. Every returned array follows one
        /// pattern: WAITSTILL, then either M2 or RESRIFLOC (never both), then the kinematics
        /// selection, then G0, then WAITSTILL again. The array is cut to G0 plus WAITSTILL only
        /// when the previous move is neither the starting positioning nor an interpolation and
        /// neither a kind change nor an outfit change is pending.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private GPLMacro[] GetMacrosForNormalIK(GPLMacrosDictionary dictionary) {
            // G0 is built before any branching, so the axes sequence is filled on every path,
            // including the short ones.
            CreatePositioningMacro(dictionary, out var g0); // ISOG0
            // Implicit kinematics are framed with G216 and M6. Explicit ones, in the else branch,
            // use G217 and ten KINEMATICEXPR macros.
            if (abi.KinematicType == KinematicType.Implicit) {
                // Right after the starting positioning, the kinematics macros are emitted
                // unconditionally, with neither M2 nor RESRIFLOC.
                if (previousDisplacement is StartingPositioning) {
                    GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                    return new GPLMacro[] { waitStill, g216, m6, g0, waitStill };
                }
                else if (previousDisplacement is InterpolationDisplacement) {
                    // A pending interpolation-kind change takes precedence over an outfit change
                    // and over the face data. It puts M2 before G216 and M6 and leaves the
                    // SetUsingSETRIFLOC flag untouched.
                    if (unprocessedInterpolationKindChange != null) {
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, m2, g216, m6, g0, waitStill };
                    }
                    else if (outfitChanged) {
                        // Face data set through SETRIFLOC is reset with RESRIFLOC before G216 is
                        // emitted. This check comes before the test on the previous end point's
                        // coordinate system.
                        if (nontrivialFaceCSData != null && nontrivialFaceCSData.SetUsingSETRIFLOC) {
                            // Clearing the flag here means a later positioning that uses the same
                            // face data object emits no second RESRIFLOC unless the flag is set
                            // again.
                            nontrivialFaceCSData.SetUsingSETRIFLOC = false;
                            CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                            // This three-output overload supplies G216 and M6 without fetching M2.
                            GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                            return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                        }
                        else if (PreviousDisplacement.EndPointFPR.CS is EulerCoordinateSystem) {
                            CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                            GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                            return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                        }
                        else if (PreviousDisplacement.EndPointFPR.CS is GenericCoordinateSystem) {
                            CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                            GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                            return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                        }
                        else {
                            // Any other coordinate system at the previous end point gets the
                            // kinematics macros without RESRIFLOC.
                            GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                            return new GPLMacro[] { waitStill, g216, m6, g0, waitStill };
                        }
                    }
                    else if (nontrivialFaceCSData != null && nontrivialFaceCSData.SetUsingSETRIFLOC) {
                        nontrivialFaceCSData.SetUsingSETRIFLOC = false;
                        CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                        GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                        return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                    }
                    else if (PreviousDisplacement.EndPointFPR.CS is EulerCoordinateSystem) {
                        CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                    }
                    else if (PreviousDisplacement.EndPointFPR.CS is GenericCoordinateSystem) {
                        CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                    }
                    else {
                        GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                        return new GPLMacro[] { waitStill, g216, m6, g0, waitStill };
                    }
                }
                else {
                    // Here the previous displacement is neither the starting positioning nor an
                    // interpolation, and its end point's coordinate system is not examined.
                    if (unprocessedInterpolationKindChange != null) {
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, m2, g216, m6, g0, waitStill };
                    }
                    else if (outfitChanged) {
                        // With an outfit change, pending SETRIFLOC face data puts RESRIFLOC where
                        // M2 would otherwise stand.
                        if (nontrivialFaceCSData != null && nontrivialFaceCSData.SetUsingSETRIFLOC) {
                            nontrivialFaceCSData.SetUsingSETRIFLOC = false;
                            CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                            GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                            return new GPLMacro[] { waitStill, resriFloc, g216, m6, g0, waitStill };
                        }
                        else {
                            GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                            return new GPLMacro[] { waitStill, m2, g216, m6, g0, waitStill };
                        }
                    }
                    else {
                        // Nothing needs reselecting, so the move is just G0 followed by WAITSTILL,
                        // with no leading WAITSTILL.
                        GetNeededMacros(dictionary, out WAITSTILL waitStill);
                        return new GPLMacro[] { g0, waitStill };
                    }
                }
            }
            else {
                // Under explicit kinematics, every kinematics reselection emits G217 followed by
                // exactly ten KINEMATICEXPR entries, taken by index 0 to 9.
                if (previousDisplacement is StartingPositioning) {
                    GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG217 g217, out KINEMATICEXPR[] kinematicExprs);
                    // After the starting positioning the array holds 14 macros: WAITSTILL, G217,
                    // ten expressions, G0 and WAITSTILL.
                    return new GPLMacro[] { waitStill, g217,
                                            kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                            kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                            g0, waitStill };
                }
                else if (previousDisplacement is InterpolationDisplacement) {
                    // After an interpolation with a pending kind change, M2 is inserted after the
                    // first WAITSTILL, which gives 15 macros.
                    if (unprocessedInterpolationKindChange != null) {
                        GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                        return new GPLMacro[] { waitStill, m2, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                g0, waitStill };
                    }
                    else if (outfitChanged) {
                        // Pending SETRIFLOC face data is cleared, and RESRIFLOC is placed between
                        // the first WAITSTILL and G217.
                        if (nontrivialFaceCSData != null && nontrivialFaceCSData.SetUsingSETRIFLOC) {
                            nontrivialFaceCSData.SetUsingSETRIFLOC = false;
                            CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                            GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                            return new GPLMacro[] { waitStill, resriFloc, g217,
                                                    kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                    kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                    g0, waitStill };
                        }
                        else {
                            // With an outfit change but no pending face data, this branch emits no
                            // M2 after an interpolation. The branches below, where the previous
                            // move is of another type, do add M2.
                            GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                            return new GPLMacro[] { waitStill, g217,
                                                    kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                    kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                    g0, waitStill };
                        }
                    }
                    else {
                        // Even with no kind change and no outfit change, the explicit tree still
                        // re-emits G217 and the expressions after an interpolation. Only the
                        // face-data flag decides whether RESRIFLOC comes before them.
                        if (nontrivialFaceCSData != null && nontrivialFaceCSData.SetUsingSETRIFLOC) {
                            nontrivialFaceCSData.SetUsingSETRIFLOC = false;
                            CreateRESRIFLOCMacro(dictionary, out var resriFloc);
                            GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG217 g217, out KINEMATICEXPR[] kinematicExprs);
                            return new GPLMacro[] { waitStill, resriFloc, g217,
                                                    kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                    kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                    g0, waitStill };
                        }
                        else {
                            GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG217 g217, out KINEMATICEXPR[] kinematicExprs);
                            return new GPLMacro[] { waitStill, g217,
                                                    kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                    kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                    g0, waitStill };
                        }
                    }
                }
                else {
                    // When the previous displacement is of another type, either a kind change or
                    // an outfit change gives the full 15-macro sequence with M2.
                    if (unprocessedInterpolationKindChange != null) {
                        GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                        return new GPLMacro[] { waitStill, m2, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                g0, waitStill };
                    }
                    else if (outfitChanged) {
                        GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                        return new GPLMacro[] { waitStill, m2, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9], g0, waitStill };
                    }
                    else {
                        // With no pending change, only G0 and WAITSTILL are returned.
                        GetNeededMacros(dictionary, out WAITSTILL waitStill);
                        return new GPLMacro[] { g0, waitStill };
                    }
                }
            }
        }

        /// <summary>
        /// Decision tree for every interpolation kind other than ThreeAxes. It uses the same macro
        /// ordering as GetMacrosForNormalIK but never reads nontrivialFaceCSData or the previous
        /// end point's coordinate system. As a result it never emits RESRIFLOC and never clears the
        /// SETRIFLOC flag, and after an interpolation with nothing pending it returns only G0 and
        /// WAITSTILL.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private GPLMacro[] GetMacrosForOtherIK(GPLMacrosDictionary dictionary) {
            CreatePositioningMacro(dictionary, out var g0); // ISOG0
            if (abi.KinematicType == KinematicType.Implicit) {
                // After the starting positioning, the kinematics macros are emitted without M2.
                if (previousDisplacement is StartingPositioning) {
                    GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                    return new GPLMacro[] { waitStill, g216, m6, g0, waitStill };
                }
                else if (previousDisplacement is InterpolationDisplacement) {
                    // After an interpolation, a pending kind change gives the kinematics selection
                    // without M2, while an outfit change adds M2.
                    if (unprocessedInterpolationKindChange != null) {
                        GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG216 g216, out ISOM6 m6);
                        return new GPLMacro[] { waitStill, g216, m6, g0, waitStill };
                    }
                    else if (outfitChanged) {
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, m2, g216, m6, g0, waitStill };
                    }
                    else {
                        // After an interpolation with nothing pending, only G0 and WAITSTILL are
                        // returned.
                        GetNeededMacros(dictionary, out WAITSTILL waitStill);
                        return new GPLMacro[] { g0, waitStill };
                    }
                }
                else {
                    // For other previous displacement types, either a kind change or an outfit
                    // change adds M2 before G216 and M6.
                    if (unprocessedInterpolationKindChange != null) {
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, m2, g216, m6, g0, waitStill };
                    }
                    else if (outfitChanged) {
                        GetStandardKinematicsMacros(dictionary, out var waitStill, out var m2, out var g216, out var m6);
                        return new GPLMacro[] { waitStill, m2, g216, m6, g0, waitStill };
                    }
                    else {
                        GetNeededMacros(dictionary, out WAITSTILL waitStill);
                        return new GPLMacro[] { g0, waitStill };
                    }
                }
            }
            else {
                // Explicit kinematics follow the same shape, with G217 and ten KINEMATICEXPR
                // entries in place of G216 and M6.
                if (previousDisplacement is StartingPositioning) {
                    GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG217 g217, out KINEMATICEXPR[] kinematicExprs);
                    return new GPLMacro[] { waitStill, g217,
                                            kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                            kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                            g0, waitStill };
                }
                else if (previousDisplacement is InterpolationDisplacement) {
                    // After an interpolation, a kind change gives 14 macros without M2, while an
                    // outfit change gives 15 with M2.
                    if (unprocessedInterpolationKindChange != null) {
                        GetNeededMacros(dictionary, out WAITSTILL waitStill, out ISOG217 g217, out KINEMATICEXPR[] kinematicExprs);
                        return new GPLMacro[] { waitStill, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                g0, waitStill };
                    }
                    else if (outfitChanged) {
                        GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                        return new GPLMacro[] { waitStill, m2, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                g0, waitStill };
                    }
                    else {
                        // With nothing pending after an interpolation, only G0 and WAITSTILL are
                        // returned.
                        GetNeededMacros(dictionary, out WAITSTILL waitStill);
                        return new GPLMacro[] { g0, waitStill };
                    }
                }
                else {
                    // For other previous displacement types, either change gives the 15-macro
                    // sequence with M2.
                    if (unprocessedInterpolationKindChange != null) {
                        GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                        return new GPLMacro[] { waitStill, m2, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                g0, waitStill };
                    }
                    else if (outfitChanged) {
                        GetExplicitKinematicsMacros(dictionary, out var waitStill, out var m2, out var g217, out var kinematicExprs);
                        return new GPLMacro[] { waitStill, m2, g217,
                                                kinematicExprs[0], kinematicExprs[1], kinematicExprs[2], kinematicExprs[3], kinematicExprs[4],
                                                kinematicExprs[5], kinematicExprs[6], kinematicExprs[7], kinematicExprs[8], kinematicExprs[9],
                                                g0, waitStill };
                    }
                    else {
                        GetNeededMacros(dictionary, out WAITSTILL waitStill);
                        return new GPLMacro[] { g0, waitStill };
                    }
                }
            }
        }

        /// <summary>
        /// Overrides the Displacement entry point. ThreeAxes interpolation uses the tree that can
        /// emit RESRIFLOC, and every other kind goes to GetMacrosForOtherIK. Both trees fill the
        /// axes sequence; only the ThreeAxes tree may clear the face-data flag.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override GPLMacro[] GetCorrespondingGPLMacros(GPLMacrosDictionary dictionary) {
            if (abi.CurrentIK == InterpolationKind.ThreeAxes) return GetMacrosForNormalIK(dictionary); else return GetMacrosForOtherIK(dictionary);
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        /// <param name="basicInfo">Información del actions anterior.</param>
        /// <param name="kinematics">Cinemática del actions.</param>
        /// <param name="prevOutfit">Indica el indicador del UUS (outfit) elegido para
        /// realizar el movimiento.</param>
        /// <param name="prevAction">Desplazamiento anterior.</param>
        /// <param name="endTPD">Datos de punto final de herramienta del desplazamiento.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Positioning(ActionBasicInfo basicInfo, Kinematics kinematics,
                           OutfitSelectorValue prevOutfit, Displacement prevAction, ToolPointData endTPD)
            : base(basicInfo, kinematics, prevOutfit, prevAction, endTPD) {
            // There is no face data until a caller sets the property, so the SETRIFLOC checks in
            // GetMacrosForNormalIK evaluate false until then.
            nontrivialFaceCSData = null;
        }

        /// <summary>
        /// Devuelve el punto final del movimiento especificado en forma de punto de la representación
        /// articular de la cinemática de la máquina.
        /// </summary>
        /// <returns>El punto final del movimiento especificado en forma de punto de la representación
        /// articular de la cinemática de la máquina.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointRepresentation GetEndJointPPR() {
            // The end point is climbed one level to its parent system, and the joint result is
            // returned in that parent system. The unit comparison, however, uses the original
            // point's system.
            PointRepresentation originalPPR = endTPD.PointFPR;
            PointRepresentation resultPPR = originalPPR.GetParentCoordinateSystemRepresentation();
            OrientedPoint auxOrientedPoint = new OrientedPoint(resultPPR, endTPD.Orientation);
            try {
                OrientedPoint resultJointsOP;
                // When the axes sequence's units match the units of the point's coordinate system,
                // the kinematics receive the coordinates unchanged.
                if (cValuedISOAxesSequence.LUS == originalPPR.CS.LUSystem) {
                    resultJointsOP = kinematics.GetJointCoordinatesOf(auxOrientedPoint);
                }
                else if (originalPPR.CS.LUSystem == LinearUnitsSystem.INCH) {
                    OrientedPoint aux1OrientedPoint = new OrientedPoint(new Triple(auxOrientedPoint.PointCoordinates.X * 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Y * 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Z * 25.4),
                                                                        new ToolOrientationData(auxOrientedPoint.Orientation));
                    OrientedPoint aux2OrientedPoint = kinematics.GetJointCoordinatesOf(aux1OrientedPoint);

                    resultJointsOP = new OrientedPoint(new Triple(aux2OrientedPoint.PointCoordinates.X / 25.4,
                                                                  aux2OrientedPoint.PointCoordinates.Y / 25.4,
                                                                  aux2OrientedPoint.PointCoordinates.Z / 25.4),
                                                       new ToolOrientationData(aux2OrientedPoint.Orientation));
                }
                else {
                    // Any other mismatch divides by 25.4 first and multiplies afterwards. For
                    // example, X = 50.8 enters as 2, and a joint X of 4 returns as 101.6.
                    OrientedPoint aux1OrientedPoint = new OrientedPoint(new Triple(auxOrientedPoint.PointCoordinates.X / 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Y / 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Z / 25.4),
                                                                        new ToolOrientationData(auxOrientedPoint.Orientation));
                    OrientedPoint aux2OrientedPoint = kinematics.GetJointCoordinatesOf(aux1OrientedPoint);

                    resultJointsOP = new OrientedPoint(new Triple(aux2OrientedPoint.PointCoordinates.X * 25.4,
                                                                  aux2OrientedPoint.PointCoordinates.Y * 25.4,
                                                                  aux2OrientedPoint.PointCoordinates.Z * 25.4),
                                                       new ToolOrientationData(aux2OrientedPoint.Orientation));
                }

                // Only the point coordinates of the joint result are kept; its orientation is not
                // part of the returned representation.
                return new PointRepresentation(resultPPR.CS, resultJointsOP.PointCoordinates);

            }
            catch (ExplicitKinematics.EvaluationException evExc) {
                // A kinematics evaluation failure is rethrown as ISO096 with the block index of
                // the source instruction, keeping the original exception as the inner one. Other
                // exceptions pass through unchanged.
                throw new Errors.ISOException(Errors.ISOExceptionCode.ISO096, abi.SourceInstruction.IL.BlockIndex,
                                                              Errors.ISOExceptionMessagesManager.GetMainMessageOf
                                                              (Errors.ISOExceptionCode.ISO096), evExc);
            }
        }

        /// <summary>
        /// Devuelve el punto final del movimiento especificado en forma de punto de la representación
        /// articular de la cinemática de la máquina, y las coordenadas de la herramienta en la cadena
        /// cinemática, en medidas de la representación del punto inicial de la herramienta que aparece en el
        /// movimiento.
        /// </summary>
        /// <param name="originalTool">Representación original del punto final de la herramienta.</param>
        /// <param name="originalToolProperty">Punto orientado en coordenadas articulares.</param>
        /// <returns>El punto final del movimiento especificado en forma de punto de la representación
        /// articular de la cinemática de la máquina.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PointRepresentation GetEndJointPPR(out PointRepresentation originalTool, out OrientedPoint originalToolProperty) {
            // Performs the same computation as the parameterless overload, but also hands back the
            // original end point and the full joint oriented point, coordinates and orientation,
            // through the out parameters.
            originalTool = endTPD.PointFPR;
            PointRepresentation resultPPR = originalTool.GetParentCoordinateSystemRepresentation();
            OrientedPoint auxOrientedPoint = new OrientedPoint(resultPPR, endTPD.Orientation);
            try {
                // originalToolProperty is assigned on every path that returns. If the kinematics
                // throw, the method ends with ISO096 instead.
                if (cValuedISOAxesSequence.LUS == originalTool.CS.LUSystem) {
                    originalToolProperty = kinematics.GetJointCoordinatesOf(auxOrientedPoint);
                }
                else if (originalTool.CS.LUSystem == LinearUnitsSystem.INCH) {
                    OrientedPoint aux1OrientedPoint = new OrientedPoint(new Triple(auxOrientedPoint.PointCoordinates.X * 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Y * 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Z * 25.4),
                                                                        new ToolOrientationData(auxOrientedPoint.Orientation));
                    OrientedPoint aux2OrientedPoint = kinematics.GetJointCoordinatesOf(aux1OrientedPoint);

                    originalToolProperty = new OrientedPoint(new Triple(aux2OrientedPoint.PointCoordinates.X / 25.4,
                                                       aux2OrientedPoint.PointCoordinates.Y / 25.4,
                                                       aux2OrientedPoint.PointCoordinates.Z / 25.4),
                                                       new ToolOrientationData(aux2OrientedPoint.Orientation));
                }
                else {
                    OrientedPoint aux1OrientedPoint = new OrientedPoint(new Triple(auxOrientedPoint.PointCoordinates.X / 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Y / 25.4,
                                                                                   auxOrientedPoint.PointCoordinates.Z / 25.4),
                                                                        new ToolOrientationData(auxOrientedPoint.Orientation));
                    OrientedPoint aux2OrientedPoint = kinematics.GetJointCoordinatesOf(aux1OrientedPoint);

                    originalToolProperty = new OrientedPoint(new Triple(aux2OrientedPoint.PointCoordinates.X * 25.4,
                                                       aux2OrientedPoint.PointCoordinates.Y * 25.4,
                                                       aux2OrientedPoint.PointCoordinates.Z * 25.4),
                                                       new ToolOrientationData(aux2OrientedPoint.Orientation));
                }

                // The result pairs the parent coordinate system of originalTool with the joint
                // coordinates also returned in originalToolProperty.
                return new PointRepresentation(resultPPR.CS, originalToolProperty.PointCoordinates);

            }
            catch (ExplicitKinematics.EvaluationException evExc) {
                // Evaluation failures are wrapped as ISO096 in the same way as in the other
                // overload.
                throw new Errors.ISOException(Errors.ISOExceptionCode.ISO096, abi.SourceInstruction.IL.BlockIndex,
                                                              Errors.ISOExceptionMessagesManager.GetMainMessageOf
                                                              (Errors.ISOExceptionCode.ISO096), evExc);
            }
        }

        /// <summary>
        /// Devuelve una cadena de caracteres que representa la instancia actual del posicionamiento
        /// </summary>
        /// <returns>Cadena de caracteres que representa la instancia actual del posicionamiento.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString() {
            // The base text is followed by the G00 code that marks this displacement as a
            // positioning.
            return base.ToString() + "G00";
        }
    }
}
