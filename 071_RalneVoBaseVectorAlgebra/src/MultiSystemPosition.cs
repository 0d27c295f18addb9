namespace RalneVo.Base.VectorAlgebra
{
	//si tratta di una classe non ereditabile, quindi non dovrebbero comparire non-trasportabilità di alcun tipo
	public sealed class MultiSystemPosition
	{
		private static class DebugInfo
		{
			internal static bool General = true;
		}

		/// <summary>
		/// Owns a machine, part and face coordinate system nested in that order, and keeps one
		/// point's representation in each of them in step.
		/// </summary>
		private MachineCoordinateSystem mCS;
		private PartCoordinateSystem pCS;
		private FaceCoordinateSystem fCS;

		private PointRepresentation mPR;
		private PointRepresentation pPR;
		private PointRepresentation fPR;

		#region public properties

		/// <summary>
		/// Reading and writing the unit system goes through the machine system only;
		/// representations subscribed to its LUSChanged event rescale themselves.
		/// </summary>
		public LinearUnitsSystem LUS
		{
			get
			{
				return mCS.LUSystem;
			}
			set
			{
				mCS.LUSystem = value;
			}
		}


		public MachineCoordinateSystem MCS
		{
			get
			{
				return mCS;
			}
		}

		public PartCoordinateSystem PCS
		{
			//ricordare che i sistemi di riferimento sono immutabili, quindi 
			//un set di una sua proprietà non è possibile, va istanziato di nuovo
			get
			{
				return pCS;
			}
			set
			{
				// Assigning the part system already active is a no-op and leaves every
				// representation untouched.
				if (value == pCS)
				{
					return;
				}
				// The part system may only be swapped while the trivial face system of the current
				// part system is active; otherwise ICSCEC02 is thrown.
				if (fCS != pCS.ZeroFCS)
				{
					throw new InvalidCoordinateSystemChangeException(InvalidCoordinateSystemChangeExceptionCode.ICSCEC02);
				}
				//non c'è una faccia attiva, quindi i nuovi convertitori sono quelli zero dei nuovi sistemi padre e figlio,
				//e le rappresentazioni sono inalterate

				PointRepresentation origPCS_mPR = new PointRepresentation(mCS, pCS.OmegaTriple);

				//cosa diventa origPCS_mPR nel nuovo sistema pCS?

				pCS = value;

				//la distanza dall'origine è cambiata di questo valore, quanto diventa pCS_pPR nel nuovo mCS?
				VectorRepresentation dVR = (new PointRepresentation(mCS, pCS.OmegaTriple) - origPCS_mPR);

				// Shifting by the origin difference keeps the machine position fixed. Example: old
				// omega (10,0,0), new omega (15,0,0) and part point (2,0,0) give dVR (5,0,0) and a
				// new part point (-3,0,0).
				pPR = new PointRepresentation(pCS, (Triple)pPR - (Triple)dVR);
				
				// The face system is reset to the new part system's trivial one, because the
				// previous face system belonged to the old parent.
				fCS = pCS.ZeroFCS;

				fPR = new PointRepresentation(fCS, pPR);

			}
		}

		public FaceCoordinateSystem FCS
		{
			get
			{
				return fCS;
			}
			set
			{
				if (value == fCS)
				{
					return;
				}
//¿passaggio tra zero e attiva o viceversa?
				if ((fCS != pCS.ZeroFCS) && (value != pCS.ZeroFCS))
				{
					throw new InvalidCoordinateSystemChangeException(InvalidCoordinateSystemChangeExceptionCode.ICSCEC01);
				}
				
				if ((fCS != pCS.ZeroFCS) && (value == pCS.ZeroFCS))
				{
					fCS = value;
					// For the trivial face system the face coordinates are copied unchanged from
					// the part coordinates.
					fPR = new PointRepresentation(fCS, pPR);
				}
				else
				{
					fCS = value;
					fPR = PointRepresentation.GetChildCoordinateSystemRepresentation(pPR, fCS);
				}
			}
		}

		//se tipo const_ref non è equivalente a const_value, 
		//restituire una copia, per evitare le modifiche dell'oggetto
		public PointRepresentation MachineCoordinatesPR
		{
			get
			{
				// Getters hand out copies, so callers cannot change the internal representation.
				return new PointRepresentation(mPR);
			}
		}

		public Triple MachineCoordinates
		{
			set
			{
				// Each setter rebuilds the other two representations from the one it was given, so
				// all three keep describing the same point.
				mPR = new PointRepresentation(mCS, value);
				//i due set successivi sono ridondanti...
				pPR = PointRepresentation.GetChildCoordinateSystemRepresentation(mPR, pCS);
				fPR = PointRepresentation.GetChildCoordinateSystemRepresentation(pPR, fCS);
			}
		}

		public PointRepresentation PartCoordinatesPR
		{
			get
			{
				return new PointRepresentation(pPR);
			}
		}

		public Triple PartCoordinates
		{
			set
			{
				pPR = new PointRepresentation(pCS, value);
				mPR = pPR.GetParentCoordinateSystemRepresentation();
				fPR = PointRepresentation.GetChildCoordinateSystemRepresentation(pPR, fCS);
			}
		}

		public PointRepresentation FaceCoordinatesPR
		{
			get
			{
				return new PointRepresentation(fPR);
			}
		}

		public Triple FaceCoordinates
		{
			set
			{
				fPR = new PointRepresentation(fCS, value);
				// The order is fixed: face to part first, then part to machine, since each step
				// needs the parent computed before it.
				pPR = fPR.GetParentCoordinateSystemRepresentation();
				mPR = pPR.GetParentCoordinateSystemRepresentation();
			}
		}

		#endregion public properties

		#region private methods

		/// <summary>
		/// Rebuilds the face system of the same concrete type on this instance's own part system,
		/// keeping the origin and the orientation or axes.
		/// </summary>
		private void CreateFCS(MultiSystemPosition originalMultiSystemPosition)
		{
			if (originalMultiSystemPosition.FCS is EulerCoordinateSystem)
			{
				EulerCoordinateSystem origEulerCS = (EulerCoordinateSystem)originalMultiSystemPosition.FCS;
				fCS = new EulerCoordinateSystem(pCS, originalMultiSystemPosition.FCS.OmegaTriple, origEulerCS.Orientation);
			}
			else if (originalMultiSystemPosition.FCS is GenericCoordinateSystem)
			{
				GenericCoordinateSystem origGenericCS = (GenericCoordinateSystem)originalMultiSystemPosition.FCS;
				fCS = new GenericCoordinateSystem(pCS, originalMultiSystemPosition.FCS.OmegaTriple, origGenericCS.U1, origGenericCS.U2, origGenericCS.U3);
			}
			else
			{
				// Any face system that is neither Euler nor Generic is cast to
				// BaseCoordinateSystem; another type makes the cast throw.
				BaseCoordinateSystem origBaseCS = (BaseCoordinateSystem)originalMultiSystemPosition.FCS;
				fCS = new BaseCoordinateSystem(pCS, originalMultiSystemPosition.FCS.OmegaTriple, origBaseCS.Orientation);
			}

		}

		#endregion private methods

		#region constructor/destructor

		public MultiSystemPosition(LinearUnitsSystem lus, double startingX, double startingY, double startingZ)
		{
			mCS = new MachineCoordinateSystem(lus);

			pCS = mCS.ZeroPCS;
			fCS = pCS.ZeroFCS;

			mPR = new PointRepresentation(mCS, startingX, startingY, startingZ);
			pPR = PointRepresentation.GetChildCoordinateSystemRepresentation(mPR, pCS);
			fPR = PointRepresentation.GetChildCoordinateSystemRepresentation(pPR, fCS);
		}

		//copy constructor
		public MultiSystemPosition(MultiSystemPosition originalMultiSystemPosition)
		{
			// The copy gets fresh system objects, so changing its units or systems does not reach
			// the original.
			mCS = new MachineCoordinateSystem(originalMultiSystemPosition.LUS);
			pCS = new PartCoordinateSystem(mCS, originalMultiSystemPosition.PCS.OmegaTriple);
			CreateFCS(originalMultiSystemPosition);

			mPR = new PointRepresentation(mCS, originalMultiSystemPosition.MachineCoordinatesPR);
			pPR = new PointRepresentation(pCS, originalMultiSystemPosition.PartCoordinatesPR);
			// Coordinates are copied as values and are not derived again from the new systems.
			fPR = new PointRepresentation(fCS, originalMultiSystemPosition.FaceCoordinatesPR);

		}

		#endregion constructor/destructor

		public bool IsTrivialPartCSActive()
		{
			return (pCS == mCS.ZeroPCS);
		}

		public bool IsTrivialFaceCSActive()
		{
			return (fCS == pCS.ZeroFCS);
		}

		#region public methods

		private void GetCoordinateSystemsAndPointRepresenationsStrs(out string cssStr, out string prsStr)
		{
			cssStr = "coordinate systems: machine c.s. = {" + mCS.ToString() + "}";
			prsStr = "point coordinates representations: machine c.s.r. = {" + mPR.ToString() + "}";

			//check: part c.s. non triviale
			if ((CoordinateSystem)pCS == (CoordinateSystem)mCS)
			{
				//check: face c.s. non triviale
				if ((CoordinateSystem)fCS == (CoordinateSystem)pCS)
				{
					//tutti i sistemi banali
					cssStr += " = part c.s. = face c.s.";
					prsStr += " = part c.s.r. = face c.s.r.";
				}
				else
				{
					//n solo face c.s. non banale
					cssStr += " = part c.s., face c.s. = {" + fCS.ToString() + "}";
					prsStr += " = part c.s.r., face c.s.r. = {" + fPR.ToString() + "}";
				}
			}
			else
			{
				//part c.s. non banale
				cssStr += ", part c.s. = {" + pCS.ToString() + "}";
				prsStr += ", part c.s.r. = {" + pPR.ToString() + "}";
				
				//check: face c.s. non triviale
				if ((CoordinateSystem)fCS == (CoordinateSystem)pCS)
				{
					cssStr += " = face c.s.";
					prsStr += " = face c.s.r.";
				}
				else
				{
					//solo face c.s. non banale
					cssStr += ", face c.s. = {" + fCS.ToString() + "}";
					prsStr += ", face c.s.r. = {" + fPR.ToString() + "}";
				}
			}			
		}

		public override string ToString()
		{
			string cssString, prsString;

			GetCoordinateSystemsAndPointRepresenationsStrs(out cssString, out prsString);
			return cssString + " - " + prsString;
		}

		#endregion public methods
		#region exceptions

		/// <summary>
		/// Codes: ICSCEC01 for a face-to-face change, ICSCEC02 for a part change while a face
		/// system is active.
		/// </summary>
		internal enum InvalidCoordinateSystemChangeExceptionCode
		{
			ICSCEC01, 
			ICSCEC02
		}

		internal sealed class InvalidCoordinateSystemChangeException : RalneVo.Base.Exceptions.CodedException<InvalidCoordinateSystemChangeExceptionCode>
		{
			internal InvalidCoordinateSystemChangeException(InvalidCoordinateSystemChangeExceptionCode code) : base(code) {}
		}

		#endregion exceptions
	}
}
