using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using RalneVo.CadLabel;
using Xunit;
using ZXing;

namespace Suite.Tests.CadLabel
{
    /// <summary>063 RalneVo.CadLabel: label prototypes, their item images, QR codes and barcodes.</summary>
    public class CadLabelTests
    {
        static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "f2b_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A piece label (type 1) of 100 x 50 mm: a name text, a Code128 code turned 90° and a QR code.</summary>
        static string Prototype(string folder, int type = 1)
        {
            string path = Path.Combine(folder, "label.xml");
            File.WriteAllText(path,
                "<CadLabel Type=\"" + type + "\" Unit=\"Millimeter\" Width=\"100\" Height=\"50\" Rtl=\"False\">" +
                "<Item IdInfo=\"10001\" Title=\"LABname\" DefValue=\"piece\" X=\"5\" Y=\"5\" Width=\"40\" Height=\"10\" Font=\"Arial\" FontSize=\"12\" Style=\"Bold\" Color=\"#000080\" Border=\"True\" Format=\"F=__NOMEFILE__\" Cond=\"C=&lt;\" />" +
                "<Item IdInfo=\"10018\" IdName=\"door\" X=\"50\" Y=\"5\" Width=\"45\" Height=\"20\" BcType=\"Code128\" Rotation=\"Rotate90FlipNone\" />" +
                "<Item IdInfo=\"10033\" X=\"60\" Y=\"28\" Width=\"20\" Height=\"20\" />" +
                "</CadLabel>");
            return path;
        }

        static string Decode(Image img, BarcodeFormat format)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.PossibleFormats = new[] { format };
            reader.Options.TryHarder = true;
            Result r = reader.Decode((Bitmap)img);
            return r == null ? null : r.Text;
        }

        // ---- J2 label model: prototype load, layout, item images, store ----

        [Fact]
        public void APrototypeIsLoadedLaidOutDrawnEditedAndStored()
        {
            string folder = NewFolder();
            string path = Prototype(folder);
            ClassLabel label = new ClassLabel(1);
            Assert.Equal(0, label.FileType(path));
            Assert.True(label.Initialize(path, ""));
            label.SetDPI = 254;                               // 10 pixels a millimetre

            Assert.Equal(3, label.Count);
            Assert.True(label.IsValid());
            Assert.Equal(new Size(1000, 500), label.LabelSizePixel);
            Assert.Equal((int)ITEM_LABEL.i_lab_filename, label[0].IdInfo);
            Assert.Equal("piece", label[0].Value);
            Assert.Equal("F=__NOMEFILE__;C=<", label[0].StFormat);
            Assert.Equal(new Point(50, 50), label[0].ItemLocationPixel);
            Assert.Equal(new Size(400, 100), label[0].ItemSizePixel);

            string err = "";
            Image text = label.ImageFromText(0, "door 1", false, Color.Empty, ref err);
            Assert.Equal(new Size(400, 100), text.Size);
            Assert.Equal(Color.FromArgb(0, 0, 0x80).ToArgb(), ((Bitmap)text).GetPixel(0, 50).ToArgb());   // the border

            // The barcode item is turned 90°: its image is as high as the item is wide.
            Image bars = label.ImageFromBarcode(1, "ABC-123", false, Color.Empty, ref err);
            Assert.Equal(new Size(200, 450), bars.Size);
            bars.RotateFlip(RotateFlipType.Rotate270FlipNone);
            Assert.Equal("ABC-123", Decode(bars, BarcodeFormat.CODE_128));

            Image qr = label.ImageFromQRcode(2, "{,(ID_NAME=door)}", false, Color.Empty, ref err);
            Assert.True(qr.Width <= 200 && qr.Width > 150 && qr.Width == qr.Height);
            Assert.Equal("{,(ID_NAME=door)}", Decode(qr, BarcodeFormat.QR_CODE));

            // Right to left: the item is mirrored on the label.
            label.LabelRtl = true;
            Assert.Equal(new Point(1000 - 50 - 400, 50), label.ItemLocationPixelRtl(0));

            // Edit as the label designer does: copy, validate, add, store, read back.
            ClassLabel stored = new ClassLabel(1);
            stored.Initialize(path, "");
            stored.RemoveAllItem();
            ClassLabel.ClassItemLabel moved = new ClassLabel.ClassItemLabel();
            moved.Initialize(label[0]);
            moved.ItemLocation = new PointF(80, 45);
            moved.Validate();
            Assert.True(moved.IsValid());
            stored.Add(moved);
            stored.Add(label[2]);
            Assert.True(stored.FileStore(""));

            ClassLabel again = new ClassLabel(1);
            again.Initialize(path, "");
            Assert.Equal(2, again.Count);
            Assert.Equal(new PointF(80, 45), again[0].ItemLocation);
            Assert.Equal(new SizeF(20, 5), again[0].ItemSize);     // cut at the label's edge
            Assert.Equal(FontStyle.Bold, again[0].Style);
            Assert.Equal(Color.FromArgb(0, 0, 0x80).ToArgb(), again[0].Colore.ToArgb());
            Assert.Equal((int)ITEM_LABEL.ITEM_QRCODE, again[1].IdInfo);
        }

