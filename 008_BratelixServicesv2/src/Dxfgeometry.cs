/*
 * Groups a flat list of drawing entities and polyline vertices into separate contours, then
 * numbers those contours. CreateGeometryList takes one entity out of Segments per pass.
 * Consecutive polyline vertices become line or arc sides, and a closed polyline also gets a
 * closing side and ring links. A loose entity joins a chain when one of its ends lies within
 * rounding distance of a free end already in the chain, and a circle stands alone. Neighbouring
 * segments are linked through late-bound ObjectConnectedOnStart and ObjectConnectedOnEnd
 * properties, because Segments holds untyped objects. SetSequences reads the GeometryList that
 * CreateGeometryList builds, so it must run after it.
 */
namespace Bratelix.Services.v2
{
    using System;
    using System.Collections.Generic;
    using Microsoft.VisualBasic.CompilerServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// CreateGeometryList moves every entity out of Segments and into GeometryList contours, which
    /// leaves Segments empty when it returns.
    /// </summary>
    internal class Dxfgeometry
    {
        /// <summary>
        /// Input entities, read only through late binding (IsVertex, IsCircle, StartPoint and so
        /// on). Each one is removed as it is placed. Vertices never reach a contour themselves;
        /// only the sides built from them do.
        /// </summary>
        public List<object> Segments;
        /// <summary>
        /// Null until CreateGeometryList runs, and that method replaces it with a new list on each
        /// call. SetSequences needs it set.
        /// </summary>
        public List<DxfSingleGeometry> GeometryList;

        /// <summary>
        /// Gives every segment of one contour the same Sequence number and gives the next contour
        /// the next number, then returns the first unused number. Example: a start of 5 with three
        /// contours numbers them 5, 6 and 7 and returns 8. With no contours it returns 5 unchanged.
        /// </summary>
        public int SetSequences(int StartingSequence)
        {
            int SetSequences = StartingSequence;

            foreach (var ele in GeometryList)
            {
                foreach (var s in ele.Segments) 
                {
                    // Sequence is set late-bound because the segments are untyped objects.
                    NewLateBinding.LateSet(RuntimeHelpers.GetObjectValue(s), null, "Sequence", new object[] { SetSequences }, null, null);
                }
                SetSequences++;
            }

            return SetSequences;
        } 

        
        /// <summary>
        /// The side that closes a closed polyline from its last vertex: the vertex's arc when its
        /// bulge makes one, else the given line.
        /// </summary>
        private static object ClosingSide(DxfVertex last, DxfLine line)
        {
            // GetArcVertex gives null when the last vertex's bulge makes no arc, and then the
            // straight line is kept.
            DxfArc arc = last.GetArcVertex(line.EndPoint);
            if (arc == null)
                return line;
            // The arc takes its orientation and elevation from the last vertex, whereas the line
            // keeps the first vertex's values that CloseRing copied into it.
            arc.CosX = last.CosX;
            arc.CosY = last.CosY;
            arc.CosZ = last.CosZ;
            arc.PlainElevation = last.PlainElevation;
            return arc;
        }

