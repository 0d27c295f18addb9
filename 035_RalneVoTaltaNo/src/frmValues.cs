// Base of the program's small value dialogs whose layout no file holds (the tool, value and list
// forms): a column of labelled fields over OK and Cancel. OK closes with DialogResult.OK after
// OnOk has taken the values; any other close is Cancel.
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmValues : Form
	{
		private readonly TableLayoutPanel grid = new TableLayoutPanel
		{
			Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink
		};
		protected readonly Button cmdOk = new Button { Name = "cmdOk", Text = "OK" };
		protected readonly Button cmdCancel = new Button { Name = "cmdCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };

		public frmValues()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			RightToLeft = CommonSet.mRightToLeft;
			FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			buttons.Controls.Add(cmdCancel);
			buttons.Controls.Add(cmdOk);
			Controls.Add(grid);
			Controls.Add(buttons);
			AcceptButton = cmdOk;
			CancelButton = cmdCancel;
			cmdOk.Click += (s, e) =>
			{
				if (!OnOk()) return;
				DialogResult = DialogResult.OK;
				Close();
			};
		}

		/// <summary>Takes the values of the fields; false keeps the dialog open.</summary>
		protected virtual bool OnOk() => true;

		protected override void OnLoad(EventArgs e)
		{
			CommonSet.ApplyMessagesToForm(this, true, false);
			base.OnLoad(e);
		}

		protected T AddRow<T>(string label, T control) where T : Control
		{
			grid.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
			control.Width = Math.Max(control.Width, 160);
			grid.Controls.Add(control);
			return control;
		}

		protected TextBox AddField(string label, string value = "") => AddRow(label, new TextBox { Text = value ?? "" });

		protected CheckBox AddCheck(string text, bool value = false)
		{
			CheckBox c = new CheckBox { Text = text, Checked = value, AutoSize = true };
			grid.Controls.Add(c);
			grid.SetColumnSpan(c, 2);
			return c;
		}

		protected ComboBox AddChoice(string label, params string[] items)
		{
			ComboBox c = AddRow(label, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			c.Items.AddRange(items);
			if (items.Length > 0) c.SelectedIndex = 0;
			return c;
		}

		protected Button AddButton(string text, EventHandler click)
		{
			Button b = new Button { Text = text, AutoSize = true };
			b.Click += click;
			grid.Controls.Add(b);
			grid.SetColumnSpan(b, 2);
			return b;
		}
	}
}

namespace RalneVo.TaltaNo
{
	/// <summary>Puts the controls of the generated dialog layouts (frmPrTools, frmSetCustom,
	/// frmSetOptions) on their holder, one a row, in columns of fourteen.</summary>
	internal static class LayoutRows
	{
		internal static void Put(Control parent, object item, string name, int row)
		{
			if (!(item is Control c)) return;
			c.Name = name;
			c.Location = new System.Drawing.Point(8 + 210 * (row / 14), 8 + 28 * (row % 14));
			parent.Controls.Add(c);
		}
	}
}
