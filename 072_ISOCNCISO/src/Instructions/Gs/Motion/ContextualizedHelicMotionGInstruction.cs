using System;
using RalneVo.Base;
using RalneVo.Base.Exceptions;
using RalneVo.Base.VectorAlgebra;
using RalneVo.Base.PlaneGeometry;
using ISOCNC.ISO.Actions;
using static ISOCNC.ISO.Actions.InterpolationDisplacement;
using ISOCNC.ISO.Errors;
using ISOCNC.Param;

namespace ISOCNC.ISO.Instructions.Gs.Motion
{
	/// <summary>
	/// Represents a contextualized G02/G03 instruction.
	/// </summary>
	public sealed class ContextualizedHelicMotionGInstruction : HelicMotionGInstruction
	{
		/// <summary>
		/// Plane in which a circular interpolation is computed.
		/// </summary>
		public enum CircularInterpolationPlane : int
		{
			YZ = 0,
			ZX = 1,
			XY = 2,
		}

		#region Properties and Fields
		/// <summary>
		/// Instruction's center point (CST).
		/// </summary>
		private Triple centerPointCST;

		public Triple CenterPointCST
		{
			get
			{
				// A copy is returned so callers cannot change the stored centre through the
				// property.
				return new Triple(this.centerPointCST);
			}
		}

		/// <summary>
		/// Indicates the plane where the circular interpolation is computed.
		/// </summary>
		private CircularInterpolationPlane circularInterpolationPlane;

		/// <summary>
		/// The currently active outfit.
		/// </summary>
		private OutfitSelectorValue currentOutfit;

		/// <summary>
		/// High level coordinate system to which every other coordinate system is child. 
		/// Associated with the context in which the instruction is included.
		/// </summary>
		private RalneVo.Base.VectorAlgebra.CoordinateSystem privilegedCS;

		/// <summary>
		/// Contains the feed rate related information.
		/// </summary>
		private FeedRateAndRelatedInfo feedRateAndRelatedInfo;
		#endregion

		/// <summary>
		/// An arc (G02/G03) in the context of the machine status: the plane's axes and the centre words
		/// are checked, the centre is worked out in the current system and the feed rate taken.
		/// </summary>
		internal ContextualizedHelicMotionGInstruction(MachineStatus pCurrentMS, Instruction.InstructionLocation pILocation, GCodes.MotionGs pMotionG,
			WordsBlock.WordsSequence pWordsSequence, ref ushort pCurrentWArrayElementToProcess)
			: base(pCurrentMS, pILocation, pMotionG, pWordsSequence, ref pCurrentWArrayElementToProcess)
		{
			this.RetrieveStartingAndEndPointStatuses(pCurrentMS);
			GCodes.PlaneSelectionGs plane = pCurrentMS.Gs.PlaneSelectionG;
			this.CheckPlaneSelectionAndExplicitAxes(plane);
			this.CheckCenterPointIJK(plane);
			this.currentOutfit = new OutfitSelectorValue(pCurrentMS.Outfit);
			this.privilegedCS = pCurrentMS.CurrentCS;
			this.CheckPlaneSelectionAndPrivilegedCS(plane, this.privilegedCS);
			this.centerPointCST = new Triple();
			this.ExplicitCenterToTriple(pCurrentMS.Gs);
			this.UpdateFeedRateInformation(pCurrentMS);
		}

		/// <summary>
		/// Checks that at least one axis of the selected plane is explicitly referenced.
		/// </summary>
		private void CheckPlaneSelectionAndExplicitAxes(GCodes.PlaneSelectionGs planeSelectionG) 
		{
			switch(planeSelectionG) 
			{
				case GCodes.PlaneSelectionGs.G17:
					// G17 needs X or Y, since an arc in the XY plane with neither axis given has
					// no end point in that plane to move to.
					if(!this.x.HasValue && !this.y.HasValue) 
						throw new ISOException(ISOExceptionCode.ISO027);
					break;
				case GCodes.PlaneSelectionGs.G18:
					if(!this.x.HasValue && !this.z.HasValue) 
						throw new ISOException(ISOExceptionCode.ISO027);
					break;
				case GCodes.PlaneSelectionGs.G19:
					if(!this.y.HasValue && !this.z.HasValue) 
						throw new ISOException(ISOExceptionCode.ISO027);
					break;
			}
		}

