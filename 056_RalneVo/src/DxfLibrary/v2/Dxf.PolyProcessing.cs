/*
 * Cleans up the entities read from a DXF drawing and derives the panel they describe. ExameDXF
 * runs the steps in order on the shared entityArray: optional spline reduction and optional
 * joining of open profiles whose ends nearly touch. It then either nests the list, keeping one
 * closed container and the closed profiles inside it when m_outFormat is 3, or gives all profiles
 * one direction. Last, CalcolaIngombro turns what remains into the panel box m_rPan, its origin
 * m_zeroPan, a comment and the side faces in m_setObj.m_stSides. Most removals first set isActive
 * to false and then drop every inactive entry with one RemoveAll, so indices stay put while a list
 * is being scanned.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.DxfLibrary.v2
{
    internal partial class Dxf
	{
#region I_O file

    #region DXF_to_VEGA
        internal bool ExameDXF()
        {
            // The empty-program error is written before the check so that an early return leaves
            // it set; it is cleared only once the list is known to hold entities.
            m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY, StringLookup.GetString(11596), false);
            if (entityArray == null || entityArray.Count == 0)
            {
                return false;
            }
            m_setObj.WriteError(CommonSet.Err_num.ERR_NONE, "", true);

            // Reduction and joining run only when enabled and not in minimal import. Joining comes
            // before nesting, which drops open profiles, so pieces joined into closed profiles can
            // survive it.
            if (m_setObj.bReadSpline && !m_setObj.m_ImportMinimal) 
            {
                RiduceSPLINE(m_setObj.mEpsQuote * 5, 0.03);
            }
            if (m_setObj.bConnette && !m_setObj.m_ImportMinimal) 
            {
                ConnettePOLI(m_setObj.dEpsConnette, m_setObj.bIniConnette);
            }

            // Nesting can empty the list completely, so emptiness is checked again and reported
            // with the same error.
            if (m_outFormat == 3)
            {
                NestingPOLI();
                if (entityArray == null || entityArray.Count == 0)
                {
                    m_setObj.WriteError(CommonSet.Err_num.ERR_PRGEMPTY, StringLookup.GetString(11596), false);
                    return false;
                }
            }
            else if (m_setObj.bDirezioneProfili > 0 && !m_setObj.m_ImportMinimal) 
            {
                // The setting is shifted down by one: bDirezioneProfili 1 gives sense 0 and 2
                // gives sense 1.
                DirezionePOLI((short)(m_setObj.bDirezioneProfili - 1));
            }
            // The box is computed on whatever is left, in minimal import as well.
            CalcolaIngombro();
            return true;
        }
     
        /// <summary>
        /// Calls Reduce on each spline with the given length and angle limits. In verbose mode the
        /// header is reported once, before the first spline whose Reduce returned a positive count,
        /// and each such count is reported.
        /// </summary>
        private void RiduceSPLINE(double lenMin, double angMin)
        {
            Entity entity = null;
            bool ifMsg = true;
            for (int ind = 0; ind < entityArray.Count; ind++)
            {
                entity = entityArray[ind];
                if (entity is EntitySPLINE)
                {
                    int ret = ((EntitySPLINE)entity).Reduce(lenMin, angMin, ref m_setObj);
                    if (m_setObj.IsVerbose && ret > 0)
                    {
                        if (ifMsg) {m_setObj.AppendFileReport(StringLookup.GetString(11624));}
                        m_setObj.AppendFileReport(StringLookup.GetString(11480) + ret.ToString());
                        ifMsg = false;
                    }
                }
            }
        }
        /// <summary>
        /// Joins open polylines and splines on the same face and layer whose ends lie within delta
        /// in XY, turning splines into polylines as they are joined. With Modo set, a second phase
        /// consumes points that lie on a profile end. Always returns true.
        /// </summary>
        private bool ConnettePOLI(double delta, bool Modo)
        {
            CAD_PNT3D pntBeg;
            CAD_PNT3D pntEnd;
            string szLay1 = string.Empty;
            CAD_PNT3D pnttestBeg;
            CAD_PNT3D pnttestEnd;
            string szLay2 = string.Empty;
            CAD_PNT3D vl;
            int ind1 = 0;
            int ind2 = 0;
            double dist;
            double dist1;
             
            Entity poli1;
            Entity poli2 = null;
            bool bConnette;
            bool bCambiato;
            bool bPuntiTrovati;
            bool bTrovati;

            pntBeg = new CAD_PNT3D();
            pntEnd = new CAD_PNT3D();
            pnttestBeg = new CAD_PNT3D();
            pnttestEnd = new CAD_PNT3D();
            vl = new CAD_PNT3D();
            
            // When Modo is false, bPuntiTrovati starts true, so points are never noted and the
            // point phase is skipped. With Modo set, it becomes true once an eligible active point
            // is met in the scan.
            bPuntiTrovati = !Modo;
            if (m_setObj.IsVerbose)
            {
                m_setObj.AppendFileReport(StringLookup.GetString(11680));
            }
            // Each pass tries to join every open profile. The loop repeats while a pass made at
            // least one join, because a joined profile has new ends that can meet profiles already
            // passed.
            do
            {
                bConnette = false;
                bCambiato = false;
                // oldCount bounds both scans and is decreased with each join, so the scans do not
                // run past entries removed during the pass.
                int oldCount = entityArray.Count;
                for (ind1 = 0; ind1 < oldCount; ind1++)
                {
                    if (ind1 >= oldCount) { break; }
                    poli1 = entityArray[ind1];
                    // A poli1 candidate must be active, must not be a panel-layer entity when
                    // m_bMathLayer is set, and must be a non-empty open POLI or a valid open
                    // SPLINE on a layer CanConnectLayer allows. Points only feed bPuntiTrovati;
                    // every other type is skipped.
                    if (!poli1.isActive) { continue; }
                    if (m_bMathLayer && poli1.LayerPiece) { continue; }

                    if (poli1 is EntityPOLI)
                    {
                        if (((EntityPOLI)poli1).IsEmpty()) { continue; }
                        if (((EntityPOLI)poli1).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false)) { continue; }
                    }
                    else if (poli1 is EntitySPLINE)
                    {
                        if (!((EntitySPLINE)poli1).IsValidToPoli) { continue; }
                        if (((EntitySPLINE)poli1).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false)) { continue; }
                    }
                    else 
                    {
                        if (bPuntiTrovati || !(poli1 is EntityPOINT)) { continue; }
                        bPuntiTrovati = true;
                        continue;
                    }

                    if (!m_setObj.CanConnectLayer(poli1.nameLayer)) { continue; }

                    poli1.PuntoIni(ref pntBeg); poli1.PuntoEnd(ref pntEnd);

                    szLay1 = poli1.nameLayer;

                    // Partners are first scanned from ind1+1. After a join ind2 is set to -1, so
                    // the scan restarts at 0 and earlier entries can match too. A partner must
                    // share the face number and the layer name, compared case-insensitively, and
                    // must be open.
                    for (ind2 = ind1 + 1; ind2 < oldCount; ind2++)
                    {
                        if (ind2 == ind1) { continue; }
                        if (ind2 >= oldCount) { break; }
                        poli2 = entityArray[ind2];
                        if (!poli2.isActive) { continue; }
                        if (m_bMathLayer && poli2.LayerPiece) { continue; }
                        if (poli1.numFaccia != poli2.numFaccia) { continue; }
                        szLay2 = poli2.nameLayer;
                        if (string.Compare(szLay1, szLay2, StringComparison.InvariantCultureIgnoreCase) != 0) { continue; }


                        if (poli2 is EntityPOLI)
                        {
                            if (((EntityPOLI)poli2).IsEmpty()) { continue; }
                            if (((EntityPOLI)poli2).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false)) { continue; }
                        }
                        else if (poli2 is EntitySPLINE)
                        {
                            if (!((EntitySPLINE)poli2).IsValidToPoli) { continue; }
                            if (((EntitySPLINE)poli2).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false)) { continue; }
                        }
                        else { continue; }

                        poli2.PuntoIni(ref pnttestBeg); poli2.PuntoEnd(ref pnttestEnd);

#region calcoli
                        // The four end pairings are tried in a fixed order and the first within
                        // delta wins; once one matches, later tests are disabled by forcing dist
                        // to delta*10. Each case arranges for poli1's end to meet poli2's start,
                        // reversing one entity if needed, and vl is the offset that closes the
                        // gap.
                        bTrovati = false;
                        bool bAppendEnd = false; 
                        
                        // Example: end1 at (10,0), beg2 at (10.02,0), delta 0.05 gives vl =
                        // (-0.02,0). poli2 is moved by vl, so its start lands exactly on end1.
                        dist = GeoMath.GeoDistancePntToPnt(CAD_PLANE.PLXY, pntEnd, pnttestBeg);
                        if (dist <= delta)
                        {
                            vl.PntSub (pntEnd, pnttestBeg);
                            bTrovati = true;
                        }
                        dist = bTrovati ? delta * 10 : GeoMath.GeoDistancePntToPnt(CAD_PLANE.PLXY, pntEnd, pnttestEnd);
                        if (!bTrovati && dist <= delta)
                        {
                            // poli2 runs the other way. After Inverte its start is its old end,
                            // which vl = end1 - end2 brings onto end1.
                            poli2.Inverte();
                            vl.PntSub (pntEnd, pnttestEnd);
                            bTrovati = true;
                        }
                        dist = bTrovati ? delta * 10 : GeoMath.GeoDistancePntToPnt(CAD_PLANE.PLXY, pntBeg, pnttestBeg);
                        if (!bTrovati && dist <= delta) 
                        {
                            // Both starts meet. poli1 is reversed so its old start becomes its
                            // end, and poli2, moved by beg1 - beg2, starts at that point.
                            poli1.Inverte();
                            vl.PntSub(pntBeg, pnttestBeg);
                            bTrovati = true;
                        
                        }
                        // poli2's end meets poli1's start. Here poli1 is moved instead, by end2 -
                        // beg1, and poli2's vertices are inserted in front of poli1's.
                        dist = bTrovati ? delta * 10 : GeoMath.GeoDistancePntToPnt(CAD_PLANE.PLXY, pntBeg, pnttestEnd);
                        if (!bTrovati && dist <= delta) 
                        {
                            vl.PntSub (pnttestEnd, pntBeg);
                            bTrovati = true;
                            bAppendEnd = true;
                        }
#endregion
                        if (bTrovati)
                        {
                            Entity tmpPol = null;
                            // Splines become polylines before vertices are merged. poli1 is
                            // replaced in place in entityArray, while the polyline copy tmpPol
                            // supplies poli2's vertices. Any Inverte done above happens before
                            // this conversion.
                            if (poli1 is EntitySPLINE)
                            {
                                tmpPol = ((EntitySPLINE)poli1).EntityToPoli(false, true);
                                entityArray.RemoveAt(ind1);
                                entityArray.Insert(ind1, tmpPol);
                                poli1 = entityArray[ind1];
                            }

                            tmpPol = poli2 is EntitySPLINE ? ((EntitySPLINE)poli2).EntityToPoli(false, true) : null;

                            if (!bAppendEnd)
                            {
                                if (tmpPol == null)
                                {
                                     // The whole entity is translated by vl, so closing a gap of
                                     // up to delta shifts every vertex of the moved profile, not
                                     // only the joined end.
                                     poli2.Move(vl);
                                    ((EntityPOLI)poli1).entityVertex.AddRange(((EntityPOLI)poli2).entityVertex);
                                }
                                else
                                {
                                    tmpPol.Move(vl);
                                    ((EntityPOLI)poli1).entityVertex.AddRange(((EntityPOLI)tmpPol).entityVertex);
                                }
                            }
                            else
                            {
                                poli1.Move(vl);
                                if (tmpPol == null)
                                {
                                     ((EntityPOLI)poli1).entityVertex.InsertRange(0, ((EntityPOLI)poli2).entityVertex);
                                }
                                else
                                {
                                    ((EntityPOLI)poli1).entityVertex.InsertRange(0, ((EntityPOLI)tmpPol).entityVertex);
                                }
                            }
                            tmpPol = null;
                            bConnette = true;
                            // Partners after ind1 are removed at once. Partners before ind1, found
                            // after the restart, are deactivated, cleared and removed at the end
                            // of the pass, so ind1 keeps pointing at poli1.
                            if (ind2 > ind1)
                            {
                                entityArray.RemoveAt(ind2);
                                ind2--;
                            }
                            else
                            {
                                poli2.isActive = false; poli2.Clear(); bCambiato = true; 
                            }
                            oldCount--;
                            ind2 = -1;
                            // A profile that has become closed stops looking for partners.
                            // Otherwise its ends are read again so the next match uses the
                            // extended profile.
                            if (((EntityPOLI)poli1).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false)) { break; }
                            poli1.PuntoIni(ref pntBeg); poli1.PuntoEnd(ref pntEnd);
                           
                            if (m_setObj.IsVerbose)
                            {
                                m_setObj.AppendFileReport(StringLookup.GetString(11738) + szLay1);
                            }
                        }
                    }
                }
                if (!bConnette) { break; }
                if (bCambiato)
                {
                     entityArray.RemoveAll(i => !i.isActive);
                }
            } while (true);
            // Point phase: a point is consumed when a non-empty POLI or valid SPLINE on the same
            // face and layer has an end within delta of it. If only that profile's end is near the
            // point and the profile is open, the profile is reversed so it starts there. Points
            // with no such profile stay in the list.
            if (Modo && bPuntiTrovati)
            {
                bConnette = false;
                ind1 = 0;
                do
                {
                    // FindIndex searches from ind1 on, and ind1 advances by one after each point.
                    // Points are only deactivated here, so indices do not shift until the final
                    // RemoveAll.
                    ind1 = entityArray.FindIndex(ind1, i => i is EntityPOINT);
                    if (ind1 < 0) { break; }
                    poli1 = entityArray[ind1];
                    szLay1 = poli1.nameLayer;
                    pntBeg = ((EntityPOINT)poli1).entity;
                    for (ind2 = 0; ind2 < entityArray.Count; ind2++)
                    {
                        poli2 = entityArray[ind2];
                        if (poli1.numFaccia != poli2.numFaccia) { continue; }
                        szLay2 = poli2.nameLayer;
                        if (string.Compare(szLay1, szLay2, StringComparison.InvariantCultureIgnoreCase) != 0) { continue; }
                        bool bClosed;
                        if (poli2 is EntityPOLI)
                        {
                            if (((EntityPOLI)poli2).IsEmpty()) { continue; }
                            bClosed = ((EntityPOLI)poli2).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false);
                        }
                        else
                        {
                            if (!(poli2 is EntitySPLINE) || !((EntitySPLINE)poli2).IsValidToPoli) continue;
                            bClosed = ((EntitySPLINE)poli2).IsClosed(m_setObj.mEpsQuote, CAD_PLANE.PLXY, false);
                        }
                        poli2.PuntoIni(ref pnttestBeg); poli2.PuntoEnd(ref pnttestEnd);

                        dist = GeoMath.GeoDistancePntToPnt(CAD_PLANE.PLXY, pntBeg, pnttestBeg);
                        dist1 = GeoMath.GeoDistancePntToPnt(CAD_PLANE.PLXY, pntBeg, pnttestEnd);
                        // Only the first matching profile in list order is used for a point.
                        if (dist > delta && dist1 > delta) { continue; }
                        if (!bClosed && (dist > delta && dist1 <= delta)) { poli2.Inverte(); }
                        entityArray[ind1].isActive = false; bConnette = true;
                        break;
                    }
                    ind1++;
                } while (ind1 < entityArray.Count);
                if (bConnette)
                {
                    entityArray.RemoveAll(i => !i.isActive);
                }
            }
            return true;
        }
        /// <summary>
        /// Keeps only closed arcs, polylines and splines, takes one of them as the container, drops
        /// everything not inside it, orients the rest and validates the polylines and splines. It
        /// can leave the list empty.
        /// </summary>
        private void NestingPOLI()
        {
            Entity entEle;
            CAD_RECT3D rctEle = new CAD_RECT3D();
            int oldCount = 0;
            int ind = 0;
            // epsilon is the closing tolerance. An override read from szIniArgs is made positive
            // and never allowed below mEpsQuote.
            double epsilon = m_setObj.mEpsQuote;
            if (!string.IsNullOrEmpty(m_setObj.szIniArgs))
            {
                CadStr.SbufToOneField(m_setObj.szIniArgs, StringLookup.GetString(11754), StringLookup.GetString(1274), ref epsilon);
                epsilon = Math.Abs(epsilon);
                if (epsilon < m_setObj.mEpsQuote) { epsilon = m_setObj.mEpsQuote;}
            }
            bool bElimina = false;
            oldCount = 0;
            for (; oldCount < entityArray.Count; oldCount++)
            {
                entEle = entityArray[oldCount];
                double area = 0;
                bool bElim = false;
                // Only arcs, polylines and splines can stay; every other type is dropped here.
                if (!(entEle is EntityARC) && !(entEle is EntityPOLI) && !(entEle is EntitySPLINE))
                {
                    bElim = true;
                }
                else if (entEle is EntityARC)
                {                    
                    // Example with mEpsQuote 0.01: arcs with radius under 0.02 are dropped, as are
                    // non-circle arcs whose start and end are more than epsilon apart, and any
                    // entity whose bounding box area is under 0.02 * 0.02 = 0.0004.
                    if (((EntityARC)entEle).entity.rad < 2 * m_setObj.mEpsQuote) { bElim = true; }                        
                    else if (!((EntityARC)entEle).bCircle && GeoMath.GeoDistancePntToXY(((EntityARC)entEle).entity.sp, ((EntityARC)entEle).entity.ep) > epsilon) { bElim = true; }
                    if (!bElim)
                    {
                        rctEle = ((EntityARC)entEle).EntityToRect();                            
                        if (rctEle.DIMX * rctEle.DIMY < 2 * m_setObj.mEpsQuote * (2 * m_setObj.mEpsQuote))
                        {
                            bElim = true;
                        }
                        else { area = Math.PI * ((EntityARC)entEle).entity.rad * ((EntityARC)entEle).entity.rad; }
                    }
                }
                else if (entEle is EntityPOLI)
                {
                    // Polylines and splines must be closed within epsilon. Survivors take their
                    // area from Area, while arcs use pi times the radius squared.
                    if (!((EntityPOLI)entEle).IsClosed(epsilon)) { bElim = true; }
                    else 
                    {
                        rctEle = ((EntityPOLI)entEle).EntityToRect();
                        if (rctEle.DIMX * rctEle.DIMY < 2 * m_setObj.mEpsQuote * (2 * m_setObj.mEpsQuote)) 
                        { 
                            bElim = true;
                        }
                        else { area = ((EntityPOLI)entEle).Area(ref m_setObj); }
                    }
                }
                else if (entEle is EntitySPLINE)
                {
                    if (!((EntitySPLINE)entEle).IsClosed(epsilon)) { bElim = true; }
                    else 
                    {
                        rctEle = ((EntitySPLINE)entEle).EntityToRect();
                        if (rctEle.DIMX * rctEle.DIMY < 2 * m_setObj.mEpsQuote * (2 * m_setObj.mEpsQuote)) 
                        { 
                            bElim = true;
                        }
                        else { area = ((EntitySPLINE)entEle).Area(ref m_setObj); }
                    }
                }
                
                if (bElim)
                {
                    entityArray[oldCount].isActive = false;
                    bElimina = true;
                }
                else
                {
                    // The bounds and area are stored on the entity for the sort and the
                    // containment tests that follow.
                    entEle.rctBound = rctEle;
                    entEle.area = area;
                }
            }
            if (bElimina)
            {
                entityArray.RemoveAll(i => !i.isActive);
            }
            if (entityArray.Count == 0) { return; }
            if (entityArray.Count > 1)
            {
                // After sorting with OrderEntity(0), the entity at index 0 is taken as the
                // container. Any other entity whose bounding box does not lie within the
                // container's box is dropped.
                entityArray.Sort(new OrderEntity(0));
                rctEle = entityArray[oldCount = 0].rctBound;
                bElimina = false;
                for (ind = 1; ind < entityArray.Count; ind++)
                {
                    if (!entityArray[ind].rctBound.RectInRect(rctEle))
                    {
                        entityArray[ind].isActive = false;
                        bElimina = true;                        
                    }
                }
                if (bElimina)
                {
                    entityArray.RemoveAll(i => !i.isActive);
                }
            }
            if (entityArray.Count == 0) { return; }
            if (entityArray.Count > 1)
            {
                // This is the exact test: each remaining entity must compile to a matrix and lie
                // wholly inside the container, with GeoInGeometries returning ALL at tolerance
                // mEpsQuote, or it is dropped. If the container itself fails to compile, the whole
                // list is cleared, which ExameDXF reports as an empty program.
                entEle = entityArray[0];
                double[,] geoCnt = null;
                if (!entEle.CompileMat(ref geoCnt))
                {
                    entityArray.Clear();
                    return;
                }
                bElimina = false;
                for (ind = 1; ind < entityArray.Count; ind++)
                {
                    entEle = entityArray[ind];
                    double[,] geoEle = null;
                    CAD_RESOLTYPE nReg = 0;
                    if (entEle.CompileMat(ref geoEle))
                    {
                        nReg = GeoMath.GeoInGeometries(geoCnt, geoEle, true, m_setObj.mEpsQuote);
                    }
                    if (nReg != CAD_RESOLTYPE.ALL)
                    {
                        entityArray[ind].isActive = false;
                        bElimina = true;
                    }
                }
                if (bElimina)
                {
                    entityArray.RemoveAll(i => !i.isActive);
                }
            }

            // The container gets sense 0 and every later entity gets sense 1, so the container and
            // the profiles inside it receive different Direction settings.
            short ichgsense = 0;
            for (oldCount = 0; oldCount < entityArray.Count; oldCount++)
            {
                entEle = entityArray[oldCount];
                if (entEle is EntityARC) 
                {
                    ((EntityARC)entEle).Direction(ichgsense, ref m_setObj);
                }
                else if (entEle is EntityCONICA) 
                {
                    ((EntityCONICA)entEle).Direction(ichgsense, ref m_setObj);
                }
                else if (entEle is EntityPOLI) 
                {
                    ((EntityPOLI)entEle).Direction(ichgsense, m_setObj.mEpsQuote, ref m_setObj);
                }
                else if (entEle is EntitySPLINE) 
                {
                    ((EntitySPLINE)entEle).Direction(ichgsense, m_setObj.mEpsQuote, ref m_setObj);
                }
                ichgsense = 1;
            }
            // Polylines and splines are validated with the tangent tolerance and a minimum length
            // of three times epsilon.
            ValidatePOLI(m_setObj.dTolleTangente, epsilon * 3);
        }
        /// <summary>
        /// srot is passed unchanged to every arc, conic, polyline and spline; other types are left
        /// untouched.
        /// </summary>
        private void DirezionePOLI(short srot)
        {
            Entity entEle = null;
            for (int ind = 0; ind < entityArray.Count; ind++)
            {
                entEle = entityArray[ind];
                if (entEle is EntityARC)
                {
                    ((EntityARC)entEle).Direction(srot, ref m_setObj);
                }
                else if (entEle is EntityCONICA)
                {
                    ((EntityCONICA)entEle).Direction(srot, ref m_setObj);
                }
                else if (entEle is EntityPOLI)
                {
                    ((EntityPOLI)entEle).Direction(srot, m_setObj.mEpsQuote, ref m_setObj);
                }
                else if (entEle is EntitySPLINE)
                {
                    ((EntitySPLINE)entEle).Direction(srot, m_setObj.mEpsQuote, ref m_setObj);
                }
            }
        }
        /// <summary>
        /// Forwards dAng and dLength, together with mEpsQuote, to Validate on each polyline and
        /// spline.
        /// </summary>
        private void ValidatePOLI(double dAng, double dLength)
        {
            for (int ind = 0; ind < entityArray.Count; ind++)
            {
                Entity entEle = entityArray[ind];
                if (entEle is EntityPOLI)
                {
                    ((EntityPOLI)entEle).Validate(dAng, dLength, m_setObj.mEpsQuote, ref m_setObj);
                }
                else if (entEle is EntitySPLINE)
                {
                    ((EntitySPLINE)entEle).Validate(dAng, dLength, m_setObj.mEpsQuote, ref m_setObj);
                }
            }
        }
        /// <summary>
        /// Computes the panel box, its origin, the comment and the six side faces from the
        /// remaining entities and the settings.
        /// </summary>
        private void CalcolaIngombro()
        {
            // State is reset first, so an empty list leaves an empty box, no comment and an empty
            // faces string.
            m_bPanLayer = false;
            m_bPanAllSides = string.Empty;
            m_zeroPan.PntReset();
            m_rPan.RectReset();
            m_sCommento = string.Empty;
            
            if (entityArray == null || entityArray.Count == 0) { return; }
            int ind = 0;
            int ind2 = 0;
            string szLay = string.Empty;
            Entity entEle = null;
            // m_bPanAllSides collects each distinct face number as text in the order met, so faces
            // 1, 1, 3, 2 give "132". The scan stops once six characters are collected.
            for (ind = 0; ind < entityArray.Count; ind++)
            {
                entEle = entityArray[ind];
                if (m_bPanAllSides.LastIndexOf(entEle.numFaccia.ToString()) < 0)
                {
                    m_bPanAllSides += entEle.numFaccia.ToString();
                    if (m_bPanAllSides.Length == 6) { break; }
                }
            }
            string sLay = string.Empty;
            double thick_up = 0;
            double thick_dw = 0;
            bool bInit = false;
            CAD_RECT3D rTmp = new CAD_RECT3D();
            // With panel layers enabled, only entities flagged LayerPiece size the panel, and
            // faces above 1 count only with bAltezza3D. The first such layer name is kept in sLay
            // for parsing below.
            if (m_bMathLayer)
            {
                for (ind = 0; ind < entityArray.Count; ind++)
                {
                    entEle = entityArray[ind];
                    if (!entEle.LayerPiece) { continue; }
                    if (!m_setObj.bAltezza3D && entEle.numFaccia > 1) { continue; }
                    szLay = entEle.nameLayer;
                    if (!m_bPanLayer) {sLay = szLay;}
                    m_bPanLayer = true;                    
                    rTmp = entEle.EntityToRect();
                    if (!bInit) { m_rPan = rTmp; }
                    else { m_rPan.RectAdd(rTmp); }
                    // With thickness in use, each face-1 polyline adds two points at its box's
                    // lower XY corner, each lowered by the thickness. For example, a profile at Z
                    // 0 with thickness 18 adds Z -18 to the box.
                    if (m_setObj.bAltezza3D || m_setObj.bUseThickness2D)
                    {
                        if (entEle.numFaccia == 1 && entEle is EntityPOLI)
                        {
                            thick_dw = rTmp.LZ - (((EntityPOLI)entEle).thickness);
                            thick_up = rTmp.UZ - (((EntityPOLI)entEle).thickness);
                            m_rPan.RectAdd(rTmp.LC.x, rTmp.LC.y, thick_dw);
                            m_rPan.RectAdd(rTmp.LC.x, rTmp.LC.y, thick_up);
                        }
                    }
                    bInit = true;
                }
                // When panel layers are in use, the panel outline gives only the size, and the
                // entities on panel layers are dropped here.
                entityArray.RemoveAll(i => i.LayerPiece);
            }
            // Without a panel layer, the box is the union of the bounds of entities on face 1 or
            // lower, with the same thickness extension.
            if (!m_bPanLayer)
            {
                bInit = false;
                for (ind = 0; ind < entityArray.Count; ind++)
                {
                    entEle = entityArray[ind];
                    if (entEle.numFaccia > 1) { continue; }
                    rTmp = entEle.EntityToRect();
                    if (!bInit) { m_rPan = rTmp; }
                    else { m_rPan.RectAdd(rTmp); }
                    if (m_setObj.bAltezza3D || m_setObj.bUseThickness2D)
                    {
                        if (entEle.numFaccia == 1 && entEle is EntityPOLI)
                        {
                            thick_dw = rTmp.LZ - (((EntityPOLI)entEle).thickness);
                            thick_up = rTmp.UZ - (((EntityPOLI)entEle).thickness);
                            m_rPan.RectAdd(rTmp.LC.x, rTmp.LC.y, thick_dw);
                            m_rPan.RectAdd(rTmp.LC.x, rTmp.LC.y, thick_up);
                        }
                    }
                    bInit = true;
                }
            }
            // Past the m_sPanLayer prefix, the panel layer name can carry a comment and a
            // thickness. When bReadADV is 0, the comment starts two characters past the comment
            // marker and the name is cut before the marker. '_', ',' and the decimal format char
            // are turned into '.' before the thickness field is read.
            if (m_bPanLayer && sLay.Length > m_setObj.m_sPanLayer.Length)
            {
                sLay = sLay.Substring(m_setObj.m_sPanLayer.Length);
                string ud2 = string.Empty;
                if (m_setObj.bReadADV == 0)
                {
                    ind = sLay.IndexOf(StringLookup.GetString(1774));
                    if (ind >= 0)
                    {
                        if (sLay.Length > ind + 2) {m_sCommento = sLay.Substring(ind + 2);}
                        sLay = ind > 0 ? sLay.Substring(0, ind) : string.Empty;
                    }
                    sLay = sLay.Replace('_', '.');
                    sLay = sLay.Replace(',', '.');
                    sLay = sLay.Replace(m_setObj.chFormatDec, '.');
                    if (!string.IsNullOrEmpty(sLay))
                    {
                        CadStr.SbufToOneField(sLay, StringLookup.GetString(1766), string.Empty, ref ud2, ref thick_up);
                        // A thickness above mEpsQuote replaces the Z range with 0 to that
                        // thickness.
                        if (thick_up > m_setObj.mEpsQuote)
                        {
                            m_rPan.RectSet(m_rPan.LX, m_rPan.LY, 0, m_rPan.UX, m_rPan.UY, thick_up);
                        }
                    }
                }
                else
                {
                    // Here each field is found as chFormatField plus a key. Its value starts three
                    // characters after the match and runs up to the next separator, and it is
                    // empty when a separator follows at once.
                    ind = sLay.IndexOf(m_setObj.chFormatField.ToString() + StringLookup.GetString(1774));
                    if (ind >= 0 && sLay.Length > ind + 3)
                    {
                        m_sCommento = sLay.Substring(ind + 3);
                        ind = m_sCommento.IndexOf(m_setObj.chFormatField);
                        if (ind == 0) { m_sCommento = string.Empty; }
                        else if (ind > 0) { m_sCommento = m_sCommento.Substring(0, ind); }
                    }
                    ind2 = sLay.IndexOf(m_setObj.chFormatField.ToString() + StringLookup.GetString(1766));
                    if (ind2 >= 0 && sLay.Length > ind2 + 3)
                    {
                        sLay = sLay.Substring(ind2 + 3);
                        ind2 = sLay.IndexOf(m_setObj.chFormatField);
                        if (ind2 == 0) { sLay = string.Empty; }
                        else if (ind2 > 0) { sLay = sLay.Substring(0, ind2); }
                        if (!string.IsNullOrEmpty(sLay))
                        {
                            sLay = m_setObj.FormatSeparator((sLay.ToLowerInvariant()));
                            // The thickness is taken as an absolute value and, as above, sets Z
                            // from 0 to it when it is above mEpsQuote.
                            thick_up = Math.Abs(CadType.CastToDbl(sLay, 0, 0));
                            if (thick_up > m_setObj.mEpsQuote)
                            {
                                m_rPan.LZ = 0;
                                m_rPan.UZ = thick_up;
                            }
                        }
                    }
                }
            }
            // The panel origin is the lower corner of the box.
            m_zeroPan = m_rPan.LC;
            // With bQuoteKeep, no panel layer and a faces string equal to the lookup value, the
            // origin moves to X and Y 0 and each axis is made to start at 0. For example, LX -500
            // and UX 0 become 0 to 500, and LX 20 and UX 800 become 0 to 800.
            if (m_setObj.bQuoteKeep && !m_bPanLayer && string.Compare(m_bPanAllSides, StringLookup.GetString(3650)) == 0)
            {
                m_zeroPan.PntSet(0, 0);
                if (m_rPan.UX > m_setObj.mEpsQuote) { m_rPan.LX = 0; }
                else
                {
                    m_rPan.UX = Math.Abs(m_rPan.LX);
                    m_rPan.LX = 0;
                }
                if (m_rPan.UY > m_setObj.mEpsQuote) { m_rPan.LY = 0; }
                else
                {
                    m_rPan.UY = Math.Abs(m_rPan.LY);
                    m_rPan.LY = 0;
                }
            }
            // A flat box gets a Z range. A positive UZ gives 0 to UZ. A negative UZ gives UZ to 0
            // with the origin at UZ, so entities all at Z -18 give -18 to 0. Otherwise the range
            // is 0 to the default piece thickness m_dSpessorePezzo.
            if (m_rPan.DIMZ <= m_setObj.mEpsQuote)
            {
                if (m_rPan.UZ > m_setObj.mEpsQuote)
                {
                    m_rPan.LZ = 0; m_zeroPan.z = 0;
                }
                else if (m_rPan.UZ < -m_setObj.mEpsQuote)
                {
                    m_zeroPan.z = m_rPan.LZ = m_rPan.UZ; 
                    m_rPan.UZ = 0;
                }
                else { m_rPan.LZ = m_zeroPan.z = 0; m_rPan.UZ = m_setObj.m_dSpessorePezzo; }
            }
            // Minimal import stops here and leaves the side faces as they were.
            if (m_setObj.m_ImportMinimal) { return; }

            // ptTmp holds the panel sizes DIMX, DIMY and DIMZ, against which each of the six
            // sides' coordinate expressions is resolved.
            CAD_PNT3D ptTmp = new CAD_PNT3D(m_rPan.DIMX, m_rPan.DIMY, m_rPan.DIMZ);
            CAD_VECT vTmp = new CAD_VECT(0.0, 0.0, 1.0);
            for (ind = 0; ind < 6; ind++)
            {
                m_setObj.m_stSides[ind].fcSide.FaceReset();
                m_setObj.m_stSides[ind].fcSide.or = 0;
                for (ind2 = 0; ind2 < 3; ind2++)
                {
                    // An empty coordinate text is filled with a lookup default and adds nothing to
                    // p1 in this call. A non-empty one is resolved and added to the matching p1
                    // component after FaceReset.
                    if (string.IsNullOrEmpty(m_setObj.m_stSides[ind].stP1[ind2])) { m_setObj.m_stSides[ind].stP1[ind2] = StringLookup.GetString(3000); }
                    else
                    {
                        CadStr.SbufResolStrPar(m_setObj.m_stSides[ind].stP1[ind2].ToLowerInvariant(), ptTmp, ref thick_up);
                        if (ind2 == 0) { m_setObj.m_stSides[ind].fcSide.p1.x += thick_up; }
                        else if (ind2 == 1) { m_setObj.m_stSides[ind].fcSide.p1.y += thick_up; }
                        else { m_setObj.m_stSides[ind].fcSide.p1.z += thick_up; }
                    }
                }
                // p2 and p3 are read as direction vectors, normalised by VectNorm and then offset
                // by p1, so each becomes p1 plus its direction.
                vTmp.cx = CadType.CastToDbl(m_setObj.m_stSides[ind].stP2[0], 0);
                vTmp.cy = CadType.CastToDbl(m_setObj.m_stSides[ind].stP2[1], 0);
                vTmp.cz = CadType.CastToDbl(m_setObj.m_stSides[ind].stP2[2], 0);
                vTmp.VectNorm();
                m_setObj.m_stSides[ind].fcSide.p2.PntSet(vTmp.cx, vTmp.cy, vTmp.cz); 
                vTmp.cx = CadType.CastToDbl(m_setObj.m_stSides[ind].stP3[0], 0);
                vTmp.cy = CadType.CastToDbl(m_setObj.m_stSides[ind].stP3[1], 0);
                vTmp.cz = CadType.CastToDbl(m_setObj.m_stSides[ind].stP3[2], 0);
                vTmp.VectNorm();
                m_setObj.m_stSides[ind].fcSide.p3.PntSet(vTmp.cx, vTmp.cy, vTmp.cz);
                m_setObj.m_stSides[ind].fcSide.p2.PntAdd(m_setObj.m_stSides[ind].fcSide.p1);
                m_setObj.m_stSides[ind].fcSide.p3.PntAdd(m_setObj.m_stSides[ind].fcSide.p1);
            }
        }
#endregion

#endregion
	}
}
