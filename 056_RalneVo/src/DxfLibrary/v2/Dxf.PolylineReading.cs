namespace RalneVo.DxfLibrary.v2 {
   using System;
   using System.Collections.Generic;

   using RalneVo.CadGeos.v2;

   internal partial class Dxf {
      /// <summary>
      /// Legge dati 2D o 3D da un'entità POLYLINE ereditata da AC10 (group code 0-"POLYLINE -> 8-"Layer").
      /// </summary>
      /// <param name="bContinue">Se true continua la lettura del file dxf, false interrompe perchè ha trovato errori.</param>
      /// <returns>0-occorsi errori, 1-ok.</returns>
      private bool ReadLWPOLYLINE(ref bool bContinue) {
         unchecked {
            // Default extrusion direction (0,0,1), used when the entity carries no direction group
            // codes; IsGroupCodeVect overwrites its components when they are read.
            var vect = new CAD_VECT(0d, 0d, 1d);
            var nameLayer = string.Empty;
            CAD_PNT3D pnt = default(CAD_PNT3D);

            // The layer name is still empty here. It is set through ScriviLayer only after every
            // group code has been read, because group 8 may come after other codes.
            ePoly = new EntityPOLI(nameLayer, 1);
            if (ePoly == null || ePoly.entityVertex == null) {
               ePoly = null;
               m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dxf.ReadLWPOLYLINE();\n" + "Allocazione memoria per entità POLYLINE.", true);
               if (m_setObj.IsVerbose) {
                  m_setObj.AppendFileReport("dxf - (errore in lettura polylinea).\n");
               }
               bContinue = false;
               return false;
            }

            double dValue = 0;
            int npti = -1;
            EntityVERTEX ev = null;
            do {
               bContinue = GetLine(true);
               if (!bContinue) break;

               if (groupCode == 0) {
                  // Controlla che sia fine sezione.
                  if (string.Compare(code, "SEQEND") != 0) break;
                  bContinue = false;
                  break;
               }

               if (groupCode == 8) { // Legge il layer.
                  if (!string.IsNullOrEmpty(code)) nameLayer = code;
               } else if (groupCode == 70) { // Legge flag70 (1-closed, 128-plinegen).
                  ePoly.flag70 = (short)CadType.CastToInt(code, 0);
               } else if (groupCode == 90) { // Legge nVertici
                  // The declared vertex count is parsed and thrown away. Vertices are counted by
                  // the group 10 codes actually met.
                  CadType.CastToInt(code, 0);
               } else {
                  dValue = CadType.CastToDbl(m_setObj.FormatSeparator(code), 0d);
                  if (groupCode == 38) {  // Legge elevazione.
                     ePoly.elevation = dValue;
                  } else if (groupCode == 39) { // Legge tickness.
                     ePoly.thickness = dValue;
                  } else if (groupCode == 10) { // Quota X.
                     // Each group 10 opens a new vertex. The following 20 and 42 codes fill that
                     // vertex, and any 20 or 42 read before the first 10 is ignored because ev is
                     // still null.
                     pnt.PntSet(dValue, 0, 0);
                     if ((npti = ePoly.AddVertex(pnt)) < 0) {
                        ePoly = null;
                        m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dxf.ReadLWPOLYLINE();\n" + "Allocazione memoria per entità POLYLINE.", true);
                        if (m_setObj.IsVerbose) {
                           m_setObj.AppendFileReport("dxf - (errore in lettura polylinea).\n");
                        }
                        bContinue = false;
                        return false;
                     }
                     ev = (EntityVERTEX)ePoly.entityVertex[npti];
                  } else if (groupCode == 20 && ev != null) { // Quota Y.
                     ev.entity.y = dValue;
                  } else if (groupCode == 42 && ev != null) { // Bulge.
                     ev.bulge = dValue;
                  } else {
                     // Every other numeric code is offered to IsGroupCodeVect, which picks out the
                     // extrusion direction components.
                     IsGroupCodeVect(dValue, ref vect);
                  }
               }
            } while (bContinue);

            // Registra in polily le quote vertici.
            m_setObj.AdjustVect(ref vect);
            ePoly.vect = vect;
            ePoly.ScriviLayer(nameLayer);

            // Legge pezzetti.
            bool bOk = ExplodeFlatPOLYLINE();

            // Libera memoria.
            ePoly = null;

            // Controlla ok.
            if (!bOk) {
               m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dxf.ReadLWPOLYLINE();\n" + "Allocazione memoria per entità POLYLINE.", true);
               if (m_setObj.IsVerbose) {
                  m_setObj.AppendFileReport("dxf - (errore in lettura polylinea).\n");
               }
               bContinue = false;
            }

            return bOk;
         }
      }

      /// <summary>
      /// Legge dati 2D o 3D da un'entità POLYLINE (group code 0-"POLYLINE -> 8-"Layer").
      /// </summary>
      /// <param name="bContinue">Se true continua la lettura del file dxf, false interrompe perchè ha trovato errori.</param>
      /// <returns>0-occorsi errori, 1-ok.</returns>
      private bool ReadPOLYLINE(ref bool bContinue) {
         unchecked {
            var vect = new CAD_VECT(0d, 0d, 1d);
            var nameLayer = string.Empty;
            CAD_PNT3D pnt = default(CAD_PNT3D);

            ePoly = new EntityPOLI(nameLayer, 1);
            if (ePoly == null || ePoly.entityVertex == null) {
               ePoly = null;
               m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dxf.ReadLWPOLYLINE();\n" + "Allocazione memoria per entità POLYLINE.", true);
               if (m_setObj.IsVerbose) {
                  m_setObj.AppendFileReport("dxf - (errore in lettura polylinea).\n");
               }
               bContinue = false;
               return false;
            }

            bool bMesh = false;
            bool bAddVertex = false;
            bool oldOk = true;
            int npti = -1;
            EntityVERTEX ev = null;
            double dValue = 0;
            do {
               bContinue = GetLine(true);
               if (!bContinue) break;

               if (groupCode == 0) {
                  // VERTEX and CONTINUE both start a new vertex. From here on bAddVertex routes
                  // group codes to that vertex instead of the polyline header.
                  if (string.Compare(code, "VERTEX") == 0 || string.Compare(code, "CONTINUE") == 0) {
                     // Posizionamento su nuovo vertice.
                     bAddVertex = true;
                     pnt.PntReset();
                     // Mesh vertices are not stored. Their codes are skipped by the "!bMesh" test
                     // below.
                     if (bMesh) continue;
                     // Aggiunge ev.
                     if ((npti = ePoly.AddVertex(pnt)) < 0) {
                        ePoly = null;
                        m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dxf.ReadLWPOLYLINE();\n" + "Allocazione memoria per entità POLYLINE.", true);
                        if (m_setObj.IsVerbose) {
                           m_setObj.AppendFileReport("dxf - (errore in lettura polylinea).\n");
                        }
                        bContinue = false;
                        return false;
                     }
                     ev = (EntityVERTEX)ePoly.entityVertex[npti];
                     continue;
                  } else if (string.Compare(code, "SEQEND") == 0) {
                     // Uscita.
                     bContinue = false;
                     break;
                  } else if (string.Compare(code, "EOF") == 0) {
                     // In alcuni dxf manca SEQEND e la polilinea finisce con EOF.
                     bContinue = GetLine(true);
                     break;
                  }
                  // Any other entity name ends the polyline and leaves bContinue true, so the
                  // caller handles that entity.
                  bAddVertex = false;
                  break;
               }

               if (!bAddVertex) {
                  if (groupCode == 8) { // Legge il layer.
                     if (!string.IsNullOrEmpty(code)) nameLayer = code;
                  } else if (groupCode == 70) { // Legge flag70 (1-closed, 8-3D), rileva polylinea mesh.
                     ePoly.flag70 = (short)CadType.CastToInt(code, 0);
                     // Once the header marks a mesh, bMesh stays true for the rest of the entity
                     // and no vertex is collected.
                     if (ePoly.IsMesh) bMesh = true;
                  } else if (groupCode == 75) { // Legge flag75.
                     ePoly.flag75 = (short)CadType.CastToInt(code, 0);
                  } else {
                     dValue = CadType.CastToDbl(m_setObj.FormatSeparator(code), 0d);
                     if (groupCode == 30) { // Legge eventuale elevazione.
                        ePoly.elevation = dValue;
                     } else if (groupCode == 39) { // Legge eventuale espessore.
                        ePoly.thickness = dValue;
                     } else {
                        // Legge group code di parametri comuni.
                        IsGroupCodeVect(dValue, ref vect);
                     }
                  }
               } else if (ev != null && !bMesh) {
                  // x,y,z del vertice + bulge.
                  if (groupCode == 70) {
                     ev.flag70 = (short)CadType.CastToInt(code, 0);
                  } else {
                     dValue = CadType.CastToDbl(m_setObj.FormatSeparator(code), 0d);
                     if (groupCode == 10) {
                        ev.entity.x = dValue;
                     } else if (groupCode == 20) {
                        ev.entity.y = dValue;
                     } else if (groupCode == 30) {
                        // Vertex Z is kept only for 3D polylines (flag 8). Flat polylines keep a
                        // zero Z, and the height comes from elevation and thickness.
                        if ((ePoly.flag70 & 8) != 0) ev.entity.z = dValue;
                     } else if (groupCode == 42) {
                        ev.bulge = dValue;
                     }
                  }
               }
            } while (bContinue);

            // Mesh polylines produce no pieces and count as success.
            if (bMesh) return true;

            // Registra in polily le quote vertici.
            m_setObj.AdjustVect(ref vect);
            ePoly.vect = vect;
            ePoly.ScriviLayer(nameLayer);

            // Flag 8 picks the 3D path, which makes straight lines only. Bulges are used only by
            // the flat path.
            if ((ePoly.flag70 & 8) != 0) {
               ePoly.Is3D = true;

               oldOk = Explode3dPOLYLINE();
            } else {
               // Legge pezzetti.
               oldOk = ExplodeFlatPOLYLINE();
            }
            ePoly = null;

            // Controlla ok.
            if (!oldOk) {
               m_setObj.WriteError(CommonSet.Err_num.ERR_MEMORY, "Dxf.ReadLWPOLYLINE();\n" + "Allocazione memoria per entità POLYLINE.", true);
               if (m_setObj.IsVerbose) {
                  m_setObj.AppendFileReport("dxf - (errore in lettura polylinea).\n");
               }
               bContinue = false;
            }

            return oldOk;
         }
      }

      /// <summary>
      /// Esplode archi e linee da EntityPOLI 2D.
      /// </summary>
      /// <param name="isOriginalSpline">Se sono esplosi originali dxf della spline, sempre line (sempre = true).</param>
      private bool ExplodeFlatPOLYLINE(bool isOriginalSpline = false) {
         short nFaccia;
         EntityPOLI ep = null;
         CAD_RECT3D rect;

         CAD_LINE3D lin3D = default(CAD_LINE3D);
         CAD_ARC3D arc3D = default(CAD_ARC3D);
         CAD_PNT3D p3D = default(CAD_PNT3D);
         CAD_PNT3D pPrec = default(CAD_PNT3D);
         CAD_PNT3D pBase = default(CAD_PNT3D);
         CAD_PNT3D pCorda = default(CAD_PNT3D);

         double dBulge = 0;
         double bulgePrec = 0;
         double dCorda = 0;
         double dAngs = 0;

         // Se non abbastanza vertici ok.
         if (ePoly == null || ePoly.entityVertex.Count < 2) {
            ePoly = null;
            return true;
         }

         // Ricava sistema vettoriale.
         CAD_PLANE nPlane = CAD_PLANE.XYZ;
         // Only a single reference plane is accepted. When bAltezza3D is off, that plane must be
         // XY. Polylines that fail are skipped as success and are not reported as errors.
         if (CadFace.FaceSet(ePoly.vect, ref nPlane, ref face) == 0 || nPlane == CAD_PLANE.XYZ || (m_setObj.bAltezza3D == false && nPlane != CAD_PLANE.XY)) {  // no, piano/faccia errore oppure 'non 2D' piano non XY.
            if (m_setObj.IsVerbose) {
               if (!isOriginalSpline) m_setObj.AppendFileReport("dxf - (poliLine, layer \"" + ePoly.nameLayer + "\" non 2D).\n");
            }
            ePoly = null;
            return true;
         }


         // Calcola faccia da vettori e nome.
         nFaccia = (isOriginalSpline ? ePoly.numFaccia : (short)m_setObj.CalcolaFaccia(ePoly.vect, ref ePoly.nameLayer));

         // Controlla layerok, faccia ok.
         bool bLayOk = false;
         if (isOriginalSpline) bLayOk = ePoly.LayerPiece;
         else if (!FacciaOk(nFaccia) || !m_setObj.LayerOk(ePoly.nameLayer, ref bLayOk)) {
            if (m_setObj.IsVerbose) {
               if (!isOriginalSpline) m_setObj.AppendFileReport("dxf - (poliLine, layer \"" + m_setObj.EntityToString(ePoly.nameLayer, nFaccia) + "\" non 2D).\n");
            }
            return true;
         }
         ePoly.LayerPiece = bLayOk;

         // Calcola vertici o segmenti dall'entità.
         double dQuotaK = 0;
         // With bAltezza3D, Z is elevation plus thickness. Otherwise only one of the two is used,
         // chosen by bUseThickness2D. For example, elevation 5 and thickness 2 give 7 in the first
         // case and 5 or 2 in the second.
         if (m_setObj.bAltezza3D) {
            dQuotaK += ePoly.elevation;
            dQuotaK += ePoly.thickness;
         } else {
            dQuotaK += m_setObj.bUseThickness2D ? ePoly.thickness : ePoly.elevation;
         }

         // Legge dati polyline dxf r9/12.
         EntityVERTEX v = (EntityVERTEX)ePoly.entityVertex[0];
         p3D.PntSet(v.entity.x, v.entity.y, v.entity.z + dQuotaK);
         pPrec = p3D;
         bulgePrec = v.bulge;
         ep = null;
         int nArcs = 0;
         int nLines = 0;

         bool bAggPrec = true;
         bool bStop = false;
         for (var i = 1; ; ++i) {
            if (i < ePoly.entityVertex.Count) {
               v = (EntityVERTEX)ePoly.entityVertex[i];
               pBase.PntSet(v.entity.x, v.entity.y, v.entity.z + dQuotaK);

               // Controlla coincidenza con punto precedente.
               dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY, pBase, pPrec);
               // A vertex that coincides with the previous one in XY is dropped, and its bulge
               // replaces the pending one. The segment that follows then takes the bulge of the
               // last duplicate.
               if (dCorda < 1e-5f) {
                  // I punti coincidono.
                  bulgePrec = v.bulge;
                  continue;
               }

               // On an open polyline, the last vertex ends the loop after its segment. On a closed
               // one, the loop goes one step further to add the closing segment.
               if (i == ePoly.entityVertex.Count - 1 && (ePoly.flag70 & 1) == 0) bStop = true;
            } else { // Chiude il poligono.
               // If no segment was ever added (all vertices coincide), nothing is closed.
               if (bAggPrec) break;

               bStop = true;
               dCorda = 0;

               // Unisce come se chiusa tra primo punto e ultimo !!!.
               if ((ePoly.flag70 & 1) != 0) {
                  pBase = p3D;
                  dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY, pBase, pPrec);
               }

               // A closing gap under 1e-5 means the first and last points already meet, so no
               // closing segment is added.
               if (dCorda < 1e-5f) break;
            }

            // The output polyline is created lazily, so an entity with no usable segment adds
            // nothing to entityArray.
            if (ep == null) {
               ep = new EntityPOLI(ePoly.nameLayer, nFaccia);
               if (ep == null) return false;
               ep.LayerPiece = ePoly.LayerPiece;
               ep.vect = ePoly.vect;
               ep.thickness = ePoly.thickness;
               ep.elevation = ePoly.elevation;
               ep.Is3D = ePoly.Is3D;
               ep.flag70 = ePoly.flag70;
            }

            // Assegna all'arco i dati lineari e di arco.
            if (isOriginalSpline || Math.Abs(bulgePrec) <= 1e-8f) {
               // Segnaposto tipo linea !!!.
               lin3D.p1 = CadFace.PntFromFaceToBase(face, pPrec);
               // Line ends are moved from face coordinates to base coordinates. The arc points are
               // converted the same way below.
               lin3D.p2 = CadFace.PntFromFaceToBase(face, pBase);
               ep.AddElement(new EntityLINE(lin3D, ePoly.nameLayer, nFaccia));
               nLines++;
            } else {
               // Tipo arco.
               arc3D.sp = pPrec;
               arc3D.ep = pBase;
               // A positive bulge gives turning sense 1 and a negative bulge gives 0. The bulge
               // magnitude alone sets the sweep.
               arc3D.sr = (short)(bulgePrec > 0 ? 1 : 0);
               dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY, arc3D.sp, arc3D.ep);

               // A bulge of 1 is a half circle. Its centre is the chord midpoint and its radius is
               // half the chord, which avoids the general solve.
               if (m_setObj.IsUguale(Math.Abs(bulgePrec), 1d, 1e-8f)) {
                  // Ridimensiona punto medio e radio del bulge/totale quando l'arco è un semicerchio.
                  arc3D.cp.x = (arc3D.sp.x + arc3D.ep.x) * 0.5;
                  arc3D.cp.y = (arc3D.sp.y + arc3D.ep.y) * 0.5;
                  arc3D.rad = dCorda * 0.5;
               } else {
                  // Calcola i parametri del factoBulge 4.tan^-1|LK| con l'angolo dell'arco = 4 volte quello calcolato con l'arcotangente.

                  // Perchè è più preciso e semplice così.
                  dAngs = 4 * Math.Atan(Math.Abs(bulgePrec));
                  // Sweep = 4·atan|bulge| and radius = chord/2 / sin(sweep/2). For example, bulge
                  // 0.4142 gives a sweep of 90°, so a chord of 10 gives a radius of about 7.07.
                  arc3D.rad = dCorda * 0.5 / Math.Sin(dAngs * 0.5);

                  // The first argument selects the major solution when the sweep is over 180°
                  // (|bulge| > 1).
                  CadArc.ArcTwoPtiRadiusWise((dAngs > Math.PI) ? (short)1 : (short)0, arc3D.sp, arc3D.ep, arc3D.rad, arc3D.sr, ref arc3D);
               }

               // pBase is used here to hold the arc midpoint. That third point is what defines the
               // EntityARC.
               CadPnt.PntMidArc(arc3D, ref pBase);

               // Punto medio dell'arco.
               lin3D.p1 = CadFace.PntFromFaceToBase(face, arc3D.sp);
               lin3D.p2 = CadFace.PntFromFaceToBase(face, arc3D.ep);
               pCorda = CadFace.PntFromFaceToBase(face, pBase);
               ep.AddElement(new EntityARC(lin3D.p1, pCorda, lin3D.p2, false, ePoly.nameLayer, nFaccia));
               nArcs++;

               // Il successivo parte dall' ultimo punto archo.
               pBase = arc3D.ep;
            }

            bAggPrec = false;
            pPrec = pBase;
            // A vertex's bulge describes the segment leaving it, so it is kept for the next
            // iteration.
            bulgePrec = v.bulge;
            if (bStop) break;
         } ;

         // Controlla se non è stato prodotto nulla.
         if (ep == null || ep.entityVertex.Count == 0) {
            ep = null;
            return true;
         }

         // Controlla se la polilinea chiusa è in realtà un cerchio/o null e aggiunge i circle mancanti
         // se l' operatore vuole tutti i poli-chiusi, non solo i marcati come PUNTI1/4.
         bool bOkAdd = true;
         // This branch runs for a closed result made only of arcs (at least two). It becomes a
         // circle only if every arc has the same turning sense, radius and centre within
         // mEpsQuote, and the arc lengths add up to 2πr.
         if (ep.entityVertex.Count > 1 && ep.entityVertex.Count == nArcs && ep.IsClosed(m_setObj.mEpsQuote, CAD_PLANE.XYZ, false)) {
            // Somma angolo arco per vedere se il cerchio è chiuso.
            dAngs = GeoMath.GeoLengthArcSpace(((EntityARC)ep.entityVertex[0]).entity);
            int j = 1;
            for (; j < ep.entityVertex.Count; j++) {
               if (((EntityARC)ep.entityVertex[j - 1]).entity.sr != ((EntityARC)ep.entityVertex[j]).entity.sr) {
                  nArcs = 0;
               } else {
                  dCorda = ((EntityARC)ep.entityVertex[j - 1]).entity.rad;
                  lin3D.p1 = ((EntityARC)ep.entityVertex[j - 1]).entity.cp;
                  dBulge = ((EntityARC)ep.entityVertex[j]).entity.rad;
                  lin3D.p2 = ((EntityARC)ep.entityVertex[j]).entity.cp;

                  if (Math.Abs(dCorda - dBulge) > m_setObj.mEpsQuote) {
                     nArcs = 0;
                  } else {
                     if (GeoMath.GeoDistancePntToPnt(CAD_PLANE.XYZ, lin3D.p1, lin3D.p2) > m_setObj.mEpsQuote) {
                        nArcs = 0;
                     }
                  }
               }

               if (nArcs == 0) break;
               else dAngs += GeoMath.GeoLengthArcSpace(((EntityARC)ep.entityVertex[j]).entity);
            }

            if (nArcs > 0) {
               // dQuotaK is reused here to hold the full circumference. With r = 5 it is about
               // 31.42, and the summed arc lengths must match it within mEpsQuote.
               dQuotaK = 2 * Math.PI * ((EntityARC)ep.entityVertex[0]).entity.rad;
               if (Math.Abs(dAngs - dQuotaK) > m_setObj.mEpsQuote) nArcs = 0;
            }
         } else if (m_setObj.bPoliToCircle && ep.entityVertex.Count >= m_setObj.bPoliToCircle_Nums && nArcs == 0 && ep.IsClosed(m_setObj.mEpsQuote, CAD_PLANE.XYZ, false)) {
            // Get: Center and DiagX & DiagY.
            rect = ep.EntityToRect();

            // Controlla se regolare.
            nArcs = 1;
            // The bounding box must be square within mEpsQuote.
            if (Math.Abs(rect.DIMX - rect.DIMY) > m_setObj.mEpsQuote) nArcs = 0;
            else {
               // Controlla lunghezze uguali con tolleranza 50% e distanza dal centro.
               dAngs = GeoMath.GeoLengthLin(CAD_PLANE.XY, ((EntityLINE)ep.entityVertex[0]).entity);
               short wiseFirst = 0, wiseNext = 0;
               dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY, ((EntityLINE)ep.entityVertex[0]).entity.p1, rect.MC);
               for (var j = 1; j < ep.entityVertex.Count; j++) {
                  dBulge = GeoMath.GeoLengthLin(CAD_PLANE.XY, ((EntityLINE)ep.entityVertex[j]).entity);
                  // Each side length may differ from the first by up to 50% of the first. For
                  // example, with a first side of 2, sides from 1 to 3 pass.
                  if (Math.Abs(dAngs - dBulge) > (dAngs * 0.5)) { nArcs = 0; break; }

                  if (j == 1) GeoMath.GeoWiseThreePti(CAD_PLANE.XY, ((EntityLINE)ep.entityVertex[j - 1]).entity.p1, ((EntityLINE)ep.entityVertex[j]).entity.p1, ((EntityLINE)ep.entityVertex[j]).entity.p2, ref wiseFirst);
                  else {
                     GeoMath.GeoWiseThreePti(CAD_PLANE.XY, ((EntityLINE)ep.entityVertex[j - 1]).entity.p1, ((EntityLINE)ep.entityVertex[j]).entity.p1, ((EntityLINE)ep.entityVertex[j]).entity.p2, ref wiseNext);
                     // Every corner must turn the same way as the first, so concave outlines are
                     // rejected.
                     if (wiseNext != wiseFirst) { nArcs = 0; break; }
                  }

                  dBulge = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY, ((EntityLINE)ep.entityVertex[j]).entity.p1, rect.MC);
                  // Every vertex must lie at the same distance from the box centre, within
                  // 5·mEpsQuote.
                  if (Math.Abs(dCorda - dBulge) > m_setObj.mEpsQuote * 5) { nArcs = 0; break; }
               }

               // Controlla campionamento eventuale cerchio-poloNoRegolare con angolo arco esageratamente grande e non chiudibile per gap.
               if (nArcs > 0) {
                  // Calcola angolo interno con vertici Circle e stema proporzione arco-mancanza ec^k.
                  dBulge = dCorda * 2 * Math.PI / ep.entityVertex.Count;
                  dCorda = GeoMath.GeoLengthCordal(m_setObj.bPoliToCircle_EC, dCorda);

                  // Se pezzi estrapolati troppo grandi non creo CERCHIO.
                  if (dBulge > dCorda) nArcs = 0;
                  else {
                     lin3D.LineSet(((EntityLINE)ep.entityVertex[0]).entity.p1, ((EntityLINE)ep.entityVertex[0]).entity.p2);
                     // The single-circle arc is built to start and end at the first vertex, with
                     // its centre at the box centre. Its radius is read later as arc3D.rad.
                     arc3D.ArcSet(lin3D.p1.x, lin3D.p1.y, lin3D.p1.z, lin3D.p1.x, lin3D.p1.y, lin3D.p1.z, rect.MC.x, rect.MC.y, wiseFirst);
                  }
               }
            }
         } else nArcs = 0;

         // Aggiunge CIRCLE.
         if (nArcs > 0) {
            bool bAggPOINT = m_setObj.VerificaPunto(ePoly.nameLayer, true);

            // Se almeno un arcoChiuso circolareMark scrivo CERCHI3D e non mark.
            bool bAggCIRCLE = (!bAggPOINT && m_setObj.LeggiCodicePunto(ePoly.nameLayer, 4) >= 0) ? true : false;
            if (!bAggPOINT && m_setObj.LeggiCodicePunto(ePoly.nameLayer, 1) >= 0) bAggCIRCLE = true;
            if (!bAggPOINT && !bAggCIRCLE && arc3D.rad >= m_setObj.dMinRadiusCircle && arc3D.rad >= m_setObj.mEpsQuote) bAggCIRCLE = true;

            if (bAggCIRCLE) {  // Aggiungi CERCHIO chiaramente anche.
               EntityARC eCircle = null;
               if (nArcs > 1) { // Più di un arco circolare.
                  // For the arc case, the circle is a copy of the first arc. It is then flagged as
                  // a full circle.
                  eCircle = new EntityARC((EntityARC)ep.entityVertex[0]);  // Presuppongo sia 180 gradi (3 punti segnaposto non utilizzati !!!).
               } else {         // Un solo bulge.
                  // For the polygon case, the circle passes through three vertices spread over the
                  // polygon. For example, 36 sides use vertices 0, 12 and 24.
                  nArcs = ep.entityVertex.Count / 3;

                  lin3D.p2.PntSet(2 * arc3D.cp.x - lin3D.p1.x, 2 * arc3D.cp.y - lin3D.p1.y, lin3D.p1.z);
                  eCircle = new EntityARC(((EntityLINE)ep.entityVertex[0]).entity.p1, ((EntityLINE)ep.entityVertex[nArcs]).entity.p1, ((EntityLINE)ep.entityVertex[nArcs + nArcs]).entity.p1, false, ePoly.nameLayer, nFaccia);
               }

               if (eCircle != null) {
                  eCircle.bCircle = true;

                  eCircle.LayerPiece = bLayOk;
                  entityArray.Add(eCircle);
                  if (m_setObj.IsVerbose) {
                     m_setObj.AppendFileReport("dwg - (poliLineArcToCIRCLE, " + eCircle.ToString());
                  }

               } else bOkAdd = false;
            } else { // Aggiungi POINT ad uno STESSO layer con uguale coordinata X,Y,Z immutata simbologia circle/sfera.
               EntityPOINT eMark = null;
               if (nArcs > 1) { // Più di un arco circolare uso centro e radio del primo elemento.
                  // The marker takes the centre and radius of the first arc. They are all equal,
                  // having passed the checks above.
                  eMark = new EntityPOINT(((EntityARC)ep.entityVertex[0]).entity.cp, ((EntityARC)ep.entityVertex[0]).entity.rad, ePoly.nameLayer, nFaccia);
               } else { // Un solo bulge.
                  lin3D.p1.PntSet(arc3D.cp.x, arc3D.cp.y, lin3D.p1.z);
                  eMark = new EntityPOINT(lin3D.p1, arc3D.rad, ePoly.nameLayer, nFaccia);
               }
               if (eMark != null) {
                  eMark.LayerPiece = bLayOk;
                  entityArray.Add(eMark);
                  if (m_setObj.IsVerbose) {
                     m_setObj.AppendFileReport("dwg - (poliLineArcToCIRCLE, " + eMark.ToString());
                  }
               } else bOkAdd = false;
            }

            // Libera memoria.
            ep.entityVertex.Clear();
            ep = null;
         } else {
            int iConnect = -1;
            // Prova concatenazione in ordine di arriva dell' entità polilinee.
            if (!bLayOk && m_setObj.bConnette && !m_setObj.m_ImportMinimal && entityArray.Count > 0) {
               if (!ep.IsClosed(m_setObj.mEpsQuote, CAD_PLANE.XYZ, false)) {
                  if (m_setObj.CanConnectLayer(ep.nameLayer)) {
                     // Only the most recent polyline with the same layer, face and no LayerPiece is
                     // a candidate, so joining follows the order of reading.
                     iConnect = entityArray.FindLastIndex(new Predicate<Entity>(
                        delegate(Entity entity) {
                           return entity is EntityPOLI && entity.nameLayer.Equals(ep.nameLayer) && !entity.LayerPiece && entity.numFaccia == ep.numFaccia;
                        }
                        )
                     );

                     if (iConnect >= 0) {
                        entityArray[iConnect].PuntoEnd(ref pPrec);  // Ultimo punto concatena con: p1.

                        ep.PuntoIni(ref lin3D.p1);
                        ep.PuntoEnd(ref lin3D.p2);
                        dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XYZ, pPrec, lin3D.p1);
                        if (dCorda <= m_setObj.dEpsConnette) {
                           // If the start point is within dEpsConnette of the candidate's end, p3D
                           // is the gap vector. Moving by it makes the two points meet exactly.
                           p3D.PntSub(pPrec, lin3D.p1);  // Vettore da aggiungere polilinea in esame.
                        } else {
                           dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XYZ, pPrec, lin3D.p2);
                           if (dCorda <= m_setObj.dEpsConnette) {
                              p3D.PntSub(pPrec, lin3D.p2);  // Vettore da aggiungere polilinea in esame.

                              // If instead the end point meets the candidate's end, the polyline
                              // is reversed first so that its start follows on.
                              ep.Inverte();
                           } else iConnect = -1;  // non interfereno le polilinea.
                        }
                     }
                  }
               }
            }

            if (iConnect >= 0) {
               // Sposta tutti i vertici della polilinea in uscita.
               ep.Move(p3D);

               // Aggiunge vertici esame prima polilinea in uscita entityArray non aggiunta.
               ((EntityPOLI)entityArray[iConnect]).entityVertex.AddRange(ep.entityVertex);
               // The pieces now belong to the candidate, so this polyline is emptied.
               ep.Clear();
               ep = null;
            } else {
               // Aggiungi.
               entityArray.Add(ep);
               if (m_setObj.IsVerbose) {
                  m_setObj.AppendFileReport((isOriginalSpline ? "dwg - (poliLineArcToCIRCLE, " : "") + ep.ToString());
               }
            }
         }

         // The value is false only when the circle or point could not be created. An empty result
         // is still success.
         return bOkAdd;
      }

      /// <summary>
      /// Polilinee mesh: non vengono esplose.
      /// </summary>
      private bool ExplodeMeshPOLYLINE() {
         return true;
      }

      /// <summary>
      /// Esplode linee da EntityPOLI 3D.
      /// </summary>
      private bool Explode3dPOLYLINE() {
         short nFaccia;
         EntityPOLI ep = null;

         CAD_LINE3D lin3D = default(CAD_LINE3D);
         CAD_PNT3D p3D = default(CAD_PNT3D);
         CAD_PNT3D pPrec = default(CAD_PNT3D);
         CAD_PNT3D pBase = default(CAD_PNT3D);

         double dCorda = 0;

         // Se non abbastanza vertici ok.
         if (ePoly == null || ePoly.entityVertex.Count < 2) {
            ePoly = null;
            return true;
         }

         // Ricava sistema vettoriale.
         CAD_PLANE nPlane = CAD_PLANE.XYZ;
         if (CadFace.FaceSet(ePoly.vect, ref nPlane, ref face) == 0 || nPlane == CAD_PLANE.XYZ || (m_setObj.bAltezza3D == false && nPlane != CAD_PLANE.XY)) {  // no, piano/faccia errore oppure 'non 2D' piano non XY.
            if (m_setObj.IsVerbose) {
               m_setObj.AppendFileReport("dxf - (poliLine, layer \"" + ePoly.nameLayer + "\" non 2D).\n");
            }
            ePoly = null;
            return true;
         }

         // Calcola faccia da vettori e nome.
         nFaccia = (short)m_setObj.CalcolaFaccia(ePoly.vect, ref ePoly.nameLayer);

         // Controlla layerok, faccia ok.
         bool bLayOk = false;
         if (!FacciaOk(nFaccia) || !m_setObj.LayerOk(ePoly.nameLayer, ref bLayOk)) {
            if (m_setObj.IsVerbose) {
               m_setObj.AppendFileReport("dxf - (poliLine, layer \"" + m_setObj.EntityToString(ePoly.nameLayer, nFaccia) + "\" non 2D).\n");
            }
            return true;
         }
         ePoly.LayerPiece = bLayOk;

         // Calcola vertici o segmenti dall'entità.
         double dQuotaK = 0;
         dQuotaK += ePoly.elevation;

         // Legge dati polyline 3D v12.
         EntityVERTEX v = (EntityVERTEX)ePoly.entityVertex[0];
         p3D.PntSet(v.entity.x, v.entity.y, v.entity.z + dQuotaK);
         // Each point is converted to output coordinates with the extrusion vector and thickness.
         // Elevation alone was already added to Z.
         m_setObj.QuoteIngToUsc(ePoly.vect, ePoly.thickness, ref p3D);
         pPrec = p3D;
         ep = null;

         bool bAggPrec = true;
         bool bStop = false;
         for (var i = 1; ; ++i) {

            if (i < ePoly.entityVertex.Count) {
               v = (EntityVERTEX)ePoly.entityVertex[i];
               pBase.PntSet(v.entity.x, v.entity.y, v.entity.z + dQuotaK);
               m_setObj.QuoteIngToUsc(ePoly.vect, ePoly.thickness, ref pBase);

               // Controlla coincidenza con punto precedente.
               dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XYZ, pBase, pPrec);
               // Coincident points are skipped. There is no bulge to carry in the 3D path.
               if (dCorda < 1e-5f) {
                  // I punti coincidono.
                  continue;
               }

            } else { // Chiude il poligono.
               if (bAggPrec) break;

               bStop = true;
               dCorda = 0;

               // Unisce come se chiusa tra primo punto e ultimo !!!.
               if ((ePoly.flag70 & 1) != 0) {
                  pBase = p3D;
                  dCorda = GeoMath.GeoDistancePntToPnt(CAD_PLANE.XYZ, pBase, pPrec);
               }

               if (dCorda < 1e-5f) break;
            }

            if (ep == null) {
               ep = new EntityPOLI(ePoly.nameLayer, nFaccia);
               if (ep == null) return false;
            }

            // Assegna i dati della linea.
            {// Segnaposto tipo linea !!.
               // 3D pieces are always straight lines in output coordinates, with no face
               // conversion.
               lin3D.p1 = pPrec;
               lin3D.p2 = pBase;
               try {
                  ep.AddElement(new EntityLINE(lin3D, ePoly.nameLayer, nFaccia));
               } catch {
                  return false;
               }
            }

            if (bStop) break;

            // In this loop the stop check comes before pPrec is updated. The closing segment
            // always ends the loop, so nothing reads pPrec afterwards.
            bAggPrec = false;
            pPrec = pBase;
         } ;

         // Controlla se non è stato prodotto nulla.
         try {
            if (ep != null && ep.entityVertex.Count > 0) {
               entityArray.Add(ep);
               if (m_setObj.IsVerbose) {
                  m_setObj.AppendFileReport(ep.ToString());
               }
            } else ep = null;
         } catch {
            return false;
         }

         return true;
      }
   }
}
