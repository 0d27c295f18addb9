/*
 * Turns one straight-line interpolation move into the GPL macros that a CNC program needs for it.
 * GetCorrespondingFiveAxesGPLMacros builds the set-up macros that go before the move. It chooses
 * them from the kinematic type, the kind of the previous displacement, a pending
 * interpolation-kind change and an outfit change, and every list it returns ends with the G1
 * macro. CalculateDisplacementDistance measures the segment against the previous displacement's
 * end point. GetChiefToGPLSendableInstruction turns the end joint point into linear axis
 * coordinates, either in a face coordinate system offset by its setting joint or in the parent
 * coordinate system, and wraps them in a LINEARABS macro.
 */
using System;
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.Compiler;
using ISOCNC;
using ISOCNC.Param;
using ISOCNC.TRC;
using ISOCNC.ISO;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Actions;

namespace ISOCNC.ISO.Actions
{
    /// <summary>
    /// A straight-line interpolation displacement that keeps no state of its own and reads abi,
    /// previousDisplacement, unprocessedInterpolationKindChange, outfitChanged,
    /// nontrivialFaceCSData and endTPD to decide what to emit.
    /// </summary>
    public sealed class LinearSegment : InterpolationDisplacement
    {
        /// <summary>
        /// Passes every argument unchanged to the base constructor; previous is the displacement
        /// whose end point is this segment's start and later drives both macro selection and
        /// distance.
        /// </summary>
        public LinearSegment(
            Action.ActionBasicInfo actionBasicInfo,
            Kinematics kinematics,
            OutfitSelectorValue outfitSelectorValue,
            Displacement previous,
            ISOCNC.ISO.Actions.Displacement.ToolPointData toolPointData,
            ISOCNC.ISO.Actions.InterpolationDisplacement.FeedRateAndRelatedInfo feedRateInfo)
            : base(
            actionBasicInfo,
            kinematics,
            outfitSelectorValue,
            previous,
            toolPointData,
            feedRateInfo)
        {
        }

        /// <summary>
        /// Fetches the wait, M2, G216 and M6 macros in one call by joining two lookups, so the
        /// callers below can fill all four locals at once.
        /// </summary>
        private void GetNeededMacros(GPLMacrosDictionary macrosDictionary, out WAITSTILL waitStill, out ISOM2 m2, out ISOG216 g216, out ISOM6 m6)
        {
            // Overload resolution by argument types picks the three-macro lookup; m2 is left for
            // the next line to assign, which C# requires before the method returns.
            GetNeededMacros(macrosDictionary, out waitStill, out g216, out m6);
            (this as Action).GetNeededMacros(macrosDictionary, out m2);
        }

        /// <summary>
        /// Same joining as the overload above, but for the non-implicit path, where G217 and the
        /// kinematic expression array take the place of G216 and M6.
        /// </summary>
        private void GetNeededMacros(GPLMacrosDictionary macrosDictionary, out WAITSTILL waitStill, out ISOM2 m2, out ISOG217 g217, out KINEMATICEXPR[] kinematicExpressions)
        {
            GetNeededMacros(macrosDictionary, out waitStill, out g217, out kinematicExpressions);
            (this as Action).GetNeededMacros(macrosDictionary, out m2);
        }

