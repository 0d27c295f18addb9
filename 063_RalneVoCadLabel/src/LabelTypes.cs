using System;
using System.Collections;
using System.Collections.Generic;

namespace RalneVo.CadLabel
{
	/// <summary>
	/// How an item is drawn: as text, or as a barcode of the given symbology (ZXing.Net draws it).
	/// </summary>
	public enum CodeType
	{
		Text = 0,
		eCodeText = Text,
		Codabar,
		Code39,
		Code128,
		EAN13,
		EAN8,
		ITF,
		UPCA,
	}

	/// <summary>
	/// Where the readable text goes beside a barcode.
	/// </summary>
	public enum LabelPositions
	{
		TopCenter,
		BottomCenter,
	}

	/// <summary>
	/// Items of the nesting label (dimension lines, sheet and order data) beside ITEM_LABEL's;
	/// numbered after ITEM_LABEL's range so both can stand in one prototype.
	/// </summary>
	public enum TYPE_LABEL_QTA : int
	{
		QTA_VERSO = 10101,
		QTA_VISTA,
		QTA_SQUAREDATE,
		QTA_SQUAREDESCR,
		QTA_CUSTORDREF,
		QTA_CUSTORDNR,
		QTA_TECNONR,
		QTA_TECNOCOLOR,
		QTA_TECNONAME,
		QTA_AXE_XYZ,
		QTA_AXE_XY,
		QTA_AXE_X,
		QTA_AXE_Y,
		QTA_AXE_Z,
		QTA_AXE_QUOTE_LIMIT_A,
		QTA_AXE_QUOTE_LIMIT_B,
		QTA_AXE_QUOTE_LIMIT_C,
		QTA_AXE_QUOTE_LIMIT_D,
		QTA_AXE_QUOTE_CONTINUE,
		QTA_LIMIT_BORD_EDGE,
		QTA_PRINTDATE,
		D111_PATH_FILE = 10201,
		D111_SHEET_PATH_FILE,
		D222_MODEL = 10301,
		D222_MIRRORED,
		D222_TAPELET_PEZZI_N,
		OPT_INT_ID_PANELITEM = 10401,
		OPT_INT_ID_RECT,
	}

	/// <summary>
	/// Format keys of the label items. A key starting with NAMEFILE / NAMEPATH picks a part of the
	/// piece's path; NAMELABEL / VALUELABEL build the "name = value" pairs of the QR code text.
	/// </summary>
	public static class Formato
	{
		public const string NAMEFILE = "__";
		public const string NAMEPATH = "__";
		public const string __PATH__ = "__PATH__";
		public const string __NOMEFILE__ = "__NOMEFILE__";
		public const string __ESTENSIONE__ = "__ESTENSIONE__";
		public const string __NOMEFILE_NO_EXT__ = "__NOMEFILE_NO_EXT__";
		public const string __DISEGNO__ = "__DISEGNO__";
		public const string __CARTELLA__ = "__CARTELLA__";
		public const string __PERCORSO__ = "__PERCORSO__";
		public const string __DISEGNO_NOME__ = "__DISEGNO_NOME__";
		public const string __PERCORSO_NOME__ = "__PERCORSO_NOME__";
		public const string NAMELABEL = ",(";
		public const string VALUELABEL = "=";
	}

	/// <summary>
	/// Orders texts with their digit runs taken as numbers: "A2" before "A10".
	/// </summary>
	public sealed class AlfanumericComparer : IComparer<string>, IComparer
	{
		public int Compare(string x, string y)
		{
			if (ReferenceEquals(x, y)) return 0;
			if (x == null) return -1;
			if (y == null) return 1;
			int i = 0, j = 0;
			while (i < x.Length && j < y.Length)
			{
				if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
				{
					int si = i, sj = j;
					while (i < x.Length && char.IsDigit(x[i])) i++;
					while (j < y.Length && char.IsDigit(y[j])) j++;
					string nx = x.Substring(si, i - si).TrimStart('0');
					string ny = y.Substring(sj, j - sj).TrimStart('0');
					if (nx.Length != ny.Length) return nx.Length < ny.Length ? -1 : 1;
					int c = string.CompareOrdinal(nx, ny);
					if (c != 0) return c;
				}
				else
				{
					int c = string.Compare(x[i].ToString(), y[j].ToString(), StringComparison.CurrentCultureIgnoreCase);
					if (c != 0) return c;
					i++;
					j++;
				}
			}
			return (x.Length - i).CompareTo(y.Length - j);
		}

		int IComparer.Compare(object x, object y)
		{
			return Compare(x as string, y as string);
		}
	}
}
