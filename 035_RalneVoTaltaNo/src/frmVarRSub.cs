// Values of the variables a sub-program takes (R variables of the called program, or the
// custom items of a nesting row): one row a variable, its name, description and value. The
// lists are ';'-separated, one entry a variable in the same order.
using System;
using System.Windows.Forms;

namespace RalneVo.TaltaNo
{
	public class frmVarRSub : frmValues
	{
		private readonly DataGridView grid = new DataGridView
		{
			Width = 420, Height = 240, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
			RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
		};

		/// <summary>The values, one entry a variable.</summary>
		public string stVars = "";
		/// <summary>The values without the empty ones at the end.</summary>
		public string stVarsMin = "";
		/// <summary>Values are free text rather than numbers.</summary>
		public bool UseFree;

		public frmVarRSub()
		{
			Text = "Variables";
			grid.Columns.Add("name", "Name");
			grid.Columns.Add("descr", "Description");
			grid.Columns.Add("value", "Value");
			grid.Columns[0].ReadOnly = grid.Columns[1].ReadOnly = true;
			AddRow("", grid);
		}

		private static string[] Items(string list) => (list ?? "").Split(';');

		private static string At(string[] a, int i) => i < a.Length ? a[i].Trim() : "";

		/// <summary>Variables of a sub-program: values, descriptions and names.</summary>
		public void LoadVarTable(short nCode, string vars, string descr, string names, string subVars)
		{
			string[] v = Items(string.IsNullOrEmpty(vars) ? subVars : vars), d = Items(descr), n = Items(names);
			int count = Math.Max(Math.Max(v.Length, n.Length), Items(subVars).Length);
			grid.Rows.Clear();
			for (int i = 0; i < count; i++)
				grid.Rows.Add(At(n, i) == "" ? "R" + i.ToString() : At(n, i), At(d, i), At(v, i));
		}

		/// <summary>Numbered items whose descriptions are messages idBase + i of file idMess.</summary>
		public void LoadVarTable(int nItems, int nFirst, int idMess, int idBase, string vars)
		{
			string[] v = Items(vars);
			grid.Rows.Clear();
			for (int i = 0; i < nItems; i++)
				grid.Rows.Add((i + nFirst).ToString(), CommonSet.LeggiMessaggio(idMess, idBase + i, "", false), At(v, i));
		}

		protected override bool OnOk()
		{
			grid.EndEdit();
			string[] v = new string[grid.Rows.Count];
			for (int i = 0; i < v.Length; i++)
			{
				v[i] = Convert.ToString(grid.Rows[i].Cells[2].Value).Trim();
				if (!UseFree && v[i] != "" && !RalneVo.CadGeos.v2.CadType.IsNumeric(v[i], false)) return false;
			}
			stVars = string.Join(";", v);
			stVarsMin = stVars.TrimEnd(';', ' ');
			return true;
		}
	}
}
