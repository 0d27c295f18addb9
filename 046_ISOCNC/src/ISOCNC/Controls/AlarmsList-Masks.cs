using System;
using System.Collections.Generic;

namespace ISOCNC.Controls
{
	public partial class AlarmsList : IEnumerable<Alarm>
	{
		/// <summary>
		/// One bit per alarm category, so masks can be combined and tested with bitwise AND.
		/// </summary>
		[Flags]
		public enum AlarmsMask : short
		{
			None = 0,
			ISOErrors = 0x01,
			AlbyMessages = 0x02,
			AlbyCycleErrors = 0x04,
			AlbySystemErrors = 0x08
		} // Перечисление AlarmsMask
	} // Класс AlarmsList
} // Пространство имён ISOCNC.Controls
