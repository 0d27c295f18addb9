/*
 * Models one pod with its base: it turns the pod's geometry into an OpenGL display list and
 * derives offsets and corner points in bench coordinates. The constructor copies settings from
 * PodParameters and splits an encoded angle when PodRotation is Complete. It then reserves one
 * list name with glGenLists, fills hBase and lBase, and calls MakeList. MakeList compiles into
 * that same name every time: with no traversa it draws the MakeListForGridRouterTable layout,
 * otherwise one of four right-angle layouts in pod-local coordinates. The Angolo and AngoloVentosa
 * setters recompile only once traversa is set, and PosizioneYBase, the stelo members and GetVertex
 * read traversa, so it must be assigned before they are used.
 */
using System;
using System.Drawing;

using RalneVo.CsGL.OpenGL;
using RalneVo.WorkBed.v2;

namespace RalneVo.Banco.v2
{
	/// <summary>
	/// Each instance owns one display-list name and changes it only through MakeList. Geometry
	/// members read parametri live, while the bloccaggio flag, the diameters and the stelo colour
	/// are taken from it once in the constructor.
	/// </summary>
	public class Ventosa
	{
		/// <summary>
		/// Height, Length, the offsets and PodRotation are read from here every time a property,
		/// MakeList or GetVertex runs, so their current values decide the result. Turnbuckle and
		/// the two diameters are read only in the constructor.
		/// </summary>
		public PodParameters parametri;

		public Ventosa precedente;
		public Ventosa successiva;

		// istanza della traversa a cui questa ventosa appartiene
		public Traversa	traversa;

		/// <summary>
		/// Base height used for drawing and offsets; the constructor sets it to BaseHeight, or to
		/// Height when BaseHeight is 0, so BaseHeight 0 and Height 40 give 40.
		/// </summary>
		public  double	hBase;
		/// <summary>
		/// Base length, filled the same way from BaseLength with Length as fallback; MakeList uses
		/// it for the base width.
		/// </summary>
		public  double	lBase;
		public string	nome;
		public   int	index;		// sul banco ci possono essere più ventose con lo stesso nome
		/// <summary>
		/// GetVertex treats it as the pod's bottom edge when traversa.direzione is 1 and as its top
		/// edge otherwise; the no-traversa layout translates the whole list to it on Y.
		/// </summary>
		private double	posizione;	//posizione relativa rispetto al centro della traversa
		/// <summary>
		/// X used only by the no-traversa layout, where MakeListForGridRouterTable translates the
		/// pod to (XPod, Posizione) inside the list.
		/// </summary>
		private double	_XPod;
		/// <summary>
		/// Pod rotation in degrees about its fulcrum; MakeList applies it only in the Complete
		/// branches, and GetVertex adds it to angolo.
		/// </summary>
		private double	angoloVentosa;
		/// <summary>
		/// Base orientation in degrees; the traversa layouts draw only for 0, 90, 180 and 270,
		/// while the no-traversa layout rotates by whatever value is stored.
		/// </summary>
		private double	angolo;
		public   int	type; 

		public void Dispose()
		{
		}

		~Ventosa()
		{
		}

		// potrebbe essere inputato da utente...
		private const double RAGGIO_MAX_VENTOSA		= 13;
		private const int	 SEGMENTI_VENTOSA		= 12;
		/// <summary>
		/// Both Length2 and Height2 must exceed this before MakeList draws the second pod rectangle
		/// and its circle.
		/// </summary>
		private const double PRECISIONE				= .01;

		/// <summary>
		/// SEGMENTI_STELO and SEGMENTI_PIATTELLO set the vertices per circle; 12 steps of 2π/12
		/// give a 30-degree polygon approximation.
		/// </summary>
		private const int	 SEGMENTI_STELO			= 12;
		private const int	 SEGMENTI_PIATTELLO		= 12;

		private	double	diametroStelo;
		private double	diametroPiattello;
		/// <summary>
		/// Display-list name from glGenLists(1) in the constructor, so a GL context must be current
		/// then; every MakeList compiles into this same name with GL_COMPILE, replacing what was
		/// there.
		/// </summary>
		private uint	list;
		/// <summary>
		/// Its riempiVent flag decides whether filled polygons are drawn under the outlines.
		/// </summary>
		private BancoMod  mod;

		/// <summary>
		/// Colour of the pod outline, the fulcrum cross and the circles. Changing it or the other
		/// colours below takes effect only at the next MakeList, because colours are recorded into
		/// the list.
		/// </summary>
		private Color		colore				= Color.Red;
		private Color		coloreInterno		= Color.Gray;
		
		private Color		coloreInternoBase	= Color.GhostWhite;
		private Color		coloreBase			= Color.Cyan;

		private Color		coloreStelo			= Color.Red;
		/// <summary>
		/// Copied from Turnbuckle; when true, the angle-0 layout draws the clamping-disc and stelo
		/// circles instead of the pod outline.
		/// </summary>
		private bool		bloccaggio			= false;
		public	double		limSopra			= double.MinValue;
		public	double		limSotto			= double.MaxValue;
		internal int		group				=  0;

		private bool		_moving				= false;
		public bool Moving { get {return _moving;} set {_moving = value;}}


		public bool IsBloccaggio {get{return bloccaggio;}}
		public Color ColoreStelo {get{return coloreStelo;}}

		public Color Colore { 
			get{return colore;}
			set{colore = value;}}
		public Color ColoreInterno { 
			get{return coloreInterno;}
			set{coloreInterno = value;}}
		public Color ColoreInternoBase { 
			get{return coloreInternoBase;}
			set{coloreInternoBase = value;}}
		public Color ColoreBase { 
			get{return coloreBase;}
			set{coloreBase = value;}}

		/// <summary>
		/// Name of the display list MakeList fills; it stays the same for the life of the instance.
		/// </summary>
		public uint List{get{return list;}}
		/// <summary>
		/// Setting it does not recompile; the no-traversa list keeps the old translation until
		/// MakeList runs again.
		/// </summary>
		public double XPod	{get{return _XPod;} set{_XPod = value;}}

		/// <summary>
		/// Setting it does not call MakeList. The traversa layouts draw in pod-local coordinates,
		/// but the no-traversa layout records Posizione into its translation.
		/// </summary>
		public double Posizione
		{
			get{return posizione;}
			set{posizione = value;}
		}

		/// <summary>
		/// Y of the base edge, from Posizione and the signed offsets. Example at angle 0 with hBase
		/// 50, Height 40 and BaseYOffset 0: OffsetSottoRel is 10, so Posizione 100 gives 90 when
		/// traversa.direzione is 1, and -100 + 50 - 0 = -50 when it is -1. Throws if traversa is
		/// null.
		/// </summary>
		public double PosizioneYBase 
		{
			get
			{
				if (traversa.direzione == -1) return -Posizione + hBase - OffsetSopraRel;
				else  return Posizione - OffsetSottoRel;
			}
		}

