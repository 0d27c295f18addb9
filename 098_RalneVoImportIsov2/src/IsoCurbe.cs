/*
 * Builds the text block for one ISO curve call. Each property setter stores its value and also
 * stores a ready-made " #code=value" fragment. GetTcnIsoCalling then joins the fragments into one
 * line inside a SIDE#1{ … }SIDE block. Properties can be set in any order before the call. Only
 * the fragments whose setters have run appear in the output, and they always come in the same
 * fixed order.
 */
using System.Text;

namespace RalneVo.ImportIso.v2
{
	/// <summary>
	///  Imposta tutti i campi necessari per il costruttore
	///  di un file di chiamata iso.
	///  Lo consegna ad un TcnCreator
	/// </summary>
	internal class IsoCurbe
	{
		private double _QuotaX, _QuotaY, _QuotaZ;
		private bool _QuotaXAbs, _QuotaYAbs, _QuotaZAbs;
		private int _Tool;
		private float _Feed;
		private int _RotMand;
		private int _Machine;
		private int _Group;
		private bool _5Axes;
		private	string _FileNameCurva;

		/// <summary>
		/// Each fragment stays null until its setter runs, and GetTcnIsoCalling skips null
		/// fragments, so a parameter that was never set is left out of the call.
		/// </summary>
		private	string _StQuotaX, _StQuotaY, _StQuotaZ;
		private	string _StQuotaXAbs, _StQuotaYAbs, _StQuotaZAbs;
		private	string _StTool;
		private string _StFeed;
		private string _StRotMand;
		private	string _St5Axes;
		private string _StFileNameCurva;
		private	string _StMachine;
		private string _StGroup;

		#region Propriet
		internal int Machine
		{
			get {return _Machine;}
			set
			{
				_Machine = value;
 				_StMachine = " #8520="+_Machine;
			}
		}
		internal int Group
		{
			get {return _Group;}
			set
			{
				_Group = value;
 				_StGroup = " #8521="+_Group;
			}
		}
		internal double Qx	
		{
			get {return _QuotaX;}
			set
			{
				_QuotaX = value;
 				// The value gets three decimals in the current culture's format: Qx = 12.5 gives "
 				// #8506=12.500".
 				_StQuotaX = " #8506="+_QuotaX.ToString("0.000");
			}
		}
		internal double Qy
		{
			get {return _QuotaY;}
			set
			{
				_QuotaY = value;
 				_StQuotaY = " #8507="+_QuotaY.ToString("0.000");
			}
		}
		internal double Qz
		{
			get {return _QuotaZ;}
			set
			{
				_QuotaZ = value;
 				_StQuotaZ = " #8508="+_QuotaZ.ToString("0.000");
			}
		}
		internal bool QxAbs
		{
			get {return _QuotaXAbs;}
			set
			{
				_QuotaXAbs = value;
				// Flags are written as 1 or 0: QxAbs = true gives " #8509=1".
				_StQuotaXAbs = " #8509="+ (_QuotaXAbs ? "1" : "0");
			}
		}
		internal bool QyAbs
		{
			get {return _QuotaYAbs;}
			set
			{
				_QuotaYAbs = value;
				_StQuotaYAbs = " #8510="+ (_QuotaYAbs ? "1" : "0");
			}
		}
		internal bool QzAbs
		{
			get {return _QuotaZAbs;}
			set
			{
				_QuotaZAbs = value;
				_StQuotaZAbs = " #8511="+ (_QuotaZAbs ? "1" : "0");
			}
		}
		internal int Tool
		{
			get {return _Tool;}
			set
			{
				_Tool = value;
				_StTool = " #8522="+_Tool;
			}
		}
		internal float Feed
		{
			get {return _Feed;}
			set
			{
				_Feed = value;
				// Feed gets one decimal: 1500 gives " #8517=1500.0".
				_StFeed = " #8517="+_Feed.ToString("0.0");
			}
		}
		internal int RotMand
		{
			get {return _RotMand;}
			set
			{
				_RotMand = value;
				_StRotMand = " #8515="+_RotMand;
			}
		}
		internal bool Interp5Axes
		{
			get {return _5Axes;}
			set
			{
				_5Axes = value;
				_St5Axes = " #8551="+ (_5Axes ? "1" : "0");
			}
		}
		internal string NomeCurva
		{
			get {return _FileNameCurva;}
			set
			{
				_FileNameCurva = value;
				// The value must not be null, because Replace is called on it. Spaces become '~',
				// so "my curve" gives " #8501=my~curve".
				_StFileNameCurva = " #8501=" + _FileNameCurva.Replace(" ", "~");
			}
		}
		#endregion
		
		/// <summary>
		/// Costruttore nullo
		/// </summary>
		internal IsoCurbe()
		{
		}
		//----------------------------------------------------------------------------
		internal StringBuilder GetTcnIsoCalling()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendLine("SIDE#1{");
			// If NomeCurva was never set, the null fragment adds nothing here. With only NomeCurva
			// = "a b" and Tool = 3 set, the line is "W#1110{ ::WT2  #8501=a~b #8522=3 }W", with
			// two spaces after WT2.
			string tc = "W#1110{ ::WT2 " + _StFileNameCurva;
			// The fixed order is machine, group, X, X abs, Y, Y abs, Z, Z abs, spindle rotation,
			// tool, feed, then five-axis interpolation.
			if (_StMachine != null)
				tc += _StMachine;
			if (_StGroup != null)
				tc += _StGroup;
			if (_StQuotaX != null)
				tc += _StQuotaX;
			if (_StQuotaXAbs != null)
				tc += _StQuotaXAbs;
			if (_StQuotaY != null)
				tc += _StQuotaY;
			if (_StQuotaYAbs != null)
				tc += _StQuotaYAbs;
			if (_StQuotaZ != null)
				tc += _StQuotaZ;
			if (_StQuotaZAbs != null)
				tc += _StQuotaZAbs;
			if (_StRotMand != null)
				tc += _StRotMand;
			if (_StTool != null)
				tc += _StTool;
			if (_StFeed != null)
				tc += _StFeed;
			if (_St5Axes != null)
				tc += _St5Axes;
			tc += " }W";
			sb.AppendLine(tc);
			sb.AppendLine("}SIDE");
			return sb;
		}
	}
}
