namespace RalneVo.TaltaNo
{
	using System;
	using System.IO;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
	using DevComponents.DotNetBar;
	using DevComponents.DotNetBar.Controls;
	using RalneVo.CadLibrary.v2;
	using RalneVo.CadGeos.v2;
	using RalneVo.CadEditControl.v2;
	using RalneVo.SplashAbout.v2;
	using RalneVo.CadDialogs.v2;
	using System.Resources;

	//***********************************************
	/// <summary>
	/// Classe Form per la configurazione di FONTS inline per LanleRio
	/// </summary>
	public partial class frmChaFont : System.Windows.Forms.Form
	{
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private RalneVo.CadEditControl.v2.CadEditBox txtValue;
        private System.Windows.Forms.PictureBox picChar;
        private RalneVo.CadEditControl.v2.CadEditBox txtH;
        private DevComponents.DotNetBar.LabelX lblH;
        private DevComponents.DotNetBar.LabelX lblFont;
        private RalneVo.CadEditControl.v2.CadEditBox txtFont;
        private DevComponents.DotNetBar.Controls.DataGridViewX gridMap;
        private DevComponents.DotNetBar.Controls.Slider trackH;
        private DevComponents.DotNetBar.Controls.Slider trackV;
        private System.Windows.Forms.Button btnX0;
        private System.Windows.Forms.Button btnY0;
        private RalneVo.CadEditControl.v2.CadEditBox txtX;
        private RalneVo.CadEditControl.v2.CadEditBox txtY;
        private DataGridViewButtonXColumn c0;
        private DataGridViewButtonXColumn c1;
        private DataGridViewButtonXColumn c2;
        private DataGridViewButtonXColumn c3;
        private DataGridViewButtonXColumn c4;
        private DataGridViewButtonXColumn c5;
        private DataGridViewButtonXColumn c6;
        private DataGridViewButtonXColumn c7;
        private System.Windows.Forms.PictureBox imgValue;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.TextBox txtAdded;
        private System.Windows.Forms.PictureBox picAdded;
        private System.Windows.Forms.Button btnAddedDel;
        private DevComponents.DotNetBar.Controls.Slider trackHN;
        private System.Windows.Forms.Button btnXn;
        private RalneVo.CadEditControl.v2.CadEditBox txtXn;
		/// <summary>
		/// Variabili di Progetto
		/// </summary>
        private System.ComponentModel.IContainer components;

		#region VariabiliPrivateProgetto
		// *
		// * variabili di progetto
		// * 
		private bool		isLoad;				//OK tutto caricato
		/// <summary>
		/// Set again by SistemaForm and Load; while true, the next paint recomputes the scale and
		/// the ranges of sliders and text boxes, then clears it.
		/// </summary>
		private bool		bFirstDraw;			//per il disegno
		/// <summary>
		/// True only while picChar_Paint runs, so the txtX, txtY and txtXn handlers ignore the
		/// values the paint itself writes back into those boxes.
		/// </summary>
		private bool		isEvent;
		/// <summary>
		/// True for a new font: the vertical offset controls are hidden, txtValue is read-only and
		/// plain grid clicks cannot change the character.
		/// </summary>
		private bool		bInitFont;			//Edit , New
		/// <summary>
		/// Characters already defined in the font; in edit mode their grid cells are painted red.
		/// </summary>
		private string		stAreChars;			//Caratteri usati
		private string		filePnt;			//file ini
		/// <summary>
		/// Number of profile sections, numbered from 1, that the paint reads from filePnt.
		/// </summary>
		private short		nProfiles;			//numero di profili
		/// <summary>
		/// Grid cell of code 126, the one cell drawn with the Jolly image; stays -1 if the grid has
		/// no such cell.
		/// </summary>
		private int			nRowJolly;			//Jolly
		private int			nColJolly;
		/// <summary>
		/// Bounding rectangle as passed by the owner; point coordinates read from the file are
		/// shifted by its LX and LY so they share rect's origin.
		/// </summary>
		private CAD_RECT2D	rectIn		= new CAD_RECT2D();
		/// <summary>
		/// Copy of rectIn moved to the origin and enlarged below it; it alone sets the drawing
		/// scale.
		/// </summary>
		private	CAD_RECT2D	rect		= new CAD_RECT2D();	//img
		/// <summary>
		/// Offsets in pixels taken from the sliders; the matching model values are these times
		/// aspectXY.
		/// </summary>
		private double		ofsX;					//img
		private double		ofsY;
		private double		ofsXn;
		/// <summary>
		/// Pixels left free around the drawing, half on each side.
		/// </summary>
		private double		picOffset	= 4.0;	//img
		/// <summary>
		/// Model units per pixel: the larger of the horizontal and vertical ratios, so the whole
		/// rect fits inside picChar.
		/// </summary>
		private double		aspectXY;
		/// <summary>
		/// Model coordinates of the lower-left corner of the view, which has rect centred in it.
		/// </summary>
		private double		scale_x0;				//img
		private double		scale_y0;
		/// <summary>
		/// Model coordinates of the opposite corner; with scale_x0 and scale_y0 they bound the
		/// text-box and slider ranges.
		/// </summary>
		private double		scale_xfull;
		private double		scale_yfull;
		/// <summary>
		/// Backing stores of the properties below: gu for PathFont, gv for LetterY, gw for
		/// BaseLine, gx for OffsetX, gy for OffsetXnext, gz for UseKeyOld.
		/// </summary>
		private	string		gu;
		private	double		gv;
		private	double		gw;
		private	double		gx;
		private	double		gy;
		private	string		gz = "";
		#endregion

		#region PROPRIETA'BASEDLG
		//
		//	PROPRIETA'BASEDLG
		//
		public string PathFont 								// Percorso del font
		{
			get { return(gu);}
			set { gu = value;}
		}

		/// <summary>
		/// Code of the selected character, taken from the first character of txtValue, or 0 when it
		/// is empty; for example '~' gives 126.
		/// </summary>
		public int NumSel 									// Selezionato
		{
			get
			{
				if (String.IsNullOrEmpty(CadType.CastStFromObj(this.txtValue.Value)))
                    return (0);
                return ((int)(this.txtValue.Value.ToString()[0]));
			}
		}

		/// <summary>
		/// Letter height passed to SistemaForm, always stored as its absolute value.
		/// </summary>
		public double LetterY 								
		{
			get { return(gv);}
			private set { gv = value;}
		}

		/// <summary>
		/// Vertical offset in model units, written by each paint (clamped to txtY's range), by txtY
		/// and by OK as aspectXY times ofsY.
		/// </summary>
		public double BaseLine 								
		{
			get { return(gw);}
			private set { gw = value;}
		}

		/// <summary>
		/// Horizontal shift in model units; same sources as BaseLine, but from ofsX and txtX.
		/// </summary>
		public double OffsetX 								
		{
			get { return(gx);}
			private set { gx = value;}
		}

		/// <summary>
		/// Position where the next character starts, in model units, derived from ofsXn; the first
		/// paint places it at rect's width.
		/// </summary>
		public double OffsetXnext 
		{
			get { return(gy);}
			private set { gy = value;}
		}

		/// <summary>
		/// Characters currently listed in txtAdded, including the user's Ctrl-click edits.
		/// </summary>
		public string UseKey
		{
			get { return(this.txtAdded.Text);}
		}

		/// <summary>
		/// Set on OK to the characters the font file maps onto the selection, without the user's
		/// edits, so the owner can compare it with UseKey.
		/// </summary>
		public string UseKeyOld
		{
			get { return(gz);}
			private set { gz = value;}
		}
		#endregion


