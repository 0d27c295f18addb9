using System;

namespace RalneVo.ClassLibraries
{
	/// <summary>
	/// Length of the last profile path computed: the code that builds a profile's points sets it,
	/// and the elaborator copies it into the output row (qRu) when the profile is done.
	/// </summary>
	public sealed class ProfileLengthCalculation
	{
		private ProfileLengthCalculation()
		{
		}

		public static double TotalProfileLength { get; set; }
	}
}