        /// <summary>
        /// Chooses the macros that go before the move. For example, with Implicit kinematics, an
        /// InterpolationDisplacement before it, no pending kind change and outfitChanged true, it
        /// returns five macros: WAITSTILL, M2, G216, M6, G1. With any other kinematic type after a
        /// StartingPositioning, it returns thirteen: WAITSTILL, G217, ten kinematic expressions,
        /// G1.
        /// </summary>
        protected override GPLMacro[] GetCorrespondingFiveAxesGPLMacros(GPLMacrosDictionary macrosDictionary)
        {
            // Only KinematicType.Implicit takes this branch; every other value uses the G217
            // branch below.
            if (abi.KinematicType == KinematicType.Implicit)
            {
                ISOG1 g1;
                // G1 is fetched before branching because every list returned from here ends with
                // it.
                GetNeededMacros(macrosDictionary, out g1);
                // Each displacement decontrols the controls of any possible previous interpolation displacement.
                // When a kinematical displacement is executed it is not needed to input again the interpolation
                //    mode G0216 commands.
                // Outfit macros can be introduced.
                if (previousDisplacement is StartingPositioning)
                {
                    // After a starting positioning, M2 is never emitted, even when outfitChanged
                    // is set.
                    WAITSTILL waitStill;
                    ISOG216 g216;
                    ISOM6 m6;
                    GetNeededMacros(macrosDictionary, out waitStill, out g216, out m6);
                    return new GPLMacro[]
                    {
                        waitStill,
                        g216,
                        m6,
                        g1
                    };
                }
                else
                if (previousDisplacement is InterpolationDisplacement)
                {
                    // The outfit is never changed if a tool change has not been previously performed.
                    if (unprocessedInterpolationKindChange != null)
                    {
                        // A pending interpolation-kind change is tested before outfitChanged, so
                        // when both hold this branch wins and no M2 is emitted.
                        WAITSTILL waitStill;
                        ISOG216 g216;
                        ISOM6 m6;
                        GetNeededMacros(macrosDictionary, out waitStill, out g216, out m6);
                        return new GPLMacro[]
                        {
                            waitStill,
                            g216,
                            m6,
                            g1
                        };
                    }
                    else
                    if (outfitChanged)
                    {
                        // Reached only when no kind change is pending; M2 is placed after
                        // WAITSTILL and before G216.
                        WAITSTILL waitStill;
                        ISOM2 m2;
                        ISOG216 g216;
                        ISOM6 m6;
                        GetNeededMacros(macrosDictionary, out waitStill, out m2, out g216, out m6);
                        return new GPLMacro[]
                        {
                            waitStill,
                            m2,
                            g216,
                            m6,
                            g1
                        };
                    }
                    else
                        return new GPLMacro[] { g1 };
                }
                else // Obligatory tool change.
                if (unprocessedInterpolationKindChange != null)
                {
                    // Reached when previousDisplacement is neither a StartingPositioning nor an
                    // InterpolationDisplacement, null included, since "is" yields false for null.
                    // Unlike the interpolation case, a pending kind change here also emits M2.
                    WAITSTILL waitStill;
                    ISOM2 m2;
                    ISOG216 g216;
                    ISOM6 m6;
                    GetNeededMacros(macrosDictionary, out waitStill, out m2, out g216, out m6);
                    return new GPLMacro[]
                    {
                        waitStill,
                        m2,
                        g216,
                        m6,
                        g1
                    };
                }
                else
                if (outfitChanged)
                {
                    // Gives the same five macros as the branch above; with neither condition set,
                    // only G1 is returned.
                    WAITSTILL waitStill;
                    ISOM2 m2;
                    ISOG216 g216;
                    ISOM6 m6;
                    GetNeededMacros(macrosDictionary, out waitStill, out m2, out g216, out m6);
                    return new GPLMacro[]
                    {
                        waitStill,
                        m2,
                        g216,
                        m6,
                        g1
                    };
                }
                else
                    return new GPLMacro[] { g1 };
            }
            else
            {
                // Mirrors the Implicit branch, with G217 and ten kinematic expressions in place of
                // G216 and M6, and the same order of conditions.
                ISOG1 g1;
                GetNeededMacros(macrosDictionary, out g1);
                if (previousDisplacement is StartingPositioning)
                {
                    WAITSTILL waitStill;
                    ISOG217 g217;
                    KINEMATICEXPR[] kinematicExpressions;
                    // The array is read at indices 0 through 9, so fewer than ten entries throw
                    // IndexOutOfRangeException and any entries past the tenth are not emitted.
                    GetNeededMacros(macrosDictionary, out waitStill, out g217, out kinematicExpressions);
                    return new GPLMacro[]
                    {
                        waitStill,
                        g217,
                        kinematicExpressions[0],
                        kinematicExpressions[1],
                        kinematicExpressions[2],
                        kinematicExpressions[3],
                        kinematicExpressions[4],
                        kinematicExpressions[5],
                        kinematicExpressions[6],
                        kinematicExpressions[7],
                        kinematicExpressions[8],
                        kinematicExpressions[9],
                        g1
                    };
                }
                else
                if (previousDisplacement is InterpolationDisplacement)
                {
                    // The outfit is never changed if a tool change has not been previously performed.
                    if (unprocessedInterpolationKindChange != null)
                    {
                        // The kind change is tested before outfitChanged here too, so this list
                        // has no M2.
                        WAITSTILL waitStill;
                        ISOG217 g217;
                        KINEMATICEXPR[] kinematicExpressions;
                        GetNeededMacros(macrosDictionary, out waitStill, out g217, out kinematicExpressions);
                        return new GPLMacro[]
                        {
                            waitStill,
                            g217,
                            kinematicExpressions[0],
                            kinematicExpressions[1],
                            kinematicExpressions[2],
                            kinematicExpressions[3],
                            kinematicExpressions[4],
                            kinematicExpressions[5],
                            kinematicExpressions[6],
                            kinematicExpressions[7],
                            kinematicExpressions[8],
                            kinematicExpressions[9],
                            g1
                        };
                    }
                    else
                    if (outfitChanged)
                    {
                        // M2 goes between WAITSTILL and G217, before the kinematic expressions.
                        WAITSTILL waitStill;
                        ISOM2 m2;
                        ISOG217 g217;
                        KINEMATICEXPR[] kinematicExpressions;
                        GetNeededMacros(macrosDictionary, out waitStill, out m2, out g217, out kinematicExpressions);
                        return new GPLMacro[]
                        {
                            waitStill,
                            m2,
                            g217,
                            kinematicExpressions[0],
                            kinematicExpressions[1],
                            kinematicExpressions[2],
                            kinematicExpressions[3],
                            kinematicExpressions[4],
                            kinematicExpressions[5],
                            kinematicExpressions[6],
                            kinematicExpressions[7],
                            kinematicExpressions[8],
                            kinematicExpressions[9],
                            g1
                        };
                    }
                    else
                        return new GPLMacro[] { g1 };
                }
                else // Obligatory tool change.
                if (unprocessedInterpolationKindChange != null)
                {
                    // Previous displacement of another kind, or null: a pending kind change emits
                    // M2 along with G217 and the expressions.
                    WAITSTILL waitStill;
                    ISOM2 m2;
                    ISOG217 g217;
                    KINEMATICEXPR[] kinematicExpressions;
                    GetNeededMacros(macrosDictionary, out waitStill, out m2, out g217, out kinematicExpressions);
                    return new GPLMacro[]
                    {
                        waitStill,
                        m2,
                        g217,
                        kinematicExpressions[0],
                        kinematicExpressions[1],
                        kinematicExpressions[2],
                        kinematicExpressions[3],
                        kinematicExpressions[4],
                        kinematicExpressions[5],
                        kinematicExpressions[6],
                        kinematicExpressions[7],
                        kinematicExpressions[8],
                        kinematicExpressions[9],
                        g1
                    };
                }
                else
                if (outfitChanged)
                {
                    // Same thirteen-plus-M2 list as the branch above; with neither condition set,
                    // only G1 is returned.
                    WAITSTILL waitStill;
                    ISOM2 m2;
                    ISOG217 g217;
                    KINEMATICEXPR[] kinematicExpressions;
                    GetNeededMacros(macrosDictionary, out waitStill, out m2, out g217, out kinematicExpressions);
                    return new GPLMacro[]
                    {
                        waitStill,
                        m2,
                        g217,
                        kinematicExpressions[0],
                        kinematicExpressions[1],
                        kinematicExpressions[2],
                        kinematicExpressions[3],
                        kinematicExpressions[4],
                        kinematicExpressions[5],
                        kinematicExpressions[6],
                        kinematicExpressions[7],
                        kinematicExpressions[8],
                        kinematicExpressions[9],
                        g1
                    };
                }
                else
                    return new GPLMacro[] { g1 };
            }
        }