		/// <summary>
		/// Checks that no center coordinate outside the selected plane is referenced.
		/// </summary>
		private void CheckCenterPointIJK(GCodes.PlaneSelectionGs planeSelectionG) 
		{
			switch(planeSelectionG)
			{
				case GCodes.PlaneSelectionGs.G17:
					if(this.k != null)
						throw new ISOException(ISOExceptionCode.ISO038);
					break;
				case GCodes.PlaneSelectionGs.G18:
					if(j != null)
						throw new ISOException(ISOExceptionCode.ISO039);
					break;
				case GCodes.PlaneSelectionGs.G19:
					if(i != null)
						throw new ISOException(ISOExceptionCode.ISO040);
					break;
			}
		}

		/// <summary>
		/// Checks privileged coordinate system matches with plane selection G.
		/// </summary>
		/// <param name="planeSelectionG">Current plane selection G</param>
		/// <param name="privilegedCS">Privileged coordinate system</param>
		/// <exception cref="ISOException">Privileged coordinate system inconsistent with plane selection G</exception>
		private void CheckPlaneSelectionAndPrivilegedCS(GCodes.PlaneSelectionGs planeSelectionG, RalneVo.Base.VectorAlgebra.CoordinateSystem privilegedCS)
		{
			// The plane is only usable when the two privileged axes that span it are
			// perpendicular, so their dot product must be zero within DoubleAccuracy's tolerance.
			if( planeSelectionG == GCodes.PlaneSelectionGs.G17 && !DoubleAccuracy.IsZero(privilegedCS.U1DotU2) ||
				planeSelectionG == GCodes.PlaneSelectionGs.G19 && !DoubleAccuracy.IsZero(privilegedCS.U2DotU3) ||
				planeSelectionG == GCodes.PlaneSelectionGs.G18 && !DoubleAccuracy.IsZero(privilegedCS.U1DotU3) )
				throw new ISOException(ISOExceptionCode.ISO068);
			
		}


		/// <summary>
		/// Computes the vertical bisector of the chord <paramref name="endPointPP"/>-<paramref name="startingPointPP"/>. Then the center of the circle lies on that 
		/// line at distance <paramref name="radiusPP"/> away from the midpoint of the chord.
		/// </summary>
		private void TwoPossibleNonDecidedCenters(PlanePoint startingPointPP, PlanePoint endPointPP, PlanePoint midpointPP, double radiusPP, out PlanePoint firstPossibleCenterPP, out PlanePoint secondPossibleCenterPP)
		{
			firstPossibleCenterPP = new PlanePoint();
			secondPossibleCenterPP = new PlanePoint();

			// The midpoint is half way along the chord, so this is the square of half the chord;
			// for start (0,0) and end (6,0) it is 9.
			double halfChordLengthSquared = Math.Pow(midpointPP.X - startingPointPP.X, 2.0) + Math.Pow(midpointPP.Y - startingPointPP.Y, 2.0);
			// A negative value means the radius is shorter than half the chord and Sqrt would give
			// NaN; CalculateCenterPP rejects that case with ISO030 before calling here.
			double numerator = Math.Pow(radiusPP, 2.0) - halfChordLengthSquared;

			double rectaDistribution, denominator, ordinateZ;
			// if chord is vertical, its vertical bisector will not have slope
			if(!DoubleAccuracy.AreEqual(startingPointPP.X, endPointPP.X)) 
			{
				// Slope of the chord; the bisector has slope -1/m, so a move of d along Y moves X
				// by -m*d. With start (0,0), end (4,4) and r = 4, m = 1 and both centres lie on x
				// + y = 4.
				rectaDistribution = (endPointPP.Y - startingPointPP.Y)/(endPointPP.X - startingPointPP.X);
				denominator = Math.Pow(rectaDistribution, 2.0) + 1;
				// Solves (1 + m²)·dy² = r² - h² along the bisector; with the example above dy =
				// sqrt((16 - 8) / 2) = 2, giving centres (4,0) and (0,4).
				ordinateZ = Math.Sqrt(numerator/denominator);
				firstPossibleCenterPP.Y = midpointPP.Y - ordinateZ; 
				firstPossibleCenterPP.X = midpointPP.X - rectaDistribution*(firstPossibleCenterPP.Y - midpointPP.Y);
				secondPossibleCenterPP.Y = midpointPP.Y + ordinateZ;
				secondPossibleCenterPP.X = midpointPP.X + -1*rectaDistribution*(secondPossibleCenterPP.Y - midpointPP.Y);
			} 
			else 
			{
				// Here the chord is vertical, so this ratio is 0 and the centres sit level with
				// the midpoint, at ±sqrt(r² - h²) along X.
				rectaDistribution = (endPointPP.X - startingPointPP.X)/(endPointPP.Y - startingPointPP.Y);
				denominator = 1 + Math.Pow(rectaDistribution, 2.0);
				ordinateZ = Math.Sqrt(numerator/denominator);
				firstPossibleCenterPP.X = midpointPP.X + ordinateZ;
				firstPossibleCenterPP.Y = midpointPP.Y - rectaDistribution*(firstPossibleCenterPP.X - midpointPP.X);
				secondPossibleCenterPP.X = midpointPP.X - ordinateZ;
				secondPossibleCenterPP.Y = midpointPP.Y - rectaDistribution*(secondPossibleCenterPP.X - midpointPP.X);
			}
		}