		#region INIT e DISPOSED
		//
		//	COSTRUTTORE
		//
		public frmChaFont()
		{
			// Right-to-left layout follows the application's shared settings.
			this.RightToLeft		= CommonSet.mRightToLeft;
			this.RightToLeftLayout	= CommonSet.mRightToLeftLayout;
			// *
			// *  variabili di progetto
			// * 
			this.bFirstDraw		= true;
			this.bInitFont		= true;
			this.stAreChars		= string.Empty;
			this.filePnt		= string.Empty;
			this.nRowJolly		= -1;
			this.nColJolly		= -1;
			this.picOffset		= 4.0;
			this.PathFont		= string.Empty;
			this.gz				= "";

			//
			//		Required for Windows Form Designer support
			//
			InitializeComponent();
			//Eventi
			this.Load			+= new System.EventHandler(this.frmChaFont_Load);
			// Handlers are attached after InitializeComponent, since the controls do not exist
			// before it.
			this.HelpButtonClicked	+= new System.ComponentModel.CancelEventHandler(this.frmChaFont_HelpButtonClicked);
			this.cmdCancel.Click			+= new System.EventHandler(this.cmdCancel_Click);
			this.cmdOk.Click				+= new System.EventHandler(this.cmdOk_Click);
			this.picChar.Paint	+= new System.Windows.Forms.PaintEventHandler(this.picChar_Paint);
			this.gridMap.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.gridMap_CellPainting);
			this.gridMap.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridMap_CellContentClick);
			this.btnAddedDel.Click	+= new System.EventHandler(this.btnAddedDel_Click);
			this.trackHN.ValueChanged	+= new System.EventHandler(this.trackHN_ValueChanged);
			this.btnXn.Click		+= new System.EventHandler(this.btnXn_Click);
			// The three numeric boxes use the edit box's own value-changed delegate, whose
			// arguments let a handler refuse the new value with Cancel.
			this.txtXn.ValueChanged				+= new PropertyValueChangedHeader(this.txtXn_ValueChanged);

			this.trackH.ValueChanged	+= new System.EventHandler(this.trackH_ValueChanged);
			this.btnX0.Click		+= new System.EventHandler(this.btnX0_Click);
			this.txtX.ValueChanged				+= new PropertyValueChangedHeader(this.txtX_ValueChanged);

