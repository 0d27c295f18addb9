// The program's global variables: the lines F0.. of [GLOBAL_VARIABLES] in pezzi_db.ini of the
// configuration folder, "name|value|description|command|image" as CommonSet.LoadArrGlobal
// reads them. Written back on OK when CanWrite.
using System;
using System.Windows.Forms;
using RalneVo.CadPiece.v2;

namespace RalneVo.TaltaNo
{
	public class frmSetGlobal : frmValues
	{
		private const string Section = "GLOBAL_VARIABLES";
		private static readonly string[] columns = { "Name", "Value", "Description", "Command", "Image" };
		private readonly DataGridView grid = new DataGridView
		{
			Width = 560, Height = 300, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
			RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
		};

		public bool CanWrite { get; set; }

		private static string DbFile => CommonSet.mCadSystem.GetDirCadCstConfig() + "pezzi_db.ini";

		public frmSetGlobal()
		{
			Text = "Global variables";
			foreach (string c in columns) grid.Columns.Add(c, c);
			AddRow("", grid);
		}

		protected override void OnLoad(EventArgs e)
		{
			grid.Rows.Clear();
			for (int i = 0; i < CadPezzo.MaxVarsR; i++)
			{
				string[] parts = CommonSet.mCadIni[0].IniReadValueString(Section, "F" + i.ToString(), string.Empty, DbFile).Split(new[] { '|' }, 5);
				object[] row = new object[columns.Length];
				for (int c = 0; c < row.Length; c++) row[c] = c < parts.Length ? parts[c].Trim() : "";
				grid.Rows.Add(row);
			}
			grid.ReadOnly = !CanWrite;
			base.OnLoad(e);
		}

		protected override bool OnOk()
		{
			if (!CanWrite) return true;
			grid.EndEdit();
			for (int i = 0; i < grid.Rows.Count; i++)
			{
				string[] parts = new string[columns.Length];
				for (int c = 0; c < parts.Length; c++) parts[c] = Convert.ToString(grid.Rows[i].Cells[c].Value).Trim();
				string line = string.IsNullOrEmpty(parts[0]) ? string.Empty : string.Join("|", parts).TrimEnd('|');
				CommonSet.mCadIni[0].IniWriteValueString(Section, "F" + i.ToString(), line, DbFile);
			}
			return true;
		}
	}
}