        [Fact]
        public void FileTypeTellsTheLabelsOwnTypeFromOthersAndNonLabels()
        {
            string folder = NewFolder();
            string nest = Prototype(folder, 0);
            Assert.Equal(1, new ClassLabel(1).FileType(nest));
            Assert.Equal(0, new ClassLabel().FileType(nest));
            Assert.Equal(-1, new ClassLabel(1).FileType(Path.Combine(folder, "none.xml")));
            string other = Path.Combine(folder, "other.xml");
            File.WriteAllText(other, "<Piece />");
            Assert.Equal(-1, new ClassLabel(1).FileType(other));
            File.WriteAllText(other, "not xml");
            ClassLabel label = new ClassLabel(1);
            Assert.False(label.Initialize(other, ""));
            Assert.Equal(0, label.Count);
            Assert.False(label.IsValid());
        }

        [Fact]
        public void TextFitsItsItemOnlyWithFontAdjust()
        {
            ClassLabel label = new ClassLabel(1);
            label.Initialize(Prototype(NewFolder()), "");
            string err = "";
            string longText = new string('W', 20);
            Bitmap clipped = (Bitmap)label.ImageFromText(0, longText, false, Color.Black, ref err);
            label.FontAdjust = true;
            Bitmap fitted = (Bitmap)label.ImageFromText(0, longText, false, Color.Black, ref err);
            // Clipped text reaches the right border; fitted text leaves the column before it clear.
            int x = clipped.Width - 3;
            Func<Bitmap, bool> inked = bmp => { for (int y = 2; y < bmp.Height - 2; y++) if (bmp.GetPixel(x, y).A > 128) return true; return false; };
            Assert.True(inked(clipped));
            Assert.False(inked(fitted));
        }

        [Fact]
        public void ItemsWithoutAreaGiveNoImageAndAnError()
        {
            ClassLabel label = new ClassLabel(1);
            label.Initialize(Prototype(NewFolder()), "");
            ClassLabel.ClassItemLabel flat = new ClassLabel.ClassItemLabel();
            flat.Initialize(label[0]);
            flat.ItemSize = new SizeF(40, 0);
            Assert.False(flat.IsValid());
            string err = "";
            Assert.Null(label.ImageFromText(flat, "x", false, ref err));
            Assert.EndsWith("x0", err);
        }

        // ---- J1 QR code and barcode images (report preview, piece labels) ----

        [Fact]
        public void AQrCodeIsFittedToTheRequestedWidth()
        {
            string err = "";
            Image img = ClassLabel.ImageFromQRcode(new Size(200, 120), "C:\\Nest\\job12.wsc", RotateFlipType_red.RotateNoneFlipNone, ref err);
            // Square, from the larger side; the module size is fitted once, so it stays within it.
            Assert.Equal(img.Width, img.Height);
            Assert.InRange(img.Width, 150, 200);
            Assert.Equal("C:\\Nest\\job12.wsc", Decode(img, BarcodeFormat.QR_CODE));

            Image natural = ClassLabel.ImageFromQRcode(new Size(), "C:\\Nest\\job12.wsc", RotateFlipType_red.RotateNone, ref err);
            // Not fitted: module size 2 and quiet zone 8 around 17 + 4v modules.
            Assert.Equal(0, ((natural.Width - 16) / 2 - 17) % 4);
        }

        [Fact]
        public void AnEmptyQrTextGivesNoImageButAnError()
        {
            string err = "";
            Assert.Null(ClassLabel.ImageFromQRcode(new Size(100, 100), "   ", RotateFlipType_red.RotateNone, ref err));
            Assert.Equal("S630", err);
        }

        [Fact]
        public void ACodabarCodeCarriesItsTextBelowTheBars()
        {
            string err = "";
            Image img = ClassLabel.ImageFromBarcode(CodeType.Codabar, new Size(226, 113), "20240517", true, LabelPositions.BottomCenter, RotateFlipType_red.RotateNoneFlipNone, ref err);
            Assert.Equal(new Size(226, 113), img.Size);
            Assert.Equal("20240517", Decode(img, BarcodeFormat.CODABAR));
            // The text band at the bottom is white at its left edge, the bars above are not.
            Bitmap bmp = (Bitmap)img;
            Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(0, 112).ToArgb());

            Assert.Null(ClassLabel.ImageFromBarcode(CodeType.Codabar, new Size(226, 113), "job_12", true, LabelPositions.BottomCenter, RotateFlipType_red.RotateNoneFlipNone, ref err));
            Assert.False(string.IsNullOrEmpty(err));
        }

        [Fact]
        public void PieceLabelNamesAreTheItemsWithTheSameKeys()
        {
            Func<ITEM_LABEL, string> key = e => ((DescriptionAttribute)typeof(ITEM_LABEL).GetField(e.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false)[0]).Description;
            Assert.Equal("ID_QRCODE", key(ITEM_LABEL.i_lab_qrcode));
            Assert.Equal("O\\", key((ITEM_LABEL)(int)ITEM_LABEL.i_lab_varo));
            Assert.Equal("SZL\\", key((ITEM_LABEL)(int)ITEM_LABEL.i_lab_link));
            Assert.True(new ClassLabel().IsItemKnow((int)TYPE_LABEL_QTA.QTA_VERSO));
            Assert.False(new ClassLabel().IsItemKnow(8044));
        }
    }
}
