using System;

namespace ObmeVan
{
	public partial class frmProgress : System.Windows.Forms.Form
	{

	
		public frmProgress()
		{
		
			// This call is required by the designer.
			InitializeComponent();
			
			// Add any initialization after the InitializeComponent() call.
			Load += frmProgress_Load;
		}

		public void AddProgress(int Value)
		{
			
			// Expects 0 to 100, the range set in the designer.
			progOpening.Value = Value;
			// Repaints now rather than at the next message-loop pass.
			progOpening.Refresh();
			
		}

		private void frmProgress_Load(object sender, System.EventArgs e)
		{
			this.Text = mGlobals.mMsg.GetMessage(495);
		}
	}
}
