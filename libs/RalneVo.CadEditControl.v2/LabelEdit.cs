// RalneVo.CadEditControl.v2.LabelEdit: the label layout editor 035's frmSetLabel hosts, which no
// file of the tree holds. It edits a RalneVo.CadLabel ClassLabel in place.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using RalneVo.CadLabel;

namespace RalneVo.CadEditControl.v2
{
    /// <summary>
    /// Shows a label at its pixel size with its items, lists the items and edits the chosen one
    /// (title, value, place, size, font size) in a property list; items are added from IDList
    /// ("id=text|id=text|") and removed. Dragging an item on the preview moves it. Changed turns
    /// true on any edit. MsgReq is asked for the name of an item kind that IDList lacks.
    /// </summary>
    public class LabelEdit : UserControl
    {
        public delegate void MsgReqEventHandler(int id, ref string message);

        private enum Row { Title = 1, Value, X, Y, Width, Height, FontSize }

        private readonly Panel preview = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.Gray };
        private readonly PictureBox sheet = new PictureBox { BackColor = Color.White, Location = new Point(10, 10) };
        private readonly Panel side = new Panel { Dock = DockStyle.Right, Width = 260 };
        private readonly ListBox items = new ListBox { Dock = DockStyle.Top, Height = 140, IntegralHeight = false };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
        private readonly Button btnAdd = new Button { Text = "+" };
        private readonly Button btnRemove = new Button { Text = "-" };
        private readonly CadPropertyList props = new CadPropertyList { Dock = DockStyle.Fill, ShowHelp = false };
        private readonly ContextMenuStrip kinds = new ContextMenuStrip();
        private ClassLabel label;
        private Point dragFrom;
        private bool loading;

        public LabelEdit()
        {
            preview.Controls.Add(sheet);
            buttons.Controls.AddRange(new Control[] { btnAdd, btnRemove });
            side.Controls.Add(props);
            side.Controls.Add(buttons);
            side.Controls.Add(items);
            Controls.Add(preview);
            Controls.Add(side);
            foreach (Row r in Enum.GetValues(typeof(Row)))
            {
                Property p = props.CreateProperty((int)r, r.ToString(), r <= Row.Value ? Mask.String : Mask.Decimal);
                p.AllowNull = p.AllowSpace = true;
            }
            props.Changed += (s, e) => Apply((Row)((Property)s).Id, Convert.ToString(e.NewValue, CultureInfo.InvariantCulture));
            items.SelectedIndexChanged += (s, e) => ShowItem();
            btnAdd.Click += (s, e) => kinds.Show(btnAdd, new Point(0, btnAdd.Height));
            btnRemove.Click += (s, e) => RemoveItem();
            sheet.Paint += (s, e) => Draw(e.Graphics);
            sheet.MouseDown += (s, e) => { dragFrom = e.Location; items.SelectedIndex = HitItem(e.Location); };
            sheet.MouseUp += (s, e) => Drag(e.Location);
        }

        public event MsgReqEventHandler MsgReq;

        public bool Changed { get; set; }

        /// <summary>The item kinds that can be added: "id=text|id=text|".</summary>
        public string IDList { get; set; } = "";

        public void Initialize(ref ClassLabel lbl)
        {
            label = lbl;
            kinds.Items.Clear();
            foreach (KeyValuePair<int, string> k in Kinds())
            {
                int id = k.Key;
                kinds.Items.Add(k.Value, null, (s, e) => AddItem(id));
            }
            Size sz = label.LabelSizePixel;
            sheet.Size = new Size(Math.Max(sz.Width, 10), Math.Max(sz.Height, 10));
            FillList();
        }

        /// <summary>Confirms what is being typed in the item's fields.</summary>
        public void CloseEdit() => props.EndEdit();

        private IEnumerable<KeyValuePair<int, string>> Kinds()
        {
            foreach (string t in (IDList ?? "").Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = t.IndexOf('=');
                if (eq > 0 && int.TryParse(t.Substring(0, eq), out int id)) yield return new KeyValuePair<int, string>(id, t.Substring(eq + 1));
            }
        }

        private string KindName(int id)
        {
            foreach (KeyValuePair<int, string> k in Kinds()) if (k.Key == id) return k.Value;
            string msg = id.ToString(CultureInfo.InvariantCulture);
            MsgReq?.Invoke(id, ref msg);
            return msg;
        }