		/// <summary>
		/// The setter stores any new value, but only right angles trigger MakeList, and only once a
		/// traversa is attached. Other values are kept without recompiling, and the switch-based
		/// offsets then truncate them with (int), so 90.5 falls into the 90 case.
		/// </summary>
		public double Angolo 
		{
			get{return angolo;}
			set
			{
				if (value == 0 || value == 90 || value == 180 || value == 270)
				{
					if (value != angolo) 
					{
						angolo = value; 
						// With traversa null the list is not rebuilt here, even though the
						// no-traversa layout rotates by angolo, so the caller has to call MakeList
						// itself.
						if (traversa != null)
							MakeList();
					}
				}
				else
				{
					if (value != angolo) 
					{
						angolo = value; 
					}
				}
			}
		}

		/// <summary>
		/// Only values in [-180, 180] are accepted; 200, for example, is ignored and the old angle
		/// stays. A change recompiles when traversa is set.
		/// </summary>
		public double AngoloVentosa 
		{
			get{return angoloVentosa;}
			set
			{
				if (value >= -180 && value <= 180) 
				{					
					if (value != angoloVentosa) 
					{
						angoloVentosa = value; 
						if (traversa != null)
							MakeList();
					}
				}
			}
		}

		/// <summary>
		/// Full Y extent of the pod plus its clamped overhangs. Example at angle 0: Height 40,
		/// hBase 50 and BaseYOffset -5 give OffsetSopra 5 and OffsetSotto 50 - 40 - 5 = 5, a total
		/// of 50. At 90 or 270 Length replaces Height.
		/// </summary>
		public double AltezzaTotale
		{
			get
			{
				if (Angolo == 0 || Angolo == 180) return parametri.Height + OffsetSopra + OffsetSotto;
				else return parametri.Length + OffsetSopra + OffsetSotto;
			}
		}

		/// <summary>
		/// Pod extent along Y: Height at 0 or 180, and Length for every other angle, including
		/// non-right ones.
		/// </summary>
		public double IngombroYVentosa
		{
			get
			{
				if (Angolo == 0 || Angolo == 180) return parametri.Height;
				else return parametri.Length;
			}
		}		
		
		/// <summary>
		/// Base extent along Y with the same swap. It reads parametri directly, so the zero
		/// fallback used for hBase does not apply here.
		/// </summary>
		public double IngombroYBaseVentosa
		{
			get
			{
				if (Angolo == 0 || Angolo == 180) return parametri.BaseHeight;
				else return parametri.BaseLength;
			}
		}

		/// <summary>
		/// Base extent along X, the complement of IngombroYBaseVentosa.
		/// </summary>
		public double IngombroXBaseVentosa
		{
			get
			{
				if (Angolo == 0 || Angolo == 180) return parametri.BaseLength;
				else return parametri.BaseHeight;
			}
		}

		/// <summary>
		/// How far the base sticks out above the pod, never negative because of Max(0, ...);
		/// unlisted angles give 0. At 90 and 270 the overhang is split evenly, so lBase 80 and
		/// Length 60 give 10 on each side.
		/// </summary>
		public double OffsetSopra
		{
			get
			{
				switch((int)Angolo)
				{
					case   0: return System.Math.Max(0,-parametri.BaseYOffset);
					case  90: return System.Math.Max(0,(lBase - parametri.Length)/2);
					case 180: return System.Math.Max(0,hBase - parametri.Height + parametri.BaseYOffset);
					case 270: return System.Math.Max(0,(lBase - parametri.Length)/2);
				}

				return 0;
			}
		}

		/// <summary>
		/// Overhang below the pod; the 0 and 180 cases swap OffsetSopra's formulas because the base
		/// flips with the pod.
		/// </summary>
		public double OffsetSotto
		{
			get
			{
				switch((int)Angolo)
				{
					case   0: return System.Math.Max(0,hBase - parametri.Height + parametri.BaseYOffset);
					case  90: return System.Math.Max(0,(lBase - parametri.Length)/2);
					case 180: return System.Math.Max(0,-parametri.BaseYOffset);
					case 270: return System.Math.Max(0,(lBase - parametri.Length)/2);
				}

				return 0;
			}
		}

		/// <summary>
		/// Signed version of OffsetSopra without the clamp, so a base shorter than the pod yields a
		/// negative value; PosizioneYBase relies on this sign.
		/// </summary>
		public double OffsetSopraRel
		{
			get
			{
				switch((int)Angolo)
				{
					case   0: return -parametri.BaseYOffset;
					case  90: return (lBase - parametri.Length)/2;
					case 180: return hBase - parametri.Height + parametri.BaseYOffset;
					case 270: return (lBase - parametri.Length)/2;
				}

				return 0;
			}
		}

		/// <summary>
		/// Signed counterpart of OffsetSotto, used by PosizioneYBase when traversa.direzione is not
		/// -1.
		/// </summary>
		public double OffsetSottoRel
		{
			get
			{
				switch((int)Angolo)
				{
					case   0: return hBase - parametri.Height + parametri.BaseYOffset;
					case  90: return (lBase - parametri.Length)/2;
					case 180: return -parametri.BaseYOffset;
					case 270: return (lBase - parametri.Length)/2;
				}

				return 0;
			}		
		}

		/// <summary>
		/// Returns the same value as OffsetSopraRel in every case.
		/// </summary>
		public double BaseSopra
		{
			get
			{
				switch((int)Angolo)
				{
					case   0: return -parametri.BaseYOffset;
					case  90: return (lBase - parametri.Length)/2;
					case 180: return hBase - parametri.Height + parametri.BaseYOffset;
					case 270: return (lBase - parametri.Length)/2;
				}

				return 0;
			}
		}

		/// <summary>
		/// Returns the same value as OffsetSottoRel in every case.
		/// </summary>
		public double BaseSotto
		{
			get
			{
				switch((int)Angolo)
				{
					case   0: return hBase - parametri.Height + parametri.BaseYOffset;
					case  90: return (lBase - parametri.Length)/2;
					case 180: return -parametri.BaseYOffset;
					case 270: return (lBase - parametri.Length)/2;
				}

				return 0;
			}
		}

		public double DiametroStelo
		{ 
			get{return diametroStelo;}
			set{diametroStelo = value;}}

		public double DiametroPiattello
		{
			get{return diametroPiattello;}
			set{diametroPiattello = value;}
		}

		/// <summary>
		/// X of the stelo's left edge: traversa.posizione plus half the traversa length and
		/// BaseXOffset, minus the radius. Example: traversa.posizione 200, traversa Length 80,
		/// BaseXOffset 5 and diameter 10 give 240; XEndStelo is then 250 and XCenterStelo 245.
		/// </summary>
		public double XStartStelo
		{
			get
			{
				return traversa.posizione + traversa.parametri.Length / 2 + parametri.BaseXOffset - diametroStelo / 2;
			}
		}
		public double XEndStelo
		{
			get
			{
				return XStartStelo + diametroStelo;
			}
		}

		public double XCenterStelo
		{
			get
			{
				return traversa.posizione + traversa.parametri.Length / 2 + parametri.BaseXOffset;
			}
		}

		/// <summary>
		/// Base edge Y plus half the base height and BaseYOffset. The sign comes from the static
		/// BancoMod.direzione, while PosizioneYBase branches on traversa.direzione.
		/// </summary>
		public double YCenterStelo
		{
			get
			{
				return PosizioneYBase + BancoMod.direzione * (hBase / 2 + parametri.BaseYOffset);
			}
		}