		/// <summary>
		/// Returns the appropriate center.
		/// </summary>
		/// <remarks>
		/// Once available the centers, the following idea lies beyond this operation: if the arc of angle X is less than 180 degrees with clockwise winding, 
		/// the ending points sequence is CCW (otherwise the arc would have an angle of 360-X. If the winding is clockwise, then the ending points are taken clockwisely. 
		/// In the case the angle is greater than 180 degrees with clockwise winding, then the ending points of the sequence is clockwise. So the 
		/// idea is: select the center which has ending points in different winding.
		/// </remarks>
		private PlanePoint WhicheverCenter(PlanePoint startingPointPP, PlanePoint endPointPP, PlanePoint firstPossibleCenterPP, PlanePoint secondPossibleCenterPP)
		{
			AppliedPlaneVector startingPointPS = startingPointPP - firstPossibleCenterPP;
			AppliedPlaneVector endPointPS = endPointPP - firstPossibleCenterPP;
			// The CCW angle from the start to the end seen from the first centre decides which
			// side the arc bulges; the second angle is never used.
			double firstAngle = AppliedPlaneVector.CCWAngleBetween(startingPointPS, endPointPS);

			AppliedPlaneVector startingPointSS = startingPointPP - secondPossibleCenterPP;
			AppliedPlaneVector endPointSS = endPointPP - secondPossibleCenterPP;
			double sign = AppliedPlaneVector.CCWAngleBetween(startingPointSS, endPointSS);
		
			// With a radius only, the arc of 180 degrees or less is always chosen, taking the
			// centre that makes the requested turning direction the short way round.
			if(this.motionG == GCodes.MotionGs.G02) 
			{
				// (G02) Clockwise winding
				// if clockwise winding arc angle is less than 180 degrees, then the arc is CW when its ending points are taken CCW
				if(firstAngle <= 180) 
					return secondPossibleCenterPP;
				else 
					return firstPossibleCenterPP;
			} 
			else 
			{
				// (G03) Counter-clockwise winding
				// if CCW winding arc angle is less than 180 degrees, then the arc is CCW when its ending points are taken CW
				if(firstAngle <= 180) 
					return firstPossibleCenterPP;
				else 
					return secondPossibleCenterPP;
			}
		}

