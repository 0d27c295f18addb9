using System;
using System.Windows.Forms;

namespace ISOCNC
{
	/// <summary>
	/// The state of the window's Close command (the system menu's Close and the title bar's close
	/// box): enabled, or greyed so the operator cannot close the program while the machine works.
	/// </summary>
	public class FormMenuManager
	{
		public enum MenuState { Abilitato, Disabilitato_Grigio }

		private readonly Form form;
		private MenuState chiudi;

		public FormMenuManager(Form form, bool closeOnAltF4, MenuState chiudi)
		{
			this.form = form;
			this.chiudi = chiudi;
			this.form.FormClosing += this.Form_FormClosing;
		}

		/// <summary>The Close command's state.</summary>
		public MenuState Chiudi
		{
			get { return this.chiudi; }
			set { this.chiudi = value; }
		}

		private void Form_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A greyed Close refuses the operator's close; the program's own shutdown still passes.
			if (this.chiudi == MenuState.Disabilitato_Grigio && e.CloseReason == CloseReason.UserClosing)
				e.Cancel = true;
		}
	}
}
