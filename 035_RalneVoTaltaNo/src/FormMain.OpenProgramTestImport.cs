using System.Windows.Forms;
using RalneVo.CadLibrary;
using RalneVo.DxfLibrary;
using RalneVo.CadSquare;
using RalneVo.CadPiece;
using RalneVo.CadLabel;
using RalneVo.CadTecno;
using RalneVo.CadViewTecno;
using RalneVo.CadModel;
using RalneVo.CadPanelDraw;
using RalneVo.CadGeos;
using RalneVo.CadEditControl;
using RalneVo.SplashAbout;
using RalneVo.CadDataWork;
using RalneVo.CadOpti;
using Tao.Platform.Windows;
using RalneVo.CadDialogs;
using DevComponents.DotNetBar;

namespace RalneVo.TaltaNo
{
	public partial class FormMain : Office2007RibbonForm
	{
		/// <summary>
		/// Single-program import path: the current program is closed first, the file is imported,
		/// and if more imported items remain the user may save under a new name and reopen it.
		/// </summary>
		internal bool OpenProgramTestImport(bool bIsCommand, string mszFilePath , short nIdConv, string stArgs, bool ckCust, bool bVerbose)
		{
			// carico l'import in memoria per lo schema aperto 
			if (nIdConv < 0 || CommonSet.mOpenMulti)
			{
				// NORMALE SENZA MULTIPLO ---------------------------------------
				return OpenProgram(bIsCommand, mszFilePath, nIdConv,stArgs, ckCust,bVerbose );
			}
			else
			{
				// importazione senza chiudere il programma
				// CHIUDO E CONSERVO IL VECCHIO PRG
				CloseProgram(false, true);
				// Negative nIdConv or multi-open mode never reach here, so this call always
				// imports with a conversion id.
				bool nRetVal = OpenProgram(bIsCommand, mszFilePath, nIdConv, stArgs,ckCust   , bVerbose);
				// A failed open or zero remaining imported items returns the open result
				// unchanged, skipping the save prompt.
				if (!nRetVal || CommonSet.ArePrgImported == 0)
					return nRetVal;
				// chiedo se salvare.... 
				// decido il nome
				if (CommonSet.MessageShow(
					this,
					CommonSet.ReplaceMultMessaggio(2024, (CommonSet.ArePrgImported + 1).ToString(), ""),
					m_szCaption,
					CommonSet.LeggiMessaggio(2025, false) + "\n" + CommonSet.LeggiMessaggio(229,false),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// salvo col nuovo nome ..
					if (SaveProgram(false, true, true, ""))
					{
						// salvo multimateriale 
						OpenSaveMultiImport();
						// marco che non c'è più un file di import.... 

						CommonSet.m_PrgPathImport = string.Empty ;
						// rimuovo
						CommonSet.RemovePrgImported ();
						// riapro 
						OpenProgram(false , CommonSet.m_PrgPathName , -1 );
					}
				}

					// altrimenti ri-apro
				CommonSet.RemovePrgImported();
				// Returns true whether or not the user chose to save, since the import itself
				// succeeded.
				return true ;
			}
		}


	}
}
