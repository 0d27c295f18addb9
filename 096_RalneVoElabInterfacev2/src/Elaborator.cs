/*
 * Wraps an Optimize instance in one COM-visible object that loads panel data from a file or parses
 * it from a command string array, compiles it and writes the result to a file. The constructor
 * creates the Optimize instance and keeps its ProgramInfo in a field. The read-only properties
 * return values from that field. Compile and WriteMxPezzoToFile act on the Optimize instance.
 */
using System;
using System.Runtime.InteropServices;
using RalneVo.ClassLibraries;
using RalneVo.Elaborator.v2;
using RalneVo.MacTecno.v2;

namespace RalneVo.ElabInterface.v2
{
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class Elaborator
	{
		private Optimize  _optimize;
		private ProgramInfo _pgmInfo;

		# region Constructor

		public Elaborator()
		{
			_optimize = new Optimize();
			// ReadPanelInfo and every property use this field rather than reading
			// _optimize.ProgramInfo again.
			_pgmInfo = _optimize.ProgramInfo;
		}

		# endregion

		# region Getti pubblici

		public string ProgramName
		{
			get { return _pgmInfo.pgmName; } 
		}

		public string CompileError
		{
			get { return _pgmInfo.compileError; } 
		}

		public string Comment
		{
			get { return _pgmInfo.comment; } 
		}

		public double L
		{
			get { return _pgmInfo.L; } 
		}

		public double H
		{
			get { return _pgmInfo.H; } 
		}

		public double S
		{
			get { return _pgmInfo.S; } 
		}

		public string Variables
		{
			get { return _pgmInfo.pgmVariables; } 
		}

		public double OffsetX
		{
			get { return _pgmInfo.pgmOffsetPiece.X; } 
		}

		public double OffsetY
		{
			get { return _pgmInfo.pgmOffsetPiece.Y; } 
		}

		public double OffsetZ
		{
			get { return _pgmInfo.pgmOffsetPiece.Z; } 
		}

		# endregion

		# region Metodi pubblici

		public bool OpenFileName(string fileName)
		{
			string message;
			// The message from LoadPieceInfo is dropped, so callers see only the success flag.
			bool correct = _optimize.LoadPieceInfo(fileName, out message);

			return correct;
		}

		public bool ReadPanelInfo(ref string[] command)
		{
			try
			{
				_pgmInfo.pgmName      = command[1];
				// Parts 4 to 7 are joined with no separator, while ';' separates the groups. With
				// parts 2="a", 4..7="b","c","d","e", 8="f" and 9="g" the result is "a;bcde;f;g".
				_pgmInfo.pgmVariables = command[2] + ";" + command[4] + command[5] + command[6] + command[7] + ";" + command[8] + ";" + command[9];
				
				string[] info = command[3].Split(new char[]{';'});
			
				// The field number in the string is one-based, so "1" becomes ExeField value 0.
				_pgmInfo.pgmField     = (ExeField)(Int16.Parse(info[0])-1);
				_pgmInfo.L            = Conversion.StringToDouble(info[1]);
				_pgmInfo.H            = Conversion.StringToDouble(info[2]);
				_pgmInfo.S            = Conversion.StringToDouble(info[3]);
				_pgmInfo.pgmOffsetPiece.X = Conversion.StringToDouble(info[4]);
				_pgmInfo.pgmOffsetPiece.Y = Conversion.StringToDouble(info[5]);
				_pgmInfo.pgmOffsetPiece.Z = Conversion.StringToDouble(info[6]);
				_pgmInfo.gplOrderMode = Int16.Parse(info[7]);
				
				// The ninth item is optional. If it is missing, the execution mode stays NoArea.
				_pgmInfo.gplExecutionMode = AreaMode.NoArea; 
				if (info.Length > 8)
					_pgmInfo.gplExecutionMode = (AreaMode)Int16.Parse(info[8]);
			}
			catch
			{
				// A missing index or unparsable number ends up here as one generic exception that
				// replaces the original one.
				throw new Exception("Syntax error in GPL send string!!! (Attenzione!! a come scrivi il codice GPL)");
			}		
			
			return true;
		}

		public bool Compile()
		{
			string err = "";

			// This call passes NoArea and No_Oppos, whatever gplExecutionMode holds, and does not
			// return the error text in err.
			bool correct = _optimize.Compile(ref err, AreaMode.NoArea, VicesMode.No_Oppos);

			return correct;
		}

		public bool WriteMxPezzoToFile(string fileName)
		{
			bool correct = RecMxPezzoOut.WriteListToFile(fileName, _optimize.MxPezzoOut, _optimize.ProgramInfo);

			return correct;
		}

		# endregion
	}
}
