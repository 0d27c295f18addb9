/*
 * Lets the user edit two stored code texts, user code and tech code, in one editor and write them
 * back under SysFolder\Plain; at password level 2 or above it can also show a log file read-only.
 * The radio buttons pick which text is loaded into the editor. Before the text is replaced, each
 * handler compares it with the Original* field captured at load or save, to decide whether to ask
 * about saving. The codePlc flag marks that the editor holds the log, which suppresses those
 * prompts. Ok saves the text of the checked code option and closes the form.
 */
using Fireball.CodeEditor.SyntaxFiles;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Bratelix.Algoritmic.v2;
using RalneVo.ClassLibraries;

namespace ObmeVan
{
	internal partial class frmEditor
	{
		private string OriginalUserCode;
		private string OriginalTechCode;
		/// <summary>
		/// True while the decrypted log is shown; it is cleared again when either code option is
		/// selected.
		/// </summary>
		private bool codePlc;
		public string sStringToShow;
		/// <summary>
		/// Clears the global reference so it no longer points at a disposed form.
		/// </summary>
		private void frmEditor_Disposed(object sender, EventArgs e)
		{
			mGlobals.myfrmEditor = null;
		}
		private void frmEditor_Load(object sender, EventArgs e)
		{
			CodeEditorSyntaxLoader.SetSyntax(CodeEditorControl, SyntaxLanguage.Vb);
			CheckUserCode.Text = mGlobals.mMsg.GetMessage(11);
			CheckTechCode.Text = mGlobals.mMsg.GetMessage(12);
			// Levels 0 and 1 cannot open tech code or the log; only level 2 and above see the log
			// option.
			if (mGlobals.iPasswordLevel < 2)
			{
				CheckTechCode.Enabled = false;
				chBratelixLog.Visible = false;
			}
			else
			{
				chBratelixLog.Visible = true;
			}
			// At level 0 no option stays checked, so the editor opens empty and Ok saves nothing.
			if (mGlobals.iPasswordLevel < 1)
			{
				CheckUserCode.Enabled = false;
				CheckUserCode.Checked = false;
			}
			// The user code is loaded first because CheckUserCode starts checked; below level 1 the
			// editor stays empty.
			CodeEditorControl.Document.Text = CheckUserCode.Checked ? mGlobals.sUserCodeFile : "";
			OriginalUserCode = CodeEditorControl.Document.Text;
		}
		/// <summary>
		/// When the log option is checked neither save runs, so log text is never written to the
		/// code files.
		/// </summary>
		private void Ok_Click(object sender, EventArgs e)
		{
			if (CheckUserCode.Checked)
			{
				SaveUserCode();
			}
			else if (CheckTechCode.Checked)
			{
				SaveTechCode();
			}
			Close();
		}

		private void SaveUserCode()
		{
			// The StreamWriter constructor replaces any existing file. The written text becomes
			// both the new baseline and the global copy, so later switches compare against what
			// was saved.
			System.IO.StreamWriter TxtFile = new System.IO.StreamWriter(mGlobals.SysFolder + @"\Plain\CustomCode.vb");
			TxtFile.Write(CodeEditorControl.Document.Text);
			OriginalUserCode = CodeEditorControl.Document.Text;
			mGlobals.sUserCodeFile = OriginalUserCode;
			TxtFile.Close();
			TxtFile = null;
		}

		private void SaveTechCode()
		{
			System.IO.StreamWriter TxtFile = new System.IO.StreamWriter(mGlobals.SysFolder + @"\Plain\TechCode.vb");
			TxtFile.Write(CodeEditorControl.Document.Text);
			OriginalTechCode = CodeEditorControl.Document.Text;
			mGlobals.sTechCodeFile = OriginalTechCode;
			TxtFile.Close();
			TxtFile = null;
		}

		/// <summary>
		/// When checked, offers to save changed tech code before loading user code. When unchecked,
		/// it prompts only if the log option was chosen, since a switch to tech code is handled by
		/// CheckTechCode_CheckedChanged.
		/// </summary>
		private void CheckUserCode_CheckedChanged(object sender, EventArgs e)
		{
			if (CheckUserCode.Checked)
			{
				if (!codePlc && Strings.StrComp(OriginalTechCode, CodeEditorControl.Document.Text, CompareMethod.Binary) != 0)
				{
					if (Interaction.MsgBox(mGlobals.mMsg.GetMessage(13), MsgBoxStyle.YesNo, "Warning") == MsgBoxResult.Yes)
					{
						SaveTechCode();
					}
				}

				codePlc = false;
				CodeEditorControl.ReadOnly = false;
				CodeEditorControl.Document.Text = mGlobals.sUserCodeFile;
				OriginalUserCode = CodeEditorControl.Document.Text;
			}
			else if (chBratelixLog.Checked && !codePlc && Strings.StrComp(OriginalUserCode, CodeEditorControl.Document.Text, CompareMethod.Binary) != 0)
			{
				if (Interaction.MsgBox(mGlobals.mMsg.GetMessage(13), MsgBoxStyle.YesNo, "Warning") == MsgBoxResult.Yes)
				{
					SaveUserCode();
				}
			}
		}

		/// <summary>
		/// Mirrors CheckUserCode_CheckedChanged with the roles of user code and tech code swapped.
		/// </summary>
		private void CheckTechCode_CheckedChanged(object sender, EventArgs e)
		{
			if (CheckTechCode.Checked)
			{
				if (!codePlc && Strings.StrComp(OriginalUserCode, CodeEditorControl.Document.Text, CompareMethod.Binary) != 0)
				{
					if (Interaction.MsgBox(mGlobals.mMsg.GetMessage(13), MsgBoxStyle.YesNo, "Warning") == MsgBoxResult.Yes)
					{
						SaveUserCode();
					}
				}

				codePlc = false;
				CodeEditorControl.ReadOnly = false;
				CodeEditorControl.Document.Text = mGlobals.sTechCodeFile;
				OriginalTechCode = CodeEditorControl.Document.Text;
			}
			else if (chBratelixLog.Checked && !codePlc && Strings.StrComp(OriginalTechCode, CodeEditorControl.Document.Text, CompareMethod.Binary) != 0)
			{
				if (Interaction.MsgBox(mGlobals.mMsg.GetMessage(13), MsgBoxStyle.YesNo, "Warning") == MsgBoxResult.Yes)
				{
					SaveTechCode();
				}
			}
		}

		private void chBratelixLog_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void chBratelixLog_Click(object sender, EventArgs e)
		{
			if (chBratelixLog.Checked)
			{
				// Set even when the log file is missing; the editor then keeps its current text,
				// but later switches skip the save prompt.
				codePlc = true;
				string sPath;
				string sFile;
				sPath = TpaIni.GetDirTmp();
				sFile = sPath + @"\GplBin.log";
				if (System.IO.File.Exists(sFile))
				{
					System.IO.StreamReader txtFile = new System.IO.StreamReader(sFile, System.Text.Encoding.Default);
					// The file text is decrypted with clAlgoritmic.DecryptString and a fixed key
					// before it is shown.
					string sLogText = clAlgoritmic.DecryptString(txtFile.ReadToEnd(), "tpagpllog");
					txtFile.Close();
					txtFile.Dispose();
					// Read-only so the log cannot be edited in place.
					CodeEditorControl.ReadOnly = true;
					CodeEditorControl.Document.Text = sLogText;
				}
			}
		}
	}
}