		/// <summary>
		/// Stelo edge one radius short of the centre along BancoMod.direzione. YUpStelo adds a full
		/// diameter in that direction, so with direzione -1 YUpStelo lies below YDownStelo.
		/// </summary>
		public double YDownStelo
		{
			get
			{
				return PosizioneYBase + BancoMod.direzione * (hBase / 2 - diametroStelo / 2 + parametri.BaseYOffset);
			}
		}

		public double YUpStelo
		{
			get
			{
				return YDownStelo + BancoMod.direzione * diametroStelo;
			}
		}

		// costruttore che crea una ventosa con parametri,angolo e una posizione base
		public Ventosa (PodParameters parametri,double posizione,double angolo,int index,int type,string nome,BancoMod mod)
		{
			// traversa is never set here, so the MakeList call at the end always compiles the
			// no-traversa layout; attaching a traversa later does not recompile by itself.
			this.parametri	= parametri;
			this.mod		= mod;
			this.nome		= nome;
			this.index		= index;
			this.type		= type;

			this.posizione		= posizione;
			// Read once here, so later changes to Turnbuckle, the diameters or ColorArbor on
			// parametri are not picked up.
			bloccaggio			= parametri.Turnbuckle;
			diametroPiattello	= parametri.DiameterClampingDisc;
			diametroStelo		= parametri.DiameterArbor;
			coloreStelo			= parametri.ColorArbor;

			// In Complete mode the single angle argument carries both angles: 1030 sets angolo 180
			// and angoloVentosa 30, and 30 sets 0 and 30. Otherwise angolo takes the argument as
			// given and angoloVentosa stays 0. The setters are bypassed, so there is no range
			// check here.
			if (this.parametri.PodRotation == PodRotationMode.Complete) 
				FromAngleToAngles(angolo,ref this.angolo,ref angoloVentosa);
			else
				this.angolo = angolo;

			// setta l'indice per le display list di OpenGL
			list = OpenGL.glGenLists(1);

			// imposta l'altezza come 'base'
			// se la ventosa ha dimensioni basse usa quelle		

			if (parametri.BaseHeight == 0)	hBase = parametri.Height;
			else							hBase = parametri.BaseHeight;

			// Both fallbacks must be in place before MakeList, which reads hBase and lBase.
			if (parametri.BaseLength == 0)	lBase = parametri.Length;
			else							lBase = parametri.BaseLength;

			// settata per far render la ventosa
			MakeList();
		}

		/// <summary>
		/// Splits an encoded angle. Values strictly inside (-1000, 1000) mean base 0 with that pod
		/// angle; 1000 or more means base 180 with 1000 subtracted; -1000 or less means base 180
		/// with 1000 added. So 1045 gives (180, 45), -1045 gives (180, -45), and exactly 1000 gives
		/// (180, 0).
		/// </summary>
		public static void FromAngleToAngles(double angle,ref double baseAngle,ref double podAngle)
		{
			if(angle > -1000 && angle < 1000) baseAngle = 0;
			else baseAngle = 180;
            
			if(angle > -1000 && angle < 1000) podAngle = angle;
			else if(angle >= 1000) podAngle = angle - 1000;
			else podAngle = angle + 1000;				
		}

		/// <summary>
		/// Inverse of FromAngleToAngles. Base 0 returns the pod angle unchanged; any other base
		/// adds ±1000 by the pod angle's sign. So (180, 45) gives 1045, (180, -45) gives -1045, and
		/// pod 0 maps to 1000.
		/// </summary>
		public static double FormAnglesToAngle(double baseAngle,double podAngle)
		{
			if(baseAngle == 0) return podAngle;
			else return podAngle >= 0 ? 1000 + podAngle : -1000 + podAngle;
		}

