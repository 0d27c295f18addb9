/*
 * Models a helical arc that turns around an oriented axis, running from the previous
 * displacement's end point to this move's end point, and turns it into machine macros in one of
 * two ways. The constructor fixes the axis, the turning direction, the radius and the start angle.
 * It also checks that both end points lie at matching distances from the axis. In
 * GetCorrespondingFiveAxesGPLMacros, CalculateHelixParameters supplies the signed sweep angle and
 * the axial advance, and DecomposeIntoSegments cuts the helix into short linear segments whose
 * macros are packed into one array. GetChiefToGPLSendableInstruction instead emits a single
 * HELICABS macro built from the end axis values, the radius, the direction and, optionally, the
 * start angle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using RalneVo.Base;
using RalneVo.Base.Compiler;
using RalneVo.Base.VectorAlgebra;
using RalneVo.ClassLibraries;
using ISOCNC.ISO;
using ISOCNC.ISO.Axes;
using ISOCNC.ISO.Errors;
using ISOCNC.ISO.GPLMacros;
using ISOCNC.ISO.Instructions.Gs.Motion;
using ISOCNC.Param;

namespace ISOCNC.ISO.Actions
{
	public sealed class HelicArc : InterpolationDisplacement
	{
		/// <summary>
		/// Default maximum chord deviation used when splitting the arc into segments; the
		/// constructor copies it into decompositionDeltaMax.
		/// </summary>
		private static double DefaultDecompositionDeltaMax = 0.01;

		/// <summary>
		/// Axis the arc turns about; the constructor requires it to be defined in a
		/// FaceCoordinateSystem.
		/// </summary>
		private OrientedLineRepresentation rotationAxis;

		private RotationDirection rotationDirection;

		/// <summary>
		/// Distance from the axis to the end points, set once in the constructor and used both for
		/// the segment positions and for the HELICABS radius.
		/// </summary>
		private double radius;

		/// <summary>
		/// Signed angle of the start point around the axis, measured from the plane's reference
		/// direction; it is sent to HELICABS unless doNotCompileAngle is set.
		/// </summary>
		private double startAngle;

		/// <summary>
		/// Largest allowed gap between the true helix and its linear segments; it is passed to
		/// DecomposeIntoSegments.
		/// </summary>
		private double decompositionDeltaMax;

		private bool doNotCompileAngle = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SupportCoordinateSystem CalculateHelixParameters(out double angle, out double advance, bool buildSupportSystem)
		{
			PointRepresentation pointRepresentation = this.previousDisplacement.EndPointFPR;
			PointRepresentation pointRepresentation2 = this.rotationAxis.Project(pointRepresentation);
			// Radial vector from the axis to the start point; it defines angle zero.
			VectorRepresentation v = pointRepresentation - pointRepresentation2;
			PointRepresentation endPointFPR = this.endTPD.PointFPR;
			PointRepresentation pointRepresentation3 = this.rotationAxis.Project(endPointFPR);
			VectorRepresentation v2 = endPointFPR - pointRepresentation3;
			VectorRepresentation directionVR = this.rotationAxis.DirectionVR;
			VectorRepresentation v3 = pointRepresentation3 - pointRepresentation2;
			// Dot product of the offset between the two projections with the axis direction, so
			// the advance keeps the sign of travel along that direction.
			advance = VectorRepresentation.DotProduct(v3, directionVR);
			// Removing the axial offset from the end point leaves the end point minus its own
			// projection, which is the end radial vector, placed relative to the same origin as v.
			VectorRepresentation v4 = endPointFPR - v3 - pointRepresentation2;
			// Unsigned angle between the start and end radials; the later multiplication by pi/180
			// means this value is handled as degrees.
			double num = VectorRepresentation.AngleBetween(v4, v);
			VectorRepresentation correspondingNormalizedVector = v.GetCorrespondingNormalizedVector();
			VectorRepresentation correspondingNormalizedVector2 = directionVR.GetCorrespondingNormalizedVector();
			// Unit normal to the plane spanned by the start radial and the axis. The sign of the
			// end radial along it shows which side the end lies on, and so whether the turn in the
			// requested direction is the short one or the long one.
			VectorRepresentation correspondingNormalizedVector3 = VectorRepresentation.CrossProduct(correspondingNormalizedVector, correspondingNormalizedVector2).GetCorrespondingNormalizedVector();
			// Example with an unsigned angle of 90: CW with the end on the positive side of the
			// normal gives -90, otherwise -270; CCW with the end on the negative side gives 90,
			// otherwise 270.
			if (this.rotationDirection == RotationDirection.CW)
			{
				if (VectorRepresentation.DotProduct(v4, correspondingNormalizedVector3) > 0.0)
				{
					angle = -num;
				}
				else
				{
					angle = -(360.0 - num);
				}
			}
			else if (VectorRepresentation.DotProduct(v4, correspondingNormalizedVector3) < 0.0)
			{
				angle = num;
			}
			else
			{
				angle = 360.0 - num;
			}
			// Converts degrees to radians.
			angle *= 0.017453292519943295;
			if (buildSupportSystem)
			{
				// Local frame used by DecomposeIntoSegments; in it the start point sits at
				// (radius, 0, 0) and the second coordinate runs along the axis.
				return new SupportCoordinateSystem((FaceCoordinateSystem)(object)((TripleRepresentation)correspondingNormalizedVector).CS, (Triple)pointRepresentation2, (Triple)correspondingNormalizedVector, (Triple)correspondingNormalizedVector2);
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private DisplacementsSequence DecomposeIntoSegments(double maxDeviation)
		{
			PointRepresentation pointRepresentation = null;
			PointRepresentation pointRepresentation2 = null;
			PointRepresentation pointRepresentation3 = null;
			PointRepresentation pointRepresentation4 = null;
			Action.ActionLocation actionLocation = null;
			SupportCoordinateSystem supportCoordinateSystem = null;
			DisplacementsSequence displacementsSequence = null;
			Triple triple = null;
			Action.ActionBasicInfo actionBasicInfo = null;
			Displacement.ToolPointData toolPointData = null;
			ToolOrientationData toolOrientationData = null;
			DisplacementsSequence result;
			try
			{
				// A zero or negative deviation would make maxStepAngle zero or invalid and the segment
				// count unbounded.
				if (maxDeviation < 0.0 || DoubleAccuracy.IsZero(maxDeviation))
				{
					throw new ArgumentException("್ֵڵݻᶱ");
				}
				// Coinciding start and end points are rejected with ISO103 before any angle is
				// computed.
				if (((Triple)this.endTPD.PointFPR).CoincidesWith((Triple)this.previousDisplacement.EndPointFPR))
				{
					throw new ISOException(ISOExceptionCode.ISO103, this.abi.SourceInstruction.IL.BlockIndex);
				}
				double angle;
				double advance;
				supportCoordinateSystem = this.CalculateHelixParameters(out angle, out advance, true);
				// Total change of the C and B orientation angles, spread evenly over the segments.
				double deltaC = this.EndOrientation.C - this.previousDisplacement.EndOrientation.C;
				double deltaB = this.EndOrientation.B - this.previousDisplacement.EndOrientation.B;
				// Chord rule: a chord spanning angle a on radius r strays r(1 - cos(a/2)) from the
				// arc, so solving for a gives the largest step. Example: radius 10 and deviation
				// 0.01 give 2*acos(0.999), about 0.0894 rad.
				double maxStepAngle = 2.0 * Math.Acos(1.0 - maxDeviation / this.radius);
				// Truncating after adding 1 gives at least one segment and never a step larger
				// than maxStepAngle. Example: a 1.5708 rad arc with a 0.0894 rad step gives 17.57 + 1,
				// truncated to 18 segments. The ushort cast limits the count, and very small
				// deviations on long arcs overflow it.
				ushort segmentCount = (ushort)(Math.Abs(angle) / maxStepAngle + 1.0);
				// angle is signed, so the steps turn in the direction chosen by
				// CalculateHelixParameters, while the segment count uses only its absolute value.
				double angleStep = angle / segmentCount;
				double advanceStep = advance / segmentCount;
				double cStep = deltaC / segmentCount;
				double bStep = deltaB / segmentCount;
				pointRepresentation = PointRepresentation.GetChildCoordinateSystemRepresentation(this.previousDisplacement.EndPointFPR, supportCoordinateSystem);
				pointRepresentation2 = PointRepresentation.GetChildCoordinateSystemRepresentation(this.endTPD.PointFPR, supportCoordinateSystem);
				displacementsSequence = new DisplacementsSequence(this.previousDisplacement);
				double currentAngle = 0.0;
				// Segment numbers start at 1, so the first point is already one step past the
				// start and the last point lands on the end angle and the full advance.
				for (ushort segment = 1; segment <= segmentCount; segment += 1)
				{
					currentAngle += angleStep;
					// The axial coordinate is recomputed from the segment number instead of being
					// accumulated, which keeps rounding out of the advance; only the angle is
					// accumulated. The cosine term lies along the start radial and the sine term
					// along the frame's third axis.
					triple = new Triple(this.radius * Math.Cos(currentAngle), advanceStep * (double)segment, -this.radius * Math.Sin(currentAngle));
					pointRepresentation3 = new PointRepresentation(supportCoordinateSystem, triple);
					pointRepresentation4 = pointRepresentation3.GetParentCoordinateSystemRepresentation();
					toolOrientationData = new ToolOrientationData(this.previousDisplacement.EndOrientation.C + cStep * (double)segment, this.previousDisplacement.EndOrientation.B + bStep * (double)segment);
					actionLocation = new Action.ActionLocation(this.abi.AL.IL);
					// Every segment shares this arc's instruction location and is told apart by
					// its SubIndex, from 0 to segmentCount - 1.
					actionLocation.SubIndex = (ushort)(segment - 1);
					actionBasicInfo = new Action.ActionBasicInfo(actionLocation, this.abi.CurrentIK, this.abi.IVF, this.abi.SourceInstruction, this.outfitValues);
					toolPointData = new Displacement.ToolPointData(pointRepresentation4, toolOrientationData);
					// Each segment is appended to the sequence, which began with
					// previousDisplacement.
					displacementsSequence.AddSegment(actionBasicInfo, this.kinematics, this.outfitValues, toolPointData, this.frari);
				}
				result = displacementsSequence;
			}
			catch (NullReferenceException ex)
			{
				using (StreamWriter streamWriter = new StreamWriter(TpaIni.GetDirReport() + "PuntosHelicoidalG02G03.txt", true))
				{
					string text = string.Empty;
					// These checks are chained, so only the first null among previousDisplacement,
					// its end orientation and its end point is written.
					if (this.previousDisplacement == null)
					{
						text += "previousDisplacement nulo\n";
					}
					else if (this.previousDisplacement.EndOrientation == null)
					{
						text += "previousDisplacement.EndOrientation nulo\n";
					}
					else if (this.previousDisplacement.EndPointFPR == null)
					{
						text += "previousDisplacement.EndPointFPR nulo\n";
					}
					if (this.EndOrientation == null)
					{
						text += "EndOrientation nulo\n";
					}
					if (this.endTPD == null)
					{
						text += "endTPD nulo\n";
					}
					else if (this.endTPD.PointFPR == null)
					{
						text += "endTPD.PointFPR nulo\n";
					}
					// The locals start as null and are filled in order, so the ones still null
					// show how far the computation got before the failure.
					if (supportCoordinateSystem == null)
					{
						text += "scs nulo\n";
					}
					if (pointRepresentation == null)
					{
						text += "sinicioFPR nulo\n";
					}
					if (pointRepresentation2 == null)
					{
						text += "sfinalFPR nulo\n";
					}
					if (displacementsSequence == null)
					{
						text += "puntosDesplazamientosAuxiliares nulo\n";
					}
					if (triple == null)
					{
						text += "p nulo\n";
					}
					if (pointRepresentation3 == null)
					{
						text += "ppAuxiliarFPR nulo\n";
					}
					if (pointRepresentation4 == null)
					{
						text += "ppAuxiliarPPR nulo\n";
					}
					if (toolOrientationData == null)
					{
						text += "puntoOrientacionAuxiliar nulo\n";
					}
					if (actionLocation == null)
					{
						text += "alAuxiliar nulo\n";
					}
					if (actionBasicInfo == null)
					{
						text += "abiAuxiliar nulo\n";
					}
					if (toolPointData == null)
					{
						text += "tpdAuxiliar nulo\n";
					}
					if (this.kinematics == null)
					{
						text += "abi.Km nulo\n";
					}
					if (this.outfitValues == null)
					{
						text += "Outfit nulo\n";
					}
					if (this.frari == null)
					{
						text += "frari nulo\n";
					}
					streamWriter.WriteLine(DateTime.Now.ToString() + " " + text);
					streamWriter.WriteLine("ex Source " + ex.Source);
					streamWriter.WriteLine("ex Message " + ex.Message);
					streamWriter.WriteLine("ex StackTrace " + ex.StackTrace);
					streamWriter.WriteLine("");
					streamWriter.Close();
				}
				// The block index is added only when the action info is present.
				if (this.abi != null)
				{
					throw new ISOException(ISOExceptionCode.ISO106, this.abi.SourceInstruction.IL.BlockIndex);
				}
				throw new ISOException(ISOExceptionCode.ISO106);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override GPLMacro[] GetCorrespondingFiveAxesGPLMacros(GPLMacrosDictionary dictionary)
		{
			DisplacementsSequence displacementsSequence = this.DecomposeIntoSegments(this.decompositionDeltaMax);
			GPLMacro[] array;
			int num;
			LinkedListNode<Displacement> linkedListNode;
			if (this.abi.KinematicType == KinematicType.Implicit)
			{
				if (this.previousDisplacement is StartingPositioning)
				{
					// Example: 18 segments give an array of 21, with the first segment's four
					// macros in slots 0 to 3 and segments 1 to 17 in slots 4 to 20.
					array = new GPLMacro[3 + displacementsSequence.Count];
					GPLMacro[] correspondingGPLMacros = displacementsSequence.First.Value.GetCorrespondingGPLMacros(dictionary);
					array[0] = correspondingGPLMacros[0];
					array[1] = correspondingGPLMacros[1];
					array[2] = correspondingGPLMacros[2];
					array[3] = correspondingGPLMacros[3];
					linkedListNode = displacementsSequence.First.Next;
					num = 1;
				}
				else
				{
					array = new GPLMacro[displacementsSequence.Count];
					linkedListNode = displacementsSequence.First;
					num = 0;
				}
				int num2 = num;
				while (num2 < displacementsSequence.Count)
				{
					GPLMacro[] correspondingGPLMacros2 = linkedListNode.Value.GetCorrespondingGPLMacros(dictionary);
					// Index 3 * num + num2 offsets the later segments past the extra leading slots.
					array[3 * num + num2] = correspondingGPLMacros2[0];
					num2++;
					linkedListNode = linkedListNode.Next;
				}
			}
			else
			{
				if (this.previousDisplacement is StartingPositioning)
				{
					array = new GPLMacro[12 + displacementsSequence.Count];
					GPLMacro[] correspondingGPLMacros3 = displacementsSequence.First.Value.GetCorrespondingGPLMacros(dictionary);
					array[0] = correspondingGPLMacros3[0];
					array[1] = correspondingGPLMacros3[1];
					array[2] = correspondingGPLMacros3[2];
					array[3] = correspondingGPLMacros3[3];
					array[4] = correspondingGPLMacros3[4];
					array[5] = correspondingGPLMacros3[5];
					array[6] = correspondingGPLMacros3[6];
					array[7] = correspondingGPLMacros3[7];
					array[8] = correspondingGPLMacros3[8];
					array[9] = correspondingGPLMacros3[9];
					array[10] = correspondingGPLMacros3[10];
					array[11] = correspondingGPLMacros3[11];
					array[12] = correspondingGPLMacros3[12];
					linkedListNode = displacementsSequence.First.Next;
					num = 1;
				}
				else
				{
					array = new GPLMacro[displacementsSequence.Count];
					linkedListNode = displacementsSequence.First;
					num = 0;
				}
				int num3 = num;
				while (num3 < displacementsSequence.Count)
				{
					GPLMacro[] correspondingGPLMacros4 = linkedListNode.Value.GetCorrespondingGPLMacros(dictionary);
					// Same layout with 13 leading slots. Example: 18 segments give an array of 30,
					// with segments 1 to 17 in slots 13 to 29.
					array[12 * num + num3] = correspondingGPLMacros4[0];
					num3++;
					linkedListNode = linkedListNode.Next;
				}
			}
			return array;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override double CalculateDisplacementDistance()
		{
			double x;
			double y;
			this.CalculateHelixParameters(out x, out y, false);
			return Math.Sqrt(Math.Pow(x * this.radius, 2.0) + Math.Pow(y, 2.0));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetEndAxesValues(out CompilableValuedAxis xAxis, out CompilableValuedAxis yAxis, out CompilableValuedAxis zAxis)
		{
			PointRepresentation endJointPPR = this.GetEndJointPPR();
			if (this.nontrivialFaceCSData != null)
			{
				PointRepresentation childCoordinateSystemRepresentation = PointRepresentation.GetChildCoordinateSystemRepresentation(endJointPPR, ((TripleRepresentation)this.endTPD.PointFPR).CS);
				// Only the X axis units are compared, and the result applies to all three values.
				// With the same units there is no conversion; with a millimetric frame the values
				// are divided by 25.4 (50.8 mm gives 2); otherwise they are multiplied by 25.4.
				if (this.abi.CurrentRealAxesRecord.X.Units == ((TripleRepresentation)childCoordinateSystemRepresentation).CS.LUSystem)
				{
					xAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.X, ((Triple)childCoordinateSystemRepresentation).X - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).X);
					yAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Y, ((Triple)childCoordinateSystemRepresentation).Y - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).Y);
					zAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Z, ((Triple)childCoordinateSystemRepresentation).Z - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).Z);
					return;
				}
				if (((TripleRepresentation)childCoordinateSystemRepresentation).CS.LUSystem == LinearUnitsSystem.Millimetric)
				{
					xAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.X, (((Triple)childCoordinateSystemRepresentation).X - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).X) / 25.4);
					yAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Y, (((Triple)childCoordinateSystemRepresentation).Y - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).Y) / 25.4);
					zAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Z, (((Triple)childCoordinateSystemRepresentation).Z - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).Z) / 25.4);
					return;
				}
				xAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.X, (((Triple)childCoordinateSystemRepresentation).X - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).X) * 25.4);
				yAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Y, (((Triple)childCoordinateSystemRepresentation).Y - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).Y) * 25.4);
				zAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Z, (((Triple)childCoordinateSystemRepresentation).Z - ((Triple)this.nontrivialFaceCSData.SettingJointFPR).Z) * 25.4);
				return;
			}
			else
			{
				PointRepresentation parentCoordinateSystemRepresentation = endJointPPR.GetParentCoordinateSystemRepresentation();
				if (this.abi.CurrentRealAxesRecord.X.Units == ((TripleRepresentation)parentCoordinateSystemRepresentation).CS.LUSystem)
				{
					xAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.X, ((Triple)parentCoordinateSystemRepresentation).X);
					yAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Y, ((Triple)parentCoordinateSystemRepresentation).Y);
					zAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Z, ((Triple)parentCoordinateSystemRepresentation).Z);
					return;
				}
				if (((TripleRepresentation)parentCoordinateSystemRepresentation).CS.LUSystem == LinearUnitsSystem.Millimetric)
				{
					xAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.X, ((Triple)parentCoordinateSystemRepresentation).X / 25.4);
					yAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Y, ((Triple)parentCoordinateSystemRepresentation).Y / 25.4);
					zAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Z, ((Triple)parentCoordinateSystemRepresentation).Z / 25.4);
					return;
				}
				xAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.X, ((Triple)parentCoordinateSystemRepresentation).X * 25.4);
				yAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Y, ((Triple)parentCoordinateSystemRepresentation).Y * 25.4);
				zAxis = new CompilableValuedAxis((CompilableISOAxis)this.abi.CurrentRealAxesRecord.Z, ((Triple)parentCoordinateSystemRepresentation).Z * 25.4);
				return;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CompilableHelicValuedAxesSequence GetHelicValuedAxesSequence()
		{
			CompilableValuedAxis fFirst;
			CompilableValuedAxis compilableValuedAxis;
			CompilableValuedAxis compilableValuedAxis2;
			this.GetEndAxesValues(out fFirst, out compilableValuedAxis, out compilableValuedAxis2);
			CompilableValuedAxesPairSequence compilableValuedAxesPairSequence;
			CompilableValuedAxis fLast;
			if (this.rotationAxis.IsParallelTo(new OrientedLineRepresentation(this.rotationAxis.CS, Triple.Zero, Triple.One1)))
			{
				compilableValuedAxesPairSequence = new CompilableValuedAxesPairSequence(compilableValuedAxis2, compilableValuedAxis);
				fLast = fFirst;
			}
			else if (this.rotationAxis.IsParallelTo(new OrientedLineRepresentation(this.rotationAxis.CS, Triple.Zero, Triple.One2)))
			{
				compilableValuedAxesPairSequence = new CompilableValuedAxesPairSequence(compilableValuedAxis2, fFirst);
				fLast = compilableValuedAxis;
			}
			else
			{
				compilableValuedAxesPairSequence = new CompilableValuedAxesPairSequence(fFirst, compilableValuedAxis);
				fLast = compilableValuedAxis2;
			}
			return new CompilableHelicValuedAxesSequence(compilableValuedAxesPairSequence, fLast);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override GPLMacro GetChiefToGPLSendableInstruction(GPLMacrosDictionary dictionary)
		{
			CompilableRotationDirection fFirst = new CompilableRotationDirection(this.rotationDirection);
			CompilableDouble compilableDouble = new CompilableDouble(this.radius);
			CompilableDouble compilableDouble2 = new CompilableDouble(this.startAngle);
			HELICABS result;
			if (this.doNotCompileAngle)
			{
				result = new HELICABS(dictionary, this.McrLoc, this.abi.SourceInstruction, this.CISOLineIndex, this.GetHelicValuedAxesSequence(), fFirst, compilableDouble);
			}
			else
			{
				result = new HELICABS(dictionary, this.McrLoc, this.abi.SourceInstruction, this.CISOLineIndex, this.GetHelicValuedAxesSequence(), fFirst, compilableDouble, compilableDouble2);
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GetPlaneDirections(FaceCoordinateSystem faceSystem, out VectorRepresentation reference, out VectorRepresentation normal)
		{
			VectorRepresentation vectorRepresentation = new VectorRepresentation(faceSystem, Triple.One1);
			VectorRepresentation vectorRepresentation2 = new VectorRepresentation(faceSystem, Triple.One2);
			VectorRepresentation vectorRepresentation3 = new VectorRepresentation(faceSystem, Triple.One3);
			if (this.rotationAxis.IsParallelTo(vectorRepresentation))
			{
				reference = vectorRepresentation2;
				normal = vectorRepresentation3;
				return;
			}
			if (this.rotationAxis.IsParallelTo(vectorRepresentation2))
			{
				reference = vectorRepresentation3;
				normal = vectorRepresentation;
				return;
			}
			reference = vectorRepresentation;
			normal = vectorRepresentation2;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double CalculateStartAngle()
		{
			PointRepresentation endPointFPR = this.previousDisplacement.EndPointFPR;
			// Projection minus point, so this vector points toward the axis, opposite to the
			// radial vector used in CalculateHelixParameters.
			VectorRepresentation a = this.rotationAxis.Project(endPointFPR) - endPointFPR;
			VectorRepresentation vectorRepresentation;
			VectorRepresentation v;
			this.GetPlaneDirections((FaceCoordinateSystem)(object)((TripleRepresentation)endPointFPR).CS, out vectorRepresentation, out v);
			double num = VectorRepresentation.AngleBetween(vectorRepresentation, a);
			if (VectorRepresentation.DotProduct(v, a) < 0.0)
			{
				return -num;
			}
			return num;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public HelicArc(Action.ActionBasicInfo basicInfo, Kinematics kinematicsData, OutfitSelectorValue outfit, Displacement previous, Displacement.ToolPointData endPoint, OrientedLineRepresentation axis, RotationDirection direction, InterpolationDisplacement.FeedRateAndRelatedInfo feedRateInfo) : base(basicInfo, kinematicsData, outfit, previous, endPoint, feedRateInfo)
		{
			if (!(axis.CS is FaceCoordinateSystem))
			{
				throw new ArgumentException("Mal definida semirrecta de rotación", "La semirrecta de rotación de un arco helicoidal ha de definirse en un sistema de referencia de cara en la base de la función");
			}
			this.rotationAxis = axis;
			this.rotationDirection = direction;
			this.startAngle = this.CalculateStartAngle();
			double num = axis.DistanceFrom(previous.EndPointFPR);
			double num2 = axis.DistanceFrom(this.endTPD.PointFPR);
			ContextualizedHelicMotionGInstruction contextualizedHelicMotionGInstruction = basicInfo.SourceInstruction as ContextualizedHelicMotionGInstruction;
			if (contextualizedHelicMotionGInstruction != null && contextualizedHelicMotionGInstruction.I == null && contextualizedHelicMotionGInstruction.J == null && contextualizedHelicMotionGInstruction.R != null)
			{
				if (Math.Abs(num2 - num) > 0.1)
				{
					throw new HelicArc.InvalidRotationPivotSpecificationException(num, num2);
				}
				this.radius = (num + num2) / 2.0;
			}
			else
			{
				// With any other source, the two distances must agree within DoubleAccuracy's
				// tolerance.
				if (!DoubleAccuracy.AreEqual(num, num2))
				{
					throw new HelicArc.InvalidRotationPivotSpecificationException(num, num2);
				}
				this.radius = num;
			}
			this.decompositionDeltaMax = HelicArc.DefaultDecompositionDeltaMax;
			this.doNotCompileAngle = false;
		}

		public RotationDirection Direction
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.rotationDirection;
			}
		}

		public double DecompositionDeltaMax
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.decompositionDeltaMax;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Negative values are refused here, but zero is accepted; DecomposeIntoSegments
				// then rejects it when it runs.
				if (value < 0.0)
				{
					throw new ArgumentException("್ֵڵݻᶱ");
				}
				this.decompositionDeltaMax = value;
			}
		}

		public bool DoNotCompileAngle
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.doNotCompileAngle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// When true, the start angle is left out of the HELICABS macro.
				this.doNotCompileAngle = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			// Appends the axis, the radius and the direction to the base description.
			string text = "axisRotationPivot:" + this.rotationAxis + ", ";
			string text2 = "R" + this.radius + "mm";
			string text3 = "rotationDirection:" + this.rotationDirection;
			return string.Concat(new string[]
			{
				base.ToString(),
				" // ",
				text,
				" ",
				text2,
				" , ",
				text3
			});
		}

		/// <summary>
		/// Thrown by the constructor when the start and end points lie at different distances from
		/// the rotation axis; it carries both distances for reporting.
		/// </summary>
		public sealed class InvalidRotationPivotSpecificationException : Exception
		{
			private double startPointDistance;

			private double endPointDistance;

			public double P0toRotationPivotDistance
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.startPointDistance;
				}
			}

			public double P1toRotationPivotDistance
			{
				[MethodImpl(MethodImplOptions.NoInlining)]
				get
				{
					return this.endPointDistance;
				}
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public InvalidRotationPivotSpecificationException(double startDistance, double endDistance)
			{
				this.startPointDistance = startDistance;
				this.endPointDistance = endDistance;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				// Distances are formatted with DoubleAccuracy.ToString.
				string text = "D(P0, axisRotationPivot)=" + DoubleAccuracy.ToString(this.startPointDistance);
				string text2 = "D(P1, axisRotationPivot)=" + DoubleAccuracy.ToString(this.endPointDistance);
				return "PointRepresentation Excess:" + text + " , " + text2;
			}
		}

		public sealed class UndecomposableArcException : Exception
		{
		}
	}
}
