/*
 * Event data that carries the new MotionGInstruction.PointStatus of a point change. It is
 * read-only once constructed, and its ToString prefixes that status with the class name.
 */
using System;
using ISOCNC.ISO.Instructions.Gs.Motion;

namespace ISOCNC.ISO
{
	public sealed class PointChangeEventArgs : EventArgs
	{
        private MotionGInstruction.PointStatus newPoint;

        public MotionGInstruction.PointStatus NewPoint
        {
            get { return newPoint; }
        }

        public PointChangeEventArgs(MotionGInstruction.PointStatus newPoint)
            : base()
        {
            this.newPoint = newPoint;
        }

		public override string ToString()
		{
            // The output depends on PointStatus.ToString; with a null status this line throws.
            return "PointChangeEventArgs=" + newPoint.ToString();
		}
	}
}