		/// <summary>
		/// Returns a point that represents the center of the arc. Gets that point using the radio index and the 
		/// fact that the arc lies always in a CCW winding.
		/// </summary>
		/// <param name="startingPointPP">Initial point of the arc</param>
		/// <param name="endPointPP">Ending point of the arc</param>
		/// <param name="ordinateAbsolute">Can be null in warning case</param>
		/// <param name="abscissaAbsolute">Can be null in warning case</param>
		/// <param name="explicitDistanceMode"><see cref="DistanceModeGs"/> applied to points in I, J and K if any is not null</param>
		/// <param name="planeSelectionG">Plane selection</param>
		/// <returns>Returns a circle center or null in the case there is not information to compute it.</returns>
		private PlanePoint CalculateCenterPP(PlanePoint startingPointPP, PlanePoint endPointPP, double? abscissaAbsolute, double? ordinateAbsolute, GCodes.DistanceModeGs explicitDistanceMode, GCodes.PlaneSelectionGs planeSelectionG)
		{
			#region Assertions
			if (startingPointPP == null)
				throw new ArgumentNullException("Null starting point");
			if (endPointPP == null)
				throw new ArgumentNullException("Null ending point");
			#endregion

			// the center of the circle over the defining starting point (startingPointPP)
			PlanePoint centerPP = null;

			// living middle point between starting and ending point
			PlanePoint middlePointPP = PlanePoint.MidwayPoint(startingPointPP, endPointPP);
			// I/J/K values are offsets from the start point under G91 and absolute coordinates
			// otherwise.
			if (abscissaAbsolute != null && ordinateAbsolute != null) 
			{
				// center pecified in coordinates
				centerPP = new PlanePoint();
				centerPP.X = ((double) abscissaAbsolute) + (explicitDistanceMode == GCodes.DistanceModeGs.G91 ? startingPointPP.X : 0);
				centerPP.Y = ((double) ordinateAbsolute) + (explicitDistanceMode == GCodes.DistanceModeGs.G91 ? startingPointPP.Y : 0);
			} 
			else if (abscissaAbsolute != null) 
			{
				// With only the abscissa given, Y is found from the chord bisector, which has no
				// finite slope in this direction when both points share the same Y, so that case
				// is rejected with a code for the active plane.
				if(DoubleAccuracy.AreEqual(startingPointPP.Y, endPointPP.Y)) 
				{
					switch(planeSelectionG)
					{
						case GCodes.PlaneSelectionGs.G17 : 
							throw new ISOException(ISOExceptionCode.ISO048);
						case GCodes.PlaneSelectionGs.G18 :
							throw new ISOException(ISOExceptionCode.ISO050);
						case GCodes.PlaneSelectionGs.G19 :
							throw new ISOException(ISOExceptionCode.ISO052);
					}
				}
				centerPP = new PlanePoint();
				centerPP.X = ((double) abscissaAbsolute) + (explicitDistanceMode == GCodes.DistanceModeGs.G91 ? startingPointPP.X : 0);
				// this is the vertical bisector equation solved for y
				centerPP.Y = middlePointPP.Y - ((endPointPP.X - startingPointPP.X) / (endPointPP.Y - startingPointPP.Y))*(centerPP.X-middlePointPP.X);
			} 
			else if (ordinateAbsolute != null) 
			{
				// The same applies to the ordinate: the bisector is solved for X, which needs the
				// two X values to differ.
				if(DoubleAccuracy.AreEqual(startingPointPP.X, endPointPP.X)) 
				{
					switch(planeSelectionG)
					{
						case GCodes.PlaneSelectionGs.G17 : 
							throw new ISOException(ISOExceptionCode.ISO049);
						case GCodes.PlaneSelectionGs.G18 :
							throw new ISOException(ISOExceptionCode.ISO051);
						case GCodes.PlaneSelectionGs.G19 :
							throw new ISOException(ISOExceptionCode.ISO053);
					}
				}
				centerPP = new PlanePoint();
				centerPP.Y = ((double) ordinateAbsolute) + (explicitDistanceMode == GCodes.DistanceModeGs.G91 ? startingPointPP.Y : 0);
				// this is the vertical bisector equation solved for x
				centerPP.X = middlePointPP.X - ((endPointPP.Y - startingPointPP.Y) / (endPointPP.X - startingPointPP.X))*(centerPP.Y-middlePointPP.Y);
			
			}

			// Any centre given by I/J/K must be equally far from both ends within tolerance,
			// otherwise no circle passes through them.
			if(centerPP != null) // if it was possible to have a center 
				// A superfluous check:
				// Consider a circle of center centerPP, radius of r. For any point P belonging to it, the next condition follows:
				// distance(centerPP, P) = r where the function called is obvious since the distance is the vector's magnitud
				// Since the ending point and starting point of the arc lie on the general circle containing the arc:
				// distance(centerPP, startingPointPP) = distance(centerPP, endPointPP) = r 
				// elimination on "r": distance(centerPP, startingPointPP) = distance(centerPP, endPointPP)
				if(!DoubleAccuracy.AreEqual( PlanePoint.Distance(startingPointPP, centerPP), PlanePoint.Distance(endPointPP, centerPP) )) 
					throw new ISOException(ISOExceptionCode.ISO031); 

			if (r != null) 
			{
				double radius = (double) r;
				// The diameter cannot be shorter than the chord; for a chord of 10, R must be at
				// least 5.
				if (2*radius < PlanePoint.Distance(startingPointPP, endPointPP)) //two times smaller than A-B distance
					throw new ISOException(ISOExceptionCode.ISO030);

				// get new center and check compatability with center that might already exist
				PlanePoint one_center, other_center, center;
				TwoPossibleNonDecidedCenters(startingPointPP, endPointPP, middlePointPP, radius, out one_center, out other_center);
				center = WhicheverCenter(startingPointPP, endPointPP, one_center, other_center);

				// When both the centre words and R are present, the two centres must coincide or
				// ISO029 is thrown.
				if (centerPP != null) 
				{
					if (!centerPP.CoincideWith(center))
						throw new ISOException(ISOExceptionCode.ISO029);
				} 
				else
					// use the center computed with the help of the radius
					centerPP = center;
			} 
			// Null when neither centre words nor R were given.
			return centerPP;
		}

