using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Xml;
using ZXing;
using ZXing.Common;
using ZXing.Rendering;

// Label model: a prototype (XML file) of items laid out on a label, and the images of its items.

namespace RalneVo.CadLabel
{
	/// <summary>
	/// Label prototype: label size and unit, items (text, barcode, QR code, images) with their
	/// place, and the images drawn for them. Type 0 = nesting label, 1 = piece label (classic).
	/// </summary>
	public class ClassLabel
	{
		/// <summary>
		/// One item of the label: what it shows (IdInfo/IdName, Value), where (label units) and how.
		/// </summary>
		public sealed class ClassItemLabel
		{
			internal ClassLabel Owner;
			private int mIdInfo;
			private string mIdName = string.Empty;
			private string mTitle = string.Empty;
			private string mValue = string.Empty;
			private string mDefValue = string.Empty;
			private RotateFlipType_red mRotation = RotateFlipType_red.RotateNoneFlipNone;
			private CodeType mBcType = CodeType.Text;
			private string mFontName = "Arial";
			private float mFontSize = 10;
			private FontStyle mStyle = FontStyle.Regular;
			private Color mColore = Color.Black;
			private bool mBBorder;
			private PointF mItemLocation = PointF.Empty;
			private SizeF mItemSize = SizeF.Empty;
			private string mStFormatSpec = string.Empty;
			private string mStFormatCond = string.Empty;
			private string mStFormatItem = string.Empty;

			/// <summary>Kind of information shown (ITEM_LABEL, TYPE_LABEL_QTA or a work field id); 0 = fixed text.</summary>
			public int IdInfo { get { return mIdInfo; } set { mIdInfo = value; } }
			/// <summary>Name of the variable or field the item reads.</summary>
			public string IdName { get { return mIdName; } set { mIdName = value ?? string.Empty; } }
			public string Title { get { return mTitle; } set { mTitle = value ?? string.Empty; } }
			/// <summary>Current text of the item; set from DefValue on load.</summary>
			public string Value { get { return mValue; } set { mValue = value ?? string.Empty; } }
			public string DefValue { get { return mDefValue; } set { mDefValue = value ?? string.Empty; } }
			public RotateFlipType_red Rotation { get { return mRotation; } set { mRotation = value; } }
			public CodeType BcType { get { return mBcType; } set { mBcType = value; } }
			public string FontName { get { return mFontName; } set { mFontName = value ?? string.Empty; } }
			/// <summary>Font size in points.</summary>
			public float FontSize { get { return mFontSize; } set { mFontSize = value; } }
			public FontStyle Style { get { return mStyle; } set { mStyle = value; } }
			public Color Colore { get { return mColore; } set { mColore = value; } }
			/// <summary>A frame is drawn around the item.</summary>
			public bool BBorder { get { return mBBorder; } set { mBBorder = value; } }
			/// <summary>Top-left corner in label units.</summary>
			public PointF ItemLocation { get { return mItemLocation; } set { mItemLocation = value; } }
			/// <summary>Size in label units (before rotation).</summary>
			public SizeF ItemSize { get { return mItemSize; } set { mItemSize = value; } }
			/// <summary>Format part of the item's format text.</summary>
			public string StFormatSpec { get { return mStFormatSpec; } set { mStFormatSpec = value ?? string.Empty; } }
			/// <summary>Condition part of the item's format text.</summary>
			public string StFormatCond { get { return mStFormatCond; } set { mStFormatCond = value ?? string.Empty; } }
			/// <summary>Item part of the item's format text.</summary>
			public string StFormatItem { get { return mStFormatItem; } set { mStFormatItem = value ?? string.Empty; } }

