/*
 * Converts a list of machining records for one panel into an HPGL drawing file for a laser,
 * through an HpglDocument opened on the laser file. ConvertMxPezzoToHpgl reads the records in
 * order. A CodOp 1 header sets panel size, scale, offsets, mirror and tool set, and may draw
 * suction pods and the panel outline. Face-1 drill, milling and saw records are then drawn as
 * marks or as pen moves, and a CodOp 32000 record closes the file. Tool radii come from the outfit
 * collection, the technology correctors and the tool hash shared by the drawing methods, while
 * separate private methods rebuild milling profiles with radius compensation through CadCorr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Runtime.InteropServices;
using RalneVo.CadGeos.v2;
using RalneVo.Elaborator.v2;
using RalneVo.TorriNia;
using RalneVo.Tecno.v2;
using RalneVo.WorkBed.v2;

namespace RalneVo.WSC.v2
{
	public class HpglConverter
	{
		private const int INTERSEZIONE=0;
		private const int RF_RACCORDO=1;
		private const int NON_LAVORO=-5;
		/// <summary>
		/// Segment type code in column 0 of the profile arrays; WritePods also uses it as a factor
		/// of ten when turning coordinates into integer rectangles.
		/// </summary>
		private const int RF_LINEARE=10;
		/// <summary>
		/// Arc type code for profile rows whose record has Linea equal to 1; RF_CIRC_AO is used for
		/// the other direction.
		/// </summary>
		private const int RF_CIRC_OR=11;
		private const int RF_CIRC_AO=12;
		private const int PUNTI_COINC23=-3;
		private const int NULLO=-2;
		/// <summary>
		/// Six columns per profile row: type, X, Y, Z, and arc centre X and Y. GetProfilo builds
		/// this layout and SetProfilo reads it by literal index.
		/// </summary>
		private const int COL_COUNT_IN=6;
		private const int COL_TYPE=0;		//tipo linea di input Piccola o Grande
		private const int COL_X=1;
		private const int COL_Y=2;
		private const int COL_Z=3;
		private const int COL_CX=4;
		private const int COL_CY=5;

		// parTecnologici
		private TecParameter _parTech;
		// raccolta utensili e correttori
		private OutfitCollection _ofColl;
		
		/// <summary>
		/// Keyed by trimmed tool name. Each value is cast to Tool and its "diameter" entry to a
		/// double array, and the first element halved gives the radius drawn.
		/// </summary>
		private Hashtable _dbToolHash;
		
		/// <summary>
		/// Supplies the default bench position and the active list that is checked before pods are
		/// drawn.
		/// </summary>
		private CncBoard _cnc;

		/// <summary>
		/// Native entry point; the private overload below converts the argument types for callers.
		/// </summary>
		[DllImport("raggio32.dll",EntryPoint="CorRadius")]
		private static extern long CorRadius(double rf,double eps,short tp1,out double xp1,out double yp1,double xc1,double yc1, short tp2,out double xp2,out double yp2,double xc2,double yc2,out double xp3,out double yp3,out short tpn, out double xpn,out double ypn,out double xcn,out double ycn);
		/// <summary>
		/// Widens the float inputs to double and narrows the int type codes to short for the native
		/// call, then copies tpn back to int and casts the long result to int.
		/// </summary>
		private static int CorRadius(float rf,float eps, int tp1, out double xp1,out double yp1,double xc1,double yc1, int tp2, out double xp2,out double yp2,double xc2,double yc2,out double xp3,out double yp3,out int tpn, out double xpn,out double ypn,out double xcn,out double ycn)
		{
			short tpnsh;
			int ret=(int)CorRadius((double)rf,(double)eps,(short)tp1,out xp1,out yp1,xc1,yc1, (short)tp2,out xp2,out yp2,xc2,yc2,out xp3,out yp3,out tpnsh, out xpn,out ypn,out xcn,out ycn);
			tpn=tpnsh;
			return ret;
		}
		
		/// <summary>
		/// Costruttore
		/// </summary>
		public HpglConverter(CncBoard cnc,TecParameter parTech,OutfitCollection ofColl,Hashtable dbToolHash)
		{
			_parTech=parTech;
			_ofColl=ofColl;
			_dbToolHash=dbToolHash;
			_cnc=cnc;
		}
		
		/// <summary>
		/// Converte un file MxPezzo in un file Hpgl con link aspirati e bordo pezzo
		/// </summary>
		public bool ConvertMxPezzoToHpgl(System.Collections.Generic.List<RecMxPezzoOut> mxPezzoOut, LaserSettings laserData)
		{
			// Uses the bench currently held by the CNC bench controller as the pod layout.
			return ConvertMxPezzoToHpgl(mxPezzoOut,laserData,this._cnc.BenchCtrl.GetBench());
		}

		/// <summary>
		/// Converte un file MxPezzo in un file Hpgl con link aspirati e bordo pezzo
		/// </summary>
		public bool ConvertMxPezzoToHpgl(System.Collections.Generic.List<RecMxPezzoOut> mxPezzoOut, LaserSettings laserData,BenchPosition posNorm)
		{
			// Returns false only when the output file cannot be opened; every other path returns
			// true.
			HpglDocument doc=new HpglDocument();

			// Open Output file
			if(doc.Open(laserData.LaserFile)==false){return false;}

			double tt=0;
			bool endProgram=false;
			bool markOperation=false;
			bool returnValue=true;

			doc.XScale=laserData.Xscale;
			doc.YScale=laserData.YScale;
			// The origin is fixed to top-left whatever the settings hold.
			doc.Origin=LaserSettings.SystemOrigin.HighLeft;
		
			// Process all record
            foreach (RecMxPezzoOut tempPezzo in mxPezzoOut)
			{
				// Records are handled in list order, so the CodOp 1 header must come before any
				// operation, because it sets the panel thickness, offsets, mirror and NumOutfit
				// that the drawing methods read. Codes not listed are ignored.
				switch(tempPezzo.CodOp)
				{
					case 1:
						doc.LenghtPanel=tempPezzo.qX;
						doc.WidthPanel=tempPezzo.qY;
						doc.ThicknessPanel=tempPezzo.qZ;
						// The listed RotMand values take the Z offset from BancoDxOffsetZ and all
						// others take it from BancoSxOffsetZ; either one is added to LaserOffsetZ
						// to form the base height tt.
						switch((short)tempPezzo.RotMand)
						{
							case 1:
							case 4:
							case 5:
							case 7:
							case 10:
							case 11:
							case 13:
							case 16:
							case 17:
							case 19:
							case 22:
							case 23:
							case 25:
							case 28:
							case 29:
							case 31:
							case 34:
							case 35:
							case 37:
							case 40:
							case 41:
							case 43:
							case 46:
							case 47:
							case 49:
							case 52:
							case 53:
							case 55:
							case 58:
							case 59:
							case 61:
							case 64:
							case 65:
							case 67:
							case 70:
							case 71:
								tt=laserData.LaserOffsetZ+laserData.BancoDxOffsetZ;
								break;
							default:
								tt=laserData.LaserOffsetZ+laserData.BancoSxOffsetZ;
								break;
						}
						// LasBist lasers get a single initialise command; other types select pen 1
						// and write default values.
						if(laserData.LaserType==GplIpc.Pwr_t_LaserType.LasBist)
						{
							doc.WriteInitialize();
						}
						else
						{
							doc.WritePenNumber(1);
							doc.WriteDefaultValue();
						}
						doc.WriteScale();
						doc.WriteOffset(laserData.OffsetX,laserData.OffsetY);
						doc.WritePanelThickness(tt);

						// Stampa ventose se richiesto
						double offx,offy;
						// Panel offsets and mirror must be stored before WritePods, which builds
						// its cut area from them.
						CalculatePanelOffset(tempPezzo,out offx,out offy);
						doc.OffsetXPanel=offx;
						doc.OffsetYPanel=offy;

						// The integer value of Mirror is used elsewhere as a sign factor on X
						// coordinates, and is compared with NoMirror in WritePods.
						doc.Mirror=(AreaMode)(short)tempPezzo.Linea;

						if(laserData.EnableDrawSuckers==true)
						{
							WritePods(doc,posNorm);
						}
						// Raised by the panel thickness, so the outline and every later operation
						// are drawn at the top of the panel while pods stay at tt.
						doc.WritePanelThickness(tt+tempPezzo.qZ);

						// Stampa contorno pezzo se richiesto
						if(laserData.EnableDrawPanel==true)
						{
							WritePanel(tempPezzo.qX,tempPezzo.qY,doc);
						}
						// Selects the tool set whose names GetToolName returns for every later
						// drill, mill and saw record.
						doc.NumOutfit=(short)tempPezzo.Gint2;
						// Here continue and break both move on to the next record.
						continue;
					case 81:   // Forature
					case 85:
						if(tempPezzo.Faccia==1)
						{
							// AllOperations marks every drill. OnlythroughOperations marks a drill
							// only when the depth exceeds the panel thickness, e.g. qK of -20
							// against a thickness of 18 gives 20 > 18. Unmarked drills only move
							// the pen.
							markOperation=(laserData.DrawOperations!=LaserSettings.OperationMode.NoOperations && laserData.DrawOperations==LaserSettings.OperationMode.AllOperations);
							if(laserData.DrawOperations!=LaserSettings.OperationMode.NoOperations && laserData.DrawOperations==LaserSettings.OperationMode.OnlythroughOperations && -tempPezzo.qK>doc.ThicknessPanel){markOperation=true;};
							WriteDrills(tempPezzo,doc,markOperation);
						}
						break;
					case 89:   // Fresatura
					case 91:   // Fresatura su profilo
						if(tempPezzo.Faccia==1)
						{
							markOperation=(laserData.DrawOperations!=LaserSettings.OperationMode.NoOperations && laserData.DrawOperations==LaserSettings.OperationMode.AllOperations);
							// Same through test for milling, using gDouble9 as the depth.
							if(laserData.DrawOperations!=LaserSettings.OperationMode.NoOperations && laserData.DrawOperations==LaserSettings.OperationMode.OnlythroughOperations && -tempPezzo.gDouble9>doc.ThicknessPanel){markOperation=true;};
							bool complianceOffsetBench=markOperation;
							// SetProfilo sets Gint1 to 1 once a profile has been
							// radius-compensated. For such profiles the setup point is only marked
							// when radius correction is enabled.
							if(tempPezzo.Gint1==1)
							{
								if(laserData.EnableRadiusCorrection==false)complianceOffsetBench=false;
							}
							// qxPre and qyPre receive the corrected start point, or 0,0 if the
							// tool name is empty. Every profile item is offset from this same
							// point, since SetProfilo stores coordinates relative to the profile
							// start and not to the previous item.
							WriteSetMill(tempPezzo,doc,out double qxPre,out double qyPre,complianceOffsetBench);
							double qxFin,qyFin;
							qxFin=qxPre;
							qyFin=qyPre;
							if(tempPezzo.profileList!=null && tempPezzo.profileList.Count>0)
							{
								// CodOp 2412 items are lines and 2413 items are arcs; 250 and any
								// other code draw nothing.
								foreach (RecMxPezzoOut profileItem in tempPezzo.profileList)
								{
									switch(profileItem.CodOp)
									{
										case 2412:
											WriteLinearMill(profileItem,doc,qxPre,qyPre,ref qxFin,ref qyFin,markOperation);
											break;
										case 2413:
											WriteArcMill(profileItem,doc,qxPre,qyPre,ref qxFin,ref qyFin,markOperation);
											break;
										case 250:
											break;
									}
								}
							}
						}
						break;
					case 95:   // Disco
						if(tempPezzo.Faccia==1)
						{
							// The smaller of the two depths decides the through test: gDouble3 of
							// -20 and gDouble5 of -25 give an rr of -25, and 25 > 18 marks the
							// cut.
							double rr=tempPezzo.gDouble3<tempPezzo.gDouble5?tempPezzo.gDouble3:tempPezzo.gDouble5; 
							markOperation=(laserData.DrawOperations!=LaserSettings.OperationMode.NoOperations && laserData.DrawOperations==LaserSettings.OperationMode.AllOperations);
							if(laserData.DrawOperations!=LaserSettings.OperationMode.NoOperations && laserData.DrawOperations==LaserSettings.OperationMode.OnlythroughOperations && -rr>doc.ThicknessPanel){markOperation=true;};
							WriteSaw(tempPezzo,doc,markOperation);
						}
						break;
					// This is the only path that closes the document; records after it are not
					// read.
					case 32000:
						doc.Close();
						endProgram=true;
						return(endProgram);
					case 323:
					case 103:
					case 100:
						continue;
				}
			}
			return(returnValue);
		}

		/// <summary>
		/// Calcola offset pannello
		/// </summary>
		private void CalculatePanelOffset(RecMxPezzoOut tempPezzo,out double ox, out double oy)
		{
			//Offset x pannello
			ox = tempPezzo.qI;
			double tmp=ox;
			// Odd RotMand values subtract qI from qRe and even ones add it. With qRe 100 and qI 30
			// this gives 70 for RotMand 3 and 130 for RotMand 4.
			if(tempPezzo.RotMand%2 != 0 )
			{
				tmp= ((-1) * tmp); 
				ox=tempPezzo.qRe + tmp;
			}
			else
				ox=tempPezzo.qRe + tmp;

			// The Y offset does not depend on RotMand.
			oy = tempPezzo.qLav + tempPezzo.qJ;
			short tt=(short)tempPezzo.T[17];
		}

		/// <summary>
		/// Draw only panel outline
		/// </summary>
		private void WritePanel(double l, double h, HpglDocument doc)
		{
			doc.WritePanel(l,h);
		}

		/// <summary>
		/// Gives the four corners of a rotating pod after rotation about its fulcrum, and returns
		/// their axis-aligned bounding box through the ref bounds.
		/// </summary>
		private void ComputeRotantData(RailData trav,PodData vent,ref double xMinVent,ref double xMaxVent,ref double yMinVent,ref double yMaxVent,out PointF p1,out PointF p2,out PointF p3,out PointF p4)
		{
			double beta,yCenter=0;

			// Before rotation the pod is a rectangle of pod Length by Height, centred on the rail
			// in X and starting at YPod.
			double xVent=trav.XRail+(trav.Length-vent.Length)/2;
			double yVent=vent.YPod;

			// The rotation centre X is the rail's midpoint, which is also the pod's midpoint in X.
			double tXMinVent=trav.XRail+trav.Length/2;

			p1=new PointF((float)xVent,(float)yVent);
			p2=new PointF((float)(xVent+vent.Length),(float)yVent);
			p3=new PointF((float)(xVent+vent.Length),(float)(yVent+vent.Height));
			p4=new PointF((float)xVent,(float)(yVent+vent.Height));
			
			// A BaseAngle of 1000 or more is reduced by 1000, and the fulcrum offset is subtracted
			// from the pod's mid-height; smaller angles add it. For example, 1045 turns 45 degrees
			// about YPod + Height/2 - OffsetYPodFulcrum.
			if(vent.BaseAngle>=1000)
			{
				beta=vent.BaseAngle-1000;
				yCenter=(vent.YPod+vent.Height/2)-vent.OffsetYPodFulcrum;
			}
			else
			{
				beta=vent.BaseAngle;
				yCenter=(vent.YPod+vent.Height/2)+vent.OffsetYPodFulcrum;
			}
			RotatePoint(beta,tXMinVent,yCenter,ref p1,ref p2,ref p3,ref p4);

			xMinVent=double.MaxValue;
			yMinVent=double.MaxValue;
			xMaxVent=double.MinValue;
			yMaxVent=double.MinValue;
			// The bounds are taken from the rotated corners.
			xMinVent=Math.Min(p1.X,Math.Min(p2.X,Math.Min(p3.X,p4.X)));
			yMinVent=Math.Min(p1.Y,Math.Min(p2.Y,Math.Min(p3.Y,p4.Y)));
			xMaxVent=Math.Max(p1.X,Math.Max(p2.X,Math.Max(p3.X,p4.X)));
			yMaxVent=Math.Max(p1.Y,Math.Max(p2.Y,Math.Max(p3.Y,p4.Y)));

		}

		/// <summary>
		/// Rotates the four corners in place by podAngle degrees about the centre. Y is negated
		/// before and after, so in the caller's axes the point (10,0) turned 90 degrees about (0,0)
		/// lands at (0,-10).
		/// </summary>
		private void RotatePoint(double podAngle,double xCenter,double yCenter,ref PointF p1,ref PointF p2,ref PointF p3,ref PointF p4)
		{
			double angle;
			double cathetus;
			
			// inverto il valore della Y di tutta la banca
			yCenter*=-1;
			p1.Y*=-1;
			p2.Y*=-1;
			p3.Y*=-1;
			p4.Y*=-1;

			podAngle*=Math.PI/180;

			// Each corner is converted to polar form about the centre, its angle is advanced, and
			// it is converted back. Subtracting the sine of the negated angle equals adding the
			// sine.
			angle=Math.Atan2(p1.Y - yCenter, p1.X - xCenter);
			cathetus=Math.Sqrt(Math.Pow(p1.Y - yCenter, 2) + Math.Pow(p1.X - xCenter, 2));
			p1.X=(float)(xCenter + cathetus * Math.Cos(angle + podAngle));								
			p1.Y=(float)(yCenter - cathetus * Math.Sin((angle + podAngle)*-1));				

			angle=Math.Atan2(p2.Y - yCenter, p2.X - xCenter);
			cathetus=Math.Sqrt(Math.Pow(p2.Y - yCenter, 2) + Math.Pow(p2.X - xCenter, 2));
			p2.X=(float)(xCenter + cathetus * Math.Cos(angle + podAngle));								
			p2.Y=(float)(yCenter - cathetus * Math.Sin((angle + podAngle)*-1));				

			angle=Math.Atan2(p3.Y - yCenter, p3.X - xCenter);
			cathetus=Math.Sqrt(Math.Pow(p3.Y - yCenter, 2) + Math.Pow(p3.X - xCenter, 2));
			p3.X=(float)(xCenter + cathetus * Math.Cos(angle+podAngle));								
			p3.Y=(float)(yCenter - cathetus * Math.Sin((angle + podAngle)*-1));				

			angle=Math.Atan2(p4.Y - yCenter, p4.X - xCenter);
			cathetus=Math.Sqrt(Math.Pow(p4.Y - yCenter, 2) + Math.Pow(p4.X - xCenter, 2));
			p4.X=(float)(xCenter + cathetus * Math.Cos(angle+podAngle));								
			p4.Y=(float)(yCenter - cathetus * Math.Sin((angle + podAngle)*-1));				

			// inverto il valore della Y di tutti i punti
			p1.Y*=-1;
			p2.Y*=-1;
			p3.Y*=-1;
			p4.Y*=-1;
		}

		/// <summary>
		/// Calcola le dimensioni delle ventole in base all'orientamento
		/// </summary>
		private void ComputePodsData(RailData trav,PodData vent,ref double xMinVent,ref double xMaxVent,ref double yMinVent,ref double yMaxVent,ref double sizeXVent,ref double sizeYVent)
		{
			// A turnbuckle pod is drawn as a square of the clamping disc diameter, centred on the
			// rail and on the pod's height. A rail with XRail 100 and Length 200 and a disc of 50
			// gives X from 175 to 225.
			if(vent.Turnbuckle==true)
			{
				sizeXVent=vent.DiameterClampingDisc;
				sizeYVent=vent.DiameterClampingDisc;
				xMinVent=trav.XRail+(trav.Length-sizeXVent)/2;
				xMaxVent=xMinVent+sizeXVent;
				yMinVent=vent.YPod+(vent.Height-sizeYVent)/2;
				yMaxVent=yMinVent+sizeYVent;
				return;
			}
			else
			{
				// The size swaps for 90 and 270, and the X start is the rail centre shifted by
				// BaseXOffset, which is subtracted for 180. Any other angle leaves the size and X
				// start at the values passed in.
				switch ((int)vent.BaseAngle)
				{
					case 0:   // parallela
						sizeXVent=vent.Length;
						sizeYVent=vent.Height;
						xMinVent=trav.XRail+vent.BaseXOffset+(trav.Length-sizeXVent)/2;
						break;
					case 90:   // perpendicolare
						sizeXVent=vent.Height;
						sizeYVent=vent.Length;
						xMinVent=trav.XRail+vent.BaseXOffset+(trav.Length-sizeXVent)/2;
						break;
					case 180:  // parallela opposta
						sizeXVent=vent.Length;
						sizeYVent=vent.Height;
						xMinVent=trav.XRail-vent.BaseXOffset+(trav.Length-sizeXVent)/2f;
						break;
					case 270:  // perpendicolare opposta
						sizeXVent=vent.Height;
						sizeYVent=vent.Length;
						xMinVent=trav.XRail+vent.BaseXOffset+(trav.Length-sizeXVent)/2f;
						break;
				}
			}
			// For non-turnbuckle pods Y starts at YPod, and the size along Y is already swapped by
			// angle.
			xMaxVent=xMinVent+sizeXVent;
			yMinVent=vent.YPod;
			yMaxVent=yMinVent+sizeYVent;
		}

		/// <summary>
		/// Disegna le ventose
		/// </summary>
		private void WritePods(HpglDocument doc,BenchPosition posNorm)
		{
			// Nothing is drawn without a CNC board or an active list.
			if(_cnc==null){return;}
			ListUserCtrl list=_cnc.GetActiveList();
			if(list==null){return;}

			double xMinVent=0,xMaxVent=0,yMinVent=0,yMaxVent=0;  //Dimensioni della Ventosa
			double sizeXVent=0,sizeYVent=0;//Dimensioni utili della Ventosa

			Rectangle cutArea;
            // The panel area is an integer rectangle scaled by ten with a negated Y offset, and
            // mirroring moves its left edge back by the panel length. Each value is truncated to
            // int before scaling, so 175.6 becomes 1750.
            if (doc.Mirror == AreaMode.NoMirror)
                {
                cutArea=new Rectangle(new Point((int)doc.OffsetXPanel*RF_LINEARE,-((int)doc.OffsetYPanel*RF_LINEARE)),new Size((int)doc.LenghtPanel*RF_LINEARE,(int)doc.WidthPanel*RF_LINEARE));
                }
			else
                {
                cutArea=new Rectangle(new Point(((int)doc.OffsetXPanel*RF_LINEARE)-((int)doc.LenghtPanel*RF_LINEARE),-((int)doc.OffsetYPanel*RF_LINEARE)),new Size((int)doc.LenghtPanel*RF_LINEARE,(int)doc.WidthPanel*RF_LINEARE));
                }
			// Rails without length or pods are skipped, as are pods of zero length. Only pods
			// whose rectangle intersects the panel area are drawn.
			foreach(RailData trav in posNorm.Rails)
			{
				if(trav.Length>0 && trav.PodCount>0)
				{
				foreach(PodData vent in trav.Pods)
				{

						if(vent.Length>0)
						{
							// Rotating pods are tested with their bounding box but drawn with
							// their four rotated corners, with Y negated on output as for the
							// other pods.
							if(vent.PodRotation==PodRotationMode.Rotate)
							{
								ComputeRotantData(trav,vent,ref xMinVent,ref xMaxVent,ref yMinVent,ref yMaxVent,out PointF A,out PointF B,out PointF C,out PointF D);
								sizeXVent=xMaxVent-xMinVent;
								sizeYVent=yMaxVent-yMinVent;
								Rectangle suckPie=new Rectangle(new Point((int)xMinVent*RF_LINEARE,(int)yMinVent*RF_LINEARE),new Size((int)sizeXVent*RF_LINEARE,(int)sizeYVent*RF_LINEARE));
								if(cutArea.IntersectsWith(suckPie)==true)
								{
									doc.WriteRotateSucker(A.X,-A.Y,B.X,-B.Y,C.X,-C.Y,D.X,-D.Y);
								}
							}
							else
							{
								ComputePodsData(trav,vent,ref xMinVent,ref xMaxVent,ref yMinVent,ref yMaxVent,ref sizeXVent,ref sizeYVent);
								Rectangle suckPie=new Rectangle(new Point((int)xMinVent*RF_LINEARE,(int)yMinVent*RF_LINEARE),new Size((int)sizeXVent*RF_LINEARE,(int)sizeYVent*RF_LINEARE));
								if(cutArea.IntersectsWith(suckPie)==true)
								{
									// Turnbuckle and ordinary pods take the same size and corner
									// but separate document commands.
									if(vent.Turnbuckle==true)
									{
										doc.WriteTurnbuckleSucker(sizeXVent,sizeYVent,xMinVent,-yMinVent);
									}
									else
									{
										doc.WriteSucker(sizeXVent,sizeYVent,xMinVent,-yMinVent);
									}
								}
							}
						}
				  }
			   }
			}
		}

		/// <summary>
		/// Disegna le forature
		/// </summary>
		private void WriteDrills(RecMxPezzoOut tempPezzo,HpglDocument doc,bool write)
		{
			int toolPosition;
			double correctorX,correctorY,toolRadius=0;
			string toolId;
			int g;

			g = tempPezzo.Ngroup;
			// T[1] to T[5] are 32-bit masks of tool positions, with word i covering positions
			// (i-1)*32+1 to i*32. For example, T[2] = 5 sets bits 0 and 2 and selects positions 33
			// and 35. Group and position are one-based and are indexed minus one.
			for (int i=1;i<6;i++)
			{
				int tempUse=tempPezzo.T[i];
				if(tempUse!=0)
				{
					// A negative word also draws the tool at position 31+(i-1)*32 before the bit
					// scan.
					if(tempUse<0)
					{
						toolPosition=31+(i-1)*32;
						toolId=_ofColl[doc.NumOutfit].GetToolName(g-1,toolPosition-1);toolId=toolId.Trim();
						if(toolId!="")
						{
						correctorX=_parTech.ParCorrector[g-1].Corrector[toolPosition-1].CorrX;
						correctorY=_parTech.ParCorrector[g-1].Corrector[toolPosition-1].CorrY;
						// Each drilled point is the record's X and Y less the tool's corrector and
						// the head-zero offset of machine 0, head 0.
						toolRadius=((double[])((Tool)_dbToolHash[toolId])["diameter"].Value)[0]/2;
						if(write==true)
						{
							doc.WriteDrill((tempPezzo.qX-correctorX-_parTech.ParMachine[0].ParHead[0].Offs0X),(tempPezzo.qY-correctorY-_parTech.ParMachine[0].ParHead[0].Offs0Y),toolRadius);
						}
						else
						{
							doc.WriteMovePen((tempPezzo.qX-correctorX-_parTech.ParMachine[0].ParHead[0].Offs0X),(tempPezzo.qY-correctorY-_parTech.ParMachine[0].ParHead[0].Offs0Y),toolRadius);
						}
						}
					}
					// BitVector32's int indexer tests the given mask, here 2 to the power k.
					BitVector32 tp32=new BitVector32(tempUse);
					for(int k=0;k<32;k++)
					{
						if(tp32[(int)Math.Pow(2,k)]==true)
						{
							toolPosition=k+1+(i-1)*32;
							toolId=_ofColl[doc.NumOutfit].GetToolName(g-1,toolPosition-1);toolId=toolId.Trim();
						if(toolId!="")
						{
							correctorX=_parTech.ParCorrector[g-1].Corrector[toolPosition-1].CorrX;
							correctorY=_parTech.ParCorrector[g-1].Corrector[toolPosition-1].CorrY;
							toolRadius=((double[])((Tool)_dbToolHash[toolId])["diameter"].Value)[0]/2;
							if(write==true)
							{
								doc.WriteDrill((tempPezzo.qX-correctorX-_parTech.ParMachine[0].ParHead[0].Offs0X),(tempPezzo.qY-correctorY-_parTech.ParMachine[0].ParHead[0].Offs0Y),toolRadius);
							}
							else
							{
								doc.WriteMovePen((tempPezzo.qX-correctorX-_parTech.ParMachine[0].ParHead[0].Offs0X),(tempPezzo.qY-correctorY-_parTech.ParMachine[0].ParHead[0].Offs0Y),toolRadius);
							}
						}
					}
				}
			}
		}
		}

		/// <summary>
		/// Disegna l'attacco mola
		/// </summary>
		private void WriteSetMill(RecMxPezzoOut tempPezzo,HpglDocument doc,out double qx,out double qy,bool write)
		{
			// The outputs stay at 0 and nothing is drawn when the tool name at position T[0] is
			// empty.
			qx=qy=0;
			int g=tempPezzo.Ngroup;
			int toolPosition=tempPezzo.T[0];
			string toolId=_ofColl[doc.NumOutfit].GetToolName(g-1,toolPosition-1);toolId=toolId.Trim();
			if(toolId!="")
			{
				// RelativeSpindle is a one-based index into the group's spindles; zero means no
				// spindle corrector and no inclination offset.
				short corrPos=_parTech.ParCorrector[g-1].Corrector[toolPosition-1].RelativeSpindle;
				double correctorX=corrPos>0?_parTech.ParCorrector[g-1].Spindle[corrPos-1].CorrectorX:0;
				double correctorY=corrPos>0?_parTech.ParCorrector[g-1].Spindle[corrPos-1].CorrectorY:0;
				double toolRadius=((double[])((Tool)_dbToolHash[toolId])["diameter"].Value)[0]/2;
				
				qx=tempPezzo.qX-correctorX-_parTech.ParMachine[0].ParHead[0].Offs0X;
				qy=tempPezzo.qY-correctorY-_parTech.ParMachine[0].ParHead[0].Offs0Y;
				
				// Mandrino inclinato
				if (corrPos>0 && _parTech.ParCorrector[g-1].Spindle[corrPos-1].SpindleType==ElectroSpindleType.inclined)
				{
					// An inclined spindle shifts the point by Offset5 along the direction qA in
					// degrees: Offset5 of 20 with qA of 90 adds about 0 to X and 20 to Y.
					qx+=_parTech.ParCorrector[g-1].Spindle[corrPos-1].Offset5*Math.Cos(tempPezzo.qA*Math.PI/180);
					qy+=_parTech.ParCorrector[g-1].Spindle[corrPos-1].Offset5*Math.Sin(tempPezzo.qA*Math.PI/180);
				}				
				
				// Marked setups use WriteSetup; otherwise the pen only moves there, carrying the
				// radius.
				if(write==true)
				{
					doc.WriteSetup(qx,qy,toolRadius);
				}
				else
				{
					doc.WriteMovePen(qx,qy,toolRadius);
				}
			}
		}

		/// <summary>
		/// Disegna le lavorazioni lineari
		/// </summary>
		private void WriteLinearMill(RecMxPezzoOut profileItem,HpglDocument doc, double qx,double qy, ref double qxFin,ref double qyFin, bool write)
		{
			// The end point is the profile start plus the item's relative X times the mirror
			// factor, and plus its relative Y; qxFin and qyFin return it.
			qxFin=qx+(profileItem.qX*(int)doc.Mirror);
			qyFin=qy+profileItem.qY;

			// A through cut is always drawn, even when the caller passed false.
			if(-profileItem.gDouble9>doc.ThicknessPanel)
			{
				write=true;
			}
			if(write==true)
			{
				doc.WriteLine(qxFin,qyFin);
			}
			else
			{
				doc.WriteMovePen(qxFin,qyFin,0);
			}
		}

		/// <summary>
		/// Disegna le lavorazioni circolari
		/// </summary>
		private void WriteArcMill(RecMxPezzoOut profileItem,HpglDocument doc,double qx,double qy, ref double qxPre,ref double qyPre, bool write)
		{
			// Setta il punto finale dell'arco
			double qxFin=qx+(profileItem.qX*(int)doc.Mirror);
			// Items with Orig 0 are drawn as arcs; others are drawn as straight lines to the same
			// end point.
			double qyFin=qy+profileItem.qY;

			if(-profileItem.gDouble9>doc.ThicknessPanel)
			{
				write=true;
			}
			// Esegui la lavorazione o sposta la penna
			if(write==true)
			{
				if(profileItem.Orig==0)
				{
					// The arc centre comes from qI and qJ added to the panel offsets, with Y
					// shifted by WidthPanel as for saw cuts. qRu is the positive sweep from
					// SetAngleArc, negated when Linea is 1 and multiplied by the mirror factor.
					doc.WriteArcAngle(qxFin,qyFin,doc.OffsetXPanel+(profileItem.qI*(int)doc.Mirror),doc.OffsetYPanel+profileItem.qJ-doc.WidthPanel,((profileItem.Linea==1?-1*profileItem.qRu:profileItem.qRu)*(int)doc.Mirror));
				}
				else
				{
					doc.WriteLine(qxFin,qyFin);
				}
			}
			else
			{
				doc.WriteMovePen(qxFin,qyFin,0);
			}
			// Returns the end point through the ref arguments.
			qxPre=qxFin;qyPre=qyFin;
		}

		/// <summary>
		/// Disegna la lama di screpolo
		/// </summary>
		private void WriteSaw(RecMxPezzoOut tempPezzo,HpglDocument doc,bool write)
		{
			// Setta il punto iniziale e finale del taglio solo se non si erano
			// trovate le lavorazioni aggiuntive
			double xIni=tempPezzo.gDouble1*(int)doc.Mirror;
			// The start comes from gDouble1 and gDouble2. The end comes from the last CodOp 2450
			// item (rf and qUsp), or equals the start when there is none.
			double yIni=tempPezzo.gDouble2;
			double xFin=xIni;
			double yFin=yIni;

			if(tempPezzo.profileList!=null && tempPezzo.profileList.Count>0)
			{
				foreach (RecMxPezzoOut profileItem in tempPezzo.profileList)
				{
					if(profileItem.CodOp==2450)
					{
						xFin=profileItem.rf*(int)doc.Mirror;
						yFin=profileItem.qUsp;
					}
				}
			}
			{
				int g = tempPezzo.Ngroup;
				int toolPosition=tempPezzo.T[0];
				string toolId=_ofColl[doc.NumOutfit].GetToolName(g-1,toolPosition-1);toolId=toolId.Trim();
				if(toolId!="")
				{
					// Aggiusta Point inizio e Point fine
					xIni=xIni+doc.OffsetXPanel;
					// Both points get the panel offset, and Y is also reduced by WidthPanel;
					// nothing is drawn if the tool name is empty.
					yIni=yIni+doc.OffsetYPanel-doc.WidthPanel;
					xFin=xFin+doc.OffsetXPanel;
					yFin=yFin+doc.OffsetYPanel-doc.WidthPanel;
					
					double toolRadius=((double[])((Tool)_dbToolHash[toolId])["diameter"].Value)[0]/2;
					if(write==true)
					{
						doc.WriteSaw(xIni,yIni,xFin,yFin,toolRadius);
					}
					else
					{
						// Unmarked cuts move the pen to the start with the radius and then to the
						// end with zero radius.
						doc.WriteMovePen(xIni,yIni,toolRadius);
						doc.WriteMovePen(xFin,yFin,0);
					}
				}
			}
		}
 		
		/// <summary>
		/// Replaces the record at pLav with a radius-compensated copy. The record is cloned and
		/// removed, and the copy is reinserted at the same index only when compensation returns
		/// RFOK, which gives true; otherwise the method returns false.
		/// </summary>
		private bool ElaboraProfilo(ref System.Collections.Generic.List<RecMxPezzoOut> mLavorazioni, int pLav)
		{
			int numkr=0;
			double[,] originalProfile,resultProfile=new double[1,1];
			RecMxPezzoOut orig;
			
			orig=mLavorazioni[pLav].Clone();
			mLavorazioni.RemoveAt(pLav);
			
			// The radius is gDouble14, or half of Diametro when gDouble14 is zero. T[15] equal to
			// 1 chooses the left side and any other value the right.
			double raggio=orig.gDouble14==0?orig.Diametro/2:orig.gDouble14;
			// passo T[15] per i Left o Right
			CAD_SIDE side=orig.T[15]==1?CAD_SIDE.SIDELEFT:CAD_SIDE.SIDERIGHT;

			CAD_RFRET ret=CAD_RFRET.RFOK;
			
			// More than two items go through the full-profile corrector with tolerance 0.001;
			// otherwise only the first item is compensated, as a single line or arc.
			if(orig.profileList.Count>2)
			{
				GetProfilo(out originalProfile,orig);
				ret=CadCorr.CorrProfile(side,raggio,0.001,false,false,false,false,originalProfile,true,ref resultProfile,ref numkr);
			}
			else
			{
				RecMxPezzoOut tmp=orig.profileList[0];
				if(tmp.CodOp==2412)
				{
					CAD_LINE2D retLine=new CAD_LINE2D();
					CAD_LINE2D inLine=new CAD_LINE2D(orig.qX,orig.qY,tmp.qX+orig.qX,tmp.qY+orig.qY);
					ret=CadCorr.CorrRaggio2Pnt(side,raggio,0.001,inLine,ref retLine);
					if(ret==CAD_RFRET.RFOK)
					{
						// Three rows are used so that rows 1 and 2 hold the start and end as
						// SetProfilo expects; row 0 stays zero.
						resultProfile=new double[3,6];
						resultProfile[1,0]=RF_LINEARE;resultProfile[1,1]=retLine.p1.x;resultProfile[1,2]=retLine.p1.y;resultProfile[1,3]=orig.qZ;
						resultProfile[2,0]=RF_LINEARE;resultProfile[2,1]=retLine.p2.x;resultProfile[2,2]=retLine.p2.y;resultProfile[2,3]=orig.qZ;
					}
				}
				else
				{
					CAD_ARC3D outArc=new CAD_ARC3D();
					double ex=0;
					double ey=0;
					// The arc centre is the start point plus qA along the angle qB in degrees: qA
					// of 50 and qB of 90 give a centre 50 from the start in Y.
					CalcCenter(ref ex,ref ey,tmp.qB,tmp.qA);
					CAD_ARC3D inArc=new CAD_ARC3D(new CAD_PNT3D(orig.qX,orig.qY,orig.qZ),new CAD_PNT3D(orig.profileList[0].qX+orig.qX,orig.profileList[0].qY+orig.qY,orig.profileList[0].qZ+orig.qZ),new CAD_PNT2D(ex+orig.qX,ey+orig.qY),tmp.Linea==1?(short)RF_CIRC_OR:(short)RF_CIRC_AO);
					ret=CadCorr.CorrRaggio2Pnt(side,raggio,0.001,inArc,ref outArc);
					if(ret==CAD_RFRET.RFOK)
					{
						resultProfile=new double[3,6];
						resultProfile[1,0]=RF_LINEARE;resultProfile[1,1]=outArc.sp.x;resultProfile[1,2]=outArc.sp.y;resultProfile[1,3]=outArc.sp.z;
						resultProfile[2,0]=tmp.Linea==1?RF_CIRC_OR:RF_CIRC_AO;resultProfile[2,1]=outArc.ep.x;resultProfile[2,2]=outArc.ep.y;resultProfile[2,3]=outArc.ep.z;resultProfile[2,4]=inArc.cp.x;resultProfile[2,5]=inArc.cp.y;
					}
				}
			}

			if(ret==CAD_RFRET.RFOK)
			{
				SetProfilo(resultProfile,ref orig);
				mLavorazioni.Insert(pLav,orig);
				return true;
			}
			return false;
		}
		// Passaggio dei parametri originali
		void SetProfilo(double[,] resultProfile,ref RecMxPezzoOut orig)
		{
			// Rebuilds the item list from the result rows. Row 1 becomes the new start, and rows 2
			// onward become 2412 line or 2413 arc items relative to it; start (100,50) and a line
			// row to (200,50) give an item with qX 100 and qY 0. A later row is dropped when it
			// has the same type as the row before and its coordinates, and centre for arcs, differ
			// by less than 0.1.
			orig.profileList.Clear();
			double prevX,prevY;
			RecMxPezzoOut rec;
			
			// These read rf, qUsp and the old qX and qY, so they must run before qX and qY are
			// overwritten.
			double originalX=orig.qX-orig.rf;
			double originalY=orig.qY-orig.qUsp;
			
			orig.Gint1=1;

			orig.qX=resultProfile[1,1];orig.qY=resultProfile[1,2];orig.qZ=resultProfile[1,3];
			prevX=0;prevY=0;
			
			for (int i=2;i<=resultProfile.GetUpperBound(0);i++)
			{
				if(i>2)
				{
					if((int)resultProfile[i,0]==RF_LINEARE)
					{
						if (Math.Abs(resultProfile[i,1]-resultProfile[i-1,1])<.1 &&
							Math.Abs(resultProfile[i,2]-resultProfile[i-1,2])<.1 &&
							Math.Abs(resultProfile[i,3]-resultProfile[i-1,3])<.1 &&
							resultProfile[i,0]==resultProfile[i-1,0])
							continue;
					}
					else
					{
						if (Math.Abs(resultProfile[i,1]-resultProfile[i-1,1])<.1 &&
							Math.Abs(resultProfile[i,2]-resultProfile[i-1,2])<.1 &&
							Math.Abs(resultProfile[i,3]-resultProfile[i-1,3])<.1 &&
							Math.Abs(resultProfile[i,4]-resultProfile[i-1,4])<.1 &&
							Math.Abs(resultProfile[i,5]-resultProfile[i-1,5])<.1 &&
							resultProfile[i,0]==resultProfile[i-1,0])
							continue;
					}
				}
				rec=new RecMxPezzoOut();
				if((int)resultProfile[i,0]==RF_LINEARE)
				{
					rec.CodOp=2412;
					rec.qX=resultProfile[i,1]-orig.qX;rec.qY=resultProfile[i,2]-orig.qY;rec.qZ=resultProfile[i,3]-orig.qZ;
				}
				else
				{
					rec.CodOp=2413;
					rec.Linea=(int)resultProfile[i,0]==RF_CIRC_OR?1:0;
					rec.qX=resultProfile[i,1]-orig.qX;rec.qY=resultProfile[i,2]-orig.qY;rec.qZ=resultProfile[i,3]-orig.qZ;
					// punti Originali
					rec.qI=resultProfile[i,4]-orig.qX;rec.qJ=resultProfile[i,5]-orig.qY;
					// The sweep is computed with the centre relative to the new start, as prevX
					// and prevY are. qI and qJ are then replaced by the centre relative to
					// originalX and originalY.
					SetAngleArc(ref rec,prevX,prevY);
					// punti Compensati
					rec.qI=resultProfile[i,4]-originalX;rec.qJ=resultProfile[i,5]-originalY;
				}
				// prevX and prevY start at 0,0, which is the new start itself.
				prevX=rec.qX;prevY=rec.qY;
				orig.profileList.Add(rec);
			}
		}

		// devo calcolare l'angolo dell'arco perche' non e' detto che il primo punto sta dopo
		// il secondo in senso antiorario o orario
		void SetAngleArc(ref RecMxPezzoOut rec,double prevX,double prevY)
		{
			// Computes the sweep from the centre angles of the previous and end points. Linea 0
			// lifts the end angle above the start and Linea 1 drops it below, so both give a
			// positive qRu. Start 350 and end 10 with Linea 0 give 370 - 350 = 20; start 10 and
			// end 350 with Linea 1 give -10 - 10 = -20, which becomes 20. Equal angles give 0.
			double angleIni=Angle.RadianToDegrees(Math.Atan2(prevY-rec.qJ,prevX-rec.qI));
			double angleFin=Angle.RadianToDegrees(Math.Atan2(rec.qY-rec.qJ,rec.qX-rec.qI));
			if(rec.Linea==0)
			{
				if(angleFin<angleIni){angleFin+=360;}
			}
			else
			{
				if(angleFin>angleIni){angleFin-=360;}
			}
			rec.qRu=angleFin-angleIni;
			rec.qRu*=(rec.Linea==0?1:-1);
			// Keeps the sweep within plus or minus 360.
			if(rec.qRu>360){rec.qRu-=360;}
			if(rec.qRu<-360){rec.qRu+=360;}
		}

		// Creo un array di doubles dal profilo trovato
		void GetProfilo(out double[,] originalProfile,RecMxPezzoOut orig)
		{
			// Row 0 is the absolute start, and each item fills the next row in absolute
			// coordinates until a CodOp 250 item. Rows are sized to the item count, so the list
			// needs a 250 item for the rows to fit. Items other than 2412 and 2413 leave their row
			// zero but still advance the row index.
			int i=1;
			double prevX=0,prevY=0,tempX,tempY;
			// il primo record fa da posizione di start
            originalProfile = new double[orig.profileList.Count, 6];
            originalProfile[0, 0]=RF_LINEARE;originalProfile[0, 1]=orig.qX;originalProfile[0, 2]=orig.qY;originalProfile[0, 3]=orig.qZ;
			foreach (RecMxPezzoOut tempPezzo in orig.profileList)
			{
				if(tempPezzo.CodOp==250){break;}
				if(tempPezzo.CodOp==2412)
				{
					originalProfile[i,0]=RF_LINEARE;originalProfile[i,1]=tempPezzo.qX+orig.qX;originalProfile[i,2]=tempPezzo.qY + orig.qY;originalProfile[i,3]=tempPezzo.qZ + orig.qZ; 
				}
				else
					if(tempPezzo.CodOp==2413)
				{
					tempX=prevX;tempY=prevY;
					// The centre is offset by qA along qB degrees from the previous item's end
					// point, both relative to the start.
					CalcCenter(ref tempX,ref tempY,tempPezzo.qB,tempPezzo.qA);
					originalProfile[i, 0] = tempPezzo.Linea==1?RF_CIRC_OR:RF_CIRC_AO;originalProfile[i,1]=tempPezzo.qX+orig.qX;originalProfile[i,2]=tempPezzo.qY + orig.qY;originalProfile[i,3]=tempPezzo.qZ + orig.qZ;originalProfile[i,4]=tempX+orig.qX;originalProfile[i,5]=tempY+orig.qY; 
				}
				prevX=tempPezzo.qX;prevY=tempPezzo.qY;i++;
			}
		}

		// Calcolo il centro dell'arco di cerchio
		void CalcCenter(ref double cX,ref double cY,double angle,double radius)
		{
			// Adds a polar offset to the point passed in: radius times the cosine and sine of the
			// angle in degrees.
			cX=cX+(radius*Math.Cos(Angle.DegreesToRadian(angle)));
			cY=cY+(radius*Math.Sin(Angle.DegreesToRadian(angle)));
		}

		/// <summary>
		/// Estrai il profilo associato ad una lavorazione.
		/// </summary>
		private void EstraiProfilo(ref System.Collections.Generic.List<RecMxPezzoOut> mLavorazioni)
		{
			// Resets Gint1 on each face-1 milling record (89 or 91), and compensates those with
			// T[15] above zero and at least one item. On success ElaboraProfilo puts the result
			// back at index i. Codes 1 and 32000 pass the first test but never the milling test.
			for (int i=0;i<mLavorazioni.Count;i++)
			{
				if(mLavorazioni[i].CodOp==1 || mLavorazioni[i].CodOp==32000 || mLavorazioni[i].Faccia==1)
				{
					// fresatura o fresatura con profilo
					if(mLavorazioni[i].CodOp==89 || mLavorazioni[i].CodOp==91)
					{
						mLavorazioni[i].Gint1=0;
						if(mLavorazioni[i].T[15] > 0 && mLavorazioni[i].profileList.Count>0)
						{
							ElaboraProfilo(ref mLavorazioni,i);
						}
					}
				}
			}
		}

	}
}
