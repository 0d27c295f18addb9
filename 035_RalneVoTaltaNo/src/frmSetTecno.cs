/*
 * Shows a tool table either for editing or for picking a tool or a parameter. In edit mode
 * (CanWrite true), LoadFile and Load read tecnoset.xml from the CAD config folder into the
 * dataTecno grid, one row per tool. Each row's parameters are kept as a "kind=value;" string in
 * the Tag of its N cell. UpdateRow copies the chosen row into propOneTool, whose properties are
 * built from the mModelTool table; UpdateLista writes them back to row nEditRow, and OK or a
 * confirmed exit rebuilds the XML through SaveFile. In read-only mode, one of SelectTecno,
 * SelectParTecno or SelectViewTecno must be called before the form loads; values then come from
 * CommonSet.mCadTecno in two units joined by '|', and callers read the choice back through
 * SelectedTecno or SelectedParTecno.
 */
namespace RalneVo.TaltaNo
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.IO;
	using System.Windows.Forms;
	using System.Diagnostics;

	using System.Xml;

	using RalneVo.CadLibrary.v2;
	using RalneVo.CadGeos.v2;
	using RalneVo.CadEditControl.v2;

	/// <summary>
	/// Settaggio parametri CADTECHNO
	/// </summary>
	public partial class frmSetTecno : Form
	{
		#region enum and structure 

		/// <summary>
		/// One entry of the parameter model that Load turns into a property of propOneTool; the
		/// property id is the entry's index plus one.
		/// </summary>
		private struct SETTOOL_SET
		{
			public short nId;
			/// <summary>
			/// 0 makes an integer-style property, and UpdateLista writes it without decimals when
			/// nId is below 9000; any other value makes a real-number property. SaveFile also
			/// writes this value as the "tipo" attribute.
			/// </summary>
			public byte nUnit;
			public Boolean bPos;
			public String nName;
			/// <summary>
			/// Index used to build the "P" image key shown in lblPic; a negative value means no
			/// picture.
			/// </summary>
			public Int32 nImg;
			public Int32 nMsg;
			public short nCategory;
			public Boolean bView;
			/// <summary>
			/// Fills every field; view defaults to true, so only entries passing false become
			/// hidden properties.
			/// </summary>
			public void Initialize(short Id, byte Unit, Boolean positiv, String Name, int Img, int Msg, short Category, Boolean view = true)
			{
				nId = Id;
				nUnit = Unit;
				bPos = positiv;
				nName = Name;
				nImg = Img;
				nMsg = Msg;
				nCategory = Category;
				bView = view;
			}
		}
		/// <summary>
		/// Scratch record for one parameter: ReadInfoParam fills it from a param element, LoadFile
		/// and Load read values into it from mCadTecno, and WriteInfoParam writes it out.
		/// </summary>
		private struct OneParam
		{
			public Int64 nKind;
			public String nName;
			public int nTipo;
			public double qValue;
			public String nValString;
			public int iValue;
		}
		#endregion

		#region private var

		/// <summary>
		/// Stays false until the end of FrmSetTecno_Load; the value-changed handlers ignore events
		/// while it is false, and the CanWrite setter takes effect only during that time.
		/// </summary>
		private bool isLoad = false;
		/// <summary>
		/// True selects edit mode (XML file); false selects one of the read-only modes driven by
		/// the flags below.
		/// </summary>
		private bool bCanWrite = true;
		/// <summary>
		/// Set by OK, Cancel or a confirming double-click; while it is false in edit mode,
		/// FormClosing routes through the Cancel logic and can keep the form open.
		/// </summary>
		private bool bBtnExit = false;
		/// <summary>
		/// The three mode flags exclude each other: each Select* method returns early when another
		/// mode is already set.
		/// </summary>
		private bool bViewTecno = false;
		private bool bSelectTecno = false;
		private bool bSelectParTecno = false;
		/// <summary>
		/// In read-only mode, values are read in both mPrgUnit and mPrgUnitAlt so that the unit
		/// radio buttons can switch between them without a new read.
		/// </summary>
		private bool bSetUnitTecno = false;
		/// <summary>
		/// Settings buffer from the caller, parsed with SbufToOneField for the UNIT, SIDE and
		/// EDITTYPETOOL fields.
		/// </summary>
		private String m_stSetting = String.Empty;
		/// <summary>
		/// Machine, group, subgroup, tool and type values that are handed back by SelectedTecno or
		/// SelectedParTecno.
		/// </summary>
		private int m_Nmac = 1;
		private int m_NGrup = 1;
		private int m_nSubGru = 0;
		private int m_nTool = 0;
		private int m_nTipoTool = 0;
		/// <summary>
		/// Unit parsed from the settings; mPrgSide is kept between 0 and 7 by SelectTecno.
		/// </summary>
		private Int16 mPrgUnit = 0;
		private Int16 mPrgSide = 0;
		/// <summary>
		/// The other unit of the pair (0 becomes 1, 1 becomes 0), used for the second reading of
		/// each value.
		/// </summary>
		private Int16 mPrgUnitAlt = 0;
		/// <summary>
		/// When false, SelectedTecno leaves m_nTipoTool unchanged.
		/// </summary>
		private bool bEditTipoTool = true;
		private bool bFunzSelected = false;
		/// <summary>
		/// Row whose properties may still need writing back by UpdateLista; -1 means nothing is
		/// pending.
		/// </summary>
		private int nEditRow = -1;
		/// <summary>
		/// First row left visible by FiltraLista; OpzUNIT_CheckedChanged uses it when no row is
		/// current.
		/// </summary>
		private int nFirstVisible = -1;
		/// <summary>
		/// Reentrancy guard raised by UpdateRow and PropOneTool_Browse so that property events
		/// caused by code-driven value changes are ignored.
		/// </summary>
		private bool mIsInEvent = false;
		/// <summary>
		/// Cleared when the tool number is edited, so that the next UpdateLista sorts the grid
		/// again.
		/// </summary>
		private bool bSort = true;
		/// <summary>
		/// Unit currently displayed; compared with mPrgUnit to choose which half of a '|' tag is
		/// shown.
		/// </summary>
		private Int16 viewUnit;
		/// <summary>
		/// Holds up to 40 entries; the list ends at the first entry whose nId is 0. Load fills at
		/// most 32 slots (20 fixed, 1 optional, 10 extra and the terminator).
		/// </summary>
		private SETTOOL_SET[] mModelTool = new SETTOOL_SET[40];
		/// <summary>
		/// Used for reading in LoadFile and rebuilt from scratch by SaveFile.
		/// </summary>
		private XmlDocument docXml = new XmlDocument();
		private XmlNode currNode = null;
		private XmlNode groupNode = null;
		private XmlNode paramNode = null;
		/// <summary>
		/// Shared scratch record, overwritten by every ReadInfoParam call and every read from
		/// mCadTecno.
		/// </summary>
		private OneParam myParam;
		/// <summary>
		/// Copy of myParam that holds the value in mPrgUnitAlt; when no second read is made, it
		/// equals myParam.
		/// </summary>
		private OneParam myParamUnitAlt;

		/// <summary>
		/// Counter read from the "upd" attribute and increased by one on each save.
		/// </summary>
		private Int64 updTecno = 0;
		/// <summary>
		/// Unit stored in the XML, forced to 0 or 1 by LoadFile.
		/// </summary>
		private Int16 tecUnit = 0;
		/// <summary>
		/// Number of grid rows to create; LoadFile counts it with the same rules that Load uses to
		/// fill the rows.
		/// </summary>
		private int numSpindle = 0;
		/// <summary>
		/// Highest tool number probed in mCadTecno in read-only mode.
		/// </summary>
		private int numSpindleMax = 0;
		/// <summary>
		/// Three values per area, shown in the X, Y and Z boxes of the "Area 1" (areaN) and "Area
		/// 2" (areaM) groups.
		/// </summary>
		private double[] areaN = { 0, 0, 0 };
		private double[] areaM = { 0, 0, 0 };
		/// <summary>
		/// One row per axis (X, Y, Z). Column 0 feeds the txt?n box and column 1 the txt?p box.
		/// </summary>
		private double[,] limitiAssi = { { 0, 0 }, { 0, 0 }, { 0, 0 } };

		/// <summary>
		/// The same areas and limits read in mPrgUnitAlt, shown when the user switches unit in view
		/// mode.
		/// </summary>
		private double[] areaN_tecno = { 0, 0, 0 };
		private double[] areaM_tecno = { 0, 0, 0 };
		private double[,] limitiAssi_tecno = { { 0, 0 }, { 0, 0 }, { 0, 0 } };
		#endregion

		#region pubblic property
		/// <summary>
		/// The setter is ignored once loading has finished, so the mode must be chosen before the
		/// form is shown.
		/// </summary>
		internal bool CanWrite { get { return bCanWrite; } set { if (!isLoad) { bCanWrite = value; } } }
		internal bool CtrlUse { get { return cntCtrl.Checked; } }
		private bool ig = false;
		/// <summary>
		/// Set by any accepted edit; it decides whether OK or exit saves the file, and whether
		/// DialogResult becomes OK.
		/// </summary>
		internal bool IsTecnoModified { get { return ig; } private set { ig = value; } }
		#endregion

		#region con/Dis
		/// <summary>
		/// Sets the layout direction, builds the controls, then wires every handler; this form's
		/// handlers do not use the designer for wiring.
		/// </summary>
		public frmSetTecno()
		{
			RightToLeft = CommonSet.mRightToLeft;
			RightToLeftLayout = CommonSet.mRightToLeftLayout;
			//
			InitializeComponent();

			// Load builds the model and the lists; FormClosing and the two buttons control saving
			// and DialogResult.
			Load += FrmSetTecno_Load;
			HelpButtonClicked += FrmSetTecno_HelpButtonClicked;
			FormClosing += FrmSetTecno_FormClosing;

			cmdOk.Click += CmdOk_Click;
			cmdCancel.Click += CmdCancel_Click;
			btnToolAdd.Click += BtnToolAdd_Click;
			btnToolDel.Click += BtnToolDel_Click;

			dataTecno.CellPainting += DataTecno_CellPainting;
			dataTecno.RowEnter += DataTecno_RowEnter;
			dataTecno.DoubleClick += DataTecno_DoubleClick;

			propOneTool.Changed += PropOneTool_Changed;
			propOneTool.Browse += PropOneTool_Browse;
			propOneTool.KeyDown += PropOneTool_KeyDown;
			propOneTool.SelectItem += PropOneTool_SelectItem;
			propOneTool.DoubleClick += PropOneTool_DoubleClick;

			// All twelve limit and area boxes share one handler that only marks the data as
			// modified.
			txtXn.ValueChanged += TxtQ_ValueChanged;
			txtXp.ValueChanged += TxtQ_ValueChanged;
			txtYn.ValueChanged += TxtQ_ValueChanged;
			txtYp.ValueChanged += TxtQ_ValueChanged;
			txtZn.ValueChanged += TxtQ_ValueChanged;
			txtZp.ValueChanged += TxtQ_ValueChanged;
			txtXan.ValueChanged += TxtQ_ValueChanged;
			txtYan.ValueChanged += TxtQ_ValueChanged;
			txtZan.ValueChanged += TxtQ_ValueChanged;
			txtXam.ValueChanged += TxtQ_ValueChanged;
			txtYam.ValueChanged += TxtQ_ValueChanged;
			txtZam.ValueChanged += TxtQ_ValueChanged;

			// Both radio buttons share one handler, so it runs twice for one click (once for
			// unchecking, once for checking).
			opzUNIT0.CheckedChanged += OpzUNIT_CheckedChanged;
			opzUNIT1.CheckedChanged += OpzUNIT_CheckedChanged;

			cntSide.CheckedChanged += CntSide_CheckedChanged;

			// Any way of closing that does not set a new result reports Cancel.
			DialogResult = DialogResult.Cancel;
			isLoad = false;
		}
		#endregion

		#region event
		/// <summary>
		/// Builds the property model and the grid, chooses the source (XML or mCadTecno) from the
		/// mode flags, then configures controls for that mode. The final step sets isLoad so that
		/// the handlers start reacting.
		/// </summary>
		private void FrmSetTecno_Load(object sender, EventArgs e)
		{
			CommonSet.ApplyMessagesToForm(this);

			// Column tooltips hold message ids and are replaced by their text; header texts are
			// cleared because DataTecno_CellPainting draws header images instead.
			for (Int16 nLoop = 0; nLoop < dataTecno.Columns.Count; nLoop++)
			{
				dataTecno.Columns[nLoop].ToolTipText = CommonSet.LeggiMessaggio(dataTecno.Columns[nLoop].ToolTipText, true);
				dataTecno.Columns[nLoop].HeaderText = String.Empty;
			}

			// Adds the demo or beta suffix to the caption.
			this.Text += CommonSet.TextDemoBeta();

			//
			// Attiva a seconda dello stato corrente del programma
			//

			if (bCanWrite)
			{
				// In edit mode, the selection flags are reset and no two-unit reading takes place.
				bSelectTecno = false;
				bSelectParTecno = false;
				bSetUnitTecno = false;
			}
			else
			{
				//
				// Se non in scrittura e non in selezione con scelta testina 
				if (!bSelectTecno && !bSelectParTecno && !bViewTecno)
				{
					// Read-only with no mode chosen falls back to view mode with an empty settings
					// string.
					SelectViewTecno(String.Empty);
				}
				// Every read-only mode reads values in both units.
				bSetUnitTecno = true;

				// The read-only caption replaces the edit caption and its suffix.
				this.Text = CommonSet.LeggiMessaggio(903);
			}

			//
			// Creazione modello parametri utensili
			//
			String szMsg = String.Empty;
			Int32 n = 0;
			Int16 nCat = 0;

			// Builds the model in display order. The "n = n + 1" inside the index advances the
			// slot, and property ids later equal the slot index plus one (slot 0 is the tool
			// number, kind 1).
			mModelTool[n = 0].Initialize(1, 0, true, "#spind#", 0, 129, 0, true);
			mModelTool[n = n + 1].Initialize(6, 0, true, "#side#", 1, 131, 0, true);
			mModelTool[n = n + 1].Initialize(1002, 1, true, "#ftool#", 2, 136, 0, true);
			mModelTool[n = n + 1].Initialize(1001, 0, true, "#tecnoval#", 3, 135, 0, true);
			mModelTool[n = n + 1].Initialize(110, 1, true, "#lttool#", 4, 137, 0, true);
			mModelTool[n = n + 1].Initialize(109, 1, true, "#ltool#", 5, 138, 0, true);
			mModelTool[n = n + 1].Initialize(2, 0, true, String.Empty, 0, 159, 0, true);
			mModelTool[n = n + 1].Initialize(1010, 1, false, "#t50#", 0, 147, 0, false);
			mModelTool[n = n + 1].Initialize(1011, 1, false, "#t60#", 0, 148, 0, false);
			mModelTool[n = n + 1].Initialize(1015, 0, false, "#t70#", 0, 146, 0, false);
			mModelTool[n = n + 1].Initialize(1016, 0, false, "#t80#", 0, 146, 0, false);
			mModelTool[n = n + 1].Initialize(112, 1, true, "#t90#", 0, 145, 0, false);
			mModelTool[n = n + 1].Initialize(121, 1, false, "#t40#", 6, 140, 0, true);
			mModelTool[n = n + 1].Initialize(100, 1, false, "#t10#", 7, 132, 0, true);
			mModelTool[n = n + 1].Initialize(101, 1, false, "#t20#", 8, 133, 0, true);
			mModelTool[n = n + 1].Initialize(102, 1, false, "#t30#", 9, 134, 0, true);
			mModelTool[n = n + 1].Initialize(2002, 0, false, "#t100#", 10, 144, 0, true);
			mModelTool[n = n + 1].Initialize(1005, 0, true, "#t1000#", 18, 174, 0, true);
			mModelTool[n = n + 1].Initialize(2008, 2, true, "#t200#", 11, 142, 0, true);
			mModelTool[n = n + 1].Initialize(2005, 2, true, "#t300#", 12, 143, 0, true);
			// The entry with kind 124 exists only when bCustomB is set, which shifts the slots of
			// every later entry.
			if (CommonSet.mClsTecno.bCustomB)
			{
				mModelTool[n = n + 1].Initialize(124, 0, true, "#tsuspend#", 13, 141, 0, true);
			}
			// nCat becomes 1 for the ten extra entries below, so they form one category.
			++nCat;
			// The label prefix comes from message 154 when a message table is set; otherwise it is
			// "#t", giving names such as "#t9001".
			szMsg = CommonSet.nIdMessMix > 0 && mModelTool[n].nMsg > 0 ? CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, 154, String.Empty, true) : String.Empty;
			if (String.IsNullOrEmpty(szMsg))
			{
				szMsg = "#t";
			}
			// Adds ten entries with kinds 9001 to 9010; nImg -1 means no picture, and nMsg 0 makes
			// their label equal to the generated name.
			for (Int16 nLoop = 1; nLoop <= 10; nLoop++)
			{
				mModelTool[n = n + 1].Initialize((Int16)(9000 + nLoop), (byte)0, false, szMsg + (9000 + nLoop), -1, 0, nCat, true);
			}
			// Terminator: every loop over mModelTool stops at nId 0.
			mModelTool[n = n + 1].Initialize(0, 0, false, "", 0, 0, 0, true);
			// Loads the tool count, units, limits and areas before the grid is sized.
			LoadFile();

			viewUnit = (bSelectTecno || bSelectParTecno || bViewTecno) ? mPrgUnit : tecUnit;
			//
			//  Inizializza property
			//
			propOneTool.Clear();
			propOneTool.ShowToolBar = false;
			propOneTool.ShowHelp = bCanWrite;
			propOneTool.ShowColError = false;
			// The decimal count follows the unit that is shown: the program unit in read-only
			// modes, the file unit when editing.
			if (bSelectTecno || bSelectParTecno || bViewTecno)
				propOneTool.DecimalNumber = mPrgUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;
			else
				propOneTool.DecimalNumber = tecUnit == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH;

			// The separator follows the global setting: '.' selects a point, anything else selects
			// a comma.
			propOneTool.DecimalSeparator = CommonSet.mCharSep == '.' ? DecimalSeparator.CharPoint : DecimalSeparator.CharComma;
			//
			//  Preparazione nuovo elemento
			//
			propOneTool.BeginUpdate();
			propOneTool.ForeColorDisabled = Color.DimGray;
			// Builds the "#kind#" lookup of kinds accepted from the XML; slot 0 (kind 1) and kind
			// 2 are left out. After the first three slots it reads "#6#1002#".
			String szNon = "#";
			Category cat = null;
			nCat = 0;
			Property prop = null;
			// One property per model entry, with id n + 1, so that mModelTool[id - 1] maps a
			// property back to its entry.
			for (n = 0; n < 40; n++)
			{
				// Stops at the terminator entry.
				if (mModelTool[n].nId == 0) break;
				if (n > 0 && mModelTool[n].nId != 2)
					szNon += mModelTool[n].nId.ToString() + "#";
				//  Nome
				szMsg = CommonSet.nIdMessMix > 0 && mModelTool[n].nMsg > 0 ?
					CommonSet.LeggiMessaggio(CommonSet.nIdMessMix, mModelTool[n].nMsg, mModelTool[n].nName, true) : mModelTool[n].nName;
				//  Category
				if (mModelTool[n].nCategory == 0)
				{
					cat = null;
				}
				else
				{
					// A new category is created only when the category number changes; it takes
					// the label of its first member plus a colon.
					if (mModelTool[n].nCategory != nCat)
						cat = propOneTool.CreateCategory(szMsg + ":");
					nCat = mModelTool[n].nCategory;
				}
				//  Property
				if (mModelTool[n].nUnit == 0)
				{
					// Kinds 6 and 1001 get a select-list editor whose Browse opens a dialog; kind
					// 2 is a letter field outside any category; kind 1005 uses a combo list.
					if (mModelTool[n].nId == 6 || mModelTool[n].nId == 1001)
						prop = propOneTool.CreateProperty(cat, n + 1, szMsg, Mask.Number, MaskEditor.SelectList);
					else if (mModelTool[n].nId == 2)
						prop = propOneTool.CreateProperty(n + 1, szMsg, Mask.Letter, MaskEditor.SelectList);
					else if (mModelTool[n].nId == 1005)
						prop = propOneTool.CreateProperty(cat, n + 1, szMsg, Mask.NumberList, MaskEditor.ComboList);
					else
						prop = propOneTool.CreateProperty(cat, n + 1, szMsg, Mask.Number);
					// The built-in range check is off; PropOneTool_Changed applies the limits for
					// each kind instead.
					prop.MaxLenght = 10;
					prop.MinValue = 0;
					prop.MaxValue = 0;
					prop.ValidateRange = false;
					if (mModelTool[n].nId == 1 || mModelTool[n].nId == 124)
						prop.Description = CommonSet.ReplaceMultMessaggio(130, "#field#", "500");
					else if (mModelTool[n].nId == 6)
					{
						// Kind 6 is read-only, so its value changes only through the faces dialog
						// in PropOneTool_Browse.
						prop.ReadOnly = true;
						prop.Description = CommonSet.LeggiMessaggio(128) + ":" + CommonSet.sz_NotationPositiveOpenOnSelect;
					}
					else if (mModelTool[n].nId == 1001)
					{
						prop.ReadOnly = true;
						prop.Description = CommonSet.ReplaceMultMessaggio(130, "#field#", CommonSet.sz_NotationPositiveOpenOnSelect);
					}
					else if (mModelTool[n].nId == 2)
					{
						// Kind 2 holds up to 30 characters and is read-only; its Browse opens the
						// shape dialog.
						prop.MaxLenght = 30;
						prop.ReadOnly = true;
						prop.BackColor2 = Color.LightSeaGreen;
						prop.EmptyLine = true;
					}
					else if (mModelTool[n].bPos)
						prop.Description = CommonSet.ReplaceMultMessaggio(131, "#field#", "");
				}
				else
				{
					// Real-number properties use the overload without a category when no category
					// is active.
					if (cat == null)
						prop = propOneTool.CreateProperty(n + 1, szMsg, Mask.RealNumber);
					else
						prop = propOneTool.CreateProperty(cat, n + 1, szMsg, Mask.RealNumber);
					prop.MaxLenght = 20;
					prop.MinValue = 0;
					prop.MaxValue = 0;
					prop.ValidateRange = false;
					if (mModelTool[n].bPos)
						prop.Description = CommonSet.ReplaceMultMessaggio(134, "#field#", "");
				}
				//
				if (!mModelTool[n].bView) prop.Visible = false;
				// Properties inside a category get a second background colour.
				if (cat != null) prop.BackColor2 = Color.LightSeaGreen;
			}
			propOneTool.EndUpdate();

			//
			//  Prepara lista utensili con relativi parametri
			//
			dataTecno.RowCount = numSpindle;
			// The grid now has numSpindle empty rows; the loops below fill them by index n.
			n = 0;
			int nSp = 0;
			int nLoadSp = 0;
			String szLinea = String.Empty;
			
			// Edit mode makes a second pass over the XML with the same tool filter that LoadFile
			// used, so n never passes the row count.
			if (!bSelectTecno && !bSelectParTecno && !bViewTecno)
			{
				//	Inizio
				if (currNode != null)
				{
					// currNode is the /tecno element found by LoadFile; it is null when the file
					// is missing or unreadable.
					groupNode = currNode.FirstChild;
					while (groupNode != null)
					{
						if (groupNode.NodeType == XmlNodeType.Element && String.Compare(groupNode.Name, "tool") == 0 && groupNode.Attributes != null)
						{
							nSp = 0;
							// A missing or non-numeric nsp becomes 0, which the next test rejects.
							if( !Int32.TryParse(CommonSet.LeggiAttributo(groupNode, "nsp"), out nSp) ) nSp = 0;
							// Keeps only tools numbered 1 to 500 in strictly rising order. For nsp
							// 1, 3, 2, 5 the rows are 1, 3 and 5; the 2 is skipped.
							if (nSp > 0 && nSp <= 500 && nSp > nLoadSp)
							{
								szLinea = String.Empty;
								nLoadSp = nSp;
								dataTecno["N", n].Value = nSp;
								paramNode = groupNode.FirstChild;
								while (paramNode != null)
								{
									if (paramNode.NodeType == XmlNodeType.Element && String.Compare(paramNode.Name, "param") == 0 && paramNode.Attributes != null)
									{
										// Only kinds present in szNon are kept; the '#' delimiters
										// stop kind 10 from matching "#100#".
										ReadInfoParam(paramNode, ref myParam);
										// viene caricato solo se previsto dal modello
										if (szNon.IndexOf("#" + myParam.nKind.ToString() + "#") >= 0)
										{
											// The row tag lists the accepted parameters in XML
											// order, for example "6=1;1002=10;".
											szLinea += myParam.nKind.ToString() + "=" + myParam.nValString + ";";
											if (myParam.nKind == 6)
											{
												// The F, D and T columns mirror kinds 6, 1002 and
												// 1001 as absolute values.
												dataTecno["F", n].Value = Math.Abs(myParam.iValue);
											}
											else if (myParam.nKind == 1002)
											{
												dataTecno["D", n].Value = Math.Abs(myParam.qValue);
											}
											else if (myParam.nKind == 1001)
											{
												dataTecno["T", n].Value = Math.Abs(myParam.iValue);
											}
										}
									}
									paramNode = paramNode.NextSibling;
								}
								// Stores the tag on the current row, then moves to the next one.
								dataTecno["N", n++].Tag = szLinea;
							}
						}
						groupNode = groupNode.NextSibling;
					}
				}
				// The first row becomes the one to show.
				nEditRow = 0;
			}
			else
			{
				//
				// Da TecnoWin
				//
				//  Leggi   NumSpindle,
				//  			areaN[0],areaN[1],areaN[2],
				//    		areaM[0],areaM[1],areaM[2],
				// 				limitiAssi[},

				nEditRow = 0;
				String szLinTool = String.Empty;

				// Probes every tool number up to numSpindleMax and skips those that do not exist,
				// as LoadFile did when counting them.
				for (nSp = 1; nSp <= numSpindleMax; nSp++)
				{
					// Tools missing from the machine and group are skipped.
					if (!CommonSet.mCadTecno.LeggiUtensileIs(m_Nmac, m_NGrup, nSp)) continue;
					szLinea = szLinTool = String.Empty;
					dataTecno["N", n].Value = nSp;

					// Starts at slot 1 because slot 0 is the tool number, which goes to the N
					// cell.
					for (short nLoad = 1; nLoad < 40; nLoad++)
					{
						if (mModelTool[nLoad].nId == 0) break;
						// nLoadSp is reused here as a flag: 1 means the value must also be read in
						// the other unit.
						nLoadSp = 0;
						//
						//	Lettura valore in metrico
						//
						myParam.nKind = mModelTool[nLoad].nId;
						// Reads the value in the program unit into myParam.qValue.
						CommonSet.mCadTecno.LeggiUtensileInfo(mPrgUnit, m_Nmac, m_NGrup, 0, nSp, 0, myParam.nKind, String.Empty, ref myParam.qValue);
						// Kinds 6, 1001 and 124 are whole numbers: truncated, made positive, and
						// never read a second time.
						if (myParam.nKind == 6 || myParam.nKind == 1001 || myParam.nKind == 124)
						{
							myParam.iValue = (int)myParam.qValue;
							myParam.iValue = Math.Abs(myParam.iValue);
							myParam.nValString = myParam.iValue.ToString();
						}
						else
						{
							// Other kinds are made positive when the model asks for it, formatted
							// with the shown decimals, and flagged for a second read in read-only
							// mode.
							if (mModelTool[nLoad].bPos) myParam.qValue = Math.Abs(myParam.qValue);
							myParam.nValString = CadType.FormattaQuota(myParam.qValue, (Int16)propOneTool.DecimalNumber, '.');
							if (bSetUnitTecno) nLoadSp = 1;
						}
						szLinea += myParam.nKind.ToString() + "=" + myParam.nValString + ";";
						// The copy means that, without a second read, the other-unit string equals
						// the first one.
						myParamUnitAlt = myParam;
						if (nLoadSp > 0)
						{
							CommonSet.mCadTecno.LeggiUtensileInfo(mPrgUnitAlt, m_Nmac, m_NGrup, 0, nSp, 0, myParamUnitAlt.nKind, String.Empty, ref myParamUnitAlt.qValue);
							if (mModelTool[nLoad].bPos) myParamUnitAlt.qValue = Math.Abs(myParamUnitAlt.qValue);
							// The second value uses the decimal count of the other unit.
							myParamUnitAlt.nValString = CadType.FormattaQuota(myParamUnitAlt.qValue, (Int16)(mPrgUnitAlt == 0 ? CommonSet.mDecMM : CommonSet.mDecINCH), '.');
						}
						if (bSetUnitTecno)
						{
							// Builds the other-unit tag in parallel, in the same kind order.
							szLinTool += myParamUnitAlt.nKind.ToString() + "=" + myParamUnitAlt.nValString + ";";
						}
						if (myParam.nKind == 6)
						{
							dataTecno["F", n].Value = Math.Abs(myParam.iValue);
						}
						else if (myParam.nKind == 1002)
						{
							dataTecno["D", n].Value = myParam.qValue;
							if (bSetUnitTecno)
							{
								// The D cell keeps "first|other" so that OpzUNIT_CheckedChanged
								// can swap the displayed value.
								dataTecno["D", n].Tag = myParam.nValString + "|" + myParamUnitAlt.nValString;
							}
						}
						else if (myParam.nKind == 1001)
						{
							dataTecno["T", n].Value = Math.Abs(myParam.iValue);
						}
					}
					if (bSetUnitTecno)
					{
						// The row tag becomes "first-unit list|other-unit list"; UpdateRow picks
						// one half.
						szLinea += "|" + szLinTool;
					}
					// Stores the finished tag on the N cell of this row.
					dataTecno["N", n].Tag = szLinea;
					//
					if (m_nTool == nSp) nEditRow = n;
					//
					n++;
				}
				//
				// Caricamento limiti TecnoWin corrispondenza assi = 1, 2, 3
				//
				if (bViewTecno)
				{
					// Only view mode reads limits (axes 1, 2, 3) and the two areas (0 and 1);
					// szLinTool and nSp are passed only as outputs and get overwritten.
					CommonSet.mCadTecno.LeggiLimitiAsse(mPrgUnit, m_Nmac, 1, ref limitiAssi[0, 0], ref limitiAssi[0, 1]);
					CommonSet.mCadTecno.LeggiLimitiAsse(mPrgUnit, m_Nmac, 2, ref limitiAssi[1, 0], ref limitiAssi[1, 1]);
					CommonSet.mCadTecno.LeggiLimitiAsse(mPrgUnit, m_Nmac, 3, ref limitiAssi[2, 0], ref limitiAssi[2, 1]);
					CommonSet.mCadTecno.LeggiArea(mPrgUnit, m_Nmac, 0, ref szLinTool, ref nSp, ref areaN[0], ref areaN[1], ref areaN[2]);
					CommonSet.mCadTecno.LeggiArea(mPrgUnit, m_Nmac, 1, ref szLinTool, ref nSp, ref areaM[0], ref areaM[1], ref areaM[2]);
					if (bSetUnitTecno)
					{
						// The same reads in the other unit fill the *_tecno arrays.
						CommonSet.mCadTecno.LeggiLimitiAsse(mPrgUnitAlt, m_Nmac, 1, ref limitiAssi_tecno[0, 0], ref limitiAssi_tecno[0, 1]);
						CommonSet.mCadTecno.LeggiLimitiAsse(mPrgUnitAlt, m_Nmac, 2, ref limitiAssi_tecno[1, 0], ref limitiAssi_tecno[1, 1]);
						CommonSet.mCadTecno.LeggiLimitiAsse(mPrgUnitAlt, m_Nmac, 3, ref limitiAssi_tecno[2, 0], ref limitiAssi_tecno[2, 1]);
						CommonSet.mCadTecno.LeggiArea(mPrgUnitAlt, m_Nmac, 0, ref szLinTool, ref nSp, ref areaN_tecno[0], ref areaN_tecno[1], ref areaN_tecno[2]);
						CommonSet.mCadTecno.LeggiArea(mPrgUnitAlt, m_Nmac, 1, ref szLinTool, ref nSp, ref areaM_tecno[0], ref areaM_tecno[1], ref areaM_tecno[2]);
					}
				}
				//
				// Fine Caricamento da TecnoWin
				//
			}
			//
			//  Mostra lista utensili
			//
			if (dataTecno.RowCount > 0)
			{
				// Selects the chosen row and shows its parameters in the property list.
				dataTecno.CurrentCell = dataTecno[0, nEditRow];
				UpdateRow(nEditRow);
			}
			else
			{
				// With no tools, the property list stays disabled.
				propOneTool.Enabled = false;
			}

			//
			//  Mostra unita del documento xml
			//
			if (bSelectTecno || bSelectParTecno || bViewTecno)
			{
				// Setting the radio buttons here does not trigger the unit handler, because isLoad
				// is still false.
				opzUNIT0.Checked = mPrgUnit == 0;
				opzUNIT1.Checked = mPrgUnit != 0;
				viewUnit = mPrgUnit;
			}
			else
			{
				opzUNIT0.Checked = tecUnit == 0;
				opzUNIT1.Checked = tecUnit != 0;
				viewUnit = tecUnit;
			}

			//
			//	Limiti
			//
			txtXn.Value = limitiAssi[0, 0];
			// The limit boxes get their values while isLoad is false, so TxtQ_ValueChanged does
			// not mark the data as modified.
			txtXp.Value = limitiAssi[0, 1];
			txtYn.Value = limitiAssi[1, 0];
			txtYp.Value = limitiAssi[1, 1];
			txtZn.Value = limitiAssi[2, 0];
			txtZp.Value = limitiAssi[2, 1];
			//
			//	Area
			//
			txtXan.Value = areaN[0];
			txtYan.Value = areaN[1];
			txtZan.Value = areaN[2];
			txtXam.Value = areaM[0];
			txtYam.Value = areaM[1];
			txtZam.Value = areaM[2];
			//
			if (bCanWrite)
			{
				// Edit mode shows the local flag for cntCtrl and allows adding tools only below
				// 500 rows.
				cntCtrl.Checked = CommonSet.mViewTecnoLocal;
				btnToolAdd.Enabled = dataTecno.Rows.Count < 500;
				btnToolDel.Enabled = dataTecno.Rows.Count > 0;
				cntSide.Visible = false;
			}
			else
			{
				if(bViewTecno)
				{
					// View mode shows limits and areas without allowing changes.
					groupLimits.Enabled = false;
					groupAreaN.Enabled = false;
					groupAreaM.Enabled = false;
				}
				else
				{
					// The selection modes hide the top panel with limits and areas.
					splitContainer2.Panel1Collapsed = true;
				}
				//
				//  Controllo face in esecuzione
				//
				if (mPrgSide <= 0)
				{
					// With no side, the side filter button is hidden; otherwise it shows the "F"
					// image of the side.
					cntSide.Visible = false;
				}
				else
				{
					cntSide.Image = imgList.Images["F" + mPrgSide.ToString()];
				}
				//
				cntCtrl.Visible = false;
				// Read-only modes hide the add and delete buttons and turn on column sorting.
				btnToolAdd.Visible = false;
				btnToolDel.Visible = false;
				foreach (DataGridViewColumn col in dataTecno.Columns)
					col.SortMode = DataGridViewColumnSortMode.Automatic;
			}

			if (bViewTecno)
			{
				// View mode hides the OK and exit buttons.
				panelBtn.Visible = false;
			}

			// Nothing is pending after loading, so the first UpdateLista writes nothing back.
			nEditRow = -1;

			// From here on the value-changed handlers react.
			isLoad = true;
			bBtnExit = false;
		}
		/// <summary>
		/// Closing in edit mode without a button first runs the exit logic, which may ask whether
		/// to save.
		/// </summary>
		private void FrmSetTecno_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!bBtnExit && bCanWrite)
			{
				CmdCancel_Click(sender, e);
			}
			// If the prompt was cancelled, bBtnExit is still false and closing is stopped.
			if (!bBtnExit && bCanWrite)
			{
				e.Cancel = true;
				return;
			}
			// The document is dropped once the form really closes.
			docXml = null;
		}
		//
		//  Azioni Pena' su form
		//
		private void CmdOk_Click(object sender, EventArgs e)
		{
			// Edit mode commits any open editor, writes the pending row back, saves if tools
			// changed, and stores the cntCtrl flag if it changed. Setting DialogResult closes the
			// modal form after this handler returns, so bBtnExit is already set when FormClosing
			// runs.
			if (bCanWrite)
			{
				//  Fine editing
				propOneTool.EndEdit();
				//  Aggiorna lista se necessario
				UpdateLista();
				//  Salva
				if (IsTecnoModified) SaveFile();
				// ascfg is true only when the checkbox differs from the stored flag.
				bool ascfg = (cntCtrl.Checked != CommonSet.mViewTecnoLocal);
				if (ascfg)
				{
                  	CommonSet.mViewTecnoLocal = cntCtrl.Checked;
				}
				// OK is returned only when the file or the flag changed.
				DialogResult = (IsTecnoModified || ascfg) ? DialogResult.OK : DialogResult.Cancel;
			}
			else
			{
				// In the selection modes, OK takes the current row (and property) as the choice;
				// the result is OK only if a choice was made.
				if (bSelectTecno || bSelectParTecno)
				{
					if (bSelectTecno)
						SelectedTecno();
					else
						SelectedParTecno();
					DialogResult = bFunzSelected ? DialogResult.OK : DialogResult.Cancel;
				}
				else
					DialogResult = DialogResult.Cancel;
			}

			// Tells FormClosing that the exit came from a button.
			bBtnExit = true;
		}
		/// <summary>
		/// Exit button and close path for edit mode: asks whether to save only when something
		/// changed.
		/// </summary>
		private void CmdCancel_Click(object sender, EventArgs e)
		{
			// With no prompt, the No path runs and discards nothing, since nothing changed.
			DialogResult rdlg = DialogResult.No;

			if (bCanWrite)
			{
				//  Fine editing
				propOneTool.EndEdit();

				//  Aggiorna lista se necessario
				UpdateLista();
				// Flag change of cntCtrl against the stored value.
				bool ascfg = (cntCtrl.Checked != CommonSet.mViewTecnoLocal);
				//  Esci
				if (IsTecnoModified || ascfg)
				{
					// Yes, No or Cancel question with message 119.
					rdlg = CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(119), Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				}

				// Cancel returns without setting bBtnExit, so the form stays open.
				if (rdlg == DialogResult.Cancel)
					return;

				// Yes saves when tools changed; No clears both change flags, so the result is
				// Cancel.
				if (rdlg == DialogResult.Yes)
				{
					if (IsTecnoModified) SaveFile();
				}
				else
					IsTecnoModified = ascfg = false;
				// OK only when a change was kept.
				DialogResult = (IsTecnoModified || ascfg) ? DialogResult.OK : DialogResult.Cancel;
			}
			else
			{
				DialogResult = DialogResult.Cancel;
			}

			// Marks the exit as coming from a button.
			bBtnExit = true;
		}
		/// <summary>
		/// Opens the help topic named by the form's Tag, if the help file exists; errors from the
		/// help viewer are ignored.
		/// </summary>
		private void FrmSetTecno_HelpButtonClicked(object sender, CancelEventArgs e)
		{
			//
			//  Mostra HelpFile Cadmill
			//
			if (Tag != null && !String.IsNullOrEmpty(Tag.ToString()))
			{
				// Nothing is shown when the help file is missing.
				if (System.IO.File.Exists(CommonSet.sz_LanleRioAdHelp))
				{
					Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioAdHelp + "::" + Tag.ToString());
					try
					{
						// The Tag is used as a topic id.
						Help.ShowHelp(this, CommonSet.sz_LanleRioAdHelp, HelpNavigator.TopicId, Tag.ToString());
					}
					catch
					{
					}
				}
			}
			//
			//  Esci
			//
			e.Cancel = true;
		}
		//
		//	da IG Selezione
		//
		internal void SelectViewTecno(String stSetting)
		{
			// Ignored in edit mode or when another read-only mode is already set; must be called
			// before the form loads.
			if (bCanWrite || bSelectTecno || bSelectParTecno) return;
			bViewTecno = true;
			m_stSetting = stSetting;
			// Only the unit is read from the settings string.
			CadStr.SbufToOneField(m_stSetting, CommonSet.prgPaCad + "UNIT", CommonSet.szClipSep, ref mPrgUnit);
			// The other unit is the complement of the program unit.
			mPrgUnitAlt = (Int16)(mPrgUnit == 0 ? 1 : 0);
			mPrgSide = 0;
			bEditTipoTool = false;
			m_Nmac = 1;
			m_NGrup = 1;
			m_nSubGru = 0;
			m_nTool = 1;
			m_nTipoTool = 0;
		}
		/// <summary>
		/// Enters tool-selection mode; nMac, nGroup and nSubGroup are not used, and machine and
		/// group stay 1 while the subgroup stays 0.
		/// </summary>
		internal void SelectTecno(String stSetting, Int32 nMac, Int32 nGroup, Int32 nSubGroup, Int32 nTool, Int32 nTipoTool)
		{
			if (bCanWrite || bSelectParTecno || bViewTecno) return;

			bSelectTecno = true;
			m_stSetting = stSetting;
			CadStr.SbufToOneField(m_stSetting, CommonSet.prgPaCad + "UNIT", CommonSet.szClipSep, ref mPrgUnit);
			// Reads the side and whether the type may be chosen, in addition to the unit.
			CadStr.SbufToOneField(m_stSetting, CommonSet.prgPaCad + "SIDE", CommonSet.szClipSep, ref mPrgSide);
			mPrgUnitAlt = (Int16)(mPrgUnit == 0 ? 1 : 0);
			CadStr.SbufToOneField(m_stSetting, CommonSet.prgPaCad + "EDITTYPETOOL", CommonSet.szClipSep, ref bEditTipoTool);
			//
			//  Leggi se solo visualizzazione la faccia in IG Selezione testina da CADTECNO di 
			//  CAD elencata da 0 - 6
			if (mPrgSide <= 0)
			{
				// Side is kept between 0 and 7: values up to 0 become 0 and values above 6 become
				// 7, so 9 becomes 7.
				mPrgSide = 0;
			}
			else if (mPrgSide > 6)
			{
				//  Solo 'face' da 1 a 6, altrimenti 'face' 7
				mPrgSide = 7;
			}

			// The preselected row in Load is the one whose N value equals nTool.
			m_Nmac = 1;
			m_NGrup = 1;
			m_nSubGru = 0;
			m_nTool = nTool;
			m_nTipoTool = nTipoTool;
		}
		/// <summary>
		/// Returns false outside tool-selection mode; otherwise it copies the stored choice and
		/// reports whether a choice was made.
		/// </summary>
		internal bool SelectedTecno(ref Int32 nMac, ref Int32 nGroup, ref Int32 nSubGroup, ref Int32 nTool, ref Int32 nTipoTool)
		{
			if (!bSelectTecno) return false;
			nMac = m_Nmac;
			nGroup = m_NGrup;
			nSubGroup = m_nSubGru;
			nTool = m_nTool;
			nTipoTool = m_nTipoTool;


			return bFunzSelected;
		}
		/// <summary>
		/// Takes the tool number from property id GetIdParam(1) and, when allowed, the type from
		/// the kind-1001 property. Fails when no row is current.
		/// </summary>
		private bool SelectedTecno()
		{
			bFunzSelected = false;
			// -1 when the grid has no current row.
			nEditRow = (dataTecno.CurrentRow != null && dataTecno.CurrentRow.Index >= 0) ? dataTecno.CurrentRow.Index : -1;

			if (nEditRow < 0) return false;
			//
			m_nTool = CadType.CastToInt(((CadEditBox)propOneTool.Properties[GetIdParam(1)]).Value, 0);
			// m_nTool was just read from the tool-number property; the type is read only when
			// bEditTipoTool is set.
			if (bEditTipoTool)
			{
				m_nTipoTool = CadType.CastToInt(((CadEditBox)propOneTool.Properties[GetIdParam(1001)]).Value, 0);
			}

			bFunzSelected = true;

			return true;
		}
		//
		internal void SelectParTecno(String stSetting)
		{
			// Ignored in edit mode or when another read-only mode is set.
			if (bCanWrite || bSelectTecno || bViewTecno) return;

			bSelectParTecno = true;
			m_stSetting = stSetting;
			CadStr.SbufToOneField(m_stSetting, CommonSet.prgPaCad + "UNIT", CommonSet.szClipSep, ref mPrgUnit);
			//
			mPrgUnitAlt = (Int16)(mPrgUnit == 0 ? 1 : 0);
			//
			bEditTipoTool = false;
			mPrgSide = 0;
			m_Nmac = 1;
			m_NGrup = 1;
			m_nSubGru = 0;
			m_nTool = 1;
			m_nTipoTool = 0;
		}
		/// <summary>
		/// m_nIdPar returns the model kind of the chosen parameter, which is kept in m_nTipoTool.
		/// </summary>
		internal bool SelectedParTecno(ref Int32 nMac, ref Int32 nGroup, ref Int32 nSubGroup, ref Int32 nTool, ref Int32 m_nIdPar)
		{
			if (!bSelectParTecno) return false;
			nMac = m_Nmac;
			nGroup = m_NGrup;
			nSubGroup = m_nSubGru;
			nTool = m_nTool;
			m_nIdPar = m_nTipoTool;

			return bFunzSelected;
		}
		/// <summary>
		/// Picks the current row's tool number and the kind of the selected property.
		/// </summary>
		private bool SelectedParTecno()
		{
			bFunzSelected = false;
			nEditRow = (dataTecno.CurrentRow != null && dataTecno.CurrentRow.Index >= 0) ? dataTecno.CurrentRow.Index : -1;

			if (nEditRow < 0) return false;

			// The tool number comes from the first property.
			m_nTool = CadType.CastToInt(((CadEditBox)propOneTool.Properties[GetIdParam(1)]).Value, 0);
			Property curGroup = propOneTool.CurrentProperty;
			// No selection, or the tool-number property itself, does not count as a parameter
			// choice.
			if (curGroup == null || curGroup.Id == 1) return false;
			// Property id to kind: id 3 gives mModelTool[2].nId, which is 1002.
			m_nTipoTool = (Int16)mModelTool[curGroup.Id - 1].nId;
			bFunzSelected = true;

			return true;
		}
		/// <summary>
		/// In the selection modes, a double-click on the grid confirms the choice and closes with
		/// OK.
		/// </summary>
		private void DataTecno_DoubleClick(object sender, EventArgs e)
		{
			if (!bSelectTecno && !bSelectParTecno) return;

			if (bSelectTecno)
				SelectedTecno();
			else
				SelectedParTecno();

			if (!bFunzSelected) return;

			// Closing happens after the handler returns; bBtnExit is set before that.
			DialogResult = DialogResult.OK;
			bBtnExit = true;
		}
		/// <summary>
		/// Double-clicking a property confirms only in parameter-selection mode.
		/// </summary>
		private void PropOneTool_DoubleClick(object sender, EventArgs e)
		{
			if (!bSelectParTecno) return;

			if (bSelectTecno)
				SelectedTecno();
			else
				SelectedParTecno();

			if (!bFunzSelected) return;

			DialogResult = DialogResult.OK;
			bBtnExit = true;
		}
		/// <summary>
		/// Inserts a new tool after the current row with the first free number from there on,
		/// copying the current row's values.
		/// </summary>
		private void BtnToolAdd_Click(object sender, EventArgs e)
		{
			//
			//  Aggiunge utensile sotto
			//
			if (!bCanWrite || mIsInEvent) return;
			// Commits pending edits before the grid changes.
			propOneTool.EndEdit();
			UpdateLista();

			// At most 500 tools.
			if (dataTecno.Rows.Count == 500) return;

			// The insert position is the row after the current one; with no current cell it is the
			// end of the list, or 0 when the list is empty.
			int riga = (dataTecno.CurrentCell != null) ? dataTecno.CurrentCell.RowIndex + 1 : -1;
			if (riga < 0 && dataTecno.Rows.Count > 0)
				riga = dataTecno.Rows.Count;
			if (riga < 0) riga = 0;

			// rigaC is the row whose values are copied.
			int rigaC = (dataTecno.CurrentCell != null) ? dataTecno.CurrentCell.RowIndex : riga - 1;
			//
			//  Aggiorna numeratori
			//
			int loadspn = 0;
			// The proposed number is the previous row's number plus one, or 1 at the top.
			if (riga > 0)
			{
				loadspn = CadType.CastToInt(dataTecno["N", riga - 1].Value, 0) + 1;
			}
			else
			{
				loadspn = 1;
			}

			// While the following rows already hold the number, both the number and the position
			// move forward. With N = 1, 2, 3, 7 and row 0 current, the new row is inserted at
			// index 3 with N = 4.
			if (dataTecno.Rows.Count > riga && CadType.CastToInt(dataTecno["N", riga].Value, 0) == loadspn)
			{
				do
				{
					loadspn++;
					riga++;
				} while (dataTecno.Rows.Count > riga && CadType.CastToInt(dataTecno["N", riga].Value, 0) <= loadspn);
			}

			// Inserts one empty row at the chosen position.
			dataTecno.Rows.Insert(riga, 1);
			dataTecno["N", riga].Value = loadspn;
			dataTecno["F", riga].Value = 1;
			dataTecno["D", riga].Value = 0.0;
			dataTecno["T", riga].Value = 1;
			// Default tag used when there is no row above to copy from.
			dataTecno["N", riga].Tag = "1=1;6=1;1002=-1;1001=1;";
			// Below the first row, the F, D and T cells and the whole tag are copied from the
			// current row.
			if (riga > 0)
			{
				dataTecno["F", riga].Value = CadType.CastToInt(dataTecno["F", rigaC].Value, 0);
				dataTecno["D", riga].Value = CadType.CastToDbl(dataTecno["D", rigaC].Value, 0.0F);
				dataTecno["T", riga].Value = CadType.CastToInt(dataTecno["T", rigaC].Value, 0);
				dataTecno["N", riga].Tag = CadType.CastStFromObj(dataTecno["N", rigaC].Tag);
			}
			// UpdateRow shows the new row and clears nEditRow, so the RowEnter caused by the next
			// line writes nothing back.
			UpdateRow(riga);

			IsTecnoModified = true;
			// Selects the new row.
			dataTecno.CurrentCell = this.dataTecno[0, riga];
			btnToolAdd.Enabled = dataTecno.Rows.Count < 500;
			btnToolDel.Enabled = dataTecno.Rows.Count > 0;
		}
		/// <summary>
		/// Deletes the current tool and selects the row that takes its place, or the new last row.
		/// </summary>
		private void BtnToolDel_Click(object sender, EventArgs e)
		{
			//
			//  Elimina corrente
			//
			if (!bCanWrite || mIsInEvent) return;
			// Commits pending edits before removing the row.
			propOneTool.EndEdit();
			UpdateLista();

			// Nothing to delete without a current row.
			if (dataTecno.CurrentCell == null || dataTecno.CurrentCell.RowIndex < 0) return;

			int riga = dataTecno.CurrentCell.RowIndex;
			// The disabled grid makes DataTecno_RowEnter return while rows shift.
			dataTecno.Enabled = false;
			dataTecno.Rows.RemoveAt(riga);

			// Prefers the row now at the same index, then the previous one; an empty list gives
			// -1.
			if (dataTecno.Rows.Count > riga)
			{
				dataTecno.CurrentCell = dataTecno[0, riga];
			}
			else if (dataTecno.Rows.Count > 0)
			{
				dataTecno.CurrentCell = dataTecno[0, --riga];
			}
			else
				riga = -1;

			dataTecno.Enabled = true;

			if (riga >= 0)
			{
				UpdateRow(riga);
			}
			else
			{
				// With no rows left, the properties are disabled.
				propOneTool.Enabled = false;
			}

			// A deletion always counts as a change, and the buttons are updated for the new count.
			IsTecnoModified = true;

			btnToolAdd.Enabled = dataTecno.Rows.Count < 500;
			btnToolDel.Enabled = dataTecno.Rows.Count > 0;
		}
		/// <summary>
		/// Any limit or area edit after loading marks the file as changed.
		/// </summary>
		private void TxtQ_ValueChanged(object sender, ValueEventArgs e)
		{
			if (!isLoad) return;
			IsTecnoModified = true;
		}
		/// <summary>
		/// Runs for both radio buttons; viewUnit follows the checked one.
		/// </summary>
		private void OpzUNIT_CheckedChanged(object sender, EventArgs e)
		{
			if (!isLoad) return;
			viewUnit = (Int16)(opzUNIT0.Checked ? 0 : 1);
			// Edit mode only marks the change; SaveFile stores the new unit without converting
			// values.
			if (bCanWrite)
			{
				IsTecnoModified = true;
			}
			else
			{
				//
				//  Aggiorna valori parametri da tag e solo se editabili (diametro)
				//
				String szVal = String.Empty;
				// Read-only mode swaps every D cell whose tag has the form "first|other".
				int nTrov = 0;
				for (int n = 0; n < dataTecno.RowCount; n++)
				{
					szVal = CadType.CastStFromObj(dataTecno["D", n].Tag);
					nTrov = szVal.IndexOf('|');
					// Tags without '|' (or starting with it) are left alone.
					if (nTrov <= 0) continue;
					// The first half is used when viewUnit equals the program unit: with "10|0.5",
					// that gives 10, and otherwise 0.5.
					szVal = viewUnit == mPrgUnit ? szVal.Substring(0, nTrov) : szVal.Substring(nTrov + 1);
					dataTecno["D", n].Value = CadType.CastToDbl(szVal, 0.0F);
				}
				// View mode also swaps limits and areas between the two stored sets.
				if (bViewTecno)
				{
					txtXn.Value = viewUnit == mPrgUnit ? limitiAssi[0, 0] : limitiAssi_tecno[0, 0];
					txtXp.Value = viewUnit == mPrgUnit ? limitiAssi[0, 1] : limitiAssi_tecno[0, 1];
					txtYn.Value = viewUnit == mPrgUnit ? limitiAssi[1, 0] : limitiAssi_tecno[1, 0];
					txtYp.Value = viewUnit == mPrgUnit ? limitiAssi[1, 1] : limitiAssi_tecno[1, 1];
					txtZn.Value = viewUnit == mPrgUnit ? limitiAssi[2, 0] : limitiAssi_tecno[2, 0];
					txtZp.Value = viewUnit == mPrgUnit ? limitiAssi[2, 1] : limitiAssi_tecno[2, 1];
					//
					//	Area
					//
					txtXan.Value = viewUnit == mPrgUnit ? areaN[0] : areaN_tecno[0];
					txtYan.Value = viewUnit == mPrgUnit ? areaN[1] : areaN_tecno[1];
					txtZan.Value = viewUnit == mPrgUnit ? areaN[2] : areaN_tecno[2];
					txtXam.Value = viewUnit == mPrgUnit ? areaM[0] : areaM_tecno[0];
					txtYam.Value = viewUnit == mPrgUnit ? areaM[1] : areaM_tecno[1];
					txtZam.Value = viewUnit == mPrgUnit ? areaM[2] : areaM_tecno[2];
				}
				//
				//  Aggiorna visualizzazione parametri con nuova unita
				//  solo se non in editing
				//
				nEditRow = -1;
				// Refreshes the property list for the current row, or for the first visible row
				// when none is current.
				if (dataTecno.CurrentRow != null && dataTecno.CurrentRow.Index >= 0)
				{
					nEditRow = dataTecno.CurrentRow.Index;
				}
				else if (nFirstVisible >= 0)
				{
					// Makes that row current before it is shown.
					nEditRow = nFirstVisible;
					dataTecno.CurrentCell = this.dataTecno[0, nEditRow];
				}

				if (nEditRow >= 0) UpdateRow(nEditRow);
			}
		}
		/// <summary>
		/// Filtering by side is available only in read-only modes after loading.
		/// </summary>
		private void CntSide_CheckedChanged(object sender, EventArgs e)
		{
			//
			//  Filtra lista per face corrente...
			//
			if (!isLoad || bCanWrite) return;
			// Hides rows that do not match the side.
			FiltraLista();
		}
		/// <summary>
		/// Draws images in place of the header texts and of the F and T cell values.
		/// </summary>
		private void DataTecno_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (this.DesignMode) return;
			dataTecno.SuspendLayout();
			// Header row: image "H" plus the column index, centred and 24 pixels in size.
			if (e.RowIndex == -1)
			{
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.Focus);
				// Centring uses the image list's width against the cell width.
				e.Graphics.DrawImage(imgList.Images["H" + e.ColumnIndex.ToString()], e.CellBounds.Left + (e.CellBounds.Width - imgList.ImageSize.Width) / 2, e.CellBounds.Top, 24, 24);
				e.Handled = true;
			}
			else if (e.RowIndex >= 0 && e.ColumnIndex == 1)
			{
				//  face
				String szFace = "11";
				// Face value to image key: 0 or less gives "x1", 1 to 6 and the combinations 35,
				// 46, 3456 and 12 give their own number, and any other value gives "11".
				int nVal = CadType.CastToInt(e.Value, 0);
				if (nVal <= 0)
					szFace = "x1";
				else if (nVal >= 1 && nVal <= 6)
					szFace = nVal.ToString();
				else if (nVal == 35 || nVal == 46 || nVal == 3456 || nVal == 12)
					szFace = nVal.ToString();
				e.Paint(e.ClipBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.ContentBackground | DataGridViewPaintParts.Focus);
				e.Graphics.DrawImage(imgList.Images["F" + szFace], e.CellBounds.Left + (e.CellBounds.Width - imgList.ImageSize.Width) / 2, e.CellBounds.Top, 24, 24);
				e.Handled = true;
			}
			else if (e.RowIndex >= 0 && e.ColumnIndex == 3)
			{
				// tipo
				int nTempl = CadType.CastToInt(e.Value, 0);
				// Type to image group: 1–49 and 53–99 give 1; 50–52 and 120–122 keep their value;
				// 100–149 give 100; 150–169 give 150; anything else gives 0. So 75 shows "T1" and
				// 130 shows "T100".
				if ((nTempl >= 1 && nTempl <= 49) || (nTempl >= 53 && nTempl <= 99)) nTempl = 1;
				else if (!((nTempl >= 50 && nTempl <= 52) ||
					(nTempl >= 120 && nTempl <= 122)))
				{
					if (nTempl >= 100 && nTempl <= 149) nTempl = 100;
					else if (nTempl >= 150 && nTempl <= 169) nTempl = 150;
					else nTempl = 0;
				}
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
				// The T image is drawn at the right edge, after the normal cell content.
				e.Graphics.DrawImage(imgListT.Images["T" + nTempl.ToString()], e.CellBounds.Right - imgListT.ImageSize.Width, e.CellBounds.Top, 24, 24);
				e.Handled = true;
			}
			dataTecno.ResumeLayout();

		}
		/// <summary>
		/// Entering a row first writes back the row edited before, then shows the new one.
		/// </summary>
		private void DataTecno_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Ignored while UpdateLista or a deletion has the grid disabled.
			if (this.DesignMode || !dataTecno.Enabled) return;
			// Guards against indexes outside the grid.
			if (e.RowIndex < 0 || e.RowIndex >= dataTecno.RowCount) return;
			//
			//  Aggiorna lista precedente se necessario
			//
			if (bCanWrite)
			{
				//  Fine editing
				propOneTool.EndEdit();
				//  Aggiorna lista se necessario
				UpdateLista();
			}
			//
			//  Aggiorna contenuto seconda lista
			//
			UpdateRow(e.RowIndex);
		}
		/// <summary>
		/// Shows the picture of the selected property in lblPic.
		/// </summary>
		private void PropOneTool_SelectItem(PropertyItem item)
		{
			// Ignored while UpdateRow or Browse is running.
			if (this.DesignMode || mIsInEvent) return;
			lblPic.Image = null;
			// Categories and other items have no picture.
			if (item.GetType().Name != "Property") return;


			Property prop = (Property)item;
			if (prop == null) return;
			int id = prop.Id;
			// A negative nImg means no picture for this entry.
			if (mModelTool[id - 1].nImg < 0)
			{
				return;
			}
			try
			{
				// Image key "P" plus nImg; a failed lookup leaves the picture empty.
				lblPic.Image = imgList.Images["P" + mModelTool[id - 1].nImg.ToString()];
			}
			catch
			{
				lblPic.Image = null;
			}
		}
		/// <summary>
		/// Opens the dialog that belongs to the property's kind; on OK in edit mode, it returns the
		/// new value through e and marks the row as changed.
		/// </summary>
		private void PropOneTool_Browse(object sender, BrowserEventArg e)
		{
			if (this.DesignMode || mIsInEvent || !isLoad) return;
			//
			if (dataTecno.CurrentCell == null) return;
			Property curProp = (Property)sender;
			if (curProp == null) return;
			// Blocks PropOneTool_Changed while the dialog runs.
			mIsInEvent = true;

			// The current text, also parsed as an integer for the dialogs.
			String szVal = CadType.CastStFromObj(curProp.Value);
			int nVal = CadType.CastToInt(szVal, 0);

			// e.FillWidth starts as the current value and is replaced only when a dialog returns
			// OK.
			e.FillWidth = szVal;

			// bChg becomes false only when a dialog was accepted in edit mode.
			bool bChg = true;
			int nId = curProp.Id;
			// Property id minus one gives the model entry.
			short cId = mModelTool[nId - 1].nId;
			// Kind 6 opens the faces dialog with the current value.
			if (cId == 6)
			{
				//
				//  Edit 'Area di vita' (Faccia pezzo)
				//
				frmFacesValue frmSide = new frmFacesValue();
				frmSide.CanWrite = bCanWrite;
				frmSide.NumSide = nVal;
				if (frmSide.ShowDialog(this) == DialogResult.OK && bCanWrite)
				{
					e.FillWidth = frmSide.NumSide.ToString();
					bChg = false;
				}
				try
				{
					frmSide.Dispose();
					frmSide = null;
				}
				catch
				{ }
			}
			else if (cId == 1001)
			{
				//
				//  Edit 'Tipo di tecnologia'
				//
				frmTecnoValue frmTec = new frmTecnoValue();
				frmTec.CanWrite = bCanWrite;
				frmTec.NumType = nVal;
				// Kind 1001 opens the type dialog; its result replaces the value only in edit
				// mode.
				if (frmTec.ShowDialog(this) == DialogResult.OK && bCanWrite)
				{
					e.FillWidth = frmTec.NumType.ToString();
					bChg = false;
				}
				try
				{
					frmTec.Dispose();
					frmTec = null;
				}
				catch
				{ }
			}
			else if (cId == 2)
			{
				//
				//  Edit 'Forma utensile'
				//
				nVal = CadType.CastToInt(((CadEditBox)propOneTool.Properties[GetIdParam(1001)]).Value, 0, 0);
				// Kind 2 opens the shape dialog only when the current type (kind 1001) is 120, 121
				// or 122.
				if (nVal == 120 || nVal == 121 || nVal == 122)
				{
					//  Valido il tipo selezionato disegna forma utensile e
					//  attiva parametri sotto
					frmTecnoShape frmShape = new frmTecnoShape();
					frmShape.CanWrite = bCanWrite;
					frmShape.tecUnit = tecUnit;
					frmShape.nType = nVal;
					//
					//  Prelevo parametri altrimenti default
					frmShape.value_FITOOL = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(1002)]).Value, 0.0F, 0.0F);
					// The dialog starts from the values of kinds 1002, 109, 112, 1010, 1011, 1015
					// and 1016, looked up by kind through GetIdParam.
					frmShape.value_LTOOL = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(109)]).Value, 0.0F, 0.0F);
					frmShape.value_LLAUX = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(112)]).Value, 0.0F);
					frmShape.value_RAD1 = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(1010)]).Value, 0.0F);
					frmShape.value_RAD2 = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(1011)]).Value, 0.0F);
					frmShape.value_ANG1 = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(1015)]).Value, 0.0F, 0.0F, 90.0F);
					frmShape.value_ANG2 = CadType.CastToDbl(((CadEditBox)propOneTool.Properties[GetIdParam(1016)]).Value, 0.0F, 0.0F, 90.0F);
					// On OK in edit mode, the seven values are written back into their properties.
					if (frmShape.ShowDialog(this) == DialogResult.OK && bCanWrite)
					{
						((CadEditBox)propOneTool.Properties[GetIdParam(1002)]).Value = frmShape.value_FITOOL;
						((CadEditBox)propOneTool.Properties[GetIdParam(109)]).Value = frmShape.value_LTOOL;
						((CadEditBox)propOneTool.Properties[GetIdParam(112)]).Value = frmShape.value_LLAUX;
						((CadEditBox)propOneTool.Properties[GetIdParam(1010)]).Value = frmShape.value_RAD1;
						((CadEditBox)propOneTool.Properties[GetIdParam(1011)]).Value = frmShape.value_RAD2;
						((CadEditBox)propOneTool.Properties[GetIdParam(1015)]).Value = frmShape.value_ANG1;
						((CadEditBox)propOneTool.Properties[GetIdParam(1016)]).Value = frmShape.value_ANG2;
						// The kind-2 field itself keeps its text.
						e.FillWidth = szVal;
						bChg = false;
					}
					try
					{
						frmShape.Dispose();
						frmShape = null;
					}
					catch
					{ }
				}
			}

			// An accepted dialog marks the change and makes the current row the one UpdateLista
			// writes back.
			if (bCanWrite && !bChg)
			{
				IsTecnoModified = true;
				nEditRow = this.dataTecno.CurrentCell.RowIndex;
			}

			// Releases the reentrancy guard.
			mIsInEvent = false;
		}
		/// <summary>
		/// Checks each edited property value against its kind's rule and cancels values that break
		/// it; accepted values mark the current row as pending.
		/// </summary>
		private void PropOneTool_Changed(object sender, ValueEventArgs e)
		{
			// Works only in edit mode after loading, and not while code is filling the properties.
			if (this.DesignMode || !bCanWrite || mIsInEvent || !isLoad) return;
			//
			if (dataTecno.CurrentCell == null) return;
			Property curProp = (Property)sender;
			if (curProp == null) return;
			int nId = curProp.Id;
			// Property id minus one gives the model entry; kind 2 is handled in Browse and skipped
			// here.
			short cId = mModelTool[nId - 1].nId;
			//
			// Special case
			//  Editata in modo immediato con browse event
			if (cId == 2)
				return;
			//
			double dVal = CadType.CastToDbl(e.NewValue, 0.0F);
			// The new value is parsed both as a double and as an integer, to serve each rule.
			int nVal = CadType.CastToInt(e.NewValue, 0);
			//
			//  Controlli
			//
			if (cId == 1)
			{
				//
				//  Controllo progressivo utensile rispetto alla lista
				//
				if (nVal <= 0 || nVal > 500)
				{
					// The tool number must be 1 to 500 and must not repeat the number of any other
					// row.
					e.Cancel = true;
				}
				for (int n = 0; n < dataTecno.RowCount; n++)
				{
					if (n == dataTecno.CurrentCell.RowIndex) continue;
					if (CadType.CastToInt(dataTecno["N", n].Value, 0) == nVal)
					{
						e.Cancel = true;
						break;
					}
				}
				// An accepted new number asks UpdateLista to sort the list again.
				if (!e.Cancel) bSort = false;
			}
			else if (cId == 6)
			{
				//
				//  Controllo numero faccia pezzo
				//
				if (nVal < 0 || nVal > 6)
				{
					// A face must be 0 to 6 or one of the combinations 35, 46, 3456, 12 or 123456.
					if (nVal == 35 || nVal == 46 || nVal == 3456 || nVal == 12 || nVal == 123456)
					{
						//  Valori attivi
					}
					else
					{
						e.Cancel = true;
					}
				}
			}
			else if (cId == 1001)
			{
				//
				//  Controllo tipo di tecnologia
				//
				if (nVal < 0 || nVal > 1000)
				{
					// A type must be 0 to 1000.
					e.Cancel = true;
				}
			}
			else
			{
				//
				//	Controllo numeri positivi
				//
				if (mModelTool[nId - 1].bPos && dVal < 0)
				{
					// Entries flagged bPos reject negative values.
					e.Cancel = true;
				}
			}
			// An accepted value marks the change and records the current row as pending.
			if (!e.Cancel)
			{
				IsTecnoModified = true;
				nEditRow = this.dataTecno.CurrentCell.RowIndex;
			}
		}
		/// <summary>
		/// Enter writes the pending row back at once, in edit mode when something changed.
		/// </summary>
		private void PropOneTool_KeyDown(object sender, KeyEventArgs e)
		{
			// Needs edit mode, a change, and no running fill.
			if (!bCanWrite || !IsTecnoModified || mIsInEvent) return;

			// Only Enter reacts, and only when a row is pending.
			if (e.KeyCode != Keys.Enter) return;
			if (nEditRow < 0) return;

			UpdateLista();
		}

		#endregion

		#region private method
		/// <summary>
		/// Resets the counters, then either parses the XML (edit mode) or counts existing tools in
		/// mCadTecno. Returns true only when the /tecno root was found.
		/// </summary>
		private bool LoadFile()
		{
			bool lRetVal = false;

			// Limits and areas are not reset here; they keep their current values unless the file
			// supplies new ones.
			currNode = null;

			// Counters start from zero for each load.
			updTecno = 0;
			tecUnit = 0;
			numSpindle = 0;
			numSpindleMax = 0;

			int nSp = 0;
			int nLoadSp = 0;
			//
			//	Se selezione Tecnowin
			//	   	carica da parametro
			//
			//	se Selezione da verifica 
			//		carica da parametro
			//
			//    	se editing carica da documento xml
			//
			if (!bSelectTecno && !bSelectParTecno && !bViewTecno)
			{
				// Carica sempre il solito documento xml
				//		proveniente dallo stesso CadWin
				String szFile = CommonSet.mCadSystem.GetDirCadCstConfig() + "tecnoset.xml";
				// A missing file leaves the document empty, so no root is found below.
				if (File.Exists(szFile))
				{
					FileStream fs = null;
					try
					{
						fs = new FileStream(szFile, FileMode.Open, FileAccess.Read, FileShare.Read);
						// External resources are not resolved while loading.
						docXml.XmlResolver = null;
						docXml.Load(fs);
						fs.Close();
						fs = null;
					}
					catch (Exception)
					{
						if (fs != null) fs.Close();
						fs = null;
						// A load error empties the document, so the form starts with no tools.
						docXml.RemoveAll();
					}
				}
				// Preleva nodo tecno
				currNode = docXml.SelectSingleNode("/tecno");
				// The root element is required for anything to be read.
				if (currNode != null)
				{
					//  Time creation
					if (!Int64.TryParse(CommonSet.LeggiAttributo(currNode, "upd"), out updTecno)) updTecno = 0;
					// upd must parse and be non-negative, otherwise it becomes 0.
					if (updTecno < 0) updTecno = 0;
					//  Unita
					if (!Int16.TryParse(CommonSet.LeggiAttributo(currNode, "unit"), out tecUnit)) tecUnit = 0;
					// An unparsable unit becomes 0, and any number other than 0 or 1 becomes 1
					// (for example "2" gives 1).
					if (tecUnit != 0 && tecUnit != 1) tecUnit = 1;

					// Walks the children of /tecno.
					groupNode = currNode.FirstChild;
					while (groupNode != null)
					{
						//
						//  Utensile
						//
						if (groupNode.NodeType == XmlNodeType.Element)
						{
							// Element names are compared without regard to case.
							if (String.Compare(groupNode.Name, "tool", StringComparison.InvariantCultureIgnoreCase) == 0 ||
								String.Compare(groupNode.Name, "area", StringComparison.InvariantCultureIgnoreCase) == 0 ||
								String.Compare(groupNode.Name, "limits", StringComparison.InvariantCultureIgnoreCase) == 0)
							{
								nSp = 0;
								// The nsp attribute matters only for tool elements.
								if( !Int32.TryParse(CommonSet.LeggiAttributo(groupNode, "nsp"), out nSp) ) nSp = 0;
								// Limit kinds 150–155 fill the six limitiAssi slots, matching the
								// kinds that SaveFile writes for each slot.
								if (String.Compare(groupNode.Name, "limits", StringComparison.InvariantCultureIgnoreCase) == 0)
								{
									paramNode = groupNode.FirstChild;
									while (paramNode != null)
									{
										if (paramNode.NodeType == XmlNodeType.Element && String.Compare(paramNode.Name, "param") == 0 && paramNode.Attributes != null)
										{
											ReadInfoParam(paramNode, ref myParam);
											// Kinds not listed here are ignored.
											if (myParam.nKind == 151)
												limitiAssi[0, 0] = myParam.qValue;
											else if (myParam.nKind == 150)
												limitiAssi[0, 1] = myParam.qValue;
											else if (myParam.nKind == 153)
												limitiAssi[1, 0] = myParam.qValue;
											else if (myParam.nKind == 152)
												limitiAssi[1, 1] = myParam.qValue;
											else if (myParam.nKind == 155)
												limitiAssi[2, 0] = myParam.qValue;
											else if (myParam.nKind == 154)
												limitiAssi[2, 1] = myParam.qValue;
										}
										paramNode = paramNode.NextSibling;
									}
								}
								else if (String.Compare(groupNode.Name, "area", StringComparison.InvariantCultureIgnoreCase) == 0)
								{
									paramNode = groupNode.FirstChild;
									while (paramNode != null)
									{
										if (paramNode.NodeType == XmlNodeType.Element && String.Compare(paramNode.Name, "param") == 0 && paramNode.Attributes != null)
										{
											ReadInfoParam(paramNode, ref myParam);
											// Area kinds 100–102 fill areaN and 103–105 fill
											// areaM.
											if (myParam.nKind == 100)
												areaN[0] = myParam.qValue;
											else if (myParam.nKind == 101)
												areaN[1] = myParam.qValue;
											else if (myParam.nKind == 102)
												areaN[2] = myParam.qValue;
											else if (myParam.nKind == 103)
												areaM[0] = myParam.qValue;
											else if (myParam.nKind == 104)
												areaM[1] = myParam.qValue;
											else if (myParam.nKind == 105)
												areaM[2] = myParam.qValue;
										}
										paramNode = paramNode.NextSibling;
									}
								}
								else if (nSp > 0 && nSp <= 500 && nSp > nLoadSp)
								{
									// Counts tools with the same rising-number filter that Load
									// uses when filling rows.
									nLoadSp = nSp;
									numSpindle++;
								}
							}
						}
						groupNode = groupNode.NextSibling;
					}
					// Reports success even when no tool was counted.
					lRetVal = true;
				}
			}
			else
			{
				//
				//	da TecnoWin
				//
				numSpindleMax = CommonSet.mCadTecno.LeggiNumUtMacGruppo(m_Nmac, m_NGrup);
				// Read-only modes count only the tool numbers that exist, up to the machine
				// group's maximum.
				for (nSp = 1; nSp <= numSpindleMax; nSp++)
				{
					if (!CommonSet.mCadTecno.LeggiUtensileIs(m_Nmac, m_NGrup, nSp)) continue;
					numSpindle++;
				}
			}

			// The return value reflects edit mode only.
			return lRetVal;
		}
		/// <summary>
		/// Copies the unit, limits and areas from the controls, rebuilds the whole XML document
		/// from the grid rows and their tags, and writes it with a .old backup. Returns false if
		/// writing fails.
		/// </summary>
		private bool SaveFile()
		{
			//  Prepara info da variabili private
			//	unita
			tecUnit = (Int16)(opzUNIT0.Checked ? 0 : 1);
			//
			//	limiti X+- Y+- Z+-
			//
			limitiAssi[0, 0] = CadType.CastToDbl(txtXn.Value, 0.0F);
			// Limit boxes are read back into the same slots that Load filled them from.
			limitiAssi[0, 1] = CadType.CastToDbl(txtXp.Value, 0.0F);
			limitiAssi[1, 0] = CadType.CastToDbl(txtYn.Value, 0.0F);
			limitiAssi[1, 1] = CadType.CastToDbl(txtYp.Value, 0.0F);
			limitiAssi[2, 0] = CadType.CastToDbl(txtZn.Value, 0.0F);
			limitiAssi[2, 1] = CadType.CastToDbl(txtZp.Value, 0.0F);
			//
			//	area N e M
			//
			areaN[0] = CadType.CastToDbl(txtXan.Value, 0.0F);
			areaN[1] = CadType.CastToDbl(txtYan.Value, 0.0F);
			areaN[2] = CadType.CastToDbl(txtZan.Value, 0.0F);
			areaM[0] = CadType.CastToDbl(txtXam.Value, 0.0F);
			areaM[1] = CadType.CastToDbl(txtYam.Value, 0.0F);
			areaM[2] = CadType.CastToDbl(txtZam.Value, 0.0F);

			// Each save raises upd by one.
			updTecno++;

			//
			//  Crea e gestisci documento xml
			//
			docXml.RemoveAll();
			//  Root
			XmlDeclaration xmldecl;
			// The file is declared as ISO-8859-1.
			xmldecl = docXml.CreateXmlDeclaration("1.0", "ISO-8859-1", null);
			docXml.AppendChild(xmldecl);
			//  Comment
			XmlComment oComment = docXml.CreateComment(" Modifica ultima eseguita ");
			docXml.AppendChild(oComment);
			//  TOP Current Tecno
			XmlElement newE;
			XmlElement tecnoE;
			// The root element carries version, upd and unit.
			tecnoE = docXml.CreateElement("tecno");
			docXml.AppendChild(tecnoE);
			//
			XmlAttribute newA;
			newA = docXml.CreateAttribute("version");
			newA.Value = "1.0";
			tecnoE.SetAttributeNode(newA);
			//
			newA = docXml.CreateAttribute("upd");
			// upd is written as the increased counter.
			newA.Value = updTecno.ToString();
			tecnoE.SetAttributeNode(newA);
			//	tipo unita utensili
			newA = docXml.CreateAttribute("unit");
			newA.Value = tecUnit.ToString();
			tecnoE.SetAttributeNode(newA);
			//

			//	limiti assi
			//
			newE = docXml.CreateElement("limits");
			tecnoE.AppendChild(newE);
			//
			myParam.nName = "limity^";
			// Kind 150 stores limitiAssi[0, 1]; each later kind stores the slot that LoadFile maps
			// back from it.
			myParam.nKind = 150;
			// tipo 1 stays set for all limit and area params, because myParam is reused for them.
			myParam.nTipo = 1;
			myParam.nValString = CommonSet.FormattaQuota(limitiAssi[0, 1]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "limitx^";
			myParam.nKind = 151;
			myParam.nValString = CommonSet.FormattaQuota(limitiAssi[0, 0]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "limitz^";
			myParam.nKind = 152;
			myParam.nValString = CommonSet.FormattaQuota(limitiAssi[1, 1]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "limity_";
			myParam.nKind = 153;
			myParam.nValString = CommonSet.FormattaQuota(limitiAssi[1, 0]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "limitz_";
			myParam.nKind = 154;
			myParam.nValString = CommonSet.FormattaQuota(limitiAssi[2, 1]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "limitx_";
			myParam.nKind = 155;
			myParam.nValString = CommonSet.FormattaQuota(limitiAssi[2, 0]);
			WriteInfoParam(newE, myParam);
			//
			//	area di vita
			//
			newE = docXml.CreateElement("area");
			tecnoE.AppendChild(newE);
			//
			//	le N sono le aree di scarico in negativo rispetto allo zero pezzo
			//
			myParam.nName = "areax^";
			// Area kinds 100–105 write areaN then areaM.
			myParam.nKind = 100;
			myParam.nValString = CommonSet.FormattaQuota(areaN[0]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "areay^";
			myParam.nKind = 101;
			myParam.nValString = CommonSet.FormattaQuota(areaN[1]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "areaz^";
			myParam.nKind = 102;
			myParam.nValString = CommonSet.FormattaQuota(areaN[2]);
			WriteInfoParam(newE, myParam);
			//	le M sono le aree di avvicianamento (default)
			//	in positivo rispetto allo zero pezzo
			myParam.nName = "areax_";
			myParam.nKind = 103;
			myParam.nValString = CommonSet.FormattaQuota(areaM[0]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "areay_";
			myParam.nKind = 104;
			myParam.nValString = CommonSet.FormattaQuota(areaM[1]);
			WriteInfoParam(newE, myParam);
			myParam.nName = "areaz_";
			myParam.nKind = 105;
			myParam.nValString = CommonSet.FormattaQuota(areaM[2]);
			WriteInfoParam(newE, myParam);
			//
			//	utensili caricati
			//
			int nSp = 0;
			int n = 0;
			String szSav = String.Empty;
			//
			for (int nLoad = 0; nLoad < dataTecno.Rows.Count; nLoad++)
			{
				// One tool element per grid row, in grid order, with nsp taken from the N cell.
				nSp = CadType.CastToInt(dataTecno["N", nLoad].Value, 0);
				szSav = CadType.CastStFromObj(dataTecno["N", nLoad].Tag);
				newE = docXml.CreateElement("tool");
				tecnoE.AppendChild(newE);
				//
				newA = docXml.CreateAttribute("nsp");
				newA.Value = nSp.ToString();
				newE.SetAttributeNode(newA);
				//
				String[] astrSav = szSav.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				// Writes params in model order from slot 1; slot 0 (tool number) becomes the nsp
				// attribute instead.
				for (n = 1; n < 40; n++)
				{
					if (mModelTool[n].nId == 0) break;
					foreach (String szLn in astrSav)
					{
						// Matching on "id=" keeps kind 100 from matching "1002=...".
						if (szLn.StartsWith(mModelTool[n].nId.ToString() + "="))
						{
							// The value text is copied unchanged from the tag.
							myParam.nValString = szLn.Substring(1 + szLn.IndexOf('='));
							myParam.nName = mModelTool[n].nName;
							myParam.nKind = mModelTool[n].nId;
							// tipo takes the model's nUnit.
							myParam.nTipo = mModelTool[n].nUnit;
							WriteInfoParam(newE, myParam);
							break;
						}
					}
				}
			}
			//
			//  Chiudi e scrive file XML
			//
			//*************************************************
			//*********** Salvare e copiare di backup
			//*************************************************
			//---Salva e crea backup
			n = 0;
			// n now marks whether a backup copy exists.
			szSav = CommonSet.mCadSystem.GetDirCadCstConfig() + "tecnoset.xml";
			if (File.Exists(szSav))
			{
				// Copies the existing file to "tecnoset.xml.old" before overwriting it.
				if (CadUtily.CopiaFile(szSav, szSav + ".old")) n = 1;
			}

			FileStream fs = null;
			bool ascfg = true;
			try
			{
				// FileMode.Create truncates any existing file.
				fs = new FileStream(szSav, FileMode.Create, FileAccess.ReadWrite);
				docXml.Save(fs);
				fs.Close();
			}
			catch (Exception)
			{
				if (fs != null) fs.Close();
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(118) + "\r\n" + szSav, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// After a failed write, the backup is copied back when one was made.
				if (n > 0)
				{
					CadUtily.CopiaFile(szSav + ".old", szSav);
				}
				// A failed save returns false; the caller has already counted the data as changed.
				ascfg = false;
			}
			fs = null;
			//
			//  Libera memoria se' tutto ok sia in caso di errore
			//
			docXml.RemoveAll();

			return ascfg;
		}
		//
		//  Scrive                  riga
		//  Aggiorna                visualizzazione gruppo (descrizione e parametri)
		//
		private void UpdateRow(int riga)
		{
			// Fills propOneTool from the row's N value and tag while mIsInEvent suppresses change
			// events; it also clears the pending row.
			mIsInEvent = true;
			propOneTool.BegingRefresh();
			//
			if (riga < 0 || riga >= dataTecno.RowCount)
			{
				// Out-of-range rows leave the list unchanged.
				propOneTool.EndRefresh();
				return;
			}
			//  Assegna valori
			nEditRow = -1;
			//  Converti valori in unitatata opportuna
			//  	Diametro e altezza forse proprio li soltanto
			//  	Solitamente i valori sono in multipli
			//  	di mm con decimali = CadEnvElem.mDecMM
			//
			int nprc = 0;
			// The tool number comes from the N cell; the other values come from the tag.
			int nVal = CadType.CastToInt(dataTecno["N", riga].Value, 0);
			String szVal = CadType.CastStFromObj(dataTecno["N", riga].Tag);
			// In read-only mode, the half of the tag is chosen by viewUnit: with
			// "6=1;1002=10;|6=1;1002=0.5;", the part after '|' is used when viewUnit differs from
			// mPrgUnit.
			if (!bCanWrite && bSetUnitTecno)
			{
				nprc = szVal.IndexOf('|');
				if (nprc > 0) szVal = viewUnit == mPrgUnit ? szVal.Substring(0, nprc) : szVal.Substring(nprc + 1);
			}
			// Splits the tag into "kind=value" entries.
			String[] strVali = szVal.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

			nprc = 0;
			// Walks the model up to its terminator, slot by slot.
			for (int n = 0; n < 40; n++)
			{
				if (mModelTool[n].nId == 0) break;
				// Slot 0 shows the row number; every other property is reset to 0 first, so kinds
				// missing from the tag show 0.
				if (n == 0)
				{
					((CadEditBox)propOneTool.Properties[n + 1]).Value = nVal;
				}
				else
				{
					((CadEditBox)propOneTool.Properties[n + 1]).Value = 0;
					// Takes the first entry whose text starts with the kind and "=".
					foreach (String par in strVali)
					{
						if (par.StartsWith(mModelTool[n].nId.ToString() + "="))
						{
							String strPar = par.Substring(1 + par.IndexOf('='));
							((CadEditBox)propOneTool.Properties[n + 1]).Value = strPar;
							break;
						}
					}
				}
			}

			// Ends the refresh and enables the list, which may have been disabled when the grid
			// was empty.
			propOneTool.EndRefresh();
			propOneTool.Enabled = true;
			// Releases the guard before focusing the first property.
			mIsInEvent = false;
			((CadEditBox)propOneTool.Properties[1]).Select();
		}
		//
		//  Aggiorna Lista
		//
		private void UpdateLista()
		{
			// Writes the properties back to row nEditRow: the tool number goes to N, and every
			// other slot goes into a fresh tag. Does nothing when no row is pending.
			if (nEditRow < 0) return;
			// The disabled grid keeps DataTecno_RowEnter from running while cells change.
			dataTecno.Enabled = false;

			String szValF = String.Empty;
			// Walks the model up to its terminator and rebuilds the tag from scratch.
			for (int n = 0; n < 40; n++)
			{
				if (mModelTool[n].nId == 0) break;
				String szV = CadType.CastStFromObj(((CadEditBox)propOneTool.Properties[n + 1]).Value);
				double dVal = CadType.CastToDbl(szV, 0.0F);
				int nVal = CadType.CastToInt(szV, 0);

				if (n == 0)
				{
					dataTecno["N", nEditRow].Value = nVal;
				}
				else
				{
					szValF += mModelTool[n].nId.ToString() + "=";
					// Integer kinds below 9000 are written as whole numbers ("6=3;"); real kinds
					// and the 9001–9010 entries go through FormattaQuota.
					if (mModelTool[n].nUnit == 0 && mModelTool[n].nId < 9000)
					{
						szValF += nVal.ToString() + ";";
					}
					else
					{
						szValF += CommonSet.FormattaQuota(dVal) + ";";
					}

					// The F, D and T cells follow kinds 6, 1002 and 1001.
					if (mModelTool[n].nId == 6)
					{
						dataTecno["F", nEditRow].Value = nVal;
					}
					else if (mModelTool[n].nId == 1002)
					{
						dataTecno["D", nEditRow].Value = dVal;
					}
					else if (mModelTool[n].nId == 1001)
					{
						dataTecno["T", nEditRow].Value = nVal;
					}
				}
			}
			// The new tag replaces the old one, so kinds absent from the model disappear.
			dataTecno["N", nEditRow].Tag = szValF;
			// A changed tool number triggers a new sort, which reselects and redisplays the row.
			if (!bSort)
				SortaLista();

			// Clears the pending row and enables the grid again.
			nEditRow = -1;
			dataTecno.Enabled = true;
		}
		//
		//  Sorta lista
		//  memorizzando corrente
		//
		private void SortaLista()
		{
			// Sorts the grid by tool number and keeps the same tool selected; it works only after
			// a tool-number change, with at least two rows.
			if (dataTecno.Rows.Count < 2 || bSort) return;
			//
			bSort = true;
			//  Memorizza utensile corrente
			int n = (dataTecno.CurrentCell != null && dataTecno.CurrentCell.RowIndex > 0) ? dataTecno.CurrentCell.RowIndex : 0;

			// Remembers the tool number of the current row, or of row 0 when none is current.
			int nUt = CadType.CastToInt(dataTecno["N", n].Value, 0);

			//	Sorta
			this.dataTecno.Sort(this.dataTecno.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
			//
			//	Trova riga sorta
			//
			for (n = 0; n < dataTecno.RowCount; n++)
			{
				// Finds where that tool ended up after sorting.
				if (CadType.CastToInt(dataTecno["N", n].Value, 0) == nUt) break;
			}
			// Falls back to the first row if the tool is not found.
			if (n >= dataTecno.RowCount) n = 0;
			//
			//  Entra in riga
			dataTecno.CurrentCell = this.dataTecno[0, n];
			UpdateRow(n);
		}
		/// <summary>
		/// Shows only rows whose face matches the program side when cntSide is checked; otherwise
		/// it shows all rows. Then it selects the first visible row.
		/// </summary>
		private void FiltraLista()
		{
			// No rows means nothing to select.
			nFirstVisible = -1;

			if (dataTecno.Rows.Count == 0) return;

			// Without a side, every row stays as it is and row 0 counts as first visible.
			nFirstVisible = 0;

			// Returns early when no program side is set.
			if (mPrgSide <= 0) return;

			int nVal = 0;
			int riga = 0;
			String szLinea = String.Empty;
			bool bSide = cntSide.Checked;

			// Searches for the first visible row again during the pass.
			nFirstVisible = -1;
			dataTecno.SuspendLayout();

			for (riga = 0; riga < dataTecno.RowCount; riga++)
			{
				// Unchecked: every row is shown.
				if (!bSide)
				{
					dataTecno.Rows[riga].Visible = true;
					if (nFirstVisible < 0) nFirstVisible = riga;
					continue;
				}
				// Face value of the row.
				nVal = CadType.CastToInt(dataTecno["F", riga].Value, 0);
				bool bShow = false;
				//  Faccia '123456'  => sempre visibile
				if (nVal == mPrgSide || nVal == 123456 || (mPrgSide == 7 && nVal == 3456))
				{
					// Shown when the face equals the side, is 123456, or is 3456 with side 7.
					bShow = true;
				}
				// 	Faccia tra 1 e 6  =>  visibile se e' una faccia che contiene 
				//	la faccia richiesta riferimento alfabeto faccia da 1 a 6
				else if (mPrgSide <= 6)
				{
					// Faccia 1 = 12  
					// Faccia 2 = 12
					if (mPrgSide == 1 || mPrgSide == 2)
					{
						// Sides 1 and 2 also accept 12, and sides 3 to 6 accept 3456.
						if (nVal == 12) { bShow = true; }
					}
					// Faccia 3 = 45 = 3456
					// Faccia 4 = 56 = 3456
					if (mPrgSide > 2 && nVal == 3456) bShow = true;
					// Faccia 3 = 35
					// Faccia 5 = 35
					if (mPrgSide == 3 || mPrgSide == 5)
					{
						// Sides 3 and 5 also accept 35.
						if (nVal == 35) { bShow = true; }
					}
					// Faccia 4 = 46
					// Faccia 6 = 46
					if (mPrgSide == 4 || mPrgSide == 6)
					{
						// Sides 4 and 6 also accept 46. Side 5 thus shows faces 5, 35, 3456 and
						// 123456.
						if (nVal == 46) { bShow = true; }
					}
				}
				//
				if (bShow)
				{
					dataTecno.Rows[riga].Visible = true;
					if (nFirstVisible < 0) nFirstVisible = riga;
				}
				else
				{
					dataTecno.Rows[riga].Visible = false;
				}
			}
			dataTecno.ResumeLayout();

			// When a row stays visible, it becomes current and is displayed.
			if (nFirstVisible >= 0)
			{
				riga = nFirstVisible;
				dataTecno.CurrentCell = dataTecno[0, riga];
				UpdateRow(riga);
			}
		}
		//
		//	Funzioni file Xml
		//
		private void ReadInfoParam(XmlNode cNode, ref OneParam myParam)
		{
			// A missing or non-numeric kind becomes 0, which matches no model entry or limit kind.
			if (!Int64.TryParse(CommonSet.LeggiAttributo(cNode, "kind"), out myParam.nKind)) myParam.nKind = 0;
			myParam.nName = CommonSet.LeggiAttributo(cNode, "name").ToLowerInvariant();
			if (!Int32.TryParse(CommonSet.LeggiAttributo(cNode, "tipo"), out myParam.nTipo)) myParam.nTipo = 0;
			// tipo is limited to 0, 1 or 2.
			if (myParam.nTipo != 1 && myParam.nTipo != 2) myParam.nTipo = 0;
			myParam.nValString = CommonSet.LeggiAttributo(cNode, "dval");
			// A missing dval becomes "0".
			if (String.IsNullOrEmpty(myParam.nValString)) myParam.nValString = "0";
			myParam.qValue = CadType.CastToDbl(myParam.nValString, 0);
			// The integer is the double cast to int, which truncates toward zero: 3.7 gives 3 and
			// -2.5 gives -2.
			myParam.iValue = (int)myParam.qValue;
		}
		/// <summary>
		/// Appends one param element with the attributes name, kind, tipo and dval, in the form
		/// ReadInfoParam reads back.
		/// </summary>
		private void WriteInfoParam(XmlNode cNode, OneParam myParam)
		{
			XmlAttribute newA;
			XmlElement newE = docXml.CreateElement("param");
			newA = docXml.CreateAttribute("name");
			newA.Value = myParam.nName;
			newE.SetAttributeNode(newA);
			newA = docXml.CreateAttribute("kind");
			newA.Value = myParam.nKind.ToString();
			newE.SetAttributeNode(newA);
			newA = docXml.CreateAttribute("tipo");
			newA.Value = myParam.nTipo.ToString();
			newE.SetAttributeNode(newA);
			newA = docXml.CreateAttribute("dval");
			newA.Value = myParam.nValString;
			newE.SetAttributeNode(newA);

			// Adds the new element under the given parent node.
			cNode.AppendChild(newE);
		}

		/// <summary>
		/// Maps a model kind to its property id (slot plus one); GetIdParam(1002) gives 3.
		/// </summary>
		private int GetIdParam(Int16 IDparam)
		{
			for (int n = 0; n < 40; n++)
			{
				if (mModelTool[n].nId == 0) break;
				if (mModelTool[n].nId == IDparam) return n + 1;
			}
			// 0 means the kind is not in the model.
			return 0;
		}

		#endregion
	}// end Class frmSetTecno

}// end Name Space
