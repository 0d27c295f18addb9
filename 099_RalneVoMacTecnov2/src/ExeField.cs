/*
 * Declares a short-backed enumeration of 72 field identifiers with explicit, gap-free values 0
 * through 71.
 */
using System.Windows.Forms;
using RalneVo.CadGeos.v2;

namespace RalneVo.MacTecno.v2
{
	/// <summary>
	/// Members come in blocks of six ordered N, M, S, A, T, R, so value mod 6 gives the letter and
	/// value divided by 6 gives the block; TC_Field=16 is block 2, letter 4.
	/// </summary>
	public enum ExeField : short { N_Field=0, M_Field=1, S_Field=2, A_Field=3, T_Field=4, R_Field=5, N1_Field=6, M1_Field=7,
		S1_Field=8, A1_Field=9, T1_Field=10, R1_Field=11, NC_Field=12, MC_Field=13, SC_Field=14, AC_Field=15, TC_Field=16,
		RC_Field=17, N1C_Field=18, M1C_Field=19, S1C_Field=20, A1C_Field=21, T1C_Field=22, R1C_Field=23, NC0_Field=24,
		MC0_Field=25, SC0_Field=26, AC0_Field=27, TC0_Field=28, RC0_Field=29, NC1_Field=30, MC1_Field=31, SC1_Field=32,
		/// <summary>
		/// Bis members repeat the first 36 names in order, each offset by 36: Tbis_Field=40 is
		/// T_Field 4 plus 36.
		/// </summary>
		AC1_Field=33, TC1_Field=34, RC1_Field=35, Nbis_Field=36, Mbis_Field=37, Sbis_Field=38, Abis_Field=39, Tbis_Field=40,
		Rbis_Field=41, N1bis_Field=42, M1bis_Field=43, S1bis_Field=44, A1bis_Field=45, T1bis_Field=46, R1bis_Field=47,
		NCbis_Field=48, MCbis_Field=49, SCbis_Field=50, ACbis_Field=51, TCbis_Field=52, RCbis_Field=53, N1Cbis_Field=54,
		M1Cbis_Field=55, S1Cbis_Field=56, A1Cbis_Field=57, T1Cbis_Field=58, R1Cbis_Field=59, NC0bis_Field=60, MC0bis_Field=61,
		SC0bis_Field=62, AC0bis_Field=63, TC0bis_Field=64, RC0bis_Field=65, NC1bis_Field=66, MC1bis_Field=67,
		SC1bis_Field=68, AC1bis_Field=69, TC1bis_Field=70, RC1bis_Field=71 } ;

}
