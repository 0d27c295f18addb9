using System;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// TpaLicense under the name other parts use: PrinefenLicense.Validate is TpaLicense.Validate.
	/// </summary>
	public sealed class PrinefenLicense : TpaLicense
	{
		private PrinefenLicense()
		{
		}
	}
}