			/// <summary>
			/// Whole format text: format, condition and item parts joined by ';' (empty parts at the
			/// end left out). Setting it splits it the same way.
			/// </summary>
			public string StFormat
			{
				get { return (mStFormatSpec + FORMAT_SEP + mStFormatCond + FORMAT_SEP + mStFormatItem).TrimEnd(FORMAT_SEP); }
				set
				{
					string[] parts = (value ?? string.Empty).Split(new char[] { FORMAT_SEP }, 3);
					mStFormatSpec = parts[0];
					mStFormatCond = parts.Length > 1 ? parts[1] : string.Empty;
					mStFormatItem = parts.Length > 2 ? parts[2] : string.Empty;
				}
			}

			public Point ItemLocationPixel
			{
				get
				{
					float f = PixelFactor(Owner);
					return new Point((int)Math.Round(mItemLocation.X * f), (int)Math.Round(mItemLocation.Y * f));
				}
			}

			public Size ItemSizePixel { get { return PixelSize(Owner, mItemSize); } }

			/// <summary>Copies every setting of another item (also the label it belongs to).</summary>
			public void Initialize(ClassItemLabel src)
			{
				if (src == null)
					return;
				Owner = src.Owner;
				mIdInfo = src.mIdInfo;
				mIdName = src.mIdName;
				mTitle = src.mTitle;
				mValue = src.mValue;
				mDefValue = src.mDefValue;
				mRotation = src.mRotation;
				mBcType = src.mBcType;
				mFontName = src.mFontName;
				mFontSize = src.mFontSize;
				mStyle = src.mStyle;
				mColore = src.mColore;
				mBBorder = src.mBBorder;
				mItemLocation = src.mItemLocation;
				mItemSize = src.mItemSize;
				mStFormatSpec = src.mStFormatSpec;
				mStFormatCond = src.mStFormatCond;
				mStFormatItem = src.mStFormatItem;
			}

			/// <summary>
			/// Mends what can be mended: a place left of or above the label goes to its edge, an
			/// item reaching past the label is cut at its edge, a missing font or colour gets the
			/// default.
			/// </summary>
			public void Validate()
			{
				float x = Math.Max(0, mItemLocation.X);
				float y = Math.Max(0, mItemLocation.Y);
				float w = mItemSize.Width;
				float h = mItemSize.Height;
				if (Owner != null && Owner.LabelSize.Width > 0 && Owner.LabelSize.Height > 0)
				{
					w = Math.Min(w, Owner.LabelSize.Width - x);
					h = Math.Min(h, Owner.LabelSize.Height - y);
				}
				mItemLocation = new PointF(x, y);
				mItemSize = new SizeF(w, h);
				if (string.IsNullOrEmpty(mFontName))
					mFontName = "Arial";
				if (mFontSize <= 0)
					mFontSize = 10;
				if (mColore.IsEmpty)
					mColore = Color.Black;
			}

			/// <summary>The item has an area and something to show (an information id, a title or a text).</summary>
			public bool IsValid()
			{
				return mItemSize.Width > 0 && mItemSize.Height > 0 &&
					(mIdInfo > 0 || !string.IsNullOrEmpty(mTitle) || !string.IsNullOrEmpty(mDefValue));
			}
		}

		private const char FORMAT_SEP = ';';
		private const string XML_ROOT = "CadLabel";
		private const string XML_ITEM = "Item";
		private const int SCREEN_DPI = 96;

		private readonly short mType;
		private readonly List<ClassItemLabel> mItems = new List<ClassItemLabel>();
		private string mModelXML = string.Empty;
		private string mModelImage = string.Empty;
		private GraphicsUnit mLabelUnit = GraphicsUnit.Millimeter;
		private SizeF mLabelSize = SizeF.Empty;
		private bool mLabelRtl;
		private bool mFontAdjust;
		private int mSetDPI;

		public ClassLabel() : this(0) { }

		public ClassLabel(short type)
		{
			mType = type;
		}

		public int Count { get { return mItems.Count; } }

		public ClassItemLabel this[int index] { get { return mItems[index]; } }