        /// <summary>
        /// Takes the Module of the vector from the previous displacement's end point to this one,
        /// so previousDisplacement must be non-null here.
        /// </summary>
        protected override double CalculateDisplacementDistance()
        {
            return (EndPointFPR - previousDisplacement.EndPointFPR).Module;
        }

        protected override GPLMacro GetChiefToGPLSendableInstruction(GPLMacrosDictionary macrosDictionary)
        {
            // The end point in joint terms; both branches below derive the axis coordinates from
            // it.
            PointRepresentation endJointPPR = GetEndJointPPR();
            CompilableValuedLinearISOAxesSequence axesSequence;
            PointRepresentation axesPPR;
            // A face coordinate system is in use only when nontrivialFaceCSData is set; otherwise
            // the parent coordinate system is used.
            if (nontrivialFaceCSData != null)
            {
                // Re-expresses the end joint point in the coordinate system of the tool point's
                // end position.
                PointRepresentation faceCSPPR = PointRepresentation.GetChildCoordinateSystemRepresentation(
                    endJointPPR,
                    endTPD.PointFPR.CS);
                // Subtracting SettingJointFPR makes the coordinates relative to the face's setting
                // joint, kept in the face coordinate system.
                axesPPR = new PointRepresentation(
                    faceCSPPR.CS,
                    faceCSPPR - nontrivialFaceCSData.SettingJointFPR);
                // Builds the axes sequence from the same offset point, over the linear axes of the
                // current real axes record.
                axesSequence = new CompilableValuedLinearISOAxesSequence(abi.CurrentRealAxesRecord.Linears, faceCSPPR - nontrivialFaceCSData.SettingJointFPR);
            }
            else
            {
                // Without a face coordinate system, the end point is read one level up, in the
                // parent coordinate system.
                PointRepresentation parentPPR = endJointPPR.GetParentCoordinateSystemRepresentation();
                axesPPR = new PointRepresentation(parentPPR);
                axesSequence = new CompilableValuedLinearISOAxesSequence(abi.CurrentRealAxesRecord.Linears, parentPPR);
            }
            // Loads the axis values from axesPPR into the sequence; this must happen before the
            // sequence is handed to LINEARABS.
            axesSequence.AssignLinearAxesCoordinates(axesPPR);
            // Produces the absolute linear move, tagged with the macro location, source
            // instruction and line index so the output can be traced back to its source.
            return new LINEARABS(
                macrosDictionary,
                McrLoc,
                abi.SourceInstruction,
                CISOLineIndex,
                axesSequence);
        }

        /// <summary>
        /// Adds the segment kind to the base description to tell it apart from other displacement
        /// kinds.
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + " LinearSegment";
        }
    }
}
