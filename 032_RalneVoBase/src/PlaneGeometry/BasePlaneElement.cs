/*
 * Abstract base for plane elements that run from a tail point to a head point, each held as its
 * own PlanePoint copy made at construction.
 */
using System;

namespace RalneVo.Base.PlaneGeometry {

    public abstract class BasePlaneElement {

        protected PlanePoint tailPoint;
        protected PlanePoint headPoint;

        /// <summary>
        /// Tail and Head return the stored objects themselves, so setting X or Y on them moves this
        /// element.
        /// </summary>
        public PlanePoint Tail
        {
            get
            {
                return tailPoint;
            }
        }

        public PlanePoint Head
        {
            get
            {
                return headPoint;
            }

        }

        // External c'tor: make sure that the passed argument are not null

        public BasePlaneElement(PlanePoint tailPoint, PlanePoint headPoint)
        {
            if (tailPoint == null)
            {
                throw new ArgumentNullException("tailPoint");
            }

            if (headPoint == null)
            {
                throw new ArgumentNullException("headPoint");
            }

            // Copies are taken because PlanePoint is mutable; later changes to the caller's points
            // leave this element unaffected.
            this.tailPoint = new PlanePoint(tailPoint);
            this.headPoint = new PlanePoint(headPoint);
        }

        // Internal cpy c'tor

        public BasePlaneElement(BasePlaneElement originalBasePlaneElement) : this(originalBasePlaneElement.tailPoint, originalBasePlaneElement.headPoint) { }

        public override string ToString()
        {
            return "connecting tail = " + tailPoint.ToString() + " to head = " + headPoint.ToString();
        }

    }

}