		/// <summary>Prototype file (XML) the label was loaded from and is stored to.</summary>
		public string ModelXML { get { return mModelXML; } set { mModelXML = value ?? string.Empty; } }
		/// <summary>Background picture of the label (file).</summary>
		public string ModelImage { get { return mModelImage; } set { mModelImage = value ?? string.Empty; } }
		public GraphicsUnit LabelUnit { get { return mLabelUnit; } set { mLabelUnit = value; } }
		/// <summary>Label size in LabelUnit.</summary>
		public SizeF LabelSize { get { return mLabelSize; } set { mLabelSize = value; } }
		/// <summary>Right-to-left layout: items are mirrored on the label.</summary>
		public bool LabelRtl { get { return mLabelRtl; } set { mLabelRtl = value; } }
		/// <summary>Text too large for its item is drawn with a smaller font.</summary>
		public bool FontAdjust { get { return mFontAdjust; } set { mFontAdjust = value; } }
		/// <summary>Resolution of the label images; 0 or less = screen resolution.</summary>
		public int SetDPI { get { return mSetDPI; } set { mSetDPI = value; } }
		/// <summary>Extension of the label image files.</summary>
		public string ExtensionImage { get { return ".bmp"; } }

		public Size LabelSizePixel { get { return PixelSize(this, mLabelSize); } }

		/// <summary>Place of an item mirrored on the label (right-to-left layout).</summary>
		public Point ItemLocationPixelRtl(int index)
		{
			ClassItemLabel item = mItems[index];
			Point pt = item.ItemLocationPixel;
			pt.X = LabelSizePixel.Width - pt.X - item.ItemSizePixel.Width;
			return pt;
		}

		/// <summary>Adds a copy of the item.</summary>
		public void Add(ClassItemLabel item)
		{
			if (item == null)
				return;
			ClassItemLabel copy = new ClassItemLabel();
			copy.Initialize(item);
			copy.Owner = this;
			mItems.Add(copy);
		}

		public void RemoveAllItem()
		{
			mItems.Clear();
		}

		/// <summary>A label with a size and at least one item.</summary>
		public bool IsValid()
		{
			return mLabelSize.Width > 0 && mLabelSize.Height > 0 && mItems.Count > 0;
		}

		/// <summary>The id is one of the label's own items (ITEM_LABEL or TYPE_LABEL_QTA).</summary>
		public bool IsItemKnow(int idInfo)
		{
			return Enum.IsDefined(typeof(ITEM_LABEL), idInfo) || Enum.IsDefined(typeof(TYPE_LABEL_QTA), idInfo);
		}

		public bool WriteValue(int index, string value)
		{
			if (index < 0 || index >= mItems.Count)
				return false;
			mItems[index].Value = value;
			return true;
		}

		/// <summary>
		/// Sets the prototype and picture files and loads the prototype when the file exists; a
		/// missing or empty name leaves an empty label (to be stored later under that name).
		/// </summary>
		public bool Initialize(string stModelXML, string stModelImage)
		{
			ModelXML = stModelXML;
			ModelImage = stModelImage;
			mItems.Clear();
			if (string.IsNullOrEmpty(mModelXML) || !File.Exists(mModelXML))
				return false;
			XmlElement root = ReadRoot(mModelXML);
			if (root == null)
				return false;
			mLabelUnit = ReadEnum(root, "Unit", GraphicsUnit.Millimeter);
			mLabelSize = new SizeF(ReadFloat(root, "Width"), ReadFloat(root, "Height"));
			mLabelRtl = ReadBool(root, "Rtl");
			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement el = node as XmlElement;
				if (el == null || el.Name != XML_ITEM)
					continue;
				ClassItemLabel item = new ClassItemLabel();
				item.Owner = this;
				item.IdInfo = (int)ReadFloat(el, "IdInfo");
				item.IdName = el.GetAttribute("IdName");
				item.Title = el.GetAttribute("Title");
				item.DefValue = el.GetAttribute("DefValue");
				item.Value = item.DefValue;
				item.ItemLocation = new PointF(ReadFloat(el, "X"), ReadFloat(el, "Y"));
				item.ItemSize = new SizeF(ReadFloat(el, "Width"), ReadFloat(el, "Height"));
				item.Rotation = ReadEnum(el, "Rotation", RotateFlipType_red.RotateNoneFlipNone);
				item.BcType = ReadEnum(el, "BcType", CodeType.Text);
				if (el.HasAttribute("Font"))
					item.FontName = el.GetAttribute("Font");
				if (el.HasAttribute("FontSize"))
					item.FontSize = ReadFloat(el, "FontSize");
				item.Style = ReadEnum(el, "Style", FontStyle.Regular);
				if (el.HasAttribute("Color"))
					item.Colore = ColorTranslator.FromHtml(el.GetAttribute("Color"));
				item.BBorder = ReadBool(el, "Border");
				item.StFormatSpec = el.GetAttribute("Format");
				item.StFormatCond = el.GetAttribute("Cond");
				item.StFormatItem = el.GetAttribute("FormatItem");
				mItems.Add(item);
			}
			return true;
		}

