/*
 * Holds section elements in an ordered list and provides copying, filtering, de-duplication,
 * sorting and merging over it, plus two element kinds, beams and spacers. Beams carry machining
 * data. Validate checks a beam against the toolpath planner, then normalizes its fields and
 * returns 0 or an error code. WriteRow turns the beam into an output row, and the Resolve methods
 * fall back from the element to the tool pass to the machine profile. Spacers pass every pairwise
 * test and write nothing. Clone, the + operator and AddUnmarkedLinked store copies made by
 * CreateCopy, while SelectBeams, SelectSpacers and FilterByDigitCodes return lists that share the
 * same element objects.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using p = RalneVo.CadGeos.v2;
namespace Modeling
{
    internal class ElementList : List<CadMemberModel.SectionElement>
    {
        internal ElementList()
        {
        }
        /// <summary>
        /// Pre-sizes the backing store only; Count stays 0 until elements are added.
        /// </summary>
        internal ElementList(int dimensione)
        {
            this.Capacity = dimensione;
        }
        /// <summary>
        /// Deep copy: every element is duplicated through its own CreateCopy override, so changes
        /// to the clone's elements do not reach this list's elements.
        /// </summary>
        internal ElementList Clone()
        {
            ElementList cpy = new ElementList(this.Count);
            foreach (CadMemberModel.SectionElement varC in this)
            {
                cpy.Add(varC.CreateCopy());
            }
            return cpy;
        }
        /// <summary>
        /// Returns the later element of the first adjacent pair where IsAbove is true, or null when
        /// the list has fewer than two elements or no pair matches. For a beam, IsAbove is true
        /// only for an element from a different Family whose data otherwise match, so neighbours
        /// from the same family are never reported.
        /// </summary>
        internal CadMemberModel.SectionElement FindAdjacentDuplicate()
        {
            int j = 0;
            for (int i = 0; i < this.Count - 1; i++)
            {
                j = i + 1;
                // When this[i] is a BeamElement, this[j] must also be a BeamElement or the cast
                // inside IsAbove throws.
                if (this[i].IsAbove(this[j]))
                    { return this[j]; }
            }
            return null;
        }

        /// <summary>
        /// Each linked round tool is added at most once across calls, because it is flagged before
        /// its copy is stored; a later call with the same tools skips it.
        /// </summary>
        internal void AddUnmarkedLinked(Collections.ToolList sols)
        {
            foreach (Tools.ToolEntry sol in sols)
            {
                if (sol.GetRoundTool() != null)
                {
                    if (sol.GetRoundTool().IsFlagged == false)
                    {
                        sol.GetRoundTool().IsFlagged = true;
                        // The copy is made after the flag is set, so the stored copy also carries
                        // IsFlagged = true wherever CreateCopy copies that field.
                        this.Add(sol.GetRoundTool().CreateCopy()); // La soluzione originale resta integra
                    }
                }
            }
        }

        /// <summary>
        /// Removes every element whose Position equals a linked round tool's Position, so all
        /// duplicates at that Position go, not just the first.
        /// </summary>
        internal void RemoveLinked(Collections.ToolList sols)
        {
            foreach (Tools.ToolEntry sol in sols)
            {
                if (sol.GetRoundTool() != null)
                {
                    this.RemoveAll(itemF => itemF.Position == sol.GetRoundTool().Position);
                }
            }
        }

        /// <summary>
        /// The returned list holds the same BeamElement objects as this list, not copies, so
        /// changes to them show up in both lists.
        /// </summary>
        internal ElementList SelectBeams()
        {
            List<CadMemberModel.SectionElement> delSolutions = FindAll(delF => delF is Beams.BeamElement);
            ElementList listDel = new ElementList();
            foreach (CadMemberModel.SectionElement delF in delSolutions)
            {
                listDel.Add(delF);
            }
            return listDel;
        }

        /// <summary>
        /// As with SelectBeams, the spacers are shared with this list rather than copied.
        /// </summary>
        internal ElementList SelectSpacers()
        {
            List<CadMemberModel.SectionElement> insSolutions = FindAll(delIns => delIns is Spacers.SpacerElement);
            ElementList listIns = new ElementList();
            foreach (CadMemberModel.SectionElement delIns in insSolutions)
            {
                listIns.Add(delIns);
            }
            return listIns;
        }

        /// <summary>
        /// Each character of ex is read as a digit naming an orientation. Matches are grouped in
        /// the order of the characters, so "53" returns all orientation-5 elements before the
        /// orientation-3 ones. A repeated digit adds its elements twice, and an empty string gives
        /// an empty list.
        /// </summary>
        internal ElementList FilterByDigitCodes(string ex)
        {
            ElementList result = new ElementList(this.Count);
            int idFaccia = 0;
            for (int i = 0; i < ex.Length; i++)
            {
                // Char.GetNumericValue returns -1 for a non-digit, so such a character selects
                // elements whose Orientation is -1.
                idFaccia = (int)Char.GetNumericValue(ex[i]);
                foreach (CadMemberModel.SectionElement varC in this)
                {
                    if (varC.Orientation == idFaccia)
                    {
                        result.Add(varC);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs FlipIfSideChanged on each element in place; nothing is copied or reordered.
        /// </summary>
        internal void ApplyToAll(App.Optimization.OptimizationJob solOpt, int kcutqt)
        {
            foreach (CadMemberModel.SectionElement varC in this)
            {
                varC.FlipIfSideChanged(solOpt, kcutqt);
            }
        }

        /// <summary>
        /// First sorts with ElementComparer, then reorders each run of elements whose X lies within
        /// 0.001 by Y. The direction alternates from one X column to the next. ytrov starts at 0.0,
        /// so a first column at X = 0 keeps direction as given, while a first column elsewhere
        /// flips it before use. Swaps store fresh copies, so after sorting the list may no longer
        /// hold the objects it held before.
        /// </summary>
        internal void SortByCoordinates(bool direction)
        {
            double ytrov = 0.0;
            bool sw1 = direction;
            Sort(new CadMemberModel.SectionElement.ElementComparer(true));
            for (int i = 0; i < Count - 1; i++)
            {
                CadMemberModel.SectionElement chf1 = this[i];
                for (int j = i + 1; j < Count; j++)
                {
                    CadMemberModel.SectionElement chf2 = this[j];
                    if (Math.Abs(chf1.InsertPoint.x - chf2.InsertPoint.x) <= 0.001)
                    {
                        // A new column is detected when chf1's X moves more than 0.001 from the
                        // last recorded column X. Recording it and toggling sw1 gives the
                        // serpentine order, e.g. ascending Y in one column and descending Y in the
                        // next.
                        if (Math.Abs(ytrov - chf1.InsertPoint.x) > 0.001) { ytrov = chf1.InsertPoint.x; sw1 = !sw1; }
                        if (sw1)
                        { // yv crescente: 1,2,3,4
                            // chf1 is re-read after the swap so later comparisons in the inner
                            // loop use the element now at position i.
                            if (chf1.InsertPoint.y > chf2.InsertPoint.y) { CadMemberModel.SectionElement tmp = chf1.CreateCopy(); this[i] = chf2.CreateCopy(); this[j] = tmp; chf1 = this[i]; };
                        }
                        else
                        { // yv decrescente: 4,3,2,1
                            if (chf1.InsertPoint.y < chf2.InsertPoint.y) { CadMemberModel.SectionElement tmp = chf1.CreateCopy(); this[i] = chf2.CreateCopy(); this[j] = tmp; chf1 = this[i]; };
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops at the first element whose interference check is positive and returns it, with
        /// errCod holding that code. If none is positive, null is returned and errCod holds the
        /// last element's result, or is left unchanged for an empty list.
        /// </summary>
        internal CadMemberModel.SectionElement FindFirstPositive(App.Planning.ToolpathPlanner kd, App.Optimization.OptimizationJob solOpt, ref int errCod)
        {
            foreach (CadMemberModel.SectionElement varC in this)
            {
                errCod = varC.CheckInterference(kd, solOpt);
                if (errCod > 0) { return varC; }
            }
            return null;
        }

        internal bool ContainsDigitCode(string ex)
        {
            int idFaccia = 0;
            // The anonymous method captures idFaccia as a variable, not as a value, so each
            // assignment in the loop below changes what the same predicate tests.
            Predicate<CadMemberModel.SectionElement> condition = delegate (CadMemberModel.SectionElement f) { return f.Orientation == idFaccia; };
            for (int i = 0; i < ex.Length; i++)
            {
                idFaccia = (int)Char.GetNumericValue(ex[i]);
                if (this.Exists(condition)) { return true; }
            }
            return false;
        }

        /// <summary>
        /// A null list1 counts as empty. A null list2 returns just the clone of list1, so null +
        /// null yields a new empty list. Elements from both sides are copied, so the sum shares no
        /// elements with either operand.
        /// </summary>
        public static ElementList operator +(ElementList list1, ElementList list2)
        // I soggetti della somma sono delle liste
        // Il risultato atteso è anche una lista
        {
            ElementList opSum = null;
            if (list1 == null) { list1 = new ElementList(); }
            opSum = list1.Clone(); // Restituisce la clonazione della lista1
            if (list2 == null) { return opSum; }
            opSum.Capacity = list1.Count + list2.Count;
            foreach (CadMemberModel.SectionElement varC in list2)
            {
                CadMemberModel.SectionElement varC1 = varC.CreateCopy();
                opSum.Add(varC1);
            }
            return opSum;
        }
    }
}
namespace Beams
{
    internal class BeamElement : CadMemberModel.SectionElement
    {
        /// <summary>
        /// Set from the configuration record's Value38 in the constructor and compared in IsAbove.
        /// </summary>
        internal double Thickness2;
        internal BeamElement()
        {
        }
        internal BeamElement(App.Optimization.OptimizationJob solOpt, ConfigRecord lav, int kQta) : base(solOpt, lav, kQta)
        {
            this.Thickness2 = lav.Value38;
        }
        /// <summary>
        /// Fills dt with one beam's approach point and depth moves. The Z depth in InsertPoint is
        /// clamped to the face feed kOffT, which changes the element itself. With Z &gt; 0 and no
        /// increment, one relative depth is written and the move lengths are zeroed. Otherwise
        /// relief, work and run lengths are built on a running sum kSpM.
        /// </summary>
        internal override void WriteRow(Machining.MachineProfile ke, Machining2.ToolPass kp, RalneVo.OptiK2.v35.RowMxPezzoOut dt)
        {
            bool setLav = false;
            Tracks.TrackSlot kLav = ke.FindSegmentNode(kp.GetChannelNumber());
            var kFaccia = ke.GetCutPasses()[0];

            double kOffL = ke.GetDefaultFeed(this.Kind, 1, kp);
            double kOffT = ke.GetDefaultFeed(this.Kind, dt.Faccia, kp);
            double kSov = 0;

            p.CAD_PNT3D kp01 = ComputeTopPoint(ke, kLav, kp);
            dt.QPointX = kp01.x; dt.QPointY = kp01.y; dt.GenericDouble2 = kp01.z; dt.QPointZ = dt.GenericDouble2;
            // Faces above 2 take Z from the computed offset plus the view offset, the larger of
            // the tool's side radius and half its depth on that face, and the face-1 feed.
            if (dt.Faccia > 2)
            {
                kSov = Math.Max(kp.GetRadiusSide(), kp.GetDepth(dt.Faccia) / 2.0);
                dt.QPointZ = ComputeOffset(kLav, kp).z + ViewOffsetZ + kSov + kOffL;
            }
            if (this.InsertPoint.z > kOffT) { this.InsertPoint.z = kOffT; }

            // setLav is true only when the element sits above zero and the pass has no increment
            // for this orientation.
            if (this.InsertPoint.z > 0.0 && kp.GetIncrement(this.Orientation) == 0.0) { setLav = true; }
            if (setLav)
            {
                // Because Z was clamped to kOffT above, this depth is never above zero.
                dt.GenericDouble1 = this.InsertPoint.z - kOffT;
                dt.QRelief = 0;
                dt.QRunLength = 0;
                dt.QWorkLength = 0;
            }
            else
            {
                dt.GenericDouble1 = -kOffT + 2.0;
                // Worked trace: Z = -10, increment 0, kOffT = 5, Lift = -4, Drop = -12.
                // GenericDouble1 = -3 and kSpM = 12. Lift gives QRelief = -6 and kSpM = 6, so
                // QWorkLength starts at -6. Drop then sets QWorkLength = -12 - (-4) = -8, kSpM
                // becomes -2, and QRunLength = 2.
                double kSpM = -this.InsertPoint.z + kp.GetIncrement(this.Orientation) + 2;
                // If Lift is not negative, QRelief is not written here and keeps whatever value dt
                // already held; the same holds for QRunLength when Drop is not negative.
                if (this.Lift < 0)
                {
                    dt.QRelief = this.Lift - 2.0;
                    kSpM += dt.QRelief;
                }
                dt.QWorkLength = -kSpM;
                if (this.Drop < 0)
                {
                    if (this.Lift == 0)
                    { dt.QWorkLength = this.Drop - 2.0; }
                    else
                    { dt.QWorkLength = this.Drop - this.Lift; }
                    kSpM += dt.QWorkLength;
                    dt.QRunLength = -kSpM;
                }
                // Orientations 3 and 6 take the opposite sign on every depth and length written in
                // this branch.
                if (this.Orientation == 3 || this.Orientation == 6)
                {
                    dt.GenericDouble1 = dt.GenericDouble1 * -1.0;
                    dt.QRelief = dt.QRelief * -1.0;
                    dt.QWorkLength = dt.QWorkLength * -1.0;
                    dt.QRunLength = dt.QRunLength * -1.0;
                }
            }
            return;
        }
        /// <summary>
        /// Copies every shared field and Thickness2 one by one. Points go through PntSet and
        /// direction vectors component by component, so the copy holds values, not the source's
        /// point objects. Codes is copied into the new element's own array, which must be at least
        /// as long as this one's.
        /// </summary>
        internal override CadMemberModel.SectionElement CreateCopy()
        {
            BeamElement ptRec = new BeamElement();
            ptRec.BaseHeight = this.BaseHeight;
            ptRec.Kind = this.Kind;
            ptRec.Thickness2 = this.Thickness2;
            ptRec.Width = this.Width;
            ptRec.Mode = this.Mode;
            ptRec.Orientation = this.Orientation;
            ptRec.SectionCode = this.SectionCode;
            ptRec.IsFlagged = this.IsFlagged;
            ptRec.ClearanceB = this.ClearanceB;
            ptRec.HeightY = this.HeightY;
            ptRec.ChosenSide = this.ChosenSide;
            ptRec.Family = this.Family;
            ptRec.Position = this.Position;
            ptRec.ClearanceA = this.ClearanceA;
            ptRec.WidthX = this.WidthX;
            ptRec.TargetPanelIndex = this.TargetPanelIndex;
            ptRec.TargetSpanIndex = this.TargetSpanIndex;
            ptRec.TargetType = this.TargetType;
            ptRec.ViewOffsetX = this.ViewOffsetX;
            ptRec.ViewOffsetY = this.ViewOffsetY;
            ptRec.ViewOffsetZ = this.ViewOffsetZ;
            ptRec.FlipState = this.FlipState;
            ptRec.Group = this.Group;
            ptRec.ReserveValue = this.ReserveValue;
            ptRec.Origin.PntSet(this.Origin.x, this.Origin.y, this.Origin.z);
            ptRec.InsertPoint.PntSet(this.InsertPoint.x, this.InsertPoint.y, this.InsertPoint.z);
            ptRec.Lift = this.Lift;
            ptRec.Drop = this.Drop;
            Array.Copy(this.Codes, ptRec.Codes, this.Codes.Length);
            ptRec.RequiredCode = this.RequiredCode;
            ptRec.ClearanceC = this.ClearanceC;
            ptRec.BaseZ = this.BaseZ;
            ptRec.Thickness = this.Thickness;
            ptRec.Depth = this.Depth;
            ptRec.Variant = this.Variant;
            ptRec.Offset = this.Offset;
            ptRec.DirectionX.X = this.DirectionX.X;
            ptRec.DirectionX.Y = this.DirectionX.Y;
            ptRec.DirectionX.Z = this.DirectionX.Z;
            ptRec.DirectionY.X = this.DirectionY.X;
            ptRec.DirectionY.Y = this.DirectionY.Y;
            ptRec.DirectionY.Z = this.DirectionY.Z;
            ptRec.DirectionZ.X = this.DirectionZ.X;
            ptRec.DirectionZ.Y = this.DirectionZ.Y;
            ptRec.DirectionZ.Z = this.DirectionZ.Z;
            return ptRec;
        }
        /// <summary>
        /// Lift and Drop must each agree within 0.001.
        /// </summary>
        internal override bool MatchesLiftAndDrop(CadMemberModel.SectionElement lc009)
        {
            return (Math.Abs(this.Lift - lc009.Lift) <= 0.001 && Math.Abs(this.Drop - lc009.Drop) <= 0.001);
        }
        /// <summary>
        /// Compatible whenever both passes agree on absolute mode; lc008 must be a BeamElement or
        /// the cast throws.
        /// </summary>
        internal override bool IsCompatibleWith(Machining.MachineProfile ke, Machining2.ToolPass kp, CadMemberModel.SectionElement lc008, Machining2.ToolPass kp1)
        {
            BeamElement lc00A = (BeamElement)lc008;
            if (kp.IsAbsoluteMode() != kp1.IsAbsoluteMode()) { return false; }
            return true;
        }
        /// <summary>
        /// The cast runs before the Family test, so a non-beam argument throws even when the
        /// families are equal. Elements of the same Family never count. Otherwise this is true only
        /// when almost every field matches, measurements within 0.001 and codes exactly. Position,
        /// Origin, IsFlagged and Codes are not compared.
        /// </summary>
        internal override bool IsAbove(CadMemberModel.SectionElement delF)
        {
            BeamElement delF1 = (BeamElement)delF;
            if (this.Family == delF.Family) { return false; }
            return (
                   this.BaseHeight == delF1.BaseHeight
                && this.Kind == delF1.Kind
                && Math.Abs(this.Thickness2 - delF1.Thickness2) < 0.001
                && Math.Abs(this.Width - delF1.Width) < 0.001
                && this.Mode == delF1.Mode
                && this.Orientation == delF1.Orientation
                && this.SectionCode == delF1.SectionCode

                && Math.Abs(this.ClearanceB - delF1.ClearanceB) < 0.001
                && Math.Abs(this.HeightY - delF1.HeightY) < 0.001
                && this.IsNearGround() == delF1.IsNearGround()
                && this.ChosenSide == delF1.ChosenSide

                && Math.Abs(this.ClearanceA - delF1.ClearanceA) < 0.001
                && Math.Abs(this.WidthX - delF1.WidthX) < 0.001
                && this.TargetPanelIndex == delF1.TargetPanelIndex
                && this.TargetSpanIndex == delF1.TargetSpanIndex
                && this.TargetType == delF1.TargetType

                && Math.Abs(this.ViewOffsetX - delF1.ViewOffsetX) < 0.001
                && Math.Abs(this.ViewOffsetY - delF1.ViewOffsetY) < 0.001
                && Math.Abs(this.ViewOffsetZ - delF1.ViewOffsetZ) < 0.001
                && this.FlipState == delF1.FlipState
                && this.Group == delF1.Group
                && Math.Abs(this.ComputeDepth() - delF1.ComputeDepth()) < 0.001
                && Math.Abs(this.ReserveValue - delF1.ReserveValue) < 0.001
                && Math.Abs(this.InsertPoint.x - delF1.InsertPoint.x) < 0.001
                && Math.Abs(this.InsertPoint.y - delF1.InsertPoint.y) < 0.001
                && Math.Abs(this.InsertPoint.z - delF1.InsertPoint.z) < 0.001
                && Math.Abs(this.Lift - delF1.Lift) < 0.001
                && Math.Abs(this.Drop - delF1.Drop) < 0.001

                && this.ClearanceC == delF1.ClearanceC
                && this.RequiredCode == delF1.RequiredCode
                && Math.Abs(this.BaseZ - delF1.BaseZ) < 0.001
                && Math.Abs(this.Thickness - delF1.Thickness) < 0.001
                && Math.Abs(this.Depth - delF1.Depth) < 0.001
                && this.Variant == delF1.Variant
                && Math.Abs(this.Offset - delF1.Offset) < 0.001

                && Math.Abs(this.DirectionX.X - delF1.DirectionX.X) < 0.001
                && Math.Abs(this.DirectionX.Y - delF1.DirectionX.Y) < 0.001
                && Math.Abs(this.DirectionX.Z - delF1.DirectionX.Z) < 0.001
                && Math.Abs(this.DirectionY.X - delF1.DirectionY.X) < 0.001
                && Math.Abs(this.DirectionY.Y - delF1.DirectionY.Y) < 0.001
                && Math.Abs(this.DirectionY.Z - delF1.DirectionY.Z) < 0.001
                && Math.Abs(this.DirectionZ.X - delF1.DirectionZ.X) < 0.001
                && Math.Abs(this.DirectionZ.Y - delF1.DirectionZ.Y) < 0.001
                && Math.Abs(this.DirectionZ.Z - delF1.DirectionZ.Z) < 0.001
                );
        }
        /// <summary>
        /// Two beams overlap when their Z depths lie within 0.001; the argument must be a
        /// BeamElement for the cast.
        /// </summary>
        internal override bool OverlapsWith(CadMemberModel.SectionElement lc00A)
        {
            BeamElement lc00B = (BeamElement)lc00A;
            return Math.Abs(this.InsertPoint.z - lc00A.InsertPoint.z) <= 0.001;
        }
        /// <summary>
        /// Falls back through Thickness, the pass's speed rate and the profile's reserved value for
        /// this Kind and Orientation. The final 1.0 replaces any value still at or below zero.
        /// </summary>
        internal double ResolveBaseValue(Machining.MachineProfile ke, Machining2.ToolPass kp)
        {
            double vTaglioPrinc = this.Thickness;
            if (vTaglioPrinc <= 0.0)
                { vTaglioPrinc = kp.GetSpeedRate(); }
            if (vTaglioPrinc <= 0.0)
                { vTaglioPrinc = ke.GetReservedValue(this.Kind, this.Orientation); }
            if (vTaglioPrinc <= 0.0)
                { vTaglioPrinc = 1.0; }
            return vTaglioPrinc;
        }
        /// <summary>
        /// Falls back from Depth to the pass's approach distance, then to a percentage of
        /// ResolveBaseValue. For example, a base of 20 at 50 % gives 10. A percentage of zero or
        /// less can still leave the result at or below zero.
        /// </summary>
        internal double ResolveUpperValue(Machining.MachineProfile ke, Machining2.ToolPass kp)
        {
            double vTaglioTrav = this.Depth;
            if (vTaglioTrav <= 0.0)
                { vTaglioTrav = kp.GetApproachDistance(); }
            if (vTaglioTrav <= 0.0)
                { vTaglioTrav = this.ResolveBaseValue(ke, kp) * ke.GetRallInPercent() / 100.0; }
            return vTaglioTrav;
        }
        /// <summary>
        /// Mirrors ResolveUpperValue, using Offset, the retract distance and the outgoing
        /// percentage.
        /// </summary>
        internal double ResolveLowerValue(Machining.MachineProfile ke, Machining2.ToolPass kp)
        {
            double vTaglioIndi = this.Offset;
            if (vTaglioIndi <= 0.0)
                { vTaglioIndi = kp.GetRetractDistance(); }
            if (vTaglioIndi <= 0.0)
                { vTaglioIndi = this.ResolveBaseValue(ke, kp) * ke.GetRallOutPercent() / 100.0; }
            return vTaglioIndi;
        }
        /// <summary>
        /// Example: Variant 0, slot set 8, unit count 5, layer count 2, max 6: 8 becomes 5, stays 5
        /// after the floor of 2, and stays 5 under the cap of 6. If every source gives 0, the
        /// result is the cap itself.
        /// </summary>
        internal int ResolveCount(Machining.MachineProfile ke, Machining2.ToolPass kp)
        {
            int maxPasseTot = ke.GetMaxRpm(this.Kind);
            int passeTot = this.Variant;
            if (passeTot <= 0)
                { passeTot = kp.GetToolSlotSet(); }
            passeTot = Math.Min(passeTot, kp.GetUnitCount());
            passeTot = Math.Max(passeTot, kp.GetLayerCount());
            if (passeTot == 0) { passeTot = maxPasseTot; }
            passeTot = Math.Min(passeTot, maxPasseTot);
            return passeTot;
        }
        /// <summary>
        /// Scales the resolved count to tenths of the profile maximum; 5 of 6 gives about 8.33. The
        /// result is 0 when the maximum is not positive.
        /// </summary>
        internal double ComputeRatio(Machining.MachineProfile ke, Machining2.ToolPass kp)
        {
            double retVal = 0;
            int lavPasse = ke.GetMaxRpm(this.Kind);
            int pezPasse = this.ResolveCount(ke, kp);
            if (lavPasse > 0) { retVal = pezPasse * 10.0 / lavPasse; }
            return retVal;
        }
        /// <summary>
        /// Returns 0 on success or the first error code met, so the order of checks decides which
        /// code is reported. Early checks may already have changed the element through
        /// FlipIfSideChanged, MirrorByView and FlipState, and on success Lift and Drop are
        /// normalized.
        /// </summary>
        internal int Validate(App.Optimization.OptimizationJob solOpt, App.Planning.ToolpathPlanner kd, Technology.TechnologyLoader kk, Reporting.StatusReporter dbo)
        {
            int errCod = 0;
            Machining.MachineProfile kLav = null;
            ChannelGroups.ChannelGroup kPanel = null;
            Machining2.ToolPass kProd = null;
            if (this.SectionCode > 6) { return 189; }
            // Orientation 2 is accepted only when the first operation has drilling enabled, and
            // only without added items or a single lot.
            if (this.Orientation == 2)
            {
                if (kd.Operations()[0].IsDrillEnabled())
                {
                    if (solOpt.HasAddedItems()) { return 191; }
                    if (solOpt.HasSingleLot()) { return 221; }
                    solOpt.ComputeChecksums(kd, 1);
                    this.FlipIfSideChanged(solOpt, 0);
                }
                else { return 189; }
            }
            this.MirrorByView(solOpt);

            if (this.Orientation == 6) { this.FlipState = 0; }
            if (solOpt.HasAddedItems()) { this.FlipState = 0; }
            if (this.TargetType > 0)
            {
                kProd = kd.FindFirstTool(this.TargetType);
                if (kProd != null)
                {
                    // On the face in use, a tool with a positive depth limit is swapped for the
                    // tool that limit names, and the tool is looked up again. A failed second
                    // lookup ends in error 105 below.
                    if (solOpt.GetHasFrontFace() && (this.Orientation == 4 || this.Orientation == 6) ||
                        solOpt.GetHasBackFace() && (this.Orientation == 3 || this.Orientation == 5))
                    {
                        if (kProd.GetDepthLimit() > 0)
                        {
                            this.TargetType = kProd.GetDepthLimit();
                            kProd = kd.FindFirstTool(this.TargetType);
                        }
                    }
                }
                if (kProd == null) { return 105; }
                this.TargetSpanIndex = kProd.GetSpindleNumber();
                this.TargetPanelIndex = kProd.GetChannelNumber();
                // Only an upper bound is checked here; TargetSpanIndex is used 1-based just below.
                if (this.TargetSpanIndex > kd.Operations().Count) { return 126; }
                kLav = kd.Operations()[this.TargetSpanIndex - 1];
                kPanel = kLav.FindSegmentContaining(this.TargetPanelIndex);
                if (kPanel == null) { return 127; }
                if (this.TargetPanelIndex > kPanel.Items().Count) { return 127; }
                if (!this.MatchesCode(kProd)) { return 103; }
                // The orientation bit and bounds checks run only when no operation in the planner
                // is flagged.
                if (!kd.HasAnyFlaggedOperation())
                {
                    if (!kProd.IsBitSet(this.Orientation)) { return 101; }
                    errCod = this.ValidateBounds(kLav, kProd, dbo);
                    if (errCod > 0) { return errCod; }
                }
                // The tool's end position on this face must reach the element's depth plus the
                // pass increment, or the result is 119.
                if (kProd.GetEndPosition(this.Orientation) < this.ComputeDepth() + kProd.GetIncrement(this.Orientation)) { return 119; }
            }
            else
            {
                if (this.TargetType < 0) { return 105; }
                // With no target given, a single operation and a single segment holding one item
                // are assigned as span 1 and panel 1.
                if (kd.Operations().Count == 1)
                {
                    this.TargetSpanIndex = 1;
                    if (kd.Operations()[0].GetSegments().Count == 1 && kd.Operations()[0].GetSegments()[0].Items().Count == 1)
                    {
                        this.TargetPanelIndex = 1;
                    }
                }
            }
            if (this.TargetSpanIndex > 0 && this.TargetPanelIndex > 0)
            {
                kLav = kd.Operations()[this.TargetSpanIndex - 1];
                kPanel = kLav.FindSegmentContaining(this.TargetPanelIndex);
                if (kPanel == null) { return 127; }
                if (!kPanel.Items()[this.TargetPanelIndex - 1].IsActive()) { return 118; }
            }
            if (this.Width <= 0.0) { return 134; }
            if (this.ComputeDepth() <= -5.1) { return 156; }
            if (this.RequiredCode < 0 || this.RequiredCode > 3) { return 103; }
            // Lift and Drop are made negative. A value that falls below the insertion Z is then
            // reset to 0. Example with Z = -5: Lift 3 becomes -3 and is kept, while Lift 8 becomes
            // -8 and is cleared to 0.
            if (this.Lift > 0.0) this.Lift = -this.Lift;
            if (this.Lift < this.InsertPoint.z) { this.Lift = 0.0; }
            if (this.Drop > 0.0) this.Drop = -this.Drop;
            if (this.Drop < this.InsertPoint.z) { this.Drop = 0.0; }
            // On faces 4 and 6 the X position must lie from 0 to ClearanceA inclusive, or the
            // result is 162.
            if (this.Orientation == 4 || this.Orientation == 6)
            {
                if (this.InsertPoint.x < 0.0 || this.InsertPoint.x > this.ClearanceA) { return 162; }
            }
            return 0;
        }
    }
}
namespace Spacers
{
    internal class SpacerElement : CadMemberModel.SectionElement
    {
        /// <summary>
        /// Set from the record's integer field IntValue10; Height is not set by either constructor
        /// and is only carried over by CreateCopy.
        /// </summary>
        internal double Spacing;
        internal double Height;
        public SpacerElement()
        {
        }
        public SpacerElement(App.Optimization.OptimizationJob solOpt, ConfigRecord lav, int kQta)
            : base(solOpt, lav, kQta)
        {
            this.Spacing = lav.IntValue10;
        }
        /// <summary>
        /// Spacers add nothing to the output row, so dt is left as it was.
        /// </summary>
        internal override void WriteRow(Machining.MachineProfile ke, Machining2.ToolPass kp, RalneVo.OptiK2.v35.RowMxPezzoOut dt)
        {
        }
        /// <summary>
        /// Same field-by-field copy as BeamElement.CreateCopy, with Height and Spacing in place of
        /// Thickness2.
        /// </summary>
        internal override CadMemberModel.SectionElement CreateCopy()
        {
            SpacerElement insRec = new SpacerElement();
            insRec.BaseHeight = this.BaseHeight;
            insRec.Kind = this.Kind;
            insRec.Width = this.Width;
            insRec.Mode = this.Mode;
            insRec.Orientation = this.Orientation;
            insRec.SectionCode = this.SectionCode;
            insRec.IsFlagged = this.IsFlagged;
            insRec.ClearanceB = this.ClearanceB;
            insRec.HeightY = this.HeightY;
            insRec.ChosenSide = this.ChosenSide;
            insRec.Family = this.Family;
            insRec.Position = this.Position;
            insRec.ClearanceA = this.ClearanceA;
            insRec.WidthX = this.WidthX;
            insRec.TargetPanelIndex = this.TargetPanelIndex;
            insRec.TargetSpanIndex = this.TargetSpanIndex;
            insRec.TargetType = this.TargetType;
            insRec.ViewOffsetX = this.ViewOffsetX;
            insRec.ViewOffsetY = this.ViewOffsetY;
            insRec.ViewOffsetZ = this.ViewOffsetZ;
            insRec.FlipState = this.FlipState;
            insRec.Group = this.Group;
            insRec.ReserveValue = this.ReserveValue;
            insRec.Origin.PntSet(this.Origin.x, this.Origin.y, this.Origin.z);
            insRec.InsertPoint.PntSet(this.InsertPoint.x, this.InsertPoint.y, this.InsertPoint.z);
            insRec.Lift = this.Lift;
            insRec.Drop = this.Drop;
            Array.Copy(this.Codes, insRec.Codes, this.Codes.Length);
            insRec.RequiredCode = this.RequiredCode;
            insRec.ClearanceC = this.ClearanceC;
            insRec.BaseZ = this.BaseZ;
            insRec.Height = this.Height;
            insRec.Spacing = this.Spacing;
            insRec.Thickness = this.Thickness;
            insRec.Depth = this.Depth;
            insRec.Variant = this.Variant;
            insRec.Offset = this.Offset;
            insRec.DirectionX.X = this.DirectionX.X;
            insRec.DirectionX.Y = this.DirectionX.Y;
            insRec.DirectionX.Z = this.DirectionX.Z;
            insRec.DirectionY.X = this.DirectionY.X;
            insRec.DirectionY.Y = this.DirectionY.Y;
            insRec.DirectionY.Z = this.DirectionY.Z;
            insRec.DirectionZ.X = this.DirectionZ.X;
            insRec.DirectionZ.Y = this.DirectionZ.Y;
            insRec.DirectionZ.Z = this.DirectionZ.Z;
            return insRec;
        }
        /// <summary>
        /// Spacers impose no constraints: they match any Lift and Drop, are compatible with any
        /// pass pair and overlap any element.
        /// </summary>
        internal override bool MatchesLiftAndDrop(CadMemberModel.SectionElement lc009)
        {
            return true;
        }
        internal override bool IsCompatibleWith(Machining.MachineProfile ke, Machining2.ToolPass kp, CadMemberModel.SectionElement lc008, Machining2.ToolPass kp1)
        {
            return true;
        }
        /// <summary>
        /// Always false, so FindAdjacentDuplicate never reports a pair that starts with a spacer.
        /// </summary>
        internal override bool IsAbove(CadMemberModel.SectionElement delF)
        {
            return false;
        }
        internal override bool OverlapsWith(CadMemberModel.SectionElement lc00A)
        {
            return true;
        }
        /// <summary>
        /// Reports no error for any input; every spacer passes this check.
        /// </summary>
        internal int Check(App.Optimization.OptimizationJob solOpt, App.Planning.ToolpathPlanner kd, Technology.TechnologyLoader kk, Reporting.StatusReporter dbo)
        {
            int errCod = 0;
            return errCod;
        }
    }
}
