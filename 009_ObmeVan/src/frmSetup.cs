/*
 * Setup dialog for the shared parameters in mGlobals.myPars. On load it shows the first image,
 * labels the grid from the message catalog and fills the value column from myPars. Ok copies the
 * grid back into myPars, replaces zeros with default values, saves and closes, while Cancel closes
 * without writing anything. Selecting a row shows that row's image, and disposal clears the shared
 * form reference.
 */
using Microsoft.VisualBasic;
using System;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;

namespace ObmeVan
{
	
	internal partial class frmSetup
	{

		public frmSetup()
		{
			this.Disposed += frmSetup_Disposed;
			Load += frmSetup_Load;
			InitializeComponent();
		}

		private void frmSetup_Disposed(object sender, System.EventArgs e)
		{
			// Clears the shared reference once this form is disposed.
			mGlobals.myfrmSetup = null;
		}

		private void frmSetup_Load(object sender, System.EventArgs e)
		{
			PictureBox.Image = ImageList.Images[0];
			// Column setup and labels come first, then AggiornaGrid writes the values and turns
			// rows 9 and 10 into check boxes.
			CaricaLingua();
			AggiornaGrid();
		}


		//carica i caption del form delle preferenze nella corrente lingua
		private void CaricaLingua()
		{
			Ok.Text = (mGlobals.mMsg.GetMessage(20));
			Cancel.Text = (mGlobals.mMsg.GetMessage(21));

			flGrid.Column(1).Width = 350;
			flGrid.Column(2).Width = 100;
			flGrid.Column(1).Locked = true;
			flGrid.Column(2).Alignment = FlexCell.AlignmentEnum.flexAlignLeftCenter;

			flGrid.Cell(0, 1).Text = (mGlobals.mMsg.GetMessage(0));
			flGrid.Cell(0, 2).Text = (mGlobals.mMsg.GetMessage(1));
			flGrid.Cell(1, 1).Text = (mGlobals.mMsg.GetMessage(2));
			flGrid.Cell(2, 1).Text = (mGlobals.mMsg.GetMessage(3));
			flGrid.Cell(3, 1).Text = (mGlobals.mMsg.GetMessage(4));
			flGrid.Cell(4, 1).Text = (mGlobals.mMsg.GetMessage(5));
			flGrid.Cell(5, 1).Text = (mGlobals.mMsg.GetMessage(6));
			flGrid.Cell(7, 1).Text = (mGlobals.mMsg.GetMessage(7));
			flGrid.Cell(6, 1).Text = (mGlobals.mMsg.GetMessage(8));
			flGrid.Cell(8, 1).Text = (mGlobals.mMsg.GetMessage(9));
			flGrid.Cell(9, 1).Text = (mGlobals.mMsg.GetMessage(10));
			flGrid.Cell(10, 1).Text = (mGlobals.mMsg.GetMessage(14));

			flGrid.Cell(11, 1).Text = (mGlobals.mMsg.GetMessage(19));
            

			// Editing starts on the first value cell, because column 1 is locked.
			flGrid.Cell(1, 2).SetFocus();
		}

		//Aggiorna la GRID
		private void AggiornaGrid()
		{
			flGrid.Cell(1, 2).Text = Conversions.ToString(mGlobals.myPars.dYStepSearch);
			flGrid.Cell(2, 2).Text = Conversions.ToString(mGlobals.myPars.dXStepSearch);
			flGrid.Cell(3, 2).Text = Conversions.ToString(mGlobals.myPars.dDistFromEdge);
			flGrid.Cell(4, 2).Text = Conversions.ToString(mGlobals.myPars.dParkXPlains);
			flGrid.Cell(5, 2).Text = Conversions.ToString(mGlobals.myPars.dDistHoles);
			flGrid.Cell(6, 2).Text = Conversions.ToString(mGlobals.myPars.dDistRouting);
			flGrid.Cell(7, 2).Text = Conversions.ToString(mGlobals.myPars.dDistBlades);
			flGrid.Cell(8, 2).Text = Conversions.ToString(mGlobals.myPars.dValvleDistance);
			// Rows 9 and 10 hold booleans as check boxes. Their text is "True" or "False", which
			// Conversions.ToBoolean reads back in ModificaDati.
			flGrid.Cell(9, 2).CellType = FlexCell.CellTypeEnum.flexCellTypeCheckBox;
			flGrid.Cell(9, 2).Text = Conversions.ToString(mGlobals.myPars.ParkVen);
            flGrid.Cell(10, 2).CellType = FlexCell.CellTypeEnum.flexCellTypeCheckBox;
			flGrid.Cell(10, 2).Text = Conversions.ToString(mGlobals.myPars.EnableLog);
			flGrid.Cell(11, 2).Text = mGlobals.myPars.HandLoadingPosition.ToString().Trim();
		}