		/// <summary>
		/// Kind of a prototype file: 0 = a label of this label's type, 1 = a label of another type,
		/// -1 = missing or no label.
		/// </summary>
		public short FileType(string stPath)
		{
			if (string.IsNullOrEmpty(stPath) || !File.Exists(stPath))
				return -1;
			XmlElement root = ReadRoot(stPath);
			if (root == null)
				return -1;
			return (short)(((int)ReadFloat(root, "Type") == mType) ? 0 : 1);
		}

		/// <summary>Writes the prototype to the file (ModelXML when no name is given).</summary>
		public bool FileStore(string stPath)
		{
			if (string.IsNullOrEmpty(stPath))
				stPath = mModelXML;
			if (string.IsNullOrEmpty(stPath))
				return false;
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement(XML_ROOT);
			doc.AppendChild(root);
			root.SetAttribute("Type", mType.ToString(CultureInfo.InvariantCulture));
			root.SetAttribute("Unit", mLabelUnit.ToString());
			root.SetAttribute("Width", mLabelSize.Width.ToString(CultureInfo.InvariantCulture));
			root.SetAttribute("Height", mLabelSize.Height.ToString(CultureInfo.InvariantCulture));
			root.SetAttribute("Rtl", mLabelRtl.ToString());
			foreach (ClassItemLabel item in mItems)
			{
				XmlElement el = doc.CreateElement(XML_ITEM);
				el.SetAttribute("IdInfo", item.IdInfo.ToString(CultureInfo.InvariantCulture));
				el.SetAttribute("IdName", item.IdName);
				el.SetAttribute("Title", item.Title);
				el.SetAttribute("DefValue", item.DefValue);
				el.SetAttribute("X", item.ItemLocation.X.ToString(CultureInfo.InvariantCulture));
				el.SetAttribute("Y", item.ItemLocation.Y.ToString(CultureInfo.InvariantCulture));
				el.SetAttribute("Width", item.ItemSize.Width.ToString(CultureInfo.InvariantCulture));
				el.SetAttribute("Height", item.ItemSize.Height.ToString(CultureInfo.InvariantCulture));
				el.SetAttribute("Rotation", item.Rotation.ToString());
				el.SetAttribute("BcType", item.BcType.ToString());
				el.SetAttribute("Font", item.FontName);
				el.SetAttribute("FontSize", item.FontSize.ToString(CultureInfo.InvariantCulture));
				el.SetAttribute("Style", item.Style.ToString());
				el.SetAttribute("Color", ColorTranslator.ToHtml(item.Colore));
				el.SetAttribute("Border", item.BBorder.ToString());
				el.SetAttribute("Format", item.StFormatSpec);
				el.SetAttribute("Cond", item.StFormatCond);
				el.SetAttribute("FormatItem", item.StFormatItem);
				root.AppendChild(el);
			}
			try
			{
				doc.Save(stPath);
			}
			catch (Exception)
			{
				return false;
			}
			mModelXML = stPath;
			return true;
		}