			this.trackV.ValueChanged	+= new System.EventHandler(this.trackV_ValueChanged);
			this.btnY0.Click		+= new System.EventHandler(this.btnY0_Click);
			this.txtY.ValueChanged				+= new PropertyValueChangedHeader(this.txtY_ValueChanged);
            //
            this.imgValue.Visible   = false;
			// imgValue sits where txtValue is, so showing one and hiding the other swaps the text
			// display for the Jolly image in place.
			this.imgValue.Location	= this.txtValue.Location;
			this.txtValue.Value		= ".";
			this.txtAdded.Text		= "";
			//Mappa
			int nCh			= 94;		// 33 - 126
            // Rows are rounded up: with 8 columns, 94 / 8 gives 11, 11 * 8 = 88 is less than 94,
            // so 12 rows and 96 cells.
            int nRow        = nCh / this.gridMap.ColumnCount;
            if(nCh > (nRow * this.gridMap.ColumnCount))
                ++nRow;
			this.gridMap.RowCount				= nRow;
			// Grid height fits all rows without scrolling: 12 * 20 + 2 = 242 pixels with the
			// 20-pixel row template.
			this.gridMap.Height					= (this.gridMap.RowTemplate.Height * nRow)+2;
			nCh									= 33;
            // Cells are filled row by row; each Tag holds the decimal code that
            // gridMap_CellContentClick reads back.
            for(int i = 0; i < this.gridMap.RowCount; ++i)
                for(int j = 0; j < this.gridMap.ColumnCount; ++j)
                {
                    if(nCh >= 33 && nCh <= 125)
                    {
                        // Code 38 is shown as '&&' in cell and tooltip, while its Tag still holds
                        // 38.
                        if(nCh == 38)
                        {
                            this.gridMap[j, i].Value             = "&&";
                            this.gridMap[j, i].ToolTipText       = "&&";
                            }
                        else
                            this.gridMap[j, i].Value     = ((char)nCh).ToString(); 
                        this.gridMap[j, i].Tag = nCh.ToString();
                        ++nCh;
                        }
                    else if(nCh == 126)
                        {
                        // Code 126 gets no text; its position is kept so gridMap_CellPainting can
                        // draw the Jolly image there.
                        this.nRowJolly        = i;
                        this.nColJolly        = j;
                        this.gridMap[j, i].Tag = nCh.ToString();
                        this.gridMap[j, i].ToolTipText = "~";
                        ++nCh;
                        }
                    else       
                        {
                        // The two spare cells after 126 show '?' and carry Tag '?', which parses
                        // to the default 32 and is ignored on click.
                        this.gridMap[j, i].Value = "?";
                        this.gridMap[j, i].Tag = "?";
                        }
                    }
            //
            this.DialogResult    = DialogResult.Cancel;
            return;
        }			


		#endregion

		#region EVENTI
		//
		//		Eventi
		//
		private void frmChaFont_Load(object sender, System.EventArgs e)
		{
            // *
			// * inizializza Lingua del Form
			// * 	
			CommonSet.ApplyMessagesToForm(this, true, false);
            // *
            // * 
            int   nDec           = 5; 
            // The decimal point of the numeric boxes follows the shared separator character; all
            // four show 5 decimals.
            DecimalSeparator decSep	=  CommonSet.mCharSep == '.' ? DecimalSeparator.DOT : DecimalSeparator.COMMA;
            this.txtH.DecimalNumber = nDec;
			this.txtH.DecimalSeparator = decSep;

			this.txtX.DecimalNumber = nDec;
			this.txtX.DecimalSeparator = decSep;

			this.txtY.DecimalNumber = nDec;
			this.txtY.DecimalSeparator = decSep;

			this.txtXn.DecimalNumber = nDec;
			this.txtXn.DecimalSeparator = decSep;
			//
			this.txtValue.ContextMenuStrip	= new ContextMenuStrip();
			this.txtX.ContextMenuStrip		= null;
			this.txtY.ContextMenuStrip		= null;
			this.txtFont.ContextMenuStrip	= null;
			this.txtH.ContextMenuStrip		= null;
			this.txtH.ReadOnly			= true;
			//
			this.bFirstDraw			= true;
			//
			this.isLoad				= true;
             // *
			// * 
			return;
		}

		#endregion

		#region METODI_PUBBLICI
		//
		//		Pubblici
		//
		public void SistemaForm(
			string				stFont
			, bool				bNewFont
			, string			stCharsFind
			, char				chAct
			, string			_tmpfile
			, short				cBuildXY
			, CAD_RECT2D		rct
			, double			hightY)
		{
			// Called by the owner before showing; it sets everything the first paint reads: rect,
			// rectIn, filePnt, nProfiles and LetterY. bNewFont selects new-font mode.
			this.bInitFont								= bNewFont;
			this.stAreChars								= stCharsFind;
			this.txtH.ReadOnly							= !this.bInitFont;
			this.txtFont.Value							= stFont;
			// Code '~' is shown with the Jolly image instead of the text box, matching the grid.
			if(chAct != '~')
                {
                this.imgValue.Visible   = false;
                this.txtValue.Visible   = true;
                }
            else
                {
                this.imgValue.Visible   = true;
                this.txtValue.Visible   = false;
                }
            this.txtValue.Value                         = chAct.ToString();
            // chAct widens to its code, and the characters the font maps onto it are written into
            // txtAdded.
            this.UpdateTxtAdded(chAct, true);
			//
			this.filePnt								= _tmpfile;
			this.nProfiles								= cBuildXY;
			this.rectIn									= rct;
			this.LetterY								= Math.Abs(hightY);
			this.txtH.Value								= this.LetterY;
			this.rect									= rct;
			// Moves rect so its lower-left corner is at 0,0; rectIn keeps the original position.
			this.rect.RectMove(-this.rect.LX, -this.rect.LY);
			// Extra band below the character, starting at minus (height plus 10% of the letter
			// height), so DIMY 8 and LetterY 10 give -9; RectAdd merges it into rect, so the
			// painted area includes it.
			CAD_RECT2D	rTmp							= new CAD_RECT2D(0.0, -(this.rect.DIMY + (this.LetterY * 0.10)), this.rect.UX, this.LetterY);
			this.rect.RectAdd(rTmp);
			this.BaseLine								= 0.0;
			this.OffsetX								= 0.0;
			this.OffsetXnext							= 0.0;
			// Edit mode with a list of used characters: each of the 94 cells from 33 to 126 whose
			// character occurs in stAreChars turns red.
			if(!this.bInitFont && !string.IsNullOrEmpty(this.stAreChars))
                {
                int nCh     = 33;
                for(int i = 0; i < this.gridMap.RowCount; ++i)
                    for(int j = 0; j < this.gridMap.ColumnCount; ++j)
                    {
                        if(nCh <= 126)
                            {
                            if(this.stAreChars.IndexOf((char)(nCh)) >= 0)
                                this.gridMap[j, i].Style.BackColor = Color.Red;
                            ++nCh;
                            }
                        }
                }
            else if(this.bInitFont)
                {
				// New-font mode: no vertical shift is offered and the character cannot be changed.
				this.trackV.Visible						= false;
				this.trackV.Enabled						= false;
				this.btnY0.Visible						= false;
				this.btnY0.Enabled						= false;
				this.txtValue.ReadOnly					= true;
				}
			// Forces the next paint to recompute the scale for the new rect.
			this.bFirstDraw								= true;
			}
			#endregion

		#region METODI_PRIVATI

		/// <summary>
		/// Commits the edit of txtValue, then converts the pixel offsets into model units; ofsX 16
		/// with aspectXY 0.2 gives OffsetX 3.2.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			//base
			this.txtValue.EndEdit();

			//
			this.BaseLine								= this.aspectXY * this.ofsY;
			this.OffsetX								= this.aspectXY * this.ofsX;
			this.OffsetXnext							= this.aspectXY * this.ofsXn;
			//
			this.UseKeyOld  							= this.UpdateTxtAdded(this.NumSel, false);
			//
			this.DialogResult							= DialogResult.OK;
			this.Close();
			return;
		}

		/// <summary>
		/// DialogResult is still Cancel from the constructor.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
			return;
		}


		//
		//	Mostra Aiuto
		//
		private void frmChaFont_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			//
			//		..		Aiuto	..
			//
			if(File.Exists(CommonSet.sz_LanleRioHelp) && this.Tag != null && !string.IsNullOrEmpty(this.Tag.ToString()))
			{
				// Opens the help topic whose id is the form's Tag, only when the help file exists
				// and the Tag is not empty; exceptions from ShowHelp are swallowed, and the event
				// is cancelled in every case.
				Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioHelp+"-->"+this.Tag.ToString(), "InfoShow");
				//------------------------------------------------------------------
				try
				{
					Help.ShowHelp(this, CommonSet.sz_LanleRioHelp, HelpNavigator.TopicId, this.Tag.ToString());
				}
				catch
				{
				}
			}
			//--------------------------------
			e.Cancel							= true;
			return;
		}

		/// <summary>
		/// Draws the character on every repaint of picChar; nothing is drawn until Load has set
		/// isLoad.
		/// </summary>
		private void picChar_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			//
			//Test Start Disegno
			//
            if(!this.isLoad || this.DesignMode == true)
                return;  
            // Marks the paint as running, so the text-box handlers skip the values written at its
            // end.
            this.isEvent                                    = true;
			int				iZoomStepMin					= 0;
			using(Pen pPen = new Pen(Color.Gray))
				{
				double			dx							= 0.0;
				double			dy							= 0.0;
				double			dz							= 0.0;
				double			cx							= 0.0;
				double			cy							= 0.0;
				double			ang							= 0.0;
                System.Drawing.Rectangle rView;
                System.Drawing.Rectangle rClient1, rClient2, rClient3;


				//scala
				if(this.bFirstDraw == true)
				{
					// First paint only: available pixels are client size minus picOffset (ang for
					// width, dx for height); cx and cy are model units per pixel for rect's width
					// and height, and the larger wins so rect fits both ways. With 350 by 350
					// pixels and rect 70 by 35 this gives 0.2 and 0.1, so aspectXY 0.2 and a 70 by
					// 70 view.
					rView									= this.picChar.ClientRectangle;
					ang										= (double)(rView.Width - this.picOffset);
					rView									= this.picChar.ClientRectangle;
					dx										= (double)(rView.Height - this.picOffset);
					dy										= this.rect.DIMX;
					dz										= this.rect.DIMY;
					//
					cx										= dy / ang;
					cy										= dz / dx;
					this.aspectXY							= cx >= cy ? cx : cy;
					dy										= this.aspectXY * ang;
					dz										= this.aspectXY * dx;
					//
					this.scale_x0							= this.rect.LX - (dy - this.rect.DIMX) * 0.5;
					this.scale_y0							= this.rect.LY - (dz - this.rect.DIMY) * 0.5;
					this.scale_xfull						= this.scale_x0 + dy;
					this.scale_yfull						= this.scale_y0 + dz;
					//
					iZoomStepMin							= (int)(1.0 / this.aspectXY);
					if(iZoomStepMin < 1)
						iZoomStepMin						= 1;
					//
					this.ofsXn								= this.rect.DIMX / this.aspectXY;
				}
				//
				CommonSet.AssignImageQuality(e.Graphics);
				//
				//profili
				e.Graphics.Clear(Color.White);
				cx											= 0.0;
				cy											= 0.0;
				dx											= 0.0;
				dy											= 0.0;
				dz											= 1.0;
				Point p1									= new Point(0, 0);
				Point p2									= new Point(0, 0);
				CAD_ARC3D	arcCur							= new CAD_ARC3D();
				CAD_PNT2D	pTemp1							= new CAD_PNT2D();
				CAD_PNT2D	pTemp2							= new CAD_PNT2D();
				CAD_LINE3D	lin								= new CAD_LINE3D();
				string				stTmp					= string.Empty;
				// Each profile is an INI section named INI_BASE plus its number in filePnt; a
				// section without the C_BEFORE_SPACE key is skipped, and points P0, P1 and so on
				// are read until the first missing key.
				for(int i = 1; i <= this.nProfiles; ++i)
                {
                    stTmp = CommonSet.mCadIni[0].IniReadValueString(CadConst.INI_BASE + i.ToString(), CadLanguage.C_BEFORE_SPACE, "", this.filePnt);
                    if(string.IsNullOrEmpty(stTmp))
                        continue;
                    int     k = 0;
                    short   j = 0;
                    while(true)
                    {
                        stTmp = CommonSet.mCadIni[0].IniReadValueString(CadConst.INI_BASE + i.ToString(), "P" + j.ToString(), "", this.filePnt);
                        if(String.IsNullOrEmpty(stTmp))
                            break;
                        //Punti
                        string[]    c = stTmp.Split(new char[] { '/' }, 6);
                        cx = CadType.CastToDbl(c[0], 0.0);
                        cy = CadType.CastToDbl(c[1], 0.0);
                        cx -= this.rectIn.LX;
                        cy -= this.rectIn.LY;
                        // The first point of a profile only sets the pen position.
                        if(k == 0)
                            {
                            pTemp1.PntSet(cx, cy);
                            pTemp2.PntSet(cx, cy);
                            ++k;
                            ++j;
                            continue;
                            }
                        short   iLin    = 0;   //1=Arco per centro
                        short   iBulg   = 0;   //1=Curva                  
                        arcCur.sr       = 0;
                        // Six fields mean a Hermite curve to this point, with fields 2 and 3 as
                        // tangent angles and field 4 as the parameter step (default 1). Four or
                        // five fields mean an arc with its centre in fields 2 and 3 and, if
                        // present, field 4 choosing the direction. Fewer fields give a straight
                        // segment.
                        if(c.GetLength(0) == 6)
                            {
                            iBulg       = 1;
                            arcCur.sr   = 0; //tutti positivi
                            dx          = CadType.CastToDbl(c[2], 0.0);   //get parametro tangente 1
                            dy          = CadType.CastToDbl(c[3], 0.0);   //get parametro tangente 2
                            dz          = CadType.CastToDbl(c[4], 1.0);   //passo curva
                            }
                        else if(c.GetLength(0) >= 4)
                            {
                            iLin        = 1;
                            dx          = CadType.CastToDbl(c[2], 0.0); //dx = centro X
                            dy          = CadType.CastToDbl(c[3], 0.0); //dy = centro Y
                            dx         -= this.rectIn.LX;
                            dy         -= this.rectIn.LY;
                            if(c.GetLength(0) == 5)
                                arcCur.sr = (short)(CadType.CastToInt(c[4], 0) == 0 ? 0 : 1);
                            }
                        pTemp2.PntSet(cx, cy);
                        // Model to pixel: half of picOffset, plus the slider offset, plus the
                        // distance from the view origin divided by aspectXY; X = scale_x0 + 2 with
                        // aspectXY 0.2 and ofsX 0 maps to 2 + 10 = 12.
                        p1.X            = (int)Math.Round(this.picOffset * 0.5 + this.ofsX
                                                + (pTemp1.x - this.scale_x0) / this.aspectXY, MidpointRounding.AwayFromZero);
                        p2.X            = (int)Math.Round(this.picOffset * 0.5 + this.ofsX
                                                + (pTemp2.x - this.scale_x0) / this.aspectXY, MidpointRounding.AwayFromZero);
                        p1.Y            = (int)Math.Round(this.picOffset * 0.5 + this.ofsY
                                                + (pTemp1.y - this.scale_y0) / this.aspectXY, MidpointRounding.AwayFromZero);
                        p2.Y            = (int)Math.Round(this.picOffset * 0.5 + this.ofsY
                                                + (pTemp2.y - this.scale_y0) / this.aspectXY, MidpointRounding.AwayFromZero);
                        // Screen Y grows downward, so Y is mirrored against the client height.
                        rClient1    = this.picChar.ClientRectangle;
                        p1.Y        = rClient1.Height - p1.Y;
                        rClient2       = this.picChar.ClientRectangle;
                        p2.Y        = rClient2.Height - p2.Y;
                        if(iLin > 0) //Arco
                            {
                            //Parametri
                            arcCur.cp.PntSet((double)((int)Math.Round(this.picOffset * 0.5 + this.ofsX
                                                    + (dx - this.scale_x0) / this.aspectXY, MidpointRounding.AwayFromZero))
                                                , (double)((int)Math.Round(this.picOffset * 0.5 + this.ofsY
                                                    + (dy - this.scale_y0) / this.aspectXY, MidpointRounding.AwayFromZero))); //p centro arco
                            // The arc centre goes through the same transform and mirror as the end
                            // points; the radius is then measured in pixels from it to the start
                            // point.
                            rClient3    = this.picChar.ClientRectangle;
                            arcCur.cp.y = rClient3.Height - arcCur.cp.y;
                            arcCur.rad  = CadGeo.GeoDistancePntToPnt(arcCur.cp.x, arcCur.cp.y, (double)p1.X, (double)p1.Y);
                            arcCur.sp.PntSet((double)p1.X, (double)p1.Y, 0.0); 
                            arcCur.ep.PntSet((double)p2.X, (double)p2.Y, 0.0);
                            // The direction flag is inverted, since mirroring Y reverses the
                            // turning sense on screen.
                            arcCur.sr = (short)(arcCur.sr != 0 ? 0 : 1);
                            CadGeo.GeoAngleArc(CAD_ANGLE.ANGLE_DEF, arcCur, ref dy);
                            // An arc with a radius under 0.001 pixel is drawn as a chord.
                            if(arcCur.rad < 0.001)
                                e.Graphics.DrawLine(pPen, p1, p2);
                            else
                                {
                                // The start angle is taken from the centre to p1 or to p2
                                // depending on the direction flag, and DrawArc gets the bounding
                                // square of the circle; if DrawArc throws, the chord is drawn
                                // instead.
                                CadGeo.GeoAngleTwoPnt(CAD_ANGLE.ANGLE_DEF, arcCur.cp, (arcCur.sr > 0 ? (new CAD_PNT2D((double)p1.X, (double)p1.Y))
                                                            : (new CAD_PNT2D((double)p2.X, (double)p2.Y))), ref dx);
                                try
                                    {
                                    e.Graphics.DrawArc(pPen,
                                        (float)(arcCur.cp.x - arcCur.rad), (float)(arcCur.cp.y - arcCur.rad),
                                            (float)(arcCur.rad * 2.0), (float)(arcCur.rad * 2.0),
                                                (float)dx, (float)dy);
                                    }
                                catch
                                    {
                                    e.Graphics.DrawLine(pPen, p1, p2);
                                    }
                                }
                            }
                        else if(iBulg > 0) //Curva
                            {
                            // Hermite curve in model units: the end tangents are vectors as long
                            // as the chord at angles dx and dy, built from the origin as lin.p1
                            // and lin.p2, and the walk starts at pTemp1.
                            double  dMuBy   = dz;
                            double  c1, c2, c3, c4;
                            double  t2 = 0.0, t3 = 0.0;
                            arcCur.sp.PntReset();          
                            arcCur.rad          = CadGeo.GeoDistancePntToPnt(pTemp1, pTemp2);
                            CadLine.LinPntLengthAng(CAD_ANGLE.ANGLE_DEF, arcCur.sp, arcCur.rad, dx, ref lin);
                            arcCur.ep           = lin.p2;
                            CadLine.LinPntLengthAng(CAD_ANGLE.ANGLE_DEF, arcCur.sp, arcCur.rad, dy, ref lin);
                            lin.p1              = arcCur.ep;
                            arcCur.sp.x = arcCur.cp.x = pTemp1.x;
                            arcCur.sp.y = arcCur.cp.y = pTemp1.y;
                            // curva di Hermite
                            // Formule:
                            // c1 = 2t^3 - 3t^2 + 1
                            // c2 = t^3 - 2t^2 + t
                            // c3 = -2t^3 + 3t^2
                            // c4 = t^3 - t^2
                            // dove:
                            // t = dMuBy
                            do
                                {
                                // Each pass evaluates the curve at t = dMuBy and draws a segment
                                // from the previous point (cp) to it; with step 0.25, t runs 0.25,
                                // 0.5, 0.75, 1 and the loop stops at 1.25, past 1 + step / 2.
                                t2              = dMuBy * dMuBy;
                                t3              = t2 * dMuBy;
                                c1              = 2.0 * t3 - 3.0 * t2 + 1.0;
                                c2              = t3 - 2.0 * t2 + dMuBy;
                                c3              = -2.0 * t3 + 3.0 * t2;
                                c4              = t3 - t2;
                                arcCur.ep.PntSet((c1 * arcCur.sp.x + c2 * lin.p1.x + c3 * pTemp2.x + c4 * lin.p2.x),
                                                        (c1 * arcCur.sp.y + c2 * lin.p1.y + c3 * pTemp2.y + c4 * lin.p2.y));
                                dMuBy           += dz;
                                p1.X                 = (int)Math.Round(this.picOffset * 0.5 + this.ofsX + (arcCur.cp.x - this.scale_x0) / this.aspectXY);
                                p2.X                 = (int)Math.Round(this.picOffset * 0.5 + this.ofsX + (arcCur.ep.x - this.scale_x0) / this.aspectXY);
                                p1.Y                 = (int)Math.Round(this.picOffset * 0.5 + this.ofsY + (arcCur.cp.y - this.scale_y0) / this.aspectXY);
                                p2.Y                 = (int)Math.Round(this.picOffset * 0.5 + this.ofsY + (arcCur.ep.y - this.scale_y0) / this.aspectXY);
                                rClient1             = this.picChar.ClientRectangle;
                                p1.Y        = rClient1.Height - p1.Y;
                                rClient2             = this.picChar.ClientRectangle;
                                p2.Y        = rClient2.Height - p2.Y;
                                e.Graphics.DrawLine(pPen, p1, p2);
                                // The new point becomes the start of the next segment.
                                arcCur.cp.PntSet(arcCur.ep.x, arcCur.ep.y);
                                } while(dMuBy < (1.0 + (dz * 0.5)));
                            }
                        else 
                            e.Graphics.DrawLine(pPen, p1, p2);
                        //Riposiziona punti
                        pTemp1.PntSet(pTemp2.x, pTemp2.y);
                        ++k;                        
                        ++j;
                        }
                    }
                //Assex
                p1.X        = 0;
                // Reference lines ignore ofsX and ofsY, so they stay still while the profiles
                // move: red at model Y 0 and X 0, green at rect's top UY, blue at the
                // next-character position ofsXn.
                rClient2   = this.picChar.ClientRectangle;
                p2.X = rClient2.Width;
                p1.Y        = (int)Math.Round(this.picOffset * 0.5 - this.scale_y0 / this.aspectXY);
                rClient3   = this.picChar.ClientRectangle;
                p1.Y = rClient3.Height - p1.Y;
                p2.Y        = p1.Y;
                e.Graphics.DrawLine(Pens.Red, p1, p2);
                //Asey
                p1.Y        = 0;
                rClient1   = this.picChar.ClientRectangle;
                p2.Y = rClient1.Height;
                p1.X = p2.X = (int)Math.Round(this.picOffset * 0.5 - this.scale_x0 / this.aspectXY);
                e.Graphics.DrawLine(Pens.Red, p1, p2);
                //Line Y
                p1.X        = 0;
                rClient2   = this.picChar.ClientRectangle;
                p2.X = rClient2.Width;
                p1.Y        = (int)Math.Round(this.picOffset * 0.5 + (this.rect.UY - this.scale_y0) / this.aspectXY);
                rClient3   = this.picChar.ClientRectangle;
                p1.Y = rClient3.Height - p1.Y;
                p2.Y        = p1.Y;
                e.Graphics.DrawLine(Pens.Green, p1, p2);
                //Line Offset
                p1.Y        = 0;
                rClient1   = this.picChar.ClientRectangle;
                p2.Y = rClient1.Height;
                p2.X        = p1.X = (int)Math.Round(this.picOffset * 0.5 + this.ofsXn - this.scale_x0 / this.aspectXY);
                e.Graphics.DrawLine(Pens.Blue, p1, p2);
                //
                if(this.bFirstDraw)
                    {
                    // First paint only: sliders work in pixels, bounded by the view corners
                    // divided by aspectXY and starting at 0; the text boxes take the same bounds
                    // in model units and turn on range checks.
                    this.trackH.Step        = iZoomStepMin;
                    this.trackV.Step        = iZoomStepMin;
                    this.trackHN.Step       = iZoomStepMin;
                    this.trackH.Minimum     = (int)Math.Round(this.scale_x0 / this.aspectXY);;
                    this.trackH.Maximum     = (int)Math.Round(this.scale_xfull / this.aspectXY);
                    this.trackV.Minimum     = (int)Math.Round(this.scale_y0 / this.aspectXY);
                    this.trackV.Maximum     = (int)Math.Round(this.scale_yfull / this.aspectXY);
                    this.trackHN.Minimum    = (int)Math.Round(this.scale_x0 / this.aspectXY);;
                    this.trackHN.Maximum    = (int)Math.Round(this.scale_xfull / this.aspectXY);
                    this.trackH.Value       = 0;
                    this.trackV.Value       = 0;
                    this.trackHN.Value      = 0;
                    //
                    this.txtX.MinValue		= this.scale_x0;
                    this.txtX.MaxValue		= this.scale_xfull;
                    this.txtX.Value			= this.scale_x0;
                    this.txtX.ValidateRange	= true;
                    //
                    this.txtY.MinValue		= this.scale_y0;
                    this.txtY.MaxValue		= this.scale_yfull;
                    this.txtY.Value			= this.scale_y0;
                    this.txtY.ValidateRange	= true;
                    //
                    this.txtXn.MinValue		= this.scale_x0;
                    this.txtXn.MaxValue		= this.scale_xfull;
                    this.txtXn.Value		= this.scale_x0;
                    this.txtXn.ValidateRange= true;
                    //
                    this.txtX.ReadOnly			= false;
                    this.txtXn.ReadOnly			= false;
                    // The Y box stays read-only for a new font.
                    if(this.bInitFont == false)
                        this.txtY.ReadOnly			= false;
                    }
                }
			//
			//test limiti
			this.OffsetX								= CommonSet.TestRange(this.aspectXY * this.ofsX, this.txtX.MinValue, this.txtX.MaxValue);
			this.BaseLine								= CommonSet.TestRange(this.aspectXY * this.ofsY, this.txtY.MinValue, this.txtY.MaxValue);
			this.OffsetXnext							= CommonSet.TestRange(this.aspectXY * this.ofsXn, this.txtXn.MinValue, this.txtXn.MaxValue);
			//
			this.txtX.Value								= this.OffsetX;
			this.txtY.Value								= this.BaseLine;
			this.txtXn.Value							= this.OffsetXnext;
			this.bFirstDraw								= false;
			this.isEvent                                = false;
			return;
		}

		/// <summary>
		/// Custom paint for the one Jolly cell; all other cells keep the grid's default drawing.
		/// </summary>
		private void gridMap_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
            if(this.DesignMode == true)
                return;
            //
            if(e.ColumnIndex < 0 || e.RowIndex < 0 || e.ColumnIndex != this.nColJolly || e.RowIndex != this.nRowJolly)
                return;  
            // Centres the Jolly image in the cell; Handled stops the grid from drawing its own
            // content over it.
            int imgX = e.CellBounds.Left + (int)((e.CellBounds.Width - this.imageList1.ImageSize.Width) * 0.5);
            int imgY = e.CellBounds.Top + (int)((e.CellBounds.Height - this.imageList1.ImageSize.Height) * 0.5);
            using (Brush backColor = new SolidBrush(Color.LightGreen))
			{
            e.Graphics.FillRectangle(backColor, e.CellBounds);
            e.Graphics.DrawImage(this.imageList1.Images["Jolly"], new Point(imgX, imgY));
            e.Handled = true;
			}
			return;
		}

		/// <summary>
		/// A plain click on a grid button selects that character, a Ctrl click toggles it in
		/// txtAdded.
		/// </summary>
		private void gridMap_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			//
			//Test Start Disegno
			//
			if(this.isLoad == false || this.DesignMode == true)
				return;  
			//
			DataGridViewButtonXCell b	= this.gridMap.CurrentCell as DataGridViewButtonXCell;
			if(b == null)
				return;
			// The Tag holds the code; a missing or '?' Tag parses to 32 and is ignored.
			int c						= CadType.CastToInt(b.Tag, 32);
			if(c <= 32 ||  c > 126)
				return;
			// Plain click: refused in new-font mode; otherwise selects code c, swaps to the Jolly
			// image for 126 and reloads txtAdded from the font file.
			if((Control.ModifierKeys & Keys.Control) != Keys.Control)
				{
				//Canceld sostituzione esistente
				if(this.bInitFont == true)
					return;
				this.txtValue.Value		= ((char)c).ToString();
                if(c != 126)
                    {
                    this.imgValue.Visible   = false;
                    this.txtValue.Visible   = true;
                    }
                else
                    {
                    this.imgValue.Visible   = true;
                    this.txtValue.Visible   = false;
                    }
                this.UpdateTxtAdded(c, true);
                return;
                }
			//
			//Aggiunta del carattere
			//
			if(string.IsNullOrEmpty(CadType.CastStFromObj(this.txtValue.Value)) || c == 126 || c == this.txtValue.Value.ToString()[0])
				return;
			//
			if(string.IsNullOrEmpty(this.txtAdded.Text))
				{
				this.txtAdded.Text = ((char)c).ToString();
				return;
				}
			// Toggle: a character already present is removed, otherwise appended; with 'ab',
			// Ctrl-clicking 'a' leaves 'b' and Ctrl-clicking 'c' gives 'abc'.
			string stIns = this.txtAdded.Text;
            for (int i = 0; i < stIns.Length; ++i)
			{
	            if(stIns[i] == c)
		            {
		            this.txtAdded.Text = this.txtAdded.Text.Replace(((char)c).ToString(), string.Empty).Trim();
		            return;
		            }
			}
            this.txtAdded.Text += ((char)c).ToString();
			return;
		}
		
		/// <summary>
		/// Empties the added list, so UseKey then returns an empty string.
		/// </summary>
		private void btnAddedDel_Click(object sender, EventArgs e)
		{
			this.txtAdded.Text = string.Empty;
			return;
		}

		/// <summary>
		/// The slider value is the X shift in pixels; a change repaints, and the paint writes the
		/// matching model value into txtX.
		/// </summary>
		private void trackH_ValueChanged(object sender, System.EventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.ofsX == this.trackH.Value)
				return;
			this.ofsX									= this.trackH.Value;
			this.picChar.Invalidate();
			return;
		}
		
		/// <summary>
		/// Setting the slider to 0 goes through trackH_ValueChanged, which repaints.
		/// </summary>
		private void btnX0_Click(object sender, System.EventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.ofsX == 0)
				return;
			this.trackH.Value							= 0;
			return;
		}

		/// <summary>
		/// Typed X in model units: out-of-range values are refused through e.Cancel; otherwise the
		/// slider moves to the nearest pixel, so 3.1 with aspectXY 0.2 gives 16 and the repaint
		/// shows 3.2.
		/// </summary>
		private void txtX_ValueChanged(object sender, ValueEventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.isEvent == true)
				return;
			this.OffsetX								= CadType.CastToDbl(e.NewValue, this.OffsetX);
			if(this.OffsetX < this.scale_x0 || this.OffsetX > this.scale_xfull)
			{
				e.Cancel = true;
				return;
			}
			this.trackH.Value							= (int)Math.Round(this.OffsetX / this.aspectXY);
			return;
		}
		
		/// <summary>
		/// Same as trackH_ValueChanged for the baseline, but ignored for a new font.
		/// </summary>
		private void trackV_ValueChanged(object sender, System.EventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.bInitFont == true || this.ofsY == this.trackV.Value)
				return;
			this.ofsY									= this.trackV.Value;
			this.picChar.Invalidate();
			return;
		}
		
		private void btnY0_Click(object sender, System.EventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.bInitFont == true || this.ofsY == 0)
				return;
			this.trackV.Value							= 0;
			return;
		}
		
		/// <summary>
		/// Same as txtX_ValueChanged for the baseline, ignored for a new font.
		/// </summary>
		private void txtY_ValueChanged(object sender, ValueEventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.bInitFont == true || this.isEvent == true)
				return;
			this.BaseLine								= CadType.CastToDbl(e.NewValue, this.BaseLine);
			if(this.BaseLine < this.scale_y0 || this.BaseLine > this.scale_yfull)
			{
				e.Cancel = true;
				return;
			}
			this.trackV.Value							= (int)Math.Round(this.BaseLine / this.aspectXY);
			return;
		}


		/// <summary>
		/// Same as trackH_ValueChanged for the next-character line ofsXn.
		/// </summary>
		private void trackHN_ValueChanged(object sender, System.EventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.ofsXn == this.trackHN.Value)
				return;
			this.ofsXn									= this.trackHN.Value;
			this.picChar.Invalidate();
			return;
		}
		
		private void btnXn_Click(object sender, System.EventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.ofsXn == 0)
				return;
			this.trackHN.Value							= 0;
			return;
		}

		/// <summary>
		/// Same as txtX_ValueChanged for the next-character position.
		/// </summary>
		private void txtXn_ValueChanged(object sender, ValueEventArgs e)
		{
			//
			//swap on
			//
			if(this.isLoad == false || this.isEvent == true)
				return;
			this.OffsetXnext							= CadType.CastToDbl(e.NewValue, this.OffsetXnext);
			if(this.OffsetXnext < this.scale_x0 || this.OffsetXnext > this.scale_xfull)
			{
				e.Cancel = true;
				return;
			}
			this.trackHN.Value							= (int)Math.Round(this.OffsetXnext / this.aspectXY);
			return;
		}
		

		/// <summary>
		/// Returns the characters whose section in PathFont has a C_BEFORE value equal to nCh,
		/// meaning they are mapped onto nCh; if section "97" holds 65 and nCh is 65, the result
		/// contains 'a'. Sections 33 to 125 are scanned, nCh's own is skipped, and values outside
		/// 33..125 count as none. The result is empty when nCh is outside 33..125 or PathFont is
		/// empty; bRealUpdate also writes it into txtAdded.
		/// </summary>
		private string UpdateTxtAdded(int nCh, bool bRealUpdate)
		{
			//
			//scandisce font
			//
            string  stFind  = "";
            if(nCh > 32 && nCh < 126 && !string.IsNullOrEmpty(this.PathFont))
                {
                string  stSplt  = string.Empty;
                for(int i = 33; i < 126; ++i)
                    {
                    if(i == nCh)
                        continue;
                    stSplt  = CommonSet.mCadIni[0].IniReadValueString(i.ToString(), CadLanguage.C_BEFORE, null, this.PathFont); 
                    if(!string.IsNullOrEmpty(stSplt))  
                        stSplt  = stSplt.Trim();
                    int k  = CadType.CastToInt(stSplt, 0);
                    if(k < 33 || k > 125)
                        k   = 0;
                    if(k > 0 && k == nCh)
                        stFind    += ((char)i).ToString();
                    }
                }
			if(bRealUpdate)
				this.txtAdded.Text		= stFind;
			return(stFind);
		}

		//
		//Dispose per pulizia
		//
		protected override void Dispose(bool disposing)
		{
			// Disposing the components container also frees imageList1, which was created inside
			// it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		/// <summary>
		/// Designer code that creates, sizes and places all controls and loads their images from
		/// the form's resources; the grid gets the 8 button columns the constructor's row count
		/// relies on, and imageList1 names image 0 'Jolly' for gridMap_CellPainting.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle    dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChaFont));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.txtValue = new RalneVo.CadEditControl.v2.CadEditBox();
            this.picChar = new System.Windows.Forms.PictureBox();
            this.txtH = new RalneVo.CadEditControl.v2.CadEditBox();
            this.lblH = new DevComponents.DotNetBar.LabelX();
            this.lblFont = new DevComponents.DotNetBar.LabelX();
            this.txtFont = new RalneVo.CadEditControl.v2.CadEditBox();
            this.gridMap = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.c0 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c1 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c2 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c3 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c4 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c5 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c6 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.c7 = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.trackH = new DevComponents.DotNetBar.Controls.Slider();
            this.trackV = new DevComponents.DotNetBar.Controls.Slider();
            this.btnX0 = new System.Windows.Forms.Button();
            this.btnY0 = new System.Windows.Forms.Button();
            this.txtX = new RalneVo.CadEditControl.v2.CadEditBox();
            this.txtY = new RalneVo.CadEditControl.v2.CadEditBox();
            this.imgValue = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtAdded = new System.Windows.Forms.TextBox();
            this.picAdded = new System.Windows.Forms.PictureBox();
            this.btnAddedDel = new System.Windows.Forms.Button();
            this.trackHN = new DevComponents.DotNetBar.Controls.Slider();
            this.btnXn = new System.Windows.Forms.Button();
            this.txtXn = new RalneVo.CadEditControl.v2.CadEditBox();
            ((System.ComponentModel.ISupportInitialize)(this.picChar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdded)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Image = global::RalneVo.TaltaNo.Properties.Resources.btnCancel;
            this.cmdCancel.Location = new System.Drawing.Point(289, 497);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(100, 23);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "[BTN_CANCEL]";
            this.cmdCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // cmdOk
            // 
            this.cmdOk.Image = global::RalneVo.TaltaNo.Properties.Resources.btnOk;
            this.cmdOk.Location = new System.Drawing.Point(187, 497);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(100, 23);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "[BTN_OK]";
            this.cmdOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            // 
            // txtValue
            // 
            this.txtValue.AutoSize = true;
            this.txtValue.BackColor = System.Drawing.Color.Transparent;
            this.txtValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtValue.CausesValidation = false;
            this.txtValue.CustomButtonImage = null;
            this.txtValue.DecimalNumber = 4;
            this.txtValue.Font = new System.Drawing.Font("Courier New", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtValue.HighLight = false;
            this.txtValue.ListItems = null;
            this.txtValue.Location = new System.Drawing.Point(517, 34);
            this.txtValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtValue.MaskString = RalneVo.CadEditControl.v2.MaskString.Text;
            this.txtValue.MaxLenght = 1;
            this.txtValue.MinimumSize = new System.Drawing.Size(2, 45);
            this.txtValue.Name = "txtValue";
            this.txtValue.ReadOnly = true;
            this.txtValue.SelectionLength = 0;
            this.txtValue.SelectionStart = 0;
            this.txtValue.Size = new System.Drawing.Size(56, 56);
            this.txtValue.TabIndex = 2;
            this.txtValue.TabStop = false;
            this.txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // picChar
            // 
            this.picChar.BackColor = System.Drawing.Color.White;
            this.picChar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picChar.Location = new System.Drawing.Point(11, 23);
            this.picChar.Margin = new System.Windows.Forms.Padding(0);
            this.picChar.Name = "picChar";
            this.picChar.Size = new System.Drawing.Size(360, 360);
            this.picChar.TabIndex = 5;
            this.picChar.TabStop = false;
            // 
            // txtH
            // 
            this.txtH.AutoSize = true;
            this.txtH.BackColor = System.Drawing.Color.Transparent;
            this.txtH.CausesValidation = false;
            this.txtH.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtH.CustomButtonImage = null;
            this.txtH.DecimalNumber = 4;
            this.txtH.HighLight = false;
            this.txtH.ListItems = null;
            this.txtH.Location = new System.Drawing.Point(324, 470);
            this.txtH.Margin = new System.Windows.Forms.Padding(0);
            this.txtH.Mask = RalneVo.CadEditControl.v2.Mask.Cad_Decimal;
            this.txtH.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtH.MaxLenght = 10;
            this.txtH.MaxValue = 1000D;
            this.txtH.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtH.MinValue = 5D;
            this.txtH.Name = "txtH";
            this.txtH.ReadOnly = true;
            this.txtH.SelectionLength = 0;
            this.txtH.SelectionStart = 0;
            this.txtH.Size = new System.Drawing.Size(79, 20);
            this.txtH.TabIndex = 9;
            // 
            // lblH
            // 
            this.lblH.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblH.Location = new System.Drawing.Point(9, 470);
            this.lblH.Name = "lblH";
            this.lblH.Size = new System.Drawing.Size(286, 20);
            this.lblH.TabIndex = 8;
            this.lblH.Text = "[TXT_FONT_Y]";
            // 
            // lblFont
            // 
            this.lblFont.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.lblFont.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblFont.Location = new System.Drawing.Point(9, 446);
            this.lblFont.Name = "lblFont";
            this.lblFont.Size = new System.Drawing.Size(195, 20);
            this.lblFont.TabIndex = 6;
            this.lblFont.Text = "[TXT_FONT_USE]";
            // 
            // txtFont
            // 
            this.txtFont.AutoSize = true;
            this.txtFont.BackColor = System.Drawing.Color.Transparent;
            this.txtFont.CausesValidation = false;
            this.txtFont.CustomButtonImage = null;
            this.txtFont.DecimalNumber = 4;
            this.txtFont.HighLight = false;
            this.txtFont.ListItems = null;
            this.txtFont.Location = new System.Drawing.Point(209, 446);
            this.txtFont.Margin = new System.Windows.Forms.Padding(0);
            this.txtFont.MaskString = RalneVo.CadEditControl.v2.MaskString.Text;
            this.txtFont.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtFont.Name = "txtFont";
            this.txtFont.ReadOnly = true;
            this.txtFont.SelectionLength = 0;
            this.txtFont.SelectionStart = 0;
            this.txtFont.Size = new System.Drawing.Size(194, 20);
            this.txtFont.TabIndex = 7;
            // 
            // gridMap
            // 
            this.gridMap.AllowUserToAddRows = false;
            this.gridMap.AllowUserToDeleteRows = false;
            this.gridMap.AllowUserToResizeColumns = false;
            this.gridMap.AllowUserToResizeRows = false;
            this.gridMap.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridMap.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMap.ColumnHeadersVisible = false;
            this.gridMap.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[8]{this.c0,this.c1,this.c2,this.c3,this.c4,this.c5,this.c6,this.c7});
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Courier New", 8.25F);
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridMap.DefaultCellStyle = dataGridViewCellStyle7;
            this.gridMap.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.gridMap.Location = new System.Drawing.Point(403, 93);
            this.gridMap.MultiSelect = false;
            this.gridMap.Name = "gridMap";
            this.gridMap.ReadOnly = true;
            this.gridMap.RowHeadersVisible = false;
            this.gridMap.RowTemplate.Height = 20;
            this.gridMap.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.gridMap.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridMap.ShowRowErrors = false;
            this.gridMap.Size = new System.Drawing.Size(170, 151);
            this.gridMap.TabIndex = 3;
            // 
            // c0
            // 
            this.c0.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c0.HeaderText = "c0";
            this.c0.Name = "c0";
            this.c0.ReadOnly = true;
            this.c0.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c0.Text = null;
            // 
            // c1
            // 
            this.c1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c1.HeaderText = "c1";
            this.c1.Name = "c1";
            this.c1.ReadOnly = true;
            this.c1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c1.Text = null;
            // 
            // c2
            // 
            this.c2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c2.FillWeight = 102.3069F;
            this.c2.HeaderText = "c2";
            this.c2.Name = "c2";
            this.c2.ReadOnly = true;
            this.c2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c2.Text = null;
            // 
            // c3
            // 
            this.c3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c3.FillWeight = 102.3069F;
            this.c3.HeaderText = "c3";
            this.c3.Name = "c3";
            this.c3.ReadOnly = true;
            this.c3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.c3.Text = null;
            // 
            // c4
            // 
            this.c4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c4.FillWeight = 102.3069F;
            this.c4.HeaderText = "c4";
            this.c4.Name = "c4";
            this.c4.ReadOnly = true;
            this.c4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.c4.Text = null;
            // 
            // c5
            // 
            this.c5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c5.FillWeight = 102.3069F;
            this.c5.HeaderText = "c5";
            this.c5.Name = "c5";
            this.c5.ReadOnly = true;
            this.c5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.c5.Text = null;
            // 
            // c6
            // 
            this.c6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c6.FillWeight = 102.3069F;
            this.c6.HeaderText = "c6";
            this.c6.Name = "c6";
            this.c6.ReadOnly = true;
            this.c6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.c6.Text = null;
            // 
            // c7
            // 
            this.c7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.c7.FillWeight = 102.3069F;
            this.c7.HeaderText = "c7";
            this.c7.Name = "c7";
            this.c7.ReadOnly = true;
            this.c7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.c7.Text = null;
            // 
            // trackH
            // 
            this.trackH.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.trackH.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.trackH.FocusCuesEnabled = false;
            this.trackH.LabelVisible = false;
            this.trackH.LabelWidth = 68;
            this.trackH.Location = new System.Drawing.Point(0, 387);
            this.trackH.Maximum = 10;
            this.trackH.Name = "trackH";
            this.trackH.Size = new System.Drawing.Size(380, 18);
            this.trackH.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.trackH.TabIndex = 13;
            this.trackH.TabStop = false;
            this.trackH.TrackMarker = false;
            this.trackH.Value = 0;
            // 
            // trackV
            // 
            this.trackV.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.trackV.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.trackV.FocusCuesEnabled = false;
            this.trackV.LabelVisible = false;
            this.trackV.LabelWidth = 68;
            this.trackV.Location = new System.Drawing.Point(379, 15);
            this.trackV.Maximum = 10;
            this.trackV.Name = "trackV";
            this.trackV.Size = new System.Drawing.Size(18, 376);
            this.trackV.SliderOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.trackV.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.trackV.TabIndex = 10;
            this.trackV.TabStop = false;
            this.trackV.TrackMarker = false;
            this.trackV.Value = 0;
            // 
            // btnX0
            // 
            this.btnX0.AutoSize = true;
            this.btnX0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnX0.Image = ((System.Drawing.Image)(resources.GetObject("btnX0.Image")));
            this.btnX0.Location = new System.Drawing.Point(247, 410);
            this.btnX0.Margin = new System.Windows.Forms.Padding(2);
            this.btnX0.Name = "btnX0";
            this.btnX0.Size = new System.Drawing.Size(38, 22);
            this.btnX0.TabIndex = 14;
            this.btnX0.TabStop = false;
            // 
            // btnY0
            // 
            this.btnY0.AutoSize = true;
            this.btnY0.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnY0.Image = ((System.Drawing.Image)(resources.GetObject("btnY0.Image")));
            this.btnY0.Location = new System.Drawing.Point(403, 32);
            this.btnY0.Margin = new System.Windows.Forms.Padding(1);
            this.btnY0.Name = "btnY0";
            this.btnY0.Size = new System.Drawing.Size(22, 38);
            this.btnY0.TabIndex = 11;
            this.btnY0.TabStop = false;
            // 
            // txtX
            // 
            this.txtX.AutoSize = true;
            this.txtX.BackColor = System.Drawing.Color.Transparent;
            this.txtX.CausesValidation = false;
            this.txtX.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtX.CustomButtonImage = null;
            this.txtX.DecimalNumber = 4;
            this.txtX.HighLight = false;
            this.txtX.ListItems = null;
            this.txtX.Location = new System.Drawing.Point(288, 412);
            this.txtX.Margin = new System.Windows.Forms.Padding(0);
            this.txtX.Mask = RalneVo.CadEditControl.v2.Mask.Cad_Decimal;
            this.txtX.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtX.MaxLenght = 5;
            this.txtX.MaxValue = 1000D;
            this.txtX.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtX.MinValue = 0D;
            this.txtX.Name = "txtX";
            this.txtX.ReadOnly = true;
            this.txtX.SelectionLength = 0;
            this.txtX.SelectionStart = 0;
            this.txtX.Size = new System.Drawing.Size(79, 20);
            this.txtX.TabIndex = 15;
            // 
            // txtY
            // 
            this.txtY.AutoSize = true;
            this.txtY.BackColor = System.Drawing.Color.Transparent;
            this.txtY.CausesValidation = false;
            this.txtY.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtY.CustomButtonImage = null;
            this.txtY.DecimalNumber = 4;
            this.txtY.HighLight = false;
            this.txtY.ListItems = null;
            this.txtY.Location = new System.Drawing.Point(402, 71);
            this.txtY.Margin = new System.Windows.Forms.Padding(0);
            this.txtY.Mask = RalneVo.CadEditControl.v2.Mask.Cad_Decimal;
            this.txtY.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtY.MaxLenght = 5;
            this.txtY.MaxValue = 1000D;
            this.txtY.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtY.MinValue = 0D;
            this.txtY.Name = "txtY";
            this.txtY.ReadOnly = true;
            this.txtY.SelectionLength = 0;
            this.txtY.SelectionStart = 0;
            this.txtY.Size = new System.Drawing.Size(79, 20);
            this.txtY.TabIndex = 12;
            // 
            // imgValue
            // 
            this.imgValue.BackColor = System.Drawing.Color.White;
            this.imgValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgValue.Image = ((System.Drawing.Image)(resources.GetObject("imgValue.Image")));
            this.imgValue.Location = new System.Drawing.Point(483, 34);
            this.imgValue.Name = "imgValue";
            this.imgValue.Size = new System.Drawing.Size(56, 56);
            this.imgValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgValue.TabIndex = 25;
            this.imgValue.TabStop = false;
            this.imgValue.Visible = false;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Jolly");
            // 
            // txtAdded
            // 
            this.txtAdded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAdded.Enabled = false;
            this.txtAdded.Location = new System.Drawing.Point(428, 354);
            this.txtAdded.Multiline = true;
            this.txtAdded.Name = "txtAdded";
            this.txtAdded.Size = new System.Drawing.Size(144, 45);
            this.txtAdded.TabIndex = 5;
            // 
            // picAdded
            // 
            this.picAdded.BackColor = System.Drawing.Color.White;
            this.picAdded.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picAdded.Image = ((System.Drawing.Image)(resources.GetObject("picAdded.Image")));
            this.picAdded.Location = new System.Drawing.Point(402, 354);
            this.picAdded.Margin = new System.Windows.Forms.Padding(1);
            this.picAdded.Name = "picAdded";
            this.picAdded.Size = new System.Drawing.Size(24, 24);
            this.picAdded.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picAdded.TabIndex = 27;
            this.picAdded.TabStop = false;
            // 
            // btnAddedDel
            // 
            this.btnAddedDel.Image = ((System.Drawing.Image)(resources.GetObject("btnAddedDel.Image")));
            this.btnAddedDel.Location = new System.Drawing.Point(402, 380);
            this.btnAddedDel.Margin = new System.Windows.Forms.Padding(1);
            this.btnAddedDel.Name = "btnAddedDel";
            this.btnAddedDel.Size = new System.Drawing.Size(24, 20);
            this.btnAddedDel.TabIndex = 4;
            // 
            // trackHN
            // 
            this.trackHN.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.trackHN.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.trackHN.FocusCuesEnabled = false;
            this.trackHN.LabelVisible = false;
            this.trackHN.LabelWidth = 68;
            this.trackHN.Location = new System.Drawing.Point(0, 2);
            this.trackHN.Maximum = 10;
            this.trackHN.Name = "trackHN";
            this.trackHN.Size = new System.Drawing.Size(380, 18);
            this.trackHN.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.trackHN.TabIndex = 28;
            this.trackHN.TabStop = false;
            this.trackHN.TrackMarker = false;
            this.trackHN.Value = 0;
            // 
            // btnXn
            // 
            this.btnXn.AutoSize = true;
            this.btnXn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btnXn.Image = ((System.Drawing.Image)(resources.GetObject("btnXn.Image")));
            this.btnXn.Location = new System.Drawing.Point(399, 0);
            this.btnXn.Margin = new System.Windows.Forms.Padding(2);
            this.btnXn.Name = "btnXn";
            this.btnXn.Size = new System.Drawing.Size(38, 22);
            this.btnXn.TabIndex = 29;
            this.btnXn.TabStop = false;
            // 
            // txtXn
            // 
            this.txtXn.AutoSize = true;
            this.txtXn.BackColor = System.Drawing.Color.Transparent;
            this.txtXn.CausesValidation = false;
            this.txtXn.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtXn.CustomButtonImage = null;
            this.txtXn.DecimalNumber = 4;
            this.txtXn.HighLight = false;
            this.txtXn.ListItems = null;
            this.txtXn.Location = new System.Drawing.Point(441, 2);
            this.txtXn.Margin = new System.Windows.Forms.Padding(0);
            this.txtXn.Mask = RalneVo.CadEditControl.v2.Mask.Cad_Decimal;
            this.txtXn.MaskString = RalneVo.CadEditControl.v2.MaskString.Numeric;
            this.txtXn.MaxLenght = 5;
            this.txtXn.MaxValue = 1000D;
            this.txtXn.MinimumSize = new System.Drawing.Size(0, 20);
            this.txtXn.MinValue = 0D;
            this.txtXn.Name = "txtXn";
            this.txtXn.ReadOnly = true;
            this.txtXn.SelectionLength = 0;
            this.txtXn.SelectionStart = 0;
            this.txtXn.Size = new System.Drawing.Size(79, 20);
            this.txtXn.TabIndex = 30;
            // 
            // frmChaFont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 527);
            this.Controls.Add(this.txtXn);
            this.Controls.Add(this.btnXn);
            this.Controls.Add(this.trackHN);
            this.Controls.Add(this.btnAddedDel);
            this.Controls.Add(this.picAdded);
            this.Controls.Add(this.txtAdded);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.btnY0);
            this.Controls.Add(this.btnX0);
            this.Controls.Add(this.trackV);
            this.Controls.Add(this.trackH);
            this.Controls.Add(this.gridMap);
            this.Controls.Add(this.txtFont);
            this.Controls.Add(this.lblFont);
            this.Controls.Add(this.txtH);
            this.Controls.Add(this.lblH);
            this.Controls.Add(this.picChar);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.imgValue);
            this.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChaFont";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "TAGGRAFFE";
            this.Text = "[CHFONT]";
            ((System.ComponentModel.ISupportInitialize)(this.picChar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picAdded)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
