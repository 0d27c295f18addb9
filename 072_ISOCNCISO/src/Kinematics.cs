/*
 * Converts between point coordinates and machine joint coordinates for a chain of X, Y, Z plus the
 * rotary axes C and B, built from the selected head, tool holder and tool. Each selection change
 * looks up the item in the outfit configuration and copies its numbers into the flat kinData
 * struct. When an explicit kinematics model is active, it also forwards the whole parameter set to
 * that model. GetJointCoordinatesOf and GetPointCoordinatesOf either evaluate that model's
 * expressions or apply a closed-form rotation built from kinData, and the two analytic branches
 * undo each other for a given C and B. An item number with no configured entry raises one of the
 * nested exception types.
 */
namespace ISOCNC.ISO
{
    using System;
    using RalneVo.Base.VectorAlgebra;
    using ISOCNC.Param;

    public sealed class Kinematics
    {
        #region FIELDS definition

        /// <summary>
        /// Outfit configuration whose Heads, ToolHolders and Tools tables are indexed by the
        /// selector numbers; every lookup goes through it.
        /// </summary>
        ISOOutfitPar currentISOOutfit;
        /// <summary>
        /// Selector object created by the constructors rather than the caller's, so the index
        /// setters write to this instance's own selector.
        /// </summary>
        OutfitSelectorValue selValue;
        /// <summary>
        /// Flat copy of the numeric parameters of the current head, tool holder and tool; both
        /// analytic conversions read only this, so it must be refreshed on every selection change.
        /// </summary>
        KinematicsChainData kinData;
        /// <summary>
        /// Optional explicit model; null after the first two constructors, and consulted only when
        /// IsExplicitKinematic is true.
        /// </summary>
        ExplicitKinematics explicitKin;

        #endregion

        #region PRIVATE METHODS definition