		#region item images

		public Image ImageFromText(int index, string stText, bool bDesign, Color clrText, ref string stError)
		{
			return ImageFromText(mItems[index], stText, bDesign, clrText, ref stError);
		}

		public Image ImageFromText(ClassItemLabel item, string stText, bool bDesign, ref string stError)
		{
			return ImageFromText(item, stText, bDesign, Color.Empty, ref stError);
		}

		public Image ImageFromBarcode(int index, string stText, bool bDesign, Color clrText, ref string stError)
		{
			return ImageFromBarcode(mItems[index], stText, bDesign, clrText, ref stError);
		}

		public Image ImageFromBarcode(ClassItemLabel item, string stText, bool bDesign, ref string stError)
		{
			return ImageFromBarcode(item, stText, bDesign, Color.Empty, ref stError);
		}

		/// <summary>
		/// QR code of the text, as large as the item's box allows (square), in the item's colour
		/// (clrText when given) and rotation.
		/// </summary>
		public Image ImageFromQRcode(int index, string stText, bool bDesign, Color clrText, ref string stError)
		{
			ClassItemLabel item = mItems[index];
			Size sz = ItemPixelSize(item, ref stError);
			if (sz.IsEmpty)
				return null;
			return QRcodeImage(stText, Math.Min(sz.Width, sz.Height), 0, ItemColor(item, clrText), item.Rotation, ref stError);
		}

