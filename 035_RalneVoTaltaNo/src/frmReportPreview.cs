/*
 * Builds a multi-page report on the sheets, part rows and pallets held in CommonSet.m_CadNesting,
 * shows it in a PrintPreviewControl and prints it through a print dialog or, without a dialog, to
 * the printer named in CommonSet.mNest_PdfPrinter. On load, CreateDoc draws the report body onto
 * page-sized bitmaps, and TestFinePagina saves each full page to a temporary bitmap file whose
 * path goes into pdfTmpfile, with a cap of 150 pages. The PrintDocument then replays those files:
 * BeginPrint rescales the stored layout once, PrintPage frames each stored page with a header and
 * a footer, and EndPrint rewinds or closes the form; the preview, Print and PrintPdf all run
 * through these three handlers. Toolbar clicks, the mouse wheel and page changes move the page or
 * the zoom and then call UpdateToolBar, with mIsInEvent keeping the page-change handler quiet
 * while a click is handled. Closing asks for confirmation when nothing was printed, deletes the
 * temporary files and releases fonts and bitmaps.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.CadGeos.v2;
using RalneVo.CadLibrary.v2;
using RalneVo.ClsSquare;

namespace RalneVo.TaltaNo
{
    /// <summary>
    /// Preview window for the report. It reads the nesting data and settings from CommonSet and
    /// reaches FormMain through Owner for its page setup and print dialogs, cntSheet and cntDraw,
    /// so it must be shown with a FormMain owner.
    /// </summary>
    public class frmReportPreview : Form
    {
        /// <summary>
        /// Set at the end of a successful Load. Until then toolbar clicks, page changes and mouse
        /// wheel events are ignored.
        /// </summary>
        private bool isLoad;
        /// <summary>
        /// True while a toolbar click or a wheel zoom is being handled. Setting StartPage fires
        /// StartPageChanged, and this flag stops that handler from refreshing the toolbar, because
        /// the running handler refreshes it once at the end; the wheel handler also skips events
        /// that arrive while it is set.
        /// </summary>
        private bool mIsInEvent;
        /// <summary>
        /// Set when Print or PrintPdf finishes without an exception. While it is false, closing the
        /// form asks the user to confirm.
        /// </summary>
        private bool mIsPrinted;
        /// <summary>
        /// Scratch record filled by ref from GetIdxRow while the part-row and pallet sections are
        /// drawn.
        /// </summary>
        private ClassSquare.NEST_ROW nItemRow;
        /// <summary>
        /// Scratch record filled by ref from GetIdxSheet or GetSheet while the sheet and pallet
        /// sections are drawn.
        /// </summary>
        private ClassSquare.NEST_SHEET nItemSheet;
        /// <summary>
        /// Cleared whenever a temporary file cannot be obtained or saved or a page bitmap cannot be
        /// allocated. CreateDoc's finally block then zeroes the page count and deletes the files
        /// already written.
        /// </summary>
        private bool bOkCreateDoc;
        /// <summary>
        /// Document attached to the preview and used for printing. Load creates it only when
        /// CreateDoc produced at least one page, and FormClosing detaches its handlers and drops
        /// it.
        /// </summary>
        private System.Drawing.Printing.PrintDocument docToPrint;
        /// <summary>
        /// Paper width and height from the page settings, shown in the status bar and used by the
        /// best-fit zoom. A zero width is filled lazily from the document's default page settings.
        /// </summary>
        private int nPaperW;
        private int nPaperH;
        /// <summary>
        /// Page counter shared by layout and printing. CreateDoc uses it as the 1-based page being
        /// drawn, PrintPage as the 1-based page being printed, and EndPrint reads it to tell a
        /// cancelled run (0) from a complete one (one past the last page).
        /// </summary>
        private int numPage_pdf;
        /// <summary>
        /// Number of pages written by CreateDoc. It is set to 150 while the layout runs, to size
        /// pdfTmpfile, then to the real count, or to 0 on failure; the navigation bounds and the
        /// page labels all use it.
        /// </summary>
        private int numPageTot_pdf;
        /// <summary>
        /// False while the layout values are in pixels at 96 per inch. BeginPrint converts them
        /// once to hundredths of an inch and then sets it; CreateDoc clears it after every rebuild.
        /// </summary>
        private bool unitDisplay;
        /// <summary>
        /// Printable area of the page inside the margins, taken in hundredths of an inch and
        /// rescaled to pixels by CreateDoc.
        /// </summary>
        private Rectangle rctUtilArea;
        /// <summary>
        /// Bitmap of the page being laid out. Null means no page is open, which makes
        /// TestFinePagina return false at once.
        /// </summary>
        private Bitmap pdfImage;
        /// <summary>
        /// Graphics bound to pdfImage; TestFinePagina replaces it each time it opens a new page.
        /// </summary>
        private Graphics pdfGraphImage;
        /// <summary>
        /// Header bitmap, loaded lazily by PrintPage and disposed at the end of each CreateDoc, so
        /// the next print run reloads it.
        /// </summary>
        private Bitmap bmpLogo;
        /// <summary>
        /// Layout format shared by every body line; its tab stops change between sections so that
        /// tab-separated parts of a line fall into columns.
        /// </summary>
        private StringFormat strForm;
        /// <summary>
        /// Left indent that DrawString_Standard uses for the next body line.
        /// </summary>
        private double xPos;
        /// <summary>
        /// Vertical position on the current page bitmap where the next body line goes;
        /// TestFinePagina resets it to 0 on a new page.
        /// </summary>
        private double yPos;
        /// <summary>
        /// Size of the body area of a page: the full printable width, and the printable height less
        /// the header, the footer and two line heights.
        /// </summary>
        private double pdfImage_Height;
        private double pdfImage_Width;
        /// <summary>
        /// Height of the header band, measured from a sample string in the 24 pixel font plus 5.
        /// </summary>
        private double yPosTop_pdf;
        /// <summary>
        /// Height of the footer band, measured from a sample string in the 12 pixel bold font plus
        /// 2.
        /// </summary>
        private double yPosBottom_pdf;
        /// <summary>
        /// Height of one body line, measured in the 8 pixel font plus 2. Every vertical step and
        /// the end-of-page test are multiples of it.
        /// </summary>
        private double hPosSepara_pdf;
        /// <summary>
        /// Temporary file path for each page bitmap, indexed by page number minus one. Unused slots
        /// hold empty strings, which RemoveTmpFiles reads as the end of the list.
        /// </summary>
        private string[] pdfTmpfile;
        /// <summary>
        /// Body font while laying out, and header and footer font while printing; CreateDoc and
        /// BeginPrint each create their own instance and each disposes it afterwards.
        /// </summary>
        private Font printFont;
        /// <summary>
        /// Large font, used only to measure the header height in CreateDoc.
        /// </summary>
        private Font prinefenFont;
        /// <summary>
        /// Texts printed for false and true flags. The constructor gives defaults and Load may
        /// replace both from a message.
        /// </summary>
        private string msgFalse;
        private string msgTrue;
        private System.ComponentModel.IContainer components;
        private ImageList ilToolbar;
        private PrintPreviewControl pagePreview;
        private StatusStrip statusBar;
        private DevComponents.DotNetBar.Bar toolBar;
        private DevComponents.DotNetBar.ButtonItem btnSetPage;
        private DevComponents.DotNetBar.ButtonItem btnFirst;
        private DevComponents.DotNetBar.ButtonItem btnPrev;
        private DevComponents.DotNetBar.ButtonItem btnNest;
        private DevComponents.DotNetBar.ButtonItem btnLast;
        private DevComponents.DotNetBar.ButtonItem btnZoomOut;
        private DevComponents.DotNetBar.ButtonItem btnSlow;
        private DevComponents.DotNetBar.ButtonItem btnZoomIn;
        private DevComponents.DotNetBar.ButtonItem btnPrint;
        private DevComponents.DotNetBar.LabelItem lblPage;
        private DevComponents.DotNetBar.LabelItem lblOfPage;
        private DevComponents.DotNetBar.ButtonItem btnPage;
        private DevComponents.DotNetBar.ButtonItem btnFullPage;
        private DevComponents.DotNetBar.ButtonItem btnBestPage;
        private DevComponents.DotNetBar.ButtonItem btnPdf;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ButtonItem btnSingle;
        private ToolStripStatusLabel toolStripLabel;
        private ToolStripProgressBar toolStripBar;
        private DevComponents.DotNetBar.ButtonItem btnHelp;

        /// <summary>
        /// Applies the shared right-to-left settings before InitializeComponent, routes every
        /// toolbar button except btnSlow to the one click handler, and starts with DialogResult
        /// Cancel so a close before anything else reports Cancel.
        /// </summary>
        public frmReportPreview()
        {
            this.bOkCreateDoc = true;
            this.msgFalse = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220846);
            this.msgTrue = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220860);
            this.RightToLeft = CommonSet.mRightToLeft;
            this.RightToLeftLayout = CommonSet.mRightToLeftLayout;
            this.InitializeComponent();
            this.FormClosing += new FormClosingEventHandler(this.frmReportPreview_FormClosing);
            this.Load += new EventHandler(this.frmReportPreview_Load);
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmReportPreview_HelpButtonClicked);
            this.MouseWheel += new MouseEventHandler(this.frmReportPreview_MouseWheel);
            this.pagePreview.StartPageChanged += new EventHandler(this.pagePreview_StartPageChanged);
            this.btnSetPage.Click += new EventHandler(this.toolBar_Click);
            this.btnFirst.Click += new EventHandler(this.toolBar_Click);
            this.btnPrev.Click += new EventHandler(this.toolBar_Click);
            this.btnNest.Click += new EventHandler(this.toolBar_Click);
            this.btnLast.Click += new EventHandler(this.toolBar_Click);
            this.btnSingle.Click += new EventHandler(this.toolBar_Click);
            this.btnPage.Click += new EventHandler(this.toolBar_Click);
            this.btnFullPage.Click += new EventHandler(this.toolBar_Click);
            this.btnBestPage.Click += new EventHandler(this.toolBar_Click);
            this.btnZoomIn.Click += new EventHandler(this.toolBar_Click);
            this.btnZoomOut.Click += new EventHandler(this.toolBar_Click);
            this.btnPrint.Click += new EventHandler(this.toolBar_Click);
            this.btnPdf.Click += new EventHandler(this.toolBar_Click);
            this.btnHelp.Click += new EventHandler(this.toolBar_Click);
            this.isLoad = false;
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Builds the report before the form is shown. If it yields pages, the document is wired to
        /// the preview; otherwise the form sets Abort and closes at once.
        /// </summary>
        private void frmReportPreview_Load(object sender, EventArgs e)
        {
            CommonSet.ApplyMessagesToForm(this, true, false);
            // Message 556 must split on '%' into exactly two parts, false text first: a value of
            // the form A%B sets msgFalse to A and msgTrue to B. Any other shape keeps the
            // constructor defaults.
            string[] boolTexts = CommonSet.LeggiMessaggio(556, false).Split(new char[1] { '%' }, StringSplitOptions.RemoveEmptyEntries);
            if (boolTexts != null && boolTexts.Length == 2)
            {
                if (!string.IsNullOrEmpty(boolTexts[0]))
                {
                    this.msgFalse = boolTexts[0].Trim();
                }
                if (!string.IsNullOrEmpty(boolTexts[1]))
                {
                    this.msgTrue = boolTexts[1].Trim();
                }
            }
            this.btnSingle.Checked = false;
            // The second print button is visible only when CommonSet.bNest_OkPdfPrinter is set.
            this.btnPdf.Visible = CommonSet.bNest_OkPdfPrinter;
            // While CreateDoc runs, the bar counts five steps plus two per pallet. UpdateProgress
            // clamps at Maximum, so more steps than expected leave the bar full instead of
            // throwing.
            this.toolStripBar.Maximum = 5 + CommonSet.m_CadNesting.Square.NumPallet * 2;
            this.toolStripBar.Step = 1;
            this.toolStripBar.Value = 0;
            this.CreateDoc();
            if (this.numPageTot_pdf > 0)
            {
                // After the layout the bar is reused to count pages, since PrintPage steps it once
                // per rendered page.
                this.toolStripBar.Maximum = this.numPageTot_pdf;
                this.toolStripBar.Value = 0;
                // The document takes the same PageSettings object the layout was measured against,
                // so the margins and paper size match the stored page bitmaps.
                this.docToPrint = new System.Drawing.Printing.PrintDocument()
                {
                    DefaultPageSettings = CommonSet.mNest_PdfPage
                };
                this.nPaperW = CommonSet.mNest_PdfPage.PaperSize.Width;
                this.nPaperH = CommonSet.mNest_PdfPage.PaperSize.Height;
                // Setting StartPage before the document is attached keeps the preview on the first
                // page.
                this.pagePreview.StartPage = 0;
                this.docToPrint.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.docToPrint_BeginPrint);
                this.docToPrint.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.docToPrint_PrintPage);
                this.docToPrint.EndPrint += new System.Drawing.Printing.PrintEventHandler(this.docToPrint_EndPrint);
                this.pagePreview.Document = this.docToPrint;
                this.pagePreview.Document.DocumentName = CommonSet.mNest_TcnName;
                this.UpdateToolBar();
                this.isLoad = true;
            }
            else
            {
                // Abort marks the close as a failure: FormClosing then skips its confirmation and
                // does not turn the result into OK.
                this.DialogResult = DialogResult.Abort;
                this.Close();
            }
            this.toolStripBar.Value = 0;
        }

        /// <summary>
        /// Tears the preview down: it may refuse to close, and otherwise deletes the page files,
        /// detaches the print handlers and releases fonts and bitmaps.
        /// </summary>
        private void frmReportPreview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The question appears only when CommonSet.mDemoTest is off, nothing was printed and
            // the preview did not abort; answering No cancels the close and keeps every resource.
            if (!CommonSet.mDemoTest && !this.mIsPrinted && this.DialogResult != DialogResult.Abort && CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1497, false), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(262), MessageBoxButtons.YesNo, MessageBoxIcon.Question, false) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            // The page files go before docToPrint is dropped; once they are deleted, the document
            // can no longer render pages.
            this.RemoveTmpFiles();
            if (this.docToPrint != null)
            {
                this.docToPrint.BeginPrint -= new System.Drawing.Printing.PrintEventHandler(this.docToPrint_BeginPrint);
                this.docToPrint.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.docToPrint_PrintPage);
                this.docToPrint.EndPrint -= new System.Drawing.Printing.PrintEventHandler(this.docToPrint_EndPrint);
                this.docToPrint = null;
            }
            if (this.printFont != null)
            {
                this.printFont.Dispose();
                this.printFont = null;
            }
            if (this.prinefenFont != null)
            {
                this.prinefenFont.Dispose();
                this.prinefenFont = null;
            }
            if (this.pdfGraphImage != null)
            {
                this.pdfGraphImage.Dispose();
                this.pdfGraphImage = null;
            }
            if (this.pdfImage != null)
            {
                this.pdfImage.Dispose();
                this.pdfImage = null;
            }
            // Any user close that gets this far reports OK to the caller, unless the preview was aborted.
            if (e.CloseReason == CloseReason.UserClosing && this.DialogResult != DialogResult.Abort)
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Opens the help file at the topic number stored in Tag, when the file exists and Tag
        /// parses to a positive number. Any exception from the help viewer is ignored.
        /// </summary>
        private void frmReportPreview_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Manage control help...
            if (!System.IO.File.Exists(CommonSet.sz_LanleRioNtHelp)) { return; }
            // CastToInt with default 0 makes a missing or non-numeric Tag give topic 0, which
            // shows nothing.
            int nTopic = (((this.Tag != null) && (!string.IsNullOrEmpty(this.Tag.ToString()))) ? RalneVo.CadGeos.v2.CadType.CastToInt(this.Tag.ToString(), 0) : 0);
            if (nTopic > 0)
            {
                Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioNtHelp + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(6010) + nTopic.ToString(), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(162));
                try
                {
                    Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp, HelpNavigator.TopicId, nTopic.ToString());
                }
                catch { }
            }
            // Reached only when the help file exists; cancelling the event stops the form's own
            // help-button handling.
            e.Cancel = true;
        }

        /// <summary>
        /// Turns visual styles on for the client and non-client areas whenever they are found off,
        /// then paints as usual.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Application.VisualStyleState != System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled)
            {
                Application.VisualStyleState = System.Windows.Forms.VisualStyles.VisualStyleState.ClientAndNonClientAreasEnabled;
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Runs at the start of every preview render and every print job. It creates the header and
        /// footer fonts and, once per layout, rescales every stored layout length from pixels at 96
        /// per inch back to hundredths of an inch, the unit of the page margins; then it starts
        /// page numbering at 1.
        /// </summary>
        private void docToPrint_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            this.printFont = new Font(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220872), 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.prinefenFont = new Font(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(42812), 24f, FontStyle.Regular, GraphicsUnit.Pixel);
            if (!this.unitDisplay)
            {
                Rectangle rect;
                rect = this.rctUtilArea;
                // Worked example: a 1 inch margin of 100 became 96 pixels in CreateDoc and returns
                // here as (int)(100 × 96 / 96) = 100. Truncation can lose one unit on other
                // values.
                rect.X = (int)(100.0 * rect.X / 96.0);
                this.rctUtilArea = rect;
                rect = this.rctUtilArea;
                rect.Y = (int)(100.0 * rect.Y / 96.0);
                this.rctUtilArea = rect;
                rect = this.rctUtilArea;
                rect.Width = (int)(100.0 * rect.Width / 96.0);
                this.rctUtilArea = rect;
                rect = this.rctUtilArea;
                rect.Height = (int)(100.0 * rect.Height / 96.0);
                this.rctUtilArea = rect;
                this.pdfImage_Height = (int)(100.0 * this.pdfImage_Height / 96.0);
                this.pdfImage_Width = (int)(100.0 * this.pdfImage_Width / 96.0);
                this.yPosTop_pdf = (int)(100.0 * this.yPosTop_pdf / 96.0);
                this.yPosBottom_pdf = (int)(100.0 * this.yPosBottom_pdf / 96.0);
                this.hPosSepara_pdf = (int)(100.0 * this.hPosSepara_pdf / 96.0);
                // Without this flag a second render, such as a print after the preview, would
                // shrink the layout again by 96 to 100.
                this.unitDisplay = true;
            }
            this.numPage_pdf = 1;
        }

        /// <summary>
        /// Releases the fonts made in BeginPrint. After a complete run numPage_pdf is one past the
        /// last page, so the else branch rewinds the numbering and the preview. A run cancelled in
        /// PrintPage leaves it at 0, which is below any positive page count and closes the form.
        /// </summary>
        private void docToPrint_EndPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
        {
            if (this.printFont != null)
            {
                this.printFont.Dispose();
                this.printFont = null;
            }
            if (this.prinefenFont != null)
            {
                this.prinefenFont.Dispose();
                this.prinefenFont = null;
            }
            if (this.numPage_pdf < this.numPageTot_pdf)
            {
                this.Close();
            }
            else
            {
                this.numPage_pdf = 1;
                this.pagePreview.StartPage = 0;
                this.UpdateToolBar();
            }
        }

        /// <summary>
        /// Draws one printed page: a gray header band with the title text and the header bitmap,
        /// the stored body bitmap for the current page, and a gray footer band with a fixed text
        /// and the application version on the left, the date and time on the centre and the page
        /// counter on the right.
        /// </summary>
        private void docToPrint_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // A cancelled page stops the run and sets the counter to 0, which EndPrint reads as
            // cancellation and closes the form.
            if (e.Cancel)
            {
                e.HasMorePages = false;
                this.numPage_pdf = 0;
                return;
            }

            double dX, dY;
            string st;
            RectangleF rText;

            dX = this.rctUtilArea.X;
            dY = this.rctUtilArea.Y;
            st = CommonSet.LeggiMessaggio(314, false).ToUpperInvariant() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5630) + CommonSet.mNest_TcnName.ToLowerInvariant();
            // The header band starts one unit below the top of the printable area and is
            // yPosTop_pdf - 2 high, so it fits between the two black lines drawn below.
            rText = new RectangleF((float)dX, (float)dY + 1, (float)this.pdfImage_Width, (float)(this.yPosTop_pdf - 2));
            e.Graphics.FillRectangle(Brushes.LightGray, rText);
            StringFormat strForm = new StringFormat(StringFormatFlags.LineLimit)
            {
                Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Far
            };
            e.Graphics.DrawString(st, this.printFont, Brushes.Black, rText, strForm);
            if (this.bmpLogo == null)
            {
                this.bmpLogo = (Bitmap)global::RalneVo.TaltaNo.Properties.Resources.ResourceManager.GetObject(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220890));
            }
            // The header bitmap is a square of side yPosTop_pdf placed against the right end of
            // the header, 10 units in from the edge; with width 650 and header 30 it starts at x =
            // left + 610.
            e.Graphics.DrawImage(this.bmpLogo, (float)(dX + this.pdfImage_Width - this.yPosTop_pdf - 10), (float)(dY + 1), (float)this.yPosTop_pdf, (float)this.yPosTop_pdf);
            e.Graphics.DrawLine(Pens.Black, (float)dX, (float)dY, (float)(dX + this.pdfImage_Width), (float)dY);
            dY += this.yPosTop_pdf;
            e.Graphics.DrawLine(Pens.Black, (float)dX, (float)dY, (float)(dX + this.pdfImage_Width), (float)dY);
            // The body starts below the header plus one line height, which matches the space
            // CreateDoc subtracted when it sized pdfImage_Height.
            dY = this.rctUtilArea.Y + this.yPosTop_pdf + this.hPosSepara_pdf;
            try
            {
                // Page n reads slot n - 1. If the file is missing or unreadable, the exception is
                // swallowed and the page prints with header and footer only.
                using (Bitmap bmpPage = new Bitmap(this.pdfTmpfile[this.numPage_pdf - 1]))
                {
                    e.Graphics.DrawImage(bmpPage, (int)dX, (int)dY);
                }
            }
            catch { }
            // The version text has every occurrence of one fixed string removed and its commas
            // turned into dots.
            st = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220908) + System.Windows.Forms.Application.ProductVersion.Replace(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054), "").Replace(',', '.');
            // The footer band sits flush with the bottom of the printable area, yPosBottom_pdf
            // high.
            dY = this.rctUtilArea.Y + this.rctUtilArea.Height - this.yPosBottom_pdf;
            rText = new RectangleF((float)dX, (float)dY, (float)this.pdfImage_Width, (float)this.yPosBottom_pdf);
            e.Graphics.FillRectangle(Brushes.LightGray, rText);
            strForm.Alignment = StringAlignment.Near;
            strForm.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(st, this.printFont, Brushes.Black, rText, strForm);
            // Only the first page carries the current date and time; later pages print a fixed
            // text instead.
            st = (this.numPage_pdf == 1) ? DateTime.Now.ToShortDateString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + DateTime.Now.ToShortTimeString() : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220934);
            strForm.Alignment = StringAlignment.Center;
            strForm.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(st, this.printFont, Brushes.Black, rText, strForm);
            // The counter joins message 316, the current page and the total with fixed separators;
            // page 2 of 5 gives the message text, a separator, 2, a separator and 5.
            st = CommonSet.LeggiMessaggio(316, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5630) + this.numPage_pdf.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5430) + this.numPageTot_pdf.ToString();
            strForm.Alignment = StringAlignment.Far;
            strForm.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(st, this.printFont, Brushes.Black, rText, strForm);
            dX = rText.Left;
            dY = rText.Top;
            e.Graphics.DrawLine(Pens.Black, (float)dX, (float)dY, (float)(dX + this.pdfImage_Width), (float)dY);
            dY += this.yPosBottom_pdf;
            e.Graphics.DrawLine(Pens.Black, (float)dX, (float)dY, (float)(dX + this.pdfImage_Width), (float)dY);

            // HasMorePages stays true until the counter reaches the total; the counter then steps
            // past it, which EndPrint relies on.
            e.HasMorePages = (this.numPage_pdf >= this.numPageTot_pdf) ? false : true;
            this.numPage_pdf++;
            this.UpdateProgress(false);
        }

        /// <summary>
        /// Dispatches each toolbar button by its Name, comparing it with the same string the
        /// designer assigned to that button, then zeroes the progress bar and refreshes the toolbar
        /// once.
        /// </summary>
        private void toolBar_Click(object sender, EventArgs e)
        {
            if (!this.isLoad) { return; }
            // Only senders whose runtime type name equals one fixed string are handled; the cast
            // to BaseItem below depends on that check.
            if (sender.GetType().Name != hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(31716)) { return; }
            this.mIsInEvent = true;
            this.toolStripBar.Value = 0;
            string name = ((DevComponents.DotNetBar.BaseItem)sender).Name;
            // Matches btnSetPage: opens page setup and may rebuild the whole report.
            if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220966))
            {
                this.SetPage();
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(31850))
            {
                this.pagePreview.StartPage = 0;
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(62076))
            {
                // Previous and next stay within 0 … numPageTot_pdf - 1, the same bounds
                // UpdateToolBar uses to enable these buttons.
                if (this.pagePreview.StartPage > 0)
                {
                    this.pagePreview.StartPage -= 1;
                }
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220990))
            {
                if (this.pagePreview.StartPage < this.numPageTot_pdf - 1)
                {
                    this.pagePreview.StartPage += 1;
                }
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(31870))
            {
                this.pagePreview.StartPage = this.numPageTot_pdf - 1;
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(213474))
            {
                // Checked means two pages side by side, unchecked one. UpdateToolBar enables this
                // button only when there is more than one page.
                this.btnSingle.Checked = !this.btnSingle.Checked;
                this.pagePreview.Columns = this.btnSingle.Checked ? 2 : 1;
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221008))
            {
                // Matches btnPage and sets the preview zoom to 1.0.
                this.pagePreview.Zoom = 1.0;
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221026))
            {
                // Switching AutoZoom off and on again makes the control fit the page anew, even
                // when it was already on.
                this.pagePreview.AutoZoom = false;
                this.pagePreview.AutoZoom = true;
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221052))
            {
                // Best-fit width: client width divided by paper width, halved when two columns
                // show a multi-page report. A 939 pixel wide control and a paper width of 827 give
                // 939 / 827 ≈ 1.14, or about 0.57 with two columns.
                if (this.nPaperW == 0)
                {
                    this.nPaperW = this.pagePreview.Document.DefaultPageSettings.PaperSize.Width;
                    this.nPaperH = this.pagePreview.Document.DefaultPageSettings.PaperSize.Height;
                }
                if (this.btnSingle.Checked && this.numPageTot_pdf != 1)
                {
                    this.pagePreview.Zoom = (((double)this.pagePreview.ClientRectangle.Width) / (2.0 * this.nPaperW));
                }
                else
                {
                    this.pagePreview.Zoom = ((double)this.pagePreview.ClientRectangle.Width) / this.nPaperW;
                }
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221078))
            {
                // Zoom out and zoom in step through the fixed levels in GetNewZoom.
                this.pagePreview.Zoom = this.GetNewZoom(this.pagePreview.Zoom, false);
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221102))
            {
                this.pagePreview.Zoom = this.GetNewZoom(this.pagePreview.Zoom, true);
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221124))
            {
                // Both print buttons do nothing while CommonSet.mDemoTest is set; UpdateToolBar
                // also disables them then.
                if (!CommonSet.mDemoTest) { this.Print(); }
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221144))
            {
                if (!CommonSet.mDemoTest) { this.PrintPdf(); }
            }
            else if (name == hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(51000))
            {
                // Same topic lookup as the form's help button.
                if (System.IO.File.Exists(CommonSet.sz_LanleRioNtHelp))
                {
                    int nTopic = (((this.Tag != null) && (!string.IsNullOrEmpty(this.Tag.ToString()))) ? RalneVo.CadGeos.v2.CadType.CastToInt(this.Tag.ToString(), 0) : 0);
                    if (nTopic > 0)
                    {
                        Trace.WriteLineIf(CommonSet.mDebugTrace, CommonSet.sz_LanleRioNtHelp + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(6010) + nTopic.ToString(), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(162));
                        try
                        {
                            Help.ShowHelp(this, CommonSet.sz_LanleRioNtHelp, HelpNavigator.TopicId, nTopic.ToString());
                        }
                        catch { }
                    }
                }
            }
            this.toolStripBar.Value = 0;
            this.UpdateToolBar();
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Keeps the page labels and navigation buttons in step when the preview changes page by
        /// itself, but not during a toolbar or wheel action, which refresh the toolbar afterwards.
        /// </summary>
        private void pagePreview_StartPageChanged(object sender, EventArgs e)
        {
            if (!this.isLoad || this.mIsInEvent) { return; }
            this.UpdateToolBar();
        }

        /// <summary>
        /// Each wheel notch up multiplies the zoom by 1.1 and each notch down by 0.9, clamped to
        /// 0.2 … 5. A zoom of 1.0 becomes 1.1 or 0.9, and 4.8 up gives 5.28, clipped to 5.
        /// </summary>
        private void frmReportPreview_MouseWheel(object sender, MouseEventArgs e)
        {
            if (!this.isLoad || this.mIsInEvent) { return; }
            this.mIsInEvent = true;
            this.toolStripBar.Value = 0;
            double x = this.pagePreview.Zoom * (((e.Delta) > 0) ? 1.1 : (0.9));
            this.pagePreview.Zoom = Math.Min(5, Math.Max(0.2, x));
            this.toolStripBar.Value = 0;
            this.UpdateToolBar();
            this.mIsInEvent = false;
        }

        /// <summary>
        /// Moves the zoom to the next fixed level. The current zoom becomes whole percent, then the
        /// first level above it (larger) or the last level below it (smaller) is returned as a
        /// factor; 1.0 gives 1.2 or 0.8, and 0.55 gives 0.6 or 0.4. At or beyond 20 or 500 percent
        /// it returns that limit.
        /// </summary>
        private double GetNewZoom(double curZoom, bool larger)
        {
            int[] valores = { 20, 40, 60, 80, 100, 120, 140, 160, 180, 200, 250, 300, 350, 400, 450, 500 };
            // Truncation matters: 1.199 becomes 119, so zooming in lands on 1.2 instead of
            // skipping to 1.4.
            int vActual = (int)(curZoom * 100);
            if ((vActual <= 20) && !larger)
            {
                return 0.2;
            }
            if ((vActual >= 500) && larger)
            {
                return 5.0;
            }
            if (larger)
            {
                for (Int32 i = 0; (i < valores.Length); i++)
                {
                    if (vActual < valores[i])
                    {
                        return (valores[i] * 0.01);
                    }
                }
            }
            else
            {
                for (Int32 i = (valores.Length - 1); (i >= 0); i--)
                {
                    if (vActual > valores[i])
                    {
                        return (valores[i] * 0.01);
                    }
                }
            }
            return 1.0;
        }

        /// <summary>
        /// Either zeroes the bar or adds one step, never beyond Maximum, so extra steps leave the
        /// bar full instead of throwing.
        /// </summary>
        private void UpdateProgress(bool bReset)
        {
            if (bReset)
            {
                this.toolStripBar.Value = 0;
            }
            else
            {
                this.toolStripBar.Value = Math.Min(this.toolStripBar.Value + 1, this.toolStripBar.Maximum);
            }
        }

        /// <summary>
        /// Rewrites the status text with paper size and zoom percent, shows the 1-based page and
        /// the total, and enables navigation only toward pages that exist.
        /// </summary>
        private void UpdateToolBar()
        {
            if (this.nPaperW == 0)
            {
                this.nPaperW = this.pagePreview.Document.DefaultPageSettings.PaperSize.Width;
                this.nPaperH = this.pagePreview.Document.DefaultPageSettings.PaperSize.Height;
            }

            // Zoom is shown truncated to whole percent; 1.135 shows 113.
            int x = (int)(this.pagePreview.Zoom * 100);
            this.toolStripLabel.Text = CommonSet.LeggiMessaggio(316, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5630) + this.nPaperW.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221160) + this.nPaperH.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221174) + CommonSet.LeggiMessaggio(540, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5630) + x.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4502);
            this.lblPage.Text = (this.pagePreview.StartPage + 1).ToString();
            this.lblOfPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(66012) + this.numPageTot_pdf.ToString();
            this.btnFirst.Enabled = this.pagePreview.StartPage > 0;
            this.btnPrev.Enabled = this.pagePreview.StartPage > 0;
            this.btnNest.Enabled = this.pagePreview.StartPage < this.numPageTot_pdf - 1;
            this.btnLast.Enabled = this.pagePreview.StartPage < this.numPageTot_pdf - 1;
            this.btnSingle.Enabled = this.numPageTot_pdf > 1;
            this.btnPrint.Enabled = !CommonSet.mDemoTest;
            this.btnPdf.Enabled = !CommonSet.mDemoTest;
        }

        /// <summary>
        /// Opens the owner's page setup dialog on the shared page settings, with margins,
        /// orientation and paper allowed but no printer choice. On OK the new settings go to
        /// CommonSet and to the document, and the report is laid out again and the preview redrawn.
        /// </summary>
        private void SetPage()
        {
            // The cast sits outside the try, so this needs a FormMain owner before the button is
            // used.
            FormMain fMain = (FormMain)this.Owner;
            fMain.pageSetupDialog1.PageSettings = CommonSet.mNest_PdfPage;
            fMain.pageSetupDialog1.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
            fMain.pageSetupDialog1.AllowMargins = true;
            fMain.pageSetupDialog1.AllowOrientation = true;
            fMain.pageSetupDialog1.AllowPaper = true;
            fMain.pageSetupDialog1.AllowPrinter = false;
            fMain.pageSetupDialog1.ShowHelp = false;
            fMain.pageSetupDialog1.ShowNetwork = false;
            fMain.pageSetupDialog1.EnableMetric = true;
            try
            {
                if (fMain.pageSetupDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    CommonSet.mNest_PdfPage = fMain.pageSetupDialog1.PageSettings;
                    this.docToPrint.DefaultPageSettings = fMain.pageSetupDialog1.PageSettings;
                    this.nPaperW = this.docToPrint.DefaultPageSettings.PaperSize.Width;
                    this.nPaperH = this.docToPrint.DefaultPageSettings.PaperSize.Height;
                    this.docToPrint.PrinterSettings = fMain.pageSetupDialog1.PrinterSettings;
                    // CreateDoc reads CommonSet.mNest_PdfPage, updated just above, so the new
                    // layout follows the new paper and margins; it also resets numPageTot_pdf,
                    // which the navigation bounds use.
                    this.CreateDoc();
                    this.pagePreview.InvalidatePreview();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one inside CreateDoc, is shown as message 1446 followed
                // by the exception text.
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1042) + ex.Message, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(262), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
            }
        }

        /// <summary>
        /// Shows the owner's print dialog limited to printing all pages, without print-to-file, and
        /// prints the document when the user confirms. An exception is reported in a message box
        /// and leaves mIsPrinted unchanged.
        /// </summary>
        private void Print()
        {
            bool bOk = true;
            try
            {
                FormMain fMain = (FormMain)this.Owner;
                fMain.printDialog1.AllowSomePages = false;
                fMain.printDialog1.AllowCurrentPage = false;
                fMain.printDialog1.AllowSelection = false;
                fMain.printDialog1.AllowPrintToFile = false;
                fMain.printDialog1.ShowHelp = false;
                // Pointing the dialog at this document makes the chosen printer settings apply to
                // docToPrint; the finally block clears the reference again so the owner's dialog
                // keeps none.
                fMain.printDialog1.Document = this.docToPrint;
                if (fMain.printDialog1.ShowDialog(this) == DialogResult.OK)
                {
                    this.docToPrint.Print();
                }
            }
            catch (Exception ex)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1042) + ex.Message, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(262), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                bOk = false;
            }
            finally
            {
                ((FormMain)this.Owner).printDialog1.Document = null;
            }
            if (bOk)
            {
                this.mIsPrinted = true;
            }
        }

        /// <summary>
        /// Prints without a dialog after setting the document's printer name to
        /// CommonSet.mNest_PdfPrinter. Like Print, it reports an exception in a message box and
        /// clears the owner's print dialog document in its finally block.
        /// </summary>
        private void PrintPdf()
        {
            bool bOk = true;
            try
            {
                this.docToPrint.PrinterSettings.PrinterName = CommonSet.mNest_PdfPrinter;
                this.docToPrint.Print();
            }
            catch (Exception ex)
            {
                CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(1446, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1042) + ex.Message, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(262), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, false);
                bOk = false;
            }
            finally
            {
                ((FormMain)this.Owner).printDialog1.Document = null;
            }
            if (bOk)
            {
                this.mIsPrinted = true;
            }
        }

        /// <summary>
        /// Lays out the whole report onto page bitmaps and saves each page to a temporary file.
        /// Sections follow in order: general settings, the sheet list, the part row list, one block
        /// per pallet with its item list and drawing, and an optional barcode block. Every line
        /// passes through TestFinePagina or DrawString_Standard, and a false from either ends the
        /// layout; the finally block then records the page count, or on failure zeroes it and
        /// deletes the files. Returns bOkCreateDoc.
        /// </summary>
        private bool CreateDoc()
        {
            int iCol_items;
            int iMarkA, iMarkB;
            Bitmap bmpA, bmpB;
            Rectangle rectA;
            string bufStr;
            int iSheet, iRow;

            // Any earlier set of page files is deleted first, since SetPage calls this method
            // again.
            this.RemoveTmpFiles();
            this.unitDisplay = false;
            this.numPage_pdf = 1;
            // 150 is the page cap: it sizes pdfTmpfile, and TestFinePagina refuses to open page
            // 151.
            this.numPageTot_pdf = 150;
            this.pdfTmpfile = new string[this.numPageTot_pdf];
            // Filling every slot with an empty string lets RemoveTmpFiles stop at the first unused
            // slot.
            for (this.numPage_pdf = 0; this.numPage_pdf < this.numPageTot_pdf; this.pdfTmpfile[this.numPage_pdf++] = "")
            {
            }
            this.numPage_pdf = 1;

            CommonSet.mNest_CreateReport = true;
            iCol_items = 0;
            bmpA = bmpB = null;
            bufStr = string.Empty;
            string szSigla, szTcnName;
            // szTcnName is the base path printed before each pallet's file name in the pallet
            // section.
            szSigla = CommonSet.BuildPathForTcn(true);
            szTcnName = szSigla + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1160);
            this.rctUtilArea = new Rectangle()
            {
                X = CommonSet.mNest_PdfPage.Margins.Left,
                Y = CommonSet.mNest_PdfPage.Margins.Top,
                Width = CommonSet.mNest_PdfPage.Bounds.Width - CommonSet.mNest_PdfPage.Margins.Left - CommonSet.mNest_PdfPage.Margins.Right,
                Height = CommonSet.mNest_PdfPage.Bounds.Height - CommonSet.mNest_PdfPage.Margins.Top - CommonSet.mNest_PdfPage.Margins.Bottom,
            };
            // Margins and bounds come in hundredths of an inch; multiplying by 96 × 0.01 turns
            // them into pixels at 96 per inch, the unit of the page bitmaps. A left margin of 100
            // becomes 96, and a bounds width of 827 less 100 and 100 gives 627, which becomes 601.
            this.rctUtilArea.X = (int)(this.rctUtilArea.X * 96 * 0.01);
            this.rctUtilArea.Y = (int)(this.rctUtilArea.Y * 96 * 0.01);
            this.rctUtilArea.Width = (int)(this.rctUtilArea.Width * 96 * 0.01);
            this.rctUtilArea.Height = (int)(this.rctUtilArea.Height * 96 * 0.01);
            this.bOkCreateDoc = true;
            // These two fonts serve only for measuring here and for the body text; the finally
            // block disposes them, and BeginPrint makes its own for printing.
            this.printFont = new Font(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220872), 12f, FontStyle.Bold, GraphicsUnit.Pixel);
            this.prinefenFont = new Font(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(42812), 24f, FontStyle.Regular, GraphicsUnit.Pixel);
            try
            {
                // A small scratch bitmap gives a Graphics for measuring text before the real page
                // size is known.
                this.pdfImage = new Bitmap(200, 200);
            }
            catch
            {
                this.pdfImage = null;
            }
            if (this.pdfImage != null)
            {
                this.pdfGraphImage = Graphics.FromImage(this.pdfImage);
                CommonSet.AssignImageQuality(this.pdfGraphImage);
                // Header and footer heights are measured now, with the 24 pixel and 12 pixel
                // fonts, so that the body height below can subtract them.
                this.yPosTop_pdf = 5f + this.pdfGraphImage.MeasureString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221186), this.prinefenFont).Height;
                this.yPosBottom_pdf = 2f + this.pdfGraphImage.MeasureString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221196), this.printFont).Height;
                // The 12 pixel bold font is replaced by an 8 pixel regular one before the line
                // height is measured, so every body line uses the smaller font while the footer
                // height used the larger. The 12 pixel font object is disposed first.
                this.printFont.Dispose();
                this.printFont = new Font(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220872), 8f, FontStyle.Regular, GraphicsUnit.Pixel);
                this.hPosSepara_pdf = 2f + this.pdfGraphImage.MeasureString(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221196), this.printFont).Height;
            }
            // The scratch bitmap is released before the first page bitmap is made.
            if (this.pdfGraphImage != null)
            {
                this.pdfGraphImage.Dispose();
                this.pdfGraphImage = null;
            }
            if (this.pdfImage != null)
            {
                this.pdfImage.Dispose();
                this.pdfImage = null;
            }
            this.pdfImage_Width = this.rctUtilArea.Width;
            // Body height is the printable height less header, footer and two line heights, one
            // above and one below the body; 1000 - 30 - 16 - 12 - 12 gives 930.
            this.pdfImage_Height = this.rctUtilArea.Height - this.yPosTop_pdf - this.yPosBottom_pdf - this.hPosSepara_pdf - this.hPosSepara_pdf;
            try
            {
                // The bitmap is one pixel larger than the body in each direction, so coordinates
                // equal to the width or height, like the right end of the rules, still fall inside
                // it.
                this.pdfImage = new Bitmap((int)(this.pdfImage_Width + 1), (int)(this.pdfImage_Height + 1));
            }
            catch
            {
                this.pdfImage = null;
            }

            try
            {
                // Without a first page nothing can be drawn, so the build fails, finally zeroes
                // the page count, and Load aborts.
                if (this.pdfImage == null) { this.bOkCreateDoc = false; return this.bOkCreateDoc; }

                this.pdfGraphImage = Graphics.FromImage(this.pdfImage);
                CommonSet.AssignImageQuality(this.pdfGraphImage);
                this.pdfGraphImage.Clear(Color.White);

                iCol_items = 0;
                string stText = CommonSet.LeggiMessaggio(851, true).ToUpperInvariant();
                RectangleF rText = new RectangleF(0f, 0f, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.strForm = new StringFormat(StringFormatFlags.LineLimit);
                // Three tab stops for the settings lines, based on half the width left after 130
                // units, less a fixed indent. Width 700 gives aux_size = (700 - 130) × 0.5 - 28.35
                // = 256.65 and stops at 153.99, 131.01 and 153.99.
                float aux_size = (float)(((this.pdfImage_Width - 130) * 0.5 - 28.34645669291339));
                float[] aux_tab = { (float)(aux_size * 0.6), (float)((this.pdfImage_Width - 130) * 0.5 - (aux_size * 0.6)), (float)(aux_size * 0.6) };
                this.strForm.SetTabStops(0f, aux_tab);
                // UnitPiece 0 picks the first unit text and the rounding argument -2; any other
                // value picks the second text and -3. Both go into every measurement on the
                // report.
                short bufUitMeasure = CommonSet.m_CadNesting.Square.UnitPiece;
                string scale = (bufUitMeasure == 0) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(36094) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(36102);
                short rr = (bufUitMeasure == 0) ? (short)-2 : (short)-3;

                this.xPos = 0;
                this.yPos = 0;
                this.strForm.Alignment = StringAlignment.Near;
                this.strForm.LineAlignment = StringAlignment.Far;
                // Each section title sits in a gray band one line high with a rule under it, and
                // the next line starts 2 units below the rule.
                this.pdfGraphImage.FillRectangle(Brushes.LightGray, rText);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.pdfGraphImage.DrawLine(Pens.Black, (float)this.xPos, (float)(this.yPos + this.hPosSepara_pdf), (float)this.pdfImage_Width, (float)(this.yPos + this.hPosSepara_pdf));
                this.yPos += 2 + this.hPosSepara_pdf;

                //-----------------------------------------------------
                // rect-info-begin
                //-----------------------------------------------------
                stText = CommonSet.LeggiMessaggio(1914, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.m_CadNesting.Square.OrderRef;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;

                // From here each line is preceded by an end-of-page test; a false result means the
                // build failed or reached the page cap, and the method returns with the pages
                // saved so far.
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(1919, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.m_CadNesting.Square.ProductRef;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                // A factor of 1.5 leaves half a blank line after the product line.
                this.yPos += this.hPosSepara_pdf * 1.5;

                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(324, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + scale;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += +this.hPosSepara_pdf;

                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(1473, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5324);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // Margins print as left and right on one line and as bottom and top on the next,
                // each formatted with rr and followed by the unit text.
                stText = CommonSet.LeggiMessaggio(1474, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(CommonSet.m_CadNesting.Square.MarginLeft, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1475, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(CommonSet.m_CadNesting.Square.MarginRight, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(1476, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(CommonSet.m_CadNesting.Square.MarginBottom, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1477, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(CommonSet.m_CadNesting.Square.MarginTop, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(1478, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(CommonSet.m_CadNesting.Square.MarginInner, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf * 1.5;

                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // Merging the first two tab stops changes the example stops above to 285, 0 and
                // 153.99 for the lines that follow.
                aux_tab[0] += aux_tab[1];
                aux_tab[1] = 0f;
                this.strForm.SetTabStops(0f, aux_tab);
                // FiTool prints as is when UnitPiece is 0 and multiplied by 0.0393700787 (1/25.4)
                // otherwise, so 10 becomes about 0.394; the margins above go to FormattaQuota
                // unconverted.
                double mAllDist = CommonSet.m_CadNesting.Square.FiTool * ((bufUitMeasure == 0) ? 1 : 0.03937007874015748);
                stText = CommonSet.LeggiMessaggio(1850, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(mAllDist, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // Direction 0 selects message 971 and any other value 972.
                stText = CommonSet.LeggiMessaggio(1479, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio((CommonSet.m_CadNesting.Square.Direction == 0) ? 971 : 972, false);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += +this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }

                // Corner is added to 1481 to pick the message, so corner 0 gives 1481 and corner 3
                // gives 1484.
                stText = CommonSet.LeggiMessaggio(1480, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1481 + CommonSet.m_CadNesting.Square.Corner, false);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += +this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }

                // These flag lines appear only when the matching CommonSet switch is on; each flag
                // prints as msgTrue or msgFalse.
                if (CommonSet.bNest_Order)
                {
                    stText = CommonSet.LeggiMessaggio(1491, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.OrderRect ? this.msgTrue : this.msgFalse);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                }
                if (CommonSet.bNest_OrderSheet)
                {
                    stText = CommonSet.LeggiMessaggio(1492, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.OrderSheet ? this.msgTrue : this.msgFalse);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                }
                if (CommonSet.mNestNumPanels > 0)
                {
                    stText = CommonSet.LeggiMessaggio(1493, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.MatchType ? this.msgTrue : this.msgFalse);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                }
                if (CommonSet.bNest_Color)
                {
                    stText = CommonSet.LeggiMessaggio(1494, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.MatchColor ? this.msgTrue : this.msgFalse);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                }
                stText = CommonSet.LeggiMessaggio(1495, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.MatchZeta ? this.msgTrue : this.msgFalse);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(1877, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.Works ? this.msgTrue : this.msgFalse);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                stText = CommonSet.LeggiMessaggio(1834, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.RctMinimize ? this.msgTrue : this.msgFalse);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // Half a line of space before the shape mode lines.
                this.yPos += this.hPosSepara_pdf * 0.5;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // For any ShapeNesting other than NEST_TSHAPE only the level line prints, as
                // LevelUsed + 1, a fixed separator and 4; LevelUsed 1 prints 2, the separator and
                // 4. NEST_TSHAPE instead lists its hole and cluster options.
                if (CommonSet.m_CadNesting.Square.ShapeNesting != ClassSquare.TYPE_NEST.NEST_TSHAPE)
                {
                    stText = CommonSet.LeggiMessaggio(1885, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.Square.LevelUsed + 1).ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5430) + 4;
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                }
                else
                {
                    stText = CommonSet.LeggiMessaggio(1964, false);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                    stText = CommonSet.LeggiMessaggio(1960, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.ShapeHole ? this.msgTrue : this.msgFalse);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                    // The two hole sub-options print only when ShapeHole is set.
                    if (CommonSet.m_CadNesting.ShapeHole)
                    {
                        stText = CommonSet.LeggiMessaggio(1978, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.ShapeHoleMulti ? this.msgTrue : this.msgFalse);
                        rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                        this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                        this.yPos += this.hPosSepara_pdf;
                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                        stText = CommonSet.LeggiMessaggio(1979, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.ShapeHoleBefore ? this.msgTrue : this.msgFalse);
                        rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                        this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                        this.yPos += this.hPosSepara_pdf;
                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                    }
                    stText = CommonSet.LeggiMessaggio(1998, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (CommonSet.m_CadNesting.AutomaticClusters ? this.msgTrue : this.msgFalse);
                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                    this.yPos += this.hPosSepara_pdf;
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                }

                // 2003 is kept when SortPlacement matches none of the four cases.
                int nMsgMess = 2003;
                switch (CommonSet.m_CadNesting.Square.SortPlacement)
                {
                    case ClassSquare.TYPE_ORDER_NEST.ORDER_DEF: nMsgMess = 1902; break;
                    case ClassSquare.TYPE_ORDER_NEST.ORDER_GREEK: nMsgMess = 2004; break;
                    case ClassSquare.TYPE_ORDER_NEST.ORDER_OUTSIDE: nMsgMess = 2005; break;
                    case ClassSquare.TYPE_ORDER_NEST.ORDER_INSIDE: nMsgMess = 2006; break;
                }
                stText = CommonSet.LeggiMessaggio(2002, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(nMsgMess, false);
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.yPos += this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }

                //-----------------------------------------------------
                // rect-info-end
                //-----------------------------------------------------
                this.yPos += this.hPosSepara_pdf;

                //-----------------------------------------------
                // rect-sheets-begin
                //-----------------------------------------------
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // New tab stops for the sheet list: with width 700, aux_size = 350 - 28.35 =
                // 321.65 and the stops are 160.83, 257.32 and 160.83.
                aux_size = (float)(this.pdfImage_Width * 0.5 - 28.34645669291339);
                aux_tab[0] = (float)(aux_size * 0.5);
                aux_tab[1] = (float)(aux_size * 0.8);
                aux_tab[2] = (float)(aux_size * 0.5);
                this.strForm.SetTabStops(0f, aux_tab);
                stText = CommonSet.LeggiMessaggio(1462, false).ToUpperInvariant();
                rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                this.pdfGraphImage.FillRectangle(Brushes.LightGray, rText.Left, rText.Top, rText.Width, rText.Height);
                this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                this.pdfGraphImage.DrawLine(Pens.Black, (float)this.xPos, (float)(this.yPos + this.hPosSepara_pdf), (float)this.pdfImage_Width, (float)(this.yPos + this.hPosSepara_pdf));
                this.yPos += 2 + this.hPosSepara_pdf;
                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                // Sheet and row details are indented by a fixed 28.35 units.
                this.xPos = 28.34645669291339;
                iSheet = 0;
                int nCurrIter = 0;
                // GetIdxSheet fills nItemSheet for index iSheet and returns false past the last
                // sheet; iSheet must advance on every path, skipped sheets included, or the loop
                // never ends.
                while (CommonSet.m_CadNesting.Square.GetIdxSheet(iSheet, ref this.nItemSheet))
                {
                    if (!this.nItemSheet.bON) { iSheet++; continue; }
                    // A break leaves the loop with bOkCreateDoc telling a failure from the page
                    // cap; the test after the loop covers both cases.
                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                    // A rule goes between consecutive printed sheets, never above the first.
                    if (nCurrIter > 0)
                    {
                        this.pdfGraphImage.DrawLine(Pens.Black, 0f, (float)this.yPos, (float)this.pdfImage_Width, (float)this.yPos);
                        this.yPos += 2.0;
                    }

                    if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1872, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221210) + this.nItemSheet.nID.ToString())) { break; }
                    if (CommonSet.bNest_SheetName)
                    {
                        if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(314, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemSheet.label.Replace('~', ' '))) { break; }
                    }
                    if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1466, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemSheet.N.ToString())) { break; }
                    stText = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221226) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemSheet.L, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20120) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemSheet.H, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20120) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemSheet.S, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                    if (!this.DrawString_Standard(stText)) { break; }
                    if (this.nItemSheet.grain > 0)
                    {
                        if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1936, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (this.nItemSheet.grain == 1 ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16794) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20108)))) { break; }
                    }
                    // fiber indexes mNestPanels only when it does not exceed mNestNumPanels, and
                    // the first column of that entry prints.
                    if (CommonSet.mNestNumPanels > 0 && CommonSet.mNestNumPanels >= this.nItemSheet.fiber)
                    {
                        if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1867, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.mNestPanels[this.nItemSheet.fiber, 0])) { break; }
                    }
                    // colore is read as an OLE colour and printed by name; negative values print
                    // no colour line.
                    if (this.nItemSheet.colore >= 0)
                    {
                        if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(333, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + ColorTranslator.FromOle(this.nItemSheet.colore).Name)) { break; }
                    }
                    if (CommonSet.bNest_OrderSheet && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1467, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemSheet.order.ToString())) { break; }

                    stText = CommonSet.LeggiMessaggio(1464, false);
                    // GetSheetItems takes a 1-based sheet number, hence iSheet + 1. The count line
                    // skips the page test, which the next pass runs first.
                    iRow = CommonSet.m_CadNesting.Square.GetSheetItems(iSheet + 1, true);
                    if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + stText + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + iRow.ToString(), 1, false)) { break; }
                    iSheet++;
                    nCurrIter++;
                }

                // Each later section starts only if the previous one ended without failure and a
                // page is still open. After the page cap TestFinePagina returns false because no
                // page bitmap is open, so nothing more is drawn.
                if (this.bOkCreateDoc && this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf))
                {
                    this.yPos += this.hPosSepara_pdf;
                    if (this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf))
                    {
                        // One progress step follows the sheet list, one the row list, one each
                        // pallet and one each barcode.
                        this.UpdateProgress(false);

                        //-----------------------------------------------
                        // rect-rows-begin
                        //-----------------------------------------------
                        stText = CommonSet.LeggiMessaggio(1468, false).ToUpperInvariant();
                        rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                        this.pdfGraphImage.FillRectangle(Brushes.LightGray, rText.Left, rText.Top, rText.Width, rText.Height);
                        this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                        this.pdfGraphImage.DrawLine(Pens.Black, 0, (float)(this.yPos + this.hPosSepara_pdf), (float)this.pdfImage_Width, (float)(this.yPos + this.hPosSepara_pdf));
                        this.yPos += 2 + this.hPosSepara_pdf;
                        if (this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf))
                        {
                            this.xPos = 28.34645669291339;
                            iRow = 0;
                            nCurrIter = 0;
                            // Same pattern as the sheet loop: GetIdxRow returns false past the
                            // last row, and iRow advances on every path.
                            while (CommonSet.m_CadNesting.Square.GetIdxRow(iRow, ref this.nItemRow))
                            {
                                if (!this.nItemRow.bON) { iRow++; continue; }
                                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                                if (nCurrIter > 0)
                                {
                                    this.pdfGraphImage.DrawLine(Pens.Black, 0f, (float)this.yPos, (float)this.pdfImage_Width, (float)this.yPos);
                                    this.yPos += 2.0;
                                }

                                if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1872, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221210) + this.nItemRow.nID.ToString())) { break; }
                                if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(314, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.label.Replace('~', ' '))) { break; }
                                // Optional text fields print only when non-empty.
                                if (!string.IsNullOrEmpty(this.nItemRow.stCustA) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(325, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.stCustA)) { break; }
                                if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1466, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.N.ToString())) { break; }
                                // The maximum count prints only when the count is positive and the
                                // maximum exceeds it.
                                if (this.nItemRow.N > 0 && this.nItemRow.Nmax > this.nItemRow.N)
                                {
                                    if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1878, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.Nmax.ToString())) { break; }
                                }
                                stText = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221242) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemRow.L, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20120) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemRow.H, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                                if (!this.DrawString_Standard(stText)) { break; }
                                // rotate 0 prints msgFalse, 1 prints one fixed text and any other
                                // value another.
                                stText = CommonSet.LeggiMessaggio(747, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + ((this.nItemRow.rotate == 0) ? msgFalse : ((this.nItemRow.rotate == 1) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(68852) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221254)));
                                if (!this.DrawString_Standard(stText)) { break; }
                                stText = CommonSet.LeggiMessaggio(358, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (this.nItemRow.mirror ? this.msgTrue : this.msgFalse);
                                if (!this.DrawString_Standard(stText)) { break; }
                                stText = CommonSet.LeggiMessaggio(1850, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + (this.nItemRow.bCut ? this.msgTrue : this.msgFalse);
                                if (!this.DrawString_Standard(stText)) { break; }
                                if (this.nItemRow.grain > 0)
                                {
                                    if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1936, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + ((this.nItemRow.grain == 1) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(16794) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20108)))) { break; }
                                }
                                if (!string.IsNullOrEmpty(this.nItemRow.edgeLeft) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(2034, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.edgeLeft)) { break; }
                                if (!string.IsNullOrEmpty(this.nItemRow.edgeRight) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(2033, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.edgeRight)) { break; }
                                if (!string.IsNullOrEmpty(this.nItemRow.edgeTop) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(2031, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.edgeTop)) { break; }
                                if (!string.IsNullOrEmpty(this.nItemRow.edgeBottom) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(2032, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.edgeBottom)) { break; }
                                if (CommonSet.mNestNumPanels > 0 && CommonSet.mNestNumPanels >= this.nItemRow.fiber)
                                {
                                    if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(1867, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.mNestPanels[this.nItemRow.fiber, 0])) { break; }
                                }
                                if (CommonSet.bNest_Color && CommonSet.m_CadNesting.Square.MatchColor)
                                {
                                    if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(333, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + ColorTranslator.FromOle(this.nItemRow.colore).Name)) { break; }
                                }
                                if (CommonSet.bNest_Order && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1467, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.order.ToString())) { break; }
                                if (!string.IsNullOrEmpty(this.nItemRow.refRow) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1914, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + this.nItemRow.refRow)) { break; }
                                // Custom fields 1 … bNest_ItemsCst are read one by one from
                                // refRowAdd by a key built from fixed strings around the index;
                                // only non-empty values print, each labelled by message 1601 +
                                // index - 1 from the CommonSet.nIdMessCstaux set.
                                if (CommonSet.bNest_ItemsCst > 0 && !string.IsNullOrEmpty(this.nItemRow.refRowAdd))
                                {
                                    for (iCol_items = 1; iCol_items <= CommonSet.bNest_ItemsCst; iCol_items++)
                                    {
                                        CadStr.SbufToOneField(this.nItemRow.refRowAdd, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(14) + iCol_items.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(18498), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054), ref bufStr);
                                        if (!string.IsNullOrEmpty(bufStr) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(CommonSet.nIdMessCstaux, (1601 + iCol_items - 1), hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(179198) + iCol_items.ToString(), false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + bufStr))
                                        {
                                            // break only leaves the for loop; setting iCol_items
                                            // to -1 tells the check below to leave the row loop as
                                            // well.
                                            iCol_items = -1;
                                            break;
                                        }
                                    }
                                    if (iCol_items < 0) { break; }
                                }
                                // A fifth of a line of space before the placed count.
                                this.yPos += this.hPosSepara_pdf * 0.2;
                                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }

                                // GetRowItems also takes a 1-based row number; iCol_items is
                                // reused here to hold the placed count.
                                iCol_items = CommonSet.m_CadNesting.Square.GetRowItems(iRow + 1, true);
                                if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1464, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + iCol_items.ToString(), 1, false)) { break; }
                                // The two mark lines appear only when Works is set and at least
                                // one item of the row was placed; the second also needs the
                                // exclusion setting.
                                if (CommonSet.m_CadNesting.Square.Works && iCol_items > 0)
                                {
                                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                                    if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1925, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + ((this.nItemRow.valCustA > 0) ? this.msgTrue : this.msgFalse), 1, false)) { break; }
                                    if (CommonSet.nNest_Exclusion.IsSetting(true, true, true))
                                    {
                                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                                        if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1924, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + ((this.nItemRow.valCustB > 0) ? this.msgTrue : this.msgFalse), 1, false)) { break; }
                                    }
                                }

                                iRow++;
                                nCurrIter++;
                            }
                        }

                        if (this.bOkCreateDoc)
                        {
                            this.yPos += this.hPosSepara_pdf;
                            if (this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf))
                            {
                                this.UpdateProgress(false);

                                //-----------------------------------------------
                                // rect-pack-begin
                                //-----------------------------------------------
                                int mNumRow = 0;
                                // These locals are filled by ref from GetPallet for each pallet
                                // index and feed the title, the sheet lookup and the item list
                                // below.
                                int idPallet = 0;
                                int itItem = 0;
                                int nId_pallet = 0;
                                int npPallet = 1;
                                bool bLastPallet = false;
                                bool multiPallet = false;
                                double labelHeight = 0;
                                bool idTrap = false;
                                bool idInd = false;
                                // numPackets is the number of part rows; every pallet scans all of
                                // them to count its items.
                                int numPackets = CommonSet.m_CadNesting.Square.NumRow;
                                iRow = 0;
                                // GetPallet returns false past the last pallet. GetPalletState
                                // then gives the two flags that decide whether the pallet gets an
                                // item list and drawing or only notes.
                                while (CommonSet.m_CadNesting.Square.GetPallet(iRow, ref mNumRow, ref idPallet, ref labelHeight, ref itItem, ref bLastPallet, ref npPallet, ref nId_pallet, ref multiPallet))
                                {
                                    CommonSet.m_CadNesting.Square.GetPalletState(iRow, ref idTrap, ref idInd);
                                    // The first pallet skips the page test, which already ran just
                                    // before the section.
                                    if (iRow > 0)
                                    {
                                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                                    }
                                    // mNumRow selects the sheet record whose sizes are printed for
                                    // this pallet.
                                    CommonSet.m_CadNesting.Square.GetSheet(mNumRow, ref this.nItemSheet);
                                    // Title band for the pallet: prefix, pallet number, sheet
                                    // number, a repeat count only when npPallet > 1, the item
                                    // count and the formatted label height.
                                    stText = CommonSet.mNest_TcnPrefix + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5330) + (iRow + 1).ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221264) + mNumRow.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5658) + ((npPallet > 1) ? (hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221278) + npPallet.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4262)) : "") + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1873, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(174802) + itItem.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221288) + RalneVo.CadGeos.v2.CadType.FormattaQuota(labelHeight, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(215324);
                                    rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                                    this.pdfGraphImage.FillRectangle(Brushes.LightGray, rText.Left, rText.Top, rText.Width, rText.Height);
                                    this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                                    this.pdfGraphImage.DrawLine(Pens.Black, 0f, (float)(this.yPos + this.hPosSepara_pdf), (float)this.pdfImage_Width, (float)(this.yPos + this.hPosSepara_pdf));
                                    this.yPos += 2 + this.hPosSepara_pdf;
                                    if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                                    this.xPos = 28.34645669291339;

                                    // The file name line needs CommonSet.mTcnWrNesting, equal
                                    // mNest_Update and UpdateNested, and both state flags; half a
                                    // blank line follows it.
                                    if (CommonSet.mTcnWrNesting && CommonSet.mNest_Update == CommonSet.m_CadNesting.Square.UpdateNested && idTrap && idInd && !this.DrawString_Standard(CommonSet.LeggiMessaggio(102, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + szTcnName + ((FormMain)this.Owner).cntSheet.SafeFileNames(iRow), 1.5)) { break; }
                                    if (npPallet > 1 && !this.DrawString_Standard(CommonSet.LeggiMessaggio(417, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + npPallet.ToString())) { break; }
                                    stText = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221226) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemSheet.L, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20120) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemSheet.H, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20120) + RalneVo.CadGeos.v2.CadType.FormattaQuota(this.nItemSheet.S, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) + scale;
                                    if (!this.DrawString_Standard(stText)) { break; }
                                    // Sheet area is L × H, divided by 1,000,000 when UnitPiece is
                                    // 0; 2800 × 2070 = 5,796,000 becomes 5.796 before formatting.
                                    mAllDist = this.nItemSheet.L * this.nItemSheet.H;
                                    if (bufUitMeasure == 0) { mAllDist = mAllDist / 1000000; }
                                    stText = CommonSet.LeggiMessaggio(1366, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(mAllDist, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20192) + ((bufUitMeasure == 0) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(21768) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(36102)) + CommonSet.quadrChar.ToString();
                                    if (!this.DrawString_Standard(stText, 1.5)) { break; }
                                    if (multiPallet && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1892, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + nId_pallet.ToString(), 1.5)) { break; }
                                    // If either state flag is false the pallet gets only notes, no
                                    // item list or drawing; a false idTrap adds message 292 first.
                                    if (!idTrap || !idInd)
                                    {
                                        if (!idTrap)
                                        {
                                            if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(292, false))) { break; }
                                        }
                                        if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1887, false), 1, false)) { break; }
                                    }
                                    else
                                    {
                                        // Pallets that are not last get the item list and drawing;
                                        // the last one gets only message 1886.
                                        if (!bLastPallet)
                                        {
                                            // iCol_items here is a flag for the extra mark column,
                                            // on when Works is set.
                                            iCol_items = CommonSet.m_CadNesting.Square.Works ? 1 : 0;
                                            iMarkA = iMarkB = 0;
                                            stText = CommonSet.LeggiMessaggio(1873, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221312) + CommonSet.LeggiMessaggio(1366, false);
                                            if (iCol_items > 0)
                                            {
                                                stText += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1926, false);
                                            }
                                            if (!this.DrawString_Standard(stText, 1)) { break; }

                                            // Item lines are indented twice as far as the other
                                            // pallet lines, and the indent is restored after the
                                            // list.
                                            this.xPos = 56.69291338582678;
                                            for (int iPack = 0; iPack < numPackets; iPack++)
                                            {
                                                CommonSet.m_CadNesting.Square.GetIdxRow(iPack, ref this.nItemRow);
                                                // Counts the items of this row type on this sheet
                                                // and pallet; rows with none are left out. Row ids
                                                // below 10 get an extra leading string.
                                                itItem = CommonSet.m_CadNesting.Square.GetRowItems((int)this.nItemRow.nID, mNumRow, idPallet, false);
                                                if (itItem > 0)
                                                {
                                                    stText = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221322) + ((this.nItemRow.nID < 10) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(4054) : "") + this.nItemRow.nID.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5630) + itItem.ToString();
                                                    stText += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221332) + this.nItemRow.label.Replace('~', ' ') + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5658);
                                                    // Line area is L × H × count, divided by 1,000,000
                                                    // when UnitPiece is 0; 600 × 400 × 3 = 720,000
                                                    // becomes 0.72.
                                                    mAllDist = this.nItemRow.L * this.nItemRow.H * itItem;
                                                    if (bufUitMeasure == 0) { mAllDist = mAllDist / 1000000; }
                                                    stText += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + RalneVo.CadGeos.v2.CadType.FormattaQuota(mAllDist, rr) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(20192) + ((bufUitMeasure == 0) ? hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(21768) : hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(36102)) + CommonSet.quadrChar.ToString();
                                                    if (iCol_items > 0)
                                                    {
                                                        stText += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204);
                                                        // valCustA and valCustB each add a marker to the
                                                        // line and set iMarkA or iMarkB, so the legend below
                                                        // lists only markers that were used.
                                                        if (this.nItemRow.valCustA > 0)
                                                        {
                                                            stText += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5744) + CommonSet.oneChar.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(19656);
                                                            iMarkA = 1;
                                                        }
                                                        if (this.nItemRow.valCustB > 0)
                                                        {
                                                            stText += hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5744) + CommonSet.quadrChar.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5658);
                                                            iMarkB = 1;
                                                        }
                                                    }
                                                    if (!this.DrawString_Standard(stText, 1)) { break; }
                                                }
                                            }
                                            // The item loop's break only leaves that loop; a false
                                            // bOkCreateDoc ends the pallet loop here. After the
                                            // page cap, the next TestFinePagina returns false and
                                            // ends it instead.
                                            if (!this.bOkCreateDoc) { break; }
                                            this.xPos = 28.34645669291339;
                                            // The legend appears when a marker was used or
                                            // cntSheet reports a warning for this pallet.
                                            if (iMarkA > 0 || iMarkB > 0 || ((FormMain)this.Owner).cntSheet.WarningNode(iRow))
                                            {
                                                this.yPos += this.hPosSepara_pdf;
                                                if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }
                                                if (iMarkA > 0 && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1926, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5650) + CommonSet.oneChar.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221340) + CommonSet.LeggiMessaggio(1925, false), 1)) { break; }
                                                if (iMarkB > 0 && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1926, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(5650) + CommonSet.quadrChar.ToString() + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221340) + CommonSet.LeggiMessaggio(1924, false), 1)) { break; }
                                                if (((FormMain)this.Owner).cntSheet.WarningNode(iRow) && !this.DrawString_Standard(CommonSet.LeggiMessaggio(1926, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221350) + CommonSet.LeggiMessaggio(847, false), 1)) { break; }
                                            }
                                            this.yPos += this.hPosSepara_pdf;
                                            if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { break; }

                                            // image...
                                            Rectangle aux_rect;
                                            // aux_rect is the body area less 75.59 each way. rectA
                                            // is a rotated alternative for tall bodies: empty when
                                            // the body is not taller than wide, based on the
                                            // height left below yPos when that still exceeds the
                                            // width, otherwise on the full height. Body 600 × 930
                                            // with yPos 200 leaves 730 > 600, giving 654 × 524.
                                            aux_rect = new Rectangle(0, 0, (int)(this.pdfImage_Width - 75.59055118110237), (int)(this.pdfImage_Height - 75.59055118110237));
                                            if (this.pdfImage_Height <= this.pdfImage_Width) { rectA = new Rectangle(); }
                                            else if ((this.pdfImage_Height - this.yPos) > this.pdfImage_Width) { rectA = new Rectangle(0, 0, (int)(this.pdfImage_Height - this.yPos - 75.59055118110237), (int)(this.pdfImage_Width - 75.59055118110237)); }
                                            else { rectA = new Rectangle(0, 0, (int)(this.pdfImage_Height - 75.59055118110237), (int)(this.pdfImage_Width - 75.59055118110237)); }
                                            ((FormMain)this.Owner).cntSheet.ActiveCurSheet(iRow);
                                            // cntSheet activates this pallet's sheet before
                                            // cntDraw.locPanel renders a bitmap sized by aux_rect.
                                            bmpA = ((FormMain)this.Owner).cntDraw.locPanel.GraphicPrint(aux_rect);
                                            if (bmpA != null)
                                            {
                                                // The rotated render is made only when
                                                // bNest_BmpMaxReport is set and rectA is not empty,
                                                // and kept only when its pixel area exceeds the
                                                // upright one.
                                                bmpB = (CommonSet.bNest_BmpMaxReport && !rectA.IsEmpty) ? ((FormMain)this.Owner).cntDraw.locPanel.GraphicPrint(rectA) : null;
                                                if ((bmpB != null) && ((bmpB.Height * bmpB.Width) <= (bmpA.Height * bmpA.Width)))
                                                {
                                                    bmpB.Dispose();
                                                    bmpB = null;
                                                }
                                                if (bmpB == null)
                                                {
                                                    // When the drawing does not fit below yPos, the page
                                                    // is saved and a new one opened; if that fails, the
                                                    // bitmap is freed and the pallet loop ends. Drawings
                                                    // are centred across the body width.
                                                    if (((this.yPos + bmpA.Height) > this.pdfImage_Height) && !this.TestFinePagina(true, ref this.yPos, ref this.numPage_pdf)) { bmpA.Dispose(); bmpA = null; break; }
                                                    this.pdfGraphImage.DrawImage(bmpA, (float)((this.pdfImage_Width - bmpA.Width) * 0.5), (float)this.yPos);
                                                    this.yPos += bmpA.Height;
                                                    bmpA.Dispose();
                                                    bmpA = null;
                                                }
                                                else
                                                {
                                                    bmpA.Dispose();
                                                    bmpA = null;
                                                    // rectA used the body height as its width, so
                                                    // turning it by 270 degrees makes the render fit the
                                                    // tall body.
                                                    bmpB.RotateFlip(RotateFlipType.Rotate270FlipNone);
                                                    if (((this.yPos + bmpB.Height) > this.pdfImage_Height) && !this.TestFinePagina(true, ref this.yPos, ref this.numPage_pdf)) { bmpB.Dispose(); bmpB = null; break; }
                                                    this.pdfGraphImage.DrawImage(bmpB, (float)((this.pdfImage_Width - bmpB.Width) * 0.5), (float)this.yPos);
                                                    this.yPos += bmpB.Height;
                                                    bmpB.Dispose();
                                                    bmpB = null;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (!this.DrawString_Standard(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.LeggiMessaggio(1886, false), 1, false)) { break; }
                                        }
                                    }

                                    // Each pallet ends with a blank line and a progress step.
                                    iRow++;
                                    this.yPos += this.hPosSepara_pdf;
                                    this.UpdateProgress(false);
                                }

                                if (this.bOkCreateDoc)
                                {
                                    // The barcode block needs CommonSet.mListWrNesting, an
                                    // existing file at m_NestPathWSC, and equal mNest_Update and
                                    // UpdateNested.
                                    if (CommonSet.mListWrNesting && System.IO.File.Exists(CommonSet.m_NestPathWSC) && CommonSet.mNest_Update == CommonSet.m_CadNesting.Square.UpdateNested)
                                    {
                                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }

                                        // title..
                                        stText = CommonSet.LeggiMessaggio(356, false);
                                        rText = new RectangleF(0, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
                                        this.pdfGraphImage.FillRectangle(Brushes.LightGray, rText.Left, rText.Top, rText.Width, rText.Height);
                                        this.pdfGraphImage.DrawString(stText, this.printFont, Brushes.Black, rText, this.strForm);
                                        this.pdfGraphImage.DrawLine(Pens.Black, 0, (float)(this.yPos + this.hPosSepara_pdf), (float)this.pdfImage_Width, (float)(this.yPos + this.hPosSepara_pdf));
                                        this.yPos += 2 + this.hPosSepara_pdf;
                                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                                        this.xPos = 28.34645669291339;
                                        // The path prints with half a blank line after it.
                                        if (!this.DrawString_Standard(CommonSet.LeggiMessaggio(102, false) + hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221204) + CommonSet.m_NestPathWSC, 1.5)) { return this.bOkCreateDoc; }
                                        this.yPos += this.hPosSepara_pdf;
                                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }

                                        // wsc code A...
                                        Image imgCode = RalneVo.CadLabel.ClassLabel.ImageFromBarcode(RalneVo.CadLabel.CodeType.Codabar, new System.Drawing.Size(226, 113), System.IO.Path.GetFileNameWithoutExtension(CommonSet.m_NestPathWSC), true, RalneVo.CadLabel.LabelPositions.BottomCenter, RalneVo.CadLabel.RotateFlipType_red.RotateNoneFlipNone, ref bufStr);
                                        // A Codabar image, 226 × 113, from the file name without
                                        // extension; a null image is skipped. Like the drawings,
                                        // it forces a new page when it does not fit.
                                        if (imgCode != null)
                                        {
                                            if (((this.yPos + imgCode.Height) > this.pdfImage_Height) && !this.TestFinePagina(true, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                                            this.pdfGraphImage.DrawImage(imgCode, (float)((this.pdfImage_Width - imgCode.Width) * 0.5), (float)this.yPos);
                                            this.yPos += imgCode.Height;
                                            imgCode.Dispose();
                                            imgCode = null;
                                        }
                                        this.UpdateProgress(false);

                                        // wsc code B...
                                        this.yPos += this.hPosSepara_pdf;
                                        if (!this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                                        // A QR image of the full path, with an empty Size passed;
                                        // it follows the same fit rule.
                                        imgCode = RalneVo.CadLabel.ClassLabel.ImageFromQRcode(new System.Drawing.Size(), CommonSet.m_NestPathWSC, RalneVo.CadLabel.RotateFlipType_red.RotateNoneFlipNone, ref bufStr);
                                        if (imgCode != null)
                                        {
                                            if (((this.yPos + imgCode.Height) > this.pdfImage_Height) && !this.TestFinePagina(true, ref this.yPos, ref this.numPage_pdf)) { return this.bOkCreateDoc; }
                                            this.pdfGraphImage.DrawImage(imgCode, (float)((this.pdfImage_Width - imgCode.Width) * 0.5), (float)this.yPos);
                                            this.yPos += imgCode.Height;
                                            imgCode.Dispose();
                                            imgCode = null;
                                        }
                                        this.UpdateProgress(false);
                                    }
                                    // Forced save of the last page without opening another; nPage
                                    // stays at the number of the page just saved, which finally
                                    // takes as the page count.
                                    this.TestFinePagina(true, ref this.yPos, ref this.numPage_pdf, false);
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                if (this.prinefenFont != null)
                {
                    this.prinefenFont.Dispose();
                    this.prinefenFont = null;
                }
                if (this.printFont != null)
                {
                    this.printFont.Dispose();
                    this.printFont = null;
                }
                if (this.pdfGraphImage != null)
                {
                    this.pdfGraphImage.Dispose();
                    this.pdfGraphImage = null;
                }
                if (this.pdfImage != null)
                {
                    this.pdfImage.Dispose();
                    this.pdfImage = null;
                }
                // The header bitmap is dropped here, so PrintPage reloads it on the next run.
                if (this.bmpLogo != null)
                {
                    this.bmpLogo.Dispose();
                    this.bmpLogo = null;
                }
                // On failure every page file is deleted and both counters are zeroed, so Load
                // aborts. On success the count is the number of the last saved page; a report that
                // filled three pages ends with numPage_pdf 3 and three files.
                if (!this.bOkCreateDoc)
                {
                    this.numPageTot_pdf = this.numPage_pdf = 0;
                    this.RemoveTmpFiles();
                }
                else
                {
                    this.numPageTot_pdf = this.numPage_pdf;
                }
            }
            return this.bOkCreateDoc;
        }

        /// <summary>
        /// Draws one body line at xPos and yPos in the body font, moves yPos down by fattHsep line
        /// heights and, unless btestPage is false, runs the end-of-page test. Returns false only
        /// when that test fails, which every caller treats as the end of the layout. fattHsep 1.5
        /// with a 12 unit line moves yPos down 18.
        /// </summary>
        private bool DrawString_Standard(string stLine, double fattHsep = 1.0, bool btestPage = true)
        {
            RectangleF rText = new RectangleF((float)this.xPos, (float)this.yPos, (float)this.pdfImage_Width, (float)this.hPosSepara_pdf);
            this.pdfGraphImage.DrawString(stLine, this.printFont, Brushes.Black, rText, this.strForm);
            this.yPos += fattHsep * this.hPosSepara_pdf;
            if (!btestPage) { return true; }
            return this.TestFinePagina(false, ref this.yPos, ref this.numPage_pdf);
        }

        /// <summary>
        /// Decides whether the current page still has room. When it has none, or bForce is set, it
        /// saves the page bitmap to a new temporary file in slot nPage - 1 and, when bNewPage is
        /// set, opens a blank next page at yPos 0. Returns false on any file or bitmap failure,
        /// clearing bOkCreateDoc, and on reaching the 150-slot cap, where bOkCreateDoc stays true
        /// and no page stays open.
        /// </summary>
        private bool TestFinePagina(bool bForce, ref double yPos, ref int nPage, bool bNewPage = true)
        {
            // With no page bitmap open the report has already ended at its last written page.
            if (this.pdfImage == null) { return false; }
            if (!bForce && yPos <= this.pdfImage_Height - this.hPosSepara_pdf) { return true; }
            if (this.pdfGraphImage != null)
            {
                this.pdfGraphImage.Dispose();
                this.pdfGraphImage = null;
            }
            // A new temporary file is requested for every saved page; getting none fails the
            // build.
            this.pdfTmpfile[nPage - 1] = CommonSet.GetTempFile(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(211998), "", "");
            if (string.IsNullOrEmpty(this.pdfTmpfile[nPage - 1])) { this.bOkCreateDoc = false; return false; }
            try
            {
                pdfImage.Save(this.pdfTmpfile[nPage - 1], System.Drawing.Imaging.ImageFormat.Bmp);
            }
            catch
            {
                this.bOkCreateDoc = false;
            }
            finally
            {
                // The bitmap is freed even when saving failed, so no page stays open after this
                // point unless a new one is made below.
                if (this.pdfImage != null)
                {
                    this.pdfImage.Dispose();
                    this.pdfImage = null;
                }
            }
            if (!this.bOkCreateDoc) { return false; }
            if (bNewPage)
            {
                // nPage equal to the array length means page 150 was just saved, so page 151 is
                // never opened.
                if (nPage >= this.pdfTmpfile.GetLength(0)) { return false; }
                try
                {
                    this.pdfImage = new Bitmap((int)(this.pdfImage_Width + 1), (int)(this.pdfImage_Height + 1));
                }
                catch
                {
                    this.pdfImage = null;
                    this.bOkCreateDoc = false;
                }
                if (this.pdfImage == null)
                {
                    this.bOkCreateDoc = false;
                    return false;
                }
                this.pdfGraphImage = Graphics.FromImage(this.pdfImage);
                CommonSet.AssignImageQuality(this.pdfGraphImage);
                this.pdfGraphImage.Clear(Color.White);
                // nPage and yPos are the caller's ref arguments, so the caller's counter and
                // position move to the new page.
                nPage = nPage + 1;
                yPos = 0;
            }
            return true;
        }

        /// <summary>
        /// Deletes page files in slot order and stops at the first empty slot, since pages are
        /// saved in sequence. The array is then dropped, so a second call does nothing.
        /// </summary>
        private void RemoveTmpFiles()
        {
            if (this.pdfTmpfile != null && this.pdfTmpfile.Length > 0)
            {
                foreach (string s in this.pdfTmpfile)
                {
                    if (string.IsNullOrEmpty(s)) { break; }
                    RalneVo.CadLibrary.v2.CadUtily.EliminaFile(s);
                }
            }
            this.pdfTmpfile = null;
        }

        /// <summary>
        /// Disposes the designer components container; fonts, bitmaps and temporary files are
        /// released in FormClosing and CreateDoc instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar docked on top with page setup, navigation, page labels, the
        /// column toggle, zoom and print buttons; the preview filling the middle; and a status
        /// strip with a stretching label and a progress bar at the bottom. Button images come from
        /// ilToolbar by index, and each button's Name is the string toolBar_Click compares against.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmReportPreview));
            this.ilToolbar = new ImageList(this.components);
            this.pagePreview = new PrintPreviewControl();
            this.statusBar = new StatusStrip();
            this.toolStripLabel = new ToolStripStatusLabel();
            this.toolStripBar = new ToolStripProgressBar();
            this.toolBar = new DevComponents.DotNetBar.Bar();
            this.btnSetPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnFirst = new DevComponents.DotNetBar.ButtonItem();
            this.btnPrev = new DevComponents.DotNetBar.ButtonItem();
            this.lblPage = new DevComponents.DotNetBar.LabelItem();
            this.lblOfPage = new DevComponents.DotNetBar.LabelItem();
            this.btnNest = new DevComponents.DotNetBar.ButtonItem();
            this.btnLast = new DevComponents.DotNetBar.ButtonItem();
            this.btnSingle = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.btnFullPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnBestPage = new DevComponents.DotNetBar.ButtonItem();
            this.btnPage = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.btnZoomOut = new DevComponents.DotNetBar.ButtonItem();
            this.btnZoomIn = new DevComponents.DotNetBar.ButtonItem();
            this.btnSlow = new DevComponents.DotNetBar.ButtonItem();
            this.btnPrint = new DevComponents.DotNetBar.ButtonItem();
            this.btnPdf = new DevComponents.DotNetBar.ButtonItem();
            this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
            this.statusBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
            this.SuspendLayout();
            // 
            // ilToolbar
            // 
            this.ilToolbar.ImageStream = ((ImageListStreamer)(resources.GetObject(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221366))));
            this.ilToolbar.TransparentColor = Color.Transparent;
            this.ilToolbar.Images.SetKeyName(0, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221412));
            this.ilToolbar.Images.SetKeyName(1, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221448));
            this.ilToolbar.Images.SetKeyName(2, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221476));
            this.ilToolbar.Images.SetKeyName(3, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221508));
            this.ilToolbar.Images.SetKeyName(4, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221542));
            this.ilToolbar.Images.SetKeyName(5, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221576));
            this.ilToolbar.Images.SetKeyName(6, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221602));
            this.ilToolbar.Images.SetKeyName(7, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221632));
            this.ilToolbar.Images.SetKeyName(8, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221660));
            this.ilToolbar.Images.SetKeyName(9, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221700));
            this.ilToolbar.Images.SetKeyName(10, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221734));
            this.ilToolbar.Images.SetKeyName(11, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221774));
            this.ilToolbar.Images.SetKeyName(12, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221798));
            this.ilToolbar.Images.SetKeyName(13, hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221826));
            // 
            // pagePreview
            // 
            this.pagePreview.Dock = DockStyle.Fill;
            this.pagePreview.Location = new Point(0, 71);
            this.pagePreview.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221854);
            this.pagePreview.Size = new Size(939, 493);
            this.pagePreview.TabIndex = 3;
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new ToolStripItem[] { this.toolStripLabel, this.toolStripBar });
            this.statusBar.Location = new Point(0, 564);
            this.statusBar.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(167318);
            this.statusBar.Size = new Size(939, 22);
            this.statusBar.TabIndex = 4;
            // 
            // toolStripLabel
            // 
            this.toolStripLabel.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221880);
            this.toolStripLabel.Size = new Size(772, 17);
            this.toolStripLabel.Spring = true;
            this.toolStripLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // toolStripBar
            // 
            this.toolStripBar.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221912);
            this.toolStripBar.Overflow = ToolStripItemOverflow.Never;
            this.toolStripBar.Size = new Size(150, 16);
            // 
            // toolBar
            // 
            this.toolBar.AntiAlias = true;
            this.toolBar.CanAutoHide = false;
            this.toolBar.CanCustomize = false;
            this.toolBar.CanDockBottom = false;
            this.toolBar.CanDockLeft = false;
            this.toolBar.CanDockTab = false;
            this.toolBar.CanDockTop = false;
            this.toolBar.CanReorderTabs = false;
            this.toolBar.Dock = DockStyle.Top;
            this.toolBar.Images = this.ilToolbar;
            this.toolBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btnSetPage,
                this.btnFirst,
                this.btnPrev,
                this.lblPage,
                this.lblOfPage,
                this.btnNest,
                this.btnLast,
                this.btnSingle,
                this.itemContainer2,
                this.itemContainer1,
                this.btnSlow,
                this.btnPrint,
                this.btnPdf,
                this.btnHelp});
            this.toolBar.Location = new Point(0, 0);
            this.toolBar.MinimumSize = new Size(0, 65);
            this.toolBar.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(66738);
            this.toolBar.RoundCorners = false;
            this.toolBar.Size = new Size(939, 71);
            this.toolBar.Stretch = true;
            this.toolBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.toolBar.TabIndex = 5;
            this.toolBar.TabStop = false;
            // 
            // btnSetPage
            // 
            this.btnSetPage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSetPage.ImageIndex = 0;
            this.btnSetPage.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnSetPage.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220966);
            this.btnSetPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(159606);
            // 
            // btnFirst
            // 
            this.btnFirst.BeginGroup = true;
            this.btnFirst.ImageIndex = 1;
            this.btnFirst.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(31850);
            // 
            // btnPrev
            // 
            this.btnPrev.ImageIndex = 2;
            this.btnPrev.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(62076);
            // 
            // lblPage
            // 
            this.lblPage.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(68184);
            this.lblPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(1148);
            this.lblPage.Width = 30;
            // 
            // lblOfPage
            // 
            this.lblOfPage.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(68210);
            this.lblOfPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(68232);
            this.lblOfPage.Width = 45;
            // 
            // btnNest
            // 
            this.btnNest.ImageIndex = 3;
            this.btnNest.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(220990);
            // 
            // btnLast
            // 
            this.btnLast.ImageIndex = 4;
            this.btnLast.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(31870);
            // 
            // btnSingle
            // 
            this.btnSingle.BeginGroup = true;
            this.btnSingle.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnSingle.ImageIndex = 13;
            this.btnSingle.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnSingle.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(213474);
            this.btnSingle.PressedImageIndex = 12;
            this.btnSingle.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221940);
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "";
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(157680);
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btnFullPage,
                this.btnBestPage,
                this.btnPage});
            // 
            // btnFullPage
            // 
            this.btnFullPage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnFullPage.ImageIndex = 9;
            this.btnFullPage.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221026);
            this.btnFullPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221990);
            // 
            // btnBestPage
            // 
            this.btnBestPage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnBestPage.ImageIndex = 10;
            this.btnBestPage.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221052);
            this.btnBestPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(222030);
            // 
            // btnPage
            // 
            this.btnPage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnPage.ImageIndex = 5;
            this.btnPage.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221008);
            this.btnPage.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(222076);
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = "";
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(125518);
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btnZoomOut,
                this.btnZoomIn});
            // 
            // btnZoomOut
            // 
            this.btnZoomOut.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnZoomOut.ImageIndex = 6;
            this.btnZoomOut.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221078);
            this.btnZoomOut.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(45072);
            // 
            // btnZoomIn
            // 
            this.btnZoomIn.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnZoomIn.ImageIndex = 7;
            this.btnZoomIn.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221102);
            this.btnZoomIn.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(45012);
            // 
            // btnSlow
            // 
            this.btnSlow.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(52526);
            this.btnSlow.Tooltip = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(34774);
            // 
            // btnPrint
            // 
            this.btnPrint.BeginGroup = true;
            this.btnPrint.ImageIndex = 8;
            this.btnPrint.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnPrint.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221124);
            this.btnPrint.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(222122);
            // 
            // btnPdf
            // 
            this.btnPdf.ImageIndex = 11;
            this.btnPdf.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnPdf.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(221144);
            this.btnPdf.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(222146);
            // 
            // btnHelp
            // 
            this.btnHelp.BeginGroup = true;
            this.btnHelp.Image = ((Image)(resources.GetObject(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(50970))));
            this.btnHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnHelp.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(51000);
            // 
            // frmReportPreview
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(939, 586);
            this.Controls.Add(this.pagePreview);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.statusBar);
            this.Font = new Font(hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(28894), 8.25F);
            this.HelpButton = true;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(750, 560);
            this.Name = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(222176);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(222212);
            this.Text = hsnLdkMtt9W3LiVovy.dlLFmbU8fZgjw22Fes.U43RJ2rilf(137538);
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