		// setta il glNewList corrente in base alla geometria della ventosa
		public void MakeList()
		{
			// la dimensione del cerchietto deve essere inferiore alle dimensioni di questa ventosa

			double r = RAGGIO_MAX_VENTOSA;
			// The circle radius starts at 13 but is cut so that 2.2·r never exceeds the smaller
			// pod side. Height 20 and Length 40 give 28.6 > 20, so r = 20 / 2.2 ≈ 9.09.
			if (r * 2.2 > parametri.Height || 
				r * 2.2 > parametri.Length)
				r = System.Math.Min(parametri.Height, parametri.Length) / 2.2;

			// Without a traversa the pod is drawn by MakeListForGridRouterTable, which positions
			// and rotates itself inside the list.
			if(traversa == null)
			{
				MakeListForGridRouterTable(r);
				return;
			}

			// creazione della display list
			if ((int)Angolo == 0)
			{
				// Angle-0 layout in pod-local coordinates: the pod's top edge lies at y = 0 and it
				// extends to y = -Height. Layers are separated by z: base at 10, filled pod at 19,
				// pod outlines at 20, and the bloccaggio circles at 100.
				OpenGL.glNewList(list,OpenGL.GL_COMPILE);
				
				if (mod.riempiVent) 
				{
					// Stampa quadrato interno base tinta unita
					GLUtil.glColor(ColoreInternoBase);

					OpenGL.glBegin(OpenGL.GL_POLYGON);
					// The base spans y from -BaseYOffset down to -hBase - BaseYOffset and is
					// centred on x = 0; BaseYOffset -5 and hBase 50 give 5 to -45.
					OpenGL.glVertex3d(-lBase / 2, -parametri.BaseYOffset,			10);
					OpenGL.glVertex3d( lBase / 2, -parametri.BaseYOffset,			10);
					OpenGL.glVertex3d( lBase / 2, -hBase - parametri.BaseYOffset,	10);
					OpenGL.glVertex3d(-lBase / 2, -hBase - parametri.BaseYOffset,	10);
					OpenGL.glEnd();
				}

				// Stampa quadrato base esterno
				GLUtil.glColor(coloreBase);
				// Stampa linee intorno alla base, grandezza = quella della base
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				OpenGL.glVertex3d(-lBase / 2, -parametri.BaseYOffset,			10);
				OpenGL.glVertex3d( lBase / 2, -parametri.BaseYOffset,			10);
				OpenGL.glVertex3d( lBase / 2, -hBase - parametri.BaseYOffset,	10);
				OpenGL.glVertex3d(-lBase / 2, -hBase - parametri.BaseYOffset,	10);
				OpenGL.glEnd();
				
				// Only this angle checks bloccaggio. When it is set, no pod rectangle or fulcrum
				// is drawn, only two circles centred at (BaseXOffset, -Height/2).
				if (bloccaggio)
				{
					// Stampa strappo base contro stampa di stelo
					GLUtil.glColor(colore);

					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					// Clamping-disc circle with radius diametroPiattello/2, 12 points at 30-degree
					// steps.
					for(int i=0;i<SEGMENTI_PIATTELLO;++i)
					{
						OpenGL.glVertex3d(	parametri.BaseXOffset + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * diametroPiattello / 2,
							System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * diametroPiattello / 2 - parametri.Height / 2,
							100);
					}
					OpenGL.glEnd();
                    
					// Stampa stelo disegnato prima del corpo della ventosa
					GLUtil.glColor(coloreStelo);

					// Stelo circle with radius diametroStelo/2 on the same centre, drawn in
					// coloreStelo.
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					for(int i=0;i<SEGMENTI_STELO;++i)
					{
						OpenGL.glVertex3d(	parametri.BaseXOffset + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_STELO) * diametroStelo / 2,
							System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_STELO) * diametroStelo / 2 - parametri.Height / 2,
							100);
					}
					OpenGL.glEnd();
				}
				else
				{
					// Fixed-orientation pod: a Length × Height rectangle shifted by BaseXOffset,
					// with a circle of radius r at its centre (BaseXOffset, -Height/2).
					if (parametri.PodRotation != PodRotationMode.Complete)
					{
						// Stampa quadrato interno pod tinta unita
						if (mod.riempiVent)
						{
							GLUtil.glColor(ColoreInterno);

							OpenGL.glBegin(OpenGL.GL_POLYGON);
							OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,0, 19);
							OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,0, 19);
							OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 19);
							OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 19);
							OpenGL.glEnd();
						}

						// Stampa quadrato pod esterno
						GLUtil.glColor(colore);
						
						// Stampa linee intorno al piatello
						OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
						OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,0, 20);
						OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,0, 20);
						OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 20);
						OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 20);
						OpenGL.glEnd();
						
						// Stampa linee al centro della ventosa, per bloccaggi permanenti
						OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
						for(int i=0;i<SEGMENTI_PIATTELLO;++i)
						{
							OpenGL.glVertex3d(	parametri.BaseXOffset + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r,
								System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Height / 2, 
								20);
						}
						OpenGL.glEnd();

						// The second rectangle is drawn only when both its sides exceed
						// PRECISIONE. tmp is its top edge, OffsetY2 measured from the base offset:
						// OffsetY2 10 and BaseYOffset -5 put it at y = 15, reaching down to 15 -
						// Height2.
						if (parametri.Length2 > PRECISIONE && parametri.Height2 > PRECISIONE)
						{
							double tmp = parametri.OffsetY2 - parametri.BaseYOffset;

							if (mod.riempiVent)
							{
								// Stampa quadrato interno pod tinta unita
								GLUtil.glColor(ColoreInterno);

								OpenGL.glBegin(OpenGL.GL_POLYGON);
								OpenGL.glVertex3d(-parametri.Length2 / 2 + parametri.OffsetX2, tmp, 19);
								OpenGL.glVertex3d( parametri.Length2 / 2 + parametri.OffsetX2, tmp, 19);
								OpenGL.glVertex3d( parametri.Length2 / 2 + parametri.OffsetX2, tmp - parametri.Height2, 19);
								OpenGL.glVertex3d(-parametri.Length2 / 2 + parametri.OffsetX2, tmp - parametri.Height2, 19);
								OpenGL.glEnd();
							}

							// Stampa quadrato pod esterno
							GLUtil.glColor(colore);
						
							// Stampa linee intorno al piatello
							OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
							OpenGL.glVertex3d(-parametri.Length2 / 2 + parametri.OffsetX2, tmp, 20);
							OpenGL.glVertex3d( parametri.Length2 / 2 + parametri.OffsetX2, tmp, 20);
							OpenGL.glVertex3d( parametri.Length2 / 2 + parametri.OffsetX2, tmp - parametri.Height2, 20);
							OpenGL.glVertex3d(-parametri.Length2 / 2 + parametri.OffsetX2, tmp - parametri.Height2, 20);
							OpenGL.glEnd();					
						
							// Stampa linee al centro della ventosa, per bloccaggi permanenti
							OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
							for(int i=0;i<SEGMENTI_PIATTELLO;++i)
							{
								OpenGL.glVertex3d(parametri.OffsetX2 + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r,
									tmp + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Height2 / 2, 20);
							}
							OpenGL.glEnd();	
						}
					}
					else // Stampa croce fulcro
					{  
						// Complete rotation marks the base fulcrum with a cross of 10-unit arms,
						// then draws the pod rotated by angoloVentosa about that point. The
						// fulcrum is at x = OffsetXBaseFulcrum and at the base centre -hBase/2 -
						// BaseYOffset shifted by OffsetYBaseFulcrum.
						GLUtil.glColor(colore);
												
						//croce verticale
						double x = parametri.OffsetXBaseFulcrum;
						double y = -hBase / 2 - parametri.BaseYOffset + parametri.OffsetYBaseFulcrum;

						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(x - 10, y, 10);
						OpenGL.glVertex3d(x + 10, y, 10);
						OpenGL.glEnd();

						//croce orizzontale
						OpenGL.glBegin(OpenGL.GL_LINES);
						OpenGL.glVertex3d(x, y + 10, 10);
						OpenGL.glVertex3d(x, y - 10, 10);
						OpenGL.glEnd();

						//fulcro di rotazione del pod												
						OpenGL.glPushMatrix();
                        
						// Translate to the fulcrum, rotate, then translate by the pod's own
						// fulcrum offset plus Height/2. In this order the pod turns about the
						// fulcrum; reversing it would turn it about the local origin instead.
						OpenGL.glTranslated(parametri.OffsetXBaseFulcrum,-hBase / 2 - parametri.BaseYOffset + parametri.OffsetYBaseFulcrum,0);

						OpenGL.glRotated(angoloVentosa,0,0,1);

						OpenGL.glTranslated(parametri.OffsetXPodFulcrum,parametri.Height / 2 + parametri.OffsetYPodFulcrum,0);

						// Stampa linee intorno al piatello
						OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
						OpenGL.glVertex3d(-parametri.Length / 2,0, 20);
						OpenGL.glVertex3d( parametri.Length / 2,0, 20);
						OpenGL.glVertex3d( parametri.Length / 2,-parametri.Height, 20);
						OpenGL.glVertex3d(-parametri.Length / 2,-parametri.Height, 20);
						OpenGL.glEnd();
						
						// Restores the matrix pushed above, so the list leaves the matrix stack as
						// it found it.
						OpenGL.glPopMatrix();
					}
				}

				OpenGL.glEndList();
			}
			else if ((int)Angolo == 90)
			{
				// Angle-90 layout. There is no PodRotation or bloccaggio check, so the pod
				// rectangle is always drawn. The coordinates swap roles compared with angle 0: the
				// Height-direction offset (-hBase/2 - BaseYOffset + Height/2) comes first and
				// BaseXOffset - Length/2 second.
				OpenGL.glNewList(list,OpenGL.GL_COMPILE);

				if (mod.riempiVent) 
				{
					// Stampa quadrato interno base tinta unita
					GLUtil.glColor(ColoreInternoBase);

					GLUtil.glRect(0,-parametri.Length / 2,10,hBase,lBase,true);
				}

				// Stampa quadrato base esterno
				GLUtil.glColor(coloreBase);				
				GLUtil.glRect(0,-parametri.Length / 2,10,hBase,lBase,false);

				if (mod.riempiVent) 
				{
					// Stampa quadrato interno pod tinta unita
					GLUtil.glColor(ColoreInterno);
					GLUtil.glRect(-hBase / 2 - parametri.BaseYOffset + parametri.Height/2,-parametri.Length / 2 + parametri.BaseXOffset,19,parametri.Height, parametri.Length,true);
				}

				// Stampa quadrato pod esterno
				GLUtil.glColor(colore);
				GLUtil.glRect(-hBase / 2 - parametri.BaseYOffset + parametri.Height/2,-parametri.Length / 2 + parametri.BaseXOffset,20,parametri.Height, parametri.Length,false);												

				// Stampa linee al centro della ventosa, per bloccaggi permanenti
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				// Circle at the pod centre in the swapped axes: hBase 50, BaseYOffset 0, Height
				// 40, BaseXOffset 0 and Length 60 put the centre at (-5, -30).
				for(int i=0;i<SEGMENTI_PIATTELLO;++i)
				{
					OpenGL.glVertex3d(	System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - 
						hBase / 2 - parametri.BaseYOffset + parametri.Height/2,
						parametri.BaseXOffset  + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Length / 2, 
						20);
				}
				OpenGL.glEnd();
				
				// Second rectangle in the same swapped axes; its first offset uses OffsetY2
				// directly, with no BaseYOffset term.
				if (parametri.Length2 > PRECISIONE && parametri.Height2 > PRECISIONE)
				{
					if (mod.riempiVent) 
					{
						// Stampa quadrato interno pod tinta unita
						GLUtil.glColor(ColoreInterno);
						GLUtil.glRect(-hBase / 2 - parametri.OffsetY2 + parametri.Height2/2,-parametri.Length / 2 + parametri.OffsetX2 ,19,parametri.Height2, parametri.Length2,true);
					}
                    
					// Stampa quadrato pod esterno
					GLUtil.glColor(colore);				
					GLUtil.glRect(-hBase / 2 - parametri.OffsetY2 + parametri.Height2/2,-parametri.Length / 2 + parametri.OffsetX2 ,20,parametri.Height2, parametri.Length2,false);												

					// Stampa linee al centro della ventosa, per bloccaggi permanenti
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					for(int i=0;i<SEGMENTI_PIATTELLO;++i)
					{
						OpenGL.glVertex3d(	System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - 
							hBase / 2 - parametri.OffsetY2 + parametri.Height2/2,
							parametri.OffsetX2  + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Length / 2, 
							20);
					}
					OpenGL.glEnd();
				}

				OpenGL.glEndList();
			}
			else if ((int)Angolo == 180)
			{
				// Angle-180 layout mirrors angle 0: the base runs from -Height + BaseYOffset +
				// hBase down to -Height + BaseYOffset, and the pod and circle use -BaseXOffset.
				// With Height 40, BaseYOffset -5 and hBase 50 that is 5 to -45.
				OpenGL.glNewList(list,OpenGL.GL_COMPILE);
				
				if (mod.riempiVent) 
				{
					// Stampa quadrato interno base tinta unita
					GLUtil.glColor(ColoreInternoBase);

					OpenGL.glBegin(OpenGL.GL_POLYGON);
					OpenGL.glVertex3d(-lBase / 2, -parametri.Height + parametri.BaseYOffset + hBase, 10);
					OpenGL.glVertex3d( lBase / 2, -parametri.Height + parametri.BaseYOffset + hBase, 10);
					OpenGL.glVertex3d( lBase / 2, -parametri.Height + parametri.BaseYOffset, 10);
					OpenGL.glVertex3d(-lBase / 2, -parametri.Height + parametri.BaseYOffset, 10);
					OpenGL.glEnd();
				}

				// Stampa quadrato base esterno
				GLUtil.glColor(coloreBase);
				// Stampa linee intorno alla base, grandezza = quella della base
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				OpenGL.glVertex3d(-lBase / 2, -parametri.Height + parametri.BaseYOffset + hBase, 10);
				OpenGL.glVertex3d( lBase / 2, -parametri.Height + parametri.BaseYOffset + hBase, 10);
				OpenGL.glVertex3d( lBase / 2, -parametri.Height + parametri.BaseYOffset, 10);
				OpenGL.glVertex3d(-lBase / 2, -parametri.Height + parametri.BaseYOffset, 10);
				OpenGL.glEnd();
				
				if (!(parametri.PodRotation == PodRotationMode.Complete))
				{
					if (mod.riempiVent) 
					{
						// Stampa quadrato interno pod tinta unita
						GLUtil.glColor(ColoreInterno);
						OpenGL.glBegin(OpenGL.GL_POLYGON);
						OpenGL.glVertex3d(-parametri.Length / 2 - parametri.BaseXOffset,0, 19);
						OpenGL.glVertex3d( parametri.Length / 2 - parametri.BaseXOffset,0, 19);
						OpenGL.glVertex3d( parametri.Length / 2 - parametri.BaseXOffset,-parametri.Height, 19);
						OpenGL.glVertex3d(-parametri.Length / 2 - parametri.BaseXOffset,-parametri.Height, 19);
						OpenGL.glEnd();
					}

					// Stampa quadrato pod esterno
					GLUtil.glColor(colore);
					
					// Stampa linee intorno al piatello
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					OpenGL.glVertex3d(-parametri.Length / 2 - parametri.BaseXOffset,0, 20);
					OpenGL.glVertex3d( parametri.Length / 2 - parametri.BaseXOffset,0, 20);
					OpenGL.glVertex3d( parametri.Length / 2 - parametri.BaseXOffset,-parametri.Height, 20);
					OpenGL.glVertex3d(-parametri.Length / 2 - parametri.BaseXOffset,-parametri.Height, 20);
					OpenGL.glEnd();
					
					// Stampa linee al centro della ventosa, per bloccaggi permanenti
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					for(int i=0;i<SEGMENTI_PIATTELLO;++i)
					{
						OpenGL.glVertex3d(	-parametri.BaseXOffset + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r,
							System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Height / 2, 
							20);
					}
					OpenGL.glEnd();					

					if (parametri.Length2 > PRECISIONE && parametri.Height2 > PRECISIONE)
					{
						// Here tmp is the second rectangle's bottom edge, -Height + BaseYOffset -
						// OffsetY2, and the rectangle extends upward by Height2; the circle centre
						// is tmp + Height2/2 at x = -OffsetX2.
						double tmp = -parametri.Height + parametri.BaseYOffset - parametri.OffsetY2;

						if (mod.riempiVent) 
						{
							// Stampa quadrato interno pod tinta unita
							GLUtil.glColor(ColoreInterno);
							OpenGL.glBegin(OpenGL.GL_POLYGON);
							OpenGL.glVertex3d(-parametri.Length2 / 2 - parametri.OffsetX2, tmp + parametri.Height2, 19);
							OpenGL.glVertex3d( parametri.Length2 / 2 - parametri.OffsetX2, tmp + parametri.Height2, 19);
							OpenGL.glVertex3d( parametri.Length2 / 2 - parametri.OffsetX2, tmp, 19);
							OpenGL.glVertex3d(-parametri.Length2 / 2 - parametri.OffsetX2, tmp, 19);
							OpenGL.glEnd();
						}

						// Stampa quadrato pod esterno
						GLUtil.glColor(colore);
					
						// Stampa linee intorno al piatello
						OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
						OpenGL.glVertex3d(-parametri.Length2 / 2 - parametri.OffsetX2, tmp + parametri.Height2,20);
						OpenGL.glVertex3d( parametri.Length2 / 2 - parametri.OffsetX2, tmp + parametri.Height2,20);
						OpenGL.glVertex3d( parametri.Length2 / 2 - parametri.OffsetX2, tmp,20);
						OpenGL.glVertex3d(-parametri.Length2 / 2 - parametri.OffsetX2, tmp,20);
						OpenGL.glEnd();					
					
						// Stampa linee al centro della ventosa, per bloccaggi permanenti
						OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
						for(int i=0;i<SEGMENTI_PIATTELLO;++i)
						{
							OpenGL.glVertex3d(	-parametri.OffsetX2 + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r,
								tmp + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r + parametri.Height2 / 2, 
								20);
						}
						OpenGL.glEnd();							
					}
				}
				else // Stampa croce fulcro
				{  
					// Complete rotation at 180: the fulcrum X is negated and its Y is -Height/2 -
					// BaseYOffset + OffsetYPodFulcrum. The rotation adds 180 degrees to
					// angoloVentosa, so the pod points the opposite way to angle 0.
					GLUtil.glColor(colore);
                    
					//croce verticale
					double x = -parametri.OffsetXBaseFulcrum;
					double y = -parametri.Height / 2 - parametri.BaseYOffset + parametri.OffsetYPodFulcrum;

					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x - 10, y, 10);
					OpenGL.glVertex3d(x + 10, y, 10);
					OpenGL.glEnd();

					//croce orizzontale
					OpenGL.glBegin(OpenGL.GL_LINES);
					OpenGL.glVertex3d(x, y + 10, 10);
					OpenGL.glVertex3d(x, y - 10, 10);
					OpenGL.glEnd();

					//fulcro di rotazione del pod												
					OpenGL.glPushMatrix();
                        
					OpenGL.glTranslated(-parametri.OffsetXBaseFulcrum,-parametri.Height / 2 - parametri.BaseYOffset + parametri.OffsetYPodFulcrum,0);

					OpenGL.glRotated(angoloVentosa + 180,0,0,1);

					OpenGL.glTranslated(parametri.OffsetXPodFulcrum,parametri.Height / 2 + parametri.OffsetYPodFulcrum,0);

					// Stampa linee intorno al piatello
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					OpenGL.glVertex3d(-parametri.Length / 2,0, 20);
					OpenGL.glVertex3d( parametri.Length / 2,0, 20);
					OpenGL.glVertex3d( parametri.Length / 2,-parametri.Height, 20);
					OpenGL.glVertex3d(-parametri.Length / 2,-parametri.Height, 20);
					OpenGL.glEnd();
			
					OpenGL.glPopMatrix();
				}

				OpenGL.glEndList();
			}
			else if ((int)Angolo == 270)
			{
				// Angle 270 mirrors angle 90 with the offset signs reversed: the first coordinate
				// is hBase/2 + BaseYOffset - Height/2 and the second is -BaseXOffset - Length/2.
				// If (int)Angolo matches none of the four cases, glNewList is never called and the
				// list keeps its previous contents.
				OpenGL.glNewList(list,OpenGL.GL_COMPILE);

				if (mod.riempiVent) 
				{
					// Stampa quadrato interno base tinta unita
					GLUtil.glColor(ColoreInternoBase);
					GLUtil.glRect(0,-parametri.Length / 2,10,hBase,lBase,true);
				}

				// Stampa quadrato base esterno
				GLUtil.glColor(coloreBase);
				GLUtil.glRect(0,-parametri.Length / 2,10,hBase,lBase,false);

				if (mod.riempiVent) 
				{
					// Stampa quadrato interno pod tinta unita
					GLUtil.glColor(ColoreInterno);
					GLUtil.glRect(hBase / 2 + parametri.BaseYOffset - parametri.Height/2,-parametri.Length / 2 - parametri.BaseXOffset,19,parametri.Height, parametri.Length,true);
				}

				// Stampa quadrato pod esterno
				GLUtil.glColor(colore);
				GLUtil.glRect(hBase / 2 + parametri.BaseYOffset - parametri.Height/2,-parametri.Length / 2 - parametri.BaseXOffset,20,parametri.Height, parametri.Length,false);												

				// Stampa linee al centro della ventosa, per bloccaggi permanenti
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				for(int i=0;i<SEGMENTI_PIATTELLO;++i)
				{
					OpenGL.glVertex3d(	System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r + 
						hBase / 2 + parametri.BaseYOffset - parametri.Height/2,
						-parametri.BaseXOffset  + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Length / 2, 
						20);
				}
				OpenGL.glEnd();
				
				if (parametri.Length2 > PRECISIONE && parametri.Height2 > PRECISIONE)
				{
					if (mod.riempiVent) 
					{
						// Stampa quadrato interno pod tinta unita
						GLUtil.glColor(ColoreInterno);
						GLUtil.glRect(hBase / 2 + parametri.OffsetY2 - parametri.Height2/2,-parametri.Length / 2 - parametri.OffsetX2 ,19,parametri.Height2, parametri.Length2,true);
					}

					// Stampa quadrato pod esterno
					GLUtil.glColor(colore);				
					GLUtil.glRect(hBase / 2 + parametri.OffsetY2 - parametri.Height2/2,-parametri.Length / 2 - parametri.OffsetX2 ,20,parametri.Height2, parametri.Length2,false);												

					// Stampa linee al centro della ventosa, per bloccaggi permanenti
					OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					for(int i=0;i<SEGMENTI_PIATTELLO;++i)
					{
						OpenGL.glVertex3d(	System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r + 
							hBase / 2 + parametri.OffsetY2 - parametri.Height2/2,
							-parametri.OffsetX2  + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * r - parametri.Length / 2, 
							20);
					}
					OpenGL.glEnd();
				}

				OpenGL.glEndList();
			}
		}

		/// <summary>
		/// Formats angolo with up to three decimals, plus angoloVentosa after a semicolon in
		/// Complete mode, each with a degree sign and a final newline: 90 gives "90°\n", and 180
		/// with 30.5 gives "180°;30.5°\n". ToString without a culture uses the current culture's
		/// decimal separator.
		/// </summary>
		public string GetStringDegree()
		{
			string str = angolo.ToString("0.###") + "°\n";
			if (parametri.PodRotation == PodRotationMode.Complete)
				str =	angolo.ToString("0.###") + "°;" + 
						angoloVentosa.ToString("0.###") + "°\n";
			return str; 
		}
		
		/// <summary>
		/// Corners of the pod in bench coordinates, for angolo 0 or 180 only; for any other angolo
		/// the four points stay as new Point2D() left them, and traversa must be set. Complete mode
		/// rotates corner offsets around the fulcrum (cx, cy); fixed mode returns an axis-aligned
		/// Length × Height box.
		/// </summary>
		public void GetVertex(out RalneVo.TorriNia.Point2D topLeft, out RalneVo.TorriNia.Point2D topRight, out RalneVo.TorriNia.Point2D bottomLeft, out RalneVo.TorriNia.Point2D bottomRight)
		{
			double		cx,cy;
			double		offsetx;
			double		ay,w,h;
			// Total rotation is the pod angle plus the base angle, converted to radians.
			double		r = RalneVo.TorriNia.Angle.DegreesToRadian(angoloVentosa + angolo);
			double		sinr = System.Math.Sin(r);
			double		cosr = System.Math.Cos(r);

			topLeft		= new RalneVo.TorriNia.Point2D();
			topRight	= new RalneVo.TorriNia.Point2D();
			bottomLeft	= new RalneVo.TorriNia.Point2D();
			bottomRight	= new RalneVo.TorriNia.Point2D();

			// When traversa.direzione is 1 the pod extends upward from posizione; otherwise
			// posizione is its top edge and it extends downward.
			if(traversa.direzione == 1)
			{
				if(angolo == 0)
				{
					if(parametri.PodRotation == PodRotationMode.Complete)
					{
						// (cx, cy) is the fulcrum, ay the distance up to the top edge and offsetx
						// the distance to the left edge; top-left rotates (-offsetx, ay) by r.
						// Example: traversa.posizione 200, traversa Length 80, posizione 100,
						// Length 60, Height 40, zero fulcrum offsets and r = 0 give cx 240 and cy
						// 120, with corners (210,140), (270,140), (210,100) and (270,100).
						cx	= traversa.posizione + (traversa.parametri.Length / 2) + (parametri.OffsetXBaseFulcrum);
						cy	= posizione + (IngombroYVentosa / 2) - parametri.OffsetYPodFulcrum;
						
						ay		= IngombroYVentosa / 2 + parametri.OffsetYPodFulcrum;
						offsetx	= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						
						topLeft.X	= cx - sinr * ay - cosr * offsetx;
						topLeft.Y	= cy + cosr * ay - sinr * offsetx;

						// The right corners use Length/2 + OffsetXPodFulcrum, so a nonzero pod
						// fulcrum offset makes the left and right distances unequal.
						offsetx		=  parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						topRight.X	= cx - sinr * ay + cosr * offsetx;
						topRight.Y	= cy + cosr * ay + sinr * offsetx;
						
						// ay becomes the distance down to the bottom edge, the rest of
						// IngombroYVentosa.
						ay			=  IngombroYVentosa - ay;
						offsetx		= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						bottomLeft.X = cx + sinr * ay - cosr * offsetx;
						bottomLeft.Y = cy - cosr * ay - sinr * offsetx;

						offsetx		= parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						bottomRight.X = cx + sinr * ay + cosr * offsetx;
						bottomRight.Y = cy - cosr * ay + sinr * offsetx;
					}
					else
					{
						// Here w holds the top edge Y and h the left edge X; the bottom edge is
						// posizione itself.
						w	= posizione + parametri.Height;
						h	= traversa.posizione + (traversa.parametri.Length / 2) + (parametri.BaseXOffset) - parametri.Length / 2;
						
						topLeft.X  = h; 
						topLeft.Y  = w;
						topRight.X = h + parametri.Length;
						topRight.Y = w;
						
						bottomLeft.X = h;
						bottomLeft.Y = posizione;
						bottomRight.X = h + parametri.Length;
						bottomRight.Y = posizione;
					}
				}
				else if(angolo == 180)
				{
					if(parametri.PodRotation == PodRotationMode.Complete)
					{
						// At 180 the base fulcrum X is subtracted and the pod fulcrum Y is added,
						// mirroring the angle-0 case.
						cx	= traversa.posizione + (traversa.parametri.Length / 2) - (parametri.OffsetXBaseFulcrum);
						cy	= posizione + (IngombroYVentosa / 2) + parametri.OffsetYPodFulcrum;
						
						ay		= parametri.OffsetYPodFulcrum + IngombroYVentosa / 2;
						offsetx	= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						
						topLeft.X	= cx - sinr * ay - cosr * offsetx;
						topLeft.Y	= cy + cosr * ay - sinr * offsetx;
						
						offsetx		=  parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						topRight.X	= cx - sinr * ay + cosr * offsetx;
						topRight.Y	= cy + cosr * ay + sinr * offsetx;
						
						ay			=  IngombroYVentosa - ay;
						offsetx		= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						bottomLeft.X = cx + sinr * ay - cosr * offsetx;
						bottomLeft.Y = cy - cosr * ay - sinr * offsetx;

						offsetx		= parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						bottomRight.X = cx + sinr * ay + cosr * offsetx;
						bottomRight.Y = cy - cosr * ay + sinr * offsetx;
					}
					else
					{
						w	= posizione + parametri.Height;
						h	= traversa.posizione + (traversa.parametri.Length / 2) - (parametri.BaseXOffset) - parametri.Length / 2;
						
						topLeft.X  = h; 
						topLeft.Y  = w;
						topRight.X = h + parametri.Length;
						topRight.Y = w;
						
						bottomLeft.X = h;
						bottomLeft.Y = posizione;
						bottomRight.X = h + parametri.Length;
						bottomRight.Y = posizione;
					}
				}
			}
			else
			{
				// Any direzione other than 1 takes this branch.
				if(angolo == 0)
				{
					if(parametri.PodRotation == PodRotationMode.Complete)
					{
						cx	= traversa.posizione + (traversa.parametri.Length / 2) + (parametri.OffsetXBaseFulcrum);
						// Fulcrum Y is now half the pod below posizione, since the pod hangs down
						// from it.
						cy	= posizione - (IngombroYVentosa / 2) - parametri.OffsetYPodFulcrum;
						
						ay		= IngombroYVentosa / 2 + parametri.OffsetYPodFulcrum;
						offsetx	= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						
						topLeft.X	= cx - sinr * ay - cosr * offsetx;
						topLeft.Y	= cy + cosr * ay - sinr * offsetx;
						
						offsetx		=  parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						topRight.X	= cx - sinr * ay + cosr * offsetx;
						topRight.Y	= cy + cosr * ay + sinr * offsetx;
						
						ay			=  IngombroYVentosa - ay;
						offsetx		= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						bottomLeft.X = cx + sinr * ay - cosr * offsetx;
						bottomLeft.Y = cy - cosr * ay - sinr * offsetx;

						offsetx		= parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						bottomRight.X = cx + sinr * ay + cosr * offsetx;
						bottomRight.Y = cy - cosr * ay + sinr * offsetx;
					}
					else
					{
						// w is posizione itself, the top edge; the bottom edge is posizione -
						// Height.
						w	= posizione;
						h	= traversa.posizione + (traversa.parametri.Length / 2) + (parametri.BaseXOffset) - parametri.Length / 2;
						
						topLeft.X  = h; 
						topLeft.Y  = w;
						topRight.X = h + parametri.Length;
						topRight.Y = w;
						
						bottomLeft.X = h;
						bottomLeft.Y = posizione - parametri.Height;
						bottomRight.X = h + parametri.Length;
						bottomRight.Y = posizione - parametri.Height;
					}
				}
				else if(angolo == 180)
				{
					if(parametri.PodRotation == PodRotationMode.Complete)
					{
						cx	= traversa.posizione + (traversa.parametri.Length / 2) - (parametri.OffsetXBaseFulcrum);
						// Same mirroring as the direzione-1 case at 180, measured downward from
						// posizione.
						cy	= posizione - (IngombroYVentosa / 2) + parametri.OffsetYPodFulcrum;
						
						ay		= parametri.OffsetYPodFulcrum + IngombroYVentosa / 2;
						offsetx	= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						
						topLeft.X	= cx - sinr * ay - cosr * offsetx;
						topLeft.Y	= cy + cosr * ay - sinr * offsetx;
						
						offsetx		=  parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						topRight.X	= cx - sinr * ay + cosr * offsetx;
						topRight.Y	= cy + cosr * ay + sinr * offsetx;
						
						ay			=  IngombroYVentosa - ay;
						offsetx		= parametri.Length / 2 - parametri.OffsetXPodFulcrum;
						bottomLeft.X = cx + sinr * ay - cosr * offsetx;
						bottomLeft.Y = cy - cosr * ay - sinr * offsetx;

						offsetx		= parametri.Length / 2 + parametri.OffsetXPodFulcrum;
						bottomRight.X = cx + sinr * ay + cosr * offsetx;
						bottomRight.Y = cy - cosr * ay + sinr * offsetx;
					}
					else
					{
						w	= posizione;
						h	= traversa.posizione + (traversa.parametri.Length / 2) - (parametri.BaseXOffset) - parametri.Length / 2;
						
						topLeft.X  = h; 
						topLeft.Y  = w;
						topRight.X = h + parametri.Length;
						topRight.Y = w;
						
						bottomLeft.X = h;
						bottomLeft.Y = posizione - parametri.Height;
						bottomRight.X = h + parametri.Length;
						bottomRight.Y = posizione - parametri.Height;
					}
				}
			}
		}

		/// <summary>
		/// Layout used while traversa is null. The list itself translates the pod to (XPod,
		/// Posizione) and rotates it by angolo, so a change to any of these three needs a new
		/// MakeList. rad is the radius already clamped in MakeList. Unlike the traversa layouts,
		/// the base is centred on the local origin.
		/// </summary>
		private void MakeListForGridRouterTable(double rad)
		{
			// creazione della display list
			OpenGL.glNewList(list,OpenGL.GL_COMPILE);

			//spostamenti
			double x = 0;
			double y = -hBase / 2 - parametri.BaseYOffset + parametri.OffsetYBaseFulcrum;

			// Outer push, paired with the pop just before glEndList, so calling the list does not
			// leave this translation and rotation on the caller's matrix.
			OpenGL.glPushMatrix();
			OpenGL.glTranslated(XPod,Posizione,0); //spostamento per la posizione del pod nella struttura
			OpenGL.glRotated(angolo,0,0,1); //rotazione di tutto il pod

			if (mod.riempiVent) 
			{
				// Stampa quadrato interno base tinta unita
				GLUtil.glColor(ColoreInternoBase);

				OpenGL.glBegin(OpenGL.GL_POLYGON);
				OpenGL.glVertex3d(-lBase / 2, hBase / 2,10);
				OpenGL.glVertex3d( lBase / 2, hBase / 2,10);
				OpenGL.glVertex3d( lBase / 2, -hBase / 2,10);
				OpenGL.glVertex3d(-lBase / 2, -hBase / 2,10);
				OpenGL.glEnd();
			}

			// Stampa quadrato base esterno
			GLUtil.glColor(coloreBase);
			// Stampa linee intorno alla base, grandezza = quella della base
			OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
			OpenGL.glVertex3d(-lBase / 2, hBase / 2,10);
			OpenGL.glVertex3d( lBase / 2, hBase / 2,10);
			OpenGL.glVertex3d( lBase / 2, -hBase / 2,10);
			OpenGL.glVertex3d(-lBase / 2, -hBase / 2,10);
			OpenGL.glEnd();


			if (!(parametri.PodRotation == PodRotationMode.Complete))
			{
				if (mod.riempiVent) 
				{
					// Stampa quadrato interno pod tinta unita
					GLUtil.glColor(ColoreInterno);

					OpenGL.glBegin(OpenGL.GL_POLYGON);
					// Pod rectangle centred at (BaseXOffset, -BaseYOffset) relative to the base
					// centre; Length 60, Height 40 and offsets 5 and -5 span x from -25 to 35 and
					// y from 25 to -15.
					OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset, parametri.Height / 2 - parametri.BaseYOffset, 19);
					OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset, parametri.Height / 2 - parametri.BaseYOffset, 19);
					OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset, -parametri.Height / 2 - parametri.BaseYOffset, 19);
					OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset, -parametri.Height / 2 - parametri.BaseYOffset, 19);
					OpenGL.glEnd();
				}

				// Stampa quadrato pod esterno
				GLUtil.glColor(colore);
				
				// Stampa linee intorno al piatello
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset, parametri.Height / 2 - parametri.BaseYOffset,20);
				OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset, parametri.Height / 2 - parametri.BaseYOffset,20);
				OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset, -parametri.Height / 2 - parametri.BaseYOffset,20);
				OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset, -parametri.Height / 2 - parametri.BaseYOffset,20);
				OpenGL.glEnd();
				
				// Stampa linee al centro della ventosa, per bloccaggi permanenti
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
				for(int i=0;i<SEGMENTI_PIATTELLO;++i)
				{
					// Circle of radius rad at the same pod centre.
					OpenGL.glVertex3d(	parametri.BaseXOffset + System.Math.Cos(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * rad,
						-parametri.BaseYOffset + System.Math.Sin(2 * System.Math.PI * (double)i / SEGMENTI_PIATTELLO) * rad, 
						20);
				}
				OpenGL.glEnd();
			}
			else // Stampa croce fulcro
			{  
				//init disegno
				GLUtil.glColor(colore);
                            
				//croce verticale
				x = parametri.OffsetXBaseFulcrum;
				// The cross sits at the base fulcrum offsets themselves, since the origin is
				// already the base centre.
				y = parametri.OffsetYBaseFulcrum;

				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(x - 10, y, 10);
				OpenGL.glVertex3d(x + 10, y, 10);
				OpenGL.glEnd();

				//croce orizzontale
				OpenGL.glBegin(OpenGL.GL_LINES);
				OpenGL.glVertex3d(x, y + 10, 10);
				OpenGL.glVertex3d(x, y - 10, 10);
				OpenGL.glEnd();

				//fulcro di rotazione del pod												
				OpenGL.glPushMatrix();

				// Same translate-rotate-translate order as the traversa layouts, so the pod turns
				// by angoloVentosa about the base fulcrum; here the pod rectangle also carries
				// BaseXOffset.
				OpenGL.glTranslated(parametri.OffsetXBaseFulcrum,
									parametri.OffsetYBaseFulcrum,0);

				OpenGL.glRotated(angoloVentosa,0,0,1);

				OpenGL.glTranslated(parametri.OffsetXPodFulcrum,parametri.Height / 2 + parametri.OffsetYPodFulcrum,0);

				//--disegno
				if(mod.riempiVent){

					// Stampa quadrato interno pod tinta unita
					GLUtil.glColor(ColoreInterno);

					OpenGL.glBegin(OpenGL.GL_POLYGON);
						OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,0,			19);
						OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,0,			19);
						OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height,	19);
						OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 	19);
					OpenGL.glEnd();

					}

				// Stampa quadrato pod esterno
				GLUtil.glColor(colore);
				// Stampa linee intorno al piatello
				OpenGL.glBegin(OpenGL.GL_LINE_LOOP);
					OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,0, 20);
					OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,0, 20);
					OpenGL.glVertex3d( parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 20);
					OpenGL.glVertex3d(-parametri.Length / 2 + parametri.BaseXOffset,-parametri.Height, 20);
				OpenGL.glEnd();

				// Closes the inner push; the outer one is closed after this branch.
				OpenGL.glPopMatrix();

			}

			OpenGL.glPopMatrix();

			OpenGL.glEndList();
		}
	}
}