        /// <summary>
        /// Closes the contour of a closed (type 1) polyline. If its last vertex differs from the
        /// first by more than 0.05, the rounded distance is positive, and a closing side is added
        /// and linked to the side before it; otherwise the existing end already lies on the start.
        /// Then the last segment is linked back to the first so the contour forms a ring, also
        /// when no closing side was added.
        /// </summary>
        private static void CloseRing(DxfSingleGeometry geometry, DxfVertex first, DxfVertex last)
        {
            // Example: a gap of 0.3 rounds to 0.3 and gets a closing side, while a gap of 0.02
            // rounds to 0 and gets none. Every caller passes a contour with at least one segment,
            // which the ring links below need for index 0.
            if (System.Math.Round(first.Point.GetDistance(last.Point), 1) > 0)
            {
                DxfLine NewLine = new DxfLine();
                NewLine.StartPoint = last.Point;
                NewLine.EndPoint = first.Point;
                NewLine.LayerName = first.LayerName;
                NewLine.CosX = first.CosX;
                NewLine.CosY = first.CosY;
                NewLine.CosZ = first.CosZ;
                NewLine.PlainElevation = first.PlainElevation;
                // The contour's depth is taken from the first vertex only when a closing side is
                // added.
                geometry.ZDepth = first.ZDepth;
                geometry.Segments.Add(ClosingSide(last, NewLine));
                if (geometry.Segments.Count > 1)
                {
                    // Links the old last side's end to the new side's start and back, in the same
                    // way as the vertex steps in CreateGeometryList.
                    NewLateBinding.LateSetComplex(geometry.Segments[geometry.Segments.Count - 2], null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(geometry.Segments[geometry.Segments.Count - 1]) }, null, null, false, true);
                    NewLateBinding.LateSetComplex(geometry.Segments[geometry.Segments.Count - 1], null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(geometry.Segments[geometry.Segments.Count - 2]) }, null, null, false, true);
                }
            }
            // With a single segment, both links point at that segment itself.
            NewLateBinding.LateSetComplex(geometry.Segments[0], null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(geometry.Segments[geometry.Segments.Count - 1]) }, null, null, false, true);
            NewLateBinding.LateSetComplex(geometry.Segments[geometry.Segments.Count - 1], null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(geometry.Segments[0]) }, null, null, false, true);
        }

        public Dxfgeometry()
        {
            // GeometryList stays null here; only CreateGeometryList creates it.
            Segments = new List<object>();
        }

        
        /// <summary>
        /// Rebuilds GeometryList from Segments and removes each entity from Segments as it is
        /// placed. Each foreach pass places at most one entity and then breaks out, because
        /// Segments has changed under the enumerator. The while loop repeats passes until one
        /// places nothing. An empty Segments gives an empty GeometryList.
        /// </summary>
        public void CreateGeometryList()
        {
            GeometryList = new List<DxfSingleGeometry>();

            // Starts true so that the first pass runs.
            bool Change = true;
            // First vertex of the current polyline. It is kept for its PolyLineType and as the end
            // point of a closing side, and is null while no polyline is open.
            DxfVertex OldPoline = null;
            DxfSingleGeometry MyGeometry = null;
            Change = true;
            // Last vertex taken, which is the start of the next side. A non-first vertex relies on
            // it having been set by an earlier NewPolyline vertex.
            DxfVertex oldd = null;
            // Zero means no vertex has been taken into the current contour yet. The two branches
            // below use it when the input switches between vertices and ordinary entities: an
            // ordinary entity cuts a polyline's contour, and a vertex waits while ordinary
            // entities are being joined.
            int VertexCounter = 0;

            while (Change)
            {
                Change = false;
                foreach (var e in Segments)
                {
                    // Null only for the very first entity, because every finished contour is at
                    // once replaced with a fresh one.
                    if ((MyGeometry == null))
                    {
                        MyGeometry = new DxfSingleGeometry();
                        VertexCounter = 0;
                    }

                    // A contour never mixes loose entities with polyline vertices. Meeting an
                    // ordinary entity closes a polyline's contour first.
                    if (VertexCounter != 0)
                    {
//if not a vertex
                        if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsVertex", new object[0], null, null, null))))
                        {
                            // An empty contour has nothing to finish, so the entity falls through
                            // and starts the new contour below.
                            if ((MyGeometry.Segments.Count > 0))
                            {
                                // The polyline ends here, so a closed one gets its closing side
                                // and ring links now, as in the NewPolyline branch below.
                                if (OldPoline != null && OldPoline.PolyLineType == 1)
                                {
                                    CloseRing(MyGeometry, OldPoline, oldd);
                                }
                                // Finished: the closing step after the scan must not close it
                                // again on the contour that follows.
                                OldPoline = null;
                                this.GeometryList.Add(MyGeometry);
                                MyGeometry = new DxfSingleGeometry();
                                VertexCounter = 0;
                            }
                        }
//if a vertex
                    }
                    else
                    {
                        if (Conversions.ToBoolean(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsVertex", new object[0], null, null, null)))
                        {
                            // A polyline waits while loose entities are being joined: the scan
                            // goes on to the next entity.
                            if (MyGeometry.Segments.Count > 0)
                                continue;
                        }
                    }

                    // An empty contour takes any entity as its start. A vertex that reaches this
                    // point always belongs to the polyline being built, since a vertex met during
                    // a loose chain was skipped above.
                    if (Conversions.ToBoolean(Operators.OrObject((MyGeometry.Segments.Count == 0), NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsVertex", new object[0], null, null, null))))
                    {
                        if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsVertex", new object[0], null, null, null))))
                        {
                            MyGeometry.Segments.Add(e);
                            // Removing from Segments inside its own foreach works only because
                            // Change, set below, breaks out of that loop before the enumerator
                            // moves on.
                            Segments.Remove(e);
                            // Any polyline before this entity is over, also one of a single
                            // vertex that gave no segment: the closing step after the scan must
                            // not act on this contour.
                            OldPoline = null;
                            // A circle is a contour of its own and is stored at once, with its
                            // Thickness as depth. The count check is always true here, since the
                            // circle was just added.
                            if (Conversions.ToBoolean(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsCircle", new object[0], null, null, null)))
                            {
                                MyGeometry.ZDepth = Conversions.ToDouble(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "Thickness", new object[0], null, null, null));
                                if (MyGeometry.Segments.Count > 0)
                                {
                                    GeometryList.Add(MyGeometry);
                                    MyGeometry = new DxfSingleGeometry();
                                    VertexCounter = 0;
                                }
                            }
                            Change = true;
                        }
                        else
                        {
                            // Only whether this is zero is ever read; the count itself is not
                            // used.
                            VertexCounter += 1;
                            // A NewPolyline vertex begins a polyline and adds no segment. It first
                            // finishes and stores the previous polyline's contour, closing that
                            // contour if its type is 1.
                            if (Conversions.ToBoolean(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "NewPolyline", new object[0], null, null, null)))
                            {
                                if (MyGeometry.Segments.Count > 0)
                                {
                                    if (OldPoline != null)
                                    {
                                        // Only PolyLineType 1 is closed.
                                        if (OldPoline.PolyLineType == 1)
                                        {
                                            CloseRing(MyGeometry, OldPoline, oldd);
                                        }

                                        if (MyGeometry.Segments.Count > 0)
                                        {
                                            GeometryList.Add(MyGeometry);
                                            MyGeometry = new DxfSingleGeometry();
                                            VertexCounter = 0;
                                        }
                                    }
                                }
                                OldPoline = (DxfVertex)e;
                                // The polyline's depth comes from its first vertex, and each later
                                // vertex overrides it below.
                                MyGeometry.ZDepth = OldPoline.ZDepth;
                                oldd = (DxfVertex)e;
                                Segments.Remove(e);
                                Change = true;
                            }
                            else
                            {
                                DxfVertex vert1 = (DxfVertex)e;
                                // The previous vertex's bulge shapes the side that leads to this
                                // vertex. The arc is therefore built from oldd towards vert1's
                                // point, with oldd's orientation. A straight side instead takes
                                // its orientation, elevation and layer from vert1.
                                if (oldd.IsPolylineArc)
                                {
                                    Segments.Remove(e);
                                    DxfArc arc1 = oldd.GetArcVertex(vert1.Point);
                                    arc1.CosX = oldd.CosX;
                                    arc1.CosY = oldd.CosY;
                                    arc1.CosZ = oldd.CosZ;
                                    arc1.PlainElevation = oldd.PlainElevation;
                                    oldd = (DxfVertex)e;
                                    MyGeometry.Segments.Add(arc1);
                                    if (MyGeometry.Segments.Count > 1)
                                    {
                                        // Each new side is linked to the side before it. The first
                                        // side's start stays unlinked until CloseRing runs, so an
                                        // open polyline keeps free ends.
                                        NewLateBinding.LateSetComplex(MyGeometry.Segments[MyGeometry.Segments.Count - 2], null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(MyGeometry.Segments[MyGeometry.Segments.Count - 1]) }, null, null, false, true);
                                        NewLateBinding.LateSetComplex(MyGeometry.Segments[MyGeometry.Segments.Count - 1], null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(MyGeometry.Segments[MyGeometry.Segments.Count - 2]) }, null, null, false, true);
                                    }
                                    MyGeometry.ZDepth = oldd.ZDepth;
                                    Change = true;
                                }
                                else
                                {
                                    DxfLine line1 = new DxfLine();
                                    line1.StartPoint = oldd.Point;
                                    line1.EndPoint = vert1.Point;
                                    line1.LayerName = Conversions.ToString(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "LayerName", new object[0], null, null, null));
                                    line1.CosX = vert1.CosX;
                                    line1.CosY = vert1.CosY;
                                    line1.CosZ = vert1.CosZ;
                                    line1.PlainElevation = vert1.PlainElevation;
                                    MyGeometry.Segments.Add(line1);
                                    if (MyGeometry.Segments.Count > 1)
                                    {
                                        NewLateBinding.LateSetComplex(MyGeometry.Segments[MyGeometry.Segments.Count - 2], null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(MyGeometry.Segments[MyGeometry.Segments.Count - 1]) }, null, null, false, true);
                                        NewLateBinding.LateSetComplex(MyGeometry.Segments[MyGeometry.Segments.Count - 1], null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(MyGeometry.Segments[MyGeometry.Segments.Count - 2]) }, null, null, false, true);
                                    }
                                    Segments.Remove(e);
                                    oldd = (DxfVertex)e;
                                    MyGeometry.ZDepth = vert1.ZDepth;

                                    Change = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // A loose entity is compared with each segment already in the chain, in
                        // list order, and joins at the first one it touches. Each test below needs
                        // both ends to be free, so an end that is already joined is never
                        // relinked. The tests run in order, so once the first joins e's start, the
                        // second is skipped.
                        foreach (var Element in MyGeometry.Segments)
                        {
                            if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(Element, null, "IsCircle", new object[0], null, null, null))))
                            {
                                if (Conversions.ToBoolean(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsCircle", new object[0], null, null, null))))
                                {
                                    // 1 auf StartPoint
                                    bool WasFound = false;
                                    object VB6NumberRounding;
                                    if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "StartPointConnected", new object[0], null, null, null)), Operators.NotObject(NewLateBinding.LateGet(Element, null, "EndPointConnected", new object[0], null, null, null)))))
                                    {
                                        // Two ends touch when their distance, rounded to three
                                        // decimals, is 0. Example: a gap of 0.0004 rounds to 0 and
                                        // joins, while a gap of 0.002 stays apart.
                                        VB6NumberRounding = NewLateBinding.LateGet(null, typeof(Math), "Round", new object[] { NewLateBinding.LateGet(NewLateBinding.LateGet(e, null, "StartPoint", new object[0], null, null, null), null, "GetDistance", new object[] { RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "EndPoint", new object[0], null, null, null)) }, null, null, null), 3 }, null, null, null);
                                        if (Operators.ConditionalCompareObjectEqual(VB6NumberRounding, 0, false))
                                        {
                                            WasFound = true;
                                            NewLateBinding.LateSet(e, null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(Element) }, null, null);
                                            NewLateBinding.LateSet(Element, null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(e) }, null, null);
                                        }
                                    }

                                    if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "StartPointConnected", new object[0], null, null, null)), Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "StartPointConnected", new object[0], null, null, null)))))
                                    {
                                        // StartPoint auf Start
                                        VB6NumberRounding = NewLateBinding.LateGet(null, typeof(Math), "Round", new object[] { NewLateBinding.LateGet(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "StartPoint", new object[0], null, null, null), null, "GetDistance", new object[] { RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "StartPoint", new object[0], null, null, null)) }, null, null, null), 3 }, null, null, null);
                                        if (Operators.ConditionalCompareObjectEqual(VB6NumberRounding, 0, false))
                                        {
                                            WasFound = true;
                                            NewLateBinding.LateSet(e, null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(Element) }, null, null);
                                            NewLateBinding.LateSet(Element, null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(e) }, null, null);
                                        }
                                    }

                                    // The end tests still run after a start match, so e can join
                                    // Element at both ends, as two sides that form a closed loop
                                    // do.
                                    if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "EndPointConnected", new object[0], null, null, null)), Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "EndPointConnected", new object[0], null, null, null)))))
                                    {
                                        // 2 auf Endpoint
                                        VB6NumberRounding = NewLateBinding.LateGet(null, typeof(Math), "Round", new object[] { NewLateBinding.LateGet(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "EndPoint", new object[0], null, null, null), null, "GetDistance", new object[] { RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "EndPoint", new object[0], null, null, null)) }, null, null, null), 3 }, null, null, null);
                                        if (Operators.ConditionalCompareObjectEqual(VB6NumberRounding, 0, false))
                                        {
                                            WasFound = true;
                                            NewLateBinding.LateSet(e, null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(Element) }, null, null);
                                            NewLateBinding.LateSet(Element, null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(e) }, null, null);
                                        }
                                    }

                                    if (Conversions.ToBoolean(Operators.AndObject(Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "EndPointConnected", new object[0], null, null, null)), Operators.NotObject(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "StartPointConnected", new object[0], null, null, null)))))
                                    {
                                        //end auf start
                                        VB6NumberRounding = NewLateBinding.LateGet(null, typeof(Math), "Round", new object[] { NewLateBinding.LateGet(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "EndPoint", new object[0], null, null, null), null, "GetDistance", new object[] { RuntimeHelpers.GetObjectValue(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(Element), null, "StartPoint", new object[0], null, null, null)) }, null, null, null), 3 }, null, null, null);
                                        if (Operators.ConditionalCompareObjectEqual(VB6NumberRounding, 0, false))
                                        {
                                            WasFound = true;
                                            NewLateBinding.LateSet(e, null, "ObjectConnectedOnEnd", new object[] { RuntimeHelpers.GetObjectValue(Element) }, null, null);
                                            NewLateBinding.LateSet(Element, null, "ObjectConnectedOnStart", new object[] { RuntimeHelpers.GetObjectValue(e) }, null, null);
                                        }
                                    }

                                    // The joined entity is appended at the end whichever end it
                                    // touched, so list order is join order, not path order. The
                                    // break is needed because MyGeometry.Segments was just changed
                                    // while it is being enumerated.
                                    if (WasFound)
                                    {
                                        MyGeometry.Segments.Add(e);
                                        Segments.Remove(e);
                                        Change = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A circle entity never joins an open chain. It is passed
                                    // over, and becomes a contour of its own once the chain is
                                    // finished.
                                    break;
                                }
                            }
                            else
                            {
                                // Reached when the contour holds a circle. The contour is
                                // finished, and this check is always true because this branch
                                // needs a non-empty contour. e then starts the next contour, with
                                // its Thickness as depth if it is a circle, but unlike the
                                // first-entity branch it is not stored at once.
                                if (MyGeometry.Segments.Count > 0)
                                {
                                    GeometryList.Add(MyGeometry);
                                    MyGeometry = new DxfSingleGeometry();
                                    VertexCounter = 0;
                                }
                                if (Conversions.ToBoolean(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "IsCircle", new object[0], null, null, null)))
                                {
                                    MyGeometry.ZDepth = Conversions.ToDouble(NewLateBinding.LateGet(RuntimeHelpers.GetObjectValue(e), null, "Thickness", new object[0], null, null, null));
                                }
                                MyGeometry.Segments.Add(e);
                                Segments.Remove(e);
                                Change = true;
                                break;
                            }
                        }
                    }
                    // Leaves the foreach over Segments once anything was placed, so the removed
                    // entity cannot break the enumeration; the while loop then starts a fresh
                    // pass.
                    if (Change) 
                        break;
                }

                // Nothing left touches the contour, so it is finished. The next pass starts a new
                // contour from the first entity left, so the scan always makes progress and the
                // while loop ends.
                if (!Change && Segments.Count > 0)
                {
                    GeometryList.Add(MyGeometry);
                    MyGeometry = new DxfSingleGeometry();
                    VertexCounter = 0;
                    Change = true;
                }
            }

            // Closes the last polyline after the scan, because no following NewPolyline vertex
            // triggers the closing step for it. A polyline of a single vertex gave no segment and
            // is left out, as in the steps above.
            if (OldPoline != null && OldPoline.PolyLineType == 1 && MyGeometry.Segments.Count > 0)
            {
                CloseRing(MyGeometry, OldPoline, oldd);
            }

            // MyGeometry stays null only when Segments was empty from the start.
            if (MyGeometry != null && MyGeometry.Segments.Count > 0)
            {
                GeometryList.Add(MyGeometry);
            }
        }
    }
}