		/// <summary>
		/// Converts explicit center information to <see cref="RalneVo.Base.VectorAlgebra.Triple"/> form.
		/// </summary>
		private void ExplicitCenterToTriple(ActiveGs activeGs)
		{
			PlanePoint centerPP;
			switch(activeGs.PlaneSelectionG)
			{
				case GCodes.PlaneSelectionGs.G17:
					this.circularInterpolationPlane = CircularInterpolationPlane.XY;
					// The plane point uses the plane's own axis order (XY, ZX, YZ), and the result
					// is mapped back the same way; the third coordinate is taken from the start
					// point.
					centerPP = CalculateCenterPP(new PlanePoint(startingPointCST.X,startingPointCST.Y), new PlanePoint(endPointCST.X, endPointCST.Y), this.i, this.j, activeGs.DistanceModeG, GCodes.PlaneSelectionGs.G17);
					centerPointCST.X = centerPP.X;
					centerPointCST.Y = centerPP.Y;
					centerPointCST.Z = this.startingPointCST.Z;
					break;
				case GCodes.PlaneSelectionGs.G18:
					this.circularInterpolationPlane = CircularInterpolationPlane.ZX;
					centerPP = CalculateCenterPP(new PlanePoint(startingPointCST.Z, startingPointCST.X), new PlanePoint(endPointCST.Z, endPointCST.X), this.k, this.i, activeGs.DistanceModeG, GCodes.PlaneSelectionGs.G18); 
					centerPointCST.Z = centerPP.X;
					centerPointCST.X = centerPP.Y;
					centerPointCST.Y = this.startingPointCST.Y;
					break;
				case GCodes.PlaneSelectionGs.G19:
					this.circularInterpolationPlane = CircularInterpolationPlane.YZ;
					centerPP = CalculateCenterPP(new PlanePoint(startingPointCST.Y, startingPointCST.Z), new PlanePoint(endPointCST.Y, endPointCST.Z), this.j, this.k, activeGs.DistanceModeG, GCodes.PlaneSelectionGs.G19); 
					centerPointCST.Y = centerPP.X;
					centerPointCST.Z = centerPP.Y;
					centerPointCST.X = this.startingPointCST.X;
					break;
				// Any other plane value leaves the centre and the plane unchanged.
				default:
					break;
			}
		}

		/// <summary>
		/// Updates <see cref="feedRateAndRelatedInfo"/>.
		/// </summary>
		/// <param name="machineStatus"></param>
		public void UpdateFeedRateInformation(MachineStatus machineStatus)
		{
			try
			{
				feedRateAndRelatedInfo = new FeedRateAndRelatedInfo(machineStatus, this.f);
			}
			catch(FeedRateAndRelatedInfo.UnassignedFeedRateException)
			{
			}
		}

		/// <summary>
		/// Computes the <see cref="OrientedLineRepresentation"/> that represents the axis through the center of the arc.
		/// </summary>
		private OrientedLineRepresentation ProduceCenterAsORLR()
		{
			PointRepresentation centerORPR = new PointRepresentation(this.privilegedCS, this.centerPointCST);

			// The arc axis is the privileged unit vector normal to the plane; unknown values fall
			// back to the ZX case.
			switch(this.circularInterpolationPlane)
			{
				case CircularInterpolationPlane.YZ :
					// X implicita
					return new OrientedLineRepresentation(centerORPR, new VectorRepresentation(this.privilegedCS, (Triple) NormalizedTriple.U1));
				case CircularInterpolationPlane.ZX :
				default :
					// Y implicita
					return new OrientedLineRepresentation(centerORPR, new VectorRepresentation(this.privilegedCS, (Triple) NormalizedTriple.U2));
				case CircularInterpolationPlane.XY :
					// Z implicita
					return new OrientedLineRepresentation(centerORPR, new VectorRepresentation(this.privilegedCS, (Triple) NormalizedTriple.U3));
			}
		}