		/// <summary>
		/// Text of an item: its font (smaller when FontAdjust and the text does not fit), colour
		/// (clrText when given), frame and rotation, on a clear background. In design mode an empty
		/// text shows the item's title in a dotted frame.
		/// </summary>
		private Image ImageFromText(ClassItemLabel item, string stText, bool bDesign, Color clrText, ref string stError)
		{
			Size sz = ItemPixelSize(item, ref stError);
			if (sz.IsEmpty)
				return null;
			if (bDesign && string.IsNullOrEmpty(stText))
				stText = item.Title;
			Bitmap bmp = new Bitmap(sz.Width, sz.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				TextDrawing.SetGraphicsHighQualityForTextRendering(g);
				g.Clear(Color.Transparent);
				Color clr = ItemColor(item, clrText);
				if (!string.IsNullOrEmpty(stText))
				{
					using (StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap))
					using (Brush br = new SolidBrush(clr))
					{
						fmt.LineAlignment = StringAlignment.Center;
						if (mLabelRtl)
							fmt.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
						float px = Math.Max(1f, item.FontSize * PixelDpi(this) / 72f);
						Font font = new Font(FontFamilyName(item), px, item.Style, GraphicsUnit.Pixel);
						while (mFontAdjust && px > 4f)
						{
							SizeF need = g.MeasureString(stText, font, PointF.Empty, fmt);
							if (need.Width <= sz.Width && need.Height <= sz.Height)
								break;
							font.Dispose();
							px *= 0.9f;
							font = new Font(FontFamilyName(item), px, item.Style, GraphicsUnit.Pixel);
						}
						g.DrawString(stText, font, br, new RectangleF(0, 0, sz.Width, sz.Height), fmt);
						font.Dispose();
					}
				}
				DrawFrame(g, item, sz, clr, bDesign);
			}
			bmp.RotateFlip((RotateFlipType)item.Rotation);
			return bmp;
		}

		/// <summary>Barcode of an item, its text below, in the item's box, colour and rotation.</summary>
		private Image ImageFromBarcode(ClassItemLabel item, string stText, bool bDesign, Color clrText, ref string stError)
		{
			if (item.BcType == CodeType.Text)
				return ImageFromText(item, stText, bDesign, clrText, ref stError);
			Size sz = ItemPixelSize(item, ref stError);
			if (sz.IsEmpty)
				return null;
			Color clr = ItemColor(item, clrText);
			float px = Math.Max(1f, item.FontSize * PixelDpi(this) / 72f);
			Bitmap bmp;
			using (Font font = new Font(FontFamilyName(item), px, item.Style, GraphicsUnit.Pixel))
			{
				bmp = DrawBarcode(item.BcType, sz, stText, true, LabelPositions.BottomCenter, clr, font, ref stError);
			}
			if (bmp == null)
				return null;
			using (Graphics g = Graphics.FromImage(bmp))
			{
				DrawFrame(g, item, sz, clr, bDesign);
			}
			bmp.RotateFlip((RotateFlipType)item.Rotation);
			return bmp;
		}

		/// <summary>Barcode image of the given size, with the text (when bShowText) at the given side.</summary>
		public static Image ImageFromBarcode(CodeType type, Size size, string stText, bool bShowText, LabelPositions position, RotateFlipType_red rotation, ref string stError)
		{
			Bitmap bmp;
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(8, size.Height / 8), FontStyle.Regular, GraphicsUnit.Pixel))
			{
				bmp = DrawBarcode(type, size, stText, bShowText, position, Color.Black, font, ref stError);
			}
			if (bmp != null)
				bmp.RotateFlip((RotateFlipType)rotation);
			return bmp;
		}

		/// <summary>QR code of the text; an empty size gives the code's own size.</summary>
		public static Image ImageFromQRcode(Size size, string stText, RotateFlipType_red rotation, ref string stError)
		{
			return QRcodeImage(stText, size.Width, size.Height, Color.Black, rotation, ref stError);
		}

		private static Image QRcodeImage(string stText, int width, int height, Color clrFore, RotateFlipType_red rotation, ref string stError)
		{
			ClassQRcode qr = new ClassQRcode();
			qr.ForeColor = clrFore;
			Image img = qr.Encode(stText ?? string.Empty, width, height);
			if (img == null)
			{
				stError = string.Join("; ", qr.Errors.ToArray());
				return null;
			}
			img.RotateFlip((RotateFlipType)rotation);
			return img;
		}

		private static Bitmap DrawBarcode(CodeType type, Size size, string stText, bool bShowText, LabelPositions position, Color clr, Font font, ref string stError)
		{
			if (size.Width < 1 || size.Height < 1)
			{
				stError = "size " + size.Width + "x" + size.Height;
				return null;
			}
			if (string.IsNullOrEmpty(stText))
			{
				stError = "empty text";
				return null;
			}
			int textHeight = bShowText ? (int)Math.Ceiling(font.GetHeight()) : 0;
			int barHeight = size.Height - textHeight;
			if (barHeight < 1)
			{
				stError = "size " + size.Width + "x" + size.Height;
				return null;
			}
			BarcodeWriter writer = new BarcodeWriter();
			writer.Format = ToFormat(type);
			writer.Options = new EncodingOptions { Width = size.Width, Height = barHeight, PureBarcode = true, Margin = 0 };
			writer.Renderer = new BitmapRenderer { Foreground = clr, Background = Color.White };
			Bitmap bars;
			try
			{
				bars = writer.Write(stText);
			}
			catch (Exception ex)
			{
				stError = ex.Message;
				return null;
			}
			Bitmap bmp = new Bitmap(size.Width, size.Height);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				// The bars are scaled without smoothing, so they keep sharp edges when ZXing made
				// them wider than asked.
				g.InterpolationMode = InterpolationMode.NearestNeighbor;
				g.PixelOffsetMode = PixelOffsetMode.Half;
				int barTop = (bShowText && position == LabelPositions.TopCenter) ? textHeight : 0;
				g.DrawImage(bars, new Rectangle(0, barTop, size.Width, barHeight));
				if (bShowText)
				{
					TextDrawing.SetGraphicsHighQualityForTextRendering(g);
					using (StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap))
					using (Brush br = new SolidBrush(clr))
					{
						fmt.Alignment = StringAlignment.Center;
						fmt.LineAlignment = StringAlignment.Center;
						int textTop = (position == LabelPositions.TopCenter) ? 0 : barHeight;
						g.DrawString(stText, font, br, new RectangleF(0, textTop, size.Width, textHeight), fmt);
					}
				}
			}
			bars.Dispose();
			return bmp;
		}

		private static BarcodeFormat ToFormat(CodeType type)
		{
			switch (type)
			{
				case CodeType.Code39: return BarcodeFormat.CODE_39;
				case CodeType.Code128: return BarcodeFormat.CODE_128;
				case CodeType.EAN13: return BarcodeFormat.EAN_13;
				case CodeType.EAN8: return BarcodeFormat.EAN_8;
				case CodeType.ITF: return BarcodeFormat.ITF;
				case CodeType.UPCA: return BarcodeFormat.UPC_A;
				default: return BarcodeFormat.CODABAR;
			}
		}

		private Size ItemPixelSize(ClassItemLabel item, ref string stError)
		{
			Size sz = PixelSize(this, item.ItemSize);
			if (sz.Width < 1 || sz.Height < 1)
			{
				stError = "size " + sz.Width + "x" + sz.Height;
				return Size.Empty;
			}
			return sz;
		}

		private static void DrawFrame(Graphics g, ClassItemLabel item, Size sz, Color clr, bool bDesign)
		{
			if (!item.BBorder && !bDesign)
				return;
			using (Pen pen = new Pen(clr))
			{
				if (!item.BBorder)
					pen.DashStyle = DashStyle.Dot;
				g.DrawRectangle(pen, 0, 0, sz.Width - 1, sz.Height - 1);
			}
		}

		private static Color ItemColor(ClassItemLabel item, Color clrText)
		{
			if (!clrText.IsEmpty)
				return clrText;
			return item.Colore.IsEmpty ? Color.Black : item.Colore;
		}

		private static string FontFamilyName(ClassItemLabel item)
		{
			return string.IsNullOrEmpty(item.FontName) ? "Arial" : item.FontName;
		}

		#endregion

		#region units and file helpers

		private static int PixelDpi(ClassLabel label)
		{
			return (label != null && label.mSetDPI > 0) ? label.mSetDPI : SCREEN_DPI;
		}

		/// <summary>Pixels per label unit at the label's resolution.</summary>
		private static float PixelFactor(ClassLabel label)
		{
			float dpi = PixelDpi(label);
			switch (label != null ? label.mLabelUnit : GraphicsUnit.Millimeter)
			{
				case GraphicsUnit.Millimeter: return dpi / 25.4f;
				case GraphicsUnit.Inch: return dpi;
				case GraphicsUnit.Point: return dpi / 72f;
				case GraphicsUnit.Document: return dpi / 300f;
				default: return 1f;
			}
		}

		/// <summary>A size in label units as pixels at the label's resolution.</summary>
		private static Size PixelSize(ClassLabel label, SizeF size)
		{
			float f = PixelFactor(label);
			return new Size((int)Math.Round(size.Width * f), (int)Math.Round(size.Height * f));
		}

		private static XmlElement ReadRoot(string stPath)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(stPath);
				XmlElement root = doc.DocumentElement;
				return (root != null && root.Name == XML_ROOT) ? root : null;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private static float ReadFloat(XmlElement el, string name)
		{
			float f;
			return float.TryParse(el.GetAttribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : 0f;
		}

		private static bool ReadBool(XmlElement el, string name)
		{
			bool b;
			return bool.TryParse(el.GetAttribute(name), out b) && b;
		}

		private static T ReadEnum<T>(XmlElement el, string name, T def) where T : struct
		{
			T v;
			return Enum.TryParse(el.GetAttribute(name), true, out v) ? v : def;
		}

		#endregion
	}
}
