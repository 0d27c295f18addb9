/*
 * Models a polyline as an ordered list of child elements (lines, arcs, conic arcs, points,
 * vertices) and derives its geometry from that list. The start and end points come from the first
 * and last element, so reversing or rotating the list changes them. Direction needs the closure
 * test, then the signed area, then may call Inverte. Validate also needs closure; it then rotates
 * the list and splits one element so the chain starts and ends inside it. Area and Validate pass
 * every point through obj.QuoteIngToUsc with numFaccia before measuring.
 */
using System;
using System.Collections.Generic;
using RalneVo.CadGeos.v2;
namespace RalneVo.DxfLibrary.v2
{
	/// <summary> 
	/// Internal Class to handling EntityPline Object
	/// </summary> 
	class EntityPOLI:Entity
	{
		internal CAD_VECT			vect;
		internal double				thickness;
		internal double				elevation;
		internal bool Is3D;
		internal int flag70;
		internal int flag75;

		/// <summary>
		/// Ordered chain of elements: each element is expected to end where the next begins, and
		/// Area, IsClosed and CompileMat all walk it in this order.
		/// </summary>
		internal List<Entity> entityVertex;
		/// <summary>
		/// Count Entities in Vertex Collection Object
		/// </summary>
		internal int Count { get { return ReferenceEquals(entityVertex, null) ? 0 : entityVertex.Count; } }
		/// <summary>
		/// Return true if Polyline generates a Mesh
		/// </summary>
		internal bool IsMesh { get { return (flag70 & 16) != 0 || (flag70 & 32) != 0 || (flag70 & 64) != 0; } }
		/// <summary> 
		/// Initialize Internal Type
		/// </summary>
		public EntityPOLI(string nLayer,short nFaccia)
		{
			vect=new CAD_VECT(0.0,0.0,1.0);
			ScriviLayer(nLayer);
			// Values outside 1..6 fall back to 1; for example 0 or 7 becomes 1. The value is later
			// handed to QuoteIngToUsc.
			numFaccia=(short)((nFaccia>0 && nFaccia<=6)?nFaccia:1);
			entityVertex=new List<Entity>();
		}
		/// <summary>
		/// Sets the list to null, after which Count reports 0 and the Add methods return -1 instead
		/// of adding.
		/// </summary>
		~EntityPOLI()
		{
			entityVertex.Clear();
			entityVertex=null;
		}
		/// <summary>
		/// Is not a Vertex entity?
		/// </summary>
		internal bool IsEmpty() { return Count==0;}
		/// <summary>
		/// Empties the list but keeps the same instance, so AddVertex and AddElement keep working
		/// afterwards.
		/// </summary>
		internal override void Clear() { if(!IsEmpty()) entityVertex.Clear();}
		/// <summary>
		/// Adding a new CAD_PNT3D Vertex entity in Vertex Collection Entity
		/// at the end
		/// </summary>
		/// <returns>Index of Vertex in Collection</returns>
		internal int AddVertex(CAD_PNT3D et){if(ReferenceEquals(entityVertex,null)) return -1;entityVertex.Add(new EntityVERTEX(et));return entityVertex.Count-1;}
		/// <summary>
		/// Adding a new Entity Vertex in Vertex Collection Entity
		/// at the end
		/// </summary>
		/// <returns>Index of Vertex in Collection</returns>
		internal int AddElement(Entity value) { if (ReferenceEquals(entityVertex, null)) return -1; entityVertex.Add(value); return entityVertex.Count - 1; }
		/// <summary>
		/// OverLoad 
		/// Starting Point
		/// </summary>
		internal override void PuntoIni(ref CAD_PNT3D pnt)
		{
			// Resetting first means an empty list, or a first element of a type not listed below,
			// yields the reset point.
			pnt.PntReset();
			if(ReferenceEquals(entityVertex,null) || entityVertex.Count==0) return;
			Entity et = entityVertex[0];
			// Each known type gives its own start: p1 for a line, sp for an arc, StartPoint for a
			// conic, the stored point for point, macro and vertex.
			if (et is EntityPOINT) { pnt = ((EntityPOINT)et).entity; return; }
			if (et is EntityMACRO) { pnt = ((EntityMACRO)et).entity; return; }
			if (et is EntityLINE) { pnt = ((EntityLINE)et).entity.p1; return; }
			if (et is EntityARC) { pnt = ((EntityARC)et).entity.sp; return; }
			if (et is EntityCONICA) { pnt = ((EntityCONICA)et).StartPoint; return; }
			if (et is EntityVERTEX) { pnt = ((EntityVERTEX)et).entity; return; }
		}
		/// <summary>
		/// OverLoad 
		/// Ending Point
		/// </summary>
		internal override void PuntoEnd(ref CAD_PNT3D pnt)
		{
			// Mirrors PuntoIni, but reads the last element and its end (p2, ep, EndPoint).
			pnt.PntReset();
			if(ReferenceEquals(entityVertex,null) || entityVertex.Count==0) return;
			Entity et = entityVertex[entityVertex.Count-1];
			if (et is EntityPOINT) { pnt = ((EntityPOINT)et).entity; return; }
			if (et is EntityMACRO) { pnt = ((EntityMACRO)et).entity; return; }
			if (et is EntityLINE) { pnt = ((EntityLINE)et).entity.p2; return; }
			if(et is EntityARC){pnt=((EntityARC)et).entity.ep;return;}
			if (et is EntityCONICA) { pnt = ((EntityCONICA)et).EndPoint; return; }
			if (et is EntityVERTEX) { pnt = ((EntityVERTEX)et).entity; return; }
		}
		/// <summary>
		/// Check if Polyline is Closed or Open
		/// </summary>
		/// <param name="bExt">Include extreme</param>
		internal bool IsClosed(double qEpClose,CAD_PLANE pl=CAD_PLANE.XYZ,bool bExt=false)
		{
			if (ReferenceEquals(entityVertex, null) || entityVertex.Count == 0) return false;
			CAD_LINE3D	l3dExt1=new CAD_LINE3D();
			CAD_LINE3D	l3d=new CAD_LINE3D();
			PuntoIni(ref l3dExt1.p1);
			PuntoEnd(ref l3dExt1.p2);
			// Distance in plane pl between the polyline's start and end points.
			double qLen=GeoMath.GeoDistancePntToPnt(pl,l3dExt1.p1,l3dExt1.p2);
			// Without bExt, or with one element, closure is just the end gap: start (0,0), end
			// (0,0.001) and qEpClose 0.01 give true.
			if(!(bExt && entityVertex.Count>1)) return qLen<=qEpClose;
			if(qLen<=qEpClose) return true;
			CAD_ARC3D	ar3dExt1=new CAD_ARC3D();
			CAD_ARC3D	ar3d=new CAD_ARC3D();
			CAD_ARCSPACE arcsp=new CAD_ARCSPACE();
			CAD_PNT3D	intPnt=new CAD_PNT3D();
			CAD_PNT2D	intPntPlane=new CAD_PNT2D();
			// Half the closure tolerance serves as the tolerance for the crossing tests below.
			double qResid=qEpClose*0.5;
			// Compares every pair i<j. Kind 0 is a straight chord, kind 1 a circular arc fitted
			// through sp, dp and ep, and kind 2 a conic; other element types are skipped.
			for (int i = 0; i < entityVertex.Count; i++)
			{
				Entity et=entityVertex[i];
				int typ1=0;
				// An arc with positive radius becomes kind 1 only if the three-point fit succeeds;
				// otherwise it stays kind 0 and is handled as its chord.
				if(et is EntityARC && ((EntityARC)et).entity.rad>0){l3dExt1.LineSet(((EntityARC)et).entity.sp,((EntityARC)et).entity.ep);arcsp=((EntityARC)et).entity;if(CadArc.ArcThreePti(arcsp.sp,arcsp.dp,arcsp.ep,ref ar3dExt1)>0) typ1=1;}
				else
				{
					if(et is EntityLINE || et is EntityARC)
					{
						if(et is EntityLINE) l3dExt1.LineSet(((EntityLINE)et).entity.p1,((EntityLINE)et).entity.p2);
						else l3dExt1.LineSet(((EntityARC)et).entity.sp,((EntityARC)et).entity.ep);
					}
					else if(et is EntityCONICA) { typ1 = 2; l3dExt1.LineSet(((EntityCONICA)et).StartPoint,((EntityCONICA)et).EndPoint); }
					else continue;
				}
				// Z is zeroed, so every test below runs in the XY plane.
				l3dExt1.p1.z=0;
				l3dExt1.p2.z=0;
				for (int j = i+1; j < entityVertex.Count; j++)
				{
					Entity et2=entityVertex[j];
					int typ2=0;
					if(et2 is EntityARC && ((EntityARC)et2).entity.rad>0){l3d.LineSet(((EntityARC)et2).entity.sp,((EntityARC)et2).entity.ep);arcsp=((EntityARC)et2).entity;if(CadArc.ArcThreePti(arcsp.sp,arcsp.dp,arcsp.ep,ref ar3d)>0) typ2=1;}
					else
					{
						if(et2 is EntityLINE || et2 is EntityARC)
						{
							if(et2 is EntityLINE) l3d.LineSet(((EntityLINE)et2).entity.p1,((EntityLINE)et2).entity.p2);
							else l3d.LineSet(((EntityARC)et2).entity.sp,((EntityARC)et2).entity.ep);
						}
						else if(et2 is EntityCONICA) { typ2 = 2; l3d.LineSet(((EntityCONICA)et2).StartPoint,((EntityCONICA)et2).EndPoint); }
						else continue;
					}
					l3d.p1.z=0;
					l3d.p2.z=0;
					// For the first and last pair, the end of the last element lying on the first
					// element, or the start of the first lying on the last, counts as closed.
					if(i==0 && j==entityVertex.Count-1)
					{
						if (typ1 == 1) GeoMath.GeoMinDistancePntToArc(new CAD_PNT2D(l3d.p2.x, l3d.p2.y),ar3dExt1,ref qLen,ref intPntPlane);
						else if (typ1 == 2) GeoMath.GeoMinDistancePntToArcConica(new CAD_PNT2D(l3d.p2.x, l3d.p2.y), ((EntityCONICA)et).entity, ref qLen, ref intPntPlane);
						else GeoMath.GeoMinDistancePntToLin(CAD_PLANE.XY,l3d.p2,l3dExt1,ref qLen,ref intPntPlane);
						if(qLen<=qEpClose) return true;
						if(typ2==1) GeoMath.GeoMinDistancePntToArc(new CAD_PNT2D(l3dExt1.p1.x, l3dExt1.p1.y),ar3d,ref qLen,ref intPntPlane);
						else if (typ2 == 2) GeoMath.GeoMinDistancePntToArcConica(new CAD_PNT2D(l3dExt1.p1.x, l3dExt1.p1.y), ((EntityCONICA)et2).entity, ref qLen, ref intPntPlane);
						else GeoMath.GeoMinDistancePntToLin(CAD_PLANE.XY,l3dExt1.p1,l3d,ref qLen,ref intPntPlane);
						if(qLen<=qEpClose) return true;
					}
					// The end of element j touching the start of element i closes the loop there.
					qLen=GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY,l3d.p2,l3dExt1.p1);
					if(qLen<=qEpClose) return true;
					// The end of j is compared with the end of i only when j is curved or longer
					// than the tolerance, so a zero-length chord does not report a false touch.
					qLen=GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY,l3d.p2,l3d.p1);
					if(typ2>0 || qLen>qEpClose)
					{
						qLen=GeoMath.GeoDistancePntToPnt(CAD_PLANE.XY,l3d.p2,l3dExt1.p2);
						if(qLen<=qEpClose) return true;
					}
					// Adjacent elements always touch at their shared vertex, so they are not
					// counted as an intersection.
					if(j==(i+1)) continue;
					// Any crossing between non-adjacent elements also returns true, so a chain
					// that meets itself counts as closed.
					if(typ1==0 && typ2==0)
					{
						if(CadPnt.PntIntLinLin(l3dExt1,l3d,qResid,ref intPnt)==CAD_RESOLTYPE.CONFIRMED) return true;
					}
					else if (typ1 == 0)
					{
						if (typ2 == 1)
						{ if (CadPnt.PntIntLinArc((short)0, new CAD_LINE2D(CAD_PLANE.XY, l3dExt1), ar3d, qResid, ref intPntPlane, ref intPntPlane) > 0) return true; }
						else if(typ2==2) { if (CadPnt.PntIntLinArcConica((short)0, new CAD_LINE2D(CAD_PLANE.XY, l3dExt1), ((EntityCONICA)et2).entity, qResid, ref intPntPlane, ref intPntPlane) > 0) return true; }
					}
					else if (typ2 == 0)
					{
						if (typ1 == 1)
						{ if (CadPnt.PntIntLinArc((short)0, new CAD_LINE2D(CAD_PLANE.XY, l3d), ar3dExt1, qResid, ref intPntPlane, ref intPntPlane) > 0) return true; }
						else if(typ1==2) { if (CadPnt.PntIntLinArcConica((short)0, new CAD_LINE2D(CAD_PLANE.XY, l3d), ((EntityCONICA)et).entity, qResid, ref intPntPlane, ref intPntPlane) > 0) return true; }
					}
					if (typ1 != 0 && typ2 != 0)
					{
						if (typ1 == 1)
						{
							if (typ2 == 1)
							{ if (CadPnt.PntIntArcArc((short)0, ar3dExt1, ar3d, qResid, ref intPntPlane, ref intPntPlane) > 0) return true; }
							else if (typ2 == 2)
							{ if (CadPnt.PntIntArcArcConica(ar3dExt1, ((EntityCONICA)et2).entity, qResid, ref intPntPlane, ref intPntPlane, ref intPntPlane, ref intPntPlane) > 0) return true; }
						}
						else if (typ1 == 2)
						{
							if (typ2 == 1)
							{ if (CadPnt.PntIntArcArcConica(ar3d, ((EntityCONICA)et).entity, qResid, ref intPntPlane, ref intPntPlane, ref intPntPlane, ref intPntPlane) > 0) return true; }
							else if (typ2 == 2)
							{ if (CadPnt.PntIntArc2Conica(((EntityCONICA)et).entity, ((EntityCONICA)et2).entity, qResid, ref intPntPlane, ref intPntPlane, ref intPntPlane, ref intPntPlane) > 0) return true; }
						}
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Return Area of the Polyline
		/// </summary>
		internal double Area(ref CommonSet obj)
		{
			// Shoelace sum over consecutive points, each term being pEnd.x*pIni.y - pEnd.y*pIni.x,
			// halved at the end. The unit square walked counterclockwise (0,0),(1,0),(1,1),(0,1)
			// gives 0-1-1+0 = -2, hence an area of -1, so counterclockwise yields a negative
			// value.
			double qArea=0,qDel=0,qInc=0;
			CAD_PNT3D pAppo=new CAD_PNT3D();
			CAD_PNT3D pIni=new CAD_PNT3D();
			CAD_PNT3D pEnd=new CAD_PNT3D();
			CAD_ARCSPACE arcsp=new CAD_ARCSPACE();
			CAD_ARC3D ar3d=new CAD_ARC3D();
			Entity et = entityVertex[0];
			for (int i = 0; i < entityVertex.Count; i++)
			{
				et=entityVertex[i];
				if(i==0)
				{
					et.PuntoIni(ref pIni);
					// The first start point is converted in the same way as every later point, so
					// all terms use one coordinate frame.
					obj.QuoteIngToUsc(pAppo,numFaccia,ref pIni);
				}
				et.PuntoEnd(ref pEnd);
				if(et is EntityARC && ((EntityARC)et).entity.rad>0)
				{
					arcsp=((EntityARC)et).entity;
					obj.QuoteIngToUsc(pAppo,numFaccia,ref arcsp);
					if(CadArc.ArcThreePti(arcsp.sp,arcsp.dp,arcsp.ep,ref ar3d)>0)
					{
						GeoMath.GeoAngleArc(CAD_ANGLE.DEGREE,ar3d,ref qDel);
						if (qDel >= 10)
						{
							qInc = 0;
							while (qDel >= 10)
							{
								qInc += 10; qDel -= 10;
								CadPnt.PntAngArc(CAD_ANGLE.DEGREE, ar3d, qInc, ref pEnd);
								qArea += ((pEnd.x * pIni.y) - (pEnd.y * pIni.x));
								pIni = pEnd;
							}
						}
						else
						{
							// Arcs under 10 degrees use their stored mid point as the one
							// intermediate vertex.
							pEnd = arcsp.dp;
							qArea += ((pEnd.x * pIni.y) - (pEnd.y * pIni.x));
							pIni=pEnd;
						}
						pEnd=ar3d.ep;
					}
					else obj.QuoteIngToUsc(pAppo,numFaccia,ref pEnd);
				}
				else if(et is EntityLINE || et is EntityARC || et is EntityVERTEX)
				{
					obj.QuoteIngToUsc(pAppo,numFaccia,ref pEnd);
				}
				else if(et is EntityCONICA)
				{
					// A conic is treated like an arc built from its start, mid and end points,
					// then sampled in the same 10 degree steps.
					et.PuntoIni(ref arcsp.sp);
					et.PuntoEnd(ref arcsp.ep);
					arcsp.cp=((EntityCONICA)et).CenterPoint;
					arcsp.dp=((EntityCONICA)et).MidPoint;
					obj.QuoteIngToUsc(pAppo,numFaccia,ref arcsp);
					CadArc.ArcThreePti(arcsp.sp, arcsp.dp, arcsp.ep, ref ar3d);
					GeoMath.GeoAngleArc(CAD_ANGLE.DEGREE,ar3d,ref qDel);
					if (qDel >= 10)
					{
						qInc = 0;
						while (qDel >= 10)
						{
							qInc+=10;qDel-=10;
							CadPnt.PntAngArcConica(CAD_ANGLE.DEGREE,((EntityCONICA)et).entity,0,0,qInc,ref pEnd);
							qArea+=((pEnd.x*pIni.y)-(pEnd.y*pIni.x));
							pIni=pEnd;
						}
					}
					else
					{
						pEnd=arcsp.dp;
						qArea+=((pEnd.x*pIni.y)-(pEnd.y*pIni.x));
					}
					pIni=pEnd;
					pEnd=arcsp.ep;
				}
				// Closing chord from the last sampled point to the element's end. The sum closes
				// the polygon only if the last end equals the first start.
				qArea+=((pEnd.x*pIni.y)-(pEnd.y*pIni.x));
				pIni=pEnd;
			}
			qArea*=0.5;
			return qArea;
		}
		/// <summary>
		/// Set the rotation of a closed Polyline to sr
		/// (0 when the Area is positive, 1 otherwise), inverting it if needed.
		/// Return false if the Polyline is not closed
		/// </summary>
		internal bool Direction(short sr,double qEps,ref CommonSet obj)
		{
			// Uses only the start/end gap test, not the crossing test.
			bool b=IsClosed(qEps,CAD_PLANE.XYZ,false);if(!b)return b;
			// A positive area maps to 0 and any other value to 1; with the counterclockwise square
			// (area -1) and sr 0, the list is inverted.
			if((short)((Area(ref obj)>0)?0:1)!=sr) Inverte();
			return true;
		}
		/// <summary>
		/// Rotate the closed Polyline to start on its longest suitable element
		/// and split that element in two halves at the start and at the end
		/// </summary>
		internal bool Validate(double dAng,double dLength,double qEps,ref CommonSet obj)
		{
			if(!IsClosed(qEps,CAD_PLANE.XYZ,false)) return false;
			if(entityVertex.Count==1) return false;
			CAD_PNT3D pEmpty=new CAD_PNT3D();
			CAD_PNT2D pnt2d=new CAD_PNT2D();
			CAD_LINE3D l3d=new CAD_LINE3D();
			CAD_ARCSPACE arcsp=new CAD_ARCSPACE();
			CAD_ARC3D ar3d=new CAD_ARC3D();
			// When dLength exceeds ten tolerances, lines are preferred over arcs as the new start
			// element.
			bool bLong=dLength>qEps*10;
			// Elements shorter than dLength+qEps are not candidates. Only lines and arcs get a
			// nonzero length, so the chosen element is always one of them.
			double qLenMin=dLength+qEps;
			double qLenMax=0;
			Entity et=null;
			int i=0;
			int nIndex=-1;
			bool bMaxLin=false;
			double qLen=0;
			double qAng=0;
			double qAngIni=0;
			double qAngEnd=dAng*100;
			for (i = 0; i < entityVertex.Count; i++)
			{
				et=entityVertex[i];
				bool bLin=true;
				qLen=0;
				if(et is EntityARC && ((EntityARC)et).entity.rad>0)
				{
					arcsp=((EntityARC)et).entity;
					obj.QuoteIngToUsc(pEmpty,numFaccia,ref arcsp);
					if(CadArc.ArcThreePti(arcsp.sp,arcsp.dp,arcsp.ep,ref ar3d)==0) continue;
					if(i==0)
					{
						pnt2d.PntSet(ar3d.sp.x,ar3d.sp.y);
						// For arcs the direction angle is measured at the start point when first
						// and at the end point when last.
						GeoMath.GeoAngleArcPnt(CAD_ANGLE.DEGREE,ar3d,pnt2d,ref qAngIni);
						qAngEnd=qAngIni+dAng*100;
					}
					else if(i==entityVertex.Count-1)
					{
						pnt2d.PntSet(ar3d.ep.x,ar3d.ep.y);
						GeoMath.GeoAngleArcPnt(CAD_ANGLE.DEGREE,ar3d,pnt2d,ref qAngEnd);
					}
					bLin=false;
					qLen=GeoMath.GeoLengthArcSpace(ar3d);
				}
				else if(et is EntityLINE)
				{
					l3d=((EntityLINE)et).entity;
					obj.QuoteIngToUsc(pEmpty,numFaccia,ref l3d);
					GeoMath.GeoAngleLin(CAD_PLANE.XY,CAD_ANGLE.DEGREE,l3d,ref qAng);
					if(i==0)
					{
						qAngIni=qAng;
						qAngEnd=qAngIni+dAng*100;
					}
					else if(i==entityVertex.Count-1) qAngEnd=qAng;
					qLen=GeoMath.GeoLengthLin(CAD_PLANE.XYZ,l3d);
				}
				if(!(qLen<qLenMin))
				{
					// The first candidate wins by default. A longer one replaces it, except that
					// with bLong a longer arc cannot displace a line. Also with bLong, any line
					// displaces an arc regardless of length.
					if(nIndex<0 || (qLen>qLenMax && (!bLong || bLin || bMaxLin==bLin)) || (bLong && bLin && !bMaxLin))
					{
						qLenMax=qLen;
						nIndex=i;
						bMaxLin=bLin;
					}
				}
			}
			// Fails when the direction at the start and the direction at the end differ by less
			// than dAng degrees.
			if(Math.Abs(qAngEnd-qAngIni)<dAng) return false;
			if(nIndex<0) return false;
			// Rotating left nIndex times brings the chosen element to the front while keeping the
			// closed chain's order.
			for (i = 0; i < nIndex; i++)
			{
				et=entityVertex[0];
				entityVertex.RemoveAt(0);
				entityVertex.Add(et);
			}
			et=entityVertex[0];
			// The line is split at its midpoint. For (0,0)-(4,0), a copy (0,0)-(2,0) is appended
			// at the end and the front element becomes (2,0)-(4,0), so the chain now starts and
			// ends at (2,0).
			if(et is EntityLINE)
			{
				EntityLINE etLin=new EntityLINE((EntityLINE)et);
				l3d.p1.PntSet((etLin.entity.p2.x+etLin.entity.p1.x)*0.5,(etLin.entity.p2.y+etLin.entity.p1.y)*0.5,(etLin.entity.p2.z+etLin.entity.p1.z)*0.5);
				etLin.entity.p2=l3d.p1;
				entityVertex.Add(etLin);
				((EntityLINE)et).entity.p1=l3d.p1;
				entityVertex[0]=et;
			}
			else
			{
				// The arc is split at its stored mid point dp. New mid points are taken at a
				// quarter and three quarters of the arc length, so each half keeps three defining
				// points.
				EntityARC etArc=new EntityARC((EntityARC)et);
				arcsp=etArc.entity;
				double qArcLen=GeoMath.GeoLengthArcSpace(arcsp);
				CadPnt.PntDeltaArcSpace(arcsp,qArcLen*0.25,ref l3d.p1);
				CadPnt.PntDeltaArcSpace(arcsp,qArcLen*0.75,ref l3d.p2);
				etArc.entity.ep=arcsp.dp;
				etArc.entity.dp=l3d.p1;
				entityVertex.Add(etArc);
				((EntityARC)et).entity.sp=arcsp.dp;
				((EntityARC)et).entity.dp=l3d.p2;
				entityVertex[0]=et;
			}
			return true;
		}
		/// <summary>
		/// Compile Matrix of Points in Polyline
		/// </summary>
		internal override bool CompileMat(ref double[,] varLines)
		{
			// One row for the start point plus one per element. Columns hold a code, x, y and, for
			// arcs, the center x and y; z is dropped.
			if(!ReferenceEquals(entityVertex,null) && entityVertex.Count>0)
			{
				int i=1+entityVertex.Count;
				int j=5;
				varLines=new double[i,j];
				if(ReferenceEquals(varLines,null) || varLines.Rank!=2) return false;
				if(varLines.GetLength(0)!=i || varLines.GetLength(1)!=j) return false;
				CAD_PNT3D pAppo=new CAD_PNT3D();
				CAD_ARCSPACE arcsp=new CAD_ARCSPACE();
				CAD_ARC3D ar3d=new CAD_ARC3D();
				i=0;
				for (int ip = 0; ip < entityVertex.Count; ip++)
				{
					Entity et=entityVertex[ip];
					// Code 10 marks a straight end point; a fitted arc row uses 11 when sr is 0
					// and 12 otherwise.
					short t=10;
					if(ip==0)
					{
						et.PuntoIni(ref pAppo);
						varLines[i,0]=t;
						varLines[i,1]=pAppo.x;
						varLines[i,2]=pAppo.y;
						varLines[i,3]=0;
						varLines[i,4]=0;
						i++;
					}
					if (et is EntityARC && ((EntityARC)et).entity.rad > 0)
					{
						arcsp=((EntityARC)et).entity;
						if(CadArc.ArcThreePti(arcsp.sp,arcsp.dp,arcsp.ep,ref ar3d)>0)
						{
							t=(ar3d.sr==0)?(short)11:(short)12;
							varLines[i,0]=t;
							varLines[i,1]=ar3d.ep.x;
							varLines[i,2]=ar3d.ep.y;
							varLines[i,3]=ar3d.cp.x;
							varLines[i,4]=ar3d.cp.y;
						}
						else
						{
							et.PuntoEnd(ref pAppo);
							varLines[i,0]=t;
							varLines[i,1]=pAppo.x;
							varLines[i,2]=pAppo.y;
							varLines[i,3]=0;
							varLines[i,4]=0;
						}
					}
					else if(et is EntityLINE || et is EntityARC)
					{
						et.PuntoEnd(ref pAppo);
						varLines[i,0]=t;
						varLines[i,1]=pAppo.x;
						varLines[i,2]=pAppo.y;
						varLines[i,3]=0;
						varLines[i,4]=0;
					}
					else if(et is EntityCONICA)
					{
						et.PuntoEnd(ref pAppo);
						varLines[i,0]=t;
						varLines[i,1]=pAppo.x;
						varLines[i,2]=pAppo.y;
						varLines[i,3]=0;
						varLines[i,4]=0;
					}
					// The row index advances for every element, so row ip+1 always belongs to
					// element ip.
					i++;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Inversion Entity and Points
		/// </summary>
		internal override void Inverte()
		{
			if(ReferenceEquals(entityVertex,null) || entityVertex.Count==0) return;
			// Reversing the order and inverting each element swaps start and end while keeping the
			// chain continuous.
			entityVertex.Reverse();
			for (int i = 0; i < entityVertex.Count; i++)
			{
				entityVertex[i].Inverte();
			}
		}
		internal override void Move(CAD_PNT3D pnt)
		{
			if(ReferenceEquals(entityVertex,null) || entityVertex.Count==0) return;
			// Translates every element by pnt; the polyline keeps no points of its own.
			for (int i = 0; i < entityVertex.Count; i++) entityVertex[i].Move(pnt);
		}
		/// <summary>
		/// OverLoad
		/// Return a MaxMin Rectangle 3Dimension of PLine
		/// </summary>
		internal override CAD_RECT3D EntityToRect()
		{
			CAD_RECT3D rect3d=new CAD_RECT3D();
			if(ReferenceEquals(entityVertex,null) || entityVertex.Count==0) return rect3d;
			// bAnte is cleared after each pass, so the first element sets the rectangle and every
			// later one is merged into it.
			bool bAnte=true;
			for (int i = 0; i < entityVertex.Count; i++)
			{
				if(bAnte) rect3d=entityVertex[i].EntityToRect();
				else rect3d.RectAdd(entityVertex[i].EntityToRect());bAnte=false;
			}
			return rect3d;
		}
		internal override string ToString()
		{
			// The vertex count and start/end coordinates are appended only when there are
			// elements, each number formatted with 4 decimals.
			string str="POLY - "+base.ToString();
			if(!ReferenceEquals(entityVertex,null) && entityVertex.Count>0)
			{
				if(Is3D)str+=" - POLY3D";
				str+=" - th="+ CadType.FormattaQuota(thickness,4)+" - el="+CadType.FormattaQuota(elevation,4)+",";
				str+=" - v="+entityVertex.Count+",";
				CAD_PNT3D pnt3d=new CAD_PNT3D();
				PuntoIni(ref pnt3d);
				str+=" - s=["+CadType.FormattaQuota(pnt3d.x,4)+","+CadType.FormattaQuota(pnt3d.y,4)+","+CadType.FormattaQuota(pnt3d.z,4)+"] - e=[";
				PuntoEnd(ref pnt3d);
				str+=CadType.FormattaQuota(pnt3d.x,4)+","+CadType.FormattaQuota(pnt3d.y,4)+","+CadType.FormattaQuota(pnt3d.z,4)+"]";
			}
			return str;
		}
	}//CLASS
}
