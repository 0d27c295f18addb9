using System.Xml.Serialization;

namespace RalneVo.CadModel.v2
{
	/// <summary>
	/// Fields are public and unchecked, so nothing keeps m_vMin at or below m_vMax.
	/// </summary>
	internal class CadParamModel
	{
		// kind class parameter
		public int m_nKind;
		// Ascii name par
		public string m_AsciiPar;
		// view code
		public short m_View;
		// format 
		public short m_Format;
		// unit of measure
		public short m_Unit;
		// min value
		public double m_vMin;
		// max value
		public double m_vMax;
		// matrix column
		public short m_colMatrix;
		// default in metric
		public string m_stDefault;
		// default in inches
		public string m_stDefaultInch;
		// param name in catpart
		public string m_NomePar;
		// rule param cardID|rule
		public string m_Rules;
		// aux description par
		public string m_DescrAuxPar;
		// data gen user
		public string m_stData;

		/// <summary>
		/// Resets every field, m_stData included, so a reused instance carries no value from the
		/// previous parameter.
		/// </summary>
		internal void Initialize()
		{
			m_nKind = 0;
			m_AsciiPar = string.Empty;
			m_View = 0;
			m_Format = 0;
			m_Unit = 0;
			m_vMin = 0;
			m_vMax = 0;
			m_colMatrix = 0;
			m_stDefault = string.Empty;
			m_stDefaultInch = string.Empty;
			m_NomePar = string.Empty;
			m_Rules = string.Empty;
			m_DescrAuxPar = string.Empty;
			m_stData = string.Empty;
		}
		/// <summary>
		/// Leaves m_stData null and the numeric fields at their zero defaults; only Initialize sets
		/// m_stData to an empty string.
		/// </summary>
		public CadParamModel()
		{
			m_AsciiPar = "";
			m_stDefault = "";
			m_stDefaultInch = "";
			m_NomePar = "";
			m_Rules = "";
			m_DescrAuxPar = "";
		}
	}
}
