/*
 * Holds the fields of the main ribbon window. The class is partial and derives from DotNetBar's
 * Office2007RibbonForm, so every part of FormMain shares these fields. Most fields are ribbon
 * tabs, panels, bars, containers, dock sites and button, label, gallery and text items; their
 * declarations assign nothing, so each stays null until other code of the form assigns it. A
 * second group of application controls, such as ctrlVars, ctrlSector and ctrlDraw, is created by
 * field initializers, which C# runs for each new instance before any constructor body. Fields
 * marked internal can be reached by other types in the assembly; the rest, including those with no
 * modifier, are private. Two bool flags start false and two int fields with a nest_ prefix start
 * at zero.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

using DevComponents.DotNetBar;
using DevComponents.Editors;

using RalneVo.CadSquare;
using RalneVo.CadOpti;
using RalneVo.CadLibrary;
using RalneVo.CadPiece;
using RalneVo.CadTecno;
using RalneVo.CadLabel;
using RalneVo.CadPanelDraw;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007RibbonForm
	{
		/// <summary>
		/// Stato di caricamento del form principale
		/// </summary>
		bool isFormMainLoad = false;
		/// <summary>
		/// Stato di chiusura del form principale
		/// </summary>
		bool isFormToClose = false;

		#region Variabili componenti
		/// <summary>
		/// Variabile container componenti
		/// </summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region Dichiarazione componenti del form
		/// <summary>
		/// Declared internal, unlike most items here, so any type in the assembly holding a
		/// FormMain reference can reach this DotNetBarManager directly. It is not created in its
		/// declaration, so it is null until other code of the form assigns it.
		/// </summary>
		internal DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
		/// <summary>
		/// RibbonPanels and the RibbonTabItems declared beside them are separate objects. A
		/// DotNetBar tab finds its panel through its Panel property, so renaming, removing or
		/// adding one side means updating the other as well.
		/// </summary>
		private DevComponents.DotNetBar.RibbonPanel ribbonPanelEdit;
		private DevComponents.DotNetBar.RibbonBar barClip;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanelView;
		private DevComponents.DotNetBar.RibbonTabItem cadEdit;
		private DevComponents.DotNetBar.RibbonTabItem cadView;
		/// <summary>
		/// Office2007StartButton is DotNetBar's application button for the Office 2007 ribbon
		/// style. The idFile buttons and containers below are plain fields, so which of them show
		/// under this button depends only on how its SubItems are filled.
		/// </summary>
		private DevComponents.DotNetBar.Office2007StartButton cadFile;
		private DevComponents.DotNetBar.ItemContainer barFile;
		private DevComponents.DotNetBar.ItemContainer itemContainer2;
		private DevComponents.DotNetBar.ItemContainer itemContainer3;
		private DevComponents.DotNetBar.ButtonItem idFileNew;
		private DevComponents.DotNetBar.ButtonItem idFileOpen;
		private DevComponents.DotNetBar.ButtonItem idFileSave;
		private DevComponents.DotNetBar.ButtonItem idFilePrint;
		private DevComponents.DotNetBar.ButtonItem idFileClose;
		private DevComponents.DotNetBar.LabelItem labelItem8;
		/// <summary>
		/// These are the first four of ten idFileMru buttons. idFileMru5 to idFileMru9 and
		/// idFileMru10 are declared further down, so code that walks the slots by name has to cover
		/// all ten, numbered from one.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idFileMru1;
		private DevComponents.DotNetBar.ButtonItem idFileMru2;
		private DevComponents.DotNetBar.ButtonItem idFileMru3;
		private DevComponents.DotNetBar.ButtonItem idFileMru4;
		private DevComponents.DotNetBar.ItemContainer itemContainer4;
		private DevComponents.DotNetBar.ButtonItem idSetCustom;
		private DevComponents.DotNetBar.ButtonItem idFileExit;
		/// <summary>
		/// Many qid items share a suffix with an id item, for example qidFileNew with idFileNew,
		/// qidEditUndo with idEditUndo and qidFileOpti with idFileOpti. Each is its own ButtonItem
		/// object, so enabling, checking or hiding one leaves its partner unchanged unless code
		/// updates both.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem qidFileNew;
		/// <summary>
		/// Default names such as buttonItem1, buttonItem14 and itemContainer2 carry no meaning of
		/// their own. Their role shows only from the parent each one is added to.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem buttonItem1;
		private DevComponents.DotNetBar.ButtonItem idFile;
		private DevComponents.DotNetBar.ButtonItem qidFileOpen;
		private DevComponents.DotNetBar.ButtonItem qidFileSave;
		private DevComponents.DotNetBar.ButtonItem qidFilePrintGr;
		private DevComponents.DotNetBar.ButtonItem qidFilePrintTx;
		private DevComponents.DotNetBar.ButtonItem buttonItem14;
		private DevComponents.DotNetBar.ButtonItem qidEditUndo;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanel3;
		private DevComponents.DotNetBar.ButtonItem idFileOpti;
		private DevComponents.DotNetBar.ButtonItem idFileSaveAs;
		/// <summary>
		/// Besides idFileExport there are eight numbered export buttons: idFileExport1 to
		/// idFileExport5 here and idFileExport6 to idFileExport8 further down, numbered from one.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idFileExport;
		private DevComponents.DotNetBar.ButtonItem idFileExport1;
		private DevComponents.DotNetBar.ButtonItem idFileExport2;
		private DevComponents.DotNetBar.ButtonItem idFileExport3;
		private DevComponents.DotNetBar.ButtonItem idFileExport4;
		private DevComponents.DotNetBar.ButtonItem idFileExport5;
		private DevComponents.DotNetBar.ButtonItem idFilePrintGr;
		private DevComponents.DotNetBar.ButtonItem idFilePrintTx;
		private DevComponents.DotNetBar.ButtonItem idFilePageSetup;
		/// <summary>
		/// Four more ButtonItems extend this prefix further down: idFileProtoPrg, idFileProtoSub,
		/// idFileProtoMcr and idFileProtoNest, with idNestFileProto declared next to them.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idFileProto;
		private DevComponents.DotNetBar.ItemContainer itemContainer5;
		private DevComponents.DotNetBar.ButtonItem idEditCut;
		private DevComponents.DotNetBar.ButtonItem idEditCopy;
		private DevComponents.DotNetBar.ButtonItem idEditPaste;
		private DevComponents.DotNetBar.ItemContainer itemContainer6;
		private DevComponents.DotNetBar.ButtonItem idEditDel;
		private DevComponents.DotNetBar.ButtonItem idEditDelAll;
		private DevComponents.DotNetBar.ButtonItem idEditSelAll;
		private DevComponents.DotNetBar.ButtonItem idEditUnselAll;
		private DevComponents.DotNetBar.ItemContainer itemContainer7;
		private DevComponents.DotNetBar.ButtonItem idEditFind;
		private DevComponents.DotNetBar.RibbonBar barProps;
		private DevComponents.DotNetBar.ButtonItem buttonItem2;
		private DevComponents.DotNetBar.ButtonItem idInsertTecno;
		private DevComponents.DotNetBar.ItemContainer itemContainer8;
		private DevComponents.DotNetBar.ButtonItem idInsertMin;
		private DevComponents.DotNetBar.ButtonItem idInsertMax;
		private DevComponents.DotNetBar.ButtonItem idInsertLink;
		/// <summary>
		/// The idField buttons differ only by a trailing letter: M, N and F here, C, L and B a few
		/// lines below, and V and E declared much later. idViewFieldV is a separate button from
		/// idFieldV.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idFieldM;
		private DevComponents.DotNetBar.ButtonItem idFieldN;
		private DevComponents.DotNetBar.ButtonItem idFieldF;
		private DevComponents.DotNetBar.ItemContainer itemContainer11;
		private DevComponents.DotNetBar.ItemContainer itemContainer12;
		private DevComponents.DotNetBar.ButtonItem idFieldC;
		private DevComponents.DotNetBar.ButtonItem idFieldL;
		private DevComponents.DotNetBar.ButtonItem idFieldB;
		private DevComponents.DotNetBar.ItemContainer itemContainer13;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanelTools;
		private DevComponents.DotNetBar.RibbonTabItem cadTools;
		private DevComponents.DotNetBar.ItemContainer itemContainer16;
		private DevComponents.DotNetBar.ItemContainer itemContainer17;
		/// <summary>
		/// Drawing buttons are spread over the declarations. Besides this block, idDrawTraccia,
		/// idDrawArcR, idDrawCircle2p, idDrawCircle3p, idDrawEll3p, idDrawElica, idDrawSpirale,
		/// idDrawRectCp, idDrawRect3p and idDrawStar appear later, so a search on the idDraw prefix
		/// finds all of them.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idDrawPoint;
		private DevComponents.DotNetBar.ButtonItem idDrawLine;
		private DevComponents.DotNetBar.ButtonItem idDrawArc;
		private DevComponents.DotNetBar.ButtonItem idDrawArc3p;
		private DevComponents.DotNetBar.ItemContainer itemContainer18;
		private DevComponents.DotNetBar.ButtonItem idDrawCircle;
		private DevComponents.DotNetBar.ButtonItem idDrawEllipse;
		private DevComponents.DotNetBar.ButtonItem idDrawEllArc;
		private DevComponents.DotNetBar.ItemContainer itemContainer19;
		private DevComponents.DotNetBar.ButtonItem idDrawRect;
		private DevComponents.DotNetBar.ButtonItem idDrawPoli;
		private DevComponents.DotNetBar.ButtonItem idDrawPoliLine;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanel5;
		/// <summary>
		/// barPalette and the cadWorks tab have counterparts with an O suffix, barPaletteO and
		/// cadWorksO, declared near the end. Those are distinct objects, so a change to one palette
		/// bar does not carry over to the other.
		/// </summary>
		private DevComponents.DotNetBar.RibbonBar barPalette;
		private DevComponents.DotNetBar.RibbonTabItem cadWorks;
		/// <summary>
		/// Thirty internal ButtonItems, idWg0 to idWg29, numbered from zero. Because they are
		/// internal, code anywhere in the assembly can change them. They are separate fields rather
		/// than array elements, so reaching one by number needs its name or a mapping built by
		/// code.
		/// </summary>
		internal DevComponents.DotNetBar.ButtonItem idWg0;
		internal DevComponents.DotNetBar.ButtonItem idWg1;
		internal DevComponents.DotNetBar.ButtonItem idWg2;
		internal DevComponents.DotNetBar.ButtonItem idWg3;
		internal DevComponents.DotNetBar.ButtonItem idWg4;
		internal DevComponents.DotNetBar.ButtonItem idWg5;
		internal DevComponents.DotNetBar.ButtonItem idWg6;
		internal DevComponents.DotNetBar.ButtonItem idWg7;
		internal DevComponents.DotNetBar.ButtonItem idWg8;
		internal DevComponents.DotNetBar.ButtonItem idWg9;
		internal DevComponents.DotNetBar.ButtonItem idWg10;
		internal DevComponents.DotNetBar.ButtonItem idWg11;
		internal DevComponents.DotNetBar.ButtonItem idWg12;
		internal DevComponents.DotNetBar.ButtonItem idWg13;
		internal DevComponents.DotNetBar.ButtonItem idWg14;
		internal DevComponents.DotNetBar.ButtonItem idWg15;
		internal DevComponents.DotNetBar.ButtonItem idWg16;
		internal DevComponents.DotNetBar.ButtonItem idWg17;
		internal DevComponents.DotNetBar.ButtonItem idWg18;
		internal DevComponents.DotNetBar.ButtonItem idWg19;
		internal DevComponents.DotNetBar.ButtonItem idWg20;
		internal DevComponents.DotNetBar.ButtonItem idWg21;
		internal DevComponents.DotNetBar.ButtonItem idWg22;
		internal DevComponents.DotNetBar.ButtonItem idWg23;
		internal DevComponents.DotNetBar.ButtonItem idWg24;
		internal DevComponents.DotNetBar.ButtonItem idWg25;
		internal DevComponents.DotNetBar.ButtonItem idWg26;
		internal DevComponents.DotNetBar.ButtonItem idWg27;
		internal DevComponents.DotNetBar.ButtonItem idWg28;
		internal DevComponents.DotNetBar.ButtonItem idWg29;
		/// <summary>
		/// Thirty private GalleryContainers numbered 0 to 29, the same range as idWg. The
		/// declarations alone do not tie idWcN to idWgN, so check how items are added to each
		/// container before assuming a pairing.
		/// </summary>
		private DevComponents.DotNetBar.GalleryContainer idWc0;
		private DevComponents.DotNetBar.GalleryContainer idWc1;
		private DevComponents.DotNetBar.GalleryContainer idWc2;
		private DevComponents.DotNetBar.GalleryContainer idWc3;
		private DevComponents.DotNetBar.GalleryContainer idWc4;
		private DevComponents.DotNetBar.GalleryContainer idWc5;
		private DevComponents.DotNetBar.GalleryContainer idWc6;
		private DevComponents.DotNetBar.GalleryContainer idWc7;
		private DevComponents.DotNetBar.GalleryContainer idWc8;
		private DevComponents.DotNetBar.GalleryContainer idWc9;
		private DevComponents.DotNetBar.GalleryContainer idWc10;
		private DevComponents.DotNetBar.GalleryContainer idWc11;
		private DevComponents.DotNetBar.GalleryContainer idWc12;
		private DevComponents.DotNetBar.GalleryContainer idWc13;
		private DevComponents.DotNetBar.GalleryContainer idWc14;
		private DevComponents.DotNetBar.GalleryContainer idWc15;
		private DevComponents.DotNetBar.GalleryContainer idWc16;
		private DevComponents.DotNetBar.GalleryContainer idWc17;
		private DevComponents.DotNetBar.GalleryContainer idWc18;
		private DevComponents.DotNetBar.GalleryContainer idWc19;
		private DevComponents.DotNetBar.GalleryContainer idWc20;
		private DevComponents.DotNetBar.GalleryContainer idWc21;
		private DevComponents.DotNetBar.GalleryContainer idWc22;
		private DevComponents.DotNetBar.GalleryContainer idWc23;
		private DevComponents.DotNetBar.GalleryContainer idWc24;
		private DevComponents.DotNetBar.GalleryContainer idWc25;
		private DevComponents.DotNetBar.GalleryContainer idWc26;
		private DevComponents.DotNetBar.GalleryContainer idWc27;
		private DevComponents.DotNetBar.GalleryContainer idWc28;
		private DevComponents.DotNetBar.GalleryContainer idWc29;
		private DevComponents.DotNetBar.ItemContainer itemContainer20;
		private DevComponents.DotNetBar.ItemContainer itemContainer21;
		/// <summary>
		/// idViewRf here and idViewRif a little further down are different fields. Keep their
		/// spellings apart when wiring handlers.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idViewRf;
		private DevComponents.DotNetBar.ButtonItem idViewIf;
		private DevComponents.DotNetBar.ButtonItem idViewSel;
		private DevComponents.DotNetBar.ItemContainer itemContainer22;
		private DevComponents.DotNetBar.ButtonItem idViewLayer;
		private DevComponents.DotNetBar.ButtonItem idViewSpec;
		private DevComponents.DotNetBar.ItemContainer itemContainer15;
		private DevComponents.DotNetBar.ButtonItem idViewArrow;
		private DevComponents.DotNetBar.ButtonItem idViewPoint;
		private DevComponents.DotNetBar.ButtonItem idViewQuote;
		private DevComponents.DotNetBar.ButtonItem idViewZ3d;
		/// <summary>
		/// There are four idViewFi buttons: Always here, and None, the plain idViewFi and Empty
		/// declared later. Each ButtonItem keeps its own Checked state, so if they act as exclusive
		/// choices, code has to clear the others when one is chosen.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idViewFiAlways;
		private DevComponents.DotNetBar.ButtonItem idViewDraw;
		private DevComponents.DotNetBar.ItemContainer itemContainer24;
		private DevComponents.DotNetBar.ButtonItem idViewGrid;
		private DevComponents.DotNetBar.ButtonItem idViewGridS;
		private DevComponents.DotNetBar.ButtonItem idViewCursor;
		private DevComponents.DotNetBar.ItemContainer itemContainer25;
		/// <summary>
		/// Movement buttons continue later with idToolMoveXn, idToolMoveXp, idToolMoveYp and
		/// idToolMoveYn, and centring buttons idToolCentraX, idToolCentraY and idToolCentraXY, each
		/// in its own ItemContainer.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idToolMove;
		private DevComponents.DotNetBar.ButtonItem idToolRotate;
		private DevComponents.DotNetBar.ButtonItem idToolExplode;
		private DevComponents.DotNetBar.ItemContainer itemContainer26;
		private DevComponents.DotNetBar.ItemContainer itemContainer27;
		/// <summary>
		/// There are four mirror buttons, X, Y, XY and Gen. Like the other ButtonItems they are
		/// independent objects, and only code that handles them decides how they relate.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idToolMirX;
		private DevComponents.DotNetBar.ButtonItem idToolMirY;
		private DevComponents.DotNetBar.ButtonItem idToolMirXY;
		private DevComponents.DotNetBar.ButtonItem idToolMirGen;
		private DevComponents.DotNetBar.ButtonItem idToolSerie;
		private DevComponents.DotNetBar.ItemContainer itemContainer29;
		private DevComponents.DotNetBar.ItemContainer itemContainer30;
		private DevComponents.DotNetBar.ButtonItem idToolChange;
		private DevComponents.DotNetBar.ButtonItem idToolCorner;
		/// <summary>
		/// idToolPr buttons are spread across the declarations: In, Out, Close, Break, Invert,
		/// Stretch, Pull, Link, Linkt, Connect, Min and Max here, with idToolPrExplode and
		/// idToolSeriePr declared later. A prefix search finds them all.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idToolPrIn;
		private DevComponents.DotNetBar.ItemContainer itemContainer31;
		private DevComponents.DotNetBar.ItemContainer itemContainer32;
		private DevComponents.DotNetBar.ButtonItem idToolPrOut;
		private DevComponents.DotNetBar.ButtonItem idToolPrClose;
		private DevComponents.DotNetBar.ButtonItem idToolPrBreak;
		private DevComponents.DotNetBar.ButtonItem idToolSetupMove;
		private DevComponents.DotNetBar.ButtonItem idToolPrInvert;
		private DevComponents.DotNetBar.ButtonItem idToolPrStretch;
		private DevComponents.DotNetBar.ButtonItem idToolPrPull;
		private DevComponents.DotNetBar.ButtonItem idToolLineZ;
		private DevComponents.DotNetBar.ButtonItem idToolFillet;
		private DevComponents.DotNetBar.ButtonItem idToolSmusso;
		private DevComponents.DotNetBar.ItemContainer itemContainer33;
		private DevComponents.DotNetBar.ButtonItem idToolPrLink;
		private DevComponents.DotNetBar.ButtonItem idToolPrLinkt;
		private DevComponents.DotNetBar.ButtonItem idToolPrConnect;
		private DevComponents.DotNetBar.ItemContainer itemContainer34;
		private DevComponents.DotNetBar.ButtonItem idToolSetup;
		private DevComponents.DotNetBar.ButtonItem idToolSetupM;
		private DevComponents.DotNetBar.ButtonItem idToolPrMin;
		private DevComponents.DotNetBar.ButtonItem idToolPrMax;
		private DevComponents.DotNetBar.ButtonItem idToolExtend;
		private DevComponents.DotNetBar.ItemContainer itemContainer36;
		/// <summary>
		/// Build buttons continue in later declarations with idBuildFace, idBuildFont,
		/// idBuildPlane, idBuildModel, idBuildElicaZ, idBuildSurface, idBuildBreak, idBuildNest and
		/// idBuildNestDir, none of which are grouped with these three.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idBuildRf;
		private DevComponents.DotNetBar.ButtonItem idBuildAtt;
		private DevComponents.DotNetBar.ButtonItem idBuildDeltaZ;
		private DevComponents.DotNetBar.ItemContainer itemContainer37;
		private DevComponents.DotNetBar.ButtonItem idBuildReplay;
		private DevComponents.DotNetBar.ButtonItem idBuildTrim;
		private DevComponents.DotNetBar.ButtonItem idBuildBuild;
		private DevComponents.DotNetBar.ItemContainer itemContainer35;
		private DevComponents.DotNetBar.ButtonItem idBuildSpline;
		private DevComponents.DotNetBar.ButtonItem idBuildText;
		private DevComponents.DotNetBar.ButtonItem idBuildEmpty;
		private DevComponents.DotNetBar.RibbonBar barSetting;
		private DevComponents.DotNetBar.ItemContainer itemContainer38;
		/// <summary>
		/// The idSet buttons are scattered: idSetCustom sits with the file menu, and idSetCnf,
		/// idSetFnz, idSetMac, idSetLic, idSetSubs, idSetAssist, idSetShortCut, idSetShortCopy,
		/// idSetShortPaste, idSetAccount, idSetGlb, idSetDemo and idSetTecno are declared in
		/// separate places.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idSetExcl;
		private DevComponents.DotNetBar.ButtonItem idSetLayers;
		private DevComponents.DotNetBar.ButtonItem idSetSpec;
		private DevComponents.DotNetBar.RibbonBar barToolMisura;
		/// <summary>
		/// The idMisura buttons continue later with idMisuraCopia, idMisuraV, idMisuraXYZ,
		/// idMisuraX, idMisuraY and idMisuraZ. idMisuraUnit is a LabelItem, not a button.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idMisuraL;
		private DevComponents.DotNetBar.ButtonItem idMisuraA;
		private DevComponents.DotNetBar.ButtonItem idQuotaX;
		private DevComponents.DotNetBar.ButtonItem idQuotaY;
		private DevComponents.DotNetBar.ButtonItem idQuotaXY;
		private DevComponents.DotNetBar.ButtonItem idQuotaD;
		private DevComponents.DotNetBar.ButtonItem idMenuHelp;
		private DevComponents.DotNetBar.ButtonItem idAbout;
		private DevComponents.DotNetBar.ButtonItem qidTecno;
		private DevComponents.DotNetBar.ButtonItem idSetCnf;
		private DevComponents.DotNetBar.ButtonItem idSetFnz;
		private DevComponents.DotNetBar.ExpandablePanel expandablePanel1;
		/// <summary>
		/// There are eight DockSite fields; dokSite1 is spelled as it stands. DotNetBar docks bars
		/// and DockContainerItems into DockSite controls, so panels declared below appear only when
		/// placed in one of these sites.
		/// </summary>
		private DevComponents.DotNetBar.DockSite dockSite4;
		/// <summary>
		/// A PanelDockContainer is the content area a DockContainerItem shows. The panelInfo and
		/// panelReport containers are only declared here, so which controls they host depends on
		/// what is added to their Controls collections.
		/// </summary>
		private DevComponents.DotNetBar.PanelDockContainer panelInfoVarsR;
		private DevComponents.DotNetBar.DockSite dockSiteWork;
		private DevComponents.DotNetBar.DockSite dockSite2;
		private DevComponents.DotNetBar.DockSite dockSite3;
		private DevComponents.DotNetBar.DockSite dockSite5;
		private DevComponents.DotNetBar.DockSite dockSite6;
		private DevComponents.DotNetBar.DockSite dokSite1;
		private DevComponents.DotNetBar.DockSite dockSite8;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoDim;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoGeo;
		/// <summary>
		/// qidXYZmouse, qidXYZ and qidLines are LabelItems, so they only display the string in
		/// their Text. Anything shown there has to be formatted to text by the code that sets it.
		/// </summary>
		private DevComponents.DotNetBar.LabelItem qidXYZmouse;
		private DevComponents.DotNetBar.ButtonItem qidInsert;
		private DevComponents.DotNetBar.ItemContainer itemContainer14;
		private DevComponents.DotNetBar.ButtonItem qidSnap;
		private DevComponents.DotNetBar.LabelItem qidXYZ;
		private DevComponents.DotNetBar.ButtonItem qidBtnXYZ;
		private DevComponents.DotNetBar.LabelItem qidLines;
		private DevComponents.DotNetBar.ButtonItem buttonItem12;
		private DevComponents.DotNetBar.PanelDockContainer panelReportSeq;
		private DevComponents.DotNetBar.PanelDockContainer panelReportVarsJ;
		private DevComponents.DotNetBar.PanelDockContainer panelReportErrors;
		private DevComponents.DotNetBar.PanelDockContainer panelReportCommand;
		private DevComponents.DotNetBar.PanelDockContainer panelReportDebug;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoV;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoO;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoSezS;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoSezI;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoSezO;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoSezL;
		/// <summary>
		/// The TabItems are declared out of order, idFace0, then idFace6, then idFace1 to idFace5,
		/// with idFaceG much later. Declaration order has no effect at run time; tab order comes
		/// from the order items are added to their tab strip.
		/// </summary>
		private DevComponents.DotNetBar.TabItem idFace0;
		private DevComponents.DotNetBar.TabItem idFace6;
		private DevComponents.DotNetBar.TabItem idFace1;
		private DevComponents.DotNetBar.TabItem idFace2;
		private DevComponents.DotNetBar.TabItem idFace3;
		private DevComponents.DotNetBar.TabItem idFace4;
		private DevComponents.DotNetBar.TabItem idFace5;
		/// <summary>
		/// cntInfoWork, cntInfoExe and dockContainerWork are DotNetBar DockContainerItems. The
		/// application controls further down, such as cntWork, are different objects even though
		/// they share the cnt prefix.
		/// </summary>
		private DevComponents.DotNetBar.DockContainerItem cntInfoWork;
		private DevComponents.DotNetBar.PanelDockContainer panelInfoWork;
		private DevComponents.DotNetBar.DockContainerItem cntInfoExe;
		private DevComponents.DotNetBar.DockContainerItem dockContainerItem2;
		private DevComponents.DotNetBar.DockContainerItem dockContainerItem1;
		private DevComponents.DotNetBar.PanelDockContainer panelDockContainer1;
		private DevComponents.DotNetBar.DockContainerItem dockContainerWork;
		private DevComponents.DotNetBar.ButtonItem idFileMru5;
		private DevComponents.DotNetBar.ButtonItem idFileMru6;
		private DevComponents.DotNetBar.ButtonItem idFileMru7;
		private DevComponents.DotNetBar.ButtonItem idFileMru8;
		private DevComponents.DotNetBar.ButtonItem idFileMru9;
		private DevComponents.DotNetBar.TabItem idFaceG;
		private DevComponents.DotNetBar.ItemContainer itemContainer1;
		private DevComponents.DotNetBar.ButtonItem idBuildFace;
		private DevComponents.DotNetBar.ItemContainer itemContainer10;
		private DevComponents.DotNetBar.ButtonItem idViewRif;
		private DevComponents.DotNetBar.ButtonItem qidLightR;
		private DevComponents.DotNetBar.ItemContainer itemContainer9;
		private DevComponents.DotNetBar.ButtonItem idView3D;
		private DevComponents.DotNetBar.ButtonItem idView2D;
		private DevComponents.DotNetBar.ButtonItem idViewBox;
		/// <summary>
		/// These ComboItems come from DevComponents.Editors, the reason that namespace is imported.
		/// Each only holds the text and value given to it.
		/// </summary>
		private DevComponents.Editors.ComboItem comboItem1;
		private DevComponents.Editors.ComboItem comboItem2;
		private DevComponents.Editors.ComboItem comboItem3;
		/// <summary>
		/// idViewFaceXY and six numbered buttons, idViewXY1 to idViewXY6, numbered from one like
		/// the file MRU slots.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idViewFaceXY;
		private DevComponents.DotNetBar.ItemContainer itemContainer41;
		private DevComponents.DotNetBar.ButtonItem idViewXY1;
		private DevComponents.DotNetBar.ButtonItem idViewXY2;
		private DevComponents.DotNetBar.ButtonItem idViewXY3;
		private DevComponents.DotNetBar.ButtonItem idViewXY4;
		private DevComponents.DotNetBar.ButtonItem idViewXY5;
		private DevComponents.DotNetBar.ButtonItem idViewXY6;
		/// <summary>
		/// This is the first of seven ImageLists: imageList1, imageList2, imageFaces, imageTool,
		/// imageW, imageLayout and imageListGLB. Items take images from an ImageList by index or
		/// key, so inserting or removing an image shifts the index of every image after it.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;
		private DevComponents.DotNetBar.ItemContainer itemContainer42;
		private DevComponents.DotNetBar.ItemContainer itemContainer43;
		/// <summary>
		/// The idWork navigation buttons First, Last, Prev, Next, IniPr and EndPr sit in four
		/// ItemContainers. idWorkMatch, idWorkLine and idWorkProfile are declared apart from them.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idWorkFirst;
		private DevComponents.DotNetBar.ItemContainer itemContainer44;
		private DevComponents.DotNetBar.ItemContainer itemContainer45;
		private DevComponents.DotNetBar.ButtonItem idWorkLast;
		private DevComponents.DotNetBar.ButtonItem idWorkPrev;
		private DevComponents.DotNetBar.ButtonItem idWorkNext;
		private DevComponents.DotNetBar.ButtonItem idWorkIniPr;
		private DevComponents.DotNetBar.ButtonItem idWorkEndPr;
		private DevComponents.DotNetBar.ItemContainer itemContainer46;
		private DevComponents.DotNetBar.ButtonItem idWorkMatch;
		private DevComponents.DotNetBar.ButtonItem idWorkLine;
		private DevComponents.DotNetBar.ButtonItem idEditRepParam;
		private DevComponents.DotNetBar.ButtonItem idEditRepVar;
		/// <summary>
		/// QatCustomizeItem is DotNetBar's item for the quick access toolbar's customize menu.
		/// qidBelowRibbon, qidMinRibbon, qidOverRibbon and qidMaxRibbon are ordinary ButtonItems
		/// declared after it.
		/// </summary>
		private DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
		private DevComponents.DotNetBar.ButtonItem idMenuRibbon;
		private DevComponents.DotNetBar.LabelItem labelItem1;
		private DevComponents.DotNetBar.ButtonItem qidBelowRibbon;
		private DevComponents.DotNetBar.ButtonItem qidMinRibbon;
		private DevComponents.DotNetBar.ButtonItem qidOverRibbon;
		private DevComponents.DotNetBar.ButtonItem qidMaxRibbon;
		#endregion

		#region Componenti e Controlli form Cad
		/// <summary>
		/// Unlike the ribbon items above, these controls are created by field initializers. In C#
		/// those run before the base Office2007RibbonForm constructor, so each FormMain has its own
		/// set and none of them is null when any constructor code runs. Creating a control does not
		/// show it; it appears only after it is added to a parent's Controls collection.
		/// </summary>
		ctrlDim cntDim = new ctrlDim();
		/// <summary>
		/// ctrlVars is built three times, with the one-letter strings O, V and R, and each string
		/// matches its field's suffix: cntVarsO gets O, cntVarsV gets V, cntVarsR gets R. Keep the
		/// argument and the field name in step when adding another.
		/// </summary>
		ctrlVars cntVarsO = new ctrlVars("O");
		ctrlVars cntVarsV = new ctrlVars("V");
		ctrlVars cntVarsR = new ctrlVars("R");
		ctrlGeo cntGeos = new ctrlGeo();
		/// <summary>
		/// Four ctrlSector instances, cntSezL, cntSezS, cntSezI and cntSezO, all from the same
		/// parameterless constructor, so only the field holding each tells them apart. The
		/// panelInfoSez containers above use the same four suffixes.
		/// </summary>
		ctrlSector cntSezL = new ctrlSector();
		ctrlSector cntSezS = new ctrlSector();
		ctrlSector cntSezI = new ctrlSector();
		ctrlSector cntSezO = new ctrlSector();
		ctrlSeq cntSeq = new ctrlSeq();
		/// <summary>
		/// Seven of these controls are internal (cntAscii, cntDraw, cntReport, cntCommand, cntJset,
		/// cntDebug and cntSheet), so other types in the assembly can reach them through the form.
		/// The ones with no modifier are private.
		/// </summary>
		internal ctrlAscii cntAscii = new ctrlAscii();
		internal ctrlDraw cntDraw = new ctrlDraw();
		ctrlData cntWork = new ctrlData();

		internal ctrlReports cntReport =  new ctrlReports();

		internal ctrlCommand cntCommand = new ctrlCommand();
		internal ctrlJset cntJset = new ctrlJset();
		internal ctrlDebug cntDebug = new ctrlDebug();
		ctrlMarker cntMarker = new ctrlMarker();
		ctrlModel cntModel = new ctrlModel();
		ctrlNesting cntNesting = new ctrlNesting();
		internal ctrlSheet cntSheet = new ctrlSheet();
		#endregion
		private DevComponents.DotNetBar.ItemContainer itemContainer48;
		private DevComponents.DotNetBar.ButtonItem idSetMac;
		/// <summary>
		/// idRename and the other ToolStripMenuItem, ToolStripTextBox and ToolStripSeparator fields
		/// are Windows Forms ToolStrip items, not DotNetBar items. They belong in a ToolStrip or
		/// context menu strip and follow that model for events and layout.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem idRename;
		private DevComponents.DotNetBar.RibbonBar barBlock;
		private DevComponents.DotNetBar.ItemContainer itemContainer47;
		/// <summary>
		/// Block buttons are idIfEnd, idIfElse and idForEnd here, with idIfElseIf declared later,
		/// outside this group.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idIfEnd;
		private DevComponents.DotNetBar.ButtonItem idIfElse;
		private DevComponents.DotNetBar.ButtonItem idForEnd;

		private DevComponents.DotNetBar.ButtonItem idSetLic;
		private DevComponents.DotNetBar.ButtonItem idSetSubs;
		private DevComponents.DotNetBar.ButtonItem idSetAssist;
		private DevComponents.DotNetBar.ButtonItem idViewPyy;
		private DevComponents.DotNetBar.ButtonItem idViewHide;
		private DevComponents.DotNetBar.ButtonItem idFileExport6;
		private DevComponents.DotNetBar.ButtonItem idFileExport7;
		private DevComponents.DotNetBar.ButtonItem idFileExport8;
		private DevComponents.DotNetBar.ItemContainer itemContainer28;

		private DevComponents.DotNetBar.ItemContainer itemContainer49;
		private DevComponents.DotNetBar.ItemContainer itemContainer53;
		private DevComponents.DotNetBar.ButtonItem idViewFiNone;
		private DevComponents.DotNetBar.ButtonItem idViewFi;
		private DevComponents.DotNetBar.ButtonItem idViewFiEmpty;
		private DevComponents.DotNetBar.ButtonItem idViewPrg;
		private DevComponents.DotNetBar.ItemContainer itemContainer52;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.ImageList imageFaces;
		private DevComponents.DotNetBar.PanelDockContainer panelReportMarker;
		private DevComponents.DotNetBar.ButtonItem idSetShortCut;
		private DevComponents.DotNetBar.ButtonItem idSetShortCopy;
		private DevComponents.DotNetBar.ButtonItem idSetShortPaste;
		private DevComponents.DotNetBar.ButtonItem idSetAccount;
		/// <summary>
		/// Eight style buttons, qidStyle0 to qidStyle7, numbered from zero. The ColorPickerDropDown
		/// qidStyleColor, declared later, is a separate item.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem qidStyle0;
		private DevComponents.DotNetBar.ButtonItem qidStyle1;
		private DevComponents.DotNetBar.ButtonItem qidStyle2;
		private DevComponents.DotNetBar.ButtonItem qidStyle3;
		private DevComponents.DotNetBar.ButtonItem qidStyle4;
		private DevComponents.DotNetBar.ButtonItem qidStyle5;
		private DevComponents.DotNetBar.ButtonItem qidStyle6;
		private DevComponents.DotNetBar.ButtonItem qidStyle7;
		private System.Windows.Forms.ImageList imageTool;
		private DevComponents.DotNetBar.ButtonItem idViewInOut;
		private DevComponents.DotNetBar.ButtonItem qidSnapSide;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanelApplica;
		private DevComponents.DotNetBar.RibbonTabItem cadApplica;
		private DevComponents.DotNetBar.ItemContainer itemContainer23;
		private DevComponents.DotNetBar.ButtonItem idEditUndo;
		private DevComponents.DotNetBar.ButtonItem qidFileOpti;
		private DevComponents.DotNetBar.ButtonItem qidAdded;
		private DevComponents.DotNetBar.LabelItem labelItem2;
		private DevComponents.DotNetBar.ButtonItem qidPrefAdd;
		/// <summary>
		/// Fifteen ButtonItems, qidW0 to qidW14, numbered from zero. The ImageList imageW is
		/// declared right after them.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem qidW0;
		private DevComponents.DotNetBar.ButtonItem qidW1;
		private DevComponents.DotNetBar.ButtonItem qidW2;
		private DevComponents.DotNetBar.ButtonItem qidW3;
		private DevComponents.DotNetBar.ButtonItem qidW4;
		private DevComponents.DotNetBar.ButtonItem qidW5;
		private DevComponents.DotNetBar.ButtonItem qidW6;
		private DevComponents.DotNetBar.ButtonItem qidW7;
		private DevComponents.DotNetBar.ButtonItem qidW8;
		private DevComponents.DotNetBar.ButtonItem qidW9;
		private DevComponents.DotNetBar.ButtonItem qidW10;
		private DevComponents.DotNetBar.ButtonItem qidW11;
		private DevComponents.DotNetBar.ButtonItem qidW12;
		private DevComponents.DotNetBar.ButtonItem qidW13;
		private DevComponents.DotNetBar.ButtonItem qidW14;
		private DevComponents.DotNetBar.ButtonItem qidEditFind;
		private System.Windows.Forms.ImageList imageW;
		private DevComponents.DotNetBar.ButtonItem qidRestore;
		private DevComponents.DotNetBar.ButtonItem qidView;
		private DevComponents.DotNetBar.ButtonItem qidFinder;
		private DevComponents.DotNetBar.ButtonItem idFieldV;
		private DevComponents.DotNetBar.ButtonItem idViewFieldV;
		private DevComponents.DotNetBar.ButtonItem idFileMru10;
		private DevComponents.DotNetBar.ButtonItem idBuildFont;
		private DevComponents.DotNetBar.RibbonBar barViewAdv;
		private DevComponents.DotNetBar.ButtonItem idPrevOpen;
		private DevComponents.DotNetBar.ItemContainer itemContainer54;
		private DevComponents.DotNetBar.ButtonItem idBuildPlane;
		/// <summary>
		/// Thirty LabelItems, idLc0 to idLc29, the same zero-based range as idWg and idWc. They are
		/// separate fields, so no index links them unless code builds one.
		/// </summary>
		private DevComponents.DotNetBar.LabelItem idLc0;
		private DevComponents.DotNetBar.LabelItem idLc1;
		private DevComponents.DotNetBar.LabelItem idLc2;
		private DevComponents.DotNetBar.LabelItem idLc3;
		private DevComponents.DotNetBar.LabelItem idLc4;
		private DevComponents.DotNetBar.LabelItem idLc5;
		private DevComponents.DotNetBar.LabelItem idLc6;
		private DevComponents.DotNetBar.LabelItem idLc7;
		private DevComponents.DotNetBar.LabelItem idLc8;
		private DevComponents.DotNetBar.LabelItem idLc9;
		private DevComponents.DotNetBar.LabelItem idLc10;
		private DevComponents.DotNetBar.LabelItem idLc11;
		private DevComponents.DotNetBar.LabelItem idLc12;
		private DevComponents.DotNetBar.LabelItem idLc13;
		private DevComponents.DotNetBar.LabelItem idLc14;
		private DevComponents.DotNetBar.LabelItem idLc15;
		private DevComponents.DotNetBar.LabelItem idLc16;
		private DevComponents.DotNetBar.LabelItem idLc17;
		private DevComponents.DotNetBar.LabelItem idLc18;
		private DevComponents.DotNetBar.LabelItem idLc19;
		private DevComponents.DotNetBar.LabelItem idLc20;
		private DevComponents.DotNetBar.LabelItem idLc21;
		private DevComponents.DotNetBar.LabelItem idLc22;
		private DevComponents.DotNetBar.LabelItem idLc23;
		private DevComponents.DotNetBar.LabelItem idLc24;
		private DevComponents.DotNetBar.LabelItem idLc25;
		private DevComponents.DotNetBar.LabelItem idLc26;
		private DevComponents.DotNetBar.LabelItem idLc27;
		private DevComponents.DotNetBar.LabelItem idLc28;
		private DevComponents.DotNetBar.LabelItem idLc29;
		private DevComponents.DotNetBar.ButtonItem idHelp;
		/// <summary>
		/// Although the name contains Btn, this field is declared as a LabelItem, not a ButtonItem.
		/// </summary>
		private DevComponents.DotNetBar.LabelItem idBtnPRINEFEN;
		private System.Windows.Forms.ToolStripMenuItem idUp;
		private System.Windows.Forms.ToolStripMenuItem idDown;
		private System.Windows.Forms.ToolStripMenuItem idDel;
		private DevComponents.DotNetBar.RibbonBar barToolQuota;
		private DevComponents.DotNetBar.ItemContainer itemContainer55;
		private DevComponents.DotNetBar.ItemContainer itemContainer56;
		private DevComponents.DotNetBar.ButtonItem idMisuraCopia;
		private DevComponents.DotNetBar.ItemContainer itemContainer57;
		private DevComponents.DotNetBar.ItemContainer itemContainer58;
		private DevComponents.DotNetBar.LabelItem idMisuraUnit;
		private DevComponents.DotNetBar.ButtonItem idDrawTraccia;
		/// <summary>
		/// A ToolStripTextBox holds a string, so any numeric use of idNumFace needs parsing. Empty
		/// text or text that is not a number fails parsing.
		/// </summary>
		private System.Windows.Forms.ToolStripTextBox idNumFace;
		private System.Windows.Forms.ToolStripMenuItem idGoFace;
		private System.Windows.Forms.ToolStripSeparator locFaceSep1;
		#region
		/// <summary>
		/// This field has no access modifier, which makes it private in C#, like the application
		/// controls above.
		/// </summary>
		DevComponents.DotNetBar.PanelDockContainer panelInfoModel;
		private DevComponents.DotNetBar.ButtonItem idBuildModel;
		private DevComponents.DotNetBar.ButtonItem idViewModel;
		private DevComponents.DotNetBar.ButtonItem idFileOpenMulti;
		private DevComponents.DotNetBar.ButtonItem idEditResolve;
		private DevComponents.DotNetBar.ButtonItem idHelpModella;
		private DevComponents.DotNetBar.ButtonItem idEditSel;
		#endregion
		private DevComponents.DotNetBar.ItemContainer itemContainer40;
		private DevComponents.DotNetBar.ItemContainer itemCntAlone;
		/// <summary>
		/// Twelve lng buttons, including lngXXX and lngYYY, each its own ButtonItem. Showing only
		/// the current choice as checked means clearing the others in code.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem qidLng;
		private DevComponents.DotNetBar.ButtonItem lngITA;
		private DevComponents.DotNetBar.ButtonItem lngENG;
		private DevComponents.DotNetBar.ButtonItem lngFRA;
		private DevComponents.DotNetBar.ButtonItem lngDEU;
		private DevComponents.DotNetBar.ButtonItem lngESP;
		private DevComponents.DotNetBar.ButtonItem lngGARRITRA;
		private DevComponents.DotNetBar.ButtonItem lngNLD;
		private DevComponents.DotNetBar.ButtonItem lngPLK;
		private DevComponents.DotNetBar.ButtonItem lngRUS;
		private DevComponents.DotNetBar.ButtonItem lngCHS;
		private DevComponents.DotNetBar.ButtonItem lngXXX;
		private DevComponents.DotNetBar.ButtonItem lngYYY;
		private DevComponents.DotNetBar.ButtonItem idSetGlb;
		private DevComponents.DotNetBar.ItemContainer itemContainer50;
		private DevComponents.DotNetBar.ButtonItem idInsertUnit;
		/// <summary>
		/// idViewLenght and txLenghtText are spelled as they stand. A TextBoxItem's Text is a
		/// string, so any numeric use needs parsing, and parsing fails on empty text or on a
		/// decimal separator that does not match the culture in use. The same holds for txAreaText.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idViewLenght;
		private DevComponents.DotNetBar.ItemContainer itemCntLenght;
		private DevComponents.DotNetBar.ButtonItem idLayout;

		private System.Windows.Forms.ImageList imageLayout;
		private DevComponents.DotNetBar.RibbonPanel ribbonPanel1;
		private DevComponents.DotNetBar.RibbonBar barPaletteO;
		private DevComponents.DotNetBar.RibbonTabItem cadWorksO;
		private DevComponents.DotNetBar.GalleryContainer idWlist;
		/// <summary>
		/// These RibbonBars are internal, so other types in the assembly can reach them, while
		/// barSetting, barProps and similar bars stay private. barDraw and barToolNest, declared
		/// later, are internal too.
		/// </summary>
		internal DevComponents.DotNetBar.RibbonBar barApply;
		internal DevComponents.DotNetBar.RibbonBar barEdit;
		internal DevComponents.DotNetBar.RibbonBar barViewCst;
		internal DevComponents.DotNetBar.RibbonBar barViste;
		internal DevComponents.DotNetBar.RibbonBar barZoom;
		internal DevComponents.DotNetBar.RibbonBar barToolGen;
		internal DevComponents.DotNetBar.RibbonBar barToolPr;
		internal DevComponents.DotNetBar.RibbonBar barToolBuild;
		internal DevComponents.DotNetBar.RibbonBar barToolAdv;
		internal DevComponents.DotNetBar.RibbonBar barEditWork;
		internal DevComponents.DotNetBar.RibbonBar barViewRf;
		internal DevComponents.DotNetBar.RibbonBar barViewGeo;
		private DevComponents.DotNetBar.TextBoxItem txLenghtText;
		private DevComponents.DotNetBar.ButtonItem qidSysWatcher;
		/// <summary>
		/// A DotNetBar StyleManager sets the visual style for DotNetBar controls across the
		/// application, not just for this form.
		/// </summary>
		private DevComponents.DotNetBar.StyleManager styleManager1;
		private DevComponents.DotNetBar.ButtonItem idWorkProfile;
		private DevComponents.DotNetBar.ButtonItem idMisuraV;
		private DevComponents.DotNetBar.ButtonItem idMisuraXYZ;
		private DevComponents.DotNetBar.ButtonItem idMisuraX;
		private DevComponents.DotNetBar.ButtonItem idMisuraY;
		private DevComponents.DotNetBar.ButtonItem idMisuraZ;
		private DevComponents.DotNetBar.ItemContainer itemContainer60;
		/// <summary>
		/// The split options idSplitBottom, idSplitLeft and idSplitRight are ToolStripMenuItems.
		/// Each menu item keeps its own Checked state.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem idSplitBottom;
		private System.Windows.Forms.ToolStripMenuItem idSplitLeft;
		private System.Windows.Forms.ToolStripMenuItem idSplitRight;
		/// <summary>
		/// panelDraw is a Windows Forms Panel and expSplitAscii a DotNetBar ExpandableSplitter.
		/// When the splitter is collapsed, the control on its expandable side is hidden.
		/// </summary>
		private System.Windows.Forms.Panel panelDraw;
		private DevComponents.DotNetBar.ExpandableSplitter expSplitAscii;
		/// <summary>
		/// Redo follows the same pattern as Undo: qidEditRedo and idEditRedo are two independent
		/// ButtonItems that code has to keep in step.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem qidEditRedo;
		private DevComponents.DotNetBar.ItemContainer itemContainer61;
		private DevComponents.DotNetBar.ButtonItem idEditRedo;
		private DevComponents.DotNetBar.ButtonItem qidSysUpdate;
		private DevComponents.DotNetBar.ButtonItem idInsertNeutro;
		private DevComponents.DotNetBar.ButtonItem idBuildElicaZ;
		private DevComponents.DotNetBar.ButtonItem idBuildSurface;
		private DevComponents.DotNetBar.ItemContainer itemContainer62;
		private DevComponents.DotNetBar.ButtonItem idViewSides;
		private DevComponents.DotNetBar.ItemContainer itemTrim;
		private DevComponents.DotNetBar.ButtonItem idViewTrimF;
		private DevComponents.DotNetBar.ButtonItem idViewTrimP;
		private DevComponents.DotNetBar.ButtonItem idViewTrimL;
		private DevComponents.DotNetBar.ItemContainer itemContainer64;
		private DevComponents.DotNetBar.ButtonItem idViewTrim3d;
		private DevComponents.DotNetBar.ButtonItem qidCopia;
		private DevComponents.DotNetBar.ItemContainer itemContainer59;
		private DevComponents.DotNetBar.ButtonItem idViewTools;
		private DevComponents.DotNetBar.ButtonItem idViewClose;
		private DevComponents.DotNetBar.ButtonItem idViewIn;
		private DevComponents.DotNetBar.ButtonItem idViewOut;
		private DevComponents.DotNetBar.ButtonItem idSetDemo;
		private DevComponents.DotNetBar.ColorPickerDropDown qidStyleColor;
		private DevComponents.DotNetBar.ButtonItem idEditGroup;
		private DevComponents.DotNetBar.ButtonItem idIfElseIf;
		private DevComponents.DotNetBar.ButtonItem idDrawArcR;
		private DevComponents.DotNetBar.ButtonItem idDrawCircle2p;
		private DevComponents.DotNetBar.ButtonItem idDrawCircle3p;
		private DevComponents.DotNetBar.ButtonItem idBuildBreak;
		private DevComponents.DotNetBar.ButtonItem idToolPrExplode;
		private DevComponents.DotNetBar.ButtonItem idToolTraccia;
		private DevComponents.DotNetBar.ButtonItem idDrawEll3p;
		private DevComponents.DotNetBar.ButtonItem idDrawElica;
		private DevComponents.DotNetBar.ButtonItem idDrawSpirale;
		/// <summary>
		/// Ten idGlb buttons, 0 to 9. idGlb9 is declared before idGlb0, and declaration order does
		/// not affect their position in the ribbon.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idGlb9;
		private DevComponents.DotNetBar.ButtonItem idGlb0;
		private DevComponents.DotNetBar.ButtonItem idGlb1;
		private DevComponents.DotNetBar.ButtonItem idGlb2;
		private DevComponents.DotNetBar.ButtonItem idGlb3;
		private DevComponents.DotNetBar.ButtonItem idGlb4;
		private DevComponents.DotNetBar.ButtonItem idGlb5;
		private DevComponents.DotNetBar.ButtonItem idGlb6;
		private DevComponents.DotNetBar.ButtonItem idGlb7;
		private DevComponents.DotNetBar.ButtonItem idGlb8;
		private System.Windows.Forms.ImageList imageListGLB;
		private DevComponents.DotNetBar.ButtonItem idSetTecno;
		private DevComponents.DotNetBar.ButtonItem qidSlave;
		private DevComponents.DotNetBar.ItemContainer itemContainer65;
		private DevComponents.DotNetBar.ItemContainer itemCntArea;
		private DevComponents.DotNetBar.ButtonItem idViewArea;
		private DevComponents.DotNetBar.TextBoxItem txAreaText;
		private DevComponents.DotNetBar.ButtonItem idFileOptiMulti;
		internal DevComponents.DotNetBar.RibbonBar barDraw;
		private DevComponents.DotNetBar.ButtonItem idToolSeriePr;
		private DevComponents.DotNetBar.ButtonItem qidFileClose;
		private DevComponents.DotNetBar.PanelDockContainer panelDockContainer2;
		private DevComponents.DotNetBar.DockContainerItem dockContainerNest;
		/// <summary>
		/// The nesting tab, cadNesting with ribbonPanelNesting, is a tab and panel pair linked
		/// through the tab's Panel property like the other tabs.
		/// </summary>
		private DevComponents.DotNetBar.RibbonPanel ribbonPanelNesting;
		private DevComponents.DotNetBar.RibbonTabItem cadNesting;
		private DevComponents.DotNetBar.RibbonBar barNestFile;
		private DevComponents.DotNetBar.ButtonItem idNestNew;
		private DevComponents.DotNetBar.ButtonItem idNestSave;
		private DevComponents.DotNetBar.ButtonItem idNestSaveAs;
		private DevComponents.DotNetBar.ButtonItem idNestActive;
		private DevComponents.DotNetBar.RibbonBar barNestCompute;
		private DevComponents.DotNetBar.ItemContainer itemContainer66;
		private DevComponents.DotNetBar.PanelDockContainer panelNesting;
		/// <summary>
		/// idNestTCN, idNestWSC and, further down, idNestCRM each have a counterpart with a _done
		/// suffix. Each of these is a separate ButtonItem.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idNestTCN;
		private DevComponents.DotNetBar.ButtonItem idNestWSC;
		private DevComponents.DotNetBar.ItemContainer itemContainer67;
		private DevComponents.DotNetBar.ItemContainer itemContainer69;
		private DevComponents.DotNetBar.RibbonBar ribbonBar2;
		private DevComponents.DotNetBar.ButtonItem idNestReport;
        private DevComponents.DotNetBar.ItemContainer itemContainer63;
		/// <summary>
		/// A DotNetBar SliderItem holds an integer Value between its Minimum and Maximum.
		/// lblNestLevel is a separate LabelItem, so the level text shown there changes only when
		/// code copies the value into it.
		/// </summary>
		private DevComponents.DotNetBar.SliderItem idNestLevel;
		private DevComponents.DotNetBar.ItemContainer itemContainer70;
		private DevComponents.DotNetBar.ItemContainer barNestLevel;
		private DevComponents.DotNetBar.LabelItem lblNestLevel;
		private DevComponents.DotNetBar.ButtonItem idNestSet;
		private DevComponents.DotNetBar.RibbonBar barNestView;
		private DevComponents.DotNetBar.ItemContainer itemContainer51;
		private DevComponents.DotNetBar.ButtonItem idNestBox;
		private DevComponents.DotNetBar.ButtonItem idNestGarbage;
		/// <summary>
		/// Unlike most id fields, idNestPrint is an ItemContainer, not a ButtonItem. idNestPrintOne
		/// and idNestPrintSheet are the buttons declared after it.
		/// </summary>
		private DevComponents.DotNetBar.ItemContainer idNestPrint;
		private DevComponents.DotNetBar.ButtonItem idNestPrintOne;
		private DevComponents.DotNetBar.ButtonItem idNestPrintSheet;
		private DevComponents.DotNetBar.ItemContainer itemContainer73;
		private DevComponents.DotNetBar.ButtonItem idNestViewCut;
		private DevComponents.DotNetBar.ButtonItem idNestViewID;
		private DevComponents.DotNetBar.ButtonItem idNestViewLabel;
		private DevComponents.DotNetBar.RibbonBar barNestPrint;
		private DevComponents.DotNetBar.ButtonItem idHelpNesting;
		/// <summary>
		/// Both print dialogs are internal, so other types in the assembly can use them. ShowDialog
		/// returns DialogResult.OK only when the user confirms, so code should check that result
		/// before printing.
		/// </summary>
		internal System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		internal System.Windows.Forms.PrintDialog printDialog1;
		private DevComponents.DotNetBar.ButtonItem idNestFileProto;
		private DevComponents.DotNetBar.ButtonItem idFileProtoPrg;
		private DevComponents.DotNetBar.ButtonItem idFileProtoSub;
		private DevComponents.DotNetBar.ButtonItem idFileProtoMcr;
		private DevComponents.DotNetBar.ButtonItem idFileProtoNest;
		private DevComponents.DotNetBar.ItemContainer itemContainer72;
		private DevComponents.DotNetBar.ButtonItem idBuildNest;
		private DevComponents.DotNetBar.ButtonItem idBuildNestDir;
		internal DevComponents.DotNetBar.RibbonBar barToolNest;
		private DevComponents.DotNetBar.ButtonItem idViewTool3d;
		private DevComponents.DotNetBar.ButtonItem idViewPr3d;
		private DevComponents.DotNetBar.ItemContainer itemContainer71;
		private DevComponents.DotNetBar.ButtonItem idNestViewND;
		private DevComponents.DotNetBar.ButtonItem idFieldE;
		private DevComponents.DotNetBar.ButtonItem idViewModelS;
		private DevComponents.DotNetBar.ButtonItem idFileNewp;
		private DevComponents.DotNetBar.ButtonItem qidFileNewp;
		private DevComponents.DotNetBar.ButtonItem buttonItem4;
		private DevComponents.DotNetBar.ButtonItem buttonItem5;
		private DevComponents.DotNetBar.ItemContainer itemContainer74;
		private DevComponents.DotNetBar.ItemContainer itemContainer75;
		private DevComponents.DotNetBar.ButtonItem idViewMod;
		private DevComponents.DotNetBar.ButtonItem idViewTool;

		private DevComponents.DotNetBar.ItemContainer itemContainer39;
		private DevComponents.DotNetBar.ButtonItem idInsertRotate;
		private DevComponents.DotNetBar.ButtonItem idInsertMirror;
		private DevComponents.DotNetBar.ButtonItem idInsertTurn;
		/// <summary>
		/// The idMru items are ToolStripMenuItems, separate from the DotNetBar idFileMru buttons.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem idMruOpen;
		private System.Windows.Forms.ToolStripMenuItem idMruPath;
		private System.Windows.Forms.ToolStripMenuItem idMruCopy;
		private System.Windows.Forms.ToolStripMenuItem idMruRemove;
		private DevComponents.DotNetBar.ButtonItem idNestViewAdvise;
		private DevComponents.DotNetBar.ItemContainer itemContainer76;
		private DevComponents.DotNetBar.ButtonItem idToolCentraX;
		private DevComponents.DotNetBar.ButtonItem idToolCentraY;
		private DevComponents.DotNetBar.ButtonItem idToolCentraXY;
		private DevComponents.DotNetBar.ItemContainer itemContainer77;
		private DevComponents.DotNetBar.ItemContainer itemContainer78;
		private DevComponents.DotNetBar.ButtonItem idToolMoveXn;
		private DevComponents.DotNetBar.ButtonItem idToolMoveYp;
		private DevComponents.DotNetBar.ButtonItem idToolMoveXp;
		private DevComponents.DotNetBar.ItemContainer itemContainer79;
		private DevComponents.DotNetBar.ButtonItem idToolMoveYn;
		private DevComponents.DotNetBar.ButtonItem idDrawRectCp;
		private DevComponents.DotNetBar.ButtonItem idDrawRect3p;
		private DevComponents.DotNetBar.ButtonItem idDrawStar;
		private DevComponents.DotNetBar.ItemContainer itemContainer80;
		private DevComponents.DotNetBar.ItemContainer itemContainer81;
		private DevComponents.DotNetBar.ButtonItem idNestRestart;
		private DevComponents.DotNetBar.ItemContainer barNestTyp;
		private DevComponents.DotNetBar.ButtonItem idNestRct;
		private DevComponents.DotNetBar.ItemContainer barNestIsle;
		private DevComponents.DotNetBar.ButtonItem idNestIsle;
		private DevComponents.DotNetBar.ButtonItem idNestIslem;
		private DevComponents.DotNetBar.ButtonItem idNestIslep;
		private DevComponents.DotNetBar.ItemContainer barNestUpD;
		private DevComponents.DotNetBar.ButtonItem idNestPrev;
		private DevComponents.DotNetBar.ButtonItem idNestNext;
		private DevComponents.DotNetBar.ItemContainer itemContainer82;
		private DevComponents.DotNetBar.ItemContainer barNestMode;
		private DevComponents.DotNetBar.ButtonItem idNestPair;
		private DevComponents.DotNetBar.ButtonItem idNestGrid;
		private DevComponents.DotNetBar.ButtonItem idNestExtra;
		private DevComponents.DotNetBar.ItemContainer itemContainer68;
		/// <summary>
		/// Five ordering buttons: None, Dir and Greek here, then Outer and Inner in their own
		/// container. Each keeps its own Checked state.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idNestOrdNone;
		private DevComponents.DotNetBar.ButtonItem idNestOrdDir;
		private DevComponents.DotNetBar.ButtonItem idNestOrdGreek;
		private DevComponents.DotNetBar.RibbonBar barNestOrder;
		private DevComponents.DotNetBar.ItemContainer itemContainer83;
		private DevComponents.DotNetBar.ButtonItem idNestOrdOuter;
		private DevComponents.DotNetBar.ButtonItem idNestOrdInner;
		private DevComponents.DotNetBar.RibbonBar barNestSave;
		private DevComponents.DotNetBar.ButtonItem idNestSaveEx;
		private DevComponents.DotNetBar.ButtonItem idNestResidual;
		private DevComponents.DotNetBar.ItemContainer itemContainer84;
		private DevComponents.DotNetBar.ButtonItem qidFilePrintLabel;
		private DevComponents.DotNetBar.ButtonItem idFilePrintLabel;
		private DevComponents.DotNetBar.ButtonItem idNestLast;
		private DevComponents.DotNetBar.ButtonItem idNestFirst;
		/// <summary>
		/// idNestOpen1 to idNestOpen10 are numbered from one, like idFileMru1 to idFileMru10, while
		/// idWg, idWc, idLc, qidW and qidStyle start at zero. A zero-based list index therefore
		/// needs one added to reach these names: index 0 maps to idNestOpen1 and index 9 to
		/// idNestOpen10.
		/// </summary>
		private DevComponents.DotNetBar.ButtonItem idNestOpen1;
		private DevComponents.DotNetBar.ButtonItem idNestOpen2;
		private DevComponents.DotNetBar.ButtonItem idNestOpen3;
		private DevComponents.DotNetBar.ButtonItem idNestOpen4;
		private DevComponents.DotNetBar.ButtonItem idNestOpen5;
		private DevComponents.DotNetBar.ButtonItem idNestOpen6;
		private DevComponents.DotNetBar.ButtonItem idNestOpen7;
		private DevComponents.DotNetBar.ButtonItem idNestOpen8;
		private DevComponents.DotNetBar.ButtonItem idNestOpen9;
		private DevComponents.DotNetBar.ButtonItem idNestOpen10;
		private DevComponents.DotNetBar.ButtonItem idNestCRM;
		private DevComponents.DotNetBar.ItemContainer itemContainer85;
		private DevComponents.DotNetBar.ButtonItem idNestTCN_done;
		private DevComponents.DotNetBar.ButtonItem idNestCRM_done;
		private DevComponents.DotNetBar.ButtonItem idNestWSC_done;
		#region
		/// <summary>
		/// A plain int with no modifier is private. It starts at 0 for each new form, and the
		/// explicit initializer gives the same value as the int default.
		/// </summary>
		int nest_idExport = 0;
		#endregion
		/// <summary>
		/// Also private and zero for each new FormMain. Code that needs a different starting value
		/// has to assign it after construction.
		/// </summary>
		int nest_LavAct = 0;
	}
}
