/*
 * Base event data holding an Index; the value-changed and validate arguments extend it.
 */
using System;

namespace RalneVo.Controls
{
	public class PropertyListEventArgs : EventArgs 
	{
		public PropertyListEventArgs(int index) : base()
		{
			Index = index;
		}

		public int Index;
	}

}
