using System;
using System.IO;
using System.Text;
using RalneVo.TorriNia;

namespace RalneVo.ImportIso.v2
{
	/// <summary>
	///  Riceve una curva ISO dal costruttore di Elenco curve ISO e
	///  genera un file TCN con l'opportuna chiamata,
	///  facendo intervenire come sezione OPTI un file di input:
	///  la sezione di prototipo TCN.
	/// </summary>
	internal class TcnCreator
	{
		private StreamWriter _StWr;
		private string _OutputName;
		private Point3D _Dimensions;
		private string _DirCustom;

		//----------------------------------------------------------------------------
		#region Propriet
		internal Point3D Dimensions {set {_Dimensions=value;}}
		internal string DirCustom {set {_DirCustom=value;}}
		#endregion
		/// <summary>
		/// Costruttore nullo
		/// </summary>
		internal TcnCreator() {}
		//----------------------------------------------------------------------------
		internal bool Create(string pathFileIn, string pathFileOut, IsoCurbe curbe)
		{
			return CreateFile(pathFileIn, pathFileOut, curbe);
		}
		//----------------------------------------------------------------------------
		private bool CreateFile(string pathFileIn, string pathFileOut, IsoCurbe curbe)
		{
			try
			{
				_OutputName = pathFileOut;
				// The writer is closed on success and also in the catch, so a failed write
				// releases the output file, which may be left partial.
				_StWr = new StreamWriter(_OutputName);
				// Order matters: header, then the OPTI section, then the curve call.
				_StWr.Write(Heading(pathFileIn));
				_StWr.Write(GetOptSectionFromPrototype());
				_StWr.Write(curbe.GetTcnIsoCalling());
				_StWr.Close();
				return true;
			}
			catch
			{
				if (_StWr != null)
				{
					try { _StWr.Close(); } catch { }
				}
				_StWr = null;
				return false;
			}
		}
		//----------------------------------------------------------------------------
		private StringBuilder Heading(string pathFileIn)
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("TPA\\ALBATROS\\EDICAD\\02.00");
			sb.AppendLine("::SIDE=1");
			sb.AppendLine("$="+pathFileIn);
			// Piece size is written with three decimals, e.g. 800 becomes 800.000.
			sb.AppendLine("::UNm DL="+_Dimensions.X.ToString("0.000") + " DH=" + _Dimensions.Y.ToString("0.000") + " DS=" + _Dimensions.Z.ToString("0.000"));
			return sb;
		}
		//----------------------------------------------------------------------------
		private StringBuilder GetOptSectionFromPrototype()
		{
			bool found;
			string fileNamePrototype;
			StringBuilder sbPrototipo;

			// An empty or blank custom folder gives no OPTI section; _DirCustom must not be null,
			// or Trim throws outside the try.
			if (_DirCustom.Trim().Length > 0)
			{
				found = false;
				fileNamePrototype = _DirCustom + @"\Piece.tcn";
				try
				{
					sbPrototipo = new StringBuilder();
					string line;
					using (StreamReader sr = new StreamReader(fileNamePrototype))
					{
						// Copies from the first line holding "OPTI{" up to and including the line
						// holding "}OPTI"; with no "OPTI{" nothing is copied, and a missing
						// "}OPTI" copies to end of file.
						while ((line = sr.ReadLine()) != null)
						{
							if (found)
							{
								sbPrototipo.AppendLine(line);	// ricopio le righe fino a "}OPTI"
								if (line.IndexOf("}OPTI") >= 0)
									break;
							}
							else
								if (line.IndexOf("OPTI{") >= 0)
								{
									found = true;
									sbPrototipo.AppendLine(line);	// nel caso, ricopio la riga "OPTI{"
								}
						}
					}
					return sbPrototipo;
				}
				catch (Exception )
				{
					// A missing or unreadable prototype gives an empty OPTI section instead of
					// failing the whole file.
					return new StringBuilder();
				}
			}	// if (_DirCustom.Trim().Length > 0)
			else
				return new StringBuilder();
		}
	}
}