        /// <summary>
        /// Returns the head configured under hNum, or throws UnconfiguredHeadException when the
        /// table entry is null. The two lookups below follow the same pattern for tool holders and
        /// tools. The setters and constructors call these before changing kinData, so a failed
        /// lookup leaves the instance as it was.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Head getHeadConfig(UInt16 hNum)
        {
            Head hConfig;

            if ((hConfig = currentISOOutfit.Heads[hNum]) == null)
                throw new UnconfiguredHeadException(hNum);

            return hConfig;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        ToolHolder getToolHolderConfig(UInt16 tHNum)
        {
            ToolHolder tHConfig;

            if ((tHConfig = currentISOOutfit.ToolHolders[tHNum]) == null)
                throw new UnconfiguredToolHolderException(tHNum);

            return tHConfig;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Tool getToolConfig(UInt16 tlNum)
        {
            Tool tConfig;

            if ((tConfig = currentISOOutfit.Tools[tlNum]) == null)
                throw new UnconfiguredToolException(tlNum);

            return tConfig;
        }

        /// <summary>
        /// Copies the head offsets, the cross-slide distances and the delta and gamma angles into
        /// kinData; the angles are in degrees, since the conversions multiply them by DEG2RAD. It
        /// neither updates selValue nor notifies the explicit model, so callers do both afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Update_kinData_usingHead(Head cfg)
        {
            kinData.offX = cfg.Offsets.X;
            kinData.offY = cfg.Offsets.Y;
            kinData.offZ = cfg.Offsets.Z;
            kinData.disX = cfg.DisAx.X;
            kinData.disY = cfg.DisAx.Y;
            kinData.disZ = cfg.DisAx.Z;
            kinData.delta = cfg.Delta;
            kinData.gamma = cfg.Gamma;
        }

        /// <summary>
        /// Used when the head number is 0, meaning no head. Every head-derived term becomes zero,
        /// so C is not shifted by delta, and with gamma 0 the matrix in the conversions reduces to
        /// a rotation about Z by C+B.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void fillWithZeroHeadPars()
        {
            kinData.offX = 0.0;
            kinData.offY = 0.0;
            kinData.offZ = 0.0;
            kinData.disX = 0.0;
            kinData.disY = 0.0;
            kinData.disZ = 0.0;
            kinData.delta = 0.0;
            kinData.gamma = 0.0;
        }

        /// <summary>
        /// Tool-holder part of the chain: the pu offsets plus alpha and beta, which set the
        /// direction along which the tool length is laid out in the conversions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void UpdateKinData_usingToolHolder(ToolHolder cfg)
        {
            kinData.puX = cfg.Offsets.X;
            kinData.puY = cfg.Offsets.Y;
            kinData.puZ = cfg.Offsets.Z;
            kinData.alpha = cfg.Alpha;
            kinData.beta = cfg.Beta;
        }

        /// <summary>
        /// Only lungUt enters the analytic formulas; diamUt is carried solely for the explicit
        /// model.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void UpdateKinData_usingTool(Tool ut)
        {
            kinData.lungUt = ut.Length;
            kinData.diamUt = ut.Diameter;
        }

        /// <summary>
        /// Sends kinData to the explicit model as three arrays whose order the receiver depends on,
        /// together with the current selector. They hold eight head values (offsets, distances,
        /// delta, gamma), five tool-holder values (pu offsets, alpha, beta) and two tool values
        /// (length, diameter). Does nothing when no explicit model is active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void pushOutfitToExplicitKin()
        {
            if (this.IsExplicitKinematic)
            {
                double[] mOff = { kinData.offX, kinData.offY, kinData.offZ, kinData.disX, kinData.disY, kinData.disZ, kinData.delta, kinData.gamma };
                double[] tOff = { kinData.puX, kinData.puY, kinData.puZ, kinData.alpha, kinData.beta };
                double[] offUt = { kinData.lungUt, kinData.diamUt };
                this.explicitKin.UpdateOutfit(new ExplicitKinematics.OutfitValues(this.selValue, mOff, tOff, offUt));
            }
        }

        #endregion

        #region PUBLIC: constructors

        /// <summary>
        /// Stores the outfit and a selector built from it but loads no parameters. kinData keeps
        /// its default zeros until an index setter assigns a number that differs from the
        /// selector's current one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Kinematics(ISOOutfitPar ISOOutfit)
        {
            this.currentISOOutfit = ISOOutfit;
            this.selValue = new OutfitSelectorValue(this.currentISOOutfit);
            this.explicitKin = null;
        }

        /// <summary>
        /// Loads the full chain for the given selection. A head number of 0 zeroes the head terms;
        /// the tool holder and tool have no such case and must both be configured, or construction
        /// throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Kinematics(ISOOutfitPar ISOOutfit, OutfitSelectorValue outfitSelector)
        {
            if (ISOOutfit == null)
                throw new ArgumentNullException("Argomento non valido: parametri ISOOuftfit");

            if (outfitSelector == (OutfitSelectorValue)null)
                throw new ArgumentNullException("Argomento non valido: parametro outfitSelector non inizializzato");

            this.currentISOOutfit = ISOOutfit;
            this.selValue = new OutfitSelectorValue(outfitSelector);

            ToolHolder tHConfig; Tool toolConfig;
            // Head 0 is the no-head case; any other number must exist in the Heads table.
            if (this.selValue.HeadNumber > 0)
            {
                Head headConfig = this.getHeadConfig(this.selValue.HeadNumber);
                this.Update_kinData_usingHead(headConfig);
            }
            else
                this.fillWithZeroHeadPars();

            tHConfig = this.getToolHolderConfig(this.selValue.ToolHolderNumber);
            toolConfig = this.getToolConfig(this.selValue.ToolNumber);

            this.UpdateKinData_usingToolHolder(tHConfig);
            this.UpdateKinData_usingTool(toolConfig);
            this.explicitKin = null;
        }

        /// <summary>
        /// Same loading as the previous constructor, then it attaches a Clone() of the given
        /// explicit model and pushes the freshly loaded parameters into it. The push must follow
        /// the loads, or the model would receive the default zeros of kinData.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Kinematics
        (
            ISOOutfitPar ISOOutfit,
            OutfitSelectorValue outfitSelector,
            ExplicitKinematics mxExplicitKin
        )
        {
            if (ISOOutfit == null)
                throw new ArgumentNullException("Argomento non valido: parametri ISOOuftfit");

            if (outfitSelector == (OutfitSelectorValue)null)
                throw new ArgumentNullException("Argomento non valido: parametro outfitSelector non inizializzato");

            if (mxExplicitKin == null)
                throw new ArgumentNullException("Argomento non valido: mxExplicitKin");

            this.currentISOOutfit = ISOOutfit;
            this.selValue = new OutfitSelectorValue(outfitSelector);

            ToolHolder tHConfig; Tool toolConfig;
            if (this.selValue.HeadNumber > 0)
            {
                Head headConfig = this.getHeadConfig(this.selValue.HeadNumber);
                this.Update_kinData_usingHead(headConfig);
            }
            else
                this.fillWithZeroHeadPars();

            tHConfig = this.getToolHolderConfig(this.selValue.ToolHolderNumber);
            toolConfig = this.getToolConfig(this.selValue.ToolNumber);

            this.UpdateKinData_usingToolHolder(tHConfig);
            this.UpdateKinData_usingTool(toolConfig);

            // Later pushes from the index setters go to this clone rather than to the object
            // passed in as mxExplicitKin.
            this.explicitKin = mxExplicitKin.Clone();
            this.pushOutfitToExplicitKin();
        }

        #endregion

        #region PUBLIC properties

        public UInt16 HeadIndex
        { // headIndex setting
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.selValue.HeadNumber;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Reassigning the current number does nothing. Otherwise the lookup runs before
                // anything is written, so an unconfigured head throws with kinData and the
                // selector unchanged.
                if (value != this.selValue.HeadNumber)
                {
                    // As in the constructors, 0 means no head and its parameters are zeroed.
                    if (value == 0)
                        this.fillWithZeroHeadPars();
                    else
                        this.Update_kinData_usingHead(this.getHeadConfig(value));
                    // The selector is updated only after kinData holds the new values, and the
                    // push comes last so the explicit model sees both.
                    this.selValue.HeadNumber = value;
                    this.pushOutfitToExplicitKin();
                }
            }
        }

        public UInt16 ToolHolderIndex
        { // toolHolderIndex setting
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.selValue.ToolHolderNumber;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Same order as HeadIndex, except that 0 has no special meaning here and is looked
                // up like any other number.
                if (value != this.selValue.ToolHolderNumber)
                {
                    ToolHolder toolHolderConfig;

                    // Same null check and exception as getToolHolderConfig, written out inline.
                    if ((toolHolderConfig = this.currentISOOutfit.ToolHolders[value]) == null)
                        throw new UnconfiguredToolHolderException(value);

                    this.UpdateKinData_usingToolHolder(toolHolderConfig);
                    this.selValue.ToolHolderNumber = value;
                    this.pushOutfitToExplicitKin();
                }
            }
        }

