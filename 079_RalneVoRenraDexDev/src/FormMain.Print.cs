/*
 * Implements page setup, printing of the group tree, machine switching, settings, login and
 * account handling for the main form. PrintProgram sizes the tree and hands a PrintDocument to the
 * print dialog. PrintBeginPage and PrintPage then walk the tree across pages through the fields
 * nCurNode_print, nCurChild_print and numPage_print, which keep the position between PrintPage
 * calls. EditMachine tears down and re-initializes CommonSet for the chosen machine. EditSetting,
 * EditLogin and EditAccount each show a modal form and write its result to CommonSet, mCadWorks or
 * the registry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RalneVo.CadEditControl.v2;
using RalneVo.CadLibrary.v2;

namespace RalneVo.RenraDexDev
{
	public partial class FormMain : DevComponents.DotNetBar.Office2007Form
	{
		/// <summary>
		/// Gives pageSetupDialog1 brand-new page and printer settings on every call, so choices
		/// from an earlier opening are not carried over. Any exception from showing the dialog is
		/// reported in a message box rather than propagated.
		/// </summary>
		private void PageSetup(bool bIsCommand)
		{
			pageSetupDialog1.PageSettings = new System.Drawing.Printing.PageSettings();
			pageSetupDialog1.PrinterSettings = new System.Drawing.Printing.PrinterSettings();
			pageSetupDialog1.AllowMargins = true;
			pageSetupDialog1.AllowOrientation = true;
			pageSetupDialog1.AllowPaper = true;
			pageSetupDialog1.AllowPrinter = true;
			pageSetupDialog1.ShowHelp = false;
			pageSetupDialog1.ShowNetwork = false;
			try
			{
				pageSetupDialog1.ShowDialog();
			}
			catch (Exception ex4)
			{
				Exception ex = ex4;
				CommonSet.MessageShow(this, ex.Message, StringTable.Get(18200), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Does nothing unless a program is loaded (CommonSet.m_IsProgram) and the tree holds at
		/// least one group.
		/// </summary>
		private void PrintProgram()
		{
			if (!CommonSet.m_IsProgram || treeGroup.Nodes.Count == 0)
			{
				return;
			}
			// nTotNode_print ends as the top-level count plus every group's direct children; for
			// example, 2 groups with 3 and 4 children give 2 + 3 + 4 = 9.
			nTotNode_print = treeGroup.Nodes.Count;
			nCurNode_print = 0;
			while (nCurNode_print < treeGroup.Nodes.Count)
			{
				DevComponents.AdvTree.Node node = treeGroup.Nodes[nCurNode_print];
				nTotNode_print = System.Convert.ToInt32(nTotNode_print + node.Nodes.Count);
				nCurNode_print += 1;
			}
			// -1 marks a job not yet started, so the first PrintPage call moves to group 0 with
			// child index -1 and prints that group's heading first.
			nCurNode_print = -1;
			nCurChild_print = 0;
			numPage_print = 1;
			System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
			try
			{
				// Handlers must be attached before Print, which raises BeginPrint and then
				// PrintPage repeatedly until a handler sets HasMorePages to false.
				printDocument.BeginPrint += PrintBeginPage;
				printDocument.PrintPage += PrintPage;
				// Page ranges, current page and selection are turned off because PrintPage can
				// only walk the tree forward from the first page.
				printDialog1.AllowSomePages = false;
				printDialog1.AllowCurrentPage = false;
				printDialog1.AllowSelection = false;
				printDialog1.ShowHelp = false;
				printDialog1.Document = printDocument;
				if (printDialog1.ShowDialog() == DialogResult.OK)
				{
					printDocument.Print();
				}
			}
			catch (Exception ex4)
			{
				Exception ex = ex4;
				CommonSet.MessageShow(this, ex.Message, StringTable.Get(18200), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			// Handlers are detached whether the job printed, was cancelled or threw, since the
			// catch above swallows the exception.
			printDocument.BeginPrint -= PrintBeginPage;
			printDocument.PrintPage -= PrintPage;
		}

		/// <summary>
		/// Resets the page counter at the start of every print job so numbering begins at 1 even if
		/// the same handlers ran before.
		/// </summary>
		private void PrintBeginPage(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			try
			{
				numPage_print = 1;
			}
			catch (Exception ex4)
			{
				Exception ex = ex4;
				CommonSet.MessageShow(this, ex.Message, StringTable.Get(18200), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Prints one page: a header above the top margin, then one line per tree entry, then a
		/// footer, resuming from the position the previous call left in the shared fields. num is
		/// how many bold lines fit in the margin height; with a height of 900 and a line height of
		/// 15 it is 60. The loop runs while nStep &lt; 59, and because nStep starts at 1, up to 58
		/// entries go on each page.
		/// </summary>
		private void PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float nX = 0f;
			float nY = 0f;
			int nStep = 0;
			float left = e.MarginBounds.Left;
			float top = e.MarginBounds.Top;
			string text = null;
			string m_PrgPathName = CommonSet.m_PrgPathName;
			System.Drawing.Font fnt = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
			float num = e.MarginBounds.Height / fnt.GetHeight(e.Graphics);
			nStep = System.Convert.ToInt32(nStep + 1);
			// Places the header a full text height plus 13 units above the top margin, so it sits
			// outside the printable body.
			nY = e.MarginBounds.Top - e.Graphics.MeasureString(m_PrgPathName, fnt, e.MarginBounds.Width).Height - (float)13.0;
			e.Graphics.DrawString(m_PrgPathName, fnt, System.Drawing.Brushes.Black, left, nY);
			string text2 = DateTime.Now.ToShortDateString() + StringTable.Get(374) + DateTime.Now.ToShortTimeString();
			// Right-aligns the date and time by shifting them left by their measured width from
			// the right margin edge; the path and the date share the same baseline.
			nX = left + (e.MarginBounds.Width - e.Graphics.MeasureString(text2, fnt, e.MarginBounds.Width).Width);
			nY = e.MarginBounds.Top - e.Graphics.MeasureString(m_PrgPathName, fnt, e.MarginBounds.Width).Height - (float)13.0;
			e.Graphics.DrawString(text2, fnt, System.Drawing.Brushes.Black, nX, nY);
			// First page of the job: start at group 0 with child -1 so its heading is printed.
			if (nCurNode_print < 0)
			{
				nCurNode_print = 0;
				nCurChild_print = -1;
			}
			bool flag = false;
			DevComponents.AdvTree.Node node = null;
			while ((float)nStep < num - (float)1.0)
			{
				text = string.Empty;
				if (nCurNode_print >= treeGroup.Nodes.Count)
				{
					flag = true;
					break;
				}
				node = treeGroup.Nodes[nCurNode_print];
				// When a group's children are used up, move to the next group's heading. The
				// nCurChild_print >= 0 test keeps the heading state (-1) from being mistaken for
				// the end of the children.
				if (nCurChild_print >= 0 && nCurChild_print >= node.Nodes.Count)
				{
					nCurNode_print += 1;
					nCurChild_print = -1;
					if (nCurNode_print >= treeGroup.Nodes.Count)
					{
						flag = true;
						break;
					}
					node = treeGroup.Nodes[nCurNode_print];
				}
				// Child -1 prints the group heading flush left and moves to child 0. Otherwise the
				// child is printed indented by 5 units. Because the indexes survive between pages,
				// a group split across pages continues with its next child and does not repeat its
				// heading.
				if (nCurChild_print < 0)
				{
					text = StringTable.Get(18214) + node.Text + StringTable.Get(3002);
					nCurChild_print = 0;
					nX = left;
				}
				else
				{
					text = node.Nodes[nCurChild_print].Text;
					nCurChild_print += 1;
					nX = left + (float)5.0;
				}
				// Line y comes from the step count times the font height; step 0 is never used, so
				// the first entry sits one line below the top margin.
				nY = top + (float)((double)nStep * fnt.GetHeight(e.Graphics));
				e.Graphics.DrawString(text, fnt, System.Drawing.Brushes.Black, nX, nY, new System.Drawing.StringFormat());
				text = string.Empty;
				nStep = System.Convert.ToInt32(nStep + 1);
			}
			// Footer with the page number. Only on the final page (flag set) is a second copy of
			// numPage_print added, which on that page equals the page count.
			text2 = StringTable.Get(18258) + numPage_print.ToString() + (flag ? (StringTable.Get(18278) + numPage_print.ToString()) : "") + StringTable.Get(18284);
			nX = (float)(left + (e.MarginBounds.Width - e.Graphics.MeasureString(text2, fnt, e.MarginBounds.Width).Width) * 0.5);
			// The footer's y is top + num × line height, that is, at the bottom margin edge.
			nY = top + (float)((double)num * fnt.GetHeight(e.Graphics));
			e.Graphics.DrawString(text2, fnt, System.Drawing.Brushes.Black, nX, nY, new System.Drawing.StringFormat());
			fnt.Dispose();
			numPage_print = System.Convert.ToInt32(numPage_print + 1);
			// Stops once the tree is exhausted. If the last entry exactly fills a page, the end is
			// found only on the next call, and that page then holds just the header and footer.
			e.HasMorePages = !flag;
		}

		/// <summary>
		/// Lets the user pick a machine and rebuilds CommonSet for it. Returns true only if a
		/// different machine was chosen and re-initialization succeeded.
		/// </summary>
		private bool EditMachine(bool bAppLoad)
		{
			if (CommonSet.mCadSystem == null || CommonSet.mCadSystem.GetCountMachine() == 0)
			{
				return false;
			}
			string machineName = CommonSet.mCadSystem.GetMachineName();
			int num = 0;
			int countMachine = CommonSet.mCadSystem.GetCountMachine();
			string[] array = new string[countMachine];
			num = 0;
			while (num < countMachine)
			{
				array[num] = CommonSet.mCadSystem.GetItemMachine(num);
				checked { ++num; }
			}
			// Names are sorted so the radio buttons appear in alphabetical order. The current
			// machine is then found by case-insensitive match to preselect it; if none matches,
			// index 0 stays the default.
			Array.Sort<string>(array);
			int defaultIndex = 0;
			string text = string.Empty;
			num = 0;
			while (num < countMachine)
			{
				if (string.Compare(machineName, array[num], StringComparison.InvariantCultureIgnoreCase) == 0)
				{
					defaultIndex = num;
				}
				// Builds the radio-button list as a single string with StringTable.Get(8882)
				// between names, so the first name gets no leading separator.
				if (text.Length > 0)
				{
					text += StringTable.Get(8882);
				}
				text += array[num];
				checked { ++num; }
			}
			CadTaskDialog.IsTrace = CommonSet.mDebugTrace;
			CadTaskDialog.TraceCategory = StringTable.Get(292);
			CadTaskDialog.ShowTaskStruct.Initialize();
			CadTaskDialog.ShowTaskStruct.Title = CommonSet.LeggiMessaggio(682, false);
			CadTaskDialog.ShowTaskStruct.MainInstruction = CommonSet.LeggiMessaggio(1305, false);
			CadTaskDialog.ShowTaskStruct.RadioButtons = text;
			CadTaskDialog.ShowTaskStruct.DefaultIndex = defaultIndex;
			CadTaskDialog.ShowTaskStruct.Buttons = RalneVo.CadEditControl.v2.eTaskDialogButtons.Cancel;
			CadTaskDialog.ShowTaskStruct.DialogButtons = CommonSet.LeggiMessaggio(300, false) + StringTable.Get(8882) + CommonSet.LeggiMessaggio(301, false);
			CadTaskDialog.ShowTaskStruct.MainIcon = eSysIcons.None;
			if (File.Exists(CommonSet.sz_LanleRioHelp))
			{
				CadTaskDialog.ShowTaskStruct.helpFilePath = CommonSet.sz_LanleRioHelp;
				CadTaskDialog.ShowTaskStruct.param = StringTable.Get(18302);
			}
			DialogResult dialogResult = CadTaskDialog.ShowTaskDialogBox(this);
			// Clears the shared static ShowTaskStruct right after use so the next dialog does not
			// inherit these buttons, radio list or help path.
			CadTaskDialog.ShowTaskStruct.Initialize();
			// Cancel maps to -1; otherwise RadioButtonResult indexes the sorted array. Choosing
			// the already active machine counts as no change and returns false.
			num = ((dialogResult == DialogResult.Cancel) ? (-1) : CadTaskDialog.RadioButtonResult);
			text = ((num >= 0) ? array[num] : "");
			if (num < 0 || string.Compare(machineName, text, StringComparison.InvariantCultureIgnoreCase) == 0)
			{
				return false;
			}
			SetAllStatusFree(1);
			// The SendPassword handler is removed before TerminateComponent. It is added back only
			// after InitializeComponent, so it ends up on whatever instance CommonSet.mCadPass
			// then holds.
			if (CommonSet.mCadPass != null)
			{
				CommonSet.mCadPass.SendPassword -= MCadPass_SendPassword;
			}
			CommonSet.TerminateComponent();
			CommonSet.bChangedMachine = true;
			// The chosen name is stored in sz_PrinefenIniMainSection before re-initialization; if
			// InitializeComponent fails, the critical error is shown and the application exits.
			CommonSet.sz_PrinefenIniMainSection = text;
			if (!CommonSet.InitializeComponent(false, 0))
			{
				CommonSet.MessageShow(this, StringTable.Get(9276) + CommonSet.mInitCriticalError, StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Application.Exit();
				return false;
			}
			if (CommonSet.mCadPass != null)
			{
				CommonSet.mCadPass.SendPassword += MCadPass_SendPassword;
			}
			InitializeForm();
			SetAllStatusFree(0);
			return true;
		}

		/// <summary>
		/// Only when the settings form returns OK and m_IsAccountPrinefen is set does this close
		/// the works database and rewrite its rows. It then re-initializes, passing the machine
		/// section when the machine has been changed this session.
		/// </summary>
		private void EditSetting()
		{
			frmSetting frmSetting2 = new frmSetting();
			if (frmSetting2.ShowDialog(this) == DialogResult.OK && CommonSet.m_IsAccountPrinefen)
			{
				CommonSet.mCadWorks.FileCloseDB();
				short num = 5;
				// Writes rows 0 through 5 (six rows) from the two columns of szMatrix; only the
				// last row, 5, is written with bIsCryp true.
				for (short num2 = 0; num2 <= num; num2++)
				{
					bool bIsCryp = num2 == num;
					CommonSet.mCadWorks.WriteRigaMatrice(num2, frmSetting2.szMatrix[num2, 0], frmSetting2.szMatrix[num2, 1], bIsCryp);
				}
				if (!CommonSet.bChangedMachine)
				{
					CommonSet.mCadWorks.Initialize(CommonSet.mCharSep);
				}
				else
				{
					CommonSet.mCadWorks.Initialize(string.Empty, CommonSet.sz_PrinefenIniMainSection, CommonSet.mCharSep);
				}
			}
			// Disposal sits in a try with an empty catch, so a failure to dispose never reaches
			// the caller.
			try
			{
				frmSetting2.Dispose();
				frmSetting2 = null;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Sets mLocalLevel and mLastLevel from the login result. If the dialog is cancelled,
		/// mLastLevel is refreshed from CurrentPasswordLevel. After OK with neither
		/// MatchedUserTicket nor bPasDay, both levels become 2.
		/// </summary>
		private void EditLogin()
		{
			frmLogin frmLogin2 = new frmLogin();
			frmLogin2.RightToLeft = RightToLeft;
			if (frmLogin2.ShowDialog(this) == DialogResult.OK)
			{
				if (!frmLogin2.MatchedUserTicket && !frmLogin2.bPasDay)
				{
					CommonSet.mLocalLevel = 2;
					CommonSet.mLastLevel = 2;
				}
				else
				{
					// Matched login: the local level drops to 0 and mLastLevel comes from the
					// current password level. It is raised from 2 to 3 when m_IsAccountPrinefen is
					// set, and from 0 to 2 (the local level too) when bPasDay is set.
					CommonSet.mLocalLevel = 0;
					CommonSet.mLastLevel = -1;
					CommonSet.mLastLevel = CommonSet.CurrentPasswordLevel;
					if (CommonSet.mLastLevel == 2 && CommonSet.m_IsAccountPrinefen)
					{
						CommonSet.mLastLevel = 3;
					}
					else if (CommonSet.mLastLevel == 0 && frmLogin2.bPasDay)
					{
						CommonSet.mLocalLevel = 2;
						CommonSet.mLastLevel = 2;
					}
				}
			}
			else
			{
				CommonSet.mLastLevel = -1;
				CommonSet.mLastLevel = CommonSet.CurrentPasswordLevel;
			}
			try
			{
				frmLogin2.Dispose();
				frmLogin2 = null;
			}
			catch
			{
			}
		}

		/// <summary>
		/// Registers or removes the works login. The config file must exist when mEnterpriseCad is
		/// set. FileVerify refreshes mWorksLogin, mWorksPsw and mWorksCode through its ref
		/// arguments before any decision is made.
		/// </summary>
		private void EditAccount()
		{
			string text = CommonSet.mCadSystem.GetDirCadCstConfig() + StringTable.Get(17982);
			if (!File.Exists(text) && CommonSet.mEnterpriseCad)
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(160, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}
			CommonSet.mWorksMatch = CommonSet.mCadWorks.FileVerify(string.Empty, "", ref CommonSet.mWorksLogin, ref CommonSet.mWorksPsw, ref CommonSet.mWorksCode);
			// A stored login is refused with message 685 unless the program is enterprise, the
			// file matched, and TitkoTwo accepts the current user ticket against it.
			if (!string.IsNullOrEmpty(CommonSet.mWorksLogin) && (!CommonSet.mEnterpriseCad || !CommonSet.mWorksMatch || !CadTitkositott.TitkoTwo(CommonSet.mCadPass.GetCurrentUserTicket, CommonSet.mWorksLogin)))
			{
				CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(685, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				if (!CommonSet.mEnterpriseCad)
				{
					return;
				}
				string sKeyName = string.Empty;
				string text2 = string.Empty;
				string text3 = string.Empty;
				bool flag = true;
				Microsoft.Win32.RegistryKey registryKey = null;
				// A stored login leads to removal after confirmation; no stored login leads to
				// registration.
				if (!string.IsNullOrEmpty(CommonSet.mWorksLogin))
				{
					if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(685, false) + StringTable.Get(402) + CommonSet.LeggiMessaggio(699, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
					if (!string.IsNullOrEmpty(CommonSet.mWorksPsw))
					{
						// The license form is shown when a password is stored, unless passwords
						// are remembered and no code is stored; anything but OK aborts.
						if (!CommonSet.mMemoPassword || !string.IsNullOrEmpty(CommonSet.mWorksCode))
						{
							frmSetLicense frmSetLicense2 = new frmSetLicense();
							frmSetLicense2.PasswordHide = true;
							frmSetLicense2.AllHide = !string.IsNullOrEmpty(CommonSet.mWorksCode);
							frmSetLicense2.RightToLeft = RightToLeft;
							DialogResult dialogResult = frmSetLicense2.ShowDialog(this);
							try
							{
								frmSetLicense2.Dispose();
								frmSetLicense2 = null;
							}
							catch
							{
							}
							if (dialogResult != DialogResult.OK)
							{
								return;
							}
						}
					}
					bool bIsCriptedCode = false;
					// AreCodeCripted returning false aborts. bIsCriptedCode set shows message 677
					// and removes nothing.
					if (!AreCodeCripted(ref bIsCriptedCode, true))
					{
						return;
					}
					if (bIsCriptedCode)
					{
						CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(677, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
					else
					{
						// Deletes the registry value named after the login, then reopens the key
						// read-only to read it back. A non-empty value means removal failed and
						// the file login is kept; otherwise FileLogin with empty strings clears
						// it.
						sKeyName = CommonSet.RegistroSign;
						try
						{
							registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKeyName, true);
							if (registryKey != null)
							{
								registryKey.DeleteValue(CommonSet.mWorksLogin);
							}
						}
						catch
						{
							registryKey = null;
						}
						finally
						{
							if (registryKey != null)
							{
								registryKey.Close();
							}
							registryKey = null;
						}
						try
						{
							registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKeyName);
							text2 = ((registryKey != null) ? ((string)registryKey.GetValue(CommonSet.mWorksLogin, (object)"")) : "");
						}
						catch
						{
							text2 = "";
						}
						if (registryKey != null)
						{
							registryKey.Close();
						}
						if (!string.IsNullOrEmpty(text2))
						{
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(148, false) + StringTable.Get(402) + CommonSet.LeggiMessaggio(149, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
						else
						{
							CommonSet.mCadWorks.FileLogin(string.Empty, string.Empty, string.Empty, string.Empty);
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(679, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
				}
				else
				{
					if (CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(686, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
					{
						return;
					}
					frmSetLicense frmSetLicense3 = new frmSetLicense();
					frmSetLicense3.PasswordHide = false;
					frmSetLicense3.RightToLeft = RightToLeft;
					if (frmSetLicense3.ShowDialog(this) != DialogResult.OK)
					{
						try
						{
							frmSetLicense3.Dispose();
							frmSetLicense3 = null;
						}
						catch
						{
						}
						return;
					}
					// The current user ticket becomes the login, and the password and activation
					// code come from the license form.
					sKeyName = CommonSet.mCadPass.GetCurrentUserTicket;
					text2 = frmSetLicense3.Str_Password;
					text3 = frmSetLicense3.Str_CodeActive;
					try
					{
						frmSetLicense3.Dispose();
						frmSetLicense3 = null;
					}
					catch
					{
					}
					// After a successful FileLogin, the state is re-verified. If a code is stored,
					// the value from TitkoW is written under the login name and then read back in
					// finally, so the check runs even if the write threw. A missing value or a
					// case-sensitive mismatch clears the file login and suppresses the success
					// message.
					if (CommonSet.mCadWorks.FileLogin(string.Empty, sKeyName, text2, text3))
					{
						flag = true;
						CommonSet.mWorksMatch = CommonSet.mCadWorks.FileVerify(string.Empty, "", ref CommonSet.mWorksLogin, ref CommonSet.mWorksPsw, ref CommonSet.mWorksCode);
						if (!string.IsNullOrEmpty(CommonSet.mWorksCode))
						{
							text3 = CadTitkositott.TitkoW(CommonSet.mWorksCode, CommonSet.PieceLicenseKey, 0);
							sKeyName = CommonSet.RegistroSign;
							try
							{
								registryKey = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(sKeyName);
								if (registryKey != null)
								{
									registryKey.SetValue(CommonSet.mWorksLogin, (object)text3, Microsoft.Win32.RegistryValueKind.String);
								}
							}
							catch
							{
							}
							finally
							{
								if (registryKey != null)
								{
									registryKey.Close();
								}
								registryKey = null;
								try
								{
									registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sKeyName);
									text2 = ((registryKey != null) ? ((string)registryKey.GetValue(CommonSet.mWorksLogin, (object)"")) : "");
								}
								catch
								{
									text2 = "";
								}
								if (string.IsNullOrEmpty(text2) || string.Compare(text3, text2, false) != 0)
								{
									CommonSet.mCadWorks.FileLogin(string.Empty, string.Empty, string.Empty, string.Empty);
									CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(148, false) + StringTable.Get(402) + CommonSet.LeggiMessaggio(149, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
									flag = false;
								}
							}
						}
						if (flag)
						{
							CommonSet.MessageShow(this, CommonSet.LeggiMessaggio(685, false) + StringTable.Get(402) + CommonSet.LeggiMessaggio(687, false), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
						}
					}
					else
					{
						// FileLogin failure reports message 113 with the config file path
						// substituted in.
						CommonSet.MessageShow(this, CommonSet.ReplaceMultMessaggio(113, text, ""), StringTable.Get(3934), System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
		}
	}
}