        private ClassLabel.ClassItemLabel Current => label != null && items.SelectedIndex >= 0 && items.SelectedIndex < label.Count ? label[items.SelectedIndex] : null;

        private void FillList()
        {
            int keep = items.SelectedIndex;
            items.Items.Clear();
            for (int i = 0; i < label.Count; i++) items.Items.Add(KindName(label[i].IdInfo) + (label[i].Title.Length > 0 ? ": " + label[i].Title : ""));
            items.SelectedIndex = Math.Min(keep, items.Items.Count - 1);
            ShowItem();
            sheet.Invalidate();
        }

        private void ShowItem()
        {
            ClassLabel.ClassItemLabel it = Current;
            loading = true;
            foreach (Property p in props.Properties.Values) p.Enabled = it != null;
            if (it != null)
            {
                props.Properties[(int)Row.Title].Value = it.Title;
                props.Properties[(int)Row.Value].Value = it.Value;
                props.Properties[(int)Row.X].Value = (double)it.ItemLocation.X;
                props.Properties[(int)Row.Y].Value = (double)it.ItemLocation.Y;
                props.Properties[(int)Row.Width].Value = (double)it.ItemSize.Width;
                props.Properties[(int)Row.Height].Value = (double)it.ItemSize.Height;
                props.Properties[(int)Row.FontSize].Value = (double)it.FontSize;
            }
            loading = false;
        }

        private void Apply(Row row, string text)
        {
            ClassLabel.ClassItemLabel it = Current;
            if (it == null || loading) return;
            float.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out float v);
            switch (row)
            {
                case Row.Title: it.Title = text; break;
                case Row.Value: it.Value = text; break;
                case Row.X: it.ItemLocation = new PointF(v, it.ItemLocation.Y); break;
                case Row.Y: it.ItemLocation = new PointF(it.ItemLocation.X, v); break;
                case Row.Width: it.ItemSize = new SizeF(v, it.ItemSize.Height); break;
                case Row.Height: it.ItemSize = new SizeF(it.ItemSize.Width, v); break;
                case Row.FontSize: it.FontSize = v; break;
            }
            Changed = true;
            BeginInvoke(new Action(FillList));
        }

        private void AddItem(int id)
        {
            var it = new ClassLabel.ClassItemLabel { IdInfo = id, Title = KindName(id), ItemSize = new SizeF(label.LabelSize.Width / 2, label.LabelSize.Height / 5) };
            label.Add(it);
            Changed = true;
            items.SelectedIndex = -1;
            FillList();
            items.SelectedIndex = label.Count - 1;
        }

        private void RemoveItem()
        {
            int at = items.SelectedIndex;
            if (label == null || at < 0) return;
            List<ClassLabel.ClassItemLabel> keep = Enumerable.Range(0, label.Count).Where(i => i != at).Select(i => label[i]).ToList();
            label.RemoveAllItem();
            foreach (ClassLabel.ClassItemLabel it in keep) label.Add(it);
            Changed = true;
            FillList();
        }

        private Rectangle Box(int i) => new Rectangle(label[i].ItemLocationPixel, label[i].ItemSizePixel);

        private int HitItem(Point p)
        {
            for (int i = label?.Count - 1 ?? -1; i >= 0; i--) if (Box(i).Contains(p)) return i;
            return items.SelectedIndex;
        }

        private void Drag(Point to)
        {
            ClassLabel.ClassItemLabel it = Current;
            if (it == null || to == dragFrom || label.LabelSizePixel.Width == 0 || label.LabelSizePixel.Height == 0) return;
            float sx = label.LabelSize.Width / label.LabelSizePixel.Width, sy = label.LabelSize.Height / label.LabelSizePixel.Height;
            it.ItemLocation = new PointF(it.ItemLocation.X + (to.X - dragFrom.X) * sx, it.ItemLocation.Y + (to.Y - dragFrom.Y) * sy);
            Changed = true;
            FillList();
        }

        private void Draw(Graphics g)
        {
            if (label == null) return;
            for (int i = 0; i < label.Count; i++)
            {
                Rectangle r = Box(i);
                g.DrawRectangle(i == items.SelectedIndex ? Pens.Red : Pens.Blue, r);
                g.DrawString(label[i].Value.Length > 0 ? label[i].Value : label[i].Title, Font, Brushes.Black, r);
            }
        }
    }
}
