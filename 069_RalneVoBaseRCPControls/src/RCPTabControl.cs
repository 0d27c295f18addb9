/*
 * A tab control built from rounded panels that keeps two parallel lists, headers and pages,
 * sharing one index per tab, and shows one page at a time. Headers are laid out as a strip down
 * the left edge (Vertical) or across the top (otherwise), and the pages fill the rest of the
 * control. Each appearance setter calls InitializeGUI, which rebuilds all geometry, clears the
 * selection and reselects tab 0. A header click first asks SelectedTabChangingRequested
 * subscribers, who may veto the change, then calls SelectPage and raises SelectedTabChanged.
 * SelectPage relies on currentlySelectedTabIndex naming the one header it has enlarged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RalneVo.Base.Drawing;

namespace RalneVo.Base.RCPControls
{
    public class RCPTabControl : UserControl
    {
        #region Types and consts

        /// <summary>
        /// Only Vertical is tested by name in the layout code, so any other value is laid out
        /// horizontally; Horizontal is the same value as Orizontal.
        /// </summary>
        public enum TabOrientation : int
        {
            Orizontal,
            Vertical,
            Horizontal = Orizontal
        }

        /// <summary>
        /// Chooses what HeaderRoundedCornersPanel.OnPaintBackground draws on top of the panel
        /// background.
        /// </summary>
        public enum TabHeaderType : int
        {
            Image,
            Text,
            // Name another version of the callers uses; its headers carry images.
            Bottom = Image
        }

        /// <summary>
        /// Image for a header plus the box it is drawn into, in header coordinates; SetHeaderImage
        /// computes the box and SelectPage shifts ImageLocation by 3 pixels as the header grows or
        /// shrinks.
        /// </summary>
        public sealed class ImageInfo
        {
            #region Properties

            public Point ImageLocation { get; set; }
            public Size ImageSize { get; set; }
            public Image Image { get; set; }

            #endregion
        }

        /// <summary>
        /// Only the X and Y of Rect are read by the paint code, as an offset added to the centred
        /// text position, so the default empty rectangle adds nothing.
        /// </summary>
        public sealed class TextInfo
        {
            #region Properties

            public string Text { get; set; }
            public Font Font { get; set; }
            public Color ForeColor { get; set; }
            public Rectangle Rect { get; set; }

            #endregion
        }

        /// <summary>
        /// Header panel that paints its own image or text and re-raises mouse-down clicks with
        /// itself as sender, which is how the owning control learns which tab was clicked.
        /// </summary>
        public class HeaderRoundedCornersPanel : RoundedCornersPanel
        {
            #region Members

            private int index;
            private RCPTabControl.ImageInfo image;
            private RCPTabControl.TextInfo textInfo;
            /// <summary>
            /// Starts as Text, but InitializeGUI overwrites it with the control's HeaderType on
            /// every rebuild.
            /// </summary>
            private RCPTabControl.TabHeaderType type = RCPTabControl.TabHeaderType.Text;

            #endregion

            #region Properties

            public int Index
            {
                get
                {
                    return index;
                }
                set
                {
                    this.index = value;
                }
            }

            public RCPTabControl.TabHeaderType Type
            {
                get
                {
                    return type;
                }
                set
                {
                    type = value;
                }
            }

            /// <summary>
            /// Reads and writes through textInfo, which the constructor always creates; setting it
            /// does not repaint, so SetHeaderText follows it with Invalidate.
            /// </summary>
            public string Text
            {
                get
                {
                    return textInfo.Text;
                }
                set
                {
                    textInfo.Text = value;
                }
            }

            public RCPTabControl.ImageInfo Image
            {
                get
                {
                    return image;
                }
                set
                {
                    image = value;
                }
            }

            #endregion

            #region Ctors

            /// <summary>
            /// The index only shapes the default label, which is one-based: index 0 gives "Page 1".
            /// </summary>
            public HeaderRoundedCornersPanel(int index)
            {
                this.index = index;
                Image = new RCPTabControl.ImageInfo();
                textInfo = new RCPTabControl.TextInfo();
                textInfo.Text = ("Page " + (index + 1).ToString());
                textInfo.Font = new Font("Microsoft Sans Serif", 8.25f);
                textInfo.ForeColor = Color.White;
                // Routes the base control's mouse-down into NotifyMouseDown, so subscribers to
                // this class's own MouseDown event receive this header as sender.
                base.MouseDown += new MouseEventHandler(NotifyMouseDown);
            }

            #endregion

            #region Event handlers

            /// <summary>
            /// Raises this class's MouseDown only when a handler is attached; the owning control
            /// attaches header_MouseDown when it creates the header.
            /// </summary>
            private void NotifyMouseDown(object sender, MouseEventArgs e)
            {
                if (this.MouseDown != null)
                {
                    this.MouseDown(this, e);
                }
            }

            public event MouseEventHandler MouseDown;

            /// <summary>
            /// Paints the base background first, then draws either the image or the centred label
            /// over it.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs pevent)
            {
                base.OnPaintBackground(pevent);
                // Image mode with no image draws nothing after the background, and returns before
                // any text is drawn; a header in Image mode never shows its label.
                if (type == RCPTabControl.TabHeaderType.Image && image.Image != null)
                {
                    pevent.Graphics.DrawImage(image.Image, image.ImageLocation.X, image.ImageLocation.Y, image.ImageSize.Width, image.ImageSize.Height);
                    return;
                }
                // Text is centred by measuring it and halving the spare space. Example: a 70x90
                // header and text measuring 40x13 give an origin of (15, 38), plus textInfo.Rect's
                // X and Y.
                if (type == RCPTabControl.TabHeaderType.Text)
                {
                    StringFormat genericDefault = StringFormat.GenericDefault;
                    // NoWrap keeps a long label on one line, so the centring based on a single
                    // measured size holds.
                    genericDefault.FormatFlags |= StringFormatFlags.NoWrap;
                    SolidBrush brush = new SolidBrush(Color.White);
                    SizeF sizef = pevent.Graphics.MeasureString(textInfo.Text, textInfo.Font);
                    Size size = this.Size;
                    Size size2 = sizef.ToSize();
                    int num = size.Width - size2.Width;
                    int num2 = size.Height - size2.Height;
                    Point point = new Point(num / 2, num2 / 2);
                    pevent.Graphics.DrawString(textInfo.Text, textInfo.Font, brush, (float)(point.X + textInfo.Rect.X), (float)(point.Y + textInfo.Rect.Y), genericDefault);
                    brush.Dispose();
                    genericDefault.Dispose();
                }
            }

            #endregion
        }

        /// <summary>
        /// Pairs a fresh header, built with the given index as its label number, with a fresh empty
        /// page.
        /// </summary>
        public class TabElement
        {
            #region Properties

            public RoundedCornersPanel Page
            {
                get
                {
                    return this.page;
                }
            }

            public RCPTabControl.HeaderRoundedCornersPanel Header
            {
                get
                {
                    return this.header;
                }
            }

            #endregion

            #region Members

            private RoundedCornersPanel page;
            private RCPTabControl.HeaderRoundedCornersPanel header;

            #endregion

            #region Ctors

            public TabElement(ushort index)
            {
                this.header = new RCPTabControl.HeaderRoundedCornersPanel((int)index);
                this.page = new RoundedCornersPanel();
            }

            #endregion
        }

        public delegate void SelectedTabChangedEventHandler(object sender, RCPTabControl.SelectedTabChangedEventArgs stcEA);

        /// <summary>
        /// Carries the previous and new selected indexes to SelectedTabChanged handlers after the
        /// switch has already happened.
        /// </summary>
        public sealed class SelectedTabChangedEventArgs : EventArgs
        {
            #region Properties

            public ushort OldSelectedTabIndex
            {
                get
                {
                    return this.oldSelectedTabIndex;
                }
            }

            public ushort NewSelectedTabIndex
            {
                get
                {
                    return this.newSelectedTabIndex;
                }
            }

            #endregion

            #region Members

            private ushort oldSelectedTabIndex;
            private ushort newSelectedTabIndex;

            #endregion

            #region Ctors

            public SelectedTabChangedEventArgs(ushort oldSelectedTabIndex, ushort newSelectedTabIndex)
            {
                this.oldSelectedTabIndex = oldSelectedTabIndex;
                this.newSelectedTabIndex = newSelectedTabIndex;
            }

            #endregion

            #region Override methods

            public override string ToString()
            {
                return "selected tabs indexes: old = " + this.oldSelectedTabIndex + ", new = " + this.newSelectedTabIndex;
            }

            #endregion
        }

        public delegate void SelectedTabChangingRequestedEventHandler(object sender, RCPTabControl.SelectedTabChangingRequestedEventArgs stcrEA);

        /// <summary>
        /// Lets SelectedTabChangingRequested handlers veto a switch by clearing AllowTransition
        /// before the change happens.
        /// </summary>
        public sealed class SelectedTabChangingRequestedEventArgs : EventArgs
        {
            #region Properties

            public ushort RequestedNewTabIndex
            {
                get
                {
                    return this.requestedNewTabIndex;
                }
            }

            public bool AllowTransition
            {
                get
                {
                    return this.allowTransition;
                }
                set
                {
                    this.allowTransition = value;
                }
            }

            #endregion

            #region Members

            private ushort requestedNewTabIndex;
            private bool allowTransition;

            #endregion

            #region Ctors

            /// <summary>
            /// AllowTransition starts true, so a switch goes ahead unless some handler sets it to
            /// false; with several handlers sharing one instance, the last value written decides.
            /// </summary>
            public SelectedTabChangingRequestedEventArgs(ushort requestedNewTabIndex)
            {
                this.requestedNewTabIndex = requestedNewTabIndex;
                this.allowTransition = true;
            }

            #endregion

            #region Override methods

            public override string ToString()
            {
                return "requested new tab index = " + this.requestedNewTabIndex + ": " + "transition =" + (this.allowTransition ? "" : "not ") + "allowed";
            }

            #endregion
        }

        /// <summary>
        /// Thrown by the SelectedTabIndex setter for an index at or beyond the tab count, carrying
        /// that index and the count at the time.
        /// </summary>
        public class InvalidTabIndexException : Exception
        {
            #region Properties

            public ushort InvalidIndex
            {
                get
                {
                    return this.invalidIndex;
                }
            }

            public ushort CurrentTabsCount
            {
                get
                {
                    return this.currentTabsCount;
                }
            }

            #endregion

            #region Members

            private ushort invalidIndex;
            private ushort currentTabsCount;

            #endregion

            #region Ctors

            public InvalidTabIndexException(ushort invalidIndex, ushort currentTabsCount)
            {
                this.invalidIndex = invalidIndex;
                this.currentTabsCount = currentTabsCount;
            }

            #endregion

            #region Override methods

            public override string ToString()
            {
                string str = "invlaid index = " + this.invalidIndex;
                string str2 = "current tabs count = " + this.currentTabsCount;
                return str + ", " + str2;
            }

            #endregion
        }
        #endregion

        #region Members

        /// <summary>
        /// Tab count; the constructor's CreateMyComponents builds this many header and page pairs,
        /// and the TabsCount setter keeps it equal to both list counts.
        /// </summary>
        private ushort tabsCount = 3;
        /// <summary>
        /// Index of the selected tab, or -1 when none is. It also marks the one header that
        /// SelectPage has enlarged, which it shrinks back on the next switch.
        /// </summary>
        private int currentlySelectedTabIndex;
        private RCPTabControl.TabOrientation tabOrientation;
        private RCPTabControl.TabHeaderType tabHeaderType;
        /// <summary>
        /// Header thickness across the strip: the width of vertical headers, the height of
        /// horizontal ones, and part of the page offset.
        /// </summary>
        private int tabHeadersHeight;
        /// <summary>
        /// Header size along the strip. InitializeGUI may shrink it so every header fits, and the
        /// reduced value then persists.
        /// </summary>
        private int tabHeadersLength;
        private Color selectedTabPrimaryBackColor;
        private Color selectedTabSecondaryBackColor;
        private Color unselectedTabPrimaryBackColor;
        private Color unselectedTabSecondaryBackColor;
        /// <summary>
        /// Headers and pages share index positions: entry i of each list belongs to tab i, and
        /// header i is also named i for click lookup.
        /// </summary>
        private List<RCPTabControl.HeaderRoundedCornersPanel> rcpTabHeadersList;
        private List<RoundedCornersPanel> rcpTabPagesList;
        private SelectedTabChangingRequestedEventHandler selectedTabChangingRequested;
        private SelectedTabChangedEventHandler selectedTabChanged;
        private IContainer components;
        private const int PIXEL_BOUND = 3;
        private const ushort TabsCountDefaultValue = 3;
        private const ushort rcpCurvature = 10;
        /// <summary>
        /// Set by the static constructor before any instance exists; its Width seeds
        /// tabHeadersLength and its Height seeds tabHeadersHeight.
        /// </summary>
        private static Size TabHeadersDefaultSize;

        #endregion

        #region Properties

        /// <summary>
        /// Rebuilds the layout only when the value actually changes.
        /// </summary>
        [DefaultValue(typeof(RCPTabControl.TabOrientation), "Vertical"), Description("Orientamento del tab control."), Category("Appearance")]
        public RCPTabControl.TabOrientation Orientation
        {
            get
            {
                return this.tabOrientation;
            }
            set
            {
                if (value != this.tabOrientation)
                {
                    this.tabOrientation = value;
                    this.InitializeGUI();
                }
            }
        }

        /// <summary>
        /// Rebuilds even when the value is unchanged, resetting the selection to tab 0.
        /// </summary>
        [DefaultValue(typeof(RCPTabControl.TabHeaderType), "Text"), Description("Se l'header di ciascun tab è identificato da un'immagine"), Category("Appearance")]
        public RCPTabControl.TabHeaderType HeaderType
        {
            get
            {
                return this.tabHeaderType;
            }
            set
            {
                this.tabHeaderType = value;
                this.InitializeGUI();
            }
        }

        /// <summary>
        /// Values of zero or less are ignored and leave the layout untouched.
        /// </summary>
        [DefaultValue(typeof(int), "70"), Description("Altezza dell'header del Tab Control"), Category("Appearance")]
        public int HeaderHeight
        {
            get
            {
                return this.tabHeadersHeight;
            }
            set
            {
                if (value > 0)
                {
                    this.tabHeadersHeight = value;
                    this.InitializeGUI();
                }
            }
        }

        /// <summary>
        /// Values of zero or less are ignored; a larger value may still be cut down by
        /// InitializeGUI so all headers fit in the control.
        /// </summary>
        [DefaultValue(typeof(int), "90"), Description("Larghezza dell'header del tab control"), Category("Appearance")]
        public int HeaderWidth
        {
            get
            {
                return this.tabHeadersLength;
            }
            set
            {
                if (value > 0)
                {
                    this.tabHeadersLength = value;
                    this.InitializeGUI();
                }
            }
        }

        /// <summary>
        /// Each of the four colour setters rebuilds the whole layout, so changing any colour also
        /// resets the selection to tab 0.
        /// </summary>
        [DefaultValue(typeof(Color), "Color.Gray"), Description("Colore primario tab attivo"), Category("Appearance")]
        public Color PrimaryActiveColor
        {
            get
            {
                return this.selectedTabPrimaryBackColor;
            }
            set
            {
                this.selectedTabPrimaryBackColor = value;
                this.InitializeGUI();
            }
        }

        [DefaultValue(typeof(Color), "Color.Gray"), Description("Colore secondario tab attivo"), Category("Appearance")]
        public Color SecondaryActiveColor
        {
            get
            {
                return this.selectedTabSecondaryBackColor;
            }
            set
            {
                this.selectedTabSecondaryBackColor = value;
                this.InitializeGUI();
            }
        }

        [DefaultValue(typeof(Color), "Color.Black"), Description("Colore primario tab inattivo"), Category("Appearance")]
        public Color PrimaryInactiveColor
        {
            get
            {
                return this.unselectedTabPrimaryBackColor;
            }
            set
            {
                this.unselectedTabPrimaryBackColor = value;
                this.InitializeGUI();
            }
        }

        [DefaultValue(typeof(Color), "Color.Black"), Description("Colore Secondario Tab Inattivo"), Category("Appearance")]
        public Color SecondaryInactiveColor
        {
            get
            {
                return this.unselectedTabSecondaryBackColor;
            }
            set
            {
                this.unselectedTabSecondaryBackColor = value;
                this.InitializeGUI();
            }
        }

        /// <summary>
        /// Adds or removes tabs at the end until both lists match the new count, then rebuilds.
        /// Example: 3 to 5 adds tabs 3 and 4; 5 to 2 removes tabs 4, 3 and 2. An equal value does
        /// nothing.
        /// </summary>
        [DefaultValue(typeof(int), "3"), Description("Numero dei tab"), Category("Appearance")]
        public ushort TabsCount
        {
            get
            {
                return this.tabsCount;
            }
            set
            {
                if (value > tabsCount)
                {
                    while (rcpTabPagesList.Count != (int)value)
                    {
                        this.AddEmptyPageAndItsHeader();
                    }
                    tabsCount = value;
                    InitializeGUI();
                    return;
                }
                if (value < tabsCount)
                {
                    while (rcpTabPagesList.Count != (int)value)
                    {
                        this.RemoveLastPage();
                    }
                    tabsCount = value;
                    InitializeGUI();
                }
            }
        }

        /// <summary>
        /// Unlike a header click, setting this raises neither selection event and asks no handler
        /// for permission.
        /// </summary>
        [DefaultValue(typeof(int), "0"), Description("Indice del tab selezionato"), Category("Appearance")]
        public int SelectedTabIndex
        {
            get
            {
                return this.currentlySelectedTabIndex;
            }
            set
            {
                if (value >= (int)tabsCount)
                {
                    throw new RCPTabControl.InvalidTabIndexException((ushort)value, tabsCount);
                }
                if (value != this.currentlySelectedTabIndex)
                {
                    this.SelectPage(value);
                }
            }
        }

        /// <summary>
        /// Requires a current selection, since the index is -1 only when there are no pages.
        /// </summary>
        public Panel SelectedTabPanel
        {
            get
            {
                return this.rcpTabPagesList[this.currentlySelectedTabIndex];
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised before a click switches tabs; handlers may set AllowTransition to false to block
        /// the switch.
        /// </summary>
        [Description("Registrandovisi, permette di conoscere quando l'utente richiede il cambiamento di tab selezionato (prima che questo avvenga, ed eventualmente di impedirlo).")]
        public event RCPTabControl.SelectedTabChangingRequestedEventHandler SelectedTabChangingRequested
        {
            add
            {
                this.selectedTabChangingRequested = (RCPTabControl.SelectedTabChangingRequestedEventHandler)Delegate.Combine(this.selectedTabChangingRequested, value);
            }
            remove
            {
                this.selectedTabChangingRequested = (RCPTabControl.SelectedTabChangingRequestedEventHandler)Delegate.Remove(this.selectedTabChangingRequested, value);
            }
        }

        /// <summary>
        /// Raised after a click has switched tabs; selecting through SelectedTabIndex does not
        /// raise it.
        /// </summary>
        [Description("Registrandovisi, permette di conoscere quando cambia il tab selezionato.")]
        public event RCPTabControl.SelectedTabChangedEventHandler SelectedTabChanged
        {
            add
            {
                this.selectedTabChanged = (RCPTabControl.SelectedTabChangedEventHandler)Delegate.Combine(this.selectedTabChanged, value);
            }
            remove
            {
                this.selectedTabChanged = (RCPTabControl.SelectedTabChangedEventHandler)Delegate.Remove(this.selectedTabChanged, value);
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns an empty string for an index outside the header list rather than throwing.
        /// </summary>
        public string GetHeaderText(int pageIndex)
        {
            string text = "";
            if (pageIndex >= 0 && pageIndex < this.rcpTabHeadersList.Count)
            {
                text = this.rcpTabHeadersList[pageIndex].Text;
            }
            return text;
        }

        /// <summary>
        /// Out-of-range indexes are silently ignored.
        /// </summary>
        public void SetHeaderText(int pageIndex, string text)
        {
            if (pageIndex >= 0 && pageIndex < this.rcpTabHeadersList.Count)
            {
                this.rcpTabHeadersList[pageIndex].Text = text;
                this.rcpTabHeadersList[pageIndex].Invalidate();
            }
        }

        /// <summary>
        /// Returns null for an index outside the header list.
        /// </summary>
        public Image GetHeaderImage(int pageIndex)
        {
            Image result = null;
            if (pageIndex >= 0 && pageIndex < this.rcpTabHeadersList.Count)
            {
                result = this.rcpTabHeadersList[pageIndex].Image.Image;
            }
            return result;
        }

        /// <summary>
        /// Fits the image within the header box and centres it. Header width and height swap
        /// between orientations in the same way as in InitializeGUI.
        /// </summary>
        public void SetHeaderImage(ushort pageIndex, Image img)
        {
            int height = (this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? this.tabHeadersLength : this.tabHeadersHeight;
            int width = (this.tabOrientation == RCPTabControl.TabOrientation.Orizontal) ? this.tabHeadersLength : this.tabHeadersHeight;
            if (pageIndex >= 0 && pageIndex < this.rcpTabHeadersList.Count)
            {
                this.rcpTabHeadersList[pageIndex].Image.ImageSize = new Size(width, height);
                this.rcpTabHeadersList[pageIndex].Image.Image = img;
                // The fitted size comes from ImageUtilities; the image is centred using the spare
                // space. Example: a 70x90 box and a fitted 70x60 size give a location of (0, 15).
                Size resizedSizeToFixMaxSize = ImageUtilities.GetResizedSizeToFixMaxSize(img.Size, new Size(width, height));
                int x = (width - resizedSizeToFixMaxSize.Width) / 2;
                int y = (height - resizedSizeToFixMaxSize.Height) / 2;
                this.rcpTabHeadersList[pageIndex].Image.ImageSize = resizedSizeToFixMaxSize;
                // The selected header is drawn enlarged and moved back by 3 pixels, so its image
                // is moved forward by 3 pixels to match SelectPage; (0, 15) becomes (3, 18).
                if ((int)pageIndex == this.currentlySelectedTabIndex)
                {
                    this.rcpTabHeadersList[pageIndex].Image.ImageLocation = new Point(x + 3, y + 3);
                    return;
                }
                this.rcpTabHeadersList[pageIndex].Image.ImageLocation = new Point(x, y);
            }
        }

        /// <summary>
        /// Only header visibility changes; the page and the selection stay as they are. The next
        /// InitializeGUI makes every header visible again.
        /// </summary>
        public void SetTabPageVisible(int pageIndex)
        {
            if (pageIndex >= 0 && pageIndex < this.rcpTabHeadersList.Count)
            {
                this.rcpTabHeadersList[pageIndex].Visible = true;
                this.rcpTabHeadersList[pageIndex].Invalidate();
            }
        }

        /// <summary>
        /// Hides only the header, so a hidden tab can still be selected through SelectedTabIndex;
        /// any later rebuild shows the header again.
        /// </summary>
        public void SetTabPageInvisible(int pageIndex)
        {
            if (pageIndex >= 0 && pageIndex < this.rcpTabHeadersList.Count)
            {
                this.rcpTabHeadersList[pageIndex].Visible = false;
                this.rcpTabHeadersList[pageIndex].Invalidate();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Sets a default 697x461 size before the first InitializeGUI, which reads the control's
        /// height and width for its layout; double buffering cuts flicker from the many nested
        /// panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            base.Name = "RCPTabControl";
            base.Size = new Size(697, 461);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Builds tabsCount empty pairs; the constructor calls it after both lists exist and before
        /// InitializeGUI.
        /// </summary>
        private void CreateMyComponents()
        {
            for (int i = 0; i < (int)tabsCount; i++)
            {
                this.AddEmptyPageAndItsHeader();
            }
        }

        /// <summary>
        /// Recomputes header and page geometry, colours and visibility for all tabs, then selects
        /// tab 0. Clearing the selection first is needed because header sizes are reset here, so
        /// SelectPage must not shrink a header that is no longer enlarged.
        /// </summary>
        private void InitializeGUI()
        {
            this.currentlySelectedTabIndex = -1;
            // Each header takes 3 pixels of margin on both sides. Example: vertical, length 90, 6
            // tabs in a 461-pixel height: 96*6 = 576 is over 461, so the length becomes 461/6 - 6
            // = 70.
            int slotLength = 3 + this.tabHeadersLength + 3;
            if (this.tabOrientation == RCPTabControl.TabOrientation.Vertical && slotLength * (int)tabsCount > base.Height)
            {
                int slotSize = base.Height / (int)tabsCount;
                this.tabHeadersLength = slotSize - 6;
            }
            if (this.tabOrientation != RCPTabControl.TabOrientation.Vertical && slotLength * (int)tabsCount > base.Width)
            {
                int slotSize = base.Width / (int)tabsCount;
                this.tabHeadersLength = slotSize - 6;
            }
            // Headers start at (6, 6) and advance by the header size plus 6 along the strip;
            // vertical headers of length 90 sit at y = 6, 102, 198.
            int headerIndex = 0;
            int headerX = 6;
            int headerY = 6;
            foreach (HeaderRoundedCornersPanel header in this.rcpTabHeadersList)
            {
                header.Type = this.tabHeaderType;
                // Vertical headers are tabHeadersLength tall and tabHeadersHeight wide; horizontal
                // ones are the other way round.
                header.Height = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? this.tabHeadersLength : this.tabHeadersHeight);
                header.Width = ((this.tabOrientation == RCPTabControl.TabOrientation.Orizontal) ? this.tabHeadersLength : this.tabHeadersHeight);
                header.RoundedCornerRadiusOfCurvature = 10;
                // The corner mask value differs by orientation, and pages get a different value
                // again below.
                header.RoundedCorners = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? (RoundedCornersPanel.RoundedCornersMask)5 : (RoundedCornersPanel.RoundedCornersMask)3);
                header.Background.Color1 = this.unselectedTabPrimaryBackColor;
                header.Background.Color2 = this.unselectedTabSecondaryBackColor;
                header.Visible = true;
                // The image box is reset to the whole header; SetHeaderImage then refits any
                // existing image, with no selection offset since the selection is -1 at this
                // point.
                header.Image.ImageLocation = new Point(0, 0);
                header.Image.ImageSize = new Size(header.Width, header.Height);
                if (header.Image.Image != null)
                {
                    this.SetHeaderImage((ushort)headerIndex, header.Image.Image);
                }
                header.Location = new Point(headerX, headerY);
                base.Controls.Add(header);
                // Only the coordinate along the strip advances; the other stays at 6.
                headerX = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? headerX : (headerX + 6 + header.Width));
                headerY = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? (headerY + 6 + header.Height) : headerY);
                headerIndex++;
            }
            int pageX = 3;
            int pageY = 3;
            // Pages all sit at one spot, beside the header strip, and fill the rest of the
            // control. Example: vertical, thickness 70, control 697x461 gives a page at (79, 3),
            // 615x455.
            foreach (RoundedCornersPanel page in this.rcpTabPagesList)
            {
                pageX = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? (9 + this.tabHeadersHeight) : pageX);
                pageY = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? pageY : (9 + this.tabHeadersHeight));
                page.Location = new Point(pageX, pageY);
                // Size is taken from the control's current size, and the anchors then keep the
                // page stretched as the control resizes.
                page.Height = base.Height - pageY - 3;
                page.Width = base.Width - pageX - 3;
                page.RoundedCornerRadiusOfCurvature = 10;
                page.RoundedCorners = ((this.tabOrientation == RCPTabControl.TabOrientation.Vertical) ? ((RoundedCornersPanel.RoundedCornersMask)10) : ((RoundedCornersPanel.RoundedCornersMask)12));
                page.Anchor = (AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top);
                page.Background.Color1 = this.selectedTabPrimaryBackColor;
                page.Background.Color2 = this.selectedTabSecondaryBackColor;
                // All pages start hidden; SelectPage(0) below shows the first one.
                page.Visible = false;
                base.Controls.Add(page);
            }
            // With no tabs nothing is selected and the index stays -1.
            if (this.rcpTabPagesList.Count > 0)
            {
                this.SelectPage(0);
            }
        }

        /// <summary>
        /// The tab index is read back from the header's Name, which AddEmptyPageAndItsHeader sets
        /// to its list position. Order: veto check, switch, then the changed event with the old
        /// index.
        /// </summary>
        private void header_MouseDown(object sender, MouseEventArgs e)
        {
            int num = int.Parse(((Control)sender).Name);
            if (num != this.currentlySelectedTabIndex && this.NotifySelectedTabChangingRequestedIfNeeded((ushort)num))
            {
                int oldIndex = this.currentlySelectedTabIndex;
                this.SelectPage(num);
                if (this.selectedTabChanged != null)
                {
                    RCPTabControl.SelectedTabChangedEventArgs stcEA = new RCPTabControl.SelectedTabChangedEventArgs((ushort)oldIndex, (ushort)num);
                    this.selectedTabChanged(this, stcEA);
                }
            }
        }

        private bool NotifySelectedTabChangingRequestedIfNeeded(ushort requestedNewTabIndex)
        {
            RCPTabControl.SelectedTabChangingRequestedEventArgs stcrEA = new RCPTabControl.SelectedTabChangingRequestedEventArgs(requestedNewTabIndex);
            if (this.selectedTabChangingRequested != null)
            {
                this.selectedTabChangingRequested(this, stcrEA);
            }
            return stcrEA.AllowTransition;
        }

        /// <summary>
        /// Removes the last page and the last header together, so the two lists stay the same
        /// length and index-aligned; it removes each from the control's children and disposes it.
        /// </summary>
        private void RemoveLastPage()
        {
            RoundedCornersPanel roundedCornersPanel = this.rcpTabPagesList[this.rcpTabPagesList.Count - 1];
            this.rcpTabPagesList.Remove(roundedCornersPanel);
            base.Controls.Remove(roundedCornersPanel);
            roundedCornersPanel.Dispose();
            roundedCornersPanel = null;
            RCPTabControl.HeaderRoundedCornersPanel headerRoundedCornersPanel = this.rcpTabHeadersList[this.rcpTabHeadersList.Count - 1];
            this.rcpTabHeadersList.Remove(headerRoundedCornersPanel);
            base.Controls.Remove(headerRoundedCornersPanel);
            headerRoundedCornersPanel.Dispose();
            headerRoundedCornersPanel = null;
        }

        /// <summary>
        /// The new pair's index is the current list count, used both for the header's default label
        /// and for its Name, which header_MouseDown parses. Removing only from the end keeps these
        /// names equal to list positions.
        /// </summary>
        private void AddEmptyPageAndItsHeader()
        {
            RoundedCornersPanel roundedCornersPanel = new RoundedCornersPanel();
            RCPTabControl.HeaderRoundedCornersPanel headerRoundedCornersPanel = new RCPTabControl.HeaderRoundedCornersPanel(this.rcpTabPagesList.Count);
            headerRoundedCornersPanel.Name = this.rcpTabPagesList.Count.ToString();
            headerRoundedCornersPanel.MouseDown += new MouseEventHandler(this.header_MouseDown);
            roundedCornersPanel.AccessibleRole = AccessibleRole.PageTab;
            roundedCornersPanel.AllowDrop = true;
            roundedCornersPanel.Enabled = true;
            roundedCornersPanel.IsAccessible = true;
            this.rcpTabPagesList.Add(roundedCornersPanel);
            this.rcpTabHeadersList.Add(headerRoundedCornersPanel);
        }

        /// <summary>
        /// Shows the new page, hides the old one, and enlarges the new header while shrinking the
        /// old. Selecting the current index does nothing, which keeps a header from growing twice.
        /// </summary>
        private void SelectPage(int tabToBeSelectedIndex)
        {
            if (tabToBeSelectedIndex == this.currentlySelectedTabIndex)
            {
                return;
            }
            this.rcpTabPagesList[tabToBeSelectedIndex].Visible = true;
            if (this.currentlySelectedTabIndex != -1)
            {
                this.rcpTabPagesList[this.currentlySelectedTabIndex].Visible = false;
            }
            RCPTabControl.HeaderRoundedCornersPanel headerRoundedCornersPanel = this.rcpTabHeadersList[tabToBeSelectedIndex];
            headerRoundedCornersPanel.Background.Color1 = this.selectedTabPrimaryBackColor;
            headerRoundedCornersPanel.Background.Color2 = this.selectedTabSecondaryBackColor;
            int height = headerRoundedCornersPanel.Size.Height;
            int width = headerRoundedCornersPanel.Size.Width;
            // Grows by 7 in each direction and moves back by 3, so the header sticks out 3 pixels
            // before and 4 after its slot. Example: vertical at x = 6, width 70 becomes x = 3,
            // width 77, ending at 80, one pixel over the page edge at 79.
            headerRoundedCornersPanel.Size = new Size(width + 6 + 1, height + 6 + 1);
            int x = headerRoundedCornersPanel.Location.X;
            int y = headerRoundedCornersPanel.Location.Y;
            headerRoundedCornersPanel.Location = new Point(x - 3, y - 3);
            x = headerRoundedCornersPanel.Image.ImageLocation.X;
            y = headerRoundedCornersPanel.Image.ImageLocation.Y;
            // The image moves forward by 3 pixels so it keeps its place on screen while the header
            // moves back.
            headerRoundedCornersPanel.Image.ImageLocation = new Point(x + 3, y + 3);
            // Undoes exactly the growth and shift applied when this header was selected; skipped
            // when -1, since no header is enlarged then.
            if (this.currentlySelectedTabIndex != -1)
            {
                RCPTabControl.HeaderRoundedCornersPanel headerRoundedCornersPanel2 = this.rcpTabHeadersList[this.currentlySelectedTabIndex];
                headerRoundedCornersPanel2.Background.Color1 = this.unselectedTabPrimaryBackColor;
                headerRoundedCornersPanel2.Background.Color2 = this.unselectedTabSecondaryBackColor;
                height = headerRoundedCornersPanel2.Size.Height;
                width = headerRoundedCornersPanel2.Size.Width;
                headerRoundedCornersPanel2.Size = new Size(width - 6 - 1, height - 6 - 1);
                x = headerRoundedCornersPanel2.Location.X;
                y = headerRoundedCornersPanel2.Location.Y;
                headerRoundedCornersPanel2.Location = new Point(x + 3, y + 3);
                x = headerRoundedCornersPanel2.Image.ImageLocation.X;
                y = headerRoundedCornersPanel2.Image.ImageLocation.Y;
                headerRoundedCornersPanel2.Image.ImageLocation = new Point(x - 3, y - 3);
            }
            // Updated last, because the steps above still need the old index.
            this.currentlySelectedTabIndex = tabToBeSelectedIndex;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Ctors

        /// <summary>
        /// The fields must be set before InitializeComponent and the build and layout calls, since
        /// InitializeGUI reads the sizes, colours and both lists.
        /// </summary>
        public RCPTabControl()
        {
            this.tabOrientation = RCPTabControl.TabOrientation.Vertical;
            this.currentlySelectedTabIndex = -1;
            this.tabHeaderType = RCPTabControl.TabHeaderType.Text;
            this.tabHeadersHeight = RCPTabControl.TabHeadersDefaultSize.Height;
            this.tabHeadersLength = RCPTabControl.TabHeadersDefaultSize.Width;
            this.selectedTabPrimaryBackColor = Color.Gray;
            this.selectedTabSecondaryBackColor = Color.LightGray;
            this.unselectedTabPrimaryBackColor = Color.Black;
            this.unselectedTabSecondaryBackColor = Color.DarkGray;
            this.rcpTabHeadersList = new List<RCPTabControl.HeaderRoundedCornersPanel>();
            this.rcpTabPagesList = new List<RoundedCornersPanel>();
            this.InitializeComponent();
            this.CreateMyComponents();
            this.InitializeGUI();
        }

        /// <summary>
        /// Default header size: 90 along the strip and 70 across it.
        /// </summary>
        static RCPTabControl()
        {
            ushort num = 90;
            ushort num2 = 70;
            RCPTabControl.TabHeadersDefaultSize = new Size((int)num, (int)num2);
        }

        #endregion
    }
}
