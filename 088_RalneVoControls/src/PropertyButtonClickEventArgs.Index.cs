/*
 * Event data for a property button click, carrying the Index given at construction.
 */
using System;

namespace RalneVo.Controls
{
	public class PropertyButtonClickEventArgs : EventArgs 
	{
		public PropertyButtonClickEventArgs(int index) : base()
		{
			Index = index;
		}

		public int Index;
	}
}