		private void ModificaDati()
		{
			// Conversions.ToInteger throws on text that is not numeric, so Ok_Click stops before
			// SaveParameters. Decimal text is rounded, so "2.5" becomes 2.
			mGlobals.myPars.dYStepSearch = Conversions.ToInteger(flGrid.Cell(1, 2).Text);
			mGlobals.myPars.dXStepSearch = Conversions.ToInteger(flGrid.Cell(2, 2).Text);
			mGlobals.myPars.dDistFromEdge = Conversions.ToInteger(flGrid.Cell(3, 2).Text);
			mGlobals.myPars.dParkXPlains = Conversions.ToDouble(flGrid.Cell(4, 2).Text);
			mGlobals.myPars.dDistHoles = Conversions.ToInteger(flGrid.Cell(5, 2).Text);
			mGlobals.myPars.dDistRouting = Conversions.ToInteger(flGrid.Cell(6, 2).Text);
			mGlobals.myPars.dDistBlades = Conversions.ToInteger(flGrid.Cell(7, 2).Text);
			mGlobals.myPars.dValvleDistance = Conversions.ToInteger(flGrid.Cell(8, 2).Text);
			mGlobals.myPars.ParkVen = Conversions.ToBoolean(flGrid.Cell(9, 2).Text);
			mGlobals.myPars.EnableLog = Conversions.ToBoolean(flGrid.Cell(10, 2).Text);
			// Val reads only the leading number and gives 0 for text with no number: "12abc" gives
			// 12, and "abc" gives 0, which the check below turns into 492. The checked cast throws
			// on values outside the int range.
			mGlobals.myPars.HandLoadingPosition = checked((int) System.Math.Round(Conversion.Val(flGrid.Cell(11, 2).Text)));

			// A zero in any of these fields is replaced by its default, so zero is never stored.
			if (mGlobals.myPars.dDistBlades == 0)
				mGlobals.myPars.dDistBlades = 5;
			if (mGlobals.myPars.dDistFromEdge == 0)
				mGlobals.myPars.dDistFromEdge = 10;
			if (mGlobals.myPars.dDistHoles == 0)
				mGlobals.myPars.dDistHoles = 5;
			if (mGlobals.myPars.dDistRouting == 0)
				mGlobals.myPars.dDistRouting = 5;
			if (mGlobals.myPars.dParkXPlains == 0)
				mGlobals.myPars.dParkXPlains = 200;
			if (mGlobals.myPars.dValvleDistance == 0)
				mGlobals.myPars.dValvleDistance = 5;
			if (mGlobals.myPars.dXStepSearch == 0)
				mGlobals.myPars.dXStepSearch = 10;
			if (mGlobals.myPars.dYStepSearch == 0)
				mGlobals.myPars.dYStepSearch = 5;
			if (mGlobals.myPars.HandLoadingPosition == 0)
				mGlobals.myPars.HandLoadingPosition = 492;
		}


        private void Ok_Click(object sender, EventArgs e)
        {
            ModificaDati();

            // ModificaDati runs first, so the saved parameters already include the substituted
            // defaults.
            mGlobals.SaveParameters();
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            // Leaves myPars unchanged, because ModificaDati is not called.
            Close();
        }

        private void flGrid_RowColChange1(System.Object Sender, FlexCell.Grid.RowColChangeEventArgs e)
        {
            // A click on the locked label column moves focus to the value cell on the same row,
            // and the picture stays as it is.
            if (e.Col == 1)
            {
                flGrid.Cell(e.Row, 2).SetFocus();
                flGrid.Refresh();
            }
            else
                PictureBox.Image = ImageList.Images[e.Row-1];
        }

        private void flGrid_Load(object sender, EventArgs e)
        {
        }
    }
}
