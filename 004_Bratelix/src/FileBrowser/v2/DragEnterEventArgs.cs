/*
 * Event data for a drag entering a target. It carries the shell item given as parent and the
 * control where the drag started, both set at construction and read-only.
 */
using System;
using System.Windows.Forms;
using Bratelix.FileBrowser.v2;
using ShellDll;

namespace Bratelix.FileBrowser.v2
{
	internal class DragEnterEventArgs : EventArgs
	{
		private ShellItem parent;
		private Control dragStartControl;
		
		public DragEnterEventArgs(ShellItem parent, Control dragStartControl)
		{
			this.parent = parent;
			this.dragStartControl = dragStartControl;
		}
		
		public ShellItem Parent
		{
			get {return parent;}
		}
		
		public Control DragStartControl
		{
			get {return dragStartControl;}
		}
	}
}