        public UInt16 ToolIndex
        { // toolIndex setting
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.selValue.ToolNumber;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Only a different number triggers the lookup; an unconfigured tool throws before
                // anything changes.
                if (value != this.selValue.ToolNumber)
                {
                    Tool toolConfig;

                    if ((toolConfig = this.currentISOOutfit.Tools[value]) == null)
                        throw new UnconfiguredToolException(value);

                    // The new tool values are also passed to an active explicit kinematics instance.
                    this.UpdateKinData_usingTool(toolConfig);
                    this.selValue.ToolNumber = value;
                    this.pushOutfitToExplicitKin();
                }
            }
        }

        /// <summary>
        /// True only when a model is attached and its own flag is set; an attached model with the
        /// flag cleared leaves both conversions on the analytic formulas.
        /// </summary>
        public bool IsExplicitKinematic
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (this.explicitKin != null && this.explicitKin.IsExplicitKinematic == true);
            }
        }

        /// <summary>
        /// Returns the held model itself (the clone made at construction), or null when none was
        /// attached. Changes made through it affect later conversions.
        /// </summary>
        public ExplicitKinematics ExplicitKine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.explicitKin;
            }
        }

        #endregion

        #region Other PUBLIC methods

        /// <summary>
        /// Maps pt to joint coordinates, where indices 0 to 2 are X, Y, Z, 3 is C and 4 is B, with
        /// angles in degrees. Throws UnOutfittedException when the selector reports it is not
        /// outfitted. The analytic branch returns the rotary values unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OrientedPoint GetJointCoordinatesOf(OrientedPoint pt)
        {
            if (this.selValue.Outfitted() == false)
                throw new UnOutfittedException();

            OrientedPoint result = new OrientedPoint();

            // With an explicit model, each output axis is one of its expressions evaluated at pt,
            // and kinData is not read.
            if (this.IsExplicitKinematic)
            {
                result[0] = this.explicitKin.X.EvaluateExpr(pt);
                result[1] = this.explicitKin.Y.EvaluateExpr(pt);
                result[2] = this.explicitKin.Z.EvaluateExpr(pt);
                result[3] = this.explicitKin.C.EvaluateExpr(pt);
                result[4] = this.explicitKin.B.EvaluateExpr(pt);
            }
            else
            {
                // Equals π/180 and converts the degree angles of pt and kinData to radians for
                // Math.Sin and Math.Cos.
                const double DEG2RAD = 0.017453292519943295;

                double cAngle, bAngle, rotAngle;
                double sinB, cosB, sinRot, cosRot, sinGamma, cosGamma;
                double csGamma, ssGamma, ccGamma;
                double cosAlpha, sinAlpha, cosBeta, sinBeta;
                double iOffX, iOffY, iOffZ,
                    iDisX, iDisY, iDisZ,
                    iPuX, iPuY, iPuZ, iULength;
                double ptX, ptY, ptZ, dispX, dispY, dispZ, toolX, toolY, toolZ;
                double[,] ctJ = new double[3, 3];

                cAngle = pt[3];
                bAngle = pt[4];
                sinB = Math.Sin(bAngle * DEG2RAD);
                cosB = Math.Cos(bAngle * DEG2RAD);

                // C is measured from the head's delta angle, so a head with delta 90 and C 90
                // gives a zero rotation.
                rotAngle = cAngle - this.kinData.delta;
                cosGamma = Math.Cos(this.kinData.gamma * DEG2RAD);
                sinGamma = Math.Sin(this.kinData.gamma * DEG2RAD);

                // Products of gamma's sine and cosine reused in several matrix terms. With gamma 0
                // they are 0, 0 and 1, and the matrix becomes a pure rotation about Z by
                // rotAngle+B.
                csGamma = cosGamma * sinGamma;
                ssGamma = sinGamma * sinGamma;
                ccGamma = cosGamma * cosGamma;

                cosAlpha = Math.Cos(this.kinData.alpha * DEG2RAD);
                sinAlpha = Math.Sin(this.kinData.alpha * DEG2RAD);
                cosBeta = Math.Cos(this.kinData.beta * DEG2RAD);
                sinBeta = Math.Sin(this.kinData.beta * DEG2RAD);
                cosRot = Math.Cos(rotAngle * DEG2RAD);
                sinRot = Math.Sin(rotAngle * DEG2RAD);

                // values are negative to get operative cr. des. in w.c.s.
                iOffX = -this.kinData.offX;
                iOffY = -this.kinData.offY;
                iOffZ = -this.kinData.offZ;
                iDisX = -this.kinData.disX;
                iDisY = -this.kinData.disY;
                iDisZ = -this.kinData.disZ;
                iPuX = -this.kinData.puX;
                iPuY = -this.kinData.puY;
                iPuZ = -this.kinData.puZ;
                iULength = -this.kinData.lungUt;

                // Subtracting the negated offset adds the head offset: ptX = pt[0] + offX.
                ptX = pt[0] - iOffX;
                ptY = pt[1] - iOffY;
                ptZ = pt[2] - iOffZ;

                //coefficienti matrice tool->rif. macchina.

                ctJ[0, 0] = cosRot * cosB - sinB * sinRot * cosGamma;
                ctJ[0, 1] = -cosRot * sinB * cosGamma - sinRot * ssGamma - sinRot * cosB * ccGamma;
                ctJ[0, 2] = cosRot * sinB * sinGamma - sinRot * csGamma + sinRot * csGamma * cosB;
                dispX = iDisX * cosRot + iDisY * ctJ[0, 1] + iDisZ * ctJ[0, 2];

                ctJ[1, 0] = sinRot * cosB + sinB * cosRot * cosGamma;
                ctJ[1, 1] = -sinRot * sinB * cosGamma + cosRot * ssGamma + cosRot * cosB * ccGamma;
                ctJ[1, 2] = sinRot * sinB * sinGamma + cosRot * csGamma - cosRot * cosB * csGamma;
                dispY = iDisX * sinRot + iDisY * ctJ[1, 1] + iDisZ * ctJ[1, 2];

                // The Z row has no rotAngle term, so changing C alone never moves the tool in Z.
                ctJ[2, 0] = -sinB * sinGamma;
                ctJ[2, 1] = csGamma * (1.0 - cosB);
                ctJ[2, 2] = ssGamma * cosB + cosGamma * cosGamma;
                dispZ = iDisY * ctJ[2, 1] + iDisZ * ctJ[2, 2];

                // Tool vector: the negated length laid along the direction (cos alpha sin beta,
                // sin alpha sin beta, cos beta), plus the negated tool-holder offset. With alpha
                // and beta 0, it points straight down by the tool length.
                toolX = iULength * (cosAlpha * sinBeta) + iPuX;
                toolY = iULength * (sinAlpha * sinBeta) + iPuY;
                toolZ = iULength * cosBeta + iPuZ;

                // Joint equals the offset-corrected point minus the rotated tool vector and
                // displacement. Example: all offsets and distances 0, gamma, alpha and beta 0, and
                // tool length 100 give toolZ -100 and ctJ[2,2] 1. Joint Z is then point Z + 100,
                // while X and Y equal the point's.
                result[0] = -(ctJ[0, 0] * toolX + ctJ[0, 1] * toolY + ctJ[0, 2] * toolZ + dispX) + ptX;
                result[1] = -(ctJ[1, 0] * toolX + ctJ[1, 1] * toolY + ctJ[1, 2] * toolZ + dispY) + ptY;
                result[2] = -(ctJ[2, 0] * toolX + ctJ[2, 1] * toolY + ctJ[2, 2] * toolZ + dispZ) + ptZ;
                // Second example: gamma 90, C equal to delta, B 90 and the same tool of length 100
                // make ctJ[0,2] 1 and ctJ[2,2] 0. Joint X is then point X + 100 and joint Z equals
                // point Z.
                result[3] = cAngle;
                result[4] = bAngle;
            }

            return result;
        }

        /// <summary>
        /// Inverse of GetJointCoordinatesOf: it uses the same matrix, tool vector and displacement,
        /// but adds them instead of subtracting and removes the head offset. Feeding a joint result
        /// back with the same C and B therefore returns the original point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OrientedPoint GetPointCoordinatesOf(OrientedPoint pt)
        {
            OrientedPoint result = new OrientedPoint();

            // The explicit model supplies a separate set of expressions, VX to VB, for this
            // direction.
            if (this.IsExplicitKinematic)
            {
                result[0] = this.explicitKin.VX.EvaluateExpr(pt);
                result[1] = this.explicitKin.VY.EvaluateExpr(pt);
                result[2] = this.explicitKin.VZ.EvaluateExpr(pt);
                result[3] = this.explicitKin.VC.EvaluateExpr(pt);
                result[4] = this.explicitKin.VB.EvaluateExpr(pt);
            }
            else
            {
                const double DEG2RAD = 0.017453292519943295;

                double cAngle, bAngle, rotAngle;
                double sinB, cosB, sinRot, cosRot, sinGamma, cosGamma;
                double csGamma, ssGamma, ccGamma;
                double cosAlpha, sinAlpha, cosBeta, sinBeta;
                double iOffX, iOffY, iOffZ,
                    iDisX, iDisY, iDisZ,
                    iPuX, iPuY, iPuZ, iULength;
                double ptX, ptY, ptZ, dispX, dispY, dispZ, toolX, toolY, toolZ;
                double[,] ctJ = new double[3, 3];

                cAngle = pt[3];
                bAngle = pt[4];
                sinB = Math.Sin(bAngle * DEG2RAD);
                cosB = Math.Cos(bAngle * DEG2RAD);

                rotAngle = cAngle - this.kinData.delta;
                cosGamma = Math.Cos(this.kinData.gamma * DEG2RAD);
                sinGamma = Math.Sin(this.kinData.gamma * DEG2RAD);

                csGamma = cosGamma * sinGamma;
                ssGamma = sinGamma * sinGamma;
                ccGamma = cosGamma * cosGamma;

                cosAlpha = Math.Cos(this.kinData.alpha * DEG2RAD);
                sinAlpha = Math.Sin(this.kinData.alpha * DEG2RAD);
                cosBeta = Math.Cos(this.kinData.beta * DEG2RAD);
                sinBeta = Math.Sin(this.kinData.beta * DEG2RAD);
                cosRot = Math.Cos(rotAngle * DEG2RAD);
                sinRot = Math.Sin(rotAngle * DEG2RAD);

                // values are negative to get operative cr. des. in w.c.s.
                iOffX = -this.kinData.offX;
                iOffY = -this.kinData.offY;
                iOffZ = -this.kinData.offZ;
                iDisX = -this.kinData.disX;
                iDisY = -this.kinData.disY;
                iDisZ = -this.kinData.disZ;
                iPuX = -this.kinData.puX;
                iPuY = -this.kinData.puY;
                iPuZ = -this.kinData.puZ;
                iULength = -this.kinData.lungUt;

                // Here the head offset is removed: ptX = pt[0] - offX.
                ptX = pt[0] + iOffX;
                ptY = pt[1] + iOffY;
                ptZ = pt[2] + iOffZ;

                //coefficienti matrice tool->rif. macchina.

                ctJ[0, 0] = cosRot * cosB - sinB * sinRot * cosGamma;
                ctJ[0, 1] = -cosRot * sinB * cosGamma - sinRot * ssGamma - sinRot * cosB * ccGamma;
                ctJ[0, 2] = cosRot * sinB * sinGamma - sinRot * csGamma + sinRot * csGamma * cosB;
                dispX = iDisX * cosRot + iDisY * ctJ[0, 1] + iDisZ * ctJ[0, 2];

                ctJ[1, 0] = sinRot * cosB + sinB * cosRot * cosGamma;
                ctJ[1, 1] = -sinRot * sinB * cosGamma + cosRot * ssGamma + cosRot * cosB * ccGamma;
                ctJ[1, 2] = sinRot * sinB * sinGamma + cosRot * csGamma - cosRot * cosB * csGamma;
                dispY = iDisX * sinRot + iDisY * ctJ[1, 1] + iDisZ * ctJ[1, 2];

                ctJ[2, 0] = -sinB * sinGamma;
                ctJ[2, 1] = csGamma * (1.0 - cosB);
                ctJ[2, 2] = ssGamma * cosB + cosGamma * cosGamma;
                dispZ = iDisY * ctJ[2, 1] + iDisZ * ctJ[2, 2];

                toolX = iULength * (cosAlpha * sinBeta) + iPuX;
                toolY = iULength * (sinAlpha * sinBeta) + iPuY;
                toolZ = iULength * cosBeta + iPuZ;

                // With the tool of length 100 from the example above, point Z = joint Z - 100,
                // undoing the joint conversion.
                result[0] = ctJ[0, 0] * toolX + ctJ[0, 1] * toolY + ctJ[0, 2] * toolZ + dispX + ptX;
                result[1] = ctJ[1, 0] * toolX + ctJ[1, 1] * toolY + ctJ[1, 2] * toolZ + dispY + ptY;
                result[2] = ctJ[2, 0] * toolX + ctJ[2, 1] * toolY + ctJ[2, 2] * toolZ + dispZ + ptZ;
                result[3] = cAngle;
                result[4] = bAngle;
            }

            return result;
        }

        #endregion

        #region NESTED CLASSES definitions

        /// <summary>
        /// Base for lookup failures. It keeps the rejected number, exposed through InvalidIndex,
        /// and its ToString reports only that number, which each subclass prefixes with the kind of
        /// item.
        /// </summary>
        public abstract class UnconfiguredOutfitItemException : Exception
        {
            UInt16 invalIdx;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected UnconfiguredOutfitItemException(UInt16 invIdx)
            {
                this.invalIdx = invIdx;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString()
            {
                return "indice = " + invalIdx;
            }

            public UInt16 InvalidIndex
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return this.invalIdx;
                }
            }
        }

        public sealed class UnconfiguredHeadException : UnconfiguredOutfitItemException
        {
            /// <summary>
            /// The internal constructors here and in the two sibling classes mean only code in this
            /// assembly can raise these exceptions.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal UnconfiguredHeadException(UInt16 invIdx) : base(invIdx) { }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString() { return "Testa non configurata - " + base.ToString(); }
        }

        public sealed class UnconfiguredToolHolderException : UnconfiguredOutfitItemException
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal UnconfiguredToolHolderException(UInt16 invIdx) : base(invIdx) { }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString() { return "Portautensile non configurato - " + base.ToString(); }
        }

        public sealed class UnconfiguredToolException : UnconfiguredOutfitItemException
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal UnconfiguredToolException(UInt16 invIdx) : base(invIdx) { }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public override String ToString() { return "Utensile non configurato - " + base.ToString(); }
        }

        /// <summary>
        /// Thrown by GetJointCoordinatesOf when the selector is not outfitted; it carries no data.
        /// </summary>
        public sealed class UnOutfittedException : Exception
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public UnOutfittedException() { }
        }

        /// <summary>
        /// classe delle variabili rappresentanti le equazioni cinematiche, utile per semplificare le formule che vi sono implementate
        /// </summary>
        public struct KinematicsChainData
        {
            /// <summary>
            /// The fields through gamma come from the selected head, or are zeroed for head 0. pu,
            /// alpha and beta come from the tool holder, and lungUt and diamUt from the tool. All
            /// angles are in degrees.
            /// </summary>
            public double offX, offY, offZ; // store machine offset from the "mcs" reference
            public double disX, disY, disZ; // crossslides distance
            public double delta; //delta angle of b head
            public double gamma; // rotation angle of the spindle
            public double puX, puY, puZ;  // Utensile
            public double alpha; //Inclinazione utensile Y
            public double beta;  //Inclinazione utensile X
            public double lungUt; // Tool tip length
            public double diamUt; // Tool diameter
        }

        #endregion
    }
}
