/*
 * Reads the LINE, ARC/CIRCLE and ELLIPSE entities of a DXF entity section and adds the results to
 * entityArray as outlines (EntityPOLI), circles, points or conics. Each reader follows the same
 * steps. It pulls group code/value pairs through GetLine until a group code 0. It rejects the
 * entity when FaceSet, the plane rules, FacciaOk or LayerOk refuse it. It converts the geometry
 * from face coordinates to base coordinates with CadFace. The readers share the member state
 * groupCode, code and face, and the settings object m_setObj. A false return, or bContinue set to
 * false, tells the caller to stop reading.
 */
using System;
using RalneVo.CadGeos.v2;

namespace RalneVo.DxfLibrary.v2
{
    internal partial class Dxf
    {
        #region methods
        /// <summary>
        /// Reads one LINE entity and either appends it to the latest matching outline or starts a
        /// new outline with it. Returns true when the line is stored or skipped. Returns false only
        /// on the allocation error path at the end.
        /// </summary>
        private bool ReadLINE(ref bool bContinue)
        {
            string layerEntity = string.Empty;
            // The extrusion direction defaults to +Z when the entity gives none, and it decides
            // the face and the plane checked after the loop.
            CAD_VECT vectArb = new CAD_VECT(0.0, 0.0, 1.0);
            CAD_LINE3D refLin = new CAD_LINE3D();
            CAD_PNT3D refPnt = new CAD_PNT3D();
            CAD_PNT3D translation = new CAD_PNT3D();
            double thickness = 0.0, elevation = 0.0;
            double value = 0.0;
            bool node = true;

            do
            {
                bContinue = this.GetLine(true);
                if (bContinue == false)
                    break;
                // A group code 0 closes this entity. Only the ENDSEC code also clears bContinue so
                // the caller stops reading the section; any other code 0 leaves bContinue true.
                if (groupCode == 0)
                {
                    if (string.Compare(code, "ENDSEC") == 0)
                        bContinue = false;
                    break;
                }

                if (groupCode == 8)
                {
                    // An empty layer name keeps the value read before it.
                    if (!String.IsNullOrEmpty(code))
                        layerEntity = code;
                    continue;
                }

                // Every other value is parsed as a double after FormatSeparator, with 0.0 when
                // parsing fails. Text values of unmatched codes are parsed too but are never
                // stored.
                value = CadType.CastToDbl(m_setObj.FormatSeparator(code), 0.0);
                // The base code 10 routes the start point and 11 the end point; a true result
                // means the pair was consumed.
                if (IsGroupCodeVect(value, ref refLin.p1, 10))
                    continue;
                if (IsGroupCodeVect(value, ref refLin.p2, 11))
                    continue;
                // The last IsGroupCodeVect call, made without a base code, fills the extrusion
                // direction.
                if (groupCode == 38)
                    elevation = value;
                else if (groupCode == 39)
                    thickness = value;
                else if (IsGroupCodeVect(value, ref vectArb))
                    continue;
            } while (bContinue == true);

            CAD_PLANE likeFormat = CAD_PLANE.Generic;
            m_setObj.AdjustVect(ref vectArb);
            // The entity is skipped in three cases: no face is found, the plane stays Generic, or
            // 3D heights are off and the plane is not BaseXY. Returning true lets the caller go on
            // with the next entity.
            if (CadFace.FaceSet(vectArb, ref likeFormat, ref face) == 0 || likeFormat == CAD_PLANE.Generic || (m_setObj.bAltezza3D == false && likeFormat != CAD_PLANE.BaseXY))
            {
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Ignorata linea perche' lying plane con layer: " + layerEntity + ">");
                return true;
            }

            // Elevation is added to both ends before QuoteIngToUsc, which also receives the
            // thickness.
            refLin.p1.z += elevation;
            refLin.p2.z += elevation;
            m_setObj.QuoteIngToUsc(vectArb, thickness, ref refLin);

            value = GeoMath.GeoDistancePntToPnt(CAD_PLANE.Generic, refLin.p1, refLin.p2);
            // CalcolaFaccia takes the layer by ref, so the checks and entities below use whatever
            // name it leaves.
            short faccia = (short)m_setObj.CalcolaFaccia(vectArb, ref layerEntity);

            bool isLayerPiece = false;
            // LayerOk also reports through isLayerPiece whether the layer holds pieces, and that
            // flag is copied onto the new outline.
            if (FacciaOk(faccia) == false || m_setObj.LayerOk(layerEntity, ref isLayerPiece) == false)
            {
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Ignorata linea perche' fuori range, entita': " + m_setObj.EntityToString(layerEntity, faccia) + ">");
                return true;
            }
            // The length is tested only after the face and layer checks, and a too-short line is
            // dropped with no report line.
            if (value < m_setObj.mEpsQuote)
                // to avoid problems with garbage inside drawing
                return true;

            int nConnette = -1;
            // Joining is tried only for non-piece layers, with joining enabled, outside minimal
            // import, and on layers allowed to connect. It looks at the latest outline with the
            // same layer and face, not at the last entity added.
            if (isLayerPiece == false && m_setObj.bConnette == true && m_setObj.m_ImportMinimal == false && entityArray.Count > 0 && m_setObj.CanConnectLayer(layerEntity))
            {
                // The entity found is cast to EntityPOLI below, so only outlines are searched; a
                // circle or point stored with the same layer and face is passed over.
                nConnette = entityArray.FindLastIndex(x => x is EntityPOLI && x.nameLayer == layerEntity && x.numFaccia == faccia);
                if (nConnette >= 0)
                {
                    // The end point of the found outline goes into refPnt and is compared first
                    // with the line's start, then with its end.
                    entityArray[nConnette].PuntoEnd(ref refPnt);
                    value = GeoMath.GeoDistancePntToPnt(CAD_PLANE.Generic, refPnt, refLin.p1);
                    
                    // For example, with dEpsConnette 0.001, an outline ending at (10,0,0) and a
                    // line starting at (10.0005,0,0) match, and the translation is taken from
                    // those two points.
                    if (value <= m_setObj.dEpsConnette)
                        // linea contigua a curva precedente
                        translation.PntSub(refPnt, refLin.p1);
                    else
                    {
                        value = GeoMath.GeoDistancePntToPnt(CAD_PLANE.Generic, refPnt, refLin.p2);
                        if (value <= m_setObj.dEpsConnette)
                        {
                            // linea contigua a curva precedente
                            translation.PntSub(refPnt, refLin.p2);
                            // When the line's end touches the outline, the line is reversed so it
                            // runs away from the outline's end. A line from (20,0,0) to
                            // (10.0005,0,0) becomes (10.0005,0,0) to (20,0,0).
                            refLin.LineSet(refLin.p2, refLin.p1);
                        }
                        else
                            nConnette = -1;
                    }
                }
            }

            if (nConnette >= 0)
            {
                // Both ends get the same translation, so the line keeps its length and direction
                // and only moves by the small offset found above.
                refLin.p1.PntAdd(translation);
                refLin.p2.PntAdd(translation);
                ((EntityPOLI)entityArray[nConnette]).AddElement(new EntityLINE(refLin, layerEntity, faccia));
            }
            else
            {
                // A line that joins nothing starts its own outline, which records the extrusion
                // direction, elevation and thickness.
                EntityPOLI regionPartial = new EntityPOLI(layerEntity, faccia);
                if (regionPartial != null)
                {
                    regionPartial.LayerPiece = isLayerPiece;
                    regionPartial.vect = vectArb;
                    regionPartial.elevation = elevation;
                    regionPartial.thickness = thickness;
                    regionPartial.AddElement(new EntityLINE(refLin, layerEntity, faccia));
                    entityArray.Add(regionPartial);
                    if (m_setObj.IsVerbose)
                        m_setObj.AppendFileReport(regionPartial.ToString());
                }
                else
                    node = false;
            }

            // On failure an error is written and bContinue is cleared, so reading of the section
            // stops.
            if (node == false)
            {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, Lingua.ghstr.SELIB_MEM_ENTITA, true);
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Fine lettura entita'>");
                bContinue = false;
            }
            return node;
        }
        /// <summary>
        /// Reads an ARC, or a CIRCLE when bCircle is true. A real arc becomes a one-element
        /// outline. A full circle becomes either an EntityARC marked as full or an EntityPOINT,
        /// depending on the layer rules and the radius.
        /// </summary>
        private bool ReadARC(ref bool bContinue, bool bCircle)
        {
            string layerEntity = string.Empty;
            CAD_VECT vectArb = new CAD_VECT(0.0, 0.0, 1.0);
            CAD_ARC3D arco = new CAD_ARC3D();
            double zContour = 0.0, startAngle = 0.0, endAngle = 0.0, thickness = 0.0, elevation = 0.0, value = 0.0;
            CAD_PNT3D sp3D = new CAD_PNT3D(), mp3D = new CAD_PNT3D(), ep3D = new CAD_PNT3D();


            bool node = true;

            do
            {
                bContinue = this.GetLine(true);
                if (bContinue == false)
                    break;
                if (groupCode == 0)
                {
                    if (string.Compare(code, "ENDSEC") == 0)
                        bContinue = false;
                    break;
                }

                if (groupCode == 8)
                {
                    if (!String.IsNullOrEmpty(code))
                        layerEntity = code;
                    continue;
                }

                value = CadType.CastToDbl(m_setObj.FormatSeparator(code), 0.0);
                if (IsGroupCodeVect(value, ref arco.cp, 10))
                    continue;
                // zContour is set from group 30 only when that code reaches this test after the
                // center-point call.
                if (groupCode == 30)
                    zContour = value;
                else if (groupCode == 40)
                    arco.rad = value;
                else if (groupCode == 50)
                {
                    // For circles the angle codes are read but ignored, so both angles stay 0.0.
                    if (bCircle == false)
                        startAngle = value;
                }
                else if (groupCode == 51)
                {
                    if (bCircle == false)
                        endAngle = value;
                }
                else if (groupCode == 38)
                    elevation = value;
                else if (groupCode == 39)
                    thickness = value;
                else if (IsGroupCodeVect(value, ref vectArb))
                    continue;
            } while (bContinue == true);

            CAD_PLANE likeFormat = CAD_PLANE.Generic;
            m_setObj.AdjustVect(ref vectArb);
            if (CadFace.FaceSet(vectArb, ref likeFormat, ref face) == 0 || likeFormat == CAD_PLANE.Generic ||
                (m_setObj.bAltezza3D == false && likeFormat != CAD_PLANE.BaseXY))
            {
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Ignorata l'entita' perche' lying plane con layer: " + layerEntity + ">");
                return true;
            }

            // For example, with z 0, elevation 5 and thickness 2, the 3D mode gives 7. The 2D mode
            // gives 2 with bUseThickness2D and 5 without it.
            if (m_setObj.bAltezza3D == true)
            {
                zContour += elevation;
                zContour += thickness;
            }
            else
                zContour += m_setObj.bUseThickness2D ? thickness : elevation;

            short faccia = (short)m_setObj.CalcolaFaccia(vectArb, ref layerEntity);

            bool isLayerPiece = false;
            if (FacciaOk(faccia) == false || m_setObj.LayerOk(layerEntity, ref isLayerPiece) == false)
            {
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Ignorata l'entita' perche' fuori range, entita': " + m_setObj.EntityToString(layerEntity, faccia) + ">");
                return true;
            }

            // Equal start and end angles within 0.001 count as a full circle. An ARC with no 50/51
            // codes has both angles at 0.0 and is therefore treated as a circle.
            bool arcTrue = (bCircle == true || Math.Abs(startAngle - endAngle) <= 0.001);
            if (arcTrue == false)
            {
                // The angles are passed in the SEXADECIMAL form. A zero result means the arc could
                // not be built, and the entity is skipped.
                if (CadArc.ArcCenterTwoAngleRadiusWise(CAD_ANGLE.SEXADECIMAL, arco.cp, startAngle, endAngle, arco.rad, 1, ref arco) == 0)
                {
                    if (m_setObj.IsVerbose)
                        m_setObj.AppendFileReport("<Ignorata l'entita' perche' calcolo arco fallito, entita': " + m_setObj.EntityToString(layerEntity, faccia) + ">");
                    return true;
                }
                // An arc whose end points lie within half of mEpsQuote on the XY plane is treated
                // as a full circle.
                if (GeoMath.GeoDistancePntToPnt(CAD_PLANE.BaseXY, arco.sp, arco.ep) <= m_setObj.mEpsQuote * 0.5)
                    // adatta piccoli archi
                    arcTrue = true;
            }

            if (arcTrue == false)
            {
                // inserimento arco
                arco.sp.z = arco.ep.z = zContour;
                // The midpoint gives the third point of the three-point EntityARC. All three
                // points are set to zContour before the face-to-base conversion.
                CadPnt.PntMidArc(arco, ref mp3D);
                mp3D.z = zContour;

                sp3D = CadFace.PntFromFaceToBase(face, arco.sp);
                ep3D = CadFace.PntFromFaceToBase(face, arco.ep);
                mp3D = CadFace.PntFromFaceToBase(face, mp3D);

                EntityPOLI regionFirst = new EntityPOLI(layerEntity, faccia);
                if (regionFirst != null)
                {
                    regionFirst.LayerPiece = isLayerPiece;
                    regionFirst.vect = vectArb;
                    regionFirst.elevation = elevation;
                    regionFirst.thickness = thickness;
                    regionFirst.AddElement(new EntityARC(sp3D, mp3D, ep3D, false, layerEntity, faccia));
                    entityArray.Add(regionFirst);
                    if (m_setObj.IsVerbose)
                        m_setObj.AppendFileReport(regionFirst.ToString());
                }
                else
                    node = false;
            }
            else
            {
                // circonferenza
                mp3D.PntSet(arco.cp.x, arco.cp.y, zContour);
                // A circle kept as a circle needs its layer not excluded by VerificaPunto. It also
                // needs one of three things: point code 4 on the layer, point code 1 on the layer,
                // or a radius at least dMinRadiusCircle and mEpsQuote.
                bool excludeCircle = m_setObj.VerificaPunto(layerEntity, true);
                bool utilizeRadius = (excludeCircle == false && m_setObj.LeggiCodicePunto(layerEntity, 4) >= 0) ? true : false;
                if (excludeCircle == false && m_setObj.LeggiCodicePunto(layerEntity, 1) >= 0)
                    utilizeRadius = true;
                if (excludeCircle == false && utilizeRadius == false && arco.rad >= m_setObj.dMinRadiusCircle && arco.rad >= m_setObj.mEpsQuote)
                    utilizeRadius = true;
                if (utilizeRadius == true)
                {
                    // For center (0,0) and radius 5, the start is (-5,0) and the end is (0,-5).
                    // The midpoint set next is (0,5), so the three points fix the full circle.
                    arco.ArcSet(mp3D.x - arco.rad, mp3D.y, mp3D.z, mp3D.x, mp3D.y - arco.rad, mp3D.z, mp3D.x, mp3D.y, 0);

                    mp3D.PntSet(arco.cp.x, arco.cp.y + arco.rad, zContour);
                    sp3D = CadFace.PntFromFaceToBase(face, arco.sp);
                    ep3D = CadFace.PntFromFaceToBase(face, arco.ep);
                    mp3D = CadFace.PntFromFaceToBase(face, mp3D);

                    EntityARC cerchio = new EntityARC(sp3D, mp3D, ep3D, true, layerEntity, faccia);

                    if (cerchio != null)
                    {
                        cerchio.LayerPiece = isLayerPiece;
                        entityArray.Add(cerchio);
                        if (m_setObj.IsVerbose)
                            m_setObj.AppendFileReport(cerchio.ToString());
                    }
                    else
                        node = false;
                }
                else
                {
                    // Otherwise the circle is stored as a point at its center that keeps the
                    // radius.
                    mp3D = CadFace.PntFromFaceToBase(face, mp3D);
                    EntityPOINT entPoint = new EntityPOINT(mp3D, arco.rad, layerEntity, faccia);
                    if (entPoint != null)
                    {
                        entPoint.LayerPiece = isLayerPiece;
                        entityArray.Add(entPoint);
                        if (m_setObj.IsVerbose)
                            m_setObj.AppendFileReport(entPoint.ToString());
                    }
                    else
                        node = false;
                }
            }

            if (node == false)
            {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, Lingua.ghstr.SELIB_MEM_ENTITA, true);
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Fine lettura entita'>");
                bContinue = false;
            }
            return node;
        }
        /// <summary>
        /// Reads an ELLIPSE. The ellipse is stored either as an EntityCONICA, wrapped in an outline
        /// unless it is closed, or, when bEsplodeEllisse is set, as an outline of lines and arcs
        /// taken from CadPoli.EllipseArc.
        /// </summary>
        private bool ReadELLIPSE(ref bool bContinue)
        {
            string layerEntity = string.Empty;
            CAD_VECT vectArb = new CAD_VECT(0.0, 0.0, 1.0);
            CAD_PNT3D cen3D = new CAD_PNT3D(), delta3D = new CAD_PNT3D(), axis3D = new CAD_PNT3D();
            double rapporto = 0.0, angstart = 0.0, angend = 0.0, thickness = 0.0, elevation = 0.0, value = 0.0;

            bool node = true;

            do
            {
                bContinue = this.GetLine(true);
                if (bContinue == false)
                    break;
                if (groupCode == 0)
                {
                    if (string.Compare(code, "ENDSEC") == 0)
                        bContinue = false;
                    break;
                }
                if (groupCode == 8)
                {
                    if (!String.IsNullOrEmpty(code))
                        layerEntity = code;
                    continue;
                }
                value = CadType.CastToDbl(m_setObj.FormatSeparator(code), 0.0);
                // Code 10 is the center and code 11 the major-axis end relative to the center.
                // Codes 40, 41 and 42 are the axis ratio and the start and end parameters, in
                // radians.
                if (IsGroupCodeVect(value, ref cen3D, 10))
                    continue;
                if (IsGroupCodeVect(value, ref delta3D, 11))
                    continue;
                if (groupCode == 40)
                    rapporto = value;
                else if (groupCode == 41)
                    angstart = value;
                else if (groupCode == 42)
                    angend = value;
                else if (groupCode == 38)
                    elevation = value;
                else if (groupCode == 39)
                    thickness = value;
                else if (IsGroupCodeVect(value, ref vectArb))
                    continue;
            } while (bContinue == true);

            CAD_PLANE likeFormat = CAD_PLANE.Generic;
            m_setObj.AdjustVect(ref vectArb);
            if (CadFace.FaceSet(vectArb, ref likeFormat, ref face) == 0 || likeFormat == CAD_PLANE.Generic ||
                (m_setObj.bAltezza3D == false && likeFormat != CAD_PLANE.BaseXY))
            {
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Ignorata l'entita' perche' lying plane con layer: " + layerEntity + ">");
                return true;
            }

            // Only the center is raised and converted, because delta3D is relative and follows the
            // center when added to it below.
            cen3D.z += elevation;

            m_setObj.QuoteIngToUsc(vectArb, thickness, ref cen3D);

            short faccia = (short)m_setObj.CalcolaFaccia(vectArb, ref layerEntity);

            bool isLayerPiece = false;
            if (FacciaOk(faccia) == false || m_setObj.LayerOk(layerEntity, ref isLayerPiece) == false)
            {
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Ignorata ellisse perche' fuori range, entita': " + m_setObj.EntityToString(layerEntity, faccia) + ">");
                return true;
            }

            // fa l'ellisse secondo gli assi originali
            CAD_ARCCONICA conica = new CAD_ARCCONICA();
            // The full axis lengths come from the relative vector. For delta (3,4,0) and ratio
            // 0.5, value is 5, ax is 10 and ay is 5.
            value = Math.Sqrt(delta3D.x * delta3D.x + delta3D.y * delta3D.y + delta3D.z * delta3D.z);
            conica.ell.ax = 2.0 * value;
            conica.ell.ay = conica.ell.ax * rapporto;

            CAD_LINE3D lineEll = new CAD_LINE3D();
            bool bCircle = false;
            // Start near 0 and end near 2π, within epsAngleRAD, mark a closed ellipse.
            if (Math.Abs(angstart) < m_setObj.epsAngleRAD && Math.Abs(angend - 2.0 * Math.PI) < m_setObj.epsAngleRAD)
                bCircle = true;

            // delta3D becomes the absolute axis end and is kept in axis3D. Both center and axis
            // end are then moved into face coordinates.
            delta3D.PntAdd(cen3D);
            axis3D = delta3D;
            lineEll.p1 = CadFace.PntFromBaseToFace(face, cen3D);
            lineEll.p2 = CadFace.PntFromBaseToFace(face, delta3D);

            // rapporto is reused for the axis angle in DECIMAL form, which feeds Math.Cos and
            // Math.Sin below. The ratio is no longer needed because ay already holds it.
            GeoMath.GeoAngleTwoPnt(CAD_PLANE.BaseXY, CAD_ANGLE.DECIMAL, lineEll.p1, lineEll.p2, ref rapporto);
            conica.ell.angType = CAD_ANGLE.SEXADECIMAL;
            conica.ell.tipo = 0;
            conica.ell.rad = 0.0;
            conica.ell.cp.PntSet(lineEll.p1.x, lineEll.p1.y);
            conica.ell.angx = GeoMath.GeoAngle(CAD_ANGLE.DECIMAL, CAD_ANGLE.SEXADECIMAL, rapporto);
            conica.sr = 1;

            // From here delta3D holds the center in face coordinates, used as the origin of the
            // point formulas.
            delta3D = lineEll.p1;           // ridefinizione asse temporaneo

            if (bCircle == true)
            {
                // A closed ellipse starts and ends at the end of the minor semi-axis, 90
                // SEXADECIMAL units from the major axis.
                rapporto = conica.ell.angx + 90.0;
                CadLine.LinPntLengthAng(CAD_ANGLE.SEXADECIMAL, lineEll.p1, conica.ell.ay * 0.5, rapporto,
                    ref lineEll);
                lineEll.p1 = lineEll.p2;
                conica.angI = conica.angO = rapporto;
            }
            else
            {
                // Standard parametric point: center + a·cos t·(cosθ, sinθ) + b·sin t·(−sinθ,
                // cosθ), with a and b the semi-axes. For center (0,0), a 5, b 2.5, θ 0 and t π/2,
                // the point is (0, 2.5).
                lineEll.p1.x = delta3D.x + conica.ell.ax * 0.5 * Math.Cos(angstart) * Math.Cos(rapporto) - conica.ell.ay * 0.5 * Math.Sin(angstart) * Math.Sin(rapporto);
                lineEll.p1.y = delta3D.y + conica.ell.ax * 0.5 * Math.Cos(angstart) * Math.Sin(rapporto) + conica.ell.ay * 0.5 * Math.Sin(angstart) * Math.Cos(rapporto);
                lineEll.p1.z = delta3D.z;
                lineEll.p2.x = delta3D.x + conica.ell.ax * 0.5 * Math.Cos(angend) * Math.Cos(rapporto) - conica.ell.ay * 0.5 * Math.Sin(angend) * Math.Sin(rapporto);
                lineEll.p2.y = delta3D.y + conica.ell.ax * 0.5 * Math.Cos(angend) * Math.Sin(rapporto) + conica.ell.ay * 0.5 * Math.Sin(angend) * Math.Cos(rapporto);
                lineEll.p2.z = delta3D.z;
                // angI and angO are the polar angles of the end points seen from the center, not
                // the ellipse parameters.
                GeoMath.GeoAngleTwoPnt(CAD_PLANE.BaseXY, CAD_ANGLE.SEXADECIMAL, delta3D, lineEll.p1, ref conica.angI);
                GeoMath.GeoAngleTwoPnt(CAD_PLANE.BaseXY, CAD_ANGLE.SEXADECIMAL, delta3D, lineEll.p2, ref conica.angO);
            }

            // in questo caso si utilizzano direttamente le conica
            // occorre calcolare il rettangolo stretto intorno alla conica in dir. normale e con dir. traslazione
            EntityPOLI regionCon = null;
            EntityCONICA conContour = null;
            CAD_RECT3D wrpRect = new CAD_RECT3D(), wrpDir1 = new CAD_RECT3D(), wrpDir2 = new CAD_RECT3D();
            if (m_setObj.bEsplodeEllisse == false)
            {
                if (bCircle == false)
                {
                    // With sr flipped, the enclosing box is computed for the opposite sweep into
                    // wrpDir2, and then sr is restored.
                    conica.sr = (short)((conica.sr == 0) ? 1 : 0);
                    CadPoli.ArcConicaToRect(conica, ref wrpRect);
                    // The box is mapped corner by corner, using UC, LC and the two mixed corners
                    // at LZ, so the base-space box covers the whole face-space box.
                    wrpDir2.RectSet(CadFace.PntFromFaceToBase(face, wrpRect.UC), CadFace.PntFromFaceToBase(face, wrpRect.LC));
                    delta3D.PntSet(wrpRect.LX, wrpRect.UY, wrpRect.LZ);
                    wrpDir2.RectAdd(CadFace.PntFromFaceToBase(face, delta3D));
                    delta3D.PntSet(wrpRect.UX, wrpRect.LY, wrpRect.LZ);
                    wrpDir2.RectAdd(CadFace.PntFromFaceToBase(face, delta3D));
                    conica.sr = (short)((conica.sr == 0) ? 1 : 0);
                }

                CadPoli.ArcConicaToRect(conica, ref wrpRect);
                wrpDir1.RectSet(CadFace.PntFromFaceToBase(face, wrpRect.UC), CadFace.PntFromFaceToBase(face, wrpRect.LC));
                delta3D.PntSet(wrpRect.LX, wrpRect.UY, wrpRect.LZ);
                wrpDir1.RectAdd(CadFace.PntFromFaceToBase(face, delta3D));
                delta3D.PntSet(wrpRect.UX, wrpRect.LY, wrpRect.LZ);
                wrpDir1.RectAdd(CadFace.PntFromFaceToBase(face, delta3D));

                // The conic midpoint takes the z values of the two end points and is moved to base
                // coordinates with them.
                CadPnt.PntMidArcConica(conica, lineEll.p1.z, lineEll.p2.z, ref delta3D);

                delta3D = CadFace.PntFromFaceToBase(face, delta3D);
                lineEll.p1 = CadFace.PntFromFaceToBase(face, lineEll.p1);
                lineEll.p2 = CadFace.PntFromFaceToBase(face, lineEll.p2);

                if (bCircle == false)
                {
                    regionCon = new EntityPOLI(layerEntity, faccia);
                    if (regionCon != null)
                    {
                        regionCon.LayerPiece = isLayerPiece;
                        regionCon.vect = vectArb;
                        regionCon.elevation = elevation;
                        regionCon.thickness = thickness;

                        conContour = new EntityCONICA(conica, cen3D, lineEll.p1, lineEll.p2, delta3D, axis3D, false, layerEntity, faccia);
                        if (conContour != null)
                        {
                            conContour.Bounds = wrpDir1;
                            conContour.rctWdir = wrpDir2;
                            // When Direction(-1, …) returns true, the two boxes swap so Bounds
                            // matches the direction it reports.
                            if (conContour.Direction(-1, ref m_setObj) == true)
                            {
                                conContour.Bounds = wrpDir2;
                                conContour.rctWdir = wrpDir1;
                            }
                            regionCon.AddElement(conContour);
                            entityArray.Add(regionCon);
                            if (m_setObj.IsVerbose)
                                m_setObj.AppendFileReport(regionCon.ToString());
                        }
                        else
                            node = false;
                    }
                    else
                        node = false;
                }
                else
                {
                    //  cerchio
                    conContour = new EntityCONICA(conica, cen3D, lineEll.p1, lineEll.p2, lineEll.p2, axis3D, true, layerEntity, faccia);
                    // A closed ellipse is added as a bare conic, not wrapped in an outline. Its
                    // end point doubles as the midpoint, and it has one box for both roles.
                    if (conContour != null)
                    {
                        conContour.Bounds = wrpDir1;
                        conContour.rctWdir = wrpDir1;
                        conContour.LayerPiece = isLayerPiece;
                        entityArray.Add(conContour);
                        if (m_setObj.IsVerbose)
                            m_setObj.AppendFileReport(conContour.ToString());
                    }
                    else
                        node = false;
                }
            }
            else
            {
                // crea l'arco ellittico come insieme di linee e archi
                regionCon = new EntityPOLI(layerEntity, faccia);
                if (regionCon != null)
                {
                    regionCon.LayerPiece = isLayerPiece;
                    regionCon.vect = vectArb;
                    regionCon.elevation = elevation;
                    regionCon.thickness = thickness;

                    double[,] pInt = null;
                    // EllipseArc fills pInt with rows of pieces. A null table is handled as an
                    // error, which stops the reading.
                    CadPoli.EllipseArc(conica, (short)m_setObj.nArchiEllisse, ref pInt);
                    if (pInt != null)
                    {
                        int grCode = 0;
                        // Column indC holds a piece code, the next two hold the end point and the
                        // following two the arc center. The first row read, one past the lower
                        // bound, supplies only the starting point.
                        int indR = 1 + pInt.GetLowerBound(0), indC = pInt.GetLowerBound(1);

                        CAD_LINE3D lin3D = new CAD_LINE3D();
                        CAD_ARC3D arc3D = new CAD_ARC3D();
                        lineEll.p1.x = pInt[indR, indC + 1];
                        lineEll.p1.y = pInt[indR, indC + 2];
                        for (int i = 1 + indR; i <= pInt.GetUpperBound(0); i++)
                        {
                            lineEll.p2.x = pInt[i, indC + 1];
                            lineEll.p2.y = pInt[i, indC + 2];
                            delta3D.x = pInt[i, indC + 3];
                            delta3D.y = pInt[i, indC + 4];
                            // Only x and y come from the table, so every piece keeps the z of the
                            // start point computed earlier.
                            delta3D.z = lineEll.p1.z;
                            grCode = (int)(pInt[i, indC]);
                            arc3D.rad = GeoMath.GeoDistancePntToPnt(CAD_PLANE.BaseXY, lineEll.p1, lineEll.p2);
                            // Codes 11 and 12 mark arcs, and anything else becomes a line. An arc
                            // whose chord is shorter than mEpsQuote is also stored as a line.
                            if (arc3D.rad < m_setObj.mEpsQuote || (grCode != 11 && grCode != 12))
                            {
                                lin3D.p1 = CadFace.PntFromFaceToBase(face, lineEll.p1);
                                lin3D.p2 = CadFace.PntFromFaceToBase(face, lineEll.p2);
                                regionCon.AddElement(new EntityLINE(lin3D, layerEntity, faccia));
                            }
                            else
                            {
                                arc3D.sp = lineEll.p1;
                                arc3D.ep = lineEll.p2;
                                arc3D.cp.PntSet(delta3D.x, delta3D.y);
                                arc3D.rad = GeoMath.GeoDistancePntToPnt(arc3D.cp, arc3D.sp);
                                // Code 11 gives sr 0 and code 12 gives sr 1. The midpoint from
                                // PntMidArc then fixes the side of the three-point arc.
                                arc3D.sr = (short)((grCode == 11) ? 0 : 1);
                                CadPnt.PntMidArc(arc3D, ref delta3D);
                                lin3D.p1 = CadFace.PntFromFaceToBase(face, lineEll.p1);
                                lin3D.p2 = CadFace.PntFromFaceToBase(face, lineEll.p2);
                                delta3D = CadFace.PntFromFaceToBase(face, delta3D);
                                regionCon.AddElement(new EntityARC(lin3D.p1, delta3D, lin3D.p2, false, layerEntity, faccia));
                            }
                            lineEll.p1 = lineEll.p2;
                        }
                        entityArray.Add(regionCon);
                        if (m_setObj.IsVerbose)
                            m_setObj.AppendFileReport(regionCon.ToString());
                    }
                    else
                    {
                        regionCon = null;
                        node = false;
                    }
                }
                else
                    node = false;
            }

            // Any failed step writes the error and clears bContinue, so reading of the section
            // stops and false is returned.
            if (node == false)
            {
                m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, Lingua.ghstr.SELIB_MEM_ENTITA, true);
                if (m_setObj.IsVerbose)
                    m_setObj.AppendFileReport("<Fine lettura entita'>");
                bContinue = false;
            }

            return node;
        }
        #endregion // methods
    }


} // Fine namespace
