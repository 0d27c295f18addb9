/*
 * Draws the footprint of a five-axis tool path onto a System.Drawing.Graphics surface. ReadCurve
 * loads one numbered curve from a .tab file into a header and a list of spline rows, and it must
 * run before DrawSpline, which walks those rows. Each row is drawn in one of two ways. Vertical
 * rows become setup marks joined by lines. Tilted rows become filled polygons, built from where
 * the tilted tool and head cross Z = 0 and then chained to the previous polygon. Spindle offsets
 * are read live from mGlobals through the 1-based AggregateRef, and tool sizes come from the
 * loaded header.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RalneVo.ElabSpline.v2;

namespace Bratelix.AutomaticBench.v2
{
	public class FiveAxisWork
	{

        /// <summary>
        /// Each offset property is read from corrector 0 on every access, not cached. AggregateRef
        /// is treated as 1-based, so AggregateRef 1 reads Spindle[0].
        /// </summary>
        private double Offset1 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].Offset1; }
        }
        private double Offset2 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].Offset2; }
        }
        private double Offset3 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].Offset3; }
        }
        private double Offset4 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].Offset4; }
        }
        private double Offset5 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].Offset5; }
        }
        /// <summary>
        /// Offset6 and Offset7 come from the spindle's CustParam slots 0 and 1 rather than from
        /// named offset fields.
        /// </summary>
        private double Offset6 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].CustParam[0]; }
        }
        private double Offset7 {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].CustParam[1]; }
        }
        private double OffsetB {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].OffsetB; }
        }
        private double OffsetC {
	        get { return mGlobals.WoodTech.ParCorrector[0].Spindle[AggregateRef - 1].OffsetC; }
        }
        /// <summary>
        /// Diameter, Length and ToolID return 0 while Header is still null, which is the case until
        /// the first ReadCurve.
        /// </summary>
        private double Diameter {
	        get {
		        if (Header != null) {
		        return _Header.Diameter;
		        }
	        return 0;
	        }
	    }
        private double Length {
	        get {
		        if (Header != null) {
		        return _Header.Length;
		        }
	        return 0;
	        }
	    }
        /// <summary>
        /// The tool id is kept as a double; every caller rounds it to int before passing it to the
        /// tool parameter lookups.
        /// </summary>
        private double ToolID {
	        get {
		        if (Header != null) {
		        return _Header.ToodID;
		        }
	        return 0;
	        }
	    }

	    public string FileName;
	    public RalneVo.Elaborator.v2.AreaMode Mode;
	    public RalneVo.MacTecno.v2.ExeField Field;

	    public double L;
	    public double H;
	    public double T;

	    /// <summary>
	    /// In the prismatic and aggregate branches of DrawSpline, OZ is added to each computed Z
	    /// before its sign is tested against zero.
	    /// </summary>
	    public double OX;
	    public double OY;
	    public double OZ;
	    public double StartX;
	    public double StartY;
        public double StartZ;
        /// <summary>
        /// This is a 1-based spindle index used by every Offset property.
        /// </summary>
        public int AggregateRef;

	    /// <summary>
	    /// ReadCurve sets this even when the read fails, so it names the last curve requested, not
	    /// the last one loaded.
	    /// </summary>
	    private int _curveId;
	    public int CurveId {
	        get { return _curveId; }
	    }
	    private RalneVo.Elaborator.v2.Header5Axis _Header;
	    public RalneVo.Elaborator.v2.Header5Axis Header {
	        get { return _Header; }
	    }
	    /// <summary>
	    /// The list stays null until the first ReadCurve, and afterwards it is never null.
	    /// DrawSpline casts every element to RowIsoProfile.
	    /// </summary>
	    private ArrayList _Spline;
	    public ArrayList Spline {
	        get { return _Spline; }
	    }



        /// <summary>
        /// The path is built from the product folder, the Tab5Axis subfolder and the program name
        /// without extension, followed by "_N_" and the curve number. For example, FileName
        /// "part.prg" and Gint1 3 give ProductFolder + "\Tab5Axis\part_N_3.tab".
        /// </summary>
        private string GetTabFileName(int Gint1)
        {
	        string out_Txt=System.IO.Path.GetFileNameWithoutExtension(FileName);
	        out_Txt+=("_N_");
	        out_Txt=mGlobals.ProductFolder+"\\Tab5Axis\\"+out_Txt+Gint1.ToString().Trim()+".tab";
	        return out_Txt;
	    }

        /// <summary>
        /// A fresh header replaces the old one before reading, so after a failed read Diameter,
        /// Length and ToolID come from that new header and not from the previous curve. Because
        /// &amp;&amp; short-circuits, the spline frame is read only if ReadHeader succeeded,
        /// covering rows 0 to MatrixRows.
        /// </summary>
        public void ReadCurve(int GInt1)
        {
	        _curveId=GInt1;
	        _Header=new RalneVo.Elaborator.v2.Header5Axis();
	        ArrayList SplineTmp=new ArrayList();
	        string TmpTabFileName=GetTabFileName(GInt1);
	        // _Spline is replaced only when both the header and the spline frame are read; if
	        // either read fails, it is left empty.
	        if ( _Header.ReadHeader(TmpTabFileName)==true && _Header.ReadSplineFWFrame(TmpTabFileName, 0, _Header.MatrixRows,SplineTmp)==true)_Spline=SplineTmp;
	        else _Spline=new ArrayList();
	    }

        /// <summary>
        /// Rows are drawn in Spline order. State carried between rows, the last accepted point ZP
        /// and the previous polygon OldPoints, lets consecutive rows be joined, so rows must not be
        /// reordered. The pen, sized from the tool diameter plus twice millDistance, is disposed at
        /// the end.
        /// </summary>
        public void DrawSpline(ref System.Drawing.Graphics g, double millDistance, bool Prismatic, double BetaAggregate = 0)
        {
            // ZPositive records whether the previous vertical row was accepted. If so, ZP holds
            // its position and the next vertical row draws a line from it.
            bool ZPositive=false;
	        RalneVo.TorriNia.Point3D ZP = default(RalneVo.TorriNia.Point3D);
            System.Drawing.Pen myPen;
	        double BetaRadians;
	        // The larger of the two tool length parameters is used as the depth threshold for
	        // vertical rows.
	        double toolLengthUsed = mWoodConnection.GetToolMultiParameter((int)Math.Round(ToolID), "toolLengthUsed");
	        double ToolLength = mWoodConnection.GetToolMultiParameter((int)Math.Round(ToolID), "toolLength");
	        if ( ToolLength>toolLengthUsed)toolLengthUsed=ToolLength;
	        myPen=new System.Drawing.Pen(System.Drawing.Color.Black);
	        // The pen width covers the tool plus a margin on both sides. For example, Diameter 10
	        // and millDistance 1 give a width of 12.
	        myPen.Width=(float)(Diameter)+(float)(millDistance*2);
	        // OldPoints holds the previous tilted polygon, in the same order as the new one, so
	        // the two can be bridged. Vertical rows reset it to null.
	        List<System.Drawing.PointF> OldPoints=null;
	        foreach ( RowIsoProfile Sp in Spline)
	        {
	            if (Prismatic)
	            {
	                  // A row with B equal to 0 is handled as vertical: it draws a setup mark when
	                  // accepted and a line from the last accepted point.
	                  if (Sp.B==0)
	                  {
	                      //InizializzaPathTemporaneo
	                      OldPoints=null;
		                  if ( ZPositive==false)
		                  {
			                  // A row is accepted when its Z plus OZ does not exceed the used tool
			                  // length. For example, Z 20, OZ 30 and toolLengthUsed 60 give -10,
			                  // so the row is accepted.
			                  if ( Sp.PointXYZ.Z+OZ-toolLengthUsed<=0)
			                  {
				                  ZPositive=true;
				                  mMain.DisegnaSetup(g,myPen,(int)Math.Round(ToolID),Sp.PointXYZ.X,Sp.PointXYZ.Y);
				                  ZP=Sp.PointXYZ;
			                  }
		                  }
		                  else
		                  {
                              // The line is drawn before testing the current row, so it reaches
                              // the current point even when that row is rejected. ZPositive then
                              // turns false, and no further line starts until another row is
                              // accepted.
                              mMain.DisegnaLinea(g, myPen, (int)Math.Round(ToolID), ZP.X, ZP.Y, Sp.PointXYZ.X,Sp.PointXYZ.Y);
			                  if ( Sp.PointXYZ.Z+OZ-toolLengthUsed<=0)
			                  {
				                  ZPositive=true;
				                  mMain.DisegnaSetup(g,myPen,(int)Math.Round(ToolID),Sp.PointXYZ.X,Sp.PointXYZ.Y);
				                  ZP=Sp.PointXYZ;
			                  }
			                  else ZPositive=false;
		                  }
	                  } else
	                  {
		                  // ZPositive is cleared so that a vertical row following a tilted one
		                  // starts a new chain of lines instead of linking back to an older ZP.
		                  ZPositive=false;
		                  double i = 0, j = 0,k=0;
		                  // The row's A and B, together with the prism angle Offset2, are turned
		                  // into an in-plane angle i and a tilt j.
		                  GetAlfaBetaFromPrisma(Sp.A,Sp.B,Offset2,ref i,ref j);
		                  List<System.Drawing.PointF> NewPointsXZ=new List<System.Drawing.PointF>();
		                  double YOfst=Offset4;
		                  // k is twice Offset6 and only scales the extra shift applied when the
		                  // tilt exceeds 90 degrees.
		                  k=Offset6*2;
		                  double XOfst = Offset3;
		                  // Three profile points are tilted by -j in the XZ plane and lifted by
		                  // OZ. Point n is the tool's edge at half the diameter, point 1 sits at
		                  // the tool length, and point 2 sits at the tool length plus Offset3,
		                  // both offset sideways by Offset4.
		                  double X0=Diameter/2;
		                  double Xn = X0, Yn = 0, Zn = 0;
		                  mGlobals.MatriceRotazione(ref Xn,ref Yn,ref Zn,0,-j,0);
		                  Zn += OZ;
		                  double X1 = YOfst, Y1 = 0, Z1 = Length;
		                  mGlobals.MatriceRotazione(ref X1,ref Y1,ref Z1,0,-j,0);
		                  Z1 += OZ;
		                  double X2 = YOfst, Y2 = 0, Z2 = Length+XOfst;
		                  mGlobals.MatriceRotazione(ref X2,ref Y2,ref Z2,0,-j,0);
		                  Z2 += OZ;
		                  // The five branches below cover every sign combination in which at least
		                  // one point is below zero, and each one adds exactly four points. When
		                  // all three points are at or above zero, nothing is drawn and OldPoints
		                  // keeps the earlier polygon. On bool operands, | and & evaluate both
		                  // sides but give the same result as || and &&.
		                  if ( Zn<0 |Z1<0 |Z2<0) {
			                  // The edge point is below zero while point 1 is not. The first pair
			                  // of points marks where the line from (0, OZ) through the edge
			                  // crosses Z = 0.
			                  if ( Zn<0 &Z1>=0) {
				                  System.Drawing.PointF PO=new System.Drawing.PointF(0,(float)OZ);
                                  System.Drawing.PointF P1 = new System.Drawing.PointF((float)Xn, (float)Zn);
                                  System.Drawing.PointF PSP=new System.Drawing.PointF(0,0);
                                  System.Drawing.PointF P90 = new System.Drawing.PointF(100, 0);
                                  // The fixed segment from (0,0) to (100,0) stands for the line Z
                                  // = 0. The helper treats both inputs as infinite lines, so
                                  // crossings outside either segment are still returned.
                                  System.Drawing.PointF intersect=mGetLineeIntersection(PO,P1,PSP,P90);
				                  double ECC=PointFDistance(intersect,new System.Drawing.PointF((float)Xn,(float)Zn));
				                  double HS=Diameter;
				                  // When the crossing lies closer to the edge than the radius, HS
				                  // becomes the chord width instead of the full diameter. For
				                  // example, X0 5 and ECC 2 give ECC1 3 and HS sqrt(25 - 9) = 4.
				                  if ( ECC<X0) {
					                  double ECC1=X0-ECC;
					                  HS=Math.Sqrt(Math.Pow(X0,2)-Math.Pow(ECC1,2));
				                  }
				                  else if ( ECC>Diameter) {
					                  // When the crossing is more than a diameter away from the
					                  // edge point, its X is replaced by the mirrored edge X.
					                  intersect.X=(float)-Xn;
									}
					              NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X+millDistance),(float)(HS/2+millDistance)));
					              NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X+millDistance),(float)(-HS/2-millDistance)));
									PO=new System.Drawing.PointF((float)Xn,(float)Zn);
                                    System.Drawing.PointF P3 = new System.Drawing.PointF((float)X2, (float)Z2);
									PSP=new System.Drawing.PointF(0,0);
                                    System.Drawing.PointF P9 = new System.Drawing.PointF(100, 0);
									intersect=mGetLineeIntersection(PO,P3,PSP,P9);
									// The second pair marks where the line from the edge point to
									// point 2 crosses Z = 0, with a half-width of only
									// millDistance.
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-millDistance),(float)(-(millDistance))));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-millDistance),(float)(+millDistance)));
			                  }
			                  else if ( Zn<0 &Z1<0 &Z2>=0) {
				                  System.Drawing.PointF PO=new System.Drawing.PointF(0,(float)OZ);
                                  System.Drawing.PointF P1 = new System.Drawing.PointF((float)Xn, (float)Zn);
                                  System.Drawing.PointF PSP=new System.Drawing.PointF(0,0);
                                  System.Drawing.PointF P90 = new System.Drawing.PointF(100, 0);
                                  System.Drawing.PointF intersect=mGetLineeIntersection(PO,P1,PSP,P90);
                                  double ECC=PointFDistance(intersect,new System.Drawing.PointF((float)Xn,(float)Zn));
				                  double HS=Diameter;
				                  if ( ECC>Diameter) {
					                  intersect.X=(float)-Xn;
					              }
					              NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X+millDistance),(float)(HS/2+millDistance)));
					              NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X+millDistance),(float)(-HS/2-millDistance)));
									PO=new System.Drawing.PointF((float)X1,(float)Z1);
                                    System.Drawing.PointF P3 = new System.Drawing.PointF((float)X2, (float)Z2);
									PSP=new System.Drawing.PointF(0,0);
                                    System.Drawing.PointF P9 = new System.Drawing.PointF(100, 0);
									intersect=mGetLineeIntersection(PO,P3,PSP,P9);
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-millDistance),(float)(-(YOfst+millDistance))));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-millDistance),(float)(YOfst+millDistance)));
			                  }
			                  else if ( Zn>=0 &Z1<0) {
                                  System.Drawing.PointF PO = new System.Drawing.PointF((float)Xn, (float)Zn);
                                  System.Drawing.PointF P3 = new System.Drawing.PointF((float)X1, (float)Z1);
                                  System.Drawing.PointF PSP=new System.Drawing.PointF(0,0);
                                  System.Drawing.PointF P9 = new System.Drawing.PointF(100, 0);
                                  System.Drawing.PointF intersect=mGetLineeIntersection(PO,P3,PSP,P9);
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(millDistance)));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(-(millDistance))));
                                    // Below a 90-degree tilt the wide pair sits at X1 rounded to a
                                    // whole number, through the implicit Point to PointF
                                    // conversion. Beyond 90 degrees it is moved by mGlobals.CSD of
                                    // the excess angle times k.
                                    if (Math.Abs(j) < 90)
									{
                                        System.Drawing.Point pp=new System.Drawing.Point((int)Math.Round(X1), 0);
                                        intersect = pp;

									}
									else intersect=new System.Drawing.PointF((float)(X1+ mGlobals.CSD(Math.Abs(j)-90)*k),0);
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(-YOfst-(millDistance))));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(YOfst+(millDistance))));
			                  } else if ( Zn>=0 &Z2<0)
			                  {
                                  System.Drawing.PointF PO = new System.Drawing.PointF((float)X1, (float)Z1);
                                  System.Drawing.PointF P3 = new System.Drawing.PointF((float)X2, (float)Z2);
                                  System.Drawing.PointF PSP=new System.Drawing.PointF(0,0);
                                  System.Drawing.PointF P9 = new System.Drawing.PointF(100, 0);
                                  System.Drawing.PointF intersect=mGetLineeIntersection(PO,P3,PSP,P9);
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(millDistance)));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(-(millDistance))));
                                    if (Math.Abs(j) < 90)
									{
                                        System.Drawing.Point pp=new System.Drawing.Point((int)Math.Round(X2), 0);
                                        intersect = pp;
									}
									else intersect=new System.Drawing.PointF((float)(X2+ mGlobals.CSD(Math.Abs(j)-90)*k),0);
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(-YOfst-(millDistance))));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(YOfst+(millDistance))));
			                  } else if ( Zn<0 &Z2<0 ) {
				                  System.Drawing.PointF PO=new System.Drawing.PointF(0,(float)OZ);
                                  System.Drawing.PointF P1 = new System.Drawing.PointF((float)Xn, (float)Zn);
                                  System.Drawing.PointF PSP=new System.Drawing.PointF(0,0);
                                  System.Drawing.PointF P90 = new System.Drawing.PointF(100, 0);
                                  System.Drawing.PointF intersect=mGetLineeIntersection(PO,P1,PSP,P90);
                                  double ECC=PointFDistance(intersect,new System.Drawing.PointF((float)Xn,(float)Zn));
				                  double HS=Diameter;
				                  if ( ECC>Diameter) {
					                  intersect.X=(float)-Xn;
					              }
					              NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X+millDistance),(float)(HS/2+millDistance)));
					              NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X+millDistance),(float)(-HS/2-millDistance)));
                                    if (Math.Abs(j) < 90)
									{
                                        System.Drawing.Point pp=new System.Drawing.Point((int)Math.Round(X1), 0);
                                        intersect = pp;
									}
									else intersect=new System.Drawing.PointF((float)(X1+ mGlobals.CSD(Math.Abs(j)-90)*k),0);
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(-YOfst-(millDistance))));
									NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-(millDistance)),(float)(YOfst+(millDistance))));
			                  }
			                  // Each XZ-plane point is turned by i through MatriceRotazione, moved
			                  // to the row's X and Y, and passed through mGlobals.mXPos and mYPos
			                  // before drawing.
			                  List<System.Drawing.PointF> NewPoints=new List<System.Drawing.PointF>();
			                  foreach ( System.Drawing.PointF P in NewPointsXZ)
			                  {
				                  Xn=P.X;
				                  Yn=P.Y;
				                  Zn=0;
				                  mGlobals.MatriceRotazione(ref Xn,ref Yn,ref Zn,i,0,0);
				                  NewPoints.Add(new System.Drawing.PointF((float)(mGlobals.mXPos(Xn+Sp.PointXYZ.X)),(float)(mGlobals.mYPos(Yn+Sp.PointXYZ.Y))));
				              }
				              NewPointsXZ=NewPoints;
				              // When a previous polygon exists, a four-point bridge between it and
				              // the new one fills the area swept between the two rows. Only
				              // indices 0 to 3 are read, and every prismatic polygon has exactly
				              // four points.
				              if ( OldPoints!=null) {
                                  double dist1 = PointFDistance(OldPoints[0], NewPointsXZ[1]);
                                  double dist2 = PointFDistance(OldPoints[1], NewPointsXZ[0]);
                                  double dist3 = PointFDistance(OldPoints[2], NewPointsXZ[3]);
                                  double dist4 = PointFDistance(OldPoints[3], NewPointsXZ[2]);
					              List<System.Drawing.PointF> totPoints=new List<System.Drawing.PointF>();
					              // For each side, the pair of corners lying farther apart is
					              // chosen, which gives the outer outline of the swept area.
					              if ( dist1>dist2) {
						              totPoints.Add(OldPoints[0]);
						              totPoints.Add(NewPointsXZ[1]);
					              } else {
						              totPoints.Add(OldPoints[1]);
						              totPoints.Add(NewPointsXZ[0]);
					              }
					              if ( dist3>dist4) {
						              totPoints.Add(NewPointsXZ[3]);
						              totPoints.Add(OldPoints[2]);
					              } else {
						              totPoints.Add(NewPointsXZ[2]);
						              totPoints.Add(OldPoints[3]);
					              }
					              DisegnaPoligono(g,myPen,totPoints.ToArray());

				              }
				              OldPoints=NewPointsXZ;
				              // The current polygon is filled after the bridge and kept as
				              // OldPoints for the next tilted row.
				              DisegnaPoligono(g,myPen,NewPointsXZ.ToArray());
				              NewPointsXZ=null;
		                  }
	                  }
	            }
	            else
	            {
	                 // Non-prismatic rows with no aggregate tilt are drawn as vertical chains,
	                 // like B equal to 0 above.
	                 if ( BetaAggregate==0)
	                 {
	                     OldPoints=null;
		                 if ( ZPositive==false)
		                 {
			                 // Unlike the prismatic test, OZ is not added here. The row is
			                 // accepted when Z is no lower than minus the used tool length, for
			                 // example Z -40 with a length of 60.
			                 if ( Sp.PointXYZ.Z>=-toolLengthUsed)
			                 {
				                 ZPositive=true;
				                 mMain.DisegnaSetup(g,myPen,(int)Math.Round(ToolID),Sp.PointXYZ.X,Sp.PointXYZ.Y);
				                 ZP=Sp.PointXYZ;
			                 }
		                 }
		                 else
		                 {
                             mMain.DisegnaLinea(g, myPen, (int)Math.Round(ToolID), ZP.X, ZP.Y, Sp.PointXYZ.X,Sp.PointXYZ.Y);
			                 if ( Sp.PointXYZ.Z>=-toolLengthUsed)
			                 {
				                 ZPositive=true;
				                 mMain.DisegnaSetup(g,myPen,(int)Math.Round(ToolID),Sp.PointXYZ.X,Sp.PointXYZ.Y);
				                 ZP=Sp.PointXYZ;
			                 } else ZPositive=false;
		                 }
	                 }
	                 else
	                 {
		                 ZPositive=false;
		                 // The in-plane angle is the row's A minus OffsetC of Spindle[0]. This
		                 // fixed index is independent of AggregateRef.
		                 double i=Sp.A -mGlobals.WoodTech.GetParCorrector(0).Spindle[0].OffsetC;
		                 double j=BetaAggregate;
		                 List<System.Drawing.PointF> NewPointsXZ=new List<System.Drawing.PointF>();
		                 double YOfst=Offset4;
		                 double k=Offset6*2;
		                 double XOfst = Offset3;
		                 double Xn = 0, Yn = 0, Zn = 0;
		                 // Tool geometry for the aggregate comes from the tool tables by tool id
		                 // rather than from the spindle offsets.
		                 double correctorX=mWoodConnection.GetToolMultiParameter((int)Math.Round(ToolID),"correctorX");
		                 double toolLength=mWoodConnection.GetToolMultiParameter((int)Math.Round(ToolID),"toolLength");
		                 double offsetZ=mWoodConnection.GetToolParameter((int)Math.Round(ToolID),"offsetZ");
		                 double correctorZAria=mWoodConnection.GetToolParameter((int)Math.Round(ToolID),"correctorZAria");
		                 double ingXHead=mWoodConnection.GetToolParameter((int)Math.Round(ToolID),"ingXHead");
		                 double ingYHead=mWoodConnection.GetToolParameter((int)Math.Round(ToolID),"ingYHead");
		                 // The tool edge at minus half the diameter, raised by correctorX plus
		                 // toolLength, is tilted by -BetaAggregate and lifted by OZ and the row's
		                 // Z.
		                 double X0=Diameter/2;
		                 Xn=-X0;
		                 Yn = 0;
		                 Zn = correctorX+toolLength;
		                 mGlobals.MatriceRotazione(ref Xn,ref Yn,ref Zn,0,-j,0);
		                 Zn += OZ+Sp.PointXYZ.Z;
							
						 // The head position X2, Z2 is computed from sine and cosine of the tilt
						 // in radians. Z2 is lowered by correctorZAria, then lifted by OZ and the
						 // row's Z.
						 BetaRadians=j*Math.PI/180;
						 double bz=(correctorX+toolLength)*Math.Cos(BetaRadians);
						 double bx=(correctorX+toolLength)*Math.Sin(BetaRadians);
						 double X2 = -bx, Y2 = 0, Z2=bz-correctorZAria;
						 Z2 += OZ+Sp.PointXYZ.Z;
		                 // The tool and head tests are independent, so the polygon may have four
		                 // points (tool only or head only) or eight points (both).
		                 if ( Zn<0 |Z2<0) {
			                 if ( Zn<0) {
                                 double HS = Diameter;
                                 System.Drawing.PointF PO = new System.Drawing.PointF(0, (float)(OZ + Sp.PointXYZ.Z));
                                 System.Drawing.PointF P1 = new System.Drawing.PointF((float)Xn, (float)Zn);
                                 System.Drawing.PointF PSP = new System.Drawing.PointF(0, 0);
                                 System.Drawing.PointF P90 = new System.Drawing.PointF(100, 0);
                                 System.Drawing.PointF intersect = mGetLineeIntersection(PO, P1, PSP, P90);
				                 // ECC is measured from the crossing to (0, Zn), not to the tilted
				                 // edge point as in the prismatic branch.
				                 double ECC = PointFDistance(intersect,new System.Drawing.PointF(0,(float)Zn));
				                 if ( ECC<X0) {
					                 double ECC1=X0-ECC;
					                 HS=Math.Sqrt(Math.Pow(X0,2)-Math.Pow(ECC1,2));
				                 }
				                 else if ( ECC>Diameter) {
					                 intersect.X=(float)-Xn;
									}
					             // The first pair sits at X = millDistance, so the tool outline
					             // starts at the row's own position.
					             NewPointsXZ.Add(new System.Drawing.PointF((float)millDistance,(float)(HS/2+millDistance)));
					             NewPointsXZ.Add(new System.Drawing.PointF((float)millDistance,(float)(-HS/2-millDistance)));
					             NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-millDistance),(float)(-(millDistance))));
					             NewPointsXZ.Add(new System.Drawing.PointF((float)(-intersect.X-millDistance),(float)(+millDistance)));
			                 }
			                 if ( Z2<0) {
					             // The head adds a rectangle ingXHead by ingYHead centred at (X2,
					             // 0). For example, ingXHead 100, ingYHead 60 and X2 -20 give X
					             // from -70 to 30 and Y from -30 to 30.
					             NewPointsXZ.Add(new System.Drawing.PointF((float)(-ingXHead/2+X2),(float)(ingYHead/2)));
					             NewPointsXZ.Add(new System.Drawing.PointF((float)(-ingXHead/2+X2),(float)(-ingYHead/2)));
					             NewPointsXZ.Add(new System.Drawing.PointF((float)(ingXHead/2+X2),(float)(-ingYHead/2)));
					             NewPointsXZ.Add(new System.Drawing.PointF((float)(ingXHead/2+X2),(float)(ingYHead/2)));
			                 }
			                 List<System.Drawing.PointF> NewPoints=new List<System.Drawing.PointF>();
			                 foreach ( System.Drawing.PointF P in NewPointsXZ)
			                 {
				                 Xn=P.X;
				                 Yn=P.Y;
				                 Zn=0;
				                 mGlobals.MatriceRotazione(ref Xn,ref Yn,ref Zn,i,0,0);
				                 NewPoints.Add(new System.Drawing.PointF((float)(mGlobals.mXPos(Xn+Sp.PointXYZ.X)),(float)(mGlobals.mYPos(Yn+Sp.PointXYZ.Y))));
				             }
				             NewPointsXZ=NewPoints;
				             // The bridge uses only the first four points of each polygon. These
				             // are the tool outline when the tool was below zero, otherwise the
				             // head rectangle.
				             if ( OldPoints!=null) {
                                 double dist1 = PointFDistance(OldPoints[0], NewPointsXZ[1]);
                                 double dist2 = PointFDistance(OldPoints[1], NewPointsXZ[0]);
                                 double dist3 = PointFDistance(OldPoints[2], NewPointsXZ[3]);
                                 double dist4 = PointFDistance(OldPoints[3], NewPointsXZ[2]);
					             List<System.Drawing.PointF> totPoints=new List<System.Drawing.PointF>();
					             if ( dist1>dist2) {
						             totPoints.Add(OldPoints[0]);
						             totPoints.Add(NewPointsXZ[1]);
					             } else {
						             totPoints.Add(OldPoints[1]);
						             totPoints.Add(NewPointsXZ[0]);
					             }
					             if ( dist3>dist4) {
						             totPoints.Add(NewPointsXZ[3]);
						             totPoints.Add(OldPoints[2]);
					             } else {
						             totPoints.Add(NewPointsXZ[2]);
						             totPoints.Add(OldPoints[3]);
					             }
					             DisegnaPoligono(g,myPen,totPoints.ToArray());
				             }
				             OldPoints=NewPointsXZ;
				             DisegnaPoligono(g,myPen,NewPointsXZ.ToArray());
				             NewPointsXZ=null;
		                 }
	                 }
	            }
	        }
	        myPen.Dispose();
        }

        /// <summary>
        /// This returns the Euclidean distance, computed in double.
        /// </summary>
        private double PointFDistance(System.Drawing.PointF p1, System.Drawing.PointF p2)
        {
            return Math.Sqrt(Math.Pow((double)(p1.X - p2.X), 2) + Math.Pow((double)(p1.Y - p2.Y), 2));
        }

        /// <summary>
        /// This intersects the infinite lines through point1-point2 and point3-point4, using the
        /// parametric factor uA along the first line.
        /// </summary>
        private System.Drawing.PointF mGetLineeIntersection(System.Drawing.PointF point1, System.Drawing.PointF point2, System.Drawing.PointF point3, System.Drawing.PointF point4)
        {
            // av is zero when the lines are parallel or when either pair of points coincides.
            double av=(point4.Y - point3.Y) * (point2.X - point1.X) - (point4.X - point3.X) * (point2.Y - point1.Y);
            double uA=((point4.X - point3.X) * (point1.Y - point3.Y) - (point4.Y - point3.Y) * (point1.X - point3.X));
            double uB=((point2.X - point1.X) * (point1.Y - point3.Y) - (point2.Y - point1.Y) * (point1.X - point3.X));
            // For parallel lines, the code returns point2 if it equals point3, or point4 if it
            // equals point1, and otherwise returns (0,0).
            if (av == 0)
            {
                // coincidental points...
                if ((point2.X == point3.X & point2.Y == point3.Y))
                {
                    return point2;
                }
                if ((point4.X == point1.X & point4.Y == point1.Y))
                {
                    return point4;
                }
                return new System.Drawing.PointF();
            }
            else
            {
                uA /= av;
                uB /= av;
                // For example, a line from (0,10) to (4,-10) against (0,0)-(100,0) gives av 2000
                // and uA 1000 / 2000 = 0.5, so the result is (2,0).
                return new System.Drawing.PointF() { X = (float)(point1.X + (uA * (point2.X - point1.X))), Y = (float)(point1.Y + (uA * (point2.Y - point1.Y))) };
            }
        }

        /// <summary>
        /// The polygon is filled with a solid brush in the pen's color. The pen's width does not
        /// affect the fill.
        /// </summary>
        public void DisegnaPoligono(System.Drawing.Graphics g, System.Drawing.Pen myPen, System.Drawing.PointF[] points)
        {
            System.Drawing.SolidBrush mySolidBrush = new System.Drawing.SolidBrush(myPen.Color);
            g.FillPolygon(mySolidBrush, points);
            mySolidBrush.Dispose();
        }

        /// <summary>
        /// This turns a prism head's C and A angles into a programmed in-plane angle and tilt. The
        /// caller passes the row's A as CAngle and the row's B as AAngle.
        /// </summary>
        private void GetAlfaBetaFromPrisma(double CAngle, double AAngle, double PrismaAngle, ref double AlfaProgrammed, ref double BetaProgrammed)
        {
            // A vector of length 100 pointing down -Z is tilted by the prism angle, turned by
            // AAngle, tilted back and turned by CAngle.
            double Xn = 0, Yn = 0, Zn = -100;
            mGlobals.MatriceRotazione(ref Xn, ref Yn, ref Zn, 0, -(90 - PrismaAngle), 0);
            mGlobals.MatriceRotazione(ref Xn, ref Yn, ref Zn, 90, AAngle, -90);
            mGlobals.MatriceRotazione(ref Xn, ref Yn, ref Zn, 0, 90 - PrismaAngle, CAngle);
            // Both results are rounded to three decimals. Dividing Zn by the starting length of
            // 100 makes it a ratio before it is passed to mGlobals.ASN.
            AlfaProgrammed = Math.Round(mGlobals.mGetAngle(Xn, Yn), 3);
            BetaProgrammed = Math.Round(mGlobals.ASN(Zn / 100), 3);
            // When the vector ends up pointing upward (Zn above zero), the tilt is pushed past 90
            // degrees and negated. For example, 30 becomes 120 and then -120, and -30 becomes -120
            // and then 120.
            if (Zn > 0)
            {
                if (BetaProgrammed < 0) BetaProgrammed = BetaProgrammed - 90;
                else BetaProgrammed = BetaProgrammed + 90;
                BetaProgrammed = -BetaProgrammed;
            }
        }

	}
}
