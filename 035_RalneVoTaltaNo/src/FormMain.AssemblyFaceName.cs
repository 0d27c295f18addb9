namespace RalneVo.TaltaNo
{
	public partial class FormMain
	{
		/// <summary>Name of the face tab of the assembly level (side 0's second side), as FormMain.Initialization.Designer names it.</summary>
		private const string nameficAsm = "F7";
	}
}