		/// <summary>
		/// Computes the axis through the center of the arc as an <see cref="OrientedLineRepresentation"/> in a 
		/// <see cref="FaceCoordinateSystem"/>.
		/// </summary>
		private OrientedLineRepresentation ComputeArcEndingPosition()
		{
			OrientedLineRepresentation centerORLR = this.ProduceCenterAsORLR();
			OrientedLineRepresentation centerInFaceORLR;

			// The axis is carried down the coordinate system tree (base to part to face) so it is
			// expressed in the same face system as the end point.
			if(centerORLR.CS is FaceCoordinateSystem)
				centerInFaceORLR = centerORLR;
			else if(centerORLR.CS is PartCoordinateSystem)
				centerInFaceORLR = OrientedLineRepresentation.GetChildCoordinateSystemRepresentation(centerORLR, ((TripleRepresentation) this.End.FPR).CS);
			else
				centerInFaceORLR = OrientedLineRepresentation.GetChildCoordinateSystemRepresentation(OrientedLineRepresentation.GetChildCoordinateSystemRepresentation(centerORLR, ((TripleRepresentation) this.End.PPR).CS), ((TripleRepresentation) this.End.FPR).CS);

			return centerInFaceORLR;
		}

		/// <summary>
		/// Produces an action from itself. Used by <see cref="GPLISOVariablesAndFuctions.GetActionsFromInstructions"/>.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Because <see cref="ContextualizedHelicMotionGInstruction"/> is specialized and not an instance is enough to execute this, 
		/// other class instances instance (such as <see cref="ContextualizedFeedMotionGInstruction"/>) may 
		/// want to produce an action by itself based on an instance of <see cref="ContextualizedHelicMotionGInstruction"/> through 
		/// the parameter <paramref name="instructionInvolved"/>.
		/// </para>
		/// <para>
		/// Its implementation follows a similar pattern used in <see cref="FeedMotionGInstruction.GetCorrespondingAction"/>, but more specialized.
		/// </para>
		/// <para>
		/// As new implementations of this instructions may exist,  a design that was oriented to generalization wouldn't fit properly because 
		/// end user should know in advance the correct way to send arguments to this function. So a tailored design was taken into consideration.
		/// </para>
		/// <para>
		/// The path to a correct execution is to be found in the creation of a new action candidate which receives the needed arguments 
		/// for itself and assigns it into <paramref name="actionSequence"/> assigned to it.
		/// </para>
		/// </remarks>
		/// <param name="gPLISOVariablesAndFunctions">Data relative to execution status</param>
		/// <param name="displacement">Displacement handed to the produced arc</param>
		/// <returns>Action or null</returns>
		public override ISOCNC.ISO.Actions.Action GetCorrespondingAction(GPLISOVariablesAndFuctions gPLISOVariablesAndFunctions, Displacement displacement, ISOOutfitPar isoOutfitParController)
		{
			// Kinematics are looked up by the head number of the outfit held by this instruction.
			Kinematics kinematics = new Kinematics(isoOutfitParController, this.currentOutfit, gPLISOVariablesAndFunctions.ExplicitKinematics[( (int) this.currentOutfit.HeadNumber )]);
			Displacement.ToolPointData endPointData = new Displacement.ToolPointData(this.End.FPR, this.End.Orientation);
			RotationDirection spinningWay = this.motionG == GCodes.MotionGs.G02 ? RotationDirection.CW : RotationDirection.CCW; 
	
			try
			{
				return new HelicArc(GetActionABI(gPLISOVariablesAndFunctions, this.currentOutfit), kinematics, this.currentOutfit, displacement, endPointData, this.ComputeArcEndingPosition(), spinningWay, this.feedRateAndRelatedInfo);
				// in <seealso cref="HelicArc.ComputeRotationPivot"/> an exception is thrown at creation of the HelicArc instance when endingPoint and startingPoint in the circunference give a wrong winding
			}
			catch(HelicArc.InvalidRotationPivotSpecificationException) 
			{
				// Wrong winding of the end points on the circle is reported with the block index
				// counted from one.
				throw new ISOException(ISOExceptionCode.ISO087, this.IL.BlockIndex + 1);
			}
		}
	}
}
