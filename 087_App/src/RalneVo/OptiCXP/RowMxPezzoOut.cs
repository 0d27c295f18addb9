/*
 * Holds one output row of a piece optimization: a flat set of public numeric fields, a list of
 * tool entries and a list of child rows, tied to the cutting job and machine setup given at
 * construction. The Collect and Add methods turn the row's first or every tool entry into
 * BlockSpan ranges along the piece width, appending them to a caller-supplied list under a
 * caller-chosen index. Clone builds a deep copy of the row tree, and ToString writes every public
 * field in declaration order with a separator from the lookup table. Three nested comparers sort
 * rows by sequence levels, by origin and Qx, or by face and Qy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using App.Layout;
using Blocking;
using Cutting;
using Entries;
using Items;
using Machining.Setup;
using Slots;
using Spindle.Correction;
using RalneVo.CadGeos.v2;
using RalneVo.TorriNia;

namespace RalneVo.OptiCXP
{
    /// <summary>
    /// Rappresenta Una riga dell'uscita dell'ottimizzazione di un pezzo.
    /// </summary>
    public class RowMxPezzoOut
    {
        public int Codop;
        public int Faccia;
        public int Orig;
        public int NMacc;
        public int NGruppo;
        public int NSubGru;
        public int M1;
        public int M2;
        public int M3;
        public int GInt1;
        public int GInt2;
        /// <summary>
        /// Sized to 18 in the constructor; Clone copies it element by element and ToString writes
        /// every element, so both follow its length.
        /// </summary>
        public uint[] ColTn;
        public double Qx;
        public double Qy;
        public double Qz;
        public double Qa;
        public double Qb;
        public double Qi;
        public double Qj;
        public double Qk;
        public double QRe;
        public double QLav;
        public double QRu;
        public float VRe;
        public float VLav;
        public float VRu;
        public double GDoub01;
        public double GDoub02;
        public double GDoub03;
        public double Diametro;
        public int Linea;
        public double GDoub04;
        public double GDoub05;
        public double Rf;
        public double QUsp;
        public int RotMand;
        public double GDoub06;
        public double GDoub07;
        public double GDoub08;
        public double GDoub09;
        public double GDoub10;
        public double GDoub11;
        public double GDoub12;
        public double GDoub13;
        public double GDoub14;
        public double GDoub15;
        public double GDoub16;
        public double GDoub17;
        public double GDoub18;
        public double GDoub19;
        public double GDoub20;
        /// <summary>
        /// Sized to 5 in the constructor; SeqLevelComparer compares these levels left to right,
        /// with index 0 deciding first.
        /// </summary>
        public int[] SeqLevels;
        public int  maskClampsToOpen;
        public double qxPAntPrimaDiPosPan;
        public double qxPPostPrimaDiPosPan;
        public int maskClampsToClose;
        public double qxPAntDopoPosPan;
        public double qxPPostDopoPosPan;

        /// <summary>
        /// Clone copies both markers, but ToString does not write them.
        /// </summary>
        internal int Marker1;
        internal int Marker2;
        /// <summary>
        /// Clones share this job and the setup below by reference, not by copy.
        /// </summary>
        private CuttingJob job;

        private MachineSetup setup;

        /// <summary>
        /// Tool entries of this row. AddPrimarySegment, AddChildSegment, the lateral methods and
        /// IsFreeToShift read entry 0, so those calls need at least one entry.
        /// </summary>
        private ToolList items;

        /// <summary>
        /// Child rows. The Collect*Segments methods turn each of them into one more span under the
        /// parent's index.
        /// </summary>
        private List<RowMxPezzoOut> children;

        /// <summary>
        /// Both arrays get fixed sizes here, and Clone, ToString and the comparers rely on those
        /// lengths. The tool and child lists start empty.
        /// </summary>
        internal RowMxPezzoOut(CuttingJob e, MachineSetup f)
        {
            ColTn = new uint[18];
            SeqLevels = new int[5];
            job = e;
            setup = f;
            items = new ToolList();
            children = new List<RowMxPezzoOut>();
        }

        /// <summary>
        /// True for Codop 81, 85, 89, 206, 95, 50 or 103. Any other code, including 40 and the 2412
        /// series, is not counted.
        /// </summary>
        internal bool IsSpecialOperation()
        {
            return IsCode81Or85() || IsCode89Or206() || IsCode95() || IsCode50() || IsCode103();
        }

        internal bool IsCode40()
        {
            if (Codop != 40)
            {
                return false;
            }
            return true;
        }

        internal bool IsCode81Or85()
        {
            if (Codop != 81 && Codop != 85)
            {
                return false;
            }
            return true;
        }

        internal bool IsCode50()
        {
            if (Codop != 50)
            {
                return false;
            }
            return true;
        }

        internal bool IsCode89Or206()
        {
            if (Codop != 89 && Codop != 206)
            {
                return false;
            }
            return true;
        }

        internal bool IsCode95()
        {
            if (Codop != 95)
            {
                return false;
            }
            return true;
        }

        internal bool IsCode103()
        {
            if (Codop != 103)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Matches exactly the three codes 2450, 2412 and 2413.
        /// </summary>
        internal bool IsCode2412Series()
        {
            if (Codop != 2450 && Codop != 2412 && Codop != 2413)
            {
                return false;
            }
            return true;
        }

        internal ToolList GetItems()
        {
            return items;
        }

        internal List<RowMxPezzoOut> GetChildren()
        {
            return children;
        }

        /// <summary>
        /// Appends the given entries in order after the ones already held. Nothing is removed or
        /// checked for duplicates.
        /// </summary>
        internal void AddItems(ToolList e)
        {
            foreach (ToolEntry current in e)
            {
                items.Add(current);
            }
        }

        internal void AddItem(ToolEntry e)
        {
            items.Add(e);
        }

        internal void AddChild(RowMxPezzoOut e)
        {
            children.Add(e);
        }

        /// <summary>
        /// The new row shares job and setup with this one. ColTn and SeqLevels are copied into the
        /// fresh arrays the constructor made, and tool entries come from the list returned by
        /// items.Copy(). Children are cloned recursively, so the whole tree is rebuilt and the
        /// copy's child list is new.
        /// </summary>
        internal RowMxPezzoOut Clone()
        {
            RowMxPezzoOut rowMxPezzoOut = new RowMxPezzoOut(job, setup);
            rowMxPezzoOut.Codop = Codop;
            Array.Copy(ColTn, rowMxPezzoOut.ColTn, ColTn.Length);
            rowMxPezzoOut.Diametro = Diametro;
            rowMxPezzoOut.Faccia = Faccia;
            rowMxPezzoOut.GDoub01 = GDoub01;
            rowMxPezzoOut.GDoub02 = GDoub02;
            rowMxPezzoOut.GDoub03 = GDoub03;
            rowMxPezzoOut.GDoub04 = GDoub04;
            rowMxPezzoOut.GDoub05 = GDoub05;
            rowMxPezzoOut.GDoub06 = GDoub06;
            rowMxPezzoOut.GDoub07 = GDoub07;
            rowMxPezzoOut.GDoub08 = GDoub08;
            rowMxPezzoOut.GDoub09 = GDoub09;
            rowMxPezzoOut.GDoub10 = GDoub10;
            rowMxPezzoOut.GDoub11 = GDoub11;
            rowMxPezzoOut.GDoub12 = GDoub12;
            rowMxPezzoOut.GDoub13 = GDoub13;
            rowMxPezzoOut.GDoub14 = GDoub14;
            rowMxPezzoOut.GDoub15 = GDoub15;
            rowMxPezzoOut.GDoub16 = GDoub16;
            rowMxPezzoOut.GDoub17 = GDoub17;
            rowMxPezzoOut.GDoub18 = GDoub18;
            rowMxPezzoOut.GDoub19 = GDoub19;
            rowMxPezzoOut.GDoub20 = GDoub20;
            rowMxPezzoOut.GInt1 = GInt1;
            rowMxPezzoOut.GInt2 = GInt2;
            rowMxPezzoOut.Linea = Linea;
            rowMxPezzoOut.M1 = M1;
            rowMxPezzoOut.M2 = M2;
            rowMxPezzoOut.M3 = M3;
            rowMxPezzoOut.NGruppo = NGruppo;
            rowMxPezzoOut.NMacc = NMacc;
            rowMxPezzoOut.NSubGru = NSubGru;
            rowMxPezzoOut.Orig = Orig;
            rowMxPezzoOut.Qa = Qa;
            rowMxPezzoOut.Qb = Qb;
            rowMxPezzoOut.Qi = Qi;
            rowMxPezzoOut.Qj = Qj;
            rowMxPezzoOut.Qk = Qk;
            rowMxPezzoOut.QLav = QLav;
            rowMxPezzoOut.QRe = QRe;
            rowMxPezzoOut.QRu = QRu;
            rowMxPezzoOut.QUsp = QUsp;
            rowMxPezzoOut.Qx = Qx;
            rowMxPezzoOut.Qy = Qy;
            rowMxPezzoOut.Qz = Qz;
            rowMxPezzoOut.Rf = Rf;
            rowMxPezzoOut.RotMand = RotMand;
            Array.Copy(SeqLevels, rowMxPezzoOut.SeqLevels, SeqLevels.Length);
            rowMxPezzoOut.VLav = VLav;
            rowMxPezzoOut.VRe = VRe;
            rowMxPezzoOut.VRu = VRu;
            rowMxPezzoOut.maskClampsToOpen = maskClampsToOpen;
            rowMxPezzoOut.qxPAntPrimaDiPosPan = qxPAntPrimaDiPosPan;
            rowMxPezzoOut.qxPPostPrimaDiPosPan = qxPPostPrimaDiPosPan;
            rowMxPezzoOut.maskClampsToClose = maskClampsToClose;
            rowMxPezzoOut.qxPAntDopoPosPan = qxPAntDopoPosPan;
            rowMxPezzoOut.qxPPostDopoPosPan = qxPPostDopoPosPan;
            rowMxPezzoOut.AddItems(items.Copy());
            foreach (RowMxPezzoOut row in children)
            {
                rowMxPezzoOut.AddChild(row.Clone());
            }
            rowMxPezzoOut.Marker1 = Marker1;
            rowMxPezzoOut.Marker2 = Marker2;
            return rowMxPezzoOut;
        }

        /// <summary>
        /// Merges the reach of every tool entry above the limit into one padded span. Slot and
        /// correction come from the last entry of the loop, so the slot test below uses that
        /// entry's values and centerX.
        /// </summary>
        internal void CollectFaceSegments(int index, List<BlockSpan> spans)
        {
            double halfWidth = 0.0;
            double minX = double.MaxValue;
            double maxX = double.MinValue;
            double startX = 0.0;
            double endX = 0.0;
            double centerX = 0.0;
            double topZ = 0.0;
            double slotY = 0.0;
            bool found = false;
            bool aboveGround = false;
            bool atTopLevel = false;
            Elements.PlacedElement element = null;
            ToolCorrection correction = null;
            HeadSlot slot = null;
            // Rows with a negative origin or with Codop 103 add nothing.
            if (Orig < 0)
            {
                return;
            }
            if (IsCode103())
            {
                return;
            }
            foreach (ToolEntry entry in GetItems())
            {
                element = entry.SourceA();
                correction = entry.Parameters();
                slot = setup.FindItemByCode(correction.GetWorkNumber());
                // Only the x of the anchor in world coordinates is used. It is the centre of this
                // entry's interval.
                centerX = element.ToWorld(element.Anchor.x, element.Anchor.y, element.Anchor.z).x;
                if (element.IsAboveLimit(job, setup, correction))
                {
                    found = true;
                    if (element.IsAboveGround(job, setup, correction))
                    {
                        aboveGround = true;
                    }
                    if (element.IsAtTopLevel())
                    {
                        atTopLevel = true;
                    }
                    // Faces up to 2 use a centred interval whose width is the larger of the
                    // primary angle and setup.TopLimit(). For example, centerX 100 with values 30
                    // and 40 gives a half width of 20 and the range 80 to 120.
                    if (Faccia <= 2)
                    {
                        halfWidth = Math.Max(correction.GetPrimaryAngle(Faccia), setup.TopLimit()) / 2.0;
                        startX = centerX - halfWidth;
                        endX = centerX + halfWidth;
                    }
                    else if (Faccia == 3 || Faccia == 5)
                    {
                        halfWidth = Math.Max(correction.GetPrimaryAngle(Faccia), correction.GetLimitA()) / 2.0;
                        startX = centerX - halfWidth;
                        endX = centerX + halfWidth;
                    }
                    else if (Faccia == 4)
                    {
                        startX = centerX;
                        endX = Math.Max(job.GetPieceWidth(), centerX);
                    }
                    else if (Faccia == 6)
                    {
                        startX = Math.Min(0.0, centerX);
                        endX = centerX;
                    }
                    // minX and maxX start at double.MaxValue and double.MinValue. So once found is
                    // set, at least one real bound has replaced each.
                    minX = Math.Min(minX, startX);
                    maxX = Math.Max(maxX, endX);
                }
            }
            topZ = Qz;
            // On faces up to 2, the height also includes QUsp, QRe, QRu and QLav.
            if (Faccia <= 2)
            {
                topZ += QUsp + QRe + QRu + QLav;
            }
            // The slot check runs only when the slot's base height is non-zero. Face 3 adds the
            // same four heights to slotY that faces up to 2 added to topZ.
            if (Math.Abs(slot.BaseHeight()) > 0.0)
            {
                if (Faccia == 3)
                {
                    slotY = Qy - slot.OffsetY - slot.BaseHeight() + QUsp + QRe + QRu + QLav;
                }
                else
                {
                    slotY = Qy - slot.OffsetY - slot.BaseHeight();
                }
                // A row counts when slotY is below the pitch of axis 0 and topZ is no more than
                // 0.5 above head height plus piece depth plus that axis's offset.
                if (slotY < setup.Axes()[0].Pitch() && topZ <= slot.HeadHeight() + job.GetPieceDepth() + setup.Axes()[0].Offset() + 0.5)
                {
                    found = true;
                    minX = Math.Min(minX, centerX + correction.OffsetX - slot.BaseDepth());
                    maxX = Math.Max(maxX, centerX + correction.OffsetX - slot.BaseWidth());
                }
            }
            // The flags are true if any entry above the limit reported above ground or top level.
            // SetPaddedBounds is used here, while the other span builders use SetTightBounds.
            if (found)
            {
                BlockSpan span = new BlockSpan(index, aboveGround, atTopLevel);
                span.SetPaddedBounds(minX, maxX);
                spans.Add(span);
            }
        }

        /// <summary>
        /// Adds the span of the row itself first, then one span per child, all under the same
        /// index.
        /// </summary>
        internal void CollectPrimarySegments(int index, List<BlockSpan> spans)
        {
            AddPrimarySegment(index, spans);
            foreach (RowMxPezzoOut child in GetChildren())
            {
                AddChildSegment(index, child, spans);
            }
        }

        /// <summary>
        /// Builds a span from entry 0's work piece, using the work piece's face for the angle but
        /// the row's own Faccia for the branch.
        /// </summary>
        internal void AddPrimarySegment(int index, List<BlockSpan> spans)
        {
            double startX = 0.0;
            double endX = 0.0;
            double halfWidth = 0.0;
            BlockSpan span = null;
            WorkPiece workPiece = GetItems()[0].SourceB();
            ToolCorrection correction = GetItems()[0].Parameters();
            CAD_PNT3D point = workPiece.ToWorld(workPiece.Origin.x, workPiece.Origin.y, workPiece.Origin.z);
            // For example, with point.x 50, primary angle 20, second length 10 and base height 30,
            // the half width is 15 and the range is 35 to 65. With point.x 10 the start is clamped
            // to 0.
            halfWidth = Math.Max(correction.GetPrimaryAngle(workPiece.Face), correction.GetSecondLength());
            if (Faccia <= 2)
            {
                halfWidth = Math.Max(halfWidth, setup.BaseHeight()) / 2.0;
                startX = Math.Max(0.0, point.x - halfWidth);
                endX = Math.Min(job.GetPieceWidth(), point.x + halfWidth);
            }
            else if (Faccia == 3 || Faccia == 5)
            {
                halfWidth = Math.Max(halfWidth, correction.GetLimitA()) / 2.0;
                startX = Math.Max(0.0, point.x - halfWidth);
                endX = Math.Min(job.GetPieceWidth(), point.x + halfWidth);
            }
            else if (Faccia == 4)
            {
                startX = point.x;
                endX = Math.Max(job.GetPieceWidth(), point.x);
            }
            else if (Faccia == 6)
            {
                startX = Math.Min(0.0, point.x);
                endX = point.x;
            }
            // The span is added only when the work piece lies inside the bounds. Faces outside 1
            // to 6 that are not up to 2 keep the range 0 to 0.
            if (workPiece.IsInsideBounds(job, setup, correction))
            {
                span = new BlockSpan(index, workPiece.IsAboveGround(job, setup, correction), workPiece.IsAtTopLevel());
                span.SetTightBounds(startX, endX);
                spans.Add(span);
            }
        }

        /// <summary>
        /// Places the child on the work piece. The starting point is the work-piece origin with z
        /// set to the setup's default spacing, not the origin z.
        /// </summary>
        internal void AddChildSegment(int index, RowMxPezzoOut child, List<BlockSpan> spans)
        {
            double startX = 0.0;
            double endX = 0.0;
            double halfWidth = 0.0;
            double bottomY = 0.0;
            BlockSpan span = null;
            WorkPiece workPiece = GetItems()[0].SourceB();
            ToolCorrection correction = GetItems()[0].Parameters();
            double spacing = setup.GetDefaultSpacing(workPiece.Code, workPiece.Face, correction);
            CAD_PNT3D point = workPiece.ToWorld(workPiece.Origin.x, workPiece.Origin.y, spacing);
            // The child's Qx, Qy and QLav are multiplied by this row's Qi/Qj/Qk, QRe/QRu/GDoub02
            // and GDoub03/GDoub04/GDoub05. For example, with Qi 1 and QRe and GDoub03 at 0, a
            // child Qx of 20 moves x by 20.
            point.x += child.Qx * Qi + child.Qy * QRe + child.QLav * GDoub03;
            point.y += child.Qx * Qj + child.Qy * QRu + child.QLav * GDoub04;
            point.z += child.Qx * Qk + child.Qy * GDoub02 + child.QLav * GDoub05;
            halfWidth = Math.Max(correction.GetPrimaryAngle(workPiece.Face), correction.GetSecondLength());
            // bottomY is the lowest y of the child's reach. Faces up to 2, 4 and 6 subtract the
            // half width, face 3 uses the point itself, and face 5 fixes it at 0.
            if (Faccia <= 2)
            {
                halfWidth = Math.Max(halfWidth, setup.BaseHeight()) / 2.0;
                bottomY = point.y - halfWidth;
                startX = Math.Max(0.0, point.x - halfWidth);
                endX = Math.Min(job.GetPieceWidth(), point.x + halfWidth);
            }
            else if (Faccia == 3)
            {
                halfWidth = Math.Max(halfWidth, correction.GetLimitA()) / 2.0;
                bottomY = point.y;
                startX = Math.Max(0.0, point.x - halfWidth);
                endX = Math.Min(job.GetPieceWidth(), point.x + halfWidth);
            }
            else if (Faccia == 5)
            {
                halfWidth = Math.Max(halfWidth, correction.GetLimitA()) / 2.0;
                bottomY = 0.0;
                startX = Math.Max(0.0, point.x - halfWidth);
                endX = Math.Min(job.GetPieceWidth(), point.x + halfWidth);
            }
            else if (Faccia == 4)
            {
                halfWidth = Math.Max(halfWidth, correction.GetLimitB()) / 2.0;
                bottomY = point.y - halfWidth;
                startX = point.x;
                endX = Math.Max(job.GetPieceWidth(), point.x);
            }
            else if (Faccia == 6)
            {
                halfWidth = Math.Max(halfWidth, correction.GetLimitB()) / 2.0;
                bottomY = point.y - halfWidth;
                startX = Math.Min(0.0, point.x);
                endX = point.x;
            }
            // A child is kept only when its bottom is not above the pitch of axis 0. It is flagged
            // above ground when bottomY is 0 or less.
            if (bottomY <= setup.Axes()[0].Pitch())
            {
                span = new BlockSpan(index, bottomY <= 0.0, workPiece.IsAtTopLevel());
                span.SetTightBounds(startX, endX);
                spans.Add(span);
            }
        }

        /// <summary>
        /// Lateral counterpart of CollectPrimarySegments, with the same parent-then-children order
        /// and the same index.
        /// </summary>
        internal void CollectLateralSegments(int index, List<BlockSpan> spans)
        {
            AddLateralSegment(index, spans);
            foreach (RowMxPezzoOut child in GetChildren())
            {
                AddChildLateralSegment(index, child, spans);
            }
        }

        /// <summary>
        /// Uses entry 0's element, placed at its origin x and y with its end z, and the angle from
        /// the correction's angle sequence converted from degrees.
        /// </summary>
        internal void AddLateralSegment(int index, List<BlockSpan> spans)
        {
            double startX = 0.0;
            double endX = 0.0;
            BlockSpan span = null;
            App.Layout2.PlacedElement element = GetItems()[0].SourceC();
            ToolCorrection correction = GetItems()[0].Parameters();
            CAD_PNT3D point = element.ToWorld(element.Origin.x, element.Origin.y, element.End.z);
            double angle = Angle.DegreesToRadian(correction.GetAngleSequence(element.Face));
            // reach = saved first value + limit A / 2 + first primary angle / 2. At 0°, with first
            // primary 20, saved 10 and limit A 40, reach is 40, so the right extent is 40 and the
            // left is 10. At 180° the two swap. extentY does the same with the sine.
            double extentRight = Math.Max(-correction.GetFirstPrimaryAngle() / 2.0 * Math.Cos(angle), (correction.GetSavedFirstValue() + correction.GetLimitA() / 2.0 + correction.GetFirstPrimaryAngle() / 2.0) * Math.Cos(angle));
            double extentLeft = Math.Max(correction.GetFirstPrimaryAngle() / 2.0 * Math.Cos(angle), -(correction.GetSavedFirstValue() + correction.GetLimitA() / 2.0 + correction.GetFirstPrimaryAngle() / 2.0) * Math.Cos(angle));
            double extentY = Math.Max(-correction.GetFirstPrimaryAngle() / 2.0 * Math.Sin(angle), (correction.GetSavedFirstValue() + correction.GetLimitA() / 2.0 + correction.GetFirstPrimaryAngle() / 2.0) * Math.Sin(angle));
            // Horizontal elements give a span only for kind 53 on faces up to 2. Their symmetric
            // extent is the larger of primary angle and limit B, halved, and the height test still
            // uses the sine-based extentY.
            if (element.IsHorizontal())
            {
                if (element.Kind == 53 && Faccia <= 2)
                {
                    extentRight = Math.Max(correction.GetPrimaryAngle(element.Face), correction.GetLimitB()) / 2.0;
                    extentLeft = extentRight;
                    startX = Math.Max(0.0, point.x - extentLeft);
                    endX = Math.Min(job.GetPieceWidth(), point.x + extentRight);
                    if (point.y - extentY <= setup.Axes()[0].Pitch())
                    {
                        span = new BlockSpan(index, true, element.IsAtTopLevel());
                        span.SetTightBounds(startX, endX);
                        spans.Add(span);
                    }
                }
            }
            else
            {
                // Non-horizontal elements on faces above 2 keep the range 0 to 0. Whether a span
                // is added depends only on CanFit.
                if (Faccia <= 2)
                {
                    startX = Math.Max(0.0, point.x - extentLeft);
                    endX = Math.Min(job.GetPieceWidth(), point.x + extentRight);
                }
                if (element.CanFit(job, setup, correction))
                {
                    span = new BlockSpan(index, true, element.IsAtTopLevel());
                    span.SetTightBounds(startX, endX);
                    spans.Add(span);
                }
            }
        }

        /// <summary>
        /// Adds nothing for horizontal elements. Otherwise it shifts the element's y by the child's
        /// Qy minus this row's Qy before the height test.
        /// </summary>
        internal void AddChildLateralSegment(int index, RowMxPezzoOut child, List<BlockSpan> spans)
        {
            double startX = 0.0;
            double endX = 0.0;
            double halfWidth = 0.0;
            double bottomY = 0.0;
            BlockSpan span = null;
            App.Layout2.PlacedElement element = GetItems()[0].SourceC();
            ToolCorrection correction = GetItems()[0].Parameters();
            if (!element.IsHorizontal())
            {
                double angle = Angle.DegreesToRadian(correction.GetAngleSequence(element.Face));
                double extentRight = Math.Max(-correction.GetFirstPrimaryAngle() / 2.0 * Math.Cos(angle), (correction.GetSavedFirstValue() + correction.GetLimitA() / 2.0 + correction.GetFirstPrimaryAngle() / 2.0) * Math.Cos(angle));
                double extentLeft = Math.Max(correction.GetFirstPrimaryAngle() / 2.0 * Math.Cos(angle), -(correction.GetSavedFirstValue() + correction.GetLimitA() / 2.0 + correction.GetFirstPrimaryAngle() / 2.0) * Math.Cos(angle));
                CAD_PNT3D point = element.ToWorld(element.Origin.x, element.Origin.y, element.End.z);
                // On faces above 2, bottomY and both bounds stay 0, so the test compares 0 with
                // the pitch.
                if (Faccia <= 2)
                {
                    halfWidth = Math.Max(correction.GetPrimaryAngle(element.Face), correction.GetLimitB()) / 2.0;
                    bottomY = point.y + child.Qy - Qy - halfWidth;
                    startX = Math.Max(0.0, point.x - extentLeft);
                    endX = Math.Min(job.GetPieceWidth(), point.x + extentRight);
                }
                if (bottomY <= setup.Axes()[0].Pitch())
                {
                    span = new BlockSpan(index, true, element.IsAtTopLevel());
                    span.SetTightBounds(startX, endX);
                    spans.Add(span);
                }
            }
        }

        /// <summary>
        /// Returns true at the first entry whose element is above the limit with no correction
        /// given. An empty list gives false.
        /// </summary>
        internal bool CollidesWithItems()
        {
            foreach (ToolEntry entry in GetItems())
            {
                if (entry.SourceA().IsAboveLimit(job, setup, null))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Tests whether this row's entries fit at e's position. e's first entry is the reference,
        /// and one cloned element is moved for each entry, changing only its anchor y.
        /// </summary>
        internal bool IsFreeToShift(RowMxPezzoOut e)
        {
            double offset = 0.0;
            ToolEntry reference = e.GetItems()[0];
            ToolCorrection referenceCorrection = reference.Parameters();
            Elements.PlacedElement probe = reference.SourceA().Clone();
            foreach (ToolEntry current in GetItems())
            {
                // The shift is the difference of OffsetY values, and its sign flips when the job
                // has a back. For example, offsets 30 and 10 give 20: the probe goes to reference
                // y + 20, or reference y − 20 with a back.
                offset = current.Parameters().OffsetY - referenceCorrection.OffsetY;
                if (!job.HasBack())
                {
                    probe.Anchor.y = reference.SourceA().Anchor.y + offset;
                }
                else
                {
                    probe.Anchor.y = reference.SourceA().Anchor.y - offset;
                }
                // Stops at the first probe position above the limit. True means no probe failed,
                // which includes an empty item list.
                if (probe.IsAboveLimit(job, setup, null))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Every value, including the last, is followed by the same separator string. Tool entries,
        /// children and the markers are not written.
        /// </summary>
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder(1000);
            stringBuilder.Append(Codop.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Faccia.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Orig.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(NMacc.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(NGruppo.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(NSubGru.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(M1.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(M2.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(M3.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(GInt1.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(GInt2.ToString()).Append(u.LookupTable.GetString(2418));
            for (int i = 0; i < ColTn.Length; i++)
            {
                stringBuilder.Append(ColTn[i].ToString()).Append(u.LookupTable.GetString(2418));
            }
            // Doubles are rounded to 3 decimals. The float fields VRe, VLav and VRu are widened to
            // double to be rounded. ToString without a format provider uses the current culture,
            // so the decimal mark can vary.
            stringBuilder.Append(Math.Round(Qx, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qy, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qz, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qa, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qb, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qi, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qj, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Qk, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(QRe, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(QLav, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(QRu, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(VRe, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(VLav, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(VRu, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub01, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub02, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub03, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Diametro, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Linea.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub04, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub05, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(Rf, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(QUsp, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(RotMand.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub06, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub07, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub08, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub09, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub10, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub11, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub12, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub13, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub14, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub15, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub16, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub17, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub18, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub19, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(GDoub20, 3).ToString()).Append(u.LookupTable.GetString(2418));
            for (int i = 0; i < SeqLevels.Length; i++)
            {
                stringBuilder.Append(SeqLevels[i].ToString()).Append(u.LookupTable.GetString(2418));
            }
            stringBuilder.Append(maskClampsToOpen.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(qxPAntPrimaDiPosPan, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(qxPPostPrimaDiPosPan, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(maskClampsToClose.ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(qxPAntDopoPosPan, 3).ToString()).Append(u.LookupTable.GetString(2418));
            stringBuilder.Append(Math.Round(qxPPostDopoPosPan, 3).ToString()).Append(u.LookupTable.GetString(2418));
            return stringBuilder.ToString();
        }

        internal class SeqLevelComparer : IComparer<RowMxPezzoOut>
        {
            /// <summary>
            /// When the first sequence level of either row is zero only the first levels are compared,
            /// so rows whose first level is not set compare as equal among themselves and come before
            /// rows with a positive first level. Otherwise the five levels are
            /// compared left to right and the first difference decides, so SeqLevels[0] has the
            /// highest priority.
            /// </summary>
            int System.Collections.Generic.IComparer<RowMxPezzoOut>.Compare(
                RowMxPezzoOut x, RowMxPezzoOut y)
            {
                if (x.SeqLevels[0] != 0 && y.SeqLevels[0] != 0)
                {
                    for (int i = 0; i < x.SeqLevels.Length; i++)
                    {
                        if (x.SeqLevels[i] > y.SeqLevels[i])
                        {
                            return 1;
                        }
                        if (x.SeqLevels[i] < y.SeqLevels[i])
                        {
                            return -1;
                        }
                    }
                }
                // Also reached when both first levels are non-zero and all five levels match; then
                // both first levels are equal and this returns 0.
                return x.SeqLevels[0].CompareTo(y.SeqLevels[0]);
            }

        }

        internal class OrigQxComparer : IComparer<RowMxPezzoOut>
        {
            internal OrigQxComparer()
            {
            }

            int System.Collections.Generic.IComparer<RowMxPezzoOut>.Compare(
                RowMxPezzoOut x, RowMxPezzoOut y)
            {
                int num = 0;
                // Equals is not overridden in this class, so this is a reference check.
                if (x.Equals(y))
                {
                    return 0;
                }
                // Rows with the same origin compare by Qx with a 0.001 tolerance, then by Qy
                // ascending with the same tolerance. Different origins sort by origin ascending.
                if (x.Orig == y.Orig)
                {
                    if (Math.Abs(x.Qx - y.Qx) < 0.001)
                    {
                        if (Math.Abs(x.Qy - y.Qy) < 0.001)
                        {
                            num = 0;
                        }
                        else if (x.Qy > y.Qy)
                        {
                            num = 1;
                        }
                        else
                        {
                            num = -1;
                        }
                    }
                    else if (x.Orig == 0)
                    {
                        if (x.Qx > y.Qx)
                        {
                            num = 1;
                        }
                        else
                        {
                            num = -1;
                        }
                    }
                    else if (x.Qx > y.Qx)
                    {
                        num = -1;
                    }
                    else
                    {
                        num = 1;
                    }
                }
                else if (x.Orig > y.Orig)
                {
                    num = 1;
                }
                else
                {
                    num = -1;
                }
                return num;
            }

        }

        internal class FaceQyComparer : IComparer<RowMxPezzoOut>
        {
            internal FaceQyComparer()
            {
            }

            int System.Collections.Generic.IComparer<RowMxPezzoOut>.Compare(
                RowMxPezzoOut x, RowMxPezzoOut y)
            {
                int num = 0;
                if (x.Equals(y))
                {
                    return 0;
                }
                // Same face sorts by Qy ascending, treating values within 0.001 as equal.
                // Otherwise the lower face number comes first.
                if (x.Faccia == y.Faccia)
                {
                    if (Math.Abs(x.Qy - y.Qy) < 0.001)
                    {
                        num = 0;
                    }
                    else if (x.Qy > y.Qy)
                    {
                        num = 1;
                    }
                    else
                    {
                        num = -1;
                    }
                }
                else if (x.Faccia > y.Faccia)
                {
                    num = 1;
                }
                else
                {
                    num = -1;
                }
                return num;
            }
        }

    }
}
